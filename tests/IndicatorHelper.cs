using System;
using System.Net;
using System.Net.Sockets;
using IndicatorStandIn;
using ProAction;
using ProactionDB;

namespace ProActionDBE.Tests
{
    /// <summary>
    /// Starts the indicator stand-in in this process on a free loopback port and points the saved
    /// settings at it (TCP/IP, 127.0.0.1); Dispose stops it.
    /// </summary>
    internal sealed class IndicatorHelper : IDisposable
    {
        public readonly Indicator Indicator = Indicator.Start(0);

        public IndicatorHelper()
        {
            PointSettingsAt(Indicator.Port);
        }

        /// <summary>A connection to the stand-in, to read what it holds.</summary>
        public Communicator Connect()
        {
            return new Communicator(new TCPIPCommunication("127.0.0.1", Indicator.Port));
        }

        public static void PointSettingsAt(int port)
        {
            Settings settings = SettingsTools.LoadFromFile();
            settings.Mode = ConnectionType.TCPIP;
            settings.TCPIPAddress = "127.0.0.1";
            settings.TCPIPPort = port;
            SettingsTools.SaveToFile(settings);
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int ClosedPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Indicator.Stop();
        }
    }
}
