/*
 * Formats a value as a whole-number percentage of a maximum that defaults to 100 and can be
 * replaced by a positive numeric parameter. The result is clamped to the range 0 to 100 percent.
 * Converting back is not supported.
 */
using System;
using System.Globalization;

namespace CYSAREX.ControlLib.Converters
{
    public class PercentConverter : ConverterBase
    {
        private const double ValueMaximum = 100;
        /// <summary>
        /// 正方向转换
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //用于转换的实际值。
            double tmpValueMaximum = PercentConverter.ValueMaximum;

            // The parameter is parsed with the invariant culture, and a zero, negative or
            // unparsable parameter keeps the default of 100.
            string tmpPar = parameter as string;
            if (tmpPar != null)
            {
                double tmpParD = 0;
                //转换参数
                if (double.TryParse(tmpPar, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tmpParD))
                {
                    if (tmpParD > 0)
                    {
                        tmpValueMaximum = tmpParD;
                    }
                }
            }

            //转换得到的实际的值
            double tmpPercent = 0;
            // A null value throws here and the base wrapper returns null. Text that cannot be
            // parsed counts as 0.
            double.TryParse(value.ToString(), out tmpPercent);

            if (tmpPercent > tmpValueMaximum)
            {
                tmpPercent = 1;
            }
            else if (tmpPercent < 0)
            {
                tmpPercent = 0;
            }
            else
            {
                // Value 50 with parameter "200" gives 0.25, which "P0" formats as 25 percent using
                // the current culture's percent pattern.
                tmpPercent /= tmpValueMaximum;
            }

            return tmpPercent.ToString("P0");
        }


        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
