/*
 * Builds a sphere of a given radius as a triangle mesh and wraps flat projected points onto a
 * sphere of that radius. InitData walks 100 polar by 100 azimuthal angle steps and emits two
 * triangles per cell, shifted by Offset, before handing the arrays to the base class. Both
 * GetProjectPoints overloads move points relative to Offset, wrap them and shift them back. The
 * wrap turns each point so its direction from the centre lies on the X axis, bends that X distance
 * around the sphere, then turns it back. The 3D overload also assigns a height, which InnerFlag
 * flips to the lower half.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using OpenTK.Graphics.OpenGL ;
using OpenTK;

using FenneLin.Algorithm;

namespace FenneLin.Shapes3D
{
    [Serializable]
    public class LorderiaSphere3D : LorderiaShape3D
    {
        /// <summary>
        /// Also sets the arc length at which the wrap stops curving: with radius 100, distances up
        /// to 100·π/2 ≈ 157.08 are bent.
        /// </summary>
        private float radius = 0;//半径
        /// <summary>
        /// When true, noDistortionMethod1 negates the computed height before Offset.Z is added.
        /// </summary>
        private bool innerFlag = false;//立体形状里面为空

        /// <summary>
        /// 半径
        /// </summary>
        public float Radius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
            }
        }

        /// <summary>
        /// 立体形状里面为空
        /// </summary>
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
        public LorderiaSphere3D()
        {
            ShapeType3D = LorderiaShapeType3D.Sphere3D;

        }

        /// <summary>
        /// 绘制
        /// </summary>
        public override void Draw()
        {
            // The push/pop pair keeps any matrix changes made inside base.Draw from affecting
            // whatever is drawn afterwards.
            GL.PushMatrix();
            base.Draw();
            GL.PopMatrix();
        }

        /// <summary>
        /// 复制
        /// </summary>
        public override LorderiaShape3D Clone()
        {
            LorderiaSphere3D sphere3d = new LorderiaSphere3D();
            sphere3d.Radius = this.Radius;
            sphere3d.InnerFlag = this.InnerFlag;
            sphere3d.Angle = this.Angle;
            sphere3d.Colors = this.Colors;
            // The offset is cloned rather than shared, so moving the copy does not move this
            // sphere.
            sphere3d.Offset = this.Offset.Clone();
            sphere3d.RoateType = this.RoateType;
            sphere3d.Selected = this.Selected;
            sphere3d.ShapeType3D = this.ShapeType3D;
            base.BaseClone(sphere3d);
            return sphere3d;
        }

        public override void InitData()
        {
            // Rebuilt from scratch on every call, so changing Radius or Offset needs another
            // InitData to show.
            GlobalPoints3D = new List<PointF3D>();

            // Here r is the number of polar slices, not the sphere radius, which is the radius
            // field used below.
            float r = 100;
            float detail = 100;
            // The polar angle steps across 0…π in 100 slices and the azimuth across 0…2π in 100
            // slices.
            float stepRWA = (float)Math.PI / r; //半径切片
            float stepRWS = (float)(2 * Math.PI / detail); //沿纬线切片

            float[] p_x = new float[4]; // 四边形定点组成数据
            float[] p_y = new float[4]; // 四边形定点组成数据
            float[] p_z = new float[4]; // 四边形定点组成数据

            float RO = 0;//半径
            float sita = 0;//角度

            for (int i = 0; i < r; i++)
            {
                RO = i * stepRWA;
                for (int j = 0; j < detail; j++)
                {
                    sita = j * stepRWS;

                    // Standard spherical coordinates: corner 0 sits at (RO, sita), 1 one polar
                    // step further, 2 one step further in both angles, and 3 one azimuth step
                    // further.
                    p_x[0] = (float)(radius * Math.Sin(RO) * Math.Cos(sita));
                    p_y[0] = (float)(radius * Math.Sin(RO) * Math.Sin(sita));
                    p_z[0] = (float)(radius * Math.Cos(RO));

                    p_x[1] = (float)(radius * Math.Sin(RO + stepRWA) * Math.Cos(sita));
                    p_y[1] = (float)(radius * Math.Sin(RO + stepRWA) * Math.Sin(sita));
                    p_z[1] = (float)(radius * Math.Cos(RO + stepRWA));

                    p_x[2] = (float)(radius * Math.Sin(RO + stepRWA) * Math.Cos(sita + stepRWS));
                    p_y[2] = (float)(radius * Math.Sin(RO + stepRWA) * Math.Sin(sita + stepRWS));
                    p_z[2] = (float)(radius * Math.Cos(RO + stepRWA));

                    p_x[3] = (float)(radius * Math.Sin(RO) * Math.Cos(sita + stepRWS));
                    p_y[3] = (float)(radius * Math.Sin(RO) * Math.Sin(sita + stepRWS));
                    p_z[3] = (float)(radius * Math.Cos(RO));

                    // Same split as the ladder: triangles (0,1,3) and (1,2,3), so 100 × 100 cells
                    // × 6 = 60000 vertices in total.
                    GlobalPoints3D.Add(new PointF3D(p_x[0] + Offset.X, p_y[0] + Offset.Y, p_z[0] + Offset.Z));
                    GlobalPoints3D.Add(new PointF3D(p_x[1] + Offset.X, p_y[1] + Offset.Y, p_z[1] + Offset.Z));
                    GlobalPoints3D.Add(new PointF3D(p_x[3] + Offset.X, p_y[3] + Offset.Y, p_z[3] + Offset.Z));

                    GlobalPoints3D.Add(new PointF3D(p_x[1] + Offset.X, p_y[1] + Offset.Y, p_z[1] + Offset.Z));
                    GlobalPoints3D.Add(new PointF3D(p_x[2] + Offset.X, p_y[2] + Offset.Y, p_z[2] + Offset.Z));
                    GlobalPoints3D.Add(new PointF3D(p_x[3] + Offset.X, p_y[3] + Offset.Y, p_z[3] + Offset.Z));
                }
            }

            // No vertices are shared, so the index array is the identity 0 … Count-1.
            IndexList = new int[GlobalPoints3D.Count];

            for (int i = 0; i < GlobalPoints3D.Count; i++)
            {
                IndexList[i] = i;
            }

            // Must follow the filling of GlobalPoints3D and IndexList, because both calls work
            // from them.
            base.InitData();
            CalVertexValue();
        }

        public override void RefreshData()
        {
            // Re-applies rotation to the mesh built last time; it does not regenerate vertices.
            base.Rotate();
        }

        /// <summary>
        /// 获取投影点
        /// </summary>
        public override void GetProjectPoints(ref List<List<PointF>> listPoint2D)
        {
            //投影变换后在可视的front层再进行竖直变换，将图形投影成球状。
            for (int i = 0; i < listPoint2D.Count; i++)
            {
                for (int j = 0; j < listPoint2D[i].Count; j++)
                {
                    // Each inner list is handled in three passes: shift every point relative to
                    // Offset, wrap every point, then shift every point back.
                    PointF p = listPoint2D[i][j];
                    p = new PointF(p.X, p.Y);
                    p.X -= this.Offset.X;
                    p.Y -= this.Offset.Y;
                    listPoint2D[i][j] = p;

                }

                for (int j = 0; j < listPoint2D[i].Count; j++)
                {
                    PointF p = listPoint2D[i][j];
                    // The angle is the negated arctangent of Y/X; for the point (1,1), Atan gives
                    // π/4, so atan ends as -π/4, which is -45 degrees after conversion.
                    double atan = 0;
                    if (Math.Abs(p.X) > 0.00001)
                    {
                        atan = Math.Atan(p.Y / p.X);
                        if (atan < 0)
                        {
                            atan = Math.Abs(atan);
                        }
                        else
                        {
                            atan = -atan;
                        }
                    }
                    else
                    {
                        //因为正切公式里不能出现分母为0情况，所以X=0时需特殊赋初值
                        atan = Math.PI / 2;
                    }
                    // Points with X near zero skip the division and use π/2, which converts to 90
                    // degrees.
                    atan = atan * 180 / Math.PI;

                    // The point is rotated by this angle about the origin so that the wrap below
                    // only has to reshape X; Y passes through unchanged.
                    Edit_DoRotate_PointF(ref p, p, new PointF(), atan);
                    float x = Math.Abs(p.X);

                    // Within the quarter arc the distance is treated as arc length and replaced by
                    // radius·sin(x/radius); with radius 100 and X = 50 this gives about 47.9. For
                    // X ≤ 0 the cosine form, radius·cos(x/radius + π/2), gives the negative of
                    // that.
                    if (x <= radius * Math.PI / 2)
                    {
                        if (p.X <= 0)
                        {
                            double cos = x / radius;
                            p.X = (float)(radius * Math.Cos(cos + Math.PI / 2));
                        }
                        else
                        {
                            double sin = x / radius;
                            p.X = (float)(radius * Math.Sin(sin));
                        }
                    }
                    else
                    {
                        // Beyond the quarter arc, points move inward by radius·π/2 − radius, so
                        // the mapping stays continuous. With radius 100, x = 157.08 lands on 100
                        // either way, and X = 200 becomes about 142.92.
                        float radian = (float)(((radius * Math.PI) / 2) - radius);

                        if (p.X <= 0)
                        {
                            p.X += radian;
                        }
                        else
                        {
                            p.X -= radian;
                        }
                    }

                    // Rotating by the opposite angle restores the point's original direction
                    // around the centre.
                    Edit_DoRotate_PointF(ref p, p, new PointF(), -atan);

                    listPoint2D[i][j] = p;
                }

                for (int j = 0; j < listPoint2D[i].Count; j++)
                {
                    // Restores the Offset removed in the first pass, yielding absolute coordinates
                    // again.
                    PointF p = listPoint2D[i][j];
                    p = new PointF(p.X, p.Y);
                    p.X += this.Offset.X;
                    p.Y += this.Offset.Y;
                    listPoint2D[i][j] = p;

                }
            }
        }

        public override void GetProjectPoints(ref List<Vector> listPoint3D)
        {
            //投影变换后在可视的front层再进行竖直变换，将图形投影成球状。
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                // Only X and Y are shifted; Z is left alone, and unlike the ladder no Angle
                // rotation is undone here.
                Vector v = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);
                v.X -= this.Offset.X;
                v.Y -= this.Offset.Y;
                listPoint3D[i] = v;
            }

            // The wrap works in coordinates relative to the sphere's centre, so it must run
            // between the two offset passes.
            noDistortionMethod1(ref listPoint3D);

            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);
                v.X += this.Offset.X;
                v.Y += this.Offset.Y;
                listPoint3D[i] = v;
            }
        }

        private void noDistortionMethod1(ref List<Vector> listPoint3D)
        {
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = listPoint3D[i];
                // The same negated-arctangent angle as the 2D overload, with 90 degrees used when
                // X is near zero.
                double atan2 = 0;
                //在计算正切的时候不能出现X除0的情况
                if (Math.Abs(v.X) > 0.00001)
                {
                    atan2 = Math.Atan(v.Y / v.X);
                    if (atan2 < 0)
                    {
                        atan2 = Math.Abs(atan2);
                    }
                    else
                    {
                        atan2 = -atan2;
                    }
                }
                else
                {
                    atan2 = Math.PI / 2;
                }
                atan2 = atan2 * 180 / Math.PI;

                // Aligns the point with the X axis so that only X needs bending; the matching
                // rotation back comes at the end of the loop.
                Algorithm.Algorithms.Edit_DoRotate_Vector(ref v, v, new PointF(), atan2);
                float x = Math.Abs(v.X);

                // Only points inside the quarter arc get a new height; points outside it are
                // shifted in X and keep whatever Z they came with.
                if (x <= radius * Math.PI / 2)
                {
                    double cos2;
                    double sin2;
                    if (v.X <= 0)
                    {
                        cos2 = x / radius;
                        v.X = (float)(radius * Math.Cos(cos2 + Math.PI / 2));
                    }
                    else
                    {
                        sin2 = x / radius;
                        v.X = (float)(radius * Math.Sin(sin2));
                    }
                    // Height on a circle of radius `radius`, so sqrt is never taken of a negative
                    // because |v.X| <= radius after the sine wrap. Offset.Z is added after any
                    // InnerFlag sign flip, so inner points lie below the centre.
                    v.Z = (float)Math.Sqrt(radius * radius - v.X * v.X);
                    if (innerFlag)
                    {
                        v.Z = -v.Z;
                    }
                    v.Z += Offset.Z;

                }
                else
                {
                    // Same continuity shift as the 2D overload: radius·π/2 − radius, about 57.08
                    // for radius 100.
                    float radian = (float)(((radius * Math.PI) / 2) - radius);

                    if (v.X <= 0)
                    {
                        v.X += radian;
                    }
                    else
                    {
                        v.X -= radian;
                    }

                }

                // Runs for both branches, so every point, whether it received a height or not, is
                // turned back to its original direction.
                Algorithm.Algorithms.Edit_DoRotate_Vector(ref v, v, new PointF(), -atan2);
                listPoint3D[i] = v;

            }

        }

        private void noDistortionMethod2(ref List<Vector> listPoint3D)
        {
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector v = listPoint3D[i];

                float circleRadius = 0;
                // Outside |Y| < Radius the circle has zero radius (circleRadius = 0), so x / circleRadius divides
                // by zero there.
                if (Math.Abs(v.Y) < this.Radius)
                {
                    circleRadius = (float)Math.Sqrt(radius * radius - v.Y * v.Y);
                }

                float x = Math.Abs(v.X);
                if (x <= circleRadius * Math.PI / 2)
                {
                    double cos2;
                    double sin2;
                    if (v.X <= 0)
                    {
                        cos2 = x / circleRadius;
                        v.X = (float)(circleRadius * Math.Cos(cos2 + Math.PI / 2));
                    }
                    else
                    {
                        sin2 = x / circleRadius;
                        v.X = (float)(circleRadius * Math.Sin(sin2));
                    }
                    v.Z = (float)Math.Sqrt(circleRadius * circleRadius - v.X * v.X);
                    if (innerFlag)
                    {
                        v.Z = -v.Z;
                    }
                    v.Z += Offset.Z;

                }
                else
                {
                    float radian = (float)(((circleRadius * Math.PI) / 2) - circleRadius);

                    if (v.X <= 0)
                    {
                        v.X += radian;
                    }
                    else
                    {
                        v.X -= radian;
                    }

                }
                listPoint3D[i] = v;
            }
        }

        protected LorderiaSphere3D(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back the same keys GetObjectData writes; Radius is stored as a float and read
            // through GetDouble before the cast.
            Radius = (float)info.GetDouble("Radius");
            InnerFlag = info.GetBoolean("InnerFlag");
            ShapeType3D = (LorderiaShapeType3D)info.GetValue("ShapeType3D", typeof(LorderiaShapeType3D));
        }
        
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys here must stay in step with the serialization constructor above.
            info.AddValue("Radius", Radius);
            info.AddValue("InnerFlag", InnerFlag);
            info.AddValue("ShapeType3D", ShapeType3D);
            base.GetObjectData(info, context);

        }
    }
}
