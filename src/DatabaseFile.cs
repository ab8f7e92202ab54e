using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ProactionDB
{
    /// <summary>
    /// A .DBE file is the XML serialization of the table list. A file that does not read throws.
    /// </summary>
    public class DatabaseFile
    {
        public List<DatabaseSchema> ReadFile(String fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<DatabaseSchema>));
            using (StreamReader reader = new StreamReader(fileName))
            {
                return (List<DatabaseSchema>)serializer.Deserialize(reader);
            }
        }

        public void SaveFile(String fileName, List<DatabaseSchema> list)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<DatabaseSchema>));
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                serializer.Serialize(writer, list);
            }
        }
    }
}
