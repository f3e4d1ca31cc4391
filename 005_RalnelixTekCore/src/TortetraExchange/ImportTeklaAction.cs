/*
 * Imports a TORTETRA exchange file into the Tekla model. Execute parses the file into a Project,
 * maps its materials and cross sections through the mappers and their dialogs, and offers an
 * end-reaction choice when results exist. It then runs a fixed list of Tekla builders in order,
 * each through Start, Build and Commit, with one progress count shared across them. Afterwards it
 * records the TORTETRA project location in TORTETRAFilePath and writes backup data through
 * TortetraExchangeSynchronization. The thread culture is forced to invariant before any parsing,
 * and failures are reported and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Core.Backup;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.DataExchange.Parser;
using Ralnelix.Tek.Core.Builders.Tekla;

namespace Ralnelix.Tek.Core.TortetraExchange
{
    using System.Globalization;
    using System.IO;

    public class ImportTeklaAction : ITeklaAction
    {
        public ITeklaCore TeklaCore { get; set; }

        public IStatusReporterService StatusReporter { get; set; }

        public IComponentProvider ComponentProvider { get; set; }

        public ActionType Action { get; } = ActionType.Import;

        public INotificationService NotificationService { get; set; }

        public List<TeklaEntity> Items { get; set; } = new List<TeklaEntity>();

        public TortetraExchangeSynchronization TortetraExchangeSynchronization { get; set; }

        public string TORTETRAFilePath { get; set; }

        /// <summary>
        /// TeklaCore is resolved once here, while the mappers and EndReactions below are resolved
        /// again on each access.
        /// </summary>
        public ImportTeklaAction(IComponentProvider componentProvider)
        {
            ComponentProvider = componentProvider;
            StatusReporter = ComponentProvider.Resolve<IStatusReporterService>();
            TeklaCore = componentProvider.Resolve<ITeklaCore>();
            NotificationService = componentProvider.Resolve<INotificationService>();
        }

        /// <summary>
        /// The culture change outlives this call and stays on the calling thread; it is made before
        /// parsing so that culture-sensitive number handling on this thread uses the invariant
        /// format.
        /// </summary>
        public void Execute(params object[] args)
        {
            //System culture should always be set to invariant CultureInfo.

            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            try
            {
                // Unlike export, an empty argument list returns quietly; a null first argument
                // still throws in ToString and is reported by the general catch.
                if (args.Length == 0)
                    return;
                
                var fileName = args[0].ToString();
                
                if (string.IsNullOrEmpty(fileName))
                    return;
                
                // Returns null for a root path, which makes the fallback TORTETRAFilePath below throw.
                var teklaDirectory = Path.GetDirectoryName(fileName);

                var project = ParseTortetraFile(fileName);
                // The 10 reported here matches the 10 units reserved in totalUnits below, so
                // builder progress continues from that point.
                NotificationService.Notify(new ProgressInfoArgs(10, Resources.Resources.Status_Parsing_TORTETRA_Engineer_Project_File));
                
                TortetraExchangeSynchronization = new TortetraExchangeSynchronization(ComponentProvider);
                // This single object is handed to every builder and later writes the backup, so it
                // is created once per Execute and before GetTeklaBuilders.
                TortetraExchangeSynchronization?.InitializeBackupProject(ActionType.Import);

                //Import Tekla Builder
                var builders = GetTeklaBuilders(project, TortetraExchangeSynchronization);
                // Work units are collected before any builder runs, so totalUnits is known when
                // the first Build call starts.
                var builderUnits = builders.Select(x => x.GetWorkUnits()).ToList();
                // For work units 5, 20 and 15 on the first three builders and 0 on the rest,
                // totalUnits is 50 and the builders start at current 10, 15 and 35, then 50 for
                // every later one.
                var totalUnits = builderUnits.Sum(x => x) + 10;
                long current = 10;

                // Builders run strictly in list order, each one committing before the next starts;
                // an exception in any step stops the loop, and the earlier builders have already
                // called Commit.
                Enumerable.Range(0, builders.Count).ToList().ForEach(x =>
                {
                    builders[x].Start();
                    builders[x].Build(current, totalUnits);
                    builders[x].Commit();
                    current = current + builderUnits[x];
                });
                
                // The project location recorded in the parsed file is preferred; if either part is
                // missing, the input file's directory and name with the .alrilix extension are
                // used, so C:\x\model.xml gives C:\x\model.alrilix.
                if (!string.IsNullOrEmpty(project.ProjectFilePath) && !string.IsNullOrEmpty(project.ProjectFileName))
                {
                    TORTETRAFilePath = Path.Combine(project.ProjectFilePath, project.ProjectFileName).ToString();
                }
                else
                {
                    TORTETRAFilePath = Path.Combine(teklaDirectory, Path.GetFileNameWithoutExtension(fileName) + ".alrilix");
                }

                // The backup is written only after every builder finished without throwing.
                TortetraExchangeSynchronization?.WriteBackupData(project);
            }
            catch (ProcessAbortedException)
            {
                // Aborts are reported with a fixed resource message and not logged; other
                // exceptions are reported by message and logged in full, and both are rethrown.
                StatusReporter.ReportError(Resources.Resources.ProcessAbortedExceptionMessage);
                throw;
            }
            catch (Exception ex)
            {
                StatusReporter.ReportError(ex.Message);
                StatusReporter.LogError(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Resolved from ComponentProvider on every access rather than cached; Reset, each
        /// MapTortetraMaterial call and the dialog in ParseTortetraFile each go through their own
        /// Resolve call.
        /// </summary>
        private IMaterialMapper MaterialMapper
        {
            get
            {
                return ComponentProvider.Resolve<IMaterialMapper>();
            }
        }

        private ICrossSectionMapper CrossSectionMapper
        {
            get
            {
                return ComponentProvider.Resolve<ICrossSectionMapper>();
            }
        }

        private IEndReactions EndReactions
        {
            get
            {
                return ComponentProvider.Resolve<IEndReactions>();
            }
        }


        /// <summary>
        /// The order matters: both mappers are reset before any mapping, material maps exist before
        /// UpdateMaterialTypeForCrossSection reads them, automatic section mapping precedes the
        /// unmapped-section dialog, and the end-reaction choice comes last.
        /// </summary>
        public Project ParseTortetraFile(string file)
        {
            var tortetraFileParser = new TortetraFileParser(new TortetraSettings(ComponentProvider));

            //Read all analysis members from Tortetra file
            var project = tortetraFileParser.ParseFile(file, null);

            MaterialMapper.Reset();
            CrossSectionMapper.Reset();

            //Map Materials tortetra to tekla
            MapMaterials(project);
            MaterialMapper.ShowTortetraMaterialMappingDialog();

            UpdateMaterialTypeForCrossSection(project, MaterialMapper.GetAllMaterialMaps().ToList());

            //Map cross sections tortetra to tekla
            MapCrossSections(project);

            //Ask user to map unmapped cross sections
            MapUnmappedCrossSections(project);

            SetEndResults(project);

            return project;
        }

        /// <summary>
        /// For each cross section the type is taken from the project material with the same name,
        /// matched case-sensitively. Failing that, the section's material name is looked up in the
        /// mapping case-insensitively, and the Tekla material with the mapped name, also matched
        /// case-insensitively, supplies the type. If neither lookup finds a material, the type
        /// stays as parsed.
        /// </summary>
        private void UpdateMaterialTypeForCrossSection(Project project, List<MaterialMap> materialMapping)
        {
            foreach (var projectCrossSection in project.CrossSections.Values)
            {
                var material = project.Materials.Values.FirstOrDefault(x => x.Name == projectCrossSection.Material.Name);

                if (material == null && materialMapping != null && materialMapping.Any())
                {
                    var materialName = materialMapping.FirstOrDefault(x => string.Equals(x.TortetraMaterial, projectCrossSection.Material.Name, StringComparison.OrdinalIgnoreCase))?.TeklaMaterial;
                    material = TeklaCore.GetMaterials().Values.FirstOrDefault(x => string.Equals(x.Name, materialName, StringComparison.OrdinalIgnoreCase));
                }

                if (material != null)
                {
                    projectCrossSection.Material.Type = material.Type;
                }
            }
        }

        /// <summary>
        /// The early return applies when the resolved mapper is null; each project material is
        /// mapped together with the project's national code.
        /// </summary>
        private void MapMaterials(Project project)
        {
            if (MaterialMapper == null)
                return;

            foreach (var tortetraMaterial in project.Materials.Values)
            {
                MaterialMapper.MapTortetraMaterial(tortetraMaterial, project.NationalCode);
            }
        }

        private void MapCrossSections(Project project)
        {
            // Each cross section is sent through MapTortetraSection, unless the resolved mapper is
            // null.
            if (CrossSectionMapper == null)
                return;

            var projectCrossSections = new ProjectCollectionBase<CrossSection>();

            foreach (var tortetraCrossSection in project.CrossSections.Values)
            {
                projectCrossSections.Add(CrossSectionMapper.MapTortetraSection(tortetraCrossSection));
            }
        }

        private void MapUnmappedCrossSections(Project project)
        {
            CrossSectionMapper.ShowTortetraSectionMappingDialog();
            // Keys combine the lowercased FEM section name and the material name with its case
            // kept, so FEM name HEA200 with material S235 gives hea200#S235.
            var unmappedTortetraProfiles = project.CrossSections.Values.Select(t => t.FEMSectionName.ToLowerInvariant() + "#" + t.Material.Name).ToList();

            foreach (var crossSection in project.CrossSections.Values)
            {
                var sectionName = crossSection.FEMSectionName.ToLowerInvariant() + "#" + crossSection.Material.Name;
                if (unmappedTortetraProfiles.Contains(sectionName))
                {
                    // A section still without a BIM name after the dialog is first offered to
                    // AssignTeklaSectionName.
                    if (string.IsNullOrEmpty(crossSection.BIMSectionName))
                        CrossSectionMapper.AssignTeklaSectionName(crossSection);

                    //If mapping is not done from dialog find default overwrite from batch file.
                    if (string.IsNullOrEmpty(crossSection.BIMSectionName))
                    {
                        // The first section with the same FEM name and catalog is used, and it can
                        // be crossSection itself; when no name results, ?? assigns an empty
                        // string.
                        var commonSection = project.CrossSections.FirstOrDefault(x =>
                            (x.Value.FEMSectionName == crossSection.FEMSectionName &&
                             x.Value.FEMCatalog == crossSection.FEMCatalog)).Value;
                        crossSection.BIMSectionName = commonSection?.BIMSectionName ?? string.Empty;
                    }

                    project.CrossSections.Add(crossSection);
                }
            }
        }

        /// <summary>
        /// Keys are localized resource labels, each paired with the result-set keys of its
        /// category, so the dialog receives display names for load cases, combinations and result
        /// classes.
        /// </summary>
        private void SetEndResults(Project project)
        { 
            // Loads resultant that can have 29,30,31st row of result
            var resultCriteria = new Dictionary<string, List<string>>();

            // If no load case present don't add it to result criteria
            if (project.LoadCaseLinearResultsCollection.Count != 0)
            {
                resultCriteria.Add(Resources.Resources.Load_case, project.LoadCaseLinearResultsCollection.Keys.ToList()); 
            }

            // If no load combination present don't add it to result criteria
            if (project.LoadCombinationLinearResultsCollection.Count != 0)
            {
                resultCriteria.Add(Resources.Resources.Load_combination, project.LoadCombinationLinearResultsCollection.Keys.ToList());
            }

            // If no result class present don't  add it to result criteria
            if (project.ResultClassLinearResultsCollection.Count != 0)
            {
                resultCriteria.Add(Resources.Resources.Result_class, project.ResultClassLinearResultsCollection.Keys.ToList());
            }

            // if result criteria not contains load case,load combination and result class don't launch the dialog
            if (!resultCriteria.Any())
                return;

            EndReactions.ShowEndReactions(resultCriteria);
        }

        /// <summary>
        /// A new set of builders is created on each call, all sharing the same project and
        /// synchronization; their order in this list is the order in which Execute runs them.
        /// </summary>
        private List<TeklaBuilderBase> GetTeklaBuilders(Project project, ITortetraExchangeSynchronization synchronization)
        {
            var builders = new List<TeklaBuilderBase>
            {
                new TekViewBuilder(ComponentProvider, project, synchronization),
                new TekAnalysisModelBuilder(ComponentProvider, project, synchronization),
                new TekBeamsBuilder(ComponentProvider, project, synchronization),
                new TekSlabsBuilder(ComponentProvider, project, synchronization),
                new TekPartPropertiesBuilder(ComponentProvider, project, synchronization),
                new TekSupportsBuilder(ComponentProvider, project, synchronization),
                new TekRigidArmsBuilder(ComponentProvider, project, synchronization),
                new TekAnalaysisResultBuilder(ComponentProvider, project, synchronization),
                new TekReinforcementsBuilder(ComponentProvider, project, synchronization),
                new TekPradsBuilder(ComponentProvider, project, synchronization)
            };

            return builders;
        }
    }
}
