/*
 * Turns drawing entities into polylines. Lines become two-vertex polylines, arcs and circles are
 * sampled at fixed angle steps, lightweight polylines are copied point by point and polylines are
 * cloned. Splines are split into cubic Bezier segments, which are sampled and joined.
 * ConvertToPolyLines sends each list item by its EntityType to the matching overload and collects
 * the results in input order. Every overload except the polyline one builds its result from new
 * vertex objects.
 */
using System;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
    public class EntityConverter
    {
        public static ArrayList ConvertToPolyLines(ArrayList entityList)
        {

            ArrayList polyList = new ArrayList();

            // Each item is cast to LORDERIAEntity and then to the class its EntityType names, so
            // an item whose type code does not match its class fails the cast. VERTEX and any
            // unlisted type add nothing, so the result can be shorter than the input.
            foreach (LORDERIAEntity item in entityList)
            {
                EN_EntityType entType = item.EntityType;
                switch (entType)
                {
                    case EN_EntityType.LINE:
                        LORDERIALine line = (LORDERIALine)item;
                        polyList.Add(ConvertToPolyLine(line));
                        break;
                    case EN_EntityType.CIRCLE:
                        LORDERIACircle circ = (LORDERIACircle)item;
                        polyList.Add(ConvertToPolyLine(circ));
                        break;
                    case EN_EntityType.ARC:
                        LORDERIAArc arc = (LORDERIAArc)item;
                        polyList.Add(ConvertToPolyLine(arc));
                        break;
                    case EN_EntityType.LWPOLYLINE:
                        ETLLWPolyLine lwPoly = (ETLLWPolyLine)item;
                        polyList.Add(ConvertToPolyLine(lwPoly));
                        break;
                    case EN_EntityType.POLYLINE:
                        LORDERIAPolyLine poly = (LORDERIAPolyLine)item;
                        polyList.Add(ConvertToPolyLine(poly));
                        break;
                    case EN_EntityType.SPLINE:
                        LORDERIASpline spline = (LORDERIASpline)item;
                        polyList.Add(ConvertToPolyLine(spline));
                        break;
                    case EN_EntityType.VERTEX:
                    default:
                        break;
                }
            }
            return polyList;
        }

        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIAPolyLine poly)
        {
            return (LORDERIAPolyLine)poly.Clone();
        }

        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIALine ln)
        {
            LORDERIAPolyLine p = new LORDERIAPolyLine();
            LORDERIAVertex v = new LORDERIAVertex();
            v.Vertex = (LORDERIAPointEx)ln.StartPoint.Clone();
            p.AddVertex(ref v);
            v = new LORDERIAVertex();
            v.Vertex = (LORDERIAPointEx)ln.EndPoint.Clone();
            p.AddVertex(ref v);
            return p;
        }

        /// <summary>
        /// Samples 15 points from start to end, which gives 14 equal angle steps with both ends
        /// included. Example: a start of 4.712 (3π/2) and an end of 1.571 (π/2) make the loop raise
        /// the end to 7.854, so the span is π and the step is π/14. Equal start and end angles give
        /// a full turn of 2π.
        /// </summary>
        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIAArc arc)
        {
            LORDERIAPolyLine p = new LORDERIAPolyLine();
            int numOfSects = 15;
            double startAng = arc.StartParam;
            double endAng = arc.EndParam;
            // Adding whole turns until the end passes the start keeps the sweep positive and
            // counterclockwise.
            while (endAng <= startAng)
                endAng += (2 * Math.PI);
            double ang = (endAng - startAng) / (numOfSects - 1);
            for (int i = 0; i < numOfSects; i++)
            {
                double tempAng = (ang * i + startAng);
                LORDERIAVertex v = new LORDERIAVertex();
                v.Vertex = new LORDERIAPointEx((arc.CenterPoint.X + arc.Radius * Math.Cos(tempAng)), (arc.CenterPoint.Y + arc.Radius * Math.Sin(tempAng)));
                p.AddVertex(ref v);
            }
            return p;
        }

        public static LORDERIAPolyLine ConvertToPolyLine(ETLLWPolyLine  lwPoly)
        {
            LORDERIAPolyLine p = new LORDERIAPolyLine();
            int num = lwPoly.VerticesNo;
            for (int i = 0; i < num; i++)
            {
                LORDERIAVertex v = new LORDERIAVertex();
                v.Vertex = (LORDERIAPointEx)lwPoly[i].Clone();
                p.AddVertex(ref v);
            }
            // Bit 0 of Flag marks a closed polyline. The first point is then appended again so the
            // output closes; for example, 4 points with Flag 1 give 5 vertices.
            if ((lwPoly.Flag & 1) > 0)
            {
                LORDERIAVertex v = new LORDERIAVertex();
                v.Vertex = (LORDERIAPointEx)lwPoly[0].Clone();
                p.AddVertex(ref v);
            }
            return p;
        }

        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIACircle circ)
        {
            LORDERIAPolyLine p = new LORDERIAPolyLine();
            // 18 points are placed 20 degrees apart, and the first point is repeated at the end,
            // so the polyline is closed.
            int num = 18;
            for (int i = 0; i <= num; i++)
            {
                // i % num maps the last step, i = 18, back to angle 0. The closing vertex is then
                // computed exactly like the first one rather than from 2π with rounding error.
                double ang =(double) (i % num) / (double)num * 2 * Math.PI;
                LORDERIAVertex v = new LORDERIAVertex();
                v.Vertex = new LORDERIAPointEx((circ.CenterPoint.X + circ.Radius * Math.Cos(ang)), (circ.CenterPoint.Y + circ.Radius * Math.Sin(ang)));
                p.AddVertex(ref v);
            }
            return p;
        }

        public static LORDERIAPolyLine ConvertToPolyLine(LORDERIASpline spline)
        {
            LORDERIAPolyLine p = new LORDERIAPolyLine();
            ArrayList arr = LORDERIAUtility.SplineToBeziers(spline);
            for (int i = 0; i < arr.Count; i++)
            {
                LORDERIADeg3Bezier bezier = (LORDERIADeg3Bezier)arr[i];
                ArrayList vertList = ConvertDeg3BezierToVertices(bezier);
                for (int j = 0; j < vertList.Count; j++)
                {
                    LORDERIAVertex vert = (LORDERIAVertex)vertList[j];
                    p.AddVertex(ref vert);
                }
                // For every segment but the last, its final vertex is dropped and the next
                // segment's first vertex takes its place at the join, so the join point is not
                // doubled. Example: two segments of 8 vertices give 7 + 8 = 15 vertices.
                if (i != (arr.Count - 1))
                    p.VerticesAray.RemoveAt(p.VerticesAray.Count - 1);
            }
            return p;
        }

        /// <summary>
        /// When the first two and the last two control points coincide, the cubic curve is the
        /// straight line from pt[0] to pt[3], so only those two vertices are returned. Otherwise
        /// the curve is sampled at p = 0, 0.15, ..., 0.9, because the next step, 1.05, ends the
        /// loop. pt[3] is then appended as the exact end, which gives 8 vertices.
        /// </summary>
        private static ArrayList ConvertDeg3BezierToVertices(LORDERIADeg3Bezier bez)
        {
            ArrayList vertList = new ArrayList();
            LORDERIAPointEx[] pt = bez.ControlPoints;           
            double param = 0.15;
            if (((pt[0].X == pt[1].X) && (pt[0].Y == pt[1].Y)) && ((pt[2].X == pt[3].X) && (pt[2].Y == pt[3].Y)))
            {
                LORDERIAVertex firstVert = new LORDERIAVertex();
                firstVert.Vertex = new LORDERIAPointEx(pt[0].X, pt[0].Y);
                vertList.Add(firstVert);
                LORDERIAVertex lastVert = new LORDERIAVertex();
                lastVert.Vertex = new LORDERIAPointEx(pt[3].X, pt[3].Y);
                vertList.Add(lastVert);
            }
            else
            {
                LORDERIAPointEx curve = new LORDERIAPointEx();
                for (double p = 0; p <= 1.0; p += param)
                {
                    curve = LORDERIAUtility.BezierCurveFunc(pt, p, 3);
                    LORDERIAVertex curveVert = new LORDERIAVertex();
                    curveVert.Vertex = curve;
                    vertList.Add(curveVert);
                }
                LORDERIAVertex endVert = new LORDERIAVertex();
                endVert.Vertex = new LORDERIAPointEx(pt[3].X, pt[3].Y);
                vertList.Add(endVert);
            }
            return vertList;
        }
    }
}
