/*
 * Generates the source of a procedure part that deletes the stored values of one attribute. Each
 * template keeps its inputs (object, part, pattern instance and element) in its own property
 * table. RenderCode reads the instance and element from that table, loads the pattern settings
 * into shared configuration, and then writes an XML Part element. Its CDATA source holds two For
 * Each loops that delete records. A factory maps a template name string to a new template.
 */
namespace Artech.TemplateEngine {
    using System;
    using Artech.Helper;
    using System.ComponentModel;
    using System.IO;
	using Artech.Architecture.Common;
    using Artech.Architecture.Common.Objects;
    using Artech.Architecture.Common.Properties;
    using Artech.Packages.Patterns;
    using Artech.Packages.Patterns.Objects;
    using Artech.Genexus.Common.Objects;
    using Artech.Genexus.Common.Parts.WebPanel;
    using Artech.Genexus.Common.Objects.Sdt;
    using Artech.Genexus.Common.Parts.Attribute;
    using Artech.Genexus.Common;
    using Artech.Genexus.Common.Parts;
    using PuntoExe.Patterns.PXOAV;
    using PuntoExe.Patterns.PXOAV.Helpers;

    
	[Serializable]
    public class ValuesDeleteAttributeValueProcedureSource: Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface {
        /// <summary>
        /// These static fields are shared by every instance, so the setters below change the value
        /// for all templates, not just this one.
        /// </summary>
        private static string myDirectoryName = "C:\\FileServer\\Projects\\Patterns\\PuntoExe\\3.0\\For X\\DktCompiler\\PXOAV\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Selection Web Form";
        public static string myTargetLanguage = "GX";
        
        
        /// <summary>
        /// Each template starts with its own table holding the four entries that the Object, Part,
        /// Instance and Element properties read and write.
        /// </summary>
        protected PropertyTable m_Properties = CreatePropertiesTable();

        public ValuesDeleteAttributeValueProcedureSource () {
        }
        
        public virtual bool IsMainTemplate {
            get {
                return true;
            }
        }
        public virtual string DirectoryName {
            get {
                return myDirectoryName;
            }
            set {
                myDirectoryName = value;
            }
        }
        public virtual string LanguageString {
            get {
                return myLanguageString;
            }
            set {
                myLanguageString = value;
            }
        }
        public virtual string Description {
            get {
                return myDescription;
            }
            set {
                myDescription = value;
            }
        }
        public virtual string TargetLanguage {
            get {
                return myTargetLanguage;
            }
            set {
                myTargetLanguage = value;
            }
        }
        
        /// <summary>
        /// Assigning a new table here also changes what Object, Part, Instance and Element return,
        /// because they index into this field.
        /// </summary>
        public virtual PropertyTable PropertiesObject {
            get {
                return m_Properties;
            }
            set {
                m_Properties = value;
            }
        }
        
        [Description("")]
        public virtual KBObject Object {
            get {
                // The value is stored under the key "Object", which must match the name of a spec
                // added in CreatePropertiesTable.
                return (KBObject) this.m_Properties["Object"];
            }
            set {
                this.m_Properties["Object"] = value;
            }
        }
        [Description("")]
        public virtual KBObjectPart Part {
            get {
                return (KBObjectPart) this.m_Properties["Part"];
            }
            set {
                this.m_Properties["Part"] = value;
            }
        }
        [Description("")]
        public virtual PatternInstance Instance {
            get {
                return (PatternInstance) this.m_Properties["Instance"];
            }
            set {
                this.m_Properties["Instance"] = value;
            }
        }
        [Description("")]
        public virtual PatternInstanceElement Element {
            get {
                return (PatternInstanceElement) this.m_Properties["Element"];
            }
            set {
                this.m_Properties["Element"] = value;
            }
        }


        /// <summary>
        /// Replacing the table drops every value set earlier through the properties, so Instance
        /// and Element must be assigned again before RenderCode.
        /// </summary>
        public virtual void CreateEmptyPropertiesTable() {
            m_Properties =  CreatePropertiesTable();
        }
        
