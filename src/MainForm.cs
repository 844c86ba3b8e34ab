using System;
using System.Net;
using System.Windows.Forms;

namespace VW1404C
{
    public partial class MainForm : Form
    {
        public ConnectorTool.SerialConnector m_Port;
        public ConnectorTool.Netconnector E_Port;
        /// <summary>
        /// false: the device is on the serial port; true: on Ethernet.
        /// </summary>
        public bool Net_RS232;
        public bool IsReconnect;
        public bool DeviceOn;

        private string VW_Com;
        private byte[] VW_IP;
        private bool DEMO;

        public MainForm(string Com, byte[] IP_Connect, bool ConnectUsed, bool IsDemo)
        {
            InitializeComponent();
            m_Port = new ConnectorTool.SerialConnector();
            m_Port.SetSerialItem(m_SerialPort);
            E_Port = new ConnectorTool.Netconnector();
            VW_Com = Com;
            VW_IP = IP_Connect;
            Net_RS232 = ConnectUsed;
            DEMO = IsDemo;
        }

        /// <summary>
        /// The connect window closed its link before this window opened, so it is opened again
        /// here, unless in demo mode, where there is no device.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (!DEMO)
            {
                if (Net_RS232)
                {
                    DeviceOn = E_Port.NetConnect(new IPAddress(VW_IP), 9760);
                }
                else
                {
                    m_Port.PortName = VW_Com;
                    DeviceOn = m_Port.OpenPort(115200);
                }
            }
            ShowDeviceState();
        }

        private void ShowDeviceState()
        {
            DeviceState.Text = DeviceOn ? "Device: On" : "Device: Off";
        }

        private void ReConnect_Bn_Click(object sender, EventArgs e)
        {
            using (ReConnectForm reConnect = new ReConnectForm())
            {
                reConnect.ShowDialog(this);
            }
            ShowDeviceState();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_Port.ClosePort();
            E_Port.NetClose();
        }
    }
}
