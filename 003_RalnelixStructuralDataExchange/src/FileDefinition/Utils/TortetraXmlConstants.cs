namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    /// <summary>
    /// Defines XML element and attribute name constants specific to TORTETRA Engineering's XML format.
    /// These constants ensure consistent handling of TORTETRA's proprietary XML structure.
    /// </summary>
    public class TortetraXmlConstants : IXmlConstants
    {
        /// <summary>Root XML element name representing a TORTETRA project file.</summary>
        public string ProjectElement { get; } = "project";

        /// <summary>XML element name for definition section in TORTETRA XML.</summary>
        public string DefElement { get; } = "def";

        /// <summary>Attribute name for URI references in XML elements.</summary>
        public string UriAttribute { get; } = "uri";

        /// <summary>XML element name for container elements that hold multiple objects.</summary>
        public string ContainerElement { get; } = "container";

        /// <summary>XML element name for table elements that hold grouped data entries.</summary>
        public string TableElement { get; } = "table";

        /// <summary>XML attribute name for identifying table elements by name.</summary>
        public string TableNameAttribute { get; } = "name";

        /// <summary>XML element name for objects marked for deletion in TORTETRA exchange.</summary>
        public string DeletedObjElement { get; } = "deleteobj";

        /// <summary>XML element name for an object definition in TORTETRA XML.</summary>
        public string ObjElement { get; } = "obj";

        /// <summary>XML element name for object identifier within TORTETRA XML structure.</summary>
        public string IdElement { get; } = "id";

        /// <summary>XML element name for object name within TORTETRA XML structure.</summary>
        public string NameElement { get; } = "nm";

        /// <summary>XML element name for a parameter collection in TORTETRA XML structure.</summary>
        public string ParamElement { get; } = "p";

        /// <summary>XML element name for a row in a TORTETRA XML table structure.</summary>
        public string RowElement { get; } = "row";

        /// <summary>XML element name for object identifier in TORTETRA XML structure.</summary>
        public string ReferenceIdElement { get; } = "i";

        /// <summary>XML element name for object name (reference identifier) in TORTETRA XML structure.</summary>
        public string ReferenceNameElement { get; } = "n";

        /// <summary>XML element name for numeric or text value within TORTETRA XML structure.</summary>
        public string ValueElement { get; } = "v";

        /// <summary>XML element name for X-coordinate or extension marker in TORTETRA XML.</summary>
        public string XElement { get; } = "x";

        /// <summary>XML element name for enumerated type values within TORTETRA XML.</summary>
        public string EnumTypeElement { get; } = "t";

        /// <summary>XML element name for header information in TORTETRA XML structure.</summary>
        public string HeaderElement { get; } = "h";

        /// <summary>XML element name for default project settings in TORTETRA definition file.</summary>
        public string DefProjectElement { get; } = "def_project";

        /// <summary>XML element name for default container definitions in TORTETRA file.</summary>
        public string DefContainerElement { get; } = "def_container";

        /// <summary>XML element name for default table definitions in TORTETRA file.</summary>
        public string DefTableElement { get; } = "def_table";

        /// <summary>XML attribute name for program identifier in TORTETRA definition files.</summary>
        public string DefProgIdAttribute { get; } = "progid";

        /// <summary>XML attribute name for a definition property in TORTETRA XML.</summary>
        public string DefPropertyElement { get; } = "def_property";

        /// <summary>XML attribute name for a definition main table in TORTETRA XML.</summary>
        public string DefSubTableElement { get; } = "def_subtable";

        /// <summary>XML attribute name for a definition property in TORTETRA XML.</summary>
        public string DefPropertyNameAttribute { get; } = "name";

        /// <summary>XML attribute name for an index numbered within the object in TORTETRA XML.</summary>
        public string DefPropertyIdAttribute { get; } = "x";
    }
}
