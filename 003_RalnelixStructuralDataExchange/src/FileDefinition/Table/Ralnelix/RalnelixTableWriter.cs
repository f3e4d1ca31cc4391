/*
 * Writes one table of model objects to XML in the RALNELIX layout, with every object element and
 * deleted-object element directly inside a container element that carries the container id and
 * name. Each object gets an id, an optional name and one child per table parameter through the
 * base class's WriteParam. The base class's public GetContent removes duplicate ids before this
 * method runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.Exceptions;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Table.Ralnelix
{
    /// <summary>
    /// Defines a table for XML export
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RalnelixTableWriter<T> : TableWriter<T> where T : ProjectObjectBase
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        public RalnelixTableWriter(Table<T> table) : base(table)
        {
            XmlConstants = new RalnelixXmlConstants();
        }

        /// <summary>
        /// Write content 
        /// </summary>
        /// <param name="sourceObjects"></param>
        /// <param name="deletedMembers"></param>
        /// <param name="useCustomObjectIds"></param>
        /// <returns></returns>
        protected override XElement GetContent(List<T> sourceObjects,
            MemberIdNamePairCollection deletedMembers,
            bool useCustomObjectIds = false)
        {
            // With no objects and no deleted members, null is returned instead of an empty
            // container; a deleted list alone still yields a container.
            if (!sourceObjects.Any())
            {
                if (deletedMembers == null || deletedMembers.Count == 0)
                {
                    return null;
                }
            }

            var container = GetContainerElement();

            // Custom ids number the objects 1, 2, 3 in list order. The counter advances before the
            // parameters are written, so an object dropped by the catch still uses its number.
            var customIdCounter = 1;
            foreach (var member in sourceObjects)
            {
                // An object whose parameter throws InvalidObjectDataException is left out, for
                // example a reference parameter whose value is not a project object. The object is
                // added only after all its parameters are written, so no partial element reaches
                // the container.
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

                    // The RALNELIX layout places objects directly under the container element, and no
                    // table element is created.
                    container.Add(xObj);
                }
                catch (InvalidObjectDataException)
                {
                }
            }

            AddDeletedList(deletedMembers, container);
            return container;
        }

        /// <summary>
        /// Define table element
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
