/*
 * Captures an HM_Grid's row count, column count and vertices in a serializable object and later
 * writes them back onto a grid: the constructor takes the snapshot and RestoreParam reapplies it.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_Grid
    {
        int NumberofROW; 
        int NumberofCloumn;
        double Angle;
        List<LorderiaPoint> Vertices = new List<LorderiaPoint>();

        public HM_Property_Grid(HM_Grid theShape)
        {
            this.NumberofROW = theShape.NumberofROW;
            this.NumberofCloumn = theShape.NumberofCloumn;
            this.Vertices.Clear();
            foreach (LorderiaPoint pt in theShape.Vertices)
            {
                // Each point is copied into a new LorderiaPoint so later edits to the shape's vertices
                // do not change this snapshot.
                this.Vertices.Add(new LorderiaPoint(pt.X,pt.Y));
            }
        }

        public void RestoreParam(HM_Grid theShape)
        {
            theShape.NumberofROW = this.NumberofROW;
            theShape.NumberofCloumn = this.NumberofCloumn;
            // Clearing first makes the grid's vertex list match the snapshot exactly instead of
            // appending to the points it already has.
            theShape.Vertices.Clear();
            foreach (LorderiaPoint pt in this.Vertices)
            {
                // Fresh points are added here too, so the snapshot stays unchanged and can be
                // restored more than once.
                theShape.Vertices.Add(new LorderiaPoint(pt.X, pt.Y));
            }
        }
    }
}
