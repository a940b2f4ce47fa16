/*
 * A clockwise form of HM_Arc2D that keeps all of the base arc's drawing and output. It swaps in
 * only its own shape type, plot direction, script keyword, display name and undo snapshot type,
 * which the base reaches through these overrides, and it adds no state of its own.
 */
using System;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 顺时针圆弧：单击依次定圆心、起点（半径与起始角）、终点（扫过角），作图与输出同 HM_Arc2D，方向为顺时针（ArcToPolyLine 的 CCW）
    /// </summary>
    [Serializable]
    public class HM_clockwiseArc2D : HM_Arc2D
    {
        public HM_clockwiseArc2D(UserControl_ZoomView _view) : base(_view)
        {
            entityType = LorderiaShapeType.TalsaRa_clockwiseArc2D;
        }

        protected HM_clockwiseArc2D(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override LorderiaShapeType ShapeType
        {
            // The getter always returns the clockwise type, whatever entityType holds; the setter
            // only writes entityType.
            get { return LorderiaShapeType.TalsaRa_clockwiseArc2D; }
            set { entityType = value; }
        }

        protected override EN_EllipseDirection PlotDirection
        {
            get { return EN_EllipseDirection.CCW; }
        }

        protected override HM_Arc2D NewArc()
        {
            // Returns this subclass bound to the same view, so an arc made through NewArc keeps
            // the clockwise direction.
            return new HM_clockwiseArc2D(m_view);
        }

        protected override string ScriptKeyword
        {
            get { return "clockwisearc"; }
        }

        protected override string DisplayName
        {
            get { return "Clockwise arc"; }
        }

        #region 撤销
        public override void HM_SetObjectParam(object theParam)
        {
            ((HM_Property_clockWiseArc2D)theParam).RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_clockWiseArc2D(this);
        }
        #endregion

        public override string GetPropertyType()
        {
            return "ClockwiseArc";
        }
    }
}
