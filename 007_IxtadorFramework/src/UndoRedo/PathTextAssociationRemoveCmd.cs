using System;
using System.Linq;
using System.Drawing.Drawing2D;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// Undo/Redo cmd for PathText object's association removal
    /// </summary>
    [Serializable]
    public class PathTextAssociationRemoveCmd : ISerializable, ICommand
    {
        #region Data Members
        #region Target Shape Object Information
        /// <summary>
        /// The index of the computed associated text object related to the
        /// time this undo/redo command has been issued
        /// </summary>
        private int m_indexOfPathTextShape;

        /// <summary>
        /// index of the layer containing the path text object
        /// </summary>
        private int m_indexOfPathTextLayer;
        #endregion

        #region Associated Boundary Shape Information

        /// <summary>
        /// composite index of the boundary shape within the document
        /// </summary>
        private CompositeIndex m_indexOfBoundary;

        /// <summary>
        /// Stores the geometry of the boundary that has acted as a boundary for the path text 
        /// before the removal of association
        /// </summary>
        private IxtadorShape m_boundaryBeforeRemoval;

        /// <summary>
        /// Resides the boundary geometry after its association removal.
        /// </summary>
        private IxtadorShape m_boundaryAfterRemoval;
        #endregion

        #region Association Information

        /// <summary>
        /// The targeted path text object at runtime.
        /// </summary>
        private IxtadorPathText m_pathTextShape;

        /// <summary>
        /// the document context id
        /// </summary>
        private int m_undoRedoDocumentTargetId;

        /// <summary>
        /// A flag indicating whether the association removal has been undone
        /// </summary>
        private bool m_hasRemovalBeenUndone;

        /// <summary>
        /// A flag indicating whether this is the first execution of the redo after the undo
        /// </summary>
        private bool m_redoFirstExecutioned;
        #endregion
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PathTextAssociationRemoveCmd"/> class.
        /// </summary>
        /// <param name="undoRedoDocumentTargetId">The undo redo document target id.</param>
        /// <param name="document">the document context</param>
        /// <param name="pathText">The path text.</param>
        /// <param name="beforeBoundary">The before boundary.</param>
        /// <param name="afterBoundary">The after boundary.</param>
        public PathTextAssociationRemoveCmd(int undoRedoDocumentTargetId, ShapeDocument document, IxtadorPathText pathText, IxtadorShape beforeBoundary, IxtadorShape afterBoundary)
        {
            // The path text is kept by reference; its indices are also recorded so that a reloaded
            // command can find it again.
            m_pathTextShape = pathText;      
            // Cloned so that later edits to the caller's boundary shape do not change the geometry
            // that Redo puts back.
            m_boundaryAfterRemoval = afterBoundary.Clone() as IxtadorShape;
            m_boundaryBeforeRemoval = beforeBoundary;
            this.m_undoRedoDocumentTargetId = undoRedoDocumentTargetId;
            // Both lookups need the shapes to still be in the document at this point, because they
            // are located by reference.
            SetBoundaryInformation(document);
            SetShapeTargetInformation(document);         
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">info to deserialize</param>
        /// <param name="context">the serialization context</param>
        protected PathTextAssociationRemoveCmd(SerializationInfo info, StreamingContext context)
        {
            m_indexOfPathTextShape = info.GetInt32("indexOfPathTextShape");
            m_indexOfPathTextLayer = info.GetInt32("indexOfPathTextLayer");
            m_undoRedoDocumentTargetId = info.GetInt32("undoRedoTargetDocumentId");

            m_indexOfBoundary = new CompositeIndex();
            // The boundary's location is the only record of the boundary before removal; after a
            // reload it is taken again from the live document.
            m_indexOfBoundary =(CompositeIndex) info.GetValue("indexOfBoundary", m_indexOfBoundary.GetType());

            // The key text differs from the field name, but it holds the undone flag and must
            // match GetObjectData.
            m_hasRemovalBeenUndone = info.GetBoolean("hasAssociativityBeenRemoved");
            byte[] val = new byte[0];
            val = (byte[])info.GetValue("boundaryAfterRemoval", val.GetType()); ;
            MemoryStream ms = new MemoryStream(val);
            BinaryReader br = new BinaryReader(ms);
            // A leading type code tells ShapeFactory which concrete shape class to create before
            // its data is read.
            IxtadorShapeType shapeType = (IxtadorShapeType) br.ReadInt32();
            m_boundaryAfterRemoval = ShapeFactory.CreateShape(shapeType);
            m_boundaryAfterRemoval.Deserialize(br, IxtadorVersion.LatestVersion);
            // Marks that the live path text and boundary must be looked up from the stored indices
            // before the first Undo or Redo.
            m_redoFirstExecutioned = true;
        }

        #region PathTextPathAssociationRemoveCmd Support Functions
        /// <summary>
        /// Sets the shape target information.
        /// </summary>
        /// <param name="document">the document to pull the info from</param>
        private void SetShapeTargetInformation(ShapeDocument document)
        {
            CompositeIndex indexPair = document.FindShapeIndex(m_pathTextShape);
            m_indexOfPathTextShape = indexPair.ShapeIndex;
            m_indexOfPathTextLayer = indexPair.LayerIndex;
        }

        /// <summary>
        /// Sets the boundary information.
        /// </summary>
        /// <param name="document">document to pull the info from</param>
        private void SetBoundaryInformation(ShapeDocument document)
        {
            m_indexOfBoundary = new CompositeIndex();
            // The new CompositeIndex above is replaced right away by the lookup result.
            m_indexOfBoundary = document.FindShapeIndex(m_boundaryBeforeRemoval);
        }
        #endregion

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
            info.AddValue("indexOfPathTextShape", m_indexOfPathTextShape);
            info.AddValue("indexOfPathTextLayer", m_indexOfPathTextLayer);
            info.AddValue("undoRedoTargetDocumentId", m_undoRedoDocumentTargetId);
            info.AddValue("indexOfBoundary", m_indexOfBoundary, m_indexOfBoundary.GetType());
            info.AddValue("hasAssociativityBeenRemoved", m_hasRemovalBeenUndone);
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // The type code is written first so the deserialization constructor can create the
            // right subclass before calling Deserialize.
            bw.Write((int)m_boundaryAfterRemoval.ShapeType);
            m_boundaryAfterRemoval.Serialize(bw, IxtadorVersion.LatestVersion);
            bw.Flush();
            byte[] data = ms.ToArray();
            info.AddValue("boundaryAfterRemoval", data, data.GetType());
        }
        #endregion
        #region ICommand Members

        /// <summary>
        /// Executes the command. Does nothing.
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // no execute needed
        }

        /// <summary>
        /// Undoes the command
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecutioned)
            {
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoDocumentTargetId);
                CompositeIndex bIndex = m_indexOfBoundary;
                // Undo reattaches the text to the live boundary object itself, not to a copy, so
                // the text follows that shape again.
                m_boundaryBeforeRemoval = targetDocument.LayerList[bIndex.LayerIndex].ShapeList[bIndex.ShapeIndex];

                m_pathTextShape = (IxtadorPathText)targetDocument.LayerList[m_indexOfPathTextLayer].ShapeList[m_indexOfPathTextShape];
                m_redoFirstExecutioned = false;
            }
            if (!m_hasRemovalBeenUndone)
            {
                // The flag guards against applying the reattachment twice when Undo is called
                // repeatedly.
                m_hasRemovalBeenUndone = true;
                m_pathTextShape.Path = m_boundaryBeforeRemoval;
                m_pathTextShape.Associativity = true;
                // Cached layout depends on the path, so it must be rebuilt after the path and
                // association change.
                m_pathTextShape.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Reperforms an undone command
        /// </summary>
        /// <param name="undoRedoInfoProvider">the IUndoRedoInfoProvider object used to retrieve the undo/redo information.</param>
        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (m_redoFirstExecutioned)
            {
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(m_undoRedoDocumentTargetId);
                CompositeIndex bIndex = m_indexOfBoundary;
                m_boundaryBeforeRemoval = targetDocument.LayerList[bIndex.LayerIndex].ShapeList[bIndex.ShapeIndex];

                m_pathTextShape = (IxtadorPathText)targetDocument.LayerList[m_indexOfPathTextLayer].ShapeList[m_indexOfPathTextShape];
                m_redoFirstExecutioned = false;
            }

            if (m_hasRemovalBeenUndone)
            {
                m_hasRemovalBeenUndone = false;
                // Redo gives the text the detached copy of the geometry, so later edits to the
                // boundary no longer move it.
                m_pathTextShape.Path = m_boundaryAfterRemoval;
                m_pathTextShape.Associativity = false;
                m_pathTextShape.InvalidateLoadedData();
            }
        }
        #endregion
    }
}
