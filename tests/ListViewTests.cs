/*
 * Checks the frame log control. The tests cover rows for sent and received frames with number,
 * time and hex bytes, error marking, which rows without bytes are kept, clearing by code, and the
 * reset once a list grows past 1000 rows. Rows are read from the two inner ListView controls,
 * which are found by name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Control = UC_listView_Lib_Modbus.UC_listView_Lib_Modbus;

public class ListViewTests
{
    static readonly byte[] Frame = { 0x01, 0x03, 0x02 };
    /// <summary>
    /// The milliseconds are 37, so the test sees them padded to three digits.
    /// </summary>
    static readonly DateTime Time = new DateTime(2026, 12, 14, 14, 5, 9, 37);

    static ListView List(Control Log, string Name) => (ListView)Log.Controls[Name];

    [Fact]
    public void SentAndReceivedFramesAddRows()
    {
        var Log = new Control();
        Log.AddSendListViewItem(Time, 5, Frame);
        Log.AddReceListViewItem(Time, 6, Frame, false);
        // Each list's first row holds the number, then the time as hours, minutes, seconds and
        // milliseconds joined by colons, then the bytes as two-digit upper-case hex separated by
        // spaces.
        foreach (var (Name, No) in new[] { ("listView_Send", "5"), ("listView_Rece", "6") })
        {
            var Row = List(Log, Name).Items[0];
            Assert.Equal(new[] { No, "14:05:09:037", "01 03 02" }, new[] { Row.SubItems[0].Text, Row.SubItems[1].Text, Row.SubItems[2].Text });
        }

        // The overloads without a time write the same byte text, and the received overload without
        // an error flag also adds a row.
        Log.AddSendListViewItem(7, Frame);
        Log.AddReceListViewItem(8, Frame, false);
        Log.AddReceListViewItem(9, Frame);
        Assert.Equal("01 03 02", List(Log, "listView_Send").Items[1].SubItems[2].Text);
        Assert.Equal("01 03 02", List(Log, "listView_Rece").Items[1].SubItems[2].Text);
        Assert.Equal("01 03 02", List(Log, "listView_Rece").Items[2].SubItems[2].Text);
        Assert.Equal(2, Log.getListViewCount(Control.eBlock.Send));
        Assert.Equal(3, Log.getListViewCount(Control.eBlock.Receive));
    }

    [Fact]
    public void ErrorRowsAreMarkedAndKeptWithoutBytes()
    {
        var Log = new Control();
        // Error rows are white text on maroon.
        Log.AddReceListViewItem(Time, 1, Frame, true);
        Log.AddReceListViewItem(2, null, true);
        // A received frame with no bytes is kept only when it is marked as an error. Rows 3 and 4
        // and the sent null are dropped, which leaves two received rows and no sent row.
        Log.AddReceListViewItem(3, null, false);
        Log.AddReceListViewItem(Time, 4, null, false);
        Log.AddSendListViewItem(5, null);

        var Rows = List(Log, "listView_Rece").Items;
        Assert.Equal(2, Rows.Count);
        Assert.Equal(Color.White, Rows[0].ForeColor);
        Assert.Equal(Color.Maroon, Rows[0].BackColor);
        Assert.Equal("2", Rows[1].Text);
        Assert.Equal(Color.Maroon, Rows[1].BackColor);
        Assert.Equal(0, Log.getListViewCount(Control.eBlock.Send));
    }

    [Fact]
    public void ClearEmptiesTheChosenLists()
    {
        var Log = new Control();
        Action Fill = () => { Log.AddSendListViewItem(1, Frame); Log.AddReceListViewItem(1, Frame, false); };
        Fill();
        Log.ClearListViewItems(1);
        Assert.Equal(0, Log.getListViewCount(Control.eBlock.Send));
        Assert.Equal(1, Log.getListViewCount(Control.eBlock.Receive));
        Log.ClearListViewItems(2);
        Assert.Equal(0, Log.getListViewCount(Control.eBlock.Receive));
        Fill();
        // Code 4 leaves the sent list alone, and code 3 then empties both lists.
        Log.ClearListViewItems(4);
        Assert.Equal(1, Log.getListViewCount(Control.eBlock.Send));
        Log.ClearListViewItems(3);
        Assert.Equal(0, Log.getListViewCount(Control.eBlock.Send) + Log.getListViewCount(Control.eBlock.Receive));
    }

    [Fact]
    public void ListIsClearedPastThousandRows()
    {
        var Log = new Control();
        // Rows numbered 0 to 1000 make 1001 rows, and all are kept. The next add empties the list
        // first and then adds its own row.
        for (int i = 0; i <= 1000; i++) Log.AddSendListViewItem(i, Frame);
        Assert.Equal(1001, Log.getListViewCount(Control.eBlock.Send));
        Log.AddSendListViewItem(1001, Frame);
        Assert.Equal(1, Log.getListViewCount(Control.eBlock.Send));
        Assert.Equal("1001", List(Log, "listView_Send").Items[0].Text);
    }
}
