using System.IO;

namespace Lorderia.Framework.Shapes.Associations
{
    /// <summary>
    /// Numbered by position, so adding a member anywhere but the end changes stored handler types.
    /// </summary>
    public enum LorderiaAssociationHandlerType
    {
        /// <summary>
        /// The associate shape is <see cref="HatchShape"/> and its dependent <see cref="LorderiaShape"/> is hatch based for all inner and outer paths.
        /// </summary>
        HatchAndShape,
        /// <summary>
        /// The associate shape is <see cref="PathTextShape"/> and its dependent <see cref="LorderiaShape"/> is for outline of all letters.
        /// </summary>
        PathTextAndShape,
        /// <summary>
        /// The associate shape is <see cref="PolylineShape"/> and its dependent <see cref="LorderiaShape"/> is the parallel line of <see cref="PolylineShape"/>.
        /// </summary>
        ParallelLine
    }

    /// <summary>
    /// A standard interface for association handler, an association handler is in necessary when we have associated shapes.
    /// </summary>
    /// <remarks>
    /// In mark application, there are several associated shapes mechanism, 
    /// all the associated shapes must have its association handler, so we can have ways to manage their dependencies.
    /// For example, associate a <see cref="Lorderia.Framework.Shapes.HatchShape"/> with its inner and outer borders, 
    /// association handler will help to update associated <see cref="Lorderia.Framework.Shapes.LorderiaShape"/> according to its associate <see cref="Lorderia.Framework.Shapes.LorderiaShape"/>'s 
    /// transform, thus, we'll have only one copy of associated <see cref="Lorderia.Framework.Shapes.LorderiaShape"/>s. 
    /// It's worthy to note that all associatable <see cref="Lorderia.Framework.Shapes.LorderiaShape"/>s must have its association handler, otherwise, 
    /// associated shapes wil not automatically updated once its associate borders changed.
    /// </remarks>
    public interface IShapeAssociationHandler
    {
        /// <summary>
        /// Deserialize the association handler dependencies from a specified <see cref="BinaryReader"/>.
        /// </summary>
        /// <param name="shapeDocument">
        /// Deserialize association handler according to association <see cref="ShapeDocument"/>.
        /// </param>
        /// <param name="reader">
        /// An <see cref="BinaryReader"/> instance from which to read.
        /// </param>
        /// <param name="deserializeVersion">
        /// A float value specified format version of the stream to which association hanlder will be deserialized.
        /// </param>
        void Deserialize(ShapeDocument shapeDocument, BinaryReader reader, float deserializeVersion);

        /// <summary>
        /// Initialize association handler with an associate <see cref="LorderiaShape"/> and its dependent shape.
        /// </summary>
        /// <param name="associatedShape">
        /// An associatable <see cref="LorderiaShape"/> instance.
        /// </param>
        /// <param name="dependentShape">
        /// An associatable <see cref="LorderiaShape"/> instance associated with first parameter associatedShape.
        /// </param>
        void Initialize(LorderiaShape associatedShape, LorderiaShape dependentShape);

        /// <summary>
        /// Serialize the association handler dependencies to a specified <see cref="BinaryWriter"/>.
        /// </summary>
        /// <param name="shapeDocument">
        /// Serialize association handler according to association <see cref="ShapeDocument"/>.
        /// </param>
        /// <param name="writer">
        /// An <see cref="BinaryWriter"/> instance to which to write.
        /// </param>
        /// <param name="serializeVersion">
        /// A float value specified format version of the stream to which association hanlder will be serialized.
        /// </param>
        void Serialize(ShapeDocument shapeDocument, BinaryWriter writer, float serializeVersion);

        /// <summary>
        /// When this handler's CanHandle method is called with a shape, 
        /// is its associated shape which will be handled with this ShapeAssociationHandler
        /// </summary>
        LorderiaShape AssociatedShape
        {
            // The shape whose changes drive updates of DependentShape.
            get;
        }

        /// <summary>
        /// When this handler's CanHandle method is called with a shape, 
        /// is its dependent shape which will be handled with this ShapeAssociationHandler
        /// </summary>
        LorderiaShape DependentShape
        {
            // The shape the handler rebuilds or moves when AssociatedShape changes.
            get;
        }

        /// <summary>
        /// Gets and sets the shape document.
        /// </summary>
        /// <value>
        /// The document instance to be associated with current associated handler.
        /// </value>
        ShapeDocument Document
        {
            // Must be set before Serialize or Deserialize, which resolve shapes against this
            // document.
            get;
            set;
        }

        /// <summary>
        /// Get ShapeAssociationHandlerType defined in EltShapeAssociationHandlerType
        /// </summary>
        LorderiaAssociationHandlerType HandlerType
        {
            // Fixed for each implementation and used to pick the handler when deserializing.
            get;
        }
    }
}
