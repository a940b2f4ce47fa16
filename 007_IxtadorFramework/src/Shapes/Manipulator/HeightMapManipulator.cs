using System;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    // This class implements the shape manipulator of the heignt map type  

    [Serializable]
    public sealed class HeightMapManipulator : IShapeManipulator
    {
        // Returns the manipulator type  

        public IxtadorManipulatorType ManipulatorType
        {
            get
            {
                // Callers can use this value to pick this manipulator for height-map shapes.
                return IxtadorManipulatorType.HeightMap;
            }
        }  
        
        #region Public methods 
        
        #region Clone  

        public IxtadorShape Clone(IxtadorShape shape)
        {
            // The factory supplies a fresh height-map shape, and Copy then fills it from the
            // source. The clone is therefore a separate object, and changing it leaves the source
            // as it was.
            IxtadorShape newRot = (IxtadorShape)ShapeFactory.CreateShape(IxtadorShapeType.HeightMap);
            newRot.Copy(shape);

            return newRot;
        }

        #endregion  

        #endregion

        #region Public methods  
        #region Move, Rotate, Scale, Transform  

        // Moves shape by a given amount  

        public void Move(IxtadorShape shape, float dx, float dy)
        {
        }

        // Rotates a given shape by a given angle around the shape's reference point

        public void Rotate(IxtadorShape shape, float angle)
        {
        }

        // Rotates a given shape by a given angle around a given point  

        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
        }

        // Scales shape by a given scale factor  

        public void Scale(IxtadorShape shape, float scaleFactor)
        {
        }

        // Scales shape by a given scale factor  

        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
        }

        // Scales shape by a given scale factor relative to a given point  

        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
        }

        // Transforms this point in the A * B * C * D * X + Shift manner  

        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d,
                                                  float xShift, float yShift)
        {
            // This always returns null, so a caller must not use the result without checking it.
            return null;
        }  

        #endregion

        #region IsPointOnTheShape, WhereThePointIs, CrossesRectangle, InsideRectangle, CrossesOrInsideRectangle  

        // Determines whether the given point is on the shape

        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            // This always gives false, so a height map never reports a hit.
            return false;
        }

        // Determines whether the given point is inside the shape  

        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // Nondeterministic is returned for every point, so callers cannot classify points
            // against a height map.
            return PointLocation.Nondeterministic;
        }

        // Returns true if this rectangle crosses the given rectangle (even at a single point)  

        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            return false;
        }

        // Returns true if this rectangle is completely inside the given rectangle  

        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            return false;
        }

        // Returns true if this rectangle crosses the given rectangle 
        // or this rectangle is completely inside the given rectangle  

        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // Both calls always give false, so this does too.
            if (CrossesRectangle(shape, rect))
                return true;
            else
                return InsideRectangle(shape, rect);
        }

        #endregion  

        #region ShortestDistanceFromPoint, ClosestPointTo 

        // Returns the shortest distance between this object and the given point  

        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            // The distance is always -1, which is below any real distance. Callers comparing
            // distances must treat it as having no answer.
            return (-1);
        }

        // Returns the point of this object closest to the given point  

        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            // This always returns null, with no closest point.
            return null;
        }  

        #endregion

        #region BoundaryMinimumX, BoundaryMinimumY  

        // Returns the minimum of the x coordinates of the boundary of the shape  

        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            // This returns false and leaves minimumX as the caller set it. The same holds for
            // every boundary query here.
            return false;
        }

        // Returns the minimum of the y coordinates of the boundary of the shape  

        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            return false;
        }

        #endregion  

        #region BoundaryMaximumX, BoundaryMaximumY  

        // Returns the maximum of the x coordinates of the boundary of the shape  

        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            return false;
        }

        // Returns the maximum of the y coordinates of the boundary of the shape  

        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            return false;
        }

        #endregion  

        #region BoundaryLowerLeftCorner, BoundaryUpperRightCorner  

        // Returns the lower left corner of the shape's boundaries  

        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            // This returns false without writing to lowerLeftCorner.
            return false;
        }

        // Returns the upper right corner of the shape's boundaries  

        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            return false;
        }  

        #endregion

        #region Boundary, BoundaryWidth, BoundaryHeight  

        // Returns the shape's boundaries  

        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            // This returns false and leaves shapeBoundary untouched, so a height map adds nothing
            // to a combined bounding box.
            return false;
        }

        // Returns the width of the shape's boundaries  

        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            return false;
        }

        // Returns the height of the shape's boundaries  

        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            return false;
        }  

        #endregion

        #endregion
    }
}
