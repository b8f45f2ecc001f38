using CarScannerMaui.Common;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.CarPlay
{
    /// <summary>The car-screen pages (what the car's screen shows on top).</summary>
    public enum CarPlayPages { None, RootMenu, DashboardList, DashboardPage, AccelerationPage, AlertMessage, StatusPage }

    /// <summary>What the connection status screen's button offers.</summary>
    public enum ConnectButtonVisible { Hidden, Connect, Disconnect }

    /// <summary>The car's screen as the app drives it (Android Auto's session, CarPlay's scene).</summary>
    public interface ICarPlayDelegate
    {
        int MaxListItems { get; }
        int MaxTextItems { get; }
        Task DisplayAlert(params string[] messageVariants);
        Task ShowNonDismissableAlert(string message);
        Task HideNonDismissableAlert();
        CarPlayPages GetCurrentPage();
        event EventHandler<int> UserSelectedDashboardPageIndex;
        void OnUserSelectedDashboardPageIndex(int idx);
        void OpenDashboard(string title);
        void UpdateAcceleration(List<KeyValuePair<string, string>> newAccelerationValues, string speedTitle);
        void UpdateDashboardPagesList(List<KeyValuePair<string, int>> pages);
        void UpdateDashboardValues(KeyValuePair<string, string>[] newDashboardValues);
        void UpdateStatusTab(KeyValuePair<string, string>[] newValues, ConnectButtonVisible button);
    }

    /// <summary>
    /// The car-screen controller: while a car screen is connected it refreshes, once a second, the
    /// page the car shows (the dashboard pages list, the open page's live values, the connection
    /// status, the speed) and polls that page's sensors through the reader.
    /// </summary>
    public sealed class CarPlayManager
    {
        public static CarPlayManager Instance { get; } = new();

        private CancellationTokenSource? refresh;
        private bool polling;

        public CarPlayPages LastCarPlayScreenState { get; private set; }

        public bool NonDismissableAlertRequested { get; private set; }

        public ICarPlayDelegate? CarPlayDelegate { get; private set; }

        public int LastDashboardPageIndex { get; private set; } = -1;

        /// <summary>The car screen's dashboard pages (built by CarPlayOBDHelper from the dashboard).</summary>
        public CarPlayDashboardModel? DashboardModel { get; set; }

        /// <summary>A car screen came up: the reader's status changes reach it from now on.</summary>
        public void CarPlayAlive()
        {
            OBDDataReader.Instance.StatusChanged -= ReaderStatusChanged;
            OBDDataReader.Instance.StatusChanged += ReaderStatusChanged;
        }

        public void OnDelegateConnected(ICarPlayDelegate carPlayDelegate)
        {
            OnDelegateDisconnected(CarPlayDelegate);
            CarPlayDelegate = carPlayDelegate;
            if (DashboardModel == null)
                CarPlayOBDHelper.Initialize();
            carPlayDelegate.UserSelectedDashboardPageIndex += UserSelectedDashboardPageIndex;
            refresh = new CancellationTokenSource();
            var token = refresh.Token;
            Task.Run(async () =>
            {
                while (!token.IsCancellationRequested)
                {
                    await Task.Delay(1000, CancellationToken.None);
                    MainThreadHelper.InvokeOnMainThread(() =>
                    {
                        if (!token.IsCancellationRequested)
                            Refresh();
                    });
                }
            });
        }

        public void OnDelegateDisconnected(ICarPlayDelegate? carPlayDelegate)
        {
            if (carPlayDelegate == null || carPlayDelegate != CarPlayDelegate)
                return;
            carPlayDelegate.UserSelectedDashboardPageIndex -= UserSelectedDashboardPageIndex;
            refresh?.Cancel();
            refresh = null;
            CarPlayDelegate = null;
            StopPolling();
        }

        private void UserSelectedDashboardPageIndex(object? sender, int idx) => OpenDashboardPage(idx);

        /// <summary>Opens dashboard page idx on the car screen and polls its sensors.</summary>
        public void OpenDashboardPage(int idx)
        {
            if (DashboardModel == null || idx < 0 || idx >= DashboardModel.Count)
                return;
            LastDashboardPageIndex = idx;
            Poll(DashboardModel[idx].VisibleItems.Select(i => (IPID)i.PID));
            CarPlayDelegate?.OpenDashboard(DashboardModel[idx].Title);
        }

        /// <summary>The open page's labels and live values.</summary>
        public KeyValuePair<string, string>[] GetDashboardValues()
        {
            if (DashboardModel == null || LastDashboardPageIndex < 0 || LastDashboardPageIndex >= DashboardModel.Count)
                return [];
            return DashboardModel[LastDashboardPageIndex].VisibleItems
                .Select(i => new KeyValuePair<string, string>(i.Label, i.ValueText))
                .ToArray();
        }

        /// <summary>Connects to the adapter of the connection settings, or disconnects (the status screen's button).</summary>
        public void ConnectOrDisconnect()
        {
            if (ConnectButton() == ConnectButtonVisible.Connect)
                Task.Run(() => OBDDataReader.Instance.StartReadingData());
            else
                OBDDataReader.Instance.StopReadingData();
        }

        private static ConnectButtonVisible ConnectButton() => OBDDataReader.Instance.CurrentStatus switch
        {
            OBDDataReaderStatus.None or OBDDataReaderStatus.Disconnected or OBDDataReaderStatus.POWERED_OFF => ConnectButtonVisible.Connect,
            OBDDataReaderStatus.Connecting => ConnectButtonVisible.Hidden,
            _ => ConnectButtonVisible.Disconnect,
        };

        private static KeyValuePair<string, string>[] StatusValues()
        {
            var reader = OBDDataReader.Instance;
            return
            [
                new(Translate.GetString("carPlay_Connection"), reader.CurrentStatus.ToString()),
                new("ELM327", reader.AdapterVersion),
                new("OBD2", reader.CurrentProtocolNumber > 0 ? reader.CurrentProtocolNumber.ToString() : "-"),
            ];
        }

        private void ReaderStatusChanged(OBDDataReader sender, OBDDataReaderStatus newStatus, OBDDataReaderStatus oldStatus) =>
            MainThreadHelper.InvokeOnMainThread(() => CarPlayDelegate?.UpdateStatusTab(StatusValues(), ConnectButton()));

        /// <summary>Brings the car's top page up to date (on the UI thread).</summary>
        private void Refresh()
        {
            var carPlayDelegate = CarPlayDelegate;
            if (carPlayDelegate == null)
                return;
            var page = carPlayDelegate.GetCurrentPage();
            if (page != CarPlayPages.None)
                LastCarPlayScreenState = page;
            switch (page)
            {
                case CarPlayPages.DashboardList:
                    StopPolling();
                    carPlayDelegate.UpdateDashboardPagesList(DashboardModel?.ListOfPages ?? []);
                    break;
                case CarPlayPages.DashboardPage:
                    carPlayDelegate.UpdateDashboardValues(GetDashboardValues());
                    break;
                case CarPlayPages.StatusPage:
                    carPlayDelegate.UpdateStatusTab(StatusValues(), ConnectButton());
                    break;
                case CarPlayPages.AccelerationPage:
                    var speed = PIDsLocator.GetPIDByCommandKey<PID>(PIDCodesReference.Speed, false);
                    if (speed != null && !polling)
                        Poll([speed]);
                    var value = speed is IPIDFloatValue { FloatValue: double v } ? $"{v:0} {speed.Units}" : "-";
                    carPlayDelegate.UpdateAcceleration([new(speed?.Name ?? "", value)], value);
                    break;
                default:
                    StopPolling();
                    break;
            }
        }

        private void Poll(IEnumerable<IPID> pids)
        {
            LiveDataPoller.Poll(pids);
            polling = true;
        }

        private void StopPolling()
        {
            if (polling)
                LiveDataPoller.Stop();
            polling = false;
        }
    }
}
