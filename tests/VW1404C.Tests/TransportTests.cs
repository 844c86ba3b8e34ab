/*
 * Exercises both transports directly: Netconnector against a loopback listener, SerialConnector
 * with bad port names, and the main window opening the serial port it was handed.
 */
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ConnectorTool;
using Xunit;

namespace VW1404C.Tests
{
    public class TransportTests
    {
        [Fact]
        public void NetconnectorSendsAndReadsThenTimesOutOnASilentPeer()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Netconnector net = new Netconnector();
            try
            {
                Assert.True(net.NetConnect(IPAddress.Loopback, port));
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    // Offset 1 and count 3 send only 1, 2 and 3; the leading 9 never reaches the
                    // peer.
                    net.SendData(new byte[] { 9, 1, 2, 3 }, 1, 3);
                    byte[] got = new byte[3];
                    Assert.Equal(3, peer.GetStream().Read(got, 0, 3));
                    Assert.Equal(new byte[] { 1, 2, 3 }, got);

                    peer.GetStream().Write(new byte[] { 0xaa, 5 }, 0, 2);
                    byte[] buffer = new byte[6];
                    // Two bytes have arrived, so the read returns 2 without waiting for a third
                    // and writes them at buffer[3] and buffer[4].
                    Assert.Equal(2, net.ReadData(buffer, 3, 3));
                    Assert.Equal(0xaa, buffer[3]);
                    // Nothing more is sent, so the 500 ms read time-out ends the read and ReadData
                    // returns 0.
                    Assert.Equal(0, net.ReadData(buffer, 0, 3));
                }
            }
            finally
            {
                net.NetClose();
                listener.Stop();
            }
        }

        [Fact]
        public void NetconnectorFailsWhereNothingListens()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Stopping the listener leaves a port number that nothing listens on.
            listener.Stop();
            Assert.False(new Netconnector().NetConnect(IPAddress.Loopback, port));
        }

        [Fact]
        public void SerialConnectorOpenFailsForAnEmptyOrUnknownName()
        {
            SerialConnector serial = new SerialConnector();
            serial.SetSerialItem(new System.IO.Ports.SerialPort());
            serial.PortName = "";
            // Setting or opening either name throws, and OpenPort turns that into false.
            Assert.False(serial.OpenPort(115200));
            serial.PortName = "NO_SUCH_PORT";
            Assert.False(serial.OpenPort(115200));
        }

        [Fact]
        public void MainWindowReopensTheSerialPortItWasHanded()
        {
            using (MainForm main = new MainForm("COM1", null, false, false))
            {
                // Show runs MainForm_Load, which opens COM1 at 115200 because Ethernet is not
                // chosen and demo mode is off.
                main.Show();
                Assert.True(main.DeviceOn);
                Assert.False(main.Net_RS232);
                main.Close();
            }
        }
    }
}
