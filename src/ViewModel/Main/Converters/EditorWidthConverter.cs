/*
 * Computes the editor width from the available width, the available height and the current
 * character, so the editor keeps the character's aspect ratio within that space. Without a
 * character, the smaller of width and height is used.
 */
using System;
using System.Globalization;
using System.Windows;

using Fg2FontEdit.Infrastructure.Converters;
using Fg2FontEdit.Model;



namespace Fg2FontEdit.ViewModel.Main.Converters
{
    public class EditorWidthConverter : MultiValueConverterObject<EditorWidthConverter>
    {

        #region Construction



        #endregion



        #region Services



        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double width = (double)values[0];
            double height = (double)values[1];

            double result = width;
            if (width > height)
            {
                result = height;
            }

            // UnsetValue arrives while the character binding has no value yet, and the
            // smaller-side result is then kept.
            if (values[2] != DependencyProperty.UnsetValue)
            {
                Character character = (Character)values[2];
                if (character != null)
                {
                    // Two scaled sizes are used below. For example, with a character of 4 by 8 and
                    // an area of 200 wide by 100 high, calculatedHeight is 8 * 200/4 = 400 and
                    // calculatedWidth is 4 * 100/8 = 50.
                    double calculatedHeight = character.Height * (width / character.Width);
                    double calculatedWidth = character.Width * (height / character.Height);

                    // Taller characters take the width that fits the height, capped at the
                    // available width; with 4 by 8 in 200 by 100, the result is 50.
                    if (character.Height > character.Width)
                    {
                        result = calculatedWidth;
                        if (calculatedWidth > width)
                        {
                            result = width;
                        }
                    }
                    else
                    {
                        // Wide or square characters fill the width unless their scaled height
                        // overflows.
                        result = width;
                        if (calculatedHeight > height)
                        {
                            result = calculatedWidth;
                        }
                    }
                }
            }

            return result;
        }



        #endregion



    }
}
