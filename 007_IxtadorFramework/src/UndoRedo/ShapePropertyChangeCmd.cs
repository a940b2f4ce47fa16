/*
 * Records a change to a shape's properties as two full copies, one taken before the change and one
 * after it, and applies them onto the shape that stays in the document. The caller supplies the
 * live shape and the before snapshot. The after copy is a clone made in the constructor, so the
 * command must be built once the change has been made. Undo and Redo call Copy on the live shape
 * with the stored before or after copy, and _isBeforeStateApplied keeps a repeated call from
 * applying it twice. Saving writes both copies into one paged stream, and after a restore the live
 * shape is found again by layer and shape index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;
using System.Runtime.Serialization;
using Ixtador.Framework.Shapes.Associations;
using System.IO;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Factory;
using System.Globalization;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// A concrete implementation of ICommand interface that
    /// Holds all the information necessary for Undo/Redo of a Shape Property Change operation.
    /// </summary>
    [Serializable]
    public class ShapePropertyChangeCmd : ISerializable, ICommand
    {
        /// <summary>
        /// The instance in the document whose properties are overwritten; it keeps its identity and
        /// its position, and only its state changes.
        /// </summary>
        private IxtadorShape _changedShape;
        private IxtadorShape _shapeBeforeChange;
        /// <summary>
        /// Cloned in the constructor, so it holds the shape's state at the moment the command is
        /// built.
        /// </summary>
        private IxtadorShape _shapeAfterChange;
        private int _shapeIndex;
        private int _layerIndex;
        /// <summary>
        /// True after Undo has applied the before copy and until Redo applies the after copy.
        /// </summary>
        private bool _isBeforeStateApplied;
        private int _targetDocId;
        /// <summary>
        /// Set only by the restoring constructor; tells Undo and Redo to find _changedShape in the
        /// document first.
        /// </summary>
        private bool _isNeedReset;
        
        public ShapePropertyChangeCmd(int undoRedoTargetDocumentId, IxtadorShape changedShape, IxtadorShape snapshotOfShapeBeforeChange, int shapeIndex, int layerIndex)
        {
            _targetDocId = undoRedoTargetDocumentId;
            _layerIndex = layerIndex;
            _shapeIndex = shapeIndex;
            _changedShape = changedShape;
            _shapeBeforeChange = snapshotOfShapeBeforeChange;
            _shapeAfterChange = changedShape.Clone();
        }

        /// <summary>
        /// Constructor required for Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ShapePropertyChangeCmd(SerializationInfo info, StreamingContext context)
        {
            _shapeIndex = info.GetInt32("ShapeIndex");
            _layerIndex = info.GetInt32("LayerIndex");
            _targetDocId = info.GetInt32("TargetDocumentId");
            _isBeforeStateApplied = info.GetBoolean("IsBeforeStateApplied");
            // The bytes arrive split into this many arrays; with 2 chunks the loop appends
            // ShapeDataArray0 and then ShapeDataArray1 before the stream is rewound.
            int arrayChunks = info.GetInt32("ChunkArrayCount");
            PagedMemoryStream memStream = new PagedMemoryStream();
            for (int i = 0; i < arrayChunks; ++i)
            {
                byte[] shapeData = (byte[])info.GetValue("ShapeDataArray" + i.ToString(CultureInfo.InvariantCulture), typeof(byte[]));
                memStream.Write(shapeData, 0, shapeData.Length);
            }
            memStream.Seek(0, SeekOrigin.Begin);
            BinaryReader br = new BinaryReader(memStream);
            // One type code is read and used to create both copies, matching GetObjectData, which
            // writes only the before copy's type; both copies must therefore be of the same shape
            // type.
            IxtadorShapeType type = (IxtadorShapeType)br.ReadInt32();

            _shapeBeforeChange = ShapeFactory.CreateShape(type);
            // The two copies lie back to back in the stream, so each Deserialize must consume
            // exactly its own bytes for the second one to start in the right place.
            _shapeBeforeChange.Deserialize(br, IxtadorVersion.LatestVersion); 

            _shapeAfterChange = ShapeFactory.CreateShape(type);
            _shapeAfterChange.Deserialize(br, IxtadorVersion.LatestVersion); 

            _isNeedReset = true;
            br.Close();
            memStream.Close();
        }

        /// <summary>
        /// Apply the Undo Action.
        /// </summary>
        /// <param name="undoRedoInfoProvider"></param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (_isNeedReset)
            {
                _isNeedReset = false;
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                IxtadorLayer layer = shapeDoc.LayerList[_layerIndex];
                // After a restore, the live shape is whatever instance now sits at these indexes;
                // the two copies were decoded, but the document instance was not.
                _changedShape = layer.ShapeList[_shapeIndex];
                _isNeedReset = false; 
            }

            if (!_isBeforeStateApplied)
            {
                _isBeforeStateApplied = true;
                // Copy overwrites the live shape's state with the before copy, so references held
                // elsewhere to the same object see the restored values.
                _changedShape.Copy(_shapeBeforeChange);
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
                _isNeedReset = false;
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                IxtadorLayer layer = shapeDoc.LayerList[_layerIndex];
                _changedShape = layer.ShapeList[_shapeIndex];
                _isNeedReset = false;
            }

            if (_isBeforeStateApplied)
            {
                _isBeforeStateApplied = false;
                // Applies the after copy onto the same live object; a second Redo without an Undo
                // in between skips this.
                _changedShape.Copy(_shapeAfterChange);
            }
        }

        /// <summary>
        /// Does nothing; the change is applied only through Undo and Redo.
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
            info.AddValue("IsBeforeStateApplied", _isBeforeStateApplied);
            PagedMemoryStream memStream = new PagedMemoryStream();
            BinaryWriter bw = new BinaryWriter(memStream);
            // Only the before copy's type is written, once, ahead of both shape bodies.
            bw.Write((int)_shapeBeforeChange.ShapeType);

            _shapeBeforeChange.Serialize(bw, IxtadorVersion.LatestVersion);
            _shapeAfterChange.Serialize(bw, IxtadorVersion.LatestVersion);
            bw.Flush();
            // Each chunk gets its own numbered key, with the count stored first, so the restoring
            // constructor can reassemble them in order.
            IList<byte[]> dataArray = memStream.GetDataChunks();
            info.AddValue("ChunkArrayCount", dataArray.Count);
            for (int i = 0; i < dataArray.Count; ++i)
            {
                info.AddValue("ShapeDataArray" + i.ToString(CultureInfo.InvariantCulture), dataArray[i], typeof(byte[]));
            }

            bw.Close();
            memStream.Close();
        }        
    }
}
