/*
 * Integration tests of the link's core against the CAD model API, the interop bridge executable
 * and the exchange file. Each test gets its own temp folder: the constructor makes it
 * `Locations.BasePath`, copies the output's `Data` tree into it and points the CAD model path at
 * its `Model` folder. It also registers settings, notifications and a `TeklaCore` in a
 * dictionary-backed `IComponentProvider`. `UseReporter` adds a recording reporter and an identity
 * mapper, which tests then assert on. The `Locations` collection keeps xUnit from running these
 * tests in parallel with others of that collection, because the base path is static, and `Dispose`
 * resets it and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.Generator;
using Ralnelix.Structural.DataExchange.Parser;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using ActionType = Ralnelix.Structural.DataExchange.Enums.ActionType;
using Material = Ralnelix.Structural.ModelData.Material;
using Vector = Tekla.Structures.Geometry3d.Vector;
using Alignment = Ralnelix.Structural.ModelData.Enums.MemberSystemLineAlignment;
using Position = Tekla.Structures.Model.Position;
using Ralnelix.Tek.Core.Backup;
using Ralnelix.Tek.Core.Services;
using Ralnelix.Tek.Core.TortetraExchange;
using Ralnelix.Tek.Core.Builders.ModelData;
using Ralnelix.Tek.Core.Builders.ModelData.BaseClasses;
using Ralnelix.Tek.Core.Builders.Tekla;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Tek.Interfaces;
using Tekla.Structures.Analysis;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Model;
using Ralnelix.Tek.Utilities;
using Xunit;

namespace Ralnelix.Tek.Tests
{
    /// <summary>
    /// The link's core (005) against the CAD host stand-in, the bridge stand-in and the exchange file.
    /// </summary>
    [Collection("Locations")]
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh GUID-named folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tek-core-tests-" + Guid.NewGuid().ToString("N"));
        private readonly Services _services = new Services();

        /// <summary>
        /// The status reporter; its interface names a WPF type, which the test-only
        /// PresentationFramework shim supplies under Mono.
        /// </summary>
        private class Reporter : IStatusReporterService
        {
            /// <summary>
            /// Every report is recorded in order, prefixed with its method name, so tests can
            /// assert on strings such as `ReportStatus: Rigid Arm Created.`.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public System.Windows.FrameworkElement StatusReporterViewElement => null;
            public IEnumerable<LogMessage> GetMessages() => null;
            public void ReportStatus(string statusMessage) => Calls.Add("ReportStatus: " + statusMessage);
            public void ReportWarning(string statusMessage) => Calls.Add("ReportWarning: " + statusMessage);
            public void ReportError(string statusMessage) => Calls.Add("ReportError: " + statusMessage);
            public void LogStatus(string statusMessage) => Calls.Add("LogStatus: " + statusMessage);
            public void LogError(string statusMessage) => Calls.Add("LogError: " + statusMessage);
            public void Clear() { }
        }

        /// <summary>
        /// Material and section mapping without the mapping windows: a name maps to itself.
        /// </summary>
        private class Mapper : IMaterialMapper, ICrossSectionMapper
        {
            /// <summary>
            /// All reset and dialog members do nothing, so no mapping window can open during a
            /// test.
            /// </summary>
            public void Reset() { }
            public void MapTeklaMaterial(Material material) { }
            public void MapTortetraMaterial(Material material, string nationalCode) { }
            public void ShowTeklaMaterialMappingDialog(ITortetraExchangeSynchronization synchronization) { }
            public void ShowTortetraMaterialMappingDialog() { }
            public IEnumerable<MaterialMap> GetAllMaterialMaps() => new MaterialMap[0];
            public void ShowMappingDatabases() { }

            /// <summary>
            /// Builds section id 1 whose FEM and BIM names both equal the given name. Parameters
            /// and points are ignored, and only the material is kept, as the `Material` parameter.
            /// </summary>
            public CrossSection MapTeklaSection(string teklaSectionName, ProfileShape profileShape, IEnumerable<ModelDataParameter> parameters, List<Ralnelix.Structural.ModelData.Geometry.Point> points, Material material)
            {
                var section = new CrossSection(1, teklaSectionName) { ProfileShape = profileShape, FEMSectionName = teklaSectionName, BIMSectionName = teklaSectionName };
                section.Parameters.Add("Material", new ModelDataParameter(1, "Material", material));
                return section;
            }

            public void UpdateTeklaSection(CrossSection teklaSection) { }
            /// <summary>
            /// File sections pass through unchanged, so names read from an exchange file reach the
            /// CAD side as they are.
            /// </summary>
            public CrossSection MapTortetraSection(CrossSection tortetraSection) => tortetraSection;
            public void AssignTeklaSectionName(CrossSection section) => section.BIMSectionName = section.FEMSectionName;
            public void ShowTeklaSectionMappingDialog() { }
            public void ShowTortetraSectionMappingDialog() { }
            public void ShowParameterMappingDatabases() { }
            public IEnumerable<SectionMap> GetAllSectionMaps() => new SectionMap[0];
        }

        /// <summary>
        /// Holds one `ExchangeSettings` object that tests change in place. Saving does nothing and
        /// registry reads give null.
        /// </summary>
        private class Settings : ISettingsProvider
        {
            public ExchangeSettings ExchangeSettings { get; } = new ExchangeSettings();
            public ProjectSettings ProjectSettings { get; } = new ProjectSettings();
            public void SaveSettings() { }
            public void SaveToRegistry(string key, string value) { }
            public string GetFromRegistry(string name) => null;
        }

        private class Notifications : INotificationService
        {
            public event EventHandler<NotificationDataArgs> NotificationReceived;
            public event EventHandler<ProgressInfoArgs> ProgressChanged;
            public void Notify(ProgressInfoArgs args) { }
            public void Notify(NotificationDataArgs args) { }
        }

        private class Services : IComponentProvider
        {
            public readonly Dictionary<Type, object> Items = new Dictionary<Type, object>();
            /// <summary>
            /// A type never registered resolves to its default, null for interfaces. Code asking
            /// for the reporter or mappers before `UseReporter` therefore gets null.
            /// </summary>
            public T Resolve<T>() => Items.TryGetValue(typeof(T), out var item) ? (T)item : default(T);
        }

        private readonly Settings _settings = new Settings();

        public CoreTests()
        {
            Locations.BasePath = _folder;
            var output = AppDomain.CurrentDomain.BaseDirectory;
            // Each file keeps its path relative to the output folder. The output prefix and the
            // leading separator are cut, so `Data/...` lands as `Data/...` under the test folder.
            foreach (var file in Directory.GetFiles(Path.Combine(output, "Data"), "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(_folder, file.Substring(output.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            // Paths derived from the current model then point into the test folder, such as the
            // folder that holds the profile cache.
            new Tekla.Structures.Model.Model().GetInfo().ModelPath = Path.Combine(_folder, "Model");
            // The version's `BasePath` must exist here. The bridge test later repoints it at a
            // missing folder to make the bridge fail.
            _settings.ExchangeSettings.TortetraVersion = new TortetraVersion { Version = "21.1.0", BasePath = Directory.CreateDirectory(Path.Combine(_folder, "Program")).FullName };
            _settings.ExchangeSettings.IgnoreEndReactions = true;
            _services.Items[typeof(ISettingsProvider)] = _settings;
            _services.Items[typeof(INotificationService)] = new Notifications();
            // `TeklaCore` is given this same provider, so the services it resolves come from this
            // dictionary.
            _services.Items[typeof(ITeklaCore)] = new TeklaCore(_services);
        }

        private Reporter UseReporter()
        {
            var reporter = new Reporter();
            _services.Items[typeof(IStatusReporterService)] = reporter;
            // One `Mapper` instance answers for both the section and the material mapper
            // interfaces.
            _services.Items[typeof(ICrossSectionMapper)] = _services.Items[typeof(IMaterialMapper)] = new Mapper();
            return reporter;
        }

        public void Dispose()
        {
            // The static base path is cleared before the folder goes, so no later code resolves
            // paths into a deleted folder.
            Locations.BasePath = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void UpdateFileThenGetModelGivesTheFileBackThroughTheBridge()
        {
            var output = AppDomain.CurrentDomain.BaseDirectory;
            // The bridge is copied into an `x86` folder under the interop assemblies path. A
            // template for the Eurocode national code and a TDX file are written where `Locations`
            // says they belong.
            var bridge = Directory.CreateDirectory(Path.Combine(Locations.GetTortetraInteropAssembliesPath(), "x86")).FullName;
            File.Copy(Path.Combine(output, "TORTETRAEngineerInterop.exe"), Path.Combine(bridge, "TORTETRAEngineerInterop.exe"));
            Directory.CreateDirectory(Locations.GetTortetraTemplatesFolder("21.1.0"));
            File.WriteAllText(Path.Combine(Locations.GetTortetraTemplatesFolder("21.1.0"), "EC-EN.alrilixpt"), "template");
            Directory.CreateDirectory(Locations.GetTdxFolder());
            File.WriteAllText(Locations.GetTDXFile(), "tdx");
            var exchangeFile = Path.Combine(_folder, "model.t2s");
            // The exchange file's exact text is expected back, unchanged, from `GetModel` after it
            // has passed through the bridge.
            File.WriteAllText(exchangeFile, "<exchange/>");

            var reporter = UseReporter();
            var engineer = new TortetraEngineer(_services);
            Assert.True(engineer.UpdateFile(exchangeFile, null));
            Assert.True(engineer.IsProjectFileExist(exchangeFile));
            var pulled = Path.Combine(_folder, "pulled.t2s");
            engineer.GetModel(pulled);

            Assert.Equal("<exchange/>", File.ReadAllText(pulled));
            // Without the program's folder the bridge answers Failed.
            _settings.ExchangeSettings.TortetraVersion.BasePath = Path.Combine(_folder, "missing");
            Assert.Throws<TortetraEngineerInteropException>(() => engineer.GetModel(pulled));
            Assert.Contains(reporter.Calls, x => x.StartsWith("ReportError: Failed"));
        }

        [Fact]
        public void BackupWrittenAfterAnExportGivesTheSameNamesForTheSameGuids()
        {
            var reporter = UseReporter();
            var guid = Guid.NewGuid();
            var project = new Project();
            var node1 = new Node(1, "N1", 0, 0, 0);
            var node2 = new Node(2, "N2", 6, 0, 0);
            project.Nodes.Add(node1);
            project.Nodes.Add(node2);
            var section = new CrossSection(1, "HEA200");
            section.Parameters.Add("Material", new ModelDataParameter(1, "Material", new Material(1, "S235")));
            var member = new Member { Id = 1, Name = "B7", StartNode = node1, EndNode = node2, CrossSection = section };
            project.Members.Add(member);

            var synchronization = new TortetraExchangeSynchronization(_services);
            // The first synchronization starts from an empty backup. `AddDetail` ties the member
            // and a wall to GUIDs, and `WriteBackupData` stores them together with the project's
            // nodes.
            synchronization.LoadDataFromBackup(new Project(), ActionType.Export);
            synchronization.AddDetail(member, guid.ToString());
            synchronization.AddDetail(new Member2d(2, "W1") { Type = Member2dType.Wall }, Guid.NewGuid().ToString());
            synchronization.WriteBackupData(project);

            // A second synchronization reads that backup. It maps the GUID to name and back,
            // restores N1 and N2 into the project it is given, and returns null for an unknown
            // GUID.
            var next = new TortetraExchangeSynchronization(_services);
            var nodes = new Project();
            next.LoadDataFromBackup(nodes, ActionType.Export);
            Assert.Equal("B7", next.GetMemberName(guid));
            Assert.Equal(guid.ToString(), next.GetMemberGuid("B7"));
            Assert.Equal(new[] { "N1", "N2" }, nodes.Nodes.Keys.OrderBy(x => x));
            Assert.Null(next.GetMemberName(Guid.NewGuid()));

            // A wall that the next export no longer has is reported as a deleted wall.
            _settings.ExchangeSettings.DeleteMembers = true;
            // With `DeleteMembers` on, comparing against an empty project finds the wall W1
            // missing and reports it as deleted.
            next.MarkUpdatedAndDeletedItems(new Project());
            Assert.Contains("ReportStatus: Id: Wall | Name: W1 | Member is deleted.", reporter.Calls);
        }

        [Fact]
        public void ExportBuildsMembersNodesSupportsAndRigidArmsFromTheCadModelAndWritesThem()
        {
            UseReporter();
            // A GUID-based analysis model name keeps this test's nodes and parts apart from those
            // of other runs in the same CAD model.
            var name = "Export " + Guid.NewGuid().ToString("N");
            new AnalysisModel { AnalysisModelName = name }.Insert();
            _settings.ExchangeSettings.AnalysisModelName = name;
            // Every node is inserted free in all six degrees of freedom. Only `foot` is later
            // changed to fixed.
            AnalysisNode Node(double x, double y, double z)
            {
                var node = new AnalysisNode { AnalysisModelName = name, Position = new Vector(x, y, z) };
                node.Support.Support = Enumerable.Repeat(AnalysisSupport.SupportEnum.SUPPORT_FREE, 6).ToArray();
                node.Insert();
                return node;
            }

            // Inserts a beam between two nodes, then finds its analysis part by the beam's
            // identifier and sets an analysis material, profile name and I-section sub-section on
            // it.
            Beam Part(Beam.BeamTypeEnum type, AnalysisNode start, AnalysisNode end)
            {
                var beam = new Beam(type) { StartPoint = start.Position, EndPoint = end.Position, Profile = { ProfileString = "HEA200" }, Material = { MaterialString = "S235JR" } };
                beam.Insert();
                // The host put the beam into the analysis model on the nodes at its ends; the part's section is set here.
                var analysis = Core.TeklaModel.TeklaAnalysis.Instance;
                analysis.Clear();
                var part = analysis.EnumerateAnalysisParts(name).Single(x => x.PartID.ID == beam.Identifier.ID);
                part.Material = new AnalysisMaterial { Name = "S235JR", MaterialType = AnalysisMaterial.MaterialTypeEnum.Steel };
                part.Profile.Name = "HEA200";
                part.Profile.AnalysisSubSections.Add(new AnalysisSubSection { Type = AnalysisSubSection.AnalysisSubSectionTypeEnum.I_SECTION });
                part.Modify();
                return beam;
            }

            // Two beams at z = 3000 (a to b and c to d) and a column from `foot` up to a. Later a
            // node link ties b at (6000, 0) to d at (6000, 6000).
            var a = Node(0, 0, 3000);
            var b = Node(6000, 0, 3000);
            var c = Node(0, 6000, 3000);
            var d = Node(6000, 6000, 3000);
            var foot = Node(0, 0, 0);
            foot.Support.Support = Enumerable.Repeat(AnalysisSupport.SupportEnum.SUPPORT_FIXED, 6).ToArray();
            foot.Modify();
            var parts = new[] { Part(Beam.BeamTypeEnum.BEAM, a, b), Part(Beam.BeamTypeEnum.BEAM, c, d), Part(Beam.BeamTypeEnum.COLUMN, foot, a) };
            new AnalysisNodeLink { AnalysisModelName = name, StartNode = b, EndNode = d }.Insert();
            var group = new Tekla.Structures.Model.LoadGroup();
            var lineLoad = new LoadLine { Group = group, FatherId = parts[0].Identifier, P1 = new Vector(0, 0, -5), P2 = new Vector(0, 0, -10), Position1 = a.Position, Position2 = b.Position };
            try
            {
                var project = new Project();
                var synchronization = new TortetraExchangeSynchronization(_services);
                synchronization.LoadDataFromBackup(project, ActionType.Export);
                Core.TeklaModel.TeklaModel.Instance.Clear();
                Core.TeklaModel.TeklaAnalysis.Instance.Clear();
                // A lookup that stops at the first node leaves no partial list for the builders.
                Core.TeklaModel.TeklaAnalysis.Instance.EnumerateAnalysisNodes(name).First();
                // Each builder resets its cache before `Populate`, in the order members, nodes,
                // rigid arms, all filling the same project.
                foreach (var builder in new ModelBuilderBase[] { new MembersBuilder(_services, synchronization), new NodesBuilder(_services, synchronization), new RegidArmsBuilder(_services, synchronization) })
                {
                    builder.ResetCache();
                    builder.Populate(project, 0, 1);
                }

                // Each member is named `B` plus its part's identifier, the column included.
                Assert.Equal(parts.Select(x => "B" + x.Identifier.ID).OrderBy(x => x), project.Members.Values.Select(x => x.Name).OrderBy(x => x));
                // Five nodes are expected: a, b, c, d and foot.
                Assert.Equal(5, project.Nodes.Count);
                var support = project.NodalSupports.Values.Single();
                // The only support sits on `foot` at height 0. `SUPPORT_FIXED` becomes `Rigid` in
                // X.
                Assert.Equal(0, support.Node.Z);
                Assert.Equal(SupportCoordinateType.Rigid, support.X);
                var arm = project.RigidArms.Values.Single();
                // The link runs from b to d, both at x 6000, and both arm nodes come back with X =
                // 6.0. The 6000 of the CAD side reads as 6 in the project.
                Assert.Equal(new[] { 6.0, 6.0 }, new[] { arm.MasterNode.X, arm.SlaveNode.X });

                // A line load whose end magnitude differs from its start goes out trapezoidal.
                group.Insert();
                lineLoad.Insert();
                // The load case name is `LC` followed by the inserted group's identifier.
                // `LoadsBuilder` runs on this project after the load was inserted.
                project.LoadCases.Add(new LoadCase(1, "LC" + group.Identifier.ID) { LoadGroupName = "Permanent" });
                Core.TeklaModel.TeklaModel.Instance.Clear();
                new LoadsBuilder(_services, synchronization).Populate(project, 0, 1);
                var load = Assert.IsType<LineLoadMember>(project.LineLoads.Values.Single());
                // The load's start and end vectors have z -5 and -10. These become the start and
                // end magnitudes, and because they differ the distribution is trapezoidal.
                Assert.Equal(new[] { -5.0, -10 }, new[] { load.MagnitudeAtStart, load.MagnitudeAtEnd });
                Assert.Equal(LineLoadDistribution.Trapez, load.Distribution);

                var file = Path.Combine(_folder, "export.t2s");
                new TortetraFileGenerator(new TortetraSettings(_services)).GenerateFile(project, file);
                // The generated file is parsed back, and the same member keys and a single support
                // are expected.
                var read = new TortetraFileParser(new TortetraSettings(_services)).ParseFile(file, null);
                Assert.Equal(project.Members.Keys.OrderBy(x => x), read.Members.Keys.OrderBy(x => x));
                Assert.Single(read.NodalSupports);
            }
            finally
            {
                // Parts, the line load and the group are removed even when an assertion fails.
                foreach (var part in parts)
                {
                    part.Delete();
                }
                lineLoad.Delete();
                group.Delete();
            }
        }

        [Fact]
        public void ImportPutsBeamsSupportsAndRigidArmsOfAFileIntoTheCadModel()
        {
            var reporter = UseReporter();
            _settings.ExchangeSettings.AnalysisModelName = "Import " + Guid.NewGuid().ToString("N");
            var project = new Project();
            var material = new Material(1, "S235JR", 235, "Steel");
            project.Materials.Add(material);
            var section = new Mapper().MapTeklaSection("HEA200", ProfileShape.IShape, new ModelDataParameter[0], null, material);
            project.CrossSections.Add(section);
            var nodes = new[] { new Node(1, "N1", 0, 0, 3), new Node(2, "N2", 6, 0, 3), new Node(3, "N3", 6, 6, 3), new Node(4, "N4", 6, 6, 0) };
            nodes.ToList().ForEach(project.Nodes.Add);
            // Each member's geometry table gets its start and end nodes as line edges. C1 runs
            // from N4 on the ground up to N3.
            foreach (var member in new[] { new Member(1, "B1", section) { StartNode = nodes[0], EndNode = nodes[1], Role = MemberRole.Beam }, new Member(2, "C1", section) { StartNode = nodes[3], EndNode = nodes[2], Role = MemberRole.Column } })
            {
                member.TableOfGeometry.Add(true, member.StartNode, Member2dEdgeType.Line);
                member.TableOfGeometry.Add(true, member.EndNode, Member2dEdgeType.Line);
                project.Members.Add(member);
            }

            // The support on N4 at (6, 6, 0) is expected back as the only fixed analysis node at
            // (6000, 6000, 0).
            project.NodalSupports.Add(new NodalSupport(1, "NS-0001", nodes[3]) { X = SupportCoordinateType.Rigid, Y = SupportCoordinateType.Rigid, Z = SupportCoordinateType.Rigid });
            // The arm from N2 at y 0 to N3 at y 6 is expected as one analysis node link whose end
            // Ys, sorted, are 0 and 6000.
            project.RigidArms.Add(new RigidArm { Id = 1, Name = "RA1", MasterNode = nodes[1], SlaveNode = nodes[2] });
            var file = Path.Combine(_folder, "import.t2s");
            new TortetraFileGenerator(new TortetraSettings(_services)).GenerateFile(project, file);

            new ImportTeklaAction(_services).Execute(file);

            var model = Core.TeklaModel.TeklaModel.Instance;
            model.Clear();
            // Only beams named B1 or C1 are taken, so other objects in the model do not disturb
            // the count.
            var beams = model.GetObjectsDictionary().Values.OfType<Beam>().Where(x => x.Name == "B1" || x.Name == "C1").ToList();
            try
            {
                Assert.Equal(2, beams.Count);
                // B1 starts at z = 3 in the file and is expected at 3000 in the CAD model.
                Assert.Equal(3000, beams.Single(x => x.Name == "B1").StartPoint.Z);
                var name = _settings.ExchangeSettings.AnalysisModelName;
                var analysis = Core.TeklaModel.TeklaAnalysis.Instance;
                analysis.Clear();
                var supported = analysis.EnumerateAnalysisNodes(name).Where(x => x.Support.Support[0] == AnalysisSupport.SupportEnum.SUPPORT_FIXED).ToList();
                Assert.Equal(new[] { 6000.0, 6000.0, 0.0 }, new[] { supported.Single().Position.X, supported.Single().Position.Y, supported.Single().Position.Z });
                var link = analysis.EnumerateAnalysisNodeLinks(name).Single();
                Assert.Equal(new[] { 0.0, 6000.0 }, new[] { link.StartNode.Position.Y, link.EndNode.Position.Y }.OrderBy(x => x));
                Assert.Contains("ReportStatus: Rigid Arm Created.", reporter.Calls);
            }
            finally
            {
                beams.ForEach(x => x.Delete());
            }
        }

        [Fact]
        public void CadMaterialsAndProfilesComeFromTheCatalogsAndTheProfileCacheBesideTheModel()
        {
            // An eight-character tag makes every catalog name new on each run.
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            new MaterialItem { MaterialName = "S355" + tag, Type = MaterialItem.MaterialItemTypeEnum.STEEL }.Insert();
            new MaterialItem { MaterialName = "C30" + tag, Type = MaterialItem.MaterialItemTypeEnum.CONCRETE }.Insert();
            new MaterialItem { MaterialName = "GL24" + tag, Type = MaterialItem.MaterialItemTypeEnum.TIMBER }.Insert();
            new RebarItem { Grade = "B500" + tag }.Insert();
            // This rebar grade differs only in case from the steel `S355` name. Keys are lower
            // case, and the list under that key is expected to hold just the steel entry.
            new RebarItem { Grade = "s355" + tag }.Insert();
            new LibraryProfileItem { ProfileName = "HEA" + tag, ProfileItemType = ProfileItem.ProfileItemTypeEnum.PROFILE_I }.Insert();
            var core = new TeklaCore(_services);

            var materials = core.GetTeklaMaterials();
            Assert.Equal("Steel", materials["s355" + tag].Single().MaterialCategory);
            Assert.Equal("Concrete", materials["c30" + tag].Single().MaterialCategory);
            Assert.Equal("Rebar", materials["b500" + tag].Single().MaterialCategory);
            // The timber material is not in the result at all.
            Assert.False(materials.ContainsKey("gl24" + tag));

            // The first read writes the cache beside the model; later reads take it instead of the catalog.
            var folder = Directory.CreateDirectory(Path.Combine(core.GetCurrentModelPath(), Ralnelix.Tek.Resources.Resources.Tortetra_Engineer)).FullName;
            Assert.Equal(ProfileShape.Ishape, core.GetProfiles()["HEA" + tag]);
            var cache = Directory.GetFiles(folder, "Tekla_Profiles_Cache_*.txt").Single();
            // The cache is rewritten with the third field set to `Channel`, so the next read
            // returning `Channel` proves it came from the cache and not from the catalog.
            File.WriteAllText(cache, "HEA" + tag + ":PROFILE_I:Channel");
            Assert.Equal(ProfileShape.Channel, core.GetProfiles()["HEA" + tag]);
        }

        [Fact]
        public void AnalysisLineAlignmentFollowsTheShapeTableOfTheSectionsQuarterTurn()
        {
            // A channel section. `Align` fixes the axis location (upper left), the centroidal
            // analysis axis and clockwise rotation, and varies only the part's rotation.
            var section = new Mapper().MapTeklaSection("C200", ProfileShape.CType, new ModelDataParameter[0], null, new Material(1, "S235", 235, "Steel"));
            var member = new Member(1, "B1", section) { StartNode = new Node(1, "N1", 0, 0, 3), EndNode = new Node(2, "N2", 6, 0, 3) };
            Alignment Align(Position.RotationEnum rotation) => Core.Converters.MemberSystemLineAlignmentConverter.GetMemberSystemAlignment(member, new Position { Rotation = rotation },
                AnalysisPartPositionProperties.AxisLocationEnum.UpperLeft, AnalysisModel.AxisLocationEnum.CENTROIDAL, TortetraRotation.Clockwise);

            // A channel flips left and right when upright, top and bottom when turned a quarter.
            Assert.Equal(Alignment.TopRight, Align(Position.RotationEnum.FRONT));
            Assert.Equal(Alignment.BottomLeft, Align(Position.RotationEnum.TOP));
            // Raising the start node to z = 9 while the end stays at 3 makes the member sloped.
            // The same FRONT rotation then gives `TopLeft` instead of `TopRight`.
            member.StartNode.Z = 9;
            Assert.Equal(Alignment.TopLeft, Align(Position.RotationEnum.FRONT));
        }
    }
}
