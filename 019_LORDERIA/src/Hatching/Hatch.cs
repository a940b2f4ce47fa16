/*
 * Turns a set of boundary entities into hatch geometry and answers whether a point lies inside the
 * hatched area. FillAll first reduces the boundaries to lines, arcs, circles, elliptical arcs,
 * Beziers and splines. When a pattern has a safety margin, it instead samples the boundaries into
 * polylines, offsets them, and reduces the offset result. For each pattern, ProcessPattern either
 * sweeps horizontal scan lines across the shape or offsets its outlines. A line sweep first turns
 * the entities by the negated pattern angle, intersects each scan line with every entity, sorts
 * the crossings and fills alternate spans, dashed or solid, then turns everything back. Every
 * result piece goes into the shared filledEtys list, which FillAll clears and returns.
 */
using LORDERIA.ObjectLibrary;
using System;
using System.Collections;

namespace LORDERIA.Hatching {
    /// <summary>
    /// Represent a hatch entity including the boundaries entities and the hatch pattern list
    /// </summary>
    public partial class Hatch {
        /// <summary>
        /// Boundary list exactly as the caller passed it. Lines, circles, arcs, elliptical arcs,
        /// Beziers and splines from it are handed on to the pattern code as the same objects, so
        /// the turning done in ProcessPatternLine briefly moves the caller's own entities.
        /// </summary>
        private ArrayList entityList;
        private HatchPatternList patList;
        /// <summary>
        /// Output accumulator for all patterns. FillAll clears it and returns this same instance,
        /// so a list a caller kept from an earlier call is emptied and refilled.
        /// </summary>
        private ArrayList filledEtys;
        /// <summary>
        /// Offset polylines from the most recent safety-margin pass, exposed through TempOffset;
        /// starts as an empty list.
        /// </summary>
        ArrayList tempList;
        /// <summary>
        /// Distance under which two consecutive polyline vertices count as the same point in
        /// RemoveOverlappingPoints.
        /// </summary>
        double tolerance;
        public HatchPatternList PatternList { get { return patList; } }
        public ArrayList EntityList { get { return entityList; } }

