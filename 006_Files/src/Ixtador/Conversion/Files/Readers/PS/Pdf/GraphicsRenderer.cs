/*
 * Turns a PDF page content stream into drawing shapes grouped into named layers. RenderStream
 * reads the stream one line at a time, and ConvertLineToOperatorList cuts each line into tokens
 * and pushes operator objects onto operatorStack so that they pop in stream order. Path operators
 * build polylines and Bezier subpaths into the current path, graphics-state operators change the
 * current state, and BT hands control to ReadText until ET. Text is drawn at once as glyph
 * outlines by RenderText or, when a font is missing, stored as a placeholder plus a saved
 * TextProperties snapshot for ProcessUnprocessedData to render later in the same order. Callers
 * construct the object, set the data grabber before the first font lookup, call RenderStream, and
 * only then process the deferred text.
 */
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Text;
using Ixtador.Framework.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    /// <summary>
    /// All methods share the parsing state held in these fields: the text state, the graphic state,
    /// the current point and the shape list change as operators pop, so each step depends on the
    /// ones before it in the stream.
    /// </summary>
    internal sealed class GraphicsRenderer
    {
        /// <summary>
        /// RenderStream sets this reader, and ConvertLineToOperatorList reads from it; ReadText
        /// calls that same method, so the page loop and the text loop consume lines from one shared
        /// reader position.
        /// </summary>
        private StreamReader contentStream; //Content stream of the pdf page
        /// <summary>
        /// BT resets only the two matrices, so spacing, leading, font tag, size and horizontal
        /// scale carry over from one text object to the next until an operator changes them.
        /// </summary>
        private PdfTextState textState; //Text state object
        /// <summary>
        /// At every EMC the contents move into a layer and a fresh list replaces this one, so the
        /// list only ever holds shapes added since the last marked-content end.
        /// </summary>
        private IList<IxtadorShape> shapeList; //Shapes collected for the page
        /// <summary>
        /// The constructor pushes the initial state, so one more Q than q can be applied before the
        /// stack is empty.
        /// </summary>
        private Stack<GraphicState> graphicStateStack;//Stack of the graphic states
        private GraphicState currentGraphicState; //Current Graphic state of the story
        /// <summary>
        /// Operators go in from the end of a line backwards, so the first operator of the line sits
        /// on top and pops first.
        /// </summary>
        private Stack<PdfOperator> operatorStack; //Stack of current operators in the page
        /// <summary>
        /// BDC reads the Properties entry of this dictionary, and FontTreeStructure receives it to
        /// build fonts named by Tf.
        /// </summary>
        private PdfDictionary resources;//Resources of the pdf page
        /// <summary>
        /// Holds the standard font chosen by the last SetFont call; RenderText takes standard-font
        /// outlines from it.
        /// </summary>
        private TtfImporter ttfImporter; //Class to load and interpret TTF files
        private IPdfDataExposer pdfDataGrabber; //Interface to get the the PDF objects from the PdFDataGrabber object
        /// <summary>
        /// Points to the cached entry for the font tag of the last Tf, and RenderText reads its
        /// CMap, widths and subtype.
        /// </summary>
        private LoadedFont currentFontProperties; //The current font properties of the story
        /// <summary>
        /// Cache keyed by font tag name, so each font resource of the page is built by
        /// FontTreeStructure only once.
        /// </summary>
        private List<LoadedFont> loadedFontsList; //List of the loaded fonts in the story
        /// <summary>
        /// GetTtfFontPropertiesFromTagName sets this for the last selected font, and it decides
        /// whether outlines come from ttfImporter or from FontFileHandler and whether a missing
        /// font is counted.
        /// </summary>
        private PdfFontFileType pdfFontFileType; //PDF Font File type 
        /// <summary>
        /// Kept apart from textState.FontSize because, for available standard fonts, FontSize is
        /// replaced by a scale value, while the glyph advances and TJ adjustments in RenderText
        /// need the size written in the file.
        /// </summary>
        private double fontOriginalSize; //Original font size set in the Pdf file for a particular string render operator(Tj, TJ, ', ")
        /// <summary>
        /// BT, Tm, Td, TD and T* set this and Tf clears it. While it is set, the next Tf restarts
        /// the missing-font count, and deferred text saves it to decide whether its own text matrix
        /// is restored.
        /// </summary>
        private bool isNewTextLine; //Whether text operator is defined inside a text object or not. It means whether the text is located in a new position or not
        /// <summary>
        /// Counts missing standard fonts since the last text positioning. Any value above zero
        /// sends every following string to HandlePdfMissingFonts, even when a later Tf on the same
        /// line selects an available font.
        /// </summary>
        private int noOfMissingFonts; //Number of Missing Fonts in the page 
        /// <summary>
        /// Replaced at every Tf. Its FontAvailable value drives the missing-font count, and its
        /// FaceName goes into deferred characters.
        /// </summary>
        private FontPropertyType ttfFntProp; //Contain font name and style on the basis of the pdf data
        /// <summary>
        /// These two lists are the caller's own objects, stored by reference, so font names added
        /// while resolving fonts stay visible to the caller after rendering.
        /// </summary>
        private IList<string> unavailableFonts; //List of missing fonts available with the story
        private IList<string> availableFonts; //List of available fronts available with the story
        /// <summary>
        /// Shared with the caller. Each entry added here has a TextProperties entry at the same
        /// position of textPropertiesList, counted within this instance.
        /// </summary>
        private IList<UnprocessedText> unprocessedTextList; //List of unprocessed texts to be processed later
        /// <summary>
        /// Indexed by the index argument of ProcessUnprocessedData: the n-th HandlePdfMissingFonts
        /// call on this instance writes entry n.
        /// </summary>
        private List<TextProperties> textPropertiesList; //List of text properties for each text in the story
        /// <summary>
        /// Holds only the translation operands of the last cm and is added to every path point,
        /// curve point and rectangle corner; Q sets it back to zero.
        /// </summary>
        private float currentPointx; //The X-position of the current point
        private float currentPointy; //The y-position of the current point
        /// <summary>
        /// BDC uses it to resolve the indirect reference of an optional-content entry to its
        /// dictionary.
        /// </summary>
        private XRefTable xrefTable; //The reference table
        /// <summary>
        /// Passed to FileConversionUtil.GetDefaultHatchForTextShapes whenever directly rendered
        /// text is added to the shape list.
        /// </summary>
        private bool applyDefaultFillingToText; //is the default filling property of converter set

        /// <summary>
        /// Returns whichever list is being filled now; after an EMC it is a new list, and shapes
        /// already moved into layers are not in it.
        /// </summary>
        public IList<IxtadorShape> ShapeList
        {
            get
            {
                return shapeList;
            }
        }

        public GraphicsRenderer(XRefTable xrefTable, PdfDictionary resources, IList<UnprocessedText> unprocessedTextList, IList<string> availableFonts, IList<string> unavailableFonts, bool applyDefaultFillingToText)
        {
            // Only stores and creates state; nothing is read until RenderStream. The font lists
            // and the unprocessed text list are kept by reference so that they gather results for
            // the caller.
            this.xrefTable = xrefTable;
            this.resources = resources;
            this.applyDefaultFillingToText = applyDefaultFillingToText;

            //Initialize the shape list
            shapeList = new List<IxtadorShape>();

            //Create a new Pdf text state
            textState = new PdfTextState();

            //Create a new Graphic stream
            currentGraphicState = new GraphicState();
            // The initial state goes onto the stack here, so Q has something to pop even before
            // any q.
            graphicStateStack = new Stack<GraphicState>();
            graphicStateStack.Push(currentGraphicState);

            //Create a new stack of operators
            operatorStack = new Stack<PdfOperator>();

            //Create a new LoadedFont Object
            currentFontProperties = new LoadedFont();

            //Initialize the loaded font list
            loadedFontsList = new List<LoadedFont>();

            //Select the type of the font file of the pdf
            pdfFontFileType = PdfFontFileType.STANDARD;

            //Initialize the font original size
            fontOriginalSize = 1;

            //Indicates that the current text is not written in a new line
            isNewTextLine = false;

            //Initialize the avaialable and unavailable fonts
            this.availableFonts = availableFonts;
            this.unavailableFonts = unavailableFonts;

            //For the unprocessed text list
            this.unprocessedTextList = unprocessedTextList;

            //Text properties list
            textPropertiesList = new List<TextProperties>();

            //Create a new Font property type
            ttfFntProp = new FontPropertyType();

            //Craete a new TTF importer
            ttfImporter = new TtfImporter();
        }

        /// <summary>
        /// Gets the dataGrabber interface from the Caller
        /// </summary>
        /// <param name="dataGrabber">IF having member functions to get parsed PDF data structures</param>
        public void SetPdfDataGrabber(IPdfDataExposer dataGrabber)
        {
            // Must be set before the first Tf of the stream, because
            // GetTtfFontPropertiesFromTagName passes it to FontTreeStructure the first time a font
            // tag appears.
            this.pdfDataGrabber = dataGrabber;

        }

        /// <summary>
        /// Renders the stream of the pdf page
        /// </summary>
        /// <param name="layerList"></param>
        /// <param name="stream"></param>
        /// <param name="startPosition"></param>
        public void RenderStream(IList<IxtadorLayer> layerList, Stream stream, int startPosition)
        {

            // Each pass of the outer loop reads one line into operatorStack, and the inner loop
            // pops operators in stream order and applies them to the current path, the graphic
            // state or the layers. W and W* only set this flag, and the next n uses it to hide the
            // clipping path.
            bool flagForClippingPath = false; //Flag for clipping path, if 'W' or 'W*' operator detected set the flag
            // End point of the last m, l or curve, with the cm translation already added; the next
            // line or curve segment starts here.
            float currentShapeXX = 0, currentShapeYY = 0; //Coordinates for the current cordinates of the pdf shape
            //Create a new shape of type path
            IxtadorPath newShape = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            //Create a new polyline
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            //List of residual operands from the last line
            Stack<string> residualOparandsFromLastLine = new Stack<string>();
            // Name taken from the last BDC whose property resolves to a dictionary with a Name
            // string. EMC does not clear it, so a later EMC with no such BDC reuses the previous
            // name.
            string contextLayerName = string.Empty;

            // A null stream produces no layers at all, not even the default one.
            if (stream == null)
            {
                return;
            }

            //Seek the stream
            stream.Seek(startPosition, SeekOrigin.Begin);

            //Intialize the Stream reader class
            StreamReader reader = new StreamReader(stream, Encoding.Default);

            //Intialize the content stream
            this.contentStream = reader;

            //Read the whole stream
            try
            {
                // ConvertLineToOperatorList returns false only when the reader runs out of lines,
                // which ends the page. A line with no complete operator pushes nothing, and its
                // tokens carry over to the next line.
                while (ConvertLineToOperatorList(residualOparandsFromLastLine))
                {
                    // Operators were pushed from the end of the line backwards, so popping returns
                    // them in the order they appear in the stream.
                    while (operatorStack.Count > 0)
                    {
                        PdfOperator tempOperator = operatorStack.Pop();
                        switch (tempOperator.TypeOfOperator)
                        {
                            #region PATH CONSTRUCTION OPERATOR
                            //Begin a new subpath by moving the current point to coordinates
                            case OperatorType.m:
                                // m first ends any open path through CreateNewPath, so every move
                                // starts a new shape. The point is only stored and becomes a
                                // vertex when the first l follows. Example: with a cm translation
                                // of (5, 0), 10 20 m gives the point (15, 20).
                                currentShapeXX = Convert.ToSingle(tempOperator.OperandsList[0], CultureInfo.InvariantCulture) + currentPointx;
                                currentShapeYY = Convert.ToSingle(tempOperator.OperandsList[1], CultureInfo.InvariantCulture) + currentPointy;
                                CreateNewPath(ref polyline, false, ref newShape);
                                break;

                            //Append a straight line segment from the cordinate point to the current point   
                            case OperatorType.l:
                                // Operands are parsed with the invariant culture, so a decimal
                                // point reads the same under every system locale.
                                float x = Convert.ToSingle(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                                float y = Convert.ToSingle(tempOperator.OperandsList[1], CultureInfo.InvariantCulture);
                                // The first l of a subpath adds the stored move point first, so 10
                                // 10 m 50 10 l with no translation gives the vertices (10, 10) and
                                // (50, 10).
                                if (polyline.Vertices.Count == 0)
                                {
                                    polyline.Vertices.Add(new IxtadorPoint(currentShapeXX, currentShapeYY));
                                }
                                // Only the translation of the last cm is added; the scale and
                                // rotation entries of the matrix are not applied to path points.
                                x += currentPointx;
                                y += currentPointy;
                                polyline.Vertices.Add(new IxtadorPoint(x, y));
                                currentShapeXX = x;
                                currentShapeYY = y;
                                break;

                            //Close the current path such that a straight line is drawn from the current point to the starting point of the 
                            //subpath
                            case OperatorType.h:
                                // h flushes the pending vertices, marks the path closed when its
                                // start and end differ, and emits it; the next segment begins a
                                // new shape.
                                CreateNewPath(ref polyline, true, ref newShape);
                                break;

                            //Bezier curve
                            case OperatorType.y:
                            case OperatorType.v:
                            case OperatorType.c:
                                // CreateBezier moves the current point to the curve's end. Pending
                                // line vertices are flushed first so the subpaths keep their
                                // drawing order, and a curve that opens the path supplies the
                                // path's start point.
                                IxtadorBezierPath bezierPath = CreateBezier(tempOperator, ref currentShapeXX, ref currentShapeYY);
                                CreatePolylineSubpath(ref polyline, newShape);
                                newShape.SubpathList.Add(new BezierSubpath(bezierPath));
                                if (newShape.SubpathList.Count == 1)
                                {
                                    newShape.StartPointOfPath = bezierPath.ControlPoints[0].Clone();
                                }
                                break;

                            //Set of points forming a rectangular box    
                            case OperatorType.re:
                                // The rectangle becomes its own closed subpath, and any pending
                                // line vertices are flushed before it.
                                IxtadorPolyline rectangle = CreateRectangle(tempOperator);
                                CreatePolylineSubpath(ref polyline, newShape);
                                if (rectangle != null)
                                {
                                    // A zero line width hides and freezes only the rectangle
                                    // polyline, not the path that holds it.
                                    if (currentGraphicState.LineWidth == 0)
                                    {
                                        rectangle.ShapeFlag = IxtadorShapeFlags.HiddenShape | IxtadorShapeFlags.Frozen;
                                    }

                                    newShape.SubpathList.Add(new PolylineSubpath(rectangle));
                                    // Every re moves the path start to its own first corner, even
                                    // after earlier subpaths, so ClosePath compares against that
                                    // corner.
                                    newShape.StartPointOfPath = rectangle.Vertices[0].Clone();
                                    ClosePath(newShape);
                                }
                                break;
                            #endregion PATH CONSTRUCTION OPERATOR

                            #region PATH PAINTING OPERATOR               
                            // Every painting operator ends the current path and adds it to
                            // shapeList. Fill and stroke are not told apart; the only difference
                            // is whether the path is closed first.
                            case OperatorType.f://Fill shape
                                CreateNewPath(ref polyline, false, ref newShape);
                                break;
                            // s, b and b* close the path before emitting it, while f, S, B and B*
                            // emit it as it is.
                            case OperatorType.s: //Close and stroke the shape
                            case OperatorType.b://Close , Fill and stroke the shape
                            case OperatorType.bAstric://Close , Fill and stroke the shape
                                CreateNewPath(ref polyline, true, ref newShape);
                                break;
                            case OperatorType.S: //Stroke the shape
                            case OperatorType.B: //Close , fill and stroke the shape
                            case OperatorType.BAstric://Close , fill and stroke the shape
                                CreateNewPath(ref polyline, false, ref newShape);
                                break;
                            case OperatorType.n: //End the shape with no filling and no stroking
                                // After W or W* the path is a clipping path. Flagging it hidden
                                // makes CreateNewPath leave it out of shapeList.
                                if (newShape != null && flagForClippingPath)
                                {
                                    newShape.ShapeFlag = IxtadorShapeFlags.HiddenShape | IxtadorShapeFlags.Frozen;
                                }

                                CreateNewPath(ref polyline, false, ref newShape);
                                // The flag is cleared only here, so it stays set across other
                                // painting operators until the next n.
                                flagForClippingPath = false;
                                break;
                            #endregion PATH PAINTING OPERATOR

                            #region GRAPHIC STATE OPERATOR
                            // The object in use until now is saved, and work continues on a clone,
                            // so changes made after q never touch the saved state.
                            case OperatorType.q:
                                graphicStateStack.Push(currentGraphicState);
                                currentGraphicState = currentGraphicState.CloneGraphicState();
                                break;
                            case OperatorType.Q:
                                if (graphicStateStack.Count > 0)
                                {
                                    // The cm translation offset is not part of the graphic state,
                                    // so restoring a state sets it to zero. A Q with an empty
                                    // stack is ignored.
                                    currentGraphicState = graphicStateStack.Pop();
                                    currentPointx = 0;
                                    currentPointy = 0;
                                }
                                break;
                            case OperatorType.J:
                                // Line cap, line join and miter limit are parsed and stored in the
                                // state; the shapes built here do not read them.
                                currentGraphicState.LineCap = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                                break;
                            case OperatorType.j:
                                currentGraphicState.LineJoin = Convert.ToInt32(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                                break;
                            case OperatorType.M:
                                currentGraphicState.MiterLimit = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                                break;
                            case OperatorType.d:
                                // Dash array and phase are kept as raw tokens, for example [3 2]
                                // and 0, without parsing.
                                currentGraphicState.DashArray = tempOperator.OperandsList[0];
                                currentGraphicState.DashPhase = tempOperator.OperandsList[1];

                                break;
                            case OperatorType.ri: //Set the rendering intent for the operator declaration                              
                                currentGraphicState.Intent = tempOperator.OperandsList[0];
                                break;
                            case OperatorType.i:
                                currentGraphicState.Flatness = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                                break;
                            case OperatorType.gs:
                                // Only the resource name of the extended graphics state is stored;
                                // its dictionary is not read here.
                                currentGraphicState.DictName = tempOperator.OperandsList[0];
                                break;
                            case OperatorType.cm: //Change the current transformation matrix
                                // The six operands a b c d e f form the matrix. The first cm on a
                                // state sets it directly; later ones are combined below.
                                double aPart = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                                double bPart = Convert.ToDouble(tempOperator.OperandsList[1], CultureInfo.InvariantCulture);
                                double cPart = Convert.ToDouble(tempOperator.OperandsList[2], CultureInfo.InvariantCulture);
                                double dPart = Convert.ToDouble(tempOperator.OperandsList[3], CultureInfo.InvariantCulture);
                                double xShift = Convert.ToDouble(tempOperator.OperandsList[4], CultureInfo.InvariantCulture);
                                double yShift = Convert.ToDouble(tempOperator.OperandsList[5], CultureInfo.InvariantCulture);
                                if (currentGraphicState.GraphicMatrix == null)
                                {
                                    currentGraphicState.GraphicMatrix = new TransformationMatrix(aPart, bPart, cPart, dPart, xShift, yShift);
                                }
                                else
                                {
                                    // The new matrix is concatenated before the current one.
                                    TransformationMatrix current = currentGraphicState.GraphicMatrix;
                                    // The new matrix multiplied by the current one. Example: a
                                    // current translation of (10, 20) and 2 0 0 2 0 0 cm give A =
                                    // 2, D = 2 and shifts of 10 and 20, so the new scale acts
                                    // inside the old translation.
                                    currentGraphicState.GraphicMatrix = new TransformationMatrix(
                                        aPart * current.A + bPart * current.C, aPart * current.B + bPart * current.D,
                                        cPart * current.A + dPart * current.C, cPart * current.B + dPart * current.D,
                                        xShift * current.A + yShift * current.C + current.XShift, xShift * current.B + yShift * current.D + current.YShift);

                                }
                                // The current point takes only this operator's own e and f, not
                                // the combined shift, and replaces the previous value instead of
                                // adding to it. Example: 1 0 0 1 100 50 cm followed by 10 10 m
                                // puts the point at (110, 60).
                                currentPointx = (float)xShift;
                                currentPointy = (float)yShift;
                                break;

                            //Change the clipping path
                            case OperatorType.W:
                            case OperatorType.WAstric:
                                // The clip is not applied to any shape; the flag only makes the
                                // next n hide its path.
                                flagForClippingPath = true;
                                break;
                            #endregion GRAPHIC STATE OPERATOR

                            #region TEXT OPERATOR
                            case OperatorType.BT:
                                // BT gives both text matrices new matrices and hands the following
                                // lines to ReadText, which returns after ET. Operators that follow
                                // ET on the same line stay on the stack, and this loop pops them.
                                textState.LineMatrix = new TransformationMatrix();
                                textState.TextMatrix = new TransformationMatrix();
                                isNewTextLine = true;
                                ReadText(residualOparandsFromLastLine);
                                break;
                            #endregion TEXT OPERATOR

                            case OperatorType.w: //Set the line width                                
                                // Line width only matters for re, where zero hides the rectangle.
                                currentGraphicState.LineWidth = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                                Convert.ToSingle(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                                break;

                            // BDC does not start a new shape list, so shapes drawn since the
                            // previous EMC also end up in the layer named here.
                            case OperatorType.BDC: //Begin a marked content sequence
                                //Suppose the list is /MC0 <</OC /oc1 >>, then it will extract the property name
                                if (tempOperator.OperandsList.Count > 1)
                                {
                                    // Operands arrive in reverse line order, so the last entry is
                                    // the first token. Example: /OC /oc1 BDC gives [BDC, /oc1,
                                    // /OC]; the last entry is /OC, so the entry before it is taken
                                    // and its slash removed, which gives oc1.
                                    string propertyTag = tempOperator.OperandsList[tempOperator.OperandsList.Count - 1];
                                    // When the first token is not /OC, that token itself is the
                                    // key, with its slash kept.
                                    if (propertyTag == "/OC")
                                    {
                                        propertyTag = tempOperator.OperandsList[tempOperator.OperandsList.Count - 2];
                                        propertyTag = propertyTag.Remove(0, 1);
                                    }

                                    // The tag is looked up in the page's Properties resource and
                                    // then, through the indirect reference, in a dictionary whose
                                    // Name string becomes the layer name. The null checks stop at
                                    // the first missing level and leave the previous name in
                                    // place.
                                    object node = resources.ObjectList["Properties"];
                                    if (node != null)
                                    {
                                        PdfObject resObject = ((PdfDictionaryNode)node).Object;
                                        if (resObject.TypeOfPdfObject == PdfObjectType.Dictionary)
                                        {
                                            node = ((PdfDictionary)resObject).ObjectList[propertyTag];
                                            if (node != null)
                                            {
                                                resObject = ((PdfDictionaryNode)node).Object;
                                                if (resObject.TypeOfPdfObject == PdfObjectType.IndirectReference)
                                                {
                                                    PdfIndirectReference layerRef = (PdfIndirectReference)resObject;
                                                    node = xrefTable.FindAndGetPdfDictionary(layerRef).ObjectList["Name"];
                                                    if (node != null)
                                                    {
                                                        resObject = ((PdfDictionaryNode)node).Object;
                                                        if (resObject.TypeOfPdfObject == PdfObjectType.String)
                                                        {
                                                            contextLayerName = resObject.ToString();
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }


                                }
                                break;
                            case OperatorType.EMC:
                                // Everything collected since the last EMC becomes one layer, and a
                                // new list starts so that the next marked section gets its own
                                // layer.
                                AddShapeListToNewNamedLayer(contextLayerName, shapeList, layerList);
                                shapeList = new List<IxtadorShape>();
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Shapes drawn after the last EMC, or on a page with no marked content, go into a
            // single default layer; nothing is added when the list is empty.
            if (shapeList != null && shapeList.Count > 0)
            {
                AddShapeListToNewNamedLayer("Pdf_Layer1", shapeList, layerList);
            }
        }

        /// <summary>
        /// Method for Adding imported shapes to the shapelist and mapping them to the newly created layer whose name is provided
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="shapeList"></param>
        /// <param name="layerList"></param>
        private void AddShapeListToNewNamedLayer(string layerName, IList<IxtadorShape> shapeList, IList<IxtadorLayer> layerList)
        {
            // Each call creates one layer. Names are not compared with existing layers, so two
            // sections that resolve to the same name give two layers.
            IxtadorLayer newLayer = new IxtadorLayer();
            newLayer.LayerName = layerName;
            newLayer.AddShapes(shapeList);
            layerList.Add(newLayer);
        }

        /// <summary>
        /// Text operator move to start of the next line
        /// </summary>
        private void TAstrinc()
        {
            // Both branches move down by the size of Leading: 14 and -14 both translate by (0,
            // -14), and 0 leaves the line where it is. The text matrix then restarts at the new
            // line origin, and the next Tf may reset the missing-font count.
            if (textState.Leading > 0)
            {
                textState.LineMatrix.TranslateTransform(0, -textState.Leading);
            }
            else
            {
                textState.LineMatrix.TranslateTransform(0, textState.Leading);
            }
            textState.TextMatrix = textState.LineMatrix.Clone();
            isNewTextLine = true;
        }

        /// <summary>
        /// Read and process the text depending upon the availability of the missing fonts
        /// </summary>
        /// <param name="textString"></param>
        private void ReadString(string textString)
        {
            // Operands that do not start with (, [ or < get a leading (, so a token Hello) becomes
            // (Hello). Arrays and hex strings keep their first character, and an empty operand
            // passes unchanged.
            if (textString.Length > 0)
            {
                if (textString[0] != '(' && textString[0] != '[' && textString[0] != '<')
                {
                    textString = "(" + textString;
                }
            }
            // With no missing font since the last positioning, the text is drawn now. Otherwise it
            // is stored for ProcessUnprocessedData, with a placeholder in shapeList that keeps its
            // place.
            if (noOfMissingFonts == 0)
            {
                RenderText(textString, true);                
            }
            else           
                HandlePdfMissingFonts(textString);
        }

        /// <summary>
        /// Converting Line to Operator List 
        /// </summary>
        /// <param name="residualOparandsFromLastLine">
        /// In some cases , some parameters to an operator are included at the end of a line and so are not read in this cycle.
        /// So they are stored in this stack to be read in the next cycle
        /// </param>
        /// <returns>Returns false when there is no more data to read. Else true.</returns>
        private bool ConvertLineToOperatorList(Stack<string> residualOparandsFromLastLine)
        {
            //lines does not end with an operator and so those need to be read in the next iteration
            char[] parsingDelimiterChar = new char[1];
            // Search position for the loop that adds spaces around brackets.
            int posBracket = 0;
            parsingDelimiterChar[0] = ' ';
            // Reads one logical line: blank lines are skipped and a trailing backslash joins the
            // next line. Returns false as soon as the reader ends, even partway through a joined
            // line, and the tokens held from the last line then stay unread.
            string line = contentStream.ReadLine();
            if (line == null)
            {
                return false;
            }

            while (line.Trim() == string.Empty)
            {
                line = contentStream.ReadLine();
                if (line == null)
                {
                    return false;
                }
            }
            //Continue on the next line if the last character is a '\' character
            while (line[line.Length - 1] == '\\')
            {
                // The backslash is removed and the next line appended directly, so ab\ followed by
                // cd gives abcd.
                line = line.Remove(line.Length - 1, 1);
                string tempLine = contentStream.ReadLine();
                if (tempLine == null)
                {
                    return false;
                }
                line += tempLine;
            }

            // Puts a space before each ( that follows any character other than a space, [ or a
            // backslash, and after each ) that is followed by a non-space and not preceded by a
            // backslash; 12 Tf(Hi)Tj becomes 12 Tf (Hi) Tj. The search starts one past the
            // previous position, and the loop stops when no further ( or no matching ) is found.
            while (true)
            {
                posBracket = line.IndexOf('(', posBracket + 1);
                if (posBracket == 0 || posBracket == -1)
                {
                    break;
                }
                if (line[posBracket - 1] != ' ' && line[posBracket - 1] != '[' && line[posBracket - 1] != '\\')
                {
                    line = line.Insert(posBracket, " ");
                }

                posBracket = line.IndexOf(')', posBracket);
                if (posBracket == -1)
                {
                    break;
                }

                if (posBracket < line.Length - 1 && line[posBracket + 1] != ' ' && line[posBracket - 1] != '\\')
                {
                    line = line.Insert(posBracket + 1, " ");
                }

            }

            string[] trimLineString = residualOparandsFromLastLine.ToArray();
            for (int i = trimLineString.Length - 1; i >= 0; i--)
            {
                line = trimLineString[i] + " " + line;
            }
            // Emptied now; the operator pass below refills it with the trailing tokens of this
            // line.
            residualOparandsFromLastLine.Clear();
            char[] lineChar = line.ToCharArray();

            //Split into proper operators
            List<string> spiltOperators = new List<string>();
            string tempString = string.Empty;
            // Parenthesis depth, so that [ and ] inside string literals neither open nor close
            // arrays.
            int baracketOpenCount = 0;
            int arrayCount = 0;
            // First pass: cuts the line into chunks, where each top-level array [ ... ] is one
            // chunk and the text between arrays makes the others. Example: 0 Tc [(A)-120(B)] TJ
            // gives '0 Tc ', '[(A)-120(B)]' and ' TJ'.
            for (int i = 0; i < lineChar.Length; i++)
            {
                char tempChar = lineChar[i];
                // A ( preceded by a backslash is normally not counted, but the second test still
                // counts it when the character two places back is also a backslash, or when it
                // sits at index 1.
                if (tempChar == '(' && (i == 0 || ((i > 0) && (lineChar[i - 1] != '\\'))))
                {
                    baracketOpenCount++;
                }
                else
                {
                    if (tempChar == '(' && (i < 2 || ((i > 1) && (lineChar[i - 2] == '\\'))))
                    {
                        baracketOpenCount++;
                    }
                }
                // Closing brackets follow the same escape rule and lower the depth.
                if (tempChar == ')' && (i == 0 || ((i > 0) && (lineChar[i - 1] != '\\'))))
                {
                    baracketOpenCount--;
                }
                else
                {
                    if (tempChar == ')' && (i < 2 || ((i > 1) && (lineChar[i - 2] == '\\'))))
                    {
                        baracketOpenCount--;
                    }
                }

                // Inside an array every character is copied. A ] only counts while no string is
                // open, and the chunk is emitted when the outermost array closes.
                if (arrayCount != 0)
                {
                    if (tempChar == ']')
                    {
                        if (baracketOpenCount == 0)
                        {
                            arrayCount--;
                        }
                        if (arrayCount == 0)
                        {
                            tempString += tempChar;
                            spiltOperators.Add(tempString);
                            tempString = string.Empty;
                        }
                        else
                        {
                            tempString += tempChar;
                        }
                    }
                    else
                    {
                        tempString += tempChar;
                    }
                    continue;

                }
                else
                {
                    // A [ outside any string starts an array, and the text collected so far is
                    // emitted first as its own chunk.
                    if (tempChar == '[')
                    {
                        if (baracketOpenCount == 0)
                        {
                            arrayCount++;
                        }

                        if (!string.IsNullOrEmpty(tempString))
                        {
                            if (baracketOpenCount == 0)
                            {
                                spiltOperators.Add(tempString);
                                tempString = tempChar.ToString();
                            }
                            else
                            {
                                tempString += tempChar;
                            }
                        }
                        else
                        {
                            tempString = tempChar.ToString();
                        }
                        continue;
                    }
                }



                tempString += tempChar;


            }
            // Whatever follows the last array, or the whole line when there is no array, becomes
            // the final chunk.
            if (tempString != string.Empty)
            {
                spiltOperators.Add(tempString);
            }


            // Second pass: a chunk whose first non-space character is ( has that leading string
            // literal cut out as its own element, and the rest of the chunk is inserted after it
            // and skipped here. Example: (Hello) Tj gives (Hello) and ' Tj'. Other chunks stop at
            // their first non-space character and stay unchanged. Here arrayCount counts
            // parentheses.
            arrayCount = 0;
            tempString = string.Empty;
            for (int i = 0; i < spiltOperators.Count; i++)
            {
                string part = spiltOperators[i];
                lineChar = part.ToCharArray();

                for (int j = 0; j < lineChar.Length; j++)
                {

                    char swo = lineChar[j];

                    if (arrayCount == 0)
                    {
                        if (swo == ' ')
                        {
                            continue;
                        }

                        else
                        {
                            if (swo == '(')
                            {
                                tempString += "(";
                                arrayCount++;
                                continue;
                            }
                            else
                            {
                                break;

                            }
                        }

                    }
                    else
                    {
                        if (swo == ')')
                        {
                            if (j < 1 || ((j > 0) && (lineChar[j - 1] != '\\')))
                            {
                                arrayCount--;
                            } // do not decrement counter if it is an sequence sequenced \)
                            if (arrayCount == 0)
                            {
                                tempString += ")";
                                spiltOperators.RemoveAt(i);
                                spiltOperators.Insert(i, tempString);
                                tempString = part.Substring(j + 1, part.Length - j - 1);
                                if (tempString != string.Empty)
                                {
                                    spiltOperators.Insert(i + 1, tempString);
                                    i++;
                                }
                                break;
                            }
                            else
                            {
                                tempString += swo.ToString();

                            }
                            continue;
                        }
                        else
                        {
                            if (swo == '(')
                            {
                                if (j < 1 || ((j > 0) && (lineChar[j - 1] != '\\')))
                                {
                                    arrayCount++;

                                } // do not incremnet counter if it is an sequence sequenced \(

                            }
                            tempString += swo.ToString();

                        }
                        continue;

                    }

                }

            }
            // Third pass: chunks that are not arrays or string literals are split at spaces into
            // single tokens, and each chunk is replaced in place by its tokens.
            for (int i = 0; i < spiltOperators.Count; i++)
            {
                tempString = spiltOperators[i];

                //For a specical case where the character placed at the end without any spaces
                int posOfAlphaT = tempString.IndexOf('T');
                // Adds a space after TJ or Tj when a character follows directly, so TJ0 Tc becomes
                // TJ 0 Tc. Only the first T of the chunk is checked.
                if (posOfAlphaT > -1)
                {
                    if (posOfAlphaT + 2 < tempString.Length)    //To check is the operators are contained only
                    {
                        if ((tempString[posOfAlphaT + 1] == 'J' || tempString[posOfAlphaT + 1] == 'j') && tempString[posOfAlphaT + 2] != ' ')
                        {
                            tempString = tempString.Insert((posOfAlphaT + 2), " ");
                        }
                    }
                }

                //For parsing the hex string
                if (tempString.Contains("<"))
                {
                    // A space goes before every < and after every >, so hex strings split from
                    // neighbouring tokens; <0041>Tj gives <0041> and Tj. Dictionary brackets <<
                    // and >> are split into single characters the same way.
                    tempString = tempString.Replace("<", " <");
                }
                if (tempString.Contains(">"))
                {
                    tempString = tempString.Replace(">", "> ");
                }
                //For a special scenario encounted in parsing the shape
                string tempString1 = tempString.Substring(0, 1);
                string tempString2 = string.Empty;
                bool isFoundInOperand = false;
                // Array and string chunks from the earlier passes stay whole. Other chunks are
                // split at spaces, and the empty pieces left by repeated spaces are dropped.
                if (tempString1 != "[" && tempString1 != "(")
                {
                    spiltOperators.RemoveAt(i);
                    string[] operands = tempString.Split(parsingDelimiterChar);
                    int count = 0;
                    for (int j = 0; j < operands.Length; j++)
                    {
                        if (operands[j] != string.Empty)
                        {
                            // Joins the pieces of a literal that held spaces. A piece that starts
                            // with ( but does not end with an unescaped ) starts collecting, and
                            // the following pieces are added with one space each until one ends
                            // with an unescaped ). Example: (Hello world) Tj gives (Hello world)
                            // and Tj, and a run of spaces inside the literal becomes a single
                            // space.
                            if (isFoundInOperand)
                            {
                                tempString2 += " " + operands[j];
                                if ((operands[j][operands[j].Length - 1] == ')') && (operands[j].Length < 2 || ((operands[j].Length > 1) && (operands[j][operands[j].Length - 2] != '\\'))))
                                {
                                    isFoundInOperand = false;
                                    operands[j] = tempString2;
                                    tempString2 = string.Empty;
                                }
                            }
                            else
                            {
                                if ((operands[j][0] == '(') && (operands[j][operands[j].Length - 1] != ')') )
                                {
                                    tempString2 += operands[j];
                                    isFoundInOperand = true;
                                }
                                // A piece such as (a\) ends in an escaped bracket, so it also
                                // starts collecting instead of being taken as complete.
                                if ((operands[j].Length > 1) && (operands[j][0] == '(') && (operands[j][operands[j].Length - 1] == ')') && (operands[j][operands[j].Length - 2] == '\\'))
                                {
                                    tempString2 += operands[j];
                                    isFoundInOperand = true;
                                }
                            }

                            // While no literal is open, pieces are inserted in order at the
                            // chunk's old position, and i then jumps past them.
                            if (isFoundInOperand == false)
                            {
                                spiltOperators.Insert(i + count, operands[j]);
                                count++;
                            }

                        }

                    }

                    i = i + count;
                }




            }

            // Fourth pass: tokens are read from the end back to the start. Each operator token
            // takes a fixed number of tokens before it as operands, in line order, and skips them;
            // 1 0 0 1 50 60 cm gives cm with its six values. Pushing while going backwards leaves
            // the first operator of the line on top. lastSize tells the default branch whether an
            // operator has been pushed yet.
            int lastSize = operatorStack.Count;
            for (int i = spiltOperators.Count - 1; i >= 0; i--)
            {
                PdfOperator pdfOperator = null;
                string oper = spiltOperators[i];
                switch (oper)
                {

                    case "Td":
                        pdfOperator = new PdfOperator(OperatorType.Td);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 2;
                        break;
                    case "TD":
                        pdfOperator = new PdfOperator(OperatorType.TD);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 2;
                        break;
                    case "BT":
                    case "BT/IceniObject":
                        // Tokens after BT on this line go onto the residual stack, the last one
                        // first, so their order is kept and they are read again with the next line
                        // inside ReadText. Operators before BT are pushed after it and so pop
                        // before it.
                        for (int j = spiltOperators.Count - 1; j > i; j--)
                        {
                            residualOparandsFromLastLine.Push(spiltOperators[j]);
                        }
                        // Drops the operators already built from the tokens after BT; they are
                        // rebuilt from the residual tokens, so none is applied twice.
                        operatorStack.Clear();

                        pdfOperator = new PdfOperator(OperatorType.BT);
                        break;
                    case "\"":
                        pdfOperator = new PdfOperator(OperatorType.TDoubleQuots);
                        // The " operator takes word spacing, character spacing and the string, in
                        // that order.
                        pdfOperator.OperandsList.Add(spiltOperators[i - 3]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 3;
                        break;
                    case "'":
                        pdfOperator = new PdfOperator(OperatorType.TSingleQuots);
                        // The ' operator takes the token before it but does not skip it. When the
                        // scan reaches that token it matches no operator and, since an operator
                        // has already been pushed, it is dropped.
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        break;
                    case "TJ":
                        pdfOperator = new PdfOperator(OperatorType.TJ);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "TL":
                    // Both spellings map to OperatorType.Tl, and ReadText sets the leading from
                    // it.
                    case "Tl":
                        pdfOperator = new PdfOperator(OperatorType.Tl);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "Tf":
                        pdfOperator = new PdfOperator(OperatorType.Tf);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 2;
                        break;
                    case "Tj":
                        pdfOperator = new PdfOperator(OperatorType.Tj);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "Ts":
                        pdfOperator = new PdfOperator(OperatorType.Ts);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "Tr":
                        pdfOperator = new PdfOperator(OperatorType.Tr);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "Th":
                    // Th and Tz both set the horizontal scale.
                    case "Tz":
                        pdfOperator = new PdfOperator(OperatorType.Tz);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "Tw":
                        pdfOperator = new PdfOperator(OperatorType.Tw);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "Tc":
                        pdfOperator = new PdfOperator(OperatorType.Tc);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "T*":
                        pdfOperator = new PdfOperator(OperatorType.TAstrinc);
                        break;
                    case "Tm":
                        pdfOperator = new PdfOperator(OperatorType.Tm);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 6]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 5]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 4]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 3]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 6;
                        break;
                    case "ET":
                        pdfOperator = new PdfOperator(OperatorType.ET);
                        break;
                    case "m":
                        pdfOperator = new PdfOperator(OperatorType.m);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 2;
                        break;
                    case "l":
                        // When fewer than two tokens come before l, i becomes zero and the loop
                        // ends after this step, so the operator and every token before it on the
                        // line are dropped.
                        if (i >= 2)
                        {
                            pdfOperator = new PdfOperator(OperatorType.l);
                            pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                            pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                            i -= 2;
                            break;
                        }
                        i -= i;
                        break;
                    case "h":
                        pdfOperator = new PdfOperator(OperatorType.h);
                        break;
                    case "c":
                        // Same guard as for l, here for the six operands of c.
                        if (i >= 6)
                        {
                            pdfOperator = new PdfOperator(OperatorType.c);
                            pdfOperator.OperandsList.Add(spiltOperators[i - 6]);
                            pdfOperator.OperandsList.Add(spiltOperators[i - 5]);
                            pdfOperator.OperandsList.Add(spiltOperators[i - 4]);
                            pdfOperator.OperandsList.Add(spiltOperators[i - 3]);
                            pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                            pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                            i -= 6;
                            break;
                        }
                        i -= i;
                        break;
                    case "y":
                        pdfOperator = new PdfOperator(OperatorType.y);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 4]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 3]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 4;
                        break;
                    case "v":
                        pdfOperator = new PdfOperator(OperatorType.v);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 4]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 3]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 4;
                        break;
                    case "re":
                        pdfOperator = new PdfOperator(OperatorType.re);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 4]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 3]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 4;
                        break;
                    case "q":
                        pdfOperator = new PdfOperator(OperatorType.q);
                        break;
                    case "Q":
                        pdfOperator = new PdfOperator(OperatorType.Q);
                        break;
                    case "f":
                        pdfOperator = new PdfOperator(OperatorType.f);
                        break;
                    case "F":
                        pdfOperator = new PdfOperator(OperatorType.F);
                        break;
                    case "s":
                        pdfOperator = new PdfOperator(OperatorType.s);
                        break;
                    case "S":
                        pdfOperator = new PdfOperator(OperatorType.S);
                        break;
                    case "b":
                        pdfOperator = new PdfOperator(OperatorType.b);
                        break;
                    case "B":
                        pdfOperator = new PdfOperator(OperatorType.B);
                        break;
                    case "B*":
                        pdfOperator = new PdfOperator(OperatorType.BAstric);
                        break;
                    case "b*":
                        pdfOperator = new PdfOperator(OperatorType.bAstric);
                        break;
                    case "n":
                        pdfOperator = new PdfOperator(OperatorType.n);
                        break;
                    case "W":
                        pdfOperator = new PdfOperator(OperatorType.W);
                        break;
                    case "W*":
                        pdfOperator = new PdfOperator(OperatorType.WAstric);
                        break;
                    case "w":
                        pdfOperator = new PdfOperator(OperatorType.w);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "J":
                        pdfOperator = new PdfOperator(OperatorType.J);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "j":
                        pdfOperator = new PdfOperator(OperatorType.j);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "M":
                        pdfOperator = new PdfOperator(OperatorType.M);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "d":
                        pdfOperator = new PdfOperator(OperatorType.d);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 2;
                        break;
                    case "ri":
                        pdfOperator = new PdfOperator(OperatorType.ri);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "i":
                        pdfOperator = new PdfOperator(OperatorType.i);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "gs":
                        pdfOperator = new PdfOperator(OperatorType.gs);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i--;
                        break;
                    case "cm":
                        pdfOperator = new PdfOperator(OperatorType.cm);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 6]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 5]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 4]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 3]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 2]);
                        pdfOperator.OperandsList.Add(spiltOperators[i - 1]);
                        i -= 6;
                        break;
                    case "BDC":
                        pdfOperator = new PdfOperator(OperatorType.BDC);
                        // BDC receives every token of the line in reverse order, itself included,
                        // because its operands may be a name plus a dictionary of any length. It
                        // skips none of them, and the non-operator tokens before it are dropped in
                        // the default branch.
                        for (int k = spiltOperators.Count - 1; k >= 0; k--)
                        {
                            pdfOperator.OperandsList.Add(spiltOperators[k]);
                        }
                        break;
                    case "EMC":
                        pdfOperator = new PdfOperator(OperatorType.EMC);
                        break;
                    default:
                        // Tokens after the last operator on the line are reached first, while
                        // nothing has been pushed yet, and they are kept for the next line. Once
                        // an operator has been pushed, unmatched tokens are discarded.
                        if (lastSize == operatorStack.Count)
                        {
                            residualOparandsFromLastLine.Push(spiltOperators[i]);
                        }
                        break;

                }
                if (pdfOperator != null)
                {
                    operatorStack.Push(pdfOperator);
                }
            }

            // Returns true even when the line produced no operator, so the caller goes on reading.
            return true;
        }

        /// <summary>
        /// Creation of the Bezier Curve
        /// </summary>
        /// <param name="pdfOperator"></param>
        /// <param name="currentX"></param>
        /// <param name="currentY"></param>
        /// <returns></returns>
        private IxtadorBezierPath CreateBezier(PdfOperator pdfOperator, ref float currentX, ref float currentY)
        {
            // Builds a four-point cubic curve: the current point, two control points and the end
            // point, each offset by the cm translation. Example: from (0, 0), 10 0 20 10 30 10 c
            // gives (0, 0), (10, 0), (20, 10) and (30, 10).
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
            float nextX = 0;
            float nextY = 0;
            IxtadorPoint vertex = new IxtadorPoint(currentX, currentY);
            bezierPath.ControlPoints.Add(vertex);

            switch (pdfOperator.TypeOfOperator)
            {
                // For y the second control point equals the end point, so the end point is added
                // twice.
                case OperatorType.y:
                    nextX = Convert.ToSingle(pdfOperator.OperandsList[0], CultureInfo.InvariantCulture) + currentPointx;
                    nextY = Convert.ToSingle(pdfOperator.OperandsList[1], CultureInfo.InvariantCulture) + currentPointy;
                    vertex = new IxtadorPoint(nextX, nextY);
                    bezierPath.ControlPoints.Add(vertex);
                    nextX = Convert.ToSingle(pdfOperator.OperandsList[2], CultureInfo.InvariantCulture) + currentPointx;
                    nextY = Convert.ToSingle(pdfOperator.OperandsList[3], CultureInfo.InvariantCulture) + currentPointy;
                    vertex = new IxtadorPoint(nextX, nextY);
                    bezierPath.ControlPoints.Add(vertex);
                    vertex = new IxtadorPoint(nextX, nextY);
                    bezierPath.ControlPoints.Add(vertex);
                    break;

                // For v the first control point equals the current point, so that point is added
                // twice.
                case OperatorType.v:
                    vertex = new IxtadorPoint(currentX, currentY);
                    bezierPath.ControlPoints.Add(vertex);
                    nextX = Convert.ToSingle(pdfOperator.OperandsList[0], CultureInfo.InvariantCulture) + currentPointx;
                    nextY = Convert.ToSingle(pdfOperator.OperandsList[1], CultureInfo.InvariantCulture) + currentPointy;
                    vertex = new IxtadorPoint(nextX, nextY);
                    bezierPath.ControlPoints.Add(vertex);
                    nextX = Convert.ToSingle(pdfOperator.OperandsList[2], CultureInfo.InvariantCulture) + currentPointx;
                    nextY = Convert.ToSingle(pdfOperator.OperandsList[3], CultureInfo.InvariantCulture) + currentPointy;
                    vertex = new IxtadorPoint(nextX, nextY);
                    bezierPath.ControlPoints.Add(vertex);
                    break;

                case OperatorType.c:
                    nextX = Convert.ToSingle(pdfOperator.OperandsList[0], CultureInfo.InvariantCulture) + currentPointx;
                    nextY = Convert.ToSingle(pdfOperator.OperandsList[1], CultureInfo.InvariantCulture) + currentPointy;
                    vertex = new IxtadorPoint(nextX, nextY);
                    bezierPath.ControlPoints.Add(vertex);
                    nextX = Convert.ToSingle(pdfOperator.OperandsList[2], CultureInfo.InvariantCulture) + currentPointx;
                    nextY = Convert.ToSingle(pdfOperator.OperandsList[3], CultureInfo.InvariantCulture) + currentPointy;
                    vertex = new IxtadorPoint(nextX, nextY);
                    bezierPath.ControlPoints.Add(vertex);
                    nextX = Convert.ToSingle(pdfOperator.OperandsList[4], CultureInfo.InvariantCulture) + currentPointx;
                    nextY = Convert.ToSingle(pdfOperator.OperandsList[5], CultureInfo.InvariantCulture) + currentPointy;
                    vertex = new IxtadorPoint(nextX, nextY);
                    bezierPath.ControlPoints.Add(vertex);
                    break;
            }

            // The caller's current point becomes the end of the curve, so a following l continues
            // from there.
            currentX = nextX;
            currentY = nextY;
            return bezierPath;
        }

        /// <summary>
        /// Create a rectangle 
        /// </summary>
        /// <param name="pdfOperator"></param>
        /// <returns></returns>
        private IxtadorPolyline CreateRectangle(PdfOperator pdfOperator)
        {
            // The corners run from (x, y) along the width and then the height, and only x and y
            // get the cm translation. Example: 10 20 100 50 re with no translation gives (10, 20),
            // (110, 20), (110, 70) and (10, 70).
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            float x = Convert.ToSingle(pdfOperator.OperandsList[0], CultureInfo.InvariantCulture) + currentPointx;
            float y = Convert.ToSingle(pdfOperator.OperandsList[1], CultureInfo.InvariantCulture) + currentPointy;
            float width = Convert.ToSingle(pdfOperator.OperandsList[2], CultureInfo.InvariantCulture);
            float height = Convert.ToSingle(pdfOperator.OperandsList[3], CultureInfo.InvariantCulture);
            polyline.Vertices.Add(new IxtadorPoint(x, y));
            polyline.Vertices.Add(new IxtadorPoint(x + width, y));
            polyline.Vertices.Add(new IxtadorPoint(x + width, y + height));
            polyline.Vertices.Add(new IxtadorPoint(x, y + height));
            polyline.Closed = true;
            polyline.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.SquareManipulator);

            return polyline;
        }

        /// <summary>
        /// Close the given path  
        /// </summary>
        /// <param name="path"></param>
        private static void ClosePath(IxtadorPath path)
        {
            // An empty path is left alone. Closed is set only when the path start differs from the
            // end of the last subpath; when the two points coincide the flag is not changed.
            if (path.SubpathList.Count > 0)
            {
                Subpath baseSubpath = path.SubpathList[path.SubpathList.Count - 1];

                IxtadorPoint startPoint = path.StartPointOfPath;
                IxtadorPoint endPoint = baseSubpath.SubpathEndPoint;
                if (!startPoint.EqualXYZ(endPoint))
                {
                    path.Closed = true;
                }
            }
        }

        /// <summary>
        /// Read the text operators available between BT and ET.
        /// </summary>
        /// <param name="residualOparandsFromLastLine">
        /// In some cases , some parameters to an operator are included at the end of a line and so are not read in this cycle.
        /// So they are stored in this stack to be read in the next cycle
        /// </param>
        private void ReadText(Stack<string> residualOparandsFromLastLine)
        {
            // Runs one text object, from BT to ET, on the same reader as RenderStream. The loop
            // goes on while lines remain or operators are still stacked, so operators left from
            // the final line are still handled after the stream ends. Operators the switch does
            // not list, such as path operators, are popped and ignored.
            bool isEndOfText = false;
            while (ConvertLineToOperatorList(residualOparandsFromLastLine) || operatorStack.Count != 0)
            {

                // The inner loop stops at ET without popping further, so operators after ET on the
                // same line remain for RenderStream.
                while (operatorStack.Count > 0 && !isEndOfText)
                {
                    PdfOperator tempOperator = operatorStack.Pop();
                    switch (tempOperator.TypeOfOperator)
                    {
                        case OperatorType.ET:                         
                            isEndOfText = true;
                            break;
                        case OperatorType.Tr:
                            textState.Rendering = Convert.ToInt32(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                            break;
                        case OperatorType.Tc:                         
                            // Tc, Tw, Ts and TL are read with the invariant number format and stay
                            // in effect after ET until changed, because BT resets only the
                            // matrices.
                            textState.CharSpace = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat);
                            break;
                        case OperatorType.Tw:
                            textState.WordSpace = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat);
                            break;
                        case OperatorType.Ts:
                            textState.Rise = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat);
                            break;
                        case OperatorType.Tl:
                        case OperatorType.TL:
                            textState.Leading = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat);
                            break;
                        case OperatorType.Tf:
                            // The font is resolved before the size is read, so pdfFontFileType
                            // below already belongs to the new font.
                            textState.FontTagName = tempOperator.OperandsList[0];
                            ttfFntProp = GetTtfFontPropertiesFromTagName(textState.FontTagName);
                            textState.FontSize = Convert.ToDouble(tempOperator.OperandsList[1], CultureInfo.InvariantCulture.NumberFormat); //Concurrent size
                            // The size as written is kept here before FontSize may be replaced by
                            // the scale value below.
                            fontOriginalSize = Convert.ToDouble(tempOperator.OperandsList[1], CultureInfo.InvariantCulture.NumberFormat);                      
                            // The count restarts only when the text was repositioned since the
                            // last Tf; a font change in the middle of a line keeps earlier missing
                            // fonts counted.
                            if (isNewTextLine)
                            {
                                noOfMissingFonts = 0;
                            }

                            // Only standard fonts can count as missing; FontFile2 fonts never
                            // raise the count.
                            if (pdfFontFileType == PdfFontFileType.STANDARD)
                            {
                                if (!ttfFntProp.FontAvailable)
                                {
                                    noOfMissingFonts++;
                                }
                                
                                // The scale value replaces the size only when no font is missing.
                                // Deferred text keeps the unscaled size, and
                                // ProcessUnprocessedData scales it later.
                                if (noOfMissingFonts == 0)
                                {                                   
                                    ttfImporter.SetFont(ttfFntProp.FaceName, ttfFntProp.Style);
                                    float scaleValue = (float)TtfImporter.GetScaleValue(ttfFntProp.FaceName, textState.FontSize);
                                    textState.FontSize = scaleValue;
                                }

                            }
                            isNewTextLine = false;
                            break;
                        case OperatorType.Tz:
                            // Tz is a percentage: 100 gives 1.0 and 50 gives 0.5.
                            textState.HorizonatalScale = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat) / 100;
                            break;
                        case OperatorType.Tj:
                        case OperatorType.TJ:
                            ReadString(tempOperator.OperandsList[0]);
                            break;
                        case OperatorType.TSingleQuots:
                            // The ' operator moves to the next line before showing its string.
                            TAstrinc();                            
                            ReadString(tempOperator.OperandsList[0]);
                            break;
                        case OperatorType.TDoubleQuots:
                            // The " operator sets word and character spacing, moves to the next
                            // line, then shows the string.
                            textState.WordSpace = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat);
                            textState.CharSpace = Convert.ToDouble(tempOperator.OperandsList[1], CultureInfo.InvariantCulture.NumberFormat);
                            TAstrinc();
                            ReadString(tempOperator.OperandsList[2]);
                            break;
                        case OperatorType.Tm:
                            // Tm sets the text and line matrices to the same six values and counts
                            // as a new line for the missing-font count.
                            double a = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture);
                            double b = Convert.ToDouble(tempOperator.OperandsList[1], CultureInfo.InvariantCulture);
                            double c = Convert.ToDouble(tempOperator.OperandsList[2], CultureInfo.InvariantCulture);
                            double d = Convert.ToDouble(tempOperator.OperandsList[3], CultureInfo.InvariantCulture);
                            double xShift = Convert.ToDouble(tempOperator.OperandsList[4], CultureInfo.InvariantCulture);
                            double yShift = Convert.ToDouble(tempOperator.OperandsList[5], CultureInfo.InvariantCulture);
                            textState.TextMatrix = new TransformationMatrix(a, b, c, d, xShift, yShift);
                            a = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat);
                            b = Convert.ToDouble(tempOperator.OperandsList[1], CultureInfo.InvariantCulture.NumberFormat);
                            c = Convert.ToDouble(tempOperator.OperandsList[2], CultureInfo.InvariantCulture.NumberFormat);
                            d = Convert.ToDouble(tempOperator.OperandsList[3], CultureInfo.InvariantCulture.NumberFormat);
                            xShift = Convert.ToDouble(tempOperator.OperandsList[4], CultureInfo.InvariantCulture.NumberFormat);
                            yShift = Convert.ToDouble(tempOperator.OperandsList[5], CultureInfo.InvariantCulture.NumberFormat);
                            textState.LineMatrix = new TransformationMatrix(a, b, c, d, xShift, yShift);
                            isNewTextLine = true;
                            break;
                        case OperatorType.Td:
                            double x = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat);
                            double y = Convert.ToDouble(tempOperator.OperandsList[1], CultureInfo.InvariantCulture.NumberFormat);
                            // Td moves the line start and restarts the text matrix there.
                            textState.LineMatrix.TranslateTransform(x, y);
                            textState.TextMatrix = textState.LineMatrix.Clone();
                            isNewTextLine = true;
                            break;
                        case OperatorType.TD:
                            double x1 = Convert.ToDouble(tempOperator.OperandsList[0], CultureInfo.InvariantCulture.NumberFormat);
                            double y1 = Convert.ToDouble(tempOperator.OperandsList[1], CultureInfo.InvariantCulture.NumberFormat);
                            // TD stores ty itself as the leading, so 0 -14 TD gives a leading of
                            // -14, and a later T* moves down by 14.
                            textState.Leading = y1;
                            textState.LineMatrix.TranslateTransform(x1, y1);
                            textState.TextMatrix = textState.LineMatrix.Clone();
                            isNewTextLine = true;
                            break;
                        case OperatorType.TAstrinc: //move to start of the next line
                            TAstrinc();
                            break;

                    }
                }
                // After ET control returns to RenderStream; otherwise the next line is read.
                if (isEndOfText)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Handling the case where the font is not available in the store
        /// </summary>
        /// <param name="textString"></param>
        private void HandlePdfMissingFonts(string textString)
        {
            // Saves the text state and all three matrices so the text can be rendered later, and
            // puts a placeholder text shape into shapeList now so it keeps its place in drawing
            // and layer order. ProcessUnprocessedData later takes the face name from the first
            // entry of the character list it receives.
            TextProperties textproperties = new TextProperties();
            List<CharacterSetting> characterSettingList = new List<CharacterSetting>();
            textproperties.LoadFont = currentFontProperties;
            textproperties.FontProp = ttfFntProp;
            textproperties.PdfFontFileType = pdfFontFileType;
            textproperties.CharSpace = textState.CharSpace;
            textproperties.FontSize = textState.FontSize;
            textproperties.FontTagName = textState.FontTagName;
            textproperties.HorizontalScale = textState.HorizonatalScale;
            textproperties.Leading = textState.Leading;
            textproperties.Rendering = textState.Rendering;
            textproperties.Rise = textState.Rise;
            textproperties.WordSpace = textState.WordSpace;
            textproperties.FontOriginalSize = fontOriginalSize;
            textproperties.IsStartTextObject = isNewTextLine;
            textproperties.SetPdfLineMatrix(textState.LineMatrix.A, textState.LineMatrix.B, textState.LineMatrix.C, textState.LineMatrix.D, textState.LineMatrix.XShift, textState.LineMatrix.YShift);
            textproperties.SetPdfTextMatrix(textState.TextMatrix.A, textState.TextMatrix.B, textState.TextMatrix.C, textState.TextMatrix.D, textState.TextMatrix.XShift, textState.TextMatrix.YShift);
            textproperties.SetPdfGraphicMatrix(currentGraphicState.GraphicMatrix.A, currentGraphicState.GraphicMatrix.B, currentGraphicState.GraphicMatrix.C, currentGraphicState.GraphicMatrix.D, currentGraphicState.GraphicMatrix.XShift, currentGraphicState.GraphicMatrix.YShift);

            // Each character of the operand, brackets included, becomes one CharacterSetting, so
            // ProcessUnprocessedData can rebuild the same operand string for RenderText.
            for (int i = 0; i < textString.Length; i++)
            {
                Char character = Convert.ToChar(textString[i]);
                characterSettingList.Add(new CharacterSetting() { Character = character, FontFaceName = ttfFntProp.FaceName });
            }
            IxtadorText textshape = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            UnprocessedText unprocessedtxt = new UnprocessedText(textshape, characterSettingList);
            // The placeholder goes into shapeList, unprocessedTextList and textPropertiesList
            // together, which keeps the three lists in step.
            shapeList.Add(textshape);
            unprocessedTextList.Add(unprocessedtxt);
            textPropertiesList.Add(textproperties);
        }

        /// <summary>
        /// Renders one deferred text item: restores the text state, the matrices and the font saved
        /// at entry index, rebuilds the operand from the characters, and returns the outline group
        /// without adding it to shapeList. Items should be processed in their original order,
        /// because the text matrix carries over from the previous item unless the saved one started
        /// a new line.
        /// </summary>
        public IxtadorGroup ProcessUnprocessedData(int index, IList<CharacterSetting> characterSettingList)
        {
            string textString = string.Empty;
            textState.CharSpace = textPropertiesList[index].CharSpace;
            textState.FontSize = textPropertiesList[index].FontSize;
            textState.FontTagName = textPropertiesList[index].FontTagName;
            textState.HorizonatalScale = textPropertiesList[index].HorizontalScale;
            textState.Leading = textPropertiesList[index].Leading;
            textState.Rendering = textPropertiesList[index].Rendering;
            textState.Rise = textPropertiesList[index].Rise;
            textState.WordSpace = textPropertiesList[index].WordSpace;
            fontOriginalSize = textPropertiesList[index].FontOriginalSize;
            // Only text that began right after positioning restores its own text matrix; otherwise
            // drawing continues from where the previous RenderText call left the matrix.
            if (textPropertiesList[index].IsStartTextObject)
            {
                textState.TextMatrix = textPropertiesList[index].TextMatrix;
            }
            textState.LineMatrix = textPropertiesList[index].LineMatrix;
            ttfFntProp = textPropertiesList[index].FontProp;
            pdfFontFileType = textPropertiesList[index].PdfFontFileType;
            currentFontProperties = textPropertiesList[index].LoadFont;
            currentGraphicState.GraphicMatrix = textPropertiesList[index].GraphicMatrix;
            for (int i = 0; i < characterSettingList.Count; i++)
            {
                textString += characterSettingList[i].Character.ToString();
            }
            if (characterSettingList.Count > 0)
            {
                // The face name of the first character selects the font for the whole string.
                ttfFntProp.FaceName = characterSettingList[0].FontFaceName;
            }
            // Standard fonts get the scale value that was skipped while the font was missing.
            if (pdfFontFileType == PdfFontFileType.STANDARD)
            {
                ttfImporter.SetFont(ttfFntProp.FaceName, ttfFntProp.Style);
                float scaleValue = (float)TtfImporter.GetScaleValue(ttfFntProp.FaceName, textState.FontSize);
                textState.FontSize = scaleValue;
            }
            // Passing false keeps the group out of shapeList and returns it to the caller.
            return RenderText(textString, false);
        }
        /// <summary>
        /// Get TTF Font Properties from the tag name of the font
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        private FontPropertyType GetTtfFontPropertiesFromTagName(string tagName)
        {

            // The tag is looked up in the page's font cache first, and all entries are scanned. A
            // tag seen for the first time is built by FontTreeStructure from the page resources
            // and added to the cache.
            bool isFontExisting = false;
            foreach (LoadedFont tempFonts in loadedFontsList)
            {
                if (tempFonts.TagName == tagName)
                {
                    currentFontProperties = tempFonts;
                    isFontExisting = true;
                }
            }

            if (!isFontExisting)
            {
                FontTreeStructure fontTreeStructure = new FontTreeStructure(pdfDataGrabber, resources, tagName);
                currentFontProperties = fontTreeStructure.CurrentFontProperties;
                loadedFontsList.Add(currentFontProperties);
            }


            string baseFontName = currentFontProperties.BaseFontName;

            FontPropertyType ttfFontProp = new FontPropertyType();
            // An embedded FontFile2 takes precedence over the base font name. FontFileHandler is
            // called through its type, so its single state serves this font until another font
            // initializes it; the returned properties have no face name in this case.
            if (currentFontProperties.CurrentFontFile2 != null)
            {
                pdfFontFileType = PdfFontFileType.FONTRFILE2;
                FontFileHandler.Initilize(currentFontProperties.CurrentFontFile2);

            }
            else
            {
                // With neither a FontFile2 nor a base font name, pdfFontFileType keeps the value
                // of the previous font, and the returned properties stay empty.
                if (!string.IsNullOrEmpty(baseFontName))
                {
                    pdfFontFileType = PdfFontFileType.STANDARD;
                    char[] updoodle = new char[] { '+' };
                    // A subset prefix before + is dropped, so XYZABC+Times-Roman becomes
                    // Times-Roman, which the switch below then renames.
                    if (baseFontName.Contains("+"))
                    {
                        string[] temp11 = baseFontName.Split(updoodle);
                        baseFontName = temp11[temp11.Length - 1];
                    }

                    // The four Times names are renamed before the search; all other names pass
                    // unchanged.
                    switch (baseFontName)
                    {
                        case "Times-Roman":
                            baseFontName = "TimesNewRoman";
                            break;
                        case "Times-Italic":
                            baseFontName = "TimesNewRoman-Italic";
                            break;
                        case "Times-Bold":
                            baseFontName = "TimesNewRoman-Bold";
                            break;
                        case "Times-BoldItalic":
                            baseFontName = "TimesNewRoman-BoldItalic";
                            break;
                    }

                    // Spaces are removed, and SearchForPS then looks the name up and fills
                    // ttfFontProp.
                    baseFontName = baseFontName.Replace(" ", string.Empty);
                    string tempFontName = FileConversionUtil.SearchForPS(baseFontName, ref ttfFontProp);
                    // A face name that was found marks the font available and is recorded once in
                    // availableFonts.
                    if (!string.IsNullOrEmpty(ttfFontProp.FaceName))
                    {
                        if (!availableFonts.Contains(ttfFontProp.FaceName))
                        {
                            availableFonts.Add(ttfFontProp.FaceName);
                        }
                        ttfFontProp.FontAvailable = true;
                    }
                    else
                    {
                        // Otherwise the face name is the search result up to and including the
                        // first character of .font_, and it is recorded once in unavailableFonts.
                        ttfFontProp.FaceName = tempFontName.Substring(0, tempFontName.IndexOf(".font_", StringComparison.Ordinal) + 1);
                        if (!unavailableFonts.Contains(ttfFontProp.FaceName))
                        {
                            unavailableFonts.Add(ttfFontProp.FaceName);
                        }
                    }
                }
            }
            return ttfFontProp;
        }

        /// <summary>
        /// Render the text as Shapes
        /// </summary>
        /// <param name="textOperand"></param>
        /// <param name="isToAddShape"></param>
        /// <returns></returns>
        private IxtadorGroup RenderText(string textOperand, bool isToAddShape)
        {
            // Draws one text operand. StringOperations splits it into strings with their TJ
            // adjustments, every character becomes outline shapes transformed by the text
            // rendering matrix, and the text matrix moves on after each character and each string.
            // With isToAddShape the group goes into shapeList and an empty group is returned;
            // otherwise the filled group is returned.
            float[] boundedAreaForShape = new float[12];
            char[] textCharArray = textOperand.ToCharArray();
            bool isType3Font = false;
            StringOperations stringOperations = new StringOperations(currentFontProperties.CMapTable, currentFontProperties.NoOfBytesInCMapTable, currentFontProperties.IsIdentityCMap, (pdfFontFileType == PdfFontFileType.STANDARD) ? true : false);
            stringOperations.FontEncoding = currentFontProperties.FontEncoding;
            stringOperations.ExtractStringsAndPositions(textOperand);
            List<string> stringList = stringOperations.CharList;
            List<double> positionalList = stringOperations.PositionList;
            // Marks the strings that StringOperations returned as numeric codes; only FontFile2
            // fonts read it.
            bool[] booleanIntList = stringOperations.IsInteger.ToArray();
            // One group collects every glyph of the operand.
            IxtadorGroup typeThreeShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorGroup);

            IxtadorImage imageShape = (IxtadorImage)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorImage);

            //Creating Text Matrix
            TransformationMatrix textMatrixState = new TransformationMatrix(textState.HorizonatalScale * textState.FontSize, 0.0, 0.0, textState.FontSize, 0.0, textState.Rise);


            // The text rendering matrix is the font matrix [scale times size, 0, 0, size, 0, rise]
            // times the text matrix times the current matrix, so size, horizontal scale, rise,
            // text position and cm all act on each glyph.
            TransformationMatrix shapeMatrix = textMatrixState * textState.TextMatrix;
            shapeMatrix *= currentGraphicState.GraphicMatrix;
            // Only Type3 images use xValue, so they advance along x from the first glyph's
            // position and not through the text matrix.
            float xValue = shapeMatrix.XShift;
            double charWidth = 0;
            double yOffset = 0.0;
            string tempString = string.Empty;
            for (int positionIndex = 0; positionIndex < stringList.Count; positionIndex++)
            {
                double charPosition = 0;
                tempString = stringList[positionIndex];
                textCharArray = tempString.ToCharArray();
                // The adjustment after the last string is never read, so a trailing number in a TJ
                // array does not move the text.
                if (positionIndex != stringList.Count - 1)
                {
                    if (positionIndex < positionalList.Count)
                    {
                        charPosition = positionalList[positionIndex];
                    }
                }
                double shift;
                for (int stringCharIndex = 0; stringCharIndex < textCharArray.Length; stringCharIndex++)
                {
                    char textChar = textCharArray[stringCharIndex];
                    // Per-character scale from glyph units. FontFile2 fonts replace it with one
                    // over units per em, so 1024 units in a font with 2048 units per em give 0.5.
                    float fontToIxtadorScale = 0.000033333334f;
                    IList<IxtadorShape> outputCharShape = new List<IxtadorShape>();
                    imageShape = (IxtadorImage)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorImage);
                    // Type3 glyphs become bitmap images placed at xValue and the current y shift,
                    // and they advance by PdfTypeThreeFonts.XShift plus the baseline distance.
                    if (currentFontProperties.FontSubType == PdfFontSubType.Type3)
                    {
                        int baseLineDistance = 0;
                        PdfTypeThreeFonts.CurrentFontProperties = currentFontProperties;
                        Bitmap bitmap = (Bitmap)PdfTypeThreeFonts.GetOutlines(textChar, ref baseLineDistance);
                        imageShape.ImageMagickImageData = ImageUtil.GetMagickImage(bitmap);
                        imageShape.ImageWidth = bitmap.Width;
                        imageShape.ImageHeight = bitmap.Height;
                        imageShape.Location.X = xValue;
                        imageShape.Location.Y = shapeMatrix.YShift;
                        xValue += PdfTypeThreeFonts.XShift + baseLineDistance;

                        isType3Font = true;
                    }
                    else
                    {
                        if (pdfFontFileType == PdfFontFileType.STANDARD)
                        {
                            outputCharShape = ttfImporter.GetOutlines(textChar, boundedAreaForShape);
                            // The width is the right edge minus the left edge of the glyph's
                            // bounding box, scaled below.
                            charWidth = (boundedAreaForShape[2] - boundedAreaForShape[0]);
                        }
                        else if (pdfFontFileType == PdfFontFileType.FONTRFILE2)
                        {
                            // A numeric string is one glyph code: with a non-identity CMap it is
                            // looked up as a character code, and with an identity CMap as a glyph
                            // index. Setting stringCharIndex to the length ends the character loop
                            // after this single glyph.
                            if (booleanIntList[positionIndex] && !currentFontProperties.IsIdentityCMap)
                            {
                                outputCharShape = FontFileHandler.GetCharacterOutlines(Convert.ToInt32(tempString, CultureInfo.InvariantCulture), ref charWidth);
                                stringCharIndex = textCharArray.Length;

                            }
                            else if (booleanIntList[positionIndex] && currentFontProperties.IsIdentityCMap)
                            {
                                outputCharShape = FontFileHandler.GetCharacterOutlinesFromIndex(Convert.ToInt32(tempString, CultureInfo.InvariantCulture.NumberFormat), ref charWidth, ref boundedAreaForShape);
                                stringCharIndex = textCharArray.Length;
                            }
                            else
                            {
                                outputCharShape = FontFileHandler.GetCharacterOutlines(textChar, ref charWidth, ref boundedAreaForShape);
                            }

                            // Outlines are scaled from font units to one em before the rendering
                            // matrix is applied.
                            fontToIxtadorScale = 1.0f / FontFileHandler.GetUnitsPerEm();

                            for (int k = 0; k < outputCharShape.Count; k++)
                            {
                                outputCharShape[k] = outputCharShape[k].Transform(fontToIxtadorScale, 0, 0, fontToIxtadorScale, 0, 0);
                            }

                        }
                    }
                    // Converts the width to em units so that it can be multiplied by the font size
                    // below.
                    charWidth *= fontToIxtadorScale;
                    {
                        for (int shape = 0; shape < outputCharShape.Count; shape++)
                        {
                            outputCharShape[shape] = outputCharShape[shape].Transform(shapeMatrix.A, shapeMatrix.C, shapeMatrix.B, shapeMatrix.D, shapeMatrix.XShift, shapeMatrix.YShift);
                        }
                        foreach (IxtadorShape tempShape in outputCharShape)
                        {
                            typeThreeShape.ShapeList.Add(tempShape);
                        }
                        if (isType3Font)
                        {
                            typeThreeShape.ShapeList.Add(imageShape);
                        }

                        // For fonts without an identity CMap, the Widths entry for the character
                        // code, in thousandths of an em, replaces the measured width when it is
                        // not zero. Example: 500 gives 0.5, and with size 12, Tc 0 and Tz 100 the
                        // text moves 6 units.
                        if (!currentFontProperties.IsIdentityCMap)
                        {
                            if ((textChar <= currentFontProperties.WidthEnd) && (textChar >= currentFontProperties.WidthStart))
                            {
                                double glysphWidth = currentFontProperties.GlyphsWidthsArray[textChar] / 1000.0;
                                if (glysphWidth != 0.0)
                                {
                                    charWidth = glysphWidth;
                                }
                            }

                        }

                        // The advance uses fontOriginalSize, the size written in Tf, because
                        // FontSize may already hold the scale value. Word spacing is not added per
                        // character; it applies only after a string element that is a single
                        // space.
                        shift = (charWidth * fontOriginalSize + textState.CharSpace) * textState.HorizonatalScale;
                        textState.TextMatrix.TranslateTransform(shift, 0.0);
                        // The rendering matrix is rebuilt after every advance, so the next glyph
                        // lands at the new position.
                        shapeMatrix = textMatrixState * textState.TextMatrix;
                        shapeMatrix *= currentGraphicState.GraphicMatrix;
                    }

                }
                // After each string the TJ number moves the text back by number/1000 of the font
                // size, plus word spacing for a lone space or character spacing otherwise.
                // Example: -120 at size 12 with Tc 0 and Tz 100 moves the text forward by 1.44
                // units.
                if (tempString == " " && textState.WordSpace != 0.0)
                {
                    shift = ((-charPosition / 1000 * fontOriginalSize) + (textState.WordSpace)) * textState.HorizonatalScale;
                }
                else
                {
                    shift = ((-charPosition / 1000 * fontOriginalSize) + (textState.CharSpace)) * textState.HorizonatalScale;
                }
                textState.TextMatrix.TranslateTransform(shift, yOffset);
                shapeMatrix = textMatrixState * textState.TextMatrix;
                shapeMatrix *= currentGraphicState.GraphicMatrix;
            }

            // Directly rendered text goes into shapeList as one group, or as the hatch
            // FileConversionUtil returns for it when it returns one; an empty group is returned in
            // that case.
            if (typeThreeShape.ShapeList.Count > 0 & isToAddShape)
            {
                IxtadorHatch defaultHatch = FileConversionUtil.GetDefaultHatchForTextShapes(typeThreeShape, applyDefaultFillingToText);
                if (defaultHatch != null)
                {
                    shapeList.Add(defaultHatch);
                }
                else
                {
                    shapeList.Add(typeThreeShape);
                }
                typeThreeShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorGroup);
            }

            return typeThreeShape;

        }

        /// <summary>
        /// Create Polyline subpath and add to the current path
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="currentPath"></param>
        private static void CreatePolylineSubpath(ref IxtadorPolyline polyline, IxtadorPath currentPath)
        {
            // An empty polyline is left in place. One with vertices becomes a subpath, gives the
            // path its start point if it is the first subpath, and is replaced by a new empty
            // polyline so that later l operators do not extend a stored subpath.
            if (polyline.Vertices.Count > 0)
            {
                currentPath.SubpathList.Add(new PolylineSubpath(polyline));
                if (currentPath.SubpathList.Count == 1)
                {
                    currentPath.StartPointOfPath = polyline.Vertices[0].Clone();
                }

                polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            }
        }

        /// <summary>
        /// Create a new path for the shape that will be added to the shape list if contains subpath
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="closePath"></param>
        /// <param name="currentPath"></param>
        private void CreateNewPath(ref IxtadorPolyline polyline, bool closePath, ref IxtadorPath currentPath)
        {
            // Ends the current path: flushes pending vertices, closes it when asked, adds a clone
            // to shapeList and starts a new path. A path without subpaths is kept and reused, so a
            // bare m or a painting operator with nothing drawn emits nothing.
            CreatePolylineSubpath(ref polyline, currentPath);
            if (closePath)
            {
                ClosePath(currentPath);
            }

            if (currentPath != null && currentPath.SubpathList.Count > 0)
            {
                // Paths flagged HiddenShape or OpenDXFLayer, such as clipping paths ended by n,
                // are left out, but a new path is still started after them.
                if ((((currentPath.ShapeFlag & IxtadorShapeFlags.HiddenShape) & IxtadorShapeFlags.HiddenShape) == 0) && (((currentPath.ShapeFlag & IxtadorShapeFlags.OpenDXFLayer) & IxtadorShapeFlags.OpenDXFLayer) == 0))
                {
                    shapeList.Add(currentPath.Clone());
                }
                currentPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            }
        }
    }
}
