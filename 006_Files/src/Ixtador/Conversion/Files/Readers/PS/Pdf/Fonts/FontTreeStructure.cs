/*
 * Resolves one font resource, named by its tag, from a page's resources and gathers what the
 * reader needs to show its text into a LoadedFont exposed through CurrentFontProperties. The
 * constructor does all the work: it finds the font dictionary and then calls helpers that read the
 * encoding and Differences, BaseFont, the embedded FontFile2 program, the ToUnicode CMap, Widths,
 * Subtype and CharProcs. Several helpers hand back side results through private fields rather than
 * return values, so each must run before its field is copied into the LoadedFont. A missing or
 * unresolvable entry falls back to a default such as an empty dictionary or table, a zero-filled
 * width array or an Undefined enum value.
 */
using Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
namespace Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts
{
    /// <remarks>
    /// Font tree structure.
    /// 
    /// </remarks>
    /// <summary> This class handles the different way of passing the fonts like direct type1, type0 (composite fonts)
    /// and type1 embedded fonts.
    /// </summary>
    /// <RefClassDiagram>
    /// <Path>1</Path>
    /// <Level>1</Level>
    /// <Side>R</Side>
    /// </RefClassDiagram>
    internal sealed class FontTreeStructure
    {
        /// <summary>
        /// Gets currentFontProperties.
        /// </summary>
        public LoadedFont CurrentFontProperties
        {
            get
            {
                // Returns the object filled by the constructor; it is never replaced afterwards,
                // so callers share the same instance.
                return currentFontProperties;
            }
        }
        /// <summary>
        /// Pdf Data grabber.
        /// </summary>
        private IPdfDataExposer pdfDataGrabber;

        /// <summary>
        /// Resource dictionary.
        /// </summary>
        private PdfDictionary resources;

        /// <summary>
        /// Font encoding.
        /// </summary>
        private PdfFontEncoding currentFontEncoding;

        /// <summary>
        /// Differences array.
        /// </summary>
        private System.String[] differences;

        /// <summary>
        /// No of bytes in CMap table.
        /// </summary>
        private int noOfBytesInCMAPTable;

        /// <summary>
        /// Boolean to check whether its a identity CMap table.
        /// </summary>
        private bool isIdentityCMap;

        /// <summary>
        /// Width start variable.
        /// </summary>
        private int widthStart;

        /// <summary>
        /// Width end variable.
        /// </summary>
        private int widthEnd;

        /// <summary>
        /// currentFontProperties.
        /// </summary>
        private LoadedFont currentFontProperties;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pdfDataGrabber"> Pdf data grabber.</param>
        /// <param name="resources"> Resources dictionary.</param>
        /// <param name="tagName"> Tag name.</param>
        public FontTreeStructure(IPdfDataExposer pdfDataGrabber, PdfDictionary resources, System.String tagName)
        {
            // Two bytes per code is the default; it only changes when a ToUnicode stream is parsed
            // in GetCMAPTable, which overwrites this field through an out argument.
            this.noOfBytesInCMAPTable = 2;
            this.currentFontProperties = new LoadedFont();
            this.resources = resources;
            this.pdfDataGrabber = pdfDataGrabber;
            // Stays Undefined unless the font dictionary has an Encoding entry whose name can be
            // parsed.
            this.currentFontEncoding = PdfFontEncoding.Undefined;
            // This gets the pdfdictionary for the current font object.
            PdfDictionary curFontObjDic = this.GetFontObjectDictionary(tagName);
            // This updates the fonts with its properties.
            this.currentFontProperties.TagName = tagName;
            // Must run before the next two lines, because it is the only place that sets the
            // differences and currentFontEncoding fields they copy.
            this.FindCurrentEncodingAndDifferencesArray(curFontObjDic);
            this.currentFontProperties.Differences = this.differences;
            this.currentFontProperties.FontEncoding = this.currentFontEncoding;
            this.currentFontProperties.BaseFontName = FindBaseFont(curFontObjDic);
            this.currentFontProperties.CurrentFontFile2 = this.GetFontFile(curFontObjDic);
            // Sets noOfBytesInCMAPTable and isIdentityCMap as a side effect, so it has to come
            // before those fields are copied further down.
            this.currentFontProperties.CMapTable = this.GetCMAPTable(curFontObjDic);
            // Fills widthStart and widthEnd from FirstChar and LastChar, which is why the two
            // lines after it read those fields only now.
            this.currentFontProperties.GlyphsWidthsArray = this.GetWidths(curFontObjDic);
            this.currentFontProperties.WidthStart = this.widthStart;
            this.currentFontProperties.WidthEnd = this.widthEnd;
            this.currentFontProperties.NoOfBytesInCMapTable = this.noOfBytesInCMAPTable;
            this.currentFontProperties.FontSubType = this.GetFontSubType(curFontObjDic);
            this.currentFontProperties.IsIdentityCMap = this.isIdentityCMap;
            this.currentFontProperties.CharProcs = this.GetCharProcs(curFontObjDic);
        }

