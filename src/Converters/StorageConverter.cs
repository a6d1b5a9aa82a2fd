/*
 * Turns a byte count into text in Byte, KB, MB or GB using units of 1024, with two decimals above
 * the Byte level. The converter parses the value as a ulong and uses the ulong overload. The
 * public long overload also handles negative sizes. Converting back is not supported.
 */
using System;
using System.Globalization;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>
    /// 存储单位的转换器，接受的参数为ulong大小，输出的是转换后的存储字符串
    /// </summary>
    public class StorageConverter : ConverterBase
    {

        const double UNIT_GB = 1073741824.0;
        const double UNIT_MB = 1048576.0;
        const double UNIT_KB = 1024.0;

        /// <summary>
        /// 正方向转化函数
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            ulong size = 0;
            // Negative numbers, decimals and any other text that is not a non-negative integer all
            // leave 0.
            ulong.TryParse(value.ToString(), out size);
            // For a zero or unparsable size, a supplied parameter is shown as the text instead.
            // Without a parameter, 0 becomes "0 Byte".
            if (size == 0 && parameter != null)
            {
                return parameter.ToString();
            }
            return FromSizeToStorage(size);
        }

        /// <summary>
        /// 反方向转换函数，因为是只读，未实现
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 由大小算出对应的存储容量
        /// </summary>
        /// <param name="tempSize">文件大小.</param>
        /// <returns>文件大小</returns>
        public string FromSizeToStorage(ulong tempSize)
        {
            string tmpStorage = null;
            // The comparisons are strict, so exactly 1024 bytes stays "1024 Byte" and 1536 bytes
            // becomes "1.50 KB". The invariant culture makes the decimal separator always a dot.
            if (tempSize > UNIT_GB)
            {
                tmpStorage = (Math.Round((tempSize / UNIT_GB), 2)).ToString("F2", CultureInfo.InvariantCulture) + " GB";
            }
            else if (tempSize > UNIT_MB)
            {
                tmpStorage = (Math.Round((tempSize / UNIT_MB), 2)).ToString("F2", CultureInfo.InvariantCulture) + " MB";
            }
            else if (tempSize > UNIT_KB)
            {
                tmpStorage = (Math.Round((tempSize / UNIT_KB), 2)).ToString("F2", CultureInfo.InvariantCulture) + " KB";
            }
            else
            {
                tmpStorage = tempSize.ToString() + " Byte";
            }
            return tmpStorage;
        }
        /// <summary>
        /// 由大小算出对应的存储容量
        /// </summary>
        /// <param name="tempSize">文件大小.</param>
        /// <returns>文件大小</returns>
        public string FromSizeToStorage(long tempSize)
        {
            string tmpStorage = null;
            if (tempSize > UNIT_GB)
            {
                tmpStorage = (Math.Round((tempSize / UNIT_GB), 2)).ToString("F2", CultureInfo.InvariantCulture) + " GB";
            }
            else if (tempSize > UNIT_MB)
            {
                tmpStorage = (Math.Round((tempSize / UNIT_MB), 2)).ToString("F2", CultureInfo.InvariantCulture) + " MB";
            }
            else if (tempSize > UNIT_KB)
            {
                tmpStorage = (Math.Round((tempSize / UNIT_KB), 2)).ToString("F2", CultureInfo.InvariantCulture) + " KB";
            }
            else if (tempSize >= 0)
            {
                tmpStorage = tempSize.ToString() + " Byte";
            }
            else
            {
                // Negative sizes print "---" instead of a number.
                tmpStorage = "---";
            }
            return tmpStorage;
        }
    }
}
