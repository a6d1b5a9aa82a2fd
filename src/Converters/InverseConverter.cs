/*
 * Negates a Boolean or flips a Visibility, the same way in both directions. Any other value,
 * including null, is returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows;

namespace CYSAREX.ControlLib.Converters
{
    public class InverseConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return Inverse(value);
        }

        private object Inverse(object value)
        {
            if (value is bool)
            {
                var tmpValue = (bool)value;
                return !tmpValue;
            }
            if (value is Visibility)
            {
                var tmpValue = (Visibility)value;
                // Hidden and Collapsed both flip to Visible, so Hidden does not survive a round
                // trip.
                return tmpValue == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
            return value;
        }
        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return Inverse(value);
        }
    }
}
