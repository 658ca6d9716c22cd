namespace IQFinder
{
    partial class IQFinderFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IQFinderFrm));
            this.lblCamNum = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.btnAssignIP = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataCam = new System.Windows.Forms.DataGridView();
            this.servername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hwAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firmware = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bootTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scope = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip = new IQFinder.Controls.IQFinderStatus();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataCam)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCamNum
            // 
            this.lblCamNum.AutoSize = true;
            this.lblCamNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCamNum.Location = new System.Drawing.Point(300, 27);
            this.lblCamNum.Name = "lblCamNum";
            this.lblCamNum.Size = new System.Drawing.Size(19, 20);
            this.lblCamNum.TabIndex = 0;
            this.lblCamNum.Text = "0";
            this.lblCamNum.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.checkedListBox1);
            this.panel1.Controls.Add(this.statusStrip);
            this.panel1.Controls.Add(this.btnAssignIP);
            this.panel1.Controls.Add(this.btnScan);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.lblCamNum);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 319);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(890, 89);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Network Adaptor(s):";
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(3, 16);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(291, 49);
            this.checkedListBox1.TabIndex = 7;
            // 
            // btnAssignIP
            // 
            this.btnAssignIP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAssignIP.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAssignIP.Location = new System.Drawing.Point(504, 16);
            this.btnAssignIP.Name = "btnAssignIP";
            this.btnAssignIP.Size = new System.Drawing.Size(104, 44);
            this.btnAssignIP.TabIndex = 4;
            this.btnAssignIP.Text = "Assign IP";
            this.btnAssignIP.UseVisualStyleBackColor = false;
            this.btnAssignIP.Click += new System.EventHandler(this.btnAssignIP_Click);
            // 
            // btnScan
            // 
            this.btnScan.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnScan.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScan.Location = new System.Drawing.Point(627, 16);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(173, 46);
            this.btnScan.TabIndex = 2;
            this.btnScan.Text = "Scan/Rescan";
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(627, 16);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(101, 40);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.dataCam);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(890, 319);
            this.panel2.TabIndex = 3;
            // 
            // dataCam
            // 
            this.dataCam.AllowUserToAddRows = false;
            this.dataCam.AllowUserToDeleteRows = false;
            this.dataCam.AllowUserToResizeColumns = false;
            this.dataCam.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataCam.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataCam.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataCam.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataCam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataCam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.servername,
            this.model,
            this.hwAddr,
            this.ipAddr,
            this.firmware,
            this.bootTime,
            this.scope});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataCam.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataCam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataCam.Location = new System.Drawing.Point(0, 0);
            this.dataCam.MultiSelect = false;
            this.dataCam.Name = "dataCam";
            this.dataCam.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataCam.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataCam.RowHeadersVisible = false;
            this.dataCam.RowHeadersWidth = 5;
            this.dataCam.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataCam.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataCam.Size = new System.Drawing.Size(890, 319);
            this.dataCam.TabIndex = 3;
            this.dataCam.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataCam_CellContentDoubleClick);
            this.dataCam.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataCam_SortCompare);
            // 
            // servername
            // 
            this.servername.HeaderText = "Camera Name";
            this.servername.Name = "servername";
            this.servername.ReadOnly = true;
            this.servername.Width = 150;
            // 
            // model
            // 
            this.model.HeaderText = "Model";
            this.model.Name = "model";
            this.model.ReadOnly = true;
            // 
            // hwAddr
            // 
            this.hwAddr.HeaderText = "Mac";
            this.hwAddr.Name = "hwAddr";
            this.hwAddr.ReadOnly = true;
            this.hwAddr.Width = 125;
            // 
            // ipAddr
            // 
            dataGridViewCellStyle5.NullValue = null;
            this.ipAddr.DefaultCellStyle = dataGridViewCellStyle5;
            this.ipAddr.HeaderText = "IP Address";
            this.ipAddr.Name = "ipAddr";
            this.ipAddr.ReadOnly = true;
            // 
            // firmware
            // 
            this.firmware.HeaderText = "Firmware";
            this.firmware.Name = "firmware";
            this.firmware.ReadOnly = true;
            this.firmware.Width = 250;
            // 
            // bootTime
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.NullValue = null;
            this.bootTime.DefaultCellStyle = dataGridViewCellStyle6;
            this.bootTime.HeaderText = "Uptime";
            this.bootTime.Name = "bootTime";
            this.bootTime.ReadOnly = true;
            this.bootTime.Width = 150;
            // 
            // scope
            // 
            this.scope.HeaderText = "scope";
            this.scope.Name = "scope";
            this.scope.ReadOnly = true;
            this.scope.Visible = false;
            this.scope.Width = 61;
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip.Location = new System.Drawing.Point(0, 67);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(890, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 5;
            this.statusStrip.Text = "iqFinderStatus1";
            // 
            // IQFinderFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(890, 408);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IQFinderFrm";
            this.Text = "IQFinder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IQFinderFrm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IQFinderFrm_FormClosed);
            this.Load += new System.EventHandler(this.IQFinderFrm_Load);
            this.Resize += new System.EventHandler(this.IQFinderFrm_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataCam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCamNum;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnAssignIP;
        private IQFinder.Controls.IQFinderStatus statusStrip;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataCam;
        private System.Windows.Forms.DataGridViewTextBoxColumn servername;
        private System.Windows.Forms.DataGridViewTextBoxColumn model;
        private System.Windows.Forms.DataGridViewTextBoxColumn hwAddr;
        private System.Windows.Forms.DataGridViewTextBoxColumn ipAddr;
        private System.Windows.Forms.DataGridViewTextBoxColumn firmware;
        private System.Windows.Forms.DataGridViewTextBoxColumn bootTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn scope;

    }
}
