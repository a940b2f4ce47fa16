/*
 * Holds a curve path shape with two independent point sets: control points and connection modes,
 * copied by CopyShape and handed to a BezierPathManipulator, and a list of LORDERIAVertex entries
 * used for extents, proximity points and point-in-polygon or on-outline tests.
 * bezierConventToPoints samples the separate Vertices list into a PointF polyline with cubic
 * Hermite segments. Serialization writes the scalar curve fields, the vertex entries and the
 * control points, and the deserializing constructor reads the same keys back. FindExtents also
 * caches the box origin and size in fields, so those fields only hold values after it has found at
 * least one vertex.
 */
namespace CalvaLio.Shapes
{
    using LORDERIA.ObjectLibrary;
    using Lorderia.Framework.Serialize;
    using Lorderia.Framework.Shapes;
    using Lorderia.Framework.Shapes.Manipulator;
    using Lorderia.Framework.Util;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;


    /// <summary>
    /// Two vertex lists are kept apart: Vertices (LorderiaPoint) feeds bezierConventToPoints, while
    /// verticesInfo (LORDERIAVertex) feeds the extents, hit tests, cloning and serialization. Filling
    /// one leaves the other unchanged.
    /// </summary>
    public class LorderiaBCurvePath : LorderiaShape, IBinarySerializable
    {
        /// <summary>
        /// Backing list for ControlPoints; its setter stores whatever List instance it is given, so
        /// the shape and the caller share it.
        /// </summary>
        private List<LorderiaPoint> m_ListPoint;
        private List<LorderiaPoint> vertices;    // LorderiaPoint,该点是绘制曲线用的控制点
        protected bool m_EqualFlag = true;
        /// <summary>
        /// Backing list for ConnectionModes, which has no setter, so this list is only ever
        /// refilled in place.
        /// </summary>
        private List<BezierConnectionMode> m_ListMode;
        protected int curveTypeVal;
        protected double endWidthVal;//终点线宽
        protected int plFlag;//点类型
        protected double startWidthVal;//起点线宽
        protected double tolerance;
        protected ArrayList verticesInfo;       // LORDERIAVertex
        protected ArrayList verticesInfo_Vision;       // LORDERIAVertex
        /// <summary>
        /// width, height, locationX and locationY are written only by FindExtents, and only when
        /// verticesInfo is non-empty, so they keep their last values otherwise.
        /// </summary>
        protected double width;//最大长度
        protected double height;//最大高度
        protected double locationX;//程序最大偏移X
        protected double locationY;//程序最大偏移Y

        /// <summary>
        /// Gets or sets the points the curve is drawn through.
        /// </summary>
        public List<LorderiaPoint> Vertices
        {
            get
            { return vertices; }
            // Null is accepted; Clone skips a null list, but bezierConventToPoints reads Count and
            // throws on it.
            set
            { vertices = value; }

        }

        /// <summary>
        /// Gets or sets the control points of the path.
        /// </summary>
        public IList<LorderiaPoint> ControlPoints
        {
            get
            {
                // Returns the live list, not a copy, so CopyShape and callers edit the path
                // through it.
                return m_ListPoint;
            }

            set
            {
                // Any IList that is not a List<LorderiaPoint> throws InvalidCastException here.
                m_ListPoint = (List<LorderiaPoint>)value;
            }
        }
        public IList<BezierConnectionMode> ConnectionModes
        {
            get
            {
                // Live list; CopyShape clears and refills it through this getter.
                return m_ListMode;
            }
        }


