using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.UserControls
{
    public static class ToastHelper
    {
        //--------------- SHOW TOAST ---------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DisplayToast(string message, ToastDuration toastDuration = ToastDuration.Short)
        {
            // примечание: вызывать только из UI НЕМЕДЛЕННО ПЕРЕД ПРОСТОЕМ - потому что
            // если Toast.Make вызывается в активном потоке, UI замораживается до тех пор, пока
            // Toast не покажется самостоятельно (будь то .SetDuration(ToastDuration.Short) или
            // await ShowAsync(); ).
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Show returns a task that is discarded, so a failure while showing the toast is
                // never observed here.
                _ = Toast.Make(message, toastDuration).Show();
            });
        }


        //--------------- SHOW TOAST AFTER 1 SECOND ---------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async void DisplayOBDStatusToast(OBDDataReaderStatus status)
        {
            // примечание: вызывать только из UI НЕМЕДЛЕННО ПЕРЕД ПРОСТОЕМ - потому что
            // если Toast.Make вызывается в активном потоке, UI замораживается до тех пор, пока
            // Toast не покажется самостоятельно (будь то .SetDuration(ToastDuration.Short) или
            // await ShowAsync(); ).

            #region обработать POWERED_OFF
            if (status is OBDDataReaderStatus.POWERED_OFF)
            {
                // POWERED_OFF is shown at once, without the one-second delay the other statuses
                // get.
                DisplayToast(AppResources.Bluetooth + ": " +
                             AppResources.Powered_Off, ToastDuration.Short);
            }
            #endregion

            #region иначе подождать 1 секунду и обработать состояние
            else
            {
                #region подождать 1000 мс (1 сек)
                // The method is async void, so callers cannot await it or catch its exceptions.
                await Task.Delay(1000);
                #endregion

                #region обработать ОЖИДАНИЕ
                // After the delay only WAITING shows a toast; any other status shows nothing.
                if (status is OBDDataReaderStatus.WAITING)
                {
                    string msg = AppResources.Bluetooth + ": " +
                                 AppResources.Connection_Waiting;

                    // The code after the await may run off the UI thread, so the toast is posted
                    // to the main thread.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _ = Toast.Make(msg, ToastDuration.Short).Show();
                    });
                }
                #endregion
            }
            #endregion
        }
    }
}
