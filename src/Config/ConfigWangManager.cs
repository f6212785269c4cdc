/*
 * Reads and writes the kingdom settings (server URL, user name, selected town) as XML in
 * Wang.config.xml beside the executable. Load falls back to a new object with its defaults when
 * the file is absent.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Tools.Config
{
    /// <summary>
    /// 왕국 설정 파일 관리
    /// </summary>
    public static class ConfigWangManager
    {
        private static readonly string myPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Wang.config.xml");
        private static readonly XmlSerializer mySerializer = new XmlSerializer(typeof(ConfigGameWang));

        public static ConfigGameWang Load()
        {
            if (!File.Exists(myPath))
                return new ConfigGameWang();
            using (StreamReader reader = new StreamReader(myPath))
                return (ConfigGameWang)mySerializer.Deserialize(reader);
        }

        public static void Save(ConfigGameWang config)
        {
            // Overwrites any earlier file with the current values.
            using (StreamWriter writer = new StreamWriter(myPath))
                mySerializer.Serialize(writer, config);
        }
    }
}
