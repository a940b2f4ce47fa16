namespace Ixtador.Framework.Shapes.Associations
{
    using System.Collections.Generic;
    using System.IO;

    using Ixtador.Framework.UndoRedo;

    /// <summary>
    /// Keeps a dependent shape in line with the shape it is associated with. Initialize must run
    /// before the other members, which read the two shapes. The change and delete callbacks make no
    /// edits directly. Instead they return commands, which the caller runs and records for undo
    /// under the given document target id. A handler has its own Serialize and Deserialize with a
    /// ShapeDocument, because the shapes it refers to are taken from that document. Deserialize
    /// must read back exactly what Serialize wrote for the same version.
    /// </summary>
    public interface IShapeAssociationHandler
    {
        /// <summary>
        /// Initializes the handler based on the associated shape and dependent shape
        /// </summary>
        /// <param name="associatedShape">Object which first triggers the event</param>
        /// <param name="dependentShape">Object accepts the event</param>
        void Initialize(IxtadorShape associatedShape, IxtadorShape dependentShape);

        /// <summary>
        /// Called upon shape's property change 
        /// </summary>
        /// <returns>If the property change causes the association shape properties to be changed, returns a list of commands for that purpose.</returns>
        IList<ICommand> ShapePropertyChanged(int undoRedoDocumentTargetId);

        /// <summary>
        /// Called upon associated shapes deletion
        /// </summary>
        /// <returns>If the property change causes the association shape properties to be changed, returns a list of commands for that purpose.</returns>
        IList<ICommand> ShapeDeleted(int undoRedoDocumentTargetId);

        /// <summary>Gets the associated shape.</summary>
        IxtadorShape AssociatedShape { get; }

        /// <summary>Gets the dependent shape.</summary>
        IxtadorShape DependentShape { get; }

        /// <summary>
        /// Gets and sets the document.
        /// </summary>
        ShapeDocument Document { get; set; }

        /// <summary>
        /// Gets the type of the association handler.
        /// </summary>
        IxtadorAssociationHandlerType HandlerType { get; }

        /// <summary>
        /// Serializes the associationHandler in the given BinaryWriter.
        /// </summary>
        /// <param name="shapeDocument">Document to get the shape from.</param>
        /// <param name="writer">The BinaryWriter to serialize with.</param>
        /// <param name="serializeVersion">the FileVersion.</param>
        void Serialize(ShapeDocument shapeDocument, BinaryWriter writer, float serializeVersion);

        /// <summary>
        /// Desrializes the associationHandler in the given BinaryReader.
        /// </summary>
        /// <param name="shapeDocument">Document to get the shape from.</param>
        /// <param name="reader">The BinaryReader to deserialize with.</param>
        /// <param name="deserializeVersion">the FileVersion</param>
        void Deserialize(ShapeDocument shapeDocument, BinaryReader reader, float deserializeVersion);
    }
}
