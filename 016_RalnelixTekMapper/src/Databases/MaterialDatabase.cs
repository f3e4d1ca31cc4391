/*
 * Gathers material mappings from XML files, caches them and offers lookups grouped by lowercased
 * material name. Three sources feed the shared Mappings cache: a per-user file, every other XML
 * file in the mapping directory, and a project file under the current model path. Each dictionary
 * getter groups that list and keeps its own cache. Any cache is rebuilt only while it is null or
 * empty, so Clear must run before changed files are seen. The save methods merge the caller's list
 * with entries already in the target file and then rewrite that file.
 */
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Interfaces;

using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Ralnelix.Tek.Mapper.Databases
{
    public class MaterialDatabase : IMaterialDatabase
    {
        #region Public Constructors

        public MaterialDatabase(IComponentProvider componentProvider)
        {
            SettingsProvider = componentProvider.Resolve<ISettingsProvider>();
            TeklaCore = componentProvider.Resolve<ITeklaCore>();
        }

        #endregion Public Constructors

        #region Public Properties

        public ISettingsProvider SettingsProvider { get; set; }
        public ITeklaCore TeklaCore { get; set; }

        public string ProjectMappingPath
        {
            // The path is the model folder, then a resource-named subfolder, then a fixed file
            // name.
            get { return Path.Combine(Path.Combine(TeklaCore.GetCurrentModelPath(), Ralnelix.Tek.Resources.Resources.Tortetra_Engineer), "Project Material Mapping.xml"); }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The getters rebuild any cache that is empty, so the next lookup after this rereads all
        /// files. The null-conditional calls let this run before anything has loaded.
        /// </summary>
        public void Clear()
        {
            Mappings?.Clear();
            TeklaDictionary?.Clear();
            TortetraDictionary?.Clear();
            TortetraMaterials?.Clear();
        }

        public IEnumerable<MaterialMapping> GetMappings()
        {
            return GetAllMappings();
        }

        public IDictionary<string, MaterialMapping[]> GetMappings(Predicate<MaterialMapping> filter,
            Func<MaterialMapping, string> getKey)
        {
            // ToDictionary throws if getKey returns null for any mapping that passes the filter.
            return GetAllMappings().Where(x => filter(x)).GroupBy(getKey).ToDictionary(t => t.Key, t => t.ToArray());
        }

        public IEnumerable<MaterialMapping> GetMappings(string filePath)
        {
            return ParseFile(filePath);
        }

        public IDictionary<string, MaterialMapping[]> GetTeklaDictionary()
        {
            // An empty result is never kept, so when nothing matches, every call filters the full
            // list again.
            if (TeklaDictionary == null || !TeklaDictionary.Any())
            {
                // This keeps only mappings for the current national code, keyed by lowercased
                // Tekla name. For example, "S355" and "s355" both land under "s355".
                TeklaDictionary = GetMappings(Filter(), mapping => mapping.TeklaMaterial.ToLowerInvariant());
            }

            return TeklaDictionary;
        }

        public IDictionary<string, MaterialMapping[]> GetTortetraDictionary()
        {
            if (TortetraDictionary == null || !TortetraDictionary.Any())
            {
                // Unlike GetTortetraMaterials, this ignores the national code and groups every
                // mapping.
                TortetraDictionary = GetMappings(x => true, mapping => mapping.SeptMaterial.ToLowerInvariant());
            }

            return TortetraDictionary;
        }

        public IDictionary<string, MaterialMapping[]> GetTortetraMaterials()
        {
            var filter = Filter();

            if (TortetraMaterials == null || !TortetraMaterials.Any())
            {
                // This uses the same national-code filter as the Tekla dictionary but is keyed by
                // SeptMaterial.
                TortetraMaterials = GetAllMappings().Where(x => filter(x)).GroupBy(x => x.SeptMaterial.ToLowerInvariant())
                    .ToDictionary(x => x.Key, x => x.ToArray());
            }

            return TortetraMaterials;
        }

        public IEnumerable<MaterialMapping> GetUserMappings()
        {
            return GetUserConfiguredMappings();
        }

        public void SaveProjectUserMappings(List<MaterialMapping> mappings)
        {
            // The caller's list is extended in place. The snapshot means file entries are compared
            // only against the caller's entries, not against file entries already appended.
            // Matching uses case-sensitive Equals on either name. For example, passing A→X against
            // a file holding A→Y and B→Z drops A→Y and appends B→Z, so A→X and B→Z are written.
            var tempList = mappings.ToList();
            GetProjectUserConfiguredMappings().ToList()
                .ForEach(
                    x =>
                    {
                        if (!tempList.Any(
                            t => t.TeklaMaterial.Equals(x.TeklaMaterial) || t.SeptMaterial.Equals(x.SeptMaterial)))
                        {
                            mappings.Add(x);
                        }
                    });

            // The cached Mappings list is not updated here.
            SaveMappings(mappings, ProjectMappingPath);
        }

        public void SaveUserMappings(List<MaterialMapping> mappings)
        {
            // The merge works as in SaveProjectUserMappings, except existing entries come from the
            // per-user file.
            var userMappingFile = Locations.GetUserMaterialMappingFile();
            var tempList = mappings.ToList();
            GetUserMappings().ToList()
                .ForEach(
                    x =>
                    {
                        if (
                            !tempList.Any(
                                t => t.TeklaMaterial.Equals(x.TeklaMaterial) || t.SeptMaterial.Equals(x.SeptMaterial)))
                        {
                            mappings.Add(x);
                        }
                    });

            SaveMappings(mappings, userMappingFile);
        }

        public void SaveMappings(List<MaterialMapping> materialMapping, string filePath)
        {
            // Any failure while writing is swallowed, so a failed save keeps the previous file
            // and reports nothing.
            try
            {
                // A bare file name has no directory part, so nothing is created in that case.
                var directory = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                var doc = new XDocument();
                var materials = new XElement("Materials");

                // Each mapping writes its own element under one Materials root.
                materialMapping.ForEach(x => materials.Add(x.GetXElement()));
                doc.Add(materials);
                MappingHelpers.SaveReplacing(doc, filePath);
            }
            catch (Exception)
            {
            }
        }

        #endregion Public Methods

        #region Private Properties

        private List<MaterialMapping> Mappings { get; set; }

        private IDictionary<string, MaterialMapping[]> TeklaDictionary { get; set; }

        private IDictionary<string, MaterialMapping[]> TortetraDictionary { get; set; }
        private IDictionary<string, MaterialMapping[]> TortetraMaterials { get; set; }

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Settings are read on every call, so a later settings change affects new filtering but
        /// not dictionaries already cached. A mapping passes if its code equals either the display
        /// name or the own name, ignoring case. When ExchangeSettings is null, the chain yields
        /// null and no mapping passes.
        /// </summary>
        private Predicate<MaterialMapping> Filter()
        {
            return mapping =>
            {
                var settings = SettingsProvider.ExchangeSettings;
                string code = mapping.NationalCode;

                return code.Equals(settings?.NationalCode.ToDisplayName(), StringComparison.OrdinalIgnoreCase)
                       || code.Equals(settings?.NationalCode.OwnName(), StringComparison.OrdinalIgnoreCase);
            };
        }

        private IEnumerable<MaterialMapping> GetAllMappings()
        {
            // The sources are concatenated in order: user, general, then project, and duplicates
            // are kept. Grouped arrays keep this order, so user entries come first within a key.
            if (Mappings == null || !Mappings.Any())
            {
                Mappings = new List<MaterialMapping>();
                Mappings.AddRange(GetUserConfiguredMappings());
                Mappings.AddRange(GetGeneralMappings());
                Mappings.AddRange(GetProjectUserConfiguredMappings());
            }

            return Mappings;
        }

        private IEnumerable<MaterialMapping> GetGeneralMappings()
        {
            var mappingDirectory = Locations.GetMaterialMappingDirectory();
            var mappings = new List<MaterialMapping>();

            // A missing directory gives an empty result. Any failure to create the directory is
            // ignored.
            if (!Directory.Exists(mappingDirectory))
            {
                try
                {
                    Directory.CreateDirectory(mappingDirectory);
                }
                catch
                {
                }

                return mappings;
            }

            var files = Directory.EnumerateFiles(mappingDirectory, "*.xml");

            foreach (var file in files)
            {
                var filename = Path.GetFileName(file);

                // Files are matched by name only. Any file named like the user mapping file is
                // skipped, because that file is read separately with the UserUniversal source.
                if (filename == null || !filename.Equals(Path.GetFileName(Locations.GetUserMaterialMappingFile())))
                {
                    mappings.AddRange(ParseFile(file));
                }
            }

            return mappings;
        }

        private IEnumerable<MaterialMapping> GetUserConfiguredMappings()
        {
            var userMappingFile = Locations.GetUserMaterialMappingFile();

            // Both user and project mappings are tagged UserUniversal. General files get the
            // default Universal source.
            return ParseFile(userMappingFile, MappingSource.UserUniversal);
        }

        private IEnumerable<MaterialMapping> GetProjectUserConfiguredMappings()
        {
            return ParseFile(ProjectMappingPath, MappingSource.UserUniversal);
        }

        private IEnumerable<MaterialMapping> ParseFile(string filePath, MappingSource source = MappingSource.Universal)
        {
            // A missing file yields an empty list rather than an error.
            if (!File.Exists(filePath))
            {
                return new List<MaterialMapping>();
            }

            // DTDs are skipped and no resolver is set, so declared entities and external
            // references are not fetched.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            XDocument xDoc;

            // The reader is disposed once loading ends, which releases the file before parsing
            // begins.
            using (var reader = XmlReader.Create(filePath, readerSettings))
            {
                xDoc = XDocument.Load(reader);
            }

            return ParseXDoc(xDoc, source);
        }

        private IEnumerable<MaterialMapping> ParseXDoc(XContainer xDoc,
            MappingSource source = MappingSource.Universal)
        {
            // MaterialMapping elements at any depth are read. ToList parses them immediately, so
            // later enumeration does not repeat the work.
            return
                xDoc.Descendants("MaterialMapping")
                    .Select(x => MaterialMapping.GetMapping(x, source))
                    .ToList();
        }

        #endregion Private Methods
    }
}
