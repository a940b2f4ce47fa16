using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LORDERIA.ObjectLibrary;


namespace LORDERIA.ObjectLibrary.DataStructures 
{
    [Serializable()]
    public class HalfEdgeStructure
    {
        private ArrayList edges;
        private ArrayList faces;
        private double tolerance;
        private ArrayList vertices;

        public HalfEdgeStructure()
        {
            faces = new ArrayList();
            vertices = new ArrayList();
            edges = new ArrayList();
            tolerance = 1e-8;
        }


        public HalfEdgeStructure(ArrayList entityList)
        {
            faces = new ArrayList();
            vertices = new ArrayList();
            edges = new ArrayList();
            tolerance = 1e-8;
            CreateHalfEdge(entityList);
        }

        public HalfEdgeStructure(ArrayList entityList, double vertexOverlapTolerance)
        {
            faces = new ArrayList();
            vertices = new ArrayList();
            edges = new ArrayList();
            tolerance = 1e-8;
            // The overlap tolerance replaces the default and is used both to merge nearby vertices
            // and to detect duplicate lines.
            tolerance = vertexOverlapTolerance;
            CreateHalfEdge(entityList);
        }

        public ArrayList EdgeList
        {
            get { return edges; }
        }

        public ArrayList FaceList
        {
            get { return faces; }
        }

        public ArrayList VertexList
        {
            get { return vertices; }
        }

        public void ClearAll()
        {
            edges.Clear();
            vertices.Clear();
            faces.Clear();
        }

        /*! Compares two half edges through a three tier technique, 
         * where the minima of x and y coordinates of the end points of 
         * each edge and the maximum of x and y coordinates 
         * of the end points of each edge are taken for the 
         * respective edges and compared. */
        private int CompareTwoEdges(HalfEdge ed1, HalfEdge ed2)
        {
            // Orders by smallest X, then smallest Y, then largest X, then largest Y, so an edge
            // and its pair always compare equal because they share the same end points.
            double minX1 = Math.Min(ed1.vert.x, ed1.pair.vert.x);
            double minX2 = Math.Min(ed2.vert.x, ed2.pair.vert.x);
            int result = minX1.CompareTo(minX2);
            if (result == 0)
            {
                double minY1 = Math.Min(ed1.vert.y, ed1.pair.vert.y);
                double minY2 = Math.Min(ed2.vert.y, ed2.pair.vert.y);
                result = minY1.CompareTo(minY2);
                if (result == 0)
                {
                    double maxX1 = Math.Max(ed1.vert.x, ed1.pair.vert.x);
                    double maxX2 = Math.Max(ed2.vert.x, ed2.pair.vert.x);
                    result = maxX1.CompareTo(maxX2);
                    if (result == 0)
                    {
                        double maxY1 = Math.Max(ed1.vert.y, ed1.pair.vert.y);
                        double maxY2 = Math.Max(ed2.vert.y, ed2.pair.vert.y);
                        result = maxY1.CompareTo(maxY2);
                    }
                }
            }
            return result;
        }

