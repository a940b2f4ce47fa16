/*
 * Implements the shape operations for Archimedean spirals: the transforms edit the passed spiral's
 * center, Angle, radii, Pitch and Clockwise flag in place, and the queries either sample the curve
 * or use an axis-aligned square. The curve queries share one parametrization: t counts turns, the
 * point is center + Pitch·t·(cos(2πt+φ), s·sin(2πt+φ)) with s = -1 when Clockwise, and t runs from
 * InnerRadius/Pitch to OuterRadius/Pitch. φ is chosen so that the outer end sits at Angle from the
 * center. A positive OuterRotations or InnerRotations makes the queries also count a full circle
 * at that radius. The manipulator holds no state, and the boundary, extent and point-location
 * queries all come from the square of side 2·OuterRadius around the center.
 */
using System;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
	/// <summary>
	/// Spiral operations behind IShapeManipulator. Every shape argument is expected to be a
	/// IxtadorSpiral; the casts are not checked.
	/// </summary>
	public class SpiralManipulator : IShapeManipulator
	{
		public IxtadorManipulatorType ManipulatorType
		{
			get
			{
				return IxtadorManipulatorType.Spiral;
			}
		}

		/// <summary>
		/// Builds a closed square of side 2·OuterRadius centred on the spiral, with vertices in the
		/// order lower-left, lower-right, upper-right, upper-left; for center (10,5) and radius 3
		/// these are (7,2), (13,2), (13,8), (7,8). Angle, InnerRadius and Pitch play no part, so
		/// every caller gets the same box however the spiral is turned.
		/// </summary>
		private static IxtadorPolyline getPolylineRepresentingBoundary(IxtadorSpiral spiral)
		{
			IxtadorPolyline ixtadorPolyline = ShapeFactory.CreateShape(IxtadorShapeType.Polyline) as IxtadorPolyline;
			float outerRadius = spiral.OuterRadius;
			IxtadorPoint ixtadorPoint = spiral.CenterPoint.Clone();
			ixtadorPolyline.Vertices.Add(new IxtadorPoint(ixtadorPoint.X - outerRadius, ixtadorPoint.Y - outerRadius));
			ixtadorPolyline.Vertices.Add(new IxtadorPoint(ixtadorPoint.X + outerRadius, ixtadorPoint.Y - outerRadius));
			ixtadorPolyline.Vertices.Add(new IxtadorPoint(ixtadorPoint.X + outerRadius, ixtadorPoint.Y + outerRadius));
			ixtadorPolyline.Vertices.Add(new IxtadorPoint(ixtadorPoint.X - outerRadius, ixtadorPoint.Y + outerRadius));
			ixtadorPolyline.Closed = true;
			return ixtadorPolyline;
		}

		/// <summary>
		/// Creates a fresh spiral through the factory and copies the source's fields into it, so
		/// later edits to the clone leave the original untouched.
		/// </summary>
		public IxtadorShape Clone(IxtadorShape shape)
		{
			IxtadorSpiral ixtadorSpiral = (IxtadorSpiral)ShapeFactory.CreateShape(IxtadorShapeType.Spiral);
			ixtadorSpiral.Copy(shape);
			return ixtadorSpiral;
		}

		/// <summary>
		/// Only the center moves; Angle, radii and Pitch are relative to the center and so need no
		/// change.
		/// </summary>
		public void Move(IxtadorShape shape, float dx, float dy)
		{
			IxtadorSpiral ixtadorSpiral = (IxtadorSpiral)shape;
			ixtadorSpiral.CenterPoint.Move(dx, dy);
		}

		/// <summary>
		/// Angle and center are both turned by the same amount, so the outer end keeps its place
		/// relative to the rotated center; Angle is not wrapped here.
		/// </summary>
		public void Rotate(IxtadorShape shape, float angle)
		{
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			ixtadorSpiral.Angle += angle;
			ixtadorSpiral.CenterPoint.Rotate(angle);
		}

		public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
		{
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			ixtadorSpiral.Angle += angle;
			ixtadorSpiral.CenterPoint.Rotate(angle, refPoint);
		}

		/// <summary>
		/// Radii and Pitch take the absolute factor so they keep their sign, while the signed
		/// factor reaches only CenterPoint.Scale. Angle and Clockwise are left as they are here.
		/// </summary>
		public void Scale(IxtadorShape shape, float scaleFactor)
		{
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			ixtadorSpiral.InnerRadius *= Math.Abs(scaleFactor);
			ixtadorSpiral.OuterRadius *= Math.Abs(scaleFactor);
			ixtadorSpiral.Pitch *= Math.Abs(scaleFactor);
			ixtadorSpiral.CenterPoint.Scale(scaleFactor);
		}

		/// <summary>
		/// Delegates with the origin as the reference point.
		/// </summary>
		public void Scale(IxtadorShape shape, float scaleX, float scaleY)
		{
			Scale(shape, scaleX, scaleY, new IxtadorPoint(0f, 0f, 0f));
		}

		/// <summary>
		/// Mirrors first fix Angle and handedness, then the factors are made uniform where one axis
		/// is ±1, because a spiral has a single Pitch and radius and can only grow by one factor.
		/// </summary>
		public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
		{
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			// Flipping both axes is a half-turn about the reference, so Angle drops by π and the
			// winding direction is kept; the C# % leaves the result within (-2π, 2π), keeping the
			// dividend's sign.
			if (scaleX < 0f && scaleY < 0f)
			{
				ixtadorSpiral.Angle = ixtadorSpiral.Angle - 3.14159274f;
				ixtadorSpiral.Angle %= 6.28318548f;
			}
			else if (scaleX < 0f)
			{
				// A mirror across the vertical axis maps a direction θ to π−θ and reverses the
				// winding.
				ixtadorSpiral.Clockwise = !ixtadorSpiral.Clockwise;
				ixtadorSpiral.Angle = 3.14159274f - ixtadorSpiral.Angle;
				ixtadorSpiral.Angle %= 6.28318548f;
			}
			else if (scaleY < 0f)
			{
				// A mirror across the horizontal axis maps θ to −θ (written as 2π−θ) and reverses
				// the winding.
				ixtadorSpiral.Clockwise = !ixtadorSpiral.Clockwise;
				ixtadorSpiral.Angle = 6.28318548f - ixtadorSpiral.Angle;
				ixtadorSpiral.Angle %= 6.28318548f;
			}
			// A ±1 factor on one axis takes the other axis's magnitude while keeping its own sign.
			// For example, (3, −1) becomes (3, −3), and (−1, 2) becomes (−2, 2), with the mirror
			// already handled above.
			if (Math.Abs(scaleY) == 1f && Math.Abs(scaleX) != 1f)
			{
				scaleY = (float)Math.Sign(scaleY) * Math.Abs(scaleX);
			}
			if (Math.Abs(scaleX) == 1f && Math.Abs(scaleY) != 1f)
			{
				scaleX = (float)Math.Sign(scaleX) * Math.Abs(scaleY);
			}
			// Sizes follow |scaleX| only; after the step above this equals |scaleY| unless both
			// differ from 1, in which case the center still gets both factors.
			ixtadorSpiral.InnerRadius *= Math.Abs(scaleX);
			ixtadorSpiral.OuterRadius *= Math.Abs(scaleX);
			ixtadorSpiral.Pitch *= Math.Abs(scaleX);
			ixtadorSpiral.CenterPoint.Scale(scaleX, scaleY, refPoint);
		}

		public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
		{
			return null;
		}

		public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
		{
			return false;
		}

		/// <summary>
		/// Classifies the point against the bounding square from getPolylineRepresentingBoundary,
		/// not against the curve itself.
		/// </summary>
		public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			return SpiralManipulator.getPolylineRepresentingBoundary(spiral).WhereThePointIs(point);
		}

		/// <summary>
		/// Tests a full circle against the rectangle by intersecting it with each edge's line and
		/// checking whether a crossing falls strictly between that edge's ends. For a horizontal
		/// edge at height Y with |Y−cy| ≤ r, asin gives the angle, and cos θ and cos(π−θ) give the
		/// two crossings at ±√(r²−dy²). With center (0,0), r = 5 and Y = 3 that yields asin(0.6)
		/// and x = ±4. Callers pass only a positive radius, so the division is defined.
		/// </summary>
		private static bool spiralIntersectRectangle(IxtadorPoint center, float radius, IxtadorRectangle rectangle)
		{
			if (Math.Abs(rectangle.LowerLeftPoint.Y - center.Y) <= radius)
			{
				float num = (rectangle.LowerLeftPoint.Y - center.Y) / radius;
				// Clamping keeps rounding from pushing the ratio just past ±1, which would make
				// Asin return NaN.
				num = Math.Min(Math.Max(num, -1f), 1f);
				float num2 = (float)Math.Asin((double)num);
				float num3 = center.X + radius * (float)Math.Cos((double)num2);
				float num4 = center.X + radius * (float)Math.Cos(3.1415926535897931 - num2);
				if ((num3 > rectangle.LowerLeftPoint.X && num3 < rectangle.UpperRightPoint.X) || (num4 > rectangle.LowerLeftPoint.X && num4 < rectangle.UpperRightPoint.X))
				{
					return true;
				}
			}
			if (Math.Abs(rectangle.UpperRightPoint.Y - center.Y) <= radius)
			{
				float num = (rectangle.UpperRightPoint.Y - center.Y) / radius;
				num = Math.Min(Math.Max(num, -1f), 1f);
				float num5 = (float)Math.Asin((double)num);
				float num6 = center.X + radius * (float)Math.Cos((double)num5);
				float num7 = center.X + radius * (float)Math.Cos(3.1415926535897931 - num5);
				if ((num6 > rectangle.LowerLeftPoint.X && num6 < rectangle.UpperRightPoint.X) || (num7 > rectangle.LowerLeftPoint.X && num7 < rectangle.UpperRightPoint.X))
				{
					return true;
				}
			}
			// Vertical edges use acos instead, with sin θ and sin(−θ) giving the two y crossings.
			if (Math.Abs(rectangle.LowerLeftPoint.X - center.X) <= radius)
			{
				float num8 = (rectangle.LowerLeftPoint.X - center.X) / radius;
				num8 = Math.Min(Math.Max(num8, -1f), 1f);
				float num9 = (float)Math.Acos((double)num8);
				float num10 = center.Y + radius * (float)Math.Sin((double)num9);
				float num11 = center.Y + radius * (float)Math.Sin((double)(-num9));
				if ((num10 > rectangle.LowerLeftPoint.Y && num10 < rectangle.UpperRightPoint.Y) || (num11 > rectangle.LowerLeftPoint.Y && num11 < rectangle.UpperRightPoint.Y))
				{
					return true;
				}
			}
			if (Math.Abs(rectangle.UpperRightPoint.X - center.X) <= radius)
			{
				float num8 = (rectangle.UpperRightPoint.X - center.X) / radius;
				num8 = Math.Min(Math.Max(num8, -1f), 1f);
				float num12 = (float)Math.Acos((double)num8);
				float num13 = center.Y + radius * (float)Math.Sin((double)num12);
				float num14 = center.Y + radius * (float)Math.Sin((double)(-num12));
				if ((num13 > rectangle.LowerLeftPoint.Y && num13 < rectangle.UpperRightPoint.Y) || (num14 > rectangle.LowerLeftPoint.Y && num14 < rectangle.UpperRightPoint.Y))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks the full circles first, then walks the curve inward as a chain of short chords
		/// and tests each chord against the four rectangle edges.
		/// </summary>
		public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			if (ixtadorSpiral.OuterRadius > 0f && ixtadorSpiral.OuterRotations > 0 && SpiralManipulator.spiralIntersectRectangle(ixtadorSpiral.CenterPoint, ixtadorSpiral.OuterRadius, rect))
			{
				return true;
			}
			if (ixtadorSpiral.InnerRadius > 0f && ixtadorSpiral.InnerRotations > 0 && SpiralManipulator.spiralIntersectRectangle(ixtadorSpiral.CenterPoint, ixtadorSpiral.InnerRadius, rect))
			{
				return true;
			}
			float pitch = ixtadorSpiral.Pitch;
			float num = ixtadorSpiral.Angle;
			float num2 = ixtadorSpiral.InnerRadius / pitch;
			float num3 = ixtadorSpiral.OuterRadius / pitch;
			float num4 = ixtadorSpiral.CenterPoint.X;
			float num5 = ixtadorSpiral.CenterPoint.Y;
			int num6 = ixtadorSpiral.Clockwise ? -1 : 1;
			float x = ixtadorSpiral.OuterRadius * (float)Math.Cos((double)num);
			float num7 = (float)num6 * ixtadorSpiral.OuterRadius * (float)Math.Sin((double)num);
			// num8 is the phase φ; subtracting 2π·num3 puts the point at t = num3 exactly at
			// Angle, with the Clockwise sign applied. Dividing both atan2 arguments by the same
			// positive value leaves the angle unchanged.
			float num8 = (float)(Math.Atan2((double)(num7 / pitch / num3), (double)(x / pitch / num3)) - 6.2831853071795862 * (double)num3);
			// The rectangle's corners in order with the first one repeated, so edge i runs from
			// array[i] to array[i+1].
			IxtadorPoint[] array = new IxtadorPoint[5];
			array[0] = rect.LowerLeftPoint;
			array[1] = new IxtadorPoint(rect.UpperRightPoint.X, rect.LowerLeftPoint.Y);
			array[2] = rect.UpperRightPoint;
			array[3] = new IxtadorPoint(rect.LowerLeftPoint.X, rect.UpperRightPoint.Y);
			array[4] = rect.LowerLeftPoint;
			float num9 = 0f;
			float num10 = num3;
			for (int i = 0; i < 4; i++)
			{
				// The farthest corner of each edge, rounded up to whole turns, bounds the
				// outermost turn that can reach the rectangle; the nearest distance to the edge,
				// rounded down, bounds the innermost. The walk is then clamped to the spiral's own
				// turn range.
				float a = Math.Max(ixtadorSpiral.CenterPoint.DistanceTo(array[i]), ixtadorSpiral.CenterPoint.DistanceTo(array[i + 1]));
				float a2 = PointUtil.ShortestDistance(ixtadorSpiral.CenterPoint, array[i], array[i + 1]);
				num9 = (float)Math.Max((double)num9, Math.Ceiling((double)(a / pitch)));
				num10 = (float)Math.Min((double)num10, Math.Floor((double)(a2 / pitch)));
			}
			num9 = Math.Min(num9, num3);
			num10 = Math.Max(num10, num2);
			float num11 = num9;
			float num12 = num4 + pitch * num11 * (float)Math.Cos(6.2831853071795862 * (double)num11 + (double)num8);
			float num13 = num5 + (float)num6 * pitch * num11 * (float)Math.Sin(6.2831853071795862 * (double)num11 + (double)num8);
			IxtadorPoint ixtadorPoint = new IxtadorPoint();
			// The step in turns is a constant divided by the current t, so the angular step
			// shrinks as the radius grows. acos(1 − 1/15)/π is about 0.117, so at t = 5 each step
			// is about 0.023 turns.
			float f = pitch / 15f;
			float num14 = (float)Math.Abs(Math.Acos((double)(1f - f / pitch))) / 3.14159274f;
			float num15 = num14 / num11;
			num11 -= num15;
			while (num11 >= num10)
			{
				float num16 = num4 + pitch * num11 * (float)Math.Cos(6.2831853071795862 * (double)num11 + (double)num8);
				float num17 = num5 + (float)num6 * pitch * num11 * (float)Math.Sin(6.2831853071795862 * (double)num11 + (double)num8);
				int num18 = 0;
				while (num18 < 4)
				{
					// Tests the chord from the previous sample to the current one against each
					// rectangle edge and writes any crossing into a reused scratch point.
					IntersectionTypes intersectionTypes = PointUtil.CheckLineIntersection(num12, num13, num16, num17, array[num18], array[num18 + 1], ixtadorPoint);
					// Any other result counts as a crossing, but results with the SegmentOnLine or
					// RaysIdentical flags do not count.
					if (intersectionTypes != IntersectionTypes.NoIntersection && (intersectionTypes & (IntersectionTypes.SegmentOnLine | IntersectionTypes.RaysIdentical)) == 0)
					{
						return true;
					}
					num18++;
				}
				// The current sample becomes the start of the next chord before t is stepped
				// inward again.
				num12 = num16;
				num13 = num17;
				num15 = num14 / num11;
				num11 -= num15;
			}
			return false;
		}

		/// <summary>
		/// A spiral with zero outer radius reduces to its center point. With an outer full circle,
		/// its bounding square must fit inside the rectangle. Otherwise only the outermost turn,
		/// from t = num3 down to max(inner, num3−1), is sampled, and the test fails at the first
		/// sample outside.
		/// </summary>
		public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			float x = ixtadorSpiral.CenterPoint.X;
			float y = ixtadorSpiral.CenterPoint.Y;
			if (ixtadorSpiral.OuterRadius == 0f)
			{
				return rect.PointIsInside(ixtadorSpiral.CenterPoint);
			}
			if (ixtadorSpiral.OuterRotations > 0)
			{
				return rect.LowerLeftPoint.X <= x - ixtadorSpiral.OuterRadius && rect.LowerLeftPoint.Y <= y - ixtadorSpiral.OuterRadius && rect.UpperRightPoint.X >= x + ixtadorSpiral.OuterRadius && rect.UpperRightPoint.Y >= y + ixtadorSpiral.OuterRadius;
			}
			float pitch = ixtadorSpiral.Pitch;
			float num = ixtadorSpiral.Angle;
			float num2 = ixtadorSpiral.InnerRadius / pitch;
			float num3 = ixtadorSpiral.OuterRadius / pitch;
			int num4 = ixtadorSpiral.Clockwise ? -1 : 1;
			float x2 = ixtadorSpiral.OuterRadius * (float)Math.Cos((double)num);
			float num5 = (float)num4 * ixtadorSpiral.OuterRadius * (float)Math.Sin((double)num);
			float num6 = (float)(Math.Atan2((double)(num5 / pitch / num3), (double)(x2 / pitch / num3)) - 6.2831853071795862 * (double)num3);
			float num7 = num3;
			float num8 = Math.Max(num2, num7 - 1f);
			float num9 = num7;
			float f = pitch / 15f;
			float num10 = (float)Math.Abs(Math.Acos((double)(1f - f / pitch))) / 3.14159274f;
			float num11 = num10 / num9;
			while (num9 >= num8)
			{
				float num12 = x + pitch * num9 * (float)Math.Cos(6.2831853071795862 * (double)num9 + (double)num6);
				float num13 = y + (float)num4 * pitch * num9 * (float)Math.Sin(6.2831853071795862 * (double)num9 + (double)num6);
				if (!rect.PointIsInside(num12, num13))
				{
					return false;
				}
				num11 = num10 / num9;
				num9 -= num11;
			}
			return true;
		}

		public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			// A rectangle with both Height and Width not positive matches nothing; containment is
			// tried before the costlier crossing walk.
			if ((rect.Height > 0f || rect.Width > 0f) && (this.InsideRectangle(ixtadorSpiral, rect) || this.CrossesRectangle(ixtadorSpiral, rect)))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The candidates are the outer end or the outer circle, the inner end or the inner circle,
		/// and the spiral points lying on the ray from the center through the query point within
		/// about one turn of its radius. The smallest distance among them is returned. The point
		/// and all candidates are taken relative to the center.
		/// </summary>
		public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
		{
			float num = float.PositiveInfinity;
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			float num2 = ixtadorSpiral.CenterPoint.DistanceTo(point);
			float num3 = ixtadorSpiral.CenterPoint.DirectionAngleTo(point);
			float num4 = point.X - ixtadorSpiral.CenterPoint.X;
			float num5 = point.Y - ixtadorSpiral.CenterPoint.Y;
			float pitch = ixtadorSpiral.Pitch;
			float num6 = ixtadorSpiral.Angle;
			float num7 = ixtadorSpiral.InnerRadius / pitch;
			float num8 = ixtadorSpiral.OuterRadius / pitch;
			int num9 = ixtadorSpiral.Clockwise ? -1 : 1;
			float x = ixtadorSpiral.OuterRadius * (float)Math.Cos((double)num6);
			float num10 = (float)num9 * ixtadorSpiral.OuterRadius * (float)Math.Sin((double)num6);
			float num11 = (float)(Math.Atan2((double)(num10 / pitch / num8), (double)(x / pitch / num8)) - 6.2831853071795862 * (double)num8);
			if (ixtadorSpiral.OuterRotations > 0)
			{
				num = Math.Abs(num2 - ixtadorSpiral.OuterRadius);
			}
			else
			{
				num = PointUtil.Distance(num4, num5, x, num10);
			}
			if (ixtadorSpiral.InnerRotations > 0)
			{
				num = Math.Min(num, Math.Abs(num2 - ixtadorSpiral.InnerRadius));
			}
			else
			{
				double x2 = (double)(pitch * num7) * Math.Cos(6.2831853071795862 * (double)num7 + (double)num11);
				double posy = (double)((float)num9 * pitch * num7) * Math.Sin(6.2831853071795862 * (double)num7 + (double)num11);
				num = Math.Min(num, PointUtil.Distance(num4, num5, (float)x2, (float)posy));
			}
			// The fractional turn at which the spiral's direction matches the point's direction:
			// solving s·θ = 2πt + φ gives t mod 1. Because of the C# %, this lies in (−1, 1).
			float num12 = ((float)num9 * num3 - num11) % 6.28318548f / 2f / 3.14159274f;
			float num13 = num2 / pitch;
			// Example with Pitch 2, the point 7 away, and turns 0..10: num13 = 3.5, so t runs from
			// 2+f to 5 in steps of one, where f is num12, and only values inside the turn range
			// are measured.
			float num14 = (float)Math.Floor((double)Math.Max(num13 - 1f, num7));
			float num15 = (float)Math.Ceiling((double)Math.Min(num13 + 1f, num8));
			float num16 = num14 + num12;
			while (num16 <= num15)
			{
				if (MathUtil.ValueOnOrInsideRange(num16, num7, num8))
				{
					double x3 = (double)(pitch * num16) * Math.Cos(6.2831853071795862 * (double)num16 + (double)num11);
					double posy2 = (double)((float)num9 * pitch * num16) * Math.Sin(6.2831853071795862 * (double)num16 + (double)num11);
					float num17 = PointUtil.Distance(num4, num5, (float)x3, (float)posy2);
					if (num > num17)
					{
						num = num17;
					}
				}
				num16 += 1f;
			}
			return num;
		}

		/// <summary>
		/// Samples the curve with GetSpiralPoints, taking half the pitch as its argument, and
		/// returns a copy of the nearest sample; on equal distances the earlier sample wins. The
		/// result is only as exact as that sampling.
		/// </summary>
		public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorPoint result = new IxtadorPoint();
			IxtadorSpiral ixtadorSpiral = shape as IxtadorSpiral;
			IxtadorPoint[] spiralPoints = ixtadorSpiral.GetSpiralPoints(ixtadorSpiral.Pitch / 2f);
			float num = point.DistanceTo(spiralPoints[0]);
			result = spiralPoints[0].Clone();
			IxtadorPoint[] array = spiralPoints;
			for (int i = 0; i < array.Length; i++)
			{
				IxtadorPoint ixtadorPoint = array[i];
				float num2 = point.DistanceTo(ixtadorPoint);
				if (num2 < num)
				{
					num = num2;
					result = ixtadorPoint.Clone();
				}
			}
			return result;
		}

		/// <summary>
		/// Takes the smallest X of the bounding square's vertices. The first vertex seeds the
		/// minimum, so the infinity start value never reaches the result, since the square always
		/// has four vertices. The method always returns true.
		/// </summary>
		public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
		{
			float num = float.PositiveInfinity;
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num = polylineRepresentingBoundary.Vertices[i].X;
				}
				else if (num > polylineRepresentingBoundary.Vertices[i].X)
				{
					num = polylineRepresentingBoundary.Vertices[i].X;
				}
			}
			minimumX = num;
			return true;
		}

		/// <summary>
		/// Same scan as BoundaryMinimumX on the Y coordinates.
		/// </summary>
		public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
		{
			float num = float.PositiveInfinity;
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num = polylineRepresentingBoundary.Vertices[i].Y;
				}
				else if (num > polylineRepresentingBoundary.Vertices[i].Y)
				{
					num = polylineRepresentingBoundary.Vertices[i].Y;
				}
			}
			minimumY = num;
			return true;
		}

		/// <summary>
		/// Largest X over the bounding square's vertices, returned through the ref argument.
		/// </summary>
		public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
		{
			float num = float.NegativeInfinity;
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num = polylineRepresentingBoundary.Vertices[i].X;
				}
				else if (num < polylineRepresentingBoundary.Vertices[i].X)
				{
					num = polylineRepresentingBoundary.Vertices[i].X;
				}
			}
			maximumX = num;
			return true;
		}

		/// <summary>
		/// Largest Y over the bounding square's vertices, returned through the ref argument.
		/// </summary>
		public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
		{
			float num = float.NegativeInfinity;
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num = polylineRepresentingBoundary.Vertices[i].Y;
				}
				else if (num < polylineRepresentingBoundary.Vertices[i].Y)
				{
					num = polylineRepresentingBoundary.Vertices[i].Y;
				}
			}
			maximumY = num;
			return true;
		}

		/// <summary>
		/// Writes the smallest X and Y of the bounding square into the caller's point rather than
		/// creating a new one.
		/// </summary>
		public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
		{
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			float num = float.PositiveInfinity;
			float num2 = float.PositiveInfinity;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num = polylineRepresentingBoundary.Vertices[i].X;
					num2 = polylineRepresentingBoundary.Vertices[i].Y;
				}
				if (num2 > polylineRepresentingBoundary.Vertices[i].Y)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].Y;
				}
				if (num > polylineRepresentingBoundary.Vertices[i].X)
				{
					num = polylineRepresentingBoundary.Vertices[i].X;
				}
			}
			lowerLeftCorner.X = num;
			lowerLeftCorner.Y = num2;
			return true;
		}

		/// <summary>
		/// Writes the largest X and Y of the bounding square into the caller's point.
		/// </summary>
		public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
		{
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			float num = float.NegativeInfinity;
			float num2 = float.NegativeInfinity;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].Y;
					num = polylineRepresentingBoundary.Vertices[i].X;
				}
				if (num2 < polylineRepresentingBoundary.Vertices[i].Y)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].Y;
				}
				if (num < polylineRepresentingBoundary.Vertices[i].X)
				{
					num = polylineRepresentingBoundary.Vertices[i].X;
				}
			}
			upperRightCorner.X = num;
			upperRightCorner.Y = num2;
			return true;
		}

		/// <summary>
		/// Fills the caller's rectangle in place by editing its existing LowerLeftPoint and
		/// UpperRightPoint objects, so those must not be null.
		/// </summary>
		public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
		{
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			float num = float.PositiveInfinity;
			float num2 = float.PositiveInfinity;
			float num3 = float.NegativeInfinity;
			float num4 = float.NegativeInfinity;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num4 = polylineRepresentingBoundary.Vertices[i].Y;
					num3 = polylineRepresentingBoundary.Vertices[i].X;
					num = polylineRepresentingBoundary.Vertices[i].X;
					num2 = polylineRepresentingBoundary.Vertices[i].Y;
				}
				if (num4 < polylineRepresentingBoundary.Vertices[i].Y)
				{
					num4 = polylineRepresentingBoundary.Vertices[i].Y;
				}
				if (num2 > polylineRepresentingBoundary.Vertices[i].Y)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].Y;
				}
				if (num3 < polylineRepresentingBoundary.Vertices[i].X)
				{
					num3 = polylineRepresentingBoundary.Vertices[i].X;
				}
				if (num > polylineRepresentingBoundary.Vertices[i].X)
				{
					num3 = polylineRepresentingBoundary.Vertices[i].X;
				}
			}
			shapeBoundary.LowerLeftPoint.X = num;
			shapeBoundary.LowerLeftPoint.Y = num2;
			shapeBoundary.UpperRightPoint.X = num3;
			shapeBoundary.UpperRightPoint.Y = num4;
			return true;
		}

		/// <summary>
		/// Scans the bounding square's vertex X values and returns the extent through the ref
		/// argument.
		/// </summary>
		public bool BoundaryWidth(IxtadorShape shape, ref float width)
		{
			float num = float.PositiveInfinity;
			float num2 = float.NegativeInfinity;
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].X;
					num = polylineRepresentingBoundary.Vertices[i].X;
				}
				if (num2 < polylineRepresentingBoundary.Vertices[i].X)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].X;
				}
				if (num > polylineRepresentingBoundary.Vertices[i].X)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].X;
				}
			}
			width = num2 - num;
			return true;
		}

		/// <summary>
		/// Height is the largest minus the smallest vertex Y of the bounding square, which comes to
		/// 2·OuterRadius.
		/// </summary>
		public bool BoundaryHeight(IxtadorShape shape, ref float height)
		{
			float num = float.PositiveInfinity;
			float num2 = float.NegativeInfinity;
			IxtadorSpiral spiral = shape as IxtadorSpiral;
			IxtadorPolyline polylineRepresentingBoundary = SpiralManipulator.getPolylineRepresentingBoundary(spiral);
			for (int i = 0; i < polylineRepresentingBoundary.Vertices.Count; i++)
			{
				if (i == 0)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].Y;
					num = polylineRepresentingBoundary.Vertices[i].Y;
				}
				if (num2 < polylineRepresentingBoundary.Vertices[i].Y)
				{
					num2 = polylineRepresentingBoundary.Vertices[i].Y;
				}
				if (num > polylineRepresentingBoundary.Vertices[i].Y)
				{
					num = polylineRepresentingBoundary.Vertices[i].Y;
				}
			}
			height = num2 - num;
			return true;
		}
	}
}
