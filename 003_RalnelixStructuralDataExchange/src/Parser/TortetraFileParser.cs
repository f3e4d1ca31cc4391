/*
 * Reads Tortetra-format files into a Project. ParseXDoc creates the project, and ParseProject
 * rebuilds Definitions, gathers every container and gets the definition tables keyed by container
 * type and table type. ParseProject then routes the first table of each container through
 * ParseTable. A second pass over the same containers, in ParseResults, loads analysis results. In
 * that pass, a results container sets the current load-case key and result collection, and each
 * later results-table container adds its data there, so results depend on document order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Converter;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.FileDefinition;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.Parser
{
    /// <summary>
    /// Parser for Tortetra-format model files: each container's first table is routed by its type to a
    /// definition that fills the project, then result containers are read in a second pass.
    /// </summary>
    public class TortetraFileParser : FileParser
    {
        /// <summary>
        /// Definitions are not loaded here; ParseProject rebuilds them on every parse.
        /// </summary>
        public TortetraFileParser(IDataExchangeSettings dataExchangeSettings) : base(dataExchangeSettings)
        {
            SupportedType = ExchangeFileFormat.Tortetra;
            DataConversionSettings = new DataConversionSettings(SupportedType);
        }

        /// <summary>
        /// Every container, nested or not, is visited once for model data and once more for
        /// results.
        /// </summary>
        private void ParseProject(XDocument projectDoc, XElement defFileDoc, List<string> containerFilters,Project project)
        {
            //LoadDefinitions
            LoadDefinitions();

            var nameSpace = projectDoc.Root.GetDefaultNamespace();
            var containers = projectDoc.Descendants(nameSpace + XmlConstants.ContainerElement).ToList();
            //load definition file definitions
            DefinitionFileAdjuster.Init(DataExchangeSettings?.DefinitionFile);

            // The definition tables come back keyed by "containerType-tableType", and the
            // definition file's namespace is returned through the out parameter.
            var defTables = DefinitionFileAdjuster.Instance.GetTablesInDefinitionFile(defFileDoc, XmlConstants,
                out var defFileNameSpace);

            foreach (var container in containers)
            {
                // Only the first table of each container is parsed; any further tables in it are
                // ignored.
                var table = container.Descendants(nameSpace + XmlConstants.TableElement).FirstOrDefault();
                var containerType = container?.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value;
                var tableType = table?.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value;

                // For example, container type "A" with table type "B" gives the key "A-B". A
                // container without a table gives "A-", which normally finds no definition table.
                var eleDef = containerType + "-" + tableType;
                // A null or empty filter list lets every container through; otherwise the table
                // type must be in the list.
                if (containerFilters != null && containerFilters.Count != 0 && !containerFilters.Contains(tableType))
                    continue;
                // When there is no matching entry, null is passed as the definition table instead
                // of skipping the container.
                var defTable = defTables.ContainsKey(eleDef) ? defTables[eleDef] : null;
                ParseTable(project, containerType, table, nameSpace, defTable, defFileNameSpace);
            }

            //parse results
            this.ParseResults(containerFilters, containers, nameSpace, project, defTables, defFileNameSpace);
        }

        private void ParseResults(ICollection<string> containerFilters, IEnumerable<XElement> containers, XNamespace nameSpace,
            Project project, IDictionary<string, XElement> defTables, XNamespace defFileNameSpace)
        {
            // Both values carry over between loop iterations. Before any results container is met,
            // the key is the empty string and the collection is this local dictionary.
            var loadCaseRef = string.Empty;
            var results = new Dictionary<string, Dictionary<string, MemberResult>>();

            foreach (var container in containers)
            {
                XElement table = null;
                var containerType = container?.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value;
                // Results containers are recognised by membership in
                // ResultsContainerConverter.ResultsContainer, not by a fixed string.
                if (ResultsContainerConverter.ResultsContainer.Contains(containerType))
                {
                    table = container.Descendants(nameSpace + XmlConstants.TableElement).FirstOrDefault();
                    // This branch names its table by the DefPropertyName attribute rather than the
                    // enum-type attribute, and the filter is checked against that name.
                    var tableType = table?.Attributes(XmlConstants.DefPropertyNameAttribute).FirstOrDefault()?.Value;
                    if (string.IsNullOrEmpty(tableType))
                        continue;
                    if (containerFilters != null && containerFilters.Count != 0 && !containerFilters.Contains(tableType))
                        continue;

                    var obj = table.Descendants(nameSpace + XmlConstants.ObjElement).FirstOrDefault();
                    // The key is the value of the first p0 element under the table's first obj
                    // element, and it is null when either element is missing.
                    loadCaseRef = obj?.Descendants(nameSpace + "p0").FirstOrDefault()?.Attribute(XmlConstants.ValueElement)?.Value;
                    // Load-case containers add the enum type of p3 to the key, so reference "R"
                    // with type "T" becomes "R-T".
                    if (containerType == "DataSetTortetra.EP_LoadCase.1")
                    {
                        var types = obj?.Descendants(nameSpace + "p3").FirstOrDefault()?.Attribute(XmlConstants.EnumTypeElement)?.Value;
                        loadCaseRef = loadCaseRef + "-" + types;
                    }

                    // Each later results-table container writes into this collection taken from
                    // the project, until the next results container replaces it.
                    results = ResultsContainerConverter.GetResultCollection(containerType, project);
                }
                else if (containerType == "BasicResults.EP_ResultsTable.1")
                {
                    // Results tables use the enum-type attribute as their table type, unlike the
                    // results containers above.
                    table = container.Descendants(nameSpace + XmlConstants.TableElement).FirstOrDefault();
                    var tableType = table?.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value;
                    if (string.IsNullOrEmpty(tableType))
                        continue;
                    if (containerFilters != null && containerFilters.Count != 0 && !containerFilters.Contains(tableType))
                        continue;
                    //def table
                    var defTable = defTables.ContainsKey(containerType + "-" + tableType) ? defTables[containerType + "-" + tableType] : null;

                    // The inner dictionary for a load case is created on first use and shared by
                    // every later results table under the same key.
                    if (!results.ContainsKey(loadCaseRef))
                        results.Add(loadCaseRef, new Dictionary<string, MemberResult>());

                    // A new definition object is made for each table, with its constants assigned
                    // through the property initialiser.
                    var analysisResultsDefinitions = new AnalysisResultsDefinitions() { XmlConstants = XmlConstants };
                    analysisResultsDefinitions.LoadData(table, nameSpace, defTable, defFileNameSpace, project, loadCaseRef, results[loadCaseRef]);
                }
            }
        }
        /// <summary>
        /// A document without a root gives an empty project. This check is needed here because
        /// ParseXDoc can be called without going through ParseFile.
        /// </summary>
        public override Project ParseXDoc(XDocument projectDoc, XElement defFileDoc, List<string> containerFilters = null)
        {
            var project = new Project();

            if (projectDoc.Root == null)
                return project;

            ParseProject(projectDoc, defFileDoc, containerFilters, project);

            return project;
        }

        /// <summary>
        /// Order matters, because ParseTable uses the first definition whose CanParse accepts the
        /// container type. Definitions that take Materials or CrossSections keep the instances
        /// current at the time this method runs.
        /// </summary>
        private void LoadDefinitions()
        {
            Definitions = new List<IParamDefinition>
            {
                new LayerDefinition(XmlConstants),
                new ProjectDefinitions(XmlConstants),
                new CrossSectionDefinitions(XmlConstants,Materials),
                new MaterialDefinitions(XmlConstants),
                new MemberDefinitions(XmlConstants, CrossSections),
                new Member2DDefinitions(XmlConstants, Materials),
                new ProfileSheetDefinitions(XmlConstants, Materials),
                new NodeDefinitions(XmlConstants),
                new NodalSupportDefinitions(XmlConstants),
                new LineSupportLineDefinitions(XmlConstants),
                new LineSupportSurfaceDefinitions(XmlConstants),
                new MemberHingeDefinitions(XmlConstants),
                new RigidArmDefinitions(XmlConstants),
                new OpeningDefinitions(XmlConstants),
                new LoadGroupDefinitions(XmlConstants),
                new LoadCaseDefinitions(XmlConstants),
                new LoadCombinationsDefinition(XmlConstants),
                new PointLoadPointDefinitions(XmlConstants),
                new PointLoadFreeDefinitions(XmlConstants),
                new PointLoadLineDefinitions(XmlConstants),
                new LineLoadMemberDefinitions(XmlConstants),
                new LineLoadFreeDefinitions(XmlConstants),
                new LineLoadSurfaceDefinitions(XmlConstants),
                new StiffenerDefinitions(XmlConstants),
                new StoreyDefinitions(XmlConstants),
                new LoadPanelDefinitions(XmlConstants),
                new AreaLoadFreeDefinitions(XmlConstants),
                new AreaLoadSurfaceDefinitions(XmlConstants),
                new CompositeBeamDesignInfoDefinitions(XmlConstants),
                new VirtualJoistDesignInfoDefinitions(XmlConstants),
                new MemberOpeningDefinitions(XmlConstants),
                new Reinforcement2DDefinitions(XmlConstants, Materials),
                new FreeBarDefinitions(XmlConstants,Materials),
                new ZonalReinforcementDefinitions(XmlConstants,Materials),
                new PracticalReinforcementDefinitions(XmlConstants, Materials),
                new AnalysisResultsDefinitions(){ XmlConstants = XmlConstants },
                new SubSoilDefinition(XmlConstants),
                new SurfaceSupportDefinition(XmlConstants)
            };
        }

    }
}
