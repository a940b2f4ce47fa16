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
        PointF m_center;

        public int NumberSide = 6;
        public int DrawType = 0;

        public HM_RegularPolygon(UserControl_ZoomView _view) : base(_view)
        {
            entityType = LorderiaShapeType.TalsaRa_RegularPolyGon2D;
        }

        protected HM_RegularPolygon(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            NumberSide = info.GetInt32("NumberSide");
            DrawType = info.GetInt32("DrawType");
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
            if (Vertices.Count > 2 && Math.Abs(Vertices[0].X - m_center.X) + Math.Abs(Vertices[0].Y - m_center.Y) > 0.00001)
            {
                m_bPlotFinished = true;
                VerticesToLineNode();
            }
            return m_bPlotFinished;
        }

        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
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
            int n = Math.Max(NumberSide, 3);
            double dx = ptVal.x - m_center.X;
            double dy = ptVal.y - m_center.Y;
            double r = Math.Sqrt(dx * dx + dy * dy);
            double a0 = Math.Atan2(dy, dx);
            if (DrawType != 0)
            {
                r = r / Math.Cos(Math.PI / n);
                a0 += Math.PI / n;
            }
            if (bCtrlPressDown)
            {
                a0 = -Math.PI / 2 - Math.PI / n;
            }
            Vertices.Clear();
            for (int i = 0; i <= n; i++)
            {
                double a = a0 + 2 * Math.PI * (i % n) / n;
                Vertices.Add(new LorderiaPoint((float)(m_center.X + r * Math.Cos(a)), (float)(m_center.Y + r * Math.Sin(a))));
            }
        }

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
