using System;
using System.IO;
using System.Security.Permissions;
using Ixtador.Framework.Shapes;
using System.Runtime.Serialization;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Serialize;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// Records an image's geometry and style before and after an edit. Undo and Redo copy one
    /// snapshot or the other back onto the image.
    /// </summary>
    [Serializable]
    public class ImageWithoutRasterPropertyChangeCmd : ISerializable, ICommand
    {
        private IxtadorImage m_Image;
        private int m_ShapeIndex, m_LayerIndex;
        private int m_UndoRedoTargetDocumentId;

        // Save undo redo properties
        private ImageWithoutRasterPropertyInUndoRedo m_ImagePropertyForUndo;
        private ImageWithoutRasterPropertyInUndoRedo m_ImagePropertyForRedo;

        /// <summary>
        /// This is true only after deserialization. It tells Undo and Redo to find the live image
        /// in the reopened document by layer and shape index.
        /// </summary>
        private bool m_LastExecuteResult;

        #region constructors

        public ImageWithoutRasterPropertyChangeCmd(int undoRedoTargetDocumentId, IxtadorImage image, int shapeIndex, int layerIndex)
        {
            m_UndoRedoTargetDocumentId = undoRedoTargetDocumentId;
            m_LayerIndex = layerIndex;
            m_ShapeIndex = shapeIndex;
            m_Image = image;

            m_ImagePropertyForUndo = new ImageWithoutRasterPropertyInUndoRedo();
            m_ImagePropertyForUndo.CopyFromIxtadorImage(image);
            // if execute result is fail, this value would be replaced to last edited image property
            m_ImagePropertyForRedo = new ImageWithoutRasterPropertyInUndoRedo();
            // Redo starts equal to Undo. It stays that way until UpdateCommandAfterImageChanged
            // records the edited state.
            m_ImagePropertyForRedo.CopyFromIxtadorImage(image);
        }


        // This below deserialization constructor should be implemented for reconstructing istance from xml string
        // Visibility of XmlDeserializationConstructor may be protected or public
        // When using serialized Command, derived class that has ISerialize has to call this deserialization constructor first.
        protected ImageWithoutRasterPropertyChangeCmd(SerializationInfo info, StreamingContext context)
        {        
            // Get simple data
            m_ShapeIndex = (int)info.GetInt32("m_ShapeIndex");
            m_LayerIndex = (int)info.GetInt32("m_LayerIndex");
            m_UndoRedoTargetDocumentId = (int)info.GetInt32("m_UndoRedoTargetDocumentId");

            // Get complicated data - shape and ReplaceRasterPropertyInImageUndoRedo
            byte[] serializedGeom = new byte[0];
            serializedGeom = (byte[])info.GetValue("SerializedGeom", serializedGeom.GetType());
            MemoryStream ms = new MemoryStream(serializedGeom);
            BinaryReader reader = new BinaryReader(ms);

            // Read IxtadorShapeType and new my instance
            IxtadorShapeType shapeType = (IxtadorShapeType)reader.ReadInt32();
            // The stored shape type must name a IxtadorImage type, or the cast throws.
            m_Image = (IxtadorImage)ShapeFactory.CreateShape(shapeType);

            m_Image.Deserialize(reader, IxtadorVersion.LatestVersion);

            m_ImagePropertyForUndo = new ImageWithoutRasterPropertyInUndoRedo();
            // Seeding from the deserialized image supplies the Location object that Deserialize
            // fills in place. The fields that follow are then overwritten from the stream.
            m_ImagePropertyForUndo.CopyFromIxtadorImage(m_Image);
            m_ImagePropertyForUndo.Deserialize(reader, IxtadorVersion.LatestVersion);

            m_ImagePropertyForRedo = new ImageWithoutRasterPropertyInUndoRedo();
            m_ImagePropertyForRedo.CopyFromIxtadorImage(m_Image);
            m_ImagePropertyForRedo.Deserialize(reader, IxtadorVersion.LatestVersion);

            // This marks the command for lookup, because m_Image now holds a detached copy and not
            // the shape in the open document.
            m_LastExecuteResult = true;
        }
        #endregion

        /// <summary>
        /// Call this after the edit so that Redo restores the edited state instead of the original.
        /// </summary>
        public void UpdateCommandAfterImageChanged(IxtadorImage image)
        {
            m_ImagePropertyForRedo = new ImageWithoutRasterPropertyInUndoRedo();
            m_ImagePropertyForRedo.CopyFromIxtadorImage(image);
        }

        #region ICommand Members

        // this command is added to queue only when previous execution is fail
        // in that case image is changed back to last edited
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // The first Undo or Redo after a reload rebinds m_Image to the document's shape. Later
            // calls reuse it. The indices must still point at an image in that layer.
            if (m_LastExecuteResult == true)
            {
                m_LastExecuteResult = false;
                ShapeDocument shapeDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_UndoRedoTargetDocumentId);
                IxtadorLayer layer = shapeDocument.LayerList[m_LayerIndex];
                m_Image = (IxtadorImage)layer.ShapeList[m_ShapeIndex];
                m_LastExecuteResult = false;
            }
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
            m_ImagePropertyForRedo.CopyToIxtadorImage(m_Image);
        }

        /// <summary>
        /// The edit has already been applied to the live image, so recording the command does not
        /// run it again.
        /// </summary>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // Image is accessed by reference in constructor, so it is changed already
            // therefore nothing should be done in here
        }
        #endregion


        // Layout of serialized data (after property serailize)
        // [cmdTypeName] [undoredo target id] [layer index] [shape index ] [shape tyep] [shape] [property for undo] [property for redo]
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
            // Undo is written before Redo, and the constructor reads them back in the same order.
            m_ImagePropertyForRedo.Serialize(writer, IxtadorVersion.LatestVersion);

            writer.Flush();

            byte[] serializedGeom = ms.ToArray();

            // Add ship and ReplaceRasterPropertyInImageUndoRedo
            info.AddValue("SerializedGeom", serializedGeom, serializedGeom.GetType());

            writer.Close();
            ms.Close();
        }

    }


    /// <summary>
    /// A snapshot of an image's geometry plus its generic shape properties, without pixel data.
    /// </summary>
    public class ImageWithoutRasterPropertyInUndoRedo : IBinarySerializable
    {
        private float m_Width;
        private float m_Height;
        private float m_ImageAngle;

        private IxtadorPoint m_Location;
        private float m_ItalicAngle;

        // this shouldn't be changed through ImageSinglePropertyChangeCmd
        // but if those is not in undo redo command, they are conflicted each other
        // so they are contained in here
        private IxtadorShapeFlags m_ShapeFlag;
        private int m_Color;
        private float m_Thickness;
        private IPropertyExtender m_ShapeExtender;
        private IShapeManipulator m_ShapeManipulator;

        public ImageWithoutRasterPropertyInUndoRedo()
        {
            // Location is created up front because CopyFromIxtadorImage and Deserialize both fill
            // it in place.
            m_Location = new IxtadorPoint();
        }

        public IxtadorShapeFlags ShapeFlag
        {
            get { return m_ShapeFlag; }
            set { m_ShapeFlag = value; }
        }

        public int Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public float Thickness
        {
            get { return m_Thickness; }
            set { m_Thickness = value; }
        }

        public IPropertyExtender ShapeExtender
        {
            get { return m_ShapeExtender; }
            set { m_ShapeExtender = value; }
        }

        public IShapeManipulator ShapeManipulator
        {
            get { return m_ShapeManipulator; }
            set { m_ShapeManipulator = value; }
        }


        public virtual void CopyFromIxtadorImage(IxtadorImage sourceImage)
        {
            CopyIxtadorShapeProperties(sourceImage);
            m_Location.Copy(sourceImage.Location);
            m_ImageAngle = sourceImage.ImageAngle;
            m_Width = sourceImage.ImageWidth;
            m_Height = sourceImage.ImageHeight;
            m_ItalicAngle = sourceImage.ItalicAngle;
        }

        public virtual void CopyToIxtadorImage(IxtadorImage destinationImage)
        {
            CopyToIxtadorShape(destinationImage);

            destinationImage.Location.Copy(this.m_Location);
            destinationImage.ImageAngle = m_ImageAngle;
            destinationImage.ImageWidth = m_Width;
            destinationImage.ImageHeight = m_Height;
            destinationImage.ItalicAngle = m_ItalicAngle;
        }

        private void CopyToIxtadorShape(IxtadorImage image)
        {
            ImageUndoRedoUtil.CopyIxtadorShapePropertiesOnlyToIxtadorShape(this, image);
        }

        private void CopyIxtadorShapeProperties(IxtadorImage image)
        {
            ImageUndoRedoUtil.CopyIxtadorShapePropertiesOnlyFromIxtadorShape(image, this);
        }

        private void SerializeShapeProperty(BinaryWriter writer, float serializeVersion)
        {
            ImageUndoRedoUtil.SerializeIxtadorShapePropertiesOnly(this, writer, serializeVersion);
        }

        private void DeserializeShapeProperty(BinaryReader reader, float deserializeVersion)
        {
            ImageUndoRedoUtil.DeserializeIxtadorShapePropertiesOnly(this, reader, deserializeVersion);
        }

        /// <summary>
        /// The field order (shape properties, angle, height, width, italic angle, location) must
        /// match Deserialize. Height is written before width.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer, float serializeVersion)
        {
            SerializeShapeProperty(writer, serializeVersion);
            
            writer.Write(m_ImageAngle);
            writer.Write(m_Height);
            writer.Write(m_Width);
            writer.Write(m_ItalicAngle);

            if (m_Location == null)
            {
                writer.Write((bool)false);
            }
            else
            {
                writer.Write((bool)true);
                m_Location.Serialize(writer);
            }
        }

        public virtual void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            DeserializeShapeProperty(reader, deserializeVersion);
            m_ImageAngle = reader.ReadSingle();
            m_Height = reader.ReadSingle();
            m_Width = reader.ReadSingle();
            m_ItalicAngle = reader.ReadSingle();

            if (reader.ReadBoolean() == true)
            {
                m_Location.Deserialize(reader);
            }
            else
            {
                // After a false flag, Location is null. A later CopyFromIxtadorImage or
                // CopyToIxtadorImage on this snapshot would then fail on it.
                m_Location = null;
            }
        }
    }
}
