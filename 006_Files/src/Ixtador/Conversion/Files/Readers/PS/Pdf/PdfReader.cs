/*
 * Reads a PDF file and renders one of its pages into a ShapeDocument. The caller first supplies
 * the document and StreamReader through the setters, then calls ReadFile. ReadFile finds the
 * startxref offset by reading lines backward from the end, loads the cross-reference table and
 * every earlier section linked by Prev, and then interprets the catalogue. When the page tree
 * holds more than one page, NotificationRequesting asks the listener which page to load. That
 * page's content streams are decoded and passed to a GraphicsRenderer, and text it leaves
 * unfinished is replaced later by OnAfterPostProcessedData.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using Ixtador.Conversion.Files.Algorithms;
    using Ixtador.Conversion.Files.EventArguments;
    using Ixtador.Framework;
    using Ixtador.Framework.Shapes;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Abstracts a PDF File
    /// </summary>
    internal sealed class PdfReader : IPSReader, IPdfDataExposer
    {
        #region Events

        /// <summary>
        /// Raised with a PageNoRequestingEventArgs only when there is more than one page. The
        /// handler's PageNoToShow chooses the page; with no handler, page 1 is loaded.
        /// </summary>
        public event EventHandler<EventArgs> NotificationRequesting;

        #endregion // Events

        #region Fields

        /// <summary>
        /// Must be set before ReadFile; it receives the page units and the rendered layers.
        /// </summary>
        private ShapeDocument document;
        /// <summary>
        /// Used for both line reads and raw seeks on its BaseStream.
        /// </summary>
        private StreamReader reader;

        private PdfFileInformation fileInformation;
        private ErrorInformationEventArgs errorInformation;

        /// <summary>
        /// The dictionary read right after the newest cross-reference table (the trailer). Its Root
        /// and Prev entries drive the rest of the read.
        /// </summary>
        private PdfDictionary rootDictionary;
        private XRefTable xrefTable;

        /// <summary>
        /// Catalogue resolved from the trailer's Root reference.
        /// </summary>
        private PdfDictionary root;

        /// <summary>
        /// Shared with the GraphicsRenderer, which adds entries; OnAfterPostProcessedData walks it
        /// by index.
        /// </summary>
        private List<UnprocessedText> unprocessedTextList;
        private List<string> unavailableFonts;
        private List<string> availableFonts;

        private bool terminateReading;

        /// <summary>
        /// Kept so OnAfterPostProcessedData can ask the same renderer that produced the unprocessed
        /// text to finish it.
        /// </summary>
        GraphicsRenderer graphicRenderer;

        private FileReaderAsyncContext readerAsyncContext;

        /// <summary>
        /// Passed to the renderer and to FileConversionUtil, which together decide whether text
        /// shapes get a default hatch.
        /// </summary>
        bool applyDefaultFillingToText;

        #endregion // Fields

        #region Properties

        public FileInformation FileInfo
        {
            get
            {
                return fileInformation;
            }
        }

        public IList<UnprocessedText> UnprocessedTextList
        {
            get
            {
                return unprocessedTextList;
            }
        }

        public IList<string> UnavailableFonts
        {
            get
            {
                return unavailableFonts;
            }
        }

        public IList<string> AvailableFonts
        {
            get
            {
                return availableFonts;
            }
        }

        #endregion // Properties

        #region Methods

        public PdfReader(bool applyDefaultFillingToText)
        {
            fileInformation = new PdfFileInformation();
            unprocessedTextList = new List<UnprocessedText>();
            unavailableFonts = new List<string>();
            availableFonts = new List<string>();
            this.applyDefaultFillingToText = applyDefaultFillingToText;
        }

        // It is assumed that the stream is at a backward position.
        private int ReadXrefOffset()
        {
            // Starting Xref offset is searched from the line "startxref".
            char[] idChar = new char[1];
            // Seeks two bytes before the end, then reads lines backward until one equals
            // "startxref". Each line read leaves the stream just past its break, so seeking back
            // length+5 lands four bytes before that line's start, inside the previous line.
            // Example: for a file ending "startxref\n1234\n%%EOF\n", the loop reads "%%EOF", then
            // "1234", then "startxref".
            Stream stream = reader.BaseStream;

            // It is incorrect to use the SpaceChar as an initial character.
            stream.Seek(-2, SeekOrigin.End);
            string strRead;
            int offset;
            bool parseSuccessful;

            do
            {
                strRead = this.ReadLineBackward();
                strRead.TrimEnd(idChar);
                int chCounter = strRead.Length;

                if (strRead != "startxref")
                {
                    stream.Seek(-(chCounter + 5), SeekOrigin.Current);
                }
            } while (strRead != "startxref");

            // Integer.TryParse is used to allow empty-lines in the PDF.
            do
            {
                // Starting just after the startxref line, each call returns the following line, so
                // the first integer line found is the offset, 1234 in the example above.
                strRead = this.ReadLineBackward();
                parseSuccessful = Int32.TryParse(strRead, out offset);
            } while (!parseSuccessful);

            return offset;
        }

        /// <summary>
        /// Scans backward to the nearest '\n' or '\r' at or before the current position, then reads
        /// forward from just after it to the next break or end of stream. The result excludes the
        /// break. The stream is left just past the single break byte that ended the read, so for a
        /// CRLF pair it stays on the '\n'.
        /// </summary>
        private string ReadLineBackward()
        {
            // Note that the stream.Position points to '\n' character or '\r' character.
            string backwardString = string.Empty;
            int chCounter = 0;

            Stream stream = reader.BaseStream;
            char ch;

            // Move from the back.
            // Assert: the stream position is after the new line character!
            do
            {
                ch = (char)stream.ReadByte();
                // Reading one byte moves forward one, so seeking back two gives a net step of one
                // byte backward.
                stream.Seek(-2, SeekOrigin.Current);
            } while (ch != '\n' && ch != '\r');

            // The loop leaves the position one byte before the break it found; moving forward two
            // lands on the first byte after it.
            stream.Seek(2, SeekOrigin.Current);

            //now read it till the same character exist next time
            do
            {
                int bt = stream.ReadByte();

                if (bt == -1)
                {
                    // At end of stream, whatever was collected so far is returned.
                    break;
                }

                ch = (char)bt;

                if (ch != '\n' && ch != '\r')
                {
                    // chCounter always equals the string length here, so the insert appends.
                    backwardString = backwardString.Insert(chCounter, ch.ToString());
                    chCounter++;
                }
            } while (ch != '\n' && ch != '\r');

            return backwardString;
        }

        /// <summary>
        /// Reads the next non-blank line and, if it contains '&lt;', collects the whole dictionary
        /// text (which may span lines) and parses it with PdfDictionary.CreateDirectory. Returns
        /// null when that line has no '&lt;', and ReadFile's Prev loop stops on that null.
        /// </summary>
        private PdfDictionary ReadRootDirectory()
        {
            // Note that the stream in front of this method is pointing a character of the next line.
            string strRoot = reader.ReadLine();

            while (strRoot.Trim() == string.Empty)
            {
                strRoot = reader.ReadLine();
            }

            char[] idChar = strRoot.ToCharArray();

            PdfDictionary pdfRootDictionary = null;

            for (int charCounter = 0; charCounter < idChar.Length; charCounter++)
            {
                if (idChar[charCounter] == '<')
                {
                    int nCharLen;
                    // The same variable takes both length outputs; neither is used afterwards.
                    pdfRootDictionary = PdfDictionary.CreateDirectory(this.ReadDictionaryString(ref idChar, charCounter, out nCharLen).ToCharArray(), 0, out nCharLen);
                    break;
                }
            }

            return pdfRootDictionary;
        }

        /// <summary>
        /// Copies a "&lt;&lt;...&gt;&gt;" dictionary, counting nested "&lt;&lt;" and "&gt;&gt;" and
        /// dropping only the outermost pair. Example: "&lt;&lt;/A &lt;&lt;/B 1&gt;&gt;&gt;&gt;"
        /// gives "/A &lt;&lt;/B 1&gt;&gt;". A single '&lt;' or '&gt;' is copied without changing
        /// the count. When a line ends with the count above zero, the next reader line replaces
        /// cArray, which is why it is passed by ref, and a space joins the lines.
        /// </summary>
        private string ReadDictionaryString(ref char[] cArray, int beginIndex, out int length)
        {
            string out_string = string.Empty;

            int dictionaryBracketCnt = 0;
            int dictionaryEndingIndex = -1;

            int totalChLength = 0;
            int charCounter;

            // NOTE: Length property is offset of this method implmentation. 
            // Length property does not include begin Index length. ex) << /K 0>>  -> 11 (not 12)
            while (true)
            {
                for (charCounter = beginIndex; charCounter < cArray.Length; charCounter++)
                {
                    char ch = cArray[charCounter];

                    if (ch == '<')
                    {
                        if (charCounter < cArray.Length - 1)
                        {
                            ch = cArray[charCounter + 1];

                            if (ch == '<')
                            {
                                dictionaryBracketCnt++;

                                if (dictionaryBracketCnt > 1)
                                {
                                    out_string = out_string + "<<";
                                }

                                charCounter++;
                            }
                            else
                            {
                                out_string = out_string + "<";
                            }
                        }
                        else
                        {
                            out_string = out_string + "<";
                        }
                    }
                    else if (ch == '>')
                    {
                        if (charCounter < cArray.Length - 1)
                        {
                            ch = cArray[charCounter + 1];

                            if (ch == '>')
                            {
                                dictionaryBracketCnt--;

                                if (dictionaryBracketCnt == 0)
                                {
                                    dictionaryEndingIndex = charCounter;
                                    // Pushing the index past the array ends the for loop right
                                    // after the closing ">>". The increments that still run keep
                                    // it beyond the end.
                                    charCounter = cArray.Length + 10;
                                }
                                else
                                {
                                    out_string = out_string + ">>";
                                }

                                charCounter++;
                            }
                            else
                            {
                                out_string = out_string + ">";
                            }
                        }
                        else
                        {
                            out_string = out_string + ">";
                        }
                    }
                    else
                    {
                        out_string = out_string + ch;
                    }
                }

                // A line holding no "<<" also leaves the count at zero, so only that first line is
                // scanned.
                if (dictionaryBracketCnt == 0)
                {
                    break;
                }

                totalChLength = totalChLength + cArray.Length;
                out_string = out_string + " ";  // Insert a white-space

                string next_line = this.reader.ReadLine();
                cArray = next_line.ToCharArray();
            }
            
            // With a closing pair found, length is measured to the first '>' of that pair within
            // the last line scanned. Otherwise it runs to the end of that line.
            if (dictionaryEndingIndex == -1)
            {
                length = charCounter - beginIndex;
            }
            else
            {
                length = dictionaryEndingIndex - beginIndex;
            }

            return out_string;
        }

        /// <summary>
        /// Resolves the catalogue from the trailer's Root entry, which must be present. It then
        /// builds the page tree, chooses page 1 or the listener's page, and renders it. Nothing is
        /// rendered when GetPage does not return a dictionary.
        /// </summary>
        private void InterpretPdfFile()
        {
            PdfObject dictValue = ((PdfDictionaryNode)rootDictionary.ObjectList["Root"]).Object;
            int pageNoToLoad = 1;

            if (dictValue.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                this.root = xrefTable.FindAndGetPdfDictionary((PdfIndirectReference)dictValue);
            }

            PageTree pageTree = new PageTree(this.root, this.xrefTable);

            int totalPageCount = pageTree.PageCount;

            if (totalPageCount > 1)
            {
                if (this.NotificationRequesting != null)
                {
                    PageNoRequestingEventArgs args = new PageNoRequestingEventArgs();
                    args.TotalNoOfPages = totalPageCount;

                    this.NotificationRequesting(this, args);

                    // Used as given, 1-based, as GetPage expects.
                    pageNoToLoad = args.PageNoToShow;
                }
            }

            dictValue = pageTree.GetPage(pageNoToLoad);

            if (dictValue.TypeOfPdfObject == PdfObjectType.Dictionary)
            {
                PdfDictionary pageDictionary = (PdfDictionary)dictValue;
                this.InterpritContents(pageDictionary);
            }
        }

        /// <summary>
        /// Sets the document units first, so they are set even for a page without Contents.
        /// Contents may be a reference to one stream or an array of stream references. Array parts
        /// are decoded and joined into one stream, which is rendered once.
        /// </summary>
        private void InterpritContents(PdfDictionary pageDictionary)
        {
            PdfDictionary resourceDictionary = (PdfDictionary)this.GetKnownDirectObject(pageDictionary, "Resources");

            object objValue = pageDictionary.ObjectList["Contents"];

            PdfObject valueObj;

            // Set the unit: pdf default unit: points
            object userUnitObj = pageDictionary.ObjectList["UserUnit"];

            if (userUnitObj != null)
            {
                valueObj = ((PdfDictionaryNode)userUnitObj).Object;

                if (valueObj.TypeOfPdfObject == PdfObjectType.Number)
                {
                    // The cast truncates: UserUnit 2 gives 144 units, while 1.5 becomes 1 and
                    // gives 72.
                    int unit = (int)((PdfNumber)valueObj).Value;
                    this.document.Units = new Unit(UnitType.Length, 72 * unit, "Pt");
                }
            }
            else
            {
                this.document.Units = new Unit(UnitType.Length, 72, "Pt");
            }

            if (objValue == null)
            {
                return;
            }

            valueObj = ((PdfDictionaryNode)objValue).Object;

            if (valueObj.TypeOfPdfObject == PdfObjectType.IndirectReference)
            {
                // A reference to a stream is rendered here alone, and the array branch below is
                // then skipped because the type is Stream. A reference that resolves to an array
                // leaves valueObj holding that array, which the array branch then renders.
                valueObj = this.xrefTable.FindAndGetPdfObject((PdfIndirectReference)valueObj);

                if (valueObj.TypeOfPdfObject == PdfObjectType.Stream)
                {
                    MemoryStream stream = ((PdfStream)valueObj).GetDecodedStream();
                    // Every renderer shares this reader's font and unprocessed-text lists, so its
                    // findings land where the public properties expose them.
                    this.graphicRenderer = new GraphicsRenderer(this.xrefTable, resourceDictionary, this.unprocessedTextList, this.availableFonts, this.unavailableFonts, this.applyDefaultFillingToText);
                    this.graphicRenderer.SetPdfDataGrabber(this);
                    this.graphicRenderer.RenderStream(this.document.LayerList, stream, 0);
                }
            }

            if (valueObj.TypeOfPdfObject == PdfObjectType.Array)
            {
                PdfArray contentArray = (PdfArray)valueObj;
                MemoryStream stream = null;

                try
                {
                    stream = new MemoryStream();
                    // Appended after each part so the last token of one stream cannot run into the
                    // first token of the next.
                    byte[] addBytes = new byte[] { 10, 11 };

                    for (int counter = 0; counter < contentArray.ObjectList.Count; counter++)
                    {
                        valueObj = contentArray.ObjectList[counter];

                        if (valueObj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                        {
                            valueObj = this.xrefTable.FindAndGetPdfObject((PdfIndirectReference)valueObj);

                            if (valueObj.TypeOfPdfObject == PdfObjectType.Stream)
                            {
                                MemoryStream singleStream = ((PdfStream)valueObj).GetDecodedStream();
                                // WriteTo copies the whole decoded buffer, whatever its current
                                // position.
                                singleStream.WriteTo(stream);
                                stream.Write(addBytes, 0, 2);
                            }
                        }
                    }

                    this.graphicRenderer = new GraphicsRenderer(this.xrefTable, resourceDictionary, this.unprocessedTextList, this.availableFonts, this.unavailableFonts, this.applyDefaultFillingToText);
                    this.graphicRenderer.SetPdfDataGrabber(this);
                    this.graphicRenderer.RenderStream(this.document.LayerList, stream, 0);
                }
                finally
                {
                    // The combined stream is closed even if rendering throws.
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the key is missing. Otherwise it resolves at most one level of
        /// indirection through the xref table, so a reference to another reference comes back as a
        /// reference.
        /// </summary>
        public PdfObject GetKnownDirectObject(PdfDictionary parentDictionary, string key)
        {
            PdfObject retObject = null;

            if (parentDictionary.ObjectList[key] != null)
            {
                retObject = ((PdfDictionaryNode)parentDictionary.ObjectList[key]).Object;

                if (retObject.TypeOfPdfObject == PdfObjectType.IndirectReference)
                {
                    retObject = this.xrefTable.FindAndGetPdfObject((PdfIndirectReference)retObject);
                }
            }

            return retObject;
        }

        public PdfObject GetIndirectObject(PdfIndirectReference indirectReference)
        {
            return this.xrefTable.FindAndGetIndirectObject(indirectReference);
        }

        public void OnAfterPreprocessedData()
        {
        }

        /// <summary>
        /// For each unprocessed text, finds its placeholder shape in the document and replaces it
        /// with a default hatch when FileConversionUtil returns one, otherwise with the group the
        /// renderer builds. The renderer is addressed by list index, so the list order must match
        /// the order in which the renderer added entries. Cancellation is checked before each item
        /// and leaves the remaining placeholders in place.
        /// </summary>
        public void OnAfterPostProcessedData()
        {
            for (int cnt = 0; cnt < this.unprocessedTextList.Count; cnt++)
            {
                if (this.readerAsyncContext != null)
                {
                    if (this.readerAsyncContext.IsCanceled) return;
                }

                IList<Ixtador.Framework.Text.CharacterSetting> characters = this.unprocessedTextList[cnt].Characters;
                CompositeIndex textIndex = this.document.FindShapeIndex(unprocessedTextList[cnt].Text);
                IxtadorGroup textShape = graphicRenderer.ProcessUnprocessedData(cnt, characters);

                IxtadorHatch defaultHatch = Files.Misc.FileConversionUtil.GetDefaultHatchForTextShapes(textShape, this.applyDefaultFillingToText);

                if (defaultHatch != null)
                {
                    this.document.LayerList[textIndex.LayerIndex].ShapeList[textIndex.ShapeIndex] = defaultHatch;
                }
                else
                {
                    this.document.LayerList[textIndex.LayerIndex].ShapeList[textIndex.ShapeIndex] = textShape;
                }
            }
        }

        /// <summary>
        /// Requires SetReader and SetDocument first. The xref offset, table and trailer must be
        /// read in that order because each step leaves the reader where the next one starts. Older
        /// sections linked by Prev are read until ReadRootDirectory finds no further dictionary.
        /// Only the first trailer is kept, so Root comes from the newest section.
        /// </summary>
        public void ReadFile()
        {
            int iPos = this.ReadXrefOffset();

            this.xrefTable = new XRefTable(reader);
            this.xrefTable.ReadXRefTable(iPos);

            rootDictionary = this.ReadRootDirectory();
            object prevValue;

            prevValue = rootDictionary.ObjectList["Prev"];

            if (prevValue != null)
            {
                this.xrefTable.ReadPreviousXRefTable(prevValue);

                PdfDictionary rootDictionaryTemp = this.ReadRootDirectory();

                while ((rootDictionaryTemp != null))
                {
                    if (this.readerAsyncContext != null)
                    {
                        // Cancellation stops the Prev chain, and the check below then skips
                        // interpretation.
                        if (this.readerAsyncContext.IsCanceled) break;
                    }

                    prevValue = rootDictionaryTemp.ObjectList["Prev"];

                    if (prevValue != null)
                    {
                        this.xrefTable.ReadPreviousXRefTable(prevValue);
                    }

                    rootDictionaryTemp = this.ReadRootDirectory();
                }
            }

            if (this.readerAsyncContext != null)
            {
                if (this.readerAsyncContext.IsCanceled == false)
                {
                    InterpretPdfFile();
                }
            }
            else
            {
                InterpretPdfFile();
            }
        }

        public void SetErrorInformation(ErrorInformationEventArgs eventArg)
        {
            this.errorInformation = eventArg;
        }

        public void SetTerminateReading(bool terminate)
        {
            this.terminateReading = terminate;
        }

        public void SetDocument(ShapeDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// Must be called before ReadFile; the line reads and the backward seeks both rely on this
        /// reader.
        /// </summary>
        public void SetReader(StreamReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Optional; when it is null, cancellation is never checked.
        /// </summary>
        public void SetReaderAsyncContext(FileReaderAsyncContext context)
        {
            this.readerAsyncContext = context;
        }

        #endregion // Methods
    }
}
