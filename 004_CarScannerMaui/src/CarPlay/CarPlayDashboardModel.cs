using ZLinq;

using CarScannerMaui.Common;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Logger;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs;
using CarScannerMaui.ViewModel;

namespace CarScannerMaui.CarPlay
{
    public partial class CarPlayDashboardModel: List<CarPlayDashboardPage>
    {
        private readonly bool preserveOriginalPages;

        private int maxItems;
        private int maxTextItems;

        private int currentPageIndex;

        private bool isLoaded;

        private PagingList pagingList;

        /// <summary>
        /// Pages are built from settings as soon as the model is created, so the limits passed here
        /// decide the first layout. maxItems limits how many settings pages are used, and
        /// maxTextItems is one text-item budget shared by all of those pages.
        /// </summary>
        public CarPlayDashboardModel(int maxItems, int maxTextItems, bool preserveOriginalPages = false): base()
        {
            this.preserveOriginalPages = preserveOriginalPages;

            this.maxItems = maxItems;
            this.maxTextItems = maxTextItems;

            LoadFromSettings();
        }

        public bool PreserveOriginalPages => preserveOriginalPages;

        public int MaxItems
        {
            set
            {
                maxItems = value;

                OnDashboardSettingsChanged();
            }
        }

        public int MaxTextItems
        {
            set
            {
                maxTextItems = value;

                OnDashboardSettingsChanged();
            }
        }

        public int CurrentPageIndex
        {
            set
            {
                currentPageIndex = value;

                OnDashboardSettingsChanged();
            }
        }

        public bool IsLoaded
        {
            get => isLoaded;
            private set => isLoaded = value;
        }

        public PagingList ListOfPages
        {
            get => pagingList;
            private set => pagingList = value;
        }

        public bool IsEmpty => this.Count == 0;

        public void LoadFromSettings()
        {
            var settings = DashboardSettings.Load();

            // Only pages flagged for CarPlay are considered. If there are none, the default
            // dashboard is loaded instead.
            var carplayPages = settings.Pages.AsValueEnumerable().Where(a => a.CarPlay).ToList();

            if (carplayPages is not null && carplayPages.Count > 0)
            {
                // Only the first maxItems CarPlay pages are used. The field is overwritten with
                // the smaller value, so with 8 allowed and 3 pages it becomes 3, and any later
                // load starts from 3.
                int len = Math.Min(maxItems, carplayPages.Count);
                maxItems = Math.Min(maxItems, len);

                int newCapacity = 0;

                for (int i = 0; i < maxItems; ++i)
                {
                    var page = carplayPages[i];

                    //check if page has any items and only count those items towards capacity
                    var visibleItems = page.Items.AsValueEnumerable().Where(a => a.IsVisible).ToList();

                    // A page with no visible items is skipped but still uses one of the maxItems
                    // page slots.
                    if (visibleItems.Count > 0)
                    {
                        var carplayItems = new List<CarPlayDashboardItem>(32);

                        foreach (var item in visibleItems)
                        {
                            var pid = PID.GetOrCreate(item.Pid, item.PluginPath);
                            // With a text budget of 2 and a page holding three text items plus a
                            // gauge, two text items and the gauge are kept.
                            bool graphOrGauge = item.ItemView == DashboardItemView.Graph || item.ItemView == DashboardItemView.Gauge;

                            //allow graphs or gauges ABOVE maxTextItems and allow filling in the remaining slots
                            //or add item if allowed by maxTextItems
                            if (graphOrGauge || maxTextItems > 0)
                            {
                                carplayItems.Add(new CarPlayDashboardItem(pid, item.Help)
                                {
                                    Order = item.Order,
                                    Label = item.Label,
                                    MaxValue = item.MaxValue,
                                    MinValue = item.MinValue,
                                    ItemView = item.ItemView,
                                    TextColor = item.TextColor,
                                    TextSize = item.TextSize,
                                    PluginPath = item.PluginPath,
                                });

                                if (!graphOrGauge)
                                {
                                    // The field itself is decremented, so the budget carries over
                                    // to later pages and to any later call of LoadFromSettings.
                                    maxTextItems--;
                                }

                                continue;
                            }
                        }

                        // A page whose items were all rejected is not added, so there may be fewer
                        // pages than the limit.
                        if (carplayItems.Count > 0)
                        {
                            CarPlayDashboardPage? carplayPage = new(carplayItems.Count)
                            {
                                Title = page.Title,
                            };

                            carplayPage.AddRange(carplayItems);
                            Add(carplayPage);
                        }
                    }
                }
            }
            else
            {
                LoadDefaultDashboard();
            }
        }

