/*
 * Checks that ArrayRepeater passes single and whole-array reads and writes through the given
 * handlers to a backing array. It also checks that an index below 0 or at Size throws
 * IndexOutOfRangeException.
 */
using System;
using GenericRepeater;
using Xunit;

public class RepeaterTests
{
    [Fact]
    public void RepeaterForwardsToHandlersWithinSize()
    {
        var Store = new int[] { 10, 20, 30 };
        var Repeater = new ArrayRepeater<int>(new ArrayRepeaterConfig<int>
        {
            Size = (uint)Store.Length,
            GetValueHandler = i => Store[i],
            GetArrayHandler = () => Store,
            SetValueHandler = (s, e) => Store[e.Index] = e.Data,
            SetArrayHandler = (s, e) => Store = e.Array,
        });

        Repeater[2] = 33;
        Assert.Equal(33, Repeater[2]);
        Repeater.SetArray(new[] { 1, 2, 3 });
        Assert.Equal(new[] { 1, 2, 3 }, Repeater.ToArray());

        Assert.Throws<IndexOutOfRangeException>(() => Repeater[3]);
        Assert.Throws<IndexOutOfRangeException>(() => Repeater[-1] = 0);
    }
}
