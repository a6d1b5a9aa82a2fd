/*
 * Gives every converter one entry point. WPF calls Convert and ConvertBack, which pass the virtual
 * ConvertMethod or ConvertBackMethod to a shared wrapper that can log timing and catches
 * exceptions. Subclasses override only those two virtual methods. IsValueStrEmpty gives the
 * converters one shared rule for what counts as an empty value.
 */
using System;
using System.Globalization;
using System.Windows;
using CYSAREX.Common.Helper;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>           
    /// 统一的基础类。
    /// </summary>
    public class ConverterBase : System.Windows.Data.IValueConverter 
    {
        /// <summary>
        /// 正方向转换函数
        /// </summary>
        /// <param name="value">值，若为string 则文字为转换前的文字</param>
        protected virtual object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A subclass that does not override this returns null to the binding.
            return null;
        }
        /// <summary>
        /// 反方向转换函数
        /// </summary>
        /// <param name="value">值，若为string 则文字为转换后的文字</param>
        protected virtual object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// 正方向转换
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return ConvertWithLog("Convert", ConvertMethod, value, targetType, parameter, culture);
        }

        /// <summary>
        /// 反方向转换
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return ConvertWithLog("ConvertBack", ConvertBackMethod, value, targetType, parameter, culture);
        }

        /// <summary>
        /// Any exception from the converter is logged and becomes a null result. A
        /// NotSupportedException from a one-way converter's back conversion therefore reaches the
        /// binding as null instead of propagating.
        /// </summary>
        private object ConvertWithLog(string methodType, Func<object, Type, object, CultureInfo, object> method
            , object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Start and completion lines are written only while LogHelper.IsLogTest is on. The
            // completion line is written even after an exception.
            if (LogHelper.IsLogTest)
            {
                LogHelper.WriteTime(string.Format("Start {0},type={1},value={2},parameter={3}.", methodType, this.GetType(), value, parameter));
            }
            object result = null;
            try
            {
                result = method(value, targetType, parameter, culture);
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("Convert Exception:", ex);
            }
            if (LogHelper.IsLogTest)
            {
                LogHelper.WriteTime(string.Format("{0} Completed,type={1}.", methodType, this.GetType()));
            }

            return result;
        }

        /// <summary>
        /// 是否是空字符串
        /// </summary>
        protected bool IsValueStrEmpty(object value)
        {
            // Decides emptiness by type. Null, false, any Visibility other than Visible, a
            // sequence with no items and a number equal to zero are empty. Anything else is empty
            // only when its ToString is null or whitespace.
            string tmpValueStr = string.Empty;
            if (value != null)
            {
                tmpValueStr = value.ToString();
                //针对Bool值，空或者false都认为空
                if (value is bool)
                {
                    if (!(bool)value)
                    {
                        tmpValueStr = string.Empty;
                    }
                }
                    //针对Visibility值，不是Visible都认为空
                else if (value is Visibility)
                {
                    if ((Visibility)value != Visibility.Visible)
                    {
                        tmpValueStr = string.Empty;
                    }
                }
                    //针对集合类型，空或者个数等于0都认为空
                else if (value as System.Collections.IEnumerable != null)
                {
                    var tmpValueList = value as System.Collections.IEnumerable;
                    int tmpCount = 0;
                    foreach (var tmpValue in tmpValueList)
                    {
                        tmpCount++;
                        // Stopping after the first item means at most one element of a lazy
                        // sequence is pulled.
                        break;
                    }
                    if (tmpCount == 0)
                    {
                        tmpValueStr = string.Empty;
                    }
                }
                else
                {
                    double tmpV;
                    //针对数字类型，空或者为0认为空
                    if (double.TryParse(tmpValueStr, out tmpV))
                    {
                        if (tmpV == 0)
                        {
                            tmpValueStr = string.Empty;
                        }
                    }
                }
            }
            // A whitespace string such as " " passes the item count but is still reported empty by
            // this final check.
            return string.IsNullOrWhiteSpace(tmpValueStr);
        }
    }
}
