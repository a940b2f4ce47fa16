namespace Ixtador.Framework.Shapes;

using System;
using System.Globalization;
using System.IO;

using Ixtador.Framework.Util;

/// <summary>
/// Represents a point in 2D or possibly 3D space.
/// A point stored in XYZ and the Z value might be the real zero value or
/// just a default value for the Z coordinate.
/// </summary>
[Serializable]
public partial class IxtadorPoint {
    private float xVal;
    private float yVal;
    private float zVal;

    /// <summary>
    /// Gets or sets the X coordinate of the point.
    /// </summary>
    public float X {
        get => xVal;
        set => xVal = value;
    }

    /// <summary>
    /// Gets or sets the Y coordinate of the point.
    /// </summary>
    public float Y {
        get => yVal;
        set => yVal = value;
    }

    /// <summary>
    /// Gets or sets the Z coordinate of the point.
    /// </summary>
    public float Z {
        get => zVal;
        set => zVal = value;
    }

    /// <summary>
    /// Copys the values of x and y to this point.
    /// </summary>
    /// <param name="x">The x coordinate to copy.</param>
    /// <param name="y">The y coordinate to copy.</param>
    public void Copy(float x, float y) {
        X = x;
        Y = y;
    }

    /// <summary>
    /// Copys the values of x, y and z to this point.
    /// </summary>
    /// <param name="x">The x coordinate to copy.</param>
    /// <param name="y">The y coordinate to copy.</param>
    /// <param name="z">The z coordinate to copy.</param>
    public void Copy(float x, float y, float z) {
        X = x;
        Y = y;
        Z = z;
    }

    /// <summary>
    /// Copys the from a source point.
    /// </summary>
    /// <param name="sourcePoint">The source point.</param>
    public void Copy(IxtadorPoint sourcePoint) {
        X = sourcePoint.X;
        Y = sourcePoint.Y;
        Z = sourcePoint.Z;
    }

    /// <summary>
    /// Moves the point by dx and dy.
    /// </summary>
    /// <param name="dx">The distance to move in x-Direction.</param>
    /// <param name="dy">The distance to move in y-Direction.</param>
    public void Move(float dx, float dy) {
        X = X + dx;
        Y = Y + dy;
    }

    /// <summary>
    /// Moves the point by dx, dy and dz.
    /// </summary>
    /// <param name="dx">The distance to move in x-Direction.</param>
    /// <param name="dy">The distance to move in y-Direction.</param>
    /// <param name="dz">The distance to move in z-Direction.</param>
    public void Move(float dx, float dy, float dz) {
        X = X + dx;
        Y = Y + dy;
        Z += dz;
    }

    /// <summary>
    /// Rotate the point a CCW-angle (Counter-Clock-Wise).
    /// The rotation is done with the origin of the coordinate system as rotation point.
    /// The angle is given to the method in Radians.
    /// </summary>
    /// <param name="angle">Angle for the rotation in Radians (CCW).</param>
    public void Rotate(float angle) {
        // The original X and Y are read before either is assigned, because the Y formula needs the
        // X from before the rotation; assigning X first would rotate Y with the new X. Example:
        // (1, 0) rotated by pi/2 gives (0, 1).
        double x = X;
        double y = Y;

        // Cos and Sin are computed in double and only the result is narrowed to float, so the
        // angle is evaluated once per coordinate at double precision.
        X = (float)(x * Math.Cos(angle) - y * Math.Sin(angle));
        Y = (float)(y * Math.Cos(angle) + x * Math.Sin(angle));
    }

    /// <summary>
    /// Rotate the point an angle using the sin and cos value from that angle.
    /// The values can be taken from a lookup table for faster rotations.
    /// Use this overload if you need to rotate a number of points for one angle.
    /// </summary>
    /// <param name="sinValue">The sin value of the rotation angle.</param>
    /// <param name="cosValue">The cos value of the rotation angle.</param>
    public void Rotate(float sinValue, float cosValue) {
        // Both coordinates are saved first so that Y is computed from the X before rotation; the
        // caller must pass the sine and cosine of the same angle, or the point is also scaled.
        float x = X;
        float y = Y;

        X = x * cosValue - y * sinValue;
        Y = y * cosValue + x * sinValue;
    }

