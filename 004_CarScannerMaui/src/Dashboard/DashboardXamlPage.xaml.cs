/*
 * Shows one dashboard page at a time from the `pages` collection and lets the user move through
 * it, edit it and arrange its items. The page is built once, from the first Loaded event, and torn
 * down on Unloaded. `ChangePage` is the one path that moves item gesture subscriptions, the active
 * flag and the OBD request list from one page to the next. The chosen page is kept in the `page`
 * field. A double tap turns on layout editing; after that, a tap opens an action sheet for text,
 * gauge ring, bitmap and grid items. The page collection is saved on every change. A shared timer
 * state drives the top bar clock. `ArrangeDashboardItemsGrid5` places items in a 3×3 grid of
 * cells.
 */
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using CarScannerMaui.Bootstrap;
using CarScannerMaui.Database;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.Views;
using CarScannerMaui.ObdCommunication;
using CarScannerMaui.OBD2;
using CarScannerMaui.UI.Pages;
using CarScannerMaui.ViewModels;
using MR.Gestures;

namespace CarScannerMaui.Dashboard
{
    public partial class DashboardXamlPage : ContentPage
    {
        /// <summary>
        /// Last fullscreen state passed to ToggleFullScreen. SetFullScreen updates it after each
        /// call.
        /// </summary>
        internal bool EffectiveNavigationFullscreen { get; private set; } = false;

        /// <summary>
        /// Wires the load and unload handlers. Everything else is set up later in `InitializePage`,
        /// once the visual tree is loaded.
        /// </summary>
        public DashboardXamlPage()
        {
            InitializeComponent();
            this.Loaded += DashboardXamlPage_Loaded;
            this.Unloaded += DashboardXamlPageV3_Unloaded;
        }

        /// <summary>
        /// Runs on every add, remove, move or replace in `pages`. It saves first, so the stored
        /// configuration already matches the collection when the index label and import buttons
        /// refresh.
        /// </summary>
        private void Pages_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            SaveDashboardConfiguration();
            UpdatePageIndexes();
            RefreshImportButtonsAvailability();
        }

        /// <summary>
        /// Turns on fullscreen and re-applies the subsystem and AI settings each time the page
        /// appears. `OnNavigatedTo` repeats the timer restart and button refreshes, so these can
        /// run twice on one visit; each call sets state rather than adding to it.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            SetFullScreen(true);
            ApplyDashboardSubsystemsFromConfiguration("page appearing");
            ApplyRuntimeAiMemberSetting();
            ApplyRuntimeAiDecisionLoggingSetting();