        /*! This method creates the half edge mesh from a list of entities. 
         * The list of entities may be lines, polylines or lwpolylines. If a polyline 
         * or lw polyline is given, then each segment in the polyline is treated as a line.*/
        private void CreateHalfEdge(ArrayList entityList)
        {
            // Every entity is first reduced to plain lines, so the mesh is built only from line
            // segments.
            ArrayList meshLineList = new ArrayList();
            foreach (LORDERIAEntity ety in entityList)
            {
                //Pre-processing step that pulls out the lines in poly lines and lwpolylines so that 
                // a half edge mesh gets created from lines only
                ExplodeEntity(ety, meshLineList);
            }
            HEVertex nodeA = null, nodeB = null;
            bool isOverlapEdge = false, isNodeAVertexPresent = false, isNodeBVertexPresent = false;
            for (int i = 0; i < meshLineList.Count; i++)
            {
                LORDERIALine meshLine = (LORDERIALine)meshLineList[i];
                // Checks if the line's starting point and ending point are the same points
                if ((meshLine.StartPoint.X == meshLine.EndPoint.X) && (meshLine.StartPoint.Y == meshLine.EndPoint.Y)) continue;
                // Checks if there is any overlapping lines in the mesh of lines
                for (int j = 0; j < i; j++)
                {
                    LORDERIALine preElem = (LORDERIALine)meshLineList[j];
                    if (LinesOverlap(meshLine, preElem))
                    {
                        isOverlapEdge = true;
                        break;
                    }
                }
                // Does not create the half edge if there is an overlapping line
                if (!isOverlapEdge)
                {
                    HalfEdge newFstEdge = new HalfEdge();
                    HalfEdge newSndEdge = new HalfEdge();
                    // The scan does not stop at the first match, so when several vertices fall
                    // within tolerance the last match in the list is used.
                    for (int j = 0; j < vertices.Count; j++)
                    {
                        HEVertex vtElem = (HEVertex)vertices[j];
                        if (VerticesOverlap(meshLine.StartPoint.X, meshLine.StartPoint.Y, vtElem))
                        {
                            nodeA = vtElem;
                            //If the vertex node made out from the line's start point already exists in the list of vertices 
                            // then the flag regarding that vertex is set to true.
                            isNodeAVertexPresent = true;
                        }
                        if (VerticesOverlap(meshLine.EndPoint.X, meshLine.EndPoint.Y, vtElem))
                        {
                            nodeB = vtElem;
                            isNodeBVertexPresent = true;
                        }
                    }
                    // If a vertex is not present in the list of vertices then a new vertex is made.
                    if (!isNodeAVertexPresent)
                    {
                        nodeA = new HEVertex();
                        nodeA.x = meshLine.StartPoint.X;
                        nodeA.y = meshLine.StartPoint.Y;
                        // A new start vertex points at the half edge that ends at it, the pair
                        // that runs from end to start.
                        nodeA.edge = newSndEdge;
                        vertices.Add(nodeA);
                    }
                    if (!isNodeBVertexPresent)
                    {
                        nodeB = new HEVertex();
                        nodeB.x = meshLine.EndPoint.X;
                        nodeB.y = meshLine.EndPoint.Y;
                        nodeB.edge = newFstEdge;
                        vertices.Add(nodeB);
                    }
                    // Each half edge stores the vertex it ends at: the first runs start to end,
                    // the second end to start.
                    newFstEdge.vert = nodeB;
                    newSndEdge.vert = nodeA;
                    newFstEdge.pair = newSndEdge;
                    newSndEdge.pair = newFstEdge;
                    edges.Add(newFstEdge);
                    edges.Add(newSndEdge);
                    // isNodeAVertexPresent is reset as a new point is considered.
                    isNodeAVertexPresent = false;
                    isNodeBVertexPresent = false;
                }
                // Also reset for skipped lines, so an overlap found for one line does not suppress
                // the next.
                isOverlapEdge = false;
            }
            // The mesh is restructured to store faces and implement the next edge logic
            Restructure();
        }

        /*! Checks if two edges, given by their end points (X1,Y1)-(X2,Y2) and (X3,Y3)-(X4,Y4),
         * cross each other. Parallel edges and edges that only touch at their end points do not count as crossing.

            X3,Y3
             \  
              \
               \
                \       
                 \
                  \ 
                   \
                    \
                     \
                      \
                       \
                        \
                         \
                        X4,Y4
                X1,Y1----X2,Y2
 */
        public bool EdgesCrosses(double x1, double x2, double x3, double x4, double y1, double y2, double y3, double y4)
        {
            // Solves the two segment parameters; k is the cross product of the directions and is
            // zero for parallel or collinear segments.
            double a = x4 - x3;
            double b = y4 - y3;
            double c = y1 - y3;
            double d = x1 - x3;
            double e = x2 - x1;
            double f = y2 - y1;


            double h = a * c - b * d;
            double l = e * c - f * d;
            double k = b * e - a * f;

            if (k == 0.0)
                return false;

            double t = h / k;
            double w = l / k;
            // Intersection parameters outside 0 to 1 lie beyond one of the segments.
            if (t < 0 || w < 0 || t > 1 || w > 1)
                return false;

            // Only the four end-point-to-end-point touches are excluded; a T-junction where one
            // segment's end meets the other's interior still counts as a crossing.
            if (t == 0.0 && w == 0.0 || t == 1.0 && w == 1.0 || t == 0.0 && w == 1.0 || t == 1.0 && w == 0.0)
                return false;
            else
                return true;
        }

