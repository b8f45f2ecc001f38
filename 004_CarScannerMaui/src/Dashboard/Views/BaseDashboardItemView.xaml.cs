/*
 * Hosts one dashboard item. It follows the DashboardItemViewModel in its BindingContext, shows
 * that model's presentable content, sizes the presenter and root grid from the model, and styles
 * the border and background. A binding context change moves the PropertyChanged subscription to
 * the new model and runs UpdateInnerContent, and a later ContentType change runs it again.
 * UpdateInnerContent installs the content and calls UpdateBackground, which remembers the last
 * background state so the visuals are reapplied only when something relevant changed.
 */
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using Microsoft.Maui.Controls.Shapes;
using MR.Gestures;
using SkiaSharp.Views.Maui;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Dashboard.Views;

/// <summary>
/// Interaction logic for BaseDashboardItemView.xaml
/// </summary>
public partial class BaseDashboardItemView : MR.Gestures.ContentView
{
    /// <summary>
    /// Records which kind of background UpdateBackground last settled on, so the visuals are
    /// applied again when that kind changes (the default kind also on force or a new view model).
    /// </summary>
    private enum BackgroundColorIndicatorState
    {
        Default,
        Gradient,
        Low,
        High
    }

    private BackgroundColorIndicatorState _currentIndicatorState = BackgroundColorIndicatorState.Default;
    private DashboardItemViewModel _prevViewModel = null;
    /// <summary>
    /// Holds the item type seen by the last content setup. It stays null until the first setup,
    /// which lets UpdateInnerContent tell a type change apart from a first run.
    /// </summary>
    private DashboardItemTypes? _lastType = null;

