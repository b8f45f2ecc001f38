/*
 * Edits one dashboard tile. Shell navigation passes a view model in the query, which becomes the
 * binding context and is handed to every section button. While the page is shown it listens to the
 * item and to the model: item changes recompute which type-specific sections are visible, and a
 * replaced item reruns the setup. When a visible section is about to be hidden, auto-adjusting
 * layouts are locked and a clip animation plays over the root layout first. Section taps copy the
 * item's style, and paste applies the copied style back.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Navigation.Arguments;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using System.ComponentModel;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class DashboardItemEditorPage : AutoAdjustableContentPage, IQueryAttributable
{
    public DashboardItemEditorPage()
    {
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Only an "args" entry of the expected type is applied. Any other query leaves Model as it
        // was, which stays null on a first visit.
        if (query.TryGetValue("args", out object value) && value is DashboardItemEditorPageNavigationArgs args)
        {
            ApplyArguments(args);
        }
    }

    private void ApplyArguments(DashboardItemEditorPageNavigationArgs args)
    {
        // Model is stored before it becomes the binding context, so that the XAML bindings and the
        // buttons below all read the same item instance.
        Model = args.Model;
        BindingContext = Model;

        btnTitle.Title = Model.DashboardItem.Title;
        btnValueAndUnits.DashboardItem = Model.DashboardItem;
        btnGauge.DashboardItem = Model.DashboardItem;
        btnLinearGauge.DashboardItem = Model.DashboardItem;
        btnChart.DashboardItem = Model.DashboardItem;
        btnSounds.DashboardItem = Model.DashboardItem;
        btnSizeAndPosition.DashboardItem = Model.DashboardItem;
        btnApplyTo.DashboardItem = Model.DashboardItem;
        btnMinMaxAvg.DashboardItem = Model.DashboardItem;
        btnBarChart.DashboardItem = Model.DashboardItem;
        btnTitleColorIndicator.DashboardItem = Model.DashboardItem;
        btnList.DashboardItem = Model.DashboardItem;
        // Copy and paste take the type from the picker as it stands when this runs, not from the
        // item.
        btnCopyStyle.ItemType = itemTypePicker.DashboardItemType;
        btnPasteStyle.ItemType = itemTypePicker.DashboardItemType;

        btnFrameAndBackground.DashboardItem = Model.DashboardItem;
        // The apply-to entries act on the dashboard's pages, which only the tile's own arguments carry.
        if (args.Pages.Count > 0)
            btnApplyTo.Section = new SectionApplyTo(args.Pages, args.CurrentPageIdx);
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        Appearing(scrollView);
        // Model is null when no arguments arrived, so nothing is subscribed. The handlers are
        // removed again in OnNavigatingFrom, which keeps each visit to a single subscription.
        if (Model is not null)
        {
            Model.DashboardItem.PropertyChanged += ElementVisible_PropertyChanged;
            Model.PropertyChanged += Model_PropertyChanged;
        }
        // Both calls return early when Model is null, so they are safe on an empty page.
        SetVisibleSections();
        SetSourceSectionFromItemType();
    }

    protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
    {
        if (Model?.DashboardItem is not null)
        {
            Model.DashboardItem.PropertyChanged -= ElementVisible_PropertyChanged;
        }
        if (Model is not null)
        {
            Model.PropertyChanged -= Model_PropertyChanged;
        }
        Appeared(scrollView);
    }

    private void ElementVisible_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        SetVisibleSections();
    }

    private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(DashboardItemViewModel.DashboardItem))
        {
            // Rebuilds the arguments from the model alone, so every section button is pointed at
            // the replacement item.
            ApplyArguments(new DashboardItemEditorPageNavigationArgs(Model));
            SetSourceSectionFromItemType();
        }
    }

    private void SetVisibleSections()
    {
        if (Model is null)
        {
            return;
        }
        bool numeric = Model.DashboardItem.CanNumeric();
        // Only a section that is shown now and would be hidden starts the animation. For example,
        // if the gauge button is visible and the item turns into a chart, then true !=
        // IsGaugeType() (false) gives true. Sections that only become visible do not animate.
        bool animationRequired =
            (btnList.IsVisible && btnList.IsVisible != Model.DashboardItem.IsTextType()) ||
            (btnChart.IsVisible && btnChart.IsVisible != Model.DashboardItem.IsChartType()) ||
            (btnBarChart.IsVisible && btnBarChart.IsVisible != Model.DashboardItem.IsBarChartType()) ||
            (btnGauge.IsVisible && btnGauge.IsVisible != Model.DashboardItem.IsGaugeType()) ||
            (btnSounds.IsVisible && btnSounds.IsVisible != Model.DashboardItem.IsSoundType()) ||
            (btnMinMaxAvg.IsVisible && btnMinMaxAvg.IsVisible != numeric);

        // Layouts are locked before any IsVisible flips, so they do not re-adjust partway through
        // the change.
        LockControl(scrollView);

        if (animationRequired)
        {
            AnimateRootLayout();
        }

        btnList.IsVisible = Model.DashboardItem.IsTextType();
        btnChart.IsVisible = Model.DashboardItem.IsChartType();
        btnBarChart.IsVisible = Model.DashboardItem.IsBarChartType();
        btnGauge.IsVisible = Model.DashboardItem.IsGaugeType();
        btnSounds.IsVisible = Model.DashboardItem.IsSoundType();
        btnMinMaxAvg.IsVisible = numeric;
        // The sections' rows follow the edited item.
        DashboardItemViewModel.elementVisible.EditedItem = Model.DashboardItem;
    }

    private void SetSourceSectionFromItemType()
    {
        if (Model is null)
        {
            return;
        }
        // Each data-source area follows its own type check, so more than one can be shown, or
        // none.
        sectionSingleDataSource.IsVisible = Model.DashboardItem.IsSingleType();
        multiDataSource.IsVisible = Model.DashboardItem.IsMultiType();
        barChartDataSource.IsVisible = Model.DashboardItem.IsBarChartType();
    }

    private void AnimateRootLayout()
    {
        // Converts pixels to device-independent units. For example, 1080 px at density 3 gives
        // 360.
        double width = DeviceDisplay.Current.MainDisplayInfo.Width / DeviceDisplay.Current.MainDisplayInfo.Density;
        double height = DeviceDisplay.Current.MainDisplayInfo.Height / DeviceDisplay.Current.MainDisplayInfo.Density;
        // The clip rectangle reaches 50 units past every edge, so at first it hides nothing.
        PathFigure figure = new()
        {
            StartPoint = new(-50, -50),
            IsClosed = true
        };
        figure.Segments.Add(new PolyLineSegment(new PointCollection
        {
            new(width + 50, -50),
            new(width + 50, height + 50),
            new(-50, height + 50),
            new(-50, -50)
        }));
        PathGeometry geometry = new();
        geometry.Figures.Add(figure);
        rootLayout.Clip = geometry;
        // Slides the figure's first vertex along y = 0 from x 0 to width + 100, which reshapes the
        // clip's top edge while the sections change.
        Animation animation = new(
                   delegate (double value)
                   {
                       ((rootLayout.Clip as PathGeometry).Figures[0]).StartPoint = new(value, 0);
                   },
                   0F,
                   width + 100);
        // Runs for 250 ms, ticking every 1 ms with linear easing. The finished callback clears the
        // clip whether or not the animation was cancelled.
        animation.Commit(this, "ren", 1, 250U, Easing.Linear, (double result, bool cancelled) => { rootLayout.Clip = null; });
    }

    /// <summary>
    /// A size change re-runs the visibility check, so it can also start the animation.
    /// </summary>
    private void DashboardItemEditorPage_SizeChanged(object sender, EventArgs e)
    {
        SetVisibleSections();
    }

    /// <summary>
    /// Recurses through visual children. A visible AutoAdjustableContentView locks its layout and
    /// the walk stops there. Elements that are not VisualElements are skipped.
    /// </summary>
    private void LockControl(object sender)
    {
        if (sender is AutoAdjustableContentView sv && sv.IsVisible)
        {
            (sv.Content as AutoAdjustableContentLayout)?.Lock();
        }
        else if (sender is VisualElement ve)
        {
            foreach (var child in ((IVisualTreeElement)ve).GetVisualChildren())
            {
                LockControl(child);
            }
        }
    }

    private void btnFrameAndBackground_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnTitle_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnValueAndUnits_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnGauge_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnLinearGauge_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnChart_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnSounds_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnSizeAndPosition_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnApplyTo_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnMinMaxAvg_Tapped(object sender, EventArgs e) => CopyStyle();
    private void btnBarChart_Tapped(object sender, EventArgs e) => CopyStyle();

    /// <summary>
    /// The null! initializer only silences the compiler. Model is really null until arguments
    /// arrive, which is why the null checks are kept.
    /// </summary>
    public DashboardItemViewModel Model { get; private set; } = null!;

    /// <summary>Raised by the sections when they are shown again, so bindings to the item re-read it.</summary>
    public new void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null) => base.OnPropertyChanged(propertyName);

    private void btnCopyStyle_Tapped(object sender, EventArgs e) => CopyStyle();

    /// <summary>
    /// Does nothing without a model. After copying, the paste button is shown only when
    /// IsDashboardSelected() holds for the item.
    /// </summary>
    private void CopyStyle()
    {
        if (Model is null)
        {
            return;
        }
        CopyStyle(Model);
        btnPasteStyle.IsVisible = Model.DashboardItem.IsDashboardSelected();
    }

    public static void CopyStyle(DashboardItemViewModel vm)
    {
        if (vm is not null)
        {
            // Info-message tiles are never copied from.
            if (vm.DashboardItem.DashboardItemType != DashboardItemTypes.INFO_MESSAGE)
            {
                ViewModels.DashboardItemViewModel.CopyStyle(vm);
            }
        }
    }

    private void btnBack_Clicked(object sender, EventArgs e) => GoBack();

    private void btnCopyPasteMenu_Clicked(object sender, EventArgs e)
    {
        // Toggles only the copy button. The paste button's visibility is set by CopyStyle.
        btnCopyStyle.IsVisible = !btnCopyStyle.IsVisible;
    }

    private void btnPasteStyle_Tapped(object sender, EventArgs e) => PasteStyle();

    private void PasteStyle()
    {
        if (Model is not null)
        {
            PasteStyle(Model);
        }
    }

    private void btnList_Tapped(object sender, EventArgs e) => CopyStyle();

    private void btnTitleColorIndicator_Tapped(object sender, EventArgs e) => CopyStyle();

    /// <summary>
    /// A null view model is ignored. Otherwise the model applies whatever style was copied before.
    /// </summary>
    public static void PasteStyle(CarScannerMaui.Dashboard.ViewModels.DashboardItemViewModel vm)
    {
        if (vm is not null)
        {
            vm.ApplyCopiedStyle();
        }
    }
}
