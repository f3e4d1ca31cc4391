namespace Ralnelix.Tek.Mapper
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Ralnelix.Structural.DataExchange.Utilities;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Mapper.Model;
    using Ralnelix.Tek.Mapper.View;
    using Ralnelix.Tek.Mapper.ViewModel;

    using ActionType = Ralnelix.Structural.DataExchange.Enums.ActionType;
    using MaterialType = Ralnelix.Structural.DataExchange.Enums.MaterialType;

    /// <summary>
    /// The counterpart of CrossSectionMapper for materials: maps a Tekla material to the Tortetra
    /// material of the national code (export) and a Tortetra material to a Tekla material
    /// (import), through the user, general and project material mapping files; what stays
    /// unmapped is left to the mapping dialogs.
    /// </summary>
    public class MaterialMapper : IMaterialMapper
    {
        public MaterialMapper(IComponentProvider componentProvider)
        {
            this.ComponentProvider = componentProvider;
            this.StatusReporter = componentProvider.Resolve<IStatusReporterService>();
            this.TeklaCore = componentProvider.Resolve<ITeklaCore>();
            this.SettingsProvider = componentProvider.Resolve<ISettingsProvider>();
            this.MaterialDatabase = componentProvider.Resolve<IMaterialDatabase>();
        }

        /// <summary>
        /// Gets the material rows, keyed by the lower-cased name of the source material.
        /// </summary>
        public Dictionary<string, MaterialModel> MaterialMapping { get; } = new Dictionary<string, MaterialModel>();

        public IComponentProvider ComponentProvider { get; set; }

        public IStatusReporterService StatusReporter { get; set; }

        public ITeklaCore TeklaCore { get; set; }

        public ISettingsProvider SettingsProvider { get; set; }

        public IMaterialDatabase MaterialDatabase { get; set; }

        /// <summary>
        /// The material type named by a type text, ignoring case and spaces ("Steel",
        /// "Reinforcement steel", "Rebar").
        /// </summary>
        public static MaterialType GetMaterialType(string materialType)
        {
            return Ralnelix.Tek.Utilities.MaterialTypeConverter.GetMaterialType(materialType);
        }

        public void Reset()
        {
            this.MaterialMapping.Clear();
            this.MaterialDatabase.Clear();
        }

        /// <summary>
        /// Export: finds the Tortetra material for a Tekla material. A stored mapping of the Tekla
        /// name for the selected national code wins; otherwise the Tortetra materials of the same
        /// category and grade are the candidates, and a single candidate is taken.
        /// </summary>
        public void MapTeklaMaterial(Material material)
        {
            var key = material.Name.ToLowerInvariant();
            if (this.MaterialMapping.ContainsKey(key))
            {
                return;
            }

            var materialType = GetMaterialType(material.Type);
            var model = new MaterialModel
                            {
                                ActionType = ActionType.ToTortetra,
                                Material = material,
                                TeklaMaterialName = material.Name,
                                NationalCode = this.SettingsProvider.ExchangeSettings.NationalCode.ToDisplayName()
                            };
            model.TeklaMaterialType = materialType;
            model.TortetraMaterialType = materialType;

            MaterialMapping[] stored;
            List<MaterialMapping> possibleMatches;
            if (this.MaterialDatabase.GetTeklaDictionary().TryGetValue(key, out stored))
            {
                possibleMatches = stored.ToList();
            }
            else
            {
                possibleMatches = MappingHelpers.IdentifyingMaterial(this.MaterialDatabase.GetTortetraMaterials(), material.Name, material.Type, ActionType.ExportToTORTETRA);
            }

            this.SetMatches(model, possibleMatches, materialType);
            if (model.SelectedMapping != null)
            {
                model.TortetraMaterialName = model.SelectedMapping.SeptMaterial;
            }

            this.MaterialMapping.Add(key, model);
        }

        /// <summary>
        /// Import: finds the Tekla material for a Tortetra material of the given national code. A
        /// stored mapping of the Tortetra name wins when its Tekla material exists in the model's
        /// material catalog; otherwise the Tekla materials of the same category and grade are the
        /// candidates.
        /// </summary>
        public void MapTortetraMaterial(Material material, string nationalCode)
        {
            var key = material.Name.ToLowerInvariant();
            if (this.MaterialMapping.ContainsKey(key))
            {
                return;
            }

            var materialType = GetMaterialType(material.Type);
            var model = new MaterialModel
                            {
                                ActionType = ActionType.ToTekla,
                                Material = material,
                                TortetraMaterialName = material.Name,
                                NationalCode = nationalCode
                            };
            model.TortetraMaterialType = materialType;
            model.TeklaMaterialType = materialType;

            var teklaMaterials = this.TeklaCore.GetTeklaMaterials();
            var code = NationalCodeDescription.GetNationalCode(nationalCode);
            MaterialMapping[] stored;
            var possibleMatches = this.MaterialDatabase.GetTortetraDictionary().TryGetValue(key, out stored)
                                      ? stored.Where(x => NationalCodeDescription.GetNationalCode(x.NationalCode) == code && teklaMaterials.ContainsKey(x.TeklaMaterial.ToLowerInvariant())).ToList()
                                      : new List<MaterialMapping>();
            if (!possibleMatches.Any())
            {
                possibleMatches = MappingHelpers.IdentifyingMaterial(teklaMaterials, material.Name, material.Type, ActionType.ExportToTekla);
            }

            this.SetMatches(model, possibleMatches, materialType);
            if (model.SelectedMapping != null)
            {
                model.TeklaMaterialName = model.SelectedMapping.TeklaMaterial;
            }

            this.MaterialMapping.Add(key, model);
        }

        /// <summary>
        /// Shows the export dialog for the rows still unmapped (or applies the mappings when none
        /// is), then records each material and its Tortetra material in the synchronization data.
        /// </summary>
        public void ShowTeklaMaterialMappingDialog(ITortetraExchangeSynchronization synchronization)
        {
            if (!this.MaterialMapping.Any())
            {
                return;
            }

            this.ComponentProvider.Resolve<INotificationService>()
                .Notify(new ProgressInfoArgs(-1, Resources.Resources.Status_Material_Mappings));
            MapperWindow.ShowDialog(
                new TeklaMaterialMapperViewModel(this.MaterialMapping.Values.ToList(), this.ComponentProvider, this.SettingsProvider.ExchangeSettings),
                this.SettingsProvider.ExchangeSettings);

            foreach (var model in this.MaterialMapping.Values)
            {
                synchronization?.AddMaterial(model.Material, model.TeklaMaterialName, model.Material.Name);
            }
        }

        public void ShowTortetraMaterialMappingDialog()
        {
            if (!this.MaterialMapping.Any())
            {
                return;
            }

            this.ComponentProvider.Resolve<INotificationService>()
                .Notify(new ProgressInfoArgs(-1, Resources.Resources.Status_Material_Mappings));
            MapperWindow.ShowDialog(
                new TortetraMaterialMapperViewModel(this.MaterialMapping.Values.ToList(), this.ComponentProvider),
                this.SettingsProvider.ExchangeSettings);
        }

        /// <summary>
        /// Opens the window to view and manage the material mapping files.
        /// </summary>
        public void ShowMappingDatabases()
        {
            var materialMappingsViewModel = new MaterialMappingsTableViewModel(this.MaterialDatabase, this.StatusReporter);
            materialMappingsViewModel.ShowWindow();
        }

        /// <summary>
        /// Get list of all material mappings between tekla and tortetra.
        /// </summary>
        public IEnumerable<MaterialMap> GetAllMaterialMaps()
        {
            return this.MaterialMapping.Values.Select(x => new MaterialMap { TeklaMaterial = x.TeklaMaterialName, TortetraMaterial = x.TortetraMaterialName });
        }

        /// <summary>
        /// Keeps the candidates on the row; one candidate of the row's category is taken without
        /// asking, and with no candidate the dialog lists every material.
        /// </summary>
        private void SetMatches(MaterialModel model, List<MaterialMapping> possibleMatches, MaterialType materialType)
        {
            model.PossibleMatches = possibleMatches;
            var ofType = possibleMatches.Where(x => GetMaterialType(x.MaterialCategory) == materialType).ToList();
            if (ofType.Count == 1)
            {
                model.SetSelectedMapping(ofType[0]);
            }

            model.LoadAll = !possibleMatches.Any();
        }
    }
}
