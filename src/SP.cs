/*
 * Shows a splash window shaped by an embedded bitmap, which can be dragged with the left button.
 * Five seconds after loading, it starts MainForm on a new STA thread with the values given to its
 * constructor, then closes itself.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace VW1404C
{
    public partial class SP : Form
    {
        private System.Windows.Forms.Timer SP_Timer;
        public SP(string Com, byte[] IP_Connect,bool ConnectUsed,bool IsDemo)
        {
            InitializeComponent();
            BitmapRegion.CreateControlRegion(this, bmpFrmBack);
            VW_Com = Com;
            VW_IP = IP_Connect;
            VW_Used = ConnectUsed;
            DEMO = IsDemo;
        }

        /// <summary>
        /// Loaded from the resource SP.bmp beside the SP type, before the constructor body runs.
        /// </summary>
        Bitmap bmpFrmBack = new Bitmap(typeof(SP), "SP.bmp");
        bool isFirst = true;
        private Point prevLeftClick;

        private string VW_Com = "COM1";
        private byte[] VW_IP;
        private bool VW_Used;
        private bool DEMO = true;


        private bool toBlock = true;

        /// <summary>
        /// The first move with the left button down only records the point. Later moves alternate,
        /// shifting the form by the pointer's offset from the last point only on every other event.
        /// toBlock is not reset on release.
        /// </summary>
        private void SP_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (isFirst)
                {
                    this.prevLeftClick = new Point(e.X, e.Y);
                    isFirst = false;
                }
                else
                {
                    if(!toBlock)
                        this.Location = new Point(this.Location.X + e.X - this.prevLeftClick.X, this.Location.Y + e.Y - this.prevLeftClick.Y);
                    this.prevLeftClick = new Point(e.X, e.Y);
                    toBlock = !toBlock;
                }
            }
            else
                isFirst = true;
        }

        private void SP_Timer_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick runs only once.
            SP_Timer.Enabled = false;
            MainThread = new Thread(new ThreadStart(MainControlThread));
            MainThread.SetApartmentState(ApartmentState.STA);
            MainThread.Start();
            this.Close();
        }

        Thread MainThread;

        public void MainControlThread()
        {
            MainForm mainForm = new MainForm(VW_Com, VW_IP,VW_Used,DEMO);
            mainForm.ShowDialog();
            mainForm.Dispose();
        }

        private void SP_Load(object sender, EventArgs e)
        {
            SP_Timer.Enabled = true;
        }
    }
}
