namespace VW1404C
{
    partial class SP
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
            this.SP_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // SP_Timer
            // 
            this.SP_Timer.Interval = 5000;
            this.SP_Timer.Tick += new System.EventHandler(this.SP_Timer_Tick);
            // 
            // SP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 245);
            this.Name = "SP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SP";
            this.Load += new System.EventHandler(this.SP_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SP_MouseMove);
            this.ResumeLayout(false);
        }
    }
}
