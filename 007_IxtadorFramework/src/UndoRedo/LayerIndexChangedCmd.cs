using System;
using System.Linq;
using System.Runtime.Serialization;
using Ixtador.Framework.Shapes;
using System.IO;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// Command defining a command that changes the index of a layer
    /// </summary>
    [Serializable]
    public class LayerIndexChangedCmd:ISerializable, ICommand
    {
        #region Data Members

        /// <summary>
        /// The index of the layer before the index was changed.
        /// </summary>
        private int m_layerBeforeIndex;

        /// <summary>
        /// The index of the layer after the index was changed.
        /// </summary>
        private int m_layerAfterIndex;

        /// <summary>
        /// The layer whose index was changed.
        /// </summary>
        private IxtadorLayer m_IndexChangedLayer;

        /// <summary>
        /// A flag indicating whether the shape has been undone.
        /// </summary>
        private bool m_hasShapeBeenUndone;

        /// <summary>
        /// The document to which the command belongs
        /// </summary>
        private int m_undoRedoTargetDocumentId;

        /// <summary>
        /// A flag indicating whether this is the first execution of the redo after the undo
        /// </summary>
        private bool m_redoFirstExecution;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerIndexChangedCmd"/> class.
        /// </summary>
        /// <param name="undoRedoTargetDocumentId">The document id to which the command belongs.</param>
        /// <param name="indexChangedLayer">The index changed layer.</param>
        /// <param name="layerBeforeIndex">Index of the layer before.</param>
        /// <param name="layerAfterIndex">Index of the layer after.</param>
        public LayerIndexChangedCmd(int undoRedoTargetDocumentId, IxtadorLayer indexChangedLayer, int layerBeforeIndex, int layerAfterIndex)
        {
            // Both indices are positions in the layer list: before is the original slot, after is
            // where the move left the layer.
            m_undoRedoTargetDocumentId = undoRedoTargetDocumentId;
            m_IndexChangedLayer = indexChangedLayer;
            m_layerBeforeIndex = layerBeforeIndex;
            m_layerAfterIndex = layerAfterIndex;
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">info to deserialize</param>
        /// <param name="context">the serialization context</param>
        protected LayerIndexChangedCmd(SerializationInfo info, StreamingContext context)
        {
            m_layerBeforeIndex = info.GetInt32("layerBeforeIndex");
            m_layerAfterIndex = info.GetInt32("layerAfterIndex");
            m_undoRedoTargetDocumentId = info.GetInt32("undoRedoTargetDocumentId");
            m_hasShapeBeenUndone = info.GetBoolean("hasShapeBeenUndone");
            byte[] val = new byte[0];
            // The key names the layer blob that GetObjectData writes; both sides must keep the
            // same key.
            val = (byte[])info.GetValue("indexChangedLayer", val.GetType());
            MemoryStream ms = new MemoryStream(val);
            BinaryReader br = new BinaryReader(ms);
            m_IndexChangedLayer = new IxtadorLayer();
            m_IndexChangedLayer.Deserialize(br, IxtadorVersion.LatestVersion);
            br.Close();
            // After a reload the layer copy is detached, so the first Undo or Redo picks up the
            // live layer from the document instead.
            m_redoFirstExecution = true;
        }
        #endregion

        #region ICommand Members

        /// <summary>
        /// Does the execute method
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // do nothing
        }

        /// <summary>
        /// Does the undo method
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecution)
            {
                m_redoFirstExecution = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                // The live layer is read at the after index, which assumes the reloaded document
                // still has the moved state there.
                m_IndexChangedLayer = targetDocument.LayerList[m_layerAfterIndex];
                m_redoFirstExecution = false;
            }
            if (!m_hasShapeBeenUndone)
            {
                // Set first so a repeated Undo does not move the layer again.
                m_hasShapeBeenUndone = true;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                // Remove before inserting so the before index refers to the list without the
                // layer. For example, moving from 0 to 2 in [A,B,C] gives [B,C,A]; removing at 2
                // then inserting at 0 gives [A,B,C] again.
                targetDocument.LayerList.RemoveAt(m_layerAfterIndex);
                targetDocument.LayerList.Insert(m_layerBeforeIndex, m_IndexChangedLayer);
            }
        }

        /// <summary>
        /// Does the redo method
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecution)
            {
                m_redoFirstExecution = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                m_IndexChangedLayer = targetDocument.LayerList[m_hasShapeBeenUndone ? m_layerBeforeIndex : m_layerAfterIndex];
                m_redoFirstExecution = false;
            }
            if (m_hasShapeBeenUndone)
            {
                m_hasShapeBeenUndone = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                // This mirrors Undo: the layer now sits at the before index and goes back to the
                // after index.
                targetDocument.LayerList.RemoveAt(m_layerBeforeIndex);
                targetDocument.LayerList.Insert(m_layerAfterIndex, m_IndexChangedLayer);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the object data for serialization
        /// </summary>
        /// <param name="info">the serialization info to add the target data to.</param>
        /// <param name="context">the serialization context</param>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the indices and the flag are needed to replay the move; the layer blob lets a
            // reloaded command rebuild its state.
            info.AddValue("layerBeforeIndex", m_layerBeforeIndex);
            info.AddValue("layerAfterIndex", m_layerAfterIndex);
            info.AddValue("undoRedoTargetDocumentId", m_undoRedoTargetDocumentId);
            info.AddValue("hasShapeBeenUndone", m_hasShapeBeenUndone);
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            m_IndexChangedLayer.Serialize(bw, IxtadorVersion.LatestVersion);
            bw.Flush();
            byte[] data = ms.ToArray();
            info.AddValue("indexChangedLayer", data, data.GetType());
            bw.Close();
            ms.Close();
        }
        #endregion
    }
}
