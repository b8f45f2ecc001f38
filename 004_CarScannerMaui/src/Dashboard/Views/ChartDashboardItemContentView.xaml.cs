/*
 * Shows a dashboard chart item and keeps its bottom label in step with the bound
 * DashboardItemViewModel; the label is a row of formatted spans holding each live value and its
 * units. When the binding context changes, the view unhooks the previous view model, then hooks
 * the new one's collection and property events and each model's PropertyChanged. Model changes
 * reformat the model's text, re-derive the item type from the label and model counts, and rebuild
 * the label through the nested presenter, which reuses cached spans per model slot. A separate
 * pass restyles center and bottom spans by position, and handler changes set IsBackgroundMode.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Dashboard.Views;

public partial class ChartDashboardItemContentView : ContentView
{
    // Presentation helper: builds/updates the "bottom label" (value + units) as Spans.
    // Store on View so we don't allocate one per rebuild.
    private sealed class MultiValueLabelPresenter
    {
        /// <summary>
        /// The label this presenter writes into; each rebuild replaces its FormattedText.
        /// </summary>
        private readonly Label _label;
        /// <summary>
        /// Holds one entry per model position in the multi-model case. An entry is reused while the
        /// same model stays at the same index, and entries are trimmed when the model count drops.
        /// </summary>
        private readonly List<ModelSpans> _spansCache = [];

        public MultiValueLabelPresenter(Label label)
        {
            _label = label;
        }

        public void Clear()
        {
            _label.Text = null;
            _label.FormattedText = null;
        }

        /// <summary>
        /// Chooses the layout by model count: no models clear the label, one model gets freshly
        /// built spans, and two or more reuse cached spans. With three models that share units, the
        /// result is value, separator, value, separator, value, then one units span. With differing
        /// units, each value is followed by its own units span before the separator.
        /// </summary>
        public void Rebuild(DashboardItemViewModel vm, bool allUnitsSame, string commonUnits)
        {
            // If no models, show nothing
            if (vm.HasLiveDataModels != true || vm.LiveDataModels.Count == 0)
            {
                Clear();
                return;
            }

            // If single model, keep the simple text.
            if (vm.LiveDataModels.Count == 1)
            {
                var model = vm.LiveDataModels[0];

                var span = new Span
                {
                    LineHeight = 0.75,
                    FontSize = vm.BottomValueFontSize,
                    TextColor = vm.BottomValueFontColor,
                    Text = model.TextValue
                };

                // When a common unit is shown as its own span, this span shows only the bare Value
                // instead of TextValue, which already includes the units.
                if (allUnitsSame && !string.IsNullOrWhiteSpace(commonUnits))
                {
                    span.Text = $"{model.Value}";
                }

                _label.Text = null;
                _label.FormattedText = null;

                var fs = new FormattedString();
                fs.Spans.Add(span);

                bool showUnits = allUnitsSame && !string.IsNullOrWhiteSpace(commonUnits);

                if (showUnits)
                {
                    fs.Spans.Add(new Span
                    {
                        FontSize = vm.BottomUnitsFontSize,
                        TextColor = vm.BottomUnitsFontColor,
                        Text = $" {commonUnits}"
                    });
                }

                _label.FormattedText = fs;
                return;
            }


            // Keep spans cache in sync with model count (reuse spans when possible)
            while (_spansCache.Count < vm.LiveDataModels.Count)
            {
                // New slots hold a null model, so the comparison below replaces them with spans
                // for the real model the first time they are used.
                _spansCache.Add(new ModelSpans(null!, new Span(), new Span()));
            }

            if (_spansCache.Count > vm.LiveDataModels.Count)
            {
                // Drops cached slots past the current model count; for example, five cached slots
                // and three models removes two.
                _spansCache.RemoveRange(vm.LiveDataModels.Count, _spansCache.Count - vm.LiveDataModels.Count);
            }

            var fs2 = new FormattedString();

            _label.Text = null;
            // The label must point at fs2 before the loop, because AddSeparator appends to the
            // label's current FormattedText rather than to fs2.
            _label.FormattedText = fs2;

            for (int i = 0; i < vm.LiveDataModels.Count; i++)
            {
                var model = vm.LiveDataModels[i];

                // If this slot previously belonged to a different model, replace it.
                if (_spansCache[i].Model != model)
                {
                    // Uses fresh spans for a slot whose model changed, so the previous model's
                    // text does not carry over.
                    _spansCache[i] = new ModelSpans(
                        model,
                        new Span(),
                        new Span()
                    );
                }

                var (m, valueSpan, _) = _spansCache[i];

                valueSpan.LineHeight = 0.75;
                valueSpan.FontSize = vm.BottomValueFontSize;
                valueSpan.TextColor = vm.BottomValueFontColor;

                // If units are the same across all models, show only the value and add units next.
                if (allUnitsSame && !string.IsNullOrWhiteSpace(commonUnits))
                {
                    valueSpan.Text = m.Value;
                }
                else
                {
                    valueSpan.Text = $"{m.Value}";
                }

                fs2.Spans.Add(_spansCache[i].ValueSpan);

                // If not showing a common unit span, show per-model units inline.
                if (!allUnitsSame)
                {
                    // Units spans are added only when the units differ; otherwise the cached units
                    // span stays unused in this rebuild.
                    var unitsSpan = _spansCache[i].UnitsSpan;
                    unitsSpan.FontSize = vm.BottomUnitsFontSize;
                    unitsSpan.TextColor = vm.BottomUnitsFontColor;
                    unitsSpan.Text = $" {m.Units}";
                    fs2.Spans.Add(unitsSpan);
                }

                // Separator after each item except the last
                if (i < vm.LiveDataModels.Count - 1)
                {
                    // Separators go only between items, so n models get n minus one separators.
                    AddSeparator(vm, useValueStyle: !allUnitsSame);
                }
            }

            // If we have a common units span, add exactly one units span at the end.

            bool showUnits2 = allUnitsSame && !string.IsNullOrWhiteSpace(commonUnits);

            if (showUnits2)
            {
                fs2.Spans.Add(new Span
                {
                    FontSize = vm.BottomUnitsFontSize,
                    TextColor = vm.BottomUnitsFontColor,
                    Text = $" {commonUnits}"
                });
            }

            _label.FormattedText = fs2;
        }

        /// <summary>
        /// Appends to whatever FormattedString the label currently holds. With useValueStyle, it
        /// uses the label font size and the value color; otherwise it uses the units font size and
        /// the label color.
        /// </summary>
        private void AddSeparator(DashboardItemViewModel vm, bool useValueStyle)
        {
            var sep = new Span
            {
                FontSize = useValueStyle ? vm.BottomLabelFontSize : vm.BottomUnitsFontSize,
                TextColor = useValueStyle ? vm.BottomValueFontColor : vm.BottomLabelFontColor,
                Text = " • "
            };

            _label.FormattedText.Spans.Add(sep);
        }

        /// <summary>
        /// Formats Value0 with at most one decimal place: 12.34 gives "12.3" and 12.0 gives "12".
        /// TextValue then joins Value, a space and Units.
        /// </summary>
        public void UpdateModelTextValue(LiveDataChartModelV2 model)
        {
            // Update per-model Value string.
            model.Value = $"{model.Value0:0.#}";
            model.TextValue = $"{model.Value} {model.Units}";
        }

        public void UpdateModelColor(LiveDataChartModelV2 model)
        {
            // Hook for per-model color rules (no-op by default).
        }

        public void UpdateStyles(DashboardItemViewModel vm)
        {
            _ = vm;
        }
    }

    // Tracks per-model spans so updates can be done incrementally.
    private sealed record ModelSpans(
        LiveDataChartModelV2 Model,
        Span ValueSpan,
        Span UnitsSpan
    );

    /// <summary>
    /// Created on first use through BottomLabelPresenter, after InitializeComponent has created
    /// bottomMultiValueLabel.
    /// </summary>
    private MultiValueLabelPresenter? _bottomLabelPresenter;
    /// <summary>
    /// The view model whose events are hooked, kept so DetachVm can unhook it after BindingContext
    /// already points elsewhere.
    /// </summary>
    private DashboardItemViewModel? _attachedVm;

    private MultiValueLabelPresenter BottomLabelPresenter =>
        _bottomLabelPresenter ??= new MultiValueLabelPresenter(bottomMultiValueLabel);

    public ChartDashboardItemContentView()
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // Unhooks the previous view model first, so its models stop calling into this view.
        DetachVm();
        if (BindingContext is DashboardItemViewModel vmb)
        {
            // Without a native platform view, the view model is marked as being in background
            // mode; OnHandlerChanged updates this later.
            if (Handler != null && Handler.PlatformView != null)
                vmb.IsBackgroundMode = false;
            else
                vmb.IsBackgroundMode = true;
        }

        // Attach to the new VM
        if (BindingContext is not DashboardItemViewModel vm || Chart.GridLines == null)
            return;

        // Reached only when a view model and chart grid lines are both present; otherwise nothing
        // is hooked and _attachedVm stays null.
        _attachedVm = vm;
        vm.LiveDataModels.CollectionChanged += LiveDataModels_CollectionChanged;
        vm.PropertyChanged += Vm_PropertyChanged;

        Chart.GridLines.Color = vm.AxisLabelFontColor;

        foreach (var model in vm.LiveDataModels)
        {
            model.DashboardItemVM = vm; // Update the model's VM in case the collection changes

            model.PropertyChanged += Model_PropertyChanged;

            //update the model value text according to the number of decimal places and units
            UpdateModelTextValue(model);
            UpdateModelColor(model);
        }
        // Every model's text is updated before the rebuild, because the presenter reads each
        // model's Value and TextValue.
        RebuildMultiValueLabels();
        UpdateMultiValueSpanStyles();
    }


    //unhook event handlers
    private void DetachVm()
    {
        if (_attachedVm is DashboardItemViewModel vm)
        {
            vm.LiveDataModels.CollectionChanged -= LiveDataModels_CollectionChanged;
            vm.PropertyChanged -= Vm_PropertyChanged;
            foreach (var model in vm.LiveDataModels)
                model.PropertyChanged -= Model_PropertyChanged;
            _attachedVm = null;
        }
    }

    private void LiveDataModels_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Uses the current BindingContext, so added models are tied to the view model shown now.
        var vm = BindingContext as DashboardItemViewModel;
        if (vm == null) return;

        // Rebuild bindings whenever the collection changes
        if (e.OldItems != null)
        {
            // Removed models lose this view's handler, so their later changes no longer rebuild
            // this label.
            foreach (LiveDataChartModelV2 oldModel in e.OldItems)
                oldModel.PropertyChanged -= Model_PropertyChanged;
        }
        if (e.NewItems != null)
        {
            foreach (LiveDataChartModelV2 newModel in e.NewItems)
            {
                newModel.DashboardItemVM = vm; // Ensure each model has a reference to its VM
                newModel.PropertyChanged += Model_PropertyChanged;
            }
        }

        if(vm.LabelCount == 0)
        {
            vm.ItemType = DashboardItemType.Gauge; // Default to gauge if no labels
        }

        RebuildMultiValueLabels();
        UpdateMultiValueSpanStyles();
    }

    private void AttachModel(LiveDataChartModelV2 model)
    {
        model.PropertyChanged -= Model_PropertyChanged; // Ensure no duplicate
        model.PropertyChanged += Model_PropertyChanged;
    }

    private void DetachModel(LiveDataChartModelV2 model)
    {
        model.PropertyChanged -= Model_PropertyChanged;
    }

    private void Vm_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (sender is not DashboardItemViewModel vm) return;

        // Any view model property change can trigger this, but spans are restyled only while
        // FontsNeedRebinding is true.
        if (vm.FontsNeedRebinding)
            UpdateMultiValueSpanStyles();
    }

    /// <summary>
    /// Every property change re-derives the item type. For example, two models with labels give
    /// ChartMultiValueBottomLabel and one model gives ChartSingleValueBottomLabel. Only Value and
    /// Units changes reformat the text and rebuild the label.
    /// </summary>
    private void Model_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (sender is not LiveDataChartModelV2 model)
            return;

        // Models not yet linked to a view model are ignored.
        if (model.DashboardItemVM == null)
            return;

		if (model.DashboardItemVM.LabelCount == 0)
		{
			model.DashboardItemVM.ItemType = DashboardItemType.Gauge; // Default to gauge if no labels
		}
		else if(model.DashboardItemVM.LiveDataModels.Count > 1)
		{
			model.DashboardItemVM.ItemType = DashboardItemType.ChartMultiValueBottomLabel;
		}
		else
		{
			model.DashboardItemVM.ItemType = DashboardItemType.ChartSingleValueBottomLabel;
		}

		// Update textual value on value/unit changes
		switch (e.PropertyName)
        {
            case nameof(LiveDataChartModelV2.Value):
            case nameof(LiveDataChartModelV2.Units):
                UpdateModelTextValue(model);
                UpdateModelColor(model);
                RebuildMultiValueLabels();
                break;
        }
    }

    private void RebuildMultiValueLabels()
    {
        if (BindingContext is not DashboardItemViewModel vm)
            return;

        BottomLabelPresenter.Clear();

        if (vm.HasLiveDataModels != true || vm.LiveDataModels.Count == 0)
            return;

        // Requires two or more models, so a single model always takes the per-model text path.
        // Units "V" and "V" give true with commonUnits "V", while "V" and "A" give false.
        bool allUnitsSame =
            vm.LiveDataModels.Count > 1
            && vm.LiveDataModels.Select(m => m.Units).Distinct().Count() == 1;

        // Null units on the first model become an empty string, which the presenter treats as
        // having no common unit.
        string commonUnits = allUnitsSame
            ? (vm.LiveDataModels.First().Units ?? string.Empty)
            : string.Empty;

        BottomLabelPresenter.Rebuild(vm, allUnitsSame, commonUnits);
    }

    private void UpdateModelTextValue(LiveDataChartModelV2 model)
    {
        // Update the span text value when model changes
        BottomLabelPresenter.UpdateModelTextValue(model);
    }

    private void UpdateModelColor(LiveDataChartModelV2 model)
    {
        // Update the model color when model changes
        BottomLabelPresenter.UpdateModelColor(model);
    }

    /// <summary>
    /// Restyles existing spans by position, and only when there are two or more models; a
    /// single-model label keeps the styles set when it was built.
    /// </summary>
    private void UpdateMultiValueSpanStyles()
    {
        if (BindingContext is not DashboardItemViewModel vm)
            return;

        if (vm.LiveDataModels == null || vm.LiveDataModels.Count <= 1)
            return;

        bool allUnitsSame = vm.LiveDataModels
            .Select(m => m.Units)
            .Distinct()
            .Count() == 1;

        // Update center spans
        if (centerMultiValueLabel.FormattedText is FormattedString centerText && centerText.Spans.Count > 0)
        {
            var centerSpans = centerText.Spans
                .OfType<Span>()
                .ToList();

            for (int i = 0; i < centerSpans.Count; i++)
            {
                var span = centerSpans[i];

                // Odd indices other than the first and last count as separators; with six spans,
                // indices 1 and 3 are separators but 5 is not.
                bool isSeparator =
                    i > 0 &&
                    i < centerSpans.Count - 1 &&
                    i % 2 == 1;

                if (isSeparator)
                {
                    span.FontSize = vm.CenterLabelFontSize - 2;
                    span.TextColor = vm.CenterValueFontColor;
                }
                else
                {
                    span.FontSize = vm.CenterLabelFontSize;
                    span.TextColor = vm.CenterLabelFontColor;
                }
            }
        }

        // Update bottom spans
        if (bottomMultiValueLabel.FormattedText is FormattedString bottomText && bottomText.Spans.Count > 0)
        {
            var bottomSpans = bottomText.Spans
                .OfType<Span>()
                .ToList();

            for (int i = 0; i < bottomSpans.Count; i++)
            {
                var span = bottomSpans[i];

                bool isSeparator =
                    i > 0 &&
                    i < bottomSpans.Count - 1 &&
                    i % 2 == 1;

                if (isSeparator)
                {
                    span.FontSize = vm.BottomLabelFontSize - 2;
                    span.TextColor = vm.BottomValueFontColor;
                    continue;
                }

                // With shared units the last span is the common units span, for example index 5 of
                // the six spans built for three models.
                bool isUnitsSpan = allUnitsSame && (i == bottomSpans.Count - 1);

                if (isUnitsSpan)
                {
                    span.FontSize = vm.BottomUnitsFontSize;
                    span.TextColor = vm.BottomUnitsFontColor;
                }
                else
                {
                    span.FontSize = vm.BottomLabelFontSize;
                    span.TextColor = vm.BottomValueFontColor;
                }
            }
        }
    }

    /// <summary>
    /// Re-evaluates background mode whenever the handler is attached or removed, covering a binding
    /// context that was set before a platform view existed.
    /// </summary>
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        if (BindingContext is DashboardItemViewModel vm)
        {
            if (Handler == null || Handler.PlatformView == null)
                vm.IsBackgroundMode = true;
            else
                vm.IsBackgroundMode = false;
        }
    }
}
