/*
 * Reads one table's object elements from XML into a project collection under the RALNELIX names.
 * Each object gets its id and name from the base class and then every table parameter. It is kept
 * only if its name does not clash with the collection and the table's validity check, when one is
 * set, accepts it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Table.Ralnelix
{
    /// <summary>
    /// 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RalnelixTableReader<T> : TableReader<T> where T : ProjectObjectBase, new()
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        /// <param name="nameSpace"></param>
        /// <param name="project"></param>
        public RalnelixTableReader(Table<T> table, XNamespace nameSpace, Project project) : base(table, nameSpace, project)
        {
            XmlConstants = new RalnelixXmlConstants();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableElement"></param>
        /// <param name="collectionBase"></param>
        public override void SetContent(XContainer tableElement, ProjectCollectionBase<T> collectionBase)
        {
            // Descendants searches the whole subtree, so object elements at any depth under the
            // table element are read.
            var xObjects = tableElement.Descendants(NameSpace + XmlConstants.ObjElement).ToList();
            foreach (var xItem in xObjects)
            {
                var item = Table.CreateInstance?.Invoke() ?? new T();

                SetIdentities(xItem, item);

                var itemName = item.Name;
                //set params
                foreach (var paramDef in Table.Params)
                {
                    var xParam = xItem.Elements(NameSpace + string.Format("{0}{1}", XmlConstants.ParamElement, paramDef.ParamId))
                        .FirstOrDefault();

                    SetParam(xParam, paramDef, item);
                }

                // Example: the header name is "B1" and a parameter sets Name to "B2". If "B2" is
                // present and "B1" is not, the name goes back to "B1" and the item is added; if
                // both are present the item is skipped. The cast needs collectionBase to be a
                // Dictionary<string, T> at runtime.
                if (((Dictionary<string, T>)collectionBase).ContainsKey(item.Name))
                {
                    if (itemName != null && ((Dictionary<string, T>)collectionBase).ContainsKey(itemName))
                    {
                        continue;
                    }

                    if (itemName != null)
                    {
                        item.Name = itemName;
                    }
                }

                // The creation callback runs before the validity check, so it also sees items that
                // are then left out.
                Table.ObjectCreated?.Invoke(Project, item, xItem);

                //only add if valid when this function is given
                if (Table.IsValidObject != null && !Table.IsValidObject(item)) continue;
                collectionBase.Add(item);
            }
        }
    }
}
