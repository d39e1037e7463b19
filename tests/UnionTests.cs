/*
 * Checks the union types. The tests cover that their integer, float, short and byte views read one
 * shared value, that arrays fill elements from the low end, and that writes flag changed bits and
 * raise DataUpdate only on a real change. They also cover that reads clear flags, that bad indexes
 * and over-long arrays throw and leave the value, and that Union64 compares by value.
 */
using System;
using UnionType;
using Xunit;

public class UnionTests
{
    [Fact]
    public void ViewsShareOneValueAndTrackChanges()
    {
        // 1.0f has the bit pattern 0x3F800000, read back here through the unsigned view.
        var U32 = new Union32(1.0f);
        Assert.Equal(0x3F800000u, U32.UIntGet());
        Assert.False(U32.IsUpdate);

        int Events = 0;
        U32.SetDataUpdateEventHandler((s, e) => Events++);
        // Setting bit 0 raises one event and flags that bit. Reading it through GetBit leaves no
        // flag set.
        U32.BitSet(0, true);
        Assert.True(U32.IsBitUpdate(0));
        Assert.Equal(1, U32.GetBit(0));
        Assert.False(U32.IsUpdate);
        Assert.Equal(1, Events);

        // After the bit set the value is 0x3F800001, and XOR with 1 gives 0x3F800000.
        Assert.Equal(0x3F800000, U32.BitXor(new Union32(1)).IntGet());
        // Widening puts the 16-bit value in the low bits and leaves the rest zero.
        Assert.Equal(0x1234UL, new Union64(new Union16((ushort)0x1234)).ULongGet());
    }

    [Fact]
    public void ArraysSetElementsInOrder()
    {
        Assert.Equal(0x0201, new Union16(new byte[] { 1, 2 }).UShortGet());

        Assert.Equal(0x00020001u, new Union32(new short[] { 1, 2 }).UIntGet());
        Assert.Equal(0x00020001u, new Union32(new ushort[] { 1, 2 }).UIntGet());
        Assert.Equal(0x04030201u, new Union32(new byte[] { 1, 2, 3, 4 }).UIntGet());
        Assert.Equal(5u, new Union32(new Union16((ushort)5)).UIntGet());

        Assert.Equal(0x3F80000000000000UL, new Union64(new[] { 0f, 1f }).ULongGet());
        Assert.Equal(-4294967296L, new Union64(new[] { 0, -1 }).LongGet());
        Assert.Equal(0x0000000700000003UL, new Union64(new uint[] { 3, 7 }).ULongGet());
        Assert.Equal(0x0004000300020001UL, new Union64(new short[] { 1, 2, 3, 4 }).ULongGet());
        Assert.Equal(0x0004000300020001UL, new Union64(new ushort[] { 1, 2, 3, 4 }).ULongGet());
        Assert.Equal(0x0807060504030201UL, new Union64(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }).ULongGet());
        Assert.Equal(0xAABBCCDDUL, new Union64(new Union32(0xAABBCCDDu)).ULongGet());

