/*
 * Computes geometry for circular arcs held in LorderiaEllipticalArc objects, and keeps no state of
 * its own. Most methods cast the shape to that type, read its center, MajorLength, RatioMinorMajor
 * and three angles, then either rewrite them in place or derive a result. Move and Rotate shift
 * the center and turn the axis; Scale rebuilds both semi-axes and the angles, and when the two
 * factors differ in magnitude it gives the shape the EllipticalArc manipulator from ShapeFactory.
 * Hit tests solve the parametric form for a fixed x or y, and boundary queries start from the end
 * points and widen with axis extremes that MathUtil.AngleInsideRange places within the sweep.
 */
using Lorderia.Framework.Factory;
using System;
using Lorderia.Framework.Util;
using System.Collections.Generic;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// The class declares no fields, so serializing an instance stores nothing about any arc; every
    /// value used lives on the shape passed to each call.
    /// </summary>
    [Serializable]
    public sealed class CircularArcManipulator : IShapeManipulator
    {
        /// <summary>
        /// Reports CircularArc whatever shape the manipulator is handed; Scale asks ShapeFactory
        /// for the EllipticalArc manipulator instead once the arc stops being a circle.
        /// </summary>
        public LorderiaManipulatorType ManipulatorType
        {
            get { return LorderiaManipulatorType.CircularArc; }
        }

        /// <summary>
        /// The copy is whatever ShapeFactory.CreateShape returns for the EllipticalArc type, filled
        /// through its Copy method from the argument, so the result has the elliptical arc's shape
        /// type even though this is the circular arc manipulator.
        /// </summary>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            LorderiaShape lorderiaShape = ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            lorderiaShape.Copy(shape);
            return lorderiaShape;
        }

        /// <summary>
        /// Only the center moves: MajorLength, the ratio and all three angles are measured from the
        /// center, so translating it carries the whole arc along unchanged.
        /// </summary>
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            ellipticalArc.CenterPoint.Move(dx, dy);
        }

        /// <summary>
        /// Turns the center with LorderiaPoint.Rotate and adds the same angle to AxisAngle.
        /// StartAngle and SweepAngle are left alone because they are counted from the axis, so the
        /// arc's ends turn with it. Angles are radians, as the Math.Cos and Math.Sin calls on
        /// AxisAngle elsewhere in this class take them.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            ellipticalArc.CenterPoint.Rotate(angle);
            ellipticalArc.AxisAngle += angle;
            return;
        }

        /// <summary>
        /// Same steps as the one-argument Rotate, with the center turned about refPoint; the axis
        /// gains the full angle either way, since a rotation turns every direction by the same
        /// amount wherever its pivot is.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            ellipticalArc.CenterPoint.Rotate(angle, refPoint);
            ellipticalArc.AxisAngle += angle;
            return;
        }

        /// <summary>
        /// Passing the one factor as both scaleX and scaleY makes their magnitudes equal, so the
        /// two-factor Scale keeps this manipulator on the shape, negative factors included.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            Scale(shape, scaleFactor, scaleFactor);
        }
        /// <summary>
        /// The shape must be a LorderiaEllipticalArc, otherwise the cast throws. The results are
        /// written back into the same object.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            // A, B and the axis angle are copied into locals first because the end of the method
            // overwrites the same properties. The method finds the parameter theta at which the
            // scaled ellipse has its new axis, maps the points at theta and theta + π/2 through
            // the scale to get the new semi-axes, then rewrites center, ratio, axis, start, sweep
            // and MajorLength.
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            double A = ellipticalArc.MajorLength;                   //核心实施例4示出的A
            double B = A * ellipticalArc.RatioMinorMajor;             //核心实施例4示出的B
            double angle = ellipticalArc.AxisAngle;                     //椭圆长轴与X轴的角度

            // F, G and H are the coefficients of the tilted ellipse's implicit form. Since F + G =
            // 2B² − (A² + B²) = B² − A², a circle (B equal to A) always has G = −F.
            double F = B * B - (B * B + A * A) * Math.Pow(Math.Cos(angle), 2);    //圆曲线位置，把曲线定义成倾斜的椭圆后在X,Y坐标系中X的系数
            double G = B * B - (B * B + A * A) * Math.Pow(Math.Sin(angle), 2);
            double H = A * B * Math.Sin(2 * angle);
            double I = H * (Math.Pow(scaleX, 2) - Math.Pow(scaleY, 2));             //从几何变换公式中归纳出I,J
            double J = F * Math.Pow(scaleX, 2) + G * Math.Pow(scaleY, 2);

            double theta = (I == 0 && J == 0) ? 0 : Math.Atan(I / J) / 2;                      //标准CAD文档公式用了ArcTan2(I,J)函数即反正切函数，此函数取值范围为（-180到180度)而在数学中反正切是（-90到90度）

            // tmp_xA and tmp_yA are the point at parameter theta on the unscaled tilted ellipse,
            // relative to the center, with each coordinate multiplied by its factor; newA is its
            // length. Example: A = B = 2, axis 0, both factors 2, theta 0 give tmp_xA = 2·1·1·2 =
            // 4, tmp_yA = 0 and newA = 4.
            double tmp_xA = (A * Math.Cos(theta) * Math.Cos(angle) - B * Math.Sin(theta) * Math.Sin(angle)) * scaleX;
            double tmp_yA = (A * Math.Cos(theta) * Math.Sin(angle) + B * Math.Sin(theta) * Math.Cos(angle)) * scaleY;
            double newA = Math.Sqrt(tmp_xA * tmp_xA + tmp_yA * tmp_yA);       //椭圆长轴经缩放后的结果

            // The same mapping at theta + π/2 gives the other semi-axis. In the example above,
            // tmp_xB is about 0 and tmp_yB = 2·1·1·2 = 4, so newB = 4 and the ratio stored below
            // stays 1.
            double tmp_xB = (A * Math.Cos(theta + Math.PI / 2) * Math.Cos(angle) - B * Math.Sin(theta + Math.PI / 2) * Math.Sin(angle)) * scaleX;
            double tmp_yB = (A * Math.Cos(theta + Math.PI / 2) * Math.Sin(angle) + B * Math.Sin(theta + Math.PI / 2) * Math.Cos(angle)) * scaleY;
            double newB = Math.Sqrt(tmp_xB * tmp_xB + tmp_yB * tmp_yB);       //椭圆短轴经缩放后的结果

            // The center has its own Scale call; lengths and angles are relative to it and are set
            // separately. If A is 0, newA and newB are both 0 and the ratio written is NaN.
            ellipticalArc.CenterPoint.Scale(scaleX, scaleY);
            ellipticalArc.RatioMinorMajor = (float)(newB / newA);

            // originAngle has to be taken before the next line replaces AxisAngle. It is how far
            // the scale turned the axis direction, and the equal-magnitude branch at the end uses
            // it to restore the axis and move StartAngle by the same amount.
            float originAngle = (float)Math.Atan2(tmp_yA, tmp_xA) - ellipticalArc.AxisAngle;

            ellipticalArc.AxisAngle = (float)Math.Atan2(tmp_yA, tmp_xA);
            // A mirror in exactly one direction reverses the direction of travel along the arc, so
            // those two branches negate both the start offset and the sweep. Both factors negative
            // is a half turn rather than a mirror, and keeps the sweep's sign like the
            // all-positive branch. Every branch subtracts theta because the new axis sits at
            // parameter theta of the old one.
            if (scaleX < 0 && scaleY < 0)
            {
                ellipticalArc.StartAngle = (float)(ellipticalArc.StartAngle - theta);
                ellipticalArc.SweepAngle = ellipticalArc.SweepAngle;
            }
            else if (scaleX < 0)
            {
                ellipticalArc.StartAngle = -(float)(ellipticalArc.StartAngle - theta);
                ellipticalArc.SweepAngle = -ellipticalArc.SweepAngle;
            }
            else if (scaleY < 0)
            {
                ellipticalArc.StartAngle = -(float)(ellipticalArc.StartAngle - theta);
                ellipticalArc.SweepAngle = -ellipticalArc.SweepAngle;
            }
            else
            {
                ellipticalArc.StartAngle = (float)(ellipticalArc.StartAngle - theta);
                ellipticalArc.SweepAngle = ellipticalArc.SweepAngle;
            }
            // The ratio above was already computed from newB / newA, so writing MajorLength here
            // does not feed back into it.
            ellipticalArc.MajorLength = (float)newA;
            // Unequal magnitudes turn a circle into a true ellipse, so the shape is given the
            // EllipticalArc manipulator. Equal magnitudes keep a circle: the axis goes back by
            // originAngle and StartAngle takes that turn instead. Example: a unit circle at axis 0
            // with both factors −1 gets theta 0 and a new axis of ±π, the sign following the sign
            // of the zero tmp_yA. The axis then returns to 0 and StartAngle shifts by that half
            // turn.
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                ellipticalArc.Manipulator = ShapeFactory.GetManipulator(LorderiaManipulatorType.EllipticalArc);
            }
            else
            {
                ellipticalArc.AxisAngle -= originAngle;
                ellipticalArc.StartAngle += originAngle;
            }
            return;
        }

        /// <summary>
        /// Follows the two-factor Scale step for step except that the center is scaled about
        /// refPoint. Axis lengths and angles do not depend on the pivot, so every other value comes
        /// out the same as in that overload.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            double A = ellipticalArc.MajorLength;                   //核心实施例4示出的A
            double B = A * ellipticalArc.RatioMinorMajor;             //核心实施例4示出的B
            double angle = ellipticalArc.AxisAngle;                     //椭圆长轴与X轴的角度

            double F = B * B - (B * B + A * A) * Math.Pow(Math.Cos(angle), 2);    //圆曲线位置，把曲线定义成倾斜的椭圆后在X,Y坐标系中X的系数
            double G = B * B - (B * B + A * A) * Math.Pow(Math.Sin(angle), 2);
            double H = A * B * Math.Sin(2 * angle);
            double I = H * (Math.Pow(scaleX, 2) - Math.Pow(scaleY, 2));             //从几何变换公式中归纳出I,J
            double J = F * Math.Pow(scaleX, 2) + G * Math.Pow(scaleY, 2);

            // The same 0/0 guard applies here, so a circle scaled by equal-magnitude factors keeps
            // theta at 0 and only its length and direction change.
            double theta = (I == 0 && J == 0) ? 0 : Math.Atan(I / J) / 2;                      //标准CAD文档公式用了ArcTan2(I,J)函数即反正切函数，此函数取值范围为（-180到180度)而在数学中反正切是（-90到90度）

            double tmp_xA = (A * Math.Cos(theta) * Math.Cos(angle) - B * Math.Sin(theta) * Math.Sin(angle)) * scaleX;
            double tmp_yA = (A * Math.Cos(theta) * Math.Sin(angle) + B * Math.Sin(theta) * Math.Cos(angle)) * scaleY;
            double newA = Math.Sqrt(tmp_xA * tmp_xA + tmp_yA * tmp_yA);       //椭圆长轴经缩放后的结果

            double tmp_xB = (A * Math.Cos(theta + Math.PI / 2) * Math.Cos(angle) - B * Math.Sin(theta + Math.PI / 2) * Math.Sin(angle)) * scaleX;
            double tmp_yB = (A * Math.Cos(theta + Math.PI / 2) * Math.Sin(angle) + B * Math.Sin(theta + Math.PI / 2) * Math.Cos(angle)) * scaleY;
            double newB = Math.Sqrt(tmp_xB * tmp_xB + tmp_yB * tmp_yB);       //椭圆短轴经缩放后的结果

            ellipticalArc.CenterPoint.Scale(scaleX, scaleY, refPoint);
            ellipticalArc.RatioMinorMajor = (float)(newB / newA);

            float originAngle = (float)Math.Atan2(tmp_yA, tmp_xA) - ellipticalArc.AxisAngle;

            ellipticalArc.AxisAngle = (float)Math.Atan2(tmp_yA, tmp_xA);

            // The sign cases and the closing manipulator switch behave as in the overload above,
            // including the restore of the axis by originAngle when the magnitudes match.
            if (scaleX < 0 && scaleY < 0)
            {
                ellipticalArc.StartAngle = (float)(ellipticalArc.StartAngle - theta);
                ellipticalArc.SweepAngle = ellipticalArc.SweepAngle;
            }
            else if (scaleX < 0)
            {
                ellipticalArc.StartAngle = -(float)(ellipticalArc.StartAngle - theta);
                ellipticalArc.SweepAngle = -ellipticalArc.SweepAngle;
            }
            else if (scaleY < 0)
            {
                ellipticalArc.StartAngle = -(float)(ellipticalArc.StartAngle - theta);
                ellipticalArc.SweepAngle = -ellipticalArc.SweepAngle;
            }
            else
            {
                ellipticalArc.StartAngle = (float)(ellipticalArc.StartAngle - theta);
                ellipticalArc.SweepAngle = ellipticalArc.SweepAngle;
            }
            ellipticalArc.MajorLength = (float)newA;
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                ellipticalArc.Manipulator = ShapeFactory.GetManipulator(LorderiaManipulatorType.EllipticalArc);
            }
            else
            {
                ellipticalArc.AxisAngle -= originAngle;
                ellipticalArc.StartAngle += originAngle;
            }
            return;
        }


        //未定义transform,缩放时得到的新曲线为非标准圆弧
        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            List<LorderiaPoint> pointList = new List<LorderiaPoint>();
            float step = ellipticalArc.MajorLength * 0.001f;
            step = (step == 0) ? 0.001f : step;
            // The shape returned is the LorderiaPolyline that ShapeFactory creates here; the arc
            // passed in is not written to.
            LorderiaPolyline polyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);

            return polyline;
        }

        /// <summary>
        /// Solves x = cx + A·cos φ for φ, checks φ against the arc's range, then compares the arc's
        /// y at φ with the point's y. Both angles are tried because Acos only gives the upper half.
        /// Example: center (0, 0), A = B = 1, axis 0, point (0, 1): φ1 = acos(0) = π/2 and y1 =
        /// sin(π/2) = 1, so the y test holds.
        /// </summary>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)//椭圆弧点
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;                   //核心实施例4示出的A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;             //核心实施例4示出的B
            float r_cx = ellipticalArc.CenterPoint.X;                     //椭圆圆心坐标X值
            float r_cy = ellipticalArc.CenterPoint.Y;						//椭圆圆心坐标Y值
            float angle = ellipticalArc.AxisAngle;                     //椭圆长轴与X轴的角度
            float StartAngle = ellipticalArc.StartAngle;                	//椭圆弧的开始角度
            float SweepAngle = ellipticalArc.SweepAngle;                    //椭圆弧的扫掠角度

            // Acos returns a value in [0, π], and its negation φ3 covers [−π, 0]. A point farther
            // than A from the center along x makes both NaN, the y values become NaN, and NaN
            // never passes the y comparison, so such points return false.
            float φ1 = (float)Math.Acos((point.X - r_cx) / A);      //<椭圆上的点相对于椭圆长轴的角度
            float φ3 = -(float)Math.Acos((point.X - r_cx) / A);     //<椭圆上的点相对于椭圆长轴的角度

            // The angle tested is φ minus AxisAngle, checked against StartAngle and SweepAngle by
            // MathUtil.AngleInsideRange; only when that passes is the y value worth computing.
            if (MathUtil.AngleInsideRange((φ1 - angle), StartAngle, SweepAngle))   //角度在椭圆弧上
            {
                float r_y1 = r_cy + B * (float)Math.Sin(φ1);   //y1= ry +B*sin(φ1)     //椭圆上的点经变换后的Y轴坐标，椭圆变换公式示意图中有推导过程
                // The Y value has to lie within 1e-3 of the point's, as a circle's points do.
                if (Math.Abs(r_y1 - point.Y) <= 1e-3)                                    //满足这两个式子意味着椭圆点P位于椭圆上
                {
                    return true;
                }
            }
            // Second root of the same equation, on the lower half; it is only reached when the
            // upper-half candidate fails either test.
            if (MathUtil.AngleInsideRange((φ3 - angle), StartAngle, SweepAngle))   //角度在椭圆弧上
            {
                float r_y3 = ellipticalArc.CenterPoint.Y + B * (float)Math.Sin(φ3);   //y3= ry +B*sin(φ3)     //椭圆上的点经变换后的Y轴坐标，椭圆变换公式示意图中有推导过程
                if (Math.Abs(r_y3 - point.Y) <= 1e-3)                                    //满足这两个式子意味着椭圆点P位于椭圆上
                {
                    return true;
                }
            }
            // Neither root lies on the arc within 1e-3 in y.
            return false;
        }

        /// <summary>
        /// Gives the same Nondeterministic answer for every arc and point; the shape is neither
        /// cast nor read.
        /// </summary>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Checks where the arc meets each of the rectangle's four edge lines, and accepts the
        /// first meeting point that lies on the arc and within that edge's span. Vertical edges are
        /// solved with Acos on x, horizontal edges with Asin on y. The test is inclusive at the
        /// corners through ValueOnOrInsideRange.
        /// </summary>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;                   //核心实施例4示出的A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;             //核心实施例4示出的B
            float r_cx = ellipticalArc.CenterPoint.X;                     //椭圆圆心坐标X值
            float r_cy = ellipticalArc.CenterPoint.Y;						//椭圆圆心坐标Y值
            float angle = ellipticalArc.AxisAngle;                     //椭圆长轴与X轴的角度
            float StartAngle = ellipticalArc.StartAngle;                	//椭圆弧的开始角度
            float SweepAngle = ellipticalArc.SweepAngle;                    //椭圆弧的扫掠角度

            float l_x = rect.LowerLeftPoint.X;						//矩形左边界的X值
            float l_y = rect.LowerLeftPoint.Y;						//矩形下边界的Y值
            float r_x = rect.UpperRightPoint.X;						//矩形右边界的X值
            float r_y = rect.UpperRightPoint.Y;						//矩形上边界的Y值

            // Left edge: the two roots of x = cx + A·cos φ at x = l_x. Example: a unit circle at
            // the origin with l_x = −0.5 gives φ1 = acos(−0.5) ≈ 2.094, and the arc's y there is
            // sin(2.094) ≈ 0.866, which is then tested against [l_y, r_y].
            float φ1 = (float)Math.Acos((l_x - r_cx) / A);          //椭圆上的点相对于椭圆长轴的角度
            float φ3 = -(float)Math.Acos((l_x - r_cx) / A);         //椭圆上的点相对于椭圆长轴的角度

            if (MathUtil.AngleInsideRange((φ1 - angle), StartAngle, SweepAngle))		//角度在椭圆弧上
            {
                float r_y1 = r_cy + B * (float)Math.Sin(φ1);			//y1= ry +B*sin(φ1)		//椭圆上的点经变换后的Y轴坐标，椭圆变换公式示意图中有推导过程
                if (MathUtil.ValueOnOrInsideRange(r_y1, l_y, r_y))					//满足这两个式子意味着椭圆点P位于矩形中
                {
                    return true;
                }
            }
            if (MathUtil.AngleInsideRange((φ3 - angle), StartAngle, SweepAngle))		//角度在椭圆弧上
            {
                float r_y3 = (r_cy + B * (float)Math.Sin(φ3));			//y1= ry +B*sin(φ3)		//椭圆上的点经变换后的Y轴坐标，椭圆变换公式示意图中有推导过程
                if (MathUtil.ValueOnOrInsideRange(r_y3, l_y, r_y))					//满足这两个式子意味着椭圆点P位于矩形中
                {
                    return true;
                }
            }

            // Right edge: the same two roots at x = r_x, reusing φ1 and φ3.
            φ1 = (float)Math.Acos((r_x - r_cx) / A);    //φ1=arcos((rx-cx)/A)   //椭圆上的点相对于椭圆长轴的角度
            φ3 = -(float)Math.Acos((r_x - r_cx) / A);   //φ1=-arcos((rx-cx)/A)  //椭圆上的点相对于椭圆长轴的角度

            if (MathUtil.AngleInsideRange((φ1 - angle), StartAngle, SweepAngle))	//角度在椭圆弧上
            {
                float r_y1 = r_cy + B * (float)Math.Sin(φ1);		//y1= ry +B*sin(φ1)		//椭圆上的点经变换后的Y轴坐标，椭圆变换公式示意图中有推导过程
                if (MathUtil.ValueOnOrInsideRange(r_y1, l_y, r_y))				//满足这两个式子意味着椭圆点P位于矩形中
                {
                    return true;
                }
            }
            if (MathUtil.AngleInsideRange((φ3 - angle), StartAngle, SweepAngle))	//角度在椭圆弧上
            {
                float r_y3 = r_cy + B * (float)Math.Sin(φ3);		//y1= ry +B*sin(φ3)		//椭圆上的点经变换后的Y轴坐标，椭圆变换公式示意图中有推导过程
                if (MathUtil.ValueOnOrInsideRange(r_y3, l_y, r_y))				//满足这两个式子意味着椭圆点P位于矩形中
                {
                    return true;
                }
            }

            // Bottom edge: Asin gives φ1 in [−π/2, π/2], and π minus it gives the other angle with
            // the same sine, in [π/2, 3π/2]. If |l_y − cy| exceeds B, both are NaN.
            φ1 = (float)Math.Asin((l_y - r_cy) / B);                //与椭圆圆心的角度
            φ3 = (float)(Math.PI - Math.Asin((l_y - r_cy) / B));    //与椭圆圆心的角度
            if (MathUtil.AngleInsideRange((φ1 - angle), StartAngle, SweepAngle))	//角度在椭圆弧上
            {
                float r_x2 = r_cx + A * (float)Math.Cos(φ1);		//x2= rx +A*cos(φ1)		//椭圆上的点经变换后的X轴坐标，椭圆变换公式示意图中有推导过程
                if (MathUtil.ValueOnOrInsideRange(r_x2, l_x, r_x))					//满足这两个式子意味着椭圆点P位于矩形中
                {
                    return true;
                }
            }
            if (MathUtil.AngleInsideRange((φ3 - angle), StartAngle, SweepAngle))	//角度在椭圆弧上
            {
                float r_x3 = r_cx + A * (float)Math.Cos(φ3);		//x2= rx +A*cos(φ3)		//椭圆上的点经变换后的X轴坐标，椭圆变换公式示意图中有推导过程
                if (MathUtil.ValueOnOrInsideRange(r_x3, l_x, r_x))					//满足这两个式子意味着椭圆点P位于矩形中
                {
                    return true;
                }
            }

            // Top edge: the same pair of roots for y = r_y, each checked against the arc's range
            // and then against [l_x, r_x].
            φ1 = (float)Math.Asin((r_y - r_cy) / B);
            φ3 = (float)(Math.PI - Math.Asin((r_y - r_cy) / B));
            if (MathUtil.AngleInsideRange((φ1 - angle), StartAngle, SweepAngle))	//角度在椭圆弧上
            {
                float r_x2 = r_cx + A * (float)Math.Cos(φ1);		//x2= rx +A*cos(φ1)		//椭圆上的点经变换后的X轴坐标，椭圆变换公式示意图中有推导过程
                if (MathUtil.ValueOnOrInsideRange(r_x2, l_x, r_x))					//满足这两个式子意味着椭圆点P位于矩形中
                {
                    return true;
                }
            }
            if (MathUtil.AngleInsideRange((φ3 - angle), StartAngle, SweepAngle))	//角度在椭圆弧上
            {
                float r_x3 = r_cx + A * (float)Math.Cos(φ3);		//x2= rx +A*cos(φ3)		//椭圆上的点经变换后的X轴坐标，椭圆变换公式示意图中有推导过程
                if (MathUtil.ValueOnOrInsideRange(r_x3, l_x, r_x))					//满足这两个式子意味着椭圆点P位于矩形中
                {
                    return true;
                }
            }

            // No edge line meets the arc within the rectangle, so an arc lying wholly inside also
            // returns false here; CrossesOrInsideRectangle covers that case by also asking
            // InsideRectangle.
            return false;
        }

        /// <summary>
        /// Fills a new rectangle through the shape's own Boundary method and requires both corners
        /// of that box to lie within rect, edges included. An arc whose box touches rect's border
        /// still counts as inside.
        /// </summary>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            LorderiaRectangle shapeBoundary = new LorderiaRectangle();
            ellipticalArc.Boundary(shapeBoundary);
            return (shapeBoundary.LowerLeftPoint.X >= rect.LowerLeftPoint.X) &&
                (shapeBoundary.LowerLeftPoint.X <= rect.UpperRightPoint.X) &&
                (shapeBoundary.LowerLeftPoint.Y >= rect.LowerLeftPoint.Y) &&
                (shapeBoundary.LowerLeftPoint.Y <= rect.UpperRightPoint.Y) &&
                (shapeBoundary.UpperRightPoint.X >= rect.LowerLeftPoint.X) &&
                (shapeBoundary.UpperRightPoint.X <= rect.UpperRightPoint.X) &&
                (shapeBoundary.UpperRightPoint.Y >= rect.LowerLeftPoint.Y) &&
                (shapeBoundary.UpperRightPoint.Y <= rect.UpperRightPoint.Y);
        }

        /// <summary>
        /// InsideRectangle is asked first, and CrossesRectangle only runs when it returns false,
        /// because || short-circuits.
        /// </summary>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            return (ellipticalArc.InsideRectangle(rect) || ellipticalArc.CrossesRectangle(rect));
        }

        /// <summary>
        /// Works on a circle of radius MajorLength around the center; RatioMinorMajor is not read.
        /// If the direction from center to point falls within the arc's angular range, which starts
        /// at StartAngle + AxisAngle, the answer is the radial gap; otherwise it is the distance to
        /// the nearer end point.
        /// </summary>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float angle = ellipticalArc.CenterPoint.DirectionAngleTo(point);
            float shortestDistance;
            if (MathUtil.AngleInsideRange(angle, (ellipticalArc.StartAngle + ellipticalArc.AxisAngle), ellipticalArc.SweepAngle))
            {
                // Example: center (0, 0), MajorLength 2, point (3, 0) inside the range gives |3 −
                // 2| = 1; a point at the center gives 2.
                shortestDistance = Math.Abs(ellipticalArc.CenterPoint.DistanceTo(point) - ellipticalArc.MajorLength);
            }
            else
            {
                float dist1 = point.DistanceTo((float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.AxisAngle)),
                    (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.AxisAngle)));
                float dist2 = point.DistanceTo(
                    (float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle)),
                    (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle)));
                // On equal distances dist1 is returned, which has the same value as dist2.
                shortestDistance = dist1 > dist2 ? dist2 : dist1;
            }
            return shortestDistance;
        }

        /// <summary>
        /// Uses the same circle and range test as ShortestDistanceFromPoint, but returns the
        /// location rather than the distance.
        /// </summary>
        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            LorderiaPoint closestPoint = new LorderiaPoint();
            float angle1 = ellipticalArc.StartAngle + ellipticalArc.AxisAngle;
            float angle2 = ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle;
            float angle = ellipticalArc.CenterPoint.DirectionAngleTo(point);
            // The range test accepts a negative sweep, where angle2 < angle1, and a direction
            // that differs by a full turn.
            if (MathUtil.AngleInsideRange(angle, angle1, ellipticalArc.SweepAngle))
            {
                // The point at radius MajorLength in the direction of the query point, which is
                // where the radial distance above is measured.
                closestPoint.Copy((float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(angle)),
                    (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(angle)));
            }
            else
            {
                LorderiaPoint startPoint = new LorderiaPoint((float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.AxisAngle)),
                    (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.AxisAngle)));
                LorderiaPoint endPoint = new LorderiaPoint(
                    (float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle)),
                    (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle)));
                float dist1 = point.DistanceTo(startPoint);
                float dist2 = point.DistanceTo(endPoint);
                // Strict less-than means equal distances pick the end point at StartAngle +
                // AxisAngle + SweepAngle.
                if (dist1 < dist2)
                {
                    closestPoint = startPoint.Clone();
                }
                else
                {
                    closestPoint = endPoint.Clone();
                }
            }
            return closestPoint;
        }


        /// <summary>
        /// x(t) = cx + A·cos t·cos α − B·sin t·sin α, with α the axis angle. The result starts as
        /// the smaller x of the two end points at t = StartAngle and t = StartAngle + SweepAngle,
        /// then drops to any axis extreme that lies within the sweep. The incoming value of
        /// minimumX is ignored.
        /// </summary>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;                //核心实施例4示出的A//设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴为B
            double tmp_x0 = ellipticalArc.CenterPoint.X + A * Math.Cos(ellipticalArc.StartAngle) *
                Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(ellipticalArc.StartAngle) * Math.Sin(ellipticalArc.AxisAngle);//计算椭圆最左边X值1
            double tmp_xE = ellipticalArc.CenterPoint.X + A * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle);//计算椭圆最左边X值2
            minimumX = (float)Math.Min(tmp_x0, tmp_xE);//最终椭圆最左边X值
            // Setting dx/dt = −A·sin t·cos α − B·cos t·sin α to zero gives tan t = −B·sin α /
            // (A·cos α), and atan2 picks one solution. Example: α = 0, A = 2, B = 1, start 0,
            // sweep π: the end points give x = 2 and x = −2, and t = atan2(0, 2) = 0 gives x = 2,
            // so the minimum stays −2.
            double tempAngle = Math.Atan2(-B * Math.Sin(ellipticalArc.AxisAngle), A * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMinX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                minimumX = Math.Min(minimumX, tempMinX);
            }
            // The second candidate is derived from the first by adding the constant and taking the
            // remainder by 2π. Atan2 never returns less than −π and the constant exceeds π, so the
            // sum is positive and C#'s % leaves it in [0, 2π).
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMinX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                minimumX = Math.Min(minimumX, tempMinX);
            }
            // Returns true in every case; the value is delivered through the ref argument.
            return true;
        }

        /// <summary>
        /// y(t) = cy + A·cos t·sin α + B·sin t·cos α. The result starts from the lower end point
        /// and then takes any y extreme within the sweep.
        /// </summary>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;                //核心实施例4示出的A                     //设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴为B

            double tmp_y0 = ellipticalArc.CenterPoint.Y + A * Math.Cos(ellipticalArc.StartAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(ellipticalArc.StartAngle) * Math.Cos(ellipticalArc.AxisAngle);//计算椭圆角度为StartAngle时Y值
            double tmp_yE = ellipticalArc.CenterPoint.Y + A * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle);//计算椭圆角度为EndAngle时Y值
            minimumY = (float)Math.Min(tmp_y0, tmp_yE);//最终椭圆最低Y值

            // Setting dy/dt = −A·sin t·sin α + B·cos t·cos α to zero gives tan t = B·cos α /
            // (A·sin α). Example: α = 0 gives t = atan2(B, 0) = π/2, where y = cy + B.
            double tempAngle = Math.Atan2(B * Math.Cos(ellipticalArc.AxisAngle), A * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMinY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                minimumY = Math.Min(minimumY, tempMinY);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMinY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                minimumY = Math.Min(minimumY, tempMinY);
            }
            return true;
        }

        /// <summary>
        /// Uses the same end points and the same two x-extreme candidates as BoundaryMinimumX,
        /// keeping the larger value at each step.
        /// </summary>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;          //核心实施例4示出的A //设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴为B

            double tmp_x0 = ellipticalArc.CenterPoint.X + A * Math.Cos(ellipticalArc.StartAngle) *
                Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(ellipticalArc.StartAngle) * Math.Sin(ellipticalArc.AxisAngle);
            double tmp_xE = ellipticalArc.CenterPoint.X + A * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle);
            maximumX = (float)(Math.Max(tmp_x0, tmp_xE));//椭圆最右边X值
            // Same derivative root as for the minimum; whether a candidate is a maximum or a
            // minimum does not matter, since Math.Max keeps only what raises the result.
            double tempAngle = Math.Atan2(-B * Math.Sin(ellipticalArc.AxisAngle), A * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                maximumX = Math.Max(maximumX, tempMaxX);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                maximumX = Math.Max(maximumX, tempMaxX);
            }
            return true;
        }

        /// <summary>
        /// Uses the same end points and y-extreme candidates as BoundaryMinimumY, with Math.Max in
        /// place of Math.Min.
        /// </summary>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;             //核心实施例4示出的A//设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴

            double tmp_y0 = ellipticalArc.CenterPoint.Y + A * Math.Cos(ellipticalArc.StartAngle) *
                Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(ellipticalArc.StartAngle) * Math.Cos(ellipticalArc.AxisAngle);//计算椭圆角度为StartAngle时Y值
            double tmp_yE = ellipticalArc.CenterPoint.Y + A * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle);//计算椭圆角度为EndAngle时Y值

            maximumY = (float)(Math.Max(tmp_y0, tmp_yE));//椭圆最高Y值
            // Example: α = 0, A = 2, B = 1, start 0, sweep π: the end points give y = 0, and the
            // candidate t = π/2 gives y = 1, which becomes the maximum if AngleInsideRange accepts
            // π/2 for this sweep.
            double tempAngle = Math.Atan2(B * Math.Cos(ellipticalArc.AxisAngle), A * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                maximumY = Math.Max(maximumY, tempMaxY);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                maximumY = Math.Max(maximumY, tempMaxY);
            }
            return true;
        }

        /// <summary>
        /// Combines BoundaryMinimumX and BoundaryMinimumY into one pass and writes both coordinates
        /// into the point passed in.
        /// </summary>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;      //核心实施例4示出的A //设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴为B

            double tmp_x0 = ellipticalArc.CenterPoint.X + A * Math.Cos(ellipticalArc.StartAngle) *
                Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(ellipticalArc.StartAngle) * Math.Sin(ellipticalArc.AxisAngle);//计算椭圆角度为StartAngle时X值
            double tmp_xE = ellipticalArc.CenterPoint.X + A * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle)
                * Math.Sin(ellipticalArc.AxisAngle);//计算椭圆角度为EndAngle时X值
            double tmp_y0 = ellipticalArc.CenterPoint.Y + A * Math.Cos(ellipticalArc.StartAngle) * Math.Sin(ellipticalArc.AxisAngle) + B *
                Math.Sin(ellipticalArc.StartAngle) * Math.Cos(ellipticalArc.AxisAngle);//计算椭圆角度为StartAngle时Y值
            double tmp_yE = ellipticalArc.CenterPoint.Y + A * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Cos(ellipticalArc.AxisAngle);//计算椭圆角度为EndAngle时Y值
            lowerLeftCorner.X = (float)Math.Min(tmp_x0, tmp_xE);//最终椭圆最左边X值
            lowerLeftCorner.Y = (float)Math.Min(tmp_y0, tmp_yE);//最终椭圆最低Y值

            // The y candidates are handled before the x candidates; each pair only changes its own
            // coordinate, so swapping the two blocks would not change the corner.
            double tempAngle = Math.Atan2(B * Math.Cos(ellipticalArc.AxisAngle), A * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMinY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) *
                    Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, tempMinY);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMinY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) *
                    Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, tempMinY);
            }

            tempAngle = Math.Atan2(-B * Math.Sin(ellipticalArc.AxisAngle), A * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMinX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) *
                    Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, tempMinX);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMinX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) *
                    Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, tempMinX);
            }
            return true;
        }

        /// <summary>
        /// Mirror of BoundaryLowerLeftCorner: the same end points and extreme candidates, kept with
        /// Math.Max and written into the point passed in.
        /// </summary>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;                //核心实施例4示出的A//设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴为B

            double tmp_x0 = ellipticalArc.CenterPoint.X + A * Math.Cos(ellipticalArc.StartAngle) *
                Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(ellipticalArc.StartAngle) * Math.Sin(ellipticalArc.AxisAngle);//计算椭圆角度为StartAngle时X值
            double tmp_xE = ellipticalArc.CenterPoint.X + A * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Sin(ellipticalArc.AxisAngle);//计算椭圆角度为EndAngle时X值
            double tmp_y0 = ellipticalArc.CenterPoint.Y + A * Math.Cos(ellipticalArc.StartAngle) * Math.Sin(ellipticalArc.AxisAngle) + B *
                Math.Sin(ellipticalArc.StartAngle) * Math.Cos(ellipticalArc.AxisAngle);//计算椭圆角度为StartAngle时Y值
            double tmp_yE = ellipticalArc.CenterPoint.Y + A * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                Math.Cos(ellipticalArc.AxisAngle);//计算椭圆角度为EndAngle时Y值
            upperRightCorner.X = (float)(Math.Max(tmp_x0, tmp_xE));//椭圆最右边X值
            upperRightCorner.Y = (float)(Math.Max(tmp_y0, tmp_yE));//椭圆最高Y值

            double tempAngle = Math.Atan2(B * Math.Cos(ellipticalArc.AxisAngle), A * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) *
                    Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                upperRightCorner.Y = Math.Max(upperRightCorner.Y, tempMaxY);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) +
                    B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                upperRightCorner.Y = Math.Max(upperRightCorner.Y, tempMaxY);
            }

            tempAngle = Math.Atan2(-B * Math.Sin(ellipticalArc.AxisAngle), A * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) *
                    Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                upperRightCorner.X = Math.Max(upperRightCorner.X, tempMaxX);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) -
                    B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                upperRightCorner.X = Math.Max(upperRightCorner.X, tempMaxX);
            }

            return true;
        }

        /// <summary>
        /// Fills both corners of shapeBoundary in place. Each extreme candidate can lower the
        /// minimum or raise the maximum of its coordinate.
        /// </summary>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;                //核心实施例4示出的A//设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴为B
            // The end points here use the angle StartAngle + AxisAngle directly. For a circle,
            // where B equals A, this matches the rotated form used below, since cos s·cos α − sin
            // s·sin α = cos(s + α) and cos s·sin α + sin s·cos α = sin(s + α).
            double x = ellipticalArc.CenterPoint.X + A * Math.Cos((ellipticalArc.StartAngle + ellipticalArc.AxisAngle));
            double x1 = ellipticalArc.CenterPoint.X + A * Math.Cos((ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle));
            double y = ellipticalArc.CenterPoint.Y + B * Math.Sin((ellipticalArc.StartAngle + ellipticalArc.AxisAngle));
            double y1 = ellipticalArc.CenterPoint.Y + B * Math.Sin((ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle));
            shapeBoundary.LowerLeftPoint.X = (float)Math.Min(x, x1);
            shapeBoundary.LowerLeftPoint.Y = (float)Math.Min(y, y1);
            shapeBoundary.UpperRightPoint.X = (float)Math.Max(x, x1);
            shapeBoundary.UpperRightPoint.Y = (float)Math.Max(y, y1);

            
            // A candidate that passes the range test is applied to both corners, because a single
            // call has to find the lowest and the highest y at once.
            double tempAngle = Math.Atan2(B * Math.Cos(ellipticalArc.AxisAngle), A * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, tempMaxY);
                shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, tempMaxY);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, tempMaxY);
                shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, tempMaxY);
            }

            // The same update for x, using the root of dx/dt = 0 and the derived second candidate.
            tempAngle = Math.Atan2(-B * Math.Sin(ellipticalArc.AxisAngle), A * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, tempMaxX);
                shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, tempMaxX);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, tempMaxX);
                shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, tempMaxX);
            }

            return true;
        }

        /// <summary>
        /// Takes the spread between the smallest and largest x over the end points and any x
        /// extremes in the sweep; the y side is not computed.
        /// </summary>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;                //核心实施例4示出的A//设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴为B
            double startX = ellipticalArc.CenterPoint.X + A * Math.Cos((ellipticalArc.StartAngle + ellipticalArc.AxisAngle));
            double endX = ellipticalArc.CenterPoint.X + A * Math.Cos((ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle));
            float minX = (float)Math.Min(startX, endX);
            float maxX = (float)Math.Max(startX, endX);
            double tempAngle = Math.Atan2(-B * Math.Sin(ellipticalArc.AxisAngle), A * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                minX = Math.Min(minX, tempMaxX);
                maxX = Math.Max(maxX, tempMaxX);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxX = (float)(ellipticalArc.CenterPoint.X + A * Math.Cos(tempAngle) * Math.Cos(ellipticalArc.AxisAngle) - B * Math.Sin(tempAngle) * Math.Sin(ellipticalArc.AxisAngle));
                minX = Math.Min(minX, tempMaxX);
                maxX = Math.Max(maxX, tempMaxX);
            }

            // maxX never falls below minX here, so the width is never negative; a zero sweep with
            // no extreme in range gives 0.
            width = (maxX - minX);
            return true;
        }

        /// <summary>
        /// The y counterpart of BoundaryWidth: the end points in the unrotated form, widened by the
        /// y-extreme candidates within the sweep.
        /// </summary>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float A = ellipticalArc.MajorLength;              //核心实施例4示出的A  //设长轴为A
            float B = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor; //核心实施例4示出的B//短轴为B
            double startY = ellipticalArc.CenterPoint.Y + B * Math.Sin((ellipticalArc.StartAngle + ellipticalArc.AxisAngle));
            double endY = ellipticalArc.CenterPoint.Y + B * Math.Sin((ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle));
            float minY = (float)Math.Min(startY, endY);
            float maxY = (float)Math.Max(startY, endY);

            double tempAngle = Math.Atan2(B * Math.Cos(ellipticalArc.AxisAngle), A * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                minY = Math.Min(minY, tempMaxY);
                maxY = Math.Max(maxY, tempMaxY);
            }
            tempAngle = ((tempAngle + 9.42477796076938) % (2 * Math.PI));
            if (MathUtil.AngleInsideRange((float)tempAngle, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float tempMaxY = (float)(ellipticalArc.CenterPoint.Y + A * Math.Cos(tempAngle) * Math.Sin(ellipticalArc.AxisAngle) + B * Math.Sin(tempAngle) * Math.Cos(ellipticalArc.AxisAngle));
                minY = Math.Min(minY, tempMaxY);
                maxY = Math.Max(maxY, tempMaxY);
            }

            // The result is maxY − minY, never negative, and it is returned through the ref
            // argument while the method itself returns true.
            height = (maxY - minY);
            return true;
        }
    }
}
