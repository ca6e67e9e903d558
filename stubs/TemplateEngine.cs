// Stand-in for the GeneXus SDK's template engine, which ships only with GeneXus: what the templates call.
namespace Artech.TemplateEngine {
    using System.IO;
    using Artech.Helper;

    public class Template {
        protected void Write(TextWriter writer, object value) {
            writer.Write(value);
        }
    }

    public interface ITemplateInterface {
        PropertyTable PropertiesObject { get; set; }
        void RenderCode(TextWriter writer);
    }

    public interface ITemplateInfoInterface {
    }

    public interface IMainTemplateInterface {
    }
}

namespace Artech.Helper {
    using System;
    using System.Collections.Generic;

    public class PropertySpec {
        public PropertySpec(string name, Type type, string category, string description) {
        }
    }

    public class PropertyTable {
        private Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

        public object this[string name] {
            get {
                return m_Values.GetValueOrDefault(name);
            }
            set {
                m_Values[name] = value;
            }
        }
    }
}
