/*
 * Moves the shape-level fields of an image snapshot (flag, color, thickness, extender,
 * manipulator) between a live IxtadorShape and an ImageWithoutRasterPropertyInUndoRedo, and writes
 * or reads them as one binary block. The snapshot class calls these helpers from its own copy and
 * serialize methods. Each copy helper runs in one direction. The deserializer must read the fields
 * in exactly the order the serializer wrote them.
 */
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using System.IO;

namespace Ixtador.Framework.UndoRedo
{
    public static class ImageUndoRedoUtil
    {
        #region U&R Image class helpers

        public static void CopyIxtadorShapePropertiesOnlyToIxtadorShape(ImageWithoutRasterPropertyInUndoRedo sourceUndoRedoImage, IxtadorShape destinationImage)
        {
            // Copy: m_ShapeFlag, m_Color, m_Thickness, m_ShapeExtender, m_ShapeManipulator
            destinationImage.Color = sourceUndoRedoImage.Color;
            destinationImage.Thickness = sourceUndoRedoImage.Thickness;
            
            destinationImage.ShapeFlag = sourceUndoRedoImage.ShapeFlag;
            // The extender goes through Clone(), while the manipulator below is assigned as the
            // same reference; a null extender on the snapshot clears the shape's extender.
            if (sourceUndoRedoImage.ShapeExtender != null)
                destinationImage.Extender = sourceUndoRedoImage.ShapeExtender.Clone();
            else
                destinationImage.Extender = null;
            destinationImage.Manipulator = sourceUndoRedoImage.ShapeManipulator;
        }

        public static void CopyIxtadorShapePropertiesOnlyFromIxtadorShape(IxtadorShape sourceImage, ImageWithoutRasterPropertyInUndoRedo destinationUndoRedoImage)
        {
            // Copy: m_ShapeFlag, m_Color, m_Thickness, m_ShapeExtender, m_ShapeManipulator
            destinationUndoRedoImage.Color = sourceImage.Color;
            destinationUndoRedoImage.Thickness = sourceImage.Thickness;
            
            destinationUndoRedoImage.ShapeFlag = sourceImage.ShapeFlag;
            // Same split as the reverse copy: Clone() for the extender, a shared reference for the
            // manipulator.
            if (sourceImage.Extender != null)
                destinationUndoRedoImage.ShapeExtender = sourceImage.Extender.Clone();
            else
                destinationUndoRedoImage.ShapeExtender = null;
            destinationUndoRedoImage.ShapeManipulator = sourceImage.Manipulator;

        }

        /// <summary>
        /// The write order here (flag, color, thickness, manipulator type, extender flag, extender)
        /// must match DeserializeIxtadorShapePropertiesOnly exactly.
        /// </summary>
        public static void SerializeIxtadorShapePropertiesOnly(ImageWithoutRasterPropertyInUndoRedo undoRedoImage, BinaryWriter writer, float serializeVersion)
        {
            // Serialize: m_ShapeFlag, m_Color, m_Thickness, m_ShapeExtender, m_ShapeManipulator
            writer.Write((int)undoRedoImage.ShapeFlag);
            writer.Write(undoRedoImage.Color);
            writer.Write(undoRedoImage.Thickness);
            // Only the manipulator's type is stored, not its state; a null manipulator is written
            // as 0.
            if (undoRedoImage.ShapeManipulator != null)
                writer.Write((int)undoRedoImage.ShapeManipulator.ManipulatorType);
            else
                writer.Write((int)0);

            if (undoRedoImage.ShapeExtender == null)
                writer.Write((bool)false);
            else
            {
                writer.Write((bool)true);
                undoRedoImage.ShapeExtender.Serialize(writer, serializeVersion);
            }
        }

        public static void DeserializeIxtadorShapePropertiesOnly(ImageWithoutRasterPropertyInUndoRedo undoRedoImage, BinaryReader reader, float deserializeVersion)
        {
            // Deserialize: m_ShapeFlag, m_Color, m_Thickness, m_ShapeExtender, m_ShapeManipulator
            undoRedoImage.ShapeFlag = (IxtadorShapeFlags)reader.ReadInt32();
            undoRedoImage.Color = reader.ReadInt32();
            // Streams from versions before 21 get the top eight bits of the color forced to ones,
            // so a stored 0x00123456 becomes 0xFF123456; newer streams keep the value as read.
            if (deserializeVersion < 21f)
                undoRedoImage.Color |= unchecked((int)0xFF000000);
            undoRedoImage.Thickness = reader.ReadSingle();
            IxtadorManipulatorType manipulatorType = (IxtadorManipulatorType)reader.ReadInt32();
            // The manipulator is rebuilt from the stored type by ShapeFactory, including type 0
            // when none was written.
            undoRedoImage.ShapeManipulator = Factory.ShapeFactory.GetManipulator(manipulatorType);

            bool extenderExists = reader.ReadBoolean();
            // With a false flag nothing is read for the extender and any extender already on the
            // snapshot stays; otherwise an existing one is overwritten in place and a new
            // PropertyExtender is made only if none exists.
            if (extenderExists == true)
            {
                if (undoRedoImage.ShapeExtender == null)
                {
                    undoRedoImage.ShapeExtender = new PropertyExtender();
                }
                undoRedoImage.ShapeExtender.Deserialize(reader, deserializeVersion);
            }
        }

        #endregion
    }
}
