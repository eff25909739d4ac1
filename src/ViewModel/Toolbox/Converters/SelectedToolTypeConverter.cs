using System;
using System.Globalization;
using Fg2FontEdit.Infrastructure.Converters;

namespace Fg2FontEdit.ViewModel.Toolbox.Converters
{
    public class SelectedToolTypeConverter : ValueConverterObject<SelectedToolTypeConverter>
    {
        #region Methods

        #region Overrides

        /// <summary>
        /// Compares the tool value and the parameter as strings, so a radio-style binding is true
        /// only for the matching tool name.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString().Equals(parameter.ToString());
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Parsing ignores case and yields the tool named by the parameter, whatever value is
            // passed in.
            return Enum.Parse(typeof(ToolTypes), parameter.ToString(), true);
        }

        #endregion

        #endregion
    }
}
