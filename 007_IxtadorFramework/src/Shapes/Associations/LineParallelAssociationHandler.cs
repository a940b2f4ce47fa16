/*
 * Keeps an associated line parallel to a dependent line by turning the associated line whenever
 * the dependent one changes. Initialize, or Deserialize after a load, binds the pair and stores a
 * copy of the dependent line. ShapePropertyChanged compares the current dependent with that copy
 * to see which endpoints stayed put, turns the associated line by the matching angle, then takes a
 * new copy. No undo commands are produced. Only a hatch on the associated side reacts to deletion.
 */
using System.Collections.Generic;
using System.IO;
using Ixtador.Framework.Util;
using Ixtador.Framework.UndoRedo;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.Shapes.Associations
{
    /// <summary>
    /// Line 형상의 병행 속성을 유지하기 위해 dependent와 associated간의 관계 정보
    /// </summary>
    public class LineParallelAssociationHandler : IShapeAssociationHandler
    {
        private IxtadorShape mShapeAssociated; //associated
        private IxtadorShape mShapeDependent; //synchronized
        /// <summary>
        /// Snapshot of the dependent line at the last sync, so each ShapePropertyChanged call
        /// measures only the change since the call before it.
        /// </summary>
        private IxtadorShape mShapePrev; //previous dependent

        #region IShapeAssociation Members

        public IxtadorShape AssociatedShape
        {
            get { return mShapeAssociated; }
        }

        public IxtadorShape DependentShape
        {
            get { return mShapeDependent; }
        }

        public IList<ICommand> ShapePropertyChanged(int undoRedoDocumentTargetId)
        {
            // The casts need all three shapes to be IxtadorLine; Initialize and Deserialize accept
            // any IxtadorShape, and a non-line shape throws InvalidCastException here.
            IxtadorLine dependentLine = (IxtadorLine)mShapeDependent;
            IxtadorLine parallelLine = (IxtadorLine)mShapePrev;
            IxtadorLine associatedLine = (IxtadorLine)mShapeAssociated;

            if (dependentLine.StartPoint.EqualXY(parallelLine.StartPoint)
                && dependentLine.EndPoint.EqualXY(parallelLine.EndPoint))
            {
                //Line이 move/resize/rotate된 경우 : 이전 상태와 주어진 상태의 회전 각도인 CounterClockWise 각도를 찾아 associated line을 회전시켜준다.
                float previousAssociatedLineDirectionAngle = associatedLine.StartPoint.DirectionAngleTo(associatedLine.EndPoint);
                // Both endpoints equal the snapshot, so there is no pivot to measure around; the
                // associated line is instead turned by the CCW difference from its own direction
                // to the dependent's current direction.
                float dependentLineSDirectionAngle = dependentLine.StartPoint.DirectionAngleTo(dependentLine.EndPoint);
                float ccwAngleToRotate = MathUtil.AngleDifferenceCCW(previousAssociatedLineDirectionAngle, dependentLineSDirectionAngle);
                associatedLine.EndPoint.Rotate(ccwAngleToRotate, associatedLine.StartPoint);
            }
            else if (dependentLine.StartPoint.EqualXY(parallelLine.StartPoint))      //Line의 start point를 중심으로 회전
            {
                // Start point kept: the turn is the angle at the shared start between the old end
                // and the new end, and it is applied to the associated end around the associated
                // start.
                float ccwAngleToRotate = PointUtil.ThreePointAngle(dependentLine.StartPoint, parallelLine.EndPoint, dependentLine.EndPoint);
                associatedLine.EndPoint.Rotate(ccwAngleToRotate, associatedLine.StartPoint);
            }
            else if (dependentLine.EndPoint.EqualXY(parallelLine.EndPoint))  //Line의 End point를 중심으로 회전
            {
                // End point kept: the pivot is the end, so the associated start point is turned
                // around the associated end. The point order here mirrors the start-pivot case.
                float ccwAngleToRotate = PointUtil.ThreePointAngle(dependentLine.EndPoint, parallelLine.StartPoint, dependentLine.StartPoint);
                associatedLine.StartPoint.Rotate(ccwAngleToRotate, associatedLine.EndPoint);
            }
            else   //Line이 move된 경우 : associated line의 start point를 중심으로 회전시킨다.
            {
                // Both endpoints changed: the angle is measured at the new start between the old
                // end and the new end, and applied around the associated start as in the
                // start-pivot case.
                float ccwAngleToRotate = PointUtil.ThreePointAngle(dependentLine.StartPoint, parallelLine.EndPoint, dependentLine.EndPoint);
                associatedLine.EndPoint.Rotate(ccwAngleToRotate, associatedLine.StartPoint);
            }

            //Update state
            mShapePrev = mShapeDependent.Clone();

            // The rotation is applied directly, so the caller gets no undo command.
            return new List<ICommand>();
        }

        /// <summary>
        /// Only a hatch as the associated shape loses its associativity and keeps detached boundary
        /// copies; an associated line is left as it stands.
        /// </summary>
        public IList<ICommand> ShapeDeleted(int undoRedoDocumentTargetId)
        {
            //제거된 Hatch를 Delete키 등으로 제거할 경우에만 Association이 일어난다
            //Shape이 모두 지워진 상태에서 Undo가 일어난 경우에는 Association이 일어나지 않는다
            if (!(mShapeAssociated is IxtadorHatch))
                return new List<ICommand>();
            ((IxtadorHatch)mShapeAssociated).Associativity = false;
            ((IxtadorHatch)mShapeAssociated).ClearBoundaryShapes();
            ((IxtadorHatch)mShapeAssociated).AddBoundaryShapes(ShapeUtil.CreateDeepClone(((IxtadorHatch)mShapeAssociated).BoundaryShapeList));

            return new List<ICommand>();
        }
        #endregion

        #region IAssociationHandler Members

        public ShapeDocument Document
        {
            get
            {
                // No document is kept; this handler does not need one.
                return null;
            }
            set
            {
                //doNothing
            }
        }

        public void Initialize(IxtadorShape associatedShape, IxtadorShape dependentShape)
        {
            this.mShapeAssociated = associatedShape;
            this.mShapeDependent = dependentShape;
            // The baseline snapshot must exist before the first ShapePropertyChanged call, which
            // reads it straight away.
            this.mShapePrev = dependentShape.Clone();
        }
        public void Serialize(ShapeDocument shapeDocument, BinaryWriter writer, float serializeVersion)
        {
            // Only the two ids are written, associated first, and Deserialize reads them in that
            // order.
            writer.Write(mShapeAssociated.Id);
            writer.Write(mShapeDependent.Id);
        }

        public void Deserialize(ShapeDocument shapeDocument, BinaryReader reader, float deserializeVersion)
        {
            int idShapeAssociated = reader.ReadInt32();
            int idShapeDependent = reader.ReadInt32();
            this.mShapeAssociated = shapeDocument.FindShape(idShapeAssociated);
            this.mShapeDependent = shapeDocument.FindShape(idShapeDependent);
            // A reload has no earlier snapshot, so the loaded dependent line becomes the baseline.
            this.mShapePrev = (IxtadorLine)mShapeDependent.Clone();
        }

        public IxtadorAssociationHandlerType HandlerType
        {
            get { return IxtadorAssociationHandlerType.ParallelLine; }
        }

        #endregion
    }

}
