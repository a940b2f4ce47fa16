using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.IO;
using LORDERIA.ObjectLibrary;
using System.ComponentModel.Design.Serialization;
using Lorderia.Framework.Serialize;

namespace Lorderia.Framework.Shapes
{
    /// <summary> rectangle 
    /// </summary>
    [Serializable]
    public class LorderiaRectangle : LORDERIAEntity
    {
        private LorderiaPoint lowerLeftPt;
        private LorderiaPoint upperRightPt;

        /// <summary>
        /// Restores both corners under the same names GetObjectData writes; renaming a key on one
        /// side only breaks reading of previously stored streams.
        /// </summary>
        protected LorderiaRectangle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            lowerLeftPt = (LorderiaPoint)info.GetValue("lowerLeftPt", typeof(LorderiaPoint));
            upperRightPt = (LorderiaPoint)info.GetValue("upperRightPt", typeof(LorderiaPoint));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Corners are stored before the base data; the keys here must match those read back in
            // the deserialization constructor.
            info.AddValue("lowerLeftPt", lowerLeftPt);
            info.AddValue("upperRightPt", upperRightPt);
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Cochen-Sutherland  algorithm.
        /// </summary>
        /// <param name="repalce1">x value</param>
        /// <param name="repalce2">y value</param>
        /// <returns></returns>
        private byte function1(float repalce1, float repalce2)
        {
            byte type = 0;

            /*when the line's endpoints lying in the SE,the  number
              will be 0
            */
            if (lowerLeftPt.X > repalce1)
            {
                type = 1;
            }
            else if (upperRightPt.X < repalce1)
            {
                type = 2;
            }
            /*when the point lies above the rectangle, the 
            number  will be 4
            */
            if (upperRightPt.Y < repalce2)
            {
                // A point above cannot also be below, so returning here never skips the below bit,
                // provided the lower Y is not greater than the upper Y.
                return (byte)(type + 4);
            }
            /* when the point lies below the 
             * rectangle, the number should be 8
             */
            if (lowerLeftPt.Y > repalce2)
            {
                type += 8;
            }
            return type;
        }

        #region Constructors

        /// <summary>
        /// Creates A New Instance Of The LorderiaRectangle Class.
        /// </summary>
        public LorderiaRectangle()
        {
            upperRightPt = new LorderiaPoint();
            lowerLeftPt = new LorderiaPoint();
        }

        /// <summary>
        /// Creates A New Instance Of The LorderiaRectangle Class.
        /// </summary>
        /// <param name="lowerLeft">The Lower Left Corner Of The Rectangle.</param>
        /// <param name="upperRight">The Upper Right Corner Of The Rectangle.</param>
        public LorderiaRectangle(LorderiaPoint lowerLeft, LorderiaPoint upperRight)
        {
            // Clones are stored so that later changes to the caller's points do not move this
            // rectangle.
            LowerLeftPoint = lowerLeft.Clone();
            UpperRightPoint = upperRight.Clone();
        }

        /// <summary>
        /// Creates A New Instance Of The LorderiaRectangle Class.
        /// </summary>
        /// <param name="x1">The x-Coordinate Of The Lower Left Corner.</param>
        /// <param name="x2">The x-Coordinate Of The Upper Right Corner.</param>
        /// <param name="y1">The y-Coordinate Of The Lower Left Corner.</param>
        /// <param name="y2">The y-Coordinate Of The Upper Right Corner.</param>
        public LorderiaRectangle(float x1, float x2, float y1, float y2)
        {
            upperRightPt = new LorderiaPoint();
            lowerLeftPt = new LorderiaPoint();

            // The corners are ordered so the lower left always holds the smaller values, whatever
            // order the arguments come in. For example, (5, 1, 8, 2) gives lower left (1,2) and
            // upper right (5,8).
            if (x1 < x2)
            {
                lowerLeftPt.X = x1;
                upperRightPt.X = x2;
            }
            else
            {
                lowerLeftPt.X = x2;
                upperRightPt.X = x1;
            }

            if (y1 < y2)
            {
                lowerLeftPt.Y = y1;
                upperRightPt.Y = y2;
            }
            else
            {
                lowerLeftPt.Y = y2;
                upperRightPt.Y = y1;
            }
        }
        #endregion Constructors
        #region Functions
        ///<summary>
        ///Method (Function): Clone The Rectangle Copy
        ///Remark: based on die to the two vertices of the rectangle to create the 
        ///     rectangle object
        ///<summary>
        public LorderiaRectangle Clone()
        => new LorderiaRectangle
        {
            lowerLeftPt = LowerLeftPoint.Clone(),
            upperRightPt = UpperRightPoint.Clone()
        };

