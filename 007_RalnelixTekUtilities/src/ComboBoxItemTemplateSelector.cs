/*
 * Picks SelectedTemplate when the container's templated parent is the ComboBox itself, and
 * DropDownTemplate for every other container.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ralnelix.Tek.Utilities
{
	public class ComboBoxItemTemplateSelector : DataTemplateSelector
	{
		public DataTemplate SelectedTemplate { get; set; }

		public DataTemplate DropDownTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			var isInDropDown = false;

			if ((container as FrameworkElement)?.TemplatedParent is ComboBox)
			{
				isInDropDown = true;
			}

			return !isInDropDown ? DropDownTemplate : SelectedTemplate;
		}
	}
}
