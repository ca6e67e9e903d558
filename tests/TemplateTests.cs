/*
 * Tests the template through the example's Program, so it sees the same instance shape the host
 * builds. Render writes settings with two system attributes and two suffixes, and always uses the
 * prefix CustomerValues.
 */
namespace PuntoExe.Patterns.PXOAV.Tests {
    using System.IO;
    using Artech.TemplateEngine;
    using PuntoExe.Patterns.PXOAV.Example;
    using Xunit;

    public class TemplateTests {
        private const string Name = "ValuesDeleteAttributeValueProcedureSource";

        private static string Render(string attributeId, string valueCode, string woriAttributes, string woriString, params string[] keys) {
            // Values go into single-quoted XML attributes unescaped, so they must not contain
            // quotes or markup characters.
            string settings = $"<S><SystemAttribute Name='OAVAttributeId' Value='{attributeId}' /><SystemAttribute Name='OAVAttributeValueCode' Value='{valueCode}' />"
                + $"<Suffix Name='ValuesWORIAttributes' Value='{woriAttributes}' /><Suffix Name='ValuesWORIString' Value='{woriString}' /></S>";
            StringWriter writer = new StringWriter();
            Program.Render(Program.CreateInstance(settings, "CustomerValues", keys), writer);
            return writer.ToString();
        }

        [Fact]
        public void FactoryGivesTheTemplateOnlyForItsName() {
            Assert.IsType<ValuesDeleteAttributeValueProcedureSource>(TemplatesClassesFactory.GetTemplateInstance(Name));
            // A template name the factory does not know gives null.
            Assert.Null(TemplatesClassesFactory.GetTemplateInstance("ValuesDeleteProcedureSource"));
        }

        [Fact]
        public void AccessorsReadTheInputsUntilCreateEmptyPropertiesTable() {
            ValuesDeleteAttributeValueProcedureSource template = (ValuesDeleteAttributeValueProcedureSource) TemplatesClassesFactory.GetTemplateInstance(Name);
            // Empty settings are enough, since only the accessor is read.
            template.PropertiesObject["Instance"] = Program.CreateInstance("<S />", "P", "K");
            Assert.NotNull(template.Instance);
            // Replaces the property table, so Instance no longer finds the value set above.
            template.CreateEmptyPropertiesTable();
            Assert.Null(template.Instance);
        }

        [Fact]
        public void RendersBothDeleteLoopsFromTheKeysAndTheSettings() {
            // Each key becomes one "Where K = &K" line joined by CRLF and a tab. The attribute-id
            // setting AttId then names the attribute compared with &OAVAttributeId.
            string loop = "For Each\r\n\tWhere CustomerId = &CustomerId\r\n\tWhere BranchId = &BranchId\r\n\tWhere AttId = &OAVAttributeId\r\n\tDefined By ";
            // The first loop is defined by the value-code setting as given. The second is defined
            // by the prefix followed by both suffixes: CustomerValues + NoRI + Text.
            Assert.Equal("<Part type=\"528d1c06-a9c2-420d-bd35-21dca83f12ff\">\r\n<Source><![CDATA["
                + loop + "ValueCode\r\n\tDelete\r\nEndFor\r\n\r\n"
                + loop + "CustomerValuesNoRIText\r\n\tDelete\r\nEndFor\t\r\n]]>\r\n\t</Source>\r\n</Part>\r\n\r\n\r\n",
                Render("AttId", "ValueCode", "NoRI", "Text", "CustomerId", "BranchId"));
        }

        [Fact]
        public void ASecondRenderUsesTheSettingsOfItsOwnModel() {
            // The first render loads its settings into the static configuration; the second must
            // replace them, or AttId would leak into its code.
            Render("AttId", "ValueCode", "NoRI", "Text", "Id");
            string code = Render("OtherId", "OtherCode", "Free", "Str", "Id");
            Assert.Contains("Where OtherId = &OAVAttributeId\r\n\tDefined By OtherCode", code);
            Assert.Contains("Defined By CustomerValuesFreeStr", code);
            Assert.DoesNotContain("AttId", code);
        }

        [Fact]
        public void DescriptionIsSharedByEveryInstance() {
            ValuesDeleteAttributeValueProcedureSource first = new ValuesDeleteAttributeValueProcedureSource();
            string description = first.Description;
            first.Description = "Deletes";
            Assert.Equal("Deletes", new ValuesDeleteAttributeValueProcedureSource().Description);
            // Description is shared, so the old value is put back for the other tests.
            first.Description = description;
        }
    }
}
