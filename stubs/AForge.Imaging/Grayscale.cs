// Stand-in for AForge.Imaging (not served by any registry): the Grayscale filter that 018 calls,
// turning a colour bitmap into an 8-bit grayscale one with the given channel weights.
using System.Drawing;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    public class Grayscale
    {
        public readonly double RedCoefficient;
        public readonly double GreenCoefficient;
        public readonly double BlueCoefficient;

        public Grayscale(double cr, double cg, double cb)
        {
            RedCoefficient = cr;
            GreenCoefficient = cg;
            BlueCoefficient = cb;
        }

        public unsafe Bitmap Apply(Bitmap image)
        {
            int width = image.Width, height = image.Height;
            // This stub clones any pixel format to 32bpp ARGB, whereas the AForge filter throws an
            // unsupported-format exception for inputs it does not list, such as 8bpp indexed
            // images.
            Bitmap source = image.PixelFormat == PixelFormat.Format32bppArgb ? image : image.Clone(new Rectangle(0, 0, width, height), PixelFormat.Format32bppArgb);
            Bitmap gray = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette palette = gray.Palette;
            for (int i = 0; i < 256; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            gray.Palette = palette;

            BitmapData src = source.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData dst = gray.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            try
            {
                for (int y = 0; y < height; y++)
                {
                    byte* s = (byte*)src.Scan0 + y * src.Stride;
                    byte* d = (byte*)dst.Scan0 + y * dst.Stride;
                    for (int x = 0; x < width; x++, s += 4)
                    {
                        // 32bpp pixels are stored as B, G, R, A
                        d[x] = (byte)(RedCoefficient * s[2] + GreenCoefficient * s[1] + BlueCoefficient * s[0]);
                    }
                }
            }
            finally
            {
                source.UnlockBits(src);
                gray.UnlockBits(dst);
                if (source != image)
                {
                    source.Dispose();
                }
            }
            return gray;
        }
    }
}
