using Lorderia.Framework.Util;
using LORDERIA.ObjectLibrary;

using System.IO;

namespace Lorderia.Framework.Shapes.Associations
{
    /// <summary>
    /// Represents the association between the associated line and the dependent line.
    /// </summary>
    public class LineParallelAssociationHandler : IShapeAssociationHandler
    {
        // Association of two lines. 
        private LorderiaShape shape1;        // Line
        /// <summary>
        /// Working copy of the dependent line, cloned from shape3 when the handler is set up or
        /// loaded. It is never written out.
        /// </summary>
        private LorderiaShape shape2;       

        // Holds the previous copy of the associated line. The copy is used to update 
        // the associated line. 
        private LorderiaShape shape3;   

        public LineParallelAssociationHandler()
        {
        }

        #region comments
        /// <summary>
        /// This member overrides IShapeAssociationHandler.Deserialize.
        /// </summary>
        #endregion
        public void Deserialize(ShapeDocument shapeDocument, System.IO.BinaryReader reader, float deserializeVersion)
        {
            // Reads the two ids in the same order Serialize writes them: associated shape first,
            // then dependent shape.
            int id1 = reader.ReadInt32();
            int id2 = reader.ReadInt32();

            shape1 = shapeDocument.FindShape(id1);
            shape3 = shapeDocument.FindShape(id2);

          
            // Create a temp. copy
            shape2 = (LorderiaLine)shape3.Clone();
        }

        #region comments
        /// <summary>
        /// This member overrides IShapeAssociationHandler.Initialize.
        /// </summary>
        #endregion
        public void Initialize(LorderiaShape associatedShape, LorderiaShape dependentShape)
        {
            shape1 = associatedShape;
           
            shape3 = dependentShape;

            // Create a temp. copy
            shape2 = dependentShape.Clone();
        }

        #region comments
        /// <summary>
        /// This member overrides IShapeAssociationHandler.Serialize.
        /// </summary>
        #endregion
        public void Serialize(ShapeDocument shapeDocument, System.IO.BinaryWriter writer, float serializeVersion)
        {
            // Only ids are stored. The working copy is rebuilt from the dependent shape on load,
            // so it is not persisted.
            writer.Write(shape1.Id);

            writer.Write(shape3.Id);
          
        }

        #region comments
        /// <summary>
        /// This member overrides IShapeAssociationHandler.AssociatedShape.
        /// </summary>
        #endregion
        public LorderiaShape AssociatedShape
        {
            get
            {
                return this.shape1;
            }
        }

        #region comments
        /// <summary>
        /// This member overrides IShapeAssociationHandler.DependentShape.
        /// </summary>
        #endregion
        public LorderiaShape DependentShape
        {
            get
            {
                return this.shape3;
            }
        }

        #region comments
        /// <summary>
        /// This member overrides IShapeAssociationHandler.Document.
        /// </summary>
        #endregion
        public ShapeDocument Document
        {
            get
            {
                // No document is kept: the getter always returns null and the setter discards the
                // value.
                return null;
            }
            set
            {
            }
        }

        #region comments
        /// <summary>
        /// This member overrides IShapeAssociationHandler.HandlerType.
        /// </summary>
        #endregion
        public LorderiaAssociationHandlerType HandlerType
        {
            get
            {
                return LorderiaAssociationHandlerType.ParallelLine;
            }
        }
    }
}
