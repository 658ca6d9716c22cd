namespace IQFinder.utilities
{
    partial class NetworkFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblNetCamIP = new System.Windows.Forms.Label();
            this.lblNetCamMask = new System.Windows.Forms.Label();
            this.lblNetCamGate = new System.Windows.Forms.Label();
            this.txtNetCamMac = new System.Windows.Forms.TextBox();
            this.txtNetCamMask = new System.Windows.Forms.TextBox();
            this.txtNetCamGate = new System.Windows.Forms.TextBox();
            this.btnNetCamSubmit = new System.Windows.Forms.Button();
            this.lblNetCamDHCP = new System.Windows.Forms.Label();
            this.pnldhcp = new System.Windows.Forms.Panel();
            this.radiodhcpDisable = new System.Windows.Forms.RadioButton();
            this.radiodhcpEnable = new System.Windows.Forms.RadioButton();
            this.lblNetCamMac = new System.Windows.Forms.Label();
            this.txtNetCamIP = new System.Windows.Forms.TextBox();
            this.lblNetCamUserName = new System.Windows.Forms.Label();
            this.lblNetCamPassword = new System.Windows.Forms.Label();
            this.txtNetCamUserName = new System.Windows.Forms.TextBox();
            this.txtNetCamPassword = new System.Windows.Forms.TextBox();
            this.lblNetCamResult = new System.Windows.Forms.Label();
            this.pnldhcp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNetCamIP
            // 
            this.lblNetCamIP.AutoSize = true;
            this.lblNetCamIP.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetCamIP.Location = new System.Drawing.Point(7, 152);
            this.lblNetCamIP.Name = "lblNetCamIP";
            this.lblNetCamIP.Size = new System.Drawing.Size(71, 14);
            this.lblNetCamIP.TabIndex = 12;
            this.lblNetCamIP.Text = "IP Address:";
            // 
            // lblNetCamMask
            // 
            this.lblNetCamMask.AutoSize = true;
            this.lblNetCamMask.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetCamMask.Location = new System.Drawing.Point(36, 194);
            this.lblNetCamMask.Name = "lblNetCamMask";
            this.lblNetCamMask.Size = new System.Drawing.Size(40, 14);
            this.lblNetCamMask.TabIndex = 400;
            this.lblNetCamMask.Text = "Mask:";
            // 
            // lblNetCamGate
            // 
            this.lblNetCamGate.AutoSize = true;
            this.lblNetCamGate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetCamGate.Location = new System.Drawing.Point(21, 232);
            this.lblNetCamGate.Name = "lblNetCamGate";
            this.lblNetCamGate.Size = new System.Drawing.Size(57, 14);
            this.lblNetCamGate.TabIndex = 500;
            this.lblNetCamGate.Text = "Gateway:";
            // 
            // txtNetCamMac
            // 
            this.txtNetCamMac.Enabled = false;
            this.txtNetCamMac.Location = new System.Drawing.Point(91, 109);
            this.txtNetCamMac.Name = "txtNetCamMac";
            this.txtNetCamMac.Size = new System.Drawing.Size(182, 20);
            this.txtNetCamMac.TabIndex = 300;
            // 
            // txtNetCamMask
            // 
            this.txtNetCamMask.Location = new System.Drawing.Point(91, 191);
            this.txtNetCamMask.Name = "txtNetCamMask";
            this.txtNetCamMask.Size = new System.Drawing.Size(182, 20);
            this.txtNetCamMask.TabIndex = 1;
            // 
            // txtNetCamGate
            // 
            this.txtNetCamGate.Location = new System.Drawing.Point(91, 232);
            this.txtNetCamGate.Name = "txtNetCamGate";
            this.txtNetCamGate.Size = new System.Drawing.Size(182, 20);
            this.txtNetCamGate.TabIndex = 2;
            // 
            // btnNetCamSubmit
            // 
            this.btnNetCamSubmit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNetCamSubmit.Location = new System.Drawing.Point(91, 306);
            this.btnNetCamSubmit.Name = "btnNetCamSubmit";
            this.btnNetCamSubmit.Size = new System.Drawing.Size(116, 29);
            this.btnNetCamSubmit.TabIndex = 5;
            this.btnNetCamSubmit.Text = "Submit";
            this.btnNetCamSubmit.UseVisualStyleBackColor = true;
            this.btnNetCamSubmit.Click += new System.EventHandler(this.btnNetCamSubmit_Click);
            // 
            // lblNetCamDHCP
            // 
            this.lblNetCamDHCP.AutoSize = true;
            this.lblNetCamDHCP.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetCamDHCP.Location = new System.Drawing.Point(37, 270);
            this.lblNetCamDHCP.Name = "lblNetCamDHCP";
            this.lblNetCamDHCP.Size = new System.Drawing.Size(39, 14);
            this.lblNetCamDHCP.TabIndex = 9;
            this.lblNetCamDHCP.Text = "DHCP:";
            // 
            // pnldhcp
            // 
            this.pnldhcp.Controls.Add(this.radiodhcpDisable);
            this.pnldhcp.Controls.Add(this.radiodhcpEnable);
            this.pnldhcp.Location = new System.Drawing.Point(93, 261);
            this.pnldhcp.Name = "pnldhcp";
            this.pnldhcp.Size = new System.Drawing.Size(177, 29);
            this.pnldhcp.TabIndex = 10;
            // 
            // radiodhcpDisable
            // 
            this.radiodhcpDisable.AutoSize = true;
            this.radiodhcpDisable.Location = new System.Drawing.Point(107, 6);
            this.radiodhcpDisable.Name = "radiodhcpDisable";
            this.radiodhcpDisable.Size = new System.Drawing.Size(60, 17);
            this.radiodhcpDisable.TabIndex = 4;
            this.radiodhcpDisable.TabStop = true;
            this.radiodhcpDisable.Text = "Disable";
            this.radiodhcpDisable.UseVisualStyleBackColor = true;
            this.radiodhcpDisable.CheckedChanged += new System.EventHandler(this.radiodhcpDisable_CheckedChanged);
            this.radiodhcpDisable.Click += new System.EventHandler(this.radiodhcpDisable_Click);
            // 
            // radiodhcpEnable
            // 
            this.radiodhcpEnable.AutoSize = true;
            this.radiodhcpEnable.Location = new System.Drawing.Point(4, 6);
            this.radiodhcpEnable.Name = "radiodhcpEnable";
            this.radiodhcpEnable.Size = new System.Drawing.Size(58, 17);
            this.radiodhcpEnable.TabIndex = 3;
            this.radiodhcpEnable.TabStop = true;
            this.radiodhcpEnable.Text = "Enable";
            this.radiodhcpEnable.UseVisualStyleBackColor = true;
            this.radiodhcpEnable.Click += new System.EventHandler(this.radiodhcpEnable_Click);
            // 
            // lblNetCamMac
            // 
            this.lblNetCamMac.AutoSize = true;
            this.lblNetCamMac.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetCamMac.Location = new System.Drawing.Point(40, 112);
            this.lblNetCamMac.Name = "lblNetCamMac";
            this.lblNetCamMac.Size = new System.Drawing.Size(36, 14);
            this.lblNetCamMac.TabIndex = 11;
            this.lblNetCamMac.Text = "MAC:";
            // 
            // txtNetCamIP
            // 
            this.txtNetCamIP.Location = new System.Drawing.Point(91, 149);
            this.txtNetCamIP.Name = "txtNetCamIP";
            this.txtNetCamIP.Size = new System.Drawing.Size(182, 20);
            this.txtNetCamIP.TabIndex = 0;
            // 
            // lblNetCamUserName
            // 
            this.lblNetCamUserName.AutoSize = true;
            this.lblNetCamUserName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetCamUserName.Location = new System.Drawing.Point(8, 26);
            this.lblNetCamUserName.Name = "lblNetCamUserName";
            this.lblNetCamUserName.Size = new System.Drawing.Size(70, 14);
            this.lblNetCamUserName.TabIndex = 13;
            this.lblNetCamUserName.Text = "User Name:";
            // 
            // lblNetCamPassword
            // 
            this.lblNetCamPassword.AutoSize = true;
            this.lblNetCamPassword.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetCamPassword.Location = new System.Drawing.Point(12, 66);
            this.lblNetCamPassword.Name = "lblNetCamPassword";
            this.lblNetCamPassword.Size = new System.Drawing.Size(66, 14);
            this.lblNetCamPassword.TabIndex = 14;
            this.lblNetCamPassword.Text = "Password:";
            // 
            // txtNetCamUserName
            // 
            this.txtNetCamUserName.Enabled = false;
            this.txtNetCamUserName.Location = new System.Drawing.Point(91, 23);
            this.txtNetCamUserName.Name = "txtNetCamUserName";
            this.txtNetCamUserName.Size = new System.Drawing.Size(182, 20);
            this.txtNetCamUserName.TabIndex = 15;
            // 
            // txtNetCamPassword
            // 
            this.txtNetCamPassword.Location = new System.Drawing.Point(91, 63);
            this.txtNetCamPassword.Name = "txtNetCamPassword";
            this.txtNetCamPassword.PasswordChar = '*';
            this.txtNetCamPassword.Size = new System.Drawing.Size(182, 20);
            this.txtNetCamPassword.TabIndex = 6;
            // 
            // lblNetCamResult
            // 
            this.lblNetCamResult.AutoSize = true;
            this.lblNetCamResult.Location = new System.Drawing.Point(37, 342);
            this.lblNetCamResult.Name = "lblNetCamResult";
            this.lblNetCamResult.Size = new System.Drawing.Size(35, 13);
            this.lblNetCamResult.TabIndex = 17;
            this.lblNetCamResult.Text = "label1";
            // 
            // NetworkFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(294, 375);
            this.Controls.Add(this.lblNetCamResult);
            this.Controls.Add(this.txtNetCamPassword);
            this.Controls.Add(this.txtNetCamUserName);
            this.Controls.Add(this.lblNetCamPassword);
            this.Controls.Add(this.lblNetCamUserName);
            this.Controls.Add(this.txtNetCamIP);
            this.Controls.Add(this.lblNetCamMac);
            this.Controls.Add(this.pnldhcp);
            this.Controls.Add(this.lblNetCamDHCP);
            this.Controls.Add(this.btnNetCamSubmit);
            this.Controls.Add(this.txtNetCamGate);
            this.Controls.Add(this.txtNetCamMask);
            this.Controls.Add(this.txtNetCamMac);
            this.Controls.Add(this.lblNetCamGate);
            this.Controls.Add(this.lblNetCamMask);
            this.Controls.Add(this.lblNetCamIP);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkFrm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Assign IP";
            this.Load += new System.EventHandler(this.NetworkFrm_Load);
            this.pnldhcp.ResumeLayout(false);
            this.pnldhcp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
       
        #endregion

        // These are some of the class attributes used in this form.
        private System.Windows.Forms.Label lblNetCamIP;
        private System.Windows.Forms.Label lblNetCamMask;
        private System.Windows.Forms.Label lblNetCamGate;
        private System.Windows.Forms.TextBox txtNetCamMac;
        private System.Windows.Forms.TextBox txtNetCamMask;
        private System.Windows.Forms.TextBox txtNetCamGate;
        private System.Windows.Forms.Button btnNetCamSubmit;
        private System.Windows.Forms.Label lblNetCamDHCP;
        private System.Windows.Forms.Panel pnldhcp;
        private System.Windows.Forms.RadioButton radiodhcpDisable;
        private System.Windows.Forms.RadioButton radiodhcpEnable;
        private System.Windows.Forms.Label lblNetCamMac;
        private System.Windows.Forms.TextBox txtNetCamIP;
        private System.Windows.Forms.Label lblNetCamUserName;
        private System.Windows.Forms.Label lblNetCamPassword;
        private System.Windows.Forms.TextBox txtNetCamUserName;
        private System.Windows.Forms.TextBox txtNetCamPassword;
        private System.Windows.Forms.Label lblNetCamResult;
        private string dhcp;
        private string setoids;
    }
}