        public void ClearAndUnsubscribe()
        {
            // The index is reset even when nothing is loaded.
            currentPageIndex = 0;

            if (isLoaded && this.Count > 0)
            {
                // Pages are unsubscribed before Clear, because afterwards the model no longer
                // holds them.
                foreach (var page in this)
                {
                    page.ClearAndUnsubscribe();
                }

                Clear();

                isLoaded = false;
            }
        }

        private void LoadDefaultDashboard()
        {
            // One fixed page of standard engine readings. Each valid plugin then gets its own
            // one-item page.
            CarPlayDashboardPage page = [
                new(PIDConstants.Engine_RPM, false) { Label = CommonCarPlayResources.EngineRPM, MaxValue = 5000 },
                new(PIDConstants.Speed, false) { Label = CommonCarPlayResources.Speed },
                new(PIDConstants.Throttle, false) { Label = CommonCarPlayResources.Throttle },
                new(PIDConstants.Engine_Load, false) { Label = CommonCarPlayResources.EngineLoad },
                new(PIDConstants.Intake_Air_Temperature, false) { Label = CommonCarPlayResources.IntakeAirTemp },
                new(PIDConstants.Engine_Coolant_Temperature, false) { Label = CommonCarPlayResources.EngineCoolantTemp },
                new(PIDConstants.O2_Sensor_Wide_Range_Voltage1, false) { Label = CommonCarPlayResources.O2Sensor_WB11V, MaxValue = 1.8 },
                new(PIDConstants.O2_Sensor_Voltage1_v2, false) { Label = CommonCarPlayResources.O2Sensor_NB11V },
                new(PIDConstants.Control_Module_Voltage, false) { Label = CommonCarPlayResources.ControlModuleVoltage },
                new(PIDConstants.BarometricPressure, false) { Label = CommonCarPlayResources.BarometricPressure },
                new(PIDConstants.Command_Equivalence_Ratio, false) { Label = CommonCarPlayResources.CommandedEquivalenceRatio, MaxValue = 2},
                new(PIDConstants.MAF, false) { Label = CommonCarPlayResources.MAF, MaxValue = 25 },
                new(PIDConstants.System_Vapor_Pressure, false) { Label = CommonCarPlayResources.SystemVaporPressure },
                new(PIDConstants.Runtime_Since_Engine_Start, false) { Label = CommonCarPlayResources.RuntimeEngineStart },
                new(PIDConstants.Engine_Fuel_Rate, false) { Label = CommonCarPlayResources.EngineFuelRate },
                new(PIDConstants.AmbientAirTemperature, false) { Label = CommonCarPlayResources.AmbientAirTemp },
            ];

            page.Initialize();

            Add(page);

            CalculatedPIDAvailbleInfo.LoadPluginPIDs();

            // The loop runs over a copy because successful plugins are removed from
            // AvailablePids.PluginPids inside it, which would break enumeration of the original.
            List<CalculatedPIDV2> plugins = [.. AvailablePids.PluginPids];

            foreach (var plugin in plugins)
            {
                if (!plugin.IsValid()) continue;

                // A plugin whose PID cannot be created is logged and skipped, and the remaining
                // plugins still load.
                try
                {
                    PID pid = PID.Create(plugin.PluginPid.PidCMD, plugin.PluginPid.Settings.PluginFilePath);
                    pid.ShowOnCarPlay = true;

                    var pageItem = new CarPlayDashboardItem(pid, false) { Label = plugin.Name };

                    pageItem.Initialize();

                    Add([pageItem]);

                    AvailablePids.PluginPids.Remove(plugin);
                }
                catch (Exception ex)
                {
                    Logs.WriteLine(Logs.Level.E, ex.ToString());
                }
            }

            foreach (var carPlayPage in this)
            {
                // The flag must be set before Initialize, which copies it to every item. The first
                // page was already initialized above, so this call leaves it unchanged.
                carPlayPage.UpdateInBackground = true;
                carPlayPage.Initialize();
            }

            // Every plugin left in the list, including invalid and failed ones, is dropped once
            // the default pages are built.
            AvailablePids.PluginPids.Clear();
        }
    }
}