        public override LorderiaShapeType ShapeType
        {
            get
            {
                // The getter always reports BCurvePath, whatever the setter last wrote to
                // entityType.
                return LorderiaShapeType.BCurvePath;
            }

            set
            {
                this.entityType = value;
            }
        }

        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // An empty control point list gives a null base point rather than an exception.
                if (ControlPoints.Count > 0)
                {
                    return new LorderiaPointReadOnly(ControlPoints[0]);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Get or set offset / modified flag
        /// </summary>
        public override bool EqualFlag
        {
            get
            {
                return this.m_EqualFlag;
            }
            set
            {
                this.m_EqualFlag = value;
            }
        }

        /// <summary>
        /// The ref parameter is only read; when verticesInfo is null the vertex is dropped without
        /// notice.
        /// </summary>
        public void AddVertex(ref LORDERIAVertex vertex)
        {
            if (verticesInfo != null)
                verticesInfo.Add(vertex);
        }

        public void AddVertex_Vision(ref LORDERIAVertex vertex_Vision)
        {
            // After the deserializing constructor this list is null, so these additions are
            // dropped until VerticesAray_Vision is assigned.
            if (verticesInfo_Vision != null)
            {
                verticesInfo_Vision.Add(vertex_Vision);
            }
        }



        #region Constructors and Destructors

        /// <summary>
        /// The Constructor for LorderiaBCurvePath.
        /// </summary>
        /// 
        public LorderiaBCurvePath()
        {
            // Every collection is created here so that all list-reading members work on a new
            // shape without null checks.
            this.Manipulator = new BezierPathManipulator();
            m_ListPoint = new List<LorderiaPoint>();
            m_ListMode = new List<BezierConnectionMode>();
            this.Vertices = new List<LorderiaPoint>();
            this.entityType = LorderiaShapeType.BCurvePath;
            this.plFlag = 0;
            this.startWidthVal = 0.0;
            this.endWidthVal = 0.0;
            this.curveTypeVal = 0;
            this.verticesInfo = new ArrayList();
            this.verticesInfo_Vision = new ArrayList();
            this.tolerance = 0.00001;
        }

        /// <summary>
        /// The keys here must match the ones written in GetObjectData. m_ListMode and Vertices are
        /// not restored by this constructor and start empty; verticesInfo_Vision is left null.
        /// </summary>
        public LorderiaBCurvePath(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.curveTypeVal = info.GetInt32("polyCurveType");
            this.endWidthVal = info.GetDouble("polyEndWidth");
            this.plFlag = info.GetInt32("polyFlag");
            this.startWidthVal = info.GetDouble("polyStartWidth");
            // The ControlPoints setter casts to List<LorderiaPoint>, so the stored value must be a
            // List<LorderiaPoint>.
            ControlPoints = (IList<LorderiaPoint>)info.GetValue("ControlPoints", typeof(IList<LorderiaPoint>));
            this.verticesInfo = (ArrayList)info.GetValue("verticesInfo", typeof(ArrayList));
            // Recreated here because the base deserialization does not supply them and later calls
            // read them unchecked.
            m_ListMode = new List<BezierConnectionMode>();
            this.Vertices = new List<LorderiaPoint>();

        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("polyCurveType", this.curveTypeVal);
            info.AddValue("polyEndWidth", this.endWidthVal);
            info.AddValue("polyFlag", this.plFlag);
            info.AddValue("polyStartWidth", this.startWidthVal);
            info.AddValue("verticesInfo", this.verticesInfo);
            info.AddValue("ControlPoints", this.ControlPoints);

            // Own keys are added before the base writes its fields; the key names must not clash
            // with the base ones.
            base.GetObjectData(info, context);
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // Throws InvalidCastException if the source is any other shape type.
            LorderiaBCurvePath sourceLorderiaShape = (LorderiaBCurvePath)sourceShape;

            // Clearing first makes a repeated copy replace, not append to, the existing control
            // points.
            ControlPoints.Clear();
            // Points come from PointUtil.CreateClone of the source list, not from the source list
            // itself.
            IList<LorderiaPoint> points = PointUtil.CreateClone(sourceLorderiaShape.ControlPoints);
            foreach (LorderiaPoint p in points)
            {
                ControlPoints.Add(p);
            }

            // Modes are added in source order, so each one keeps the position it had.
            ConnectionModes.Clear();
            foreach (BezierConnectionMode mode in sourceLorderiaShape.ConnectionModes)
            {
                ConnectionModes.Add(mode);
            }
        }


        #endregion Constructors and Destructors

        #region Methods
        public ArrayList VerticesAray
        {
            get
            {
                // Returns the live verticesInfo list, so changes made through it affect extents
                // and hit tests.
                if (this.verticesInfo != null)
                { return verticesInfo; }
                else return null;
            }
        }

        public int VerticesNo
        {
            get
            {
                // Zero when the list is null, so loops bounded by VerticesNo run no iterations.
                int verticesNo = 0;
                if (this.verticesInfo != null)
                {
                    verticesNo = this.verticesInfo.Count;
                }

                return verticesNo;
            }
        }

        public ArrayList VerticesAray_Vision
        {
            get
            {
                if (this.verticesInfo_Vision != null)
                { return verticesInfo_Vision; }
                else return null;

            }
            set
            {
                // Assigning here is the only way to give a deserialized shape a Vision list again.
                this.verticesInfo_Vision = value;
            }
        }

        public int VerticesNo_Vision
        {
            get
            {
                int verticesNo_Vision = 0;
                if (this.verticesInfo_Vision != null)
                {
                    verticesNo_Vision = this.verticesInfo_Vision.Count;
                }

                return verticesNo_Vision;
            }
        }

        /// <summary>
        /// CurveType, EndWidth, Flag and StartWidth are plain accessors over the fields saved under
        /// polyCurveType, polyEndWidth, polyFlag and polyStartWidth.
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
        #endregion 

        /// <summary>
        /// Create clone of the curve path.
        /// </summary>
        public override LorderiaShape Clone()
        {
            // The new object's constructor supplies empty lists and a manipulator; the steps below
            // fill the copy from this shape.
            LorderiaBCurvePath retnobj = new LorderiaBCurvePath();
            base.entityType = this.entityType;
            this.CopyEntityFields(retnobj);
            // CopyShape runs on the new object with this shape as source, copying control points
            // and connection modes.
            retnobj.CopyShape(this);
            retnobj.curveTypeVal = this.curveTypeVal;
            retnobj.endWidthVal = this.endWidthVal;
            retnobj.plFlag = this.plFlag;
            retnobj.startWidthVal = this.startWidthVal;
            if (this.Vertices != null)
            {
                // Vertices is filled from PointUtil.CreateClone of this list, appended to the
                // copy's empty list.
                foreach (LorderiaPoint p in PointUtil.CreateClone(this.Vertices))
                {
                    retnobj.Vertices.Add(p);
                }
            }
            if (this.verticesInfo != null)
            {
                // Each entry is cast and cloned through LORDERIAEntity.Clone; a non-vertex entry
                // throws InvalidCastException. verticesInfo_Vision is not copied.
                double number = this.verticesInfo.Count;
                for (int i = 0; i < number; i++)
                {
                    LORDERIAVertex vertex = (LORDERIAVertex)((LORDERIAEntity)((LORDERIAVertex)this.verticesInfo[i])).Clone();
                    retnobj.AddVertex(ref vertex);
                }
            }

            return retnobj;
        }

        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // Both corners start at the first vertex and are widened by each vertex. Example:
            // vertices (2,5) and (8,1) give lower-left (2,1) and upper-right (8,5).
            if (this.verticesInfo.Count > 0)
            {
                entityLowerLeftPt.X = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.X;
                entityLowerLeftPt.Y = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.Y;

                entityUpperRightPt.X = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.X;
                entityUpperRightPt.Y = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.Y;

                foreach (LORDERIAVertex curVertex in verticesInfo)
                {
                    if (entityLowerLeftPt.X > curVertex.Vertex.X)
                    {
                        entityLowerLeftPt.X = curVertex.Vertex.X;
                    }

                    if (entityLowerLeftPt.Y > curVertex.Vertex.Y)
                    {
                        entityLowerLeftPt.Y = curVertex.Vertex.Y;
                    }

                    if (entityUpperRightPt.X < curVertex.Vertex.X)
                    {
                        entityUpperRightPt.X = curVertex.Vertex.X;
                    }

                    if (entityUpperRightPt.Y < curVertex.Vertex.Y)
                    {
                        entityUpperRightPt.Y = curVertex.Vertex.Y;
                    }
                }
                // Continuing the example, locationX=2, locationY=1, width=6 and height=4.
                locationX = entityLowerLeftPt.X;
                locationY = entityLowerLeftPt.Y;
                width = entityUpperRightPt.X - entityLowerLeftPt.X;
                height = entityUpperRightPt.Y - entityLowerLeftPt.Y;
            }

            // False means no vertices, and the two passed points are left as they were.
            return this.verticesInfo.Count > 0;
        }

        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // Adds each vertex's Vertex point in list order, then lets the base add its own
            // points.
            foreach (LORDERIAVertex curVertex in VerticesAray)
            {
                proximityList.Add(curVertex.Vertex);
            }
            return base.ADDProximityPoint(proximityList);
        }

