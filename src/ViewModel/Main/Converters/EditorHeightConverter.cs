using System;
using System.Globalization;
using System.Windows;

using Fg2FontEdit.Infrastructure.Converters;
using Fg2FontEdit.Model;

namespace Fg2FontEdit.ViewModel.Main.Converters
{
    /// <summary>
    /// Picks the editor size so the character's aspect ratio fits the available width and height.
    /// </summary>
    public class EditorHeightConverter : MultiValueConverterObject<EditorHeightConverter>
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double valueWidth = (double)values[0];
            double valueHeight = (double)values[1];
            double result = valueWidth;

            // With no character, the result is the smaller available side, giving a square.
            if (valueWidth > valueHeight)
                result = valueHeight;

            // UnsetValue arrives while the binding has not resolved the character yet.
            if (values[2] != DependencyProperty.UnsetValue)
            {
                var character = (Character)values[2];

                if (character != null)
                {
                    // get height if setting width to available value
                    var heightIfMaxWidth = (character.Height * (valueWidth / character.Width));
                    // get width if setting height to available value
                    var widthIfMaxHeight = (character.Width * (valueHeight / character.Height));
                    // if character is taller than it is wide, use height
                    if (character.Height > character.Width)
                    {
                        result = valueHeight;
                        // if resulting width is wider than available width, fit the width instead
                        if (widthIfMaxHeight > valueWidth)
                        {
                            result = heightIfMaxWidth;
                        }
                    }
                    // character is wider than tall or square, fit the width
                    else
                    {
                        // For a 12x6 character in 300x200, this gives 150, which fits within the
                        // height, so it is kept.
                        result = heightIfMaxWidth;
                        // if resulting height is taller than available height, use height instead
                        if (heightIfMaxWidth > valueHeight)
                        {
                            result = valueHeight;
                        }
                    }
                }
            }
            return result;
        }
    }
}
