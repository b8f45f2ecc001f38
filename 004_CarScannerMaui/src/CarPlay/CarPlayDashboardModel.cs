using ZLinq;

using CarScannerMaui.Common;
using CarScannerMaui.Dashboard.Models;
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
            // The dashboard's saved pages; each has its car screen style, so each is offered. If
            // there are none, the default dashboard is loaded instead.
            var settings = App.Configuration.Dashboard.Load();

            var carplayPages = settings.AsValueEnumerable().ToList();

            if (carplayPages is not null && carplayPages.Count > 0)
            {
                // Only the first maxItems CarPlay pages are used. A local limit holds the smaller
                // value, so with 8 allowed and 3 pages it is 3, and the field keeps 8.
                int len = Math.Min(maxItems, carplayPages.Count);
                int pageLimit = Math.Min(maxItems, len);

                int newCapacity = 0;
                int textBudget = maxTextItems;

                for (int i = 0; i < pageLimit; ++i)
                {
                    var page = carplayPages[i];

                    //check if page has any items and only count those items towards capacity
                    var visibleItems = page.Items.AsValueEnumerable().Where(a => a.CanNumeric() && a.DataSources.FirstOrDefault()?.PID is PID).ToList();

                    // A page with no visible items is skipped but still uses one of the maxItems
                    // page slots.
                    if (visibleItems.Count > 0)
                    {
                        var carplayItems = new List<CarPlayDashboardItem>(32);

                        foreach (var item in visibleItems)
                        {
                            var pid = (PID)item.DataSources[0].PID!;
                            // With a text budget of 2 and a page holding three text items plus a
                            // gauge, two text items and the gauge are kept.
                            bool graphOrGauge = item.IsChartType() || item.IsGaugeType();

                            //allow graphs or gauges ABOVE maxTextItems and allow filling in the remaining slots
                            //or add item if allowed by maxTextItems
                            if (graphOrGauge || textBudget > 0)
                            {
                                carplayItems.Add(new CarPlayDashboardItem(pid, false)
                                {
                                    Order = item.Idx,
                                    Label = item.Title,
                                    MaxValue = item.Maximum,
                                    MinValue = item.Minimum,
                                    ItemView = item.ItemType,
                                    TextColor = item.ValueNormalTextColor,
                                    TextSize = item.ValueFontSize,
                                });

                                if (!graphOrGauge)
                                {
                                    // A local copy is decremented, so the budget carries over
                                    // to later pages but each call of LoadFromSettings starts afresh.
                                    textBudget--;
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
                                CarPlayStyle = page.CarPlayStyle,
                            };

                            carplayPage.AddRange(carplayItems);
                            carplayPage.Initialize();
                            Add(carplayPage);
                        }
                    }
                }
            }
            else
            {
                LoadDefaultDashboard();
            }

            ListOfPages = [.. this.Select((page, idx) => new KeyValuePair<string, int>(page.Title, idx))];
            IsLoaded = true;
        }

        /// <summary>The limits or the page changed: the pages are built again.</summary>
        private void OnDashboardSettingsChanged()
        {
            ClearAndUnsubscribe();
            LoadFromSettings();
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

        /// <summary>The default pages when the dashboard has none (CarPlayDashboardModel.Default.cs).</summary>
        partial void LoadDefaultDashboard();
    }
}
