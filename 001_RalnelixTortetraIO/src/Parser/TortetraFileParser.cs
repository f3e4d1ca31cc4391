/*
 * Turns a project XML file into a Project model by matching each container's table, through its
 * "t" program id, with a typed table reader or a small action map. Results containers are
 * collected in a second pass. Each public entry point resets the material and cross-section
 * mappers before parsing. GetProject also notifies progress, shows the mapping dialogs and shows
 * the end reactions. Parsed materials and sections go into the parser's own Materials and
 * CrossSections, which later tables receive when their parameter maps are built. Services come
 * from the component provider on first use and are then cached, except the notification service,
 * which is resolved on every access.
 */
namespace Ralnelix.Tortetra.IO.Parser
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    using Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions;
    using Ralnelix.Structural.Analysis.ModelData;
    using Ralnelix.Structural.Analysis.ModelData.Enums;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Utilities;

    using Resources = Ralnelix.Tek.Resources.Resources;
    using Ralnelix.Tortetra.IO.TortetraFileDefinition;

    /// <summary>
    /// Holds per-parse state in Materials, CrossSections and the cached default definition tables.
    /// One instance is not meant to run overlapping parses, since each entry point resets shared
    /// mappers and collections.
    /// </summary>
    public class TortetraFileParser : ITortetraFileParser
    {
        /// <summary>
        /// The only injected dependency. Every service below is resolved from it on first use
        /// rather than in the constructor.
        /// </summary>
        private readonly IComponentProvider _componentProvider;
        private IStatusReporterService _statusReporter;
        private IMaterialMapper _materialMapper;
        private ICrossSectionMapper _crossSectionMapper;
        private IEndReactions _endReactions;
        /// <summary>
        /// Program id to def_table lookup built from the embedded default definition resource; null
        /// until DefaultDefinitionFileTables is first read.
        /// </summary>
        private Dictionary<string, XElement> _defaultDefinitionFileTables;
        /// <summary>
        /// Filled through the out argument while DefaultDefinitionFileTables builds its cache, so
        /// it is only valid after that property has been read once.
        /// </summary>
        private XNamespace _defaultDefFileNameSpace;

        public TortetraFileParser(IComponentProvider componentProvider)
        {
            this._componentProvider = componentProvider;
            // Start empty so table parsing can add to them even when no entry point has reset
            // them.
            this.Materials = new Materials();
            this.CrossSections = new CrossSections();
        }

        public Materials Materials { get; set; }

        public CrossSections CrossSections { get; set; }

        private IStatusReporterService StatusReporter
        {
            get
            {
                // Resolved once and reused. If Resolve returns null, the next access tries again
                // because the null-coalescing check fails.
                return this._statusReporter ?? (this._statusReporter = this._componentProvider.Resolve<IStatusReporterService>());
            }
        }

        private IMaterialMapper MaterialMapper 
        {
            get
            {
                return this._materialMapper ?? (this._materialMapper = this._componentProvider.Resolve<IMaterialMapper>());
            }            
        }

        private ICrossSectionMapper CrossSectionMapper 
        {
            get
            {
                return this._crossSectionMapper ?? (this._crossSectionMapper = this._componentProvider.Resolve<ICrossSectionMapper>());
            }            
        }

        private INotificationService NotificationService
        {
            get
            {
                // Not cached, unlike the other services: each access resolves it again from the
                // provider.
                return this._componentProvider.Resolve<INotificationService>();
            }
        }

        private IEndReactions EndReactions
        {
            get 
            {
                return this._endReactions ?? (this._endReactions = this._componentProvider.Resolve<IEndReactions>());
            }
        }

        /// <summary>
        /// Parses only the project header and turns its national code text into the enum. Spaces
        /// are removed and hyphens become underscores, so "EC - EN" becomes "EC-EN" and then
        /// "EC_EN" before TryParse. It returns null when no enum member matches, while the out
        /// string always carries the raw text.
        /// </summary>
        public NationalCode? GetProjectNationalCode(string file, out string nationalCodeString)
        {
            var tortetraProject = this.GetProjectInfo(file);
            nationalCodeString = tortetraProject.NationalCode;
            NationalCode nationalCode;
            return Enum.TryParse(tortetraProject.NationalCode.Replace(" ", "").Replace("-", "_"), out nationalCode) ? nationalCode : (NationalCode?)null;
        }

        /// <summary>
        /// The filter limits ParseXDoc to the project data container, so only the header fields are
        /// read. Materials and CrossSections are left as they were.
        /// </summary>
        public Project GetProjectInfo(string file)
        {
            this.MaterialMapper.Reset();
            this.CrossSectionMapper.Reset();
            return this.ParseFile(file, new List<string> { "ProjectData.EP_ProjectData.1" });
        }

        public Project GetProject(string file)
        {
            this.NotificationService.Notify(new ProgressInfoArgs(-1.0, Resources.Status_Parsing_TORTETRA_Engineer_Project_File));
            // The mappers are reset before parsing so that mappings from an earlier project do not
            // carry over into this one.
            this.MaterialMapper.Reset();
            this.CrossSectionMapper.Reset();
            // Fresh collections keep materials and sections from a previous parse out of this
            // project's tables and parameter maps.
            this.Materials = new Materials();
            this.CrossSections = new CrossSections();
            // parse whole file
            var project = this.ParseFile(file);

            // material mapping
            this.MapMaterials(project);
            // The material dialog runs before section mapping, so sections are mapped with the
            // materials as the user left them.
            this.MaterialMapper.ShowTortetraMaterialMappingDialog();

            // cros-section mapping
            this.MapCrossSections(project);
            // Must follow MapCrossSections, because it keys on the mapped project.CrossSections
            // that MapCrossSections has just replaced.
            this.MapUnmappedCrossSections(project);

            // end reactions
            this.SetEndResults(project);

            return project;
        }

        /// <summary>
        /// Same sequence as GetProject but with no progress notification and no material or section
        /// mapping dialogs. End reactions are still shown through SetEndResults.
        /// </summary>
        public Project GetProjectWithoutMapping(string file)
        {
            this.MaterialMapper.Reset();
            this.CrossSectionMapper.Reset();
            this.Materials = new Materials();
            this.CrossSections = new CrossSections();

            // parse whole file
            var project = this.ParseFile(file);

            // material mapping
            this.MapMaterials(project);

            // cros-section mapping
            this.MapCrossSections(project);

            // end reactions
            this.SetEndResults(project);

            return project;
        }

        /// <summary>
        /// Any exception while opening, reading or parsing is reported as invalid XML, and an empty
        /// Project is returned. Callers therefore get an empty model rather than an exception, and
        /// a null filter list means every container is parsed.
        /// </summary>
        public Project ParseFile(string filePath, List<string> containerFilters = null)
        {
            try
            {
                using (var sr = new StreamReader(new FileStream(filePath, FileMode.Open, System.IO.FileAccess.Read)))
                {
                    var projectDoc = LoadXDocument(sr);

                    // A document with no root element cannot hold containers, so it is treated the
                    // same as unreadable XML.
                    if (projectDoc.Root == null)
                    {
                        this.StatusReporter.ReportStatus(Resources.Invalid_XML);
                        return new Project();
                    }

                    var nameSpace = projectDoc.Root.GetDefaultNamespace();

                    // The definition may come from a separate file or from inside the project
                    // document; see GetDefFileDoc. A null result still lets ParseXDoc run, but
                    // without definition tables.
                    var defFileDoc = GetDefFileDoc(filePath, projectDoc, nameSpace);
                    return this.ParseXDoc(projectDoc, defFileDoc, containerFilters);
                }
            }
            catch (Exception)
            {
                this.StatusReporter.ReportStatus(Resources.Invalid_XML);
                return new Project();
            }
        }

        /// <summary>
        /// Works in two passes over the same container list. The first pass reads the model tables;
        /// the second (ParseResults) reads results, which depend on the order of the containers.
        /// </summary>
        public Project ParseXDoc(XDocument projectDoc, XElement defFileDoc, List<string> containerFilters = null)
        {
            var project = new Project();

            if (projectDoc.Root == null)
            {
                return project;
            }

            var nameSpace = projectDoc.Root.GetDefaultNamespace();
            var containers = projectDoc.Descendants(nameSpace + "container").ToList();

            XNamespace defFileNameSpace;
            var defTables = this.GetTablesInDefinitionFile(defFileDoc, out defFileNameSpace);

            // parse tables
            foreach (var container in containers)
            {
                // Plain results tables are left to ParseResults, because each one belongs to the
                // load case or combination key set by the results container before it.
                if (container.Attributes("t").FirstOrDefault()?.Value == "BasicResults.EP_ResultsTable.1")
                {
                    continue; // do not parse results containers in this loop
                }

                var table = container.Descendants(nameSpace + "table").FirstOrDefault();
                var progId = table?.Attributes("t").FirstOrDefault()?.Value;
                if (string.IsNullOrEmpty(progId))
                {
                    continue;
                }

                // A filter only applies when it holds entries. A null or empty filter lets every
                // table with a program id through.
                if (containerFilters != null && containerFilters.Any() && !containerFilters.Contains(progId))
                {
                    continue;
                }

                // A table with no entry in the definition file is still parsed, just without
                // adjusted parameter ids.
                var defTable = defTables.ContainsKey(progId) ? defTables[progId] : null;
                ParseTable(project, table, nameSpace, defTable, defFileNameSpace);
            }

            // parse loadCases, loadCombinations and resultClasses results container
            ParseResults(containerFilters, containers, nameSpace, project, defTables, defFileNameSpace);

            return project;
        }

        /// <summary>
        /// Walks the containers in document order and carries state between them. A results
        /// container sets combKey and the target collection, and each following plain results table
        /// is loaded under that key. For example, a load case container whose first obj has p0
        /// v="LC1" and p3 t="X" makes the key "LC1-X" for the tables after it.
        /// </summary>
        private static void ParseResults(
            ICollection<string> containerFilters, 
            IEnumerable<XElement> containers, 
            XNamespace nameSpace, 
            Project project, 
            IDictionary<string, XElement> defTables, 
            XNamespace defFileNameSpace)
        {
            // load combination and result class
            string combKey = string.Empty;
            // Starts as a local dictionary, so results tables that come before any results
            // container are loaded here under the empty key.
            var resultCollection = new Dictionary<string, Dictionary<string, MemberResult>>();

            foreach (var container in containers)
            {
                XElement table = null;
                var productId = container?.Attributes("t").FirstOrDefault()?.Value;

                if (ResultsContainerConverter.ResultsContainer.Contains(productId))
                {
                    // results for load case, load combination or result class
                    table = container.Descendants(nameSpace + "table").FirstOrDefault();
                    // Results containers are filtered by the table's "name" attribute, whereas
                    // model and plain results tables are filtered by "t".
                    var tableProgId = table?.Attributes("name").FirstOrDefault()?.Value;

                    if (string.IsNullOrEmpty(tableProgId) || (containerFilters != null && containerFilters.Any() && !containerFilters.Contains(tableProgId)))
                    {
                        continue;
                    }

                    var obj = table.Descendants(nameSpace + "obj").FirstOrDefault();
                    // The key comes from the p0 value of the first obj in the table. When p0 is
                    // missing, combKey becomes null.
                    combKey = obj?.Descendants(nameSpace + "p0")?.FirstOrDefault()?.Attribute("v")?.Value;

                    if (productId == "DataSetTortetra.EP_LoadCase.1")
                    {
                        var type = obj?.Descendants(nameSpace + "p3")?.FirstOrDefault()?.Attribute("t")?.Value;
                        // Only load cases get the type suffix, which keeps keys apart for load
                        // cases that share a name but differ in type.
                        combKey += "-" + type;
                    }

                    // Switches the target to the collection returned for this product id and
                    // project, so the following tables add their results there.
                    resultCollection = ResultsContainerConverter.GetResultCollection(productId, project);

                    // The container's own table has already given the key and target, so nothing
                    // else is read from it.
                    continue; // go to next container - data is parsed and stored - nothing else to do here
                }

                // handle results tables not coming from ResultContainers ("load groups" - horizontal results for member 2Ds)
                if (!(productId == "BasicResults.EP_ResultsTable.1"))
                {
                    continue;
                }

                table = container.Descendants(nameSpace + "table").FirstOrDefault();
                var progId = table?.Attributes("t").FirstOrDefault()?.Value;
                if (string.IsNullOrEmpty(progId))
                {
                    continue;
                }

                if (containerFilters != null && containerFilters.Any() && !containerFilters.Contains(progId))
                {
                    continue;
                }

                var defTable = defTables.ContainsKey(progId) ? defTables[progId] : null;
                // The inner dictionary is created once per key, so several results tables under
                // the same key add to one dictionary.
                if (!resultCollection.ContainsKey(combKey))
                {
                    resultCollection.Add(combKey, new Dictionary<string, MemberResult>());
                }

                new AnalysisResultsDefinitions().LoadData(table, nameSpace, defTable, defFileNameSpace, project, combKey, resultCollection[combKey]);
            }
        }

        /// <summary>
        /// Matches the program id with the first branch that fits, so the order of the Contains
        /// tests matters. For example, any id containing "EP_MaterialSteel" is taken by the steel
        /// branch before the later checks. Ids with no branch fall through to the Actions map, and
        /// ids missing from that map are skipped without error.
        /// </summary>
        private void ParseTable(Project project, XElement tableElement, XNamespace nameSpace, XElement defTableElement, XNamespace defFileNameSpace)
        {
            var progId = tableElement?.Attributes("t").FirstOrDefault()?.Value;
            if (string.IsNullOrEmpty(progId))
            {
                return;
            }
            if (progId.Equals("EP_DSG_Elements.EP_StructNode.1"))
            {
                var tableReader = this.GetTableReader(GeneralDefinitions.GetNodeParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.Nodes);
            }
            else if (progId.Contains("EP_MaterialSteel")) //is not only 'EP_MaterialSteel...'
            {
                // Material maps depend on project.NationalCode. That value is only set once the
                // project data container has been processed earlier in the container loop.
                var tableReader = this.GetTableReader(MaterialDefinitions.GetSteelMaterialParamMap(project.NationalCode.GetNationalCode()), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                // Materials go into the parser's Materials, not project.Materials, so later
                // section and 2D member maps can receive them.
                tableReader.SetContent(tableElement, this.Materials);
            }
            else if (progId.Contains("EP_MaterialCrt")) //is not only 'EP_MaterialCrt...'
            {
                var tableReader = this.GetTableReader(MaterialDefinitions.GetConcreteMaterialParamMap(project.NationalCode.GetNationalCode()), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, this.Materials);
            }
            else if (progId.Contains("EP_MaterialTimber")) //is not only 'EP_MaterialTimber'
            {
                var tableReader = this.GetTableReader(MaterialDefinitions.GetTimberMaterialParamMap(project.NationalCode.GetNationalCode()), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, this.Materials);
            }
            else if (progId.Contains("EP_MaterialEC.EP_MaterialRfEC_EN.1")) //is not only 'EP_MaterialEC.EP_MaterialRfEC_EN.1'
            {
                // Reinforcement material tables reuse the steel parameter map.
                var tableReader = this.GetTableReader(MaterialDefinitions.GetSteelMaterialParamMap(project.NationalCode.GetNationalCode()), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, this.Materials);
            }
            else if (progId.Contains("EP_MaterialEC.10.00.EP_MaterialMasonry_EN.1"))
            {
                var tableReader = this.GetTableReader(MaterialDefinitions.GetGeneralMaterialParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, this.Materials);
            }
            else if (progId.Contains("EP_Material.EP_Material.1"))
            {
                var tableReader = this.GetTableReader(MaterialDefinitions.GetGeneralMaterialParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, this.Materials);
            }
            else if (progId.Equals("CrossSection.EP_CssGeometry.1"))
            {
                // The section map receives the materials gathered from earlier material tables, so
                // sections can refer to them.
                var tableReader = this.GetTableReader(CrossSectionDefinitions.GetCrossSectionParamMap(this.Materials), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, this.CrossSections);
            }
            else if (progId.Equals("EP_CrossSection.EP_.1"))
            {
                //Section Numerical (Parametrized Section)
                var tableReader = this.GetTableReader(CrossSectionDefinitions.GetNumericalSectionParamMap(this.Materials), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, this.CrossSections);
            }
            else if (progId.Equals("EP_DSG_Elements.EP_Beam.1"))
            {
                // The member map receives the cross-sections gathered so far.
                var tableReader = this.GetTableReader(MemberDefinitions.GetMemberParamMap(this.CrossSections), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.Members);
            }
            else if (progId.Equals("DataAddSupport.EP_PointSupportPoint.1"))
            {
                var tableReader = this.GetTableReader(SupportDefinitions.GetNodalSupportsParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.NodalSupports);
            }
            else if (progId.Equals("DataAddTortetra.EP_Hinge.1"))
            {
                var tableReader = this.GetTableReader(SupportDefinitions.GetHingesParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.MemberHinges);
            }
            else if (progId.Equals("EP_DSG_Elements.EP_Plane.1"))
            {
                var tableReader = this.GetTableReader(Member2DDefinitions.GetMember2DParamMap(this.Materials), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.Members2d);
            }
            else if (progId.Equals("EP_DSG_Elements.EP_OpenSlab.1"))
            {
                var tableReader = this.GetTableReader(Member2DDefinitions.GetOpeningsParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.Member2dOpenings);
            }
            else if (progId.Equals("DataAddTortetra.EP_LineHingeSurface.1"))
            {
                var tableReader = this.GetTableReader(SupportDefinitions.Get2DLineHingesParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.Member2dLineHinges);
            }
            else if (progId.Equals("DataSetTortetra.EP_LoadGroup.1"))
            {
                var tableReader = this.GetTableReader(LoadPropertyDefinitions.GetLoadGroupsParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.LoadGroups);
            }
            else if (progId.Equals("DataAddLoad.EP_PointForcePoint.1"))
            {
                var tableReader = this.GetTableReader(LoadDefinitions.GetPointLoadPointsParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.PointLoads);
            }
            else if (progId.Equals("DataAddLoad.EP_PointForceLine.1"))
            {
                var tableReader = this.GetTableReader(LoadDefinitions.GetPointLoadLinesParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                // Point loads on points and on lines both add to the same PointLoads collection.
                tableReader.SetContent(tableElement, project.PointLoads);
            }
            else if (progId.Equals("DataAddLoad.EP_LineForceLine.1"))
            {
                var tableReader = this.GetTableReader(LoadDefinitions.GetLineLoadsParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.LineLoads);
            }
            else if (progId.Equals("EP_DataAddStructure.EP_RigidArm.1"))
            {
                var tableReader = this.GetTableReader(SupportDefinitions.GetRigidArmsParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.RigidArms);
            }
            else if (progId.Equals("DataSetTortetra.EP_LoadCase.1"))
            {
                var tableReader = this.GetTableReader(LoadPropertyDefinitions.GetLoadCasesParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.LoadCases);
            }
            else if (progId.Equals("DataSetTortetraTom.EP_LoadCombi.1"))
            {
                var tableReader = this.GetTableReader(LoadPropertyDefinitions.GetLoadCombinationsParamMap(), tableElement, nameSpace, defTableElement, defFileNameSpace, project);
                tableReader.SetContent(tableElement, project.LoadCombinations);
            }
            else
            {
                // Actions builds a new dictionary on each access, so this line creates two. Every
                // obj element found below the table is handed to the action.
                var action = this.Actions.ContainsKey(progId) ? this.Actions[progId] : null;
                foreach (var obj in tableElement.Descendants(nameSpace + "obj"))
                {
                    action?.Invoke(obj, project, nameSpace);
                }
            }
        }

        /// <summary>
        /// Maps each material in project.Materials using the project's national code text. It
        /// returns early only when the provider supplies no mapper.
        /// </summary>
        private void MapMaterials(Project project)
        {
            if (this.MaterialMapper == null)
            {
                return;
            }

            foreach (var material in project.Materials.Values.Cast<Material>())
            {
                this.MaterialMapper.MapTortetraMaterial(material, project.NationalCode);
            }
        }

        /// <summary>
        /// Builds a new collection from each mapped section and replaces project.CrossSections with
        /// it. This leaves the parser's CrossSections unchanged for MapUnmappedCrossSections to
        /// compare against.
        /// </summary>
        private void MapCrossSections(Project project)
        {
            if (this.CrossSectionMapper == null)
            {
                return;
            }

            var bimSectionCategory = new CrossSections();
            foreach (var crosssection in project.CrossSections.Values.Cast<CrossSection>())
            {
                bimSectionCategory.Add(this.CrossSectionMapper.MapTortetraSection(crosssection));
            }

            project.CrossSections = bimSectionCategory;
        }

        /// <summary>
        /// Collects the result keys of each non-empty linear results collection under its localized
        /// label. End reactions are shown only if at least one label was added.
        /// </summary>
        private void SetEndResults(Project project)
        {
            var resultCollection = new Dictionary<string, List<string>>();
            if (project.LoadCaseLinearResultsCollection.Count != 0)
            {
                resultCollection.Add(Resources.Load_case, project.LoadCaseLinearResultsCollection.Keys.ToList());
            }

            if (project.LoadCombinationLinearResultsCollection.Count != 0)
            {
                resultCollection.Add(Resources.Load_combination, project.LoadCombinationLinearResultsCollection.Keys.ToList());
            }

            if (project.ResultClassLinearResultsCollection.Count != 0)
            {
                resultCollection.Add(Resources.Result_class, project.ResultClassLinearResultsCollection.Keys.ToList());
            }

            if (resultCollection.Count == 0)
            {
                return;
            }

            this.EndReactions.ShowEndReactions(resultCollection);
        }

        /// <summary>
        /// Runs the section mapping dialog, then looks at each parsed section in the parser's
        /// CrossSections. If that section matches a mapped section by lowercased FEM name plus "#"
        /// plus the material name, it gets the mapped BIM name and is added to the project. For
        /// example, "IPE200" with material "S235" gives the key "ipe200#S235". Only the section
        /// name part is case-insensitive.
        /// </summary>
        private void MapUnmappedCrossSections(Project project)
        {
            this.CrossSectionMapper.ShowTortetraSectionMappingDialog();
            // ToDictionary throws ArgumentException if two mapped sections produce the same key.
            var mappedSections = project.CrossSections.Values.Cast<CrossSection>().ToDictionary(t => t.FEMSectionName.ToLowerInvariant() + "#" + t.Material.Name, t => t);
            foreach (var section in this.CrossSections.Values.Cast<CrossSection>())
            {
                var key = section.FEMSectionName.ToLowerInvariant() + "#" + section.Material.Name;

                if (!mappedSections.ContainsKey(key))
                {
                    continue;
                }
                
                section.BIMSectionName = mappedSections[key].BIMSectionName;
                project.CrossSections.Add(section);
            }
        }

        /// <summary>
        /// Action for load case objects. The id falls back to 0 when the "id" attribute is missing.
        /// The load group id and name come from the "i" and "n" attributes of the first p2 element,
        /// and each defaults to an empty string when absent.
        /// </summary>
        private void SetLoadCases(XElement xObj, Project project, XNamespace nameSpace)
        {
            var id = int.Parse(xObj.Attributes("id")?.FirstOrDefault()?.Value ?? "0");
            var name = xObj.Attributes("nm")?.FirstOrDefault()?.Value;

            var p2 = xObj.Descendants(nameSpace + "p2")?.FirstOrDefault();
            var loadGroupId = p2?.Attributes("i")?.FirstOrDefault()?.Value;
            if (loadGroupId == null)
            {
                loadGroupId = "";
            }

            p2 = xObj.Descendants(nameSpace + "p2")?.FirstOrDefault();
            var loadGroupName = p2?.Attributes("n")?.FirstOrDefault()?.Value;
            if (loadGroupName == null)
            {
                loadGroupName = "";
            }

            var loadCase = new LoadCase(id, name)
            {
                LoadGroupID = int.Parse(loadGroupId),
                LoadGroupName = loadGroupName
            };

            project.LoadCases.Add(loadCase);
        }

        /// <summary>
        /// Action for the project data object. It reads the "v" attribute of the elements p0 to p6,
        /// p16 and p17 in turn. Missing values become empty strings, and the numeric fields go
        /// through int.Parse, with the structure type cast from that integer.
        /// </summary>
        private void SetProjectInfo(XElement xObj, Project project, XNamespace nameSpace)
        {
            // The name is built as "p" followed by the index, so extractId(16) reads the first p16
            // descendant.
            Func<int, string> extractId = i =>
            {
                var element = xObj.Descendants(nameSpace + string.Format("{0}{1}", "p", i))?.FirstOrDefault();
                var value = element?.Attributes("v")?.FirstOrDefault()?.Value;
                return value ?? "";
            };

            project.LicenceName = extractId(0);
            project.NationalCode = extractId(1);
            project.Version = extractId(2);
            project.StructureType = (StructureType)int.Parse(extractId(3));
            project.NoOfNodes = int.Parse(extractId(4));
            project.NoOfBeams = int.Parse(extractId(5));
            project.NoOfSlabs = int.Parse(extractId(6));
            project.ProjectFileName = extractId(16);
            project.ProjectFilePath = extractId(17);
        }

        /// <summary>
        /// Parses the embedded default definition resource once and caches its tables. Reading this
        /// property also sets _defaultDefFileNameSpace, which AdjustParamIdentifiers relies on.
        /// </summary>
        private Dictionary<string, XElement> DefaultDefinitionFileTables
        {
            get
            {
                return this._defaultDefinitionFileTables ?? (this._defaultDefinitionFileTables = this.GetTablesInDefinitionFile(XDocument.Parse(Resources.DefinitionFile)?.Root, out this._defaultDefFileNameSpace));
            }
        }

        /// <summary>
        /// Fallback handlers for program ids that ParseTable does not match directly, keyed by
        /// exact id.
        /// </summary>
        private Dictionary<string, Action<XElement, Project, XNamespace>> Actions
        {
            get
            {
                return new Dictionary<string, Action<XElement, Project, XNamespace>>
                {
                    {"DataSetTortetra.EP_LoadCase.1", SetLoadCases},
                    {"ProjectData.EP_ProjectData.1", SetProjectInfo}
                };
            }
        }

        /// <summary>
        /// Creates the reader for a table and adjusts its parameter ids to this file's column
        /// layout before any content is read.
        /// </summary>
        private TableReader<T> GetTableReader<T>(Table<T> table, XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace, Project project) 
            where T : ProjectObjectBase, new()
        {
            var tableReader = new TableReader<T>(table, nameSpace, project);
            this.AdjustParamIdentifiers(tableReader, tableElement, nameSpace, defTableElement, defFileNameSpace);
            return tableReader;
        }

        /// <summary>
        /// Resolves each parameter's column id in two steps. First the parameter name is looked up
        /// in the default definition to get a property id. Then that id is looked up in this file's
        /// definition to get its "x" value. For example, parameter "Name" finds default
        /// def_property name="Name" id="A", and the file's def_property id="a" x="3" then sets
        /// ParamId to 3. Names and ids are compared in lower case.
        /// </summary>
        private void AdjustParamIdentifiers<T>(TableReader<T> tableReader, XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace) where T : ProjectObjectBase, new()
        {
            // Only a header that is a direct child of the table counts. Nested headers are
            // ignored.
            var header = tableElement.Descendants(nameSpace + "h").FirstOrDefault(x => x.Parent != null && x.Parent.Equals(tableElement));
            if (header == null)
            {
                return;
            }

            var progId = tableElement.Attributes("t").FirstOrDefault()?.Value;
            // Without a default definition entry for this program id there is no name-to-id
            // mapping, so the reader keeps its parameter ids as they are.
            if (string.IsNullOrEmpty(progId) || !this.DefaultDefinitionFileTables.ContainsKey(progId))
            {
                return;
            }

            //group by property key
            var index = 0;
            // The grouped dictionary is only tested for being non-empty. The branch therefore runs
            // when the header has any descendant element and the file supplied a definition table.
            if (header.Descendants().ToList().Select(x => GetStrippedString(x.Attributes("t").FirstOrDefault()?.Value))
                    .GroupBy(t => t)
                    .ToDictionary(t => t, t => index++)
                    .Any() && defTableElement != null)
            {
                //continue if definition file is availlable...
                var defaultDefinitionFileTable = this.DefaultDefinitionFileTables[progId];

                //group by param name
                var paramNameIdDict = (from def in defaultDefinitionFileTable.Descendants(this._defaultDefFileNameSpace + "def_property").Where(x => x.Parent != null && x.Parent.Equals(defaultDefinitionFileTable))
                                       let name = def.Attributes("name").FirstOrDefault()?.Value
                                       let loweredName = name?.Trim().ToLowerInvariant()
                                       let id = def.Attributes("id").FirstOrDefault()?.Value
                                       let loweredId = id?.ToLowerInvariant()
                                       select new { name = loweredName, id = loweredId })
                    .GroupBy(t => t.name)
                    .ToDictionary(t => t.Key, t => t.First().id);

                //group by property id
                var globalsDictionary = (from global in defTableElement.Descendants(defFileNameSpace + "def_property").Where(x => x.Parent != null && x.Parent.Equals(defTableElement))
                                         let id = global.Attributes("id").FirstOrDefault()?.Value
                                         let loweredId = id?.ToLowerInvariant()
                                         let propId = global.Attributes("x").FirstOrDefault()?.Value
                                         select new { id = loweredId, propId })
                    .GroupBy(t => t.id)
                    .ToDictionary(t => t.Key, t => t.First().propId);

                // Parameters are grouped by trimmed, lowercased name, and only the first of each
                // group is updated. A parameter whose name is missing from the default definition
                // keeps its current id.
                foreach (var param in tableReader.Table.Params.GroupBy(x => x.ParamName.Trim().ToLowerInvariant()).ToDictionary(x => x.Key, x => x.First()))
                {
                    var parameterName = param.Key;
                    if (!paramNameIdDict.ContainsKey(parameterName))
                    {
                        continue;
                    }

                    var id = paramNameIdDict[parameterName];
                    // A property id that the file's definition lacks sets ParamId to -1. A present
                    // "x" value must be an integer string for int.Parse.
                    param.Value.ParamId = globalsDictionary.ContainsKey(id) ? int.Parse(globalsDictionary[id]) : -1;
                }
            }
        }

        /// <summary>
        /// Only lowercases the value; it does not trim or strip anything.
        /// </summary>
        private string GetStrippedString(string val1)
        {
            return val1.ToLowerInvariant();
        }

        /// <summary>
        /// Indexes the first def_table of each def_container by its "progid" attribute. When a
        /// program id repeats, the first table is kept. A null document gives an empty dictionary
        /// and a null namespace.
        /// </summary>
        private Dictionary<string, XElement> GetTablesInDefinitionFile(XElement defFileDoc, out XNamespace defFileNameSpace)
        {
            var tables = new Dictionary<string, XElement>();
            defFileNameSpace = null;
            if (defFileDoc != null)
            {
                defFileNameSpace = defFileDoc.GetDefaultNamespace();
                foreach (var defContainer in defFileDoc.Descendants(defFileNameSpace + "def_container"))
                {
                    var defTable = defContainer.Descendants(defFileNameSpace + "def_table").FirstOrDefault();
                    var progId = defTable?.Attributes("progid")?.FirstOrDefault()?.Value;
                    if (string.IsNullOrEmpty(progId) || tables.ContainsKey(progId))
                    {
                        continue;
                    }

                    tables.Add(progId, defTable);
                }
            }

            return tables;
        }

        /// <summary>
        /// Finds the definition in this order. If the project has a def element, its "uri" is
        /// resolved against the project's directory. If that file is missing, the project file name
        /// plus ".def" is tried, so "model.xml" looks for "model.xml.def" next to it. If there is
        /// no def element, the first element named def_project inside the project document is used.
        /// It returns null when none of these yields a definition, including a def element without
        /// a uri.
        /// </summary>
        private static XElement GetDefFileDoc(string filePath, XDocument projectDoc, XNamespace nameSpace)
        {
            XElement defFileDoc = null;
            var defElement = projectDoc?.Root?.Descendants(nameSpace + "def")?.FirstOrDefault();
            if (defElement != null)
            {
                var uri = defElement?.Attributes("uri")?.FirstOrDefault()?.Value;
                if (!string.IsNullOrEmpty(uri))
                {
                    var dir = Path.GetDirectoryName(filePath);
                    if (dir != null)
                    {
                        var path = Path.Combine(dir, uri);

                        if (File.Exists(path))
                        {
                            using (var sr = new StreamReader(new FileStream(path, FileMode.Open, System.IO.FileAccess.Read)))
                            {
                                defFileDoc = LoadXDocument(sr).Root;
                            }
                        }
                        else
                        {
                            path = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileName(filePath) + ".def");
                            if (File.Exists(path))
                            {
                                using (var sr = new StreamReader(new FileStream(path, FileMode.Open, System.IO.FileAccess.Read)))
                                {
                                    defFileDoc = LoadXDocument(sr).Root;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Matches on the local name only, so the def_project element is found whatever
                // namespace it uses.
                defFileDoc = projectDoc?.Root?.Descendants()?.FirstOrDefault(x => x.Name.LocalName.Equals("def_project"));
            }

            return defFileDoc;
        }

        /// <summary>
        /// Loads XML with DTDs ignored and no resolver, so external DTDs and entities are not
        /// fetched while reading. The reader's caller still owns and disposes the underlying
        /// TextReader.
        /// </summary>
        private static XDocument LoadXDocument(TextReader reader)
        {
            var settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };

            using (var xmlReader = XmlReader.Create(reader, settings))
            {
                return XDocument.Load(xmlReader);
            }
        }
    }
}
