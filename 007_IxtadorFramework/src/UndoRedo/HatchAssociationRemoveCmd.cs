using System;
using System.Collections.Generic;
using System.Linq;

using Ixtador.Framework.Shapes;
using Ixtador.Framework.UndoRedo;
using System.Runtime.Serialization;
using System.IO;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary> Implements a command so as to change a hatch with associativity to the one with non associativity.
    /// </summary>
    [Serializable]
    public class HatchAssociationRemoveCmd : ICommand, ISerializable
    {
        #region Field
        /// <summary> The target document id.
        /// </summary>
        private int targetDocumentId;

        /// <summary> The hatch to remove association.
        /// </summary>
        private IxtadorHatch hatch;

        /// <summary> The boundary shapes composite index list of the hatch before removing association.
        /// </summary>
        private List<CompositeIndex> beforeBoundaryShapeCompositeIndexs;

        /// <summary> The boundary shape list of the hatch before removing association.
        /// </summary>
        private List<IxtadorShape> beforeBoundaryList;

        /// <summary> The boundary shape list of the hatch after removing association.
        /// </summary>
        private List<IxtadorShape> afterBoundaryList;

        /// <summary> The shape index of the hatch.
        /// </summary>
        private int shapeIndex;

        /// <summary> The layer index of the hatch.
        /// </summary>
        private int layerIndex;

        /// <summary> the state of this command.
        /// </summary>
        /// <remarks>If true, this command must
        /// update in order to process undo and redo
        /// for targeting those which deserlized.</remarks>
        private bool isNeededUpdate;

        #endregion Field

        #region Method
        /// <summary> A constructor.
        /// </summary>
        /// <param name="undoRedoDocumentTargetId">The target document id.</param>
        /// <param name="document">The document which has the hatch to remove association.</param>
        /// <param name="hatch">The hatch to remove association.</param>
        public HatchAssociationRemoveCmd(int undoRedoDocumentTargetId, ShapeDocument document, IxtadorHatch hatch, IEnumerable<IxtadorShape> beforeBoundaryList, IEnumerable<IxtadorShape> afterBoundaryList)
        {
            this.hatch = hatch;
            this.afterBoundaryList = new List<IxtadorShape>(afterBoundaryList);
            this.beforeBoundaryList = new List<IxtadorShape>(beforeBoundaryList);
            this.targetDocumentId = undoRedoDocumentTargetId;
            // Boundary indices must be captured while the before boundaries are still in the
            // document, because Undo resolves them by index after loading.
            this.CreateCompIndexList(document);
            this.SetHatchCompIndex(document);
        }

        /// <summary> A constructor for deserialization.</summary>
        protected HatchAssociationRemoveCmd(SerializationInfo info, StreamingContext context)
        {
            this.shapeIndex = info.GetInt32("HatchRemoveAssocCmd_hatchShapeIndex");
            this.layerIndex = info.GetInt32("HatchRemoveAssocCmd_hatchLayerIndex");
            this.targetDocumentId = info.GetInt32("HatchRemoveAssocCmd_targetDocumentId");

            this.beforeBoundaryShapeCompositeIndexs = new List<CompositeIndex>();
            // The live before boundaries are not saved, only their indices; after loading they are
            // looked up in the document again.
            this.beforeBoundaryShapeCompositeIndexs = (List<CompositeIndex>)info.GetValue("HatchRemoveAssocCmd_beforeBoundaryCompositeIndexs", this.beforeBoundaryShapeCompositeIndexs.GetType());

            byte[] data = new byte[0];
            // After boundaries are saved by value because they are detached copies that may not
            // exist in the document. The layout is a count, then a type id and a shape body for
            // each shape.
            data = (byte[])info.GetValue("HatchRemoveAssocCmd_afterBoundaryList", data.GetType());

            MemoryStream memoryStream = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(memoryStream);
            int count = reader.ReadInt32();
            this.afterBoundaryList = new List<IxtadorShape>();
            IxtadorShape shape;
            for (int i = 0; i < count; ++i)
            {
                // The type id must come first so the factory can build the right subclass before
                // it reads the body.
                shape = ShapeFactory.CreateShape((IxtadorShapeType)reader.ReadInt32());
                shape.Deserialize(reader, IxtadorVersion.LatestVersion);
                this.afterBoundaryList.Add(shape);
            }
            this.isNeededUpdate = true;
        }

        /// <summary> Stores the hatch index to which this command belongs
        /// </summary>
        private void SetHatchCompIndex(ShapeDocument document)
        {
            CompositeIndex ci = document.FindShapeIndex(hatch);
            this.shapeIndex = ci.ShapeIndex;
            this.layerIndex = ci.LayerIndex;
        }

        /// <summary>Stores the composite index of boundary list(nessecsary when undone or redone)</summary>
        private void CreateCompIndexList(ShapeDocument document)
        {
            this.beforeBoundaryShapeCompositeIndexs = new List<CompositeIndex>();
            CompositeIndex bi;
            foreach (IxtadorShape shape in this.beforeBoundaryList)
            {
                bi = document.FindShapeIndex(shape);
                this.beforeBoundaryShapeCompositeIndexs.Add(bi);
            }
        }

        /// <summary>Executes the Redo() method for the first time.</summary>
        /// <param name="undoRedoInfoProvider">A provider which provides necessary information to execute.</param>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider) { }

        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (this.isNeededUpdate)
            {
                // Rebuilt from indices, so shapes must keep their layer and shape positions
                // between loading and the first Undo or Redo.
                this.beforeBoundaryList = new List<IxtadorShape>();
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(targetDocumentId);
                foreach (CompositeIndex bci in this.beforeBoundaryShapeCompositeIndexs)
                {
                    beforeBoundaryList.Add(targetDocument.LayerList[bci.LayerIndex].ShapeList[bci.ShapeIndex]);
                }
                this.hatch = (IxtadorHatch)targetDocument.LayerList[layerIndex].ShapeList[shapeIndex];
                this.isNeededUpdate = false;
            }

            hatch.ClearBoundaryShapes();
            hatch.AddBoundaryShapes(this.beforeBoundaryList);
            // Undo restores the original document shapes as boundaries and re-links the hatch to
            // them.
            hatch.Associativity = true;
        }

        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (this.isNeededUpdate)
            {
                this.beforeBoundaryList = new List<IxtadorShape>();
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(targetDocumentId);
                foreach (CompositeIndex bci in this.beforeBoundaryShapeCompositeIndexs)
                {
                    beforeBoundaryList.Add(targetDocument.LayerList[bci.LayerIndex].ShapeList[bci.ShapeIndex]);
                }
                this.hatch = (IxtadorHatch)targetDocument.LayerList[layerIndex].ShapeList[shapeIndex];
                this.isNeededUpdate = false;
            }
            hatch.ClearBoundaryShapes();
            // Redo swaps in the detached after boundaries and unlinks the hatch, so edits to the
            // original shapes no longer affect it.
            hatch.AddBoundaryShapes(this.afterBoundaryList);
            hatch.Associativity = false;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("HatchRemoveAssocCmd_hatchShapeIndex", this.shapeIndex);
            info.AddValue("HatchRemoveAssocCmd_hatchLayerIndex", this.layerIndex);
            info.AddValue("HatchRemoveAssocCmd_targetDocumentId", this.targetDocumentId);
            info.AddValue("HatchRemoveAssocCmd_beforeBoundaryCompositeIndexs", this.beforeBoundaryShapeCompositeIndexs, this.beforeBoundaryShapeCompositeIndexs.GetType());

            //manual serialization
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);
            // This layout must match the deserialization constructor exactly: a count, then a type
            // id and body for each shape.
            writer.Write(this.afterBoundaryList.Count);
            foreach (var bf in this.afterBoundaryList)
            {
                writer.Write((int)bf.ShapeType);
                bf.Serialize(writer, IxtadorVersion.LatestVersion);
            }
            writer.Flush();
            byte[] boundaryListData = memoryStream.ToArray();

            info.AddValue("HatchRemoveAssocCmd_afterBoundaryList", boundaryListData, boundaryListData.GetType());
        }
        #endregion Method
    }
}