            RestartTopBarTimer();
            UpdateSelectedItemBackground();
            RefreshRetryFailedDashboardDataRequestButton();
            RefreshGenerateSystemHealthReportButton();
            RefreshAiInsightsPanel();
        }

        /// <summary>
        /// Forces fullscreen on again and restarts the top bar clock after navigation lands here.
        /// It does not re-apply subsystems or AI settings; `OnAppearing` does that.
        /// </summary>
        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);
            DashboardXamlPage.Testfunc();
            SetFullScreen(true);
            RestartTopBarTimer();
            UpdateSelectedItemBackground();
            RefreshRetryFailedDashboardDataRequestButton();
            RefreshGenerateSystemHealthReportButton();
            RefreshAiInsightsPanel();
        }

        /// <summary>
        /// Leaves fullscreen and stops the clock before the base navigation runs, so the next page
        /// does not open in this page's fullscreen state.
        /// </summary>
        protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
        {
            DashboardXamlPage.Testfunc();

            SetFullScreen(false);
            StopTopBarTimer();

            base.OnNavigatingFrom(args);
        }

        /// <summary>
        /// Stops the clock but keeps its state, so `RestartTopBarTimer` can resume it when the page
        /// appears again.
        /// </summary>
        protected override void OnDisappearing()
        {
            StopTopBarTimer();
            base.OnDisappearing();
        }

        /// <summary>
        /// Returns early when the current page already has a parent, which means its view tree was
        /// built before. `InitializePage` also guards itself with `isInitialized`.
        /// </summary>
        private void DashboardXamlPage_Loaded(object? sender, EventArgs e)
        {
            if (page != null && page.Parent != null) return;

            InitializePage();
        }

        /// <summary>
        /// Detaches both lifecycle handlers, so after the first unload a later Loaded event no
        /// longer reaches `InitializePage`. The timer is disposed here, not just stopped.
        /// </summary>
        private void DashboardXamlPageV3_Unloaded(object? sender, EventArgs e)
        {
            this.Loaded -= DashboardXamlPage_Loaded;
            this.Unloaded -= DashboardXamlPageV3_Unloaded;

            DisposeTopBarTimer();
            UnloadControls();
        }

        /// <summary>
        /// Builds the page once; `isInitialized` is set before any work, so a second call returns
        /// at once. The order matters. The theme is applied before the configuration loads. The
        /// configuration must fill `pages` before `ChangePage(pages[0], …)`, which throws if
        /// `pages` is empty. The timer is configured before the first `RestartTopBarTimer`.
        /// </summary>
        private void InitializePage()
        {
            if (isInitialized == true) return;
            isInitialized = true;

            // The collection is hooked before `LoadDashboardConfiguration`, so changes made while
            // loading already trigger a save and a refresh of the index label.
            pages.CollectionChanged += Pages_CollectionChanged;

            MainContextViewModel.I.DashboardContextVM.VisibleAreaChanged += DashboardContextVM_VisibleAreaChanged;

            dashboardConfigurationView = new DashboardConfigurationView();
            // The configuration view becomes the first child of `mainGrid`, ahead of the children
            // declared in XAML.
            mainGrid.InsertChild(dashboardConfigurationView, 0);

            DashboardXamlPage.Testfunc();
            RetryFailedDashboardDataRequests();
            ApplyDashboardThemeAtPageInit();
            LoadDashboardConfiguration();
            ApplyDashboardSubsystemsFromConfiguration("page init");
            ApplyDashboardStatusBarAppearance();
            LoadDashboardBackground();
            ConfigureTopBarTimer();
            ApplyMrGesturesSettings();
            ApplyCurrentLayoutMode();
            // Passes no old page, so nothing is unsubscribed or deactivated on the first display.
            ChangePage(newPage: pages[0], oldPage: null);

            ApplyRuntimeAiMemberSetting();
            ApplyRuntimeAiDecisionLoggingSetting();
            RestartTopBarTimer();
            UpdateSelectedItemBackground();
            RefreshRetryFailedDashboardDataRequestButton();
            RefreshGenerateSystemHealthReportButton();
            RefreshAiInsightsPanel();
        }

        private void ApplyDashboardThemeAtPageInit()
        {
            // The loaded appearance settings become the binding context for the XAML bindings,
            // then the dynamic theme is applied from them.
            this.BindingContext = AppearanceSettings.I.Load();
            AppearanceSettings.I.ApplyDynamicTheme();
        }

        private void ApplyDashboardStatusBarAppearance()
        {
            // Colors the status bar with the chart top bar color. If either `ChartSettings.I` or
            // its `View` is null, null is passed on.
            AppearanceSettings.I.View.ApplyCurrentStatusBarColorSetting(
                ChartSettings.I?.View?.TopBarColor);

            AppearanceSettings.I.View.ApplyCurrentNavigationBarColorSetting();
        }

        private void RestoreDashboardStatusBarAppearance()
        {
            // Calls the same setter with no color argument.
            AppearanceSettings.I.View.ApplyCurrentStatusBarColorSetting(); // restore color
        }

        private void LoadDashboardBackground()
        {
            ApplyAll();
        }

        /// <summary>
        /// Disposes any earlier timer first, so configuring again does not leave two timers
        /// ticking. The new timer's state comes back through `out` into
        /// `dashboardTopBarTimerState`, which the restart, stop and dispose helpers use.
        /// </summary>
        private void ConfigureTopBarTimer()
        {
            DisposeTopBarTimer();

            backgroundLayer.SetCustomTimer(
                this,
                layout: topBarGrid,
                onTick: TopBarTimer_Tick,
                out dashboardTopBarTimerState);
        }

        /// <summary>
        /// Attaches to whatever object `page` holds at this moment. A later `ChangePage` reassigns
        /// the field but does not move these handlers. `RestoreMrGesturesSettings` detaches from
        /// the object held at the time it is called.
        /// </summary>
        private void ApplyMrGesturesSettings()
        {
            page.Panned += NewPage_Panned;
            page.Panning += NewPage_Panning;
            page.PageLoaded += NewPage_PageLoaded;
        }

        private void RestoreMrGesturesSettings()
        {
            page.Panned -= NewPage_Panned;
            page.Panning -= NewPage_Panning;
            page.PageLoaded -= NewPage_PageLoaded;
        }

        /// <summary>
        /// Leaves layout editing mode; a double tap on an item is the only thing that sets it back
        /// to true. The HUD manager is then told the page is displayed, and the button layout is
        /// updated to match.
        /// </summary>
        private void ApplyCurrentLayoutMode()
        {
            isEditingLayoutMode = false;

            RefreshGenerateSystemHealthReportButton();
            HUDsManager.I.OnPageDisplayed(this);
            UpdateButtonsLayoutMode();
        }

        /// <summary>
        /// Serializes the whole `pages` collection into one configuration object and upserts it, so
        /// each save replaces the stored layout as a whole.
        /// </summary>
        public void SaveDashboardConfiguration()
        {
            DashboardConfigurationDto config = Database.DashboardConfigurationDto.GenerateDataBaseObject(pages);

            DashboardConfigurationRepository.I.Upsert(config);
        }

        /// <summary>
        /// Gets the position of `CurrentPage` in `pages`, or -1 if it is not in the list. The
        /// setter wraps around. With 3 pages, -1 selects `pages[2]` and 3 selects `pages[0]`. Any
        /// value below zero goes to the last page, and any value past the end goes to the first. On
        /// an empty list both branches index out of range.
        /// </summary>
        public int CurrentIdx
        {
            get
            {
                return pages.IndexOf(CurrentPage);
            }
            set
            {
                if (value < 0)
                {
                    CurrentPage = pages[pages.Count - 1];
                    return;
                }

                if (value > pages.Count - 1)
                {
                    CurrentPage = pages[0];
                    return;
                }

                CurrentPage = pages[value];
            }
        }

        private void btnPrev_Clicked(object? sender, EventArgs e)
        {
            PrevPage();
        }

        private void PrevPage()
        {
            // From index 0 this sets -1, which the setter wraps to the last page. If `CurrentPage`
            // is not in the list, the getter gives -1, so this sets -2, which also lands on the
            // last page.
            CurrentIdx--;
        }

        private void btnNext_Clicked(object? sender, EventArgs e)
        {
            NextPage();
        }

        private void NextPage()
        {
            // From the last index this sets `Count`, which wraps to the first page. From a getter
            // result of -1 it sets 0, the first page.
            CurrentIdx++;
        }

        /// <summary>
        /// Passes the current page as both old and new, so `ChangePage` unsubscribes and then
        /// re-subscribes every item view. It also resets `IsActive`, calls `OnPageDisplayed` again
        /// and re-applies the requests. Views added by a duplicate are picked up this way.
        /// </summary>
        public void UpdatePage()
        {
            BaseDashboardPage i = CurrentPage;
            RequestChangePage(i, i);
        }

        private void RequestChangePage(BaseDashboardPage? newPage, BaseDashboardPage? oldPage)
        {
            // A null target means "refresh what is shown": it falls back to the `page` field.
            if (newPage == null) newPage = page;
            ChangePage(newPage, oldPage);
        }

        /// <summary>
        /// Steps on the old page (unsubscribe, deactivate) run outside the lock. The new page is
        /// placed in `layoutGrid` at `[0, 1]` and stored in `page`. Activation, subscription and
        /// the request swap are then done together under `nextPageSwitchLock`. When old and new are
        /// the same object, unsubscribing first keeps each handler attached exactly once.
        /// </summary>
        public void ChangePage(BaseDashboardPage newPage, BaseDashboardPage? oldPage)
        {
            if (oldPage != null)
            {
                UnsubscribeFromDashboardItemsEvents(oldPage);
                oldPage.IsActive = false;
            }

            layoutGrid[0, 1] = newPage;
            page = newPage;

            lock (nextPageSwitchLock)
            {
                newPage.IsActive = true;
                newPage.OnPageDisplayed();
                SubscribeForDashboardItemsEvents(newPage);

                // A page without its own request list falls back to
                // `RequestsGroup.DefaultRequests`, so some request list is always applied.
                if (newPage.Requests != null) UpdateRequestsDelegate(newPage.Requests);
                else UpdateRequestsDelegate(RequestsGroup.DefaultRequests);
            }
        }

        /// <summary>
        /// Does nothing; attached and detached by the MR.Gestures helpers only.
        /// </summary>
        private void NewPage_Panned(object? sender, PanEventArgs e)
        {
        }

        private void NewPage_Panning(object? sender, PanEventArgs e)
        {
        }

        /// <summary>
        /// Re-applies the requests of the page held in `page`, not of the sender. Unlike
        /// `ChangePage`, it passes `Requests` as is, with no fallback to the defaults when it is
        /// null.
        /// </summary>
        private void NewPage_PageLoaded(object? sender, EventArgs e)
        {
            UpdateRequestsDelegate(page.Requests);
        }

        /// <summary>
        /// Adds the three gesture handlers to every view. Calling it twice for the same page
        /// without `UnsubscribeFromDashboardItemsEvents` in between attaches them twice, and each
        /// gesture then runs its handler twice.
        /// </summary>
        public void SubscribeForDashboardItemsEvents(BaseDashboardPage newPage)
        {
            foreach (BaseDashboardItemView dashItemView in newPage.Views)
            {
                dashItemView.Tapped += Item_Tapped;
                dashItemView.LongPressing += Item_LongPressing;
                dashItemView.DoubleTapped += Item_DoubleTapped;
            }
        }

        /// <summary>
        /// True after a double tap on an item. While it is true, a single tap opens the action
        /// sheet instead of the item's own tap behavior. Only `ApplyCurrentLayoutMode` resets it.
        /// </summary>
        private bool isEditingLayoutMode = false;

        private void Item_Tapped(object? sender, TapEventArgs e)
        {
            DashboardXamlPage.Testfunc();

            // Senders that are not dashboard item views are ignored.
            if (sender is not BaseDashboardItemView dashItemView) return;

            if (isEditingLayoutMode == true)
            {
                DisplayActionSheetTemplated(dashItemView);
                return;
            }
            else dashItemView?.OnUserTapped();



            // Reached only outside editing mode, after the item has handled the tap itself. If the
            // tap left the item selected, the selection HUD opens and the tap is marked handled.
            if (dashItemView.IsSelected == true)
            {
                ShowItemSelectedHUD(dashItemView);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Tolerates a null page and a page without views; the subscribe method does neither.
        /// </summary>
        public void UnsubscribeFromDashboardItemsEvents(BaseDashboardPage page)
        {
            if (page == null) return;
            if (page.Views == null) return;

            foreach (BaseDashboardItemView view in page.Views)
            {
                view.Tapped -= Item_Tapped;
                view.LongPressing -= Item_LongPressing;
                view.DoubleTapped -= Item_DoubleTapped;
            }
        }

        /// <summary>
        /// Does nothing; kept attached and detached alongside the other item handlers.
        /// </summary>
        private void Item_LongPressing(object? sender, LongPressEventArgs e)
        {
        }

        private void Item_DoubleTapped(object? sender, TapEventArgs e)
        {
            if (sender == null) return;
            if (sender is not BaseDashboardItemView dashItemView) return;

            // Editing mode is set before the HUD opens and stays on even if the HUD does not open.
            isEditingLayoutMode = true;

            DashboardXamlPage.Testfunc();

            // Window dragging is allowed only when the item is already selected. The callback
            // hands the tapped item to the new view. The gesture is marked handled only when
            // `OpenCustomHud` reports that it opened.
            if (HUDsManager.I.OpenCustomHud<DashboardItemLayoutView>(
                                                @owner: this,
                 enableWindowFrameDragging: dashItemView.DashboardItem.IsSelected,
                                               (view) =>
                                               {
                                                   view.DashboardItemUnderCursor = dashItemView.DashboardItem;
                                               }
                                          ) == true)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows one action sheet per item type and acts on the label the user picks. Responses are
        /// matched by string value, so each option's label must be built exactly the same way for
        /// its check to match. An `async void` method: its awaits are not awaited by `Item_Tapped`.
        /// Item types other than the four checked here get no sheet.
        /// </summary>
        private async void DisplayActionSheetTemplated(BaseDashboardItemView dashItemView)
        {
            DashboardXamlPage.Testfunc();

            string change_data = DashboardXamlPage.TextPick;
            string change_idx = DashboardXamlPage.TextChangeIdx;

            // The symbol prefixes become part of the labels. Later comparisons must use these
            // prefixed strings, not the raw texts.
            change_data = $"⏍ {change_data}";
            change_idx = $"✾ {change_idx}";

            if (dashItemView == null) return;

            DashboardItem dashItem = dashItemView.DashboardItem;

            if (dashItem == null) return;

            string cancel = DashboardXamlPage.TextCancelButton;
            string duplicate = DashboardXamlPage.TextDuplicateButton;

            if (dashItem is DashboardTextItem textItem)
            {
                DashboardXamlPage.Testfunc();

                string response = await DisplayActionSheet(DashboardXamlPage.TextAction, cancel, null, change_data, change_idx, DashboardXamlPage.TextDelete, DashboardXamlPage.TextColor, duplicate);

                // Cancelling returns a string that matches no option, so control falls through to
                // the final `return` and nothing changes. If two labels have the same text, the
                // first check in this order wins.
                if (response == change_data)
                {
                    DisplayPopupEditDashboardItemTextPickRequest(dashItemView);
                    return;
                }
                if (response == change_idx)
                {
                    DisplayPopupEditDashboardItemIdxResult(dashboardItemView: dashItemView);
                    return;
                }
                if (response == DashboardXamlPage.TextColor)
                {
                    DisplayPopupEditDashboardItemColor(dashItemView);
                    return;
                }
                if (response == DashboardXamlPage.TextDelete)
                {
                    // The confirmation title carries the item's `Idx`; for example, an item with
                    // Idx 4 gives "<delete text> (4)". The item is removed only when the user
                    // accepts.
                    bool answer = await DisplayAlert(title: DashboardXamlPage.TextDelete + $" ({textItem.Idx})",
                                                     message: DashboardXamlPage.TextConfirmation,
                                                     cancel,
                                                     accept: DashboardXamlPage.TextYes);
                    if (answer) this.page.RemoveDashboardItem(dashItemView);
                    return;
                }
                if (response == duplicate)
                {
                    // The original is deselected and the page refreshed, so the new view gets its
                    // gesture handlers. The index editor then opens for the last entry in
                    // `DashboardItems`.
                    page.DuplicateDashboardItem(dashItemView);
                    dashItemView.DashboardItem.IsSelected = false;
                    UpdatePage();
                    DisplayPopupEditDashboardItemIdxResult(page.DashboardItems.Last().View);
                    return;
                }
                return;
            }

            if (dashItem is DashboardGaugeRingItem gaugeRingItem)
            {
                string changeGaugeData = $"⏍ {DashboardXamlPage.ChangeGaugeDataText}";
                string changeGaugeMin = $"↓ {DashboardXamlPage.ChangeGaugeMinText}";
                string changeGaugeMax = $"↑ {DashboardXamlPage.ChangeGaugeMaxText}";
                string changeIdx = $"✾ {DashboardXamlPage.TextChangeIdx}";
                string color = DashboardXamlPage.TextColor;
                string delete = DashboardXamlPage.TextDelete;
                string textDuplicateButton = DashboardXamlPage.TextDuplicateButton;
                string response = await DisplayActionSheet(DashboardXamlPage.TextAction, cancel, null, changeGaugeData, changeGaugeMin, changeGaugeMax, changeIdx, delete, color, textDuplicateButton);

                if (response == changeGaugeData)
                {
                    // Clears the selection on every view of `SelectedPage`, then selects only this
                    // item, so exactly one item is selected when the data popup opens.
                    if (SelectedPage?.Views != null)
                    {
                        foreach (BaseDashboardItemView view in SelectedPage.Views)
                            view.DashboardItem.IsSelected = false;
                    }

                    dashItemView.DashboardItem.IsSelected = true;

                    // Builds the popup list from `RequestsGroup.SortedIds`, in that order. Each
                    // entry shows the request name and carries its id as the binding object. The
                    // list is wrapped read-only.
                    popupGaugeOBDItemData.Collection = RequestsGroup.SortedIds
                                                           .Select(id =>
                                                           {
                                                               return new ComboBoxItemData
                                                               {
                                                                   Text = OBDRequest.GetRequestNameById(id),
                                                                   BindingObject = id
                                                               };
                                                           })
                                                           .ToList().AsReadOnly();

                    popupGaugeOBDItemData.IsVisible = true;
                    return;
                }
                if (response == changeGaugeMin)
                {
                    SetGaugeMinValue();
                    return;
                }
                if (response == changeGaugeMax)
                {
                    SetGaugeMaxValue();
                    return;
                }
                if (response == DashboardXamlPage.TextDelete)
                {
                    bool answer = await DisplayAlert(title: DashboardXamlPage.TextDelete + $" ({gaugeRingItem.Idx})", message: DashboardXamlPage.TextConfirmation, cancel, accept: DashboardXamlPage.TextYes);
                    if (answer) this.page.RemoveDashboardItem(dashItemView);
                    return;
                }
                if (response == DashboardXamlPage.TextColor)
                {
                    DisplayPopupEditDashboardItemColor(dashItemView);
                    return;
                }
                // `changeIdx` was offered in the sheet, but the check uses `change_idx`. Both are
                // built as "✾ " plus `TextChangeIdx`, so the strings are equal and the match
                // works.
                if (response == change_idx)
                {
                    DisplayPopupEditDashboardItemIdxResult(dashboardItemView: dashItemView);
                    return;
                }
                if (response == duplicate)
                {
                    page.DuplicateDashboardItem(dashItemView);
                    dashItemView.DashboardItem.IsSelected = false;
                    UpdatePage();
                    DisplayPopupEditDashboardItemIdxResult(page.DashboardItems.Last().View);
                    return;
                }
                return;
            }

            if (dashItem is DashboardBitmapItem bitmapitem)
            {
                string changeBitmap = $"⏍ {DashboardXamlPage.BitmapText}";
                string changeIdx = $"✾ {DashboardXamlPage.TextChangeIdx}";
                string color = DashboardXamlPage.TextColor;
                string delete = DashboardXamlPage.TextDelete;
                // Built the same way as the gauge sheet, but the only action specific to bitmaps
                // is showing the bitmap popup.
                string response = await DisplayActionSheet(DashboardXamlPage.TextAction, cancel, null, changeBitmap, changeIdx, delete, color, duplicate);
                if (response == changeBitmap)
                {
                    popupBitmapItemData.IsVisible = true;
                    return;
                }
                if (response == delete)
                {
                    bool answer = await DisplayAlert(title: DashboardXamlPage.TextDelete + $" ({bitmapitem.Idx})", message: DashboardXamlPage.TextConfirmation, cancel, accept: DashboardXamlPage.TextYes);
                    if (answer) this.page.RemoveDashboardItem(dashItemView);
                    return;
                }
                if (response == color)
                {
                    DisplayPopupEditDashboardItemColor(dashItemView);
                    return;
                }
                if (response == change_idx)
                {
                    DisplayPopupEditDashboardItemIdxResult(dashItemView);
                    return;
                }
                if (response == duplicate)
                {
                    page.DuplicateDashboardItem(dashItemView);
                    dashItemView.DashboardItem.IsSelected = false;
                    UpdatePage();
                    DisplayPopupEditDashboardItemIdxResult(page.DashboardItems.Last().View);
                    return;
                }
                return;
            }

            if (dashItem is DashboardGridItem gridItem)
            {
                string TextChangeGridTemplate = $"⏍ {DashboardXamlPage.TextChangeGridTemplate}";
                string changeIdx = $"✾ {DashboardXamlPage.TextChangeIdx}";
                string color = DashboardXamlPage.TextColor;
                string delete = DashboardXamlPage.TextDelete;
                // The local is named `TextChangeGridTemplate`, the same as the static text it
                // prefixes; the comparison below uses the prefixed local.
                string response = await DisplayActionSheet(DashboardXamlPage.TextAction, cancel, null, TextChangeGridTemplate, changeIdx, delete, color, duplicate);

                if (response == TextChangeGridTemplate)
                {
                    popupGridTemplates.IsVisible = true;
                    return;
                }
                if (response == delete)
                {
                    bool answer = await DisplayAlert(title: DashboardXamlPage.TextDelete + $" ({gridItem.Idx})", message: DashboardXamlPage.TextConfirmation, cancel, accept: DashboardXamlPage.TextYes);
                    if (answer) this.page.RemoveDashboardItem(dashItemView);
                    return;
                }
                if (response == color)
                {
                    DisplayPopupEditDashboardItemColor(dashItemView);
                    return;
                }
                if (response == change_idx)
                {
                    DisplayPopupEditDashboardItemIdxResult(dashItemView);
                    return;
                }
                if (response == duplicate)
                {
                    page.DuplicateDashboardItem(dashItemView);
                    dashItemView.DashboardItem.IsSelected = false;
                    UpdatePage();
                    DisplayPopupEditDashboardItemIdxResult(page.DashboardItems.Last().View);
                    return;
                }
                return;
            }
        }

        private void UpdateRequestsDelegate(List<OBDRequest> requests)
        {
            // Swaps the active OBD request list without updating the UI.
            UpdateOBDRequests(requests, updateUI: false);
        }

        private void RestartTopBarTimer()
        {
            // All three timer helpers act through `dashboardTopBarTimerState`, which
            // `ConfigureTopBarTimer` filled in. Dispose passes it by `ref` so the helper can
            // replace the stored state.
            backgroundLayer.RestartDashboardTopBarTimer(dashboardTopBarTimerState);
        }

        private void StopTopBarTimer()
        {
            backgroundLayer.StopDashboardTopBarTimer(dashboardTopBarTimerState);
        }

        private void DisposeTopBarTimer()
        {
            backgroundLayer.DisposeDashboardTopBarTimer(ref dashboardTopBarTimerState);
        }

        /// <summary>
        /// Each tick copies the current time string into the top bar and refreshes the ping state
        /// of the retry button.
        /// </summary>
        private void TopBarTimer_Tick(object? sender, EventArgs e)
        {
            lblTime.Text = MainContextViewModel.I.TimeHHmmss;
            UpdateRetryFailedDashboardDataRequestButtonAsyncPingState();
        }

        private void SetFullScreen(bool requestedState)
        {
            // ToggleFullScreen gets the requested state, and the requested state as its instant
            // flag. Two calls with true in a row pass true both times.
            AppearanceSettings.I.ToggleFullScreen(requestedState, instant: requestedState);
            // Set after the call, so the property reflects the last request even while
            // `ToggleFullScreen` applies it.
            EffectiveNavigationFullscreen = requestedState;
        }

        private void btnBack_Clicked(object? sender, EventArgs e)
        {
            // The pop is started and not awaited.
            Shell.Current.Navigation.PopAsync();
        }

        private void btnSettings_Clicked(object? sender, EventArgs e)
        {
            DisplayItemsOrderPopup();
        }

        private void DisplayItemsOrderPopup()
        {
            // `Init` runs before the popup is shown, so it opens with freshly built contents.
            popupItemsEdit.Init();
            popupItemsEdit.IsVisible = true;
        }

        /// <summary>
        /// Static layout pass over a list of items; it returns at once on a null or empty list.
        /// Items are first arranged by screen side. Those given fixed rectangles are then set
        /// aside. The rest are grouped by `Position` and placed within 3×3 cells with 10-unit gaps.
        /// </summary>
        public static void ArrangeDashboardItemsGrid5(
            double areaWidth,
            double areaHeight,
            IList<DashboardItem> dashboardItems)
        {
            if (dashboardItems == null || dashboardItems.Count == 0)
                return;

            ArrangeDashboardItemsByScreenSide(
                areaWidth,
                areaHeight,
                dashboardItems);

            // Filled by `AllocateFixedItemRects`. Items in this set are left out of the cell
            // grouping below.
            HashSet<DashboardItem> allocatedItems = new();

            Dictionary<DashboardItemPosition, RectF> fixedRects =
                AllocateFixedItemRects(
                    areaWidth,
                    areaHeight,
                    dashboardItems,
                    allocatedItems,
                    gap: 10);

            // Null entries are dropped before grouping, so `item.Position` is never read on null.
            Dictionary<DashboardItemPosition, List<DashboardItem>> grouped =
                dashboardItems
                    .Where(static item => item != null)
                    .Where(item => !allocatedItems.Contains(item))
                    .GroupBy(static item => item.Position)
                    .ToDictionary(static group => group.Key, static group => group.ToList());

            // Fixes the visiting order of the nine cells. Items whose `Position` is not one of
            // these nine are grouped but never arranged here.
            List<DashboardItemPosition> cellOrder =
            [
                DashboardItemPosition.TOP_LEFT,
                DashboardItemPosition.TOP_CENTER,
                DashboardItemPosition.TOP_RIGHT,
                DashboardItemPosition.CENTER_LEFT,
                DashboardItemPosition.CENTER,
                DashboardItemPosition.CENTER_RIGHT,
                DashboardItemPosition.BOTTOM_LEFT,
                DashboardItemPosition.BOTTOM_CENTER,
                DashboardItemPosition.BOTTOM_RIGHT
            ];

            int columns = 3;
            int rows = 3;
            int gap = 10;

            foreach (DashboardItemPosition position in cellOrder)
            {
                // A position that already has a fixed rectangle is skipped entirely, even if other
                // items share that position.
                if (fixedRects.ContainsKey(position))
                    continue;

                if (!grouped.TryGetValue(position, out List<DashboardItem>? items))
                    continue;

                if (items.Count == 0)
                    continue;

                // For a 1000 × 600 area: cell width is (1000 − 10·4) / 3 = 320 and cell height is
                // (600 − 40) / 3 ≈ 186.67. An area narrower than 40 gives a negative width, which
                // is passed on unchanged.
                double cellWidth =
                    (areaWidth - gap * (columns + 1)) / columns;
                double cellHeight =
                    (areaHeight - gap * (rows + 1)) / rows;
                // Column is `(int)position % 3` and row is `(int)position / 3`, so placement
                // follows the enum's numeric value. A value of 5 gives column 2 and row 1: with
                // the sizes above, x = 10 + 2·330 = 670 and y = 10 + 196.67 ≈ 206.67.
                double rootX =
                    gap + ((int)position % 3) * (cellWidth + gap);
                double rootY =
                    gap + ((int)position / 3) * (cellHeight + gap);

                ArrangeItemsInsideCell(
                    cellX: rootX,
                    cellY: rootY,
                    cellWidth: cellWidth,
                    cellHeight: cellHeight,
                    items: items);
            }
        }

        private void DisplayPagesListPopupAsync()
        {
            // `Init` runs before the popup becomes visible.
            popupPagesList.Init();
            popupPagesList.IsVisible = true;
        }

        private void labelPageIdx_Tapped(object? sender, TappedEventArgs e)
        {
            DisplayPagesListPopupAsync();
        }

        public void UpdatePageIndexes()
        {
            // One-based display taken from the navigation coordinator's index, not from
            // `CurrentIdx`. Index 0 with 4 pages shows "1/4".
            lblPageIdx.Text = $"{ObdNavigationCoordinator.I.CurrentPageIdx + 1}/{pages.Count}";
        }

        /// <summary>
        /// Stops the clock and hides the top bar, buttons background and HUD layer. Each is also
        /// made input transparent. The background layer is then moved to row 0 spanning two rows,
        /// so it covers the freed top row.
        /// </summary>
        private void btnDebugFullscreenOn_Clicked(object? sender, EventArgs e)
        {
            DashboardXamlPage.Testfunc();

            StopTopBarTimer();

            topBarGrid.IsVisible = false;
            topBarGrid.InputTransparent = true;
            gridButtonsBackground.IsVisible = false;
            gridButtonsBackground.InputTransparent = true;

            hudLayer.IsVisible = false;
            hudLayer.InputTransparent = true;

            // Grid placement changes take effect only after the measures are invalidated.
            Grid.SetRow(dashboardBackgroundLayer, 0);
            Grid.SetRowSpan(dashboardBackgroundLayer, 2);

            dashboardBackgroundLayer.InvalidateMeasure();
            rootGrid.InvalidateMeasure();

            DumpDashboardHierarchy("AFTER FULLSCREEN ON");
        }

        /// <summary>
        /// Exactly reverses the "on" handler. The background layer returns to row 1 with a span of
        /// 1, and the clock restarts after the layout is restored.
        /// </summary>
        private void btnDebugFullscreenOff_Clicked(object? sender, EventArgs e)
        {
            DashboardXamlPage.Testfunc();

            topBarGrid.IsVisible = true;
            topBarGrid.InputTransparent = false;
            gridButtonsBackground.IsVisible = true;
            gridButtonsBackground.InputTransparent = false;

            hudLayer.IsVisible = true;
            hudLayer.InputTransparent = false;

            Grid.SetRow(dashboardBackgroundLayer, 1);
            Grid.SetRowSpan(dashboardBackgroundLayer, 1);

            dashboardBackgroundLayer.InvalidateMeasure();
            rootGrid.InvalidateMeasure();

            RestartTopBarTimer();

            DumpDashboardHierarchy("AFTER FULLSCREEN OFF");
        }

        /// <summary>
        /// Writes heights and per-item layout values through `System.Diagnostics.Debug`, whose
        /// output is written only in builds that define DEBUG.
        /// </summary>
        private void DumpDashboardHierarchy(string reason)
        {
            DashboardXamlPage.Testfunc();

            System.Diagnostics.Debug.WriteLine("=====================================");
            System.Diagnostics.Debug.WriteLine($"[DASHBOARD DUMP] {reason}");
            System.Diagnostics.Debug.WriteLine($"rootGrid.Height = {rootGrid.Height}");
            System.Diagnostics.Debug.WriteLine($"dashboardBackgroundLayer.Height = {dashboardBackgroundLayer.Height}");
            System.Diagnostics.Debug.WriteLine($"backgroundLayer.Height = {backgroundLayer.Height}");
            System.Diagnostics.Debug.WriteLine($"layoutGrid.Height = {layoutGrid.Height}");
            System.Diagnostics.Debug.WriteLine($"topBarGrid.Height = {topBarGrid.Height}");
            System.Diagnostics.Debug.WriteLine($"hudLayer.Height = {hudLayer.Height}");

            // Both links in the chain are null-conditional, so a missing collection is reported
            // the same way as an empty one.
            IReadOnlyList<DashboardItem>? items = layoutGrid.DashboardItems?.DashboardItems;

            if (items == null || items.Count == 0)
            {
                System.Diagnostics.Debug.WriteLine("No dashboard items.");
                System.Diagnostics.Debug.WriteLine("=====================================");
                return;
            }

            foreach (DashboardItem item in items)
            {
                BaseDashboardItemView? view = item.View;

                System.Diagnostics.Debug.WriteLine($"--- ITEM {item.Idx} ---");
                System.Diagnostics.Debug.WriteLine($"Position = {item.Position}");
                System.Diagnostics.Debug.WriteLine($"ViewWidth = {item.ViewWidth}");
                System.Diagnostics.Debug.WriteLine($"ViewHeight = {item.ViewHeight}");
                System.Diagnostics.Debug.WriteLine($"GridRow = {item.GridRow}");
                System.Diagnostics.Debug.WriteLine($"GridColumn = {item.GridColumn}");

                // An item without a view still has its layout fields printed; only the size
                // details of its view are skipped.
                if (view == null)
                {
                    System.Diagnostics.Debug.WriteLine("View = null");
                    continue;
                }

                System.Diagnostics.Debug.WriteLine($"ActualWidth = {view.Width}");
                System.Diagnostics.Debug.WriteLine($"ActualHeight = {view.Height}");

                // Border request and actual sizes are printed only when the view's content is a
                // `Border`.
                if (view.Content is Border border)
                {
                    System.Diagnostics.Debug.WriteLine($"Border.WidthRequest = {border.WidthRequest}");
                    System.Diagnostics.Debug.WriteLine($"Border.HeightRequest = {border.HeightRequest}");
                    System.Diagnostics.Debug.WriteLine($"Border.Width = {border.Width}");
                    System.Diagnostics.Debug.WriteLine($"Border.Height = {border.Height}");
                    System.Diagnostics.Debug.WriteLine($"Border.Padding = {border.Padding}");
                }

                // The inner grid comes from `FindGrid`; its sizes and translation are printed only
                // when one is found.
                Grid? innerGrid = FindGrid(view);

                if (innerGrid != null)
                {
                    System.Diagnostics.Debug.WriteLine($"InnerGrid.Width = {innerGrid.Width}");
                    System.Diagnostics.Debug.WriteLine($"InnerGrid.Height = {innerGrid.Height}");
                    System.Diagnostics.Debug.WriteLine($"InnerGrid.WidthRequest = {innerGrid.WidthRequest}");
                    System.Diagnostics.Debug.WriteLine($"InnerGrid.HeightRequest = {innerGrid.HeightRequest}");
                    System.Diagnostics.Debug.WriteLine($"InnerGrid.TranslationX = {innerGrid.TranslationX}");
                    System.Diagnostics.Debug.WriteLine($"InnerGrid.TranslationY = {innerGrid.TranslationY}");
                }
            }

            System.Diagnostics.Debug.WriteLine("=====================================");
        }
    }
}