        /// <summary>
        /// Gets font object dictionary.
        /// </summary>
        /// <returns> Font dictionary.</returns>
        private PdfDictionary GetFontDictionary()
        {
            PdfDictionary fontDictionary = null;
            // Looks up the Font entry of the resources through the data exposer; any result other
            // than a dictionary leaves fontDictionary null.
            PdfObject obj = this.pdfDataGrabber.GetKnownDirectObject(this.resources, "Font");
            if (obj.TypeOfPdfObject == PdfObjectType.Dictionary)
            {
                fontDictionary = (PdfDictionary)obj;
            }
            return fontDictionary;
        }

        /// <summary>
        /// Gets font object dictionary.
        /// </summary>
        /// <param name="tagName"> Tag name.</param>
        /// <returns> Font object dictionary.</returns>
        private PdfDictionary GetFontObjectDictionary(System.String tagName)
        {
            // The tag arrives as a PDF name such as "/F1" and the lookup uses "F1"; the tag must
            // be non-empty, since Substring(0, 1) throws on an empty string.
            if (tagName.Substring(0, 1) == "/")
            {
                tagName = tagName.Substring(1, tagName.Length - 1);
            }
            PdfDictionary fontDictionary = this.GetFontDictionary();
            PdfDictionary fontObject = new PdfDictionary(PdfDictionaryType.Font);
            if (fontDictionary != null)
            {
                // The node for the tag is read by key; an absent tag gives null and the empty Font
                // dictionary is returned.
                PdfDictionaryNode fontDic = (PdfDictionaryNode)fontDictionary.ObjectList[tagName];
                if (fontDic != null)
                {
                    PdfObject obj = fontDic.Object;
                    // Only an indirect reference that resolves to an indirect object is accepted;
                    // a font dictionary written inline leaves the empty dictionary in place.
                    if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                    {
                        obj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                        if (obj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                        {
                            obj = ((PdfIndirectObject)obj).Object;
                            fontObject = (PdfDictionary)obj;
                        }
                    }
                }
            }
            return fontObject;
        }

        /// <summary>
        /// Gets base font.
        /// </summary>
        /// <param name="fontDic"> Font dictionary.</param>
        /// <returns> Base font.</returns>
        private static System.String FindBaseFont(PdfDictionary fontDic)
        {
            System.String baseFont = System.String.Empty;
            // Returns an empty string when BaseFont is absent; a present value is assumed to be a
            // name and is cast without a check.
            PdfDictionaryNode fonttag = (PdfDictionaryNode)fontDic.ObjectList["BaseFont"];
            if (fonttag != null)
            {
                PdfObject obj = fonttag.Object;
                baseFont = ((PdfName)obj).Name;
            }
            return baseFont;
        }

        /// <summary>
        /// Gets font descripter.
        /// </summary>
        /// <param name="fontDic"> Font dictionary.</param>
        /// <returns> Font descripter object dictionary.</returns>
        private PdfDictionary GetFontDescripter(PdfDictionary fontDic)
        {
            // Starts as an empty dictionary, so a composite font whose descendant cannot be
            // resolved returns an empty dictionary, not null.
            PdfDictionary objFntDescriptor = new PdfDictionary(PdfDictionaryType.Font);
            PdfDictionaryNode desFnt = null;
            // A simple font carries FontDescriptor directly; when it does not, the first entry of
            // DescendantFonts is tried, as a composite (Type0) font keeps its descriptor there.
            if ((desFnt = (PdfDictionaryNode)fontDic.ObjectList["FontDescriptor"]) == null)
            {
                PdfDictionaryNode desFntNode = (PdfDictionaryNode)fontDic.ObjectList["DescendantFonts"];
                if (desFntNode == null)
                {
                    // Null only when the font has neither FontDescriptor nor DescendantFonts;
                    // GetFontFile and GetCIDSet treat null as "no descriptor".
                    objFntDescriptor = null;
                }
                else
                {
                    PdfObject pObj = desFntNode.Object;
                    if (pObj.TypeOfPdfObject == PdfObjectType.Array)
                    {
                        PdfArray pArr = (PdfArray)pObj;
                        // Only the first descendant is used, and only when it is an indirect
                        // reference; an inline descendant dictionary is not examined.
                        if (pArr.ObjectList.Count > 0 && pArr.ObjectList[0].TypeOfPdfObject == PdfObjectType.IndirectReference)
                        {
                            pObj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)pArr.ObjectList[0]);
                            if (pObj != null && pObj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                            {
                                pObj = ((PdfIndirectObject)pObj).Object;
                                desFnt = (PdfDictionaryNode)((PdfDictionary)pObj).ObjectList["FontDescriptor"];
                            }
                        }
                    }
                }
            }
            if (desFnt != null)
            {
                // The descriptor node itself must hold an indirect reference; otherwise the helper
                // returns an empty dictionary.
                objFntDescriptor = this.GetDictionaryFromIndirectObject(desFnt);
            }
            return objFntDescriptor;
        }

