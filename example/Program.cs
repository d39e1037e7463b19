/*
 * Runs a small Windows Forms window for trying replies by hand. A hex frame typed into the text
 * box is either logged as a sent frame, or decoded as a reply, logged and fed to one HARTCommand0.
 * That command's status text, colour and long address show in two bound labels. Every button
 * handler runs inside a try block that turns any exception into a message box, so a bad frame
 * never escapes the click.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HARTLIB.HART;

namespace Example
{
    /// <summary>
    /// Hosts the frame log and one HARTCommand0: type a frame in hex, then Send or Receive it.
    /// </summary>
    public class MainForm : Form
    {
        private readonly UC_listView_Lib_Modbus.UC_listView_Lib_Modbus Log = new UC_listView_Lib_Modbus.UC_listView_Lib_Modbus { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel Bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
        private readonly TextBox FrameBox = new TextBox { Width = 400 };
        private readonly Label ResponseLabel = new Label { Dock = DockStyle.Bottom };
        private readonly Label AddressLabel = new Label { Dock = DockStyle.Bottom };
        /// <summary>
        /// This is created from the first received frame and reused for every later one, so its
        /// bindings and its PropertyChanged handler are added only once.
        /// </summary>
        private HARTCommand0 Command0;
        /// <summary>
        /// These are running row numbers, and the pre-increment makes the first sent row and the
        /// first received row number 1.
        /// </summary>
        private long SendNo, ReceNo;

        public MainForm()
        {
            Text = "HART frame log";
            ClientSize = new System.Drawing.Size(844, 360);
            // The list is added first, so it fills what the bar and the labels leave.
            Controls.AddRange(new Control[] { Log, Bar, ResponseLabel, AddressLabel });
            Bar.Controls.Add(FrameBox);
            AddButton("Send", () =>
            {
                byte[] Frame = ReadFrame();
                Log.AddSendListViewItem(++SendNo, Frame);
            });
            AddButton("Receive", Receive);
            AddButton("Save TX", () => Log.saveListViewItems(UC_listView_Lib_Modbus.UC_listView_Lib_Modbus.eBlock.Send));
            AddButton("Save RX", () => Log.saveListViewItems(UC_listView_Lib_Modbus.UC_listView_Lib_Modbus.eBlock.Receive));
            // Code 3 empties both lists. The tests show that code 1 empties only the sent list and
            // code 2 only the received list.
            AddButton("Clear", () => Log.ClearListViewItems(3));
        }

        /// <summary>
        /// Adds a button to the bar. Any exception from Click, such as a hex parse error or a frame
        /// cut short, is shown as its message and goes no further.
        /// </summary>
        private void AddButton(string Caption, Action Click)
        {
            var Button = new Button { Text = Caption };
            Button.Click += (s, e) =>
            {
                try
                {
                    Click();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            };
            Bar.Controls.Add(Button);
        }

        private byte[] ReadFrame()
        {
            string Typed = FrameBox.Text.Trim();
            if (Typed.Length == 0) throw new FormatException("Type a frame in hex, such as FF FF 06 80 ...");
            // Tokens are split on spaces only, and each is read as base 16. A token such as "100"
            // overflows a byte and "G1" is not hex, and both throw out to the button's message
            // box.
            return Typed.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(h => Convert.ToByte(h, 16)).ToArray();
        }

        private void Receive()
        {
            byte[] Frame = ReadFrame();
            // The packet is read first, so a frame cut short is refused before it is logged.
            var Packet = new HARTPacket(Frame);
            // The row is marked as an error when bit 7 of the first response byte is set, as with
            // 0x90 in a framing-error reply.
            Log.AddReceListViewItem(++ReceNo, Frame, (Packet.Response1 & 0x80) != 0);
            if (Command0 == null)
            {
                Command0 = new HARTCommand0(Packet);
                ResponseLabel.DataBindings.Add("Text", Command0, "ResponseMessage");
                ResponseLabel.DataBindings.Add("ForeColor", Command0, "ResponseColor");
                AddressLabel.DataBindings.Add("Text", Command0, "LongAddressString");
                // Mono's simple binding does not listen to PropertyChanged, so the labels re-read
                // their bound values on each notification.
                Command0.PropertyChanged += (s, e) =>
                {
                    foreach (Binding Bound in ResponseLabel.DataBindings.Cast<Binding>().Concat(AddressLabel.DataBindings.Cast<Binding>()))
                    {
                        Bound.ReadValue();
                    }
                };
            }
            // SynchronizationContext.Current is the UI thread's context here, so the command can
            // post its property changes back to this thread.
            Command0.UpdateData(Frame, SynchronizationContext.Current);
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
