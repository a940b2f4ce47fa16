/*
 * Models a cylinder or cylindrical sector whose axis runs along Y, centred on Offset, spanning
 * StartAngle to EndAngle degrees around that axis. InitData fills GlobalPoints3D with
 * triangle-list vertices for the two end caps and the side wall, gives them a sequential
 * IndexList, and then hands over to the base class. The GetProjectPoints overloads wrap flat point
 * lists onto the cylinder surface. Each point is moved into the shape's local frame (Offset
 * removed, rotated by -Angle), its X is mapped to an arc or line position, and then it is rotated
 * by Angle and offset back. The 3D overload picks one of four quadrant routines by StartAngle, and
 * these also set Z for points within the cylinder's height.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FenneLin.Algorithm;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace FenneLin.Shapes3D
{
    /// <summary>
    /// Serialization uses the protected constructor and GetObjectData below, which store the four
    /// cylinder parameters plus ShapeType3D under fixed keys.
    /// </summary>
    [Serializable()]
    public class LorderiaCylinder3D : LorderiaShape3D
    {
        #region Private Field
        /// <summary>
        /// This approximation of pi is used only by InitData for degree-to-radian conversion; the
        /// projection methods use Math.PI instead.
        /// </summary>
        private const float PI = 3.14159250f;
        /// <summary>
        /// Cylinder radius: the cap rims lie this far from the Y axis through Offset, and the
        /// projection methods use it as the wrap radius.
        /// </summary>
        private float radius;
        /// <summary>
        /// Full height along Y: the caps sit at Offset.Y minus and plus half of it, and projection
        /// changes Z only for points whose |Y| is within half of it.
        /// </summary>
        private float length;
        /// <summary>
        /// Start of the angular span in degrees, in the XZ plane with cos giving X and sin giving
        /// Z; it also selects the quadrant routine during 3D projection.
        /// </summary>
        private float startAngle;
        /// <summary>
        /// End of the angular span in degrees; InitData spreads 149 equal segments from StartAngle
        /// up to this value.
        /// </summary>
        private float endAngle;
        #endregion

        #region Constructor

        /// <summary>
        /// Radius, length and both angles stay zero until they are assigned, so InitData only
        /// produces useful geometry after they are set.
        /// </summary>
        public LorderiaCylinder3D()
        {
            ShapeType3D = LorderiaShapeType3D.Cylinder3D;
        }

        #endregion

        #region Override Method

        public override void Draw()
        {
            base.Draw();
        }

        /// <summary>
        /// Rebuilds the vertex list from Radius, Length, StartAngle, EndAngle and Offset, so it
        /// must run again after any of these change. The output is a flat triangle list with 3
        /// vertices per triangle: the bottom cap fan, then the top cap fan, then the side wall.
        /// </summary>
        public override void InitData()
        {
            GlobalPoints3D = new List<PointF3D>();
            // 150 boundary angles give 149 wedge segments per cap; with the wall this yields
            // 149*3*2 + 149*6 = 1788 vertices.
            int segmentCount = 150;//希望切分的块
            // Example: StartAngle 0 and EndAngle 360 give 360/149 ≈ 2.416 degrees per segment, so
            // the last segment ends exactly at EndAngle. If both angles are equal, every segment
            // collapses to zero width.
            float anglePass = (EndAngle - StartAngle) / (segmentCount - 1);//顶角度
            int i = 0;

            // Bottom cap at Y = Offset.Y - Length/2: each pass adds one triangle made of the axis
            // centre p0 and two rim points, at angle and at angle + anglePass.
            for (; i < segmentCount - 1; i++)
            {
                float angle = StartAngle + i * anglePass;
                PointF3D p0 = new PointF3D();
                p0.X = Offset.X;
                p0.Y = Offset.Y - Length / 2;
                p0.Z = Offset.Z;
                GlobalPoints3D.Add(p0);
                PointF3D p1 = new PointF3D();
                // A rim point in the XZ plane: cos of the angle drives X and sin drives Z,
                // converted from degrees with the local PI.
                p1.X = Offset.X + Radius * (float)Math.Cos(angle * PI / 180);
                p1.Y = Offset.Y - Length / 2;
                p1.Z = Offset.Z + Radius * (float)Math.Sin(angle * PI / 180);
                GlobalPoints3D.Add(p1);
                PointF3D p2 = new PointF3D();
                p2.X = Offset.X + Radius * (float)Math.Cos((angle + anglePass) * PI / 180);
                p2.Y = Offset.Y - Length / 2;
                p2.Z = Offset.Z + Radius * (float)Math.Sin((angle + anglePass) * PI / 180);
                GlobalPoints3D.Add(p2);
            }

            // The top cap is built the same way at Y = Offset.Y + Length/2, so vertex half + k
            // lies directly above bottom vertex k; the wall loop depends on this.
            i = 0;
            for (; i < segmentCount - 1; i++)
            {
                float angle = StartAngle + i * anglePass;
                PointF3D p0 = new PointF3D();
                p0.X = Offset.X;
                p0.Y = Offset.Y + Length / 2;
                p0.Z = Offset.Z;
                GlobalPoints3D.Add(p0);
                PointF3D p1 = new PointF3D();
                p1.X = Offset.X + Radius * (float)Math.Cos(angle * PI / 180);
                p1.Y = Offset.Y + Length / 2;
                p1.Z = Offset.Z + Radius * (float)Math.Sin(angle * PI / 180);
                GlobalPoints3D.Add(p1);
                PointF3D p2 = new PointF3D();
                p2.X = Offset.X + Radius * (float)Math.Cos((angle + anglePass) * PI / 180);
                p2.Y = Offset.Y + Length / 2;
                p2.Z = Offset.Z + Radius * (float)Math.Sin((angle + anglePass) * PI / 180);
                GlobalPoints3D.Add(p2);
            }

            // Wall triangles are collected in a separate list and appended after both caps,
            // because the loop reads cap vertices by index while it runs.
            List<PointF3D> c = new List<PointF3D>();//侧面点集
            i = 0;
            // Steps through the bottom-cap triangles only (indices 0 to 446 in steps of 3); half
            // is 447, the index where the top cap starts.
            for (; i < GlobalPoints3D.Count / 2; i += 3)
            {
                int half = GlobalPoints3D.Count / 2;
                // First triangle of each wall quad: bottom rim at angle + anglePass, bottom rim at
                // angle, then top rim at angle.
                c.Add(new PointF3D(GlobalPoints3D[i + 2]));
                c.Add(new PointF3D(GlobalPoints3D[i + 1]));
                c.Add(new PointF3D(GlobalPoints3D[half + i + 1]));

                // Second triangle: top rim at angle, top rim at angle + anglePass, then back to
                // bottom rim at angle + anglePass, which closes the quad.
                c.Add(new PointF3D(GlobalPoints3D[half + i + 1]));
                c.Add(new PointF3D(GlobalPoints3D[half + i + 2]));
                c.Add(new PointF3D(GlobalPoints3D[i + 2]));
            }
            GlobalPoints3D.AddRange(c);

            // Identity index buffer: no vertex is shared between triangles, so index k simply
            // points at vertex k.
            IndexList = new int[GlobalPoints3D.Count];
            for (i = 0; i < GlobalPoints3D.Count; i++)
            {
                IndexList[i] = i;
            }

            // The base class is called only after GlobalPoints3D and IndexList are complete, and
            // CalVertexValue follows it.
            base.InitData();
            CalVertexValue();
        }

        /// <summary>
        /// Only Rotate runs here; vertex positions are not regenerated, so changes to the geometry
        /// still need InitData.
        /// </summary>
        public override void RefreshData()
        {
            Rotate();
        }

        /// <summary>
        /// Copies the cylinder parameters, angle, colours, selection state and type, and gives the
        /// copy its own Offset through Offset.Clone. BaseClone then copies the inherited state.
        /// </summary>
        public override LorderiaShape3D Clone()
        {
            LorderiaCylinder3D t = new LorderiaCylinder3D();

            t.Radius = this.Radius;
            t.Length = this.Length;
            t.StartAngle = this.StartAngle;
            t.EndAngle = this.EndAngle;
            t.Angle = this.Angle;
            t.Colors = this.Colors;
            t.Offset = this.Offset.Clone();
            t.RoateType = this.RoateType;
            t.Selected = this.Selected;
            t.ShapeType3D = this.ShapeType3D;

            this.BaseClone(t);

            return t;
        }


        /// <summary>
        /// Wraps each 2D polyline onto the cylinder in three passes per list: into the local frame,
        /// bend X, then back to world coordinates. Each pass finishes before the next starts, so
        /// all points of a list share one frame at every step. The lists are changed in place.
        /// </summary>
        public override void GetProjectPoints(ref List<List<System.Drawing.PointF>> listPoint2D)
        {            
            for (int i = 0; i < listPoint2D.Count; i++)
            {
                for (int j = 0; j < listPoint2D[i].Count; j++)
                {
                    System.Drawing.PointF pPoint = new System.Drawing.PointF(listPoint2D[i][j].X, listPoint2D[i][j].Y);

                    // Removes the shape position so the bend below is measured from the cylinder
                    // axis; this rotation by -Angle is undone by the rotation by Angle in the last
                    // pass.
                    pPoint.X -= Offset.X;
                    pPoint.Y -= Offset.Y;

                    System.Drawing.PointF pPointRotate = pPoint;
                    System.Drawing.PointF center = new System.Drawing.PointF(0.0f, 0.0f);
                    Edit_DoRotate_PointF(ref pPoint, pPointRotate, center, -Angle);

                    listPoint2D[i][j] = pPoint;
                }

                for (int j = 0; j < listPoint2D[i].Count; j++)
                {
                    System.Drawing.PointF pPoint = listPoint2D[i][j];
                    // Treats |X| as arc length along the surface. Up to a quarter circumference
                    // (r·π/2) it becomes r·sin(|X|/r) with the sign kept. For r = 10 and X = 5,
                    // alpha = 0.5 and X becomes 4.79; for X = -5, the cos(alpha + π/2) form gives
                    // -4.79.
                    float dist = Math.Abs(pPoint.X);
                    if (dist <= radius * (Math.PI / 2))
                    {
                        if (pPoint.X <= 0)
                        {
                            double alpha = dist / radius;
                            float y = (float)(radius * Math.Cos(alpha + Math.PI / 2));
                            pPoint.X = y;

                        }
                        else
                        {
                            double alpha = dist / radius;
                            float y = (float)(radius * Math.Sin(alpha));
                            pPoint.X = y;
                        }
                    }
                    else
                    {
                        // Past the quarter arc the point stays flat but moves toward the axis by
                        // r(π/2 - 1), which keeps the mapping continuous. With r = 10, the
                        // boundary X = 15.708 maps to 15.708 - 5.708 = 10, matching r·sin(π/2). Y
                        // is left unchanged in every case.
                        float dx;
                        dx = (float)(radius * (Math.PI / 2 - 1));
                        if (pPoint.X <= 0)
                        {
                            pPoint.X = pPoint.X + dx;
                        }
                        else
                        {
                            pPoint.X = pPoint.X - dx;
                        }
                    }
                    listPoint2D[i][j] = pPoint;
                }

                // Restores the rotation by Angle and adds Offset back, returning the bent points
                // to world coordinates.
                for (int j = 0; j < listPoint2D[i].Count; j++)
                {
                    System.Drawing.PointF pPoint = new System.Drawing.PointF(listPoint2D[i][j].X, listPoint2D[i][j].Y);

                    System.Drawing.PointF pPointRotate = pPoint;
                    System.Drawing.PointF center = new System.Drawing.PointF(0.0f, 0.0f);
                    Edit_DoRotate_PointF(ref pPoint, pPointRotate, center, Angle);

                    pPoint.X += Offset.X;
                    pPoint.Y += Offset.Y;
                    listPoint2D[i][j] = pPoint;
                }
            }
        }

        
        /// <summary>
        /// 3D counterpart of the overload above: it uses the same local-frame round trip with
        /// Edit_DoRotate_Vector, but hands the bending to noDistortionMethod, which also sets Z.
        /// Only X and Y are shifted by Offset here; Offset.Z is added inside the quadrant routines.
        /// </summary>
        public override void GetProjectPoints(ref List<Vector> listPoint3D)
        {
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector pPoint = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);

                pPoint.X -= Offset.X;
                pPoint.Y -= Offset.Y;

                Vector pPointRotate = pPoint;
                System.Drawing.PointF center = new System.Drawing.PointF(0.0f, 0.0f);
                FenneLin.Algorithm.Algorithms.Edit_DoRotate_Vector(ref pPoint, pPointRotate, center, -Angle);

                listPoint3D[i] = pPoint;
            }

            // Works on the whole list while it is in the local frame, so it must stay between the
            // two rotation loops.
            noDistortionMethod(ref listPoint3D);

            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector pPoint = new Vector(listPoint3D[i].X, listPoint3D[i].Y, listPoint3D[i].Z);

                Vector pPointRotate = pPoint;
                System.Drawing.PointF center = new System.Drawing.PointF(0.0f, 0.0f);
                FenneLin.Algorithm.Algorithms.Edit_DoRotate_Vector(ref pPoint, pPointRotate, center, Angle);

                pPoint.X += Offset.X;
                pPoint.Y += Offset.Y;
                listPoint3D[i] = pPoint;
            }
        }

        /// <summary>
        /// Chooses a routine by StartAngle: [0, 90] first, (90, 180) second, [180, 270) third,
        /// [270, 360] fourth. A StartAngle of 90 goes to the first routine and 180 to the third. A
        /// StartAngle outside 0 to 360 matches no branch and leaves the points as they are. Each
        /// point is copied out, changed through ref and written back.
        /// </summary>
        private void noDistortionMethod(ref List<Vector> listPoint3D)
        {
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector point = listPoint3D[i];

                if (StartAngle >= 0 && StartAngle <= 90)
                {
                    //在第一象限
                    startAngleInFirstQuadrant(ref point);
                }
                else if (StartAngle > 90 && StartAngle < 180)
                {
                    //第二象限
                    startAngleInSecondQuadrant(ref point);
                }
                else if (StartAngle >= 180 && StartAngle < 270)
                {
                    //第三象限
                    startAngleInThirdQuadrant(ref point);
                }
                else if (StartAngle >= 270 && StartAngle <= 360)
                {
                    //第四象限
                    startAngleInFourthQuadrant(ref point);
                }

                listPoint3D[i] = point;
            }
        }

        /// <summary>
        /// 当起始点在第一象限
        /// </summary>
        /// <param name="point"></param>
        private void startAngleInFirstQuadrant(ref Vector point)
        {
            // Every routine works on the distance x = |X| from the axis and lays the flat X onto a
            // path of radial pieces, the arc of the span and flat extensions; the sign of X
            // decides which end of the span is followed.
            float x = Math.Abs(point.X);

            // Span entirely in the first quadrant. lineLength = r·cos(EndAngle) is the X of the
            // rim point at EndAngle, and circleLength is the arc length of the span. Example: r =
            // 10, StartAngle 0, EndAngle 90 give lineLength ≈ 0 and circleLength ≈ 15.708.
            if (EndAngle >= 0 && EndAngle <= 90)            //结束点在第一象限
            {
                double circleLength = 2 * radius * Math.PI * (EndAngle - StartAngle) / 360;
                double lineLength = radius * Math.Cos(EndAngle * Math.PI / 180);
                if (point.X >= 0)
                {
                    // On the arc, alpha starts at the EndAngle rim point and grows with x toward
                    // StartAngle. With the example values, x = 5 gives alpha = 0.5, X = 4.79 and Z
                    // = sqrt(100 - 22.98) ≈ 8.78 plus Offset.Z.
                    if (x >= lineLength && x <= lineLength + circleLength)
                    {

                        double alpha = (x - lineLength) / radius + (90 - EndAngle) * (Math.PI / 180);
                        point.X = (float)(radius * Math.Sin(alpha));
                        // Z is lifted only for points within the cylinder's height; points above
                        // or below it keep their incoming Z.
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)Math.Sqrt(radius * radius - point.X * point.X) + Offset.Z;
                        }
                    }
                    else if (x < lineLength)
                    {

                        // Before the arc, the point runs along the radius at EndAngle and reaches
                        // the rim exactly when x equals lineLength.
                        point.X = (float)((radius - (lineLength - x)) * Math.Cos(EndAngle * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)((radius - (lineLength - x)) * Math.Sin(EndAngle * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength + circleLength)
                    {
                        // Past the arc, the point continues flat from the StartAngle rim point: at
                        // x = lineLength + circleLength, X equals r·cos(StartAngle).
                        point.X = (float)(x - (lineLength + circleLength - radius * Math.Cos(StartAngle * Math.PI / 180)));
                        point.Z = 0;
                    }
                }
                else
                {
                    // Negative X continues inward along the EndAngle radius toward the axis while
                    // lineLength + x is below r; beyond that, X is only shifted by r - lineLength.
                    if (x + lineLength < radius)
                    {
                        point.X = (float)((radius - (lineLength + x)) * Math.Cos(EndAngle * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)((radius - (lineLength + x)) * Math.Sin(EndAngle * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X += radius - (float)lineLength;
                    }
                }
            }
            else if (EndAngle > 90 && EndAngle <= 180)     //结束点在第二象限
            {
                // Span crosses 90 degrees. Positive X is unrolled from the top of the circle (90
                // degrees, where Z = r) toward StartAngle, and angleLength1 is the length of that
                // arc.
                if (point.X >= 0)
                {
                    float angleLength1 = (float)(2 * radius * Math.PI * (90 - StartAngle) / 360);
                    if (x < angleLength1)
                    {
                        double alpha = x / radius;
                        point.X = (float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else
                    {
                        // Flat continuation beyond the StartAngle rim point. Example: r = 10 and
                        // StartAngle 0 give angleLength1 ≈ 15.708, so x = 20 maps to 20 - (15.708
                        // - 10) ≈ 14.29.
                        point.X = (float)(x - (angleLength1 - radius * Math.Cos(StartAngle * Math.PI / 180)));
                    }
                }
                else if (point.X < 0)
                {
                    // Negative X is unrolled from 90 degrees toward EndAngle over angleLength2,
                    // then continues flat from that rim point.
                    float angleLength2 = (float)(2 * radius * Math.PI * (EndAngle - 90) / 360);
                    if (x < angleLength2)
                    {
                        double alpha = x / radius;
                        point.X = -(float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = -(float)(x - (angleLength2 - radius * Math.Sin(EndAngle * Math.PI / 180 - Math.PI / 2)));
                    }
                }
            }
            else if (EndAngle > 180 && EndAngle <= 360)     //结束点在第三象限或者第四象限
            {
                // Span runs past 180 degrees. Positive X is handled as in the previous case.
                // Negative X wraps only over a quarter circle (angleLength2 = r·π/2), up to the
                // 180-degree rim point, and then continues flat from X = -r.
                if (point.X >= 0)
                {
                    float angleLength1 = (float)(2 * radius * Math.PI * (90 - StartAngle) / 360);
                    if (x < angleLength1)
                    {
                        double alpha = x / radius;
                        point.X = (float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = (float)(x - (angleLength1 - radius * Math.Cos(StartAngle * Math.PI / 180)));
                    }
                }
                else if (point.X < 0)
                {
                    float angleLength2 = (float)(radius * Math.PI / 2);
                    if (x < angleLength2)
                    {
                        double alpha = x / radius;
                        point.X = -(float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = -(float)(x - (angleLength2 - radius));
                    }
                }
            }        
        }

        /// <summary>
        /// 当起始点在第二象限时
        /// </summary>
        /// <param name="point"></param>
        private void startAngleInSecondQuadrant(ref Vector point)
        {
            // StartAngle lies between 90 and 180 degrees, so lineLength = r·sin(StartAngle - 90°)
            // is the distance of the StartAngle rim point from the axis along -X. An EndAngle
            // outside (90, 360] leaves the point unchanged.
            float x = Math.Abs(point.X);

            if (EndAngle > 90 && EndAngle <= 180)       //结束点在第二象限
            {
                // End in the same quadrant, with circleLength as the arc length of the whole span.
                // Example: r = 10, StartAngle 120, EndAngle 180 give lineLength = 5 and
                // circleLength ≈ 10.47.
                double circleLength = 2 * radius * Math.PI * (EndAngle - StartAngle) / 360;
                double lineLength = radius * Math.Sin((StartAngle - 90) * Math.PI / 180);
                
                if (point.X >= 0)
                {
                    // Positive X starts on the StartAngle radius and moves inward. Once midLength
                    // reaches r the point is on the axis and continues flat along +X, starting
                    // from X = 0.
                    double midLength = lineLength + x;
                    if(midLength < radius)
                    {
                        point.X = -(float)((radius - midLength) * Math.Sin((StartAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)((radius - midLength) * Math.Cos((StartAngle - 90) * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = (float)(x - (radius - lineLength));
                    }

                }
                else if (point.X < 0)
                {
                    // Negative X moves outward along the StartAngle radius, reaches the rim when x
                    // equals lineLength, and then follows the arc toward EndAngle.
                    if (x <= lineLength)
                    {
                        point.X = -(float)((radius - (lineLength - x)) * Math.Sin((StartAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)((radius - (lineLength - x)) * Math.Cos((StartAngle - 90) * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength && x <= lineLength + circleLength)
                    {
                        // alpha is measured from the top of the circle. With the example values, x
                        // = 10.236 gives alpha = 0.5236 + 0.5236 ≈ 1.047 (the 150-degree point),
                        // so X ≈ -8.66 and Z = 5 plus Offset.Z.
                        double alpha = (x - lineLength) / radius + (StartAngle - 90) * Math.PI / 180;
                        point.X = -(float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength + circleLength)
                    {
                        // Past EndAngle the point continues flat; at the end of the arc X equals
                        // -r·cos(180° - EndAngle), the EndAngle rim point.
                        point.X = -(float)(x - (lineLength + circleLength - radius * Math.Cos((180 - EndAngle) * Math.PI / 180)));
                    }
                }
            }
            else if (EndAngle > 180 && EndAngle <= 270)     //在第三象限
            {
                // End in the third quadrant: the arc is followed only up to 180 degrees, so
                // circleLength uses 180 - StartAngle and the flat tail starts at X = -r.
                double circleLength = 2 * radius * Math.PI * (180 - StartAngle) / 360;
                double lineLength = radius * Math.Sin((StartAngle - 90) * Math.PI / 180);

                if (point.X >= 0)
                {
                    double midLength = lineLength + x;
                    if (midLength < radius)
                    {
                        point.X = -(float)((radius - midLength) * Math.Sin((StartAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)((radius - midLength) * Math.Cos((StartAngle - 90) * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = (float)(x - (radius - lineLength));
                    }

                }
                else if (point.X < 0)
                {
                    if (x <= lineLength)
                    {
                        point.X = -(float)((radius - (lineLength - x)) * Math.Sin((StartAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)((radius - (lineLength - x)) * Math.Cos((StartAngle - 90) * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength && x <= lineLength + circleLength)
                    {
                        double alpha = (x - lineLength) / radius + (StartAngle - 90) * Math.PI / 180;
                        point.X = -(float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength + circleLength)
                    {
                        point.X = -(float)(x - (lineLength + circleLength - radius));
                    }
                }
            }
            else if (EndAngle > 270 && EndAngle <= 360)     //在第四象限
            {
                // End in the fourth quadrant: the negative side works as in the previous case, but
                // on the positive side the flat part past the axis is turned toward EndAngle.
                double circleLength = 2 * radius * Math.PI * (180 - StartAngle) / 360;
                double lineLength = radius * Math.Sin((StartAngle - 90) * Math.PI / 180);

                if (point.X >= 0)
                {
                    double midLength = lineLength + x;
                    if (midLength <= radius)
                    {
                        point.X = -(float)((radius - midLength) * Math.Sin((StartAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)((radius - midLength) * Math.Cos((StartAngle - 90) * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = (float)(x - (radius - lineLength));

                        // x is now the flat distance from the axis, and the point is placed on the
                        // radius at EndAngle; Z comes out negative because that direction has a
                        // negative sine.
                        x = Math.Abs(point.X);
                        point.X = x * (float)Math.Cos((360 - EndAngle) * Math.PI / 180);
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = -x * (float)Math.Sin((360 - EndAngle) * Math.PI / 180) + Offset.Z;
                        }
                    }

                }
                else if (point.X < 0)
                {
                    if (x <= lineLength)
                    {
                        point.X = -(float)((radius - (lineLength - x)) * Math.Sin((StartAngle - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)((radius - (lineLength - x)) * Math.Cos((StartAngle - 90) * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength && x <= lineLength + circleLength)
                    {
                        double alpha = (x - lineLength) / radius + (StartAngle - 90) * Math.PI / 180;
                        point.X = -(float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = (float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength + circleLength)
                    {
                        point.X = -(float)(x - (lineLength + circleLength - radius));
                    }
                }
            }
        }

        /// <summary>
        /// 起始点在第三象限
        /// </summary>
        /// <param name="point"></param>
        private void startAngleInThirdQuadrant(ref Vector point)
        {
            // StartAngle lies in [180, 270). Both cases reflect the angles across the X axis and
            // reuse the layouts of the second- and first-quadrant routines with Z negated. Any
            // other EndAngle leaves the point unchanged.
            float x = Math.Abs(point.X);

            if (EndAngle > 180 && EndAngle <= 270)      //结束点在第三象限
            {
                // Same layout as the second-quadrant case, with both angles mirrored across the X
                // axis (360° minus each, swapped) and Z negated.
                float angleStart = 360 - EndAngle;
                float angleEnd = 360 - StartAngle;
                
                double circleLength = 2 * radius * Math.PI * (angleEnd - angleStart) / 360;
                // Example: StartAngle 180 and EndAngle 240 reflect to angleStart 120 and angleEnd
                // 180, the same numbers as the second-quadrant example, so X matches that example
                // and Z comes out negated.
                double lineLength = radius * Math.Sin((angleStart - 90) * Math.PI / 180);

                if (point.X >= 0)
                {
                    double midLength = lineLength + x;
                    if (midLength < radius)
                    {
                        point.X = -(float)((radius - midLength) * Math.Sin((angleStart - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = -(float)((radius - midLength) * Math.Cos((angleStart - 90) * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = (float)(x - (radius - lineLength));
                    }

                }
                else if (point.X < 0)
                {
                    if (x <= lineLength)
                    {
                        point.X = -(float)((radius - (lineLength - x)) * Math.Sin((angleStart - 90) * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = -(float)((radius - (lineLength - x)) * Math.Cos((angleStart - 90) * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength && x <= lineLength + circleLength)
                    {
                        double alpha = (x - lineLength) / radius + (angleStart - 90) * Math.PI / 180;
                        point.X = -(float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = -(float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength + circleLength)
                    {
                        point.X = -(float)(x - (lineLength + circleLength - radius * Math.Cos((180 - angleEnd) * Math.PI / 180)));
                    }
                }
            }
            else if (EndAngle > 270 && EndAngle <= 360)     //在第四象限
            {
                // End in the fourth quadrant. The reflected angles turn this into the
                // first-quadrant case that crosses 90 degrees, here crossing 270 with the top of
                // the unrolled path at Z = -r. Positive X unrolls toward EndAngle and negative X
                // toward StartAngle.
                float angleEnd = 360 - EndAngle;
                float angleStart = 360 - StartAngle;
                if (point.X >= 0)
                {
                    float angleLength1 = (float)(2 * radius * Math.PI * (90 - angleEnd) / 360);
                    if (x < angleLength1)
                    {
                        double alpha = x / radius;
                        point.X = (float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = -(float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = (float)(x - (angleLength1 - radius * Math.Cos(angleEnd * Math.PI / 180)));
                    }
                }
                else if (point.X < 0)
                {
                    float angleLength2 = (float)(2 * radius * Math.PI * (angleStart - 90) / 360);
                    if (x < angleLength2)
                    {
                        double alpha = x / radius;
                        point.X = -(float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = -(float)(radius * Math.Cos(alpha)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X = -(float)(x - (angleLength2 - radius * Math.Sin(angleStart * Math.PI / 180 - Math.PI / 2)));
                    }
                }
            }
        }

        /// <summary>
        /// 起始点在第四象限
        /// </summary>
        /// <param name="point"></param>
        private void startAngleInFourthQuadrant(ref Vector point)
        {
            // StartAngle lies in [270, 360], and only an EndAngle in [270, 360] is handled. Both
            // angles are reflected (360 minus each) into the first-quadrant layout and Z is
            // negated; any other EndAngle leaves the point unchanged.
            float x = Math.Abs(point.X);

            if (EndAngle >= 270 && EndAngle <= 360)      //结束点在第四象限
            {
                float angleEnd = 360 - EndAngle;
                float angleStart = 360 - StartAngle;
                
                double circleLength = 2 * radius * Math.PI * (angleStart - angleEnd) / 360;
                // lineLength = r·cos(angleStart) is the X of the StartAngle rim point. Positive X
                // starts along that radius, wraps the arc toward EndAngle and then runs flat.
                double lineLength = radius * Math.Cos(angleStart * Math.PI / 180);

                if (point.X >= 0)
                {
                    if (x >= lineLength && x <= lineLength + circleLength)
                    {

                        double alpha = (x - lineLength) / radius + (90 - angleStart) * (Math.PI / 180);
                        point.X = (float)(radius * Math.Sin(alpha));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            // Z is taken on the negative side because every angle in this span has
                            // a negative sine.
                            point.Z = -(float)Math.Sqrt(radius * radius - point.X * point.X) + Offset.Z;
                        }
                    }
                    else if (x < lineLength)
                    {

                        point.X = (float)((radius - (lineLength - x)) * Math.Cos(angleStart * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = -(float)((radius - (lineLength - x)) * Math.Sin(angleStart * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else if (x > lineLength + circleLength)
                    {
                        point.X = (float)(x - (lineLength + circleLength - radius * Math.Cos(angleEnd * Math.PI / 180)));
                        point.Z = 0;
                    }
                }
                else
                {
                    if (x + lineLength < radius)
                    {
                        point.X = (float)((radius - (lineLength + x)) * Math.Cos(angleStart * Math.PI / 180));
                        if (Math.Abs(point.Y) <= length / 2)
                        {
                            point.Z = -(float)((radius - (lineLength + x)) * Math.Sin(angleStart * Math.PI / 180)) + Offset.Z;
                        }
                    }
                    else
                    {
                        point.X += radius - (float)lineLength;
                    }
                }
            }
        }

        /// <summary>
        /// Quarter-circle wrap that ignores StartAngle and EndAngle. X is mapped as in the middle
        /// pass of the 2D overload. Points on the quarter arc that lie within the height also get Z
        /// = sqrt(r² - X²) + Offset.Z, which puts them on the +Z side. Points beyond the quarter
        /// arc keep their Z.
        /// </summary>
        private void baseNoDistortionMethod(ref List<Vector> listPoint3D)
        {
            for (int i = 0; i < listPoint3D.Count; i++)
            {
                Vector pPoint = listPoint3D[i];
                float dist = Math.Abs(pPoint.X);
                if (dist <= radius * (Math.PI / 2))
                {
                    if (pPoint.X <= 0)
                    {
                        double alpha = dist / radius;
                        float y = (float)(radius * Math.Cos(alpha + Math.PI / 2));
                        pPoint.X = y;

                    }
                    else
                    {
                        double alpha = dist / radius;
                        float y = (float)(radius * Math.Sin(alpha));
                        pPoint.X = y;
                    }
                    if (Math.Abs(pPoint.Y) <= length / 2)
                    {
                        pPoint.Z = (float)Math.Sqrt(radius * radius - pPoint.X * pPoint.X) + Offset.Z;
                    }
                }
                else
                {
                    float dx;
                    dx = (float)(radius * (Math.PI / 2 - 1));
                    if (pPoint.X <= 0)
                    {
                        pPoint.X = pPoint.X + dx;
                    }
                    else
                    {
                        pPoint.X = pPoint.X - dx;
                    }
                }
                listPoint3D[i] = pPoint;
            }
        }

        #endregion

        #region Property

        public float Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public float Length
        {
            get { return length; }
            set { length = value; }
        }
        /// <summary>
        /// In degrees. Setting this only stores the value, so vertices change only after InitData
        /// runs again.
        /// </summary>
        public float StartAngle
        {
            get { return startAngle; }
            set { startAngle = value; }
        }
        public float EndAngle
        {
            get { return endAngle; }
            set { endAngle = value; }
        }
        #endregion

        #region Serialization Method

        /// <summary>
        /// Reads the values written by GetObjectData, so the key strings must stay identical in
        /// both places; the floats are read back through GetDouble and narrowed to float.
        /// </summary>
        protected LorderiaCylinder3D(SerializationInfo info, StreamingContext context): base(info, context) 
            { 
                Radius = (float)info.GetDouble("Radius");
                Length = (float)info.GetDouble("Length");
                StartAngle = (float)info.GetDouble("StartAngle");
                EndAngle = (float)info.GetDouble("EndAngle");
                ShapeType3D = (LorderiaShapeType3D)info.GetValue("ShapeType3D", typeof(LorderiaShapeType3D));

            }

        /// <summary>
        /// Adds this class's values and then lets base.GetObjectData write the inherited state.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Radius", Radius);
            info.AddValue("Length", Length);
            info.AddValue("StartAngle", StartAngle);
            info.AddValue("EndAngle", EndAngle);
            info.AddValue("ShapeType3D", ShapeType3D);
            base.GetObjectData(info, context);
        }

        #endregion
    }
}
