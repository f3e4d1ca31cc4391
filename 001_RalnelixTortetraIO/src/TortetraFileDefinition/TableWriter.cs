/*
 * Serializes project objects into an XML container holding one table. GetContent writes an obj
 * element per source object, with an id and an optional nm. WriteParam then adds one p element per
 * parameter definition, reading the value with the definition's getter and formatting it by
 * ParamType, and recursing for sub-tables and parameter lists. Deleted members are appended as
 * deleteobj elements after the objects. An object whose data raises InvalidObjectDataException is
 * reported through StatusReporter and left out, while the rest are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Interfaces.DataStructures;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    public class TableWriter <T> where T:ProjectObjectBase
    {

        public TableWriter(Table<T> table,IStatusReporterService statusReporter)
        {
            Table = table;
            StatusReporter = statusReporter;
        }


        public Table<T> Table { get;}

        public IStatusReporterService StatusReporter { get; set; }

        /// <summary>
        /// Objects sharing an Id are reduced to the first one seen, so entries A→Id 3, B→Id 3 and
        /// C→Id 5 give two obj elements.
        /// </summary>
        public XElement GetContent(IEnumerable<KeyValuePair<string, ProjectObjectBase>> sourceObjects,MemberIdNamePairCollection deletedMembers=null, bool useCustomObjectIds=false)
        {
            return GetContent((sourceObjects.Select(x => (x.Value)).GroupBy(x => x.Id).Select(x=>x.First()).ToList()), deletedMembers, useCustomObjectIds);
        }

        public XElement GetContent(List<ProjectObjectBase> sourceObjects,MemberIdNamePairCollection deletedMembers,bool useCustomObjectIds=false)
        {
            // Returns null rather than an empty container when there are no objects and no
            // deletions.
            if (!sourceObjects.Any() && (deletedMembers == null || deletedMembers.Count == 0)) return null;
            var xFile = GetContainerElement();
            var xTable = GetTableElement();
            // With useCustomObjectIds the ids run 1, 2, 3 in write order. The counter advances
            // before the parameters are written, so an object that fails leaves a gap.
            int idCounter = 1;
            foreach (var item in sourceObjects)
            {
                try
                {
                    var xObj = new XElement("obj");
                    xObj.SetAttributeValue("id", useCustomObjectIds ? idCounter++ : item.Id);
                    if (!Table.SkipNameInObjectHeader) xObj.SetAttributeValue("nm", item.Name);
                    foreach (var paramDef in Table.Params)
                    {
                        // An object that is not a T reaches the getters as null.
                        WriteParam(xObj, paramDef, item as T);
                    }

                    xTable.Add(xObj);
                }
                catch (InvalidObjectDataException ex)
                {
                    // Only InvalidObjectDataException is caught; any other exception from a getter
                    // leaves GetContent.
                    StatusReporter.ReportError(
                        string.Format(Resources.Failed_to_create_xml_element_for_object, item.GetType().Name,item.Name)+Environment.NewLine
                        +ex.Message);
                }
            }
            AddDeletedList(deletedMembers, xTable);
            xFile.Add(xTable);
            return xFile;
        }

        private XElement GetTableElement()
        {
            return new XElement("table", 
                new XAttribute("id",Table.TableGuid), 
                new XAttribute("t",Table.TableName),
                new XAttribute("name",Table.Name));
        }

        private XElement GetContainerElement()
        {
            return new XElement("container",
                new XAttribute("id", Table.ContainerGuid),
                new XAttribute("t", Table.ContainerName) );
        }

        private void WriteSubTable(XContainer xParam, object propValue, T item)
        {
            // A value that is not a SubTable<T> writes no rows, yet WriteParam still adds the
            // empty p element when the value is non-null.
            var subTable= propValue as SubTable<T>;
            if (subTable == null) return;
            foreach (var subTableRow in subTable.Rows)
            {
                var rowElement = new XElement("row");
                // Each row keeps its own Id, and its parameters are written against the owning
                // item, so their getters read from the item, not from the row.
                rowElement.SetAttributeValue("id",subTableRow.Id);
                foreach (var paramDefinition in subTableRow.Params)
                {
                    WriteParam(rowElement, paramDefinition, item);
                }

                xParam.Add(rowElement);
            }
        }

        private void WriteParam(XContainer xObj, ParamDefinition<T> paramDef, T item)
        {
            object propValue = paramDef.ParamPropertyGet(item);
            var xParam = new XElement($"p{paramDef.ParamId}");
            xParam.SetAttributeValue("h", paramDef.ParamName);
            switch (paramDef.ParamType)
            {
                case ParamType.Double:
                case ParamType.Int:
                case ParamType.String:
                    xParam.SetAttributeValue("v", propValue);
                    break;
                case ParamType.SubTable:
                    WriteSubTable(xParam, propValue, item);
                    break;
                case ParamType.TortetraObject:
                case ParamType.TortetraObjectNumber:
                    // Both reference types write the referenced object's id to "i" and its name to
                    // "n". Any other value, null included, throws and drops the whole object in
                    // GetContent.
                    if (propValue is ProjectObjectBase)
                    {
                        xParam.SetAttributeValue("i", (propValue as ProjectObjectBase).Id);
                        xParam.SetAttributeValue("n", (propValue as ProjectObjectBase).Name);
                    }
                    else
                    {
                        throw new InvalidObjectDataException();
                    }
                    break;
                case ParamType.Int32:
                    bool isEnum = propValue?.GetType().IsEnum == true;
                    // For Int32, "v" holds the enum's numeric value and "t" its text; a non-enum
                    // value writes 0 to "v". A null value is omitted like any other null parameter.
                    xParam.SetAttributeValue("v", isEnum ? (int)propValue : 0);
                    xParam.SetAttributeValue("t", propValue);
                    break;
                case ParamType.CustomParameters:
                    WriteCustomParam(xParam, propValue);
                    break;
                // The inner parameters go straight into the object element, and the early return
                // means no p element is written for the list itself.
                case ParamType.ParamsList:
                    WriteParamsList(xObj, propValue, item);
                    return;
            }
            // A null value omits the p element, and the reader then falls back to its default for
            // that type.
            if (propValue != null)
            {
                xObj.Add(xParam);
            }
        }

        private void WriteParamsList(XContainer xObj, object propValue, T item)
        {
            var parameterList = propValue as List<ParamDefinition<T>>;
            if (parameterList == null) return;
            foreach (var param in parameterList)
            {
                WriteParam(xObj,param,item);
            }
        }

        private void WriteCustomParam(XElement xParam, object propValue)
        {
            var attributeList = propValue as List<CustomAttribute>;
            if (attributeList == null) return;
            foreach (var attr in attributeList)
            {
                // A repeated attribute name keeps the last value, and a null Value removes the
                // attribute, since SetAttributeValue replaces or deletes.
                xParam.SetAttributeValue(attr.AttributeName, attr.Value);
            }
        }

        private void AddDeletedList(MemberIdNamePairCollection deletedMembers, XContainer xElement)
        {
            if (deletedMembers != null)
            {
                // Each pair becomes a deleteobj element with "id" and "nm"; an empty list adds
                // nothing.
                foreach (var elm in deletedMembers.MemberIdNamePairList)
                {
                    xElement.Add(new XElement("deleteobj",
                        new XAttribute("id",elm.MemberId),new XAttribute("nm",elm.MemberName)));
                }
            }
        }
    }
}
