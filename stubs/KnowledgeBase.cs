// Stand-in for the GeneXus SDK's knowledge base objects, which ship only with GeneXus: what the templates
// call, and the namespaces they import without using anything of them.
namespace Artech.Architecture.Common.Objects {
    using System.Collections.Generic;

    public class KBModel {
        /// <summary>
        /// The settings XML of each pattern, by pattern name.
        /// </summary>
        public Dictionary<string, string> PatternSettings { get; } = new Dictionary<string, string>();
    }

    public class KBObject {
        public KBModel Model { get; set; }
    }

    public class KBObjectPart {
    }
}

namespace Artech.Architecture.Common.Properties {
}

namespace Artech.Packages.Patterns.Objects {
    using System.Collections.Generic;
    using Artech.Architecture.Common.Objects;

    public class PatternInstance : KBObject {
        public PatternInstanceElement RootElement { get; set; }
    }

    public class PatternInstanceElement {
        public PatternInstanceElement(string type) {
            this.Type = type;
        }

        public string Type { get; }
        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>();
        public List<PatternInstanceElement> Children { get; } = new List<PatternInstanceElement>();
    }
}

namespace Artech.Genexus.Common.Objects {
    using System.Collections.Generic;
    using Artech.Architecture.Common.Objects;

    public class Transaction : KBObject {
        public List<string> KeyAttributes { get; } = new List<string>();
    }
}

namespace Artech.Genexus.Common.Objects.Sdt {
}

namespace Artech.Genexus.Common.Parts.WebPanel {
}

namespace Artech.Genexus.Common.Parts.Attribute {
}

namespace Artech.Genexus.Common {
    using System;

    public static class PartType {
        public static readonly Guid Procedure = new Guid("528d1c06-a9c2-420d-bd35-21dca83f12ff");
    }
}
