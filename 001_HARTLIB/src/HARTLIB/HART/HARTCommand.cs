/*
 * Turns the two status bytes of a HART reply into display text and a colour, and gives subclasses
 * a common base for decoding the rest of the reply. Each instance keeps its own packet. The
 * constructor builds it, and UpdateData refreshes it, stores the two response bytes, rebuilds
 * ResponseMessage and ResponseColor, and then calls the subclass's PacketAnalyze. A ulong bitmask
 * records changed values: setters raise a bit when a value differs and getters clear it, so
 * IsDataUpdate reports changes nobody has read yet. When a SynchronizationContext is passed,
 * event-raising property changes are posted to it instead of being made on the calling thread.
 */
using System;
using System.Drawing;
using System.Threading;
using HARTLIB.Custom;
using UnionType;
using System.Text;

namespace HARTLIB.HART
{
    public abstract class HARTCommand : ViewModelBase
    {
        /// <summary>
        /// Change flags, one bit per value: bit 0 for Response1 and bit 1 for Response2, with
        /// higher bits left to subclasses (command 0 uses bit 2). A setter sets its bit only when
        /// the new value differs, and the matching getter clears it, so a bit stays set until
        /// someone reads that property.
        /// </summary>
        protected ulong isDataUpdate = 0;

        /// <summary>
        /// Names for the bits of Response2, where entry i names bit i. For example, 0x41 sets bits
        /// 0 and 6 and yields "PV_Out_of_Limits | Config_Changed". The eight entries cover the
        /// whole byte.
        /// </summary>
        private static readonly string[] DevStatusStr = new string[]
        {
            "PV_Out_of_Limits",
            "Non-PV_Out_of_Limits",
            "Current_Saturated",
            "Current_Fixed",
            "More_Status",
            "Cold_Start",
            "Config_Changed",
            "Device_Malfunction"
        };
        /// <summary>
        /// Names for bits 0 to 6 of Response1, used only when bit 7 of that byte is set. Entry i
        /// names bit i. Bit 7 has no entry because it only selects this table over the
        /// command-response texts.
        /// </summary>
        private static readonly string[] CommErrStr = new string[]
        {
            "OverFlow Err",
            "RxBuf Overflow Err",
            "Reserved",
            "Longitudinal Parity (ChkByte) Err",
            "Framing Err",
            "Overrun Err",
            "Vertical Parity (Odd) Err"
        };
        /// <summary>
        /// The reply this command decodes. The constructor creates it from the packet passed in and
        /// UpdateData refreshes it in place, so subclasses read Data, DataCount and Response1 from
        /// it in PacketAnalyze.
        /// </summary>
        protected HARTPacket Packet;

        /// <summary>
        /// Both response bytes start at 0xFF, so the first reply with any other value counts as a
        /// change, while a first reply that also carries 0xFF raises no flag.
        /// </summary>
        private byte response1 = 0xFF;
        private byte response2 = 0xFF;
        /// <summary>
        /// Starts empty rather than null because the setter calls Equals on the current value.
        /// </summary>
        private string responsemessage = "";
        private Color responsecolor = Color.Black;
        /// <summary>
        /// Command number given by the subclass constructor; it selects which command-specific
        /// entries apply when a response code is looked up.
        /// </summary>
        protected byte CmdNo;

        /// <summary>
        /// Text from GetRsponseMsg for the last reply; the setter raises a property-changed event
        /// only when the text differs.
        /// </summary>
        public string ResponseMessage
        {
            get => responsemessage;
            set
            {
                if (!responsemessage.Equals(value))
                {
                    responsemessage = value;
                    OnPropertyChanged(nameof(ResponseMessage));
                }
            }
        }

        public Color ResponseColor
        {
            get => responsecolor;
            set
            {
                // Compares ARGB values rather than Color instances, so a named colour and an
                // unnamed one with the same value count as equal and raise no event.
                if (responsecolor.ToArgb() != value.ToArgb())
                {
                    responsecolor = value;
                    OnPropertyChanged(nameof(ResponseColor));
                }
            }
        }

        /// <summary>
        /// Response code byte of the last reply. Reading it clears bit 0 of the change mask. The
        /// private setter raises no property-changed event, so changes show only through
        /// IsDataUpdate.
        /// </summary>
        public byte Response1
        {
            get
            {
                isDataUpdate &= ~0b01UL;
                return response1;
            }
            private set
            {
                if (response1 != value)
                {
                    isDataUpdate |= 0b01UL;
                    response1 = value;
                }
            }
        }

        /// <summary>
        /// Device status byte of the last reply, with the same read-clears rule applied to bit 1.
        /// </summary>
        public byte Response2
        {
            get
            {
                isDataUpdate &= ~0b10UL;
                return response2;
            }
            private set
            {
                if (response2 != value)
                {
                    isDataUpdate |= 0b10UL;
                    response2 = value;
                }
            }
        }

