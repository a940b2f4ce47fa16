using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Associations;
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
    public class PathTextAssociationTextPathShapePropertyChangeCmd : ISerializable, ICommand
    {
        #region Data Members
        #region Serialized Data

        /// <summary>
        /// the path text object whose path geometry has changed.
        /// </summary>
        private IxtadorPathText m_pathText;

        /// <summary>
        /// a snapshot of the path text object's path geometry as before the change of the shape's geometry
        /// as a result of the boundary shape change
        /// </summary>
        private IxtadorPathText m_shapeBeforeChange;

        /// <summary>
        /// a snapshot of the shape's path geometry as after the change of the shape's geometry
        /// as a result of the change of the boundary shape geometry
        /// </summary>
        private IxtadorPathText m_shapeAfterChange;

        /// <summary>
        /// the boundary width before the change
        /// </summary>
        private float m_lengthBeforeChange;

        /// <summary>
        /// the boundary width after the change
        /// </summary>
        private float m_lengthAfterChange;

        /// <summary>
        /// the shape index of the path text
        /// </summary>
        private int m_pathTextShapeIndex;
        
        /// <summary>
        /// The layer index of the layer containing the path text
        /// </summary>
        private int m_pathTextLayerIndex;

        /// <summary>
        /// The id of the path text's document
        /// </summary>
        private int m_undoRedoTargetDocumentId;

        /// <summary>
        /// Flag indicating whether or not the undo is executed.
        /// Prevents the need for two instances of this command (one redo and one undo)
        /// </summary>
        private bool m_hasShapeChanged;

        /// <summary>
        /// A flag indicating whether this is the first execution of the redo after the undo
        /// </summary>
        private bool m_redoFirstExecution;
        
        /// <summary>
        /// The handler that the association is using for work in relation to its path geometry property
        /// </summary>
        private PathTextPathAssociationHandler m_associationHandler;

        /// <summary>
        /// Composite index of the dependent shape
        /// </summary>
        private CompositeIndex m_dependentShapeIndex;

        /// <summary>
        /// Composite index of the associated shape
        /// </summary>
        private CompositeIndex m_associatedShapeIndex;

        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PathTextAssociationTextPathShapePropertyChangeCmd"/> class.
        /// </summary>
        /// <param name="undoRedoTargetDocumentId">The id of the document the path text shape belongs to.</param>
        /// <param name="document">the document to pull the layout from</param>
        /// <param name="handler">The association handler connecting the path text object with the path object they are associated with.</param>
        /// <param name="dependentShapeAfterLength">The path text shape length after property change application.</param>
        /// <param name="dependentShapeBeforeLength">The path text object's path length in its beginning.</param>
        /// <param name="changedPathText">The path text object in its changed state.</param>
        /// <param name="snapshotOfShapeBeforeChange">The path text object in is state before property application.
        /// These are the two state that this cmd object will hold.</param>
        public PathTextAssociationTextPathShapePropertyChangeCmd(int undoRedoTargetDocumentId, ShapeDocument document, PathTextPathAssociationHandler handler,
            float dependentShapeAfterLength, float dependentShapeBeforeLength, IxtadorPathText changedPathText, IxtadorPathText snapshotOfShapeBeforeChange)
        {
            // The handler is needed to record the shape indices and to restore the dependent
            // length on Undo and Redo.
            if (handler == null)
                throw new System.ArgumentNullException("handler", "PathTextAssociationTextPathShapePropertyChangeCmd: handler cannot be null!");

            // The path text must already be in the document, because its indices are what a
            // reloaded command uses to find it.
            CompositeIndex c = document.FindShapeIndex(changedPathText);
            m_pathTextShapeIndex = c.ShapeIndex;
            m_pathTextLayerIndex = c.LayerIndex;

            m_undoRedoTargetDocumentId = undoRedoTargetDocumentId;
            m_pathText = changedPathText;
            m_shapeBeforeChange = snapshotOfShapeBeforeChange;
            // Clone the after state now, because Undo later overwrites the live path text in
            // place.
            m_shapeAfterChange = changedPathText.Clone() as IxtadorPathText;
            m_associationHandler = handler;
            m_lengthBeforeChange = dependentShapeBeforeLength;
            m_lengthAfterChange = dependentShapeAfterLength;
            // These indices are saved with the history, but Undo and Redo do not read them back.
            m_dependentShapeIndex = m_associationHandler.Document.FindShapeIndex(m_associationHandler.DependentShape);
            m_associatedShapeIndex = m_associationHandler.Document.FindShapeIndex(m_associationHandler.AssociatedShape);
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">info to deserialize</param>
        /// <param name="context">the serialization context</param>
        protected PathTextAssociationTextPathShapePropertyChangeCmd(SerializationInfo info, StreamingContext context)
        {
            m_pathTextShapeIndex = info.GetInt32("pathTextShapeIndex");
            m_pathTextLayerIndex = info.GetInt32("pathTextLayerIndex");
            m_undoRedoTargetDocumentId = info.GetInt32("undoRedoTargetDocumentId");
            m_hasShapeChanged = info.GetBoolean("hasShapeChanged");
            byte[] val = new byte[0];
            val = (byte[])info.GetValue("shapes", val.GetType());
            MemoryStream ms = new MemoryStream(val);
            BinaryReader br = new BinaryReader(ms);
            // One type code serves both snapshots, so they are assumed to be the same concrete
            // shape type.
            IxtadorShapeType shapeType = (IxtadorShapeType)br.ReadInt32();
            m_shapeBeforeChange = (IxtadorPathText) ShapeFactory.CreateShape(shapeType);
            m_shapeBeforeChange.Deserialize(br, IxtadorVersion.LatestVersion);
            m_shapeAfterChange = (IxtadorPathText)ShapeFactory.CreateShape(shapeType);
            m_shapeAfterChange.Deserialize(br, IxtadorVersion.LatestVersion);
            // The two lengths follow both shapes in the blob, in the same order GetObjectData
            // writes them.
            m_lengthBeforeChange = br.ReadSingle();
            m_lengthAfterChange = br.ReadSingle();
            m_associatedShapeIndex = new CompositeIndex();
            m_associatedShapeIndex = (CompositeIndex)info.GetValue("associatedShapeIndex", m_associatedShapeIndex.GetType());
            // The type used here is that of the associated index field, which is also a
            // CompositeIndex.
            m_dependentShapeIndex = (CompositeIndex)info.GetValue("dependentShapeIndex", m_associatedShapeIndex.GetType());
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
            // The association state the live shape had before Copy is put back, so Copy never
            // changes whether the text follows its boundary.
            modifiedShape.Associativity = preModifiedAssociatedState;

            // A detached text gets its own clone of the snapshot's path; an associated text keeps
            // the live boundary geometry it had before the copy.
            if (!modifiedShape.Associativity)
                modifiedShape.Path = oldShape.Path.Clone() as IxtadorShape;
            else
                modifiedShape.Path = afterGeometry;

            modifiedShape.InvalidateLoadedData();
        }
        #endregion

        #region ICommand Members

        /// <summary>
        /// Execute - does nothing
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // do nothing. needed for ICommand interface
        }

        /// <summary>
        /// Undo. Sets the shape and its association to the state before the shape geometry edit.
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecution)
            {
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                IxtadorLayer layer = targetDocument.LayerList[m_pathTextLayerIndex];
                // After a reload the path text is located by index, so the stored layer and shape
                // indices must match the loaded document.
                m_pathText = (IxtadorPathText)layer.ShapeList[m_pathTextShapeIndex];

                // find the new handler from the document of the shape.
                // DO NOT cache the handler value since the handler ref changes with the undo
                foreach (IShapeAssociationHandler handler in targetDocument.ShapeAssociations.GetHandlersForAssociatedShape(m_pathText))
                    if (handler is PathTextPathAssociationHandler)
                    {
                        // Only the first path-text handler for the shape is used; if there is
                        // none, the handler stays unset.
                        m_associationHandler = handler as PathTextPathAssociationHandler;
                        break;
                    }
                m_redoFirstExecution = false;
            }
            if (!m_hasShapeChanged)
            {
                m_hasShapeChanged = true;
                // Capture the association state and path before Copy replaces them, so that
                // CopyGeometry can put them back.
                bool associatedState = m_pathText.Associativity;
                IxtadorShape afterGeometry = m_pathText.Path;
                m_pathText.Copy(m_shapeBeforeChange);
                CopyGeometry(m_shapeBeforeChange, m_pathText, associatedState, afterGeometry);
                // The handler's dependent length is rolled back together with the shape so that
                // both describe the same state.
                m_associationHandler.DependentShapeLength = m_lengthBeforeChange;
            }
            // Runs even when the flag blocks the state change, so repeated calls still refresh the
            // cached layout.
            m_pathText.InvalidateLoadedData();
        }

        /// <summary>
        /// Redo. Sets the shape and its association to the state before the shape geometry edit was undone.
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecution)
            {
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoTargetDocumentId);
                IxtadorLayer layer = targetDocument.LayerList[m_pathTextLayerIndex];
                m_pathText = (IxtadorPathText)layer.ShapeList[m_pathTextShapeIndex];

                // find the new handler from the document of the shape.
                // DO NOT cache the handler value since the handler ref changes with the undo
                foreach (IShapeAssociationHandler handler in targetDocument.ShapeAssociations.GetHandlersForAssociatedShape(m_pathText))
                    if (handler is PathTextPathAssociationHandler)
                    {
                        m_associationHandler = handler as PathTextPathAssociationHandler;
                        break;
                    }
                m_redoFirstExecution = false;
            }
            if (m_hasShapeChanged)
            {
                m_hasShapeChanged = false;
                bool associatedState = m_pathText.Associativity;
                IxtadorShape afterGeometry = m_pathText.Path;
                m_pathText.Copy(m_shapeAfterChange);
                // This is the same order as Undo, with the after snapshot and after length in
                // place of the before ones.
                CopyGeometry(m_shapeAfterChange, m_pathText, associatedState, afterGeometry);

                m_associationHandler.DependentShapeLength = m_lengthAfterChange;
            }
            m_pathText.InvalidateLoadedData();
        }



        /// <summary>
        /// Gets the object data for serialization
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("pathTextShapeIndex", m_pathTextShapeIndex);
            info.AddValue("pathTextLayerIndex", m_pathTextLayerIndex);
            info.AddValue("undoRedoTargetDocumentId", m_undoRedoTargetDocumentId);
            info.AddValue("hasShapeChanged", m_hasShapeChanged);
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // The layout is the type code, then both shapes, then both lengths; the constructor
            // reads them back in that order.
            bw.Write((int)m_shapeBeforeChange.ShapeType);
            m_shapeBeforeChange.Serialize(bw, IxtadorVersion.LatestVersion);
            m_shapeAfterChange.Serialize(bw, IxtadorVersion.LatestVersion);
            bw.Write(m_lengthBeforeChange);
            bw.Write(m_lengthAfterChange);
            bw.Flush();
            byte[] data = ms.ToArray();
            info.AddValue("shapes", data, data.GetType());
            bw.Close();
            ms.Close();
            // Written outside the blob as serializable objects, unlike the shapes.
            info.AddValue("associatedShapeIndex", m_associatedShapeIndex, m_associatedShapeIndex.GetType());
            info.AddValue("dependentShapeIndex", m_dependentShapeIndex, m_dependentShapeIndex.GetType());
        }
        #endregion
       
    }
}
