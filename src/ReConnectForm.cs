/*
 * Connects the owner MainForm to the device in one of three ways: over USB serial, over Ethernet
 * at the entered address, or by scanning the entered address's subnet for a device whose MAC
 * matches one saved earlier. ConnectChange_Click picks the mode and Connect_Bn_Click runs it. Each
 * path opens a MainForm port, sends the same 7-byte request and counts the reply as success only
 * when its adjusted length is 21. The scan splits the addresses among worker threads running
 * Search_IP_Process_Multi, which append ping and ARP results to Search_Result under locker.
 * connect_ip.txt keeps the last connected address and Mac_address.txt keeps the MAC read over USB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;


namespace VW1404C
{
    public partial class ReConnectForm : Form
    {
        /// <summary>
        /// Field initializers run before this body, so connect_ip has already been read from
        /// connect_ip.txt by the time it is used here.
        /// </summary>
        public ReConnectForm()
        {
            InitializeComponent();
            // The first saved line is the last address that connected; 0.0.0.0 when none is saved.
            this.IPAddress_Connect.Text = connect_ip.Length > 0 ? connect_ip[0] : "0.0.0.0";
        }

        /// <summary>
        /// Taken from Owner in ReConnectForm_Load, so it is null until the form loads; every
        /// connect path goes through its ports.
        /// </summary>
        private MainForm FormParent;

        ConnectorTool.SerialConnector C_Port;
        ConnectorTool.Netconnector EthernetCtl;

        /// <summary>
        /// Converts a dotted address string into the 32-bit network-order value that SendARP takes.
        /// </summary>
        [DllImport("Ws2_32.dll", CharSet = CharSet.Ansi)]
        private static extern int inet_addr(string ipaddr);

        /// <summary>
        /// Returns 0 on success and writes up to PhyAddrLen bytes of the hardware address into
        /// MacAddr.
        /// </summary>
        [DllImport("Iphlpapi.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 SendARP(Int32 DestIP, Int32 SrcIP, ref Int64 MacAddr, ref Int32 PhyAddrLen);

        /// <summary>
        /// Set by the scan from the first line of Mac_address.txt, in upper case.
        /// </summary>
        public string My_Target_MAC { get; set; }

        /// <summary>
        /// Read once per form instance. Only the first line is used, and each connect rewrites the
        /// file with a single address and no newline.
        /// </summary>
        private string[] connect_ip = System.IO.File.Exists("connect_ip.txt") ? System.IO.File.ReadAllLines("connect_ip.txt") : new string[0];
        /// <summary>
        /// Raised by one for every probed address, whether or not it answered, so it reaches 255
        /// when a subnet scan ends.
        /// </summary>
        public int ProcessBarIndex;
        public bool DemoFlag;

        /// <summary>
        /// Filled by the scan with the matched MACs and their addresses at the same index;
        /// Device_MAC_Effective_Number counts the used slots.
        /// </summary>
        public string[] Device_MAC_Effective;
        public string[] Device_IP_Effective;
        public int Device_MAC_Effective_Number;
        /// <summary>
        /// Holds lines of the form address, tab, MAC, CR LF, appended by the scan threads in
        /// whatever order they run.
        /// </summary>
        public string Search_Result = "";
        /// <summary>
        /// Guards Search_Result and ProcessBarIndex against concurrent scan threads.
        /// </summary>
        private object locker = new object();


        private void ReConnectForm_Load(object sender, EventArgs e)
        {
            // The form must be shown with a MainForm as owner; otherwise this cast throws, or
            // FormParent stays null when there is no owner.
            FormParent = (MainForm)this.Owner;
            // Lists the serial ports present at load time; when there are none, no port is
            // selected.
            ComSel.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            if (ComSel.Items.Count != 0)   //检测到串口
                ComSel.SelectedIndex = 0;
            else
                ComSel.SelectedIndex = -1;
        }


        bool RS232_Net = false;
        /// <summary>
        /// 1 means USB and is the default, because RS232_Connect starts checked; 0 means Ethernet
        /// to the typed address; 2 means the subnet scan.
        /// </summary>
        int connect_type = 1;
        /// <summary>
        /// Describes one scan thread's work: the last-octet bounds Start to End, both inclusive,
        /// under the prefix LAN1.LAN2.LAN3.
        /// </summary>
        public struct IP_Range
        {
            public int Start;
            public int End;
            public Byte LAN1, LAN2, LAN3;
        }
        Byte[] m_IP = new Byte[4];
        /// <summary>
        /// This Click handler is shared by all three radio buttons. Any sender other than the USB
        /// or Ethernet button, which here is the hidden DHCP button, selects the scan.
        /// </summary>
        private void ConnectChange_Click(object sender, EventArgs e)
        {
            RadioButton clickedButton = (RadioButton)sender;

            if (clickedButton == this.RS232_Connect)
            {
                connect_type = 1;
                RS232_Net = false;
            }
            else if (clickedButton == this.Net_Connect)
            {
                connect_type = 0;
                RS232_Net = true;
            }
            else
            {
                connect_type = 2;
                RS232_Net = true;
            }
        }

        /// <summary>
        /// Runs on a scan thread. It pings each address in the range with a 50 ms timeout and, for
        /// each one that answers, asks ARP for the MAC. Any exception ends the rest of this range
        /// and is shown in a message box.
        /// </summary>
        public void Search_IP_Process_Multi(object E_IP_Range)
        {
            try
            {
                IP_Range Temp_IP_Range = (IP_Range)E_IP_Range;
                IPAddress IP = null;
                string Result_Line = "";
                string IPAddrStr = "";
                // The prefix is built once, for example 192.168.1., and each last octet is
                // appended to it.
                IPAddrStr = Temp_IP_Range.LAN1.ToString() + "." + Temp_IP_Range.LAN2.ToString() + "." + Temp_IP_Range.LAN3.ToString() + ".";
                for (int IP_Count = Temp_IP_Range.Start; IP_Count <= Temp_IP_Range.End; IP_Count++)
                {
                    IP = IPAddress.Parse(IPAddrStr + IP_Count.ToString());
                    Ping p = new Ping();
                    PingOptions POptions = new PingOptions();
                    POptions.DontFragment = true;

                    string Ping_Data = "test";
                    byte[] Buf = Encoding.ASCII.GetBytes(Ping_Data);
                    int Time_Out = 50;
                    PingReply Pr = p.Send(IP, Time_Out, Buf, POptions);
                    p.Dispose();
                    string temp_MAC = null;
                    // Reset on each pass, so an address that does not answer appends an empty
                    // string but still counts toward ProcessBarIndex.
                    Result_Line = "";
                    if (Pr.Status == IPStatus.Success)
                    {
                        Result_Line += IP.ToString();
                        Result_Line += "\t";
                        // A failed ARP lookup yields twelve zeros, so the line keeps the shape the
                        // parser in Connect_Bn_Click expects.
                        temp_MAC = GetMacUsingARP(IP.ToString());
                        Result_Line += temp_MAC;
                        Result_Line += "\r\n";
                    }
                    lock (locker)
                    {
                        Search_Result += Result_Line;
                        ProcessBarIndex++;
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }
        }

        /// <summary>
        /// 获取指定IP的MAC地址
        /// </summary>
        /// <param name="IPAddr">IP地址</param>
        /// <returns>IP地址映射的MAC地址</returns>
        public static string GetMacUsingARP(string IPAddr)
        {
            Int64 macIpAddress = 0;
            Int32 addrLength = 6;
            Boolean Error = false;
            if (SendARP(inet_addr(IPAddr), 0, ref macIpAddress, ref addrLength) != 0) //使用API获取
            {
                Error = true;
            }
            if (Error)
            {
                macIpAddress = 0;
            }
            // SendARP stores the six MAC bytes from the lowest byte of the Int64 upward, so the
            // hex text reads them backwards. Padding to 12 digits keeps leading zero bytes, and
            // the loop then reads the digit pairs from the end. For example, bytes
            // 00-1A-2B-3C-4D-5E give 5E4D3C2B1A00, which is rebuilt as 001A2B3C4D5E.
            string macAddrString = Convert.ToString(macIpAddress, 16).PadLeft(12, '0').ToUpper();
            int j = 12;
            StringBuilder addr = new StringBuilder();
            for (int i = 0; i < 6; i++)
            {
                addr.Append(macAddrString.Substring(j - 2, 2));
                j -= 2;
            }
            return addr.ToString();
        }

        private void Connect_Bn_Click(object sender, EventArgs e)
        {
            Byte[] MAC = new Byte[6];
            string Mac_File_Name = "Mac_address.txt";
            // The same 7-byte request is sent on every path, and its reply decides success.
            Byte[] Data_Connect = new Byte[7] { 0x7a, 0xC1, 0x5F, 0x04, 0x04, 0x00, 0x08 };

            Byte[] Reply_Data = new Byte[25];
            int Read_Leng = 0;
            string IP_Connect = "";
            this.Cursor = Cursors.WaitCursor;
            if (connect_type == 0)
            {
                m_IP = IPAddress_Connect.GetAddressBytes();
                IP_Connect = m_IP[0].ToString() + "." + m_IP[1].ToString() + "." + m_IP[2].ToString() + "." + m_IP[3].ToString();
                IPAddress IP_Address = IPAddress.Parse(IP_Connect);
                this.Cursor = Cursors.WaitCursor;
                // Connects to port 9760 at the chosen address; on failure the dialog stays open.
                if (FormParent.E_Port.NetConnect(IP_Address, 9760) == false)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Open Ethernet failed.");
                    return;
                }
                // The address is saved as soon as the link opens, before the reply is checked.
                using (System.IO.StreamWriter File_Writer =
                    new System.IO.StreamWriter("connect_ip.txt"))
                {
                    File_Writer.Write(IP_Connect);
                }
                FormParent.E_Port.SendData(Data_Connect, 0, Data_Connect.Length);
                Thread.Sleep(500);
                // Nine bytes go to offset 3, and the 12 added below makes a full read equal the 21
                // that the success test requires.
                Read_Leng = FormParent.E_Port.ReadData(Reply_Data, 3, 9);
                this.Cursor = Cursors.Arrow;
                Read_Leng += 12;
                FormParent.Net_RS232 = true;
            }
            else
            {

                if (connect_type == 1)
                {
                    FormParent.m_Port.PortName = ComSel.Text;
                    if (FormParent.m_Port.OpenPort(115200) == false)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(FormParent.m_Port.PortName + " open failed.");
                        return;
                    }
                    // Drops stale bytes so the reply starts at index 0, which the MAC offsets
                    // assume.
                    FormParent.m_Port.ClearReadBuf();
                    FormParent.m_Port.SendData(Data_Connect, 0, Data_Connect.Length);
                    Thread.Sleep(300);
                    // The MAC address is taken from bytes 13 to 18 of this reply. A full 20-byte read
                    // and the 1 added below give the total of 21.
                    Read_Leng = FormParent.m_Port.ReadData(Reply_Data, 0, 20);
                    FormParent.Net_RS232 = false;

                    MAC[0] = Reply_Data[13];
                    MAC[1] = Reply_Data[14];
                    MAC[2] = Reply_Data[15];
                    MAC[3] = Reply_Data[16];
                    MAC[4] = Reply_Data[17];
                    MAC[5] = Reply_Data[18];

                    // Each byte is written as two upper-case hex digits with no separator or
                    // newline. This gives the same 12-character form that GetMacUsingARP returns
                    // and the scan compares against. The file is written before the reply length
                    // is checked.
                    using (System.IO.StreamWriter File_Writer =
                                        new System.IO.StreamWriter(Mac_File_Name))
                    {
                        foreach (var b in MAC)
                        {
                            int num = Convert.ToInt32(b);
                            string ts = "";
                            if (num < 16)
                            {
                                ts = String.Format("{0:X2}", num);
                            }
                            else
                            {
                                ts = String.Format("{0:X}", num);
                            }

                            File_Writer.Write(ts);
                        }

                    }
                    Read_Leng++;
                }
                else
                {
                    // The target MAC comes from the file written by an earlier USB connection, so
                    // the scan depends on one USB connect having been done first; without it the scan
                    // stops here.
                    string[] MAC_String = System.IO.File.Exists(Mac_File_Name) ? System.IO.File.ReadAllLines(Mac_File_Name) : new string[0];
                    if (MAC_String.Length == 0 || string.IsNullOrEmpty(MAC_String[0]))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    // Only the first three octets of the typed address are kept. The last octet is
                    // set to run from 1 to 255, so Total_IP is 255.
                    Byte[] StartIP = IPAddress_Connect.GetAddressBytes();
                    Byte[] EndIP = IPAddress_Connect.GetAddressBytes();
                    StartIP[3] = 1;
                    EndIP[3] = 255;

                    int Total_IP = EndIP[3] - StartIP[3] + 1;
                    Search_Result = "";
                    ProcessBarIndex = 0;
                    IP_Range Temp_IP_Range = new IP_Range();
                    Temp_IP_Range.Start = StartIP[3];

                    int Thread_count;
                    int Thread_count_Remainder;

                    // Each thread gets ten addresses. For 255 addresses that is 25 full ranges
                    // plus one of 5, so 26 threads, with the last covering 251 to 255.
                    Thread_count = Total_IP / 10;
                    Thread_count_Remainder = Total_IP % 10;

                    if (Thread_count_Remainder != 0)
                        Thread_count++;

                    Temp_IP_Range.LAN1 = StartIP[0];
                    Temp_IP_Range.LAN2 = StartIP[1];
                    Temp_IP_Range.LAN3 = StartIP[2];
                    Thread[] TS = new Thread[Thread_count];
                    for (int count = 0; count < Thread_count; count++)
                    {
                        if (count == Thread_count - 1)
                        {
                            if (Thread_count_Remainder == 0)
                                Temp_IP_Range.End = Temp_IP_Range.Start + 9;
                            else
                                Temp_IP_Range.End = Temp_IP_Range.Start + Thread_count_Remainder - 1;
                        }
                        else
                            Temp_IP_Range.End = Temp_IP_Range.Start + 9;
                        // IP_Range is a struct, so this local copy gives each lambda its own
                        // range. Capturing Temp_IP_Range instead would let later changes to Start
                        // and End reach threads that have not read it yet.
                        IP_Range Thread_IP_Range = Temp_IP_Range;
                        TS[count] = new Thread(() => { Search_IP_Process_Multi(Thread_IP_Range); });
                        TS[count].Start();
                        Temp_IP_Range.Start = Temp_IP_Range.Start + 10;
                    }
                    Boolean Porcess_Flag = false;
                    string IP_ADD;
                    // Polls until every scan thread has ended, pumping messages with DoEvents so
                    // the window stays responsive.
                    while (Porcess_Flag == false)
                    {
                        int ALive_Count = 0;
                        for (int i = 0; i < Thread_count; i++)
                        {
                            if (TS[i].IsAlive == true)
                                ALive_Count++;
                        }
                        if (ALive_Count == 0)
                            break;
                        Application.DoEvents();

                    }
                    IP_ADD = "";
                    int Data_Num = 0;
                    Device_MAC_Effective_Number = 0;       //计数清零
                    // One entry for every scanned address.
                    Device_MAC_Effective = new string[Total_IP];   //初始化数组
                    Device_IP_Effective = new string[Total_IP];   //初始化数组
                    // Split() with no arguments splits on tab, CR and LF. Each record therefore
                    // becomes an address, a MAC and an empty token, and the text ends with one
                    // extra empty token.
                    string[] Search_Result_Split = Search_Result.Split();
                    Data_Num = Search_Result_Split.Length;

                    My_Target_MAC = MAC_String[0].ToUpper();
                    int Target_MAC_Length = My_Target_MAC.Length;
                    // The loop header adds 2 and the body adds 1, so i lands on 1, 4, 7 and so on.
                    // Each of these is a MAC token, with its address at i - 1. An empty result
                    // splits into one empty token and ends the loop at once.
                    for (int i = 0; i < Data_Num; i++, i++)
                    {
                        i++;
                        if (i >= Data_Num)
                            break;
                        IP_ADD = Search_Result_Split[i].Substring(0, Target_MAC_Length);
                        if (IP_ADD == My_Target_MAC)
                        {
                            Device_MAC_Effective[Device_MAC_Effective_Number] = Search_Result_Split[i].Substring(0, 12);
                            Device_IP_Effective[Device_MAC_Effective_Number] = Search_Result_Split[i - 1];
                            Device_MAC_Effective_Number++;

                        }
                    }
                    // Also reached when Mac_address.txt holds a MAC that no answering host
                    // reports.
                    if (Device_MAC_Effective_Number == 0)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("No matched devices in the LAN.(" + My_Target_MAC + ")Plesae retry");
                        return;
                    }
                    // Leaves IP_ADD at the last match. With several matches, which one comes last
                    // depends on the order in which the threads appended their lines.
                    for (int i = 0; i < Device_MAC_Effective_Number; i++)
                    {
                        IP_ADD = "";
                        IP_ADD = Device_IP_Effective[i];
                    }

                    m_IP = IPAddress_Connect.GetAddressBytes();
                    IP_Connect = IP_ADD;
                    IPAddress IP_Address = IPAddress.Parse(IP_Connect);
                    this.Cursor = Cursors.WaitCursor;
                    // Runs the same connect, save and request sequence as the Ethernet path, using
                    // the address found by the scan.
                    if (FormParent.E_Port.NetConnect(IP_Address, 9760) == false)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Open Ethernet failed.");
                        return;
                    }
                    using (System.IO.StreamWriter File_Writer =
                        new System.IO.StreamWriter("connect_ip.txt"))
                    {
                        File_Writer.Write(IP_Connect);
                    }
                    FormParent.E_Port.SendData(Data_Connect, 0, Data_Connect.Length);
                    Thread.Sleep(500);
                    Read_Leng = FormParent.E_Port.ReadData(Reply_Data, 3, 9);
                    this.Cursor = Cursors.Arrow;
                    Read_Leng += 12;
                    FormParent.Net_RS232 = true;
                }

            }
            this.Cursor = Cursors.Default;
            // Open failures have already returned, leaving DeviceOn as it was. Here, a reply of
            // the wrong length clears DeviceOn and keeps the dialog open for another try.
            if (Read_Leng == 21)
            {
                FormParent.IsReconnect = true;
                FormParent.DeviceOn = true;
                this.Close();
            }
            else
            {
                FormParent.DeviceOn = false;
                MessageBox.Show("Failed");
            }
        }

    }
}
