/*
 * Passes a Boolean through in both directions and inverts it when the parameter is exactly
 * "Inverse". Null or non-Boolean input is treated as true before any inversion.
 */
using System;
using System.Globalization;

namespace CYSAREX.ControlLib.Converters
{
    public class BooleanConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>
        /// <param name="parameter">Inverse 则指对转换完的值取反。      
        /// </param>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Starting at true means a null or non-Boolean value yields true, or false with
            // "Inverse".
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
            }

            var tmpPar = parameter as string;
            if (tmpPar == "Inverse")  //只有是Inverse的时候才取反。    
            {
                tmpValue = (!tmpValue);
            }

            return tmpValue;
        }
          
        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // This is nullable for Boolean? targets, but a null value matches neither type test,
            // so it still starts and stays true.
            bool? tmpValue = true;
            if (value is bool)
            {
                tmpValue = (bool)value;
            }
            else if (value is bool?)
            {
                tmpValue = (bool?)value;
            }

            var tmpPar = parameter as string;
            if (tmpPar == "Inverse" && tmpValue.HasValue)  //只有是Inverse的时候才取反。    
            {
                tmpValue = !tmpValue;
            }
            return tmpValue;
        }
    }
}
