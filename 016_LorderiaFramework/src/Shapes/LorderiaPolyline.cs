/*
 * Models a polyline shape as a list of points plus a flag saying whether it is closed. The
 * bounding-box centre serves as its base point. Copies are made by cloning the vertex list into a
 * fresh instance. Two serialization paths persist the vertices and the closed flag: keyed values
 * through SerializationInfo, and an ordered binary stream through BinaryWriter/BinaryReader. A
 * ray-crossing test decides whether a point lies inside the outline formed by the vertices.
 */
namespace Lorderia.Framework.Shapes
{
    using LORDERIA.ObjectLibrary;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using Lorderia.Framework.Util;

    [Serializable]
    public class LorderiaPolyline : LorderiaShape
    {
        private List<LorderiaPoint> vertices;
        private bool closed;
        protected bool m_EqualFlag;
        protected double width, height;
        protected double locationX, locationY;
        


        #region 属性

        public bool Closed
        {
            get { return closed; }
            set { closed = value; }
        }

  
        /// <summary>
        /// The setter stores the given list reference as is. After binary deserialization this
        /// property can be null, so readers should not assume a list is present.
        /// </summary>
        public List<LorderiaPoint> Vertices
        {
            get
            {
                return vertices;
            }
            set
            {
                vertices = value;
            }
        }

        /// <summary>
        /// Boundary fills the temporary rectangle. Its centre is returned only when Boundary
        /// reports true; otherwise the result is null, and callers must handle that.
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                LorderiaRectangle _rectangle = new LorderiaRectangle();

                if (Boundary(_rectangle) == true)
                {  
                    return new LorderiaPointReadOnly(_rectangle.Center);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Browsable(false) keeps EqualFlag out of designer property grids that honour
        /// ComponentModel attributes.
        /// </summary>
        [Browsable(false)]
        public override bool EqualFlag
        {
            get { return m_EqualFlag; }
            set { m_EqualFlag = value; }
        }

        /// <summary>
        /// The getter always reports Polyline, whatever value the setter has stored into
        /// entityType.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.Polyline; }
            set
            {
                entityType = value;
            }
        }
       
        /// <summary>
        /// A new polyline starts open with an empty, non-null vertex list, and EqualFlag is set to
        /// true.
        /// </summary>
        public LorderiaPolyline()
        {
            Closed = false;
            Vertices = new List<LorderiaPoint>();
            entityType = LorderiaShapeType.Polyline;
            m_EqualFlag = true;
        }

        #endregion

        #region 公有函数

        /// <summary>
        /// 建立ShapeDataLibrary物件的相同物件
        /// </summary>
        /// <returns>克隆的物件</returns>
        public override LorderiaShape Clone()
        {
            LorderiaPolyline _temp = new LorderiaPolyline();
            entityType = entityType;
            // Base entity fields go through CopyEntityFields first. CopyShape then pulls the
            // vertices, closed flag and Manipulator from this instance into the new one.
            this.CopyEntityFields( _temp);
            _temp.CopyShape(this);
            _temp.EtyVisionOriginData = EtyVisionOriginData;
            return _temp;
        }

        /// <summary>
        /// 拷贝另一个图元的数据
        /// </summary>
        /// <param name="sourceShape">另一个图元</param>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // The cast throws InvalidCastException if the source is not a LorderiaPolyline. The
            // vertex list is rebuilt through PointUtil.CreateClone, but Manipulator is assigned by
            // reference.
            LorderiaPolyline _temp = (LorderiaPolyline)sourceShape;

            Vertices = Framework.Util.PointUtil.CreateClone(_temp.Vertices);
            Closed = _temp.Closed;
            Manipulator = _temp.Manipulator;
        }

