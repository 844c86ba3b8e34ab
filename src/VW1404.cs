/*
 * Shows a start-up window that picks a USB serial port, a typed IP address, or a hidden DHCP-style
 * LAN scan, then checks that a device answers a fixed query before handing over to the SP window.
 * Connect_Bn_Click drives each path through the ConnectorTool serial or network connector, and the
 * scan path splits the subnet across worker threads that run Search_IP_Process_Multi. Those
 * workers append "ip\tmac\r\n" lines to Search_Result under locker; the click handler then matches
 * the lines against the MAC saved in Mac_address.txt. Addresses that work are written to
 * connect_ip.txt, and the constructor reads that file back into the IP box on the next start. On
 * success, or on a space key for demo mode, SP runs modally on a new STA thread and this form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Net.NetworkInformation;
using System.Net;
using System.Threading;
using System.Runtime.InteropServices;

namespace VW1404C
{
    public class VW1404 : Form
    {
		ConnectorTool.SerialConnector C_Port;
		ConnectorTool.Netconnector EthernetCtl;
		/// <summary>
		/// Lines read from connect_ip.txt; only the first one is used, to prefill the IP box.
		/// </summary>
		String[] connect_ip = new string[5];
		public string[] Device_MAC_Effective;
        public string[] Device_IP_Effective;
        public int Device_MAC_Effective_Number;
		public string Search_Result = "";
		private object locker = new object();
        public int ProcessBarIndex;
		private int connect_type = 1; //0:ethernet 1:comport 2:DHCP
		Thread MainThread;
		public string My_Target_MAC { get; set; }
		/// <summary>
		/// True for the Ethernet and DHCP choices and false for USB; it decides which connector is
		/// closed after the query and is passed to SP.
		/// </summary>
		private bool RS232_Net = false;
		/// <summary>
		/// Device address bytes handed to SP; only the Ethernet and DHCP paths set it, so the USB
		/// path passes whatever it already holds.
		/// </summary>
		byte[] m_IP = new byte[4];
        [DllImport("Ws2_32.dll")]
        private static extern Int32 inet_addr(string ipaddr);

        [DllImport("Iphlpapi.dll")]
        private static extern int SendARP(Int32 DestIP, Int32 SrcIP, ref Int64 MacAddr, ref Int32 PhyAddrLen);
        public bool DemoFlag = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton RS232_Connect;
        private System.Windows.Forms.RadioButton Net_Connect;
        private System.Windows.Forms.Label ComText;
        private System.Windows.Forms.ComboBox ComSel;
        private System.Windows.Forms.Label EthernetText;
        private IPAddressControlLib.IPAddressControl IPAddress_Connect;
        private System.IO.Ports.SerialPort m_ConnectPort;
        private System.Windows.Forms.PictureBox Connect_Bn;
        private System.Windows.Forms.RadioButton radioButton_DHCP;

		/// <summary>
		/// Inclusive range of last octets, Start to End, for one scan thread; LAN1 to LAN3 are the
		/// first three octets shared by every address in the range.
		/// </summary>
		public struct IP_Range
        {
            public int Start;
            public int End;
            public byte LAN1;
            public byte LAN2;
            public byte LAN3;

        }


        public VW1404()
        {
            InitializeComponent();

			if (File.Exists("connect_ip.txt"))
			{
				connect_ip = System.IO.File.ReadAllLines("connect_ip.txt");
			}
			else
			{
				connect_ip[0] = "0.0.0.0";
			}
			IPAddress_Connect.Text = connect_ip.Length > 0 ? connect_ip[0] : "0.0.0.0";

			C_Port = new ConnectorTool.SerialConnector();
			// m_ConnectPort exists only after InitializeComponent, so the connector can be given
			// the designer's port only here.
			C_Port.SetSerialItem(m_ConnectPort);
		}
		
        public void MainControlThread()
        {
            // Runs on the thread started by Connect_Bn_Click or the space key; ShowDialog keeps
            // this thread in SP's own message loop, so SP stays open after this form closes.
            SP splash = new SP(C_Port.PortName, m_IP, RS232_Net, DemoFlag);
            splash.ShowDialog();
            splash.Dispose();
        }

        private void VW1404_Load(object sender, EventArgs e)
        {

            if (CheckComPort() != 0)
            {
                ComSel.SelectedIndex = 0;
            }
			else
			{
				ComSel.SelectedIndex = -1;
			}

        }

        /// <summary>
        /// Fills ComSel with the system's port names and returns how many were added; VW1404_Load
        /// selects the first one when the count is non-zero.
        /// </summary>
        private int CheckComPort()
        {
            string[] str = SerialPort.GetPortNames();
            int portNum = 0;
			string name = "";
            if (str == null)
            {
                return 0;
            }
            else
            {
                foreach (string s in str)
                {
                    // Builds each name from a fixed three-byte prefix plus the characters from
                    // index 3 that are ASCII digits (48 to 57), stopping at the first non-digit;
                    // the zero padding of the 10-byte buffer is trimmed off afterwards.
                    Byte[] x = Encoding.ASCII.GetBytes(s);
                    Byte[] y = new Byte[10];
                    y[0] = 67; y[1] = 79; y[2] = 77;
                    for (int i = 3; i < x.Length; i++)
                    {
                        if ((x[i] < 48) || (x[i] > 57))
                        {
                            break;
                        }
                        y[i] = x[i];
                    }
                    portNum++;
					name = Encoding.Default.GetString(y).TrimEnd('\0');
                    ComSel.Items.Add(name);
                    
                }
            }
            return portNum;
        }



        private void ConnectChange_Click(object sender, EventArgs e)
        {
            // One handler serves all three radio buttons, so the sender decides the mode;
            // radioButton_DHCP is set invisible in InitializeComponent, which leaves mode 2 out of
            // reach from the mouse.
            RadioButton rb = (RadioButton)sender;

            if (rb == RS232_Connect)
            {
                connect_type = 1;
                RS232_Net = false;
            }
            else if (rb == Net_Connect)
            {
                connect_type = 0;
                RS232_Net = true;
            }
            else //DHCP
            {
                connect_type = 2;
                RS232_Net = true;
            }

        }


        /// <summary>
        /// Worker body for one IP_Range: it pings each address with a 50 ms timeout and records
        /// replying hosts with their ARP MAC. Every address counts in ProcessBarIndex, whether or
        /// not it replies.
        /// </summary>
        public void Search_IP_Process_Multi(object E_IP_Range)
        {
            try
            {
                VW1404.IP_Range EIP_Range = (VW1404.IP_Range)E_IP_Range;
                System.Net.IPAddress ip = null;
                string temp;
                string ip_str = "";
                ip_str = EIP_Range.LAN1.ToString() + "." + EIP_Range.LAN2.ToString() + "." + EIP_Range.LAN3.ToString() + ".";
                for (int i = EIP_Range.Start; i <= EIP_Range.End; i++)//0~10
                {
                    ip = IPAddress.Parse(ip_str + i.ToString());
                    System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
                    PingOptions options = new PingOptions();
                    //// Use the default Ttl value which is 128, 
                    //// but change the fragmentation behavior.
                    options.DontFragment = true;
                    string data = "test";
                    byte[] buffer = Encoding.ASCII.GetBytes(data);
                    int timeout = 50;
                    PingReply reply = pingSender.Send(ip, timeout, buffer, options);
                    pingSender.Dispose();
                    string mac_adress = null;
                    temp = "";
                    if (reply.Status == IPStatus.Success)
                    {
                        temp += ip.ToString();
                        temp += "\t";
                        mac_adress = GetMacUsingARP(ip.ToString());
                        temp += mac_adress;
                        temp += "\r\n";

                    }
                    // Many threads append to the same string and counter, so both updates share
                    // the lock.
                    lock (locker)
                    {
                        Search_Result += temp;
                        ProcessBarIndex++;
                    }
                }
            }
            catch (Exception ee)
            {
                // Any exception stops the rest of this thread's range after the message box; the
                // other threads continue.
                MessageBox.Show(ee.ToString());
            }
        }
        /// <summary>
        /// Returns 12 uppercase hex digits with no separators, or twelve zeros when SendARP returns
        /// non-zero.
        /// </summary>
        public static string GetMacUsingARP(string IPAddr)
        {

            IPAddress IP = IPAddress.Parse(IPAddr);

            Int64 macAddr = 0;

            Int32 PhyAddrLen = 6;
            bool error = false;

            int res = SendARP((Int32)IP.Address, 0, ref macAddr, ref PhyAddrLen);
            if (res != 0)
            {
                // Error
                error = true;
            }

            if (error)
                macAddr = 0;

            //Converting to hex the address

            string macAddrString = Convert.ToString(macAddr, 16).PadLeft(12, '0').ToUpper();
            int macAddrLen = 12;
            StringBuilder buffer = new StringBuilder();
            for (int i = 0; i < 6; i++)
            {
                buffer.Append(macAddrString.Substring(macAddrLen - 2, 2));
                macAddrLen -= 2;
            }

            return buffer.ToString();


        }
        /// <summary>
        /// Opens the chosen link, sends the fixed query and accepts the device only when the reply
        /// has the expected length and the marker byte at index 3. It closes the link either way,
        /// because SP opens its own from the port name or IP.
        /// </summary>
        private void Connect_Bn_Click(object sender, EventArgs e)
        {
            IP_Range try_ip = new IP_Range();
            byte[] m_MACAddress = new byte[6];
            string FilePath = "Mac_address.txt";
            byte[] query = new byte[] { 0x7a, 0xc1, 0x5f, 0x04, 0x04, 0x00, 0x08 };
            byte[] query_result = new byte[25];
            int query_result_length = 0;
            string ip_name = "";         

            this.Cursor = Cursors.WaitCursor;

            if (connect_type == 0)// Ethernet
            {
                this.m_IP = this.IPAddress_Connect.GetAddressBytes();
                ip_name = m_IP[0].ToString() + "." + m_IP[1].ToString() + "." + m_IP[2].ToString() + "." + m_IP[3].ToString();
                IPAddress ip = IPAddress.Parse(ip_name);

                this.Cursor = Cursors.WaitCursor;

                EthernetCtl = null;
                EthernetCtl = new ConnectorTool.Netconnector();

                if (!EthernetCtl.NetConnect(ip, 9760))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Open Ethernet failed.");
                    return;
                }
                // The address is saved only after NetConnect succeeds, so the next start prefills
                // an address that has connected.
                StreamWriter file0 = new System.IO.StreamWriter("connect_ip.txt");
                using (file0)
                {
                    file0.Write(ip_name);
                }

                EthernetCtl.SendData(query, 0, query.Length);

                System.Threading.Thread.Sleep(500);
                // Reading into offset 3 puts the first reply byte at index 3, where the success
                // check looks. Nine bytes plus 14 give 23, one of the two accepted lengths.
                query_result_length = EthernetCtl.ReadData(query_result, 3, 9);
                this.Cursor = Cursors.Arrow;
                query_result_length += 14;
            }
            else //COM Port
            {
                if (connect_type == 1)
                {
                    C_Port.PortName = ComSel.Text;

                    if (!C_Port.OpenPort(115200))
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(C_Port.PortName + " open failed.");
                        return;
                    }
					// Stale input is cleared before sending so that leftover bytes cannot shift
					// the reply offsets read below.
					C_Port.ClearReadBuf();

					C_Port.SendData(query, 0, query.Length);
                    System.Threading.Thread.Sleep(300);

                    // The value ReadData returns is taken as the byte count. A full 23-byte reply
                    // plus 3 gives 26 at the end of this branch.
                    query_result_length = C_Port.ReadData(query_result, 0, 23);
                    // AutoIP_Setting uses its own buffer, so the MAC bytes are still read from
                    // this reply afterwards.
                    AutoIP_Setting();

                    m_MACAddress[0] = query_result[13];
                    m_MACAddress[1] = query_result[14];
                    m_MACAddress[2] = query_result[15];
                    m_MACAddress[3] = query_result[16];
                    m_MACAddress[4] = query_result[17];
                    m_MACAddress[5] = query_result[18];

                    StreamWriter file = new System.IO.StreamWriter("Mac_address.txt");
                    using (file)
                    {
                        foreach (Byte i in m_MACAddress)
                        {
                            int data = Convert.ToInt32(i);
                            string data_final;
                            // Both formats give two hex digits for a byte, so the file holds 12
                            // uppercase hex characters, the form the DHCP path compares against.
                            if (data < 16)
                            {
                                data_final = string.Format("{0:X2}", data);
                            }
                            else
                            {
                                data_final = string.Format("{0:X}", data);
                            }
                            file.Write(data_final);
                        }
                    }

                    query_result_length += 3;
                }
                else //DHCP control
                {
                    // DHCP mode relies on Mac_address.txt written by an earlier USB connection; a
                    // missing file or an empty first line stops here.
                    string[] allLines = File.Exists(FilePath) ? System.IO.File.ReadAllLines(FilePath) : new string[0];

                    if (allLines.Length == 0 || String.IsNullOrEmpty(allLines[0]))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    // Only the first three octets of the typed address are used; the scan covers
                    // last octets 1 to 255 of that subnet.
                    byte[] IP_Start = this.IPAddress_Connect.GetAddressBytes();
                    byte[] IP_End = this.IPAddress_Connect.GetAddressBytes();
                    IP_Start[3] = 1; IP_End[3] = 255;
                    int IP_num = 255;
                    this.Search_Result = "";
                    ProcessBarIndex = 0;
                    try_ip.Start = IP_Start[3]; //4byte -> 1byte
                    // 255 addresses in blocks of 10 gives 25 threads with a remainder of 5, so 26
                    // threads: 1–10, 11–20, … 241–250, and the last one 251–255.
                    int Thread_num = IP_num / 10;
                    int IP_Range_Remainder = IP_num % 10;
                    if (IP_Range_Remainder != 0)
                    {
                        Thread_num++;
                    }
                    try_ip.LAN1 = IP_Start[0];
                    try_ip.LAN2 = IP_Start[1];
                    try_ip.LAN3 = IP_Start[2];
                    Thread[] EThread = new Thread[Thread_num];
                    for (int i = 0; i < Thread_num; i++)
                    {
                        if (i == (Thread_num - 1))
                        {
                            if (IP_Range_Remainder == 0)//ex:250.1 ~ 250
                            {
                                try_ip.End = try_ip.Start + 9;
                            }
                            else
                            {
                                try_ip.End = try_ip.Start + IP_Range_Remainder - 1;//ex:250.11 ~ 250
                            }
                        }
                        else
                        {
                            try_ip.End = try_ip.Start + 9;
                        }
                        // A fresh copy is made in each iteration because try_ip keeps changing; a
                        // lambda that captured try_ip itself could see a later Start or End.
                        var Thread_IP_Range = try_ip;
                        EThread[i] = new Thread(() => Search_IP_Process_Multi(Thread_IP_Range));
                        EThread[i].Start();

                        try_ip.Start = try_ip.Start + 10;

                    }

                    bool check_ping_result = false;
                    // Polls until every worker has ended; DoEvents keeps this form painting and
                    // handling input while the scan runs on the UI thread.
                    while (check_ping_result == false)
                    {
                        int live_check = 0;

                        for (int i = 0; i < Thread_num; i++)
                        {
                            if (EThread[i].IsAlive == true)
                            {
                                live_check++;
                            }

                        }

                        if (live_check == 0)
                        {
                            break;
                        }
                        else
                        {
                            Application.DoEvents();
                        }

                    }

                    string mac_origin = "";
                    int mac_len = 0;

                    this.Device_MAC_Effective_Number = 0;
                    this.Device_MAC_Effective = new string[IP_num];
                    this.Device_IP_Effective = new string[IP_num];

                    // Split() with no arguments breaks on every whitespace character, so
                    // "ip1\tmac1\r\nip2\tmac2\r\n" becomes ip1, mac1, "", ip2, mac2, "", "". Each
                    // record takes three slots.
                    string[] search_result_split = Search_Result.Split();
                    mac_len = search_result_split.Length;
                    My_Target_MAC = allLines[0].ToUpper();
                    int string_length = My_Target_MAC.Length;
                    // The loop moves three slots per record: it starts at the MAC in slot 1, then
                    // goes to 4, 7 and so on. The IP is always the slot just before.
                    for (int i = 0; i < mac_len; i++, i++)
                    {
                        i++;
                        if (i >= mac_len)
                        {
                            break;
                        }

                        // The saved MAC's length sets how many leading characters of each scanned
                        // MAC are compared, so a 12-character file compares the whole address.
                        mac_origin = search_result_split[i].Substring(0, string_length);
                        if (mac_origin == My_Target_MAC)
                        {
                            this.Device_MAC_Effective[this.Device_MAC_Effective_Number] = search_result_split[i].Substring(0, 12);
                            this.Device_IP_Effective[this.Device_MAC_Effective_Number] = search_result_split[i - 1];
                            this.Device_MAC_Effective_Number++;
                        }

                    }
                    if (this.Device_MAC_Effective_Number == 0)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("No matched devices in the LAN.(" + My_Target_MAC + ")Please retry");
                        return;
                    }
                    for (int i = 0; i < Device_MAC_Effective_Number; i++)
                    {
                        mac_origin = "";
                        mac_origin += this.Device_IP_Effective[i];
                    }

                    // The device found last is the one connected to, and MainForm gets its address.
                    this.m_IP = IPAddress.Parse(mac_origin).GetAddressBytes();
                    ip_name = m_IP[0].ToString() + "." + m_IP[1].ToString() + "." + m_IP[2].ToString() + "." + m_IP[3].ToString();
                    IPAddress ip = IPAddress.Parse(ip_name);

                    EthernetCtl = null;
                    EthernetCtl = new ConnectorTool.Netconnector();

                    if (!EthernetCtl.NetConnect(ip, 9760))
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Open Ethernet failed.");
                        return;
                    }
                    StreamWriter file0 = new System.IO.StreamWriter("connect_ip.txt");
                    using (file0)
                    {
                        file0.Write(ip_name);
                    }
                    EthernetCtl.SendData(query, 0, query.Length);

                    System.Threading.Thread.Sleep(500);
                    query_result_length = EthernetCtl.ReadData(query_result, 3, 9);
                    this.Cursor = Cursors.Arrow;
                    query_result_length += 14;
                }
            }

            // 23 is the full Ethernet count (9 read + 14) and 26 the full USB count (23 read + 3);
            // with anything else the reply counts as failed.
            if ((query_result_length == 23) || (query_result_length == 26))
            {
                if (query_result[3] == 0xaa)
                {
                    DemoFlag = false;
                    if (true == RS232_Net)//Ethernet)
                        EthernetCtl.NetClose();
                    else
                        C_Port.ClosePort();

                    // The main form's Close ends Application.Run, but SP runs on a separate
                    // foreground thread, so the process keeps running while SP is open.
                    this.MainThread = new Thread(MainControlThread);
                    this.MainThread.SetApartmentState(ApartmentState.STA);
                    this.MainThread.Start();
                    this.Close();
                    this.Cursor = Cursors.Default;
                    return;
                }
            }

            if (RS232_Net)//Ethernet)
                EthernetCtl.NetClose();
            else
                C_Port.ClosePort();
            MessageBox.Show("Failed");
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Sends a second fixed query over the already open serial port and, when the full 19-byte
        /// reply arrives, saves the address in its bytes 4 to 7 to connect_ip.txt.
        /// </summary>
        private void AutoIP_Setting()
        {
            byte[] query = new byte[] { 0x7a, 0xc1, 0x5f, 0x03,  0x93,  0x00};
            byte[] query_result = new byte[20];
            int query_result_length = 0;
            byte[] IP = new byte[4];

            C_Port.ClearReadBuf();
            C_Port.SendData(query, 0, query.Length);

            // The counter holds the bytes still missing, and each read goes to offset 19 minus
            // that count. Example: 12 bytes on the first try leave 7, and the next read fills
            // offsets 12 to 18.
            query_result_length = 19;
            System.Threading.Thread.Sleep(100);
            for (int i = 0; i < 5; i++)
            {
                query_result_length -= C_Port.ReadData(query_result, (19 - query_result_length), query_result_length);
                if (0 == query_result_length)
                {
                    break;
                }
                System.Threading.Thread.Sleep(50);
            }

            this.Cursor = Cursors.Default;

            // If the reply is still incomplete after five tries, nothing is written and
            // connect_ip.txt keeps its earlier content.
            if (0 != query_result_length)
            {
                return;
            }

            IP[0] = query_result[4];
            IP[1] = query_result[5];
            IP[2] = query_result[6];
            IP[3] = query_result[7];
            string ip_name;
            ip_name = IP[0] + "." + IP[1] + "." + IP[2] + "." + IP[3];

            StreamWriter file0 = new System.IO.StreamWriter("connect_ip.txt");
            using (file0)
            {
                file0.Write(ip_name);
            }
        }

        /// <summary>
        /// KeyPreview is on, so space reaches this handler even when a child control has focus. It
        /// opens SP in demo mode without any device check, using the selected port or COM1.
        /// </summary>
        private void VW1404_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == ' ')
            {               
                if (ComSel.SelectedIndex != -1)
                {
                    C_Port.PortName = ComSel.Text;
                }
                else
                {
                    C_Port.PortName = "COM1";
                }
                DemoFlag = true;
                this.MainThread = new Thread(MainControlThread);
                this.MainThread.SetApartmentState(ApartmentState.STA);
                this.MainThread.Start();
                this.Close();
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds m_ConnectPort, before the base form's
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The USB button starts checked, which matches connect_type's initial
        /// value of 1, and the serial port uses 115200 baud with 500 ms read and write timeouts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VW1404));
            this.RS232_Connect = new System.Windows.Forms.RadioButton();
            this.Net_Connect = new System.Windows.Forms.RadioButton();
            this.ComText = new System.Windows.Forms.Label();
            this.ComSel = new System.Windows.Forms.ComboBox();
            this.EthernetText = new System.Windows.Forms.Label();
            this.IPAddress_Connect = new IPAddressControlLib.IPAddressControl();
            this.m_ConnectPort = new System.IO.Ports.SerialPort(this.components);
            this.radioButton_DHCP = new System.Windows.Forms.RadioButton();
            this.Connect_Bn = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Connect_Bn)).BeginInit();
            this.SuspendLayout();
            // 
            // RS232_Connect
            // 
            this.RS232_Connect.AutoSize = true;
            this.RS232_Connect.Checked = true;
            this.RS232_Connect.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RS232_Connect.Location = new System.Drawing.Point(23, 12);
            this.RS232_Connect.Name = "RS232_Connect";
            this.RS232_Connect.Size = new System.Drawing.Size(53, 23);
            this.RS232_Connect.TabIndex = 1;
            this.RS232_Connect.TabStop = true;
            this.RS232_Connect.Text = "USB";
            this.RS232_Connect.UseVisualStyleBackColor = true;
            this.RS232_Connect.Click += new System.EventHandler(this.ConnectChange_Click);
            // 
            // Net_Connect
            // 
            this.Net_Connect.AutoSize = true;
            this.Net_Connect.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Net_Connect.Location = new System.Drawing.Point(23, 80);
            this.Net_Connect.Name = "Net_Connect";
            this.Net_Connect.Size = new System.Drawing.Size(82, 23);
            this.Net_Connect.TabIndex = 2;
            this.Net_Connect.Text = "Ethernet";
            this.Net_Connect.UseVisualStyleBackColor = true;
            this.Net_Connect.Click += new System.EventHandler(this.ConnectChange_Click);
            // 
            // ComText
            // 
            this.ComText.AutoSize = true;
            this.ComText.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComText.Location = new System.Drawing.Point(36, 39);
            this.ComText.Name = "ComText";
            this.ComText.Size = new System.Drawing.Size(72, 19);
            this.ComText.TabIndex = 3;
            this.ComText.Text = "Com Port:";
            // 
            // ComSel
            // 
            this.ComSel.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComSel.FormattingEnabled = true;
            this.ComSel.Location = new System.Drawing.Point(114, 40);
            this.ComSel.Name = "ComSel";
            this.ComSel.Size = new System.Drawing.Size(85, 23);
            this.ComSel.TabIndex = 4;
            // 
            // EthernetText
            // 
            this.EthernetText.AutoSize = true;
            this.EthernetText.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EthernetText.Location = new System.Drawing.Point(36, 114);
            this.EthernetText.Name = "EthernetText";
            this.EthernetText.Size = new System.Drawing.Size(25, 19);
            this.EthernetText.TabIndex = 5;
            this.EthernetText.Text = "IP:";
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
            this.IPAddress_Connect.Location = new System.Drawing.Point(67, 114);
            this.IPAddress_Connect.MinimumSize = new System.Drawing.Size(99, 23);
            this.IPAddress_Connect.Name = "IPAddress_Connect";
            this.IPAddress_Connect.ReadOnly = false;
            this.IPAddress_Connect.Size = new System.Drawing.Size(181, 23);
            this.IPAddress_Connect.TabIndex = 6;
            this.IPAddress_Connect.Text = "...";
            // 
            // m_ConnectPort
            // 
            this.m_ConnectPort.BaudRate = 115200;
            this.m_ConnectPort.ReadTimeout = 500;
            this.m_ConnectPort.WriteBufferSize = 4096;
            this.m_ConnectPort.WriteTimeout = 500;
            // 
            // radioButton_DHCP
            // 
            this.radioButton_DHCP.AutoSize = true;
            this.radioButton_DHCP.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_DHCP.Location = new System.Drawing.Point(23, 159);
            this.radioButton_DHCP.Name = "radioButton_DHCP";
            this.radioButton_DHCP.Size = new System.Drawing.Size(64, 23);
            this.radioButton_DHCP.TabIndex = 9;
            this.radioButton_DHCP.Text = "DHCP";
            this.radioButton_DHCP.UseVisualStyleBackColor = true;
            this.radioButton_DHCP.Visible = false;
            this.radioButton_DHCP.Click += new System.EventHandler(this.ConnectChange_Click);
            // 
            // Connect_Bn
            // 
            this.Connect_Bn.BackColor = System.Drawing.Color.Transparent;
            this.Connect_Bn.BackgroundImage = global::VW1404C.Properties.Resources.CORRECT__2_;
            this.Connect_Bn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Connect_Bn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Connect_Bn.Location = new System.Drawing.Point(312, 185);
            this.Connect_Bn.Name = "Connect_Bn";
            this.Connect_Bn.Size = new System.Drawing.Size(34, 34);
            this.Connect_Bn.TabIndex = 7;
            this.Connect_Bn.TabStop = false;
            this.Connect_Bn.Click += new System.EventHandler(this.Connect_Bn_Click);
            // 
            // VW1404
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "VW1404";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Video Wall 4K60";
            this.Load += new System.EventHandler(this.VW1404_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VW1404_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.Connect_Bn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
    /// <summary>
    /// Entry point: it runs the connection form on the STA main thread, and SP is started from that
    /// form on a thread of its own.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new VW1404());
        }

    }
}
