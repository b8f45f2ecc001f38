using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Common
{
    /// <summary>A page's view model as the live-data lists use it: the page's requests go out through SendRequestsDelegate.</summary>
    public class BaseViewModel
    {
        public event RequestsDelegate? SendRequestsDelegate;

        public void SendRequests(List<OBDRequest> requests) => SendRequestsDelegate?.Invoke(requests);
    }

    /// <summary>An observable collection that changes in one notification (range replace, add, sort).</summary>
    public class SmartCollection<T> : ObservableCollection<T>
    {
        public SmartCollection()
        {
        }

        public SmartCollection(IEnumerable<T> items) : base(items)
        {
        }

        /// <summary>A list of rows of a page's view model (its requests count per row).</summary>
        public SmartCollection(BaseViewModel owner)
        {
            Owner = owner;
        }

        public BaseViewModel? Owner { get; }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Items.Add(item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void ReplaceRange(IEnumerable<T> items)
        {
            Items.Clear();
            AddRange(items);
        }

        public void Sort(Comparison<T> comparison)
        {
            var sorted = Items.ToList();
            sorted.Sort(comparison);
            ReplaceRange(sorted);
        }

        /// <summary>A request went out: the row of its sensor counts it.</summary>
        public void IncrementIterationCounter(OBDRequest request)
        {
            foreach (var item in Items)
                if (item is LiveDataBaseModel row && row.Pid is OBD2.PIDS.PID pid && pid.ShortName == request.obdRequestName)
                    row.IterationCounter++;
        }
    }

    /// <summary>Keeps what a list shows on screen: the first and last visible rows, from its scroll events.</summary>
    public sealed class CollectionViewHandler
    {
        private static readonly ConditionalWeakTable<ItemsView, CollectionViewHandler> handlers = new();

        /// <summary>Rows assumed on screen before the list reports a scroll.</summary>
        public const int DefaultVisibleRows = 20;

        public CollectionViewHandler(BaseViewModel vm, ItemsView view)
        {
            ViewModel = vm;
            view.Scrolled += (_, e) =>
            {
                FirstVisible = Math.Max(0, e.FirstVisibleItemIndex);
                LastVisible = Math.Max(FirstVisible, e.LastVisibleItemIndex);
            };
            handlers.AddOrUpdate(view, this);
        }

        public BaseViewModel ViewModel { get; }

        public int FirstVisible { get; private set; }

        public int LastVisible { get; private set; } = DefaultVisibleRows - 1;

        internal static CollectionViewHandler? Of(ItemsView view) => handlers.TryGetValue(view, out var handler) ? handler : null;
    }

    public static class CollectionViewExtensions
    {
        /// <summary>The indexes (in its items source) of the rows the list shows now.</summary>
        public static IEnumerable<int> FramesByDataIndex(this ItemsView view)
        {
            int count = view.ItemsSource?.Cast<object>().Count() ?? 0;
            var handler = CollectionViewHandler.Of(view);
            int first = handler?.FirstVisible ?? 0;
            int last = Math.Min(count - 1, handler?.LastVisible ?? CollectionViewHandler.DefaultVisibleRows - 1);
            for (int i = first; i <= last; i++)
                yield return i;
        }

        /// <summary>Bytes as hex ("41 0C 1A F8").</summary>
        public static string ToStringRepresentation(this byte[]? bytes) =>
            bytes == null ? "" : ElmReply.Hex(bytes);

        public static string ToSeparatedString<T>(this IEnumerable<T>? items, string separator) =>
            items == null ? "" : string.Join(separator, items);
    }

    /// <summary>App-wide messages between the engine and the pages, and the message box.</summary>
    public static class MessagingService
    {
        public enum MessageReason
        {
            ConnectionChanged,
            SensorsChanged,
        }

        public static event EventHandler<MessageReason>? MessageEvent;

        public static void Send(MessageReason reason) => MessageEvent?.Invoke(null, reason);

        public static void MessageBox(string text, string title) =>
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (Application.Current?.Windows.FirstOrDefault()?.Page is { } page)
                    await page.DisplayAlert(title, text, "OK");
            });
    }
}
