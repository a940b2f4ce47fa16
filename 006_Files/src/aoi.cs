/*
 * Reads tables from TrueType and OpenType fonts, the cross-reference table and objects of a PDF
 * file, and DXF geometry, and holds the attributes of a text style. The font readers all share one
 * FontTableReader: each constructor seeks its own table and then reads it in order, so
 * HorizontalMetrics builds its header and glyph-count readers first and seeks its own table last.
 * PdfDocumentReader fills an index of object offsets with ReadXref, and its lookup methods then
 * parse objects from the same StreamReader when first asked for them, keeping each result in a
 * registry. Every parse seeks the underlying stream, so the reader's position is state shared by
 * all of its methods. LwPolylineShape turns its vertex list into polylines and circular arcs once
 * the vertices and their count have been set.
 */
using System;
using System.Collections.Generic;
using Ixtador.Conversion.Files.Readers;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;
using System.IO;
using System.Globalization;

/// <summary>
/// Used for reading from the index to location table; only used in TrueType and OpenType files.
/// </summary>
sealed class LocaTable {

    #region Instance Fields

    /// <summary>
    /// Holds numOfGlyphs + 1 byte offsets, so glyph i's outline data runs from entry i up to entry
    /// i + 1; with 10 glyphs there are 11 entries.
    /// </summary>
    private int[] _offsetList;

#endregion

    #region Constructor
    /// <summary>
    /// An indexToLocFormat of 1 reads 32-bit entries, and any other value reads 16-bit entries.
    /// Either way, a glyph count that does not match the table's length throws
    /// FileReadingException.
    /// </summary>
    public LocaTable(FontTableReader fp, int numOfGlyphs, int indexToLocFormat) {

        // Positions the reader at the start of the table, so the loops below consume its entries
        // in order.
        int locaLength = fp.SeekTable(TableType.Loca);
        // The entry count is checked against this length, not against locaLength.
        int lengthOfList = fp.GetTableLength(3);

        // Allocated even when the table is missing, so GetOffsets then returns numOfGlyphs + 1
        // zeros rather than null.
        _offsetList = new int[numOfGlyphs + 1];

        //zero means the table is not there
        if (locaLength != 0) {
            // The loops below overwrite this entry with the first value read.
            this._offsetList[0] = 0;
            //it is a long datatype
            if (indexToLocFormat == 1) {
                // Integer division lets a little trailing padding pass; with 11 entries, a length
                // of 44 to 47 bytes is accepted and 48 is not.
                if ((lengthOfList / 4) != (numOfGlyphs + 1))
                    throw new FileReadingException("corrupted file");

                for (int i = 0; i <= numOfGlyphs; i++) {
                    // Each read moves the reader 4 bytes forward.
                    this._offsetList[i] = (int)fp.ReadUInt32();
                }

            }//it is a short datatype
            else {
                // With 11 entries, a length of 22 or 23 bytes passes this check.
                if ((lengthOfList / 2) != (numOfGlyphs + 1))
                    throw new FileReadingException("corrupted file");

                for (int i = 0; i <= numOfGlyphs; i++) {
                    // The short format stores half the real offset, so a stored 16 becomes byte
                    // offset 32.
                    this._offsetList[i] = (int)fp.ReadUInt16() * 2;
                }
            }
        }

    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns the array itself, so a caller's change to an entry is seen by every other caller.
    /// </summary>
    public int[] GetOffsets() {
        return _offsetList;
    }

    #endregion
}

/// <summary>
/// A DXF shape holding an insertion point and a scale factor.
/// </summary>
sealed class ScaledDxfPointShape : Ixtador.Conversion.Files.Readers.Dxf.LorderiaDxfShape {

    #region Instance Fields

    float _insertPointX;

    float _insertPointY;

    float _insertPointZ;

    float _scaleFactor;

    #endregion

    #region Constructors

    public ScaledDxfPointShape()
        : base()
    {
        // A shape whose scale is never set reports 1, while its insertion point stays at the
        // origin.
        this._scaleFactor = 1;
    }

    #endregion

    #region Public Methods

    public float GetX() {
        return this._insertPointX;
    }

    public void SetX(float value) {
        this._insertPointX = value;
    }

    public float GetY() {
        return this._insertPointY;
    }

    public void SetY(float value) {
        this._insertPointY = value;
    }

    public float GetZ() {
        return this._insertPointZ;
    }

    public void SetZ(float value) {
        this._insertPointZ = value;
    }

    public float GetScale() {
        return this._scaleFactor;
    }

    public void SetScale(float value) {
        this._scaleFactor = value;
    }

    #endregion
}

/// <summary>
/// Used for reading the cross-reference table and the objects it points to; used in PDF documents only.
/// According to the PDF specification, the PDF cross-reference table should begin 
/// with the keyword 'xref'.  Reading starts at the given byte position, which should hold both the cross-reference table
/// and the trailer that follows it.
/// </summary>
sealed class PdfDocumentReader {

    #region Instance Fields

    /// <summary>
    /// Holds the first object number of the current xref subsection, taken from its header line.
    /// </summary>
    private int _offset;

    /// <summary>
    /// One entry for each in-use xref row. The entry's value is the object's byte offset, and its
    /// IndirectReference carries the object and generation numbers. The lookups scan this list in
    /// order, so the first match wins.
    /// </summary>
    private List<PdfNumber> _objectList;

    /// <summary>
    /// Every parse seeks this reader's base stream and discards its buffer, so no method can rely
    /// on the position another method left behind.
    /// </summary>
    private StreamReader _sr;

    /// <summary>
    /// Caches objects that have already been parsed, so a reference is read from the file only
    /// once.
    /// </summary>
    private ObjectRegistry _objectStore;

#endregion

    #region Constructors
    /// <summary>
    /// Reads nothing. ReadXref must run before any lookup, or the index is empty and every lookup
    /// returns null.
    /// </summary>
    public PdfDocumentReader(StreamReader sr) {

        this._objectList = new List<PdfNumber>();
        this._sr = sr;
        this._objectStore = new ObjectRegistry();

    }

    #endregion

