/*
 * Returns true when the value is not empty under the base IsValueStrEmpty rules, or the reverse
 * with "Inverse". For example, the int 0 gives false while the string "0" gives true. Converting
 * back is not supported.
 */
using System;
using System.Globalization;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>           
    /// 转换器 值存在时为true
    /// </summary>
    public class NullableToBooleanConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            bool tmpResult = !IsValueStrEmpty(value);
            var tmpPar = parameter as string;
            if (tmpPar == "Inverse")  
            {
                return !tmpResult;
            }
            return tmpResult;
        }

        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
