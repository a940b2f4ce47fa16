/*
 * Maps a font's family name and style, or its PostScript name, to a font file name in the Windows
 * Fonts folder. On the first lookup by either public method, every .ttf and .pfm file in that
 * folder is parsed once into a static list of name, style and file entries. That list is shared by
 * all instances. TrueType files are read from their big-endian "name" and "head" tables. PFM files
 * are read as null-terminated strings at a fixed offset. A lookup with no match returns the
 * requested name with ".font_" appended.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.IO;

namespace LORDERIA.TTF
{
	public class FNameMapper
	{
		/// <summary>
		/// Cache of FONT_PROPERTIES entries, one per scanned file, in folder order; it is filled
		/// only once because fontDirScanned gates the scan.
		/// </summary>
		public static ArrayList nameList = new ArrayList();
		/// <summary>
		/// Set at the start of the first scan by either lookup method, so later calls go straight
		/// to the search.
		/// </summary>
		public static bool fontDirScanned = false;

	
		/// <summary>
		/// Map the Common Name to Filename
		/// </summary>
		/// <param name="faceName">Common Name</param>
		/// <returns>Actual Filename</returns>
		public string getFileFromName(string faceName, FontStyle style)
		{
			string matchedName = "null";

			// Fallback result, for example "Arial" becomes "Arial.font_" when nothing matches.
			matchedName = faceName + ".font_";

			if(!fontDirScanned)
			{

				fontDirScanned = true; 
				// The folder is taken from the windir environment variable, so the scan depends on
				// that variable being set.
				string fontDir = Environment.GetEnvironmentVariable("windir") + "\\Fonts"; 
				string [] files = Directory.GetFiles(fontDir, "*.ttf");

				foreach(string file in files)
				{
					TTFFontTables.FONT_PROPERTIES item = new TTFFontTables.FONT_PROPERTIES();
					GetFontProp(file, ref item);
					nameList.Add(item);
				}

				files = Directory.GetFiles(fontDir, "*.pfm");

				foreach(string file in files)
				{
					TTFFontTables.FONT_PROPERTIES item = new TTFFontTables.FONT_PROPERTIES();
					Get_PFM_FontProp(file, ref item);
					nameList.Add(item);
				}
			}

			// Both the family name and the style must match exactly, and the first matching entry
			// in scan order wins.
			foreach(TTFFontTables.FONT_PROPERTIES item in nameList)
			{
				if(item.csName == faceName && item.style == style)
				{
					matchedName = item.fileName;
					break;
				}
			}

			return matchedName;
		}

		/// <summary>
		/// Map the PostScript Name to Filename
		/// </summary>
		/// <param name="psNameToSearch">PostScript Name</param>
		/// <returns>Actual Filename</returns>
		public string searchForPs(string psNameToSearch, ref TTFFontTables.FONT_PROPERTIES matchedFont)
		{
			// Fallback result when no entry has this PostScript name.
			string matchedName = psNameToSearch + ".font_";

			if(!fontDirScanned)
			{
				fontDirScanned = true; 
				string fontDir = Environment.GetEnvironmentVariable("windir") + "\\Fonts"; 
				string [] files = Directory.GetFiles(fontDir, "*.ttf");

				foreach(string file in files)
				{
					TTFFontTables.FONT_PROPERTIES item = new TTFFontTables.FONT_PROPERTIES();
					GetFontProp(file, ref item);
					nameList.Add(item);
				}

				files = Directory.GetFiles(fontDir, "*.pfm");

				foreach(string file in files)
				{
					TTFFontTables.FONT_PROPERTIES item = new TTFFontTables.FONT_PROPERTIES();
					Get_PFM_FontProp(file, ref item);
					nameList.Add(item);
				}
			}
			// On the first exact PostScript-name match, copies the PostScript name, family name
			// and file name into matchedFont; its style is not touched.
			foreach(TTFFontTables.FONT_PROPERTIES item in nameList)
			{
				if(item.psName == psNameToSearch)
				{
					matchedFont.psName = item.psName;
					matchedFont.csName = item.csName;
					matchedFont.fileName = item.fileName;
					matchedName = item.fileName;
					break;
				}
			}

			return matchedName;
		}

     	/*********************************************************************
		This function reads the font properties from a TTF font
		by looking into the "nameTable" records 1 (Family Name) and
		6 (PostScript Name) and the style from the "head" table.
		Input :
		fileName : Font File Name
		Return Value :
		false
	   ********************************************************************/
		private bool GetFontProp(string fileName, ref TTFFontTables.FONT_PROPERTIES lpFontProps)
		{
			// Returns false on every path, so callers cannot use the result; what it found is
			// written into lpFontProps.
			FileStream fp        = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			bool          retVal    = false;
			TTFFontTables.TTF_OFFSET_TABLE    offsetTable = new TTFFontTables.TTF_OFFSET_TABLE();
			byte[]        NRs       = new byte[100];
			char[]        tagName   = new char[100];

			// Get the 100% file name Ex. "verdana.ttf" may be "verdana.fon"
			int nStartCharPos = fileName.LastIndexOf("\\");
			int nTotalCnt     = fileName.Length;
			// Keeps only the text after the last backslash, so "x\\verdana.ttf" gives
			// "verdana.ttf".
			string strFont    = fileName.Substring((nStartCharPos + 1), (nTotalCnt - nStartCharPos - 1));
			
			lpFontProps.fileName = strFont;

			// The 12-byte offset table begins with a big-endian version and then the table count;
			// the version must be 1.0 (bytes 00 01 00 00).
			fp.Read(NRs, 0, 12);
			offsetTable.uMajorVersion = MakeShort(NRs[0], NRs[1]);
			offsetTable.uMinorVersion = MakeShort(NRs[2], NRs[3]);
			offsetTable.uNumOfTables  = MakeShort(NRs[4], NRs[5]);

			if( (offsetTable.uMajorVersion != 0x01) || (offsetTable.uMinorVersion != 0x00) )
			{
				fp.Close();
				// A font with any other version is left with only its file name set.
				return retVal;
			}

			TTFFontTables.TTF_TABLE_DIRECTORY tblDir = new TTFFontTables.TTF_TABLE_DIRECTORY();

			for(int i=0; i<offsetTable.uNumOfTables; i++)
			{
				// Each table directory entry is 16 bytes: a 4-byte tag, a checksum, then the table
				// offset in bytes 8–11 and the length in bytes 12–15.
				fp.Read(NRs, 0, 16);
				for(int j=0; j<4; j++)
				{
					tblDir.szTag[j] = (char)NRs[j];
				}

				string strTag = new string(tblDir.szTag);
				if(strTag.ToLower().CompareTo("name") == 0)
				{
					tblDir.uOffset = MakeLong(NRs, 8, 11);
					tblDir.uLength = MakeLong(NRs, 12, 15);
					fp.Seek((long)tblDir.uOffset, SeekOrigin.Begin);
					TTFFontTables.TTF_NAME_TABLE_HEADER nmTblHdr = new TTFFontTables.TTF_NAME_TABLE_HEADER();
					// The name table header holds a format, the record count and the offset of
					// string storage relative to the table start.
					fp.Read(NRs, 0, 6);
					nmTblHdr.uNRCount       = MakeShort(NRs[2], NRs[3]);
					nmTblHdr.uStorageOffset = MakeShort(NRs[4], NRs[5]);
					TTFFontTables.TTF_NAME_RECORD nameTbl = new TTFFontTables.TTF_NAME_RECORD();
					for(int j=0; j<nmTblHdr.uNRCount; j++)
					{
						fp.Read(NRs, 0, 12);
						// Each 12-byte name record gives platform, encoding and language IDs, then
						// the name ID, string length and string offset used here.
						nameTbl.uNameID       = MakeShort(NRs[6], NRs[7]);
						nameTbl.uStringLength = MakeShort(NRs[8], NRs[9]);
						nameTbl.uStringOffset = MakeShort(NRs[10], NRs[11]);
						if((nameTbl.uNameID == 6) || (nameTbl.uNameID == 1))
						{
							// The position is saved so that, after jumping to the string storage,
							// reading resumes at the next name record.
							long pos = fp.Position;
							fp.Seek((long)tblDir.uOffset + nameTbl.uStringOffset + nmTblHdr.uStorageOffset, SeekOrigin.Begin);
							// The buffers grow to fit long strings.
							if(NRs.Length < nameTbl.uStringLength)
							{
								NRs = new byte[nameTbl.uStringLength];
							}
							if(tagName.Length < nameTbl.uStringLength)
							{
								tagName = new char[nameTbl.uStringLength];
							}
							fp.Read(NRs, 0, nameTbl.uStringLength);
							// Each byte is copied as one character. A string whose first byte is
							// zero, such as a two-byte big-endian record, is skipped. A later
							// record with the same ID overwrites an earlier one.
							if(NRs[0] != 0)
							{
								// Retstric the reading count upto "uStringLength"
								for(int k = 0; k < nameTbl.uStringLength; k++)
								{
									tagName[k] = (char)NRs[k];
								}

								strTag = new string(tagName, 0, nameTbl.uStringLength);
								switch(nameTbl.uNameID)
								{
									case 1:
										lpFontProps.csName = strTag;
										break;
									case 6:
										lpFontProps.psName = strTag;
										break;
									default:
										break;
								}
							}
							fp.Seek(pos, SeekOrigin.Begin);
						}
					}
				}
				else if(strTag.ToLower().CompareTo("head") == 0)
				{
					long pos = fp.Position;
					// Offset 44 in the "head" table is its macStyle field.
					tblDir.uOffset = MakeLong(NRs, 8, 11) + 44;
					tblDir.uLength = MakeLong(NRs, 12, 15);
					fp.Seek((long)tblDir.uOffset, SeekOrigin.Begin);
					int style    = fp.ReadByte();
					int subStyle = fp.ReadByte();
					// Two bytes become one value: 0x00 and 0x03 give 3, which is Bold plus Italic
					// in FontStyle.
					lpFontProps.style = (FontStyle)(style * 256 + subStyle);
					fp.Seek(pos, SeekOrigin.Begin);
				}
			}
			fp.Close();
			return retVal;
		}

		private bool Get_PFM_FontProp(string fileName, ref TTFFontTables.FONT_PROPERTIES lpFontProps)
		{
			bool retVal = false;

			FileStream fp = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			// Reads the family name as a null-terminated byte string from byte offset 210. Each
			// loop stops on a zero byte or at end of file (-1).
			fp.Seek(210, SeekOrigin.Begin);
			int ch = fp.ReadByte();
			string str = "";
			while(ch > 0)
			{
				str = str + ((char)ch).ToString();
				ch = fp.ReadByte();
			}
			lpFontProps.csName = str;
			// PFM entries get a synthetic file name made from the family name, and their style is
			// not set.
			lpFontProps.fileName = str + ".type1";
			
			// The PostScript name is the next null-terminated string.
			ch = fp.ReadByte();
			str = "";
			while(ch > 0)
			{
				str = str + ((char)ch).ToString();
				ch = fp.ReadByte();
			}
			lpFontProps.psName = str;
			fp.Close();
			return retVal;
		}
		/// <summary>
		/// Joins bytes start..end, both inclusive, most significant first: 00 00 01 2C gives 300.
		/// </summary>
		private ulong MakeLong(byte[] b,int start,int end)
		{
			ulong rVal = 0;
			for(int i=start; i<=end ; i++)
			{
				rVal <<= 8;
				rVal |= b[i];
			}

			return rVal;
		}

		private ushort MakeShort(byte hByte, byte lByte)
		{
			// The high byte comes first: 0x01 and 0x00 give 256.
			return (ushort)((hByte << 8) | lByte);
		}
	}
}
