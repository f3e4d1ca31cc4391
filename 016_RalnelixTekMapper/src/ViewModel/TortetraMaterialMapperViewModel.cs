/*
 * Lists the Tortetra materials of a model, lets the user pick a Tekla material for each, and saves
 * the choices. The constructor wraps the given table in Materials, loads the Tekla materials split
 * by category, then filters the default collection view through ShowAllFilter and sorts it by
 * IsMapped. ShouldShowMapperView decides whether the dialog is needed; when every row is already
 * mapped, it saves at once without storing user mappings. OnSave copies each selected mapping onto
 * its row and material, stores user-defined mappings in a domain store or a project store, and
 * then raises Saved.
 */
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Mapper.Model;
using Ralnelix.Tek.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace Ralnelix.Tek.Mapper.ViewModel
{
	public class TortetraMaterialMapperViewModel : MapperViewModelBase<TortetraMaterialMapperViewModel>
	{
		private bool _showAll = true;

		/// <summary>
		/// Translates the column ids sent by the view into property names for sorting; an id
		/// outside 1 to 5 makes the lookup in OnSort throw KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<string, string> _columnNames = new Dictionary<string, string>
		{
			{ "1", "TortetraMaterialType" },
			{ "2", "TortetraMaterialName" },
			{ "3", "TeklaMaterialType" },
			{ "4", "TeklaMaterialName" },
			{ "5", "LoadAll" },
		};

		public TortetraMaterialMapperViewModel(List<MaterialModel> materialMappingTable, IComponentProvider componentProvider) : base(componentProvider)
		{
			MaterialDatabase = componentProvider.Resolve<IMaterialDatabase>();
			TeklaCore = componentProvider.Resolve<ITeklaCore>();
			LoadModelData(materialMappingTable);
			LoadCollections();
			// GetDefaultView returns the view WPF shares for this collection, so the filter
			// applies to every binding that uses that default view.
			MaterialsCollection = CollectionViewSource.GetDefaultView(Materials);
			MaterialsCollection.Filter = ShowAllFilter;
			Sort(MaterialsCollection, "IsMapped");
		}

		public ITeklaCore TeklaCore { get; set; }
		public ICollectionView MaterialsCollection { get; set; }

		public override string Title => Resources.Resources.TORTETRA_Material_Mapping_Title;
		public ObservableCollection<MaterialModel> Materials { get; set; }
		public MaterialType[] MaterialTypes { get; set; }
		public ObservableCollection<MaterialMapping> ConcreteMaterials { get; set; }
		public ObservableCollection<MaterialMapping> SteelMaterials { get; set; }
		public ObservableCollection<MaterialMapping> TimberMaterials { get; set; }
		public ObservableCollection<MaterialMapping> ReinforcementMaterials { get; set; }
		public ObservableCollection<MaterialMapping> AllMaterials { get; set; }
		public bool ShowAll
		{
			get { return _showAll; }
			set
			{
				_showAll = value;
				RaisePropertyChanged(() => ShowAll);
				// Refresh runs ShowAllFilter again over every row, so toggling the flag shows or
				// hides rows at once.
				MaterialsCollection.Refresh();
			}
		}

		public override bool ShouldShowMapperView()
		{
			// An empty table also skips the dialog: OnSave(false) then finds no unmapped rows,
			// loops over nothing and raises Saved.
			if (Materials.Any() && Materials.Any(x => !x.IsMapped))
			{
				return true;
			}

			OnSave(false);
			return false;
		}

		protected override void OnSave(bool saveUserMappings = true)
		{
			// Leaves without raising any event while a row is unmapped, so the dialog stays open.
			if (Materials.Any(x => !x.IsMapped))
			{
				return;
			}

			foreach (MaterialModel model in Materials)
			{
				model.TeklaMaterialName = model.SelectedMapping.TeklaMaterial;
				// The category text is parsed ignoring case, so a category that names no
				// MaterialType member throws here.
				model.TeklaMaterialType = (MaterialType)Enum.Parse(typeof(MaterialType), model.SelectedMapping.MaterialCategory, true);

				model.Material.Name = model.SelectedMapping.TeklaMaterial;
				model.Material.Type = model.SelectedMapping.MaterialCategory;
				model.SelectedMapping.NationalCode = model.NationalCode;

				LogMappingStatus(Resources.Resources.TORTETRA_Material_Map_Log, model.TortetraMaterialName, model.Material.Name);
			}

			if (saveUserMappings)
			{
				// Only user-defined, non-reinforcement choices go to the domain store. Grouping by
				// SeptMaterial keeps the last row of each group, so two rows mapping the same
				// SeptMaterial save only the later row's mapping.
				List<MaterialMapping> domain = Materials.Where(x => x.SelectedMapping != null && x.SelectedMapping.MappingSource == MappingSource.UserDefined && x.TeklaMaterialType != MaterialType.Reinforcement)
						.Select(x => x.SelectedMapping)
						.GroupBy(x => x.SeptMaterial)
						.ToDictionary(x => x.Key, x => x.Last())
						.Values.ToList();

				MaterialDatabase.SaveUserMappings(domain);

				// Reinforcement choices are kept apart and go to the project store instead.
				List<MaterialMapping> project = Materials.Where(x => x.SelectedMapping != null && x.SelectedMapping.MappingSource == MappingSource.UserDefined && x.TeklaMaterialType == MaterialType.Reinforcement)
						.Select(x => x.SelectedMapping)
						.GroupBy(x => x.SeptMaterial)
						.ToDictionary(x => x.Key, x => x.Last())
						.Values.ToList();

				MaterialDatabase.SaveProjectUserMappings(project);
			}

			RaiseSaved();
		}

		protected override void OnCancel()
		{
			RaiseCancelled();
		}

		protected override void OnSort(string columnId)
		{
			Sort(MaterialsCollection, _columnNames[columnId]);
		}

		private IMaterialDatabase MaterialDatabase { get; }

		private void LoadModelData(List<MaterialModel> materialMappingTable)
		{
			Materials = new ObservableCollection<MaterialModel>(materialMappingTable);
		}

		private void LoadCollections()
		{
			// Only Steel and Concrete are offered as selectable types.
			MaterialTypes = new[] { MaterialType.Steel, MaterialType.Concrete };

			// Flattens the per-key lists of Tekla materials into one list, which the category
			// lists below then filter.
			List<MaterialMapping> mappings = TeklaCore
				.GetTeklaMaterials()
				.SelectMany(x => x.Value, (x, y) => y)
				.ToList();

			AllMaterials = new ObservableCollection<MaterialMapping>(mappings);
			ConcreteMaterials = new ObservableCollection<MaterialMapping>(mappings.Where(x => x.MaterialCategory.Equals(MaterialType.Concrete.ToString(), StringComparison.OrdinalIgnoreCase)));
			SteelMaterials = new ObservableCollection<MaterialMapping>(mappings.Where(x => x.MaterialCategory.Equals(MaterialType.Steel.ToString(), StringComparison.OrdinalIgnoreCase)));
			TimberMaterials = new ObservableCollection<MaterialMapping>(mappings.Where(x => x.MaterialCategory.Equals(MaterialType.Timber.ToString(), StringComparison.OrdinalIgnoreCase)));
			// Reinforcement takes the categories whose text equals the Rebar member name, ignoring
			// case.
			ReinforcementMaterials = new ObservableCollection<MaterialMapping>(mappings.Where(x => x.MaterialCategory.Equals(nameof(MaterialType.Rebar), StringComparison.OrdinalIgnoreCase)));
		}

		/// <summary>
		/// With ShowAll off, only rows without a selected mapping stay visible, and any item that
		/// is not a MaterialModel is hidden.
		/// </summary>
		private bool ShowAllFilter(object o)
		{
			if (_showAll)
			{
				return true;
			}

			return o is MaterialModel model && model.SelectedMapping == null;
		}
	}
}
