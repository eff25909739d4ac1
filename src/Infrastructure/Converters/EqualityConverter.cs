using System;
using System.Globalization;



namespace Fg2FontEdit.Infrastructure.Converters
{
    /// <summary>
    /// Binding converter that yields true when the bound value equals the converter parameter. A null
    /// value equals only a null parameter.
    /// </summary>
    public class EqualityConverter : ValueConverterObject<EqualityConverter>
    {

        #region Construction



        #endregion



        #region Services



        public override object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            return object.Equals( value, parameter );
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
