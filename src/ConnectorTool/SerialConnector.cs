using System;
using System.IO.Ports;

namespace ConnectorTool
{
    /// <summary>
    /// Drives the SerialPort handed to SetSerialItem. The name is held here and applied when the
    /// port opens, so a bad name makes OpenPort return false instead of throwing.
    /// </summary>
    public class SerialConnector
    {
        private SerialPort m_Serial;

        public string PortName { get; set; }

        public void SetSerialItem(SerialPort port)
        {
            m_Serial = port;
        }

        public bool OpenPort(int baud)
        {
            try
            {
                ClosePort();
                m_Serial.PortName = PortName;
                m_Serial.BaudRate = baud;
                m_Serial.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void ClearReadBuf()
        {
            m_Serial.DiscardInBuffer();
        }

        public void SendData(byte[] data, int offset, int count)
        {
            m_Serial.Write(data, offset, count);
        }

        /// <summary>
        /// Returns the bytes that have come, up to count, or 0 when none come within the port's
        /// ReadTimeout.
        /// </summary>
        public int ReadData(byte[] data, int offset, int count)
        {
            try
            {
                return m_Serial.Read(data, offset, count);
            }
            catch (TimeoutException)
            {
                return 0;
            }
        }

        public void ClosePort()
        {
            if (m_Serial.IsOpen)
            {
                m_Serial.Close();
            }
        }
    }
}
