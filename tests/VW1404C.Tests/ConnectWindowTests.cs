/*
 * Drives the connect window through its private handlers and fields by reflection, against the
 * device on COM1 and loopback port 9760. A null from Forms.Click means no message box came up.
 * Success is judged by the splash or main window that another thread opens, which each test closes
 * again.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace VW1404C.Tests
{
    public class ConnectWindowTests
    {
        [Fact]
        public void UsbConnectSavesTheMacAndTheIpAndOpensTheSplash()
        {
            File.WriteAllText("connect_ip.txt", "0.0.0.0");
            // Removed so that the asserted MAC can only have come from this connect.
            File.Delete("Mac_address.txt");
            VW1404 connect = new VW1404();
            Forms.Field<ComboBox>(connect, "ComSel").Text = "COM1";
            Assert.Null(Forms.Click(connect));
            // The splash opens on another thread; closing it leaves no window behind for later
            // tests.
            Forms.Close(Forms.WaitFor<SP>(10));
            Assert.Equal("020A35C47B1E", File.ReadAllText("Mac_address.txt"));
            Assert.Equal("127.0.0.1", File.ReadAllText("connect_ip.txt"));
        }

        [Fact]
        public void AutoIpSettingWritesTheIpTheDeviceReports()
        {
            File.WriteAllText("connect_ip.txt", "0.0.0.0");
            VW1404 connect = new VW1404();
            ConnectorTool.SerialConnector port = Forms.Field<ConnectorTool.SerialConnector>(connect, "C_Port");
            port.PortName = "COM1";
            // AutoIP_Setting is called on its own, so the test opens C_Port first and closes it in
            // finally, which leaves COM1 free even when the call throws.
            Assert.True(port.OpenPort(115200));
            try
            {
                Forms.Call(connect, "AutoIP_Setting");
            }
            finally
            {
                port.ClosePort();
            }
            Assert.Equal("127.0.0.1", File.ReadAllText("connect_ip.txt"));
        }

        /// <summary>A connect window with Ethernet chosen and the IP typed.</summary>
        static VW1404 Ethernet(string ip)
        {
            VW1404 connect = new VW1404();
            RadioButton ethernet = Forms.Field<RadioButton>(connect, "Net_Connect");
            // Passing the Net_Connect radio as sender switches the window to Ethernet, as a click
            // on it would.
            Forms.Call(connect, "ConnectChange_Click", ethernet, EventArgs.Empty);
            Forms.Field<Control>(connect, "IPAddress_Connect").Text = ip;
            return connect;
        }

        [Fact]
        public void EthernetConnectSavesTheIpAndOpensTheSplash()
        {
            File.WriteAllText("connect_ip.txt", "0.0.0.0");
            Assert.Null(Forms.Click(Ethernet("127.0.0.1")));
            Forms.Close(Forms.WaitFor<SP>(10));
            Assert.Equal("127.0.0.1", File.ReadAllText("connect_ip.txt"));
        }

        [Fact]
        public void ConnectReportsAPortThatWillNotOpenAnIpWithNoListenerAndNoReply()
        {
            VW1404 usb = new VW1404();
            Forms.Field<ComboBox>(usb, "ComSel").Text = "NO_SUCH_PORT";
            Assert.Equal("NO_SUCH_PORT open failed.", Forms.Click(usb));

            Assert.Equal("Open Ethernet failed.", Forms.Click(Ethernet("127.0.0.2")));

            // This listener lets the TCP connect complete but never answers, so the expected
            // message changes from an open failure to Failed.
            TcpListener silent = new TcpListener(IPAddress.Parse("127.0.0.2"), 9760);
            silent.Start();
            try
            {
                Assert.Equal("Failed", Forms.Click(Ethernet("127.0.0.2")));
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void SpaceOpensTheMainWindowInDemoModeWithNoLink()
        {
            VW1404 connect = new VW1404();
            Forms.Field<ComboBox>(connect, "ComSel").Text = "COM1";
            Forms.Call(connect, "VW1404_KeyPress", connect, new KeyPressEventArgs(' '));
            // Read through Invoke because the main window lives on another thread; DeviceOn stays
            // false because demo mode opens no link.
            MainForm main = Forms.WaitFor<MainForm>(15);
            Assert.False((bool)main.Invoke(new Func<bool>(() => main.DeviceOn)));
            Forms.Close(main);
        }
    }
}
