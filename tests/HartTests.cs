/*
 * Checks how HARTPacket cuts a reply frame into response bytes and data. It also checks how
 * command objects turn a reply into status text, colour, change events and, for HARTCommand0, the
 * device's long address. A small Command subclass reaches any command number and the unit lookup,
 * and QueueContext holds posted work so that a test can run it later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using HARTLIB.HART;
using Xunit;

public class HartTests
{
    /// <summary>
    /// Tokens are split on single spaces, so every hex string here uses exactly one space between
    /// bytes.
    /// </summary>
    static byte[] Hex(string Text) => Text.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray();

    // A command 0 reply in a short and a long frame, and a communication error.
    static readonly byte[] Cmd0Reply = Hex("FF FF FF FF FF 06 80 00 0E 00 00 FE 26 06 05 05 01 03 08 00 12 34 56 2C");
    /// <summary>
    /// Delimiter 0x86 has bit 7 set, so the five address bytes 26 06 12 34 56 follow it. The byte
    /// count 0x0E then leaves 12 data bytes, and the second response byte is 0x40.
    /// </summary>
    static readonly byte[] Cmd0LongReply = Hex("FF FF FF FF FF 86 26 06 12 34 56 00 0E 00 40 FE 26 06 05 05 01 03 08 00 12 34 56 3C");
    /// <summary>
    /// Byte count 02 minus the two response bytes leaves no data, and the first response byte is
    /// 0x90.
    /// </summary>
    static readonly byte[] FramingErr = Hex("FF FF FF 06 80 00 02 90 00 14");

    // A caller's own command class, so that any command number and GetUnitStr can be reached.
    class Command : HARTCommand
    {
        public Command(HARTPacket Packet, byte CmdNo) : base(Packet, CmdNo) { }
        /// <summary>
        /// It does nothing with the data, so tests through this class see only what the base class
        /// sets from the response bytes.
        /// </summary>
        protected override void PacketAnalyze(SynchronizationContext context = null) { }
        public string Unit(byte Code) => GetUnitStr(Code);
    }

    class QueueContext : SynchronizationContext
    {
        public readonly Queue<Action> Posted = new Queue<Action>();
        /// <summary>
        /// The callback is queued rather than run, so a test can look at the state before the
        /// posted work takes effect.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => Posted.Enqueue(() => d(state));
    }

    [Fact]
    public void PacketDecodesShortAndLongFramesAndCopies()
    {
        // This frame has five preambles, delimiter 06 with one address byte and no expansion,
        // command 00 and byte count 0x0E = 14. That leaves 14 - 2 = 12 data bytes after the
        // response bytes 00 00.
        var Packet = new HARTPacket(Cmd0Reply);
        Assert.Equal(new byte[] { 0, 0, 12 }, new[] { Packet.Response1, Packet.Response2, (byte)Packet.DataCount });
        Assert.Equal(Hex("FE 26 06 05 05 01 03 08 00 12 34 56"), Packet.Data);

        // The copy keeps its own values after the source is overwritten with the long frame.
        var Copy = new HARTPacket(Packet);
        Packet.UpdatePacket(Cmd0LongReply);
        Assert.Equal(0x40, Packet.Response2);
        Assert.Equal(0x56, Packet.Data[11]);
        Assert.Equal(0, Copy.Response2);

        Packet.UpdatePacket(FramingErr);
        // Copying a packet with no data gives an empty array, and reusing the source afterwards
        // leaves the copy alone.
        Copy.UpdatePacket(Packet);
        Packet.UpdatePacket(Cmd0Reply);
        Assert.Equal(new byte[] { 0x90, 0, 0 }, new[] { Copy.Response1, Copy.Response2, (byte)Copy.DataCount });
        Assert.Empty(Copy.Data);
    }

    [Fact]
    public void PacketCutShortThrowsAndKeepsItsFrame()
    {
        var Packet = new HARTPacket(Cmd0Reply);
        // Six bytes end exactly where the byte count would be read. Twenty bytes of the long frame
        // hold the byte count but not its 12 data bytes, so the copy loop runs past the end before
        // any field is set.
        Assert.ThrowsAny<Exception>(() => Packet.UpdatePacket(FramingErr.Take(6).ToArray()));
        Assert.ThrowsAny<Exception>(() => Packet.UpdatePacket(Cmd0LongReply.Take(20).ToArray()));
        Assert.Equal(12, Packet.DataCount);
        Assert.Equal(0, Packet.Response1);
    }

    [Fact]
    public void UpdateDataSetsStatusAndNotifies()
    {
        var Cmd = new Command(new HARTPacket(FramingErr), 1);
        var Changed = new List<string>();
        ((INotifyPropertyChanged)Cmd).PropertyChanged += (s, e) => Changed.Add(e.PropertyName);

        // Byte count 04 leaves two data bytes. The second response byte 0x41 is 0x40, named
        // Config_Changed, plus 0x01, and each set bit is listed after OK.
        Cmd.UpdateData(Hex("FF FF 06 80 00 04 00 41 00 00 14"));
        Assert.Equal("0x0041 => OK/PV_Out_of_Limits | Config_Changed", Cmd.ResponseMessage);
        Assert.Equal(Color.Blue, Cmd.ResponseColor);
        // There are exactly two notifications, the message before the colour.
        Assert.Equal(new[] { "ResponseMessage", "ResponseColor" }, Changed);
        Assert.Equal(0, Cmd.Response1);
        Assert.Equal(0x41, Cmd.Response2);

        Cmd.UpdateData(FramingErr);
        Assert.Equal("0x9000 => Framing Err", Cmd.ResponseMessage);
        Assert.Equal(Color.Red, Cmd.ResponseColor);
    }

    [Fact]
    public void CommandSpecificCodeDependsOnCommand()
    {
        // The frame's command byte is 0x23 = 35 for both objects. Only the number passed to the
        // constructor decides how response code 0x09 reads.
        var Reply = Hex("FF FF 06 80 23 02 09 00 2E");
        var Cmd35 = new Command(new HARTPacket(Reply), 35);
        Cmd35.UpdateData(Reply);
        Assert.Equal("0x0900 => Lower Range Value Too High (E)", Cmd35.ResponseMessage);
        Assert.Equal(Color.Brown, Cmd35.ResponseColor);

        var Cmd6 = new Command(new HARTPacket(Reply), 6);
        Cmd6.UpdateData(Reply);
        Assert.Equal("0x0900 => Undefined", Cmd6.ResponseMessage);
    }

    [Fact]
    public void UpdateDataFromPacketRefreshesOnlyOnChange()
    {
        var Packet = new HARTPacket(Cmd0Reply);
        var Cmd = new Command(Packet, 0);
        Cmd.UpdateData(Packet);
        Assert.Equal("0x0000 => OK", Cmd.ResponseMessage);

        // The message is overwritten by hand so that any recomputation would show up as a change
        // back.
        Cmd.ResponseMessage = "seen";
        _ = Cmd.Response1 + Cmd.Response2;
        // Passing the same packet again leaves the hand-set text in place.
        Cmd.UpdateData(Packet);
        Assert.Equal("seen", Cmd.ResponseMessage);

        Cmd.UpdateData(new HARTPacket(Cmd0LongReply));
        Assert.Equal("0x0040 => OK/Config_Changed", Cmd.ResponseMessage);
    }

    [Fact]
    public void ContextReceivesUpdatesAsPosts()
    {
        var Cmd = new HARTCommand0(new HARTPacket(FramingErr));
        var Context = new QueueContext();
        // With a context, the two property updates are only posted, so nothing is visible until
        // the queue runs.
        Cmd.UpdateData(Cmd0Reply, Context);
        Assert.Equal("", Cmd.ResponseMessage);
        Assert.Equal("", Cmd.LongAddressString);
        Assert.Equal(2, Context.Posted.Count);
        Assert.False(Cmd.IsDataUpdate);

        while (Context.Posted.Count > 0) Context.Posted.Dequeue()();
        Assert.Equal("0x0000 => OK", Cmd.ResponseMessage);
        // IsDataUpdate turns true once the posts have run, and reading LongAddress clears it
        // again.
        Assert.True(Cmd.IsDataUpdate);
        Assert.Equal(0x2606123456UL, Cmd.LongAddress);
        Assert.False(Cmd.IsDataUpdate);
    }

    [Fact]
    public void Command0ReadsLongAddress()
    {
        var Cmd = new HARTCommand0(new HARTPacket(FramingErr));
        Cmd.UpdateData(Cmd0Reply);
        // The address is built from data bytes 1, 2, 9, 10 and 11, that is 26 06 and 12 34 56.
        Assert.Equal(0x2606123456UL, Cmd.LongAddress);
        Assert.Equal("26 06 12 34 56", Cmd.LongAddressString);
        Assert.Equal("0x0000 => OK", Cmd.ResponseMessage);
        Assert.Equal(Color.Blue, Cmd.ResponseColor);

        Cmd.UpdateData(Cmd0LongReply);
        Assert.Equal("0x0040 => OK/Config_Changed", Cmd.ResponseMessage);
        Assert.Equal("26 06 12 34 56", Cmd.LongAddressString);
    }

    [Fact]
    public void Command0KeepsAddressOnErrorOrShortReply()
    {
        var Cmd = new HARTCommand0(new HARTPacket(Cmd0Reply));
        Assert.Equal(0x2606123456UL, Cmd.LongAddress);

        // An error reply carries no data, and the stored address stays.
        Cmd.UpdateData(FramingErr);
        Assert.Equal("0x9000 => Framing Err", Cmd.ResponseMessage);
        Assert.Equal(0x2606123456UL, Cmd.LongAddress);

        // A successful reply with only 11 data bytes.
        Cmd.UpdateData(Hex("FF FF 06 80 00 0D 00 00 FE 99 06 05 05 01 03 08 00 12 34 00"));
        // Data byte 1 is 0x99 in that 11-byte reply, yet the earlier address is still shown.
        Assert.Equal("26 06 12 34 56", Cmd.LongAddressString);
    }

    [Fact]
    public void UnitLabels()
    {
        var Cmd = new Command(new HARTPacket(Cmd0Reply), 0);
        Assert.Equal("kPa", Cmd.Unit(12));
        Assert.Equal("mA", Cmd.Unit(39));
        // Code 0 gives the text "Unit".
        Assert.Equal("Unit", Cmd.Unit(0));
    }
}
