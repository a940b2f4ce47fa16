/*
 * Holds a shape as a triangle mesh in global coordinates, as a point list plus an index array in
 * which each three entries name one triangle. Draw renders that mesh with OpenGL lighting and one
 * flat normal per triangle. CalVertexValue, GetLeftDown and the Z helpers derive extents from the
 * same point list, and CalVertexValue also pushes the measured size into scaleProperty. Rotate
 * moves the points in place, shifting them by OffsetRel and then turning them about Offset on the
 * axis chosen by RoateType. BaseClone copies this state into a clone for subclasses, and the
 * ISerializable members save and restore it by matching key names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Serialize;
using System.Runtime.Serialization;
using System.Windows.Forms;


namespace FenneLin.Shapes3D
{
    /// <summary>
    /// 3D二维形状类基类,主要完成一些共用的操作（如绘制，存储数据的同步，分层数据）
    /// </summary>
    [Serializable]
    public class LorderiaShape3D : ISerializable,IBinarySerializable
    {
        /// <summary>
        /// Shared counter for new shapes: the first one built gets 0, the next 1, and so on. The
        /// deserializing constructor and BaseClone leave it alone and set ShapeID from stored or
        /// copied data.
        /// </summary>
        public static int ID;

        //形状类型，如拉伸体，线性体
        private LorderiaShapeType3D shapeType3D;
        //模型的绘制颜色
        private Color colors;
        /// <summary>
        /// Taken from the static counter in the public constructor; BaseClone copies it, so a clone
        /// made through BaseClone carries the same ID as its source.
        /// </summary>
        private int shapeID;
        //判断选中情况
        private bool selected;
        //一个角度，用于仿真试切体使用;
        private float angle;

        //针对线性体和拉伸体等使用：整个实体在全局坐标下的尺寸
        public float model_Length;      //长
        public float model_Width;       //宽
        public float model_Height;      //高

        //模型相对原点的位移，如线性体的起点位移
        private PointF3D offset;

        private PointF3D offsetAbs;
        private PointF3D offsetRel;
        private PointF3D angleAbs;
        private PointF3D angleRel;
        /// <summary>
        /// Picks both which AngleRel component Rotate uses and which formula Edit_DoRotate_Vector
        /// applies; the constructor sets it to the Z axis.
        /// </summary>
        private AxleType roateType;

        //切层属性数据,可能是绝对值，也可能是相对值
        public Action3D.SliceProperty sliceProperty;
        /// <summary>
        /// Its Length, Width and Height are overwritten with the measured mesh size each time
        /// CalVertexValue runs.
        /// </summary>
        public Action3D.ScaleProperty scaleProperty;

        private List<PointF3D> globalPoints3D = new List<PointF3D>();
        /// <summary>
        /// 全局三角面片的索引
        /// 面片的索引（每三个点构成一个面片）全局坐标
        /// </summary>
        public int[] IndexList;

        /// <summary>
        /// 模型包围盒的两点，全局坐标点
        /// </summary>
        public PointF3D meshMin;
        /// <summary>
        /// meshMin and meshMax are written only by CalVertexValue, the deserializing constructor
        /// and BaseClone; they hold the minimum and maximum corner of the axis-aligned box around
        /// GlobalPoints3D.
        /// </summary>
        public PointF3D meshMax;

        /// <summary>
        /// 针对模型部分类型浮雕状态增加
        /// </summary>
        private RelieParameter reliePara;//浮雕参数

        /// <summary>
        /// Minimum X, Y and Z over all points, computed by GetLeftDown; it stays float.MaxValue on
        /// every axis when there are no points.
        /// </summary>
        public Vector LeftDown;

        //新增加分层和雕刻数据
        //所有层的二维数据，每一层数据包含多个几何体，每一个几何体又是由多个折线或曲线构成
        private List<List<List<PointF3D>>> allSlicePointData = new List<List<List<PointF3D>>>();
        public List<List<LorderiaShape>> ShapeList2D = new List<List<LorderiaShape>>();

        /// <summary>
        /// The vertex list that every method here reads and writes: IndexList entries index into
        /// it, Rotate rewrites it in place, and it is serialized under the key "GlobalPoints3D".
        /// </summary>
        public List<PointF3D> GlobalPoints3D = new List<PointF3D>();

        /// <summary>
        /// Not serialized; BaseClone gives a clone an empty list rather than copying the layers.
        /// </summary>
        public List<Layer3D> SliceLayers; //层数数据

        /// <summary>
        /// Gives the shape the next counter ID, a blue colour, a Z rotation axis and zero offsets
        /// and angles. The slice and scale properties must exist before CalVertexValue, BaseClone
        /// or GetObjectData touch them.
        /// </summary>
        public LorderiaShape3D()
        {
            this.shapeID = LorderiaShape3D.ID++;
            //为自转赋值
            this.RoateType = AxleType.ZAxle;
            this.offset = new PointF3D(0, 0, 0);
            this.colors = Color.Blue;
            this.OffsetRel = new PointF3D(0, 0, 0);
            this.OffsetAbs = new PointF3D(0, 0, 0);
            this.AngleRel = new PointF3D(0, 0, 0);

            this.AngleAbs = new PointF3D(0, 0, 0);
            
            this.sliceProperty = new Action3D.SliceProperty();
            this.sliceProperty.Init();
            this.scaleProperty = new Action3D.ScaleProperty();
            this.scaleProperty.Initialize();
        }

        /// <summary>
        /// Issues IndexList.Length vertices inside one GL_TRIANGLES block, so IndexList must hold a
        /// multiple of three entries that are all valid indices into GlobalPoints3D. Front and back
        /// faces get the same colour so triangles wound either way look alike.
        /// </summary>
        public virtual void Draw()
        {
            GL.Enable(EnableCap.Lighting);
            GL.Begin(BeginMode.Triangles);

            float[] ambient = { Colors.R / 255.0f, Colors.G / 255.0f, Colors.B / 255.0f, 1.0f };
            float[] diffuse = { Colors.R / 255.0f, Colors.G / 255.0f, Colors.B / 255.0f, 1.0f };

            //设置正反的材质及颜色相同
            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, ambient);
            GL.Material(MaterialFace.Back, MaterialParameter.AmbientAndDiffuse, diffuse);
            GL.Color4(Colors.R, Colors.G, Colors.B, 1.0f);
            // At each index that starts a triangle (0, 3, 6, ...), one normal is set from that
            // triangle's three vertices; the next three GL.Vertex3 calls share it, which gives
            // flat shading.
            for (int i = 0; i < IndexList.Length; i++)
            {
                //针对每个三角面片,共享三角形面片的法向量，并针对此面片的每个顶点进行绘制
                if (i % 3 == 0)
                {
                    // Reads i+1 and i+2 ahead, so a trailing partial triangle in IndexList would
                    // index past the end of the array.
                    PointF3D normal = CalcNormal(GlobalPoints3D[IndexList[i]], GlobalPoints3D[IndexList[i + 1]],
                    GlobalPoints3D[IndexList[i + 2]]);

                    GL.Normal3(normal.X, normal.Y, normal.Z);
                }

                GL.Vertex3(GlobalPoints3D[IndexList[i]].X, GlobalPoints3D[IndexList[i]].Y, GlobalPoints3D[IndexList[i]].Z);
            }
            GL.End();
            // Lighting is turned off again so that later drawing is not lit with this shape's
            // material.
            GL.Disable(EnableCap.Lighting);
        }

        /// <summary>
        /// //刷新数据，在基准面、模型的某些数据发生变化后进行刷新
        /// </summary>
        public virtual void RefreshData() { }

        public virtual void InitData() { }

        /// <summary>
        /// 计算模型的包围盒
        /// </summary>
        public void CalVertexValue()
        {
            // Both corners start at the first point, so the list must be non-empty. For the points
            // (0,0,0) and (2,1,3) the box ends up from (0,0,0) to (2,1,3), and the size becomes
            // length 2, width 1 and height 3.
            meshMin = new PointF3D(GlobalPoints3D[0].X, GlobalPoints3D[0].Y, GlobalPoints3D[0].Z);
            meshMax = new PointF3D(GlobalPoints3D[0].X, GlobalPoints3D[0].Y, GlobalPoints3D[0].Z);
            foreach (PointF3D p in GlobalPoints3D)
            {
                if (p.X < meshMin.X)
                    meshMin.X = p.X;
                if (p.X > meshMax.X)
                    meshMax.X = p.X;
                if (p.Y < meshMin.Y)
                    meshMin.Y = p.Y;
                if (p.Y > meshMax.Y)
                    meshMax.Y = p.Y;
                if (p.Z < meshMin.Z)
                    meshMin.Z = p.Z;
                if (p.Z > meshMax.Z)
                    meshMax.Z = p.Z;
            }

            //模型在实际坐标中的长宽高
            model_Length = meshMax.X - meshMin.X;
            model_Width = meshMax.Y - meshMin.Y;
            model_Height = meshMax.Z - meshMin.Z;

            // Keeps the scale settings in step with the real mesh size, so a scale step that reads
            // them starts from the current dimensions.
            scaleProperty.Length = model_Length;
            scaleProperty.Width = model_Width;
            scaleProperty.Height = model_Height;
        }

        /// <summary>
        /// 形体的旋转操作
        /// </summary>
        protected void Rotate()
        {
            // A null or empty point list makes Rotate a no-op, including skipping the OffsetRel
            // shift.
            if (this.GlobalPoints3D == null || this.GlobalPoints3D.Count == 0)
                return;
            //首先对形状进行移动
            for (int i = 0; i < this.GlobalPoints3D.Count; i++)
            {
                // First pass: moves every point by OffsetRel, replacing each list entry with a new
                // point. The move is applied again on every call, because the result is stored
                // back into the list.
                PointF3D point = new PointF3D();
                point.X = this.GlobalPoints3D[i].X + this.OffsetRel.X;
                point.Y = this.GlobalPoints3D[i].Y + this.OffsetRel.Y;
                point.Z = this.GlobalPoints3D[i].Z + this.OffsetRel.Z;

                this.GlobalPoints3D[i] = point;
            }

            //针对每一个点进行旋转操作
            for (int i = 0; i < this.GlobalPoints3D.Count; i++)
            {
                // Only the AngleRel component for the current axis is used; for a RoateType other
                // than X, Y or Z the angle stays 0, and Edit_DoRotate_Vector returns the point
                // unchanged.
                float fAnlge = 0;
                if (this.RoateType == AxleType.XAxle)
                    fAnlge = this.AngleRel.X;
                else if (this.RoateType == AxleType.YAxle)
                    fAnlge = this.AngleRel.Y;
                else if (this.RoateType == AxleType.ZAxle)
                    fAnlge = this.AngleRel.Z;

                // Second pass: turns each already shifted point about Offset, so Offset acts as
                // the pivot of the rotation.
                GlobalPoints3D[i] = this.Edit_DoRotate_Vector(GlobalPoints3D[i], this.Offset, fAnlge);
            }
        }

        /// <summary>
        /// Rotates one point by fAngle degrees about an axis through ptRefrence parallel to the
        /// RoateType axis. The coordinate along that axis is kept, and each formula equals ref + (p
        /// - ref) rotated, written out with the (1 - cos) terms.
        /// </summary>
        protected PointF3D Edit_DoRotate_Vector(PointF3D thePoint, PointF3D ptRefrence, double fAngle)
        {
            double angle = fAngle * (Math.PI / 180);   //计算转动的弧度值

            double fPosX = thePoint.X;
            double fPosZ = thePoint.Z;
            double fPosY = thePoint.Y;
            PointF3D ptOut = new PointF3D((float)fPosX, (float)fPosY, (float)fPosZ);

            switch (this.RoateType)
            {
                case AxleType.XAxle:        //按X轴旋转
                    // X axis: z' = rz + (z-rz)cos - (y-ry)sin and y' = ry + (y-ry)cos + (z-rz)sin,
                    // while X is left as it was.
                    ptOut.Z = (float)(fPosZ * Math.Cos(angle) - fPosY * Math.Sin(angle) +
                                        ptRefrence.Z * (1 - Math.Cos(angle)) + ptRefrence.Y * Math.Sin(angle));
                    ptOut.Y = (float)(fPosY * Math.Cos(angle) + fPosZ * Math.Sin(angle) +
                                        ptRefrence.Y * (1 - Math.Cos(angle)) - ptRefrence.Z * Math.Sin(angle));
                    break;
                case AxleType.YAxle:               //按水平方向旋转
                    // Y axis: x' = rx + (x-rx)cos - (z-rz)sin and z' = rz + (z-rz)cos + (x-rx)sin.
                    // Rotating (1,0,0) by 90 degrees about the origin gives (0,0,1).
                    ptOut.X = (float)(fPosX * Math.Cos(angle) - fPosZ * Math.Sin(angle) +
                                    ptRefrence.X * (1 - Math.Cos(angle)) + ptRefrence.Z * Math.Sin(angle));
                    ptOut.Z = (float)(fPosZ * Math.Cos(angle) + fPosX * Math.Sin(angle) +
                                    ptRefrence.Z * (1 - Math.Cos(angle)) - ptRefrence.X * Math.Sin(angle));
                    break;
                case AxleType.ZAxle:
                    // Z axis: rotating (1,0,0) by 90 degrees about the origin gives x = 1*0 - 0*1
                    // = 0 and y = 0*0 + 1*1 = 1, that is (0,1,0), a counter-clockwise turn seen
                    // from +Z.
                    ptOut.X = (float)(fPosX * Math.Cos(angle) - fPosY * Math.Sin(angle) +
                                    ptRefrence.X * (1 - Math.Cos(angle)) + ptRefrence.Y * Math.Sin(angle));
                    ptOut.Y = (float)(fPosY * Math.Cos(angle) + fPosX * Math.Sin(angle) +
                                    ptRefrence.Y * (1 - Math.Cos(angle)) - ptRefrence.X * Math.Sin(angle));
                    break;
            }

            return ptOut;
        }

        /// <summary>
        /// 按给定的点旋转
        /// </summary>
        /// <param name="thePoint">在本局出坐标系下的任意一个点</param>
        /// <param name="ptRefrence">在本局出坐标系下的任意一个参考点</param>
        /// <param name="fAngle">角度</param>
        public int Edit_DoRotate_PointF(ref PointF newPoint, PointF thePoint, PointF ptRefrence, double fAngle)
        {
            // Same formula as the Z-axis case, but in 2D; the result goes out only through
            // newPoint. For thePoint (2,1), reference (1,1) and 90 degrees, the result is (1,2).
            double angle = fAngle * (Math.PI / 180);   //计算转动的弧度值

            double fPosX = thePoint.X;
            double fPosY = thePoint.Y;
            newPoint.X = (float)(fPosX * Math.Cos(angle) - fPosY * Math.Sin(angle) +
                                        ptRefrence.X * (1 - Math.Cos(angle)) + ptRefrence.Y * Math.Sin(angle));
            newPoint.Y = (float)(fPosY * Math.Cos(angle) + fPosX * Math.Sin(angle) +
                                    ptRefrence.Y * (1 - Math.Cos(angle)) - ptRefrence.X * Math.Sin(angle));
            // The return value is a constant 0 on every path, so callers learn nothing from it.
            return 0;
        }

        /// <summary>
        /// 计算给定的三角面片的法向量
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="v3"></param>
        /// <returns></returns>
        protected PointF3D CalcNormal(PointF3D v1, PointF3D v2, PointF3D v3)
        {
            // Returns the unit cross product (v2-v1) x (v3-v1). For v1 (0,0,0), v2 (1,0,0) and v3
            // (0,1,0) that is (0,0,1), so counter-clockwise vertex order faces +Z. If the triangle
            // has no area, for example when two points coincide, the new PointF3D is returned
            // without its components being set.
            PointF3D normal = new PointF3D();
            bool normalGenerated = false;

            // Calculated vectors
            float Qx, Qy, Qz, Px, Py, Pz;

            // X
            Qx = v2.X - v1.X;
            Qy = v2.Y - v1.Y;
            Qz = v2.Z - v1.Z;
            // Y
            Px = v3.X - v1.X;
            Py = v3.Y - v1.Y;
            Pz = v3.Z - v1.Z;

            // QxP
            float nX = Qy * Pz - Qz * Py;
            float nY = Qz * Px - Qx * Pz;
            float nZ = Qx * Py - Qy * Px;

            // Squared length of the cross product; comparing it with float.Epsilon avoids dividing
            // by zero for degenerate triangles.
            float l = nX * nX + nY * nY + nZ * nZ;
            if (l > float.Epsilon)
            {
                float innerLength = (float)(1 / Math.Sqrt(l));

                nX *= innerLength;
                nY *= innerLength;
                nZ *= innerLength;

                // Check for NAN
                if (!(float.IsNaN(nX) || float.IsNaN(nY) || float.IsNaN(nZ)))
                {
                    normal.X = nX;
                    normal.Y = nY;
                    normal.Z = nZ;

                    normalGenerated = true;
                }
            }
            //有两个点重复则不计算法向量
            return normal;
        }

        /// <summary>
        /// Same computation as the other overload, but the result is written into the fields of the
        /// passed normal object instead of being returned; nothing is written when the triangle has
        /// no area.
        /// </summary>
        protected void CalcNormal(PointF3D v1, PointF3D v2, PointF3D v3, PointF3D normal)
        {
            bool normalGenerated = false;

            // Calculated vectors
            float Qx, Qy, Qz, Px, Py, Pz;

            // X
            Qx = v2.X - v1.X;
            Qy = v2.Y - v1.Y;
            Qz = v2.Z - v1.Z;
            // Y
            Px = v3.X - v1.X;
            Py = v3.Y - v1.Y;
            Pz = v3.Z - v1.Z;

            // QxP
            float nX = Qy * Pz - Qz * Py;
            float nY = Qz * Px - Qx * Pz;
            float nZ = Qx * Py - Qy * Px;

            float l = nX * nX + nY * nY + nZ * nZ;
            if (l > float.Epsilon)
            {
                float innerLength = (float)(1 / Math.Sqrt(l));

                nX *= innerLength;
                nY *= innerLength;
                nZ *= innerLength;

                // Check for NAN
                if (!(float.IsNaN(nX) || float.IsNaN(nY) || float.IsNaN(nZ)))
                {
                    normal.X = nX;
                    normal.Y = nY;
                    normal.Z = nZ;

                    normalGenerated = true;
                }
            }
        }

        //获取层信息数据，输入参数为一个二维向量，第一个维度表示第几个形体，第二个维度表示第几个折线几何体
        public virtual void GetProjectPoints(ref List<List<PointF>> listPoint2D) { }
        public virtual void GetProjectPoints(ref List<Vector> listPoint3D) { }

        /// <summary>
        /// The base version returns a fresh shape with a new ID and default state, carrying over no
        /// geometry.
        /// </summary>
        public virtual LorderiaShape3D Clone()
        {
            return new LorderiaShape3D();
        }

        /// <summary>
        /// 获取实体外轮廓的顶点信息
        /// </summary>
        public virtual List<PointF3D> GetReliefBoundaryData()
        {
            return new List<PointF3D>();
        }

        /// <summary>
        /// Copies the base state into shape3D. The offsets, angles, slice and scale settings, box
        /// corners and each point are cloned, while IndexList and reliePara are shared by reference
        /// with this shape.
        /// </summary>
        protected void BaseClone(LorderiaShape3D shape3D)
        {
            shape3D.Colors = this.Colors;
            shape3D.Selected = this.Selected;
            shape3D.Angle = this.Angle;
            shape3D.Offset = this.Offset.Clone();
            shape3D.RoateType = this.RoateType;
            shape3D.ShapeID = this.ShapeID;
            shape3D.model_Length = this.model_Length;
            shape3D.model_Width = this.model_Width;
            shape3D.model_Height = this.model_Height;

            shape3D.OffsetRel = this.OffsetRel.Clone();
            shape3D.OffsetAbs = this.OffsetAbs.Clone();
            shape3D.AngleRel = this.AngleRel.Clone();
            shape3D.AngleAbs = this.AngleAbs.Clone();
            shape3D.sliceProperty = this.sliceProperty.Clone();
            shape3D.scaleProperty = this.scaleProperty.Clone();

            shape3D.meshMax = this.meshMax.Clone();
            shape3D.meshMin = this.meshMin.Clone();

            // Array assignment: the clone and this shape hold the same index array, so changing an
            // element through one changes it for both.
            shape3D.IndexList = this.IndexList;

            // Each point is cloned, so Rotate on the clone does not move this shape's points.
            shape3D.GlobalPoints3D = new List<PointF3D>();
            foreach (PointF3D p in this.GlobalPoints3D)
            {
                shape3D.GlobalPoints3D.Add(p.Clone());
            }

            // Slice layers start empty on a clone; ShapeList2D is not touched here and keeps the
            // value it already has on shape3D.
            shape3D.SliceLayers = new List<Layer3D>();
            //针对浮雕参数，通过引用直接赋值，不采用new 
            shape3D.reliePara = this.reliePara;
        }

        //释放资源
        public virtual void ResourceDestory()
        {
            // Drops the geometry and offset references. Afterwards Rotate, GetTopZ and GetBottomZ
            // return early because they check GlobalPoints3D for null, while Draw, CalVertexValue,
            // GetLeftDown and BaseClone read it directly.
            globalPoints3D = null;
			this.GlobalPoints3D = null;
            allSlicePointData = null;
            this.offset = null;
            ShapeList2D = null;
            meshMin = null;
            meshMax = null;

            this.OffsetAbs = null;
            this.LeftDown = null;
            this.SliceLayers = null;
            this.OffsetRel = null;
            this.AngleAbs = null;
            this.AngleRel = null;
        }

        /// <summary>
        /// 计算最小的点坐标
        /// </summary>
        public void GetLeftDown()
        {
            // Starts every axis at float.MaxValue and keeps the minimum over all points, each axis
            // on its own, so the result need not be one of the points.
            LeftDown = new Vector(float.MaxValue, float.MaxValue, float.MaxValue);
            for (int i = 0; i < GlobalPoints3D.Count; i++)
            {
                LeftDown.X = Math.Min(LeftDown.X, GlobalPoints3D[i].X);
                LeftDown.Y = Math.Min(LeftDown.Y, GlobalPoints3D[i].Y);
                LeftDown.Z = Math.Min(LeftDown.Z, GlobalPoints3D[i].Z);
            }
        }

        /// <summary>
        /// 获取模型的最上层Z坐标
        /// </summary>
        /// <returns></returns>
        public float GetTopZ()
        {
            // Returns float.MinValue for a null or empty list, otherwise the largest Z of any
            // point.
            float fTopZ = float.MinValue;
            if (this.GlobalPoints3D == null || this.GlobalPoints3D.Count == 0)
                return fTopZ;

            for (int i = 0; i < this.GlobalPoints3D.Count; i++)
            {
                if (fTopZ < this.GlobalPoints3D[i].Z)
                    fTopZ = this.GlobalPoints3D[i].Z;
            }
            return fTopZ;
        }

        /// <summary>
        /// 获取模型的最下方层Z坐标
        /// </summary>
        /// <returns></returns>
        public float GetBottomZ()
        {
            // Mirror of GetTopZ: returns float.MaxValue for a null or empty list, otherwise the
            // smallest Z.
            float fBottom = float.MaxValue;
            if (this.GlobalPoints3D == null || this.GlobalPoints3D.Count == 0)
                return fBottom;

            for (int i = 0; i < this.GlobalPoints3D.Count; i++)
            {
                if (fBottom > this.GlobalPoints3D[i].Z)
                    fBottom = this.GlobalPoints3D[i].Z;
            }

            return fBottom;
        }

        /// <summary>
        /// 获取模型Z坐标的中间高度位置
        /// </summary>
        /// <returns></returns>
        public float GetCenterZ()
        {
            float fTop = this.GetTopZ();
            float fBottom = this.GetBottomZ();
            // For Z values 2 and 10 this gives 6. With no points it adds float.MinValue and
            // float.MaxValue, which cancel exactly, so the result is 0.
            float fCenter = (fTop + fBottom) / 2;

            return fCenter;
        }


        public LorderiaShapeType3D ShapeType3D
        {
            set { shapeType3D = value; }
            get { return shapeType3D; }
        }

        public int ShapeID 
        {
            get { return shapeID; }
            set { shapeID = value; } 
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public Color Colors 
        {
            get 
            { return colors; }
            set { colors = value; } 
        }

        /// <summary>
        /// 选中标识
        /// </summary>
        public bool Selected 
        {
            get { return selected; }
            set { selected = value; }
        }
        
        public float Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// Used by Rotate as the pivot point; BaseClone clones it, so the clone's pivot is a
        /// separate object.
        /// </summary>
        public PointF3D Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public PointF3D OffsetAbs
        {
            get { return offsetAbs; }
            set { offsetAbs = value; }
        }

        public PointF3D OffsetRel
        {
            get { return offsetRel; }
            set { offsetRel = value; }
        }

        public PointF3D AngleAbs
        {
            get { return angleAbs; }
            set { angleAbs = value; }
        }

        public PointF3D AngleRel
        {
            get { return angleRel; }
            set { angleRel = value; }
        }

        /// <summary>
        /// Read by Rotate and Edit_DoRotate_Vector on every point, so changing it between calls
        /// changes which axis the next rotation uses.
        /// </summary>
        public AxleType RoateType
        {
            get { return roateType; }
            set { roateType = value; }
        }

        public RelieParameter ReliePara
        {
            get { return reliePara; }
            set { reliePara = value; }
        }

        #region 序列化相关
        /// <summary>
        /// 反序列化函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LorderiaShape3D(SerializationInfo info, StreamingContext context)
        {
            // Reads the entries that GetObjectData writes. The keys read outside the try blocks
            // must be present, otherwise SerializationInfo throws and the object is not built.
            this.ShapeID = info.GetInt32("ShapeID");
            this.Colors = (Color)info.GetValue("Colors", typeof(Color));
            // Angle is stored as a float; GetDouble reads it through the formatter's converter and
            // the cast narrows it back to float.
            this.Angle = (float)info.GetDouble("Angle");
            this.Selected = info.GetBoolean("Selected");
            this.Offset = (PointF3D)info.GetValue("Offset", typeof(PointF3D));
            this.RoateType = (AxleType)info.GetValue("RoateType", typeof(AxleType));
            this.OffsetRel = (PointF3D)info.GetValue("OffsetRel", typeof(PointF3D));
            this.OffsetAbs = (PointF3D)info.GetValue("OffsetAbs", typeof(PointF3D));
            this.AngleRel = (PointF3D)info.GetValue("AngleRel", typeof(PointF3D));
            this.AngleAbs = (PointF3D)info.GetValue("AngleAbs", typeof(PointF3D));
            
            this.IndexList = (int[])info.GetValue("IndexList", typeof(int[]));
			this.GlobalPoints3D = (List<PointF3D>)info.GetValue("GlobalPoints3D", typeof(List<PointF3D>));
            //切层
            this.sliceProperty = (Action3D.SliceProperty)info.GetValue("sliceProperty", typeof(Action3D.SliceProperty));

            // Because SerializationInfo throws when a key is missing, a stream that lacks any one
            // of these scale, box or size entries drops into the catch block.
            try
            {
                this.scaleProperty = (Action3D.ScaleProperty)info.GetValue("scaleProperty", typeof(Action3D.ScaleProperty));
                this.meshMax = (PointF3D)info.GetValue("meshMax", typeof(PointF3D));
                this.meshMin = (PointF3D)info.GetValue("meshMin", typeof(PointF3D));

                this.model_Length = (float)info.GetDouble("model_Length");
                this.model_Width = (float)info.GetDouble("model_Width");
                this.model_Height = (float)info.GetDouble("model_Height");
            }
            catch (Exception e)
            {
                // One missing key resets the whole group, including any values already read inside
                // the try, to a new ScaleProperty, default corners and zero size.
                this.scaleProperty = new Action3D.ScaleProperty();
                this.meshMax = new PointF3D();
                this.meshMin = new PointF3D();

                this.model_Length = 0;
                this.model_Width = 0;
                this.model_Height = 0;
            }

            try
            {
                // A stream without "reliePara" gets a new RelieParameter with relief turned off,
                // so callers can rely on ReliePara not being null after deserialization.
                this.reliePara = (RelieParameter)info.GetValue("reliePara", typeof(RelieParameter));
            }
            catch (Exception e)
            {
                this.reliePara = new RelieParameter();
                this.reliePara.RelieEnable = false;
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key names here must match the ones the deserializing constructor reads.
            // ShapeList2D, SliceLayers and LeftDown are not written, so they come back unset.
            info.AddValue("ShapeID", this.ShapeID);
            info.AddValue("Colors", this.Colors);
            info.AddValue("Selected", this.Selected);
            info.AddValue("Angle", this.Angle);
            info.AddValue("Offset", this.Offset);
            info.AddValue("RoateType", this.RoateType);
            info.AddValue("OffsetRel", this.OffsetRel);
            info.AddValue("OffsetAbs", this.OffsetAbs);
            info.AddValue("AngleRel", this.AngleRel);
            info.AddValue("AngleAbs", this.AngleAbs);
            info.AddValue("GlobalPoints3D", this.GlobalPoints3D);
            info.AddValue("IndexList", this.IndexList);
            //切层
            info.AddValue("sliceProperty", this.sliceProperty);
            info.AddValue("scaleProperty", this.scaleProperty);
            info.AddValue("meshMax", this.meshMax);
            info.AddValue("meshMin", this.meshMin);
            info.AddValue("model_Length", model_Length);
            info.AddValue("model_Width", model_Width);
            info.AddValue("model_Height", model_Height);
            //新增的浮雕参数
            info.AddValue("reliePara", this.reliePara);
        }

        /// <summary>
        /// Left empty here, so at this level the binary path writes nothing and Deserialize reads
        /// nothing; neither touches the reader or writer.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {

        }

        public virtual void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {

        }
        #endregion
    }
}
