using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    public static class StringExtensions
    {
        public ref struct LineSplitEnumerator
        {
            private ReadOnlySpan<char> _str;
            private LineSplitEntry _current;

#if NET5_0_OR_GREATER
            [MethodImpl(MethodImplOptions.NoInlining)]
#else
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
            public LineSplitEnumerator(ReadOnlySpan<char> str)
            {
                _str = str;
                Current = default;
            }

            public LineSplitEntry Current
            {
                get => _current;
#if NET5_0_OR_GREATER
                [MethodImpl(MethodImplOptions.NoInlining)]
#else
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
                private set => _current = value;
            }
        }

        public readonly ref struct LineSplitEntry
        {
#if NET5_0_OR_GREATER
            [MethodImpl(MethodImplOptions.NoInlining)]
#else
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
            public LineSplitEntry(ReadOnlySpan<char> line, ReadOnlySpan<char> separator)
            {
                Line = line;
                Separator = separator;
            }

            public ReadOnlySpan<char> Line
            {
#if NET5_0_OR_GREATER
                [MethodImpl(MethodImplOptions.NoInlining)]
#else
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
                get;
            }
            public ReadOnlySpan<char> Separator
            {
#if NET5_0_OR_GREATER
                [MethodImpl(MethodImplOptions.NoInlining)]
#else
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
#endif
                get;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Deconstruct(out ReadOnlySpan<char> line, out ReadOnlySpan<char> separator)
            {
                line = Line;
                separator = Separator;
            }
        }
    }
}
