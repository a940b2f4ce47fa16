namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>Interface for the shape manipulators eg. move, rotate, etc. </summary>
    public interface IShapeManipulator
    {
        /// <summary>Returns the manipulator type.</summary>
        IxtadorManipulatorType ManipulatorType { get; }

        /// <summary>Clones the shape's data.</summary>
        /// <param name="shape">Shape to clone</param>
        /// <returns>Returns the cloned shape</returns>
        IxtadorShape Clone(IxtadorShape shape);

        /// <summary>Moves the shape by dx and dy.</summary>
        /// <param name="shape">Shape to move</param>
        /// <param name="dx">Delta x distance</param>
        /// <param name="dy">Delta y distance</param>
        void Move(IxtadorShape shape, float dx, float dy);

        /// <summary>Rotates the shape at center pivot (the angle is in degrees)</summary>
        /// <param name="shape">Shape to rotate</param>
        /// <param name="angle">Angle to rotate</param>
        void Rotate(IxtadorShape shape, float angle);

        /// <summary>Rotates the shape at the reference point</summary>
        /// <param name="shape"></param>
        /// <param name="angle"></param>
        /// <param name="refPoint"></param>
        void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint);

        /// <summary>Scales the shape in x and y directions</summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleFactor">ScaleFactor</param>
        void Scale(IxtadorShape shape, float scaleFactor);

        /// <summary>Scales the shape (aspect ratio is kept)</summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleX">Scale x direction</param>
        /// <param name="scaleY">Scale y direction</param>
        void Scale(IxtadorShape shape, float scaleX, float scaleY);

        /// <summary>Scales the shape (aspect ratio is kept)</summary>
        /// <param name="shape">Shape to scale</param>
        /// <param name="scaleX">Scale x direction</param>
        /// <param name="scaleY">Scale y direction</param>
        /// <param name="refPoint">Reference point to scale</param>
        void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint);

        /// <summary>Transforms the data into a different CCS.</summary>
        /// <remarks>x' = a*x + c*y + xShift; y' = b*x + d*y + yShift</remarks>
        /// <param name="shape">Shape to transform.</param>
        /// <param name="a">see remarks</param>
        /// <param name="b">see remarks</param>
        /// <param name="c">see remarks</param>
        /// <param name="d">see remarks</param>
        /// <param name="xShift">see remarks</param>
        /// <param name="yShift">see remarks</param>
        IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift);

        /// <summary>Checks to see if the IxtadorPoint is on the shape.</summary>
        /// <param name="shape">Shape</param>
        /// <param name="point">The point</param>
        /// <returns>True if the shape is on the IxtadorPoint, false if not.</returns>
        bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point);

        /// <summary>
        /// Checks if the point is inside or outside the shape.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="point">Point to test.</param>
        PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point);

        /// <summary>Returns true if the shape crosses(intersect with) with the given rectangle,
        /// not neccesariliy inside the rectangle.</summary>
        /// <param name="shape">Shape.</param>
        /// <param name="rect">A Rectangle.</param>
        bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect);

        /// <summary>Returns true if the shape is inside the given rectangle,
        /// intersections not regarded.</summary>
        /// <param name="shape">Shape.</param>
        /// <param name="rect">A Rectangle.</param>
        bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect);

        /// <summary>Returns true if the shape crosses or inside of the given rectangle.</summary>
        /// <param name="shape">Shape.</param>
        /// <param name="rect">A Rectangle.</param>
        bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect);

        /// <summary>Returns the shortest distance between the point and the given shape.</summary>
        /// <param name="shape">Shape.</param>
        /// <param name="point">A point.</param> 
        float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point);

        /// <summary>Gets the closest point on the shape to the given point.</summary>
        /// <param name="shape">Shape.</param>
        /// <param name="point">The point to test.</param>
        IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point);

        /// <summary>
        /// Gets the shape's minimum x value.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="minimumX">Minimum x value.</param>
        bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX);

        /// <summary>
        /// Gets the shape's minimum y value.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="minimumY">Minimum y value.</param>
        bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY);

        /// <summary>
        /// Gets the shape's maximum x value.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="maximumX">Maximum x value.</param>
        bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX);

        /// <summary>
        /// Gets the shape's maximum y value.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="maximumY">Maximum y value.</param>
        bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY);

        /// <summary>
        /// Gets the shape's lower left corner.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="lowerLeftCorner">Lower left corner.</param>
        bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner);

        /// <summary>
        /// Gets the shape's upper right corner.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="upperRightCorner">Upper right corner.</param>
        bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner);

        /// <summary>
        /// Gets the shape's bounding rectangle (two points)
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="shapeBoundary">Shape's boundry two points.</param>
        bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary);

        /// <summary>
        /// Gets the shape's width taking into account the shape's angle. Note that the returned width is always
        /// positive.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="width">Shape's width.</param>
        bool BoundaryWidth(IxtadorShape shape, ref float width);

        /// <summary>
        /// Gets the shape's height taking into account the shape's angle. Note that the returned height is always
        /// positive.
        /// </summary>
        /// <param name="shape">Shape.</param>
        /// <param name="height">Shape's height.</param>
        bool BoundaryHeight(IxtadorShape shape, ref float height);
    }
}