    /// <summary>
    /// Rotate the point a CCW-angle (Counter-Clock-Wise).
    /// The rotation is done with the reference point as rotation point.
    /// The angle is given to the method in Radians.
    /// </summary>
    /// <param name="angle">Angle for the rotation in Radians (CCW).</param>
    /// <param name="refPoint">Reference point to use.</param>
    public void Rotate(float angle, IxtadorPoint refPoint) {
        // Sine and cosine are computed once and narrowed to float before use, so the result can
        // differ slightly from the overload without a reference point, which works in double.
        float cos = (float)Math.Cos(angle);
        float sin = (float)Math.Sin(angle);

        float x = X;
        float y = Y;

        // This is rotation about the origin followed by a shift that keeps the reference point
        // fixed. Example: (2, 0) about (1, 0) by pi/2 gives cos 0, sin 1, so X = 0 - 0 + 1 + 0 = 1
        // and Y = 0 + 2 + 0 - 1 = 1.
        X = x * cos - y * sin + refPoint.X * (1f - cos) + refPoint.Y * sin;
        Y = y * cos + (x * sin) + refPoint.Y * (1f - cos) - refPoint.X * sin;
    }

    /// <summary>
    /// Rotate the point an angle with the given reference point as rotation point.
    /// The sin and cos value have to be supplied. They can be taken from a lookup table for faster rotations.
    /// use this overload if you need to rotate a number of points for one angle.
    /// </summary>
    /// <param name="sinValue">Supply the sin(angle) value.</param>
    /// <param name="cosValue">Supply the cos(angle) value.</param>
    /// <param name="refPoint">Reference point to use.</param>
    public void Rotate(float sinValue, float cosValue, IxtadorPoint refPoint) {
        float x = X;
        float y = Y;

        X = (float)(x * cosValue - y * sinValue + refPoint.X * (1f - cosValue) + refPoint.Y * sinValue);
        Y = (float)(y * cosValue + x * sinValue + refPoint.Y * (1f - cosValue) - refPoint.X * sinValue);
    }

    /// <summary>
    /// Scales the X coordinate with the origin of the coordinate system as reference point.
    /// </summary>
    /// <param name="scale">The scale factor.</param>
    public void ScaleX(float scale) {
        X = X * scale;
    }

    /// <summary>
    /// Scales the point in X-Direction with the given point as reference.
    /// </summary>
    /// <param name="scale">The scale factor.</param>
    /// <param name="refPoint">The reference point.</param>
    public void ScaleX(float scale, IxtadorPoint refPoint) {
        // The offset from the reference is scaled and the reference added back, so a point on the
        // reference stays where it is. Example: X 3, reference 1, scale 2 gives (3 - 1) * 2 + 1 =
        // 5.
        X = (X - refPoint.X) * scale + refPoint.X;
    }

    /// <summary>
    /// Scales the Y coordinate with the origin of the coordinate system as reference point.
    /// </summary>
    /// <param name="scale">The scale factor.</param>
    public void ScaleY(float scale) {
        Y = Y * scale;
    }

    /// <summary>
    /// Scales the point in Y-Direction with the given point as reference.
    /// </summary>
    /// <param name="scale">The scale factor.</param>
    /// <param name="refPoint">The reference point.</param>
    public void ScaleY(float scale, IxtadorPoint refPoint) {
        Y = (Y - refPoint.Y) * scale + refPoint.Y;
    }

    /// <summary>
    /// Scales the X and Y coordinates with the origin of the coordinate system as reference point.
    /// </summary>
    /// <param name="scaleFactor">The scale factor.</param>
    public void Scale(float scaleFactor) {
        // Only X and Y are scaled; Z keeps its value in every Scale overload.
        X = X * scaleFactor;
        Y = Y * scaleFactor;
    }

    /// <summary>
    /// Scales the X and Y coordinates with the given point as reference point.
    /// </summary>
    /// <param name="scaleFactor">The scale factor.</param>
    /// <param name="refPoint">The reference point.</param>
    public void Scale(float scaleFactor, IxtadorPoint refPoint) {
        X = (X - refPoint.X) * scaleFactor + refPoint.X;
        Y = (Y - refPoint.Y) * scaleFactor + refPoint.Y;
    }

