/*
 * Converts an AI file into shapes in a ShapeDocument by reading the stream one line at a time. The
 * host first calls SetDocument, SetReader and SetErrorInformation, and optionally
 * SetReaderAsyncContext. ReadFile then reads the header comments and, unless reading was stopped,
 * hands each layer block to ReadLayer. Path operators collect line and Bezier pieces in a list,
 * which is flushed into an IxtadorPath at each moveto, at the end of a compound path and at the
 * end of a layer; text blocks are read command by command up to "TO". The fields currentPosition,
 * currentText and unitScalling carry the pen point, the inherited text attributes and the unit
 * factor across those calls. Text whose font is not installed is parked in two parallel lists, and
 * OnAfterPostProcessedData positions it later.
 */
namespace Ixtador.Conversion.Files.Readers.PS.AI
{
    using Ixtador;
    using Ixtador.Conversion.Files.Algorithms;
    using Ixtador.Conversion.Files.EventArguments;
    using Ixtador.Conversion.Files.Misc;
    using Ixtador.Framework;
    using Ixtador.Framework.Factory;
    using Ixtador.Framework.Hatch;
    using Ixtador.Framework.Native;
    using Ixtador.Framework.Shapes;
    using Ixtador.Framework.Text;
    using Ixtador.Framework.Util;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This class handles the reading of an AI file and converts each AI shape into a corresponding shape object.
    /// </summary>
    internal sealed class AIReader : IPSReader
    {
        /// <summary>
        /// Provides the current position of a text or a path.
        /// </summary>
        private IxtadorPoint currentPosition;

        /// <summary>
        /// Specifies the current text being read. It is assumed that this text is the one on which any
        /// command that is applicable to a text is being applied.
        /// </summary>
        private AIText currentText;

        /// <summary>
        /// A IXTADOR document containing the converted AI file contents.
        /// </summary>
        private ShapeDocument document;

        /// <summary>
        /// Stream reader object used for reading an AI file.
        /// </summary>
        private StreamReader reader;

        /// <summary>
        /// Specifies the necessary information extracted from an AI file.
        /// </summary>
        private AIFileInformation fileInformation;

        /// <summary>
        /// Specifies the error information resulting from an AI file reading.
        /// </summary>
        private ErrorInformationEventArgs errorInformation;

        /// <summary>
        /// Specifies the unsupported shape names related from an AI file reading.
        /// </summary>
        private List<string> existingUnsupportedShapes;

        /// <summary>
        /// The list of the font properties.
        /// </summary>
        private List<FontPropertyType> fontPropertyList;

        /// <summary>
        /// The list of the text properties.
        /// </summary>
        private List<TextPropertyType> textPropertyList;

        /// <summary>
        /// The list of unprocessed AI texts.
        /// </summary>
        private List<List<AIText>> unprocessedAITextList;

        /// <summary>
        /// The list of unprocessed texts.
        /// </summary>
        private List<UnprocessedText> unprocessedTextList;

        /// <summary>
        /// The list of the unavailable fonts.
        /// </summary>
        private List<string> unavailableFonts;

        /// <summary>
        /// The list of the available fonts.
        /// </summary>
        private List<string> availableFonts;

        /// <summary>
        /// A flag indicating if reading should be stopped or not.
        /// </summary>
        private bool terminateReading;

        /// <summary>
        /// A flag indicating that the text filling has been requested once.
        /// </summary>
        private bool textFillingRequested;

        /// <summary>
        /// A list of <see cref="HatchPattern"/> objects that represents the hatch pattern of a text.
        /// </summary>
        private IList<HatchPattern> textFillingPatternList;

        /// <summary>
        /// The current line number of a file being read.
        /// </summary>
        private long lineNo;

        /// <summary>
        /// A <see cref="FileReaderAsyncContext"/> object to track errors.
        /// </summary>
        private FileReaderAsyncContext readerAsyncContext;

        /// <summary>
        /// A scalling factor for adapting the different unit types.
        /// </summary>
        private float unitScalling;

        /// <summary>
        /// The threshold of the applied differences between two IXTADOR points.
        /// </summary>
        private const double SquaredThreshold = 0.0000000001;

        /// <summary>
        /// A <see cref="NotificationRequestEventArgs"/> type event occurred by an object of this class to communicate with the subscriber.
        /// </summary>
        public event EventHandler<EventArgs> NotificationRequesting;

        /// <summary>
        /// Gets the file information.
        /// </summary>
        /// <value>The file information.</value>
        public FileInformation FileInfo
        {
            // Returns the same AIFileInformation object that ReadHeaderComments fills: the
            // bounding box, creation time, version, title and ruler unit. A value that is missing
            // from the header, or that fails to parse, is never assigned.
            get { return this.fileInformation; }
        }

        /// <summary>
        /// Gets the list of unprocessed texts.
        /// </summary>
        /// <value>The unprocessed texts.</value>
        public IList<UnprocessedText> UnprocessedTextList
        {
            // SetUnprocessedText adds to this same list instance, and in the same step adds to
            // unprocessedAITextList. The two lists therefore stay aligned by index, and
            // OnAfterPostProcessedData relies on that when it pairs entry i of one with entry i of
            // the other.
            get { return this.unprocessedTextList; }
        }

        /// <summary>
        /// Gets the unavailable fonts.
        /// </summary>
        /// <value>The unavailable fonts.</value>
        public IList<string> UnavailableFonts
        {
            // Filled by CheckFontFaceName. Once a face name is in this list or in AvailableFonts,
            // it is never passed to FileConversionUtil.IsFontExist again during the life of this
            // reader.
            get { return this.unavailableFonts; }
        }

