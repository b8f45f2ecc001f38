using System.Collections;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    #region Обёртка перевёрнутого BitArray
    /// <summary>
    /// Отражённый BitArray
    /// </summary>
    internal partial class BitArrayReverse
    {
        private BitArray _ba;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BitArrayReverse(BitArray ba)
        {
            // The BitArray is stored by reference, so writes through this wrapper change the
            // caller's array.
            _ba = ba;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] // byte[] в BitArray
        public BitArrayReverse(byte[] data)
        {
            #region создать и настроить bitArray
            // Bit 0 of the first byte lands at index 0, as with the BitArray constructor.
            BitArray bitArray_ = new(data);
            #endregion

            this._ba = bitArray_;
        }

        private int GetIndex(int index) => _ba.Length - 1 - index;

        public bool this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ba[GetIndex(index)] = value;
            }
        }
    }
    #endregion
}