        /*! Takes in an entity and if the entity is a line, polyline or a lwpolyline then the entities are broken down into lines and 
         * added to a list that manages lines i.e. A list of lines. */
        private void ExplodeEntity(LORDERIAEntity ety, ArrayList lineList)
        {
            switch (ety.EntityType)
            {
                case EN_EntityType.LWPOLYLINE:
                    foreach (LORDERIAEntity entity in ((ETLLWPolyLine)ety).EntityList)
                    {
                        if (entity.EntityType == EN_EntityType.LINE)
                        {
                            lineList.Add(entity);
                        }
                    }
                    break;
                case EN_EntityType.VERTEX:
                    break;
                case EN_EntityType.POLYLINE:
                    {
                        ArrayList vertexArr = ((LORDERIAPolyLine)ety).VerticesAray;
                        // A polyline with n vertices gives n-1 segments; fewer than two vertices
                        // gives none.
                        for (int i = 0; i < vertexArr.Count - 1; i++)
                        {
                            var vertex1 = ((LORDERIAVertex)vertexArr[i]).Vertex;
                            var vertex2 = ((LORDERIAVertex)vertexArr[i + 1]).Vertex;
                            lineList.Add(new LORDERIALine(vertex1.X, vertex1.Y, vertex2.X, vertex2.Y));
                        }
                        // Flag 1 marks a closed polyline, adding the segment from the last vertex
                        // back to the first.
                        if (((LORDERIAPolyLine)ety).Flag == 1)
                        {
                            var startVertex = ((LORDERIAVertex)vertexArr[vertexArr.Count - 1]).Vertex;
                            var endVertex = ((LORDERIAVertex)vertexArr[0]).Vertex;
                            lineList.Add(new LORDERIALine(startVertex.X, startVertex.Y, endVertex.X, endVertex.Y));
                        }
                        break;
                    }
                case EN_EntityType.LINE:
                    lineList.Add(ety);
                    break;
            }
        }

        /*! Extracts all the faces out of the mesh so that it can be used 
         * to configure different designs depending on each face in the mesh.
         * This is necessary when doing calculations on each face of the mesh.
         * The list of faces is returned here.*/
        public ArrayList GetMeshPolygons()
        {
            ArrayList polyList = new ArrayList();
            // Starts at 1 to skip the outer face, which Restructure places at index 0.
            for (int i = 1; i < faces.Count; i++)
            {
                ETLLWPolyLine tempLWpl = new ETLLWPolyLine();
                HEFace tempHE = (HEFace)faces[i];
                HalfEdge edge = tempHE.edge;
                do
                {
                    // Each line runs from the half edge's end vertex to its pair's end vertex, so
                    // the lines point opposite to the face walk.
                    LORDERIALine newLine = new LORDERIALine() { StartPoint = { X = edge.vert.x, Y = edge.vert.y }, EndPoint = { X = edge.pair.vert.x, Y = edge.pair.vert.y } };
                    tempLWpl.EntityList.Add(newLine);
                    edge = edge.next;
                }
                while (edge != tempHE.edge);
                polyList.Add(tempLWpl);
            }
            return polyList;
        }

        /*! Get the polygons array from the half edge mesh. 
         Stores it in the <code>polyList</code> which is passed in as parameter.
         Here the isIntersecting decides if the polygon list 
            should contain the complete polygon that contains the inner polygons or not. 
            If <code>isIntersecting</code> is <code> true </code> 
            then the entire polygon is included, else the polygon that covers the entire area is not included.
        */
        public void GetPolygons(ArrayList polyList, bool isIntersecting)
        {
            int startVal = 0;
            if (!isIntersecting)
            {
                // Index 0 holds the outer face, so starting at 1 leaves out the polygon that
                // bounds the whole mesh.
                startVal = 1;
            }
            for (int i = startVal; i < faces.Count; i++)
            {
                LORDERIAPolyLine tempPoly = new LORDERIAPolyLine() { Flag = 1 };
                HEFace tempHE = (HEFace)faces[i];
                HalfEdge edge = tempHE.edge;
                do
                {
                    LORDERIAVertex tempVert = new LORDERIAVertex();
                    tempVert.Vertex.X = edge.vert.x;
                    tempVert.Vertex.Y = edge.vert.y;
                    tempPoly.AddVertex(ref tempVert);
                    edge = edge.next;
                }
                while (edge != tempHE.edge);
                polyList.Add(tempPoly);
            }
        }

        // Get the number of vertices for the given half edge. Used to create the array of polylines.
        public int GetPolygonVeriticeCount(HEFace fc)
        {
            int count = 0;
            HalfEdge edge = fc.edge;
            do
            {
                count++;
                edge = edge.next;
            }
            while (edge != fc.edge);
            return count;
        }

