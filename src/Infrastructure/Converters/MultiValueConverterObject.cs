/*
 * Base for multi-binding converters that are also entity objects. Both directions throw
 * NotSupportedException until a subclass overrides Convert.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.Infrastructure.Converters
{
    public abstract class MultiValueConverterObject<T> : EntityObject<T>, IMultiValueConverter where T : MultiValueConverterObject<T>
    {
        #region IMultiValueConverter Implementation

        public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ConvertBack is not virtual, so a subclass cannot override it, and any converter built on
        /// this base converts one way only.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion IMultiValueConverter Implementation
    }
}
