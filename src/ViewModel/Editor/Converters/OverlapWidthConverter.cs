/*
 * Converts the font's overlap, counted in character pixels, into display units by scaling it by
 * the displayed width of one pixel; with no character it yields 0.
 */
using Fg2FontEdit.Infrastructure.Converters;
using Fg2FontEdit.Model;
using System;
using System.Globalization;

namespace Fg2FontEdit.ViewModel.Editor.Converters
{
    public class OverlapWidthConverter : MultiValueConverterObject<OverlapWidthConverter>
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double displayWidth = System.Convert.ToDouble(values[0]);
            double overlapWidth = 0;

            var character = (Character)values[1];

            if (character != null)
            {
                // A character 8 pixels wide shown 200 units wide has 25 units per pixel, so an
                // overlap of 2 gives 50.
                overlapWidth = character.Parent.Overlap * (displayWidth / character.Width);
            }
            return overlapWidth;
        }
    }
}
