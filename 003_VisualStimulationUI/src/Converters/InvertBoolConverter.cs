/*
 * Turns a bool binding value into its opposite for one-way bindings.
 */
using System;
using Xamarin.Forms;

namespace VisualStimulation.UI.Converters
{
  public class InvertBoolConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Unboxes value as bool, so null or non-bool input throws.
      return !(bool)value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return null;
    }
  }
}
