/*
 * Copies a shape's vertex coordinates into a serializable list and can later write them back,
 * returning the shape to that earlier state.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using DrataTix;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_BezierCurve2D
    {
        List<LorderiaPoint> Vertices = new List<LorderiaPoint>();
        public HM_Property_BezierCurve2D(HM_BezierCurve2D theShape)
        {
            Vertices.Clear();
            foreach (LorderiaPoint pt in theShape.Vertices)
            {
                Vertices.Add(new LorderiaPoint(pt.X, pt.Y));
            }
        }
        public void RestoreParam(HM_BezierCurve2D theShape)
        {
            // Replaces the shape's vertices entirely, building new points from the stored X and Y
            // so the snapshot stays reusable.
            theShape.Vertices.Clear();
            foreach (LorderiaPoint pt in Vertices)
            {
                theShape.Vertices.Add(new LorderiaPoint(pt.X, pt.Y));
            }
        }


    }


}
