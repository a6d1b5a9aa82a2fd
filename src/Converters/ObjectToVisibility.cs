/*
 * Shows an element when the value's trimmed text is not empty. With a parameter, it shows the
 * element only when that text matches one of the parameter's "|"-separated options. Every other
 * case is Collapsed, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>
    /// 将对象转为可见性
    /// </summary>
    public class ObjectToVisibility : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null becomes the empty string, so it is Collapsed without a parameter and can match
            // only an empty option.
            var tmpValue = "";
            if (value != null)
            {
                tmpValue = value.ToString().Trim();
            }
            try
            {
                if (parameter == null)//如果没有指定参数 值为空则返回Collapsed
                {
                    return string.IsNullOrEmpty(tmpValue) ? Visibility.Collapsed : Visibility.Visible;
                }

                var splitResult = parameter.ToString().Split('|');
                var isContained = false;
                foreach (var item in splitResult)
                {
                    // Matching ignores case under the current culture, and only the value is
                    // trimmed. " Open " matches "open|closed", but "closed" does not match the "
                    // closed" option in "open | closed".
                    if (tmpValue.Equals(item, StringComparison.CurrentCultureIgnoreCase))
                    {
                        isContained = true;
                        break;
                    }
                }
                return isContained ? Visibility.Visible : Visibility.Collapsed;

            }
            catch
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