        public Hatch(ArrayList etyList, HatchPatternList pList) {
            patList = pList;
            entityList = etyList;
            filledEtys = new ArrayList();
            tempList = new ArrayList();
            tolerance = 0.000001;
        }
        #region Helper Functions
        #region Convert to basic type
        /// <summary>
        /// Flattens the boundaries into entity kinds that Intersects can cut. Lines, circles, arcs,
        /// elliptical arcs, Beziers and splines pass through as-is, and the three polyline kinds
        /// are split into segments. Any other type is dropped without notice. The local list
        /// shadows the tempList field and never touches it.
        /// </summary>
        private ArrayList ConvertToBasicTypes(ArrayList list) {
            ArrayList tempList = new ArrayList();
            foreach (LORDERIAEntity ent in list) {
                switch (ent.EntityType) {
                    case EN_EntityType.LINE:
                    case EN_EntityType.CIRCLE:
                    case EN_EntityType.ARC:
                    case EN_EntityType.ELLIPTICALARC:
                        tempList.Add(ent);
                        break;
                    case EN_EntityType.LWPOLYLINE:
                        // Explodes the lightweight polyline and copies out its pieces.
                        LWPolyLineToBasicTypes((ETLLWPolyLine)ent, tempList);
                        break;
                    case EN_EntityType.DEG3BEZIER:
                    case EN_EntityType.SPLINE:
                        tempList.Add(ent);
                        break;
                    case EN_EntityType.POLYLINE:
                        // Each vertex pair becomes a line, or an arc when the vertex has a bulge.
                        PolyLineToBasicTypes((LORDERIAPolyLine)ent, tempList);
                        break;
                    case EN_EntityType.POLYDRAW:
                        PolyDrawToBasicTypes((LORDERIAPolyDraw)ent, tempList);
                        break;
                }
            }
            return tempList;
        }
        /// <summary>
        /// Samples curved and composite boundaries into polylines for offsetting. Only circles,
        /// arcs, elliptical arcs, polylines, splines and polydraw entities are handled, so plain
        /// lines, lightweight polylines and lone Beziers in the list add nothing here.
        /// </summary>
        private void ConvertToPolyLines(ArrayList list, ArrayList polyList) {
            foreach (LORDERIAEntity ent in list) {
                switch (ent.EntityType) {
                    case EN_EntityType.CIRCLE:
                    case EN_EntityType.ARC:
                    case EN_EntityType.ELLIPTICALARC:
                        EllipseToPolyLine((LORDERIAEllipse)ent, polyList);
                        break;

                    case EN_EntityType.POLYLINE:
                        PolyLineToPolyLine((LORDERIAPolyLine)ent, polyList);
                        break;

                    case EN_EntityType.SPLINE: SplineToPolyLine((LORDERIASpline)ent, polyList); break;
                    case EN_EntityType.POLYDRAW: PolyDrawToPolyLine((LORDERIAPolyDraw)ent, polyList); break;
                }
            }
            // Sampling can leave repeated points, for example a degenerate Bezier adding its start
            // point again, so consecutive duplicates are stripped from every polyline before
            // offsetting.
            RemoveOverlappingPoints(polyList);
        }
        /// <summary>
        /// Drops each vertex that equals the one before it within tolerance. The check wraps
        /// around, because prevEnt starts at the last vertex. After a removal the index steps back
        /// and prevEnt is kept. For [A,B,B,A] the leading A matches the trailing A and goes, then
        /// the second B matches the first, leaving [B,A]. Each polyline needs at least one vertex,
        /// since the last one is read first.
        /// </summary>
        private void RemoveOverlappingPoints(ArrayList polyList) {
            LORDERIAVertex prevEnt;
            foreach (LORDERIAPolyLine polyLine in polyList) {
                prevEnt = (LORDERIAVertex)polyLine.VerticesAray[polyLine.VerticesNo - 1];
                for (int i = 0; i < polyLine.VerticesNo; i++) {
                    LORDERIAVertex thisEnt = (LORDERIAVertex)polyLine.VerticesAray[i];
                    if (LORDERIAUtility.DoubleEQ(prevEnt.Vertex.X, thisEnt.Vertex.X, tolerance)
                    && LORDERIAUtility.DoubleEQ(prevEnt.Vertex.Y, thisEnt.Vertex.Y, tolerance)) {
                        polyLine.VerticesAray.RemoveAt(i);
                        i--;
                        continue;
                    }
                    prevEnt = thisEnt;
                }
            }
        }
        /// <summary>
        /// Cleans the polyline in place, removing collinear points and closing it, then splits it
        /// at self-intersections. When RemoveSelfIntersections returns true, the first entry of
        /// resList is skipped. Otherwise every piece is kept. Each piece is reversed if needed so
        /// its PolygonArea is not positive, the same orientation the other converters produce.
        /// </summary>
        private void PolyLineToPolyLine(LORDERIAPolyLine polyEty, ArrayList polyList) {
            int start = 1;
            polyEty.RemoveCollinearAndClose();
            ArrayList resList;
            if (!polyEty.RemoveSelfIntersections(out resList)) start = 0;
            for (int i = start; i < resList.Count; i++) {
                LORDERIAPolyLine line = (LORDERIAPolyLine)resList[i];
                if (line.PolygonArea() > 0)
                    line.VerticesAray.Reverse();
                polyList.Add(line);
            }
        }
        /// <summary>
        /// Samples an ellipse or arc between StartParam and EndParam. a is the length of
        /// EndMajorPoint, taken relative to the centre, and b is a·RatioMinorMajor. t is the
        /// major-axis direction folded into [0, 2π). Each vertex is (a·cosθ, b·sinθ) rotated by t
        /// and moved to the centre. The first vertex is the exact start point.
        /// </summary>
        private void EllipseToPolyLine(LORDERIAEllipse ety, ArrayList polyList) {
            LORDERIAPolyLine polyLine = new LORDERIAPolyLine();
            LORDERIAPointEx c = ety.CenterPoint;
            // Same flag value that ConevrtPolyDrawToPolyLines gives its contours.
            polyLine.Flag = 1;
            double a = Math.Abs(Math.Sqrt(Math.Pow(ety.EndMajorPoint.X, 2) + Math.Pow(ety.EndMajorPoint.Y, 2)));
            double b = a * ety.RatioMinorMajor;
            double t = (2 * Math.PI + Math.Atan2(ety.EndMajorPoint.Y, ety.EndMajorPoint.X)) % (2 * Math.PI);
            double theta = ety.StartParam;
            double endTheta = ety.EndParam;
            LORDERIAVertex enLine = new LORDERIAVertex();
            enLine.Vertex.X = c.X + a * Math.Cos(theta) * Math.Cos(t)
                - b * Math.Sin(theta) * Math.Sin(t);
            enLine.Vertex.Y = c.Y + a * Math.Cos(theta) * Math.Sin(t)
                + b * Math.Sin(theta) * Math.Cos(t);

            polyLine.AddVertex(ref enLine);
            #region  Adjust Theta and EndTheta
            // A span of a full turn or more is brought back to one turn. Start is folded into [0,
            // 2π), and end becomes start + 2π when it was larger; otherwise end is folded as well.
            // StartParam 0 with EndParam 2π gives 0 to 2π.
            if (Math.Abs(ety.EndParam - ety.StartParam) >= 2 * Math.PI) {
                theta = (ety.StartParam % (2 * Math.PI) < 0) ? 2 * Math.PI + ety.StartParam % (2 * Math.PI)
                                               : (ety.StartParam % (2 * Math.PI));

                if (ety.EndParam > ety.StartParam) {
                    endTheta = theta + 2 * Math.PI;
                }
                else {
                    endTheta = (ety.EndParam % (2 * Math.PI) < 0) ? (2 * Math.PI + ety.EndParam % (2 * Math.PI))
                        : (ety.EndParam % (2 * Math.PI));
                }
            }
            #endregion

            // An end below the start is taken as wrapping past zero. Start 5 with end 1 becomes 5
            // to 1 + 2π ≈ 7.28.
            endTheta = (endTheta < theta) ? 2 * Math.PI + endTheta : endTheta;
            // Target turn of the tangent between samples, in degrees.
            double deltaTheta = 5;

            while (theta < endTheta) {
                // The step below is scaled by sin²θ, which is zero at θ = 0 and θ = π. Without
                // this 5° nudge, theta would never leave those points.
                if (Math.Abs(theta * 180 / Math.PI) < deltaTheta
                    || Math.Abs(Math.Abs(theta * 180 / Math.PI) - 180) < deltaTheta)
                    theta += deltaTheta * Math.PI / 180;

                // tt is the tangent direction (−a·sinθ, b·cosθ). The tangent slope
                // −b·cosθ/(a·sinθ) changes at b/(a·sin²θ) per unit θ. So d2 is the parameter step
                // that changes the slope by d1, the slope change for a 5° turn of the tangent. For
                // a circle (a = b) at θ = 90°, d1 = tan 5° ≈ 0.0875, so d2 ≈ 0.0875 rad ≈ 5°.
                double tt = Math.Atan2(b * Math.Cos(theta), -a * Math.Sin(theta));
                double d1 = Math.Abs(Math.Tan(tt + (deltaTheta) * Math.PI / 180) - Math.Tan(tt));
                double d2 = d1 * a * Math.Pow(Math.Sin(theta), 2) / b;
                // The end parameter itself is never sampled. The last vertex is the last step that
                // falls short of it.
                if (theta + d2 >= endTheta) break;
                theta += d2;

                enLine = new LORDERIAVertex();
                enLine.Vertex.X = c.X + a * Math.Cos(theta) * Math.Cos(t)
                    - b * Math.Sin(theta) * Math.Sin(t);
                enLine.Vertex.Y = c.Y + a * Math.Cos(theta) * Math.Sin(t)
                    + b * Math.Sin(theta) * Math.Cos(t);
                polyLine.AddVertex(ref enLine);
            }

            // Orient so the area is not positive, matching the other polylines built here.
            if (polyLine.PolygonArea() > 0)
                polyLine.VerticesAray.Reverse();

            polyList.Add(polyLine);
        }
        /// <summary>
        /// Splits the spline into cubic Beziers and samples each into one shared polyline, then
        /// orients it with non-positive area.
        /// </summary>
        private void SplineToPolyLine(LORDERIASpline ety, ArrayList polyList) {
            LORDERIAPolyLine polyLine = new LORDERIAPolyLine();
            ArrayList bezierArray = LORDERIAUtility.SplineToBeziers(ety);
            for (int i = 0; i < bezierArray.Count; i++) {
                LORDERIADeg3Bezier bez = (LORDERIADeg3Bezier)bezierArray[i];
                Deg3BezierToBasicTypes(bez, polyLine);
            }

            if (polyLine.PolygonArea() > 0)
                polyLine.VerticesAray.Reverse();

            polyList.Add(polyLine);
        }
        /// <summary>
        /// Appends the contours of a polydraw and orients them together. The candidate outer
        /// contour starts as the first new one. Each later contour whose first vertex is not inside
        /// the current candidate replaces it; otherwise the set is marked as having islands.
        /// Without islands every contour gets non-positive area.
        /// </summary>
        private void PolyDrawToPolyLine(LORDERIAPolyDraw ety, ArrayList polyList) {
            int startIndex = polyList.Count;
            ArrayList polyDrawList = ConevrtPolyDrawToPolyLines(ety);
            if (polyDrawList == null || polyDrawList.Count == 0)
                return;

            polyList.AddRange(polyDrawList);
            LORDERIAPolyLine maxArea = (LORDERIAPolyLine)polyList[startIndex];

            bool hasIslands = false;
            for (int i = startIndex; i < polyList.Count; i++) {
                LORDERIAPolyLine temp = (LORDERIAPolyLine)polyList[i];
                if (temp == maxArea)
                    continue;
                if (!maxArea.IsPointInsidePolygon(((LORDERIAVertex)temp.VerticesAray[0]).Vertex))
                    maxArea = temp;
                else {
                    if (!hasIslands)
                        hasIslands = true;
                }
            }

            if (hasIslands) {
                // With islands, the outer contour is made non-positive and every other contour
                // gets the opposite sign. An outer area of 50 is reversed to −50, and an island of
                // −4 gives a product of 200 > 0, so it is reversed to +4.
                double maxSign = maxArea.PolygonArea();
                if (maxSign > 0)
                {
                    maxArea.VerticesAray.Reverse();
                    maxSign = -maxSign;
                }

                for (int i = startIndex; i < polyList.Count; i++) {
                    LORDERIAPolyLine temp = (LORDERIAPolyLine)polyList[i];
                    if (maxArea == temp)
                        continue;
                    double sign = temp.PolygonArea();
                    if (sign * maxSign > 0)
                        temp.VerticesAray.Reverse();
                }
            }
            else {
                for (int i = startIndex; i < polyList.Count; i++) {
                    LORDERIAPolyLine temp = (LORDERIAPolyLine)polyList[i];

                    double sign = temp.PolygonArea();
                    if (sign > 0)
                        temp.VerticesAray.Reverse();
                }
            }


        }
 