        /// Function to add a mesh along the defined X and Y values given during the call.
        public void GridInitialise(double[] gridXPositions, double[] gridYPositions)
        {
            // n positions give n-1 spans; for example 4 X positions and 3 Y positions give a 4 by
            // 3 vertex grid with 3 by 2 cells.
            int spansX = gridXPositions.Length - 1;
            int spansY = gridYPositions.Length - 1;
            ClearAll();
            HEVertex[][] gridArr = new HEVertex[spansX + 1][];
            for (int i = 0; i <= spansX; i++)
            {
                gridArr[i] = new HEVertex[spansY + 1];
                double x = gridXPositions[i];
                for (int j = 0; j <= spansY; j++)
                {
                    HEVertex vx = new HEVertex();
                    double y = gridYPositions[j];
                    vx.x = x; vx.y = y;
                    gridArr[i][j] = vx;
                    vertices.Add(vx);
                }
            }
            // From here on the span counts hold the vertex counts per axis, so the bounds checks
            // below stop one short to avoid edges past the last column or row.
            spansX++;
            spansY++;
            // This outer face is discarded because Restructure rebuilds the whole face list.
            HEFace outerFace = new HEFace();
            faces.Add(outerFace);
            ArrayList edgeArr = new ArrayList();
            for (int i = 0; i < spansX; i++)
            {
                for (int j = 0; j < spansY; j++)
                {
                    HEVertex tempVert1, tempVert2;
                    HalfEdge newEdge1, newEdge2;
                    // Horizontal edges are added directly and vertical edges are collected and
                    // appended after, so the edge list starts with all horizontal edges.
                    if (i < spansX - 1)
                    {
                        tempVert1 = gridArr[i][j];
                        tempVert2 = gridArr[i + 1][j];
                        newEdge1 = new HalfEdge();
                        newEdge2 = new HalfEdge();
                        newEdge1.vert = tempVert1;
                        tempVert1.edge = newEdge1;
                        newEdge2.vert = tempVert2;
                        tempVert2.edge = newEdge2;
                        newEdge1.pair = newEdge2;
                        newEdge2.pair = newEdge1;
                        edges.Add(newEdge1);
                        edges.Add(newEdge2);
                    }
                    if (j < spansY - 1)
                    {
                        tempVert1 = gridArr[i][j];
                        tempVert2 = gridArr[i][j + 1];
                        newEdge1 = new HalfEdge();
                        newEdge2 = new HalfEdge();
                        newEdge1.vert = tempVert1;
                        tempVert1.edge = newEdge1;
                        newEdge2.vert = tempVert2;
                        tempVert2.edge = newEdge2;
                        newEdge1.pair = newEdge2;
                        newEdge2.pair = newEdge1;
                        edgeArr.Add(newEdge1);
                        edgeArr.Add(newEdge2);
                    }
                }
            }
            edges.AddRange(edgeArr);
            Restructure();
        }

        /*! Function to add a mesh starting at the lower left corner of the area.
        * Grid lines are placed at equal X and Y spacing, beginning exactly at the 
        * lower left corner, until the upper right corner of the area is covered.
        * Takes in the lower left and upper right corner points and a xSpacing and ySpacing for initialising the 
        * grid structure.
        * */
        public void GridInitialise(LORDERIAPointEx lowerLeftCorner, LORDERIAPointEx upperRightCorner, double xSpacing, double ySpacing)
        {
            // Rounded up so the grid covers the whole area; for example a width of 10 with spacing
            // 3 gives 4 spans ending at 12, past the upper right corner.
            int spansX = (int)Math.Ceiling((upperRightCorner.X - lowerLeftCorner.X) / xSpacing);
            int spansY = (int)Math.Ceiling((upperRightCorner.Y - lowerLeftCorner.Y) / ySpacing);
            ClearAll();
            HEVertex[][] gridArr = new HEVertex[spansX + 1][];
            for (int i = 0; i <= spansX; i++)
            {
                gridArr[i] = new HEVertex[spansY + 1];
                double x = lowerLeftCorner.X + xSpacing * i;
                for (int j = 0; j <= spansY; j++)
                {
                    HEVertex vx = new HEVertex();
                    double y = lowerLeftCorner.Y + ySpacing * j;
                    vx.x = x; vx.y = y;
                    gridArr[i][j] = vx;
                    vertices.Add(vx);
                }
            }
            spansX++;
            spansY++;
            HEFace outerFace = new HEFace();
            faces.Add(outerFace);
            ArrayList edgeArr = new ArrayList();
            for (int i = 0; i < spansX; i++)
            {
                for (int j = 0; j < spansY; j++)
                {
                    HEVertex tempVert1, tempVert2;
                    HalfEdge newEdge1, newEdge2;
                    if (i < spansX - 1)
                    {
                        tempVert1 = gridArr[i][j];
                        tempVert2 = gridArr[i + 1][j];
                        newEdge1 = new HalfEdge();
                        newEdge2 = new HalfEdge();
                        newEdge1.vert = tempVert1; tempVert1.edge = newEdge1;
                        newEdge2.vert = tempVert2; tempVert2.edge = newEdge2;
                        newEdge1.pair = newEdge2; newEdge2.pair = newEdge1;
                        edges.Add(newEdge1);
                        edges.Add(newEdge2);
                    }
                    if (j < spansY - 1)
                    {
                        tempVert1 = gridArr[i][j];
                        tempVert2 = gridArr[i][j + 1];
                        newEdge1 = new HalfEdge();
                        newEdge2 = new HalfEdge();
                        newEdge1.vert = tempVert1; tempVert1.edge = newEdge1;
                        newEdge2.vert = tempVert2; tempVert2.edge = newEdge2;
                        newEdge1.pair = newEdge2; newEdge2.pair = newEdge1;
                        edgeArr.Add(newEdge1);
                        edgeArr.Add(newEdge2);
                    }
                }
            }
            edges.AddRange(edgeArr);
            Restructure();
        }

