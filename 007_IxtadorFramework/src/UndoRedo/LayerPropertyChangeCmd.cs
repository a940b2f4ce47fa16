using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ixtador.Framework.Shapes;
using System.IO;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// Defines a command used to undo/redo a change of layer properties
    /// </summary>
    [Serializable]
    public class LayerPropertyChangeCmd : ISerializable, ICommand
    {
        #region Data Members

        /// <summary>
        /// The index of the layer that has changed
        /// </summary>
        private int m_layerIndex;

        /// <summary>
        /// The layer whose properties have changed
        /// </summary>
        private IxtadorLayer m_changedLayer;

        /// <summary>
        /// The layer before the change was made
        /// </summary>
        private IxtadorLayer m_beforeChangedLayer;

        /// <summary>
        /// The after change values
        /// </summary>
        private IxtadorLayer m_afterChangeLayer;

        /// <summary>
        /// A flag indicating whether or not the property change has been undone already.
        /// Helps to avoid doing unnecessary work when we already reverted to the original value 
        /// and redundantly execute Undo()
        /// </summary>
        private bool m_isPropertyUndone;

        /// <summary>
        /// The document contextual id to which the layer belongs
        /// </summary>
        private int m_undoRedoTargetDocumentId;

        /// <summary>
        /// A flag indicating whether this is the first execution of the redo after the undo
        /// </summary>
        private bool m_redoFirstExecution;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerPropertyChangeCmd"/> class.
        /// </summary>
        /// <param name="undoRedoTargetDocumentId">Document id of the document that contains the changed layer</param>
        /// <param name="changedLayer">The layer whose properties have changed</param>
        /// <param name="snapshotOfLayerBeforeChange">clone of the layer whose properties are about to be changed</param>
        /// <param name="layerIndex">Index of the layer within the document.layers container</param>
        public LayerPropertyChangeCmd(int undoRedoTargetDocumentId, IxtadorLayer changedLayer, IxtadorLayer snapshotOfLayerBeforeChange, int layerIndex)
        {
            m_undoRedoTargetDocumentId = undoRedoTargetDocumentId;
            // The index is used only after a reload, to find the live layer, because the layer
            // reference itself is not serialized.
            m_layerIndex = layerIndex;
            m_changedLayer = changedLayer;
            m_beforeChangedLayer = snapshotOfLayerBeforeChange;
            // Take a separate copy of the changed state now, because Undo overwrites changedLayer
            // in place and Redo needs this copy to restore it.
            m_afterChangeLayer = new IxtadorLayer();
            m_afterChangeLayer.Copy(changedLayer);
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">info to deserialize</param>
        /// <param name="context">the serialization context</param>
        protected LayerPropertyChangeCmd(SerializationInfo info, StreamingContext context)
        {
            m_layerIndex = info.GetInt32("layerIndex");
            m_undoRedoTargetDocumentId = info.GetInt32("undoRedoTargetDocumentId");
            m_isPropertyUndone = info.GetBoolean("isPropertyUndone");
            byte[] val = new byte[0];
            val = (byte[])info.GetValue("changedLayer", val.GetType());
            MemoryStream ms = new MemoryStream(val);
            BinaryReader br = new BinaryReader(ms);
            // The single blob holds the before layer and then the after layer, in the same order
            // GetObjectData writes them.
            m_beforeChangedLayer = new IxtadorLayer();
            m_beforeChangedLayer.Deserialize(br, IxtadorVersion.LatestVersion);
            m_afterChangeLayer = new IxtadorLayer();
            m_afterChangeLayer.Deserialize(br, IxtadorVersion.LatestVersion);
            br.Close();
            // The changed layer is not stored, so the first Undo or Redo looks it up by index in
            // the loaded document.
            m_redoFirstExecution = true;
        }
        #endregion

        #region ICommand Members

        /// <summary>
        /// Does the Execute function
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // no execute needed
        }

        /// <summary>
        /// Does the Undo function
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecution)
            {
                m_redoFirstExecution = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                m_changedLayer = targetDocument.LayerList[m_layerIndex];
                m_redoFirstExecution = false;
            }

            if (!m_isPropertyUndone)
            {
                // The flag keeps a repeated Undo from copying the before state again.
                m_isPropertyUndone = true;
                // Copy overwrites the live layer in place, so other references to that layer
                // object see the restored settings.
                m_changedLayer.Copy(m_beforeChangedLayer);
            }
        }

        /// <summary>
        /// Does the redo function
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecution)
            {
                m_redoFirstExecution = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                m_changedLayer = targetDocument.LayerList[m_layerIndex];
                m_redoFirstExecution = false;
            }

            if (m_isPropertyUndone)
            {
                m_isPropertyUndone = false;

                // Only the saved after copy is used, never the live layer, because the live layer
                // was overwritten by Undo.
                m_changedLayer.Copy(m_afterChangeLayer);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">the serialization info to add the target data to.</param>
        /// <param name="context">the serialization context</param>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("layerIndex", m_layerIndex);
            info.AddValue("undoRedoTargetDocumentId", m_undoRedoTargetDocumentId);
            info.AddValue("isPropertyUndone", m_isPropertyUndone);
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // The write order must match the read order in the deserialization constructor: before
            // first, then after.
            m_beforeChangedLayer.Serialize(bw, IxtadorVersion.LatestVersion);
            m_afterChangeLayer.Serialize(bw, IxtadorVersion.LatestVersion);
            bw.Flush();
            byte[] data = ms.ToArray();
            info.AddValue("changedLayer", data, data.GetType());
            bw.Close();
            ms.Close();
        }
        #endregion
    }
}
