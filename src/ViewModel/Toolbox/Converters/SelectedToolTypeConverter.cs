using System;
using System.Globalization;
using System.Windows.Data;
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
            // Parsing ignores case and yields the tool named by the parameter. An unchecked button
            // writes nothing back, so it cannot undo the pick of another.
            return (bool)value ? Enum.Parse(typeof(ToolTypes), parameter.ToString(), true) : Binding.DoNothing;
        }

        #endregion

        #endregion
    }
}
