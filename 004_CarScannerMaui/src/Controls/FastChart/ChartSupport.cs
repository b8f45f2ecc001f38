using System.Collections;
using System.Collections.Specialized;

namespace CarScannerMaui.Dashboard.Models
{
    /// <summary>How a chart draws its lines.</summary>
    public enum ChartItemTypes
    {
        Default,
        LineChart,
        Area,
    }
}

namespace CarScannerMaui.Common
{
    /// <summary>
    /// A fixed-capacity list that drops its oldest item when full, and tells its observers of each
    /// add and remove (the live charts keep their last values in it).
    /// </summary>
    public class ObservableRingBuffer<T> : IReadOnlyList<T>, INotifyCollectionChanged
    {
        private readonly T[] items;
        private int start;

        public ObservableRingBuffer(int capacity = 3000)
        {
            items = new T[capacity];
        }

        public event NotifyCollectionChangedEventHandler? CollectionChanged;

        public int Capacity => items.Length;

        public int Count { get; private set; }

        public bool IsEmpty => Count == 0;

        public T this[int index] => RingElementAt(index);

        /// <summary>The item at index, counted from the oldest.</summary>
        public T RingElementAt(int index)
        {
            if ((uint)index >= (uint)Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            return items[(start + index) % items.Length];
        }

        public void Add(T item)
        {
            if (Count == items.Length)
                RemoveAt(0);
            items[(start + Count) % items.Length] = item;
            Count++;
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, Count - 1));
        }

        /// <summary>Removes the oldest item (index 0) or, for other indexes, the item there.</summary>
        public void RemoveAt(int index)
        {
            var removed = RingElementAt(index);
            if (index == 0)
            {
                items[start] = default!;
                start = (start + 1) % items.Length;
            }
            else
            {
                for (int i = index; i < Count - 1; i++)
                    items[(start + i) % items.Length] = items[(start + i + 1) % items.Length];
                items[(start + Count - 1) % items.Length] = default!;
            }
            Count--;
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, index));
        }

        public void Clear()
        {
            Array.Clear(items);
            start = 0;
            Count = 0;
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return RingElementAt(i);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