        /// <summary>
        /// 射线法
        /// 判断点是否在多边形内部
        /// </summary>
        /// <param name="targetPt"></param>
        /// <returns></returns>
        public bool IsPointInsidePolygon(LORDERIAPointEx targetPt)
        {
            // Needs at least one vertex; an empty list throws on index -1. The first edge tested
            // runs from the last vertex to the first, closing the polygon.
            int count = 0;
            LORDERIAPointEx pt1_bakEntity = ((LORDERIAVertex)this.verticesInfo[this.verticesInfo.Count - 1]).Vertex;
            for (int i = 0; i < this.VerticesNo; i++)
            {
                LORDERIAPointEx targetEntity = ((LORDERIAVertex)this.verticesInfo[i]).Vertex;
                // The edge is considered only when the point's Y lies between its end Ys, ends
                // included.
                if ((targetPt.Y - pt1_bakEntity.Y) * (targetPt.Y - targetEntity.Y) <= 0f)
                {                
                    // A horizontal edge at the point's height gives 0/0, so x2 is NaN, the
                    // comparisons below fail and the edge is not counted.
                    double deltaY = targetEntity.Y - pt1_bakEntity.Y;
                    double deltaX = targetEntity.X - pt1_bakEntity.X;
                    // 计算交点的 x 坐标                    
                    double x2 = (targetPt.Y - pt1_bakEntity.Y) * deltaX / deltaY + pt1_bakEntity.X;
                    // The crossing must lie within the edge's X range and at or to the right of
                    // the point, so the ray runs toward +X.
                    if (((x2 - pt1_bakEntity.X) * (x2 - targetEntity.X) <= 0f) && x2 >= targetPt.X)
                    {
                        double angle = Math.Atan2((targetEntity.Y - pt1_bakEntity.Y), (targetEntity.X - pt1_bakEntity.X));
                        // For upward edges a crossing exactly at the start vertex is skipped, and
                        // for downward edges one at the end vertex; both are the lower end, so a
                        // vertex shared by two edges counts once.
                        if ((angle > 0f) && (angle < Math.PI))
                        {
                            if (x2 != pt1_bakEntity.X || targetPt.Y != pt1_bakEntity.Y)
                            {
                                count++;
                            }
                        }
                        else if ((angle < 0f) && (angle > -Math.PI) && (x2 != targetEntity.X || targetPt.Y != targetEntity.Y))
                        {
                            count++;
                        }
                    }
                }
                // 准备计算下条线段
                pt1_bakEntity = targetEntity;
            }
            
            // Odd crossing count means inside. Example: square (0,0),(10,0),(10,10),(0,10) and
            // point (5,5): only edge (10,0)-(10,10) crosses, at x2=10, so count 1 gives true.
            return ((count % 2) == 1);
        }

