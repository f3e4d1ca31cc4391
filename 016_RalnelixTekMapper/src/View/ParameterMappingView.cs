/*
 * Builds the parameter mapping dialog in code, binding every part to the view model set as
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RES = Ralnelix.Tek.Resources.Resources;

namespace Ralnelix.Tek.Mapper.View
{
    /// <summary>
    /// The parameter mapping dialog of ParameterMappingViewModel (code-only): the Tekla
    /// parametric profile (export side), the profile image, and one row per parameter with the
    /// parameter it takes its value from, or a custom value.
    /// </summary>
    public class ParameterMappingView : Window
    {
        public ParameterMappingView()
        {
            Title = RES.Parameter_Mapping;
            Width = 700;
            Height = 450;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // Binding paths must match the view model's property names letter for letter; a
            // mismatch does not throw but leaves the list empty.
            var profiles = new ComboBox { DisplayMemberPath = "DisplayName", Margin = new Thickness(4) };
            profiles.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("TeklaParametericProfiles"));
            profiles.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("SelectedTeklaParametericProfile") { Mode = BindingMode.TwoWay });
            DockPanel.SetDock(profiles, Dock.Top);

            // Docked left with a fixed width; the grid, added last, fills the rest beside it.
            var image = new Image { Width = 200, Margin = new Thickness(4) };
            image.SetBinding(Image.SourceProperty, new Binding("ProfileImage"));
            DockPanel.SetDock(image, Dock.Left);

            var grid = ViewParts.Grid("MapModels");
            grid.Columns.Add(ViewParts.Text(RES.Parameters, "CrossSectionParameter"));
            grid.Columns.Add(ViewParts.Combo(RES.Mappings, "SelectedParameter", "ExistingParameters", "Name"));
            // Passing false makes the value binding two-way, so typed values reach the row.
            var value = ViewParts.Text(RES.Parameter_Value_MM, "Value", false);
            value.IsReadOnly = false;
            grid.Columns.Add(value);
            // Runs before any cell edit in the grid: rows that are not ParameterMapModel, or whose
            // CanEdit is false, cannot be edited at all.
            grid.BeginningEdit += (sender, args) =>
            {
                // Only the custom entry takes a typed value.
                var row = args.Row.Item as Ralnelix.Tek.Mapper.Model.ParameterMapModel;
                args.Cancel = row == null || !row.CanEdit;
            };

            // The order sets the layout: profiles on top, buttons at the bottom, the image on the
            // left and the grid in the remaining space.
            var panel = new DockPanel();
            panel.Children.Add(profiles);
            panel.Children.Add(ViewParts.ButtonRow(ViewParts.Button(RES.Save, "SaveCommand"), ViewParts.Button(RES.Cancel, "CancelCommand")));
            panel.Children.Add(image);
            panel.Children.Add(grid);
            Content = panel;
        }
    }
}