        /// <summary>
        /// Gets the available fonts.
        /// </summary>
        public IList<string> AvailableFonts
        {
            // The counterpart of UnavailableFonts. A face name is added to exactly one of the two
            // lists, the first time its existence is checked.
            get { return this.availableFonts; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AIReader"/> class.
        /// </summary>
        public AIReader()
        {
            // Every collection is created here, while document, reader and errorInformation stay
            // null until their setters run. ReadFile depends on all three: document gets the
            // layers and units, reader supplies the lines, and errorInformation gets the messages
            // for malformed commands.
            this.currentPosition = new IxtadorPoint();
            this.fileInformation = new AIFileInformation();
            this.existingUnsupportedShapes = new List<string>();
            this.fontPropertyList = new List<FontPropertyType>();
            this.textPropertyList = new List<TextPropertyType>();
            this.unprocessedAITextList = new List<List<AIText>>();
            this.unprocessedTextList = new List<UnprocessedText>();
            this.unavailableFonts = new List<string>();
            this.availableFonts = new List<string>();
            // Each text block starts from a clone of currentText, so attributes such as font and
            // height carry over from one block to the next. After a block is converted,
            // currentText is replaced by a clone of its last run passed through SetDefaults.
            this.currentText = new AIText(TextType.PointText);
            this.textFillingPatternList = new List<HatchPattern>();
            // A factor of 1 keeps coordinates exactly as read. Only a %AI5_RulerUnits header line
            // changes it, and the header is read before any path or text, so every coordinate in
            // the file is scaled by one factor.
            this.unitScalling = 1f;
        }

        /// <summary>
        /// Reads the header comments.
        /// </summary>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private void ReadHeaderComments()
        {
            // Reads header lines until %%EndComments and splits each line at its first colon into
            // a key and its data. For example, "%%BoundingBox: 0 0 612 792" gives the key
            // "%%BoundingBox" and the data " 0 0 612 792". A key that is not listed in the switch
            // is skipped.
            string line = string.Empty;
            string value = string.Empty;
            string commentBegin = string.Empty;
            string commentData = string.Empty;
            bool readingDone = false;
            // Ensures that the high-resolution box wins in either order. A %%HiResBoundingBox
            // overwrites an earlier %%BoundingBox, and once it has been seen, a later
            // %%BoundingBox is ignored.
            bool hiBoundingBoxSet = false;
            List<string> commands = new List<string>();

            while (false == readingDone)
            {
                line = this.ReadLine();
                line = line.TrimEnd();
                int indexOfComment = line.IndexOf(':');
                // A colon at index 0 is not treated as a key separator, so the whole line is used
                // as the key and matches no case.
                if (indexOfComment > 0)
                {
                    commentBegin = line.Substring(0, indexOfComment);
                }
                else
                {
                    commentBegin = line;
                }

                // When no colon exists, indexOfComment is -1, so the data becomes Substring(0),
                // which is the whole line.
                commentData = line.Substring(indexOfComment + 1);
                // One list serves every header line. It is cleared here so that each case sees
                // only the tokens of its own line.
                commands.Clear();
                switch (commentBegin)
                {
                    case "%%BoundingBox":
                        if (false == hiBoundingBoxSet)
                        {
                            commands.AddRange(commentData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                            // A box with fewer than four numbers leaves the boundary unchanged.
                            // The four values are stored as read, without unitScalling, and
                            // ConvertToFloat turns a token that cannot be parsed into 0.
                            if (commands.Count >= 4)
                            {
                                this.fileInformation.BoundaryMinPoint = new IxtadorPoint(AIReader.ConvertToFloat(commands[0]), AIReader.ConvertToFloat(commands[1]));
                                this.fileInformation.BoundaryMaxPoint = new IxtadorPoint(AIReader.ConvertToFloat(commands[2]), AIReader.ConvertToFloat(commands[3]));
                            }
                        }
                        break;

                    case "%%EndComments":
                        readingDone = true;
                        break;

                    case "%%CreationDate":
                        int monthNo = 0;
                        int dayOfMonth = 0;
                        int year = 0;
                        int hour = 0;
                        int minutes = 0;
                        // Splitting on colon, space, slash and both parentheses turns a value
                        // shaped like "(month/day/year) (hour:minute ...)" into month, day, year,
                        // hour and minute as the first five tokens. Any further tokens are
                        // ignored.
                        commands.AddRange(commentData.Split(new char[] { ':', ' ', '/', '(', ')' }, StringSplitOptions.RemoveEmptyEntries));
                        if (commands.Count >= 5)
                        {
                            // Each conversion runs only if the previous one succeeded, so the
                            // first token that is not an integer leaves FileCreatedOn unset. The
                            // DateTime constructor throws ArgumentOutOfRangeException for values
                            // outside its ranges, such as month 13, and that exception leaves this
                            // method.
                            bool status = AIReader.ConvertToIntValue(commands[0], ref monthNo);
                            if (status)
                            {
                                status = ConvertToIntValue(commands[1], ref dayOfMonth);
                            }

                            if (status)
                            {
                                status = ConvertToIntValue(commands[2], ref year);
                            }

                            if (status)
                            {
                                status = ConvertToIntValue(commands[3], ref hour);
                            }

                            if (status)
                            {
                                status = ConvertToIntValue(commands[4], ref minutes);
                            }

                            // The seconds are always zero, because the parsed value carries no
                            // seconds field.
                            int zeroSeconds = 0;
                            if (status)
                            {
                                this.fileInformation.FileCreatedOn = new DateTime(year, monthNo, dayOfMonth, hour, minutes, zeroSeconds);
                            }
                        }

                        break;
                    case "%%Creator":
                        // Collects the first run of digits and dots in the creator text. For
                        // example, "Tool 7.0 (build 12)" gives "7.0": collection stops at the
                        // first other character after a digit or dot has been seen. A dot counts
                        // as well, so "v.2" gives ".2".
                        bool numberFound = false;
                        value = string.Empty;
                        foreach (char scr in commentData)
                        {
                            int charCode = scr;
                            // Character codes 48 to 57 are the ASCII digits '0' to '9'.
                            if (((charCode >= 48) && (charCode <= 57)) || (scr == '.'))
                            {
                                value += scr;
                                numberFound = true;
                            }
                            else
                            {
                                if (numberFound)
                                {
                                    break;
                                }
                            }
                        }

                        // CheckVersion either stores the version or raises the unsupported-version
                        // notification, sets terminateReading and throws. In that case the rest of
                        // the header is not read.
                        this.CheckVersion(value);
                        break;

                    case "%%Title":
                        this.SetTitle(commentData);
                        break;

                    // This key is matched before the plain %%BoundingBox case only by its text;
                    // the order in which the two lines appear in the file decides nothing, because
                    // of the hiBoundingBoxSet flag.
                    case "%%HiResBoundingBox":
                        hiBoundingBoxSet = true;
                        commands.AddRange(commentData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (commands.Count >= 4)
                        {
                            this.fileInformation.BoundaryMinPoint = new IxtadorPoint(AIReader.ConvertToFloat(commands[0]), AIReader.ConvertToFloat(commands[1]));
                            this.fileInformation.BoundaryMaxPoint = new IxtadorPoint(AIReader.ConvertToFloat(commands[2]), AIReader.ConvertToFloat(commands[3]));
                        }
                        break;

                    // The ruler unit key starts with a single '%'. Its trimmed value selects the
                    // unit and unitScalling through SetDocumentUnit, which writes document.Units,
                    // so SetDocument must already have been called.
                    case "%AI5_RulerUnits":
                        commentData = commentData.Trim();
                        this.SetDocumentUnit(commentData);
                        break;
                }

                // Checked after every header line, so setting terminateReading ends the header
                // scan without waiting for %%EndComments. ReadFile then also skips the content
                // scan.
                if (this.terminateReading)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the file contents.
        /// </summary>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception>
        private void ReadFileContent()
        {
            // Only %AI5_BeginLayer and %%EOF matter at this level. ReadLayer consumes every line
            // up to its own end marker, so lines between layers are read and dropped.
            bool eofReached = false;
            int numberOfLayers = 0;
            while (false == eofReached)
            {
                // The cancel flag is checked once for each line. A cancelled read still reaches
                // the unsupported-shape notification below.
                if (null != this.readerAsyncContext && this.readerAsyncContext.IsCanceled)
                {
                    break;
                }

                // ReadLine returns null at end of stream, which ends the scan when the EOF marker
                // is missing.
                string header = this.ReadLine();
                if (null == header)
                {
                    break;
                }

                header = header.TrimEnd();
                // The match is exact after TrimEnd, so leading whitespace or trailing text on a
                // marker line makes it fail.
                switch (header)
                {
                    case "%AI5_BeginLayer":
                        numberOfLayers++;
                        this.ReadLayer();
                        break;

                    case "%%EOF":
                        eofReached = true;
                        break;
                }
            }

            // Raised once after the whole scan, whether it ended at %%EOF, at the end of the
            // stream or on cancellation. It is raised only when ReadLayer recorded at least one
            // unsupported shape and a handler is attached.
            UnsupportedShapeEventArgs unsupportedShapeEventArg = new UnsupportedShapeEventArgs();
            if (this.existingUnsupportedShapes.Count > 0)
            {
                unsupportedShapeEventArg.SetUnsupportedShapeTypeList(this.existingUnsupportedShapes);
                if (null != this.NotificationRequesting)
                {
                    this.NotificationRequesting(this, unsupportedShapeEventArg);
                }
            }
        }

        /// <summary>
        /// Reads the layer.
        /// </summary>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private void ReadLayer()
        {
            #region *** Initialize Method variables ***
            // Treats each line as operands followed by one operator: the last space-separated
            // token is the operator and the text before that space holds the operands. For
            // example, "100 200 m" gives the operator "m" and the operands "100 200". Pieces
            // collect in pathShapes until the next moveto, compound end or layer end flushes them.
            // The paint operator that follows the pieces sets closedPath and disableShape, which
            // the flush then reads.
            bool layerEndReached = false;
            bool compoundPathStarted = false;
            bool closedPath = false;
            bool disableShape = false;
            string lineSegment = string.Empty;
            // This first path is a placeholder. ProcessMoveTo replaces it with a new path at each
            // moveto that has no '%', and ProcessCompoundPath replaces group through its ref
            // parameter.
            IxtadorPath path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            IxtadorGroup group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            IxtadorLayer layer = new IxtadorLayer();
            // Holds the piece built from the current line. It stays null when the line builds
            // nothing, or when the builder rejected the piece as degenerate or malformed.
            IxtadorShape startShape = null;
            List<IxtadorShape> pathShapes = new List<IxtadorShape>();
            List<IxtadorPath> compoundPaths = new List<IxtadorPath>();
            IList<IxtadorShape> textShapes = new List<IxtadorShape>();
            #endregion

            while (false == layerEndReached)
            {
                if (null != this.readerAsyncContext && this.readerAsyncContext.IsCanceled)
                {
                    break;
                }

                string line = this.ReadLine();
                if (null == line)
                {
                    break;
                }

                line = line.TrimEnd();
                // The layer joins the document only when this marker is read. If the stream ends
                // or reading is cancelled first, the layer and its shapes never reach the
                // document. The marker has no space, so it then matches no operator.
                if (line == "%AI5_EndLayer--")
                {
                    layerEndReached = true;
                    this.document.LayerList.Add(layer);
                }

                // A line with no space gives -1 here, so the operator is the whole line.
                // lineSegment is not updated in that case and keeps the operands of an earlier
                // line.
                int indexOfImmediateCommand = line.LastIndexOf(' ');
                string immediateCommand = line.Substring(indexOfImmediateCommand + 1);
                if (indexOfImmediateCommand != -1)
                {
                    lineSegment = line.Substring(0, indexOfImmediateCommand);
                }

                switch (immediateCommand)
                {
                    #region *** Layer Commands ***
                    // Sets visibility and edit flags from the layer's attribute line.
                    // SetLayerAttribute needs at least three integer operands.
                    case "Lb":
                        AIReader.SetLayerAttribute(lineSegment, layer);
                        break;

                    case "Ln":
                        AIReader.SetLayerName(lineSegment, layer);
                        break;
                    #endregion

                    #region *** Path Commands ***
                    // The moveto flushes the pieces collected so far with the current paint flags.
                    // disableShape is cleared only after that, because the flush reads it.
                    case "m":
                        this.ProcessMoveTo(lineSegment, pathShapes, compoundPaths, ref path, layer, compoundPathStarted, ref closedPath, disableShape);
                        disableShape = false;
                        break;
                    #endregion

                    #region *** Path Construction Commands ***
                    case "L":
                    case "l":
                        // Operands that contain '%' are not parsed, so no piece is built and the
                        // current position does not move.
                        if (-1 == lineSegment.IndexOf('%'))
                        {
                            startShape = this.ReadShapeLine(lineSegment);
                        }

                        break;

                    case "C":
                    case "c":
                        if (-1 == lineSegment.IndexOf('%'))
                        {
                            startShape = this.ReadShapeBezier(lineSegment);
                        }

                        break;

                    // The "v" and "y" operators share one reader. The flag selects which control
                    // point repeats an endpoint.
                    case "V":
                    case "v":
                        if (-1 == lineSegment.IndexOf('%'))
                        {
                            startShape = this.ReadShapeReducedBezier(lineSegment, true);
                        }

                        break;

                    case "Y":
                    case "y":
                        if (-1 == lineSegment.IndexOf('%'))
                        {
                            startShape = this.ReadShapeReducedBezier(lineSegment, false);
                        }

                        break;
                    #endregion

                    #region *** Path Painting Commands ***
                    // Lowercase b, f and s mark the path as closed, and the uppercase forms mark
                    // it as open. The flag only takes effect when the next moveto, compound end or
                    // layer end flushes the pending pieces.
                    case "b":
                    case "f":
                    case "s":
                        closedPath = true;
                        break;

                    case "B":
                    case "F":
                    case "S":
                        closedPath = false;
                        break;

                    // N and n also set disableShape, which makes the flushed path, or the compound
                    // group, NotEditable.
                    case "N":
                        closedPath = false;
                        disableShape = true;
                        break;

                    case "n":
                        disableShape = true;
                        closedPath = true;
                        break;
                    #endregion

                    #region *** Text Commands ***
                    // The text reader consumes all lines up to and including "TO". Its shapes go
                    // straight into the layer, not into pathShapes.
                    case "To":
                        textShapes = this.ReadShapeText(lineSegment);
                        break;
                    #endregion

                    #region *** Compound Path Commands ***
                    // Ends a compound path: the pending pieces become its last path and all paths
                    // collected since "*u" are grouped into one shape in the layer.
                    case "*U":
                        AIReader.ProcessCompoundPath(pathShapes, compoundPaths, ref group, path, layer, ref compoundPathStarted, ref closedPath, disableShape);
                        disableShape = false;
                        break;

                    // From here on, ProcessMoveTo puts flushed paths into compoundPaths instead of
                    // the layer, until "*U" groups them.
                    case "*u":
                        compoundPathStarted = true;
                        break;
                    #endregion

                    #region *** Raster Commands ***
                    case "XI":
                    case "XF":
                    case "XG":
                        // This is the only place the list gets an entry. The check stops adding
                        // once it holds one entry, so the list holds at most one "Raster Image"
                        // name.
                        if (1 != this.existingUnsupportedShapes.Count)
                        {
                            this.existingUnsupportedShapes.Add("Raster Image");
                        }

                        break;
                    #endregion

                    default:
                        break;
                }

                // A builder returns null for a degenerate or malformed piece, so such pieces never
                // reach pathShapes.
                if (null != startShape)
                {
                    pathShapes.Add(startShape);
                    startShape = null;
                }

                // ReadShapeText returns a new list for each text block. It is copied into the
                // layer and then cleared, so the next lines do not add it again.
                if (textShapes.Count > 0)
                {
                    foreach (var shape in textShapes)
                    {
                        layer.ShapeList.Add(shape);
                    }

                    textShapes.Clear();
                }
            }    // while (false == layerEndReached)

            // Pieces still pending when the loop ends are flushed with the paint flags that were
            // last set. That path goes into the layer even when a compound path was open.
            if (pathShapes.Count > 0)
            {
                ProcessShapePath(pathShapes, path, closedPath, disableShape);
                layer.ShapeList.Add(path);
            }
        }

        /// <summary>
        /// Reads a single line from the file.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception>
        private string ReadLine()
        {
            // StreamReader.ReadLine returns null at the end of the stream. lineNo counts every
            // line read, and the error messages of the shape builders quote it. An IOException is
            // rethrown as FileReadingException that keeps only its message.
            string line = string.Empty;
            try
            {
                line = this.reader.ReadLine();
                ++this.lineNo;
            }
            catch (IOException ex)
            {
                throw new FileReadingException(ex.Message);
            }

            return line;
        }

        /// <summary>
        /// Reades the shape line.
        /// </summary>
        /// <param name="lineSegment">The line command segmment.</param>
        /// <returns>The newly created <see cref="IxtadorLine"/> object.</returns>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private IxtadorLine ReadShapeLine(string lineSegment)
        {
            // The line starts at the current position and ends at the two scaled operands. With
            // any other operand count an error is logged, the end point is not set from the file,
            // and the current position still moves to that end point.
            List<string> values = new List<string>();
            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            values.AddRange(lineSegment.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            line.StartPoint = this.currentPosition.Clone();
            if (2 == values.Count)
            {
                line.EndPoint.X = AIReader.ConvertToFloat(values[0]) * this.unitScalling;
                line.EndPoint.Y = AIReader.ConvertToFloat(values[1]) * this.unitScalling;
            }
            else
            {
                string message = string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_LineShapeIncorrect, this.lineNo);
                this.errorInformation.ErrorInformation.Add(message);
            }

            this.currentPosition = line.EndPoint;
            float dx = line.EndPoint.X - line.StartPoint.X;
            float dy = line.EndPoint.Y - line.StartPoint.Y;
            // A line is dropped when both coordinate differences, squared, are at most 1e-10, that
            // is, at most 1e-5 in each direction. For example, from (10, 20) to (10.000001, 20)
            // the squared dx is 1e-12, so the method returns null. The current position has
            // already moved by then.
            if ((dx * dx <= SquaredThreshold) && (dy * dy <= SquaredThreshold))
            {
                line = null;
            }

            return line;
        }

        /// <summary>
        /// Reades the shape bezier.
        /// </summary>
        /// <param name="lineSegment">The line command segmment.</param>
        /// <returns>The newly created <see cref="IxtadorBezierPath"/> object.</returns>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private IxtadorBezierPath ReadShapeBezier(string lineSegment)
        {
            // Builds a cubic curve with four control points: the current position and then three
            // scaled operand pairs. For example, "10 20 30 40 50 60 c" from (0, 0) with factor 1
            // gives (0, 0), (10, 20), (30, 40) and (50, 60). Only exactly six operands are
            // accepted.
            IxtadorBezierPath bezier = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
            List<string> values = new List<string>();
            values.AddRange(lineSegment.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            bezier.ControlPoints.Add(this.currentPosition.Clone());
            if (6 == values.Count)
            {
                bezier.ControlPoints.Add(new IxtadorPoint(AIReader.ConvertToFloat(values[0]) * this.unitScalling, AIReader.ConvertToFloat(values[1]) * this.unitScalling));
                bezier.ControlPoints.Add(new IxtadorPoint(AIReader.ConvertToFloat(values[2]) * this.unitScalling, AIReader.ConvertToFloat(values[3]) * this.unitScalling));
                bezier.ControlPoints.Add(new IxtadorPoint(AIReader.ConvertToFloat(values[4]) * this.unitScalling, AIReader.ConvertToFloat(values[5]) * this.unitScalling));
            }
            else
            {
                string message = string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_BezierShapeIncorrect, this.lineNo);
                this.errorInformation.ErrorInformation.Add(message);
            }

            // On a malformed curve only the start point exists, so the current position stays
            // where it was, and the single-point curve is left out.
            this.currentPosition = bezier.ControlPoints[bezier.ControlPoints.Count - 1];
            return (4 == bezier.ControlPoints.Count) ? CheckBezierForSameControlPoints(bezier) : null;
        }

        /// <summary>
        /// Reads a cubic bezier whose first control point is the current point or whose second control point is the end point.
        /// </summary>
        /// <param name="lineSegment">The line text segment.</param>
        /// <param name="firstControlAtStart"><c>true</c> if the first control point is the current point, otherwise the second control point is the end point.</param>
        /// <returns>The newly created <see cref="IxtadorBezierPath"/> object.</returns>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private IxtadorBezierPath ReadShapeReducedBezier(string lineSegment, bool firstControlAtStart)
        {
            // Builds a full cubic curve from four operands. For "30 40 50 60 v" from (0, 0), the
            // points are (0, 0), (0, 0), (30, 40) and (50, 60). With "y", the points are (0, 0),
            // (30, 40), (50, 60) and (50, 60).
            IxtadorBezierPath bezier = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
            List<string> values = new List<string>();
            values.AddRange(lineSegment.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            bezier.ControlPoints.Add(this.currentPosition.Clone());
            if (4 == values.Count)
            {
                IxtadorPoint tempControlPoint = new IxtadorPoint(AIReader.ConvertToFloat(values[0]) * this.unitScalling, AIReader.ConvertToFloat(values[1]) * this.unitScalling);
                IxtadorPoint endPoint = new IxtadorPoint(AIReader.ConvertToFloat(values[2]) * this.unitScalling, AIReader.ConvertToFloat(values[3]) * this.unitScalling);
                // The cubic repeats the current point as its first control point ("v") or the end
                // point as its second ("y").
                bezier.ControlPoints.Add(firstControlAtStart ? this.currentPosition.Clone() : tempControlPoint);
                bezier.ControlPoints.Add(firstControlAtStart ? tempControlPoint : endPoint.Clone());
                bezier.ControlPoints.Add(endPoint);
                // The current position moves to the end point before the degenerate check, so it
                // advances even when the curve is dropped.
                this.currentPosition = endPoint.Clone();
                bezier = CheckBezierForSameControlPoints(bezier);
            }
            else
            {
                string message = string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_QuadraticBezierShapeIncorrect, this.lineNo);
                this.errorInformation.ErrorInformation.Add(message);
                // A malformed curve returns null and leaves the current position unchanged,
                // unlike the cubic reader, which logs the error and continues.
                bezier = null;
            }

            return bezier;
        }

        /// <summary>
        /// Reades the shape text. It analyzes the begin of the text command segmant to specify the text type.
        /// </summary>
        /// <param name="lineSegment">The line text segment.</param>
        /// <returns>A list of <see cref="IxtadorShape"/> objects.</returns>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private IList<IxtadorShape> ReadShapeText(string lineSegment)
        {
            // The first operand of "To" selects the kind of text: 0 is point text, 1 is area text
            // and 2 is path text. Any other value returns an empty list and reads no further
            // lines, so the lines of that block are then handled by ReadLayer as ordinary
            // commands.
            List<string> values = new List<string>();
            IList<IxtadorShape> texts = new List<IxtadorShape>();
            values.AddRange(lineSegment.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            switch (values[0])
            {
                case "0":
                    texts = this.ReadPointText();
                    break;

                case "1":
                    texts = this.ReadAreaText();
                    break;

                case "2":
                    texts.Add(this.ReadPathText());
                    break;
            }

            return texts;
        }

        /// <summary>
        /// Reades the point text.
        /// </summary>
        /// <returns>The concrete <see cref="IxtadorText"/> object.</returns>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private IList<IxtadorShape> ReadPointText()
        {
            // Reads point-text commands until "TO". Characters collect in the current run, and
            // whenever textCommandToBeExecuted is set, that run is closed and a new one begins. A
            // run is closed by a line break, or by a font change while the run already holds text.
            // Horizontal runs are collected and merged by CreateText at the end. Vertical runs
            // become groups at once through ProcessVerticalText.
            string commandSegment = string.Empty;
            string commandData = string.Empty;
            bool textReadingDone = false;
            // A font change only closes the run when the run already holds text. Otherwise,
            // ReadFontAndSize applies the font to the empty run directly.
            bool textCommandToBeExecuted = false;
            float xOffset = 0;
            float yOffset = 0;
            // The font and height parked by a Tf, applied to the next run when the current one is
            // closed. A height of 0 and an empty FileName mean that nothing is parked.
            float nextTextHeight = 0;
            // This method and ReadTextStringInPointText only ever assign 0 to tempXOffset, so
            // copying it into xOffset at each run boundary resets the horizontal offset.
            float tempXOffset = 0;
            List<string> values = new List<string>();
            List<AIText> aiTexts = new List<AIText>();
            List<IxtadorShape> texts = new List<IxtadorShape>();
            FontPropertyType nextFontProperty = default(FontPropertyType);
            AIText text = this.currentText.Clone();
            text.TypeOfText = TextType.PointText;
            // Filled by Tp. For point text, the useful results are the starting point, angle,
            // scales and mirror flag that DecomposeTransformationMatrix writes into the current
            // run.
            List<float> matrix = new List<float>();

            while (false == textReadingDone)
            {
                // A true result means "TO" was read. The loop stops without a final switch pass,
                // and the code after the loop handles the last run.
                textReadingDone = this.ReadTextCommand(ref commandSegment, ref commandData);
                if (textReadingDone)
                {
                    break;
                }

                switch (commandSegment)
                {
                    case "Tf":
                        // "/_FontName 12 Tf" gives the values "/_FontName" and "12".
                        // ReadFontAndSize removes the first two characters, giving the PostScript
                        // name "FontName".
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        textCommandToBeExecuted = this.ReadFontAndSize(text, ref nextFontProperty, ref nextTextHeight, values, ref yOffset);
                        break;

                    case "TX":
                        // The operand sits in parentheses, so taking the text from index 1 up to
                        // the last ')' gives its content. Only a content of exactly backslash-r
                        // acts as a line break, and other TX content is not added to the run.
                        int quoteIndex = commandData.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);
                        values.Add(commandData.Substring(1, quoteIndex - 1));
                        // At a line break, vertical text moves across by the collected xOffset and
                        // horizontal text moves down by the collected yOffset. Both offsets are
                        // then cleared, so the next Td moves start from zero.
                        if (values[0] == "\\r")
                        {
                            if (text.TypeOfText == TextType.VerticalPointText)
                            {
                                text.StartingPoint.X += xOffset;
                                xOffset = 0;
                            }
                            else
                            {
                                text.StartingPoint.Y += yOffset;
                                yOffset = 0;
                                tempXOffset = 0;
                            }

                            textCommandToBeExecuted = true;
                        }

                        break;

                    case "Tc":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        break;

                    case "Td":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (values.Count == 2)
                        {
                            // Td moves add up until a line break applies them. For example, "0 -14
                            // Td" read twice gives a yOffset of -28, and the start point moves by
                            // -28 only at the next break.
                            xOffset += AIReader.ConvertToFloat(values[0]);
                            yOffset += AIReader.ConvertToFloat(values[1]);
                        }
                        break;

                    case "Tk":
                        // The product of the two IndexOf results is at most zero when exactly one
                        // of "Tx" and "TX" is present, or when one of them is at index 0. If
                        // neither is present, the "Tj" test decides. For example, for the line
                        // "(Hello) Tx 75 Tk" the data is "(Hello) Tx 75": "Tx" is at 8 and "TX" is
                        // at -1, the product is -8, so the string is read.
                        if ((commandData.IndexOf("Tx", StringComparison.Ordinal) * commandData.IndexOf("TX", StringComparison.Ordinal) <= 0) || (commandData.IndexOf("Tj", StringComparison.Ordinal) >= 0))
                        {
                            textCommandToBeExecuted = ReadTextStringInPointText(text, commandData, values, ref yOffset, ref xOffset, ref tempXOffset);
                        }

                        break;

                    case "Tx":
                    case "Tj":
                        // Every backslash after index 0 is removed, so "a\(b" becomes "a(b". When
                        // the first backslash is at index 0 the loop never runs, and every
                        // backslash in the string is kept.
                        int index = commandData.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);
                        values.Add(commandData.Substring(1, index - 1));
                        index = values[0].IndexOf("\\", StringComparison.Ordinal);
                        while (index > 0)
                        {
                            // Get rid of any back slash.
                            values[0] = values[0].Remove(index, 1);
                            index = values[0].IndexOf("\\", StringComparison.Ordinal);
                        }

                        text.TextString += values[0];
                        break;

                    case "Tw":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        break;

                    case "Tr":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (values.Count >= 2)
                        {
                            // The second-to-last operand is the mode. Values below 8 are cast to
                            // TextState, and larger ones become UnhandledByLorderia. A non-numeric
                            // token makes Convert.ToInt32 throw FormatException.
                            int tempInt32 = Convert.ToInt32(values[values.Count - 2], CultureInfo.InvariantCulture.NumberFormat);
                            if (tempInt32 < 8)
                            {
                                text.State = (TextState)tempInt32;
                            }
                            else
                            {
                                text.State = TextState.UnhandledByLorderia;
                            }
                        }
                        break;

                    case "Tz":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        // The operand is a percentage: 80 becomes 0.8, and exactly 100 becomes 1.
                        // An operand that cannot be parsed becomes 0, so the width scale is then
                        // 0.
                        text.ScaleWidth = AIReader.ConvertToFloat(values[0]);
                        text.ScaleWidth = (text.ScaleWidth != 100) ? (text.ScaleWidth / 100) : 1;
                        break;

                    case "Tv":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        // Only the value "1" switches the run to vertical. Any other value leaves
                        // its type as it was.
                        if (values[0] == "1")
                        {
                            text.TypeOfText = TextType.VerticalPointText;
                        }

                        break;

                    case "Tp":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        DecomposeTransformationMatrix(text, values, matrix);
                        break;
                }

                // Closes the current run. A vertical run becomes a group at once, and
                // ProcessVerticalText updates currentText, so the next vertical run inherits from
                // that run. A horizontal run with text is kept for CreateText, and the next run
                // clones the currentText that was in effect when the block began. Both continue
                // from the starting point, which line breaks have already moved.
                if (textCommandToBeExecuted)
                {
                    // Convert the escape characters and octal values of the AI text.
                    CheckTextString(text);

                    IxtadorPoint startingPosition;
                    // previousRun keeps the run that has just been closed, so that its font can be
                    // copied into the new run when no Tf was parked.
                    AIText previousRun = text;
                    if (text.TypeOfText == TextType.VerticalPointText)
                    {
                        texts.Add(this.ProcessVerticalText(text));
                        startingPosition = text.StartingPoint.Clone();
                        text = this.currentText.Clone();
                        text.StartingPoint = startingPosition;
                        text.TypeOfText = TextType.VerticalPointText;
                    }
                    else
                    {
                        if ((null != text) && (false == string.IsNullOrEmpty(text.TextString)))
                        {
                            aiTexts.Add(text);
                        }

                        // Reset text attributes.
                        startingPosition = text.StartingPoint.Clone();
                        text = this.currentText.Clone();
                    }

                    // A parked font from Tf is applied, or else the font of this run is kept. The
                    // next run continues from where this one began.
                    if (false == string.IsNullOrEmpty(nextFontProperty.FileName))
                    {
                        text.FontProperty = nextFontProperty;
                    }
                    else
                    {
                        text.FontProperty = previousRun.FontProperty.Clone();
                    }

                    text.StartingPoint = startingPosition;

                    // A parked height is used once and then cleared, so later runs keep the height
                    // they inherit.
                    if (0 != nextTextHeight)
                    {
                        text.TextHeight = nextTextHeight;
                        nextTextHeight = 0;
                    }

                    // xOffset becomes tempXOffset, which is always 0 here. Run boundaries
                    // therefore discard any horizontal Td offset that a line break had not
                    // applied.
                    xOffset = tempXOffset;
                    textCommandToBeExecuted = false;
                }

                // values is shared by every case and cleared after each command, so each case
                // finds its own operands starting at values[0].
                values.Clear();
            }    // while (false == textReadingDone)

            // After "TO", the last run is closed in the same way as inside the loop, but only when
            // it holds text. An empty trailing run produces nothing.
            if (false == string.IsNullOrEmpty(text.TextString))
            {
                CheckTextString(text);
                if (text.TypeOfText == TextType.VerticalPointText)
                {
                    texts.Add(this.ProcessVerticalText(text));
                }
                else
                {
                    if ((null != text) && (false == string.IsNullOrEmpty(text.TextString)))
                    {
                        aiTexts.Add(text);
                    }
                }
            }

            // Vertical groups were added while reading, and the merged horizontal shapes are
            // appended after them, so vertical text comes first in the result.
            texts.AddRange(this.CreateText(aiTexts));
            return texts;
        }

        /// <summary>
        /// Reades the area text.
        /// </summary>
        /// <returns>The concrete <see cref="IxtadorText"/> object.</returns>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private IList<IxtadorShape> ReadAreaText()
        {
            // Reads area-text commands until "TO". It differs from point text in three ways: a
            // line break or a Td after real text both close the run, nextXOffset collects
            // horizontal shifts between runs on one line, and each closed run's start point goes
            // through the Tp matrix once.
            string commandSegment = string.Empty;
            string commandData = string.Empty;
            bool textReadingDone = false;
            bool textCommandToBeExecuted = false;
            // Marks a closed run that starts a new line. The following run's X then moves by
            // xOffset, and nextXOffset is reset.
            bool createNewArea = false;
            bool isVerticalText = false;
            float nextXOffset = 0;
            float yOffset = 0;
            float nextTextHeight = 0;
            float xOffset = 0;
            List<string> values = new List<string>();
            List<AIText> aiTexts = new List<AIText>();
            List<IxtadorShape> texts = new List<IxtadorShape>();
            FontPropertyType nextFontProperty = default(FontPropertyType);
            AIText text = this.currentText.Clone();
            text.TypeOfText = TextType.AreaText;
            // A Tp must fill this matrix before the first run is closed, because the flush reads
            // matrix[0] to matrix[5]. An empty list makes that indexer throw
            // ArgumentOutOfRangeException.
            List<float> matrix = new List<float>();

            while (false == textReadingDone)
            {
                textReadingDone = ReadTextCommand(ref commandSegment, ref commandData);
                if (textReadingDone)
                {
                    break;
                }

                switch (commandSegment)
                {
                    case "Tf":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        textCommandToBeExecuted = ReadFontAndSize(text, ref nextFontProperty, ref nextTextHeight, values, ref yOffset);
                        break;

                    case "TX":
                        // Any backslash-r after index 0 counts as a break; "(\r)" has it at index
                        // 1. Unlike the Tk case, this closes the run even when the run is empty.
                        if (0 < commandData.IndexOf("\\r", StringComparison.Ordinal))
                        {
                            text.StartingPoint.Y += yOffset;
                            yOffset = 0;
                            createNewArea = true;
                            textCommandToBeExecuted = true;
                            xOffset = 0;
                        }

                        break;
                    case "Tk":
                        if ((commandData.IndexOf("Tx", StringComparison.Ordinal) * commandData.IndexOf("TX", StringComparison.Ordinal) <= 0) || (commandData.IndexOf("Tj", StringComparison.Ordinal) >= 0))
                        {
                            int index = commandData.LastIndexOf(")", StringComparison.Ordinal);
                            values.Add(commandData.Substring(1, index - 1));
                            // A lone backslash-r only closes the run when the run holds text.
                            // Otherwise the break is ignored, and yOffset keeps collecting.
                            if (values[0] == "\\r")
                            {
                                if (false == string.IsNullOrEmpty(text.TextString))
                                {
                                    textCommandToBeExecuted = true;
                                    createNewArea = true;
                                    text.StartingPoint.Y += yOffset;
                                    yOffset = 0;
                                }
                            }
                            else
                            {
                                // An embedded break loses both its backslash and its 'r', so
                                // "ab\rcd" becomes "abcd" with a break flagged. The whole string
                                // is appended to the current run before it is closed, so both
                                // halves end up in one run. A backslash at index 0 stops the loop,
                                // as in point text.
                                index = values[0].IndexOf("\\", StringComparison.Ordinal);
                                while (index > 0)
                                {
                                    // Get rid of a back slash.
                                    values[0] = values[0].Remove(index, 1);
                                    if ((values[0].Length > index) && (values[0].ToCharArray(index, 1)[0] == 'r'))
                                    {
                                        textCommandToBeExecuted = true;
                                        createNewArea = true;
                                        text.StartingPoint.Y += yOffset;
                                        yOffset = 0;

                                        xOffset = 0;

                                        // Get rid of 'r'.
                                        values[0] = values[0].Remove(index, 1);
                                    }

                                    index = values[0].IndexOf("\\", StringComparison.Ordinal);
                                }

                                text.TextString += values[0];
                            }
                        }

                        break;

                    case "Tx":
                        int slashIndex = commandData.LastIndexOf(")", StringComparison.Ordinal);
                        values.Add(commandData.Substring(1, slashIndex - 1));
                        slashIndex = values[0].IndexOf("\\", StringComparison.Ordinal);
                        while (slashIndex > 0)
                        {
                            // Get rid of a back slash.
                            values[0] = values[0].Remove(slashIndex, 1);
                            slashIndex = values[0].IndexOf("\\", StringComparison.Ordinal);
                        }

                        text.TextString += values[0];
                        break;

                    case "Td":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        // A Td after real text closes the run: the X operand becomes xOffset for
                        // the new line, and Y moves by the earlier yOffset. When the run is empty
                        // or a single space, the space is dropped and the X operand becomes
                        // nextXOffset for the coming run. In both cases yOffset is replaced by the
                        // Y operand, not added to it.
                        if (values.Count > 0)
                        {
                            if ((string.IsNullOrEmpty(text.TextString) == false) && (text.TextString != " "))
                            {
                                textCommandToBeExecuted = true;
                                createNewArea = true;
                                xOffset = AIReader.ConvertToFloat(values[0]);
                                text.StartingPoint.Y += yOffset;
                            }
                            else
                            {
                                if (text.TextString == " ")
                                {
                                    text.TextString = string.Empty;
                                }

                                nextXOffset = AIReader.ConvertToFloat(values[0]);
                                xOffset = 0;
                            }

                            yOffset = AIReader.ConvertToFloat(values[1]);
                        }

                        break;

                    case "Tv":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (values[0] == "1")
                        {
                            text.TypeOfText = TextType.VerticalAreaText;
                        }

                        break;

                    case "Tp":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        DecomposeTransformationMatrix(text, values, matrix);
                        break;

                    case "Tz":
                        values.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        text.ScaleWidth = AIReader.ConvertToFloat(values[0]);
                        text.ScaleWidth = (text.ScaleWidth != 100) ? (text.ScaleWidth / 100) : 1;
                        break;
                }

                if (textCommandToBeExecuted)
                {
                    // Convert the escape characters and octal values of the AI text.
                    CheckTextString(text);
                    // The snapshot is taken before Transform, so the next run continues from the
                    // untransformed position and each run is transformed only once. For example,
                    // after "5 -14 Td" closed a run, the next run starts 5 units further along X,
                    // before its own transform.
                    text.StartingPoint.X += nextXOffset;
                    AIText startingAIText = text.Clone();
                    text.StartingPoint.Transform(matrix[0], matrix[2], matrix[1], matrix[3], matrix[4], matrix[5]);
                    if (text.TypeOfText == TextType.VerticalAreaText)
                    {
                        texts.Add(this.ProcessVerticalText(text));
                        if (!isVerticalText)
                        {
                            isVerticalText = true;
                        }
                    }
                    else
                    {
                        if (null != text)
                        {
                            aiTexts.Add(text);
                        }
                    }

                    // Ready for the next text
                    text = new AIText(TextType.AreaText);
                    text = startingAIText;
                    text.TextString = string.Empty;
                    // xOffset is nonzero only when a Td closed the run, and createNewArea is then
                    // set. For example, with xOffset 5 the start X moves by 5 and nextXOffset goes
                    // back to 0. After a Tf boundary, xOffset is 0 and nextXOffset carries over
                    // unchanged.
                    nextXOffset += xOffset;
                    if (false == string.IsNullOrEmpty(nextFontProperty.FileName))
                    {
                        text.FontProperty = nextFontProperty;
                    }
                    else
                    {
                        text.FontProperty = startingAIText.FontProperty.Clone();
                    }

                    if (0 != nextTextHeight)
                    {
                        text.TextHeight = nextTextHeight;
                        nextTextHeight = 0;
                    }

                    if (createNewArea)
                    {
                        text.StartingPoint.X += xOffset;
                        createNewArea = false;
                        nextXOffset = 0;
                    }

                    xOffset = 0;
                    textCommandToBeExecuted = false;
                }

                values.Clear();
            }    // while (false == textReadingDone)

            // As in point text, vertical groups come first and the merged horizontal shapes
            // follow.
            texts.AddRange(this.CreateText(aiTexts));
            return texts;
        }

        /// <summary>
        /// Reads the path text.
        /// </summary>
        /// <returns>The concrete <see cref="IxtadorText"/> object.</returns>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private IxtadorGroup ReadPathText()
        {
            // Reads path-text commands until "TO". Each Tk that passes the operator test becomes
            // its own text, built from the attributes that Tm, Tf, Tz and Tv set beforehand. The
            // run then restarts from currentText. All texts are returned in one group, which may
            // be empty.
            string commandSegment = string.Empty;
            string commandData = string.Empty;
            bool textReadingDone = false;
            List<string> commands = new List<string>();
            List<IxtadorShape> texts = new List<IxtadorShape>();
            AIText text = this.currentText.Clone();
            text.TypeOfText = TextType.PathText;
            List<float> matrix = new List<float>();
            IxtadorGroup group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);

            while (false == textReadingDone)
            {
                textReadingDone = ReadTextCommand(ref commandSegment, ref commandData);
                if (textReadingDone)
                {
                    break;
                }

                // The first switch handles only Tk and the second only the attribute commands, so
                // each command matches in at most one of them. Both use the commands list, which
                // is cleared after each line.
                switch (commandSegment)
                {
                    #region *** Text Construction Commands ***
                    case "Tk":
                        if ((commandData.IndexOf("Tx", StringComparison.Ordinal) * commandData.IndexOf("TX", StringComparison.Ordinal) <= 0) || (commandData.IndexOf("Tj", StringComparison.Ordinal) >= 0))
                        {
                            int index = commandData.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);
                            commands.Add(commandData.Substring(1, index - 1));
                            index = commands[0].IndexOf("\\", StringComparison.OrdinalIgnoreCase);
                            // Unlike point and area text, this loop tests index >= 0, so every
                            // backslash is removed, a leading one included.
                            while (index >= 0)
                            {
                                // Get rid of a back slash.
                                commands[0] = commands[0].Remove(index, 1);
                                index = commands[0].IndexOf("\\", StringComparison.Ordinal);
                            }

                            text.TextString = commands[0];
                            CheckTextString(text);
                            if (text.TypeOfText == TextType.VerticalPathText)
                            {
                                texts.Add(this.ProcessVerticalText(text));
                                text = this.currentText.Clone();
                                text.TypeOfText = TextType.VerticalPathText;
                            }
                            else
                            {
                                // A horizontal path text is converted at once and scaled by
                                // unitScalling. Vertical path text is not scaled here, because
                                // ProcessVerticalText scales each character shape itself.
                                IxtadorText tempShape = this.UpdateCharactersAndCreateText(text);
                                if (null != tempShape)
                                {
                                    tempShape.Scale(this.unitScalling, this.unitScalling);
                                    texts.Add(tempShape);
                                }

                                // The next run restarts from currentText, which
                                // UpdateCharactersAndCreateText has just replaced with the
                                // defaults of this run.
                                text = this.currentText.Clone();
                                text.TypeOfText = TextType.PathText;
                            }
                        }

                        break;
                        #endregion

                        #region *** Text Attribute Commands ***
                }

                switch (commandSegment)
                {
                    case "Tm":
                        commands.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        DecomposeTransformationMatrix(text, commands, matrix);
                        break;

                    case "Td":
                        commands.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        break;

                    case "Tf":
                        commands.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        // The first two characters of the font token are removed, as in
                        // ReadFontAndSize. The font and height apply to the current run directly,
                        // because each run is converted at its own Tk and nothing needs to be
                        // parked.
                        commands[0] = commands[0].Remove(0, 2);
                        this.CheckFontFileName(commands[0], text);
                        text.TextHeight = AIReader.ConvertToFloat(commands[1]);
                        break;

                    case "Tz":
                        commands.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        text.ScaleWidth = AIReader.ConvertToFloat(commands[0]);
                        text.ScaleWidth = (text.ScaleWidth != 100) ? (text.ScaleWidth / 100) : 1;
                        break;

                    case "Tv":
                        commands.AddRange(commandData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (commands[0] == "1")
                        {
                            text.TypeOfText = TextType.VerticalPathText;
                        }

                        break;
                        #endregion
                }

                commands.Clear();
            }    // while (false == textReadingDone)
            // All path texts of the block, vertical groups and single texts alike, become children
            // of one group, in the order they were read.
            group.AddShapes(texts);
            return group;
        }

        /// <summary>
        /// Converts the string to integer value.
        /// </summary>
        /// <param name="stringValue">The string value.</param>
        /// <param name="convertedValue">The converted value.</param>
        /// <returns><c>true</c> if succeeds to convert, otherwise <c>false</c></returns>
        private static bool ConvertToIntValue(string stringValue, ref int convertedValue)
        {
            // Int32.TryParse with no culture argument uses the current culture. On failure,
            // convertedValue is left unchanged and false is returned.
            bool conversionDone = true;
            int tempValue;
            if (Int32.TryParse(stringValue, out tempValue))
            {
                convertedValue = tempValue;
            }
            else
            {
                conversionDone = false;
            }

            return conversionDone;
        }

        /// <summary>
        /// Check the application version.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private void CheckVersion(string version)
        {
            // The number is parsed with the invariant culture. Any string that is not numeric,
            // including an empty one when no digits were found, is treated as an unsupported
            // version.
            float tempVersion;
            if (false == float.TryParse(version, NumberStyles.Float, CultureInfo.InvariantCulture, out tempVersion))
            {
                tempVersion = 0;
            }
            // For example, "7.0" parses to 7 and is accepted, while "3.2", "88" and an empty
            // string are rejected. The notification goes out before terminateReading is set and
            // the exception is thrown, so a handler sees the arguments, marked as not continuable,
            // while the reader is still intact.
            if ((tempVersion < 5) || (tempVersion == 88))
            {
                UnsupportedVersionEventArgs unsupportedVerEvenArgs = new UnsupportedVersionEventArgs();
                unsupportedVerEvenArgs.SupportedVersions = new List<string>() { "5.0/5.5", "6.0", "7.0" };
                unsupportedVerEvenArgs.FileVersion = version;
                unsupportedVerEvenArgs.SetCanContinueReading(false);
                if (null != this.NotificationRequesting)
                {
                    this.NotificationRequesting(this, unsupportedVerEvenArgs);
                }

                this.SetTerminateReading(true);
                throw new FileReadingException(string.Format(CultureInfo.InvariantCulture.NumberFormat, LocalizingResources.ErrMsg_VersionIncompatibility, version));
            }

            // The version is stored only when it was accepted, so a rejected file leaves
            // FileVersion unset.
            this.fileInformation.FileVersion = version;
        }

        /// <summary>
        /// Converts string to float value.
        /// </summary>
        /// <param name="stringValue">The string which contains the float value.</param>
        /// <returns>The converted value.</returns>
        private static float ConvertToFloat(string stringValue)
        {
            // Parses with the invariant culture, so a dot is always the decimal separator. Any
            // token that fails to parse, such as "12,5", yields 0 instead of an error.
            float convertedFloatValue = 0;
            float.TryParse(stringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out convertedFloatValue);
            return convertedFloatValue;
        }

        /// <summary>
        /// Sets the document unit.
        /// </summary>
        /// <param name="information">The unit type as string format.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private void SetDocumentUnit(string information)
        {
            // Every coordinate is multiplied by the factor set here. For example, with "0", 144 ×
            // 0.013888889 ≈ 2, and with "1" or "4", 72 × 0.35277778 ≈ 25.4. With "3", 12 ×
            // 0.083333336 ≈ 1. The result replaces the unit that SetDocument wrote into the
            // document, so SetDocument must be called before ReadFile.
            Unit documentUnit = default(Unit);
            switch (information)
            {
                case "0":
                    documentUnit.UnitType = UnitType.UnitInch;
                    this.unitScalling = 0.013888889f;
                    break;

                case "1":
                    documentUnit.UnitType = UnitType.UnitMillimeter;
                    this.unitScalling = 0.35277778f;
                    break;

                case "2":
                    documentUnit = new Unit(UnitType.UnitUser, 72f, "Pt");
                    this.unitScalling = 1f;
                    break;

                case "3":
                    documentUnit = new Unit(UnitType.UnitUser, 6f, "Picas");
                    this.unitScalling = 0.083333336f;
                    break;

                case "4":
                    documentUnit.UnitType = UnitType.UnitMillimeter;
                    this.unitScalling = 0.35277778f;
                    break;

                default:
                    documentUnit = new Unit(UnitType.UnitUser, 1f, "Unknown");
                    this.unitScalling = 1f;
                    break;
            }

            this.fileInformation.UnitOfFile = documentUnit;
            this.document.Units = documentUnit;
        }

        /// <summary>
        /// Sets the name of the layer.
        /// </summary>
        /// <param name="lineSegment">The line segment.</param>
        /// <param name="layer">The layer.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private static void SetLayerName(string lineSegment, IxtadorLayer layer)
        {
            // Expects the name in parentheses starting at index 0. For example, "( Layer 1 )"
            // gives the substring " Layer 1 ", which is trimmed to "Layer 1". Without a ')', the
            // name is left unchanged.
            int closingParanthesis = lineSegment.LastIndexOf(')');
            if (-1 != closingParanthesis)
            {
                lineSegment = lineSegment.Substring(1, closingParanthesis - 1);
                layer.LayerName = lineSegment.Trim();
            }
        }

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <param name="lineSegment">The line command segment.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private void SetTitle(string lineSegment)
        {
            // Text without '(' is used whole. For example, "(Drawing)" has '(' at 0 and ')' at 8,
            // so Substring(1, 7) gives "Drawing". Without a ')', the text from '(' onward is kept,
            // the parenthesis included.
            lineSegment = lineSegment.Trim();
            int openingParanthesis = lineSegment.IndexOf('(');
            if (-1 == openingParanthesis)
            {
                this.fileInformation.FileDescription = lineSegment;
            }
            else
            {
                int closingParanthesis = lineSegment.IndexOf(')');
                if (-1 != closingParanthesis)
                {
                    this.fileInformation.FileDescription = lineSegment.Substring(openingParanthesis + 1, closingParanthesis - 1);
                }
                else this.fileInformation.FileDescription = lineSegment.Substring((openingParanthesis));
            }
        }

        /// <summary>
        /// Sets the layer attribute.
        /// </summary>
        /// <param name="lineSegment">The line command segment.</param>
        /// <param name="layer">The layer.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private static void SetLayerAttribute(string lineSegment, IxtadorLayer layer)
        {
            // The first and third operands are flags, and a 0 in either one adds NotVisible or
            // NotEditable to the flags the layer already has. At least three integer operands are
            // needed, or the indexer or Convert.ToInt32 throws.
            List<string> values = new List<string>();
            values.AddRange(lineSegment.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            int tempVertValue;
            tempVertValue = Convert.ToInt32(values[0], CultureInfo.InvariantCulture.NumberFormat);

            // If tempVertValue == 0, the layer will not be shown.
            if (0 == tempVertValue)
            {
                layer.LayerFlag = layer.LayerFlag | IxtadorLayerFlags.NotVisible;
            }

            tempVertValue = Convert.ToInt32(values[2], CultureInfo.InvariantCulture.NumberFormat);

            // If tempVertValue == 0, the layer will not be editable.
            if (0 == tempVertValue)
            {
                layer.LayerFlag = layer.LayerFlag | IxtadorLayerFlags.NotEditable;
            }
        }

        /// <summary>
        /// Processes the move to segments.
        /// </summary>
        /// <param name="lineSegment">The line command segment.</param>
        /// <param name="pathShapes">The list of the path shapes.</param>
        /// <param name="compoundPaths">The list of the compound paths.</param>
        /// <param name="path">The created path.</param>
        /// <param name="layer">The layer.</param>
        /// <param name="compoundPathStarted">A boolean value indicating that a compound path has started or not.</param>
        /// <param name="closedPath">A boolean value indicating that a closed path is going to be made or not.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private void ProcessMoveTo(string lineSegment, IList<IxtadorShape> pathShapes, IList<IxtadorPath> compoundPaths, ref IxtadorPath path, IxtadorLayer layer, bool compoundPathStarted, ref bool closedPath, bool disableShape)
        {
            // Flushes the pieces collected so far into the current path. The path goes into
            // compoundPaths while "*u" is active, and into the layer otherwise. A new path then
            // starts at the scaled operand point. With a wrong operand count an error is logged,
            // and the new path starts at the previous position.
            List<string> values = new List<string>();
            if (pathShapes.Count > 0)
            {
                ProcessShapePath(pathShapes, path, closedPath, disableShape);
                if (compoundPathStarted)
                {
                    compoundPaths.Add(path);
                }
                else
                {
                    layer.ShapeList.Add(path);
                }

                pathShapes.Clear();
            }

            // With '%' in the operands, no new path is made and the current path object stays in
            // place, so later pieces are added to it.
            if (-1 == lineSegment.IndexOf('%'))
            {
                values.AddRange(lineSegment.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                if (2 == values.Count)
                {
                    this.currentPosition = new IxtadorPoint(AIReader.ConvertToFloat(values[0]) * this.unitScalling, AIReader.ConvertToFloat(values[1]) * this.unitScalling);
                }
                else
                {
                    string message = string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_MoveToCommandIncorrect, this.lineNo);
                    this.errorInformation.ErrorInformation.Add(message);
                }

                path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                path.StartPointOfPath = this.currentPosition.Clone();
            }

            // The paint operator of a path follows its pieces, so the new path begins as open
            // until its own paint operator sets the flag.
            closedPath = false;
        }

        /// <summary>
        /// Process shape path.
        /// </summary>
        /// <param name="pathShapes">The path shapes.</param>
        /// <param name="path">The path.</param>
        /// <param name="closedPath">if set to <c>true</c> [closed path].</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private static void ProcessShapePath(IList<IxtadorShape> pathShapes, IxtadorPath path, bool closedPath, bool disableShape)
        {
            // Runs of consecutive lines become one polyline by taking each line's start point. A
            // Bezier closes the run by adding the last line's end point. For example, the open
            // pieces A→B, B→C, a curve C→D and D→E give the polyline [A, B, C], the curve, and
            // then [D, E]. For a closed path, the final end point is left out, because Closed
            // covers that segment.
            bool previousShapeWasLine = false;
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            // This placeholder is only read while polyline holds vertices or previousShapeWasLine
            // is set. Both mean that at least one line has been seen, so lastLine is then a real
            // piece.
            IxtadorLine lastLine = new IxtadorLine();
            for (int i = 0; i < pathShapes.Count; i++)
            {
                IxtadorShapeType shapeType = pathShapes[i].ShapeType;
                switch (shapeType)
                {
                    case IxtadorShapeType.Line:
                        lastLine = (IxtadorLine)pathShapes[i];
                        if (false == previousShapeWasLine)
                        {
                            previousShapeWasLine = true;
                        }

                        polyline.Vertices.Add(lastLine.StartPoint);
                        break;

                    case IxtadorShapeType.Bezier:
                        IxtadorBezierPath bezier = (IxtadorBezierPath)pathShapes[i];
                        if (previousShapeWasLine)
                        {
                            polyline.Vertices.Add(lastLine.EndPoint);
                            path.SubpathList.Add(new PolylineSubpath(polyline));
                            polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                            previousShapeWasLine = false;
                        }

                        path.SubpathList.Add(new BezierSubpath(bezier));
                        break;
                }
            }

            if (polyline.Vertices.Count > 0)
            {
                if (false == closedPath)
                {
                    polyline.Vertices.Add(lastLine.EndPoint);
                }
                else
                {
                    // A closed path made of a single line keeps both endpoints, so its polyline
                    // still reaches two vertices.
                    if (pathShapes.Count == 1 && pathShapes[0].ShapeType == IxtadorShapeType.Line)
                    {
                        polyline.Vertices.Add(lastLine.EndPoint);
                    }
                }

                // A polyline with one vertex is dropped. For example, a closed path with a curve
                // followed by one line leaves only that line's start point, and Closed supplies
                // the segment instead.
                if (polyline.Vertices.Count > 1)
                {
                    path.SubpathList.Add(new PolylineSubpath(polyline));
                }
            }

            // Closed is only ever set to true here. A path object reused after a '%' moveto keeps
            // any earlier true value.
            if (true == closedPath)
            {
                path.Closed = true;
            }

            if (disableShape)
            {
                // This replaces any flags set earlier, so the path ends up exactly Visible and
                // NotEditable.
                path.ShapeFlag = IxtadorShapeFlags.Visible | IxtadorShapeFlags.NotEditable;
            }
        }

        /// <summary>
        /// Process shape path group.
        /// </summary>
        /// <param name="compoundPaths">The compound paths.</param>
        /// <returns>The newly created <see cref="IxtadorGroup"/> object.</returns> 
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private static IxtadorGroup ProcessShapeGroup(IList<IxtadorPath> compoundPaths)
        {
            // The group holds the same path objects, in the order they were collected.
            IxtadorGroup tempGroup = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            for (int i = 0; i < compoundPaths.Count; i++)
            {
                tempGroup.ShapeList.Add(compoundPaths[i]);
            }

            return tempGroup;
        }

        /// <summary>
        /// Processes the shape path group.
        /// </summary>
        /// <param name="pathShapes">The list of the path shapes.</param>
        /// <param name="compoundPaths">The list of the compound paths.</param>
        /// <param name="path">The path.</param>
        /// <param name="layer">The layer.</param>
        /// <param name="compoundPathStarted">A boolean value indicating that a compound path has started or not.</param>
        /// <param name="closedPath">A boolean value indicating that a closed path is going to be made or not.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private static void ProcessCompoundPath(IList<IxtadorShape> pathShapes, IList<IxtadorPath> compoundPaths, ref IxtadorGroup group, IxtadorPath path, IxtadorLayer layer, ref bool compoundPathStarted, ref bool closedPath, bool disableShape)
        {
            // Resets compoundPathStarted even if no "*u" came before. Pending pieces become the
            // last member path, and the group is created and added to the layer only when at least
            // one path exists.
            compoundPathStarted = false;
            if (pathShapes.Count > 0)
            {
                ProcessShapePath(pathShapes, path, closedPath, disableShape);
                compoundPaths.Add(path);
                pathShapes.Clear();
            }

            if (compoundPaths.Count > 0)
            {
                // The new group is passed back through the ref parameter. When disableShape is
                // set, its flags are replaced by NotEditable alone.
                group = ProcessShapeGroup(compoundPaths);
                if (disableShape)
                {
                    group.ShapeFlag = IxtadorShapeFlags.NotEditable;
                }

                layer.ShapeList.Add(group);
                compoundPaths.Clear();
            }

            closedPath = false;
        }

        /// <summary>
        /// Sets the text location.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        /// <param name="text">The text.</param>
        private static void SetTextLocation(AIText aiText, IxtadorText text)
        {
            // The location is the baseline start shifted in Y by one line height. For example, a
            // start of (100, 200) with a line height of 14 gives (100, 214).
            IxtadorPoint location = aiText.StartingPoint.Clone();
            float lineHeight = GetLineHeight(aiText);
            location.Y += lineHeight;
            text.SetLocation(location);
        }

        /// <summary>
        /// Gets the line height.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        /// <returns>A floating-point value representing the height of a text line.</returns>
        private static float GetLineHeight(AIText aiText)
        {
            // Scales the font family's design-unit ascent and descent by MappedTextHeight divided
            // by the em height. For example, an ascent of 1854, a descent of 434, an em height of
            // 2048 and a mapped height of 12 give about 10.86 and 2.54, so the line height is
            // about 10.86 + 1.6666666 × 2.54 ≈ 15.1. A mapped height of 0 gives 0. The Font is
            // disposed even when a metric call throws.
            Font font = null;
            float lineHeight;
            try
            {
                font = new Font(aiText.FontProperty.FaceName, aiText.TextHeight);
                float ascent = font.FontFamily.GetCellAscent(aiText.FontProperty.Style);
                float descent = font.FontFamily.GetCellDescent(aiText.FontProperty.Style);
                float emHeight = font.FontFamily.GetEmHeight(aiText.FontProperty.Style);
                ascent = ascent / emHeight * aiText.MappedTextHeight;
                descent = descent / emHeight * aiText.MappedTextHeight;
                lineHeight = ascent + 1.6666666f * descent;
            }
            finally
            {
                if (null != font)
                {
                    font.Dispose();
                }
            }

            return lineHeight;
        }

        /// <summary>
        /// Sets the text string.
        /// </summary>
        /// <param name="characters">The character settings.</param>
        /// <param name="text">The text.</param>
        private static void SetTextString(IList<CharacterSetting> characters, IxtadorText text)
        {
            // Replaces the whole content of the text shape with what RtfGenerator produces from
            // the character list.
            RtfGenerator rtfGenerator = new RtfGenerator();
            text.Text = rtfGenerator.GenerateRtf(characters);
        }

        /// <summary>
        /// Creates the text.
        /// </summary>
        /// <param name="textShapes">The text shapes.</param>
        /// <returns>The list of the text shapes.</returns>
        private IList<IxtadorShape> CreateText(IList<AIText> textShapes)
        {
            // Merges consecutive runs into one text shape while their Y and ScaleWidth match. When
            // either changes, the characters gathered so far become a shape anchored at the first
            // run of the group, textShapes[currentPosition]. If any run in the group has an
            // unavailable font, the group is parked through SetUnprocessedText instead.
            // widthOffset pushes later runs along their line.
            List<IxtadorShape> shapes = new List<IxtadorShape>();
            List<CharacterSetting> characters = new List<CharacterSetting>();
            List<AIText> unprocessedAITexts = new List<AIText>();
            int currentPosition = 0;
            float widthOffset = 0;
            bool listIsProcessable = true;

            // Generate a IXTADOR text object for each line of AIText objects.
            for (int i = 0; i < textShapes.Count; i++)
            {
                AIText currentText = textShapes[i];
                if (i > 0)
                {
                    // The characters of the current run are not yet in the list, so the shape
                    // emitted here holds only the runs before it.
                    if ((currentText.StartingPoint.Y != textShapes[i - 1].StartingPoint.Y) || (currentText.ScaleWidth != textShapes[i - 1].ScaleWidth))
                    {
                        if (listIsProcessable)
                        {
                            // Create the text segment.
                            IxtadorText createdText = CreatePointTextSegment(textShapes[currentPosition], characters);
                            currentPosition = i;

                            // Clear the current text information and begin storing the current text.
                            characters.Clear();
                            unprocessedAITexts.Clear();

                            createdText.Scale(this.unitScalling, this.unitScalling);
                            shapes.Add(createdText);

                            // Adjust trailing spaces of the previous text if it is needed.
                            if (currentText.StartingPoint.Y == textShapes[i - 1].StartingPoint.Y)
                            {
                                IxtadorRectangle rect = new IxtadorRectangle();
                                if (createdText.Boundary(rect))
                                {
                                    widthOffset += rect.Width;
                                }
                            }
                            else
                            {
                                widthOffset = 0;
                            }
                        }
                        else
                        {
                            IxtadorText unprocessedText = this.SetUnprocessedText(characters, unprocessedAITexts);
                            currentPosition = i;
                            unprocessedAITexts.Clear();
                            characters.Clear();
                            unprocessedText.Scale(this.unitScalling, this.unitScalling);
                            shapes.Add(unprocessedText);
                            listIsProcessable = true;
                        }
                    }
                    else
                    {
                        AIText previousText = textShapes[i - 1];
                        // Within a group, a previous run that begins or ends with a space, and
                        // whose font is installed, adds the width of one space to the offset.
                        if (((previousText.TextString[0] == ' ') || (previousText.TextString[previousText.TextString.Length - 1] == ' ')) && (previousText.FontProperty.FontAvailable == true))
                        {
                            widthOffset += AdjustTrailingSpacesOfText(previousText);
                        }
                    }
                }

                // Handling characters and their data.
                if ((currentText.FontProperty.FontAvailable == true) && (currentText.MappedTextHeight == 0))
                {
                    // The mapped height is computed once for each run and cached by
                    // GetMappedTextHeight. A run with an unavailable font keeps a mapped height of
                    // 0.
                    GetMappedTextHeight(currentText);
                }

                this.UpdateCharacterList(characters, currentText);
                // Once a run with an unavailable font has added characters, the whole group stays
                // unprocessable until the next boundary emits it.
                if ((characters.Count > 0) && (currentText.FontProperty.FontAvailable == false))
                {
                    listIsProcessable = false;
                }

                // A lone-space run is left out of unprocessedAITexts while the group is
                // processable. Every kept run first moves along X by widthOffset.
                if ((currentText.TextString != " ") || (false == listIsProcessable))
                {
                    // Adjust the current text position if there are trailing spaces in the previous text.
                    currentText.StartingPoint.X += widthOffset;
                    unprocessedAITexts.Add(currentText);
                }
            }

            // Generate a IXTADOR text object
            if (textShapes.Count > 0)
            {
                // The last group is emitted in the same way. The last run then becomes the
                // template for the next text block, through currentText.
                if (listIsProcessable == true)
                {
                    IxtadorText createdText = CreatePointTextSegment(textShapes[currentPosition], characters);
                    createdText.Scale(this.unitScalling, this.unitScalling);
                    shapes.Add(createdText);
                }
                else
                {
                    IxtadorText unprocessedText = this.SetUnprocessedText(characters, unprocessedAITexts);
                    unprocessedText.Scale(this.unitScalling, this.unitScalling);
                    shapes.Add(unprocessedText);
                }

                this.currentText = textShapes[textShapes.Count - 1].Clone();
                this.currentText.SetDefaults();
            }

            return shapes;
        }

        /// <summary>
        /// Sets the unprocessed text.
        /// </summary>
        /// <param name="characters">The character settings list.</param>
        /// <param name="aiTextList">The AI text list.</param>
        /// <returns>The created <see cref="IxtadorText"/> object.</returns>
        private IxtadorText SetUnprocessedText(IList<CharacterSetting> characters, IList<AIText> aiTextList)
        {
            // Parks an empty text shape, together with clones of its characters and runs. The
            // shape goes into UnprocessedTextList and the runs go into unprocessedAITextList in
            // the same call, so both lists gain one entry and stay aligned.
            // FinalTextHeightAvailable starts as false. OnAfterPostProcessedData positions the
            // shape later.
            List<CharacterSetting> charactersClone = new List<CharacterSetting>();
            List<AIText> unprocessedAITextsClone = new List<AIText>();
            IxtadorText unprocessedText = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            foreach (CharacterSetting character in characters)
            {
                charactersClone.Add(character.Clone());
            }

            UnprocessedText unprocessed = new UnprocessedText(unprocessedText, charactersClone);
            unprocessed.FinalTextHeightAvailable = false;
            this.UnprocessedTextList.Add(unprocessed);
            for (int i = 0; i < aiTextList.Count; i++)
            {
                unprocessedAITextsClone.Add(aiTextList[i].Clone());
            }

            this.unprocessedAITextList.Add(unprocessedAITextsClone);
            return unprocessedText;
        }

        /// <summary>
        /// Adjusts the trailing spaces of the AI text.
        /// </summary>
        /// <param name="aiText">An object of <see cref="AIText"/> class that is going to be assessed.</param>
        private static float AdjustTrailingSpacesOfText(AIText aiText)
        {
            // Measures one space in the run's face through a native text handle and returns
            // cptha[8] divided by TextNativeMethods.IntegerScale. No height is passed, so the
            // result depends only on the face name. The outline data is deleted and the handle
            // released before returning.
            float[] cptha = new float[12];
            IntPtr outLinesPtr = IntPtr.Zero;
            TtfReturnType ttfReturnType = TtfReturnType.Outline;
            IntPtr textHandle = TextNativeMethods.CreateAndInitializeTextHandle();
            TextNativeMethods.FinishText(textHandle);
            TextNativeMethods.SetDefaults(textHandle);
            TextNativeMethods.SetFontFace(textHandle, aiText.FontProperty.FaceName);
            TextNativeMethods.AppendCharacters(textHandle, " ");
            TextNativeMethods.GetOutLines(textHandle, 0, ttfReturnType, ref outLinesPtr, cptha);
            TextNativeMethods.DeleteTtfData(textHandle, outLinesPtr);
            TextNativeMethods.FinishText(textHandle);
            TextNativeMethods.ReleaseTextHandle(textHandle);
            return cptha[8] / TextNativeMethods.IntegerScale;
        }

        /// <summary>
        /// Creates the point text.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        /// <param name="characters">The list of a character set.</param>
        /// <returns>The newly created <see cref="IxtadorText"/> object.</returns>
        private static IxtadorText CreatePointTextSegment(AIText aiText, IList<CharacterSetting> characters)
        {
            // Fills the shape with the characters of the group and then places it from the anchor
            // run.
            IxtadorText text = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            SetTextString(characters, text);
            CreateTextSegment(aiText, text);
            return text;
        }

        /// <summary>
        /// Creates the text segment.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        /// <param name="text">The text.</param>
        private static void CreateTextSegment(AIText aiText, IxtadorText text)
        {
            // Applies location, horizontal scale, rotation about the start point, mirroring and
            // then the X and Y scale, in that order. For a mirrored run with ScaleY -1,
            // ProcessMirroredText does the flip and ScaleY is set to 1, so the flip is not applied
            // a second time. This changes aiText itself.
            SetTextLocation(aiText, text);
            text.ScaleX = aiText.ScaleWidth;
            text.Rotate(aiText.Angle, aiText.StartingPoint);
            if (true == aiText.MirroredText)
            {
                ProcessMirroredText(text, aiText);
                if (-1 == aiText.ScaleY)
                {
                    aiText.ScaleY = 1;
                }
            }

            if ((aiText.ScaleX != 1) || (aiText.ScaleY != 1))
            {
                text.Scale(aiText.ScaleX, aiText.ScaleY, aiText.StartingPoint);
            }
        }

        /// <summary>
        /// Updates the characters and creates the text.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        /// <returns>The newly created <see cref="IxtadorText"/> object.</returns>
        private IxtadorText UpdateCharactersAndCreateText(AIText aiText)
        {
            // Used for horizontal path text. With an installed font it returns a formatted shape.
            // With a missing font it returns the shape parked by SetUnprocessedText. With no
            // characters it returns an empty shape rather than null. In every case, currentText is
            // replaced by a clone of this run passed through SetDefaults.
            IList<CharacterSetting> characters = new List<CharacterSetting>();
            IList<AIText> aiTexts = new List<AIText>();
            IxtadorText text = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            if ((aiText.FontProperty.FontAvailable == true) && (aiText.MappedTextHeight == 0))
            {
                GetMappedTextHeight(aiText);
            }

            UpdateCharacterList(characters, aiText);
            if (characters.Count > 0)
            {
                if (aiText.FontProperty.FontAvailable == true)
                {
                    SetTextString(characters, text);
                    CreateTextSegment(aiText, text);
                }
                else
                {
                    aiTexts.Add(aiText);
                    text = SetUnprocessedText(characters, aiTexts);
                }
            }

            this.currentText = aiText.Clone();
            this.currentText.SetDefaults();
            return text;
        }

        /// <summary>
        /// Updates the list of the characters.
        /// </summary>
        /// <param name="characters">The list of the characters.</param>
        /// <param name="aiText">The AI text.</param>
        private void UpdateCharacterList(IList<CharacterSetting> characters, AIText aiText)
        {
            // The host is asked for text hatch patterns on the first call that finds a handler,
            // and never again. The patterns it returns are used for every later character, and
            // when none are returned the empty list from the constructor stays in place.
            CharacterSetting commonCharaterSetting = new CharacterSetting();
            if ((false == textFillingRequested) && (null != NotificationRequesting))
            {
                TextHatchingEventArgs eventArg = new TextHatchingEventArgs();
                NotificationRequesting(this, eventArg);
                if ((null != eventArg) && (eventArg.HatchPatternList.Count > 0))
                {
                    this.textFillingPatternList = eventArg.HatchPatternList;
                }

                textFillingRequested = true;
            }

            // Each character gets its own clone of the shared setting and its own deep copy of the
            // patterns, so changing one character never affects another. The height is the mapped
            // height when it is nonzero, and the height read from the file otherwise.
            if ((false == string.IsNullOrEmpty(aiText.TextString)))
            {
                commonCharaterSetting.FontStyle = aiText.FontProperty.Style;
                commonCharaterSetting.FontFaceName = aiText.FontProperty.FaceName;
                commonCharaterSetting.TextHeight = (aiText.MappedTextHeight != 0) ? aiText.MappedTextHeight : aiText.TextHeight;
                string text = aiText.TextString;

                for (int j = 0; j < text.Length; j++)
                {
                    char chatchter = text[j];
                    CharacterSetting charSetting = commonCharaterSetting.Clone();
                    charSetting.Character = chatchter;
                    charSetting.CharacterObliqueAngle = aiText.ObliqueAngle;
                    charSetting.HatchPatternList = HatchUtil.CreateDeepClone(textFillingPatternList);
                    characters.Add(charSetting);
                }
            }
        }

        /// <summary>
        /// Checks the font PS name.
        /// </summary>
        /// <param name="fontProperty">The font property.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private void CheckFontFaceName(ref FontPropertyType fontProperty)
        {
            // With no face name, the name is taken from the file name up to ".font_"; for example,
            // "Name-Bold.font_x" gives "Name-Bold". The file name must then contain ".font_", or
            // Substring throws. After that, the two font lists decide availability, and only a
            // name found in neither is checked with FileConversionUtil.IsFontExist.
            if (string.IsNullOrEmpty(fontProperty.FaceName))
            {
                fontProperty.FaceName = fontProperty.FileName.Substring(0, fontProperty.FileName.IndexOf(".font_", StringComparison.Ordinal));
                fontProperty.FontAvailable = false;
            }

            if (this.AvailableFonts.Contains(fontProperty.FaceName))
            {
                fontProperty.FontAvailable = true;
            }
            else
            {
                if (this.UnavailableFonts.Contains(fontProperty.FaceName))
                {
                    fontProperty.FontAvailable = false;
                }
                else
                {
                    if (false == FileConversionUtil.IsFontExist(fontProperty.FaceName))
                    {
                        fontProperty.FontAvailable = false;
                        this.UnavailableFonts.Add(fontProperty.FaceName);
                    }
                    else
                    {
                        fontProperty.FontAvailable = true;
                        this.AvailableFonts.Add(fontProperty.FaceName);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the mapped text height.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        private void GetMappedTextHeight(AIText aiText)
        {
            // The cache is keyed by height and face name, using exact float equality. A miss calls
            // FileConversionUtil.MapAndGetTextHeight and stores the result, so each pair is mapped
            // only once for each reader.
            bool isMapped = false;
            for (int i = 0; i < this.textPropertyList.Count; i++)
            {
                TextPropertyType localTextProperty = this.textPropertyList[i];
                if ((aiText.TextHeight == localTextProperty.TextHeight) && (aiText.FontProperty.FaceName == localTextProperty.FontFaceName))
                {
                    aiText.MappedTextHeight = localTextProperty.MappedTextHeight;
                    isMapped = true;
                    break;
                }
            }

            if (false == isMapped)
            {
                TextPropertyType tempTextProperty = default(TextPropertyType);
                aiText.MappedTextHeight = FileConversionUtil.MapAndGetTextHeight(aiText.FontProperty.FaceName, aiText.TextHeight);
                tempTextProperty.TextHeight = aiText.TextHeight;
                tempTextProperty.FontFaceName = aiText.FontProperty.FaceName;
                tempTextProperty.MappedTextHeight = aiText.MappedTextHeight;
                this.textPropertyList.Add(tempTextProperty);
            }
        }

        /// <summary>
        /// Checks the text string.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        private static void CheckTextString(AIText aiText)
        {
            // Check if aiText has a string.
            if (string.IsNullOrEmpty(aiText.TextString) == false)
            {
                // Convert it to correct text character.
                aiText.TextString = aiText.TextString.Replace("\\221", "'");
                // The replacement runs before octal decoding, so that sequence never reaches
                // CheckForOctValues.
                AIReader.CheckForOctValues(aiText);
            }
        }

        /// <summary>
        /// Checks for oct values.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        private static void CheckForOctValues(AIText aiText)
        {
            // Get first occurance of '\'.
            int index = aiText.TextString.IndexOf("\\", StringComparison.OrdinalIgnoreCase);
            // Keeps the text before the first backslash, then decodes each backslash segment. For
            // example, "A\101B" gives "A", then the code 101, which is 65, and then "B", so the
            // result is "AAB". "\12x" is padded to 012. "\7z" and "\9z" lose the code and keep "z"
            // and "9z".
            if (index != -1)
            {
                string octString = aiText.TextString.Substring(0, index);

                // Skip back slash and get the remaining string.
                string workingString = aiText.TextString.Substring(index + 1);
                while (workingString.Length != 0)
                {
                    // Get rid of remaining back slashes.
                    index = workingString.IndexOf("\\", StringComparison.Ordinal);
                    string octValue;
                    if (index != -1)
                    {
                        // Get rid of other characters.
                        octValue = workingString.Substring(0, index);
                    }
                    else
                    {
                        octValue = workingString;
                    }

                    try
                    {
                        // Only the leading octal digits form the code. The characters after them
                        // are plain text.
                        int digitCount = 0;
                        // At most three leading characters from 0 to 7 form the code. Any other
                        // character ends it and starts the plain part.
                        while ((digitCount < octValue.Length) && (digitCount < 3) && (octValue[digitCount] >= '0') && (octValue[digitCount] <= '7'))
                        {
                            digitCount++;
                        }

                        string plainText = octValue.Substring(digitCount);
                        octValue = octValue.Substring(0, digitCount);

                        // Complete the octet character to 3 bits if it is needed.
                        if (octValue.Length == 2)
                        {
                            octValue = "0" + octValue;
                        }

                        // Two-digit codes are padded to three digits. Only three-digit codes other
                        // than the excluded one become characters, and any other codes are
                        // dropped.
                        if ((octValue.Length == 3) && (octValue != "203"))
                        {
                            // Convert to Decimal and update the string.
                            int decimalValue = ConvertOctToDecimal(octValue);
                            octString += ((char)decimalValue).ToString();
                        }

                        octString += plainText;

                        if (index == -1)
                        {
                            workingString = string.Empty;
                        }
                        else
                        {
                            workingString = workingString.Substring(index + 1);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                // When the string contains a backslash, the plain characters are kept and each
                // escape code is replaced by its decoded character.
                aiText.TextString = octString;
            }
        }

        /// <summary>
        /// Converts Octet to decimal.
        /// </summary>
        /// <param name="octValue">The octet value.</param>
        /// <returns>The converted decimal value.</returns>
        private static int ConvertOctToDecimal(string octValue)
        {
            // Expects exactly three digits. The weight of digit k is 8 raised to 2 - k. For
            // example, "101" gives 1×64 + 0×8 + 1×1 = 65. CheckForOctValues passes only digits
            // from 0 to 7.
            int result = 0;
            for (int k = 2; k >= 0; k--)
            {
                int index = Convert.ToInt32(octValue[k].ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                int power = (int)Math.Pow(8, (octValue.Length - (k + 1)));
                result = result + (index * power);
            }

            return result;
        }

        /// <summary>
        /// Processes the mirrored text.
        /// </summary>
        /// <param name="textToMirror">The text to mirror.</param>
        /// <param name="aiText">The AI text.</param>
        private static void ProcessMirroredText(IxtadorText textToMirror, AIText aiText)
        {
            IxtadorLine transformLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            transformLine.StartPoint = aiText.StartingPoint.Clone();
            // The reference line runs one unit from the start point along the text angle. After it
            // is rotated by -angle it is horizontal, so its end Y equals the start point's Y.
            transformLine.EndPoint = new IxtadorPoint(transformLine.StartPoint.X + (float)Math.Cos(aiText.Angle), transformLine.StartPoint.Y + (float)Math.Sin(aiText.Angle));
            float angleOfText = aiText.Angle;

            IxtadorPoint rotationAxis = transformLine.StartPoint.Clone();
            IxtadorLine mylocalTransLine = (IxtadorLine)transformLine.Clone();
            mylocalTransLine.Rotate(-angleOfText, rotationAxis);

            float yShift = -mylocalTransLine.EndPoint.Y;

            mylocalTransLine.Move(0, yShift);
            // The text is rotated back by its angle about its start, moved by yShift, flipped with
            // Scale(1, -1), moved back by -yShift and rotated forward again. The flip is therefore
            // done with the text level.
            textToMirror.Rotate(-angleOfText, rotationAxis);
            textToMirror.Move(0, yShift);
            textToMirror.Scale(1, -1);
            textToMirror.Move(0, -yShift);
            textToMirror.Rotate(angleOfText, rotationAxis);
        }

        /// <summary>
        /// Processes the vertical text.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        private IxtadorGroup ProcessVerticalText(AIText aiText)
        {
            // A vertical run becomes a group with one text shape for each character. With an
            // installed font, ProcessVerticalTextCharacters places the characters. With a missing
            // font, each character that is not a space is parked on its own, with a clone of the
            // run, so OnAfterPostProcessedData can place them later. currentText then takes this
            // run's defaults.
            List<IxtadorShape> texts = new List<IxtadorShape>();
            List<CharacterSetting> characters = new List<CharacterSetting>();
            List<CharacterSetting> tempCharacterSetting = new List<CharacterSetting>();
            IxtadorGroup verticalTexts = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            if ((aiText.FontProperty.FontAvailable == true) && (aiText.MappedTextHeight == 0))
            {
                GetMappedTextHeight(aiText);
            }

            UpdateCharacterList(characters, aiText);
            if (aiText.FontProperty.FontAvailable == true)
            {
                this.ProcessVerticalTextCharacters(aiText, characters, texts);
            }
            else
            {
                foreach (CharacterSetting characterSetting in characters)
                {
                    // Do not create text for space.
                    if (characterSetting.Character == ' ')
                    {
                        continue;
                    }

                    List<AIText> aiTextList = new List<AIText>();
                    tempCharacterSetting.Add(characterSetting);
                    aiTextList.Add(aiText.Clone());
                    IxtadorText unprocessedText = this.SetUnprocessedText(tempCharacterSetting, aiTextList);
                    unprocessedText.Scale(this.unitScalling, this.unitScalling);
                    texts.Add(unprocessedText);
                    tempCharacterSetting.Clear();
                }
            }

            this.currentText = aiText.Clone();
            this.currentText.SetDefaults();
            verticalTexts.AddShapes(texts);
            return verticalTexts;
        }

        /// <summary>
        /// Processes the vertical texts.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        /// <param name="characters">The character settings.</param>
        /// <param name="verticalTexts">The vertical texts.</param>
        private void ProcessVerticalTextCharacters(AIText aiText, IList<CharacterSetting> characters, IList<IxtadorShape> verticalTexts)
        {
            // Places each character at the start point plus the difference between its entry in
            // startingPositions and its entry in ttfCharPoints. Both entries hold the scaled
            // outline start point, so the outline cancels out and leaves the centering offset in X
            // and the downward advance in Y. The two tables have no entries for spaces, so
            // position advances only for characters that are not spaces.
            List<CharacterSetting> tempCharacterSetting = new List<CharacterSetting>();
            IxtadorPoint baseYOfCharacter = aiText.StartingPoint.Clone();
            IxtadorPoint startingPoint = aiText.StartingPoint.Clone();
            IxtadorPoint temPosition = aiText.StartingPoint.Clone();
            List<IxtadorPoint> ttfCharPoints = new List<IxtadorPoint>();
            List<IxtadorPoint> startingPositions = new List<IxtadorPoint>();
            int position = 0;
            float lineHeight = GetLineHeight(aiText);
            temPosition.Y = startingPoint.Y;
            // The rotation pivot sits one line height below the start point, and every character
            // of the run turns about the same pivot.
            baseYOfCharacter.Y -= lineHeight;
            SetVerticalTextPosition(aiText.FontProperty.FaceName, FontStyle.Regular, aiText.TextString, aiText.MappedTextHeight, startingPositions, ttfCharPoints);
            foreach (CharacterSetting characterSetting in characters)
            {
                IxtadorText createdText = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
                tempCharacterSetting.Add(characterSetting);
                if (characterSetting.Character != ' ')
                {
                    startingPoint.X = temPosition.X + startingPositions[position].X;
                    startingPoint.X -= ttfCharPoints[position].X;
                    startingPoint.Y = temPosition.Y + startingPositions[position].Y;
                    startingPoint.Y -= ttfCharPoints[position].Y;
                    ++position;
                }

                // Start a new text segment
                aiText.StartingPoint = startingPoint.Clone();
                SetTextLocation(aiText, createdText);
                SetTextString(tempCharacterSetting, createdText);
                createdText.ScaleX = aiText.ScaleWidth;

                // A space reuses the previous character's point, lowered by one line height. The
                // next character that is not a space recomputes its point from the tables.
                startingPoint.Y -= lineHeight;
                createdText.Scale(this.unitScalling, this.unitScalling);

                verticalTexts.Add(createdText);
                tempCharacterSetting.Clear();

                if (aiText.Angle != 0)
                {
                    createdText.Rotate(aiText.Angle, baseYOfCharacter);
                }
            }
        }

        /// <summary>
        /// Processes the vertical text for setting texts location correctly.
        /// </summary>
        /// <param name="aiTexts">The AI texts.</param>
        /// <param name="texts">The texts.</param>
        private static void ProcessVerticalTextForLocations(IList<AIText> aiTexts, IList<IxtadorText> texts)
        {
            // Positions parked vertical characters after the merge, using the first run's face and
            // string for the whole column. Text i takes table entry i, so texts and aiTexts must
            // be equal in length, not empty, and no longer than the tables.
            IxtadorPoint baseYOfCharacter = aiTexts[0].StartingPoint.Clone();
            IxtadorPoint startingPoint = aiTexts[0].StartingPoint.Clone();
            IxtadorPoint temPosition = aiTexts[0].StartingPoint.Clone();
            List<IxtadorPoint> ttfCharPoints = new List<IxtadorPoint>();
            List<IxtadorPoint> startingPositions = new List<IxtadorPoint>();
            int textIndexer = 0;
            int position = 0;
            float lineHeight = GetLineHeight(aiTexts[0]);

            SetVerticalTextPosition(aiTexts[0].FontProperty.FaceName, FontStyle.Regular, aiTexts[0].TextString, aiTexts[0].MappedTextHeight, startingPositions, ttfCharPoints);
            foreach (IxtadorText createdText in texts)
            {
                startingPoint.X = temPosition.X + startingPositions[position].X;
                startingPoint.X -= ttfCharPoints[position].X;
                startingPoint.Y = temPosition.Y + startingPositions[position].Y;
                startingPoint.Y -= ttfCharPoints[position].Y;
                aiTexts[textIndexer].StartingPoint = startingPoint.Clone();

                // Start a new text segment
                SetTextLocation(aiTexts[textIndexer], createdText);

                createdText.ScaleX = aiTexts[textIndexer].ScaleWidth;

                if (aiTexts[textIndexer].Angle != 0)
                {
                    createdText.Rotate(aiTexts[textIndexer].Angle, baseYOfCharacter);
                }

                startingPoint.Y -= lineHeight;
                textIndexer++;
                position++;
            }
        }

        /// <summary>
        /// Sets the vertical position of a text.
        /// </summary>
        /// <param name="fontFaceName">The font face name.</param>
        /// <param name="fontStyle">The font style.</param>
        /// <param name="textString">The text string.</param>
        /// <param name="textHeight">The text height.</param>
        /// <param name="startingPositions">The starting positions.</param>
        /// <param name="ttfCharPoints">The TTF character points.</param>
        private static void SetVerticalTextPosition(string fontFaceName, FontStyle fontStyle, string textString, float textHeight, IList<IxtadorPoint> startingPositions, IList<IxtadorPoint> ttfCharPoints)
        {
            // Builds per-character offsets for vertical placement from GDI metrics. The font is
            // created at a height of 2048 on a display device context. scale is textHeight divided
            // by the Fract field of the origin Y of a fixed reference glyph. Each character then
            // adds one entry to each output list, for the start of its first outline polygon.
            bool verticalDesign = true;
            bool whetherApplyKerning = true;
            IntPtr ptr = IntPtr.Zero;
            float xOffset = 0;
            float characterSpace = 0;
            float yOffset = 0;
            TextMetric metric = default(TextMetric);
            GlyphMetrics glyphMetrics = default(GlyphMetrics);
            // An eM11 and eM22 of 1 with zero elsewhere form the identity MAT2, so the glyph
            // outlines come back untransformed.
            Mat2 matrix = default(Mat2);
            Fixed eM11 = default(Fixed);
            Fixed eM21 = default(Fixed);
            eM11.Fract = 0;
            eM11.FixedValue = 1;
            eM21.Fract = 0;
            eM21.FixedValue = 0;
            matrix.SetEM11(eM11);
            matrix.SetEM22(eM11);
            matrix.SetEM12(eM21);
            matrix.SetEM21(eM21);
            IntPtr displayDc = Gdi32NativeMethods.CreateDC("DISPLAY", null, null, IntPtr.Zero);
            LogFont vLogFont = default(LogFont);
            vLogFont.Height = 2048;
            vLogFont.FaceName = fontFaceName;
            if ((fontStyle & FontStyle.Italic) == FontStyle.Italic)
            {
                vLogFont.Italic = true;
            }

            if ((fontStyle & FontStyle.Bold) == FontStyle.Bold)
            {
                vLogFont.Weight = FontWeight.Bold;
            }

            IntPtr intptrRetVal = Gdi32NativeMethods.CreateFontIndirect(ref vLogFont);
            Gdi32NativeMethods.SelectObject(displayDc, intptrRetVal);
            Gdi32NativeMethods.GetTextMetrics(displayDc, ref metric);
            OutlineTextMetric vOutlineTextMetric = default(OutlineTextMetric);
            Gdi32NativeMethods.GetOutlineTextMetrics(displayDc, (uint)Marshal.SizeOf(vOutlineTextMetric), ref vOutlineTextMetric);
            KerningPair[] pair = null;
            if (whetherApplyKerning == true)
            {
                int pairCount = Gdi32NativeMethods.GetKerningPairs(displayDc, 0, null);
                pair = new KerningPair[pairCount];
                Gdi32NativeMethods.GetKerningPairs(displayDc, pairCount, pair);
            }

            try
            {
                Gdi32NativeMethods.GetGlyphOutline(displayDc, 65u, GlyphOutlineFormat.Native, out glyphMetrics, 0u, ptr, ref matrix);
                float scale = textHeight / glyphMetrics.GMGlyphOriginPoint.Y.Fract;
                int polygonHeader = Marshal.SizeOf(typeof(TTPolygonHeader));

                if (verticalDesign)
                {
                    // The first character starts below the top by the ascent, the internal leading
                    // and half the external leading. For example, values of 1800, 300 and 0 with a
                    // scale of 0.005 give an offset of 10.5.
                    yOffset = (vOutlineTextMetric.OtmAscent + vOutlineTextMetric.OtmTextMetrics.TMInternalLeading + (vOutlineTextMetric.OtmTextMetrics.TMExternalLeading / 2)) * scale;
                }
                else
                {
                    yOffset = 0;
                }

                for (int txtIndex = 0; txtIndex < textString.Length; txtIndex++)
                {
                    int character = textString[txtIndex];
                    IxtadorPoint startingTtfCharacter = new IxtadorPoint();
                    ptr = IntPtr.Zero;
                    int nlength;
                    // The first call, with a zero buffer size, returns the number of bytes the
                    // outline needs. The buffer is then allocated and filled by the second call,
                    // and freed at the end of each iteration.
                    nlength = (int)Gdi32NativeMethods.GetGlyphOutline(displayDc, (uint)character, GlyphOutlineFormat.Native, out glyphMetrics, 0u, ptr, ref matrix);
                    ptr = Marshal.AllocHGlobal(nlength);
                    nlength = (int)Gdi32NativeMethods.GetGlyphOutline(displayDc, (uint)character, GlyphOutlineFormat.Native, out glyphMetrics, (uint)nlength, ptr, ref matrix);

                    if (verticalDesign)
                    {
                        // Centers each glyph's black box on the column. For example, an origin X
                        // of 100 and a box width of 800 at a scale of 0.005 give -(100 + 400) ×
                        // 0.005 = -2.5.
                        xOffset = (-(glyphMetrics.GMGlyphOriginPoint.X.Fract + (glyphMetrics.BlackBoxX / 2))) * scale;
                    }
                    else
                    {
                        yOffset = 0;
                    }

                    // Apply kerning between adjacent characters.
                    if ((txtIndex > 0) && (verticalDesign == false) && whetherApplyKerning)
                    {
                        foreach (KerningPair kerningPair in pair)
                        {
                            if ((kerningPair.First == (short)textString[txtIndex - 1]) && (kerningPair.Second == (short)textString[txtIndex]))
                            {
                                xOffset += scale * kerningPair.KernAmount;
                                break;
                            }
                        }
                    }

                    int i = 0;
                    // i is always 0 here, so only the first polygon header of the outline is read.
                    // A glyph with no outline, such as a space, adds no entry.
                    if (i < nlength)
                    {
                        // Poly-curve header start position.
                        TTPolygonHeader polygonHeaderData;

                        // IntPtr.ToInt32 throws OverflowException for pointers beyond 32 bits, so
                        // 64-bit processes do the pointer arithmetic in 64 bits.
                        if (Environment.Is64BitProcess)
                        {
                            polygonHeaderData = (TTPolygonHeader)Marshal.PtrToStructure(new IntPtr(ptr.ToInt64() + i), typeof(TTPolygonHeader));
                        }
                        else
                        {
                            polygonHeaderData = (TTPolygonHeader)Marshal.PtrToStructure(new IntPtr(ptr.ToInt32() + i), typeof(TTPolygonHeader));
                        }

                        float startingPosX = polygonHeaderData.Start.X.FixedValue;
                        float startingPosY = polygonHeaderData.Start.Y.FixedValue;
                        IxtadorPoint vPosition = new IxtadorPoint();

                        if (verticalDesign == false)
                        {
                            vPosition.X = xOffset + (scale * startingPosX);
                            vPosition.Y = scale * startingPosY;
                        }
                        else
                        {
                            vPosition.X = (scale * startingPosX) + xOffset;
                            vPosition.Y = (scale * startingPosY) - yOffset;
                        }

                        startingTtfCharacter.X = scale * startingPosX;
                        startingTtfCharacter.Y = scale * startingPosY;
                        ttfCharPoints.Add(startingTtfCharacter);
                        startingPositions.Add(vPosition);

                        i += polygonHeader;
                    }

                    if (verticalDesign == false)
                    {
                        xOffset += (glyphMetrics.CellIncX * scale) + characterSpace;
                    }
                    else
                    {
                        // Each character moves the column down by the text height minus the
                        // internal leading. Spaces also move it, so the gap they leave shows up in
                        // the next entry.
                        yOffset += (vOutlineTextMetric.OtmTextMetrics.TMHeight - vOutlineTextMetric.OtmTextMetrics.TMInternalLeading) * scale;
                    }

                    Marshal.FreeHGlobal(ptr);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The font and device context are released even when reading an outline throws.
                Gdi32NativeMethods.DeleteObject(intptrRetVal);
                Gdi32NativeMethods.DeleteDC(displayDc);
            }
        }

        /// <summary>
        /// Checks the name of the font file.
        /// </summary>
        /// <param name="fontPSName">The PostScript name of a font.</param>
        /// <param name="aiText">The AI text.</param>
        private void CheckFontFileName(string fontPSName, AIText aiText)
        {
            // The overload works on a local copy of the font property, and a clone of the result
            // is written back to the run.
            FontPropertyType tmp = aiText.FontProperty;

            // Fix the font file name if it is possible.
            CheckFontFileName(fontPSName, ref tmp);

            // Set the data back to the text object.
            aiText.FontProperty = tmp.Clone();
        }

        /// <summary>
        /// Checks the name of the font file.
        /// </summary>
        /// <param name="fontPSName">Font PS name.</param>
        /// <param name="fontProperty">The font property.</param>
        private void CheckFontFileName(string fontPSName, ref FontPropertyType fontProperty)
        {
            // Looks up the PostScript name in the cache first, and a hit replaces the whole
            // property with a clone of the cached one. A miss resolves the file name through
            // FileConversionUtil, checks the face with CheckFontFaceName and caches a clone. Later
            // runs with the same name then skip both lookups.
            bool isContained = false;

            // Finding to see if the font PS name is found before fileName.
            foreach (FontPropertyType localFontProperty in this.fontPropertyList)
            {
                if (localFontProperty.PSName == fontPSName)
                {
                    isContained = true;
                    fontProperty = localFontProperty.Clone();
                    break;
                }
            }

            if (false == isContained)
            {
                fontProperty.FileName = FileConversionUtil.GetFontFileNameFromFontPSName(fontPSName, ref fontProperty);
                this.CheckFontFaceName(ref fontProperty);
                this.fontPropertyList.Add(fontProperty.Clone());
            }
        }

        /// <summary>
        /// Reades the text command.
        /// </summary>
        /// <param name="command">The command of text command segment.</param>
        /// <param name="commandData">The command data of text command segment.</param>
        /// <returns><c>true</c> if text object is reached, otherwise <c>false</c></returns>
        private bool ReadTextCommand(ref string command, ref string commandData)
        {
            // Reads one line, where "TO" ends the block. Other lines are split at the last space
            // into the command and its data. A line with no space leaves commandData as the
            // previous call set it, because the ref parameter is not assigned then.
            bool textReadingDone = false;
            string line = this.ReadLine();
            line = line.TrimEnd();
            if (line == "TO")
            {
                textReadingDone = true;
            }

            if (false == textReadingDone)
            {
                int indexOfImmediateCommand = line.LastIndexOf(' ');
                command = line.Substring(indexOfImmediateCommand + 1);
                if (indexOfImmediateCommand != -1)
                {
                    commandData = line.Substring(0, indexOfImmediateCommand);
                }
            }

            return textReadingDone;
        }

        /// <summary>
        /// Selects the font and its size.
        /// </summary>
        /// <param name="aiText">The AIText object.</param>
        /// <param name="nextFontProperty">The next font property.</param>
        /// <param name="nextTextHeight">The next text height.</param>
        /// <param name="values">The values to be processed.</param>
        /// <param name="yOffset">The y-offset for text.</param>
        private bool ReadFontAndSize(AIText aiText, ref FontPropertyType nextFontProperty, ref float nextTextHeight, IList<string> values, ref float yOffset)
        {
            bool textCommandToBeExecuted = false;
            // Removes the first two characters of the font token to get the PostScript name, which
            // is then resolved through CheckFontFileName.
            values[0] = values[0].Remove(0, 2);
            // When the run already holds text, the font and height are parked for the next run,
            // the Y offset is applied and a run boundary is requested. Otherwise they apply to
            // this run directly, and no boundary is requested.
            if (false == string.IsNullOrEmpty(aiText.TextString))
            {
                textCommandToBeExecuted = true;
                aiText.StartingPoint.Y += yOffset;
                yOffset = 0;
                this.CheckFontFileName(values[0], ref nextFontProperty);
                nextTextHeight = ConvertToFloat(values[1]);
            }
            else
            {
                this.CheckFontFileName(values[0], aiText);
                aiText.TextHeight = ConvertToFloat(values[1]);
            }

            return textCommandToBeExecuted;
        }

        /// <summary>
        /// Reads the text string in point text.
        /// </summary>
        /// <param name="aiText">The IXTADOR text object.</param>
        /// <param name="commandData">The command data.</param>
        /// <param name="values">The values.</param>
        /// <param name="yOffset">The y-offset.</param>
        /// <param name="xOffset">The x-offset.</param>
        /// <param name="nextXOffset">The next x-offset.</param>
        /// <returns></returns>
        private static bool ReadTextStringInPointText(AIText aiText, string commandData, IList<string> values, ref float yOffset, ref float xOffset, ref float nextXOffset)
        {
            // The point-text version of the area Tk handling. A break moves vertical text across
            // by xOffset and horizontal text down by yOffset. A lone backslash-r closes the run
            // even when it is empty. An embedded break removes its backslash and its 'r', and the
            // rest of the string joins the current run.
            bool textCommandToBeExecuted = false;
            int index = commandData.LastIndexOf(")", StringComparison.Ordinal);
            values.Add(commandData.Substring(1, index - 1));
            if (values[0] == "\\r")
            {
                textCommandToBeExecuted = true;
                if (aiText.TypeOfText == TextType.VerticalPointText)
                {
                    aiText.StartingPoint.X += xOffset;
                    xOffset = 0;
                }
                else
                {
                    aiText.StartingPoint.Y += yOffset;
                    yOffset = 0;
                    nextXOffset = 0;
                }
            }
            else
            {
                index = values[0].IndexOf("\\", StringComparison.Ordinal);
                while (index > 0)
                {
                    // Get rid of a back slash.
                    values[0] = values[0].Remove(index, 1);
                    if ((values[0].Length > index) && (values[0].ToCharArray(index, 1)[0] == 'r'))
                    {
                        textCommandToBeExecuted = true;
                        if (aiText.TypeOfText == TextType.VerticalPointText)
                        {
                            aiText.StartingPoint.X += xOffset;
                            xOffset = 0;
                        }
                        else
                        {
                            aiText.StartingPoint.Y += yOffset;
                            yOffset = 0;
                            nextXOffset = 0;
                        }

                        // Get rid of 'r'.
                        values[0] = values[0].Remove(index, 1);
                    }

                    index = values[0].IndexOf("\\", StringComparison.Ordinal);
                }

                aiText.TextString += values[0];
            }

            return textCommandToBeExecuted;
        }

        /// <summary>
        /// Decomposes the transformation matrix.
        /// </summary>
        /// <param name="aiText">The AI text.</param>
        /// <param name="matrixValues">The matrix values.</param>
        /// <param name="matrix">The matrix.</param>
        private static void DecomposeTransformationMatrix(AIText aiText, IList<string> matrixValues, IList<float> matrix)
        {
            // Takes the matrix a b c d tx ty, where scaleX is the length of (a, b) and scaleY is
            // the length of (c, d). For example, "2 0 0 2 100 50" gives scales of 2, a start of
            // (200, 100) for text that is not area text, an angle of 0 and an obliqueness of 0. A
            // singular matrix leaves the run unchanged, but the six values still replace the list.
            // Fewer than six values make the indexer throw.
            matrix.Clear();
            matrix.Add(AIReader.ConvertToFloat(matrixValues[0]));
            matrix.Add(AIReader.ConvertToFloat(matrixValues[1]));
            matrix.Add(AIReader.ConvertToFloat(matrixValues[2]));
            matrix.Add(AIReader.ConvertToFloat(matrixValues[3]));
            matrix.Add(AIReader.ConvertToFloat(matrixValues[4]));
            matrix.Add(AIReader.ConvertToFloat(matrixValues[5]));
            float scaleX = (float)Math.Sqrt((matrix[0] * matrix[0]) + (matrix[1] * matrix[1]));
            float scaleY = (float)Math.Sqrt((matrix[2] * matrix[2]) + (matrix[3] * matrix[3]));

            // if not singular
            if ((matrix[0] * matrix[3]) - (matrix[1] * matrix[2]) != 0)
            {
                // We will set them at the end. We perform this here just for area text.
                if (aiText.TypeOfText != TextType.AreaText && aiText.TypeOfText != TextType.VerticalAreaText)
                {
                    aiText.StartingPoint.X = matrix[4] * scaleX;
                    aiText.StartingPoint.Y = matrix[5] * scaleY;
                }

                // For example, "1 0 0 -1 10 20" has a = -d, so the run is marked as mirrored.
                // Later the determinant of -1 turns scaleY into -1, and CreateTextSegment resets
                // it to 1 after flipping.
                if (matrix[0] != 0 && matrix[0] == -matrix[3])
                {
                    aiText.MirroredText = true;
                }
                else
                {
                    if (matrix[1] != 0 && matrix[1] == matrix[2])
                    {
                        aiText.MirroredText = true;
                    }
                }

                // The first column is normalized, the obliqueness is its dot product with the
                // second column, and that projection is then removed from the second column before
                // it too is normalized. Entries 0 to 3 stay normalized and entries 4 and 5 stay
                // raw, which is the form ReadAreaText passes to Transform.
                matrix[0] = matrix[0] / scaleX;
                matrix[1] = matrix[1] / scaleX;
                float obliqueAngle = (matrix[0] * matrix[2]) + (matrix[1] * matrix[3]);
                matrix[2] = matrix[2] - (matrix[0] * obliqueAngle);
                matrix[3] = matrix[3] - (matrix[1] * obliqueAngle);
                matrix[2] = matrix[2] / scaleY;
                matrix[3] = matrix[3] / scaleY;
                obliqueAngle /= scaleY;
                obliqueAngle = (float)Math.Round(obliqueAngle, 6);
                if ((matrix[0] * matrix[3]) - (matrix[1] * matrix[2]) == -1)
                {
                    obliqueAngle *= -1;
                    scaleY *= -1;
                }

                aiText.ScaleX = (float)Math.Round(scaleX, 6);
                aiText.ScaleY = (float)Math.Round(scaleY, 6);
                // An obliqueness above π/2 becomes -(π/2 - |value|). For example, 2 becomes about
                // 0.4292.
                if (obliqueAngle > (float)(Math.PI / 2))
                {
                    aiText.ObliqueAngle = -1f * ((float)(Math.PI / 2) - Math.Abs(obliqueAngle));
                }
                else
                {
                    aiText.ObliqueAngle = obliqueAngle;
                }

                aiText.Angle = (float)Math.Atan2(matrix[1], matrix[0]);
            }
        }

        /// <summary>
        /// Checks the bezier for same control points.
        /// </summary>
        /// <param name="bezier">The bezier path.</param>
        /// <returns>The processed <see cref="IxtadorBezierPath"/> object.</returns>
        private static IxtadorBezierPath CheckBezierForSameControlPoints(IxtadorBezierPath bezier)
        {
            // Compares each pair of neighbouring control points. The curve is kept as soon as one
            // step has a squared difference of at least 1e-10 in X or Y. For example, four points
            // at (5, 5) return null.
            bool allPointsAreEqual = true;
            for (int i = 0; i < 3; ++i)
            {
                float dx = bezier.ControlPoints[i + 1].X - bezier.ControlPoints[i].X;
                float dy = bezier.ControlPoints[i + 1].Y - bezier.ControlPoints[i].Y;
                if (dx * dx >= SquaredThreshold || dy * dy >= SquaredThreshold)
                {
                    allPointsAreEqual = false;
                    break;
                }
            }

            if (allPointsAreEqual)
            {
                bezier = null;
            }

            return bezier;
        }

        #region IPSReader implementation
        public void OnAfterPreprocessedData()
        {
        }

        /// <summary>
        /// Process the unprocessed texts after the converted data are merged.
        /// </summary>
        public void OnAfterPostProcessedData()
        {
            // Handles each parked entry in order, using only its first run and first character;
            // every call to SetUnprocessedText in this class supplies at least one of each.
            // Vertical runs that share a starting point form one column and are placed together by
            // ProcessVerticalTextForLocations. Horizontal runs are placed one at a time by
            // CreateTextSegment.
            List<IxtadorText> aiPointTextSegment = new List<IxtadorText>();
            List<AIText> aiTextList = new List<AIText>();
            bool isPointSet = false;
            IxtadorPoint tempPoint = new IxtadorPoint();
            for (int i = 0; i < this.unprocessedAITextList.Count; i++)
            {
                // readerAsyncContext will help cancel the processing during convertion.
                if (null != this.readerAsyncContext && this.readerAsyncContext.IsCanceled)
                {
                    break;
                }

                IxtadorText tempText = this.UnprocessedTextList[i].Text;
                List<AIText> tempList = this.unprocessedAITextList[i];

                // To set the initial text height of the characters, we should use the text's one.
                tempList[0].MappedTextHeight = this.UnprocessedTextList[i].Characters[0].TextHeight;

                tempList[0].SetFontFaceName(this.UnprocessedTextList[i].Characters[0].FontFaceName);
                if (tempList[0].TypeOfText == TextType.VerticalPointText || tempList[0].TypeOfText == TextType.VerticalAreaText || tempList[0].TypeOfText == TextType.VerticalPathText)
                {
                    if (isPointSet == false)
                    {
                        tempPoint = tempList[0].StartingPoint;
                        isPointSet = true;
                    }

                    // Runs with the same starting point are added to the current column. The first
                    // run with a different point emits the column and starts a new one from
                    // itself.
                    if (tempPoint.EqualXY(tempList[0].StartingPoint) == true)
                    {
                        // Add them to the list.
                        aiPointTextSegment.Add(tempText);
                        aiTextList.Add(tempList[0]);
                    }
                    else
                    {
                        if (aiPointTextSegment.Count > 0)
                        {
                            ProcessVerticalTextForLocations(aiTextList, aiPointTextSegment);
                            aiPointTextSegment.Clear();
                            aiTextList.Clear();
                            aiPointTextSegment.Add(tempText);
                            aiTextList.Add(tempList[0]);
                            tempPoint = tempList[0].StartingPoint;
                        }
                    }
                }
                else
                {
                    // A horizontal run ends any open column, and the next vertical run starts a
                    // new one.
                    if (aiPointTextSegment.Count > 0)
                    {
                        ProcessVerticalTextForLocations(aiTextList, aiPointTextSegment);
                        aiPointTextSegment.Clear();
                        aiTextList.Clear();
                        isPointSet = false;
                    }

                    // Move text from the point that is set before them.
                    if (tempList[0].TextString[0] == ' ')
                    {
                        tempList[0].StartingPoint.X += AdjustTrailingSpacesOfText(tempList[0]);
                    }

                    CreateTextSegment(tempList[0], tempText);
                }
            }

            // A column still open at the end of the list is placed here.
            if (aiPointTextSegment.Count > 0)
            {
                ProcessVerticalTextForLocations(aiTextList, aiPointTextSegment);
            }
        }

        /// <summary>
        /// Reads AI file.
        /// </summary>
        /// <exception cref="Ixtador.Conversion.Files.Misc.FileReadingException"> the exception thrown by a printing file reader class</exception> 
        public void ReadFile()
        {
            // STEP 2: Read the AI file header comments
            this.ReadHeaderComments();

            // The header is read first, because it sets the unit factor used by every coordinate.
            // A rejected version throws from inside the header scan, so the content scan is
            // skipped either way.
            if (false == this.terminateReading)
            {   // STEP 3: Read the PS file content.
                this.ReadFileContent();
            }
        }

        /// <summary>
        /// Sets the object that collects error information during reading file.
        /// </summary>
        /// <param name="eventArg">an object of <see cref="ErrorInformationEventArgs"/> class.</param>
        public void SetErrorInformation(ErrorInformationEventArgs eventArg)
        {
            // Messages for malformed line, curve and moveto commands are added to this object's
            // ErrorInformation list, so it must be set before ReadFile meets such a command.
            this.errorInformation = eventArg;
        }

        /// <summary>
        /// Sets the terminate reading flag indicating that reading the file should be aborted or not.
        /// </summary>
        /// <param name="terminate">boolean value.</param>
        public void SetTerminateReading(bool terminate)
        {
            // Checked after each header line and before the content scan starts.
            this.terminateReading = terminate;
        }

        /// <summary>
        /// Sets the document.
        /// </summary>
        /// <param name="document">The <see cref="ShapeDocument"/> object.</param>
        public void SetDocument(ShapeDocument document)
        {
            this.document = document;
            // Sets a default of points, 72 units, so the document has units even without a
            // %AI5_RulerUnits header. A ruler-unit header replaces it later.
            this.document.Units = new Unit(UnitType.UnitUser, 72, "Pt");
        }

        /// <summary>
        /// Sets the reader.
        /// </summary>
        /// <param name="reader">The <see cref="StreamReader"/> object.</param>
        public void SetReader(StreamReader reader)
        {
            // Lines are read from the reader's current position. This class never closes or
            // disposes it.
            this.reader = reader;
        }

        /// <summary>
        /// Sets the reader.
        /// </summary>
        /// <param name="context">A <see cref="FileReaderAsyncContext"/> object.</param>
        public void SetReaderAsyncContext(FileReaderAsyncContext context)
        {
            // Optional. While it is null, the layer and text loops and the post-processing loop
            // skip their cancellation checks.
            this.readerAsyncContext = context;
        }
        #endregion
    }
}
