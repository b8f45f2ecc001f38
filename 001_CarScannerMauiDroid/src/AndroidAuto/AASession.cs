/*
 * Runs the car-screen side of the app as an Android for Cars session and as the ICarPlayDelegate
 * that CarPlayManager pushes data into. The session observes its own lifecycle. OnCreateScreen
 * builds the root menu at the base of the screen stack, OnCreate reads host limits, OnStart
 * registers with the manager and reopens the last recorded page, and OnDestroy unregisters. Update
 * calls are dropped while IsInitialized is false. Otherwise they run on the main thread and touch
 * only a screen of the matching type at the top of the stack. OpenDashboard and
 * UpdateDashboardValues share a key baseline that decides when a dashboard page is popped.
 */
using AndroidX.Car.App.Constraints;
using AndroidX.Lifecycle;
using CarScannerMaui.CarPlay;
using CarScannerMaui.Common;
using Java.Interop;

namespace CarScannerMaui.Droid.AndroidAuto
{
    public class AASession : AndroidX.Car.App.Session, AndroidX.Lifecycle.ILifecycleObserver, ICarPlayDelegate
    {
        /// <summary>
        /// Base of the screen stack, set in OnCreateScreen and never cleared; every push and pop
        /// goes through its ScreenManager. It is null before the host asks for a screen, hence the
        /// null checks below.
        /// </summary>
        AARootMenu RootScreen;

