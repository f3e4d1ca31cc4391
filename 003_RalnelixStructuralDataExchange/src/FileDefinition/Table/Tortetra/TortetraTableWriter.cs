/*
 * Writes one table of model objects in the Tortetra layout: a container element holds one table
 * element, which holds the object elements and the deleted-object elements. The container carries
 * the container id and name, and the table carries the table id, type name and display name. Each
 * object is built from its id, its optional name and one child per table parameter written by the
 * base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.Exceptions;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Table.Tortetra
{
    /// <summary>
    /// writes a table from model into xml
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TortetraTableWriter<T> : TableWriter<T> where T : ProjectObjectBase
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        public TortetraTableWriter(Table<T> table) : base(table)
        {
            XmlConstants = new TortetraXmlConstants();
        }

        /// <summary>
        /// Writes content 
        /// </summary>
        /// <param name="sourceObjects"></param>
        /// <param name="deletedMembers"></param>
        /// <param name="useCustomObjectIds"></param>
        /// <returns></returns>
        protected override XElement GetContent(List<T> sourceObjects,
            MemberIdNamePairCollection deletedMembers,
            bool useCustomObjectIds = false)
        {
            // When there is nothing to write the result is null; deleted members alone still
            // produce a container with an otherwise empty table.
            if (!sourceObjects.Any())
            {
                if (deletedMembers == null || deletedMembers.Count == 0)
                {
                    return null;
                }
            }

            var container = GetContainerElement();

            var xTable = GetTableElement();


            // With custom ids the first object is 1 and each later object one more. The number is
            // taken before the parameters are written, so a dropped object still uses one;
            // otherwise the model Id is used.
            var customIdCounter = 1;
            foreach (var member in sourceObjects)
            {
                // InvalidObjectDataException from any parameter drops just this object, because it
                // is added to the table only after every parameter has been written.
                try
                {
                    var xObj = new XElement(XmlConstants.ObjElement);
                    xObj.SetAttributeValue(XmlConstants.IdElement, useCustomObjectIds ? customIdCounter++ : member.Id);
                    if (!Table.SkipNameInObjectHeader)
                    {
                        xObj.SetAttributeValue(XmlConstants.NameElement, member.Name);
                    }

                    foreach (var paramDef in Table.Params)
                    {
                        WriteParam(xObj, paramDef, member);
                    }

                    xTable.Add(xObj);
                }
                catch (InvalidObjectDataException)
                {
                }
            }

            // Deleted entries go inside the table element, after the objects.
            AddDeletedList(deletedMembers, xTable);

            // The Tortetra layout nests the table element inside the container element.
            container.Add(xTable);
            return container;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private XElement GetTableElement()
        {
            return new XElement(XmlConstants.TableElement,
                new XAttribute(XmlConstants.IdElement, Table.TableGuid),
                new XAttribute(XmlConstants.EnumTypeElement, Table.TableName),
                new XAttribute(XmlConstants.TableNameAttribute, Table.Name));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private XElement GetContainerElement()
        {
            return new XElement(XmlConstants.ContainerElement,
                new XAttribute(XmlConstants.IdElement, Table.ContainerGuid),
                new XAttribute(XmlConstants.EnumTypeElement, Table.ContainerName));
        }
    }
}
