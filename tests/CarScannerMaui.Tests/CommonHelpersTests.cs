using CarScannerMaui.Common;

namespace CarScannerMaui.Tests;

public class CommonHelpersTests
{
    [Fact]
    public void RingBuffer_keeps_order_across_wrap_around_and_growth()
    {
        var ring = new RingBuffer<int>(6); // rounded down to a power of two: 4
        Assert.Equal(4, ring.Capacity);
        ring.AddLastItem(2);
        ring.InsertFirstItem(1); // head wraps to the array's last slot
        ring.AddLastItem(3);
        ring.AddLastItem(4);
        ring.AddLastItem(5); // full: grows to 8 and unrolls the wrapped items
        Assert.Equal(8, ring.Capacity);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, ring.ToArray());
        Assert.Equal(5, ring[4]);
        Assert.Throws<ArgumentOutOfRangeException>(() => ring[5]);
    }

    [Fact]
    public void SwitchBitInByte_sets_and_clears_one_bit_only()
    {
        var data = new byte[] { 0b0000_0101, 0xFF };
        BitHelpers.SwitchBitInByte(data, 0, 1, true);
        Assert.Equal(0b0000_0111, data[0]);
        BitHelpers.SwitchBitInByte(data, 1, 7, 0); // the int overload clears for zero
        Assert.Equal(0x7F, data[1]);
        Assert.Throws<IndexOutOfRangeException>(() => BitHelpers.SwitchBitInByte(data, 0, 8, true));
    }
}
