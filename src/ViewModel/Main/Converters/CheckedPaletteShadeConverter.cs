using System;
using Fg2FontEdit.Infrastructure.Converters;

namespace Fg2FontEdit.ViewModel.Main.Converters
{
    public class CheckedPaletteShadeConverter : ValueConverterObject<CheckedPaletteShadeConverter>
    {
        #region Value Converter Methods

        /// <summary>
        /// True when the bound shade equals the shade given as the converter parameter, so one
        /// radio-style control per palette shade shows checked.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int shade = System.Convert.ToInt32(parameter);
            int valueToCheck = System.Convert.ToInt32(value);
            return (valueToCheck == shade);
        }

        /// <summary>
        /// The setter of the parameter's binding is called.
        /// </summary>
        /// <param name="value">Unused value.</param>
        /// <param name="targetType">Unused targetType.</param>
        /// <param name="parameter">The shade that is returned.</param>
        /// <param name="culture">Unused culture.</param>
        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Convert.ToInt32(parameter);
        }

        #endregion Value Converter Methods
    }
}
