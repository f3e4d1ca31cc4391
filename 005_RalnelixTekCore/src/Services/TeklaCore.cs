/*
 * Wraps the Tekla Structures model, catalogs and settings behind ITeklaCore, and returns names,
 * materials, profiles and import and export actions that are created on first use. Steel and
 * concrete material mappings are built once into a dictionary keyed by lower-case name, and
 * reinforcement materials are added to it on each request. Profile shapes come from a text cache
 * in the model folder when it exists and parses. Otherwise they are read from the profile library
 * and the cache is written again. The cache file name includes the library's profile count, so a
 * change in that count forces a new read, and any cache read or write failure falls back to the
 * library.
 */
namespace Ralnelix.Tek.Core.Services
{
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Enums;
    using Ralnelix.Structural.ModelData.Helpers;
    using Ralnelix.Tek.Core.Converters;
    using Ralnelix.Tek.Core.TortetraExchange;
    using Ralnelix.Tek.Core.TeklaModel;
    using Ralnelix.Tek.Core.TeklaLibrary;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Tek.Interfaces.DataStructures;
    using Ralnelix.Tek.Resources;
    using Ralnelix.Tek.Utilities;
    using Ralnelix.Structural.DataExchange.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Tekla.Structures;
    using View = Tekla.Structures.Dialog.MainWindow;
    using System.IO;

    public class TeklaCore : ITeklaCore
    {
        private readonly IComponentProvider _componentProvider;
        /// <summary>
        /// Created on the first call to GetExportAction and reused for the life of this instance;
        /// _importAction works the same way for GetImportAction.
        /// </summary>
        private ITeklaAction _exchangeAction;
        private ITeklaAction _importAction;
        private readonly TeklaProfilesInpFileParser _inpFileParser;

        public ISettingsProvider SettingsProvider { get; set; }

        /// <summary>
        /// Cache for GetTeklaMaterials, keyed by lower-cased material name; it is rebuilt only
        /// while it is null or empty.
        /// </summary>
        private Dictionary<string, MaterialMapping[]> TeklaMaterials { get; set; }

        public TeklaCore(IComponentProvider componentProvider)
        {
            this._componentProvider = componentProvider;
            // Resolved once here; GetTeklaMaterials reads the national code from its
            // ExchangeSettings each time it creates a mapping entry.
            this.SettingsProvider = componentProvider.Resolve<ISettingsProvider>();
            this._inpFileParser = new TeklaProfilesInpFileParser();
        }

        public string GetCurrentModelName()
        {
            // The null-conditional returns null when no model is loaded; GetBackupFilePath passes
            // that null to Path.Combine, which throws inside its callers' try blocks.
            return TeklaModel.Instance.Model?.GetInfo().ModelName;
        }

        public string GetCurrentModelPath()
        {
            return TeklaModel.Instance.Model?.GetInfo().ModelPath;
        }

        public bool CreateAnalysisModel(string analysisModelName)
        {
            return TeklaAnalysis.Instance.InsertAnalysisModel(analysisModelName);
        }

        public NationalCode GetTeklaEnvironmentNationalCode()
        {
            string nationalCodeStr = "";
            TeklaStructuresSettings.GetAdvancedOption("XS_AD_ENVIRONMENT", ref nationalCodeStr);
            // NationalCodeDescription maps the raw environment string to the enum; nothing here
            // parses it.
            return NationalCodeDescription.GetNationalCode(nationalCodeStr);
        }

        public string GetTeklaEnvironmentConfiguration(string fieldName)
        {
            string value = "";
            TeklaStructuresSettings.GetAdvancedOption(fieldName, ref value);
            return value;
        }

        public bool IsItemsSelected()
        {
            return TeklaModel.Instance.GetSelectedObjects().Any();
        }

        public IEnumerable<TeklaEntity> GetAnalyticalModels()
        {
            return TeklaAnalysis.Instance.GetAllAnalysisModels().Select(x => new TeklaEntity
            {
                Name = x.AnalysisModelName,
                TeklaItem = x
            });
        }

        public ProjectCollectionBase<Material> GetMaterials()
        {
            return MaterialLibrary.Instance.GetMaterials();
        }