        #region ADDProximityPoint
        /// <summary>
        /// 加入多边形表面接近点
        /// </summary>
        /// <param name="proximityList"></param>
        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            return base.ADDProximityPoint(proximityList);
        }
        #endregion

        #region AddVertex
        public void AddVertex(ref LORDERIA.ObjectLibrary.LORDERIAVertex vertex)
        {
        }
        #endregion


        #endregion

        #region [SerializationMembers]
        /// <summary>
        /// Deserialization constructor for the SerializationInfo path. The "Vertices" and "Closed"
        /// keys must match the names written in GetObjectData.
        /// </summary>
        protected LorderiaPolyline(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            vertices = (List<LorderiaPoint>)info.GetValue("Vertices", typeof(List<LorderiaPoint>));
            closed = info.GetBoolean("Closed");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Vertices", vertices, typeof(List<LorderiaPoint>));
            info.AddValue("Closed", closed);
        }

        /// <summary>
        /// Writes the base fields, a presence flag, the vertex count and each vertex behind its
        /// own presence flag, then the closed flag; Deserialize reads them in the same order.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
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
                    // A null vertex writes only a false flag and no point data, so the stream
                    // stays aligned for the reader.
                    writer.Write(vertices[i] != null);
                    if (vertices[i] != null)
                    {
                        vertices[i].Serialize(writer);
                    }
                }
            }
            writer.Write(closed);
        }

        public override void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
            // Base fields must be read first, because Serialize writes them before the polyline's
            // own fields.
            base.Deserialize(reader, deserializeVersion);
            if (reader.ReadBoolean())
            {
                int count = reader.ReadInt32();
                vertices = new List<LorderiaPoint>(count);
                for (int i = 0; i < count; i++)
                {
                    // Entries written with a false flag are skipped rather than stored as null.
                    // For example, [p0, null, p2] reads back as [p0, p2], two items despite a
                    // count of 3.
                    if (reader.ReadBoolean())
                    {
                        LorderiaPoint point = new LorderiaPoint();
                        point.Deserialize(reader);
                        vertices.Add(point);
                    }
                }
            }
            else
            {
                // A null list in the stream comes back as null, not as an empty list.
                vertices = null;
            }
            closed = reader.ReadBoolean();
        }

      
        #region IsPointInsidePolygon
        /// <summary>
        ///
        /// 判断点是否在多边型内部，射线法
        /// 算法描述：
        /// 　　当平行于X轴的射线与多边型相交时，若射线由左侧往右侧观察，当某点位于交点右
        /// 　　侧时，过此点的射线交线次数增加1次，当某点位于交点左侧时，过此点的射线交线
        /// 　　减少一次。Do while, 当前点是否在区域范围内。Step 1. 依次判断每一条线段两侧
        /// 　　点的Y值均大于(或等于)此两点连成的线段上的点的Y值的坐标(暂称这样的点为最
        /// 　　上点)，累计最上点次数 Step 2. 以此X点为起点，做一条平行于X轴的射线，判断
        /// 　　每一条线段与X轴的夹角等于0≤α<180所在的线段，并记录下这些线段组成的顶点集
        /// 　　Step 3. 判断每一条线段如果含多边型顶点集中的点，则使此点交线总数加1；
        /// 　　Step 4. 当总交线次数是偶数时，此点在外部，是奇数时，在内部
        /// 　　Step 5. 对于线段恰好和射线在同一条直线上的请况不予理睬。
        ///
        /// </summary>
        /// <param name="targetPt">判断的点</param>
        /// <returns>true：此点在内部
        /// false：此点在外部</returns>
        public bool IsPointInsidePolygon(LORDERIAPointEx targetPt)
        {

            // The vertices are copied into LORDERIAVertex wrappers. The first edge runs from the
            // last vertex to vertex 0, so the outline is always treated as closed, whatever the
            // Closed flag says.
            ArrayList polygon = new ArrayList();
            foreach (LorderiaPoint vertex in Vertices)
            {
                polygon.Add(new LORDERIAVertex(vertex.X, vertex.Y));
            }

            // At least one vertex is required: with an empty list, polygon[Count - 1] is
            // polygon[-1], which throws ArgumentOutOfRangeException.
            int nCrossCounts = 0;

            //多边型的首点
            LORDERIAPointEx vertextFirstPt = ((LORDERIAVertex)polygon[polygon.Count - 1]).Vertex;

            //进行点的判断，是否在多边型内部
            for (int i = 0; i < polygon.Count; i++)
            {
                //多边型的尾点
                LORDERIAPointEx vertextLastPt = ((LORDERIAVertex)polygon[i]).Vertex;

                //满足上述算法，Step 1
                if ((targetPt.Y - vertextFirstPt.Y) * (targetPt.Y - vertextLastPt.Y) <= 0)
                {
                    // This branch is reached when the target's Y lies between the edge's two
                    // endpoint Ys inclusive. For a horizontal edge at the target's Y, deltaY is 0
                    // and the division gives NaN. Every later comparison is then false, so such an
                    // edge is ignored, matching Step 5.
                    double deltaY = vertextLastPt.Y - vertextFirstPt.Y;
                    double deltaX = vertextLastPt.X - vertextFirstPt.X;

                    //Step 2,假定X轴的射线起点为targetPt的X值
                    double y = (targetPt.Y - vertextFirstPt.Y) * deltaX / deltaY + vertextFirstPt.X; //标点的X值减去直线段起点的X值
                    // y is the X where the horizontal line through the target meets the edge. It
                    // counts only if it lies within the edge's X span and at or to the right of
                    // the target. For example, edge (0,0)-(2,4) with target (0.5,2) gives y =
                    // 2*2/4 + 0 = 1, which is inside [0,2] and at least 0.5.
                    if ((y - vertextFirstPt.X) * (y - vertextLastPt.X) <= 0 && y >= targetPt.X)
                    {
                        // The Atan2 sign gives the edge's direction. An upward edge skips a
                        // crossing exactly at its start point, and a downward edge skips one
                        // exactly at its end point. Either way the lower endpoint is excluded, so
                        // a ray through a vertex where the outline passes straight across is
                        // counted once, not twice.
                        double seta = Math.Atan2(vertextLastPt.Y - vertextFirstPt.Y, vertextLastPt.X - vertextFirstPt.X);
                        //线段与X轴夹角呀，是否在0≤α<180内
                        if (seta > 0 && seta < Math.PI)
                        {
                            //线段的起点和终点分不在X轴上
                            if (y != vertextFirstPt.X || targetPt.Y != vertextFirstPt.Y)
                            {
                                nCrossCounts++;
                            }
                        }
                        else if (seta < 0 && seta > -Math.PI)
                        {
                            if (y != vertextLastPt.X || targetPt.Y != vertextLastPt.Y)
                            {
                                nCrossCounts++;
                            }
                        }
                    }
                }

                //赋值给多边型首点，下一次的起始点
                vertextFirstPt = vertextLastPt;
            }

            // An odd crossing count means the point is inside. For a square
            // (0,0),(2,0),(2,2),(0,2) and target (1,1), only the right edge crosses at y = 2,
            // giving a count of 1 and a result of true.
            return nCrossCounts % 2 ==1 ? true : false;
        }
        #endregion

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
        }
        #endregion//SerializationMembers

    }
}
