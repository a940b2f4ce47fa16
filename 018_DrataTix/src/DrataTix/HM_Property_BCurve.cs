/*
 * Holds the undo snapshot of an HM_BCurve's vertices. The constructor copies each vertex's
 * coordinates into new points, and RestoreParam clears the curve's list and adds fresh points, so
 * the snapshot and the curve never share point objects.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 样条曲线的撤销快照：它的顶点
    /// </summary>
    [Serializable]
    public class HM_Property_BCurve
    {
        List<LorderiaPoint> Vertices = new List<LorderiaPoint>();
        public HM_Property_BCurve(HM_BCurve theShape)
        {
            Vertices.Clear();
            foreach (LorderiaPoint pt in theShape.Vertices)
            {
                Vertices.Add(new LorderiaPoint(pt.X, pt.Y));
            }
        }
        public void RestoreParam(HM_BCurve theShape)
        {
            theShape.Vertices.Clear();
            foreach (LorderiaPoint pt in Vertices)
            {
                theShape.Vertices.Add(new LorderiaPoint(pt.X, pt.Y));
            }
        }
    }
}
