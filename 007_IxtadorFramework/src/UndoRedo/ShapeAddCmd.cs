/*
 * Records a shape added to a layer, so Undo can take it out again and Redo can put it back at the
 * same index. The live constructor keeps direct references to the shape and its layer.
 * GetObjectData saves only the indexes, the flag and the shape bytes, and the restoring
 * constructor rebuilds only the shape. Because of that, the first Undo or Redo after a restore
 * must look the layer up again through the info provider. _isDeleted makes a repeated Undo, or a
 * repeated Redo, do nothing until the other one has run.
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
    /// Holds all the information necessary for Undo/Redo of a ADD Shape operation.
    /// </summary>
    [Serializable]
    public class ShapeAddCmd : ISerializable, ICommand
    {
        /// <summary>
        /// The live shape; after a restore it holds a decoded copy until Undo rebinds it to the
        /// instance found in the document.
        /// </summary>
        [NonSerialized]
        private IxtadorShape _addedShape;
        /// <summary>
        /// GetObjectData does not write this; after a restore it is found again from _layerIndex in
        /// the target document.
        /// </summary>
        [NonSerialized]
        private IxtadorLayer _layer;
        /// <summary>
        /// Position in the layer's ShapeList: Undo removes at this index and Redo inserts at it, so
        /// the list must be in the same order as when the command was made.
        /// </summary>
        private int _shapeIndex;
        private int _targetDocId;
        private int _layerIndex;
        /// <summary>
        /// True while the add is reversed, that is, after Undo and until the next Redo.
        /// </summary>
        private bool _isDeleted;
        /// <summary>
        /// Set only by the restoring constructor; tells Undo and Redo to look _layer up again
        /// before using it.
        /// </summary>
        private bool _isNeedReset;

        public ShapeAddCmd(int undoRedoTargetDocumentId, IxtadorShape shapeAdded, IxtadorLayer layer, int shapeIndex, int layerIndex)
        {
            _addedShape = shapeAdded;
            _layer = layer;
            _shapeIndex = shapeIndex;
            _layerIndex = layerIndex;
            _targetDocId = undoRedoTargetDocumentId;
        }

        /// <summary>
        /// Constructor required for Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ShapeAddCmd(SerializationInfo info, StreamingContext context)
        {
            _shapeIndex = info.GetInt32("ShapeIndex");
            _layerIndex = info.GetInt32("LayerIndex");
            _targetDocId = info.GetInt32("TargetDocumentId");
            _isDeleted = info.GetBoolean("IsDeleted");
            // The shape bytes arrive split into this many arrays; with 3 chunks the loop reads
            // keys ShapeDataArray0 to ShapeDataArray2 and appends them in order to rebuild one
            // stream.
            int arrayChunks = info.GetInt32("ChunkArrayCount");
            PagedMemoryStream memStream = new PagedMemoryStream();
            for (int i = 0; i < arrayChunks; ++i)
            {
                byte[] shapeData = (byte[])info.GetValue("ShapeDataArray" + i.ToString(CultureInfo.InvariantCulture), typeof(byte[]));
                memStream.Write(shapeData, 0, shapeData.Length);
            }
            // Rewind after the writes, so reading starts at the type code written first.
            memStream.Seek(0, SeekOrigin.Begin);
            BinaryReader brAddedShape = new BinaryReader(memStream);

            // The leading int picks the concrete shape class; the factory creates an empty one and
            // Deserialize fills it from the rest of the stream.
            IxtadorShapeType type = (IxtadorShapeType)brAddedShape.ReadInt32();

            _addedShape = ShapeFactory.CreateShape(type);
            _addedShape.Deserialize(brAddedShape, IxtadorVersion.LatestVersion);
                        
            _isNeedReset = true;
        }

        /// <summary>
        /// Apply the Undo Action.
        /// </summary>
        /// <param name="undoRedoInfoProvider"></param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (_isNeedReset)
            {
                // After a restore, the document's instance at _shapeIndex replaces the decoded
                // copy, so a later Redo reinserts that same instance.
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                _layer = shapeDoc.LayerList[_layerIndex];
                _addedShape = _layer.ShapeList[_shapeIndex];
                _isNeedReset = false;
            }

            if (!_isDeleted)
            {
                _isDeleted = true;

                // Removal is by index, not by reference, so the shape must still sit at
                // _shapeIndex; with A, B, C and _shapeIndex 1, B is removed.
                _layer.ShapeList.RemoveAt(_shapeIndex);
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
                // Only the layer is looked up here; Redo inserts the _addedShape it already holds,
                // which after a restore is the decoded copy unless an Undo has rebound it.
                ShapeDocument shapeDoc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(_targetDocId);
                _layer = shapeDoc.LayerList[_layerIndex];
                _isNeedReset = false;
            }

            if (_isDeleted)
            {
                _isDeleted = false;
                _layer.ShapeList.Insert(_shapeIndex, _addedShape);
            }
        }

        /// <summary>
        /// Does nothing; only Undo and Redo change the document.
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
            PagedMemoryStream memStream = new PagedMemoryStream();
            BinaryWriter bw = new BinaryWriter(memStream);
            // The type code goes first, so the restoring constructor knows which shape class to
            // create before it reads the rest.
            bw.Write((int)_addedShape.ShapeType);

            _addedShape.Serialize(bw, IxtadorVersion.LatestVersion);
            // Flush before taking the chunks, so bytes still buffered in the writer are included.
            bw.Flush();
            // PagedMemoryStream returns its contents as a list of byte arrays; the count is stored
            // first and each array gets its own numbered key.
            IList<byte[]> dataArray = memStream.GetDataChunks();
            info.AddValue("ChunkArrayCount", dataArray.Count);
            for (int i = 0; i < dataArray.Count; ++i)
            {
                // InvariantCulture keeps the key digits the same on every machine, so they match
                // the reads in the restoring constructor.
                info.AddValue("ShapeDataArray" + i.ToString(CultureInfo.InvariantCulture), dataArray[i], typeof(byte[]));
            }
            bw.Close();
            memStream.Close();
        }
    }
    
}
