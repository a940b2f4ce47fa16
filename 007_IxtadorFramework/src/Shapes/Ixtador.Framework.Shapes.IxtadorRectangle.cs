namespace Ixtador.Framework.Shapes {
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using Ixtador.Framework.Geometry2d;
    using Ixtador.Framework.Serialize;
    using Ixtador.Framework.Util;

    using rf = System.Drawing.RectangleF;

    /// <summary>
    /// Represents a rectangle in the Ixtador Drawing Engine using floating point coordinates
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(IxtadorRectangleConverter))]
    public class IxtadorRectangle : IBinarySerializable {
        #region Constructors

        /// <summary>
        /// Cretes an instance of a IxtadorRectangle and initializes the LowerLeftPoint and the UpperRightPoint to (0,0).  Width and Length
        /// are both initialized to 0
        /// </summary>
        [CodeAnalysis.UsedImplicitly]
        public IxtadorRectangle() {
            // Both corners start as fresh points. Width, Height, Move and Copy use them directly
            // and would throw on null.
            upperRightPt = new IxtadorPoint();
            lowerLeftPt = new IxtadorPoint();
        }

        /// <summary>
        /// Creates and instance of a IxtadorRectangle with the lower left hand corner being x1, y1 and the upper right hand corner being
        /// x2, y2.  This constructor takes into account whether the values given are the lower left corner or the upper right corner.
        /// </summary>
        /// <param name="x1">the x value of either the lower left corner or upper right corner</param>
        /// <param name="x2">the x value of either the lower left corner or upper right corner</param>
        /// <param name="y1">the y value of either the lower left corner or upper right corner</param>
        /// <param name="y2">the y value of either the lower left corner or upper right corner</param>
        public IxtadorRectangle(float x1, float x2, float y1, float y2) {
            upperRightPt = new IxtadorPoint();
            lowerLeftPt = new IxtadorPoint();

            // The corners are sorted so that lower left holds the smaller coordinates. For
            // example, x1=5 and x2=2 give lower left X 2 and upper right X 5.
            if (x1 < x2) {
                lowerLeftPt.X = x1;
                upperRightPt.X = x2;
            } else {
                lowerLeftPt.X = x2;
                upperRightPt.X = x1;
            }

            if (y1 < y2) {
                lowerLeftPt.Y = y1;
                upperRightPt.Y = y2;
            } else {
                lowerLeftPt.Y = y2;
                upperRightPt.Y = y1;
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// The lower left corner of this rectangle
        /// </summary>
        private IxtadorPoint lowerLeftPt;
        /// <summary>
        /// The upper right corner of this rectangle
        /// </summary>
        private IxtadorPoint upperRightPt;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the lower left corner of this rectangle.  Note that the lower left is not necessarily in the lower left,
        /// though it often is.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IxtadorPoint LowerLeftPoint {
            // The setter does no sorting, so after assignment the corners can be out of order.
            // Width and Height may then be negative.
            get { return lowerLeftPt; }
            set { lowerLeftPt = value; }
        }

        /// <summary>
        /// Gets or sets the upper right corner of this rectangle.  Note that the upper right is not necessarily in the upper right,
        /// though it often is.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IxtadorPoint UpperRightPoint {
            get { return upperRightPt; }
            set { upperRightPt = value; }
        }

        /// <summary>
        /// Gets the width of this rectangle.
        /// </summary>
        /// <value>
        /// <see cref="float"/> horizontal width of the rectangle
        /// </value>
        public float Width {
            // The width is negative if the corners are out of order.
            get { return UpperRightPoint.X - LowerLeftPoint.X; }
        }

        /// <summary>
        /// Gets the height of this rectangle
        /// </summary>
        /// <value>
        /// <see cref="float"/> the vertical length of the rectangle
        /// </value>
        public float Height {
            get { return UpperRightPoint.Y - LowerLeftPoint.Y; }
        }

        /// <summary>
        /// Gets the center point of this rectangle
        /// </summary>
        public IxtadorPoint Center {
            // The center is recomputed on each read and follows the current corners.
            get { return PointUtil.MidPoint(lowerLeftPt, this.upperRightPt); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Assigns a binary value to a coordinate in a 1-2 binary half-space
        /// </summary>
        /// <param name="x">the x value of the point point to determine the binary of</param>
        /// <param name="y">the y value of the point to determine the binary of</param>
        /// <returns>a number between 0 and 15 as a <see cref="byte"/>.  The digit will be between 0 and 15 assigned according to the value of x and y within the binary space</returns>
        private byte bwl(float x, float y) {
            // This builds a region code for a point outside the box. Bit 1 means left, 2 right, 4
            // above and 8 below. The horizontal and vertical tests are independent, so the result
            // is one of 0, 1, 2, 4, 5, 6, 8, 9 or 10. Zero means inside or on an edge. For
            // example, a point left of and above the box gives 1+4=5.
            byte c = 0;

            // Check if x is left of the left edge
            if (lowerLeftPt.X > x) {
                c = 1;
            } else if (upperRightPt.X < x) {
                // check if x is right of the right edge
                c = 2;
            }
            // check if y is above the top edge
            if (upperRightPt.Y < y) {
                c += 4;
            } else if (lowerLeftPt.Y > y) {
                // check if y is below the bottom edge
                c += 8;
            }
            return c;
        }

        /// <summary>
        /// Checks if this rectangle has the same dimensions and location as other.
        /// </summary>
        /// <param name="minimumX">The lower left x</param>
        /// <param name="minimumY">The lower left y</param>
        /// <param name="maximumX">The upper right x</param>
        /// <param name="maximumY">the upper right y</param>
        /// <returns>Whether or not the two rectangles are the same size and location</returns>
        public bool Equals(float minimumX, float minimumY,
                           float maximumX, float maximumY) {
            // Exact float equality is used, so values that differ only by rounding compare
            // unequal.
            if (lowerLeftPt.X == minimumX
                && lowerLeftPt.Y == minimumY
                && upperRightPt.X == maximumX
                && upperRightPt.Y == maximumY) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if this rectangle has the same dimensions and location as other.
        /// </summary>
        /// <param name="rect">the rectangle to compare to</param>
        /// <returns>Whether or not the two rectangles are the same size and location</returns>
        [CodeAnalysis.UsedImplicitly]
        public bool Equals(IxtadorRectangle rect) {
            // This throws if rect is null.
            if (rect.LowerLeftPoint.X == LowerLeftPoint.X
                && rect.LowerLeftPoint.Y == LowerLeftPoint.Y
                && rect.UpperRightPoint.X == UpperRightPoint.X
                && rect.UpperRightPoint.Y == UpperRightPoint.Y) {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Checks if other rectangle, rect, crosses this rectangle
        /// </summary>
        /// <param name="rect">the rectangle to check against</param>
        /// <returns>if the two rectangles cross each other</returns>
        [CodeAnalysis.UsedImplicitly]
        public bool CrossesRectangle(IxtadorRectangle rect) {
            bool flag = false;
            bool flag2 = false;

            // A negative product means the other rectangle's X span strictly straddles this
            // rectangle's left edge. The else branch tests the right edge. Touching an edge gives
            // zero and does not count.
            if ((rect.LowerLeftPoint.X - LowerLeftPoint.X)*(rect.UpperRightPoint.X - LowerLeftPoint.X) < 0) {
                flag = true;
            } else if ((rect.LowerLeftPoint.X - UpperRightPoint.X)*(rect.UpperRightPoint.X - UpperRightPoint.X) < 0) {
                flag = true;
            }

            // rect.UpperRightPoint.Y - rect.Height equals rect's lower Y, and LowerLeft.Y + Height
            // equals its upper Y. So this checks that the Y spans overlap, which makes the
            // straddled vertical edge actually meet rect.
            if ((flag && rect.UpperRightPoint.Y - rect.Height < UpperRightPoint.Y) &&
                ((rect.LowerLeftPoint.Y + rect.Height) > LowerLeftPoint.Y)) {
                return true;
            }

            // The same straddle test is repeated for the bottom and top edges, with an X overlap
            // required below. A rectangle lying wholly inside or wholly enclosing this one returns
            // false.
            if ((rect.LowerLeftPoint.Y - LowerLeftPoint.Y)*(rect.UpperRightPoint.Y - LowerLeftPoint.Y) < 0) {
                flag2 = true;
            } else if ((rect.LowerLeftPoint.Y - UpperRightPoint.Y)*(rect.UpperRightPoint.Y - UpperRightPoint.Y) < 0) {
                flag2 = true;
            }

            if ((flag2 && rect.UpperRightPoint.X - rect.Width < UpperRightPoint.X) &&
                ((rect.LowerLeftPoint.X + rect.Width) > LowerLeftPoint.X)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if the two points given forming a rectangle crosses this rectangle.
        /// </summary>
        /// <param name="lowerLeftPoint">one corner of a rectangle</param>
        /// <param name="upperRightPoint">the other corner of a rectangle</param>
        /// <returns>if the two rectangles cross each other</returns>
        public bool CrossesRectangle(IxtadorPoint lowerLeftPoint, IxtadorPoint upperRightPoint) {
            bool flag = false;
            bool flag2 = false;
            // The width and height of the given corners. They are negative if the corners are
            // swapped, which leaves the derived lower and upper bounds swapped as well.
            float rectWidth = upperRightPoint.X - lowerLeftPoint.X;
            float rectHeight = upperRightPoint.Y - lowerLeftPoint.Y;
            if ((lowerLeftPoint.X - LowerLeftPoint.X)*(upperRightPoint.X - LowerLeftPoint.X) < 0) {
                flag = true;
            } else if ((lowerLeftPoint.X - UpperRightPoint.X)*(upperRightPoint.X - UpperRightPoint.X) < 0) {
                flag = true;
            }

            if ((flag && upperRightPoint.Y - rectHeight < UpperRightPoint.Y) &&
                ((lowerLeftPoint.Y + rectHeight) > LowerLeftPoint.Y)) {
                return true;
            }

            if ((lowerLeftPoint.Y - LowerLeftPoint.Y)*(upperRightPoint.Y - LowerLeftPoint.Y) < 0) {
                flag2 = true;
            } else if ((lowerLeftPoint.Y - UpperRightPoint.Y)*(upperRightPoint.Y - UpperRightPoint.Y) < 0) {
                flag2 = true;
            }

            if ((flag2 && (upperRightPoint.X - rectWidth) < UpperRightPoint.X) &&
                ((lowerLeftPoint.X + rectWidth) > LowerLeftPoint.X)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks if the two points given forming a rectangle crosses this rectangle.
        /// </summary>
        /// <param name="minX">x of one corner of a rectangle</param>
        /// <param name="minY">y of one corner of a rectangle</param>
        /// <param name="maxX">x of other corner of a rectangle</param>
        /// <param name="maxY">y of other corner of a rectangle</param>
        /// <returns>if the two rectangles cross each other</returns>
        public bool CrossesRectangle(float minX, float minY,
                                      float maxX, float maxY) {
            bool flag = false;
            bool flag2 = false;
            float rectWidth = maxX - minX;
            float rectHeight = maxY - minY;

            // An edge is straddled when the product is negative. For example, this rectangle's
            // left X of 0 and a span of -2 to 3 give -2*3 = -6, which is less than 0.
            if ((minX - LowerLeftPoint.X)*(maxX - LowerLeftPoint.X) < 0) {
                flag = true;
            } else if ((minX - UpperRightPoint.X)*(maxX - UpperRightPoint.X) < 0) {
                flag = true;
            }

            if ((flag && maxY - rectHeight < UpperRightPoint.Y) &&
                ((minY + rectHeight) > LowerLeftPoint.Y)) {
                return true;
            }

            if ((minY - LowerLeftPoint.Y)*(maxY - LowerLeftPoint.Y) < 0) {
                flag2 = true;
            } else if ((minY - UpperRightPoint.Y)*(maxY - UpperRightPoint.Y) < 0) {
                flag2 = true;
            }

            if ((flag2 && (maxX - rectWidth) < UpperRightPoint.X) &&
                ((minX + rectWidth) > LowerLeftPoint.X)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks if a line cross this rectangle.
        /// </summary>
        /// <param name="startPoint">the starting point of the line</param>
        /// <param name="endPoint">the end point of the line</param>
        /// <returns>whether or not the line crosses the rectangle</returns>
        public bool CrossesLine(IxtadorPoint startPoint, IxtadorPoint endPoint) {
            return CrossesLine(startPoint.X, startPoint.Y,
                                endPoint.X, endPoint.Y);
        }

        /// <summary>
        /// Checks if a line cross this rectangle
        /// </summary>
        /// <param name="x1">the starting x point of the line</param>
        /// <param name="y1">the starting y point of the line</param>
        /// <param name="x2">the end x point of the line</param>
        /// <param name="y2">the end y point of the line</param>
        /// <returns>whether or not the line crosses the rectangle</returns>
        public bool CrossesLine(float x1, float y1, float x2, float y2) {
            byte c1, c2;
            byte clip = 0;
            float x = 0.0f, y = 0.0f;

            // The line is clipped by moving an outside endpoint onto the box's edge line until
            // both endpoints are inside, or until both lie beyond the same side.
            c1 = bwl(x1, y1);
            c2 = bwl(x2, y2);

            // a line lying wholly inside the box does not cross it
            if (c1 == 0 && c2 == 0) return false;

            while (c1 != 0 || c2 != 0) {
                // Sharing a region bit means both endpoints are beyond the same edge, so the
                // segment cannot reach the box.
                if ((c1 & c2) != 0) return false;  // both points are on same side of box.

                // Find at least 1 point outside box.
                clip = (c1 > 0) ? c1 : c2;

                // clip against the left edge
                if ((clip & 1) == 1) {
                    x = LowerLeftPoint.X;
                    // This division by x2 - x1 is reached only when the clip bit says x lies
                    // beyond a vertical edge that the other endpoint does not share. A vertical
                    // segment then has both X values on one side, which the shared-bit check above
                    // has already rejected.
                    y = y1 + (x - x1)*(y2 - y1)/(x2 - x1);
                } else
                    // clip against the right edge
                    if ((clip & 2) == 2) {
                        x = upperRightPt.X;
                        y = y1 + (x - x1)*(y2 - y1)/(x2 - x1);
                    } else
                        // clip against the top edge
                        if ((clip & 4) == 4) {
                            y = upperRightPt.Y;
                            x = x1 + (y - y1)*(x2 - x1)/(y2 - y1);
                        } else
                            // clip against the bottom edge
                            if ((clip & 8) == 8) {
                                y = LowerLeftPoint.Y;
                                x = x1 + (y - y1)*(x2 - x1)/(y2 - y1);
                            }

                // Move outside points to intersection point so next iteration will clip again.
                if (clip == c1) {
                    x1 = x;
                    y1 = y;
                    c1 = bwl(x, y);
                } else {
                    x2 = x;
                    y2 = y;
                    c2 = bwl(x, y);
                }
            }
            // The loop ends with both endpoints on or inside the box. Because wholly inside
            // segments returned false earlier, true means the segment enters from outside.
            return true;

        }
        /// <summary>
        /// Checks if other rectangle, rect, intersects this rectangle
        /// </summary>
        /// <param name="rect">the rectangle to check against</param>
        /// <returns>if the two rectangles intersect. Intersect means that
        /// one of them has a corner or edge inside the other</returns>
        public bool IntersectsRectangle(IxtadorRectangle rect) {
            bool bIsIntersect = false;

            // The comparisons are strict, so rectangles that only share an edge or a corner do not
            // intersect. The corners are assumed to be in order.
            if (rect.lowerLeftPt.X < upperRightPt.X) {
                if (lowerLeftPt.X < rect.upperRightPt.X) {
                    if (rect.lowerLeftPt.Y < upperRightPt.Y) {
                        if (lowerLeftPt.Y < rect.upperRightPt.Y) {
                            bIsIntersect = true;
                        }
                    }
                }
            }


            return bIsIntersect;
        }

        /// <summary>
        /// Checks if a point is inside this rectangle
        /// </summary>
        /// <param name="point">the point to check</param>
        /// <returns>if the point is inside this rectangle</returns>
        public bool PointIsInside(IxtadorPoint point) {
            // Points on the boundary count as outside. This differs from bwl, which gives code 0
            // on the edges.
            if ((point.X > lowerLeftPt.X) && (point.X < upperRightPt.X)) {
                if ((point.Y > lowerLeftPt.Y) && (point.Y < upperRightPt.Y)) {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Checks if a point is inside this rectangle
        /// </summary>
        /// <param name="x">x component of the point to check</param>
        /// <param name="y">y component of the point to check</param>
        /// <returns>if the point is inside this rectangle</returns>
        public bool PointIsInside(float x, float y) {
            if ((x > lowerLeftPt.X) && (x < upperRightPt.X)) {
                if ((y > lowerLeftPt.Y) && (y < upperRightPt.Y)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves this rectangle by the given x and y distances without changing its width and height.
        /// </summary>
        /// <param name="dx">the distance to move the rectangle horizontally</param>
        /// <param name="dy">the distance to move the rectangle vertically</param>
        public void Move(float dx, float dy) {
            // Both corner points are changed in place. A point shared with another object by the
            // setters moves too.
            lowerLeftPt.Move(dx, dy);
            upperRightPt.Move(dx, dy);
        }

        /// <summary>
        /// Copies this IxtadorRectangle using new points for the lower left and upper right corners.
        /// </summary>
        /// <returns>an identical IxtadorRectangle</returns>
        public IxtadorRectangle Clone() {
            // The object initializer replaces the points made by the default constructor with
            // clones, so the copy shares no points with this rectangle.
            var ret = new IxtadorRectangle {
                lowerLeftPt = LowerLeftPoint.Clone(),
                upperRightPt = UpperRightPoint.Clone()
            };                                   
            return ret;
        }

        /// <summary>
        /// Unions this rectangle and adjusts the lower left and upper right corners of this rectangle so that a IxtadorRectangle of
        /// all points of both rectangles could be contained by this rectangle.
        /// </summary>
        /// <param name="rect">the rectangle to union with</param>
        /// <returns>a rectangle that fits both this and the rectangle given as an argument</returns>
        [CodeAnalysis.UsedImplicitly]
        public IxtadorRectangle Union(IxtadorRectangle rect) {
            return Union(rect.LowerLeftPoint, rect.UpperRightPoint);

        }

        /// <summary>
        /// Unions this rectangle and adjusts the lower left and upper right corners of this rectangle so that a IxtadorRectangle of
        /// all points of both rectangles could be contained by this rectangle.
        /// </summary>
        /// <param name="lowerLeftCorner">the lower left corner of the rectangle to union with</param>
        /// <param name="upperRightCorner">the upper right corner of the rectangle to union with</param>
        /// <returns>
        /// a rectangle that fits both this and the rectangle given as an argument
        /// </returns>
        public IxtadorRectangle Union(IxtadorPoint lowerLeftCorner, IxtadorPoint upperRightCorner) {

            return Union(lowerLeftCorner.X, lowerLeftCorner.Y,
                           upperRightCorner.X, upperRightCorner.Y);
        }

        /// <summary>
        /// Unions this rectangle and adjusts the lower left and upper right corners of this rectangle so that a IxtadorRectangle of
        /// all points of both rectangles could be contained by this rectangle.
        /// </summary>
        /// <param name="minX">The lower left x</param>
        /// <param name="minY">The lower left y</param>
        /// <param name="maxX">The upper right x</param>
        /// <param name="maxY">the upper right y</param>
        /// <returns>
        /// a rectangle that fits both this and the rectangle given as an argument
        /// </returns>
        public IxtadorRectangle Union(float minX, float minY,
                                   float maxX, float maxY) {
            // A new rectangle is returned and this one is left unchanged. The min/max rules assume
            // both inputs have ordered corners.
            var rect = new IxtadorRectangle();

            rect.LowerLeftPoint.X = Math.Min(this.LowerLeftPoint.X, minX);
            rect.LowerLeftPoint.Y = Math.Min(this.LowerLeftPoint.Y, minY);
            rect.UpperRightPoint.X = Math.Max(this.UpperRightPoint.X, maxX);
            rect.UpperRightPoint.Y = Math.Max(this.UpperRightPoint.Y, maxY);

            return rect;
        }

        /// <summary>
        /// string representation of this rectangle
        /// </summary>
        /// <returns><see cref="string"/> representation of this rectangle</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.String.Concat(System.String,System.String)", Justification = "We only use this for debugging, not translating.")]
        public override string ToString() {
            return lowerLeftPt + "," + upperRightPt;

        }


        /// <summary>
        /// Method to convert our rectangle to a Rectangle object.
        /// This is useful when we just want to get a rectangle to put on the screen.
        /// </summary>
        /// <returns>A RectangleF class</returns>
        public rf ToRectangleF() {
            // RectangleF takes X, Y, width and height. Upper right Y is passed as the top for a
            // y-down screen. Width and height are negative if the corners are out of order.
            return new rf(LowerLeftPoint.X, UpperRightPoint.Y, Width, Height);
        }

        /// <summary>
        /// Copies the values of one rectangle to this rectangle
        /// </summary>
        /// <param name="source">The rectangle to copy from.</param>
        public void Copy(IxtadorRectangle source) {
            // The values are copied into the existing points, so this throws if either corner is
            // null.
            this.UpperRightPoint.Copy(source.UpperRightPoint);
            this.LowerLeftPoint.Copy(source.LowerLeftPoint);
        }

        /// <summary>
        /// Copies the values given to the be the values of this rectangle.
        /// </summary>
        /// <param name="lowerLeftPoint">The lower left hand corner.</param>
        /// <param name="upperRightPoint">The upper right hand corner.</param>
        public void Copy(IxtadorPoint lowerLeftPoint, IxtadorPoint upperRightPoint) {
            this.UpperRightPoint.Copy(upperRightPoint);
            this.LowerLeftPoint.Copy(lowerLeftPoint);
        }

        /// <summary>
        /// Copies the values given to the be the values of this rectangle.
        /// </summary>
        /// <param name="minX">the lower x value.</param>
        /// <param name="minY">the lower y value.</param>
        /// <param name="maxX">The upper x value</param>
        /// <param name="maxY">the upper y value</param>
        public void Copy(float minX, float minY, float maxX, float maxY) {
            this.UpperRightPoint.Copy(maxX, maxY);
            this.LowerLeftPoint.Copy(minX, minY);
        }

        /// <summary>
        /// Serializes the values in this class to a <seealso cref="BinaryWriter"/>
        /// </summary>
        /// <param name="writer"><seealso cref="BinaryWriter"/></param>
        /// <param name="serializeVersion">the version that binary file will be serialized to.</param>
        public void Serialize(BinaryWriter writer, float serializeVersion) {
            // A present flag precedes each corner so a null corner survives a round trip. The
            // version argument is not used.
            if (lowerLeftPt == null) {
                writer.Write(false);
            } else {
                writer.Write(true);
                lowerLeftPt.Serialize(writer);
            }

            if (upperRightPt == null) {
                writer.Write(false);
            } else {
                writer.Write(true);
                upperRightPt.Serialize(writer);
            }
        }

        /// <summary>
        /// Deserializes the values in this class from a <seealso cref="BinaryReader"/>
        /// </summary>
        /// <param name="reader"><seealso cref="BinaryReader"/></param>
        /// <param name="deserializeVersion">the version that the binary file was serialized with</param>
        public void Deserialize(BinaryReader reader, float deserializeVersion) {
            // A false flag leaves the current corner as it was rather than setting it to null.
            if (reader.ReadBoolean()) {
                lowerLeftPt = new IxtadorPoint();
                lowerLeftPt.Deserialize(reader);
            }
            if (reader.ReadBoolean()) {
                upperRightPt = new IxtadorPoint();
                upperRightPt.Deserialize(reader);
            }
        }
        #endregion
    }
    public class IxtadorRectangleConverter : TypeConverter {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            var ret = new IxtadorRectangle();

            if (value == null) {
                // A null value is treated as six zeros. The order is lower left X, Y, Z, then
                // upper right X, Y, Z.
                value = "0,0,0,0,0,0";
            }

            // Any value that is not a string throws on this cast. Fewer than six parts throws when
            // indexing.
            var strVal = (string)value;

            string[] values = strVal.Split(',');

            // Each part is parsed as a float, so fractional text is accepted. The culture parameter is ignored
            // in favour of the current culture. A culture that uses a comma as its decimal mark
            // can write text from ConvertTo that this cannot read back.
            ret.LowerLeftPoint.X = Convert.ToSingle(values[0], CultureInfo.CurrentCulture);
            ret.LowerLeftPoint.Y = Convert.ToSingle(values[1], CultureInfo.CurrentCulture);
            ret.LowerLeftPoint.Z = Convert.ToSingle(values[2], CultureInfo.CurrentCulture);
            ret.UpperRightPoint.X = Convert.ToSingle(values[3], CultureInfo.CurrentCulture);
            ret.UpperRightPoint.Y = Convert.ToSingle(values[4], CultureInfo.CurrentCulture);
            ret.UpperRightPoint.Z = Convert.ToSingle(values[5], CultureInfo.CurrentCulture);

            return ret;
        }

        /// <summary>
        /// A value that is not a IxtadorRectangle is written as a default, all-zero rectangle.
        /// destinationType is not checked.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            IxtadorRectangle rect = null;
            if (value is IxtadorRectangle) {
                rect = (IxtadorRectangle)value;
            }
            if (rect == null) {
                rect = new IxtadorRectangle();
            }
            string[] valuesVal = new string[6];
            valuesVal[0] = rect.LowerLeftPoint.X.ToString(CultureInfo.CurrentCulture);
            valuesVal[1] = rect.LowerLeftPoint.Y.ToString(CultureInfo.CurrentCulture);
            valuesVal[2] = rect.LowerLeftPoint.Z.ToString(CultureInfo.CurrentCulture);

            valuesVal[3] = rect.UpperRightPoint.X.ToString(CultureInfo.CurrentCulture);
            valuesVal[4] = rect.UpperRightPoint.Y.ToString(CultureInfo.CurrentCulture);
            valuesVal[5] = rect.UpperRightPoint.Z.ToString(CultureInfo.CurrentCulture);

            return String.Join(",", valuesVal);
        }
    }
}
