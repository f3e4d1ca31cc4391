/*
 * Holds the editable state of one cross-section mapping for a WPF view and shares it between the
 * two direction-specific subclasses, which supply the available profile shapes and the
 * parameter-mapping check. Initialize must run after CrossSection, Mappings and both section names
 * are set: it stores the provider and the full mapping list, builds two filtered views and may
 * pick the shape. Afterwards, changing the profile shape clears the selected mapping and then
 * either refreshes the catalog view in use or renames the section and rebuilds ParameterMappings.
 * Selecting a mapping writes this model's section name into it, and validity is reported through
 * IDataErrorInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Interfaces;
using ActionType = Ralnelix.Structural.DataExchange.Enums.ActionType;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Mapper.Model
{
    using Resources = Ralnelix.Tek.Resources.Resources;

    public abstract class CrossSectionModel : BindableBase, IDataErrorInfo
    {
        private CrossSectionMapping _selectedMapping;
        private bool _isNumericalSection;
        private bool _isGeneralSection;
        /// <summary>
        /// When true, steel shapes come from every mapping given to Initialize instead of from
        /// Mappings, and shape changes refresh AllMappings instead of FilteredMappingView.
        /// </summary>
        private bool _loadAll;
        /// <summary>
        /// Filled from the dictionary values in Initialize and used as the source of AllMappings.
        /// </summary>
        private List<CrossSectionMapping> _allCrossSections;
        private string _teklaSectionName;
        private string _tortetraSectionName;
        private List<ParameterMap> _parameterMappings;
        /// <summary>
        /// Set by Initialize and used by GetConcreteProfileShapes in every direction except
        /// ToTortetra.
        /// </summary>
        private ProfileShape[] _parametericProfileShapes;

        /// <summary>
        /// Assigned in Initialize; subclasses resolve services from it, so validation that depends
        /// on it needs Initialize to have run first.
        /// </summary>
        protected IComponentProvider ComponentProvider;

        public string TeklaSectionName
        {
            get { return _teklaSectionName; }
            set
            {
                _teklaSectionName = value;
                RaisePropertyChanged(() => TeklaSectionName);
            }
        }

        public string TortetraSectionName
        {
            get { return _tortetraSectionName; }
            set
            {
                _tortetraSectionName = value;
                RaisePropertyChanged(() => TortetraSectionName);
            }
        }

        public bool IsNumericalSection
        {
            get { return _isNumericalSection; }
            set
            {
                if (_isNumericalSection == value)
                {
                    return;
                }

                _isNumericalSection = value;
                RaisePropertyChanged(() => IsNumericalSection);
                RaisePropertyChanged(() => IsParameterMappingValid);

                // The two flags exclude each other: turning this one on turns IsGeneralSection
                // off, while turning it off leaves the other unchanged.
                if (_isNumericalSection)
                {
                    IsGeneralSection = false;
                }
            }
        }

        public bool IsGeneralSection
        {
            get { return _isGeneralSection; }
            set
            {
                if (_isGeneralSection == value)
                {
                    return;
                }

                _isGeneralSection = value;
                RaisePropertyChanged(() => IsGeneralSection);
                RaisePropertyChanged(() => IsParameterMappingValid);

                if (_isGeneralSection)
                {
                    IsNumericalSection = false;
                }
            }
        }

        public CrossSectionMapping SelectedMapping
        {
            get { return _selectedMapping; }
            set
            {
                // A non-null mapping is stamped with this model's section name by UpdateProperties
                // before the change is announced; IsMapped is re-raised because subclasses derive
                // it from the selection.
                _selectedMapping = value;
                UpdateProperties(value);
                RaisePropertyChanged(() => IsMapped);
                RaisePropertyChanged(() => SelectedMapping);
            }
        }

        public bool LoadAll
        {
            get { return _loadAll; }
            set
            {
                _loadAll = value;
                RaisePropertyChanged(() => LoadAll);
                // ProfileShapes is re-raised because the steel shape list is drawn from a
                // different source depending on this flag.
                RaisePropertyChanged(() => ProfileShapes);
            }
        }

        public ProfileShape SelectedProfileShape
        {
            // Reads and writes CrossSection's own shape, so CrossSection must be set before this
            // property is used.
            get { return CrossSection.ProfileShape; }
            set
            {
                if (CrossSection.ProfileShape == value)
                {
                    return;
                }

                CrossSection.ProfileShape = value;
                // A mapping chosen for the old shape no longer passes Filter, so the selection is
                // dropped; because the value is null, UpdateProperties changes nothing.
                SelectedMapping = null;
                RaisePropertyChanged(() => SelectedProfileShape);
                // Runs after the shape is stored, since Filter and the renaming both read
                // SelectedProfileShape.
                RefreshForProfileShapeChange();
                RaisePropertyChanged(() => IsParameterMappingValid);
            }
        }

        public List<ParameterMap> ParameterMappings
        {
            get { return _parameterMappings; }
            set
            {
                _parameterMappings = value;
                RaisePropertyChanged(() => ParameterMappings);
            }
        }

        public Material Material { get; set; }
        public ActionType ActionType { get; protected set; }
        public CrossSection CrossSection { get; set; }
        public List<CrossSectionMapping> Mappings { get; set; }
        public string MaterialType { get { return Material.Type; } }
        /// <summary>
        /// In the base class any steel material counts as a rolled catalog section;
        /// ToTeklaCrossSectionModel overrides this rule.
        /// </summary>
        public virtual bool IsRolledCatalog { get { return CrossSection.Material != null && MaterialTypeConverter.IsSteel(CrossSection.Material); } }
        /// <summary>
        /// Both computed properties are evaluated again on every read, with no caching.
        /// </summary>
        public ProfileShape[] ProfileShapes { get { return GetProfileShapes(); } }
        public bool IsParameterMappingValid { get { return VerifyParameterMapping(); } }
        public List<ModelDataParameter> TeklaSectionParameters { get; set; }
        public virtual bool IsMapped { get { return true; } }
        public ICollectionView FilteredMappingView { get; set; }
        public ICollectionView AllMappings { get; set; }

        public string Error
        {
            get { return IsRolledCatalog ? Resources.Crosssection_Mapping_Validation_Error : Resources.Parameter_Mapping_Validation_Error; }
        }

        public string this[string columnName]
        {
            get
            {
                var message = IsRolledCatalog ? Resources.Crosssection_Mapping_Validation_Error : Resources.Parameter_Mapping_Validation_Error;

                // Only the shape column has its own rule, that the shape be one of the current
                // ProfileShapes; every other column reports the message while IsMapped is false.
                if (columnName == "SelectedProfileShape")
                {
                    return !ProfileShapes.Contains(SelectedProfileShape) ? message : null;
                }

                return IsMapped ? null : message;
            }
        }

        protected virtual void UpdateProperties(CrossSectionMapping value)
        {
            if (value == null)
            {
                return;
            }

            // The name is overwritten only when it is empty or differs ignoring case, so a
            // SeptSectionName of "ipe200" against "IPE200" is left alone and keeps its
            // MappingSource.
            if (ActionType == ActionType.ToTekla && (string.IsNullOrEmpty(value.SeptSectionName) || !value.SeptSectionName.Equals(TortetraSectionName, StringComparison.OrdinalIgnoreCase)))
            {
                value.SeptSectionName = TortetraSectionName;
                value.MappingSource = MappingSource.User;
            }

            if (ActionType == ActionType.ToTortetra && (string.IsNullOrEmpty(value.TeklaSectionName) || !value.TeklaSectionName.Equals(TeklaSectionName, StringComparison.OrdinalIgnoreCase)))
            {
                value.TeklaSectionName = TeklaSectionName;
                value.MappingSource = MappingSource.User;
            }
        }

        public void Initialize(IDictionary<string, CrossSectionMapping> dictionary, IComponentProvider componentProvider)
        {
            // Passes no parametric shapes.
            Initialize(dictionary, null, componentProvider);
        }

        public void Initialize(IDictionary<string, CrossSectionMapping> dictionary, ProfileShape[] parametericProfileShapes, IComponentProvider componentProvider)
        {
            ComponentProvider = componentProvider;
            // ToList copies the values, so later changes to the dictionary are not seen by
            // AllMappings.
            _allCrossSections = dictionary.Values.ToList();
            _parametericProfileShapes = parametericProfileShapes;
            AllMappings = new CollectionView(_allCrossSections) { Filter = Filter };
            // Picks the shape automatically when exactly one is available; writing CrossSection
            // directly skips the SelectedProfileShape setter, so nothing is cleared or renamed
            // here.
            CrossSection.ProfileShape = ProfileShapes.Length == 1 ? ProfileShapes.FirstOrDefault() : CrossSection.ProfileShape;
            AllMappings.Refresh();
            // The default view of Mappings is shared by every binding to that list, so this filter
            // applies to all of them.
            FilteredMappingView = CollectionViewSource.GetDefaultView(Mappings);
            FilteredMappingView.Filter = Filter;

            // Names containing "Unknown" or "Timber" (a case-sensitive substring match) are
            // replaced by the generated material-and-shape name.
            if (TeklaSectionName.Contains("Unknown") || TortetraSectionName.Contains("Unknown") || TeklaSectionName.Contains("Timber") || TortetraSectionName.Contains("Timber"))
            {
                UpdateSectionNameForNonSteel();
            }
        }

        /// <summary>
        /// Re-announces the derived states so bindings re-read them after outside changes to the
        /// section or the mappings.
        /// </summary>
        public void RefreshProperties()
        {
            RaisePropertyChanged(() => IsMapped);
            RaisePropertyChanged(() => IsParameterMappingValid);
            RaisePropertyChanged(() => SelectedMapping);
        }

        private void RefreshForProfileShapeChange()
        {
            if (IsRolledCatalog)
            {
                // A rolled section only needs the list in use re-filtered for the new shape.
                if (_loadAll)
                {
                    AllMappings.Refresh();
                    return;
                }

                FilteredMappingView.Refresh();
                return;
            }

            // A non-rolled section gets a name built from the new shape and a fresh parameter list
            // for it.
            UpdateSectionNameForNonSteel();
            ParameterMappings = CrossSectionParameterConverters.GetParametersToMap(CrossSection);
        }

        protected virtual void UpdateSectionNameForNonSteel()
        {
            if (IsRolledCatalog)
            {
                return;
            }

            if (ActionType == ActionType.ToTekla)
            {
                // For example, a MaterialType of "Concrete" gives "Concrete " followed by the
                // shape's OwnName; only the name on the ActionType's side changes.
                TeklaSectionName = string.Format("{0} {1}", MaterialType, SelectedProfileShape.OwnName());
            }
            else
            {
                TortetraSectionName = string.Format("{0} {1}", MaterialType, SelectedProfileShape.OwnName());
            }
        }

        private bool Filter(object o)
        {
            var catalogItem = o as CrossSectionMapping;

            // Keeps mappings with a positive SeptCatalogId whose catalog id resolves to the
            // selected shape; anything else, including non-mapping items, is hidden.
            return catalogItem != null && catalogItem.SeptCatalogId > 0 && catalogItem.SeptCatalogId.GetProfileShapeFromSteelCatalogId() == SelectedProfileShape;
        }

        protected ProfileShape[] GetSteelProfileShapes()
        {
            // Collects each distinct shape once, dropping Unknown and any value that fails
            // IsDefined.
            return (_loadAll ? _allCrossSections : Mappings).Select(x => x.SeptCatalogId.GetProfileShapeFromSteelCatalogId()).Distinct().Where(x => x != ProfileShape.Unknown && x.IsDefined()).ToArray();
        }

        protected ProfileShape[] GetConcreteProfileShapes()
        {
            // ToTortetra offers the shapes the section supports; the other direction offers the
            // array given to Initialize; Unknown is removed from either.
            return (ActionType == ActionType.ToTortetra ? CrossSection.GetSupportedConcreteProfileShapes() : _parametericProfileShapes).Where(x => x != ProfileShape.Unknown).ToArray();
        }

        protected abstract ProfileShape[] GetProfileShapes();
        protected abstract bool VerifyParameterMapping();
    }
}
