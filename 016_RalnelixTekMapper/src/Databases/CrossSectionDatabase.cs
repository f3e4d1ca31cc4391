/*
 * Keeps a lazily filled, in-memory set of cross-section mappings between Tekla profiles and Sept
 * sections, read from XML mapping files, a Tortetra profile library XML, a tab-separated family
 * file and the Tekla core. Each Get method builds its cache on first use and rebuilds it whenever
 * the cache is null or empty, so a source that yields nothing is read again on every call.
 * Combined mappings list user entries before general ones, and the keyed views keep the first
 * entry per key, so user mappings take precedence. Clear drops most caches so the next call
 * rereads the sources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.Collections;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tek.Mapper.Databases
{
    public class CrossSectionDatabase : ICrossSectionDatabase
    {
        /// <summary>
        /// Combined cache filled by GetAllMappings: user-file entries first, then every other XML
        /// file in the mapping directory.
        /// </summary>
        private List<CrossSectionMapping> Mappings { get; set; }

        /// <summary>
        /// Keyed by lowercased Tekla section name, built from the combined mappings; unlike
        /// TeklaSections it comes from mapping files, not from the Tekla profile catalog.
        /// </summary>
        private IDictionary<string, CrossSectionMapping> TeklaDictionary { get; set; }
        private IDictionary<string, CrossSectionMapping> TortetraDictionary { get; set; }

        /// <summary>
        /// Built from the Tekla core's profile list, keyed by lowercased profile name, holding only
        /// profiles whose shape resolves to a positive steel catalog id.
        /// </summary>
        private Dictionary<string, CrossSectionMapping> TeklaSections { get; set; }
        private Dictionary<string, CrossSectionMapping> TortetraSections { get; set; }

        private List<CrossSectionFamilyMapping> FamilyMappings { get; set; }
        private List<TeklaParametericProfile> TeklaParametericProfiles { get; set; }
        public CrossSectionDatabase(IComponentProvider componentProvider)
        {
           
            SettingsProvider = componentProvider.Resolve<ISettingsProvider>();
            TeklaCore = componentProvider.Resolve<ITeklaCore>();
           

        }


        public ISettingsProvider SettingsProvider { get; set; }
        public ITeklaCore TeklaCore { get; set; }


        /// <summary>
        /// Family mappings and parametric profiles are left cached here, so they are not reloaded
        /// after a Clear.
        /// </summary>
        public void Clear()
        {
            Mappings?.Clear();
            TeklaDictionary?.Clear();
            TortetraDictionary?.Clear();
            TortetraSections?.Clear();
            TeklaSections?.Clear();

        }

        public IEnumerable<CrossSectionMapping> GetMappings()
        {
            return GetAllMappings();
        }

        /// <summary>
        /// Grouping by the key and taking First keeps the earliest mapping per key; because user
        /// mappings are added first, a user entry for "hea200" hides a general one with the same
        /// key.
        /// </summary>
        public IDictionary<string, CrossSectionMapping>  GetMappings(Predicate<CrossSectionMapping> filter, Func<CrossSectionMapping, string> getKey)
        {

            return GetAllMappings().Where(x => filter(x)).GroupBy(getKey).ToDictionary(t => t.Key, t => t.First());
        }

        /// <summary>
        /// Parses the given file on every call as General entries, without touching any cache; a
        /// missing file gives an empty list.
        /// </summary>
        public IEnumerable<CrossSectionMapping> GetMappings(string filePath)
        {       
            return ParseFile(filePath, MappingSource.General);
        }
      
        public IDictionary<string, CrossSectionMapping> GetTeklaDictionary()
        {
            if (TeklaDictionary == null || !TeklaDictionary.Any())
            {
                // Only mappings with a Sept catalog id above zero are indexed, so entries with 0
                // or -1 are left out.
                TeklaDictionary = GetMappings(mapping=> mapping.SeptCatalogId > 0, mapping => mapping.TeklaSectionName.ToLowerInvariant());
            }
            return TeklaDictionary;
        }

        public IDictionary<string, CrossSectionMapping>  GetTortetraDictionary()
        {
            if (TortetraDictionary == null || !TortetraDictionary.Any())
            {
                // Filter() accepts every mapping, so all combined mappings are indexed by
                // lowercased Sept section name.
                TortetraDictionary = GetMappings(Filter(), mapping => mapping.SeptSectionName.ToLowerInvariant());
            }
            return TortetraDictionary;
        }




        public IDictionary<string, CrossSectionMapping> GetTortetraSections()
        {
            if (TortetraSections == null || !TortetraSections.Any())
            {
                LoadTortetraSections();
            }
            return TortetraSections;
        }

        public IDictionary<string, CrossSectionMapping> GetTeklaSections()
        {
            if (TeklaSections == null || !TeklaSections.Any())
            {
                // GetSteelCatalogId returns -1 for shapes it cannot match, and the > 0 test drops
                // those profiles.
                TeklaSections = TeklaCore.GetProfiles().Where(x => GetSteelCatalogId(x.Value) > 0)
                           .ToDictionary(t => t.Key.ToLowerInvariant(), t => new CrossSectionMapping()
                           {
                               TeklaSectionName = t.Key,
                               SeptCatalogId = GetSteelCatalogId(t.Value)
                           });
            }
            return TeklaSections;
        }


        public IEnumerable<CrossSectionFamilyMapping> GetFamilyMappings()
        {
            if (FamilyMappings==null || !FamilyMappings.Any())
            {
                LoadFamilyMappings();
            }
            return FamilyMappings;
        }

        public IEnumerable<TeklaParametericProfile> GetTeklaParametericProfiles()
        {
            if (TeklaParametericProfiles == null || !TeklaParametericProfiles.Any())
            {
                TeklaParametericProfiles = TeklaCore.GetParametericProfiles().ToList();
            }
            return TeklaParametericProfiles;
        }

        private Predicate<CrossSectionMapping> Filter()
        {
            return mapping => true;
        }

        public IEnumerable<CrossSectionMapping> GetUserMappings()
        {
            return GetUserConfiguredMappings();

        }

        public void SaveUserMappings(List<CrossSectionMapping> mappings)
        {
            var userMappingPath = Locations.GetUserSectionMappingFile();
            // The copy is taken before merging, so entries appended to the caller's list below are
            // not matched against each other.
            var tempList = mappings.ToList();
            // Existing user entries whose Tekla and Sept names (case-sensitive) both differ from
            // every passed mapping are appended to the caller's own list, so the saved file holds
            // the new mappings plus the untouched old ones.
            GetUserMappings().ToList().ForEach(x =>
            {
                if (!tempList.Any(t => t.TeklaSectionName.Equals(x.TeklaSectionName) && t.SeptSectionName.Equals(x.SeptSectionName))) 
                    mappings.Add(x);
            });

            SaveMappings(mappings, userMappingPath);
        }

        public void SaveMappings(List<CrossSectionMapping> mappings, string filePath)
        {
            // Any failure is swallowed; a failed save keeps the previous file.
            try
            {
                var doc = new XDocument();
                var materials = new XElement("CrossSections");
                // Each mapping serialises itself into an element under a single CrossSections
                // root.
                mappings.ForEach(x => materials.Add(x.GetXElement()));
                doc.Add(materials);
                MappingHelpers.SaveReplacing(doc, filePath);
            }
            catch (Exception)
            {
            }
        }

        #region Private Methods

       

        private IEnumerable<CrossSectionMapping> GetAllMappings()
        {
            if (Mappings == null || !Mappings.Any())
            {
                Mappings = new List<CrossSectionMapping>();
                // Order matters: user mappings go first so that First() in the keyed views prefers
                // them.
                Mappings.AddRange(GetUserConfiguredMappings());
                Mappings.AddRange(GetGeneralMappings());
            }
            return Mappings;
        }

        private IEnumerable<CrossSectionMapping> GetGeneralMappings()
        {
            string profileDirectoryPath = Locations.GetSectionMappingDirectory();
            List<CrossSectionMapping> mappings = new List<CrossSectionMapping>();
            // A missing directory is created if possible, and no mappings are returned for this
            // call.
            if (!Directory.Exists(profileDirectoryPath))
            {
                try
                {
                    Directory.CreateDirectory(profileDirectoryPath);
                }
                catch
                {
                    // ignored
                }
                return mappings;
            }
            foreach (var file in Directory.EnumerateFiles(profileDirectoryPath, "*.xml"))
            {
                var cduserFile = Path.GetFileName(file);
                // The user mapping file may live in the same directory; skipping it by file name
                // keeps its entries from being loaded a second time as General.
                if (cduserFile != null && cduserFile.Equals(Path.GetFileName(Locations.GetUserSectionMappingFile())))
                    continue;
                mappings.AddRange(ParseFile(file, MappingSource.General));
            }
            return mappings;
        }

        private IEnumerable<CrossSectionMapping> GetUserConfiguredMappings()
        {
            string sectionFile = Locations.GetUserSectionMappingFile();
            return ParseFile(sectionFile, MappingSource.User);
        }

        /// <summary>
        /// A missing file yields an empty list rather than an exception; a malformed file still
        /// throws from the XML load.
        /// </summary>
        private IEnumerable<CrossSectionMapping> ParseFile(string filePath, MappingSource source)
        {
            if (!File.Exists(filePath))
                return new List<CrossSectionMapping>();
            var doc = LoadXDocument(filePath);
            return ParseXDoc(doc, source);
        }

        private static XDocument LoadXDocument(string filePath)
        {
            // DTDs are ignored and no resolver is set, so no external entities or schemas are
            // fetched during the load.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (var reader = XmlReader.Create(filePath, settings))
            {
                return XDocument.Load(reader);
            }
        }

        private IEnumerable<CrossSectionMapping> ParseXDoc(XContainer xDoc, MappingSource source)
        {
            // Every CrossSectionMapping element at any depth is read, not just direct children of
            // the root.
            return xDoc.Descendants("CrossSectionMapping").Select(x => CrossSectionMapping.GetMapping(x, source)).ToList();
        }

        private void LoadTortetraSections()
        {
            string profileLibraryXmlFile = Locations.GetTortetraProfileLibraryXmlFile();
            // The dictionary is replaced on each load, so an absent library file leaves it empty
            // and it is rebuilt on the next request.
            TortetraSections = new Dictionary<string, CrossSectionMapping>();
            if (File.Exists(profileLibraryXmlFile))
            {
                var xDoc = LoadXDocument(profileLibraryXmlFile);
                if (xDoc.Root != null)
                {
                    foreach (XElement sectionElement in xDoc.Descendants("TORTETRASection"))
                    {
                        int result;
                        // A missing Catalog element falls back to "-1", which parses, so such a
                        // section is still added with catalog id -1; only a non-numeric Catalog
                        // value skips it.
                        if (int.TryParse(sectionElement.Descendants("Catalog").FirstOrDefault()?.Value ?? "-1", out result))
                        {
                            try
                            {
                                var section = new TORTETRASection
                                {
                                    Country = sectionElement.Descendants("Country").FirstOrDefault()?.Value ?? "",
                                    Catalog = result,
                                    SectionName = sectionElement.Descendants("SectionName").FirstOrDefault()?.Value ?? "",
                                    SectionType = sectionElement.Descendants("SectionType").FirstOrDefault()?.Value ?? ""
                                };
                                // Params without a name or value are dropped; two Params with the
                                // same name make ToDictionary throw, which the catch below turns
                                // into skipping the whole section.
                                var prms = sectionElement.Descendants("Parameter").FirstOrDefault()?.Descendants("Param")
                                    .Select(x => new { Name = x.Attributes("name").FirstOrDefault()?.Value, ValueStr = x.Attributes("value").FirstOrDefault()?.Value })
                                    .Where(d => !string.IsNullOrEmpty(d.Name) && !string.IsNullOrEmpty(d.ValueStr)).ToDictionary(x => x.Name, x => x.ValueStr.ParseDoubleString());

                                section.Parameter = prms;

                                // Add throws on a repeated lowercased name, and the catch skips
                                // that section, so the first occurrence in the file wins.
                                TortetraSections.Add(section.SectionName.ToLowerInvariant(), new CrossSectionMapping
                                {
                                    SeptSectionName = section.SectionName,
                                    SeptCatalogId = section.Catalog,
                                    SectionType = section.SectionType
                                });
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }

        private void LoadFamilyMappings()
        {
            FamilyMappings = new List<CrossSectionFamilyMapping>();
            var filePath = Locations.GetSectionFamilyMappingsFile();
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return;
            }
            // Lines are skipped until one starting with "Tekla"; that header line is skipped too,
            // and a file without such a line yields no mappings.
            bool headerIgnored = false;
            using (var sr = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read)))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!headerIgnored)
                    {
                        if (line.StartsWith("Tekla"))
                            headerIgnored = true;
                        continue;
                    }
                    var values = line.Split('\t');
                    long id;
                    // Data lines need exactly three tab-separated columns with a numeric third;
                    // for example "HEA\tI\t12" gives Tekla type "HEA", Sept type "I", catalog id
                    // 12, and other lines are ignored.
                    if (values.Length == 3 && long.TryParse(values[2].Trim(), out id))
                    {
                        FamilyMappings.Add(new CrossSectionFamilyMapping
                        {
                            TeklaSectionType = values[0].Trim(),
                            SeptSectionType = values[1].Trim(),
                            CatalogId = id
                        });
                    }
                }
            }
        }


        /// <summary>
        /// Expects a file name with four underscore-separated parts; for "a_b_c_1234.xml" the part
        /// "1234" is compared with the file time of profdb.bin, and any other name shape counts as
        /// outdated.
        /// </summary>
        private bool IsOutDated(string filePath)
        {
            var fileName = Path.GetFileNameWithoutExtension(filePath);
            var correspondingName = fileName?.Split('_');
            if (correspondingName != null && correspondingName.Length==4)
            {
                string baseDir;
                long lastModified; 
                GetTeklaConfiguration(out baseDir, out lastModified);
                return !correspondingName[3].Equals(lastModified.ToString(), StringComparison.OrdinalIgnoreCase);
            }
            return true;
        }
        private string GetTeklaConfiguration(out string basePath, out long lastmodified)
        {
            // The profile database folder comes from the Tekla XS_PROFDB setting, and its
            // profdb.bin write time serves as the timestamp.
            basePath = TeklaCore.GetTeklaEnvironmentConfiguration("XS_PROFDB");
            var fileInfo = new FileInfo(Path.Combine(basePath, "profdb.bin"));
            lastmodified = fileInfo.LastWriteTime.ToFileTime();
            return basePath;
        }
        private long GetSteelCatalogId(ProfileShape profileShape)
        {
            // The V-flange channel shape is looked up under its light-channel name before parsing.
            if (profileShape == ProfileShape.TVB_CHANNEL_V_FLANGES)
                profileShape = ProfileShape.TVB_LIGHT_CHANNEL_V_FLANGES;
            SteelRolledShape result;
            // The shape's own name is parsed case-insensitively into SteelRolledShape, and the
            // enum's numeric value is the catalog id; -1 means no match.
            if (!Enum.TryParse(profileShape.OwnName(), true, out result))
                return -1;
            return (int)result;
        }
        #endregion

    }
}
