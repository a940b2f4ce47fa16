/*
 * Snapshots a regular polygon's side count and vertex list into a serializable object and writes
 * them back later. The constructor copies the shape's values in, and RestoreParam copies them out
 * again; in both directions each vertex is rebuilt as a new point from its X and Y.
 */
using Lorderia.Framework.Shapes;
using System;
using System.Collections.Generic;

namespace DrataTix
{
    /// <summary>
    /// 结构体格式写法
    /// </summary>
    [Serializable]
    public struct PointF_t
    {
        public float x;
        public float y;

        /// <summary>
        /// Takes doubles and narrows them to float, so values beyond float precision are rounded.
        /// </summary>
        public PointF_t(double _x, double _y)
        {
            x = (float)_x;
            y = (float)_y;
        }
    }

    /// <summary>
    /// 序列化仅为对象的属性值，没有的话没法初始化
    /// </summary>
    [Serializable]
    public class HM_Property_RegularPolygon
    {
        private int NumberSide;

        private List<LorderiaPoint> Vertices = new List<LorderiaPoint>();

        public HM_Property_RegularPolygon(HM_RegularPolygon theShape)
        {
            Vertices.Clear();
            foreach (LorderiaPoint  sp in theShape.Vertices)
            {
                Vertices.Add(new LorderiaPoint( sp.X, sp.Y ));
            }
            NumberSide = theShape.NumberSide;
        }

        public void RestoreParam(HM_RegularPolygon theShape)
        {
            // Clearing first makes the shape's vertex list match the snapshot exactly instead of
            // appending to it.
            theShape.Vertices.Clear();
            foreach (LorderiaPoint sp in Vertices)
            {
                theShape.Vertices.Add(new LorderiaPoint(sp.X, sp.Y));
            }
            theShape.NumberSide = this.NumberSide;
        }
    }
}
