/*
 * Models a full ellipse that the user draws in insert mode with three clicks. The first click sets
 * the center, the second sets the major semi-axis length and direction, and the third sets the
 * minor/major ratio from its distance to the center; mouse moves preview whichever step is
 * pending. After drawing, editing, hit testing, extents and output all go through HM_ShapeCommon
 * static helpers, and m_edit carries the edit state from Edit_Start to Edit_End. The view supplies
 * the edit mode, drawing and bound refresh.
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
    /// 椭圆：单击依次定中心、长轴端点、短轴长度
    /// </summary>
    [Serializable]
    public class HM_Ellipse2D : LorderiaEllipticalArc, I_HM_EntityCommon
    {
        /// <summary>
        /// Set only by the public constructor and SetView; the deserialization constructor leaves
        /// it null, so SetView must run before clicks, drawing or RefreshBound.
        /// </summary>
        UserControl_ZoomView m_view;
        /// <summary>
        /// Per-instance edit state shared by the Edit_* calls between Edit_Start and Edit_End;
        /// Clone builds a new one rather than copying it.
        /// </summary>
        HM_ShapeCommon m_edit = new HM_ShapeCommon();

        public HM_Ellipse2D(UserControl_ZoomView _view)
        {
            m_view = _view;
            entityType = LorderiaShapeType.ELLIPSE;
            // A 360-degree sweep makes the inherited elliptical arc a closed ellipse.
            SweepAngle = 360;
        }

        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }

        protected HM_Ellipse2D(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the same keys GetObjectData writes; SweepAngle comes back as a double and is
            // narrowed to float.
            SweepAngle = (float)info.GetDouble("SweepAngle");
            Direction = (EN_EllipseDirection)info.GetValue("Direction", typeof(EN_EllipseDirection));
            StartMarkAngle = info.GetDouble("StartMarkAngle");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys must stay in step with the deserialization constructor.
            info.AddValue("SweepAngle", SweepAngle);
            info.AddValue("Direction", Direction);
            info.AddValue("StartMarkAngle", StartMarkAngle);
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// 作图已完成（三次单击都已落下）
        /// </summary>
        public bool DrawFinalFlag
        {
            // Becomes true only on a click after the second one, and only when both lengths are
            // non-zero.
            get { return m_bPlotFinished; }
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.ELLIPSE; }
            // The setter writes entityType, but the getter always reports ELLIPSE.
            set { entityType = value; }
        }

        /// <summary>
        /// 开始打标的角度（度），交给打标卡的椭圆指令
        /// </summary>
        public double StartMarkAngle { get; set; }

        #region 定位
        /// <summary>
        /// 定位点：按系统设定的定位基准点取外框上的位置，由 RefreshLocationSystem 算出
        /// </summary>
        public double LocationX { get; set; }
        public double LocationY { get; set; }

        public void RefreshLocationSystem()
        {
            LORDERIAPointEx lowerLeft = new LORDERIAPointEx();
            LORDERIAPointEx upperRight = new LORDERIAPointEx();
            if (!FindExtents(lowerLeft, upperRight))
                return;
            int location = GlobalManager.HM_GlobalData._SystemParam.m_location;
            // m_location picks one of a 3x3 grid of points on the box: location % 3 chooses the
            // column (0 left, 1 middle, 2 right) and location / 3 chooses the row (0 top, 1
            // middle, 2 or more bottom). For example, 5 gives the right edge at mid-height. If
            // FindExtents fails, the old LocationX/Y are kept.
            LocationX = location % 3 == 0 ? lowerLeft.X : location % 3 == 1 ? (lowerLeft.X + upperRight.X) / 2 : upperRight.X;
            LocationY = location / 3 == 0 ? upperRight.Y : location / 3 == 1 ? (lowerLeft.Y + upperRight.Y) / 2 : lowerLeft.Y;
        }

        /// <summary>
        /// 圆心平移 (dx, dy)
        /// </summary>
        public void RefreshCenter(double dx, double dy)
        {
            // Only the center moves; majorAxisEndPt is stored as an offset from the center, so the
            // whole ellipse follows.
            CenterX += (float)dx;
            CenterY += (float)dy;
        }
        #endregion

        #region 撤销
        /// <summary>
        /// The argument must be a snapshot from HM_GetObjectParam; any other type makes the cast
        /// throw.
        /// </summary>
        public override void HM_SetObjectParam(object theParam)
        {
            ((HM_Property_Ellipse2D)theParam).RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_Ellipse2D(this);
        }
        #endregion

        public override LorderiaShape Clone()
        {
            // The copy shares this view, and the geometry fields are copied one by one after the
            // common entity fields.
            HM_Ellipse2D newItem = new HM_Ellipse2D(m_view);
            CopyEntityFields(newItem);
            newItem.entityType = entityType;
            newItem.CenterPoint = CenterPoint.Clone();
            newItem.majorAxisEndPt = majorAxisEndPt.Clone();
            newItem.Direction = Direction;
            newItem.AxisAngle = AxisAngle;
            newItem.MajorLength = MajorLength;
            newItem.RatioMinorMajor = RatioMinorMajor;
            newItem.StartAngle = StartAngle;
            newItem.SweepAngle = SweepAngle;
            newItem.StartMarkAngle = StartMarkAngle;
            return newItem;
        }

        #region 作图
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            // Clicks only count in insert mode before drawing has finished; otherwise the method
            // returns false.
            if (m_view.EditMode == EEditMode.Insert && !m_bPlotFinished)
            {
                if (nMouseClickCounter == 0)
                {
                    // First click: place the center and reset to a clockwise circle shape (ratio
                    // 1) until the later clicks define it.
                    CenterPoint = new LorderiaPoint((float)ptVal.x, (float)ptVal.y);
                    SweepAngle = 360;
                    RatioMinorMajor = 1;
                    Direction = EN_EllipseDirection.CW;
                    return false;
                }
                // Distance from the center to this click; it becomes the major semi-axis on the
                // second click and the minor semi-axis on the third.
                double r = HM_ShapeCommon.Distance(CenterPoint, ptVal);
                if (nMouseClickCounter == 1)
                {
                    // The axis end is kept relative to the center, and StartAngle and AxisAngle
                    // both take the click's direction. For example, with the center at (0,0), a
                    // click at (10,0) gives MajorLength 10.
                    MajorLength = (float)r; majorAxisEndPt = new LorderiaPoint((float)(ptVal.x - CenterPoint.X), (float)(ptVal.y - CenterPoint.Y)); StartAngle = AxisAngle = (float)HM_ShapeCommon.AngleDeg(CenterPoint, ptVal);
                    return false;
                }
                // A third click at the center, or after a zero-length major axis, leaves drawing
                // open for another try. Otherwise a click at (0,4) after the example above gives a
                // ratio of 0.4, so the minor semi-axis is 4. A true return tells the caller that
                // drawing ended.
                if (MajorLength > 0.00001 && r > 0.00001)
                {
                    RatioMinorMajor = (float)(r / MajorLength);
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
                // Moves after the first click preview the major axis exactly as the second click
                // would set it.
                if (nMouseClickCounter == 1)
                {
                    MajorLength = (float)(float)HM_ShapeCommon.Distance(CenterPoint, ptVal); majorAxisEndPt = new LorderiaPoint((float)(ptVal.x - CenterPoint.X), (float)(ptVal.y - CenterPoint.Y)); StartAngle = AxisAngle = (float)HM_ShapeCommon.AngleDeg(CenterPoint, ptVal);
                }
                else if (nMouseClickCounter >= 2 && MajorLength > 0)
                {
                    // Moves after the second click preview the ratio; the MajorLength > 0 guard
                    // avoids dividing by zero.
                    RatioMinorMajor = (float)(HM_ShapeCommon.Distance(CenterPoint, ptVal) / MajorLength);
                }
            }
            return false;
        }

        public override void Draw_Temp(Graphics g)
        {
            // The preview outline during insertion always uses a blue pen.
            HM_ShapeCommon.Draw(g, Pens.Blue, this, m_view);
        }

        public override void Draw_Final(Graphics g)
        {
            // The finished shape uses its own pen color, then draws its hatch on top.
            HM_ShapeCommon.Draw(g, DrawPenColor, this, m_view);
            HM_ShapeCommon.DrawHatch(this, g, m_view);
        }
        #endregion

        #region 编辑
        public override int Edit_Start()
        {
            // m_edit captures its state before the base edit starts.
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
            m_edit.Edit_DoExtent(this, ptRefrence, fScaleX, fScaleY, false);
            return 0;
        }

        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            m_edit.Edit_DoRotate(this, ptReference, fAngle);
            return 0;
        }

        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            // Runs a whole start/rotate/end cycle, so one call also sets the hatch-recalculation
            // flag.
            Edit_Start();
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
        }

        public override int Edit_End()
        {
            base.Edit_End();
            // Any edit invalidates the hatch, so it is flagged for recalculation.
            IsCalHatchDate = true;
            return 0;
        }

        /// <summary>
        /// The flip variants mirror about (0,0), and the turn variants mirror about the given
        /// point; X variants pass true and Y variants pass false.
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
            // LocationX/Y are recomputed first so they match the current extents. In absolute mode
            // the shift is target minus location; for example, LocationX 5 and target 20 move the
            // shape 15. Otherwise the arguments are used as the shift directly.
            RefreshLocationSystem();
            RefreshCenter(IsAbs ? m_locationX - LocationX : m_locationX, IsAbs ? m_locationY - LocationY : m_locationY);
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
            // The view bounds are refreshed before the base bound.
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }
        #endregion

        #region 输出
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // All four output paths share GenOutline as the callback that writes the outline; the
            // flag is true for a standalone shape and false inside a group.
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
            // The minor axis passed is MajorLength * RatioMinorMajor, for example 10 * 0.4 = 4,
            // and the direction enum is passed as its int value.
            theUDM.Gen_Ellipse2D(new PointVal_t(CenterX, CenterY, CenterZ), (float)StartMarkAngle, MajorLength, MajorLength * RatioMinorMajor, (int)Direction, AxisAngle);
        }

        public override void GenScript(ref StringBuilder strScript)
        {
            // Writes one line of the form "ellipse cx,cy,major,ratio,start,sweep;", with each
            // value in fixed six-decimal format and a CRLF at the end.
            strScript.Append("ellipse " + CenterX.ToString("F6") + "," + CenterY.ToString("F6") + "," + MajorLength.ToString("F6") + ","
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
            return "Ellipse";
        }

        public override string GetShapeName()
        {
            if (!string.IsNullOrEmpty(ShapeName))
            {
                return ShapeName + "_Ellipse";
            }
            return "Ellipse";
        }
        #endregion
    }
}