        /*! Function  to add a mesh  along the defined  X and  Y values  given during the call. 
         Takes in the lower left and upper right corner points and 
         the number of spans in the x and y direction for initialising the grid structure. */
        public void GridInitialise(LORDERIAPointEx lowerLeftCorner, LORDERIAPointEx upperRightCorner, int xSpans, int ySpans)
        {
            // Integer division by zero spans gives an infinite spacing; the spacing version then
            // converts that to an int span count.
            double xSpacing = (upperRightCorner.X - lowerLeftCorner.X) / xSpans;
            double ySpacing = (upperRightCorner.Y - lowerLeftCorner.Y) / ySpans;
            GridInitialise(lowerLeftCorner, upperRightCorner, xSpacing, ySpacing);
        }

        /*! This checks if the given half edge is on the given half face. 
         True is returned if the edge is on the given face and false if 
         it is not present on that face.*/
        public bool IsEdgeOnFace(HalfEdge ed, HEFace fc)
        {
            HalfEdge edge = fc.edge;
            do
            {
                if (edge == ed)
                    return true;
                edge = edge.next;
            }
            while (edge != fc.edge);
            return false;
        }

        //! Returns a flag based on if the presented edge has any part of its structure available in the outer face.
        public bool IsEdgeOnOuterFace(HalfEdge ed)
        {
            // Relies on Restructure or a loaded file having put the outer face at index 0.
            return IsEdgeOnFace(ed, (HEFace)faces[0]);
        }

        /*! Checks if a given point lies inside a certain half edge face. Return true if 
         * the point is inside the polygon of the face. Returns false if the 
         * point is outside the polygon. 
    */
        public bool IsPointInFace(double x, double y, HEFace fc)
        {
            int count = 0;
            HalfEdge edge = fc.edge;
            do
            {
                // Ray casting toward +X: only edges whose Y range contains the point are tested.
                if ((y - edge.pair.vert.y) * (y - edge.vert.y) <= 0)
                {
                    double yDiff = edge.vert.y - edge.pair.vert.y;
                    double xDiff = edge.vert.x - edge.pair.vert.x;
                    // Horizontal edges give yDiff of zero and therefore an infinite or NaN
                    // crossing X.
                    double i = (y - edge.pair.vert.y) * xDiff / yDiff + edge.pair.vert.x;
                    if ((i - edge.pair.vert.x) * (i - edge.vert.x) <= 0 && i >= x)
                    {
                        double theta = Math.Atan2(edge.vert.y - edge.pair.vert.y, edge.vert.x - edge.pair.vert.x);
                        // Direction decides which end vertex is excluded, so a ray passing exactly
                        // through a shared vertex is counted once rather than twice.
                        if (theta > 0 && theta < Math.PI)
                        {
                            if (i != edge.pair.vert.x || y != edge.pair.vert.y)
                                count++;
                        }
                        else if (theta < 0 && theta > -Math.PI && (i != edge.vert.x || y != edge.vert.y))
                            count++;
                    }
                }
                edge = edge.next;
            }
            while (edge != fc.edge);
            // An odd number of crossings means the point is inside.
            return count % 2 == 1;
        }

        //! Checks if the given mesh vertex lies on the given half edge face.
        public bool IsVertexOnFace(HEVertex vt, HEFace fc)
        {
            HalfEdge edge = fc.edge;
            do
            {
                if (edge.vert == vt)
                    return true;
                edge = edge.next;
            }
            while (edge != fc.edge);
            return false;
        }

        //! Returns if two mesh vertices are on the same edge
        public bool IsVerticesOnSameEdge(HEVertex vt1, HEVertex vt2)
        {
            HalfEdge edge = vt1.edge;
            do
            {
                // Walks the edges around vt1 through next and pair, assuming a closed fan of faces
                // around the vertex.
                if (edge.next.vert == vt2)
                    return true;
                edge = edge.next.pair;
            }
            while (edge != vt1.edge);
            return false;
        }

