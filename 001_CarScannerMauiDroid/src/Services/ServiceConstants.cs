/*
 * Shared constants for the app's Android service: intent action names, a notification broadcast
 * action, a timing interval, a notification id, and keys for stored or broadcast values.
 */
namespace CarScannerMaui.Droid.Services
{
    internal static class ServiceConstants
    {
        public const string ACTION_START_SERVICE = "CarScanner.action.START_SERVICE";
        public const string ACTION_STOP_SERVICE = "CarScanner.action.STOP_SERVICE";
        public const string ACTION_RESTART_TIMER = "CarScanner.action.RESTART_TIMER";
        public const string ACTION_MAIN_ACTIVITY = "CarScanner.action.MAIN_ACTIVITY";

        public const string NOTIFICATION_BROADCAST_ACTION = "CarScanner.Notification.Action";

        /// <summary>
        /// Interval between log messages in milliseconds, so 5000 is five seconds.
        /// </summary>
        public const int DELAY_BETWEEN_LOG_MESSAGES = 5000; // milliseconds
        public const int SERVICE_RUNNING_NOTIFICATION_ID = 10000;
        public const string SERVICE_STARTED_KEY = "has_service_been_started";
        public const string BROADCAST_MESSAGE_KEY = "broadcast_message";
    }
}
