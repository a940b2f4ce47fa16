using System;
using System.Collections.Generic;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Shape manupilator class
    /// </summary>
	public class HatchManipulator : IShapeManipulator
	{
        #region IShapeManipulator Members

        /// <summary>
        /// Manipulator type of the shape manipulator
        /// </summary>
        public virtual IxtadorManipulatorType ManipulatorType
        {
            get
            {
                // Fixed tag that identifies this manipulator as the one for hatch shapes.
                return IxtadorManipulatorType.Hatch;
            }
        }

        /// <summary>
        /// Clones the shape (deep copy)
        /// </summary>
        /// <param name="shape">Shape to clone</param>
        /// <returns>Cloned shape</returns>
        public virtual IxtadorShape Clone(IxtadorShape shape)
        {
            // The clone is created through the factory as a hatch and then filled by Copy from the
            // source shape.
            IxtadorShape retValue = ShapeFactory.CreateShape(IxtadorShapeType.Hatch);
            retValue.Copy(shape);
            return retValue;
        }

        /// <summary>
        /// Moves the shape by the amount of (dx,dy)
        /// </summary>
        /// <param name="shape">Shape to move</param>
        /// <param name="dx">Amount of move in X direction</param>
        /// <param name="dy">Amount of move in Y direction</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            // The argument must be a IxtadorHatch. Any other type makes the cast give null, and
            // the next line throws. The same holds for every method here that casts.
            IxtadorHatch hatch = (shape) as IxtadorHatch;

            // When Associativity is true this does nothing, and no data is invalidated. Only the
            // boundary shapes move, not the fill data directly.
            if (hatch.Associativity == false)
            {
                ShapeUtil.Move(hatch.BoundaryShapeList, dx, dy);
                // The boundary has just changed, so the loaded data is marked stale. The queries
                // below read GetLoadedData, and without this they would use the pre-move geometry.
                hatch.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Rotates the shape counter clockwise by the given angle
        /// around the origin
        /// </summary>
        /// <param name="shape">Shape to rotate</param>
        /// <param name="angle">The rotation angle in radians</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;

            if (hatch.Associativity == false)
            {
                // The same rule as Move applies. The hatch rotates only when it is not
                // associative, and the loaded data is then invalidated.
                ShapeUtil.Rotate(hatch.BoundaryShapeList, angle);
                hatch.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Rotates the shape counter clockwise by the given angle
        /// around the reference point
        /// </summary>
        /// <param name="shape">Shape to rotate</param>
        /// <param name="angle">The rotation angle in radians</param>
        /// <param name="refPoint">Point of reference</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;

            if (hatch.Associativity == false)
            {
                ShapeUtil.Rotate(hatch.BoundaryShapeList, angle, refPoint);
                hatch.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Scales the shape with the factor provided
        /// </summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleFactor">Scale factor</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;

            if (hatch.Associativity == false)
            {
                // The boundary list is scaled first and the data invalidated afterwards. Reversing
                // these steps could let the data be rebuilt from the old boundary.
                ShapeUtil.Scale(hatch.BoundaryShapeList, scaleFactor);
                hatch.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Scales the shape with the factors provided
        /// in X and Y directions
        /// </summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleX">Scale factor in X</param>
        /// <param name="scaleY">Scale factor in Y</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;

            if (hatch.Associativity == false)
            {
                ShapeUtil.Scale(hatch.BoundaryShapeList, scaleX, scaleY);
                hatch.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Scales the shape with the factors provided 
        /// in X and Y directions along the reference point.
        /// </summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleX">Scale factor in X</param>
        /// <param name="scaleY">Scale factor in Y</param>
        /// <param name="refPoint">Point of reference</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;

            if (hatch.Associativity == false)
            {
                ShapeUtil.Scale(hatch.BoundaryShapeList, scaleX, scaleY, refPoint);
                hatch.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Transforms the shape by the given matrix
        /// and amount of shift on X and Y directions
        /// </summary>
        /// <param name="shape">Shape to transform</param>
        /// <param name="a">Matrix (0,0)</param>
        /// <param name="b">Matrix (0,1)</param>
        /// <param name="c">Matrix (1,0)</param>
        /// <param name="d">Matrix (1,1)</param>
        /// <param name="xShift">Shift along X</param>
        /// <param name="yShift">Shift along Y</param>
        /// <returns>The transformed shape</returns>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            return null;
        }

        /// <summary>
        /// Checks if the point is on the shape
        /// </summary>
        /// <param name="shape">Shape in question</param>
        /// <param name="point">Point to check</param>
        /// <returns>True if the point in question is on the shape</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            // The buffer is read as records that start at multiples of three. Each record holds a
            // tag and two values that are X and Y deltas from the current point, and the current
            // point starts at (0,0).
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float compareX;
            float compareY;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                // A record tagged 41 is a segment from the current point to the current point plus
                // (dx, dy). The end of the segment becomes the new current point.
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    compareX = (point.X - sourcePointX);
                    compareY = (point.Y - sourcePointY);
                    if (Math.Atan2(dy, dx) == Math.Atan2(compareY, compareX))
                    {
                        if ((dy != 0) && (compareY/dy <= 1) || (dx != 0) && (compareX/dx <= 1))
                        {
                            return true;
                        }
                    }

                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    // A record tagged 42 takes five values: the tag, the X and Y deltas, and two
                    // further values. Adding 2 here and 3 in the loop step skips all five.
                    // Removing this line would read the extra values as a new tag.
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            return false;
        }

        /// <summary>
        /// Locate a point whether it is on the closed boundary of the shape;
        /// inside the boundary or outside the boundary. Nondeterministic is the invalid value.
        /// </summary>
        /// <param name="shape">Shape in question</param>
        /// <param name="point">Point to check</param>
        /// <returns>Location of the point</returns>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Checks if the any of the entities cross the rectangle or not
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="rect">Rectangle around the shape or not</param>
        /// <returns>True if the any of the entities cross the rectangle or False otherwise</returns>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            float[] buffer;
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            // The position is rebuilt by adding up deltas, so the records must be walked in order
            // from the start. No record can be tested on its own.
            buffer = hatch.GetLoadedData();
            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    // The method returns true at the first segment that crosses the rectangle, and
                    // the remaining records are not read.
                    if (RectangleUtil.CrossesRectangle(sourcePointX, sourcePointY, x, y, rect))
                    {
                        return true;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    // The arc is built from the current point before that point is advanced. The
                    // advance on the following lines must stay after this call.
                    IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(sourcePointX, sourcePointY, buffer[i + 1],
                        buffer[i + 2], buffer[i + 3], buffer[i + 4]);
                    List<IxtadorPoint> arcPoints = new List<IxtadorPoint>();
                    // The end point of the arc is the start point plus the first delta pair,
                    // whether or not an arc could be built.
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    // If no arc can be built from the record, only the current point advances and
                    // no crossing is tested for it.
                    if (arc != null)
                    {
                        float cx = arc.CenterPoint.X;
                        float cy = arc.CenterPoint.Y;
                        float major = arc.MajorLength;

                        // The sweep is split into 50 equal steps. For example, a sweep of pi/2
                        // gives steps of pi/100 radians.
                        float dAngle = arc.SweepAngle / 50f;
                        double q1x = 0, q1y = 0;

                        // Each sample point uses MajorLength as its radius for both X and Y.
                        q1x = cx + major * Math.Cos(arc.StartAngle);
                        q1y = cy + major * Math.Sin(arc.StartAngle);
                        
                        // The list holds 51 points in total: the start point, 49 interior points
                        // and the exact end angle. These form 50 chords.
                        arcPoints.Add(new IxtadorPoint((float)q1x, (float)q1y));
                        for(int j = 1; j < 50; j++)
                        {
                            q1x = cx + major * Math.Cos(arc.StartAngle + j * dAngle);
                            q1y = cy + major * Math.Sin(arc.StartAngle + j * dAngle);
                            arcPoints.Add(new IxtadorPoint((float)q1x, (float)q1y));
                        }

                        // The end point is computed from StartAngle + SweepAngle directly, rather
                        // than from the 50th step, so the final chord ends exactly at the arc's
                        // end.
                        q1x = cx + major * Math.Cos(arc.StartAngle + arc.SweepAngle);
                        q1y = cy + major * Math.Sin(arc.StartAngle + arc.SweepAngle);

                        arcPoints.Add(new IxtadorPoint((float)q1x, (float)q1y));

                        // Each chord is tested like a segment record, and a crossing at any chord
                        // returns true.
                        for (int j = 1; j < arcPoints.Count; j++)
                        {
                            if (RectangleUtil.CrossesRectangle(arcPoints[j - 1].X, arcPoints[j - 1].Y,
                                arcPoints[j].X, arcPoints[j].Y, rect))
                            {
                                return true;
                            }
                        }

                    }
                    i += 2 ;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if all of the entities are in the rectangle or not
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="rect">Rectangle</param>
        /// <returns>True if all of the entities in within the rectangle or False otherwise</returns>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            float[] buffer;
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            bool p, q;
            // An empty buffer counts as not inside and returns false. A buffer whose records are
            // all tagged 40 returns true.
            if (buffer.Length > 0)
            {
                for (long i = 0; i < buffer.Length; i += 3)
                {
                    if (buffer[i] == 41)
                    {
                        dx = buffer[i + 1];
                        dy = buffer[i + 2];
                        x = sourcePointX + dx;
                        y = sourcePointY + dy;

                        // A segment counts as inside only if both its start point (p) and its end
                        // point (q) lie in the rectangle. The edges are included.
                        p = false;
                        q = false;

                        if (sourcePointX >= rect.LowerLeftPoint.X)
                        {
                            if (sourcePointX <= rect.UpperRightPoint.X)
                            {
                                if (sourcePointY >= rect.LowerLeftPoint.Y)
                                {
                                    if (sourcePointY <= rect.UpperRightPoint.Y)
                                    {
                                        p = true;
                                    }
                                }
                            }
                        }
                        if (x >= rect.LowerLeftPoint.X)
                        {
                            if (x <= rect.UpperRightPoint.X)
                            {
                                if (y >= rect.LowerLeftPoint.Y)
                                {
                                    if (y <= rect.UpperRightPoint.Y)
                                    {
                                        q = true;
                                    }
                                }
                            }
                        }
                        // The method returns false as soon as one segment has an end point
                        // outside. All segments must pass for the result to be true.
                        if (p == false || q == false)
                            return false;
                        sourcePointX = x;
                        sourcePointY = y;
                    }
                    else if (buffer[i] == 40)
                    {
                        dx = buffer[i + 1];
                        dy = buffer[i + 2];
                        sourcePointX += dx;
                        sourcePointY += dy;
                    }
                    else if (buffer[i] == 42)
                    {
                        IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(sourcePointX, sourcePointY, buffer[i + 1],
                            buffer[i + 2], buffer[i + 3], buffer[i + 4]);
                        // An arc that cannot be built is skipped and does not count against being
                        // inside.
                        if (arc != null)
                        {
                            IxtadorRectangle bound = new IxtadorRectangle();
                            arc.Boundary(bound);
                            // The arc passes only if both corners of its bounding box lie within
                            // the rectangle, edges included.
                            bool result = bound.LowerLeftPoint.X >= rect.LowerLeftPoint.X &&
                            bound.LowerLeftPoint.X <= rect.UpperRightPoint.X &&
                            bound.LowerLeftPoint.Y >= rect.LowerLeftPoint.Y &&
                            bound.LowerLeftPoint.Y <= rect.UpperRightPoint.Y &&
                            bound.UpperRightPoint.X >= rect.LowerLeftPoint.X &&
                            bound.UpperRightPoint.X <= rect.UpperRightPoint.X &&
                            bound.UpperRightPoint.Y >= rect.LowerLeftPoint.Y &&
                            bound.UpperRightPoint.Y <= rect.UpperRightPoint.Y;
                            if(!result)
                                return false;
                        }

                        // The current point is advanced after the arc test, because the arc was
                        // built from the point before this record.
                        sourcePointX += buffer[i + 1];
                        sourcePointY += buffer[i + 2];
                        i += 2;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks if at least one of the entities are in the rectangle
        /// or if any of the entities cross the boundaries of the rectangle
        /// or not
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="rect">Rectangle</param>
        /// <returns>True if any of the entities cross or inside the rectangle or False otherwise</returns>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            // InsideRectangle is evaluated first, so CrossesRectangle runs only when the hatch is
            // not fully inside.
            return hatch.InsideRectangle(rect) || hatch.CrossesRectangle(rect);
        }

        /// <summary>
        /// Returns the shortest distance from the shape to the point from all of its line entities.
        /// If there is no line entity, returns -1.
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="point">Point</param>
        /// <returns>Minimum distance from line entities of the shape or -1 if there is none</returns>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            // Distances are kept squared until the end, so the square root is taken once rather
            // than once for each segment.
            float compareX = point.X;
            float compareY = point.Y;
            float distance = float.MaxValue;
            float t;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    float comparativeX = x - sourcePointX;
                    float comparativeY = y - sourcePointY;
                    float pointX = compareX - sourcePointX;
                    float pointY = compareY - sourcePointY;
                    // The dot product of the segment direction with the vector to the point
                    // decides which part of the segment is closest. A value of zero or less means
                    // the start point is closest.
                    float dot = comparativeX * pointX + comparativeY * pointY;
                    if (dot <= 0)
                    {
                        t = (compareX - sourcePointX) * (compareX - sourcePointX) +
                            (compareY - sourcePointY) * (compareY - sourcePointY);
                    }
                    else
                    {
                        float squareLength = comparativeX * comparativeX + comparativeY * comparativeY;
                        // If the dot product reaches the squared length, the projection lies at or
                        // beyond the end, so the end point is closest.
                        if (squareLength <= dot)
                        {
                            t = (compareX - x) * (compareX - x) +
                            (compareY - y) * (compareY - y);
                        }
                        else
                        {
                            // Example: for a segment from (0,0) to (4,0) and the point (2,3), dot
                            // = 8 and squareLength = 16, so projection = 0.5. The foot is (2,0), t
                            // = 9, and the final result is 3.
                            float projection = dot / squareLength;
                            t = (projection * comparativeX + sourcePointX - compareX)
                                * (projection * comparativeX + sourcePointX - compareX) +
                            (projection * comparativeY + sourcePointY - compareY)
                            * (projection * comparativeY + sourcePointY - compareY);
                        }
                    }

                    if (t < distance)
                    {
                        distance = t;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    // Records tagged 42 only move the current point. Arcs do not contribute to the
                    // distance here.
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            // If the value is still float.MaxValue, there was no segment record, so -1 is
            // returned.
            if (distance == float.MaxValue)
                return -1;
            return Convert.ToSingle(Math.Sqrt(distance));
        }

        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            return null;
        }

        /// <summary>
        /// Returns the minimum x value from all points
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="minimumX">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float minX = float.MaxValue;
            // This flag stays true until the first segment record is seen, and the return value
            // reports whether any segment was found.
            bool clearMin = true;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMin)
                        clearMin = false;

                    // Both end points of every segment are checked. Points reached only through
                    // records tagged 40 or 42 are not counted.
                    if (sourcePointX < minX)
                    {
                        minX = sourcePointX;
                    }
                    if (x < minX)
                    {
                        minX = x;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            // The result is written even on failure. With no segments, float.MaxValue is written
            // and false is returned.
            minimumX = minX;
            return !clearMin;
        }

        /// <summary>
        /// Returns the minimum y value from all points
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="minimumY">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float minY = float.MaxValue;
            bool clearMin = true;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMin)
                        clearMin = false;

                    if (sourcePointY < minY)
                    {
                        minY = sourcePointY;
                    }
                    if (y < minY)
                    {
                        minY = y;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            minimumY = minY;
            return !clearMin;
        }

        /// <summary>
        /// Returns the maximum x value from all points
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="maximumX">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float maxX = float.MinValue;
            bool clearMax = true;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMax)
                        clearMax = false;

                    if (sourcePointX > maxX)
                    {
                        maxX = sourcePointX;
                    }
                    if (x > maxX)
                    {
                        maxX = x;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            // With no segments, float.MinValue is written and false is returned, so callers must
            // check the return value before using the result.
            maximumX = maxX;
            return !clearMax;
        }

        /// <summary>
        /// Returns the maximum y value from all points
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="maximumY">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float maxY = float.MinValue;
            bool clearMax = true;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMax)
                        clearMax = false;

                    if (sourcePointY > maxY)
                    {
                        maxY = sourcePointY;
                    }
                    if (y > maxY)
                    {
                        maxY = y;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            maximumY = maxY;
            return !clearMax;
        }

        /// <summary>
        /// Returns the lower left corner of the shape
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="lowerLeftCorner">Lower left corner</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            bool clearMin = true;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMin)
                        clearMin = false;

                    if (sourcePointX < minX)
                    {
                        minX = sourcePointX;
                    }
                    if (sourcePointY < minY)
                    {
                        minY = sourcePointY;
                    }
                    if (x < minX)
                    {
                        minX = x;
                    }
                    if (y < minY)
                    {
                        minY = y;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            // The corner is written into the caller's point in every case. With no segments it
            // becomes (float.MaxValue, float.MaxValue).
            lowerLeftCorner.X = minX;
            lowerLeftCorner.Y = minY;
            return !clearMin;
        }

        /// <summary>
        /// Returns the upper right corner of the shape
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="upperRightCorner">Upper right corner</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float maxX = float.MinValue;
            float maxY = float.MinValue;
            bool clearMax = true;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMax)
                        clearMax = false;

                    if (sourcePointX > maxX)
                    {
                        maxX = sourcePointX;
                    }
                    if (sourcePointY > maxY)
                    {
                        maxY = sourcePointY;
                    }
                    if (x > maxX)
                    {
                        maxX = x;
                    }
                    if (y > maxY)
                    {
                        maxY = y;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            upperRightCorner.X = maxX;
            upperRightCorner.Y = maxY;
            return !clearMax;
        }

        /// <summary>
        /// Returns the bounding, rectangle lower left and right most points,
        /// as a rectangle
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            float maxX = float.MinValue;
            float maxY = float.MinValue;
            bool clearMin = true;
            // A single pass collects all four extremes from both end points of every segment.
            // Records tagged 40 and 42 only move the current point.
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMin)
                        clearMin = false;

                    if (sourcePointX < minX)
                    {
                        minX = sourcePointX;
                    }
                    if (sourcePointY < minY)
                    {
                        minY = sourcePointY;
                    }
                    if (sourcePointX > maxX)
                    {
                        maxX = sourcePointX;
                    }
                    if (sourcePointY > maxY)
                    {
                        maxY = sourcePointY;
                    }
                    if (x < minX)
                    {
                        minX = x;
                    }
                    if (y < minY)
                    {
                        minY = y;
                    }
                    if (x > maxX)
                    {
                        maxX = x;
                    }
                    if (y > maxY)
                    {
                        maxY = y;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            // The rectangle is overwritten even when the return value is false. In that case its
            // corners hold the starting extremes rather than real geometry.
            shapeBoundary.LowerLeftPoint.X = minX;
            shapeBoundary.LowerLeftPoint.Y = minY;
            shapeBoundary.UpperRightPoint.X = maxX;
            shapeBoundary.UpperRightPoint.Y = maxY;
            return !clearMin;
        }

        /// <summary>
        /// Returns the width of the shape by using its bounding rectangle
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="width">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float minX = float.MaxValue;
            float maxX = float.MinValue;
            bool clearMin = true;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMin)
                        clearMin = false;

                    if (sourcePointX < minX)
                    {
                        minX = sourcePointX;
                    }
                    if (sourcePointX > maxX)
                    {
                        maxX = sourcePointX;
                    }
                    if (x < minX)
                    {
                        minX = x;
                    }
                    if (x > maxX)
                    {
                        maxX = x;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            // With no segments this evaluates float.MinValue - float.MaxValue, which overflows to
            // negative infinity, and the method returns false. Example: segments spanning X 1 to 6
            // give 5.
            width = maxX - minX;
            return !clearMin;
        }

        /// <summary>
        /// Returns the height of the shape by using its bounding rectangle
        /// </summary>
        /// <param name="shape">Shape to check</param>
        /// <param name="height">Return value is put in this variable</param>
        /// <returns>True if successful False if any one of the shape list entities are not valid</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorHatch hatch = (shape) as IxtadorHatch;
            float[] buffer = hatch.GetLoadedData();

            float sourcePointX = 0;
            float sourcePointY = 0;
            float x;
            float y;
            float dx;
            float dy;
            float minY = float.MaxValue;
            float maxY = float.MinValue;
            bool clearMin = true;
            for (long i = 0; i < buffer.Length; i += 3)
            {
                if (buffer[i] == 41)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    x = sourcePointX + dx;
                    y = sourcePointY + dy;
                    if (clearMin)
                        clearMin = false;

                    if( sourcePointY < minY )
                    {
                        minY = sourcePointY;
                    }
                    if( sourcePointY > maxY )
                    {
                        maxY = sourcePointY;
                    }
                    if (y < minY)
                    {
                        minY = y;
                    }
                    if( y > maxY )
                    {
                        maxY = y;
                    }
                    sourcePointX = x;
                    sourcePointY = y;
                }
                else if (buffer[i] == 40)
                {
                    dx = buffer[i + 1];
                    dy = buffer[i + 2];
                    sourcePointX += dx;
                    sourcePointY += dy;
                }
                else if (buffer[i] == 42)
                {
                    sourcePointX += buffer[i + 1];
                    sourcePointY += buffer[i + 2];
                    i += 2;
                }
            }
            // With no segments this evaluates float.MinValue - float.MaxValue, which overflows to
            // negative infinity, and the method returns false.
            height = maxY - minY;
            return !clearMin;
        }

        #endregion
    }
}
