/*
 * Saves a copy of a polygon's vertices and can later write them back onto a shape, replacing
 * whatever vertices the shape holds at that time.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_PolyGon2D
    {
        List<LorderiaPoint> Vertices = new List<LorderiaPoint>();

        public HM_Property_PolyGon2D(HM_PolyGon2D theShape)
        {           
            Vertices.Clear();
            foreach (LorderiaPoint Point in theShape.Vertices)
            {
                this.Vertices.Add(new LorderiaPoint(Point.X, Point.Y));
            }
        }

        public void RestoreParam(HM_PolyGon2D theShape)
        {            
            // Clearing first makes the restore a full replacement; without it the saved points
            // would be appended after the shape's current ones.
            theShape.Vertices.Clear();
            foreach (LorderiaPoint Point in this.Vertices)
            {
                theShape.Vertices.Add(new LorderiaPoint(Point.X, Point.Y));
            }
        }
    }
}
