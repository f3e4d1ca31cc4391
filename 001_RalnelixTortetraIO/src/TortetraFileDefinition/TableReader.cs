/*
 * Builds project objects from the "obj" elements of an XML table and adds them to a project
 * collection. SetContent creates one T per element and fills Id and Name from attributes. Then,
 * for each parameter definition, it finds the matching p element, converts it by ParamType in
 * GetValue and passes the result with the Project to the definition's setter. Name clashes with
 * the collection and an optional validity check decide whether the object is added. NameSpace must
 * be the table's XML namespace, because every element lookup except the cells inside sub-table
 * rows is qualified with it.
 */
using Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions;
using Ralnelix.Structural.Analysis.ModelData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    public class TableReader <T> where T:ProjectObjectBase,new()
    {
        public TableReader(Table<T> table,XNamespace nameSpace,Project project)
        {
            Table = table;
            NameSpace = nameSpace;
            Project = project;
        }


        public Table<T> Table { get; }

        public XNamespace NameSpace { get; set; }

        public XNamespace DefinitionFileNameSpace { get; set; }

        public Project Project { get; set; }

        public void SetContent(XContainer tableElement, ProjectCollectionBase collectionBase)
        {
            var elementList = tableElement.Descendants(NameSpace + "obj").ToList();
            foreach (var element in elementList)
            {
                var tableObject = new T();
                //Set Identity parameters
                SetIdentities(element, tableObject);
                // Captured after SetIdentities but before the setters run, so it keeps the "nm"
                // value even if a setter renames the object.
                var tObjectName = tableObject.Name;
                foreach (var paramDef in Table.Params)
                {
                    var paramElement = element.Elements(NameSpace + $"{"p"}{paramDef.ParamId}").FirstOrDefault();
                    SetParam(paramElement, paramDef, tableObject);
                }
                //Ensure that newly created object in Tortetra and not exists in SSE Lite project already
                if (collectionBase.ContainsKey(tableObject.Name) )
                {
                    // Reached only when the name after the setters already exists in the
                    // collection. If the original nm name also exists, the object is skipped.
                    // Otherwise the name reverts to nm; for example, nm "B1" renamed by a setter
                    // to an existing "B2" is added as "B1". A null nm leaves the clashing name in
                    // place.
                    if (tObjectName != null && collectionBase.ContainsKey(tObjectName))
                    {
                        continue;
                    }
                    if (tObjectName != null) tableObject.Name = tObjectName;
                }
                // Chk if valid
                if(Table.IsValidObject == null || Table.IsValidObject(tableObject) )
                collectionBase.Add(tableObject);
            }
        }

        /// <summary>
        /// int.Parse throws on a non-numeric id and the exception leaves SetContent; a missing or
        /// empty id keeps T's default Id. Name is always assigned, becoming null when nm is absent.
        /// </summary>
        private void SetIdentities(XElement objElement, T pObject)
        {
            var id = objElement.Attributes("id").FirstOrDefault()?.Value;
            var name = objElement.Attributes("nm").FirstOrDefault()?.Value;
            if (!string.IsNullOrEmpty(id)) pObject.Id = int.Parse(id);
            pObject.Name = name;
        }

        private void SetParam(XElement paramElement, ParamDefinition<T> tableParamDefinition, T pObject)
        {
            var val = GetValue(paramElement, tableParamDefinition.ParamType);
            tableParamDefinition.ParamPropertySet?.Invoke(Project, pObject, val);
        }

        /// <summary>
        /// A missing p element still yields a value: 0 for integers, 0.0 for doubles, "" for
        /// references and text, an empty list or dictionary for custom parameters and sub-tables,
        /// and null for ParamsList.
        /// </summary>
        private object GetValue(XElement paramElement, ParamType paramType)
        {
            switch (paramType)
            {
                case ParamType.Int:
                case ParamType.Int32:
                    // int.Parse throws on a non-integer value such as "2.5", and nothing here
                    // catches it.
                    return paramElement == null ? 0 : int.Parse(paramElement.Attributes("v").FirstOrDefault()?.Value ?? "0");
                case ParamType.Double:
                    return paramElement == null ? (double)0 : (paramElement.Attributes("v").FirstOrDefault()?.Value ?? "0").ParseDoubleString();
                case ParamType.SubTable:
                    return ReadSubTable(paramElement);
                case ParamType.CustomParameters:
                    return ReadCustomParameters(paramElement);
                case ParamType.TortetraObject:
                    // Object references are resolved by the "n" attribute, the referenced object's
                    // name; TortetraObjectNumber reads "i", its id.
                    return paramElement == null ? "" : paramElement.Attributes("n").FirstOrDefault()?.Value ?? "";
                // Returns the id as a string, not an int, leaving the conversion to the setter.
                case ParamType.TortetraObjectNumber:
                    return paramElement == null ? "" : paramElement.Attributes("i").FirstOrDefault()?.Value ?? "";
                case ParamType.ParamsList:
                    // The raw element, possibly null, goes to the setter unconverted.
                    return paramElement;
                default:
                    // Covers String and any other type: the "v" text, or "" when it is absent.
                    string returnString = paramElement?.Attributes("v").FirstOrDefault()?.Value;
                    return returnString ?? "";
            }
        }

        /// <summary>
        /// Each attribute becomes one CustomAttribute under its local name, so any namespace on an
        /// attribute name is dropped.
        /// </summary>
        private List<CustomAttribute> ReadCustomParameters(XElement paramElement)
        {
            var returnList = new List<CustomAttribute>();
            if (paramElement == null) return returnList;
            var paramAttributes = paramElement.Attributes().ToList();
            return paramAttributes.Select(x => new CustomAttribute(x.Name.LocalName, x.Value)).ToList();
        }

        /// <summary>
        /// Keys are zero-based row positions, not row ids, and each holds one Parameter per cell. A
        /// row with no cells gets no entry but still advances the index, so keys can skip numbers.
        /// </summary>
        private Dictionary<int, List<Parameter>> ReadSubTable(XContainer paramElement)
        {
            var subTableData = new Dictionary<int, List<Parameter>>();
            if (paramElement != null)
            {
                var rowElements = paramElement.Descendants(NameSpace + "row").ToList();
                int index = 0;
                foreach (var rowElement in rowElements)
                {
                    // The unqualified Descendants call reaches nested elements at any depth. Every
                    // cell name must be "p" plus digits, since all "p" characters are removed
                    // before int.Parse; "p12" gives 12.
                    foreach (var element in rowElement.Descendants())
                    {
                        var parameter = new Parameter()
                        {
                            Id = int.Parse(element.Name.LocalName.Replace("p", ""))
                        };
                        var valueAttribute = element.Attributes("v").FirstOrDefault();
                        var typeAttribute = element.Attributes("t").FirstOrDefault();
                        var nameAttribute = element.Attributes("n").FirstOrDefault();
                        var idAttribute = element.Attributes("i").FirstOrDefault();
                        var customValueAttributes = element.Attributes().Where(x => x.Name.LocalName.StartsWith("v")).ToList();
                        // Checked in order: "t" with "v" gives Int32 holding the v text; "i" with
                        // "n" gives a reference by name; "v" alone gives String; attributes
                        // starting with "v", such as "v1" and "v2", give a list of their values. A
                        // cell matching none keeps the Parameter defaults.
                        if (typeAttribute != null && valueAttribute != null)
                        {
                            parameter.Value = valueAttribute.Value;
                            parameter.ParamType = ParamType.Int32;
                        }
                        else if (idAttribute != null && nameAttribute != null)
                        {
                            parameter.Value = nameAttribute.Value;
                            parameter.ParamType = ParamType.TortetraObject;
                        }
                        else if (valueAttribute != null)
                        {
                            parameter.Value = valueAttribute.Value;
                            parameter.ParamType = ParamType.String;
                        }
                        else if (customValueAttributes.Any())
                        {
                            parameter.Value = customValueAttributes.Select(x => x.Value).ToList();
                            parameter.ParamType = ParamType.CustomParameters;
                        }
                        if (!subTableData.ContainsKey(index)) subTableData.Add(index, new List<Parameter>());
                        subTableData[index].Add(parameter);
                    }
                    index++;
                }
                
            }
            return subTableData;
        }
    }
}
