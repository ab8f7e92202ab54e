using System;
using System.IO.Ports;

namespace ProAction
{
    /// <summary>
    /// The indicator on a serial port. Parity is given by name (None, Odd, Even, Mark, Space) and
    /// stop bits as 1 or 2.
    /// </summary>
    public class SerialCommunication : ICommunication
    {
        private SerialPort port = new SerialPort();
        private String portName;
        private Int32 baudRate;
        private String parity;
        private Int32 dataBits;
        private Int32 stopBits;

        public SerialCommunication(String portName, Int32 baudRate, String parity, Int32 dataBits, Int32 stopBits)
        {
            this.portName = portName;
            this.baudRate = baudRate;
            this.parity = parity;
            this.dataBits = dataBits;
            this.stopBits = stopBits;
        }

        /// <summary>
        /// False when the port does not exist, is in use or refuses the settings.
        /// </summary>
        public Boolean Open()
        {
            try
            {
                port = new SerialPort(portName, baudRate, (Parity)Enum.Parse(typeof(Parity), parity, true), dataBits, (StopBits)stopBits);
                port.ReadTimeout = 2000;
                port.WriteTimeout = 2000;
                port.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Close()
        {
            port.Close();
        }

        public void Write(String text)
        {
            try
            {
                port.Write(text);
            }
            catch (Exception)
            {
                // A lost port shows as no reply.
            }
        }

        public Int32 ReadByte()
        {
            try
            {
                return port.ReadByte();
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
