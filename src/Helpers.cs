namespace PuntoExe.Patterns.PXOAV.Helpers {
    using System.Collections.Generic;
    using System.Xml;
    using Artech.Genexus.Common.Objects;
    using PuntoExe.Patterns.PXOAV;

    public class GlobalOAVConfig {
        private Dictionary<string, string> m_SystemAttributes;
        private Dictionary<string, string> m_Suffixes;

        public static GlobalOAVConfig Config { get; private set; }

        /// <summary>
        /// Loads Config from the settings, replacing what was loaded before.
        /// </summary>
        public static void FromXml(PXOAVSettings settings) {
            XmlElement root = settings.ToXmlDocument().DocumentElement;
            GlobalOAVConfig config = new GlobalOAVConfig();
            config.m_SystemAttributes = ReadValues(root, "SystemAttribute");
            config.m_Suffixes = ReadValues(root, "Suffix");
            Config = config;
        }

        private static Dictionary<string, string> ReadValues(XmlElement root, string elementName) {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (XmlElement element in root.SelectNodes(elementName)) {
                values[element.GetAttribute("Name")] = element.GetAttribute("Value");
            }
            return values;
        }

        public string SystemAttribute(string name) {
            return m_SystemAttributes[name];
        }

        /// <summary>
        /// The value followed by the suffix configured under that name.
        /// </summary>
        public string Suffix(string name, string value) {
            return value + m_Suffixes[name];
        }
    }

    public static class GlobalOAV {
        /// <summary>
        /// One "Where K = &amp;K" for each key attribute, joined to match the template's indentation.
        /// </summary>
        public static string WhereTrnKeysAsVariables(Transaction transaction) {
            List<string> conditions = new List<string>();
            foreach (string key in transaction.KeyAttributes) {
                conditions.Add("Where " + key + " = &" + key);
            }
            return string.Join("\r\n\t", conditions);
        }
    }
}
