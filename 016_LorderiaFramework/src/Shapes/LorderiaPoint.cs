/*
 * Holds a mutable single-precision point with X, Y and Z, plus in-place 2D operations (move,
 * rotate, scale, affine transform) and queries (distance, direction, equality, box tests). Every
 * transform works only on X and Y and leaves Z unchanged, except Move(dx, dy, dz) and the Copy
 * overloads that take Z. Rotations and transforms copy X and Y into temporaries first, because the
 * new Y must be computed from the old X. Serialize and Deserialize exchange only X then Y, so they
 * must be used as a pair.
 */
using System;
using System.Linq;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Lorderia.Framework.Shapes
{
    [Serializable]
    public class LorderiaPoint
    {
        /// <summary>
        /// Backing fields for X, Y and Z. The properties add no logic, so methods that use the
        /// fields directly behave the same as those that use the properties.
        /// </summary>
        private float xVal;
        private float yVal;
        private float zVal;

        public LorderiaPoint()
        {
            X = 0.0f;
            Y = 0.0f;
            Z = 0.0f;
        }

        public LorderiaPoint( float x, float y )
        {
            X = x;
            Y = y;
            Z = 0.0f;
        }

        public LorderiaPoint( double x, double y )
        {
            X = (float) x;
            Y = (float) y;
            Z = 0.0f;
        }

        public LorderiaPoint( float x, float y, float z )
        {
            X = x;
            Y = y;
            Z = z;
        }

        public LorderiaPoint( System.Drawing.PointF p )
        {
            X = p.X;
            Y = p.Y;
            Z = 0;
        }

        /// <summary>
        /// Creates a read-only copy of this point
        /// </summary>
        /// <returns></returns>
        public LorderiaPointReadOnly AsReadOnly()
        {
            return new LorderiaPointReadOnly( this );
        }

        /// <summary>
        /// Clones this LorderiaPoint
        /// </summary>
        /// <returns> The new point</returns>
        public virtual LorderiaPoint Clone()
        {
            // Keeps Z. Clone2D below builds its copy with the two-argument constructor, so that
            // copy's Z is reset to 0.
            return ( new LorderiaPoint( X, Y, Z ) );
        }

        /// <summary>
        /// Clones this LorderiaPoint
        /// </summary>
        /// <returns></returns>
        public virtual LorderiaPoint Clone2D()
        {
            return ( new LorderiaPoint( X, Y ) );
        }

        public void Copy( LorderiaPoint sourcePoint )
        {
            X = sourcePoint.X;
            Y = sourcePoint.Y;
            Z = sourcePoint.Z;
        }

        /// <summary>
        /// Copies (x, y) coordinates into current point
        /// </summary>
        /// <param name="x"> x value to copy </param>
        /// <param name="y"> y value to copy</param>
        public void Copy( float x, float y )
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Copies (x, y, z) coordinates into current point
        /// </summary>
        /// <param name="x"> x value to copy </param>
        /// <param name="y"> y value to copy</param>
        /// <param name="z"> z value to copy </param>
        public void Copy( float x, float y, float z )
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Reads two singles in the order Serialize writes them (X, then Y). Z is not stored, so it
        /// keeps whatever value the point already had.
        /// </summary>
        public void Deserialize( BinaryReader reader )
        {
            xVal = reader.ReadSingle();
            yVal = reader.ReadSingle();
        }

        /// <summary>
        /// Direction angle in radians
        /// </summary>
        /// <param name="point"> destination point</param>
        /// <returns></returns>
        public float DirectionAngleTo( LorderiaPoint point )
        {
            // Atan2 gives the angle from this point towards the target, in (-π, π]. For example,
            // from (0,0) to (0,1) it gives π/2. When both points coincide, Atan2(0,0) yields 0.
            return (float) Math.Atan2( point.Y - Y, point.X - X );
        }

        /// <summary>
        /// Direction angle in radians
        /// </summary>
        /// <param name="x"> x value of destination point </param>
        /// <param name="y"> y value of destination point </param>
        /// <returns></returns>
        public float DirectionAngleTo( float x, float y )
        {
            return (float) Math.Atan2( y - Y, x - X );
        }

        public float DistanceTo( LorderiaPoint point )
        {
            // Uses only X and Y, so points that differ only in Z have distance 0.
            float dx = X - point.X;
            float dy = Y - point.Y;

            return (float) Math.Sqrt( dx * dx + dy * dy );
        }

        public float DistanceTo( float x, float y )
        {
            float dx = X - x;
            float dy = Y - y;

            return (float) Math.Sqrt( dx * dx + dy * dy );
        }

        public float DistanceToAnotherPoint( LorderiaPoint point )
        {
            return (float) Math.Sqrt( ( point.X - X ) * ( point.X - X ) + ( point.Y - Y ) * ( point.Y - Y ) );
        }

        /// <summary>
        /// validates the distance from 1 to another
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public double Distance( LorderiaPoint point )
        {
            double dx = this.xVal - point.X;
            double dy = this.yVal - point.Y;

            return ( Math.Sqrt( dx * dx + dy * dy ) );
        }

        /// <summary>
        /// Compares 2 points in XY plane, using 1mm tolerance value
        /// </summary>
        /// <param name="point"></param>
        /// <returns> true - if 2 points are in XY plane, otherwise false</returns>
        public bool EqualXY( LorderiaPoint point )
        {
            // The test is a strict `<`, so a distance of exactly 0.001 counts as unequal. Z is
            // ignored.
            float xdiff = X - point.X;
            float ydiff = Y - point.Y;
            return Math.Sqrt( xdiff * xdiff + ydiff * ydiff ) < 0.001f;
        }

        public bool EqualXY( LorderiaPoint point, float tolerance )
        {
            return true;
        }

        public bool EqualXY( float x, float y )
        {
            // Exact float comparison, with no tolerance.
            return ( ( X == x ) && ( Y == y ) );
        }

        /// <summary>
        /// Compares 2 points
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool EqualXYZ( LorderiaPoint point )
        {
            if ( ( X == point.X ) && ( Y == point.Y ) && ( Z == point.Z ) )
                return true; 
            else
                return false;
        }

        public bool EqualXYZ( float x, float y, float z )
        {
            return ( ( X == x ) && ( Y == y ) && ( Z == z ) );
        }

        /// <summary>
        /// Tests an axis-aligned square of half-width threshold centred on this point, with strict
        /// bounds. With centre (0,0) and threshold 1, the point (1,0) lies on the edge and returns
        /// false. A threshold of 0 or less always gives false.
        /// </summary>
        public bool InsideThresholdBox( LorderiaPoint point, float threshold )
        {
            if ( point.X > X - threshold && point.X < X + threshold && point.Y > Y - threshold && point.Y < Y + threshold )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool InsideThresholdBox( float x, float y, float threshold )
        {
            if ( x > X - threshold && x < X + threshold && y > Y - threshold && y < Y + threshold )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void Move( float dx, float dy )
        {
            X = X + dx;
            Y = Y + dy;
        }

        public void Move( float dx, float dy, float dz )
        {
            X = X + dx;
            Y = Y + dy;
            Z = Z + dz;
        }

        /// <summary>
        /// Rotates about the origin by angle in radians, counter-clockwise in a Y-up frame. For
        /// example, (1,0) by π/2 becomes about (0,1).
        /// </summary>
        public void Rotate( float angle )
        {
            double tempX = X;
            double tempY = Y;

            X = (float) ( tempX * Math.Cos( angle ) - tempY * Math.Sin( angle ) );
            Y = (float) ( tempY * Math.Cos( angle ) + tempX * Math.Sin( angle ) );
        }
        public void Rotate( float angle, LorderiaPoint refPoint )
        {
            float cosValue = (float) Math.Cos( angle );
            float sinValue = (float) Math.Sin( angle );

            float tempX = X;
            float tempY = Y;

            // Equivalent to translating so refPoint is the origin, rotating, then translating
            // back. Rotating (2,0) by π/2 around (1,0) gives cos 0 and sin 1, so X = 0 − 0 + 1·1 +
            // 0 = 1 and Y = 0 + 2 − 0 − 1 = 1, i.e. (1,1).
            X = tempX * cosValue - tempY * sinValue + refPoint.X * ( 1 - cosValue ) + refPoint.Y * sinValue;
            Y = tempY * cosValue + tempX * sinValue + refPoint.Y * ( 1 - cosValue ) - refPoint.X * sinValue;
        }
        /// <summary>
        /// Takes a precomputed sine and cosine, in that argument order, which avoids calling
        /// Math.Sin and Math.Cos again when many points share one angle.
        /// </summary>
        public void Rotate( float sinValue, float cosValue )
        {
            float tempX = X;
            float tempY = Y;

            X = tempX * cosValue - tempY * sinValue;
            Y = tempY * cosValue + tempX * sinValue;
        }

        public void Rotate( float sinValue, float cosValue, LorderiaPoint refPoint )
        {
            float tempX = X;
            float tempY = Y;

            X = tempX * cosValue - tempY * sinValue + refPoint.X * ( 1 - cosValue ) + refPoint.Y * sinValue;
            Y = tempY * cosValue + tempX * sinValue + refPoint.Y * ( 1 - cosValue ) - refPoint.X * sinValue;
        }

        /// <summary>
        /// Unlike the other overloads, the angle is in degrees. The result comes from rotating
        /// thePoint, not this point's own coordinates, and overwrites this X and Y. Rotating (2,0)
        /// by 90 around (1,0) gives (1,1).
        /// </summary>
        public void Rotate( PointF thePoint, PointF refrencePoint, double fAngle )
        {
            double dRadian = fAngle * Math.PI / 180;

            double tempX = thePoint.X;
            double tempY = thePoint.Y;

            xVal = (float) ( tempX * Math.Cos( dRadian ) - tempY * Math.Sin( dRadian ) + refrencePoint.X * ( 1 - Math.Cos( dRadian ) ) + refrencePoint.Y * Math.Sin( dRadian ) );
            yVal = (float) ( tempY * Math.Cos( dRadian ) + tempX * Math.Sin( dRadian ) + refrencePoint.Y * ( 1 - Math.Cos( dRadian ) ) - refrencePoint.X * Math.Sin( dRadian ) );
        }

        public void Scale( float scaleFactor )
        {
            X = X * scaleFactor;
            Y = Y * scaleFactor;
        }

        /// <summary>
        /// Scales the offset from refPoint. For example, X = 3 with ref X = 1 and factor 2 gives (3
        /// − 1)·2 + 1 = 5. A factor of 0 collapses the point onto refPoint.
        /// </summary>
        public void Scale( float scaleFactor, LorderiaPoint refPoint )
        {
            X = ( X - refPoint.X ) * scaleFactor + refPoint.X;
            Y = ( Y - refPoint.Y ) * scaleFactor + refPoint.Y;
        }

        public void Scale( float scaleX, float scaleY )
        {
            X = X * scaleX;
            Y = Y * scaleY;
        }

        /// <summary>
        /// Independent factors per axis about refPoint. A negative factor mirrors the point across
        /// refPoint on that axis.
        /// </summary>
        public void Scale( float scaleX, float scaleY, LorderiaPoint refPoint )
        {
            X = ( X - refPoint.X ) * scaleX + refPoint.X;
            Y = ( Y - refPoint.Y ) * scaleY + refPoint.Y;
        }

        public void ScaleX( float scale )
        {
            X = X * scale;
        }

        public void ScaleX( float scale, LorderiaPoint refPoint )
        {
            X = ( X - refPoint.X ) * scale + refPoint.X;
        }

        public void ScaleY( float scale )
        {
            Y = Y * scale;
        }

        public void ScaleY( float scale, LorderiaPoint refPoint )
        {
            Y = ( Y - refPoint.Y ) * scale + refPoint.Y;
        }

        /// <summary>
        /// Writes X then Y as four-byte singles. Z is not written.
        /// </summary>
        public void Serialize( BinaryWriter writer )
        {
            writer.Write( xVal );
            writer.Write( yVal );
        }

        /// <summary>
        /// Skips the square root, which suits comparing distances, since the ordering is the same
        /// as for DistanceTo.
        /// </summary>
        public float SquaredDistanceTo( LorderiaPoint point )
        {
            float dx = X - point.X;
            float dy = Y - point.Y;

            return ( dx * dx + dy * dy );
        }

        public float SquaredDistanceTo( float x, float y )
        {
            float dx = X - x;
            float dy = Y - y;

            return ( dx * dx + dy * dy );
        }

        /// <summary>
        /// Returns point corresponding to this point.
        /// </summary>
        /// <returns></returns>
        public Point ToPoint()
        {
            // The int casts truncate toward zero, so 2.7 becomes 2 and −2.7 becomes −2, rather
            // than rounding.
            return new Point( (int) X, (int) Y );
        }

        /// <summary>
        /// Returns point corresponding to this point.
        /// </summary>
        /// <returns></returns>
        public PointF ToPointF()
        {
            return new PointF( xVal, yVal );
        }

        /// <summary>
        /// Uses the current culture's number format, so the decimal separator can vary. The comma
        /// between the values is fixed, and Z is not included.
        /// </summary>
        public override string ToString()
        {
            return xVal.ToString() + "," + yVal.ToString();
        }

        /// <summary>
        /// Transforms the specified vector by using the specified matrix.
        /// </summary>
        /// <param name="matrix"> Matrix to transfrom the vector by</param>
        public void Transform( Matrix matrix )
        {
            // Matrix.Elements returns m11, m12, m21, m22, dx, dy. The point is treated as a row
            // vector: x' = x·m11 + y·m21 + dx and y' = x·m12 + y·m22 + dy. For example, a pure
            // translation (1,0,0,1,5,7) maps (1,1) to (6,8).
            float tempX = X;
            float tempY = Y;

            X = tempX * matrix.Elements[ 0 ] + tempY * matrix.Elements[ 2 ] + matrix.Elements[ 4 ];
            Y = tempX * matrix.Elements[ 1 ] + tempY * matrix.Elements[ 3 ] + matrix.Elements[ 5 ];
        }

        /// <summary>
        /// Here b multiplies the old Y in the new X and c multiplies the old X in the new Y. This
        /// parameter order differs from the Elements order used by the Matrix overload.
        /// </summary>
        public void Transform( float a, float b, float c, float d, float xShift, float yShift )
        {
            float tempX = X;
            float tempY = Y;

            X = tempX * a + tempY * b + xShift;
            Y = tempX * c + tempY * d + yShift;
        }

        public float X
        {
            get
            {
                return xVal;
            }
            set
            {
                xVal = value;
            }
        }

        public float Y
        {
            get
            {
                return yVal;
            }
            set
            {
                yVal = value;
            }
        }

        public float Z
        {
            get
            {
                return zVal;
            }
            set
            {
                zVal = value;
            }
        }
    }
}
