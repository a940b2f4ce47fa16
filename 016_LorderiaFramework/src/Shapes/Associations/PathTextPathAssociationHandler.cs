/*
 * Links a path-text shape to the shape whose outline it follows, and writes or reads that link as
 * part of a binary shape document. Initialize or Deserialize resolves both shapes and stores a
 * length for the dependent shape, which DependentShapeLength exposes. Deserialize also assigns the
 * dependent shape as the path text's Path. The stream layout depends on the version: Version1000
 * holds two plain integers, versions up to Version1001 hold two composite indices, and Version1003
 * and later add the stored length after the indices. For the older layouts the length is
 * recomputed on read.
 */
using System.IO;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Shapes.Associations
{
    public class PathTextPathAssociationHandler : IShapeAssociationHandler
    {
        public PathTextPathAssociationHandler()
        {
        }

        #region IShapeAssociationHandler Implementation
        /// <summary>
        /// The path-text shape, returned as AssociatedShape. Deserialize casts it to
        /// LorderiaPathText, so any other shape type throws InvalidCastException there.
        /// </summary>
        private LorderiaShape m_lorderiaShape1; //Path Text
        private LorderiaShape m_lorderiaShape2; //path

        /// <summary>
        /// Length of the dependent shape. It is computed by PathTextUtil in Initialize and in the
        /// older-format reads, and taken from the stream for Version1003 and later.
        /// </summary>
        private float m_Num1;

        private ShapeDocument m_ShapeDoc;

        public LorderiaShape AssociatedShape
        {
            get { return m_lorderiaShape1; }
        }

        public LorderiaShape DependentShape
        {
            get { return m_lorderiaShape2; }
        }

        public float DependentShapeLength
        {
            get { return m_Num1; }
            set { m_Num1 = value; }
        }

        public ShapeDocument Document
        {
            get { return m_ShapeDoc; }
            set { m_ShapeDoc = value; }
        }

        public LorderiaAssociationHandlerType HandlerType
        {
            get { return LorderiaAssociationHandlerType.PathTextAndShape; }
        }

        /// <summary>
        /// Reads the fields in the same order that Serialize writes them for the same version. Both
        /// referenced shapes must already be findable in shapeDocument before FindShape can resolve
        /// them.
        /// </summary>
        public void Deserialize(ShapeDocument shapeDocument, BinaryReader reader, float deserializeVersion)
        {
            if (deserializeVersion == LorderiaVersion.Version1000)
            {
                int indexShape1 = reader.ReadInt32();
                int indexShape2 = reader.ReadInt32();

                m_lorderiaShape1 = shapeDocument.FindShape(indexShape1);
                m_lorderiaShape2 = shapeDocument.FindShape(indexShape2);
                {
                    ((LorderiaPathText)m_lorderiaShape1).Path = m_lorderiaShape2;
                    // This layout stores no length, so it is measured from the resolved path
                    // shape.
                    this.m_Num1 = PathTextUtil.FindLengthOfShape(m_lorderiaShape2);
                }
            }
            else if (deserializeVersion <= LorderiaVersion.Version1001)
            {
                // Each CompositeIndex reads its own fields, so the two calls consume the stream in
                // the same order that Serialize wrote the indices.
                CompositeIndex indexShape1 = new CompositeIndex();
                CompositeIndex indexShape2 = new CompositeIndex();

                indexShape1.Deserialize(reader, deserializeVersion);
                indexShape2.Deserialize(reader, deserializeVersion);

                m_lorderiaShape1 = shapeDocument.FindShape(indexShape1);
                m_lorderiaShape2 = shapeDocument.FindShape(indexShape2);

                ((LorderiaPathText)m_lorderiaShape1).Path = m_lorderiaShape2;
                this.m_Num1 = PathTextUtil.FindLengthOfShape(m_lorderiaShape2);
            }
            else if (deserializeVersion >= LorderiaVersion.Version1003)
            {
                CompositeIndex indexShape1 = new CompositeIndex();
                CompositeIndex indexShape2 = new CompositeIndex();

                indexShape1.Deserialize(reader, deserializeVersion);
                indexShape2.Deserialize(reader, deserializeVersion);

                m_lorderiaShape1 = shapeDocument.FindShape(indexShape1);
                m_lorderiaShape2 = shapeDocument.FindShape(indexShape2);

                ((LorderiaPathText)m_lorderiaShape1).Path = m_lorderiaShape2;
                // The length follows the two indices, as Serialize writes it. The stored value is
                // used as-is rather than being measured again.
                this.m_Num1 = reader.ReadSingle();
            }
        }

        /// <summary>
        /// Unlike Deserialize, this does not assign dependentShape as the path text's Path. It only
        /// records both shapes and measures the dependent shape's length.
        /// </summary>
        public void Initialize(LorderiaShape associatedShape, LorderiaShape dependentShape)
        {
            this.m_lorderiaShape1 = associatedShape;
            this.m_lorderiaShape2 = dependentShape;
            this.m_Num1 = PathTextUtil.FindLengthOfShape(m_lorderiaShape2);
        }

        /// <summary>
        /// The layout must mirror Deserialize for each version, because the reader relies on order
        /// alone and has no field markers.
        /// </summary>
        public void Serialize(ShapeDocument shapeDocument, BinaryWriter writer, float serializeVersion)
        {
            if (serializeVersion == LorderiaVersion.Version1000)
            {
                writer.Write(this.m_lorderiaShape1.Id);
                writer.Write(m_lorderiaShape2.Id);
            }
            else if (serializeVersion <= LorderiaVersion.Version1001)
            {
                CompositeIndex indexShape1 = shapeDocument.FindShapeIndex(m_lorderiaShape1);
                CompositeIndex indexShape2 = shapeDocument.FindShapeIndex(m_lorderiaShape2);

                indexShape1.Serialize(writer, serializeVersion);
                indexShape2.Serialize(writer, serializeVersion);
            }
            else if (serializeVersion >= LorderiaVersion.Version1003)
            {
                CompositeIndex indexShape1 = shapeDocument.FindShapeIndex(m_lorderiaShape1);
                CompositeIndex indexShape2 = shapeDocument.FindShapeIndex(m_lorderiaShape2);

                indexShape1.Serialize(writer, serializeVersion);
                indexShape2.Serialize(writer, serializeVersion);
                // Written last, so a Version1003-or-later reader can take it with ReadSingle after
                // the two indices.
                writer.Write(m_Num1);
            }
        }

        #endregion
    }
}
