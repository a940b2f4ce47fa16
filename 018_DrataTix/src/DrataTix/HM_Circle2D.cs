/*
 * A circle shape for the zoom view, drawn with two clicks and then edited, picked, serialized and
 * exported like the arc shape. While m_view is in insert mode, the first click fixes the center,
 * and later clicks or moves set Radius from the cursor distance. Geometry, editing, bounds and
 * most output go through HM_ShapeCommon, with m_edit used by the Edit_ calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 圆：第一次单击定圆心，第二次单击定半径
    /// </summary>
    [Serializable]
    public class HM_Circle2D : LorderiaCircle, I_HM_EntityCommon
    {
        UserControl_ZoomView m_view;
        /// <summary>
        /// Used only by this circle's Edit_ calls; Clone gives the copy its own instance.
        /// </summary>
        HM_ShapeCommon m_edit = new HM_ShapeCommon();

        public HM_Circle2D(UserControl_ZoomView _view)
        {
            m_view = _view;
            entityType = LorderiaShapeType.CIRCLE;
            // The plotting code never changes SweepAngle, so a drawn circle keeps this full turn.
            SweepAngle = 360;
        }

        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }

        /// <summary>
        /// Field names must match GetObjectData; SweepAngle is read with GetDouble and narrowed
        /// back to float.
        /// </summary>
        protected HM_Circle2D(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            SweepAngle = (float)info.GetDouble("SweepAngle");
            Direction = (EN_EllipseDirection)info.GetValue("Direction", typeof(EN_EllipseDirection));
            Radius = info.GetDouble("Radius");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SweepAngle", SweepAngle);
            info.AddValue("Direction", Direction);
            info.AddValue("Radius", Radius);
            base.GetObjectData(info, context);
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.CIRCLE; }
            set { entityType = value; }
        }

        #region 撤销
        /// <summary>
        /// Restores a snapshot from HM_GetObjectParam; any other argument type makes the cast
        /// throw.
        /// </summary>
        public override void HM_SetObjectParam(object theParam)
        {
            ((HM_Property_Circle2D)theParam).RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_Circle2D(this);
        }
        #endregion

        public override LorderiaShape Clone()
        {
            // The copy shares m_view, and the two points are set from their own Clone rather than
            // assigned.
            HM_Circle2D newItem = new HM_Circle2D(m_view);
            CopyEntityFields(newItem);
            newItem.entityType = entityType;
            newItem.CenterPoint = CenterPoint.Clone();
            newItem.majorAxisEndPt = majorAxisEndPt.Clone();
            newItem.Direction = Direction;
            newItem.AxisAngle = AxisAngle;
            newItem.MajorLength = MajorLength;
            newItem.RatioMinorMajor = RatioMinorMajor;
            newItem.Radius = Radius;
            newItem.StartAngle = StartAngle;
            newItem.SweepAngle = SweepAngle;
            return newItem;
        }

        #region 作图
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Insert && !m_bPlotFinished)
            {
                if (nMouseClickCounter == 0)
                {
                    // Click 0 fixes the center and resets Radius to 0 before the cursor moves.
                    CenterPoint = new LorderiaPoint((float)ptVal.x, (float)ptVal.y);
                    Radius = 0;
                    return false;
                }
                // A later click finishes only if it is more than 0.00001 from the center. A click
                // on the center returns false, and plotting goes on.
                double r = HM_ShapeCommon.Distance(CenterPoint, ptVal);
                if (r > 0.00001)
                {
                    Radius = r;
                    m_bPlotFinished = true;
                }
                return m_bPlotFinished;
            }
            return false;
        }

        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Insert && !m_bPlotFinished)
            {
                if (nMouseClickCounter >= 1)
                {
                    // After the center is set, each move sets Radius to the distance from the
                    // center, so the preview follows the cursor; the finishing click measures the
                    // same way.
                    Radius = HM_ShapeCommon.Distance(CenterPoint, ptVal);
                }
            }
            return false;
        }

        public override void Draw_Temp(Graphics g)
        {
            HM_ShapeCommon.Draw(g, Pens.Blue, this, m_view);
        }

        public override void Draw_Final(Graphics g)
        {
            // The final drawing uses the shape's own pen and then its hatching, while Draw_Temp
            // always draws in blue.
            HM_ShapeCommon.Draw(g, DrawPenColor, this, m_view);
            HM_ShapeCommon.DrawHatch(this, g, m_view);
        }
        #endregion

        #region 编辑
        public override int Edit_Start()
        {
            m_edit.Edit_Start(this);
            base.Edit_Start();
            return 0;
        }

        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            m_edit.Edit_DoPan(this, fDeltaX, fDeltaY);
            return 0;
        }

        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            m_edit.Edit_DoExtent(this, ptRefrence, fScaleX, fScaleY, true);
            // Scaling works on the ellipse fields, so Radius is then taken from the scaled
            // MajorLength.
            Radius = MajorLength;
            return 0;
        }

        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            m_edit.Edit_DoRotate(this, ptReference, fAngle);
            return 0;
        }

        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            // A numerically set rotation still passes through Edit_Start and Edit_End, so m_edit
            // and IsCalHatchDate are handled as in a mouse rotation.
            Edit_Start();
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
        }

        public override int Edit_End()
        {
            base.Edit_End();
            IsCalHatchDate = true;
            return 0;
        }

        /// <summary>
        /// X and horizontal pass true, Y and vertical pass false; the Flip forms mirror through (0,
        /// 0), the Turn forms through the given point.
        /// </summary>
        public override int Edit_DoFlip_X() => HM_ShapeCommon.Mirror(this, 0, 0, true);
        public override int Edit_DoFlip_Y() => HM_ShapeCommon.Mirror(this, 0, 0, false);
        public override int Edit_Horizontal_Turn(PointVal_t point) => HM_ShapeCommon.Mirror(this, point.x, point.y, true);
        public override int Edit_Vertical_Turn(PointVal_t point) => HM_ShapeCommon.Mirror(this, point.x, point.y, false);

        /// <summary>
        /// 再次复制：IsAbs 时定位点移到 (x, y)，否则平移 (x, y)
        /// </summary>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            // Refreshed first so LocationX and LocationY describe the current position; with IsAbs
            // false, (2, 3) added to (10, 10) gives (12, 13).
            RefreshLocationSystem();
            LocationX = IsAbs ? m_locationX : LocationX + m_locationX;
            LocationY = IsAbs ? m_locationY : LocationY + m_locationY;
        }
        #endregion

        #region 拾取与包围盒
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            return HM_ShapeCommon.FindExtents(this, entityLowerLeftPt, entityUpperRightPt);
        }

        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            return HM_ShapeCommon.IsCursorOnEntity(this, m_view, ptCursor);
        }

        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            return HM_ShapeCommon.IsRectangleOnEntity(this, rect);
        }

        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            return HM_ShapeCommon.GetBoundaryPoints(this);
        }

        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            return HM_ShapeCommon.GetShapePoints(this);
        }

        public override void RefreshBound()
        {
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }
        #endregion

        #region 输出
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // Single-shape exports pass true and group exports pass false, with GenOutline as the
            // shared outline callback; the Fly variants go through UDMGenBinFly.
            return HM_ShapeCommon.UDMGenBin(this, ref theUDM, GenOutline, true);
        }

        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            return HM_ShapeCommon.UDMGenBin(this, ref theUDM, GenOutline, false);
        }

        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            return HM_ShapeCommon.UDMGenBinFly(this, ref theUDM, GenOutline, true);
        }

        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            return HM_ShapeCommon.UDMGenBinFly(this, ref theUDM, GenOutline, false);
        }

        private void GenOutline(HM_DAL_UdmGenerator theUDM)
        {
            // Sends the circle as center, StartAngle, radius and the direction as its integer
            // value; no sweep is passed.
            theUDM.Gen_Circle2D(new PointVal_t(CenterX, CenterY, CenterZ), StartAngle, (float)Radius, (int)Direction);
        }

        public override void GenScript(ref StringBuilder strScript)
        {
            // Uses the same field order as the arc line, with the keyword circle: center X and Y,
            // major length, ratio, start and sweep.
            strScript.Append("circle " + CenterX.ToString("F6") + "," + CenterY.ToString("F6") + "," + MajorLength.ToString("F6") + ","
                + RatioMinorMajor.ToString("F6") + "," + StartAngle.ToString("F6") + "," + SweepAngle.ToString("F6") + ";\r\n");
        }

        public override void ConventToPlt(StreamWriter sw)
        {
            HM_ShapeCommon.ConventToPlt(this, sw);
            base.ConventToPlt(sw);
        }

        public override List<PointF> Get2DdataTo3DModel()
        {
            return HM_ShapeCommon.Get2DdataTo3DModel(this);
        }

        public override string GetPropertyType()
        {
            return "Circle";
        }

        public override string GetShapeName()
        {
            // A named circle reads like "Wheel_Circle"; an unnamed one reads "Circle".
            if (!string.IsNullOrEmpty(ShapeName))
            {
                return ShapeName + "_Circle";
            }
            return "Circle";
        }
        #endregion
    }
}
