/*
 * Models a regular polygon as n+1 vertices around m_center, with the last vertex repeating the
 * first. While drawing, SetSize turns the cursor position into a distance and a direction, and
 * BuildVertices lays out the points. The property-panel methods work the other way: DefiningPoint
 * recovers the center as the vertex average, plus the defining point, and Rebuild then regenerates
 * the shape. m_builtType records which DrawType built the current vertices, so the defining point
 * is still found correctly after DrawType is changed but before changePropertyNumOrType rebuilds.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 正多边形：第一次单击定中心，第二次单击定大小与方向。DrawType 为 0 时光标处是顶点，
    /// 否则是一条边的中点。
    /// </summary>
    [Serializable]
    public class HM_RegularPolygon : HM_PolyGon2D
    {
        bool bCtrlPressDown;
        /// <summary>
        /// Not serialized; DefiningPoint recomputes it from the vertices.
        /// </summary>
        PointF m_center;
        int m_builtType;
        /// <summary>
        /// Pending value from the StarAngle setter; only changePropertyAngle applies it.
        /// </summary>
        double m_newStarAngle;

        /// <summary>
        /// Values below 3 are treated as 3 when building vertices.
        /// </summary>
        public int NumberSide = 6;
        public int DrawType = 0;
        /// <summary>
        /// changePropertyAngle 最近一次转过的角度（度）
        /// </summary>
        public double dAngle;

        public HM_RegularPolygon(UserControl_ZoomView _view) : base(_view)
        {
            entityType = LorderiaShapeType.TalsaRa_RegularPolyGon2D;
        }

        protected HM_RegularPolygon(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            NumberSide = info.GetInt32("NumberSide");
            DrawType = info.GetInt32("DrawType");
            // Assumes the loaded vertices were built with the saved DrawType.
            m_builtType = DrawType;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("NumberSide", NumberSide);
            info.AddValue("DrawType", DrawType);
            base.GetObjectData(info, context);
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.TalsaRa_RegularPolyGon2D; }
            set { entityType = value; }
        }

        public void setCtrlPressDown(bool _bCtrlPressDown)
        {
            bCtrlPressDown = _bCtrlPressDown;
        }

        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_polygonView.EditMode != EEditMode.Insert || m_bPlotFinished)
                return false;
            if (nMouseClickCounter == 0)
            {
                m_center = new PointF((float)ptVal.x, (float)ptVal.y);
                Vertices.Clear();
                return false;
            }
            SetSize(ptVal);
            // Drawing finishes once a vertex lies away from the center (sum of the x and y offsets
            // above 1e-5); a second click on the center leaves drawing open.
            if (Vertices.Count > 2 && Math.Abs(Vertices[0].X - m_center.X) + Math.Abs(Vertices[0].Y - m_center.Y) > 0.00001)
            {
                m_bPlotFinished = true;
                VerticesToLineNode();
            }
            return m_bPlotFinished;
        }

        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            // Right clicks are ignored without calling the base, so the polygon's closing-vertex
            // step never runs.
            return false;
        }

        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_polygonView.EditMode == EEditMode.Insert && !m_bPlotFinished && nMouseClickCounter >= 1)
            {
                SetSize(ptVal);
            }
            return false;
        }

        /// <summary>
        /// 由中心与光标算出各顶点；按住 Ctrl 时第一条边保持水平
        /// </summary>
        private void SetSize(PointVal_t ptVal)
        {
            double dx = ptVal.x - m_center.X;
            double dy = ptVal.y - m_center.Y;
            // For example, with the center at (0,0), a cursor at (0,10) gives r = 10 and a0 = π/2.
            BuildVertices(Math.Sqrt(dx * dx + dy * dy), Math.Atan2(dy, dx), bCtrlPressDown);
        }

        /// <summary>
        /// 由中心、定义点（光标处）的距离 r 与方向 a0（弧度）算出各顶点
        /// </summary>
        private void BuildVertices(double r, double a0, bool levelFirstSide)
        {
            int n = Math.Max(NumberSide, 3);
            if (DrawType != 0)
            {
                // With the cursor on an edge midpoint, r is the apothem, so the circumradius is r
                // / cos(π/n) and the first vertex is turned half a sector. For a hexagon with r =
                // 10, this gives a circumradius of about 11.547 and a first vertex at a0 + 30°, so
                // the edge from the vertex at a0 − 30° has its midpoint under the cursor.
                r = r / Math.Cos(Math.PI / n);
                a0 += Math.PI / n;
            }
            if (levelFirstSide)
            {
                // This overrides the direction only: vertices 0 and 1 sit symmetrically about
                // straight down, so the edge between them is horizontal. For n = 4, they fall at
                // −135° and −45°.
                a0 = -Math.PI / 2 - Math.PI / n;
            }
            m_builtType = DrawType;
            Vertices.Clear();
            // Because i % n maps i = n back to angle a0, the loop adds a closing vertex equal to
            // the first, giving n+1 points.
            for (int i = 0; i <= n; i++)
            {
                double a = a0 + 2 * Math.PI * (i % n) / n;
                Vertices.Add(new LorderiaPoint((float)(m_center.X + r * Math.Cos(a)), (float)(m_center.Y + r * Math.Sin(a))));
            }
        }

        #region 属性面板
        /// <summary>
        /// 由顶点求中心与定义点：DrawType 为 0 时定义点是第一个顶点，否则是它前一条边的中点
        /// </summary>
        private bool DefiningPoint(out PointF point)
        {
            point = PointF.Empty;
            // The last vertex repeats the first, so n counts the distinct vertices; fewer than
            // four points in the list gives false.
            int n = Vertices.Count - 1;
            if (n < 3)
                return false;
            float x = 0, y = 0;
            for (int i = 0; i < n; i++)
            {
                x += Vertices[i].X;
                y += Vertices[i].Y;
            }
            // For a regular polygon, the mean of the distinct vertices is its center.
            m_center = new PointF(x / n, y / n);
            // For an edge-midpoint build, the point is the midpoint between vertex 0 and the
            // vertex before it (index n−1).
            point = m_builtType == 0 ? new PointF(Vertices[0].X, Vertices[0].Y)
                : new PointF((Vertices[0].X + Vertices[n - 1].X) / 2, (Vertices[0].Y + Vertices[n - 1].Y) / 2);
            return true;
        }

        private double AngleOf(PointF point)
        {
            return Math.Atan2(point.Y - m_center.Y, point.X - m_center.X) * 180 / Math.PI;
        }

        private void Rebuild(PointF point, double angle)
        {
            // The center-to-defining-point distance is reused with the current DrawType. For
            // example, switching DrawType from 0 to 1 turns a vertex at distance R into an edge
            // midpoint, so the new circumradius becomes R / cos(π/n).
            BuildVertices(Math.Sqrt((point.X - m_center.X) * (point.X - m_center.X) + (point.Y - m_center.Y) * (point.Y - m_center.Y)), angle * Math.PI / 180, false);
            VerticesToLineNode();
            changePropertyLocationAndScale();
        }

        /// <summary>
        /// 起始角（度）：从中心看定义点的方向。写入的角度由 changePropertyAngle 生效
        /// </summary>
        public double StarAngle
        {
            get
            {
                PointF point;
                // Returns 0 when there are too few vertices to find a defining point.
                return DefiningPoint(out point) ? AngleOf(point) : 0;
            }
            set { m_newStarAngle = value; }
        }

        /// <summary>
        /// 按当前边数与画法重画，中心与定义点不变
        /// </summary>
        public void changePropertyNumOrType()
        {
            PointF point;
            if (DefiningPoint(out point))
                Rebuild(point, AngleOf(point));
        }

        /// <summary>
        /// 绕中心转到写入的起始角
        /// </summary>
        public void changePropertyAngle()
        {
            PointF point;
            // dAngle stays 0 when nothing changes; a change smaller than 1e-4 degrees is skipped.
            dAngle = 0;
            if (!DefiningPoint(out point) || Math.Abs(m_newStarAngle - AngleOf(point)) < 0.0001)
                return;
            // For example, a current angle of 30 and a new one of 75 give dAngle = 45.
            dAngle = m_newStarAngle - AngleOf(point);
            Rebuild(point, m_newStarAngle);
        }

        public void SetLocation(double dx, double dy)
        {
            // Shifts each vertex in place; m_center is recomputed from the vertices the next time
            // DefiningPoint runs.
            foreach (LorderiaPoint point in Vertices)
            {
                point.X += (float)dx;
                point.Y += (float)dy;
            }
        }

        /// <summary>
        /// 移动、缩放或重画后重算外框、宽高与定位点，填充重算
        /// </summary>
        public void changePropertyLocationAndScale()
        {
            FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());
            IsCalHatchDate = true;
        }
        #endregion

        public override void Draw_Temp(Graphics g)
        {
            if (Vertices.Count < 2)
                return;
            PointF[] pixels = new PointF[Vertices.Count];
            for (int i = 0; i < Vertices.Count; i++)
            {
                pixels[i] = new PointF(m_polygonView.GetPixelFromValueX(Vertices[i].X), m_polygonView.GetPixelFromValueY(Vertices[i].Y));
            }
            g.DrawLines(Pens.Blue, pixels);
        }

        public override void HM_SetObjectParam(object theParam)
        {
            ((HM_Property_RegularPolygon)theParam).RestoreParam(this);
            // Line nodes are rebuilt from the restored vertices.
            VerticesToLineNode();
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_RegularPolygon(this);
        }

        public override LorderiaShape Clone()
        {
            HM_RegularPolygon copy = new HM_RegularPolygon(m_polygonView);
            copy.NumberSide = NumberSide;
            copy.DrawType = DrawType;
            // m_builtType is copied so the copy recovers its defining point the same way as the
            // original.
            copy.m_builtType = m_builtType;
            return CopyNodesTo(copy);
        }

        public override string GetPropertyType()
        {
            return "RegularPolygon";
        }

        public override string GetShapeName()
        {
            if (!string.IsNullOrEmpty(ShapeName))
            {
                return ShapeName + "_Regular polygon";
            }
            return "Regular polygon";
        }
    }
}