    /// <summary>
    /// Scales X and Y coordinates with the origin of the coordinate system as reference point.
    /// </summary>
    /// <param name="scaleX">The scale factor for the X axis.</param>
    /// <param name="scaleY">The scale factor for the Y axis.</param>
    public void Scale(float scaleX, float scaleY) {
        X = X * scaleX;
        Y = Y * scaleY;
    }

    /// <summary>
    /// Scales X and Y coordinates with a given point as reference point.
    /// </summary>
    /// <param name="scaleX">The scale factor for the X axis.</param>
    /// <param name="scaleY">The scale factor for the Y axis.</param>
    /// <param name="refPoint">The reference point.</param>
    public void Scale(float scaleX, float scaleY, IxtadorPoint refPoint) {
        X = (X - refPoint.X) * scaleX + refPoint.X;
        Y = (Y - refPoint.Y) * scaleY + refPoint.Y;
    }

    /// <summary>
    /// Transforms the point using the matrix parameters supplied.
    /// </summary>
    /// <param name="a">The a parameter of the matrix.</param>
    /// <param name="b">The b parameter of the matrix.</param>
    /// <param name="c">The c parameter of the matrix.</param>
    /// <param name="d">The d parameter of the matrix.</param>
    /// <param name="xShift">The amount by which the X coordinate gets shifted.</param>
    /// <param name="yShift">The amount by which the y coordinate gets shifted.</param>
    public void Transform(float a, float b, float c, float d, float xShift, float yShift) {
        float xTmp = X;
        float yTmp = Y;

        // a and b weight X and Y for the new X, c and d for the new Y, and the shifts are added
        // after the linear part. Originals are held in locals because the new Y needs the old X.
        X = (xTmp * a) + (yTmp * b) + xShift;
        Y = (xTmp * c) + (yTmp * d) + yShift;
    }

    /// <summary>
    /// Transforms the point according to the specified matrix.
    /// </summary>
    /// <param name="matrix">The matrix to use for the transformation.</param>
    public void Transform(System.Drawing.Drawing2D.Matrix matrix) {
        float xTmp = X;
        float yTmp = Y;

        // The matrix elements come in the order m11, m12, m21, m22, dx, dy, so element 2 weights Y
        // for the new X and element 1 weights X for the new Y. Elements is read six times, and
        // each read may build a new array.
        X = (xTmp * matrix.Elements[0]) + (yTmp * matrix.Elements[2]) + matrix.Elements[4];
        Y = (xTmp * matrix.Elements[1]) + (yTmp * matrix.Elements[3]) + matrix.Elements[5];
    }

    /// <summary>
    /// Creates a new point with the same coordinates like this point.
    /// </summary>
    public virtual IxtadorPoint Clone() {
        return new IxtadorPoint(X, Y, Z);
    }

    /// <summary>
    /// Clone this point without the z coordinate.
    /// Returns a new <see cref="IxtadorPoint"/> instance.
    /// </summary>
    public virtual IxtadorPoint Clone2D() {
        // The two-argument constructor leaves Z at its default, so the clone drops any Z value.
        return new IxtadorPoint(X, Y);
    }

    /// <summary>
    /// Calculates the distance to the given point.
    /// </summary>
    /// <param name="point">The point.</param>
    /// <returns>The distance to the given point.</returns>
    public float DistanceTo(IxtadorPoint point) {
        // Only X and Y take part; Z is ignored, as it is in every distance and angle method here.
        float dx = X - point.X;
        float dy = Y - point.Y;
        return (float)Math.Sqrt((dx * dx) + (dy * dy));
    }

    /// <summary>
    /// Calculates the distance to the given point.
    /// </summary>
    /// <param name="x">The x-coorinate of the point to calculate the distance to.</param>
    /// <param name="y">The y-coorinate of the point to calculate the distance to.</param>
    /// <returns>The distance to the given point.</returns>
    public float DistanceTo(float x, float y) {
        float dx = X - x;
        float dy = Y - y;
        return (float)Math.Sqrt((dx * dx) + (dy * dy));
    }

