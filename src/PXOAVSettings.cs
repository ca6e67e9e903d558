/*
 * Keeps the raw PXOAV settings XML taken from a model, and parses it only when asked.
 */
namespace PuntoExe.Patterns.PXOAV {
    using System.Xml;
    using Artech.Architecture.Common.Objects;

    public class PXOAVSettings {
        private string m_Xml;

        /// <summary>
        /// The settings the model keeps for the PXOAV pattern.
        /// </summary>
        public static PXOAVSettings Get(KBModel model) {
            PXOAVSettings settings = new PXOAVSettings();
            settings.m_Xml = model.PatternSettings["PXOAV"];
            return settings;
        }

        public XmlDocument ToXmlDocument() {
            XmlDocument document = new XmlDocument();
            // Each call parses again into a new document, and malformed XML throws XmlException.
            document.LoadXml(m_Xml);
            return document;
        }
    }
}