    #region Public Methods
    /// <summary>
    /// Fills in values for the list of index objects
    /// </summary>
    /// <param name="byteOffset"></param>
    public void ReadXref(int byteOffset) {
        Stream stream = _sr.BaseStream;

        string s = string.Empty;

        // Discarding the buffer after the seek is needed because StreamReader would otherwise keep
        // returning text buffered from the old position.
        stream.Seek(byteOffset, SeekOrigin.Begin);
        _sr.DiscardBufferedData();

         s = _sr.ReadLine();
         // Skips lines until one mentions xref in any case, or until a line is empty or missing.
         while (!string.IsNullOrEmpty(s) && s != "xref" && !s.ToLower().Contains("xref")) {
             s = _sr.ReadLine();
         }
         
             // Only a line that is exactly "xref" starts table parsing. Any other line that
             // mentions xref drops through to the NotImplementedException below.
             if (s == "xref") {
                 char[] c = new char[1];
                 c[0] = ' ';

                 // read each header/object for new xref table
                 do {
                     // Each pass reads a subsection header such as "0 6": first object number 0,
                     // followed by 6 rows.
                     s = _sr.ReadLine();
                     s = s.Trim();
                     // Reaching the trailer is the only way this method returns normally. Several
                     // subsections before it are handled by the loop.
                     if (s == "trailer") {
                         //contains the end of the xref table
                         //we are done with the xref processing; exit the method
                         return;
                     }

                     string[] headerInfo = s.Split(c);
                     if (headerInfo.Length > 0) {
                         //contains base object and range
                         int.TryParse(headerInfo[0], out this._offset);
                         int endRange = 0;
                         int.TryParse(headerInfo[1], out endRange);
                         // Counter is the object number of the next row. For header "0 6" the rows
                         // are numbered 0 through 5.
                         int counter = this._offset;

                         //look at each individual object reference
                         for (int i = 0; i < endRange; i++) {
                             // A row has the form offset, generation and type, for example
                             // "0000000123 00000 n".
                             s = _sr.ReadLine();
                             s = s.Trim();
                             headerInfo = s.Split(c);

                             if (headerInfo.Length == 0) {
                                 i--;
                                 continue;
                             }

                             // Only rows marked "n" are in use. For row 3 of header "0 6", the row
                             // "0000000123 00000 n" is stored as reference (3, 0) at byte offset
                             // 123.
                             if (headerInfo[2] == "n") {
                                 int byteOffsetNum = 0;
                                 int.TryParse(headerInfo[0], out byteOffsetNum);
                                 int generationNumber = 0;
                                 int.TryParse(headerInfo[1], out generationNumber);
                                 // PdfNumber holds the byte offset as its value, so the lookups
                                 // can seek straight to the object.
                                 PdfNumber indexObject = new PdfNumber(byteOffsetNum);
                                 indexObject.IndirectReference = new PdfIndirectReference(counter, generationNumber);
                                 this._objectList.Add(indexObject);
                             }//if xref item used n
                             // Advances for free rows as well, which keeps the object numbers of
                             // the later rows aligned.
                             counter++;
                         }//for each new xref item
                     }//if valid head line item
                 }while(true);//outer do while
             }//if xref table

         // Reached only when the scan stopped on a line that was not exactly "xref".
         string sRefDirect = s.ToLower();
        if(sRefDirect.Contains("xref")){
            // A line that mentions xref in some other form is reported as unsupported.
            throw new NotImplementedException(ResourceStrings.GetString20());
        }
        else
            throw new FormatException("Could not find xref table");
    }

    /// <summary>
    /// Reads the cross-reference table at the offset held by the input object
    /// </summary>
    /// <param name="obj">The object holding the offset</param>
    public void ReadLengthReference(object obj) {
        // Expects a PdfObjectPair. A number target is used as the byte offset of another xref
        // table, and any other target is ignored. Rows from that table are appended to the
        // existing index without clearing it.
        PdfObject pObj = ((PdfObjectPair)obj).Target();
        if (pObj.TypeOfPdfObject == PdfObjectType.Number) {
            int offset = (int)((PdfNumber)pObj).GetValue();
            ReadXref(offset);
        }
    }

    /// <summary>
    /// Returns the object that the reference points to
    /// </summary>
    /// <param name="indirectRef">The reference object to look for</param>
    public PdfObject ResolveObject(PdfIndirectReference indirectRef) {

        // The null test below treats a null result from the registry as "not cached yet".
        PdfObject o = _objectStore.Find(indirectRef);

        if (o == null) {
            // Linear scan of the index. A reference that is not in the index leaves o null, and
            // null is returned.
            for (int I = 0; I < _objectList.Count; I++) {

                PdfNumber item = _objectList[I];
                if (indirectRef.Equals(item.IndirectReference)) {
                    // Parses the object at its offset. This moves the shared reader.
                    PdfIndirectReference2 dict = RetrieveDictionary((int)item.GetValue());
                    // The registry key is built from the numbers read on the object's own header
                    // line, not from indirectRef.
                    PdfReferenceEntry d = new PdfReferenceEntry(new PdfIndirectReference(dict.GetObjectNumber(), dict.GetGeneration()), dict);
                    _objectStore.Register(d);

                    // Returns the wrapper itself. The parsed value sits inside it as its
                    // referenced object.
                    o = dict;
                    break;
                }//if equals
            }//for each item in the index
        }//if null from object store

        return o;
    }

    /// <summary>
    /// Returns a pdfobject by a reference
    /// </summary>
    /// <param name="indRef">The reference to look for</param>
    public PdfObject GetObject(PdfIndirectReference indRef) {
        PdfObject o = null;

        // Checks the cache first. On a miss, the object is parsed and registered exactly as
        // ResolveObject does it.
        if (_objectStore.Contains(indRef)) {
            o = _objectStore.Find(indRef);
        }
        else {
            for (int I = 0; I < _objectList.Count; I++) {
            
                PdfNumber item = _objectList[I];
                if (indRef.Equals(item.IndirectReference)) {
                    PdfIndirectReference2 dict = RetrieveDictionary((int)item.GetValue());
                    PdfReferenceEntry d = new PdfReferenceEntry(new PdfIndirectReference(dict.GetObjectNumber(), dict.GetGeneration()), dict);
                    _objectStore.Register(d);

                    //found object
                    o = d.Owner();
                    break;
                }//if item.key == key
            }//foreach item in objectList
        }

        return o;
    }

    /// <summary>
    /// Returns a PdfDictionary that reference input points to
    /// </summary>
    /// <param name="indRef">The reference to search for</param>
    public PdfDictionary GetDictionary(PdfIndirectReference indRef) {
        // If the value is not a PdfDictionary, the cast throws InvalidCastException. A null from
        // an unindexed reference is passed through as null.
        return (PdfDictionary)GetObjectValue(indRef);
    }

    /// <summary>
    /// Returns a PdfObject that the reference input points to
    /// </summary>
    /// <param name="indRef">The reference to search for</param>
    public PdfObject GetObjectValue(PdfIndirectReference indRef) {
        PdfObject o = null;

        if (this._objectStore.Contains(indRef)) {
            // Cached entries are stored as PdfIndirectReference2 wrappers, so the parsed value is
            // unwrapped here.
            o = ((PdfIndirectReference2)this._objectStore.Find(indRef)).GetReferencedObject();
        }
        else {
            for (int I = 0; I < this._objectList.Count; I++) {

                PdfNumber item = this._objectList[I];
                if (indRef.Equals(item.IndirectReference)) {
                    PdfIndirectReference2 dict = RetrieveDictionary((int)item.GetValue());
                    PdfReferenceEntry d = new PdfReferenceEntry(new PdfIndirectReference(dict.GetObjectNumber(), dict.GetGeneration()), dict);
                    _objectStore.Register(d);

                    //found object
                    o = d.Owner().GetReferencedObject();
                    break;
                }//if item.key == key
            }//foreach item in objectList
        }

        return o;
    }

    #endregion

    #region Instance Methods

