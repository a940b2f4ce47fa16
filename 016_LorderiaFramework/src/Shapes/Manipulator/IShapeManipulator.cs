namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// One stateless manipulator per kind, named by ManipulatorType and applied to any shape passed
    /// in. Boundary methods write into the argument given.
    /// </summary>
    public interface IShapeManipulator
    {
        // Manipulator Type of the manipulator that implements this IManipulator interface
        // Refer to the LorderiaShapeManipulatorType for the supported manipulator types
        LorderiaManipulatorType ManipulatorType { get; }

        // Clone the current shape and return the clone
        LorderiaShape Clone(LorderiaShape shape);

        // Move the boundary of the current shape by distance (dx, dy)
        void Move(
			LorderiaShape shape, float dx, float dy		// the shape and the moving distance
            );

        // Rotate the current shape around the origin for the angle specified
        void Rotate(LorderiaShape shape, float angle); // angle in degrees

        // Rotate the current shape around the point specified
        void Rotate(
			LorderiaShape shape,
            float angle,        // angle in degrees
            LorderiaPoint refPoint   // the reference point where the rotation is based around
            );

        // Scale the current shape to the scale factor given
        void Scale(
			LorderiaShape shape,
            float scaleFactor // the scaling factor for scaling the current shape
            );

        //Scale the current shape to the scale factors given
        //Above existing function 
        // Scale(float), does not support scaling unevenly
        void Scale(
			LorderiaShape shape,
            float scaleX,   // the scale factor in x-direction
            float scaleY    // the scale factor in y-direction
            );

        // Scale the current shape based on the reference point, scaleX, and scaleY
        void Scale(
			LorderiaShape shape,
            float scaleX,   // the scale factor in x-direction
            float scaleY,   // the scale factor in y-direction
            LorderiaPoint refPoint       // the reference point where the shape will be scaled based on
            );

        // Change the current shape according shifting (xShift, yShift) and the transformation matrix:
        //									         [a b 0]
        //   The overall transformation matrix is: [c d 0]
        //										   [0 0 1]
        LorderiaShape Transform(
			LorderiaShape shape,
            float a, float b, float c, float d,     // transformation matrix (refer to the above)
            float xShift, float yShift // shift distance in x and y
            );

        //Check if the current shape is on the point provided. True if the shape is touching the point, false otherwise
        bool IsPointOnTheShape(
			LorderiaShape shape,
            LorderiaPoint point         // the point to be checked
            );

        // Check if the current shape is inside the point provided. True if the shape is enclosing the point, false otherwise
        PointLocation WhereThePointIs(
			LorderiaShape shape,
            LorderiaPoint point         // the point to be checked
            );

        // Check if the current shape crosses the rectangle specified. 
        // True if the rectangle is crossing the shape, false otherwise
        bool CrossesRectangle(
			LorderiaShape shape,
            LorderiaRectangle rect      // the rectangle criteria
            );

        // Check if the current shape is inside the rectangle specified
        // True if the shape can fit inside the rectangle, false otherwise
        bool InsideRectangle(
			LorderiaShape shape,
            LorderiaRectangle rect      // the reference rectangle
            );

        // Check if the current shape is entirely or partially within the rectangle specified
        // In addition to the CrossesRectangle method, this method also checks if the shape 
        // is totally within the rectangle -- see InsideRectangle method
        // True if the shape is inside or partially covered by the rectangle, false otherwise
        bool CrossesOrInsideRectangle(
			LorderiaShape shape,
            LorderiaRectangle rect      // the rectangle used for the checking
            );

        // Calculate and return the value of the shortest distance from the shape to the specified point
        // If the point provided is overlapping with the shape, the return value is zero
        float ShortestDistanceFromPoint(
			LorderiaShape shape,
            LorderiaPoint point         // the point to which the shortest distance to the shape will be calculated
            );

        // Calculate and return the closest point in the shape to the specified point
        LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point);

        // Calculate and return the minimum X coordinate of the shape boundary
        bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX);

        // Calculate and return the minimum Y coordinate of the shape boundary
        bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY);

        // Calculate and return the maximum X coordinate of the shape boundary
        bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX);

        // Calculate and return the maximum Y coordinate of the shape boundary
        bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY);
        
        // Calculate and return the lower left corner of the shape boundary
        bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner);

        // Calculate and return the upper right corner of the shape boundary
        bool BoundaryUpperRightCorner(
			LorderiaShape shape,
			LorderiaPoint upperRightCorner);

        // Calculate and return the boundary of a shape
        bool Boundary(
			LorderiaShape shape,
            LorderiaRectangle shapeBoundary);

        // Calculate and return the width for the boundary of a shape
        bool BoundaryWidth(LorderiaShape shape, ref float width);

        // Calculate and return the height for a shape boundary
        bool BoundaryHeight(LorderiaShape shape, ref float height);
    }
}
