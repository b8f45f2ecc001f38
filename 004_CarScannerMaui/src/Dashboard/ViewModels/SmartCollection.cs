using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace CarScannerMaui.Dashboard.ViewModels;

/// <summary>An observable collection refilled in one go: Clear and AddRange raise nothing, NotifyReset raises one Reset.</summary>
public class SmartCollection<T> : ObservableCollection<T>
{
    private bool quiet;

    /// <summary>
    /// Quiet during base.Clear means no Reset, Count or Item[] event is raised. Listeners see the
    /// old contents until NotifyReset.
    /// </summary>
    public new SmartCollection<T> Clear()
    {
        quiet = true;
        base.Clear();
        quiet = false;
        return this;
    }

    public SmartCollection<T> AddRange(IEnumerable<T> items)
    {
        // Adding to Items directly skips InsertItem, so no events are raised and no reentrancy
        // check is made.
        foreach (var item in items)
            Items.Add(item);
        return this;
    }

    /// <summary>
    /// NotifyReset must follow Clear or AddRange, or bound views never learn of the change.
    /// </summary>
    public SmartCollection<T> NotifyReset()
    {
        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        return this;
    }

    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        if (!quiet)
            base.OnCollectionChanged(e);
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        if (!quiet)
            base.OnPropertyChanged(e);
    }
}
