/*
 * Turns a sequence of CharacterSetting values into a single RTF string. GenerateRtf first gathers
 * the distinct font face names and distinct hatch patterns into lists, and their positions become
 * the indices written later. It then clears the shared StringBuilder and writes the header, font
 * table, hatch list, tab stops and the characters. The first character's settings are written in
 * full; each later character writes only the control words for properties that differ from a
 * tracking copy, which is updated as it goes. Float values are written as the hexadecimal form of
 * their BinaryWriter bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.IO;
using Ixtador.Framework.Util;
using Ixtador.Framework.Hatch;

namespace Ixtador.Framework.Text
{
	/// <summary>
	/// Generates RTF data for specified TextSetting character list.
	/// </summary>
	public class RtfGenerator
	{
		/// <summary>
		/// twips in one inch
		/// </summary>
		private const float TwipsPerInch = 1440f;

		/// <summary>
		/// font face names used in text
		/// </summary>
		private List<string> fontNameList;

		/// <summary>
		/// characters to convert
		/// </summary>
		private List<CharacterSetting> characterList;

		/// <summary>
		/// indent's position list
		/// </summary>
		private List<float> tabList;

		/// <summary>
		/// rtf output
		/// </summary>
		private StringBuilder builder;

		/// <summary>
		/// hatch patterns used in text
		/// </summary>
		private List<HatchPattern> hatchPatternList;

		/// <summary>
		/// construct
		/// </summary>
		public RtfGenerator()
		{
			// characterList is not created here; only GenerateRtf assigns it, so the private
			// helpers that read it depend on GenerateRtf having run first.
			fontNameList = new List<string>();
			builder = new StringBuilder();
			tabList = new List<float>();
			hatchPatternList = new List<HatchPattern>();
		}

		/// <summary>
		/// indent's position list
		/// </summary>
		public List<float> IndentPositions
		{
			get
			{
				// The list is returned by reference, so a caller that changes it changes the tab
				// stops written by the next GenerateRtf call.
				return tabList;
			}
			set
			{
				// Values are positions in inches that AddIndentDetailsInfo converts to twips; the
				// list must not be null, because that method enumerates it on every generation.
				tabList = value;
			}
		}

		/// <summary>
		/// add white space char
		/// </summary>
		private void AddEndSpace()
		{
			builder.Append( ' ' );
		}

		/// <summary>
		/// add indent's count information
		/// </summary>
		private void AddIndentCountInfo()
		{
			// Writes a bare \tx with no number ahead of the per-stop entries that
			// AddIndentDetailsInfo writes.
			builder.Append( @"\tx" );
		}

		/// <summary>
		/// add indent's detail information
		/// </summary>
		private void AddIndentDetailsInfo()
		{
			foreach( float tab in tabList )
			{
				builder.Append( @"\tx" );
				// The cast truncates toward zero: 0.5 inch gives 720 twips, and 0.3333 inch gives
				// 479.95, written as 479.
				builder.Append( ( int )( tab * TwipsPerInch ) );
			}
		}

		/// <summary>
		/// add font information's list
		/// </summary>
		private void AddFontNameList()
		{
			builder.Append( @"{\fonttbl" );
			// Entry i of the table is the same position that AddCharacterContext and
			// AddFirstContext look up with IndexOf, so the \gfN font numbers in the text refer to
			// these \fN entries.
			for( int i = 0; i < fontNameList.Count; i++ )
			{
				string faceName = fontNameList[ i ];
				builder.Append( @"{\f" );
				builder.Append( i.ToString( CultureInfo.CurrentCulture ) );
				builder.Append( @"\fcharset1" );
				builder.Append( ' ' );
				// Each entry is written as {\fN\fcharset1 Name;} using the face name after it
				// passes through RemoveDoubleBackSlash.
				builder.Append( RemoveDoubleBackSlash( faceName ) );
				builder.Append( @";}" );
			}
			builder.Append( '}' );
		}

		/// <summary>
		/// replace \\ to \
		/// </summary>
		/// <param name="faceName">replace string</param>
		/// <returns>replaced string</returns>
		private static string RemoveDoubleBackSlash( string faceName )
		{
			// Doubles a backslash when the next character is not also a backslash. For example,
			// a\b becomes a\\b, while a\\b becomes a\\\b, because only the second backslash of the
			// pair is followed by a non-backslash. A backslash in the last position is left
			// single.
			StringBuilder tempBuilder = new StringBuilder();
			for( int i = 0; i < faceName.Length; i++ )
			{
				tempBuilder.Append( faceName[ i ] );
				if( ( i < ( faceName.Length - 1 ) )
					&& ( faceName[ i ] == '\\' )
					&& ( faceName[ i + 1 ] != '\\' ) )
				{
					tempBuilder.Append( '\\' );
				}
			}
			return tempBuilder.ToString();
		}

		/// <summary>
		/// add hatch information's list
		/// </summary>
		private void AddHatchList()
		{
			// Writes the group {\*\hatchlist ...}. Entry i is {\hatchN ...;}, and N is the index
			// that \gfFILL\gfN refers to in the text.
			builder.Append( '{' );
			builder.Append( @"\*\hatchlist" );
			for( int i = 0; i < hatchPatternList.Count; i++ )
			{
				builder.Append( '{' );
				builder.Append( @"\hatch" );
				builder.Append( i.ToString( CultureInfo.CurrentCulture ) );
				// The cast in each case relies on Style matching the concrete subclass. A style
				// with no case writes only the index and the closing ;}.
				switch( hatchPatternList[ i ].Style )
				{
					case HatchingStyle.Line:
						HatchPatternLine line = ( HatchPatternLine )hatchPatternList[ i ];
						builder.Append( @"\hptntype0" );
						AddFloatContent( @"\borgap", line.BorderGap );
						AddHatchSetting( @"\borgapdir", ( int )line.BorderGapDirection );
						AddFloatContent( @"\lineangle", line.Angle );
						AddFloatContent( @"\linebaseX", line.BaseX );
						AddFloatContent( @"\linebaseY", line.BaseY );
						AddFloatContent( @"\linegap", line.Spacing );
						AddHatchSetting( @"\hlinescrntype0", ( int )line.LineStyle );
						AddHatchSetting( @"\hcornertype0", ( int )line.CornerStyle );
						AddHatchSetting( @"\offsetalgtype0", ( int )line.OffsetAlgorithm );
						// The boolean is written as the integer 1 or 0 after the tag.
						if( line.WithOffset )
						{
							AddHatchSetting( @"\lwithoffset0", 1 );
						}
						else
						{
							AddHatchSetting( @"\lwithoffset0", 0 );
						}
						break;
					case HatchingStyle.OffsetFill:
						HatchPatternOffset offset = ( HatchPatternOffset )hatchPatternList[ i ];
						builder.Append( @"\hptntype2" );
						AddFloatContent( @"\offsetgap", offset.OffsetGap );
						AddHatchSetting( @"\offsetalgtype1", ( int )offset.OffsetAlgorithm );
						AddHatchSetting( @"\ocornertype0", ( int )offset.CornerStyle );
						AddHatchSetting( @"\offsetstyle0", ( int )offset.OffsetStyle );
						break;
					case HatchingStyle.OffsetInOut:
						HatchPatternOffsetInOut offsetInOut = ( HatchPatternOffsetInOut )hatchPatternList[ i ];
						builder.Append( @"\hptntype3" );
						AddHatchSetting( @"\insideoffsetnum", offsetInOut.InsideOffsetCount );
						AddFloatContent( @"\insideoffsetgap", offsetInOut.InsideOffsetGap );
						AddHatchSetting( @"\outsideoffsetnum", offsetInOut.OutsideOffsetCount );
						AddFloatContent( @"\outsideoffsetgap", offsetInOut.OutsideOffsetGap );
						AddHatchSetting( @"\oioffsetalgtype0", ( int )offsetInOut.OffsetAlgorithm );
						AddHatchSetting( @"\oiocornertype0", ( int )offsetInOut.CornerStyle );
						break;
					case HatchingStyle.Helix:
						HatchPatternHelix helix = ( HatchPatternHelix )hatchPatternList[ i ];
						builder.Append( @"\hptntype4" );
						AddFloatContent( @"\helixgap", helix.HelixGap );
						AddHatchSetting( @"\helixalgtype0", ( int )helix.OffsetAlgorithm );
						AddHatchSetting( @"\helixcornertype0", ( int )helix.CornerStyle );
						AddHatchSetting( @"\helixscrntype0", ( int )helix.HelixStyle );
						break;
					default:
						break;
				}
				builder.Append( @";}" );
			}
			builder.Append( '}' );
		}

		/// <summary>
		/// add int type information for hatch list
		/// </summary>
		/// <param name="name">setting name</param>
		/// <param name="setting">setting value</param>
		private void AddHatchSetting( string name, int setting )
		{
			// The tag and the decimal value are written with no separator between them, so
			// \borgapdir followed by 2 becomes \borgapdir2.
			builder.Append( name );
			builder.Append( setting.ToString( CultureInfo.CurrentCulture ) );
		}

		/// <summary>
		/// add information for all string
		/// </summary>
		private void AddAllString()
		{
			// An empty list writes no text and no character settings, so the output holds only the
			// header, the tables and the tab stops.
			if( characterList.Count > 0 )
			{
				// The loop works on a clone because AddCharacterContext assigns into its previous
				// argument; that keeps the caller's first element unchanged while the clone tracks
				// the last settings written.
				CharacterSetting first = characterList[ 0 ].Clone();
				AddFirstContext( first );
				// Index 0 is compared as well, against the clone that AddFirstContext has just
				// written.
				for( int i = 0; i < characterList.Count; i++ )
				{
					bool added = AddCharacterContext( first, characterList[ i ] );

					// The space ends the last control word, so a following letter is not read as
					// part of it. For example, \gfB0 followed by x is written as \gfB0 x.
					if( added )
					{
						builder.Append( ' ' );
					}

					// A variable is written as its own group holding the variable name. Its
					// Character value is not written.
					if( characterList[ i ].IsVariable )
					{
						builder.Append( '{' );
						builder.Append( @"\IxtadorVariable" );
						builder.Append( ' ' );
						builder.Append( characterList[ i ].VariableName );
						builder.Append( '}' );
					}
					else if( characterList[ i ].Character == '\n' )
					{
						builder.Append( @"\line" );
						builder.Append( ' ' );
					}
					else if( characterList[ i ].Character == '\t' )
					{
						builder.Append( @"\tab" );
						builder.Append( ' ' );
					}
					else if( ( characterList[ i ].Character == '{' )
						|| ( characterList[ i ].Character == '}' )
						|| ( characterList[ i ].Character == '\\' )
						|| ( characterList[ i ].Character == '~' )
						|| ( characterList[ i ].Character == '-' )
						|| ( characterList[ i ].Character == '_' )
						|| ( characterList[ i ].Character == ';' ) )
					{
						// Each of these characters is written as a backslash followed by the
						// character, so a literal { becomes \{.
						builder.Append( '\\' );
						builder.Append( characterList[ i ].Character );
					}
					else
					{
						int unicodeValue = characterList[ i ].Character;
						if( unicodeValue < 128 )
						{
							builder.Append( characterList[ i ].Character );
						}
						else
						{
							string unicodeString = @"\u" + unicodeValue.ToString() + "?";
							builder.Append( unicodeString );
						}
					}
				}
			}
		}

		/// <summary>
		/// add information of character
		/// </summary>
		/// <param name="previous">character information of previous</param>
		/// <param name="current">character information of current</param>
		/// <returns>add white space or not</returns>
		private bool AddCharacterContext( CharacterSetting previous, CharacterSetting current )
		{
			// Each block compares one property, writes it only when it differs, and then copies
			// the new value into previous, so the next character is compared with what was last
			// written. The return value tells the caller whether a delimiting space is needed.
			bool added = false;
			if( previous.FontFaceName != current.FontFaceName )
			{
				builder.Append( @"\gfN" );
				// The face is always found, because CollectFontFaceName gathered every face from
				// this same character list.
				builder.Append( fontNameList.IndexOf( current.FontFaceName ) );
				previous.FontFaceName = current.FontFaceName;
				added = true;
			}
			// Any style change rewrites both flags, and a trailing 0 turns a flag off. For
			// example, going from Bold to Bold and Italic writes \gfI\gfB, and going back to Bold
			// writes \gfI0\gfB.
			if( previous.FontStyle != current.FontStyle )
			{
				if( ( current.FontStyle & FontStyle.Italic ) > 0 )
				{
					builder.Append( @"\gfI" );
				}
				else
				{
					builder.Append( @"\gfI" );
					builder.Append( '0' );
				}
				if( ( current.FontStyle & FontStyle.Bold ) > 0 )
				{
					builder.Append( @"\gfB" );
				}
				else
				{
					builder.Append( @"\gfB" );
					builder.Append( '0' );
				}
				added = true;
				previous.FontStyle = current.FontStyle;
			}
			if( previous.TextHeight != current.TextHeight )
			{
				AddCharacterTextHeightInfo( current.TextHeight );
				previous.TextHeight = current.TextHeight;
				added = true;
			}
			// add \cardirecN float
			if( previous.CharacterRotation != current.CharacterRotation )
			{
				AddFloatContent( @"\cardirecN", current.CharacterRotation );
				previous.CharacterRotation = current.CharacterRotation;
				added = true;
			}
			// add \cobliqueN  float
			if( previous.CharacterObliqueAngle != current.CharacterObliqueAngle )
			{
				AddFloatContent( @"\cobliqueN", current.CharacterObliqueAngle );
				previous.CharacterObliqueAngle = current.CharacterObliqueAngle;
				added = true;
			}
			// add \cwiden  float
			if( previous.CharacterScaleX != current.CharacterScaleX )
			{
				AddFloatContent( @"\cwidenN", current.CharacterScaleX );
				previous.CharacterScaleX = current.CharacterScaleX;
				added = true;
			}
			// add \cheightN  float
			if( previous.CharacterScaleY != current.CharacterScaleY )
			{
				AddFloatContent( @"\cheightN", current.CharacterScaleY );
				previous.CharacterScaleY = current.CharacterScaleY;
				added = true;
			}

			if( previous.HorizontalCharGap != current.HorizontalCharGap )
			{
				AddCharacterHCharGapInfo( current.HorizontalCharGap );
				previous.HorizontalCharGap = current.HorizontalCharGap;
				added = true;
			}
			if( previous.SuperscriptOffsetScale != current.SuperscriptOffsetScale )
			{
				AddFloatContent( @"\csupoffsN", current.SuperscriptOffsetScale );
				previous.SuperscriptOffsetScale = current.SuperscriptOffsetScale;
				added = true;
			}
			if( previous.SuperscriptScale != current.SuperscriptScale )
			{
				AddFloatContent( @"\csupperN", current.SuperscriptScale );
				previous.SuperscriptScale = current.SuperscriptScale;
				added = true;
			}
			if( previous.SubscriptOffsetScale != current.SubscriptOffsetScale )
			{
				AddFloatContent( @"\csuboffsN", current.SubscriptOffsetScale );
				previous.SubscriptOffsetScale = current.SubscriptOffsetScale;
				added = true;
			}
			if( previous.SubscriptScale != current.SubscriptScale )
			{
				AddFloatContent( @"\csubsizeN", current.SubscriptScale );
				previous.SubscriptScale = current.SubscriptScale;
				added = true;
			}
			if( previous.ScriptMode != current.ScriptMode )
			{
				if( current.ScriptMode == TextScript.Superscript )
				{
					builder.Append( @"\gfSUPSCRIPT" );
				}
				else if( current.ScriptMode == TextScript.Subscript )
				{
					builder.Append( @"\gfSUBSCRIPT" );
				}
				else
				{
					// TextScript.Normal
					builder.Append( @"\gfNORMAL" );
				}
				previous.ScriptMode = current.ScriptMode;
				added = true;
			}
			if( previous.BackwardCharacter != current.BackwardCharacter )
			{
				if( current.BackwardCharacter )
				{
					builder.Append( @"\gfNBACK" );
				}
				else
				{
					builder.Append( @"\gfNBACK" );
					builder.Append( '0' );
				}
				previous.BackwardCharacter = current.BackwardCharacter;
				added = true;
			}
			if( previous.UpsideDownCharacter != current.UpsideDownCharacter )
			{
				if( current.UpsideDownCharacter )
				{
					builder.Append( @"\gfNUPSIDEDOWN" );
				}
				else
				{
					builder.Append( @"\gfNUPSIDEDOWN" );
					builder.Append( '0' );
				}
				previous.UpsideDownCharacter = current.UpsideDownCharacter;
				added = true;
			}
			if( previous.IncludeBorder != current.IncludeBorder )
			{
				if( current.IncludeBorder )
				{
					builder.Append( @"\gfBORDER" );
				}
				else
				{
					builder.Append( @"\gfBORDER" );
					builder.Append( '0' );
				}
				previous.IncludeBorder = current.IncludeBorder;
				added = true;
			}
			if( previous.AutoKerning != current.AutoKerning )
			{
				if( current.AutoKerning )
				{
					builder.Append( @"\gfAUTOKERN" );
					builder.Append( '1' );
				}
				else
				{
					builder.Append( @"\gfAUTOKERN" );
					builder.Append( '0' );
				}
				previous.AutoKerning = current.AutoKerning;
				added = true;
			}
			// The pattern indices are written back to back with no separator, so patterns at table
			// positions 1 and 3 give \gfFILL\gfN13. Each pattern is found because
			// CollectHatchPattern collected them all with the same IsPatternEqual test.
			if( !HatchUtil.IsPatternListsEqual( previous.HatchPatternList, current.HatchPatternList ) )
			{
				builder.Append( @"\gfFILL" );
				builder.Append( @"\gfN" );
				for( int j = 0; j < current.HatchPatternList.Count; j++ )
				{
					for( int k = 0; k < hatchPatternList.Count; k++ )
					{
						if( hatchPatternList[ k ].IsPatternEqual( current.HatchPatternList[ j ] ) )
						{
							builder.Append( string.Format(
								System.Globalization.CultureInfo.CurrentCulture,
								"{0}", k ) );
							break;
						}
					}
				}
				// This assigns the reference, so previous now shares the current character's list
				// object rather than holding a copy.
				previous.HatchPatternList = current.HatchPatternList;
				added = true;
			}
			// The extender group is written last. Its opening brace ends any earlier control word
			// and its closing brace needs no delimiter, so added is reset even when other
			// properties changed.
			if( !previous.Extender.IsExtenderEqual( current.Extender ) )
			{
				AddExtender( current );
				previous.Extender = current.Extender;
				// previous's extender not add a virtual ' '(white space) in word! 
				added = false;
			}
			return added;
		}

		/// <summary>
		/// add extender information
		/// </summary>
		/// <param name="current">current character</param>
		private void AddExtender( CharacterSetting current )
		{
			// Writes {\gfOTHER hex}: the extender is serialized for IxtadorVersion.LatestVersion
			// into memory, and each byte becomes two uppercase hexadecimal digits.
			builder.Append( '{' );
			builder.Append( @"\gfOTHER" );
			builder.Append( ' ' );
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter( stream );
			current.Extender.Serialize( writer, IxtadorVersion.LatestVersion );
			// Closing the writer flushes it before ToArray reads the bytes. MemoryStream.ToArray
			// still works after the stream is closed.
			writer.Close();
			stream.Flush();
			byte[] data = stream.ToArray();
			for( int i = 0; i < data.Length; i++ )
			{
				builder.Append( data[ i ].ToString( @"X2", CultureInfo.CurrentCulture ) );
			}
			builder.Append( '}' );
		}

		/// <summary>
		/// add information for first character
		/// </summary>
		/// <param name="characterSetting">character information</param>
		private void AddFirstContext( CharacterSetting characterSetting )
		{
			// Writes every property unconditionally to set the starting state that the tracking
			// clone in AddAllString represents. The order differs from AddCharacterContext,
			// because fill and the extender come before or after the script values here.
			builder.Append( string.Format(
				CultureInfo.CurrentCulture,
				@"\gfN" ) );
			builder.Append( fontNameList.IndexOf( characterSetting.FontFaceName ) );
			if( ( characterSetting.FontStyle & FontStyle.Italic ) > 0 )
			{
				builder.Append( @"\gfI" );
			}
			else
			{
				builder.Append( @"\gfI" );
				builder.Append( '0' );
			}
			if( ( characterSetting.FontStyle & FontStyle.Bold ) > 0 )
			{
				builder.Append( @"\gfB" );
			}
			else
			{
				builder.Append( @"\gfB" );
				builder.Append( '0' );
			}
			AddCharacterTextHeightInfo( characterSetting.TextHeight );
			AddFloatContent( @"\cardirecN", characterSetting.CharacterRotation );
			AddFloatContent( @"\cobliqueN", characterSetting.CharacterObliqueAngle );
			AddFloatContent( @"\cwidenN", characterSetting.CharacterScaleX );
			AddFloatContent( @"\cheightN", characterSetting.CharacterScaleY );
			AddCharacterHCharGapInfo( characterSetting.HorizontalCharGap );
			if( characterSetting.BackwardCharacter )
			{
				builder.Append( @"\gfNBACK" );
			}
			else
			{
				builder.Append( @"\gfNBACK" );
				builder.Append( '0' );
			}
			if( characterSetting.UpsideDownCharacter )
			{
				builder.Append( @"\gfNUPSIDEDOWN" );
			}
			else
			{
				builder.Append( @"\gfNUPSIDEDOWN" );
				builder.Append( '0' );
			}
			if( characterSetting.AutoKerning )
			{
				builder.Append( @"\gfAUTOKERN" );
				builder.Append( '1' );
			}
			else
			{
				builder.Append( @"\gfAUTOKERN" );
				builder.Append( '0' );
			}
			if( characterSetting.IncludeBorder )
			{
				builder.Append( @"\gfBORDER" );
			}
			else
			{
				builder.Append( @"\gfBORDER" );
				builder.Append( '0' );
			}
			// An empty pattern list still writes \gfFILL\gfN, with no digits after it.
			builder.Append( @"\gfFILL" );
			builder.Append( @"\gfN" );
			for( int i = 0; i < characterSetting.HatchPatternList.Count; i++ )
			{
				for( int j = 0; j < hatchPatternList.Count; j++ )
				{
					if( hatchPatternList[ j ].IsPatternEqual(
						characterSetting.HatchPatternList[ i ] ) )
					{
						builder.Append( string.Format(
							System.Globalization.CultureInfo.CurrentCulture,
							"{0}", j ) );
						break;
					}
				}
			}
			AddFloatContent( @"\csupperN", characterSetting.SuperscriptScale );
			AddFloatContent( @"\csupoffsN", characterSetting.SuperscriptOffsetScale );
			AddFloatContent( @"\csubsizeN", characterSetting.SubscriptScale );
			AddFloatContent( @"\csuboffsN", characterSetting.SubscriptOffsetScale );
			// A ScriptMode that matches none of the three values writes no script control word.
			if( characterSetting.ScriptMode == TextScript.Superscript )
			{
				builder.Append( @"\gfSUPSCRIPT" );
			}
			else if( characterSetting.ScriptMode == TextScript.Subscript )
			{
				builder.Append( @"\gfSUBSCRIPT" );
			}
			else if( characterSetting.ScriptMode == TextScript.Normal )
			{
				builder.Append( @"\gfNORMAL" );
			}
			// The extender group is always written for the first character, even when its extender
			// is the same as any other.
			AddExtender( characterSetting );
		}

		/// <summary>
		/// add extra character space information
		/// </summary>
		/// <param name="charGap">extra character space</param>
		private void AddCharacterHCharGapInfo( float charGap )
		{
			// For a gap of 0.5 this writes \expndtw144 (0.5×72×4) and \gfchargap720 (0.5×72×20),
			// then \cvgrapN with the float as hexadecimal. Math.Round rounds halves to even, so a
			// product of 2.5 becomes 2.
			builder.Append( @"\expndtw" );
			builder.Append( ( int )System.Math.Round( charGap * 72 * 4 ) );
			builder.Append( @"\gfchargap" );
			builder.Append( ( int )System.Math.Round( charGap * 72 * 20 ) );
			AddFloatContent( @"\cvgrapN", charGap );
		}

		/// <summary>
		/// add character height information
		/// </summary>
		/// <param name="textHeight">character height</param>
		private void AddCharacterTextHeightInfo( float textHeight )
		{
			// For a height of 0.25 this writes \kerningN36 (0.25×72×2), then \gfN followed by the
			// float as hexadecimal. The same \gfN tag is also used for font indices.
			builder.Append( @"\kerningN" );
			builder.Append( ( int )System.Math.Round( textHeight * 72 * 2 ) );
			builder.Append( @"\gfN" );
			AddFloatContent( textHeight );
		}

		/// <summary>
		/// add a tag followed by a float in hex
		/// </summary>
		/// <param name="first">float tag</param>
		/// <param name="second">float</param>
		private void AddFloatContent( string first, float second )
		{
			builder.Append( first );
			AddFloatContent( second );
		}

		/// <summary>
		/// add float content using hex
		/// </summary>
		/// <param name="second">hex content</param>
		private void AddFloatContent( float second )
		{
			// BinaryWriter writes a float as four little-endian IEEE 754 bytes, so every value
			// becomes eight hexadecimal digits; 1.0f is written as 0000803F.
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter( stream );
			writer.Write( second );
			writer.Close();
			stream.Flush();
			byte[] data = stream.ToArray();
			foreach( byte text in data )
			{
				builder.Append( text.ToString( @"X2", CultureInfo.CurrentCulture ) );
			}
		}

		/// <summary>
		/// collect all full name using in text
		/// </summary>
		private void CollectFontFaceName()
		{
			// Names are kept in first-seen order. Duplicates are dropped by List.IndexOf, which
			// for strings is an ordinal, case-sensitive comparison, so names that differ only in
			// case get separate entries.
			fontNameList.Clear();
			foreach( CharacterSetting character in characterList )
			{
				if( fontNameList.IndexOf( character.FontFaceName ) < 0 )
				{
					fontNameList.Add( character.FontFaceName );
				}
			}
		}

		/// <summary>
		/// collect all hatch pattern
		/// </summary>
		private void CollectHatchPattern()
		{
			// Patterns are kept in first-seen order across all characters. The duplicate check is
			// a linear scan with IsPatternEqual, so the cost grows with the number of patterns
			// times the number of distinct patterns.
			hatchPatternList.Clear();
			foreach( CharacterSetting character in characterList )
			{
				for( int i = 0; i < character.HatchPatternList.Count; i++ )
				{
					if( !IsExisted( character.HatchPatternList[ i ] ) )
					{
						hatchPatternList.Add( character.HatchPatternList[ i ] );
					}
				}
			}
		}

		/// <summary>
		/// judge if hatch pattern already is existed
		/// </summary>
		/// <param name="pattern">pattern information</param>
		/// <returns>is an existed pattern</returns>
		private bool IsExisted( HatchPattern pattern )
		{
			// Returns true at the first stored pattern that IsPatternEqual reports as equal; an
			// empty table returns false.
			for( int i = 0; i < hatchPatternList.Count; i++ )
			{
				if( hatchPatternList[ i ].IsPatternEqual( pattern ) )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// generate all string
		/// </summary>
		/// <param name="characterList">character list</param>
		/// <returns>string information</returns>
		public string GenerateRtf( IEnumerable<CharacterSetting> characterList )
		{
			// convert to list type
			this.characterList = new List<CharacterSetting>( characterList );
			// Both collections must be built before any output is written, because the font table,
			// the hatch list and the per-character indices are all taken from their positions.
			CollectFontFaceName();
			CollectHatchPattern();
			// Setting Length to zero clears the previous call's output, because the builder is
			// reused across calls on the same instance.
			builder.Length = 0;
			builder.Append( @"{\rtf1\gtfw1\fbidispr1" );
			AddFontNameList();
			AddHatchList();
			AddIndentCountInfo();
			AddIndentDetailsInfo();
			// The space ends the last \tx control word so that the first text or control data is
			// not joined onto it.
			AddEndSpace();
			AddAllString();
			builder.Append( '}' );
			return builder.ToString();
		}
	}
}
