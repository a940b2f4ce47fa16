/*
 * A counter-clockwise arc shape for the zoom view, drawn with three clicks and then editable,
 * serializable and exportable. While m_view is in insert mode, the mouse handlers fill in the
 * center, radius, start angle and sweep, and SweepTo turns the cursor angle into a sweep measured
 * in the plotting direction. Editing, picking, bounds and most output are delegated to
 * HM_ShapeCommon, with m_edit used by the Edit_ calls. Subclasses change the plotting direction,
 * clone type, script keyword and display name through the virtual members.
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
    /// 逆时针圆弧：单击依次定圆心、起点（半径与起始角）、终点（扫过角）
    /// </summary>
    [Serializable]
    public class HM_Arc2D : LorderiaArc, I_HM_EntityCommon
    {
        protected UserControl_ZoomView m_view;
        /// <summary>
        /// Used by Edit_Start, Edit_DoPan, Edit_DoExtent and Edit_DoRotate on this arc; Clone does
        /// not copy it, and each copy gets its own.
        /// </summary>
        HM_ShapeCommon m_edit = new HM_ShapeCommon();

        public HM_Arc2D(UserControl_ZoomView _view)
        {
            m_view = _view;
            entityType = LorderiaShapeType.ARC;
            // A new arc starts as a full turn; the first click sets the sweep to 0 until the third
            // point is known.
            SweepAngle = 360;
        }

        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }

        /// <summary>
        /// Reads back the three values GetObjectData adds, under the same names; the base
        /// constructor restores the base part.
        /// </summary>
        protected HM_Arc2D(SerializationInfo info, StreamingContext context) : base(info, context)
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
            get { return LorderiaShapeType.ARC; }
            set { entityType = value; }
        }

        #region 撤销
        /// <summary>
        /// Undo restore: the argument must be an HM_Property_Arc2D made by HM_GetObjectParam,
        /// otherwise the cast throws.
        /// </summary>
        public override void HM_SetObjectParam(object theParam)
        {
            ((HM_Property_Arc2D)theParam).RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_Arc2D(this);
        }
        #endregion

        /// <summary>
        /// 交给 016 ArcToPolyLine 的方向：它在 CW 时角度增大（Y 向上的画布上逆时针），CCW 时减小；
        /// 所以逆时针圆弧为 CW，顺时针圆弧（HM_clockwiseArc2D）为 CCW
        /// </summary>
        protected virtual EN_EllipseDirection PlotDirection
        {
            get { return EN_EllipseDirection.CW; }
        }

        /// <summary>
        /// 同类的新圆弧（Clone 用）
        /// </summary>
        protected virtual HM_Arc2D NewArc()
        {
            return new HM_Arc2D(m_view);
        }

        /// <summary>
        /// 脚本中的命令名与显示名
        /// </summary>
        protected virtual string ScriptKeyword
        {
            get { return "anticlockwisearc"; }
        }

        protected virtual string DisplayName
        {
            get { return "Arc"; }
        }

        public override LorderiaShape Clone()
        {
            // NewArc is virtual so a clone of a subclass keeps the subclass type; the copy shares
            // m_view with the original.
            HM_Arc2D newItem = NewArc();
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
            // Clicks are counted from 0: click 0 fixes the center and direction, click 1 the
            // radius and start angle, and any later click the sweep.
            if (m_view.EditMode == EEditMode.Insert && !m_bPlotFinished)
            {
                if (nMouseClickCounter == 0)
                {
                    CenterPoint = new LorderiaPoint((float)ptVal.x, (float)ptVal.y);
                    Direction = PlotDirection;
                    SweepAngle = 0;
                    return false;
                }
                if (nMouseClickCounter == 1)
                {
                    Radius = HM_ShapeCommon.Distance(CenterPoint, ptVal);
                    StartAngle = (float)HM_ShapeCommon.AngleDeg(CenterPoint, ptVal);
                    return false;
                }
                // The arc finishes only with a non-zero radius and a positive sweep; otherwise
                // false keeps the command waiting for another click.
                SweepAngle = SweepTo(ptVal);
                if (Radius > 0.00001 && SweepAngle > 0)
                {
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
                // Between clicks the cursor drives a live preview: after the first click it sets
                // the radius and start angle, and after the second it sets the sweep.
                if (nMouseClickCounter == 1)
                {
                    Radius = HM_ShapeCommon.Distance(CenterPoint, ptVal);
                    StartAngle = (float)HM_ShapeCommon.AngleDeg(CenterPoint, ptVal);
                }
                else if (nMouseClickCounter >= 2)
                {
                    SweepAngle = SweepTo(ptVal);
                }
            }
            return false;
        }

        /// <summary>
        /// 从起始角沿作图方向转到 pt 的角度（度）
        /// </summary>
        private float SweepTo(PointVal_t ptVal)
        {
            // With a start of 30, a cursor at 120 gives 90, and a cursor at 10 gives -20 + 360 =
            // 340. For CCW the difference is negated first, so the same cursor gives 20. A
            // difference of exactly 0 becomes 360, a full turn.
            double a = HM_ShapeCommon.AngleDeg(CenterPoint, ptVal) - StartAngle;
            if (PlotDirection == EN_EllipseDirection.CCW)
                a = -a;
            return (float)(a <= 0 ? a + 360 : a);
        }

        public override void Draw_Temp(Graphics g)
        {
            // Draws the preview outline in blue while plotting; Draw_Final uses the shape's own
            // pen and adds hatching.
            HM_ShapeCommon.Draw(g, Pens.Blue, this, m_view);
        }

        public override void Draw_Final(Graphics g)
        {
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
            // Scaling works on the ellipse fields, so Radius is taken again from the scaled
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
            // A one-step rotation runs the full Start/DoRotate/End sequence, so m_edit is prepared
            // and Edit_End sets its flag, as in a mouse edit.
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
        /// Flips mirror through the origin and the Turn variants through the given point; X and
        /// horizontal pass true, Y and vertical pass false.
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
            // The location is refreshed from the current geometry first, so a relative move of (5,
            // -2) from (10, 10) ends at (15, 8).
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
            // All four exports share GenOutline as the outline callback; the last flag is true for
            // a single shape and false inside a group.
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
            // For a CCW arc the span is passed from its other end: start 90 with sweep 30 is sent
            // as start 60 with sweep 30.
            theUDM.Gen_Arc2D(new PointVal_t(CenterX, CenterY, CenterZ), (float)Radius, Direction == EN_EllipseDirection.CCW ? StartAngle - SweepAngle : StartAngle, SweepAngle);
        }

        public override void GenScript(ref StringBuilder strScript)
        {
            // Writes one line per arc: keyword, center X and Y, major length, axis ratio, start
            // and sweep, six decimals each, ending with ';' and CRLF.
            strScript.Append(ScriptKeyword + " " + CenterX.ToString("F6") + "," + CenterY.ToString("F6") + "," + MajorLength.ToString("F6") + ","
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
            return "AnticlockwiseArc";
        }

        public override string GetShapeName()
        {
            if (!string.IsNullOrEmpty(ShapeName))
            {
                // A named arc reads like "Door_Arc"; an unnamed one shows only the display name.
                return ShapeName + "_" + DisplayName;
            }
            return DisplayName;
        }
        #endregion
    }
}
