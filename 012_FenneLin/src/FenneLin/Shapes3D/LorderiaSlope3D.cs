/*
 * Models a rectangular slope as two triangles and folds flat points onto its incline. InitData
 * builds four corners, either from length, width and slope angle or from two corner locations,
 * shifts them by Offset, and fills GlobalPoints3D with triangles (0,1,3) and (1,2,3) and an index
 * list of 0 to 5 before the base setup runs. GetProjectPoints removes Offset and the placement
 * rotation and folds each point through noDistortionMethod1. In the positional mode it goes
 * through noDistortionMethod2 instead, which first derives length, width and angle from the
 * locations and overwrites those fields. It then puts the rotation and offset back. Clone, the
 * serialization constructor and GetObjectData carry the slope-specific fields alongside the base
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization;

namespace FenneLin.Shapes3D
{
    /// <summary>
    /// 坡度3d图像
    /// </summary>
    [Serializable]
    public class LorderiaSlope3D : LorderiaShape3D
    {
        private int drawMethod = 1;//绘制方式：1：通过长宽 2：通过位置

        /// <summary>
        /// Opposite corners of the slope in the positional mode; InitData reads them directly and
        /// noDistortionMethod2 derives the slope dimensions from them.
        /// </summary>
        private Vector location1;
        private Vector location2;
        private bool surroundX = false;//环绕方向，默认环绕X方向
        private float length; //3维模型长
        private float width;//3维模型宽
        /// <summary>
        /// Degrees. Its quadrant sets the incline direction in InitData and noDistortionMethod1,
        /// and noDistortionMethod2 replaces it with a derived value.
        /// </summary>
        private float angle; //3维模型坡度角

        /// <summary>
        /// Both locations start as new vectors, so Clone and the positional path have something to
        /// read even if they are never set.
        /// </summary>
        public LorderiaSlope3D()
        {
            ShapeType3D = LorderiaShapeType3D.Slope3D;

            location1 = new Vector();
            location2 = new Vector();
            drawMethod = 1;
        }

        public override void Draw()
        {
            base.Draw();
        }

        /// <summary>
        /// Locations go through Vector.Clone and the other values are assigned directly. The base
        /// Angle (placement rotation) and SlopeAngle (this class's incline angle) are separate
        /// values and both are copied. BaseClone runs last, on the new instance.
        /// </summary>
        public override LorderiaShape3D Clone()
        {
            LorderiaSlope3D shape3d = new LorderiaSlope3D();
            shape3d.DrawMethod = this.DrawMethod;
            shape3d.Location1 = this.Location1.Clone();
            shape3d.Location2 = this.Location2.Clone();
            shape3d.SurroundX = this.SurroundX;
            shape3d.Length = this.Length;
            shape3d.Width = this.Width;
            shape3d.Angle = this.Angle;
            shape3d.SlopeAngle = this.SlopeAngle;
            shape3d.Colors = this.Colors;
            shape3d.Offset = this.Offset;
            shape3d.RoateType = this.RoateType;
            shape3d.Selected = this.Selected;
            shape3d.ShapeType3D = this.ShapeType3D;

            this.BaseClone(shape3d);

            return shape3d;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            // Rebuilt on every call, so calling InitData again replaces the vertices rather than
            // appending to them.
            GlobalPoints3D = new List<PointF3D>();

            float[] xValues = new float[4];
            float[] yValues = new float[4];
            float[] zValues = new float[4];

            // Corners 0 and 1 form the bottom edge and corners 3 and 2 the opposite edge; any
            // drawMethod other than 1 takes the positional branch.
            if (surroundX)
            {
                if (drawMethod == 1)
                {
                    // The bottom edge runs along X, centred on the origin. The top edge is moved
                    // by width along Y and rises by width·tan(angle). Example: width 10 at 45
                    // degrees gives yOffset 10 and zOffset 10; at 135 degrees it gives −10 and 10;
                    // at 225 degrees it gives −10 and −10.
                    float yOffset;
                    float zOffset;
                    yOffset = width;
                    zOffset = (float)(width * Math.Tan(angle * Math.PI / 180));
                    // Exactly 90 or 270 degrees, where tan has no finite value, and angles outside
                    // 0–360 fall to the last branch, which uses fixed offsets.
                    if (angle >= 0 && angle < 90)
                    { yOffset = width; zOffset = Math.Abs(zOffset); }
                    else if (angle > 90 && angle < 180)
                    { yOffset = -width; zOffset = Math.Abs(zOffset); }
                    else if (angle >= 180 && angle < 270)
                    { yOffset = -width; zOffset = -Math.Abs(zOffset); }
                    else if (angle > 270 && angle <= 360)
                    { yOffset = width; zOffset = -Math.Abs(zOffset); }
                    else
                    { yOffset = 0; zOffset = 110; }

                    xValues[0] = -length / 2; yValues[0] = 0; zValues[0] = 0;
                    xValues[1] = length / 2; yValues[1] = 0; zValues[1] = 0;
                    xValues[2] = length / 2; yValues[2] = yOffset; zValues[2] = zOffset;
                    xValues[3] = -length / 2; yValues[3] = yOffset; zValues[3] = zOffset;
                }
                else
                {
                    // The bottom edge runs along X at location1's Y and Z, and the opposite edge
                    // uses location2's Y and Z, so the incline spans Y and Z.
                    xValues[0] = location1.X; yValues[0] = location1.Y; zValues[0] = location1.Z;
                    xValues[1] = location2.X; yValues[1] = location1.Y; zValues[1] = location1.Z;
                    xValues[2] = location2.X; yValues[2] = location2.Y; zValues[2] = location2.Z;
                    xValues[3] = location1.X; yValues[3] = location2.Y; zValues[3] = location2.Z;
                }
            }
            else
            {
                if (drawMethod == 1)
                {
                    //三角形水平边
                    float xOffset = length;
                    //三角形水平边到垂直边之前的宽度
                    float yOffset = width / 2;
                    //三角形垂直边
                    float zOffset = (float)(length * Math.Tan(angle * Math.PI / 180));

                    // Same quadrant rule as the surroundX branch, but the incline runs along X.
                    // Example: length 10 at 30 degrees gives xOffset 10 and zOffset about 5.77; at
                    // 150 degrees xOffset flips to −10.
                    if (angle >= 0 && angle < 90)
                    { xOffset = length; zOffset = Math.Abs(zOffset); }
                    else if (angle > 90 && angle < 180)
                    { xOffset = -length; zOffset = Math.Abs(zOffset); }
                    else if (angle >= 180 && angle < 270)
                    { xOffset = -length; zOffset = -Math.Abs(zOffset); }
                    else if (angle > 270 && angle <= 360)
                    { xOffset = length; zOffset = -Math.Abs(zOffset); }
                    else
                    { xOffset = 0; zOffset = 110; }

                    // The bottom edge lies along Y at x = 0, z = 0, centred on y = 0, and the top
                    // edge sits at (xOffset, zOffset).
                    xValues[0] = 0; yValues[0] = -width / 2; zValues[0] = 0;
                    xValues[1] = xOffset; yValues[1] = -width / 2; zValues[1] = zOffset;
                    xValues[2] = xOffset; yValues[2] = width / 2; zValues[2] = zOffset;
                    xValues[3] = 0; yValues[3] = width / 2; zValues[3] = 0;
                }
                else
                {
                    // The bottom edge runs along Y at location1's X and Z, and the opposite edge
                    // uses location2's X and Z.
                    xValues[0] = location1.X; yValues[0] = location1.Y; zValues[0] = location1.Z;
                    xValues[1] = location1.X; yValues[1] = location2.Y; zValues[1] = location1.Z;
                    xValues[2] = location2.X; yValues[2] = location2.Y; zValues[2] = location2.Z;
                    xValues[3] = location2.X; yValues[3] = location1.Y; zValues[3] = location2.Z;
                }
            }

            // Splits the quad along the 1–3 diagonal. Offset is applied only here, so the corner
            // arrays stay in local coordinates.
            GlobalPoints3D.Add(new PointF3D(xValues[0] + Offset.X, yValues[0] + Offset.Y, zValues[0] + Offset.Z));
            GlobalPoints3D.Add(new PointF3D(xValues[1] + Offset.X, yValues[1] + Offset.Y, zValues[1] + Offset.Z));
            GlobalPoints3D.Add(new PointF3D(xValues[3] + Offset.X, yValues[3] + Offset.Y, zValues[3] + Offset.Z));

            GlobalPoints3D.Add(new PointF3D(xValues[1] + Offset.X, yValues[1] + Offset.Y, zValues[1] + Offset.Z));
            GlobalPoints3D.Add(new PointF3D(xValues[2] + Offset.X, yValues[2] + Offset.Y, zValues[2] + Offset.Z));
            GlobalPoints3D.Add(new PointF3D(xValues[3] + Offset.X, yValues[3] + Offset.Y, zValues[3] + Offset.Z));

            // The two triangles do not share vertex entries, so the index list is just 0 to 5 in
            // order.
            IndexList = new int[GlobalPoints3D.Count];
            for (int i = 0; i < GlobalPoints3D.Count; i++)
            {
                IndexList[i] = i;
            }

            // Both base calls come after GlobalPoints3D and IndexList are filled.
            base.InitData();
            CalVertexValue();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public override void RefreshData()
        {
            Rotate();
        }

        /// <summary>
        /// 得到投影点
        /// </summary>
        /// <param name="listPoint3D">点集</param>
        public override void GetProjectPoints(ref List<Vector> listPoint3D)
        {
            // Moves each point into the slope's local frame. Offset is removed in X and Y only;
            // noDistortionMethod1 adds Offset.Z itself to the Z it computes for folded points. The
            // placement Angle is then undone by rotating about the origin.
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector tempPoint3D = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);

                //在进行水平或垂直旋转前将一切还原
                tempPoint3D.X -= Offset.X;
                tempPoint3D.Y -= Offset.Y;
                // For surroundX, InitData lays the incline along Y, so the extra 90 degrees turns
                // it into the X direction that noDistortionMethod1 measures along.
                if (surroundX)
                {
                    FenneLin.Algorithm.Algorithms.Edit_DoRotate_Vector(ref tempPoint3D, tempPoint3D, new PointF(), -(Angle + 90));
                }
                else
                {
                    FenneLin.Algorithm.Algorithms.Edit_DoRotate_Vector(ref tempPoint3D, tempPoint3D, new PointF(), -Angle);
                }

                listPoint3D[i] = tempPoint3D;
            }

            // The loop below applies the same rotation and Offset in reverse, so the two loops
            // must stay exact mirrors of each other.
            noDistortionMethod(ref listPoint3D);

            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector tempPoint3D = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);
                if (surroundX)
                {
                    FenneLin.Algorithm.Algorithms.Edit_DoRotate_Vector(ref tempPoint3D, tempPoint3D, new PointF(), Angle + 90);
                }
                else
                {
                    FenneLin.Algorithm.Algorithms.Edit_DoRotate_Vector(ref tempPoint3D, tempPoint3D, new PointF(), Angle);
                }
                tempPoint3D.X += Offset.X;
                tempPoint3D.Y += Offset.Y;
                listPoint3D[i] = tempPoint3D;
            }
        }

        /// <summary>
        /// 不失真变换
        /// </summary>
        /// <param name="listPoint3D"></param>
        private void noDistortionMethod(ref List<Vector> listPoint3D)
        {
            // drawMethod values other than 1 and 2 leave the points unchanged, while InitData
            // builds the positional shape for any value other than 1.
            if (drawMethod == 1)
            {
                noDistortionMethod1(ref listPoint3D);
            }
            else if (drawMethod == 2)
            {
                noDistortionMethod2(ref listPoint3D);
            }
        }

        /// <summary>
        /// Works in a frame where the base edge lies on x = 0 and the incline rises toward +X (0–90
        /// and 270–360 degrees) or toward −X (all other angles). A point's |X| is read as distance
        /// along the incline face. Only points on the rising side move, and Y is never changed.
        /// </summary>
        private void noDistortionMethod1(ref List<Vector> listPoint3D)
        {
            //斜平面底部的坡度角
            float angleButtom = (float)Math.Cos(angle * Math.PI / 180);
            float angleRemain = angle;
            float lengthRemain = length;
            float widthRemain = width;
            // In the dimension-based surroundX shape the incline runs along the model's width, so
            // length and width swap roles. When noDistortionMethod2 calls this, drawMethod is 2
            // and no swap happens, because that method has already rotated the locations and
            // derived length along X.
            if (drawMethod == 1 && surroundX)
            {
                lengthRemain = width;
                widthRemain = length;
            }

            float shortLengthRemain = 0;
            // shortLengthRemain is the face length of the incline: horizontal run divided by
            // |cos|, so a run of 10 at 60 degrees gives 20. At 90 or 270 degrees it is 0, so no
            // point is folded, the shift further down is 0, and points come out unchanged.
            if (angleButtom == 0 || Math.Abs(angle % 180) == 90)
            {
                shortLengthRemain = 0;
            }
            else
            {
                shortLengthRemain = (float)Math.Abs(lengthRemain / (Math.Cos(angle * Math.PI / 180)));
            }

            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector point = listPoint3D[i];
                //计算点离坐标原点的距离
                float pointWidth = Math.Abs(point.X);

                // The inclusive ranges choose the rising side; angles outside 0–360 take the −X
                // branch.
                if ((angleRemain >= 0 && angleRemain <= 90) || (angleRemain >= 270 && angleRemain <= 360))
                {
                    if (point.X > 0)
                    {
                        // Example at 60 degrees with face length 20 and Offset.Z 0: a point at X =
                        // 10, Y = 0 becomes X = 5, Z ≈ 8.66. Z is set only within half the slope's
                        // width, so points beside the slope keep their Z but still get the
                        // shortened X.
                        if (pointWidth <= shortLengthRemain)
                        {
                            point.X = pointWidth * (float)Math.Cos(angleRemain * Math.PI / 180);//化斜平面为同等长度的水平平面上的x坐标
                            if (Math.Abs(point.Y) <= widthRemain / 2)
                            {
                                point.Z = pointWidth * (float)Math.Sin(angleRemain * Math.PI / 180) + Offset.Z;//化斜平面为同等长度的水平平面上的z坐标
                            }
                        }
                        else
                        {
                            // Beyond the face the point keeps its Z and moves back by face −
                            // face·cos, the gap between face length and horizontal run. With face
                            // 20 at 60 degrees the shift is 10, so X = 25 becomes 15, and X = 20
                            // maps to 10 on both paths.
                            point.X = pointWidth - (shortLengthRemain - shortLengthRemain * (float)Math.Cos(angleRemain * Math.PI / 180)); //化斜平面为同等长度的垂直平面的上的x坐标
                        }
                    }
                }
                else
                {
                    if (point.X < 0)
                    {
                        if (pointWidth <= shortLengthRemain)
                        {
                            // cos is negative on this side, so the positive distance gives a
                            // negative X. Example at 120 degrees: X = −10 becomes X = −5 and Z ≈
                            // 8.66 + Offset.Z.
                            point.X = pointWidth * (float)Math.Cos(angleRemain * Math.PI / 180);//化斜平面为同等长度的水平平面上的x坐标
                            if (Math.Abs(point.Y) <= widthRemain / 2)
                            {
                                point.Z = pointWidth * (float)Math.Sin(angleRemain * Math.PI / 180) + Offset.Z;//化斜平面为同等长度的水平平面上的z坐标
                            }
                        }
                        else
                        {
                            // Adding face·cos, which is negative here, gives the same shift as the
                            // +X branch. With face 20 at 120 degrees, X = −25 becomes −15.
                            point.X = -(pointWidth - (shortLengthRemain + shortLengthRemain * (float)Math.Cos(angleRemain * Math.PI / 180))); //化斜平面为同等长度的垂直平面的上的x坐标
                        }
                    }
                }

                listPoint3D[i] = point;
            }
        }

        /// <summary>
        /// Derives run, width and angle from the two locations and stores them in the length, width
        /// and angle fields, so Length, Width and SlopeAngle later report these values, with the
        /// angle in degrees. It then runs noDistortionMethod1 around a base point at location1's X
        /// and Z and the midpoint in Y.
        /// </summary>
        private void noDistortionMethod2(ref List<Vector> listPoint3D)
        {
            //计算长宽和坡度角
            Vector tempP1 = location1.Clone();
            Vector tempP2 = location2.Clone();
            // Rotating the copies by −90 degrees puts the incline along X, matching the frame
            // GetProjectPoints has already rotated the points into.
            if (surroundX)
            {
                FenneLin.Algorithm.Algorithms.Edit_DoRotate_Vector(ref tempP1, location1, new PointF(), -90);
                FenneLin.Algorithm.Algorithms.Edit_DoRotate_Vector(ref tempP2, location2, new PointF(), -90);
            }
            float minX = Math.Min(tempP1.X, tempP2.X);
            float maxX = Math.Max(tempP1.X, tempP2.X);
            float minY = Math.Min(tempP1.Y, tempP2.Y);
            float maxY = Math.Max(tempP1.Y, tempP2.Y);
            float minZ = Math.Min(tempP1.Z, tempP2.Z);
            float maxZ = Math.Max(tempP1.Z, tempP2.Z);

            // Example: location1 (0,0,0) and location2 (10,4,10) give width 4, length 10, slopeLen
            // ≈ 14.14 and angle = asin(10/14.14), i.e. 45 degrees, still in radians until the
            // conversion below. If both X and Z coincide, slopeLen is 0 and the angle becomes NaN.
            width = maxY - minY;
            length = maxX - minX;
            float slopeLen = (float)Math.Sqrt(length * length + (maxZ - minZ) * (maxZ - minZ));
            angle = (float)Math.Asin(Math.Abs(maxZ - minZ) / slopeLen);
            float offsetX = 0;
            float offsetY = (maxY + minY) / 2;
            float offsetZ = 0;
            // The direction from location1 to location2 picks the quadrant. Ties on X or Z match
            // the earlier branch. Example: location1 (10,0,0) and location2 (0,4,10) take the
            // second branch, giving 135 degrees and offsetX 10.
            if (tempP1.X <= tempP2.X && tempP1.Z <= tempP2.Z)
            {
                offsetX = minX;
                offsetY = (maxY + minY) / 2;
                offsetZ = minZ;
            }
            else if (tempP1.X >= tempP2.X && tempP1.Z <= tempP2.Z)
            {
                angle = (float)Math.PI - angle;
                offsetX = maxX;
                offsetY = (maxY + minY) / 2;
                offsetZ = minZ;
            }
            else if (tempP1.X >= tempP2.X && tempP1.Z >= tempP2.Z)
            {
                angle = (float)Math.PI + angle;
                offsetX = maxX;
                offsetY = (maxY + minY) / 2;
                offsetZ = maxZ;
            }
            else if (tempP1.X <= tempP2.X && tempP1.Z >= tempP2.Z)
            {
                angle = 2 * (float)Math.PI - angle;
                offsetX = minX;
                offsetY = (maxY + minY) / 2;
                offsetZ = maxZ;
            }
            angle = (float)(angle * 180 / Math.PI);
            //计算新的相对坐标,并且计算3D坐标
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                // Moves the origin to the base point so noDistortionMethod1's frame applies; the
                // loop after the call undoes the shift.
                Vector ttempP1 = listPoint3D[i];
                ttempP1.X += (-offsetX);
                ttempP1.Y += (-offsetY);
                ttempP1.Z += (-offsetZ);
                listPoint3D[i] = ttempP1;
            }
            noDistortionMethod1(ref listPoint3D);
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector ttempP1 = listPoint3D[i];
                ttempP1.X += offsetX;
                ttempP1.Y += offsetY;
                ttempP1.Z += offsetZ;
                listPoint3D[i] = ttempP1;
            }
        }

        /// <summary>
        /// 绘制方式：1：通过长宽 2：通过位置
        /// </summary>
        public int DrawMethod
        {
            get
            {
                return drawMethod;
            }
            set
            {
                // Not validated: InitData reads 1 as dimension-based and any other value as
                // positional.
                drawMethod = value;
            }
        }

        /// <summary>
        /// 位置1
        /// </summary>
        public Vector Location1
        {
            get { return location1; }
            // Stores the given reference, whereas Clone goes through Vector.Clone.
            set { location1 = value; }
        }

        /// <summary>
        /// 位置2
        /// </summary>
        public Vector Location2
        {
            get { return location2; }
            set { location2 = value; }
        }

        /// <summary>
        /// 是否围绕X方向
        /// </summary>
        public bool SurroundX
        {
            get { return surroundX; }
            set { surroundX = value; }
        }

        /// <summary>
        /// 3维模型长(摆放角度为0度时的X方向)
        /// </summary>
        public float Length
        {
            // After a positional projection this returns the run derived by noDistortionMethod2,
            // not the value last set.
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// 3维模型宽(摆放角度为0度时的Y方向)
        /// </summary>
        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// 坡度角
        /// </summary>
        public float SlopeAngle
        {
            // Backs the incline angle in degrees, which is separate from the base Angle that
            // GetProjectPoints uses as the placement rotation.
            get { return angle; }
            set { angle = value; }
        }

        /*序列化BEGIN*/
        /// <summary>
        /// 用于序列化的构造函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LorderiaSlope3D(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Keys must match those written by GetObjectData. The float fields were written as
            // single values and are read back through GetDouble, then narrowed to float.
            DrawMethod = info.GetInt32("DrawMethod");
            Location1 = (Vector)info.GetValue("Location1", typeof(Vector));
            Location2 = (Vector)info.GetValue("Location2", typeof(Vector));
            SurroundX = info.GetBoolean("SurroundX");
            Length = (float)info.GetDouble("Length");
            Width = (float)info.GetDouble("Width");
            SlopeAngle = (float)info.GetDouble("SlopeAngle");
            ShapeType3D = (LorderiaShapeType3D)info.GetValue("ShapeType3D", typeof(LorderiaShapeType3D));
        }

        /// <summary>
        /// 序列化数据
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Slope fields are added first and base data last, under the same keys the
            // serialization constructor reads.
            info.AddValue("DrawMethod", DrawMethod);
            info.AddValue("Location1", Location1);
            info.AddValue("Location2", Location2);
            info.AddValue("SurroundX", SurroundX);
            info.AddValue("Length", Length);
            info.AddValue("Width", Width);
            info.AddValue("SlopeAngle", SlopeAngle);
            info.AddValue("ShapeType3D", ShapeType3D);

            base.GetObjectData(info, context);
        }
        /*序列化END*/
    }
}
