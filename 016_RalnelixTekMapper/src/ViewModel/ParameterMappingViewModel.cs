/*
 * Shows a modal dialog for matching profile parameters between a cross-section and a Tekla
 * section, then saves the chosen matches as user mappings. MapParameters builds the view model,
 * opens the window through the application dispatcher, and returns the view model once the dialog
 * has closed, so the caller reads Result afterwards. The constructor fills the rows in one of two
 * ways: from the stored mappings, or, in TeklaToTortetraEdit, through the
 * SelectedTeklaParametericProfile setter, which rebuilds the rows and refreshes the profile image.
 * Save and Cancel set Result and raise CloseWindow, which MapParameters connects to closing the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Interfaces;
using ActionType = Ralnelix.Structural.DataExchange.Enums.ActionType;
using Ralnelix.Tek.Mapper.Model;
using Ralnelix.Tek.Mapper.View;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Mapper.ViewModel
{
	public class ParameterMappingViewModel : BindableBase
	{
		/// <summary>
		/// Candidate parameters handed to every row; fixed at construction and reused by
		/// GetMapModels whenever the profile changes.
		/// </summary>
		private readonly List<ModelDataParameter> _existingParameters;
		private List<ParameterMapModel> _mapModels = new List<ParameterMapModel>();
		private TeklaParametericProfile _selectedTeklaParametericProfile;

		/// <summary>
		/// Starts with an empty handler so raising it never meets null unless it is reassigned;
		/// MapParameters adds the handler that closes the window.
		/// </summary>
		public EventHandler CloseWindow = (sender, args) => { };

		/// <summary>
		/// Private, so instances come only from MapParameters. Model must be set first, because the
		/// ActionType property reads it. _existingParameters must also be filled before the profile
		/// branch, because the profile setter runs GetMapModels, which reads it.
		/// </summary>
		private ParameterMappingViewModel(IComponentProvider componentProvider, CrossSectionModel model)
		{
			Model = model;
			CrossSectionDatabase = componentProvider.Resolve<ICrossSectionDatabase>();
			TeklaCore = componentProvider.Resolve<ITeklaCore>();
			ParameterDatabase = componentProvider.Resolve<IParameterDatabase>();
			SaveCommand = new DelegateCommand(OnSave);
			CancelCommand = new DelegateCommand(OnCancel);

			// TortetraToTekla lists the Tekla section parameters as the choices; every other direction
			// lists the cross-section's own parameters.
			_existingParameters = (model.ActionType != ActionType.TortetraToTekla
				? model.CrossSection.Parameters.Values.Cast<ModelDataParameter>()
				: model.TeklaSectionParameters).ToList();

			// When editing Tekla to Tortetra, the rows come from the chosen parametric profile, so
			// they are built by the profile setter instead of from the stored mappings.
			if (model.ActionType == ActionType.TeklaToTortetraEdit)
			{
				TeklaParametericProfiles = CrossSectionDatabase.GetTeklaParametericProfiles()
					.Where(x => x.ProfileShape == model.SelectedProfileShape).ToList();

				var parametricProfile = TeklaCore.GetParametricProfile(model.TeklaSectionName);

				// Matches the profile's display name ignoring case and falls back to the first
				// profile. If no profile has the model's shape, the selection is null, MapModels
				// becomes null, and Save then does nothing.
				SelectedTeklaParametericProfile = TeklaParametericProfiles
					.FirstOrDefault(x => x.DisplayName.Equals(parametricProfile?.DisplayName, StringComparison.OrdinalIgnoreCase)) ?? TeklaParametericProfiles.FirstOrDefault();
			}
			else
			{
				MapModels = model.ParameterMappings.Select(x =>
				{
					string crossSectionParameter = ActionType == ActionType.TortetraToTekla
						? x.TortetraParameter
						: x.TeklaParameter;

					string teklaParameter = ActionType == ActionType.TortetraToTekla
						? x.TeklaParameter
						: x.TortetraParameter;

					return new ParameterMapModel(crossSectionParameter, teklaParameter, x.Value, _existingParameters, model.ActionType);
				}).ToList();
			}
		}

		public CrossSectionModel Model { get; set; }
		public ICrossSectionDatabase CrossSectionDatabase { get; set; }
		public IParameterDatabase ParameterDatabase { get; set; }
		public ITeklaCore TeklaCore { get; set; }
		/// <summary>
		/// Computed on every read; the profile setter raises a change so that the view fetches a
		/// new image.
		/// </summary>
		public BitmapImage ProfileImage => Model.ActionType != ActionType.TortetraToTekla ? ProfileImagePicker.GetTeklaProfileImage(Model.CrossSection, SelectedTeklaParametericProfile) :
			ProfileImagePicker.GetTortetraProfileImage(Model.CrossSection);

		public List<ParameterMapModel> MapModels
		{
			get { return _mapModels; }
			set
			{
				_mapModels = value;
				RaisePropertyChanged(() => MapModels);
			}
		}

		public List<TeklaParametericProfile> TeklaParametericProfiles { get; set; }
		public ICommand SaveCommand { get; set; }
		public ICommand CancelCommand { get; set; }
		public bool Result { get; set; }

		public ActionType ActionType => Model.ActionType;

		public TeklaParametericProfile SelectedTeklaParametericProfile
		{
			get { return _selectedTeklaParametericProfile; }
			// Order matters: the selection is stored first, then the rows are rebuilt from it, and
			// only then is the image refreshed, since the image also depends on the selection.
			set
			{
				_selectedTeklaParametericProfile = value;
				RaisePropertyChanged(() => SelectedTeklaParametericProfile);
				GetMapModels();
				RaisePropertyChanged(() => ProfileImage);
			}
		}

		/// <summary>
		/// Without a WPF Application, no dialog is shown and null is returned. Dispatcher.Invoke
		/// waits for the delegate, and ShowDialog waits for the window to close, so the returned
		/// view model already holds the user's Result.
		/// </summary>
		public static ParameterMappingViewModel MapParameters(IComponentProvider componentProvider, CrossSectionModel model)
		{
			if (Application.Current != null)
			{
				ParameterMappingViewModel vm = new ParameterMappingViewModel(componentProvider, model);

				Application.Current.Dispatcher.Invoke(() =>
				{
					ParameterMappingView window = new ParameterMappingView
					{
						DataContext = vm,
						Owner = Application.Current.MainWindow
					};

					vm.CloseWindow += (sender, args) =>
					{
						window.Close();
					};

					window.ShowDialog();
				});

				return vm;
			}

			return null;
		}

		private void OnCancel()
		{
			Result = false;
			RaiseCloseWindow();
		}

		private void OnSave()
		{
			// Save does nothing while any row has no value. In TortetraToTekla a value of exactly "0"
			// also counts as unmapped. Formats such as "0.0" pass this check.
			if (MapModels == null || MapModels.Any(x => string.IsNullOrEmpty(x.SelectedParameter?.ParameterValue?.ToString()) || (x.SelectedParameter.ParameterValue.ToString().Equals("0") && ActionType == ActionType.TortetraToTekla)))
			{
				return;
			}

			// Result is set before the mapping is saved and the window is closed; Cancel leaves it
			// false.
			Result = true;

			ParameterMapping parameterMapping = new ParameterMapping
			{
				SeptProfile = GetSeptProfileName(Model),
				TeklaProfile = Model.TeklaSectionName,
				Profile = Model.SelectedProfileShape.OwnName(),
				Mappings = new List<ParameterMap>()
			};

			foreach (ParameterMapModel mapModel in MapModels)
			{
				// Parameter names are written back to the Tekla and Tortetra sides, undoing the
				// direction swap made when the rows were built.
				parameterMapping.Mappings.Add(new ParameterMap
				{
					TeklaParameter = ActionType == ActionType.TortetraToTekla ? mapModel.SelectedParameter.Name : mapModel.CrossSectionParameter,
					TortetraParameter = ActionType == ActionType.TortetraToTekla ? mapModel.CrossSectionParameter : mapModel.SelectedParameter.Name,
					Value = mapModel.SelectedParameter.ParameterValue.ToString().ParseDoubleString()
				});
			}

			// The selected profile is only ever set in TeklaToTortetraEdit, so every other
			// direction passes null here.
			ParameterDatabase.SaveUserMappings(parameterMapping, SelectedTeklaParametericProfile);

			RaiseCloseWindow();
		}

		/// <summary>
		/// Returns the first space-separated token of the Tortetra name that parses as a
		/// ProfileShape and starts with a letter or underscore. The letter check drops numeric
		/// tokens such as "2", which Enum.TryParse also accepts. Empty tokens from double spaces
		/// fail TryParse first, so x[0] is never read on them.
		/// </summary>
		private string GetSeptProfileName(CrossSectionModel model)
		{
			ActionType actionType = model.ActionType;
			string tortetraSectionName = model.TortetraSectionName;

			string shape = tortetraSectionName.Split(' ').FirstOrDefault(x => Enum.TryParse(x, out ProfileShape _) && (char.IsLetter(x[0]) || x[0] == '_'));

			if (string.IsNullOrEmpty(shape))
			{
				// With no shape token, TortetraToTekla keeps the full Tortetra name, and other directions
				// build "material type + selected shape".
				return actionType != ActionType.TortetraToTekla
					? $"{model.Material.Type} {model.SelectedProfileShape.OwnName()}"
					: tortetraSectionName;
			}

			return shape;
		}

		private void RaiseCloseWindow()
		{
			CloseWindow?.Invoke(this, null);
		}

		/// <summary>
		/// One row per parameter of the selected profile. The stored mapping is looked up by exact
		/// Tekla name. The Tortetra name comes from that mapping, else from an existing parameter
		/// with the same name ignoring case, else from the profile parameter's own name. With no
		/// profile selected, MapModels becomes null.
		/// </summary>
		private void GetMapModels()
		{
			MapModels = _selectedTeklaParametericProfile?.Parameters.Select(x =>
			{
				ParameterMap mapping = Model.ParameterMappings.FirstOrDefault(p => p.TeklaParameter.Equals(x.Name));

				string tortetraParameter = mapping?.TortetraParameter ?? _existingParameters.FirstOrDefault(p => p.Name.Equals(x.Name, StringComparison.OrdinalIgnoreCase))?.Name ?? x.Name;
				// A stored value is kept only for the "Custom" parameter that has a mapping; every
				// other row starts at 0.
				double value = tortetraParameter.Equals("Custom") && mapping != null ? mapping.Value : 0;

				return new ParameterMapModel(x.Name, tortetraParameter, value, _existingParameters, ActionType);
			}).ToList();

		}
	}
}
