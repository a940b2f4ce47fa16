/*
 * Holds font and text property settings as value types, plus the record layouts of TrueType file
 * headers: the offset table, table directory entries, the naming table header and name records.
 * Each struct keeps private fields behind get/set properties. Each one compares field by field in
 * a typed Equals, and the object Equals override and the == and != operators all route to that
 * method. GetHashCode is built from the fields that equality compares. The two property structs
 * also offer Clone, which returns a new instance with the same field values.
 */
using System;
using System.Drawing;
using System.Linq;

namespace Ixtador.Conversion.Files.Misc
{
	// --- Misc ---

	public struct FontPropertyType
	{
		// --- vars ---

		string _FaceName;
		string _PSName;
		string _FileName;
		FontStyle _Style;
		bool _FontAvailable;

		// --- Property accessors ---

		public string FaceName
			{ get { return _FaceName; } set { _FaceName = value; } }
		public string PSName
			{ get { return _PSName; } set { _PSName = value; } }
		public string FileName
			{ get { return _FileName; } set { _FileName = value; } }
		public FontStyle Style
			{ get { return _Style; } set { _Style = value; } }
		public bool FontAvailable
			{ get { return _FontAvailable; } set { _FontAvailable = value; } }

		/// <summary>
		/// Strings are compared by value with ordinal string equality, and two nulls count as
		/// equal. FontAvailable is not compared, so two values that differ only in availability are
		/// equal.
		/// </summary>
		public bool Equals(FontPropertyType other)
		{
			if (_FileName != other.FileName) return false;
			if (_FaceName != other.FaceName) return false;
			if (_PSName != other.PSName) return false;
			if (_Style != other.Style) return false;
			return true;
		}

		/// <summary>
		/// XORs the lengths of the three strings. For lengths 5, 3 and 3 this gives 5^3^3 = 5.
		/// Equal values have equal strings, so they always hash alike. All three strings must be
		/// non-null here, because the code reads their Length.
		/// </summary>
		public override int GetHashCode()
			{ return (int) (_FileName.Length ^ _FaceName.Length ^ _PSName.Length); }

		/// <summary>
		/// Anything that is not a boxed FontPropertyType, null included, is unequal. Otherwise the
		/// value is unboxed and compared with the typed Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is FontPropertyType)) return false;
			return Equals((FontPropertyType) obj);
		}

		public static bool operator == (FontPropertyType value1, FontPropertyType value2)
			{ return value1.Equals(value2); }
		public static bool operator != (FontPropertyType value1, FontPropertyType value2)
			{ return !value1.Equals(value2); }

