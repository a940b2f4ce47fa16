/*
 * Reads a PDF file into a ShapeDocument. ReadFile first scans backward from the end of the stream
 * to find the cross-reference offset and hands it to a PdfDocumentReader. It then reads the root
 * dictionary and any dictionaries that follow, passing one entry of each to ReadLengthReference.
 * ProcessClauses resolves the catalog and picks a page, asking subscribers of
 * NotificationRequesting when there are several, and ProcessPage decodes that page's content
 * streams into the document's layers through a ContentStreamParser. SetReader and SetDocument must
 * be called before ReadFile, and OnAfterPostProcessedData relies on the parser that ReadFile
 * leaves behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixtador.Framework;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Readers;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;

internal sealed class PsReader : FontSource, IPSReader
{
    #region Private Member Variables
    private ShapeDocument _Document = null;
    private StreamReader _SourceStreamReader = null;
    private PdfFileInformation _FileInformation = new Ixtador.Conversion.Files.Readers.PS.Pdf.PdfFileInformation();
    private ErrorInformationEventArgs _ErrorInformation = null;
    private PdfDictionary _RootDictionary = null;
    private PdfDocumentReader _ExternalHandler = null;
    private PdfDictionary _Catalog = null;
    /// <summary>
    /// Shared with each ContentStreamParser, which fills it during parsing;
    /// OnAfterPostProcessedData consumes it later, passing each item's list position to
    /// BuildTextGroup.
    /// </summary>
    private List<UnprocessedText> _UnprocesedTextList = new List<UnprocessedText>();
    private List<string> _UnavailableFontList = new List<string>();
    private List<string> _AvailableFontList = new List<string>();
    private bool _RequestTerminateReading = false;
    /// <summary>
    /// Created by ProcessPage and reused by OnAfterPostProcessedData to build text groups, so
    /// ReadFile must have run first.
    /// </summary>
    private ContentStreamParser _ContentsParser = null;
    private FileReaderAsyncContext _AsyncContext = null;
    #endregion Private Member Variables

    public PsReader()
    {

    }

    /// <summary>
    /// Identifies the starting position of the cross reference table from the end of the file
    /// </summary>
    /// <returns></returns>
    private int GetXRef()
    {
        string line;
        char[] charsToTrim = new char[1];

        // Works on the underlying stream directly rather than through the StreamReader, so all
        // positions here are byte offsets.
        Stream stream = _SourceStreamReader.BaseStream;
        int lengthOfCurrentLine = 0;

        //Find the StartXref index
        stream.Seek(-2, SeekOrigin.End);

        // Each pass reads the line the position sits in. When that line is not the marker, the
        // extra backward seek moves the position past the line just read and its terminator into
        // the line before it. The loop therefore walks lines from the end of the file toward the
        // start until it finds the marker line.
        do
        {
            line = ReadBackwardLine();
            line.TrimEnd(charsToTrim);
            lengthOfCurrentLine = line.Length;

            if (line != EmbeddedStrings.DecodeString(-668372260))
            {
                stream.Seek((-(lengthOfCurrentLine + 5)), SeekOrigin.Current);
            }
        } while (line != EmbeddedStrings.DecodeString(-668372260));

        //Find the Cross Reference Table
        //Keep reading lines until one parses into an integer
        int xref;
        bool flag;
        // After the marker is found, the position sits just after its terminator, and
        // ReadBackwardLine from there returns the following line. This loop therefore reads
        // forward through the lines after the marker until one parses as an int, and that value is
        // the xref byte offset. Running off the end of the stream throws InvalidDataException.
        do
        {
            if (stream.Position >= stream.Length)
            {
                throw new InvalidDataException("Cross-reference table offset not found.");
            }
            line = ReadBackwardLine();
            flag = int.TryParse(line, out xref);
        }
        while (flag == false);

        return xref;
    }

    /// <summary>
    /// Steps backward one byte at a time (read one byte, seek back two, a net move of one) until it
    /// reads a CR or LF. It then seeks two bytes forward to land on the first byte after that break
    /// and reads forward to the next break or the end of the stream. The returned text omits the
    /// terminator, and the stream is left just past it.
    /// </summary>
    private string ReadBackwardLine()
    {
        char ch = ' ';
        string outputLine = string.Empty;
        int index = 0;

        Stream stream = _SourceStreamReader.BaseStream;

        //move the cursor backwards until a line break is found
        do
        {
            // Example: with bytes "..\n123\n" and the position on '2', the backward scan stops on
            // the first '\n', and the forward read returns "123" and leaves the position after the
            // second '\n'.
            ch = (char)stream.ReadByte();
            stream.Seek(-2, SeekOrigin.Current);
        } while (ch != '\n' && ch != '\r');

        //move the cursor to the first character after the line break
        stream.Seek(2, SeekOrigin.Current);

        //Extract characters until a 'CR' or 'LF' is encountered
        do
        {
            int i = stream.ReadByte();
            if (i == -1)
            {
                break;
            }
            // Each byte is cast straight to char, so only single-byte characters come out intact.
            ch = (char)i;
            switch (ch)
            {
                case '\n':
                    break;

                case '\r':
                    break;

                default:
                    outputLine = outputLine.Insert(index, ch.ToString());
                    index++;
                    break;
            }
        } while (ch != '\n' && ch != '\r');

        return outputLine;
    }

    /// <summary>
    /// Reads the next non-blank line from the StreamReader, collects the whole double-angle clause
    /// that starts at the first '&lt;' on it (possibly spread over several lines) and parses it
    /// into a PdfDictionary. Returns null when the line has no '&lt;', and that null is what ends
    /// the dictionary loop in ReadFile.
    /// </summary>
    private PdfDictionary CreatePdfDictionary()
    {
        string srcLine = _SourceStreamReader.ReadLine();

        while (srcLine.Trim() == string.Empty)
        {
            srcLine = _SourceStreamReader.ReadLine();
        }

        char[] srcLineArray = srcLine.ToCharArray();
        PdfDictionary pdfDict = null;

        for (int i = 0; i < srcLineArray.Length; i++)
        {
            char ch = srcLineArray[i];

            if (ch == '<')
            {
                int lenOfString;
                // srcLineArray is passed by ref because GetDictionaryContent replaces it with each
                // continuation line it reads.
                string dictContentString = GetDictionaryContent(ref srcLineArray, i, out lenOfString);
                pdfDict = PdfDictionary.CreateDirectory(dictContentString.ToCharArray(), 0, out lenOfString);
                break;
            }
        }

        return pdfDict;
    }

    /// <summary>
    /// Gets the entire clause enclosed by angular brackets which is possibly spread over multiple lines
    /// </summary>
    /// <param name="byteArray"></param>
    /// <param name="startIndex"></param>
    /// <param name="lengthOfString"></param>
    /// <returns></returns>
    private string GetDictionaryContent(ref char[] byteArray, int startIndex, out int lengthOfString)
    {
        // Tracks the nesting of '<<' and '>>'. The outermost pair is dropped, inner pairs are
        // added as encoded tokens, and single angle brackets pass through. When a line ends with
        // the nesting still open, a separator is appended, the next line is read and the scan
        // restarts, so the result holds the dictionary body without line breaks. Example: "<<a>>"
        // from index 0 yields "a" with lengthOfString 3.
        string finalString = string.Empty;
        int nestLevel = 0;
        int i;
        int index = -1;
        int indexOfContinousLine = 0;

        while (true)
        {
            for (i = startIndex; i < byteArray.Length; i++)
            {
                char ch = byteArray[i];
                char f;
                switch (ch)
                {
                    case '<':
                        if (i < byteArray.Length - 1)
                        {
                            f = byteArray[i + 1];

                            if (f == '<')
                            {
                                ++nestLevel;

                                // Only nested openings are copied into the result; the first '<<'
                                // just raises the level.
                                if (nestLevel > 1)
                                {
                                    finalString = finalString + EmbeddedStrings.DecodeString(-668372276);
                                }

                                // Skips the second '<' of the pair so that it is not seen as a new
                                // opening.
                                ++i;
                                continue;
                            }

                            finalString = finalString + '<';
                            continue;
                        }

                        finalString = finalString + '<';
                        continue;

                    case '>':

                        if (i < (byteArray.Length - 1))
                        {
                            f = byteArray[i + 1];

                            if (f == '>')
                            {
                                --nestLevel;
                                // Closing the outermost pair records its index and pushes i past
                                // the array end so the for loop stops; the '>>' itself is not
                                // copied.
                                if (nestLevel == 0)
                                {
                                    index = i;
                                    i = byteArray.Length + 10;
                                }
                                else
                                    finalString += EmbeddedStrings.DecodeString(-668372281);
                                ++i;
                                continue;
                            }

                            finalString = finalString + '>';
                            continue;
                        }

                        finalString = finalString + EmbeddedStrings.DecodeString(-668372802);
                        continue;

                }

                finalString += ch.ToString();
            }

            // A zero level here means either that the clause closed on this line or that no '<<'
            // was seen at all.
            if (nestLevel == 0)
                break;

            indexOfContinousLine = indexOfContinousLine + byteArray.Length;
            finalString = finalString + EmbeddedStrings.DecodeString(-668377155);
            string srcLine;
            srcLine = _SourceStreamReader.ReadLine();
            byteArray = srcLine.ToCharArray();
        }


        // index stays -1 when no outermost '>>' was found, which happens when the scanned text
        // held no '<<'; the length is then measured to where the scan stopped.
        if (index == -1)
            lengthOfString = i - startIndex;
        else
            lengthOfString = index - startIndex;



        return finalString;
    }

    /// <summary>
    /// Looks up one entry of the root dictionary. Only when its target is an indirect reference is
    /// it resolved into _Catalog; otherwise _Catalog keeps its previous value. The page tree built
    /// from it gives the page count. Page 1 is used unless there is more than one page and a
    /// handler is attached, in which case the handler's PageNoToShow is used as given. Only a page
    /// that comes back as a dictionary is processed.
    /// </summary>
    private void ProcessClauses()
    {
        object pageTreeObject = _RootDictionary.ObjectList[EmbeddedStrings.DecodeString(-668372290)];
        PdfObject pageTreeValue = ((PdfObjectPair)pageTreeObject).Target();
        int noOfPages = 0;
        int pageNoToShow = 1;

        if (pageTreeValue.TypeOfPdfObject == PdfObjectType.IndirectReference)
        {
            _Catalog = _ExternalHandler.GetDictionary((PdfIndirectReference)pageTreeValue);
        }
        //Catalog contents
        PageTree pageTree = new PageTree(_Catalog, _ExternalHandler);
        noOfPages = pageTree.GetPageCount();

        // Handlers run synchronously, so they must set PageNoToShow before they return.
        if (noOfPages > 1 && NotificationRequesting != null)
        {
            // Raise an event here for controls or subsystems to initialize and provide input
            PageNoRequestingEventArgs pageNoRequestingEventArgs = new PageNoRequestingEventArgs();
            pageNoRequestingEventArgs.TotalNoOfPages = noOfPages;
            NotificationRequesting(this, pageNoRequestingEventArgs);
            pageNoToShow = pageNoRequestingEventArgs.PageNoToShow;
        }
        pageTreeValue = pageTree.GetPage(pageNoToShow);

        if (pageTreeValue.TypeOfPdfObject == PdfObjectType.Dictionary)
        {
            PdfDictionary pageToShow = (PdfDictionary)pageTreeValue;
            ProcessPage(pageToShow);
        }
    }

    /// <summary>
    /// Resolves the page's resources and sets the document units before it looks at the contents,
    /// so the units are set even for a page with no contents.
    /// </summary>
    private void ProcessPage(PdfDictionary pageToShow)
    {
        //Contents of page to show
        PdfDictionary resourcesDict = (PdfDictionary)this.ResolveEntry(pageToShow, EmbeddedStrings.DecodeString(-668372309));
        MemoryStream ms;
        object valObjLiContents = pageToShow.ObjectList[EmbeddedStrings.DecodeString(-668372325)];
        object valObjLiScale = pageToShow.ObjectList[EmbeddedStrings.DecodeString(-668372344)];
        PdfObject contentsValue = null;

        if (valObjLiScale != null)
        {
            PdfObject scaleObj = ((PdfObjectPair)valObjLiScale).Target();

            if (scaleObj.TypeOfPdfObject == PdfObjectType.Number)
            {
                // The number is truncated to int before scaling: 2.5 becomes 2, which gives 144.
                // Units are left unchanged when the entry exists but is not a number.
                int scale = (int)((PdfNumber)scaleObj).GetValue();
                _Document.Units = new Unit(UnitType.Points, 72f * scale, EmbeddedStrings.DecodeString(-668383550));
            }
        }
        else
        {
            _Document.Units = new Unit(UnitType.Points, 72f, EmbeddedStrings.DecodeString(-668383550));
        }

        if (valObjLiContents == null)
            return;

        contentsValue = ((PdfObjectPair)valObjLiContents).Target();

        // An indirect reference is resolved first. The array check below then sees the resolved
        // value, so a reference that points to an array is handled there too.
        if (contentsValue.TypeOfPdfObject == PdfObjectType.IndirectReference)
        {
            contentsValue = _ExternalHandler.GetObjectValue((PdfIndirectReference)contentsValue);
            if (contentsValue.TypeOfPdfObject == PdfObjectType.Stream)
            {
                ms = ((PdfStreamObject)contentsValue).DecodeStream();
                _ContentsParser = new ContentStreamParser(_ExternalHandler, resourcesDict, _UnprocesedTextList, _AvailableFontList, _UnavailableFontList);
                _ContentsParser.SetFontSource(this);
                _ContentsParser.ParseContent(_Document.LayerList, ms, 0);
            }
        }

        // Every referenced stream in the array is decoded and appended to one buffer, each
        // followed by two separator bytes, and the buffer is parsed in a single pass. Array
        // elements that are not references to streams are skipped.
        if (contentsValue.TypeOfPdfObject == PdfObjectType.Array)
        {
            PdfArray conArray = (PdfArray)contentsValue;
            ms = null;
            try
            {
                ms = new MemoryStream();
                byte[] crlf = new byte[2];
                crlf[0] = 0x0A;
                crlf[1] = 0x0B;

                for (int i = 0; i < conArray.Elements().Count; i++)
                {
                    contentsValue = conArray.Elements()[i];
                    if (contentsValue.TypeOfPdfObject == PdfObjectType.IndirectReference)
                    {
                        contentsValue = _ExternalHandler.GetObjectValue((PdfIndirectReference)contentsValue);
                        if (contentsValue.TypeOfPdfObject == PdfObjectType.Stream)
                        {
                            MemoryStream msTemp = ((PdfStreamObject)contentsValue).DecodeStream();
                            msTemp.WriteTo(ms);
                            ms.Write(crlf, 0, 2);
                        }
                    }
                }
                _ContentsParser = new ContentStreamParser(_ExternalHandler, resourcesDict, _UnprocesedTextList, _AvailableFontList, _UnavailableFontList);
                _ContentsParser.SetFontSource(this);
                _ContentsParser.ParseContent(_Document.LayerList, ms, 0);
            }
            finally
            {
                // The combined buffer is closed even when parsing throws.
                if (ms != null)
                    ms.Close();
            }
        }
    }

    /// <summary>
    /// Returns null when the key is absent; otherwise resolves at most one level of indirect
    /// reference through GetObjectValue.
    /// </summary>
    public PdfObject ResolveEntry(PdfDictionary pdfDictionary, string reNameEntry)
    {
        PdfObject retValue = null;
        object objValue = pdfDictionary.ObjectList[reNameEntry];

        if (objValue != null)
        {
            retValue = ((PdfObjectPair)objValue).Target();

            if (retValue.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                retValue = _ExternalHandler.GetObjectValue((PdfIndirectReference)retValue);
            }
        }

        return retValue;
    }

    /// <summary>
    /// Delegates to GetObject on the document reader that ReadFile creates, so this is only usable
    /// once ReadFile has started.
    /// </summary>
    public PdfObject ResolveIndirectReference(PdfIndirectReference pdfIndirectReference)
    {
        PdfObject objettret = _ExternalHandler.GetObject(pdfIndirectReference);

        return objettret;
    }

    #region IPSReader Members

    public FileInformation FileInfo
    {
        get
        {
            return _FileInformation;
        }
    }

    public void OnAfterPreprocessedData()
    {
    }

    /// <summary>
    /// Replaces, in list order, each text shape recorded during parsing with a group built from its
    /// character settings, finding the shape through FindShapeIndex. Cancellation is checked before
    /// each item, and replacements already made stay in place.
    /// </summary>
    public void OnAfterPostProcessedData()
    {
        for (int i = 0; i < _UnprocesedTextList.Count; i++)
        {
            if (_AsyncContext != null)
                if (_AsyncContext.IsCanceled)
                    return;

            IList<CharacterSetting> chSettingList = _UnprocesedTextList[i].Characters;
            CompositeIndex ci = _Document.FindShapeIndex(_UnprocesedTextList[i].Text);
            IxtadorGroup grp = _ContentsParser.BuildTextGroup(i, chSettingList);
            _Document.LayerList[ci.LayerIndex].ShapeList[ci.ShapeIndex] = grp;
        }
    }

    /// <summary>
    /// Order matters here: the xref offset must be found and read before any dictionary is parsed,
    /// and all dictionaries are read before the page is processed.
    /// </summary>
    public void ReadFile()
    {
        char[] ch = new char[1];
        ch[0] = ' ';
        int xref = 0;
        object objRoot = null;

        xref = GetXRef();

        _ExternalHandler = new PdfDocumentReader(_SourceStreamReader);
        _ExternalHandler.ReadXref(xref);
        _RootDictionary = CreatePdfDictionary();

        // When the root dictionary lacks this entry, no further dictionaries are read.
        objRoot = _RootDictionary.ObjectList[EmbeddedStrings.DecodeString(-668372103)];

        if (objRoot != null)
        {
            _ExternalHandler.ReadLengthReference(objRoot);
            // Keeps reading dictionaries until a non-blank line holds no '<'; each dictionary that
            // has the entry is passed to ReadLengthReference.
            for (PdfDictionary dir = CreatePdfDictionary(); dir != null; dir = CreatePdfDictionary())
            {
                if (_AsyncContext != null)
                    if (_AsyncContext.IsCanceled)
                        break;

                objRoot = dir.ObjectList[EmbeddedStrings.DecodeString(-668372103)];
                if (objRoot != null)
                    _ExternalHandler.ReadLengthReference(objRoot);

            }
        }

        // Page processing is skipped when cancellation was requested during the dictionary loop.
        if (_AsyncContext != null)
        {
            if (_AsyncContext.IsCanceled == false)
            {
                this.ProcessClauses();
            }
        }
        else
        {
            ProcessClauses();
        }
    }

    public IList<UnprocessedText> UnprocessedTextList
    {
        get { return _UnprocesedTextList; }
    }

    public IList<string> UnavailableFonts
    {
        get { return _UnavailableFontList; }
    }

    public IList<string> AvailableFonts
    {
        get { return _AvailableFontList; }
    }

    #region Event Handlers
    public event EventHandler<EventArgs> NotificationRequesting;

    #endregion

    public void SetErrorInformation(ErrorInformationEventArgs errorInformation)
    {
        _ErrorInformation = errorInformation;
    }

    public void SetTerminateReading(bool terminate)
    {
        _RequestTerminateReading = terminate;
    }

    public void SetDocument(ShapeDocument document)
    {
        _Document = document;
    }

    /// <summary>
    /// The reader's BaseStream must support seeking, because GetXRef and ReadBackwardLine seek
    /// relative to its end and to the current position.
    /// </summary>
    public void SetReader(StreamReader reader)
    {
        _SourceStreamReader = reader;
    }

    public void SetReaderAsyncContext(FileReaderAsyncContext asyncContext)
    {
        _AsyncContext = asyncContext;
    }

    #endregion

}
