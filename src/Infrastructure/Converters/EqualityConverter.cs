using System;
using System.Globalization;



namespace Fg2FontEdit.Infrastructure.Converters
{
    /// <summary>
    /// Binding converter that yields true when the bound value equals the converter parameter. The
    /// value must not be null, or Equals throws.
    /// </summary>
    public class EqualityConverter : ValueConverterObject<EqualityConverter>
    {

        #region Construction



        #endregion



        #region Services



        public override object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            return value.Equals( parameter );
        }

        /// <summary>
        /// One-way only. Any write back from the target yields false.
        /// </summary>
        public override object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            return false;
        }



        #endregion



    }
}
