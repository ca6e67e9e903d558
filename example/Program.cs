/*
 * Renders the PXOAV delete-attribute-value procedure source outside GeneXus by doing the host's
 * part. Main reads PXOAVSettings.xml from the output folder and passes it, with the prefix and
 * keys from the command line, to CreateInstance. CreateInstance builds the tree the pattern reads:
 * a PXOAV root, one Values element carrying the transaction and prefix, and one Procedure element
 * under it. Render then hands that tree to the template and writes the code.
 */
namespace PuntoExe.Patterns.PXOAV.Example {
    using System;
    using System.IO;
    using Artech.Architecture.Common.Objects;
    using Artech.Genexus.Common.Objects;
    using Artech.Packages.Patterns.Objects;
    using Artech.TemplateEngine;

    /// <summary>
    /// Does the host's part: builds the pattern instance as GeneXus would, and renders the template.
    /// </summary>
    public class Program {
        public static void Main(string[] args) {
            // At least a prefix and one key are needed; for "CustomerValues CustomerId BranchId",
            // args[1..] gives the two keys.
            if (args.Length < 2) {
                Console.WriteLine("usage: dotnet run --project example -- <AttributesPrefix> <KeyAttribute>...");
                return;
            }
            string settings = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PXOAVSettings.xml"));
            Render(CreateInstance(settings, args[0], args[1..]), Console.Out);
        }

        public static PatternInstance CreateInstance(string settings, string attributesPrefix, params string[] keyAttributes) {
            PatternInstance instance = new PatternInstance();
            instance.Model = new KBModel();
            // PXOAVSettings.Get reads the settings back from the model under this same key.
            instance.Model.PatternSettings["PXOAV"] = settings;
            Transaction transaction = new Transaction();
            transaction.KeyAttributes.AddRange(keyAttributes);
            PatternInstanceElement values = new PatternInstanceElement("Values");
            values.Attributes["ParentTransaction"] = transaction;
            values.Attributes["AttributesPrefix"] = attributesPrefix;
            values.Children.Add(new PatternInstanceElement("Procedure"));
            instance.RootElement = new PatternInstanceElement("PXOAV");
            instance.RootElement.Children.Add(values);
            return instance;
        }

        public static void Render(PatternInstance instance, TextWriter writer) {
            // The factory picks the template class by this name.
            ITemplateInterface template = (ITemplateInterface) TemplatesClassesFactory.GetTemplateInstance("ValuesDeleteAttributeValueProcedureSource");
            template.PropertiesObject["Instance"] = instance;
            // This is the Procedure element, and its path depends on the order CreateInstance adds
            // children: Values is the root's first child, and Procedure is the first child of
            // Values.
            template.PropertiesObject["Element"] = instance.RootElement.Children[0].Children[0];
            template.RenderCode(writer);
        }
    }
}