    /// <summary>
    /// Reads the object starting at the given position and returns it.
    /// </summary>
    /// <param name="bytePosition">The position in the file to start reading.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "needs a switch statement")]
    PdfIndirectReference2 RetrieveDictionary(int bytePosition) {

        // The wrapper that is returned. It is created only after the header line yields an object
        // number and a generation number.
        PdfIndirectReference2 dictionary = null;    //return value

        int x;                              //general counter

        // Set by the helpers to the number of characters they consumed, so that x can skip over
        // that text.
        int parseValue = 0;                 //length of the data parsed

        int fileLength = 0;                 //total characters read from file
        // Set once endobj is seen, which ends the outer loop.
        bool isReady = false;               //process ready or not

        string unprocessedString = string.Empty;    //string in file that needs to be changed to usable string

        // Seeks to the byte offset recorded in the xref table.
        _sr.BaseStream.Seek(bytePosition, SeekOrigin.Begin);
        _sr.DiscardBufferedData();

        unprocessedString = _sr.ReadLine();
        // The loop below keeps the line before the first "<<" as the header line; for example "12
        // 0 obj" is kept when the next line is "<< /Type /Page". It also stops at endobj for
        // objects that have no dictionary.
        string headerLine = string.Empty;

        //find the first dictionary
        while(!unprocessedString.Contains("<<") && unprocessedString != "endobj") {
            headerLine = unprocessedString;
            unprocessedString = _sr.ReadLine();
        }

        if (unprocessedString == "endobj") {
            // When endobj comes first, parsing goes on with the line that follows it.
            unprocessedString = this._sr.ReadLine();
        }
        fileLength = (int)unprocessedString.Length;

        char[] i = new char[1] { ' ' };
        unprocessedString = unprocessedString.TrimEnd(i);
        unprocessedString = unprocessedString.TrimStart(i);

        // Joins the header to a dictionary on its own line, so "12 0 obj" and "<< /Type" become
        // "12 0 obj << /Type". The object and generation numbers then land in tokens 0 and 1.
        if (unprocessedString.StartsWith("<<", StringComparison.Ordinal) && headerLine.Length > 0) {
            unprocessedString = headerLine.Trim() + " " + unprocessedString;
        }

        // Splits on single spaces, so runs of spaces produce empty tokens.
        string[] strArray = unprocessedString.Split(i);

        if (strArray.Length > 2) {

            // Convert.ToInt32 throws FormatException when the token is not an integer.
            int iProper = (int)Convert.ToInt32(strArray[0],CultureInfo.InvariantCulture);
            int gProper = (int)Convert.ToInt32(strArray[1],CultureInfo.InvariantCulture);

            // Drops any "<<" joined to the third token, for example "obj<</Type" becomes
            // "obj/Type".
            strArray[2] = strArray[2].Replace("<<", string.Empty);

            dictionary = new PdfIndirectReference2(iProper, gProper);
        }

        //variable for getting the the dictionary's data that is spread
        //in multiple lines of text.

        if (strArray.Length <= 3 && strArray[2] == string.Empty) {
            // When the third token is empty, the body starts on a later line. Blank lines are
            // skipped until text is found.
            do {
                unprocessedString = this._sr.ReadLine();
                fileLength += unprocessedString.Length;

                unprocessedString = unprocessedString.TrimStart(i);
                unprocessedString = unprocessedString.TrimEnd(i);
            }
            while (unprocessedString == string.Empty);
        }
        else {
            unprocessedString = string.Empty;

            // Otherwise the body is rebuilt from token 2 onward, so "12 0 obj << /Type /Page"
            // becomes "obj << /Type /Page ".
            for (x = 2; x < strArray.Length; x++) {
                unprocessedString += strArray[x] + " ";
            }
        }

        // Each pass scans the current text character by character and then reads another line,
        // until endobj is found.
        do {
            x = 0;      //reset counter for each run
            char[] charArray = unprocessedString.Trim().ToCharArray();

            for (; x < charArray.Length; x++) {

                switch (charArray[x]) {
                    // Spaces and closing brackets that are left over from text already parsed are
                    // skipped.
                    case ' ':
                        continue;

                    case '>':
                        continue;

                    case '<':
                        if (x < charArray.Length - 1) {
                            if (charArray[x] == '<') {
                                // charArray is passed by ref, so after a dictionary that spans
                                // several lines it holds the last line read, and parseValue refers
                                // to that line.
                                string d = RetrieveDictionaryDataComplex(ref charArray, 0, out parseValue);

                                int read = 0;
                                // The gathered text is parsed into a dictionary, which becomes the
                                // object held by the wrapper.
                                var temp = PdfDictionary.CreateDirectory(d.ToCharArray(), 0, out read);

                                if (temp != null) {
                                    dictionary.SetReferencedObject(temp);
                                    // x advances only when parsing succeeded. Otherwise the scan
                                    // goes on with the next character.
                                    x += parseValue;
                                }
                            }
                            else {
                                continue;
                            }
                        }
                        else {
                            continue;
                        }
                        break;

                    case '[':
                        // Gathers bracketed text, reading more lines while brackets are still
                        // open, and parses it as the wrapper's object.
                        string f = RetrieveArray(ref charArray, 0, out parseValue);

                        int r = 0;
                        PdfObject tempObj = PdfObject.CreateObject(f.ToCharArray(), 0, out r);

                        dictionary.SetReferencedObject(tempObj);
                        x += parseValue;

                        break;

                    // '=' is handled exactly like the default branch below.
                    case '=':
                        // The first value parsed becomes the wrapper's object. After that, the
                        // rest of the line is tested for a keyword.
                        if (dictionary.GetReferencedObject() == null) {
                            PdfObject o = PdfObject.CreateObject(charArray, 0, out parseValue);

                            dictionary.SetReferencedObject(o);
                            x += parseValue;
                            
                            break;
                        }
                        else {
                            // Collects the text from x to the end of the line.
                            string data = string.Empty;     //holds the numbers as a string
                            for (int I = x; I < charArray.Length; I++) {
                                char c = charArray[I];
                                data += c.ToString();
                            }

                            data = data.TrimStart(i);
                            data = data.TrimEnd(i);

                            // With other text, x is unchanged, so the loop moves on one character
                            // and tests a shorter remainder. For "/X endobj", the remainder
                            // starting at 'e' is "endobj", and that ends parsing.
                            if (data == "endobj") {
                                isReady = true;
                            }
                            else if (data == "stream") {

                                // The dictionary parsed so far must be a PdfDictionary holding
                                // Length, or the cast throws.
                                PdfDictionary lastD = (PdfDictionary)dictionary.GetReferencedObject();
                                // Passes the object's start, because RetrieveStreamData scans
                                // forward from there for the stream keyword.
                                byte[] dt = RetrieveStreamData(lastD, bytePosition);

                                PdfStreamObject stream = new PdfStreamObject(dt, lastD);

                                // The stream object, which carries the dictionary, replaces the
                                // dictionary as the wrapper's object.
                                dictionary.SetReferencedObject(stream);

                                // Any x past the array's end stops the for loop. x is reset before
                                // it is used again.
                                x += charArray.Length + 10; // +10 for keyword stream and extra \n,\r
                            }

                            break;
                        }
                    // Handles numbers, names and keywords exactly as the '=' branch does.
                    default:     //if not able to parse, start getting byte data and also get when to stop
                        if (dictionary.GetReferencedObject() == null) {
                            PdfObject o = PdfObject.CreateObject(charArray, 0, out parseValue);

                            dictionary.SetReferencedObject(o);
                            x += parseValue;

                            break;
                        }
                        else {
                            string data = string.Empty;     //holds the numbers as a string
                            for (int I = x; I < charArray.Length; I++) {
                                char c = charArray[I];
                                data += c.ToString();
                            }

                            data = data.TrimStart(i);
                            data = data.TrimEnd(i);

                            if (data == "endobj") {
                                isReady = true;
                            }
                            else if (data == "stream") {

                                PdfDictionary lastD = (PdfDictionary)dictionary.GetReferencedObject();
                                byte[] dt = RetrieveStreamData(lastD, bytePosition);

                                PdfStreamObject stream = new PdfStreamObject(dt, lastD);

                                dictionary.SetReferencedObject(stream);
                                
                                x += charArray.Length + 10; // +10 for keyword stream and extra \n,\r
                            }

                            break;
                        }//if object = null
                }//switch
            }//for each character

            // The flag can be set inside the switch, which exits the for loop but not this one.
            if (isReady) {
                break;//break from outer while
            }
            else {
                // Each further line is added to the scan until endobj is reached.
                unprocessedString = this._sr.ReadLine();
                fileLength += unprocessedString.Length;

                string received = unprocessedString.TrimEnd(i);
                received = received.TrimStart(i);

                // An endobj line ends parsing without passing through the switch.
                if (received == "endobj") {
                    isReady = true;
                    break;
                }
                else if (received == "stream\0") {

                    PdfDictionary lastD = (PdfDictionary)dictionary.GetReferencedObject();
                    byte[] dt = RetrieveStreamData(lastD, bytePosition);

                    new PdfStreamObject(dt, lastD);
                }

                charArray = received.ToCharArray();
                x = 0;

            }
        }
        while (!isReady);

        // The wrapper's object is whatever was parsed last: a dictionary, an array, a stream or
        // another value.
        return dictionary;
    }