        public IEnumerable<string> GetSteelMaterialNames()
        {
            // The catalog is filtered to steel items only when the result is enumerated; the
            // concrete variant below differs only in the type it compares.
            return MaterialLibrary.Instance.GetObjects()
                .Select(x => new { x, item = x.TeklaItem as Tekla.Structures.Catalogs.MaterialItem })
                .Where(a => a.item.Type == Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum.STEEL)
                .Select(a => a.item.MaterialName);
        }

        public IEnumerable<string> GetConcreteMaterialNames()
        {
            return MaterialLibrary.Instance.GetObjects()
                .Select(x => new { x, item = x.TeklaItem as Tekla.Structures.Catalogs.MaterialItem })
                .Where(a => a.item.Type == Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum.CONCRETE)
                .Select(a => a.item.MaterialName);
        }

        public IEnumerable<TeklaEntity> GetLibraryProfiles()
        {
            // Posts the reading-profiles status with a progress value of -1 before the library is
            // read; GetLibraryProfileNames does the same.
            this._componentProvider.Resolve<INotificationService>().Notify(new ProgressInfoArgs(-1, Resources.Status_Reading_Profile_Libraries));
            return ProfileLibrary.Instance.GetLibraryItems();
        }

        public IEnumerable<string> GetLibraryProfileNames()
        {
            this._componentProvider.Resolve<INotificationService>().Notify(new ProgressInfoArgs(-1, Resources.Status_Reading_Profile_Libraries));
            return ProfileLibrary.Instance.GetLibraryItems()
                .Select(x => new { x, item = x.TeklaItem as Tekla.Structures.Catalogs.LibraryProfileItem })
                .Select(a => a.item.ProfileName);
        }

        public int GetProfileItemsCount()
        {
            return ProfileLibrary.Instance.GetProfileItemsCount();
        }

        public IEnumerable<TeklaParametericProfile> GetParametericProfiles()
        {
            // The profile folder is looked up from the XS_PROFDB option on every call, so a
            // changed setting applies to the next call.
            return this._inpFileParser.GetParametericProfiles(this.GetTeklaEnvironmentConfiguration("XS_PROFDB"));
        }

        public TeklaParametericProfile GetParametricProfile(string teklaSectionName)
        {
            return this._inpFileParser.GetParametricProfile(teklaSectionName, this.GetTeklaEnvironmentConfiguration("XS_PROFDB"));
        }

        public ITeklaAction GetExportAction()
        {
            // The ?? assignment creates the action once and returns that same instance on later
            // calls.
            return this._exchangeAction ?? (this._exchangeAction = new ExportTeklaAction(this._componentProvider));
        }

        public ITeklaAction GetImportAction()
        {
            return this._importAction ?? (this._importAction = new ImportTeklaAction(this._componentProvider));
        }

        public void AttachToMainWindow(string name, IntPtr handle)
        {
            View.Frame.AddExternalWindow(name, handle);
        }

        public IDictionary<string, MaterialMapping[]> GetTeklaMaterials()
        {
            // A populated cache is reused as it is, even if the national code in the settings has
            // changed since it was built.
            if (this.TeklaMaterials == null || !this.TeklaMaterials.Any())
            {
                // Steel and concrete materials, with the type matched ignoring case, become
                // one-element mapping arrays keyed by lower-cased name. Two names that differ only
                // in case would collide in ToDictionary and throw.
                this.TeklaMaterials =
               this.GetMaterials()
                    .Values
                    .Where(x => x.Type.Equals("steel", StringComparison.OrdinalIgnoreCase) || x.Type.Equals("Concrete", StringComparison.OrdinalIgnoreCase))
                    .ToDictionary(t => t.Name.ToLowerInvariant(), t =>
                    {
                        var category = Ralnelix.Tek.Utilities.MaterialTypeConverter.GetMaterialType(t.Type);
                        return new[] { new MaterialMapping { TeklaMaterial = t.Name, MaterialCategory = category.ToString(), NationalCode = this.SettingsProvider.ExchangeSettings.NationalCode.OwnName() } };
                    });
            }

            // Reinforcement materials are merged on every call, not only on a rebuild. The
            // ContainsKey check stops repeat calls from adding duplicates and keeps an existing
            // steel or concrete entry with the same lower-cased name.
            ReinforcementLibrary.Instance.GetMaterials()
                .Values
                .ToList()
                .ForEach(x =>
                {
                    string name = x.Name.ToLowerInvariant();
                    if (!TeklaMaterials.ContainsKey(name))
                    {
                        TeklaMaterials.Add(name,
                            new[]
                            {
                                new MaterialMapping { TeklaMaterial = x.Name, MaterialCategory = x.Type.ToString(), NationalCode = this.SettingsProvider.ExchangeSettings.NationalCode.OwnName() }
                            });
                    }
                });

            return this.TeklaMaterials;
        }