    /// <summary>
    /// Calculates the squared distance to the given point.
    /// </summary>
    /// <param name="point">The point.</param>
    /// <returns>The squared distance to the given point.</returns>
    public float SquaredDistanceTo(IxtadorPoint point) {
        float dx = X - point.X;
        float dy = Y - point.Y;
        // No square root is taken, so this is cheaper when distances are only compared; compare it
        // with a squared threshold.
        return (dx * dx) + (dy * dy);
    }

    /// <summary>
    /// Calculates the squared distance to the given point.
    /// </summary>
    /// <param name="x">The x-coorinate of the point to calculate the distance to.</param>
    /// <param name="y">The y-coorinate of the point to calculate the distance to.</param>
    /// <returns>The squared distance to the given point.</returns>
    public float SquaredDistanceTo(float x, float y) {
        float dx = X - x;
        float dy = Y - y;
        return (dx * dx) + (dy * dy);
    }

    /// <summary>
    /// Compares the X and Y values of the specified point with those of this point.
    /// Returns true if the values are exactly the same otherwise false.
    /// </summary>
    /// <param name="point">The point to compare the coordinates with.</param>
    /// <returns>True if the X and Y coordinates are the same otherwise false.</returns>
    public bool EqualXY(IxtadorPoint point) {
        // The comparison is exact float equality, so values that differ only by rounding, for
        // example after a rotation, count as unequal; use the tolerance overload for such values.
        return (X == point.X) && (Y == point.Y);
    }

    /// <summary>
    /// Compares the X and Y values of the specified point with those of this point
    /// using the <see cref="MathUtil.FloatEq"/> function for comparing the floating point
    /// values using a tolerance.
    /// </summary>
    /// <param name="point">The point to compare the coordinates with.</param>
    /// <param name="tolerance">The tolerance for the comparison.</param>
    /// <returns>True if the X and Y coordinates are nearly the same otherwise false.</returns>
    public bool EqualXY(IxtadorPoint point, float tolerance) {
        return MathUtil.FloatEq(X, point.X, tolerance) && MathUtil.FloatEq(Y, point.Y, tolerance);
    }

    /// <summary>
    /// Compares all values of the specified point with those of this point.
    /// Returns true if the values are exactly the same otherwise false.
    /// </summary>
    /// <param name="point">The point to compare the coordinates with.</param>
    /// <returns>True if the X, Y and Z coordinates are the same otherwise false.</returns>
    public bool EqualXYZ(IxtadorPoint point) {
        return (X == point.X) && (Y == point.Y) && (Z == point.Z);
    }

    /// <summary>
    /// Compares the X and Y values of the specified coordinates with those of this point.
    /// Returns true if the values are exactly the same otherwise false.
    /// </summary>
    /// <param name="x">The x coordinate to compare.</param>
    /// <param name="y">The y coordinate to compare.</param>
    /// <returns>True if the X and Y coordinates are the same otherwise false.</returns>
    public bool EqualXY(float x, float y) {
        return (X == x) && (Y == y);
    }

    /// <summary>
    /// Compares all values of the specified coordinates with those of this point.
    /// Returns true if the values are exactly the same otherwise false.
    /// </summary>
    /// <param name="x">The x coordinate to compare.</param>
    /// <param name="y">The y coordinate to compare.</param>
    /// <param name="z">The z coordinate to compare.</param>
    /// <returns>True if the X, Y and Z coordinates are the same otherwise false.</returns>
    public bool EqualXYZ(float x, float y, float z) {
        return (X == x) && (Y == y) && (Z == z);
    }

    /// <summary>
    /// Gets the direction angle of a line between this point and the specified point.
    /// The angle is returned in Radians.
    /// </summary>
    /// <param name="point">The point to calculate the direction angle to.</param>
    /// <returns>The direction angle in Radians.</returns>
    public float DirectionAngleTo(IxtadorPoint point) {
        // Atan2 takes Y first and returns a value from -pi to pi; if both points coincide the
        // result is 0.
        return (float)Math.Atan2(point.Y - Y, point.X - X);
    }