        /// <summary>
        /// True while any bit is set, including a subclass's. Because getters clear bits, reading
        /// Response1, Response2 or a subclass property can turn it false, and that includes the
        /// reads inside GetRsponseMsg and GetRsponseColor.
        /// </summary>
        public bool IsDataUpdate => isDataUpdate != 0;

        /// <summary>
        /// Decodes the command-specific data of Packet into subclass properties. It is called from
        /// the constructor with no context and at the end of each UpdateData with the caller's
        /// context; implementations that raise events should set properties through context.Post
        /// when a context is given.
        /// </summary>
        protected abstract void PacketAnalyze(SynchronizationContext context = null);
        /// <summary>
        /// Calls PacketAnalyze from the base constructor, before any subclass constructor body
        /// runs; subclass field initializers have already run by then, so starting values set there
        /// are in place. Response1, Response2 and ResponseMessage are not filled here and keep
        /// their initial values until the first UpdateData.
        /// </summary>
        public HARTCommand(HARTPacket Packet, byte CmdNo)
        {
            // The instance builds its own HARTPacket from the argument instead of keeping the
            // caller's reference; later updates go through UpdatePacket on it.
            this.Packet = new HARTPacket(Packet);
            this.CmdNo = CmdNo;
            PacketAnalyze();
        }
        /// <summary>
        /// Refreshes the state from raw reply bytes. Unlike the HARTPacket overload, it always
        /// rebuilds the message and colour, even when neither response byte changed. The packet is
        /// updated first and the response bytes are then copied from it, because GetRsponseMsg and
        /// PacketAnalyze both read the new values.
        /// </summary>
        public void UpdateData(byte[] Packet, SynchronizationContext context = null)
        {
            this.Packet.UpdatePacket(Packet);
            // These assignments set bits 0 and 1 only when the bytes differ from the previous
            // reply.
            Response1 = this.Packet.Response1;
            Response2 = this.Packet.Response2;
            // With a context the message and colour are built here, from this reply, and set
            // through Post, so property-changed events fire on the context's thread, for example a
            // UI thread. They run later, after this method has returned.
            if (context != null)
            {
                // Capturing the text and colour as locals ties the posted delegate to this reply
                // even if another update replaces the response bytes before it runs. Computing
                // them reads Response1 and Response2 through their getters, which clears bits 0
                // and 1 of the change mask.
                string msg = GetRsponseMsg();
                Color msgcolor = GetRsponseColor();
                context.Post(obj =>
                {
                    ResponseMessage = msg;
                    ResponseColor = msgcolor;
                }, null);
            }
            else
            {
                // Without a context the properties are set directly, so their events fire on the
                // calling thread before PacketAnalyze runs.
                ResponseMessage = GetRsponseMsg();
                ResponseColor = GetRsponseColor();
            }
            // PacketAnalyze runs last with the same context, so subclass values are decoded from
            // the packet already updated above.
            PacketAnalyze(context);
        }

        /// <summary>
        /// Same steps as the byte-array overload, except that the message and colour are rebuilt
        /// only when some change bit is set.
        /// </summary>
        public void UpdateData(HARTPacket Packet, SynchronizationContext context = null)
        {
            this.Packet.UpdatePacket(Packet);
            Response1 = this.Packet.Response1;
            Response2 = this.Packet.Response2;
            // IsDataUpdate tests every bit, not just bits 0 and 1, so an unread subclass bit left
            // over from an earlier reply also triggers a rebuild. If neither response byte changed
            // and no bit is pending, ResponseMessage and ResponseColor keep their previous values.
            if (IsDataUpdate)
            {
                if (context != null)
                {
                    string msg = GetRsponseMsg();
                    Color msgcolor = GetRsponseColor();
                    context.Post(obj =>
                    {
                        ResponseMessage = msg;
                        ResponseColor = msgcolor;
                    }, null);
                }
                else
                {
                    ResponseMessage = GetRsponseMsg();
                    ResponseColor = GetRsponseColor();
                }
            }
            // PacketAnalyze still runs when nothing changed, so subclasses see every reply.
            PacketAnalyze(context);
        }

        /// <summary>
        /// Builds "0x", then Response1 and Response2 as two hex digits each, then " =&gt; " and a
        /// description. For Response1 0x00 and Response2 0x40 the result is "0x0040 =&gt;
        /// OK/Config_Changed"; for 0x98 and 0x00 it is "0x9800 =&gt; Framing Err". Bit 7 of the
        /// response code chooses between the communication-error text and the command-response
        /// text, and device-status names are added only in the second case.
        /// </summary>
        public string GetRsponseMsg()
        {
            StringBuilder msg = new StringBuilder($"0x{Response1:X2}{Response2:X2} => ");
            // Bit 7 is tested on the packet's byte while the header uses the Response1 property;
            // after UpdateData the two hold the same value.
            if ((Packet.Response1 & 0x80) != 0)
            {
                msg.Append(GetCommErrStr());
            }
            else
            {
                msg.Append(GetCmdResStr());
                // A zero status byte adds nothing, so an all-clear reply reads "0x0000 => OK".
                if (Response2 != 0)
                {
                    msg.Append("/" + GetDevStaStr());
                }
            }

            return msg.ToString();
        }

