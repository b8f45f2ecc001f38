/*
 * Builds a 256-entry CRC16-CCITT lookup table for polynomial 0x1021, most significant bit first,
 * and keeps the chosen starting register value.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    /// <summary>
    /// The enum values serve as the starting register.
    /// </summary>
    public enum InitialCrcValue { Zeros, NonZero1 = 0xffff, NonZero2 = 0x1D0F }

    #region Класс для вычисления CRC16-CCITT
    internal class Crc16Ccitt
    {
        //--- настройки
        const ushort poly = 4129; // binary --> 1 00010000 00100001
        ushort[] table;
        ushort initialValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Crc16Ccitt(InitialCrcValue initialValue)
        {
            table = new ushort[256];

            for (ushort i = 0; i < table.Length; ++i)
            {
                ushort temp = 0;
                ushort a = (ushort)(i << 8);
                for (int j = 0; j < 8; ++j)
                {
                    // If the top bit of temp XOR a is set, shift and XOR the polynomial; i = 1
                    // first hits this at j = 7, giving table[1] = 0x1021.
                    if (((temp ^ a) & 0x8000) != 0)
                        temp = (ushort)((temp << 1) ^ poly);
                    else
                        temp <<= 1;
                    a <<= 1;
                }
                table[i] = temp;
            }
            this.initialValue = (ushort)initialValue;
        }
    }
    #endregion
}
