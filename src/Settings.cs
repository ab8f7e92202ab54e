/*
 * Holds the serial-port and TCP/IP connection values, toolbar and status-bar visibility flags and
 * two executable paths as public fields. The parameterless constructor fills defaults and checks
 * the disk for the executables. The other constructor copies each argument into its field
 * unchanged.
 */
using System.IO;

namespace ProactionDB
{
  public class Settings
  {
    public int Mode;
    public string SerialPort;
    public int BaudRate;
    public string Parity;
    public int DataBits;
    public int StopBits;
    public string TCPIPAddress;
    public int TCPIPPort;
    public int IndicatorType;
    public bool Toolbar;
    public bool Statusbar;
    public bool Textview;
    public string PCEEPath;
    public string PCESimulatorPath;

    /// <summary>
    /// Mode, TCPIPPort, IndicatorType and Textview are not set here, so they keep their field
    /// defaults of 0 and false.
    /// </summary>
    public Settings()
    {
      SerialPort = "COM1";
      BaudRate = 9600;
      Parity = "None";
      DataBits = 8;
      StopBits = 1;
      TCPIPAddress = "0.0.0.0";
      Toolbar = true;
      Statusbar = true;
      // Each executable path is kept only if that file exists when the object is built; otherwise
      // it becomes an empty string rather than null.
      if (File.Exists(@"C:\Program Files\Contoso Scale Works\ProAction PCE Editor\ProActionPCEE.exe"))
      {
        PCEEPath = @"C:\Program Files\Contoso Scale Works\ProAction PCE Editor\ProActionPCEE.exe";
      }
      else
      {
        PCEEPath = string.Empty;
      }
      if (File.Exists(@"C:\Program Files\Contoso Scale Works\ProAction PCE Simulator\PCESimulator.exe"))
      {
        PCESimulatorPath = @"C:\Program Files\Contoso Scale Works\ProAction PCE Simulator\PCESimulator.exe";
      }
      else
      {
        PCESimulatorPath = string.Empty;
      }
    }

    /// <summary>
    /// Nulls and out-of-range numbers pass straight through, since nothing here validates the
    /// arguments.
    /// </summary>
    public Settings(int mode, string serialPort, int baudRate, string parity, int dataBits, int stopBits, string tcpipAddress,
      int tcpipPort, int indicatorType, bool toolbar, bool statusbar, bool textview, string pceePath, string pceSimulatorPath)
    {
      Mode = mode;
      SerialPort = serialPort;
      BaudRate = baudRate;
      Parity = parity;
      DataBits = dataBits;
      StopBits = stopBits;
      TCPIPAddress = tcpipAddress;
      TCPIPPort = tcpipPort;
      IndicatorType = indicatorType;
      Toolbar = toolbar;
      Statusbar = statusbar;
      Textview = textview;
      PCEEPath = pceePath;
      PCESimulatorPath = pceSimulatorPath;
    }
  }
}
