/*
 * Builds and reshapes a sector of a cone or frustum whose two rims have radii radius1 and radius
 * and which spans startAngle to endAngle in degrees. InitData lays out two triangle-fan caps
 * through Horizontal or Vertical, adds the side wall by pairing matching rim points of the two
 * caps, and numbers the vertices in order before calling base.InitData and CalVertexValue.
 * GetProjectPoints bends a list of flat points onto the cone. It removes Offset and Angle, runs
 * the vertical routine or one of the quadrant-specific horizontal routines, and then restores the
 * rotation and offset. Both paths read the same fields, so a changed dimension shows up only on
 * the next InitData or projection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.Runtime.Serialization;
using FenneLin.Algorithm;
namespace FenneLin.Shapes3D
{
    /// <summary>
    /// Holds only the sector's dimensions. GlobalPoints3D, IndexList, Offset and Angle are
    /// inherited from LorderiaShape3D, and the methods here fill or read them.
    /// </summary>
    [Serializable]
    public class LorderiaCone3D : LorderiaShape3D
    {
        #region 对象属性

        /// <summary>
        /// 外圆半径
        /// </summary>
        private float radius;
        /// <summary>
        /// 内圆半径，如果等于0则变为圆锥，否则此圆锥为台体
        /// </summary>
        private float radius1;
        /// <summary>
        /// 长度
        /// </summary>
        private float length;
        /// <summary>
        /// 起始角度
        /// </summary>
        private float startAngle;
        /// <summary>
        /// 结束角度
        /// </summary>
        private float endAngle;
        /// <summary>
        /// 是否内部显示
        /// </summary>
        private bool innerFlag;
        /// <summary>
        /// 绘制方向
        /// </summary>
        private bool isVertical;

        /// <summary>
        /// Used only by Horizontal and Vertical to turn degrees into radians. The projection
        /// methods use Math.PI instead.
        /// </summary>
        private float PI = 3.14159f;

        #endregion

        #region 构造函数

        public LorderiaCone3D()
        {
            // Tags the shape kind. The deserialization constructor chains to the base instead of
            // this one, so it restores ShapeType3D itself.
            ShapeType3D = LorderiaShapeType3D.Cone3D;
        }

        #endregion

        #region 公开方法

        public override void Draw()
        {
            base.Draw();
        }

        public override LorderiaShape3D Clone()
        {
            // Copies the cone fields and the shared shape settings through their public
            // properties, then passes the copy to BaseClone for the remaining base state.
            LorderiaCone3D shape = new LorderiaCone3D();
            shape.Radius = this.Radius;
            shape.Radius1 = this.Radius1;
            shape.Length = this.Length;
            shape.StartAngle = this.StartAngle;
            shape.EndAngle = this.EndAngle;
            shape.InnerFlag = this.InnerFlag;
            shape.IsVertical = this.IsVertical;
            shape.Angle = this.Angle;
            shape.Colors = this.Colors;
            shape.Offset = this.Offset;
            shape.RoateType = this.RoateType;
            shape.Selected = this.Selected;
            shape.ShapeType3D = this.ShapeType3D;

            base.BaseClone(shape);

            return shape;
        }

        public override void InitData()
        {
            // Starts from a new list, so a repeated call rebuilds the points instead of appending
            // to the old ones.
            GlobalPoints3D = new List<PointF3D>();

            // The number of angle samples, which gives step - 1 = 149 segments in Horizontal. For
            // example, 0 to 180 degrees makes each segment 180 / 149 ≈ 1.208 degrees.
            int step = 150;
            if (isVertical)
                Vertical(step);
            else
                Horizontal(step);

            List<PointF3D> listPoints = new List<PointF3D>();
            // Each cap stores three points per segment: the centre, the rim at the segment start
            // and the rim at the segment end. So i walks the segments of the first cap and Count /
            // 2 + i is the same segment in the second cap, which holds only if both caps are the
            // same size. With 149 segments each cap has 447 points, so this loop runs 149 times.
            for (int i = 0; i < GlobalPoints3D.Count / 2; i += 3)
            {
                // Two triangles per segment form the side quad: first-cap end rim, first-cap start
                // rim, second-cap start rim, then second-cap start rim, second-cap end rim,
                // first-cap end rim. The centre points at offset 0 are never used for the wall.
                listPoints.Add(new PointF3D(GlobalPoints3D[i + 2]));
                listPoints.Add(new PointF3D(GlobalPoints3D[i + 1]));
                listPoints.Add(new PointF3D(GlobalPoints3D[GlobalPoints3D.Count / 2 + i + 1]));
                listPoints.Add(new PointF3D(GlobalPoints3D[GlobalPoints3D.Count / 2 + i + 1]));
                listPoints.Add(new PointF3D(GlobalPoints3D[GlobalPoints3D.Count / 2 + i + 2]));
                listPoints.Add(new PointF3D(GlobalPoints3D[i + 2]));
            }
            // The wall goes after both caps. In Horizontal that is 894 cap points plus 894 wall
            // points, 1788 vertices in total.
            GlobalPoints3D.AddRange(listPoints);

            // Identity index list: each index equals its vertex position, so repeated rim points
            // stay separate vertices instead of being shared.
            IndexList = new int[GlobalPoints3D.Count];
            for (int i = 0; i < GlobalPoints3D.Count; i++)
            {
                IndexList[i] = i;
            }

            // Runs only after the full point set and index list exist, followed by CalVertexValue.
            base.InitData();

            CalVertexValue();
        }

        public override void RefreshData()
        {
            // Calls the base Rotate. Unlike InitData, it does not rebuild GlobalPoints3D, so
            // changed dimensions need InitData.
            Rotate();
        }

        #endregion

        #region 初始化

        /// <summary>
        /// Builds the fans in X-Z planes: first the radius1 cap at Y = Offset.Y - length/2, then
        /// the radius cap at Y = Offset.Y + length/2. Both loops count step - 1 segments with an
        /// integer, so the two halves always match in size.
        /// </summary>
        private void Horizontal(int step)
        {
            // Degrees per segment. When endAngle < startAngle the value is negative and the fan
            // sweeps backwards; when the angles are equal, all 149 segments are degenerate.
            float angle = (endAngle - startAngle) / (step - 1);

            for (int i = 0; i < step - 1; i++)
            {
                // Computed from i instead of accumulated, so float rounding does not build up
                // across segments.
                float segmentStart = startAngle + i * angle;

                PointF3D ptf1 = new PointF3D();
                ptf1.X = Offset.X;
                ptf1.Y = Offset.Y - length / 2;
                ptf1.Z = Offset.Z;
                GlobalPoints3D.Add(ptf1);

                PointF3D ptf2 = new PointF3D();
                // X uses cosine and Z uses sine, so 0 degrees points along +X and 90 degrees along
                // +Z from Offset.
                ptf2.X = Offset.X + (float)(radius1 * Math.Cos(segmentStart * PI / 180));
                ptf2.Y = Offset.Y - length / 2;
                ptf2.Z = Offset.Z + (float)(radius1 * Math.Sin(segmentStart * PI / 180));
                GlobalPoints3D.Add(ptf2);

                PointF3D ptf3 = new PointF3D();
                ptf3.X = Offset.X + (float)(radius1 * Math.Cos((segmentStart + angle) * PI / 180));
                ptf3.Y = Offset.Y - length / 2;
                ptf3.Z = Offset.Z + (float)(radius1 * Math.Sin((segmentStart + angle) * PI / 180));
                GlobalPoints3D.Add(ptf3);
            }

            for (int i = 0; i < step - 1; i++)
            {
                float segmentStart = startAngle + i * angle;

                PointF3D ptf1 = new PointF3D();
                ptf1.X = Offset.X;
                ptf1.Y = Offset.Y + length / 2;
                ptf1.Z = Offset.Z;
                GlobalPoints3D.Add(ptf1);

                PointF3D ptf2 = new PointF3D();
                ptf2.X = Offset.X + (float)(radius * Math.Cos(segmentStart * PI / 180));
                ptf2.Y = Offset.Y + length / 2;
                ptf2.Z = Offset.Z + (float)(radius * Math.Sin(segmentStart * PI / 180));
                GlobalPoints3D.Add(ptf2);

                PointF3D ptf3 = new PointF3D();
                ptf3.X = Offset.X + (float)(radius * Math.Cos((segmentStart + angle) * PI / 180));
                ptf3.Y = Offset.Y + length / 2;
                ptf3.Z = Offset.Z + (float)(radius * Math.Sin((segmentStart + angle) * PI / 180));
                GlobalPoints3D.Add(ptf3);
            }
        }

        /// <summary>
        /// Builds the fans in X-Y planes: the radius1 cap at Z = Offset.Z and the radius cap at Z =
        /// Offset.Z + length. The shape therefore rises along +Z from Offset instead of being
        /// centred on it. When endAngle &lt;= startAngle, neither loop runs and no points are
        /// produced.
        /// </summary>
        private void Vertical(int step)
        {
            // Uses the same 149-way split as Horizontal; for example, 0 to 360 degrees gives about
            // 2.416 degrees per segment.
            float angle = (endAngle - startAngle) / (step - 1);

            // The segment count comes from a float accumulator, so it depends on rounding of segmentStart.
            // The pairing in InitData needs this loop and the next one to run the same number of
            // times, so both must keep identical bounds and step.
            for (float segmentStart = startAngle; segmentStart < endAngle; segmentStart += angle)
            {
                PointF3D ptf1 = new PointF3D();
                ptf1.X = Offset.X;
                ptf1.Y = Offset.Y;
                ptf1.Z = Offset.Z;
                GlobalPoints3D.Add(ptf1);

                PointF3D ptf2 = new PointF3D();
                // Here X uses cosine and Y uses sine, so 0 degrees lies along +X and 90 degrees
                // along +Y.
                ptf2.X = Offset.X + (float)(radius1 * Math.Cos(segmentStart * PI / 180));
                ptf2.Y = Offset.Y + (float)(radius1 * Math.Sin(segmentStart * PI / 180));
                ptf2.Z = Offset.Z;
                GlobalPoints3D.Add(ptf2);

                PointF3D ptf3 = new PointF3D();
                ptf3.X = Offset.X + (float)(radius1 * Math.Cos((segmentStart + angle) * PI / 180));
                ptf3.Y = Offset.Y + (float)(radius1 * Math.Sin((segmentStart + angle) * PI / 180));
                ptf3.Z = Offset.Z;
                GlobalPoints3D.Add(ptf3);
            }

            for (float segmentStart = startAngle; segmentStart < endAngle; segmentStart += angle)
            {
                PointF3D ptf1 = new PointF3D();
                ptf1.X = Offset.X;
                ptf1.Y = Offset.Y;
                ptf1.Z = Offset.Z + length;
                GlobalPoints3D.Add(ptf1);

                PointF3D ptf2 = new PointF3D();
                ptf2.X = Offset.X + (float)(radius * Math.Cos(segmentStart * PI / 180));
                ptf2.Y = Offset.Y + (float)(radius * Math.Sin(segmentStart * PI / 180));
                ptf2.Z = Offset.Z + length;
                GlobalPoints3D.Add(ptf2);

                PointF3D ptf3 = new PointF3D();
                ptf3.X = Offset.X + (float)(radius * Math.Cos((segmentStart + angle) * PI / 180));
                ptf3.Y = Offset.Y + (float)(radius * Math.Sin((segmentStart + angle) * PI / 180));
                ptf3.Z = Offset.Z + length;
                GlobalPoints3D.Add(ptf3);
            }
        }
        #endregion

        #region 重载自定义图形的存储点投影方法
        /// <summary>
        /// 重载自定义图形的存储点投影方法
        /// </summary>
        /// <param name="listPoint3D">图形点集</param>
        public override void GetProjectPoints(ref List<Vector> listPoint3D)
        {
            //绕Z轴旋转变形到初始平面
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                // Only X and Y are shifted by Offset and Z keeps its value, which is why the
                // distortion routines add Offset.Z themselves.
                Vector v = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);
                //先平移到原点处
                v.X -= Offset.X;
                v.Y -= Offset.Y;

                // Undoes the shape's Angle about (0, 0), so the bending below works in the shape's
                // unrotated frame.
                Algorithms.Edit_DoRotate_Vector(ref v, v, new PointF(), -Angle);
                listPoint3D[i] = v;
            }
            //调用方法处理形变
            if (isVertical)
                noDistortionMethodVertical(ref listPoint3D);
            else
                noDistortionMethodHorizontal(ref listPoint3D);
            //变形完成后，重新赋值给listPoint3D
            //再绕Z轴旋转回来
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);
                // Reverses the first loop in the opposite order: it rotates by +Angle first, then
                // adds Offset.X and Offset.Y back.
                Algorithms.Edit_DoRotate_Vector(ref v, v, new PointF(), Angle);
                //再平移回去
                v.X += Offset.X;
                v.Y += Offset.Y;
                listPoint3D[i] = v;
            }
        }

        #region 离散变形

        /// <summary>
        /// 竖直绘制半圆锥变形方法
        /// </summary>
        private void noDistortionMethodVertical(ref List<Vector> listPoint3D)
        {
            // Each point is turned about the origin onto the X axis, bent as a radial profile by
            // processVerticalDistortion, then turned back. Points whose AngleXY is not strictly
            // between startAngle and endAngle pass through unchanged, so a point exactly on either
            // boundary stays flat.
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = listPoint3D[i];
                //获取X-Y平面投影在X方向上与Y方向所成的夹角大小
                double angle = v.AngleXY();

                double angle1 = 0;
                if (angle > startAngle && angle < endAngle) //只处理圆锥面区域
                {
                    //对X-Z平面坐标旋转，使得Y坐标为0
                    if (Math.Abs(v.X) > 1e-5)
                    {
                        // angle1 ends up as -atan(Y / X); for example, (1, 1) gives atan 45
                        // degrees, so angle1 = -45. Atan returns the same angle for (x, y) and
                        // (-x, -y), so points can land on either side of the origin, and
                        // processVerticalDistortion works on |X| while keeping the sign. When |X|
                        // <= 1e-5 the division is skipped and 90 degrees is used for either sign
                        // of Y.
                        angle1 = Math.Atan(v.Y / v.X);
                        if (angle1 < 0)
                            angle1 = Math.Abs(angle1);
                        else
                            angle1 = -angle1;
                    }
                    else
                        angle1 = Math.PI / 2;
                    // Converted to degrees before the call, the same unit in which Angle is passed
                    // above.
                    angle1 = angle1 * 180 / Math.PI;
                    Algorithms.Edit_DoRotate_Vector(ref v, v, new PointF(), angle1);

                    //进行变形
                    processVerticalDistortion(ref v);

                    //再旋转回来
                    Algorithms.Edit_DoRotate_Vector(ref v, v, new PointF(), -angle1);
                }

                listPoint3D[i] = v;
            }
        }

        /// <summary>
        /// 竖直绘制半圆锥，处理建模点变形
        /// </summary>
        private void processVerticalDistortion(ref Vector point)
        {
            // Treats |X| as a distance along a flattened side profile: a flat cap disc, then the
            // slant edge of length l, then flat ground beyond it. X becomes the radius at that
            // spot and Z its height, and Y is never touched. Equal radii match neither branch, so
            // such a point is returned unchanged.
            float x = Math.Abs(point.X);
            // The slant height. For example, radius 1, radius1 4 and length 4 give l = sqrt(16 +
            // 9) = 5.
            float l = (float)Math.Sqrt(length * length + (radius1 - radius) * (radius1 - radius));
            float k, k1;
            // Here radius1 is the wider end at Z = Offset.Z, so the smaller radius disc sits on
            // top at Offset.Z + length, matching where Vertical puts the caps.
            if (radius < radius1)
            {
                if (x <= radius)
                    point.Z = length + Offset.Z;
                else if (x < l + radius && x > radius)
                {
                    // Per unit of slant, k is the drop in height and k1 the growth in radius. With
                    // the example, k = 0.8 and k1 = 0.6, so |X| = 3 lies 2 along the slant and
                    // maps to X = 1 + 1.2 = 2.2 and Z = 4 - 1.6 = 2.4 above Offset.Z. At |X| = l +
                    // radius the point reaches radius1 on the base.
                    k = length / l;
                    k1 = (radius1 - radius) / l; //圆锥斜子线长度变化幅度k1
                    if (point.X <= 0)
                    {
                        point.X = -(radius + (x - radius) * k1);
                        point.Z = length - (x - radius) * k + Offset.Z;
                    }
                    else
                    {
                        point.X = radius + (x - radius) * k1;
                        point.Z = length - (x - radius) * k + Offset.Z;
                    }
                }
                else
                {
                    // Past the slant band the point is laid on the base plane. It is pulled in by
                    // l minus the radius difference so it stays continuous with the outer rim.
                    if (point.X <= 0)
                    {
                        // With the same example, |X| = 7 becomes 7 - (5 - 3) = 5, one unit outside
                        // the radius1 rim.
                        point.X = -(x - (l - (radius1 - radius)));
                        // Z is set to the base plane at Offset.Z, like the other branches.
                        point.Z = Offset.Z;
                    }
                    else
                    {
                        point.X = x - (l - (radius1 - radius));
                        point.Z = Offset.Z;
                    }
                }
            }
            else if (radius > radius1)
            {
                // Mirror of the case above: the narrow radius1 disc is the flat base at Offset.Z,
                // the slant climbs from radius1 out to radius, and points past the slant lie flat
                // at Offset.Z + length.
                if (x <= radius1)
                    point.Z = Offset.Z;
                else if (x < l + radius1 && x > radius1)
                {
                    k = length / l;
                    k1 = (radius - radius1) / l;
                    if (point.X <= 0)
                    {
                        point.X = -(radius1 + (x - radius1) * k1);
                        // Here height grows with the slant distance, so at |X| = l + radius1 the
                        // point reaches radius at Z = length + Offset.Z.
                        point.Z = (x - radius1) * k + Offset.Z;
                    }
                    else
                    {
                        point.X = radius1 + (x - radius1) * k1;
                        point.Z = (x - radius1) * k + Offset.Z;
                    }
                }
                else
                {
                    if (point.X <= 0)
                    {
                        // Pulled in by l - (radius - radius1), so X equals radius exactly where
                        // the slant band ends.
                        point.X = -(x - (l - (radius - radius1)));
                        point.Z = length + Offset.Z;
                    }
                    else
                    {
                        point.X = x - (l - (radius - radius1));
                        point.Z = length + Offset.Z;
                    }
                }
            }
        }

        /// <summary>
        /// 水平绘制半圆锥变形方法
        /// </summary>
        private void noDistortionMethodHorizontal(ref List<Vector> listPoint3D)
        {
            // Picks one wrapping routine per point by the quadrant of startAngle: [0, 90] first,
            // (90, 180) second, [180, 270) third, [270, 360] fourth. So 90 goes to the first
            // routine and 180 to the third. For a startAngle outside 0 to 360 no routine runs and
            // the point is written back unchanged.
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = listPoint3D[i];
                if (startAngle >= 0 && startAngle <= 90)
                    startAngleInFirstQuadrant(ref v);
                else if (startAngle > 90 && startAngle < 180)
                    startAngleInSecondQuadrant(ref v);
                else if (startAngle >= 180 && startAngle < 270)
                    startAngleInThirdQuadrant(ref v);
                else if (startAngle >= 270 && startAngle <= 360)
                    startAngleInFourthQuadrant(ref v);
                listPoint3D[i] = v;
            }
        }

        /// <summary>
        /// Reads Y as a distance along the flattened slant, measured from its middle, turns it into
        /// axial height and returns the cone radius at that height through currentRadius. Inside
        /// |Y| &lt;= l/2, Y shrinks by k and the radius moves from the midpoint value toward radius
        /// for positive Y and toward radius1 for negative Y. Outside that band, Y is shifted to
        /// join ±length/2 and currentRadius becomes 0.
        /// </summary>
        private void CalYDircetionCoord(ref Vector point, ref float currentRadius)
        {
            // Equal radii form a cylinder: Y keeps its value and the radius is constant.
            if (radius == radius1)
                currentRadius = radius;
            else
            {
                double l = Math.Sqrt(length * length + (radius - radius1) * (radius - radius1));
                double absY = Math.Abs(point.Y);
                double k = length / l;
                // With radius 1, radius1 4 and length 4: l = 5, k = 0.8, k1 = 0.6 and the midpoint
                // radius is 2.5. Y = 1.5 becomes 1.2 with radius 1.6. Y = 2.5 becomes 2.0 with
                // radius 1. Y = 3 becomes 3 - (2.5 - 2) = 2.5 with radius 0.
                double k1 = (radius1 - radius) / l; //圆锥斜子线长度变化幅度k1
                if (point.Y >= 0)
                {
                    if (absY <= l / 2)
                    {
                        point.Y = (float)(absY * k);
                        currentRadius = (float)((radius1 + radius) / 2 - absY * k1);
                    }
                    else
                    {
                        // Shifted by l/2 - length/2 so the value joins the band edge at length/2.
                        point.Y = (float)(absY - (l / 2 - length / 2));
                        currentRadius = 0;
                    }
                }
                else
                {
                    if (absY <= l / 2)
                    {
                        point.Y = -(float)(absY * k);
                        // Negative Y heads toward the radius1 end, matching Horizontal, which puts
                        // radius1 at -length/2.
                        currentRadius = (float)((radius1 + radius) / 2 + absY * k1);
                    }
                    else
                    {
                        point.Y = -(float)(absY - (l / 2 - length / 2));
                        currentRadius = 0;
                    }
                }
            }
        }
        /// <summary>
        ///  起始角度位于第一象限
        /// </summary>
        /// <param name="point">根据定位不需要位移参数</param>
        private void startAngleInFirstQuadrant(ref Vector point)
        {
            // Wraps the flattened X around a circle of currentRadius in the X-Z plane, one arc
            // length at a time. Which stretches become an arc, a radial line or a flat run depends
            // on the range of endAngle. Y is converted first, and Z is replaced on the arc and
            // radial stretches only while |Y| <= l/2. An endAngle outside 0 to 360 leaves X and Z
            // as they were.
            float x = Math.Abs(point.X); //点在X-Z平面的投影线段长度
            float currentRadius = 0;
            CalYDircetionCoord(ref point, ref currentRadius);
            double l = Math.Sqrt(length * length + (radius - radius1) * (radius - radius1));

            if (endAngle >= 0 && endAngle <= 90)
            {
                #region 第一象限曲面定位
                // The sector's arc length and the X of the endAngle rim point. For example, radius
                // 2 from 0 to 90 degrees gives circlelength π ≈ 3.142 and arcStartLength 0.
                double circlelength = 2 * currentRadius * Math.PI * (endAngle - startAngle) / 360;
                double arcStartLength = currentRadius * Math.Cos(endAngle * Math.PI / 180);
                if (point.X >= 0)
                {
                    if (x >= arcStartLength && x <= arcStartLength + circlelength)
                    {
                        // nangle starts at 90 - endAngle, so x = arcStartLength lands on the
                        // endAngle rim point and x = arcStartLength + circlelength on the
                        // startAngle one. With the example, x = π/2 gives nangle = π/4, so X ≈
                        // 1.414 and Z ≈ 1.414 above Offset.Z.
                        double nangle = (x - arcStartLength) / currentRadius + (90 - endAngle) * Math.PI / 180;
                        point.X = (float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)Math.Sqrt(currentRadius * currentRadius - point.X * point.X) + Offset.Z;
                    }
                    else if (x < arcStartLength)
                    {
                        // Before the arc, the point runs along the endAngle radius at distance
                        // currentRadius - (arcStartLength - x) from the centre and reaches the rim
                        // at x = arcStartLength.
                        point.X = (float)((currentRadius - (arcStartLength - x)) * Math.Cos(endAngle * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)((currentRadius - (arcStartLength - x)) * Math.Sin(endAngle * Math.PI / 180)) + Offset.Z;
                    }
                    else if (x > arcStartLength + circlelength)
                    {
                        // Past the arc, the point continues flat from the startAngle rim's X,
                        // r·cos(startAngle), with Z set to 0.
                        point.X = (float)(x - (arcStartLength + circlelength - currentRadius * Math.Cos(startAngle * Math.PI / 180)));
                        point.Z = 0;
                    }
                }
                else
                {
                    // For negative X the endAngle radius continues toward the centre. Once x
                    // reaches currentRadius - arcStartLength the point is at the centre, and
                    // farther points are shifted right by that amount so X passes 0 there.
                    if (x + arcStartLength < currentRadius)
                    {
                        point.X = (float)((currentRadius - (arcStartLength + x)) * Math.Cos(endAngle * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)((currentRadius - (arcStartLength + x)) * Math.Sin(endAngle * Math.PI / 180)) + Offset.Z;
                    }
                    else
                    {
                        point.X = point.X + (currentRadius - (float)arcStartLength);
                    }
                }
                #endregion
            }
            else if (endAngle > 90 && endAngle <= 180)
            {
                #region 第二象限定位 (90, 180]
                // X = 0 maps to the top of the circle at 90 degrees. Positive X wraps down toward
                // startAngle and negative X toward endAngle.
                if (point.X >= 0) //处于第一象限
                {
                    // The arc length from startAngle up to 90 degrees; for example, radius 2 and
                    // startAngle 30 give 4π·60/360 ≈ 2.094.
                    float btwStartAngle = (float)(2 * currentRadius * Math.PI * (90 - startAngle) / 360); //第一象限定位起始角度到第二象限定位部分圆心角对应的弧长
                    if (x < btwStartAngle)
                    {
                        double nangle = x / currentRadius; //第一象限定位起始角度到第二象限定位部分圆心角
                        point.X = (float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else
                    {
                        // Past that arc the point lies flat, offset so that X equals
                        // r·cos(startAngle) where the arc ends.
                        point.X = (float)(x - (btwStartAngle - currentRadius * Math.Cos(startAngle * Math.PI / 180)));
                    }
                }
                else if (point.X < 0)  //处于第二象限
                {
                    float btwEndAngle = (float)(2 * currentRadius * Math.PI * (endAngle - 90) / 360); //第一象限定位起始角度到第二象限定位部分圆心角对应的弧长
                    if (x < btwEndAngle)
                    {
                        double nangle = x / currentRadius; //第一象限定位起始角度到第二象限定位部分圆心角
                        point.X = -(float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else
                    {
                        // r·sin(endAngle - 90°) is the horizontal distance of the endAngle rim
                        // point from the centre, so the flat run starts exactly where the arc
                        // stops.
                        point.X = -(float)(x - (btwEndAngle - currentRadius * Math.Sin(endAngle * Math.PI / 180 - Math.PI / 2)));
                    }
                }
                #endregion
            }
            else if (endAngle > 180 && endAngle <= 360)
            {
                #region 第二象限定位 (180, 360]
                if (point.X >= 0) //处于第一象限
                {
                    float btwStartAngle = (float)(2 * currentRadius * Math.PI * (90 - startAngle) / 360); //第一象限定位起始角度到第二象限定位部分圆心角对应的弧长
                    if (x < btwStartAngle)
                    {
                        double nangle = x / currentRadius; //第一象限定位起始角度到第二象限定位部分圆心角
                        point.X = (float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else
                    {
                        point.X = (float)(x - (btwStartAngle - currentRadius * Math.Cos(startAngle * Math.PI / 180)));
                    }
                }
                else if (point.X < 0)  //处于第二象限以外的区域
                {
                    // For endAngle past 180, the negative side wraps only the quarter arc up to
                    // 180 degrees. After πr/2 the point lies flat from X = -currentRadius.
                    float btwQuadrant = (float)(currentRadius * Math.PI / 2); //第一象限定位起始角度到第二象限定位部分的弧长
                    if (x < btwQuadrant)
                    {
                        double nangle = x / currentRadius; //第一象限定位起始角度到第二象限定位部分圆心角
                        point.X = -(float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else
                    {
                        point.X = -(float)(x - (btwQuadrant - currentRadius));
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 起始角度位于第二象限定位
        /// </summary>
        private void startAngleInSecondQuadrant(ref Vector point)
        {
            // Near X = 0 the flattened axis runs along the startAngle radius. It reaches the rim
            // at x = cosStartAngle on the negative side and the centre at x = currentRadius -
            // cosStartAngle on the positive side, and the arc starts after the rim.
            float x = Math.Abs(point.X);
            float currentRadius = 0;
            CalYDircetionCoord(ref point, ref currentRadius);
            double l = Math.Sqrt(length * length + (radius - radius1) * (radius - radius1));
            if (endAngle > 90 && endAngle <= 180)
            {
                #region 第二象限定位 (90, 180]
                double circlelength = 2 * currentRadius * Math.PI * (endAngle - startAngle) / 360;
                // The leftward distance of the startAngle rim point from the centre; for example,
                // radius 2 and startAngle 120 give 2·sin 30° = 1.
                double cosStartAngle = currentRadius * Math.Sin((startAngle - 90) * Math.PI / 180);
                if (point.X >= 0) //处于第一象限
                {
                    double temlength = cosStartAngle + x;
                    // With the example, x = 0.5 gives temlength 1.5, so the point sits 0.5 from
                    // the centre on the 120-degree radius at about (-0.25, 0.433). Any x >= 1 lies
                    // flat from X = 0.
                    if (temlength < currentRadius)
                    {
                        point.X = -(float)((currentRadius - temlength) * Math.Sin((startAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)((currentRadius - temlength) * Math.Cos((startAngle - 90) * Math.PI / 180)) + Offset.Z;
                    }
                    else
                    {
                        point.X = (float)(x - (currentRadius - cosStartAngle));
                    }
                }
                else if (point.X < 0)  //处于第二象限
                {
                    if (x <= cosStartAngle)
                    {
                        point.X = -(float)((currentRadius - (cosStartAngle - x)) * Math.Sin((startAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)((currentRadius - (cosStartAngle - x)) * Math.Cos((startAngle - 90) * Math.PI / 180)) + Offset.Z;
                    }
                    else if (x > cosStartAngle && x <= cosStartAngle + circlelength)
                    {
                        // nangle starts at startAngle - 90, so the arc begins at the startAngle
                        // rim point and reaches endAngle after circlelength.
                        double nangle = (x - cosStartAngle) / currentRadius + (startAngle - 90) * Math.PI / 180;
                        point.X = -(float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else if (x > cosStartAngle + circlelength)
                    {
                        // currentRadius·cos(180 - endAngle) is |X| of the endAngle rim point, so
                        // the flat run continues from it.
                        point.X = -(float)(x - (cosStartAngle + circlelength - currentRadius * Math.Cos((180 - endAngle) * Math.PI / 180)));
                    }
                }
                #endregion
            }
            else if (endAngle > 180 && endAngle <= 270)
            {
                #region 第二象限定位 (180, 270]
                // The arc is cut at 180 degrees even though endAngle lies beyond it. After the arc
                // the point lies flat from X = -currentRadius.
                double circlelength = 2 * currentRadius * Math.PI * (180 - startAngle) / 360;
                double cosStartAngle = currentRadius * Math.Sin((startAngle - 90) * Math.PI / 180);
                if (point.X >= 0) //处于第一象限
                {
                    double temlength = cosStartAngle + x;
                    if (temlength < currentRadius)
                    {
                        point.X = -(float)((currentRadius - temlength) * Math.Sin((startAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)((currentRadius - temlength) * Math.Cos((startAngle - 90) * Math.PI / 180)) + Offset.Z;
                    }
                    else
                    {
                        point.X = (float)(x - (currentRadius - cosStartAngle));
                    }
                }
                else if (point.X < 0)  //处于第二象限
                {
                    if (x <= cosStartAngle)
                    {
                        point.X = -(float)((currentRadius - (cosStartAngle - x)) * Math.Sin((startAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)((currentRadius - (cosStartAngle - x)) * Math.Cos((startAngle - 90) * Math.PI / 180)) + Offset.Z;
                    }
                    else if (x > cosStartAngle && x <= cosStartAngle + circlelength)
                    {
                        double nangle = (x - cosStartAngle) / currentRadius + (startAngle - 90) * Math.PI / 180;
                        point.X =  -(float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else if (x > cosStartAngle + circlelength)
                    {
                        point.X = -(float)(x - (cosStartAngle + circlelength - currentRadius));
                    }
                }
                #endregion
            }
            else if (endAngle > 270 && endAngle <= 360)
            {
                #region 第二象限定位 (270, 360]
                // Same layout as the (180, 270] case, except that the positive side past the
                // centre is turned onto the endAngle ray.
                double circlelength = 2 * currentRadius * Math.PI * (180 - startAngle) / 360;
                double cosStartAngle = currentRadius * Math.Sin((startAngle - 90) * Math.PI / 180);
                if (point.X >= 0) //处于第一象限
                {
                    double temlength = cosStartAngle + x;
                    if (temlength <= currentRadius)
                    {
                        point.X = -(float)((currentRadius - temlength) * Math.Sin((startAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)((currentRadius - temlength) * Math.Cos((startAngle - 90) * Math.PI / 180)) + Offset.Z;
                    }
                    else
                    {
                        // The flat length x is split into X = x·cos(360 - endAngle) and a negative
                        // Z, which places it on the endAngle ray below the X axis with no Offset.Z
                        // added.
                        point.X = (float)(x - (currentRadius - cosStartAngle));
                        x = Math.Abs(point.X);
                        point.X = x * (float)Math.Cos((360 - endAngle) * Math.PI / 180);
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -x * (float)Math.Sin((360 - endAngle) * Math.PI / 180);
                    }
                }
                else if (point.X < 0)  //处于第二象限
                {
                    if (x <= cosStartAngle)
                    {
                        point.X = -(float)((currentRadius - (cosStartAngle - x)) * Math.Sin((startAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)((currentRadius - (cosStartAngle - x)) * Math.Cos((startAngle - 90) * Math.PI / 180)) + Offset.Z;
                    }
                    else if (x > cosStartAngle && x <= cosStartAngle + circlelength)
                    {
                        double nangle = (x - cosStartAngle) / currentRadius + (startAngle - 90) * Math.PI / 180;
                        point.X = -(float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = (float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else if (x > cosStartAngle + circlelength)
                    {
                        point.X = -(float)(x - (cosStartAngle + circlelength - currentRadius));
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 起始角度位于第三象限定位
        /// </summary>
        private void startAngleInThirdQuadrant(ref Vector point)
        {
            // Both ranges reuse earlier patterns below the X axis with Z negated. For endAngle up
            // to 270 the angles are lowered by 90 and fed to the second-quadrant formulas. For
            // endAngle past 270 the angles are mirrored as 360 - angle and X = 0 maps to the
            // bottom of the circle. Any other endAngle leaves X and Z unchanged.
            float x = Math.Abs(point.X);
            float currentRadius = 0;
            CalYDircetionCoord(ref point, ref currentRadius);
            double l = Math.Sqrt(length * length + (radius - radius1) * (radius - radius1));
            if (endAngle > 180 && endAngle <= 270)
            {
                #region 第三象限定位 (180, 270]

                // For example, 200 to 250 degrees becomes 110 to 160.
                float n_endAngle = endAngle - 90;
                float n_startAngle = startAngle - 90;
                double circlelength = 2 * currentRadius * Math.PI * (n_endAngle - n_startAngle) / 360;
                double cosStartAngle = currentRadius * Math.Sin((n_startAngle - 90) * Math.PI / 180);
                if (point.X >= 0) //处于第一象限
                {
                    double temlength = cosStartAngle + x;
                    if (temlength < currentRadius)
                    {
                        point.X = -(float)((currentRadius - temlength) * Math.Sin((n_startAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -(float)((currentRadius - temlength) * Math.Cos((n_startAngle - 90) * Math.PI / 180)) + Offset.Z;
                    }
                    else
                    {
                        point.X = (float)(x - (currentRadius - cosStartAngle));
                    }
                }
                else if (point.X < 0)  //处于第二象限
                {
                    if (x <= cosStartAngle)
                    {
                        point.X = -(float)((currentRadius - (cosStartAngle - x)) * Math.Sin((n_startAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -(float)((currentRadius - (cosStartAngle - x)) * Math.Cos((n_startAngle - 90) * Math.PI / 180)) + Offset.Z;
                    }
                    else if (x > cosStartAngle && x <= cosStartAngle + circlelength)
                    {
                        double nangle = (x - cosStartAngle) / currentRadius + (n_startAngle - 90) * Math.PI / 180;
                        point.X = -(float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -(float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else if (x > cosStartAngle + circlelength)
                    {
                        point.X = -(float)(x - (cosStartAngle + circlelength - currentRadius * Math.Cos((180 - n_endAngle) * Math.PI / 180)));
                    }
                }
                #endregion
            }
            else if (endAngle > 270 && endAngle <= 360)
            {
                #region 第三象限定位 (270，360]

                // Mirrored angles; for example, startAngle 240 and endAngle 300 become 120 and 60.
                float n_endAngle = 360 - endAngle;
                float n_startAngle = 360 - startAngle;
                if (point.X >= 0) //处于第一象限
                {
                    // The arc length from the bottom point at 270 degrees to endAngle. Positive X
                    // wraps toward endAngle and negative X toward startAngle.
                    float btwEndAngle = (float)(2 * currentRadius * Math.PI * (90 - n_endAngle) / 360);
                    if (x < btwEndAngle)
                    {
                        double nangle = x / currentRadius;
                        point.X = (float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -(float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else
                    {
                        point.X = (float)(x - (btwEndAngle - currentRadius * Math.Cos(n_endAngle * Math.PI / 180)));
                    }
                }
                else if (point.X < 0)  //处于第二象限
                {
                    float btwQuadrant = (float)(2 * currentRadius * Math.PI * (n_startAngle - 90) / 360);
                    if (x < btwQuadrant)
                    {
                        double nangle = x / currentRadius;
                        point.X = -(float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -(float)(currentRadius * Math.Cos(nangle)) + Offset.Z;
                    }
                    else
                    {
                        point.X = -(float)(x - (btwQuadrant - currentRadius * Math.Sin(n_startAngle * Math.PI / 180 - Math.PI / 2)));
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 起始角度位于第四象限
        /// </summary>
        private void startAngleInFourthQuadrant(ref Vector point)
        {
            // Mirrors the first-quadrant [0, 90] case through 360 - angle with Z negated.
            // n_startAngle plays the role endAngle had there and n_endAngle the role of
            // startAngle, so the arc lies below the X axis. Only an endAngle in [270, 360] is
            // handled.
            float x = Math.Abs(point.X);
            float currentRadius = 0;
            CalYDircetionCoord(ref point, ref currentRadius);
            double l = Math.Sqrt(length * length + (radius - radius1) * (radius - radius1));
            if (endAngle >= 270 && endAngle <= 360)
            {
                #region 第四象限定位 (270, 360]

                float n_endAngle = 360 - endAngle;
                float n_startAngle = 360 - startAngle;
                // For example, 300 to 360 degrees gives n_startAngle 60 and n_endAngle 0, a
                // 60-degree arc with arcStartLength = r·cos 60° = r/2.
                double circlelength = 2 * currentRadius * Math.PI * (n_startAngle - n_endAngle) / 360;
                double arcStartLength = currentRadius * Math.Cos(n_startAngle * Math.PI / 180);
                if (point.X >= 0)
                {
                    if (x >= arcStartLength && x <= arcStartLength + circlelength)
                    {
                        double nangle = (x - arcStartLength) / currentRadius + (90 - n_startAngle) * Math.PI / 180;
                        point.X = (float)(currentRadius * Math.Sin(nangle));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -(float)Math.Sqrt(currentRadius * currentRadius - point.X * point.X) + Offset.Z;
                    }
                    else if (x < arcStartLength)
                    {
                        point.X = (float)((currentRadius - (arcStartLength - x)) * Math.Cos(n_startAngle * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -(float)((currentRadius - (arcStartLength - x)) * Math.Sin(n_startAngle * Math.PI / 180)) + Offset.Z;
                    }
                    else if (x > arcStartLength + circlelength)
                    {
                        point.X = (float)(x - (arcStartLength + circlelength - currentRadius * Math.Cos(n_endAngle * Math.PI / 180)));
                        // As in the first quadrant, the flat run past the arc gets Z = 0.
                        point.Z = 0;
                    }
                }
                else
                {
                    if (x + arcStartLength < currentRadius)
                    {
                        point.X = (float)((currentRadius - (arcStartLength + x)) * Math.Cos(n_startAngle * Math.PI / 180));
                        if (Math.Abs(point.Y) <= l / 2)
                            point.Z = -(float)((currentRadius - (arcStartLength + x)) * Math.Sin(n_startAngle * Math.PI / 180)) + Offset.Z;
                    }
                    else
                    {
                        point.X = point.X + (currentRadius - (float)arcStartLength);
                    }
                }
                #endregion
            }
        }
        #endregion 变形投影

        #endregion

        #region 属性

        /// <summary>
        /// 外圆半径
        /// </summary>
        public float Radius
        {
            get
            {
                return radius;
            }
            set
            {
                // Only stores the value. Points change the next time InitData or GetProjectPoints
                // runs.
                radius = value;
            }
        }

        /// <summary>
        /// 内部半径，如果等于0则变为圆锥，否则此圆锥为台体
        /// </summary>
        public float Radius1
        {
            get
            {
                return radius1;
            }
            set
            {
                // The radius at the Y = -length/2 end in Horizontal and at Z = Offset.Z in
                // Vertical.
                radius1 = value;
            }
        }

        public float Length
        {
            get
            {
                return length;
            }
            set
            {
                // The full axial length. Horizontal centres it on Offset.Y; Vertical runs it
                // upward from Offset.Z.
                length = value;
            }
        }

        public float StartAngle
        {
            get
            {
                return startAngle;
            }
            set
            {
                // In degrees. The horizontal projection picks its routine by the quadrant of this
                // value, and a value outside 0 to 360 disables that bending.
                startAngle = value;
            }
        }

        public float EndAngle
        {
            get
            {
                return endAngle;
            }
            set
            {
                // In degrees; together with startAngle it sets the sweep. In Vertical, a value not
                // above startAngle yields no points.
                endAngle = value;
            }
        }

        public bool InnerFlag
        {
            get
            {
                return innerFlag;
            }
            set
            {
                innerFlag = value;
            }
        }

        public bool IsVertical
        {
            get
            {
                return isVertical;
            }
            set
            {
                // Selects Vertical or Horizontal in InitData and the matching distortion path in
                // GetProjectPoints.
                isVertical = value;
            }
        }
        #endregion

        #region 序列化反序列化
        protected LorderiaCone3D(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The values were written as float by GetObjectData and are read through GetDouble,
            // then narrowed back. The key names must match the ones written below.
            Radius = (float)info.GetDouble("Radius");
            Radius1 = (float)info.GetDouble("Radius1");
            Length = (float)info.GetDouble("Length");
            StartAngle = (float)info.GetDouble("StartAngle");
            EndAngle = (float)info.GetDouble("EndAngle");
            InnerFlag = info.GetBoolean("InnerFlag");
            IsVertical = info.GetBoolean("IsVertical");
            // Restored here because this constructor does not run the parameterless one.
            ShapeType3D = (LorderiaShapeType3D)info.GetValue("ShapeType3D", typeof(LorderiaShapeType3D));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The cone fields are added before the base data, under the keys the deserialization
            // constructor reads.
            info.AddValue("Radius", Radius);
            info.AddValue("Radius1", Radius1);
            info.AddValue("Length", Length);
            info.AddValue("StartAngle", StartAngle);
            info.AddValue("EndAngle", EndAngle);
            info.AddValue("InnerFlag", InnerFlag);
            info.AddValue("IsVertical", IsVertical);
            info.AddValue("ShapeType3D", ShapeType3D);
            
            base.GetObjectData(info, context);
        }
        #endregion
    }

}
