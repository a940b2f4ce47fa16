/*
 * Links a hatch shape, the associated shape, to one of its boundary shapes, the dependent shape,
 * and stores that link in a binary document. Initialize sets the pair. Serialize writes it as two
 * shape Ids for Version1000, or as two CompositeIndex values for Version1001 and later.
 * Deserialize resolves the pair against the given document, then rebuilds the hatch's boundary
 * list so that entries with the dependent shape's Id point to the resolved instance. The Document
 * property is not used by either serialization method, since both take the document as a
 * parameter.
 */
using System.Collections.Generic;
using Lorderia.Framework.UndoRedo;
using System.IO;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Shapes.Associations
{
    /// <summary>
    /// Handles associations that involve a hatch shape and its boundaries.
    /// </summary>
    public class HatchBoundaryAssociationHandler : IShapeAssociationHandler
    {

        #region IShapeAssociationHandler Members

        /// <summary>
        /// Gets the associated shape.
        /// </summary>
        /// <value>The associated shape.</value>
        /// <remarks>For this class, it is a hatch shape.</remarks>
        public LorderiaShape AssociatedShape
        {
            // This is null until Initialize or Deserialize runs.
            get { return m_associatedShape; }
        }

        /// <summary>
        /// Gets the dependent shape.
        /// </summary>
        /// <value>The dependent shape.</value>
        public LorderiaShape DependentShape
        {
            get { return m_dependentShape; }
        }

        /// <summary>
        /// Gets or sets the document of associated and dependent shape.
        /// </summary>
        /// <value>The document.</value>
        public ShapeDocument Document
        {
            get { return m_document; }
            set { m_document = value; }
        }

        /// <summary>
        /// Initializes this instance with both associated and dependent shape.
        /// </summary>
        /// <param name="associatedShape">The associated shape.</param>
        /// <param name="dependentShape">The dependent shape.</param>
        public void Initialize(LorderiaShape associatedShape, LorderiaShape dependentShape)
        {
            // Both references are stored as given. Deserialize later casts the associated shape to
            // LorderiaHatch, so that shape is expected to be a hatch.
            m_associatedShape = associatedShape;
            m_dependentShape = dependentShape;
        }

        /// <summary>
        /// Serializes this instance to writer.
        /// </summary>
        /// <param name="shapeDocument">The shape document.</param>
        /// <param name="writer">The writer.</param>
        /// <param name="serializeVersion">The serialize version.</param>
        public void Serialize(ShapeDocument shapeDocument, BinaryWriter writer, float serializeVersion)
        {
            // The Version1000 check is exact equality. A version that is neither equal to
            // Version1000 nor at least Version1001 writes nothing.
            if (serializeVersion == LorderiaVersion.Version1000)
            {
                writer.Write(m_associatedShape.Id);
                writer.Write(m_dependentShape.Id);
            }
            else if (serializeVersion >= LorderiaVersion.Version1001)
            {
                // Shapes are stored by their position in the document. On load they resolve
                // correctly only if the document rebuilds the same structure before this handler
                // is read.
                CompositeIndex associatedShapeIndex = shapeDocument.FindShapeIndex(m_associatedShape);
                CompositeIndex dependentShapeIndex = shapeDocument.FindShapeIndex(m_dependentShape);
                associatedShapeIndex.Serialize(writer, serializeVersion);
                dependentShapeIndex.Serialize(writer, serializeVersion);
            }
        }

        /// <summary>
        /// Deserializes the instance and initialize the associated and dependent shape.
        /// </summary>
        /// <param name="shapeDocument">The shape document.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="deserializeVersion">The deserialize version.</param>
        public void Deserialize(ShapeDocument shapeDocument, BinaryReader reader, float deserializeVersion)
        {
            // This must mirror the Version1000 layout of Serialize: two Int32 Ids, associated
            // shape first.
            if (deserializeVersion == LorderiaVersion.Version1000)
            {
                int associatedShapeId = reader.ReadInt32();
                int dependentShapeId = reader.ReadInt32();

                m_associatedShape = shapeDocument.FindShape(associatedShapeId);
                m_dependentShape = shapeDocument.FindShape(dependentShapeId);

                // A copy is taken so the entries survive the ClearBoundaryShapes call below and
                // can be added back.
                List<LorderiaShape> boundaryShapes = new List<LorderiaShape>(((LorderiaHatch)m_associatedShape).BoundaryShapeList);
                for (int i = 0; i < boundaryShapes.Count; ++i)
                {
                    // Matching is by Id. Every boundary entry with the dependent shape's Id is
                    // swapped for the instance just found in the document, so the hatch and the
                    // document share one object.
                    if (boundaryShapes[i].Id == m_dependentShape.Id)
                    {
                        boundaryShapes[i] = m_dependentShape;
                    }
                }

                ((LorderiaHatch)m_associatedShape).ClearBoundaryShapes();

                ((LorderiaHatch)m_associatedShape).AddBoundaryShapes(boundaryShapes);
            }
            else if (deserializeVersion >= LorderiaVersion.Version1001)
            {
                // The two indexes are read in the order Serialize wrote them: associated first,
                // then dependent.
                CompositeIndex associatedShapeIndex = new CompositeIndex();
                CompositeIndex dependentShapeIndex = new CompositeIndex();

                associatedShapeIndex.Deserialize(reader, deserializeVersion);
                dependentShapeIndex.Deserialize(reader, deserializeVersion);

                // These lookups use the index overload of FindShape. The Version1000 branch uses
                // the Id overload.
                m_associatedShape = shapeDocument.FindShape(associatedShapeIndex);
                m_dependentShape = shapeDocument.FindShape(dependentShapeIndex);

                // The boundary rebuild is the same as in the Version1000 branch; only the way the
                // shapes are found differs.
                List<LorderiaShape> boundaryShapes = new List<LorderiaShape>(((LorderiaHatch)m_associatedShape).BoundaryShapeList);
                for (int i = 0; i < boundaryShapes.Count; ++i)
                {
                    if (boundaryShapes[i].Id == m_dependentShape.Id)
                    {
                        boundaryShapes[i] = m_dependentShape;
                    }
                }

                ((LorderiaHatch)m_associatedShape).ClearBoundaryShapes();
                ((LorderiaHatch)m_associatedShape).AddBoundaryShapes(boundaryShapes);
            }
        }

        #region Private variables

        /// <summary>
        /// Contains associated shape.
        /// </summary>
        private LorderiaShape m_associatedShape;
        /// <summary>
        /// Contains dependent shape.
        /// </summary>
        private LorderiaShape m_dependentShape;
        /// <summary>
        /// Contains the associated/dependent shape's document reference.
        /// </summary>
        private ShapeDocument m_document;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the type of the handler.
        /// </summary>
        /// <value>The type of the handler.</value>
        public LorderiaAssociationHandlerType HandlerType
        {
            get
            {
                // This is a fixed value for every instance, marking the handler as the
                // hatch-and-shape kind.
                return LorderiaAssociationHandlerType.HatchAndShape;
            }
        }

        #endregion

        #endregion
    }
}
