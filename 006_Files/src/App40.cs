/*
 * Holds state for reading fonts and drawing text and DXF shapes: text style settings, a PostScript
 * operator with string operands, a trace shape with four corners, shared ring-text defaults, and
 * glyph outlines with their metrics. GlyphCollection gathers GlyphContour objects and derives a
 * box spanning the glyph's full advance from them. FontTableReader reads big-endian values from a
 * font byte array through one shared cursor. Its constructor parses the table directory first.
 * Callers then jump to a table with SeekTable and read on from there.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Conversion.Files.Readers.Torridor;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;
using Ixtador.Framework.Hatch;

/// <summary>
/// Text style values with plain getters and setters; size and spacing stay 0 and label stays null
/// until set. The hatch list has no setter, so callers add patterns to the list that
/// GetHatchPatterns returns.
/// </summary>
internal sealed class TextStyleSettings
{
	private TextAlignmentSettings alignment;
	private TextBorderFill borderFill;
	private TextDirection direction;
	private TtfFontStyle fontStyle;
	private float size;
	private float spacing;
	private float scale;
	private string fontFamily;
	private string label;
	private IxtadorPoint origin;
	private List<HatchPattern> hatchPatterns;

	public TextStyleSettings()
	{
		alignment = default(TextAlignmentSettings);
		alignment.InitializeToDefaultValues();
		borderFill = default(TextBorderFill);
		borderFill.InitializeToDefaultValues();
		direction = TextDirection.LeftToRight;
		scale = 1f;
		// Font family starts empty rather than null, so string calls on it do not throw before a
		// setter runs.
		fontFamily = string.Empty;
		origin = new IxtadorPoint();
		scale = 1f;
		hatchPatterns = new List<HatchPattern>();
	}

	public TextAlignmentSettings GetAlignment()
	{
		return alignment;
	}

	public void SetAlignment(TextAlignmentSettings value)
	{
		alignment = value;
	}

	public TextBorderFill GetBorderFill()
	{
		return borderFill;
	}

	public void SetBorderFill(TextBorderFill value)
	{
		borderFill = value;
	}

	public TextDirection GetDirection()
	{
		return direction;
	}

	public void SetDirection(TextDirection value)
	{
		direction = value;
	}

	public TtfFontStyle GetFontStyle()
	{
		return fontStyle;
	}

	public void SetFontStyle(TtfFontStyle value)
	{
		fontStyle = value;
	}

	public float GetSize()
	{
		return size;
	}

	public void SetSize(float value)
	{
		size = value;
	}

	public float GetSpacing()
	{
		return spacing;
	}

	public void SetSpacing(float value)
	{
		spacing = value;
	}

	public string GetFontFamily()
	{
		return fontFamily;
	}

	public void SetFontFamily(string value)
	{
		fontFamily = value;
	}

	public string GetLabel()
	{
		return label;
	}

	public void SetLabel(string value)
	{
		label = value;
	}

	public IxtadorPoint GetOrigin()
	{
		return origin;
	}

	public List<HatchPattern> GetHatchPatterns()
	{
		return hatchPatterns;
	}

	public float GetScale()
	{
		return scale;
	}

	public void SetScale(float value)
	{
		scale = value;
	}
}
/// <summary>
/// A parsed operator: its kind plus a list of operand strings that callers fill through
/// GetOperands.
/// </summary>
internal sealed class PsOperator
{
	private OperatorType kind;
	private IList<string> operands;

	public PsOperator()
	{
		operands = new List<string>();
	}

	public PsOperator(OperatorType operatorType)
	{
		kind = operatorType;
		operands = new List<string>();
	}

	public OperatorType GetKind()
	{
		return kind;
	}

	public IList<string> GetOperands()
	{
		return operands;
	}

	public override string ToString()
	{
		// Joins two embedded text fragments with the kind name and the operand count, formatted
		// with the invariant culture so the digits do not vary by locale.
		string text = EmbeddedStrings.DecodeString(-668372785) + kind.ToString();
		string text2 = EmbeddedStrings.DecodeString(-668372247) + operands.Count.ToString(CultureInfo.InvariantCulture);
		return text + text2;
	}
}
/// <summary>
/// One glyph outline built from parallel coordinate arrays plus on-curve flags and a transform. The
/// arrays and the flag list are kept as passed, not copied.
/// </summary>
internal sealed class GlyphContour
{
	private List<bool> onCurveFlags;
	private int[] indices;
	private int[] endIndices;
	private TransformationMatrix transform;
	private List<IxtadorPoint> points = new List<IxtadorPoint>();

	public GlyphContour(int[] endPoints, int[] xs, int[] ys, List<bool> onCurve, int[] contourIndices, TransformationMatrix trMatr)
	{
		endIndices = endPoints;
		// Pairs xs[i] with ys[i] as float points, so ys must be at least as long as xs or indexing
		// throws.
		for (int i = 0; i < xs.Length; i++)
		{
			points.Add(new IxtadorPoint((float)xs[i], (float)ys[i]));
		}
		onCurveFlags = onCurve;
		indices = contourIndices;
		transform = trMatr;
	}

	public int[] GetEndIndices()
	{
		return endIndices;
	}

	public TransformationMatrix GetTransform()
	{
		return transform;
	}

	public IList<IxtadorPoint> GetPoints()
	{
		return points;
	}

	public IList<bool> GetOnCurveFlags()
	{
		return onCurveFlags;
	}

	public int[] GetIndices()
	{
		return indices;
	}
}

/// <summary>
/// DXF trace entity given by four corner points.
/// </summary>
internal sealed class DxfTraceShape : LorderiaDxfShape
{
	private IxtadorPoint firstPoint;
	private IxtadorPoint secondPoint;
	private IxtadorPoint thirdPoint;
	private IxtadorPoint fourthPoint;

	public DxfTraceShape()
	{
		// The shape type is set here, so every instance reports itself as a Trace.
		SetShapeType(DxfShapeType.Trace);
		// Each corner starts as a new default point, so the getters return a point even if no
		// setter runs.
		firstPoint = new IxtadorPoint();
		secondPoint = new IxtadorPoint();
		thirdPoint = new IxtadorPoint();
		fourthPoint = new IxtadorPoint();
	}

	public IxtadorPoint GetFirstPoint()
	{
		return firstPoint;
	}

	public void SetFirstPoint(IxtadorPoint value)
	{
		firstPoint = value;
	}

	public IxtadorPoint GetSecondPoint()
	{
		return secondPoint;
	}

	public void SetSecondPoint(IxtadorPoint value)
	{
		secondPoint = value;
	}

	public IxtadorPoint GetThirdPoint()
	{
		return thirdPoint;
	}

	public void SetThirdPoint(IxtadorPoint value)
	{
		thirdPoint = value;
	}

	public IxtadorPoint GetFourthPoint()
	{
		return fourthPoint;
	}

	public void SetFourthPoint(IxtadorPoint value)
	{
		fourthPoint = value;
	}
}
/// <summary>
/// A glyph made of contours together with its horizontal metrics and lookup values; the contours
/// are stored by reference.
/// </summary>
[DefaultMember("Item")]
internal sealed class GlyphCollection
{
	private List<GlyphContour> contours;
	private int originX;
	private int advanceWidth;
	private int leftSideBearing;
	private char code;
	private int index;
	private int kerning;
	private int variant;
	private int marker;

	public GlyphCollection()
	{
		contours = new List<GlyphContour>();
	}

	public int GetOriginX()
	{
		return originX;
	}

	public void SetOriginX(int value)
	{
		originX = value;
	}

	public void SetAdvanceWidth(int value)
	{
		advanceWidth = value;
	}

	public int GetLeftSideBearing()
	{
		return leftSideBearing;
	}

	public void SetLeftSideBearing(int value)
	{
		leftSideBearing = value;
	}

	public void SetCode(char value)
	{
		code = value;
	}

	public int GetIndex()
	{
		return index;
	}

	public void SetIndex(int value)
	{
		index = value;
	}

	public int GetKerning()
	{
		return kerning;
	}

	public void SetKerning(int value)
	{
		kerning = value;
	}

	public int GetVariant()
	{
		return variant;
	}

	public void SetVariant(int value)
	{
		variant = value;
	}

	public int GetMarker()
	{
		return marker;
	}

	public void SetMarker(int value)
	{
		marker = value;
	}

	public void AddContour(GlyphContour path)
	{
		contours.Add(path);
	}

	public void AppendContours(GlyphCollection npath)
	{
		// Copies contour references one by one from the other collection, in order, without
		// cloning them.
		for (int i = 0; i < npath.GetContourCount(); i++)
		{
			contours.Add(npath.GetContour(i));
		}
	}

	public GlyphContour GetContour(int i)
	{
		return contours[i];
	}

	public int GetContourCount()
	{
		return contours.Count;
	}

	public IList<GlyphContour> GetContours()
	{
		return contours;
	}

	/// <summary>
	/// Each contour's GetEndIndices is read as minX, minY, maxX, maxY, so it needs at least 4
	/// entries. The box is then widened horizontally to the full advance. For example, x 10..60
	/// with advance 70 and left side bearing 10 gives width 50, right side bearing 10, and x from 0
	/// to 70.
	/// </summary>
	public float[] GetBounds()
	{
		int minX = int.MaxValue;
		int minY = int.MaxValue;
		int maxX = int.MinValue;
		int maxY = int.MinValue;
		for (int i = 0; i < contours.Count; i++)
		{
			int[] array = contours[i].GetEndIndices();
			if (minX > array[0])
			{
				minX = array[0];
			}
			if (minY > array[1])
			{
				minY = array[1];
			}
			if (maxX < array[2])
			{
				maxX = array[2];
			}
			if (maxY < array[3])
			{
				maxY = array[3];
			}
		}
		int width = maxX - minX;
		int rightSideBearing = advanceWidth - GetLeftSideBearing() - width;
		minX -= GetLeftSideBearing();
		maxX += rightSideBearing;
		// Four corners as x,y pairs in the order min-min, max-min, max-max, min-max, so the box
		// comes back as a closed quad.
		float[] bounds = new float[8]
		{
			minX, minY, maxX, minY, maxX, maxY, minX, maxY
		};
		return bounds;
	}
}
/// <summary>
/// Ring-text defaults kept in static fields, so every caller shares one alignment and angle. Before
/// Reset runs they hold the enum default and 0.
/// </summary>
internal struct RingTextDefaults
{
	private static RingTextAlignment alignment;
	private static float angle;

	public static RingTextAlignment GetAlignment()
	{
		return alignment;
	}

	public static void SetAlignment(RingTextAlignment value)
	{
		alignment = value;
	}

	public static float GetAngle()
	{
		return angle;
	}

	public static void SetAngle(float value)
	{
		angle = value;
	}

	public static void Reset()
	{
		// Reset restores left alignment and a full 360-degree angle.
		alignment = RingTextAlignment.Left;
		angle = 360f;
	}
}

/// <summary>
/// Big-endian reader over a font byte array that maps known directory tags to 15 fixed slots;
/// tables not found keep offset and length 0.
/// </summary>
internal sealed class FontTableReader
{
	private byte[] data;
	private int[] tableOffsets = new int[15];
	private int[] tableLengths = new int[15];
	private int position;

	public FontTableReader(byte[] byteArray)
	{
		data = byteArray;
		// Reads the directory before any other call, while the cursor is still 0 at the header;
		// afterwards the cursor sits just past the last directory record.
		ReadTableDirectory();
	}

	public void SetPosition(int value)
	{
		position = value;
	}

	public int GetPosition()
	{
		return position;
	}

	/// <summary>
	/// The enum value is used directly as the slot index, so TableType values must lie within
	/// 0..14.
	/// </summary>
	public int GetTableOffset(TableType tableType)
	{
		return tableOffsets[(int)tableType];
	}

	public int GetTableOffsetByIndex(int index)
	{
		return tableOffsets[index];
	}

	public int GetTableLength(int index)
	{
		return tableLengths[index];
	}

	/// <summary>
	/// Moves the cursor to the table's start and returns it; a table absent from the file sends the
	/// cursor to 0.
	/// </summary>
	public int SeekTable(TableType tableType)
	{
		position = tableOffsets[(int)tableType];
		return position;
	}

	public void Skip(int count)
	{
		position += count;
	}

	public int ReadByte()
	{
		// Returns the byte as 0..255; reading past the end of the array throws
		// IndexOutOfRangeException.
		int result = data[position];
		position++;
		return result;
	}

	public int ReadUnsignedByte()
	{
		int value = data[position];
		position++;
		if (value < 0)
		{
			value = 256 + value;
		}
		return value;
	}

	/// <summary>
	/// Reads a 16.16 fixed value: a signed 16-bit integer part, then a fraction divided by 65536.
	/// Bytes 00 01 80 00 give 1 + 32768/65536 = 1.5, and FF FF 00 00 give 65535 - 65536 = -1.0.
	/// </summary>
	public float ReadFixed()
	{
		int integerPart = (data[position] * 256) + (data[position + 1] & 0xFF);
		if (integerPart > 32768)
		{
			integerPart -= 65536;
		}
		position += 2;
		int fractionPart = (data[position] * 256) + (data[position + 1] & 0xFF);
		position += 2;
		return (float)integerPart + ((float)fractionPart / 65536);
	}

	public char ReadChar()
	{
		char result = (char)data[position];
		position++;
		return result;
	}

	public string ReadPascalString()
	{
		// The first byte gives the length, so at most 255 characters follow; bytes 03 61 62 63
		// give "abc".
		int length = data[position] & 0xFF;
		position++;
		string text = string.Empty;
		for (int i = 0; i < length; i++)
		{
			text += ReadChar();
		}
		return text;
	}

	public short ReadInt16()
	{
		// Builds the two bytes big-endian as a value from 0 to 65535, then casts to short, so FF
		// FE becomes -2.
		return (short)ReadUnsignedBytes(2);
	}

	public int ReadInt32()
	{
		return ReadUnsignedBytes(4);
	}

	public int ReadInt64()
	{
		return ReadUnsignedBytes(8);
	}

	public int ReadUInt16()
	{
		// Unlike ReadInt16, there is no cast, so the value stays in 0..65535.
		return ReadUnsignedBytes(2);
	}

	public int ReadUInt32()
	{
		// Shifts the four bytes by 24, 16, 8 and 0; because the sum is an int, a leading byte of
		// 0x80 or more gives a negative result.
		return ReadUnsignedBytes(4);
	}

	public int ReadUInt64()
	{
		return ReadUnsignedBytes(8);
	}

	/// <summary>
	/// Reads a signed 2.14 value as raw / 16384, treating the top bit as the sign. 0x2000 gives
	/// 8192/16384 = 0.5, and 0xE000 gives (57344 - 65536)/16384 = -0.5; the two exact cases return
	/// the same -1 and 1 the formula would.
	/// </summary>
	public float ReadF2Dot14()
	{
		int value = ((data[position] & 0xFF) << 8) | (data[position + 1] & 0xFF);
		position += 2;
		if (value == 49152)
		{
			return -1f;
		}
		if (value == 16384)
		{
			return 1f;
		}
		bool isNegative = (value & 0x8000) == 32768;
		if (isNegative)
		{
			return (float)(value - 65536) / 16384f;
		}
		return (float)value / 16384f;
	}

	/// <summary>
	/// Maps each byte to one char with the same code; a count of 0 returns an empty string.
	/// </summary>
	public string ReadString(int count)
	{
		string text = string.Empty;
		for (int i = 0; i < count; i++)
		{
			text += ReadChar();
		}
		return text;
	}

	/// <summary>
	/// This method and the two below all return the same signed 16-bit value as ReadInt16.
	/// </summary>
	public short ReadShortFromUnsigned()
	{
		return (short)ReadUInt16();
	}

	public short ReadInt16Value()
	{
		return ReadInt16();
	}

	public short ReadInt16Alt()
	{
		return ReadInt16();
	}

	/// <summary>
	/// Skips the 4-byte version and reads the table count, then skips three 16-bit header fields.
	/// Each 16-byte record holds a tag, a checksum that is skipped, an offset and a length.
	/// </summary>
	private void ReadTableDirectory()
	{
		ReadUInt32();
		int tableCount = ReadUInt16();
		ReadUInt16();
		ReadUInt16();
		ReadUInt16();
		for (int i = 0; i < tableCount; i++)
		{
			string tag = ReadTag();
			ReadUInt32();
			int offset = ReadUInt32();
			int length = ReadUInt32();
			int tableIndex = -1;
			// Unknown tags leave tableIndex at -1 and are dropped; if a tag appears twice, the
			// later record overwrites the slot.
			if (tag.Equals(EmbeddedStrings.DecodeString(-668385112)))
			{
				tableIndex = 1;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668385115)))
			{
				tableIndex = 0;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668385122)))
			{
				tableIndex = 2;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668385141)))
			{
				tableIndex = 3;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668385148)))
			{
				tableIndex = 4;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668384911)))
			{
				tableIndex = 5;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668384918)))
			{
				tableIndex = 6;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668379092)))
			{
				tableIndex = 7;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668384921)))
			{
				tableIndex = 8;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668384944)))
			{
				tableIndex = 9;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668384950)))
			{
				tableIndex = 10;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668384953)))
			{
				tableIndex = 11;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668384976)))
			{
				tableIndex = 12;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668377284)))
			{
				tableIndex = 13;
			}
			else if (tag.Equals(EmbeddedStrings.DecodeString(-668384979)))
			{
				tableIndex = 14;
			}
			if (tableIndex != -1)
			{
				tableOffsets[tableIndex] = offset;
				tableLengths[tableIndex] = length;
			}
		}
	}

	private int ComputeChecksum(int length)
	{
		int sum = 0;
		// Rounds the length up to whole 32-bit words, reading from the current cursor; a length of
		// 10 sums 3 words.
		int count = (length + 3) / 4;
		while (count-- > 0)
		{
			sum += ReadInt32();
		}
		return sum;
	}

	private int ReadSignedBytes(int numBytes)
	{
		int result = 0;
		for (int i = 0; i < numBytes; i++)
		{
			result += ReadByte() << 8 * (numBytes - 1 - i);
		}
		return result;
	}

	private int ReadUnsignedBytes(int numBytes)
	{
		int result = 0;
		for (int i = 0; i < numBytes; i++)
		{
			// Adds bytes from the most significant down; bytes 01 02 with numBytes 2 give (1 << 8)
			// + 2 = 258.
			result += ReadUnsignedByte() << 8 * (numBytes - 1 - i);
		}
		return result;
	}

	private string ReadTag()
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		// A directory tag is always exactly four bytes, each turned into one char.
		for (int i = 0; i < 4; i++)
		{
			stringBuilder.Append(ReadChar());
		}
		return stringBuilder.ToString();
	}
}
