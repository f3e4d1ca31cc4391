/*
 * WPF value converter that negates a boolean in both directions; a null input gives true, and a
 * non-null value that is not a bool fails the cast.
 */
using System;
using System.Windows.Data;

namespace Ralnelix.Tek.Utilities
{
	public class BooleanFlipConverter : IValueConverter
	{

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value == null || !(bool)value;
		}

		public object ConvertBack(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			return value == null || !(bool)value;
		}
	}




}
