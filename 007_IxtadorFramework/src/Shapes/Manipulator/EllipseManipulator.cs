/*
 * Carries out geometry for elliptical arcs on behalf of the shape framework: moving, rotating,
 * scaling and affine transforms, point tests, distance and closest-point queries, rectangle tests
 * and bounding-box extents. Most methods cast the incoming shape to IxtadorEllipticalArc and read
 * its center, MajorLength, RatioMinorMajor, AxisAngle, StartAngle and SweepAngle, always deriving
 * the minor length as major length times ratio. Point queries first move the query into the
 * ellipse's own frame (subtract the center, rotate by minus AxisAngle) so they can use the
 * standard form x²/a² + y²/b² = 1, and map any resulting point back afterwards. The distance and
 * closest-point routines build a quartic whose real roots are candidate x positions, solving it
 * with MathUtil.FindRoot or with the private Bairstow solver. The bounding routines evaluate the
 * arc's two end points plus the parametric angles where x or y reaches an extremum, keeping an
 * extremum only when it lies within the arc's angular range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ixtador.Framework.Geometries.Point;
using Ixtador.Framework.Geometries.Rect;
using Ixtador.Framework.Geometries.Length;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes.Base;
using Ixtador.Framework.Algorithms;

namespace Ixtador.Framework.Shapes.Manipulator
{
	/// <summary>
	/// Declares no fields, so one instance can serve any number of shapes; everything each method
	/// needs comes from the shape it is given.
	/// </summary>
	[Serializable]
	public sealed class EllipseManipulator : IShapeManipulator
	{
		//------------------------------------------------------------------------------
		#region Local function to initialize for bairstow.
		private int SolveBairstow(int degree, double r, double s,
			double[] p, double[] q, 
			List<double> value)		
		{
			// Bairstow's method: it repeatedly divides p (coefficients from the highest power
			// down, p[0] leading) by x² - r·x - s into q, and adjusts r and s until the two
			// remainder terms fall below eps. It then appends the real roots of that quadratic
			// factor to value and solves the quotient left in q. It returns -1 with nothing
			// appended once 400 passes are reached, and 1 otherwise. The degree must be at least
			// 3, because q[degree - 3] is read.
			const double eps = 0.000000100;
			// Both residuals start above eps, so the outer loop runs at least once.
			double deltaR = eps + 1;
			double deltaS = eps + 1;
			int l = 0;
			double zzz,zz,tu,u,tsu,v;
			// The inner loop breaks after a single step, so count counts Bairstow steps across all
			// outer passes.
			int count = 0;
			while (Math.Abs(deltaR) >= eps || Math.Abs(deltaS) >= eps)
			{
				// Iteration...
				while (true)
				{
					// The test is made before the step, so at most 399 correction steps are
					// performed before giving up.
					if (++count >= 400) // iteration number exceeds 400.
						return -1;

					// Synthetic division by x² - r·x - s: q[0..degree-2] becomes the quotient, and
					// q[degree-1], q[degree] are the remainder terms, both zero when the factor
					// divides p exactly.
					q[0] = p[0];
					q[1] = p[1] + r * q[0];

					// Each quotient term depends on the two before it, so the loop has to run in
					// ascending order.
					for (l = 2; l < degree + 1; l++)
						q[l] = p[l] + r * q[l - 1] + s * q[l - 2];
					// zz, zzz and u are built from the tail of the quotient by the same recurrence
					// and act as the partial-derivative entries of the 2×2 system for the
					// corrections.
					zz = q[degree - 3];
					zzz = q[degree - 2] + r * zz;
					u = q[degree - 1] + r * zzz + s * zz; 
					// The remainder terms are both the convergence measure tested by the outer
					// loop and the right-hand side of the correction.
					deltaR = q[degree];
					deltaS = q[degree - 1];

					//
					// Jacobi 공식에 의해서.... 다음 약수를 구한다.
					v  = u * zz - zzz * zzz;	
					// Cramer's rule with determinant v gives the corrections tu/v and tsu/v for r
					// and s.
					tu = deltaS * zzz - deltaR * zz;
					tsu = deltaR * zzz - deltaS * u;
					r +=tu/v;
					s +=tsu/v;

					// Leaving here lets the outer while re-test the new remainders against eps.
					break;
					//
				}
			}

			// real root 인지, image root 인지를 판정을 한다.
			double whereisRoot = r * r + 4.0000 * s;

			// x² - r·x - s = 0 has discriminant r² + 4s. A negative value means a complex pair,
			// which is not recorded. Example: r = 3, s = -2 gives x² - 3x + 2, discriminant 1, and
			// roots (3+1)/2 = 2 and (3-1)/2 = 1.
			if (whereisRoot >= 0)
			{
				whereisRoot = Math.Sqrt(whereisRoot);
				value.Add((r + whereisRoot) / 2.0000);
				value.Add((r - whereisRoot) / 2.0000);
			}

			// 2차 방정식에 해당하면
			degree -= 2;
			// After the factor is removed, q holds the quotient of degree - 2. Above 2 it is
			// solved again by recursion, with q serving as both input and output and the current r
			// and s as the starting guess. At exactly 2 the quadratic formula is used, and below
			// that the single linear root -q[1]/q[0].
			if (degree > 2)
			{
				//
				// 다항식에 계수들을 가지고, 대수방정식이 일정차수 이상 남아 있으면,
				// 또다시 뉴톤방법을 적용(recursive)하여, inverse problem을 풀어 낸다.
				// 주의)
				// 근들을 찾아 낼 때마다, 계수들의 값이 변경되니까, 주의를 해야 한다.
				// q[] 벡터가 지금의 인풋인 p[] 벡터가 되는 것이다. - 좀 헷갈림
				SolveBairstow(degree, r, s, q, q, value);
			}
			else if (degree == 2)
			{
				//
				whereisRoot = q[1] * q[1] - 4.0000 * q[0] * q[2];
				// A negative discriminant in the remaining quadratic adds no roots.
				if (whereisRoot >= 0)
				{
					whereisRoot = Math.Sqrt(whereisRoot);
					// These are the roots of q[0]x² + q[1]x + q[2]. Example: q = {1, -5, 6} gives
					// discriminant 1 and roots 3 and 2.
					value.Add((-1.0000 * q[1] + whereisRoot) / (2.0000 * q[0]));
					value.Add((-1.0000 * q[1] - whereisRoot) / (2.0000 * q[0]));
				}
				//
			}
			else
				value.Add((-1.0000 * q[1]) / q[0]);

			//
			return 1;
		}
		#endregion

		//------------------------------------------------------------------------------
		// 타원의 한 점과 roof point 사이의 거리를 구한다.
		private static float ComputeWithPointShortestDistance(IxtadorEllipticalArc etArc, IxtadorPoint p)
		{
			// p must already be in the ellipse frame. Putting k·p into b²x² + a²y² = a²b² gives
			// (b²px² + a²py²)k² - a²b² = 0, whose real roots ±k mark where the line through the
			// center and p meets the whole ellipse, with no arc-range check. Example: a = 2, b =
			// 1, p = (4, 0) gives 16k² - 4 = 0, so k = ±0.5, the points (2, 0) and (-2, 0), the
			// distances 2 and 6, and a result of 2.
			float[] d = new float[2];
			float majorLength;
			float minorLength;

			majorLength = etArc.MajorLength;
			// The minor semi-axis is derived from the ratio and is not stored on the shape.
			minorLength = (etArc.RatioMinorMajor) * (majorLength);

			// a is the k² coefficient; the k term is always zero, which b records, and c is the
			// constant term.
			float a = (minorLength) * (minorLength) * (p.X) * (p.X) +
				(majorLength) * (majorLength) * (p.Y) * (p.Y);
			float b = 0;
			float c = -((majorLength) * (majorLength) * (minorLength) * (minorLength));
			float[] f = new float[3];
			f[0] = (float)a;
			f[1] = (float)b;
			f[2] = (float)c;

			// At the center the line through p is undefined, so the minor length is returned
			// directly. When a and b are both zero (zero axis lengths), float.MaxValue is returned
			// so the caller's smaller-value comparison ignores it.
			if (p.X == 0.0000f && p.Y == 0.0000f)
				return etArc.RatioMinorMajor * etArc.MajorLength;
			else if (a != 0.0000 || b != 0.0000)
			{
				// 방정식을 풀어, 타원 위의 점들을 구한다.
				//
				ComplexNumber[] g = MathUtil.FindRoot(f);
				int r = 0;
				for (int z = 0; z < g.Length; z++)
				{
					// Only roots with an imaginary part of exactly zero count as real.
					if (g[z].ImaginaryNumber == 0.0000)
					{
						IxtadorPoint rValue = new IxtadorPoint();
						// Each real root scales p, which is already relative to the center: root * p.
						rValue.X = (float)(g[z].RealNumber) * (p.X);
						rValue.Y = (float)(g[z].RealNumber) * (p.Y);
						// r counts the stored distances, so d[0..r-1] are valid.
						d[r] = rValue.DistanceTo(p);
						r++;
					}
				}

				// 구한 점들 중에서 가장 거리가 짧은 점을 구한다.
				float me = d[0];
				// The smaller of the two distances is kept. If no real root was found, d[0] keeps
				// its default 0, and 0 is returned.
				if (r == 2 && d[r - 1] < me)
					me = d[r - 1];
				return me;
				//
			}
			else
				return float.MaxValue;
		}

		//------------------------------------------------------------------------------
		// 타원과 직각사각형의 교차 여부를 판정한다.
		private static bool MyfuncCheckEtShapeCrossRect1(float majorLength, float minorLength,
			IxtadorPoint centerPoint, float startAngle, float sweepAngle, 
			IxtadorPoint p1, IxtadorPoint p2)
		{
			// 이 루틴은 p1, p2 를 타원의 기울어진 정도를 반영하여 x-축으로 움직여서,
			// 이 문제를 standard-form으로 곧 x-축, y-축으로 정렬시켜서 그 문제를 2차 방정식
			// 으로 구축하여 해를 구한 다음에, 
			// 이점들이 실제 선내부에 존재하는가를 판단하면 된다.
			//
			bool rValue = false;
			// Tests whether the segment p1→p2 meets the arc of an axis-aligned ellipse at
			// centerPoint; the caller has already rotated the points so the axis lies along x.
			// With P(t) = p1 + t·(p2 - p1), putting P(t) into b²(x-cx)² + a²(y-cy)² = a²b² gives
			// A·t² + B·t + C = 0. Each real root in [0, 1] is a point on the segment, and it
			// counts only if its eccentric angle lies in the arc's range.
			double a,b,c;
			double ax,by;
			double[] l = new double[3];
			a = 0.0000;
			b = 0.0000;
			c = 0.0000;

			// ax and by are the segment's direction components.
			ax = p2.X - p1.X;
			by = p2.Y - p1.Y;
			// cX1 and cX2 are p1's x and y offsets from the center.
			double cX1 = p1.X - centerPoint.X;
			double cX2 = p1.Y - centerPoint.Y;

			// Worked example with a = 2, b = 1, center at the origin, p1 = (-3, 0) and p2 = (3,
			// 0): ax = 6, by = 0, cX1 = -3, so A = 36, B = -36, C = 9 - 4 = 5. Then t = 1/6 and
			// 5/6, which are the points (-2, 0) and (2, 0).
			a = minorLength * minorLength * ax * ax + majorLength * majorLength * by * by;
			b = minorLength * minorLength * 2.0000 * ax * cX1 + majorLength * majorLength
				* 2.0000 * by * cX2;
			c = minorLength * minorLength * cX1 * cX1 + majorLength * majorLength * cX2 *
				cX2 - majorLength * majorLength * minorLength * minorLength;

			// Coefficients are stored from the highest power down and rounded to float precision
			// before being solved.
			l[0] = (float)a;
			l[1] = (float)b;
			l[2] = (float)c;

			// A and B both zero means a zero-length segment with no t dependence, and no crossing
			// is reported.
			if (a != 0.0000 || b != 0.0000)
			{
				//
				// 방정식을 풀어서 0 ~ 1사이에 경계치 내에서의 해가 존재하는 가를 판정하고
				// 존재하면, 그것은 Point P(t) = (bP1 - aP2) * t + aP2 인 t가 0 ~ 1사이에 존재해 야 한다.
				// 그때 t가 경계치 내에 존재할 때, 즉(0, 1) 내에서 판정을 하려면, 실해인가를 판정하고,
				// 마지막으로 그 Range내에 있는가를 판정한다.
				//
				ComplexNumber[] h = MathUtil.FindRoot(l);
				for (int z = 0; z < h.Length; z++)
				{
					if (h[z].ImaginaryNumber == 0.0000)
					{
						float x1 = (float)h[z].RealNumber;
						// The closed interval lets a segment end point lying on the ellipse count
						// as a crossing.
						if (x1 >= 0.0000 && x1 <= 1.0000)
						{
							// 즉 실해라는 뜻이다.
							// 좌표이동 역으로...
							double cosAngle = (x1 * ax + cX1) / majorLength;
							double sinAngle = (x1 * by + cX2) / minorLength;
							float angle = (float)Math.Atan2(sinAngle, cosAngle);

							//
							// 즉 angle가 startAngle와 sweepAngle사이에 존재하는 가를 판정한다.
							// startAngle + sweepAngle은....큰범위를 뜻함.
							// 당연히 판정은 Argument값으로 판정을 해야 한다.
							bool isbetween = MathUtil.AngleOnOrInsideRange(angle, startAngle, sweepAngle);
							// Once set, the flag stays true; later roots are still examined but
							// cannot clear it.
							if (isbetween == true)
							{
								// 하나만 Boundary내부에서 찾아지면, 교차여부는 true 이다.
								rValue = true;
							}
						}
					}
				}
				//
			}
			return rValue;
		}

		//---------------------------------------------------------------------------
		// ManipulatorType property 구현
		public IxtadorManipulatorType ManipulatorType
		{
			// A fixed tag for ellipse manipulators; Transform also passes it to
			// EllipseUtil.CreateCircularArc.
			get { return IxtadorManipulatorType.Ellipse; }
		}

		//---------------------------------------------------------------------------
		// abstract method Clone 구현
		public IxtadorShape Clone(IxtadorShape shape)
		{
			// The result is always a newly created elliptical arc. What it takes from shape is
			// decided by the factory-made shape's Copy, because shape itself is not cast here.
			IxtadorShape clone = ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
			clone.Copy(shape);
			return clone;
		}

		//---------------------------------------------------------------------------
		// abstract method Move 구현
		public void Move(IxtadorShape shape, float dx, float dy)
		{
			// The cast throws InvalidCastException for any other shape type. Only the center
			// moves, because every other parameter is relative to it, so the whole arc translates
			// rigidly.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			etShape.CenterPoint.Move(dx, dy);
		}

		//---------------------------------------------------------------------------
		// abstract method Rotate 구현
		public void Rotate(IxtadorShape shape, float angle)
		{
			// The center is rotated with the point's single-argument Rotate. AxisAngle grows by
			// the same angle so the orientation follows. StartAngle and SweepAngle are measured
			// from the axis and so need no change.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			etShape.CenterPoint.Rotate(angle);
			etShape.AxisAngle = etShape.AxisAngle + angle;
		}

		//---------------------------------------------------------------------------
		// abstract method Rotate 구현
		public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
		{
			// Same as the single-argument Rotate, except that the center is rotated about
			// refPoint.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			etShape.CenterPoint.Rotate(angle, refPoint);
			etShape.AxisAngle = etShape.AxisAngle + angle;
		}

		//---------------------------------------------------------------------------
		// abstract method Scale 구현
		public void Scale(IxtadorShape shape, float scaleFactor)
		{
			// Uniform scaling is the two-factor case with equal factors.
			Scale(shape, scaleFactor, scaleFactor);
		}

		//---------------------------------------------------------------------------
		// abstract method Scale 구현
		public void Scale(IxtadorShape shape, float scaleX, float scaleY)
		{
			// Non-uniform scaling of a tilted ellipse gives another ellipse whose axes usually
			// point in new directions. The code looks for a parameter shift θ such that the scaled
			// images of the points at eccentric angles θ and θ + π/2 are perpendicular. Those
			// images become the new axes: the first sets MajorLength and AxisAngle, and the second
			// sets the ratio. Example: a = 2, b = 1, axis 0 and scale (1, 3) give θ = 0, major 2,
			// minor 3, ratio 1.5, so the ratio can exceed 1.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			double majorLength = etShape.MajorLength;
			double minorLength = majorLength * etShape.RatioMinorMajor;
			double axisAngle = etShape.AxisAngle;

			//	변형된 축정보를 통해, 변형 후의 타원의 축장과 각도를 얻어낸다.
			//	이를 위한 수학적 수단은 다음과 같다.

			//	변형 전의 타원방정식 
			//	x^2/a^2 + y^2/b^2 = 1, 
			//	a = majorLength, b = minorLength
			//	이 타원을 원점을 중심으로, theta 만큼 회전하면,
			//	다음과 같은 방정식을 얻을 수 있다. 이는 x',y'이 아닌 x,y가 (x',y')로 치환되는 것이 낫다.
			//	((cos(theta)^2*x'^2 + 2cos(theta)sin(theta)x'y'+cos(theta)^2*y'^2) / (a^2) + (sin(theta)^2*x'^2-2cos(theta)sin(theta)x'y'+cos(theta)^2*y'^2) /(b^2) = 1
			//	이를 약간 변형하면 다음 식을 얻는다.
			//	(cos(theta)^2/(a^2) + sin(theta)^2/(b^2))x'^2 + 2sin(theta)cos(theta)*((1/a^2)-(1/b^2))*x'y' + 
			//	(sin(theta)^2/(a^2)+cos(theta)^2/(b^2))y'^2) = 1
			//	이럴 때, 적당한 회전각 theta/2를 구하여 같은 그룹의 식으로 묶고 Scale에 의해 변형시키면, 새로운 방정식을 얻을 수 있다.
			double newe, newf, newt;
			// newe, newf and newt combine with the squared scale factors so that tan(2θ) = newu /
			// tanvalue.
			newe = (minorLength) * (minorLength) - ((minorLength) * (minorLength) + (majorLength) * (majorLength)) * Math.Pow(Math.Cos(axisAngle), 2.0000);
			newf = (minorLength) * (minorLength) - ((minorLength) * (minorLength) + (majorLength) * (majorLength)) * Math.Pow(Math.Sin(axisAngle), 2.0000);
			newt = (majorLength) * (minorLength) * Math.Sin(2.0000 * axisAngle);

			double newu;
			double tanvalue;
			newu = newt * (Math.Pow((double)scaleX, 2.0000) - Math.Pow((double)scaleY, 2.0000));
			tanvalue = newe * Math.Pow((double)scaleX, 2.0000) + newf * Math.Pow((double)scaleY, 2.0000);
			// Both terms zero (for example a circle scaled uniformly) would make Atan(0/0) NaN, so
			// θ is set to 0. If only tanvalue is zero, the quotient is ±infinity, Atan gives ±π/2,
			// and θ = ±π/4.
			double newModifiedTheta = (newu == 0.0000 && tanvalue == 0.0000) ? 0.0000 : Math.Atan(newu / tanvalue) / (2.0000);
			//
			double AxisAngleArgument1 = (majorLength * Math.Cos(newModifiedTheta) * Math.Cos(axisAngle) - (minorLength * Math.Sin(newModifiedTheta) * Math.Sin(axisAngle))) * scaleX;
			double AxisAngleArgument2 = (majorLength * Math.Cos(newModifiedTheta) * Math.Sin(axisAngle) + (minorLength * Math.Sin(newModifiedTheta) * Math.Cos(axisAngle))) * scaleY;
			double AxisLength = Math.Sqrt(AxisAngleArgument1 * AxisAngleArgument1 + AxisAngleArgument2 * AxisAngleArgument2);
			// The same construction at θ + π/2 gives the conjugate axis, whose length becomes the
			// new minor length.
			double MinorAxisAngleArgument1 = (majorLength * Math.Cos(newModifiedTheta + (Math.PI / 2.0000)) * Math.Cos(axisAngle) -
				(minorLength * Math.Sin(newModifiedTheta + (Math.PI / 2.0000)) * Math.Sin(axisAngle))) * scaleX;
			double MinorAxisAngleArgument2 = (majorLength * Math.Cos(newModifiedTheta + (Math.PI / 2.0000)) * Math.Sin(axisAngle) +
				(minorLength * Math.Sin(newModifiedTheta + (Math.PI / 2.0000)) * Math.Cos(axisAngle))) * scaleY;
			double MinorAxisLength = Math.Sqrt(MinorAxisAngleArgument1 * MinorAxisAngleArgument1 + MinorAxisAngleArgument2 *
				MinorAxisAngleArgument2);

			// The center is scaled with the point's own two-factor Scale. The axis lengths and
			// directions are computed independently of the center.
			etShape.CenterPoint.Scale(scaleX, scaleY);
			// All new values come from locals computed from the old state, so the order of these
			// assignments does not matter.
			etShape.RatioMinorMajor = (float)(MinorAxisLength / AxisLength);
			// StartAngle is moved by newModifiedTheta because it is measured from the new axis, and
			// SweepAngle is left as it was.
			etShape.StartAngle = (float)(etShape.StartAngle - newModifiedTheta);
			// Atan2 puts the new AxisAngle in the range -π to π.
			etShape.AxisAngle = (float)(Math.Atan2(AxisAngleArgument2, AxisAngleArgument1));
			etShape.MajorLength = (float)(AxisLength);
		}

		//---------------------------------------------------------------------------
		// abstract method Scale 구현
		public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
		{
			// Uses the same axis computation as the two-factor Scale. Scaling about another point
			// changes only where the center goes, not the axis lengths or orientation, so only the
			// center call differs.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			double majorLength = etShape.MajorLength;
			double minorLength = majorLength * etShape.RatioMinorMajor;
			double axisAngle = etShape.AxisAngle;

			//	변형된 축정보를 통해, 변형 후의 타원의 축장과 각도를 얻어낸다.
			//	이를 위한 수학적 수단은 다음과 같다.

			//	변형 전의 타원방정식 
			//	x^2/a^2 + y^2/b^2 = 1, 
			//	a = majorLength, b = minorLength
			//	이 타원을 원점을 중심으로, theta 만큼 회전하면,
			//	다음과 같은 방정식을 얻을 수 있다. 이는 x',y'이 아닌 x,y가 (x',y')로 치환되는 것이 낫다.
			//	((cos(theta)^2*x'^2 + 2cos(theta)sin(theta)x'y'+cos(theta)^2*y'^2) / (a^2) + (sin(theta)^2*x'^2-2cos(theta)sin(theta)x'y'+cos(theta)^2*y'^2) /(b^2) = 1
			//	이를 약간 변형하면 다음 식을 얻는다.
			//	(cos(theta)^2/(a^2) + sin(theta)^2/(b^2))x'^2 + 2sin(theta)cos(theta)*((1/a^2)-(1/b^2))*x'y' + 
			//	(sin(theta)^2/(a^2)+cos(theta)^2/(b^2))y'^2) = 1
			//	이럴 때, 적당한 회전각 theta/2를 구하여 같은 그룹의 식으로 묶고 Scale에 의해 변형시키면, 새로운 방정식을 얻을 수 있다.
			double newe, newf, newt;
			newe = (minorLength) * (minorLength) - ((minorLength) * (minorLength) + (majorLength) * (majorLength)) * Math.Pow(Math.Cos(axisAngle), 2.0000);
			newf = (minorLength) * (minorLength) - ((minorLength) * (minorLength) + (majorLength) * (majorLength)) * Math.Pow(Math.Sin(axisAngle), 2.0000);
			newt = (majorLength) * (minorLength) * Math.Sin(2.0000 * axisAngle);

			double newu;
			double tanvalue;
			newu = newt * (Math.Pow((double)scaleX, 2.0000) - Math.Pow((double)scaleY, 2.0000));
			tanvalue = newe * Math.Pow((double)scaleX, 2.0000) + newf * Math.Pow((double)scaleY, 2.0000);
			double newModifiedTheta = (newu == 0.0000 && tanvalue == 0.0000) ? 0.0000 : Math.Atan(newu / tanvalue) / (2.0000);
			//
			double AxisAngleArgument1 = (majorLength * Math.Cos(newModifiedTheta) * Math.Cos(axisAngle) - (minorLength * Math.Sin(newModifiedTheta) * Math.Sin(axisAngle))) * scaleX;
			double AxisAngleArgument2 = (majorLength * Math.Cos(newModifiedTheta) * Math.Sin(axisAngle) + (minorLength * Math.Sin(newModifiedTheta) * Math.Cos(axisAngle))) * scaleY;
			double AxisLength = Math.Sqrt(AxisAngleArgument1 * AxisAngleArgument1 + AxisAngleArgument2 * AxisAngleArgument2);
			double MinorAxisAngleArgument1 = (majorLength * Math.Cos(newModifiedTheta + (Math.PI / 2.0000)) * Math.Cos(axisAngle) -
				(minorLength * Math.Sin(newModifiedTheta + (Math.PI / 2.0000)) * Math.Sin(axisAngle))) * scaleX;
			double MinorAxisAngleArgument2 = (majorLength * Math.Cos(newModifiedTheta + (Math.PI / 2.0000)) * Math.Sin(axisAngle) +
				(minorLength * Math.Sin(newModifiedTheta + (Math.PI / 2.0000)) * Math.Cos(axisAngle))) * scaleY;
			double MinorAxisLength = Math.Sqrt(MinorAxisAngleArgument1 * MinorAxisAngleArgument1 + MinorAxisAngleArgument2 *
				MinorAxisAngleArgument2);

			etShape.CenterPoint.Scale(scaleX, scaleY, refPoint);
			etShape.RatioMinorMajor = (float)(MinorAxisLength / AxisLength);
			// StartAngle is shifted by θ exactly as in the other overload.
			etShape.StartAngle = (float)(etShape.StartAngle - newModifiedTheta);
			etShape.AxisAngle = (float)(Math.Atan2(AxisAngleArgument2, AxisAngleArgument1));
			etShape.MajorLength = (float)(AxisLength);
		}

		//---------------------------------------------------------------------------
		// abstract method Transform 구현
		public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
		{
			// A general affine map cannot be applied to the ellipse parameters directly. The arc
			// is exploded into a polyline, its vertices are mapped, and an arc is fitted back; if
			// no fit is possible, a polyline is returned. The method returns a new shape rather
			// than updating the one passed in.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			List<IxtadorPoint> points = new List<IxtadorPoint>();

			// 원형, 타원형 아크도 정밀하게 변형하기 위해, 다각선으로 변형 후 다시 피팅 시킴
			float percent = etShape.MajorLength * 0.001f;
			// A zero major length would give a zero tolerance, so 0.001 is used instead.
			percent = (percent == 0) ? 0.001f : percent;
			// 일단 뻥튀기하고.
			ShapeExplodeResult explResult = ShapeExploder.ExplodeShapes(etShape, ExplodeOption.DotsAndPolylines, false, percent);
			// Every result is cast to a polyline, and points ends up holding the vertex list of
			// the last one. With no results, points stays an empty list and an empty polyline is
			// returned.
			for (int ind = 0; ind < explResult.ResultShapes.Count; ind++)
			{
				IxtadorPolyline p = (IxtadorPolyline)explResult.ResultShapes[ind];
				points = p.Vertices;
			}

			// 다각선의 점들을 변형하고,
			for (int ind = 0; ind < points.Count; ind++)
				points[ind].Transform(a, b, c, d, xShift, yShift);


			// 원호 피팅시키기.
			bool isCCW = (etShape.SweepAngle > 0) ? true : false;
			// Fewer than six vertices are not passed to the fit and come back as a polyline.
			if (points.Count >= 6)
			{
				// The sign of SweepAngle sets the direction the fit is asked for; a sweep of zero
				// counts as clockwise.
				IxtadorEllipticalArc result = EllipseUtil.CreateCircularArc(points, isCCW, this.ManipulatorType);
				if (result != null)
				{
					// The fitted arc is given the ellipse manipulator from the factory so later
					// calls on it are routed here.
					result.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
					return result;
				}
				else
				{
					// The fallback polyline takes the transformed vertex list itself.
					IxtadorPolyline p1 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
					p1.Vertices = points;

					return (IxtadorShape)p1;
				}
			}
			else
			{
				IxtadorPolyline p2 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
				p2.Vertices = points;

				return (IxtadorShape)p2;
			}
		}

		//---------------------------------------------------------------------------
		// abstract method IsPointOnTheShape 구현
		public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
		{
			// In the ellipse frame, angle = acos(x/a) is the eccentric angle in [0, π], and
			// |x·tan(angle)|·ratio = b·sin(angle) is the |y| the ellipse has at that x. The point
			// is on the shape when its |y| matches within 0.001 and its angle lies in the arc.
			// Example: a = 2, ratio 0.5 and point (1, 0.866) give acos(0.5) = π/3 and an expected
			// |y| of 1.732 × 0.5 = 0.866, which matches.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;

			IxtadorPoint newPoint = new IxtadorPoint();
			newPoint.Copy(point);
			newPoint.Move(-etShape.CenterPoint.X, -etShape.CenterPoint.Y);
			newPoint.Rotate(-etShape.AxisAngle);

			// For |x| > a, Math.Acos returns NaN. Every following comparison is then false and the
			// method returns false.
			double angle = Math.Acos((double)(newPoint.X / etShape.MajorLength));
			float tanvalue = (float)Math.Abs(newPoint.X * Math.Tan(angle));
			float comparevalue = (float)Math.Abs(newPoint.Y);

			// Near π/2, tan grows without bound, so the expected |y| is set directly to the minor
			// length.
			if (Math.Abs(angle - (Math.PI / 2.0000)) < 0.001)
			{
				tanvalue = etShape.MajorLength;
				tanvalue = tanvalue * etShape.RatioMinorMajor;
			}
			else if (Math.Abs(angle - Math.PI) < 0.001 || Math.Abs(angle) < 0.001)
			{
				// Near 0 or π, the edge is nearly vertical, so |x| is compared with the major
				// length instead of comparing y values.
				tanvalue = etShape.MajorLength;
				comparevalue = (float)Math.Abs(newPoint.X);
			}
			else
				tanvalue = tanvalue * etShape.RatioMinorMajor;

			// The tolerance is an absolute 0.001 in shape units.
			if (Math.Abs(tanvalue - comparevalue) < 0.001)
			{
				// Acos only covers the upper half, so points below the axis are mapped to 2π -
				// angle, giving a full [0, 2π) eccentric angle.
				if (Math.Atan2((double)newPoint.Y, (double)newPoint.X) < 0)
					angle = (2.0000 * Math.PI) - angle;

				float startAngle = etShape.StartAngle;
				// A negative start is moved into [0, 2π) so it can be compared directly with
				// angle.
				startAngle = (startAngle < 0.00f) ? (float)((2.0000 * Math.PI) + startAngle) : startAngle;
				// The first test covers a positive sweep, the second a negative sweep, and
				// MathUtil.AngleOnOrInsideRange is also consulted with the unnormalised
				// StartAngle.
				if (((angle >= startAngle) && (angle <= startAngle + etShape.SweepAngle))
					|| ((angle <= startAngle) && (angle >= startAngle + etShape.SweepAngle))
					|| MathUtil.AngleOnOrInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
					return true;
			}
			return false;
		}

		//---------------------------------------------------------------------------
		// abstract method WhereThePointIs 구현
		public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
		{
			// Only a closed ellipse (|SweepAngle| of at least 2π) has an inside, so any other arc
			// returns Nondeterministic. The expected |y| is worked out as in IsPointOnTheShape and
			// compared with the point's |y|: a near match is OnTheShape, a smaller value is Inside
			// and anything else is Outside. Example: a = 2, ratio 0.5 and point (1, 0.3) give an
			// expected 0.866 and a result of Inside.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;

			if (Math.Abs(etShape.SweepAngle) >= 2 * (Math.PI))
			{
				IxtadorPoint newPoint = new IxtadorPoint();
				newPoint.Copy(point);
				newPoint.Move(-etShape.CenterPoint.X, -etShape.CenterPoint.Y);
				newPoint.Rotate(-etShape.AxisAngle);

				double angle = Math.Acos((double)(newPoint.X / etShape.MajorLength));
				float tanvalue = (float)Math.Abs(newPoint.X * Math.Tan(angle));
				float comparevalue = (float)Math.Abs(newPoint.Y);

				if (Math.Abs(angle - (Math.PI / 2.0000)) < 0.001)
				{
					tanvalue = etShape.MajorLength;
					tanvalue = tanvalue * etShape.RatioMinorMajor;
				}
				else if (Math.Abs(angle - Math.PI) < 0.001 || Math.Abs(angle) < 0.001)
				{
					tanvalue = etShape.MajorLength;
					comparevalue = (float)Math.Abs(newPoint.X);
				}
				else
					tanvalue = tanvalue * etShape.RatioMinorMajor;

				// For |x| > a the expected value is NaN, so both comparisons are false and the
				// result is Outside.
				if (Math.Abs(tanvalue - comparevalue) < 0.001)
					return PointLocation.OnTheShape;
				else if (comparevalue < tanvalue)
					return PointLocation.Inside;
				else
					return PointLocation.Outside;
			}
			else
				return PointLocation.Nondeterministic;
		}

		//---------------------------------------------------------------------------
		// abstract method CrossesRectangle 구현
		public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			// The four rectangle corners are rotated about the center by minus AxisAngle, which
			// lines the ellipse up with the axes in their frame. Each edge is then tested with
			// MyfuncCheckEtShapeCrossRect1. The method returns true at the first edge that meets
			// the arc, so a rectangle that encloses the arc without touching it gives false.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			bool rValue = false;

			float majorLength = etShape.MajorLength;
			float minorLength = (etShape.MajorLength) * (etShape.RatioMinorMajor);
			// probePoint refers to the shape's own center and is used only as the pivot; only the
			// new corner points are rotated.
			IxtadorPoint probePoint = etShape.CenterPoint;
			float angle = etShape.AxisAngle;
			float startAngle = etShape.StartAngle;
			float sweepAngle = etShape.SweepAngle;
			float startDblX = rect.LowerLeftPoint.X;
			float startDblY = rect.LowerLeftPoint.Y;
			float endDblX = rect.UpperRightPoint.X;
			float endDblY = rect.UpperRightPoint.Y;

			// The corners are lower-left, upper-left, upper-right and lower-right, so the four
			// edge tests walk a closed loop back to s.
			IxtadorPoint s = new IxtadorPoint(startDblX, startDblY);
			IxtadorPoint se = new IxtadorPoint(startDblX, endDblY);
			IxtadorPoint es = new IxtadorPoint(endDblX, endDblY);
			IxtadorPoint ee = new IxtadorPoint(endDblX, startDblY);
			s.Rotate(-angle, probePoint);
			se.Rotate(-angle, probePoint);
			es.Rotate(-angle, probePoint);
			ee.Rotate(-angle, probePoint);

			rValue = MyfuncCheckEtShapeCrossRect1(majorLength, minorLength, probePoint,
				startAngle, sweepAngle, s, se);

			if (rValue)
				return rValue;

			rValue = MyfuncCheckEtShapeCrossRect1(majorLength, minorLength, probePoint,
				startAngle, sweepAngle, se, es);

			if (rValue)
				return rValue;

			rValue = MyfuncCheckEtShapeCrossRect1(majorLength, minorLength, probePoint,
				startAngle, sweepAngle, es, ee);

			if (rValue)
				return rValue;

			rValue = MyfuncCheckEtShapeCrossRect1(majorLength, minorLength, probePoint,
				startAngle, sweepAngle, ee, s);

			if (rValue)
				return rValue;

			return false;
		}

		//---------------------------------------------------------------------------
		// 타원이 주어진 직각사각형 안에 포함되어 있는 지를 판단한다.
		public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			// Compares the arc's axis-aligned bounding box, filled by etShape.Boundary, with rect.
			// Both box corners must lie inside rect, with edges included. Example: a box from
			// (1,1) to (3,2) inside a rect from (0,0) to (4,4) gives true.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			IxtadorRectangle etShapeRect = new IxtadorRectangle();
			// 타원의 외곽선을 구한 다음,
			etShape.Boundary(etShapeRect);
			// 그 타원의 외곽선, 곧 직각다각형 이 전달된 rect 영역안에 존재할 때만 발생한다.
			bool rvalue = (etShapeRect.LowerLeftPoint.X >= rect.LowerLeftPoint.X) && (etShapeRect.LowerLeftPoint.X <= rect.UpperRightPoint.X 
				&& etShapeRect.LowerLeftPoint.Y >= rect.LowerLeftPoint.Y && etShapeRect.LowerLeftPoint.Y <= rect.UpperRightPoint.Y
				&& etShapeRect.UpperRightPoint.X >= rect.LowerLeftPoint.X && etShapeRect.UpperRightPoint.X <= rect.UpperRightPoint.X
				&& etShapeRect.UpperRightPoint.Y >= rect.LowerLeftPoint.Y && etShapeRect.UpperRightPoint.Y <= rect.UpperRightPoint.Y);
			return rvalue;
		}

		//---------------------------------------------------------------------------
		// abstract method CrossesOrInsideRectangle 구현
		public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			// The calls go through the shape's own methods, and || skips the edge test whenever
			// the bounding box already fits inside.
			return (etShape.InsideRectangle(rect) || etShape.CrossesRectangle(rect));
		}

		//---------------------------------------------------------------------------
		// abstract method ShortestDistanceFromPoint 구현
		public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
		{
			// In the ellipse frame, a non-circular ellipse takes the smallest of these: the two
			// arc end points, the foot points of normals through the query that lie within the
			// arc, and the full-ellipse distance from ComputeWithPointShortestDistance. A ratio of
			// exactly 1 uses circle rules instead, working in world coordinates.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			IxtadorPoint modifiedPoint = new IxtadorPoint();
			modifiedPoint.Copy(point);
			modifiedPoint.Move(-etShape.CenterPoint.X, -etShape.CenterPoint.Y);
			modifiedPoint.Rotate(-etShape.AxisAngle);

			// These are a² and b².
			double majorSquare = etShape.MajorLength * etShape.MajorLength;
			double minorSquare = majorSquare * etShape.RatioMinorMajor * etShape.RatioMinorMajor;

			// 4차 방정식의 계수
			double w = (majorSquare - minorSquare) * (majorSquare - minorSquare);
			double v = -2.00 * majorSquare * modifiedPoint.X * (majorSquare - minorSquare);
			double u = majorSquare * (majorSquare * modifiedPoint.X * modifiedPoint.X + minorSquare * modifiedPoint.Y * modifiedPoint.Y -
				(majorSquare - minorSquare) * (majorSquare - minorSquare));
			double t = 2.00 * majorSquare * majorSquare * modifiedPoint.X * (majorSquare - minorSquare);
			double x = -majorSquare * majorSquare * majorSquare * modifiedPoint.X * modifiedPoint.X;

			// 상점 4개를 담을 수 있는 배열을 만들어 놓는다.
			float[] root = new float[4];
			// A quartic has at most four real roots, which the array is sized to hold.
			int realrootCount = 0;
			double dist = double.MaxValue;

			// With a² = b², the coefficients w, v and t all vanish, so the circle case is handled
			// separately below.
			if (etShape.RatioMinorMajor != 1.0f)
			{
				float[] f = { (float)w, (float)v, (float)u, (float)t, (float)x };
				ComplexNumber[] roots = null;
				// When t, u and v are all zero, no solve is made and there are no root candidates.
				if (t != 0.00 || u != 0.00 || v != 0.00)
				{
					roots = MathUtil.FindRoot(f);
					for (int j = 0; j < roots.Length; j++)
					{
						// Only roots with an imaginary part of exactly zero are kept.
						if (roots[j].ImaginaryNumber == 0.00)
						{
							root[realrootCount] = (float)roots[j].RealNumber;
							realrootCount++;
						}
					}
				}

				double dist1 = 0.00;
				// 호의 양 끝점과 modifiedPoint 사이의 거리 중 작은 값을 구한다.
				double CenRectX = etShape.MajorLength * Math.Cos(etShape.StartAngle);
				double CenRectY = etShape.MajorLength * etShape.RatioMinorMajor * Math.Sin(etShape.StartAngle);
				double CenRect1X = etShape.MajorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle);
				double CenRect1Y = etShape.MajorLength * etShape.RatioMinorMajor * Math.Sin(etShape.StartAngle + etShape.SweepAngle);
				dist = Math.Sqrt((CenRectX - modifiedPoint.X) * (CenRectX - modifiedPoint.X) +
					(CenRectY - modifiedPoint.Y) * (CenRectY - modifiedPoint.Y));
				dist1 = Math.Sqrt((CenRect1X - modifiedPoint.X) * (CenRect1X - modifiedPoint.X) +
					(CenRect1Y - modifiedPoint.Y) * (CenRect1Y - modifiedPoint.Y));
				if (dist > dist1)
					dist = dist1;

				// 타원 상점 중에서 point에서 가장 가까운 것을 찾아냄.
				for (int j = 0; j < realrootCount; j++)
				{
					// This is the y on the ellipse for the root x. Abs absorbs a slightly negative
					// value from rounding near x = ±a, and both +y and -y are tried.
					double rootY = etShape.MajorLength * etShape.RatioMinorMajor * Math.Sqrt(Math.Abs(1.00 - root[j] * root[j] / majorSquare));
					// The normal at (x, y) points along (x/a², y/b²), so its angle is atan2(y·a²,
					// x·b²). It is compared with the direction from the candidate to the query,
					// which may be the same or opposite (±π) depending on which side the query
					// lies, within 0.01 rad.
					double ellipticalLineAngle = Math.Atan2(rootY * majorSquare, root[j] * minorSquare);
					double straightLineAngle = Math.Atan2(modifiedPoint.Y - rootY, modifiedPoint.X - root[j]);
					if (MathUtil.DoubleEq(ellipticalLineAngle, straightLineAngle, 0.01f) ||
						MathUtil.DoubleEq(ellipticalLineAngle + Math.PI, straightLineAngle, 0.01f) ||
						MathUtil.DoubleEq(ellipticalLineAngle - Math.PI, straightLineAngle, 0.01f))
					{
						dist1 = modifiedPoint.DistanceTo(root[j], (float)rootY);
						// A candidate is kept only if it is nearer and its eccentric angle,
						// atan2(y/ratio, x), lies within the arc.
						if (dist1 < dist && MathUtil.AngleOnOrInsideRange((float)Math.Atan2(rootY / etShape.RatioMinorMajor, root[j]), etShape.StartAngle, etShape.SweepAngle))
							dist = dist1;
					}

					// The mirrored point below the axis is checked the same way.
					rootY = -rootY;
					ellipticalLineAngle = Math.Atan2(rootY * majorSquare, root[j] * minorSquare);
					straightLineAngle = Math.Atan2(modifiedPoint.Y - rootY, modifiedPoint.X - root[j]);
					if (MathUtil.DoubleEq(ellipticalLineAngle, straightLineAngle, 0.01f) ||
						MathUtil.DoubleEq(ellipticalLineAngle + Math.PI, straightLineAngle, 0.01f) ||
						MathUtil.DoubleEq(ellipticalLineAngle - Math.PI, straightLineAngle, 0.01f))
					{
						dist1 = modifiedPoint.DistanceTo(root[j], (float)rootY);
						if (dist1 < dist && MathUtil.AngleOnOrInsideRange((float)Math.Atan2(rootY / etShape.RatioMinorMajor, root[j]), etShape.StartAngle, etShape.SweepAngle))
							dist = dist1;
					}
				}

				// Boundary 값을 비교함.
				float etShapeBoundaryShortestDistanceFromPoint =
					ComputeWithPointShortestDistance(etShape, modifiedPoint);
				// This full-ellipse distance ignores the arc's range and wins whenever it is
				// smaller than the best arc candidate.
				if (etShapeBoundaryShortestDistanceFromPoint < dist)
					return etShapeBoundaryShortestDistanceFromPoint;

				return (float)dist;
			}

			// For a full circle the distance is | |PC| - R |; for example, R = 5, center (0, 0)
			// and point (8, 0) give 3.
			if (Math.Abs(etShape.SweepAngle) >= 2.00 * Math.PI)
				return (float)Math.Abs((float)etShape.CenterPoint.DistanceTo(point) - etShape.MajorLength);
			else
			{
				// The query's direction relative to the axis is brought into [0, 2π). Example: a
				// direction of -π/2 with axis 0 gives -π/2, and adding 2π gives 3π/2.
				float ptAngle = etShape.CenterPoint.DirectionAngleTo(point) - etShape.AxisAngle;
				ptAngle = (float)(ptAngle % (2.00 * Math.PI));
				if (ptAngle < 0)
					ptAngle = (float)(2.00 * Math.PI + ptAngle);

				// A negative sweep swaps the bounds so startRange ≤ endRange. StartAngle is used
				// as stored, without being moved into [0, 2π).
				float startRange = etShape.StartAngle;
				float endRange = etShape.StartAngle + etShape.SweepAngle;
				if (startRange > endRange)
				{
					startRange = etShape.StartAngle + etShape.SweepAngle;
					endRange = etShape.StartAngle;
				}

				// Within the arc's range, the nearest circle point lies on the ray from the
				// center, so the radial difference is the distance.
				if ((ptAngle >= startRange) && (ptAngle <= endRange))
					return (float)Math.Abs((float)etShape.CenterPoint.DistanceTo(point) - etShape.MajorLength);
				else
				{
					// Outside the range, the nearest point is an end point. The ends are built in
					// the local frame, then rotated by AxisAngle and moved to the center, because
					// point here is still in world coordinates.
					IxtadorPoint arcStart = new IxtadorPoint((float)(etShape.MajorLength * Math.Cos(etShape.StartAngle)), (float)(etShape.MajorLength * Math.Sin(etShape.StartAngle)));
					IxtadorPoint arcEnd = new IxtadorPoint((float)(etShape.MajorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle)), (float)(etShape.MajorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle)));
					arcStart.Rotate(etShape.AxisAngle);
					arcStart.Move(etShape.CenterPoint.X, etShape.CenterPoint.Y);
					arcEnd.Rotate(etShape.AxisAngle);
					arcEnd.Move(etShape.CenterPoint.X, etShape.CenterPoint.Y);
					float arcDistance1, arcDistance2;
					float rValue;
					arcDistance1 = arcStart.DistanceTo(point);
					arcDistance2 = arcEnd.DistanceTo(point);
					rValue = (arcDistance1 > arcDistance2) ? arcDistance2 : arcDistance1;
					return rValue;
				}
			}
		}
		//---------------------------------------------------------------------------
		// abstract method ClosestPointTo 구현
		//두 개의 답이 존재한다.(一般解.)
		public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
		{
			// Uses the same quartic as ShortestDistanceFromPoint, solved in double precision with
			// SolveBairstow from r = s = 0. A root is accepted when the slope of the normal
			// matches the slope toward the query and the point lies within the arc. The nearest
			// candidate or arc end point is mapped back to world coordinates. If SolveBairstow
			// gives up, it adds no roots and the nearer end point is returned.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			IxtadorPoint modifiedPoint = new IxtadorPoint();
			IxtadorPoint intersectionpoint = new IxtadorPoint();

			modifiedPoint.Copy(point);
			modifiedPoint.Move(-etShape.CenterPoint.X, -etShape.CenterPoint.Y);
			modifiedPoint.Rotate(-etShape.AxisAngle);

			double majorSquare = etShape.MajorLength * etShape.MajorLength;
			double minorSquare = majorSquare * etShape.RatioMinorMajor * etShape.RatioMinorMajor;

			//*intersection point
			double w = (majorSquare - minorSquare) * (majorSquare - minorSquare);

			double v = -2.00 * majorSquare * modifiedPoint.X * (majorSquare - minorSquare);

			double u = majorSquare * (majorSquare * modifiedPoint.X * modifiedPoint.X + minorSquare * modifiedPoint.Y * modifiedPoint.Y -
				(majorSquare - minorSquare) * (majorSquare - minorSquare));

			double t = 2.00 * majorSquare * majorSquare * modifiedPoint.X * (majorSquare - minorSquare);

			double x = -majorSquare * majorSquare * majorSquare * modifiedPoint.X * modifiedPoint.X;

			List<double> root = new List<double>();
			// new function applying bairstow.*****************************/
			double[] d = { w, v, u, t, x };		// 4차 방정식의 계수...
			// e is the quotient buffer for the solver, the same length as the coefficient array.
			double[] e = new double[d.Length];	// 4차 방정식의 솔루장에 귀속될 클라스원...
			double aa = 0.00;
			double bb = 0.00;
			int num;
			num = 4;
			// At degree 4, one quadratic factor is found and the remaining quadratic is solved
			// directly, which gives up to four real roots.
			SolveBairstow(num, aa, bb, d, e, root);

			double distance;
			double distance1;
			// 구한 x값에 대한 y 값을 계산,
			// 주의!!!!!! 타원을 그린 후 modifiedPoint와의 최단거리를 구할 때 
			// modifiedPoint와 (x1,y1) (x2,y2)와의 직선의 방정식을 구하여 y = 으로 계산하면 계산
			// 과정에서 직선의 기울기가 0(90도인 수직선으로)이 되는 경우가 발생하면 최단거리가 
			// 계산되지 않음

			//******distance from arc to modifiedPoint*******/
			double CenRectX = etShape.MajorLength * Math.Cos(etShape.StartAngle);
			double CenRectY = etShape.MajorLength * etShape.RatioMinorMajor * Math.Sin(etShape.StartAngle);
			double CenRect1X = etShape.MajorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle);
			double CenRect1Y = etShape.MajorLength * etShape.RatioMinorMajor * Math.Sin(etShape.StartAngle +
				etShape.SweepAngle);
			distance = Math.Sqrt((CenRectX - modifiedPoint.X) * (CenRectX - modifiedPoint.X) +
				(CenRectY - modifiedPoint.Y) * (CenRectY - modifiedPoint.Y));

			distance1 = Math.Sqrt((CenRect1X - modifiedPoint.X) * (CenRect1X - modifiedPoint.X) +
				(CenRect1Y - modifiedPoint.Y) * (CenRect1Y - modifiedPoint.Y));
			// intersectionpoint stays in the ellipse frame until it is mapped back at the end. It
			// starts at the start end point and moves to the other end when that end is nearer.
			intersectionpoint.Copy((float)CenRectX, (float)CenRectY);
			if (distance > distance1)
			{
				distance = distance1;
				intersectionpoint.Copy((float)CenRect1X, (float)CenRect1Y);
			}

			// The query is saved because modifiedPoint is reused below to hold each candidate.
			float queryX = modifiedPoint.X;
			float queryY = modifiedPoint.Y;
			// 1st and 2nd intersection point in CC
			for (int j = 0; j < root.Count; j++)
			{
				// There is no Abs here: for |root| > a, Math.Sqrt returns NaN, so the slope test
				// fails and the root is skipped.
				CenRectY = etShape.MajorLength * etShape.RatioMinorMajor * Math.Sqrt(1.00 - root[j] * root[j] / majorSquare);
				// The normal's slope at (x, y) is (y/b²)/(x/a²), which equals y·a²/(x·b²).
				double dD1 = CenRectY * majorSquare / (root[j] * minorSquare);
				// Slopes are compared rather than angles; a root equal to queryX, or a zero root,
				// divides by zero. These slopes use the query point in the ellipse frame, like the
				// candidate.
				double dD2 = (queryY - CenRectY) / (queryX - root[j]);
				// The slope test accepts both directions along the normal line, with an absolute
				// tolerance of 0.01.
				if (Math.Abs(dD1 - dD2) < 0.01)
				{
					modifiedPoint.Copy((float)root[j], (float)CenRectY);
					// A candidate counts only if its eccentric angle, atan2(y/ratio, x), lies
					// within the arc.
					if (MathUtil.AngleOnOrInsideRange((float)Math.Atan2(CenRectY / etShape.RatioMinorMajor, root[j]), etShape.StartAngle, etShape.SweepAngle))
					{
						// The distance is measured from the saved query, not from the overwritten
						// modifiedPoint.
						distance1 = Math.Sqrt((queryX - root[j]) * (queryX - root[j]) +
							(queryY - CenRectY) * (queryY - CenRectY));
						if (distance1 < distance)
						{
							distance = distance1;
							intersectionpoint.Copy(modifiedPoint);
						}
					}
				}

				// 3nd and 4th intersection point
				CenRectY = -CenRectY;
				// The mirrored point below the axis is tested the same way.
				dD1 = CenRectY * majorSquare / (root[j] * minorSquare);
				dD2 = (queryY - CenRectY) / (queryX - root[j]);
				if (Math.Abs(dD1 - dD2) < 0.01)
				{
					modifiedPoint.Copy((float)root[j], (float)CenRectY);
					// 삼각함수값으로 각도를 환원한 후 그에 따른 좌표값을 얻음(Point(x, y)가 타원의
					// 호 극좌표를 가지는 지를 판정, 예: Point(x, y)이 ellipse의 center를 기준으로 0 ~ 90도
					// 사이에 존재하는 지를 판정, 만일 이들중에 만족하는 근이 존재하면 true를 return 한다.

					if (MathUtil.AngleOnOrInsideRange((float)Math.Atan2(CenRectY / etShape.RatioMinorMajor, root[j]), etShape.StartAngle, etShape.SweepAngle))
					{
						distance1 = Math.Sqrt((queryX - root[j]) * (queryX - root[j]) +
							(queryY - CenRectY) * (queryY - CenRectY));
						if (distance1 < distance)
						{
							distance = distance1;
							intersectionpoint.Copy(modifiedPoint);
						}
					}
				}
			}

			// The inverse of the earlier mapping: rotate by AxisAngle, then move by the center,
			// the reverse of move-then-rotate.
			intersectionpoint.Rotate(etShape.AxisAngle);
			intersectionpoint.Move(etShape.CenterPoint.X, etShape.CenterPoint.Y);

			return intersectionpoint;
		}

		//---------------------------------------------------------------------------
		// abstract method BoundaryMinimumX 구현
		public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
		{
			// A point at eccentric angle θ has x = cx + a·cosθ·cosφ - b·sinθ·sinφ, where φ is
			// AxisAngle. The smallest x is taken from the two end points and from the angles where
			// dx/dθ = 0. Always returns true.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle) * Math.Sin(etShape.AxisAngle);
			double secondX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle);

			minimumX = (float)Math.Min(firstX, secondX);

			// dx/dθ = 0 gives tanθ = -b·sinφ / (a·cosφ); the second solution is π away. Example: φ
			// = 0 gives θ = 0 and θ = π, which are x = cx ± a.
			double angle = Math.Atan2(-minorLength * Math.Sin(etShape.AxisAngle), majorLength * Math.Cos(etShape.AxisAngle));
			// An extreme counts only when the helper places it within the arc's range; the end
			// points are already included.
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				minimumX = Math.Min(minimumX, arcX);
			}
			// Adding 3π instead of π keeps the dividend positive, because atan2 ≥ -π, so the
			// result is θ + π in [0, 2π). Example: -π/2 becomes 5π/2 mod 2π = π/2.
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				minimumX = Math.Min(minimumX, arcX);
			}

			return true;
		}

		//---------------------------------------------------------------------------
		// abstract method BoundaryMinimumY 구현
		public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
		{
			// Here y = cy + a·cosθ·sinφ + b·sinθ·cosφ, and the smallest y is taken from the end
			// points and from the angles where dy/dθ = 0.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle) * Math.Cos(etShape.AxisAngle);
			double secondY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle);

			minimumY = (float)Math.Min(firstY, secondY);

			// dy/dθ = 0 gives tanθ = b·cosφ / (a·sinφ). Example: φ = 0 gives θ = π/2 and 3π/2,
			// which are y = cy ± b.
			double angle = Math.Atan2(minorLength * Math.Cos(etShape.AxisAngle), majorLength * Math.Sin(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				minimumY = Math.Min(minimumY, arcY);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				minimumY = Math.Min(minimumY, arcY);
			}

			return true;
		}
		//---------------------------------------------------------------------------
		// abstract method BoundaryMaximumX 구현
		public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
		{
			// Uses the same candidates as BoundaryMinimumX but keeps the largest x.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle) * Math.Sin(etShape.AxisAngle);
			double secondX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle);

			maximumX = (float)Math.Max(firstX, secondX);

			double angle = Math.Atan2(-minorLength * Math.Sin(etShape.AxisAngle), majorLength * Math.Cos(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				maximumX = Math.Max(maximumX, arcX);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				maximumX = Math.Max(maximumX, arcX);
			}

			return true;
		}

		//---------------------------------------------------------------------------
		// abstract method BoundaryMaximumY 구현
		public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
		{
			// Uses the same candidates as BoundaryMinimumY but keeps the largest y.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle) * Math.Cos(etShape.AxisAngle);
			double secondY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle);

			maximumY = (float)Math.Max(firstY, secondY);

			double angle = Math.Atan2(minorLength * Math.Cos(etShape.AxisAngle), majorLength * Math.Sin(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				maximumY = Math.Max(maximumY, arcY);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				maximumY = Math.Max(maximumY, arcY);
			}

			return true;
		}

		//---------------------------------------------------------------------------
		// abstract method BoundaryLowerLeftCorner 구현
		public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
		{
			// Writes into the caller's point: the smallest x and y among the end points and the x
			// and y extremes that lie within the arc.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle) * Math.Sin(etShape.AxisAngle);
			double secondX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle);
			double firstY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle) * Math.Cos(etShape.AxisAngle);
			double secondY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle);

			lowerLeftCorner.X = (float)Math.Min(firstX, secondX);
			lowerLeftCorner.Y = (float)Math.Min(firstY, secondY);

			double angle = Math.Atan2(minorLength * Math.Cos(etShape.AxisAngle), majorLength * Math.Sin(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, arcY);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, arcY);
			}

			angle = Math.Atan2(-minorLength * Math.Sin(etShape.AxisAngle), majorLength * Math.Cos(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, arcX);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, arcX);
			}

			return true;
		}

		//---------------------------------------------------------------------------
		// abstract method BoundaryUpperRightCorner 구현
		public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
		{
			// Writes into the caller's point: the largest x and y among the same candidates as
			// BoundaryLowerLeftCorner.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle) * Math.Sin(etShape.AxisAngle);
			double secondX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle);
			double firstY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle) * Math.Cos(etShape.AxisAngle);
			double secondY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle);

			upperRightCorner.X = (float)Math.Max(firstX, secondX);
			upperRightCorner.Y = (float)Math.Max(firstY, secondY);

			double angle = Math.Atan2(minorLength * Math.Cos(etShape.AxisAngle), majorLength * Math.Sin(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				upperRightCorner.Y = Math.Max(upperRightCorner.Y, arcY);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				upperRightCorner.Y = Math.Max(upperRightCorner.Y, arcY);
			}

			angle = Math.Atan2(-minorLength * Math.Sin(etShape.AxisAngle), majorLength * Math.Cos(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				upperRightCorner.X = Math.Max(upperRightCorner.X, arcX);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				upperRightCorner.X = Math.Max(upperRightCorner.X, arcX);
			}

			return true;
		}
		//---------------------------------------------------------------------------
		// abstract method Boundary 구현
		public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
		{
			// Fills both corners of shapeBoundary in one pass over the same candidates. Example:
			// center at the origin, a = 2, b = 1, axis 0, start 0 and sweep 2π give (-2, -1) to
			// (2, 1), provided the helper accepts π/2, π and 3π/2 for that sweep.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle) * Math.Sin(etShape.AxisAngle);
			double secondX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle);
			double firstY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle) * Math.Cos(etShape.AxisAngle);
			double secondY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle);

			shapeBoundary.LowerLeftPoint.X = (float)Math.Min(firstX, secondX);
			shapeBoundary.LowerLeftPoint.Y = (float)Math.Min(firstY, secondY);

			shapeBoundary.UpperRightPoint.X = (float)Math.Max(firstX, secondX);
			shapeBoundary.UpperRightPoint.Y = (float)Math.Max(firstY, secondY);

			double angle = Math.Atan2(minorLength * Math.Cos(etShape.AxisAngle), majorLength * Math.Sin(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, arcY);
				shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, arcY);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, arcY);
				shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, arcY);
			}

			angle = Math.Atan2(-minorLength * Math.Sin(etShape.AxisAngle), majorLength * Math.Cos(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, arcX);
				shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, arcX);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, arcX);
				shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, arcX);
			}

			return true;
		}

		//---------------------------------------------------------------------------
		// abstract method BoundaryWidth 구현
		public bool BoundaryWidth(IxtadorShape shape, ref float width)
		{
			// The width is the largest x minus the smallest x over the end points and the in-range
			// x extremes, so it is never negative.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle) * Math.Sin(etShape.AxisAngle);
			double secondX = etShape.CenterPoint.X + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle) - minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle);

			float minimumX = (float)Math.Min(firstX, secondX);
			float maximumX = (float)Math.Max(firstX, secondX);

			double angle = Math.Atan2(-minorLength * Math.Sin(etShape.AxisAngle), majorLength * Math.Cos(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				minimumX = Math.Min(minimumX, arcX);
				maximumX = Math.Max(maximumX, arcX);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcX = (float)(etShape.CenterPoint.X + majorLength * Math.Cos(angle) * Math.Cos(etShape.AxisAngle)
					- minorLength * Math.Sin(angle) * Math.Sin(etShape.AxisAngle));
				minimumX = Math.Min(minimumX, arcX);
				maximumX = Math.Max(maximumX, arcX);
			}

			width = maximumX - minimumX;
			return true;
		}

		//---------------------------------------------------------------------------
		// abstract method BoundaryHeight 구현
		public bool BoundaryHeight(IxtadorShape shape, ref float height)
		{
			// The height is the largest y minus the smallest y over the end points and the
			// in-range y extremes.
			IxtadorEllipticalArc etShape = (IxtadorEllipticalArc)shape;
			float majorLength = etShape.MajorLength;
			float minorLength = etShape.MajorLength * etShape.RatioMinorMajor;
			double firstY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle) * Math.Cos(etShape.AxisAngle);
			double secondY = etShape.CenterPoint.Y + majorLength * Math.Cos(etShape.StartAngle + etShape.SweepAngle) * Math.Sin(etShape.AxisAngle) + minorLength * Math.Sin(etShape.StartAngle + etShape.SweepAngle) * Math.Cos(etShape.AxisAngle);

			float minimumY = (float)Math.Min(firstY, secondY);
			float maximumY = (float)Math.Max(firstY, secondY);

			double angle = Math.Atan2(minorLength * Math.Cos(etShape.AxisAngle), majorLength * Math.Sin(etShape.AxisAngle));
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				minimumY = Math.Min(minimumY, arcY);
				maximumY = Math.Max(maximumY, arcY);
			}
			angle = (angle + 3 * Math.PI) % (2 * Math.PI);
			if (MathUtil.AngleInsideRange((float)angle, etShape.StartAngle, etShape.SweepAngle))
			{
				float arcY = (float)(etShape.CenterPoint.Y + majorLength * Math.Cos(angle) * Math.Sin(etShape.AxisAngle)
					+ minorLength * Math.Sin(angle) * Math.Cos(etShape.AxisAngle));
				minimumY = Math.Min(minimumY, arcY);
				maximumY = Math.Max(maximumY, arcY);
			}

			height = maximumY - minimumY;
			return true;
		}
	}
}
