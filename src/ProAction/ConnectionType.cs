namespace ProAction
{
    /// <summary>
    /// The values of Settings.Mode: 0 is the serial port, any other value TCP/IP.
    /// </summary>
    public static class ConnectionType
    {
        public const int COM = 0;
        public const int TCPIP = 1;
    }
}
