/*
 * Keeps a path text on its payload path as that path changes or is deleted, and records undo
 * commands for both cases. The handler stores the path's last measured length. On a change it
 * scales the text's start offset by new length over old length and reloads the text's payload
 * data. On deletion it gives the text its own copy of the path, removes the association from the
 * document's association table, and adds a removal command. Serialize and Deserialize use a format
 * chosen by version number.
 */
using System.Collections.Generic;
using System.IO;
using Ixtador.Framework.UndoRedo;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Associations
{
    /// <summary>
    /// payload Path와 pathtext간의 Path Association  정보
    /// </summary>
    public class PathTextPathAssociationHandler : IShapeAssociationHandler
    {
        private IxtadorShape mShapeDependent;
        private IxtadorShape mShapeAssociated;
        private ShapeDocument document;
        
        /// <summary>
        /// Path length at the last sync; the next change divides by it to get the scale factor for
        /// StartOffset.
        /// </summary>
        private float mDependentShapeLength;

        public float DependentShapeLength
        {
            get { return mDependentShapeLength; }
            set { mDependentShapeLength = value; }
        }

        #region Dependent Changed
        private void UpdateStateWithDependentChanged()
        {
            // Example: the length changes from 100 to 150 with StartOffset 20, so ratio is 1.5 and
            // the offset becomes 30.
            float currentDependentShapeLength = PathTextUtil.FindLengthOfShape(mShapeDependent);
            float ratio = 0;
            // With no positive stored length the ratio stays 0, so StartOffset becomes 0 and not a
            // division by zero.
            if (mDependentShapeLength > 0)
            {
                ratio = (float)currentDependentShapeLength / (float)mDependentShapeLength;
            }

            IxtadorPathText associatedPathText = (IxtadorPathText)mShapeAssociated;
            associatedPathText.StartOffset *= ratio;

            // Store the new length so the next change is scaled relative to this one.
            this.mDependentShapeLength = currentDependentShapeLength;
        }
        #endregion
        #region IShapeAssociation Members

        public IList<ICommand> ShapePropertyChanged(int undoRedoDocumentTargetId)
        {
            IxtadorPathText pathTextAssociated = (IxtadorPathText)mShapeAssociated;
            // The clone keeps the text's state from before the offset changes, so the command can
            // restore it on undo.
            IxtadorPathText prevPathText = (IxtadorPathText)pathTextAssociated.Clone();
            // Read before UpdateStateWithDependentChanged replaces the stored length; the command
            // needs both the old and the new length.
            float prevLength = mDependentShapeLength;

            UpdateStateWithDependentChanged();
            ((IxtadorPathText)mShapeAssociated).InvalidateLoadedData(); //pay load 데이터를 복원한다.

            List<ICommand> commands = new List<ICommand>();

            // The command holds this handler with both lengths and both text states, so undo and
            // redo can set the stored length and the text to either side.
            ICommand command = new PathTextAssociationTextPathShapePropertyChangeCmd(undoRedoDocumentTargetId, document, this, mDependentShapeLength, prevLength, pathTextAssociated, prevPathText);
            commands.Add(command);

            return commands;
        }

        public IList<ICommand> ShapeDeleted(int undoRedoDocumentTargetId)
        {
            List<ICommand> commands = new List<ICommand>();

            ((IxtadorPathText)mShapeAssociated).Associativity = false;
            // The current path object is the dependent path; from here on the text gets its own
            // copy of it.
            IxtadorShape dependentCloned = ((IxtadorPathText)mShapeAssociated).Path;
            ((IxtadorPathText)mShapeAssociated).Path = dependentCloned.Clone();

            // 이 과정에서 Path와 PathText의 Association 정보가 지워진다. 지운 후 다시 undo history에 저장해야 하므로, Document의 Association 기록과 history 기록이 일치한다.
            commands.AddRange(document.ShapeAssociations.UnregisterAssociation(mShapeAssociated, dependentCloned, undoRedoDocumentTargetId));

            // The command holds the original path and the copy now on the text, so undo can put
            // the original back.
            ICommand command = new PathTextAssociationRemoveCmd(undoRedoDocumentTargetId, document, (IxtadorPathText)mShapeAssociated, dependentCloned, ((IxtadorPathText)mShapeAssociated).Path);
            commands.Add(command);

            return commands;
        }
        #endregion

        #region IAssociationHandler Members

        public IxtadorShape AssociatedShape
        {
            get { return mShapeAssociated; }
        }

        public IxtadorShape DependentShape
        {
            get { return mShapeDependent; }
        }

        public ShapeDocument Document
        {
            get
            {
                return document;
            }
            set
            {
                // Must be set before ShapeDeleted runs, because that method reads
                // document.ShapeAssociations.
                document = value;
            }
        }

        public void Initialize(IxtadorShape associatedShape, IxtadorShape dependentShape)
        {
            this.mShapeAssociated = associatedShape;
            this.mShapeDependent = dependentShape;
            // The starting length is the baseline for the first ratio in
            // UpdateStateWithDependentChanged.
            this.mDependentShapeLength = PathTextUtil.FindLengthOfShape(mShapeDependent);
        }

        public void Serialize(ShapeDocument shapeDocument, BinaryWriter writer, float serializeVersion)
        {
            // Version 10.0 writes two ids. Other versions up to 10.01 write two composite indexes.
            // Versions from 10.03 also write the stored length. Deserialize reads with the same
            // version branches.
            if (serializeVersion == 10.0f)
            {
                writer.Write(this.mShapeAssociated.Id);
                writer.Write(this.mShapeDependent.Id);
            }
            else if (serializeVersion <= 10.01f)
            {
                CompositeIndex associatedIndex = shapeDocument.FindShapeIndex(mShapeAssociated);
                CompositeIndex dependentIndex = shapeDocument.FindShapeIndex(mShapeDependent);
                associatedIndex.Serialize(writer, serializeVersion);
                dependentIndex.Serialize(writer, serializeVersion);
            }
            else if (serializeVersion >= 10.03f)
            {
                CompositeIndex associatedIndex = shapeDocument.FindShapeIndex(mShapeAssociated);
                CompositeIndex dependentIndex = shapeDocument.FindShapeIndex(mShapeDependent);
                associatedIndex.Serialize(writer, serializeVersion);
                dependentIndex.Serialize(writer, serializeVersion);
                writer.Write((float)mDependentShapeLength);
            }
        }

        public void Deserialize(ShapeDocument shapeDocument, BinaryReader reader, float deserializeVersion)
        {
            // Formats without a stored length measure the path again after loading. Every branch
            // also sets the text's Path to the loaded dependent shape.
            if (deserializeVersion == 10.0f)
            {
                int idShapeAssociated = reader.ReadInt32();
                int idShapeDependent = reader.ReadInt32();

                this.mShapeAssociated = shapeDocument.FindShape(idShapeAssociated);
                this.mShapeDependent = shapeDocument.FindShape(idShapeDependent);

                (this.mShapeAssociated as IxtadorPathText).Path = this.mShapeDependent;
                this.mDependentShapeLength = PathTextUtil.FindLengthOfShape(mShapeDependent);
            }
            else if (deserializeVersion <= 10.01f)
            {
                CompositeIndex associatedIndex = new CompositeIndex();
                CompositeIndex dependentIndex = new CompositeIndex();
                associatedIndex.Deserialize(reader, deserializeVersion);
                dependentIndex.Deserialize(reader, deserializeVersion);

                this.mShapeAssociated = shapeDocument.FindShape(associatedIndex);
                this.mShapeDependent = shapeDocument.FindShape(dependentIndex);

                (this.mShapeAssociated as IxtadorPathText).Path = this.mShapeDependent;
                this.mDependentShapeLength = PathTextUtil.FindLengthOfShape(mShapeDependent);
            }
            else if (deserializeVersion >= 10.03f)
            {
                CompositeIndex associatedIndex = new CompositeIndex();
                CompositeIndex dependentIndex = new CompositeIndex();
                associatedIndex.Deserialize(reader, deserializeVersion);
                dependentIndex.Deserialize(reader, deserializeVersion);

                this.mShapeAssociated = shapeDocument.FindShape(associatedIndex);
                this.mShapeDependent = shapeDocument.FindShape(dependentIndex);

                (this.mShapeAssociated as IxtadorPathText).Path = this.mShapeDependent;
                // The stored length is read back as is, so a later ratio is still relative to the
                // length at save time.
                this.mDependentShapeLength = reader.ReadSingle();
            }
        }

        public IxtadorAssociationHandlerType HandlerType
        {
            get { return IxtadorAssociationHandlerType.PathTextAndShape; }
        }
        #endregion
    }

}
