namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    /// <summary>
    /// Defines XML element and attribute name constants specific to TORTETRA Engineering's XML format.
    /// These constants ensure consistent handling of TORTETRA's proprietary XML structure.
    /// </summary>
    public class TortetraXmlConstants
    {
        /// <summary>Root XML element name representing a TORTETRA project file.</summary>
        public const string ProjectElement = "project";

        /// <summary>XML element name for definition section in TORTETRA XML.</summary>
        public const string DefElement = "def";

        /// <summary>Attribute name for URI references in XML elements.</summary>
        public const string UriAttribute = "uri";

        /// <summary>XML element name for container elements that hold multiple objects.</summary>
        public const string ContainerElement = "container";

        /// <summary>XML element name for table elements that hold grouped data entries.</summary>
        public const string TableElement = "table";

        /// <summary>XML attribute name for identifying table elements by name.</summary>
        public const string TableNameAttribute = "name";

        /// <summary>XML element name for objects marked for deletion in TORTETRA exchange.</summary>
        public const string DeletedObjElement = "deleteobj";

        /// <summary>XML element name for an object definition in TORTETRA XML.</summary>
        public const string ObjElement = "obj";

        /// <summary>XML element name for object identifier within TORTETRA XML structure.</summary>
        public const string IdElement = "id";

        /// <summary>XML element name for object name within TORTETRA XML structure.</summary>
        public const string NameElement = "nm";

        /// <summary>XML element name for a parameter collection in TORTETRA XML structure.</summary>
        public const string ParamElement = "p";

        /// <summary>XML element name for a row in a TORTETRA XML table structure.</summary>
        public const string RowElement = "row";

        /// <summary>XML element name for object identifier in TORTETRA XML structure.</summary>
        public const string ReferenceIdElement = "i";

        /// <summary>XML element name for object name (reference identifier) in TORTETRA XML structure.</summary>
        public const string ReferenceNameElement = "n";

        /// <summary>XML element name for numeric or text value within TORTETRA XML structure.</summary>
        public const string ValueElement = "v";

        /// <summary>XML element name for X-coordinate or extension marker in TORTETRA XML.</summary>
        public const string XElement = "x";

        /// <summary>XML element name for enumerated type values within TORTETRA XML.</summary>
        public const string EnumTypeElement = "t";

        /// <summary>XML element name for header information in TORTETRA XML structure.</summary>
        public const string HeaderElement = "h";

        /// <summary>XML element name for default project settings in TORTETRA definition file.</summary>
        public const string DefProjectElement = "def_project";

        /// <summary>XML element name for default container definitions in TORTETRA file.</summary>
        public const string DefContainerElement = "def_container";

        /// <summary>XML element name for default table definitions in TORTETRA file.</summary>
        public const string DefTableElement = "def_table";

        /// <summary>XML attribute name for program identifier in TORTETRA definition files.</summary>
        public const string DefProgIdAttribute = "progid";

        /// <summary>XML attribute name for a definition property in TORTETRA XML.</summary>
        public const string DefPropertyElement = "def_property";

        /// <summary>XML attribute name for a definition main table in TORTETRA XML.</summary>
        public const string DefSubTableElement = "def_subtable";

        /// <summary>XML attribute name for a definition property in TORTETRA XML.</summary>
        public const string DefPropertyNameAttribute = "name";

        /// <summary>XML attribute name for an index numbered within the object in TORTETRA XML.</summary>
        public const string DefPropertyIdAttribute = "x";
    }
}
