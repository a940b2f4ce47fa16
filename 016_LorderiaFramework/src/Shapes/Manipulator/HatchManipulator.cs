using System;
using System.Collections.Generic;
using Lorderia.Framework;
using Lorderia.Framework.Util;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes.Manipulator;

namespace Lorderia.Framework.Shapes.Manipulator
{
	/// <summary>
	/// Works on the packed vector data of a LorderiaHatch. Each record begins with an opcode: 40
	/// moves and 41 draws a line, each taking 3 floats (opcode, dx, dy). Opcode 42 is an
	/// incremental arc taking 5 floats. Offsets are relative to the running pen position, which
	/// starts at (0,0).
	/// </summary>
	[Serializable]
	public class HatchManipulator : IShapeManipulator
	{
		#region IShapeManipulator Members

		#region Utility and Auxillary methods

		public virtual LorderiaManipulatorType ManipulatorType
		{
			get
			{
				return LorderiaManipulatorType.Hatch;
			}
		}


		/// <summary>
		/// The new hatch comes from the factory and takes its state through Copy, so it is typed as
		/// a hatch even when a subclass is passed in.
		/// </summary>
		public virtual LorderiaShape Clone(LorderiaShape shape)
		{
			LorderiaShape newShape = ShapeFactory.CreateShape(LorderiaShapeType.Hatch);
			newShape.Copy(shape);
			return newShape;
		}

		#endregion

		#region Geometric operations

		/// <summary>
		/// An associative hatch is left untouched here; only a non-associative hatch has its own
		/// boundaries moved.
		/// </summary>
		public void Move(LorderiaShape shape, float dx, float dy)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			if (!thisHatch.Associativity)
			{
				ShapeUtil.Move(thisHatch.BoundaryShapeList, dx, dy);

				// After the transformation "loadeddata" is invalid
				thisHatch.InvalidateLoadedData();
			}
		}

