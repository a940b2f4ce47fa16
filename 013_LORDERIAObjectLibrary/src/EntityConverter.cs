using System;
using System.Collections;

#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary
{
    public class EntityConverter
    {
        /// <summary>
        /// Generate vertices for plotting bezier
        /// </summary>
        /// <param name="bez"></param>
        /// <returns></returns>
        private static ArrayList ConvertDeg3BezierToVertices(LORDERIADeg3Bezier bez)
        {
            LORDERIAVertex vertex;
            ArrayList arr = new ArrayList();
            LORDERIAPointEx[] fCntrlPts = bez.ControlPoints;

            // Sampling steps by 0.15 and stops at t=0.9 because of accumulated floating-point
            // error. The exact end point is added afterwards.
            double fInterval = 0.15;
            //check if the first control pointer co-incides with the first vertex
            if (fCntrlPts[0].X == fCntrlPts[1].X && fCntrlPts[0].Y == fCntrlPts[1].Y
                && fCntrlPts[2].X == fCntrlPts[3].X && fCntrlPts[2].Y == fCntrlPts[3].Y)
            {
                vertex = new LORDERIAVertex();
                vertex.Vertex = new LORDERIAPointEx(fCntrlPts[0].X, fCntrlPts[0].Y);
                arr.Add(vertex);
                vertex = new LORDERIAVertex();
                vertex.Vertex = new LORDERIAPointEx(fCntrlPts[3].X, fCntrlPts[3].Y);
                arr.Add(vertex);
                return arr;
            }

            LORDERIAPointEx pt = new LORDERIAPointEx();
            for (double i = 0; i <= 1; i += fInterval)
            {
                pt = LORDERIAUtility.BezierCurveFunc(fCntrlPts, i, 3);
                vertex = new LORDERIAVertex();
                vertex.Vertex = pt;
                arr.Add(vertex);
            }
            vertex = new LORDERIAVertex();
            //To avoid rounding off
            vertex.Vertex = new LORDERIAPointEx(fCntrlPts[3].X, fCntrlPts[3].Y);
            arr.Add(vertex);
            return arr;
        }

        /// <summary>
        /// Converts the arc to polyline.
        /// </summary>
        /// <param name="arc"></param>
        /// <returns></returns>
        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIAArc arc)
        {
            LORDERIAPolyLine plyLine = new LORDERIAPolyLine();

            //No of vertices
            //This has to be variable. Depends on radius & sweepAngle of the arc
            int numOfPts = 15;
            double fStartAngle, fEndAngle;
            fStartAngle = arc.StartParam;
            fEndAngle = arc.EndParam;

            // The end angle is raised above the start angle, so the arc always runs
            // counter-clockwise. Equal angles give a full circle.
            while (fEndAngle <= fStartAngle)
            {
                fEndAngle += Math.PI*2;
            }

            // With 15 points there are 14 equal steps, and the last point lands exactly on the end
            // angle.
            double nextPtAngle = (fEndAngle - fStartAngle)/(numOfPts - 1);
            for (int i = 0; i < numOfPts; i++)
            {
                double fAngle = (i*nextPtAngle) + fStartAngle;
                LORDERIAVertex pt;
                pt = new LORDERIAVertex();
                pt.Vertex = new LORDERIAPointEx(arc.CenterPoint.X + arc.Radius*Math.Cos(fAngle),
                                           arc.CenterPoint.Y + arc.Radius*Math.Sin(fAngle));
                plyLine.AddVertex(ref pt);
            }
            return plyLine;
        }

        /// <summary>
        /// Converts the circle to polyline.
        /// </summary>
        /// <param name="circ"></param>
        /// <returns></returns>
        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIACircle circ)
        {
            LORDERIAPolyLine plyLine = new LORDERIAPolyLine();
            int numOfPts = 18; //no of vertices
            for (int i = 0; i <= numOfPts; i++)
            {
                // The 18 points are spaced 20 degrees apart. The first point is repeated at the
                // end, so the polyline is closed.
                double fAngle = ((double) (i % numOfPts)/numOfPts)*(2*Math.PI);
                LORDERIAVertex pt;
                pt = new LORDERIAVertex();
                pt.Vertex = new LORDERIAPointEx(circ.CenterPoint.X + circ.Radius*Math.Cos(fAngle),
                                           circ.CenterPoint.Y + circ.Radius*Math.Sin(fAngle));
                plyLine.AddVertex(ref pt);
            }
            return plyLine;
        }

        /// <summary>
        /// Converts the line to polyline.
        /// </summary>
        /// <param name="ln"></param>
        /// <returns></returns>
        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIALine ln)
        {
            LORDERIAPolyLine polLine = new LORDERIAPolyLine();
            LORDERIAVertex pt;
            pt = new LORDERIAVertex();
            pt.Vertex = (LORDERIAPointEx) ln.StartPoint.Clone();
            polLine.AddVertex(ref pt);
            pt = new LORDERIAVertex();
            pt.Vertex = (LORDERIAPointEx) ln.EndPoint.Clone();
            polLine.AddVertex(ref pt);
            return polLine;
        }

        /// <summary>
        /// Converts the light weight polyline to polyline.
        /// </summary>
        /// <param name="lwPoly"></param>
        /// <returns></returns>
        public static LORDERIAPolyLine ConvertToPolyLine(ETLLWPolyLine lwPoly)
        {
            LORDERIAPolyLine plyLine = new LORDERIAPolyLine();
            LORDERIAVertex pt;
            for (int i = 0; i < lwPoly.VerticesNo; i++)
            {
                pt = new LORDERIAVertex();
                pt.Vertex = (LORDERIAPointEx) lwPoly[i].Clone();
                plyLine.AddVertex(ref pt);
            }
            // Bit 0 of the flag marks a closed polyline. The first vertex is added again at the
            // end to close it.
            if ((lwPoly.Flag & 0x01) > 0) //polyline is closed
            {
                pt = new LORDERIAVertex();
                pt.Vertex = (LORDERIAPointEx) lwPoly[0].Clone();
                plyLine.AddVertex(ref pt);
            }
            return plyLine;
        }

        /// <summary>
        /// Converts the polyline to polyline.
        /// To make a copy of poly in a new object
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIAPolyLine poly)
        {
            return (LORDERIAPolyLine) poly.Clone();
        }

        /// <summary>
        /// Converts the spline to polyline.
        /// </summary>
        /// <param name="spline"></param>
        /// <returns></returns>
        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIASpline spline)
        {
            LORDERIAPolyLine plyLine = new LORDERIAPolyLine();
            //get the bezier curves corrosponding to the spline
            ArrayList beziers = LORDERIAUtility.SplineToBeziers(spline);
            for (int i = 0; i < beziers.Count; i++)
            {
                LORDERIADeg3Bezier bez = (LORDERIADeg3Bezier) beziers[i];
                ArrayList verts = ConvertDeg3BezierToVertices(bez);
                for (int j = 0; j < verts.Count; j++)
                {
                    LORDERIAVertex ver = (LORDERIAVertex) verts[j];
                    plyLine.AddVertex(ref ver);
                }
                // The next Bezier starts where this one ends, so the shared vertex is dropped once
                // to avoid duplicates.
                if (i != beziers.Count - 1) //remove last vertex in all cases except last bezier
                {
                    plyLine.VerticesAray.RemoveAt(plyLine.VerticesAray.Count - 1);
                }
            }
            return plyLine;
        }

        /// <summary>
        /// Converts the entity list to ploylines.
        /// </summary>
        /// <param name="entityList">The entity list.</param>
        /// <returns></returns>
        public static ArrayList ConvertToPolyLines(ArrayList entityList)
        {
            ArrayList polyList = new ArrayList();
            // Entity types without a case here produce no polyline. The output list can therefore
            // be shorter than the input.
            foreach (LORDERIAEntity entity in entityList)
            {
                switch (entity.EntityType)
                {
                    case EN_EntityType.LINE:
                        LORDERIALine ln = (LORDERIALine) entity;
                        polyList.Add(ConvertToPolyLine(ln));
                        break;
                    case EN_EntityType.CIRCLE:
                        LORDERIACircle circ = (LORDERIACircle) entity;
                        polyList.Add(ConvertToPolyLine(circ));
                        break;
                    case EN_EntityType.ARC:
                        LORDERIAArc arc = (LORDERIAArc) entity;
                        polyList.Add(ConvertToPolyLine(arc));
                        break;
                    case EN_EntityType.LWPOLYLINE:
                        ETLLWPolyLine lwPoly = (ETLLWPolyLine) entity;
                        polyList.Add(ConvertToPolyLine(lwPoly));
                        break;
                    case EN_EntityType.POLYLINE:
                        LORDERIAPolyLine poly = (LORDERIAPolyLine) entity;
                        polyList.Add(ConvertToPolyLine(poly));
                        break;
                    case EN_EntityType.SPLINE:
                        LORDERIASpline spline = (LORDERIASpline) entity;
                        polyList.Add(ConvertToPolyLine(spline));
                        break;
                    case EN_EntityType.VERTEX:
                        break;
                }
            }
            return polyList;
        }
    }
}
