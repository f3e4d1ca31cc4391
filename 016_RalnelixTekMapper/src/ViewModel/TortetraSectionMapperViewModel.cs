/*
 * View model for mapping structural cross sections to Tekla sections. The constructor groups the
 * input models by catalog: rows from the steel catalog string are grouped by FEM section name, and
 * rows from parameter-map catalogs are grouped by catalog id. Each group appears as one row, while
 * rows from other catalogs appear one by one. The parameter dialog builds a Tekla profile name
 * from a template and writes it to a whole parameterized group. Saving first copies representative
 * results to the groups. It then stops if any model is still unmapped, and otherwise writes Tekla
 * names to the cross sections and can store user mappings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Mapper.Model;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    public class TortetraSectionMapperViewModel : SectionMapperViewModelBase<TortetraSectionMapperViewModel>
    {
        #region Array Declarations

        /// <summary>
        /// Turns the sort column id passed to OnSort into a property name. An id not listed here
        /// throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, string> _columnNames = new Dictionary<string, string>()
        {
            {"1", "TortetraSectionName"},
            {"2", "MaterialType"},
            {"3", "SelectedProfileShape"},
            {"4", "TeklaSectionName"},
            {"5", "LoadAll"}
        };

        #endregion

        #region Fields

        /// <summary>
        /// Filled by GroupedModels: visible representative to its full group. Read by
        /// OnMapParameters and CopyMappings.
        /// </summary>
        private Dictionary<CrossSectionModel, List<CrossSectionModel>> _parameterizedSections;

        private Dictionary<CrossSectionModel, List<CrossSectionModel>> _steelSections;

        #endregion

        #region Constructor

        /// <summary>
        /// The order of these steps matters. MapModels must be set before GroupedModels reads it
        /// and creates both dictionaries. The command and the filter depend on the view that
        /// GroupedModels feeds, and the initial sort puts rows in IsMapped order.
        /// </summary>
        public TortetraSectionMapperViewModel(List<CrossSectionModel> mapModels, IComponentProvider componentProvider) : base(componentProvider)
        {
            TeklaCore = componentProvider.Resolve<ITeklaCore>();
            CrossSectionDatabase = componentProvider.Resolve<ICrossSectionDatabase>();
            MapModels = mapModels;
            CrossSectionsView = CollectionViewSource.GetDefaultView(GroupedModels());
            MapParametersCommand = new DelegateCommand<CrossSectionModel>(OnMapParameters, true);
            LoadCollections();
            CrossSectionsView.Filter = ShowAllFilter;
            Sort(CrossSectionsView, "IsMapped");
        }

        #endregion

        #region Properties

        public ICollectionView CrossSectionsView { get; set; }
        public override string Title => Resources.Resources.TORTETRA_Section_Mapping_Title;
        public ICrossSectionDatabase CrossSectionDatabase { get; set; }
        public ITeklaCore TeklaCore { get; set; }
        public List<CrossSectionModel> MapModels { get; set; }
        public ICommand MapParametersCommand { get; }
        private bool _showAll = true;

        #endregion

        #region Methods

        /// <summary>
        /// If every model is mapped and profiled, the dialog is skipped. The save runs at once,
        /// without storing user mappings.
        /// </summary>
        public override bool ShouldShowMapperView()
        {
            if (MapModels.Any(x => !x.IsMapped || x.CrossSection.ProfileShape == ProfileShape.Not_Profiled))
                return true;
            OnSave(false);
            return false;
        }

        public bool ShowAll
        {
            get { return _showAll; }
            set
            {
                _showAll = value;
                RaisePropertyChanged(() => ShowAll);
                // Refresh re-runs ShowAllFilter so the new value takes effect on the rows.
                CrossSectionsView.Refresh();
            }
        }

        protected override void OnSave(bool saveUserMappings = true)
        {
            // This runs first so group members inherit their representative's mapping before the
            // IsMapped check. If any model is still unmapped, the save stops without raising
            // Saved.
            CopyMappings(_parameterizedSections, _steelSections);

            if (MapModels.Any(x => !x.IsMapped))
                return;
            foreach (var mapModel in MapModels)
            {
                var crossSection = mapModel.CrossSection;
                if (mapModel.SelectedMapping != null)
                {
                    crossSection.BIMSectionName = mapModel.SelectedMapping.TeklaSectionName;
                    // A catalog id of zero or less is replaced with the id derived from the
                    // section's profile shape.
                    if (mapModel.SelectedMapping.SeptCatalogId <= 0)
                        mapModel.SelectedMapping.SeptCatalogId = crossSection.ProfileShape.GetSteelCatalogId();
                    mapModel.SelectedMapping.SeptCatalogName = crossSection.FEMCatalog;
                }
                else
                    crossSection.BIMSectionName = mapModel.TeklaSectionName;
                LogMappingStatus(Resources.Resources.TORTETRA_Section_Map_Log, mapModel.TortetraSectionName, crossSection.BIMSectionName);
            }

            if (saveUserMappings)
            {
                // This keeps only user mappings whose catalog is the steel catalog string. When
                // several share a SeptSectionName, the last one wins. For example, two user
                // mappings both named for one section store only the later one.
                var userMaped = MapModels.Where(x => x.SelectedMapping != null && x.SelectedMapping.MappingSource == MappingSource.UserMapping && x.SelectedMapping.SeptCatalogName.Equals("EP_CssLib.EP_ProfLib_Rolled.1"))
                                                .Select(x => x.SelectedMapping).GroupBy(x => x.SeptSectionName).ToDictionary(x => x.Key, x => x.Last()).Values.ToList();
                CrossSectionDatabase.SaveUserMappings(userMaped);
            }
            RaiseSaved();
        }

        protected override void OnCancel()
        {
            RaiseCancelled();
        }

        protected override void OnSort(string columnId)
        {
            Sort(CrossSectionsView, _columnNames[columnId]);
        }

        private void LoadCollections()
        {
            var teklaProfileShapes = CrossSectionDatabase.GetTeklaParametericProfiles()
                        .Select(x => x.ProfileShape).Distinct().ToArray();
            // Each model receives the full Tekla section list and the distinct shapes of Tekla
            // parametric profiles as its choices.
            MapModels.ForEach(x => x.Initialize(CrossSectionDatabase.GetTeklaSections(), teklaProfileShapes, ComponentProvider));
        }

        private void OnMapParameters(CrossSectionModel model)
        {
            // The selected shape must be one of the model's offered shapes. Otherwise a warning is
            // shown and no dialog opens.
            if (!model.ProfileShapes.Contains(model.SelectedProfileShape))
            {
                DialogService.ShowWarning(Resources.Resources.Profile_Shape_Selection_Error);
                return;
            }

            var result = ParameterMappingViewModel.MapParameters(ComponentProvider, model);
            // Changes apply only if the dialog returns a confirmed result with a chosen profile.
            // RefreshProperties below still runs on every path past the shape check.
            if (result != null && result.Result && result.SelectedTeklaParametericProfile != null)
            {
                // A representative updates its whole group. A row that is not a key updates only
                // itself.
                var sections = _parameterizedSections.ContainsKey(model) ? _parameterizedSections[model] : new List<CrossSectionModel> { model };
                var teklaParameterizedSection = result.SelectedTeklaParametericProfile;
                var parameterMaps = result.MapModels.Select(x => new ParameterMap(x.CrossSectionParameter, x.SelectedParameter.Name,
                    x.SelectedParameter.ParameterValue.ToString().ParseDoubleString())).ToList();
                foreach (var section in sections)
                {
                    var dataSectionParameters = section.CrossSection.Parameters.Values.Cast<ModelDataParameter>().ToList();
                    // Brackets and spaces are stripped from the template, so "[h] * [b]" becomes
                    // "h*b".
                    var sectionName = teklaParameterizedSection.ParameterString.Replace("[", "").Replace("]", "").Replace(" ", "");
                    var sectionParameters = teklaParameterizedSection.Parameters.ToDictionary(x => x.Name, x => x.ParameterValue);
                    // Walks the profile's parameters from last to first. It takes the mapping row
                    // at the same index and replaces that parameter's name in the template with a
                    // number. For example, with h=300 and b=150, "h*b" becomes "300*150", and the
                    // profile prefix is then put in front.
                    for (var i = sectionParameters.Count - 1; i >= 0; i--)
                    {
                        var selectedParameter = result.MapModels[i].SelectedParameter;
                        var param = dataSectionParameters.FirstOrDefault(x => x.Name.Equals(selectedParameter.Name));
                        // The section's own parameter of the selected name is used when present,
                        // otherwise the dialog's value. Only a value taken from the section goes
                        // through ToTeklaLength.
                        var value = ((param == null ? null : param.ParameterValue.ToString()) ?? selectedParameter.ParameterValue.ToString()).ParseDoubleString();
                        var sectionValue = param == null ? value : value.ToTeklaLength();
                        sectionName = sectionName.Replace(sectionParameters.ElementAt(i).Key, sectionValue.ToString(CultureInfo.InvariantCulture));
                    }
                    section.TeklaSectionName = teklaParameterizedSection.ProfilePrefix + sectionName;
                    section.ParameterMappings = parameterMaps;
                    section.CrossSection.ProfileShape = model.SelectedProfileShape;
                }
            }
            model.RefreshProperties();
        }

        private IEnumerable<CrossSectionModel> GroupedModels()
        {
            var groups = MapModels.GroupBy(x => x.CrossSection.FEMCatalog);
            _parameterizedSections = new Dictionary<CrossSectionModel, List<CrossSectionModel>>();
            _steelSections = new Dictionary<CrossSectionModel, List<CrossSectionModel>>();
            var collection = new List<CrossSectionModel>();
            foreach (var group in groups)
            {
                // Rows in the steel catalog string group by FEM section name. Rows from
                // parameter-map catalogs, judged by the group's first row, group by catalog id.
                // All other rows stay ungrouped.
                if (group.Key.Equals("EP_CssLib.EP_ProfLib_Rolled.1"))
                {
                    var steelSections = group.GroupBy(x => x.CrossSection.FEMSectionName);
                    foreach (var steelSection in steelSections)
                        AddToCollections(steelSection.ToList(), collection, _steelSections);
                }
                else if (group.First().CrossSection.IsParameterMapCatalog())
                {
                    var parameterizedSections = group.GroupBy(x => x.CrossSection.FEMCatalogId);
                    foreach (var sections in parameterizedSections)
                        AddToCollections(sections.ToList(), collection, _parameterizedSections);
                }
                else
                    group.ToList().ForEach(x => collection.Add(x));
            }

            return collection;
        }

        /// <summary>
        /// When ShowAll is off, only unmapped CrossSectionModel rows pass, and any other object is
        /// hidden.
        /// </summary>
        private bool ShowAllFilter(object obj)
        {
            if (_showAll) return true;
            var mapModel = obj as CrossSectionModel;
            return mapModel != null && !mapModel.IsMapped;
        }

        #endregion
    }
}
