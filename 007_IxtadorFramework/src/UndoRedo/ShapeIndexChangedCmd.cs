/*
 * Records a shape moved from one position to another, possibly into another layer, given as before
 * and after layer and shape indexes. Undo and Redo both find the shape in the document by position
 * when they run, remove it, and insert it at the other position. Because of this they need no
 * cached layer and no reset step after a restore. _isDeleted is true while the move is reversed,
 * which keeps a repeated Undo or Redo from moving the shape twice. The shape is also saved and
 * restored, but each effective Undo or Redo replaces the field with the instance read from the
 * document.
 */
using System;
using System.Linq;
using Ixtador.Framework.Shapes;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using System.IO;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// A concrete implementation of ICommand interface that
    /// Holds all the information necessary for Undo/Redo of Shape Index Change operation.
    /// </summary>
    [Serializable]
    public class ShapeIndexChangedCmd : ISerializable, ICommand
    {
        /// <summary>
        /// Set from the constructor argument and replaced by the document's instance on each
        /// effective Undo or Redo; GetObjectData serializes whichever instance it holds at that
        /// time.
        /// </summary>
        private IxtadorShape _shape;
        private int _layerBeforeIndex;
        private int _layerAfterIndex;
        private int _shapeBeforeIndex;
        private int _shapeAfterIndex;
        /// <summary>
        /// True while the shape is back at its before position, that is, after Undo and until the
        /// next Redo.
        /// </summary>
        private bool _isDeleted;
        private int _targetDocId;
        
        public ShapeIndexChangedCmd(int undoRedoTargetDocumentId, IxtadorShape indexChangedShape, int shapeBeforeIndex, int shapeAfterIndex, int layerBeforeIndex, int layerAfterIndex)
        {
            _targetDocId = undoRedoTargetDocumentId;
            _shape = indexChangedShape;
            _layerBeforeIndex = layerBeforeIndex;
            _layerAfterIndex = layerAfterIndex;
            _shapeBeforeIndex = shapeBeforeIndex;
            _shapeAfterIndex = shapeAfterIndex;
        }

        /// <summary>
        /// Constructor required for Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ShapeIndexChangedCmd(SerializationInfo info, StreamingContext context)
        {
            // Keys must match those written in GetObjectData.
            _shapeBeforeIndex = info.GetInt32("ShapeBeforeIndex");
            _shapeAfterIndex = info.GetInt32("ShapeAfterIndex");
            _layerBeforeIndex = info.GetInt32("LayerBeforeIndex");
            _layerAfterIndex = info.GetInt32("LayerAfterIndex");
            _targetDocId = info.GetInt32("TargetDocumentId");
            _isDeleted = info.GetBoolean("IsDeleted");

            // The empty array only gives GetValue the byte[] type.
            byte[] shapeData = new byte[0];
            shapeData = (byte[])info.GetValue("ShapeData", shapeData.GetType());
            MemoryStream memStream = new MemoryStream(shapeData);

            BinaryReader brShape = new BinaryReader(memStream);
            // The leading type code tells the factory which shape class to create before
            // Deserialize reads the rest.
            IxtadorShapeType type = (IxtadorShapeType)brShape.ReadInt32();

            _shape = ShapeFactory.CreateShape(type);
            _shape.Deserialize(brShape, IxtadorVersion.LatestVersion);
        }

        /// <summary>
        /// Does nothing; Undo and Redo move the shape themselves.
        /// </summary>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
          //  not required...
        }

        /// <summary>
        /// Apply the Undo Action.
        /// </summary>
        /// <param name="undoRedoInfoProvider"></param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (!_isDeleted)
            {
                _isDeleted = true;
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                // The shape is read at its after position before it is removed, so the instance
                // that was moved is the one reinserted.
                _shape = shapeDoc.LayerList[_layerAfterIndex].ShapeList[_shapeAfterIndex];
                // Removal comes before insertion, so within one layer the before index applies to
                // the list without the shape; with A, D, B, C, E and D moved back from 1 to 3,
                // removing gives A, B, C, E and inserting at 3 gives A, B, C, D, E.
                shapeDoc.LayerList[_layerAfterIndex].ShapeList.RemoveAt(_shapeAfterIndex);
                shapeDoc.LayerList[_layerBeforeIndex].ShapeList.Insert(_shapeBeforeIndex, _shape);
            }
        }

        /// <summary>
        /// Apply the Redo Action.
        /// </summary>
        /// <param name="undoRedoInfoProvider"></param>
        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (_isDeleted)
            {
                _isDeleted = false;
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                // Mirror of Undo: the shape is read at its before position, removed there, and
                // inserted at its after position.
                _shape = shapeDoc.LayerList[_layerBeforeIndex].ShapeList[_shapeBeforeIndex];
                shapeDoc.LayerList[_layerBeforeIndex].ShapeList.RemoveAt(_shapeBeforeIndex);
                shapeDoc.LayerList[_layerAfterIndex].ShapeList.Insert(_shapeAfterIndex, _shape);
            }
        }

        /// <summary>
        /// Custom serialization function called during binary serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Plain indexes and the flag are written first, then the shape as a type code followed
            // by its own data.
            info.AddValue("ShapeBeforeIndex", _shapeBeforeIndex);
            info.AddValue("ShapeAfterIndex", _shapeAfterIndex);
            info.AddValue("LayerBeforeIndex", _layerBeforeIndex);
            info.AddValue("LayerAfterIndex", _layerAfterIndex);
            info.AddValue("TargetDocumentId", _targetDocId);
            info.AddValue("IsDeleted", _isDeleted);

            MemoryStream memStream = new MemoryStream();
            BinaryWriter bwDeletedShape = new BinaryWriter(memStream);
            bwDeletedShape.Write((int)_shape.ShapeType);
            _shape.Serialize(bwDeletedShape, IxtadorVersion.LatestVersion);
            bwDeletedShape.Flush();
            // ToArray copies the bytes, so closing the writer and stream afterwards leaves the
            // saved value intact.
            byte[] shapeData = memStream.ToArray();
            info.AddValue("ShapeData", shapeData, shapeData.GetType());
            bwDeletedShape.Close();
            memStream.Close();
        }     
    }
}
