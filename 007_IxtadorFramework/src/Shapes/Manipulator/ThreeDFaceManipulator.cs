using System;
using System.Linq;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Provides methods to manipulate a ThreeDFace
    /// </summary>
    [Serializable]
    public sealed class ThreeDFaceManipulator : IShapeManipulator
    {
        /// <summary>
        /// Manipulator type
        /// </summary>
        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.TreeDFace; }
        }
        /// <summary>
        /// Clones a shape
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <returns>Two dimensional face</returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // The copy is made through the factory so the result is a new ThreeDFace of the same
            // type; only the corners read from the source are changed by Copy.
            IxtadorShape clonedShape = ShapeFactory.CreateShape(IxtadorShapeType.ThreeDFace);
            clonedShape.Copy(shape);
            return clonedShape;
        }
        /// <summary>
        /// Translates the shape
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="dx">A value indicating the shift amount in x direction</param>
        /// <param name="dy">A value indicating the shift amount in y direction</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            // The cast throws InvalidCastException for any shape that is not a Ixtador3DFace;
            // every method of this manipulator relies on that cast.
            Ixtador3DFace face = (Ixtador3DFace)shape;
            // All three corners are changed in place, so the face given by the caller is modified
            // and nothing is returned.
            face.FirstCornerPoint.Move(dx, dy);
            face.SecondCornerPoint.Move(dx, dy);
            face.ThirdCornerPoint.Move(dx, dy);
        }
        /// <summary>
        /// Rotates the shape around the origin by the given angle
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="angle">Rotation angle</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            // Each corner is rotated about the origin on its own, which keeps the triangle rigid
            // because the same angle is applied to every corner.
            Ixtador3DFace face = (Ixtador3DFace)shape;
            face.FirstCornerPoint.Rotate(angle);
            face.SecondCornerPoint.Rotate(angle);
            face.ThirdCornerPoint.Rotate(angle);
        }
        /// <summary>
        /// Rotates the shape around a user defined reference point by the given angle
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="angle">Rotation angle</param>
        /// <param name="refPoint">Reference point</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            // Rotating each corner about the same reference point keeps the shape unchanged except
            // for its position and orientation.
            Ixtador3DFace face = (Ixtador3DFace)shape;
            face.FirstCornerPoint.Rotate(angle, refPoint);
            face.SecondCornerPoint.Rotate(angle, refPoint);
            face.ThirdCornerPoint.Rotate(angle, refPoint);
        }
        /// <summary>
        /// Scales the shape uniformly
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="scaleFactor">Scale factor</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            face.FirstCornerPoint.Scale(scaleFactor);
            face.SecondCornerPoint.Scale(scaleFactor);
            face.ThirdCornerPoint.Scale(scaleFactor);
        }
        /// <summary>
        /// Scales the shape
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="scaleX">Scale factor in x-direction</param>
        /// <param name="scaleY">Scale factor in y-direction</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            // With scaleX different from scaleY the triangle is sheared into a new shape; angles
            // are not kept.
            Ixtador3DFace face = (Ixtador3DFace)shape;
            face.FirstCornerPoint.Scale(scaleX, scaleY);
            face.SecondCornerPoint.Scale(scaleX, scaleY);
            face.ThirdCornerPoint.Scale(scaleX, scaleY);
        }
        /// <summary>
        /// Scales the shape with respect to a user defined reference point
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="scaleX">Scale factor in x-direction</param>
        /// <param name="scaleY">Scale factor in y-direction</param>
        /// <param name="refPoint">Reference point</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            face.FirstCornerPoint.Scale(scaleX, scaleY, refPoint);
            face.SecondCornerPoint.Scale(scaleX, scaleY, refPoint);
            face.ThirdCornerPoint.Scale(scaleX, scaleY, refPoint);
        }
        /// <summary>
        /// Applys Independent Tranformation to the shape
        /// if [x', y'] = [x, y] [a b][c d]
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="a">a in transformation matrix</param>
        /// <param name="b">b in transformation matrix</param>
        /// <param name="c">c in transformation matrix</param>
        /// <param name="d">d in transformation matrix</param>
        /// <param name="xShift">a value indicating the shift amount in x direction</param>
        /// <param name="yShift">a value indicating the shift amount in y direction</param>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // Unlike Move, Rotate and Scale, Transform leaves the given face as it is and changes
            // a clone, which it returns.
            Ixtador3DFace baseFace = (Ixtador3DFace)shape;
            Ixtador3DFace transformedFace = (Ixtador3DFace)baseFace.Clone();
            // Per the summary, each corner becomes [x, y] times the matrix [a b; c d] plus the
            // shift; for example a=d=1, b=c=0 with shifts 2 and 3 moves every corner by (2, 3).
            transformedFace.FirstCornerPoint.Transform(a, b, c, d, xShift, yShift);
            transformedFace.SecondCornerPoint.Transform(a, b, c, d, xShift, yShift);
            transformedFace.ThirdCornerPoint.Transform(a, b, c, d, xShift, yShift);
            return transformedFace;
        }
        /// <summary>
        /// Evaluates if the given point is on the edges of this shape
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="point">Point to be checked</param>
        /// <returns>True if the point is on the edges of this shape</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            // Each edge is tested by comparing the direction angle from the edge start to its end
            // with the angle from the edge start to the point. The ratio then has to be at most 1
            // so the point is not beyond the edge end.
            double y2MinusY1, yMinusY1, x2MinusX1, xMinusX1;
            Ixtador3DFace face = (Ixtador3DFace)shape;
            y2MinusY1 = face.SecondCornerPoint.Y - face.FirstCornerPoint.Y;
            yMinusY1 = point.Y - face.FirstCornerPoint.Y;
            x2MinusX1 = face.SecondCornerPoint.X - face.FirstCornerPoint.X;
            xMinusX1 = point.X - face.FirstCornerPoint.X;
            // The angles are compared for exact equality, so the point has to lie exactly on the
            // edge direction as computed in double precision; nothing is allowed for rounding.
            if (Math.Atan2(y2MinusY1, x2MinusX1) == Math.Atan2(yMinusY1, xMinusX1))
                if ((y2MinusY1 != 0 && yMinusY1 / y2MinusY1 <= 1) || ((x2MinusX1) != 0 && xMinusX1 / x2MinusX1 <= 1))
                    return true;
            // Second edge, from the second corner to the third.
            y2MinusY1 = face.ThirdCornerPoint.Y - face.SecondCornerPoint.Y;
            yMinusY1 = point.Y - face.SecondCornerPoint.Y;
            x2MinusX1 = face.ThirdCornerPoint.X - face.SecondCornerPoint.X;
            xMinusX1 = point.X - face.SecondCornerPoint.X;
            if (Math.Atan2(y2MinusY1, x2MinusX1) == Math.Atan2(yMinusY1, xMinusX1))
                if ((y2MinusY1 != 0 && yMinusY1 / y2MinusY1 <= 1) || ((x2MinusX1) != 0 && xMinusX1 / x2MinusX1 <= 1))
                    return true;
            // Third edge, from the third corner back to the first, which closes the triangle.
            y2MinusY1 = face.FirstCornerPoint.Y - face.ThirdCornerPoint.Y;
            yMinusY1 = point.Y - face.ThirdCornerPoint.Y;
            x2MinusX1 = face.FirstCornerPoint.X - face.ThirdCornerPoint.X;
            xMinusX1 = point.X - face.ThirdCornerPoint.X;
            if (Math.Atan2(y2MinusY1, x2MinusX1) == Math.Atan2(yMinusY1, xMinusX1))
                if ((y2MinusY1 != 0 && yMinusY1 / y2MinusY1 <= 1) || ((x2MinusX1) != 0 && xMinusX1 / x2MinusX1 <= 1))
                    return true;
            return false;
        }
        /// <summary>
        /// Finds out the location of the point with respect to this face.
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="point">Point to be checked</param>
        /// <returns>Location of the point</returns>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            // The edge test runs first, so a point on an edge is reported as OnTheShape and never
            // as Inside.
            if (face.IsPointOnTheShape(point))
                return PointLocation.OnTheShape;
            float x1, y1, x2, y2;
            bool inSide;
            // This is the even-odd ray test: each edge crossed by a horizontal ray going left from
            // the point flips inSide, so an odd number of crossings means inside.
            inSide = false;
            x1 = face.ThirdCornerPoint.X;
            y1 = face.ThirdCornerPoint.Y;
            x2 = face.FirstCornerPoint.X;
            y2 = face.FirstCornerPoint.Y;
            // A horizontal edge cannot cross a horizontal ray and would make the division by y1 -
            // y2 undefined, so it is skipped.
            if (y1 != y2)
                if ((point.Y < y1 && point.Y >= y2) || (point.Y < y2 && point.Y >= y1))
                    if (point.X < (point.Y - y1) * (x1 - x2) / (y1 - y2) + x1)
                        inSide = !inSide;
            x1 = face.FirstCornerPoint.X;
            y1 = face.FirstCornerPoint.Y;
            x2 = face.SecondCornerPoint.X;
            y2 = face.SecondCornerPoint.Y;
            if (y1 != y2)
                if ((point.Y < y1 && point.Y >= y2) || (point.Y < y2 && point.Y >= y1))
                    if (point.X < (point.Y - y1) * (x1 - x2) / (y1 - y2) + x1)
                        inSide = !inSide;
            x1 = face.SecondCornerPoint.X;
            y1 = face.SecondCornerPoint.Y;
            x2 = face.ThirdCornerPoint.X;
            y2 = face.ThirdCornerPoint.Y;
            if (y1 != y2)
                if ((point.Y < y1 && point.Y >= y2) || (point.Y < y2 && point.Y >= y1))
                    if (point.X < (point.Y - y1) * (x1 - x2) / (y1 - y2) + x1)
                        inSide = !inSide;
            if (inSide)
                return PointLocation.Inside;
            return PointLocation.Outside;
        }
        /// <summary>
        /// Evaluates if either part of this shape crosses the given rectangle
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="rect">Test rectangle</param>
        /// <returns>True if either part of this shape crosses the given rectangle</returns>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            // Only the three edges are tested. A rectangle lying wholly inside the triangle
            // crosses no edge and gives false here.
            if (rect.CrossesLine(face.ThirdCornerPoint, face.FirstCornerPoint)) return true;
            if (rect.CrossesLine(face.FirstCornerPoint, face.SecondCornerPoint)) return true;
            if (rect.CrossesLine(face.SecondCornerPoint, face.ThirdCornerPoint)) return true;
            return false;
        }
        /// <summary>
        /// Evaluates if this shape is inside the given rectangle
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="rect">Rectangle</param>
        /// <returns>True if this shape is inside the given rectangle</returns>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            IxtadorPoint point;
            // The triangle lies inside the rectangle exactly when all three corners do, because
            // both shapes are convex. Corners on the rectangle border count as inside.
            for (int i = 0; i < 3; i++)
            {
	            if (i == 0)
		            point = face.FirstCornerPoint;
	            else if (i == 1)
		            point = face.SecondCornerPoint;
	            else
		            point = face.ThirdCornerPoint;
	            if (!(point.X >= rect.LowerLeftPoint.X && point.X <= rect.UpperRightPoint.X &&
                    point.Y >= rect.LowerLeftPoint.Y && point.Y <= rect.UpperRightPoint.Y))
                    return false; 
            }
            return true; 
        }
        /// <summary>
        /// Evaluates if this shape either crosses or inside the given rectangle
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="rect">Rectangle</param>
        /// <returns>True if this shape either crosses or inside the given rectangle</returns>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            // The inside test runs first because it costs less than the three edge crossing tests.
            return (face.InsideRectangle(rect) || face.CrossesRectangle(rect));
        }
        /// <summary>
        /// Returns the shortest distance from this face to a point
        /// </summary>
        /// <param name="shape">Two dimensional face</param>
        /// <param name="point">A reference point</param>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            // The result starts at float.MaxValue and each edge distance replaces it when smaller.
            // It is returned as -1 only if no edge gave a smaller value.
            float distance = float.MaxValue;
            float newDistance;
            newDistance = PointUtil.ShortestDistance(point, face.ThirdCornerPoint, face.FirstCornerPoint);
            if (newDistance < distance)
                distance = newDistance;
            newDistance = PointUtil.ShortestDistance(point, face.FirstCornerPoint, face.SecondCornerPoint);
            if (newDistance < distance)
                distance = newDistance;
            newDistance = PointUtil.ShortestDistance(point, face.SecondCornerPoint, face.ThirdCornerPoint);
            if (newDistance < distance)
                distance = newDistance;
            if (distance == float.MaxValue)
                return -1;
            return distance;
        }
        /// <summary>
        /// Returns the nearest point on the shape to a given point
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="point">Reference point</param>
        /// <returns>Nearest point to a given point in this face</returns>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            float shortestDistance = float.MaxValue;
            // Each edge is identified by its end corner, held in commonPoint. For example, the
            // edge from the third corner to the first is stored as the first corner.
            IxtadorPoint commonPoint = face.FirstCornerPoint;
            IxtadorPoint oppositePoint = face.ThirdCornerPoint;
            float distance = PointUtil.ShortestDistance(point, face.ThirdCornerPoint, face.FirstCornerPoint);
            if (distance < shortestDistance)
            {
                shortestDistance = distance;
                commonPoint = face.FirstCornerPoint;
            }
            distance = PointUtil.ShortestDistance(point, face.FirstCornerPoint, face.SecondCornerPoint);
            if (distance < shortestDistance)
            {
                shortestDistance = distance;
                commonPoint = face.SecondCornerPoint;
            }
            distance = PointUtil.ShortestDistance(point, face.SecondCornerPoint, face.ThirdCornerPoint);
            if (distance < shortestDistance)
            {
                shortestDistance = distance;
                commonPoint = face.ThirdCornerPoint;
            }
            // commonPoint starts as the first corner, so when no edge is nearer than
            // float.MaxValue the first edge is still used.
            if (commonPoint != null)
            {
                // This finds the start corner of the chosen edge. Corners are matched by value, so
                // if two corners are equal the first match decides which edge is projected.
                if (commonPoint.EqualXYZ(face.FirstCornerPoint)) oppositePoint = face.ThirdCornerPoint;
                else if (commonPoint.EqualXYZ(face.SecondCornerPoint)) oppositePoint = face.FirstCornerPoint;
                else if (commonPoint.EqualXYZ(face.ThirdCornerPoint)) oppositePoint = face.SecondCornerPoint;
                
                float px = commonPoint.X - oppositePoint.X;
                float py = commonPoint.Y - oppositePoint.Y;

                // This is the squared length of the edge. If the edge has zero length, u is 0 and
                // the opposite corner is returned before any division.
                float something = px * px + py * py;

                // This is the dot product of (point - start) with the edge vector. It is at most 0
                // when the projection falls before the start, and at least the squared length when
                // it falls past the end.
                float u = ((point.X - oppositePoint.X) * px + (point.Y - oppositePoint.Y) * py);
                if (u <= 0f) return oppositePoint.Clone2D();
                if (something <= u) return commonPoint.Clone2D();

                // After dividing, u is the fraction along the edge, between 0 and 1. For an edge
                // from (0,0) to (4,0) and the point (1,3), u = 4/16 = 0.25, which gives the result
                // (1, 0).
                u /= something;

                // The result is a new 2D point, so the Z of the corners is not kept.
                return new IxtadorPoint(u * px + oppositePoint.X, u * py + oppositePoint.Y);
            }
            return null;
        }
        /// <summary>
        /// Calculates the minimum x value of the boundary of the given face
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="minimumX">Minimum x value</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            // The value starts at positive infinity so that the first corner always replaces it;
            // the result is always one of the corner X values.
            minimumX = float.PositiveInfinity;
            if (face.FirstCornerPoint.X < minimumX) minimumX = face.FirstCornerPoint.X;
            if (face.SecondCornerPoint.X < minimumX) minimumX = face.SecondCornerPoint.X;
            if (face.ThirdCornerPoint.X < minimumX) minimumX = face.ThirdCornerPoint.X;
            return true;
        }
        /// <summary>
        /// Calculates the minimum Y value of the boundary of the given face
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="minimumY">Minimum y value</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            minimumY = float.PositiveInfinity;
            if (face.FirstCornerPoint.Y < minimumY) minimumY = face.FirstCornerPoint.Y;
            if (face.SecondCornerPoint.Y < minimumY) minimumY = face.SecondCornerPoint.Y;
            if (face.ThirdCornerPoint.Y < minimumY) minimumY = face.ThirdCornerPoint.Y;
            return true;
        }
        /// <summary>
        /// Calculates the maximum x value of the boundary of the given face
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="maximumX">Maximum x value</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            maximumX = float.NegativeInfinity;
            if (face.FirstCornerPoint.X > maximumX) maximumX = face.FirstCornerPoint.X;
            if (face.SecondCornerPoint.X > maximumX) maximumX = face.SecondCornerPoint.X;
            if (face.ThirdCornerPoint.X > maximumX) maximumX = face.ThirdCornerPoint.X;
            return true;
        }
        /// <summary>
        /// Calculates the maximum y value of the boundary of the given face
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="maximumY">Maximum y value</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            maximumY = float.NegativeInfinity;
            if (face.FirstCornerPoint.Y > maximumY) maximumY = face.FirstCornerPoint.Y;
            if (face.SecondCornerPoint.Y > maximumY) maximumY = face.SecondCornerPoint.Y;
            if (face.ThirdCornerPoint.Y > maximumY) maximumY = face.ThirdCornerPoint.Y;
            return true;
        }
        /// <summary>
        /// Evaluates the lower left corner of the boundary of the given face
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="lowerLeftCorner">Returns lower left corner if the boundary is in the XY plane</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular </returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            // The X and Y of lowerLeftCorner are written into the caller's point; no new point is
            // created.
            lowerLeftCorner.X = float.PositiveInfinity;
            lowerLeftCorner.Y = float.PositiveInfinity;
            IxtadorPoint point;
            for (int i = 0; i < 3; i++)
            {
                if (i == 0) point = face.FirstCornerPoint;
                else if (i == 1) point = face.SecondCornerPoint;
                else point = face.ThirdCornerPoint;
                if (point.X < lowerLeftCorner.X) lowerLeftCorner.X = point.X;
                if (point.Y < lowerLeftCorner.Y) lowerLeftCorner.Y = point.Y;
            }
            return true;
        }
        /// <summary>
        /// Evaluates the upper right corner of the boundary of the given face
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="upperRightCorner">Returns upper right corner if the boundary is in the XY plane</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            upperRightCorner.X = float.NegativeInfinity;
            upperRightCorner.Y = float.NegativeInfinity;
            IxtadorPoint point;
            for (int i = 0; i < 3; i++)
            {
                if (i == 0) point = face.FirstCornerPoint;
                else if (i == 1) point = face.SecondCornerPoint;
                else point = face.ThirdCornerPoint;
                if (point.X > upperRightCorner.X) upperRightCorner.X = point.X;
                if (point.Y > upperRightCorner.Y) upperRightCorner.Y = point.Y;
            }
            return true;
        }
        /// <summary>
        /// Evaluates the boundary of the given face
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="shapeBoundary">Boundary in the xy-plane</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            Ixtador3DFace face = (Ixtador3DFace)shape;
            // The start values are opposite infinities, so after the three corners the rectangle
            // always encloses every corner.
            shapeBoundary.UpperRightPoint.X = float.NegativeInfinity;
            shapeBoundary.UpperRightPoint.Y = float.NegativeInfinity;
            shapeBoundary.LowerLeftPoint.X = float.PositiveInfinity;
            shapeBoundary.LowerLeftPoint.Y = float.PositiveInfinity;
            IxtadorPoint point;
            for (int i = 0; i < 3; i++)
            {
                if (i == 0) point = face.FirstCornerPoint;
                else if (i == 1) point = face.SecondCornerPoint;
                else point = face.ThirdCornerPoint;
                if (point.X < shapeBoundary.LowerLeftPoint.X) shapeBoundary.LowerLeftPoint.X = point.X;
                if (point.Y < shapeBoundary.LowerLeftPoint.Y) shapeBoundary.LowerLeftPoint.Y = point.Y;
                if (point.X > shapeBoundary.UpperRightPoint.X) shapeBoundary.UpperRightPoint.X = point.X;
                if (point.Y > shapeBoundary.UpperRightPoint.Y) shapeBoundary.UpperRightPoint.Y = point.Y;
            }
            return true;
        }
        /// <summary>
        /// Calculates the width of the boundary of the given face. Returns false since 
        /// we don't need this method
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="width">Width</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            // This always returns false and leaves width unchanged.
            return false;
        }
        /// <summary>
        /// Calculates the height of the boundary of the given face. Returns false since 
        /// we don't need this method
        /// </summary>
        /// <param name="shape">Shape to scan</param>
        /// <param name="height">Height</param>
        /// <returns>True if the boundary is in the XY plane and therefore is rectangular</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            // This always returns false and leaves height unchanged.
            return false;
        }


    }
}