        public virtual void RenderCode(TextWriter writer) {
			// Instance and Element come from the property table, and Instance is dereferenced
			// below, so both must be set before this call.
			PXOAVInstance patternInstance = PXOAVInstance.Load(Instance);
			var element = patternInstance.GetElement<ProcedureElement>(Element);

			// The settings are loaded into the static configurations first, because the Suffix and
			// SystemAttribute calls below read from them.
			PXOAVSettings settings = PXOAVSettings.Get(Instance.Model);
			GlobalOAVConfig.FromXml(settings);
			PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(settings.ToXmlDocument());
			Transaction trnValues = patternInstance.Values.ParentTransaction;
			string attributePrefix = patternInstance.Values.AttributesPrefix;
			// The suffixes are chained: the second Suffix call is applied to the result of the
			// first, which is built on the values prefix.
			string woriAttributes = GlobalOAVConfig.Config.Suffix("ValuesWORIAttributes",attributePrefix);
			string woriString = GlobalOAVConfig.Config.Suffix("ValuesWORIString",woriAttributes);

            // The output is a Part element of procedure type whose Source wraps the generated code
            // in CDATA.
            this.Write(writer, "<Part type=\"");
			this.Write(writer, PartType.Procedure);
			this.Write(writer, "\">\r\n<Source><![CDATA[For Each\r\n\t");
			// The filter built from the values transaction keys, passed as variables, limits both
			// loops to the same parent record.
			this.Write(writer, GlobalOAV.WhereTrnKeysAsVariables(trnValues));
			this.Write(writer, "\r\n\t");
			this.Write(writer, "Where ");
			this.Write(writer, GlobalOAVConfig.Config.SystemAttribute("OAVAttributeId"));
			this.Write(writer, " ");
			this.Write(writer, "= &OAVAttributeId\r\n\tDefined By ");
			this.Write(writer, GlobalOAVConfig.Config.SystemAttribute("OAVAttributeValueCode"));
			this.Write(writer, "\r\n\t");
			// The first loop deletes the rows for &OAVAttributeId in the table defined by the
			// value-code system attribute.
			this.Write(writer, "Delete\r\nEndFor\r\n\r\nFor Each\r\n\t");
			// The second loop uses the same filter but is defined by the derived attribute name,
			// so it deletes from the table that holds that attribute.
			this.Write(writer, GlobalOAV.WhereTrnKeysAsVariables(trnValues));
			this.Write(writer, "\r\n\t");
			this.Write(writer, "Where ");
			this.Write(writer, GlobalOAVConfig.Config.SystemAttribute("OAVAttributeId"));
			this.Write(writer, " ");
			this.Write(writer, "= &OAVAttributeId\r\n\tDefined By ");
			this.Write(writer, woriString);
			this.Write(writer, "\r\n\t");
			this.Write(writer, "Delete\r\nEndFor\t\r\n]]>\r\n\t</Source>\r\n</Part>\r\n\r\n\r\n");
        }
        
        public virtual void DisposeDomain() {
        }
        
        /// <summary>
        /// Each spec name here is the key that a property indexes with, and a misspelling would
        /// break the link between them.
        /// </summary>
        private static PropertyTable CreatePropertiesTable() {
            PropertyTable propertyTable = new PropertyTable();
            PropertySpec propSpec;
            propSpec = new PropertySpec("Object", typeof(KBObject), "", "");
            propertyTable.Properties.Add(propSpec);
            
            propSpec = new PropertySpec("Part", typeof(KBObjectPart), "", "");
            propertyTable.Properties.Add(propSpec);
            
            propSpec = new PropertySpec("Instance", typeof(PatternInstance), "", "");
            propertyTable.Properties.Add(propSpec);
            
            propSpec = new PropertySpec("Element", typeof(PatternInstanceElement), "", "");
            propertyTable.Properties.Add(propSpec);
            return propertyTable;
        }
    }
	
    [Serializable]    
    public class TemplatesClassesFactory {
        private TemplatesClassesFactory() {
        }
        /// <summary>
        /// The name must match the case exactly; any other name, including null, falls through and
        /// returns null.
        /// </summary>
        public static Template GetTemplateInstance(string templateName) {
            switch (templateName) { 
            case "ValuesDeleteAttributeValueProcedureSource":
                return new ValuesDeleteAttributeValueProcedureSource();
            }
            return null;
        }
    }
}
