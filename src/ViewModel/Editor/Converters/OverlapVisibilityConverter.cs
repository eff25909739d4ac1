/*
 * Maps a boolean-like binding value to Visible when true and Collapsed otherwise, so a hidden
 * element takes no layout space.
 */
using System;
using System.Globalization;
using System.Windows;
using Fg2FontEdit.Infrastructure.Converters;

namespace Fg2FontEdit.ViewModel.Editor.Converters
{
    public class OverlapVisibilityConverter : ValueConverterObject<OverlapVisibilityConverter>
    {
        #region Methods

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives false, and strings other than true or false throw.
            bool visible = System.Convert.ToBoolean(value);
            if (visible)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        #endregion
    }
}