    public DashboardItemViewModel VM { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BaseDashboardItemView()
    {
        InitializeComponent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        if (VM != null)
        {
            // The old model is unsubscribed before VM is replaced, so its later property changes
            // no longer reach this view.
            VM.PropertyChanged -= ViewModel_PropertyChanged;
        }

        VM = BindingContext as DashboardItemViewModel;

        if (VM != null)
        {
            VM.PropertyChanged += ViewModel_PropertyChanged;
            // A non-null model always gets a non-forced setup right away. A null binding context
            // leaves the current content and visuals untouched.
            UpdateInnerContent(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The handler reads BindingContext rather than the sender. Only a ContentType change
        // triggers a rebuild, and every other property change is ignored here.
        if (BindingContext is DashboardItemViewModel _viewModel)
        {
            switch (e.PropertyName)
            {
                case nameof(_viewModel.ContentType):
                    {
                        UpdateInnerContent(false);
                        break;
                    }
            }
        }
    }
    
    static string[] BackgroundRelatedProperties = new[]
    {
        nameof(VM.BackgroundColor),
        nameof(VM.LowValueColor),
        nameof(VM.HighValueColor),
        nameof(VM.CanPaintBackgroundOnValueAlert),
        nameof(VM.BackgroundColorIndicationType),
        nameof(VM.ForeColor),
        nameof(VM.GraduationColor)
    };

    /// <summary>
    /// Tells which background did the last setup result in.
    /// </summary>
    private BackgroundColorIndicatorState _currentState = BackgroundColorIndicatorState.Default;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateInnerContent(bool force)
    {
        var presenter = InnerContentPresenter;

        void SetupContent()
        {
            // Update the width request
            presenter.WidthRequest = VM.GetOptimalContentWidth(new Microsoft.Maui.Graphics.Size(0, 0));
            _lastType = VM.DashboardItemType;

            // Update the inner view
            if (presenter.Content != VM.PresentableContent)
            {
                // Presenter resources are cleared only when the content really changes, and before
                // the new content is assigned, so passing the same view again leaves that view and
                // its resources alone.
                presenter.ClearResources();
                presenter.Content = VM.PresentableContent;
            }

            UpdateBackground(force);

            // Height and maximum sizes are queued on the dispatcher instead of being set inline,
            // so they are applied after the content and background have already been set.
            this.Dispatcher.Dispatch(() =>
            {
                // Apply vertical measurements
                RootGrid.MaximumHeightRequest = VM.GetMaximumHeight();
                RootGrid.MaximumWidthRequest = VM.GetMaximumWidth();
                RootGrid.HeightRequest = VM.GetOptimalContentHeight(new Microsoft.Maui.Graphics.Size(0, 0));
            });
        }

        // For example, an item that was a Label and is now a Chart first queues the maximum sizes
        // and then the whole setup, in that order. The first setup, or a setup with an unchanged
        // type, runs synchronously.
        if (_lastType.HasValue && _lastType != VM.DashboardItemType)
        {
            this.Dispatcher.Dispatch(() =>
            {
                // Apply vertical measurements
                RootGrid.MaximumHeightRequest = VM.GetMaximumHeight();
                RootGrid.MaximumWidthRequest = VM.GetMaximumWidth();
            });

            this.Dispatcher.Dispatch(SetupContent);
        }
        else
        {
            SetupContent();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateBackground(bool force)
    {
        {
            void Apply()
            {
                if (VM.DashboardItemType == DashboardItemTypes.WidgetBasic)
                {
                    // WidgetBasic takes its border style, fill, stroke, thickness, corner radius
                    // and grid color from application resources rather than from the model.
                    RootBorder.Style = Application.Current.Resources["BasicItemBorderStyle"] as Style;
                    RootBorder.Background = Application.Current.Resources["ItemBackgroundColor"].Resolve<Brush>();
                    RootGrid.BackgroundColor = Application.Current.Resources["BasicWidgetColor"].Resolve<Color>();
                    RootBorder.StrokeThickness = Application.Current.Resources["BasicItemBorderThickness"].Resolve<int>();
                    RootBorder.Stroke = Application.Current.Resources["BasicItemBorderColor"].Resolve<Brush>();
                    RootBorder.StrokeShape = new RoundRectangle()
                    {
                        CornerRadius = Application.Current.Resources["BasicItemBorderCornerRadius"].Resolve<int>()
                    };
                }
                else
                {
                    RootBorder.Style = null;
                    RootBorder.Background = null;
                    RootBorder.Stroke = null;
                    RootBorder.StrokeThickness = 0;
                    RootBorder.StrokeShape = null;
                    RootGrid.BackgroundColor = VM.BackgroundColor.ToColor();
                }
            }

            // Gradient counts only when the foreground and background differ or the content is not
            // textual. A textual item with equal colors drops to the default branch below.
            if (VM.BackgroundColorIndicationType == DashboardItemBackgroundColorIndicationType.Gradient &&
                (VM.ForeColor != VM.BackgroundColor || VM.ContentType != InnerContentType.TextualContent))
            {
                // In the gradient, low and high branches, Apply runs only when that state is
                // entered. Force or a new view model does not trigger it while the state stays the
                // same.
                if (_currentState != BackgroundColorIndicatorState.Gradient)
                {
                    Apply();
                }

                _currentState = BackgroundColorIndicatorState.Gradient;
            }
            else if (VM.BackgroundColorIndicationType == DashboardItemBackgroundColorIndicationType.SingleBrush)
            {
                // Low and high are recognized by comparing the brush color the model currently
                // applies with its low and high colors. Apply itself uses only the item type and
                // BackgroundColor.
                if (VM.CurrentAppliedBrushColor == VM.LowValueColor)
                {
                    if (_currentState != BackgroundColorIndicatorState.Low)
                    {
                        Apply();
                    }

                    _currentState = BackgroundColorIndicatorState.Low;
                }
                else if (VM.CurrentAppliedBrushColor == VM.HighValueColor)
                {
                    if (_currentState != BackgroundColorIndicatorState.High)
                    {
                        Apply();
                    }

                    _currentState = BackgroundColorIndicatorState.High;
                }
                else
                {
                    // The default state reapplies on force, on a different view model, or when
                    // coming from another state, so a newly bound model that lands here is styled
                    // even if the previous state was also default.
                    if (force || _prevViewModel != VM || _currentState != BackgroundColorIndicatorState.Default)
                    {
                        Apply();
                    }

                    _currentState = BackgroundColorIndicatorState.Default;
                }
            }
            else
            {
                if (force || _prevViewModel != VM || _currentState != BackgroundColorIndicatorState.Default)
                {
                    Apply();
                }

                _currentState = BackgroundColorIndicatorState.Default;
            }

            // Don't forget this, because it's possibly the most important thing
            _prevViewModel = VM;
        }
    }

    /// <summary>
    /// Toggles on visiblity of the drag/resize frame
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowDragResizeFrame()
    {
        // Each frame method sets both flags, so at most one of the resizing and swiping frames is
        // shown at a time.
        DeepSwapHelper.SetShowResizingFrame(this, true);
        DeepSwapHelper.SetShowSwipingFrame(this, false);
    }

    /// <summary>
    /// Toggles on visiblity of the swap frame
    /// </summary>

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowSwapFrame()
    {
        DeepSwapHelper.SetShowResizingFrame(this, false);
        DeepSwapHelper.SetShowSwipingFrame(this, true);
    }

    /// <summary>
    /// Toggles all frames off
    /// </summary>

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void HideDragResizeOrSwapFrame()
    {
        DeepSwapHelper.SetShowResizingFrame(this, false);
        DeepSwapHelper.SetShowSwipingFrame(this, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ClearResources()
    {
        InnerContentPresenter.ClearResources();
    }
}
