/*
 * Tests the cross-section and material mappers, their databases and the mapping view models on the
 * mapping data kept beside the test assembly. Each test instance copies that Data folder into a
 * unique temporary folder and points Locations.BasePath at it. It registers a fake host, fake
 * settings and the real databases in a Components provider, so user mapping files that tests save
 * stay in the copy and are deleted in Dispose. A test fills the fakes, builds a mapper, calls a
 * MapTekla or MapTortetra method and reads the rows the mapper keyed. Section keys are the
 * lower-cased name and the material name joined by '#', and material keys are lower-cased names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Geometry;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Mapper;
using Ralnelix.Tek.Mapper.Databases;
using Ralnelix.Tek.Mapper.Model;
using Ralnelix.Tek.Mapper.ViewModel;
using Ralnelix.Tek.Utilities;
using Xunit;

namespace Ralnelix.Tek.Tests
{
    /// <summary>
    /// The services a test hands to the code under test, by type; an unset one resolves to null.
    /// </summary>
    internal class Components : IComponentProvider
    {
        /// <summary>
        /// Public so tests can register or replace services directly.
        /// </summary>
        public readonly Dictionary<Type, object> Items = new Dictionary<Type, object>();
        /// <summary>
        /// An unregistered type gives default(T), which is null for interfaces. A registered object
        /// of the wrong type fails the cast with InvalidCastException.
        /// </summary>
        public T Resolve<T>() => Items.TryGetValue(typeof(T), out var item) ? (T)item : default(T);
    }

    /// <summary>
    /// The mapper (016) on the mapping data it ships (copied under a temporary Locations base, so
    /// the user files the tests write stay there).
    /// </summary>
    [Collection("Locations")]
    public class MapperTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tek-mapper-tests-" + Guid.NewGuid().ToString("N"));
        private readonly Components _components = new Components();
        /// <summary>
        /// Kept as concrete fakes so tests can fill their dictionaries after the provider holds
        /// them.
        /// </summary>
        private readonly FakeTeklaCore _tekla = new FakeTeklaCore();
        private readonly FakeSettings _settings = new FakeSettings();

        public MapperTests()
        {
            // The shipped mapping data is copied into the temporary folder, so files the databases
            // write land in the copy.
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), Path.Combine(_folder, "Data"));
            // Set before the databases are built, so they locate their files under the copy.
            Locations.BasePath = _folder;
            _tekla.ModelPath = Path.Combine(_folder, "Model");
            // Creates the engineer subfolder under the fake model path the host reports.
            Directory.CreateDirectory(Path.Combine(_tekla.ModelPath, Ralnelix.Tek.Resources.Resources.Tortetra_Engineer));
            _components.Items[typeof(ITeklaCore)] = _tekla;
            _components.Items[typeof(ISettingsProvider)] = _settings;
            // The databases come last, after the data, base path and fakes are in place, and each
            // one gets the same provider.
            _components.Items[typeof(ICrossSectionDatabase)] = new CrossSectionDatabase(_components);
            _components.Items[typeof(IParameterDatabase)] = new ParameterDatabase(_components);
            _components.Items[typeof(IMaterialDatabase)] = new MaterialDatabase(_components);
        }

        public void Dispose()
        {
            // Cleared before the delete so no later test uses a folder that no longer exists.
            Locations.BasePath = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void RolledProfileMapsToTheLibrarySectionOfItsFamily()
        {
            var mapper = new CrossSectionMapper(_components);

            // A rolled profile name with unknown shape, no parameters and no outline, in S235JR.
            var section = mapper.MapTeklaSection("PD114.3*5", ProfileShape.Unknown, new List<ModelDataParameter>(), new List<Point>(), new Material(1, "S235JR", 235, "Steel"));

            // Mapping one section creates exactly one row.
            var row = mapper.SectionMapping.Values.Single();
            // The circular hollow profile is matched to library section CHS114.3x5 in catalogue 3.
            Assert.Equal("CHS114.3x5", row.SelectedMapping.SeptSectionName);
            Assert.Equal(3, row.SelectedMapping.SeptCatalogId);
            // The returned section takes its shape from the mapping, not from the Unknown shape
            // passed in.
            Assert.Equal(ProfileShape.CircularHollow, section.ProfileShape);
            Assert.True(row.IsMapped);

            // The same name and material is the same section; a profile of no family stays unmapped.
            Assert.Same(section, mapper.MapTeklaSection("PD114.3*5", ProfileShape.Unknown, new List<ModelDataParameter>(), new List<Point>(), new Material(1, "S235JR", 235, "Steel")));
            // WQ300*20 matches no family in the data.
            mapper.MapTeklaSection("WQ300*20", ProfileShape.Unknown, new List<ModelDataParameter>(), new List<Point>(), new Material(1, "S235JR", 235, "Steel"));
            // The key is the lower-cased section name, '#', and the material name as given. The
            // row exists, but nothing is selected for it.
            Assert.Null(mapper.SectionMapping["wq300*20#S235JR"].SelectedMapping);

            // A name of the general mapping file takes its mapped section.
            Assert.Equal("HEA200", mapper.MapTeklaSection("HE200A", ProfileShape.Unknown, new List<ModelDataParameter>(), new List<Point>(), new Material(1, "S235JR", 235, "Steel")).FEMSectionName);
        }

        [Fact]
        public void ImportedSectionMapsToTheCadProfileOfItsFamily()
        {
            // The fake host offers two I-shaped profiles, so the mapper has to pick by name inside
            // the family.
            _tekla.Profiles["HEA200"] = ProfileShape.Ishape;
            _tekla.Profiles["HEB200"] = ProfileShape.Ishape;
            var section = new CrossSection(1, "CS1") { FEMSectionName = "HEA200", FEMCatalog = "EP_CssLib.EP_ProfLib_Rolled.1", FEMCatalogId = 1 };
            // The material is passed through the section's Parameters under "Material", and its
            // name becomes the key suffix below.
            section.Parameters.Add("Material", new Material(1, "S 235", 235, "Steel"));
            var mapper = new CrossSectionMapper(_components);

            mapper.MapTortetraSection(section);

            // The imported HEA200 is matched to the host profile of the same name rather than to
            // HEB200.
            Assert.Equal("HEA200", mapper.SectionMapping["hea200#S 235"].SelectedMapping.TeklaSectionName);
        }

        [Fact]
        public void ConcreteRectangleTakesItsParametersInMetres()
        {
            // A parametric profile registered under the exact section name the mapper asks for.
            _tekla.Parametric["500*300"] = new TeklaParametericProfile { DisplayName = "Rectangle", ProfileShape = ProfileShape.FullRectangle };
            var mapper = new CrossSectionMapper(_components);
            // The parameters are in millimetres.
            var parameters = new List<ModelDataParameter> { new ModelDataParameter(0, "h", 500.0), new ModelDataParameter(1, "b", 300.0) };

            var section = mapper.MapTeklaSection("500*300", ProfileShape.FullRectangle, parameters, new List<Point>(), new Material(2, "C30/37", 30, "Concrete"));

            // 500 mm becomes 0.5 m under the upper-case key H.
            Assert.Equal(0.5, (double)section.Parameters["H"].ParameterValue, 9);
            // 300 mm likewise becomes 0.3 m under B.
            Assert.Equal(0.3, (double)section.Parameters["B"].ParameterValue, 9);
            Assert.True(mapper.SectionMapping.Values.Single().IsMapped);
        }

        [Fact]
        public void SavedParameterMappingIsUsedForTheNextExport()
        {
            _tekla.Parametric["BEAM600*250"] = new TeklaParametericProfile { DisplayName = "BEAM", ProfileShape = ProfileShape.Parametric };
            // A user mapping that turns the parametric BEAM profile into a full rectangle.
            var mapping = new ParameterMapping { TeklaProfile = "BEAM600*250", SeptProfile = "Rectangle", Profile = nameof(ProfileShape.FullRectangle) };
            // H is taken from the profile's own h parameter.
            mapping.Mappings.Add(new ParameterMap("h", "H"));
            // The profile has no b parameter, so B gets the fixed value 250 from a parameter named
            // Custom.
            mapping.Mappings.Add(new ParameterMap("Custom", "B", 250));
            // Saved through a separate database instance, so the mapper built below has to read it
            // back from the file.
            new ParameterDatabase(_components).SaveUserMappings(mapping, null);

            var section = new CrossSectionMapper(_components).MapTeklaSection("BEAM600*250", ProfileShape.Parametric, new List<ModelDataParameter> { new ModelDataParameter(0, "h", 600.0) }, new List<Point>(), new Material(2, "C30/37", 30, "Concrete"));

            Assert.Equal(ProfileShape.FullRectangle, section.ProfileShape);
            // The mapped h of 600 mm becomes 0.6 m.
            Assert.Equal(0.6, (double)section.Parameters["H"].ParameterValue, 9);
            // The fixed value 250 is converted like a profile value and becomes 0.25.
            Assert.Equal(0.25, (double)section.Parameters["B"].ParameterValue, 9);
        }

        [Fact]
        public void SteelMapsToTheMaterialOfTheNationalCodeAndBack()
        {
            // The national code chooses which material set the Tekla names are matched against.
            _settings.ExchangeSettings.NationalCode = NationalCode.EC_EN;
            var mapper = new MaterialMapper(_components);

            mapper.MapTeklaMaterial(new Material(1, "S235JR", 235, "Steel"));
            mapper.MapTeklaMaterial(new Material(2, "S355", 355, "Steel"));
            // No masonry material in the EC_EN set is expected to match.
            mapper.MapTeklaMaterial(new Material(3, "Masonry M5", 5, "Masonry"));

            // ToDictionary throws on a duplicate or null key, so each Tekla name must appear on
            // exactly one row.
            var maps = mapper.GetAllMaterialMaps().ToDictionary(x => x.TeklaMaterial, x => x.TortetraMaterial);
            Assert.Equal("S 235", maps["S235JR"]);
            Assert.Equal("S 355", maps["S355"]);
            Assert.Null(maps["Masonry M5"]);
            // The unmapped row carries the LoadAll flag.
            Assert.True(mapper.MaterialMapping["masonry m5"].LoadAll);

            // The fake host lists its materials under the lower-cased name.
            _tekla.Materials["s235jr"] = new[] { new MaterialMapping { TeklaMaterial = "S235JR", MaterialCategory = "Steel" } };
            // Reset has to empty the rows. Otherwise the old S235JR row would repeat the "S 235"
            // key, and the Masonry row its null key, in the ToDictionary below, and the call would
            // throw.
            mapper.Reset();
            // The second argument names the code of the material being imported.
            mapper.MapTortetraMaterial(new Material(1, "S 235", 235, "Steel"), "EC - EN");
            // Fe 360 has no host material, so it stays unmapped.
            mapper.MapTortetraMaterial(new Material(2, "Fe 360", 360, "Steel"), "NEN");

            maps = mapper.GetAllMaterialMaps().ToDictionary(x => x.TortetraMaterial, x => x.TeklaMaterial);
            Assert.Equal("S235JR", maps["S 235"]);
            Assert.Null(maps["Fe 360"]);
        }

        [Fact]
        public void UserMappingsSavedByTheMapperAreReadBack()
        {
            _settings.ExchangeSettings.NationalCode = NationalCode.EC_EN;
            var mapper = new MaterialMapper(_components);
            // A material with a made-up name and zero strength, which nothing in the data matches.
            mapper.MapTeklaMaterial(new Material(1, "MY-STEEL", 0, "Steel"));
            var row = mapper.MaterialMapping["my-steel"];
            // The library materials are grouped under lower-cased names, and the test takes the
            // single "s 460" entry.
            var target = ((IMaterialDatabase)_components.Items[typeof(IMaterialDatabase)]).GetTortetraMaterials()["s 460"].Single();
            // Stands in for the user's choice in the mapper window.
            row.SelectedMapping = target;

            // The view model is built without its constructor so it runs without a window.
            var viewModel = WithoutWindow<TeklaMaterialMapperViewModel>(new List<MaterialModel> { row }, _settings.ExchangeSettings);
            viewModel.SaveCommand.Execute(null);

            // Saving replaces the row's material with the selected one.
            Assert.Equal("S 460", row.Material.Name);
            var saved = new MaterialDatabase(_components).GetUserMappings().Single();
            // The saved user mapping records both names, the category and a MappingSource of
            // UserUniversal.
            Assert.Equal(("MY-STEEL", "S 460", "Steel", MappingSource.UserUniversal), (saved.TeklaMaterial, saved.SeptMaterial, saved.MaterialCategory, saved.MappingSource));

            // The next export starts with Reset, as MembersBuilder does.
            mapper.Reset();
            // After Reset, MY-STEEL is matched again, and the saved user mapping has to supply S
            // 460.
            mapper.MapTeklaMaterial(new Material(1, "MY-STEEL", 0, "Steel"));
            Assert.Equal("S 460", mapper.GetAllMaterialMaps().Single().TortetraMaterial);
        }

        [Fact]
        public void NoDialogWhenEveryRowIsMapped()
        {
            _settings.ExchangeSettings.NationalCode = NationalCode.EC_EN;
            var mapper = new MaterialMapper(_components);
            mapper.MapTeklaMaterial(new Material(1, "S235JR", 235, "Steel"));
            // Timber C24 is expected to match nothing under EC_EN, which leaves one row unmapped.
            mapper.MapTeklaMaterial(new Material(2, "Timber C24", 24, "Timber"));
            var saved = 0;

            var unmapped = WithoutWindow<TeklaMaterialMapperViewModel>(mapper.MaterialMapping.Values.ToList(), _settings.ExchangeSettings);
            // Counts the Saved events so the test can check that the view model saves on its own.
            unmapped.Saved += (sender, args) => saved++;
            // One unmapped row means the mapper window should be shown.
            Assert.True(unmapped.ShouldShowMapperView());

            // Marking the last unmapped row as exported unknown leaves every row settled.
            mapper.MaterialMapping["timber c24"].ExportAsUnknown = true;
            // With every row settled, ShouldShowMapperView returns false and saves without a
            // dialog; the count below must be exactly one.
            Assert.False(unmapped.ShouldShowMapperView());
            Assert.Equal(1, saved);
            Assert.Equal("S 235", mapper.MaterialMapping["s235jr"].Material.Name);
            // The row exported as unknown receives the material named Unknown_Concrete.
            Assert.Equal("Unknown_Concrete", mapper.MaterialMapping["timber c24"].Material.Name);
            // This path fills in the rows' materials but writes no user material mapping file.
            Assert.False(File.Exists(Locations.GetUserMaterialMappingFile()));
        }

        [Fact]
        public void MappingTableDeletesAUserMapping()
        {
            var database = (ICrossSectionDatabase)_components.Items[typeof(ICrossSectionDatabase)];
            // Two user mappings saved to the copy's user file.
            database.SaveUserMappings(new List<CrossSectionMapping>
            {
                new CrossSectionMapping { TeklaSectionName = "HE200A", SeptSectionName = "HEA200", SeptCatalogId = 1 },
                new CrossSectionMapping { TeklaSectionName = "HE200B", SeptSectionName = "HEB200", SeptCatalogId = 1 }
            });
            var table = new CrossSectionMappingsTableViewModel(MapEntity.CrossSectionMap, database);
            var closed = false;
            // Recorded so the test can check that saving closes the table.
            table.CloseWindow += (sender, args) => closed = true;

            // First selects the HE200A mapping.
            table.SelectedMapping = table.UserMappings.First();
            table.DeleteCommand.Execute(null);
            // Saving writes the deletion to the user file and raises CloseWindow.
            table.SaveCommand.Execute(null);

            Assert.True(closed);
            // A fresh database reads the file back with only HE200B left.
            Assert.Equal("HE200B", new CrossSectionDatabase(_components).GetUserMappings().Single().TeklaSectionName);
            // The material table, built with a null second argument, still lists the shipped
            // general mapping to S 235.
            Assert.Contains(new MaterialMappingsTableViewModel((IMaterialDatabase)_components.Items[typeof(IMaterialDatabase)], null).GeneralMappings, x => x.SeptMaterial == "S 235");
        }

        /// <summary>
        /// A mapper view model built without its constructor, whose one WPF call
        /// (CollectionViewSource) Mono can't run; the fields it sets are filled in here.
        /// </summary>
        private T WithoutWindow<T>(List<MaterialModel> rows, ExchangeSettings settings) where T : class
        {
            // GetUninitializedObject runs no constructor and leaves every field at its default
            // value.
            var viewModel = (T)FormatterServices.GetUninitializedObject(typeof(T));
            // Materials is set through its public property with a new collection of the given
            // rows.
            typeof(T).GetProperty("Materials").SetValue(viewModel, new System.Collections.ObjectModel.ObservableCollection<MaterialModel>(rows));
            // The MaterialDatabase property is filled through its backing field, looked up by
            // name.
            Field(typeof(T), "<MaterialDatabase>k__BackingField").SetValue(viewModel, _components.Items[typeof(IMaterialDatabase)]);
            // The null-conditional call skips ExchangeSettings for a T that has no such field.
            Field(typeof(T), "<ExchangeSettings>k__BackingField")?.SetValue(viewModel, settings);
            return viewModel;
        }

        /// <summary>
        /// Looks up instance fields that are not public, by exact name; it returns null when there
        /// is no match.
        /// </summary>
        private static System.Reflection.FieldInfo Field(Type type, string name) =>
            type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        private static void Copy(string from, string to)
        {
            // Walks every file under the source, including subfolders.
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                // Strips the source path and its separator to get the relative path: from /x/Data
                // and /x/Data/a/b.xml it gives a/b.xml. This assumes the source path has no
                // trailing separator.
                var target = Path.Combine(to, file.Substring(from.Length + 1));
                // Creates each subfolder before copying into it.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // File.Copy without overwrite throws if the target exists, but the target folder
                // is new for each test instance.
                File.Copy(file, target);
            }
        }

        /// <summary>
        /// Fresh default settings; saving and registry writes do nothing, and registry reads return
        /// null.
        /// </summary>
        private class FakeSettings : ISettingsProvider
        {
            public ExchangeSettings ExchangeSettings { get; } = new ExchangeSettings();
            public ProjectSettings ProjectSettings { get; } = new ProjectSettings();
            public void SaveSettings() { }
            public void SaveToRegistry(string key, string value) { }
            public string GetFromRegistry(string name) => null;
        }

        /// <summary>
        /// The CAD host as the mapper sees it: the model folder, parametric profiles and materials.
        /// </summary>
        private class FakeTeklaCore : ITeklaCore
        {
            /// <summary>
            /// Set by the test constructor to the temporary Model folder.
            /// </summary>
            public string ModelPath;
            public readonly Dictionary<string, TeklaParametericProfile> Parametric = new Dictionary<string, TeklaParametericProfile>();
            /// <summary>
            /// Filled by tests under lower-cased material names.
            /// </summary>
            public readonly Dictionary<string, MaterialMapping[]> Materials = new Dictionary<string, MaterialMapping[]>();
            public readonly Dictionary<string, ProfileShape> Profiles = new Dictionary<string, ProfileShape>();

            public string GetCurrentModelName() => "Model";
            public string GetCurrentModelPath() => ModelPath;
            /// <summary>
            /// An unknown name gives a new profile whose display name is the name itself and whose
            /// other values are left at their defaults.
            /// </summary>
            public TeklaParametericProfile GetParametricProfile(string teklaSectionName) => Parametric.TryGetValue(teklaSectionName, out var profile) ? profile : new TeklaParametericProfile { DisplayName = teklaSectionName };
            public IEnumerable<TeklaParametericProfile> GetParametericProfiles() => Parametric.Values;
            public IDictionary<string, MaterialMapping[]> GetTeklaMaterials() => Materials;
            public Dictionary<string, ProfileShape> GetProfiles() => Profiles;
            /// <summary>
            /// Members the mapper tests don't use throw NotSupportedException, so an unexpected
            /// call fails the test.
            /// </summary>
            public bool CreateAnalysisModel(string analysisModelName) => throw new NotSupportedException();
            public NationalCode GetTeklaEnvironmentNationalCode() => throw new NotSupportedException();
            public string GetTeklaEnvironmentConfiguration(string fieldName) => throw new NotSupportedException();
            public bool IsItemsSelected() => throw new NotSupportedException();
            public IEnumerable<TeklaEntity> GetAnalyticalModels() => throw new NotSupportedException();
            public ProjectCollectionBase<Material> GetMaterials() => throw new NotSupportedException();
            public ITeklaAction GetExportAction() => throw new NotSupportedException();
            public ITeklaAction GetImportAction() => throw new NotSupportedException();
            public void AttachToMainWindow(string name, IntPtr handle) => throw new NotSupportedException();
        }
    }
}
