/*
 * Shows every live-data model of a DashboardItemViewModel in one formatted label, with a bold
 * "ShortName: value" span and a units span per model and " | " spans between models. A
 * binding-context change first unhooks the previous view model, its model collection and each
 * model, then hooks the new ones. Changes to item styling or to the model list rebuild every span.
 * A single model's value or colour change edits only that model's spans, which it finds through
 * modelSpans. Span work is routed to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard.Views;

public partial class LinearGaugeDashboardItemContentView : ContentView
{
    /// <summary>
    /// Kept so the exact same delegate can be removed from attachedVm later.
    /// </summary>
    private PropertyChangedEventHandler? handler;
    /// <summary>
    /// The collection instance that was subscribed, so unsubscribing reaches that instance even if
    /// the view model later exposes another one.
    /// </summary>
    private INotifyCollectionChanged? collectionChanged;
    private DashboardItemViewModel? attachedVm;
    /// <summary>
    /// One entry per model from the last rebuild. Targeted updates rely on it matching the label's
    /// spans.
    /// </summary>
    private readonly List<ModelSpans> modelSpans = new();

    /// <summary>
    /// Pairs a model with the two spans built for it, so updates need not walk the label.
    /// </summary>
    private sealed class ModelSpans
    {
        public ModelSpans(LiveDataChartModelV2 model, Span valueSpan, Span unitsSpan)
        {
            Model = model;
            ValueSpan = valueSpan;
            UnitsSpan = unitsSpan;
        }

        public readonly LiveDataChartModelV2 Model;
        public readonly Span ValueSpan;
        public readonly Span UnitsSpan;
    }

    public LinearGaugeDashboardItemContentView()
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // Must come first, or the previous context's events would keep writing into this label.
        DetachVm();

        if (BindingContext is DashboardItemViewModel vm)
        {
            attachedVm = vm;
            handler = Vm_PropertyChanged;
            vm.PropertyChanged += handler;

            SubscribeLiveDataModelsCollection();

            foreach (var m in vm.LiveDataModels)
            {
                AttachModel(m);
            }
        }
    }

    private void DetachVm()
    {
        // Removes every subscription added in OnBindingContextChanged, then empties the label and
        // modelSpans so no stale spans remain.
        UnsubscribeLiveDataModelsCollection();

        if (attachedVm != null && handler != null)
        {
            attachedVm.PropertyChanged -= handler;
        }

        // Detach any model handlers we were subscribed to
        if (attachedVm != null)
        {
            foreach (var m in attachedVm.LiveDataModels)
            {
                DetachModel(m);
            }
        }

        attachedVm = null;
        multiValueLabel.Spans.Clear();
        modelSpans.Clear();
    }

    private void SubscribeLiveDataModelsCollection()
    {
        if (BindingContext is not DashboardItemViewModel vm)
        {
            return;
        }

        collectionChanged = vm.LiveDataModels;
        collectionChanged.CollectionChanged += LiveDataModels_CollectionChanged;
    }

    private void UnsubscribeLiveDataModelsCollection()
    {
        if (collectionChanged != null)
        {
            collectionChanged.CollectionChanged -= LiveDataModels_CollectionChanged;
            collectionChanged = null;
        }
    }

    private void AttachModel(LiveDataChartModelV2 model)
    {
        model.PropertyChanged += Model_PropertyChanged;
    }

    private void DetachModel(LiveDataChartModelV2 model)
    {
        model.PropertyChanged -= Model_PropertyChanged;
    }

    // =========================
    // ViewModel property change
    // =========================

    private void Vm_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // All four properties cause a full rebuild, because font sizes and the item colour are
        // copied into each span when it is created. Other property names are ignored.
        if (sender is not DashboardItemViewModel vm)
        {
            return;
        }

        RunOnMainThread(() =>
        {
            switch (e.PropertyName)
            {
                case nameof(DashboardItemViewModel.TitleSize):
                    RebuildMultiValueText();
                    break;

                case nameof(DashboardItemViewModel.ValueTextSize):
                    RebuildMultiValueText();
                    break;

                case nameof(DashboardItemViewModel.Color):
                    RebuildMultiValueText();
                    break;
                
                case nameof(DashboardItemViewModel.LiveDataModels):
                    RebuildMultiValueText();
                    break;
            }
        });
    }

    private void LiveDataModels_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Detach only removed models (if any)
        if (e.OldItems != null)
        {
            // OfType skips any entry that is not a model, and a null list of old or new items
            // skips that step.
            foreach (var item in e.OldItems.OfType<LiveDataChartModelV2>())
            {
                DetachModel(item);
            }
        }

        // Attach only added models (if any)
        if (e.NewItems != null)
        {
            foreach (var item in e.NewItems.OfType<LiveDataChartModelV2>())
            {
                AttachModel(item);
            }
        }

        // Always rebuild display text
        RebuildMultiValueText();
    }

    // ======================
    // Model property changed
    // ======================

    private void Model_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // TextValue and TextValueWithUnits share one update. DecimalPrecision is handled the same
        // way, since the span text is simply re-read from TextValue.
        if (sender is not LiveDataChartModelV2 model)
        {
            return;
        }

        // Only DecimalPrecision, TextValue (or TextValueWithUnits) and Color update existing spans;
        // other model property changes leave the spans as they are.
        RunOnMainThread(() =>
        {
            switch (e.PropertyName)
            {
                case nameof(LiveDataChartModelV2.DecimalPrecision):
                    UpdateModelTextValue(model);
                    break;

                case nameof(LiveDataChartModelV2.TextValue):
                case nameof(LiveDataChartModelV2.TextValueWithUnits):
                    UpdateModelTextValue(model);
                    break;

                case nameof(LiveDataChartModelV2.Color):
                    UpdateModelColor(model);
                    break;
            }
        });
    }

    // ==========================
    // Text/Span building helpers
    // ==========================
    private void RebuildMultiValueText()
    {
        // Callers may be off the UI thread. The view-model check is repeated inside the core
        // because the queued action can run after the context has changed.
        RunOnMainThread(() =>
        {
            if (BindingContext is not DashboardItemViewModel vm)
            {
                return;
            }

            RebuildMultiValueTextCore();
        });
    }

    /// <summary>
    /// With models A and B, the label ends as A value, A units, separator, B value, B units: five
    /// spans, with no separator before the first model. Units use TitleSize when it is positive,
    /// otherwise 16.
    /// </summary>
    private void RebuildMultiValueTextCore()
    {
        if (BindingContext is not DashboardItemViewModel vm)
        {
            return;
        }

        multiValueLabel.Spans.Clear();
        modelSpans.Clear();

        foreach (var model in vm.LiveDataModels)
        {
            var valueSpan = new Span
            {
                // ✅ Always show PID shortName + resolved value
                Text = $"{model.ShortName}: {model.TextValue}",
                FontSize = vm.ValueTextSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = vm.Color
            };

            var unitsSpan = new Span
            {
                Text = $" {model.Units} ",
                FontSize = vm.TitleSize > 0 ? vm.TitleSize : 16, 
                FontAttributes = FontAttributes.None,
                TextColor = vm.Color
            };

            // Store value span so color updates can target it
            modelSpans.Add(new ModelSpans(model, valueSpan, unitsSpan));

            // Add with separators
            if (multiValueLabel.Spans.Count > 0)
            {
                AddSeparator(vm, useValueStyle: true);
            }

            multiValueLabel.Spans.Add(valueSpan);
            multiValueLabel.Spans.Add(unitsSpan);
        }
    }

    private void AddSeparator(DashboardItemViewModel vm, bool useValueStyle)
    {
        // No font or colour is set, so the separator takes the label's own defaults.
        multiValueLabel.Spans.Add(new Span
        {
            Text = "  |  ",
        });
    }

    /// <summary>
    /// Looks the model up with ==. A model with no entry, for example before the first rebuild,
    /// leaves the label unchanged.
    /// </summary>
    private void UpdateModelTextValue(LiveDataChartModelV2 model)
    {
        // Update the VALUE span for this model
        var kvp = modelSpans.Where(p=>p.Model==model).FirstOrDefault();

        if (kvp != null)
        {
            // ✅ Keep label + value in a single value-span
            kvp.ValueSpan.Text = $"{model.ShortName}: {model.TextValue}";
        }
    }

    /// <summary>
    /// The spans take the model's own colour, while a rebuild uses the item colour again, so this
    /// tint lasts only until the next rebuild.
    /// </summary>
    private void UpdateModelColor(LiveDataChartModelV2 model)
    {
        // Update the VALUE span for this model
        var kvp = modelSpans.Where(p => p.Model == model).FirstOrDefault();

        if (kvp != null)
        {
            kvp.ValueSpan.SetValue(Span.TextColorProperty, model.Color);
            kvp.UnitsSpan.SetValue(Span.TextColorProperty, model.Color);
        }
    }

    /// <summary>
    /// Gives every span, separators included, the item colour. Does nothing when the label holds an
    /// odd number of spans.
    /// </summary>
    private void UpdateSpanStyles()
    {
        // Defensive check; in case something is wrong with our data.
        if (multiValueLabel.Spans.Count % 2 != 0)
        {
            return;
        }

        if (BindingContext is not DashboardItemViewModel vm)
        {
            return;
        }

        foreach (var span in multiValueLabel.Spans)
        {
            span.TextColor = vm.Color;
        }
    }

    /// <summary>
    /// Rebuilds once a platform handler is attached, so the spans exist when the view is first
    /// shown.
    /// </summary>
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        RebuildMultiValueText();
    }

    /// <summary>
    /// Runs inline when already on the main thread; otherwise queues the action, which then runs
    /// later.
    /// </summary>
    private static void RunOnMainThread(Action action)
    {
        if (MainThread.IsMainThread)
        {
            action();
            return;
        }

        MainThread.BeginInvokeOnMainThread(action);
    }
}
