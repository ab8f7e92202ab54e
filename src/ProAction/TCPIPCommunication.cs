/*
 * Connects to the indicator over TCP and hands out its replies one byte at a time from a 1024-byte
 * buffer that is refilled by socket reads. Open resets the buffer state and sets the stream that
 * Write and ReadByte use, so it must succeed first. Write and ReadByte swallow their failures, and
 * ReadByte turns a failure, 2 s of silence or a closed connection into -1.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace ProAction
{
    /// <summary>
    /// The indicator over TCP/IP. Connecting gives up after 3 s, so an unreachable address fails
    /// fast.
    /// </summary>
    public class TCPIPCommunication : ICommunication
    {
        private String address;
        private Int32 port;
        private TcpClient client;
        private NetworkStream stream;
        private Byte[] buffer = new Byte[1024];
        private Int32 count;
        private Int32 position;

        public TCPIPCommunication(String address, Int32 port)
        {
            this.address = address;
            this.port = port;
        }

        public Boolean Open()
        {
            client = new TcpClient();
            // Discards any unread bytes from an earlier connection, so a reopened connection never
            // returns a stale reply.
            count = position = 0;
            try
            {
                IAsyncResult connecting = client.BeginConnect(address, port, null, null);
                // When 3000 ms pass with the connect still pending, the attempt is abandoned by
                // closing the client.
                if (!connecting.AsyncWaitHandle.WaitOne(3000))
                {
                    client.Close();
                    return false;
                }
                // Throws when the connection failed, for example when it was refused, and the
                // catch below turns that into false.
                client.EndConnect(connecting);
                stream = client.GetStream();
                return true;
            }
            catch (Exception)
            {
                client.Close();
                return false;
            }
        }

        public void Close()
        {
            if (client != null) client.Close();
        }

        public void Write(String text)
        {
            try
            {
                Byte[] bytes = Encoding.ASCII.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception)
            {
                // A lost connection shows as no reply.
            }
        }

        public Int32 ReadByte()
        {
            if (position == count)
            {
                try
                {
                    // Poll takes microseconds, so 2000000 is 2 s. It also reports true when the
                    // peer has closed, and Read then returns 0.
                    if (!client.Client.Poll(2000000, SelectMode.SelectRead)) return -1;
                    count = stream.Read(buffer, 0, buffer.Length);
                }
                catch (Exception)
                {
                    count = 0;
                }
                position = 0;
                if (count <= 0)
                {
                    // Keeps position equal to count, so the next call tries another read.
                    count = 0;
                    return -1;
                }
            }
            return buffer[position++];
        }
    }
}