        /// <summary>
        /// Walks PointList with an index that the handlers advance. POINT closes the open contour
        /// and starts a new one. LINETO adds one vertex. OFFCURVE_QSPLINETO consumes a run of curve
        /// points. Any other type is stepped over. Returns null for an empty point list. A POINT
        /// must come before any LINETO or curve point, because those handlers write into polyLine.
        /// </summary>
        private ArrayList ConevrtPolyDrawToPolyLines(LORDERIAPolyDraw ety){
            ArrayList polyList=null;
            if (ety.PointList.Count != 0) {              
                LORDERIAPointEx startPos = new LORDERIAPointEx();
                // Shared, mutable current pen position; the handlers update it so each segment
                // continues from where the last one ended.
                LORDERIAPointEx currentPos = new LORDERIAPointEx();
                LORDERIAPolyLine polyLine = null;
                polyList = new ArrayList();
                for (int i = 0; i < ety.PointList.Count; ) {
                    switch (ety[i].PointType) {
                        case EN_PointType.POINT:
                            if (polyLine != null) {
                                polyList.Add(polyLine);
                            }
                            polyLine = new LORDERIAPolyLine();
                            polyLine.Flag = 1;
                            LORDERIAVertex v1 = new LORDERIAVertex();
                            v1.Vertex.X = ety[i].X;
                            v1.Vertex.Y = ety[i].Y;
                            polyLine.AddVertex(ref v1);
                            currentPos.X = ety[i].X;
                            currentPos.Y = ety[i].Y;
                            startPos.X = ety[i].X;
                            startPos.Y = ety[i].Y;
                            i++;
                            break;

                        case EN_PointType.LINETO:
                            ExtractPolyDrawLines(ety, ref i, polyLine, currentPos);
                            break;
                        case EN_PointType.OFFCURVE_QSPLINETO:
                            ExtractPolyDrawBezier(ety, ref i, polyLine, currentPos);
                            break;
                        default:
                            i++;
                            break;
                    }
                }
                if (polyLine != null) {
                    polyList.Add(polyLine);
                }
                
            }
            return polyList;
        }
        /// <summary>
        /// Builds the polydraw contours, then splits each into lines and arcs. A closing segment is
        /// added only when a contour's flag equals EN_PolyLineFlag.CLOSED.
        /// </summary>
        private void PolyDrawToBasicTypes(LORDERIAPolyDraw ety, ArrayList list) {
            ArrayList polyDrawList = ConevrtPolyDrawToPolyLines(ety);
            if (polyDrawList != null) {
                foreach (LORDERIAPolyLine polyLine in polyDrawList)
                {
                    PolyLineToBasicTypes(polyLine, list);
                }
            }
        }
        #region Extract ployDraw details
        /// <summary>
        /// Reads a run of quadratic curve points from index k. While the next point is still
        /// off-curve, the implied on-curve point is the midpoint of two neighbouring off-curve
        /// points. Each (current, control, midpoint) triple becomes a cubic through
        /// MakeBezierFromQBSpline and is sampled. The last off-curve point pairs with the following
        /// ONCURVE point, and k ends past both. For [off P1, off P2, on P3] the segments are
        /// current→P1→mid(P1,P2), then →P2→P3. The run must end with an on-curve point.
        /// </summary>
        private void ExtractPolyDrawBezier(LORDERIAPolyDraw polyEty, ref int k, LORDERIAPolyLine polyLine, LORDERIAPointEx currentPos) {
            LORDERIAPointEx[] cPoints = new LORDERIAPointEx[3];
            LORDERIAPointEx[] pPoints = new LORDERIAPointEx[4];
            //form the bezier start to end
            while (((LORDERIAPointEx)polyEty.PointList[k + 1]).PointType != EN_PointType.ONCURVE_QSPLINETO) {
                cPoints[0] = (LORDERIAPointEx)currentPos.Clone();
                cPoints[1] = (LORDERIAPointEx)polyEty.PointList[k];

                cPoints[2] = new LORDERIAPointEx();
                cPoints[2].X = (((LORDERIAPointEx)polyEty.PointList[k]).X + ((LORDERIAPointEx)polyEty.PointList[k + 1]).X) / 2;
                cPoints[2].Y = (((LORDERIAPointEx)polyEty.PointList[k]).Y + ((LORDERIAPointEx)polyEty.PointList[k + 1]).Y) / 2;

                LORDERIAUtility.MakeBezierFromQBSpline(cPoints, pPoints);
                LORDERIAEntity bez = new LORDERIADeg3Bezier(pPoints);

                //Call the bezier procedure to get the vertices for the path
                Deg3BezierToBasicTypes((LORDERIADeg3Bezier)bez, polyLine);
                
                // The next segment starts at the last sampled vertex, not at the computed
                // midpoint.
                currentPos.X = polyLine[polyLine.VerticesNo - 1].Vertex.X;
                currentPos.Y = polyLine[polyLine.VerticesNo - 1].Vertex.Y;
                k++;
            }


            cPoints[0] = (LORDERIAPointEx)currentPos.Clone();
            cPoints[1] = (LORDERIAPointEx)polyEty.PointList[k++];
            cPoints[2] = (LORDERIAPointEx)polyEty.PointList[k++];

            LORDERIAUtility.MakeBezierFromQBSpline(cPoints, pPoints);
            LORDERIAEntity end = new LORDERIADeg3Bezier(pPoints);
            Deg3BezierToBasicTypes((LORDERIADeg3Bezier)end, polyLine);
            currentPos.X = polyLine[polyLine.VerticesNo - 1].Vertex.X;
            currentPos.Y = polyLine[polyLine.VerticesNo - 1].Vertex.Y;

        }
        /// <summary>
        /// One straight step: appends the point at k, moves the pen there and advances k by one.
        /// </summary>
        private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, LORDERIAPolyLine polyLine, LORDERIAPointEx currentPos) {
            LORDERIAVertex vertex = new LORDERIAVertex();
            vertex.Vertex.X = currentPos.X = polyEty[k].X;
            vertex.Vertex.Y = currentPos.Y = polyEty[k].Y;

            polyLine.AddVertex(ref vertex);
            k++;
        }
        #endregion Extract ployDraw details
        /// <summary>
        /// Samples a cubic Bezier into polyLine. When both handles sit on their endpoints, the
        /// curve is a straight segment, so only the start and end are added. Otherwise t runs 0.1,
        /// 0.2 … in ten steps, and the last lands just under 1 because of summed 0.1 steps. t = 0
        /// is skipped, since the start point is the end of the previous piece.
        /// </summary>
        private void Deg3BezierToBasicTypes(LORDERIADeg3Bezier entity, LORDERIAPolyLine polyLine) {
            LORDERIAPointEx[] bezier = entity.ControlPoints;

            double totLength = 0.0;
            for (int i = 0; i < 3; i++)
                totLength += Math.Sqrt((bezier[i].X - bezier[i + 1].X) *
                                        (bezier[i].X - bezier[i + 1].X) + (bezier[i].Y - bezier[i + 1].Y) *
                                        (bezier[i].Y - bezier[i + 1].Y));

            double dt = 0.1;
            LORDERIAVertex v1 = null, v2 = null;
            if (bezier[0].X == bezier[1].X && bezier[0].Y == bezier[1].Y &&
                bezier[2].X == bezier[3].X && bezier[2].Y == bezier[3].Y) {
                v1 = new LORDERIAVertex();
                v2 = new LORDERIAVertex();
                v1.Vertex.X = bezier[0].X;
                v1.Vertex.Y = bezier[0].Y;
                v2.Vertex.X = bezier[3].X;
                v2.Vertex.Y = bezier[3].Y;
                polyLine.AddVertex(ref v1);
                polyLine.AddVertex(ref v2);
            }
            else {
                for (double t = dt; t <= 1; t += dt) {
                    v1 = new LORDERIAVertex();
                    v1.Vertex = LORDERIAUtility.BezierCurveFunc(bezier, t, 3);
                    polyLine.AddVertex(ref v1);
                }
            }
        }
        /// <summary>
        /// Explodes the lightweight polyline and copies the resulting pieces into list.
        /// </summary>
        private void LWPolyLineToBasicTypes(ETLLWPolyLine lwPLine, ArrayList list) {
            lwPLine.Explode();
            foreach (LORDERIAEntity ent in lwPLine.EntityList) {
                list.Add(ent);
            }
        }
        /// <summary>
        /// Splits a polyline into one entity per vertex pair. A zero bulge gives a line; otherwise
        /// CreateArc builds an arc from the first vertex's bulge. An empty polyline adds nothing,
        /// and an open single-vertex one adds nothing either. The last-to-first segment is added
        /// only for the CLOSED flag.
        /// </summary>
        private void PolyLineToBasicTypes(LORDERIAPolyLine pLine, ArrayList list) {

            if (pLine.VerticesAray.Count == 0)
                return;
            for (int i = 0; i < pLine.VerticesNo - 1; i++) {
                if (pLine[i].Vertex.Buldge == 0)
                    list.Add(new LORDERIALine { StartPoint = { X = pLine[i].Vertex.X, Y = pLine[i].Vertex.Y }, EndPoint = { X = pLine[i + 1].Vertex.X, Y = pLine[i + 1].Vertex.Y } });
                else
                    list.Add(CreateArc(pLine[i].Vertex, pLine[i + 1].Vertex));
            }

            if (pLine.Flag == (int)EN_PolyLineFlag.CLOSED) {
                if (pLine[pLine.VerticesNo - 1].Vertex.Buldge == 0)
                    list.Add(new LORDERIALine {
                        StartPoint = { X = pLine[pLine.VerticesNo - 1].Vertex.X, Y = pLine[pLine.VerticesNo - 1].Vertex.Y },
                        EndPoint = { X = pLine[0].Vertex.X, Y = pLine[0].Vertex.Y }
                    });
                else
                    list.Add(CreateArc(pLine[pLine.VerticesNo - 1].Vertex, pLine[0].Vertex));
            }
        }
        /// <summary>
        /// Create an arc by specified vertex
        /// </summary>
        /// <param name="thisPoint">the start point</param>
        /// <param name="nextPoint">the end point</param>
        public LORDERIAArc CreateArc(LORDERIAPointEx thisPoint, LORDERIAPointEx nextPoint) {
            // Builds the arc between two vertices from the bulge on thisPoint. The sagitta is h =
            // |bulge|·l/2 for a chord of length l, and the radius follows from r = (h² +
            // (l/2)²)/(2h). A chord of 2 with bulge 1 gives h = 1 and r = 1, a semicircle. Angles
            // are folded into [0, 2π), and the arc runs counter-clockwise from StartParam to
            // EndParam, as IntersectsArc reads it.
            LORDERIAArc arc = new LORDERIAArc();
            double x1 = thisPoint.X;
            double y1 = thisPoint.Y;
            double x2 = nextPoint.X;
            double y2 = nextPoint.Y;

            // A vertical chord gives an infinite slope and takes the first branch. Two coincident
            // points give NaN, which is not infinite, so they take the general branch.
            double slope = (y2 - y1) / (x2 - x1);
            double l = Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));
            double h = Math.Abs(thisPoint.Buldge * l / 2);
            arc.Radius = (h * h + (l / 2) * (l / 2)) / (2 * h);

            // Vertical chord: the centre lies on the horizontal through the chord midpoint, offset
            // by delta = r − h. For (0,1)→(0,−1) with bulge 1, delta = 0, the centre is (0,0), and
            // the angles are π/2 to 3π/2, passing through π on the left. For a negative bulge the
            // start and end angles are swapped, so the counter-clockwise arc from the end vertex
            // traces the same curve.
            if (Double.IsInfinity(slope)) {
                double delta = arc.Radius - h;
                double angle1 = Math.Atan2(y1 - (y1 + y2) / 2, (x1 - (x1 + x2) / 2) - delta);
                double angle2 = Math.Atan2(y2 - (y1 + y2) / 2, (x2 - (x1 + x2) / 2) - delta);

                arc.CenterPoint.Y = (y1 + y2) / 2;
                if (thisPoint.Buldge > 0) {                    
                    if (y1 > y2) {
                        arc.CenterPoint.X = (x1 + x2) / 2 + delta;
                        arc.StartParam = (angle1 + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (angle2 + 2 * Math.PI) % (2 * Math.PI);
                    }
                    else {
                        arc.CenterPoint.X = (x1 + x2) / 2 - delta;
                        arc.StartParam = (Math.Atan2(y1 - (y1 + y2) / 2, (x1 - (x1 + x2) / 2) + delta) + 2 * Math.PI) % (2 * Math.PI);

                        arc.EndParam = (Math.Atan2(y2 - (y1 + y2) / 2, (x2 - (x1 + x2) / 2) + delta) + 2 * Math.PI) % (2 * Math.PI);
                    }
                }
                else {
                    if (y1 < y2) {
                        arc.CenterPoint.X = (x1 + x2) / 2 + delta;
                        arc.StartParam = (angle2 + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (angle1 + 2 * Math.PI) % (2 * Math.PI);
                    }
                    else {
                        arc.CenterPoint.X = (x1 + x2) / 2 - delta;
                        arc.StartParam = (Math.Atan2(y2 - (y1 + y2) / 2, (x2 - (x1 + x2) / 2) + delta) + 2 * Math.PI) % (2 * Math.PI);

                        arc.EndParam = (Math.Atan2(y1 - (y1 + y2) / 2, (x1 - (x1 + x2) / 2) + delta) + 2 * Math.PI) % (2 * Math.PI);
                    }
                }
            }
            else {

                // The centre lies on the perpendicular bisector at distance r − h from the
                // midpoint. The unit normal to slope m is (m, −1)/√(1+m²), giving the two
                // candidates mid ± (m·delta, −delta). angle1 and angle2 are measured from the
                // first candidate, and comparing their sizes picks the side. For (−1,0)→(1,0) with
                // bulge 1, angle1 = π and angle2 = 0, so the else branch stores π to 0, wrapping
                // through 3π/2, the lower half.
                double delta = (arc.Radius - h) / Math.Sqrt(1 + slope * slope);
                double angle1 = Math.Atan2(y1 - ((y1 + y2) / 2 - delta), (x1 - (x1 + x2) / 2) - (slope * delta));
                double angle2 = Math.Atan2(y2 - ((y1 + y2) / 2 - delta), (x2 - (x1 + x2) / 2) - (slope * delta));
                if (thisPoint.Buldge > 0) {
                    if (Math.Abs(angle1) <= Math.Abs(angle2)) {
                        arc.CenterPoint.X = (x1 + x2) / 2 + slope * delta;
                        arc.CenterPoint.Y = (y1 + y2) / 2 - delta;
                        arc.StartParam = (angle1 + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (angle2 + 2 * Math.PI) % (2 * Math.PI);
                    }

                    else {
                        arc.CenterPoint.X = (x1 + x2) / 2 - slope * delta;
                        arc.CenterPoint.Y = (y1 + y2) / 2 + delta;
                        arc.StartParam = (Math.Atan2(y1 - ((y1 + y2) / 2 + delta), (x1 - (x1 + x2) / 2) + slope * delta) + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (Math.Atan2(y2 - ((y1 + y2) / 2 + delta), (x2 - (x1 + x2) / 2) + slope * delta) + 2 * Math.PI) % (2 * Math.PI);
                    }
                }
                else {
                    if (Math.Abs(angle1) >= Math.Abs(angle2)) {
                        arc.CenterPoint.X = (x1 + x2) / 2 + slope * delta;
                        arc.CenterPoint.Y = (y1 + y2) / 2 - delta;
                        arc.StartParam = (angle2 + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (angle1 + 2 * Math.PI) % (2 * Math.PI);
                    }

                    else {
                        arc.CenterPoint.X = (x1 + x2) / 2 - slope * delta;
                        arc.CenterPoint.Y = (y1 + y2) / 2 + delta;
                        arc.StartParam = (Math.Atan2(y2 - ((y1 + y2) / 2 + delta), (x2 - (x1 + x2) / 2) + slope * delta) + 2 * Math.PI) % (2 * Math.PI);
                        arc.EndParam = (Math.Atan2(y1 - ((y1 + y2) / 2 + delta), (x1 - (x1 + x2) / 2) + slope * delta) + 2 * Math.PI) % (2 * Math.PI);
                    }
                }
            }
            return arc;
        }
        #endregion Convert to Basic Types
        #region Process Pattern
        /// <summary>
        /// Offsets every polyline once, by 0.1, since the inner loop runs only for j = 1. A list
        /// result is appended piece by piece and a single polyline directly; any other result adds
        /// nothing. The output goes straight into filledEtys, and the method returns that shared
        /// list.
        /// </summary>
        private ArrayList ProcessPatternOffset(ArrayList polyList) {

            for (int i = 0; i < polyList.Count; i++) {
                LORDERIAPolyLine polyTemp = (LORDERIAPolyLine)polyList[i];
                for (int j = 1; j < 2; j++) {
                    object tempPolyEntity;
                    polyTemp.Offset(0.1 * j, out tempPolyEntity);
                    if (tempPolyEntity is ArrayList) {
                        filledEtys.AddRange((ArrayList)tempPolyEntity);
                    }
                    else if (tempPolyEntity is LORDERIAPolyLine) {
                        filledEtys.Add(tempPolyEntity);
                    }
                }
            }
            return filledEtys;
        }
        /// <summary>
        /// Dispatches one pattern. LINE scans basicEleList. HELIX adds nothing. OFFSET ignores
        /// basicEleList and rebuilds polylines from the original entityList, so a safety-margin
        /// offset made by FillAll does not reach it. LOGO calls ProcessPatternLogo with no
        /// arguments.
        /// </summary>
        private void ProcessPattern(HatchPattern pt, ArrayList basicEleList) {
            switch (pt.HatchingPattern) {
                case EN_HatchPattern.LINE:
                    ProcessPatternLine((HatchPatternLine)pt, basicEleList);
                    break;
                case EN_HatchPattern.HELIX:
                    break;
                case EN_HatchPattern.OFFSET:
                    //Process offset pattern on the whole outlines, as the safety margin does;
                    //the basic list holds only their lines and arcs
                    ArrayList polyList = new ArrayList();
                    ConvertToPolyLines(entityList, polyList);
                    ProcessPatternOffset(polyList);
                    break;
                case EN_HatchPattern.LOGO:
                    //Process Logo pattern.
                    ProcessPatternLogo();
                    break;
            }
        }
        /// <summary>
        /// Turns every entity by the negated pattern angle so the hatch lines become horizontal. It
        /// then sweeps scan lines from below yMin upward by spacing and turns the entities back at
        /// the end. Spacing is the length of the (OffsetX, OffsetY) vector. The turning happens in
        /// place, so the final loop must run for later patterns and callers to see the boundaries
        /// where they were. basicEleList must not be empty.
        /// </summary>
        private void ProcessPatternLine(HatchPatternLine pt, ArrayList basicEleList) {
            double angle = pt.Angle * Math.PI / 180;
            double spacing = Math.Sqrt(pt.OffsetX * pt.OffsetX + pt.OffsetY * pt.OffsetY);
            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity ety = (LORDERIAEntity)basicEleList[i];
                ety.SetNewAngle(-angle * 180 / Math.PI);
            }

            double yMin = HatchUtil.getYMin((LORDERIAEntity)basicEleList[0]);
            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity ety = (LORDERIAEntity)basicEleList[i];
                yMin = Math.Min(HatchUtil.getYMin(ety), yMin);
            }

            double yMax = HatchUtil.getYMax((LORDERIAEntity)basicEleList[0]);
            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity ety = (LORDERIAEntity)basicEleList[i];
                yMax = Math.Max(HatchUtil.getYMax(ety), yMax);
            }

            // The term −BaseX·sin + BaseY·cos is the base point's y after a turn by −angle;
            // subtracting it lines scans up on base y + k·spacing. The loop adds spacing before
            // each scan and stops after the first scan at or above yMax. With spacing 2, yMin 3,
            // yMax 7 and base (0,0), y starts at 0 and scans run at 2, 4, 6 and 8.
            double y = -Math.Abs(spacing) - ((yMin + (pt.BaseX * Math.Sin(angle) - pt.BaseY * Math.Cos(angle))) % spacing) + yMin;
            while (y < yMax) {
                y += Math.Abs(spacing);
                Scan(y, angle, spacing, pt, basicEleList);
            }

            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity ety = (LORDERIAEntity)basicEleList[i];
                ety.SetNewAngle(angle * 180 / Math.PI);
            }
        }
        /// <summary>
        /// Cuts one horizontal line at height y and adds its filled spans to filledEtys. Sorted
        /// crossings are taken in pairs, even-odd style. Each piece is built in the turned frame,
        /// then turned back by +angle. mugn is the length of one full dash cycle, and offsetHatch
        /// and bcOffset shift where the cycle starts on this line.
        /// </summary>
        private void Scan(double y, double angle, double spacing, HatchPatternLine pt, ArrayList basicEleList) {
            ArrayList cutPoints = new ArrayList();

            //intersect whole entities with the Y-axis.
            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity entity = (LORDERIAEntity)basicEleList[i];
                Intersects(y, ref cutPoints, entity);
            }

            if (cutPoints.Count > 1) {
                cutPoints.Sort();
                int con = 0;
                //To calculate the hatching line length
                double mugn = 0;
                for (int d = 0; d < pt.Dashes.Length; d++) mugn += Math.Abs(pt.Dashes[d]);

                // The along-line part of the offset vector, times the line index y/spacing, moves
                // each line's dash phase, folded into one cycle.
                double offsetHatch = ((pt.OffsetX * Math.Cos(angle) + pt.OffsetY * Math.Sin(angle)) * (y / spacing)) % mugn;

                // The base point's turned y, folded into one cycle; after Math.Abs both shifts lie
                // in [0, mugn).
                double bcOffset = (-pt.BaseX * Math.Sin(angle) + pt.BaseY * Math.Cos(angle)) % mugn;
                bcOffset = Math.Abs(bcOffset);
                offsetHatch = Math.Abs(offsetHatch);
                bcOffset = Math.Abs(bcOffset);
                //Scan line in each adjacent intersecting points.
                int i = 0;
                pt.InitilizeDashIndex();

                // Pairs are split between this loop and the second one below, which matters only
                // when the crossing count is odd. Six crossings give pairs (0,1), then (2,3) and
                // (4,5). Three give (0,1) and (1,2). Five give (0,1) and (3,4), skipping crossing
                // 2. Seven give (0,1), (2,3), (3,4) and (5,6).
                for (; i < (cutPoints.Count - 1) / 2; i += 2) {
                    if (pt.NoOfDashes > 0) {
                        double dashLength = pt.NextDash;
                        bool cont = true;
                        double temp = (double)cutPoints[i];
                        // Dash walking starts at the cycle boundary at or below the left crossing,
                        // moved back two cycles plus the phase shifts. This puts it before the
                        // span, so the first dashes can be clipped or skipped.
                        double start1 = temp - (temp % mugn) + (offsetHatch) + (bcOffset) - 2 * mugn;
                        while (cont) {
                            #region First
                            // A positive entry is drawn. It is skipped when it ends before the
                            // left crossing, clipped to start there when it straddles it, and
                            // emitted whole inside the span. When it reaches past the right
                            // crossing it is clipped and the walk ends. A negative entry is a gap:
                            // start1 moves forward by its size, and the walk ends once the gap
                            // passes the right crossing.
                            if (dashLength > 0) {
                                if (start1 <= (double)cutPoints[i]) {
                                    if (start1 + dashLength - (double)cutPoints[i] <= 0)
                                        start1 += +dashLength;
                                    else if (start1 + dashLength - (double)cutPoints[i + 1] <= 0) {
                                        LORDERIALine segment = new LORDERIALine();
                                        segment.StartPoint.X = (double)cutPoints[i];
                                        segment.EndPoint.X = start1 + dashLength;
                                        start1 = segment.EndPoint.X;
                                        segment.StartPoint.Y = y;
                                        segment.EndPoint.Y = y;
                                        segment.SetNewAngle(angle * 180 / Math.PI);
                                        filledEtys.Add(segment);
                                    }
                                    else {
                                        LORDERIALine segment = new LORDERIALine();
                                        segment.StartPoint.X = (double)cutPoints[i];
                                        segment.EndPoint.X = (double)cutPoints[i + 1];
                                        cont = false;
                                        start1 += +dashLength;
                                        segment.StartPoint.Y = y;
                                        segment.EndPoint.Y = y;
                                        segment.SetNewAngle(angle * 180 / Math.PI);
                                        filledEtys.Add(segment);
                                    }
                                }
                                else {
                                    if (start1 > (double)cutPoints[i + 1]) {
                                        con--;
                                        if (con <= 0) {
                                            con = pt.NoOfDashes - 1;
                                        }
                                        start1 -= Math.Abs(pt.PreviousDash);
                                    }
                                    else {
                                        if (start1 + dashLength - (double)cutPoints[i + 1] <= 0) {
                                            LORDERIALine segment;
                                            segment = new LORDERIALine();
                                            segment.StartPoint.X = start1;
                                            start1 = start1 + dashLength;
                                            segment.EndPoint.X = start1;
                                            segment.StartPoint.Y = y;
                                            segment.EndPoint.Y = y;
                                            segment.SetNewAngle(angle * 180 / Math.PI);
                                            filledEtys.Add(segment);
                                        }
                                        else {
                                            LORDERIALine segment = new LORDERIALine();
                                            segment.StartPoint.X = start1;
                                            start1 += dashLength;
                                            segment.EndPoint.X = (double)cutPoints[i + 1];
                                            cont = false;
                                            segment.StartPoint.Y = y;
                                            segment.EndPoint.Y = y;
                                            segment.SetNewAngle(angle * 180 / Math.PI);
                                            filledEtys.Add(segment);
                                        }
                                    }
                                }
                                // When start1 has run past the right crossing, the dash index
                                // steps back one entry and start1 is pulled back by that entry's
                                // length.
                                if (start1 > (double)cutPoints[i + 1]) {
                                    con--;
                                    if (con <= 0) {
                                        con = pt.NoOfDashes - 1;
                                    }
                                    start1 -= Math.Abs(pt.Dashes[con]);
                                }
                            } else {
                                if (start1 - pt.Dashes[con] - (double)cutPoints[i + 1] >= 0) {
                                    cont = false;
                                }
                                start1 -= pt.Dashes[con];
                            }
                            #endregion First
                            con++;
                            if (con >= pt.NoOfDashes)
                                con = 0;
                            dashLength = pt.Dashes[con];
                        }
                    }
                    else {
                        LORDERIALine segment;
                        segment = new LORDERIALine();
                        segment.StartPoint.X = (double)cutPoints[i];
                        segment.EndPoint.X = (double)cutPoints[i + 1];
                        segment.StartPoint.Y = y;
                        segment.EndPoint.Y = y;
                        segment.SetNewAngle(angle * 180 / Math.PI);
                        filledEtys.Add(segment);
                    }
                }

                // Odd counts: moves i so the second loop takes the pairing listed above the first
                // loop.
                if (cutPoints.Count % 2 == 1) {
                    if (i == (cutPoints.Count + 1) / 2)
                        i--;
                    else
                        i++;
                }

                for (; i < cutPoints.Count; i += 2) {

                    if (pt.NoOfDashes > 0) {

                        double temp = (double)cutPoints[i];
                        // Same walk as above, but it starts only one cycle back and reads
                        // Dashes[inc] from index 0. With two dashes [2, −1] and crossings 4 and
                        // 8.5, start = 4 − 1 − 3 = 0. The first dash is skipped, giving 2, and the
                        // gap gives 3. Then 4–5 is clipped at the left, the gap moves to 6, and
                        // 6–8 is whole. The gap then passes 8.5 and the walk ends.
                        double start = temp - temp % mugn + (offsetHatch) + (bcOffset) - mugn;

                        bool cont = true;
                        int inc = 0;
                        while (cont) {
                            #region Second
                            if (pt.Dashes[inc] > 0) {
                                if (start <= (double)cutPoints[i]) {
                                    if (start + pt.Dashes[inc] - (double)cutPoints[i] <= 0)
                                        start += +pt.Dashes[inc];
                                    else if (start + pt.Dashes[inc] - (double)cutPoints[i + 1] <= 0) {
                                        LORDERIALine segment;
                                        segment = new LORDERIALine();
                                        segment.StartPoint.X = (double)cutPoints[i];
                                        segment.EndPoint.X = start + pt.Dashes[inc];
                                        start = segment.EndPoint.X;
                                        segment.StartPoint.Y = y;
                                        segment.EndPoint.Y = y;
                                        segment.SetNewAngle(angle * 180 / Math.PI);
                                        filledEtys.Add(segment);

                                    }
                                    else {
                                        LORDERIALine segment;
                                        segment = new LORDERIALine();
                                        segment.StartPoint.X = (double)cutPoints[i];
                                        segment.EndPoint.X = (double)cutPoints[i + 1];
                                        cont = false;
                                        start = start + pt.Dashes[inc];
                                        segment.StartPoint.Y = y;
                                        segment.EndPoint.Y = y;
                                        segment.SetNewAngle(angle * 180 / Math.PI);
                                        filledEtys.Add(segment);
                                    }
                                }
                                else {
                                    // Started beyond the right crossing: the index steps back
                                    // twice and start moves back by one entry, re-entering the
                                    // cycle earlier.
                                    if (start > (double)cutPoints[i + 1]) {
                                        inc--;
                                        if (inc <= 0) {
                                            inc = pt.NoOfDashes - 1;
                                        }
                                        start -= Math.Abs(pt.Dashes[inc]);
                                        inc--;
                                        if (inc <= 0) {
                                            inc = pt.NoOfDashes - 1;
                                        }
                                    }
                                    else {
                                        if (start + pt.Dashes[inc] - (double)cutPoints[i + 1] <= 0) {
                                            LORDERIALine segment;
                                            segment = new LORDERIALine();
                                            segment.StartPoint.X = start;
                                            start = start + pt.Dashes[inc];
                                            segment.EndPoint.X = start;
                                            segment.StartPoint.Y = y;
                                            segment.EndPoint.Y = y;
                                            segment.SetNewAngle(angle * 180 / Math.PI);
                                            filledEtys.Add(segment);
                                        }
                                        else {
                                            LORDERIALine segment = new LORDERIALine();
                                            segment.StartPoint.X = start;
                                            start += pt.Dashes[inc];
                                            segment.EndPoint.X = (double)cutPoints[i + 1];
                                            cont = false;
                                            segment.StartPoint.Y = y;
                                            segment.EndPoint.Y = y;
                                            segment.SetNewAngle(angle * 180 / Math.PI);
                                            filledEtys.Add(segment);
                                        }
                                    }
                                }
                                if (start > (double)cutPoints[i + 1]) {
                                    inc--;
                                    if (inc <= 0) {
                                        inc = pt.NoOfDashes - 1;
                                    }
                                    start -= Math.Abs(pt.Dashes[inc]);
                                }
                            }
                            else {
                                if (start - pt.Dashes[inc] - (double)cutPoints[i + 1] > 0) {
                                    cont = false;
                                }
                                start -= pt.Dashes[inc];
                            }
                            #endregion Second
                            inc++;
                            if (inc >= pt.NoOfDashes)
                                inc = 0;

                        }
                    }
                    else {
                        // Solid fill: the whole span is one segment.
                        LORDERIALine temp;
                        temp = new LORDERIALine();
                        temp.StartPoint.X = (double)cutPoints[i];
                        temp.EndPoint.X = (double)cutPoints[i + 1];
                        temp.StartPoint.Y = y;
                        temp.EndPoint.Y = y;
                        temp.SetNewAngle(angle * 180 / Math.PI);
                        filledEtys.Add(temp);
                    }
                }
            }
        }
        /// <summary>
        /// Tests a point by the same scan as Scan, at the point's own turned height, so the answer
        /// matches the drawn line fill. The point and the entities are turned by −angle and back
        /// again before returning. An empty list gives false, and so does a point whose turned y is
        /// at or outside yMin or yMax. x is tested against the same pairs Scan fills, ends
        /// included.
        /// </summary>
        private bool IsInsidePatternLineHatch(HatchPatternLine pat, LORDERIAPointEx pt, ArrayList basicEleList) {
            if (basicEleList.Count == 0) return false;
         
            bool inside = false;
            double angle = pat.Angle * Math.PI / 180;
            pt.SetNewAngle(-angle * 180 / Math.PI);
            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity ety = (LORDERIAEntity)basicEleList[i];
                ety.SetNewAngle(-angle * 180 / Math.PI);
            }

            double yMin = HatchUtil.getYMin((LORDERIAEntity)basicEleList[0]);
            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity ety = (LORDERIAEntity)basicEleList[i];
                yMin = Math.Min(HatchUtil.getYMin(ety), yMin);
            }

            double yMax = HatchUtil.getYMax((LORDERIAEntity)basicEleList[0]);
            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity ety = (LORDERIAEntity)basicEleList[i];
                yMax = Math.Max(HatchUtil.getYMax(ety), yMax);
            }

            double y = pt.Y;
            if (y < yMax && y > yMin) {
                ArrayList cutPoints = new ArrayList();

                //intersect whole entities with the Y-axis.
                for (int i = 0; i < basicEleList.Count; i++) {
                    LORDERIAEntity entity = (LORDERIAEntity)basicEleList[i];
                    Intersects(y, ref cutPoints, entity);
                }
                if (cutPoints.Count > 1) {
                    cutPoints.Sort();
                    int i = 0;
                    for (; i < (cutPoints.Count - 1) / 2; i += 2) {
                        inside = (double)cutPoints[i] <= pt.X && pt.X <= (double)cutPoints[i + 1];
                        if (inside) {
                            break;
                        }
                    }
                    if (cutPoints.Count % 2 == 1) {
                        if (i == (cutPoints.Count + 1) / 2)
                            i--;
                        else
                            i++;
                    }
                    if (!inside) {
                        for (; i < cutPoints.Count; i += 2) {
                            inside = (double)cutPoints[i] <= pt.X && pt.X <= (double)cutPoints[i + 1];
                            if (inside) {
                                break;
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < basicEleList.Count; i++) {
                LORDERIAEntity ety = (LORDERIAEntity)basicEleList[i];
                ety.SetNewAngle(angle * 180 / Math.PI);
            }
            pt.SetNewAngle(angle * 180 / Math.PI);
            return inside;
        }
        #endregion Process Pattern
        /// <summary>
        /// Returns the offset polylines from the latest safety-margin pass as the held list itself,
        /// not a copy.
        /// </summary>
        public ArrayList TempOffset()
        {
            return tempList;
        }
        #endregion Helper Functions
        #region Public Functions
        /// <summary>
        /// A null entity or pattern list, or an empty entity list, returns filledEtys without
        /// clearing it, so the previous output stays. When the pattern list is cross-free, the list
        /// is cleared and nothing is generated. Every pattern appends to the same list, so several
        /// patterns overlay.
        /// </summary>
        public ArrayList FillAll() {
            if (entityList != null && patList != null) {
                if (entityList.Count == 0)
                    return filledEtys;
                filledEtys.Clear();
                if (!patList.IsCrossFree)
                {
                    
                    foreach (HatchPattern pat in patList.PatternList)
                    {
                        if (pat.SafetyMargin == 0)
                        {
                            // Converted again for each pattern. The pieces are the caller's own
                            // line, arc and curve objects, which ProcessPatternLine turns and
                            // restores in place.
                            ArrayList basicEleList = ConvertToBasicTypes(entityList);
                            if (basicEleList.Count == 0)
                                continue;
                            ProcessPattern(pat, basicEleList);
                        }
                        else
                        {
                            // Safety margin: INWARD turns the margin negative, and any other
                            // direction uses it as given. The boundaries are sampled into
                            // polylines and each one is offset, accepting a list or a single
                            // polyline as the result. The outcome is kept in tempList for
                            // TempOffset, then split into lines and arcs for the pattern.
                            ArrayList polyList = new ArrayList();
                            ArrayList tempOffsetList = new ArrayList();
                            double offset;
                            if (pat.BorderGapDirection == EN_BorderGapDirection.INWARD)
                                offset = -pat.SafetyMargin;
                            else
                                offset = pat.SafetyMargin;
                            ConvertToPolyLines(entityList, polyList);
                            foreach (LORDERIAPolyLine line in polyList)
                            {
                                object result;
                                line.Offset(offset, out result);
                                if (result is ArrayList) {
                                    tempOffsetList.AddRange((ArrayList)result);
                                }
                                else if (result is LORDERIAPolyLine) {
                                    tempOffsetList.Add(result);
                                }
                            }
                            tempList = tempOffsetList;
                            ArrayList basicEleList = ConvertToBasicTypes(tempOffsetList);
                            if (basicEleList.Count == 0)
                                continue;

                            ProcessPattern(pat, basicEleList);

                        }
                    }

                }
            }
            return filledEtys;
        }
        /// <summary>
        /// Only LINE patterns are checked. Each overwrites inside, so the last LINE pattern
        /// decides, and with none the result is false. The test uses the raw boundaries, with no
        /// safety-margin offset.
        /// </summary>
        public bool IsInsideHatch(LORDERIAPointEx pt) {
            bool inside = false;
            if (entityList != null && patList != null) {
                ArrayList basicEleList = ConvertToBasicTypes(entityList);
                foreach (HatchPattern pat in patList.PatternList) {
                    switch (pat.HatchingPattern) {

                        case EN_HatchPattern.LINE:
                            inside = IsInsidePatternLineHatch((HatchPatternLine)pat, pt, basicEleList);

                            break;
                    }
                }
            }
            return inside;
        }
        #endregion Public Functions
        #region Intersection Functions
        /// <summary>
        /// Appends to x the crossing x-values of line y with one entity. ELLIPSE, and any kind not
        /// listed, adds nothing.
        /// </summary>
        private void Intersects(double y, ref ArrayList x, LORDERIAEntity ety) {
            switch (ety.EntityType) {
                case EN_EntityType.LINE:
                    IntersectsLine(y, ref x, ety);
                    break;
                case EN_EntityType.CIRCLE:
                    IntersectsCircle(y, ref x, ety);
                    break;
                case EN_EntityType.ARC:
                    IntersectsArc(y, ref x, ety);
                    break;
                case EN_EntityType.ELLIPSE:
                    break;
                case EN_EntityType.ELLIPTICALARC:
                    IntersectsEllipse(y, ref x, ety);
                    break;
                case EN_EntityType.SPLINE:
                    IntersectsSpline(y, ref x, ety);
                    break;
                case EN_EntityType.DEG3BEZIER:
                    IntersectsDeg3Bezier(y, ref x, ety);
                    break;
            }
        }
        /// <summary>
        /// Adds a crossing when y lies between the endpoint ys, ends included. A scan through a
        /// vertex shared by two edges therefore reports it from both. A horizontal edge on the line
        /// divides 0 by 0, and the NaN fails the range test, so that edge adds nothing.
        /// </summary>
        private void IntersectsLine(double y, ref ArrayList x, LORDERIAEntity entity) {
            LORDERIALine line = (LORDERIALine)entity;
            if ((y - line.StartPoint.Y) * (y - line.EndPoint.Y) <= 0) {
                double diffY = line.EndPoint.Y - line.StartPoint.Y;
                double diffX = line.EndPoint.X - line.StartPoint.X;

                double cX = (y - line.StartPoint.Y) * diffX / diffY + line.StartPoint.X;
                if ((cX - line.StartPoint.X) * (cX - line.EndPoint.X) <= 0) {
                    x.Add(cX);
                }
            }
        }
        /// <summary>
        /// Solves y(θ) = y for the elliptical arc. With c = |EndMajorPoint|, major direction t and
        /// ratio r, y − cy = A·cos(θ − dTheta), where A = c·√(1 − (1 − r²)cos²t) and dTheta =
        /// atan2(r·cos t, sin t). So θ = dTheta ± acos((y − cy)/A). A line outside the ellipse
        /// makes acos NaN, which fails every range test. An end parameter that folds to 0 is read
        /// as 2π, so an arc from 0 to a full turn is kept.
        /// </summary>
        private void IntersectsEllipse(double y, ref ArrayList x, LORDERIAEntity entity) {
            LORDERIAEllipse ellipse = (LORDERIAEllipse)entity;
            double theta = ellipse.StartParam;
            double endTheta = ellipse.EndParam;
            theta = (theta + 2 * Math.PI) % (2 * Math.PI);
            endTheta = (endTheta + 2 * Math.PI) % (2 * Math.PI);            
            if ((float)(endTheta % (2 * Math.PI)) == 0 || (float)(endTheta % (2 * Math.PI)) == (float)(2 * Math.PI)) {
                endTheta = 2 * Math.PI;
            }
            else
            {
                theta = (theta + 2 * Math.PI) % (2 * Math.PI);
                endTheta = (endTheta + 2 * Math.PI) % (2 * Math.PI);
            }
            
            LORDERIAPointEx pt = ellipse.EndMajorPoint;
            double c = Math.Sqrt(Math.Pow(pt.X, 2) + Math.Pow(pt.Y, 2));
            double t = Math.Atan2(pt.Y, pt.X);
            double dTheta = Math.Atan2(ellipse.RatioMinorMajor * Math.Cos(t), Math.Sin(t));
            double angle = Math.Acos((y - ellipse.CenterPoint.Y) /
                (c * Math.Sqrt(1 - (1 - Math.Pow(ellipse.RatioMinorMajor, 2)) * Math.Pow(Math.Cos(t), 2))));

            double pAngle = dTheta + angle;
            double mAngle = dTheta - angle;

            pAngle = (pAngle + 2 * Math.PI) % (2 * Math.PI);
            mAngle = (mAngle + 2 * Math.PI) % (2 * Math.PI);
            // A start above the end means the arc crosses angle zero, so the accepted range is
            // [theta, 2π) together with [0, endTheta].
            if (theta > endTheta) {
                if (pAngle >= theta || pAngle <= endTheta)
                    x.Add(ellipse.CenterPoint.X + c * Math.Cos(pAngle) * Math.Cos(t)
                                - c * ellipse.RatioMinorMajor * Math.Sin(pAngle) * Math.Sin(t));
                if (mAngle >= theta || mAngle <= endTheta)
                    x.Add(ellipse.CenterPoint.X + c * Math.Cos(mAngle) * Math.Cos(t)
                                - c * ellipse.RatioMinorMajor * Math.Sin(mAngle) * Math.Sin(t));
            }
            else {
                if ((pAngle - theta) * (pAngle - endTheta) <= 0)
                    x.Add(ellipse.CenterPoint.X + c * Math.Cos(pAngle) * Math.Cos(t)
                            - c * ellipse.RatioMinorMajor * Math.Sin(pAngle) * Math.Sin(t));
                if ((mAngle - theta) * (mAngle - endTheta) <= 0)
                    x.Add(ellipse.CenterPoint.X + c * Math.Cos(mAngle) * Math.Cos(t)
                                - c * ellipse.RatioMinorMajor * Math.Sin(mAngle) * Math.Sin(t));
            }


        }
        /// <summary>
        /// Splits the spline into cubic Beziers and cuts each one.
        /// </summary>
        private void IntersectsSpline(double y, ref ArrayList x, LORDERIAEntity entity) {
            LORDERIASpline spline = (LORDERIASpline)entity;
            ArrayList bezierArray = new ArrayList();
            LORDERIAUtility.ExtractBezierFromSpline(spline, bezierArray);
            foreach (LORDERIADeg3Bezier bez in bezierArray) {
                IntersectsDeg3Bezier(y, ref x, bez);
            }
        }
        /// <summary>
        /// Skips Beziers outside the line's height. Otherwise it writes y(t) − y in power form:
        /// (−P0+3P1−3P2+P3)t³ + (3P0−6P1+3P2)t² + 3(P1−P0)t + P0 − y. Rounding the cubic
        /// coefficient to 10 places makes a term that is zero up to rounding noise exactly zero.
        /// </summary>
        private void IntersectsDeg3Bezier(double y, ref ArrayList x, LORDERIAEntity entity) {
            LORDERIADeg3Bezier bez = (LORDERIADeg3Bezier)entity;

            if (y < HatchUtil.getYMin(bez) || y > HatchUtil.getYMax(bez))
                return;

            LORDERIAPointEx[] cp = bez.ControlPoints;

            double[] coef = new double[4];
            coef[0] = Math.Round(-cp[0].Y + 3 * cp[1].Y - 3 * cp[2].Y + cp[3].Y, 10);
            coef[1] = 3 * cp[0].Y - 6 * cp[1].Y + 3 * cp[2].Y;
            coef[2] = -3 * cp[0].Y + 3 * cp[1].Y;
            coef[3] = cp[0].Y - y;
            double[] reals;
            int roots = LORDERIAUtility.GetRoots(coef, out reals, 3);
            for (int i = 0; i < roots; i++) {
                // Accepts roots in (0, 1]. A crossing exactly at the joint of two consecutive
                // segments is reported once, by the earlier segment at t = 1. The x comes from the
                // unrounded root.
                double val = Math.Round(reals[i], 10);
                if (val > 0 && val <= 1)
                    x.Add(LORDERIAUtility.BezierCurveFunc(cp, reals[i], 3).X);
            }
        }
        /// <summary>
        /// An EndParam that is a nonzero whole multiple of 2π becomes 2π, with the start kept.
        /// Otherwise both angles are folded into [0, 2π). Start and end equal within 1E-7 count as
        /// a full circle, and both crossings are taken.
        /// </summary>
        private void IntersectsArc(double y, ref ArrayList x, LORDERIAEntity entity) {
            LORDERIAArc circle = (LORDERIAArc)entity;
            double sTheta = circle.StartParam;
            double eTheta = circle.EndParam;
            if (eTheta != 0 && eTheta % (2 * Math.PI) == 0)
            {
                eTheta = (2 * Math.PI);
            }
            else
            {
                sTheta = (sTheta + 2 * Math.PI) % (2 * Math.PI);
                eTheta = (eTheta + 2 * Math.PI) % (2 * Math.PI);
            }
            
            if ((y - HatchUtil.getYMax(circle)) * (y - HatchUtil.getYMin(circle)) <= 0) {
                // The two angles with sin equal to this ratio are asin and π − asin, each folded
                // into [0, 2π). For y = cy + r/2 these are π/6 and 5π/6, giving x = cx ± r·√3/2.
                // At the top or bottom both angles coincide, and the same x is added twice,
                // keeping the crossing count even.
                double theta = (y - circle.CenterPoint.Y) / circle.Radius;
                double angle1, angle2;
                double asinTheta = Math.Asin(theta);
                if (asinTheta < 0) {
                    angle1 = Math.PI - asinTheta;
                    angle2 = 2 * Math.PI + asinTheta;
                }
                else {
                    angle1 = 2 * Math.PI + asinTheta;
                    angle2 = Math.PI - asinTheta;
                }
                angle1 = (angle1 + 2 * Math.PI) % (2 * Math.PI);
                angle2 = (angle2 + 2 * Math.PI) % (2 * Math.PI);
                if (HatchUtil.DoubleEQ(sTheta, eTheta, 1E-7)) {
                    x.Add(circle.Radius * Math.Cos(angle1) + circle.CenterPoint.X);
                    x.Add(circle.Radius * Math.Cos(angle2) + circle.CenterPoint.X);
                }
                else if (sTheta > eTheta) {
                    if (angle1 >= sTheta || angle1 <= eTheta) {
                        x.Add(circle.Radius * Math.Cos(angle1) + circle.CenterPoint.X);
                    }
                    if (angle2 >= sTheta || angle2 <= eTheta) {
                        x.Add(circle.Radius * Math.Cos(angle2) + circle.CenterPoint.X);
                    }
                }
                else {
                    if ((angle1 - sTheta) * (angle1 - eTheta) <= 0) {
                        x.Add(circle.Radius * Math.Cos(angle1) + circle.CenterPoint.X);
                    }
                    if ((angle2 - sTheta) * (angle2 - eTheta) <= 0) {
                        x.Add(circle.Radius * Math.Cos(angle2) + circle.CenterPoint.X);
                    }
                }
            }
        }
        /// <summary>
        /// Same angle solution as IntersectsArc without a range check. Any line within the circle's
        /// height adds two x-values, a tangent line the same value twice.
        /// </summary>
        private void IntersectsCircle(double y, ref ArrayList x, LORDERIAEntity entity) {
            LORDERIACircle circle = (LORDERIACircle)entity;
            if ((y - HatchUtil.getYMax(circle)) * (y - HatchUtil.getYMin(circle)) <= 0) {
                double theta = (y - circle.CenterPoint.Y) / circle.Radius;
                double sAngle, eAngle;
                double asinTheta = Math.Asin(theta);
                if (asinTheta < 0) {
                    sAngle = Math.PI - asinTheta;
                    eAngle = 2 * Math.PI + asinTheta;
                }
                else {
                    sAngle = 2 * Math.PI + asinTheta;
                    eAngle = Math.PI - asinTheta;
                }
                x.Add(circle.Radius * Math.Cos(sAngle) + circle.CenterPoint.X);
                x.Add(circle.Radius * Math.Cos(eAngle) + circle.CenterPoint.X);
            }
        }
        
        #endregion Intersection Functions
    }
}
