/*
 * Turns a table definition and a set of model objects into XML and leaves the outer layout to
 * subclasses. The public GetContent removes duplicate ids and hands a list to the subclass's
 * GetContent, which builds the object elements and calls WriteParam once per table parameter.
 * WriteParam reads each value through the parameter's getter and writes it according to the
 * parameter type. It recurses through WriteSubTable and WriteParamsList for nested definitions.
 * Subclasses must set XmlConstants in their constructor, because every element and attribute name
 * is taken from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Exceptions;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Helpers;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Table
{
    /// <summary>
    /// writes a table from model into xml
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class TableWriter<T> where T : ProjectObjectBase
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        protected TableWriter(Table<T> table)
        {
            Table = table;
        }

        /// <summary>
        /// 
        /// </summary>
        protected Table<T> Table { get; }

        /// <summary>
        /// 
        /// </summary>
        protected IXmlConstants XmlConstants { get; set; }

        /// <summary>
        /// Writes content 
        /// </summary>
        /// <param name="sourceObjects"></param>
        /// <param name="deletedMembers"></param>
        /// <param name="useCustomObjectIds"></param>
        /// <returns></returns>
        public XElement GetContent(IEnumerable<KeyValuePair<string, T>> sourceObjects,
            MemberIdNamePairCollection deletedMembers = null,
            bool useCustomObjectIds = false)
        {
            // Grouping by Id keeps the first object per id in enumeration order, so two keys whose
            // objects both have id 3 give a single element. The keys themselves are dropped and
            // play no part.
            return GetContent(
                sourceObjects.Select(x => x.Value)
                    .GroupBy(x => x.Id)
                    .Select(x => x.First())
                    .ToList()
                , deletedMembers, useCustomObjectIds);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sourceObjects"></param>
        /// <param name="deletedMembers"></param>
        /// <param name="useCustomObjectIds"></param>
        /// <returns></returns>
        protected abstract XElement GetContent(List<T> sourceObjects,
            MemberIdNamePairCollection deletedMembers,
            bool useCustomObjectIds = false);

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private XElement GetContainerElement()
        {
            return new XElement(XmlConstants.ContainerElement,
                new XAttribute(XmlConstants.IdElement, Table.TableGuid),
                new XAttribute(XmlConstants.EnumTypeElement, Table.TableName),
                new XAttribute(XmlConstants.TableNameAttribute, Table.Name));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xParam"></param>
        /// <param name="propValue"></param>
        /// <param name="item"></param>
        private void WriteSubTable(XContainer xParam, object propValue, T item)
        {
            // A value that is not a SubTable<T> writes no rows, but WriteParam still adds the
            // empty parameter element with its header.
            if (!(propValue is SubTable<T> subTable)) return;
            foreach (var row in subTable.Rows)
            {
                var xRow = new XElement(XmlConstants.RowElement);
                xRow.SetAttributeValue(XmlConstants.IdElement, row.Id);

                foreach (var paramDef in row.Params)
                {
                    // Row parameters are evaluated against the owning item, not against a row
                    // object.
                    WriteParam(xRow, paramDef, item);
                }

                xParam.Add(xRow);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xObj"></param>
        /// <param name="paramDef"></param>
        /// <param name="item"></param>
        protected void WriteParam(XContainer xObj,
            ParamDefinition<T> paramDef,
            T item)
        {
            // A missing getter or a null value writes nothing, not even an empty parameter
            // element.
            var propValue = paramDef.ParamPropertyGet?.Invoke(item);
            if (propValue == null)
            {
                return;
            }

            // The element name is the parameter prefix joined to the numeric id, for example
            // "param" and 5 give "param5" with the RALNELIX constants.
            var xParam = new XElement(string.Format("{0}{1}", XmlConstants.ParamElement, paramDef.ParamId));
            xParam.SetAttributeValue(XmlConstants.HeaderElement, paramDef.ParamName);

            switch (paramDef.ParamType)
            {
                case ParamType.Integer:
                case ParamType.Real:
                case ParamType.String:
                    // SetAttributeValue converts the value to text and uses XML formatting for
                    // numeric types, so a real is written with a dot whatever the culture.
                    xParam.SetAttributeValue(XmlConstants.ValueElement, propValue);
                    break;
                case ParamType.SubTable:
                    WriteSubTable(xParam, propValue, item);
                    break;
                case ParamType.Reference:
                case ParamType.StrongReference:
                    // A reference stores both the target's id and its name. Any other value throws
                    // InvalidObjectDataException, which the subclass GetContent catches to drop
                    // the whole object.
                    if (propValue is ProjectObjectBase pr)
                    {
                        xParam.SetAttributeValue(XmlConstants.ReferenceIdElement, pr.Id);
                        xParam.SetAttributeValue(XmlConstants.ReferenceNameElement, pr.Name);
                    }
                    else
                    {
                        throw new InvalidObjectDataException();
                    }

                    break;
                case ParamType.Enum:
                    // A real enum writes its numeric value plus the text from OwnName, and the
                    // unboxing cast to int needs an int-based enum. Any other value writes 0 and
                    // puts the value itself in the type attribute.
                    var isBaseEnum = propValue.GetType().IsEnum;
                    xParam.SetAttributeValue(XmlConstants.ValueElement, isBaseEnum ? (int)propValue : 0);
                    xParam.SetAttributeValue(XmlConstants.EnumTypeElement, isBaseEnum ? ((Enum)propValue).OwnName() : propValue);
                    break;
                case ParamType.Custom:
                    WriteCustomParam(xParam, propValue);
                    break;
                case ParamType.ParamsList:
                    // A params list writes its parameters straight into the object element, not
                    // inside a parameter element. The method returns here so the unused xParam is
                    // not added.
                    WriteParamsList(xObj, propValue, item);
                    return;
            }

            if (propValue != null)
            {
                xObj.Add(xParam);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xObj"></param>
        /// <param name="propValue"></param>
        /// <param name="item"></param>
        private void WriteParamsList(XContainer xObj, object propValue, T item)
        {
            if (!(propValue is List<ParamDefinition<T>> list))
            {
                return;
            }

            foreach (var paramDef in list)
            {
                WriteParam(xObj, paramDef, item);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xParam"></param>
        /// <param name="propValue"></param>
        private void WriteCustomParam(XElement xParam, object propValue)
        {
            if (!(propValue is List<CustomAttribute> list))
            {
                return;
            }

            foreach (var att in list)
            {
                // Attributes are set in list order, so a repeated name keeps the last value and a
                // null value removes that attribute.
                xParam.SetAttributeValue(att.AttributeName, att.Value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="deletedMembers"></param>
        /// <param name="xElement"></param>
        protected void AddDeletedList(MemberIdNamePairCollection deletedMembers, XContainer xElement)
        {
            // A null collection adds nothing. Each pair becomes one deleted-object element with
            // its id and name, appended to whichever element the subclass passes.
            if (deletedMembers != null)
            {
                foreach (var rec in deletedMembers.MemberIdNamePairList)
                {
                    xElement.Add(new XElement(XmlConstants.DeletedObjElement,
                        new XAttribute(XmlConstants.IdElement, rec.MemberId),
                        new XAttribute(XmlConstants.NameElement, rec.MemberName)));
                }
            }
        }
    }
}
