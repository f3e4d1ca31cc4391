/*
 * Stores links between Tekla parametric profiles and Tortetra cross-section shapes in an XML file
 * under the current model folder, and uses them to translate section parameters in both
 * directions. Reads go through the public GetMappings, which parses the whole file. Two lazily
 * built dictionaries cache the filtered result: one is keyed by lowercase Tekla profile name and
 * the other by lowercase Sept profile. GetTortetraMappedParameters uses the Tekla-keyed cache to
 * fill a section's parameters. GetTeklaMappedParameters and AssignTeklaSectionName use the
 * Tortetra-keyed cache to build a Tekla section name. Saves rewrite the whole file, and the caches
 * reload only while they are null or empty, which Clear brings about.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tek.Mapper.Databases
{
    public class ParameterDatabase : IParameterDatabase
    {
        /// <summary>
        /// Both services are resolved once here. ParameterFilePath asks TeklaCore for the model
        /// path on every access, so the file follows the open model, but the cached dictionaries
        /// stay until Clear.
        /// </summary>
        public ParameterDatabase(IComponentProvider componentProvider)
        {
            SettingsProvider = componentProvider.Resolve<ISettingsProvider>();
            TeklaCore = componentProvider.Resolve<ITeklaCore>();
        }

        public ISettingsProvider SettingsProvider { get; set; }
        public ITeklaCore TeklaCore { get; set; }

        private string ParameterFilePath
        {
            // Yields the model path, then the resource folder, then a file named ParameterMapping
            // with no extension; SaveMappings creates the folder when it is missing.
            get { return Path.Combine(Path.Combine(TeklaCore.GetCurrentModelPath(), Resources.Resources.Tortetra_Engineer), "ParameterMapping"); }
        }

        /// <summary>
        /// Cache keyed by lowercase TeklaProfile, excluding mappings with a Custom Tortetra
        /// parameter; GetTeklaDictionary rebuilds it when it is null or empty.
        /// </summary>
        private IDictionary<string, ParameterMapping> TeklaDictionary { get; set; }
        /// <summary>
        /// Cache keyed by lowercase SeptProfile, excluding mappings with a Custom Tekla parameter;
        /// GetTortetraDictionary rebuilds it when it is null or empty.
        /// </summary>
        private IDictionary<string, ParameterMapping> TortetraDictionary { get; set; }

        /// <summary>
        /// Empties the caches rather than nulling them; the getters treat an empty cache as
        /// unloaded, so the next lookup re-reads the file.
        /// </summary>
        public void Clear()
        {
            TeklaDictionary?.Clear();
            TortetraDictionary?.Clear();
        }

        public void SaveUserMappings(ParameterMapping mappings, TeklaParametericProfile parametricProfile)
        {
            // When no profile is passed, the mapping's own TeklaProfile name is looked up instead;
            // if neither yields a profile, nothing is saved.
            var p = parametricProfile ?? TeklaCore.GetParametricProfile(mappings.TeklaProfile);

            if (p != null)
            {
                // Stored lowercase so it matches the lowercase keys of the Tekla cache and the
                // ToLower comparison in GetTeklaName.
                mappings.TeklaProfile = p?.DisplayName.ToLowerInvariant();

                // Starts from the file rather than the caches, so Custom mappings that the caches
                // filter out are kept in the rewritten file; the caches are not refreshed here.
                var newList = GetMappings().ToList();

                //Remove any mappings that exist with the same name
                newList.RemoveAll(x => mappings.TeklaProfile.Equals(x.TeklaProfile) || mappings.SeptProfile.Equals(x.SeptProfile));

                //  Add mapping
                newList.Add(mappings);

                //  Save
                SaveMappings(newList, ParameterFilePath);
            }
        }

        public void SaveMappings(List<ParameterMapping> mappings)
        {
            SaveMappings(mappings, ParameterFilePath);
        }
        
        /// <summary>
        /// Fills cs.Parameters, keyed by Tortetra parameter name, and returns the parameter maps
        /// for the section's shape. A stored mapping for the section's family overrides the shape
        /// and supplies the name pairs. Without one, the default maps are matched to model
        /// parameters by Tekla name, ignoring case. Keys already present in cs.Parameters are never
        /// overwritten.
        /// </summary>
        public List<ParameterMap> GetTortetraMappedParameters(CrossSection cs, List<ModelDataParameter> parameters)
        {
            var d = GetTeklaDictionary();
            var key = TeklaCore.GetParametricProfile(cs.BIMFamilyName)?.DisplayName.ToLowerInvariant();
            var parameterMaps = CrossSectionParameterConverters.GetParametersToMap(cs);

            if (key != null && d.ContainsKey(key))
            {
                var pm = d[key];

                // The stored Profile text is parsed as a ProfileShape and replaces the section's
                // own shape, so the section name, catalog id and maps are recomputed for that
                // shape before the pairs are applied.
                cs.ProfileShape = (ProfileShape)Enum.Parse(typeof(ProfileShape), pm.Profile);
                cs.FEMSectionName = $"{cs.Material.Type} {cs.ProfileShape.OwnName()}";
                cs.FEMCatalogId = CrossSectionConverter.GetCatalogId(cs);
                parameterMaps = CrossSectionParameterConverters.GetParametersToMap(cs);

                pm.Mappings.ForEach(x =>
                {
                    var map = parameterMaps.FirstOrDefault(p => p.TortetraParameter.Equals(x.TortetraParameter));

                    if (map != null)
                    {
                        map.TeklaParameter = x.TeklaParameter;
                        map.Value = x.Value;

                        // This lookup is case-sensitive, unlike the default branch. When no model
                        // parameter matches, the mapping's stored Value is used, and it also
                        // passes through ToTortetraLength.
                        var param = parameters.FirstOrDefault(p => p.Name.Equals(map.TeklaParameter));

                        if (!cs.Parameters.ContainsKey(map.TortetraParameter))
                            cs.Parameters.Add(map.TortetraParameter, MetricConverters.ToTortetraLength(param?.ParameterValue.ToString().ParseDoubleString() ?? x.Value));
                    }
                });
            }
            else
            {
                //  Cast Tekla parameters to Tortetra parameters
                foreach (var crossSectionParameter in parameterMaps)
                {
                    // A map with no matching model parameter is skipped, so that key stays absent
                    // from cs.Parameters.
                    var param = parameters.FirstOrDefault(x => x.Name.Equals(crossSectionParameter.TeklaParameter, StringComparison.OrdinalIgnoreCase));

                    if (param != null && !cs.Parameters.ContainsKey(crossSectionParameter.TortetraParameter))
                        cs.Parameters.Add(crossSectionParameter.TortetraParameter, MetricConverters.ToTortetraLength(param.ParameterValue.ToString().ParseDoubleString()));
                }
            }

            return parameterMaps;
        }

        /// <summary>
        /// Returns the default maps when no stored mapping fits the section. Otherwise it renames
        /// the section for Tekla and returns one map per stored pair, including repeated Tekla
        /// names that GetTeklaName collapses.
        /// </summary>
        public List<ParameterMap> GetTeklaMappedParameters(CrossSection crossSection)
        {
            List<ParameterMap> parameterMaps;
            ParameterMapping mapping;

            GetParameterMapping(crossSection, out parameterMaps, out mapping);

            if (mapping == null)
                return parameterMaps;

            //  Apply new tekla name
            crossSection.BIMSectionName = GetTeklaName(crossSection, mapping);

            //  Update parameters
            parameterMaps.Clear();
            mapping.Mappings.ForEach(x =>
            {
                parameterMaps.Add(new ParameterMap(x.TeklaParameter, x.TortetraParameter, x.Value));
            });

            return parameterMaps;
        }

        /// <summary>
        /// Performs the same lookup as GetTeklaMappedParameters but only renames the section;
        /// GetTeklaName also resets ProfileShape from the mapping.
        /// </summary>
        public void AssignTeklaSectionName(CrossSection crossSection)
        {
            ParameterMapping mapping;
            List<ParameterMap> parameterMaps;

            //  Apply new tekla
            GetParameterMapping(crossSection, out parameterMaps, out mapping);

            if (mapping != null)
            {
                crossSection.BIMSectionName = GetTeklaName(crossSection, mapping);
            }
        }

        /// <summary>
        /// First looks for any cached mapping whose Profile equals the shape's own name, ignoring
        /// case, by scanning the values. Failing that, it uses the lowercased result of
        /// GetSeptProfileName as the dictionary key. pm stays null when neither matches.
        /// </summary>
        private void GetParameterMapping(CrossSection crossSection, out List<ParameterMap> parameterMaps, out ParameterMapping pm)
        {
            var d = GetTortetraDictionary();
            parameterMaps = CrossSectionParameterConverters.GetParametersToMap(crossSection);
            pm = null;

            var key1 = $"{crossSection.ProfileShape.OwnName()}";
            var septProf = GetSeptProfileName(crossSection.FEMSectionName);
            var mapping = d.Values.FirstOrDefault(X => X.Profile.Equals(key1, StringComparison.OrdinalIgnoreCase));

            if (mapping != null)
            {
                pm = mapping;
            }
            else if (!string.IsNullOrEmpty(septProf) && d.ContainsKey(septProf.ToLower()))
            {
                pm = d[septProf.ToLower()];
            }
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here and also accepts numeric words. For example, a name
        /// made of the words Steel and 12 returns 12 unless Steel is itself a shape name. The
        /// result is null when no word parses.
        /// </summary>
        private string GetSeptProfileName(string tortetraSectionName)
        {
            var profiles = tortetraSectionName.Split(' ').FirstOrDefault(x =>
            {
                ProfileShape ps;

                return Enum.TryParse(x, out ps);
            });

            return profiles;
        }

        /// <summary>
        /// Re-reads the file on every call. A missing file gives an empty list, and any load or
        /// parse exception is swallowed into an empty list as well.
        /// </summary>
        public IEnumerable<ParameterMapping> GetMappings()
        {
            try
            {
                return ParseFile(ParameterFilePath, MappingSource.Tekla);
            }
            catch
            {
            }

            return new List<ParameterMapping>();
        }

        /// <summary>
        /// Builds a Tekla profile string by substituting values into the profile's ParameterString
        /// template. Section values found by Tortetra name are converted with ToTeklaLength, while
        /// a stored Value used in their place goes in unconverted. For example, template H*B with H
        /// resolving to 300 and B to 150 gives ProfilePrefix followed by 300*150. Without a
        /// matching profile, the stored TeklaProfile is returned.
        /// </summary>
        private string GetTeklaName(CrossSection crossSection, ParameterMapping mapping)
        {
            double tekVal;

            var parameters = ((Hashtable)crossSection.Parameters).Values.Cast<ModelDataParameter>().ToList();
            var def = TeklaCore.GetParametericProfiles().FirstOrDefault(x => x.DisplayName.ToLower().Equals(mapping.TeklaProfile));

            if (def == null)
                return mapping.TeklaProfile;

            var profileParams = def.ParameterString;
            // Grouping keeps the first pair for each Tekla name, so ToDictionary cannot throw on
            // repeated names.
            var teklaParams = mapping.Mappings.GroupBy(x => x.TeklaParameter).ToDictionary(g => g.Key, g => g.First());

            crossSection.ProfileShape = mapping.Profile.GetEnum<ProfileShape>();

            // Replace changes every occurrence of the name in the template text, including
            // occurrences inside longer names. This reverse walk over the dictionary therefore
            // decides which names are substituted first.
            for (var index = teklaParams.Count - 1; index >= 0; index--)
            {
                var selectedParameter = teklaParams.ElementAt(index);
                var param = parameters.FirstOrDefault(x => x.Name.Equals(selectedParameter.Value.TortetraParameter));
                // The stored Value is formatted with InvariantCulture before it is parsed back
                // through ParseDoubleString like a model value.
                var valS = param?.ParameterValue?.ToString() ?? selectedParameter.Value.Value.ToString(CultureInfo.InvariantCulture);
                var tortetraVal = valS.ParseDoubleString();

                tekVal = param == null ? tortetraVal : MetricConverters.ToTeklaLength(valS.ParseDoubleString());

                // Writing the number with InvariantCulture keeps a decimal comma out of the
                // profile string.
                profileParams = profileParams.Replace(teklaParams.ElementAt(index).Key, tekVal.ToString(CultureInfo.InvariantCulture));
            }

            return def.ProfilePrefix + profileParams;
        }

        private IDictionary<string, ParameterMapping> GetTeklaDictionary()
        {
            // Built on first use and again whenever it is empty, so an empty or missing file
            // causes a re-read on every call.
            if (TeklaDictionary == null || !TeklaDictionary.Any())
            {
                TeklaDictionary = GetMappings(TeklaFilter(), (ParameterMapping mapping) => mapping.TeklaProfile.ToLowerInvariant());
            }

            return TeklaDictionary;
        }

        private IDictionary<string, ParameterMapping> GetTortetraDictionary()
        {
            if (TortetraDictionary == null || !TortetraDictionary.Any())
            {
                TortetraDictionary = GetMappings(TortetraFilter(), (ParameterMapping mapping) => mapping.SeptProfile.ToLowerInvariant());
            }

            return TortetraDictionary;
        }

        private IDictionary<string, ParameterMapping> GetMappings(Predicate<ParameterMapping> filter, Func<ParameterMapping, string> getKey)
        {
            // GroupBy keeps the first mapping per key in file order, so duplicate keys do not make
            // ToDictionary throw.
            return GetMappings().Where(x => filter(x)).GroupBy(getKey).ToDictionary(t => t.Key, t => t.First());
        }

        private IEnumerable<ParameterMapping> ParseFile(string filePath, MappingSource source)
        {
            if (!File.Exists(filePath))
            {
                return new List<ParameterMapping>();
            }

            // Malformed XML throws here, and the exception is caught by the public GetMappings.
            var xDoc = XDocument.Load(filePath);

            return ParseXDoc(xDoc, source);
        }

        private IEnumerable<ParameterMapping> ParseXDoc(XContainer xDoc, MappingSource source)
        {
            // Descendants finds ParameterMapping elements at any depth. ToList runs GetMapping
            // immediately, so its exceptions arise inside the try in GetMappings rather than
            // during later enumeration.
            return xDoc.Descendants("ParameterMapping").Select(e => ParameterMapping.GetMapping(e, source)).ToList();
        }

        private Predicate<ParameterMapping> TortetraFilter()
        {
            // Mappings with a "Custom" Tekla parameter are left out of the Tortetra lookup, and
            // TeklaFilter below does the same for "Custom" Tortetra parameters.
            return new Predicate<ParameterMapping>((mapping) => mapping.Mappings.All(x => x.TeklaParameter != "Custom"));
        }

        private Predicate<ParameterMapping> TeklaFilter()
        {
            return new Predicate<ParameterMapping>((mapping) => mapping.Mappings.All(x => x.TortetraParameter != "Custom"));
        }

        private void SaveMappings(List<ParameterMapping> mappings, string filePath)
        {
            // Any failure is swallowed; a failed save keeps the previous file.
            try
            {
                var directory = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(directory))
                {
                    // CreateDirectory does nothing when the folder already exists, so the first
                    // save into a model creates it.
                    Directory.CreateDirectory(directory);
                }

                // The whole list is written under one ParameterMappings root, replacing every
                // earlier entry in the file.
                var doc = new XDocument();
                var parameters = new XElement("ParameterMappings");

                mappings.ForEach(x =>
                {
                    parameters.Add(x.GetXElement());
                });

                doc.Add(parameters);
                MappingHelpers.SaveReplacing(doc, filePath);
            }
            catch (Exception)
            {
            }
        }
    }
}
