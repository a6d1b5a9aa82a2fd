/*
 * Turns a bound value into a BitmapSource. It tries the value first, then the converter parameter,
 * then an image path that a subclass may supply. A string containing ":\" is read from local disk.
 * An http string is first fetched to a temporary file through the download helper while caching is
 * on. Any other string is loaded as a relative or absolute Uri. Any failure is logged and yields
 * null, so the next fallback is tried.
 */
using FreeImageAPI;
using System;
using System.Globalization;
using System.IO;
using System.Windows.Media.Imaging;
using CYSAREX.Common.Helper;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>
    /// StringToImageConverter
    ///     Input:string
    ///     Return:BitmapSource
    /// </summary>
    public class StringToImageConverter : ConverterBase
    {
        /// <summary>
        /// Is static, so switching it changes every instance of this converter.
        /// </summary>
        public static bool IsUseDownloadCache { get; set; } = true;

        /// <summary>
        /// Return bitmap for given string which can be image path in local disk or a url.
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapSource bitmap = GetBitmapImage(value);
            // The parameter is only a fallback image, tried when the value yields no bitmap.
            if (bitmap == null && parameter != null)
            {
                bitmap = GetBitmapImage(parameter);
            }

            if (bitmap == null)
            {
                // The base returns null, which GetBitmapImage turns into a null result, so without
                // an override a failed value binds to null.
                var defaultImage = GetDefaultImage();
                bitmap = GetBitmapImage(defaultImage);
            }

            return bitmap;
        }


        protected virtual string GetDefaultImage()
        {
            return null;
        }

        private BitmapSource GetBitmapImage(object value)
        {
            try
            {
                if (value == null)
                    return null;
                var uriOrLocalPath = value.ToString();

                if (string.IsNullOrWhiteSpace(uriOrLocalPath))
                    return null;
                // A local path that does not exist falls through to the final null rather than
                // being tried as a Uri.
                if (uriOrLocalPath.Contains(@":\")) // 本地路径
                {
                    if (System.IO.File.Exists(uriOrLocalPath))
                    {
                        return GetLocalImage(uriOrLocalPath);
                    }
                }
                else
                {
                    // With caching off, http addresses go to the BitmapImage Uri branch below.
                    if (uriOrLocalPath.StartsWith("http") && IsUseDownloadCache)
                    {
                        string filePath = DowmloadHelper.GetFileFromTempPath(uriOrLocalPath, "");
                        return GetLocalImage(filePath);
                    }
                    return new BitmapImage(new Uri(uriOrLocalPath, UriKind.RelativeOrAbsolute));
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteTestExceptionLog("GetBitmapImage Exception", e);
            }
            return null;
        }

        private BitmapSource GetLocalImage(string filePath)
        {
            BitmapSource defaultBitmapImage = null;
            // The file is read fully into memory so the stream can be closed before the image is
            // used, leaving the file unlocked. It is opened for reading only and shared, so a
            // read-only file or one open in another program still loads.
            using (BinaryReader reader = new BinaryReader(File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                FileInfo fInfo = new FileInfo(filePath);
                var numBytes = fInfo.Length;
                var fileBytes = reader.ReadBytes((int)numBytes);
                reader.Close();
                // Compares the first two bytes, each written as a decimal string and joined, to a
                // fixed value. A match is decoded through FreeImage with the CMYK TIFF load flag
                // and converted to 24 bits per pixel when needed. A file shorter than two bytes
                // throws here, and the caller logs it and returns null.
                if (fileBytes[0].ToString() + fileBytes[1].ToString() == "8273")
                {
                    using (FreeImageBitmap fi = new FreeImageBitmap(filePath, FREE_IMAGE_LOAD_FLAGS.TIFF_CMYK))
                    {
                        if (fi != null && fi.ColorDepth != 24)
                            fi.ConvertColorDepth(FREE_IMAGE_COLOR_DEPTH.FICD_24_BPP);
                        defaultBitmapImage = fi.ToBitmapSource();
                    }
                    return defaultBitmapImage;
                }

                var bitImg = new BitmapImage();
                bitImg.BeginInit();
                bitImg.StreamSource = new MemoryStream(fileBytes);
                bitImg.EndInit();
                defaultBitmapImage = bitImg;

            }

            return defaultBitmapImage;
        }
        protected override object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
