/*
 * Maps a byte-range pixel value to a WPF opacity between 0 and 1; e.g. 255 gives 1.0, 51 gives 0.2
 * and 0 gives 0.
 */
using System;
using Fg2FontEdit.Infrastructure.Converters;
using System.Windows;

namespace Fg2FontEdit.ViewModel.Palette.Converters
{
    public class ValueToOpacityConverter : ValueConverterObject<ValueToOpacityConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Convert.ToDouble(value) / 255;
        }
    }
}
