/*
 * Builds the mapping table window in code, with its title and both tables bound to the view model
 * set as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RES = Ralnelix.Tek.Resources.Resources;

namespace Ralnelix.Tek.Mapper.View
{
    /// <summary>
    /// The mapping table window of the mapping table view models (code-only): the user's
    /// mappings (select, Delete, Save) above the general mappings, which are read-only.
    /// </summary>
    public class MappingsTableWindow : Window
    {
        public MappingsTableWindow()
        {
            Width = 800;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            SetBinding(TitleProperty, new Binding("Title"));

            // Both grids generate their columns from the row type and allow no editing; only the
            // user grid's selection is written back, to SelectedMapping.
            var user = ViewParts.Grid("UserMappings", true, "SelectedMapping");
            user.IsReadOnly = true;
            var general = ViewParts.Grid("GeneralMappings", true);
            general.IsReadOnly = true;

            // Two equal rows: the user grid stays in row 0 by default and the general grid goes to
            // row 1.
            var tables = new Grid();
            tables.RowDefinitions.Add(new RowDefinition());
            tables.RowDefinitions.Add(new RowDefinition());
            Grid.SetRow(general, 1);
            tables.Children.Add(user);
            tables.Children.Add(general);

            var panel = new DockPanel();
            panel.Children.Add(ViewParts.ButtonRow(ViewParts.Button(RES.Delete, "DeleteCommand"), ViewParts.Button(RES.Save, "SaveCommand"), ViewParts.Button(RES.Cancel, "CancelCommand")));
            panel.Children.Add(tables);
            Content = panel;
        }
    }
}