        /// <summary>
        /// Gets dictionary from indirect object.
        /// </summary>
        /// <param name="objFntDescriptor"> Font descripter object.</param>
        /// <returns>Pdf dictionary.</returns>
        private PdfDictionary GetDictionaryFromIndirectObject(object objFntDescriptor)
        {
            // Takes the node as object and casts it; any form other than an indirect reference to
            // an indirect object yields this empty dictionary.
            PdfDictionary dic = new PdfDictionary(PdfDictionaryType.Font);
            if (objFntDescriptor != null)
            {
                PdfObject obj = ((PdfDictionaryNode)objFntDescriptor).Object;
                if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    PdfObject pObject = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                    if (pObject != null && pObject.TypeOfPdfObject == PdfObjectType.IndirectObject)
                    {
                        dic = (PdfDictionary)((PdfIndirectObject)pObject).Object;
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Gets FontFile2.
        /// </summary>
        /// <param name="fontDic"> Font dictionary.</param>
        /// <returns> Getting FontFile2.</returns>
        private FontFile2 GetFontFile(PdfDictionary fontDic)
        {
            FontFile2 fontFile2 = null;
            // Null from the descriptor lookup ends the search at once; an empty descriptor simply
            // has no FontFile2 key and also gives null.
            PdfDictionary dic = this.GetFontDescripter(fontDic);
            if (dic == null)
            {
                return null;
            }
            PdfDictionaryNode cur = (PdfDictionaryNode)dic.ObjectList["FontFile2"];
            if (cur != null)
            {
                PdfObject obj = cur.Object;
                // The FontFile2 entry is only followed when it is an indirect reference; the
                // resolved object is unwrapped and must be a stream to be used.
                if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    obj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                    if (obj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                    {
                        obj = ((PdfIndirectObject)obj).Object;
                    }
                    if (obj.TypeOfPdfObject == PdfObjectType.Stream)
                    {
                        PdfStream ps = (PdfStream)obj;
                        PdfDictionaryNode dicNode = (PdfDictionaryNode)((PdfStream)obj).BaseDictionary.ObjectList["Filter"];
                        // The stream is always decoded, whatever its Filter entry, and the decoded
                        // bytes are handed to FontFile2 to parse the TrueType tables.
                        fontFile2 = new FontFile2(ps.GetDecodedStreamArray());
                    }
                }
            }
            return fontFile2;
        }

        /// <summary>
        /// Gets CharProcs.
        /// </summary>
        /// <param name="fontDic"> Font dictionary.</param>
        /// <returns>CharProcs.</returns>
        private Hashtable GetCharProcs(PdfDictionary fontDic)
        {
            // The result is never null: a font without CharProcs gets an empty table.
            PdfDictionaryNode charProcs = (PdfDictionaryNode)fontDic.ObjectList["CharProcs"];
            Hashtable cPProcs = new Hashtable();
            if (charProcs != null)
            {
                PdfObject obj = charProcs.Object;
                // CharProcs may be inline or an indirect reference; either way it must end up as a
                // dictionary mapping glyph names to streams.
                if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    obj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                    if (obj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                    {
                        obj = ((PdfIndirectObject)obj).Object;
                    }
                }
                if (obj.TypeOfPdfObject == PdfObjectType.Dictionary)
                {
                    PdfDictionary pDic = (PdfDictionary)obj;
                    foreach (System.String keyName in pDic.ObjectList.Keys)
                    {
                        obj = ((PdfDictionaryNode)pDic.ObjectList[keyName]).Object;
                        // Only glyph entries given as indirect references to streams are kept; any
                        // other entry is skipped and has no key in the result.
                        if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                        {
                            obj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                            if (obj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                            {
                                obj = ((PdfIndirectObject)obj).Object;
                            }
                            if (obj.TypeOfPdfObject == PdfObjectType.Stream)
                            {
                                PdfStream ps = (PdfStream)obj;
                                byte[] streamArray;
                                // A stream without a Filter entry is used as stored; otherwise it
                                // is decoded first.
                                if (((PdfStream)obj).BaseDictionary.ObjectList["Filter"] == null)
                                {
                                    streamArray = ((PdfStream)obj).ByteArray;
                                }
                                else
                                {
                                    streamArray = ps.GetDecodedStreamArray();
                                }
                                System.String contents = System.String.Empty;
                                if (streamArray != null)
                                {
                                    for (int i = 0; i < streamArray.Length; i++)
                                    {
                                        // Each byte becomes the char with the same code (0 to
                                        // 255), so the procedure text keeps its bytes one for one.
                                        contents += (char)streamArray[i];
                                    }
                                }
                                // Keys are the glyph names from the dictionary, so each name
                                // appears once and Add will not meet a duplicate.
                                cPProcs.Add(keyName, contents);
                            }
                        }
                    }
                }
            }
            return cPProcs;
        }

        /// <summary>
        /// Gets CMAP table.
        /// </summary>
        /// <param name="fontDic"> Font dictionary.</param>
        /// <returns> CMAP table.</returns>
        private Hashtable GetCMAPTable(PdfDictionary fontDic)
        {
            // The result is never null: a font without ToUnicode gets an empty table and the CMap
            // fields keep their defaults of 2 and false.
            PdfDictionaryNode toUnicode = (PdfDictionaryNode)fontDic.ObjectList["ToUnicode"];
            Hashtable cMapTable = new Hashtable();
            if (toUnicode != null)
            {
                PdfObject obj = toUnicode.Object;
                // ToUnicode is only read when it is an indirect reference resolving to a stream.
                if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    obj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                    if (obj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                    {
                        obj = ((PdfIndirectObject)obj).Object;
                    }
                    if (obj.TypeOfPdfObject == PdfObjectType.Stream)
                    {
                        PdfStream ps = (PdfStream)obj;
                        byte[] streamArray;
                        if (((PdfStream)obj).BaseDictionary.ObjectList["Filter"] == null)
                        {
                            streamArray = ((PdfStream)obj).ByteArray;
                        }
                        else
                        {
                            streamArray = ps.GetDecodedStreamArray();
                        }
                        if (streamArray != null)
                        {
                            // GetCharacters parses the CMap text into the table and writes the
                            // code width in bytes and the identity flag straight into this
                            // object's fields.
                            cMapTable = PdfStream.GetCharacters(streamArray, out this.noOfBytesInCMAPTable, out this.isIdentityCMap);
                        }
                    }
                }
            }
            return cMapTable;
        }

        /// <summary>
        /// This function finds the current fonts's encoding and differences.
        /// </summary>
        /// <param name="fontObjectDic"> Font dictionary.</param>
        private void FindCurrentEncodingAndDifferencesArray(PdfDictionary fontObjectDic)
        {
            // Encoding is either a name, parsed directly below, or an indirect reference to an
            // encoding dictionary whose BaseEncoding and Differences are read here.
            PdfDictionaryNode encodingnode = (PdfDictionaryNode)fontObjectDic.ObjectList["Encoding"];
            if (encodingnode != null)
            {
                PdfObject obj = encodingnode.Object;
                if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    PdfObject pObj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                    if (pObj != null && pObj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                    {
                        PdfDictionary encDic = (PdfDictionary)((PdfIndirectObject)pObj).Object;
                        PdfDictionaryNode baseEncodingnode = (PdfDictionaryNode)encDic.ObjectList["BaseEncoding"];
                        if (baseEncodingnode != null)
                        {
                            // Replacing obj with the BaseEncoding name lets the parse below run;
                            // without BaseEncoding obj stays the indirect reference and the
                            // encoding remains Undefined.
                            obj = baseEncodingnode.Object;
                        }
                        PdfDictionaryNode diffnode = (PdfDictionaryNode)encDic.ObjectList["Differences"];
                        // If the encoding dictionary has no Differences array, the list is empty
                        // and the differences stay null.
                        IList<PdfObject> differencesArray = diffnode == null ? new List<PdfObject>() : ((PdfArray)diffnode.Object).ObjectList;
                        // One slot per array element, in order, so code numbers and glyph names
                        // stay interleaved as in the file.
                        this.differences = diffnode == null ? null : new System.String[differencesArray.Count];
                        for (int index = 0; index < differencesArray.Count; index++)
                        {
                            PdfObject pObject = differencesArray[index];
                            if (pObject == null)
                            {
                                this.differences[index] = null;
                            }
                            else
                            {
                                if (pObject.TypeOfPdfObject == PdfObjectType.Number)
                                {
                                    // A number in Differences gives the code of the name that
                                    // follows it; for example [32 /space /exclam] becomes {"32",
                                    // "space", "exclam"}, the invariant culture keeping the digits
                                    // the same on every machine.
                                    this.differences[index] = ((PdfNumber)pObject).Value.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (pObject.TypeOfPdfObject == PdfObjectType.Name)
                                {
                                    // Elements that are neither numbers nor names leave their slot
                                    // null, just like null elements.
                                    this.differences[index] = ((PdfName)pObject).Name;
                                }
                            }
                        }
                    }
                }
                // Skipped when obj is still an indirect reference, so only a direct name or a
                // BaseEncoding name is parsed.
                if (obj != null && obj.TypeOfPdfObject != PdfObjectType.IndirectReference)
                {
                    System.String fontEncodingString = obj.ToString();
                    // "Identity-H" cannot be an enum member name because of the hyphen, so it is
                    // mapped to IdentityH before parsing.
                    if (fontEncodingString == "Identity-H")
                    {
                        fontEncodingString = "IdentityH";
                    }
                    // Enum.Parse throws ArgumentException for any encoding name that has no
                    // matching PdfFontEncoding member.
                    this.currentFontEncoding =
                        (PdfFontEncoding)Enum.Parse(typeof(PdfFontEncoding), fontEncodingString);
                }
            }
        }

        /// <summary>
        /// Gets font sub type.
        /// </summary>
        /// <param name="fontObjectDic"> Font dictionary.</param>
        /// <returns> Font sub type.</returns>
        private PdfFontSubType GetFontSubType(PdfDictionary fontObjectDic)
        {
            // Remains Undefined when Subtype is absent or is of a type not handled below.
            PdfFontSubType pfst = PdfFontSubType.Undefined;
            PdfDictionaryNode fontSubTypeDic = (PdfDictionaryNode)fontObjectDic.ObjectList["Subtype"];
            if (fontSubTypeDic != null)
            {
                PdfObject obj = fontSubTypeDic.Object;
                if (obj != null && obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    PdfObject pObj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                    if (pObj != null && pObj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                    {
                        // For an indirect Subtype the resolved object is read as a dictionary and
                        // its "SubType" key, with that casing, supplies the name.
                        obj = ((PdfDictionaryNode)((PdfDictionary)((PdfIndirectObject)pObj).Object).ObjectList["SubType"]).Object;
                        System.String sb = ((PdfName)obj).Name;
                        pfst = (PdfFontSubType)Enum.Parse(typeof(PdfFontSubType), sb);
                    }
                }
                else if (obj != null && obj.TypeOfPdfObject == PdfObjectType.Name)
                {
                    System.String sb = ((PdfName)obj).Name;
                    pfst = (PdfFontSubType)Enum.Parse(typeof(PdfFontSubType), sb);
                }
                else if (obj != null && obj.TypeOfPdfObject == PdfObjectType.Number)
                {
                    // A numeric subtype is turned into a member name, for example 1 gives "Type1"
                    // and 3 gives "Type3".
                    System.String sb = "Type" + ((PdfNumber)obj).Value.ToString();
                    pfst = (PdfFontSubType)Enum.Parse(typeof(PdfFontSubType), sb);
                }
            }
            return pfst;
        }

        /// <summary>
        /// Gets widths.
        /// </summary>
        /// <param name="fontDic"> Font dictionary.</param>
        /// <returns> Widths.</returns>
        private double[] GetWidths(PdfDictionary fontDic)
        {
            // Always 256 slots indexed by character code; codes with no width stay 0.
            double[] widths = new double[256];
            int firstChar = 0;
            PdfDictionaryNode firstTag = (PdfDictionaryNode)fontDic.ObjectList["FirstChar"];
            if (firstTag != null)
            {
                // FirstChar offsets the Widths array: entry 0 belongs to code FirstChar; when it
                // is absent the offset is 0 and widthStart keeps its previous value.
                firstChar = (int)((PdfNumber)firstTag.Object).Value;
                this.widthStart = firstChar;
            }
            PdfDictionaryNode lasttag = (PdfDictionaryNode)fontDic.ObjectList["LastChar"];
            if (lasttag != null)
            {
                // LastChar is only recorded in widthEnd; it does not limit the copy below, which
                // is bounded by the array length.
                this.widthEnd = (int)((PdfNumber)lasttag.Object).Value;
            }
            PdfDictionaryNode widthtag = (PdfDictionaryNode)fontDic.ObjectList["Widths"];
            if (widthtag != null)
            {
                PdfObject obj = widthtag.Object;
                // Widths may be an indirect reference or inline; both branches copy in the same
                // way.
                if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    obj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                    if (obj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                    {
                        obj = ((PdfIndirectObject)obj).Object;
                        if (obj.TypeOfPdfObject == PdfObjectType.Array)
                        {
                            IList<PdfObject> widthArray = ((PdfArray)obj).ObjectList;
                            for (int widthIndex = 0; widthIndex < widthArray.Count; widthIndex++)
                            {
                                int code = widthIndex + firstChar;
                                // Codes outside 0 to 255 are dropped; for example FirstChar 32
                                // with widths [250, 333] sets slot 32 to 250 and slot 33 to 333.
                                if (code >= 0 && code < widths.Length)
                                {
                                    widths[code] = ((PdfNumber)widthArray[widthIndex]).Value;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (obj.TypeOfPdfObject == PdfObjectType.Array)
                    {
                        IList<PdfObject> widthArray = ((PdfArray)obj).ObjectList;
                        for (int widthIndex = 0; widthIndex < widthArray.Count; widthIndex++)
                        {
                            int code = widthIndex + firstChar;
                            if (code >= 0 && code < widths.Length)
                            {
                                widths[code] = ((PdfNumber)widthArray[widthIndex]).Value;
                            }
                        }
                    }
                }
            }
            return widths;
        }

        /// <summary>
        /// Get CIDSet.
        /// </summary>
        /// <param name="fontDic"> Font dictionary.</param>
        /// <returns> CIDSet.</returns>
        private IList<int> GetCIDSet(PdfDictionary fontDic)
        {
            List<int> cIdSet = new List<int>();
            // Returns null when the font has no descriptor or the descriptor has no CIDSet;
            // otherwise a list, possibly empty.
            PdfDictionary dic = this.GetFontDescripter(fontDic);
            if (dic == null)
            {
                return null;
            }
            PdfDictionaryNode cur = (PdfDictionaryNode)dic.ObjectList["CIDSet"];
            if (cur == null)
            {
                return null;
            }
            if (cur != null)
            {
                PdfObject obj = cur.Object;
                // CIDSet is only read when it is an indirect reference resolving to a stream,
                // which is always decoded.
                if (obj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    obj = this.pdfDataGrabber.GetIndirectObject((PdfIndirectReference)obj);
                    if (obj.TypeOfPdfObject == PdfObjectType.IndirectObject)
                    {
                        obj = ((PdfIndirectObject)obj).Object;
                    }
                    if (obj.TypeOfPdfObject == PdfObjectType.Stream)
                    {
                        byte[] cIDSetData = ((PdfStream)obj).GetDecodedStreamArray();
                        // Add only non-zero bytes.
                        for (int i = 0; i < cIDSetData.Length; i++)
                        {
                            // The list holds each non-zero byte value of the decoded stream in
                            // order, not the positions of set bits.
                            if (cIDSetData[i] != 0)
                            {
                                cIdSet.Add((int)cIDSetData[i]);
                            }
                        }
                    }
                }
            }
            return cIdSet;
        }
    }
}
