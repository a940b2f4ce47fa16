/*
 * Treats a closed polygon as a polyline that is forced closed. Left clicks add points through the
 * polyline logic, and a right click after at least three clicks first appends a copy of the first
 * vertex so the outline returns to its start. The class also keeps its own view reference,
 * m_polygonView, which the rectangle and regular-polygon subclasses use for the edit mode and
 * pixel conversion. CopyNodesTo is the shared cloning step for this class and those subclasses.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 封闭多边形：像多段线一样单击加点，右键结束时回到第一个点闭合
    /// </summary>
    [Serializable]
    public class HM_PolyGon2D : HM_PolyLine2D, I_HM_EntityCommon
    {
        /// <summary>
        /// Set by the public constructor and SetView only; it stays null after deserialization
        /// until SetView runs.
        /// </summary>
        protected UserControl_ZoomView m_polygonView;

        public HM_PolyGon2D(UserControl_ZoomView _view) : base(_view)
        {
            m_polygonView = _view;
            entityType = LorderiaShapeType.TalsaRa_PolyGon2D;
            Closed = true;
        }

        protected HM_PolyGon2D(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Closed is reasserted after loading, whatever the base restored.
            Closed = true;
        }

        /// <summary>
        /// 打开文档与撤销时给图元的视图，多边形自己的视图也跟着换（读入的构造函数没有视图）
        /// </summary>
        public new void SetView(ref UserControl_ZoomView _view)
        {
            // Because this method hides the base one with new, a call through an HM_PolyLine2D
            // reference reaches only the base version and leaves m_polygonView unchanged.
            base.SetView(ref _view);
            m_polygonView = _view;
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.TalsaRa_PolyGon2D; }
            set { entityType = value; }
        }

        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            // A count above 2 means at least three points are placed; the closing point is a new
            // point with the first vertex's coordinates.
            if (m_polygonView.EditMode == EEditMode.Insert && !m_bPlotFinished && nMouseClickCounter > 2)
            {
                Vertices.Add(new LorderiaPoint(Vertices[0].X, Vertices[0].Y));
            }
            return base.OnRButtonDown(nMouseClickCounter, ptVal);
        }

        public override void HM_SetObjectParam(object theParam)
        {
            ((HM_Property_PolyGon2D)theParam).RestoreParam(this);
            // Line nodes are rebuilt from the restored vertices so the two stay consistent.
            VerticesToLineNode();
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_PolyGon2D(this);
        }

        public override LorderiaShape Clone()
        {
            return CopyNodesTo(new HM_PolyGon2D(m_polygonView));
        }

        /// <summary>
        /// 复制公共字段与节点到 copy
        /// </summary>
        protected LorderiaShape CopyNodesTo(HM_PolyLine2D copy)
        {
            // Takes a polyline, so subclasses can set their own fields on a new instance and then
            // pass it in. Line nodes are copied with each node's Clone, and the vertices are then
            // derived from the copied nodes.
            CopyEntityFields(copy);
            copy.entityType = entityType;
            copy.ColorRGB = ColorRGB;
            copy.LineNodes = new List<AlviRia.Shapes.LorderiaLineNode>();
            foreach (AlviRia.Shapes.LorderiaLineNode node in LineNodes)
            {
                copy.LineNodes.Add(node.Clone());
            }
            copy.LineNodeToVertices();
            return copy;
        }

        public override string GetPropertyType()
        {
            return "PolyGon";
        }

        public override string GetShapeName()
        {
            if (!string.IsNullOrEmpty(ShapeName))
            {
                return ShapeName + "_Polygon";
            }
            return "Polygon";
        }
    }
}
