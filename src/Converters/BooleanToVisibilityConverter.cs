/*
 * Converts a Boolean to Visibility and back. The parameter chooses inversion and whether the
 * hidden state is Hidden or Collapsed. Null or non-Boolean input counts as true, so it shows the
 * element unless inverted. The back conversion reads any state other than Visible as the hidden
 * one.
 */
using System;
using System.Globalization;
using System.Windows;

namespace CYSAREX.ControlLib.Converters
{
    public class BooleanToVisibilityConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>
        /// <param name="parameter">Inverse 则指对转换完的值取反。      
        /// </param>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool tmpValue = true;
            if (value is bool)
            {
                tmpValue = (bool)value;
            }
            else if (value is bool?)
            {
                bool? nullable = (bool?)value;
                if (nullable.HasValue)
                {
                    tmpValue = nullable.Value;
                }
                else
                {
                    tmpValue = false;
                }
            }

            var tmpResult = Visibility.Visible;

            var tmpPar = parameter as string;
            // With no parameter, false gives Collapsed. With "Inverse", true gives Collapsed. With
            // "Hidden", false gives Hidden. With "InverseAndHidden" or "HiddenAndInverse", true
            // gives Hidden. Every other case stays Visible.
            switch (tmpPar)
            {
                case "Inverse":
                    if (tmpValue)
                    {
                        tmpResult = Visibility.Collapsed;
                    }
                    break;
                case "Hidden":
                    if (!tmpValue)
                    {
                        tmpResult = Visibility.Hidden;
                    }
                    break;
                case "InverseAndHidden":
                case "HiddenAndInverse":
                    if (tmpValue)
                    {
                        tmpResult = Visibility.Hidden;
                    }
                    break;
                default:
                    if (!tmpValue)
                    {
                        tmpResult = Visibility.Collapsed;
                    }

                    break;
            }
            return tmpResult;
        }
          
        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // A value that is not a Visibility is read as Visible.
            Visibility tmpValue = Visibility.Visible;
            if (value is Visibility)
            {
                tmpValue = (Visibility)value;
            }

            var tmpResult = true;
            var tmpPar = parameter as string;
            //只有是Inverse的时候才取反。  
            if (tmpPar == "Inverse" || tmpPar == "InverseAndHidden" || tmpPar == "HiddenAndInverse")  //只有是Inverse的时候才取反。    
            {
                if (tmpValue == Visibility.Visible)
                {
                    tmpResult = false;
                }
            }
            else
            {
                if (tmpValue != Visibility.Visible)
                {
                    tmpResult = false;
                }
            }
            return tmpResult;
        }
    }
}
