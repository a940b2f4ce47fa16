/*
 * Turns a PDF page content stream into drawing shapes and groups them into layers. ParseContent
 * reads the stream one line at a time through ReadOperators, which splits each line into tokens
 * and pushes PsOperator objects onto the shared Operators stack so that they pop in source order.
 * Path operators build IxtadorPath shapes, and a BT operator hands control to ParseTextObjects
 * until ET. Text is either drawn at once as outline groups through ParsingString or, when its
 * standard face was not found, queued as a placeholder with a TextProperties snapshot that
 * BuildTextGroup replays later. Each EMC, and the end of the page, flushes the collected shapes
 * into a new layer through FlushLayer.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;
using Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Styling;
using Ixtador.Framework.Text;
using Ixtador.Framework.Util;

/// <summary>
/// Holds all parsing state for one content stream: the q/Q stack of graphics states, the text state
/// in PdfGraphicState, a cache of loaded fonts, and the shapes collected since the last layer
/// flush.
/// </summary>
internal sealed class ContentStreamParser
{
    /// <summary>
    /// Reader over the content stream, created by ParseContent and read one line per ReadOperators
    /// call; ParseTextObjects keeps reading from this same reader, so both share one read position.
    /// </summary>
    private StreamReader sr;
    /// <summary>
    /// Shapes produced since the last flush. An EMC hands this list to FlushLayer and replaces it;
    /// after the page ends, the last list is kept even though its shapes were also flushed into a
    /// layer.
    /// </summary>
    IList<IxtadorShape> shapesInContents;
    /// <summary>
    /// Saved graphics states for q/Q. The constructor seeds it with the initial state, so one
    /// unmatched Q pops that initial object back, and any further Q is skipped while the stack is
    /// empty.
    /// </summary>
    Stack<TextStyle> OperatorStack { get; }

    /// <summary>
    /// Current graphics state. GetMatrix holds the concatenated cm transform used for text
    /// placement; the other setters record line width, cap, join, miter, dash, intent, flatness and
    /// gs values. Of those, only the line width (GetHeight) is read back, by AppendRectangle.
    /// </summary>
    TextStyle CurrentMatrix { get; set; }

    /// <summary>
    /// Operators parsed from the current line. ReadOperators scans tokens right to left and pushes
    /// them, so Pop returns them in source order. ParseContent and ParseTextObjects drain this same
    /// stack, which lets operators after ET on a line fall back to ParseContent.
    /// </summary>
    Stack<PsOperator> Operators { get; }

    /// <summary>
    /// Text state. MinPoint carries the text matrix and MaxPoint the text line matrix. Padding
    /// holds the font size, Zoom the horizontal scaling as a fraction, ScaleFactor the character
    /// spacing, OffsetX the word spacing, Rotation the leading, Opacity the rise, GridCount the
    /// rendering mode and Label the font resource tag.
    /// </summary>
    ViewportSettings PdfGraphicState;

    /// <summary>
    /// Page resources; read for /Properties when resolving layer names and handed to PdfFontLoader
    /// when a font tag is first met.
    /// </summary>
    PdfDictionary _resources;
    TextOutlineExtractor _textOutlineExtractor;
    /// <summary>
    /// Stays null until SetFontSource is called; whatever it holds when a Tf is parsed is what
    /// PdfFontLoader receives.
    /// </summary>
    FontSource _fontSource;
    /// <summary>
    /// Font info of the active font. GetCurrentFontProperty replaces it on each Tf, and
    /// BuildTextGroup replaces it when replaying a snapshot.
    /// </summary>
    PdfFontInfo _pdfFontConverter;

    /// <summary>
    /// Fonts already loaded for this page, searched by tag name so that each resource font is
    /// loaded only once.
    /// </summary>
    List<PdfFontInfo> _pdfFontConverters;
    /// <summary>
    /// Kind of the active font: FONTRFILE2 when the font carries a font file drawn through
    /// ShapeFacade, STANDARD when a base font name is matched to a face drawn through
    /// TextOutlineExtractor.
    /// </summary>
    PdfFontFileType _pdfFontFileType = PdfFontFileType.STANDARD;
    /// <summary>
    /// Size operand of the last Tf. It is kept apart from Padding because standard fonts get
    /// Padding rescaled by GetDescentScale, while glyph advances in ParsingString use this raw
    /// size.
    /// </summary>
    double fontOriginalSize = 1.0;
    /// <summary>
    /// Counts the standard fonts set since the last positioning operator whose face was not found.
    /// While it is not zero, shown text is queued through QueueText instead of being drawn.
    /// </summary>
    int _filterCount;

    /// <summary>
    /// Face name, style and availability of the active font, as returned by GetCurrentFontProperty.
    /// </summary>
    FontPropertyType _currentFontProp;
    /// <summary>
    /// Caller's lists of face names: _fss gets the names SearchForPS resolved, and _fts gets the
    /// cut-down names of faces it could not resolve. Each name is added only once.
    /// </summary>
    readonly IList<String> _fss;
    readonly IList<String> _fts;

    /// <summary>
    /// Caller's list of placeholder texts with their characters. QueueText appends to it in the
    /// same step as to _textProperties.
    /// </summary>
    readonly IList<UnprocessedText> _unProcessedTexts;
    /// <summary>
    /// Text-state snapshots, one for each text this parser queued, read back by index in
    /// BuildTextGroup.
    /// </summary>
    readonly List<TextProperties> _textProperties;

    /// <summary>
    /// Translation part (e, f) of the latest cm, added to every path coordinate. Each cm overwrites
    /// it and each Q resets it to zero, so it holds a single cm offset rather than a running sum.
    /// </summary>
    float startPointOX;
    float startPointOY;

    /// <summary>
    /// Set by BT, Tm, Td, TD and T*. The next Tf reads it to reset _filterCount and then clears it.
    /// QueueText records it so that BuildTextGroup knows whether to restore the text matrix.
    /// </summary>
    bool is_startTextObject;
    /// <summary>
    /// Used to resolve the indirect references to layer property dictionaries found under
    /// /Properties.
    /// </summary>
    readonly PdfDocumentReader thisReader;

    /// <summary>
    /// Keeps the caller's shared lists and sets up empty state. The first CurrentMatrix is pushed
    /// as the bottom entry of the q/Q stack.
    /// </summary>
    public ContentStreamParser(
        PdfDocumentReader reader,
        PdfDictionary resources,
        IList<UnprocessedText> unprocessedText,
        IList<String> fss,
        IList<String> fts
    )
    {
        thisReader = reader;
        _resources = resources;
        shapesInContents = new List<IxtadorShape>();
        PdfGraphicState = new ViewportSettings();
        CurrentMatrix = new TextStyle();
        OperatorStack = new Stack<TextStyle>();
        OperatorStack.Push(CurrentMatrix);
        Operators = new Stack<PsOperator>();
        _pdfFontConverter = new PdfFontInfo();
        _pdfFontConverters = new List<PdfFontInfo>();
        _pdfFontFileType = PdfFontFileType.STANDARD;
        fontOriginalSize = 1.0;
        is_startTextObject = false;
        _fts = fts;
        _fss = fss;

        _unProcessedTexts = unprocessedText;
        _textProperties = new List<TextProperties>();
        _currentFontProp = new FontPropertyType();
    }

    /// <summary>
    /// Returns the live list, not a copy. After an EMC this is a fresh list, so shapes already
    /// flushed into a layer by that EMC are not in it.
    /// </summary>
    public IList<IxtadorShape> GetShapes()
    {
        return shapesInContents;
    }

    public void SetFontSource(FontSource fontSource)
    {
        _fontSource = fontSource;
    }

    /// <summary>
    /// Parses the page contents into shapes grouped by layer
    /// </summary>
    /// <param name="layers">Layers List in Project</param>
    /// <param name="pdf">PdfFile of Page</param>
    /// <param name="position">Start of the contents in the stream</param>
    public void ParseContent(IList<IxtadorLayer> layers, Stream pdf, int position)
    {
        var contents = pdf;
        // Current point of the path being built, already offset by startPointOX/OY. LineTo and the
        // curve operators start from here.
        float startX = 0, startY = 0;
        char[] separators = new char[1];
        // Set by W or W*. The next n turns the current path into a closed, filled shape and then
        // clears the flag.
        var isClip = false;
        // tmpPath collects subpaths until a painting operator or a new m emits it. tmpPos collects
        // straight segments until something moves them into tmpPath as one polyline subpath.
        IxtadorPath tmpPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);

        IxtadorPolyline tmpPos =
            (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
        // Tokens that had no operator on their own line. ReadOperators prepends them to the next
        // line, and BT stores the rest of its line here for ParseTextObjects.
        Stack<string> objectStack = new Stack<string>();
        // Name set by the last BDC whose properties resolved. It stays in effect for later EMCs
        // until another BDC resolves a name.
        string layerName = string.Empty;

        if (contents == null) return;

        separators[0] = ' ';

        // Parsing starts at the given offset, because the StreamReader reads from the stream's
        // current position.
        contents.Seek(position, SeekOrigin.Begin);
        sr = new StreamReader(contents, System.Text.Encoding.Default);


        try
        {
            // Each pass reads one logical line and refills Operators; the loop ends when
            // ReadOperators reaches the end of the stream.
            while (ReadOperators(objectStack))
            {
                // Handles the line's operators in source order. A BeginText may read further lines
                // before control comes back here.
                while (Operators.Count > 0)
                {
                    PsOperator tmpOperator = Operators.Pop();


                    switch (tmpOperator.GetKind())
                    {
                        //Graphic State
                        case OperatorType.SetLineWidth:
                            // The line width is stored as the state's height. AppendRectangle
                            // treats a width of 0 as a filled rectangle.
                            CurrentMatrix.SetHeight(Convert.ToDouble(tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture));
                            Convert.ToSingle(tmpOperator.GetOperands()[0], CultureInfo.InvariantCulture);
                            break;
                        case OperatorType.MoveTo:
                            // m ends the current path. Its coordinates are offset by the cm
                            // translation, and the pending polyline and path are emitted as a
                            // shape, so every m starts a separate path shape.
                            startX = Convert.ToSingle(tmpOperator.GetOperands()[0], CultureInfo.InvariantCulture) +
                                     this.startPointOX;

                            startY =
                                Convert.ToSingle(tmpOperator.GetOperands()[1], CultureInfo.InvariantCulture) +
                                this.startPointOY;

                            AddObjects(ref tmpPos, false, ref tmpPath);

                            break;
                        case OperatorType.LineTo:
                            float f1, f2;
                            f1 = Convert.ToSingle(tmpOperator.GetOperands()[0], CultureInfo.InvariantCulture);
                            f2 = Convert.ToSingle(tmpOperator.GetOperands()[1], CultureInfo.InvariantCulture);
                            // A new polyline takes the current point as its first vertex. With no
                            // cm offset, m 10 20 followed by l 30 20 gives the vertices (10,20)
                            // and (30,20).
                            if (tmpPos.Vertices.Count == 0)
                            {
                                tmpPos.Vertices.Add(new IxtadorPoint(startX, startY));
                            }

                            f1 += startPointOX;
                            f2 += startPointOY;
                            tmpPos.Vertices.Add(new IxtadorPoint(f1, f2));
                            // The segment's end becomes the current point for the next segment or
                            // curve.
                            startX = f1;
                            startY = f2;

                            break;
                        case OperatorType.ClosePath:
                            // h runs MaybeClosePath and emits the path; segments that follow go
                            // into a new path.
                            AddObjects(ref tmpPos, true, ref tmpPath);
                            break;
                        case OperatorType.CurveTo:
                        case OperatorType.CurveFromCurrent:
                        case OperatorType.CurveToEnd:
                            // CreateBezierPath also moves startX/startY to the curve's end through
                            // its ref parameters.
                            var tmpBezier = CreateBezierPath(tmpOperator, ref startX, ref startY);

                            // Straight segments gathered so far become a subpath first, which
                            // keeps segments and curves in drawing order.
                            AddObjects(ref tmpPos, tmpPath);
                            tmpPath.SubpathList.Add(new BezierSubpath(tmpBezier));
                            // The path's start point comes from the first subpath only.
                            if (tmpPath.SubpathList.Count == 1)
                            {
                                tmpPath.StartPointOfPath =
                                    tmpBezier.ControlPoints[0].Clone();
                            }

                            break;
                        case OperatorType.AppendRectangle:
                            // The rectangle is offset by the cm translation and added as its own
                            // closed polyline subpath, after any pending segments.
                            IxtadorPolyline polyline = CreatePolyLine(tmpOperator);
                            AddObjects(ref tmpPos, tmpPath);
                            if (polyline != null)
                            {
                                // With a line width of 0, the rectangle is flagged closed and
                                // filled.
                                if (CurrentMatrix.GetHeight() == 0)
                                {
                                    polyline.ShapeFlag =
                                        IxtadorShapeFlags.ShapeClosed |
                                        IxtadorShapeFlags.Fill;
                                }

                                tmpPath.SubpathList.Add(
                                    new PolylineSubpath(polyline));
                                // Every rectangle resets the path's start point to its first
                                // corner, whatever subpaths came before it.
                                tmpPath.StartPointOfPath =
                                    polyline.Vertices[0].Clone();
                                MaybeClosePath(tmpPath);
                            }

                            break;
                        case OperatorType.CloseAndStroke:
                        case OperatorType.CloseFillAndStroke:
                        case OperatorType.bAstric:
                            // s, b and b* emit the path after the MaybeClosePath check.
                            AddObjects(ref tmpPos, true, ref tmpPath);
                            break;
                        case OperatorType.StrokePath:
                        case OperatorType.FillAndStroke:
                        case OperatorType.BAstric:
                            // S, B and B* emit the path without the close check; fill-only f below
                            // does the same.
                            AddObjects(ref tmpPos, false, ref tmpPath);
                            break;
                        case OperatorType.FillPath:
                            AddObjects(ref tmpPos, false, ref tmpPath);
                            break;
                        case OperatorType.ClipNonZero:
                        case OperatorType.WAstric:
                            // Clipping only marks the path; nothing is emitted until n.
                            isClip = true;
                            break;
                        case OperatorType.EndPath:
                            if (tmpPath != null)
                            {
                                // A clip path ended by n is kept as a closed, filled shape instead
                                // of being dropped.
                                if (isClip)
                                {
                                    tmpPath.ShapeFlag =
                                        IxtadorShapeFlags.ShapeClosed |
                                        IxtadorShapeFlags.Fill;
                                }
                            }

                            AddObjects(ref tmpPos, false, ref tmpPath);
                            // The clip flag lasts for one n only.
                            isClip = false;
                            break;
                        case OperatorType.BeginText:
                            // BT starts both the text matrix and the line matrix from new
                            // transforms before the text object is parsed.
                            PdfGraphicState.SetMaxPoint(new AffineTransform());
                            PdfGraphicState.SetMinPoint(new AffineTransform());
                            is_startTextObject = true;
                            // ParseTextObjects reads lines up to ET from the same reader, starting
                            // with the tokens BT left in objectStack. Operators after ET on that
                            // line stay in Operators and are handled by this loop.
                            ParseTextObjects(objectStack);
                            break;
                        case OperatorType.SaveGraphicsState: //save graphics state
                            // The current state object goes on the stack and work continues on a
                            // copy, so a Q brings back the exact object saved by its matching q.
                            OperatorStack.Push(CurrentMatrix);
                            CurrentMatrix = CurrentMatrix.Copy();
                            break;
                        case OperatorType.RestoreGraphicsState: //restore graphics state
                            if (OperatorStack.Count > 0)
                            {
                                // Q resets the cm offset to zero; the offset is not part of the
                                // saved state.
                                CurrentMatrix = OperatorStack.Pop();
                                startPointOX = 0;
                                startPointOY = 0;
                            }

                            break;

                        case OperatorType.SetLineCap: //stroke cap
                            // J, j, M, d, ri, i and gs only record their operands on the current
                            // state, so q/Q save and restore them with it. None of these values is
                            // read back in this class.
                            CurrentMatrix.SetWidth(Convert.ToDouble(
                                tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture));
                            break;

                        case OperatorType.SetLineJoin: //stroke line join
                            CurrentMatrix.SetWeight(Convert.ToInt32(
                                tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture));
                            break;

                        case OperatorType.SetMiterLimit: //stroke miter
                            CurrentMatrix.SetSpacing(Convert.ToDouble(
                                tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture));
                            break;

                        case OperatorType.SetDashPattern:
                            // d keeps both of its operands as text: the dash array token and the
                            // phase token.
                            CurrentMatrix.SetFontName(tmpOperator.GetOperands()[0]);
                            CurrentMatrix.SetLabel(tmpOperator.GetOperands()[1]);
                            break;

                        case OperatorType.SetRenderingIntent:
                            CurrentMatrix.SetTag(tmpOperator.GetOperands()[0]);
                            break;

                        case OperatorType.SetFlatness:
                            CurrentMatrix.SetSize(Convert.ToDouble(
                                tmpOperator.GetOperands()[0], CultureInfo.InvariantCulture));
                            break;

                        case OperatorType.SetGraphicsStateParameters: //extended graphics
                            CurrentMatrix.SetCaption(tmpOperator.GetOperands()[0]);
                            break;

                        case OperatorType.ConcatenateMatrix:
                            // cm takes six numbers, a b c d e f.
                            var tmpDouble1 = Convert.ToDouble(
                                tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture);
                            var tmpDouble2 = Convert.ToDouble(
                                tmpOperator.GetOperands()[1],
                                CultureInfo.InvariantCulture);
                            var tmpDouble3 = Convert.ToDouble(
                                tmpOperator.GetOperands()[2],
                                CultureInfo.InvariantCulture);
                            var tmpDouble4 = Convert.ToDouble(
                                tmpOperator.GetOperands()[3],
                                CultureInfo.InvariantCulture);
                            var tmpDouble5 = Convert.ToDouble(
                                tmpOperator.GetOperands()[4],
                                CultureInfo.InvariantCulture);
                            var tmpDouble6 = Convert.ToDouble(
                                tmpOperator.GetOperands()[5],
                                CultureInfo.InvariantCulture);
                            // The first cm sets the matrix. Later ones are multiplied in front of
                            // the existing matrix, which is how PDF concatenates a new cm onto the
                            // current transform.
                            if (CurrentMatrix.GetMatrix() == null)
                            {
                                CurrentMatrix.SetMatrix(new AffineTransform(tmpDouble1,
                                    tmpDouble2, tmpDouble3,
                                    tmpDouble4, tmpDouble5,
                                    tmpDouble6));
                            }
                            else
                            {
                                CurrentMatrix.SetMatrix(new AffineTransform(tmpDouble1,
                                    tmpDouble2, tmpDouble3,
                                    tmpDouble4, tmpDouble5,
                                    tmpDouble6) * CurrentMatrix.GetMatrix());
                            }

                            // Only e and f become the path offset, so a cm that scales or rotates
                            // moves paths but does not scale or rotate them. The full matrix is
                            // applied only to text.
                            startPointOX = (float)tmpDouble5;
                            startPointOY = (float)tmpDouble6;
                            break;
                        case OperatorType.BeginMarkedContentWithProperties:
                            // BDC operands hold every token of its line in reverse order, so the
                            // last operand is the first token of the line.
                            if (tmpOperator.GetOperands().Count > 1)
                            {
                                string layerInPdf = tmpOperator.GetOperands()[tmpOperator.GetOperands().Count - 1];
                                // When the line's first token is BDC itself, the key is the second
                                // token with its first character removed; otherwise the first
                                // token is used unchanged.
                                if (layerInPdf == "BDC")
                                {
                                    layerInPdf = tmpOperator.GetOperands()[tmpOperator.GetOperands().Count - 2];
                                    layerInPdf = layerInPdf.Remove(0, 1);
                                }

                                // The key is looked up in /Properties. Only an entry that is an
                                // indirect reference to a dictionary with a string /Name sets the
                                // layer name; anything else keeps the previous name.
                                object tmpObject = _resources.ObjectList["/Properties"];
                                if (tmpObject != null)
                                {
                                    PdfObject tmpObj = ((PdfObjectPair)tmpObject).Target();
                                    if (tmpObj.TypeOfPdfObject == PdfObjectType.Dictionary)
                                    {
                                        var tmpDict = (PdfDictionary)tmpObj;
                                        tmpObject = tmpDict.ObjectList[layerInPdf];
                                        if (tmpObject != null)
                                        {
                                            tmpObj = ((PdfObjectPair)tmpObject).Target();

                                            if (tmpObj.TypeOfPdfObject == PdfObjectType.IndirectReference)
                                            {
                                                var tmpRef = (PdfIndirectReference)tmpObj;


                                                var tmpDict2 = thisReader.GetDictionary(tmpRef);

                                                tmpObject = tmpDict2.ObjectList["/Name"];
                                                if (tmpObject != null)
                                                {
                                                    tmpObj = ((PdfObjectPair)tmpObject).Target();
                                                    if (tmpObj.TypeOfPdfObject == PdfObjectType.String)
                                                    {
                                                        layerName = tmpObj.ToString();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            break;
                        case OperatorType.EndMarkedContent:
                            // EMC closes a layer: the shapes since the last flush become one layer
                            // named after the last resolved BDC, and collection starts again with
                            // an empty list.
                            FlushLayer(layerName, shapesInContents, layers);
                            shapesInContents = new List<IxtadorShape>();
                            break;
                    }
                }
            } //end of while

        }
        catch (Exception)
        {
            throw;
        }

        // Shapes drawn outside any BDC/EMC pair, or after the last EMC, go into one more layer
        // with the fixed name from Resources.
        if (shapesInContents != null && shapesInContents.Count > 0)
        {
            FlushLayer(Resources.Kernel_InjectionProfileLayerText, shapesInContents, layers);
        }
    }


    /// <summary>
    /// Cut the shapes(bezier, polyline, text, etc.) out of PDF Page Contents
    /// </summary>
    /// <param name="objectStack">Objects</param>
    /// <returns>False when the contents have ended</returns>
    bool ReadOperators(Stack<string> objectStack)
    {
        char[] itemDelimiters = { ' ' };
        string line;
        // Reads one physical line. Operators never span two calls, except through the tokens
        // carried in objectStack.
        line = sr.ReadLine();

        if (line == null)
        {
            return false;
        }

        // Blank lines are skipped, and reaching the end of the stream while skipping them also
        // returns false.
        while (line.Trim() == string.Empty)
        {
            line = sr.ReadLine();
            if (line == null)
            {
                return false;
            }
        }

        // A line that ends in a backslash continues on the next line: the backslash is dropped and
        // the two lines are joined. If the stream ends first, the partial line is discarded and
        // false is returned.
        while (line[line.Length - 1] == '\\')
        {
            line = line.Remove(line.Length - 1, 1);
            var nextLine = sr.ReadLine();
            if (nextLine != null)
            {
                line += nextLine;
            }
            else
            {
                return false;
            }
        }

        // Pads parentheses with spaces so that strings split cleanly from their neighbours. A
        // space goes before each '(' not preceded by a space, '[' or backslash, and after each ')'
        // not followed by a space and not escaped, so 12 Tf(abc)Tj becomes 12 Tf (abc) Tj. The
        // search starts at position 1, so a '(' in the first column is never examined.
        int location = 0;
        while (true)
        {
            location = line.IndexOf('(', location + 1);

            if (location == 0 || location == -1) break;
            if (line[location - 1] != ' ' &&
                line[location - 1] != '[' &&
                line[location - 1] != '\\')
            {
                line = line.Insert(location, " ");
            }

            location = line.IndexOf(')', location);
            if (location == -1) break;
            if (location < line.Length - 1)
            {
                if (line[location + 1] != ' ')
                {
                    if (line[location - 1] != '\\')
                    {
                        line = line.Insert(location + 1, " ");
                    }
                }
            }
        }

        // Carried tokens come back in source order. The earliest token sits on top of objectStack,
        // and prepending from the bottom up puts it first. If 1 0 was left over and this line is 0
        // 1 0 0 cm, the line becomes 1 0 0 1 0 0 cm.
        var strarr2 = objectStack.ToArray();

        for (int i = strarr2.Length - 1; i >= 0; i--)
        {
            line = strarr2[i] + " " + line;
        }

        // The stack is emptied because every carried token is now part of the line.
        objectStack.Clear();

        // First split: the line is cut into chunks, where each top-level [...] array becomes one
        // chunk and text between arrays stays together. flag counts open brackets outside strings
        // and flag_brace counts open parentheses, so a bracket inside a string such as ([) does
        // not open an array.
        var charsInLine = line.ToCharArray();
        List<String> strOfpdf2 = new List<string>();
        var pushstr = string.Empty;
        int flag = 0;
        int flag_brace = 0;
        for (int i = 0; i < charsInLine.Length; i++)
        {
            char ch = charsInLine[i];
            if (ch == '(')
            {
                // A parenthesis counts unless a single backslash escapes it. One preceded by a
                // double backslash still counts, because that backslash is itself escaped.
                if (i == 0 || (i > 0 && charsInLine[i - 1] != '\\'))
                {
                    flag_brace++;
                }
                else if (i < 2 || (i > 1 && charsInLine[i - 2] == '\\'))
                {
                    flag_brace++;
                }
            }

            if (ch == ')')
            {
                if (i == 0 || (i > 0 && charsInLine[i - 1] != '\\'))
                {
                    flag_brace--;
                }
                else if (i < 2 || (i > 1 && charsInLine[i - 2] == '\\'))
                {
                    flag_brace--;
                }
            }

            if (flag != 0)
            {
                // Inside an array, a ']' outside strings lowers the depth. When the depth reaches
                // zero, the array, including its closing bracket, becomes a chunk.
                if (ch == ']')
                {
                    if (flag_brace == 0)
                    {
                        flag--;
                    }

                    if (flag == 0)
                    {
                        pushstr += ch;
                        strOfpdf2.Add(pushstr);
                        pushstr = string.Empty;
                    }
                    else
                    {
                        pushstr += ch;
                    }
                }
                else
                {
                    pushstr += ch;
                }
            }
            else
            {
                // Outside arrays, a '[' outside strings ends the text gathered so far as a chunk
                // and starts an array chunk. Inside a string it is plain text.
                if (ch == '[')
                {
                    if (flag_brace == 0)
                    {
                        flag++;
                    }

                    if (!string.IsNullOrEmpty(pushstr))
                    {
                        if (flag_brace == 0)
                        {
                            strOfpdf2.Add(pushstr);
                            pushstr = ch.ToString();
                        }
                        else
                        {
                            pushstr += ch.ToString();
                        }
                    }
                    else
                    {
                        pushstr = ch.ToString();
                    }
                }
                else
                {
                    pushstr += ch.ToString();
                }
            }
        }

        // Whatever follows the last array becomes the final chunk.
        if (pushstr != string.Empty)
        {
            strOfpdf2.Add(pushstr);
        }

        // Second pass: a chunk that begins (after spaces) with a string is split at the string's
        // closing parenthesis into the string and the rest. The string keeps its opening '(' but
        // not its closing ')'. Chunks that begin with anything else are left as they are.
        flag = 0;
        pushstr = string.Empty;
        for (int i = 0; i < strOfpdf2.Count; i++)
        {
            var str2 = strOfpdf2[i];
            var charArray = str2.ToCharArray();
            for (int i3 = 0; i3 < charArray.Length; i3++)
            {
                var tempch = charArray[i3];
                if (flag == 0)
                {
                    if (tempch == 0x20) continue;
                    if (tempch == 0x28)
                    {
                        pushstr += "(";
                        flag++;
                        continue;
                    }

                    break;
                }

                if (tempch == 0x29)
                {
                    if (i3 < 1 || (i3 > 0 && charArray[i3 - 1] != '\\'))
                    {
                        flag--;
                    }

                    if (flag == 0)
                    {
                        pushstr += "";
                        // The string replaces the chunk and the remainder is inserted right after
                        // it. i++ then steps past the remainder, so it is not scanned for a string
                        // again.
                        strOfpdf2.RemoveAt(i);
                        strOfpdf2.Insert(i, pushstr);
                        pushstr = str2.Substring(i3 + 1, str2.Length - i3 - 1);
                        strOfpdf2.Insert(i + 1, pushstr);
                        i++;
                        break;
                    }
                }
                else if (tempch == 0x28)
                {
                    if (i3 < 1 || (i3 > 0 && charArray[i3 - 1] != '\\'))
                    {
                        flag++;
                    }
                }

                pushstr += tempch.ToString();
            }
        }

        // Third pass: normalizes some operator spellings, then splits chunks into space-separated
        // tokens in place.
        for (int i = 0; i < strOfpdf2.Count; i++)
        {
            var str2 = strOfpdf2[i];
            // A TJ or Tj glued to the text after it gets a space; only the first 'T' in the chunk
            // is checked.
            int iIndex = str2.IndexOf('T');
            if (iIndex > -1 && (iIndex + 2) < str2.Length)
            {
                if (str2[iIndex + 1] == 'J' || str2[iIndex + 1] == 'j')
                {
                    if (str2[iIndex + 2] != ' ')
                    {
                        str2 = str2.Insert(iIndex + 2, " ");
                    }
                }
            }

            // A bracketed [BI] is rewritten to the bare token BI.
            if (str2.Contains("[BI]"))
            {
                str2 = str2.Replace("[BI]", "BI");
            }

            // D* gets a space inserted, so it splits into the tokens D and *.
            if (str2.Contains("D*"))
            {
                str2 = str2.Replace("D*", "D *");
            }

            var firstChar = str2.Substring(0, 1);
            string tmpStr = string.Empty;
            bool isString = false;
            // Chunks beginning with a parenthesis are the strings cut out by the second pass and
            // stay whole. Any other chunk is removed, and its non-empty space-separated tokens are
            // inserted in its place.
            if (firstChar != ")" && firstChar != "(")
            {
                strOfpdf2.RemoveAt(i);
                var tmpStrArray = str2.Split(itemDelimiters);
                int count = 0;
                for (int i2 = 0; i2 < tmpStrArray.Length; i2++)
                {
                    if (tmpStrArray[i2] != string.Empty)
                    {
                        // Pieces of a string that contained spaces are glued back with single
                        // spaces until a piece ends in an unescaped ')', so (a b) stays one token.
                        // Runs of spaces inside such a string collapse to one.
                        if (isString)
                        {
                            tmpStr += " " + tmpStrArray[i2];
                            if (tmpStrArray[i2][tmpStrArray[i2].Length - 1] == ')')
                            {
                                if ((tmpStrArray[i2].Length < 2) ||
                                    (tmpStrArray[i2].Length > 1 && tmpStrArray[i2][tmpStrArray[i2].Length - 2] != '\\'))
                                {
                                    isString = false;
                                    tmpStrArray[i2] = tmpStr;
                                    tmpStr = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            if (tmpStrArray[i2][0] == '(')
                            {
                                if (tmpStrArray[i2][tmpStrArray[i2].Length - 1] != ')')
                                {
                                    tmpStr += tmpStrArray[i2];
                                    isString = true;
                                }
                            }

                            // A piece like (a\) ends in an escaped parenthesis, so it also opens a
                            // string that the following pieces continue.
                            if (tmpStrArray[i2].Length > 1 && tmpStrArray[i2][0] == '(' && tmpStrArray[i2][tmpStrArray[i2].Length - 1] == ')' && tmpStrArray[i2][tmpStrArray[i2].Length - 2] == '\\')
                            {
                                tmpStr += tmpStrArray[i2];
                                isString = true;
                            }
                        }

                        // Tokens are inserted only when no string is open, which keeps them in
                        // their original order.
                        if (!isString)
                        {
                            strOfpdf2.Insert(i + count, tmpStrArray[i2]);
                            count++;
                        }
                    }
                }

                i += (count);
            }
        }

        // Last pass: tokens are read right to left. Each operator takes the tokens just before it
        // as operands, in source order, and the index skips over them. Pushing while walking
        // backwards leaves the line's first operator on top of Operators.
        PsOperator curOp = null;

        // Tokens are kept for the next line only while none of this line's operators has been
        // pushed yet, which means only the tokens after the last operator. Stray tokens between
        // operators are dropped.
        var objConStackCount = Operators.Count;
        for (int index = strOfpdf2.Count - 1; index >= 0; index--)
        {
            curOp = null;
            switch (strOfpdf2[index])
            {
                case "w":
                    curOp = new PsOperator(OperatorType.SetLineWidth);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "m":
                    curOp = new PsOperator(OperatorType.MoveTo);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 2;
                    break;
                case "l":
                    // l and c check that enough tokens come before them. Without enough, the
                    // operator is dropped and index -= index ends the scan, so every token to its
                    // left is discarded as well.
                    if (index >= 2)
                    {
                        curOp = new PsOperator(OperatorType.LineTo);
                        curOp.GetOperands().Add(strOfpdf2[index - 2]);
                        curOp.GetOperands().Add(strOfpdf2[index - 1]);
                        index -= 2;
                    }
                    else
                    {
                        index -= index;
                    }

                    break;

                case "h":
                    curOp = new PsOperator(OperatorType.ClosePath);
                    break;

                case "y":
                    curOp = new PsOperator(OperatorType.CurveToEnd);
                    curOp.GetOperands().Add(strOfpdf2[index - 4]);
                    curOp.GetOperands().Add(strOfpdf2[index - 3]);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 4;
                    break;

                case "v":
                    curOp = new PsOperator(OperatorType.CurveFromCurrent);
                    curOp.GetOperands().Add(strOfpdf2[index - 4]);
                    curOp.GetOperands().Add(strOfpdf2[index - 3]);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 4;
                    break;

                case "c":
                    if (index >= 6)
                    {
                        curOp = new PsOperator(OperatorType.CurveTo);
                        curOp.GetOperands().Add(strOfpdf2[index - 6]);
                        curOp.GetOperands().Add(strOfpdf2[index - 5]);
                        curOp.GetOperands().Add(strOfpdf2[index - 4]);
                        curOp.GetOperands().Add(strOfpdf2[index - 3]);
                        curOp.GetOperands().Add(strOfpdf2[index - 2]);
                        curOp.GetOperands().Add(strOfpdf2[index - 1]);
                        index -= 6;
                    }
                    else
                    {
                        index -= index;
                    }

                    break;

                case "re":
                    curOp = new PsOperator(OperatorType.AppendRectangle);
                    curOp.GetOperands().Add(strOfpdf2[index - 4]);
                    curOp.GetOperands().Add(strOfpdf2[index - 3]);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 4;
                    break;

                case "f":
                    curOp = new PsOperator(OperatorType.FillPath);
                    break;
                case "s":
                    curOp = new PsOperator(OperatorType.CloseAndStroke);
                    break;
                case "b":
                    curOp = new PsOperator(OperatorType.CloseFillAndStroke);
                    break;
                case "b*":
                    curOp = new PsOperator(OperatorType.bAstric);
                    break;
                case "F":
                    curOp = new PsOperator(OperatorType.FillPathLegacy);
                    break;
                case "S":
                    curOp = new PsOperator(OperatorType.StrokePath);
                    break;
                case "B":
                    curOp = new PsOperator(OperatorType.FillAndStroke);
                    break;
                case "B*":
                    curOp = new PsOperator(OperatorType.BAstric);
                    break;
                case "W":
                    curOp = new PsOperator(OperatorType.ClipNonZero);
                    break;
                case "W*":
                    curOp = new PsOperator(OperatorType.WAstric);
                    break;
                case "n":
                    curOp = new PsOperator(OperatorType.EndPath);
                    break;
                case "BT":
                case "[BT":
                    // BT stores every token after it on objectStack, earliest on top, and clears
                    // the operators already found to its right so they are parsed again inside the
                    // text object. Operators to its left are still collected, and BeginText pops
                    // after them.
                    for (int i = strOfpdf2.Count - 1; i > index; i--)
                    {
                        objectStack.Push(strOfpdf2[i]);
                    }

                    Operators.Clear();
                    curOp = new PsOperator(OperatorType.BeginText);
                    break;
                case "ET":
                    curOp = new PsOperator(OperatorType.EndText);
                    break;
                case "q":
                    curOp = new PsOperator(OperatorType.SaveGraphicsState);
                    break;
                case "Q":
                    curOp = new PsOperator(OperatorType.RestoreGraphicsState);
                    break;
                case "J":
                    curOp = new PsOperator(OperatorType.SetLineCap);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "j":
                    curOp = new PsOperator(OperatorType.SetLineJoin);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "M":
                    curOp = new PsOperator(OperatorType.SetMiterLimit);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "d":
                    curOp = new PsOperator(OperatorType.SetDashPattern);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 2;
                    break;
                case "ri":
                    curOp = new PsOperator(OperatorType.SetRenderingIntent);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "i":
                    curOp = new PsOperator(OperatorType.SetFlatness);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "gs":
                    curOp = new PsOperator(OperatorType.SetGraphicsStateParameters);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "cm":
                    curOp = new PsOperator(OperatorType.ConcatenateMatrix);
                    curOp.GetOperands().Add(strOfpdf2[index - 6]);
                    curOp.GetOperands().Add(strOfpdf2[index - 5]);
                    curOp.GetOperands().Add(strOfpdf2[index - 4]);
                    curOp.GetOperands().Add(strOfpdf2[index - 3]);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 6;
                    break;
                case "Tm":
                    curOp = new PsOperator(OperatorType.SetTextMatrix);
                    curOp.GetOperands().Add(strOfpdf2[index - 6]);
                    curOp.GetOperands().Add(strOfpdf2[index - 5]);
                    curOp.GetOperands().Add(strOfpdf2[index - 4]);
                    curOp.GetOperands().Add(strOfpdf2[index - 3]);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 6;
                    break;
                case "Tr":
                    curOp = new PsOperator(OperatorType.SetTextRenderingMode);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "Tc":
                    curOp = new PsOperator(OperatorType.SetCharacterSpacing);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "Tw":
                    curOp = new PsOperator(OperatorType.SetWordSpacing);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "Ts":
                    curOp = new PsOperator(OperatorType.SetTextRise);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "TL":
                // The token T" is mapped together with TL to the leading operator and takes one
                // operand.
                case "T\"":
                    curOp = new PsOperator(OperatorType.SetTextLeadingAlt);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "Tf":
                    curOp = new PsOperator(OperatorType.SetFontAndSize);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 2;
                    break;
                case "Tz":
                case "Tx":
                    curOp = new PsOperator(OperatorType.SetHorizontalScaling);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "TJ":
                    curOp = new PsOperator(OperatorType.ShowTextWithPositioning);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "Tj":
                    curOp = new PsOperator(OperatorType.ShowText);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index--;
                    break;
                case "Td":
                    curOp = new PsOperator(OperatorType.MoveTextPosition);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 2;
                    break;
                case "TD":
                    curOp = new PsOperator(OperatorType.MoveTextPositionAndSetLeading);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 2;
                    break;
                case "T*":
                    curOp = new PsOperator(OperatorType.TAstrinc);
                    break;
                case "\'":
                    curOp = new PsOperator(OperatorType.TSingleQuots);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    break;
                case "\"":
                    curOp = new PsOperator(OperatorType.TDoubleQuots);
                    curOp.GetOperands().Add(strOfpdf2[index - 3]);
                    curOp.GetOperands().Add(strOfpdf2[index - 2]);
                    curOp.GetOperands().Add(strOfpdf2[index - 1]);
                    index -= 3;
                    break;
                case "BDC":
                    curOp = new PsOperator(OperatorType.BeginMarkedContentWithProperties);
                    // BDC takes every token of the line as operands, last token first, and
                    // consumes none of them. ParseContent picks the properties key from the end of
                    // this list.
                    for (int i = strOfpdf2.Count - 1; i >= 0; i--)
                    {
                        curOp.GetOperands().Add(strOfpdf2[i]);
                    }

                    break;
                case "EMC":
                    curOp = new PsOperator(OperatorType.EndMarkedContent);
                    break;
                default:
                    if (objConStackCount == Operators.Count)
                    {
                        objectStack.Push(strOfpdf2[index]);
                    }

                    break;
            }

            if (curOp != null)
            {
                Operators.Push(curOp);
            }
        }

        return true;
    }


    /// <summary>
    /// Cuts Bezier Curves and pushes to stack
    /// </summary>
    /// <param name="tmpOperator">Operator (y, v or c)</param>
    /// <param name="startX">First point - x value</param>
    /// <param name="startY">First point - y value</param>
    /// <returns>IxtadorBezierPath</returns>
    IxtadorBezierPath CreateBezierPath(PsOperator tmpOperator, ref float startX, ref float startY)
    {
        var tmpBezier = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
        float x = 0, y = 0;
        // Every curve starts at the current point, which already includes the cm offset; each
        // operand point gets startPointOX/OY added.
        var tmpPoint = new IxtadorPoint(startX, startY);
        tmpBezier.ControlPoints.Add(tmpPoint);
        switch (tmpOperator.GetKind())
        {
            // c: its three operand points give both control points and the end point.
            case OperatorType.CurveTo:
                x = Convert.ToSingle(tmpOperator.GetOperands()[0], CultureInfo.InvariantCulture) + startPointOX;
                y = Convert.ToSingle(tmpOperator.GetOperands()[1], CultureInfo.InvariantCulture) + startPointOY;
                tmpPoint = new IxtadorPoint(x, y);
                tmpBezier.ControlPoints.Add(tmpPoint);

                x = Convert.ToSingle(tmpOperator.GetOperands()[2], CultureInfo.InvariantCulture) + startPointOX;
                y = Convert.ToSingle(tmpOperator.GetOperands()[3], CultureInfo.InvariantCulture) + startPointOY;
                tmpPoint = new IxtadorPoint(x, y);
                tmpBezier.ControlPoints.Add(tmpPoint);

                x = Convert.ToSingle(tmpOperator.GetOperands()[4], CultureInfo.InvariantCulture) + startPointOX;
                y = Convert.ToSingle(tmpOperator.GetOperands()[5], CultureInfo.InvariantCulture) + startPointOY;
                tmpPoint = new IxtadorPoint(x, y);
                tmpBezier.ControlPoints.Add(tmpPoint);
                break;
            case OperatorType.CurveFromCurrent:
                // v: the first control point repeats the current point, and the operands give the
                // second control point and the end point.
                tmpPoint = new IxtadorPoint(startX, startY);
                tmpBezier.ControlPoints.Add(tmpPoint);
                x = Convert.ToSingle(tmpOperator.GetOperands()[0], CultureInfo.InvariantCulture) + startPointOX;
                y = Convert.ToSingle(tmpOperator.GetOperands()[1], CultureInfo.InvariantCulture) + startPointOY;
                tmpPoint = new IxtadorPoint(x, y);
                tmpBezier.ControlPoints.Add(tmpPoint);
                x = Convert.ToSingle(tmpOperator.GetOperands()[2], CultureInfo.InvariantCulture) + startPointOX;
                y = Convert.ToSingle(tmpOperator.GetOperands()[3], CultureInfo.InvariantCulture) + startPointOY;
                tmpPoint = new IxtadorPoint(x, y);
                tmpBezier.ControlPoints.Add(tmpPoint);

                break;
            case OperatorType.CurveToEnd:
                // y: the operands give the first control point and the end point, and the end
                // point is repeated as the second control point.
                x = Convert.ToSingle(tmpOperator.GetOperands()[0], CultureInfo.InvariantCulture) + startPointOX;
                y =
                    Convert.ToSingle(tmpOperator.GetOperands()[1],
                        CultureInfo.InvariantCulture) + startPointOY;
                tmpPoint = new IxtadorPoint(x, y);

                tmpBezier.ControlPoints.Add(tmpPoint);
                x = Convert.ToSingle(tmpOperator.GetOperands()[2],
                    CultureInfo.InvariantCulture) + startPointOX;
                y = Convert.ToSingle(tmpOperator.GetOperands()[3],
                    CultureInfo.InvariantCulture) + startPointOY;
                tmpPoint = new IxtadorPoint(x, y);
                tmpBezier.ControlPoints.Add(tmpPoint);
                tmpPoint = new IxtadorPoint(x, y);
                tmpBezier.ControlPoints.Add(tmpPoint);

                break;
        }

        // The curve's end becomes the current point through the ref parameters. For c 1 2 3 4 5 6
        // with no cm offset, the current point becomes (5,6).
        startX = x;
        startY = y;
        return tmpBezier;
    }

    /// <summary>
    /// 지사각형을 그린다
    /// </summary>
    /// <param name="tmpOperator">시작점의 x1,y1,width,height 정보를  담고 있는 Operator</param>
    /// <returns></returns>
    IxtadorPolyline CreatePolyLine(PsOperator tmpOperator)
    {
        var tmpPolyline =
            (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

        // Only the corner is offset by the cm translation; width and height are used as given. For
        // 10 20 30 40 re the corners are (10,20), (40,20), (40,60) and (10,60).
        var x1 = Convert.ToSingle(tmpOperator.GetOperands()[0],
                     CultureInfo.InvariantCulture) + startPointOX;
        var y1 = Convert.ToSingle(tmpOperator.GetOperands()[1],
                     CultureInfo.InvariantCulture) + startPointOY;
        var width =
            Convert.ToSingle(tmpOperator.GetOperands()[2], CultureInfo.InvariantCulture);
        var height =
            Convert.ToSingle(tmpOperator.GetOperands()[3], CultureInfo.InvariantCulture);

        tmpPolyline.Vertices.Add(new IxtadorPoint(x1, y1));
        tmpPolyline.Vertices.Add(new IxtadorPoint(x1 + width, y1));
        tmpPolyline.Vertices.Add(new IxtadorPoint(x1 + width, y1 + height));
        tmpPolyline.Vertices.Add(new IxtadorPoint(x1, y1 + height));

        // There is no fifth vertex repeating the first corner; this flag carries the closure.
        tmpPolyline.Closed = true;
        tmpPolyline.Manipulator =
            ShapeFactory.GetManipulator(Ixtador.Framework.Shapes
                .Manipulator.IxtadorManipulatorType.Line);

        return tmpPolyline;
    }

    /// <summary>
    /// Sets Closed when the path's recorded start point differs from the end point of its last
    /// subpath. A path whose last subpath ends at its start keeps its current Closed value, and an
    /// empty path is left alone.
    /// </summary>
    static void MaybeClosePath(IxtadorPath objectToAddPath)
    {
        if (objectToAddPath.SubpathList.Count > 0)
        {
            var lastObjectSubpath =
                objectToAddPath.SubpathList[objectToAddPath.SubpathList.Count - 1];

            var startPoint = objectToAddPath.StartPointOfPath;
            var endPoint = lastObjectSubpath.SubpathEndPoint;
            if (!startPoint.EqualXYZ(endPoint))
            {
                objectToAddPath.Closed = true;
            }
        }
    }


    /// <summary>
    /// End Text Object Parsing
    /// </summary>
    /// <param name="tmpStack">Text Object</param>
    void ParseTextObjects(Stack<string> tmpStack)
    {
        double param1, param2, param3, param4, param5, param6;
        char[] separators = new char[1];
        var hasReachedETOperator = false;
        separators[0] = ' ';
        // Reads lines until an ET operator is popped. tmpStack supplies the tokens BT left behind,
        // which are prepended to the first line read.
        while (true)
        {
            // At the end of the stream, ReadOperators returns false without prepending the carried
            // tokens, and the method returns once no operators are left.
            if (!ReadOperators(tmpStack) && Operators.Count == 0) return;

            // Stopping at ET leaves any later operators of the line on the shared stack for
            // ParseContent.
            while (Operators.Count > 0 && !hasReachedETOperator)
            {
                PsOperator tmpOperator = Operators.Pop();

                switch (tmpOperator.GetKind())
                {
                    //입력된 Operator 종류에 따라 해당 작업을 수행
                    case OperatorType.SetTextMatrix:
                        param1 = Convert.ToDouble(tmpOperator.GetOperands()[0],
                            CultureInfo.InvariantCulture);
                        param2 = Convert.ToDouble(tmpOperator.GetOperands()[1],
                            CultureInfo.InvariantCulture);
                        param3 = Convert.ToDouble(tmpOperator.GetOperands()[2],
                            CultureInfo.InvariantCulture);
                        param4 = Convert.ToDouble(tmpOperator.GetOperands()[3],
                            CultureInfo.InvariantCulture);
                        param5 = Convert.ToDouble(tmpOperator.GetOperands()[4],
                            CultureInfo.InvariantCulture);
                        param6 = Convert.ToDouble(tmpOperator.GetOperands()[5],
                            CultureInfo.InvariantCulture);
                        // Tm sets the text matrix (MinPoint) and the line matrix (MaxPoint) to the
                        // same six values, as two separate objects.
                        PdfGraphicState.SetMinPoint(new AffineTransform(param1,
                            param2, param3, param4, param5, param6));
                        param1 = Convert.ToDouble(tmpOperator.GetOperands()[0],
                            CultureInfo.InvariantCulture.NumberFormat);
                        param2 = Convert.ToDouble(tmpOperator.GetOperands()[1],
                            CultureInfo.InvariantCulture.NumberFormat);
                        param3 = Convert.ToDouble(tmpOperator.GetOperands()[2],
                            CultureInfo.InvariantCulture.NumberFormat);
                        param4 = Convert.ToDouble(tmpOperator.GetOperands()[3],
                            CultureInfo.InvariantCulture.NumberFormat);
                        param5 = Convert.ToDouble(tmpOperator.GetOperands()[4],
                            CultureInfo.InvariantCulture.NumberFormat);
                        param6 = Convert.ToDouble(tmpOperator.GetOperands()[5],
                            CultureInfo.InvariantCulture.NumberFormat);

                        PdfGraphicState.SetMaxPoint(new AffineTransform(param1,
                            param2, param3, param4, param5, param6));
                        is_startTextObject = true;
                        break;
                    case OperatorType.MoveTextPosition:
                        param1 = Convert.ToDouble(tmpOperator.GetOperands()[0],
                            CultureInfo.InvariantCulture.NumberFormat);
                        param2 = Convert.ToDouble(tmpOperator.GetOperands()[1],
                            CultureInfo.InvariantCulture.NumberFormat);
                        // Td translates the line matrix by (tx, ty) and restarts the text matrix
                        // from a copy of it, so the glyph advances made since the line start are
                        // dropped.
                        PdfGraphicState.GetMaxPoint().Translate(param1, param2);
                        PdfGraphicState.SetMinPoint(PdfGraphicState.GetMaxPoint().Clone());
                        is_startTextObject = true;
                        break;
                    case OperatorType.MoveTextPositionAndSetLeading:
                        param1 = Convert.ToDouble(tmpOperator.GetOperands()[0],
                            CultureInfo.InvariantCulture.NumberFormat);
                        param2 = Convert.ToDouble(tmpOperator.GetOperands()[1],
                            CultureInfo.InvariantCulture.NumberFormat);
                        // TD also sets the leading to ty as given. FlushCharacter later moves down
                        // by its absolute value, so 14 and -14 both step 14 units down.
                        PdfGraphicState.SetRotation(param2);
                        PdfGraphicState.GetMaxPoint().Translate(param1, param2);

                        PdfGraphicState.SetMinPoint(PdfGraphicState.GetMaxPoint().Clone());
                        is_startTextObject = true;
                        break;
                    case OperatorType.TAstrinc:
                        FlushCharacter();
                        break;
                    case OperatorType.SetTextRenderingMode:
                        // The rendering mode is recorded but not read while drawing here; it only
                        // travels into queued snapshots.
                        PdfGraphicState.SetGridCount(Convert.ToInt32(tmpOperator.GetOperands()[0],
                            CultureInfo.InvariantCulture));
                        break;
                    case OperatorType.SetCharacterSpacing:
                        // Character spacing and word spacing are stored for the advance
                        // calculation in ParsingString.
                        PdfGraphicState.SetScaleFactor(
                            Convert.ToDouble(tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture.NumberFormat));

                        break;
                    case OperatorType.SetWordSpacing:
                        PdfGraphicState.SetOffsetX(
                            Convert.ToDouble(tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture.NumberFormat));

                        break;
                    case OperatorType.SetTextRise:
                        // The rise becomes the y translation of the glyph matrix in ParsingString.
                        PdfGraphicState.SetOpacity(
                            Convert.ToDouble(tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture.NumberFormat));

                        break;
                    case OperatorType.SetTextLeadingAlt:
                    case OperatorType.SetTextLeading:
                        PdfGraphicState.SetRotation(
                            Convert.ToDouble(tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture.NumberFormat));
                        break;

                    case OperatorType.SetFontAndSize:

                        var strFPropType = string.Empty;

                        // The tag is kept so that queued text can record it.
                        // GetCurrentFontProperty also switches _pdfFontConverter and
                        // _pdfFontFileType to this font.
                        PdfGraphicState.SetLabel(tmpOperator.GetOperands()[0]);
                        _currentFontProp = GetCurrentFontProperty(PdfGraphicState.GetLabel());
                        PdfGraphicState.SetPadding(
                            Convert.ToDouble(tmpOperator.GetOperands()[1],
                                CultureInfo.InvariantCulture.NumberFormat));

                        // The raw size is saved before Padding may be rescaled below.
                        fontOriginalSize = Convert.ToDouble(tmpOperator.GetOperands()[1],
                            CultureInfo.InvariantCulture.NumberFormat);

                        // _filterCount resets only when a positioning operator came before this
                        // Tf. Otherwise one missing standard face keeps every later Tf of the same
                        // run queued, even one whose face is found.
                        if (is_startTextObject)
                        {
                            _filterCount = 0;
                        }

                        if (_pdfFontFileType == PdfFontFileType.STANDARD)
                        {
                            if (!_currentFontProp.FontAvailable)
                            {
                                _filterCount++;
                            }

                            // A found standard face gets its outline extractor, and Padding is
                            // replaced by GetDescentScale's result for that face and size. A
                            // FONTRFILE2 font leaves Padding at the raw size.
                            if (_filterCount == 0)
                            {
                                _textOutlineExtractor =
                                    new TextOutlineExtractor(
                                        _currentFontProp.FaceName, _currentFontProp.Style);

                                strFPropType = _currentFontProp.FaceName;

                                double fontSize = TextOutlineExtractor.GetDescentScale(
                                    strFPropType,
                                    PdfGraphicState.GetPadding());

                                PdfGraphicState.SetPadding((float)fontSize);
                            }
                        }

                        is_startTextObject = false;
                        break;

                    case OperatorType.SetHorizontalScaling:
                        // Tz is a percentage: 100 gives a zoom of 1.0 and 50 gives 0.5.
                        PdfGraphicState.SetZoom(
                            Convert.ToDouble(tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture.NumberFormat) / 100);
                        break;
                    case OperatorType.ShowText:
                    case OperatorType.ShowTextWithPositioning:
                        // Tj and TJ pass their single string or array token on, and ParseCharacter
                        // decides whether it is drawn now or queued.
                        ParseCharacter(tmpOperator.GetOperands()[0]);
                        break;
                    case OperatorType.TSingleQuots:
                        // ' moves to the next line and then shows its string.
                        FlushCharacter();
                        ParseCharacter(tmpOperator.GetOperands()[0]);
                        break;
                    case OperatorType.TDoubleQuots:
                        // " sets word spacing and character spacing, moves to the next line, and
                        // then shows its string.
                        PdfGraphicState.SetOffsetX(
                            Convert.ToDouble(tmpOperator.GetOperands()[0],
                                CultureInfo.InvariantCulture.NumberFormat));
                        PdfGraphicState.SetScaleFactor(
                            Convert.ToDouble(tmpOperator.GetOperands()[1],
                                CultureInfo.InvariantCulture.NumberFormat));
                        FlushCharacter();
                        ParseCharacter(tmpOperator.GetOperands()[2]);
                        break;
                    case OperatorType.EndText:
                        // ET stops the inner loop, leaving any later operators on the line for
                        // ParseContent.
                        hasReachedETOperator = true;
                        break;
                }
            }

            if (hasReachedETOperator)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Routes shown text. An operand not starting with '(', '[' or '&lt;' gets a '(' prefix, so the
    /// encoding parser sees the same form as the string tokens, which keep their opening
    /// parenthesis. With no missing face in the current run the text is drawn and stored at once;
    /// otherwise it is queued.
    /// </summary>
    void ParseCharacter(string strInOperatorParam)
    {
        if (strInOperatorParam.Length > 0 && strInOperatorParam[0] != '(' &&
            strInOperatorParam[0] != '[' && strInOperatorParam[0] != '<')
        {
            strInOperatorParam = "(" + strInOperatorParam;
        }

        if (_filterCount == 0)
        {
            ParsingString(strInOperatorParam, true);
            return;
        }

        QueueText(strInOperatorParam);
    }

    /// <summary>
    /// Queues text whose face was not found. A snapshot of the whole text state, the line, text and
    /// graphics matrices and the active font goes to _textProperties. An empty IxtadorText
    /// placeholder goes into the shapes so that it keeps its drawing order. Every character of the
    /// operand, including its leading bracket or parenthesis, is stored with the current face name.
    /// </summary>
    void QueueText(string strInOperatorParam)
    {
        var tmpTextProp =
            new TextProperties();
        List<CharacterSetting> charSettingList = new List<CharacterSetting>();
        tmpTextProp.SetFontInfo(_pdfFontConverter);
        tmpTextProp.FontProp = _currentFontProp;
        tmpTextProp.PdfFontFileType = _pdfFontFileType;
        tmpTextProp.CharSpace = PdfGraphicState.GetScaleFactor();
        // FontSize is the raw Tf size here, because descent scaling was skipped for this run;
        // BuildTextGroup applies it when replaying.
        tmpTextProp.FontSize = PdfGraphicState.GetPadding();
        tmpTextProp.FontTagName = PdfGraphicState.GetLabel();
        tmpTextProp.HorizontalScale = PdfGraphicState.GetZoom();
        tmpTextProp.Leading = PdfGraphicState.GetRotation();
        tmpTextProp.Rendering = PdfGraphicState.GetGridCount();
        tmpTextProp.Rise = PdfGraphicState.GetOpacity();
        tmpTextProp.WordSpace = PdfGraphicState.GetOffsetX();
        tmpTextProp.FontOriginalSize = fontOriginalSize;
        tmpTextProp.IsStartTextObject = is_startTextObject;
        tmpTextProp.SetPdfLineMatrix(
            PdfGraphicState.GetMaxPoint().GetM11(),
            PdfGraphicState.GetMaxPoint().GetM12(),
            PdfGraphicState.GetMaxPoint().GetM21(),
            PdfGraphicState.GetMaxPoint().GetM22(),
            PdfGraphicState.GetMaxPoint().GetDx(),
            PdfGraphicState.GetMaxPoint().GetDy());
        tmpTextProp.SetPdfTextMatrix(
            PdfGraphicState.GetMinPoint().GetM11(),
            PdfGraphicState.GetMinPoint().GetM12(),
            PdfGraphicState.GetMinPoint().GetM21(),
            PdfGraphicState.GetMinPoint().GetM22(),
            PdfGraphicState.GetMinPoint().GetDx(),
            PdfGraphicState.GetMinPoint().GetDy());
        tmpTextProp.SetPdfGraphicMatrix(
            CurrentMatrix.GetMatrix().GetM11(),
            CurrentMatrix.GetMatrix().GetM12(),
            CurrentMatrix.GetMatrix().GetM21(),
            CurrentMatrix.GetMatrix().GetM22(),
            CurrentMatrix.GetMatrix().GetDx(),
            CurrentMatrix.GetMatrix().GetDy());

        for (int i = 0; i < strInOperatorParam.Length; i++)
        {
            char fixChar = Convert.ToChar(strInOperatorParam[i]);

            CharacterSetting charSetting = new CharacterSetting();
            charSetting.Character = fixChar;
            charSetting.FontFaceName = _currentFontProp.FaceName;
            charSettingList.Add(charSetting);
        }

        IxtadorText text = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
        UnprocessedText tmpBuffer = new UnprocessedText(text, charSettingList);

        // The placeholder and the two queue entries are added together, so entry n of
        // _textProperties belongs to the n-th text this parser queued.
        shapesInContents.Add(text);

        _unProcessedTexts.Add(tmpBuffer);
        _textProperties.Add(tmpTextProp);
    }

    /// <summary>
    /// Replays a queued text. It restores the snapshot at index ix into the text state and the font
    /// fields, then draws chList's characters through ParsingString without storing them, and
    /// returns the group. It overwrites the live parser state, so calling it while a page is still
    /// being parsed would leave the parser in the replayed state.
    /// </summary>
    public IxtadorGroup BuildTextGroup(int ix, IList<CharacterSetting> chList)
    {
        string strText = string.Empty;
        PdfGraphicState.SetScaleFactor(_textProperties[ix].CharSpace);
        PdfGraphicState.SetPadding(_textProperties[ix].FontSize);
        PdfGraphicState.SetLabel(_textProperties[ix].FontTagName);
        PdfGraphicState.SetZoom(_textProperties[ix].HorizontalScale);
        PdfGraphicState.SetRotation(_textProperties[ix].Leading);
        PdfGraphicState.SetGridCount(_textProperties[ix].Rendering);
        PdfGraphicState.SetOpacity(_textProperties[ix].Rise);
        PdfGraphicState.SetOffsetX(_textProperties[ix].WordSpace);
        fontOriginalSize = _textProperties[ix].FontOriginalSize;
        // The text matrix is restored only for text that began a positioning run; any other entry
        // advances from wherever the previous replay left the text matrix.
        if (_textProperties[ix].IsStartTextObject)
        {
            PdfGraphicState.SetMinPoint(_textProperties[ix].GetPdfTextMatrix());
        }

        PdfGraphicState.SetMaxPoint(_textProperties[ix].GetPdfLineMatrix());
        _currentFontProp = _textProperties[ix].FontProp;
        _pdfFontFileType = _textProperties[ix].PdfFontFileType;
        _pdfFontConverter = _textProperties[ix].GetFontInfo();
        // The snapshot's graphics matrix replaces the matrix on the shared CurrentMatrix object.
        CurrentMatrix.SetMatrix(_textProperties[ix].GetPdfGraphicMatrix());

        for (int i = 0; i < chList.Count; i++)
        {
            strText += chList[i].Character;
        }

        // The first character's face name decides the face for the whole text.
        if (chList.Count > 0)
        {
            _currentFontProp.FaceName = chList[0].FontFaceName;
        }

        // Standard fonts get the descent scaling that was skipped when the text was queued.
        if (_pdfFontFileType == PdfFontFileType.STANDARD)
        {
            _textOutlineExtractor = new TextOutlineExtractor(_currentFontProp.FaceName, _currentFontProp.Style);

            double fontSize = TextOutlineExtractor.GetDescentScale(_currentFontProp.FaceName,
                PdfGraphicState.GetPadding());

            PdfGraphicState.SetPadding((float)fontSize);
        }

        return ParsingString(strText, false);
    }


    /// <summary>
    /// Resolves a font resource tag. It loads or reuses the tag's PdfFontInfo, sets
    /// _pdfFontConverter and _pdfFontFileType, and returns the face properties. A font with a font
    /// file is set up in ShapeFacade and gets default properties; a named font is matched through
    /// SearchForPS.
    /// </summary>
    FontPropertyType GetCurrentFontProperty(string tagName)
    {
        PdfFontInfo tmpPdfFontConverter = default(PdfFontInfo);
        var isAlreadyHave = false;

        // The loop does not stop on a match, so when tags repeat, the last match wins.
        foreach (var item in _pdfFontConverters)
        {
            if (item.FontName() == tagName)
            {
                tmpPdfFontConverter = item;
                _pdfFontConverter = tmpPdfFontConverter;
                isAlreadyHave = true;
            }
        }

        // The first use of a tag loads the font from the page resources and caches it.
        if (!isAlreadyHave)
        {
            var pdfPropOFFont = new PdfFontLoader(_fontSource, _resources, tagName);
            _pdfFontConverter = pdfPropOFFont.GetFontInfo();
            _pdfFontConverters.Add(_pdfFontConverter);
        }

        var tmpFileName = _pdfFontConverter.BaseFont();

        var strFType = new FontPropertyType();

        // A font with a font file is drawn from that file; ShapeFacade is initialized with it
        // here, and ParsingString draws glyphs through the same ShapeFacade.
        if (_pdfFontConverter.FontFile() != null)
        {
            _pdfFontFileType = PdfFontFileType.FONTRFILE2;
            //font에 폰트 파일 정보 추가
            ShapeFacade.Initialize(_pdfFontConverter.FontFile());
        }
        else if (!string.IsNullOrEmpty(tmpFileName))
        {
            _pdfFontFileType = PdfFontFileType.STANDARD;
            char[] charArr = { '+' };
            // For a name containing a hyphen, everything up to the last '+' is dropped, so
            // XYZ+Times-Bold becomes Times-Bold. A name without a hyphen keeps any such prefix.
            if (tmpFileName.Contains("-"))
            {
                var strArr = tmpFileName.Split(charArr);
                tmpFileName = strArr[strArr.Length - 1];
            }

            // A few shortened base names are mapped to full standard names before the lookup.
            switch (tmpFileName)
            {
                case "Times":
                    tmpFileName = "Times-Roman";
                    break;
                case "Helvetica-Ob0000":
                    tmpFileName = "Helvetica-Oblique";
                    break;
                case "Helvetica-Bo0000":
                    tmpFileName = "Helvetica-Bold";
                    break;
                case "Helvetica-BoOb000":
                    tmpFileName = "Helvetica-BoldOblique";
                    break;
            }

            tmpFileName = tmpFileName.Replace(" ", string.Empty);
            // SearchForPS can fill strFType through ref; a non-empty FaceName afterwards means the
            // face was found.
            var fileNameAndProperty = FileConversionUtil.SearchForPS(tmpFileName, ref strFType);

            if (!string.IsNullOrEmpty(strFType.FaceName))
            {
                if (!_fss.Contains(strFType.FaceName))
                {
                    _fss.Add(strFType.FaceName);
                }

                strFType.FontAvailable = true;
            }
            else
            {
                // For a face that was not found, the name is cut after the first hyphen of
                // SearchForPS's result, so Foo-Bold gives Foo-. With no hyphen, IndexOf gives -1
                // and the name becomes empty. FontAvailable is set only in the found branch.
                strFType.FaceName =
                    fileNameAndProperty.Substring(0, fileNameAndProperty.IndexOf("-", StringComparison.Ordinal) + 1);


                if (!_fts.Contains(strFType.FaceName))
                {
                    _fts.Add(strFType.FaceName);
                }
            }


        }

        // If the font has neither a font file nor a base font name, the file type stays as it was
        // for the previous font.
        return strFType;
    }


    /// <summary>
    /// Draws one shown string as outline shapes in a group, advancing the text matrix glyph by
    /// glyph. The encoding parser splits the operand into string segments, the TJ numbers between
    /// them, and a flag for each segment that marks it as a glyph code. With addToShapes set, a
    /// non-empty group is stored in shapesInContents and a new empty group is returned instead.
    /// </summary>
    IxtadorGroup ParsingString(string strInOperatorParam, bool addToShapes)
    {
        float[] pSBB = new float[12];
        var charToParse = strInOperatorParam.ToCharArray();
        bool isType3 = false;
        // How the parser decodes depends on the font's glyph map, its flags, whether it is
        // embedded, and whether it is a standard font.
        PdfFontEncodingParser cfParsingString = new PdfFontEncodingParser(_pdfFontConverter.GlyphMap(),
            _pdfFontConverter.Flags(),
            _pdfFontConverter.IsEmbedded(), _pdfFontFileType == PdfFontFileType.STANDARD);
        cfParsingString.SetEncoding(_pdfFontConverter.Encoding());
        cfParsingString.Parse(strInOperatorParam);
        var strParsingTable = cfParsingString.GetStrings();
        var parsingOffsets = cfParsingString.GetNumbers();
        var isParseFilter = cfParsingString.GetFlags().ToArray();


        var textShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
        var imgaeShape =
            (IxtadorImage)ShapeFactory.CreateShape(IxtadorShapeType.Image);
        // Maps glyph space to text space: x is scaled by horizontal scaling times font size, y by
        // font size, and the result is shifted up by the rise. With size 12, Tz 100 and no rise
        // this is [12 0 0 12 0 0].
        AffineTransform graphicMatrix = new AffineTransform(
            PdfGraphicState.GetZoom() * PdfGraphicState.GetPadding(),
            0.0, 0.0, PdfGraphicState.GetPadding(), 0.0, PdfGraphicState.GetOpacity());
        // Placement is glyph matrix × text matrix × graphics matrix. It is rebuilt after every
        // advance because the text matrix moves.
        AffineTransform cumulMatrix = graphicMatrix * PdfGraphicState.GetMinPoint();
        cumulMatrix *= CurrentMatrix.GetMatrix();
        var startX = cumulMatrix.GetDx();

        var width = 0.0;
        var leng = 0.0;
        var leading = 0.0;
        var tmp5 = string.Empty;
        for (int i = 0; i < strParsingTable.Count; i++)
        {
            double scaleFactor = 0;
            tmp5 = strParsingTable[i];
            charToParse = tmp5.ToCharArray();
            // The number after a segment is its offset. The last segment has no number, and a
            // missing number counts as zero.
            if (i != strParsingTable.Count - 1)
            {
                if (i < parsingOffsets.Count)
                {
                    scaleFactor = parsingOffsets[i];
                }
            }

            for (int intParse = 0; intParse < charToParse.Length; intParse++)
            {
                var parseChar = charToParse[intParse];
                // Default glyph scale, used for standard-font outlines and widths; font-file
                // glyphs replace it with 1 / glyph count.
                var scale = 3.3333334e-05f;
                var imgShapes = (IList<IxtadorShape>)new List<IxtadorShape>();
                imgaeShape = (IxtadorImage)ShapeFactory.CreateShape(IxtadorShapeType.Image);
                // Type3 glyphs are bitmaps placed at the running x position and the current y. x
                // advances by the font program's XShift plus the replacement code.
                if (_pdfFontConverter.SubType() == PdfFontSubType.Type3)
                {
                    var replacementCode = 0;
                    PdfTypeThreeFonts.SetFontProgram(_pdfFontConverter);
                    var tmp25 = (Bitmap)PdfTypeThreeFonts.GetOutlines(parseChar, ref replacementCode);
                    var data = tmp25;
                    imgaeShape.ImageData = data;
                    imgaeShape.ImageWidth = data.Width;
                    imgaeShape.ImageHeight = data.Height;

                    imgaeShape.Location.X = startX;
                    imgaeShape.Location.Y = cumulMatrix.GetDy();
                    startX += PdfTypeThreeFonts.XShift + replacementCode;
                    isType3 = true;
                }
                else if (_pdfFontFileType == PdfFontFileType.STANDARD)
                {
                    // Outlines come from the standard face, and the width is the glyph box's xMax
                    // minus xMin from pSBB.
                    imgShapes = TextOutlineExtractor.ExtractOutlines(parseChar, pSBB);
                    width = pSBB[2] - pSBB[0];
                }
                else if (_pdfFontFileType == PdfFontFileType.FONTRFILE2)
                {
                    // A flagged segment is one glyph code written as a number and is drawn as a
                    // whole: by code for a non-embedded font, by glyph index for an embedded one.
                    // Setting intParse to the length ends the character loop after that glyph.
                    if (isParseFilter[i] && !_pdfFontConverter.IsEmbedded())
                    {
                        imgShapes = ShapeFacade.GetShapesWithWidth(Convert.ToInt32(strParsingTable[i],
                                CultureInfo.InvariantCulture),
                            ref width
                        );
                        intParse = charToParse.Length;
                    }
                    else if (isParseFilter[i] && _pdfFontConverter.IsEmbedded())
                    {

                        var charCode = Convert.ToInt32(strParsingTable[i],
                            CultureInfo.InvariantCulture.NumberFormat);

                        imgShapes = ShapeFacade.GetShapesByIndex(charCode,
                            ref width, ref pSBB);
                        intParse = charToParse.Length;
                    }
                    else
                    {
                        imgShapes = ShapeFacade.GetShapesByChar(parseChar, ref width, ref pSBB);
                    }

                    // Font-file outlines are scaled by one over the glyph count that ShapeFacade
                    // reports.
                    scale = 1.0f / ShapeFacade.GetGlyphCount(); //FontFile2
                    for (var i2 = 0; i2 < imgShapes.Count; i2++)
                    {
                        imgShapes[i2] =
                            imgShapes[i2]
                                .Transform(scale, 0f, 0f, scale, 0f, 0f);
                    }
                }

                // The width is brought into the same scale as the outlines before it is used for
                // the advance.
                width *= scale;
                for (var j = 0; j < imgShapes.Count; j++)
                {
                    // Each shape is moved from glyph space to page space with the cumulative
                    // matrix.
                    imgShapes[j] =
                        imgShapes[j]
                            .Transform(cumulMatrix.GetM11(), cumulMatrix.GetM21(), cumulMatrix.GetM12(), cumulMatrix.GetM22(),
                                cumulMatrix.GetDx(), cumulMatrix.GetDy());
                }

                foreach (IxtadorShape ixtadorShape in imgShapes)
                {
                    textShape.ShapeList.Add(ixtadorShape);
                }

                if (isType3)
                {
                    textShape.ShapeList.Add(imgaeShape);
                }

                double justifiedWidth = 0;
                // For a non-embedded font, a width from the font's table, in thousandths, replaces
                // the measured width when the code is in range and the entry is not 0; an entry of
                // 500 gives 0.5.
                if (!_pdfFontConverter.IsEmbedded())
                {
                    if (parseChar <= _pdfFontConverter.LastChar() && parseChar >= _pdfFontConverter.FirstChar())
                    {
                        justifiedWidth = _pdfFontConverter.FontMatrix()[parseChar] / 1000.0;
                        if (justifiedWidth != 0)
                        {
                            width = justifiedWidth;
                        }
                    }
                }

                // The advance after each glyph is (width × size + character spacing) × horizontal
                // scaling. Width 0.5, size 12, Tc 1 and Tz 100 give 7 units.
                leng = width * fontOriginalSize +
                       PdfGraphicState.GetScaleFactor();

                leng *= PdfGraphicState.GetZoom();
                PdfGraphicState.GetMinPoint().Translate(leng, 0);
                cumulMatrix = graphicMatrix * PdfGraphicState.GetMinPoint();
                cumulMatrix *= CurrentMatrix.GetMatrix();
            }

            // After a segment, the text matrix moves by (−number/1000 × size + spacing) ×
            // horizontal scaling. The spacing is the word spacing when the segment is a single
            // space and word spacing is set, and the character spacing otherwise. A number of 250
            // at size 10 with no spacing moves 2.5 units left.
            if (tmp5 == " " &&
                PdfGraphicState.GetOffsetX() != 0)
            {
                leng = (-scaleFactor / 1000.0 * fontOriginalSize +
                           PdfGraphicState.GetOffsetX())
                       * PdfGraphicState.GetZoom();
            }
            else
            {
                leng = (-scaleFactor / 1000.0 * fontOriginalSize +
                           PdfGraphicState.GetScaleFactor())
                       * PdfGraphicState.GetZoom();
            }

            // leading is never changed in this method, so segments only move along x.
            PdfGraphicState.GetMinPoint().Translate(leng, leading);

            cumulMatrix = graphicMatrix * PdfGraphicState.GetMinPoint();
            cumulMatrix *= CurrentMatrix.GetMatrix();
        }

        // When the group is stored, the caller receives a new empty group, so the stored group is
        // not shared with it.
        if (textShape.ShapeList.Count > 0)
        {
            if (addToShapes)
            {
                shapesInContents.Add(textShape);
                textShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            }
        }

        return textShape;
    }

    /// <summary>
    /// AddObjects To IxtadorPath
    /// </summary>
    /// <param name="objectWillAdd"></param>
    /// <param name="objectToAddPath"></param>
    static void AddObjects(ref IxtadorPolyline objectWillAdd, IxtadorPath objectToAddPath)
    {
        // Moves the pending polyline into the path as one subpath when it has vertices, and gives
        // the caller a new empty polyline through ref; an empty polyline is left in place. The
        // first subpath sets the path's start point.
        if (objectWillAdd.Vertices.Count > 0)
        {
            objectToAddPath.SubpathList.Add(new PolylineSubpath(objectWillAdd));
            if (objectToAddPath.SubpathList.Count == 1)
            {
                objectToAddPath.StartPointOfPath =
                    objectWillAdd.Vertices[0].Clone();
            }

            objectWillAdd = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
        }
    }

    /// <summary>
    /// If Processing Polyline is",skelton" version then,
    /// 1) ObjectWillAdd Array Initialize
    /// 2) add ObjectToAddPath to ShapesInContents
    /// 3) ObjectToAddPath re-init
    /// </summary>
    /// <param name="objectWillAdd"></param>
    /// <param name="setClosedFlag"></param>
    /// <param name="objectToAddPath"></param>
    void AddObjects(ref IxtadorPolyline objectWillAdd, bool setClosedFlag, ref IxtadorPath objectToAddPath)
    {
        // Emits the path. Pending segments join it first and the optional close check runs; then a
        // non-empty path is stored. An empty path is not emitted, so repeated paint operators add
        // nothing.
        AddObjects(ref objectWillAdd, objectToAddPath);

        if (setClosedFlag)
        {
            MaybeClosePath(objectToAddPath);
        }

        if (objectToAddPath != null && objectToAddPath.SubpathList.Count > 0)
        {
            // A clone goes into the shapes, and the caller's path is replaced with a new one
            // through ref.
            shapesInContents.Add(objectToAddPath.Clone());
            objectToAddPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
        }
    }


    void FlushLayer(
        string layerName,
        IList<IxtadorShape> shapes,
        IList<IxtadorLayer> layers)
    {
        var newLayer = new IxtadorLayer();
        newLayer.LayerName = layerName;
        var extent = new IxtadorRectangle();
        // The join tolerance is 1% of the diagonal of the shapes' bounds: bounds of 300 × 400 give
        // a diagonal of 500 and a gap of 5. If ShapeUtil.Boundary fails, the gap stays 0.01.
        var gapLenth = 0.01f;
        bool retVal = ShapeUtil.Boundary(shapes, extent);
        if (retVal)
        {
            gapLenth = (float)(Math.Sqrt((double)(extent.Width * extent.Width +
                                                  extent.Height * extent.Height)));
            gapLenth /= 100;
        }

        // GapCloser joins shape ends that lie within the gap, and both its joined results and the
        // shapes it did not join go into the layer.
        var result =
            GapCloser.JoinShapes(shapes, gapLenth, ClosingOption.SelfJoin);

        newLayer.AddShapes(result.ResultShapes);
        newLayer.AddShapes(result.NonJoinedShapes);

        // The layer is added even when there are no shapes, so an EMC with nothing drawn still
        // produces an empty layer.
        layers.Add(newLayer);
    }

    /// <summary>
    /// FlushCharacter
    /// </summary>
    void FlushCharacter()
    {
        // Moves to the next text line: the line matrix drops by the absolute leading, so a leading
        // of 12 or -12 both translate by (0, -12), and the text matrix restarts from a copy. It
        // also marks a new positioning run for the next Tf.
        if (PdfGraphicState.GetRotation() > 0)
        {
            PdfGraphicState.GetMaxPoint().Translate(0,
                -PdfGraphicState.GetRotation());
        }
        else
        {
            PdfGraphicState.GetMaxPoint().Translate(0,
                PdfGraphicState.GetRotation());
        }

        PdfGraphicState.SetMinPoint(PdfGraphicState.GetMaxPoint().Clone());
        is_startTextObject = true;
    }


}