        //! Compares two half edges, which are actually lines and return true if there is any overlap and false otherwise.
        private bool LinesOverlap(LORDERIALine ln1, LORDERIALine ln2)
        {
            // Lines overlap only when both end points match within tolerance in the same or
            // reversed direction; partial or collinear overlaps are not detected.
            if (LORDERIAUtility.DoubleEQ(ln1.StartPoint.X, ln2.StartPoint.X, tolerance) && LORDERIAUtility.DoubleEQ(ln1.StartPoint.Y, ln2.StartPoint.Y, tolerance) &&
                LORDERIAUtility.DoubleEQ(ln1.EndPoint.X, ln2.EndPoint.X, tolerance) && LORDERIAUtility.DoubleEQ(ln1.EndPoint.Y, ln2.EndPoint.Y, tolerance) ||
               LORDERIAUtility.DoubleEQ(ln1.StartPoint.X, ln2.EndPoint.X, tolerance) && LORDERIAUtility.DoubleEQ(ln1.StartPoint.Y, ln2.EndPoint.Y, tolerance) &&
                LORDERIAUtility.DoubleEQ(ln1.EndPoint.X, ln2.StartPoint.X, tolerance) && LORDERIAUtility.DoubleEQ(ln1.EndPoint.Y, ln2.StartPoint.Y, tolerance))
                return true;
            else
                return false;
        }

        /*! Opens an XML file and reads the XML reader for a file available with the given
        * file name. The XML reader is loaded in the method that actually loads 
        * an XML file. */
        public void LoadMeshFile(string fileName)
        {
            XmlTextReader xReader = new XmlTextReader(fileName);
            // External entities and DTDs are not resolved when the file is read.
            xReader.XmlResolver = null;
            LoadMeshFile(xReader);
        }

        //! Loads an XML stream as a half edge data structure.
        public void LoadMeshFile(XmlTextReader xmlReader)
        {
            // Loading replaces the whole mesh and closes the reader when done.
            ClearAll();
            xmlReader.MoveToContent();
            HalfEdge tempEdge;
            HEVertex tempVertex;
            ArrayList vertIndex = new ArrayList(), faceIndex = new ArrayList();
            ArrayList pairIndex = new ArrayList(), nextIndex = new ArrayList(), prevIndex = new ArrayList();
            try
            {
                while (!xmlReader.EOF && (xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName != "Vertices"))
                {
                    xmlReader.Read();
                }
            }
            catch (Exception exc) { String s = exc.ToString(); }
            // Counts and indices are read as 32-bit values.
            int listCount = Convert.ToInt32(xmlReader.GetAttribute("verticescount"));
            for (int i = 0; i < listCount; i++)
            {
                while (!xmlReader.EOF && (xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName != "Vertex"))
                {
                    xmlReader.Read();
                }
                tempVertex = new HEVertex();
                vertIndex.Add(Convert.ToInt32(xmlReader.GetAttribute("edgeindex")));
                tempVertex.x = Convert.ToDouble(xmlReader.GetAttribute("x"));
                tempVertex.y = Convert.ToDouble(xmlReader.GetAttribute("y"));
                vertices.Add(tempVertex);
                xmlReader.Read();
            }
            while (!xmlReader.EOF && (xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName != "HalfEdges"))
            {
                xmlReader.Read();
            }
            listCount = Convert.ToInt32(xmlReader.GetAttribute("edgescount"));
            for (int i = 0; i < listCount; i++)
            {
                while (!xmlReader.EOF && (xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName != "HalfEdge"))
                {
                    xmlReader.Read();
                }
                tempEdge = new HalfEdge();
                // Vertices are read before edges, so each edge's vertex can be resolved at once.
                tempEdge.vert = (HEVertex)vertices[Convert.ToInt32(xmlReader.GetAttribute("vertexindex"))];
                pairIndex.Add(Convert.ToInt32(xmlReader.GetAttribute("pairindex")));
                nextIndex.Add(Convert.ToInt32(xmlReader.GetAttribute("nextindex")));
                prevIndex.Add(Convert.ToInt32(xmlReader.GetAttribute("previousindex")));
                faceIndex.Add(Convert.ToInt32(xmlReader.GetAttribute("faceindex")));
                edges.Add(tempEdge);
                xmlReader.Read();
            }
            while (!xmlReader.EOF && (xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName != "Faces"))
            {
                xmlReader.Read();
            }
            listCount = Convert.ToInt32(xmlReader.GetAttribute("facescount"));
            for (int i = 0; i < listCount; i++)
            {
                while (!xmlReader.EOF && (xmlReader.NodeType != XmlNodeType.Element || xmlReader.LocalName != "Face"))
                {
                    xmlReader.Read();
                }
                HEFace tempFace = new HEFace();
                tempFace.edge = (HalfEdge)edges[Convert.ToInt32(xmlReader.GetAttribute("edgeindex"))];
                faces.Add(tempFace);
                xmlReader.Read();
            }
            xmlReader.ReadEndElement();
            xmlReader.ReadEndElement();
            xmlReader.Close();
            // Links between edges and faces are resolved only after all lists are loaded, because
            // they can point forward in the file.
            for (int i = 0; i < edges.Count; i++)
            {
                tempEdge = (HalfEdge)edges[i];
                tempEdge.pair = (HalfEdge)edges[(int)pairIndex[i]];
                tempEdge.next = (HalfEdge)edges[(int)nextIndex[i]];
                tempEdge.previous = (HalfEdge)edges[(int)prevIndex[i]];
                tempEdge.face = (HEFace)faces[(int)faceIndex[i]];
            }
            for (int i = 0; i < vertices.Count; i++)
            {
                tempVertex = (HEVertex)vertices[i];
                tempVertex.edge = (HalfEdge)edges[(int)vertIndex[i]];
            }
        }

