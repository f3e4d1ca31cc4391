/*
 * Moves one kind of project object between a project collection and an XML table in both
 * directions, with the column layout supplied by each subclass. Reading enters through the public
 * LoadData, which records the namespace and fetches the target collection. The protected overload
 * then builds a table reader from the parameter map, lets DefinitionFileAdjuster work on the
 * parameter identifiers against the definition table, and fills the collection. Writing builds a
 * table writer from the same map and emits the entries with non-empty keys, along with the
 * deleted-items collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal abstract class DefinitionsBase<T> : IParamDefinition where T : ProjectObjectBase, new()
    {
        /// <summary>
        /// Subclasses supply the collection to fill or write, the deleted items passed to the
        /// writer, the column map shared by reader and writer, and the container name that CanParse
        /// matches.
        /// </summary>
        protected abstract ProjectCollectionBase<T> GetProjectCollection(Project project);
        protected abstract MemberIdNamePairCollection GetDeletedItemsCollection(Project project);
        protected abstract Table<T> GetParamMap();
        protected abstract string ContainerName { get; }
        protected abstract string ContainerGuid { get; }

        protected DefinitionsBase(IXmlConstants xmlConstants)
        {
            XmlConstants = xmlConstants;
        }

        /// <summary>
        /// Exact, case-sensitive ordinal match against ContainerName; a null container throws on
        /// the instance call.
        /// </summary>
        public virtual bool CanParse(string container)
        {
            return container.Equals(ContainerName);
        }

        protected IXmlConstants XmlConstants { get; }

        public virtual void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement,
            XNamespace defFileNameSpace, Project project, DataConversionSettings converterSettings)
        {
            NameSpace = nameSpace;
            var projectCollection = GetProjectCollection(project);
            LoadData(tableElement, nameSpace, defTableElement, defFileNameSpace, project, projectCollection,
                converterSettings);
        }

        protected virtual void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement,
            XNamespace defFileNameSpace, Project project, ProjectCollectionBase<T> projectCollectionBase,
            DataConversionSettings converterSettings)
        {
            // Set here as well as in the public overload, so a subclass that calls this overload
            // directly still leaves NameSpace set.
            NameSpace = nameSpace;
            var projectReader = converterSettings.GetTableReader(nameSpace, project, GetParamMap());
            // The adjuster runs after the reader is built and before SetContent, so any change it
            // makes to parameter identifiers is in place before rows are read into the collection.
            DefinitionFileAdjuster.Instance.AdjustParamIdentifiers(projectReader, ContainerName, tableElement,
                nameSpace, defTableElement, defFileNameSpace, converterSettings.XmlConstants);
            projectReader.SetContent(tableElement, projectCollectionBase);
        }

        public virtual XElement GetContentToWrite(Project project, IDataExchangeSettings dataExchangeSettings,
            DataConversionSettings convertorSettings, params string[] args)
        {
            var tableWriter = convertorSettings.GetTableWriter(GetParamMap());
            // The writer gets the filtered entries from GetProjectCollectionForWrite, not the raw
            // collection; dataExchangeSettings and args are not used here.
            return tableWriter.GetContent(GetProjectCollectionForWrite(project), GetDeletedItemsCollection(project), false);
        }

        protected XNamespace NameSpace { get; set; }

        protected virtual IEnumerable<KeyValuePair<string, T>> GetProjectCollectionForWrite(Project project)
        {
            // Entries with a null or empty key are dropped, and ToList builds the list at this
            // call.
            return GetProjectCollection(project).Where(x => !string.IsNullOrEmpty(x.Key)).ToList();
        }

        /// <summary>
        /// Builds one XmlObject per obj element anywhere below tableElement, with one Property per
        /// header; header "Name" with indexes {0, 2} gets two element lists, the children named
        /// ParamElement + "0" and ParamElement + "2".
        /// </summary>
        protected List<XmlObject> GetObjects(XElement tableElement, XNamespace nameSpace,
            Dictionary<string, int[]> expectedHeaders)
        {
            var objects = new List<XmlObject>();
            foreach (var objElement in tableElement.Descendants(nameSpace + XmlConstants.ObjElement).ToList())
            {
                var xmlObject = new XmlObject(XmlConstants);
                foreach (var expectedHeader in expectedHeaders)
                {
                    // Set inside the header loop, so with an empty expectedHeaders Id and Name are
                    // never set; a missing id attribute gives 0, a non-numeric one makes int.Parse
                    // throw.
                    xmlObject.Id =
                        int.Parse(objElement.Attributes(XmlConstants.IdElement).FirstOrDefault()?.Value ?? "0");
                    xmlObject.Name = objElement.Attributes(XmlConstants.NameElement).FirstOrDefault()?.Value ?? "";
                    xmlObject.Properties.Add(new Property
                    {
                        Name = expectedHeader.Key,
                        Elements = expectedHeader.Value
                            .Select(x => objElement
                                .Elements(nameSpace + $"{XmlConstants.ParamElement}{x}").ToList())
                            .ToList()
                    });
                }

                objects.Add(xmlObject);
            }

            return objects;
        }

        #region Helpers

        protected Member2dGeometries GetTableOfGeometry(XElement element, XNamespace nameSpace, Project project)
        {
            var tableOfNodes = new Member2dGeometries();
            // A missing geometry table gives an empty geometry.
            if (element == null)
                return tableOfNodes;
            // Any failure, such as a bad number, ends the read and is passed on to the caller.
            // Nodes added before the failure stay in project.Nodes.
            try
            {
                var rows = XmlHelpers.GetRows(element, nameSpace, XmlConstants);
                // Column positions come only from the first row's headers; with no rows every
                // index takes its default.
                var headers = rows.FirstOrDefault()?.Headers ?? new List<XElement>();

                // A header is chosen by its enum type attribute, and its local name with every "h"
                // removed is parsed as the index: header "h3" tagged "Coord X" gives xIndex 3.
                // Untagged coordinates default to 0, 1 and 2.
                var xIndex = int.Parse(headers.FirstOrDefault(x =>
                    x.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value.Equals("Coord X") ?? false)
                                           ?.Name.LocalName
                                           .Replace("h", "") ?? "0");
                var yIndex = int.Parse(headers.FirstOrDefault(x =>
                    x.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value.Equals("Coord Y") ?? false)
                                           ?.Name.LocalName
                                           .Replace("h", "") ?? "1");
                var zIndex = int.Parse(headers.FirstOrDefault(x =>
                    x.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value.Equals("Coord Z") ?? false)
                                           ?.Name.LocalName
                                           .Replace("h", "") ?? "2");
                // Edge falls back to the last header's index before the fixed 6; with headers h0
                // to h5 and none tagged "Edge", edgeIndex is 5.
                var edgeIndex = int.Parse(headers.FirstOrDefault(x =>
                                                      x.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value
                                                         .Equals("Edge") ?? false)
                                                  ?.Name.LocalName
                                                  .Replace("h", "") ??
                                          headers.LastOrDefault()
                                              ?.Name.LocalName
                                              .Replace("h", "") ??
                                          "6");
                foreach (var row in rows)
                {
                    // A missing cell reads as "0". The text is then converted with the invariant
                    // culture.
                    var xV = row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($"p{xIndex}"))
                                 ?.Attributes(XmlConstants.ValueElement)
                                 .FirstOrDefault()?.Value ?? "0";
                    var yV = row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($"p{yIndex}"))
                                 ?.Attributes(XmlConstants.ValueElement)
                                 .FirstOrDefault()?.Value ?? "0";
                    var zV = row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($"p{zIndex}"))
                                 ?.Attributes(XmlConstants.ValueElement)
                                 .FirstOrDefault()?.Value ?? "0";
                    var edgeV = row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($"p{edgeIndex}"))
                                    ?.Attributes(XmlConstants.ValueElement)
                                    .FirstOrDefault()?.Value ?? "Line";
                    // Id and name use the count before the add: with 4 nodes present the node gets
                    // id 5 and name "RN-41", and adding it raises the count for the next row.
                    var node = new Node(project.Nodes.Count + 1, $"RN-{project.Nodes.Count}1", x: System.Convert.ToDouble(xV, System.Globalization.CultureInfo.InvariantCulture),
                        y: System.Convert.ToDouble(yV, System.Globalization.CultureInfo.InvariantCulture), z: System.Convert.ToDouble(zV, System.Globalization.CultureInfo.InvariantCulture));
                    project.Nodes.Add(node);
                    Member2dEdgeType type;
                    // Spaces are removed before the case-sensitive parse; text that names no
                    // member falls back to Line.
                    if (!System.Enum.TryParse(edgeV.Replace(" ", ""), out type))
                    {
                        type = Member2dEdgeType.Line;
                    }

                    tableOfNodes.Add(true, node, type);
                }
            }
            catch
            {
                throw;
            }

            return tableOfNodes;
        }

        #endregion
    }
}
