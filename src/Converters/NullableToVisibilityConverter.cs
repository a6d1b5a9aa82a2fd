/*
 * Shows or hides an element by whether the value is empty under the base IsValueStrEmpty rules.
 * Null, false, zero, an empty sequence and a whitespace string all count as empty. The parameter
 * picks inversion and whether the hidden state is Hidden or Collapsed. Converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>           
    /// 转换器 根据值是否为空转换为可见性
    /// </summary>
    public class NullableToVisibilityConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>
        /// <param name="parameter">       
        /// Inverse 则值不为空也不为0，Visibility为Collapse；值为空或者0，Visibility为Visible；
        /// 为空表示值为空或者0则，Visibility为Collapse，否则为Visible；
        /// </param>
        protected override object ConvertMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            var isValueStrEmpty = IsValueStrEmpty(value);

            var tmpPar = parameter as string;
            // With no parameter, empty gives Collapsed. With "Inverse", non-empty gives Collapsed.
            // With "Hidden", empty gives Hidden. With "InverseAndHidden" or "HiddenAndInverse",
            // non-empty gives Hidden. All other cases are Visible.
            switch (tmpPar)
            {
                case "Inverse":
                    if (!isValueStrEmpty)
                    {
                        return Visibility.Collapsed;
                    }
                    return Visibility.Visible;
                case "Hidden":
                    if (isValueStrEmpty)
                    {
                        return Visibility.Hidden;
                    }
                    return Visibility.Visible;
                case "InverseAndHidden":
                case "HiddenAndInverse":
                    if (isValueStrEmpty)
                    {
                        return Visibility.Visible;
                    }
                    return Visibility.Hidden;
                default:
                    if (isValueStrEmpty)
                    {
                        return Visibility.Collapsed;
                    }
                    return Visibility.Visible;
            }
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
