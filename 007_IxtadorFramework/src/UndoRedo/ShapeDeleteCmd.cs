/*
 * Records a shape removed from a layer, so Undo can put it back at its old index and Redo can
 * remove it again. _isDeleted is true while the deletion is reversed, meaning while the shape is
 * back in the layer. The shape is saved as one byte array holding a type code followed by the
 * shape's own data. After a restore, Undo reinserts that decoded copy, while Redo takes the
 * instance from the document.
 */
using System;
using System.Linq;
using Ixtador.Framework.Shapes;
using System.Runtime.Serialization;
using Ixtador.Framework.Shapes.Associations;
using System.IO;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// A concrete implementation of ICommand interface that
    /// Holds all the information necessary for Undo/Redo of a Shape Deletion operation.
    /// </summary>
    [Serializable]
    public class ShapeDeleteCmd : ISerializable, ICommand
    {
        /// <summary>
        /// After a restore this is a decoded copy until Redo rebinds it to the instance found in
        /// the document.
        /// </summary>
        [NonSerialized]
        private IxtadorShape _deletedShape;
        /// <summary>
        /// Not saved; after a restore it is found again from _layerIndex.
        /// </summary>
        [NonSerialized]
        private IxtadorLayer _layer;
        /// <summary>
        /// Index in the layer's ShapeList where the shape sat before deletion; Undo inserts there
        /// and Redo removes there.
        /// </summary>
        private int _shapeIndex;
        private int _layerIndex;
        /// <summary>
        /// True after Undo has reinserted the shape and until Redo removes it again.
        /// </summary>
        private bool _isDeleted;
        private int _targetDocId;
        private bool _isNeedReset;

        public ShapeDeleteCmd(int undoRedoTargetDocumentId, IxtadorShape deletedShape, IxtadorLayer layer, int shapeIndexWithinLayer, int layerIndex)
        {
            _deletedShape = deletedShape;
            _layer = layer;
            _shapeIndex = shapeIndexWithinLayer;
            _layerIndex = layerIndex;
            _targetDocId = undoRedoTargetDocumentId;
        }
        /// <summary>
        /// Constructor required for Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ShapeDeleteCmd(SerializationInfo info, StreamingContext context)
        {
            _shapeIndex = info.GetInt32("ShapeIndex");
            _layerIndex = info.GetInt32("LayerIndex");
            _targetDocId = info.GetInt32("TargetDocumentId");
            _isDeleted = info.GetBoolean("IsDeleted");
            // The empty array only gives GetValue the byte[] type and is replaced by the stored
            // array.
            byte[] shapeData = new byte[0];
            shapeData = (byte[])info.GetValue("ShapeData", shapeData.GetType()); 
            MemoryStream memStream = new MemoryStream(shapeData);

            BinaryReader brDeletedShape = new BinaryReader(memStream);
            // Same layout that GetObjectData writes: the type code first, then the shape's own
            // data.
            IxtadorShapeType type = (IxtadorShapeType)brDeletedShape.ReadInt32();
            _deletedShape = ShapeFactory.CreateShape(type);
            _deletedShape.Deserialize(brDeletedShape, IxtadorVersion.LatestVersion);


            // The layer is not saved, so Undo and Redo look it up from _layerIndex on first use.
            _isNeedReset = true;
        }

        /// <summary>
        /// Apply the Undo Action.
        /// </summary>
        /// <param name="undoRedoInfoProvider"></param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // Only the layer is needed here; Undo inserts the shape it already holds, which after
            // a restore is the decoded copy.
            if (_isNeedReset)
            {
                _isNeedReset = false;
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                _layer = shapeDoc.LayerList[_layerIndex];
                _isNeedReset = false;
            }

            if (!_isDeleted)
            {
                _isDeleted = true;
                // Inserting at the old index shifts later shapes up by one; with A, C and
                // _shapeIndex 1, B goes back between them.
                _layer.ShapeList.Insert(_shapeIndex, _deletedShape);
            }
        }

        /// <summary>
        /// Apply the Redo Action.
        /// </summary>
        /// <param name="undoRedoInfoProvider"></param>
        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (_isNeedReset)
            {
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                _layer = shapeDoc.LayerList[_layerIndex];
                // The shape now in the document at _shapeIndex becomes the instance that is
                // removed here and reinserted by a later Undo.
                _deletedShape = _layer.ShapeList[_shapeIndex];
                _isNeedReset = false;
            }

            if (_isDeleted)
            {
                _isDeleted = false;
                _layer.ShapeList.RemoveAt(_shapeIndex);
            }
        }

        /// <summary>
        /// Does nothing; only Undo and Redo change the layer.
        /// </summary>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
        }

        /// <summary>
        /// Custom serialization function called during binary serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ShapeIndex", _shapeIndex);
            info.AddValue("LayerIndex", _layerIndex);
            info.AddValue("TargetDocumentId", _targetDocId);
            info.AddValue("IsDeleted", _isDeleted);

            // The bytes go into one plain array, stored under the single key ShapeData that the
            // restoring constructor reads back whole.
            MemoryStream memStream = new MemoryStream();
            BinaryWriter bwDeletedShape = new BinaryWriter(memStream);
            bwDeletedShape.Write((int)_deletedShape.ShapeType);
            _deletedShape.Serialize(bwDeletedShape, IxtadorVersion.LatestVersion);
            bwDeletedShape.Flush();
            // ToArray copies the bytes, so closing the writer and the stream next does not affect
            // the saved array.
            byte[] shapeData = memStream.ToArray();
            bwDeletedShape.Close();
            memStream.Close();
            info.AddValue("ShapeData", shapeData, shapeData.GetType());
        }   
    }
    
}
