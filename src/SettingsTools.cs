/*
 * Persists application settings in one XML profile under the machine-wide application-data folder.
 * The static constructor opens that profile once at the path from SettingsFileName, and every
 * later load and save goes through that shared instance. LoadFromFile copies each stored entry,
 * found by section and key, into a new Settings object, with a built-in default for each entry.
 * SaveToFile writes the same section and key pairs back.
 */
using System;

namespace ProactionDB
{
    internal static class SettingsTools
    {
        /// <summary>
        /// Shared by load and save. It is created once in the static constructor, so the file path
        /// is fixed for the life of the process.
        /// </summary>
        private static AMS.Profile.Xml settingsFile;

        static SettingsTools()
        {
            settingsFile = new AMS.Profile.Xml(SettingsFileName);
            // Names the XML root element under which the profile keeps its sections.
            settingsFile.RootName = "AppSettings";
        }

        public static string SettingsFileName
        {
            get
            {
                // CommonApplicationData is shared by all users of the machine rather than kept per
                // user.
                string commonAppDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                string folder = commonAppDataFolder + @"\Northwind Instruments\ProActionDBE";

                // This check runs on every read of the property, so a deleted folder is recreated
                // before the path is handed out for the profile to write into.
                if (!System.IO.Directory.Exists(folder))
                {
                    System.IO.Directory.CreateDirectory(folder);
                }

                return System.IO.Path.Combine(folder, "SettingsFile.xml");
            }
        }

        /// <summary>
        /// Gets all settings from the configuration file and returns them in a 
        /// <see href="Settings"/> object
        /// </summary>
        public static Settings LoadFromFile()
        {
            Settings settings = new Settings();

            // Each third argument is the fallback used when the entry is absent, and its type
            // decides how the stored text is read back. For example, a missing BaudRate gives the
            // int 9600.
            settings.Mode = settingsFile.GetValue("Communication", "Mode", ProAction.ConnectionType.COM);
            settings.SerialPort = settingsFile.GetValue("Communication", "SerialPort", "COM1");
            settings.BaudRate = settingsFile.GetValue("Communication", "BaudRate", 9600);
            settings.Parity = settingsFile.GetValue("Communication", "Parity", "None");
            settings.DataBits = settingsFile.GetValue("Communication", "DataBits", 8);
            settings.StopBits = settingsFile.GetValue("Communication", "StopBits", 1);
            settings.TCPIPAddress = settingsFile.GetValue("Communication", "TCPIPAddress", "203.0.113.1");
            settings.TCPIPPort = settingsFile.GetValue("Communication", "TCPIPPort", 10001);
            settings.IndicatorType = settingsFile.GetValue("Parameters", "IndicatorType", 0);

            settings.Toolbar = settingsFile.GetValue("View", "Toolbar", true);
            settings.Statusbar = settingsFile.GetValue("View", "Statusbar", true);
            settings.Textview = settingsFile.GetValue("View", "TextView", false);

            // The stored path is read only when the new Settings object leaves this property null
            // or empty. A non-empty value already set there takes priority over the file.
            if (string.IsNullOrEmpty(settings.PCEEPath))
                settings.PCEEPath = settingsFile.GetValue("Tools", "PCEEPath", string.Empty);

            if (string.IsNullOrEmpty(settings.PCESimulatorPath))
                settings.PCESimulatorPath = settingsFile.GetValue("Tools", "PCESimulatorPath", string.Empty);

            return settings;
        }

        /// <summary>
        /// Saves all settings contained in the <see href="Settings"/> object to a configuration file
        /// </summary>
        public static void SaveToFile(Settings settings)
        {
            // Section and key strings must match those in LoadFromFile exactly. Otherwise a saved
            // value is never read back, and its default returns on the next load.
            settingsFile.SetValue("Communication", "Mode", settings.Mode);
            settingsFile.SetValue("Communication", "SerialPort", settings.SerialPort);
            settingsFile.SetValue("Communication", "BaudRate", settings.BaudRate);
            settingsFile.SetValue("Communication", "Parity", settings.Parity);
            settingsFile.SetValue("Communication", "DataBits", settings.DataBits);
            settingsFile.SetValue("Communication", "StopBits", settings.StopBits);
            settingsFile.SetValue("Communication", "TCPIPAddress", settings.TCPIPAddress);
            settingsFile.SetValue("Communication", "TCPIPPort", settings.TCPIPPort);
            settingsFile.SetValue("Parameters", "IndicatorType", settings.IndicatorType);
            settingsFile.SetValue("View", "Toolbar", settings.Toolbar);
            settingsFile.SetValue("View", "Statusbar", settings.Statusbar);
            settingsFile.SetValue("View", "TextView", settings.Textview);
            settingsFile.SetValue("Tools", "PCEEPath", settings.PCEEPath);
            settingsFile.SetValue("Tools", "PCESimulatorPath", settings.PCESimulatorPath);
        }
    }
}