        //! This method restructures the entire mesh data structure to 
        // ensure that the mesh is set up with all the co-ordinates of the point and the relation between them.
        // It ensures a half edge mesh is available with its pair half edge, vertex, face, next, previous relationships.
        public void Restructure()
        {
            // checkArr is indexed by position in the sorted edge list and marks half edges that
            // already belong to a face.
            bool[] checkArr = new bool[edges.Count];
            ArrayList faceList = new ArrayList();
            // The list is sorted first so that face discovery and index lookups use a stable edge
            // order.
            SortEdgeList(edges);
            ArrayList prevList = new ArrayList();
            for (int k = 0; k < edges.Count; k++)
            {
                HalfEdge currEdge = (HalfEdge)edges[k];
                HalfEdge tempEdge = (HalfEdge)edges[k];
                if (!checkArr[edges.IndexOf(currEdge)])
                {
                    HEFace newFace = new HEFace();
                    faceList.Add(newFace);
                    newFace.edge = currEdge;
                    HalfEdge tempEdge2;
                    do
                    {
                        // Collects every half edge that leaves the current edge's end vertex, in
                        // the order of the list.
                        foreach (HalfEdge nextHalfEdge in edges)
                        {
                            if (currEdge.vert == nextHalfEdge.pair.vert)
                            {
                                prevList.Add(nextHalfEdge);
                            }
                        }
                        // ArrayList.Sort uses the elements' own IComparable, so HalfEdge must
                        // implement it for this call to work.
                        prevList.Sort();
                        // The edge after the pair in the sorted list becomes next, wrapping to the
                        // first, which walks each face cycle.
                        if (prevList.IndexOf(currEdge.pair) == prevList.Count - 1)
                        {
                            tempEdge2 = (HalfEdge)prevList[0];
                        }
                        else
                        {
                            tempEdge2 = (HalfEdge)prevList[prevList.IndexOf(currEdge.pair) + 1];
                        }
                        currEdge.next = tempEdge2;
                        tempEdge2.previous = currEdge;
                        currEdge.face = newFace;
                        checkArr[edges.IndexOf(currEdge)] = true;
                        prevList.Clear();
                        currEdge = tempEdge2;
                    }
                    while (tempEdge != currEdge);
                }
            }
            // Faces are rebuilt from scratch, so earlier face objects are dropped.
            faces = faceList;
            bool swapDone = false;
            // By default the first face needs to be the outer face. 
            // Loop to check if the outer face is the first face from the half edge structure. 
            // If the order is not present it is organized to have them in the proper order.
            foreach (HEFace hflF1 in faces)
            {
                foreach (HEFace hflF2 in faces)
                {
                    if (IsPointInFace(hflF2.edge.vert.x, hflF2.edge.vert.y, hflF1) &&
                        !IsVertexOnFace(hflF2.edge.vert, hflF1))
                    {
                        faces[faces.IndexOf(hflF1)] = faces[0];
                        faces[0] = hflF1;
                        swapDone = true;
                        break;
                    }
                }
                if (swapDone) break;
            }
            if (!swapDone)
            {
                // Second test: a face containing the midpoint of an edge that does not lie on it.
                foreach (HEFace hflFc in faces)
                {
                    foreach (HalfEdge hflEg in edges)
                    {
                        if (IsPointInFace((hflEg.vert.x + hflEg.pair.vert.x) / 2, (hflEg.vert.y + hflEg.pair.vert.y) / 2, hflFc)
                            && !IsEdgeOnFace(hflEg, hflFc) && !IsEdgeOnFace(hflEg.pair, hflFc))
                        {
                            faces[faces.IndexOf(hflFc)] = faces[0];
                            faces[0] = hflFc;
                            swapDone = true;
                            break;
                        }
                    }
                    if (swapDone) break;
                }
            }
            if (!swapDone)
            {
                // Last resort: the face with the most edges is moved to index 0.
                int val1 = 0, val2 = 0;
                foreach (HEFace fc in faces)
                {
                    int veriticeCount = 0;
                    HalfEdge hfEdge = fc.edge;
                    do
                    {
                        veriticeCount++;
                        hfEdge = hfEdge.next;
                    }
                    while (hfEdge != fc.edge);
                    if (veriticeCount > val2)
                    {
                        val1 = faces.IndexOf(fc);
                        val2 = veriticeCount;
                    }
                }
                // Guards against an empty mesh, where there is no face to swap.
                if (faces.Count > 0)
                {
                    HEFace tempFace1 = (HEFace)faces[val1];
                    faces[val1] = faces[0];
                    faces[0] = tempFace1;
                }
            }
        }

