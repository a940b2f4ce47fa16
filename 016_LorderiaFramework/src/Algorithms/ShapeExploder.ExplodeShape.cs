/*
 * Turns composite and encoded shapes (groups, arrays, paths, text, logos, hatches and others) into
 * a flat list of simple shapes in a ShapeExplodeResult. ExplodeShape dispatches on the shape type.
 * The container handlers feed each child back through it, so nesting of any depth unwinds
 * recursively. Logos and hatches decode flat float records into lines, and arcs are first fitted
 * to a circle by DrawToolPointsToShape, falling back to line segments. The text handlers build a
 * transform matrix, convert the loaded data to shapes and stamp each shape with a Z value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Lorderia.Framework.Native;
using System.Drawing.Drawing2D;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using Lorderia.Framework.DataStructures;

namespace Lorderia.Framework.Algorithms
{
	/// <summary>
	/// Explodes shapes into shapes of another desired type.
	/// </summary>
	public sealed partial class ShapeExploder
	{
		#region private methods
		/// <summary>
		/// Explodes an LORDERIA shape.
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="result"></param>
		/// <param name="tolerance"></param>
		/// <param name="keepUnmatchedShapes"></param>
		private static Boolean ExplodeShape(LorderiaShape shape, ShapeExplodeResult result, float tolerance, Boolean keepUnmatchedShapes)
		{
			// Returns false only for types with no case here (the default branch) or when a
			// handler itself reports failure; callers use false to file the shape as not matching
			// the destination types.
			switch (shape.ShapeType)
			{
				case LorderiaShapeType.Dot:
					result.ResultShapes.Add(shape.Clone());
					return true;
				case LorderiaShapeType.Line:
					result.ResultShapes.Add(shape.Clone());
					return true;
				case LorderiaShapeType.Polyline:
					ExplodeShapePolyline(shape as LorderiaPolyline, result.ResultShapes);
					return true;
				case LorderiaShapeType.EllipticalArc:
					LorderiaEllipticalArc lorderiaEllipticalArc = shape as LorderiaEllipticalArc;

					// Only an exact ratio of 1 counts as circular; a ratio such as 0.9999 still
					// goes through the elliptical conversion.
					if (lorderiaEllipticalArc.RatioMinorMajor == 1f)
					{
						// Circular arcs etc.
						result.ResultShapes.Add(shape.Clone());
						return true;
					}

					return ExplodeShapeEllipticalArc(lorderiaEllipticalArc, result.ResultShapes, tolerance);
				case LorderiaShapeType.Path:
					return ExplodePath(shape as LorderiaPath, result, tolerance, keepUnmatchedShapes);
				case LorderiaShapeType.BezierPath:
					return AddBezierPathAsPolyline(shape as LorderiaBezierPath, result.ResultShapes, tolerance);
				case LorderiaShapeType.Group:
					return ExplodeGroup(shape as LorderiaGroup, result, tolerance, keepUnmatchedShapes);
				case LorderiaShapeType.Text:
					return ExplodeText(shape as LorderiaText, result, keepUnmatchedShapes);
				case LorderiaShapeType.PathText:
					return ExplodePathText(shape as LorderiaPathText, result, keepUnmatchedShapes);
				case LorderiaShapeType.Spiral:
					return ExplodeSpiralToPolyline(shape as LorderiaSpiral, result, tolerance);
				case LorderiaShapeType.Logo:
					return ExplodeLogo(shape as LorderiaLogo, result, tolerance);
				case LorderiaShapeType.Barcode:
					return ExplodeBarcodeToPolylines(shape as LorderiaBarcode, result, keepUnmatchedShapes);
				case LorderiaShapeType.Hatch:
					return ExplodeHatch(shape as LorderiaHatch, result, tolerance);
				case LorderiaShapeType.RectangularArray:
					return ExplodeRectangularArray(shape as LorderiaRectangularArray, result, tolerance, keepUnmatchedShapes);
				case LorderiaShapeType.PolarArray:
					return ExplodePolarArray(shape as LorderiaPolarArray, result, tolerance, keepUnmatchedShapes);
				case LorderiaShapeType.SimpleText:
					return ExplodeSimpleText(shape as LorderiaSimpleText, result, keepUnmatchedShapes);
				default:
					break;
			}
			// Reached only through the default branch, since every listed case returns.
			return false;
		}

		/// <summary>
		/// Explodes a group.
		/// </summary>
		/// <param name="group"></param>
		/// <param name="result"></param>
		/// <param name="tolerance"></param>
		/// <param name="keepUnmatchedShapes"></param>
		private static Boolean ExplodeGroup(LorderiaGroup group, ShapeExplodeResult result, float tolerance, Boolean keepUnmatchedShapes)
		{
			// Each child goes back through ExplodeShape, so groups nested inside groups are
			// flattened recursively. The method itself always returns true, even when every child
			// failed.
			foreach (LorderiaShape shape in group.ShapeList)
			{
				if (ExplodeShape(shape, result, tolerance, keepUnmatchedShapes) == false)
				{
					// An unmatched child is cloned into the not-matching list. When
					// keepUnmatchedShapes is set, a second, separate clone also goes into the main
					// result.
					result.ResultShapesNotMatchingDestinationTypes.Add(shape.Clone());

					if (keepUnmatchedShapes)
					{
						result.ResultShapes.Add(shape.Clone());
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Explodes a Rectangular Array.
		/// </summary>
		/// <param name="rectArray"></param>
		/// <param name="result"></param>
		/// <param name="tolerance"></param>
		/// <param name="keepUnmatchedShapes"></param>
		private static Boolean ExplodeRectangularArray(LorderiaRectangularArray rectArray, ShapeExplodeResult result, float tolerance, Boolean keepUnmatchedShapes)
		{
			// Works on the array's exploded copies, one per array position, and handles them
			// exactly like group children.
			IEnumerable<LorderiaShape> theShapes = rectArray.ExplodedArrayShapes;
			foreach (LorderiaShape shape in theShapes)
			{
				if (ExplodeShape(shape, result, tolerance, keepUnmatchedShapes) == false)
				{
					result.ResultShapesNotMatchingDestinationTypes.Add(shape.Clone());

					if (keepUnmatchedShapes)
					{
						result.ResultShapes.Add(shape.Clone());
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Explodes a Polar Array.
		/// </summary>
		private static Boolean ExplodePolarArray(LorderiaPolarArray polarArray, ShapeExplodeResult result, float tolerance, Boolean keepUnmatchedShapes)
		{
			// Same recursion as the rectangular array: each exploded copy is dispatched and
			// unmatched ones are cloned aside.
			IEnumerable<LorderiaShape> theShapes = polarArray.ExplodedArrayShapes;
			foreach (LorderiaShape shape in theShapes)
			{
				if (ExplodeShape(shape, result, tolerance, keepUnmatchedShapes) == false)
				{
					result.ResultShapesNotMatchingDestinationTypes.Add(shape.Clone());

					if (keepUnmatchedShapes)
					{
						result.ResultShapes.Add(shape.Clone());
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Explodes a Hatch.
		/// </summary>
		/// <param name="hatch"></param>
		/// <param name="result"></param>
		/// <param name="tolerance"></param>
		private static Boolean ExplodeHatch(LorderiaHatch hatch, ShapeExplodeResult result, float tolerance)
		{
			// return the shape to its original loaded state
			float[] data = hatch.GetLoadedData();
			// The decoded shapes are added in the raw data coordinates. No matrix is applied and
			// no Z is set, unlike the logo path.
			ExplodeCbnData(data, result.ResultShapes, tolerance);
			return true;
		}

		/// <summary>
		/// Explodes CBN data.
		/// </summary>
		/// <param name="cbnData"></param>
		/// <param name="shapes"></param>
		/// <param name="tolerance"></param>
		private static void ExplodeCbnData(float[] cbnData, IList<LorderiaShape> shapes, float tolerance)
		{
			// A running pen position that starts at the origin; every record adds relative offsets
			// to it.
			float f_xEnd = 0;
			float f_yEnd = 0;
			float f_xStart = 0;
			float f_yStart = 0;

			// Records are three floats long, except opcode 42, which reads five and adds 2 more to
			// count. Any other opcode is skipped, but the start point is still resynced below.
			for (int count = 0; count < cbnData.Length; count += 3)
			{
				// Opcode 40 only advances the pen. For example, [40,1,2, 41,3,0] moves to (1,2)
				// and then draws a line from (1,2) to (4,2).
				if (cbnData[count] == 40f)
				{
					f_xEnd += cbnData[count + 1];
					f_yEnd += cbnData[count + 2];
				}
				else if (cbnData[count] == 41f)
				{
					// Opcode 41 advances the pen and emits a line from the previous end point to
					// the new one.
					f_xEnd += cbnData[count + 1];
					f_yEnd += cbnData[count + 2];
					LorderiaLine line = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
					line.StartPoint.Copy(f_xStart, f_yStart);
					line.EndPoint.Copy(f_xEnd, f_yEnd);
					shapes.Add(line);
				}
				else if (cbnData[count] == 42f)
				{
					// The arc is built from the current pen position before the pen is advanced by
					// the record's two offsets. The last two floats are passed only to ArcFromCbn.
					LorderiaEllipticalArc arc = LogoUtil.ArcFromCbn(f_xEnd, f_yEnd, cbnData[count + 1], cbnData[count + 2], cbnData[count + 3], cbnData[count + 4]);
					f_xEnd += cbnData[count + 1];
					f_yEnd += cbnData[count + 2];
					if (arc != null)
					{
						// Convert this hideously complicated arc into a circular arc
						// Convert the arc into 50 points
						float fAngleIncrementRad = arc.SweepAngle / 50f;
						// Samples 50 evenly spaced angles on a circle of radius MajorLength,
						// ignoring the minor axis. The exact end point is added after the loop,
						// giving 51 points.
						List<LorderiaPoint> ListPoint = new List<LorderiaPoint>();
						double dX;
						double dY;
						for (int Index = 0; Index < 50; ++Index)
						{
							dX = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + Index * fAngleIncrementRad);
							dY = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + Index * fAngleIncrementRad);
							ListPoint.Add(new LorderiaPoint((float)dX, (float)dY));
						}
						// Computing the end angle directly avoids the small drift that 50
						// accumulated float increments could leave.
						dX = arc.CenterPoint.X + arc.MajorLength * Math.Cos(arc.StartAngle + arc.SweepAngle);
						dY = arc.CenterPoint.Y + arc.MajorLength * Math.Sin(arc.StartAngle + arc.SweepAngle);
						ListPoint.Add(new LorderiaPoint((float)dX, (float)dY));
						// Tries to recover a true circular arc from the samples; null means the
						// points failed the roundness test.
						LorderiaEllipticalArc circularArc = DrawToolPointsToShape(ListPoint);
						if (circularArc != null)
						{
							shapes.Add(circularArc);
						}
						else
						{
							// draw the arc as a polyline of lines.
							for (int Index = 1; Index < ListPoint.Count; ++Index)
							{
								// Fallback: the 51 samples become 50 consecutive line segments.
								LorderiaLine arcLine = (LorderiaLine)(ShapeFactory.CreateShape(LorderiaShapeType.Line));
								arcLine.StartPoint.Copy(ListPoint[Index - 1].X, ListPoint[Index - 1].Y);
								arcLine.EndPoint.Copy(ListPoint[Index].X, ListPoint[Index].Y);
								shapes.Add(arcLine);
							}
						}
					}
					// Together with the loop's += 3, this skips all five floats of the arc record.
					count += 2;
				}

				// Every record, including unknown ones, makes the next segment start where this
				// one ended.
				f_xStart = f_xEnd;
				f_yStart = f_yEnd;
			}
		}

		/// <summary>
		/// Explodes a logo made of CBN data.
		/// </summary>
		/// <param name="logo"></param>
		/// <param name="result"></param>
		/// <param name="tolerance"></param>
		private static Boolean ExplodeLogo(LorderiaLogo logo, ShapeExplodeResult result, float tolerance)
		{
			// Without both corners the scale cannot be derived, so the logo is reported as
			// unmatched.
			if (logo.CbnLowerLeftCorner == null || logo.CbnUpperRightCorner == null)
			{
				return false;
			}
			// Convert the CBN data into just LINE and ARC shapes.
			float z = logo.Location.Z;
			float[] cbnData = logo.CbnData;
			float f_xEnd = 0;
			float f_yEnd = 0;

			//Scale,flip,rotate the cbn shapes
			Matrix matrix = new Matrix();
			// The transform is built in order with Append: move the data's lower-left corner to
			// the origin, scale to the logo size, flip, shear, rotate, then move to the logo
			// location.
			matrix.Translate(-logo.CbnLowerLeftCorner.X, -logo.CbnLowerLeftCorner.Y, MatrixOrder.Append);

			// A zero width or height keeps that axis at scale 1 instead of collapsing it. For
			// example, data spanning (10,20) to (110,70) with width 50 and height 25 scales by
			// (0.5, 0.5).
			if (logo.Width == 0)
			{
				matrix.Scale(1.0f, logo.Height / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y), MatrixOrder.Append);
			}
			else if (logo.Height == 0)
			{
				matrix.Scale(logo.Width / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X), 1.0f, MatrixOrder.Append);
			}
			else
			{
				matrix.Scale(logo.Width / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X), logo.Height / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y), MatrixOrder.Append);
			}

			// Mirroring X puts the shape in the range -width..0, so the width translation brings
			// it back to 0..width.
			if (logo.FlippedHorizontally)
			{
				matrix.Scale(-1.0f, 1.0f, MatrixOrder.Append);
				matrix.Translate(logo.Width, 0f, MatrixOrder.Append);
			}
			matrix.Shear((float)Math.Tan(logo.ItalicAngle), 0f, MatrixOrder.Append);
			// Matrix.Rotate takes degrees, so LogoAngle is passed through without conversion,
			// unlike the text handlers, which convert radians.
			matrix.Rotate(logo.LogoAngle, MatrixOrder.Append);
			matrix.Translate(logo.Location.X, logo.Location.Y, MatrixOrder.Append);


			// The result, fEndToEndWidth, decides the angular step used when arcs are sampled
			// below.
			float fEndToEndWidth = GetHatchWidthMultiplier(tolerance, matrix);
			// Same record layout as ExplodeCbnData, but here unknown opcodes advance by three
			// without touching the pen.
			for (int count = 0; count < cbnData.Length; count += 3)
			{
				if (cbnData[count] == 41f)
				{
					LorderiaLine line = (LorderiaLine)(ShapeFactory.CreateShape(LorderiaShapeType.Line));
					LorderiaPoint[] PointList = new LorderiaPoint[2];
					PointList[0] = new LorderiaPoint(f_xEnd, f_yEnd);
					f_xEnd += cbnData[count + 1];
					f_yEnd += cbnData[count + 2];
					PointList[1] = new LorderiaPoint(f_xEnd, f_yEnd);
					PointUtil.TransformPoints(matrix, PointList);
					line.StartPoint.Copy(PointList[0]);
					line.EndPoint.Copy(PointList[1]);
					SetLineZ(line, z);
					result.ResultShapes.Add(line);
					continue;
				}

				// Opcode 40 moves the pen without drawing.
				if (cbnData[count] == 40f)
				{
					f_xEnd += cbnData[count + 1];
					f_yEnd += cbnData[count + 2];
					continue;
				}

				if (cbnData[count] == 42f)
				{
					// Arc points are computed in the untransformed data space and are transformed
					// together afterwards. Zero-sweep arcs produce nothing but still advance the
					// pen.
					LorderiaEllipticalArc arc = LogoUtil.ArcFromCbn(f_xEnd, f_yEnd, cbnData[count + 1], cbnData[count + 2], cbnData[count + 3], cbnData[count + 4]);
					f_xEnd += cbnData[count + 1];
					f_yEnd += cbnData[count + 2];
					if (arc != null && arc.SweepAngle != 0)
					{
						float majorLength = arc.MajorLength;
						float mDiameter = majorLength;
						float theta;
						// Below the threshold, the step is 2·acos(1 − w/d). For example, w = 0.01
						// and d = 1 give acos(0.99) ≈ 0.1415, so theta ≈ 0.283 rad. Otherwise the
						// sweep is cut into six steps.
						if (fEndToEndWidth < 0.1339f * mDiameter)
						{
							theta = 2 * (float)Math.Acos(1f - fEndToEndWidth / mDiameter);
						}
						else
						{
							theta = Math.Abs(arc.SweepAngle) / 6.0f;
						}

						// With a step of zero the while loops below would never end. This happens,
						// for instance, when fEndToEndWidth is 0 and acos(1) is 0.
						if (theta == 0)
						{
							theta = 0.0001f;
						}
						float f_angle = arc.StartAngle;
						List<LorderiaPoint> PointList = new List<LorderiaPoint>();
						// Positive and negative sweeps step in opposite directions. Each loop
						// stops before passing the end angle, and the exact end point is then
						// appended.
						if (arc.SweepAngle > 0)
						{
							float f_endAngle = arc.StartAngle + arc.SweepAngle;
							while (f_angle < f_endAngle)
							{
								LorderiaPoint pt = new LorderiaPoint(majorLength * (float)Math.Cos(f_angle), majorLength * (float)Math.Sin(f_angle), arc.CenterPoint.Z);
								pt.Move(arc.CenterPoint.X, arc.CenterPoint.Y);

								PointList.Add(pt);
								f_angle += theta;
							}
							LorderiaPoint ptEnd = new LorderiaPoint(majorLength * (float)Math.Cos(f_endAngle), majorLength * (float)Math.Sin(f_endAngle), arc.CenterPoint.Z);
							ptEnd.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
							PointList.Add(ptEnd);
						}
						else
						{
							// For a negative sweep the angle decreases, so the loop runs while it
							// is still above the end angle.
							float f_endAngle = arc.StartAngle + arc.SweepAngle;
							while (f_angle > f_endAngle)
							{
								LorderiaPoint pt = new LorderiaPoint(majorLength * (float)Math.Cos(f_angle), majorLength * (float)Math.Sin(f_angle), arc.CenterPoint.Z);
								pt.Move(arc.CenterPoint.X, arc.CenterPoint.Y);

								PointList.Add(pt);
								f_angle -= theta;
							}

							LorderiaPoint ptEnd = new LorderiaPoint(majorLength * (float)Math.Cos(f_endAngle), majorLength * (float)Math.Sin(f_endAngle), arc.CenterPoint.Z);
							ptEnd.Move(arc.CenterPoint.X, arc.CenterPoint.Y);
							PointList.Add(ptEnd);
						}
						// All samples are transformed at once with the logo matrix, so scaling,
						// flip, shear and rotation reach the arc too.
						LorderiaPoint[] arrayPt = PointList.ToArray();
						PointUtil.TransformPoints(matrix, arrayPt);

						List<LorderiaPoint> smoooPoint = new List<LorderiaPoint>();
						smoooPoint.AddRange(arrayPt);
						// The simplified copy, smoooPoint, is what the circle fit sees. The line
						// fallback below still uses the full transformed arrayPt.
						PolylineSimplifier.SimplifyPolyline(smoooPoint, tolerance);

						// After a non-uniform scale or shear the samples may no longer be round,
						// in which case the fit returns null and lines are used.
						LorderiaEllipticalArc lorderiaArc = DrawToolPointsToShape(smoooPoint);
						if (lorderiaArc != null)
						{
							lorderiaArc.CenterPoint.Z = z;
							result.ResultShapes.Add(lorderiaArc);
						}
						else
						{
							for (int i = 1; i < arrayPt.Length; i++)
							{
								// Consecutive samples with the same X and Y would give zero-length
								// lines, so they are skipped.
								if (!arrayPt[i - 1].EqualXY(arrayPt[i]))
								{
									LorderiaLine lorderiaLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
									lorderiaLine.StartPoint.Copy(arrayPt[i - 1].X, arrayPt[i - 1].Y);
									lorderiaLine.EndPoint.Copy(arrayPt[i].X, arrayPt[i].Y);
									SetLineZ(lorderiaLine, z);
									result.ResultShapes.Add(lorderiaLine);
								}
							}
						}
					}
					// Completes the five-float stride of the arc record.
					count += 2;
				}
			}
			return true;
		}

        /// <summary>
        /// Creates a circular arc from a list of points, or returns null if the points do not lie on a circle.
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private static LorderiaEllipticalArc DrawToolPointsToShape(IList<LorderiaPoint> points)
		{
			int num_points = points.Count;
			LorderiaPoint firstPoint = points[0];
			// Six samples are taken at indices 0, n/5, 2n/5, 3n/5, 4n/5 and n−1, using integer
			// division. For 51 points these are 0, 10, 20, 30, 40 and 50.
			LorderiaPoint point1 = points[num_points / 5];
			LorderiaPoint point2 = points[num_points / 5 * 2];
			LorderiaPoint point3 = points[num_points / 5 * 3];
			LorderiaPoint point4 = points[num_points / 5 * 4];
			LorderiaPoint lastPoint = points[points.Count - 1];
			LorderiaEllipticalArc resultArc = null;

			// The perpendicular bisectors of the chords first→point1 and point3→point4 meet at the
			// centre when all points lie on one circle.
			LorderiaPoint center = FindCenter(firstPoint, point1, point3, point4);
			if (center != null)
			{
				float f_stdev;
				float distance = center.DistanceTo(firstPoint);
				float[] radius = new float[6];

				radius[0] = center.DistanceTo(firstPoint);
				radius[1] = center.DistanceTo(point1);
				radius[2] = center.DistanceTo(point2);
				radius[3] = center.DistanceTo(point3);
				radius[4] = center.DistanceTo(point4);
				radius[5] = center.DistanceTo(lastPoint);

				f_stdev = MathUtil.StandardDeviation(radius);
				if (f_stdev > distance * 0.001)
				{
					// A second centre is tried only when the first fails the test, and its spread,
					// centre and distance replace the first ones.
					LorderiaPoint alternateCenter = FindCenter(point1, point2, point2, point3);
					if (alternateCenter != null)
					{
						radius = new float[6];
						radius[0] = alternateCenter.DistanceTo(firstPoint);
						radius[1] = alternateCenter.DistanceTo(point1);
						radius[2] = alternateCenter.DistanceTo(point2);
						radius[3] = alternateCenter.DistanceTo(point3);
						radius[4] = alternateCenter.DistanceTo(point4);
						radius[5] = alternateCenter.DistanceTo(lastPoint);

						f_stdev = MathUtil.StandardDeviation(radius);
						center = alternateCenter;
						distance = radius[0];
					}
				}
				// The points are accepted as a circle when the standard deviation of the six radii
				// is below 0.1% of the first radius. For example, with radius 10 the spread must
				// stay under 0.01.
				if (f_stdev < distance * 0.001)
				{

					LorderiaPoint CenterPoint = new LorderiaPoint(center.X, center.Y);
					float MajorLength = distance;

					// Have to make sure that the sweep angle is set correctly.  
					// From some points, angle third point can be reversed from the start or end angle.
					float fStartAngle = (float)Math.Atan2(
						(firstPoint.Y - CenterPoint.Y) / MajorLength,
						(firstPoint.X - CenterPoint.X) / MajorLength);

					float fEndAngle = (float)Math.Atan2(
						(lastPoint.Y - CenterPoint.Y) / MajorLength,
						(lastPoint.X - CenterPoint.X) / MajorLength);

					float fMidAngle = (float)Math.Atan2(
						(point3.Y - CenterPoint.Y) / MajorLength,
						(point3.X - CenterPoint.X) / MajorLength);

					float fSweepAngle = fEndAngle - fStartAngle;

					// Atan2 returns angles in −π..π, so end − start may describe the wrong way
					// around. If the middle sample is not inside the range, the sweep is moved by
					// 2π. For example, start 170° and end −170° give −340°, which becomes 20°.
					if (!MathUtil.AngleOnOrInsideRange(fMidAngle, fStartAngle, fSweepAngle))
					{
						if (fSweepAngle > 0)
						{
							fSweepAngle -= (float)(2 * Math.PI);
						}
						else
						{
							fSweepAngle += (float)(2 * Math.PI);
						}
					}

					// Keep the sign of the sweep angle
					float fAngleToSet;
					// Normalizes the magnitude but keeps the sign, so clockwise arcs stay
					// negative.
					if (fSweepAngle >= 0)
					{
						fAngleToSet = MathUtil.GetAngleInZeroTo2PI(fSweepAngle);
					}
					else
					{
						fAngleToSet = -MathUtil.GetAngleInZeroTo2PI(Math.Abs(fSweepAngle));
					}

					// The result is an elliptical arc with ratio 1 and a circular-arc manipulator,
					// matching what ExplodeShape passes through unchanged.
					LorderiaEllipticalArc circularArc = (LorderiaEllipticalArc)(ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc));
					circularArc.Manipulator = ShapeFactory.GetManipulator(Shapes.Manipulator.LorderiaManipulatorType.CircularArc);
					circularArc.MajorLength = MajorLength;
					circularArc.RatioMinorMajor = 1.0f;
					circularArc.CenterPoint = CenterPoint;
					circularArc.StartAngle = fStartAngle;
					circularArc.SweepAngle = fAngleToSet;
					circularArc.AxisAngle = 0.0f;
					resultArc = circularArc;
				}
			}
			return resultArc;

		}

		/// <summary>
		/// Finds the intersection of the perpendicular bisectors of (Point A) --> (Point B) and (Point C) --> (Point D).
		/// </summary>
		/// <param name="pointA"></param>
		/// <param name="pointB"></param>
		/// <param name="pointC"></param>
		/// <param name="pointD"></param>
		/// <returns></returns>
		private static LorderiaPoint FindCenter(LorderiaPoint pointA, LorderiaPoint pointB, LorderiaPoint pointC, LorderiaPoint pointD)
		{
			// A null result from the intersection means no centre; DrawToolPointsToShape checks
			// for it.
			LineEquation Line1 = LineEquation.FindPerpendicularBisectorLineEquation(pointA, pointB);
			LineEquation Line2 = LineEquation.FindPerpendicularBisectorLineEquation(pointC, pointD);

			return Line1.Intersection(Line2);
		}
		/// <summary>
		/// Explodes an Lorderia Path.
		/// Adds result shapes to the list.
		/// </summary>
		private static Boolean ExplodePath(LorderiaPath path, ShapeExplodeResult result, float tolerance, Boolean keepUnmatchedShapes)
		{
			//Convert the Path into shapes
			List<LorderiaShape> pathShapes = ExplodePathToShapes(path);
			// Path segments are re-dispatched through ExplodeShape, so a segment that is itself
			// composite is exploded further.
			foreach (LorderiaShape shape in pathShapes)
			{
				if (ExplodeShape(shape, result, tolerance, keepUnmatchedShapes) == false)
				{
					result.ResultShapesNotMatchingDestinationTypes.Add(shape.Clone());

					if (keepUnmatchedShapes)
					{
						result.ResultShapes.Add(shape.Clone());
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Explodes an Lorderia Simple Text.
		/// </summary>
		private static Boolean ExplodeSimpleText(LorderiaSimpleText simpleText, ShapeExplodeResult result, Boolean keepUnmatchedShapes)
		{
			float z = simpleText.Location.Z;

			// Scale the text to the final size
			Matrix matrix = new Matrix();
			// Data is scaled down by IntegerScale and then by the text's own scale, then sheared,
			// rotated and moved, each step applied after the previous one.
			matrix.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Shear((float)Math.Tan(simpleText.ItalicAngle), 0.0f, MatrixOrder.Append);
			// TextAngle is converted from radians to degrees because Matrix.Rotate takes degrees.
			matrix.Rotate(simpleText.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
			matrix.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);

			int[] rgData = simpleText.GetLoadedData();

			List<LorderiaShape> LorderiaShapeListList = LogoUtil.ConvertCbnToShapes(rgData, matrix);

			// The matrix is released once the conversion has used it; it is not needed afterwards.
			matrix.Dispose();

			// Dots are reported as unmatched, polylines are broken up further, and arcs and lines
			// are added directly without cloning. Any other type is dropped.
			for (int count = 0; count < LorderiaShapeListList.Count; ++count)
			{
				switch (LorderiaShapeListList[count].ShapeType)
				{
					case LorderiaShapeType.Dot:
						((LorderiaDot)LorderiaShapeListList[count]).Z = z;
						result.ResultShapesNotMatchingDestinationTypes.Add(LorderiaShapeListList[count].Clone());
						if (keepUnmatchedShapes)
						{
							result.ResultShapes.Add(LorderiaShapeListList[count].Clone());
						}
						break;
					case LorderiaShapeType.Polyline:
						SetPolylineZ((LorderiaPolyline)LorderiaShapeListList[count], z);
						ExplodeShapePolyline((LorderiaPolyline)LorderiaShapeListList[count], result.ResultShapes);
						break;
					case LorderiaShapeType.EllipticalArc:
						((LorderiaEllipticalArc)LorderiaShapeListList[count]).CenterPoint.Z = z;
						// The converted shape itself is stored, not a clone, since it was created
						// by the conversion above.
						result.ResultShapes.Add(LorderiaShapeListList[count]);
						break;
					case LorderiaShapeType.Line:
						SetLineZ((LorderiaLine)LorderiaShapeListList[count], z);
						result.ResultShapes.Add(LorderiaShapeListList[count]);
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Explodes an Lorderia Text.
		/// </summary>
		private static Boolean ExplodeText(LorderiaText text, ShapeExplodeResult result, Boolean keepUnmatchedShapes)
		{
			float z = text.Location.Z;

			// Scale the text to the final size
			Matrix matrix = new Matrix();
			matrix.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);
			matrix.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);

			int[] rgData = text.GetLoadedData();

			List<LorderiaShape> LorderiaShapeListList = LogoUtil.ConvertCbnToShapes(rgData, matrix);

			matrix.Dispose();

			for (int count = 0; count < LorderiaShapeListList.Count; ++count)
			{
				switch (LorderiaShapeListList[count].ShapeType)
				{
					case LorderiaShapeType.Dot:
						((LorderiaDot)LorderiaShapeListList[count]).Z = z;
						result.ResultShapesNotMatchingDestinationTypes.Add(LorderiaShapeListList[count].Clone());
						if (keepUnmatchedShapes)
						{
							result.ResultShapes.Add(LorderiaShapeListList[count].Clone());
						}
						break;
					case LorderiaShapeType.Polyline:
						SetPolylineZ((LorderiaPolyline)LorderiaShapeListList[count], z);
						ExplodeShapePolyline((LorderiaPolyline)LorderiaShapeListList[count], result.ResultShapes);
						break;
					case LorderiaShapeType.EllipticalArc:
						((LorderiaEllipticalArc)LorderiaShapeListList[count]).CenterPoint.Z = z;
						result.ResultShapes.Add(LorderiaShapeListList[count]);
						break;
					case LorderiaShapeType.Line:
						SetLineZ((LorderiaLine)LorderiaShapeListList[count], z);
						result.ResultShapes.Add(LorderiaShapeListList[count]);
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Explodes an Lorderia Path Text.
		/// </summary>
		private static Boolean ExplodePathText(LorderiaPathText pathText, ShapeExplodeResult result, Boolean keepUnmatchedShapes)
		{
			// Unlike the other text handlers, there is no translation to a location and Z is fixed
			// at 0.
			float z = 0.0f;

			// Scale the text to the final size
			Matrix matrix = new Matrix();
			matrix.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, MatrixOrder.Append);
			// No translation is appended after the rotation, so the shapes stay around the data
			// origin.
			matrix.Rotate(pathText.TextAngle * 180.0f / (float)Math.PI, MatrixOrder.Append);

			int[] rgData = pathText.GetLoadedData();

			List<LorderiaShape> LorderiaShapeListList = LogoUtil.ConvertCbnToShapes(rgData, matrix);

			matrix.Dispose();

			for (int count = 0; count < LorderiaShapeListList.Count; ++count)
			{
				switch (LorderiaShapeListList[count].ShapeType)
				{
					case LorderiaShapeType.Dot:
						((LorderiaDot)LorderiaShapeListList[count]).Z = z;
						result.ResultShapesNotMatchingDestinationTypes.Add(LorderiaShapeListList[count].Clone());
						if (keepUnmatchedShapes)
						{
							result.ResultShapes.Add(LorderiaShapeListList[count].Clone());
						}
						break;
					case LorderiaShapeType.Polyline:
						SetPolylineZ((LorderiaPolyline)LorderiaShapeListList[count], z);
						ExplodeShapePolyline((LorderiaPolyline)LorderiaShapeListList[count], result.ResultShapes);
						break;
					case LorderiaShapeType.EllipticalArc:
						((LorderiaEllipticalArc)LorderiaShapeListList[count]).CenterPoint.Z = z;
						result.ResultShapes.Add(LorderiaShapeListList[count]);
						break;
					case LorderiaShapeType.Line:
						SetLineZ((LorderiaLine)LorderiaShapeListList[count], z);
						result.ResultShapes.Add(LorderiaShapeListList[count]);
						break;
				}
			}
			return true;
		}
		#endregion
	}
}
