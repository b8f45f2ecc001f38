/*
 * Holds one value of type T, given at construction and replaceable through a set-only Value
 * property.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.OBD2.VWTP20 {
    internal class DataContainer<T> {
        private T _val;

        public T Value {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _val = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContainer(T val) => _val = val;
    }
}
