/*
 * Holds one segment as a start and end point, with an optional extra point in bTemp, a line style,
 * two check flags and an index. The constructors that take points set the style to Line and clear
 * both flags. Clone builds new point instances, so the copy can be edited without touching the
 * original.
 */
using System;
using AlviRia.Shapes;
namespace AlviRia.Shapes
{
    [Serializable]//让这个类实现序列化
    public class LorderiaLineNode
    {
        public Lorderia.Framework.Shapes.LorderiaPoint bStart = null;
        public Lorderia.Framework.Shapes.LorderiaPoint bEnd = null;
        public Lorderia.Framework.Shapes.LorderiaPoint bTemp = null;
        public LineStyle bStyle;
        public bool bCheckLine = false;
        public bool bCheckNode = false;
        public int bIndex;
        public LorderiaLineNode()
        {

        }

        /// <summary>
        /// Without an index argument, bIndex is set to -1.
        /// </summary>
        public LorderiaLineNode(Lorderia.Framework.Shapes.LorderiaPoint p1, Lorderia.Framework.Shapes.LorderiaPoint p2)
        {
            bStart = p1;
            bEnd = p2;
            bStyle = LineStyle.Line;
            bCheckLine = false;
            bCheckNode = false;
            bIndex = -1;
        }
        public LorderiaLineNode(Lorderia.Framework.Shapes.LorderiaPoint p1, Lorderia.Framework.Shapes.LorderiaPoint p2,int index)
        {
            bStart = p1;
            bEnd = p2;
            bStyle = LineStyle.Line;
            bCheckLine = false;
            bCheckNode = false;
            bIndex = index;
        }
        /// <summary>
        /// Needs bStart and bEnd to be non-null, since both are read here. bTemp is copied only
        /// when present, and both flags on the copy start false whatever the source holds.
        /// </summary>
        public LorderiaLineNode Clone()
        {
            LorderiaLineNode n = new LorderiaLineNode();
            n.bStart = new Lorderia.Framework.Shapes.LorderiaPoint(bStart.X, bStart.Y);
            n.bEnd = new Lorderia.Framework.Shapes.LorderiaPoint(bEnd.X, bEnd.Y);
            if (bTemp != null)
                n.bTemp = new Lorderia.Framework.Shapes.LorderiaPoint(bTemp.X, bTemp.Y);
            n.bStyle = bStyle;
            n.bCheckLine = false;
            n.bCheckNode = false;
            n.bIndex = bIndex;
            return n;
        }
    }
}
