/*
 * Keeps two logs of byte messages, one for sent frames and one for received frames, each shown as
 * a details ListView with index, timestamp and hex payload columns. The add methods turn a byte
 * array into space-separated hex pairs, stamp it with either a caller-given time or the current
 * time, append the row and scroll to it. Each list is wiped whenever it grows past 1000 rows.
 * Received rows flagged as errors are painted white on maroon and may have no payload.
 * saveListViewItems writes one list to a tab-separated text file through a save dialog, and
 * double-clicking a row copies its payload to the clipboard. Every method touches the ListView
 * controls directly, so calls belong on the thread that created this control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace UC_listView_Lib_Modbus
{
    public partial class UC_listView_Lib_Modbus : UserControl
    {
        public UC_listView_Lib_Modbus()
        {
            // Builds listView_Send and listView_Rece and hooks up their double-click handlers;
            // every other method assumes both lists exist.
            InitializeComponent();
        }

        #region Send / Receive
        /*-----------------------------------------------------------------------------------------------------------------------------------------------------------*/
        public void AddSendListViewItem(long index, byte[] bArrMsg)
        {
            // A null message is dropped silently. An empty array still adds a row, because
            // BitConverter.ToString returns an empty string for it.
            if (bArrMsg == null)
            {
                return;
            }
            // The size check runs before the add, so a list can hold 1001 rows. On the next add
            // the count of 1001 exceeds 1000, the list is cleared, and it ends with just the new
            // row.
            CheckListViewItemsMaxCount(listView_Send, 1000);
            System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(index.ToString());
            // Uses a 24-hour clock with milliseconds after a colon, for example 14:05:09:042.
            listViewItem.SubItems.Add(string.Format("{0:HH:mm:ss:fff}", DateTime.Now));

            // BitConverter gives "01-03-00"; the replace turns it into "01 03 00", which is stored
            // as a single payload subitem.
            string strData = BitConverter.ToString(bArrMsg).Replace("-", " ");
            listViewItem.SubItems.Add(strData);

            listView_Send.Items.Add(listViewItem);
            // Scrolling to the last index keeps the newest row on screen as the log grows.
            listView_Send.EnsureVisible(listView_Send.Items.Count - 1);
        }
        /// <summary>
        /// Same as the overload above, except that the caller supplies the timestamp, so the row
        /// shows when the frame was captured rather than when it was displayed.
        /// </summary>
        public void AddSendListViewItem(DateTime time, long index, byte[] bArrMsg)
        {
            if (bArrMsg == null)
            {
                return;
            }
            CheckListViewItemsMaxCount(listView_Send, 1000);
            ListViewItem listViewItem = new ListViewItem(index.ToString());
            listViewItem.SubItems.Add(string.Format("{0:HH:mm:ss:fff}", time));

            string strData = BitConverter.ToString(bArrMsg).Replace("-", " ");
            listViewItem.SubItems.Add(strData);

            listView_Send.Items.Add(listViewItem);
            listView_Send.EnsureVisible(listView_Send.Items.Count - 1);
        }
        public void AddReceListViewItem(long index, byte[] bArrMsg, bool ErrFlag)
        {
            // A row is skipped only when there is no data and no error. A null message with
            // ErrFlag set still adds a row with just the index and time, and no payload subitem.
            if ((bArrMsg == null) && (!ErrFlag))
            {
                return;
            }
            CheckListViewItemsMaxCount(listView_Rece, 1000);
            System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(index.ToString());
            listViewItem.SubItems.Add(string.Format("{0:HH:mm:ss:fff}", DateTime.Now));

            if (bArrMsg != null)
            {
                string strData = BitConverter.ToString(bArrMsg).Replace("-", " ");
                listViewItem.SubItems.Add(strData);
            }
            if (ErrFlag)
            {
                // Error rows are marked by colour alone; the text columns have the same layout as
                // normal rows.
                listViewItem.ForeColor = Color.White;
                listViewItem.BackColor = Color.Maroon;
            }
            listView_Rece.Items.Add(listViewItem);
            listView_Rece.EnsureVisible(listView_Rece.Items.Count - 1);
        }
        public void AddReceListViewItem(DateTime time, long index, byte[] bArrMsg, bool ErrFlag)
        {
            if ((bArrMsg == null) && (!ErrFlag))
            {
                return;
            }
            CheckListViewItemsMaxCount(listView_Rece, 1000);
            ListViewItem listViewItem = new ListViewItem(index.ToString());
            listViewItem.SubItems.Add(string.Format("{0:HH:mm:ss:fff}", time));

            if (bArrMsg != null)
            {
                string strData = BitConverter.ToString(bArrMsg).Replace("-", " ");
                listViewItem.SubItems.Add(strData);
            }
            if (ErrFlag)
            {
                listViewItem.ForeColor = Color.White;
                listViewItem.BackColor = Color.Maroon;
            }
            listView_Rece.Items.Add(listViewItem);
            listView_Rece.EnsureVisible(listView_Rece.Items.Count - 1);
        }
        /// <summary>
        /// Overload without an error flag: a null message is dropped, and the row is never
        /// coloured.
        /// </summary>
        public void AddReceListViewItem(long index, byte[] bArrMsg)
        {
            if (bArrMsg == null)
            {
                return;
            }
            CheckListViewItemsMaxCount(listView_Rece, 1000);
            ListViewItem listViewItem = new ListViewItem(index.ToString());
            listViewItem.SubItems.Add(string.Format("{0:HH:mm:ss:fff}", DateTime.Now));

            if (bArrMsg != null)
            {
                string strData = BitConverter.ToString(bArrMsg).Replace("-", " ");
                listViewItem.SubItems.Add(strData);
            }
            listView_Rece.Items.Add(listViewItem);
            listView_Rece.EnsureVisible(listView_Rece.Items.Count - 1);
        }
        /// <summary>
        /// Mode 1 clears the sent list, 2 clears the received list, 3 clears both; any other value
        /// does nothing.
        /// </summary>
        public void ClearListViewItems(int mode)
        {
            switch (mode)
            {
                case 1:
                    if (listView_Send.Items.Count > 0)
                    {
                        listView_Send.Items.Clear();
                    }
                    break;
                case 2:
                    if (listView_Rece.Items.Count > 0)
                    {
                        listView_Rece.Items.Clear();
                    }
                    break;
                case 3:
                    if (listView_Send.Items.Count > 0)
                    {
                        listView_Send.Items.Clear();
                    }
                    if (listView_Rece.Items.Count > 0)
                    {
                        listView_Rece.Items.Clear();
                    }
                    break;
            }
        }
        /// <summary>
        /// Clears the whole list rather than trimming the oldest rows, so the earlier history is
        /// lost at once.
        /// </summary>
        private void CheckListViewItemsMaxCount(System.Windows.Forms.ListView listView, uint max)
        {
            if (listView.Items.Count > max)
            {
                listView.Items.Clear();
            }
        }
        public enum eBlock
        {
            Send,
            Receive
        }
        /// <summary>
        /// The savers return a bool, but it is ignored here, so the caller cannot tell whether a
        /// file was written.
        /// </summary>
        public void saveListViewItems(eBlock block)
        {
            switch (block)
            {
                case eBlock.Send:
                    save_Block_TX();
                    break;
                case eBlock.Receive:
                    save_Block_RX();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the row count of the chosen list, or -1 for a value outside the enum such as
        /// (eBlock)5.
        /// </summary>
        public int getListViewCount(eBlock block)
        {
            switch (block)
            {
                case eBlock.Send:
                    return listView_Send.Items.Count;
                case eBlock.Receive:
                    return listView_Rece.Items.Count;
                default:
                    break;
            }
            return -1;
        }
        /// <summary>
        /// Returns false only when the list is empty. It returns true once the dialog has been
        /// shown, even if the user cancels it.
        /// </summary>
        private bool save_Block_TX()
        {
            if (listView_Send.Items.Count > 0)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "text files (*.txt)|*.txt";
                // The suggested name ends in a 14-digit local timestamp down to the second, so
                // names from repeated saves normally differ.
                saveFileDialog.FileName = "Send Data_" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
                saveFileDialog.DefaultExt = "txt";
                saveFileDialog.AddExtension = true;
                saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // With this constructor an existing file at the chosen path is overwritten,
                    // not appended to.
                    StreamWriter sw = new StreamWriter(saveFileDialog.FileName);
                    sw.WriteLine("No.\tTime\t\tPayload");
                    for (int i = 0; i < listView_Send.Items.Count; i++)
                    {
                        string strData = "";
                        for (int j = 0; j < listView_Send.Items[i].SubItems.Count; j++)
                        {
                            // Index and time are each followed by a tab and the payload by a
                            // space, giving lines such as "5\t14:05:09:042\t01 03 00 " under the
                            // header row.
                            if (j == 0 || j == 1)
                            {
                                strData = strData + listView_Send.Items[i].SubItems[j].Text + "\t";
                            }
                            else
                            {
                                strData = strData + listView_Send.Items[i].SubItems[j].Text + " ";
                            }
                        }
                        sw.WriteLine(strData);
                    }
                    sw.Close();
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Mirrors save_Block_TX for the received list. An error row without a payload is written
        /// as its index and time only.
        /// </summary>
        private bool save_Block_RX()
        {
            if (listView_Rece.Items.Count > 0)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "text files (*.txt)|*.txt";
                saveFileDialog.FileName = "Receive Data_" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
                saveFileDialog.DefaultExt = "txt";
                saveFileDialog.AddExtension = true;
                saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    StreamWriter sw = new StreamWriter(saveFileDialog.FileName);
                    sw.WriteLine("No.\tTime\t\tPayload");
                    for (int i = 0; i < listView_Rece.Items.Count; i++)
                    {
                        string strData = "";
                        for (int j = 0; j < listView_Rece.Items[i].SubItems.Count; j++)
                        {
                            if (j == 0 || j == 1)
                            {
                                strData = strData + listView_Rece.Items[i].SubItems[j].Text + "\t";
                            }
                            else
                            {
                                strData = strData + listView_Rece.Items[i].SubItems[j].Text + " ";
                            }
                        }
                        sw.WriteLine(strData);
                    }
                    sw.Close();
                }
                return true;
            }
            return false;
        }
        #endregion
        
        /// <summary>
        /// Reads the first selected row and joins every subitem from index 2 onward, which is only
        /// the payload column for rows built by the add methods.
        /// </summary>
        private void listView_Send_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView_Send.SelectedItems.Count > 0)
            {
                try
                {
                    int items_cnt = listView_Send.SelectedItems[0].SubItems.Count;
                    String idx = listView_Send.SelectedItems[0].SubItems[0].Text;
                    string payload = "";
                    for (int i = 2; i < items_cnt; i++)
                    {
                        payload = payload + listView_Send.SelectedItems[0].SubItems[i].Text + " ";
                    }
                    // For an error row with no payload, the text is empty, so Clipboard.SetText
                    // throws. The catch below then shows the exception message instead of the tip.
                    Clipboard.SetText(payload);
                    MessageBox.Show("No.TX --> " + idx + Environment.NewLine + "Data --> " + payload, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same as the send handler but for the received list, and the message box is labelled
        /// "No.RX".
        /// </summary>
        private void listView_Rece_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView_Rece.SelectedItems.Count > 0)
            {
                try
                {
                    int items_cnt = listView_Rece.SelectedItems[0].SubItems.Count;
                    String idx = listView_Rece.SelectedItems[0].SubItems[0].Text;
                    string payload = "";
                    for (int i = 2; i < items_cnt; i++)
                    {
                        payload = payload + listView_Rece.SelectedItems[0].SubItems[i].Text + " ";
                    }
                    Clipboard.SetText(payload);
                    MessageBox.Show("No.RX --> " + idx + Environment.NewLine + "Data --> " + payload, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
