/*
 * Lets a user match each incoming Tekla material to a material from the material database before
 * the exchange runs. The constructor resolves the database and builds the per-category choice
 * lists and the placeholder "unknown" materials. It then loads the incoming models, marking
 * unmapped ones as unknown when the exchange settings ask for it, and wraps them in a filtered,
 * sorted view. ShouldShowMapperView decides whether the dialog is needed and saves silently when
 * it is not. OnSave writes each chosen name and type into the model's Material and, on a user
 * save, stores the user-chosen mappings, with aluminium kept apart from the other types.
 */
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Mapper.Model;
using Ralnelix.Tek.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Material = Ralnelix.Structural.ModelData.Material;
using MaterialType = Ralnelix.Structural.DataExchange.Enums.MaterialType;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    public class TeklaMaterialMapperViewModel : MapperViewModelBase<TeklaMaterialMapperViewModel>
    {
        /// <summary>
        /// While true, ShowAllFilter passes every row; while false, only rows with no
        /// SelectedMapping are shown.
        /// </summary>
        bool _showAll = true;

        /// <summary>
        /// Created on first use by UnknownSteelMaterial and shared by every row that SetUnknown
        /// assigns to steel.
        /// </summary>
        Material _unknownSteelMaterial;

        Material _unknownConcreteMaterial;

        /// <summary>
        /// Turns the column ids sent by the view into the property names given to Sort; an id not
        /// in this table makes OnSort throw KeyNotFoundException.
        /// </summary>
        readonly Dictionary<string, string> _columnNames = new Dictionary<string, string>
        {
            { "1", "TeklaMaterialType" },
            { "2", "TeklaMaterialName" },
            { "3", "TortetraMaterialType" },
            { "4", "TortetraMaterialName" },
            { "5", "LoadAll" },
            { "6", "ExportAsUnknown" }
        };

        public TeklaMaterialMapperViewModel(List<MaterialModel> materialMappingTable, IComponentProvider componentProvider, ExchangeSettings exchangeSettings)
            : base(componentProvider)
        {
            MaterialDatabase = componentProvider.Resolve<IMaterialDatabase>();
            ExchangeSettings = exchangeSettings;
            // LoadCollections must run before LoadModelData, because it sets the placeholder Ids
            // that SetUnknown copies into rows during LoadModelData.
            LoadCollections(materialMappingTable);
            LoadModelData(materialMappingTable);
            // Materials is only assigned in LoadModelData, so the default view can only be taken
            // after that call.
            MaterialsCollection = CollectionViewSource.GetDefaultView(Materials);
            MaterialsCollection.Filter = ShowAllFilter;
            Sort(MaterialsCollection, "IsMapped");
        }

        public ICollectionView MaterialsCollection { get; set; }

        public override string Title => Resources.Resources.Tekla_Material_Mapping_Title;

        public ObservableCollection<MaterialModel> Materials { get; set; }

        public MaterialType[] MaterialTypes { get; set; }

        public ObservableCollection<MaterialMapping> AllMaterials { get; set; }

        public ObservableCollection<MaterialMapping> ConcreteMaterials { get; set; }

        public ObservableCollection<MaterialMapping> SteelMaterials { get; set; }

        public ObservableCollection<MaterialMapping> TimberMaterials { get; set; }

        public ObservableCollection<MaterialMapping> ReinforcementMaterials { get; set; }

        public bool ShowAll
        {
            get { return _showAll; }
            set
            {
                _showAll = value;
                RaisePropertyChanged(() => ShowAll);
                // Refresh runs ShowAllFilter again over every row, so the toggle takes effect at
                // once.
                MaterialsCollection.Refresh();
            }
        }

        public override bool ShouldShowMapperView()
        {
            // The dialog is needed only when there is at least one row and some row is unmapped;
            // otherwise the mapping is applied without storing user mappings.
            if (Materials.Any())
            {
                if (Materials.Any(x => !x.IsMapped))
                { 
                    return true;
                }
            }
            OnSave(false);
            return false;
        }

        protected override void OnSave(bool saveUserMappings=true) 
        {
            // Saving does nothing while any row is unmapped, so Saved is not raised in that case.
            if (Materials.Any(x => !x.IsMapped)) return;
            foreach (var materialModel in Materials)
            {
                if (materialModel.ExportAsUnknown)
                {
                    SetUnknown(materialModel);
                }
                else
                {
                    materialModel.Material.Name = materialModel.SelectedMapping.SeptMaterial;
                    materialModel.Material.Type = materialModel.SelectedMapping.MaterialCategory;
                }
                materialModel.TortetraMaterialName = materialModel.Material.Name;
                // The parse ignores case, so a Type of "steel" gives MaterialType.Steel; a type
                // string that names no enum member throws ArgumentException.
                materialModel.TortetraMaterialType = (MaterialType) Enum.Parse(typeof(MaterialType), materialModel.Material.Type, true);
                LogMappingStatus(Resources.Resources.Tekla_Material_Map_Log, materialModel.TeklaMaterialName, materialModel.Material.Name);
            }

            if (saveUserMappings)
            {
                // Only mappings the user chose are stored. Grouping by TeklaMaterial and taking
                // Last keeps one mapping per Tekla material, the one from the latest such row.
                // Aluminium rows are left out here and go to the project store below.
                var userMaterialMappings = Materials.Where(x => x.SelectedMapping != null && x.SelectedMapping.MappingSource == MappingSource.User && x.TeklaMaterialType != MaterialType.Aluminium)
                    .Select(x => x.SelectedMapping).GroupBy(x => x.TeklaMaterial).ToDictionary(x => x.Key, x => x.Last());

                MaterialDatabase.SaveUserMappings(userMaterialMappings.Values.ToList());

                var projectMaterialMappings = Materials.Where(x => x.SelectedMapping != null && x.SelectedMapping.MappingSource == MappingSource.User && x.TeklaMaterialType == MaterialType.Aluminium)
                    .Select(x => x.SelectedMapping).GroupBy(x => x.TeklaMaterial).ToDictionary(x => x.Key, x => x.Last());

                MaterialDatabase.SaveProjectUserMappings(projectMaterialMappings.Values.ToList());
            }

            RaiseSaved();
        }

        protected override void OnCancel() => RaiseCancelled();

        protected override void OnSort(string columnId) => Sort(MaterialsCollection, _columnNames[columnId]);

        private Material UnknownSteelMaterial
        {
            get
            {
                // The Id of 1 is replaced in LoadCollections whenever a mapping table is given;
                // the name comes out as "Unknown_Steel".
                return _unknownSteelMaterial ?? (_unknownSteelMaterial = new Material(1, string.Format("{0}_{1}", "Unknown", MaterialType.Steel), 0, MaterialType.Steel.ToString(), default(Material.MaterialCode)));
            }
        }

        private Material UnknownConcreteMaterial
        {
            get
            {
                return _unknownConcreteMaterial ?? (_unknownConcreteMaterial = new Material(2, string.Format("{0}_{1}", "Unknown", MaterialType.Concrete), 0, MaterialType.Concrete.ToString(), default(Material.MaterialCode)));
            }
        }

        IMaterialDatabase MaterialDatabase { get; }

        ExchangeSettings ExchangeSettings { get; }

        void LoadModelData(List<MaterialModel> materialMappingTable)
        {
            if (ExchangeSettings.ExportAsUnknown)
            {
                materialMappingTable?.ForEach(x =>
                {
                    if (x.SelectedMapping == null)
                    {
                        SetUnknown(x);
                    }
                });
            }
            Materials = materialMappingTable != null
                ? new ObservableCollection<MaterialModel>(materialMappingTable)
                : new ObservableCollection<MaterialModel>();
        }

        void LoadCollections(List<MaterialModel> materialMappingTable)
        {
            MaterialTypes = new[] { MaterialType.Steel, MaterialType.Concrete, MaterialType.Reinforcement };
            // Flattens every mapping list in the Tekla dictionary and keeps the first mapping for
            // each SeptMaterial, so a material listed under several Tekla keys appears only once.
            var allMaterials = MaterialDatabase.GetTeklaDictionary().SelectMany(x => x.Value, (x, y) => y).GroupBy(x => x.SeptMaterial).Select(y => y.First()).ToList();
            AllMaterials = new ObservableCollection<MaterialMapping>(allMaterials);
            // Category names are matched against the enum names ignoring case, so "CONCRETE" and
            // "Concrete" fall into the same list.
            ConcreteMaterials = new ObservableCollection<MaterialMapping>(allMaterials.Where(x => 
            x.MaterialCategory.Equals(MaterialType.Concrete.ToString(), StringComparison.OrdinalIgnoreCase)));
            SteelMaterials = new ObservableCollection<MaterialMapping>(allMaterials.Where(x => 
            x.MaterialCategory.Equals(MaterialType.Steel.ToString(), StringComparison.OrdinalIgnoreCase)));
            TimberMaterials = new ObservableCollection<MaterialMapping>(allMaterials.Where(x => 
            x.MaterialCategory.Equals(MaterialType.Timber.ToString(), StringComparison.OrdinalIgnoreCase)));
            ReinforcementMaterials = new ObservableCollection<MaterialMapping>(allMaterials.Where(x => 
            x.MaterialCategory.Equals(nameof(MaterialType.Reinforcement), StringComparison.OrdinalIgnoreCase)));
            if (materialMappingTable != null)
            {
                // The placeholder Ids follow the incoming count: with 5 materials, unknown steel
                // gets Id 6 and unknown concrete gets Id 7.
                UnknownSteelMaterial.Id = materialMappingTable.Count + 1;
                UnknownConcreteMaterial.Id = materialMappingTable.Count + 2;
            }
        }

        void SetUnknown(MaterialModel materialMapModel)
        {
            materialMapModel.ExportAsUnknown = true;
            // Reinforcement shares the steel placeholder, and every other type, including timber
            // and aluminium, gets the concrete placeholder.
            bool isSteel = materialMapModel.TeklaMaterialType == MaterialType.Steel ||
                           materialMapModel.TeklaMaterialType == MaterialType.Reinforcement;
            // Only Id, Name and Type are copied, so each row keeps its own Material object and its
            // other fields.
            materialMapModel.Material.Id = isSteel ? UnknownSteelMaterial.Id : UnknownConcreteMaterial.Id;
            materialMapModel.Material.Name = isSteel ? UnknownSteelMaterial.Name : UnknownConcreteMaterial.Name;
            materialMapModel.Material.Type = isSteel ? UnknownSteelMaterial.Type : UnknownConcreteMaterial.Type;
        }

        private bool ShowAllFilter(object o)
        {
            if (_showAll) return true;
            var materialMapping = o as MaterialModel;

            // An object that is not a MaterialModel is hidden whenever ShowAll is off.
            return materialMapping != null && materialMapping.SelectedMapping == null;
        }
    }
}
