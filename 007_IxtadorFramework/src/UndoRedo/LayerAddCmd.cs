/*
 * Makes the insertion of a layer undoable: Undo removes the layer at the stored index from the
 * target document and Redo inserts the kept layer instance back there. m_LastExecuteResult records
 * which state the document is in, so a repeated Undo or a repeated Redo does nothing after the
 * first. Execute has no action, so Undo relies on the layer already sitting at that index when the
 * command is queued.
 */
using System;
using System.Security.Permissions;
using Ixtador.Framework.Shapes;
using System.Runtime.Serialization;

namespace Ixtador.Framework.UndoRedo
{
    [Serializable]
    public class LayerAddCmd : ISerializable, ICommand
    {
        private IxtadorLayer m_AddedLayer;
        private int m_LayerIndex;
        /// <summary>
        /// False while the layer is in the document, true after Undo has removed it; it starts
        /// false, so the first Undo removes and Redo acts only after an Undo.
        /// </summary>
        private bool m_LastExecuteResult;

        int m_UndoRedoTargetDocumentId;     // image document id

        /// <summary>
        /// Set only by the deserialization constructor; m_AddedLayer is then a copy built from
        /// bytes, not the document's layer.
        /// </summary>
        private bool m_IsDeserializedCmd;


        #region constructors

        public LayerAddCmd(int undoRedoTargetDocumentId, IxtadorLayer layerAdded, int layerIndex)
        {
            m_AddedLayer = layerAdded;
            m_LayerIndex = layerIndex;
            m_UndoRedoTargetDocumentId = undoRedoTargetDocumentId;
        }

        protected LayerAddCmd(SerializationInfo info, StreamingContext context)
        {
            m_LayerIndex = (int)info.GetInt32("LayerIndex");
            m_UndoRedoTargetDocumentId = (int)info.GetInt32("UndoRedoTargetDocumentId");
            // The saved state is restored, so a command serialized after an Undo starts in the
            // removed state.
            m_LastExecuteResult = (bool)info.GetBoolean("LastExecuteResult");
            byte[] serializedLayerAddCMD = new byte[0];
            serializedLayerAddCMD = (byte[])info.GetValue("SerializedLayerAddCMD", serializedLayerAddCMD.GetType());
            System.IO.MemoryStream ms = new System.IO.MemoryStream(serializedLayerAddCMD);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(ms);

            m_AddedLayer = new IxtadorLayer();
            m_AddedLayer.Deserialize(reader, IxtadorVersion.LatestVersion);

            m_IsDeserializedCmd = true;
        }
        #endregion

        
        #region ICommand Members
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            return;
        }

        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // A deserialized command first takes the layer currently at m_LayerIndex, so a later
            // Redo inserts the document's own instance rather than the rebuilt copy.
            if (m_IsDeserializedCmd == true)    // If it is serialized cmd
            {
                ShapeDocument shapeDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_UndoRedoTargetDocumentId);
                m_AddedLayer = shapeDocument.LayerList[m_LayerIndex];
                m_IsDeserializedCmd = false;
            }

            if (m_LastExecuteResult == false)
            {
                ShapeDocument shapeDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_UndoRedoTargetDocumentId);
                shapeDocument.LayerList.RemoveAt(m_LayerIndex);
                m_LastExecuteResult = true;
            }
        }

        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_LastExecuteResult == true)
            {
                ShapeDocument shapeDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_UndoRedoTargetDocumentId);
                // Inserting at the same index puts the layer back in its original position,
                // provided the layers before it are unchanged.
                shapeDocument.LayerList.Insert(m_LayerIndex, m_AddedLayer);
                m_LastExecuteResult = false;
            }
        }

        #endregion

        #region ISerializable Members

       [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // save simple variable
            info.AddValue("LayerIndex", m_LayerIndex);
            info.AddValue("UndoRedoTargetDocumentId", m_UndoRedoTargetDocumentId);
            // The layer itself goes into a binary blob under SerializedLayerAddCMD, which the
            // deserialization constructor reads back into a new IxtadorLayer.
            info.AddValue("LastExecuteResult", m_LastExecuteResult);

            // save layer sturct
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(ms);

            // Layer serialization
            m_AddedLayer.Serialize(writer, IxtadorVersion.LatestVersion);

            writer.Flush();

            byte[] serializedLayerAddCMD = ms.ToArray();
            info.AddValue("SerializedLayerAddCMD", serializedLayerAddCMD, serializedLayerAddCMD.GetType());

            writer.Close();
            ms.Close();
        }

        #endregion
    }
}
