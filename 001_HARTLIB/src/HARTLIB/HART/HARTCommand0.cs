/*
 * Decodes a command 0 reply into the device's five-byte long address and keeps it both as a number
 * and as spaced hex text for display. PacketAnalyze gathers the bytes and assigns LongAddress,
 * whose setter sets change bit 2, rebuilds LongAddressString and raises events.
 */
using System;
using System.Threading;
using UnionType;

namespace HARTLIB.HART
{
    public class HARTCommand0:HARTCommand
    {
        /// <summary>
        /// A command 0 reply frame with 17 data bytes, whose long address bytes are all 0xFF.
        /// Nothing in this class reads it.
        /// </summary>
        private static readonly byte[] DefaultPacket = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x06, 0x80, 0x00, 0x13, 0x00, 0x00, 0xFE, 0xFF, 0xFF, 0x07, 0x06, 0x02, 0x0B, 0x08, 0x02, 0xFF, 0xFF, 0xFF, 0x05, 0x0B, 0x00, 0x0A, 0x00, 0x07 };
        /// <summary>
        /// Data positions for address bytes 0 to 4. The text prints byte 4 first, so it reads
        /// Data[1], Data[2], Data[9], Data[10], Data[11]. For example, data bytes 0x26, 0x06, 0x12,
        /// 0x34, 0x56 at those positions give "26 06 12 34 56".
        /// </summary>
        private static readonly byte[] LongAddressIndex = { 11, 10, 9, 2, 1 };

        /// <summary>
        /// Starts with every bit set, so any address that is read counts as a change. Bit 2 of the
        /// change mask belongs to this property.
        /// </summary>
        private Union64 longAddress = new Union64(0xFFFFFFFFFFFFFFFF);
        private string longaddressstring = "";

        public ulong LongAddress {
            get {
                // Reading clears bit 2, the same read-clears rule the base class applies to the
                // response bytes.
                isDataUpdate &= ~0b100UL;
                return longAddress.ULongGet();
            }
            set {
                if (longAddress.ULongGet() != value)
                {
                    isDataUpdate |= 0b100UL;
                    longAddress.ULongSet(value);
                    LongAddressString = $"{longAddress.ByteGet(4):X2} " +$"{longAddress.ByteGet(3):X2} " +
                        $"{longAddress.ByteGet(2):X2} " +$"{longAddress.ByteGet(1):X2} " +$"{longAddress.ByteGet(0):X2}";
                    OnPropertyChanged(nameof(LongAddress));
                }
            }
        }

        public string LongAddressString {
            get { return longaddressstring; }
            set {
                if (!longaddressstring.Equals(value))
                {
                    longaddressstring = value;
                    OnPropertyChanged(nameof(LongAddressString));
                }
            }
        }

        public HARTCommand0(HARTPacket Packet) : base(Packet, 0) { }

        protected override void PacketAnalyze(SynchronizationContext context = null)
        {
            Union64 tmpAddress;
            // Needs at least 12 data bytes, because index 11 is read, and a zero response code;
            // otherwise the previous address is kept. Each call builds a new Union64, so a posted
            // delegate keeps the bytes of its own reply.
            if (Packet.DataCount >= 12 && Packet.Response1 == 0)
            {
                tmpAddress = new Union64(0);
                for (int i = 0; i < LongAddressIndex.Length; i++)
                {
                    tmpAddress.ByteSet(i, Packet.Data[LongAddressIndex[i]]);
                }
                if (context == null)
                {
                    LongAddress = tmpAddress.ULongGet();
                    
                }
                else
                {
                    context.Post(obj=>{
                        LongAddress = tmpAddress.ULongGet();
                    }, null);
                }
            }
        }
    }
}
