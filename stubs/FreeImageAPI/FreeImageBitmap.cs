// Stand-in for FreeImage.NET, which no package registry here serves. It holds only what
// StringToImageConverter calls, and decodes for real through SkiaSharp.
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SkiaSharp;

namespace FreeImageAPI
{
    /// <summary>
    /// Load flags; the stand-in decodes every format the same way and ignores them.
    /// </summary>
    public enum FREE_IMAGE_LOAD_FLAGS { TIFF_CMYK }

    /// <summary>
    /// Target depth of ConvertColorDepth; the value is the bits per pixel.
    /// </summary>
    public enum FREE_IMAGE_COLOR_DEPTH { FICD_24_BPP = 24 }

    /// <summary>
    /// A decoded image held as 32-bit BGRA pixels until ConvertColorDepth makes them 24-bit BGR.
    /// </summary>
    public class FreeImageBitmap : IDisposable
    {
        private readonly int _width;
        private readonly int _height;
        private byte[] _pixels;

        public FreeImageBitmap(string filename, FREE_IMAGE_LOAD_FLAGS flags)
        {
            using (SKCodec tmpCodec = SKCodec.Create(filename))
            {
                if (tmpCodec == null)
                {
                    throw new BadImageFormatException("Cannot decode " + filename);
                }
                SKImageInfo tmpInfo = new SKImageInfo(tmpCodec.Info.Width, tmpCodec.Info.Height, SKColorType.Bgra8888, SKAlphaType.Unpremul);
                using (SKBitmap tmpBitmap = SKBitmap.Decode(tmpCodec, tmpInfo))
                {
                    _width = tmpBitmap.Width;
                    _height = tmpBitmap.Height;
                    _pixels = tmpBitmap.Bytes;
                }
            }
            ColorDepth = 32;
        }

        /// <summary>
        /// Bits per pixel: 32 after loading, 24 after ConvertColorDepth.
        /// </summary>
        public int ColorDepth { get; private set; }

        /// <summary>
        /// Drops the alpha byte of every pixel, leaving 24-bit BGR.
        /// </summary>
        public bool ConvertColorDepth(FREE_IMAGE_COLOR_DEPTH bpp)
        {
            if (ColorDepth == (int)bpp)
            {
                return true;
            }
            byte[] tmpPixels = new byte[_width * _height * 3];
            for (int i = 0, j = 0; i < _pixels.Length; i += 4, j += 3)
            {
                tmpPixels[j] = _pixels[i];
                tmpPixels[j + 1] = _pixels[i + 1];
                tmpPixels[j + 2] = _pixels[i + 2];
            }
            _pixels = tmpPixels;
            ColorDepth = (int)bpp;
            return true;
        }

        public BitmapSource ToBitmapSource()
        {
            PixelFormat tmpFormat = ColorDepth == 24 ? PixelFormats.Bgr24 : PixelFormats.Bgra32;
            return BitmapSource.Create(_width, _height, 96, 96, tmpFormat, null, _pixels, _width * ColorDepth / 8);
        }

        public void Dispose()
        {
            _pixels = null;
        }
    }
}
