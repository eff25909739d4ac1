/*
 * Base for single-value converters that are also entity objects, where each direction throws
 * NotSupportedException unless the subclass overrides it.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.Infrastructure.Converters
{
    public abstract class ValueConverterObject<T> : EntityObject<T>, IValueConverter where T : ValueConverterObject<T>
    {
        #region IValueConverter Implementation

        public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A subclass that overrides only Convert inherits this throwing version, so it belongs in
        /// bindings that never write back to the source.
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion IValueConverter Implementation
    }
}
