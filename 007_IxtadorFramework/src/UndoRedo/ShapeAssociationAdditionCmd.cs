/*
 * Records an association added between two shapes, so Undo can unregister it and Redo can register
 * it again. The constructor captures the handler's type, the composite indexes of its two shapes,
 * and a byte array that the handler writes itself. GetObjectData saves those values, and the
 * restoring constructor reads them back. After a restore, the first Undo or Redo rebuilds the
 * handler through the factory from the type and the bytes, with the target document as context.
 * _isDeleted stays true while the association is unregistered, so a repeated Undo or Redo has no
 * further effect.
 */
using System;
using System.Linq;
using Ixtador.Framework.Shapes.Associations;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using System.IO;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// A concrete implementation of ICommand interface that
    /// Holds all the information necessary for AssociationAdd Undo/Redo of a ADD Association operation.
    /// </summary>
    [Serializable]
    public class ShapeAssociationAdditionCmd : ISerializable, ICommand
    {
        /// <summary>
        /// Lost on restore, since it is not written; Undo and Redo both decode it from the saved
        /// handler bytes.
        /// </summary>
        IShapeAssociationHandler _associationHandler;
        /// <summary>
        /// Positions of the associated and dependent shapes, found through the handler's own
        /// document when the command is built; they are saved and restored along with the command.
        /// </summary>
        CompositeIndex _shapeCompIndex1;
        CompositeIndex _shapeCompIndex2;
        int _targetDocId;
        bool _isDeleted;
        bool _isNeedReset;
        /// <summary>
        /// Saved as an int; after a restore it tells the factory which handler class to create.
        /// </summary>
        IxtadorAssociationHandlerType _handlerType;

        /// <summary>
        /// Handler state written by the handler's own Serialize against its document; only this
        /// form of the handler survives a save and restore.
        /// </summary>
        byte[] _associationHandlerInfo;

        public ShapeAssociationAdditionCmd(int undoRedoDocumentTargetId, IShapeAssociationHandler associationHandler)
        {
            _associationHandler = associationHandler;
            _handlerType = associationHandler.HandlerType;

            // Both lookups go through the handler's Document, not through the target id used later
            // by Undo and Redo.
            _shapeCompIndex1 = associationHandler.Document.FindShapeIndex(associationHandler.AssociatedShape);
            _shapeCompIndex2 = associationHandler.Document.FindShapeIndex(associationHandler.DependentShape);

            _targetDocId = undoRedoDocumentTargetId;

            MemoryStream memStreamForAssocID = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(memStreamForAssocID);
            // Written with LatestVersion, the same version Undo and Redo pass to Deserialize when
            // they read these bytes back.
            associationHandler.Serialize(associationHandler.Document, bw, IxtadorVersion.LatestVersion);

            // Flush so every buffered byte reaches the stream before ToArray copies it.
            bw.Flush();

            _associationHandlerInfo = memStreamForAssocID.ToArray(); // to store data independently...

            bw.Close();
        }

        protected ShapeAssociationAdditionCmd(SerializationInfo info, StreamingContext context)
        {
            _targetDocId = info.GetInt32("TargetDocId");
            // The fresh instance only supplies the type for GetValue and is then replaced by the
            // stored value.
            _shapeCompIndex1 = new CompositeIndex();
            _shapeCompIndex1 = (CompositeIndex)info.GetValue("CompIndex1", _shapeCompIndex1.GetType());
            // Uses the first index's type for the second key, which holds because both fields are
            // CompositeIndex.
            _shapeCompIndex2 = (CompositeIndex)info.GetValue("CompIndex2", _shapeCompIndex1.GetType());
            _handlerType = (IxtadorAssociationHandlerType)info.GetInt32("HandlerType");
            _associationHandlerInfo = new byte[0];
            _associationHandlerInfo = (byte[])info.GetValue("AssociationHandlerInfo", _associationHandlerInfo.GetType());

            _isDeleted = info.GetBoolean("IsDeleted");
            // The handler itself is not rebuilt here, so Undo and Redo must rebuild it before they
            // use it.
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
                // Decoded in full, since a later Redo registers this same handler again.
                _associationHandler = ShapeFactory.GetAssociationHandler(_handlerType, shapeDoc);
                // A new reader over the saved array each time, so decoding always starts at its
                // first byte.
                MemoryStream memStreamForAssocID = new MemoryStream(_associationHandlerInfo);
                BinaryReader br = new BinaryReader(memStreamForAssocID);
                _associationHandler.Deserialize(shapeDoc, br, IxtadorVersion.LatestVersion);
                br.Close();
                _isNeedReset = false;
            }

            // Removes the association found by the handler's two shapes and the target id; a
            // second Undo without a Redo in between skips this block.
            if (!_isDeleted)
            {
                _isDeleted = true;
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                shapeDoc.ShapeAssociations.UnregisterAssociation(_associationHandler.AssociatedShape, _associationHandler.DependentShape, _targetDocId);
            }
        }

        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {

                if (_isNeedReset)
                {
                    ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);

                    _associationHandler = ShapeFactory.GetAssociationHandler(_handlerType, shapeDoc);
                    MemoryStream memStreamForAssocID = new MemoryStream(_associationHandlerInfo);
                    BinaryReader br = new BinaryReader(memStreamForAssocID);
                    _associationHandler.Deserialize(shapeDoc, br, IxtadorVersion.LatestVersion);
                    br.Close();

                    _isNeedReset = false;
                }
                // Register keys the handler by its dependent shape; after a restore this is the
                // freshly decoded handler, not the original object.
                if (_isDeleted)
                {
                    _isDeleted = false;
                    ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                    shapeDoc.ShapeAssociations.Register(_associationHandler.DependentShape, _associationHandler);
                }
           
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The handler object is not written; only its type, its bytes and the shape indexes
            // are saved, which is exactly what the restoring constructor reads.
            info.AddValue("TargetDocId", _targetDocId);
            info.AddValue("CompIndex1", _shapeCompIndex1, _shapeCompIndex1.GetType());
            info.AddValue("CompIndex2", _shapeCompIndex2, _shapeCompIndex2.GetType());
            info.AddValue("HandlerType", (int)_handlerType);
            info.AddValue("AssociationHandlerInfo", _associationHandlerInfo, _associationHandlerInfo.GetType());
            info.AddValue("IsDeleted", _isDeleted);
        }     
    }
}
