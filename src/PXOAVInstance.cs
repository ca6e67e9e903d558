/*
 * Wraps a pattern instance's element tree in typed objects. Load walks the root's children and
 * wraps a Values element in ValuesElement. It also registers a ProcedureElement for each Procedure
 * child, keyed by that element object. GetElement later finds the wrapper from the same element,
 * so it only works for elements Load has seen.
 */
namespace PuntoExe.Patterns.PXOAV {
    using System.Collections.Generic;
    using Artech.Genexus.Common.Objects;
    using Artech.Packages.Patterns.Objects;

    public class PXOAVInstance {
        /// <summary>
        /// Keyed by the element objects met in Load, not by their type names.
        /// </summary>
        private Dictionary<PatternInstanceElement, object> m_Elements = new Dictionary<PatternInstanceElement, object>();

        public ValuesElement Values { get; private set; }

        /// <summary>
        /// Reads the root's Values element, and a ProcedureElement for each Procedure element under it.
        /// </summary>
        public static PXOAVInstance Load(PatternInstance instance) {
            PXOAVInstance patternInstance = new PXOAVInstance();
            foreach (PatternInstanceElement element in instance.RootElement.Children) {
                if (element.Type == "Values") {
                    // With several Values elements, the last one wins; if there is none, Values
                    // stays null.
                    patternInstance.Values = new ValuesElement(element);
                    foreach (PatternInstanceElement child in element.Children) {
                        if (child.Type == "Procedure") {
                            patternInstance.m_Elements[child] = new ProcedureElement();
                        }
                    }
                }
            }
            return patternInstance;
        }

        /// <summary>
        /// An element Load did not register has no entry here, and asking for the wrong T fails the
        /// cast.
        /// </summary>
        public T GetElement<T>(PatternInstanceElement element) {
            return (T) m_Elements[element];
        }
    }

    public class ValuesElement {
        private PatternInstanceElement m_Element;

        public ValuesElement(PatternInstanceElement element) {
            m_Element = element;
        }

        /// <summary>
        /// Reads the element's attribute on each access rather than keeping a copy.
        /// </summary>
        public Transaction ParentTransaction {
            get {
                return (Transaction) m_Element.Attributes["ParentTransaction"];
            }
        }

        public string AttributesPrefix {
            get {
                return (string) m_Element.Attributes["AttributesPrefix"];
            }
        }
    }

    /// <summary>
    /// A procedure of the Values element; its template reads nothing of it but its kind.
    /// </summary>
    public class ProcedureElement {
    }
}
