/*
 * Adapts the car library's screen-result callback to a C# delegate, handing each result object to
 * the action given at construction.
 */
using Android.Runtime;

using AndroidX.Car.App;

namespace CarScannerMaui.Droid.AndroidAuto;

internal class OnScreenResultListener(Action<Java.Lang.Object> callback) : Java.Lang.Object, IOnScreenResultListener
{
    Action<Java.Lang.Object> Callback = callback;

    public void OnScreenResult(Java.Lang.Object result)
    {
        Callback?.Invoke(result);
    }
}