        /// <summary>
        /// Registering as a lifecycle observer is what lets the methods below marked with
        /// Lifecycle.Event attributes receive lifecycle events. The registration runs on the main
        /// thread, and a failure is only logged.
        /// </summary>
        public AASession()
        {
            LifecycleLogger.LogFire();

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                try
                {
                    Lifecycle.AddObserver(this);
                }
                catch (Exception ex)
                {
                    LifecycleLogger.Log("AASession.Lifecycle.AddObserver Exception+" + ex.ToString());
                }
            });
        }

        /// <summary>
        /// True from OnCreateScreen until OnDestroy. The update methods return early while it is
        /// false, so data pushed before the root menu exists, or after destroy, is discarded rather
        /// than queued.
        /// </summary>
        bool IsInitialized;

        void InitOBD()
        {
            LifecycleLogger.LogFire(nameof(InitOBD));

            CarPlayOBDHelper.Initialize();
        }

        /// <summary>
        /// The OBD helper is initialized only when App.OBDReader is null. If a reader already
        /// exists, this screen creation leaves it as it is.
        /// </summary>
        public override AndroidX.Car.App.Screen OnCreateScreen(Android.Content.Intent p0)
        {
            LifecycleLogger.LogFire(nameof(OnCreateScreen));

            RootScreen = new AARootMenu(CarContext);

            // OBD
            if (App.OBDReader == null)
            {
                InitOBD();
            }

            IsInitialized = true;

            return RootScreen;
        }

        [Export]
        [Lifecycle.Event.OnCreate]
        public void OnCreate()
        {
            LifecycleLogger.LogFire(nameof(OnCreate));

            // Reads the host's list and pane content limits. If the host throws, both fall back to
            // 10, so the properties always hold a value once OnCreate has run.
            var manager = (ConstraintManager)CarContext.GetCarService(Java.Lang.Class.FromType(typeof(ConstraintManager)));

            try
            {
                MaxListItems = manager.GetContentLimit(ConstraintManager.ContentLimitTypeList);
                MaxTextItems = manager.GetContentLimit(ConstraintManager.ContentLimitTypePane);
            }
            catch (Exception ex)
            {
                MaxListItems = 10;
                MaxTextItems = 10;
            }
        }

        [Export]
        [Lifecycle.Event.OnStart]
        public async void OnStart()
        {
            LifecycleLogger.LogFire(nameof(OnStart));

            // Read before OnDelegateConnected is called, so the page restored is the state
            // recorded before this session registered.
            var restoreToPage = CarPlayManager.Instance.LastCarPlayScreenState;

            // OBD
            CarPlayManager.Instance.OnDelegateConnected(this);

            // No page is restored while the manager has a non-dismissable alert pending. Otherwise
            // the push waits one second and then runs on the main thread.
            if (!CarPlayManager.Instance.NonDismissableAlertRequested)
            {
                await Task.Delay(1000);

                MainThreadHelper.InvokeOnMainThread(() =>
                {
                    switch (restoreToPage)
                    {
                        case CarPlayPages.DashboardList:
                            RootScreen?.ScreenManager?.Push(new AADashboardListScreen(CarContext, CarPlayManager.Instance.CarPlayDelegate));

                            break;

                        case CarPlayPages.DashboardPage:

                            // Reopens only a valid index. With 3 dashboard pages, indexes 0 to 2
                            // are reopened and -1 or 3 are skipped. The reopening goes through the
                            // manager rather than a push here.
                            if (CarPlayManager.Instance.LastDashboardPageIndex >= 0 && CarPlayManager.Instance.LastDashboardPageIndex < CarPlayManager.Instance.DashboardModel.Count)
                            {
                                CarPlayManager.Instance.OpenDashboardPage(CarPlayManager.Instance.LastDashboardPageIndex);
                            }

                            break;

                        case CarPlayPages.AccelerationPage:
                            RootScreen?.ScreenManager?.Push(new AAAccelerationScreen(CarContext));

                            break;
                        // These pages, and any value with no case here, such as RootMenu, restore
                        // nothing and leave the root menu showing.
                        case CarPlayPages.AlertMessage:
                        case CarPlayPages.None:
                            break;

                        case CarPlayPages.StatusPage:
                            RootScreen?.ScreenManager?.Push(new AAConnectionStatusScreen(CarContext));

                            break;
                    }
                });
            }
        }

        [Export]
        [Lifecycle.Event.OnResume]
        public void OnResume()
        {
            LifecycleLogger.LogFire(nameof(OnResume));
        }

        [Export]
        [Lifecycle.Event.OnPause]
        public void OnPause()
        {
            LifecycleLogger.LogFire(nameof(OnPause));
        }

        [Export]
        [Lifecycle.Event.OnStop]
        public void OnStop()
        {
            LifecycleLogger.LogFire(nameof(OnStop));
        }

        [Export]
        [Lifecycle.Event.OnDestroy]
        public void OnDestroy()
        {
            // After unregistering, IsInitialized is cleared so later updates are ignored.
            // RootScreen keeps its last value.
            LifecycleLogger.LogFire(nameof(OnDestroy));

            // OBD
            CarPlayManager.Instance.OnDelegateDisconnected(this);

            IsInitialized = false;
        }

        /// <summary>
        /// Set in OnCreate; both are 0 until it runs.
        /// </summary>
        public int MaxListItems { get; private set; }
        public int MaxTextItems { get; private set; }

        /// <summary>
        /// Contains no await, so the returned task is already complete when the method returns; the
        /// alert is pushed whenever the main-thread call runs.
        /// </summary>
        public async Task DisplayAlert(params string[] messageVariants)
        {
            MainThreadHelper.InvokeOnMainThread(() =>
            {
                RootScreen?.ScreenManager?.Push(new AAAlertScreen(CarContext, messageVariants));
            });
        }

        /// <summary>
        /// Reads the top screen on the main thread and blocks on Wait until it has it, then maps
        /// the screen type to a page. A null top, an alert screen, any unmatched type or any
        /// exception gives None. RootScreen is checked again after the wait.
        /// </summary>
        public CarPlayPages GetCurrentPage()
        {
            try
            {
                if (RootScreen == null)
                    return CarPlayPages.None;

                AndroidX.Car.App.Screen currentScreen = null;

                Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(() =>
                {
                    try
                    {
                        if (RootScreen != null && RootScreen.ScreenManager != null)
                        {
                            currentScreen = RootScreen.ScreenManager.Top;
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }).Wait();

                // Check again after async operation
                if (RootScreen == null)
                    return CarPlayPages.None;

                if (currentScreen is AARootMenu)
                {
                    return CarPlayPages.RootMenu;
                }

                if (currentScreen is AAAccelerationScreen)
                {
                    return CarPlayPages.AccelerationPage;
                }

                if (currentScreen is AADashboardListScreen)
                {
                    return CarPlayPages.DashboardList;
                }

                if (currentScreen is AADashboardPageScreen)
                {
                    return CarPlayPages.DashboardPage;
                }

                if (currentScreen is AAConnectionStatusScreen)
                {
                    return CarPlayPages.StatusPage;
                }
                return CarPlayPages.None;
            }
            catch (Exception e)
            {
                return CarPlayPages.None;
            }
        }

        /// <summary>
        /// Pops only when the top screen is a non-dismissable alert, so it never removes any other
        /// screen.
        /// </summary>
        public async Task HideNonDismissableAlert()
        {
            LifecycleLogger.LogFire(nameof(HideNonDismissableAlert));

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                if (RootScreen != null && RootScreen.ScreenManager != null && RootScreen.ScreenManager.Top != null &&
                    RootScreen.ScreenManager.Top is AANonDismissableAlertScreen)
                {
                    RootScreen.ScreenManager.Pop();
                }
            });
        }

        /// <summary>
        /// Raised on the main thread by OnUserSelectedDashboardPageIndex.
        /// </summary>
        public event EventHandler<int> UserSelectedDashboardPageIndex;

        public void OpenDashboard(string title)
        {
            LifecycleLogger.LogFire(nameof(OpenDashboard));

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                // Clearing the baseline makes the first UpdateDashboardValues for this page record
                // its keys instead of comparing them with the previous page's keys.
                _lastDashboardValues = null;

                var page = new AADashboardPageScreen(CarContext, title);
                page.Values = CarPlayManager.Instance.GetDashboardValues();

                RootScreen?.ScreenManager?.Push(page);
            });
        }

        public async Task ShowNonDismissableAlert(string message)
        {
            LifecycleLogger.LogFire(nameof(ShowNonDismissableAlert));

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                try
                {
                    // Pushes only when something is already on the stack and the top is not
                    // already a non-dismissable alert, so repeated calls never stack alerts.
                    // Exceptions are swallowed.
                    if (RootScreen != null && RootScreen.ScreenManager != null &&
                        RootScreen.ScreenManager.Top != null && !(RootScreen.ScreenManager.Top is AANonDismissableAlertScreen))
                    {
                        RootScreen?.ScreenManager?.Push(new AANonDismissableAlertScreen(CarContext, message));
                    }
                }
                catch (Exception ex)
                {
                }
            });
        }

        /// <summary>
        /// Applies the values and title only when the acceleration screen is on top; otherwise the
        /// data is dropped.
        /// </summary>
        public void UpdateAcceleration(List<KeyValuePair<string, string>> newAccelerationValues, string speedTitle)
        {
            if (!IsInitialized)
            {
                return;
            }

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                var screen = RootScreen.ScreenManager.Top as AAAccelerationScreen;

                if (screen != null)
                {
                    screen.Values = newAccelerationValues;
                    screen.Title = speedTitle;
                    screen.Invalidate();
                }
            });
        }

        /// <summary>
        /// The page list is applied only when the dashboard list screen is on top.
        /// </summary>
        public void UpdateDashboardPagesList(List<KeyValuePair<string, int>> pages)
        {
            if (!IsInitialized)
            {
                return;
            }

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                if (RootScreen != null && RootScreen.ScreenManager != null && RootScreen.ScreenManager.Top != null)
                {
                    var page = RootScreen.ScreenManager.Top as AADashboardListScreen;

                    if (page != null)
                    {
                        var screen = page as AADashboardListScreen;

                        if (screen != null)
                        {
                            screen.Values = pages;
                            screen.Invalidate();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Example: the baseline keys are A,B. New rows A,B with changed values are shown. New rows
        /// A,C, or A alone, pop the page instead.
        /// </summary>
        public void UpdateDashboardValues(KeyValuePair<string, string>[] newDashboardValues)
        {
            if (!IsInitialized)
            {
                return;
            }

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                if (RootScreen != null && RootScreen.ScreenManager != null && RootScreen.ScreenManager.Top != null)
                {
                    var page = RootScreen.ScreenManager.Top as AADashboardPageScreen;
                    if (page != null)
                    {
                        // Values are compared with the baseline recorded for this page. A
                        // different row count or a different key at the same index pops the top
                        // page once, and the popped page is not written to.
                        if (_lastDashboardValues != null && newDashboardValues != null && newDashboardValues.Length > 0)
                        {
                            bool bSame = newDashboardValues.Length == _lastDashboardValues.Length;

                            // Only keys are compared, so changing values alone never pops the page.
                            for (int i = 0; bSame && i < newDashboardValues.Length; i++)
                            {
                                if (newDashboardValues[i].Key != _lastDashboardValues[i].Key)
                                {
                                    bSame = false;
                                    break;
                                }
                            }

                            if (!bSame)
                            {
                                RootScreen.ScreenManager.Pop();
                                return;
                            }
                        }
                        else
                        {
                            // Reached on the first call for a page, and also for null or empty
                            // input. With null or empty input, the baseline becomes the
                            // placeholder rows below, so the next call with real keys pops the
                            // page.
                            _lastDashboardValues = newDashboardValues;
                        }

                        try
                        {
                            if (newDashboardValues == null || newDashboardValues.Length == 0)
                            {
                                // Null or empty input is replaced by two translated placeholder
                                // rows with empty values.
                                var empty1 = new KeyValuePair<string, string>(Translate.GetString("carPlay_EmptyDashboardPage1"), "");
                                var empty2 = new KeyValuePair<string, string>(Translate.GetString("carPlay_EmptyDashboardPage2"), "");

                                newDashboardValues = new KeyValuePair<string, string>[] { empty1, empty2 };
                                _lastDashboardValues = newDashboardValues;
                            }

                            if (page != null)
                            {
                                page.Values = newDashboardValues;
                                page.Invalidate();
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Keys of the rows first shown on the current dashboard page. Reset by OpenDashboard and
        /// set in UpdateDashboardValues.
        /// </summary>
        private KeyValuePair<string, string>[] _lastDashboardValues = null;

        /// <summary>
        /// Values and button state are applied only when the connection status screen is on top.
        /// </summary>
        public void UpdateStatusTab(KeyValuePair<string, string>[] newValues, ConnectButtonVisible button)
        {
            if (!IsInitialized)
            {
                return;
            }

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                if (RootScreen != null && RootScreen.ScreenManager != null && RootScreen.ScreenManager.Top != null)
                {
                    var screen = RootScreen.ScreenManager.Top as AAConnectionStatusScreen;

                    if (screen != null)
                    {
                        screen.Values = newValues;
                        screen.Button = button;
                        screen?.Invalidate();
                    }
                }
            });
        }

        /// <summary>
        /// Raises UserSelectedDashboardPageIndex on the main thread with the chosen index.
        /// </summary>
        public void OnUserSelectedDashboardPageIndex(int idx)
        {
            LifecycleLogger.LogFire(nameof(OnUserSelectedDashboardPageIndex));

            MainThreadHelper.InvokeOnMainThread(() =>
            {
                UserSelectedDashboardPageIndex?.Invoke(this, idx);
            });
        }
    }
}
