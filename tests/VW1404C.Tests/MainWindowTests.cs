/*
 * Checks the splash, the main window and the reconnect dialog: what the splash hands on, its
 * shaped region and drag, and reconnects over USB, Ethernet or DHCP search, including failures.
 * connect_ip.txt and Mac_address.txt are written or deleted first to set what each window starts
 * from.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace VW1404C.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void SplashHandsItsArgumentsToTheMainWindow()
        {
            SP splash = new SP("COM1", new byte[] { 127, 0, 0, 1 }, true, false);
            splash.Show();
            // The tick is called directly instead of waiting for the timer; the splash must
            // dispose itself and hand off to a main window opened on another thread.
            Forms.Call(splash, "SP_Timer_Tick", splash, EventArgs.Empty);
            Assert.True(splash.IsDisposed);
            MainForm main = Forms.WaitFor<MainForm>(10);
            // The third constructor argument, true, selects Ethernet, so DeviceOn means
            // MainForm_Load reached port 9760 at the given bytes.
            Assert.True((bool)main.Invoke(new Func<bool>(() => main.DeviceOn && main.Net_RS232)));
            Forms.Close(main);
        }

        [Fact]
        public void SplashIsCutToItsBitmapAndMovesWithALeftButtonDrag()
        {
            using (SP splash = new SP("COM1", null, false, true))
            {
                splash.Show();
                // The top-left corner must fall outside the region and a point in the picture
                // inside it.
                Assert.False(splash.Region.IsVisible(0, 0));
                Assert.True(splash.Region.IsVisible(250, 120));
                Point start = splash.Location;
                // The first event marks the grip; after that every second event moves the window.
                foreach (Point at in new[] { new Point(10, 10), new Point(20, 15), new Point(30, 20) })
                {
                    Forms.Call(splash, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, at.X, at.Y, 0));
                }
                // The net shift of (10,5) is one step between neighbouring points, so only one of
                // the two events after the grip moved the window.
                Assert.Equal(new Point(start.X + 10, start.Y + 5), splash.Location);
                splash.Close();
            }
        }

        /// <summary>
        /// The main window opens its link, then the reconnect dialog, owned by it, opens that link
        /// again through the main window's own transport.
        /// </summary>
        static void Reconnect(MainForm main, Action<ReConnectForm> choose)
        {
            main.Show();
            // Show runs MainForm_Load, which opens the link; DeviceOn is then cleared, so the
            // final check shows that the reconnect set it again.
            Assert.True(main.DeviceOn);
            main.DeviceOn = false;
            using (ReConnectForm reconnect = new ReConnectForm())
            {
                reconnect.Show(main);
                choose(reconnect);
                Assert.Null(Forms.Click(reconnect));
                // On success the dialog shows no message and disposes itself.
                Assert.True(reconnect.IsDisposed);
            }
            // Closing runs MainForm_FormClosed, which closes both transports; the flags stay
            // readable afterwards as plain fields.
            main.Close();
            Assert.True(main.IsReconnect);
            Assert.True(main.DeviceOn);
        }

        [Fact]
        public void ReconnectOverUsbIsTheDefaultChoice()
        {
            File.WriteAllText("connect_ip.txt", "0.0.0.0");
            MainForm main = new MainForm("COM1", null, false, false);
            Reconnect(main, reconnect => Forms.Field<ComboBox>(reconnect, "ComSel").Text = "COM1");
            Assert.False(main.Net_RS232);
            Assert.Equal("0.0.0.0", File.ReadAllText("connect_ip.txt"));
        }

        [Fact]
        public void ReconnectOverEthernetUsesTheSavedIp()
        {
            // Because of the trailing line break, the later equality check shows that the Ethernet
            // reconnect rewrote the file with only the address.
            File.WriteAllText("connect_ip.txt", "127.0.0.1\r\n");
            MainForm main = new MainForm("", new byte[] { 127, 0, 0, 1 }, true, false);
            Reconnect(main, reconnect => Forms.Call(reconnect, "ConnectChange_Click",
                Forms.Field<RadioButton>(reconnect, "Net_Connect"), EventArgs.Empty));
            Assert.True(main.Net_RS232);
            Assert.Equal("127.0.0.1", File.ReadAllText("connect_ip.txt"));
        }

        [Fact]
        public void WithNoSavedIpBothWindowsStartAtZeroAddress()
        {
            foreach (bool missing in new[] { true, false })
            {
                // The first pass has no file at all and the second an empty file; both must give a
                // zero address in each window.
                File.Delete("connect_ip.txt");
                if (!missing)
                {
                    File.WriteAllText("connect_ip.txt", "");
                }
                using (VW1404 connect = new VW1404())
                using (ReConnectForm reconnect = new ReConnectForm())
                {
                    Assert.Equal("0.0.0.0", Forms.Field<Control>(connect, "IPAddress_Connect").Text);
                    Assert.Equal("0.0.0.0", Forms.Field<Control>(reconnect, "IPAddress_Connect").Text);
                }
            }
        }

        [Fact]
        public void SearchWithNoSavedMacStopsInBothWindows()
        {
            File.Delete("Mac_address.txt");
            File.WriteAllText("connect_ip.txt", "127.0.0.1");
            using (VW1404 connect = new VW1404())
            using (MainForm main = new MainForm("", null, false, true))
            using (ReConnectForm reconnect = new ReConnectForm())
            {
                // With the DHCP radio chosen, a click searches for the device; with
                // Mac_address.txt deleted the search stops without a message box.
                Forms.Call(connect, "ConnectChange_Click", Forms.Field<RadioButton>(connect, "radioButton_DHCP"), EventArgs.Empty);
                Assert.Null(Forms.Click(connect));
                main.Show();
                reconnect.Show(main);
                Forms.Call(reconnect, "ConnectChange_Click", Forms.Field<RadioButton>(reconnect, "radioButton_DHCP"), EventArgs.Empty);
                Assert.Null(Forms.Click(reconnect));
                // Unlike after a successful reconnect, the dialog stays open.
                Assert.False(reconnect.IsDisposed);
                main.Close();
            }
        }

        [Fact]
        public void ReconnectReportsAPortThatWillNotOpenAndALinkThatDoesNotAnswer()
        {
            File.WriteAllText("connect_ip.txt", "127.0.0.2");
            TcpListener silent = new TcpListener(IPAddress.Parse("127.0.0.2"), 9760);
            silent.Start();
            // Demo mode keeps the main window from opening a link of its own at Show.
            using (MainForm main = new MainForm("", null, false, true))
            using (ReConnectForm reconnect = new ReConnectForm())
            {
                main.Show();
                reconnect.Show(main);
                Forms.Field<ComboBox>(reconnect, "ComSel").Text = "NO_SUCH_PORT";
                Assert.Equal("NO_SUCH_PORT open failed.", Forms.Click(reconnect));

                // Set to true so that the later false check shows the failed Ethernet reconnect
                // cleared it.
                main.DeviceOn = true;
                Forms.Call(reconnect, "ConnectChange_Click", Forms.Field<RadioButton>(reconnect, "Net_Connect"), EventArgs.Empty);
                // The saved address reaches the silent listener, which never replies, so the
                // message is Failed rather than an open failure.
                Assert.Equal("Failed", Forms.Click(reconnect));
                Assert.False(main.DeviceOn);
                Assert.False(main.IsReconnect);
                main.Close();
            }
            silent.Stop();
        }
    }
}