    /// <summary>
    /// Returns the string contained within a pair of square brackets.
    /// </summary>
    /// <param name="charArray">The character array holding the first line of 
    /// data to start parsing from.  Values are returned by reference.</param>
    /// <param name="startPosition">The position in the array to start parsing from.</param>
    /// <param name="lenStrData">Out: the length of the data parsed in this method.</param>
    string RetrieveArray(ref char[] charArray, int startPosition, out int lenStrData) {

        string strData = string.Empty;           //holds the numbers as a string
        // Bracket depth: "[" adds one and "]" subtracts one, so nested arrays close only at depth
        // zero.
        int orBracket = 0;

        int position;

        do
        {
            // Copies the whole rest of the line, including any text after the closing bracket. For
            // "[1 2] /K" the result is "[1 2] /K" at depth zero.
            for (position = startPosition; position < charArray.Length; position++) {
                char c = charArray[position];

                switch (c)
                {
                    case '[':
                        {
                            ++orBracket;
                            strData += '[';
                            break;
                        }
                    case ']':
                        {
                            --orBracket;
                            strData += ']';
                            break;
                        }

                    default:
                        {
                            strData += c.ToString();
                            break;
                        }
                }
            }
            // A line that ends with brackets still open pulls in the next line, joined with a
            // space.
            if (orBracket == 0)
            {
                break;
            }
            else
            {
                string unprocessedString = _sr.ReadLine();
                strData += " ";
                // Replacing the array updates the caller's copy through ref. The next line is
                // again read from startPosition.
                charArray = unprocessedString.ToCharArray();
            }
        }
        while (true);

        // On a single line this is the length of the rest of the line, so "[1 2]" read from 0
        // gives 5. Over several lines it is measured on the last line.
        lenStrData = position - startPosition;
        return strData;
    }

    /// <summary>
    /// Returns a dictionary data retrieved.  Typically more complex dictionaries
    /// will begin with a '<<'.
    /// </summary>
    /// <param name="charArray">The character array holding the first line of 
    /// data to start parsing from.  Values are returned by reference.</param>
    /// <param name="startPosition">The position in the array to start parsing from.</param>
    /// <param name="lenStrData">Out: the length of the data parsed in this method.</param>
    string RetrieveDictionaryDataComplex(ref char[] charArray, int startPosition, out int lenStrData) {

        string strData = string.Empty;           //holds the numbers as a string
        // orDicArrow tracks the depth of "<<"; endPos is the index of the closing ">>" at depth
        // zero, or -1 while it is still open.
        int orDicArrow = 0, len = 0, endPos = -1;    //complex dictionaries within a dictionary

        int position;

        do {
            for (position = startPosition; position < charArray.Length; position++) {
                char c = charArray[position];

                switch (c) {
                    // The outermost "<<" is not copied. Nested ones are written as the word
                    // "orDicArrow", and a single '<' is copied as it is.
                    case '<':
                        {
                            if (position < charArray.Length - 1) {
                                c = charArray[position + 1];
                                if (c == '<') {
                                    ++orDicArrow;

                                    if (orDicArrow > 1) {
                                        strData += "orDicArrow";
                                    }
                                    // Skips the second '<'. The loop increment then moves past the
                                    // pair.
                                    ++position;
                                    

                                    break;
                                }else{
                                    strData += '<';
                                    continue;
                                }
                            }
                            else {
                                strData += '<';
                                continue;
                            }
                        }

                    // A ">>" closing a nested dictionary is written as "dicArrow". The one that
                    // returns the depth to zero records endPos and ends the scan.
                    case '>':
                        {

                            if (position < charArray.Length - 1) {
                                c = charArray[position + 1];
                                if (c == '>') {
                                    --orDicArrow;
                                    if (orDicArrow == 0) {
                                        endPos = position;
                                        // Any position past the end stops the for loop, even after
                                        // the increments that follow.
                                        position = charArray.Length + 10;
                                    }
                                    else {
                                        strData += "dicArrow";
                                    }
                                    ++position;
                                    break;
                                }
                                else
                                {
                                    strData += '>';
                                    continue;
                                }
                            }
                            else {
                                // A '>' in the last column is written as "dicArrow" and leaves the
                                // depth unchanged.
                                strData += "dicArrow";
                                continue;
                            }
                        }

                    default:
                        {
                            strData += c.ToString();
                            break;
                        }
                }
            }

            // A dictionary that is still open pulls in the next line, joined with a space.
            if (orDicArrow == 0) {
                break;
            }
            else {
                len += charArray.Length;
                strData += " ";
                string unprocessedString = _sr.ReadLine();
                charArray = unprocessedString.ToCharArray();
            }
        }
        while (true);

        // For "<< /A 1 >> x" from 0, the text gathered is " /A 1 ", endPos is 8 and the length is
        // 8. The caller then moves x to the second '>', which it skips, and tests " x" as trailing
        // text.
        if (endPos == -1) {
            lenStrData = position - startPosition;
        } else {
            lenStrData = endPos - startPosition;
        }
        return strData;
    }

