/*
 * Reports whether a number is positive, or the reverse with the "Inverse" parameter. Converting
 * back is not supported.
 */
using System;
using System.Globalization;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>           
    /// 数量到Boolean转换        
    /// </summary>
    public class NumberToBooleanConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>
        /// <param name="parameter">      
        /// Inverse 则指数量大于0，结果为false,否则为true       
        /// </param>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double tmpCount = 0;
            // The value is parsed with the current culture, and text that is not a number leaves
            // 0, which counts as not positive. A null value throws into the base wrapper, which
            // returns null.
            double.TryParse(value.ToString(), out tmpCount);
            bool tmpResult = true;
            var tmpPar = parameter as string;
            // 5 gives true, or false with "Inverse". Both 0 and -2 give false, or true with
            // "Inverse".
            if (tmpPar == "Inverse")
            {
                if (tmpCount > 0)
                {
                    tmpResult = false;
                }
            }
            else
            {
                if (tmpCount <= 0)
                {
                    tmpResult = false;
                }
            }

            return tmpResult;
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
