/*
 * Writes a log line to LifecycleLogger each time a fragment is created, resumed, paused or
 * destroyed. Created and destroyed lines include the fragment's hash code and JNI handle, so both
 * events for the same instance can be matched. The activity registers one instance on its support
 * fragment manager.
 */
using AndroidX.Fragment.App;
using Java.Util;
using Android.OS;

namespace CarScannerMaui.Droid
{
    public class LifecycleLogCallbacks : FragmentManager.FragmentLifecycleCallbacks
    {
        public override void OnFragmentCreated(FragmentManager fm, Fragment f, Bundle? savedInstanceState)
        {
            SafeLog($"[FragLC] Created: {f.Class?.Name} #{f.GetHashCode()} handle={f.Handle}");

        }

        public override void OnFragmentDestroyed(FragmentManager fm, Fragment f)
        {
            SafeLog($"[FragLC] Destroyed: {f.Class?.Name} #{f.GetHashCode()} handle={f.Handle}");
        }

        public override void OnFragmentResumed(FragmentManager fm, Fragment f)
        {
            // Unlike the other callbacks, this one calls LifecycleLogger.Log directly rather than
            // through SafeLog, so an exception thrown by the logger is not swallowed here.
            LifecycleLogger.Log("[FragLC] Resumed: " + f.Class?.Name);
        }

        public override void OnFragmentPaused(FragmentManager fm, Fragment f)
        {
            SafeLog("[FragLC] Paused: " + f.Class?.Name);
        }

        private static void SafeLog(string msg)
        {
            // Swallows any exception from the logger, so a logging failure cannot escape into the
            // fragment manager's lifecycle dispatch.
            try { LifecycleLogger.Log(msg); } catch { }
        }
    }

}
