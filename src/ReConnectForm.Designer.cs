namespace VW1404C
{
    partial class ReConnectForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.IPAddress_Connect = new IPAddressControlLib.IPAddressControl();
            this.EthernetText = new System.Windows.Forms.Label();
            this.ComSel = new System.Windows.Forms.ComboBox();
            this.ComText = new System.Windows.Forms.Label();
            this.Net_Connect = new System.Windows.Forms.RadioButton();
            this.RS232_Connect = new System.Windows.Forms.RadioButton();
            this.Connect_Bn = new System.Windows.Forms.PictureBox();
            this.radioButton_DHCP = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.Connect_Bn)).BeginInit();
            this.SuspendLayout();
            // 
            // IPAddress_Connect
            // 
            this.IPAddress_Connect.AllowInternalTab = false;
            this.IPAddress_Connect.AutoHeight = true;
            this.IPAddress_Connect.BackColor = System.Drawing.SystemColors.Window;
            this.IPAddress_Connect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPAddress_Connect.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.IPAddress_Connect.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IPAddress_Connect.ForeColor = System.Drawing.Color.Black;
            this.IPAddress_Connect.Location = new System.Drawing.Point(56, 114);
            this.IPAddress_Connect.MinimumSize = new System.Drawing.Size(87, 23);
            this.IPAddress_Connect.Name = "IPAddress_Connect";
            this.IPAddress_Connect.ReadOnly = false;
            this.IPAddress_Connect.Size = new System.Drawing.Size(181, 23);
            this.IPAddress_Connect.TabIndex = 13;
            this.IPAddress_Connect.Text = "192.168.1.223";
            // 
            // EthernetText
            // 
            this.EthernetText.AutoSize = true;
            this.EthernetText.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EthernetText.Location = new System.Drawing.Point(25, 114);
            this.EthernetText.Name = "EthernetText";
            this.EthernetText.Size = new System.Drawing.Size(25, 19);
            this.EthernetText.TabIndex = 12;
            this.EthernetText.Text = "IP:";
            // 
            // ComSel
            // 
            this.ComSel.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComSel.FormattingEnabled = true;
            this.ComSel.Location = new System.Drawing.Point(103, 40);
            this.ComSel.Name = "ComSel";
            this.ComSel.Size = new System.Drawing.Size(85, 23);
            this.ComSel.TabIndex = 11;
            // 
            // ComText
            // 
            this.ComText.AutoSize = true;
            this.ComText.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComText.Location = new System.Drawing.Point(25, 39);
            this.ComText.Name = "ComText";
            this.ComText.Size = new System.Drawing.Size(72, 19);
            this.ComText.TabIndex = 10;
            this.ComText.Text = "Com Port:";
            // 
            // Net_Connect
            // 
            this.Net_Connect.AutoSize = true;
            this.Net_Connect.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Net_Connect.Location = new System.Drawing.Point(12, 80);
            this.Net_Connect.Name = "Net_Connect";
            this.Net_Connect.Size = new System.Drawing.Size(82, 23);
            this.Net_Connect.TabIndex = 9;
            this.Net_Connect.Text = "Ethernet";
            this.Net_Connect.UseVisualStyleBackColor = true;
            this.Net_Connect.Click += new System.EventHandler(this.ConnectChange_Click);
            // 
            // RS232_Connect
            // 
            this.RS232_Connect.AutoSize = true;
            this.RS232_Connect.Checked = true;
            this.RS232_Connect.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RS232_Connect.Location = new System.Drawing.Point(12, 12);
            this.RS232_Connect.Name = "RS232_Connect";
            this.RS232_Connect.Size = new System.Drawing.Size(53, 23);
            this.RS232_Connect.TabIndex = 8;
            this.RS232_Connect.TabStop = true;
            this.RS232_Connect.Text = "USB";
            this.RS232_Connect.UseVisualStyleBackColor = true;
            this.RS232_Connect.Click += new System.EventHandler(this.ConnectChange_Click);
            // 
            // Connect_Bn
            // 
            this.Connect_Bn.BackColor = System.Drawing.SystemColors.Control;
            this.Connect_Bn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Connect_Bn.Image = global::VW1404C.Properties.Resources.Check;
            this.Connect_Bn.Location = new System.Drawing.Point(312, 185);
            this.Connect_Bn.Name = "Connect_Bn";
            this.Connect_Bn.Size = new System.Drawing.Size(34, 34);
            this.Connect_Bn.TabIndex = 14;
            this.Connect_Bn.TabStop = false;
            this.Connect_Bn.Click += new System.EventHandler(this.Connect_Bn_Click);
            // 
            // radioButton_DHCP
            // 
            this.radioButton_DHCP.AutoSize = true;
            this.radioButton_DHCP.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_DHCP.Location = new System.Drawing.Point(12, 176);
            this.radioButton_DHCP.Name = "radioButton_DHCP";
            this.radioButton_DHCP.Size = new System.Drawing.Size(64, 23);
            this.radioButton_DHCP.TabIndex = 16;
            this.radioButton_DHCP.Text = "DHCP";
            this.radioButton_DHCP.UseVisualStyleBackColor = true;
            this.radioButton_DHCP.Visible = false;
            this.radioButton_DHCP.Click += new System.EventHandler(this.ConnectChange_Click);
            // 
            // ReConnectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 231);
            this.Controls.Add(this.radioButton_DHCP);
            this.Controls.Add(this.Connect_Bn);
            this.Controls.Add(this.IPAddress_Connect);
            this.Controls.Add(this.EthernetText);
            this.Controls.Add(this.ComSel);
            this.Controls.Add(this.ComText);
            this.Controls.Add(this.Net_Connect);
            this.Controls.Add(this.RS232_Connect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ReConnectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ReConnectForm";
            this.Load += new System.EventHandler(this.ReConnectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Connect_Bn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox Connect_Bn;
        private IPAddressControlLib.IPAddressControl IPAddress_Connect;
        private System.Windows.Forms.Label EthernetText;
        private System.Windows.Forms.ComboBox ComSel;
        private System.Windows.Forms.Label ComText;
        private System.Windows.Forms.RadioButton Net_Connect;
        private System.Windows.Forms.RadioButton RS232_Connect;
        private System.Windows.Forms.RadioButton radioButton_DHCP;
    }
}