        public Dictionary<string, ProfileShape> GetProfiles()
        {
            Dictionary<string, ProfileShape> profiles;

            // A null or empty result from the cache file sends control to the library read below.
            var cachedProfiles = this.GetProfilesFromBackupFile();
            if (cachedProfiles != null && cachedProfiles.Any())
            {
                profiles = cachedProfiles.ToDictionary(x => x.Key, x => x.Value);
            }
            else
            {
                // The list is written to the cache before the dictionary is built, so the next
                // call can skip the library read; duplicate profile names would make ToDictionary
                // throw.
                var libraryProfileItems = this.GetLibraryProfiles().Select(x => x.TeklaItem as Tekla.Structures.Catalogs.LibraryProfileItem).ToList();
                this.WriteProfilesToBackupFile(libraryProfileItems);
                profiles = libraryProfileItems.ToDictionary(x => x.ProfileName, x => x.ProfileItemType.GetProfileShape());
            }

            return profiles;
        }

        private Dictionary<string, ProfileShape> GetProfilesFromBackupFile()
        {
            try
            {
                var filePath = this.GetBackupFilePath();
                // When no cache file exists, for example after the profile count and with it the
                // file name changed, the method returns null and the caller reads the library.
                if (!File.Exists(filePath))
                {
                    return null;
                }

                var profilesCache = new Dictionary<string, ProfileShape>();
                var lines = File.ReadAllLines(filePath);
                foreach (var line in lines)
                {
                    // Each line has the form name:itemType:shape, as WriteProfilesToBackupFile
                    // writes it. A line A:B:C yields key A and shape C, and lines with more or
                    // fewer colons are skipped.
                    var split = line.Split(':');
                    if (split.Length != 3)
                    {
                        continue;
                    }

                    var shape = split[2];
                    var profileName = split[0].Trim();
                    if (!profilesCache.ContainsKey(profileName))
                    {
                        // The first occurrence of a name wins. Shape text that is not a
                        // ProfileShape member makes Enum.Parse throw, and the whole cache is
                        // discarded.
                        profilesCache.Add(profileName, (ProfileShape)Enum.Parse(typeof(ProfileShape), shape));
                    }
                }

                return profilesCache;
            }
            catch //Not important
            {

            }

            // Reached only after a swallowed exception, so any read or parse failure is treated
            // like a missing cache.
            return null;
        }

        public void WriteProfilesToBackupFile(List<Tekla.Structures.Catalogs.LibraryProfileItem> profileItems)
        {
            try
            {
                // Any failure here, including a null model path or a missing target folder, is
                // ignored; the only effect is that no cache is available on the next call.
                var filePath = this.GetBackupFilePath();
                StringBuilder sb = new StringBuilder();
                foreach (var libraryProfileItem in profileItems)
                {
                    // The middle item-type field is not read back; GetProfilesFromBackupFile uses
                    // only the first and last fields.
                    sb.AppendLine($"{libraryProfileItem.ProfileName}:{libraryProfileItem.ProfileItemType}:{libraryProfileItem.ProfileItemType.GetProfileShape()}");
                }

                File.WriteAllText(filePath, sb.ToString());
            }
            catch //Not important
            {

            }
        }

        private string GetBackupFilePath()
        {
            // The cache lives in a subfolder of the model folder named by the Tortetra_Engineer
            // resource string.
            var tortetraPath = Path.Combine(this.GetCurrentModelPath(), Ralnelix.Tek.Resources.Resources.Tortetra_Engineer);
            var itemsCount = this.GetProfileItemsCount();
            // With 1200 profile items the file is Tekla_Profiles_Cache_1200.txt, and a library of
            // 1201 items looks for a different file, so the old cache is not used.
            var fileName = $"Tekla_Profiles_Cache_{itemsCount}.txt";
            return Path.Combine(tortetraPath, fileName);
        }
    }
}
