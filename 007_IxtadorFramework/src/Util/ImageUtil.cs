/*
 * Compares two bitmaps for identical content: the same pixel format and size, identical raw bytes,
 * and, for 1, 4 or 8 bpp indexed formats, an identical palette. Both bitmaps are locked read-only
 * while their bytes are copied out, and the finally block unlocks whatever was locked.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Ixtador.Framework.Util
{
    public static class ImageUtil
    {
        /// <summary>
        /// Returns false at once on a format or size mismatch, and true for the same instance,
        /// before any locking.
        /// </summary>
        public static unsafe bool IsEquals(Bitmap bitmap1, Bitmap bitmap2)
        {
            bool result;
            if (!(result = (bitmap1.PixelFormat == bitmap2.PixelFormat && bitmap1.Width == bitmap2.Width && bitmap1.Height == bitmap2.Height)))
            {
                return result;
            }
            if (ReferenceEquals(bitmap1, bitmap2))
            {
                return true;
            }
            // If locking the second bitmap throws, finally still unlocks the first, while
            // bitmapData2 stays null and is skipped.
            BitmapData bitmapData = bitmap1.LockBits(new Rectangle(0, 0, bitmap1.Width, bitmap1.Height), ImageLockMode.ReadOnly, bitmap1.PixelFormat);
            BitmapData bitmapData2 = null;
            try
            {
            bitmapData2 = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), ImageLockMode.ReadOnly, bitmap2.PixelFormat);
            int stride = bitmapData.Stride;
            PixelFormat pixelFormat = bitmapData.PixelFormat;
            // The copy spans stride times height bytes, so any padding at the end of each row is
            // compared too.
            int arrayLength = stride * bitmapData.Height;
            byte[] byteArray = new byte[arrayLength];
            IntPtr intPtr = new IntPtr(bitmapData.Scan0.ToPointer());
            Marshal.Copy(intPtr, byteArray, 0, arrayLength);
            int stride2 = bitmapData2.Stride;
            int arrayLength2 = stride2 * bitmapData2.Height;
            byte[] array = new byte[arrayLength2];
            IntPtr source = new IntPtr(bitmapData2.Scan0.ToPointer());
            Marshal.Copy(source, array, 0, arrayLength2);
            // Buffers of different length, as from different strides, make the bitmaps unequal.
            if (arrayLength == arrayLength2)
            {
                int i = 0;
                while (i < arrayLength)
                {
                    if (byteArray[i] != array[i])
                    {
                        result = false;
                        break;
                    }
                    i++;
                }
            }
            else
            {
                result = false;
            }
            // In indexed formats the bytes are palette indices, so equal bytes alone do not mean
            // equal colors. Entries are compared by A, R, G and B, and differing entry counts give
            // false.
            if (result && (pixelFormat == PixelFormat.Format1bppIndexed || pixelFormat == PixelFormat.Format4bppIndexed || pixelFormat == PixelFormat.Format8bppIndexed))
            {
                int length = bitmap1.Palette.Entries.Length;
                ColorPalette palette = bitmap1.Palette;
                int length2 = bitmap2.Palette.Entries.Length;
                ColorPalette palette2 = bitmap2.Palette;
                if (length == length2)
                {
                    for (int j = 0; j < 4 * length; j += 4)
                    {
                        int num = j / 4;
                        if (!(result = (palette.Entries[num].A == palette2.Entries[num].A && palette.Entries[num].R == palette2.Entries[num].R && palette.Entries[num].G == palette2.Entries[num].G && palette.Entries[num].B == palette2.Entries[num].B)))
                        {
                            break;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            }
            finally
            {
                bitmap1.UnlockBits(bitmapData);
                if (bitmapData2 != null)
                {
                    bitmap2.UnlockBits(bitmapData2);
                }
            }
            return result;
        }
    }
}
