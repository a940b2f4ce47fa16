using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Lorderia.Framework.Shapes;
using System.Xml.Serialization;
using Lorderia.Framework.Algorithm;
namespace Lorderia.Framework.Native
{
    #region TextMetric
    /// <summary>
    /// Field order and types follow the sequential layout, so reordering or retyping a field
    /// changes the marshalled layout of this struct.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct TextMetric
    {
        private int height;
        private int ascent;
        private int descent;
        private int internalLeading;
        private int externalLeading;
        private int aveCharWidth;
        private int maxCharWidth;
        private int weight;
        private int overhang;
        private int digitizedAspectX;
        private int digitizedAspectY;
        /// <summary>
        /// With CharSet.Unicode these char fields are two bytes each.
        /// </summary>
        private char firstChar;
        private char lastChar;
        private char defaultChar;
        private char breakChar;
        private byte italic;
        private byte underlined;
        private byte struckOut;
        private byte pitchAndFamily;
        private byte charSet;
        /// <summary>
        /// Gets or sets the font height.
        /// </summary>
        /// <value>The font height.</value>
        public int TMHeight
        {
            get { return height; }
            set { height = value; }
        }
        /// <summary>
        /// Gets or sets the font ascent.
        /// </summary>
        /// <value>The font ascent.</value>
        public int TMAscent
        {
            get { return ascent; }
            set { ascent = value; }
        }
        /// <summary>
        /// Gets or sets the font descent.
        /// </summary>
        /// <value>The font descent.</value>
        public int TMDescent
        {
            get { return descent; }
            set { descent = value; }
        }
        /// <summary>
        /// Gets or sets the internal leading.
        /// </summary>
        /// <value>The internal leading.</value>
        public int TMInternalLeading
        {
            get { return internalLeading; }
            set { internalLeading = value; }
        }
        /// <summary>
        /// Gets or sets the external leading of the font.
        /// </summary>
        /// <value>The external leading of the font.</value>
        public int TMExternalLeading
        {
            get { return externalLeading; }
            set { externalLeading = value; }
        }
        /// <summary>
        /// Gets or sets the average width of the char in font.
        /// </summary>
        /// <value>The average width of the char in font.</value>
        public int TMAveCharWidth
        {
            get { return aveCharWidth; }
            set { aveCharWidth = value; }
        }
        /// <summary>
        /// Gets or sets the max char width in font.
        /// </summary>
        /// <value>The max char width in font.</value>
        public int TMMaxCharWidth
        {
            get { return maxCharWidth; }
            set { maxCharWidth = value; }
        }
        /// <summary>
        /// Gets or sets the weight of the font.
        /// </summary>
        /// <value>The weight of the font.</value>
        public int TMWeight
        {
            get { return weight; }
            set { weight = value; }
        }
        /// <summary>
        /// Gets or sets the overhang of the font.
        /// </summary>
        /// <value>The overhang of the font.</value>
        public int TMOverhang
        {
            get { return overhang; }
            set { overhang = value; }
        }
        /// <summary>
        /// Gets or sets the digitized aspect for X.
        /// </summary>
        /// <value>The digitized aspect for X.</value>
        public int TMDigitizedAspectX
        {
            get { return digitizedAspectX; }
            set { digitizedAspectX = value; }
        }
        /// <summary>
        /// Gets or sets the digitized aspect for Y.
        /// </summary>
        /// <value>The digitized aspect for Y.</value>
        public int TMDigitizedAspectY
        {
            get { return digitizedAspectY; }
            set { digitizedAspectY = value; }
        }
        /// <summary>
        /// Gets or sets the first char in the font.
        /// </summary>
        /// <value>The first char in font.</value>
        public char TMFirstChar
        {
            get { return firstChar; }
            set { firstChar = value; }
        }
        /// <summary>
        /// Gets or sets the last char in the font.
        /// </summary>
        /// <value>The last char in font.</value>
        public char TMLastChar
        {
            get { return lastChar; }
            set { lastChar = value; }
        }
        /// <summary>
        /// Gets or sets the default char of the font.
        /// </summary>
        /// <value>The default char of the font.</value>
        public char TMDefaultChar
        {
            get { return defaultChar; }
            set { defaultChar = value; }
        }
        /// <summary>
        /// Gets or sets the break char of the font.
        /// </summary>
        /// <value>The break char of the font.</value>
        public char TMBreakChar
        {
            get { return breakChar; }
            set { breakChar = value; }
        }
        /// <summary>
        /// Gets or sets the italic of the font.
        /// </summary>
        /// <value>The italic of the font.</value>
        public byte TMItalic
        {
            get { return italic; }
            set { italic = value; }
        }
        /// <summary>
        /// Gets or sets the underlined of the font.
        /// </summary>
        /// <value>The underlined of the font.</value>
        public byte TMUnderlined
        {
            get { return underlined; }
            set { underlined = value; }
        }
        /// <summary>
        /// Gets or sets structed out of the font.
        /// </summary>
        /// <value>The struct out of the font.</value>
        public byte TMStruckOut
        {
            get { return struckOut; }
            set { struckOut = value; }
        }
        /// <summary>
        /// Gets or sets the pitch and family of the font.
        /// </summary>
        /// <value>The pitch and family of the font.</value>
        public byte TMPitchAndFamily
        {
            get { return pitchAndFamily; }
            set { pitchAndFamily = value; }
        }
        /// <summary>
        /// Gets or sets the char set of the font.
        /// </summary>
        /// <value>The char set of the font.</value>
        public byte TMCharSet
        {
            get { return charSet; }
            set { charSet = value; }
        }
        /// <summary>
        /// Checks wether object instance has same value with given textmetric.
        /// if results are same, else otherwise.
        /// </summary>
        /// <param name="textMetric">Instance of textmetric</param>
        /// <returns>Returns results</returns>
        public bool Equals(TextMetric textMetric)
        {
            // The comparison covers all twenty fields, so two records are equal only when every
            // metric matches.
            return (
            (textMetric.TMHeight == TMHeight) &&
            (textMetric.ascent == ascent) &&
            (textMetric.TMDescent == TMDescent) &&
            (textMetric.TMInternalLeading == TMInternalLeading) &&
            (textMetric.TMExternalLeading == TMExternalLeading) &&
            (textMetric.TMAveCharWidth == TMAveCharWidth) &&
            (textMetric.TMMaxCharWidth == TMMaxCharWidth) &&
            (textMetric.TMWeight == TMWeight) &&
            (textMetric.TMOverhang == TMOverhang) &&
            (textMetric.TMDigitizedAspectX == TMDigitizedAspectX) &&
            (textMetric.TMDigitizedAspectY == TMDigitizedAspectY) &&
            (textMetric.TMFirstChar == firstChar) &&
            (textMetric.TMLastChar == TMLastChar) &&
            (textMetric.TMDefaultChar == TMDefaultChar) &&
            (textMetric.TMBreakChar == TMBreakChar) &&
            (textMetric.TMItalic == TMItalic) &&
            (textMetric.TMUnderlined == TMUnderlined) &&
            (textMetric.TMStruckOut == TMStruckOut) &&
            (textMetric.TMPitchAndFamily == TMPitchAndFamily) &&
            (textMetric.TMCharSet == TMCharSet)
            );
        }
        /// <summary>
        /// Checks wether object instance has same value with given object
        /// if results are same else others
        /// </summary>
        /// <param name="obj">Given object</param>
        /// <returns>returns the result</returns>
        public override bool Equals(object obj)
        {
            // A boxed TextMetric is unboxed and compared field by field. Null or any other type
            // gives false.
            if (!(obj is TextMetric))
                return false;
            return Equals((TextMetric)obj);
        }
        /// <summary>
        /// Computes the hash code for the object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only four fields feed the hash, so records that differ in other fields can share a
            // hash code. If any of the four is zero, the product is zero. Int multiplication is
            // unchecked here, so large values wrap instead of throwing.
            return descent * ascent * weight * height;
        }
        /// <summary>
        /// Equality operator to compare with the texmetric
        /// </summary>
        /// <param name="value1">Text metric that should contain value</param>
        /// <param name="value2">Text metric that should contain value</param>
        /// <returns>Returns equality value</returns>
        public static bool operator ==(TextMetric value1, TextMetric value2)
        {
            // Both operators compare by value through Equals(TextMetric), so == and != always give
            // opposite results.
            return value1.Equals(value2);
        }
        /// <summary>
        /// NotEquality operator to compare with the texmetric
        /// </summary>
        /// <param name="value1">Text metric that should contain value</param>
        /// <param name="value2">Text metric that should contain value</param>
        /// <returns>Returns the not equality value</returns>
        public static bool operator !=(TextMetric value1, TextMetric value2)
        {
            return !value1.Equals(value2);
        }

    }

    #endregion
}
namespace Lorderia.Framework
{
    #region Unit

