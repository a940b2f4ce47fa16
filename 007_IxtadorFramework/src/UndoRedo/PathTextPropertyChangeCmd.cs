using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// Undo/Redo command for IxtadorPathText shape property change that under associative boundary behaviour.
    /// It records the state of the shape as the changed as a result of the shape property application, 
    /// It also records the state after property application.
    /// On Undo the snapshot of the shape before the application of the property change is used to overwrite
    /// the changed version and store the changed version for the redo function.
    /// On Redo the saved changed version is used to overwrite the current version and store this version
    /// for the possible undo cmd function. 
    /// </summary>
    [Serializable]
    public class PathTextPropertyChangeCmd : ISerializable, ICommand
    {
        #region Data Members
        #region Serialized Data

        /// <summary>
        /// the path text object whose path geometry has changed.
        /// </summary>
        private IxtadorPathText m_pathText;
        
        /// <summary>
        /// a snapshot of the path text object's path geometry as before 
        /// the change of the shape's property has been implemented.
        /// </summary>
        private IxtadorPathText m_shapeBeforeChange;

        /// <summary>
        /// a snapshot of the shape's path geometry as after the change of the shape's property.
        /// </summary>
        private IxtadorPathText m_shapeAfterChange;

        /// <summary>
        /// the shape index of the path text
        /// </summary>
        private int m_shapeIndex;

        /// <summary>
        /// The layer index of the path text
        /// </summary>
        private int m_layerIndex;

        /// <summary>
        /// The document id of the path text's document
        /// </summary>
        private int m_undoRedoTargetDocumentId;

        /// <summary>
        /// Flag indicating whether or not the undo is executed.
        /// Prevents the need for two instances of this command (one redo and one undo)
        /// </summary>
        private bool m_hasShapeChanged;

        /// <summary>
        /// a flag indicating whether this is the first execution of the redo after the undo
        /// </summary>
        private bool m_redoFirstExecution;
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PathTextPropertyChangeCmd"/> class.
        /// </summary>
        /// <param name="undoRedoTargetDocumentId">the undo redo target document's id</param>
        /// <param name="changedPathText">the changed path text object</param>
        /// <param name="snapshotOfShapeBeforeChange">the path text object as it was before the shape's property has been changed</param>
        /// <param name="shapeIndex">the index of the shape within the layer</param>
        /// <param name="layerIndex">the index of the layer within the document</param>
        public PathTextPropertyChangeCmd(int undoRedoTargetDocumentId, IxtadorPathText changedPathText,
            IxtadorPathText snapshotOfShapeBeforeChange, int shapeIndex, int layerIndex)
        {
            this.m_undoRedoTargetDocumentId = undoRedoTargetDocumentId;
            this.m_layerIndex = layerIndex;
            this.m_shapeIndex = shapeIndex;
            this.m_pathText = changedPathText;
            this.m_shapeBeforeChange = snapshotOfShapeBeforeChange;
            // Clone the after state now, because Undo overwrites the live path text in place with
            // the before snapshot.
            this.m_shapeAfterChange = changedPathText.Clone() as IxtadorPathText;
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">info to deserialize</param>
        /// <param name="context">the serialization context</param>
        protected PathTextPropertyChangeCmd(SerializationInfo info, StreamingContext context)
        {
            m_shapeIndex = info.GetInt32("shapeIndex");
            m_layerIndex = info.GetInt32("layerIndex");
            m_undoRedoTargetDocumentId = info.GetInt32("undoRedoTargetDocumentId");
            m_hasShapeChanged = info.GetBoolean("hasShapeChanged");
            byte[] val = new byte[0];
            val = (byte[])info.GetValue("shapes", val.GetType());
            MemoryStream ms = new MemoryStream(val);
            BinaryReader br = new BinaryReader(ms);
            // Both snapshots share this one type code, so both must be the same path text type.
            IxtadorShapeType shapeType = (IxtadorShapeType)br.ReadInt32();
            m_shapeBeforeChange = (IxtadorPathText)ShapeFactory.CreateShape(shapeType);
            m_shapeBeforeChange.Deserialize(br, IxtadorVersion.LatestVersion);
            m_shapeAfterChange = (IxtadorPathText)ShapeFactory.CreateShape(shapeType);
            m_shapeAfterChange.Deserialize(br, IxtadorVersion.LatestVersion);
            // The live path text is not stored, so the first Undo or Redo looks it up by layer and
            // shape index.
            m_redoFirstExecution = true;
        }

        /// <summary>
        /// this method copies the input geometry from one shape to the other and invalidates the data to 
        /// update
        /// </summary>
        /// <param name="oldShape">old shape.</param>
        /// <param name="modifiedShape">modified shape.</param>
        /// <param name="preModifiedAssociatedState">state of the association prior to edit.</param>
        /// <param name="afterGeometry">The after geometry.</param>
        private static void CopyGeometry(IxtadorPathText oldShape, IxtadorPathText modifiedShape, bool preModifiedAssociatedState, IxtadorShape afterGeometry)
        {
            modifiedShape.Associativity = preModifiedAssociatedState;

            // A detached text takes a clone of the snapshot's path so it does not share geometry
            // with the snapshot, which is reused on later undos.
            if (!modifiedShape.Associativity)
                modifiedShape.Path = oldShape.Path.Clone() as IxtadorShape;
            else
                modifiedShape.Path = afterGeometry;

            modifiedShape.InvalidateLoadedData();
        }
        #endregion

        #region ICommand Members

        /// <summary>
        /// Undo the command
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecution)
            {
                m_redoFirstExecution = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                IxtadorLayer layer = targetDocument.LayerList[m_layerIndex];
                // The cast assumes the recorded slot still holds a path text in the loaded
                // document.
                m_pathText = (IxtadorPathText)layer.ShapeList[m_shapeIndex];
            }

            if (!m_hasShapeChanged)
            {
                m_hasShapeChanged = true;
                // Read these before Copy overwrites them; CopyGeometry uses them to keep the live
                // association and boundary.
                bool associatedState = m_pathText.Associativity;
                IxtadorShape afterGeometry = m_pathText.Path;
                m_pathText.Copy(m_shapeBeforeChange);
                CopyGeometry(m_shapeBeforeChange, m_pathText, associatedState, afterGeometry);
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
                m_redoFirstExecution = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                IxtadorLayer layer = targetDocument.LayerList[m_layerIndex];
                m_pathText = (IxtadorPathText)layer.ShapeList[m_shapeIndex];
            }

            if (m_hasShapeChanged)
            {
                m_hasShapeChanged = false;
                bool associatedState = m_pathText.Associativity;
                IxtadorShape afterGeometry = m_pathText.Path;
                // Redo uses the after snapshot here, and path handling follows the same rules as
                // Undo.
                m_pathText.Copy(m_shapeAfterChange);
                CopyGeometry(m_shapeAfterChange, m_pathText, associatedState, afterGeometry);
            }
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// FOr serialization purposes.
        /// </summary>
        /// <param name="info">the serialization info to add the target data to.</param>
        /// <param name="context">the serialization context</param>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("shapeIndex", m_shapeIndex);
            info.AddValue("layerIndex", m_layerIndex);
            info.AddValue("undoRedoTargetDocumentId", m_undoRedoTargetDocumentId);
            info.AddValue("hasShapeChanged", m_hasShapeChanged);
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // The type code must come before both shapes, because the constructor reads it to
            // create the objects.
            bw.Write((int)m_shapeBeforeChange.ShapeType);
            m_shapeBeforeChange.Serialize(bw, IxtadorVersion.LatestVersion);
            m_shapeAfterChange.Serialize(bw, IxtadorVersion.LatestVersion);
            bw.Flush();
            byte[] data = ms.ToArray();
            info.AddValue("shapes", data, data.GetType());
            bw.Close();
            ms.Close();
        }
        #endregion
    }
}