        private Double xmult(Double x1, Double y1, Double x2, Double y2, Double x0, Double y0)
        {
            // Cross product of (P1-P0) and (P2-P0), equal to twice the signed area of the triangle
            // P0 P1 P2.
            return (x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0);
        }

        //计算三角形面积  
        private Double area_triangle(Double x1, Double y1,
                             Double x2, Double y2,
                            Double x3, Double y3)
        {
            // Half the absolute cross product, so it is never negative whatever the vertex order.
            return Math.Abs(xmult(x1, y1, x2, y2, x3, y3)) / 2;
        }



        //计算点到线段的最短距离  
        private Double dis_ptoline(Double x1, Double y1,
                          Double x2, Double y2,
                          Double ex, Double ey)
        {
            Double A, B, a, d, e;
            Double r;

            // r is the segment length, e and d the point's distances to end 2 and end 1; the
            // height from the triangle area then gives the distance to the infinite line.
            r = Math.Sqrt(  //直线端点距离  
                (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

            e = Math.Sqrt(  //线端点2和点的距离  
                (x2 - ex) * (x2 - ex)
                + (y2 - ey) * (y2 - ey));

            d = Math.Sqrt(  //线端点1和点的距离  
                (x1 - ex) * (x1 - ex)
                + (y1 - ey) * (y1 - ey));

            //用面积法计算点到直线的距离  
            A = area_triangle(x1, y1, x2, y2, ex, ey) * 2 / r;  //点到直线的距离  
            // If rounding makes d*d-A*A slightly negative, Sqrt returns NaN and the comparisons
            // below fail, so A is returned.
            B = Math.Sqrt(d * d - A * A);  //垂足到线段端点1的距离  
            a = Math.Sqrt(e * e - A * A);  //垂足到线段端点2的距离  


            // If the foot lies off the segment the nearer end's distance is returned. Example:
            // segment (0,0)-(10,0), point (13,4): A=4, B=13>10, so e=5 is returned. A zero-length
            // segment gives r=0 and A=NaN.
            if (B > r || a > r)  //垂足落在线段之外的情况  
            {
                if (d > e)
                {   //点离端点2较近  
                    return e;
                }
                else
                {   //点离端点1较近  
                    return d;
                }
            }
            else
            {
                return A;
            }
        }

        /// <summary>
        /// 判断点与polyline速度比较快的算法
        /// </summary>
        /// <param name="targetPt"></param>
        /// <returns></returns>
        public bool IsPointAtPolygon(LORDERIAPointEx targetPt)
        {
            // Point is treated as on the outline when closer than 0.2 to any edge; an empty list
            // returns false.
            double precision = 0.2;
            int index = 0;
            index = 0;
            for (; index < this.VerticesNo; index++)
            {
                double p0X = ((LORDERIAVertex)this.verticesInfo[index]).Vertex.X;
                 double p0Y = ((LORDERIAVertex)this.verticesInfo[index]).Vertex.Y;
                 // The modulo makes the last vertex pair with the first, so the closing edge is
                 // tested too.
                 double p1X = ((LORDERIAVertex)this.verticesInfo[(index + 1) % VerticesNo]).Vertex.X;
                 double p1Y = ((LORDERIAVertex)this.verticesInfo[(index + 1) % VerticesNo]).Vertex.Y;
                 double tmpDis = dis_ptoline(p0X, p0Y, p1X, p1Y, targetPt.X, targetPt.Y);
                // Strictly less than precision; a NaN distance from a repeated vertex never
                // matches.
                if(tmpDis< precision)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads Vertices, not verticesInfo; an empty list returns an empty result.
        /// </summary>
        public List<PointF> bezierConventToPoints()
        {
            List<PointF> points = new List<PointF>();
            int verticesCount = this.Vertices.Count;
            if (verticesCount <= 0)
                return points;
            float t_1 = 0.0f;
            float t1 = 0.0f;
            float yy = 0.0f;
            float c = 0.0f;
            float t1_2 = 0.0f;
            float xx = 0.0f;

            float m0x = 0.0f;
            float m0y = 0.0f;
            float m1x = 0.0f;
            float m1y = 0.0f;
            PointF point = new PointF(0, 0);

            // A single vertex yields just that point.
            if (verticesCount == 1)
            {
                point.X = (float)Vertices[0].X;
                point.Y = (float)Vertices[0].Y;
                points.Add(point);
            }
            else if (verticesCount == 2)
            {
                point.X = (float)Vertices[0].X;
                point.Y = (float)Vertices[0].Y;
                points.Add(point);
                // Straight line in steps of 0.02: the start is added twice, since t starts at 0,
                // then about fifty points and the exact end.
                for (float t_2 = 0.0f; t_2 < 1.0f; t_2 += 0.02f)
                {
                    point.X = (float)Vertices[0].X + (float)(Vertices[1].X - Vertices[0].X) * t_2;
                    point.Y = (float)Vertices[0].Y + (float)(Vertices[1].Y - Vertices[0].Y) * t_2;
                    points.Add(point);
                }
                point.X = (float)Vertices[1].X;
                point.Y = (float)Vertices[1].Y;
                points.Add(point);
            }
            else if (verticesCount > 2)
            {
                points.Clear();
                // The first tangent is the one-sided difference from vertex 0 to vertex 1.
                m1x = (float)(Vertices[1].X - Vertices[0].X);
                m1y = (float)(Vertices[1].Y - Vertices[0].Y);

                for (int i = 1; i < verticesCount; i++)
                {
                    m0x = m1x;
                    m0y = m1y;
                    // The last vertex also gets a one-sided tangent; inner vertices get half the
                    // difference of their neighbours, the Catmull-Rom choice.
                    if (i == verticesCount - 1)
                    {
                        m1x = (float)(Vertices[i].X - Vertices[i - 1].X);
                        m1y = (float)(Vertices[i].Y - Vertices[i - 1].Y);
                    }
                    else
                    {
                        m1x = (float)((Vertices[i + 1].X - Vertices[i - 1].X) * 0.5f);
                        m1y = (float)((Vertices[i + 1].Y - Vertices[i - 1].Y) * 0.5f);
                    }
                    // About 51 samples per segment; float steps make the last t only approximately
                    // 1, and each segment starts on the previous one's end point.
                    for (float t = 0.0f; t <= 1; t += 0.02f)
                    {
                        // These give the cubic Hermite basis: c = 2t³-3t²+1, xx = -2t³+3t², yy =
                        // t³-2t²+t, t_1 = t³-t².
                        t1 = (t) * (t);
                        t1_2 = t1 * (t);
                        t_1 = t1_2 - t1;
                        yy = t_1 - t1 + (float)t;
                        xx = -t_1 - (float)yy + (float)t;
                        c = 1.0f - xx;
                        // Example: vertices (0,0),(10,0),(20,10), first segment, m0=(10,0),
                        // m1=(10,5), t=0.5: c=0.5, xx=0.5, yy=0.125, t_1=-0.125, giving point
                        // (5,-0.625).
                        point.X = c * (float)Vertices[i - 1].X + xx * (float)Vertices[i].X + yy * m0x + t_1 * m1x;
                        point.Y = c * (float)Vertices[i - 1].Y + xx * (float)Vertices[i].Y + yy * m0y + t_1 * m1y;
                        points.Add(point);

                    }
                }
            }
            // The list is fresh on each call, so callers may modify it.
            return points;
        }

        /// <summary>
        /// 实现Shape的位置的变更包括起点和终点
        /// </summary>
        /// <param name="BasePos">Shape起点位置</param>
        /// <param name="InsertPos">插入点</param>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            if (this.verticesInfo != null)
            {
                int nCount = this.verticesInfo.Count;
                int i = 0;
                while (i < nCount)
                {
                    i++;
                }
            }
        }
    }
}
