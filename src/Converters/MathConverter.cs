/*
 * Applies the operation chosen by the Operation property to the bound value and the converter
 * parameter, both read as doubles with the invariant culture. Converting back always tells the
 * binding to do nothing.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>           
    /// 数学计算转换        
    /// </summary>
    public sealed class MathConverter : ConverterBase
    {
        public MathOperation Operation { get; set; }

        /// <summary>
        /// 正方向转换
        /// </summary>
        /// <param name="parameter">第2个操作数，需要先设置MathOperation          
        /// </param>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Try to perform the selected operation on the input value
            try
            {
                //参数1，第一个操作数
                var tmpD1 = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                //参数2，第二个操作数
                var tmpD2 = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
                // A null parameter converts to 0. Add and Subtract then leave the value unchanged,
                // and Divide gives infinity or NaN instead of throwing.
                switch (this.Operation)
                {
                    case MathOperation.Add:
                        return tmpD1 + tmpD2;

                    case MathOperation.Divide:
                        return tmpD1 / tmpD2;

                    case MathOperation.Multiply:
                        return tmpD1 * tmpD2;

                    case MathOperation.Subtract:
                        return tmpD1 - tmpD2;

                    default:
                        // Binding.DoNothing makes the binding keep the target's current value.
                        return Binding.DoNothing;
                }
            }

            catch (FormatException)
            {
                // Only format errors are handled here. Other conversion failures, such as an
                // object that cannot be converted, reach the base wrapper and yield null.
                return Binding.DoNothing;
            }
        }


        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
