/*
 * Holds a raster bitmap as a shape, together with its placement: location, width, height, rotation
 * angle and slant angle. It also moves the image to and from a binary stream. Serialize locks the
 * bitmap and copies its raw rows, plus the palette as ARGB quadruplets for the 1-, 4- and 8-bit
 * indexed formats. Deserialize reads that layout back in the same order, checks size, palette and
 * stride, and rebuilds a bitmap row by row. Copying a shape redraws the source pixels into a fresh
 * bitmap. Storing a different bitmap through ImageData takes a new change sequence id from
 * IdFactory, and SyncRoot provides a lazily created lock object.
 */
namespace Ixtador.Framework.Shapes
{
    using Ixtador.Framework.Factory;
    using Ixtador.Framework.Serialize;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Dispose releases the held bitmap, but assigning a new bitmap through ImageData does not
    /// dispose the previous one, so whoever replaces it stays responsible for the old object.
    /// </summary>
    public class IxtadorImage : IxtadorShape, IDisposable, IBinarySerializable
    {
        private float imgWidth;
        private float imgHeight;
        private float imgAngle;
        private Bitmap imgData;
        private IxtadorPoint imgLocation;
        private float italicAngle;
        /// <summary>
        /// Refreshed from IdFactory whenever a different bitmap object is stored through ImageData
        /// or by a shape copy. Edits made inside the same bitmap leave it unchanged.
        /// </summary>
        private int imgDataChangeSequenceId;
        /// <summary>
        /// Stays null until SyncRoot is first read.
        /// </summary>
        private object syncRoot;

        /// <summary>
        /// Copies geometry and pixels from another image; the source must be a IxtadorImage and
        /// this Location must already exist because it is copied into.
        /// </summary>
        protected override void CopyShape(IxtadorShape sourceShape)
        {
            // The cast throws InvalidCastException when sourceShape is another kind of shape.
            IxtadorImage image = (IxtadorImage) sourceShape;
            this.Location.Copy(image.Location);
            this.ImageAngle = image.ImageAngle;
            this.ImageWidth = image.ImageWidth;
            this.ImageHeight = image.ImageHeight;
            this.ItalicAngle = image.ItalicAngle;
            // A stamp is taken here, and the ImageData setter below takes another, because Copy
            // always returns a newly allocated bitmap that differs from the current one.
            this.imgDataChangeSequenceId = IdFactory.GetUniqueId();
            // The format comes from the source bitmap, which Copy leaves untouched, so the palette
            // step follows the source format rather than the 32bpp format Copy produces for
            // indexed sources.
            PixelFormat pixelFormat = image.ImageData.PixelFormat;
            this.ImageData = Copy(image);
            if ((pixelFormat == PixelFormat.Format1bppIndexed) || ((pixelFormat == PixelFormat.Format4bppIndexed) || (pixelFormat == PixelFormat.Format8bppIndexed)))
            {
                int length = 0;
                byte[] buffer = null;
                length = image.ImageData.Palette.Entries.Length;
                buffer = new byte[4 * length];
                int index = 0;
                ColorPalette palette = image.ImageData.Palette;
                // Walks the source palette entries and writes each one back into the palette
                // object taken from the source. It also packs A, R, G, B into buffer at offsets
                // 4*index to 4*index+3, so entry 2 fills bytes 8 to 11.
                foreach (Color color in image.ImageData.Palette.Entries)
                {
                    buffer[4 * index] = color.A;
                    buffer[(4 * index) + 1] = color.R;
                    buffer[(4 * index) + 2] = color.G;
                    buffer[(4 * index) + 3] = color.B;
                    palette.Entries[index] = Color.FromArgb(color.A, color.R, color.G, color.B);
                    index++;
                }
                // The palette is assigned to the new bitmap, which Copy created as Format32bppRgb
                // for every indexed source.
                this.imgData.Palette = palette;
            }
        }

