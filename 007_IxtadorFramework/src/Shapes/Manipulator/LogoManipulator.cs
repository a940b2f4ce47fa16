/*
 * Implements the manipulator interface for logo shapes: moving, rotating and scaling a logo,
 * finding its bounding box, testing whether a point lies inside it, and relating its drawn outline
 * to a rectangle or a point. Move, Rotate and Scale first rebuild three corners from Location,
 * Width, Height, LogoAngle and ItalicAngle, transform those corners, and then derive the stored
 * values back from them through AdjustLogoAnglesAndWidths. The rectangle and distance queries walk
 * the logo's CbnData path through ForLogoExecuteCodeBlock. That walk maps the path into drawing
 * space with the GDI+ matrix from CalculateMatrix and hands each segment or point to a callback,
 * which can stop the walk early. The Boundary methods look only at the sheared and rotated box
 * spanned by Width and Height, not at the path.
 */
using System;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixtador.Framework.Shapes.Manipulator
{
	/// <summary>
	/// Has no fields and its helpers are static, so an instance keeps no state between calls and
	/// can serve any number of logos.
	/// </summary>
	public sealed class LogoManipulator : IShapeManipulator
	{
		/// <summary>
		/// Reports which manipulator kind this is, so callers can match a logo shape to this class.
		/// </summary>
		public IxtadorManipulatorType ManipulatorType
		{
			get
			{
				return IxtadorManipulatorType.Logo;
			}
		}

		/// <summary>
		/// Asks the shape factory for a new logo and copies the given shape into it, so the caller
		/// gets a separate object rather than the shape it passed in.
		/// </summary>
		public IxtadorShape Clone(IxtadorShape shape)
		{
			IxtadorShape logo = ShapeFactory.CreateShape(IxtadorShapeType.Logo);
			logo.Copy(shape);

			return logo;
		}

		/// <summary>
		/// Translates the logo by moving its rebuilt corners rather than only Location, so the
		/// stored angles are derived again by the same path that Rotate and Scale use.
		/// </summary>
		public void Move(IxtadorShape shape, float dx, float dy)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;
			// Each corner needs its own clone because Move and Rotate change the point they are
			// called on, and all three start at Location.
			IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

			// The lower-right corner lies Width along the logo's own x axis: it is pushed out
			// unrotated and then turned by LogoAngle about the lower-left corner.
			lowerRightPoint.Move(logo.Width, 0f);
			lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			// The upper-left corner leans by Height·tan(ItalicAngle); for example, Height 10 and
			// ItalicAngle π/4 put it 10 to the right of Location before rotation.
			upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
			upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			// The corners are translated only after the two rotations above, because those
			// rotations pivot on lowerLeftPoint while it still sits at Location.
			lowerLeftPoint.Move(dx, dy);
			lowerRightPoint.Move(dx, dy);
			upperLeftPoint.Move(dx, dy);

			// Location takes the new lower-left corner; AdjustLogoAnglesAndWidths then recomputes
			// LogoAngle and ItalicAngle from all three points, and leaves Width and Height
			// unchanged.
			logo.SetLocation(lowerLeftPoint);
			AdjustLogoAnglesAndWidths(logo, lowerLeftPoint, lowerRightPoint, upperLeftPoint);
		}


		/// <summary>
		/// Rotates the logo through the one-argument IxtadorPoint.Rotate, so it turns about
		/// whatever pivot that overload uses, not about the logo's own corner.
		/// </summary>
		public void Rotate(IxtadorShape shape, float angle)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;
			IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

			lowerRightPoint.Move(logo.Width, 0f);
			lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
			upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			// All three corners get the same turn, so the lower edge's direction, and with it
			// LogoAngle, changes by the angle.
			lowerLeftPoint.Rotate(angle);
			lowerRightPoint.Rotate(angle);
			upperLeftPoint.Rotate(angle);

			logo.SetLocation(lowerLeftPoint);
			AdjustLogoAnglesAndWidths(logo, lowerLeftPoint, lowerRightPoint, upperLeftPoint);
		}


		/// <summary>
		/// Same as the one-argument Rotate, except that every corner turns about refPoint.
		/// </summary>
		public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;
			IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

			lowerRightPoint.Move(logo.Width, 0f);
			lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
			upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			lowerLeftPoint.Rotate(angle, refPoint);
			lowerRightPoint.Rotate(angle, refPoint);
			upperLeftPoint.Rotate(angle, refPoint);

			logo.SetLocation(lowerLeftPoint);
			AdjustLogoAnglesAndWidths(logo, lowerLeftPoint, lowerRightPoint, upperLeftPoint);
		}


		/// <summary>
		/// Scales the three rebuilt corners by one factor and derives Width, Height and the angles
		/// again from where they land.
		/// </summary>
		public void Scale(IxtadorShape shape, float scaleFactor)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;
			IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

			lowerRightPoint.Move(logo.Width, 0f);
			lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
			upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			lowerLeftPoint.Scale(scaleFactor);
			lowerRightPoint.Scale(scaleFactor);
			upperLeftPoint.Scale(scaleFactor);

			// The signs are read before anything is written back, because the lines below replace
			// Width and Height with unsigned distances and then restore these signs.
			bool widthIsNegative = (logo.Width < 0);
			bool heightIsNegative = (logo.Height < 0);

			logo.SetLocation(lowerLeftPoint);
			// AdjustLogoAnglesAndWidths has to run first, because the Height measure below
			// projects against the new LogoAngle.
			AdjustLogoAnglesAndWidths(logo, lowerLeftPoint, lowerRightPoint, upperLeftPoint);

			// Width becomes the new length of the lower edge, with the old sign kept; for example,
			// Width −10 and a factor of 2 give −20.
			if (widthIsNegative)
			{
				logo.Width = -lowerLeftPoint.DistanceTo(lowerRightPoint);
			}
			else
			{
				logo.Width = lowerLeftPoint.DistanceTo(lowerRightPoint);
			}

			// Height is measured by PointUtil.DistanceToProjection from the new lower-left point
			// along LogoAngle to the upper-left point, and takes the old sign back.
			if (heightIsNegative)
			{
				logo.Height = -PointUtil.DistanceToProjection(lowerLeftPoint, logo.LogoAngle, upperLeftPoint);
			}
			else
			{
				logo.Height = PointUtil.DistanceToProjection(lowerLeftPoint, logo.LogoAngle, upperLeftPoint);
			}

			// For a negative factor, both dimensions change sign and LogoAngle turns by a further
			// π on top of the angle AdjustLogoAnglesAndWidths derived.
			if (scaleFactor < 0)
			{
				logo.Width = -(logo.Width);
				logo.LogoAngle = logo.LogoAngle + (float)Math.PI;
				logo.Height = -(logo.Height);
			}
		}


		/// <summary>
		/// Scales x and y by separate factors. An unequal pair can change the slant between the
		/// corners, and that change is read back into ItalicAngle by AdjustLogoAnglesAndWidths.
		/// </summary>
		public void Scale(IxtadorShape shape, float scaleX, float scaleY)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;
			IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

			lowerRightPoint.Move(logo.Width, 0f);
			lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
			upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			lowerLeftPoint.Scale(scaleX, scaleY);
			lowerRightPoint.Scale(scaleX, scaleY);
			upperLeftPoint.Scale(scaleX, scaleY);

			bool widthIsNegative = (logo.Width < 0);
			bool heightIsNegative = (logo.Height < 0);

			logo.SetLocation(lowerLeftPoint);
			AdjustLogoAnglesAndWidths(logo, lowerLeftPoint, lowerRightPoint, upperLeftPoint);

			if (widthIsNegative)
			{
				logo.Width = -lowerLeftPoint.DistanceTo(lowerRightPoint);
			}
			else
			{
				logo.Width = lowerLeftPoint.DistanceTo(lowerRightPoint);
			}

			if (heightIsNegative)
			{
				logo.Height = -PointUtil.DistanceToProjection(lowerLeftPoint, logo.LogoAngle, upperLeftPoint);
			}
			else
			{
				logo.Height = PointUtil.DistanceToProjection(lowerLeftPoint, logo.LogoAngle, upperLeftPoint);
			}

			// A negative x factor negates Width and adds π to LogoAngle; a negative y factor only
			// negates Height, so each axis's sign is handled on its own.
			if (scaleX < 0)
			{
				logo.Width = -(logo.Width);
				logo.LogoAngle = logo.LogoAngle + (float)Math.PI;
			}

			if (scaleY < 0)
			{
				logo.Height = -(logo.Height);
			}
		}


		/// <summary>
		/// Same as the two-factor Scale, but the corners scale about refPoint, so that point stays
		/// fixed.
		/// </summary>
		public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;
			IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
			IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

			lowerRightPoint.Move(logo.Width, 0f);
			lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
			upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

			lowerLeftPoint.Scale(scaleX, scaleY, refPoint);
			lowerRightPoint.Scale(scaleX, scaleY, refPoint);
			upperLeftPoint.Scale(scaleX, scaleY, refPoint);

			bool widthIsNegative = (logo.Width < 0);
			bool heightIsNegative = (logo.Height < 0);

			logo.SetLocation(lowerLeftPoint);
			AdjustLogoAnglesAndWidths(logo, lowerLeftPoint, lowerRightPoint, upperLeftPoint);

			if (widthIsNegative)
			{
				logo.Width = -lowerLeftPoint.DistanceTo(lowerRightPoint);
			}
			else
			{
				logo.Width = lowerLeftPoint.DistanceTo(lowerRightPoint);
			}

			if (heightIsNegative)
			{
				logo.Height = -PointUtil.DistanceToProjection(lowerLeftPoint, logo.LogoAngle, upperLeftPoint);
			}
			else
			{
				logo.Height = PointUtil.DistanceToProjection(lowerLeftPoint, logo.LogoAngle, upperLeftPoint);
			}

			if (scaleX < 0)
			{
				logo.Width = -(logo.Width);
				logo.LogoAngle = logo.LogoAngle + (float)Math.PI;
			}

			if (scaleY < 0)
			{
				logo.Height = -(logo.Height);
			}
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
		/// Classifies a point as Inside or Outside the logo's slanted and rotated box, using an
		/// even-odd ray crossing count. It has no result for a point on the edge.
		/// </summary>
		public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;


			// With MatrixOrder.Append each step acts after the previous ones, so box points are
			// flipped first, then sheared, rotated and finally moved to Location.
			Matrix matrix = new Matrix();

			if (logo.FlippedHorizontally)
			{
				// Scaling x by −1 and then shifting by Width maps x to Width − x, so a flipped box
				// covers the same 0..Width range.
				matrix.Scale(-1f, 1f, MatrixOrder.Append);
				matrix.Translate(logo.Width, 0f, MatrixOrder.Append);
			}
			// The shear adds y·tan(ItalicAngle) to x, which matches how the manipulation methods
			// offset the upper-left corner.
			matrix.Shear((float)Math.Tan(logo.ItalicAngle), 0f, MatrixOrder.Append);
			// LogoAngle is kept in radians, but Matrix.Rotate takes degrees.
			matrix.Rotate(logo.LogoAngle * 180f / (float)Math.PI, MatrixOrder.Append);
			matrix.Translate(logo.Location.X, logo.Location.Y, MatrixOrder.Append);


			// The four corners of the box in the logo's own coordinates, in order around the edge,
			// so that consecutive entries form edges.
			PointF[] boundaryPoints = new PointF[4];
			boundaryPoints[0].X = 0f;
			boundaryPoints[0].Y = 0f;
			boundaryPoints[1].X = logo.Width;
			boundaryPoints[1].Y = 0f;
			boundaryPoints[2].X = logo.Width;
			boundaryPoints[2].Y = logo.Height;
			boundaryPoints[3].X = 0f;
			boundaryPoints[3].Y = logo.Height;

			matrix.TransformPoints(boundaryPoints);


			float x;
			float y;
			float x1;
			float y1;
			bool inside = false;
			// n starts at the last index, so the first edge checked runs from corner 3 back to
			// corner 0 and closes the polygon.
			int n = boundaryPoints.Length - 1;
			// The matrix is not needed after TransformPoints, so it is disposed before the loop.
			matrix.Dispose();

			// n trails i by one corner, so each pass looks at the edge from corner n to corner i.
			for (int i = 0; i < 4; n = i++)
			{
				x = boundaryPoints[n].X;
				y = boundaryPoints[n].Y;

				x1 = boundaryPoints[i].X;
				y1 = boundaryPoints[i].Y;

				// Horizontal edges are skipped; they cannot cross a horizontal ray, and the
				// intersection formula below would divide by zero on them.
				if (y != y1)
				{
					// Strict bounds mean a point level with an edge's end Y does not count as
					// crossing that edge.
					if ((point.Y < y && point.Y > y1) || (point.Y < y1 && point.Y > y))
					{
						// Toggles when the edge crosses the point's row to the right of the point.
						// For example, for an edge from (0,0) to (10,10), a point at (2,5) meets
						// the edge at x = 5 and counts as a crossing.
						if (point.X < (((point.Y - y) * (x - x1) / (y - y1)) + x))
						{
							inside = !inside;
						}
					}
				}
			}

			if (inside)
			{
				return PointLocation.Inside;
			}
			else
			{
				return PointLocation.Outside;
			}
		}


		/// <summary>
		/// True as soon as one path segment crosses rect; isolated path points never count. A logo
		/// without CBN corners, or a path with no segments, gives false.
		/// </summary>
		public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorLogo logo = shape as IxtadorLogo;
			bool logoCrossesRectangle = false;

			if ((logo.CbnLowerLeftCorner != null) && (logo.CbnUpperRightCorner != null))
			{
				// Returning true from the callback stops the walk, so the flag keeps the first
				// crossing it found.
				ForLogoExecuteCodeBlock((line_x1, line_y1, line_x2, line_y2) =>
				{
					logoCrossesRectangle = RectangleUtil.CrossesRectangle(line_x1, line_y1, line_x2, line_y2, rect);

					return logoCrossesRectangle;
				},
				delegate(float x, float y)
				{
					return false;
				},
				logo);
			}

			return logoCrossesRectangle;
		}


		/// <summary>
		/// A logo without CBN corners, or a path with no segments and no points, gives false.
		/// </summary>
		public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorLogo logo = shape as IxtadorLogo;
			bool logoIsInsideRectangle = false;

			if ((logo.CbnLowerLeftCorner != null) && (logo.CbnUpperRightCorner != null))
			{
				// The walk ends as soon as one element lies outside, so the result is true only
				// when every element checked is inside.
				ForLogoExecuteCodeBlock((line_x1, line_y1, line_x2, line_y2) =>
				{
					logoIsInsideRectangle = RectangleUtil.InsideRectangle(line_x1, line_y1, line_x2, line_y2, rect);

					return !logoIsInsideRectangle;
				},
				delegate(float x, float y)
				{
					// Isolated path points take part too: each one must satisfy
					// rect.PointIsInside.
					logoIsInsideRectangle = rect.PointIsInside(x, y);

					return !logoIsInsideRectangle;
				},
				logo);
			}

			return logoIsInsideRectangle;
		}


		/// <summary>
		/// True once any segment crosses or lies inside rect, or any isolated point lies inside it;
		/// the walk stops at the first such element.
		/// </summary>
		public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
		{
			IxtadorLogo logo = shape as IxtadorLogo;
			bool logoCrossesOrIsInsideRectangle = false;

			if ((logo.CbnLowerLeftCorner != null) && (logo.CbnUpperRightCorner != null))
			{
				ForLogoExecuteCodeBlock((line_x1, line_y1, line_x2, line_y2) =>
				{
					logoCrossesOrIsInsideRectangle = RectangleUtil.CrossesRectangle(line_x1, line_y1, line_x2, line_y2, rect) ||
																RectangleUtil.InsideRectangle(line_x1, line_y1, line_x2, line_y2, rect);

					return logoCrossesOrIsInsideRectangle;
				},
				delegate(float x, float y)
				{
					logoCrossesOrIsInsideRectangle = rect.PointIsInside(x, y);

					return logoCrossesOrIsInsideRectangle;
				},
				logo);
			}

			return logoCrossesOrIsInsideRectangle;
		}


		/// <summary>
		/// Returns the smallest distance from point to any path segment or isolated path point.
		/// Squared distances are compared during the walk and only the smallest is square-rooted at
		/// the end.
		/// </summary>
		public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
		{
			IxtadorLogo logo = shape as IxtadorLogo;
			// Starting at positive infinity lets the first element always win, and makes a logo
			// without CBN corners or without path elements return positive infinity.
			float shortestDistanceSquared = float.PositiveInfinity;
			float distanceSquared;


			if ((logo.CbnLowerLeftCorner != null) && (logo.CbnUpperRightCorner != null))
			{
				// Both callbacks return false, so every element of the path is visited.
				ForLogoExecuteCodeBlock((line_x1, line_y1, line_x2, line_y2) =>
				{
					distanceSquared = PointUtil.ShortestDistanceSquared(point.X, point.Y, line_x1, line_y1, line_x2, line_y2);

					if (distanceSquared < shortestDistanceSquared)
					{
						shortestDistanceSquared = distanceSquared;
					}

					return false;
				},
				delegate(float x, float y)
				{
					distanceSquared = PointUtil.DistanceSquared(point.X, point.Y, x, y);

					if (distanceSquared < shortestDistanceSquared)
					{
						shortestDistanceSquared = distanceSquared;
					}

					return false;
				},
				logo);
			}

			return (float)Math.Sqrt(shortestDistanceSquared);
		}


		public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
		{
			return null;
		}


		/// <summary>
		/// Returns the smallest X among the four corners of the slanted and rotated box, or false
		/// without touching minimumX when HasContents finds nothing to measure.
		/// </summary>
		public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				// This point starts at Location like the others and is built into the fourth
				// corner below: the Width step plus the slanted Height step, turned about the
				// lower-left corner.
				IxtadorPoint upperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				lowerRightPoint.Move(logo.Width, 0f);
				lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				upperRightPoint.Move(logo.Width, 0f);
				// Applying both offsets before the single rotation gives the corner opposite
				// Location.
				upperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				// Seeded with positive infinity so the first corner always replaces it.
				minimumX = float.PositiveInfinity;

				if (lowerLeftPoint.X < minimumX)
				{
					minimumX = lowerLeftPoint.X;
				}

				if (lowerRightPoint.X < minimumX)
				{
					minimumX = lowerRightPoint.X;
				}

				if (upperRightPoint.X < minimumX)
				{
					minimumX = upperRightPoint.X;
				}

				if (upperLeftPoint.X < minimumX)
				{
					minimumX = upperLeftPoint.X;
				}

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Same corner construction as BoundaryMinimumX, keeping the smallest Y.
		/// </summary>
		public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint upperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				lowerRightPoint.Move(logo.Width, 0f);
				lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				upperRightPoint.Move(logo.Width, 0f);
				upperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				minimumY = float.PositiveInfinity;

				if (lowerLeftPoint.Y < minimumY)
				{
					minimumY = lowerLeftPoint.Y;
				}

				if (lowerRightPoint.Y < minimumY)
				{
					minimumY = lowerRightPoint.Y;
				}

				if (upperRightPoint.Y < minimumY)
				{
					minimumY = upperRightPoint.Y;
				}

				if (upperLeftPoint.Y < minimumY)
				{
					minimumY = upperLeftPoint.Y;
				}

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Same corner construction, keeping the largest X, with the running value seeded at
		/// negative infinity.
		/// </summary>
		public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint upperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				lowerRightPoint.Move(logo.Width, 0f);
				lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				upperRightPoint.Move(logo.Width, 0f);
				upperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				maximumX = float.NegativeInfinity;

				if (lowerLeftPoint.X > maximumX)
				{
					maximumX = lowerLeftPoint.X;
				}

				if (lowerRightPoint.X > maximumX)
				{
					maximumX = lowerRightPoint.X;
				}

				if (upperRightPoint.X > maximumX)
				{
					maximumX = upperRightPoint.X;
				}

				if (upperLeftPoint.X > maximumX)
				{
					maximumX = upperLeftPoint.X;
				}

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Same corner construction, keeping the largest Y.
		/// </summary>
		public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint upperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				lowerRightPoint.Move(logo.Width, 0f);
				lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				upperRightPoint.Move(logo.Width, 0f);
				upperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				maximumY = float.NegativeInfinity;

				if (lowerLeftPoint.Y > maximumY)
				{
					maximumY = lowerLeftPoint.Y;
				}

				if (lowerRightPoint.Y > maximumY)
				{
					maximumY = lowerRightPoint.Y;
				}

				if (upperRightPoint.Y > maximumY)
				{
					maximumY = upperRightPoint.Y;
				}

				if (upperLeftPoint.Y > maximumY)
				{
					maximumY = upperLeftPoint.Y;
				}

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Writes the minimum X and Y of the four corners into the caller's point. These corners
		/// are rotated by LogoAngle, so the result is the lower-left of the axis-aligned box around
		/// the rotated logo.
		/// </summary>
		public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint unrotatedLowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint unrotatedLowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint unrotatedUpperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				unrotatedLowerRightPoint.Move(logo.Width, 0f);
				unrotatedLowerRightPoint.Rotate(logo.LogoAngle, unrotatedLowerLeftPoint);

				IxtadorPoint unrotatedUpperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				unrotatedUpperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				unrotatedUpperLeftPoint.Rotate(logo.LogoAngle, unrotatedLowerLeftPoint);

				unrotatedUpperRightPoint.Move(logo.Width, 0f);
				unrotatedUpperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				unrotatedUpperRightPoint.Rotate(logo.LogoAngle, unrotatedLowerLeftPoint);


				float unrotatedMinimumX = float.PositiveInfinity;

				if (unrotatedLowerLeftPoint.X < unrotatedMinimumX)
				{
					unrotatedMinimumX = unrotatedLowerLeftPoint.X;
				}

				if (unrotatedLowerRightPoint.X < unrotatedMinimumX)
				{
					unrotatedMinimumX = unrotatedLowerRightPoint.X;
				}

				if (unrotatedUpperRightPoint.X < unrotatedMinimumX)
				{
					unrotatedMinimumX = unrotatedUpperRightPoint.X;
				}

				if (unrotatedUpperLeftPoint.X < unrotatedMinimumX)
				{
					unrotatedMinimumX = unrotatedUpperLeftPoint.X;
				}


				float unrotatedMinimumY = float.PositiveInfinity;

				if (unrotatedLowerLeftPoint.Y < unrotatedMinimumY)
				{
					unrotatedMinimumY = unrotatedLowerLeftPoint.Y;
				}

				if (unrotatedLowerRightPoint.Y < unrotatedMinimumY)
				{
					unrotatedMinimumY = unrotatedLowerRightPoint.Y;
				}

				if (unrotatedUpperRightPoint.Y < unrotatedMinimumY)
				{
					unrotatedMinimumY = unrotatedUpperRightPoint.Y;
				}

				if (unrotatedUpperLeftPoint.Y < unrotatedMinimumY)
				{
					unrotatedMinimumY = unrotatedUpperLeftPoint.Y;
				}


				// The caller's point object is changed in place; on a false return it is left as
				// it was.
				lowerLeftCorner.X = unrotatedMinimumX;
				lowerLeftCorner.Y = unrotatedMinimumY;

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Writes the maximum X and Y of the four rotated corners into the caller's point, in
		/// place. On a false return the point is left untouched.
		/// </summary>
		public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint unrotatedLowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint unrotatedLowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint unrotatedUpperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				unrotatedLowerRightPoint.Move(logo.Width, 0f);
				unrotatedLowerRightPoint.Rotate(logo.LogoAngle, unrotatedLowerLeftPoint);

				IxtadorPoint unrotatedUpperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				unrotatedUpperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				unrotatedUpperLeftPoint.Rotate(logo.LogoAngle, unrotatedLowerLeftPoint);

				unrotatedUpperRightPoint.Move(logo.Width, 0f);
				unrotatedUpperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				unrotatedUpperRightPoint.Rotate(logo.LogoAngle, unrotatedLowerLeftPoint);


				float unrotatedMaximumX = float.NegativeInfinity;

				if (unrotatedLowerLeftPoint.X > unrotatedMaximumX)
				{
					unrotatedMaximumX = unrotatedLowerLeftPoint.X;
				}

				if (unrotatedLowerRightPoint.X > unrotatedMaximumX)
				{
					unrotatedMaximumX = unrotatedLowerRightPoint.X;
				}

				if (unrotatedUpperRightPoint.X > unrotatedMaximumX)
				{
					unrotatedMaximumX = unrotatedUpperRightPoint.X;
				}

				if (unrotatedUpperLeftPoint.X > unrotatedMaximumX)
				{
					unrotatedMaximumX = unrotatedUpperLeftPoint.X;
				}


				float unrotatedMaximumY = float.NegativeInfinity;

				if (unrotatedLowerLeftPoint.Y > unrotatedMaximumY)
				{
					unrotatedMaximumY = unrotatedLowerLeftPoint.Y;
				}

				if (unrotatedLowerRightPoint.Y > unrotatedMaximumY)
				{
					unrotatedMaximumY = unrotatedLowerRightPoint.Y;
				}

				if (unrotatedUpperRightPoint.Y > unrotatedMaximumY)
				{
					unrotatedMaximumY = unrotatedUpperRightPoint.Y;
				}

				if (unrotatedUpperLeftPoint.Y > unrotatedMaximumY)
				{
					unrotatedMaximumY = unrotatedUpperLeftPoint.Y;
				}


				upperRightCorner.X = unrotatedMaximumX;
				upperRightCorner.Y = unrotatedMaximumY;

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Fills shapeBoundary with the axis-aligned box around the four corners by running the
		/// four min/max scans together.
		/// </summary>
		public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint upperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				lowerRightPoint.Move(logo.Width, 0f);
				lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				upperRightPoint.Move(logo.Width, 0f);
				upperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);



				float minimumX = float.PositiveInfinity;

				if (lowerLeftPoint.X < minimumX)
				{
					minimumX = lowerLeftPoint.X;
				}

				if (lowerRightPoint.X < minimumX)
				{
					minimumX = lowerRightPoint.X;
				}

				if (upperRightPoint.X < minimumX)
				{
					minimumX = upperRightPoint.X;
				}

				if (upperLeftPoint.X < minimumX)
				{
					minimumX = upperLeftPoint.X;
				}



				float minimumY = float.PositiveInfinity;

				if (lowerLeftPoint.Y < minimumY)
				{
					minimumY = lowerLeftPoint.Y;
				}

				if (lowerRightPoint.Y < minimumY)
				{
					minimumY = lowerRightPoint.Y;
				}

				if (upperRightPoint.Y < minimumY)
				{
					minimumY = upperRightPoint.Y;
				}

				if (upperLeftPoint.Y < minimumY)
				{
					minimumY = upperLeftPoint.Y;
				}



				float maximumX = float.NegativeInfinity;

				if (lowerLeftPoint.X > maximumX)
				{
					maximumX = lowerLeftPoint.X;
				}

				if (lowerRightPoint.X > maximumX)
				{
					maximumX = lowerRightPoint.X;
				}

				if (upperRightPoint.X > maximumX)
				{
					maximumX = upperRightPoint.X;
				}

				if (upperLeftPoint.X > maximumX)
				{
					maximumX = upperLeftPoint.X;
				}



				float maximumY = float.NegativeInfinity;

				if (lowerLeftPoint.Y > maximumY)
				{
					maximumY = lowerLeftPoint.Y;
				}

				if (lowerRightPoint.Y > maximumY)
				{
					maximumY = lowerRightPoint.Y;
				}

				if (upperRightPoint.Y > maximumY)
				{
					maximumY = upperRightPoint.Y;
				}

				if (upperLeftPoint.Y > maximumY)
				{
					maximumY = upperLeftPoint.Y;
				}



				// The rectangle's own corner points are changed in place, so shapeBoundary must
				// already have both of them.
				shapeBoundary.LowerLeftPoint.X = minimumX;
				shapeBoundary.LowerLeftPoint.Y = minimumY;

				shapeBoundary.UpperRightPoint.X = maximumX;
				shapeBoundary.UpperRightPoint.Y = maximumY;

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Gives the X extent of the box around the four corners. For example, Width 10, Height 5,
		/// no slant and LogoAngle π/2 put the corners at x 0 and ±5 relative to Location, so the
		/// width is 5.
		/// </summary>
		public bool BoundaryWidth(IxtadorShape shape, ref float width)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint upperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				lowerRightPoint.Move(logo.Width, 0f);
				lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				upperRightPoint.Move(logo.Width, 0f);
				upperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);


				float minimumX = float.PositiveInfinity;

				if (lowerLeftPoint.X < minimumX)
				{
					minimumX = lowerLeftPoint.X;
				}

				if (lowerRightPoint.X < minimumX)
				{
					minimumX = lowerRightPoint.X;
				}

				if (upperRightPoint.X < minimumX)
				{
					minimumX = upperRightPoint.X;
				}

				if (upperLeftPoint.X < minimumX)
				{
					minimumX = upperLeftPoint.X;
				}


				float maximumX = float.NegativeInfinity;

				if (lowerLeftPoint.X > maximumX)
				{
					maximumX = lowerLeftPoint.X;
				}

				if (lowerRightPoint.X > maximumX)
				{
					maximumX = lowerRightPoint.X;
				}

				if (upperRightPoint.X > maximumX)
				{
					maximumX = upperRightPoint.X;
				}

				if (upperLeftPoint.X > maximumX)
				{
					maximumX = upperLeftPoint.X;
				}


				// Always zero or more when true is returned, whatever the signs of Width and
				// Height.
				width = maximumX - minimumX;

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Gives the Y extent of the same corner box; in the Width 10, Height 5, LogoAngle π/2
		/// example it is 10.
		/// </summary>
		public bool BoundaryHeight(IxtadorShape shape, ref float height)
		{
			IxtadorLogo logo = (IxtadorLogo)shape;

			if (HasContents(logo) == true)
			{
				IxtadorPoint lowerLeftPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint lowerRightPoint = logo.Location.ToIxtadorPoint().Clone();
				IxtadorPoint upperRightPoint = logo.Location.ToIxtadorPoint().Clone();

				lowerRightPoint.Move(logo.Width, 0f);
				lowerRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				IxtadorPoint upperLeftPoint = logo.Location.ToIxtadorPoint().Clone();

				upperLeftPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperLeftPoint.Rotate(logo.LogoAngle, lowerLeftPoint);

				upperRightPoint.Move(logo.Width, 0f);
				upperRightPoint.Move(((float)(logo.Height * Math.Tan(logo.ItalicAngle))), logo.Height);
				upperRightPoint.Rotate(logo.LogoAngle, lowerLeftPoint);


				float minimumY = float.PositiveInfinity;

				if (lowerLeftPoint.Y < minimumY)
				{
					minimumY = lowerLeftPoint.Y;
				}

				if (lowerRightPoint.Y < minimumY)
				{
					minimumY = lowerRightPoint.Y;
				}

				if (upperRightPoint.Y < minimumY)
				{
					minimumY = upperRightPoint.Y;
				}

				if (upperLeftPoint.Y < minimumY)
				{
					minimumY = upperLeftPoint.Y;
				}


				float maximumY = float.NegativeInfinity;

				if (lowerLeftPoint.Y > maximumY)
				{
					maximumY = lowerLeftPoint.Y;
				}

				if (lowerRightPoint.Y > maximumY)
				{
					maximumY = lowerRightPoint.Y;
				}

				if (upperRightPoint.Y > maximumY)
				{
					maximumY = upperRightPoint.Y;
				}

				if (upperLeftPoint.Y > maximumY)
				{
					maximumY = upperLeftPoint.Y;
				}


				height = maximumY - minimumY;

				return true;
			}
			else
			{
				return false;
			}
		}



		/// <summary>
		/// Returns the signed sweep from startAngle to endAngle in radians: within (−2π, 0] for
		/// Clockwise, within [0, 2π) for Counterclockwise, and 0 for any other direction.
		/// </summary>
		private static float UnwrappedArcEndAngle(LogoArcDirection arcDirection, float startAngle, float endAngle)
		{
			float unwrappedEndAngle = 0.0f;

			switch(arcDirection)
			{
				// The first loop lifts endAngle to at least startAngle and the second drops it to
				// at most startAngle. For example, start 0.5 and end 1.0 give end 1.0 − 2π and a
				// sweep of about −5.78.
				case LogoArcDirection.Clockwise:
				while (endAngle < startAngle)
				{
					endAngle = endAngle + (float)(2.0f * Math.PI);
				}

					while (endAngle > startAngle)
				{
					endAngle = endAngle - (float)(2.0f * Math.PI);
				}

				unwrappedEndAngle = (endAngle - startAngle);
				break;

				// The mirror image of the clockwise case: start 1.0 and end 0.5 raise end to 0.5 +
				// 2π, so the sweep is about 5.78. Equal angles give 0, so no full circle is
				// produced.
				case LogoArcDirection.Counterclockwise:
				while (endAngle > startAngle)
				{
					endAngle = endAngle - (float)(2.0f * Math.PI);
				}

					while (endAngle < startAngle)
				{
					endAngle = endAngle + (float)(2.0f * Math.PI);
				}

				unwrappedEndAngle = (endAngle - startAngle);
				break;
			}

			return unwrappedEndAngle;
		}

		/// <summary>
		/// Builds the map from CBN coordinates to drawing space, or returns null if either CBN
		/// corner is missing; the caller owns the returned matrix and disposes it.
		/// </summary>
		private static Matrix CalculateMatrix(IxtadorLogo logo)
		{
			Matrix matrix = null;

			if (logo.CbnLowerLeftCorner != null)
			{
				if (logo.CbnUpperRightCorner != null)
				{
					matrix = new Matrix();

					// Moves the CBN lower-left corner to the origin, so the scale below stretches
					// the CBN box onto the 0..Width by 0..Height box.
					matrix.Translate(-logo.CbnLowerLeftCorner.X, -logo.CbnLowerLeftCorner.Y, MatrixOrder.Append);

					// A zero dimension keeps that axis's scale at 1. For example, a CBN box
					// 200×100 with Width 20 and Height 10 scales by 0.1 on both axes.
					if (logo.Width == 0.0f)
					{
						matrix.Scale(1.0f, (logo.Height / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
					}
					else if (logo.Height == 0.0f)
					{
						matrix.Scale((logo.Width / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), 1.0f, MatrixOrder.Append);
					}
					else
					{
						matrix.Scale((logo.Width / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X)), (logo.Height / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y)), MatrixOrder.Append);
					}

					// The flip, shear, rotation and final move repeat WhereThePointIs step for
					// step, so the path lines up with the box that method tests.
					if (logo.FlippedHorizontally)
					{
						matrix.Scale(-1.0f, 1.0f, MatrixOrder.Append);
						matrix.Translate(logo.Width, 0.0f, MatrixOrder.Append);
					}
					matrix.Shear((float)Math.Tan(logo.ItalicAngle), 0.0f, MatrixOrder.Append);
					matrix.Rotate(((logo.LogoAngle * 180.0f) / (float)Math.PI), MatrixOrder.Append);
					matrix.Translate(logo.Location.X, logo.Location.Y, MatrixOrder.Append);
				}
			}

			return matrix;
		}


		/// <summary>
		/// Called with the segment's current end and the previous end; returning true stops the
		/// path walk.
		/// </summary>
		private delegate bool LogoLineExecuteCodeBlock(float x, float y, float previousX, float previousY);

		/// <summary>
		/// Called for each isolated path point; returning true stops the path walk.
		/// </summary>
		private delegate bool LogoPointExecuteCodeBlock(float x, float y);


		/// <summary>
		/// Walks CbnData, which is read as tagged records holding pen offsets relative to the
		/// previous pen position. Each element is mapped through CalculateMatrix and handed to one
		/// of the callbacks until a callback returns true.
		/// </summary>
		private static void ForLogoExecuteCodeBlock(LogoLineExecuteCodeBlock lineBlock, LogoPointExecuteCodeBlock pointBlock, IxtadorLogo logo)
		{
			float[] data = logo.CbnData;

			if (logo.CbnLowerLeftCorner != null)
			{
				if (logo.CbnUpperRightCorner != null)
				{
					Matrix matrix = CalculateMatrix(logo);
					// Matrix.Elements holds m11, m12, m21, m22, dx and dy in that order, and a
					// point maps as x' = x·m11 + y·m21 + dx, y' = x·m12 + y·m22 + dy.
					float cos = matrix.Elements[0];
					float sin = matrix.Elements[1];
					float xTranslate = matrix.Elements[2];
					float ySin = matrix.Elements[3];
					float xCos = matrix.Elements[4];
					float yTranslate = matrix.Elements[5];

					// The running pen position in CBN coordinates, built up from the relative
					// offsets of each record.
					float scaleOffsetX = 0.0f;
					float scaleOffsetY = 0.0f;

					float x;
					float y;
					// The offset entries are the image of pen position (0,0), which is where the
					// pen starts.
					float previousX = xCos;
					float previousY = yTranslate;

					// Most records are three floats (a tag and two offsets); the tag 42 record
					// adds two more entries. A tag not listed below is stepped over as three
					// floats.
					for (int i = 0; i < data.Length; i = (i + 3))
					{
						// Tag 41 advances the pen and reports the segment from the previous mapped
						// position to the new one.
						if (data[i] == 41f)
						{
							scaleOffsetX = (scaleOffsetX + data[(i + 1)]);
							scaleOffsetY = (scaleOffsetY + data[(i + 2)]);


							x = (((scaleOffsetX * cos) + (scaleOffsetY * xTranslate)) + xCos);
							y = (((scaleOffsetX * sin) + (scaleOffsetY * ySin)) + yTranslate);


							if (lineBlock(x, y, previousX, previousY) == true)
							{
								return;
							}

							previousX = x;
							previousY = y;
						}

						else if (data[i] == 40f)
						{
							// Tag 40 advances the pen and sets the start of the next segment
							// without reporting anything.
							scaleOffsetX = (scaleOffsetX + data[(i + 1)]);
							scaleOffsetY = (scaleOffsetY + data[(i + 2)]);


							previousX = (((scaleOffsetX * cos) + (scaleOffsetY * xTranslate)) + xCos);
							previousY = (((scaleOffsetX * sin) + (scaleOffsetY * ySin)) + yTranslate);
						}

						else if (data[i] == 42f)
						{
							// Tag 42 holds the end offset followed by the center offset, both
							// relative to the current pen position.
							float arcLastXCoordinate = data[(i + 1)];
							float arcLastYCoordinate = data[(i + 2)];
							float arcCenterXOffset = data[(i + 3)];
							float arcCenterYOffset = data[(i + 4)];

							// The start vector runs from the center back to the pen (the negated
							// center offset), and the end vector runs from the center to the end
							// point.
							LogoArcDirection arcDirection = LogoUtil.ArcDirection(-arcCenterXOffset, -arcCenterYOffset, (arcLastXCoordinate - arcCenterXOffset), (arcLastYCoordinate - arcCenterYOffset));

							float arcCenterX = (scaleOffsetX + arcCenterXOffset);
							float arcCenterY = (scaleOffsetY + arcCenterYOffset);
							// The radius is the pen's distance from the center. Angles are taken
							// in CBN space, so mapping the 20 points afterwards bends the arc
							// along with the rest of the logo.
							float arcRadius = (float)Math.Sqrt(arcCenterXOffset * arcCenterXOffset + arcCenterYOffset * arcCenterYOffset);
							float startAngle = (float)Math.Atan2(-arcCenterYOffset, -arcCenterXOffset);
							float endAngle = (float)Math.Atan2((arcLastYCoordinate - arcCenterYOffset), (arcLastXCoordinate - arcCenterXOffset));
							float unwrappedEndAngle = UnwrappedArcEndAngle(arcDirection, startAngle, endAngle);

							// A zero sweep draws no chords and leaves the previous position as it
							// was.
							if (unwrappedEndAngle != 0.0f)
							{
								// The arc is split into 20 equal chords; a sweep of π gives steps
								// of π/20, which is 9°.
								int numberOfPoints = 20;
								float stepAngle = (unwrappedEndAngle / numberOfPoints);

								float angle = (startAngle + stepAngle);
								float arcBeginningX = (arcCenterX + (arcRadius * (float)Math.Cos(startAngle)));
								float arcBeginningY = (arcCenterY + (arcRadius * (float)Math.Sin(startAngle)));
								// The first chord starts at the mapped arc start, not at the
								// earlier previous position.
								previousX = ((arcBeginningX * cos) + (arcBeginningY * xTranslate) + xCos);
								previousY = ((arcBeginningX * sin) + (arcBeginningY * ySin) + yTranslate);

								float arcPointX;
								float arcPointY;

								for (int arcPoint = 0; arcPoint < numberOfPoints; arcPoint++)
								{
									arcPointX = (arcCenterX + (arcRadius * (float)Math.Cos(angle)));
									arcPointY = (arcCenterY + (arcRadius * (float)Math.Sin(angle)));

									x = ((arcPointX * cos) + (arcPointY * xTranslate) + xCos);
									y = ((arcPointX * sin) + (arcPointY * ySin) + yTranslate);


									if (lineBlock(x, y, previousX, previousY) == true)
									{
										return;
									}

									angle = (angle + stepAngle);
									previousX = x;
									previousY = y;
								}
							}

							// The pen moves to the arc's end offset whether or not chords were
							// drawn.
							scaleOffsetX = (scaleOffsetX + data[(i + 1)]);
							scaleOffsetY = (scaleOffsetY + data[(i + 2)]);
							// Together with the loop's step of 3, this skips all five floats of
							// the arc record.
							i = (i + 2);
						}

						else if (data[i] == 466f)
						{
							// Tag 466 advances the pen and reports the new position to pointBlock
							// as an isolated point. The point also becomes the start of any
							// following segment.
							scaleOffsetX = (scaleOffsetX + data[(i + 1)]);
							scaleOffsetY = (scaleOffsetY + data[(i + 2)]);


							x = (((scaleOffsetX * cos) + (scaleOffsetY * xTranslate)) + xCos);
							y = (((scaleOffsetX * sin) + (scaleOffsetY * ySin)) + yTranslate);


							if (pointBlock(x, y) == true)
							{
								return;
							}

							previousX = x;
							previousY = y;
						}
					}

					matrix.Dispose();
				}
			}
		}


		/// <summary>
		/// True when both CBN corners exist and at least one axis has a non-zero logo size and a
		/// positive CBN extent; for example, Height 0 still counts if Width is 5 and the CBN box is
		/// wider than 0.
		/// </summary>
		private static bool HasContents(IxtadorLogo shape)
		{
			if (shape.CbnLowerLeftCorner == null)
			{
				return false;
			}

			if (shape.CbnUpperRightCorner == null)
			{
				return false;
			}

			// Height is checked first; if it does not qualify, the code falls through to the Width
			// test.
			if (shape.Height != 0.0f)
			{
				if ((shape.CbnUpperRightCorner.Y - shape.CbnLowerLeftCorner.Y) > 0.0f)
				{
					return true;
				}
			}

			if (shape.Width != 0.0f)
			{
				if ((shape.CbnUpperRightCorner.X - shape.CbnLowerLeftCorner.X) > 0.0f)
				{
					return true;
				}
			}

			return false;
		}




		/// <summary>
		/// Derives LogoAngle and, where both dimensions are non-zero, ItalicAngle from three
		/// transformed corners. Width, Height and Location are not changed here.
		/// </summary>
		private static void AdjustLogoAnglesAndWidths(IxtadorLogo logo, IxtadorPoint lowerLeftPoint, IxtadorPoint lowerRightPoint, IxtadorPoint upperLeftPoint)
		{
			// When both dimensions are zero, none of the branches assign anything, so both angles
			// keep their old values.
			if ((logo.Width == 0.0f) || (logo.Height == 0.0f))
			{
				if (logo.Width == 0.0f)
				{
					if (logo.Height != 0.0f)
					{
						if (logo.Height < 0.0f)
						{
							// With zero width, the angle comes from the left edge turned back by
							// π/2. A negative height reverses the edge's direction, so the angle
							// still follows the logo's own y axis.
							logo.LogoAngle = (upperLeftPoint.DirectionAngleTo(lowerLeftPoint) - (float)(Math.PI / 2.0));
						}
						else
						{
							logo.LogoAngle = (lowerLeftPoint.DirectionAngleTo(upperLeftPoint) - (float)(Math.PI / 2.0));
						}

						logo.ItalicAngle = 0.0f;
					}
				}
				else
				{
					// A negative width puts lowerRightPoint behind Location along the axis, so
					// measuring from it to lowerLeftPoint gives the axis direction.
					if (logo.Width < 0.0f)
					{
						logo.LogoAngle = lowerRightPoint.DirectionAngleTo(lowerLeftPoint);
					}
					else
					{
						logo.LogoAngle = lowerLeftPoint.DirectionAngleTo(lowerRightPoint);
					}

					logo.ItalicAngle = 0.0f;
				}

				return;
			}

			if (logo.Width < 0.0f)
			{
				logo.LogoAngle = lowerRightPoint.DirectionAngleTo(lowerLeftPoint);
			}
			else
			{
				logo.LogoAngle = lowerLeftPoint.DirectionAngleTo(lowerRightPoint);
			}

			// The slant is how far the left edge leans from the perpendicular to the lower edge.
			// For example, with LogoAngle 0 and the left edge pointing at π/2 − 0.2, ItalicAngle
			// becomes 0.2.
			logo.ItalicAngle = (float)(-(lowerLeftPoint.DirectionAngleTo(upperLeftPoint) - logo.LogoAngle - (Math.PI / 2.0)));
		}
	}
}
