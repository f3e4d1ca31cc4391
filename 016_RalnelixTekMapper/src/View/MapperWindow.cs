/*
 * Builds in code the grid dialog that the material and section mapper view models show. ShowDialog
 * first asks the view model whether a dialog is needed, then builds the window on the
 * application's thread. Create picks the column set from the view model's runtime type, and the
 * window binds to the view model and closes on its Saved or Cancelled event. The grid does not
 * sort on a header click; the click goes to the view model's sort command as the column's
 * position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Mapper.ViewModel;
using RES = Ralnelix.Tek.Resources.Resources;

namespace Ralnelix.Tek.Mapper.View
{
    /// <summary>
    /// The mapping dialog of the four mapper view models (code-only): one row per material or
    /// section with its choices, Show All, Save and Cancel. Column ids sent to the Sort command
    /// are the column positions ("1", "2", ...), in the order of the view models' column tables.
    /// </summary>
    public class MapperWindow : Window
    {
        /// <summary>
        /// Private: windows come only from Create, which supplies the row collection path and the
        /// columns for each view model kind.
        /// </summary>
        private MapperWindow(string title, ICommand sortCommand, string rowsPath, DataGridColumn[] columns)
        {
            Title = title;
            Width = 900;
            Height = 500;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var grid = ViewParts.Grid(rowsPath);
            foreach (var column in columns)
            {
                grid.Columns.Add(column);
            }

            // Handled stops the grid's own sort, and the command gets the 1-based column position
            // as text, so clicking the third column sends "3". Adding, removing or reordering
            // columns in Create shifts these ids.
            grid.Sorting += (sender, args) =>
            {
                args.Handled = true;
                sortCommand.Execute((grid.Columns.IndexOf(args.Column) + 1).ToString());
            };

            // IsChecked binds two-way by default, so ticking the box writes ShowAll on the view
            // model.
            var showAll = new CheckBox { Content = RES.ShowAll, Margin = new Thickness(4) };
            showAll.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding("ShowAll"));
            DockPanel.SetDock(showAll, Dock.Top);

            // Show All docks on top and the button row at the bottom, so the grid, added last,
            // fills the middle.
            var panel = new DockPanel();
            panel.Children.Add(showAll);
            panel.Children.Add(ViewParts.ButtonRow(ViewParts.Button(RES.Save, "SaveCommand"), ViewParts.Button(RES.Cancel, "CancelCommand")));
            panel.Children.Add(grid);
            Content = panel;
        }

        /// <summary>
        /// Shows the dialog when the view model needs it (it applies its mappings itself
        /// otherwise). Without a running WPF application, or in the unit-test flow, nothing is
        /// shown and unmapped rows stay as they are.
        /// </summary>
        public static void ShowDialog<T>(MapperViewModelBase<T> viewModel, ExchangeSettings exchangeSettings)
        {
            if (!viewModel.ShouldShowMapperView())
            {
                return;
            }

            var application = Application.Current;
            if (application == null || exchangeSettings.IsUnitTestFlow)
            {
                return;
            }

            // Invoke runs synchronously, so the caller, for instance MaterialMapper, resumes only
            // after the dialog closes and then reads the rows the user edited.
            application.Dispatcher.Invoke(() =>
            {
                var window = Create(viewModel, viewModel.Title, viewModel.SortCommand);
                window.DataContext = viewModel;
                window.Owner = application.MainWindow;
                // The view model controls closing: the window closes when it raises Saved or
                // Cancelled.
                viewModel.Saved += (sender, args) => window.Close();
                viewModel.Cancelled += (sender, args) => window.Close();
                window.ShowDialog();
            });
        }

        /// <summary>
        /// Tests the view model's type in turn; any view model that is not one of the first three
        /// gets the Tortetra-to-Tekla section layout.
        /// </summary>
        private static MapperWindow Create(object viewModel, string title, ICommand sortCommand)
        {
            if (viewModel is TeklaMaterialMapperViewModel)
            {
                // Export materials: the Tortetra type choices come from the window's view model,
                // and the name choices are the row's PossibleMatches, or the view model's
                // AllMaterials when the row's LoadAll is set.
                return new MapperWindow(title, sortCommand, "MaterialsCollection", new DataGridColumn[]
                {
                    ViewParts.Text(RES.Tekla_Material_Type, "TeklaMaterialType"),
                    ViewParts.Text(RES.Tekla_Material_Name, "TeklaMaterialName"),
                    ViewParts.Combo(RES.TORTETRA_Material_Type, "TortetraMaterialType", "MaterialTypes", windowItems: true),
                    ViewParts.Combo(RES.TORTETRA_Material_Name, "SelectedMapping", "PossibleMatches", "SeptMaterial", "LoadAll", "DataContext.AllMaterials"),
                    ViewParts.Check(RES.LoadAll, "LoadAll"),
                    ViewParts.Check(RES.Export_As_Unknown, "ExportAsUnknown")
                });
            }

            // Import materials: the same layout mirrored, without the unknown-export column.
            if (viewModel is TortetraMaterialMapperViewModel)
            {
                return new MapperWindow(title, sortCommand, "MaterialsCollection", new DataGridColumn[]
                {
                    ViewParts.Text(RES.TORTETRA_Material_Type, "TortetraMaterialType"),
                    ViewParts.Text(RES.TORTETRA_Material_Name, "TortetraMaterialName"),
                    ViewParts.Combo(RES.Tekla_Material_Type, "TeklaMaterialType", "MaterialTypes", windowItems: true),
                    ViewParts.Combo(RES.Tekla_Material_Name, "SelectedMapping", "PossibleMatches", "TeklaMaterial", "LoadAll", "DataContext.AllMaterials"),
                    ViewParts.Check(RES.LoadAll, "LoadAll")
                });
            }

            // Sections: rows come from CrossSectionsView, and the Parameters button passes its row
            // to the view model's MapParametersCommand; that column cannot be sorted, so it never
            // sends a sort id.
            if (viewModel is TeklaSectionMapperViewModel)
            {
                return new MapperWindow(title, sortCommand, "CrossSectionsView", new DataGridColumn[]
                {
                    ViewParts.Text(RES.Tekla_Structures_section, "TeklaSectionName"),
                    ViewParts.Text(RES.Material_Type, "MaterialType"),
                    ViewParts.Combo(RES.Profile_Shape, "SelectedProfileShape", "ProfileShapes"),
                    ViewParts.Combo(RES.TORTETRA_Engineer_section, "SelectedMapping", "FilteredMappingView", "SeptSectionName", "LoadAll", "AllMappings"),
                    ViewParts.Check(RES.LoadAll, "LoadAll"),
                    ViewParts.Check(RES.Export_As_Numerical, "IsNumericalSection"),
                    ViewParts.Check(RES.Export_As_General, "IsGeneralSection"),
                    ViewParts.CommandButton(RES.Parameters, "MapParametersCommand")
                });
            }

            return new MapperWindow(title, sortCommand, "CrossSectionsView", new DataGridColumn[]
            {
                ViewParts.Text(RES.TORTETRA_Engineer_section, "TortetraSectionName"),
                ViewParts.Text(RES.Material_Type, "MaterialType"),
                ViewParts.Combo(RES.Profile_Shape, "SelectedProfileShape", "ProfileShapes"),
                ViewParts.Combo(RES.Tekla_Structures_section, "SelectedMapping", "FilteredMappingView", "TeklaSectionName", "LoadAll", "AllMappings"),
                ViewParts.Check(RES.LoadAll, "LoadAll"),
                ViewParts.CommandButton(RES.Parameters, "MapParametersCommand")
            });
        }
    }
}