    /// <summary>
    /// Returns the data contained within the start line ('stream') and end line ('endstream').
    /// </summary>
    /// <param name="dictionary">The PdfDictionary associated with the stream.</param>
    /// <param name="bytePosition">The position in the file to start parsing from.</param>
    byte[] RetrieveStreamData(PdfDictionary dictionary, int bytePosition) {

        // The Length entry of the stream's dictionary gives the number of data bytes.
        object obj = dictionary.ObjectList["Length"];

        PdfObject PdfObject = ((PdfObjectPair)obj).Target();

        int length = 0;
        int key = -1;

        // A zero-length placeholder. It is replaced once the length is known.
        byte[] byteData = new byte[length];

        if (PdfObject.TypeOfPdfObject == PdfObjectType.Number) {
            length = (int)((PdfNumber)PdfObject).GetValue();
        } else {

            // An indirect Length is resolved first. This parses another object and moves the
            // reader, which is why the seek below comes after it.
            PdfObject = this.ResolveObject((PdfIndirectReference)PdfObject);

            // Only a resolved wrapper that holds a number sets the length. Otherwise it stays 0.
            if(PdfObject.TypeOfPdfObject == PdfObjectType.Indirect) {
                PdfIndirectReference2 qq = (PdfIndirectReference2)PdfObject;
                if (qq.GetReferencedObject() != null) {
                    length = (int)((PdfNumber)qq.GetReferencedObject()).GetValue();
                }
            }
        }
        // Bytes are read straight from the base stream below, so the reader's buffer is dropped.
        _sr.DiscardBufferedData();
        Stream bStream = this._sr.BaseStream;

        // Clamps the length to the bytes between the object's start and the end of the file. With
        // a 1000-byte file, an object at 900 and Length 500, only 100 bytes are read; a negative
        // Length becomes 0.
        long available = bStream.Length - bytePosition;
        if (length < 0) {
            length = 0;
        }
        else if (length > available) {
            length = (int)Math.Max(0L, available);
        }
        byteData = new byte[length];

        // Scans forward from the object's start, byte by byte, for the stream keyword.
        bStream.Seek(bytePosition, SeekOrigin.Begin);

        // An 's' with no match in progress sets key to 15. Then 't', 'r', 'e', 'a' and 'm'
        // subtract 5, 4, 3, 2 and 1, giving 10, 6, 3, 1 and 0, so the loop stops right after
        // "stream".
        do {
            int c = bStream.ReadByte();

            int l = 0;
            int n = 0;

            switch ((char)c) {
                case 's':
                    l = 6;
                    n = 15;
                    break;
                case 't':
                    l = 5;
                    n = 10;
                    break;
                case 'r':
                    l = 4;
                    n = 6;
                    break;
                case 'e':
                    l = 3;
                    n = 3;
                    break;
                case 'a':
                    l = 2;
                    n = 1;
                    break;
                case 'm':
                    l = 1;
                    n = 0;
                    break;
                default:
                    break;
            }

            if (l != 0) {
                // With no match in progress, only an 's' starts one.
                if (key == -1) {
                    if (c == 's') {
                        key = n;
                    }
                }
                else {
                    key -= l;
                }
            }
            else {
                // Any byte that is not a keyword letter resets the match.
                key = -1;
            }

        } while(key != 0);

        // A length of 0 or 1 reads no data, so the result is empty or a single zero byte.
        if (length > 1) {

            // Reads the two bytes after the keyword to find out whether the line ends with CR LF
            // or with LF alone.
            bStream.Read(byteData, 0, 2);

            // After "\r\n" the data starts at the next byte, so the buffer is refilled from index
            // 0. For "stream\r\nABC" with length 3, the result is "ABC".
            if (byteData[0] == '\r') {
                bStream.Read(byteData, 0, length);
            }
            else {
                // After a lone '\n', the second byte is already data. For "stream\nABC", 'A' is
                // kept at index 0 and "BC" is read into indexes 1 and 2.
                byteData[0] = byteData[1];

                 bStream.Read(byteData, 1, length - 1);
            }
        }

        char[] r = new char[1] { ' ' };

        string readLine = string.Empty;

        // With its buffer emptied, the reader continues from the base stream's current position,
        // after the data. It skips lines through ENDSTREAM in any case, which leaves
        // RetrieveDictionary to continue after that line.
        do {
            readLine = _sr.ReadLine();
            readLine = readLine.TrimStart(r);
            readLine = readLine.TrimEnd(r);
            readLine = readLine.ToUpper(CultureInfo.CurrentCulture);
        }
        while (readLine != "ENDSTREAM");


        return byteData;
    }

    #endregion
}

/// <summary>
/// Holds the attributes of a text style.
/// </summary>
sealed class TextStyle2 {

    #region Instance Fields

    string _fontName;

    float _width;

    float _oblique;

    float _height;

    float _spacing;

    int _charset;

    int _alignment;

    int _weight;

    int _layer;

    bool _isBold;

    bool _isItalic;

    /// <summary>
    /// Kept apart from _isBold and _isItalic. Nothing in this class derives one from the other.
    /// </summary>
    System.Drawing.FontStyle _fontStyle;

    #endregion

    #region Public Methods

    public void SetLayer(int value) {
        this._layer = value;
    }

    public int GetWeight() {
        return this._weight;
    }

    public void SetWeight(int value) {
        this._weight = value;
    }

    public string GetFontName() {
        return this._fontName;
    }

    public void SetFontName(string value) {
        this._fontName = value;
    }

    public float GetWidth() {
        return this._width;
    }

    public void SetWidth(float value) {
        this._width = value;
    }

    public float GetOblique() {
        return this._oblique;
    }

    public void SetOblique(float value) {
        this._oblique = value;
    }

    public float GetHeight() {
        return this._height;
    }

    public void SetHeight(float value) {
        this._height = value;
    }

    public float GetSpacing() {
        return this._spacing;
    }

    public void SetSpacing(float value) {
        this._spacing = value;
    }

    public int GetCharset() {
        return this._charset;
    }

    public void SetCharset(int value) {
        this._charset = value;
    }

    public int GetAlignment() {
        return this._alignment;
    }

    public void SetAlignment(int value) {
        this._alignment = value;
    }

    public bool GetIsBold() {
        return this._isBold;
    }

    public void SetIsBold(bool value) {
        this._isBold = value;
    }

    public System.Drawing.FontStyle GetStyle() {
        return this._fontStyle;
    }

    public void SetStyle(System.Drawing.FontStyle value) {
        this._fontStyle = value;
    }

    public bool GetIsItalic() {
        return this._isItalic;
    }

    public void SetIsItalic(bool value) {
        this._isItalic = value;
    }

    #endregion

    #region Public Methods
    /// <summary>
    /// Returns a copy of this text style.
    /// </summary>
    public TextStyle2 Clone() {
        // Copies the values through a mix of direct field writes and setters; because the setters
        // only assign, the effect is the same. The font name string is shared.
        TextStyle2 tmpTextStyle = new TextStyle2();
        tmpTextStyle._alignment = GetAlignment();
        tmpTextStyle._height = GetHeight();
        tmpTextStyle.SetOblique(GetOblique());
        tmpTextStyle.SetCharset(GetCharset());
        tmpTextStyle._fontName = GetFontName();
        tmpTextStyle.SetSpacing(GetSpacing());
        tmpTextStyle.SetIsBold(GetIsBold());
        tmpTextStyle.SetIsItalic(GetIsItalic());
        tmpTextStyle.SetWidth(GetWidth());
        tmpTextStyle.SetStyle(GetStyle());

        return tmpTextStyle;
    }
    #endregion
}

/// <summary>
/// A DXF lightweight polyline that is converted into polylines and arcs.
/// </summary>
sealed class LwPolylineShape : Ixtador.Conversion.Files.Readers.Dxf.LorderiaDxfShape {
    #region Constructors

