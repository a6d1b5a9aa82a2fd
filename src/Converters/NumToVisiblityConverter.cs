/*
 * Compares a number with the one in the converter parameter and shows the element on a match. Any
 * "|" in the parameter inverts the result, and any failure collapses the element.
 */
using System;
using System.Globalization;
using System.Windows;
using CYSAREX.Common.Helper;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>
    /// 将数字转为可见性
    /// </summary>
    public class NumToVisiblityConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An unboxed int can never equal this sentinel, so the value still equals it only when
            // it was not a boxed int.
            double defaultValue = -0.001;
            var num = defaultValue;
            try
            {
                num = (int)value;
            }
            catch
            { }

            try
            {
                // Values that are not ints, such as doubles or strings, are parsed through
                // StringUtil.StrToDouble, with the sentinel as its fallback.
                if (num == defaultValue)
                    num = StringUtil.StrToDouble(value.ToString(), defaultValue);

                // Value 3 with parameter "3" gives Visible, and with "3|x" gives Collapsed. A null
                // parameter throws and lands in the catch as Collapsed.
                var splitResult = parameter.ToString().Split('|');

                // The parameter's number is read with the invariant culture.
                var val = double.Parse(splitResult[0].Trim(), CultureInfo.InvariantCulture);

                if (splitResult.Length == 1)
                    return num == val ? Visibility.Visible : Visibility.Collapsed;

                return num == val ? Visibility.Collapsed : Visibility.Visible;

            }
            catch { return Visibility.Collapsed; }
        }

        protected override object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
