/*
 * Records an image's full state, pixel bytes and palette included, before and after an edit so the
 * edit can be undone and redone, and carries that state through .NET serialization. The
 * constructor takes both snapshots from the image, and UpdateCommandAfterImageChanged later
 * replaces the after-edit snapshot with one taken from a given image. Undo and Redo copy a
 * snapshot back onto the image; a command rebuilt from serialized data first looks the image up in
 * the document by layer and shape index. ImageWithRasterPropertyInUndoRedo extends the non-raster
 * snapshot with a raw copy of the bitmap's locked pixel memory, its stride, size, format and
 * palette.
 */
using System;
using System.IO;
using System.Security.Permissions;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using System.Runtime.Serialization;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Framework.UndoRedo
{
    [Serializable]
    public class ImageWithRasterPropertyChangeCmd : ISerializable, ICommand
    {
        private IxtadorImage m_Image;
        /// <summary>
        /// Position of the image in the target document: the ShapeList index within the LayerList
        /// entry at m_LayerIndex, used after deserialization to find the live image.
        /// </summary>
        private int m_ShapeIndex, m_LayerIndex;
        private int m_UndoRedoTargetDocumentId;

        // Save undo redo properties
        private ImageWithRasterPropertyInUndoRedo m_ImagePropertyForUndo;
        private ImageWithRasterPropertyInUndoRedo m_ImagePropertyForRedo;

        /// <summary>
        /// True only for a command rebuilt by the deserialization constructor, where m_Image is a
        /// detached copy; the first Undo or Redo swaps in the document's own image and clears it. A
        /// newly constructed command leaves it false and works on the image it was given.
        /// </summary>
        private bool m_LastExecuteResult;

        #region constructors

        public ImageWithRasterPropertyChangeCmd(int undoRedoTargetDocumentId, IxtadorImage image, int shapeIndex, int layerIndex)
        {
            m_UndoRedoTargetDocumentId = undoRedoTargetDocumentId;
            m_LayerIndex = layerIndex;
            m_ShapeIndex = shapeIndex;
            m_Image = image;

            // Both snapshots start from the image as it is now, so until
            // UpdateCommandAfterImageChanged runs, Redo restores the same state as Undo.
            m_ImagePropertyForUndo = new ImageWithRasterPropertyInUndoRedo();
            m_ImagePropertyForUndo.CopyFromIxtadorImage(image);
            // if execute result is fail, this value would be replaced to last edited image property
            m_ImagePropertyForRedo = new ImageWithRasterPropertyInUndoRedo();
            m_ImagePropertyForRedo.CopyFromIxtadorImage(image);
        }


        // This below deserialization constructor should be implemented for reconstructing istance from xml string
        // Visibility of XmlDeserializationConstructor may be protected or public
        // When using serialized Command, derived class that has ISerialize has to call this deserialization constructor first.
        protected ImageWithRasterPropertyChangeCmd(SerializationInfo info, StreamingContext context)
        {        
            // Get simple data
            m_ShapeIndex = (int)info.GetInt32("m_ShapeIndex");
            m_LayerIndex = (int)info.GetInt32("m_LayerIndex");
            m_UndoRedoTargetDocumentId = (int)info.GetInt32("m_UndoRedoTargetDocumentId");

            // Get complicated data - shape and ReplaceRasterPropertyInImageUndoRedo
            byte[] serializedGeom = new byte[0];
            // SerializedGeom holds, in order, the shape type as an int, the shape, the undo
            // snapshot and the redo snapshot, as GetObjectData writes them; the reads below must
            // follow that order.
            serializedGeom = (byte[])info.GetValue("SerializedGeom", serializedGeom.GetType());
            MemoryStream ms = new MemoryStream(serializedGeom);
            BinaryReader reader = new BinaryReader(ms);

            // Read IxtadorShapeType and new my instance
            IxtadorShapeType shapeType = (IxtadorShapeType)reader.ReadInt32();
            // The factory builds an empty shape of the stored type, which is cast to IxtadorImage
            // and then filled from the stream.
            m_Image = (IxtadorImage)Factory.ShapeFactory.CreateShape(shapeType);

            m_Image.Deserialize(reader, IxtadorVersion.LatestVersion);

            m_ImagePropertyForUndo = new ImageWithRasterPropertyInUndoRedo();
            // The snapshot is first filled from the rebuilt image so that fields Deserialize
            // leaves untouched, such as the palette when none is stored or an extender when none
            // is flagged, hold the image's values instead of defaults.
            m_ImagePropertyForUndo.CopyFromIxtadorImage(m_Image);
            m_ImagePropertyForUndo.Deserialize(reader, IxtadorVersion.LatestVersion);

            // if execute result is fail, this value would be replaced to last edited image property
            m_ImagePropertyForRedo = new ImageWithRasterPropertyInUndoRedo();
            m_ImagePropertyForRedo.CopyFromIxtadorImage(m_Image);
            m_ImagePropertyForRedo.Deserialize(reader, IxtadorVersion.LatestVersion);
            m_LastExecuteResult = true;
        }
        #endregion

        /// <summary>
        /// Takes a fresh snapshot, pixels included, from the given image as the state Redo
        /// restores; the undo snapshot is not touched.
        /// </summary>
        public void UpdateCommandAfterImageChanged(IxtadorImage image)
        {
            m_ImagePropertyForRedo = new ImageWithRasterPropertyInUndoRedo();
            m_ImagePropertyForRedo.CopyFromIxtadorImage(image);
        }

        #region ICommand Members

        // this command is added to queue only when previous execution is fail
        // in that case image is changed back to last edited
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // On the first call after deserialization the live image is resolved through the
            // stored document id, layer index and shape index; both indices must still point at an
            // image, or the lookup or the cast fails.
            if (m_LastExecuteResult == true)
            {
                m_LastExecuteResult = false;
                ShapeDocument shapeDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_UndoRedoTargetDocumentId);
                IxtadorLayer layer = shapeDocument.LayerList[m_LayerIndex];
                m_Image = (IxtadorImage)layer.ShapeList[m_ShapeIndex];
                m_LastExecuteResult = false;
            }
            // Applies the before-edit snapshot, which also replaces the image's bitmap with a new
            // one rebuilt from the stored bytes.
            m_ImagePropertyForUndo.CopyToIxtadorImage(m_Image);
        }

        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_LastExecuteResult == true)
            {
                m_LastExecuteResult = false;
                ShapeDocument shapeDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_UndoRedoTargetDocumentId);
                IxtadorLayer layer = shapeDocument.LayerList[m_LayerIndex];
                m_Image = (IxtadorImage)layer.ShapeList[m_ShapeIndex];               
                m_LastExecuteResult = false;
            }
            // Applies the after-edit snapshot in the same way as Undo.
            m_ImagePropertyForRedo.CopyToIxtadorImage(m_Image);
        }

        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // Image is accessed by reference in constructor, so it is changed already
            // therefore nothing should be done in here
        }

        #endregion

        // Layout of serialized data (after property serialize)
        // [cmdTypeName] [undoredo target id] [layer index] [shape index ] [shape type] [shape] [property for undo] [property for redo]
        // This GetObjectData function should be explicitly called from the implementation of Command's ISerializable.GetObjectData()

        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Save simple variable
            info.AddValue("m_ShapeIndex", m_ShapeIndex);
            info.AddValue("m_LayerIndex", m_LayerIndex);
            info.AddValue("m_UndoRedoTargetDocumentId", m_UndoRedoTargetDocumentId);
            
            // Save shape and ReplaceRasterPropertyInImageUndoRedo
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);

            // Write Shape type
            writer.Write((int)m_Image.ShapeType);

            // Write Shape
            m_Image.Serialize(writer, IxtadorVersion.LatestVersion);
            
            // Write ReplaceRasterPropertyInImageUndoRedo
            m_ImagePropertyForUndo.Serialize(writer, IxtadorVersion.LatestVersion);
            m_ImagePropertyForRedo.Serialize(writer, IxtadorVersion.LatestVersion);

            // Flush pushes any buffered bytes into the MemoryStream before ToArray copies its
            // contents.
            writer.Flush();

            byte[] serializedGeom = ms.ToArray();

            // Add ship and ReplaceRasterPropertyInImageUndoRedo
            info.AddValue("SerializedGeom", serializedGeom, serializedGeom.GetType());

            writer.Close();
            ms.Close();
        }

    }


    /// <summary>
    /// Adds raster data to the base snapshot: the bitmap's pixel bytes as locked, their row stride,
    /// width, height, pixel format and, for indexed formats, the palette. The copy and serialize
    /// overrides each call the base first, so base fields always come before the raster data.
    /// </summary>
    public class ImageWithRasterPropertyInUndoRedo : ImageWithoutRasterPropertyInUndoRedo
    {
        /// <summary>
        /// Four bytes per palette entry in A, R, G, B order; m_DibPaletteBits_Size holds the entry
        /// count.
        /// </summary>
        private byte[] m_DibPaletteBits;
        private byte[] m_RawBitmapBits;
        private int m_Stride;
        private int m_BitmapWidth;
        private int m_BitmapHeight;
        private int m_DibPaletteBits_Size;
        private System.Drawing.Imaging.PixelFormat m_pixelFormat;

        public override void CopyFromIxtadorImage(IxtadorImage sourceImage)
        {
            base.CopyFromIxtadorImage(sourceImage);
            CopyImage(sourceImage);
        }

        private void CopyImage(IxtadorImage IxtadorImage)
        {
            System.Drawing.Bitmap m_Image = IxtadorImage.ImageData;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, m_Image.Width, m_Image.Height);

            // The bitmap is locked in its own pixel format, so the copied bytes are its stored
            // layout with no conversion.
            System.Drawing.Imaging.BitmapData bitmapData = m_Image.LockBits(
              rect,
              System.Drawing.Imaging.ImageLockMode.ReadOnly,
              m_Image.PixelFormat);

            m_BitmapWidth = bitmapData.Width;
            m_BitmapHeight = bitmapData.Height;
            m_Stride = bitmapData.Stride;
            m_pixelFormat = bitmapData.PixelFormat;


            // raw image data copy
            int length = m_Stride * m_BitmapHeight;
            // Stride is the byte length of one row including padding, so the buffer holds stride
            // times height bytes; a 10-pixel-wide 24bpp image has 30 pixel bytes per row padded to
            // a stride of 32, and at height 5 the buffer is 160 bytes.
            m_RawBitmapBits = new byte[length];
            IntPtr rawBitmapPointer = bitmapData.Scan0;
            System.Runtime.InteropServices.Marshal.Copy(rawBitmapPointer, m_RawBitmapBits, 0, length);

            m_Image.UnlockBits(bitmapData);            

            // lookup table copy
            if (m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed
                || m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format4bppIndexed
                || m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                // Only the three indexed formats carry a palette; 256 entries give a 1024-byte
                // array. For other formats the palette fields keep whatever values they had.
                m_DibPaletteBits_Size = m_Image.Palette.Entries.Length;
                m_DibPaletteBits = new byte[4 * m_DibPaletteBits_Size];
                int i = 0;
                foreach (System.Drawing.Color color in m_Image.Palette.Entries)
                {
                    m_DibPaletteBits[4 * i + 0] = color.A;
                    m_DibPaletteBits[4 * i + 1] = color.R;
                    m_DibPaletteBits[4 * i + 2] = color.G;
                    m_DibPaletteBits[4 * i + 3] = color.B;
                    i++;
                }
            }
        }


        public override void CopyToIxtadorImage(IxtadorImage destinationImage)
        {
            base.CopyToIxtadorImage(destinationImage);
            RestoreImage(destinationImage);
        }

        private void RestoreImage(IxtadorImage IxtadorImage)
        {
            int length = m_Stride * m_BitmapHeight;
            // The pixel bytes are copied row by row into a bitmap that owns its own memory.
            System.Drawing.Bitmap m_Image = new System.Drawing.Bitmap(m_BitmapWidth, m_BitmapHeight, m_pixelFormat);
            // The new bitmap's stride is chosen by GDI+ and may differ from the stored m_Stride,
            // so each row y is copied on its own, from offset y * m_Stride in the saved bytes to
            // Scan0 + y * the new stride.
            System.Drawing.Imaging.BitmapData bitmapData = m_Image.LockBits(
              new System.Drawing.Rectangle(0, 0, m_BitmapWidth, m_BitmapHeight),
              System.Drawing.Imaging.ImageLockMode.WriteOnly,
              m_pixelFormat);
            // Taking the smaller absolute stride keeps each row copy inside both the source row
            // and the destination row.
            int rowLength = Math.Min(Math.Abs(m_Stride), Math.Abs(bitmapData.Stride));
            for (int y = 0; y < m_BitmapHeight; y++)
            {
                System.Runtime.InteropServices.Marshal.Copy(m_RawBitmapBits, y * m_Stride, new IntPtr(bitmapData.Scan0.ToInt64() + (long)y * bitmapData.Stride), rowLength);
            }
            m_Image.UnlockBits(bitmapData);

            if (m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed
                || m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format4bppIndexed
                || m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                int j = 0;
                // Image.Palette returns a copy, so entries are edited on that copy and assigned
                // back below; without the assignment the bitmap would keep its default palette.
                System.Drawing.Imaging.ColorPalette palette = m_Image.Palette;
                for (int i = 0; i < m_DibPaletteBits_Size; i++)
                {
                    j = i * (4);
                    // Rebuilds each entry from its four stored bytes in the A, R, G, B order
                    // CopyImage wrote.
                    palette.Entries[i] = System.Drawing.Color.FromArgb(m_DibPaletteBits[j], m_DibPaletteBits[j + 1], m_DibPaletteBits[j + 2], m_DibPaletteBits[j + 3]);
                }
                m_Image.Palette = palette;
            }
            // The image receives a newly built bitmap while the snapshot keeps its byte arrays, so
            // the same snapshot can be applied again.
            IxtadorImage.ImageData = m_Image;
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);

            // A leading bool tells the reader whether any raster data follows.
            if (m_RawBitmapBits == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                bool isExistLUT = false;
                if (m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed
                    || m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format4bppIndexed                    
                    || m_pixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
                {
                    isExistLUT = true;
                }
                // Layout after the flag: width, height, palette flag, then palette count and bytes
                // if indexed, stride, pixel format as int, and raw pixels. BinaryWriter writes
                // byte arrays without a length, so Deserialize recomputes each length from the
                // values read before it.
                writer.Write(m_BitmapWidth);
                writer.Write(m_BitmapHeight);
                writer.Write(isExistLUT);
                if (isExistLUT == true)
                {
                    writer.Write(m_DibPaletteBits_Size);
                    writer.Write(m_DibPaletteBits);
                }
                writer.Write(m_Stride);
                writer.Write((int)m_pixelFormat);
                writer.Write(m_RawBitmapBits);
            }
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);

            if (reader.ReadBoolean() == true)
            {
                int DIBPaletteBits_size = 0;
                m_BitmapWidth = reader.ReadInt32();
                m_BitmapHeight = reader.ReadInt32();
                bool IsExistLUT = reader.ReadBoolean();
                if (IsExistLUT == true )
                {
                    DIBPaletteBits_size = reader.ReadInt32();
                    // The palette byte count is recomputed as four times the entry count written
                    // ahead of it.
                    m_DibPaletteBits = reader.ReadBytes(4 * DIBPaletteBits_size);
                    m_DibPaletteBits_Size = DIBPaletteBits_size;
                }
                m_Stride = reader.ReadInt32();
                m_pixelFormat = (System.Drawing.Imaging.PixelFormat)reader.ReadInt32();
                // The pixel byte count is stride times height, matching the buffer CopyImage
                // filled, which is why both are read first.
                int length = m_Stride * m_BitmapHeight;
                m_RawBitmapBits = reader.ReadBytes(length);
            }
            else
            {
                // With no raster data only the pixel buffer is cleared; width, height, stride and
                // palette keep their earlier values.
                m_RawBitmapBits = null;
            }
        }
    }
}
