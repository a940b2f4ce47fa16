namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>Provides Manipulator interface</summary>
    public interface IManipulator
    {
        /// <summary>Clone</summary>
        /// <returns>the cloned shape</returns>
        IxtadorShape Clone();

        /// <summary>Move</summary>
        /// <param name="dx">delta x</param>
        /// <param name="dy">delta y</param>
        void Move(float dx, float dy);

        /// <summary>Rotate</summary>
        /// <param name="angle">the angle to be rotated</param>
        void Rotate(float angle);

        /// <summary>Rotate at the given point</summary>
        /// <param name="angle">the angle to be rotated</param>
        void Rotate(float angle, IxtadorPoint refPoint);

        /// <summary>Scale</summary>
        /// <param name="scaleFactor">ScaleFactor</param>
        void Scale(float scaleFactor);

        /// <summary>Scale</summary>
        /// <param name="scaleX">scale in x direction</param>
        /// <param name="scaleY">scale in y direction</param>
        void Scale(float scaleX, float scaleY);

        /// <summary>Scale at the given point</summary>
        /// <param name="scaleX">scale in x direction</param>
        /// <param name="scaleY">scale in y direction</param>
        /// <param name="refPoint">reference point</param>
        void Scale(float scaleX, float scaleY, IxtadorPoint refPoint);

        /// <summary>Transform</summary>
        /// <param name="a"><code>x' = a * x + c * y + xShift</code></param>
        /// <param name="b"><code>y' = b * x + d * y + yShift</code></param>
        /// <param name="c">see <code>a</code></param>
        /// <param name="d">see <code>c</code></param>
        /// <param name="xShift">see <code>a</code></param>
        /// <param name="yShift">see <code>b</code></param>
        IxtadorShape Transform(float a, float b, float c, float d, float xShift, float yShift);

        /// <summary>Is point on the shape?</summary>
        /// <param name="point">the point</param>
        /// <returns>true if it is, false if not</returns>
        bool IsPointOnTheShape(IxtadorPoint point);

        /// <summary>Tells where the point is (Inside/Outside/NotDeterministic)</summary>
        /// <param name="point">the point</param>
        PointLocation WhereThePointIs(IxtadorPoint point);

        /// <summary>Crosses with the rectangle</summary>
        /// <param name="rect">the rectangle</param>
        /// <returns>true if the shape crosses with the given rectangle, false if not</returns>
        bool CrossesRectangle(IxtadorRectangle rect);

        /// <summary>Inside the rectangle</summary>
        /// <param name="rect">the rectangle</param>
        /// <returns>true if the shape is inside the given rectangle, false if not</returns>
        bool InsideRectangle(IxtadorRectangle rect);

        /// <summary>Crosses or inside the rectangle</summary>
        /// <param name="rect">the rectangle</param>
        /// <returns>true if the shape crosses with or inside the given rectangle, false if not</returns>
        bool CrossesOrInsideRectangle(IxtadorRectangle rect);

        /// <summary>Shortest distance from the point</summary>
        /// <param name="point">the point</param>
        float ShortestDistanceFromPoint(IxtadorPoint point);

        /// <summary>Get the closest point to the given point on the shape</summary>
        /// <param name="point">the point</param>
        IxtadorPoint ClosestPointTo(IxtadorPoint point);

        /// <summary>
        /// Gets the shape's minimum x value.
        /// </summary>
        bool BoundaryMinimumX(ref float minimumX);

        /// <summary>
        /// Gets the shape's minimum y value.
        /// </summary>
        bool BoundaryMinimumY(ref float minimumY);

        /// <summary>
        /// Gets the shape's maximum x value.
        /// </summary>
        bool BoundaryMaximumX(ref float maximumX);

        /// <summary>
        /// Gets the shape's maximum y value.
        /// </summary>
        bool BoundaryMaximumY(ref float maximumY);

        /// <summary>
        /// Gets the shape's lower left corner.
        /// </summary>
        bool BoundaryLowerLeftCorner(IxtadorPoint lowerLeftCorner);

        /// <summary>
        /// Gets the shape's upper right corner.
        /// </summary>
        bool BoundaryUpperRightCorner(IxtadorPoint upperRightCorner);

        /// <summary>
        /// Gets the shape's boundary points (lower left corner and upper right corner)
        /// </summary>
        bool Boundary(IxtadorRectangle shapeBoundary);
    }
}
