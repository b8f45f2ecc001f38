/*
 * Shrinks a Label's font until the window's root content no longer needs a new measure, so the
 * text fits the label's size. Attach, load, handler, size, text, line-break and setting changes
 * all feed RequestRecalc. RequestRecalc raises a version counter and restarts a 100 ms debounce.
 * When the debounce completes, Recalculate runs on the captured synchronization context. It first
 * tries the capped maximum size, then binary-searches between MinFontSize and that cap.
 * ApplyFontSize drops writes from any run whose version is no longer current.
 */
using System.ComponentModel;

using CarScannerMaui.Common.Utils;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using MainApplication = CarScannerMaui.App;

namespace CarScannerMaui.Controls;

public sealed partial class AutoFitTwoLinesBehavior : Behavior<Label>
{
	private CancellationTokenSource? _recalculateTokenSource;
	/// <summary>
	/// This counter is raised on every request. Font writes from older runs compare against it and
	/// are skipped.
	/// </summary>
	private int _recalcVersion;

	public double MinFontSize { set => SetValue(MinFontSizeProperty, value); }
	public double MaxFontSize { set => SetValue(MaxFontSizeProperty, value); }
	public double Precision { set => SetValue(PrecisionProperty, value); }

    private static void OnSettingsChanged(BindableObject bindable, object oldValue, object newValue)
	{
        if (bindable is not AutoFitTwoLinesBehavior b)
            return;

        b.ResetMeasurement();
    }

    protected override void OnAttachedTo(Label bindable)
	{
        AssociatedObject = bindable;
        bindable.Loaded += OnLoaded;
        bindable.Unloaded += OnUnloaded;
		bindable.HandlerChanging += OnHandlerChanging;
        bindable.HandlerChanged += OnHandlerChanged;
        bindable.PropertyChanged += OnLabelPropertyChanged;
        bindable.SizeChanged += OnSizeChanged;
		RequestRecalc();
    }

	protected override void OnDetachingFrom(Label bindable)
	{
        bindable.Loaded -= OnLoaded;
        bindable.Unloaded -= OnUnloaded;
        bindable.HandlerChanging -= OnHandlerChanging;
        bindable.HandlerChanged -= OnHandlerChanged;
        bindable.PropertyChanged -= OnLabelPropertyChanged;
        bindable.SizeChanged -= OnSizeChanged;
        // Cancelling stops a pending debounce, so Recalculate never runs against a detached label.
        CancelPending();
		AssociatedObject = null;
    }

    private void OnLoaded(object? sender, EventArgs e)
	{
        InvalidateContext();
        RequestRecalc();
	}

	private void OnUnloaded(object? sender, EventArgs e)
	{
		CancelPending();
	}

	private void OnHandlerChanging(object? s, HandlerChangingEventArgs e)
	{
		ResetMeasurement();
	}

	private void OnHandlerChanged(object? sender, EventArgs e)
	{
		InvalidateContext();
        RequestRecalc();
    }

	private void OnLabelPropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(Label.Text) ||
			e.PropertyName == nameof(Label.LineBreakMode))
		{
			ResetMeasurement();
        }
	}

	private void OnSizeChanged(object? sender, EventArgs e)
	{
        RequestRecalc();
    }

	private void InvalidateContext()
	{
		ResetMeasurement();
	}

	private void ResetMeasurement()
	{
        RequestRecalc();
    }

	private void CancelPending()
	{
        _recalculateTokenSource?.Cancel();
    }

	private void RequestRecalc()
	{
		// The version is raised before the label check. Even when no label is attached, any
		// in-flight run becomes stale.
		var version = Interlocked.Increment(ref _recalcVersion);

		if (AssociatedObject is not Label label)
			return;

        // Each new request cancels the previous delay. With OnlyOnRanToCompletion, only the last
        // request inside 100 ms reaches Recalculate.
        _recalculateTokenSource?.Cancel();
        _recalculateTokenSource = new CancellationTokenSource();

		Task.Delay(100, _recalculateTokenSource.Token)
		    .ContinueWith(_ => Recalculate(label, version),
		                  CancellationToken.None,
		                  TaskContinuationOptions.OnlyOnRanToCompletion,
		                  TaskScheduler.FromCurrentSynchronizationContext());
    }

	private void Recalculate(Label label, int version)
    {
		var mainContent = MainApplication.Instance.WindowsCollection.LastOrDefault()?.Content;
		if (mainContent == null)
			return;

	    var width = label.Width;
	    var height = label.Height;
	
		// A label that has not been laid out yet, with zero width or height, is skipped. The next
		// SizeChanged requests another run.
		if (width <= 0 || height <= 0)
			return;
	
	    double min = (double)GetValue(MinFontSizeProperty);
	    // The cap keeps the font near half the label height. For example, a height of 40 caps the
	    // maximum at 40 / 2 × 1.05 = 21.
	    double max = Math.Min((double)GetValue(MaxFontSizeProperty), height / 2.0 * 1.05);
	    double precision = (double)GetValue(PrecisionProperty);
	
		// --- PASS 0: быстрый тест с MaxFontSize ---
		ApplyFontSize(label, max, version);

        // If the root content stays valid at the maximum size, the text already fits and no search
        // is needed.
        if (mainContent.IsMeasureValid)
		    return;

        // --- PASS 1: бинарный поиск ---
        double best = 0;
		// Each step halves the range. For example, with min 10, max 21 and precision 0.5, the loop
		// runs five times before the gap drops to 0.34375.
		while ((max - min) > precision)
		{
			double mid = (min + max) / 2.0;
            ApplyFontSize(label, mid, version);

	        if (!mainContent.IsMeasureValid)
			{
	            max = mid;
	        }
			else
			{
	            min = mid;
				best = mid;
	        }
        }

        // If no size in the search fits, best stays 0 and MinFontSize is applied instead.
        double final = best >= min ? best : min;

		if (final > 0)
			ApplyFontSize(label, final, version);
	}

    private void ApplyFontSize(Label label, double size, int version)
	{
		void Act()
		{
			// A write is made only when no newer request has started since this run began.
			if (version == _recalcVersion)
            {
                label.InvalidateMeasure();
                label.FontSize = size;
            }
		}

        if (MainThread.IsMainThread)
            Act();
        else
            MainThread.BeginInvokeOnMainThread(Act);

		// Off the main thread, this waits up to 80 ms for the label to have a size and a handler.
		// On the main thread it returns at once.
		SpinWait.SpinUntil(() =>
		{
            if (MainThread.IsMainThread ||
                version != _recalcVersion)
                return true;

            // measurements are stable
            return label.Width > 0 &&
                   label.Height > 0 &&
                   label.Handler is not null;

		}, 80);

        // The label is measured unconstrained first, then at its current width, so that wrapping
        // into lines is taken into account.
        label.Measure(double.PositiveInfinity, double.PositiveInfinity);
        label.Measure(label.Width, double.PositiveInfinity);
    }
}
