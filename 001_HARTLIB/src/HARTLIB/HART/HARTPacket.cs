namespace HARTLIB.HART
{
    /// <summary>
    /// One reply frame as a field device sends it: 0xFF preambles, delimiter, address (5 bytes when
    /// delimiter bit 7 is set, else 1), (delimiter &gt;&gt; 5) &amp; 3 expansion bytes, command,
    /// byte count, response code, device status, byte count - 2 data bytes and the check byte.
    /// The check byte is not tested.
    /// </summary>
    public class HARTPacket
    {
        public byte Response1 { get; private set; }
        public byte Response2 { get; private set; }
        public int DataCount => Data.Length;
        /// <summary>
        /// Data[0] is the first byte after the device status.
        /// </summary>
        public byte[] Data { get; private set; }

        public HARTPacket(byte[] Packet)
        {
            UpdatePacket(Packet);
        }
        public HARTPacket(HARTPacket Packet)
        {
            UpdatePacket(Packet);
        }

        /// <summary>
        /// A frame cut short throws before any field changes, so the packet keeps its last frame.
        /// </summary>
        public void UpdatePacket(byte[] Packet)
        {
            int Index = 0;
            while (Packet[Index] == 0xFF)
            {
                Index++;
            }
            byte Delimiter = Packet[Index];
            // Index moves from the delimiter past the address, the expansion bytes and the command
            // to the byte count.
            Index += 1 + ((Delimiter & 0x80) != 0 ? 5 : 1) + ((Delimiter >> 5) & 0x03) + 1;
            int Count = Packet[Index] - 2;
            byte[] NewData = new byte[Count];
            for (int i = 0; i < Count; i++)
            {
                NewData[i] = Packet[Index + 3 + i];
            }

            Response1 = Packet[Index + 1];
            Response2 = Packet[Index + 2];
            Data = NewData;
        }
        /// <summary>
        /// The data bytes are copied, so later changes to the source do not reach this packet.
        /// </summary>
        public void UpdatePacket(HARTPacket Packet)
        {
            Response1 = Packet.Response1;
            Response2 = Packet.Response2;
            Data = (byte[])Packet.Data.Clone();
        }
    }
}
