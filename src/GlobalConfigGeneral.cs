namespace PuntoExe.Patterns.PXTools.Helper {
    using System.Xml;

    public static class GlobalConfigGeneral {
        /// <summary>
        /// The general configuration of the PuntoExe patterns.
        /// </summary>
        public static XmlDocument Config { get; private set; }

        public static void FromXml(XmlDocument document) {
            Config = document;
        }
    }
}
