/*
 * Maps a numeric value onto a 0 to 360 degree angle and back. Both directions scale against a
 * maximum that defaults to 100 and can be replaced by a positive numeric converter parameter. Each
 * direction clamps input above its range to the top of the other range, scales positive input
 * linearly and returns zero or negative input unchanged.
 */
using System;
using System.Globalization;

namespace CYSAREX.ControlLib.Converters
{
    public class AngleConverter : ConverterBase
    {
        /// <summary>
        /// Input maximum used when the parameter is missing, cannot be parsed or is not positive.
        /// </summary>
        private const double ValueMaximum = 100;
        private const double AngleMaximum = 360;
        /// <summary>
        /// 正方向转换
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //用于转换的实际值。
            double tmpValueMaximum = AngleConverter.ValueMaximum;
            
            // The parameter is parsed with the invariant culture and may contain thousands
            // separators, so "1,000" sets a maximum of 1000.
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
            double tmpAngle = 0;
            // The value is parsed with the current culture, and text that fails to parse leaves 0.
            // A null value throws here, and the base wrapper logs that and returns null.
            double.TryParse(value.ToString(), out tmpAngle);

            if (tmpAngle > tmpValueMaximum)
            {
                tmpAngle = AngleMaximum;
            }
            else if (tmpAngle > 0)
            {
                // With the default maximum, 25 becomes 360 * 25 / 100 = 90 degrees. With parameter
                // "50", the same 25 becomes 180.
                tmpAngle = AngleMaximum * tmpAngle / tmpValueMaximum;
            }

            return tmpAngle;
        }

        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            //用于转换的实际值。
            double tmpValueMaximum = AngleConverter.ValueMaximum;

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
            double tmpAngle = 0;
            double.TryParse(value.ToString(), out tmpAngle);

            // With the default maximum, 90 degrees gives 100 * 90 / 360 = 25, and any angle above
            // 360 gives the maximum.
            if (tmpAngle > AngleMaximum)
            {
                tmpAngle = tmpValueMaximum;
            }
            else if (tmpAngle > 0)
            {
                tmpAngle = tmpValueMaximum * tmpAngle / AngleMaximum;
            }
            return tmpAngle;
        }
    }
}
