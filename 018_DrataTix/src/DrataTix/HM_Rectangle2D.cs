/*
 * Models a rectangle as five vertices: four corners plus a closing copy of the first. The first
 * click puts all five vertices on the click point, then mouse moves and the second click place the
 * opposite corner through SetCorner, and drawing finishes once both width and height are non-zero.
 * The caller supplies the Ctrl state through setCtrlPressDown. The Angle property rotates the
 * rectangle about its box center by the change from the stored m_angle, which is serialized.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 矩形：两次单击定对角，按住 Ctrl 为正方形；顶点逆时针排列并回到起点闭合
    /// </summary>
    [Serializable]
    public class HM_Rectangle2D : HM_PolyGon2D
    {
        bool bCtrlPressDown;
        double m_angle;

        public HM_Rectangle2D(UserControl_ZoomView _view) : base(_view)
        {
            entityType = LorderiaShapeType.TalsaRa_Rectangle2D;
        }

        protected HM_Rectangle2D(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Uses the same key that GetObjectData writes.
            m_angle = info.GetDouble("Angle");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Angle", m_angle);
            base.GetObjectData(info, context);
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.TalsaRa_Rectangle2D; }
            set { entityType = value; }
        }

        public void setCtrlPressDown(bool _bCtrlPressDown)
        {
            bCtrlPressDown = _bCtrlPressDown;
        }

        /// <summary>
        /// 旋转角（度）；设置时先移到写入的 LocationX/Y（属性面板先写位置再写角度，FindExtents 会按顶点重置位置），
        /// 再绕矩形中心转到新角度
        /// </summary>
        public double Angle
        {
            get { return m_angle; }
            set
            {
                RefreshData();
                LORDERIAPointEx lowerLeft = new LORDERIAPointEx();
                LORDERIAPointEx upperRight = new LORDERIAPointEx();
                if (FindExtents(lowerLeft, upperRight))
                {
                    PointVal_t center = new PointVal_t((lowerLeft.X + upperRight.X) / 2, (lowerLeft.Y + upperRight.Y) / 2);
                    // The rotation is the change from the stored angle; for example, going from 30
                    // to 45 turns the rectangle 15 degrees. If FindExtents fails, m_angle is still
                    // updated without any rotation.
                    Edit_SetRotate(center, value - m_angle);
                }
                m_angle = value;
            }
        }

        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_polygonView.EditMode != EEditMode.Insert || m_bPlotFinished)
                return false;
            if (nMouseClickCounter == 0)
            {
                Vertices.Clear();
                for (int i = 0; i < 5; i++)
                {
                    Vertices.Add(new LorderiaPoint((float)ptVal.x, (float)ptVal.y));
                }
                return false;
            }
            SetCorner(ptVal);
            // A second click in the same row or column as the first corner leaves drawing open.
            if (Math.Abs(Vertices[2].X - Vertices[0].X) > 0.00001 && Math.Abs(Vertices[2].Y - Vertices[0].Y) > 0.00001)
            {
                m_bPlotFinished = true;
                VerticesToLineNode();
            }
            return m_bPlotFinished;
        }

        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            // Right clicks are ignored without calling the base, so the polygon's right-click
            // closing never adds a sixth vertex.
            return false;
        }

        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            // The Count == 5 check ensures the first click has set up the vertices before
            // SetCorner indexes them.
            if (m_polygonView.EditMode == EEditMode.Insert && !m_bPlotFinished && nMouseClickCounter >= 1 && Vertices.Count == 5)
            {
                SetCorner(ptVal);
            }
            return false;
        }

        /// <summary>
        /// 以第一个点为一角、ptVal 为对角
        /// </summary>
        private void SetCorner(PointVal_t ptVal)
        {
            float x0 = Vertices[0].X;
            float y0 = Vertices[0].Y;
            float x1 = (float)ptVal.x;
            float y1 = (float)ptVal.y;
            if (bCtrlPressDown)
            {
                // With Ctrl held, the longer side is used for both axes, toward the cursor. For
                // example, with the corner at (0,0), a cursor at (3,-5) gives a side of 5, so the
                // opposite corner is (5,-5).
                float side = Math.Max(Math.Abs(x1 - x0), Math.Abs(y1 - y0));
                x1 = x0 + (x1 >= x0 ? side : -side);
                y1 = y0 + (y1 >= y0 ? side : -side);
            }
            Vertices[1].X = x1; Vertices[1].Y = y0;
            Vertices[2].X = x1; Vertices[2].Y = y1;
            Vertices[3].X = x0; Vertices[3].Y = y1;
            Vertices[4].X = x0; Vertices[4].Y = y0;
        }

        public override void Draw_Temp(Graphics g)
        {
            // DrawLines needs at least two points; the vertices are converted to pixels first.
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
            ((HM_Property_PolyLine2D)theParam).RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_PolyLine2D(this);
        }

        public override LorderiaShape Clone()
        {
            HM_Rectangle2D copy = new HM_Rectangle2D(m_polygonView);
            // m_angle is set before CopyNodesTo copies the common fields and nodes.
            copy.m_angle = m_angle;
            return CopyNodesTo(copy);
        }

        public override string GetPropertyType()
        {
            return "Rectangle";
        }

        public override string GetShapeName()
        {
            if (!string.IsNullOrEmpty(ShapeName))
            {
                return ShapeName + "_Rectangle";
            }
            return "Rectangle";
        }
    }
}
