/*
 * Lets the user map Tekla cross sections to catalog sections and writes the results into each
 * model's CrossSection. The constructor splits MapModels into groups: steel models by
 * BIMSectionName, the rest by selected profile shape. It shows one representative per group in
 * CrossSectionsView and keeps the representative-to-group lists in two dictionaries.
 * OnMapParameters pushes edited parameters to every member of a non-steel group. OnSave calls
 * CopyMappings with both dictionaries and then fills each cross section's FEM name, catalog and
 * catalog id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Mapper.Model;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Mvvm;
using ProfileShape = Ralnelix.Structural.ModelData.Enums.ProfileShape;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    public class TeklaSectionMapperViewModel : SectionMapperViewModelBase<TeklaSectionMapperViewModel>
    {
        #region Private properties

        /// <summary>
        /// Non-steel representatives mapped to their group members. A model whose shape is
        /// NotAvailable is its own key, and its list holds only itself.
        /// </summary>
        private Dictionary<CrossSectionModel, List<CrossSectionModel>> _parameterizedSections;
        /// <summary>
        /// Steel representatives keyed to the models that share their BIMSectionName, as built in
        /// GroupedModels.
        /// </summary>
        private Dictionary<CrossSectionModel, List<CrossSectionModel>> _steelSections;
        /// <summary>
        /// Starts true, so every row is visible until the user narrows the view to unmapped
        /// sections.
        /// </summary>
        private bool _showAll = true;
        /// <summary>
        /// Turns the column ids passed to OnSort into the property names used as sort keys. An id
        /// outside "1" to "7" makes the indexer throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, string> _columnNames = new Dictionary<string, string>
        {
            {"1", "TeklaSectionName"},
            {"2", "MaterialType"},
            {"3", "SelectedProfileShape"},
            {"4", "TortetraSectionName"},
            {"5", "LoadAll"},
            {"6", "IsNumericalSection"},
            {"7", "IsGeneralSection"}
        };

        #endregion

        #region Public properties

        public ICollectionView CrossSectionsView { get; set; }
        public override string Title => Resources.Resources.Tekla_Section_Mapping_Title;
        public ICrossSectionDatabase CrossSectionDatabase { get; set;  }
        public List<CrossSectionModel> MapModels { get;  }
        public ICommand MapParametersCommand { get; }

        public override bool ShouldShowMapperView()
        {
            // The view is needed when any section is unmapped or is numerical or general.
            // Otherwise the mappings are saved at once, without storing user mappings, and false
            // is returned.
            if (MapModels.Any(x => !x.IsMapped || x.IsNumericalSection || x.IsGeneralSection))
            {
                return true;
            }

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
                // Refresh re-runs ShowAllFilter, which reads _showAll on every call.
                CrossSectionsView.Refresh();
            }
        }

        #endregion

        #region Ctor

        public TeklaSectionMapperViewModel(List<CrossSectionModel> mapModels, IComponentProvider componentProvider) : base(componentProvider)
        {
            CrossSectionDatabase = componentProvider.Resolve<ICrossSectionDatabase>();
            MapModels = mapModels;
            // GroupedModels fills both dictionaries that OnSave and OnMapParameters rely on, and
            // the view only ever holds the group representatives.
            CrossSectionsView = CollectionViewSource.GetDefaultView(GroupedModels());
            MapParametersCommand = new DelegateCommand<CrossSectionModel>(OnMapParameters);

            // Every model is initialized with the same section list from the database before the
            // filter and the sort by IsMapped are applied.
            LoadCollections();
            CrossSectionsView.Filter = ShowAllFilter;
            Sort(CrossSectionsView, "IsMapped");
        }

        #endregion

        #region Protected methods

        protected override void OnSave(bool saveUserMappings = true)
        {
            // Runs on every save, including the auto-save path, before the unmapped check can
            // return early.
            CopyMappings(_parameterizedSections, _steelSections);

            // If any model is still unmapped, nothing is written and Saved is not raised.
            if (MapModels.Any(x => !x.IsMapped)) return;

            foreach (var mapModel in MapModels)
            {
                var crossSection = mapModel.CrossSection;

                // Numerical sections, and general sections with no polygon points, fall back to
                // the "Numerical Sections" catalog with id 0. Only the general case reports a
                // warning.
                if (mapModel.IsNumericalSection ||
                    (mapModel.IsGeneralSection && mapModel.CrossSection.PolygonPoints.Count == 0))
                {
                    crossSection.FEMSectionName = "Numerical Sections";
                    crossSection.FEMCatalogId = 0;
                    crossSection.FEMCatalog = "Numerical Sections";

                    if (!mapModel.IsNumericalSection)
                    {
                        StatusReporter.ReportWarning(string.Format(Resources.Resources.Could_not_define_polygon_points_of_cross_section,
                            mapModel.CrossSection.BIMSectionName));
                    }
                }
                else if (mapModel.IsGeneralSection)
                {
                    // A general section that has polygon points keeps its BIM name and is placed
                    // in the general catalog with id 0.
                    crossSection.FEMSectionName = crossSection.BIMSectionName;
                    crossSection.FEMCatalogId = 0;
                    crossSection.FEMCatalog = "EP_CssLibGeneral.EP_ProfLib_General.1";
                }
                else
                {
                    // A model with no mapping of its own borrows the mapping of the first model
                    // with the same TeklaSectionName that has one. If there is none,
                    // TortetraSectionName is used.
                    var selectedMapping = mapModel.SelectedMapping ?? MapModels.FirstOrDefault(
                        x => x.TeklaSectionName.Equals(mapModel.TeklaSectionName) && x.SelectedMapping != null)?.SelectedMapping;

                    crossSection.FEMSectionName = (selectedMapping != null ? selectedMapping.SeptSectionName : mapModel.TortetraSectionName).Trim();
                    // The mapping's catalog id is used when there is a mapping; otherwise the
                    // converter derives one from the cross section.
                    crossSection.FEMCatalogId = selectedMapping?.SeptCatalogId ?? CrossSectionConverter.GetCatalogId(crossSection);
                    crossSection.FEMCatalog = CrossSectionConverter.GetCatalog(crossSection);

                    var profileShapeParamName = ProfileShapeConverters.GetProfileShapeParamName(crossSection.ProfileShape);

                    // Parameters is cast to Hashtable so its values can be searched by name for
                    // the profile-shape parameter.
                    var parameter = ((Hashtable)crossSection.Parameters).Values.Cast<ModelDataParameter>()
                        .FirstOrDefault(x => x.Name.Equals(profileShapeParamName));

                    // Steel sections store "name|id" under the profile-shape parameter. For
                    // example, FEMSectionName "HEA200" and Id 5 give "HEA200|5". An existing
                    // parameter is overwritten; otherwise one is added.
                    if (crossSection.Material.Type.Equals(MaterialType.Steel.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (parameter == null)
                        {
                            crossSection.Parameters.Add(profileShapeParamName,
                                $"{crossSection.FEMSectionName}|{crossSection.Id}");
                        }
                        else
                        {
                            parameter.ParameterValue =
                                $"{crossSection.FEMSectionName}|{crossSection.Id}";
                        }
                    }
                }

                LogMappingStatus(Resources.Resources.Tekla_Section_Map_Log, mapModel.TeklaSectionName,
                    mapModel.CrossSection.FEMSectionName);
            }

            // ShouldShowMapperView saves with false, so mappings are only stored when the user
            // saves from the view.
            if(saveUserMappings) SaveUserMappings();
            RaiseSaved();
        }

        protected override void OnCancel()
        {
            RaiseCancelled();
        }

        protected override void OnSort(string columnId)
        {
            // Column ids are looked up in _columnNames to get the property name to sort by.
            Sort(CrossSectionsView, _columnNames[columnId]);
        }

        #endregion

        #region Private methods

        private void LoadCollections()
        {
            var crossSectionMappings = CrossSectionDatabase.GetTortetraSections();
            
            MapModels.ForEach(x => x.Initialize(crossSectionMappings, ComponentProvider));
        }

        private void OnMapParameters(CrossSectionModel model)
        {
            // The chosen shape must be one of the model's offered ProfileShapes; otherwise a
            // warning is shown and nothing changes.
            if (!model.ProfileShapes.Contains(model.SelectedProfileShape))
            {
                DialogService.ShowWarning(Resources.Resources.Profile_Shape_Selection_Error);
                return;
            }

            // Edits are applied only when a handler is returned and its Result is true.
            var handler = ParameterMappingViewModel.MapParameters(ComponentProvider, model);

            if (handler != null && handler.Result)
            {
                // The model must be a key of _parameterizedSections, that is, a non-steel
                // representative. Every member of its group gets the same parameter edits.
                foreach (var parameterizedSection in _parameterizedSections[model])
                {
                    var crossSection = parameterizedSection.CrossSection;

                    var parameterMaps = CrossSectionParameterConverters.GetParametersToMap(crossSection);

                    handler.MapModels.ForEach(x =>
                    {
                        // The list is rebuilt for each mapped item, so a parameter added by an
                        // earlier item is found by later ones.
                        var tortetraParameters = ((Hashtable)crossSection.Parameters).Values.Cast<ModelDataParameter>().ToList();

                        var parameterMap =
                            parameterMaps.FirstOrDefault(p => p.TortetraParameter.Equals(x.CrossSectionParameter));

                        // Items whose parameter is not among this section's mappable parameters
                        // are skipped.
                        if (parameterMap == null) return;

                        var parameter = tortetraParameters.FirstOrDefault(p => p.Name.Equals(parameterMap.TortetraParameter));
                        var teklaParameter = parameterizedSection.TeklaSectionParameters.FirstOrDefault(p =>
                            p.Name.Equals(x.SelectedParameter.Name));
                        // A member's own Tekla parameter of the same name wins. The
                        // representative's selected value is used only when the member lacks it.
                        var teklaValue = teklaParameter == null ? x.SelectedParameter.ParameterValue : teklaParameter.ParameterValue;
                        var newValue = teklaValue.ToString().ParseDoubleString();

                        if (parameter != null)
                        {
                            // Long-type parameters keep the parsed number; all others go through
                            // ToTortetraLength.
                            parameter.ParameterValue = CrossSectionParameterConverters.IsLongTypeTortetraParameter(parameterMap.TortetraParameter)
                                ? newValue
                                : newValue.ToTortetraLength();
                        }
                        else
                        {
                            crossSection.Parameters.Add(parameterMap.TortetraParameter, CrossSectionParameterConverters.IsLongTypeTortetraParameter(parameterMap.TortetraParameter)
                                ? newValue
                                : newValue.ToTortetraLength());
                        }

                        // The choice is recorded on the representative's ParameterMappings using
                        // the selected parameter's value, not the member's.
                        var sectionParameterMap = 
                            model.ParameterMappings.FirstOrDefault(p => p.TortetraParameter.Equals(parameterMap.TortetraParameter));

                        if (sectionParameterMap != null)
                        {
                            sectionParameterMap.TeklaParameter = x.SelectedParameter.Name;
                            sectionParameterMap.Value = x.SelectedParameter.ParameterValue.ToString().ParseDoubleString();
                        }
                    });

                    // The new shape is set on every group member after its parameters are written.
                    crossSection.ProfileShape = model.SelectedProfileShape;
                }
            }

            // Runs even when the dialog was cancelled, so the row reflects the model's current
            // state.
            model.RefreshProperties();
        }

        
        private IEnumerable<CrossSectionModel> GroupedModels()
        {
            _parameterizedSections = new Dictionary<CrossSectionModel, List<CrossSectionModel>>();
            _steelSections = new Dictionary<CrossSectionModel, List<CrossSectionModel>>();
            var grouped = new List<CrossSectionModel>();

            // Group keys are the MaterialType strings. Only the key equal to MaterialType.Steel's
            // name is grouped by section name.
            var groupModels = MapModels.GroupBy(x => x.MaterialType);

            foreach (var groupModel in groupModels)
            {
                if (groupModel.Key.Equals(MaterialType.Steel.ToString()))
                {
                    var subGroupsModel = groupModel.GroupBy(x => x.CrossSection.BIMSectionName);

                    foreach (var innerGroup in subGroupsModel)
                    {
                        AddToCollections(innerGroup.ToList(), grouped, _steelSections);
                    }
                }
                else
                {
                    var subGroupsModel = groupModel.GroupBy(x => x.SelectedProfileShape);

                    foreach (var innerGroup in subGroupsModel)
                    {
                        // Models with no shape are never merged; each one becomes its own row and
                        // group.
                        if (innerGroup.Key == ProfileShape.NotAvailable)
                        {
                            innerGroup.ForEach(x =>
                            {
                                grouped.Add(x);
                                _parameterizedSections.Add(x, new List<CrossSectionModel>{x});
                            });
                        }
                        else
                        {
                            AddToCollections(innerGroup.ToList(), grouped, _parameterizedSections);
                        }
                    }
                }
            }

            return grouped;
        }

        #endregion

        #region Event handlers

        private bool ShowAllFilter(object obj)
        {
            // With ShowAll on, every item passes.
            if (_showAll) return true;

            var model = obj as CrossSectionModel;

            // Objects that are not CrossSectionModel are hidden, and mapped models are hidden too.
            return model != null && !model.IsMapped;
        }

        #endregion

        #region Save

        private void SaveUserMappings()
        {
            // Only user-sourced mappings whose section got a positive catalog id are kept, so
            // numerical and general sections (id 0) drop out. Duplicates by TeklaSectionName keep
            // the last in MapModels order. For example, two user mappings for one name leave only
            // the later one.
            var mappings = MapModels.Where(x =>
                    x.SelectedMapping != null && x.SelectedMapping.MappingSource == MappingSource.User &&
                    x.CrossSection.FEMCatalogId > 0).Select(x => x.SelectedMapping)
                .GroupBy(x => x.TeklaSectionName)
                .ToDictionary(x => x.Key, x => x.Last()).Values.ToList();
            
            CrossSectionDatabase.SaveUserMappings(mappings);
        }
        #endregion
    }
}