        /*! Saves a mesh as an xmlFile after converting the file name
        * to a file and opening a text stream. Then the file format is 
        * configured for producing the xml file. */
        public void SaveMeshFile(string fileName)
        {
            // File.CreateText overwrites any existing file.
            StreamWriter sw = File.CreateText(fileName);
            XmlTextWriter meshWriter = new XmlTextWriter(sw);
            meshWriter.Formatting = Formatting.Indented;
            SaveMeshFile(meshWriter);
            meshWriter.Close();
            sw.Close();
        }

        //! Saves a mesh as an XML file.
        public void SaveMeshFile(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("HalfEdgeStructure");
            xmlWriter.WriteStartElement("Vertices");
            // Elements hold list positions, so the saved mesh keeps the order of the lists.
            xmlWriter.WriteAttributeString("verticescount", vertices.Count.ToString());
            foreach (HEVertex vert in vertices)
            {
                xmlWriter.WriteStartElement("Vertex");
                xmlWriter.WriteAttributeString("edgeindex", edges.IndexOf(vert.edge).ToString());
                // Coordinates use the current culture format, which LoadMeshFile must parse with
                // the same culture.
                xmlWriter.WriteAttributeString("x", vert.x.ToString());
                xmlWriter.WriteAttributeString("y", vert.y.ToString());
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("HalfEdges");
            xmlWriter.WriteAttributeString("edgescount", edges.Count.ToString());
            foreach (HalfEdge edge in edges)
            {
                xmlWriter.WriteStartElement("HalfEdge");
                xmlWriter.WriteAttributeString("vertexindex", vertices.IndexOf(edge.vert).ToString());
                xmlWriter.WriteAttributeString("pairindex", edges.IndexOf(edge.pair).ToString());
                xmlWriter.WriteAttributeString("nextindex", edges.IndexOf(edge.next).ToString());
                xmlWriter.WriteAttributeString("previousindex", edges.IndexOf(edge.previous).ToString());
                xmlWriter.WriteAttributeString("faceindex", faces.IndexOf(edge.face).ToString());
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Faces");
            xmlWriter.WriteAttributeString("facescount", faces.Count.ToString());
            foreach (HEFace fc in faces)
            {
                xmlWriter.WriteStartElement("Face");
                xmlWriter.WriteAttributeString("edgeindex", edges.IndexOf(fc.edge).ToString());
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }

        /*! As the name goes, the mesh is shifted in positions. Used to position the mesh in the space */
        public void SetNewPosition(double xShift, double yShift)
        {
            foreach (HEVertex vert in vertices)
            {
                vert.x += xShift;
                vert.y += yShift;
            }
        }

        /*! Edges are sorted based on their position. 
         * The minimum x and y coordinates of the two end points of each edge 
         * are compared first and then the maximum is used in the comparison.*/
        private void SortEdgeList(ArrayList edges)
        {
            // Bubble sort: quadratic in the number of edges, and it keeps equal edges in order.
            for (int k = edges.Count - 1; k >= 0; k--)
            {
                for (int t = 1; t <= k; t++)
                {
                    if (CompareTwoEdges((HalfEdge)edges[t - 1], (HalfEdge)edges[t]) > 0)
                    {
                        object tmp = edges[t - 1];
                        edges[t - 1] = edges[t];
                        edges[t] = tmp;
                    }
                }
            }
        }

        //! Compares two vertices to see if they overlap others. It checks if the points are close to each other within a limited tolerance (1e-8 as a default, it is changeable).
        private bool VerticesOverlap(double x, double y, HEVertex vt)
        {
            // Both coordinates must lie within tolerance, a square test rather than a distance
            // test.
            return LORDERIAUtility.DoubleEQ(x, vt.x, tolerance) && LORDERIAUtility.DoubleEQ(y, vt.y, tolerance);
        }
    }
}