        /// <summary>
        /// Red when bit 7 of Response1 is set, brown for any other nonzero response code, and blue
        /// for zero. Response2 plays no part, so a zero code with device-status bits set is still
        /// blue.
        /// </summary>
        public Color GetRsponseColor()
        {
            Color msgcolor;
            // Shifting right by 7 and masking isolates the top bit, the same test GetRsponseMsg
            // makes with 0x80.
            if (((Response1 >> 7) & 0x01) != 0)
            {
                msgcolor = Color.Red;
            }
            else if (Response1 != 0)
            {
                msgcolor = Color.Brown;
            }
            else
            {
                msgcolor = Color.Blue;
            }
            return msgcolor;
        }

        /// <summary>
        /// Joins the names of every set bit of Response2 from bit 0 upward, separated by " | ". It
        /// returns an empty string when the byte is zero, although GetRsponseMsg calls it only for
        /// a nonzero byte.
        /// </summary>
        private string GetDevStaStr()
        {
            string msg = "";
            // Records whether a name has been written yet, so the separator goes only between
            // names and never in front of the first.
            byte flag = 0;
            for (int i = 0; i < 8; i++)
            {
                if (((Response2 >> i) & 0x01) != 0)
                {
                    if (flag == 0)
                    {
                        msg += DevStatusStr[i];
                        flag = 1;
                    }
                    else
                    {
                        msg += " | " + DevStatusStr[i];
                    }
                }
            }

            return msg;
        }

        /// <summary>
        /// Returns one name, not a list: each set bit among 0 to 6 overwrites the previous one, so
        /// the highest wins. For 0x98, bits 3 and 4 are set and the result is "Framing Err". A byte
        /// of exactly 0x80 has no such bits and gives an empty string.
        /// </summary>
        private string GetCommErrStr()
        {
            string msg = "";
            for (int i = 0; i < 7; i++)
            {
                if (((Response1 >> i) & 0x01) != 0)
                {
                    msg = CommErrStr[i];
                }
            }

            return msg;
        }

        /// <summary>
        /// Text for a response code whose bit 7 is clear. Fixed texts cover codes 0 to 7, 16, 32
        /// and 64 for every command. Codes 8 to 15 and 28 go to Get_MMStr, and every other code
        /// goes to Get_OtherResCodeStr, both keyed on CmdNo.
        /// </summary>
        private string GetCmdResStr()
        {
            string msg;
            // Switches on the Response1 property, which clears bit 0, while the lookups below
            // receive the packet's byte; after UpdateData these are equal. Called from
            // GetRsponseMsg in that state, the default branch therefore sees only 17 to 27, 29 to
            // 31, 33 to 63 and 65 to 127.
            switch (Response1)
            {
                case 0:
                    msg = "OK";
                    break;
                case 1:
                    msg = "Undefined";
                    break;
                case 2:
                    msg = "Invalid Select";
                    break;
                case 3:
                    msg = "Param Too Large";
                    break;
                case 4:
                    msg = "Param Too Small";
                    break;
                case 5:
                    msg = "Recv Too Few Data";
                    break;
                case 6:
                    msg = "Specific-Cmd Err";
                    break;
                case 7:
                    msg = "Write-Protect Mode";
                    break;
                // Codes whose meaning depends on the command. For example, 9 means "Lower Range
                // Value Too High (E)" for command 35 but "Applied Process Too High (E)" for
                // command 36.
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 28:
                    msg = Get_MMStr(CmdNo, Packet.Response1);
                    break;
                case 16:
                    msg = "Access Restricted";
                    break;
                case 32:
                    msg = "Device Busy";
                    break;
                case 64:
                    msg = "Cmd Not Implement";
                    break;
                // For example, command 79 with code 17 gives "Invalid Device Variable Index (E)",
                // while a command with no case there gives "Undefined".
                default:
                    msg = Get_OtherResCodeStr(CmdNo, Packet.Response1);
                    break;
            }

            return msg;
        }

