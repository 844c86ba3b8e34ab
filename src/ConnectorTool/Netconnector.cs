using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ConnectorTool
{
    /// <summary>
    /// A TCP client to the device. Reads wait at most 500 ms.
    /// </summary>
    public class Netconnector
    {
        private TcpClient m_Client;
        private NetworkStream m_Stream;

        /// <summary>
        /// Closes any earlier connection, then connects; false when nothing answers within 2 s.
        /// </summary>
        public bool NetConnect(IPAddress ip, int port)
        {
            NetClose();
            m_Client = new TcpClient();
            try
            {
                IAsyncResult result = m_Client.BeginConnect(ip, port, null, null);
                if (!result.AsyncWaitHandle.WaitOne(2000))
                {
                    NetClose();
                    return false;
                }
                m_Client.EndConnect(result);
                m_Stream = m_Client.GetStream();
                m_Stream.ReadTimeout = 500;
                return true;
            }
            catch (Exception)
            {
                NetClose();
                return false;
            }
        }

        public void SendData(byte[] data, int offset, int count)
        {
            m_Stream.Write(data, offset, count);
        }

        /// <summary>
        /// Returns the bytes that have come, up to count, or 0 on time-out.
        /// </summary>
        public int ReadData(byte[] data, int offset, int count)
        {
            try
            {
                return m_Stream.Read(data, offset, count);
            }
            catch (IOException)
            {
                return 0;
            }
        }

        public void NetClose()
        {
            if (m_Client != null)
            {
                m_Client.Close();
                m_Client = null;
                m_Stream = null;
            }
        }
    }
}
