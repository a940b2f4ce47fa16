/*
 * Decodes PDF stream objects and reads CMap text from them. A stream object holds its raw bytes
 * and its dictionary, and DecodeStream builds a filter chain from the dictionary's /Filter entry
 * through GetFilterList, GetFilter and CreateFilter, then runs the bytes through that chain in
 * order. GetDecodedBytes wraps this and falls back to the raw bytes when no filter produced
 * output. ParseCMap works on already decoded bytes: it fixes a key width, then merges the results
 * of createCmapListPsCidChar and createCmapListPsCidRange into one table of code keys mapped to
 * Unicode text.
 */
using System;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;
using System.IO;
using System.Collections;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// ストリームオブジェクト
/// </summary>
internal sealed class PdfStreamObject 
	: PdfObject	
{
	/// <summary>
	/// ストリームの辞書
	/// </summary>
	private PdfDictionary preferences;
	
	/// <summary>
	/// オブジェクトのバイナリ情報
	/// </summary>
	private byte[] oryginalCompressedData;
	
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="data"></param>
	/// <param name="dictionary"></param>
	public PdfStreamObject(byte[] data, PdfDictionary dictionary)
		: base(PdfObjectType.Stream)
	{
		// The dictionary is kept as given; GetFilterList reads /Filter from it on every decode.
		this.preferences          = dictionary;
		// Stored exactly as read from the file; every decode starts again from these bytes.
		this.oryginalCompressedData = data;
	}
	
	/// <summary>
	/// 辞書を返す
	/// </summary>
	/// <returns></returns>
	public PdfDictionary Dictionary()
	{
		return preferences;
	}
	
	/// <summary>
	/// オブジェクトのバイナリ情報を返す
	/// </summary>
	/// <returns></returns>
	public byte[] Data()
	{
		return oryginalCompressedData;
	}
	
	/// <summary>
	/// バイナリ情報からデータを抜き出す
	/// </summary>
	/// <returns></returns>
	public System.IO.MemoryStream DecodeStream()
	{
		// Each filter decodes the previous filter's output, so buf is replaced as the chain
		// advances.
		byte[]buf = this.Data();
		System.IO.MemoryStream memStream = null;

		// The list is null only when the dictionary has no /Filter key; it can be empty when
		// /Filter is neither a name nor an array, or when the name is not recognised.
		IList<StreamFilter> filterList = GetFilterList();
		if (filterList != null)
		{
			for (int i = 0; i < filterList.Count; i++)
			{
				StreamFilter pdfFilter = filterList[i];
				memStream = pdfFilter.Decode(buf);
				// With a single filter its stream is the result, so no copy is made; with several,
				// the output is copied into buf for the next filter.
				if ( filterList.Count != 1 )
				{
					buf = memStream.ToArray();
				}
			}
		}
		else // filterList = null かもしれないのでマニュアルにデータを抜く
		{
			// No /Filter means the data is not encoded, so the raw bytes are copied unchanged.
			// After Write the stream position is at its end.
			memStream = new MemoryStream();
			memStream.Write(this.oryginalCompressedData,0,this.oryginalCompressedData.Length);
		}
		
		return memStream;
	}
	/// <summary>
	/// デコードしたデータのバッファを返す
	/// </summary>
	/// <returns></returns>
	public byte[] GetDecodedBytes()
	{
		// Null here means the filter list was empty, so the raw bytes are returned instead.
		MemoryStream memStream = this.DecodeStream();
		
		if (memStream != null)
		{
			// GetBuffer returns the stream's whole internal array, which can be longer than the
			// decoded data.
			return memStream.GetBuffer();
		}
	//memStream.ToArray()は重過ぎ GetBufferに変更
		return this.oryginalCompressedData;
	}
	/// <summary>
	/// "- -"を削る
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public static string ExtractCMapName(string value)
	{
		string hexCode = string.Empty;
		// A value with no hyphen gives an empty string, and ParseCMap then treats the CMap as not
		// Identity-H.
		int index = value.IndexOf("-", StringComparison.Ordinal);
		if (index != -1)
		{
			int iEndIndex = value.IndexOf("-", index, StringComparison.Ordinal);
			index = value.IndexOf(" ", index, StringComparison.Ordinal) + 1;
			hexCode = value.Substring(index, iEndIndex - index);
			hexCode = hexCode.Trim();
		}
		return hexCode;
	}

	public static Hashtable ParseCMap(byte[] dataBytes, out int n, out bool directAccsess)
	{
		// Each byte becomes one char with the same numeric value, so the CMap text is read byte
		// for byte.
		string bcmapText = string.Empty;
		for (int count = 0; count <= dataBytes.Length - 1; count++)
		{
			bcmapText += (char)dataBytes[count];
		}
		string typeBcmap = ExtractCMapName(bcmapText);

		directAccsess = typeBcmap.Contains("Identity-H");
		
		Hashtable kerningPairs = new Hashtable();
		int index = 0;
		// Key width defaults to 2 digits and becomes 4 when the /Encoding section up to the next
		// "def" holds begincodespacerange but not begincmap.
		int subs = 2;
		
		// "/Encoding"タイプの見出し
		index = bcmapText.IndexOf("/Encoding", index, StringComparison.Ordinal);
		n = subs;
		if (index != -1)
		{
			int t = bcmapText.IndexOf("def", index, StringComparison.Ordinal);
			string s = bcmapText.Substring(index, t - index);
			if (s.Contains("begincmap"))  
			{
				n = subs; 
			}
			else if (s.Contains("begincodespacerange"))  
			{
				n = 4; 
			}
			
		}
		// The helper moves index past the block it reads, so each search continues after it.
		// Hashtable.Add throws if two blocks give the same key.
		while (true)
		{
			index = bcmapText.IndexOf("begincidchar", index, StringComparison.Ordinal);
			if (index == -1)
			{
				break;
			}
			Hashtable kx = createCmapListPsCidChar(bcmapText, ref index);
			foreach (DictionaryEntry de in kx)
			{					
				kerningPairs.Add(de.Key, de.Value);
			}
		}
		// Range blocks are searched again from the start of the text, and the search stops early
		// at a block that yields no entries.
		index = 0;
		while (true)
		{
			index = bcmapText.IndexOf("begincidrange", index, StringComparison.Ordinal);
			if (index == -1)
			{
				break;
			}
			Hashtable kx = createCmapListPsCidRange(bcmapText, ref index, n);
			if( kx.Count == 0)
			{
				break;
			}
			foreach (DictionaryEntry de in kx)
			{
				kerningPairs.Add(de.Key, de.Value);
			}
		}
		return kerningPairs;
	}

	private static Hashtable createCmapListPsCidRange(string bcmapText, ref int index, int n)
	{
		string resouceOriginalInfo = string.Empty;
		for (int i = index - 1; i >= 0 && i < bcmapText.Length && bcmapText[i] != '\n'; i--)
		{
			resouceOriginalInfo += bcmapText[i];
		}
		// 13 is the length of "begincidrange", so parsing starts just after the keyword and runs
		// to the next "end".
		index = index + 13;
		int endIndex = bcmapText.IndexOf("end", index, StringComparison.Ordinal);
		string cidRangeInfo = bcmapText.Substring(index, endIndex - index);
		string[] cidRangeLines = cidRangeInfo.Split('\n');
		
		Hashtable kerningPair = new Hashtable();
		foreach (string cidRangeLine in cidRangeLines)
		{
			// A line without "]" has the form <start> <end> <code>. For example "<0010> <0012>
			// <0041>" with n = 4 gives keys "0016", "0017" and "0018" mapped to "A", "B" and "C".
			if (!cidRangeLine.Contains("]"))
			{
				string[] cidRangeInfos = cidRangeLine.Split('<', '>');
				int nInfoLine = 0;
				int startValue = 0;
				int endValue = 0;
				var sjisCodes = new List<int>();
				foreach (string info in cidRangeInfos)
				{
					if (!string.IsNullOrEmpty(info.Trim()))
					{
						nInfoLine++;
						int value = System.Convert.ToInt32(info.Trim(), 16);
						if (nInfoLine == 1) 
						{
							startValue = value;
						}
						else if (nInfoLine == 2)
						{
							endValue = value;
						}
						else
						{
							sjisCodes.Add(value);
							break;
						}
					}
				}
				if( sjisCodes.Count > 0 )
				{
					int sjisCode = sjisCodes[0];
					// Keys are decimal strings padded with zeros to width n. The loop stops once
					// the code passes char.MaxValue.
					for (int j = startValue; j <= endValue && sjisCode >= 0 && sjisCode <= char.MaxValue; j++)
					{
						string key = j.ToString("D", System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
						while (n > key.Length)
						{
							key = "0" + key;
						}
						char value = (char)sjisCode;
						kerningPair.Add(key, value.ToString());
						sjisCode++;
					}
				}
			}
			else
			{
				// A bracket line such as "<0001> <0002> [<00410042> <0043>]" pairs each code in
				// the range with one bracketed entry in order. Codes beyond the number of entries
				// are skipped.
				string[] resouceOriginalInfos = cidRangeLine.Split('[', ']');
				string startValueInfo = string.Empty;
				string unicodeValueInfo = string.Empty;
				int iInfoLine = 0;
				foreach (string info in resouceOriginalInfos)
				{
					if (!string.IsNullOrEmpty(info.Trim()))
					{
						iInfoLine = iInfoLine + 1;
						if (iInfoLine == 1) 
						{
							startValueInfo = info;
						}
						else if (iInfoLine == 2)
						{
							unicodeValueInfo = info;
						}
					}
				}
				string[] startValueInfos = startValueInfo.Split('<', '>');
				int startValue = 0;
				int endValue = 0;
				iInfoLine = 0;
				foreach (string info in startValueInfos)
				{
					if (!string.IsNullOrEmpty(info.Trim()))
					{
						iInfoLine = iInfoLine + 1;
						int value = System.Convert.ToInt32(info.Trim(), 16);
						if (iInfoLine == 1) 
						{
							startValue = value;
						}
						if (iInfoLine == 2)
						{
							endValue = value;
						}
					}
				}
				string[] unicodeValueInfos = unicodeValueInfo.Split('<', '>');
				var unicodeValues = new List<string>();
				foreach (string info in unicodeValueInfos)
				{
					if (!string.IsNullOrEmpty(info.Trim()))
					{
						unicodeValues.Add(info);
					}
				}
				for (int j = startValue; j <= endValue && j - startValue < unicodeValues.Count; j++)
				{
					string key = j.ToString("D", System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
					while (n > key.Length)
					{
						key = "0" + key;
					}
					string value = unicodeValues[j - startValue];
					string entryValue = string.Empty;
					// Each group of 4 hex digits becomes one char, so "00410042" becomes "AB".
					// Trailing digits that do not fill a group are ignored.
					for (int k = 0; k + 4 <= value.Length; k = k + 4)
					{
						string charCode = value.Substring(k, 4);
						int code = System.Convert.ToInt32(charCode, 16);
						entryValue += (char)code;
					}
					kerningPair.Add(key, entryValue);
				}
			}
		}
		return kerningPair;
	}

	private static Hashtable createCmapListPsCidChar(string bcmapText, ref int index)
	{
		string resourceOriginalInfo = string.Empty;
		for (int i = index - 1; i >= 0 && i < bcmapText.Length && bcmapText[i] != '\n'; i--)
		{
			resourceOriginalInfo += bcmapText[i];
		}
		int endIndex = bcmapText.IndexOf("end", index, StringComparison.Ordinal);
		List<string> cidCharInfo = new List<string>();
		// Every <...> token up to the next "end" is collected in order, and index is left just
		// past the last token read.
		while (index < endIndex)
		{
			int begIndex = bcmapText.IndexOf('<', index) + 1;
			if ( begIndex == 0 ) break;
			int lIndex = bcmapText.IndexOf('>', begIndex) - 1;
			string charInfo = bcmapText.Substring(begIndex, lIndex - begIndex + 1);
			cidCharInfo.Add(charInfo);
			index = lIndex + 1;
		}
		Hashtable kerningPair = new Hashtable();

		// Tokens are taken in pairs of source code and destination. Source keys keep their hex
		// text unpadded, and an unpaired last token is dropped.
		for (int i = 0; i < cidCharInfo.Count - 1; i += 2)
		{
			string key = cidCharInfo[i + 1];
			if (key.Length == 4)
			{
				// A 4-digit destination is read as one hex code point.
				int value = System.Convert.ToInt32(key, 16);
				string entryValue = char.ConvertFromUtf32(value);
				kerningPair.Add(cidCharInfo[i], entryValue);
			}
			else
			{					
				// For longer destinations, the ASCII bytes of the hex text are decoded as
				// big-endian UTF-16, so each two text characters become one char.
				var ascEncod = new System.Text.ASCIIEncoding();
				byte[] btk = ascEncod.GetBytes(key);
				
				System.Text.Encoding encoding = System.Text.Encoding.BigEndianUnicode;
				char[] chr = encoding.GetChars(btk);
				string src = string.Empty;
				foreach (char resChar in chr)
				{
					src += resChar;
				}
				kerningPair.Add(cidCharInfo[i], src);
			}
		}
		return kerningPair;
	}

	/// <summary>
	/// 辞書の/Filterからフィルタの一覧を作る
	/// </summary>
	/// <returns></returns>
	private IList<StreamFilter> GetFilterList()
	{
		List<StreamFilter> filterList = null;
		StreamFilter pdfFilter = null;
		object obj = this.preferences.ObjectList[("/Filter")];
		if (obj != null)
		{
			filterList = new List<StreamFilter>();
			
			// The /Filter entry is stored as a pair, and its Target is the name or array holding
			// the filter names.
			PdfObject pdfObject = ((PdfObjectPair)obj).Target();
			
			PdfArray pdfArray;
			int n;
			switch (pdfObject.TypeOfPdfObject)
			{
				case PdfObjectType.Array:
					pdfArray = (PdfArray)(pdfObject);
					for (n = 0; n < pdfArray.Elements().Count; n++)
					{
						// Unlike the single-name case, a null filter from an unknown name is added
						// here.
						pdfFilter = GetFilter(pdfArray.Elements()[n]);
						filterList.Add(pdfFilter);
					}
					break;
				case PdfObjectType.Name:
					pdfFilter = GetFilter(pdfObject);
					if (pdfFilter != null)
					{
						filterList.Add(pdfFilter);
					}
					break;
			}
		}
		return filterList;
	}

	/// <summary>
	/// 名前オブジェクトからフィルタを作る
	/// </summary>
	/// <param name="pdfObject"></param>
	/// <returns></returns>
	private static StreamFilter GetFilter(PdfObject pdfObject)
	{
		// The cast throws InvalidCastException if an array element is not a name.
		StreamFilter pdfFilter = CreateFilter((PdfName)pdfObject);
		return pdfFilter;
	}
	
	/// <summary>
	/// フィルタ名に対応するフィルタを作る
	/// </summary>
	/// <param name="filterName">Filter Name.</param>
	/// <returns></returns>
    private static StreamFilter CreateFilter(PdfName filterName)
    {
		string filterNameText = filterName.ToString();
        StreamFilter f = null;
        // An unknown name returns null. /ASCIIHexDecode maps to UnsupportedStreamFilter.
        switch (filterNameText)
        {
            case "/ASCIIHexDecode":
                f = new UnsupportedStreamFilter();
                break;
            case "/ASCII85Decode":
                f = new Ascii85Decoder();
                break;
            case "/CCITTFaxDecode":
                f = new CcittDecodeFilter();
                break;
            case "/FlateDecode":
                f = new DeflateDecompressor();
                break;
            case "/LZWDecode":
                f = new LzwDecodeFilter();
                break;
            default:
                break;
        }

        return f;
    }
    
}
