using System;
using System.Collections.ObjectModel;
using System.Linq;

using Ixtador.Framework.Shapes;
using Ixtador.Framework.UndoRedo;
using System.Runtime.Serialization;
using System.IO;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary> Implements an undo/redo command
    /// for changing attribute or state of a hatch.
    /// </summary>
    [Serializable]
    public class HatchPropertyChangeCmd : ICommand, ISerializable
    {
        #region Field
        /// <summary> The hatch to change.
        /// </summary>
        private IxtadorHatch hatch;

        /// <summary> The snapshot of the hatch before change.
        /// </summary>
        private IxtadorHatch beforeHatchClone;

        /// <summary> The snapshot of the hatch after change.
        /// </summary>
        private IxtadorHatch afterHatchClone;

        /// <summary> The shape index of the hatch.
        /// </summary>
        private int shapeIndex;

        /// <summary> The layer index of the hatch.
        /// </summary>
        private int layerIndex;

        /// <summary> The target document id.
        /// </summary>
        private int targetDocumentId;

        /// <summary> If true, the command is in the undone state.
        /// </summary>
        private bool switchAssociativity;

        /// <summary> The state of this command.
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
        /// <param name="changedHatch">The target hatch.</param>
        /// <param name="snapshotOfShapeBeforeChange">The snapshot of the hatch before change.</param>
        /// <param name="shapeIndex">The shape index of the target hatch.</param>
        /// <param name="layerIndex">The layer index of the target hatch.</param>
        public HatchPropertyChangeCmd(int undoRedoTargetDocumentId, IxtadorHatch changedHatch, IxtadorHatch snapshotOfShapeBeforeChange, int shapeIndex, int layerIndex)
        {
            this.targetDocumentId = undoRedoTargetDocumentId;
            this.layerIndex = layerIndex;
            this.shapeIndex = shapeIndex;
            this.hatch = changedHatch;
            this.beforeHatchClone = snapshotOfShapeBeforeChange;
            // The after state is cloned at construction, so the changed hatch must already be in
            // its final state when the command is built.
            this.afterHatchClone = (IxtadorHatch)changedHatch.Clone();
        }

        /// <summary> A constructor for deserialization.</summary>
        protected HatchPropertyChangeCmd(SerializationInfo info, StreamingContext context)
        {
            //deserialization
            this.shapeIndex = info.GetInt32("HatchPropChangeCmd_hatchShapeIndex");
            this.layerIndex = info.GetInt32("HatchPropChangeCmd_hatchLayerIndex");
            this.targetDocumentId = info.GetInt32("HatchPropChangeCmd_targetDocumentId");
            // switchAssociativity is saved so a loaded command knows whether it was last undone
            // and ignores a repeated Undo or Redo.
            this.switchAssociativity = info.GetBoolean("HatchPropChangeCmd_switchAssociativity");

            byte[] data = new byte[0];
            data = (byte[])info.GetValue("HatchPropChangeCmd_hatchBeforeAfterData", data.GetType());

            MemoryStream memoryStream = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(memoryStream);
            // One type id serves both snapshots, so both must be the same shape type. The after
            // snapshot follows the before snapshot with no type id of its own.
            IxtadorShapeType hatchType = (IxtadorShapeType)reader.ReadInt32();
            //beforeHatchClone get
            this.beforeHatchClone = (IxtadorHatch)ShapeFactory.CreateShape(hatchType);
            this.beforeHatchClone.Deserialize(reader, IxtadorVersion.LatestVersion);

            //afterHatchClone get
            this.afterHatchClone = (IxtadorHatch)ShapeFactory.CreateShape(hatchType);
            this.afterHatchClone.Deserialize(reader, IxtadorVersion.LatestVersion);

            this.isNeededUpdate = true;
        }

        /// <summary> Modifies the state of the layer target.
        /// </summary>
        /// <param name="targetHatch">The modify target hatch.</param>
        /// <param name="stateSource">The state member.</param>
        /// <param name="isAssociated">If true, associativity will be true.</param>
        /// <param name="boundary">The collection of the boundary shapes.</param>
        private static void ModifyState(IxtadorHatch stateSource, IxtadorHatch targetHatch, bool isAssociated, ReadOnlyCollection<IxtadorShape> boundary)
        {
            // Associativity is taken from the live hatch before the copy, not from the snapshot,
            // so undoing a property change does not also toggle the link.
            targetHatch.Associativity = isAssociated;
            if (targetHatch.Associativity)
            {
                targetHatch.ClearBoundaryShapes();
                // Associated hatches keep the live boundary shapes captured before the copy, so
                // the link to document shapes survives.
                targetHatch.AddBoundaryShapes(boundary);
            }
            else
            {
                targetHatch.ClearBoundaryShapes();
                //clone deep
                targetHatch.AddBoundaryShapes(ShapeUtil.CreateDeepClone(stateSource.BoundaryShapeList));
            }

            targetHatch.InvalidateLoadedData();
        }

        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (this.isNeededUpdate)
            {
                this.isNeededUpdate = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(targetDocumentId);
                IxtadorLayer layer = targetDocument.LayerList[layerIndex];
                this.hatch = (IxtadorHatch)layer.ShapeList[shapeIndex];
                this.isNeededUpdate = false;
            }

            // The flag makes Undo run only from the done state, so calling it twice does not apply
            // the snapshot twice.
            if (!this.switchAssociativity)
            {
                this.switchAssociativity = true;
                bool sac = hatch.Associativity;
                // Captured before Copy, because Copy overwrites the hatch's boundary list with the
                // snapshot's.
                ReadOnlyCollection<IxtadorShape> hatchBoundary = hatch.BoundaryShapeList;
                hatch.Copy(beforeHatchClone);
                HatchPropertyChangeCmd.ModifyState(beforeHatchClone, hatch, sac, hatchBoundary);
            }
        }

        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            if (this.isNeededUpdate)
            {
                this.isNeededUpdate = false;
                ShapeDocument targetDocument = (ShapeDocument)undoRedoInfoProvider.GetTargetById(targetDocumentId);
                IxtadorLayer layer = targetDocument.LayerList[layerIndex];
                this.hatch = (IxtadorHatch)layer.ShapeList[shapeIndex];
                this.isNeededUpdate = false;
            }

            // Redo applies only after an Undo; on a fresh command switchAssociativity is false, so
            // the first Redo does nothing.
            if (this.switchAssociativity)
            {
                this.switchAssociativity = false;
                bool sac = hatch.Associativity;
                ReadOnlyCollection<IxtadorShape> hatchBoundary = hatch.BoundaryShapeList;
                hatch.Copy(afterHatchClone);
                HatchPropertyChangeCmd.ModifyState(afterHatchClone, hatch, sac, hatchBoundary);

            }
        }

        public void Execute(IUndoRedoInfoProvider undoRedoInfoProvider) { }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            //serialization
            info.AddValue("HatchPropChangeCmd_hatchShapeIndex", this.shapeIndex);
            info.AddValue("HatchPropChangeCmd_hatchLayerIndex", this.layerIndex);
            info.AddValue("HatchPropChangeCmd_targetDocumentId", this.targetDocumentId);
            info.AddValue("HatchPropChangeCmd_switchAssociativity", this.switchAssociativity);

            //manual serialization
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);
            // One type id is written for both clones; the deserialization constructor reads them
            // in this same order.
            writer.Write((int)this.beforeHatchClone.ShapeType);
            this.beforeHatchClone.Serialize(writer, IxtadorVersion.LatestVersion);
            this.afterHatchClone.Serialize(writer, IxtadorVersion.LatestVersion);
            writer.Flush();
            byte[] hatchData = memoryStream.ToArray();
            info.AddValue("HatchPropChangeCmd_hatchBeforeAfterData", hatchData, hatchData.GetType());

            writer.Close();
            memoryStream.Close();
        }
        #endregion Method
    }
}