		public void Rotate(LorderiaShape shape, float angle)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			if (!thisHatch.Associativity)
			{
				ShapeUtil.Rotate(thisHatch.BoundaryShapeList, angle);

				// After the transformation "loadeddata" is invalid
				thisHatch.InvalidateLoadedData();
			}
		}

		public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			if (!thisHatch.Associativity)
			{
				ShapeUtil.Rotate(thisHatch.BoundaryShapeList, angle, refPoint);

				// After the transformation "loadeddata" is invalid
				thisHatch.InvalidateLoadedData();
			}
		}

		public void Scale(LorderiaShape shape, float scaleFactor)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			if (!thisHatch.Associativity)
			{
				ShapeUtil.Scale(thisHatch.BoundaryShapeList, scaleFactor);

				// After the transformation "loadeddata" is invalid
				thisHatch.InvalidateLoadedData();
			}
		}

		public void Scale(LorderiaShape shape, float scaleX, float scaleY)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			if (!thisHatch.Associativity)
			{
				ShapeUtil.Scale(thisHatch.BoundaryShapeList, scaleX, scaleY);

				// After the transformation "loadeddata" is invalid
				thisHatch.InvalidateLoadedData();
			}
		}

		public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			if (!thisHatch.Associativity)
			{
				ShapeUtil.Scale(thisHatch.BoundaryShapeList, scaleX, scaleY, refPoint);

				// After the transformation "loadeddata" is invalid
				thisHatch.InvalidateLoadedData();
			}
		}

		/// <summary>
		/// Callers must handle a null result; this manipulator never returns a transformed shape.
		/// </summary>
		public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
		{
			// A hatch shape can not be transformed since it is basically a nonuniform
			// scaling of the boundaries of the hatch pattern. As a result the boundary
			// shapes that make up the hatch can be broken down (exploded) into smaller
			// pieces but never two joint shapes can become separete and disjoint. This
			// is what we consider as the transformation. Hence the result is always null.

			return null;
		}

		#endregion

		#region Query operations

		public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;

			// Move, line and arc records advance the pen here. An arc is not tested, and its two
			// extra floats are skipped.
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

                    float x = point.X;
                    float y = point.Y;

					// This is how a point is on the shape:
					// d1 = D1 / (D1 + D2)

					//  (d1/D1) = 1 / (D1 + D2)
					//  (d2/D2) = 1 / (D1 + D2)

					//  => d1/D1 = d2/D2

					//  => (x - currentX) / vectorData[i + 1] = (y - currentY) / vectorData[i + 2]

					//  => vectorData[i + 2] / vectorData[i + 1] = (y - currentY) / (x - currentX)

					//  => Atan (vectorData[i + 2] / vectorData[i + 1]) = Atan ((y - currentY) / (x - currentX))

					//  => Atan (vectorData[i + 2] / vectorData[i + 1]) - Atan ((y - currentY) / (x - currentX)) = 0

					//  => (vectorData[i + 2] / vectorData[i + 1]) == ((y - currentY) / (x - currentX))

					if (Math.Atan2((double)vectorData[i + 2], (double)vectorData[i + 1]) ==
						Math.Atan2((double)(y - currentY), (double)(x - currentX)))
					{
						// This accepts the point when its offset along the segment is at most the
						// segment length in either axis. Direction has already been matched by the
						// equal Atan2 values. Exact floating-point equality of the angles makes a
						// hit depend on exact arithmetic.
						if ((vectorData[i + 2] != 0) && ((y - currentY) / vectorData[i + 2] <= 1) ||
                               (vectorData[i + 1] != 0) && ((x - currentX) / vectorData[i + 1] <= 1))
							return true;
					}

                    // Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

			return false;
		}

		/// <summary>
		/// No inside/outside test is done for hatches; the answer is always Nondeterministic.
		/// </summary>
		public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
		{
			return PointLocation.Nondeterministic;
		}

		public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
		{
			// Retrieving the internal vector data
			LorderiaHatch thisHatch = (LorderiaHatch)shape;
			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;

			// Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
                    float x = currentX + vectorData[i + 1];
                    float y = currentY + vectorData[i + 2];

					// Checking if the current line part crosses the retangle
					if (RectangleUtil.CrossesRectangle(currentX, currentY, x, y, rect) == true)
						return true;

                    // Both for line and move we need to update currentX and currentY
					currentX = x;
					currentY = y;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					// Call the function to generate an ellipse segment
					// out of the incremental arc
					LorderiaEllipticalArc Ellipse = LogoUtil.ArcFromCbn(currentX, currentY,
						vectorData[i + 1], vectorData[i + 2],
						vectorData[i + 3], vectorData[i + 4]);

					// Array to hold all vertices of the ellipse arc
					List<LorderiaPoint> VertexCollection = new List<LorderiaPoint>();

					// We need this in the following to generate the vertices
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];

					if (Ellipse != null)
					{
						// Generate 50 segments along the arc
						float ArcSeg = Ellipse.SweepAngle / 50.0f;
						double x = Ellipse.CenterPoint.X + Ellipse.MajorLength * Math.Cos(Ellipse.StartAngle);
						double y = Ellipse.CenterPoint.Y + Ellipse.MajorLength * Math.Sin(Ellipse.StartAngle);
						VertexCollection.Add(new LorderiaPoint((float)x, (float)y));

						for (int j = 1; j < 50; j++)
						{
							x = Ellipse.CenterPoint.X + Ellipse.MajorLength *
									  Math.Cos(Ellipse.StartAngle + j * ArcSeg);
							y = Ellipse.CenterPoint.Y + Ellipse.MajorLength *
									  Math.Sin(Ellipse.StartAngle + j * ArcSeg);
							VertexCollection.Add(new LorderiaPoint((float)x, (float)y));
						}

						x = Ellipse.CenterPoint.X + Ellipse.MajorLength *
								  Math.Cos(Ellipse.StartAngle + Ellipse.SweepAngle);
						y = Ellipse.CenterPoint.Y + Ellipse.MajorLength *
								  Math.Sin(Ellipse.StartAngle + Ellipse.SweepAngle);
						VertexCollection.Add(new LorderiaPoint((float)x, (float)y));

						// Checking if the current line part (consisting of vertices) crosses the retangle
						for (int j = 1; j < VertexCollection.Count; j++)
						{
							if (RectangleUtil.CrossesRectangle(VertexCollection[j - 1].X, VertexCollection[j - 1].Y,
									VertexCollection[j].X, VertexCollection[j].Y, rect) == true)
								return true;
						}
					}

					// Together with the loop step of 3 this skips the 5 floats of an arc record.
					// An arc that gives no ellipse still advances the pen and the index.
					i += 2;

				}

			}

			return false;
		}

		public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
		{
			// Retrieving the internal vector data
			LorderiaHatch thisHatch = (LorderiaHatch)shape;
			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;

			// Empty vector data counts as not inside, even though no record fails the test.
			if (vectorData.Length > 0)
			{
				// Browsing the vector data
				for (long i = 0; i < vectorData.Length; i += 3)
				{
                    // Line
					if (vectorData[i] == 41f)
					{
                        float x = currentX + vectorData[i + 1];
                        float y = currentY + vectorData[i + 2];
                        bool startInside = false;
                        bool endInside = false;
						// Checking if the current line part are inside of the retangle
						if (currentX >= rect.LowerLeftPoint.X && currentX <= rect.UpperRightPoint.X &&
							 currentY >= rect.LowerLeftPoint.Y && currentY <= rect.UpperRightPoint.Y)
						{
							startInside = true;
						}

                        if (x >= rect.LowerLeftPoint.X && x <= rect.UpperRightPoint.X &&
                             y >= rect.LowerLeftPoint.Y && y <= rect.UpperRightPoint.Y)
						{
							endInside = true;
						}

						// Both ends of every line must lie in the rectangle, edges included. The
						// first line that fails ends the search.
						if (startInside == false || endInside == false)
						{
							return false;
						}

                        // Both for line and move we need to update currentX and currentY
                        currentX = x;
						currentY = y;
					}

                    // Move
					else if (vectorData[i] == 40f)
					{
						currentX += vectorData[i + 1];
						currentY += vectorData[i + 2];
					}

                    // Incremental arc
					else if (vectorData[i] == 42f)
					{
						// Call the function to generate an ellipse segment
						// out of the incremental arc
						LorderiaEllipticalArc Ellipse = LogoUtil.ArcFromCbn(currentX, currentY,
								  vectorData[i+1], vectorData[i+2], vectorData[i+3], vectorData[i+4]);

						if (Ellipse != null)
						{
							LorderiaRectangle ellipseRect = new LorderiaRectangle();

							Ellipse.Boundary(ellipseRect);
							// The arc counts as inside only when its whole bounding box lies
							// within the rectangle. Every corner coordinate is checked against
							// both rectangle edges.
							if (ellipseRect.LowerLeftPoint.X < rect.LowerLeftPoint.X
								|| ellipseRect.LowerLeftPoint.X > rect.UpperRightPoint.X
								|| ellipseRect.LowerLeftPoint.Y < rect.LowerLeftPoint.Y
								|| ellipseRect.LowerLeftPoint.Y > rect.UpperRightPoint.Y
								|| ellipseRect.UpperRightPoint.X < rect.LowerLeftPoint.X
								|| ellipseRect.UpperRightPoint.X > rect.UpperRightPoint.X
								|| ellipseRect.UpperRightPoint.Y < rect.LowerLeftPoint.Y
								|| ellipseRect.UpperRightPoint.Y > rect.UpperRightPoint.Y)
							{

								// Return false here right away is possible since we know that
								// the EllipseArc is not inside rect in this case
								return false;
							}
						}

						// We need this in the following to generate the vertices
						currentX += vectorData[i+1];
						currentY += vectorData[i+2];
						// Advances over the two extra arc floats; the loop adds the other 3.
						i += 2;
					}
				}

				// At this point we know that each single shape inside the hatch are inside
				// the rectangle, hence having the hatch entirely residing the rectangle.

				return true;
			}
			else
				return false;
		}

		public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;
			// InsideRectangle is tried first and short-circuits, so the crossing test runs only
			// when the hatch is not fully inside.
			return thisHatch.InsideRectangle(rect) || thisHatch.CrossesRectangle(rect);
		}


		/// <summary>
		/// Returns the smallest distance from the point to any line record. Moves and arcs do not
		/// count. Squared distances are compared, and a single square root is taken at the end.
		/// </summary>
		public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float pntX = point.X;
			float pntY = point.Y;
			float shortest = float.MaxValue;

			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];
					float vX = anotherX - currentX;
					float vY = anotherY - currentY;
					float wX = pntX - currentX;
					float wY = pntY - currentY;
					// c1 is the dot product of the segment and the start-to-point vector. c1 <= 0
					// means the nearest point is the start itself.
					float c1 = vX * wX + vY * wY;

                    float sqrDist;
					// Check if the point is behind p1 (with respect to p2) then dist = (px - x)^2 + (py - y)^2
					if (c1 <= 0)
					{
						sqrDist = (pntX - currentX) * (pntX - currentX) + (pntY - currentY) * (pntY - currentY);
					}
					else
					{
						float c2 = vX * vX + vY * vY;

						// Check if the point is after p2 (with respect to p1) then dist = (px - x')^2 + (py - y')^2
						if (c2 <= c1)
						{
							sqrDist = (pntX - anotherX) * (pntX - anotherX) + (pntY - anotherY) * (pntY - anotherY);
						}
						else
						{
							// b is the fraction along the segment of the foot of the
							// perpendicular. For segment (0,0)->(4,0) and point (2,3): c1=8,
							// c2=16, b=0.5, foot (2,0), squared distance 9, result 3.
							float b = c1 / c2;
							sqrDist = (b * vX + currentX - pntX) * (b * vX + currentX - pntX) + (b * vY + currentY - pntY) * (b * vY + currentY - pntY);
						}
					}

					if (sqrDist < shortest)
						shortest = sqrDist;

					// Update the current x and y
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            // With no line records the minimum stays at MaxValue, and Math.Sqrt(-1) yields NaN.
            if (shortest == float.MaxValue)
				shortest = -1.0f;

			return (float)Math.Sqrt(shortest);
		}


		public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
		{
			return null;
		}

		/// <summary>
		/// Only line records widen the bound; move-only data returns false. In that case the output
		/// is float.MaxValue, not left unchanged.
		/// </summary>
		public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float minX = float.MaxValue;
            bool isEmpty = true;

			// Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    // Both ends of each line are checked, since a line can follow a move and so
                    // start at a point not yet seen.
                    if (currentX < minX)
                        minX = currentX;

					if (anotherX < minX)
						minX = anotherX;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            minimumX = minX;

            return !isEmpty;
		}

		public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float minY = float.MaxValue;
            bool isEmpty = true;
			// Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    if (currentY < minY)
						minY = currentY;

					if (anotherY < minY)
						minY = anotherY;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				} 

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            minimumY = minY;

            return !isEmpty;
		}

		/// <summary>
		/// On false the output is float.MinValue, the starting value of the running maximum.
		/// </summary>
		public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float maxX = float.MinValue;
            bool isEmpty = true;

			// Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    if (currentX > maxX)
                        maxX = currentX;

					if (anotherX > maxX)
						maxX = anotherX;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            maximumX = maxX;

            return !isEmpty;
		}

		public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
            float maxY = float.MinValue;
			bool isEmpty = true;

            // Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    if (currentY > maxY)
						maxY = currentY;

					if (anotherY > maxY)
						maxY = anotherY;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            maximumY = maxY;

            return !isEmpty;
		}

		/// <summary>
		/// The corner is written even when false is returned, and then holds MaxValue for both
		/// coordinates.
		/// </summary>
		public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float minX = float.MaxValue;
			float minY = float.MaxValue;
			bool isEmpty = true;

			// Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    if (currentX < minX)
						minX = currentX;

					if (currentY < minY)
						minY = currentY;

					if (anotherX < minX)
						minX = anotherX;

					if (anotherY < minY)
						minY = anotherY;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            lowerLeftCorner.X = minX;
            lowerLeftCorner.Y = minY;

            return !isEmpty;
		}

		public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float maxX = float.MinValue;
			float maxY = float.MinValue;
            bool isEmpty = true;

            // Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    if (currentX > maxX)
						maxX = currentX;

					if (currentY > maxY)
						maxY = currentY;

					if (anotherX > maxX)
						maxX = anotherX;

					if (anotherY > maxY)
						maxY = anotherY;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            upperRightCorner.X = maxX;
            upperRightCorner.Y = maxY;

            return !isEmpty;
		}

		/// <summary>
		/// Arcs are not included, so the box covers only line records. On empty data the box is
		/// written inverted: lower left MaxValue, upper right MinValue.
		/// </summary>
		public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float minX = float.MaxValue;
			float minY = float.MaxValue;
			float maxX = float.MinValue;
			float maxY = float.MinValue;
            bool isEmpty = true;

			// Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    if (currentX < minX)
						minX = currentX;

					if (currentY < minY)
						minY = currentY;

					if (currentX > maxX)
						maxX = currentX;

					if (currentY > maxY)
						maxY = currentY;

					if (anotherX < minX)
						minX = anotherX;

					if (anotherY < minY)
						minY = anotherY;

					if (anotherX > maxX)
						maxX = anotherX;

					if (anotherY > maxY)
						maxY = anotherY;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            shapeBoundary.LowerLeftPoint.X = minX;
            shapeBoundary.LowerLeftPoint.Y = minY;
            shapeBoundary.UpperRightPoint.X = maxX;
            shapeBoundary.UpperRightPoint.Y = maxY;

            return !isEmpty;
		}

		public bool BoundaryWidth(LorderiaShape shape, ref float width)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float minX = float.MaxValue;
			float maxX = float.MinValue;
            bool isEmpty = true;

			// Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    if (currentX < minX)
						minX = currentX;

					if (currentX > maxX)
						maxX = currentX;

					if (anotherX < minX)
						minX = anotherX;

					if (anotherX > maxX)
						maxX = anotherX;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            // On empty data this is MinValue minus MaxValue, a large negative width, so check the
            // return value first.
            width = maxX - minX;

            return !isEmpty;
		}

		public bool BoundaryHeight(LorderiaShape shape, ref float height)
		{
			LorderiaHatch thisHatch = (LorderiaHatch)shape;

			float[] vectorData = thisHatch.GetLoadedData();
			float currentX = 0.0f;
			float currentY = 0.0f;
			float minY = float.MaxValue;
			float maxY = float.MinValue;
            bool isEmpty = true;

            // Browsing the vector data
			for (long i = 0; i < vectorData.Length; i += 3)
			{
                // Line
				if (vectorData[i] == 41f)
				{
					float anotherX = currentX + vectorData[i + 1];
					float anotherY = currentY + vectorData[i + 2];

					if (isEmpty)
                        isEmpty = false;

                    if (currentY < minY)
						minY = currentY;

					if (currentY > maxY)
						maxY = currentY;

					if (anotherY < minY)
						minY = anotherY;

					if (anotherY > maxY)
						maxY = anotherY;

					// Both for line and move we need to update currentX and currentY
					currentX = anotherX;
					currentY = anotherY;
				}

                // Move
				else if (vectorData[i] == 40f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
				}

                // Incremental arc
				else if (vectorData[i] == 42f)
				{
					currentX += vectorData[i + 1];
					currentY += vectorData[i + 2];
					i += 2;
				}
			}

            // Same rule as BoundaryWidth: use the height only when true is returned.
            height = maxY - minY;

            return !isEmpty;
		}

		#endregion

		#endregion
	}
}
