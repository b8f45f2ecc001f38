using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    /// <summary>
    /// A fast-growing circular buffer (ring buffer) that helps applications avoid LOH heap allocations and excessive array resizes.
    /// </summary>
    /// <typeparam name="T">The type of item to be added to the ring buffer.</typeparam>
    public partial class RingBuffer<T> : IReadOnlyCollection<T>, IReadOnlyList<T>
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RingBuffer(int capacity = 128)
        {
            var c = capacity;
            if ((c & (c - 1)) != 0)
                while ((c & (c - 1)) != 0) c &= c - 1;
                
            _buffer = new T[c];            
        }

        private T[] _buffer;

        /// <summary>
        /// The current number of items in the ring buffer.
        /// </summary>
        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get => _count; }
        /// <summary>
        /// The maximum number of items the ring buffer can hold before it needs to grow the internal array e.g. arrayCopy.
        /// </summary>
        public int Capacity { [MethodImpl(MethodImplOptions.NoInlining)] get => _buffer.Length; }

        private int _head;

        private int _count;

        private int _mask { [MethodImpl(MethodImplOptions.NoInlining)] get => _buffer.Length - 1; }

        object lockObject = new object();       
        /// <summary>
        /// Inserts the item at the front of the ring buffer.
        /// </summary>
        /// <param name="item">The item to be inserted.</param>
#if NET5_0_OR_GREATER
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
#else
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
        public void InsertFirstItem(T item)
        {
            lock (lockObject)
            {
                EnsureCapacityForOneMore();

                // New head one slot in front  (wrap‑around handled by mask)
                _head = (_head - 1) & _mask;

                _buffer[_head] = item;
                _count++;
            }
        }
        /// <summary>
        /// Adds the item to the end of the ring buffer.
        /// </summary>
        /// <param name="item">The item to be added.</param>
#if NET5_0_OR_GREATER
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
#else
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
        public void AddLastItem(T item)
        {
            lock (lockObject)
            {
                EnsureCapacityForOneMore();

                var tail = (_head + _count) & _mask;
                _buffer[tail] = item;
                _count++;
            }
        }
        /// <summary>
        /// Discard the contents of the ring buffer.
        /// </summary>
#if NET5_0_OR_GREATER
        [MethodImpl(MethodImplOptions.NoInlining)]
#else
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
        public void Clear()
        {
            lock (lockObject)
            {
                _count = 0;
                _head = 0;
            }

        }
#if NET5_0_OR_GREATER
        [MethodImpl(MethodImplOptions.NoInlining)]
#else
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
        private void InternalCopyToArray(T[] array, int arrayIndex)
        {
            var buffer = _buffer;
            var mask = buffer.Length - 1;
            var head = _head;
            var count = _count;

            for (var i = 0; i < count; i++)
                array[arrayIndex + i] = buffer[(head + i) & mask];
        }

        /// <summary>
        /// Used internally to double the size of the array, when required, and copy the contents to the new arrays.
        /// </summary>
        /// <remarks>This method will grow the array when it's full. This is automatically done by the Add methods. The array length will always be a power of 2.</remarks>
#if NET5_0_OR_GREATER
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
#else
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
        private void EnsureCapacityForOneMore()
        {
            if (_count == Capacity)
                Grow();
        }
        /// <summary>
        /// Used internally to double the size of the array and copy the contents to the new bigger array.
        /// </summary>
        /// <remarks>The array length will always be a power of 2.</remarks>
#if NET5_0_OR_GREATER
        [MethodImpl(MethodImplOptions.NoInlining)]
#else
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
        private void Grow()
        {
            T[] newBuffer = new T[_buffer.Length * 2];
            InternalCopyToArray(newBuffer, 0);
            _buffer = newBuffer;
            _head = 0;
        }

        public T this[int index]
        {
#if NET5_0_OR_GREATER
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
#else
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
            get
            {
                lock (lockObject)
                {
                    if (index < 0 || index >= _count)
                        throw new ArgumentOutOfRangeException(nameof(index));

                    return _buffer[(_head + index) & _mask];
                }
            }

        }

        public Enumerator GetEnumerator() => new Enumerator(this);

        IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Enumerate the contents of the ring buffer.
        /// </summary>
        /// <remarks>This class is not thread safe. Manual synchronization is required if using from different threads.</remarks>
        public partial struct Enumerator : IEnumerator<T>
        {
            private readonly RingBuffer<T> _buf;
            private int _idx;      // logical index 0..Count-1

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Enumerator(RingBuffer<T> buf)
            {
                _buf = buf;
                _idx = -1;
            }

            public T Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => _buf[_idx];                              // bounds‑checked via indexer
            }

            object IEnumerator.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => Current!;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MoveNext() => ++_idx < _buf.Count;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Reset() => _idx = -1;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose() { /* nothing unmanaged—just satisfy interface */ }
        }       
    }
}
