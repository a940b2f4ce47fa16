/*
 * Closes gaps between drawing entities and converts splines into cubic Bezier pieces. For gap
 * closing, CreateTree loads the two end points of each open entity into a GapsTree under that
 * entity's list position, DrawLines pairs each unpaired end point with a neighbour found inside a
 * threshold box, and CloseGapsInDocumentEntitiesEx turns each pair into a connecting line while
 * tracking chains of joined entities. For splines, ExtractBezierFromSpline builds one cubic
 * directly from up to three control points, or has GenerateDegree3BezierPieces split the spline at
 * its knots with DecomposeSplineIntoBeziers. Quadratic pieces are then raised and higher-degree
 * pieces lowered to cubic, and each is wrapped as a LORDERIADeg3Bezier carrying the spline's
 * thickness, line cap and line join. BezierCurveFunc separately evaluates a rational Bezier of
 * degree one to three at one parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace VALDETIA
{
    internal partial class DXFTools
    {
        public partial class LORDERIAUtility
        {
            /// <summary>
            /// Returns one LORDERIALine per accepted end-point pair; an end point within Threshold of
            /// another end point on both X and Y is a candidate. plyLineList only tracks which
            /// entities are already chained, so a pair whose entities already sit at two chain ends
            /// joins those chains instead of starting another one.
            /// </summary>
            public static ArrayList CloseGapsInDocumentEntitiesEx(ArrayList entityList, String LayerName, double Threshold)
            {
                int i;
                int j = 0;

                ArrayList vertexAdded = new ArrayList();
                GapsTree lineTree = new GapsTree();
                // The threshold has to be set before CreateTree fills the tree and DrawLines
                // queries it, because DrawLines builds its search box from threasHold.
                lineTree.threasHold = Threshold;
                // Each end point is stored with the position of its entity in entityList, which is
                // what lets i1 and i2 below index entityList directly.
                CreateTree(entityList, lineTree);
                ArrayList isolatedEtys = new ArrayList();
                // vertexAdded holds the found pairs flat, partner point first and searching point
                // second, so elements 2k and 2k+1 form one pair.
                vertexAdded = DrawLines(lineTree, isolatedEtys);
                // plyLineList holds chains as ETLLWPolyLine objects whose EntityList is the
                // ordered run of source entities joined so far; only the first and last entries of
                // each chain are compared below.
                ArrayList plyLineList = new ArrayList();
                ArrayList gapsClosedLines = new ArrayList();
                LORDERIAEntity newPly = new ETLLWPolyLine();
                // Steps by two over the flat pair list; the bound Count - 1 keeps i + 1 in range
                // even if the count were odd.
                for (i = 0; i < vertexAdded.Count - 1; i += 2)
                {
                    double x1 = ((NodePoint)vertexAdded[i]).X;
                    double y1 = ((NodePoint)vertexAdded[i]).Y;
                    int i1 = ((NodePoint)vertexAdded[i]).index;

                    double x2 = ((NodePoint)vertexAdded[i + 1]).X;
                    double y2 = ((NodePoint)vertexAdded[i + 1]).Y;
                    int i2 = ((NodePoint)vertexAdded[i + 1]).index;

                    LORDERIAEntity lin = new LORDERIALine(x1, y1, x2, y2);
                    lin.LayerName = LayerName;
                    LORDERIAEntity en1 = (LORDERIAEntity)entityList[i1];
                    LORDERIAEntity en2 = (LORDERIAEntity)entityList[i2];

                    // polyIndex1 is the first chain whose head or tail is en1 or en2, and
                    // polyIndex2 a later such chain. setAsStartPoint1 is true when the first chain
                    // matched at its tail, and setAsStartPoint2 is true when the second chain
                    // matched at its head. These two flags decide which chains are reversed before
                    // a merge.
                    int polyIndex1 = -1;
                    int polyIndex2 = -1;
                    bool setAsStartPoint1 = false;
                    bool setAsStartPoint2 = false; 

                    // Each chain is tested in the order tail-en1, tail-en2, head-en1, head-en2 and
                    // counts once, at its first hit. Example: chains A=[e1,e2] and B=[e5,e4] with
                    // the pair (e2,e4) give polyIndex1=0 with setAsStartPoint1 true, because A's
                    // tail is e2. They give polyIndex2=1 with setAsStartPoint2 false, because B
                    // matched at its tail e4.
                    for (j = 0; j < plyLineList.Count; j++)
                    {
                        ETLLWPolyLine plyLine = (ETLLWPolyLine)plyLineList[j];
                        if (plyLine.EntityList[plyLine.EntityList.Count - 1] == en1)
                        {
                            if (polyIndex1 == -1)
                            {
                                polyIndex1 = j;
                                setAsStartPoint1 = true;
                            }
                            else
                            {
                                polyIndex2 = j;
                            }
                        }
                        else if (plyLine.EntityList[plyLine.EntityList.Count - 1] == en2)
                        {
                            if (polyIndex1 == -1)
                            {
                                polyIndex1 = j;
                                setAsStartPoint1 = true;
                            } 
                            else
                            {
                                polyIndex2 = j;
                            }
                        }
                        else if (plyLine.EntityList[0] == en1)
                        {
                            if (polyIndex1 == -1)
                            {
                                polyIndex1 = j;
                            }
                            else
                            {
                                polyIndex2 = j;
                                // A head match on a second chain is already in the orientation the
                                // merge needs, so it needs no reversal.
                                setAsStartPoint2 = true;
                            }
                        }
                        else if (plyLine.EntityList[0] == en2)
                        {
                            if (polyIndex1 == -1)
                            {
                                polyIndex1 = j;
                            } 
                            else
                            {
                                polyIndex2 = j;
                                setAsStartPoint2 = true;
                            }
                        }
                    }

                    if (polyIndex1 > -1)
                    {
                        // The pair links ends of two different chains, so the two chains are
                        // merged into one.
                        if (polyIndex2 > -1)
                        {
                            ETLLWPolyLine plyLine1 = (ETLLWPolyLine)plyLineList[polyIndex1];
                            ETLLWPolyLine plyLine2 = (ETLLWPolyLine)plyLineList[polyIndex2];
                            
                            // Reversal puts the linked entity at the tail of the first chain and
                            // at the head of the second, so appending keeps the run continuous. In
                            // the A and B example, A stays [e1,e2], B is reversed to [e4,e5], and
                            // A becomes [e1,e2,e4,e5].
                            if (!setAsStartPoint1)
                            {
                                plyLine1.EntityList.Reverse();
                            }
                            if (!setAsStartPoint2)
                            {
                                plyLine2.EntityList.Reverse();
                            }
                            gapsClosedLines.Add(lin);

                            plyLine1.EntityList.AddRange(plyLine2.EntityList);
                            // polyIndex2 is found later in the scan than polyIndex1, so it is the
                            // larger index and removing it leaves polyIndex1 pointing at the
                            // merged chain.
                            plyLineList.RemoveAt(polyIndex2);
                        }
                        else
                        {
                            // Only one chain touches the pair, so the other entity is added at the
                            // matched end: at the tail by Add, or at the head by Insert at 0. It
                            // is not added when it already sits at the opposite end, which is the
                            // case where the gap closes the chain into a loop; the connecting line
                            // is still returned.
                            ETLLWPolyLine plyLine1 = (ETLLWPolyLine)plyLineList[polyIndex1];
                            if (plyLine1.EntityList[plyLine1.EntityList.Count - 1] == en1)
                            {
                                gapsClosedLines.Add(lin);
                                if (en2 != plyLine1.EntityList[0]) plyLine1.EntityList.Add(en2);
                            }
                            else if (plyLine1.EntityList[plyLine1.EntityList.Count - 1] == en2)
                            {
                                gapsClosedLines.Add(lin);
                                if (en1 != plyLine1.EntityList[0]) plyLine1.EntityList.Add(en1);
                            }
                            else if (plyLine1.EntityList[0] == en1)
                            {
                                gapsClosedLines.Add(lin);
                                if (en2 != plyLine1.EntityList[plyLine1.EntityList.Count - 1])
                                {
                                    plyLine1.EntityList.Insert(0, en2);
                                }
                            }
                            else if (plyLine1.EntityList[0] == en2)
                            {
                                gapsClosedLines.Add(lin);
                                if (en1 != plyLine1.EntityList[plyLine1.EntityList.Count - 1])
                                {
                                    plyLine1.EntityList.Insert(0, en1);
                                }
                            }
                        }
                    }
                    else
                    {
                        // No chain touches either entity, so a new chain starts with en1 and en2.
                        // The two are the same entity when both end points of one entity lie
                        // within the threshold of each other, and it is then listed once.
                        newPly = new ETLLWPolyLine();
                        ((ETLLWPolyLine)(newPly)).EntityList.Add(en1);
                        gapsClosedLines.Add(lin);
                        if (en1 != en2)
                        {
                            ((ETLLWPolyLine)(newPly)).EntityList.Add(en2);
                        }
                        ((ETLLWPolyLine)(newPly)).LayerName = LayerName;
                        plyLineList.Add(newPly);
                    }
                }
                // Each branch above adds the connecting line once, so the result has one line per
                // pair in vertexAdded; the chains themselves are not returned.
                return gapsClosedLines;
            }

            /// <summary>
            /// Pairs the end points stored in ltree. For each point not yet used, it sets
            /// searchNode and a square box of half-width threasHold around it, runs the range
            /// search from root, and takes nearest() as the partner; a null result means no partner
            /// was found. IsolatedEtys collects indices of entities whose searched ends found no
            /// partner, and it is pruned when those entities pair later.
            /// </summary>
            public static ArrayList DrawLines(GapsTree ltree, ArrayList IsolatedEtys)
            {
                ArrayList vertexPair = new ArrayList();
                foreach (NodePoint nP in ltree.pointList)
                {
                    if (!nP.added)
                    {
                        // Set before the search and reset below if no partner is found.
                        nP.added = true;
                        ltree.searchNode = nP;
                        // Example: a point at (10, 5) with threasHold 0.5 gives the box X 9.5 to
                        // 10.5 and Y 4.5 to 5.5.
                        ltree.maxX = nP.X + ltree.threasHold;
                        ltree.minX = nP.X - ltree.threasHold;
                        ltree.maxY = nP.Y + ltree.threasHold;
                        ltree.minY = nP.Y - ltree.threasHold;

                        ltree.range(ltree.root, true);
                        NodePoint fnP = ltree.nearest();
                        bool isolated = true;
                        if (fnP != null)
                        {
                            // Entities that gain a pair are removed from the isolated list.
                            for (int i = 0; i < IsolatedEtys.Count; i++)
                            {
                                // Entries are entity indices stored as boxed ints, matching
                                // NodePoint.index, so the cast and comparison work on those
                                // values.
                                int val = (int)IsolatedEtys[i];
                                if (val == fnP.index || val == nP.index)
                                {
                                    IsolatedEtys.RemoveAt(i);
                                    // i-- keeps the scan on the element that shifted into position
                                    // i after RemoveAt.
                                    i--;
                                }
                            }
                            // Partner first and searcher second; CloseGapsInDocumentEntitiesEx
                            // reads these as elements i and i + 1.
                            vertexPair.Add(fnP);
                            vertexPair.Add(nP);
                            // Marking the partner stops the foreach from starting a new search
                            // from it.
                            fnP.added = true;                          
                            isolated = false;
                        }
                        if (isolated)
                        {
                            // Resetting added undoes the mark set before the search, so the point
                            // again counts as unpaired.
                            nP.added = false;
                            int etyIndex = nP.index;
                            // The index is recorded only once, and not at all if another end of
                            // the same entity is already in a pair, so an entity with one
                            // connected end is not counted as isolated.
                            bool contains = false;
                            for (int i = 0; i < IsolatedEtys.Count; i++)
                            {
                                if ((int)IsolatedEtys[i] == etyIndex)
                                {
                                    contains = true;
                                    break;
                                }
                            }
                            for (int i = 0; i < vertexPair.Count; i++)
                            {
                                if (((NodePoint)vertexPair[i]).index == etyIndex)
                                {
                                    contains = true;
                                    break;
                                }
                            }
                            if(!contains)
                            IsolatedEtys.Add(etyIndex);
                        }
                    }
                }
                return vertexPair;
            }

            /// <summary>
            /// Adds the start and end point of each open entity to lineTree with Extreme.START and
            /// Extreme.END, both under the same counter i. Entities the switch skips still advance
            /// i, since NodePoint.index is later used to look entities up in entityList. Returns
            /// the skipped entities: circles, ellipses, vertices, polylines whose Flag is not zero,
            /// and any type the switch does not list.
            /// </summary>
            public static ArrayList CreateTree(ArrayList entityList, GapsTree lineTree)
            {
                ArrayList IsolatedEtys = new ArrayList();
                int i = 0;
                foreach (LORDERIAEntity ety in entityList)
                {
                    bool inTree = false;
                    switch (ety.EntityType)
                    {
                        case EN_EntityType.LINE:

                            inTree = true;
                            lineTree.AddEntity(((LORDERIALine)ety).StartPoint, i, EN_EntityType.LINE, Extreme.START);
                            // The i++ on the END call gives both ends the same index before the
                            // counter moves on to the next entity.
                            lineTree.AddEntity(((LORDERIALine)ety).EndPoint, i++, EN_EntityType.LINE, Extreme.END);

                            break;
                        // Circles and ellipses add no points and fall through to the skipped list.
                        case EN_EntityType.CIRCLE:
                        case EN_EntityType.ELLIPSE:
                            break;
                        case EN_EntityType.ARC:

                            inTree = true;
                            LORDERIAArc arc = (LORDERIAArc)ety;
                            double radius = arc.Radius;
                            double angle = arc.StartParam;
                            double cx = arc.CenterPoint.X;
                            double cy = arc.CenterPoint.Y;
                            // Arc ends are the centre plus radius times (cos, sin) of StartParam
                            // and EndParam, taken in radians by Math.Cos and Math.Sin. Example:
                            // radius 2, centre (1, 1) and StartParam 0 give (3, 1).
                            LORDERIAPointEx startPt = new LORDERIAPointEx(radius * Math.Cos(angle) + cx, radius * Math.Sin(angle) + cy);
                            lineTree.AddEntity(startPt, i, EN_EntityType.ARC, Extreme.START);
                            angle = arc.EndParam;
                            LORDERIAPointEx endPt = new LORDERIAPointEx(radius * Math.Cos(angle) + cx, radius * Math.Sin(angle) + cy);
                            lineTree.AddEntity(endPt, i++, EN_EntityType.ARC, Extreme.END);

                            break;
                        case EN_EntityType.ELLIPTICALARC:

                            inTree = true;
                            LORDERIAPointEx ellStartPt = new LORDERIAPointEx();
                            LORDERIAPointEx ellEndPt = new LORDERIAPointEx();
                            // Both points are created empty and filled in place by
                            // FindExtreamsOfElipticalArc.
                            FindExtreamsOfElipticalArc((LORDERIAEllipse)ety, ellStartPt, ellEndPt);
                            lineTree.AddEntity(ellStartPt, i, EN_EntityType.ELLIPTICALARC, Extreme.START);
                            lineTree.AddEntity(ellEndPt, i++, EN_EntityType.ELLIPTICALARC, Extreme.END);

                            break;
                        case EN_EntityType.LWPOLYLINE:
                            inTree = true;
                            ETLLWPolyLine ety1 = (ETLLWPolyLine)ety;
                            ArrayList plyEntities = ety1.EntityList;
                            // Only the first and last sub-entities give the polyline's two ends,
                            // so EntityList must not be empty. The start comes from a LINE's
                            // StartPoint or an ARC's StartParam, and the end from a LINE's
                            // EndPoint or an ARC's EndParam, computed the same way as for a
                            // standalone arc.
                            LORDERIAEntity enty1 = (LORDERIAEntity)plyEntities[0];
                            LORDERIAEntity enty2 = (LORDERIAEntity)plyEntities[plyEntities.Count - 1];
                            if (enty1.EntityType == EN_EntityType.LINE)
                            {
                                lineTree.AddEntity(((LORDERIALine)enty1).StartPoint, i, EN_EntityType.LWPOLYLINE, Extreme.START);

                            }
                            else if (enty1.EntityType == EN_EntityType.ARC)
                            {
                                LORDERIAArc tarc = (LORDERIAArc)enty1;
                                double tradius = tarc.Radius;
                                double tangle = tarc.StartParam;
                                double tcx = tarc.CenterPoint.X;
                                double tcy = tarc.CenterPoint.Y;
                                LORDERIAPointEx tstartPt = new LORDERIAPointEx(tradius * Math.Cos(tangle) + tcx, tradius * Math.Sin(tangle) + tcy);
                                lineTree.AddEntity(tstartPt, i, EN_EntityType.LWPOLYLINE, Extreme.START);
                            }
                            if (enty2.EntityType == EN_EntityType.LINE)
                            {
                                lineTree.AddEntity(((LORDERIALine)enty2).EndPoint, i++, EN_EntityType.LWPOLYLINE, Extreme.END);
                            }
                            else if (enty2.EntityType == EN_EntityType.ARC)
                            {
                                LORDERIAArc tarc = (LORDERIAArc)enty2;
                                double tradius = tarc.Radius;
                                double tcx = tarc.CenterPoint.X;
                                double tcy = tarc.CenterPoint.Y;
                                double tangle = tarc.EndParam;
                                LORDERIAPointEx tendPt = new LORDERIAPointEx(tradius * Math.Cos(tangle) + tcx, tradius * Math.Sin(tangle) + tcy);
                                lineTree.AddEntity(tendPt, i++, EN_EntityType.LWPOLYLINE, Extreme.END);
                            }
                            break;
                        case EN_EntityType.VERTEX:
                            break;
                        case EN_EntityType.POLYLINE:
                            LORDERIAPolyLine ty = (LORDERIAPolyLine)ety;
                            // Only polylines with Flag equal to 0 contribute their first and last
                            // vertices; any other Flag leaves inTree false, and the polyline is
                            // returned as skipped.
                            if (ty.Flag == 0)
                            {
                                inTree = true;
                                ArrayList list = ty.VerticesAray;
                                LORDERIAVertex s = (LORDERIAVertex)list[0];
                                LORDERIAVertex e = (LORDERIAVertex)list[list.Count - 1];
                                lineTree.AddEntity(s.Vertex, i, EN_EntityType.POLYLINE, Extreme.START);
                                lineTree.AddEntity(e.Vertex, i++, EN_EntityType.POLYLINE, Extreme.END);
                            }
                            break;
                        case EN_EntityType.SPLINE:
                            inTree = true;
                            LORDERIASpline ptsC = (LORDERIASpline)ety;
                            // The first control point and the control point at NoOfControlPoints -
                            // 1 are used as the spline's two end points.
                            LORDERIAPointEx sf = ptsC.ControlPoints[0];
                            LORDERIAPointEx ef = ptsC.ControlPoints[ptsC.NoOfControlPoints - 1];
                            lineTree.AddEntity(sf, i, EN_EntityType.SPLINE, Extreme.START);
                            lineTree.AddEntity(ef, i++, EN_EntityType.SPLINE, Extreme.END);
                            break;
                    }
                    if (!inTree)
                    {
                        // This advances the counter for an entity that added no points, so the
                        // next entity keeps its list position as its index.
                        i++;
                        IsolatedEtys.Add(ety);
                    }
                }

                return IsolatedEtys;
            }

            /// <summary>
            /// Computes the points at StartParam and EndParam of an elliptical arc and writes them
            /// into the two given points. (L, M) is the major-axis vector, Al its length and (al,
            /// am) its unit direction, so the vector must be non-zero. r is the minor to major
            /// ratio.
            /// </summary>
            public static void FindExtreamsOfElipticalArc(LORDERIAEllipse ellipticalArc, LORDERIAPointEx startPt, LORDERIAPointEx endPt)
            {
                double r = ellipticalArc.RatioMinorMajor;
                double L = ellipticalArc.EndMajorPoint.X;
                double M = ellipticalArc.EndMajorPoint.Y;
                double Al = Math.Sqrt(L * L + M * M);
                double al = L / Al;
                double am = M / Al;
                double t = Math.Cos(ellipticalArc.StartParam);
                double u = Math.Sin(ellipticalArc.StartParam);
                // E and N are the cosine and sine of the parameter plus the major-axis angle,
                // since al*t - am*u expands to cos(angle + t) and am*t + al*u to sin(angle + t).
                double E = al * t - am * u;
                double N = am * t + al * u;
                // Expanding the sums gives centre + Al*cos t along the major axis + r*Al*sin t
                // along the axis turned 90 degrees anticlockwise. Example: major (2, 0), r 0.5 and
                // a parameter of 90 degrees give centre + (0, 1).
                startPt.X = ellipticalArc.CenterPoint.X + (1.0 - r) * L * t + r * Al * E;
                startPt.Y = ellipticalArc.CenterPoint.Y + (1.0 - r) * M * t + r * Al * N;
                t = Math.Cos(ellipticalArc.EndParam);
                u = Math.Sin(ellipticalArc.EndParam);
                E = al * t - am * u;
                N = am * t + al * u;
                endPt.X = ellipticalArc.CenterPoint.X + (1.0 - r) * L * t + r * Al * E;
                endPt.Y = ellipticalArc.CenterPoint.Y + (1.0 - r) * M * t + r * Al * N;
            }

            /// <summary>
            /// Evaluates a rational Bezier at parameter u, normally 0 to 1, for degree 1, 2 or 3
            /// using P[0] to P[degree]. W is the Bernstein-weighted sum of the control weights, and
            /// X and Y are the weighted sums of coordinate times weight divided by that W, so W
            /// must be non-zero. Any other degree returns the new point with its default fields.
            /// </summary>
            public static LORDERIAPointEx BezierCurveFunc(LORDERIAPointEx[] P, double u, int degree)
            {
                LORDERIAPointEx pt = new LORDERIAPointEx();
                switch (degree)
                {
                    case 1:

                        // Example at u 0.5: P0 (0, 0) with W 1 and P1 (2, 0) with W 3 give W 2 and
                        // X (0 + 0.5*2*3)/2 = 1.5, which is pulled toward the heavier point.
                        pt.W = (1 - u) * P[0].W + u * P[1].W;
                        pt.X = ((1 - u) * P[0].X * P[0].W + u * P[1].X * P[1].W) / pt.W;
                        pt.Y = ((1 - u) * P[0].Y * P[0].W + u * P[1].Y * P[1].W) / pt.W;
                        break;
                    case 2:

                        pt.W = (1 - u) * (1 - u) * P[0].W + 2 * u * (1 - u) * P[1].W + u * u * P[2].W;
                        pt.X = ((1 - u) * (1 - u) * P[0].X * P[0].W + 2 * u * (1 - u) * P[1].X * P[1].W + u * u * P[2].X * P[2].W) / pt.W;
                        pt.Y = ((1 - u) * (1 - u) * P[0].Y * P[0].W + 2 * u * (1 - u) * P[1].Y * P[1].W + u * u * P[2].Y * P[2].W) / pt.W;
                        break;
                    case 3:

                        pt.W = (1 - u) * (1 - u) * (1 - u) * P[0].W + 3 * u * (1 - u) * (1 - u) * P[1].W + 3 * u * u * (1 - u) * P[2].W + u * u * u * P[3].W;
                        pt.X = ((1 - u) * (1 - u) * (1 - u) * P[0].X * P[0].W + 3 * u *
                              (1 - u) * (1 - u) * P[1].X * P[1].W + 3 * u * u * (1 - u) * P[2].X *
                              P[2].W + u * u * u * P[3].X * P[3].W) / pt.W;

                        pt.Y = ((1 - u) * (1 - u) * (1 - u) * P[0].Y * P[0].W + 3 * u *
                              (1 - u) * (1 - u) * P[1].Y * P[1].W + 3 * u * u * (1 - u) * P[2].Y *
                              P[2].W + u * u * u * P[3].Y * P[3].W) / pt.W;
                        break;
                    default: break;
                }
                return pt;
            }

            /// <summary>
            /// Returns a new list of LORDERIADeg3Bezier pieces for the spline.
            /// </summary>
            public static ArrayList SplineToBeziers(LORDERIASpline spline)
            {
                ArrayList curves = new ArrayList();
                ExtractBezierFromSpline(spline, curves);
                return curves;
            }

            /// <summary>
            /// Splines with fewer than four control points become one cubic built directly from
            /// those points without reading the knots; four or more go through knot decomposition.
            /// </summary>
            public static void ExtractBezierFromSpline(LORDERIASpline spline, ArrayList curves)
            {
                int noOfControlPoints = spline.ControlPoints.Length;
                double[] knots = spline.Knots;
                LORDERIAPointEx[] controlPoints = spline.ControlPoints;
                if (noOfControlPoints < 4)
                {
                    LORDERIAPointEx[] fourCtrlPts = new LORDERIAPointEx[4];
                    if (noOfControlPoints == 1)
                    {
                        // One control point: all four cubic points share it, giving a curve that
                        // collapses to that point.
                        fourCtrlPts[3] = fourCtrlPts[2] = fourCtrlPts[1] = fourCtrlPts[0] = controlPoints[0];
                    }
                    if (noOfControlPoints == 2)
                    {
                        // Two control points: the midpoint is used as the middle point of a
                        // quadratic, which is then raised to a cubic, so the result is the
                        // straight segment. Example: (0, 0) and (3, 0) give midpoint (1.5, 0) and
                        // inner points (1, 0) and (2, 0).
                        double midPtX = (controlPoints[0].X + controlPoints[1].X) / 2;
                        double midPtY = (controlPoints[0].Y + controlPoints[1].Y) / 2;
                        LORDERIAPointEx sPt = controlPoints[0];
                        LORDERIAPointEx mPt = new LORDERIAPointEx(midPtX, midPtY);
                        LORDERIAPointEx ePt = controlPoints[1];
                        double dx1 = 2.0 / 3.0 * (mPt.X - sPt.X);
                        double dy1 = 2.0 / 3.0 * (mPt.Y - sPt.Y);
                        double dx2 = 2.0 / 3.0 * (mPt.X - sPt.X) + 1.0 / 3.0 * (ePt.X - sPt.X);
                        double dy2 = 2.0 / 3.0 * (mPt.Y - sPt.Y) + 1.0 / 3.0 * (ePt.Y - sPt.Y);
                        fourCtrlPts[0] = sPt;
                        fourCtrlPts[1] = new LORDERIAPointEx(sPt.X + dx1, sPt.Y + dy1);
                        fourCtrlPts[2] = new LORDERIAPointEx(sPt.X + dx2, sPt.Y + dy2);
                        fourCtrlPts[3] = ePt;
                    }
                    if (noOfControlPoints == 3)
                    {
                        LORDERIAPointEx sPt = controlPoints[0];
                        LORDERIAPointEx dPt = controlPoints[1];
                        LORDERIAPointEx ePt = controlPoints[2];
                        double dx1 = 2.0 / 3.0 * (dPt.X - sPt.X);
                        double dy1 = 2.0 / 3.0 * (dPt.Y - sPt.Y);
                        // Three control points are raised from quadratic to cubic; S + 2/3(D - S)
                        // + 1/3(E - S) equals E + 2/3(D - E), the second inner point of an
                        // elevated quadratic.
                        double dx2 = 2.0 / 3.0 * (dPt.X - sPt.X) + 1.0 / 3.0 * (ePt.X - sPt.X);
                        double dy2 = 2.0 / 3.0 * (dPt.Y - sPt.Y) + 1.0 / 3.0 * (ePt.Y - sPt.Y);
                        fourCtrlPts[0] = sPt;
                        fourCtrlPts[1] = new LORDERIAPointEx(sPt.X + dx1, sPt.Y + dy1);
                        fourCtrlPts[2] = new LORDERIAPointEx(sPt.X + dx2, sPt.Y + dy2);
                        fourCtrlPts[3] = ePt;
                    }
                    // The single cubic takes the spline's thickness, cap and join, the same as
                    // pieces built by CreateDegreeThreeBeziers.
                    LORDERIADeg3Bezier bezier = new LORDERIADeg3Bezier(fourCtrlPts);
                    bezier.Thickness = spline.Thickness;
                    bezier.SetLineCapType(spline.GetLineCapType());
                    bezier.SetLineJoinType(spline.GetLineJoinType());
                    curves.Add(bezier);
                    return;
                }
                GenerateDegree3BezierPieces(spline, curves);
            }

            /// <summary>
            /// Splits a spline of four or more control points into Bezier pieces and emits each
            /// piece as a cubic.
            /// </summary>
            private static void GenerateDegree3BezierPieces(LORDERIASpline spline, ArrayList curves)
            {
                ArrayList modifiedControlPoints;

                double[] knots = spline.Knots;
                LORDERIAPointEx[] controlPoints = spline.ControlPoints;

                ArrayList newControlPoints = new ArrayList();
                LORDERIAPointEx[] bezierCntrlPoints = new LORDERIAPointEx[4];

                int n = knots.Length - 1;
                int m = controlPoints.Length - 1;
                // The degree follows from the knot count being the control point count plus p + 1.
                // Example: 7 control points and 11 knots give n 10, m 6 and p 3.
                int p = n - m - 1;
                int noOfBeziersGen = 0;

                // X and Y are multiplied by W in place so the knot insertion blends homogeneous
                // points; W itself is blended alongside them during decomposition.
                for (int i = 0; i < controlPoints.Length; i++)
                {
                    controlPoints[i].X *= controlPoints[i].W;
                    controlPoints[i].Y *= controlPoints[i].W;
                }

                // m, the last control point index, is passed as n, so inside the routine m becomes
                // the last knot index. noOfBeziersGen receives the piece count.
                DecomposeSplineIntoBeziers(m, p, knots, controlPoints, ref noOfBeziersGen, newControlPoints);

                // Degree 2 pieces are raised to cubic from their points as decomposed, with X and
                // Y still multiplied by W.
                if (p == 2)
                {
                    LORDERIAPointEx controlPoint1 = new LORDERIAPointEx();
                    LORDERIAPointEx controlPoint2 = new LORDERIAPointEx();
                    for (int i = 0; i < noOfBeziersGen; i++)
                    {
                        LORDERIAPointEx[] quadraticCtrlPts = (LORDERIAPointEx[])(newControlPoints[i]);
                        ConvertQuadraticToCubicBezier(quadraticCtrlPts[0], quadraticCtrlPts[1], quadraticCtrlPts[2], controlPoint1, controlPoint2);
                        bezierCntrlPoints[0] = quadraticCtrlPts[0];
                        bezierCntrlPoints[1] = controlPoint1;
                        bezierCntrlPoints[2] = controlPoint2;
                        bezierCntrlPoints[3] = quadraticCtrlPts[2];
                        CreateDegreeThreeBeziers(bezierCntrlPoints, spline, curves);
                    }
                }
                else if (p == 3)
                {
                    // Degree 3 pieces only need X and Y divided by W to return to plain
                    // coordinates; W is kept on the copied points.
                    for (int i = 0; i < noOfBeziersGen; i++)
                    {
                        bezierCntrlPoints = (LORDERIAPointEx[])(newControlPoints[i]);
                        LORDERIAPointEx[] weightedPts = new LORDERIAPointEx[4];
                        weightedPts[0] = new LORDERIAPointEx();
                        weightedPts[0].X = bezierCntrlPoints[0].X / bezierCntrlPoints[0].W;
                        weightedPts[0].Y = bezierCntrlPoints[0].Y / bezierCntrlPoints[0].W;
                        weightedPts[0].W = bezierCntrlPoints[0].W;

                        weightedPts[1] = new LORDERIAPointEx();
                        weightedPts[1].X = bezierCntrlPoints[1].X / bezierCntrlPoints[1].W;
                        weightedPts[1].Y = bezierCntrlPoints[1].Y / bezierCntrlPoints[1].W;
                        weightedPts[1].W = bezierCntrlPoints[1].W;

                        weightedPts[2] = new LORDERIAPointEx();
                        weightedPts[2].X = bezierCntrlPoints[2].X / bezierCntrlPoints[2].W;
                        weightedPts[2].Y = bezierCntrlPoints[2].Y / bezierCntrlPoints[2].W;
                        weightedPts[2].W = bezierCntrlPoints[2].W;

                        weightedPts[3] = new LORDERIAPointEx();
                        weightedPts[3].X = bezierCntrlPoints[3].X / bezierCntrlPoints[3].W;
                        weightedPts[3].Y = bezierCntrlPoints[3].Y / bezierCntrlPoints[3].W;
                        weightedPts[3].W = bezierCntrlPoints[3].W;
                        CreateDegreeThreeBeziers(weightedPts, spline, curves);
                    }
                }
                else
                {
                    // Higher degrees are lowered one step at a time. Each pass turns every piece
                    // of degree p into one of degree p - 1 and writes it back into
                    // newControlPoints by position, until p reaches 3.
                    modifiedControlPoints = new ArrayList();
                    while (p > 3)
                    {
                        ReduceDegreeOfBezier(newControlPoints, p, modifiedControlPoints);
                        for (int k = 0; k < modifiedControlPoints.Count; k++)
                        {
                            newControlPoints[k] = modifiedControlPoints[k];
                        }
                        // Cleared so the next pass collects only its own pieces.
                        modifiedControlPoints.Clear();
                        p--;
                    }
                    for (int i = 0; i < noOfBeziersGen; i++)
                    {
                        bezierCntrlPoints = (LORDERIAPointEx[])(newControlPoints[i]);
                        CreateDegreeThreeBeziers(bezierCntrlPoints, spline, curves);
                    }
                }
            }

            /*--------------------------------------------------------------
        * Routine Name  Decompose_SplineInto_Beziers
        *
        * Parameters    n                          input       index of last knot
        *               p                          input       spline degree
        *               knots                      input       knot array
        *               currentControlPoints       input       old control points array
        *               nb                         output      number of new Bezier curves
        *               newControlPoints           output      new control points
        *--------------------------------------------------------------*/

            private static void DecomposeSplineIntoBeziers(int n, int p, double[] knots,
                                                            LORDERIAPointEx[] currentControlPoints, ref int numberOfBeziers, ArrayList newControlPoints)
            {
                // m is the last knot index, and a and b mark the current knot span. The first
                // piece starts from clones of the first p + 1 control points.
                int m = (n + p + 1);
                int a = p, b = p + 1;
                bool pastLastControlPoint = false;
                numberOfBeziers = 0;
                // alphas holds the leading points that knot insertion produces for the piece after
                // the current one.
                LORDERIAPointEx[] alphas = new LORDERIAPointEx[p - 1];
                double[] numerators = new double[p - 1];
                LORDERIAPointEx[] tempControls = new LORDERIAPointEx[p + 1];
                for (int i = 0; i <= p; i++)
                {
                    tempControls[i] = (LORDERIAPointEx)currentControlPoints[i].Clone();
                }

                while (b < m)
                {
                    int i = b;
                    while ((b < m) && (knots[b + 1] == knots[b])) b++;
                    int mult = b - i + 1;
                    // A knot repeated p times already splits the curve; otherwise it is inserted r
                    // = p - mult more times. Example: cubic knots 0,0,0,0,1,2,2,2,2 with five
                    // control points. Knot 1 has mult 1 and is inserted twice; knot 2 then has
                    // mult 4 and needs no insertion, so two pieces result.
                    if (mult < p)
                    {
                        double[] UminusU_iPlusp = new double[p - mult];
                        double numer = knots[b] - knots[a];

                        for (int j = p; j > mult; j--)
                        {
                            // Entry j - mult - 1 is (knots[b] - knots[a]) / (knots[a + j] -
                            // knots[a]), the blend ratio for column j. In the example above both
                            // ratios are 1 / 2 = 0.5.
                            UminusU_iPlusp[j - mult - 1] = numer / (knots[a + j] - knots[a]);
                        }

                        int r = p - mult;
                        for (int j = 1; j <= r; j++)
                        {
                            int save = r - j;
                            // Each pass updates points from the right end down to mult + j,
                            // blending each with its left neighbour by the ratio. X, Y and W are
                            // blended the same way, which is why the weights were multiplied in
                            // beforehand.
                            for (int k = p; k >= mult + j; k--)
                            {
                                LORDERIAPointEx newTempCntrl = new LORDERIAPointEx();
                                double alpha = UminusU_iPlusp[k - mult - j];
                                newTempCntrl.X = alpha * tempControls[k].X + (1.0 - alpha) * tempControls[k - 1].X;
                                newTempCntrl.Y = alpha * tempControls[k].Y + (1.0 - alpha) * tempControls[k - 1].Y;
                                newTempCntrl.W = alpha * tempControls[k].W + (1.0 - alpha) * tempControls[k - 1].W;
                                tempControls[k] = newTempCntrl;
                            }
                            // After pass j, tempControls[p] becomes point save = r - j of the next
                            // piece, so the saved points fill the next piece from the left.
                            if (b < m)
                                alphas[save] = (LORDERIAPointEx)tempControls[p].Clone();
                        }
                    }
                    numberOfBeziers = (numberOfBeziers + 1);
                    // The array itself is stored, which is why tempControls is replaced with a
                    // fresh array before it is refilled.
                    newControlPoints.Add(tempControls);
                    tempControls = new LORDERIAPointEx[p + 1];
                    // Entries of alphas left null leave their slots empty for the original control
                    // points loaded below.
                    for (i = 0; i < alphas.Length; i++)
                    {
                        if (alphas[i] != null)
                        {
                            tempControls[i] = (LORDERIAPointEx)alphas[i].Clone();
                        }
                    }
                    alphas = new LORDERIAPointEx[p - 1];

                    if (b < m)
                    {
                        // The next piece takes original control points b - p + i for slots p -
                        // mult to p. An index past the last control point sets
                        // pastLastControlPoint, which ends decomposition without adding another
                        // piece.
                        for (i = (p - mult); i <= p; i++)
                        {
                            int z = b - p + i;
                            if (i >= 0 && z < currentControlPoints.Length)
                                tempControls[i] = (LORDERIAPointEx)currentControlPoints[b - p + i].Clone();
                            if (z >= currentControlPoints.Length)
                            {
                                pastLastControlPoint = true;
                                break;
                            }
                        }
                        // The knot just handled becomes the left end of the next span.
                        a = b;
                        b++;
                    }
                    if (pastLastControlPoint) break;
                }
            }

            /*--------------------------------------------------------------
            * Routine Name    ConvertQuadraticInto_CubicBezier
            *
            * Parameters      startPoint        input  associated with quadratic Bezier
            *                 controlPoint      input  associated with quadratic Bezier
            *                 endPoint          input  associated with quadratic Bezier
            *                 controlPoint1     output associated with cubic bezier
            *                 controlPoint2     output associated with cubic bezier
            *
            * Notes           Given the start, control and end points of a quadratic Bezier
            *                 curve, this routine computes two control points which, when
            *                 combined with the start and end points, for a cubic Bezier
            *                 curve with the same shape as the given quadratic curve.
            *--------------------------------------------------------------*/

            private static void ConvertQuadraticToCubicBezier(LORDERIAPointEx startPoint, LORDERIAPointEx controlPoint, LORDERIAPointEx endPoint, LORDERIAPointEx controlPoint1, LORDERIAPointEx controlPoint2)
            {
                // Q1 = S + 2/3(C - S) and Q2 = Q1 + (E - S)/3, which equals E + 2/3(C - E).
                // Example: S (0, 0), C (3, 3) and E (6, 0) give Q1 (2, 2) and Q2 (4, 2).
                controlPoint1.X = startPoint.X + 2.0 / 3.0 * (controlPoint.X - startPoint.X);
                controlPoint1.Y = startPoint.Y + 2.0 / 3.0 * (controlPoint.Y - startPoint.Y);
                controlPoint2.X = controlPoint1.X + (endPoint.X - startPoint.X) / 3.0;
                controlPoint2.Y = controlPoint1.Y + (endPoint.Y - startPoint.Y) / 3.0;
            }

            /*--------------------------------------------------------------
            * Routine Name    createDegreeThreeBeziers
            *
            * Parameters      cubicBezierCtrlPts     input  control points of cubic Bezier
            *                 spline                 input  spline
            *                 curves                 output 
            *--------------------------------------------------------------*/

            private static void CreateDegreeThreeBeziers(LORDERIAPointEx[] cubicBezierCtrlPts, LORDERIASpline spline, ArrayList curves)
            {
                // Wraps the four points in a LORDERIADeg3Bezier and copies the spline's thickness,
                // line cap and line join, so each piece carries the spline's style.
                LORDERIADeg3Bezier deg3Bezier = new LORDERIADeg3Bezier(cubicBezierCtrlPts);
                deg3Bezier.Thickness = spline.Thickness;
                deg3Bezier.SetLineCapType(spline.GetLineCapType());
                deg3Bezier.SetLineJoinType(spline.GetLineJoinType());
                curves.Add(deg3Bezier);
            }

            /*--------------------------------------------------------------
            * Routine Name ReduceDegreeOfBezier
            *
            * Parameters   beziers    input corresponding to new control points
            *              deg        input degree of bezier curve(p)
            *              Qw         input new control points
            *--------------------------------------------------------------*/

            private static void ReduceDegreeOfBezier(ArrayList beziers, int p, ArrayList Qw)
            {
                // Each piece in beziers has p + 1 points and becomes p points of degree p - 1,
                // which are added to Qw. The ends are copied, and the inner points are solved from
                // the elevation relation P_i = a_i*Q_(i-1) + (1 - a_i)*Q_i with a_i = i/p. The
                // solving runs forward from the left up to halfCheck and backward from the right
                // down to the middle.
                bool even = false;
                if (p % 2 == 0) even = true;

                if (p > 3)
                {
                    for (int b = 0; b < beziers.Count; b++)
                    {
                        LORDERIAPointEx[] Pw = (LORDERIAPointEx[])beziers[b];
                        LORDERIAPointEx[] qW = new LORDERIAPointEx[p];
                        int r = (p - 1) / 2;
                        int halfCheck;
                        if (p % 2 == 0)
                            halfCheck = r;
                        else
                            halfCheck = r - 1;

                        // Only X and Y are copied and solved; the new points keep the W of a fresh
                        // LORDERIAPointEx.
                        qW[0] = new LORDERIAPointEx();
                        qW[0].X = Pw[0].X;
                        qW[0].Y = Pw[0].Y;
                        qW[p - 1] = new LORDERIAPointEx();
                        qW[p - 1].X = Pw[p].X;
                        qW[p - 1].Y = Pw[p].Y;

                        // Example for p 4: r is 1 and halfCheck is 1, so Q1 = (P1 - 0.25*Q0)/0.75.
                        for (int i = 1; i <= halfCheck; i++)
                        {
                            double alpha = i * 1.0 / p;
                            double tempAlpha = 1 - alpha;

                            qW[i] = new LORDERIAPointEx();

                            qW[i].X = ((Pw[i].X) - alpha * qW[i - 1].X) / tempAlpha;
                            qW[i].Y = ((Pw[i].Y) - alpha * qW[i - 1].Y) / tempAlpha;
                        }
                        int left, right;
                        // left and right put the bounds in order so the backward loop runs at
                        // least once. For p 4 both are 2, giving Q2 = (P3 - 0.25*Q3)/0.75; for p 5
                        // both are 3.
                        if (p - 2 > r + 1)
                        {
                            left = p - 2;
                            right = r + 1;
                        }
                        else
                        {
                            left = r + 1;
                            right = p - 2;
                        }

                        for (int i = left; i >= right; i--)
                        {
                            double alpha = (double)(i + 1) / p;
                            qW[i] = new LORDERIAPointEx();
                            qW[i].X = ((Pw[i + 1].X) - (1.0 - alpha) * qW[i + 1].X) / alpha;
                            qW[i].Y = ((Pw[i + 1].Y) - (1.0 - alpha) * qW[i + 1].Y) / alpha;
                        }
                        // For odd p the middle point r is solved from both sides and the two
                        // results are averaged. Example for p 5: r is 2, ptLeft = (P2 -
                        // 0.4*Q1)/0.6 and ptRight = (P3 - 0.4*Q3)/0.6.
                        if (!even)
                        {
                            double alpha = (double)r / p;
                            double tempAlpha = 1.0 - alpha;
                            LORDERIAPointEx ptLeft = new LORDERIAPointEx();
                            ptLeft.X = ((Pw[r].X) - (alpha * qW[r - 1].X)) / (tempAlpha);
                            ptLeft.Y = ((Pw[r].Y) - (alpha * qW[r - 1].Y)) / (tempAlpha);

                            alpha = (double)(r + 1) / p;
                            LORDERIAPointEx ptRight = new LORDERIAPointEx();
                            ptRight.X = ((Pw[r + 1].X) - (1.0 - alpha) * qW[r + 1].X) / alpha;
                            ptRight.Y = ((Pw[r + 1].Y) - (1.0 - alpha) * qW[r + 1].Y) / alpha;

                            qW[r] = new LORDERIAPointEx();
                            qW[r].X = 0.5 * (ptLeft.X + ptRight.X);
                            qW[r].Y = 0.5 * (ptLeft.Y + ptRight.Y);
                        }
                        Qw.Add(qW);
                    }
                }
            }
        }
    }
}