        ///<summary>
        ///Method (Function): Copy Set
        ///Remark: Copy The Other Rectangle Parameters's value
        ///<summary>
        public void Copy(LorderiaRectangle source)
        {
            UpperRightPoint.Copy(source.UpperRightPoint);
            LowerLeftPoint.Copy(source.LowerLeftPoint);
        }

        ///<summary>
        ///Method (Function): Copy Set
        ///Remark: Copy The Other Rectangle Parameters's value
        ///<summary>
        public void Copy(LorderiaPoint lowerLeftPoint, LorderiaPoint upperRightPoint)
        {
            UpperRightPoint.Copy(upperRightPoint);
            LowerLeftPoint.Copy(lowerLeftPoint);
        }

        ///<summary>
        ///Method (Function): Copy Set
        ///Remark: Copy The Rectangle Parameters's value
        ///<summary>
        public void Copy(float minX, float minY, float maxX, float maxY)
        {
            UpperRightPoint.Copy(maxX, (float)maxY);
            LowerLeftPoint.Copy(minX, minY);
        }

        /// <summary>
        /// Determines Whether The Rectangle Cross The Line.
        /// </summary>
        /// <param name="startPoint">The Start Point Of The Line.</param>
        /// <param name="endPoint">The End Point Of The Line.</param>
        /// <returns>True If The Line Does Intersect The Rectangle; Otherwise, False.</returns>
        public bool CrossesLine(LorderiaPoint startPoint, LorderiaPoint endPoint)
        => CrossesLine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);

        /// <summary>
        /// Determine Whether That the Rectangle Cut the Line.
        /// </summary>
        /// <param name="x1">The X Coord Of Point1 Of The Line.</param>
        /// <param name="y1">The Y Coord Of Point1 Of The Line.</param>
        /// <param name="x2">The X Coord Of Point2 Of The Line.</param>
        /// <param name="y2">The Y Coord Of Point2 Of The Line.</param>
        /// <returns>True If The Line Does Intersect The Rectangle; Otherwise, False.</returns>
        public bool CrossesLine(float x1, float y1, float x2, float y2)
        {
            byte c1 = 0, c2;
            float x = 0.0f, y = 0.0f;
            c1 = function1(x1, y1);
            c2 = function1(x2, y2);
            // Both endpoints inside (or on the boundary) is reported as no crossing.
            if (c1 == 0 && c2 == 0)
            {
                return false;
            }
            while (c1 != 0 || c2 != 0)
            {
                // Both endpoints share an outside region, such as both to the left, so the segment
                // cannot reach the rectangle.
                if ((c1 & c2) != 0)
                {
                    return false;
                }
                byte outCode;

                // Clips whichever endpoint is still outside, taking the first one first.
                if (c1 > 0)
                {
                    outCode = c1;
                }
                else
                {
                    outCode = c2;
                }

                if ((outCode & 1) == 1)
                {
                    x = (float)this.lowerLeftPt.X;
                    // Moves the point along the line to the left edge. Codes 1 and 2 imply the
                    // endpoints differ in X, so the divisor is not zero here. Example: from (-5,0)
                    // to (5,10) with left edge 0 gives y = 0 + 5*10/10 = 5.
                    y = (float)(y1 + (x - x1) * (y2 - y1) / (x2 - x1));
                }
                else if ((outCode & 2) == 2)
                {
                    x = (float)this.upperRightPt.X;
                    y = (float)(y1 + (x - x1) * (y2 - y1) / (x2 - x1));
                }
                else if ((outCode & 4) == 4)
                {
                    y = (float)this.upperRightPt.Y;
                    // Codes 4 and 8 are checked only after the X bits, so the clip is first to a
                    // vertical edge and then to a horizontal one on a later pass.
                    x = (float)(x1 + (y - y1) * (x2 - x1) / (y2 - y1));
                }
                else if ((outCode & 8) == 8)
                {
                    y = (float)this.lowerLeftPt.Y;
                    x = (float)(x1 + (y - y1) * (x2 - x1) / (y2 - y1));
                }
                // Replaces the clipped endpoint and recomputes its code. The loop ends once both
                // codes are 0, meaning both clipped points lie on or in the rectangle.
                if (outCode == c1)
                {
                    x1 = x;
                    y1 = y;
                    c1 = function1(x, y);
                }
                else
                {
                    x2 = x;
                    y2 = y;
                    c2 = function1(x, y);
                }
            }
            return true;
        }