        /// <summary>
        /// Builds an independent bitmap of the same pixel size by drawing the source onto it.
        /// Indexed formats become Format32bppRgb, since GDI+ cannot create a Graphics on an indexed
        /// bitmap; all other formats are kept.
        /// </summary>
        private static Bitmap Copy(IxtadorImage bm)
        {
            Bitmap imageData = bm.ImageData;
            Bitmap result = null;
            if (imageData.PixelFormat == PixelFormat.Format1bppIndexed || (imageData.PixelFormat == PixelFormat.Format4bppIndexed || imageData.PixelFormat == PixelFormat.Format8bppIndexed))
            {
                result = new Bitmap(imageData.Width, imageData.Height, PixelFormat.Format32bppRgb);
            }
            else
            {
                result = new Bitmap(imageData.Width, imageData.Height, imageData.PixelFormat);
            }
            Graphics graphics = Graphics.FromImage(result);
            // SourceCopy writes source pixels, alpha included, over the destination instead of
            // blending them with it.
            graphics.CompositingMode = CompositingMode.SourceCopy;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            // Nearest-neighbour sampling with a half-pixel offset maps each source pixel to one
            // destination pixel at this 1:1 scale, so neighbouring colours are not mixed.
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.PixelOffsetMode = PixelOffsetMode.Half;
            graphics.DrawImage(bm.ImageData, new Rectangle(0, 0, imageData.Width, imageData.Height), 0, 0, bm.ImageData.Width, bm.ImageData.Height, GraphicsUnit.Pixel);
            graphics.Dispose();
            return result;
        }

        /// <summary>
        /// Disposes the bitmap through Dispose(true), then tells the garbage collector not to
        /// finalize this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The bitmap is disposed only on an explicit Dispose call, but the field is cleared in
            // both cases, so a second call finds null and does nothing more.
            if (disposing && (this.imgData != null))
            {
                this.imgData.Dispose();
            }
            this.imgData = null;
        }

        /// <summary>
        /// After the base shape data it writes image angle, height, width, italic angle, then a
        /// presence flag plus the location, then a presence flag plus the bitmap block. Deserialize
        /// must read these in exactly this order.
        /// </summary>
        public override unsafe void Serialize(BinaryWriter writer, float serializeVersion)
        {
            int height;
            int width;
            int stride;
            base.Serialize(writer, serializeVersion);
            writer.Write(this.imgAngle);
            writer.Write(this.imgHeight);
            writer.Write(this.imgWidth);
            writer.Write((float) this.italicAngle);
            if (this.imgLocation == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                this.imgLocation.Serialize(writer);
            }
            if (this.imgData == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                byte[] imgRawData = null;
                int paletteCountEntry = 0;
                byte[] paletteColors = null;
                bool isIndexedPixelFormat = false;
                // Locks the whole bitmap read-only in its own format, so the copied bytes are the
                // native row layout, padding included.
                BitmapData bmpData = this.imgData.LockBits(new Rectangle(0, 0, this.imgData.Width, this.imgData.Height), ImageLockMode.ReadOnly, this.imgData.PixelFormat);
                width = bmpData.Width;
                height = bmpData.Height;
                stride = bmpData.Stride;
                PixelFormat pixelFormat = bmpData.PixelFormat;
                // Copies Stride*Height bytes, so each row's padding is stored too. For example, a
                // 10x5 bitmap with stride 32 yields 160 bytes.
                int length = bmpData.Stride * bmpData.Height;
                imgRawData = new byte[length];
                IntPtr ptr = (IntPtr) bmpData.Scan0.ToPointer();
                Marshal.Copy(ptr, imgRawData, 0, length);
                // Unlocked right after the copy; from here on the pixels are used only from the
                // managed array.
                this.imgData.UnlockBits(bmpData);
                // Only the three indexed formats carry a palette, and each entry is written as
                // four bytes A, R, G, B.
                if (pixelFormat == PixelFormat.Format1bppIndexed || (pixelFormat == PixelFormat.Format4bppIndexed || pixelFormat == PixelFormat.Format8bppIndexed))
                {
                    isIndexedPixelFormat = true;
                    paletteCountEntry = this.imgData.Palette.Entries.Length;
                    paletteColors = new byte[4 * paletteCountEntry];
                    int index = 0;
                    foreach (Color color in this.imgData.Palette.Entries)
                    {
                        paletteColors[4 * index] = color.A;
                        paletteColors[(4 * index) + 1] = color.R;
                        paletteColors[(4 * index) + 2] = color.G;
                        paletteColors[(4 * index) + 3] = color.B;
                        index++;
                    }
                }
                // The bitmap block is width, height and the indexed flag; then palette count and
                // 4*count palette bytes only when indexed; then stride, pixel format as int and
                // the raw rows.
                writer.Write(width);
                writer.Write(height);
                writer.Write(isIndexedPixelFormat);
                if (isIndexedPixelFormat)
                {
                    writer.Write(paletteCountEntry);
                    writer.Write(paletteColors);
                }
                writer.Write(stride);
                writer.Write((int) pixelFormat);
                writer.Write(imgRawData);
            }
        }

