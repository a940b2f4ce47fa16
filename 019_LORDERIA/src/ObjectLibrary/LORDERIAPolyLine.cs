/*
 * Stores a polyline as an ordered ArrayList of LORDERIAVertex objects plus a flag, two widths and
 * a curve type, and adds polygon geometry to the usual entity operations. Move, scale and rotate
 * pass the same arguments to every vertex point. PolygonArea and IsPointInsidePolygon always treat
 * the last vertex as joined to the first. Offset calls CalculateOffset, which simplifies and
 * closes this polyline, splits a clone into polygons with RemoveSelfIntersections, shifts each
 * polygon's edges with CalculateOffsetPolyLine and splits the result again. For inward offsets it
 * also drops small loops. Several steps change verticesInfo in place.
 */
using System;
using System.Collections;
using LORDERIA.ObjectLibrary.DataStructures;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// This represents LORDERIAPolyLine, and is derived from LORDERIAEntity.
    /// </summary>
    [Serializable]
    public class LORDERIAPolyLine : LORDERIAEntity
    {
        /// <summary>
        /// Value 1 is what the edge-building methods treat as closed, adding an edge from the last
        /// vertex back to the first; RemoveCollinearAndClose sets it to 1.
        /// </summary>
        private int plFlag;
        private double startWidthVal;
        private double endWidthVal;
        private int curveTypeVal;
        /// <summary>
        /// Holds LORDERIAVertex entries in drawing order. The public constructor makes it empty,
        /// but it is null when the deserialization constructor skips reading, which is why most
        /// members test for null first.
        /// </summary>
        private ArrayList verticesInfo;
        /// <summary>
        /// Used with DoubleEQ for the collinear and vertical-edge tests. It is not serialized, so
        /// the deserialization constructor leaves it at 0.0; Clone does not copy it, so a clone
        /// gets the constructor default.
        /// </summary>
        private double tolerance;

        #region Public Properties

        /*for polyline*/

        /// <summary>
        /// This Indicates if the polyline is closed.
        /// </summary>
        public int Flag
        {
            get
            {
                return this.plFlag;
            }
            set
            {
                this.plFlag = value;
            }
        }

        /// <summary>
        /// This is the starting width of the ETLpolyline.
        /// </summary>
        public double StartWidth
        {
            get
            {
                return this.startWidthVal;
            }
            set
            {
                this.startWidthVal = value;
            }
        }

        /// <summary>
        /// This is the ending width of the ETLpolyline.
        /// </summary>
        public double EndWidth
        {
            get
            {
                return this.endWidthVal;
            }
            set
            {
                this.endWidthVal = value;
            }
        }

        /// <summary>
        /// This indicates the type of the LORDERIAPolyline.
        /// </summary>
        public int CurveType
        {
            get
            {
                return this.curveTypeVal;
            }
            set
            {
                this.curveTypeVal = value;
            }
        }

        /// <summary>
        /// Number of Vertices in the polyline
        /// </summary>
        public int VerticesNo
        {
            get
            {
                // Reports 0 instead of throwing when the list is null, so loops bounded by
                // VerticesNo then do nothing.
                int vertno = 0;
                if (this.verticesInfo != null)
                {
                    vertno = this.verticesInfo.Count;
                }

                return vertno;
            }
        }

        /// <summary>
        /// Vertex information of the ETLpolyline Entity.
        /// </summary>
        public LORDERIAVertex this[int index]
        {
            get
            {
                // Any index outside 0..Count-1, or a null list, yields null instead of an
                // exception.
                if (index >= 0 && verticesInfo != null
                    && index <= verticesInfo.Count - 1)
                    return (LORDERIAVertex)verticesInfo[index];
                else
                    return null;
            }
        }

        /// <summary>
        ///  Vertex information of the ETLpolyline Entity.
        /// </summary>
        public ArrayList VerticesAray
        {
            get
            {
                ArrayList vertices;
                if (this.verticesInfo != null)
                {
                    // Returns the live list, not a copy, so callers that add or remove items
                    // change this polyline; both branches give the same result as returning the
                    // field directly.
                    vertices = this.verticesInfo;
                }
                else
                {
                    vertices = null;
                }

                return vertices;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LORDERIAPolyLine()
        {
            entityType = EN_EntityType.POLYLINE;
            this.plFlag = 0;
            this.startWidthVal = 0.0;
            this.endWidthVal = 0.0;
            this.curveTypeVal = 0;
            this.verticesInfo = new ArrayList();
            this.tolerance = 0.00001;
        }

        /// <summary>
        /// Stores the vertex object itself, so later changes made through the caller's reference
        /// appear in the polyline; with a null list the vertex is dropped without notice. The ref
        /// parameter is never reassigned.
        /// </summary>
        public void AddVertex(ref LORDERIAVertex vertex)
        {
            if (this.verticesInfo != null)
            {
                this.verticesInfo.Add(vertex);
            }
        }

        /// <summary>
        /// Set a New Angle for the polyline Entity.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            if (this.verticesInfo != null)
            {
                int count = this.verticesInfo.Count;
                for (int pointer = 0; pointer < count; pointer++)
                {
                    // Each vertex point is rotated by its own SetNewAngle; widths, flag and curve
                    // type are left unchanged.
                    this[pointer].Vertex.SetNewAngle(angle);
                }
            }
        }

        /// <summary>
        /// Set a New Position for the polyline Entity, setting them relative to the given BasePos and InsertPos in the parameter.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            if (this.verticesInfo != null)
            {
                int count = this.verticesInfo.Count;
                for (int pointer = 0; pointer < count; pointer++)
                {
                    // BasePos and InsertPos are passed unchanged to every vertex, so all points
                    // are moved by the same rule.
                    this[pointer].Vertex.SetNewPos(BasePos, InsertPos);
                }
            }
        }

        /// <summary>
        /// Set a New Scale Factor for the polyline Entity using the parameters.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            if (this.verticesInfo != null)
            {
                int count = this.verticesInfo.Count;
                for (int pointer = 0; pointer < count; pointer++)
                {
                    // Only the vertex points receive the scale factors; StartWidth and EndWidth
                    // are not scaled.
                    this[pointer].Vertex.SetNewScaleFac(ScaleFacX, ScaleFacY);
                }
            }
        }

        /// <summary>
        /// Determine Min X,Y and Max X,Y for this entity only 
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // A null verticesInfo is treated like an empty one, as other members guard against null.
            if (this.verticesInfo != null && this.verticesInfo.Count > 0)
            {
                // Both corners are seeded from the first vertex so Min and Max start from a real
                // value; vertices (1,5), (4,2), (3,7) end with lower-left (1,2) and upper-right
                // (4,7).
                entityLowerLeftPt.X = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.X;
                entityLowerLeftPt.Y = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.Y;
                entityUpperRightPt.X = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.X;
                entityUpperRightPt.Y = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.Y;

                // The first vertex is visited again, which cannot change the result.
                foreach (LORDERIAVertex vertex in this.verticesInfo)
                {
                    entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, vertex.Vertex.X);
                    entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, vertex.Vertex.Y);
                    entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, vertex.Vertex.X);
                    entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, vertex.Vertex.Y);
                }
            }

            // False means there are no vertices and both corner points were left untouched; true
            // means they now hold the bounds.
            return (this.verticesInfo != null && this.verticesInfo.Count > 0);
        }

        /// <summary>
        /// Add proximity reference points for this entity only
        /// </summary>
        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // VerticesAray is the internal list, so this expects verticesInfo to be non-null; each
            // vertex point is added by reference, not copied.
            foreach (LORDERIAVertex vertex in VerticesAray)
            {
                proximityList.Add(vertex.Vertex);
            }

            // The base implementation receives the list with the vertex points already added, and
            // its result is returned.
            return base.ADDProximityPoint(proximityList);
        }

        /// <summary>
        /// This creates a deep copy of the Entity calling the cloning function of the base class and then
        /// setting the other properties explicitly.
        /// </summary>
        /// <returns LORDERIAPolyLine>Returns LORDERIAPolyLine</returns>
        public override object Clone()
        {
            // The new polyline starts with an empty vertex list and the default tolerance, then
            // receives the other fields.
            LORDERIAPolyLine newPoly = new LORDERIAPolyLine();
            this.CopyEntityFields(newPoly);
            newPoly.Flag = this.plFlag;
            newPoly.StartWidth = this.startWidthVal;
            newPoly.EndWidth = this.endWidthVal;
            newPoly.CurveType = this.curveTypeVal;

            if (this.verticesInfo != null)
            {
                double count = (double)this.verticesInfo.Count;

                for (int point = 0; point < count; point++)
                {
                    // Each vertex is cloned and appended in the same order, so the copy owns
                    // separate vertex objects.
                    LORDERIAVertex vert = (LORDERIAVertex)((LORDERIAVertex)this.verticesInfo[point]).Clone();
                    newPoly.AddVertex(ref vert);
                }
            }

            return newPoly;
        }

        public bool IsPointInsidePolygon(LORDERIAPointEx targetPt)
        {
            // Casts a ray from targetPt towards increasing X and counts edge crossings; an odd
            // count means inside. At least one vertex is required because the last one is read
            // first.
            int numberOfCrossings = 0;
            // Starting p1 at the last vertex makes the first edge tested the closing edge, so the
            // shape counts as closed whatever Flag holds.
            LORDERIAPointEx p1 = ((LORDERIAVertex)this.verticesInfo[this.verticesInfo.Count - 1]).Vertex;
            for (int i = 0; i < VerticesNo; i++)
            {
                LORDERIAPointEx p2 = ((LORDERIAVertex)this.verticesInfo[i]).Vertex;

                // The product is zero or negative only when targetPt.Y lies between the two
                // endpoint Y values, inclusive.
                if ((targetPt.Y - p1.Y) * (targetPt.Y - p2.Y) <= 0)
                {
                    //line is intersecting

                    double Ydiff = p2.Y - p1.Y;
                    double Xdiff = p2.X - p1.X;
                    // X where the edge meets the horizontal line through targetPt. For a
                    // horizontal edge at exactly that Y, both the numerator and Ydiff are zero,
                    // giving NaN; every comparison below is then false, so such an edge is never
                    // counted.
                    double intersectionX = (targetPt.Y - p1.Y) * Xdiff / Ydiff + p1.X;

                    // The crossing must lie within the edge's X range and at or to the right of
                    // targetPt.
                    if ((intersectionX - p1.X) * (intersectionX - p2.X) <= 0 && intersectionX >= targetPt.X)
                    {
                        //line is intersecting at both theY directions, and intersection point is on the right

                        double theta = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);
                        //theta is getting the direction of the lines;
                        if (theta > 0 && theta < Math.PI)
                        {
                            // For an upward edge, with theta in (0, PI), a crossing exactly at its
                            // lower end p1 is skipped; the downward branch skips a crossing at its
                            // lower end p2. A vertex therefore counts only for the edge whose
                            // upper end it is, so a ray through a vertex is not counted twice.
                            if (intersectionX != p1.X || targetPt.Y != p1.Y)
                            {
                                numberOfCrossings++;
                            }
                        }
                        else
                        {
                            if (theta < 0 && theta > -Math.PI && (intersectionX != p2.X || targetPt.Y != p2.Y))
                            {
                                numberOfCrossings++;
                            }
                        }
                    }
                }

                p1 = p2;
            }

            // Square (0,0),(2,0),(2,2),(0,2) with target (1,1): only edge (2,0)->(2,2) is crossed,
            // at X=2, giving one crossing and a result of true.
            return ((numberOfCrossings % 2) == 1);
        }

        /// <summary>
        /// Approximates an elliptical arc by straight segments; CalculateOffsetPolyLine passes a
        /// LORDERIAArc here, so that type must convert to LORDERIAEllipse.
        /// </summary>
        private LORDERIAPolyLine ArcToPolyLine(LORDERIAEllipse ety)
        {
            LORDERIAPolyLine pl = new LORDERIAPolyLine();

            LORDERIAPointEx center = ety.CenterPoint;
            // The major radius is the length of EndMajorPoint's X and Y read as a vector from the
            // centre; Math.Abs cannot change a square root.
            double major = Math.Abs(Math.Sqrt(Math.Pow(ety.EndMajorPoint.X, 2) + Math.Pow(ety.EndMajorPoint.Y, 2)));
            double minor = major * ety.RatioMinorMajor;
            // Direction of the major axis, moved into [0, 2PI) by adding 2PI before taking the
            // modulus.
            double angle = ((Math.PI * 2) + Math.Atan2(ety.EndMajorPoint.Y, ety.EndMajorPoint.X)) % (Math.PI * 2);
            double startParam = ety.StartParam;
            double endParam = ety.EndParam;

            //start point
            LORDERIAVertex vert = new LORDERIAVertex();
            // Point on the rotated ellipse: (major cos t, minor sin t) rotated by angle and moved
            // to the centre. It uses the parameter before the normalization below, which gives the
            // same point because cos and sin repeat every 2PI.
            vert.Vertex.X = center.X + major * Math.Cos(startParam) * Math.Cos(angle) - minor * Math.Sin(startParam) * Math.Sin(angle);
            vert.Vertex.Y = center.Y + major * Math.Cos(startParam) * Math.Sin(angle) + minor * Math.Sin(startParam) * Math.Cos(angle);
            pl.AddVertex(ref vert);

            //make the parameters from 0 -> 360 clockwise
            if (Math.Abs(ety.EndParam - ety.StartParam) >= (Math.PI * 2))
            {
                // Spans of a full turn or more are reduced: start is moved into [0, 2PI), and end
                // becomes exactly one turn later if it was larger, otherwise it is also moved into
                // [0, 2PI).
                startParam = (((ety.StartParam % (Math.PI * 2)) < 0.0) ? ((Math.PI * 2) + (ety.StartParam % (Math.PI * 2))) : (ety.StartParam % (Math.PI * 2)));

                if (ety.EndParam > ety.StartParam)
                {
                    endParam = startParam + (Math.PI * 2);
                }
                else
                {
                    endParam = (((ety.EndParam % (Math.PI * 2)) < 0.0) ? ((Math.PI * 2) + (ety.EndParam % (Math.PI * 2))) : (ety.EndParam % (Math.PI * 2)));
                }
            }

            // An end below the start gets one turn added, so the arc always runs upward from
            // startParam to endParam.
            endParam = ((endParam < startParam) ? ((Math.PI * 2) + endParam) : endParam);

            //interpolation
            double i = 0.8726646259971648;

            // Steps by the fixed radian increment i and adds a vertex only while a full step stays
            // below endParam, so the end point is never added twice. With start 0 and end PI,
            // vertices fall at 0, 0.873, 1.745, 2.618 and PI, five in all.
            while (startParam < endParam && (startParam + i) < endParam)
            {
                startParam = startParam + i;
                vert = new LORDERIAVertex();
                vert.Vertex.X = center.X + major * Math.Cos(startParam) * Math.Cos(angle) - minor * Math.Sin(startParam) * Math.Sin(angle);
                vert.Vertex.Y = center.Y + major * Math.Cos(startParam) * Math.Sin(angle) + minor * Math.Sin(startParam) * Math.Cos(angle);
                pl.AddVertex(ref vert);
            }

            //end point
            vert = new LORDERIAVertex();
            vert.Vertex.X = center.X + major * Math.Cos(endParam) * Math.Cos(angle) - minor * Math.Sin(endParam) * Math.Sin(angle);
            vert.Vertex.Y = center.Y + major * Math.Cos(endParam) * Math.Sin(angle) + minor * Math.Sin(endParam) * Math.Cos(angle);
            pl.AddVertex(ref vert);

            return pl;
        }

        /// <summary>
        /// Changes this polyline: removes the middle vertex of each triple whose CrossProduct is
        /// within tolerance of zero, checks the two triples that wrap around the end, then marks it
        /// closed. The indexes [VerticesNo-2] and [1] require enough vertices to remain.
        /// </summary>
        public void RemoveCollinearAndClose()
        {
            int index = 0;
            LORDERIAVertex curr, next, previous;
            double CP;

            while (index < VerticesNo - 2)
            {
                curr = (LORDERIAVertex)this.verticesInfo[index];
                next = (LORDERIAVertex)this.verticesInfo[index + 1];
                previous = (LORDERIAVertex)this.verticesInfo[index + 2];

                CP = LORDERIAUtility.CrossProduct(curr.Vertex.X, curr.Vertex.Y, next.Vertex.X, next.Vertex.Y, previous.Vertex.X, previous.Vertex.Y);

                // After a removal the index is not advanced, so the new triple at the same place
                // is checked next; a run of several such points reduces to its two ends.
                if (LORDERIAUtility.DoubleEQ(CP, 0, this.tolerance))
                {
                    // ArrayList.Remove deletes the first entry that Equals this vertex.
                    this.verticesInfo.Remove(next);
                }
                else
                {
                    index++;
                }
            }

            // Triple (second-last, last, first): the last vertex is removed when it passes the
            // same test.
            curr = (LORDERIAVertex)this.verticesInfo[VerticesNo - 2];
            next = (LORDERIAVertex)this.verticesInfo[VerticesNo - 1];
            previous = (LORDERIAVertex)verticesInfo[0];
            CP = LORDERIAUtility.CrossProduct(curr.Vertex.X, curr.Vertex.Y, next.Vertex.X, next.Vertex.Y, previous.Vertex.X, previous.Vertex.Y);
            if (LORDERIAUtility.DoubleEQ(CP, 0, this.tolerance))
            {
                this.verticesInfo.Remove(next);
            }

            // Triple (last, first, second), read after any removal above: the first vertex is
            // removed when it passes the test.
            curr = (LORDERIAVertex)this.verticesInfo[VerticesNo - 1];
            next = (LORDERIAVertex)this.verticesInfo[0];
            previous = (LORDERIAVertex)this.verticesInfo[1];
            CP = LORDERIAUtility.CrossProduct(curr.Vertex.X, curr.Vertex.Y, next.Vertex.X, next.Vertex.Y, previous.Vertex.X, previous.Vertex.Y);
            if (LORDERIAUtility.DoubleEQ(CP, 0, this.tolerance))
            {
                this.verticesInfo.Remove(next);
            }

            // Marks the polyline closed, so later edge building includes the edge from the last
            // vertex back to the first.
            if (Flag != 1)
            {
                plFlag = 1;
            }
        }

        /// <summary>
        /// Signed shoelace area over all vertices, always wrapping the last back to the first;
        /// positive for counter-clockwise order with Y up, and 0 for an empty list because the loop
        /// never runs.
        /// </summary>
        public double PolygonArea()
        {
            double area = 0;

            for (int index = 0; index < VerticesNo; index++)
            {
                int next = (index + 1) % VerticesNo;
                area += ((LORDERIAVertex)this.verticesInfo[index]).Vertex.X * ((LORDERIAVertex)this.verticesInfo[next]).Vertex.Y;
                area -= ((LORDERIAVertex)this.verticesInfo[index]).Vertex.Y * ((LORDERIAVertex)this.verticesInfo[next]).Vertex.X;
            }

            // Square (0,0),(2,0),(2,2),(0,2): the terms are 0, 4, 4 and 0, so 8 / 2 = 4.
            return (area / 2);
        }

        /// <summary>
        /// Finds inner crossings between edges and inserts each one as a vertex on both edges of
        /// this polyline. It then rebuilds the edges and lets HalfEdgeStructure split them into
        /// polygons, which are returned in tmpList1 with the orientation of this polyline. Returns
        /// true when any crossing was found.
        /// </summary>
        public bool RemoveSelfIntersections(out ArrayList tmpList1)
        {
            bool isIntersection = false;
            LORDERIAPointEx CP = new LORDERIAPointEx();
            ArrayList edgeList = new ArrayList();
            tmpList1 = new ArrayList();
            // Fills edgeList with one PolyLineEdge per consecutive vertex pair, plus the closing
            // edge when Flag is 1, sorted by EdgeComparer.
            SortByBoundingBoxOfEdges(edgeList);

            for (int index1 = 0; index1 < edgeList.Count; index1++)
            {
                PolyLineEdge pEdge = (PolyLineEdge)edgeList[index1];
                double pLeftEdgeVal = Math.Min(pEdge.StartPoint.X, pEdge.EndPoint.X);
                double pRightEdgeVal = Math.Max(pEdge.StartPoint.X, pEdge.EndPoint.X);
                bool done = true;
                int index2 = index1 + 1;

                // Scans later edges only while their left X lies within the current edge's X
                // range; the first edge outside ends the scan, so the search is complete only if
                // edgeList is ordered by left X.
                while (index2 < edgeList.Count && done)
                {
                    PolyLineEdge tEdge = (PolyLineEdge)edgeList[index2];
                    double tLeftge = Math.Min(tEdge.StartPoint.X, tEdge.EndPoint.X);

                    if ((tLeftge - pLeftEdgeVal) * (tLeftge - pRightEdgeVal) <= 0)
                    {
                        LORDERIAPointEx start1 = pEdge.StartPoint;
                        LORDERIAPointEx end1 = pEdge.EndPoint;
                        LORDERIAPointEx start2 = tEdge.StartPoint;
                        LORDERIAPointEx end2 = tEdge.EndPoint;

                        // CheckLineIntersection writes the crossing into the shared CP object, so
                        // each stored vertex below gets its own clone of CP.
                        if (LORDERIAUtility.CheckLineIntersection(start1, end1, start2, end2, CP) == EN_IntersectionPoint.INNER)
                        {
                            LORDERIAVertex vert = new LORDERIAVertex();
                            vert.Vertex = (LORDERIAPointEx)CP.Clone();
                            EdgeVertex newPoint = new EdgeVertex();
                            newPoint.Vertex = vert;

                            // Get Index of the start vertex of the first edge 
                            // plus one to get the place to insert the intersection vertex.
                            newPoint.Index = (pEdge.StartIndex + 1);
                            newPoint.Edge = pEdge;
                            tmpList1.Add(newPoint);

                            vert = new LORDERIAVertex();
                            vert.Vertex = (LORDERIAPointEx)CP.Clone();
                            newPoint = new EdgeVertex();
                            newPoint.Vertex = vert;

                            // Get Index of the start vertex of the second segment 
                            // plus one to get the place to insert the intersection vertex.
                            newPoint.Index = (tEdge.StartIndex + 1);
                            newPoint.Edge = tEdge;
                            tmpList1.Add(newPoint);

                            if (!isIntersection)
                            {
                                isIntersection = true;
                            }
                        }
                    }
                    else
                    {
                        done = false;
                    }

                    index2++;
                }
            }

            EdgeVertexComparer compare = new EdgeVertexComparer();
            // EdgeVertexComparer sets the insertion order, and count shifts each stored Index by
            // the number of vertices already inserted. This matches the original positions when
            // entries come in ascending Index order: Index values 2 and 5 are inserted at 2 and 6.
            tmpList1.Sort(compare);
            int count = 0;

            foreach (EdgeVertex vert in tmpList1)
            {
                this.verticesInfo.Insert(vert.Index + count, vert.Vertex);
                count++;
            }

            edgeList.Clear();
            // Edges are rebuilt from the vertex list, which now includes the crossing vertices.
            ConvertToLineList(edgeList);
            HalfEdgeStructure hEdgeStruct = new HalfEdgeStructure(edgeList);

            // tmpList1 is reused: the crossing records are discarded and the list now receives the
            // polygons.
            tmpList1.Clear();
            hEdgeStruct.GetPolygons(tmpList1, isIntersection);

            double aa = PolygonArea();

            for (int count1 = 0; count1 < tmpList1.Count; count1++)
            {
                LORDERIAPolyLine p = (LORDERIAPolyLine)tmpList1[count1];
                // A negative product means the two areas have opposite signs and therefore
                // opposite orientation; reversing those polygons gives every result this
                // polyline's orientation. A zero area on either side leaves the polygon as it is.
                if (aa * p.PolygonArea() < 0)
                {
                    p.verticesInfo.Reverse();
                }
            }

            return isIntersection;
        }

        private void SortByBoundingBoxOfEdges(ArrayList edgeList)
        {
            int index = 0;

            // Each edge joins vertex index to index+1 using cloned endpoints, so changing an edge
            // does not move a vertex; StartIndex records index for the later insertion.
            for (; index < (this.VerticesNo - 1); index++)
            {
                PolyLineEdge lineEdge = new PolyLineEdge();
                lineEdge.StartPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[index]).Vertex.Clone();
                lineEdge.EndPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[index + 1]).Vertex.Clone();
                lineEdge.StartIndex = index;

                // An edge whose X values are equal within tolerance is treated as vertical and
                // classed by its Y direction; any other edge is classed by its X direction.
                if (LORDERIAUtility.DoubleEQ(lineEdge.StartPoint.X, lineEdge.EndPoint.X, tolerance))
                {

                    if (lineEdge.StartPoint.Y > lineEdge.EndPoint.Y)
                    {
                        lineEdge.Direction = EN_EdgeDirection.PARALLELDOWN;
                    }
                    else
                    {
                        lineEdge.Direction = EN_EdgeDirection.PARALLELUP;
                    }
                }
                else
                {
                    if (lineEdge.StartPoint.X < lineEdge.EndPoint.X)
                    {
                        lineEdge.Direction = EN_EdgeDirection.INCREASING;
                    }
                    else
                    {
                        lineEdge.Direction = EN_EdgeDirection.DECREASING;
                    }
                }
                edgeList.Add(lineEdge);
            }

            // The closing edge runs from the last vertex to the first and is added only for closed
            // polylines; its vertical test uses exact equality.
            if (Flag == 1)
            {
                PolyLineEdge lineEdge = new PolyLineEdge();
                lineEdge.StartPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[VerticesNo - 1]).Vertex.Clone();
                lineEdge.EndPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[0]).Vertex.Clone();
                lineEdge.StartIndex = VerticesNo - 1;

                if (lineEdge.StartPoint.X > lineEdge.EndPoint.X)
                {
                    lineEdge.Direction = EN_EdgeDirection.DECREASING;
                }
                else
                    if (lineEdge.StartPoint.X < lineEdge.EndPoint.X)
                    {
                        lineEdge.Direction = EN_EdgeDirection.INCREASING;
                    }
                    else
                    {
                        //VERTICAL LINES
                        if (lineEdge.StartPoint.Y > lineEdge.EndPoint.Y)
                        {
                            lineEdge.Direction = EN_EdgeDirection.PARALLELDOWN;
                        }
                        else
                        {
                            lineEdge.Direction = EN_EdgeDirection.PARALLELUP;
                        }
                    }
                edgeList.Add(lineEdge);
            }

            EdgeComparer comparer = new EdgeComparer();
            // ArrayList.Sort is not stable, so edges that the comparer ranks equal may come out in
            // any order.
            edgeList.Sort(comparer);
        }

        /// <summary>
        /// The closing edge is a PolyLineEdge while the other entries are LORDERIALine;
        /// HalfEdgeStructure receives this mixed list.
        /// </summary>
        private void ConvertToLineList(ArrayList lineList)
        {
            // Endpoints are cloned, so HalfEdgeStructure receives points separate from the vertex
            // list.
            for (int index = 0; index < (this.VerticesNo - 1); index++)
            {
                LORDERIALine line = new LORDERIALine();
                line.StartPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[index]).Vertex.Clone();
                line.EndPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[index + 1]).Vertex.Clone();
                lineList.Add(line);
            }

            if (Flag == 1)
            {
                PolyLineEdge closingEdge = new PolyLineEdge();
                closingEdge.StartPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[VerticesNo - 1]).Vertex.Clone();
                closingEdge.EndPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[0]).Vertex.Clone();
                lineList.Add(closingEdge);
            }
        }

        /// <summary>
        /// Looks only at entries from count onward. The entry with the most vertices is the
        /// reference, and any entry whose absolute area is below 15% of the reference's is removed;
        /// a reference area of 100 removes loops under 15.
        /// </summary>
        private void DetectValidPolygons(ArrayList offsetList, int count)
        {
            LORDERIAPolyLine ptmp = (LORDERIAPolyLine)offsetList[count];

            for (int index = count; index < offsetList.Count; index++)
            {
                LORDERIAPolyLine tptmp = (LORDERIAPolyLine)offsetList[index];

                if (tptmp.verticesInfo.Count > ptmp.verticesInfo.Count)
                {
                    // Only a strictly larger vertex count replaces ptmp, so on a tie the earlier
                    // polygon stays the reference.
                    ptmp = tptmp;
                }
            }

            double refArea = Math.Abs(ptmp.PolygonArea());

            for (int index = count; index < offsetList.Count; index++)
            {
                LORDERIAPolyLine tptmp = (LORDERIAPolyLine)offsetList[index];
                double Aarray = Math.Abs(tptmp.PolygonArea());

                if (Aarray < (refArea * .15))
                {
                    // Stepping index back after RemoveAt makes the loop revisit the slot that now
                    // holds the next item. The reference is never removed, and a reference area of
                    // 0 removes nothing.
                    offsetList.RemoveAt(index);
                    index--;
                }
            }
        }

        private bool CalculateOffset(double offsetVal, ArrayList offsetList)
        {
            // Negative values take the inward branch; zero and positive values take the outward
            // branch.
            if (offsetVal < 0)
            {
                CalculateInwardOffset(offsetVal, offsetList);
            }
            else
            {
                CalculateOutwardOffset(offsetVal, offsetList);
            }

            // True when offsetList ends up holding at least one polygon.
            return (offsetList.Count != 0);
        }

        private void CalculateInwardOffset(double offsetVal, ArrayList offsetList)
        {
            // The clone is taken before RemoveCollinearAndClose runs, and that call changes this
            // polyline itself by removing vertices and setting Flag to 1; testpl keeps the earlier
            // vertices.
            LORDERIAPolyLine testpl = (LORDERIAPolyLine)Clone();
            // Only entries added from this position on are later passed to DetectValidPolygons.
            int count = offsetList.Count;
            RemoveCollinearAndClose();
            ArrayList lst1;
            int start;

            // When a crossing was found, the first polygon in lst1 is skipped and the rest are
            // offset; otherwise every polygon is used. The loop below applies the same rule to
            // each offset result.
            if (testpl.RemoveSelfIntersections(out lst1))
            {
                start = 1;
            }
            else
            {
                start = 0;
            }

            for (int length = start; length < lst1.Count; length++)
            {
                LORDERIAPolyLine p = (LORDERIAPolyLine)lst1[length];
                LORDERIAPolyLine offsetPolyL = CalculateOffsetPolyLine(p, offsetVal);
                ArrayList offsetList1;

                if (offsetPolyL.RemoveSelfIntersections(out offsetList1))
                {
                    start = 1;
                }
                else
                {
                    start = 0;
                }

                for (int l = start; l < offsetList1.Count; l++)
                {
                    offsetList.Add(offsetList1[l]);
                }
            }

            // Small loops are filtered only when this call added at least one polygon.
            if (offsetList.Count > count)
            {
                DetectValidPolygons(offsetList, count);
            }
        }

        private void CalculateOutwardOffset(double offsetVal, ArrayList offsetList)
        {
            // As in the inward case, the clone is split while this polyline is simplified and
            // closed in place.
            LORDERIAPolyLine testpl = (LORDERIAPolyLine)Clone();
            RemoveCollinearAndClose();
            ArrayList lst1;
            testpl.RemoveSelfIntersections(out lst1);

            foreach (LORDERIAPolyLine ety in lst1)
            {
                LORDERIAPolyLine offsetPolyL = CalculateOffsetPolyLine(ety, offsetVal);
                ArrayList offsetList1;
                offsetPolyL.RemoveSelfIntersections(out offsetList1);
                // Only the first polygon of each offset result is kept, which requires
                // RemoveSelfIntersections to return at least one.
                offsetList.Add(offsetList1[0]);
            }
        }

        /// <summary>
        /// Builds a closed outline around polEty: each edge, including the closing one, is shifted
        /// sideways by offsetVal, then neighbouring shifted edges are joined at their crossing or
        /// by a round arc.
        /// </summary>
        private LORDERIAPolyLine CalculateOffsetPolyLine(LORDERIAPolyLine polEty, double offsetVal)
        {
            LORDERIAPolyLine plOut = new LORDERIAPolyLine();
            plOut.Flag = 1;
            ArrayList segmentList = new ArrayList();
            LORDERIAVertex vert = new LORDERIAVertex();
            LORDERIAArc A = new LORDERIAArc();
            LORDERIAPointEx CP;

            for (int index = 0; index < polEty.VerticesNo; index++)
            {
                LORDERIAPointEx p1 = (LORDERIAPointEx)((LORDERIAVertex)polEty.verticesInfo[index]).Vertex.Clone();
                LORDERIAPointEx p2 = (LORDERIAPointEx)((LORDERIAVertex)polEty.verticesInfo[(index + 1) % polEty.VerticesNo]).Vertex.Clone();

                double p2xValDiff = (p2.X - p1.X);
                double p2yValDiff = (p2.Y - p1.Y);
                // Consecutive vertices must differ, because the edge direction is divided by this
                // length.
                double xy_len = Math.Sqrt(p2xValDiff * p2xValDiff + p2yValDiff * p2yValDiff);

                p2xValDiff /= xy_len;
                p2yValDiff /= xy_len;

                // Turns the unit direction (dx, dy) into (-dy, dx), its left-hand normal, so a
                // positive offsetVal shifts the edge to the left of its direction of travel. Edge
                // (0,0)->(2,0) with offsetVal 0.5 becomes (0,0.5)->(2,0.5).
                double cv = p2yValDiff;
                p2yValDiff = p2xValDiff;
                p2xValDiff = -cv;

                p1.X += (offsetVal * p2xValDiff);
                p1.Y += (offsetVal * p2yValDiff);

                p2.X += (offsetVal * p2xValDiff);
                p2.Y += (offsetVal * p2yValDiff);

                LORDERIALine segment = new LORDERIALine();
                segment.StartPoint = p1;
                segment.EndPoint = p2;
                segmentList.Add(segment);
            }

            // Assuming segment list is ordered in the same order of the Edge or segment list
            // which is supposed to work normally, 
            LORDERIALine prevLine = (LORDERIALine)segmentList[segmentList.Count - 1];

            // Starting from the last segment makes the first join the one at vertex 0, between the
            // closing edge and the first edge; each join is made at original vertex idx.
            for (int idx = 0; idx < segmentList.Count; idx++)
            {
                LORDERIALine curLine = (LORDERIALine)segmentList[idx];
                CP = new LORDERIAPointEx();

                // A crossing that lies inside both shifted segments becomes the joining vertex
                // directly.
                if (LORDERIAUtility.CheckLineIntersection(prevLine.StartPoint, prevLine.EndPoint,
                                                  curLine.StartPoint, curLine.EndPoint, CP) ==
                                                  EN_IntersectionPoint.INNER)
                {
                    vert = new LORDERIAVertex();
                    vert.Vertex = CP;
                    plOut.AddVertex(ref vert);
                }
                else
                {
                    // Otherwise the distance from the original vertex to CP, holding whatever
                    // CheckLineIntersection left in it, decides how the edges are joined.
                    LORDERIAPointEx origPt = ((LORDERIAVertex)polEty.verticesInfo[idx % polEty.VerticesNo]).Vertex;
                    double distFromVertex = Math.Sqrt((origPt.X - CP.X) * (origPt.X - CP.X) +
                                                                   (origPt.Y - CP.Y) * (origPt.Y - CP.Y));

                    // A CP farther than 1.1 times abs(offsetVal) from the vertex gives a round
                    // join of radius abs(offsetVal) centred on the vertex. With offsetVal -2, an
                    // arc is used when CP is more than 2.2 away; otherwise CP itself is used.
                    if (distFromVertex > (Math.Abs(offsetVal) + (Math.Abs(offsetVal) * 0.1)))
                    {
                        A.CenterPoint = (LORDERIAPointEx)origPt.Clone();
                        A.Radius = Math.Abs(offsetVal);
                        double theta1 = Math.Atan2(prevLine.EndPoint.Y - origPt.Y, prevLine.EndPoint.X - origPt.X);
                        double theta2 = Math.Atan2(curLine.StartPoint.Y - origPt.Y, curLine.StartPoint.X - origPt.X);

                        // Both branches give arc points running from the end of prevLine to the
                        // start of curLine: a negative offset traces theta1 to theta2 directly,
                        // and a positive one traces theta2 to theta1 and then reverses the points.
                        if (offsetVal < 0)
                        {
                            A.StartParam = theta1;
                            A.EndParam = theta2;
                            LORDERIAPolyLine plTmp = ArcToPolyLine(A);
                            // AddRange copies the vertex references from the temporary polyline
                            // into plOut.
                            plOut.verticesInfo.AddRange(plTmp.verticesInfo);
                        }
                        else
                        {
                            A.StartParam = theta2;
                            A.EndParam = theta1;
                            LORDERIAPolyLine plTmp = ArcToPolyLine(A);
                            plTmp.verticesInfo.Reverse();
                            plOut.verticesInfo.AddRange(plTmp.verticesInfo);
                        }
                    }
                    else
                    {
                        vert = new LORDERIAVertex();
                        vert.Vertex = CP;
                        plOut.AddVertex(ref vert);
                    }
                }

                prevLine = curLine;
            }

            return plOut;
        }

        /// <summary>
        /// Public entry point. obj receives the ArrayList of resulting LORDERIAPolyLine objects
        /// even when the result is false, and the call also simplifies and closes this polyline in
        /// place.
        /// </summary>
        public bool Offset(double offsetVal, out object obj)
        {
            ArrayList offsetList = new ArrayList();
            obj = offsetList;

            return CalculateOffset(offsetVal, offsetList);
        }

        #endregion

        #region Serialization/Deserialization

        /// <summary>
        /// Implements standard interface for serializing objects
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first; the key names must match those read by the protected
            // constructor, and tolerance is not written.
            base.GetObjectData(info, context);

            info.AddValue("polyCurveType", this.curveTypeVal);
            info.AddValue("polyEndWidth", this.endWidthVal);
            info.AddValue("polyFlag", this.plFlag);
            info.AddValue("polyStartWidth", this.startWidthVal);
            // The whole vertex list is written as one object graph, so LORDERIAVertex must be
            // serializable as well.
            info.AddValue("polyVertices", this.verticesInfo);
        }

        /// <summary>
        /// Runs instead of the public constructor, so any field not read below keeps its default
        /// value: verticesInfo is null and tolerance is 0.0.
        /// </summary>
        protected LORDERIAPolyLine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Below FirstModifiedVersion nothing is read, and the polyline has no vertex list at
            // all.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                curveTypeVal = info.GetInt32("polyCurveType");
                endWidthVal = info.GetDouble("polyEndWidth");
                plFlag = info.GetInt32("polyFlag");
                startWidthVal = info.GetDouble("polyStartWidth");
                verticesInfo = (ArrayList)info.GetValue("polyVertices", typeof(ArrayList));
            }
        }

        #endregion
    }
}
