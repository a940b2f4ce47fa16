/*
 * Applies geometric edits and hit tests to IxtadorPathText shapes, casting each incoming
 * IxtadorShape to that type, so any other shape type fails with an InvalidCastException. Move,
 * Rotate and Scale change the underlying Path unless Associativity is set. The Scale overloads
 * also rebuild TextAngle and ItalicAngle by pushing two reference axes through the text's
 * scale-and-rotate matrix, and they scale the RTF text, StartOffset and PathTextSpace before
 * calling InvalidateLoadedData. The rectangle and distance tests turn GetLoadedData into segments
 * and loose vertices through LogoUtil.ConvertCbnToPoints. The Boundary methods transform the
 * CbnLowerLeft/CbnUpperRight box under scale, shear and rotation and read its extremes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;
using Ixtador.Framework.Native;

namespace Ixtador.Framework.Shapes.Manipulator
{
	/// <summary>
	/// This class implements the IManipulator interface to provide shape geom
	/// manipulation (Rotate, Scale, Transform, etc.) operations to the IxtadorPathText class.
	/// All methods in this class receive IShape as the first parameter, but
	/// the IShape parameter is in fact a IxtadorText. IxtadorText is passed as the IShape
	/// parameter rather than by reference (i.e. PathText Text) for several reason, one
	/// of them being disallow calling from non drawing area GUI code (i.e. Tool box).
	/// </summary>
	//*****************************************************************************
	public sealed class PathTextManipulator : IShapeManipulator
	{
		//*************************************************************************
		#region IManipulator Members

		public IxtadorManipulatorType ManipulatorType
		{
			// Constant tag identifying this manipulator as the one for path text.
			get { return IxtadorManipulatorType.PathText; }
		}
		
		public IxtadorShape Clone(IxtadorShape shape)
		{
			// The factory result is cast straight to IxtadorPathText, so the factory must return
			// that type for PathText or the cast throws.
			IxtadorPathText cloneShape = (IxtadorPathText) ShapeFactory.CreateShape(IxtadorShapeType.PathText);
			// Copy fills the fresh instance from the source, and the clone is returned without any
			// further change.
			cloneShape.Copy(shape);
			return cloneShape;
		}

		public void Move(IxtadorShape shape, float dx, float dy)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			// With Associativity set, nothing happens: the path is not moved and the loaded data
			// is not invalidated.
			if (!text.Associativity)
			{
				text.Path.Move(dx, dy);
				// Invalidation follows the path change, so later hit tests or boundary queries do
				// not read data from before the move.
				text.InvalidateLoadedData();
			}
		}

		public void Rotate(IxtadorShape shape, float angle)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			// Same guard as Move: associative text ignores the rotation, and TextAngle is left
			// unchanged either way.
			if (!text.Associativity)
			{
				text.Path.Rotate(angle);
				text.InvalidateLoadedData();
			}
		}

		public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			if (!text.Associativity)
			{
				// The path turns about refPoint instead of the default centre that the
				// single-argument Rotate overload of Path uses.
				text.Path.Rotate(angle, refPoint);
				text.InvalidateLoadedData();
			}
		}

		public void Scale(IxtadorShape shape, float scaleFactor)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			if (!text.Associativity)
			{
				// Only the path is guarded by Associativity; the angle, text, spacing and
				// invalidation steps below run for associative text as well.
				text.Path.Scale(scaleFactor);
			}

			//to calculate new direction angle and inclination angle, i scale and rotate two points
			//(10000, 0) -- full scale point to x axis
			//(0, -10000) -- full scale point to y axis
			IxtadorPoint pt1 = new IxtadorPoint(10000f, 0f);
			// The second axis points along negative Y, a quarter turn behind the first, so any
			// shear or mirroring shows up as a change in the angle between them.
			IxtadorPoint pt2 = new IxtadorPoint(0f, -10000f);

			//get transformation matrix
			Matrix matrix = new Matrix();
			// Scale comes before rotation because of MatrixOrder.Append, so the axes are first
			// stretched by the text's own X and Y scales and then turned by TextAngle.
			matrix.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			// TextAngle is held in radians, while Matrix.Rotate takes degrees, hence the 180/π
			// conversion.
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);

			pt1.Transform(matrix);
			pt2.Transform(matrix);
			// The new factor is applied after the existing transform, so a negative factor flips
			// both axes through the origin, which turns TextAngle by half a turn.
			pt1.Scale(scaleFactor);
			pt2.Scale(scaleFactor);
			IxtadorPoint zeroPoint = new IxtadorPoint(0f, 0f);
			// The origin is scaled the same way as the two axis points, so the angles below are
			// measured from where the origin lands; for a scale about (0,0) it stays at (0,0).
			zeroPoint.Scale(scaleFactor);
			// The new TextAngle is the direction of the transformed X axis as seen from the scaled
			// origin.
			text.TextAngle = zeroPoint.DirectionAngleTo(pt1);

			//calculate inclination
			float tmpAngle = zeroPoint.DirectionAngleTo(pt2);

			// With no shear, the Y-axis point lies at TextAngle plus 3π/2, so the expression comes
			// to zero and ItalicAngle is zero. Any other position of that point gives the
			// deviation from that quarter turn, which is then wrapped into the zero to 2π range.
			float newAngle = MathUtil.GetAngleInZeroTo2PI((float) (text.TextAngle + (3.0f * Math.PI / 2.0f) - tmpAngle));
			text.ItalicAngle = newAngle;

			// Only the magnitude is passed on, so a factor of -2 scales the font sizes, offset and
			// spacing the same way as 2 does.
			float absoluteScaleFactor = Math.Abs(scaleFactor);
			text.Text = TextUtil.ScaleRtfText(text.Text, absoluteScaleFactor);

			// StartOffset is computed as a value and handed to the helper, which keeps it only if
			// it still fits on the path that has already been scaled above.
			Update_StartOffset_And_PathTextSpace_After_Scaling(text, text.StartOffset * absoluteScaleFactor);
			// PathTextSpace is scaled even when Associativity is set, unlike the path and
			// StartOffset.
			text.PathTextSpace *= absoluteScaleFactor;

			// Called after every property change so loaded data reflects the new angles, text and
			// spacing.
			text.InvalidateLoadedData();
		}

		/// <summary>
		/// Path text is scaled by a single uniform factor, even when the caller asks for different
		/// X and Y factors.
		/// </summary>
		public void Scale(IxtadorShape shape, float scaleX, float scaleY)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			float scale = 1f;
			// The factor that departs most from 1 wins. For example, scaleX 1.5 and scaleY 0.8
			// give deviations 0.5 and 0.2, so 1.5 is used. Ties go to scaleY, and the sign is
			// dropped in both branches.
			if(Math.Abs(scaleX - 1.0f) > Math.Abs(scaleY - 1.0f))
			{
				scale = Math.Abs(scaleX);
			}
			else
			{
				scale = Math.Abs(scaleY);
			}

			if (!text.Associativity)
			{
				// The path gets the chosen uniform factor, not scaleX and scaleY separately.
				text.Path.Scale(scale);
			}

			//to calculate new direction angle and inclination angle, i scale and rotate two points
			//(10000, 0) -- full scale point to x axis
			//(0, -10000) -- full scale point to y axis
			IxtadorPoint pt1 = new IxtadorPoint(10000f, 0f);
			IxtadorPoint pt2 = new IxtadorPoint(0f, -10000f);

			//get transformation matrix
			Matrix matrix = new Matrix();
			matrix.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);

			pt1.Transform(matrix);
			pt2.Transform(matrix);
			// Because scale was made positive above, this overload never flips the axes, so only
			// the text's own ScaleX, ScaleY and TextAngle set the angles below.
			pt1.Scale(scale);
			pt2.Scale(scale);
			IxtadorPoint zeroPoint = new IxtadorPoint(0f, 0f);
			zeroPoint.Scale(scale);
			text.TextAngle = zeroPoint.DirectionAngleTo(pt1);

			//calculate inclination
			float tmpAngle = zeroPoint.DirectionAngleTo(pt2);

			float newAngle = MathUtil.GetAngleInZeroTo2PI((float) (text.TextAngle + (3.0f * Math.PI / 2.0f) - tmpAngle));
			text.ItalicAngle = newAngle;

			// scale is already non-negative here, so no further Math.Abs is needed before scaling
			// the RTF text, offset and spacing.
			text.Text = TextUtil.ScaleRtfText(text.Text, scale);

			// As in the other overloads, StartOffset is checked against the path after it has been
			// scaled.
			Update_StartOffset_And_PathTextSpace_After_Scaling(text, text.StartOffset * scale);
			text.PathTextSpace *= scale;

			text.InvalidateLoadedData();
		}

		/// <summary>
		/// Same steps as the two-factor Scale, except that the path and the reference points are
		/// scaled about refPoint instead of the origin.
		/// </summary>
		public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
		{
			IxtadorPathText text = (IxtadorPathText) shape;

			float scale = 1f;
			if(Math.Abs(scaleX - 1.0f) > Math.Abs(scaleY - 1.0f))
			{
				scale = Math.Abs(scaleX);
			}
			else
			{
				scale = Math.Abs(scaleY);
			}

			if (!text.Associativity)
			{
				// Both axes get the same chosen factor about refPoint, which keeps the path's
				// proportions.
				text.Path.Scale(scale, scale, refPoint);
			}

			//to calculate new direction angle and inclination angle, i scale and rotate two points
			//(10000, 0) -- full scale point to x axis
			//(0, -10000) -- full scale point to y axis
			IxtadorPoint pt1 = new IxtadorPoint(10000f, 0f);
			IxtadorPoint pt2 = new IxtadorPoint(0f, -10000f);

			//get transformation matrix
			Matrix matrix = new Matrix();
			matrix.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);

			pt1.Transform(matrix);
			pt2.Transform(matrix);
			// The axis points are scaled about refPoint, which shifts them as well as stretching
			// them.
			pt1.Scale(scale, scale, refPoint);
			pt2.Scale(scale, scale, refPoint);
			IxtadorPoint zeroPoint = new IxtadorPoint(0f, 0f);
			// Scaling the origin about refPoint applies the same shift, so the direction from it
			// to each axis point depends only on the factor. The angles come out the same as in
			// the origin-based overload.
			zeroPoint.Scale(scale, scale, refPoint);
			text.TextAngle = zeroPoint.DirectionAngleTo(pt1);

			//calculate inclination
			float tmpAngle = zeroPoint.DirectionAngleTo(pt2);

			float newAngle = MathUtil.GetAngleInZeroTo2PI((float) (text.TextAngle + (3.0f * Math.PI / 2.0f) - tmpAngle));
			text.ItalicAngle = newAngle;

			text.Text = TextUtil.ScaleRtfText(text.Text, scale);

			Update_StartOffset_And_PathTextSpace_After_Scaling(text, text.StartOffset * scale);
			text.PathTextSpace *= scale;

			text.InvalidateLoadedData();
		}

        /// <summary>
        /// this function updates the StartOffset and PathTextSpace after scaling 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="newStartOffSet"></param>
		//***********************************************************************
		private static void Update_StartOffset_And_PathTextSpace_After_Scaling(IxtadorPathText text, float newStartOffSet)
		{
            //for non-associative text, recalculate StartOffset so that the text can fit in
            //the path after scaling
            if (!text.Associativity)
            {
                // This measures the path that was scaled earlier in the caller, so the limit
                // matches the new geometry.
                float pathLength = PathTextUtil.FindLengthOfShape(text.Path);
				// An offset inside the path is kept. For a path of length 50 and an old offset of
				// 30 doubled to 60, 60 is not less than 50, so the next branch applies.
				if (newStartOffSet < pathLength)
                {
					text.StartOffset = newStartOffSet;
                }
                else
                {
                    // An offset that would fall at or past the end of the path is reset to the
                    // start, rather than clamped to the length.
                    text.StartOffset = 0f;
                }
            }
		}

		#endregion
		//***********************************************************************
		#region Unsupported IManipulator methods

		public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
		{
			/// This function has been deprecated since 6.0.1 daily release.
			//  Transform function is no longer needed since BIS handles the entire editing.
			return null;
		}
		
		//*************************************************************************
		/// <summary>
		/// DEPRECATED
		/// </summary>
		public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
		{
			// Always reports a miss, whatever the point.
			return false;
		}

		//*************************************************************************
		/// <summary>
		/// DEPRECATED
		/// </summary>
		public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
		{
			// Always answers Nondeterministic, so callers cannot use this to place a point
			// relative to the shape.
			return PointLocation.Nondeterministic;
		}

		#endregion
		//***********************************************************************

		#region IShapeManipulator Members

		//***********************************************************************
		public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			// Like the other hit tests below, this builds a scale-then-rotate matrix with no
			// shear, unlike the Boundary methods, which add a shear from ItalicAngle.
			IxtadorPathText text = (IxtadorPathText) shape;
			Matrix matrix = new Matrix();
			matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
			PointF[] nondeterministicVertices;
			// The returned array holds segment endpoints in pairs, and loose vertices come back
			// separately through the out parameter.
			PointF[] pts = LogoUtil.ConvertCbnToPoints(text.GetLoadedData(), matrix, out nondeterministicVertices);
			// The matrix is disposed as soon as the points are converted, since it is not needed
			// after that.
			matrix.Dispose();

			// Steps by two and reads i + 1, so the array must have an even length. Only segments
			// are tested here; the loose vertices are not consulted.
			for (int i = 0; i < pts.Length; i += 2)
			{
				PointF pt1 = pts[i];
				PointF pt2 = pts[i + 1];
				if (RectangleUtil.CrossesRectangle(pt1.X, pt1.Y, pt2.X, pt2.Y, rect))
				{
					return true;
				}
			}
			return false;
		}

		//***********************************************************************
		public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			Matrix matrix = new Matrix();
			matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
			PointF[] nondeterministicVertices;
			// Same conversion as CrossesRectangle, but here both the segments and the loose
			// vertices take part.
			PointF[] pts = LogoUtil.ConvertCbnToPoints(text.GetLoadedData(), matrix, out nondeterministicVertices);
			matrix.Dispose();
			// Empty loaded data reports false, so an empty shape is never inside a rectangle.
			if (pts.Length > 0 || nondeterministicVertices.Length > 0)
			{
				// Every segment must lie fully inside; the first that does not ends the test.
				for (int i = 0; i < pts.Length; i += 2)
				{
					PointF pt1 = pts[i];
					PointF pt2 = pts[i + 1];
					if (!RectangleUtil.InsideRectangle(pt1.X, pt1.Y, pt2.X, pt2.Y, rect))
					{
						return false;
					}
				}
				// Loose vertices must also lie inside, tested as single points.
				for (int i = 0; i < nondeterministicVertices.Length; i ++)
				{
					if (!rect.PointIsInside(nondeterministicVertices[i].X, nondeterministicVertices[i].Y))
					{
						return false;
					}
				}
				// Reached only when all segments and all vertices passed.
				return true;
			}
			return false;
		}

		//***********************************************************************
		public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			Matrix matrix = new Matrix();
			matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
			
			//Compute cbn points.
			PointF[] nondeterministicVertices;
			// Segments and loose vertices are both checked, and any single hit is enough.
			PointF[] pts = LogoUtil.ConvertCbnToPoints(text.GetLoadedData(), matrix, out nondeterministicVertices);
			matrix.Dispose();

			//Loop thru all cbn segments.
			for (int i = 0; i < pts.Length; i += 2)
			{
				PointF pt1 = pts[i];
				PointF pt2 = pts[i + 1];

				//Return true if any of the cbn segment is crossing or inside.
				if (RectangleUtil.CrossesRectangle(pt1.X, pt1.Y, pt2.X, pt2.Y, rect) || RectangleUtil.InsideRectangle(pt1.X, pt1.Y, pt2.X, pt2.Y, rect))
				{
					return true;
				}
			}

			//Loop thru all nondeterministic points.
			for (int i = 0; i < nondeterministicVertices.Length; i ++)
			{
				// A loose vertex counts only if it is inside; a vertex cannot cross an edge.
				if (rect.PointIsInside(nondeterministicVertices[i].X, nondeterministicVertices[i].Y))
				{
					return true;
				}
			}

			// Also the result when the loaded data yields no points at all.
			return false;
		}

		//***********************************************************************
		public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			// Distances are kept squared while comparing, and the square root is taken once at the
			// end.
			float shortestDist = float.PositiveInfinity;
			// Stays -1 when there is nothing to measure, so callers get -1 instead of infinity for
			// an empty shape.
			float shPtDist = -1f;
			
			Matrix matrix = new Matrix();
			matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
			PointF[] nondeterministicVertices;
			// Same scale-and-rotate conversion as the rectangle tests, so the point is compared
			// against the same segments and vertices.
			PointF[] pts = LogoUtil.ConvertCbnToPoints(text.GetLoadedData(), matrix, out nondeterministicVertices);
			matrix.Dispose();
			
			//We need at least one cbn segment or one nondeterministic point.
			//Note that one cbn segment is equavelant to two cbn points.
			if (pts.Length > 0 || nondeterministicVertices.Length > 0)
			{
				for (int j = 0; j < pts.Length; j += 2)
				{
					float x1 = pts[j].X;
					float y1 = pts[j].Y;
					float X2minusX1 = pts[j + 1].X - x1;
					float Y2minusY1 = pts[j + 1].Y	- y1;
					float XminusX1 = point.X - x1;
					float YminusY1 = point.Y - y1;
					// The dot product is the projection of the point onto the segment, scaled by
					// its length. A foot before the start or past the end is moved to that end.
					float dotProduct = X2minusX1 * XminusX1 + Y2minusY1 * YminusY1;
					float Ssquare = X2minusX1 * X2minusX1 + Y2minusY1 * Y2minusY1;
					// u is in [0, 1] and locates the foot of the perpendicular. For example, a
					// segment from (0,0) to (10,0) and a point at (4,3) give dot 40 and S² 100, so
					// u is 0.4. The foot is (4,0) and the squared distance is 9.
					float u = 0.0f;
					// A foot of the perpendicular before the start leaves u at 0, and one past the
					// end sets u to 1. A zero-length segment gives a dot product of 0, so the
					// division is never reached with Ssquare at 0.
					if (dotProduct > 0.0f)
						u = Ssquare > dotProduct ? dotProduct / Ssquare : 1.0f;
					// The squared distance from the point to the clamped foot on the segment.
					float tmp = (u * X2minusX1 + x1 - point.X) * (u * X2minusX1 + x1 - point.X) + (u * Y2minusY1 + y1 - point.Y) *
						(u * Y2minusY1 + y1 - point.Y);

					if (shortestDist > tmp)
					{
						shortestDist = tmp;
					}
				}
				for (int j = 0; j < nondeterministicVertices.Length; j++)
				{
					// Squared distance from the point to each loose vertex, compared against the
					// best segment distance.
					float tmp = (point.X - nondeterministicVertices[j].X) * (point.X - nondeterministicVertices[j].X) + 
						(point.Y - nondeterministicVertices[j].Y) * (point.Y - nondeterministicVertices[j].Y);
					if (shortestDist > tmp)
					{
						shortestDist = tmp;
					}
				}
				// One square root on the smallest squared distance; in the example above, 9
				// becomes 3.
				shPtDist = (float) Math.Sqrt(shortestDist);
			}
			return shPtDist;
		}

		//***********************************************************************
		/// <summary>
		/// DEPRECATED
		/// </summary>
		public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
		{
			// Always null, so callers must handle a missing closest point.
			return null;
		}

		//***********************************************************************
		public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			// Both corners of the cbn box must exist, and otherwise the method returns false and
			// minimumX keeps the value the caller passed in.
			if (text.CbnLowerLeft != null)
			{
				if (text.CbnUpperRight != null)
				{
					// The four corners of the local cbn box, taken in order: lower left, lower
					// right, upper right, upper left.
					IxtadorPoint[] vertices = new IxtadorPoint[4];

					//Get transformation matrix.
					Matrix matrix = new Matrix();
					// This matrix has no translation, so the corners stay relative to the origin
					// of the cbn coordinates.
					matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
					// Shear by tan(ItalicAngle) in X, applied after the scale and before the
					// rotation. With ScaleX and ScaleY equal to IntegerScale, ItalicAngle π/4 and
					// TextAngle 0, the box (0,0)-(10,5) becomes (0,0), (10,0), (15,5), (5,5).
					matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
					// Rotation comes last, so the sheared box is turned by TextAngle about the
					// origin.
					matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
					
					//Get cbn points in local coordinate.
					vertices[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
					vertices[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
					vertices[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
					vertices[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);

					//Transform all four points at once.
					PointUtil.TransformPoints(matrix, vertices);
					matrix.Dispose();
					
					//Find min.
					float min = float.PositiveInfinity;
					// The smallest X over the four transformed corners; in the sheared example
					// above that is 0.
					foreach (IxtadorPoint point in vertices)
					{
						if (min > point.X)
						{
							min = point.X;
						}
					}
					minimumX = min;
					return true;
				}
			}
			return false;
		}

		//***********************************************************************
		public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
		{
			// Same corner transform as BoundaryMinimumX, reading Y instead; false leaves minimumY
			// untouched.
			IxtadorPathText text = (IxtadorPathText) shape;
			if (text.CbnLowerLeft != null)
			{
				if (text.CbnUpperRight != null)
				{
					IxtadorPoint[] vertices = new IxtadorPoint[4];

					//Get transformation matrix.
					Matrix matrix = new Matrix();
					matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
					matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
					matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
					
					//Get cbn points in local coordinate.
					vertices[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
					vertices[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
					vertices[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
					vertices[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
					
					//Transform all four points at once.
					PointUtil.TransformPoints(matrix, vertices);
					matrix.Dispose();
					
					//Find min.
					float min = float.PositiveInfinity;
					foreach (IxtadorPoint point in vertices)
					{
						if (min > point.Y)
						{
							min = point.Y;
						}
					}
					minimumY = min;
					return true;
				}
			}
			return false;
		}

		//***********************************************************************
		public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
		{
			// Same corner transform as BoundaryMinimumX, taking the largest X; in the sheared
			// example that is 15.
			IxtadorPathText text = (IxtadorPathText) shape;
			if (text.CbnLowerLeft != null)
			{
				if (text.CbnUpperRight != null)
				{
					IxtadorPoint[] vertices = new IxtadorPoint[4];
					//Get transformation matrix.
					Matrix matrix = new Matrix();
					matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
					matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
					matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
					
					//Get cbn points in local coordinate.
					vertices[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
					vertices[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
					vertices[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
					vertices[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
					
					//Transform all four points at once.
					PointUtil.TransformPoints(matrix, vertices);
					matrix.Dispose();
					
					//Find max.
					float max = float.NegativeInfinity;
					foreach (IxtadorPoint point in vertices)
					{
						if (max < point.X)
						{
							max = point.X;
						}
					}
					maximumX = max;
					return true;
				}
			}
			return false;
		}

		//***********************************************************************
		public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
		{
			// Same corner transform, taking the largest Y; false leaves maximumY untouched.
			IxtadorPathText text = (IxtadorPathText) shape;
			if (text.CbnLowerLeft != null)
			{
				if (text.CbnUpperRight != null)
				{
					IxtadorPoint[] vertices = new IxtadorPoint[4];
					//Get transformation matrix.
					Matrix matrix = new Matrix();
					matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
					matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
					matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
					
					//Get cbn points in local coordinate.
					vertices[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
					vertices[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
					vertices[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
					vertices[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
					
					//Transform all four points at once.
					PointUtil.TransformPoints(matrix, vertices);
					matrix.Dispose();
					
					//Find max.
					float max = float.NegativeInfinity;
					foreach (IxtadorPoint point in vertices)
					{
						if (max < point.Y)
						{
							max = point.Y;
						}
					}
					maximumY = max;
					return true;
				}
			}
			return false;
		}

		//***********************************************************************
		public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
		{
			// Writes into the caller's point instead of returning a new one; on false the point is
			// left as it was.
			IxtadorPathText text = (IxtadorPathText) shape;
			if (text.CbnLowerLeft != null)
			{
				if (text.CbnUpperRight != null)
				{
					IxtadorPoint[] vertices = new IxtadorPoint[4];

					//Get transformation matrix.
					Matrix matrix = new Matrix();
					matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
					matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
					matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
					
					//Get cbn points in local coordinate.
					vertices[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
					vertices[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
					vertices[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
					vertices[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);

					//Transform all four points at once.
					PointUtil.TransformPoints(matrix, vertices);
					matrix.Dispose();
					
					//Find lower lefter.
					float minx = float.PositiveInfinity;
					float miny = float.PositiveInfinity;
					foreach (IxtadorPoint point in vertices)
					{
						if (minx > point.X)
						{
							minx = point.X;
						}
						if (miny > point.Y)
						{
							miny = point.Y;
						}
					}
					// X and Y come from the minimum over all corners, so after a rotation they may
					// not belong to the same corner.
					lowerLeftCorner.X = minx;
					lowerLeftCorner.Y = miny;
					return true;
				}
			}
			return false;
		}

		//***********************************************************************
		public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
		{
			// Mirrors BoundaryLowerLeftCorner with maxima, filling the caller's point only when
			// both cbn corners exist.
			IxtadorPathText text = (IxtadorPathText) shape;
			if (text.CbnLowerLeft != null)
			{
				if (text.CbnUpperRight != null)
				{
					IxtadorPoint[] vertices = new IxtadorPoint[4];
					//Get transformation matrix.
					Matrix matrix = new Matrix();
					matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
					matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
					matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
					
					//Get cbn points in local coordinate.
					vertices[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
					vertices[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
					vertices[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
					vertices[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
					
					//Transform all four points at once.
					PointUtil.TransformPoints(matrix, vertices);
					matrix.Dispose();
					
					//Find upper righter.
					float maxx = float.NegativeInfinity;
					float maxy = float.NegativeInfinity;
					foreach (IxtadorPoint point in vertices)
					{
						if (maxx < point.X)
						{
							maxx = point.X;
						}
						if (maxy < point.Y)
						{
							maxy = point.Y;
						}
					}
					// As with the lower-left corner, X and Y are independent maxima, not one
					// transformed corner.
					upperRightCorner.X = maxx;
					upperRightCorner.Y = maxy;
					return true;
				}
			}
			return false;
		}

		//***********************************************************************
		public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
		{
			// Fills both corners of the caller's rectangle in one pass over the transformed box;
			// on false the rectangle is unchanged.
			IxtadorPathText text = (IxtadorPathText) shape;
			if (text.CbnLowerLeft != null)
			{
				if (text.CbnUpperRight != null)
				{
					IxtadorPoint[] vertices = new IxtadorPoint[4];

					//Get transformation matrix.
					Matrix matrix = new Matrix();
					matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
					matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
					matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
					
					//Get cbn points in local coordinate.
					vertices[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
					vertices[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
					vertices[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
					vertices[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
					
					//Transform all four points at once.
					PointUtil.TransformPoints(matrix, vertices);
					matrix.Dispose();
					
					//Find lower lefter and upper righter.
					float minx = float.PositiveInfinity;
					float miny = float.PositiveInfinity;
					float maxx = float.NegativeInfinity;
					float maxy = float.NegativeInfinity;
					foreach (IxtadorPoint point in vertices)
					{
						if (minx > point.X)
						{
							minx = point.X;
						}
						if (miny > point.Y)
						{
							miny = point.Y;
						}
						if (maxx < point.X)
						{
							maxx = point.X;
						}
						if (maxy < point.Y)
						{
							maxy = point.Y;
						}
					}
					// The lower-left and upper-right points of the passed rectangle are updated in
					// place, so no new points are assigned to it.
					shapeBoundary.LowerLeftPoint.X = minx;
					shapeBoundary.LowerLeftPoint.Y = miny;
					shapeBoundary.UpperRightPoint.X = maxx;
					shapeBoundary.UpperRightPoint.Y = maxy;
					return true;
				}
			}
			return false;
		}

		//***********************************************************************
		public bool BoundaryWidth(IxtadorShape shape, ref float width)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			// Same precondition as the other Boundary methods, written as an early return.
			if (text.CbnLowerLeft == null || text.CbnUpperRight == null)
			{
				return false;
			}
			IxtadorPoint[] rectangle = new IxtadorPoint[4];
			//Get transformation matrix.
			Matrix matrix = new Matrix();
			matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
			
			//Get cbn points in local coordinate.
			rectangle[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
			rectangle[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
			rectangle[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
			rectangle[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
			
			//Transform all four points at once.
			PointUtil.TransformPoints(matrix, rectangle);
			matrix.Dispose();

			//Find left and right.
			float minx = float.PositiveInfinity;
			float maxx = float.NegativeInfinity;
			foreach (IxtadorPoint point in rectangle)
			{
				if (minx > point.X)
				{
					minx = point.X;
				}
				if (maxx < point.X)
				{
					maxx = point.X;
				}
			}
			// Width of the axis-aligned box around the transformed corners; the sheared example
			// gives 15 − 0 = 15.
			width = maxx - minx;
			return true;
		}

		//***********************************************************************
		public bool BoundaryHeight(IxtadorShape shape, ref float height)
		{
			IxtadorPathText text = (IxtadorPathText) shape;
			// Returns false before touching height when either cbn corner is missing.
			if (text.CbnLowerLeft == null || text.CbnUpperRight == null)
			{
				return false;
			}
			IxtadorPoint[] rectangle = new IxtadorPoint[4];
			//Get transformation matrix.
			Matrix matrix = new Matrix();
			matrix.Scale((float)text.ScaleX / TextNativeMethods.IntegerScale, (float)text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
			matrix.Shear((float)Math.Tan(text.ItalicAngle), 0.0f, MatrixOrder.Append);
			matrix.Rotate(text.TextAngle * 180.0f / (float) Math.PI, MatrixOrder.Append);
			
			//Get cbn points in local coordinate.
			rectangle[0] = text.CbnLowerLeft.ToIxtadorPoint().Clone();
			rectangle[1] = new IxtadorPoint(text.CbnUpperRight.X, text.CbnLowerLeft.Y);
			rectangle[2] = text.CbnUpperRight.ToIxtadorPoint().Clone();
			rectangle[3] = new IxtadorPoint(text.CbnLowerLeft.X, text.CbnUpperRight.Y);
			
			//Transform all four points at once.
			PointUtil.TransformPoints(matrix, rectangle);
			matrix.Dispose();
			
			//Find bottom and top.
			float miny = float.PositiveInfinity;
			float maxy = float.NegativeInfinity;
			foreach (IxtadorPoint point in rectangle)
			{
				if (miny > point.Y)
				{
					miny = point.Y;
				}
				if (maxy < point.Y)
				{
					maxy = point.Y;
				}
			}
			// Height of the axis-aligned box; in the sheared example the corners span Y from 0 to
			// 5, giving 5.
			height = maxy - miny;
			return true;
		}

		#endregion
	}
}