        /// <summary>
        /// Reads the layout written by Serialize in the same order. When the location flag is set,
        /// the values are read into the existing location object rather than a new one.
        /// </summary>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            this.imgAngle = reader.ReadSingle();
            this.imgHeight = reader.ReadSingle();
            this.imgWidth = reader.ReadSingle();
            this.italicAngle = reader.ReadSingle();
            if (reader.ReadBoolean())
            {
                this.imgLocation.Deserialize(reader);
            }
            else
            {
                this.imgLocation = null;
            }
            if (reader.ReadBoolean())
            {
                int paletteCountEntry = 0;
                byte[] paletteColors = null;
                int width = reader.ReadInt32();
                int height = reader.ReadInt32();
                bool isIndexedPixelFormat = reader.ReadBoolean();
                // Width and height must both be positive before any buffer is sized from them. The
                // indexed flag has already been read, so the stream stays aligned with Serialize's
                // layout.
                if (width <= 0 || height <= 0)
                {
                    throw new InvalidDataException("Invalid image size.");
                }
                if (isIndexedPixelFormat)
                {
                    paletteCountEntry = reader.ReadInt32();
                    // A palette count outside 0..256 is rejected, 256 being the most entries an
                    // 8-bit indexed format holds.
                    if (paletteCountEntry < 0 || paletteCountEntry > 256)
                    {
                        throw new InvalidDataException("Invalid palette size.");
                    }
                    // ReadBytes returns fewer bytes at the end of the stream instead of throwing,
                    // so the length check turns a truncated palette into EndOfStreamException.
                    paletteColors = reader.ReadBytes(4 * paletteCountEntry);
                    if (paletteColors.Length < 4 * paletteCountEntry)
                    {
                        throw new EndOfStreamException();
                    }
                }
                int stride = reader.ReadInt32();
                PixelFormat pixelFormat = (PixelFormat) reader.ReadInt32();
                // This is the smallest row size in whole bytes for this width and format. Width 10
                // at 24 bits gives (240+7)/8 = 30, and width 10 at 1 bit gives (10+7)/8 = 2; long
                // arithmetic keeps large widths from overflowing.
                long minStride = (((long) width * Image.GetPixelFormatSize(pixelFormat)) + 7) / 8;
                if (stride <= 0 || stride < minStride)
                {
                    throw new InvalidDataException("Invalid image stride.");
                }
                // Stride times height is computed as long and checked before the cast, because a
                // byte array cannot exceed int.MaxValue elements. Stride 32 and height 5 ask for
                // 160 bytes.
                long totalLength = (long) stride * height;
                if (totalLength > int.MaxValue)
                {
                    throw new InvalidDataException("Invalid image size.");
                }
                int length = (int) totalLength;
                byte[] imgData = null;
                imgData = reader.ReadBytes(length);
                if (imgData.Length < length)
                {
                    throw new EndOfStreamException();
                }
                // The rows are copied into a bitmap that owns its pixel memory, so no separate
                // buffer has to stay allocated while the bitmap lives.
                Bitmap ownedBitmap = new Bitmap(width, height, pixelFormat);
                // Locked write-only in the stored format. The new bitmap's stride can differ from
                // the stored stride, so rows are copied one at a time.
                BitmapData ownedData = ownedBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, pixelFormat);
                try
                {
                    for (int row = 0; row < height; row++)
                    {
                        // Each destination row starts at Scan0 plus row times the bitmap's stride,
                        // and each source row at row times the stored stride. Only minStride bytes
                        // are copied, so padding is left out: with stored stride 32 and minStride
                        // 30, row 3 reads bytes 96 to 125.
                        IntPtr rowPtr = new IntPtr(ownedData.Scan0.ToInt64() + ((long) row * ownedData.Stride));
                        Marshal.Copy(imgData, row * stride, rowPtr, (int) minStride);
                    }
                }
                finally
                {
                    // UnlockBits runs even if a row copy throws, so the bitmap is not left locked.
                    ownedBitmap.UnlockBits(ownedData);
                }
                // The field is set directly, bypassing ImageData, so the change sequence id keeps
                // its previous value. A bitmap held before is not disposed here.
                this.imgData = ownedBitmap;
                if (isIndexedPixelFormat)
                {
                    ColorPalette palette = this.imgData.Palette;
                    // Copies only as many entries as both the stored palette and the new bitmap's
                    // palette hold. A stored count of 256 going into a 16-entry palette copies 16.
                    int entryLimit = Math.Min(paletteCountEntry, palette.Entries.Length);
                    for (int index = 0; index < (4 * entryLimit); index += 4)
                    {
                        int entryIndex = index / 4;
                        palette.Entries[entryIndex] = Color.FromArgb(paletteColors[index], paletteColors[index + 1], paletteColors[index + 2], paletteColors[index + 3]);
                    }
                    // Palette hands out a copy, so the edited copy has to be assigned back before
                    // the bitmap uses it.
                    this.imgData.Palette = palette;
                }
            }
            else
            {
                this.imgData = null;
            }
        }

        public float ImageWidth
        {
            get
            {
                return this.imgWidth;
            }
            set
            {
                this.imgWidth = value;
            }
        }

        public float ImageHeight
        {
            get
            {
                return this.imgHeight;
            }
            set
            {
                this.imgHeight = value;
            }
        }

        public float ImageAngle
        {
            get
            {
                return this.imgAngle;
            }
            set
            {
                this.imgAngle = value;
            }
        }

        /// <summary>
        /// Storing a different object, null included, takes a fresh change sequence id, while
        /// assigning the same object again keeps the id. The previous bitmap is not disposed.
        /// </summary>
        public Bitmap ImageData
        {
            get
            {
                return this.imgData;
            }
            set
            {
                if (this.imgData != value)
                {
                    this.imgDataChangeSequenceId = IdFactory.GetUniqueId();
                    this.imgData = value;
                }
            }
        }

        public IxtadorPoint Location
        {
            get
            {
                return this.imgLocation;
            }
            set
            {
                this.imgLocation = value;
            }
        }

        public override IxtadorShapeType ShapeType
        {
            get
            {
                return IxtadorShapeType.Image;
            }
        }

        /// <summary>
        /// Builds a new read-only wrapper around the current location on every call.
        /// </summary>
        public override IxtadorPointReadOnly BasePoint
        {
            get
            {
                return new IxtadorPointReadOnly(this.imgLocation);
            }
        }

        /// <summary>
        /// Publicly settable, so callers can overwrite the stamp that ImageData and CopyShape
        /// assign.
        /// </summary>
        public int ImageDataChangeSequenceId
        {
            get
            {
                return this.imgDataChangeSequenceId;
            }
            set
            {
                this.imgDataChangeSequenceId = value;
            }
        }

        public float ItalicAngle
        {
            get
            {
                return this.italicAngle;
            }
            set
            {
                this.italicAngle = value;
            }
        }

        public object SyncRoot
        {
            get
            {
                if (this.syncRoot == null)
                {
                    // CompareExchange installs the new object only while the field is still null,
                    // so concurrent first callers all get the same lock object, and a losing
                    // caller's object is discarded.
                    Interlocked.CompareExchange(ref this.syncRoot, new object(), null);
                }
                return this.syncRoot;
            }
        }
    }
}