    #region Unit Struct

    /// <summary>
    /// Instances of the <b>Unit</b> class specify a measurement unit.
    /// </summary>
    [Serializable()]
    public struct Unit : Serialize.IBinarySerializable
    {
        /// <summary>
        /// unitType, customUnitsPerInch and unitName are kept in step by the UnitType setter and
        /// the one-argument constructor. The three-argument constructor and the other setters can
        /// set them independently.
        /// </summary>
        UnitType unitType;
        string unitName;
        float customUnitsPerInch;

        /// <summary>
        /// Gets or sets the measurement unit, specified as a constant from the <see cref="UnitType" />
        /// enumeration.
        /// </summary>
        public UnitType UnitType
        {
            get
            {
                return unitType;
            }
            set
            {
                // Setting the same type again does nothing, so a custom ratio or name set earlier
                // is kept and not reset.
                if (unitType != value)
                {
                    unitType = value;

                    switch (unitType)
                    {
                        case UnitType.Custom:
                            // Custom resets the ratio to 1 and clears the name. Callers set the
                            // real ratio and name afterwards.
                            customUnitsPerInch = 1;
                            unitName = String.Empty;
                            break;
                        #region Milimeter
                        case UnitType.Millimeters:
                            // The ratio is in units per inch, so millimetres give 25.4 and
                            // centimetres give 2.54.
                            customUnitsPerInch = 25.4f;
                            // Through this setter the name comes from CCulture, while the
                            // one-argument constructor assigns fixed English names. The two paths
                            // can therefore produce different names for the same type.
                            unitName = CCulture.GetString(-1706770693);
                            break;
                        #endregion

                        #region Centimeter
                        case UnitType.Centimeters:
                            customUnitsPerInch = 2.54f;
                            unitName = CCulture.GetString(-1706770931);
                            break;
                        #endregion

                        #region
                        // Any other value, including inch, falls back to a ratio of 1.
                        default:
                            customUnitsPerInch = 1.0f;
                            unitName = CCulture.GetString(-1706770913);
                            break;
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Gets the measurement unit name.
        /// </summary>
        public string UnitName
        {
            get
            {
                return unitName;
            }
            set
            {
                unitName = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of custom units per inch.
        /// </summary>
        public float CustomUnitsPerInch
        {
            get
            {
                return customUnitsPerInch;
            }
            set
            {
                customUnitsPerInch = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of this class using the specified measurement unit.
        /// </summary>
        public Unit(UnitType unitType)
        {
            this.unitType = unitType;

            // This mirrors the ratios in the UnitType setter. Change both places together.
            switch (unitType)
            {
                case UnitType.Custom:
                    customUnitsPerInch = 1;
                    unitName = String.Empty;
                    break;
                case UnitType.Millimeters:
                    customUnitsPerInch = 25.4f;
                    unitName = "Millimeters";
                    break;
                case UnitType.Centimeters:
                    customUnitsPerInch = 2.54f;
                    unitName = "Centimeters";
                    break;
                default:
                    customUnitsPerInch = 1.0f;
                    unitName = "Inch";
                    break;
            }
        }
        /// <summary>
        /// Initializes a new instance of this class using the specified measurement unit
        /// and the number of custom units per inch.
        /// </summary>
        /// <param name="unitType">Type of the unit.</param>
        /// <param name="customUnitsPerInch">The custom units per inch.</param>
        public Unit(UnitType unitType, float customUnitsPerInch, string unitName)
        {
            // No check is made that the ratio fits the type, and no check is made for a zero or
            // negative ratio.
            this.unitType = unitType;
            this.customUnitsPerInch = customUnitsPerInch;
            this.unitName = unitName;
        }
        private void Deserialize500(BinaryReader t_Binaryreader, float t_fVal)
        {
            // The format up to 10.02 is an int type, a float ratio, and a length-prefixed string
            // from BinaryReader.ReadString. Field order must match Serial500.
            if (t_fVal <= 10.02f)
            {
                unitType = (UnitType)t_Binaryreader.ReadInt32();
                customUnitsPerInch = t_Binaryreader.ReadSingle();
                unitName = t_Binaryreader.ReadString();
            }

        }
        /// <summary>
        /// Serializes the unit to the given binary writer.
        /// </summary>
        /// <param name="t_binaryWriter">BinaryWriter instance.</param>
        /// <param name="t_fval1">Float Value</param>
        private void Serial500(BinaryWriter t_binaryWriter, float t_fval1)
        {
            // Write order here must match the read order in Deserialize500, because the stream
            // holds no field markers.
            if (t_fval1 <= 10.02f)
            {
                t_binaryWriter.Write((int)unitType);
                t_binaryWriter.Write(customUnitsPerInch);
                // BinaryWriter.Write(string) throws on null, so unitName must be non-null before
                // saving in this format.
                t_binaryWriter.Write(unitName);
            }
        }
        /// <summary>
        /// Finds the scale factor for the unit given.
        /// </summary>
        /// <param name="unitToFindScaleFactor">The unit to find scale factor.</param>
        /// <returns></returns>
        public static float FindUnitScaleFactor(Unit unitToFindScaleFactor)
        {
            // The scale factor is the units-per-inch ratio itself. For example, 3 inches in
            // millimetres is 3 × 25.4 = 76.2.
            return unitToFindScaleFactor.CustomUnitsPerInch;
        }

        #region IBinarySerializable Members
        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <param name="writer">The stream writer.</param>
        /// <param name="serializeVersion">Version</param>
        public void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // A version above 10.02 and below 10.03, for example 10.025, matches neither branch.
            // In that case nothing is written.
            if (serializeVersion <= LorderiaVersion.Version1002)
            { Serial500(writer, serializeVersion); }
            else if (serializeVersion >= LorderiaVersion.Version1003)
            {
                writer.Write((int)unitType);
                writer.Write(customUnitsPerInch);
                // From 10.03 on, the name goes through SerializeHelper rather than a
                // length-prefixed string. The writer and reader must use the same version.
                Lorderia.Framework.Serialize.SerializeHelper.SerializeStringAsBytes(writer, unitName);
            }
        }

        /// <summary>
        /// Deserializes the specified reader.
        /// </summary>
        /// <param name="reader">The stream reader.</param>
        /// <param name="deserializeVersion">Version</param>
        public void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            // This uses the same version split as Serialize. A version strictly between 10.02 and
            // 10.03 reads nothing and leaves the fields unchanged.
            if (deserializeVersion <= LorderiaVersion.Version1002)
            { Deserialize500(reader, deserializeVersion); }
            else if (deserializeVersion >= LorderiaVersion.Version1003)
            {
                // The int is cast to UnitType without a range check, so unknown values are kept as
                // they are. The ratio and name are read as stored rather than derived from the
                // type.
                unitType = (UnitType)reader.ReadInt32();
                customUnitsPerInch = reader.ReadSingle();
                unitName = Lorderia.Framework.Serialize.SerializeHelper.DeserializeStringAsBytes(reader);
            }


        }

        #endregion
    }
}
#endregion
#endregion
namespace Lorderia.Framework.Algorithm
{
    /// <summary>
    /// Provides base implementation to determine what type of change was found in a collection.
    /// </summary>
    public class SequenceChangeDetail
    {
        SequenceChangeType m_SequenceChangeType;
        #region Properties
        /// <summary>
        /// Gets or sets the type of the change.
        /// </summary>
        public SequenceChangeType ChangeType
        {
            get { return m_SequenceChangeType; }
            set { m_SequenceChangeType = value; }
        }
        #endregion Propertise
        public SequenceChangeDetail() { }
    }
    /// <summary>
    /// Provides implementation to check layer index change
    /// </summary>
    public class LayerIndexChangeDetail : SequenceChangeDetail
    {
        /// <summary>
        /// The indexes are stored as given, with no range or ordering check.
        /// </summary>
        int m_layerBeforeIndex;
        int m_layerAfterIndex;
        #region Properties
        /// <summary>
        /// Gets or sets the layer index before the change.
        /// </summary>
        public int LayerBeforeIndex
        {
            get { return m_layerBeforeIndex; }
            set { m_layerBeforeIndex = value; }
        }
        /// <summary>
        /// Gets or sets the layer index after the change.
        /// </summary>
        public int LayerAfterIndex
        {
            get { return m_layerAfterIndex; }
            set { m_layerAfterIndex = value; }
        }
        #endregion Properties
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="layerBeforeIndex">IndexBefore</param>
        /// <param name="layerAfterIndex">indexAfter</param>
        public LayerIndexChangeDetail(int layerBeforeIndex, int layerAfterIndex)
        {
            // The change type is fixed by this constructor. Only the base class setter can change
            // it later.
            this.ChangeType = SequenceChangeType.LayerIndexChange;
            this.m_layerBeforeIndex = layerBeforeIndex;
            this.m_layerAfterIndex = layerAfterIndex;
        }
    }

}
namespace Lorderia.Framework.Algorithms
{
    using Lorderia.Framework.Shapes;

    public sealed class AreaCalculator
    {
        /// <summary>
        /// AreaCalculator methods. Methods are sealed and can be used with no instance.
        /// </summary>
        private AreaCalculator()
        {
        }

        /// <summary>
        /// This is the shoelace formula over the vertices, wrapping from the last vertex back to
        /// the first. For the square (0,0),(2,0),(2,2),(0,2), the terms are 0, 4, 4 and 0, so the
        /// sum is 8 and the area is 4.
        /// </summary>
        private static float AreaFunc1(LorderiaPolyline tempLorderiaPolyLine)
        {
            // Open polylines, and those with fewer than three vertices, return -1 as a "no area"
            // marker rather than 0.
            if (tempLorderiaPolyLine.Closed && tempLorderiaPolyLine.Vertices.Count > 2)
            {
                float area = 0.0f;
                int index = 0;
                for (; index < tempLorderiaPolyLine.Vertices.Count - 1; ++index)
                {
                    area += tempLorderiaPolyLine.Vertices[index].X * tempLorderiaPolyLine.Vertices[index + 1].Y;
                    area -= tempLorderiaPolyLine.Vertices[index].Y * tempLorderiaPolyLine.Vertices[index + 1].X;
                }
                // After the loop, index is the last vertex, and this closing term pairs it with
                // vertex 0.
                area += tempLorderiaPolyLine.Vertices[index].X * tempLorderiaPolyLine.Vertices[0].Y;
                area -= tempLorderiaPolyLine.Vertices[index].Y * tempLorderiaPolyLine.Vertices[0].X;
                float halfArea = area / 2f;
                // Taking the absolute value makes the result independent of the winding direction.
                // Clockwise vertices give a negative sum before this line.
                return Math.Abs(halfArea);
            }
            return -1.0f;
        }
        private static float AreaFunc2(LorderiaLogo tempLorderiaLogo)
        {
            // A logo's area is taken as its width times its height, with no closed check.
            return tempLorderiaLogo.Width * tempLorderiaLogo.Height;
        }
        /// <summary>
        /// Finds the area of a given LorderiaShape.
        /// </summary>
        /// <param name="shape">LorderiaShape for which area has to find.</param>
        /// <returns>Area of the shape.Returns -1 when shape is not closed or when shape type is not knows as closed.</returns>
        public static float AreaOfShape(LorderiaShape shape)
        {
            // Only polylines and logos have an area. Every other shape type returns -1, and a null
            // shape throws here.
            LorderiaShapeType shapeType = shape.ShapeType;
            if (shapeType == LorderiaShapeType.Polyline)
            {
                return AreaFunc1((LorderiaPolyline)shape);
            }
            else if (shapeType == LorderiaShapeType.Logo)
            {
                return AreaFunc2((LorderiaLogo)shape);
            }
            else
                return -1.0f;
        }



    }



}
namespace Lorderia.Framework.Util
{
    #region RectangleUtil
    using Lorderia.Framework.Shapes;
    using System;

    #region RectangleUtil Class
    /// <summary>
    /// RectangleUtil class has methods to find the rectangle oriented info.
    /// </summary>
    public sealed class RectangleUtil
    {
        /// <summary>
        /// The constructor has been made private because this class contains methods
        /// which have to be used without any instances.
        /// </summary>
        private RectangleUtil()
        {
        }
        /// <summary>
        /// This computes a region code. Bit 1 means left, 2 right, 4 above and 8 below, so a point
        /// left of and above the box gives 5. 0 means inside or on the edge.
        /// </summary>
        private static byte Getbyte(LorderiaRectangle t_lorderiaRect, LorderiaPoint t_lorderiaPoint)
        {
            byte binaryValue = 0;
            // Left and right are exclusive, as are above and below, so at most one bit from each
            // pair is set.
            if (t_lorderiaRect.LowerLeftPoint.X > t_lorderiaPoint.X)
                binaryValue = 0x1;
            else if (t_lorderiaRect.UpperRightPoint.X < t_lorderiaPoint.X)
                binaryValue = 0x2;
            if (t_lorderiaRect.UpperRightPoint.Y < t_lorderiaPoint.Y)
                binaryValue += 0x4;
            else if (t_lorderiaRect.LowerLeftPoint.Y > t_lorderiaPoint.Y)
                binaryValue += 0x8;
            return binaryValue;
        }
        private static byte Getbyte(LorderiaRectangle t_lorderiaRect2, float t_fval, float t_fval2)
        {
            byte binaryValue = 0;
            if (t_lorderiaRect2.LowerLeftPoint.X > t_fval)
                binaryValue = 0x1;
            else if (t_lorderiaRect2.UpperRightPoint.X < t_fval)
                binaryValue = 0x2;
            if (t_lorderiaRect2.UpperRightPoint.Y < t_fval2)
                binaryValue += 0x4;
            else if (t_lorderiaRect2.LowerLeftPoint.Y > t_fval2)
                binaryValue += 0x8;
            return binaryValue;
        }
        /// <summary>
        /// Determines if the given <see cref="LorderiaLine"/> intersects wit the given
        /// Rectangle.
        /// </summary>
        /// <param name="line">Target <see cref="LorderiaLine"/>.</param>
        /// <param name="rectangle">The <see cref="LorderiaRectangle"/> to be checked
        /// for intersection with the target line.</param>
        /// <returns>True if the target line intersects the Rectangle. False otherwise.</returns>
        public static bool CrossesRectangle(LorderiaLine line, LorderiaRectangle rectangle)
        {
            return CrossesRectangle(line.StartPoint.X, line.StartPoint.Y, line.EndPoint.X, line.EndPoint.Y, rectangle);
        }

        /// <summary>
        /// Determines if the line, defined by the two points given intersects
        /// with the given <see cref="LorderiaRectangle"/>.
        /// </summary>
        /// <param name="x1">The X coordinate of the first point.</param>
        /// <param name="y1">The Y coordinate of the first point.</param>
        /// <param name="x2">The X coordinate of the second point.</param>
        /// <param name="y2">The Y coordinate of the second point.</param>
        /// <param name="rectangle">The <see cref="LorderiaRectangle"/> to be checked
        /// for intersection with the target line.</param>
        /// <returns>True if the target line intersects the Rectangle. False otherwise.</returns>
        public static bool CrossesRectangle(float x1, float y1, float x2, float y2, LorderiaRectangle rectangle)
        {
            // This is outcode clipping. It returns true when part of the segment passes through
            // the rectangle, and false when both endpoints are inside.
            float newX = 0;
            float newY = 0;
            byte code1 = Getbyte(rectangle, x1, y1);
            byte code2 = Getbyte(rectangle, x2, y2);
            // A segment lying fully inside returns false, so this method only reports segments
            // that reach outside.
            if (code1 == 0x0 && code2 == 0x0)
                return false;
            while (code1 != 0x0 || code2 != 0x0)
            {
                // A shared bit means both ends lie beyond the same edge, so the segment cannot
                // reach the box.
                if ((code1 & code2) != 0x0)
                {
                    return false;
                }
                // The loop clips whichever end is still outside, preferring the first end.
                byte outCode = (code1 > 0x0) ? code1 : code2;
                if ((outCode & 0x1) == 0x1)
                {
                    newX = rectangle.LowerLeftPoint.X;
                    // Here bit 1 is set in one code and not in the other, because a shared bit
                    // would already have returned. The ends therefore lie on different sides of
                    // the left edge, x2 differs from x1, and the division is defined. The same
                    // holds for the other three edges.
                    newY = (float)(y1 + (newX - x1) * (y2 - y1) / (x2 - x1));
                }
                else if ((outCode & 0x2) == 0x2)
                {
                    newX = rectangle.UpperRightPoint.X;
                    newY = (float)(y1 + (newX - x1) * (y2 - y1) / (x2 - x1));
                }
                else if ((outCode & 0x4) == 0x4)
                {
                    newY = rectangle.UpperRightPoint.Y;
                    newX = (float)(x1 + (newY - y1) * (x2 - x1) / (y2 - y1));
                }
                else if ((outCode & 0x8) == 0x8)
                {
                    newY = rectangle.LowerLeftPoint.Y;
                    newX = (float)(x1 + (newY - y1) * (x2 - x1) / (y2 - y1));
                }
                // The clipped end takes the new point and is recoded. Each pass moves an end onto
                // an edge line, and the loop ends when both codes are 0 (a crossing) or when a
                // shared bit appears (a miss).
                if (outCode == code1)
                {
                    x1 = newX;
                    y1 = newY;
                    code1 = Getbyte(rectangle, newX, newY);
                }
                else
                {
                    x2 = newX;
                    y2 = newY;
                    code2 = Getbyte(rectangle, newX, newY);
                }
            }
            return true;
        }

        /// <summary>
        /// Determines if the given line is completely inside the Rectangle.
        /// </summary>
        /// <param name="line">The <see cref="LorderiaLine"/> which is to checked for
        /// insideness.</param>
        /// <param name="rectangle">The <see cref="LorderiaRectangle"/> to which the line
        /// is to be checked for the full insideness.</param>
        /// <returns>Returns true if the given line is completely inside the rectangle.
        /// False otherwise.</returns>
        public static bool InsideRectangle(LorderiaLine line, LorderiaRectangle rectangle)
        {
            bool startIn = false;
            bool endIn = false;
            // Edges count as inside here, unlike the point tests below, which use strict
            // comparisons.
            if (line.StartPoint.X >= rectangle.LowerLeftPoint.X &&
               line.StartPoint.X <= rectangle.UpperRightPoint.X &&
               line.StartPoint.Y >= rectangle.LowerLeftPoint.Y &&
               line.StartPoint.Y <= rectangle.UpperRightPoint.Y)
            {
                startIn = true;
            }
            if (line.EndPoint.X >= rectangle.LowerLeftPoint.X &&
               line.EndPoint.X <= rectangle.UpperRightPoint.X &&
               line.EndPoint.Y >= rectangle.LowerLeftPoint.Y &&
               line.EndPoint.Y <= rectangle.UpperRightPoint.Y)
            {
                endIn = true;
            }
            return (startIn && endIn);
        }

        /// <summary>
        ///  Determines if the given line is completely inside the Rectangle.
        /// </summary>
        /// <param name="x1">The X coordinate of the first point.</param>
        /// <param name="y1">The Y coordinate of the first point.</param>
        /// <param name="x2">The X coordinate of the secont point.</param>
        /// <param name="y2">The Y coordinate of the second point.</param>
        /// <param name="rectangle">The <see cref="LorderiaRectangle"/> to which the line
        /// is to be checked for the full insideness.</param>
        /// <returns>Returns true if the given line is completely inside the rectangle.
        /// False otherwise.</returns>
        public static bool InsideRectangle(float x1, float y1, float x2, float y2, LorderiaRectangle rectangle)
        {
            bool startIn = false;
            bool endIn = false;
            if (x1 >= rectangle.LowerLeftPoint.X &&
               x1 <= rectangle.UpperRightPoint.X &&
               y1 >= rectangle.LowerLeftPoint.Y &&
               y1 <= rectangle.UpperRightPoint.Y)
            {
                startIn = true;
            }
            if (x2 >= rectangle.LowerLeftPoint.X &&
               x2 <= rectangle.UpperRightPoint.X &&
               y2 >= rectangle.LowerLeftPoint.Y &&
               y2 <= rectangle.UpperRightPoint.Y)
            {
                endIn = true;
            }
            return (startIn && endIn);
        }

        /// <summary>
        /// Determines if the give <see cref="LorderiaPoint"/> lies inside the rectangle.
        /// </summary>
        /// <param name="point">The target <see cref="LorderiaPoint"/> which is to be checked
        /// for insideness to the rectangle.</param>
        /// <param name="rectangle">The rectangle for which the target point is to be checked
        /// for insideness.</param>
        /// <returns>True if the point is inside the rectangle. False otherwise.</returns>
        public static bool InsideRectangle(LorderiaPoint point, LorderiaRectangle rectangle)
        {
            // The comparisons are strict, so a point exactly on an edge is not inside. This
            // differs from the line tests, which include edges.
            return (
                point.X > rectangle.LowerLeftPoint.X &&
                point.X < rectangle.UpperRightPoint.X &&
                point.Y > rectangle.LowerLeftPoint.Y &&
                point.Y < rectangle.UpperRightPoint.Y
                );
        }

        /// <summary>
        /// Determines if the given point is inside the rectangle.
        /// </summary>
        /// <param name="x">The X coordinate of the point.</param>
        /// <param name="y">The Y coordinate of the point.</param>
        /// <param name="rectangle">The rectangle for which the point is to be checked 
        /// for insideness.</param>
        /// <returns>True if the target point is inside the rectangle. False otherwise.</returns>
        public static bool InsideRectangle(float x, float y, LorderiaRectangle rectangle)
        {
            // This is the same strict test as the point overload, with edge points treated as
            // outside.
            return (
                x > rectangle.LowerLeftPoint.X &&
                x < rectangle.UpperRightPoint.X &&
                y > rectangle.LowerLeftPoint.Y &&
                y < rectangle.UpperRightPoint.Y
                );
        }
    }
    #endregion
    #endregion

}