        /// <summary>
        /// Looks up a code from 8 to 15 or 28 for the given command. Text ending in (W) marks a
        /// warning and text ending in (E) marks an error. A command with no case here returns an
        /// empty string, while listed commands return "Undefined" for unlisted codes. Code 28 has
        /// an entry only under command 65.
        /// </summary>
        private string Get_MMStr(byte CmdNo, byte CmdMMCode)
        {
            // Stays empty only when CmdNo matches no case below; every listed command assigns a
            // text.
            string msg = "";
            // The parameter CmdNo hides the field of the same name, and GetCmdResStr passes the
            // field.
            switch (CmdNo)
            {
                // Commands whose only code in this range is 8, the update-failure warning.
                case 1:
                case 2:
                case 3:
                case 9:
                case 33:
                case 60:
                case 61:
                case 62:
                case 110:
                    if (CmdMMCode == 8)
                    {
                        msg = "Update Fail (W)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                case 6:
                    if (CmdMMCode == 12)
                    {
                        msg = "Invalid Mode Select (E)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                // These commands have no entry in this range, so every code gives "Undefined"
                // rather than the empty string returned for commands with no case at all.
                case 7:
                case 8:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 19:
                case 20:
                case 21:
                case 22:
                case 41:
                case 42:
                case 44:
                case 47:
                case 49:
                case 50:
                case 51:
                case 54:
                case 56:
                case 57:
                case 58:
                case 63:
                case 70:
                case 73:
                case 74:
                case 76:
                case 80:
                case 81:
                case 83:
                case 105:
                case 107:
                case 108:
                case 109:
                case 114:
                    msg = "Undefined";
                    break;

                // Commands 38 and 18 both give meaning only to code 9, with different texts.
                case 38:
                    if (CmdMMCode == 9)
                    {
                        msg = "Configuration Change Counter Mismatch";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                case 18:
                    if (CmdMMCode == 9)
                    {
                        msg = "Invalid Date Code (E)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                // Here code 8 is the nearest-value warning; under commands such as 1 the same code
                // reads "Update Fail (W)".
                case 34:
                case 55:
                case 59:
                case 64:
                    if (CmdMMCode == 8)
                    {
                        msg = "Set To Nearest Possible Value (W)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                // Commands 35 and 65 share codes 8 to 14, and command 65 adds codes 15 and 28.
                case 35:
                    // Codes 15 and 28 also reach this method for command 35 and fall to
                    // "Undefined" here.
                    switch (CmdMMCode)
                    {
                        case 8:
                            msg = "Set To Nearest Possible Value [Up/Lo Range Pushed] (W)";
                            break;
                        case 9:
                            msg = "Lower Range Value Too High (E)";
                            break;
                        case 10:
                            msg = "Lower Range Value Too Low (E)";
                            break;
                        case 11:
                            msg = "Upper Range Value Too High (E)";
                            break;
                        case 12:
                            msg = "Upper Range Value Too Low (E)";
                            break;
                        case 13:
                            msg = "Upper/Lower Range Value Out Of Limit (E)";
                            break;
                        case 14:
                            msg = "Span Too Small [Device Accuracy Maybe Impaired] (W)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Command 36 reuses command 35's texts for codes 8 and 14, gives 9 and 10
                // applied-process meanings, and has no 11 to 13.
                case 36:
                    switch (CmdMMCode)
                    {
                        case 8:
                            msg = "Set To Nearest Possible Value [Up/Lo Range Pushed] (W)";
                            break;
                        case 9:
                            msg = "Applied Process Too High (E)";
                            break;
                        case 10:
                            msg = "Applied Process Too Low (E)";
                            break;
                        case 14:
                            msg = "Span Too Small [Device Accuracy Maybe Impaired] (W)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Code 14 differs from commands 35 and 36: here it reads "New Lower Range Value
                // Pushed (W)". Command 37 has no code 8.
                case 37:
                    switch (CmdMMCode)
                    {
                        case 9:
                            msg = "Applied Process Too High (E)";
                            break;
                        case 10:
                            msg = "Applied Process Too Low (E)";
                            break;
                        case 14:
                            msg = "New Lower Range Value Pushed (W)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Code 11 here carries the same text as under commands 45 and 46.
                case 40:
                    if (CmdMMCode == 11)
                    {
                        msg = "Loop Current Not Active [Device in Multidrop] (E)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                // Commands 43 and 52 define only the applied-process codes 9 and 10.
                case 43:
                case 52:
                    switch (CmdMMCode)
                    {
                        case 9:
                            msg = "Applied Process Too High (E)";
                            break;
                        case 10:
                            msg = "Applied Process Too Low (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                case 45:
                case 46:
                    switch (CmdMMCode)
                    {
                        case 9:
                            msg = "Incorrect Loop Current Mode or Value (E)";
                            break;
                        case 11:
                            msg = "Loop Current Not Active [Device in Multidrop] (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                case 48:
                    if (CmdMMCode == 9)
                    {
                        msg = "Update In Progress (W)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                // Command 53 uses 11 and 12 for an invalid variable and an invalid unit.
                case 53:
                    switch (CmdMMCode)
                    {
                        case 11:
                            msg = "Invalid Device Variable Code (E)";
                            break;
                        case 12:
                            msg = "Invalid Units Code (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                case 65:
                    switch (CmdMMCode)
                    {
                        case 8:
                            msg = "Set To Nearest Possible Value [Up/Lo Range Pushed] (W)";
                            break;
                        case 9:
                            msg = "Lower Range Value Too High (E)";
                            break;
                        case 10:
                            msg = "Lower Range Value Too Low (E)";
                            break;
                        case 11:
                            msg = "Upper Range Value Too High (E)";
                            break;
                        case 12:
                            msg = "Upper Range Value Too Low (E)";
                            break;
                        case 13:
                            msg = "Upper/Lower Range Value Out Of Limit (E)";
                            break;
                        case 14:
                            msg = "Span Too Small [Device Accuracy Maybe Impaired] (W)";
                            break;
                        case 15:
                            msg = "Invalid Analog Ch. Code No. (E)";
                            break;
                        case 28:
                            msg = "Invalid Range Units Code (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Commands 66, 67 and 68 share codes 11, 12 and 15; only 67 and 68 define 9.
                case 66:
                    switch (CmdMMCode)
                    {
                        case 11:
                            msg = "In Multidrup Mode (E)";
                            break;
                        case 12:
                            msg = "Invalid Units Code (E)";
                            break;
                        case 15:
                            msg = "Invalid Analog Ch. Code No. (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                case 67:
                case 68:
                    switch (CmdMMCode)
                    {
                        case 9:
                            msg = "Not In Proper Analog Ch. Mode (E)";
                            break;
                        case 11:
                            msg = "In Multidrup Mode (E)";
                            break;
                        case 12:
                            msg = "Invalid Units Code (E)";
                            break;
                        case 15:
                            msg = "Invalid Analog Ch. Code No. (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Code 15 has the same text under every command from 65 to 69.
                case 69:
                    switch (CmdMMCode)
                    {
                        case 13:
                            msg = "Invalid Transfer Func. Code (E)";
                            break;
                        case 15:
                            msg = "Invalid Analog Ch. Code No. (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Command 71 reports lock failures through codes 10 and 11.
                case 71:
                    switch (CmdMMCode)
                    {
                        case 10:
                            msg = "Invalid Lock Code (E)";
                            break;
                        case 11:
                            msg = "Cannot Lock Device (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                case 72:
                    if (CmdMMCode == 9)
                    {
                        msg = "Unable to Squawk (E)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                case 75:
                    if (CmdMMCode == 9)
                    {
                        msg = "No Sub-Device Found (E)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                case 79:
                    if (CmdMMCode == 10)
                    {
                        msg = "Invalid Write Device Variable Code (E)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                // Command 82 defines 9, 10, 11, 13 and 14. Its code 14 reads "Span Too Small (W)",
                // without the accuracy note used under 35, 36 and 65.
                case 82:
                    switch (CmdMMCode)
                    {
                        case 9:
                            msg = "Applied Process Too High (E)";
                            break;
                        case 10:
                            msg = "Applied Process Too Low (E)";
                            break;
                        case 11:
                            msg = "Trim Error [Excess Correction Attempted] (E)";
                            break;
                        case 13:
                            msg = "Computation Error [Trim Value were Not Changed] (E)";
                            break;
                        case 14:
                            msg = "Span Too Small (W)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                case 106:
                    if (CmdMMCode == 8)
                    {
                        msg = "All But Running Delayed Response Flushed (W)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                // Codes 10 to 12 for command 113; code 12 reports an unsupported command number.
                case 113:
                    switch (CmdMMCode)
                    {
                        case 10:
                            msg = "Invalid Capture Mode Code (E)";
                            break;
                        case 11:
                            msg = "Invalid Slot No. (E)";
                            break;
                        case 12:
                            msg = "CmdNo. Not Supported (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;
            }

            // For a command with no case, the message ends at " => " unless device-status names
            // follow; for example, command 0 with code 8 and a zero status byte gives "0x0800 =>
            // ".
            return msg;
        }

        /// <summary>
        /// Looks up command-specific codes outside 8 to 15 and 28, such as 17 to 19, 29 and 33 to
        /// 36. It always returns text, with "Undefined" as the fallback. "DR" stands for delayed
        /// response.
        /// </summary>
        private string Get_OtherResCodeStr(byte CmdNo, byte CmdMMCode)
        {
            string msg;
            switch (CmdNo)
            {
                // Commands 22, 71 and 75 define only codes 33 to 36, the delayed-response states;
                // any other code, such as 17, gives "Undefined".
                case 22:
                case 71:
                case 75:
                    switch (CmdMMCode)
                    {
                        case 33:
                            msg = "DR Initiated (E)";
                            break;
                        case 34:
                            msg = "DR Running (E)";
                            break;
                        case 35:
                            msg = "DR Dead (E)";
                            break;
                        case 36:
                            msg = "DR Conflict (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Codes 18 and 29 for command 35 add to its codes 8 to 14 handled in Get_MMStr.
                case 35:
                    switch (CmdMMCode)
                    {
                        case 18:
                            msg = "Invalid Units Code (E)";
                            break;
                        case 29:
                            msg = "Invalid Span (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Commands 36 and 37 share a single code here, 29.
                case 36:
                case 37:
                    if (CmdMMCode == 29)
                    {
                        msg = "Invalid Span (E)";
                    }
                    else
                    {
                        msg = "Undefined";
                    }
                    break;

                case 65:
                    switch (CmdMMCode)
                    {
                        case 28:
                            msg = "Invalid Range Units Code (E)";
                            break;
                        case 29:
                            msg = "Invalid Span (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Command 79 combines variable-index and units codes with the four
                // delayed-response codes.
                case 79:
                    switch (CmdMMCode)
                    {
                        case 17:
                            msg = "Invalid Device Variable Index (E)";
                            break;
                        case 18:
                            msg = "Invalid Units Code (E)";
                            break;
                        case 33:
                            msg = "DR Initiated (E)";
                            break;
                        case 34:
                            msg = "DR Running (E)";
                            break;
                        case 35:
                            msg = "DR Dead (E)";
                            break;
                        case 36:
                            msg = "DR Conflict (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Commands 80 and 81 define 17 and 19 but not 18, unlike commands 79 and 82.
                case 80:
                case 81:
                    switch (CmdMMCode)
                    {
                        case 17:
                            msg = "Invalid Device Variable Index (E)";
                            break;
                        case 19:
                            msg = "Device Variable Index Not Allowed for the CMD (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Command 82 covers the union of commands 79 and 80: codes 17, 18, 19 and 33 to
                // 36.
                case 82:
                    switch (CmdMMCode)
                    {
                        case 17:
                            msg = "Invalid Device Variable Index (E)";
                            break;
                        case 18:
                            msg = "Invalid Units Code (E)";
                            break;
                        case 19:
                            msg = "Device Variable Index Not Allowed for the CMD (E)";
                            break;
                        case 33:
                            msg = "DR Initiated (E)";
                            break;
                        case 34:
                            msg = "DR Running (E)";
                            break;
                        case 35:
                            msg = "DR Dead (E)";
                            break;
                        case 36:
                            msg = "DR Conflict (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Commands 83, 113 and 114 share 17, 19 and 33 to 36.
                case 83:
                case 113:
                case 114:
                    switch (CmdMMCode)
                    {
                        case 17:
                            msg = "Invalid Device Variable Index (E)";
                            break;
                        case 19:
                            msg = "Device Variable Index Not Allowed for the CMD (E)";
                            break;
                        case 33:
                            msg = "DR Initiated (E)";
                            break;
                        case 34:
                            msg = "DR Running (E)";
                            break;
                        case 35:
                            msg = "DR Dead (E)";
                            break;
                        case 36:
                            msg = "DR Conflict (E)";
                            break;
                        default:
                            msg = "Undefined";
                            break;
                    }
                    break;

                // Any command without a case here, command 0 among them, gives "Undefined" for
                // every code.
                default:
                    msg = "Undefined";
                    break;
            }

            return msg;
        }

        /// <summary>
        /// Maps a unit code byte to a short unit name that subclasses show beside values. Cases are
        /// grouped by kind of quantity, not by number, so nearby codes can sit in different groups;
        /// for example, 32 gives "deg (C)" and 12 gives "kPa". Codes 250 to 253 have fixed
        /// placeholder names, and any unlisted code, such as 0 or 254, gives "Unit".
        /// </summary>
        protected string GetUnitStr(byte UnitCode)
        {
            // The initial empty string is always replaced, because every case and the default
            // assign msg, so the result is never empty.
            string msg = "";

            // Each code can appear only once, since C# rejects duplicate case labels. Before
            // adding a unit, check that its number is not already used in another group.
            switch (UnitCode)
            {
                case 32:
                    msg = "deg (C)";
                    break;
                case 33:
                    msg = "deg (F)";
                    break;
                case 34:
                    msg = "deg (R)";
                    break;
                case 35:
                    msg = "Kelvin";
                    break;

                // Pressure units, with the later codes 145 and 237 to 239 kept beside codes 1 to
                // 14.
                case 1:
                    msg = "in H2O (68F)";
                    break;
                case 2:
                    msg = "in Hg (0C)";
                    break;
                case 3:
                    msg = "ft H2O (68F)";
                    break;
                case 4:
                    msg = "mm H2O (68F)";
                    break;
                case 5:
                    msg = "mm Hg (0C)";
                    break;
                case 6:
                    msg = "psi";
                    break;
                case 7:
                    msg = "bar";
                    break;
                case 8:
                    msg = "mbar";
                    break;
                case 9:
                    msg = "g/cm2";
                    break;
                case 10:
                    msg = "kg/cm2";
                    break;
                case 11:
                    msg = "Pa";
                    break;
                case 12:
                    msg = "kPa";
                    break;
                case 13:
                    msg = "torr";
                    break;
                case 14:
                    msg = "atm";
                    break;
                case 145:
                    msg = "inH2O (60F)";
                    break;
                case 237:
                    msg = "MPa";
                    break;
                case 238:
                    msg = "in H2O (4C)";
                    break;
                case 239:
                    msg = "mm H2O (4C)";
                    break;

                // Volumetric flow, running from 15 up to the later codes 121 to 138 and 235.
                case 15:
                    msg = "ft3/min";
                    break;
                case 16:
                    msg = "gal/min";
                    break;
                case 17:
                    msg = "l/min";
                    break;
                case 18:
                    msg = "imp gal/min";
                    break;
                case 19:
                    msg = "m3/hr";
                    break;
                case 22:
                    msg = "gal/sec";
                    break;
                case 23:
                    msg = "M gal/day";
                    break;
                case 24:
                    msg = "l/sec";
                    break;
                case 25:
                    msg = "M l/day";
                    break;
                case 26:
                    msg = "ft3/sec";
                    break;
                case 27:
                    msg = "ft3/day";
                    break;
                case 28:
                    msg = "m3/sec";
                    break;
                case 29:
                    msg = "m3/day";
                    break;
                case 30:
                    msg = "imp gal/hr";
                    break;
                case 31:
                    msg = "imp gal/day";
                    break;
                case 121:
                    msg = "nml m3/hr(MKS)";
                    break;
                case 122:
                    msg = "nml l/hr(MKS)";
                    break;
                case 123:
                    msg = "std ft3/min(US)";
                    break;
                case 130:
                    msg = "ft3/hr";
                    break;
                case 131:
                    msg = "m3/min";
                    break;
                case 132:
                    msg = "bbl/sec";
                    break;
                case 133:
                    msg = "bbl/min";
                    break;
                case 134:
                    msg = "bbl/hr";
                    break;
                case 135:
                    msg = "bbl/day";
                    break;
                case 136:
                    msg = "gal/hr";
                    break;
                case 137:
                    msg = "imp gal/sec";
                    break;
                case 138:
                    msg = "l/hr";
                    break;
                case 235:
                    msg = "gal/day";
                    break;

                case 20:
                    msg = "ft/sec";
                    break;
                case 21:
                    msg = "m/sec";
                    break;
                case 114:
                    msg = "in/sec";
                    break;
                case 115:
                    msg = "in/min";
                    break;
                case 116:
                    msg = "ft/min";
                    break;
                case 120:
                    msg = "m/hr";
                    break;

                case 40:
                    msg = "gal";
                    break;
                case 41:
                    msg = "liter";
                    break;
                case 42:
                    msg = "imp gal";
                    break;
                case 43:
                    msg = "m3";
                    break;
                case 46:
                    msg = "bbl";
                    break;
                case 110:
                    msg = "bush";
                    break;
                case 111:
                    msg = "yd3";
                    break;
                case 112:
                    msg = "ft3";
                    break;
                case 113:
                    msg = "in3";
                    break;
                case 124:
                    msg = "bbl (liq)";
                    break;
                case 166:
                    msg = "nml m3(MKS)";
                    break;
                case 167:
                    msg = "nml l(MKS)";
                    break;
                case 168:
                    msg = "std ft3(US)";
                    break;
                case 236:
                    msg = "hl";
                    break;

                // Lengths, followed by the time units 50 to 53, which share this block.
                case 44:
                    msg = "ft";
                    break;
                case 45:
                    msg = "m";
                    break;
                case 47:
                    msg = "in";
                    break;
                case 48:
                    msg = "cm";
                    break;
                case 49:
                    msg = "mm";
                    break;
                case 50:
                    msg = "min";
                    break;
                case 51:
                    msg = "sec";
                    break;
                case 52:
                    msg = "hr";
                    break;
                case 53:
                    msg = "day";
                    break;

                case 60:
                    msg = "gram";
                    break;
                case 61:
                    msg = "kg";
                    break;
                case 62:
                    msg = "met ton";
                    break;
                case 63:
                    msg = "lb";
                    break;
                case 64:
                    msg = "sht ton";
                    break;
                case 65:
                    msg = "lng tons";
                    break;
                case 125:
                    msg = "ounce";
                    break;

                case 70:
                    msg = "g/sec";
                    break;
                case 71:
                    msg = "g/min";
                    break;
                case 72:
                    msg = "g/hr";
                    break;
                case 73:
                    msg = "kg/sec";
                    break;
                case 74:
                    msg = "kg/min";
                    break;
                case 75:
                    msg = "kg/hr";
                    break;
                case 76:
                    msg = "kg/day";
                    break;
                case 77:
                    msg = "met ton/min";
                    break;
                case 78:
                    msg = "met ton/hr";
                    break;
                case 79:
                    msg = "met ton/day";
                    break;
                case 80:
                    msg = "lb/sec";
                    break;
                case 81:
                    msg = "lb/min";
                    break;
                case 82:
                    msg = "lb/hr";
                    break;
                case 83:
                    msg = "lb/day";
                    break;
                case 84:
                    msg = "sht ton/min";
                    break;
                case 85:
                    msg = "sht ton/hr";
                    break;
                case 86:
                    msg = "sht ton/day";
                    break;
                case 87:
                    msg = "lng ton/hr";
                    break;
                case 88:
                    msg = "lng ton/day";
                    break;

                case 90:
                    msg = "SGU";
                    break;
                case 91:
                    msg = "g/cm3";
                    break;
                case 92:
                    msg = "kg/m3";
                    break;
                case 93:
                    msg = "lb/gal";
                    break;
                case 94:
                    msg = "lb/ft3";
                    break;
                case 95:
                    msg = "g/ml";
                    break;
                case 96:
                    msg = "kg/l";
                    break;
                case 97:
                    msg = "g/l";
                    break;
                case 98:
                    msg = "lb/in3";
                    break;
                case 99:
                    msg = "sht ton/yd3";
                    break;

                case 100:
                    msg = "deg Twad";
                    break;
                case 102:
                    msg = "deg Baum hv";
                    break;
                case 103:
                    msg = "deg Baum lt";
                    break;
                case 104:
                    msg = "deg API";
                    break;
                case 146:
                    msg = "ug/l";
                    break;
                case 147:
                    msg = "ug/m3";
                    break;

                case 54:
                    msg = "cSt";
                    break;
                case 55:
                    msg = "cpoise";
                    break;

                case 36:
                    msg = "mV";
                    break;
                case 58:
                    msg = "V";
                    break;

                case 39:
                    msg = "mA";
                    break;

                case 37:
                    msg = "Ohm";
                    break;
                case 163:
                    msg = "kOhm";
                    break;

                case 69:
                    msg = "N m";
                    break;
                case 89:
                    msg = "daTherm";
                    break;
                case 126:
                    msg = "ft lbf";
                    break;
                case 128:
                    msg = "kWh";
                    break;
                case 162:
                    msg = "Mcal";
                    break;
                case 164:
                    msg = "MJ";
                    break;
                case 165:
                    msg = "Btu";
                    break;

                case 127:
                    msg = "kW";
                    break;
                case 129:
                    msg = "hp";
                    break;

                case 140:
                    msg = "Mcal/hr";
                    break;
                case 141:
                    msg = "MJ/hr";
                    break;
                case 142:
                    msg = "Btu/hr";
                    break;

                case 117:
                    msg = "deg/sec";
                    break;
                case 118:
                    msg = "rev/sec";
                    break;
                case 119:
                    msg = "rpm";
                    break;

                case 38:
                    msg = "Hz";
                    break;

                case 56:
                    msg = "uS";
                    break;

                case 57:
                    msg = "%";
                    break;

                case 59:
                    msg = "pH";
                    break;

                case 66:
                    msg = "mS/cm";
                    break;
                case 67:
                    msg = "uS/cm";
                    break;
                case 68:
                    msg = "N";
                    break;
                case 101:
                    msg = "deg Brix";
                    break;
                case 105:
                    msg = "% sol-wt";
                    break;
                case 106:
                    msg = "% sol-vol";
                    break;
                case 107:
                    msg = "deg Ball";
                    break;
                case 108:
                    msg = "proof/vol";
                    break;
                case 109:
                    msg = "proof/mass";
                    break;
                case 139:
                    msg = "ppm";
                    break;
                case 143:
                    msg = "deg";
                    break;
                case 144:
                    msg = "rad";
                    break;
                case 148:
                    msg = "% Cs";
                    break;
                case 149:
                    msg = "vol %";
                    break;
                case 150:
                    msg = "% Stm Qual";
                    break;
                case 151:
                    msg = "ft.in16";
                    break;
                case 152:
                    msg = "ft3/lb";
                    break;
                case 153:
                    msg = "pF";
                    break;
                case 154:
                    msg = "ml/l";
                    break;
                case 155:
                    msg = "ul/l";
                    break;
                case 160:
                    msg = "% Plato";
                    break;
                case 161:
                    msg = "% LEL";
                    break;
                case 169:
                    msg = "ppb";
                    break;

                // Codes 250 to 253 name no physical unit but still get distinct text.
                case 250:
                    msg = "Not Used";
                    break;
                case 251:
                    msg = "None";
                    break;
                case 252:
                    msg = "Unknown";
                    break;
                case 253:
                    msg = "Special";
                    break;
                // Unknown codes get the generic word "Unit" rather than their number, so the code
                // itself does not appear in the displayed text.
                default:
                    msg = "Unit";
                    break;
            }

            return msg;
        }
    }
}
