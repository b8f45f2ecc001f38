/*
 * Click listener for car-screen items that runs its action but ignores clicks arriving under 0.75
 * seconds after the previous action.
 */
using Android.Runtime;

using AndroidX.Car.App.Model;

using CarScannerMaui.Common;

namespace CarScannerMaui.Droid.AndroidAuto
{
    internal class UniversalOnClickListener : Java.Lang.Object, IOnClickListener
    {
        private Action? Clicked;
        long lastTimeClicked = DateTime.MinValue.Ticks;

        public UniversalOnClickListener(Action action)
        {
            Clicked = action;
        }

        public void OnClick()
        {
            var dt = DateTimeNowHelper.NowSafe;
            var delta = new TimeSpan(dt.Ticks - lastTimeClicked);
            if (delta.TotalSeconds < 0.75)
                return;

            Clicked?.Invoke();

            // Stamped after the action returns. An action ending at 10.0 s blocks clicks until
            // 10.75 s.
            lastTimeClicked = DateTimeNowHelper.NowSafe.Ticks;
        }
    }
}