    public LwPolylineShape()
        : base()
    {
        // Fixes the shape type for the base class. The two lists start empty, to be filled through
        // GetVertices and by BuildSegments.
        SetShapeType(Ixtador.Conversion.Files.Readers.Dxf.DxfShapeType.LwPolyline);

        _vertices = new System.Collections.Generic.List<DxfVertex>();
        _ixtadorShapes = new System.Collections.Generic.List<Ixtador.Framework.Shapes.IxtadorShape>();
    }

    #endregion

    #region Instance Variables
    /// <summary>
    /// BuildSegments and AssembleVertices loop up to _numOfVertices, not up to the list's count, so
    /// it must not exceed the number of vertices added. Only a _flag of exactly 1 closes the shape,
    /// so a value such as 129 leaves it open.
    /// </summary>
    private int _numOfVertices, _flag;

    private System.Collections.Generic.List<DxfVertex> _vertices;

    private System.Collections.Generic.List<Ixtador.Framework.Shapes.IxtadorShape> _ixtadorShapes;

    /// <summary>
    /// Set after the first build, so later calls add no segments a second time.
    /// </summary>
    private bool _added;
    #endregion

    #region Instance methods
    public void SetVertexCount(int numOfVertices) {
        this._numOfVertices = numOfVertices;
    }
    #endregion

    #region Public methods
    public int GetIsClosed() {
        return _flag;
    }

    public void SetIsClosed(int flag) {
        _flag = flag;
    }

    /// <summary>
    /// Returns the live list. Vertices added through it are the ones BuildSegments reads.
    /// </summary>
    public System.Collections.Generic.IList<DxfVertex> GetVertices() {
        return _vertices;
    }

    public System.Collections.Generic.IList<Ixtador.Framework.Shapes.IxtadorShape> GetSegments() {
        return _ixtadorShapes;
    }
    #endregion
    /// <summary>
    /// Method that processes points and bulges given the points are absolute.
    /// Points will be relative to WCS coordinates.  The list of 
    /// converted points are set into ixtadorShapes.  The shapes are only
    /// added on the first call.
    /// </summary>
    public void BuildSegments() {
        // The polyline being built. Consecutive straight segments add their start vertices to it.
        Ixtador.Framework.Shapes.IxtadorPolyline polyline = (Ixtador.Framework.Shapes.IxtadorPolyline)(Ixtador.Framework.Factory.ShapeFactory.CreateShape(Ixtador.Framework.Shapes.IxtadorShapeType.Polyline));

        // Converts coordinates in place before any segment is built from them.
        this.AssembleVertices();
        if (!this._added) {
            
            // Walks consecutive pairs. A vertex with a bulge ends the current polyline at that
            // vertex and emits an arc to the next vertex. For A (bulge 0), B (0.5), C (0), open,
            // the result is polyline A-B and then arc B-C.
            for (int I = 0; I < this._numOfVertices - 1; I++) {

                DxfVertex vertex1 = _vertices[I];
                DxfVertex vertex2 = _vertices[I + 1];

                if (vertex1.GetBulge() == 0) {

                    // A bulge of zero means a straight edge, so only the start vertex is recorded;
                    // the end vertex is added by the next step.
                    polyline.Vertices.Add(vertex1.GetLocation().Clone());
                }
                else {
                    // An empty polyline is not emitted, so arcs that follow each other produce no
                    // stray shapes.
                    if (polyline.Vertices.Count != 0) {
                        polyline.Vertices.Add(vertex1.GetLocation().Clone());
                        _ixtadorShapes.Add(polyline);
                        polyline = (Ixtador.Framework.Shapes.IxtadorPolyline)(Ixtador.Framework.Factory.ShapeFactory.CreateShape(Ixtador.Framework.Shapes.IxtadorShapeType.Polyline));
                    }
                    Ixtador.Framework.Shapes.IxtadorEllipticalArc ixtadorPoint = CreateArc(vertex1, vertex2);
                    // CreateArc returns null for coincident endpoints, so zero-length arcs are
                    // dropped.
                    if (ixtadorPoint != null) {
                        _ixtadorShapes.Add(ixtadorPoint);
                    }
                }
            }//for


            // The closing edge runs from the last vertex back to the first and uses the last
            // vertex's bulge.
            if (_flag == 1 && _numOfVertices > 0) {

                DxfVertex vertexFirst = _vertices[_numOfVertices - 1];
                DxfVertex vertexSecond = _vertices[0];

                // A straight closing edge adds the last vertex and then the first vertex. For A, B
                // and C closed and all straight, the result is [A, B, C, A].
                if (vertexFirst.GetBulge() == 0) {
                    //no arc

                    polyline.Vertices.Add(vertexFirst.GetLocation().Clone());
                    polyline.Vertices.Add(vertexSecond.GetLocation().Clone());

                    _ixtadorShapes.Add(polyline);
                }
                else {
                    // The pending polyline is finished at the last vertex before the closing arc.
                    // An empty one is not emitted.
                    if (polyline.Vertices.Count > 0) {
                        polyline.Vertices.Add(vertexFirst.GetLocation().Clone());
                        _ixtadorShapes.Add(polyline);
                    }
                    Ixtador.Framework.Shapes.IxtadorEllipticalArc ixtadorPoint = CreateArc(vertexFirst, vertexSecond);
                    if (ixtadorPoint != null) {
                        _ixtadorShapes.Add(ixtadorPoint);
                    }
                }
            }//if close polyline
            else if (polyline.Vertices.Count > 0) {
                //never got to close the polyline
                polyline.Vertices.Add(this._vertices[_numOfVertices - 1].GetLocation().Clone());
                // For an open shape, any pending polyline is completed with the last vertex.
                _ixtadorShapes.Add(polyline);
            }

            this._added = true;
        }//if not added
    }//BuildSegments


    /// <summary>
    /// Sets the points relative to WCS coordinates.  The method checks to see
    /// if the geometry is relative to an OCS system; if it is it will apply the expansion
    /// factor to all points so that they are all relative to WCS geometry.
    /// </summary>
    private void AssembleVertices() {

        // PointsRelativeToOcs and Extrusion come from the base class.
        if (this.PointsRelativeToOcs) {
            float factorX = 1f;
            float factorY = 1f;
            // Only X and Y are scaled by the returned pair of factors. Z and the bulges stay as
            // they are.
            float[] factors = Ixtador.Conversion.Files.Misc.FileConversionUtil.CalculateConversionFactorsForOCSToWCS(this.Extrusion);
            factorX = factors[0];
            factorY = factors[1];

            //inputCoordinate multiply by -1 if WCS Coordinate.X is Negative (i.e It's a Mirror)
            if (factorX != 1f || factorY != 1f) {
                // Skipped when both factors are 1, which leaves the coordinates as they are.
                for (int I = 0; I < this._numOfVertices; I++) {
                    this._vertices[I].GetLocation().X *= factorX;
                    this._vertices[I].GetLocation().Y *= factorY;
                }
            }
        }
    }

    /// <summary>
    /// Builds a circular arc between two vertices from the source vertex's bulge. The slope of the
    /// chord, its length, the sagitta d = |bulge| * chord / 2 and the radius (d² + (chord/2)²) /
    /// (2d) are computed first. Positive bulge turns counter-clockwise and negative clockwise, as
    /// in DXF.
    /// </summary>
    public static Ixtador.Framework.Shapes.IxtadorEllipticalArc CreateArc(DxfVertex source, DxfVertex endpoint) {
        Ixtador.Framework.Shapes.IxtadorEllipticalArc arc = (Ixtador.Framework.Shapes.IxtadorEllipticalArc)(Ixtador.Framework.Factory.ShapeFactory.CreateShape(Ixtador.Framework.Shapes.IxtadorShapeType.EllipticalArc));
        arc.Manipulator = Ixtador.Framework.Factory.ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.Arc);

