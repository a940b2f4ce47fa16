/*
 * Reads one named font from a PDF resource dictionary and collects its properties into a
 * PdfFontInfo. The constructor looks the font up through the FontSource and then runs the private
 * readers in a fixed order. Each reader pulls one entry (Encoding, BaseFont, FontFile3,
 * CIDToGIDMap, Widths, Subtype or ToUnicode) and resolves indirect references through the same
 * source. Several readers hand results back through fields rather than return values: ReadEncoding
 * fills the encoding and differences, GetWidths fills the first and last char codes, and
 * GetCharCode2Glyph overwrites the bytes-per-code and CID flag. Missing entries leave the defaults
 * in place, so a font lacking these entries still yields a PdfFontInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;

/// <summary>
/// Font loader: a class used to get the properties from a PDF Font dictionary.
/// </summary>
sealed class PdfFontLoader
{

    /// <summary>
    /// The source used to get objects.
    /// </summary>
    FontSource pdfLiter;

    /// <summary>
    /// The resource dictionary holding the fonts.
    /// </summary>
    PdfDictionary resources;

    /// <summary>
    /// The Pdf Font Encoding.
    /// </summary>
    PdfFontEncoding fontEncoding;

    /// <summary>
    /// The encoding differences.
    /// </summary>
    string[] diffs;

    /// <summary>
    /// Number of bytes in a character code
    /// </summary>
    int BytesNumberInOneCharCode = 2;

    /// <summary>
    /// A flag whether the font uses CIDs.
    /// </summary>
    bool isCID = false;

    /// <summary>
    /// First Char.
    /// </summary>
    int firstChar;

    /// <summary>
    /// Last Char.
    /// </summary>
    int lastChar;

    /// <summary>
    /// Built once in the constructor and returned by GetFontInfo; every call returns this same
    /// instance, so a change made by one caller is seen by later callers.
    /// </summary>
    PdfFontInfo ps = null;

    /// <summary>
    /// The constructor of PdfFontLoader.
    /// </summary>
    /// <param name="pdfLiter">The source used to get objects.</param>
    /// <param name="resources">The resource dictionary holding the fonts.</param>
    /// <param name="fontName">The Font Name.</param>
    public PdfFontLoader(FontSource pdfLiter, PdfDictionary resources, string fontName)
    {
        // Set to 2 so that a font without a readable CIDToGIDMap stream reports two bytes per
        // code; GetCharCode2Glyph may overwrite it further down.
        BytesNumberInOneCharCode = 2;
        ps = new PdfFontInfo();
        this.resources = resources;
        this.pdfLiter = pdfLiter;

        fontEncoding = PdfFontEncoding.Undefined;

        // An unknown font name yields an empty Font dictionary rather than null, so the readers
        // below still run and fall back to their defaults.
        PdfDictionary fontDict = this.GetItemFromFontComponetDictionary(fontName);
        ps.SetFontName(fontName);
        // Must run before SetDifferences and SetEncoding, which copy the diffs and fontEncoding
        // fields that this call fills.
        ReadEncoding(fontDict);
        ps.SetDifferences(diffs);
        ps.SetEncoding(fontEncoding);
        ps.SetBaseFont(GetBaseFont(fontDict));
        ps.SetFontFile(GetFontData(fontDict));
        // GetCharCode2Glyph writes BytesNumberInOneCharCode and isCID as out arguments, so it has
        // to come before SetFlags and SetIsEmbedded below, which read those fields.
        ps.SetGlyphMap(GetCharCode2Glyph(fontDict));
        // GetWidths also sets the firstChar and lastChar fields, which is why SetFirstChar and
        // SetLastChar follow it; the returned 256-entry widths array is what goes to
        // SetFontMatrix.
        ps.SetFontMatrix(GetWidths(fontDict));
        ps.SetFirstChar(firstChar);
        ps.SetLastChar(lastChar);
        ps.SetFlags(BytesNumberInOneCharCode);
        ps.SetSubType(GetFontSubType(fontDict));
        ps.SetIsEmbedded(isCID);
        ps.SetCharMap(GetToUnicode(fontDict));

    }

    /// <summary>
    /// Gets the loaded font information.
    /// </summary>
    /// <returns>
    /// The PdfFontInfo instance.
    /// </returns>
    public PdfFontInfo GetFontInfo()
    {
        return ps;
    }

    /// <summary>
    /// Get the Font Component Dictionary.
    /// </summary>
    /// <returns>
    /// The Font Component Dictionary.
    /// </returns>
    PdfDictionary GetFontComponetDictionary()
    {
        // Returns null when the resources' Font entry is not a dictionary;
        // GetItemFromFontComponetDictionary checks for that.
        PdfDictionary fontsDictionary = null;
        PdfObject obj = pdfLiter.GetPdfObject(resources, "Font");
        if (obj.TypeOfPdfObject == PdfObjectType.Dictionary)
        {
            fontsDictionary = (PdfDictionary)obj;
        }

        return fontsDictionary;
    }

    /// <summary>
    /// Get the dictionary of a font from the Font Component Dictionary, ignoring a heading "/" of its name.
    /// </summary>
    /// <param name="item">The font name.</param>
    /// <returns>
    /// The font dictionary.
    /// </returns>
    PdfDictionary GetItemFromFontComponetDictionary(string item)
    {
        // The name must be non-empty, since Substring(0, 1) throws on an empty string; with the
        // slash stripped, "/F1" and "F1" find the same entry.
        string subStr = item.Substring(0, 1);
        if (subStr == "/")
        {
            item = item.Substring(1, item.Length - 1);
        }
        PdfDictionary fontsDictionary = this.GetFontComponetDictionary();
        var fontDictionary = new PdfDictionary(PdfDictionaryType.Font);
        if (fontsDictionary != null)
        {
            // A name missing from the Font dictionary gives null here, and the empty dictionary
            // built above is returned.
            object tmpFontDictionary = fontsDictionary.ObjectList[item];
            if (tmpFontDictionary != null)
            {
                PdfObject obj = ((PdfObjectPair)tmpFontDictionary).Target();
                // Only an indirect reference that resolves to an indirect object is followed; a
                // font dictionary stored directly in the Font dictionary is not taken, and the
                // empty dictionary is returned instead.
                if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    obj = pdfLiter.GetPdfObject((PdfIndirectReference)obj);
                    if (obj.TypeOfPdfObject == PdfObjectType.Indirect)
                    {
                        obj = ((PdfIndirectReference2)obj).GetReferencedObject();
                        fontDictionary = (PdfDictionary)obj;
                    }
                }

            }
        }
        return fontDictionary;
    }

    /// <summary>
    /// Get the Base Font.
    /// </summary>
    /// <param name="fontDictionary">The Font Dictionary.</param>
    /// <returns>
    /// The Base Font name.
    /// </returns>
    static string GetBaseFont(PdfDictionary fontDictionary)
    {
        string baseFont = string.Empty;
        object obj = fontDictionary.ObjectList["BaseFont"];
        if (obj != null)
        {
            obj = ((PdfObjectPair)obj).Target();
            // Reads "BaseFont", so the stored base font is the font's own name.
            baseFont = ((PdfName)obj).GetName();
        }
        return baseFont;
    }

    /// <summary>
    /// Get the Font Descriptor Dictionary.
    /// </summary>
    /// <param name="fontDictionary">The Font Dictionary.</param>
    /// <returns>
    /// The Font Descriptor Dictionary, or null when the font has neither a descriptor nor descendant fonts.
    /// </returns>
    PdfDictionary GetFontDescriptorDictionary(PdfDictionary fontDictionary)
    {
        var descriptorDictionary = new PdfDictionary(PdfDictionaryType.Font);
        object fontDescriptor = fontDictionary.ObjectList["FontDescriptor"];
        // With no FontDescriptor of its own, the descriptor is looked for on the first entry of
        // DescendantFonts.
        if (fontDescriptor == null)
        {
            object descendantFonts = fontDictionary.ObjectList["DescendantFonts"];
            if (descendantFonts == null)
            {
                // Null is returned only when both FontDescriptor and DescendantFonts are absent; a
                // DescendantFonts entry that leads to no descriptor leaves the empty dictionary
                // created above.
                descriptorDictionary = null;
            }
            else
            {
                PdfObject descendantFont = ((PdfObjectPair)descendantFonts).Target();
                if (descendantFont.TypeOfPdfObject == PdfObjectType.Array)
                {
                    var descendantFontArray = (PdfArray)descendantFont;
                    // Only the first element is examined, and only when it is an indirect
                    // reference; a dictionary stored directly in the array is passed over.
                    if (descendantFontArray.Elements().Count > 0 && descendantFontArray.Elements()[0].TypeOfPdfObject == PdfObjectType.IndirectReference)
                    {
                        PdfObject indirectObject = pdfLiter.GetPdfObject((PdfIndirectReference)descendantFontArray.Elements()[0]);
                        if (indirectObject != null && indirectObject.TypeOfPdfObject == PdfObjectType.Indirect)
                        {
                            indirectObject = ((PdfIndirectReference2)indirectObject).GetReferencedObject();
                            fontDescriptor = ((PdfDictionary)indirectObject).ObjectList["FontDescriptor"];
                        }
                    }
                }
            }
        }

        if (fontDescriptor != null)
        {
            descriptorDictionary = ResolveDictionary(fontDescriptor);
        }
        return descriptorDictionary;

    }

    /// <summary>
    /// Resolve the dictionary an entry refers to.
    /// </summary>
    /// <param name="value">The entry.</param>
    /// <returns>
    /// The referenced dictionary.
    /// </returns>
    PdfDictionary ResolveDictionary(object value)
    {
        // Falls back to an empty dictionary so callers can look up keys without a null check; a
        // direct dictionary value also ends up as this empty dictionary, because only indirect
        // references are followed.
        var dictionary = new PdfDictionary(PdfDictionaryType.Font);
        if (value != null)
        {
            PdfObject target = ((PdfObjectPair)value).Target();
            if (target.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                PdfObject resolved = pdfLiter.GetPdfObject((PdfIndirectReference)target);
                if (resolved != null)
                {
                    if (resolved.TypeOfPdfObject == PdfObjectType.Indirect)
                    {
                        PdfObject referenced = ((PdfIndirectReference2)resolved).GetReferencedObject();
                        dictionary = (PdfDictionary)referenced;
                    }
                }
            }
        }
        return dictionary;
    }

    FontTableReader GetFontData(PdfDictionary fontDictionary)
    {

        FontTableReader fontD = null;
        PdfDictionary obj = this.GetFontDescriptorDictionary(fontDictionary);

        // No descriptor means no embedded font program can be found, so null is returned.
        if (obj == null)
        {
            return null;
        }
        // Only FontFile3 is read; a descriptor that carries FontFile or FontFile2 instead yields
        // null.
        object value = obj.ObjectList["FontFile3"];
        if (value != null)
        {
            PdfObject fontFileReference = ((PdfObjectPair)value).Target();

            if (fontFileReference.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                PdfObject tObj = pdfLiter.GetPdfObject((PdfIndirectReference)fontFileReference);
                if (tObj.TypeOfPdfObject == PdfObjectType.Indirect)
                {
                    tObj = ((PdfIndirectReference2)tObj).GetReferencedObject();
                }
                if (tObj.TypeOfPdfObject == PdfObjectType.Stream)
                {
                    var pdfs = (PdfStreamObject)tObj;
                    // FontTableReader receives the decoded bytes, that is, the stream data after
                    // its filters have been applied.
                    byte[] data = pdfs.GetDecodedBytes();
                    fontD = new FontTableReader(data);
                }
            }
        }

        return fontD;


    }

    Hashtable GetToUnicode(PdfDictionary fontDictionary)
    {
        object value = fontDictionary.ObjectList["ToUnicode"];
        // An absent or unreadable ToUnicode entry gives an empty table, not null.
        Hashtable toUnicodeHashtable = new Hashtable();
        if (value != null)
        {
            PdfObject fontFileReference = ((PdfObjectPair)value).Target();
            if (fontFileReference.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                fontFileReference = pdfLiter.GetPdfObject((PdfIndirectReference)fontFileReference);
                if (fontFileReference.TypeOfPdfObject == PdfObjectType.Indirect)
                {
                    fontFileReference = ((PdfIndirectReference2)fontFileReference).GetReferencedObject();
                }
            }
            // The ToUnicode value is read as a dictionary whose entries each point to a stream;
            // the text of each stream is stored under that entry's key.
            if (fontFileReference.TypeOfPdfObject == PdfObjectType.Dictionary)
            {
                var entries = (PdfDictionary)fontFileReference;
                foreach (string key in entries.ObjectList.Keys)
                {
                    fontFileReference = ((PdfObjectPair)entries.ObjectList[key]).Target();
                    // Entries that are not indirect references are skipped and add nothing to the
                    // table.
                    if (fontFileReference.TypeOfPdfObject == PdfObjectType.IndirectReference)
                    {
                        fontFileReference = pdfLiter.GetPdfObject((PdfIndirectReference)fontFileReference);
                        if (fontFileReference.TypeOfPdfObject == PdfObjectType.Indirect)
                        {
                            fontFileReference = ((PdfIndirectReference2)fontFileReference).GetReferencedObject();
                        }
                        if (fontFileReference.TypeOfPdfObject == PdfObjectType.Stream)
                        {
                            var pdfs = (PdfStreamObject)fontFileReference;
                            PdfDictionary dict1 = pdfs.Dictionary();
                            var filter = (PdfObjectPair)dict1.ObjectList["Filter"];
                            // With no Filter the raw stream bytes are used as they are; otherwise
                            // the decoded bytes are used.
                            byte[] data = filter == null ? pdfs.Data() : pdfs.GetDecodedBytes();
                            var tmpStr = string.Empty;
                            if (data != null)
                            {
                                int count = 0;
                                // Each byte becomes one char with the same value, so bytes 0x41
                                // 0x42 give "AB" and values above 127 become U+0080 to U+00FF,
                                // with no multi-byte decoding.
                                for (; count < data.Length; count++)
                                {
                                    tmpStr += (char)data[count];
                                }
                            }
                            toUnicodeHashtable.Add(key, tmpStr);
                        } // if
                    }
                }
            }
        }
        return toUnicodeHashtable;


    }

    Hashtable GetCharCode2Glyph(PdfDictionary fontDictionary)
    {
        object value = fontDictionary.ObjectList["CIDToGIDMap"];
        // Stays empty when there is no CIDToGIDMap stream, in which case BytesNumberInOneCharCode
        // and isCID keep their values.
        Hashtable character2Glyph = new Hashtable();
        if (value != null)
        {
            PdfObject fontFileReference = ((PdfObjectPair)value).Target();
            // Only an indirect reference is followed; any direct value leaves the table empty.
            if (fontFileReference.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                fontFileReference = pdfLiter.GetPdfObject((PdfIndirectReference)fontFileReference);
                if (fontFileReference.TypeOfPdfObject == PdfObjectType.Indirect)
                {
                    fontFileReference = ((PdfIndirectReference2)fontFileReference).GetReferencedObject();
                }
                if (fontFileReference.TypeOfPdfObject == PdfObjectType.Stream)
                {
                    var pdfs = (PdfStreamObject)fontFileReference;
                    PdfDictionary dict1 = pdfs.Dictionary();
                    var filter = (PdfObjectPair)dict1.ObjectList["Filter"];
                    byte[] data = filter == null ? pdfs.Data() : pdfs.GetDecodedBytes();
                    if (data != null)
                    {
                        // ParseCMap also sets the bytes-per-code and CID flag fields through its
                        // out parameters, replacing the defaults of 2 and false.
                        character2Glyph = PdfStreamObject.ParseCMap(data, out BytesNumberInOneCharCode, out isCID);
                    }
                } // if
            }
        }
        return character2Glyph;
    }

    void ReadEncoding(PdfDictionary fontDictionary)
    {
        // The Encoding entry is either a direct encoding name or an indirect reference to an
        // encoding dictionary with BaseEncoding and Differences.
        object fontEncoding1 = fontDictionary.ObjectList["Encoding"];
        if (fontEncoding1 != null)
        {
            PdfObject pdfFileReference = ((PdfObjectPair)fontEncoding1).Target();
            if (pdfFileReference.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                PdfObject resolved = pdfLiter.GetPdfObject((PdfIndirectReference)pdfFileReference);
                if (resolved != null)
                {
                    if (resolved.TypeOfPdfObject == PdfObjectType.Indirect)
                    {
                        PdfObject referenced = ((PdfIndirectReference2)resolved).GetReferencedObject();

                        PdfDictionary encodingFli = (PdfDictionary)referenced;
                        var pdfFileReference1 = (PdfObjectPair)encodingFli.ObjectList["BaseEncoding"];

                        if (pdfFileReference1 != null)
                        {
                            // pdfFileReference is replaced by the BaseEncoding value so the enum
                            // parse below uses it; without BaseEncoding it stays an indirect
                            // reference and fontEncoding stays Undefined.
                            pdfFileReference = pdfFileReference1.Target();
                        }

                        var pdfFileReference2 = (PdfObjectPair)encodingFli.ObjectList["Differences"];
                        if (pdfFileReference2 != null)
                        {
                            var array = (PdfArray)pdfFileReference2.Target();

                            IList<PdfObject> codeAndDifferVals = array.Elements();
                            // diffs keeps the Differences array element by element, codes and
                            // glyph names alike, so a code followed by two names becomes three
                            // strings; an element that is neither a number nor a name stays null.
                            diffs = new string[codeAndDifferVals.Count];

                            for (int i = 0; i < codeAndDifferVals.Count; i++)
                            {
                                PdfObject typeValue = codeAndDifferVals[i];
                                if (typeValue == null)
                                {
                                    diffs[i] = null;
                                }
                                else if (typeValue.TypeOfPdfObject == PdfObjectType.Number)
                                {
                                    // InvariantCulture keeps the number's text free of locale
                                    // formatting such as a comma decimal separator.
                                    diffs[i] = ((PdfNumber)typeValue).GetValue().ToString(CultureInfo.InvariantCulture);
                                }
                                else if (typeValue.TypeOfPdfObject == PdfObjectType.Name)
                                {
                                    diffs[i] = ((PdfName)typeValue).GetName();
                                }
                            }
                        }
                    }
                }
            }
            // Reached for a direct encoding name, or for an encoding dictionary whose BaseEncoding
            // was found.
            if (pdfFileReference != null && pdfFileReference.TypeOfPdfObject != PdfObjectType.IndirectReference)
            {
                string encodingMode = pdfFileReference.ToString();
                // MacRoman is renamed to MacRomanEncoding to match the enum member; any other text
                // must equal an enum member name, as Enum.Parse throws ArgumentException
                // otherwise.
                if (encodingMode == "MacRoman")
                {
                    encodingMode = "MacRomanEncoding";
                }

                fontEncoding = (PdfFontEncoding)Enum.Parse(typeof(PdfFontEncoding), encodingMode);
            }
        }
    }

    PdfFontSubType GetFontSubType(PdfDictionary fontDictionary)
    {
        PdfFontSubType subType = PdfFontSubType.Undefined;
        // Undefined is returned when Subtype is absent or is neither a name nor a number.
        object obj = fontDictionary.ObjectList["Subtype"];
        if (obj != null)
        {
            PdfObject pdfType = ((PdfObjectPair)obj).Target();
            if (pdfType != null)
            {
                if (pdfType.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    PdfObject indirectReference = pdfLiter.GetPdfObject((PdfIndirectReference)pdfType);
                    // An indirect Subtype that does not resolve to an indirect object leaves the
                    // subtype Undefined.
                    if (indirectReference == null || indirectReference.TypeOfPdfObject != PdfObjectType.Indirect)
                    {
                        return subType;
                    }
                    indirectReference = ((PdfIndirectReference2)indirectReference).GetReferencedObject();
                    var pdfDictionary = (PdfDictionary)indirectReference;
                    var tmpPdfType = (PdfObjectPair)pdfDictionary.ObjectList["Subtype"];
                    pdfType = tmpPdfType.Target();
                    string objName = ((PdfName)obj).GetName();
                    subType = (PdfFontSubType)Enum.Parse(typeof(PdfFontSubType), objName);
                    return subType;
                }
            }
            if (pdfType != null && pdfType.TypeOfPdfObject == PdfObjectType.Name)
            {
                string name = ((PdfName)pdfType).GetName();
                subType = (PdfFontSubType)Enum.Parse(typeof(PdfFontSubType), name);
            }
            else if (pdfType != null && pdfType.TypeOfPdfObject == PdfObjectType.Number)
            {
                // A numeric subtype becomes a member name by prefixing "NumberType", so a value of
                // 1 parses as NumberType1.
                string number = "NumberType" + ((PdfNumber)pdfType).GetValue();
                subType = (PdfFontSubType)Enum.Parse(typeof(PdfFontSubType), number);
            }
        }
        return subType;
    }

    double[] GetWidths(PdfDictionary fontDictionary)
    {
        // Widths are indexed by character code over 0 to 255; codes not covered by the Widths
        // array stay 0.
        var widths = new double[256];
        int firstChar = 0;
        object obj = fontDictionary.ObjectList["FirstChar"];
        if (obj != null)
        {
            // Both the local and the field are set; when FirstChar is absent the local defaults to
            // 0, while the field keeps its earlier value.
            firstChar = (int)((PdfNumber)((PdfObjectPair)obj).Target()).GetValue();
            this.firstChar = firstChar;
        }
        object lastCharValue = fontDictionary.ObjectList["LastChar"];
        if (lastCharValue != null)
        {
            lastChar = (int)((PdfNumber)((PdfObjectPair)lastCharValue).Target()).GetValue();
        }
        object obj1 = fontDictionary.ObjectList["Widths"];
        if (obj1 != null)
        {
            PdfObject pdfType = ((PdfObjectPair)obj1).Target();
            if (pdfType.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                pdfType = pdfLiter.GetPdfObject((PdfIndirectReference)pdfType);
                if (pdfType.TypeOfPdfObject == PdfObjectType.Indirect)
                {
                    pdfType = ((PdfIndirectReference2)pdfType).GetReferencedObject();
                    if (pdfType.TypeOfPdfObject == PdfObjectType.Array)
                    {
                        var widthsArray = (PdfArray)pdfType;
                        IList<PdfObject> widthsArrayVals = widthsArray.Elements();
                        for (int i = 0; i < widthsArrayVals.Count; i++)
                        {
                            // Element i belongs to code FirstChar + i: with FirstChar 32 and
                            // Widths [250 333], widths[32] = 250 and widths[33] = 333; codes
                            // outside 0 to 255 are dropped.
                            int index = i + firstChar;
                            if (index < 0 || index >= widths.Length)
                            {
                                continue;
                            }
                            widths[index] = ((PdfNumber)widthsArrayVals[i]).GetValue();
                        }
                    }
                }
            }
            else if (pdfType.TypeOfPdfObject == PdfObjectType.Array)
            {
                // A Widths array stored directly gets the same FirstChar-offset mapping as the
                // indirect case above.
                var widthsArray = (PdfArray)pdfType;
                IList<PdfObject> widthsArrayVals = widthsArray.Elements();
                for (int i = 0; i < widthsArrayVals.Count; i++)
                {
                    int index = i + firstChar;
                    if (index < 0 || index >= widths.Length)
                    {
                        continue;
                    }
                    widths[index] = ((PdfNumber)widthsArrayVals[i]).GetValue();
                }
            }
        }
        return widths;
    }

    IList<int> GetCidToGidMap(PdfDictionary fontDictionary)
    {
        var retVal = new List<int>();
        // Unlike GetCharCode2Glyph, this reads CIDToGIDMap from the font descriptor and returns
        // null when there is no descriptor or no such entry.
        PdfDictionary pdfDictionary = GetFontDescriptorDictionary(fontDictionary);
        if (pdfDictionary == null)
        {
            return null;
        }
        object value = pdfDictionary.ObjectList["CIDToGIDMap"];
        if (value == null)
        {
            return null;
        }
        if (value != null)
        {
            PdfObject value1 = ((PdfObjectPair)value).Target();
            if (value1.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                value1 = pdfLiter.GetPdfObject((PdfIndirectReference)value1);
                if (value1.TypeOfPdfObject == PdfObjectType.Indirect)
                {
                    value1 = ((PdfIndirectReference2)value1).GetReferencedObject();
                }
                if (value1.TypeOfPdfObject == PdfObjectType.Stream)
                {
                    var stream = (PdfStreamObject)value1;
                    byte[] bytes = stream.GetDecodedBytes();
                    int count = 0;
                    for (; count < bytes.Length; count++)
                    {
                        // Zero bytes are dropped, so bytes 00 05 00 07 give [5, 7], and a list
                        // position no longer matches the byte's position in the stream.
                        if (bytes[count] != 0)
                        {
                            retVal.Add(bytes[count]);
                        }
                    }
                } // if
            }
        }
        return retVal;
    }
}
