/*
 * Holds one line segment as an ordered list of points plus one separate boundary point, which is
 * the only value ToString reports.
 */
using System.Collections.Generic;

using System.Drawing;

/// <summary>
/// 分段线类
/// </summary>
namespace JalraNex
{
    public class MulLines
    {
        public PointF BoundaryPoint;//链箱传输线始端到边界点
        public List<PointF> PointList;//本段传输线的坐标集合

        /// <summary>
        /// 构造函数
        /// </summary>
        public MulLines()
        {
            this.PointList = new List<PointF>();
        }
        public void Add(PointF point)
        {
            this.PointList.Add(point);
        }
        /// <summary>
        /// Copies the points into a new list, so later Add calls on either object leave the other
        /// unchanged; BoundaryPoint is not copied and keeps its default.
        /// </summary>
        public MulLines(MulLines mulLine)
        {
            this.PointList = new List<PointF>();
            this.PointList.AddRange(mulLine.PointList);
        }
        public override string ToString()
        {
            return BoundaryPoint.ToString();
        }
    }
}
