/*
 * Translates cross sections in both directions between Tekla profiles and Tortetra sections, and
 * caches each result by section name and material. MapTeklaSection and MapTortetraSection build or
 * reuse a CrossSection, look up a steel mapping in the cross-section database or parameter
 * mappings in the parameter database, and store the result as a model in SectionMapping. The key
 * is the lowercased section name, a "#", and the material name. UpdateTeklaSection rebuilds an
 * existing entry in place, and the dialog methods pass snapshots of the cached models to mapping
 * view models. Reset empties the cache, both databases and the lazily loaded backup data.
 */
namespace Ralnelix.Tek.Mapper
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Enums;
    using Ralnelix.Structural.ModelData.Helpers;
    using Ralnelix.Structural.ModelData.Geometry;
    using Ralnelix.Tek.Interfaces;
    using ActionType = Ralnelix.Structural.DataExchange.Enums.ActionType;
    using Ralnelix.Tek.Mapper.Model;
    using Ralnelix.Tek.Mapper.View;
    using Ralnelix.Tek.Mapper.ViewModel;
    using Ralnelix.Tek.Utilities;
    using Resources;

    /// <summary>
    /// Collaborators are settable properties filled from the component provider at construction.
    /// All mapping state lives in SectionMapping and _backupData, and both directions share that
    /// one dictionary.
    /// </summary>
    public class CrossSectionMapper : ICrossSectionMapper
    {
        #region Properties

        /// <summary>
        /// Gets the cross section dictionary.
        /// </summary>
        public Dictionary<string, CrossSectionModel> SectionMapping { get; }
            = new Dictionary<string, CrossSectionModel>();

        /// <summary>
        /// Backup synchronization data read from the model folder on the first IsGeneralSection
        /// call and reused afterwards. It stays null until then, and Reset sets it back to null so
        /// the file is read again.
        /// </summary>
        private SynchronizationData _backupData;

        #endregion

        #region Constructor

        public CrossSectionMapper(IComponentProvider componentProvider)
        {
            // The provider itself is kept because the dialog methods resolve INotificationService
            // from it later rather than at construction.
            this.ComponentProvider = componentProvider;
            this.StatusReporter = componentProvider.Resolve<IStatusReporterService>();
            this.TeklaCore = componentProvider.Resolve<ITeklaCore>();
            this.SettingsProvider = componentProvider.Resolve<ISettingsProvider>();
            this.CrossSectionDatabase = componentProvider.Resolve<ICrossSectionDatabase>();
            this.ParameterDatabase = componentProvider.Resolve<IParameterDatabase>();
        }
        #endregion

        #region ICrossSectionMapper implementation

        /// <summary>
        /// Gets or sets the tekla core.
        /// </summary>
        public ITeklaCore TeklaCore { get; set; }

        /// <summary>
        /// Gets or sets the cross section database.
        /// </summary>
        public ICrossSectionDatabase CrossSectionDatabase { get; set; }

        /// <summary>
        /// Gets or sets the status reporter service.
        /// </summary>
        public IStatusReporterService StatusReporter { get; set; }

        /// <summary>
        /// Gets or sets the settings provider.
        /// </summary>
        public ISettingsProvider SettingsProvider { get; set; }

        /// <summary>
        /// Gets or sets the component provider.
        /// </summary>
        public IComponentProvider ComponentProvider { get; set; }

        /// <summary>
        /// Gets or sets the parameter database.
        /// </summary>
        public IParameterDatabase ParameterDatabase { get; set; }

        /// <summary>
        /// Get tortetra cross-section corresponding to tekla cross-section.
        /// </summary>
        /// <param name="teklaSectionName">
        /// The tekla section name.
        /// </param>
        /// <param name="profileShape">
        /// The profile shape.
        /// </param>
        /// <param name="parameters">
        /// The tekla section parameters.
        /// </param>
        /// <param name="points">
        /// The points.
        /// </param>
        /// <param name="material">
        /// The material.
        /// </param>
        /// <returns>
        /// The CrossSection.
        /// </returns>
        public CrossSection MapTeklaSection(string teklaSectionName, ProfileShape profileShape, IEnumerable<ModelDataParameter> parameters, List<Point> points, Material material)
        {
            // Both directions write to the same SectionMapping, so a Tekla profile and a Tortetra
            // section whose name and material produce the same key share one entry.
            return this.GetTortetraCrossSection(teklaSectionName, profileShape, parameters, points, material);
        }

        /// <summary>
        /// Update tekla cross-section.
        /// </summary>
        /// <param name="teklaSection">
        /// The tekla section.
        /// </param>
        public void UpdateTeklaSection(CrossSection teklaSection)
        {
            // Does nothing when the section is not the CrossSection of any cached entry.
            this.UpdateTeklaSectionMapping(teklaSection);
        }

        /// <summary>
        /// Get tekla cross-section corresponding to tortetra section name.
        /// </summary>
        /// <param name="tortetraSection">
        /// The tortetra section.
        /// </param>
        /// <returns>
        /// The Ralnelix.Structural.ModelData.CrossSection.
        /// </returns>
        public CrossSection MapTortetraSection(CrossSection tortetraSection)
        {
            // Repeated calls for the same FEM section name and material return the CrossSection
            // stored on the first call.
            return this.GetTeklaCrossSection(tortetraSection);
        }

        /// <summary>
        /// Assign tekla section name to tortetra section picked by user.
        /// </summary>
        /// <param name="section">
        /// The cross section.
        /// </param>
        public void AssignTeklaSectionName(CrossSection section)
        {
            // Only parameter-map catalog sections are handled. The list returned by the database
            // is not kept here.
            if (section.IsParameterMapCatalog())
            {
                this.ParameterDatabase.GetTeklaMappedParameters(section);
            }
        }

        /// <summary>
        /// Reset the cross-section mapping.
        /// </summary>
        public void Reset()
        {
            // Clearing the backup data makes the next IsGeneralSection call read the backup file
            // again.
            this._backupData = null;
            // After a reset, new cross sections are numbered from 1 again, because ids come from
            // the cache count.
            this.SectionMapping.Clear();
            this.CrossSectionDatabase.Clear();
            this.ParameterDatabase.Clear();
        }

        /// <summary>
        /// Loads and shows Tekla profile sections mapping.
        /// </summary>
        public void ShowTeklaSectionMappingDialog()
        {
            // SectionMapping is initialised once and has no setter. The Any check keeps the dialog
            // from opening when nothing has been mapped yet.
            if (this.SectionMapping != null && this.SectionMapping.Any())
            {
                this.ComponentProvider.Resolve<INotificationService>()
                    .Notify(new ProgressInfoArgs(-1, Resources.Status_Cross_Section_Mappings));
                // The view model receives a new list of the cached models. Entries added while the
                // dialog is open are not in that list, but the model objects themselves are shared
                // and edits to them are visible to the mapper.
                MapperWindow.ShowDialog(
                    new TeklaSectionMapperViewModel(this.SectionMapping.Values.ToList(), this.ComponentProvider),
                    this.SettingsProvider.ExchangeSettings);
            }
        }

        /// <summary>
        /// Loads and shows Tekla profile sections mapping.
        /// </summary>
        public void ShowTortetraSectionMappingDialog()
        {
            if (this.SectionMapping != null && this.SectionMapping.Any())
            {
                this.ComponentProvider.Resolve<INotificationService>()
                    .Notify(new ProgressInfoArgs(-1, Resources.Status_Cross_Section_Mappings));
                // Same flow as the Tekla dialog, but with the view model for the Tortetra
                // direction.
                MapperWindow.ShowDialog(
                    new TortetraSectionMapperViewModel(this.SectionMapping.Values.ToList(), this.ComponentProvider),
                    this.SettingsProvider.ExchangeSettings);
            }
        }

        /// <summary>
        /// open window to view/manage cross-section mappings.
        /// </summary>
        public void ShowMappingDatabases()
        {
            // Opens a table over the cross-section database directly. This does not depend on
            // whether any sections have been mapped in this session.
            var crossSectionMapperViewModel = new CrossSectionMappingsTableViewModel(MapEntity.CrossSectionMap, this.CrossSectionDatabase);
            crossSectionMapperViewModel.ShowWindow();
        }

        /// <summary>
        /// open window to view/manage parameter mappings.
        /// </summary>
        public void ShowParameterMappingDatabases()
        {
            // The parameter table also gets the status reporter, unlike the cross-section table.
            var parameterMappingViewModel = new ParameterMappingsTableViewModel(MapEntity.ParameterMapping, this.ParameterDatabase, this.StatusReporter);
            parameterMappingViewModel.ShowWindow();
        }

        /// <summary>
        /// Get list of all cross-section mappings between tekla and tortetra.
        /// </summary>
        /// <returns>
        /// List containing all tekla and tortetra mappings.
        /// </returns>
        public IEnumerable<SectionMap> GetAllSectionMaps()
        {
            // Select is deferred, so the maps reflect SectionMapping at the time the result is
            // enumerated. Enumerating while entries are being added throws
            // InvalidOperationException.
            return this.SectionMapping.Values.Select(x => new SectionMap { TeklaSectionName = x.TeklaSectionName, TortetraSectionName = x.TortetraSectionName });
        }

        #endregion

        /// <summary>
        /// Get Tekla cross-section corresponding to tortetra section.
        /// </summary>
        /// <param name="tortetraSection">
        /// The tortetra section.
        /// </param>
        /// <returns>
        /// Structural.ModelData.CrossSection.
        /// </returns>
        private CrossSection GetTeklaCrossSection(CrossSection tortetraSection)
        {
            // Only the section name is lowercased. For example, FEM name "HEA200" with material
            // "S355" gives "hea200#S355", while material names that differ in case give separate
            // entries.
            var id = tortetraSection.FEMSectionName.ToLowerInvariant() + "#" + tortetraSection.Material.Name;

            CrossSectionMapping selectedMapping = null;
            var possibleMapping = new List<CrossSectionMapping>();
            var parameters = new List<ParameterMap>();
            // Parameter-map catalog sections take parameter mappings. All other sections go
            // through the steel lookup, which fills possibleMapping with candidates when no direct
            // mapping is found.
            if (tortetraSection.IsParameterMapCatalog())
            {
                // On this branch possibleMapping stays empty, so LoadAll below depends only on
                // whether the material is steel.
                parameters = this.ParameterDatabase.GetTeklaMappedParameters(tortetraSection);
            }
            else
            {
                selectedMapping = this.GetTeklaSteelSectionMapping(tortetraSection, out possibleMapping);
            }

            // The lookups above run before this cache check, so they repeat on every call, even
            // when the cached section is returned. The steel lookup writes the section's name and
            // catalog onto the shared database mapping each time.
            if (this.SectionMapping.ContainsKey(id))
            {
                return this.SectionMapping[id].CrossSection;
            }

            // When no mapping was selected, the Tekla name falls back to the section's BIM name
            // and Mappings holds the candidates instead of a single choice. LoadAll is set only
            // for steel materials that have no candidates at all.
            this.SectionMapping.Add(id, new ToTeklaCrossSectionModel
                                            {
                                                TeklaSectionName = selectedMapping != null ? selectedMapping.TeklaSectionName : tortetraSection.BIMSectionName,
                                                Material = tortetraSection.Material,
                                                TortetraSectionName = tortetraSection.FEMSectionName,
                                                CrossSection = tortetraSection,
                                                SelectedMapping = selectedMapping,
                                                Mappings = selectedMapping != null ? new List<CrossSectionMapping> { selectedMapping } : possibleMapping,
                                                LoadAll = (possibleMapping == null || !possibleMapping.Any()) && tortetraSection.Material.IsSteel(),
                                                ParameterMappings = parameters
                                            });
            return this.SectionMapping[id].CrossSection;
        }

        /// <summary>
        /// Get Tekla cross-section corresponding to tortetra section.
        /// </summary>
        /// <param name="tortetraSection">
        /// The tortetra section.
        /// </param>
        /// <param name="possibleMapping">
        /// The possible Mapping.
        /// </param>
        /// <returns>
        /// Selected cross-section mapping
        /// </returns>
        private CrossSectionMapping GetTeklaSteelSectionMapping(CrossSection tortetraSection, out List<CrossSectionMapping> possibleMapping)
        {
            // The steel lookup keys on the lowercased FEM name alone; material plays no part here.
            string id = tortetraSection.FEMSectionName.ToLowerInvariant();
            var tortetraMappingDictionary = this.CrossSectionDatabase.GetTortetraDictionary();
            var teklaSteelSectionDictionary = this.CrossSectionDatabase.GetTeklaSections();
            // First step: the Tortetra name leads to a mapping record, whose Tekla name is then
            // used as the key into the Tekla steel sections.
            var tempMapping = tortetraMappingDictionary.ContainsKey(id) ? tortetraMappingDictionary[id] : null;
            CrossSectionMapping selectedMapping = null;
            if (tempMapping != null)
            {
                string key = tempMapping.TeklaSectionName.ToLowerInvariant();
                selectedMapping = teklaSteelSectionDictionary.ContainsKey(key) ? teklaSteelSectionDictionary[key] : null;
                if (selectedMapping != null)
                {
                    // The database entry is changed in place, so every holder of this mapping
                    // object sees these Sept values. The stored catalog id is kept when the
                    // section's own id is zero or negative.
                    selectedMapping.SeptSectionName = tortetraSection.FEMSectionName;
                    selectedMapping.SeptCatalogId = tortetraSection.FEMCatalogId > 0 ? tortetraSection.FEMCatalogId : selectedMapping.SeptCatalogId;
                    selectedMapping.SeptCatalogName = tortetraSection.FEMCatalog;
                }
            }

            if (selectedMapping != null)
            {
                // A mapping whose catalog id resolves to NULL or to an undefined profile shape is
                // discarded, and the candidate search runs instead.
                if (selectedMapping.SeptCatalogId.GetProfileShapeFromSteelCatalogId() == ProfileShape.NULL
                    || !selectedMapping.SeptCatalogId.GetProfileShapeFromSteelCatalogId().IsDefined())
                {
                    selectedMapping = null;
                }
            }

            // When a mapping survives, the candidate list is just that mapping. Otherwise
            // candidates come from the identifying search in the ScToEx direction.
            possibleMapping = selectedMapping != null ? new List<CrossSectionMapping>() { selectedMapping } : this.GetPossibleMappings(id, ActionType.ScToEx);
            // Only a single candidate whose Tekla name properly matches the id is promoted. With
            // two or more candidates nothing is selected and the list is kept in the entry's
            // Mappings. The profile-shape check above is not repeated for a promoted candidate.
            if (possibleMapping.Count == 1 && MappingHelpers.IsProperMatch(id, possibleMapping[0].TeklaSectionName))
            {
                selectedMapping = possibleMapping.First();
            }

            return selectedMapping;
        }

        /// <summary>
        /// Update tekla cross-section mapping
        /// </summary>
        /// <param name="teklaSection">
        /// The tekla section.
        /// </param>
        private void UpdateTeklaSectionMapping(CrossSection teklaSection)
        {
            // Entries are found by the CrossSection they hold, not by key. When none matches,
            // FirstOrDefault yields a default pair with a null Value.
            var tekMap = this.SectionMapping.FirstOrDefault(x => x.Value.CrossSection.Equals(teklaSection));
            var crossSectionModel = tekMap.Value;
            if (crossSectionModel != null)
            {
                // Removing the entry first keeps GetTortetraCrossSection from returning the cached
                // section, which forces a fresh build and a new mapping lookup.
                this.SectionMapping.Remove(tekMap.Key);
                // The family name is used as the profile name, so the new key can differ from the
                // removed one. Parameters and polygon points come from the stored entry because
                // the caller supplies only the section.
                var newCrossSection = this.GetTortetraCrossSection(
                    teklaSection.BIMFamilyName,
                    teklaSection.ProfileShape,
                    crossSectionModel.TeklaSectionParameters,
                    crossSectionModel.CrossSection.PolygonPoints.Cast<Point>().ToList(),
                    teklaSection.Material);

                // Fields are copied onto the caller's instance instead of replacing it, so
                // references held elsewhere keep pointing at the updated section.
                teklaSection.BIMSectionName = newCrossSection.BIMSectionName;
                teklaSection.BIMFamilyName = newCrossSection.BIMFamilyName;
                teklaSection.FEMSectionName = newCrossSection.FEMSectionName;
                teklaSection.ProfileShape = newCrossSection.ProfileShape;
                teklaSection.FEMCatalog = newCrossSection.FEMCatalog;
                teklaSection.PolygonPoints = newCrossSection.PolygonPoints;
                // The new entry is found by its freshly built section and pointed back at the
                // caller's instance. This restores the entry-to-section link that later update
                // calls match on.
                tekMap = this.SectionMapping.FirstOrDefault(x => x.Value.CrossSection.Equals(newCrossSection));
                tekMap.Value.CrossSection = teklaSection;
            }
        }

        /// <summary>
        /// Get Tortetra cross-section corresponding to tekla profile name.
        /// </summary>
        /// <param name="profileName">
        /// The profile name.
        /// </param>
        /// <param name="profileShape">
        /// The profile Shape.
        /// </param>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        /// <param name="points">
        /// The points.
        /// </param>
        /// <param name="material">
        /// The material.
        /// </param>
        /// <returns>
        /// Structural.ModelData.CrossSection.
        /// </returns>
        private CrossSection GetTortetraCrossSection(string profileName, ProfileShape profileShape, IEnumerable<ModelDataParameter> parameters, List<Point> points, Material material)
        {
            // The key is built like the Tekla-direction key. For example, profile "IPE200" with
            // material "S235" gives "ipe200#S235", and a cached entry returns its section without
            // any further lookup.
            var id = profileName.ToLowerInvariant() + "#" + material.Name;
            if (this.SectionMapping.ContainsKey(id))
            {
                return this.SectionMapping[id].CrossSection;
            }

            // Steel here is decided from the material type through MaterialMapper, while LoadAll
            // below checks material.IsSteel(); the two checks are evaluated separately.
            bool isSteel = MaterialMapper.GetMaterialType(material.Type) == Structural.DataExchange.Enums.MaterialType.Steel;
            // The numeric id is one more than the cache count, so with three cached entries the
            // new section is 4 and is named CS_4. Either factory may instead return a section
            // already held by an identical entry, and the assignments below then modify that
            // shared object.
            var cs = isSteel ? this.CreateCrossSectionForSteel(profileName, profileShape, this.SectionMapping.Count + 1) : this.CreateCrossSectionForNonSteel(profileName, profileShape, this.SectionMapping.Count + 1, material.Type);
            if (cs != null)
            {
                // The Material parameter is added only when it is absent, which prevents a
                // duplicate-key add when an existing section is reused.
                if (!cs.Parameters.ContainsKey("Material"))
                {
                    cs.Parameters.Add("Material", material);
                }

                // Points are copied into a new ArrayList because PolygonPoints is non-generic.
                // Later changes to the caller's list do not reach the section.
                var pointCol = new ArrayList();
                points.ForEach(x => pointCol.Add(x));
                cs.PolygonPoints = pointCol;
                // Catalog name and id are taken from the section as created. The steel lookup
                // below may then overwrite the FEM name, catalog id and profile shape.
                cs.FEMCatalog = cs.GetCatalog();
                cs.FEMCatalogId = cs.GetCatalogId();

                // The parameters are materialised once, so the same list feeds the parameter
                // lookup and is stored for later rebuilds by UpdateTeklaSection.
                var paramList = parameters.ToList();
                CrossSectionMapping selectedMapping = null;
                List<CrossSectionMapping> possibleMapping = new List<CrossSectionMapping>();
                var mapParameters = new List<ParameterMap>();
                // Steel profiles go through the name-based database lookup. Other materials get
                // parameter mappings instead, which leaves possibleMapping empty.
                if (isSteel)
                {
                    selectedMapping = this.GetTortetraSteelSectionMapping(profileName, cs, out possibleMapping);
                }
                else
                {
                    mapParameters = this.ParameterDatabase.GetTortetraMappedParameters(cs, paramList);
                }

                // Unlike the other direction, LoadAll also requires a known profile shape.
                // IsGeneralSection may read the backup file here on first use.
                this.SectionMapping.Add(id, new ToTortetraCrossSectionModel
                                                {
                                                    TeklaSectionName = profileName,
                                                    Material = material,
                                                    TortetraSectionName = cs.FEMSectionName,
                                                    CrossSection = cs,
                                                    SelectedMapping = selectedMapping,
                                                    Mappings = selectedMapping != null ? new List<CrossSectionMapping> { selectedMapping } : possibleMapping,
                                                    LoadAll = (possibleMapping == null || !possibleMapping.Any()) && cs.ProfileShape != ProfileShape.NULL && material.IsSteel(),
                                                    ParameterMappings = mapParameters,
                                                    IsGeneralSection = this.IsGeneralSection(cs),
                                                    TeklaSectionParameters = paramList
                                                });
            }

            return cs;
        }

        /// <summary>
        /// Get Tortetra cross-section corresponding to steel tekla profile name.
        /// </summary>
        /// <param name="profileName">
        /// The profile name.
        /// </param>
        /// <param name="cs">
        /// The CrossSection.
        /// </param>
        /// <param name="possibleMapping">
        /// The possible Mapping.
        /// </param>
        /// <returns>
        /// Selected cross-section mapping.
        /// </returns>
        private CrossSectionMapping GetTortetraSteelSectionMapping(string profileName, CrossSection cs, out List<CrossSectionMapping> possibleMapping)
        {
            // Mirror of the Tekla-direction lookup: the Tekla profile name leads to a mapping, and
            // that mapping's Sept name leads to the Tortetra steel section entry.
            var teklaMappingDictionary = this.CrossSectionDatabase.GetTeklaDictionary();
            var tortetraSteelSectionDictionary = this.CrossSectionDatabase.GetTortetraSections();
            var tempMapping = teklaMappingDictionary.ContainsKey(profileName.ToLowerInvariant()) ? teklaMappingDictionary[profileName.ToLowerInvariant()] : null;
            if (tempMapping != null)
            {
                var key = tempMapping.SeptSectionName.ToLowerInvariant();
                tempMapping = tortetraSteelSectionDictionary.ContainsKey(key) ? tortetraSteelSectionDictionary[key] : null;
            }

            if (tempMapping != null)
            {
                // A mapping without a positive catalog id is dropped. Otherwise the section takes
                // the mapped FEM name and catalog id.
                if (tempMapping.SeptCatalogId > 0)
                {
                    cs.FEMSectionName = tempMapping.SeptSectionName;
                    cs.FEMCatalogId = tempMapping.SeptCatalogId;
                }
                else
                {
                    tempMapping = null;
                }
            }

            // Without a direct mapping, candidates come from the identifying search in the ExToSc
            // direction.
            possibleMapping = tempMapping != null ? new List<CrossSectionMapping>() { tempMapping } : this.GetPossibleMappings(profileName, ActionType.ExToSc);

            // As in the other direction, only a lone candidate that properly matches the profile
            // name is selected. A candidate promoted this way changes only the profile shape
            // below, not the FEM name or catalog id.
            if (possibleMapping.Count == 1 && MappingHelpers.IsProperMatch(profileName, possibleMapping[0].SeptSectionName))
            {
                tempMapping = possibleMapping.First();
            }

            // The chosen catalog id sets the profile shape, replacing the shape passed in from
            // Tekla.
            if (tempMapping != null)
            {
                // set cross section shape as per mapping parameter
                cs.ProfileShape = tempMapping.SeptCatalogId.GetProfileShapeFromSteelCatalogId();
            }

            return tempMapping;
        }

        private List<CrossSectionMapping> GetPossibleMappings(string profileName, ActionType actionType)
        {
            // Both directions share this search; the action type decides which side's names are
            // matched.
            return MappingHelpers.IdentifyingCrossSection(profileName, this.CrossSectionDatabase, actionType);
        }

        /// <summary>
        /// Create default cross section.
        /// </summary>
        /// <param name="profileName">
        /// The profile name.
        /// </param>
        /// <param name="profileShape">
        /// The profile Shape.
        /// </param>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The cross section.
        /// </returns>
        private CrossSection CreateCrossSectionForSteel(string profileName, ProfileShape profileShape, int id)
        {
            // Steel sections use the Tekla profile name for all three names, so the FEM name
            // equals the profile until a mapping replaces it.
            var cs = new CrossSection(id, $"CS_{id}")
                         {
                             BIMFamilyName = profileName,
                             BIMSectionName = profileName,
                             FEMSectionName = profileName,
                             ProfileShape = profileShape
                         };

            // Values are copied to a list before searching. The first identical cached section is
            // returned and the new one is dropped, which leaves its id unused.
            return this.SectionMapping.Values.ToList()
                .FirstOrDefault(x => this.IsCrossSectionsIdentical(x.CrossSection, cs))?.CrossSection ?? cs;
        }

        /// <summary>
        /// Create default cross section.
        /// </summary>
        /// <param name="profileName">
        ///     The profile name.
        /// </param>
        /// <param name="profileShape">
        ///     The profile Shape.
        /// </param>
        /// <param name="id">
        ///     The id.
        /// </param>
        /// <param name="materialType">
        /// The material Type.
        /// </param>
        /// <returns>
        ///     The <see cref="CrossSection" />.
        /// </returns>
        private CrossSection CreateCrossSectionForNonSteel(string profileName, ProfileShape profileShape, int id, string materialType)
        {
            // Non-steel sections get a generic FEM name: the material type, a space, and the
            // shape's own name. Different profiles with the same type and shape therefore share a
            // FEM name.
            var cs = new CrossSection(id, $"CS_{id}")
                         {
                             BIMFamilyName = profileName,
                             BIMSectionName = profileName,
                             FEMSectionName = $"{materialType} {profileShape.OwnName()}",
                             ProfileShape = profileShape
                         };

            return this.SectionMapping.Values.ToList()
                .FirstOrDefault(x => this.IsCrossSectionsIdentical(x.CrossSection, cs))?.CrossSection ?? cs;
        }

        private bool IsCrossSectionsIdentical(CrossSection existingCrossSection, CrossSection cs)
        {
            // The names are compared with case-sensitive String.Equals, and both sections must
            // carry a material with equal names. A null existing section gives false, and
            // short-circuiting stops before it is dereferenced.
            var result = existingCrossSection != null && existingCrossSection.BIMFamilyName.Equals(cs.BIMFamilyName) && existingCrossSection.BIMSectionName.Equals(cs.BIMSectionName) && existingCrossSection.FEMSectionName.Equals(cs.FEMSectionName)
                         && existingCrossSection.Material != null && cs.Material != null && existingCrossSection.Material.Name.Equals(cs.Material.Name);

            // Only the new section's ModelDataParameter entries are compared, so extra parameters
            // on the existing section do not change the result. Once result is false, the && skips
            // further lookups.
            foreach (DictionaryEntry entry in cs.Parameters)
            {
                var parameter = entry.Value as ModelDataParameter;
                if (parameter != null)
                {
                    result = result && existingCrossSection.Parameters[parameter.Name].ParameterValue.Equals(parameter.ParameterValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Check whether selected cross-section is in General database or not
        /// </summary>
        /// <param name="crossSection">
        /// Cross section object
        /// </param>
        /// <returns>
        /// True if section is general section
        /// </returns>
        private bool IsGeneralSection(CrossSection crossSection)
        {
            // The backup folder sits under the current model path. The path is built on every
            // call, even when the data is already loaded.
            var tempPath = Path.Combine(this.TeklaCore.GetCurrentModelPath(), Resources.Tortetra_Engineer);
            // Loading is lazy. If deserialization yields null, the next call tries again.
            if (this._backupData == null)
            {
                this._backupData = Serializer.DeSerialize<SynchronizationData>(Path.Combine(tempPath, "tortetra.backup"), this.StatusReporter);
            }

            // A section without a profile shape counts as general whatever the backup says.
            if (crossSection.ProfileShape == ProfileShape.NULL)
            {
                return true;
            }

            // The backup entry is matched by exact BIM section name. Missing backup data, a
            // missing list or a missing entry all give false.
            var section = this._backupData?.CrossSectionList?.FirstOrDefault(x => x.TeklaSection.Equals(crossSection.BIMSectionName));
            return section != null && section.IsGeneral;
        }
    }
}
