using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// Defines a comamnd to undo/redo a layer delete event
    /// </summary>
    [Serializable]
    public class LayerDeleteCmd : ISerializable, ICommand
    {
        #region Data Members

        /// <summary>
        /// The deleted layer
        /// </summary>
        private IxtadorLayer m_deletedLayer;

        /// <summary>
        /// The index of the deleted layer
        /// </summary>
        private int m_deletedLayerIndex;

        /// <summary>
        /// a flag indicating whether the layer delete has been undone
        /// </summary>
        private bool m_layerDeleted;

        /// <summary>
        /// the document ID
        /// </summary>
        private int m_undoRedoTargetDocumentId;

        /// <summary>
        /// a flag indicating whether this is the first execution of the redo after the undo
        /// </summary>
        private bool m_redoFirstExecution;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerDeleteCmd"/> class.
        /// </summary>
        /// <param name="undoRedoTargetDocumentId">The document id the layer delete command belongs to.</param>
        /// <param name="layerDeleted">The layer that was deleted.</param>
        /// <param name="layerIndex">Index of the layer that was deleted.</param>
        public LayerDeleteCmd(int undoRedoTargetDocumentId, IxtadorLayer layerDeleted, int layerIndex)
        {
            // The command is created after the layer is already gone, so Execute does nothing and
            // the first Undo must put it back.
            m_deletedLayer = layerDeleted;
            m_deletedLayerIndex = layerIndex;
            m_undoRedoTargetDocumentId = undoRedoTargetDocumentId;
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">info to deserialize</param>
        /// <param name="context">the serialization context</param>
        protected LayerDeleteCmd(SerializationInfo info, StreamingContext context)
        {
            // Field names here must match those written by GetObjectData; a renamed key fails to
            // load older saved histories.
            m_deletedLayerIndex = info.GetInt32("deletedLayerIndex");
            m_undoRedoTargetDocumentId = info.GetInt32("undoRedoTargetDocumentId");
            m_layerDeleted = info.GetBoolean("layerDeleted");
            byte[] val = new byte[0];
            // The layer is stored as its own binary blob rather than as a serializable object
            // graph, so it is read back with IxtadorLayer.Deserialize.
            val = (byte[])info.GetValue("deletedLayer", val.GetType());
            MemoryStream ms = new MemoryStream(val);
            BinaryReader br = new BinaryReader(ms);
            m_deletedLayer = new IxtadorLayer();
            // Always read with the latest format version, matching GetObjectData, which always
            // writes with it.
            m_deletedLayer.Deserialize(br, IxtadorVersion.LatestVersion);
            br.Close();
            ms.Close();
            // A reloaded command holds a detached copy of the layer, so the first Redo swaps in
            // the live layer from the document before removing it.
            m_redoFirstExecution = true;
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
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("deletedLayerIndex", m_deletedLayerIndex);
            info.AddValue("undoRedoTargetDocumentId", m_undoRedoTargetDocumentId);
            info.AddValue("layerDeleted", m_layerDeleted);
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            m_deletedLayer.Serialize(bw, IxtadorVersion.LatestVersion);
            bw.Flush();
            byte[] data = ms.ToArray();
            info.AddValue("deletedLayer", data, data.GetType());
            bw.Close();
            ms.Close();
        }
        #endregion

        #region ICommand Members

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // do nothing for execute
        }

        /// <summary>
        /// Undo the command
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // The flag makes repeated Undo calls no-ops, so the layer is never inserted twice.
            if (!m_layerDeleted)
            {
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                // Inserting at the recorded index restores the original stacking order; the index
                // must still be within 0..Count at this point.
                targetDocument.LayerList.Insert(m_deletedLayerIndex, m_deletedLayer);
                m_layerDeleted = true;
            }
        }

        /// <summary>
        /// Redo the command
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecution)
            {
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                // After a reload, the live layer sits at the recorded index because Undo has
                // already reinserted the deserialized copy there.
                m_deletedLayer = targetDocument.LayerList[m_deletedLayerIndex];
                m_redoFirstExecution = false;
            }

            // Remove by index rather than by reference, so the command still works after the layer
            // reference is swapped on reload.
            if (m_layerDeleted)
            {
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                targetDocument.LayerList.RemoveAt(m_deletedLayerIndex);
                m_layerDeleted = false;
            }
        }
        #endregion
    }
}
