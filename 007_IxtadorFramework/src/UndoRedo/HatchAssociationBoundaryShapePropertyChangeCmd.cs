using System;

using Ixtador.Framework.Shapes;
using Ixtador.Framework.UndoRedo;
using System.Runtime.Serialization;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary> Implements an undo/redo command for changing a boundary shape 
    /// of a hatch with the associativity.
    /// </summary>
    [Serializable]
    public class HatchAssociationBoundaryShapePropertyChangeCmd : ICommand, ISerializable
    {
        #region Field
        /// <summary> The hatch to change.
        /// </summary>
        private IxtadorHatch hatch;

        /// <summary> The shape index of the hatch.
        /// </summary>
        private int shapeIndex;

        /// <summary> The layer index of the hatch.
        /// </summary>
        private int layerIndex;

        /// <summary> The target document id.
        /// </summary>
        private int targetDocumentId;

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
        /// <param name="undoRedoTargetDocumentId">The target document id.</param>
        /// <param name="document">The document which has the hatch to change.</param>
        /// <param name="hatch">The hatch to change.</param>
        public HatchAssociationBoundaryShapePropertyChangeCmd(int undoRedoTargetDocumentId, ShapeDocument document, IxtadorHatch hatch)
        {
            // Indices are taken at construction so the hatch can be found again after
            // deserialization, where the reference itself is not saved.
            this.hatch = hatch;
            CompositeIndex ci = document.FindShapeIndex(hatch);
            this.shapeIndex = ci.ShapeIndex;
            this.layerIndex = ci.LayerIndex;
            this.targetDocumentId = undoRedoTargetDocumentId;
        }

        /// <summary> A constructor for deserialization.</summary>
        protected HatchAssociationBoundaryShapePropertyChangeCmd(SerializationInfo info, StreamingContext context)
        {
            shapeIndex = info.GetInt32("HatchAssSBShapePropertyCmd_shapeIndex");
            layerIndex = info.GetInt32("HatchAssSBShapePropertyCmd_layerIndex");
            targetDocumentId = info.GetInt32("HatchAssSBShapePropertyCmd_targetDocumentId");
            // Only indices are saved, so the hatch reference is resolved on first Undo or Redo
            // against the target document.
            isNeededUpdate = true;
        }

        /// <summary>Executes the Redo() method for the first time.</summary>
        /// <param name="undoRedoInfoProvider">A provider which provides necessary information to execute.</param>
        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider) { }

        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // The layer and shape indices must still point to this hatch in the target document
            // when the command first runs after loading.
            if (this.isNeededUpdate)
            {
                ShapeDocument doc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(targetDocumentId);
                IxtadorLayer layer = doc.LayerList[layerIndex];
                this.hatch = (IxtadorHatch)layer.ShapeList[shapeIndex];
                this.isNeededUpdate = false;
            }

            // Undo and Redo do the same thing here: they only discard cached data so the hatch
            // rebuilds from its current boundaries.
            hatch.InvalidateLoadedData();
        }

        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (this.isNeededUpdate)
            {
                ShapeDocument doc = (ShapeDocument)undoRedoInfoProvider.GetTargetById(targetDocumentId);
                IxtadorLayer layer = doc.LayerList[layerIndex];
                this.hatch = (IxtadorHatch)layer.ShapeList[shapeIndex];
                this.isNeededUpdate = false;
            }

            hatch.InvalidateLoadedData();
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("HatchAssSBShapePropertyCmd_shapeIndex", this.shapeIndex);
            info.AddValue("HatchAssSBShapePropertyCmd_layerIndex", this.layerIndex);
            info.AddValue("HatchAssSBShapePropertyCmd_targetDocumentId", this.targetDocumentId);
        }
        #endregion Method
    }
}
