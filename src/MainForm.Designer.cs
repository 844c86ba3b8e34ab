namespace VW1404C
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            this.DeviceState = new System.Windows.Forms.Label();
            this.ReConnect_Bn = new System.Windows.Forms.PictureBox();
            this.m_SerialPort = new System.IO.Ports.SerialPort(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ReConnect_Bn)).BeginInit();
            this.SuspendLayout();
            // 
            // DeviceState
            // 
            this.DeviceState.AutoSize = true;
            this.DeviceState.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeviceState.Location = new System.Drawing.Point(23, 12);
            this.DeviceState.Name = "DeviceState";
            this.DeviceState.Size = new System.Drawing.Size(90, 19);
            this.DeviceState.TabIndex = 1;
            this.DeviceState.Text = "Device: Off";
            // 
            // ReConnect_Bn
            // 
            this.ReConnect_Bn.BackColor = System.Drawing.SystemColors.Control;
            this.ReConnect_Bn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ReConnect_Bn.Image = global::VW1404C.Properties.Resources.Check;
            this.ReConnect_Bn.Location = new System.Drawing.Point(312, 185);
            this.ReConnect_Bn.Name = "ReConnect_Bn";
            this.ReConnect_Bn.Size = new System.Drawing.Size(34, 34);
            this.ReConnect_Bn.TabIndex = 2;
            this.ReConnect_Bn.TabStop = false;
            this.ReConnect_Bn.Click += new System.EventHandler(this.ReConnect_Bn_Click);
            // 
            // m_SerialPort
            // 
            this.m_SerialPort.BaudRate = 115200;
            this.m_SerialPort.ReadTimeout = 500;
            this.m_SerialPort.WriteTimeout = 500;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 231);
            this.Controls.Add(this.ReConnect_Bn);
            this.Controls.Add(this.DeviceState);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Video Wall 4K60";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ReConnect_Bn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label DeviceState;
        private System.Windows.Forms.PictureBox ReConnect_Bn;
        private System.IO.Ports.SerialPort m_SerialPort;
    }
}
