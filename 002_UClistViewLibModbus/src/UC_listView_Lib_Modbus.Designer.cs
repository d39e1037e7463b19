namespace UC_listView_Lib_Modbus
{
    partial class UC_listView_Lib_Modbus
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.listView_Send = new System.Windows.Forms.ListView();
            this.columnHeader40 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.listView_Rece = new System.Windows.Forms.ListView();
            this.columnHeader41 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView_Send
            // 
            this.listView_Send.BackColor = System.Drawing.Color.Gainsboro;
            this.listView_Send.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader40,
            this.columnHeader1,
            this.columnHeader2});
            this.listView_Send.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView_Send.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listView_Send.FullRowSelect = true;
            this.listView_Send.GridLines = true;
            this.listView_Send.HideSelection = false;
            this.listView_Send.Location = new System.Drawing.Point(0, 0);
            this.listView_Send.Name = "listView_Send";
            this.listView_Send.ShowItemToolTips = true;
            this.listView_Send.Size = new System.Drawing.Size(844, 116);
            this.listView_Send.TabIndex = 4;
            this.listView_Send.UseCompatibleStateImageBehavior = false;
            this.listView_Send.View = System.Windows.Forms.View.Details;
            this.listView_Send.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_Send_MouseDoubleClick);
            // 
            // columnHeader40
            // 
            this.columnHeader40.Text = "No.";
            this.columnHeader40.Width = 36;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Time    (TX)";
            this.columnHeader1.Width = 76;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Payload";
            this.columnHeader2.Width = 705;
            // 
            // listView_Rece
            // 
            this.listView_Rece.BackColor = System.Drawing.Color.Gainsboro;
            this.listView_Rece.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader41,
            this.columnHeader19,
            this.columnHeader3});
            this.listView_Rece.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView_Rece.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listView_Rece.FullRowSelect = true;
            this.listView_Rece.GridLines = true;
            this.listView_Rece.HideSelection = false;
            this.listView_Rece.Location = new System.Drawing.Point(0, 116);
            this.listView_Rece.Name = "listView_Rece";
            this.listView_Rece.ShowItemToolTips = true;
            this.listView_Rece.Size = new System.Drawing.Size(844, 116);
            this.listView_Rece.TabIndex = 5;
            this.listView_Rece.UseCompatibleStateImageBehavior = false;
            this.listView_Rece.View = System.Windows.Forms.View.Details;
            this.listView_Rece.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_Rece_MouseDoubleClick);
            // 
            // columnHeader41
            // 
            this.columnHeader41.Text = "No.";
            this.columnHeader41.Width = 37;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "Time    (RX)";
            this.columnHeader19.Width = 76;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Payload";
            this.columnHeader3.Width = 705;
            // 
            // UC_listView_Lib_Modbus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView_Send);
            this.Controls.Add(this.listView_Rece);
            this.Name = "UC_listView_Lib_Modbus";
            this.Size = new System.Drawing.Size(844, 232);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView_Send;
        private System.Windows.Forms.ColumnHeader columnHeader40;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView listView_Rece;
        private System.Windows.Forms.ColumnHeader columnHeader41;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