        // A shorter array leaves the rest.
        var U64 = new Union64(ulong.MaxValue);
        U64.ByteArraySet(new byte[] { 0 });
        Assert.Equal(0xFFFFFFFFFFFFFF00UL, U64.ULongGet());
        // Clearing the top 16 bits and then setting the low 32 bits to 1 gives 0x0000FFFF00000001.
        U64.UShortSet(3, 0);
        U64.UIntSet(0, 1);
        Assert.Equal(0x0000FFFF00000001UL, U64.ULongGet());
    }

    [Fact]
    public void ByteSetAndGetFlagOnlyTheirByte()
    {
        var U64 = new Union64(0UL);
        int Events = 0;
        U64.SetDataUpdateEventHandler((s, e) => Events++);
        // Two writes to different bytes give two events.
        U64.ByteSet(2, 0xA5);
        U64.ByteSet(5, 0x01);
        Assert.Equal(0x0000010000A50000UL, U64.ULongGet());
        Assert.Equal(2, Events);

        // Going from 0xA5 to 0x0F flips bits 1, 3, 5 and 7 of byte 2. So bit 21 is flagged and bit
        // 16, which is 1 in both values, is not.
        U64.ByteSet(2, 0x0F);
        Assert.True(U64.BitIsUpdate(21));
        Assert.False(U64.BitIsUpdate(16));
        // Going from 0x01 to 0x03 flips bit 1 of byte 5, which is value bit 41.
        U64.ByteSet(5, 0x03);
        Assert.True(U64.BitIsUpdate(41));

        // Reading byte 2 clears its flag, while byte 5's flag stays until that byte is read too.
        Assert.Equal(0x0F, U64.ByteGet(2));
        Assert.False(U64.BitIsUpdate(21));
        Assert.True(U64.BitIsUpdate(41));
        Assert.Equal(0x03, U64.ByteGet(5));
        Assert.False(U64.IsUpdate);
    }

    [Fact]
    public void UnchangedWriteRaisesNothing()
    {
        var U64 = new Union64(new byte[] { 9, 8 });
        U64.ULongGet();
        var Time = U64.UpdateTime;
        int Events = 0;
        U64.SetDataUpdateEventHandler((s, e) => Events++);
        // The pause means any write that did change the value would leave a later UpdateTime.
        System.Threading.Thread.Sleep(20);

        // Each write repeats bytes already held: byte 0 is 9, byte 2 is already 0, and 0x0809 is
        // 09 08 from the low end.
        U64.ByteSet(0, 9);
        U64.ByteArraySet(new byte[] { 9, 8, 0 });
        U64.UShortSet(0, 0x0809);
        var U32 = new Union32(0x00010002u);
        U32.UIntGet();
        U32.SetDataUpdateEventHandler((s, e) => Events++);
        // Ushorts {2, 1} rebuild 0x00010002 unchanged.
        U32.UShortArraySet(new ushort[] { 2, 1 });

        Assert.Equal(0, Events);
        Assert.Equal(Time, U64.UpdateTime);
        Assert.False(U64.IsUpdate || U32.IsUpdate);
    }

    [Fact]
    public void IndexOrArrayPastTheEndThrows()
    {
        var U64 = new Union64(0UL);
        // Union64 holds 8 bytes, 4 shorts and 2 uints, so indexes 8, 4 and 2 are the first ones
        // past the end.
        Assert.Throws<IndexOutOfRangeException>(() => U64.ByteSet(8, 1));
        Assert.Throws<IndexOutOfRangeException>(() => U64.ByteGet(-1));
        Assert.Throws<IndexOutOfRangeException>(() => U64.UShortSet(4, 1));
        Assert.Throws<IndexOutOfRangeException>(() => U64.UIntSet(2, 1));
        Assert.Throws<IndexOutOfRangeException>(() => new Union32(0u).UShortSet(2, 1));
        Assert.Throws<IndexOutOfRangeException>(() => new Union16(new byte[3]));
        Assert.Throws<IndexOutOfRangeException>(() => new Union32(new short[3]));
        Assert.Throws<IndexOutOfRangeException>(() => new Union64(new float[3]));
        Assert.Throws<IndexOutOfRangeException>(() => new Union64(new byte[9]));
        // None of the failed calls wrote anything.
        Assert.Equal(0UL, U64.ULongGet());
    }

    [Fact]
    public void Union64EqualsComparesValues()
    {
        Assert.False(new Union64(0x0000000100000001UL).Equals(new Union64(0UL)));
        // Both hold 0x0000000100000001, and Equals through object compares the value.
        Assert.True(new Union64(0x0000000100000001UL).Equals((object)new Union64(new uint[] { 1, 1 })));
        Assert.False(new Union64(1UL).Equals(null));
    }
}
