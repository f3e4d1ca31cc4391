/*
 * Maps a boolean to Visible or Collapsed, inverting when the parameter text is "false" in any
 * case. A null value counts as false, and ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ralnelix.Tek.Utilities
{
  public class VisibilityConverter : IValueConverter
  {
    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      string parameterString = parameter?.ToString();

      if ( string.IsNullOrEmpty( parameterString ) || ( !parameterString.Equals( "false", StringComparison.OrdinalIgnoreCase ) ) )
      {
        // A non-null value that is not a bool throws here.
        return ( value != null && (bool)value ) ? Visibility.Visible : Visibility.Collapsed;
      }
      return ( value != null && (bool)value ) ? Visibility.Collapsed : Visibility.Visible;


    }


    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
