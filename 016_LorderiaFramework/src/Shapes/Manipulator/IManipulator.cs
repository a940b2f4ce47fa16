using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// These numbers differ from LorderiaShapeType, for example Line is 14 here and 4 there, so one
    /// must never be cast to the other. TreeDFace keeps its spelling.
    /// </summary>
    public enum LorderiaManipulatorType
    {
        None = 0,
        Dot = 1,
        Barcode = 2,
        BezierPath = 3,
        BCurvePath = 4,
        Circle = 5,
        CircularArc = 6,
        ConstructionLine = 7,
        Ellipse = 8,
        EllipticalArc = 9,
        SymmetricPolygon = 10,
        Group = 11,
        Hatch = 12,
        Image = 13,
        Line = 14,
        Logo = 15,
        Path = 16,
        PathText = 17,
        Polyline = 18,
        Rectangle = 19,
        Text = 20,
        SimpleText = 21,
        RectangularArray = 22,
        PolarArray = 23,
        Spiral = 24,
        TreeDFace = 25,
        HeightMap = 26
    }

    /// <summary>
    /// Works on the shape it belongs to. IShapeManipulator does the same jobs with the shape passed
    /// in.
    /// </summary>
    public interface IManipulator
    {
        // Clone the current shape and return the clone
        LorderiaShape Clone();

        // Move the boundary of the current shape by distance (dx, dy)
        void Move(
            float dx,       // shifting in x-direction 
            float dy        // shifting in y-direction 
            );

        // Rotate the current shape around the origin for the angle specified
        void Rotate(float angle); // angle in degrees

        // Rotate the current shape around the point specified
        void Rotate(
            float angle,        // angle in degrees
            LorderiaPoint refPoint   // the reference point where the rotation is based around
            );

        // Scale the current shape to the scale factor given
        void Scale(
            float scaleFactor // the scaling factor for scaling the current shape
            );

        //Scale the current shape to the scale factors given
        //Above existing function Scale(float), does not support scaling unevenly
        void Scale(
            float scaleX,   // the scale factor in x-direction
            float scaleY    // the scale factor in y-direction
            );

        // Scale the current shape based on the reference point, scaleX, and scaleY
        void Scale(
            float scaleX,   // the scale factor in x-direction
            float scaleY,   // the scale factor in y-direction
            LorderiaPoint refPoint       // the reference point where the shape will be scaled based on
            );

        // Change the current shape according shifting (xShift, yShift) and the transformation matrix:
        //									         [a b 0]
        //   The overall transformation matrix is: [c d 0]
        //										   [0 0 1]
        LorderiaShape Transform(
            float a, float b, float c, float d,     // transformation matrix (refer to the above)
            float xShift, float yShift // shift distance in x and y
            );

        //Check if the current shape is on the point provided. True if the shape is touching the point, false otherwise
        bool IsPointOnTheShape(
            LorderiaPoint point         // the point to be checked
            );

        // Check if the current shape is inside the point provided. True if the shape is enclosing the point, false otherwise
        PointLocation WhereThePointIs(
            LorderiaPoint point         // the point to be checked
            );

        // Check if the current shape crosses the rectangle specified. 
        // True if the rectangle is crossing the shape, false otherwise
        bool CrossesRectangle(
            LorderiaRectangle rect      // the rectangle criteria
            );

        // Check if the current shape is inside the rectangle specified
        // True if the shape can fit inside the rectangle, false otherwise
        bool InsideRectangle(
            LorderiaRectangle rect      // the reference rectangle
            );

        // Check if the current shape is entirely or partially within the rectangle specified
        // In addition to the CrossesRectangle method, this method also checks if the shape 
        // is totally within the rectangle -- see InsideRectangle method
        // True if the shape is inside or partially covered by the rectangle, false otherwise
        bool CrossesOrInsideRectangle(
            LorderiaRectangle rect      // the rectangle used for the checking
            );

        // Calculate and return the value of the shortest distance from the shape to the specified point
        // If the point provided is overlapping with the shape, the return value is zero
        float ShortestDistanceFromPoint(
            LorderiaPoint point         // the point to which the shortest distance to the shape will be calculated
            );

        // Calculate and return the closest point in the shape to the specified point
        LorderiaPoint ClosestPointTo(
            LorderiaPoint point         // the reference point 
            );

        // Calculate and return the minimum X coordinate of the shape boundary
        bool BoundaryMinimumX(
            ref float minimumX      // the minimum X coordinate to be set to in the method
            );

        // Calculate and return the minimum Y coordinate of the shape boundary
        bool BoundaryMinimumY(
            ref float minimumY      // the minimum Y coordinate to be set to in the method
            );

        // Calculate and return the maximum X coordinate of the shape boundary
        bool BoundaryMaximumX(
            ref float maximumX      // the maximum X coordinate to be set to in the method
            );

        // Calculate and return the maximum Y coordinate of the shape boundary
        bool BoundaryMaximumY(
            ref float maximumY      // the maximum Y coordinate to be set to in the method
            );

        // Calculate and return the lower left corner of the shape boundary
        bool BoundaryLowerLeftCorner(
            LorderiaPoint lowerLeftCorner // the lower left corner to be set to in the method
            );

        // Calculate and return the upper right corner of the shape boundary
        bool BoundaryUpperRightCorner(
            LorderiaPoint upperRightCorner // the upper right corner to be set to in the method
            );

        // Calculate and return the boundary of the shape
        bool Boundary(
            LorderiaRectangle shapeBoundary // the shape boundary to be set to in the method
            );
    }
}