        double chord, d, temp;
        double X1 = source.GetLocation().X;
        double Y1 = source.GetLocation().Y;
        double X2 = endpoint.GetLocation().X;
        double Y2 = endpoint.GetLocation().Y;
        //slope calc
        temp = (Y2 - Y1) / (X2 - X1);
        //2d chord length calc
        chord = Math.Sqrt(Math.Pow(X1 - X2, 2d) + Math.Pow(Y1 - Y2, 2d));
        // Coincident points give a slope of 0/0, which is NaN, and a chord of 0. They return null
        // here, before the NaN is used.
        if (chord == 0) {
            return null;
        }

        //height calc
        d = Math.Abs(source.GetBulge() * chord / 2d);
        //radius calc
        arc.MajorLength = (float)(((d * d) + (chord / 2d * (chord / 2d))) / (2 * d));
        // A ratio of 1 makes the ellipse a circle.
        arc.RatioMinorMajor = 1;

        double startAngle, endAngle, dFix;
        // The slope is infinite when X1 equals X2, that is, for a vertical chord.
        if (Double.IsInfinity(temp)) {

            // For a vertical chord, the centre lies r - d to one side of the chord's midpoint.
            dFix = arc.MajorLength - d;
            startAngle = Math.Atan2(Y1 - ((Y1 + Y2) / 2.0), X1 - ((X1 + X2) / 2.0) - dFix);
            endAngle = Math.Atan2(Y2 - ((Y1 + Y2) / 2.0), X2 - ((X1 + X2) / 2.0) - dFix);

            // A vertical chord puts the centre level with the midpoint.
            arc.CenterPoint.Y = (float)((Y1 + Y2) / 2.0);

            //if bulge > 0, counter-clockwise
            if (source.GetBulge() > 0d) {

                //if direction of going up with an arc bulging to the left
                if (Y1 > Y2) {
                    // For (0,2) to (0,0) with bulge 1, d and the radius are both 1 and dFix is 0;
                    // the centre is (0,1).
                    arc.CenterPoint.X = (float)((X1 + X2) / 2.0 + dFix);

                    //startAngle will be between 0 and Math.Pi/2
                    startAngle = (startAngle + Math.PI * 2) % (2 * Math.PI);
                    arc.StartAngle = (float)startAngle;

                    //endAngle will start between 3*Math.PI/2 and Math.PI
                    endAngle = (endAngle + Math.PI * 2) % (2 * Math.PI);
                }
                else {
                    // For (0,0) to (0,2) with bulge 1, the centre is (0,1), the start angle is
                    // 3π/2 and the end angle is π/2, which ContinueArcLoopLSP turns into a sweep
                    // of π through angle 0.
                    arc.CenterPoint.X = (float)((X1 + X2) / 2.0 - dFix);

                    //startAngle will start between 3*Math.PI/2 and Math.PI
                    startAngle = (Math.Atan2(Y1 - ((Y1 + Y2) / 2.0), X1 - (X1 + X2) / 2.0 + dFix) + 2 * Math.PI) % (2 * Math.PI);

                    arc.StartAngle = (float)startAngle;

                    //endAngle will start between 0 and Math.Pi/2
                    endAngle = (Math.Atan2(Y2 - ((Y1 + Y2) / 2.0), X2 - (X1 + X2) / 2.0 + dFix) + 2 * Math.PI) % (2 * Math.PI);
                }


                // A counter-clockwise sweep, in the range [0, 2π).
                arc.SweepAngle = ContinueArcLoopLSP((float)startAngle, (float)endAngle);
            }
            else {
                //if going down in direction with arc bulging to the right
                if (Y1 < Y2) {
                    arc.CenterPoint.X = (float)((X1 + X2) / 2.0 + dFix);

                    //endAngle between Math.PI/2 and Math.Pi
                    endAngle = (endAngle + Math.PI * 2) % (2 * Math.PI);

                    //startAngle between 0 and Math.Pi/2
                    startAngle = (startAngle + Math.PI * 2) % (2 * Math.PI);
                    arc.StartAngle = (float)startAngle;
                }
                else {
                    arc.CenterPoint.X = (float)((X1 + X2) / 2.0 - dFix);

                    //startAngle will be between 3*Math.PI/2 and Math.PI
                    startAngle = (Math.Atan2(Y1 - ((Y1 + Y2) / 2.0), X1 - (X1 + X2) / 2.0 + dFix) + 2.0 * Math.PI) % (2 * Math.PI);

                    endAngle = (Math.Atan2(Y2 - ((Y1 + Y2) / 2.0), X2 - (X1 + X2) / 2.0 + dFix) + 2 * Math.PI) % (2 * Math.PI);

                    arc.StartAngle = (float)startAngle;
                }

                // A clockwise sweep, in the range (-2π, 0].
                arc.SweepAngle = ContinueArcLoopRSP((float)startAngle, (float)endAngle);
            }//if source.Bulge < 0
        }//if temp == infinity
        else {
            // The centre sits r - d from the chord's midpoint along the perpendicular (m, -1) /
            // sqrt(1 + m²), where m is the slope. Its offset is therefore (m * dFix, -dFix) or the
            // negative of that.
            dFix = (arc.MajorLength - d) / Math.Sqrt(1 + (temp * temp));
            startAngle = Math.Atan2(Y1 - (((Y1 + Y2) / 2.0) - dFix), X1 - (X1 + X2) / 2.0 - temp * dFix);
            endAngle = Math.Atan2(Y2 - (((Y1 + Y2) / 2.0) - dFix), X2 - (X1 + X2) / 2.0 - temp * dFix);


            // The angle comparison picks which side of the chord the centre lies on.
            if (source.GetBulge() > 0.0d) {
                //if different direction
                if (Math.Abs(startAngle) <= Math.Abs(endAngle)) {
                    arc.CenterPoint.X = (float)((X1 + X2) / 2.0 + temp * dFix);
                    arc.CenterPoint.Y = (float)(((Y1 + Y2) / 2.0) - dFix);

                    startAngle = (startAngle + Math.PI * 2) % (2 * Math.PI);
                    arc.StartAngle = (float)startAngle;

                    endAngle = (endAngle + Math.PI * 2) % (2 * Math.PI);
                }
                else {
                    // For (0,0) to (2,0) with bulge 1: the chord is 2, d is 1, the radius is 1,
                    // the slope is 0 and dFix is 0, so the centre is (1,0) with a start angle of π
                    // and an end angle of 0.
                    arc.CenterPoint.X = (float)((X1 + X2) / 2.0 - temp * dFix);
                    arc.CenterPoint.Y = (float)(((Y1 + Y2) / 2.0) + dFix);

                    startAngle = (Math.Atan2(Y1 - (((Y1 + Y2) / 2.0) + dFix), X1 - (X1 + X2) / 2.0 + temp * dFix) + 2 * Math.PI) % (2 * Math.PI);
                    arc.StartAngle = (float)startAngle;

                    endAngle = (Math.Atan2(Y2 - (((Y1 + Y2) / 2.0) + dFix), X2 - (X1 + X2) / 2.0 + temp * dFix) + 2 * Math.PI) % (2 * Math.PI);
                }

                // For that example the sweep is π, counter-clockwise from angle π through (1,-1)
                // to (2,0).
                arc.SweepAngle = ContinueArcLoopLSP((float)startAngle, (float)endAngle);

            }//if bulge > 0
            else {
                // The mirror image of the bulge > 0 test, for clockwise arcs.
                if (Math.Abs(startAngle) >= Math.Abs(endAngle)) {
                    arc.CenterPoint.X = (float)((X1 + X2) / 2.0 + temp * dFix);
                    arc.CenterPoint.Y = (float)(((Y1 + Y2) / 2.0) - dFix);

                    endAngle = (endAngle + Math.PI * 2) % (2 * Math.PI);
                    startAngle = (startAngle + Math.PI * 2) % (2 * Math.PI);
                    arc.StartAngle = (float)startAngle;
                }
                else {
                    arc.CenterPoint.X = (float)((X1 + X2) / 2.0 - temp * dFix);
                    arc.CenterPoint.Y = (float)(((Y1 + Y2) / 2.0) + dFix);

                    startAngle = (Math.Atan2(Y1 - (((Y1 + Y2) / 2.0) + dFix), X1 - (X1 + X2) / 2.0 + temp * dFix) + 2 * Math.PI) % (2 * Math.PI);
                    arc.StartAngle = (float)startAngle;
                    endAngle = (Math.Atan2(Y2 - (((Y1 + Y2) / 2.0) + dFix), X2 - (X1 + X2) / 2.0 + temp * dFix) + 2 * Math.PI) % (2 * Math.PI);
                }

                arc.SweepAngle = ContinueArcLoopRSP((float)startAngle, (float)endAngle);
            }//else bulge < 0

        }//else, temp != infinity

