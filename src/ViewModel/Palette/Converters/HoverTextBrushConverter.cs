/*
 * Picks the hover text brush from a byte pixel value: values 0 to 127 use the window text brush,
 * and 128 to 255 use the control dark brush.
 */
using System;
using System.Globalization;
using System.Windows;
using Fg2FontEdit.Infrastructure.Converters;

namespace Fg2FontEdit.ViewModel.Palette.Converters
{
    public class HoverTextBrushConverter : ValueConverterObject<HoverTextBrushConverter>
    {
        #region Methods

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing needs a boxed byte; any other type throws.
            var pixel = (byte) value;
            if (pixel < 128)
            {
                return SystemColors.WindowTextBrush;
            }
            return SystemColors.ControlDarkBrush;
        }

        #endregion
    }
}