        /// <summary>
        /// Determines Whether The Rectangle Cross The Another Rectangle.
        /// </summary>
        /// <param name="rect">The Rectangle.</param>
        /// <returns>True If The Rectangle Intersects The Another One; Otherwise, False.</returns>
        public bool CrossesRectangle(LorderiaRectangle rect)
        {
            bool bIsXCross = false;
            bool bIsYCross = false;
            if ((rect.LowerLeftPoint.X - this.LowerLeftPoint.X) * (rect.UpperRightPoint.X - this.LowerLeftPoint.X) < 0)
                bIsXCross = true;
            else if ((rect.LowerLeftPoint.X - this.UpperRightPoint.X) * (rect.UpperRightPoint.X - this.UpperRightPoint.X) < 0)
                bIsXCross = true;
            // Subtracting the height from the top, or adding it to the bottom, gives the other
            // corner. So this checks that the Y spans overlap strictly.
            if (bIsXCross == true && (rect.UpperRightPoint.Y - rect.Height) < this.UpperRightPoint.Y && (rect.LowerLeftPoint.Y + rect.Height) > this.LowerLeftPoint.Y)
                return true;

            // The same straddle test is repeated on the horizontal edges. This catches a rectangle
            // whose X span lies within this one but which crosses a top or bottom edge.
            if ((rect.LowerLeftPoint.Y - this.LowerLeftPoint.Y) * (rect.UpperRightPoint.Y - this.LowerLeftPoint.Y) < 0)
                bIsYCross = true;
            else if ((rect.LowerLeftPoint.Y - this.UpperRightPoint.Y) * (rect.UpperRightPoint.Y - this.UpperRightPoint.Y) < 0)
                bIsYCross = true;
            if (bIsYCross == true && (rect.UpperRightPoint.X - rect.Width) < this.UpperRightPoint.X && (rect.LowerLeftPoint.X + rect.Width) > this.LowerLeftPoint.X)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Determines Whether The Rectangle Cross The Another Rectangle.
        /// </summary>
        /// <param name="lowerLeftPoint">The Lower Left Coord Point.</param>
        /// <param name="upperRightPoint">The Upper Right Coord Point.</param>
        /// <returns>True If The Rectangle Intersects The Another One; Otherwise, False.</returns>
        public bool CrossesRectangle(LorderiaPoint lowerLeftPoint, LorderiaPoint upperRightPoint)
        {
            bool bIsXCross = false;
            bool bIsYCross = false;
            if ((lowerLeftPoint.X - this.LowerLeftPoint.X) * (upperRightPoint.X - this.LowerLeftPoint.X) < 0f)
                bIsXCross = true;
            else if ((lowerLeftPoint.X - this.UpperRightPoint.X) * (upperRightPoint.X - this.UpperRightPoint.X) < 0f)
                bIsXCross = true;
            // The Y expressions reduce to lowerLeftPoint.Y < this top and upperRightPoint.Y > this
            // bottom, which is a strict overlap of the Y spans.
            if (bIsXCross == true && (upperRightPoint.Y - (upperRightPoint.Y - lowerLeftPoint.Y)) < this.UpperRightPoint.Y && (lowerLeftPoint.Y + (upperRightPoint.Y - lowerLeftPoint.Y)) > this.LowerLeftPoint.Y)
                return true;

            if ((lowerLeftPoint.Y - this.LowerLeftPoint.Y) * (upperRightPoint.Y - this.LowerLeftPoint.Y) < 0f)
                bIsYCross = true;
            else if ((lowerLeftPoint.Y - this.UpperRightPoint.Y) * (upperRightPoint.Y - this.UpperRightPoint.Y) < 0f)
                bIsYCross = true;
            if (bIsYCross == true && (upperRightPoint.X - (upperRightPoint.X - lowerLeftPoint.X)) < this.UpperRightPoint.X && (lowerLeftPoint.X + (upperRightPoint.X - lowerLeftPoint.X)) > this.LowerLeftPoint.X)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Determines Whether The Rectangle Cross The Another Rectangle.
        /// </summary>
        /// <param name="minX">The Minimum X-Value.</param>
        /// <param name="minY">The Minimum Y-Value.</param>
        /// <param name="maxX">The Maximum X-Value.</param>
        /// <param name="maxY">The Maximum Y-Value.</param>
        /// <returns>True If The Rectangle Intersects The Another One; Otherwise, False.</returns>
        public bool CrossesRectangle(float minX, float minY, float maxX, float maxY)
        {
            bool bIsXCross = false;
            bool bIsYCross = false;
            if ((minX - this.LowerLeftPoint.X) * (maxX - this.LowerLeftPoint.X) < 0f)
                bIsXCross = true;
            else if ((minX - this.UpperRightPoint.X) * (maxX - this.UpperRightPoint.X) < 0f)
                bIsXCross = true;
            if (bIsXCross == true && (maxY - (maxY - minY)) < this.UpperRightPoint.Y && (minY + (maxY - minY)) > this.LowerLeftPoint.Y)
                return true;

            if ((minY - this.LowerLeftPoint.Y) * (maxY - this.LowerLeftPoint.Y) < 0f)
                bIsYCross = true;
            else if ((minY - this.UpperRightPoint.Y) * (maxY - this.UpperRightPoint.Y) < 0f)
                bIsYCross = true;
            if (bIsYCross == true && (maxX - (maxX - minX)) < this.UpperRightPoint.X && (minX + (maxX - minX)) > this.LowerLeftPoint.X)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gets The Center Of The Rectangle.
        /// </summary>
        public LorderiaPoint Center
        => Lorderia.Framework.Util.PointUtil.MidPoint(lowerLeftPt, upperRightPt);

        /// <summary>
        /// Deserializes The Containing Information.
        /// </summary>
        /// <param name="reader">The Reader To Work With.</param>
        /// <param name="deserializeVersion">The Reader's Version.</param>
        public void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            if (reader.ReadBoolean())
            {
                lowerLeftPt = new LorderiaPoint();
                lowerLeftPt.Deserialize(reader);
            }
            if (reader.ReadBoolean())
            {
                upperRightPt = new LorderiaPoint();
                upperRightPt.Deserialize(reader);
            }
        }

        /// <summary>
        /// Determines Whether The Rectangle Is Equal To Another One.
        /// </summary>
        /// <param name="rect">The Rectangle.</param>
        /// <returns>True If The Rectangle Is Equal To Another One; Otherwise, False.</returns>
        public bool Equals(LorderiaRectangle rect)
        => rect.LowerLeftPoint.X == LowerLeftPoint.X
            && rect.LowerLeftPoint.Y == LowerLeftPoint.Y
            && rect.UpperRightPoint.X == UpperRightPoint.X
            && rect.UpperRightPoint.Y == UpperRightPoint.Y;

        /// <summary>
        /// Determines Whether The Rectangle Is Equal To The Given One.
        /// </summary>
        /// <param name="minimumX">The Minimum X-Value.</param>
        /// <param name="minimumY">The Minimum Y-Value.</param>
        /// <param name="maximumX">The Maximum X-Value.</param>
        /// <param name="maximumY">The Maximum Y-Value.</param>
        /// <returns>True If The Rectangle Is Equal To The Given One; Otherwise, False.</returns>
        public bool Equals(float minimumX, float minimumY, float maximumX, float maximumY)
        => lowerLeftPt.X == minimumX
            && lowerLeftPt.Y == minimumY
            && upperRightPt.X == maximumX
            && upperRightPt.Y == maximumY;

        /// <summary>
        /// Determines Whether The Rectangle Intersects Another Rectangle.
        /// </summary>
        /// <param name="rect">The Rectangle.</param>
        /// <returns>True If The Rectangle Intersects The Another One; Otherwise, False.</returns>
        public bool IntersectsRectangle(LorderiaRectangle rect)
        {
            bool flag = false;
            if (rect.lowerLeftPt.X < this.upperRightPt.X
                    && this.lowerLeftPt.X < rect.upperRightPt.X
                    && rect.lowerLeftPt.Y < this.upperRightPt.Y
                    && this.lowerLeftPt.Y < rect.upperRightPt.Y)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Moves The Rectangle By X and Y.
        /// </summary>
        /// <param name="dx">X-Translation.</param>
        /// <param name="dy">Y-Translation.</param>
        public void Move(float dx, float dy)
        {
            lowerLeftPt.Move(dx, dy);
            upperRightPt.Move(dx, dy);
        }

        /// <summary>
        /// Determines Whether The Given Point Lies Within The Rectangle.
        /// </summary>
        /// <param name="point">The Point.</param>
        /// <returns>True If The Point Lies Within The Rectangle; Otherwise, False.</returns>
        public bool PointIsInside(LorderiaPoint point)
        => point.X > lowerLeftPt.X
        && point.X < upperRightPt.X
        && point.Y > lowerLeftPt.Y
        && point.Y < upperRightPt.Y;

        /// <summary>
        /// Determines Whether The Given Point Lies Within The Rectangle.
        /// </summary>
        /// <param name="x">The X-Value Of The Point.</param>
        /// <param name="y">The Y-Value Of The Point.</param>
        /// <returns>True If The Point Lies Within The Rectangle; Otherwise, False.</returns>
        public bool PointIsInside(float x, float y)
        => x > lowerLeftPt.X
        && x < upperRightPt.X
        && y > lowerLeftPt.Y
        && y < upperRightPt.Y;

        /// <summary>
        /// Serializes The Containing Information.
        /// </summary>
        /// <param name="writer">The Writer To Work With.</param>
        /// <param name="serializeVersion">The Writer's Version.</param>
        public void Serialize(BinaryWriter writer, float serializeVersion)
        {
            if (lowerLeftPt != null)
            {
                writer.Write(true);
                lowerLeftPt.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
            if (upperRightPt != null)
            {
                writer.Write(true);
                upperRightPt.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
        }

        /// <summary>
        /// Converts This LorderiaRectangle Object To A RectangleF Structure.
        /// </summary>
        /// <returns>The RectangleF Structure.</returns>
        public RectangleF ToRectangleF()
        => new RectangleF((float)LowerLeftPoint.X, (float)UpperRightPoint.Y, (float)Width, (float)Height);

        /// <summary>
        /// Gets String Value.
        /// </summary>
        /// <returns>Returns the string value</returns>
        public override string ToString()
        => lowerLeftPt.ToString() + "test" + upperRightPt.ToString();

        /// <summary>
        /// Determines The Union Of Two Rectangles And Eventually The Geometric Intersection Of It. If The Two Rectangles Don't Intersect Each Other Then The Result Object Is Unchanged.
        /// </summary>
        /// <param name="rect">The Rectangle.</param>
        /// <returns>The New Rectangle.</returns>
        public LorderiaRectangle Union(LorderiaRectangle rect)
        => this.Union(rect.LowerLeftPoint, rect.UpperRightPoint);

        /// <summary>
        /// Determines The Union Of Two Rectangles And Eventually The Geometric Intersection Of It. If The Two Rectangles Don't Intersect Each Other Then The Result Object Is Unchanged.
        /// </summary>
        /// <param name="lowerLeftCorner">The Lower Left Corner.</param>
        /// <param name="upperRightCorner">The Upper Right Corner.</param>
        /// <returns>The New Rectangle.</returns>
        public LorderiaRectangle Union(LorderiaPoint lowerLeftCorner, LorderiaPoint upperRightCorner)
        => this.Union(lowerLeftCorner.X, lowerLeftCorner.Y, upperRightCorner.X, upperRightCorner.Y);

        /// <summary>
        /// Determines The Union Of Two Rectangles And Eventually The Geometric Intersection Of It. If The Two Rectangles Don't Intersect Each Other Then The Result Object Is Unchanged.
        /// </summary>
        /// <param name="minX">The Minimum X-Value.</param>
        /// <param name="minY">The Minimum Y-Value.</param>
        /// <param name="maxX">The Maximum X-Value.</param>
        /// <param name="maxY">The Maximum Y-Value.</param>
        /// <returns>The New Rectangle.</returns>
        public LorderiaRectangle Union(float minX, float minY, float maxX, float maxY)
        {
            LorderiaRectangle rect = new LorderiaRectangle();
            rect.LowerLeftPoint.X = Math.Min((float)this.LowerLeftPoint.X, (float)minX);
            rect.LowerLeftPoint.Y = Math.Min((float)LowerLeftPoint.Y, (float)minY);
            rect.UpperRightPoint.X = Math.Max((float)UpperRightPoint.X, (float)maxX);
            rect.UpperRightPoint.Y = Math.Max((float)UpperRightPoint.Y, (float)maxY);
            return rect;
        }

        #endregion Functions
        #region Properties
        /// <summary>
        /// Gets The Height Of The Rectangle.
        /// </summary>
        public float Height
        => UpperRightPoint.Y - LowerLeftPoint.Y;

        /// <summary>
        /// Gets Or Sets The Lower Left Point Of The Rectangle.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LorderiaPoint LowerLeftPoint
        {
            // The setters store the given instance without copying, so later changes to that point
            // move this rectangle.
            get => lowerLeftPt;
            set => lowerLeftPt = value;
        }

        /// <summary>
        /// Gets Or Sets The Upper Right Point Of The Rectangle.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LorderiaPoint UpperRightPoint
        {
            get => upperRightPt;
            set => upperRightPt = value;
        }

        /// <summary>
        /// Gets The Width Of The Rectangle.
        /// </summary>
        public float Width
        => UpperRightPoint.X - LowerLeftPoint.X;
        #endregion Properties

    }
    /// <summary>
    /// Summary description for RectangleConverter.
    /// </summary>
    public class LorderiaRectangleConverter : TypeConverter
    {
        public LorderiaRectangleConverter()
            : base()
        {
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            LorderiaRectangle r = new LorderiaRectangle();
            // A null input is replaced with a default text before parsing.
            if (value == null)
            {
                value = CCulture.GetString(-1706776670);
            }
            string strItems = (string)value;
            // Each item is parsed as a float in the current culture, as ConvertTo writes it. Fewer
            // than six items throws.
            string[] items = strItems.Split(new char[] { ',' });
            r.LowerLeftPoint.X = Convert.ToSingle(items[0], CultureInfo.CurrentCulture);
            r.LowerLeftPoint.Y = Convert.ToSingle(items[1], CultureInfo.CurrentCulture);
            r.LowerLeftPoint.Z = Convert.ToSingle(items[2], CultureInfo.CurrentCulture);
            r.UpperRightPoint.X = Convert.ToSingle(items[3], CultureInfo.CurrentCulture);
            r.UpperRightPoint.Y = Convert.ToSingle(items[4], CultureInfo.CurrentCulture);
            r.UpperRightPoint.Z = Convert.ToSingle(items[5], CultureInfo.CurrentCulture);
            return r;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A value that is not a rectangle is written as an empty rectangle with all-zero
            // corners.
            LorderiaRectangle r = value as LorderiaRectangle;
            if (r == null)
            {
                r = new LorderiaRectangle();
            }
            string[] items = new string[6] { 
                r.LowerLeftPoint.X.ToString(CultureInfo.CurrentCulture),
						                r.LowerLeftPoint.Y.ToString(CultureInfo.CurrentCulture),
						                r.LowerLeftPoint.Z.ToString(CultureInfo.CurrentCulture),
						                r.UpperRightPoint.X.ToString(CultureInfo.CurrentCulture),
						                r.UpperRightPoint.Y.ToString(CultureInfo.CurrentCulture),
						                r.UpperRightPoint.Z.ToString(CultureInfo.CurrentCulture) };
            return String.Join(CCulture.GetString(-1706776630), items);
        }
    }
}