        // Holds the centre, the radius, the start angle and the signed sweep, all in radians.
        return arc;

    }//CreateArc

    /// <summary>
    /// Brings endAngle into [startAngle, startAngle + 2π), so the sweep is never negative. Start π
    /// and end 0 give π; equal angles give 0.
    /// </summary>
    private static float ContinueArcLoopLSP(float startAngle, float endAngle) {
        while (endAngle > startAngle) {
            endAngle -= (float)(Math.PI * 2);
        }
        while (endAngle < startAngle) {
            endAngle += (float)(Math.PI * 2);
        }
        float sweepAngle = endAngle - startAngle;
        return sweepAngle;
    }

    /// <summary>
    /// Brings startAngle into [endAngle, endAngle + 2π), so the sweep is never positive. Start π/2
    /// and end 0 become start π/2 and a sweep of -π/2.
    /// </summary>
    private static float ContinueArcLoopRSP(float startAngle, float endAngle) {
        while (startAngle > endAngle) {
            startAngle -= (float)(Math.PI * 2);
        }
        while (startAngle < endAngle) {
            startAngle += (float)(Math.PI * 2);
        }
        float sweepAngle = endAngle - startAngle;
        return sweepAngle;
    }

}//end class

/// <summary>
/// Used for reading the number of glyphs from the maximum profile table.
/// </summary>
sealed class MaxProfileTable {

    #region Construcors

    public MaxProfileTable(FontTableReader fp) {

        // A missing table leaves the glyph count at zero.
        int length = fp.SeekTable(TableType.Mapx);
        if (length != 0) {
            // Skips the table's 32-bit version field, which comes before the glyph count.
            fp.ReadFixed();
            this._numGlyphs = fp.ReadUInt16();
        }

    }

    #endregion

    #region Instance Fields

    private int _numGlyphs;

    #endregion

    #region Public Methods

    public int GetGlyphCount() {
        return this._numGlyphs;
    }

    #endregion
}//class

/// <summary>
/// Used for reading horizontal metric values; 
/// used in TrueType, OpenType and PDF files.
/// </summary>
sealed class HorizontalMetrics {

    #region Instance Fields

    /// <summary>
    /// One advance width per glyph, sized by the glyph count from the glyph-count table.
    /// </summary>
    private int[] _advanceWidth;

    private short[] _leftSideBearing;

    #endregion

    #region Constructors

    /// <summary>
    /// The header and glyph-count readers seek their own tables on the same reader, so this table
    /// must be sought after they have been built.
    /// </summary>
    public HorizontalMetrics(FontTableReader fp) {
        HorizontalHeaderTable hh = new HorizontalHeaderTable(fp);
        int numOfLongHorMetrics = hh.GetNumberOfHMetrics();
        MaxProfileTable mp = new MaxProfileTable(fp);
        int echGlyphs = mp.GetGlyphCount();

        fp.SeekTable(TableType.Hmtx);
        // A glyph count of zero gives empty arrays.
        _advanceWidth = new int[echGlyphs];
        _leftSideBearing = new short[echGlyphs];

        // Each full metric is an unsigned advance width followed by a signed left side bearing, 4
        // bytes in all.
        for (int I = 0; I < numOfLongHorMetrics; I++) {
            _advanceWidth[I] = fp.ReadUInt16();
            _leftSideBearing[I] = fp.ReadInt16();
        }

        // Used to find how many bytes follow the full metrics.
        int numberOfLongHorMetricBytes = fp.GetTableLength(6);
        int longHorMetricLenBytes = numOfLongHorMetrics * 4;
        int shortsAfterHorMetrics = numberOfLongHorMetricBytes - longHorMetricLenBytes;
        // With a 100-byte table and 20 full metrics, 80 bytes are full metrics, so 20 bytes hold
        // 10 bearings alone.
        int shortEntries = shortsAfterHorMetrics / 2;

        // Glyphs after the full metrics have no advance of their own. Entries beyond the glyph
        // count are not read.
        for (int I = numOfLongHorMetrics; I < shortEntries + numOfLongHorMetrics; I++) {
            //repeat the last value in the list
            if (I < _advanceWidth.Length) {
                // Those glyphs reuse the last full advance width.
                _advanceWidth[I] = _advanceWidth[numOfLongHorMetrics - 1];
                _leftSideBearing[I] = fp.ReadInt16Value();
            }
        }
    }

    #endregion

    #region Public Methods
    /// <summary>
    /// Indexes at or past the end fall back to glyph 0's advance. With empty arrays even that
    /// fallback throws IndexOutOfRangeException.
    /// </summary>
    public int GetAdvanceWidth(int index) {

        if (index >= _advanceWidth.Length) {
            return this._advanceWidth[0];
        }

        return this._advanceWidth[index];
    }

    /// <summary>
    /// Returns the advance width minus the left side bearing, for example 600 - 50 = 550.
    /// Out-of-range indexes give 0.
    /// </summary>
    public int GetAdvanceMinusBearing(int index) {

        if (index >= _advanceWidth.Length || index > _leftSideBearing.Length) {
            return 0;
        }

        return this._advanceWidth[index] - this._leftSideBearing[index];
    }

    /// <summary>
    /// Indexes past the end fall back to glyph 0's bearing.
    /// </summary>
    public int GetLeftSideBearing(int index) {

        if (index >= _leftSideBearing.Length) {
            return this._leftSideBearing[0];
        }

        return this._leftSideBearing[index];
    }
    #endregion
}
