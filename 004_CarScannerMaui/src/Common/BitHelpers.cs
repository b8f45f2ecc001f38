/*
 * Sets or clears one bit of one byte in place. bitIdx 0 to 7 picks a single-bit mask from column 0
 * of ByteLookup, which is ORed in to set the bit or ANDed in complemented to clear it. The bool
 * overload sets on true; the int overload sets on any positive value and clears on zero or
 * negative. For example, byte 0b00000101 with bitIdx 2 cleared gives 0b00000001.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    public static class BitHelpers
    {
        //---------------------- ИЗМЕНИТЬ Значение бита определённого байта ----------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SwitchBitInByte(byte[] data, int byteIdx, int bitIdx, bool bitValue)
        {
            // Тестируемый байт
            byte myByteValue = data[byteIdx];
            //конкретный бит, который меняем
            byte bitByte_ = ByteLookup[bitIdx, 0];
            // Изменить бит
            data[byteIdx] = (byte)(bitValue ?
                                   myByteValue | bitByte_ :  // установить бит
                                   myByteValue & ~bitByte_);
            //----------------------------------------------------------------------
        }


        //---------------------- ИЗМЕНИТЬ Значение бита определённого байта ----------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SwitchBitInByte(byte[] data, int byteIdx, int bitIdx, int bitValue)
        {
            // Тестируемый байт
            byte myByteValue = data[byteIdx];
            //конкретный бит, который меняем
            byte bitByte_ = ByteLookup[bitIdx, 0];
            // Изменить бит
            data[byteIdx] = unchecked((byte)(bitValue > 0 ?
                                   myByteValue | bitByte_ :  // установить бит
                                   myByteValue & ~bitByte_));
            //----------------------------------------------------------------------
        }

        /// <summary>
        /// Row n holds the mask for bit n, counting from the least significant bit, and its
        /// complement; an index outside 0 to 7 throws IndexOutOfRangeException.
        /// </summary>
        private static readonly byte[,] ByteLookup = new byte[8, 2]
        {
            { 0b00000001, 0b11111110 },
            { 0b00000010, 0b11111101 },
            { 0b00000100, 0b11111011 },
            { 0b00001000, 0b11110111 },
            { 0b00010000, 0b11101111 },
            { 0b00100000, 0b11011111 },
            { 0b01000000, 0b10111111 },
            { 0b10000000, 0b01111111 }
        };
    }
}
