/*
 * Reads an EPS stream line by line into a ShapeDocument. Header comments fill the file information
 * and units, then path, curve, paint, transform and text operators become paths, groups and text
 * shapes on one layer named "EPS". The caller hands over the reader, document and error object
 * through the setters before ReadFile, which reads the header and then the content;
 * OnAfterPostProcessedData is called later to position texts that were set aside because their
 * font was unavailable. The current point is shared by the moveto, line and curve readers, and
 * currentText carries text settings from one text block to the next. Fonts, font availability and
 * mapped text heights are cached for the reader's lifetime, and recorded transforms are applied to
 * each shape as it enters the layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.PS.AI;
using Ixtador.Conversion.Files.Readers.PS.Eps;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Framework.Util;

namespace Ixtador.Conversion.Files.Readers.PS
{
    /// <summary>
    /// Eps Reader
    /// </summary>
    internal sealed class EpsReader : IPSReader
    {
        #region Events

        /// <summary>
        ///     This event is raised when new messages need to be send to consumer of reader
        /// </summary>
        public event EventHandler<EventArgs> NotificationRequesting;

        #endregion Events

        #region Constants

        /// <summary>
        /// Value of Squared Threshold used for comparison of two floating point values.
        /// </summary>
        private const double SquaredThreshold = 1e-10;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Holds current position.
        /// </summary>
        private IxtadorPoint currentPosition = new IxtadorPoint();

        /// <summary>
        /// Holds the start point of a path shape.
        /// </summary>
        private IxtadorPoint startPointOfPath;

        /// <summary>
        /// Current Ai JustText object.
        /// </summary>
        private AIText currentText;

        /// <summary>
        /// Holds the document settings.
        /// </summary>
        private ShapeDocument document;

        /// <summary>
        /// Stream reader object.
        /// </summary>
        private StreamReader reader;

        /// <summary>
        /// Holds the values of active unsupported shape types found during Legacy artwork read
        /// </summary>
        private List<string> existingUnsupportedShapes;

        /// <summary>
        /// Object of class implementing IEpsFileInformation interface.
        /// </summary>
        private EpsFileInformation fileInformation;

        /// <summary>
        /// Holds all the font information.
        /// </summary>
        private List<FontPropertyType> fontPropertyList;

        /// <summary>
        /// Error information
        /// </summary>
        private ErrorInformationEventArgs errorInformation;

        /// <summary>
        /// Text properties information
        /// </summary>
        private List<TextPropertyType> textPropertyList;

        /// <summary>
        /// Holds texts that need to be processed later.
        /// </summary>
        private List<List<AIText>> unprocessedAITextList;

        /// <summary>
        /// Unprocessed texts as geneneric type
        /// </summary>
        private List<UnprocessedText> unprocessedTextList;

        /// <summary>
        /// Holds transformation matrix
        /// </summary>
        private List<float> ctmMatrix;

        /// <summary>
        /// Holds rotation angle
        /// </summary>
        private float roatationAngle;

        /// <summary>
        /// Holds scaling values
        /// </summary>
        private List<float> scaleValues;

        /// <summary>
        /// Holds transformations currently active
        /// </summary>
        private List<string> transformOrder;

        /// <summary>
        /// Holds the collection of names of fonts which are not available.
        /// </summary>
        private List<string> unavailableFonts;

        /// <summary>
        /// Holds the collection of names of fonts which are available.
        /// </summary>
        private List<string> availableFonts;

        /// <summary>
        /// Flag for terminating reading
        /// </summary>
        private bool terminateReading;

        /// <summary>
        /// Flag to set filling or not.
        /// </summary>
        private bool textFillingRequested;

        /// <summary>
        /// Holds the hatch patterns.
        /// </summary>
        private IList<HatchPattern> textFillingPatternList;

        /// <summary>
        /// Line number being processed.
        /// </summary>
        private long lineNo;

        /// <summary>
        /// Container containing terminate/cancel file reading flags
        /// </summary>
        private FileReaderAsyncContext readerAsyncContext;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public EpsReader()
        {
            currentPosition = new IxtadorPoint();
            fileInformation = new EpsFileInformation();
            existingUnsupportedShapes = new List<string>();
            fontPropertyList = new List<FontPropertyType>();
            textPropertyList = new List<TextPropertyType>();
            unprocessedAITextList = new List<List<AIText>>();
            unprocessedTextList = new List<UnprocessedText>();
            unavailableFonts = new List<string>();
            availableFonts = new List<string>();
            transformOrder = new List<string>();
            // Starts as the identity matrix in the order a, b, c, d, tx, ty; entries 4 and 5 hold
            // the translation that AddShapeToDocumentShapeList moves each shape by.
            ctmMatrix = new List<float> { 1.0f, 0, 0, 1.0f, 0, 0 };
            // Each text block starts from a clone of currentText. After a block's shapes are
            // built, currentText is replaced by a clone of the last text with SetDefaults applied,
            // so font and height carry over from one block to the next.
            currentText = new AIText(TextType.PointText);
            // X and Y factors for the scale transform, kept apart from ctmMatrix so that a later
            // rotate, which overwrites entries 0 to 3, does not change them.
            scaleValues = new List<float> { 1.0f, 1.0f };
            textFillingPatternList = new List<HatchPattern>();
        }

        #endregion Constructor

        #region IFileInformation Members

        /// <summary>
        /// Gets the file information
        /// </summary>
        public FileInformation FileInfo => fileInformation;

        #endregion IFileInformation Members

        #region IPSReader Members

        /// <summary>
        /// Gets the list of unprocessed texts
        /// </summary>
        public IList<UnprocessedText> UnprocessedTextList => unprocessedTextList;

        /// <summary>
        /// Gets the list of unavailable fonts
        /// </summary>
        public IList<string> UnavailableFonts => unavailableFonts;

        /// <summary>
        /// Gets the list of available fonts
        /// </summary>
        public IList<string> AvailableFonts => availableFonts;

        /// <summary>
        /// Called after the preprocessed data is read
        /// </summary>
        public void OnAfterPreprocessedData()
        {
        }

        /// <summary>
        /// Called after the postprocessed data is read.
        /// </summary>
        public void OnAfterPostProcessedData()
        {
            // Walks unprocessedAITextList and UnprocessedTextList by the same index;
            // SetUnprocessedText appends to both together, so entry i of one belongs to entry i of
            // the other. Consecutive vertical entries with the same starting point form a run,
            // held in texts and verticalTextList, that is positioned as one column; a horizontal
            // entry or a vertical entry at a new origin closes the run. Example: V at P, V at P,
            // then H gives one run of two texts, placed when H is reached, and then H placed
            // alone.
            var texts = new List<IxtadorText>();
            var verticalTextList = new List<AIText>();
            var processingVertialText = false;
            var origin = new IxtadorPoint();
            for (var unprocessedCount = 0; unprocessedCount < unprocessedAITextList.Count; unprocessedCount++)
            {
                if (readerAsyncContext != null && readerAsyncContext.IsCanceled)
                {
                    break;
                }

                // Only the first AIText and the first character of each entry are read. Copying
                // their text height and face name into the AIText lets GetLineHeight and the
                // vertical positioning use the values held in the UnprocessedText rather than
                // those read from the file.
                var text = UnprocessedTextList[unprocessedCount].Text;
                var aiTextList = unprocessedAITextList[unprocessedCount];
                aiTextList[0].MappedTextHeight = UnprocessedTextList[unprocessedCount].Characters[0].TextHeight;
                aiTextList[0].SetFontFaceName(UnprocessedTextList[unprocessedCount].Characters[0].FontFaceName);
                if (aiTextList[0].TypeOfText == TextType.VerticalPointText || aiTextList[0].TypeOfText == TextType.VerticalAreaText
                    || aiTextList[0].TypeOfText == TextType.VerticalPathText)
                {
                    // The first vertical entry at the start or after horizontal text fixes the
                    // origin that later entries are compared with.
                    if (!processingVertialText)
                    {
                        origin = aiTextList[0].StartingPoint;
                        processingVertialText = true;
                    }

                    if (origin.EqualXY(aiTextList[0].StartingPoint) == true)
                    {
                        texts.Add(text);
                        verticalTextList.Add(aiTextList[0]);
                    }
                    else
                    {
                        // A vertical entry at a different origin first positions the gathered run,
                        // then starts a new run that holds only this entry and its origin.
                        if (texts.Count > 0)
                        {
                            ProcessVerticalTextForLocations(verticalTextList, texts);
                            texts.Clear();
                            verticalTextList.Clear();
                            texts.Add(text);
                            verticalTextList.Add(aiTextList[0]);
                            origin = aiTextList[0].StartingPoint;
                        }
                    }
                }
                else
                {
                    // A horizontal entry ends any open run, so that column is placed before this
                    // text, and the next vertical entry starts a fresh run.
                    if (texts.Count > 0)
                    {
                        ProcessVerticalTextForLocations(verticalTextList, texts);
                        texts.Clear();
                        verticalTextList.Clear();
                        processingVertialText = false;
                    }

                    // A leading space moves the starting X right by the width of one space in the
                    // text's font, as measured by AdjustTrailingSpacesOfText.
                    if (aiTextList[0].TextString[0] == ' ')
                    {
                        aiTextList[0].StartingPoint.X += AdjustTrailingSpacesOfText(aiTextList[0]);
                    }

                    // Horizontal entries are placed one by one; location, width scale, rotation,
                    // mirroring and scale come from the AIText.
                    CreateTextSegment(aiTextList[0], text);
                }
            }

            // Handle the last vertical text in the file
            if (texts.Count > 0)
            {
                ProcessVerticalTextForLocations(verticalTextList, texts);
            }
        }

        /// <summary>
        /// Call to perfom file reading
        /// </summary>
        public void ReadFile()
        {
            // The header comments are always read first; content reading is skipped when
            // SetTerminateReading(true) was called before or during the header.
            ReadHeaderComments();
            if (terminateReading == false)
            {
                ReadFileContent();
            }
        }

        /// <summary>
        /// Sets the error information
        /// </summary>
        /// <param name="eventArg">Event arguments containing the error information</param>
        public void SetErrorInformation(ErrorInformationEventArgs eventArg)
        {
            // Malformed line, curve and moveto operands add messages to this object's
            // ErrorInformation list, so it has to be set before ReadFile.
            errorInformation = eventArg;
        }

        /// <summary>
        /// Sets to terminate reading
        /// </summary>
        /// <param name="terminate">Terminate flag</param>
        public void SetTerminateReading(bool terminate)
        {
            terminateReading = terminate;
        }

        /// <summary>
        /// Sets the document
        /// </summary>
        /// <param name="document">Document to set</param>
        public void SetDocument(ShapeDocument document)
        {
            // The document receives the units from a ruler-units header line and the layer built
            // from the content, so it must be set before ReadFile.
            this.document = document;
        }

        /// <summary>
        /// Sets the reader
        /// </summary>
        /// <param name="reader">Stream reader object</param>
        public void SetReader(StreamReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Sets the container containing terminate/cancel file reading flags
        /// </summary>
        /// <param name="context">Storage container for terminate/cancel file reading flags</param>
        public void SetReaderAsyncContext(FileReaderAsyncContext context)
        {
            // When set, a canceled context stops the content loop, the shape loop and the
            // post-processing loop at their next check.
            readerAsyncContext = context;
        }

        #endregion IPSReader Members

        #region Private Method(s)

        /// <summary>
        /// Reads the header comments
        /// </summary>
        private void ReadHeaderComments()
        {
            // Reads comment lines up to "%%EndComments", or up to the end of the stream when the
            // marker is missing.
            var commandValue = string.Empty;
            var version = string.Empty;
            var subHeaderCommand = string.Empty;
            var data = string.Empty;
            var headerFinished = false;
            // Once a %%HiResBoundingBox line has been seen, later %%BoundingBox lines are ignored,
            // while a high-resolution line after a plain one overwrites its values.
            bool hiResBoundingBOx = false;
            var hiResBoundingBoxValues = new List<string>();
            while (!headerFinished)
            {
                commandValue = ReadLine();
                if (commandValue == null)
                {
                    return;
                }

                commandValue = commandValue.TrimEnd();
                // The keyword is the text before the first colon and data is the text after it:
                // "%%BoundingBox: 0 0 612 792" gives keyword "%%BoundingBox" and data " 0 0 612
                // 792". Without a colon, colPos is -1, so keyword and data are both the whole
                // line.
                var colPos = commandValue.IndexOf(':');
                if (colPos > 0)
                {
                    subHeaderCommand = commandValue.Substring(0, colPos);
                }
                else
                {
                    subHeaderCommand = commandValue;
                }

                data = commandValue.Substring(colPos + 1);
                // The same list serves every line, so it is emptied before either box case fills
                // it.
                hiResBoundingBoxValues.Clear();

                // Lines with other keywords, non-comment lines included, are read past without
                // effect until %%EndComments or the end of the stream.
                switch (subHeaderCommand)
                {
                    case "%%BoundingBox":
                        if (!hiResBoundingBOx)
                        {
                            // Four numbers are expected: min X, min Y, max X, max Y. A box that
                            // defers them to the trailer ("(atend)") leaves the boundary unset.
                            hiResBoundingBoxValues.AddRange(data.Split(
                            new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                            if (hiResBoundingBoxValues.Count >= 4)
                            {
                                fileInformation.BoundaryMinPoint = new IxtadorPoint(
                                    ConvertToFloat(hiResBoundingBoxValues[0]), ConvertToFloat(hiResBoundingBoxValues[1]));
                                fileInformation.BoundaryMaxPoint = new IxtadorPoint(
                                    ConvertToFloat(hiResBoundingBoxValues[2]), ConvertToFloat(hiResBoundingBoxValues[3]));
                            }
                        }
                        break;

                    // Same four-number layout as %%BoundingBox; values that fail to parse become 0
                    // through ConvertToFloat.
                    case "%%HiResBoundingBox":
                        hiResBoundingBOx = true;
                        hiResBoundingBoxValues.AddRange(data.Split(
                            new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (hiResBoundingBoxValues.Count >= 4)
                        {
                            fileInformation.BoundaryMinPoint = new IxtadorPoint(
                                ConvertToFloat(hiResBoundingBoxValues[0]), ConvertToFloat(hiResBoundingBoxValues[1]));
                            fileInformation.BoundaryMaxPoint = new IxtadorPoint(
                                ConvertToFloat(hiResBoundingBoxValues[2]), ConvertToFloat(hiResBoundingBoxValues[3]));
                        }
                        break;

                    // The trimmed code is mapped to a unit by SetDocumentUnit, which writes both
                    // the file information and the document.
                    case "%AI5_RulerUnits":
                        data = data.Trim();
                        SetDocumentUnit(data);
                        break;

                    case "%%Creator":
                        // Collects the first run of digits and dots in the creator text and stops
                        // at the first other character after it: "Tool 10.2.1 beta" gives
                        // "10.2.1". With no digits the version stays empty.
                        var isVersionStarted = false;
                        version = string.Empty;
                        foreach (var c in data)
                        {
                            if (c >= '0' && c <= '9' || c == '.')
                            {
                                version += c;
                                isVersionStarted = true;
                            }
                            else
                            {
                                if (isVersionStarted == true)
                                {
                                    break;
                                }
                            }
                        }

                        CheckVersion(version);
                        break;

                    case "%%CreationDate":
                        var year = 0;
                        var month = 0;
                        var day = 0;
                        var hour = 0;
                        var minutes = 0;
                        var seconds = 0;

                        var isSuccessful = true;
                        var fileCreatedOn = new DateTime();
                        var datevalues = new List<string>();
                        // Splitting on colon, space, slash and parentheses leaves the numbers as
                        // separate tokens. The first five are read as month, day, year, hour and
                        // minute, and seconds stay 0.
                        datevalues.AddRange(data.Split(
                            new[] { ':', ' ', '/', '(', ')' }, StringSplitOptions.RemoveEmptyEntries));
                        if (datevalues.Count >= 5)
                        {
                            // Each step runs only while the earlier ones parsed, so the first
                            // non-numeric token leaves FileCreatedOn unset.
                            isSuccessful = ConvertToIntValue(datevalues[0], ref month);
                            if (isSuccessful == true)
                            {
                                isSuccessful = ConvertToIntValue(datevalues[1], ref day);
                            }

                            if (isSuccessful == true)
                            {
                                isSuccessful = ConvertToIntValue(datevalues[2], ref year);
                            }

                            if (isSuccessful == true)
                            {
                                isSuccessful = ConvertToIntValue(datevalues[3], ref hour);
                            }

                            if (isSuccessful == true)
                            {
                                isSuccessful = ConvertToIntValue(datevalues[4], ref minutes);
                            }

                            if (isSuccessful == true)
                            {
                                fileCreatedOn = new DateTime(year, month, day, hour, minutes, seconds);
                                fileInformation.FileCreatedOn = fileCreatedOn;
                            }
                        }

                        break;

                    case "%%Title":
                        SetTitle(data);
                        break;

                    // Ends the header loop; the content loop goes on from the next line.
                    case "%%EndComments":
                        headerFinished = true;
                        break;
                }

                // Checked after every header line, so SetTerminateReading can stop reading partway
                // through the header.
                if (terminateReading)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the file content.
        /// </summary>
        private void ReadFileContent()
        {
            // Only the first line that is not %%EOF or %%PageTrailer goes to ReadShapes.
            // ReadShapes reads lines itself until a page trailer, an EOT outside setup sections,
            // or the end of the stream. After that, this loop only reads past the remaining lines
            // until %%EOF or the end.
            var loopFinished = false;
            var preProcessedReadFinished = false;
            while (!loopFinished)
            {
                if (readerAsyncContext != null && readerAsyncContext.IsCanceled)
                {
                    break;
                }

                var lineSegment = ReadLine();
                if (lineSegment != null)
                {
                    lineSegment = lineSegment.TrimEnd();

                    switch (lineSegment)
                    {
                        case "%%EOF":
                            loopFinished = true;
                            break;

                        case "%%PageTrailer":
                            break;

                        default:
                            if (preProcessedReadFinished == false)
                            {
                                ReadShapes(lineSegment);
                                preProcessedReadFinished = true;
                            }

                            break;
                    }
                }
                else
                {
                    loopFinished = true;
                }
            }

            // Unsupported content found while reading shapes is reported once, after the content,
            // and only when something was found and a handler is attached.
            var eventArg = new UnsupportedShapeEventArgs();
            if (existingUnsupportedShapes.Count > 0)
            {
                eventArg.SetUnsupportedShapeTypeList(existingUnsupportedShapes);
                if (NotificationRequesting != null)
                {
                    NotificationRequesting(this, eventArg);
                }
            }
        }

        /// <summary>
        /// Read the input file and set the shapes in the document.
        /// </summary>
        /// <param name="lineSegment">Line segment to process</param>
        private void ReadShapes(string lineSegment)
        {
            // Interprets one operator per line: the last space-separated token is the operator and
            // the text before it holds its operands. Segments collect in pathShapes until a
            // moveto, @, clp, *U or the end turns them into the current path. closedPath and
            // disableShape are set by paint and state operators and are read at that moment.
            // Compound paths between *u and *U gather in compoundPaths and go to the layer as one
            // group.
            var endLayerFound = false;
            var compoundPathStarted = false;
            var closedPath = false;
            var omitReading = false;
            var disableShape = false;
            var method = string.Empty;
            IxtadorPath path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            IxtadorGroup group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            var layer = new IxtadorLayer();
            layer.LayerName = "EPS";
            IxtadorShape shape = null;
            var pathShapes = new List<IxtadorShape>();
            var compoundPaths = new List<IxtadorPath>();
            IList<IxtadorShape> textShapes = new List<IxtadorShape>();
            // The first line is checked too, because it may itself open a setup or prolog section
            // that must be skipped.
            CheckLineSegmentForShapeReading(lineSegment, layer, ref endLayerFound, ref omitReading);
            while (!endLayerFound)
            {
                if (readerAsyncContext != null && readerAsyncContext.IsCanceled)
                {
                    break;
                }

                if (omitReading == false)
                {
                    // "100 200 m" gives operator "m" and operands "100 200". A line without a
                    // space has nLoc -1, so the whole line is the operator and method keeps the
                    // operands of the previous line.
                    var nLoc = lineSegment.LastIndexOf(' ');
                    var remainingData = lineSegment.Substring(nLoc + 1);

                    if (nLoc != -1)
                    {
                        method = lineSegment.Substring(0, nLoc);
                    }

                    switch (remainingData)
                    {
                        // Raster image operators are only recorded, once per kind of content, for
                        // the notification sent after reading.
                        case "XI":
                        case "XF":
                        case "XG":
                            if (!existingUnsupportedShapes.Contains("Raster Image"))
                            {
                                existingUnsupportedShapes.Add("Raster Image");
                            }

                            break;

                        // A moveto closes the path built so far and starts a new one at the given
                        // point; see ProcessMoveTo.
                        case "moveto":
                        case "mo":
                        case "m":
                            ProcessMoveTo(method, pathShapes, compoundPaths, ref path, layer,
                                compoundPathStarted, ref closedPath, disableShape);
                            break;

                        case "li":
                        case "L":
                        case "lineto":
                        case "l":
                            // Operands that contain a percent sign are treated as a comment. The
                            // segment is skipped and the current point stays where it was.
                            if (method.IndexOf('%') < 0)
                            {
                                shape = ReadShapeLine(method);
                            }

                            break;

                        case "cv":
                        case "C":
                        case "c":
                            if (method.IndexOf('%') < 0)
                            {
                                shape = ReadShapeBezier(method);
                            }

                            break;

                        // v uses the current point as its first control point and y uses the end
                        // point as its second; see ReadShapeReducedBezier.
                        case "v":
                        case "V":
                            if (method.IndexOf('%') < 0)
                            {
                                shape = ReadShapeReducedBezier(method, true);
                            }

                            break;

                        case "Y":
                        case "y":
                            if (method.IndexOf('%') < 0)
                            {
                                shape = ReadShapeReducedBezier(method, false);
                            }

                            break;

                        // n and cp mark the path closed and protected; both flags are read when
                        // the path is turned into a shape.
                        case "n":
                        case "cp":
                            disableShape = true;
                            closedPath = true;
                            break;

                        case "b":
                        case "s":
                            closedPath = true;
                            break;

                        // @ turns the collected segments into the current path with disableShape
                        // cleared and adds it to the layer right away.
                        case "@":
                            if (pathShapes.Count > 0)
                            {
                                disableShape = false;
                                ProcessShapePath(pathShapes, path, closedPath, disableShape);
                                AddShapeToDocumentShapeList(path, layer);
                                pathShapes.Clear();
                            }

                            break;

                        case "gsave":
                            disableShape = true;
                            break;

                        // clp turns the collected segments into a protected, unfilled path and
                        // adds it to the layer.
                        case "clp":
                            if (pathShapes.Count > 0)
                            {
                                disableShape = true;
                                ProcessShapePath(pathShapes, path, closedPath, disableShape);
                                AddShapeToDocumentShapeList(path, layer);
                                pathShapes.Clear();
                            }

                            break;

                        case "grestore":
                            disableShape = true;
                            break;

                        case "f":
                            closedPath = true;
                            break;

                        case "B":
                        case "F":
                        case "S":
                            closedPath = false;
                            break;

                        // N leaves the path open but protected.
                        case "N":
                            closedPath = false;
                            disableShape = true;
                            break;

                        // *U ends a compound path. Pending segments join the compound list, the
                        // whole list becomes one group, and disableShape is cleared for what
                        // follows.
                        case "*U":
                            ProcessCompoundPath(pathShapes, compoundPaths, ref group, path, layer,
                                ref compoundPathStarted, ref closedPath, disableShape);
                            disableShape = false;
                            break;

                        // From *u until *U, paths finished by a moveto are collected instead of
                        // being added to the layer one by one.
                        case "*u":
                            compoundPathStarted = true;
                            break;

                        // Image data is skipped through omitReading until
                        // CheckLineSegmentForShapeReading sees endimage, showpage or the end of a
                        // setup section.
                        case "beginimage":
                            if (!existingUnsupportedShapes.Contains("Raster Image"))
                            {
                                existingUnsupportedShapes.Add("Raster Image");
                            }

                            omitReading = true;
                            break;

                        case "image":
                            if (!existingUnsupportedShapes.Contains("Raster Image"))
                            {
                                existingUnsupportedShapes.Add("Raster Image");
                            }

                            omitReading = true;
                            break;

                        // The whole line goes to SetTransformationMatrix, which reads operands and
                        // operators from it in order, so several transforms on one line are all
                        // recorded.
                        case "concat":
                            SetTransformationMatrix(lineSegment);
                            break;

                        case "rotate":
                            SetTransformationMatrix(lineSegment);
                            break;

                        case "scale":
                            SetTransformationMatrix(lineSegment);
                            break;

                        case "translate":
                            SetTransformationMatrix(lineSegment);
                            break;

                        // A To line opens a text block; ReadShapeText reads the block's own lines
                        // up to TO before this loop continues.
                        case "To":
                            textShapes = ReadShapeText(method);
                            break;

                        default:
                            break;
                    }

                    // shape stays null when the segment was skipped or had no length, so nothing
                    // is added for it.
                    if (shape != null)
                    {
                        pathShapes.Add(shape);
                        shape = null;
                    }

                    // Text shapes are transformed and added to the layer at once rather than held
                    // like path segments.
                    if (textShapes.Count > 0)
                    {
                        foreach (var textShape in textShapes)
                        {
                            AddShapeToDocumentShapeList(textShape, layer);
                        }

                        textShapes.Clear();
                    }
                }

                lineSegment = ReadLine();
                if (lineSegment != null)
                {
                    lineSegment = lineSegment.TrimEnd();
                    CheckLineSegmentForShapeReading(lineSegment, layer, ref endLayerFound, ref omitReading);
                }
                else
                {
                    // At the end of the stream the layer is added to the document here; a page
                    // trailer or EOT adds it in CheckLineSegmentForShapeReading. The cancellation
                    // break leaves the loop without adding it.
                    endLayerFound = true;
                    document.LayerList.Add(layer);
                }
            }

            // Segments still pending after the loop become a final path with the last closed and
            // disabled flags.
            if (pathShapes.Count > 0)
            {
                ProcessShapePath(pathShapes, path, closedPath, disableShape);
                AddShapeToDocumentShapeList(path, layer);
            }
        }

        /// <summary>
        /// Checks the line segment to know whether to start/stop/omit reading of shapes.
        /// </summary>
        /// <param name="lineSegment">current line segment</param>
        /// <param name="layer">current layer</param>
        /// <param name="endLayerFound">Set to 'true' to stop reading shapes</param>
        /// <param name="omitReading">Set to 'true' to omit reading shapes</param>
        private void CheckLineSegmentForShapeReading(string lineSegment, IxtadorLayer layer, ref bool endLayerFound, ref bool omitReading)
        {
            // The whole trimmed line is compared, so a marker followed by other text on the same
            // line is not recognized.
            switch (lineSegment)
            {
                case "%%BeginSetup":
                case "%%BeginProlog":
                case "%%BeginPageSetup":
                    omitReading = true;
                    break;

                case "%%EndSetup":
                case "%%EndProlog":
                case "%%EndPageSetup":
                case "showpage":
                case "endimage":
                    omitReading = false;
                    break;

                case "%%PageTrailer":
                    endLayerFound = true;
                    document.LayerList.Add(layer);
                    break;

                // EOT ends the layer only outside omitted sections, so an EOT inside a prolog or
                // setup block is ignored.
                case "EOT":
                    if (omitReading == false)
                    {
                        endLayerFound = true;
                        document.LayerList.Add(layer);
                    }

                    break;
            }
        }

        /// <summary>
        /// Read the line and return the string
        /// </summary>
        /// <returns>String read</returns>
        private string ReadLine()
        {
            // Returns null at the end of the stream. lineNo counts every line read, header
            // included, and is quoted in error messages. An IOException is rethrown as
            // FileReadingException with the same message.
            var stringValue = string.Empty;
            try
            {
                stringValue = reader.ReadLine();
                lineNo++;
            }
            catch (IOException exception)
            {
                throw new FileReadingException(exception.Message);
            }

            return stringValue;
        }

        /// <summary>
        /// Read the line segment and returns a Line object
        /// </summary>
        /// <param name="lineSegment">Line segment to process</param>
        /// <returns>IxtadorLine shape</returns>
        private IxtadorLine ReadShapeLine(string lineSegment)
        {
            // Builds a line from the current point to the two operands, then moves the current
            // point to the end point, even when the line is returned as null.
            var values = new List<string>();
            var line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            values.AddRange(lineSegment.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            line.StartPoint = currentPosition.Clone();
            // Any other operand count logs the line number and keeps the end point the new line
            // was created with.
            if (values.Count == 2)
            {
                line.EndPoint.X = ConvertToFloat(values[0]);
                line.EndPoint.Y = ConvertToFloat(values[1]);
            }
            else
            {
                var incorrectData = string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_LineShapeIncorrect, lineNo);
                errorInformation.ErrorInformation.Add(incorrectData);
            }

            // The current point now refers to the same object as the line's end point; each later
            // segment starts from a clone of it.
            currentPosition = line.EndPoint;
            var deltax = line.EndPoint.X - line.StartPoint.X;
            var deltay = line.EndPoint.Y - line.StartPoint.Y;
            // A line whose squared extents are both at most 1e-10, that is, shorter than 1e-5 in X
            // and in Y, is dropped. From (10, 10) to (10.000001, 10) gives about 1e-12 and returns
            // null.
            if ((deltax * deltax <= SquaredThreshold) && (deltay * deltay <= SquaredThreshold))
            {
                line = null;
            }

            return line;
        }

        /// <summary>
        /// Read the line segment and returns a bezier object
        /// </summary>
        /// <param name="lineSegment">Line segment to process</param>
        /// <returns>IxtadorBezierPath object</returns>
        private IxtadorBezierPath ReadShapeBezier(string lineSegment)
        {
            // The curve starts at a clone of the current point and takes three more points from
            // six operands. With any other count only the start point is present, and
            // CheckBezierForSameControlPoints returns null because fewer than four points exist.
            var bezier = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
            var values = new List<string>();
            values.AddRange(lineSegment.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            bezier.ControlPoints.Add(currentPosition.Clone());
            if (values.Count == 6)
            {
                bezier.ControlPoints.Add(new IxtadorPoint(ConvertToFloat(values[0]), ConvertToFloat(values[1])));
                bezier.ControlPoints.Add(new IxtadorPoint(ConvertToFloat(values[2]), ConvertToFloat(values[3])));
                bezier.ControlPoints.Add(new IxtadorPoint(ConvertToFloat(values[4]), ConvertToFloat(values[5])));
            }
            else
            {
                var incorrectData = string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_BezierShapeIncorrect, lineNo);
                errorInformation.ErrorInformation.Add(incorrectData);
            }

            // The current point becomes the last control point, which is the start point again
            // when the operands were malformed.
            currentPosition = bezier.ControlPoints[bezier.ControlPoints.Count - 1];

            return CheckBezierForSameControlPoints(bezier);
        }

        /// <summary>
        /// Read the line segment and returns a cubic bezier object whose first control point is the
        /// current point ("v") or whose second control point is the end point ("y")
        /// </summary>
        /// <param name="lineSegment">Line segment to process</param>
        /// <param name="firstControlAtStart">true for "v", false for "y"</param>
        /// <returns>Bezier shape</returns>
        private IxtadorBezierPath ReadShapeReducedBezier(string lineSegment, bool firstControlAtStart)
        {
            var bezier = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
            var values = new List<string>();
            values.AddRange(lineSegment.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            bezier.ControlPoints.Add(currentPosition.Clone());
            if (values.Count == 4)
            {
                // Example for v with current point (0, 0) and operands "10 10 20 0": control
                // points (0, 0), (0, 0), (10, 10), (20, 0). For y the same operands give (0, 0),
                // (10, 10), (20, 0), (20, 0).
                var quadCp = new IxtadorPoint(ConvertToFloat(values[0]), ConvertToFloat(values[1]));
                var endPoint = new IxtadorPoint(ConvertToFloat(values[2]), ConvertToFloat(values[3]));
                // A curve given with one control point is a cubic curve that repeats the current
                // point or the end point as its other control point.
                bezier.ControlPoints.Add(firstControlAtStart ? currentPosition.Clone() : quadCp);
                bezier.ControlPoints.Add(firstControlAtStart ? quadCp : endPoint.Clone());
                bezier.ControlPoints.Add(endPoint);
                // The current point moves only when the operands were well formed.
                currentPosition = endPoint.Clone();

                bezier = CheckBezierForSameControlPoints(bezier);
            }
            else
            {
                var incorrectData = string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_QuadraticBezierShapeIncorrect, lineNo);
                errorInformation.ErrorInformation.Add(incorrectData);
                // A malformed curve returns null and leaves the current point where it was.
                bezier = null;
            }

            return bezier;
        }

        /// <summary>
        /// Read text shapes
        /// </summary>
        /// <param name="lineSegment">Line segment to process</param>
        /// <returns>List of text shape objects</returns>
        private IList<IxtadorShape> ReadShapeText(string lineSegment)
        {
            var words = new List<string>();
            IList<IxtadorShape> textShape = new List<IxtadorShape>();
            words.AddRange(lineSegment.Split(
                new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            // The first operand of To selects the reader: 0 for point text, 1 for area text, 2 for
            // path text. Other values return an empty list and leave the block's lines, up to TO,
            // to the shape loop.
            switch (words[0])
            {
                case "0":
                    textShape = ReadPointText();
                    break;

                case "1":
                    textShape = ReadAreaText();
                    break;

                case "2":
                    textShape.Add(ReadPathText());
                    break;
            }

            return textShape;
        }

        /// <summary>
        /// Reads a point text shape and returns a list of text shape objects.
        /// </summary>
        /// <returns>List of text shape</returns>
        private IList<IxtadorShape> ReadPointText()
        {
            // Reads commands until TO. Text accumulates in nextText, and a line break or a font
            // change sets processText, which commits nextText. Vertical text becomes a group at
            // once; horizontal text is kept in textShapeList and merged by CreateText at the end.
            // Td offsets add up and are applied at a line break: to Y for horizontal text and to X
            // for vertical text.
            var command = string.Empty;
            var commandData = string.Empty;
            var terminateCommand = false;
            var processText = false;
            var verticalXOffset = 0f;
            var verticalYOffset = 0f;
            var nextVerticalXOffset = 0f;
            var nextTextHeight = 0f;
            var values = new List<string>();
            var textShapeList = new List<AIText>();
            var shapes = new List<IxtadorShape>();
            var nextFontProperty = new FontPropertyType();
            // Each block starts from the settings the previous block left in currentText.
            var nextText = currentText.Clone();
            nextText.TypeOfText = TextType.PointText;
            var xyOffset = new List<float>();

            while (!terminateCommand)
            {
                terminateCommand = ReadTextCommand(ref command, ref commandData);
                if (terminateCommand == true)
                {
                    break;
                }

                switch (command)
                {
                    // When text is already pending, the font and size become pending and the
                    // current text is committed; otherwise they apply to the current text
                    // directly. See ReadFontAndSize.
                    case "Tf":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        processText = ReadFontAndSize(nextText, ref nextFontProperty, ref nextTextHeight, values, ref verticalYOffset);
                        break;

                    // The operand is the text between the first character and the last closing
                    // parenthesis. "(\r) TX" therefore yields the two characters backslash and r,
                    // a line break that commits the current text.
                    case "TX":
                        {
                            var index = commandData.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);
                            values.Add(commandData.Substring(1, index - 1));
                            if (values[0] == "\\r")
                            {
                                if (nextText.TypeOfText == TextType.VerticalPointText)
                                {
                                    nextText.StartingPoint.X += verticalXOffset;
                                    verticalXOffset = 0;
                                }
                                else
                                {
                                    nextText.StartingPoint.Y += verticalYOffset;
                                    verticalYOffset = 0;
                                    nextVerticalXOffset = 0;
                                }

                                processText = true;
                            }
                        }

                        break;

                    case "Tj":
                        {
                            var index = commandData.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);

                            // Trim starting bracket, ending bracket needs not to be trimmed as its argument of text matrix
                            values.Add(commandData.Substring(1, index - 1));
                            // Backslashes are removed one at a time while one exists past the
                            // first position, so a\(b becomes a(b. A backslash in first position
                            // stops the loop and stays, leaving any escape for the octal handling
                            // in CheckTextString.
                            index = values[0].IndexOf("\\", StringComparison.Ordinal);
                            while (index > 0)
                            {
                                values[0] = values[0].Remove(index, 1);
                                index = values[0].IndexOf("\\", StringComparison.Ordinal);
                            }

                            nextText.TextString += values[0];
                        }

                        break;

                    case "Tx":
                        {
                            var index = commandData.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);

                            // Trim starting bracket, ending bracket needs not to be trimmed as it's argument of text matrix
                            values.Add(commandData.Substring(1, index - 1));
                            index = values[0].IndexOf("\\", StringComparison.Ordinal);
                            while (index > 0)
                            {
                                values[0] = values[0].Remove(index, 1);
                                index = values[0].IndexOf("\\", StringComparison.Ordinal);
                            }

                            nextText.TextString += values[0];
                        }

                        break;

                    // Td offsets add up until a line break applies them: two Td lines "0 -12" give
                    // a Y offset of -24.
                    case "Td":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (values.Count == 2)
                        {
                            verticalXOffset = verticalXOffset + ConvertToFloat(values[0]);
                            verticalYOffset = verticalYOffset + ConvertToFloat(values[1]);
                        }

                        break;

                    // Skips the line when the product of the Tx and TX positions is positive and
                    // there is no Tj. That happens when neither occurs (-1 times -1) or when both
                    // occur past the first position. continue also skips the commit step and the
                    // clearing of values below.
                    case "Tk":
                        if (commandData.IndexOf("Tx", StringComparison.Ordinal) * commandData.IndexOf("TX", StringComparison.Ordinal) > 0 &&
                            commandData.IndexOf("Tj", StringComparison.Ordinal) < 0)
                        {
                            continue;
                        }

                        // Appends the operand text and reports whether it held a line break; see
                        // ReadTextStringInPointText.
                        processText = ReadTextStringInPointText(nextText, commandData, values, ref verticalYOffset, ref verticalXOffset, ref nextVerticalXOffset);

                        break;

                    // Tz gives the horizontal scale in percent: 80 becomes 0.8, and 100 becomes 1.
                    case "Tz":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        nextText.ScaleWidth = ConvertToFloat(values[0]);
                        nextText.ScaleWidth = nextText.ScaleWidth != 100 ? nextText.ScaleWidth / 100f : 1;
                        break;

                    // Tp carries the six-number text matrix; DecomposeTransformationMatrix sets
                    // position, scale, shear, angle and mirroring on the text.
                    case "Tp":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        DecomposeTransformationMatrix(nextText, values, xyOffset);
                        break;

                    case "Tr":
                        {
                            values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                            if (values.Count >= 2)
                            {
                                // The mode is the second-to-last operand. Values of 8 and above
                                // are out of the known range and map to UnhandledByLorderia.
                                var stateValue = Convert.ToInt32(values[values.Count - 2], CultureInfo.InvariantCulture.NumberFormat);
                                if (stateValue < 8)
                                {
                                    nextText.State = (TextState)stateValue;
                                }
                                else
                                {
                                    nextText.State = TextState.UnhandledByLorderia;
                                }
                            }

                            break;
                        }

                    // Tv 1 switches the text to vertical point text; other values leave the type
                    // as it is.
                    case "Tv":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (values[0] == "1")
                        {
                            nextText.TypeOfText = TextType.VerticalPointText;
                        }

                        break;
                }

                // Commits the pending text and starts a new one. A vertical text becomes a group
                // now, and the next text keeps its origin and vertical type. A horizontal text
                // with content joins textShapeList, and the next one starts from currentText.
                if (processText)
                {
                    CheckTextString(nextText);
                    IxtadorPoint origin;
                    if (nextText.TypeOfText == TextType.VerticalPointText)
                    {
                        shapes.Add(ProcessVerticalText(nextText));
                        origin = nextText.StartingPoint.Clone();
                        nextText = currentText.Clone();
                        nextText.StartingPoint = origin;
                        nextText.TypeOfText = TextType.VerticalPointText;
                    }
                    else
                    {
                        if (nextText != null)
                        {
                            if (string.IsNullOrEmpty(nextText.TextString) == false)
                            {
                                textShapeList.Add(nextText);
                            }
                        }

                        origin = nextText.StartingPoint.Clone();
                        nextText = currentText.Clone();
                    }

                    // A pending font change applies from the next text on, and that text also
                    // inherits the committed text's starting point. nextFontProperty is not
                    // cleared, so once set it is applied again at every later commit in this
                    // block.
                    if (string.IsNullOrEmpty(nextFontProperty.FileName) == false)
                    {
                        nextText.FontProperty = nextFontProperty;
                        nextText.StartingPoint = origin;
                    }

                    // A pending size applies once and is then cleared.
                    if (nextTextHeight != 0)
                    {
                        nextText.TextHeight = nextTextHeight;
                        nextTextHeight = 0;
                    }

                    // nextVerticalXOffset is only ever set to 0 in this method, so the X offset
                    // restarts at 0 after each commit.
                    verticalXOffset = nextVerticalXOffset;
                    processText = false;
                }

                // values is reused for every command and emptied after each one, so values[0] is
                // always the current command's first operand.
                values.Clear();
            }

            // Handle the last text
            if (string.IsNullOrEmpty(nextText.TextString) == false)
            {
                CheckTextString(nextText);
                if (nextText.TypeOfText == TextType.VerticalPointText)
                {
                    shapes.Add(ProcessVerticalText(nextText));
                }
                else
                {
                    if (nextText != null)
                    {
                        if (string.IsNullOrEmpty(nextText.TextString) == false)
                        {
                            textShapeList.Add(nextText);
                        }
                    }
                }
            }

            // Horizontal pieces are merged into text shapes line by line; the vertical groups are
            // already in shapes.
            shapes.AddRange(CreateText(textShapeList));

            return shapes;
        }

        /// <summary>
        /// Reads an area text shape and returns a list of text shape objects.
        /// </summary>
        /// <returns>List of text shape</returns>
        private IList<IxtadorShape> ReadAreaText()
        {
            // Same command loop as ReadPointText, with area text rules. Each commit applies the X
            // offset and transforms the starting point by the Tp matrix, and the next text
            // continues from the committed text as it was before that transform. A Td with text
            // pending commits it and makes its X operand the next line's indent; a Td with no text
            // sets the current indent.
            var command = string.Empty;
            var commandData = string.Empty;
            var terminateCommand = false;
            var processText = false;
            var processLine = false;
            var verticalTextProcessed = false;
            var verticalXOffset = 0f;
            var verticalYOffset = 0f;
            var nextVerticalXOffset = 0f;
            var nextVerticalYOffset = 0f;
            var values = new List<string>();
            var textShapeList = new List<AIText>();
            var shapes = new List<IxtadorShape>();
            var nextFontProperty = new FontPropertyType();
            var nextText = currentText.Clone();
            nextText.TypeOfText = TextType.AreaText;
            var xyOffset = new List<float>();
            while (!terminateCommand)
            {
                terminateCommand = ReadTextCommand(ref command, ref commandData);
                if (terminateCommand)
                {
                    break;
                }

                switch (command)
                {
                    case "Tf":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        // In this method verticalYOffset receives the pending text height, and
                        // nextVerticalYOffset is the Y offset that ReadFontAndSize applies and
                        // clears. The commit step reads verticalYOffset back as the text height.
                        processText = ReadFontAndSize(nextText, ref nextFontProperty, ref verticalYOffset, values, ref nextVerticalYOffset);
                        break;

                    // A line break escape found past the first character commits the text after
                    // adding the pending Y offset.
                    case "TX":
                        if (commandData.IndexOf("\\r", StringComparison.Ordinal) > 0)
                        {
                            nextText.StartingPoint.Y += nextVerticalYOffset;
                            nextVerticalYOffset = 0;
                            processLine = true;
                            processText = true;
                            nextVerticalXOffset = 0;
                        }

                        break;

                    case "Tk":
                        if (commandData.IndexOf("Tx", StringComparison.Ordinal) * commandData.IndexOf("TX", StringComparison.Ordinal) > 0 &&
                            commandData.IndexOf("Tj", StringComparison.Ordinal) < 0)
                        {
                            continue;
                        }

                        var index = commandData.LastIndexOf(")", StringComparison.Ordinal);

                        // Trim starting bracket, but ending bracket must not be trimmed
                        values.Add(commandData.Substring(1, index - 1));
                        // A bare line break commits only when text exists, so empty lines add
                        // nothing.
                        if (values[0] == "\\r")
                        {
                            if (string.IsNullOrEmpty(nextText.TextString) == false)
                            {
                                processText = true;
                                processLine = true;
                                nextText.StartingPoint.Y += nextVerticalYOffset;
                                nextVerticalYOffset = 0;
                            }
                        }
                        else
                        {
                            index = values[0].IndexOf("\\", StringComparison.Ordinal);
                            while (index > 0)
                            {
                                values[0] = values[0].Remove(index, 1);
                                // After a backslash is removed, an r in its place marks a line
                                // break: the text is committed after this command and the r is
                                // removed too. "(ab\r)" appends ab and sets the commit.
                                if (values[0].Length > index && values[0].ToCharArray(index, 1)[0] == 'r')
                                {
                                    processText = true;
                                    processLine = true;
                                    nextText.StartingPoint.Y += nextVerticalYOffset;
                                    nextVerticalYOffset = 0;
                                    nextVerticalXOffset = 0;
                                    values[0] = values[0].Remove(index, 1);
                                }

                                index = values[0].IndexOf("\\", StringComparison.Ordinal);
                            }

                            nextText.TextString += values[0];
                        }

                        break;

                    case "Tx":
                        index = commandData.LastIndexOf(")", StringComparison.Ordinal);

                        // Trim starting bracket, but ending bracket must not be trimmed
                        values.Add(commandData.Substring(1, index - 1));
                        index = values[0].IndexOf("\\", StringComparison.Ordinal);
                        while (index > 0)
                        {
                            values[0] = values[0].Remove(index, 1);
                            index = values[0].IndexOf("\\", StringComparison.Ordinal);
                        }

                        nextText.TextString += values[0];

                        break;

                    case "Td":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (values.Count > 0)
                        {
                            // A single space counts as no text. It is cleared, and the X operand
                            // becomes the current indent instead of committing.
                            if (string.IsNullOrEmpty(nextText.TextString) == false && nextText.TextString != " ")
                            {
                                processText = true;
                                processLine = true;
                                nextVerticalXOffset = ConvertToFloat(values[0]);
                                nextText.StartingPoint.Y += nextVerticalYOffset;
                            }
                            else
                            {
                                if (nextText.TextString == " ")
                                {
                                    nextText.TextString = string.Empty;
                                }

                                verticalXOffset = ConvertToFloat(values[0]);
                                nextVerticalXOffset = 0;
                            }

                            // The Y operand is always kept as the offset applied at the next line
                            // break or commit.
                            nextVerticalYOffset = ConvertToFloat(values[1]);
                        }

                        break;

                    case "Tz":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        nextText.ScaleWidth = ConvertToFloat(values[0]);
                        nextText.ScaleWidth = nextText.ScaleWidth != 100 ? nextText.ScaleWidth / 100f : 1;
                        break;

                    case "Tp":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        DecomposeTransformationMatrix(nextText, values, xyOffset);
                        break;

                    case "Tv":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (values[0] == "1")
                        {
                            nextText.TypeOfText = TextType.VerticalAreaText;
                        }

                        break;
                }

                if (processText == true)
                {
                    CheckTextString(nextText);
                    // xyOffset is filled only by a Tp command, so an area block needs its matrix
                    // before its first commit. The transform receives indices 0, 2, 1, 3 in that
                    // order, with the translation in 4 and 5.
                    nextText.StartingPoint.X += verticalXOffset;
                    // The clone keeps the untransformed position so that the next line continues
                    // from it.
                    var originalText = nextText.Clone();
                    nextText.StartingPoint.Transform(xyOffset[0], xyOffset[2], xyOffset[1], xyOffset[3], xyOffset[4], xyOffset[5]);
                    if (nextText.TypeOfText == TextType.VerticalAreaText)
                    {
                        shapes.Add(ProcessVerticalText(nextText));
                        if (verticalTextProcessed == false)
                        {
                            verticalTextProcessed = true;
                        }
                    }
                    else
                    {
                        if (nextText != null)
                        {
                            textShapeList.Add(nextText);
                        }
                    }

                    nextText = new AIText(TextType.AreaText);
                    nextText = originalText;
                    nextText.TextString = string.Empty;
                    // The indent of a Td that committed the text is added to the running X offset.
                    verticalXOffset += nextVerticalXOffset;

                    // Without a pending font, the next text keeps a clone of the committed text's
                    // font.
                    if (string.IsNullOrEmpty(nextFontProperty.FileName) == false)
                    {
                        nextText.FontProperty = nextFontProperty;
                    }
                    else
                    {
                        nextText.FontProperty = originalText.FontProperty.Clone();
                    }

                    // A pending size from a font change applies to the next text and is then
                    // cleared.
                    if (verticalYOffset != 0)
                    {
                        nextText.TextHeight = verticalYOffset;
                        verticalYOffset = 0;
                    }

                    // After a line break or a committing Td, the next text moves right by that
                    // indent, and the running X offset restarts at 0.
                    if (processLine == true)
                    {
                        nextText.StartingPoint.X += nextVerticalXOffset;
                        processLine = false;
                        verticalXOffset = 0;
                    }

                    nextVerticalXOffset = 0;
                    processText = false;
                }

                values.Clear();
            }

            shapes.AddRange(CreateText(textShapeList));

            return shapes;
        }

        /// <summary>
        /// Reads a path text shape and returns a Path shape object.
        /// </summary>
        /// <returns>Path shape</returns>
        private IxtadorGroup ReadPathText()
        {
            // Unlike the other text readers, each Tk line with text becomes its own finished or
            // unprocessed text shape at once, and the block returns them together in one group. Td
            // operands are read but not applied.
            var command = string.Empty;
            var commandData = string.Empty;
            var terminateCommand = false;
            var values = new List<string>();
            var textShapeList = new List<IxtadorShape>();
            var nextText = currentText.Clone();
            nextText.TypeOfText = TextType.PathText;

            var xyOffset = new List<float>();
            var pathText = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            while (!terminateCommand)
            {
                terminateCommand = ReadTextCommand(ref command, ref commandData);
                if (terminateCommand)
                {
                    break;
                }

                switch (command)
                {
                    case "Td":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        break;

                    // Tm sets the text's position, scale, shear and angle; here xyOffset is only
                    // filled, not read.
                    case "Tm":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        DecomposeTransformationMatrix(nextText, values, xyOffset);
                        break;

                    case "Tk":
                        if (commandData.IndexOf("Tx", StringComparison.Ordinal) * commandData.IndexOf("TX", StringComparison.Ordinal) > 0 &&
                            commandData.IndexOf("Tj", StringComparison.Ordinal) < 0)
                        {
                            continue;
                        }

                        var index = commandData.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);

                        // Trim starting bracket, ending bracket needs not to be trimmed as its argument of text matrix
                        values.Add(commandData.Substring(1, index - 1));
                        // Every backslash is removed, the first one included: \(x\) becomes (x).
                        index = values[0].IndexOf("\\", StringComparison.OrdinalIgnoreCase);
                        while (index >= 0)
                        {
                            values[0] = values[0].Remove(index, 1);
                            index = values[0].IndexOf("\\", StringComparison.Ordinal);
                        }

                        nextText.TextString = values[0];
                        CheckTextString(nextText);

                        // Vertical path text becomes a group of single characters. Either way the
                        // next text restarts from currentText and keeps this block's text type.
                        if (nextText.TypeOfText == TextType.VerticalPathText)
                        {
                            textShapeList.Add(ProcessVerticalText(nextText));
                            nextText = currentText.Clone();
                            nextText.TypeOfText = TextType.VerticalPathText;
                        }
                        else
                        {
                            // A text with no characters still yields an empty text shape.
                            var textShape = UpdateCharactersAndCreateText(nextText);
                            if (textShape != null)
                            {
                                textShapeList.Add(textShape);
                            }

                            nextText = currentText.Clone();
                            nextText.TypeOfText = TextType.PathText;
                        }

                        break;

                    // The first two characters of the font operand are dropped before lookup, so
                    // /_Name becomes Name; the size is applied directly.
                    case "Tf":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        values[0] = values[0].Remove(0, 2);
                        CheckFontFileName(values[0], nextText);
                        nextText.TextHeight = ConvertToFloat(values[1]);
                        break;

                    case "Tz":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        nextText.ScaleWidth = ConvertToFloat(values[0]);
                        nextText.ScaleWidth = nextText.ScaleWidth != 100 ? nextText.ScaleWidth / 100f : 1;

                        break;

                    case "Tv":
                        values.AddRange(commandData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (values[0] == "1")
                        {
                            nextText.TypeOfText = TextType.VerticalPathText;
                        }

                        break;
                }

                values.Clear();
            }

            // All pieces of the path text go into one group in the order they were read.
            pathText.AddShapes(textShapeList);

            return pathText;
        }

        /// <summary>
        /// Adds a shape to the document shape list
        /// Transforms the shape as per the transformation matrix
        /// and adds it to the layer shape list
        /// </summary>
        /// <param name="shape">Shape to add</param>
        /// <param name="layer">Layer in which the shape will be added to.</param>
        private void AddShapeToDocumentShapeList(IxtadorShape shape, IxtadorLayer layer)
        {
            // Applies the recorded transforms in the order they were met, each with the latest
            // stored values. Example: after "10 20 translate 90 rotate", a shape is moved by (10,
            // 20) and then rotated by 90 degrees, passed as pi/2 radians.
            for (var ctr = 0; ctr < transformOrder.Count; ctr++)
            {
                var str = transformOrder[ctr];
                switch (str)
                {
                    case "translate":
                        shape.Move(ctmMatrix[4], ctmMatrix[5]);
                        break;

                    case "rotate":
                        shape.Rotate((float)(roatationAngle * (Math.PI / 180)));
                        break;

                    case "scale":
                        shape.Scale(scaleValues[0], scaleValues[1]);
                        break;

                    // concat changes only ctmMatrix, which shapes don't read. Recording it clears
                    // the earlier entries, so after a concat no transform is applied until another
                    // translate, rotate or scale.
                    case "concat":
                        break;
                }
            }

            layer.ShapeList.Add(shape);
        }

        /// <summary>
        /// Sets the transformation matix
        /// </summary>
        /// <param name="lineSegment">Line segment to process</param>
        private void SetTransformationMatrix(string lineSegment)
        {
            // Tokens are read left to right. Numbers collect in values until an operator uses and
            // clears them, so "10 20 translate 2 2 scale" records both transforms. Because values
            // is local, each operator needs its operands on the same line.
            var input = new List<string>();
            var values = new List<string>();
            input.AddRange(lineSegment.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            for (var ctr = 0; ctr < input.Count; ctr++)
            {
                switch (input[ctr])
                {
                    case "translate":
                        ctmMatrix[4] = ConvertToFloat(values[0]);
                        ctmMatrix[5] = ConvertToFloat(values[1]);
                        transformOrder.Add("translate");
                        values.Clear();
                        break;

                    // The angle is stored as given for AddShapeToDocumentShapeList, which converts
                    // it from degrees; the matrix entries take the cosine and sine of the same
                    // value.
                    case "rotate":
                        roatationAngle = ConvertToFloat(values[0]);
                        var cos = (float)Math.Cos(roatationAngle);
                        var sin = (float)Math.Sin(roatationAngle);
                        ctmMatrix[0] = cos;
                        ctmMatrix[1] = -sin;
                        ctmMatrix[2] = sin;
                        ctmMatrix[3] = cos;
                        transformOrder.Add("rotate");
                        values.Clear();
                        break;

                    // The factors are also copied into scaleValues, which is what shapes are
                    // scaled by.
                    case "scale":
                        ctmMatrix[0] = ConvertToFloat(values[0]);
                        ctmMatrix[3] = ConvertToFloat(values[1]);
                        scaleValues[0] = ctmMatrix[0];
                        scaleValues[1] = ctmMatrix[3];
                        transformOrder.Add("scale");
                        values.Clear();
                        break;

                    // concat combines the six operands into ctmMatrix and replaces the recorded
                    // order with concat alone.
                    case "concat":
                        ctmMatrix[0] = ctmMatrix[0] * ConvertToFloat(values[0]) + ctmMatrix[1] * ConvertToFloat(values[2]);
                        ctmMatrix[1] = ctmMatrix[0] * ConvertToFloat(values[1]) + ctmMatrix[1] * ConvertToFloat(values[3]);
                        ctmMatrix[2] = ctmMatrix[2] * ConvertToFloat(values[0]) + ctmMatrix[3] * ConvertToFloat(values[2]);
                        ctmMatrix[3] = ctmMatrix[2] * ConvertToFloat(values[1]) + ctmMatrix[3] * ConvertToFloat(values[3]);
                        ctmMatrix[4] = (ctmMatrix[0] * ConvertToFloat(values[4])) + (ctmMatrix[1] * ConvertToFloat(values[5])) + ctmMatrix[4];
                        ctmMatrix[5] = (ctmMatrix[2] * ConvertToFloat(values[4])) + (ctmMatrix[3] * ConvertToFloat(values[5])) + ctmMatrix[5];
                        transformOrder.Clear();
                        transformOrder.Add("concat");
                        values.Clear();
                        break;

                    default:
                        values.Add(input[ctr]);
                        break;
                }
            }
        }

        /// <summary>
        /// Converts to int value
        /// </summary>
        /// <param name="stringValue">String value</param>
        /// <param name="convertedValue">Converted value</param>
        /// <returns>True if conversion is successful</returns>
        private static bool ConvertToIntValue(string stringValue, ref int convertedValue)
        {
            // On failure, convertedValue keeps whatever the caller passed in.
            var isSuccessful = true;

            if (int.TryParse(stringValue, out var value))
            {
                convertedValue = value;
            }
            else
            {
                isSuccessful = false;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Checks the version
        /// </summary>
        /// <param name="version">Version to check</param>
        private void CheckVersion(string version)
        {
            fileInformation.FileVersion = version;
        }

        /// <summary>
        /// Converts the string to float
        /// </summary>
        /// <param name="stringValue">String value</param>
        /// <returns>Floating point value</returns>
        private static float ConvertToFloat(string stringValue)
        {
            // float.TryParse without a format provider uses the current culture; text that doesn't
            // parse, such as (atend), yields 0.
            var convertedValue = 0.0f;
            float.TryParse(stringValue, out convertedValue);
            return convertedValue;
        }

        /// <summary>
        /// Sets the document units based on the input string
        /// </summary>
        /// <param name="information">Information to set</param>
        private void SetDocumentUnit(string information)
        {
            // Codes 0 to 4 pick inch, centimeter, a user unit named Pt with factor 72, a user unit
            // named Picas with factor 6, and millimeter. Any other text becomes a user unit named
            // Unknown with factor 1.
            var unit = default(Unit);
            switch (information)
            {
                case "0":
                    unit.UnitType = UnitType.Inch;
                    break;

                case "1":
                    unit.UnitType = UnitType.Centimeter;
                    break;

                case "2":
                    unit = new Unit(UnitType.User, 72f, "Pt");
                    break;

                case "3":
                    unit = new Unit(UnitType.User, 6f, "Picas");
                    break;

                case "4":
                    unit.UnitType = UnitType.Millimeter;
                    break;

                default:
                    unit = new Unit(UnitType.User, 1f, "Unknown");
                    break;
            }

            // The same unit goes into the file information and the document.
            fileInformation.UnitOfFile = unit;
            document.Units = unit;
        }

        /// <summary>
        /// Sets the document title
        /// </summary>
        /// <param name="lineSegment">Line segment to process</param>
        private void SetTitle(string lineSegment)
        {
            // Text inside the first pair of parentheses becomes the description, so (My drawing)
            // gives My drawing. Without an opening parenthesis the trimmed text is kept. Without a
            // closing one, the text from the opening parenthesis on is kept, parenthesis included.
            lineSegment = lineSegment.Trim();
            var startPos = lineSegment.IndexOf('(');
            if (startPos == -1)
            {
                fileInformation.FileDescription = lineSegment;
            }
            else
            {
                var endPos = lineSegment.IndexOf(')');
                if (endPos != -1)
                {
                    fileInformation.FileDescription = lineSegment.Substring(startPos + 1, endPos - startPos - 1);
                }
                else
                {
                    fileInformation.FileDescription = lineSegment.Substring(startPos);
                }
            }
        }

        /// <summary>
        /// Processes the moveto call
        /// </summary>
        /// <param name="lineSegment">Line segment to process.</param>
        /// <param name="pathShapes">Path shapes.</param>
        /// <param name="compoundPaths">Compound path list.</param>
        /// <param name="path">Path object.</param>
        /// <param name="layer">Layer object.</param>
        /// <param name="compoundPathStarted">Flag for starting and ending of compound path.</param>
        /// <param name="closedPath">Indicates whether it is a closed or open path.</param>
        /// <param name="disableShape">Indicates whether the shape to be disabled or not.</param>
        private void ProcessMoveTo(string lineSegment, IList<IxtadorShape> pathShapes, IList<IxtadorPath> compoundPaths, ref IxtadorPath path,
            IxtadorLayer layer, bool compoundPathStarted, ref bool closedPath, bool disableShape)
        {
            var points = new List<string>();
            // The segments gathered since the last moveto become the current path first. Inside a
            // compound path the path is held for the group; otherwise it goes to the layer.
            if (pathShapes.Count > 0)
            {
                ProcessShapePath(pathShapes, path, closedPath, disableShape);
                if (compoundPathStarted == true)
                {
                    compoundPaths.Add(path);
                }
                else
                {
                    AddShapeToDocumentShapeList(path, layer);
                }

                pathShapes.Clear();
            }

            // Operands that contain a percent sign neither move the current point nor start a new
            // path.
            if (lineSegment.IndexOf('%') < 0)
            {
                points.AddRange(lineSegment.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                // With an operand count other than two, the error is logged and the new path
                // starts from the unchanged current point.
                if (points.Count == 2)
                {
                    currentPosition = new IxtadorPoint(ConvertToFloat(points[0]), ConvertToFloat(points[1]));
                }
                else
                {
                    var incorrectData = string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_MoveToCommandIncorrect, lineNo);
                    errorInformation.ErrorInformation.Add(incorrectData);
                }

                // A new path object replaces the caller's through the ref parameter, so later
                // segments never touch the path already finished.
                path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                path.StartPointOfPath = currentPosition.Clone();
            }

            // Each moveto starts an open path; a later paint operator can mark it closed again.
            closedPath = false;
        }

        /// <summary>
        /// Processes the path.
        /// </summary>
        /// <param name="pathShapes">Path shapes.</param>
        /// <param name="path">Path.</param>
        /// <param name="closedPath">Indicates whether it is a closed or open path.</param>
        /// <param name="disableShape">Indicates whether the shape to be disabled or not.</param>
        private void ProcessShapePath(IList<IxtadorShape> pathShapes, IxtadorPath path, bool closedPath, bool disableShape)
        {
            // Runs of line segments become one polyline subpath and each curve becomes its own
            // Bezier subpath, in order. A polyline gets each line's start point, and when a curve
            // or the end follows, the last line's end point finishes the run. Example: lines
            // (0,0)-(10,0) and (10,0)-(10,10) followed by a curve give a polyline (0,0), (10,0),
            // (10,10), then the curve.
            var polyLineCreated = false;
            IxtadorPolyline polyLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            var line = new IxtadorLine();
            for (var index = 0; index < pathShapes.Count; index++)
            {
                var shapeType = pathShapes[index].ShapeType;
                switch (shapeType)
                {
                    case IxtadorShapeType.Line:
                        line = (IxtadorLine)pathShapes[index];
                        if (polyLineCreated == false)
                        {
                            polyLineCreated = true;
                        }

                        polyLine.Vertices.Add(line.StartPoint);
                        startPointOfPath = line.StartPoint.Clone();
                        break;

                    case IxtadorShapeType.Bezier:
                        var bezier = (IxtadorBezierPath)pathShapes[index];
                        if (polyLineCreated == true)
                        {
                            polyLine.Vertices.Add(line.EndPoint);
                            path.SubpathList.Add(new PolylineSubpath(polyLine));
                            polyLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                            polyLineCreated = false;
                        }

                        path.SubpathList.Add(new BezierSubpath(bezier));
                        startPointOfPath = bezier.ControlPoints[0].Clone();
                        break;
                }
            }

            if (polyLine.Vertices.Count > 0)
            {
                // An open path keeps the last end point. A closed path omits it because the Closed
                // flag joins the last vertex to the first, except for a single line, which needs
                // both ends. A closed square of four lines therefore gets four vertices.
                if (closedPath == false)
                {
                    polyLine.Vertices.Add(line.EndPoint);
                }
                else
                {
                    if (pathShapes.Count == 1 && pathShapes[0].ShapeType == IxtadorShapeType.Line)
                    {
                        polyLine.Vertices.Add(line.EndPoint);
                    }
                }

                // A polyline with one vertex has no length and is not added.
                if (polyLine.Vertices.Count > 1)
                {
                    path.SubpathList.Add(new PolylineSubpath(polyLine));
                }
            }

            if (closedPath == true)
            {
                path.Closed = true;
            }

            // Disabled paths are marked protected and unfilled; the flags are assigned, replacing
            // any earlier ones.
            if (disableShape == true)
            {
                path.ShapeFlag = IxtadorShapeFlags.Protected | IxtadorShapeFlags.Unfilled;
            }
        }

        /// <summary>
        /// Processes the shape group.
        /// </summary>
        /// <param name="compoundPaths">Compound paths.</param>
        /// <returns>Gets the processed group.</returns>
        private static IxtadorGroup ProcessShapeGroup(IList<IxtadorPath> compoundPaths)
        {
            // Puts each compound path into a new group in list order.
            var group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            for (var compoundPathCount = 0; compoundPathCount < compoundPaths.Count; compoundPathCount++)
            {
                group.ShapeList.Add(compoundPaths[compoundPathCount]);
            }

            return group;
        }

        /// <summary>
        /// Processes the compound path.
        /// </summary>
        /// <param name="pathShapes">Path shapes.</param>
        /// <param name="compoundPaths">Compound paths.</param>
        /// <param name="group">Group object.</param>
        /// <param name="path">Path object.</param>
        /// <param name="layer">Layer object.</param>
        /// <param name="compoundPathStarted">Flag for starting and ending of compound path.</param>
        /// <param name="closedPath">Indicates whether it is a closed or open path.</param>
        /// <param name="disableShape">Indicates whether the shape to be disabled or not.</param>
        private void ProcessCompoundPath(IList<IxtadorShape> pathShapes, IList<IxtadorPath> compoundPaths, ref IxtadorGroup group,
            IxtadorPath path, IxtadorLayer layer, ref bool compoundPathStarted, ref bool closedPath, bool disableShape)
        {
            // Ends the compound path whatever happens below, so later moveto paths go to the layer
            // directly.
            compoundPathStarted = false;
            if (pathShapes.Count > 0)
            {
                ProcessShapePath(pathShapes, path, closedPath, disableShape);
                compoundPaths.Add(path);
                pathShapes.Clear();
            }

            if (compoundPaths.Count > 0)
            {
                group = ProcessShapeGroup(compoundPaths);
                // The group is marked protected when disableShape is set; the paths inside keep
                // their own flags.
                if (disableShape == true)
                {
                    group.ShapeFlag = IxtadorShapeFlags.Protected;
                }

                AddShapeToDocumentShapeList(group, layer);
                compoundPaths.Clear();
            }

            closedPath = false;
        }

        /// <summary>
        /// Sets the text location
        /// </summary>
        /// <param name="aiText">Ai text with the location information</param>
        /// <param name="text">Text shape</param>
        private static void SetTextLocation(AIText aiText, IxtadorText text)
        {
            // The text is placed one line height above its starting point: start (0, 0) with a
            // line height of 12 gives (0, 12).
            var location = aiText.StartingPoint.Clone();
            var lineHeight = GetLineHeight(aiText);
            location.Y += lineHeight;
            text.SetLocation(location);
        }

        /// <summary>
        /// Updates the start point
        /// </summary>
        /// <param name="aiText">AIText object with aiText information</param>
        /// <returns>Line height</returns>
        private static float GetLineHeight(AIText aiText)
        {
            // The font is only used to reach its family metrics. The result is scaled by
            // MappedTextHeight, not TextHeight, so a text whose mapped height is 0 gets a line
            // height of 0.
            Font font = null;
            float lineHeight;
            try
            {
                font = new Font(aiText.FontProperty.FaceName, aiText.TextHeight);
#pragma warning disable SA1119 // Statement must not use unnecessary parenthesis
                float maxAscent = font.FontFamily.GetCellAscent(aiText.FontProperty.Style);
                float maxDescent = font.FontFamily.GetCellDescent(aiText.FontProperty.Style);
                float emHeight = font.FontFamily.GetEmHeight(aiText.FontProperty.Style);

                maxAscent = maxAscent / emHeight * aiText.MappedTextHeight;
                maxDescent = maxDescent / emHeight * aiText.MappedTextHeight;
                // Example: em height 1000, ascent 800, descent 300 and mapped height 10 give
                // ascent 8 and descent 3, so the line height is 8 + 3 * 5 / 3 = 13.
                lineHeight = maxAscent + (maxDescent * 5 / 3);
#pragma warning restore SA1119 // Statement must not use unnecessary parenthesis
            }
            finally
            {
                font.Dispose();
            }

            return lineHeight;
        }

        /// <summary>
        /// Sets the string of text
        /// </summary>
        /// <param name="drawnCharacters">Drawn chracter collection</param>
        /// <param name="text">Text shape to set</param>
        private static void SetTextString(IList<CharacterSetting> drawnCharacters, IxtadorText text)
        {
            // The characters, with their fonts, heights, angles and hatch patterns, are turned
            // into the text's RTF content.
            var rtfGen = new RtfGenerator();
            text.Text = rtfGen.GenerateRtf(drawnCharacters);
        }

        /// <summary>
        /// Creates a list of text shapes from a list of text ai shapes
        /// </summary>
        /// <param name="textAiShapes">AIText shape list</param>
        /// <returns>Text shape list</returns>
        private IList<IxtadorShape> CreateText(IList<AIText> textAiShapes)
        {
            // Merges consecutive pieces on one line into one text shape placed at the run's first
            // piece. A run ends when Y or ScaleWidth changes. While every piece in a run has an
            // available font (tempOffset true), the run becomes a finished text; otherwise it
            // becomes an unprocessed text for post-processing.
            var textShapeList = new List<IxtadorShape>();
            var drawnCharacters = new List<CharacterSetting>();
            var drawTextShape = new List<AIText>();
            // last indexes the first piece of the current finished run, whose position the merged
            // text takes.
            var last = 0;
            // horizontalOffset shifts later pieces right. It grows by one space width after a
            // piece that starts or ends with a space, and by the width of the finished run when
            // only the scale changed on the same line. A change of Y resets it.
            var horizontalOffset = 0f;
            var tempOffset = true;
            for (var ctr = 0; ctr < textAiShapes.Count; ctr++)
            {
                var aiText = textAiShapes[ctr];
                if (ctr > 0)
                {
                   // end of line: if Y pos of text has changed, or a change of character scale level ("tracking")
                   if (aiText.StartingPoint.Y != textAiShapes[ctr - 1].StartingPoint.Y || aiText.ScaleWidth != textAiShapes[ctr - 1].ScaleWidth)
                   {
                        if (tempOffset)
                        {
                            var text = CreatePointTextSegment(textAiShapes[last], drawnCharacters);
                            last = ctr;
                            drawnCharacters.Clear();
                            drawTextShape.Clear();
                            textShapeList.Add(text);
                            // Example: pieces at Y 100 with scales 1 and 0.8 split into two runs,
                            // and the second is shifted right by the first run's boundary width. A
                            // following piece at Y 80 restarts with offset 0.
                            if (aiText.StartingPoint.Y == textAiShapes[ctr - 1].StartingPoint.Y)
                            {
                                var boundary = new IxtadorRectangle();
                                if (text.Boundary(boundary))
                                {
                                    horizontalOffset += boundary.Width;
                                }
                            }
                            else
                            {
                                horizontalOffset = 0;
                            }
                        }
                        else
                        {
                            // An unprocessed run takes its characters and the positions of its
                            // pieces; tempOffset is set back so the next run starts as finished
                            // text.
                            var unprocessedText = SetUnprocessedText(drawnCharacters, drawTextShape);
                            drawTextShape.Clear();
                            drawnCharacters.Clear();
                            textShapeList.Add(unprocessedText);
                            tempOffset = true;
                        }
                    }
                    else
                    {
                        // For pieces on the same line: if the previous piece starts or ends with a
                        // space and its font is available, the gap grows by one space width.
                        // Pieces "Hello " and "World" put World one space width further right.
                        var aiTextCurrent = textAiShapes[ctr - 1];
                        if ((aiTextCurrent.TextString[0] == ' ' ||
                           aiTextCurrent.TextString[aiTextCurrent.TextString.Length - 1] == ' ') == true
                           && aiTextCurrent.FontProperty.FontAvailable == true)
                        {
                            horizontalOffset += AdjustTrailingSpacesOfText(aiTextCurrent);
                        }
                    }
                }

                // The mapped height is looked up once per piece with an available font, through
                // the cache in GetMappedTextHeight.
                if (aiText.FontProperty.FontAvailable == true && aiText.MappedTextHeight == 0)
                {
                    GetMappedTextHeight(aiText);
                }

                UpdateCharacterList(drawnCharacters, aiText);
                // A single piece with an unavailable font turns the whole current run into
                // unprocessed text.
                if (drawnCharacters.Count > 0 && !aiText.FontProperty.FontAvailable)
                {
                    tempOffset = false;
                }

                // In a finished run, a lone space adds its character but no position entry.
                if (aiText.TextString != " " || !tempOffset)
                {
                    aiText.StartingPoint.X += horizontalOffset;
                    drawTextShape.Add(aiText);
                }
            }

            if (textAiShapes.Count > 0)
            {
                if (tempOffset)
                {
                    var text = CreatePointTextSegment(textAiShapes[last], drawnCharacters);
                    textShapeList.Add(text);
                }
                else
                {
                    var unprocessedText = SetUnprocessedText(drawnCharacters, drawTextShape);
                    textShapeList.Add(unprocessedText);
                }

                // The last piece, reset by SetDefaults, becomes the starting settings of the next
                // text block.
                currentText = textAiShapes[textAiShapes.Count - 1].Clone();
                currentText.SetDefaults();
            }

            return textShapeList;
        }

        /// <summary>
        /// Sets the unprocessed texts into a text shape
        /// </summary>
        /// <param name="textAiShapes">AiText objects</param>
        /// <param name="characters">Character objects</param>
        /// <returns>Processed text after setting the unprocessed texts</returns>
        private IxtadorText SetUnprocessedText(IList<CharacterSetting> characters, IList<AIText> textAiShapes)
        {
            // Clones the characters and pieces into a new entry of the two parallel lists and
            // returns a new, empty text shape. OnAfterPostProcessedData later positions the entry
            // at the same index.
            var processedCharacter = new List<CharacterSetting>();
            var presentAIText = new List<AIText>();
            var unprocessedText = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            foreach (var item in characters)
            {
                processedCharacter.Add(item.Clone());
            }

            var unprocessedTextObject = new UnprocessedText(unprocessedText, processedCharacter);
            unprocessedTextObject.FinalTextHeightAvailable = false;
            UnprocessedTextList.Add(unprocessedTextObject);
            for (var aiCtr = 0; aiCtr < textAiShapes.Count; aiCtr++)
            {
                presentAIText.Add(textAiShapes[aiCtr].Clone());
            }

            unprocessedAITextList.Add(presentAIText);

            return unprocessedText;
        }

        /// <summary>
        /// This method adjusts the trailing spaces while creating text element. This method can be called only when the font is available
        /// </summary>
        /// <param name="aiText">AI text object</param>
        /// <returns>Adjusted trailing space</returns>
        private static float AdjustTrailingSpacesOfText(AIText aiText)
        {
            // Measures one space in the text's face through the native text handle. Only the face
            // name is set, so the width doesn't depend on the text height. The outline data is
            // deleted and the handle released before returning.
            var bound = new float[12];
            var ttfData = IntPtr.Zero;
            var polygonType = TtfReturnType.POLYGON_O;

            var textHandle = TextNativeMethods.CreateAndInitializeTextHandle();
            TextNativeMethods.FinishText(textHandle);
            TextNativeMethods.SetDefaults(textHandle);
            TextNativeMethods.SetFontFace(textHandle, aiText.FontProperty.FaceName);
            TextNativeMethods.AppendCharacters(textHandle, " ");
            TextNativeMethods.GetOutLines(textHandle, 0, polygonType, ref ttfData, bound);

            // Delete TTF data
            TextNativeMethods.DeleteTtfData(textHandle, ttfData);
            TextNativeMethods.FinishText(textHandle);
            TextNativeMethods.ReleaseTextHandle(textHandle);

            // Return Cell Inc X
            return bound[8] / TextNativeMethods.IntegerScale;
        }

        /// <summary>
        /// Creates a point text segment
        /// </summary>
        /// <param name="aiText">Ai Text object</param>
        /// <param name="characters">Drawn characters</param>
        /// <returns>Point text</returns>
        private static IxtadorText CreatePointTextSegment(AIText aiText, IList<CharacterSetting> characters)
        {
            // Content is set first; location, rotation, mirroring and scale then come from the
            // AIText.
            var text = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            SetTextString(characters, text);
            CreateTextSegment(aiText, text);

            return text;
        }

        /// <summary>
        /// Creates a point text segment
        /// </summary>
        /// <param name="aiText">Ai Text containing the information</param>
        /// <param name="text">Text shape to process</param>
        private static void CreateTextSegment(AIText aiText, IxtadorText text)
        {
            // The order matters: location first, then rotation about the starting point, then
            // mirroring, then scale about the starting point.
            SetTextLocation(aiText, text);
            text.ScaleX = aiText.ScaleWidth;
            text.Rotate(aiText.Angle, aiText.StartingPoint);
            // Mirrored text is flipped across its baseline. The ScaleY of -1 that marked the flip
            // is reset to 1 so that the scale step doesn't flip it back.
            if (aiText.MirroredText)
            {
                ProcessMirroredText(text, aiText);

                // If inverted in x, scaleY could be mistakenly confused as text height.
                if (aiText.ScaleY == -1)
                {
                    aiText.ScaleY = 1;
                }
            }

            // Scaling is skipped when both factors are 1.
            if ((aiText.ScaleX != 1) || (aiText.ScaleY != 1))
            {
                text.Scale(aiText.ScaleX, aiText.ScaleY, aiText.StartingPoint);
            }
        }

        /// <summary>
        /// Updates the character list and creates the point text
        /// </summary>
        /// <param name="aiText">Ai text object</param>
        /// <returns>Unprocessed text or processed point text</returns>
        private IxtadorText UpdateCharactersAndCreateText(AIText aiText)
        {
            // Builds the text for one path-text piece: a finished text when the font is available,
            // an unprocessed text otherwise. With no characters, the empty text shape is returned.
            var characters = new List<CharacterSetting>();
            var aiTextList = new List<AIText>();
            var text = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            if (aiText.FontProperty.FontAvailable == true && aiText.MappedTextHeight == 0)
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
                    aiTextList.Add(aiText);
                    text = SetUnprocessedText(characters, aiTextList);
                }
            }

            currentText = aiText.Clone();
            currentText.SetDefaults();

            return text;
        }

        /// <summary>
        /// Updates the character list
        /// </summary>
        /// <param name="characters">Drawn chracters list</param>
        /// <param name="aiText">AIText object</param>
        private void UpdateCharacterList(IList<CharacterSetting> characters, AIText aiText)
        {
            var currentData = new CharacterSetting();
            // Asks the handler for text hatch patterns on first use. The request is marked done
            // only when a handler exists, so without one it is made again on a later call. An
            // empty answer keeps the current pattern list, which starts empty.
            if (!textFillingRequested && NotificationRequesting != null)
            {
                var eventArg = new TextHatchingEventArgs();
                NotificationRequesting(this, eventArg);
                if (eventArg.HatchPatternList.Count > 0)
                {
                    textFillingPatternList = eventArg.HatchPatternList;
                }

                textFillingRequested = true;
            }

            if (string.IsNullOrEmpty(aiText.TextString) == false)
            {
                currentData.FontStyle = aiText.FontProperty.Style;
                currentData.FontFaceName = aiText.FontProperty.FaceName;
                // The mapped height is used when known; otherwise the height read from the file is
                // used.
                currentData.TextHeight = (aiText.MappedTextHeight != 0) ? aiText.MappedTextHeight : aiText.TextHeight;
                foreach (var c in aiText.TextString)
                {
                    var charData = currentData.Clone();
                    charData.Character = c;
                    charData.CharacterObliqueAngle = aiText.ObliqueAngle;
                    // Every character gets its own deep copy of the patterns.
                    charData.HatchPatternList = HatchUtil.CreateDeepClone(textFillingPatternList);
                    characters.Add(charData);
                }
            }
        }

        /// <summary>
        /// Checks the font face name against the TTF font file name
        /// </summary>
        /// <param name="fontProperty">The font property which has font to check</param>
        private void CheckFontFaceName(ref FontPropertyType fontProperty)
        {
            // Without a face name, the file name up to ".font_" is used, so "Name.font_x" gives
            // Name. The file name must then contain that marker.
            if (string.IsNullOrEmpty(fontProperty.FaceName))
            {
                var index = fontProperty.FileName.IndexOf(".font_", StringComparison.Ordinal);
                fontProperty.FaceName = fontProperty.FileName.Substring(0, index);
                fontProperty.FontAvailable = false;
            }

            // Availability is decided once per face name and kept in the available and unavailable
            // lists for the reader's lifetime.
            if (AvailableFonts.Contains(fontProperty.FaceName))
            {
                fontProperty.FontAvailable = true;
            }
            else if (UnavailableFonts.Contains(fontProperty.FaceName))
            {
                fontProperty.FontAvailable = false;
            }
            else
            {
                if (!FileConversionUtil.IsFontExist(fontProperty.FaceName))
                {
                    fontProperty.FontAvailable = false;
                    UnavailableFonts.Add(fontProperty.FaceName);
                }
                else
                {
                    fontProperty.FontAvailable = true;
                    AvailableFonts.Add(fontProperty.FaceName);
                }
            }
        }

        /// <summary>
        /// Gets the mapped text height based on the font face name.
        /// </summary>
        /// <param name="aiText">The text which has font face name and text height information</param>
        private void GetMappedTextHeight(AIText aiText)
        {
            // Mapped heights are cached by the pair of text height and face name. The first use of
            // a pair asks FileConversionUtil and stores the result.
            var foundSame = false;
            for (var ctr = 0; ctr < textPropertyList.Count; ctr++)
            {
                var prevProperty = textPropertyList[ctr];
                if ((aiText.TextHeight == prevProperty.TextHeight) && (aiText.FontProperty.FaceName == prevProperty.FontFaceName))
                {
                    aiText.MappedTextHeight = prevProperty.MappedTextHeight;
                    foundSame = true;
                    break;
                }
            }

            if (!foundSame)
            {
                var property = new TextPropertyType();
                aiText.MappedTextHeight = FileConversionUtil.MapAndGetTextHeight(aiText.FontProperty.FaceName, aiText.TextHeight);
                property.TextHeight = aiText.TextHeight;
                property.FontFaceName = aiText.FontProperty.FaceName;
                property.MappedTextHeight = aiText.MappedTextHeight;
                textPropertyList.Add(property);
            }
        }

        /// <summary>
        /// Checks the Text string after reading
        /// </summary>
        /// <param name="aiText">AIText object with text string</param>
        private static void CheckTextString(AIText aiText)
        {
            if (string.IsNullOrEmpty(aiText.TextString) == false)
            {
                // The escape \221 is replaced by an apostrophe before octal decoding.
                aiText.TextString = aiText.TextString.Replace("\\221", "'");
                CheckForOctValues(aiText);
            }
        }

        /// <summary>
        /// Checks the string for the 'oct' values
        /// </summary>
        /// <param name="aiText">AIText object to check the oct values</param>
        private static void CheckForOctValues(AIText aiText)
        {
            // When the text holds a backslash, it is rebuilt only from backslash-separated groups.
            // Three octal digits give one character, two digits are padded with a leading 0, and
            // the group 203 and groups of other lengths add nothing. Text before the first
            // backslash is not copied. Example: \101\102 gives the characters with codes 65 and
            // 66.
            var index = aiText.TextString.IndexOf("\\", StringComparison.OrdinalIgnoreCase);
            if (index != -1)
            {
                var newString = string.Empty;
                var textString = aiText.TextString.Substring(index + 1);
                while (textString.Length != 0)
                {
                    index = textString.IndexOf("\\", StringComparison.Ordinal);
                    string octString;
                    if (index != -1)
                    {
                        octString = textString.Substring(0, index);
                    }
                    else
                    {
                        octString = textString;
                    }

                    try
                    {
                        if (octString.Length == 2)
                        {
                            octString = "0" + octString;
                        }

                        if (octString.Length == 3 && octString != "203")
                        {
                            var decimalEqualent = ConvertOctToDecimal(octString);
                            newString += ((char)decimalEqualent).ToString();
                        }

                        if (index == -1)
                        {
                            textString = string.Empty;
                        }
                        else
                        {
                            textString = textString.Substring(index + 1);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                aiText.TextString = newString;
            }
        }

        /// <summary>
        /// Converts the oct to decimal
        /// </summary>
        /// <param name="octValue">Oct value to convert</param>
        /// <returns>Converted integer value</returns>
        private static int ConvertOctToDecimal(string octValue)
        {
            // Reads exactly three octal digits, last digit first: "101" gives 1 * 64 + 0 * 8 + 1 *
            // 1 = 65. A non-digit character makes Convert.ToInt32 throw FormatException.
            var decValue = 0;
            for (var ctr = 2; ctr >= 0; ctr--)
            {
                var start = Convert.ToInt32(octValue[ctr].ToString(
                    CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
#pragma warning disable IDE0004 // Remove Unnecessary Cast
                var exp = (int)Math.Pow(8, octValue.Length - (ctr + 1));
#pragma warning restore IDE0004 // Remove Unnecessary Cast
                decValue = decValue + (start * exp);
            }

            return decValue;
        }

        /// <summary>
        /// Processes the mirror text
        /// </summary>
        /// <param name="textToMirror">Points to mirror</param>
        /// <param name="aiText">Text object to process with</param>
        private static void ProcessMirroredText(IxtadorText textToMirror, AIText aiText)
        {
            // Mirrors the text across the line through its starting point at the text angle. The
            // steps rotate that line back to horizontal, move it onto y = 0, flip with a vertical
            // scale of -1, then undo the move and the rotation.
            var line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            line.StartPoint = aiText.StartingPoint.Clone();
            line.EndPoint = new IxtadorPoint(line.StartPoint.X + (float)Math.Cos(aiText.Angle), line.StartPoint.Y + (float)Math.Sin(aiText.Angle));
            var rotationAngle = aiText.Angle;
            var originPoint = line.StartPoint.Clone();
            var line2 = (IxtadorLine)line.Clone();
            line2.Rotate(-rotationAngle, originPoint);
            // After rotation by the negative angle, the helper line's end point lies at the line's
            // height, so tempDelta moves the baseline to y = 0. Example: angle 0 and start (5, 7)
            // give a move of -7, the flip, and a move of +7.
            var tempDelta = -line2.EndPoint.Y;
            line2.Move(0, tempDelta);
            textToMirror.Rotate(-rotationAngle, originPoint);
            textToMirror.Move(0, tempDelta);
            textToMirror.Scale(1, -1);
            textToMirror.Move(0, -tempDelta);
            textToMirror.Rotate(rotationAngle, originPoint);
        }

        /// <summary>
        /// Processes the vertical text
        /// </summary>
        /// <param name="aiText">Contains the ai text object which has vertical text information</param>
        /// <returns>Vertical text shapes</returns>
        private IxtadorGroup ProcessVerticalText(AIText aiText)
        {
            // Turns a vertical text into a group of one-character texts. With an available font
            // each character is placed from glyph metrics. Otherwise each non-space character
            // becomes its own unprocessed text and spaces are dropped.
            var unProcessedCharacterList = new List<IxtadorShape>();
            var characterSettings = new List<CharacterSetting>();
            var drawnCharacters = new List<CharacterSetting>();
            var group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            if (aiText.FontProperty.FontAvailable == true && aiText.MappedTextHeight == 0)
            {
                GetMappedTextHeight(aiText);
            }

            UpdateCharacterList(characterSettings, aiText);
            if (aiText.FontProperty.FontAvailable == true)
            {
                ProcessVerticalTextCharacters(aiText, characterSettings, unProcessedCharacterList);
            }
            else
            {
                foreach (var item in characterSettings)
                {
                    if (item.Character != ' ')
                    {
                        var aiTexts = new List<AIText>();
                        drawnCharacters.Add(item);
                        aiTexts.Add(aiText.Clone());
                        var text = SetUnprocessedText(drawnCharacters, aiTexts);
                        unProcessedCharacterList.Add(text);
                        drawnCharacters.Clear();
                    }
                }
            }

            // The vertical text, reset by SetDefaults, becomes the starting settings of the next
            // text block.
            currentText = aiText.Clone();
            currentText.SetDefaults();

            group.AddShapes(unProcessedCharacterList);

            return group;
        }

        /// <summary>
        /// Processes the vertical text characters
        /// </summary>
        /// <param name="aiText">AI Text containing information</param>
        /// <param name="characters">Drawn characters</param>
        /// <param name="verticalTexts">Processed vertical texts</param>
        private static void ProcessVerticalTextCharacters(AIText aiText, IList<CharacterSetting> characters, IList<IxtadorShape> verticalTexts)
        {
            // Places each character of a vertical text as its own text shape. A character lands at
            // the start point plus its entry from SetVerticalTextPosition minus its outline start
            // point. Rotation comes last, about origin, which lies one line height below the start
            // point.
            var drawnCharacters = new List<CharacterSetting>();
            var origin = aiText.StartingPoint.Clone();
            var originalPoint = aiText.StartingPoint.Clone();
            var workingPoint = aiText.StartingPoint.Clone();
            var startingPositions = new List<IxtadorPoint>();
            var ttfCharPointArray = new List<IxtadorPoint>();
            var charCount = 0;
            var lineHeight = GetLineHeight(aiText);
            workingPoint.Y = originalPoint.Y;
            origin.Y -= lineHeight;
            SetVerticalTextPosition(aiText.FontProperty.FaceName, System.Drawing.FontStyle.Regular, aiText.TextString,
                    aiText.MappedTextHeight, startingPositions, ttfCharPointArray);
            foreach (var item in characters)
            {
                var tempText = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
                drawnCharacters.Add(item);
                // charCount advances only for non-space characters, so a space keeps the position
                // left by the previous character, one line height lower.
                if (item.Character != ' ')
                {
                    originalPoint.X = workingPoint.X + startingPositions[charCount].X;
                    originalPoint.X -= ttfCharPointArray[charCount].X;
                    originalPoint.Y = workingPoint.Y + startingPositions[charCount].Y;
                    originalPoint.Y -= ttfCharPointArray[charCount].Y;
                    charCount = charCount + 1;
                }

                // aiText.StartingPoint is overwritten for each character, so the caller's AIText
                // ends at the last character's position.
                aiText.StartingPoint = originalPoint.Clone();

                SetTextLocation(aiText, tempText);
                SetTextString(drawnCharacters, tempText);

                tempText.ScaleX = aiText.ScaleWidth;
                originalPoint.Y -= lineHeight;

                verticalTexts.Add(tempText);
                drawnCharacters.Clear();

                // Rotation should be done at the end
                if (aiText.Angle != 0)
                {
                    tempText.Rotate(aiText.Angle, origin);
                }
            }
        }

        /// <summary>
        /// Processes the vertical text for the text location
        /// </summary>
        /// <param name="aiTexts">AIText object containing Ai text information</param>
        /// <param name="texts">Texts to process</param>
        private static void ProcessVerticalTextForLocations(IList<AIText> aiTexts, IList<IxtadorText> texts)
        {
            // Positions each text of a gathered vertical run as one character of the column. The
            // first AIText's font, string and mapped height supply the metrics for all of them.
            // texts and aiTexts are parallel lists.
            var origin = aiTexts[0].StartingPoint.Clone();
            var updatedOrigin = aiTexts[0].StartingPoint.Clone();
            var workingPoint = aiTexts[0].StartingPoint.Clone();
            var startingPositions = new List<IxtadorPoint>();
            var ttfCharPointArray = new List<IxtadorPoint>();
            var count = 0;
            var tempCount = 0;
            var lineHeight = GetLineHeight(aiTexts[0]);
            SetVerticalTextPosition(aiTexts[0].FontProperty.FaceName, System.Drawing.FontStyle.Regular, aiTexts[0].TextString,
                    aiTexts[0].MappedTextHeight, startingPositions, ttfCharPointArray);
            foreach (var item in texts)
            {
                updatedOrigin.X = workingPoint.X + startingPositions[tempCount].X;
                updatedOrigin.X -= ttfCharPointArray[tempCount].X;
                updatedOrigin.Y = workingPoint.Y + startingPositions[tempCount].Y;
                updatedOrigin.Y -= ttfCharPointArray[tempCount].Y;
                // Each AIText gets its character's position before SetTextLocation raises it by a
                // line height.
                aiTexts[count].StartingPoint = updatedOrigin.Clone();

                SetTextLocation(aiTexts[count], item);
                item.ScaleX = aiTexts[count].ScaleWidth;
                if (aiTexts[count].Angle != 0)
                {
                    item.Rotate(aiTexts[count].Angle, origin);
                }

                updatedOrigin.Y -= lineHeight;

                count++;
                tempCount++;
            }
        }

        /// <summary>
        /// Sets the vertical text position
        /// </summary>
        /// <param name="fontFaceName">Font face name to set</param>
        /// <param name="fontStyle">Font style to set</param>
        /// <param name="textString">Text string to set</param>
        /// <param name="textHeight">Text height to set</param>
        /// <param name="startingPositions">Starting positions list</param>
        /// <param name="ttfCharPoints">TTF characters</param>
        private static void SetVerticalTextPosition(string fontFaceName, System.Drawing.FontStyle fontStyle, string textString, float textHeight,
            IList<IxtadorPoint> startingPositions, IList<IxtadorPoint> ttfCharPoints)
        {
            // Measures each glyph of textString through GDI. For each glyph whose outline is not
            // empty, it appends a starting position and the outline's first start point, both
            // scaled. With useCellValue true as set here, starting position minus outline point
            // equals (tempDeltaX, -deltaVerticalY). Callers therefore get each glyph centered on
            // its black box and stepped down one letter at a time.
            var printKernOffset = true;
            var useCellValue = true;
            var ttfData = IntPtr.Zero;
            var tempDeltaX = 0f;
            var addSpace = 0f;
            var textMetric = new TextMetric();
            var glyphMetric = new GlyphMetrics();
            var matrix2X2 = new Mat2();
            var fixed1 = new Fixed();
            var fixed2 = new Fixed();
            fixed1.Fract = 0;
            fixed1.FixedValue = 1;
            fixed2.Fract = 0;
            fixed2.FixedValue = 0;
            // The 2x2 matrix is set to 1 on the diagonal and 0 elsewhere.
            matrix2X2.SetEM11(fixed1);
            matrix2X2.SetEM22(fixed1);
            matrix2X2.SetEM12(fixed2);
            matrix2X2.SetEM21(fixed2);
            var hdc = Gdi32NativeMethods.CreateDC("DISPLAY", null, null, IntPtr.Zero);
            var logFont = new LogFont();

            logFont.Height = 2048;
            logFont.FaceName = fontFaceName;

            if ((fontStyle & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic)
            {
                logFont.Italic = true;
            }

            if ((fontStyle & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold)
            {
                logFont.Weight = FontWeight.Bold;
            }

            var hFont = Gdi32NativeMethods.CreateFontIndirect(ref logFont);
            Gdi32NativeMethods.SelectObject(hdc, hFont);
            Gdi32NativeMethods.GetTextMetrics(hdc, ref textMetric);
            var outlineTextMetric = new OutlineTextMetric();

            var size = Marshal.SizeOf<OutlineTextMetric>(outlineTextMetric);

            Gdi32NativeMethods.GetOutlineTextMetrics(hdc, (uint)size, ref outlineTextMetric);
            KerningPair[] kerningPairs = null;
            // The kerning pairs are read in two calls: the first returns the count and the second
            // fills the array.
            if (printKernOffset)
            {
                var numPairs = Gdi32NativeMethods.GetKerningPairs(hdc, 0, null);
                kerningPairs = new KerningPair[numPairs];
                Gdi32NativeMethods.GetKerningPairs(hdc, numPairs, kerningPairs);
            }

            try
            {
                Gdi32NativeMethods.GetGlyphOutline(hdc, 'A', GlyphOutlineFormat.Native, out glyphMetric, 0, ttfData, ref matrix2X2);

                // scale divides textHeight by the Fract part of the glyph origin Y of 'A'; every
                // outline coordinate and metric below is multiplied by it.
                var scale = textHeight / glyphMetric.GMGlyphOriginPoint.Y.Fract;
                var headerSize = Marshal.SizeOf(typeof(TTPolygonHeader));
                var deltaVerticalY = 0f;
                if (useCellValue)
                {
                    // The first letter starts below the start point by the ascent plus the
                    // internal leading plus half the external leading, scaled.
                    deltaVerticalY = (outlineTextMetric.OtmAscent + outlineTextMetric.OtmTextMetrics.TMInternalLeading + (outlineTextMetric.OtmTextMetrics.TMExternalLeading / 2)) * scale;
                }
                else
                {
                    deltaVerticalY = 0;
                }

                for (var letter = 0; letter < textString.Length; letter++)
                {
                    var charValue = textString[letter];
                    var ttfCharPoint = new IxtadorPoint();
                    ttfData = IntPtr.Zero;
                    // Each glyph is read twice: first with a null buffer to learn the size, then
                    // into a buffer of that size, which is freed at the end of the letter.
                    var nBuffSize = (int)Gdi32NativeMethods.GetGlyphOutline(hdc, charValue, GlyphOutlineFormat.Native, out glyphMetric, 0, ttfData, ref matrix2X2);
                    ttfData = Marshal.AllocHGlobal(nBuffSize);
                    nBuffSize = (int)Gdi32NativeMethods.GetGlyphOutline(hdc, charValue, GlyphOutlineFormat.Native, out glyphMetric, (uint)nBuffSize, ttfData, ref matrix2X2);

                    if (useCellValue)
                    {
                        // tempDeltaX centers the glyph by moving it left by the glyph origin X
                        // plus half the black-box width, scaled.
                        tempDeltaX = (-(glyphMetric.GMGlyphOriginPoint.X.Fract + (glyphMetric.BlackBoxX / 2))) * scale;
                    }
                    else
                    {
                        deltaVerticalY = 0;
                    }

                    if (letter > 0 && !useCellValue && printKernOffset)
                    {
                        foreach (var aKerningPair in kerningPairs)
                        {
                            if (aKerningPair.First == textString[letter - 1] && aKerningPair.Second == textString[letter])
                            {
                                tempDeltaX = tempDeltaX + (scale * aKerningPair.KernAmount);
                                break;
                            }
                        }
                    }

                    var i = 0;
                    if (i < nBuffSize)
                    {
                        // Only the first polygon header is read; its start point, scaled, is
                        // stored as the glyph's outline point.
                        var headerTTF = (TTPolygonHeader)Marshal.PtrToStructure(new IntPtr((ttfData.ToInt32() + i)), typeof(TTPolygonHeader));
                        var startPointX = headerTTF.Start.X.FixedValue;
                        var startPointY = headerTTF.Start.Y.FixedValue;

                        // Start Points
                        var startingPosition = new IxtadorPoint();
                        if (!useCellValue)
                        {
                            startingPosition.X = tempDeltaX + (scale * startPointX);
                            startingPosition.Y = scale * startPointY;
                        }
                        else
                        {
                            startingPosition.X = (scale * startPointX) + tempDeltaX;
                            startingPosition.Y = (scale * startPointY) - deltaVerticalY;
                        }

                        ttfCharPoint.X = scale * startPointX;
                        ttfCharPoint.Y = scale * startPointY;
                        ttfCharPoints.Add(ttfCharPoint);

                        startingPositions.Add(startingPosition);

                        i = i + headerSize;
                    }

                    if (!useCellValue)
                    {
                        tempDeltaX = tempDeltaX + (glyphMetric.CellIncX * scale) + addSpace;
                    }
                    else
                    {
                        // Each letter moves the next one down by the font height minus the
                        // internal leading. Example: scale 0.01, height 2400 and internal leading
                        // 400 give 20 units per letter.
                        deltaVerticalY = deltaVerticalY + ((outlineTextMetric.OtmTextMetrics.TMHeight - outlineTextMetric.OtmTextMetrics.TMInternalLeading) * scale);
                    }

                    Marshal.FreeHGlobal(ttfData);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks the font file name
        /// </summary>
        /// <param name="fontPSName">Font PS name to check the file name</param>
        /// <param name="aiText">AIText to update the font file name and font details</param>
        private void CheckFontFileName(string fontPSName, AIText aiText)
        {
            // The font property is resolved through the cache, and the AIText receives a clone of
            // the result.
            var fontProperty = aiText.FontProperty;
            CheckFontFileName(fontPSName, ref fontProperty);
            aiText.FontProperty = fontProperty.Clone();
        }

        /// <summary>
        /// Checks the font file name
        /// </summary>
        /// <param name="fontPSName">Font PS name to check the file name</param>
        /// <param name="fontProperty">FontPropertyType object to update the font file name and font details</param>
        private void CheckFontFileName(string fontPSName, ref FontPropertyType fontProperty)
        {
            // Font properties are cached by PostScript name. A known name returns a clone of the
            // cached entry. A new name has its file name resolved and its face name and
            // availability checked, and a clone is stored.
            var foundPrevious = false;
            foreach (var item in fontPropertyList)
            {
                if (item.PSName == fontPSName)
                {
                    foundPrevious = true;
                    fontProperty = item.Clone();
                    break;
                }
            }

            if (!foundPrevious)
            {
                fontProperty.FileName = FileConversionUtil.GetFontFileNameFromFontPSName(fontPSName, ref fontProperty);
                CheckFontFaceName(ref fontProperty);
                fontPropertyList.Add(fontProperty.Clone());
            }
        }

        /// <summary>
        /// Reads the text command
        /// </summary>
        /// <param name="command">Command to read.</param>
        /// <param name="commandData">Command Data to read.</param>
        /// <returns>True if command is terminate command.</returns>
        private bool ReadTextCommand(ref string command, ref string commandData)
        {
            // Reads one line of a text block; TO ends the block. Otherwise the last
            // space-separated token is the command and the text before it is the data, so "(abc)
            // Tx" gives command Tx and data (abc). A line without a space leaves commandData with
            // the previous line's value.
            var terminateCommand = false;
            var line = ReadLine();
            line = line.TrimEnd();
            if (line == "TO")
            {
                terminateCommand = true;
            }

            if (terminateCommand == false)
            {
                var nLoc = line.LastIndexOf(' ');
                command = line.Substring(nLoc + 1);

                if (nLoc != -1)
                {
                    commandData = line.Substring(0, nLoc);
                }
            }

            return terminateCommand;
        }

        /// <summary>
        /// Reads the font and size specifications.
        /// </summary>
        /// <param name="aiText">Ai text.</param>
        /// <param name="nextFontProperty">Next font property.</param>
        /// <param name="nextTextHeight">Next text height.</param>
        /// <param name="values">The values.</param>
        /// <param name="yOffset">Offset in Y.</param>
        /// <returns>Returns true if next text need to be rendered</returns>
        private bool ReadFontAndSize(AIText aiText, ref FontPropertyType nextFontProperty, ref float nextTextHeight, IList<string> values, ref float yOffset)
        {
            var processText = false;
            // The first two characters of the font operand are dropped, so /_Name becomes Name.
            values[0] = values[0].Remove(0, 2);
            // With text pending, the current text takes the accumulated Y offset and is to be
            // committed, and the new font and size are held for the next text. With no text yet,
            // they apply to the current text directly and nothing is committed.
            if (string.IsNullOrEmpty(aiText.TextString) == false)
            {
                processText = true;
                aiText.StartingPoint.Y += yOffset;
                yOffset = 0;
                CheckFontFileName(values[0], ref nextFontProperty);
                nextTextHeight = ConvertToFloat(values[1]);
            }
            else
            {
                CheckFontFileName(values[0], aiText);
                aiText.TextHeight = ConvertToFloat(values[1]);
            }

            return processText;
        }

        /// <summary>
        /// Reads the text string and also checks for change in vertical text. If change is detected, it increments the yoffset.
        /// </summary>
        /// <param name="aiText">Ai text.</param>
        /// <param name="commandData">Command data.</param>
        /// <param name="values">Values.</param>
        /// <param name="yOffset">Offset in Y.</param>
        /// <param name="xOffset">Offset in X.</param>
        /// <param name="nextXOffset">Next offset in X.</param>
        /// <returns>Returns true if next text need to be rendered</returns>
        private static bool ReadTextStringInPointText(AIText aiText, string commandData, IList<string> values, ref float yOffset, ref float xOffset, ref float nextXOffset)
        {
            // Operand handling is like the area reader's Tk, but a bare line break always commits,
            // and vertical point text takes the X offset at a line break instead of the Y offset.
            // Returns true when the operand held a line break.
            var processText = false;
            var temp = commandData.LastIndexOf(")", StringComparison.Ordinal);

            // Trim starting bracket, but ending bracket must not be trimmed
            values.Add(commandData.Substring(1, temp - 1));
            if (values[0] == "\\r")
            {
                processText = true;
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
                temp = values[0].IndexOf("\\", StringComparison.Ordinal);
                while (temp > 0)
                {
                    values[0] = values[0].Remove(temp, 1);
                    // An r left where a backslash was removed marks a line break and is removed as
                    // well; the remaining characters are still appended.
                    if (values[0].Length > temp && values[0].ToCharArray(temp, 1)[0] == 'r')
                    {
                        processText = true;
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

                        values[0] = values[0].Remove(temp, 1);
                    }

                    temp = values[0].IndexOf("\\", StringComparison.Ordinal);
                }

                aiText.TextString += values[0];
            }

            return processText;
        }

        /// <summary>
        /// Decompose transformation matrix available in the commandData.
        /// </summary>
        /// <param name="aiText">Ai text.</param>
        /// <param name="matrixValues">Matrix values read from the text.</param>
        /// <param name="matrix">Holds the various parts of the matrix.</param>
        private static void DecomposeTransformationMatrix(AIText aiText, IList<string> matrixValues, IList<float> matrix)
        {
            // The six values are a, b, c, d, tx, ty. After this call the list keeps them with a,
            // b, c, d replaced by their normalized rotation part, which ReadAreaText transforms
            // starting points with. A matrix with determinant 0 is stored raw and leaves the text
            // untouched.
            matrix.Clear();
            matrix.Add(ConvertToFloat(matrixValues[0]));
            matrix.Add(ConvertToFloat(matrixValues[1]));
            matrix.Add(ConvertToFloat(matrixValues[2]));
            matrix.Add(ConvertToFloat(matrixValues[3]));
            matrix.Add(ConvertToFloat(matrixValues[4]));
            matrix.Add(ConvertToFloat(matrixValues[5]));

            // The scale factors are the lengths of the two rows, so "3 4 0 2" gives scaleX 5 and
            // scaleY 2.
            var scaleX = (float)Math.Sqrt((matrix[0] * matrix[0]) + (matrix[1] * matrix[1]));
            var scaleY = (float)Math.Sqrt((matrix[2] * matrix[2]) + (matrix[3] * matrix[3]));
            if (!((matrix[0] * matrix[3]) - (matrix[1] * matrix[2]) == 0))
            {
                // Point and path text take their position from the translation times the scale
                // factors; area text keeps its own starting point. Example: "2 0 0 2 10 20" gives
                // (20, 40).
                if (aiText.TypeOfText != TextType.AreaText && aiText.TypeOfText != TextType.VerticalAreaText)
                {
                    aiText.StartingPoint.X = matrix[4] * scaleX;
                    aiText.StartingPoint.Y = matrix[5] * scaleY;
                }

                // Handle Mirrored text
                if (matrix[0] != 0f && matrix[0] == -matrix[3])
                {
                    aiText.MirroredText = true;
                }
                else
                {
                    // Example: "1 0 0 -1" marks the text mirrored through a = -d, and "0 1 1 0"
                    // through b = c.
                    if (matrix[1] != 0f && matrix[1] == matrix[2])
                    {
                        aiText.MirroredText = true;
                    }
                }

                // Normalizes the first row, removes its projection from the second row and
                // normalizes that row. The projection divided by scaleY is kept as the shear,
                // rounded to six places.
                matrix[0] = matrix[0] / scaleX;
                matrix[1] = matrix[1] / scaleX;

                var dotProduct = (matrix[0] * matrix[2]) + (matrix[1] * matrix[3]);
                matrix[2] = matrix[2] - (matrix[0] * dotProduct);
                matrix[3] = matrix[3] - (matrix[1] * dotProduct);

                matrix[2] = matrix[2] / scaleY;
                matrix[3] = matrix[3] / scaleY;

                dotProduct = dotProduct / scaleY;
                dotProduct = (float)Math.Round(dotProduct, 6);

                // The test with -1 value is  used to handle special case observed in one bad EPS file
                // to correspond to this swapping of scale values. This is observed in few files.
                if ((matrix[0] * matrix[3]) - (matrix[1] * matrix[2]) == -1F)
                {
                    // For "1 0 0 -1", the normalized rows are (1, 0) and (0, -1) with determinant
                    // -1, so scaleY becomes -1, the value CreateTextSegment resets after
                    // mirroring.
                    dotProduct = dotProduct * -1;
                    scaleY = scaleY * -1;
                }

                aiText.ScaleX = (float)Math.Round(scaleX, 6);
                aiText.ScaleY = (float)Math.Round(scaleY, 6);

                // A shear above pi/2 is stored as the negative of its difference from pi/2;
                // smaller values are stored as they are.
                if (dotProduct > (Math.PI / 2))
                {
                    aiText.ObliqueAngle = -1.0f * ((float)(Math.PI / 2) - Math.Abs(dotProduct));
                }
                else
                {
                    aiText.ObliqueAngle = dotProduct;
                }

                // The angle is the direction of the normalized first row, so "0 1 -1 0" gives
                // pi/2.
                aiText.Angle = (float)Math.Atan2(matrix[1], matrix[0]);
            }
        }

        /// <summary>
        /// Checks whether bezier control points are the same.
        /// </summary>
        /// <param name="bezier">Bezier to check.</param>
        /// <returns>Returns the bezier object if control points are not the same. Else returns null.</returns>
        private static IxtadorBezierPath CheckBezierForSameControlPoints(IxtadorBezierPath bezier)
        {
            // Returns null when fewer than four points exist or when every consecutive pair is
            // within 1e-5 in both X and Y, so a curve that collapses to a point is dropped. One
            // pair further apart keeps it.
            var samePoints = true;
            if (bezier.ControlPoints.Count >= 4)
            {
                for (var index = 0; index < 3; index++)
                {
                    var deltax = bezier.ControlPoints[index + 1].X - bezier.ControlPoints[index].X;
                    var deltay = bezier.ControlPoints[index + 1].Y - bezier.ControlPoints[index].Y;

                    if ((deltax * deltax >= SquaredThreshold) || (deltay * deltay >= SquaredThreshold))
                    {
                        samePoints = false;
                        break;
                    }
                }
            }

            if (samePoints == true)
            {
                bezier = null;
            }

            return bezier;
        }

        #endregion Private Method(s)
    }
}
