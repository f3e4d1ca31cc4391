/*
 * Names of the XML elements and attributes used by one exchange file layout, exposed as get-only
 * properties so that each implementation supplies its own strings. The first group covers project
 * data: containers, tables, objects, deleted objects, rows, params, references and values. The
 * Def-prefixed group covers the definition file: project, container, table, property and sub-table
 * elements, plus ProgId, property-name and property-id attributes.
 */
namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    /// <summary>
    /// Constants, specific for the files/xml
    /// </summary>
    public interface IXmlConstants
    {
        string ProjectElement { get; }
        string DefElement { get; }
        string UriAttribute { get; }

        string ContainerElement { get; }
        string TableElement { get; }
        string TableNameAttribute { get; }

        string DeletedObjElement { get; }
        string ObjElement { get; }
        string IdElement { get; }
        string NameElement { get; }
        string ParamElement { get; }
        string RowElement { get; }

        string ReferenceIdElement { get; }
        string ReferenceNameElement { get; }

        string ValueElement { get; }
        /// <summary>
        /// A string property that holds an element name; it is not the System.Xml.Linq.XElement
        /// type.
        /// </summary>
        string XElement { get; }
        string EnumTypeElement { get; }

        string HeaderElement { get; }

        string DefProjectElement { get; }
        string DefContainerElement { get; }
        string DefTableElement { get; }
        string DefProgIdAttribute { get; }
        string DefPropertyElement { get; }
        string DefSubTableElement { get; }

        string DefPropertyNameAttribute { get; }
        string DefPropertyIdAttribute { get; }
    }
}
