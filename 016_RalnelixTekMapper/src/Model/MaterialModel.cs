/*
 * Holds one material mapping choice for a WPF view in either transfer direction and reports its
 * validity through IDataErrorInfo. Changing either material type may drop a selected mapping whose
 * category no longer matches and turn on LoadAll. Selecting a mapping copies one of this model's
 * material names into it and marks it user-chosen, while clearing the selection empties the name
 * on the ActionType's side. ExportAsUnknown and SetSelectedMapping change the selection without
 * touching the mapping object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Mapper.Model
{
    using Resources = Ralnelix.Tek.Resources.Resources;

    public class MaterialModel : BindableBase, IDataErrorInfo
    {
        private MaterialMapping _selectedMapping;
        private MaterialType _tortetraMaterialType;
        private bool _exportAsUnknown;
        private bool _loadAll;
        private MaterialType _teklaMaterialType;

        /// <summary>
        /// Starts empty so RefreshSelectedMapping can query it before any matches are assigned.
        /// </summary>
        public List<MaterialMapping> PossibleMatches { get; set; } = new List<MaterialMapping>();
        public string TeklaMaterialName { get; set; }
        public string TortetraMaterialName { get; set; }
        public ActionType ActionType { get; set; }
        public string NationalCode { get; set; }
        public Material Material { get; set; }

        public bool IsUnknownMaterial
        {
            get
            {
                if (ActionType == ActionType.ToTortetra)
                {
                    // In the ToTortetra direction, choosing ExportAsUnknown stops an Unknown or
                    // Timber material from being reported as unknown.
                    return (TeklaMaterialType == MaterialType.Unknown || TeklaMaterialType == MaterialType.Timber) && !_exportAsUnknown;
                }
                return TortetraMaterialType == MaterialType.Unknown || TortetraMaterialType == MaterialType.Timber;
            }
        }

        public MaterialType TortetraMaterialType
        {
            get { return _tortetraMaterialType; }
            set
            {
                _tortetraMaterialType = value;
                RaisePropertyChanged(() => TortetraMaterialType);
                RefreshSelectedMapping();
            }
        }

        public MaterialType TeklaMaterialType
        {
            get { return _teklaMaterialType; }
            set
            {
                _teklaMaterialType = value;
                RaisePropertyChanged(() => TeklaMaterialType);
                RefreshSelectedMapping();
            }
        }

        public MaterialMapping SelectedMapping
        {
            get { return _selectedMapping; }
            set
            {
                _selectedMapping = value;
                // Goes through UpdateProperties, which may rewrite the mapping and then raises the
                // change notification.
                UpdateProperties(value);
            }
        }

        public bool ExportAsUnknown
        {
            get { return _exportAsUnknown; }
            set
            {
                _exportAsUnknown = value;
                // The backing field is cleared directly, bypassing UpdateProperties, so neither
                // material name is reset.
                _selectedMapping = null;
                RaisePropertyChanged(() => ExportAsUnknown);
                RaisePropertyChanged(() => SelectedMapping);
                RaisePropertyChanged(() => IsUnknownMaterial);
                RaisePropertyChanged(() => TortetraMaterialName);
                RaisePropertyChanged(() => TeklaMaterialName);
                RaisePropertyChanged(() => IsMapped);
            }
        }

        public string Error { get; } = Resources.Material_Mapping_Validation_Error;

        public bool IsMapped
        {
            get
            {
                // Only the ToTortetra direction accepts ExportAsUnknown in place of a selected
                // mapping.
                return ActionType == ActionType.ToTortetra ? SelectedMapping != null || ExportAsUnknown : SelectedMapping != null;
            }
        }

        public bool LoadAll
        {
            get { return _loadAll; }
            set
            {
                _loadAll = value;
                RaisePropertyChanged(() => LoadAll);
            }
        }

        public void SetSelectedMapping(MaterialMapping mapping)
        {
            // Sets the selection without UpdateProperties, so the mapping's material name and
            // MappingSource stay as they were.
            _selectedMapping = mapping;
            RaisePropertyChanged(() => SelectedMapping);
        }

        private void UpdateProperties(MaterialMapping value)
        {
            if (value == null)
            {
                // With no mapping, the name on the ActionType's side is cleared:
                // TortetraMaterialName for ToTortetra, TeklaMaterialName for ToTekla.
                if (ActionType == ActionType.ToTortetra)
                {
                    TortetraMaterialName = null;
                }
                if (ActionType == ActionType.ToTekla)
                {
                    TeklaMaterialName = null;
                }
            }
            else
            {
                // ToTekla also accepts Rebar here, whereas the ToTortetra branch below does not; a
                // Timber type never rewrites the mapping.
                if (ActionType == ActionType.ToTekla && (TortetraMaterialType == MaterialType.Concrete || TortetraMaterialType == MaterialType.Steel || TortetraMaterialType == MaterialType.Unknown || TortetraMaterialType == MaterialType.Rebar))
                {
                    value.SeptMaterial = TortetraMaterialName;
                    value.MappingSource = MappingSource.User;
                }

                if (ActionType == ActionType.ToTortetra && (TeklaMaterialType == MaterialType.Concrete || TeklaMaterialType == MaterialType.Steel || TeklaMaterialType == MaterialType.Unknown))
                {
                    value.TeklaMaterial = TeklaMaterialName;
                    value.MappingSource = MappingSource.User;
                }
            }

            RaisePropertyChanged(() => SelectedMapping);
        }

        private void RefreshSelectedMapping()
        {
            // The check uses TortetraMaterialType for ToTortetra and TeklaMaterialType otherwise.
            var materialType = ActionType == ActionType.ToTortetra ? TortetraMaterialType : TeklaMaterialType;

            if (SelectedMapping != null && materialType != SelectedMapping.MaterialCategory.GetMaterialType())
            {
                SelectedMapping = null;
                // LoadAll is switched on when any candidate belongs to a different material type
                // than the one now chosen.
                LoadAll = PossibleMatches.Any(x => materialType != x.MaterialCategory.GetMaterialType());
            }
        }

        public string this[string columnName]
        {
            get
            {
                if (ActionType == ActionType.ToTekla && columnName == "TeklaMaterialType")
                {
                    // A ToTekla mapping may only target Concrete, Steel or Rebar, while ToTortetra
                    // allows only Concrete or Steel; all other columns report the message while
                    // IsMapped is false.
                    return TeklaMaterialType == MaterialType.Concrete || TeklaMaterialType == MaterialType.Steel || TeklaMaterialType == MaterialType.Rebar ? null : Resources.Material_Mapping_Validation_Error;
                }

                if (ActionType == ActionType.ToTortetra && columnName == "TortetraMaterialType")
                {
                    return TortetraMaterialType == MaterialType.Concrete || TortetraMaterialType == MaterialType.Steel ? null : Resources.Material_Mapping_Validation_Error;
                }

                return IsMapped ? null : Resources.Material_Mapping_Validation_Error;
            }
        }
    }
}
