/*
 * Builds a planar half-edge mesh, made of vertices, paired directed half-edges and faces, from
 * line segments or from a rectangular grid, and reads it back as polygons. Builders only create
 * vertices and twin half-edges; Restructure then links Next and Previous by angular order around
 * each vertex, makes one face per closed cycle, and moves the face it judges to be outer to index
 * 0. Polygon output and IsEdgeOnOuterFace depend on that slot. Clone, Serialize and Deserialize
 * turn the object links into positions in the three lists and back. The code treats a half-edge as
 * running from Pair.Vertex to Vertex, and a vertex's Edge as a half-edge that ends at that vertex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Serialize;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Util;


namespace Ixtador.Framework.DataStructures
{
    /// <summary>
    /// 通用的半边结构，用以表达三角形或其他多边形
    /// </summary>
    [Serializable]
    public class HalfEdgeStructure:IBinarySerializable
    {
        /// <summary>
        /// After Restructure, index 0 holds the face chosen as outer when any face exists;
        /// GetMeshPolygons, GetPolygons(false) and IsEdgeOnOuterFace rely on that slot.
        /// </summary>
        List<HEFace> faces;
        List<HEVertex> vertices;
        /// <summary>
        /// Builders add twins next to each other, but Restructure sorts this list, so positions
        /// change after construction.
        /// </summary>
        List<HalfEdge> edges;

        public HalfEdgeStructure()
        {
            // Empty lists, as needed by Clone, Deserialize and GridInitialize, which fill them
            // themselves.
            faces = new List<HEFace>();
            vertices = new List<HEVertex>();
            edges = new List<HalfEdge>();
        }

        //构造函数：shaplist
        public HalfEdgeStructure(IEnumerable<IxtadorShape> shapeList)
        {
            // Turns shapes into unique segments, each stored as two twin half-edges between merged
            // vertices; Restructure then supplies faces and the Next and Previous links.
            faces = new List<HEFace>();
            vertices = new List<HEVertex>();
            edges = new List<HalfEdge>();


            // Tolerance handed to MathUtil.FloatEq for both endpoint merging and duplicate-segment
            // detection.
            float precision = 0.00000001f;

            // Only line pieces survive Preprocessing, so any other shape contributes only through
            // the lines it is exploded into.
            List<IxtadorLine> lines = Preprocessing(shapeList);

            IxtadorLine line1;
            IxtadorLine line2;
            HEVertex existVertex;
            //标记该点是否之前就已经存在于vertice list中， 若存在则记录存在的那个点
            HEVertex addVertex = null;
            HEVertex addVertex2 = null;

            HalfEdge tempEdge1;
            HalfEdge tempEdge2;

            //if same position, alaways old is the first param
            bool foundSame = false;
            bool isVertexExist = false;
            bool isVertex2Exist = false;

            for (int i = 0; i < lines.Count; i++)
            {
                line1 = lines[i];

                //remove line that length = 0
                if (line1.StartPoint.EqualXY(line1.EndPoint))
                {
                    // A zero-length line is dropped before the duplicate check, so it never
                    // creates a vertex or half-edges.
                    continue;
                }


                // Compared against every earlier line, in either direction; only segments whose
                // two endpoints both match are merged, and partly overlapping segments stay
                // separate.
                for (int j = 0; j < i; j++)
                {
                    line2 = lines[j];

                    if (IsSameLine(line1, line2, precision))
                    {
                        foundSame = true;
                        break;
                    }

                }
                if (foundSame)
                {
                    // The flag persists across iterations, so it must be cleared before the next
                    // line is tested.
                    foundSame = false;
                    continue;
                }
                //至此已经确定是需要新建两条半边了
                //创建两条有向半边
                tempEdge1 = new HalfEdge();
                // tempEdge1 will end at the line's end point and tempEdge2 at its start point, so
                // they run in opposite directions.
                tempEdge2 = new HalfEdge();

                //确定 这两条半边的开始点和结束点

                foreach (HEVertex vertex in vertices)
                {
                    // The loop does not break, so if several stored vertices match within
                    // precision, the last one in the list is used.
                    if (IsVertexEqual(line1.StartPoint.X, line1.StartPoint.Y, vertex, precision))
                    {
                        addVertex = vertex;
                        isVertexExist = true;
                    }

                    if (IsVertexEqual(line1.EndPoint.X, line1.EndPoint.Y, vertex, precision))
                    {
                        addVertex2 = vertex;
                        isVertex2Exist = true;
                    }
                }

                // Only unmatched endpoints become new vertices, which is how lines that share an
                // endpoint end up sharing one HEVertex.
                if (!isVertexExist)
                {
                    addVertex = new HEVertex();
                    addVertex.X = line1.StartPoint.X;
                    addVertex.Y = line1.StartPoint.Y;
                    // tempEdge2 ends at this start vertex, so Edge points at a half-edge whose
                    // Vertex is this vertex, which HEVertex.IsVerticesOnSameEdge relies on.
                    addVertex.Edge = tempEdge2;
                    vertices.Add(addVertex);
                }

                if (!isVertex2Exist)
                {
                    addVertex2 = new HEVertex();
                    addVertex2.X = line1.EndPoint.X;
                    addVertex2.Y = line1.EndPoint.Y;
                    // Same rule for the end vertex: tempEdge1 ends here. Swapping the two
                    // assignments would give each vertex a half-edge that leaves it instead.
                    addVertex2.Edge = tempEdge1;//those two lines need to be write this way
                    vertices.Add(addVertex2);
                }

                // tempEdge1 runs start to end and tempEdge2 end to start, because Vertex is the
                // point a half-edge ends at.
                tempEdge1.Vertex = addVertex2;
                tempEdge2.Vertex = addVertex;

                tempEdge1.Pair = tempEdge2;
                tempEdge2.Pair = tempEdge1;

                // Next, Previous and Face stay null until Restructure runs below.
                edges.Add(tempEdge1);
                edges.Add(tempEdge2);

                // Reset so that the next line's endpoint search starts with no match.
                isVertexExist = false;
                isVertex2Exist = false;
            }

            // Must run last, because it needs every half-edge's Pair and Vertex set.
            Restructure();
        }

        //属性：faces
        public IList<HEFace> FaceList
        {
            // Returns the live list, but Restructure assigns a new faces list, so a reference
            // taken earlier no longer sees the current faces.
            get { return faces; }
        }

        //属性：edges
        public IList<HalfEdge> EdgeList
        {
            get { return edges; }
        }

        //属性：vertices
        public IList<HEVertex> VertexList
        {
            get { return vertices; }
        }

        //克隆整个结构
        public HalfEdgeStructure Clone()
        {
            // Deep copy: new objects are created first at the same positions as the originals,
            // then every link is rebuilt by looking up the original target's position.
            HalfEdgeStructure result = new HalfEdgeStructure();

            // These locals hide the fields and refer to the clone's lists; the this.… lists are
            // the source.
            IList<HEFace> faces = result.FaceList;
            IList<HEVertex> vertices = result.VertexList;
            IList<HalfEdge> edges = result.EdgeList;

            // Faces carry no data of their own, so blank objects are enough here; only their Edge
            // is filled in below.
            for (int i = 0; i < this.FaceList.Count; i++)
            {
                HEFace fc = new HEFace();

                faces.Add(fc);
            }

            for (int i = 0; i < this.VertexList.Count; i++)
            {
                HEVertex vertex = new HEVertex();

                vertex.X = this.VertexList[i].X;
                vertex.Y = this.VertexList[i].Y;

                vertices.Add(vertex);
            }

            for (int i = 0; i < this.EdgeList.Count; i++)
            {
                HalfEdge edge = new HalfEdge();

                edges.Add(edge);
            }

            //对半边拓扑结构链接
            for (int i = 0; i < this.FaceList.Count; i++)
            {
                // IndexOf is a linear scan, so linking costs grow with the square of the element
                // count. Each link must point to an element held in this structure, since a -1
                // index makes the indexer throw.
                faces[i].Edge = edges[this.EdgeList.IndexOf(this.FaceList[i].Edge)];
            }


            for (int i = 0; i < this.VertexList.Count; i++)
            {
                vertices[i].Edge = edges[this.EdgeList.IndexOf(this.VertexList[i].Edge)];
            }



            for (int i = 0; i < this.EdgeList.Count; i++)
            {
                // All five links of each half-edge are remapped; Face, Next and Previous exist
                // only after Restructure has run on the source.
                edges[i].Vertex = vertices[this.VertexList.IndexOf(this.EdgeList[i].Vertex)];
                edges[i].Face = faces[this.FaceList.IndexOf(this.EdgeList[i].Face)];
                edges[i].Pair = edges[this.EdgeList.IndexOf(this.EdgeList[i].Pair)];
                edges[i].Previous = edges[this.EdgeList.IndexOf(this.EdgeList[i].Previous)];
                edges[i].Next = edges[this.EdgeList.IndexOf(this.EdgeList[i].Next)];
            }

            return result;
        }

        /// <summary>
        /// 整个结构，移动
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void Move(float dx, float dy)
        {
            // Only coordinates change; topology and face order stay as they were, since faces hold
            // no coordinates.
            for (int i = 0; i < this.VertexList.Count; i++)
            {
                this.VertexList[i].X += dx;
                this.VertexList[i].Y += dy;
            }
            return;
        }

        public bool IsEdgeOnOuterFace(HalfEdge ed)
        {
            // Needs Restructure to have produced at least one face, since it reads faces[0]
            // directly.
            return faces[0].IsEdgeOnFace(ed);

        }
        #region half

        /// <summary>
        /// Traces faces by following, at the end of each half-edge, the next outgoing half-edge in
        /// Angle order after the way back, then picks the outer face through three tests of
        /// decreasing strictness.
        /// </summary>
        public void Restructure()
        {
            HalfEdge tempP1 = default(HalfEdge);

            // Sized and indexed by position in edges; positions are looked up after the sort, so
            // they match the sorted order.
            bool[] isVisited = new bool[edges.Count];
            List<HEFace> faces_1 = new List<HEFace>();

            //顶点排序
            edges.Sort(CompareTwoVertices);

            //通过相邻边
            HEFace fc;
            // Reused for every step and cleared after each one.
            List<HalfEdge> halfTemp = new List<HalfEdge>();

            for (int i = 0; i < edges.Count; i++)
            {
                HalfEdge start = edges[i];//注意以下循环多次引用
                HalfEdge old = edges[i];

                // Each half-edge belongs to exactly one face cycle, so an already visited edge
                // starts no new face.
                if (!isVisited[edges.IndexOf(start)])
                {
                    fc = new HEFace();
                    faces_1.Add(fc);
                    //还要输出第一条边被face-d索引
                    fc.Edge = start;

                    do
                    {
                        // Collects every half-edge that starts at start.Vertex (its Pair ends
                        // there); start.Pair is always among them, since it leaves from the same
                        // point.
                        foreach (HalfEdge tempP2 in edges)
                        {
                            tempP1 = tempP2;
                            if (start.Vertex != tempP1.Pair.Vertex)
                            {
                                continue;
                            }
                            else
                            {
                                halfTemp.Add(tempP1);
                            }
                        }

                        // Orders the outgoing half-edges by their Angle property so the one
                        // following start.Pair can be taken.
                        halfTemp.Sort(CompareTwoEdgesByAngle);

                        HalfEdge next_d;
                        // Wraps around: with sorted outgoing edges [a, b, c] and start.Pair equal
                        // to c, next is a. At a dead-end vertex the only entry is start.Pair, so
                        // the walk turns back along the same segment.
                        if (halfTemp.IndexOf(start.Pair) == halfTemp.Count - 1)
                        {
                            next_d = halfTemp[0];
                        }
                        else
                        {
                            next_d = halfTemp[halfTemp.IndexOf(start.Pair) + 1];
                        }

                        // Face, Next and Previous are set here for the first time; the cycle
                        // closes when the walk returns to its first edge.
                        start.Next = next_d;
                        next_d.Previous = start;
                        start.Face = fc;
                        isVisited[edges.IndexOf(start)] = true;

                        halfTemp.Clear();

                        start = next_d;
                    }
                    while (old != start);
                }
            }

            // Replaces the list object, so any face list from before, including the face
            // GridInitialize added, is discarded.
            faces = faces_1;

            //find outer face
            bool isFound = false;
            // First test: a face is outer if another face's first vertex lies inside it by the ray
            // test without being on its boundary.
            foreach (HEFace f1 in faces)
            {

                foreach (HEFace f2 in faces)
                {
                    if (f1.IsPointInFace(f2.Edge.Vertex.X, f2.Edge.Vertex.Y) && !f1.IsVertexOnFace(f2.Edge.Vertex))
                    {
                        // Swaps the chosen face into index 0. Both loops stop at once, so the list
                        // is not walked again after the change.
                        faces[faces.IndexOf(f1)] = faces[0];
                        faces[0] = f1;
                        isFound = true;
                        break;
                    }
                }
                if (isFound) break;
            }

            // Second test, for when no face holds another's vertex: a face is outer if the
            // midpoint of a segment that is not on its boundary lies inside it.
            if (!isFound)
            {
                foreach (HEFace f1 in faces)
                {
                   
                    foreach (HalfEdge ed in edges) 
                    {
                        // For a segment from (0,0) to (2,4) the midpoint tested is (1,2), in
                        // either direction of the half-edge.
                        if (f1.IsPointInFace((ed.Vertex.X+ed.Pair.Vertex.X)/2, (ed.Vertex.Y + ed.Pair.Vertex.Y)/2) && !f1.IsEdgeOnFace(ed) && !f1.IsEdgeOnFace(ed.Pair))
                        {
                            faces[faces.IndexOf(f1)] = faces[0];
                            faces[0] = f1;
                            isFound = true;
                            break;
                        }
                        
                    }
                    if (isFound) break;
                    
                }
            }

           
            //if not found, use the face with the most edges

            if (!isFound)
            {

                // Last fallback; the loop body runs only once, for slot 0.
                for (int i = 0; i < 1; i++)
                {
                    int maxIndex = 0;
                    int maxCount = 0;
                    foreach (HEFace f1 in faces)
                    {
                        // Counts the half-edges in the face's Next cycle.
                        int count = 0;
                        HalfEdge ed = f1.Edge;
                        do
                        {
                            count++;
                            ed = ed.Next;
                        }
                        while (ed != f1.Edge);

                        // Strictly greater, so among faces with equal edge counts the first one in
                        // the list wins.
                        if (count > maxCount)
                        {
                            maxIndex = faces.IndexOf(f1);
                            maxCount = count;
                        }
                    }

                    // faces.Count>0 keeps an empty face list from being indexed.
                    if (maxIndex >= 0 && faces.Count>0)
                    {
                        HEFace whichsc = faces[maxIndex];

                        faces[maxIndex] = faces[i];
                        faces[i] = whichsc;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the current lists in place, so references obtained from the list properties see
        /// them emptied.
        /// </summary>
        public void ClearAll()
        {
            this.edges.Clear();
            this.vertices.Clear();
            this.faces.Clear();
        }

        /// <summary>
        /// Builds a rectilinear grid whose lines sit at the given x and y positions, then derives
        /// the cells through Restructure.
        /// </summary>
        public void GridInitialize(float[] gridXPositions, float[] gridYPositions)
        {
            // Despite the names, gridRowCnt counts intervals along x and gridColCnt intervals
            // along y.
            int gridRowCnt = gridXPositions.Length - 1;
            int gridColCnt = gridYPositions.Length - 1;

            ClearAll();

            HEVertex vertex;
            float x;
            float y;

            // Indexed [x index][y index]; for x {0,1,2} and y {0,5} this holds 6 vertices.
            HEVertex[][] allVertices = new HEVertex[gridRowCnt + 1][];
            for (int i = 0; i <= gridRowCnt; i++)
            {
                allVertices[i] = new HEVertex[gridColCnt + 1];
                x = gridXPositions[i];
                for (int j = 0; j <= gridColCnt; j++)
                {
                    vertex = new HEVertex();
                    y = gridYPositions[j];

                    vertex.X = x;
                    vertex.Y = y;

                    allVertices[i][j] = vertex;

                    vertices.Add(vertex);
                }
            }


            // From here the two counts are point counts, which is what the loops' -1 bounds
            // expect.
            gridRowCnt++;
            gridColCnt++;

            HEVertex firstVertex;
            HEVertex secondVertex;

            HalfEdge firstEdge;
            HalfEdge secondEdge;

            // This face is replaced when Restructure assigns its own face list.
            HEFace fc = new HEFace();

            faces.Add(fc);

            List<HalfEdge> columnEdges = new List<HalfEdge>();

            for (int i = 0; i < gridRowCnt; i++)
            {
                for (int j = 0; j < gridColCnt; j++)
                {
                    // Joins neighbours along x; for x {0,1,2} and y {0,5} that gives 2×2 = 4
                    // segments.
                    if (i < gridRowCnt - 1)
                    {
                        firstVertex = allVertices[i][j];
                        secondVertex = allVertices[i + 1][j];

                        firstEdge = new HalfEdge();
                        secondEdge = new HalfEdge();

                        firstEdge.Vertex = firstVertex;
                        // The last assignment wins, so each vertex keeps a half-edge ending at it,
                        // which HEVertex.IsVerticesOnSameEdge relies on.
                        firstVertex.Edge = firstEdge;

                        secondEdge.Vertex = secondVertex;
                        secondVertex.Edge = secondEdge;


                        firstEdge.Pair = secondEdge;
                        secondEdge.Pair = firstEdge;

                        edges.Add(firstEdge);
                        edges.Add(secondEdge);

                    }

                    // Joins neighbours along y; in the same example 3×1 = 3 segments, for 14
                    // half-edges in all.
                    if (j < gridColCnt - 1)
                    {
                        firstVertex = allVertices[i][j];
                        secondVertex = allVertices[i][j + 1];

                        firstEdge = new HalfEdge();
                        secondEdge = new HalfEdge();

                        firstEdge.Vertex = firstVertex;
                        firstVertex.Edge = firstEdge;

                        secondEdge.Vertex = secondVertex;
                        secondVertex.Edge = secondEdge;

                        firstEdge.Pair = secondEdge;
                        secondEdge.Pair = firstEdge;

                        // Held back so that every x-direction half-edge precedes the y-direction
                        // ones before sorting.
                        columnEdges.Add(firstEdge);
                        columnEdges.Add(secondEdge);
                    }
                }
            }

            // Restructure needs the full set of twins before it can trace cycles.
            edges.AddRange(columnEdges);
            Restructure();

        }

        public void GridInitialize(IxtadorRectangle boundary, int rows, int columns)
        {
            // Uses only the rectangle's two corners.
            GridInitialize(boundary.LowerLeftPoint, boundary.UpperRightPoint, rows, columns);
        }

        public void GridInitialize(IxtadorPoint lowerLeftCorner, IxtadorPoint upperRightCorner, int rows, int columns)
        {
            // Cell size is span divided by count: a width of 10 with 4 columns gives xSpacing 2.5.
            // rows divides the height and columns the width.
            float xSpacing = (upperRightCorner.X - lowerLeftCorner.X) / (float)columns;
            float ySpacing = (upperRightCorner.Y - lowerLeftCorner.Y) / (float)rows;

            this.GridInitialize(lowerLeftCorner, upperRightCorner, xSpacing, ySpacing);
        }

        public void GridInitialize(IxtadorPoint lowerLeftCorner, IxtadorPoint upperRightCorner, float xSpacing, float ySpacing)
        {
            // The interval count rounds up, so the grid can pass the upper corner: width 10 with
            // spacing 3 gives 4 intervals and x lines at 0, 3, 6, 9 and 12.
            int gridRowCnt = (int)Math.Ceiling((upperRightCorner.X - lowerLeftCorner.X) / xSpacing);
            int gridColCnt = (int)Math.Ceiling((upperRightCorner.Y - lowerLeftCorner.Y) / ySpacing);

            ClearAll();

            HEVertex vertex;
            float x;
            float y;

            HEVertex[][] allVertices = new HEVertex[gridRowCnt + 1][];
            for (int i = 0; i <= gridRowCnt; i++)
            {
                allVertices[i] = new HEVertex[gridColCnt + 1];
                // Positions step from the lower-left corner; apart from this, the wiring below
                // matches the array overload.
                x = lowerLeftCorner.X + xSpacing * i;
                for (int j = 0; j <= gridColCnt; j++)
                {
                    vertex = new HEVertex();
                    y = lowerLeftCorner.Y + ySpacing * j;

                    vertex.X = x;
                    vertex.Y = y;

                    allVertices[i][j] = vertex;

                    vertices.Add(vertex);
                }
            }


            gridRowCnt++;
            gridColCnt++;

            HEVertex firstVertex;
            HEVertex secondVertex;

            HalfEdge firstEdge;
            HalfEdge secondEdge;

            // This face is replaced when Restructure reassigns the face list.
            HEFace fc = new HEFace();

            faces.Add(fc);

            List<HalfEdge> columnEdges = new List<HalfEdge>();

            for (int i = 0; i < gridRowCnt; i++)
            {
                for (int j = 0; j < gridColCnt; j++)
                {
                    if (i < gridRowCnt - 1)
                    {
                        firstVertex = allVertices[i][j];
                        secondVertex = allVertices[i + 1][j];

                        firstEdge = new HalfEdge();
                        secondEdge = new HalfEdge();

                        firstEdge.Vertex = firstVertex;
                        firstVertex.Edge = firstEdge;

                        secondEdge.Vertex = secondVertex;
                        secondVertex.Edge = secondEdge;


                        firstEdge.Pair = secondEdge;
                        secondEdge.Pair = firstEdge;

                        edges.Add(firstEdge);
                        edges.Add(secondEdge);

                    }

                    if (j < gridColCnt - 1)
                    {
                        firstVertex = allVertices[i][j];
                        secondVertex = allVertices[i][j + 1];

                        firstEdge = new HalfEdge();
                        secondEdge = new HalfEdge();

                        firstEdge.Vertex = firstVertex;
                        firstVertex.Edge = firstEdge;

                        secondEdge.Vertex = secondVertex;
                        secondVertex.Edge = secondEdge;

                        firstEdge.Pair = secondEdge;
                        secondEdge.Pair = firstEdge;

                        columnEdges.Add(firstEdge);
                        columnEdges.Add(secondEdge);
                    }
                }
            }

            edges.AddRange(columnEdges);
            // Faces and Next links come only from this call.
            Restructure();
        }
        #endregion

        /// <summary>
        /// Gives each non-outer face as an open polyline of segment endpoint pairs.
        /// </summary>
        public IList<IxtadorPolyline> GetMeshPolygons()
        {
            List<IxtadorPolyline> polyLines = new List<IxtadorPolyline>();

            {
                IxtadorPolyline polyline;
                // Starts at 1 to skip the outer face held at index 0.
                for (int i = 1; i < faces.Count; i++)
                {

                    polyline = new IxtadorPolyline();
                    HEFace fc = faces[i];

                    HalfEdge start = fc.Edge;

                    do
                    {
                        IxtadorPoint ps = new IxtadorPoint();
                        IxtadorPoint pe = new IxtadorPoint();
                        ps.X = start.Vertex.X;
                        ps.Y = start.Vertex.Y;

                        pe.X = start.Pair.Vertex.X;
                        pe.Y = start.Pair.Vertex.Y;

                        // Each half-edge adds its end point and then its start point, so a
                        // four-edge cell yields eight points with shared corners repeated.
                        polyline.Vertices.Add(ps);
                        polyline.Vertices.Add(pe);

                        start = start.Next;
                    } while (start != fc.Edge);

                    polyLines.Add(polyline);
                }
            }

            return polyLines;
        }

        /// <summary>
        /// 获取封闭的半边结构路径线
        /// </summary>
        /// <param name="isIntersecting"> 外框边界</param>
        /// <returns></returns>
        public IList<IxtadorPolyline> GetPolygons(bool isIntersecting)
        {
            // Returns each face as a closed polyline with one point per half-edge, the point it
            // ends at, in Next order.
            List<IxtadorPolyline> polyLines = new List<IxtadorPolyline>();

            HEFace fc;
            IxtadorPolyline polyline;
            IxtadorPoint p;
            int polCnt = 0;

            // Leaving out index 0 drops the outer face; isIntersecting set to true keeps it.
            if (!isIntersecting)
            {
                //开始的下一个多边形
                polCnt = 1;
            }
            for (int i = polCnt; i < faces.Count; i++)
            {

                polyline = new IxtadorPolyline();
                // Closed is set because the cycle returns to its first point, which is not added
                // twice.
                polyline.Closed = true;

                fc = faces[i];

                HalfEdge curEdge = fc.Edge;//Edge称为半边，Edge代表开始边

                do
                {
                    p = new IxtadorPoint();

                    p.X = curEdge.Vertex.X;
                    p.Y = curEdge.Vertex.Y;

                    polyline.Vertices.Add(p);

                    curEdge = curEdge.Next;
                } while (curEdge != fc.Edge);

                polyLines.Add(polyline);
            }

            return polyLines;
        }

        //静态方法，获取多边形边的个数-对于每个半边指向顶点（connecting two vertices）
        public static int GetPolygonVertexCount(HEFace fc)
        {
            // Counts half-edges, which equals the face's vertex count, by walking the Next cycle
            // once from the face's Edge.
            int result = 0;

            HalfEdge edge = fc.Edge;//代表开始边；第一个边
            do
            {
                result++;
                edge = edge.Next;
            } while (edge != fc.Edge);

            return result;
        }

        #region  Private method
        /// <summary>
        /// Treats a segment and its reverse as the same line; all four coordinates must match
        /// within precision.
        /// </summary>
        private static bool IsSameLine(IxtadorLine line1, IxtadorLine line2, float precision)
        {
            bool result = false;

            result = MathUtil.FloatEq(line1.StartPoint.X, line2.StartPoint.X, precision) &&
                     MathUtil.FloatEq(line1.StartPoint.Y, line2.StartPoint.Y, precision) &&
                     MathUtil.FloatEq(line1.EndPoint.X, line2.EndPoint.X, precision) &&
                     MathUtil.FloatEq(line1.EndPoint.Y, line2.EndPoint.Y, precision);
            // Second case: start matched with end and end with start, so (0,0)-(1,1) equals
            // (1,1)-(0,0).
            result = result || (MathUtil.FloatEq(line1.StartPoint.X, line2.EndPoint.X, precision) &&
                     MathUtil.FloatEq(line1.StartPoint.Y, line2.EndPoint.Y, precision) &&
                     MathUtil.FloatEq(line1.EndPoint.X, line2.StartPoint.X, precision) &&
                     MathUtil.FloatEq(line1.EndPoint.Y, line2.StartPoint.Y, precision));

            return result;
        }

        /// <summary>
        /// Both coordinates must match within the tolerance; X is checked first, and a mismatch
        /// there returns false at once.
        /// </summary>
        private static bool IsVertexEqual(float x, float y, HEVertex vertexB, float precison)
        {
            if (MathUtil.FloatEq(x, vertexB.X, precison))
                return MathUtil.FloatEq(y, vertexB.Y, precison);

            return false;
        }

        /// <summary>
        /// Orders half-edges by their segment's bounding box: min X, then min Y, then max X, then
        /// max Y. Twins always compare equal.
        /// </summary>
        private static int CompareTwoVertices(HalfEdge EdgeA, HalfEdge EdgeB)
        {

            double xMinA = Math.Min(EdgeA.Vertex.X, EdgeA.Pair.Vertex.X);
            double xMinB = Math.Min(EdgeB.Vertex.X, EdgeB.Pair.Vertex.X);

            int res = xMinA.CompareTo(xMinB);

            // Example: (0,0)-(2,1) and (0,3)-(1,0) tie on min X 0 and min Y 0, then max X 1 versus
            // 2 puts the second one first.
            if (res == 0)
            {
                double yMinA = Math.Min(EdgeA.Vertex.Y, EdgeA.Pair.Vertex.Y);
                double yMinB = Math.Min(EdgeB.Vertex.Y, EdgeB.Pair.Vertex.Y);
                res = yMinA.CompareTo(yMinB);

                if (res == 0)
                {
                    double xMaxA = Math.Max(EdgeA.Vertex.X, EdgeA.Pair.Vertex.X);
                    double xMaxB = Math.Max(EdgeB.Vertex.X, EdgeB.Pair.Vertex.X);
                    res = xMaxA.CompareTo(xMaxB);

                    if (res == 0)
                    {
                        double yMaxA = Math.Max(EdgeA.Vertex.Y, EdgeA.Pair.Vertex.Y);
                        double yMaxB = Math.Max(EdgeB.Vertex.Y, EdgeB.Pair.Vertex.Y);
                        res = yMaxA.CompareTo(yMaxB);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Used as the Comparison for the outgoing edges around a vertex in Restructure; it
        /// compares only the Angle property.
        /// </summary>
        public int CompareTwoEdgesByAngle(HalfEdge ed1, HalfEdge ed2)
        {
            return ed1.Angle.CompareTo(ed2.Angle);
        }

        /// <summary>
        /// Explodes the input through ShapeExploder and keeps only the resulting pieces whose
        /// ShapeType is Line.
        /// </summary>
        private static List<IxtadorLine> Preprocessing(IEnumerable<IxtadorShape> shaplist)
        {
            //分解shape，dots和lines都要
            List<IxtadorLine> lines = new List<IxtadorLine>();
            ShapeExplodeResult dotbylines = ShapeExploder.ExplodeShapes(shaplist, ExplodeOption.DotsAndLines, true, 0.1f);

            foreach (IxtadorShape shape in dotbylines.ResultShapes)
            {
                if (shape.ShapeType == IxtadorShapeType.Line)
                {
                    // The ShapeType check comes first, so each kept piece is expected to be an
                    // IxtadorLine.
                    lines.Add(shape as IxtadorLine);
                }
            }

            return lines;
        }

        #endregion

        #region Serialize and deserialize

        /// <summary>
        /// Layout: per list a presence flag, then a count, then per element its data and links as
        /// positions. Faces hold one edge position; vertices hold X, Y and an edge position;
        /// half-edges hold vertex, face, pair, previous and next positions.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {

            if (faces == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(faces.Count);
                for (int i = 0; i < faces.Count; i++)
                {
                    // IndexOf writes -1 for a reference not held in edges, which Deserialize
                    // rejects.
                    writer.Write(edges.IndexOf(faces[i].Edge));
                }
            }

            if (vertices == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(vertices.Count);
                for (int i = 0; i < vertices.Count; i++)
                {
                    writer.Write(vertices[i].X);
                    writer.Write(vertices[i].Y);
                    writer.Write(edges.IndexOf(vertices[i].Edge));
                }
            }

            if (edges == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(edges.Count);
                if (edges.Count > 0)
                {
                    for (int i = 0; i < edges.Count; i++)
                    {
                        // Face, Previous and Next positions are meaningful only after Restructure
                        // has set them.
                        writer.Write(vertices.IndexOf(edges[i].Vertex));
                        writer.Write(faces.IndexOf(edges[i].Face));
                        writer.Write(edges.IndexOf(edges[i].Pair));
                        writer.Write(edges.IndexOf(edges[i].Previous));
                        writer.Write(edges.IndexOf(edges[i].Next));
                    }
                }
            }
        }

        /// <summary>
        /// Reads the Serialize layout in two passes: it first creates every element and buffers the
        /// stored positions, then resolves links once all three lists exist, since faces refer to
        /// half-edges stored later.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
            List<int> faceEdgeIndices = new List<int>();
            List<int> verticesEdgeIndices = new List<int>();
            List<int> edgesVerticesIndices = new List<int>();
            List<int> edgesFacesIndices = new List<int>();
            List<int> edgesPairsIndices = new List<int>();
            List<int> edgesPreviousIndices = new List<int>();
            List<int> edgesNextIndices = new List<int>();

            // Existing content is replaced, not merged.
            faces = new List<HEFace>();
            vertices = new List<HEVertex>();
            edges = new List<HalfEdge>();

            HEFace fc;

            HEVertex vertex;

            HalfEdge edge;

            int faceCount = 0;
            int vertexCount = 0;
            int edgeCount = 0;

            // When a section's flag is false its count stays 0, so any later link into that
            // section fails CheckIndex.
            if (reader.ReadBoolean())
            {
                // Truncated input makes BinaryReader throw EndOfStreamException partway through
                // these loops.
                faceCount = ReadCount(reader);
                for (int i = 0; i < faceCount; i++)
                {
                    fc = new HEFace();
                    FaceList.Add(fc);

                    faceEdgeIndices.Add(reader.ReadInt32());
                }
            }

            if (reader.ReadBoolean())
            {
                vertexCount = ReadCount(reader);
                for (int i = 0; i < vertexCount; i++)
                {
                    vertex = new HEVertex();
                    vertex.X = reader.ReadSingle();
                    vertex.Y = reader.ReadSingle();

                    VertexList.Add(vertex);

                    verticesEdgeIndices.Add(reader.ReadInt32());
                }
            }

            if (reader.ReadBoolean())
            {
                edgeCount = ReadCount(reader);
                for (int i = 0; i < edgeCount; i++)
                {
                    edge = new HalfEdge();

                    edges.Add(edge);

                    edgesVerticesIndices.Add(reader.ReadInt32());
                    edgesFacesIndices.Add(reader.ReadInt32());
                    edgesPairsIndices.Add(reader.ReadInt32());
                    edgesPreviousIndices.Add(reader.ReadInt32());
                    edgesNextIndices.Add(reader.ReadInt32());
                }
            }

            // Links are resolved only now, because face and vertex entries name half-edge
            // positions read later in the stream.
            for (int i = 0; i < faceCount; i++)
            {
                FaceList[i].Edge = EdgeList[CheckIndex(faceEdgeIndices[i], edgeCount)];
            }

            for (int i = 0; i < vertexCount; i++)
            {
                VertexList[i].Edge = EdgeList[CheckIndex(verticesEdgeIndices[i], edgeCount)];
            }

            for (int i = 0; i < edgeCount; i++)
            {
                EdgeList[i].Vertex = vertices[CheckIndex(edgesVerticesIndices[i], vertexCount)];
                // With faces absent, count 0, any stored face position is out of range here, so
                // such data is refused.
                EdgeList[i].Face = FaceList[CheckIndex(edgesFacesIndices[i], faceCount)];
                EdgeList[i].Pair = EdgeList[CheckIndex(edgesPairsIndices[i], edgeCount)];
                EdgeList[i].Previous = EdgeList[CheckIndex(edgesPreviousIndices[i], edgeCount)];
                EdgeList[i].Next = EdgeList[CheckIndex(edgesNextIndices[i], edgeCount)];
            }
        }

        /// <summary>
        /// Rejects negative counts before they are used as loop bounds.
        /// </summary>
        private static int ReadCount(System.IO.BinaryReader reader)
        {
            int count = reader.ReadInt32();
            if (count < 0)
                throw new System.IO.InvalidDataException("Invalid element count in half-edge data.");
            return count;
        }

        /// <summary>
        /// Keeps each stored position within 0 to count-1; -1, as Serialize writes for a missing
        /// link, throws InvalidDataException.
        /// </summary>
        private static int CheckIndex(int index, int count)
        {
            if (index < 0 || index >= count)
                throw new System.IO.InvalidDataException("Invalid element index in half-edge data.");
            return index;
        }
        #endregion

    }


    /// <summary> 
    /// 网格半边结构 面
    /// </summary>
    public class HEFace
    {
        /// <summary>
        /// Any half-edge of the face's cycle; every walk in this class starts from it and stops on
        /// its return.
        /// </summary>
        private HalfEdge edge;

        //半边的属性
        public HalfEdge Edge
        {
            get { return edge; }
            set { edge = value; }
        }

        #region Public method
        /// <summary>
        /// Reference comparison along the Next cycle: a twin on a neighbouring face does not count.
        /// </summary>
        public bool IsEdgeOnFace(HalfEdge edge)
        {

            HalfEdge temp = Edge;//代表开始边；第一个边
            do
            {
                if (temp == edge)
                    return true;
                temp = temp.Next;
            } while (temp != Edge);

            return false;
        }

        /// <summary>
        /// Compares the end vertex of each half-edge, which covers every corner of the face once.
        /// </summary>
        public bool IsVertexOnFace(HEVertex vertex)
        {
            HalfEdge edge = Edge;
            do
            {
                if (edge.Vertex == vertex)
                    return true;
                edge = edge.Next;
            } while (edge != Edge);

            return false;
        }

        /// <summary>
        /// Counts crossings of a ray running right from (x, y), with odd meaning inside. For the
        /// square (0,0),(2,0),(2,2),(0,2), point (1,1) meets only the side at x = 2, so count 1
        /// means inside; point (3,1) meets none.
        /// </summary>
        public bool IsPointInFace(float x, float y)
        {
            int edgeCount = 0;


            /*
             * 
             * 射线法，通过点做一条水平射线，计算这条射线和face中所有边的交点，记录交点的个数
             * 一个情况是需要分辨的：由于射线恰好穿过多边形的顶点，造成不交角，造成射线就认为不相交
             * 
             * 解决方法：1)判断点是否在水平线上；2）点的坐标，如果左边的点取，x较小的个，右边点取 x 大的
             * 
             * **/

            HalfEdge edge = Edge;//代表开始边；第一个边
            do
            {

                // The product is non-positive only when y lies between the edge's two end heights,
                // inclusive.
                if ((y - edge.Pair.Vertex.Y) * (y - edge.Vertex.Y) <= 0)
                {

                    float k = (edge.Vertex.Y - edge.Pair.Vertex.Y);
                    float k1 = (edge.Vertex.X - edge.Pair.Vertex.X);

                    // Finds where the edge crosses height y. For a horizontal edge k is 0 and this
                    // becomes 0/0, NaN, so every comparison below fails and the edge is not
                    // counted.
                    float tempX = (y - edge.Pair.Vertex.Y) * k1 / k + edge.Pair.Vertex.X;


                    // Confirms the crossing lies within the edge's x-range.
                    if ((tempX - edge.Pair.Vertex.X) * (tempX - edge.Vertex.X) <= 0)
                    {

                        // Only crossings at or to the right of the point count, because the ray
                        // runs toward +x.
                        if (tempX >= x)
                        {

                            // Direction from the start point (Pair.Vertex) to the end point
                            // (Vertex); positive angles mean the edge rises.
                            double angle = Math.Atan2((double)(edge.Vertex.Y - edge.Pair.Vertex.Y), (double)(edge.Vertex.X - edge.Pair.Vertex.X));


                            if (angle > 0 && angle < Math.PI)
                            {

                                // A rising edge ignores a crossing at its lower end, its start
                                // point, so a ray through a corner between rising and falling
                                // edges is counted once.
                                if (tempX != edge.Pair.Vertex.X || y != edge.Pair.Vertex.Y)
                                {//校正边的方法: left point when its overlap.
                                    edgeCount++;
                                }
                            }
                            else if (angle < 0 && angle > -Math.PI)
                            {
                                // A falling edge has its lower end at Vertex, so the crossing is
                                // skipped there; each edge counts only its upper endpoint, which
                                // leaves peak and valley corners with an even count.
                                if (tempX != edge.Vertex.X || y != edge.Vertex.Y)
                                {
                                    edgeCount++;
                                }
                            }

                        }
                    }
                }

                edge = edge.Next;
            } while (edge != Edge);

            // Odd crossing count means the point is inside the face.
            if (edgeCount % 2 == 1)
                return true;
            else
                return false;
        }
        #endregion
    }



    /// <summary>
    /// 网格半边结构 点 node 测量点
    /// </summary>
    public class HEVertex
    {
        //坐标
        private float x;
        private float y;
        /// <summary>
        /// The builders in HalfEdgeStructure set this to a half-edge whose Vertex is this vertex.
        /// </summary>
        private HalfEdge edge;

        public float X
        {
            get { return x; }
            set { x = value; }
        }

        public float Y
        {
            get { return y; }
            set { y = value; }
        }


        public HalfEdge Edge
        {
            get { return edge; }
            set { edge = value; }
        }

        #region Public method
        //判断两个顶点，是否在同一条半边上
        public bool IsVerticesOnSameEdge(HEVertex vertex)
        {

            // Rotates around this vertex: Edge ends here, its Next leaves here toward a neighbour,
            // and that half-edge's Pair comes back here, until the starting edge returns.
            HalfEdge edge = Edge;

            do
            {

                // True when the other vertex is joined to this one directly by a single segment.
                if (edge.Next.Vertex == vertex) return true;

                // Moves to the next half-edge that ends at this vertex, going around it once.
                edge = edge.Next.Pair;

            } while (edge != Edge);

            return false;
        }

        #endregion
    }
}
