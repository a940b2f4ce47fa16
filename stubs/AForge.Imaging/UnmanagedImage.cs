// Stand-in for AForge.Imaging (not served by any registry): the UnmanagedImage members that
// 016's LorderiaImage calls, a view of locked bitmap data.
using System;
using System.Drawing.Imaging;

namespace AForge.Imaging
{
    public class UnmanagedImage
    {
        public IntPtr ImageData { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int Stride { get; private set; }
        public PixelFormat PixelFormat { get; private set; }

        public UnmanagedImage(BitmapData bitmapData)
        {
            ImageData = bitmapData.Scan0;
            Width = bitmapData.Width;
            Height = bitmapData.Height;
            Stride = bitmapData.Stride;
            PixelFormat = bitmapData.PixelFormat;
        }
    }
}