		/// <summary>
		/// Copies all five fields, including FontAvailable, which equality ignores. Strings are
		/// immutable, so sharing their references keeps the copy independent.
		/// </summary>
		public FontPropertyType Clone()
		{
			return new FontPropertyType()
			{
				PSName = PSName,
				FaceName = FaceName,
				FileName = FileName,
				_Style = _Style,
				FontAvailable = _FontAvailable
			};
		}
	}

	public struct TextPropertyType
	{
		// --- vars ---

		float _TextHeight;
		string _FontFaceName;
		float _MappedTextHeight;

		// --- Property accessors ---

		public float TextHeight
			{ get { return _TextHeight; } set { _TextHeight = value; } }
		public string FontFaceName
			{ get { return _FontFaceName; } set { _FontFaceName = value; } }
		public float MappedTextHeight
			{ get { return _MappedTextHeight; } set { _MappedTextHeight = value; } }

		/// <summary>
		/// Heights are compared with exact float equality, so 12.0f and 12.000001f make the values
		/// unequal. A NaN height makes a value unequal even to itself.
		/// </summary>
		public bool Equals(TextPropertyType other)
		{
			if (_TextHeight != other.TextHeight) return false;
			if (_FontFaceName != other.FontFaceName) return false;
			if (_MappedTextHeight != other.MappedTextHeight) return false;
			return true;
		}

		public override int GetHashCode()
		{
			// Adds the name length and both heights, then truncates toward zero. For the name
			// "Arial" (5) with heights 12.5 and 10.25, this gives 27.75, so the hash is 27.
			// FontFaceName must be non-null.
			return (int) (_FontFaceName.Length + _TextHeight + _MappedTextHeight);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is TextPropertyType)) return false;
			return Equals((TextPropertyType) obj);
		}

		public static bool operator == (TextPropertyType value1, TextPropertyType value2)
			{ return value1.Equals(value2); }
		public static bool operator != (TextPropertyType value1, TextPropertyType value2)
			{ return !value1.Equals(value2); }

		/// <summary>
		/// Copies the three fields through their properties into a fresh instance.
		/// </summary>
		public TextPropertyType Clone()
		{
			TextPropertyType propertyNew = new TextPropertyType();
			propertyNew.TextHeight = TextHeight;
			propertyNew.MappedTextHeight = MappedTextHeight;
			propertyNew.FontFaceName = FontFaceName;
			return propertyNew;
		}
	}

	#region TrueType structures

	/// <summary>
	/// One TrueType naming table record: platform, encoding and language ids, the name id, and the
	/// length and offset of its string within the string storage area.
	/// </summary>
	public struct TtfNameRecord
	{
		// --- vars ---

		UInt16 _PlatformId;
		UInt16 _EncodingId;
		UInt16 _LanguageId;
		UInt16 _NameId;
		UInt16 _StringLength;
		UInt16 _StringOffset;

		// --- Property accessors ---

		[CLSCompliant(false)]
		public UInt16 PlatformId
			{ get { return _PlatformId; } set { _PlatformId = value; } }
		[CLSCompliant(false)]
		public UInt16 EncodingId
			{ get { return _EncodingId; } set { _EncodingId = value; } }
		[CLSCompliant(false)]
		public UInt16 LanguageId
			{ get { return _LanguageId; } set { _LanguageId = value; } }
		[CLSCompliant(false)]
		public UInt16 NameId
			{ get { return _NameId; } set { _NameId = value; } }
		[CLSCompliant(false)]
		public UInt16 StringLength
			{ get { return _StringLength; } set { _StringLength = value; } }
		[CLSCompliant(false)]
		public UInt16 StringOffset
			{ get { return _StringOffset; } set { _StringOffset = value; } }

		/// <summary>
		/// All six fields must match. UInt16.Equals on the first field behaves the same as the !=
		/// used for the rest.
		/// </summary>
		public bool Equals(TtfNameRecord other)
		{
			if (!_PlatformId.Equals(other.PlatformId)) return false;
			if (_EncodingId != other.EncodingId) return false;
			if (_LanguageId != other._LanguageId) return false;
			if (_NameId != other.NameId) return false;
			if (_StringLength != other.StringLength) return false;
			if (_StringOffset != other.StringOffset) return false;
			return true;
		}

		/// <summary>
		/// Each UInt16 is widened to int before the XOR, so the hash stays in 0..65535. For
		/// example, platform 3 and encoding 1 with all other fields 0 give 3^1 = 2.
		/// </summary>
		public override int GetHashCode()
			{ return (int) (_PlatformId ^ _EncodingId ^ _LanguageId ^ _NameId ^ _StringLength ^ _StringOffset); }

		public override bool Equals(object obj)
		{
			if (!(obj is TtfNameRecord)) return false;
			return Equals((TtfNameRecord) obj);
		}

		public static bool operator == (TtfNameRecord value1, TtfNameRecord value2)
			{ return value1.Equals(value2); }
		public static bool operator != (TtfNameRecord value1, TtfNameRecord value2)
			{ return !value1.Equals(value2); }
	}

	/// <summary>
	/// Naming table header: a format selector, the number of name records, and the offset where
	/// string storage begins.
	/// </summary>
	public struct TtfNameTableHeader
	{
		// --- vars ---

		UInt16 _FormatSelector;
		UInt16 _RecordCount;
		UInt16 _StorageOffset;

		// --- Property accessors ---

		[CLSCompliant(false)]
		public UInt16 FormatSelector
			{ get { return _FormatSelector; } set { _FormatSelector = value; } }
		[CLSCompliant(false)]
		public UInt16 RecordCount
			{ get { return _RecordCount; } set { _RecordCount = value; } }
		[CLSCompliant(false)]
		public UInt16 StorageOffset
			{ get { return _StorageOffset; } set { _StorageOffset = value; } }

		public bool Equals(TtfNameTableHeader other)
		{
			if (!_FormatSelector.Equals(other.FormatSelector)) return false;
			if (_StorageOffset != other.StorageOffset) return false;
			if (_RecordCount != other.RecordCount) return false;
			return true;
		}

		/// <summary>
		/// XOR of three 16-bit fields, so the result also stays in 0..65535. Field order does not
		/// affect the hash.
		/// </summary>
		public override int GetHashCode()
			{ return (int) (_FormatSelector ^ _StorageOffset ^ _RecordCount); }

		public override bool Equals(object obj)
		{
			if (!(obj is TtfNameTableHeader)) return false;
			return Equals((TtfNameTableHeader) obj);
		}

		public static bool operator == (TtfNameTableHeader value1, TtfNameTableHeader value2)
			{ return value1.Equals(value2); }
		public static bool operator != (TtfNameTableHeader value1, TtfNameTableHeader value2)
			{ return !value1.Equals(value2); }
	}

	/// <summary>
	/// TrueType offset table: the version, the table count and the binary-search helpers. In the
	/// format these helpers derive from the count. For 10 tables, searchRange is 8*16 = 128,
	/// entrySelector is 3 and rangeShift is 160-128 = 32. The struct stores whatever it is given
	/// and checks none of this.
	/// </summary>
	public struct TtfOffsetTable
	{
		// --- vars ---

		UInt16 _MajorVersion;
		UInt16 _MinorVersion;
		UInt16 _NumberOfTables;
		UInt16 _SearchRange;
		UInt16 _EntrySelector;
		UInt16 _RangeShift;

		// --- Property accessors ---

		[CLSCompliant(false)]
		public UInt16 MajorVersion
			{ get { return _MajorVersion; } set { _MajorVersion = value; } }
		[CLSCompliant(false)]
		public UInt16 MinorVersion
			{ get { return _MinorVersion; } set { _MinorVersion = value; } }
		[CLSCompliant(false)]
		public UInt16 NumberOfTables
			{ get { return _NumberOfTables; } set { _NumberOfTables = value; } }
		[CLSCompliant(false)]
		public UInt16 SearchRange
			{ get { return _SearchRange; } set { _SearchRange = value; } }
		[CLSCompliant(false)]
		public UInt16 EntrySelector
			{ get { return _EntrySelector; } set { _EntrySelector = value; } }
		[CLSCompliant(false)]
		public UInt16 RangeShift
			{ get { return _RangeShift; } set { _RangeShift = value; } }

		public bool Equals(TtfOffsetTable other)
		{
			if (_MajorVersion != other.MajorVersion) return false;
			if (_MinorVersion != other.MinorVersion) return false;
			if (_NumberOfTables != other.NumberOfTables) return false;
			if (_SearchRange != other.SearchRange) return false;
			if (_EntrySelector != other.EntrySelector) return false;
			if (_RangeShift != other.RangeShift) return false;
			return true;
		}

		public override int GetHashCode()
			{ return (int) (_MajorVersion ^ _MinorVersion ^ _NumberOfTables ^ _SearchRange ^ _EntrySelector ^ _RangeShift); }

		public override bool Equals(object obj)
		{
			if (!(obj is TtfOffsetTable)) return false;
			return Equals((TtfOffsetTable) obj);
		}

		public static bool operator == (TtfOffsetTable value1, TtfOffsetTable value2)
			{ return value1.Equals(value2); }
		public static bool operator != (TtfOffsetTable value1, TtfOffsetTable value2)
			{ return !value1.Equals(value2); }
	}

	/// <summary>
	/// A table directory entry: a tag character array plus checksum, offset and length, all held as
	/// 64-bit unsigned values.
	/// </summary>
	public struct TtfTableDirectory
	{
		// --- vars ---

		char[] _SZTag;
		UInt64 _Checksum;
		UInt64 _Offset;
		UInt64 _Length;

		// Constructor
		[CLSCompliant(false)]
		public TtfTableDirectory(int size, UInt64 length, UInt64 checksum, UInt64 offset)
		{
			_SZTag = new char[size];
			_Length = length;
			_Checksum = checksum;
			_Offset = offset;
		}

		[CLSCompliant(false)]
		public UInt64 Checksum
			{ get { return _Checksum; } set { _Checksum = value; } }
		[CLSCompliant(false)]
		public UInt64 Offset
			{ get { return _Offset; } set { _Offset = value; } }
		[CLSCompliant(false)]
		public UInt64 Length
			{ get { return _Length; } set { _Length = value; } }
		[CLSCompliant(false)]
		public char[] SZTag
			{ get { return _SZTag; } set { _SZTag = value; } }

		public bool Equals(TtfTableDirectory other)
		{
			// Tags match when both hold the same array reference, including both null, or when
			// both are non-null with the same characters in order. If only one tag is null, the
			// values are unequal.
			if (!(_SZTag == other.SZTag || (_SZTag != null && other.SZTag != null && _SZTag.SequenceEqual(other.SZTag)))) return false;
			if (_Checksum != other.Checksum) return false;
			if (_Offset != other.Offset) return false;
			if (_Length != other.Length) return false;
			return true;
		}

		/// <summary>
		/// The tag is left out of the hash. The three 64-bit values are XORed, and in the default
		/// unchecked context the cast keeps only the low 32 bits. For example, offset 0x100000010
		/// with checksum and length 0 hashes to 16.
		/// </summary>
		public override int GetHashCode()
			{ return (int) (_Checksum ^ _Offset ^ _Length); }

		public override bool Equals(object obj)
		{
			if (!(obj is TtfTableDirectory)) return false;
			return Equals((TtfTableDirectory) obj);
		}

		/// <summary>
		/// Both operators rely on the typed Equals, so the tag comparison above applies to == and
		/// != as well.
		/// </summary>
		public static bool operator == (TtfTableDirectory value1, TtfTableDirectory value2)
			{ return value1.Equals(value2); }
		public static bool operator != (TtfTableDirectory value1, TtfTableDirectory value2)
			{ return !value1.Equals(value2); }
	}

	#endregion
}
