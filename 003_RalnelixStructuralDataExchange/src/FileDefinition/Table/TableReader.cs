/*
 * Base for reading one exchange table from XML into project objects of type T. Subclasses
 * implement SetContent for a table element and a target collection. They use SetIdentities to copy
 * the id and name attributes, and SetParam to turn each param element into a typed value and pass
 * it to that param's setter. GetValue picks the conversion from the declared ParamType and falls
 * back to defaults when the element or attribute is missing. ReadSubTable flattens nested rows
 * into parameters keyed by row position. All attribute and element names come from XmlConstants,
 * which the constructor leaves unset, so it has to be assigned before these helpers run.
 */
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Table
{
    public abstract class TableReader<T> where T : ProjectObjectBase, new()
    {
        /// <summary>
        /// Abstract entry point; each subclass decides how the content of tableElement is placed
        /// into collectionBase.
        /// </summary>
        public abstract void SetContent(XContainer tableElement, ProjectCollectionBase<T> collectionBase);

        protected TableReader(Table<T> table, XNamespace nameSpace, Project project)
        {
            Table = table;
            this.NameSpace = nameSpace;
            this.Project = project;
        }

        public Table<T> Table { get; }

        /// <summary>
        /// Supplies every attribute and element name used below; the constructor does not set it.
        /// </summary>
        protected IXmlConstants XmlConstants { get; set; }

        public XNamespace NameSpace { get; set; }

        public XNamespace DefinitionFileNameSpace { get; set; }

        public Project Project { get; set; }

        protected void SetIdentities(XElement objElement, T pObject)
        {
            // Only the first matching attribute is used, and a missing attribute yields null.
            var objId = objElement.Attributes(XmlConstants.IdElement).FirstOrDefault()?.Value;
            var name = objElement.Attributes(XmlConstants.NameElement).FirstOrDefault()?.Value;

            // A missing or empty id leaves pObject.Id unchanged, and a non-numeric id makes
            // int.Parse throw. Name is always overwritten, even with null.
            if (!string.IsNullOrEmpty(objId))
                pObject.Id = int.Parse(objId);
            pObject.Name = name;
        }

        protected void SetParam(XElement paramElement, ParamDefinition<T> tableParamDefinition, T pObject)
        {
            // The value is computed even when the param has no setter; with a null setter it is
            // discarded.
            var value = GetValue(paramElement, tableParamDefinition.ParamType);

            tableParamDefinition.ParamPropertySet?.Invoke(Project, pObject, value);
        }

        private object GetValue(XElement paramElement, ParamType paramType)
        {
            switch (paramType)
            {
                case  ParamType.Integer:
                case ParamType.Enum:
                    // Integer and Enum share one path. A missing element or value attribute
                    // becomes "0", and text that is not an Int32, such as "abc" or "3.5", also
                    // gives 0 instead of throwing.
                    var intStr = paramElement?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ?? "0";
                    int ret;
                    return Int32.TryParse(intStr, out ret) ? ret : 0;
                case ParamType.Real:
                    // Real returns 0.0 for a missing element or attribute but throws
                    // FormatException on unparsable text. Parsing uses the invariant culture, so
                    // "1.25" gives 1.25 in any locale.
                    return paramElement == null
                        ? 0.0
                        : Double.Parse(paramElement.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ??
                                       "0", CultureInfo.InvariantCulture);
                case ParamType.SubTable:
                    // Sub-table and custom params come back as a Dictionary<int, List<Parameter>>
                    // and a List<CustomAttribute>, and setters receive them typed as object.
                    return ReadSubTable(paramElement);
                case ParamType.Custom:
                    return ReadCustomParameters(paramElement);
                case ParamType.Reference:
                    // Reference yields the referenced name and StrongReference yields the
                    // referenced id, both as strings and empty when absent.
                    return paramElement == null
                        ? ""
                        : paramElement.Attributes(XmlConstants.ReferenceNameElement).FirstOrDefault()?.Value ?? "";
                case ParamType.StrongReference:
                    return paramElement == null
                        ? ""
                        : paramElement.Attributes(XmlConstants.ReferenceIdElement).FirstOrDefault()?.Value ?? "";
                case ParamType.ParamsList:
                    // Hands the raw XElement, or null, to the setter unchanged.
                    return paramElement;
                default:
                    // Any other type, such as String, reads the value attribute's text, or an
                    // empty string when it is missing.
                    return paramElement?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ?? "";
            }
        }

        private List<CustomAttribute> ReadCustomParameters(XElement paramElement)
        {
            if (paramElement == null)
                return new List<CustomAttribute>();

            // Every attribute becomes an entry in document order, keyed by its local name with the
            // namespace dropped.
            return paramElement.Attributes().ToList().Select(x => new CustomAttribute(x.Name.LocalName, x.Value)).ToList();
        }

        private Dictionary<int, List<Parameter>> ReadSubTable(XContainer paramElement)
        {
            var subRows = new Dictionary<int, List<Parameter>>();

            if (paramElement != null)
            {
                // Descendants rather than direct children, so row elements are collected at any
                // depth below paramElement.
                var rows = paramElement.Descendants(this.NameSpace + XmlConstants.RowElement).ToList();
                int rowIndex = 0;

                foreach (var rowElement in rows)
                {
                    // Every descendant of a row is treated as a param, including elements nested
                    // deeper inside it.
                    foreach (var paramE in rowElement.Descendants())
                    {
                        // The id is the element's local name with XmlConstants.ParamElement
                        // removed, so that prefix followed by 12 gives id 12; any other remainder
                        // makes int.Parse throw.
                        var paramToAdd = new Parameter()
                        {
                            Id = int.Parse(paramE.Name.LocalName.Replace(XmlConstants.ParamElement, "")),
                        };

                        var simpleVal = paramE.Attributes(XmlConstants.ValueElement).FirstOrDefault();
                        var enumType = paramE.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault();
                        var refVal = paramE.Attributes(XmlConstants.ReferenceNameElement).FirstOrDefault();
                        var refId = paramE.Attributes(XmlConstants.ReferenceIdElement).FirstOrDefault();
                        // Collected for the last branch, which runs only when no value attribute
                        // was found.
                        var customPLst = paramE.Attributes().Where(x => x.Name.LocalName.StartsWith("v")).ToList();

                        // The order of checks decides the type. An enum-typed value wins over a
                        // reference, a reference needs both a name and an id, and a plain value is
                        // classified after that. An element that matches no branch is still added,
                        // with Value and ParamType left as constructed.
                        if (enumType != null && simpleVal != null)
                        {
                            paramToAdd.Value = simpleVal.Value;
                            paramToAdd.ParamType = ParamType.Enum;
                        }
                        else if (refId != null && refVal != null)
                        {
                            paramToAdd.Value = refVal.Value;
                            paramToAdd.ParamType = ParamType.Reference;
                        }
                        else if (simpleVal != null)
                        {
                            paramToAdd.Value = simpleVal.Value;
                            double tryDouble;
                            // A value that parses as an invariant-culture float, with thousands
                            // separators allowed, is marked Real, and any other value is marked
                            // String. "1,200.5" is Real and "abc" is String; Value keeps the
                            // original text in both cases.
                            paramToAdd.ParamType = double.TryParse(simpleVal.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tryDouble)
                                ? ParamType.Real
                                : ParamType.String;
                        }
                        else if (customPLst.Any())
                        {
                            // Custom values are the matching attributes' strings, in document
                            // order.
                            paramToAdd.Value = customPLst.Select(x => x.Value).ToList();
                            paramToAdd.ParamType = ParamType.Custom;
                        }

                        // Row entries are created only when a param is added, so a row with no
                        // descendants gets no key. For rows [empty, one param] the dictionary
                        // holds only key 1, because rowIndex still advances past the empty row.
                        if (!subRows.ContainsKey(rowIndex))
                        {
                            subRows.Add(rowIndex, new List<Parameter>());
                        }

                        subRows[rowIndex].Add(paramToAdd);
                    }

                    rowIndex++;
                }
            }

            // An absent paramElement gives an empty dictionary, never null.
            return subRows;
        }

    }
}
