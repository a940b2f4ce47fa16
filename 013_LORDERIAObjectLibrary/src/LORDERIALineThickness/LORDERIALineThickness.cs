/*
 * Turns a line or polyline into a filled outline of a given thickness, built as closed rings of
 * linked ScanVertex points in the shared polygonSV list. Each segment's rectangle comes from
 * SetRectaglePoints, oriented so that newP1/newP3 lie right of the direction of travel and
 * newP2/newP4 left. ProessLineAndBend then emits the previous segment's rectangle, held in
 * lastP1..4, plus a bevel, round or miter joint, and NewToLast moves the new corners into lastP.
 * Butt, projecting or round caps finish the ends, and a polyline with Flag 1 is joined back to its
 * first segment. Each ring takes the next number from the caller's noOfCont, and all working state
 * is static, so calls must not overlap; the returned list is the same polygonSV that later calls
 * clear and refill.
 */
using System;
using System.Collections;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    /// <summary>
    /// Every member is static, and all of them share the working fields at the end of the class.
    /// </summary>
    public class LORDERIALineThickness
	{
        #region Sub-functions
        /// <summary>
        /// Adds the points as one closed ring of type POLYLINE. Each vertex gets jittered
        /// coordinates and the current contour number, is appended to polygonSV, and is linked to
        /// its neighbours, with the first and last linked to each other. The array needs at least
        /// two points. noOfCon is passed by ref, so the caller's counter moves on by one per ring.
        /// </summary>
        private static void AddContour(LORDERIAPointEx[] points, ref int noOfCon)
        {
            ScanVertex[] scnVertices = new ScanVertex[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                LORDERIAPointEx p1 = points[i];
                // Offsets are in [0, randomTresh), so neighbouring rings that share a corner point
                // rarely end up with exactly equal coordinates.
                scnVertices[i] = new ScanVertex(p1.X + randomTresh * rndm.NextDouble(),
                    p1.Y + randomTresh * rndm.NextDouble(), noOfCon,LineType.POLYLINE);
                polygonSV.Add(scnVertices[i]);
            }

            // Interior links come first. The two ends are patched below to close the ring; for 6
            // points, vertex 0 links back to 5 and vertex 5 forward to 0.
            for (int i = 1; i < points.Length-1; i++)
            {
                scnVertices[i].previous = scnVertices[i - 1];
                scnVertices[i].next = scnVertices[i + 1];
            }
            scnVertices[0].next = scnVertices[1];
            scnVertices[0].previous = scnVertices[scnVertices.Length - 1];
            scnVertices[scnVertices.Length - 1].next = scnVertices[0];
            scnVertices[scnVertices.Length - 1].previous = scnVertices[scnVertices.Length - 2];

            noOfCon++;
        }

        /// <summary>
        /// Adds a four-point ring p1→p2→p3→p4 under one contour number, each vertex linked to the
        /// two it sits between in that order. Jitter is added on p1 and p4 and subtracted on p2 and
        /// p3. Callers pass the corners in ring order, e.g. (lastP1, lastP3, lastP4, lastP2) for a
        /// segment rectangle. LineType is not set here.
        /// </summary>
        private static void AddContour(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4, ref int noOfCon)
        {
            ScanVertex scnVertex1 = new ScanVertex();
            ScanVertex scnVertex2 = new ScanVertex();
            ScanVertex scnVertex3 = new ScanVertex();
            ScanVertex scnVertex4 = new ScanVertex();

            scnVertex1.SetVariables(p1.X + randomTresh * rndm.NextDouble(),
                p1.Y + randomTresh * rndm.NextDouble(), scnVertex2, scnVertex4, noOfCon);

            scnVertex2.SetVariables(p2.X - randomTresh * rndm.NextDouble(),
                p2.Y - randomTresh * rndm.NextDouble(), scnVertex3, scnVertex1, noOfCon);

            scnVertex3.SetVariables(p3.X - randomTresh * rndm.NextDouble(),
                p3.Y - randomTresh * rndm.NextDouble(), scnVertex4, scnVertex2, noOfCon);

            scnVertex4.SetVariables(p4.X + randomTresh * rndm.NextDouble(),
                p4.Y + randomTresh * rndm.NextDouble(), scnVertex1, scnVertex3, noOfCon);

            polygonSV.Add(scnVertex1);
            polygonSV.Add(scnVertex2);
            polygonSV.Add(scnVertex3);
            polygonSV.Add(scnVertex4);

            noOfCon++;
        }

        /// <summary>
        /// Same four-point ring as above, after which every vertex is stamped with lineType;
        /// GetThickLineForLine uses it to mark its body rectangle as LINE.
        /// </summary>
        private static void AddContour(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4, 
            LineType lineType, ref int noOfCon)
        {
            ScanVertex scnVertex1 = new ScanVertex();
            ScanVertex scnVertex2 = new ScanVertex();
            ScanVertex scnVertex3 = new ScanVertex();
            ScanVertex scnVertex4 = new ScanVertex();

            scnVertex1.SetVariables(p1.X + randomTresh * rndm.NextDouble(),
                p1.Y + randomTresh * rndm.NextDouble(), scnVertex2, scnVertex4, noOfCon);

            scnVertex2.SetVariables(p2.X - randomTresh * rndm.NextDouble(),
                p2.Y - randomTresh * rndm.NextDouble(), scnVertex3, scnVertex1, noOfCon);

            scnVertex3.SetVariables(p3.X - randomTresh * rndm.NextDouble(),
                p3.Y - randomTresh * rndm.NextDouble(), scnVertex4, scnVertex2, noOfCon);

            scnVertex4.SetVariables(p4.X + randomTresh * rndm.NextDouble(),
                p4.Y + randomTresh * rndm.NextDouble(), scnVertex1, scnVertex3, noOfCon);

            scnVertex1.LineType = lineType;
            scnVertex2.LineType = lineType;
            scnVertex3.LineType = lineType;
            scnVertex4.LineType = lineType;

            polygonSV.Add(scnVertex1);
            polygonSV.Add(scnVertex2);
            polygonSV.Add(scnVertex3);
            polygonSV.Add(scnVertex4);

            noOfCon++;
        }

        /// <summary>
        /// Builds the same ring as the four-point AddContour. It is the entry used for the bevel
        /// quads that fill the outer gap between two segment rectangles at a bend.
        /// </summary>
        private static void AddContourBend(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4, ref int noOfCon)
        {
            ScanVertex scnVertex1 = new ScanVertex();
            ScanVertex scnVertex2 = new ScanVertex();
            ScanVertex scnVertex3 = new ScanVertex();
            ScanVertex scnVertex4 = new ScanVertex();

            scnVertex1.SetVariables(p1.X + randomTresh * rndm.NextDouble(),
                p1.Y + randomTresh * rndm.NextDouble(), scnVertex2, scnVertex4, noOfCon);

            scnVertex2.SetVariables(p2.X - randomTresh * rndm.NextDouble(),
                p2.Y - randomTresh * rndm.NextDouble(), scnVertex3, scnVertex1, noOfCon);

            scnVertex3.SetVariables(p3.X - randomTresh * rndm.NextDouble(),
                p3.Y - randomTresh * rndm.NextDouble(), scnVertex4, scnVertex2, noOfCon);

            scnVertex4.SetVariables(p4.X + randomTresh * rndm.NextDouble(),
                p4.Y + randomTresh * rndm.NextDouble(), scnVertex1, scnVertex3, noOfCon);

            polygonSV.Add(scnVertex1);
            polygonSV.Add(scnVertex2);
            polygonSV.Add(scnVertex3);
            polygonSV.Add(scnVertex4);

            noOfCon++;
        }

        /// <summary>
        /// Copies coordinates rather than the reference. The static newP/lastP objects are reused
        /// for every segment, so sharing an object would let the next SetRectaglePoints overwrite a
        /// saved corner.
        /// </summary>
        private static void CopyPoints(LORDERIAPointEx srcPt, LORDERIAPointEx destPt)
        {
            destPt.X = srcPt.X;
            destPt.Y = srcPt.Y;
        }

        /// <summary>
        /// Returns the counter-clockwise turn from direction fst→mid to direction mid→scd, in [0,
        /// 2π). Both directions are shifted by π into (0, 2π], and a negative difference is wrapped
        /// by adding 2π. Example: (0,0),(10,0),(10,10) gives π and 3π/2, so π/2. With scd (10,−10)
        /// the second angle is π/2, the difference is −π/2, and it wraps to 3π/2. The method
        /// overwrites the shared anFst/anScd.
        /// </summary>
        private static double GetAngleDifference(LORDERIAPointEx fst, LORDERIAPointEx mid, LORDERIAPointEx scd)
        {
            anFst = Math.Atan2((mid.Y - fst.Y), (mid.X - fst.X));
            anScd = Math.Atan2((scd.Y - mid.Y), (scd.X - mid.X));
            anFst += Math.PI;
            anScd += Math.PI;

            // Both sub-branches return 2π plus the negative difference; only a difference that is
            // already zero or more falls through.
            if (anScd < anFst)
            {
                if (Math.Abs(anScd - anFst) < Math.PI)
                {
                    anScd += 2.0 * Math.PI;
                    return (anScd - anFst);
                }
                else
                    if ((anScd - anFst) < 0.0)
                    return (2.0 * Math.PI + (anScd - anFst));
            }
            return (anScd - anFst);
        }

        /// <summary>
        /// Intersects the infinite line through p1,p2 with the one through p3,p4. Vertical and
        /// horizontal lines are solved for the other coordinate, so no slope is formed from a zero
        /// run or rise. Parallel pairs (both vertical, both horizontal, or equal slopes) have no
        /// crossing and return a copy of p2. A new point is returned in every case.
        /// </summary>
        private static LORDERIAPointEx GetIntersection(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4)
        {
            LORDERIAPointEx pPt = new LORDERIAPointEx();

            if ((p4.X == p3.X) || (p2.X == p1.X))
            {
                if ((p4.X == p3.X) && (p2.X == p1.X))
                {
                    CopyPoints(p2, pPt);
                    return pPt;
                }
                else
                    if (p2.X == p1.X)
                    {
                        pPt.X = p2.X;
                        // p1-p2 is vertical, so the crossing's X is p2.X and its Y comes from
                        // p3-p4's slope, which is finite because that line isn't vertical here.
                        pPt.Y = ((p4.Y - p3.Y) / (p4.X - p3.X)) * (pPt.X - p3.X) + p3.Y;
                        return pPt;
                    }
                    else
                    {
                        pPt.X = p3.X;
                        pPt.Y = ((p2.Y - p1.Y) / (p2.X - p1.X)) * (pPt.X - p1.X) + p1.Y;
                        return pPt;
                    }
            }
            else
                if ((p4.Y == p3.Y) || (p2.Y == p1.Y))
                {
                    if ((p4.Y == p3.Y) && (p2.Y == p1.Y))
                    {
                        CopyPoints(p2, pPt);
                        return pPt;
                    }
                    else
                        if (p2.Y == p1.Y)
                        {
                            pPt.Y = p2.Y;
                            // p1-p2 is horizontal, so Y is fixed and X follows from p3-p4 written
                            // as X per Y; its rise is nonzero here.
                            pPt.X = ((p4.X - p3.X) / (p4.Y - p3.Y)) * (pPt.Y - p3.Y) + p3.X;
                            return pPt;
                        }
                        else
                        {
                            pPt.Y = p3.Y;
                            pPt.X = ((p2.X - p1.X) / (p2.Y - p1.Y)) * (pPt.Y - p1.Y) + p1.X;
                            return pPt;
                        }

                }
                else
                {
                    double m1 = (p4.Y - p3.Y) / (p4.X - p3.X);
                    double m2 = (p2.Y - p1.Y) / (p2.X - p1.X);
                    if (m1 == m2)
                    {
                        CopyPoints(p2, pPt);
                        return pPt;
                    }
                    else
                    {
                        // Solves y = m1(x−p3.X)+p3.Y against y = m2(x−p1.X)+p1.Y. Example: p1
                        // (0,0), p2 (2,2), p3 (0,2), p4 (2,0) give m2 = 1 and m1 = −1, so X =
                        // (0−2+0−0)/(−2) = 1 and Y = 1.
                        pPt.X = ((p1.Y - p3.Y + p3.X * m1 - p1.X * m2) / (m1 - m2));
                        pPt.Y = ((p4.Y - p3.Y) / (p4.X - p3.X)) * (pPt.X - p3.X) + p3.Y;
                        return pPt;
                    }
                }
        }

        /// <summary>
        /// Point half the thickness forward from stt toward end, on the line itself. Example: stt
        /// (0,0), end (10,0), thickness 2 gives (1,0). It closes the round caps so the wedge
        /// reaches the segment's centre line.
        /// </summary>
        private static LORDERIAPointEx GetPointInsideLine(LORDERIAPointEx stt, LORDERIAPointEx end, double thickness)
        {
            LORDERIAPointEx newPt = new LORDERIAPointEx();
            double anLine = Math.Atan2((end.Y - stt.Y), (end.X - stt.X));
            newPt.X = stt.X + thickness * Math.Cos(anLine) / 2.0;
            newPt.Y = stt.Y + thickness * Math.Sin(anLine) / 2.0;
            return newPt;
        }

        /// <summary>
        /// Opposite of GetPointInsideLine: moves stt half the thickness away from end, which
        /// extends the segment past stt. Example: stt (0,0), end (10,0), thickness 2 gives (−1,0).
        /// It is used for PROJECTING ends.
        /// </summary>
        private static LORDERIAPointEx GetProjectedPointEnd(LORDERIAPointEx stt, LORDERIAPointEx end, double thickness)
        {
            LORDERIAPointEx newPt = new LORDERIAPointEx();
            double anLine = Math.Atan2((end.Y - stt.Y), (end.X - stt.X));
            newPt.X = stt.X - thickness * Math.Cos(anLine) / 2.0;
            newPt.Y = stt.Y - thickness * Math.Sin(anLine) / 2.0;
            return newPt;
        }

        /// <summary>
        /// Builds a six-point round cap ring around lineStartPoint. The ring holds three arc points
        /// of radius thickness/2 at 45°, 90° and 135° past sttAnglePoint's direction, then
        /// twoB4EndPolyPoint, the point half a thickness inside the line, and sttAnglePoint. The
        /// thick-line methods write the same construction out inline.
        /// </summary>
        private static void GetRounedLineEndCap(LORDERIAPointEx lineStartPoint, LORDERIAPointEx lineEndPoint,
            LORDERIAPointEx sttAnglePoint, LORDERIAPointEx twoB4EndPolyPoint, double thickness, ref int noOfCont)
        {
            LORDERIAPointEx[] Points = new LORDERIAPointEx[6];
            LORDERIAPointEx cntrPt = lineStartPoint;

            sttAngle = Math.Atan2((sttAnglePoint.Y - cntrPt.Y), (sttAnglePoint.X - cntrPt.X));
            int i = 0;
            // ROUND_EDGE_STEPS − 1 = 3 arc points fill slots 0–2. The three slots after the loop
            // close the ring, which is why the array holds six entries.
            for (; i < ROUND_EDGE_STEPS - 1; i++)
            {
                stpdAngle = sttAngle + (i + 1) * STEP_ANGLE;
                Points[i] = new LORDERIAPointEx();
                Points[i].X = thickness * Math.Cos(stpdAngle) / 2.0 + cntrPt.X;
                Points[i].Y = thickness * Math.Sin(stpdAngle) / 2.0 + cntrPt.Y;
            }

            // The closing slots lead back across the line, through the inside point, to
            // sttAnglePoint, where the arc began.
            Points[i++] = twoB4EndPolyPoint;
            Points[i++] = GetPointInsideLine(lineStartPoint, lineEndPoint, thickness);
            Points[i] = sttAnglePoint;

            AddContour(Points, ref noOfCont);
        }

        /// <summary>
        /// Sets the jitter size from thickness, then dispatches LINE and POLYLINE entities. Any
        /// other type gets a new empty list and leaves polygonSV untouched. randomTresh is set only
        /// here, so calling the two type-specific methods directly reuses the previous jitter size,
        /// which is zero before the first call here.
        /// </summary>
        public static ArrayList GetThickLine(LORDERIAEntity ety, double thickness, EN_LineBendType bend,
            EN_LineEndType endType, ref int noOfCont)
        {
            // Jitter scales with thickness: thickness 2 gives offsets under 0.00002.
            randomTresh = thickness * 1E-5;

            switch (ety.EntityType)
            {
                case EN_EntityType.LINE:
                    return GetThickLineForLine((LORDERIALine)ety, thickness, bend, endType, ref noOfCont);

                case EN_EntityType.POLYLINE:
                    return GetThickLineForPolyLine((LORDERIAPolyLine)ety, thickness, bend, endType, ref noOfCont);

                default:
                    return new ArrayList();
            }
        }
        
        /// <summary>
        /// Outlines one straight segment as a rectangle typed LINE, in ring order newP1, newP3,
        /// newP4, newP2. ROUND adds a cap ring at each end, and PROJECTING first pushes both ends
        /// outward by half the thickness.
        /// </summary>
        public static ArrayList GetThickLineForLine(LORDERIALine line, double thickness, EN_LineBendType bend,
            EN_LineEndType endType, ref int noOfCont)
        {
            if (endType == EN_LineEndType.PROJECTING)
            {
                LORDERIAPointEx stt = GetProjectedPointEnd(line.StartPoint, line.EndPoint, thickness);
                LORDERIAPointEx end = GetProjectedPointEnd(line.EndPoint, line.StartPoint, thickness);
                SetRectaglePoints(stt, end, thickness);
                // SetRectaglePoints puts newP1 on the lower-X side, or the lower-Y side for a
                // horizontal line. If that side is left of stt→end, the swaps put newP1/newP3
                // right of travel and newP2/newP4 left.
                if (IsOnLeft(stt, newP1, end))
                {
                    SwapPoints(newP1, newP2);
                    SwapPoints(newP3, newP4);
                }
            }
            else
            {
                SetRectaglePoints(line.StartPoint, line.EndPoint, thickness);
                if (IsOnLeft(line.StartPoint, newP1, line.EndPoint))
                {
                    SwapPoints(newP1, newP2);
                    SwapPoints(newP3, newP4);
                }
            }

            // The list is cleared only after the corners are built; every ring added below goes
            // into this shared list, which is also the return value.
            polygonSV.Clear();

            if (endType == EN_LineEndType.ROUND)
            {
                LORDERIAPointEx[] Points = new LORDERIAPointEx[6];
                LORDERIAPointEx cntrPt;
                cntrPt = line.StartPoint;
                // Start cap: the arc runs from newP2's angle round the back of the start point.
                // Example: start (0,0), end (10,0), thickness 2: newP2 (0,1) is at 90°, so arc
                // points fall at 135°, 180° and 225°, i.e. (−0.71,0.71), (−1,0), (−0.71,−0.71).
                // The ring then takes newP1 (0,−1) and the inside point (1,0) before closing at
                // newP2.
                sttAngle = Math.Atan2((newP2.Y - cntrPt.Y), (newP2.X - cntrPt.X));
                int i = 0;
                for (; i < ROUND_EDGE_STEPS - 1; i++)
                {
                    stpdAngle = sttAngle + (i + 1) * STEP_ANGLE;
                    Points[i] = new LORDERIAPointEx();
                    Points[i].X = thickness * Math.Cos(stpdAngle) / 2.0 + cntrPt.X;
                    Points[i].Y = thickness * Math.Sin(stpdAngle) / 2.0 + cntrPt.Y;
                }
                Points[i++] = newP1;
                Points[i++] = GetPointInsideLine(line.StartPoint, line.EndPoint, thickness);
                Points[i] = newP2;
                AddContour(Points, ref noOfCont);

                Points = new LORDERIAPointEx[6];
                cntrPt = line.EndPoint;
                // The end cap mirrors it, starting from newP3 so the arc passes round the far side
                // of the end point and closes through newP4 and the point half a thickness back
                // toward the start.
                sttAngle = Math.Atan2((newP3.Y - cntrPt.Y), (newP3.X - cntrPt.X));
                i = 0;
                for (; i < ROUND_EDGE_STEPS - 1; i++)
                {
                    stpdAngle = sttAngle + (i + 1) * STEP_ANGLE;
                    Points[i] = new LORDERIAPointEx();
                    Points[i].X = thickness * Math.Cos(stpdAngle) / 2.0 + cntrPt.X;
                    Points[i].Y = thickness * Math.Sin(stpdAngle) / 2.0 + cntrPt.Y;
                }
                Points[i++] = newP4;
                Points[i++] = GetPointInsideLine(line.EndPoint, line.StartPoint, thickness);
                Points[i] = newP3;
                AddContour(Points, ref noOfCont);
            }

            AddContour(newP1, newP3, newP4, newP2, LineType.LINE, ref noOfCont);

            return polygonSV;
        }

        /// <summary>
        /// Outlines a polyline segment by segment. Near-duplicate vertices are dropped first, which
        /// changes the poly's own vertex list. ProcessStartingEnd builds the first segment's
        /// corners, then each interior vertex's ProessLineAndBend call emits the previous segment
        /// and its joint. With Flag 1 the outline closes through the last vertex, the first and the
        /// second; otherwise the last segment gets its end. Fewer than two distinct vertices return
        /// a new empty list and leave polygonSV untouched.
        /// </summary>
        public static ArrayList GetThickLineForPolyLine(LORDERIAPolyLine poly, double thickness, EN_LineBendType bend,
            EN_LineEndType endType, ref int noOfCont)
        {
            // Flag 1 is drawn below as a loop with no free ends, so any cap type is turned into
            // BUTT.
            if (poly.Flag == 1)
                endType = EN_LineEndType.BUTT;

            if (poly.VerticesAray.Count < 2)
                return new ArrayList();

            // Removal can leave fewer than two vertices, e.g. (0,0),(0.00005,0) collapse to one,
            // so the count is checked again.
            RemoveRedundantPoints(poly);
            if (poly.VerticesAray.Count < 2)
                return new ArrayList();
            ProcessStartingEnd(poly, endType, thickness);

            // Saves the first segment's start corners now. newP is rebuilt for every later
            // segment, and the closing miter joint of a Flag 1 loop needs these corners.
            CopyPoints(newP2, leftFirstNode);
            CopyPoints(newP1, rightFirstNode);
            polygonSV.Clear();

            if (endType == EN_LineEndType.ROUND)
            {
                LORDERIAPointEx[] Points = new LORDERIAPointEx[6];
                LORDERIAPointEx cntrPt;
                cntrPt = ((LORDERIAVertex)poly.VerticesAray[0]).Vertex;
                // Round start cap built as in GetThickLineForLine, using anFst/anScd as scratch
                // angles; the first TurnsToLeft call overwrites them.
                anFst = Math.Atan2((newP2.Y - cntrPt.Y), (newP2.X - cntrPt.X));

                int i = 0;
                for (; i < ROUND_EDGE_STEPS - 1; i++)
                {
                    anScd = anFst + (i + 1) * STEP_ANGLE;
                    Points[i] = new LORDERIAPointEx();
                    Points[i].X = thickness * Math.Cos(anScd) / 2.0 + cntrPt.X;
                    Points[i].Y = thickness * Math.Sin(anScd) / 2.0 + cntrPt.Y;
                }
                Points[i++] = newP1;
                Points[i++] = GetPointInsideLine(cntrPt, ((LORDERIAVertex)poly.VerticesAray[1]).Vertex, thickness);
                Points[i] = newP2;
                AddContour(Points, ref noOfCont);
            }

            // lastP now holds the first segment, which the first ProessLineAndBend call emits.
            NewToLast();

            LORDERIAPointEx startPt = ((LORDERIAVertex)poly.VerticesAray[0]).Vertex;
            LORDERIAPointEx midPt = ((LORDERIAVertex)poly.VerticesAray[1]).Vertex;
            LORDERIAPointEx endPt;
            // Each pass handles the bend at midPt: it emits segment startPt→midPt and leaves newP
            // as midPt→endPt. With 4 vertices, the passes at vertices 1 and 2 emit segments 0–1
            // and 1–2; segment 2–3 is still held in newP afterwards.
            for (int nCount = 2; nCount < poly.VerticesAray.Count; nCount++)
            {
                endPt = ((LORDERIAVertex)poly.VerticesAray[nCount]).Vertex;
                ProessLineAndBend(startPt, midPt, endPt, thickness, bend, ref noOfCont);
                NewToLast();
                startPt = midPt;
                midPt = endPt;
            }

            if (poly.Flag == 1)
            {
                startPt = ((LORDERIAVertex)poly.VerticesAray[poly.VerticesAray.Count - 2]).Vertex;
                midPt = ((LORDERIAVertex)poly.VerticesAray[poly.VerticesAray.Count - 1]).Vertex;
                endPt = ((LORDERIAVertex)poly.VerticesAray[0]).Vertex;

                // If the last vertex repeats the first, the closing edge already exists. Only the
                // first segment's corners (midPt to the second vertex) are built, for the joint at
                // that shared point.
                if (Math.Abs(midPt.X - endPt.X) <= skipThreshold
                    && Math.Abs(midPt.Y - endPt.Y) <= skipThreshold)
                {
                    endPt = ((LORDERIAVertex)poly.VerticesAray[1]).Vertex;
                    SetRectaglePoints(midPt, endPt, thickness);
                    if (IsOnLeft(midPt, newP1, endPt))
                    {
                        SwapPoints(newP1, newP2);
                        SwapPoints(newP3, newP4);
                    }
                }
                else
                {
                    // Otherwise the bend at the last vertex emits the segment ending there and
                    // makes newP the closing edge. The points then shift on, so the joint at the
                    // first vertex lies between the closing edge and the first segment.
                    ProessLineAndBend(startPt, midPt, endPt, thickness, bend, ref noOfCont);
                    NewToLast();
                    startPt = midPt;
                    midPt = endPt;
                    endPt = ((LORDERIAVertex)poly.VerticesAray[1]).Vertex;
                    SetRectaglePoints(midPt, endPt, thickness);
                    if (IsOnLeft(midPt, newP1, endPt))
                    {
                        SwapPoints(newP1, newP2);
                        SwapPoints(newP3, newP4);
                    }
                }

                // Joint at the loop's start, between the closing segment in lastP and the first
                // segment in newP. The first segment was already emitted in the loop, so each
                // branch emits lastP's rectangle and a joint piece but not newP's rectangle.
                if (bend == EN_LineBendType.BEVEL)
                {
                    anFst = Math.Atan2((midPt.Y - startPt.Y), (midPt.X - startPt.X));
                    noOfCont++;
                    AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                    // If the closing edge runs straight into the first segment, no joint piece is
                    // needed.
                    if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                    {
                        if (TurnsToLeft(startPt, midPt, endPt))
                        {
                            AddContourBend(lastP3, newP1, lastP4, newP2, ref noOfCont);
                        }
                        else
                        {
                            AddContourBend(newP1, lastP3, newP2, lastP4, ref noOfCont);
                        }
                    }
                }
                else
                {
                    if (bend == EN_LineBendType.ROUND)
                    {
                        AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                        if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                        {
                            if (TurnsToLeft(startPt, midPt, endPt))
                            {
                                // Round joint: one arc point per whole 45° of turn. A 100° turn
                                // gives steps 2, with arc points at +45° and +90° from lastP3
                                // round midPt, on the outer (right) side. A turn under 45° gives
                                // no arc points, and the ring is just the four corners.
                                steps = (int)(turnAngle / STEP_ANGLE);
                                LORDERIAPointEx[] Points = new LORDERIAPointEx[steps + 4];
                                LORDERIAPointEx cntrPt = midPt;
                                anFst = Math.Atan2((lastP3.Y - cntrPt.Y), (lastP3.X - cntrPt.X));
                                int i = 0;
                                for (i = 0; i < steps; i++)
                                {
                                    anScd = anFst + (i + 1) * STEP_ANGLE;
                                    // Wrapping keeps the angle in (−π, π]; cos and sin are
                                    // unchanged.
                                    if (anScd > Math.PI)
                                        anScd -= 2.0 * Math.PI;
                                    Points[i] = new LORDERIAPointEx();
                                    Points[i].X = thickness * Math.Cos(anScd) / 2.0 + cntrPt.X;
                                    Points[i].Y = thickness * Math.Sin(anScd) / 2.0 + cntrPt.Y;
                                }
                                Points[i++] = newP1;
                                Points[i++] = lastP4;
                                Points[i++] = newP2;
                                Points[i] = lastP3;
                                AddContour(Points, ref noOfCont);
                            }
                            else
                            {
                                steps = (int)(turnAngle / STEP_ANGLE);
                                LORDERIAPointEx[] Points = new LORDERIAPointEx[steps + 4];
                                LORDERIAPointEx cntrPt = midPt;
                                // Right turn: the outer side is the left, so the arc starts at
                                // newP2's angle and steps counter-clockwise toward lastP4.
                                anFst = Math.Atan2((newP2.Y - cntrPt.Y), (newP2.X - cntrPt.X));
                                int i = 0;
                                for (i = 0; i < steps; i++)
                                {
                                    anScd = anFst + (i + 1) * STEP_ANGLE;
                                    // Adding 2π leaves cos and sin unchanged.
                                    if (anScd < Math.PI)
                                        anScd += 2.0 * Math.PI;

                                    Points[i] = new LORDERIAPointEx();
                                    Points[i].X = thickness * Math.Cos(anScd) / 2.0 + cntrPt.X;
                                    Points[i].Y = thickness * Math.Sin(anScd) / 2.0 + cntrPt.Y;
                                }
								
                                // With no arc points, the ring newP2, lastP4, newP1, lastP3 is the
                                // same cycle as the order below, only started at newP2.
                                if (steps == 0)
                                {
                                    Points[i++] = newP2;
                                    Points[i++] = lastP4;
                                    Points[i++] = newP1;
                                    Points[i] = lastP3;
                                }
                                else
                                {
                                    Points[i++] = lastP4;
                                    Points[i++] = newP1;
                                    Points[i++] = lastP3;
                                    Points[i] = newP2;
                                }
                                AddContour(Points, ref noOfCont);
                            }
                        }
                    }
                    else
                    {
                        if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                        {
                            if (TurnsToLeft(startPt, midPt, endPt))
                            {
                                // Turns sharper than MITER_ANGLE_THRESHOULD (144°) get a bevel
                                // quad instead of a miter point.
                                if (turnAngle > MITER_ANGLE_THRESHOULD)
                                {
                                    AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                                    if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                                    {
                                        AddContourBend(lastP3, newP1, lastP4, newP2, ref noOfCont);
                                    }
                                }
                                else
                                {
                                    LORDERIAPointEx[] Points;
                                    // Left-turn miter: pt is where the closing and first segments'
                                    // right edges meet. The ring pt, rightFirstNode, lastP4,
                                    // lastP2, lastP1 is the closing segment's rectangle with
                                    // lastP3 replaced by the miter point and the first segment's
                                    // saved start-right corner.
                                    LORDERIAPointEx pt = GetIntersection(lastP1, lastP3, newP1, newP3);
                                    Points = new LORDERIAPointEx[5] { pt, rightFirstNode, lastP4, lastP2, lastP1 };
                                    AddContour(Points, ref noOfCont);
                                }
                            }
                            else
                            {
                                if (turnAngle > MITER_ANGLE_THRESHOULD)
                                {
                                    AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                                    if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                                    {
                                        AddContourBend(newP1, lastP3, newP2, lastP4, ref noOfCont);
                                    }
                                }
                                else
                                {
                                    LORDERIAPointEx[] Points;
                                    // Right-turn mirror: pt lies on the two left edges, and the
                                    // ring goes through leftFirstNode in place of lastP4.
                                    LORDERIAPointEx pt = GetIntersection(lastP2, lastP4, newP2, newP4);
                                    Points = new LORDERIAPointEx[5] { lastP3, leftFirstNode, pt, lastP2, lastP1 };
                                    AddContour(Points, ref noOfCont);
                                }
                            }
                        }
                    }
                }

                // A polyline left with two vertices marks every emitted vertex as
                // TWOVERTICESPOLYLINE.
                if (poly.VerticesAray.Count == 2)
                    SetLineType(polygonSV);

                return polygonSV;
            }
            else
            {
                // pt1 is the last vertex and pt2 the one before it. newP still holds the last
                // segment's corners, whose start corners may have been moved to a miter point.
                int nCount = poly.VerticesAray.Count;
                LORDERIAPointEx pt1 = ((LORDERIAVertex)poly.VerticesAray[nCount - 1]).Vertex;
                LORDERIAPointEx pt2 = ((LORDERIAVertex)poly.VerticesAray[nCount - 2]).Vertex;
                if (endType == EN_LineEndType.PROJECTING)
                {
                    // PROJECTING rebuilds only the end corners, half a thickness past pt1, so
                    // newP1/newP2 and any miter point stay. The test looks back from pt3 to pt2,
                    // so a newP4 on that direction's left lies on the forward right and is swapped
                    // over to the left.
                    LORDERIAPointEx pt3 = GetProjectedPointEnd(pt1, pt2, thickness);
                    SetTwoEndPoints(pt2, pt3, thickness);
                    if (IsOnLeft(pt3, newP4, pt2))
                    {
                        SwapPoints(newP3, newP4);
                    }
                    LORDERIAPointEx[] lastEndCapPoints = new LORDERIAPointEx[4];

                    lastEndCapPoints[0] = newP1;
                    lastEndCapPoints[1] = newP3;
                    lastEndCapPoints[2] = newP4;
                    lastEndCapPoints[3] = newP2;

                    AddContour(lastEndCapPoints, ref noOfCont);

                    if (poly.VerticesAray.Count == 2)
                        SetLineType(polygonSV);
                    
                    return polygonSV;
                }
                else
                {
                    LORDERIAPointEx[] lastEndCapPoints = new LORDERIAPointEx[4];
                    if (endType == EN_LineEndType.ROUND)
                    {
                        LORDERIAPointEx[] Points = new LORDERIAPointEx[6];
                        LORDERIAPointEx cntrPt;
                        cntrPt = pt1;
                        // Round end cap around pt1, starting from newP3 as in GetThickLineForLine.
                        anFst = Math.Atan2((newP3.Y - cntrPt.Y), (newP3.X - cntrPt.X));
                        int i = 0;
                        for (; i < ROUND_EDGE_STEPS - 1; i++)
                        {
                            anScd = anFst + (i + 1) * STEP_ANGLE;
                            Points[i] = new LORDERIAPointEx();
                            Points[i].X = thickness * Math.Cos(anScd) / 2.0 + cntrPt.X;
                            Points[i].Y = thickness * Math.Sin(anScd) / 2.0 + cntrPt.Y;
                        }
						
                        Points[i++] = newP4;
                        Points[i++] = GetPointInsideLine(pt1, pt2, thickness);
                        Points[i] = newP3;
                        AddContour(Points, ref noOfCont);
                    }

                    // The last segment's rectangle is emitted for both BUTT and ROUND ends.
                    lastEndCapPoints[0] = newP1;
                    lastEndCapPoints[1] = newP3;
                    lastEndCapPoints[2] = newP4;
                    lastEndCapPoints[3] = newP2;
                    AddContour(lastEndCapPoints, ref noOfCont);

                    if (poly.VerticesAray.Count == 2)
                        SetLineType(polygonSV);

                    return polygonSV;
                }
            }
        }

        /// <summary>
        /// Tells whether side lies left of the ray center→direct, for a side point placed square to
        /// the ray as SetRectaglePoints does. The ray angle is turned by +90°, folded back into
        /// (−π, π], and compared with side's angle. A gap under 0.0001 or above HIGH_THRESHOULD
        /// counts as left. Example: center (0,0), direct (10,0): side (0,−1) gives a ray of π/2
        /// against −π/2, a gap of π, so right; side (0,1) gives a gap of 0, so left.
        /// </summary>
        private static bool IsOnLeft(LORDERIAPointEx center, LORDERIAPointEx side, LORDERIAPointEx direct)
        {
            double anLine = Math.Atan2((direct.Y - center.Y), (direct.X - center.X));
            double anSide = Math.Atan2((side.Y - center.Y), (side.X - center.X));

            anLine += Math.PI / 2.0;
            if (anLine > Math.PI)
                anLine = -Math.PI + (anLine - Math.PI);
            double anGap = Math.Abs(anSide - anLine);

            if (anGap >= 0.0001 && anGap <= HIGH_THRESHOULD)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Keeps the finished segment's corners in lastP1..4 by value, so the next
        /// SetRectaglePoints can overwrite newP1..4.
        /// </summary>
        private static void NewToLast()
        {
            CopyPoints(newP1, lastP1);
            CopyPoints(newP2, lastP2);
            CopyPoints(newP3, lastP3);
            CopyPoints(newP4, lastP4);
        }

        /// <summary>
        /// Builds the first segment's corners in newP1..4 with newP1/newP3 on the right; PROJECTING
        /// first moves the start back by half the thickness. The polyline needs at least two
        /// vertices.
        /// </summary>
        public static void ProcessStartingEnd(LORDERIAPolyLine poly, EN_LineEndType endType, double thickness)
        {
            LORDERIAPointEx stt = ((LORDERIAVertex)poly.VerticesAray[0]).Vertex;
            LORDERIAPointEx end = ((LORDERIAVertex)poly.VerticesAray[1]).Vertex;
            if (endType == EN_LineEndType.PROJECTING)
            {
                LORDERIAPointEx pt = GetProjectedPointEnd(stt, end, thickness);
                SetRectaglePoints(pt, end, thickness);
                if (IsOnLeft(pt, newP1, end))
                {
                    SwapPoints(newP1, newP2);
                    SwapPoints(newP3, newP4);
                }
            }
            else
            {
                SetRectaglePoints(stt, end, thickness);
                if (IsOnLeft(stt, newP1, end))
                {
                    SwapPoints(newP1, newP2);
                    SwapPoints(newP3, newP4);
                }
            }
        }

        /// <summary>
        /// Handles the joint at midPt between the segment in lastP (sttPt→midPt) and the next one,
        /// whose corners it builds in newP. Every branch emits lastP's rectangle, and a miter moves
        /// its outer end corner to the miter point. Bevel and round add a separate ring on the
        /// outer side. It reads turnAngle, which TurnsToLeft sets just before.
        /// </summary>
        private static void ProessLineAndBend(LORDERIAPointEx sttPt, LORDERIAPointEx midPt, LORDERIAPointEx endPt,
            double thickness, EN_LineBendType bend, ref int noOfCont)
        {
            SetRectaglePoints(midPt, endPt, thickness);
            if (IsOnLeft(midPt, newP1, endPt))
            {
                SwapPoints(newP1, newP2);
                SwapPoints(newP3, newP4);
            }

            if (bend == EN_LineBendType.BEVEL)
            {
                anFst = Math.Atan2((midPt.Y - sttPt.Y), (midPt.X - sttPt.X));
                AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                // On a straight continuation the new start-right corner equals the old end-right
                // corner exactly, so no joint ring is added.
                if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                {
                    // The bevel quad spans the outer gap: for a left turn that gap is on the
                    // right, between lastP3 and newP1; for a right turn it is between lastP4 and
                    // newP2.
                    if (TurnsToLeft(sttPt, midPt, endPt))
                    {
                        AddContourBend(lastP3, newP1, lastP4, newP2, ref noOfCont);
                    }
                    else
                    {
                        AddContourBend(newP1, lastP3, newP2, lastP4, ref noOfCont);
                    }
                }
            }
            else
            {
                if (bend == EN_LineBendType.ROUND)
                {
                    AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                    if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                    {
                        if (TurnsToLeft(sttPt, midPt, endPt))
                        {
                            // The arc runs from lastP3 round midPt toward newP1 in 45° steps. A
                            // 90° turn gives steps 2, and the ring passes those two arc points,
                            // newP1, lastP4, newP2 and lastP3.
                            steps = (int)(turnAngle / STEP_ANGLE);
                            LORDERIAPointEx[] Points = new LORDERIAPointEx[steps + 4];
                            sttAngle = Math.Atan2((lastP3.Y - midPt.Y), (lastP3.X - midPt.X));
                            int i = 0;
                            for (i = 0; i < steps; i++)
                            {
                                stpdAngle = sttAngle + (i + 1) * STEP_ANGLE;
                                if (stpdAngle > Math.PI)
                                    stpdAngle -= 2.0 * Math.PI;
                                Points[i] = new LORDERIAPointEx();
                                Points[i].X = thickness * Math.Cos(stpdAngle) / 2.0 + midPt.X;
                                Points[i].Y = thickness * Math.Sin(stpdAngle) / 2.0 + midPt.Y;
                            }
                            Points[i++] = newP1;
                            Points[i++] = lastP4;
                            Points[i++] = newP2;
                            Points[i] = lastP3;
                            AddContour(Points, ref noOfCont);
                        }
                        else
                        {
                            steps = (int)(turnAngle / STEP_ANGLE);
                            LORDERIAPointEx[] Points = new LORDERIAPointEx[steps + 4];
                            sttAngle = Math.Atan2((newP2.Y - midPt.Y), (newP2.X - midPt.X));
                            int i = 0;
                            for (i = 0; i < steps; i++)
                            {
                                stpdAngle = sttAngle + (i + 1) * STEP_ANGLE;
                                if (stpdAngle > Math.PI)
                                    stpdAngle -= 2.0 * Math.PI;

                                Points[i] = new LORDERIAPointEx();
                                Points[i].X = thickness * Math.Cos(stpdAngle) / 2.0 + midPt.X;
                                Points[i].Y = thickness * Math.Sin(stpdAngle) / 2.0 + midPt.Y;
                            }
                            Points[i++] = lastP4;
                            Points[i++] = newP1;
                            Points[i++] = lastP3;
                            Points[i] = newP2;
                            AddContour(Points, ref noOfCont);
                        }
                    }
                }
                else
                {
                    if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                    {
                        if (TurnsToLeft(sttPt, midPt, endPt))
                        {
                            // Miter: pt is where the two right edges meet. The previous rectangle
                            // is emitted with lastP3 moved to pt, and newP1 becomes pt so the next
                            // rectangle starts there. Example: (0,0),(10,0),(10,10), thickness 2:
                            // edge y = −1 and edge x = 11 meet at (11,−1).
                            if (turnAngle <= MITER_ANGLE_THRESHOULD)
                            {
                                LORDERIAPointEx pt = GetIntersection(lastP1, lastP3, newP1, newP3);
                                AddContour(lastP1, pt, lastP4, lastP2, ref noOfCont);
                                CopyPoints(pt, newP1);
                            }
                            else
                            {
                                AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                                if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                                {
                                    AddContourBend(lastP3, newP1, lastP4, newP2, ref noOfCont);
                                }
                            }
                        }
                        else
                        {
                            if (turnAngle > MITER_ANGLE_THRESHOULD)
                            {
                                AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                                if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
                                {
                                    AddContourBend(newP1, lastP3, newP2, lastP4, ref noOfCont);
                                }
                            }
                            else
                            {
                                // Right-turn miter on the left edges; newP2 becomes the miter
                                // point.
                                LORDERIAPointEx pt = GetIntersection(lastP2, lastP4, newP2, newP4);
                                AddContour(lastP1, lastP3, pt, lastP2, ref noOfCont);
                                CopyPoints(pt, newP2);
                            }
                        }
                    }
                    else
                    {
                        // Straight continuation: only the previous rectangle is added.
                        AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
                    }
                }
            }
        }

        /// <summary>
        /// Removes, in place, each vertex within skipThreshold on both axes of the vertex kept
        /// before it. After a removal nCount steps back, so the same kept vertex is compared with
        /// its new neighbour. Example: (0,0),(0.00005,0),(0.00008,0),(5,0) keeps (0,0) and (5,0).
        /// The last vertex is not compared with the first.
        /// </summary>
        public static void RemoveRedundantPoints(LORDERIAPolyLine poly)
        {
            for (int nCount = 0; nCount < poly.VerticesAray.Count - 1; nCount++)
            {
                LORDERIAPointEx pt1 = ((LORDERIAVertex)poly.VerticesAray[nCount]).Vertex;
                LORDERIAPointEx pt2 = ((LORDERIAVertex)poly.VerticesAray[nCount + 1]).Vertex;
                if (Math.Abs(pt1.X - pt2.X) <= skipThreshold && Math.Abs(pt1.Y - pt2.Y) <= skipThreshold)
                {
                    poly.VerticesAray.RemoveAt(nCount + 1);
                    nCount--;
                }
            }
        }

        /// <summary>
        /// Stamps every ScanVertex in the given list; the callers here pass the shared polygonSV.
        /// </summary>
        public static void SetLineType(ArrayList polygonSV)
        {
            for (int i = 0; i < polygonSV.Count; i++)
            {
                ScanVertex scnVertex = (ScanVertex)polygonSV[i];
                scnVertex.LineType = LineType.TWOVERTICESPOLYLINE;
            }
        }

        /// <summary>
        /// Fills newP1..4 with the corners of a rectangle of width thickness around center→outer.
        /// newP1/newP2 sit half a thickness either side of center along the perpendicular, and
        /// newP3/newP4 sit the same way at outer. newP1/newP3 take the lower-X side, or the lower-Y
        /// side for a horizontal line, so callers test with IsOnLeft and swap. Halving thickness
        /// changes only the local copy.
        /// </summary>
        private static void SetRectaglePoints(LORDERIAPointEx center, LORDERIAPointEx outer, double thickness)
        {
            thickness /= 2;
            if (outer.X - center.X != 0)
            {
                double slop = (outer.Y - center.Y) / (outer.X - center.X);
                if (slop == 0)
                {
                    newP1.X = center.X;
                    newP1.Y = center.Y - thickness;

                    newP2.X = center.X;
                    newP2.Y = center.Y + thickness;

                    newP3.X = outer.X;
                    newP3.Y = outer.Y - thickness;

                    newP4.X = outer.X;
                    newP4.Y = outer.Y + thickness;
                }
                else
                {
                    // Stepping thickness/√(1+s²) in X along the perpendicular slope s moves
                    // exactly half a thickness. Example: center (0,0), outer (10,10), thickness 2
                    // gives s = −1 and a step of 0.707, so newP1 (−0.707,0.707) and newP2
                    // (0.707,−0.707).
                    slop = -1.0 / slop;

                    double divider = Math.Sqrt(1 + slop * slop);

                    newP1.X = center.X - thickness / divider;
                    newP1.Y = slop * newP1.X + center.Y - slop * center.X;

                    newP2.X = center.X + thickness / divider;
                    newP2.Y = slop * newP2.X + center.Y - slop * center.X;

                    newP3.X = outer.X - thickness / divider;
                    newP3.Y = slop * newP3.X + outer.Y - slop * outer.X;

                    newP4.X = outer.X + thickness / divider;
                    newP4.Y = slop * newP4.X + outer.Y - slop * outer.X;
                }
            }
            else
            {
                // Vertical line, also reached when center equals outer: the offsets are purely in
                // X.
                newP1.X = center.X - thickness;
                newP1.Y = center.Y;

                newP2.X = center.X + thickness;
                newP2.Y = center.Y;

                newP3.X = outer.X - thickness;
                newP3.Y = outer.Y;

                newP4.X = outer.X + thickness;
                newP4.Y = outer.Y;
            }
        }

        /// <summary>
        /// Uses the same corner construction as SetRectaglePoints but writes only newP3/newP4 at
        /// outer, keeping the start corners newP1/newP2.
        /// </summary>
        private static void SetTwoEndPoints(LORDERIAPointEx center, LORDERIAPointEx outer, double thickness)
        {
            thickness /= 2;
            if (outer.X - center.X != 0)
            {
                double slop = (outer.Y - center.Y) / (outer.X - center.X);
                if (slop == 0)
                {
                    newP3.X = outer.X;
                    newP3.Y = outer.Y - thickness;

                    newP4.X = outer.X;
                    newP4.Y = outer.Y + thickness;
                }
                else
                {
                    slop = -1.0 / slop;
                    newP3.X = outer.X - thickness / Math.Sqrt(1 + slop * slop);
                    newP3.Y = slop * newP3.X + outer.Y - slop * outer.X;

                    newP4.X = outer.X + thickness / Math.Sqrt(1 + slop * slop);
                    newP4.Y = slop * newP4.X + outer.Y - slop * outer.X;
                }
            }
            else
            {
                newP3.X = outer.X - thickness;
                newP3.Y = outer.Y;

                newP4.X = outer.X + thickness;
                newP4.Y = outer.Y;
            }
        }

        /// <summary>
        /// Swaps coordinates in place, so the static corner objects keep their identity.
        /// </summary>
        private static void SwapPoints(LORDERIAPointEx fstPt, LORDERIAPointEx scdPt)
        {
            double temp = fstPt.X;
            fstPt.X = scdPt.X;
            scdPt.X = temp;

            temp = fstPt.Y;
            fstPt.Y = scdPt.Y;
            scdPt.Y = temp;
        }

        /// <summary>
        /// Classifies the bend at mid: a counter-clockwise turn under π is left and anything else
        /// is right. turnAngle gets the size of the turn in [0, π]. Example: a 90° right turn
        /// returns false with turnAngle π/2, and a straight run counts as left with turnAngle 0.
        /// turnAngle and leftTurn are static and are read by the bend code right after this call.
        /// </summary>
        private static bool TurnsToLeft(LORDERIAPointEx fst, LORDERIAPointEx mid, LORDERIAPointEx scd)
        {
            double turn = GetAngleDifference(fst, mid, scd);
            if (turn < Math.PI)
            {
                turnAngle = turn;
                leftTurn = true;
            }
            else
            {
                leftTurn = false;
                turnAngle = 2.0 * Math.PI - turn;
            }
            return leftTurn;
        }
        #endregion Sub-functions

        #region Class Variables
        /// <summary>
        /// Upper gap bound in IsOnLeft; gaps above it count as left.
        /// </summary>
        private const double HIGH_THRESHOULD = 6.2830853071795865;
        private const double LOW_THRESHOULD = 0.0001;
        /// <summary>
        /// Bends turning up to 144° are mitered; sharper ones get a bevel quad.
        /// </summary>
        private const double MITER_ANGLE_THRESHOULD = 144.0 / 180.0 * Math.PI;
        /// <summary>
        /// Round caps use ROUND_EDGE_STEPS − 1 = 3 arc points at STEP_ANGLE spacing, 45° to 135°
        /// past the starting corner.
        /// </summary>
        private const int ROUND_EDGE_STEPS = 4;
        /// <summary>
        /// Scratch angles shared by GetAngleDifference and the inline arc loops; they hold no value
        /// from one use to the next.
        /// </summary>
        private static double anFst;
        private static double anScd;
        /// <summary>
        /// Corners of the previous segment, numbered the same way as newP1..4.
        /// </summary>
        private static LORDERIAPointEx lastP1 = new LORDERIAPointEx();
        private static LORDERIAPointEx lastP2 = new LORDERIAPointEx();
        private static LORDERIAPointEx lastP3 = new LORDERIAPointEx();
        private static LORDERIAPointEx lastP4 = new LORDERIAPointEx();
        /// <summary>
        /// The first segment's start corners, saved for the closing joint of a Flag 1 loop.
        /// </summary>
        private static LORDERIAPointEx leftFirstNode = new LORDERIAPointEx();
        private static bool leftTurn;
        /// <summary>
        /// Corners of the segment being built: 1 and 3 on the right of travel at its start and end,
        /// 2 and 4 on the left.
        /// </summary>
        private static LORDERIAPointEx newP1 = new LORDERIAPointEx();
        private static LORDERIAPointEx newP2 = new LORDERIAPointEx();
        private static LORDERIAPointEx newP3 = new LORDERIAPointEx();
        private static LORDERIAPointEx newP4 = new LORDERIAPointEx();
        /// <summary>
        /// Output rings. The field is public and returned by reference, so its contents change with
        /// the next line or polyline call.
        /// </summary>
        public static ArrayList polygonSV = new ArrayList();
        private static LORDERIAPointEx rightFirstNode = new LORDERIAPointEx();
        /// <summary>
        /// Jitter amplitude, thickness × 1E-5, set by GetThickLine.
        /// </summary>
        private static double randomTresh;
        private static Random rndm = new Random();
        /// <summary>
        /// Consecutive points closer than this on both axes count as one vertex.
        /// </summary>
        private const double skipThreshold = 0.0001;
        private const double STEP_ANGLE = Math.PI / 4;
        /// <summary>
        /// Number of 45° arc points in a round joint, taken from turnAngle.
        /// </summary>
        private static int steps = 0;
        private static double stpdAngle;
        private static double sttAngle;
        /// <summary>
        /// Size of the last turn in [0, π], set by TurnsToLeft.
        /// </summary>
        private static double turnAngle;
        #endregion Class Variables

    }
}
