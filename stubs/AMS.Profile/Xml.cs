// Stand-in for the AMS.Profile library's Xml class, which no package registry serves. Written from
// the program's callers (SettingsTools) only: named values in sections of one XML file, read with a
// default and written to the file at once.
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace AMS.Profile
{
    public class Xml
    {
        private readonly string fileName;

        public Xml(string fileName)
        {
            this.fileName = fileName;
            RootName = "profile";
        }

        public string RootName { get; set; }

        public int GetValue(string section, string entry, int defaultValue)
        {
            string value = Read(section, entry);
            int result;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public string GetValue(string section, string entry, string defaultValue)
        {
            return Read(section, entry) ?? defaultValue;
        }

        public bool GetValue(string section, string entry, bool defaultValue)
        {
            string value = Read(section, entry);
            bool result;
            return bool.TryParse(value, out result) ? result : defaultValue;
        }

        public void SetValue(string section, string entry, object value)
        {
            XmlDocument document = Load() ?? new XmlDocument { PreserveWhitespace = true };
            if (document.DocumentElement == null) document.AppendChild(document.CreateElement(RootName));

            XmlElement sectionElement = Find(document.DocumentElement, "section", section);
            if (sectionElement == null)
            {
                sectionElement = document.CreateElement("section");
                sectionElement.SetAttribute("name", section);
                document.DocumentElement.AppendChild(sectionElement);
            }

            XmlElement entryElement = Find(sectionElement, "entry", entry);
            if (entryElement == null)
            {
                entryElement = document.CreateElement("entry");
                entryElement.SetAttribute("name", entry);
                sectionElement.AppendChild(entryElement);
            }

            entryElement.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
            document.Save(fileName);
        }

        private string Read(string section, string entry)
        {
            XmlDocument document = Load();
            if (document == null || document.DocumentElement == null) return null;

            XmlElement sectionElement = Find(document.DocumentElement, "section", section);
            XmlElement entryElement = sectionElement == null ? null : Find(sectionElement, "entry", entry);
            return entryElement == null ? null : entryElement.InnerText;
        }

        private XmlDocument Load()
        {
            if (!File.Exists(fileName)) return null;
            // Whitespace is kept, so an empty value reads back empty rather than as indentation.
            XmlDocument document = new XmlDocument { PreserveWhitespace = true };
            document.Load(fileName);
            return document;
        }

        private static XmlElement Find(XmlElement parent, string elementName, string name)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.Name == elementName && element.GetAttribute("name") == name) return element;
            }
            return null;
        }
    }
}