    /// <summary>
    /// Gets the direction angle of a line between this point and the specified coordinates.
    /// The angle is returned in Radians.
    /// </summary>
    /// <param name="x">The x coordinate to calculate the direction angle to.</param>
    /// <param name="y">The y coordinate to calculate the direction angle to.</param>
    /// <returns>The direction angle in Radians.</returns>
    public float DirectionAngleTo(float x, float y) {
        return (float)Math.Atan2(y - Y, x - X);
    }

    /// <summary>
    /// Gets a string represenation of this point.
    /// </summary>
    /// <returns>The string represenation of the point.</returns>
    public override string ToString() {
        // The current culture is used, so the decimal separator changes with the machine settings
        // and the text is not meant for parsing.
        return "X=" + X.ToString(CultureInfo.CurrentCulture)
               + " Y=" + Y.ToString(CultureInfo.CurrentCulture)
               + " Z=" + Z.ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Converts this point to a PointF value.
    /// </summary>
    /// <returns>The resulting PointF.</returns>
    public System.Drawing.PointF ToPointF() {
        return new System.Drawing.PointF(X, Y);
    }

    /// <summary>
    /// Converts this point to a Point value.
    /// </summary>
    /// <returns>The resulting Point.</returns>
    public System.Drawing.Point ToPoint() {
        // The cast truncates toward zero instead of rounding, so 1.9 becomes 1 and -1.9 becomes
        // -1.
        return new System.Drawing.Point((int)X, (int)Y);
    }

    /// <summary>
    /// Checks if the coordinates of the specified point are within a threshold box.
    /// The box is defined by four coordinates using the supplied threshold value.
    /// The top left point and the bottom right point of the box are defined as follows:
    /// Top Left Point Coordinates: X-Threshold and Y+Threshold.
    /// Bottom Right Point Coordinates: X+Threshold and Y-Threshold.
    /// </summary>
    /// <param name="point">The point to check if it lies within the threshold box.</param>
    /// <param name="threshold">The threshold value.</param>
    /// <returns>True if the point lies within the threshold box otherwise false.</returns>
    public bool InsideThresholdBox(IxtadorPoint point, float threshold) {
        // The bounds are strict, so a point lying exactly on the box edge is outside; a threshold
        // of zero or less never matches.
        if (point.X > X - threshold
           && point.X < X + threshold
           && point.Y > Y - threshold
           && point.Y < Y + threshold) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks if the specified coordinates are within a threshold box.
    /// The box is defined by four coordinates using the supplied threshold value.
    /// The top left point and the bottom right point of the box are defined as follows:
    /// Top Left Point Coordinates: X-Threshold and Y+Threshold.
    /// Bottom Right Point Coordinates: X+Threshold and Y-Threshold.
    /// </summary>
    /// <param name="x">The x coordinate to check if it lies within the threshold box.</param>
    /// <param name="y">The y coordinate to check if it lies within the threshold box.</param>
    /// <param name="threshold">The threshold value.</param>
    /// <returns>True if the specified coordinates lie within the threshold box otherwise false.</returns>
    public bool InsideThresholdBox(float x, float y, float threshold) {
        if (x > X - threshold
          && x < X + threshold
          && y > Y - threshold
          && y < Y + threshold) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gets a readonly representation of this point.
    /// </summary>
    /// <returns>A readonly representation of this point.</returns>
    public IxtadorPointReadOnly AsReadOnly() {
        return new IxtadorPointReadOnly(this);
    }

    /// <summary>
    /// Serializes the instance state of this point to the supplied <see cref="BinaryWriter"/>.
    /// </summary>
    /// <param name="writer">The writer to write the instance state to.</param>
    public void Serialize(BinaryWriter writer) {
        // The order X, Y, Z is the wire format and must match Deserialize; each value takes four
        // bytes.
        writer.Write(xVal);
        writer.Write(yVal);
        writer.Write(zVal);
    }

    /// <summary>
    /// Deserializes the instance state of this point from the supplied <see cref="BinaryReader"/>.
    /// </summary>
    /// <param name="reader">The reader to read the instance state from.</param>
    public void Deserialize(BinaryReader reader) {
        // The fields are assigned directly and read in the same X, Y, Z order as Serialize writes
        // them.
        xVal = reader.ReadSingle();
        yVal = reader.ReadSingle();
        zVal = reader.ReadSingle();
    }
}
