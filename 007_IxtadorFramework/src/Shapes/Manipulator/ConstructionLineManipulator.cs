/*
 * Implements the shape manipulator contract for construction lines by answering each call with a
 * fixed result. Move, Rotate and Scale leave the shape as it is, Clone and Transform give null,
 * and every query reports false, -1, null or Nondeterministic. No method reads the shape or point
 * passed in, so any argument, null included, gives the same answer.
 */
namespace Ixtador.Framework.Shapes.Manipulator
{
    public class ConstructionLineManipulator : IShapeManipulator
    {
        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.ConstructionLine; }
        }

        public IxtadorShape Clone(IxtadorShape shape)
        {
            // A caller that uses the clone must check for null, since no copy is made.
            return null;
        }

        /// <summary>
        /// The empty body leaves the shape unchanged for any dx and dy; both Rotate overloads and
        /// all three Scale overloads behave the same way.
        /// </summary>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
        }

        public void Rotate(IxtadorShape shape, float angle)
        {
        }

        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
        }

        public void Scale(IxtadorShape shape, float scaleFactor)
        {
        }

        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
        }

        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
        }

        /// <summary>
        /// Returns null rather than a transformed copy, whatever the six coefficients are.
        /// </summary>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            return null;
        }

        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            // False for every point, so picking never selects this shape through this test.
            return false;
        }

        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            return PointLocation.Nondeterministic;
        }

        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            return false;
        }

        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            return false;
        }

        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            return false;
        }

        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            // A distance of -1 cannot come from a real measurement, since distances are never
            // negative.
            return -1;
        }

        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            return null;
        }

        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            // Each boundary method returns false and leaves its ref value or passed-in point or
            // rectangle unchanged, so the caller's prior value stays in place.
            return false;
        }

        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            return false;
        }

        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            return false;
        }

        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            return false;
        }

        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            return false;
        }

        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            return false;
        }

        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            return false;
        }

        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            return false;
        }

        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            return false;
        }
    }
}
