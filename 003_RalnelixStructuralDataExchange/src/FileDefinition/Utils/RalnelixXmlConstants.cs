namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    /// <summary>
    /// 
    /// </summary>
    public class RalnelixXmlConstants : IXmlConstants
    {
        /// <summary>
        /// 
        /// </summary>
        public string ProjectElement { get; } = "project";
        /// <summary>
        /// 
        /// </summary>
        public string DefElement { get; } = "def";
        /// <summary>
        /// 
        /// </summary>
        public string UriAttribute { get; } = "uri";
        /// <summary>
        /// 
        /// </summary>
        public string ContainerElement { get; } = "Group";
        /// <summary>
        /// 
        /// </summary>
        public string TableElement { get; } = "table";

        /// <summary>
        /// 
        /// </summary>
        public string TableNameAttribute { get; } = "name";
        /// <summary>
        /// 
        /// </summary>
        public string DeletedObjElement { get; } = "deleteobj";
        /// <summary>
        /// 
        /// </summary>
        public string ObjElement { get; } = "instance";
        /// <summary>
        /// 
        /// </summary>
        public string IdElement { get; } = "id";
        /// <summary>
        /// 
        /// </summary>
        public string NameElement { get; } = "nm";
        /// <summary>
        /// 
        /// </summary>
        public string ParamElement { get; } = "param";
        /// <summary>
        /// 
        /// </summary>
        public string RowElement { get; } = "row";
        /// <summary>
        /// 
        /// </summary>
        public string ReferenceIdElement { get; } = "ri";
        /// <summary>
        /// 
        /// </summary>
        public string ReferenceNameElement { get; } = "rn";
        /// <summary>
        /// 
        /// </summary>
        public string ValueElement { get; } = "value";
        /// <summary>
        /// 
        /// </summary>
        public string XElement { get; } = "x";
        /// <summary>
        /// 
        /// </summary>
        public string EnumTypeElement { get; } = "t";
        /// <summary>
        /// 
        /// </summary>
        public string HeaderElement { get; } = "header";
        /// <summary>
        /// 
        /// </summary>
        public string DefProjectElement { get; } = "def_project";
        /// <summary>
        /// 
        /// </summary>
        public string DefContainerElement { get; } = "def_container";
        /// <summary>
        /// 
        /// </summary>
        public string DefTableElement { get; } = "def_table";
        /// <summary>
        /// 
        /// </summary>
        public string DefProgIdAttribute { get; } = "progid";
        /// <summary>
        /// 
        /// </summary>
        public string DefPropertyElement { get; } = "def_property";
        /// <summary>
        /// 
        /// </summary>
        public string DefSubTableElement { get; } = "def_subtable";
        /// <summary>
        /// 
        /// </summary>
        public string DefPropertyNameAttribute { get; } = "name";
        /// <summary>
        /// 
        /// </summary>
        public string DefPropertyIdAttribute { get; } = "x";

    }
}
