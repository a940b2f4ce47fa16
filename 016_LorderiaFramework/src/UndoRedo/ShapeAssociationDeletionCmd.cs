/*
 * Records an association removed between two shapes, so Undo can register it again and Redo can
 * unregister it once more. The constructor stores the handler's type, the composite indexes of its
 * dependent and associated shapes, and the handler's own serialized bytes. GetObjectData writes
 * these values, and the restoring constructor reads them back. After a restore, whichever of Undo
 * or Redo runs first rebuilds the handler through the factory from its type and bytes, with the
 * target document as context. _isDeleted is true while the association is registered again, so a
 * repeated Undo or Redo does nothing.
 */
using System;
using System.Linq;
using Lorderia.Framework.Shapes.Associations;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;

namespace Lorderia.Framework.UndoRedo
{
    /// <summary>
    /// A concrete implementation of the ICommand interface that
    /// holds all the necessary information for the Undo\Redo of a shape association deletion.
    /// </summary>
    [Serializable]
    public class ShapeAssociationDeletionCmd : ISerializable, ICommand
    {
        /// <summary>
        /// Lost on restore; Undo and Redo both decode it from the saved bytes.
        /// </summary>
        IShapeAssociationHandler _associationHandler;
        /// <summary>
        /// Saved as an int; after a restore it tells the factory which handler class to create.
        /// </summary>
        LorderiaAssociationHandlerType _handlerType;
        int _targetDocId;
        bool _isDeleted;
        bool _isNeedReset;
        /// <summary>
        /// Both indexes are found through the handler's own document when the command is built,
        /// then saved and restored with the command.
        /// </summary>
        CompositeIndex _dependentShapeIndex;
        CompositeIndex _associatedShapeIndex;
        /// <summary>
        /// Handler state written by the handler's own Serialize; it is the only form of the handler
        /// that survives a save and restore.
        /// </summary>
        byte[] _associationHandlerInfo;

        public ShapeAssociationDeletionCmd(int undoRedoTargetDocumentId, IShapeAssociationHandler associationHandler)
        {
            _associationHandler = associationHandler;
            _handlerType = associationHandler.HandlerType;
            _targetDocId = undoRedoTargetDocumentId;
            _dependentShapeIndex = associationHandler.Document.FindShapeIndex(associationHandler.DependentShape);
            _associatedShapeIndex = associationHandler.Document.FindShapeIndex(associationHandler.AssociatedShape);
            MemoryStream memStreamForAssocID = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(memStreamForAssocID);
            // Written with LatestVersion, the same version Undo and Redo pass to Deserialize when
            // they read these bytes back.
            associationHandler.Serialize(associationHandler.Document, bw, LorderiaVersion.LatestVersion);
            // Flush so every buffered byte reaches the stream before ToArray copies it.
            bw.Flush();
            _associationHandlerInfo = memStreamForAssocID.ToArray(); // to store data independently...
            bw.Close();
        }

        /// <summary>
        /// Constructor required for Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ShapeAssociationDeletionCmd(SerializationInfo info, StreamingContext context)
        {
            _targetDocId = info.GetInt32("TargetDocId");
            _handlerType = (LorderiaAssociationHandlerType)info.GetInt32("HandlerType");
            // The fresh instance only supplies the type for GetValue and is then replaced by the
            // stored value.
            _associatedShapeIndex = new CompositeIndex();
            _associatedShapeIndex = (CompositeIndex)info.GetValue("AssociatedShapeIndex", _associatedShapeIndex.GetType());
            // Uses the associated index's type for the dependent key, which holds because both
            // fields are CompositeIndex.
            _dependentShapeIndex = (CompositeIndex)info.GetValue("DependentShapeIndex", _associatedShapeIndex.GetType());
            _associationHandlerInfo = new byte[0];
            _associationHandlerInfo = (byte[])info.GetValue("AssociationHandlerInfo", _associationHandlerInfo.GetType());

            _isDeleted = info.GetBoolean("IsDeleted");
            // The handler is not rebuilt here, so Undo and Redo rebuild it before first use.
            _isNeedReset = true;
        }

        /// <summary>
        /// Does nothing; only Undo and Redo change the document's associations.
        /// </summary>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
        }

        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (_isNeedReset)
            {
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);

                _associationHandler = ShapeFactory.GetAssociationHandler(_handlerType, shapeDoc);
                // A new reader over the saved array each time, so decoding always starts at its
                // first byte.
                MemoryStream memStreamForAssocID = new MemoryStream(_associationHandlerInfo);
                BinaryReader br = new BinaryReader(memStreamForAssocID);
                _associationHandler.Deserialize(shapeDoc, br, LorderiaVersion.LatestVersion);
                br.Close();

                _isNeedReset = false;
            }

            if (!_isDeleted)
            {
                _isDeleted = true;
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                // Register keys the handler by its dependent shape; after a restore this is the
                // decoded handler, not the original object.
                shapeDoc.ShapeAssociations.Register(_associationHandler.DependentShape, _associationHandler);
            }
        }

        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (_isNeedReset)
            {
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                // Decoded in full, since a later Undo registers this same handler again.
                _associationHandler = ShapeFactory.GetAssociationHandler(_handlerType, shapeDoc);
                MemoryStream memStreamForAssocID = new MemoryStream(_associationHandlerInfo);
                BinaryReader br = new BinaryReader(memStreamForAssocID);
                _associationHandler.Deserialize(shapeDoc, br, LorderiaVersion.LatestVersion);
                br.Close();
                _isNeedReset = false;
            }

            if (_isDeleted)
            {
                _isDeleted = false;
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                // Removes the association found by the handler's two shapes and the target id; a
                // second Redo without an Undo in between skips this block.
                shapeDoc.ShapeAssociations.UnregisterAssociation(_associationHandler.AssociatedShape, _associationHandler.DependentShape, _targetDocId);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The handler object is not written; only its type, the two shape indexes, its bytes
            // and the flag are saved, matching the keys the restoring constructor reads.
            info.AddValue("TargetDocId", _targetDocId);
            info.AddValue("HandlerType", (int)_handlerType);
            info.AddValue("AssociatedShapeIndex", _associatedShapeIndex, _associatedShapeIndex.GetType());
            info.AddValue("DependentShapeIndex", _dependentShapeIndex, _dependentShapeIndex.GetType());
            info.AddValue("AssociationHandlerInfo", _associationHandlerInfo, _associationHandlerInfo.GetType());
            info.AddValue("IsDeleted", _isDeleted);
        }
    }
}
