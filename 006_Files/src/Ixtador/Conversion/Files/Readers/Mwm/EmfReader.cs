/*
 * Converts a stream of enhanced-metafile records into vector shapes on the first layer of a shape
 * document, keeping a small graphics state as it goes. ReadEmfFile drives a loop that splits the
 * stream into records and hands each one to a dispatcher. Records for pens, brushes, fonts,
 * mapping, origins, extents and the world matrix only change fields, while drawing records build
 * shapes. Stand-alone shapes return to the loop and receive the world transform, viewport move and
 * unit scale as they are added. "To" records instead queue pieces in connectedShapes until a move,
 * close-figure or path end merges them, and shapes drawn between begin-path and end-path collect
 * in compoundPathShapes; stroke and fill records then restyle the most recently added shape, so
 * record order matters throughout.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;

using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Text;
using Ixtador.Framework.Native;
using Ixtador.Framework.Util;

using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Readers.Mwm {
    /// <summary>
    /// This class is responsible for processing Enhanced Metafile Format(EMF) Records present 
    /// within MWM(Metafile for Windows Meta file) and retrieving the Vector shape(s).
    /// </summary>
    internal sealed class EmfReader: MwmReader {
	    /// <summary>
        /// This instance contains the collection of shapes after processing the EMF records.
        /// </summary>
        private ShapeDocument document;

        /// <summary>
        /// This value contains the current position of the mouse.
        /// </summary>
        private IxtadorPoint currentPosition;

        /// <summary>
        /// This value contains the recent position where the mouse is moved.
        /// </summary>
		private IxtadorPoint recentMoveToPosition;

		/// <summary>
        /// This value contains the values of the create font object
        /// </summary>
		private CreateFontIndirect createFontIndirect;

		/// <summary>
        /// This instance contains the matrix values of transformation.
        /// </summary>
		private XForm xForm;

        /// <summary>
        /// The stack of <see cref="State">State</see> handling internal state.
        /// </summary>
		private List<State> stateStack;

		/// <summary>
        /// This list contains all the shapes that are connected and formed a continuous path.
        /// </summary>
		private List<IxtadorShape> connectedShapes;

		/// <summary>
        /// This list contains the compound path shapes
        /// </summary>
		private List<IxtadorShape> compoundPathShapes;

		/// <summary>
		/// The list containing state of gdi objects.
		/// </summary>
		private List<GraphicObject> objectTable;

		/// <summary>
		/// The current stack count.
		/// </summary>
		private int stackCount = 0;

		/// <summary>
		/// The current pen color.
		/// </summary>
		private int penColor;

		/// <summary>
		/// The current text color.
		/// </summary>
		private int textColor;

        /// <summary>
        /// The current selected object index.
        /// </summary>
        private int selectedObjectIndex;

        /// <summary>
        /// The current vertical alignment of the text.
        /// </summary>
		private TextVerticalAlign verticalAlign;

        /// <summary>
        /// The current horizontal alignment of the text.
        /// </summary>
		private TextHorizontalAlign horizontalAlign = TextHorizontalAlign.left;

        /// <summary>
        /// This flag is used to indicate whether the text aligned values are found or not
        /// </summary>
		private bool alignedTextFound = false;

        /// <summary>
        /// This flag is used to indicate whether the text in vertical or not
        /// </summary>
		private bool verticalText = false;

        /// <summary>
        /// This flag is used to indicate whether the text should consider the alignment or not
        /// </summary>
		private bool considerAlignment = false;

        /// <summary>
        /// This flag is used to consider the invisible pen
        /// </summary>
		private bool invisiblePen = false;

        /// <summary>
        /// This flag is used to consider the invisible brush
        /// </summary>
		private bool invisibleBrush = false;

		/// <summary>
		/// This flag indicated whether the connected path is started or not
		/// </summary>
		private bool connectedPathStarted = false;

		/// <summary>
		/// This flag indicates whether the path is closed or not
		/// </summary>
		private bool closedPath = false;

		/// <summary>
        /// This flag indicated whether the compound path is started or not
        /// </summary>
		private bool compoundPathStarted = false;

        /// <summary>
        /// This flag is used to consider the filled polygon
        /// </summary>
		private bool filledPolygon = false;

        /// <summary>
        /// This variable contains the value of window Origin.
        /// </summary>
		private IxtadorPoint windowOrg;

        /// <summary>
        /// This variable contains the value of viewPort Origin.
        /// </summary>
		private IxtadorPoint viewportOrg;

        /// <summary>
        /// This variable contains the value of the window extent.
        /// </summary>
		private float[] windowExt;

        /// <summary>
        /// This variable contains the value of the viewPort extent.
        /// </summary>
		private float[] viewportExt;

        /// <summary>
        /// This variable contains the value of the line height.
        /// </summary>
		private float lineHeight;

        /// <summary>
        /// This variable contains the value of the pen width.
        /// </summary>
		private float penWidth;

        /// <summary>
        /// This variable contains the value of the scale in X-axis.
        /// </summary>
		private float xScale;

        /// <summary>
        /// This variable contains the value of the scale in Y-axis.
        /// </summary>
		private float yScale;

        /// <summary>
        /// This variable contains the offset applied to the shapes in X-axis.
        /// </summary>
		private float xMove;

        /// <summary>
        /// This variable contains the offset applied to the shapes in Y-axis.
        /// </summary>
		private float yMove;

		/// <summary>
        /// This instance contains the boundary polyline with a rectangle manipulator.
        /// </summary>
		private IxtadorPolyline strokedBoundary;

		/// <summary>
		/// This constant contains the value of Pi.
		/// </summary>
		private const float Pi = 3.1415927F;


		/// <summary>
		/// Initializes a new instance of <see cref="EmfReader">EmfReader</see> 
		/// with the necessary parameters.
		/// </summary>
		/// <param name="reader">Indicates the binary reader.</param>
        /// <param name="shapeDocument">Indicates the shape document to add the shapes.</param>
        /// <param name="heightOfDrawing">Indicates the height of the drawing.</param>
        /// <param name="widthOfDrawing">Indicates the width of the drawing.</param>
		public EmfReader(BinaryReader reader, ShapeDocument shapeDocument, float heightOfDrawing, float widthOfDrawing) {
			// Starts in text mapping mode with a top-to-bottom Y axis and a scale of 0.0104166668
			// per logical unit on both axes. That value is numerically 1/96, the same factor the
			// divisions by 96 in SetUnitConversionFactors produce. Later map-mode, extent and
			// origin records replace these defaults.
			currentPosition = new IxtadorPoint(0, 0);
			recentMoveToPosition = new IxtadorPoint(0, 0);
			// Setting only the diagonal terms to 1 gives the identity matrix, provided the
			// remaining terms start at zero, so shapes read before any transform record pass
			// through ApplyTransform unchanged.
			xForm.EM11 = 1;
			xForm.EM22 = 1;
			stateStack = new List<State>();
			MapModeOfFile = MapMode.MMText;
			windowOrg = new IxtadorPoint();
			viewportOrg = new IxtadorPoint();
			HeightOfDrawing = heightOfDrawing;
			// A 1 by 1 window extent and a viewport extent equal to the drawing size are the
			// starting ratio for SetUnitConversionFactors. They only matter once an isotropic or
			// anisotropic map mode makes that method derive scales from the extents.
			windowExt = new float[2] { 1, 1 };
			viewportExt = new float[2] { widthOfDrawing, heightOfDrawing };
			YAxisOrientation = YAxisOrientation.TopToBottom;
			xScale = 0.0104166668f;
			yScale = 0.0104166668f;
			// Pen and text colors are kept as ARGB integers, so they can be assigned directly to a
			// shape's Color and compared without conversion.
			penColor = Color.Black.ToArgb();
			textColor = Color.Black.ToArgb();
			Reader = reader;
			document = shapeDocument;
			connectedShapes = new List<IxtadorShape>();
			compoundPathShapes = new List<IxtadorShape>();
			// Slot 0 gets a placeholder GraphicObject so the table is never empty.
			// AddGraphicObjectToList pads with more placeholders when a record names a handle
			// beyond the end, and ReadSelectObject and ReadDeleteObject look entries up by that
			// same handle.
			objectTable = new List<GraphicObject>();
			objectTable.Add(new GraphicObject());
			strokedBoundary = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            strokedBoundary.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.RectangleManipulator);
		}

	    #region Protected Methods

		/// <summary>
        /// This is called for performing the post process activities if any. This can be safely called
        /// during the constructor itself.
        /// </summary>
		protected override void OnAfterPreprocessedData() {
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// This method read the EMF records of a shape and creates a ShapeDocument from it.
		/// </summary>
		public void ReadEmfFile() {
			// Nothing is read when no target document was supplied; otherwise the whole record
			// stream is consumed in this one call, and every resulting shape is placed on
			// document.LayerList[0].
			if(document != null) {
				ReadEmfFileContent();
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// This method reads the records of the EMF file and generate the ShapeDocument from it.
		/// </summary>
		private void ReadEmfFileContent() {
			// Each record begins with an 8-byte header holding the record type and the total
			// record size, header included. The payload of size minus 8 bytes is read into a fresh
			// buffer and passed to ReadEmfRecords, so every offset used by the readers is relative
			// to the end of the header. Example: a record of size 20 yields a 12-byte payload.
			bool isEof = false;
			byte[] headerBuffer = new byte[8];
			int functionType;
			int recordSize;
			byte[] recordBuffer = null;

			// The loop also stops when a FileReaderContext is attached and reports cancellation;
			// with no context it runs until one of the stop conditions below.
			while ((FileReaderContext == null) || !FileReaderContext.IsCanceled) {
				// A short header read means the stream ended without an end record, so whatever
				// was collected so far is still flushed after the loop.
				if (Reader.Read(headerBuffer, 0, 8) < 8) {
					break;
				}
				functionType = MwmReader.ConvertByteValueToInt(headerBuffer, 0, 4);
				recordSize = MwmReader.ConvertByteValueToInt(headerBuffer, 4, 4);
				// A size under 8 cannot hold its own header and would make the payload length
				// negative, so reading stops.
				if (recordSize < 8) {
					break;
				}
				// On seekable streams, a record that claims more bytes than remain ends the loop
				// instead of allocating and reading a truncated payload; non-seekable streams skip
				// this check.
				if (Reader.BaseStream.CanSeek && (recordSize - 8) > (Reader.BaseStream.Length - Reader.BaseStream.Position)) {
					break;
				}
				recordBuffer = new byte[recordSize - 8];
				Reader.Read(recordBuffer, 0, recordSize - 8);
				// Record type 14 is treated as the end marker: it is not dispatched, and isEof
				// breaks out of the loop once this iteration finishes.
				if (functionType != 14) {
					IxtadorShape newShape = ReadEmfRecords(functionType, recordBuffer);

					if (newShape != null) {
						// Only shapes returned by the dispatcher arrive here, and they get the
						// world transform plus the viewport and unit conversions. Shapes collected
						// for connected or compound paths are added to the document by other
						// methods.
						AddShapeIntoShapeDocument(newShape, true);
					}
				} else {
					isEof = true;
				}
				if (isEof) {
					break;
				}

			}
			
			// A trailing run of connected pieces that was never ended by a move, close-figure or
			// end-path record is flushed here so it still reaches the document.
			if (connectedShapes.Count > 0) {
				CreateConnectedPath();
			}
		}

        /// <summary>
        /// This method reads the EMF records and creates the shape based on the function value.
        /// </summary>
        /// <param name="functionValue">Indicates the function value.</param>
        /// <param name="buffer">Indicates the buffer.</param>
        /// <returns>Returns the resultant shape.</returns>
		private IxtadorShape ReadEmfRecords(int functionValue, byte[] buffer) {
			// Dispatches one record payload by its type. State records update fields and return
			// null; stand-alone drawing records return their shape. Drawing records that feed
			// connectedShapes, or any shape reader while a path bracket is open, also return null.
			// Unknown types fall to the default case and are ignored without changing any state.
			IxtadorShape shape = null;

			switch (functionValue) {
				case EmfRecordFunctions.EmrPolyBezier:
					shape = ReadShapePolyBezier(buffer);
					break;
				case EmfRecordFunctions.EmrPolygon:
					shape = ReadShapePolygon(buffer);
					break;
				case EmfRecordFunctions.EmrPolyline:
					shape = ReadShapePolyline(buffer);
					break;
				case EmfRecordFunctions.EmrPolyBezierTo:
					shape = ReadShapePolyBezierTo(buffer);
					break;
				case EmfRecordFunctions.EmrPolylineTo:
					shape = ReadShapePolylineTo(buffer);
					break;
				case EmfRecordFunctions.EmrPolyPolyline:
					shape = ReadShapePolyPolyline(buffer);
					break;
				case EmfRecordFunctions.EmrPolyPolygon:
					shape = ReadShapePolyPolygon(buffer);
					break;
				case EmfRecordFunctions.EmrSetWindowExtEx:
					ReadSetWindowExtEx(buffer);
					break;
				case EmfRecordFunctions.EmrSetWindowOrgEx:
					ReadSetWindowOrgEx(buffer);
					break;
				case EmfRecordFunctions.EmrSetViewportExtEx:
					ReadSetViewportExtEx(buffer);
					break;
				case EmfRecordFunctions.EmrSetViewportOrgEx:
					ReadSetViewportOrgEx(buffer);
					break;
				case EmfRecordFunctions.EmrSetMapMode:
					ReadSetMapMode(buffer);
					break;
				case EmfRecordFunctions.EmrSetPolyFillMode:
                    // The fill-mode payload is not read: any poly-fill-mode record marks following
                    // shapes as filled until AddShapeIntoShapeDocument consumes the flag or a
                    // brush, select, delete or restore record changes it.
                    filledPolygon = true;
					break;
				case EmfRecordFunctions.EmrSetTextAlign:
					ReadSetTextAlign(buffer);
					break;
				case EmfRecordFunctions.EmrSetTextColor:
					ReadTextColor(buffer);
					break;
				case EmfRecordFunctions.EmrMoveToEx:
					ReadMoveToEx(buffer);
					break;
				case EmfRecordFunctions.EmrScaleViewPortExtEx:
					ReadScaleViewportExtEx(buffer);
					break;
				case EmfRecordFunctions.EmrScaleWindowExtEx:
					ReadScaleWindowExtEx(buffer);
					break;
				case EmfRecordFunctions.EmrSaveDC:
					ReadSaveDC();
					break;
				case EmfRecordFunctions.EmrRestoreDC:
					ReadRestoreDC(buffer);
					break;
				case EmfRecordFunctions.EmrSetWorldTransform:
					ReadSetWorldTransform(buffer);
					break;
				case EmfRecordFunctions.EmrModifyWorldTransform:
					ReadModifyWorldTransform(buffer);
					break;
				case EmfRecordFunctions.EmrSelectObject:
					ReadSelectObject(buffer);
					break;
				case EmfRecordFunctions.EmrCreatePen:
					ReadCreatePen(buffer);
					break;
				case EmfRecordFunctions.EmrCreateBrushIndirect:
					ReadCreateBrushIndirect(buffer);
					break;
				case EmfRecordFunctions.EmrDeleteObject:
					ReadDeleteObject(buffer);
					break;
				case EmfRecordFunctions.EmrEllipse:
					shape = ReadShapeEllipse(buffer);
					break;
				case EmfRecordFunctions.EmrRectangle:
					shape = ReadShapeRectangle(buffer);
					break;
				case EmfRecordFunctions.EmrRoundRect:
					shape = ReadShapeRoundRect(buffer);
					break;
				case EmfRecordFunctions.EmrArc:
					shape = ReadShapeArc(buffer);
					break;
				case EmfRecordFunctions.EmrChord:
					shape = ReadShapeChord(buffer);
					break;
				case EmfRecordFunctions.EmrPie:
					shape = ReadShapePie(buffer);
					break;
				case EmfRecordFunctions.EmrCreatePalette:
					ReadCreatePalette(buffer);
					break;
				case EmfRecordFunctions.EmrLineTo:
					shape = ReadLineTo(buffer);
					break;
				case EmfRecordFunctions.EmrArcTo:
					shape = ReadArcTo(buffer);
					break;
				case EmfRecordFunctions.EmrBeginPath:
					// Begin-path drops any shapes left from an earlier bracket, so the new bracket
					// starts empty. While the flag is set, the shape readers divert their output
					// into compoundPathShapes.
					compoundPathStarted = true;
					compoundPathShapes.Clear();
					break;
				case EmfRecordFunctions.EmrEndPath:
					// CreateCompoundPath runs while compoundPathStarted is still true, so
					// connected pieces it flushes are diverted into compoundPathShapes rather than
					// the document. Clearing the flag only afterwards keeps that order intact.
					CreateCompoundPath();
					compoundPathStarted = false;
					break;
				case EmfRecordFunctions.EmrCloseFigure:
					ProcessCloseFigure();
					break;
				case EmfRecordFunctions.EmrFillPath:
					ReadFillPath();
					break;
				case EmfRecordFunctions.EmrStrokeAndFillPath:
					ReadStrokeAndFillPath();
					break;
				case EmfRecordFunctions.EmrStrokePath:
					ReadStrokePath();
					break;
				case EmfRecordFunctions.EmrExtCreateFontIndirect:
					ReadExtCreateFontIndirectW(buffer);
					break;
				case EmfRecordFunctions.EmrExtTextOutA:
					shape = ReadExtTextOutA(buffer);
					break;
				case EmfRecordFunctions.EmrExtTextOutW:
					shape = ReadExtTextOutW(buffer);
					break;
				case EmfRecordFunctions.EmrPolyBezier16:
					shape = ReadShapePolyBezier16(buffer);
					break;
				case EmfRecordFunctions.EmrPolygon16:
					shape = ReadShapePolygon16(buffer);
					break;
				case EmfRecordFunctions.EmrPolyline16:
					shape = ReadShapePolyline16(buffer);
					break;
				case EmfRecordFunctions.EmrPolyBezierTo16:
					shape = ReadShapePolyBezierTo16(buffer);
					break;
				case EmfRecordFunctions.EmrPolylineTo16:
					shape = ReadShapePolylineTo16(buffer);
					break;
				case EmfRecordFunctions.EmrPolyPolyline16:
					shape = ReadShapePolyPolyline16(buffer);
					break;
				case EmfRecordFunctions.EmrPolyPolygon16:
					shape = ReadShapePolyPolygon16(buffer);
					break;
				case EmfRecordFunctions.EmrCreateMonoBrush:
					// Monochrome and DIB pattern brushes are both registered as plain filling
					// brushes; their pattern data is not read.
					ReadCreateBrush(buffer);
					break;
				case EmfRecordFunctions.EmrCreateDibPatternBrushPt:
					ReadCreateBrush(buffer);
					break;
				case EmfRecordFunctions.EmrExtCreatePen:
					ReadExtCreatePen(buffer);
					break;
				case EmfRecordFunctions.EmrCreateColorSpace:
				case EmfRecordFunctions.EmrCreateColorSpaceW:
					// Both color-space record types only occupy their handle slot, so later select
					// or delete records find an entry at that index.
					ReadCreateColorSpace(buffer);
					break;
				default:
					break;
			}

			return shape;
		}

        #region Processing of EMF Records

		/// <summary>
		/// This method is used to read the value of window extent.
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadSetWindowExtEx(byte[] buffer) {
			// Stores the new logical window size from two 4-byte values and recomputes scales and
			// offsets at once, so the order of extent and origin records decides which values
			// later shapes receive.
			windowExt[0] = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			windowExt[1] = MwmReader.ConvertByteValueToInt(buffer, 4, 4);
			SetUnitConversionFactors();
		}

		/// <summary>
		/// This method is used to read the value of viewport extent.
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadSetViewportExtEx(byte[] buffer) {
			// Stores the new viewport size and recomputes scales and offsets immediately, like the
			// window-extent record.
			viewportExt[0] = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			viewportExt[1] = MwmReader.ConvertByteValueToInt(buffer, 4, 4);
			SetUnitConversionFactors();
		}

		/// <summary>
		/// This method is used to read the value of viewport extent.
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadScaleViewportExtEx(byte[] buffer) {
			// Multiplies each viewport extent by a numerator over a denominator read from the
			// payload. Example: an extent of 1000 with 1 over 2 becomes 500. An axis with a zero
			// denominator keeps its old extent instead of dividing by zero, while the other axis
			// is still scaled.
			int xNum = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			int xDenom = MwmReader.ConvertByteValueToInt(buffer, 4, 4);
			int yNum = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			int yDenom = MwmReader.ConvertByteValueToInt(buffer, 12, 4);

			if (xDenom != 0) {
				viewportExt[0] = (viewportExt[0] * xNum) / xDenom;
			}

			if (yDenom != 0) {
				viewportExt[1] = (viewportExt[1] * yNum) / yDenom;
			}
			// Scales and offsets are derived again from the changed extents, which matters only in
			// the isotropic and anisotropic modes.
			SetUnitConversionFactors();
		}

		/// <summary>
		/// This method is used to read the value of window extent.
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values.</param>
		private void ReadScaleWindowExtEx(byte[] buffer) {
			// Same numerator-over-denominator scaling as the viewport version, applied to the
			// window extent; a zero denominator again leaves that axis unchanged.
			int xNum = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			int xDenom = MwmReader.ConvertByteValueToInt(buffer, 4, 4);
			int yNum = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			int yDenom = MwmReader.ConvertByteValueToInt(buffer, 12, 4);

			if (xDenom != 0) {
				windowExt[0] = (windowExt[0] * xNum) / xDenom;
			}

			if (yDenom != 0) {
				windowExt[1] = (windowExt[1] * yNum) / yDenom;
			}
			SetUnitConversionFactors();
		}

		/// <summary>
		/// This method is used to read the value of viewport origin.
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values.</param>
		private void ReadSetViewportOrgEx(byte[] buffer) {
            // Offsets are rebuilt from both origins: the window origin in logical units times the
            // current scale, negated, plus the viewport origin divided by 96. Example: windowOrg.X
            // 200, xScale 0.1 and viewportOrg.X 96 give xMove = -20 + 1 = -19. The scale used is
            // whatever is current, and a later map-mode record does not refresh these offsets.
            viewportOrg.X = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
            viewportOrg.Y = MwmReader.ConvertByteValueToInt(buffer, 4, 4);
			xMove = (-1)*windowOrg.X * xScale + viewportOrg.X/96;
			yMove = (-1)*windowOrg.Y * yScale + viewportOrg.Y/96;
		}

		/// <summary>
		/// This method is used to read the value of window origin.
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values.</param>
		private void ReadSetWindowOrgEx(byte[] buffer) {
			// Uses the same offset formula as the viewport-origin record, so either record alone
			// keeps xMove and yMove in step with both origins.
			windowOrg.X = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			windowOrg.Y = MwmReader.ConvertByteValueToInt(buffer, 4, 4);
			xMove = (-1)*windowOrg.X * xScale + viewportOrg.X/96;
			yMove = (-1)*windowOrg.Y * yScale + viewportOrg.Y/96;
		}

		#region Functions releated to path

		/// <summary>
		/// This method is used to read stroke and fill Path
		/// </summary>
		private void ReadStrokeAndFillPath() {
			// Restyles the shape added most recently to layer 0, which requires layer 0 to hold at
			// least one shape already. The shape gets the current pen width and color and loses
			// both fill flags; for a compound path the same thickness, flag clearing and color are
			// pushed down to every nested member.
			int shapeCount = document.LayerList[0].ShapeList.Count;
			IxtadorShape shape = document.LayerList[0].ShapeList[shapeCount - 1];

			shape.Thickness = penWidth;
			shape.Color = penColor;
			shape.ShapeFlag &= ~(IxtadorShapeFlags.FilledWithBackgroundColor | IxtadorShapeFlags.FilledWithForegroundColor);
			if (shape.ShapeType == IxtadorShapeType.CompoundPath) {
				IxtadorGroup compoundPath = (IxtadorGroup)shape;
				SetThicknessOfCompoundPath(compoundPath, penWidth);
				SetShapeFlagOfCompoundPath(compoundPath);
				SetStrokeColorOfCompoundPath(compoundPath, penColor);
			}
		}

		/// <summary>
		/// This method is used to read Stroke path
		/// </summary>
		private void ReadStrokePath() {
			// Applies exactly the same changes as the stroke-and-fill record: the pen's width and
			// color on the last shape in layer 0, both fill flags cleared, and the same settings
			// spread through a compound path's members.
			int shapeCount = document.LayerList[0].ShapeList.Count;
			IxtadorShape shape = document.LayerList[0].ShapeList[shapeCount - 1];
			shape.Thickness = penWidth;
			shape.Color = penColor;
			shape.ShapeFlag &= ~(IxtadorShapeFlags.FilledWithBackgroundColor | IxtadorShapeFlags.FilledWithForegroundColor);
			if (shape.ShapeType == IxtadorShapeType.CompoundPath) {
				IxtadorGroup compoundPath = (IxtadorGroup)shape;
				SetThicknessOfCompoundPath(compoundPath, penWidth);
				SetShapeFlagOfCompoundPath(compoundPath);
				SetStrokeColorOfCompoundPath(compoundPath, penColor);
			}
		}
		
		/// <summary>
		/// This method is used to Fill path
		/// </summary>
		private void ReadFillPath() {
			// Targets the last shape in layer 0 like the stroke records, but sets thickness 0 and
			// black instead of the pen settings, again clearing both fill flags and recursing into
			// compound members.
			int shapeCount = document.LayerList[0].ShapeList.Count;
			IxtadorShape shape = document.LayerList[0].ShapeList[shapeCount - 1];

			shape.ShapeFlag &= ~(IxtadorShapeFlags.FilledWithBackgroundColor | IxtadorShapeFlags.FilledWithForegroundColor);
			shape.Thickness = 0;
			shape.Color = Color.Black.ToArgb(); 
			if (shape.ShapeType == IxtadorShapeType.CompoundPath) {
				IxtadorGroup compoundPath = (IxtadorGroup)shape;
				SetShapeFlagOfCompoundPath(compoundPath);
				SetThicknessOfCompoundPath(compoundPath, 0);
				SetStrokeColorOfCompoundPath(compoundPath, Color.Black.ToArgb());
			}
		}

		#endregion
		
		#region Functions releated to Tools

		/// <summary>
		/// This method is used to read Creates a Create Pen
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadCreatePen(byte[] buffer) {
			// Payload as read: handle at offset 0, pen style at 4, width at 8, and red, green and
			// blue bytes at 16 to 18. The width is stored before ProcessPenStyle runs because that
			// method rescales penWidth in place and may set invisiblePen from the style bits.
			PenStyle penStyleValue = (PenStyle)MwmReader.ConvertByteValueToInt(buffer, 4, 4);
			GraphicObject graphicObjectPen = new GraphicObject();

			penWidth = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			ProcessPenStyle(penStyleValue);
			int red = MwmReader.ConvertByteValueToInt(buffer, 16, 1);
			int green = MwmReader.ConvertByteValueToInt(buffer, 17, 1);
			int blue = MwmReader.ConvertByteValueToInt(buffer, 18, 1);
			penColor = Color.FromArgb(red, green, blue).ToArgb();
			// A white pen is treated as invisible. This test runs after ProcessPenStyle, so white
			// overrides a visible style, while a non-white color never clears a flag the style
			// left set.
			if ((red == 255) && (green == 255) && (blue == 255)) {
				invisiblePen = true;
			}
			// The pen's color, width and visibility are stored in the object table under the
			// record's handle, so a later select record can restore them after other pens have
			// changed the current fields.
			int index = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			graphicObjectPen.TypeOfObject = ObjectType.Pen;
			graphicObjectPen.PenColor = penColor;
			graphicObjectPen.InvisiblePen = invisiblePen;
			graphicObjectPen.PenWidth = penWidth;
			AddGraphicObjectToList(graphicObjectPen, index);
		}

		/// <summary>
		/// This method is used to read Creates a ExtCreate Pen
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadExtCreatePen(byte[] buffer) {
			// The extended pen stores its style at 20, width at 24 and brush style at 28, after
			// the handle at 0. Only a brush style of 0 causes the color bytes at 32 to 34 to be
			// read. Any other value leaves penColor at its previous value and red, green and blue
			// at 0, so the white test below cannot fire.
			PenStyle penStyleValue = (PenStyle)MwmReader.ConvertByteValueToInt(buffer, 20, 4);
			int red = 0;
			int green = 0;
			int blue = 0;
			GraphicObject graphicObjectPen = new GraphicObject();

			penWidth = MwmReader.ConvertByteValueToInt(buffer, 24, 4);
			ProcessPenStyle(penStyleValue);
			int colorObject = MwmReader.ConvertByteValueToInt(buffer, 28, 4);
			if (colorObject == 0) {
				red = MwmReader.ConvertByteValueToInt(buffer, 32, 1);
				green = MwmReader.ConvertByteValueToInt(buffer, 33, 1);
				blue = MwmReader.ConvertByteValueToInt(buffer, 34, 1);
				penColor = Color.FromArgb(red, green, blue).ToArgb();
			}

			if ((red == 255) && (green == 255) && (blue == 255)) {
				invisiblePen = true;
			}
			int index = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			graphicObjectPen.TypeOfObject = ObjectType.Pen;
			graphicObjectPen.PenColor = penColor;
			graphicObjectPen.InvisiblePen = invisiblePen;
			graphicObjectPen.PenWidth = penWidth;
			AddGraphicObjectToList(graphicObjectPen, index);
		}

		/// <summary>
		/// This method is used to read create a Brush
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadCreateBrushIndirect(byte[] buffer) {
			// Reads the handle at 0, brush style at 4 and color bytes at 8 to 10. A style with bit
			// 1 set, or a pure white color, makes the brush invisible, and white also clears
			// filledPolygon. Any visible brush sets filledPolygon, so creating a brush changes the
			// current fill state right away, not only when it is later selected. Example: style 0
			// with red (255,0,0) gives a visible, filling brush.
			GraphicObject brushGraphicObject = new GraphicObject();
			int index = 0;
			int red = 0;
			int green = 0;
			int blue = 0;
			
			index = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			if ((MwmReader.ConvertByteValueToInt(buffer, 4, 4) & 1) == 1) {
				invisibleBrush = true;
			} else {
				invisibleBrush = false;
			}
			red = MwmReader.ConvertByteValueToInt(buffer, 8, 1);
			green = MwmReader.ConvertByteValueToInt(buffer, 9, 1);
			blue = MwmReader.ConvertByteValueToInt(buffer, 10, 1);
			if ((red == 255) && (green == 255) && (blue == 255)) {
				invisibleBrush = true;
				filledPolygon = false;
			}

			if (!(invisibleBrush)) {
				filledPolygon = true;
			}

			// The table keeps only the fill decision, not color or invisibility, so selecting this
			// brush later restores filledPolygon alone.
			brushGraphicObject.TypeOfObject = ObjectType.Brush;
			brushGraphicObject.FilledPolygon = filledPolygon;
			AddGraphicObjectToList(brushGraphicObject, index);
		}
		
		/// <summary>
		/// This method is used to read Sets the text color
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadTextColor(byte[] buffer) {
			// Red, green and blue come from the first three payload bytes, and Color.FromArgb with
			// three arguments makes the color fully opaque. textColor is used only when exploded
			// text is grouped in AddShapeIntoShapeDocument.
			int red = MwmReader.ConvertByteValueToInt(buffer, 0, 1);
			int green = MwmReader.ConvertByteValueToInt(buffer, 1, 1);
			int blue = MwmReader.ConvertByteValueToInt(buffer, 2, 1);
			textColor = Color.FromArgb(red, green, blue).ToArgb();
		}

		#endregion
		
		#region Reading Object

		/// <summary>
		/// This method contains the value of Map mode used for conversion 
		/// </summary>
		private void ReadSetMapMode(byte[] buffer) {
			// Every mode first sets a bottom-to-top Y axis; isotropic, anisotropic and text modes
			// switch back to top-to-bottom, the orientation under which ResetYCoordinate mirrors
			// points. Fixed modes set one scale for both axes; under the 0.01 mode, for example, a
			// length of 250 logical units becomes 2.5. Isotropic and anisotropic keep the old
			// scales until an extent record calls SetUnitConversionFactors, and no mode here
			// recomputes xMove or yMove.
			MapModeOfFile = (MapMode)MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			YAxisOrientation = YAxisOrientation.BottomToTop;
			if (MapModeOfFile == MapMode.MMAnisoTropic) {
				YAxisOrientation = YAxisOrientation.TopToBottom;
			} else if (MapModeOfFile == MapMode.MMIsoTropic) {
				YAxisOrientation = YAxisOrientation.TopToBottom;
			} else if (MapModeOfFile == MapMode.MmhiEnglish) {
				xScale = 0.001f;
				yScale = xScale;
			} else if (MapModeOfFile == MapMode.MmhiMetric) {
				xScale = (float)0.0003937;
				yScale = xScale;
			} else if (MapModeOfFile == MapMode.MmloEnglish) {
				xScale = 0.01f;
				yScale = xScale;
			} else if (MapModeOfFile == MapMode.MMLOMetric) {
				xScale = (float)0.003937;
				yScale = xScale;
			} else if (MapModeOfFile == MapMode.MMTwips) {
				xScale = (float)0.00069444446;
				yScale = xScale;
			} else if (MapModeOfFile == MapMode.MMText) {
				xScale = 0.0104166668f;
				yScale = xScale;
				YAxisOrientation = YAxisOrientation.TopToBottom;
			}
		}
		
		/// <summary>
		/// This method is used for saving the current graphics state
		/// </summary>
		private void ReadSaveDC() {
			// Pushes a snapshot of the matrix, fill flag, pen color, width and visibility, font,
			// offsets and scales. Text color, brush visibility, alignment, origins, extents and
			// map mode are not part of the snapshot, so a later restore leaves them as they are.
			State state = new State();
			state.GraphicMode = xForm;
			state.FilledPolygon = filledPolygon;
			state.PenColor = penColor;
			state.FontDetails = createFontIndirect;
			state.PenWidth = penWidth;
			state.InvisiblePen = invisiblePen;
			state.XMove = xMove;
			state.YMove = yMove;
			state.XScale = xScale;
			state.YScale = yScale;
			stateStack.Add(state);
			// stackCount is kept equal to the number of snapshots pushed, and ReadRestoreDC relies
			// on that to compute the entry to restore.
			stackCount++;
		}

		/// <summary>
		/// This Method is used for restores the current drawing state to the specified drawing state
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadRestoreDC(byte[] buffer) {
			// The payload holds a relative value that is added to stackCount to choose the entry
			// to restore; that many entries are then removed from the top. Example: after three
			// saves, -1 restores stateStack[2], the latest save, and removes one entry; -2
			// restores stateStack[1] and removes two, leaving one.
			int stackValue = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			// listCount keeps the size before the change so the removal loop below deletes from
			// the end of the list.
			int listCount = stackCount;
			stackCount = stackCount + stackValue;
			State state = stateStack[stackCount];
			xForm = state.GraphicMode;
			filledPolygon = state.FilledPolygon;
			penColor = state.PenColor;
			createFontIndirect = state.FontDetails;
			penWidth = state.PenWidth;
			invisiblePen = state.InvisiblePen;
			xMove = state.XMove;
			yMove = state.YMove;
			xScale = state.XScale;
			yScale = state.YScale;
			for (int index = 0; index < (Math.Abs(stackValue)); index++) {
				stateStack.RemoveAt(listCount - 1);
				listCount--;
			}
		}

		/// <summary>
		/// This method is used to World transform for Iso and Aniso mode
		/// </summary>
		/// <param name="buffer">Indicates the buffer which contains the original values</param>
		private void ReadSetWorldTransform(byte[] buffer) {
			// Replaces the whole world matrix with six 4-byte floats: the 2x2 part at offsets 0 to
			// 12 and the translation at 16 and 20. Shapes read afterwards use it in
			// ApplyTransform, the round-rectangle builder and the text explosion; shapes already
			// added keep their coordinates.
			xForm.EM11 = BitConverter.ToSingle(buffer, 0);
			xForm.EM12 = BitConverter.ToSingle(buffer, 4);
			xForm.EM21 = BitConverter.ToSingle(buffer, 8);
			xForm.EM22 = BitConverter.ToSingle(buffer, 12);
			xForm.EDx  = BitConverter.ToSingle(buffer, 16);
			xForm.EDy  = BitConverter.ToSingle(buffer, 20);
		}

		/// <summary>
		/// This method is used to multiplying the current matrix
		/// </summary>
		/// <param name="buffer">Indicates the buffer which contains the original values</param>
		private void ReadModifyWorldTransform(byte[] buffer) {
			// The incoming matrix uses the same layout, followed by a mode value at offset 24.
			// Mode 1 resets the current matrix to identity and ignores the incoming values, mode 2
			// composes incoming times current, mode 3 composes current times incoming, and any
			// other mode replaces the matrix outright with the incoming one.
			XForm xFormModifyDC = new XForm();
			XForm xFormNew      = new XForm();

			xFormModifyDC.EM11 = BitConverter.ToSingle(buffer, 0);
			xFormModifyDC.EM12 = BitConverter.ToSingle(buffer, 4);
			xFormModifyDC.EM21 = BitConverter.ToSingle(buffer, 8);
			xFormModifyDC.EM22 = BitConverter.ToSingle(buffer, 12);
			xFormModifyDC.EDx  = BitConverter.ToSingle(buffer, 16);
			xFormModifyDC.EDy  = BitConverter.ToSingle(buffer, 20);
			int modifyWorldTransformMode = MwmReader.ConvertByteValueToInt(buffer, 24, 4);
			if (modifyWorldTransformMode == 1) {
				xForm.EM11 = 1;
				xForm.EM22 = 1;
				xForm.EM12 = 0;
				xForm.EM21 = 0;
				xForm.EDx  = 0;
				xForm.EDy  = 0;
			} else if (modifyWorldTransformMode == 2) {
				// Example for mode 2: with a current pure translation of EDx 10 and an incoming
				// uniform scale of 2, EM11 becomes 2 and EDx = 1*0 + 0*0 + 10 = 10, so points are
				// doubled first and then shifted by 10.
				xFormNew.EM11 = (xFormModifyDC.EM11 * xForm.EM11) + (xFormModifyDC.EM12 * xForm.EM21);
				xFormNew.EM21 = (xFormModifyDC.EM21 * xForm.EM11) + (xFormModifyDC.EM22 * xForm.EM21);
				xFormNew.EM12 = (xFormModifyDC.EM11 * xForm.EM12) + (xFormModifyDC.EM12 * xForm.EM22);
				xFormNew.EM22 = (xFormModifyDC.EM21 * xForm.EM12) + (xFormModifyDC.EM22 * xForm.EM22);
				xFormNew.EDx  = (xForm.EM11 * xFormModifyDC.EDx ) + (xForm.EM21 * xFormModifyDC.EDy ) + xForm.EDx;
				xFormNew.EDy  = (xForm.EM12 * xFormModifyDC.EDx ) + (xForm.EM22 * xFormModifyDC.EDy ) + xForm.EDy;
				xForm = xFormNew;
			} else if (modifyWorldTransformMode == 3) {
				// Example for mode 3 with the same inputs: EM11 becomes 2 and EDx = 10*2 + 0 + 0 =
				// 20, so points are shifted first and then doubled, which shows the translation 20
				// instead of 10.
				xFormNew.EM11 = (xForm.EM11 * xFormModifyDC.EM11) + (xForm.EM12 * xFormModifyDC.EM21);
				xFormNew.EM21 = (xForm.EM21 * xFormModifyDC.EM11) + (xForm.EM22 * xFormModifyDC.EM21);
				xFormNew.EM12 = (xForm.EM11 * xFormModifyDC.EM12) + (xForm.EM12 * xFormModifyDC.EM22);
				xFormNew.EM22 = (xForm.EM21 * xFormModifyDC.EM12) + (xForm.EM22 * xFormModifyDC.EM22);
				xFormNew.EDx  = (xForm.EDx * xFormModifyDC.EM11 ) + (xForm.EDy * xFormModifyDC.EM21 ) + xFormModifyDC.EDx;
				xFormNew.EDy  = (xForm.EDx * xFormModifyDC.EM12 ) + (xForm.EDy * xFormModifyDC.EM22 ) + xFormModifyDC.EDy;
				xForm = xFormNew;
			} else {
				xForm = xFormModifyDC;
			}
		}

		#endregion
		#region Processing of Shape

		/// <summary>
        /// This method is used to close the figure
        /// </summary>
		private void ProcessCloseFigure() {
			// Closes the current figure by queuing a line from the current position back to the
			// last move-to point. The line is transformed now, like the other queued pieces, and
			// its presence as the last entry is what CreatePath later checks before marking a path
			// closed.
			IxtadorLine lastConnectedLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);

			lastConnectedLine.StartPoint.X = currentPosition.X;
			lastConnectedLine.StartPoint.Y = currentPosition.Y;
			lastConnectedLine.EndPoint.X = recentMoveToPosition.X;
			lastConnectedLine.EndPoint.Y = recentMoveToPosition.Y;
			if (invisiblePen) {
				lastConnectedLine.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}

			// A figure that already ends at its start point gets no extra zero-length line.
			if (!(lastConnectedLine.StartPoint.EqualXY(lastConnectedLine.EndPoint))) {
				lastConnectedLine = (IxtadorLine)ApplyTransform(lastConnectedLine);
				connectedShapes.Add(lastConnectedLine);
			}
			// closedPath stays true until CreateConnectedPath resets it, and the current position
			// is left where the last segment ended.
			closedPath = true;
			// The queue is flushed only when a run is marked as started; otherwise the pieces wait
			// for the next flush, which will still see closedPath set.
			if (connectedPathStarted) {
				if (connectedShapes.Count > 0) {
					CreateConnectedPath();
				}
				connectedPathStarted = false;
			}
		}

		/// <summary>
		/// This method is used to get Move To Point
		/// </summary>
		/// <param name="buffer">Indicates the buffer which contains the original values</param>
		private void ReadMoveToEx(byte[] buffer) {
			// Sets the current position from the payload, with Y passed through YCoordinate. A
			// move ends a run in progress: queued pieces are merged into a path and the flag is
			// cleared. When no run was marked, the flag is set instead.
			currentPosition.X = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			currentPosition.Y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 4, 4));
			if (connectedPathStarted) {
				if (connectedShapes.Count > 0) {
					CreateConnectedPath();
				}
				connectedPathStarted = false;
			} else {
				connectedPathStarted = true;
			}
			// The move target is remembered so a later close-figure record can draw back to it.
			recentMoveToPosition.X = currentPosition.X;
			recentMoveToPosition.Y = currentPosition.Y;
		}
		
		/// <summary>
		/// This method is used to get Draw a line from the current position to the specified position
		/// </summary>
		/// <param name="buffer">Indicates the buffer which contains the original values</param>
		/// <returns>IxtadorLine this object contains the type of Shape which is line</returns>
		private IxtadorLine ReadLineTo(byte[] buffer) {
			// Builds one line from the current position to the payload point, advances the current
			// position to that point and queues the transformed line. It always returns null, so
			// the dispatcher adds nothing directly; the line reaches the document only when
			// CreateConnectedPath merges the run. The current position keeps untransformed
			// coordinates, so the next piece also starts from raw values.
			IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
			connectedPathStarted = true;
			line.StartPoint.X = currentPosition.X;
			line.StartPoint.Y = currentPosition.Y;
			line.EndPoint.X = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			line.EndPoint.Y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 4, 4));
			currentPosition.X = line.EndPoint.X;
			currentPosition.Y = line.EndPoint.Y;
			if (invisiblePen) {
				line.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			line = (IxtadorLine)ApplyTransform(line);
			connectedShapes.Add(line);
			return null;
		}
		
		/// <summary>
        /// This method is used to get the point of IxtadorEllipticalArc.
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>IxtadorEllipticalArc this object contains the type of shape which is arc.</returns>
		private IxtadorEllipticalArc ReadShapeArc(byte[] buffer) {
			// Payload: bounding box at offsets 0 to 12, then the radial start point at 16 and 20
			// and the radial end point at 24 and 28, with every Y passed through YCoordinate. A
			// box whose width equals its absolute height is handled as a circle; otherwise it
			// becomes an axis-aligned ellipse. No world transform is applied here;
			// AddShapeIntoShapeDocument does that when the arc is returned.
			IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
			ellipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArcManipulator);
			float xLeft = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			float yTop = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 4, 4));
			float xRight = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			float yBottom = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 12, 4));
			float xRadialStart = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			float yRadialStart = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 20, 4));
			float xRadialEnd = MwmReader.ConvertByteValueToInt(buffer, 24, 4);
			float yRadialEnd = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 28, 4));
			if ((xRight - xLeft) == Math.Abs(yBottom - yTop)) {
				ellipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArcManipulator);
				ellipticalArc.CenterPoint.X = ((xRight + xLeft) / 2);
				ellipticalArc.CenterPoint.Y = ((yBottom + yTop) / 2);
				ellipticalArc.MajorLength = Math.Abs(xRight - ellipticalArc.CenterPoint.X);
				ellipticalArc.AxisAngle = 0;
				ellipticalArc.RatioMinorMajor = 1;
				// Each radial angle comes from Atan2 about the centre, with negative results
				// raised by DoublePI. Example: centre (50,50), start radial (100,50) gives 0 and
				// end radial (50,100) gives about 1.571, so SweepAngle = 0 - 1.571, a negative
				// quarter turn.
				float angleStart = (float)(Math.Atan2(yRadialStart - ellipticalArc.CenterPoint.Y, xRadialStart - ellipticalArc.CenterPoint.X));
				angleStart = (angleStart < 0f ? (DoublePI + angleStart) : angleStart);
				ellipticalArc.StartAngle = angleStart;
				angleStart = (float)(Math.Atan2(yRadialEnd - ellipticalArc.CenterPoint.Y, xRadialEnd - ellipticalArc.CenterPoint.X));
				angleStart = (angleStart < 0f ? (DoublePI + angleStart) : angleStart);
				ellipticalArc.SweepAngle = ellipticalArc.StartAngle - angleStart;
			} else {
				ellipticalArc.CenterPoint.X = ((xRight + xLeft) / 2);
				ellipticalArc.CenterPoint.Y = ((yBottom + yTop) / 2);
				ellipticalArc.AxisAngle = 0;
				float minor;
				float major;
                // The smaller half-extent becomes the minor axis and the larger the major, so the
                // ratio never exceeds 1. Example: half-extents of 100 across and 50 down give
                // MajorLength 100 and RatioMinorMajor 0.5. AxisAngle stays 0 even when the
                // vertical extent is the larger one.
                if (Math.Abs(yBottom - ellipticalArc.CenterPoint.Y) < Math.Abs(xRight - ellipticalArc.CenterPoint.X)) {
					minor = Math.Abs(yBottom - ellipticalArc.CenterPoint.Y);
					major = Math.Abs(xRight - ellipticalArc.CenterPoint.X);
				} else {
					minor = Math.Abs(xRight - ellipticalArc.CenterPoint.X);
					major = Math.Abs(yBottom - ellipticalArc.CenterPoint.Y);
				}
                ellipticalArc.MajorLength = major;
                ellipticalArc.RatioMinorMajor = minor / major;
				float angleStart = (float)Math.Atan2(yRadialStart - ellipticalArc.CenterPoint.Y, xRadialStart - ellipticalArc.CenterPoint.X);
				angleStart = (angleStart < 0f ? (DoublePI + angleStart) : angleStart);
                // Radial angles are converted with GetEllipticArcAngle before use, and unlike the
                // circle branch the sweep here is end minus start.
                ellipticalArc.StartAngle = GetEllipticArcAngle(angleStart, ellipticalArc.RatioMinorMajor);
				angleStart = (float)Math.Atan2(yRadialEnd - ellipticalArc.CenterPoint.Y, xRadialEnd - ellipticalArc.CenterPoint.X);
				angleStart = (angleStart < 0f ? (DoublePI + angleStart) : angleStart);
                ellipticalArc.SweepAngle = GetEllipticArcAngle(angleStart,ellipticalArc.RatioMinorMajor) - ellipticalArc.StartAngle;
			}
			if (invisiblePen) {
				ellipticalArc.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			// Inside a begin/end path bracket the arc gets zero thickness and background-colored
			// crisp edges and is kept for the compound path; returning null stops the dispatcher
			// from also adding it to the document.
			if (compoundPathStarted) {
				ellipticalArc.Thickness = 0;
				ellipticalArc.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(ellipticalArc);
				return null;
			} else {
				return ellipticalArc;
			}
		}

		/// <summary>
		/// This method is used to read Draws an arc
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>IxtadorEllipticalArc this object contains the type of shape which is arc</returns>
		private IxtadorEllipticalArc ReadArcTo(byte[] buffer) {
			// Uses the same geometry as ReadShapeArc but joins the connected run: the flag is set,
			// the transformed arc is queued in connectedShapes and null is returned. Only the
			// circle branch sets a manipulator here.
			IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
			connectedPathStarted = true;
			float xLeft = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			float yTop = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 4, 4));
			float xRight = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			float yBottom = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 12, 4));
			float xRadialStart = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			float yRadialStart = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 20, 4));
			float xRadialEnd = MwmReader.ConvertByteValueToInt(buffer, 24, 4);
			float yRadialEnd = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 28, 4));
			if ((xRight - xLeft) == Math.Abs(yBottom - yTop)) {
				ellipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArcManipulator);
				ellipticalArc.CenterPoint.X = ((xRight + xLeft) / 2);
				ellipticalArc.CenterPoint.Y = ((yBottom + yTop) / 2);
				ellipticalArc.MajorLength = Math.Abs(xRight - ellipticalArc.CenterPoint.X);
				ellipticalArc.AxisAngle = 0;
				ellipticalArc.RatioMinorMajor = 1;
				float angleStart = (float)(Math.Atan2(yRadialStart - ellipticalArc.CenterPoint.Y, xRadialStart - ellipticalArc.CenterPoint.X));
				angleStart = (angleStart < 0f ? DoublePI + angleStart : angleStart);
                ellipticalArc.StartAngle = angleStart;
				angleStart = (float)(Math.Atan2(yRadialEnd - ellipticalArc.CenterPoint.Y, xRadialEnd - ellipticalArc.CenterPoint.X));
				angleStart = (angleStart < 0f ? DoublePI + angleStart : angleStart);
                ellipticalArc.SweepAngle = ellipticalArc.StartAngle - angleStart;
			} else {
				ellipticalArc.CenterPoint.X = ((xRight + xLeft) / 2);
				ellipticalArc.CenterPoint.Y = ((yBottom + yTop) / 2);
				ellipticalArc.AxisAngle = 0;
				float minor;
				float major;
				if (Math.Abs(yBottom - ellipticalArc.CenterPoint.Y) < Math.Abs(xRight - ellipticalArc.CenterPoint.X)) {
					minor = Math.Abs(yBottom - ellipticalArc.CenterPoint.Y);
					major = Math.Abs(xRight - ellipticalArc.CenterPoint.X);
				} else {
					minor = Math.Abs(xRight - ellipticalArc.CenterPoint.X);
					major = Math.Abs(yBottom - ellipticalArc.CenterPoint.Y);
				}
				ellipticalArc.MajorLength = major;
                ellipticalArc.RatioMinorMajor = minor / major;
				float angleStart = (float)Math.Atan2(yRadialStart - ellipticalArc.CenterPoint.Y, xRadialStart - ellipticalArc.CenterPoint.X);
				angleStart = (angleStart < 0f ? DoublePI + angleStart : angleStart);
				ellipticalArc.StartAngle = GetEllipticArcAngle(angleStart, ellipticalArc.RatioMinorMajor);
				angleStart = (float)Math.Atan2(yRadialEnd - ellipticalArc.CenterPoint.Y, xRadialEnd - ellipticalArc.CenterPoint.X);
				angleStart = (angleStart < 0f ? DoublePI + angleStart : angleStart);
				ellipticalArc.SweepAngle = GetEllipticArcAngle(angleStart, ellipticalArc.RatioMinorMajor) - ellipticalArc.StartAngle;
			}
			
			// The current position moves to the radial end point, not to where the arc ends on the
			// ellipse, so a following LineTo starts from that radial point.
			currentPosition.X = xRadialEnd;
			currentPosition.Y = yRadialEnd;
			if (invisiblePen) {
				ellipticalArc.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			ellipticalArc = (IxtadorEllipticalArc)ApplyTransform(ellipticalArc);
			connectedShapes.Add(ellipticalArc);
			return null;
		}

		/// <summary>
		/// This method is used to read Create ellipse shape
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>IxtadorEllipticalArc this object contains the type of shape which is Ellipse</returns>
		private IxtadorEllipticalArc ReadShapeEllipse(byte[] buffer) {
			// Reads only the bounding box. The circle test compares the width with yTop minus
			// yBottom without an absolute value, so it depends on the sign YCoordinate leaves
			// between them. Equal values give a full circle with the circle manipulator; other
			// boxes give a full ellipse with the elliptical manipulator, both sweeping 2π from
			// angle 0.
			IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
			float xLeft = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			float yTop = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 4, 4));
			float xRight = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			float yBottom = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 12, 4));
			if ((xRight - xLeft) == (yTop - yBottom)) {
				ellipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircleManipulator);
				ellipticalArc.CenterPoint.X = ((xRight + xLeft) / 2);
				ellipticalArc.CenterPoint.Y = ((yBottom + yTop) / 2);
				ellipticalArc.MajorLength = Math.Abs(ellipticalArc.CenterPoint.X - xLeft);
				ellipticalArc.RatioMinorMajor = 1;
				ellipticalArc.StartAngle = 0;
				ellipticalArc.SweepAngle = (float)(2 * Math.PI);
				ellipticalArc.AxisAngle = 0;
			} else {
				ellipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalManipulator);
				ellipticalArc.CenterPoint.X = ((xRight + xLeft) / 2);
				ellipticalArc.CenterPoint.Y = ((yBottom + yTop) / 2);
				ellipticalArc.AxisAngle = 0;
				float minor;
				float major;
				// Minor and major are signed differences here, so their signs follow the box
				// orientation, and a ratio of two negatives is still positive. Example: a
				// half-width of 100 and a half-height of 40 give major 100 and ratio 0.4.
				if (Math.Abs(ellipticalArc.CenterPoint.Y - yBottom) < Math.Abs(xRight - ellipticalArc.CenterPoint.X)) {
					minor = ellipticalArc.CenterPoint.Y - yBottom;
					major = xRight - ellipticalArc.CenterPoint.X;
				} else {
					minor = xRight - ellipticalArc.CenterPoint.X;
					major = ellipticalArc.CenterPoint.Y - yBottom;
				}
				ellipticalArc.MajorLength = major;
				ellipticalArc.RatioMinorMajor = minor / major;
				ellipticalArc.StartAngle = 0;
				ellipticalArc.SweepAngle = (float)(2 * Math.PI);
				
			}
			if (invisiblePen) {
				ellipticalArc.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				ellipticalArc.Thickness = 0;
				ellipticalArc.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(ellipticalArc);
				return null;
			} else {
                return ellipticalArc;
            }
		}

		/// <summary>
		/// This method is used to read create a Shape Chord
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>IxtadorPath this object contains the Shape type of path</returns>
		private IxtadorPath ReadShapeChord(byte[] buffer) {
			// Builds a closed path from the arc of the same record followed by a straight segment
			// from the radial start to the radial end point. compoundPathStarted is cleared around
			// the ReadShapeArc call so the arc comes back as a value instead of being diverted
			// into compoundPathShapes. The flag is then restored so the finished chord itself
			// follows the bracket rule.
			IxtadorPath path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
			IxtadorPoint startPoint = new IxtadorPoint();
			IxtadorPoint endPoint = new IxtadorPoint();
			bool pathStarted = compoundPathStarted;
			compoundPathStarted = false;
			IxtadorEllipticalArc arc = ReadShapeArc(buffer);
			compoundPathStarted = pathStarted;
			// The radial points are read again from offsets 16 to 28 and serve as the chord's
			// endpoints and as the path's start point.
			startPoint.X = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			startPoint.Y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 20, 4));
			endPoint.X = MwmReader.ConvertByteValueToInt(buffer, 24, 4);
			endPoint.Y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 28, 4));

			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			polyline.Vertices.Add(new IxtadorPoint(startPoint.X, startPoint.Y));
			polyline.Vertices.Add(new IxtadorPoint(endPoint.X, endPoint.Y));
			path.StartPointOfPath = startPoint.Clone();
			path.SubpathList.Add(new EllipticalArcSubpath(arc));
			path.SubpathList.Add(new PolylineSubpath(polyline));
			path.Closed = true;
			if (invisiblePen) {
				path.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				path.Thickness = 0;
				path.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(path);
				return null;
			} else {
				return path;
			}
		}

        /// <summary>
        /// This method is used to get the Shape as Pie 
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>Path This object contains the type of shape as path</returns>
		private IxtadorPath ReadShapePie(byte[] buffer) {
			// Same construction as the chord, but the straight part runs from the radial start
			// through the box centre to the radial end, giving the two radii of a wedge. Example:
			// a box from 0,0 to 100,100 puts the middle vertex at (50,50) in converted
			// coordinates.
			IxtadorPoint startPoint = new IxtadorPoint();
			IxtadorPoint endPoint = new IxtadorPoint();
			IxtadorPath path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
			bool pathStarted = compoundPathStarted;
			compoundPathStarted = false;
			IxtadorEllipticalArc arc = ReadShapeArc(buffer);
			compoundPathStarted = pathStarted;
			float xLeft = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			float yTop = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 4, 4));
			float xRight = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			float yBottom = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 12, 4));
			startPoint.X = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			startPoint.Y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 20, 4));
			endPoint.X = MwmReader.ConvertByteValueToInt(buffer, 24, 4);
			endPoint.Y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 28, 4));
			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			polyline.Vertices.Add(new IxtadorPoint(startPoint.X, startPoint.Y));
			polyline.Vertices.Add(new IxtadorPoint((xRight + xLeft) / 2, (yBottom + yTop) / 2));
			polyline.Vertices.Add(new IxtadorPoint(endPoint.X, endPoint.Y));
			path.StartPointOfPath = startPoint.Clone();
			path.SubpathList.Add(new EllipticalArcSubpath(arc));
			path.SubpathList.Add(new PolylineSubpath(polyline));
			path.Closed = true;
			if (invisiblePen) {
				path.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				path.Thickness = 0;
				path.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(path);
				return null;
			} else {
				return path;
			}
		}

        /// <summary>
        /// This method is used to access multiple Bezier splines on the display
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>IxtadorBezierPath this object contains the shape type of Bezier path</returns>
		private IxtadorBezierPath ReadShapePolyBezier(byte[] buffer) {
			// Payload: bounding box at 0 to 12, point count at 16, then 8-byte points from 20. The
			// first point starts the path and each following group of three adds one cubic
			// segment, so a count of 7 yields two segments, and count/3 is the number of segments
			// expected. pointCount starts at -1 so the separately handled start point bumps it to
			// 0 before the first group.
			int pointCount = -1;
			int count = 0;
			IxtadorBezierPath bezierPath = null;
			IxtadorPoint[] points = new IxtadorPoint[3];
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			int bezierPointCount = countOfPoints / 3;
			// A count below 3 gives zero segments, so no path object is created.
			if (bezierPointCount != 0) {
				bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);

				for (int i = 20; i < ((countOfPoints * 8) + 20); i += 8) {
					float x = MwmReader.ConvertByteValueToInt(buffer, i, 4);
					float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 4, 4));
					if (i == 20) {
						bezierPath.ControlPoints.Add(new IxtadorPoint(x, y));
						bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
					} else {
						points[pointCount] = new IxtadorPoint(x, y);
					}
					// After each third point the segment's two control points and end point are
					// appended. pointCount returns to 0 only while more segments are expected, and
					// one CurveConnected mode is added per segment boundary. With 7 points the
					// modes are the initial one, one after the first segment and the final one
					// added below, three in all.
					if (pointCount == 2) {
						bezierPath.ControlPoints.Add(points[0]);
						bezierPath.ControlPoints.Add(points[1]);
						bezierPath.ControlPoints.Add(points[2]);
						count++;
						if (count < bezierPointCount) {
							bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
							pointCount = 0;
						}
					} else {
						pointCount++;
					}
				}
				if (invisiblePen) {
					bezierPath.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				}
				bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
			}
			if (compoundPathStarted) {
				bezierPath.Thickness = 0;
				bezierPath.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(bezierPath);
				return null;
			} else {
				return bezierPath;
			}
		}

        /// <summary>
        /// This method is used to access multiple Bezier splines on the display, beginning at the current position 
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>IxtadorBezierPath this object contains the shape type of Bezier Path</returns>
		private IxtadorBezierPath ReadShapePolyBezierTo(byte[] buffer) {
			// Unlike the plain variant, the start point is the current position and every payload
			// point belongs to a segment, so a count of 6 gives two segments. The loop stops once
			// count/3 segments are complete, ignoring any leftover points, and moves the current
			// position to the last end point. The transformed result is queued in connectedShapes
			// and null is returned.
			int pointCount = 0;
			int count = 0;
			IxtadorPoint[] points = new IxtadorPoint[3];
			connectedPathStarted = true;
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			int bezierPoints = countOfPoints / 3;
			if (bezierPoints != 0) {
				IxtadorBezierPath bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
				bezierPath.ControlPoints.Add(new IxtadorPoint(currentPosition.X, currentPosition.Y));
				bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);

				for (int i = 20; i < ((countOfPoints * 8) + 20); i += 8) {
					float x = MwmReader.ConvertByteValueToInt(buffer, i, 4);
					float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 4, 4));
					
					points[pointCount] = new IxtadorPoint(x, y);
					if (pointCount == 2) {
						bezierPath.ControlPoints.Add(points[0]);
						bezierPath.ControlPoints.Add(points[1]);
						bezierPath.ControlPoints.Add(points[2]);
						count++;
						if (count >= bezierPoints) {
							currentPosition.X = x;
							currentPosition.Y = y;
							break;
						} else {
							bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
							pointCount = 0;
						}
					} else {
						pointCount++;
					}
				}
				if (invisiblePen) {
					bezierPath.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				}
				bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
				bezierPath = (IxtadorBezierPath)ApplyTransform(bezierPath);
				connectedShapes.Add(bezierPath);
			}

			return null;
		}

        /// <summary>
        /// This method is used to access multiple Bezier splines on the display
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>IxtadorBezierPath this object contains the shape type of Bezier path </returns>
		private IxtadorBezierPath ReadShapePolyBezier16(byte[] buffer) {
			// Same as ReadShapePolyBezier except that each point is a pair of 2-byte values, 4
			// bytes per point, so the loop ends at count*4 + 20.
			int pointCount = -1;
			int count = 0;
			IxtadorPoint[] points = new IxtadorPoint[3];
			IxtadorBezierPath bezierPath = null;
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			int bezierPoints = countOfPoints / 3;
			if (bezierPoints != 0) {
				bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);

				for (int i = 20; i < ((countOfPoints * 4) + 20); i += 4) {
					float x = MwmReader.ConvertByteValueToInt(buffer, i, 2);
					float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 2, 2));
					if (i == 20) {
						bezierPath.ControlPoints.Add(new IxtadorPoint(x, y));
						bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
					} else {
						points[pointCount] = new IxtadorPoint(x, y);
					}
					if (pointCount == 2) {
						bezierPath.ControlPoints.Add(points[0]);
						bezierPath.ControlPoints.Add(points[1]);
						bezierPath.ControlPoints.Add(points[2]);
						count++;
						if (count < bezierPoints) {
							bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
							pointCount = 0;
						}
					} else {
						pointCount++;
					}
				}
				if (invisiblePen) {
					bezierPath.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				}
				bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
			}
			if (compoundPathStarted) {
				bezierPath.Thickness = 0;
				bezierPath.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(bezierPath);
				return null;
			} else {
				return bezierPath;
			}
		}

        /// <summary>
        /// This method is used to access multiple Bezier splines on the display
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>IxtadorBezierPath this object contains the shape type of Bezier path</returns>
		private IxtadorBezierPath ReadShapePolyBezierTo16(byte[] buffer) {
			// Same as ReadShapePolyBezierTo with 2-byte coordinates, but a path is created
			// whenever the count is nonzero, so one or two points give a path holding only the
			// start point. Resetting pointCount to -1 lets the shared increment at the end of the
			// loop bring it back to 0. The current position moves only when the last expected
			// segment completes.
			int pointCount = 0;
			int count = 0;
			IxtadorPoint[] points = new IxtadorPoint[3];
			connectedPathStarted = true;
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			if (countOfPoints != 0) {
				int bezierPoints = countOfPoints / 3;
				IxtadorBezierPath bezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
				bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
				bezierPath.ControlPoints.Add(new IxtadorPoint(currentPosition.X, currentPosition.Y));

				for (int i = 20; i < ((countOfPoints * 4) + 20); i += 4) {
					float x = MwmReader.ConvertByteValueToInt(buffer, i, 2);
					float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 2, 2));
					points[pointCount] = new IxtadorPoint(x, y);
					if (pointCount == 2) {
						bezierPath.ControlPoints.Add(points[0]);
						bezierPath.ControlPoints.Add(points[1]);
						bezierPath.ControlPoints.Add(points[2]);
						count++;
						if (count < bezierPoints) {
							pointCount = -1;
							bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
						} else {
							currentPosition.X = x;
							currentPosition.Y = y;
						}
					}
					pointCount++;
				}
				bezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
				if (invisiblePen) {
					bezierPath.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				}
				bezierPath = (IxtadorBezierPath)ApplyTransform(bezierPath);
				connectedShapes.Add(bezierPath);
			}
			return null;
		}

		/// <summary>
		/// This method is used to create a polygon consisting of two or more points (vertices) connected by straight lines
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>IxtadorPolyline this object contains the shape type as Polyline</returns>
		private IxtadorPolyline ReadShapePolygon(byte[] buffer) {
			// Reads the count at 16 and 8-byte points from 20 into a polyline. Three or more
			// vertices make it closed, while one or two stay open; the closing edge comes from
			// Closed rather than from repeating the first vertex.
			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			for (int i = 20; i < ((countOfPoints * 8) + 20); i += 8) {
				float x = MwmReader.ConvertByteValueToInt(buffer, i, 4);
				float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 4, 4));
				polyline.Vertices.Add(new IxtadorPoint(x, y));
			}
			if (polyline.Vertices.Count > 2) {
				polyline.Closed = true;
			}
			if (invisiblePen) {
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				polyline.Thickness = 0;
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(polyline);
				return null;
			} else {
				return polyline;
			}
		}

        /// <summary>
        /// This method is used to create a polygon consisting of two or more points
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>Polyline this object contains the type Shape.Shape as Shape.Polyline</returns>
		private IxtadorPolyline ReadShapePolygon16(byte[] buffer) {
			// Same as ReadShapePolygon but with 2-byte coordinates, 4 bytes per point.
			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			for (int i = 20; i < ((countOfPoints * 4) + 20); i += 4) {
				float x = MwmReader.ConvertByteValueToInt(buffer, i, 2);
				float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 2, 2));
				polyline.Vertices.Add(new IxtadorPoint(x, y));
			}
			if (polyline.Vertices.Count > 2) {
				polyline.Closed = true;
			}
			if (invisiblePen) {
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				polyline.Thickness = 0;
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(polyline);
				return null;
			} else {
				return polyline;
			}
		}

        /// <summary>
        /// This method is used to create two or more outlined, filled polygons
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>Polygon This object contains the type Shape as Polygon</returns>
		private IxtadorShape ReadShapePolyPolygon(byte[] buffer) {
			// Layout: polygon count at 16, total point count at 20 (not read), one 4-byte point
			// count per polygon from 24, then all points packed in order. Example: counts 3 and 4
			// sit at 24 and 28 and points start at 32; the first polygon reads 32 to 55 and the
			// second 56 to 87. More than one polygon produces a compound path; exactly one is
			// returned immediately as a plain polyline with only the invisible-pen flag applied.
			IxtadorGroup groupShape = null;
			int countOfPolyGon = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			if (countOfPolyGon > 1) {
				groupShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.CompoundPath);
			}
			// count is the running byte offset of the next polygon's first point; it advances by
			// each polygon's point count times 8.
			int count = (countOfPolyGon * 4) + 24;
			for (int i = 24; i < ((countOfPolyGon * 4) + 24); i += 4) {
				IxtadorPolyline polygon = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
				int numberOfPolygonPoint = MwmReader.ConvertByteValueToInt(buffer, i, 4);
				for (int j = count; j < (numberOfPolygonPoint * 8) + count; j += 8) {
					float x = MwmReader.ConvertByteValueToInt(buffer, j, 4);
					float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, j + 4, 4));
					polygon.Vertices.Add(new IxtadorPoint(x, y));
				}
				if (polygon.Vertices.Count > 2) {
					polygon.Closed = true;
				}
				count = (numberOfPolygonPoint * 8) + count;
				if (groupShape == null) {
					if (invisiblePen) {
						polygon.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
					}
					return polygon;
				}
				groupShape.ShapeList.Add(polygon);
			}
			if (invisiblePen) {
				groupShape.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			// Inside a path bracket every member gets zero thickness and black, and the group
			// itself is diverted to compoundPathShapes.
			if (compoundPathStarted) {
				SetThicknessOfCompoundPath(groupShape, 0);
				SetStrokeColorOfCompoundPath(groupShape, Color.Black.ToArgb());
				groupShape.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(groupShape);
				return null;
			} else {
				return groupShape;
			}
		}

        /// <summary>
        /// This method is used to create two or more outlined, filled polygons
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>Polygon This object contains the type Shape as Shape.Polygon</returns>
		private IxtadorShape ReadShapePolyPolygon16(byte[] buffer) {
			// Same layout as ReadShapePolyPolygon with 2-byte coordinates, 4 bytes per point.
			// Unlike the 32-bit variant, every polygon is marked closed whatever its vertex count.
			IxtadorGroup groupShape = null;
			int countOfPolyGon = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			if (countOfPolyGon > 1) {
				groupShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.CompoundPath);
			}
			int count = (countOfPolyGon * 4) + 24;
			for (int i = 24; i < ((countOfPolyGon * 4) + 24); i += 4) {
				IxtadorPolyline polygon = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
				int numberOfPolygonPoint = MwmReader.ConvertByteValueToInt(buffer, i, 4);
				for (int j = count; j < (numberOfPolygonPoint * 4) + count; j += 4) {
					float x = MwmReader.ConvertByteValueToInt(buffer, j, 2);
					float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, j + 2, 2));
					polygon.Vertices.Add(new IxtadorPoint(x, y));
				}
				polygon.Closed = true;
				count = (numberOfPolygonPoint * 4) + count;
				if (groupShape == null) {
					if (invisiblePen) {
						polygon.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
					}
					return polygon;
				}
				groupShape.ShapeList.Add(polygon);
			}
			if (invisiblePen) {
				groupShape.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				SetThicknessOfCompoundPath(groupShape, 0);
				groupShape.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				SetStrokeColorOfCompoundPath(groupShape, Color.Black.ToArgb());
				compoundPathShapes.Add(groupShape);
				return null;
			} else {
				return groupShape;
			}
		}

		/// <summary>
		/// This method is used to create PolyLine Shape
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>PolyLine this object contains the shape type as </returns>
		private IxtadorPolyline ReadShapePolyline(byte[] buffer) {
			// Builds an open polyline from the count at 16 and 8-byte points from 20; vertices
			// keep record order and nothing is closed.
			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			for (int i = 20; i < ((countOfPoints * 8) + 20); i += 8) {
				float x = MwmReader.ConvertByteValueToInt(buffer, i, 4);
				float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 4, 4));
				polyline.Vertices.Add(new IxtadorPoint(x, y));
			}
			if (invisiblePen) {
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				polyline.Thickness = 0;
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(polyline);
				return null;
			} else {
				return polyline;
			}
		}

		/// <summary>
		/// This method is used to create a Shape.Polyline consisting of two or more points
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>PolyLine this object contains the shape type as Shape.PolyLine</returns>
		private IxtadorPolyline ReadShapePolylineTo(byte[] buffer) {
			// Starts at the current position and then appends every payload point, so n points
			// give n+1 vertices and the first one repeats the end of the previous piece.
			// CreateConnectedPath relies on that and drops the first vertex of each following
			// polyline. The current position moves to the last point, or to (0,0) when the count
			// is zero, because x and y start at 0.
			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			float x = 0;
			float y = 0;
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			connectedPathStarted = true;
			polyline.Vertices.Add(new IxtadorPoint(currentPosition.X, currentPosition.Y));
			for (int i = 20; i < ((countOfPoints * 8) + 20); i += 8) {
				x = MwmReader.ConvertByteValueToInt(buffer, i, 4);
				y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 4, 4));
				polyline.Vertices.Add(new IxtadorPoint(x, y));
			}
			currentPosition.X = x;
			currentPosition.Y = y;
			if (invisiblePen) {
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			polyline = (IxtadorPolyline)ApplyTransform(polyline);
			connectedShapes.Add(polyline);
			return null;
		}

        /// <summary>
        /// This method is used to create a Shape.Polyline consisting of two or more points (vertices) connected by straight lines
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
        /// <returns>Shape.PolyLine this object contains the shape type as Shape.Polyline</returns>
		private IxtadorPolyline ReadShapePolyline16(byte[] buffer) {
			// Same as ReadShapePolyline with 2-byte coordinates, 4 bytes per point.
			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			for (int i = 20; i < ((countOfPoints * 4) + 20); i += 4) {
				float x = MwmReader.ConvertByteValueToInt(buffer, i, 2);
				float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 2, 2));
				polyline.Vertices.Add(new IxtadorPoint(x, y));
			}
			if (invisiblePen) {
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				polyline.Thickness = 0;
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(polyline);
				return null;
			} else {
				return polyline;
			}
		}

		/// <summary>
		/// This method is used to create a Polyline consisting of two or more points
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>PolyLine this object contains the type as Polyline</returns>
		private IxtadorPolyline ReadShapePolylineTo16(byte[] buffer) {
			// Same as ReadShapePolylineTo with 2-byte coordinates; it also queues the transformed
			// polyline and returns null.
			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			float x = 0;
			float y = 0;
			int countOfPoints = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			connectedPathStarted = true;
			polyline.Vertices.Add(new IxtadorPoint(currentPosition.X, currentPosition.Y));
			for (int i = 20; i < ((countOfPoints * 4) + 20); i += 4) {
				x = MwmReader.ConvertByteValueToInt(buffer, i, 2);
				y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, i + 2, 2));
				polyline.Vertices.Add(new IxtadorPoint(x, y));
			}
			currentPosition.X = x;
			currentPosition.Y = y;
			if (invisiblePen) {
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			polyline = (IxtadorPolyline)ApplyTransform(polyline);
			connectedShapes.Add(polyline);
			return null;
		}

		/// <summary>
		/// This method is used to create two or more series of connected polylines
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>Group this object contains the type of shape as Shape.Group</returns>
		private IxtadorShape ReadShapePolyPolyline(byte[] buffer) {
			// Same layout as the poly-polygon record, but the sub-polylines stay open. More than
			// one yields a compound path with one polyline per count entry; a single one is
			// returned immediately.
			IxtadorGroup groupShape = null;
			int countOfPolyLines = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			if (countOfPolyLines > 1) {
				groupShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.CompoundPath);
			}
			int count = (countOfPolyLines * 4) + 24;
			for (int i = 24; i < ((countOfPolyLines * 4) + 24); i += 4) {
				IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
				int numberOfPolyLinePoint = MwmReader.ConvertByteValueToInt(buffer, i, 4);
				for (int j = count; j < ((numberOfPolyLinePoint * 8) + count); j += 8) {
					float x = MwmReader.ConvertByteValueToInt(buffer, j, 4);
					float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, j + 4, 4));
					polyline.Vertices.Add(new IxtadorPoint(x, y));
				}
				count = (numberOfPolyLinePoint * 8) + count;
				if (groupShape == null) {
					if (invisiblePen) {
						polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
					}
					return polyline;
				}

				groupShape.ShapeList.Add(polyline);
			}
			if (invisiblePen) {
				groupShape.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				SetThicknessOfCompoundPath(groupShape, 0);
				groupShape.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				SetStrokeColorOfCompoundPath(groupShape, Color.Black.ToArgb());
				compoundPathShapes.Add(groupShape);
				return null;
			} else {
				return groupShape;
			}
		}
		
		/// <summary>
		/// This method is used to create and draw two or more series of connected lines
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>Group This object contains the type Shape as Shape.Group</returns>
		private IxtadorShape ReadShapePolyPolyline16(byte[] buffer) {
			// Same as ReadShapePolyPolyline with 2-byte coordinates, so the point area advances by
			// 4 bytes per point.
			IxtadorGroup groupShape = null;
			int countOfPolyLines = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			if (countOfPolyLines > 1) {
				groupShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.CompoundPath);
			}
			int count = (countOfPolyLines * 4) + 24;
			for (int i = 24; i < ((countOfPolyLines * 4) + 24); i += 4) {
				IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
				int numberOfPolyLinePoint = MwmReader.ConvertByteValueToInt(buffer, i, 4);
				for (int j = count; j < ((numberOfPolyLinePoint * 4) + count); j += 4) {
					float x = MwmReader.ConvertByteValueToInt(buffer, j, 2);
					float y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, j + 2, 2));
					polyline.Vertices.Add(new IxtadorPoint(x, y));
				}
				count = (numberOfPolyLinePoint * 4) + count;
				if (groupShape == null) {
					if (invisiblePen) {
						polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
					}
					return polyline;
				}

				groupShape.ShapeList.Add(polyline);
			}
			if (invisiblePen) {
				groupShape.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				SetThicknessOfCompoundPath(groupShape, 0);
				groupShape.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				SetStrokeColorOfCompoundPath(groupShape, Color.Black.ToArgb());
				compoundPathShapes.Add(groupShape);
				return null;
			}
			return groupShape;
		}
		
		/// <summary>
		/// This method is used to create a 4 sided rectangle
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>PolyLine this object contains the Type of Shape as PolyLine</returns>
		private IxtadorPolyline ReadShapeRectangle(byte[] buffer) {
			// Builds a closed four-vertex polyline from the box, going top-left, top-right,
			// bottom-right, bottom-left in converted coordinates, and gives it a rectangle
			// manipulator.
			IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			float xLeft = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			float yTop = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 4, 4));
			float xRight = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			float yBottom = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 12, 4));
			polyline.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.RectangleManipulator);
			polyline.Vertices.Add(new IxtadorPoint(xLeft, yTop));
			polyline.Vertices.Add(new IxtadorPoint(xRight, yTop));
			polyline.Vertices.Add(new IxtadorPoint(xRight, yBottom));
			polyline.Vertices.Add(new IxtadorPoint(xLeft, yBottom));
			polyline.Closed = true;
			if (invisiblePen) {
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				polyline.Thickness = 0;
				polyline.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(polyline);
				return null;
			} else {
				return polyline;
			}
		}

		/// <summary>
		/// This method is used to convert ReadShapeRoundRect to path
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>Path this object contains the type of Shape as Shape.Path</returns>
		private IxtadorPath ReadShapeRoundRect(byte[] buffer) {
			// Builds a closed path of four straight edges and four quarter arcs. The corner size
			// at offsets 16 and 20 is halved into radii, width being the horizontal radius and
			// height the vertical one. Unlike the other shape readers, each piece is flipped,
			// transformed by the world matrix and flipped back as it is built.
			IxtadorPath path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
			float xLeft = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			float yTop = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 4, 4));
			float xRight = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			float yBottom = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 12, 4));
			float width = MwmReader.ConvertByteValueToInt(buffer, 16, 4) / 2f;
			float height = MwmReader.ConvertByteValueToInt(buffer, 20, 4) / 2f;

			IxtadorPolyline polyline1 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			// Example: a box spanning x 0 to 100 with a 20 by 10 corner gives radii 10 and 5; the
			// right edge runs at x 100 from yBottom + 5 to yTop - 5, and the first arc is centred
			// at (90, yTop - 5), sweeping 0 to π/2.
			polyline1.Vertices.Add(new IxtadorPoint(xRight, yBottom + height));
			polyline1.Vertices.Add(new IxtadorPoint(xRight, yTop - height));
			ResetShapeYCoordinates(polyline1);
			polyline1 = (IxtadorPolyline)polyline1.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(polyline1);
			path.SubpathList.Add(new PolylineSubpath(polyline1));
			// The path starts at the first vertex of the transformed right edge, which is also
			// where the last corner arc ends.
			path.StartPointOfPath = polyline1.Vertices[0].Clone();

			IxtadorPoint centerPoint1 = new IxtadorPoint((xRight - width), (yTop - height));
			// SetEllipticalArc receives height as its minor and width as its major argument, so
			// RatioMinorMajor is the vertical radius over the horizontal one; radii 10 and 5 give
			// 0.5.
			IxtadorEllipticalArc ellipticalArc1 = SetEllipticalArc(centerPoint1, height, width, 0, (float)(Math.PI / 2));
			ResetShapeYCoordinates(ellipticalArc1);
			ellipticalArc1 = (IxtadorEllipticalArc)ellipticalArc1.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(ellipticalArc1);
			path.SubpathList.Add(new EllipticalArcSubpath(ellipticalArc1));

			polyline1 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			polyline1.Vertices.Add(new IxtadorPoint((xRight - width), yTop));
			polyline1.Vertices.Add(new IxtadorPoint((xLeft + width), yTop));
			ResetShapeYCoordinates(polyline1);
			polyline1 = (IxtadorPolyline)polyline1.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(polyline1);
			path.SubpathList.Add(new PolylineSubpath(polyline1));

			IxtadorPoint centerPoint2 = new IxtadorPoint((xLeft + width), (yTop - height));
			IxtadorEllipticalArc ellipticalArc2 = SetEllipticalArc(centerPoint2, height, width, (float)(Math.PI / 2), Pi);
			ResetShapeYCoordinates(ellipticalArc2);
			ellipticalArc2 = (IxtadorEllipticalArc)ellipticalArc2.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(ellipticalArc2);
			path.SubpathList.Add(new EllipticalArcSubpath(ellipticalArc2));

			polyline1 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			polyline1.Vertices.Add(new IxtadorPoint(xLeft, (yTop - height)));
			polyline1.Vertices.Add(new IxtadorPoint(xLeft, (yBottom + height)));
			ResetShapeYCoordinates(polyline1);
			polyline1 = (IxtadorPolyline)polyline1.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(polyline1);
			path.SubpathList.Add(new PolylineSubpath(polyline1));

			IxtadorPoint centerPoint3 = new IxtadorPoint((xLeft + width), (yBottom + height));
			IxtadorEllipticalArc ellipticalArc3 = SetEllipticalArc(centerPoint3, height, width, Pi, (float)((3 * Math.PI) / 2));
			ResetShapeYCoordinates(ellipticalArc3);
			ellipticalArc3 = (IxtadorEllipticalArc)ellipticalArc3.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(ellipticalArc3);
			path.SubpathList.Add(new EllipticalArcSubpath(ellipticalArc3));

			polyline1 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
			polyline1.Vertices.Add(new IxtadorPoint((xLeft + width), yBottom));
			polyline1.Vertices.Add(new IxtadorPoint((xRight - width), yBottom));
			ResetShapeYCoordinates(polyline1);
			polyline1 = (IxtadorPolyline)polyline1.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(polyline1);
			path.SubpathList.Add(new PolylineSubpath(polyline1));

			IxtadorPoint centerPoint4 = new IxtadorPoint((xRight - width), (yBottom + height));
			IxtadorEllipticalArc ellipticalArc4 = SetEllipticalArc(centerPoint4, height, width, (float)((3 * Math.PI) / 2), (float)(2 * Math.PI));
			ResetShapeYCoordinates(ellipticalArc4);
			ellipticalArc4 = (IxtadorEllipticalArc)ellipticalArc4.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(ellipticalArc4);
			path.SubpathList.Add(new EllipticalArcSubpath(ellipticalArc4));
			path.Closed = true;
			if (invisiblePen) {
				path.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			if (compoundPathStarted) {
				path.Thickness = 0;
				path.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(path);
				return null;
			} else {
				return path;
			}
		}

		#endregion

		#region Processing of Text
		
		/// <summary>
		/// This method is used to ReadExtTextOuta
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		/// <returns>IxtadorText this object contains the shape type as IxtadorText</returns>
		private IxtadorText ReadExtTextOutA(byte[] buffer) {
			// Payload as read: mode value at 16, two float scales at 20 and 24, reference point at
			// 28 and 32, character count at 36, and one byte per character from 68. The count is
			// made positive and capped at the bytes available after offset 68. Each byte becomes
			// one character carrying the current font name, height, style and orientation, and the
			// list is turned into RTF for the text shape.
			IxtadorText textNew = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
			IList<CharacterSetting> characterSettingList = new List<CharacterSetting>();
			int countOfCharcters = Math.Abs(MwmReader.ConvertByteValueToInt(buffer, 36, 4));
			countOfCharcters = Math.Min(countOfCharcters, Math.Max(buffer.Length - 68, 0));
            char[] characterOut = new char[countOfCharcters];
            IxtadorPoint textLocation = new IxtadorPoint();
			RtfGenerator generator = new RtfGenerator();
			// A temporary native text handle laid out with the current font and the single letter
			// A supplies ascent and descent for vertical placement; it is released before any
			// shape data is built.
			IntPtr handle = TextNativeMethods.CreateAndInitializeTextHandle();
			TextNativeMethods.FinishText(handle);
			TextNativeMethods.SetDefaults(handle);
			TextNativeMethods.SetFontFace(handle, createFontIndirect.FontFaceName);
			TextNativeMethods.SetFontStyle(handle, createFontIndirect.TextFontStyle);
			TextNativeMethods.SetTextHeight(handle, createFontIndirect.Height);
			TextNativeMethods.AppendCharacters(handle, "A");
			CharacterLineGapInfo[] gapInfoArray = TextUtil.GetCharacterLineGaps(handle);
			TextNativeMethods.FinishText(handle);
			TextNativeMethods.ReleaseTextHandle(handle);
			// Both metrics are divided by IntegerScale and the descent is negated. lineHeight, a
			// field, is overwritten on every text record.
			float dAscent = (float)((gapInfoArray[0].Ascent / TextNativeMethods.IntegerScale) * 1);
			float dDecent = (float)((gapInfoArray[0].Decent / TextNativeMethods.IntegerScale) * -1);
			lineHeight = dAscent;
            textNew.TextAngle = createFontIndirect.Escapement;
			int option = MwmReader.ConvertByteValueToInt(buffer, 16, 4);
			textLocation.X = MwmReader.ConvertByteValueToInt(buffer, 28, 4);
            // The reference Y is shifted by one ascent. With alignment active, top alignment
            // subtracts the ascent plus the negated descent, and baseline alignment adds a quarter
            // of the ascent minus that value. Example: ascent 8 and raw descent 2 give dDecent -2;
            // top gives Y + 8 - 6 = Y + 2, and baseline gives Y + 8 + 2.5 = Y + 10.5.
            textLocation.Y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 32, 4)) + lineHeight;
			if (alignedTextFound || considerAlignment) {
				if (verticalAlign == TextVerticalAlign.top) {
					textLocation.Y -= (lineHeight + dDecent);
				} else {
					if (verticalAlign == TextVerticalAlign.baseline) {
						textLocation.Y += (float)(0.25 * (dAscent - dDecent));
					}
				}
				textNew.HorizontalAlign = horizontalAlign;
				// alignedTextFound is cleared after one use, so an alignment record affects only
				// the next text, unless considerAlignment keeps alignment active.
				alignedTextFound = false;
			}
			textNew.SetLocation(textLocation);
			// The two payload floats become the text's X and Y scale only when the mode value is
			// 1.
			if (option == 1) {
			textNew.ScaleX = BitConverter.ToSingle(buffer, 20);
			textNew.ScaleY = BitConverter.ToSingle(buffer, 24);
			}
			textNew.TextBoxHeight = createFontIndirect.Height;

			for (int i = 0; i < countOfCharcters; i++) {
				CharacterSetting character = new CharacterSetting();
				// Each byte is cast straight to a char, so byte values map one to one onto the
				// first 256 code points.
				character.Character = (char)buffer[68 + i];
				character.FontFaceName = createFontIndirect.FontFaceName;
				character.TextHeight = createFontIndirect.Height;
				character.FontStyle = createFontIndirect.TextFontStyle;
				character.CharacterRotation = createFontIndirect.Orientation;
				characterSettingList.Add(character);
				characterOut[i] = (char)buffer[68 + i];
			}
			textNew.Text = generator.GenerateRtf(characterSettingList);
			return textNew;
		}

		/// <summary>
		/// This method is used to Output the Text in Shape.Text
		/// </summary>
		/// <param name="buffer">Indicates the buffer which contains the original values.</param>
		/// <returns>IxtadorText this object contains the shape type as IxtadorText</returns>
		private IxtadorShape ReadExtTextOutW(byte[] buffer) {
			// Uses the same placement logic as the single-byte reader, but characters are 2-byte
			// code units starting at offset 68, character rotation is not set, and the scale
			// floats are not read.
			IxtadorText textNew = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
			int position = 68;
			int count = 0;

			IList<CharacterSetting> characterSettingList = new List<CharacterSetting>();
			int countOfCharcters = Math.Abs(MwmReader.ConvertByteValueToInt(buffer, 36, 4));
			IxtadorPoint textLocation = new IxtadorPoint();
			RtfGenerator generator = new RtfGenerator();

			IntPtr handle = TextNativeMethods.CreateAndInitializeTextHandle();
			TextNativeMethods.FinishText(handle);
			TextNativeMethods.SetDefaults(handle);
			TextNativeMethods.SetFontFace(handle, createFontIndirect.FontFaceName);
			TextNativeMethods.SetFontStyle(handle, createFontIndirect.TextFontStyle);
			TextNativeMethods.SetTextHeight(handle, createFontIndirect.Height);
			TextNativeMethods.AppendCharacters(handle, "A");
			CharacterLineGapInfo[] gapInfoArray = TextUtil.GetCharacterLineGaps(handle);
			TextNativeMethods.FinishText(handle);
			TextNativeMethods.ReleaseTextHandle(handle);

			float dAscent = (float)((gapInfoArray[0].Ascent / TextNativeMethods.IntegerScale) * 1);
			float dDecent = (float)((gapInfoArray[0].Decent / TextNativeMethods.IntegerScale) * -1);
			lineHeight = dAscent;
            textNew.TextAngle = createFontIndirect.Escapement;
			textLocation.X = MwmReader.ConvertByteValueToInt(buffer, 28, 4);
            textLocation.Y = YCoordinate(MwmReader.ConvertByteValueToInt(buffer, 32, 4)) + lineHeight;
			if (alignedTextFound || considerAlignment) {
				if (verticalAlign == TextVerticalAlign.top) {
					textLocation.Y -= (lineHeight + dDecent);
				} else {
					if (verticalAlign == TextVerticalAlign.baseline) {
						textLocation.Y += (float)(0.25 * (dAscent - dDecent));
					}
				}
				textNew.HorizontalAlign = horizontalAlign;
				alignedTextFound = false;
			}
			textNew.SetLocation(textLocation);
			textNew.TextBoxHeight = createFontIndirect.Height;
			while (count < countOfCharcters) {
				CharacterSetting character = new CharacterSetting();
				// Each character is the 2-byte value at position, which advances by 2 per
				// character.
				character.Character = (char)BitConverter.ToUInt16(buffer, position);
				character.FontFaceName =  createFontIndirect.FontFaceName;
				character.TextHeight = createFontIndirect.Height;
				character.FontStyle = createFontIndirect.TextFontStyle;
				characterSettingList.Add(character);
				count++;
				position += 2;
			}
			textNew.Text = generator.GenerateRtf(characterSettingList);
			return textNew;
		}

		/// <summary>
		/// This method is used to read properties of text-alignment from the buffer.
		/// </summary>
		/// <param name="buffer">Indicates the buffer which contains the original values.</param>
		private void ReadSetTextAlign(byte[] buffer) {
			// Splits the alignment value into horizontal candidates (0, 2, 6) and vertical
			// candidates (0, 8, 24), then accepts the pair whose bitwise OR equals the value
			// exactly. Horizontal 2 maps to right, 6 to center and 0 to left; vertical 8 maps to
			// baseline, 24 to bottom and 0 to top. When no pair matches, both alignments keep
			// their previous values.
			bool baselineOption = false;
			bool bottomOption = false;
			bool topOption = false;
			bool centerOption = false;
			bool rightOption = false;
			List<byte> horizontalOption = new List<byte>();
			List<byte> verticalOption = new List<byte>();
			// Marks that the next text record should apply the stored alignment.
			alignedTextFound = true;
			int presentTextAlign = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			// For vertical fonts the same bits are collected into differently named flags, and
			// considerAlignment is left unchanged; the mapping at the end is identical in both
			// branches.
			if (verticalText) {
				if ((presentTextAlign & 2) == 2) {
					horizontalOption.Add(2);
					centerOption = true;
				}
				if ((presentTextAlign & 6) == 6) {
					horizontalOption.Add(6);
					bottomOption = true;
				}
				if ((presentTextAlign & 0) == 0 && !(centerOption) && !(bottomOption)) {
					horizontalOption.Add(0);
				}
				if ((presentTextAlign & 8) == 8) {
					verticalOption.Add(8);
					topOption = true;
				}
				if ((presentTextAlign & 24) == 24) {
					verticalOption.Add(24);
					rightOption = true;
				}
				if ((presentTextAlign & 0) == 0 && !(topOption) && !(rightOption)) {
					verticalOption.Add(0);
				}
			} else {
				// Example: the value 6 passes both the 2 and the 6 tests, so the horizontal list
				// holds 2 and 6 and the vertical list holds 0; only 6|0 equals 6, giving center
				// and top. The value 24 gives vertical 8 and 24 with horizontal 0, and only 0|24
				// matches, giving left and bottom.
				if ((presentTextAlign & 2) == 2) {
					horizontalOption.Add(2);
					baselineOption = true;
				}
				if ((presentTextAlign & 6) == 6) {
					horizontalOption.Add(6);
					topOption = true;
				}
				// The & 0 test always holds, so 0 is added exactly when neither earlier flag
				// matched.
				if ((presentTextAlign & 0) == 0 && !(baselineOption) && !(topOption)) {
					horizontalOption.Add(0);
				}
				if ((presentTextAlign & 8) == 8) {
					verticalOption.Add(8);
					centerOption = true;
				}
				if ((presentTextAlign & 24) == 24) {
					verticalOption.Add(24);
					rightOption = true;
				}
				if ((presentTextAlign & 0) == 0 && !(centerOption) && !(rightOption)) {
					verticalOption.Add(0);
				}
				// A nonzero value with bit 1 set turns alignment handling off for text records;
				// any other value turns it on. Example: the value 1 disables it, and since no
				// candidate pair ORs to 1 the stored alignments stay as before.
				if ((presentTextAlign != 0) && ((presentTextAlign & 1) == 1)) {
					considerAlignment = false;
				} else {
					considerAlignment = true;
				}
			}

			for (int baselineIndex = 0; baselineIndex < horizontalOption.Count; baselineIndex++) {
				for (int rightIndex = 0; rightIndex < verticalOption.Count; rightIndex++) {
					if ((horizontalOption[baselineIndex] | verticalOption[rightIndex]) == presentTextAlign) {
						switch (horizontalOption[baselineIndex]) {
							case 0:
								horizontalAlign = TextHorizontalAlign.left;
								break;
							case 2:
								horizontalAlign = TextHorizontalAlign.right;
								break;
							case 6:
								horizontalAlign = TextHorizontalAlign.center;
								break;
							default:
								break;
						}
						switch (verticalOption[rightIndex]) {
							case 0:
								verticalAlign = TextVerticalAlign.top;
								break;
							case 8:
								verticalAlign = TextVerticalAlign.baseline;
								break;
							case 24:
								verticalAlign = TextVerticalAlign.bottom;
								break;
							default:
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// This method is used to ReadExtCreatefontIndirect
		/// </summary>
		/// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadExtCreateFontIndirectW(byte[] buffer) {
			// Payload as read: handle at 0, height at 4, width at 8, escapement at 12 and
			// orientation at 16 (each made positive, divided by 10 and multiplied by DegToRad),
			// weight at 20, eight single-byte attributes at 24 to 31, and the face name from 32.
			// The new CreateFontIndirect becomes the current font immediately and is also stored
			// in the object table under the handle.
			char[] faceNameFont = new char[146];
			int position = 32;
			int lengthOfFaceName = 0;
			GraphicObject graphicFontobject = new GraphicObject();
			createFontIndirect = new CreateFontIndirect();
			createFontIndirect.Height = MwmReader.ConvertByteValueToInt(buffer, 4, 4);
			createFontIndirect.Width = MwmReader.ConvertByteValueToInt(buffer, 8, 4);
			createFontIndirect.Escapement = ((Math.Abs(MwmReader.ConvertByteValueToInt(buffer, 12, 4)) / 10f) * DegToRad);
			createFontIndirect.Orientation = ((Math.Abs(MwmReader.ConvertByteValueToInt(buffer, 16, 4)) / 10f) * DegToRad);
			// verticalText turns off for a zero orientation and on only when the converted value
			// equals π/2 as a float; any other nonzero orientation leaves the flag as it was.
			if (createFontIndirect.Orientation == 0) {
				verticalText = false;
			} else {
				if ((float)(Math.PI / 2) == createFontIndirect.Orientation) {
					verticalText = true;
				}
			}
			createFontIndirect.Weight = MwmReader.ConvertByteValueToInt(buffer, 20, 4);
			createFontIndirect.Italic = buffer[24];
			createFontIndirect.Underline = buffer[25];
			createFontIndirect.StrikeOut = buffer[26];
			createFontIndirect.IfCharSet = buffer[27];
			createFontIndirect.OutPrecision = buffer[28];
			createFontIndirect.ClipPrecision = buffer[29];
			createFontIndirect.Quality = buffer[30];
			createFontIndirect.PitchAndFamily = buffer[31];
			// Negative heights are made positive before the name is read and the height is mapped.
			createFontIndirect.Height = (createFontIndirect.Height < 0) ? (-1 * createFontIndirect.Height) : createFontIndirect.Height;
			// The face name is read as 2-byte characters, keeping only the low byte of each. The
			// do-while always takes the first character and stops when the byte at the next
			// character position is zero. Example: for Arial it reads offsets 32, 34, 36, 38 and
			// 40 and stops at 42. The array holds up to 145 characters plus the terminator written
			// afterwards.
			do {
				faceNameFont[lengthOfFaceName++] = (char)buffer[position];
				position += 2;
			}
			while (buffer[position] != 0);
			faceNameFont[lengthOfFaceName] = '\0';

			string faceName = new string(faceNameFont, 0, lengthOfFaceName);
			// A face named System is replaced by Arial before it is stored and used for height
			// mapping.
			if (faceName == "System") {
				faceName = "Arial";
			}
			createFontIndirect.FontFaceName = faceName;

			// Italic, underline and strike-out are any nonzero byte, while bold requires a weight
			// of exactly 700, so heavier weights stay regular.
			FontStyle style = FontStyle.Regular;
			if (createFontIndirect.Italic != 0) {
				style = style | FontStyle.Italic;
			}
			if (createFontIndirect.Weight == 700) {
				style = style | FontStyle.Bold;
			}
			if (createFontIndirect.Underline != 0) {
				style = style | FontStyle.Underline;
			}
			if (createFontIndirect.StrikeOut != 0) {
				style = style | FontStyle.Strikeout;
			}
			createFontIndirect.TextFontStyle = style;
			// The final height comes from FileConversionUtil.MapAndGetTextHeight, using the face
			// name and the positive raw height.
			createFontIndirect.Height = FileConversionUtil.MapAndGetTextHeight(faceName, createFontIndirect.Height);
			int index = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
            graphicFontobject.TypeOfObject = ObjectType.Font;
			graphicFontobject.FontDetatils = createFontIndirect;
			AddGraphicObjectToList(graphicFontobject, index);
		}
		
		#endregion
		
		#region Processing of Others

        /// <summary>
        /// This method is used to create Color space
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadCreateColorSpace(byte[] buffer) {
			// Records a color-space object at the handle so the slot is occupied; selecting it
			// later changes nothing, because ReadSelectObject has no case for that type.
			int index = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
            GraphicObject graphicColorspaceobject = new GraphicObject();
			graphicColorspaceobject.TypeOfObject = ObjectType.ColorSpace;
			AddGraphicObjectToList(graphicColorspaceobject, index);
		}

        /// <summary>
        /// This method is used to create Brush
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadCreateBrush(byte[] buffer) {
			// Any brush made through this method counts as a filling brush when selected; unlike
			// the indirect brush, creating it does not change the current fill state.
			int index = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
            GraphicObject graphicBrushobject = new GraphicObject();
            graphicBrushobject.TypeOfObject = ObjectType.Brush;
            graphicBrushobject.FilledPolygon = true;
            AddGraphicObjectToList(graphicBrushobject, index);
		}

		/// <summary>
        /// This method is used to create Palette
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadCreatePalette(byte[] buffer) {
			// Only occupies the handle slot; palette contents are not read, and selecting the
			// entry later has no effect on drawing state.
			int index = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
            GraphicObject graphicPaletteobject = new GraphicObject();
            graphicPaletteobject.TypeOfObject = ObjectType.Palette;
            AddGraphicObjectToList(graphicPaletteobject, index);
		}

		/// <summary>
        /// This method is used to Read Object
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadSelectObject(byte[] buffer) {
			// A non-negative index inside the table copies the stored settings into the current
			// state by type: pen color, width and visibility, the font, or the brush's fill flag.
			// A negative index is reinterpreted as an unsigned stock identifier: two values make
			// the brush invisible and stop filling, two others make the pen invisible, and one
			// resets the current font name to Arial.
			uint stockBoject = 0;
			selectedObjectIndex = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			if (selectedObjectIndex < 0) {
				stockBoject = (uint)selectedObjectIndex;
			}
			// stockBoject stays 0 for non-negative indices, so only table lookups reach the first
			// branch. Indices past the end of the table, and stock values not listed below, change
			// nothing except selectedObjectIndex.
			if (stockBoject == 0 && selectedObjectIndex < objectTable.Count) {
				GraphicObject graphicObject = objectTable[selectedObjectIndex];
				switch (graphicObject.TypeOfObject) {
					case ObjectType.Pen:
						penColor = graphicObject.PenColor;
						penWidth = graphicObject.PenWidth;
						invisiblePen = graphicObject.InvisiblePen;
						break;
					case ObjectType.Font:
						createFontIndirect  = graphicObject.FontDetatils;
						break;
					case ObjectType.Brush:
						filledPolygon = graphicObject.FilledPolygon;
						break;
					default:
						break;
				}
			} else if (stockBoject == 0x80000000 || stockBoject == 0x80000005) {
				invisibleBrush = true;
				filledPolygon = false;
			} else if (stockBoject == 0x80000008 || stockBoject == 0x80000006) {
				invisiblePen = true;
			} else if (stockBoject == 0x8000000D) {
				createFontIndirect.FontFaceName = "Arial";
			}
		}

        /// <summary>
        /// This method is used to Delete the Object
        /// </summary>
        /// <param name="buffer">Buffer Indicates the buffer which contains the original values</param>
		private void ReadDeleteObject(byte[] buffer) {
			// Only deleting the most recently selected object affects drawing state, and the table
			// entry itself is kept. Deleting that pen sets black, zero width and an invisible pen;
			// a font resets the face name to Arial; a brush stops filling. Example: selecting 3
			// and then deleting 2 does nothing, while deleting 3 applies the reset.
			int index = MwmReader.ConvertByteValueToInt(buffer, 0, 4);
			if (index == selectedObjectIndex && index >= 0 && index < objectTable.Count) {
				switch (objectTable[index].TypeOfObject) {
					case ObjectType.Pen:
						penColor = Color.Black.ToArgb();
						penWidth = 0;
						invisiblePen = true;
						break;
					case ObjectType.Font:
                        createFontIndirect.FontFaceName = "Arial";
						break;
					case ObjectType.Brush:
						filledPolygon = false;
						break;
					default:
						break;
				}
			}
		}

        /// <summary>
        /// This method is used to add the shape into ShapeDocument
        /// </summary>
        /// <param name="shape">shape Indicates the original shape</param>
        /// <param name="applyTransform">Indicates whether transform of the shape is required or not</param>
		private void AddShapeIntoShapeDocument(IxtadorShape shape, bool applyTransform) {
			// Last step for every shape entering layer 0, and thickness is always reset to 0
			// first. With applyTransform set, text is exploded into polylines that are grouped
			// with the text color, while other shapes go through ApplyTransform and the viewport
			// and unit conversion and take the pen color. Shapes passed with applyTransform false,
			// as the connected and compound paths are, only get the viewport and unit conversion.
			if (shape != null) {
				shape.Thickness = 0;

				if (applyTransform) {
					if (shape.ShapeType == IxtadorShapeType.Text) {
						// Text is replaced by its exploded outline, split with a minimum segment
						// size derived from the shape, and each result is cast to a polyline.
						IxtadorGroup group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.CompoundPath);
						float minimumSegmentSize = FileConversionUtil.GenerateMinimumSegmentSizeToExplodeShape(shape);
                        ShapeExplodeResult result = ShapeExploder.ExplodeShapes(shape, ExplodeOption.All, true, minimumSegmentSize);

						foreach (IxtadorShape resultShape in result.ResultShapes) {
							IxtadorPolyline subPath = (IxtadorPolyline)resultShape;
							// The same flip, transform and flip sequence that ApplyTransform uses
							// is applied here directly to each outline's vertex list.
							ResetYCoordinates(subPath.Vertices);
							subPath = (IxtadorPolyline)subPath.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
							ResetYCoordinates(subPath.Vertices);
							ApplyViewPortAdjustmentsAndUnitConversions(subPath);
							group.ShapeList.Add(subPath);
						}

						// The group, not the individual outlines, receives the text color.
						group.Color = textColor;
						document.LayerList[0].ShapeList.Add(group);
					} else {
						shape = ApplyTransform(shape);
						ApplyViewPortAdjustmentsAndUnitConversions(shape);

						// With a visible pen the shape's own thickness stays 0; only members of a
						// compound path receive penWidth along with the pen color.
						if (!invisiblePen) {
							shape.Color = penColor;

							if (shape.ShapeType == IxtadorShapeType.CompoundPath) {
								IxtadorGroup compoundPath = (IxtadorGroup)shape;
								SetThicknessOfCompoundPath(compoundPath, penWidth);
								SetStrokeColorOfCompoundPath(compoundPath, penColor);
							}
						}
						document.LayerList[0].ShapeList.Add(shape);
					}
				} else {
					ApplyViewPortAdjustmentsAndUnitConversions(shape);
					document.LayerList[0].ShapeList.Add(shape);
				}

				// A pending fill applies to this one shape: fill flags are cleared, color is set
				// to black, compound members follow, and filledPolygon is reset. The next shape is
				// therefore not filled unless a brush, fill-mode, select or restore record sets
				// the flag again.
				if (filledPolygon && !invisibleBrush) {
					if (invisiblePen) {
                        shape.Thickness = 0;
					}

                    shape.ShapeFlag &= ~(IxtadorShapeFlags.FilledWithBackgroundColor | IxtadorShapeFlags.FilledWithForegroundColor);
					shape.Color = Color.Black.ToArgb();
					if (shape.ShapeType == IxtadorShapeType.CompoundPath) {
						IxtadorGroup compoundPath = shape as IxtadorGroup;

						if (invisiblePen) {
							SetThicknessOfCompoundPath(compoundPath, 0);
						}
						SetShapeFlagOfCompoundPath(compoundPath);
						SetStrokeColorOfCompoundPath(compoundPath, Color.Black.ToArgb());
					}
					filledPolygon = false;
				}
			}
		}

        /// <summary>
        /// This method is used to reset the shape coordinates.
        /// </summary>
        /// <param name="shape">shape Indicates the original shape.</param>
		private void ResetShapeYCoordinates(IxtadorShape shape) {
			// Mirrors Y for every stored point of polylines, lines and bezier paths, but only the
			// centre of an elliptical arc, whose angles are left as they are. Polygon and path
			// shapes and any other type are not changed.
			switch (shape.ShapeType) {
				case IxtadorShapeType.Polyline:
					IxtadorPolyline polyline = (IxtadorPolyline)shape;
					ResetYCoordinates(polyline.Vertices);
					break;
				case IxtadorShapeType.EllipticalArc:
					IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
					ResetYCoordinate(ellipticalArc.CenterPoint);
					break;
				case IxtadorShapeType.Line:
					IxtadorLine line = (IxtadorLine)shape;
					ResetYCoordinate(line.StartPoint);
					ResetYCoordinate(line.EndPoint);
					break;
				case IxtadorShapeType.Polygon:
					break;
				case IxtadorShapeType.Path:
					break;
				case IxtadorShapeType.BezierPath:
					IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
					ResetYCoordinates(bezierPath.ControlPoints);
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// This method is used to reset the coordinates of the list of points.
        /// </summary>
        /// <param name="points">points Indicates the points Y coordinates that should be reset.</param>
		private void ResetYCoordinates(IList<IxtadorPoint> points) {
			foreach (IxtadorPoint point in points) {
				ResetYCoordinate(point);
			}
		}

        /// <summary>
        /// This method is used to reset the coordinates of the specified point.
        /// </summary>
        /// <param name="point">point Indicates the point Y coordinates that should be reset.</param>
		private void ResetYCoordinate(IxtadorPoint point) {
			// Mirrors Y about HeightOfDrawing in text mode or under a top-to-bottom axis, and does
			// nothing otherwise. Calling it twice restores the value: with height 100, a Y of 30
			// becomes 70 and then 30 again, which is why transforms are bracketed by two calls.
			if (MapModeOfFile == MapMode.MMText || YAxisOrientation == YAxisOrientation.TopToBottom) {
				point.Y = HeightOfDrawing - point.Y;
			}
		}
		
		/// <summary>
		/// This method is used to set the elliptical arc.
		/// </summary>
		/// <param name="centerPoint">Indicates the centric point of the elliptical arc.</param>
		/// <param name="minor">Indicates the minor axis size.</param>
		/// <param name="major">Indicates the major axis size.</param>
        /// <param name="startAngle">Indicates the start angle of the elliptical arc.</param>
        /// <param name="endAngle">Indicates the end angle of the elliptical arc.</param>
		private IxtadorEllipticalArc SetEllipticalArc(IxtadorPoint centerPoint, 
														float minor, float major,
														float startAngle, float endAngle) { 
			// Builds an axis-aligned arc from a centre, two radii and start and end angles, with
			// the sweep taken as end minus start, so every round-rectangle corner sweeps π/2. The
			// minor argument is divided by the major one for the ratio, so passing them the other
			// way round gives a ratio above 1.
			IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            ellipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArcCornerManuplator);
			ellipticalArc.CenterPoint.X = centerPoint.X;
			ellipticalArc.CenterPoint.Y = centerPoint.Y;
			ellipticalArc.AxisAngle = 0;
			ellipticalArc.MajorLength = major;
			ellipticalArc.RatioMinorMajor = minor / major;
			ellipticalArc.StartAngle = startAngle;
			ellipticalArc.SweepAngle = endAngle - startAngle;
			if (invisiblePen) {
				ellipticalArc.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
			}
			return ellipticalArc;
		}

		/// <summary>
		/// This method is used to convert Parametric arc to arc.
		/// </summary>
		/// <param name="angle">Indicates the angle.</param>
		/// <param name="ratioMinorMajor">Indicates the ratio minor major.</param>
		private static float GetEllipticArcAngle(float angle, float ratioMinorMajor) {
			// Inverts the ratio and returns atan(tan(angle) / inverted ratio), then adds 0, π or
			// 2π to keep the result in the quadrant of the input. Example with ratio 0.5: π/4
			// gives atan(0.5) ≈ 0.464; 3π/4 gives -0.464 + π ≈ 2.678; 5π/4 gives 0.464 + π ≈
			// 3.605; 7π/4 gives -0.464 + 2π ≈ 5.820.
			ratioMinorMajor = 1 / ratioMinorMajor;
			if (angle >= 0 && angle <= (Pi / 2)) {
					return (float)Math.Atan(Math.Tan(angle) / ratioMinorMajor);
			} else if (angle > (Pi / 2) && angle <= Pi) {
					return (float)(Pi + Math.Atan(Math.Tan(angle) / ratioMinorMajor));
			} else if ((angle > Pi) && (angle <= ((3 * Pi) / 2)) || (angle > -Pi) && (angle <= -(Pi / 2))) {
					return (float)(Math.Atan(Math.Tan(angle) / ratioMinorMajor) + Pi);
			} else {
					return (float)(Math.Atan(Math.Tan(angle) / ratioMinorMajor) + (2 * Pi));
			}
		}

        /// <summary>
        /// This method is used to create the connected path in the list.
        /// </summary>
		private void CreateConnectedPath() {
			// Merges each run of consecutive same-type pieces in connectedShapes into one
			// sub-path, passes the list to CreatePathFromSubPathList, and then clears closedPath
			// and the queue. The queue is cleared only after that call because CreatePath reads
			// its last entry to decide whether the path is closed.
			int index = 0;
			IList<IxtadorShape> categorizedConnectedPathList = new List<IxtadorShape>();

			while (index < connectedShapes.Count) {
                switch (connectedShapes[index].ShapeType) {
					case IxtadorShapeType.Polyline:
						// Each following polyline loses its first vertex, which repeats the
						// previous end point. Example: [A,B,C] followed by [C,D] becomes
						// [A,B,C,D]. The first polyline object is extended and reused rather than
						// copied.
						IxtadorPolyline parentPolyline = (IxtadorPolyline)connectedShapes[index++];

						while (index < connectedShapes.Count &&
							   connectedShapes[index].ShapeType == IxtadorShapeType.Polyline) {
							IxtadorPolyline polyline = (IxtadorPolyline)connectedShapes[index++];
							polyline.Vertices.RemoveAt(0);
							parentPolyline.Vertices.AddRange(polyline.Vertices);
						}

						categorizedConnectedPathList.Add(parentPolyline);
						break;
					case IxtadorShapeType.EllipticalArc:
						IxtadorEllipticalArc parentEllipticalArc = (IxtadorEllipticalArc)connectedShapes[index++];
						// Consecutive arcs are folded into a clone of the first by summing their
						// sweeps, without comparing their centres or radii. A total of 2π or more
						// is capped at a full turn and given the circle manipulator.
						IxtadorEllipticalArc finalArc = (IxtadorEllipticalArc)parentEllipticalArc.Clone();

						while (index < connectedShapes.Count &&
							   connectedShapes[index].ShapeType == IxtadorShapeType.EllipticalArc) {
							IxtadorEllipticalArc arc = (IxtadorEllipticalArc)connectedShapes[index++];
							finalArc.SweepAngle += arc.SweepAngle;
						}
						if (finalArc.SweepAngle >= (2 * Math.PI)) {
							finalArc.SweepAngle = (float)(2 * Math.PI);
							finalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircleManipulator);
						}
						categorizedConnectedPathList.Add(finalArc);
						break;
					case IxtadorShapeType.Line:
						// A run of lines becomes one polyline holding each start point plus the
						// last end point. Example: A to B followed by B to C gives [A,B,C], and
						// the point objects are shared with the lines.
						IxtadorPolyline polyline1 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
						IxtadorLine line;

						do {
							line = (IxtadorLine)connectedShapes[index++];
							polyline1.Vertices.Add(line.StartPoint);
						} while (index < connectedShapes.Count &&
								connectedShapes[index].ShapeType == IxtadorShapeType.Line);

						polyline1.Vertices.Add(line.EndPoint);
						categorizedConnectedPathList.Add(polyline1);
						break;
					case IxtadorShapeType.BezierPath:
						IxtadorBezierPath parentBezierPath = (IxtadorBezierPath)connectedShapes[index++];
						// Each following bezier path contributes every control point except its
						// first, which repeats the previous end point. Connection modes are
						// rebuilt as control points / 3 + 1: two single-segment paths give 4 + 3 =
						// 7 points and 3 modes.
						IxtadorBezierPath finalBezierPath = (IxtadorBezierPath)parentBezierPath.Clone();

						while (index < connectedShapes.Count &&
							  connectedShapes[index].ShapeType == IxtadorShapeType.BezierPath) {
							IxtadorBezierPath bezierPath = (IxtadorBezierPath)connectedShapes[index++];
							if (bezierPath != null && bezierPath.ControlPoints.Count > 1) {
								for (int i = 1; i < bezierPath.ControlPoints.Count; i++) {
									finalBezierPath.ControlPoints.Add(bezierPath.ControlPoints[i]);
								}
							}
						}
						finalBezierPath.ConnectionModes.Clear();
						for (int j = 0; j < ((finalBezierPath.ControlPoints.Count / 3) + 1); j++) {
							finalBezierPath.ConnectionModes.Add(BezierConnectionMode.CurveConnected);
						}
						categorizedConnectedPathList.Add(finalBezierPath);
						break;
					default:
						break;
				}
			}
			CreatePathFromSubPathList(categorizedConnectedPathList);
			closedPath = false;
			connectedShapes.Clear();
		}

        /// <summary>
        /// This method is used to create path from subpath list.
        /// </summary>
        /// <param name="subPathList">subPathList Indicates the subpath list.</param>
		private void CreatePathFromSubPathList(IList<IxtadorShape> subPathList) {
			// A single polyline under a closed figure drops its first vertex when it equals the
			// last and is marked closed. Example: [A,B,C,A] becomes [B,C,A], closed. Inside a path
			// bracket the result is diverted to compoundPathShapes; otherwise it goes to the
			// document without a second world transform, since each piece was transformed when it
			// was queued.
			if (subPathList.Count == 1) {
				if (subPathList[0].ShapeType == IxtadorShapeType.Polyline && closedPath) {
					IxtadorPolyline connectedPath = (IxtadorPolyline)subPathList[0];
					if (connectedPath.Vertices[0].EqualXY(connectedPath.Vertices[connectedPath.Vertices.Count - 1])) {
						connectedPath.Vertices.RemoveAt(0);
					}
					connectedPath.Closed = true;
				}
				if (compoundPathStarted) {
					subPathList[0].Thickness = 0;
					subPathList[0].ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
					compoundPathShapes.Add(subPathList[0]);
				} else {
					AddShapeIntoShapeDocument(subPathList[0], false);
				}
			} else if (subPathList.Count == 2 && (subPathList[0].ShapeType == IxtadorShapeType.Polyline)
				   && (subPathList[1].ShapeType == IxtadorShapeType.Polyline)
				   && (((IxtadorPolyline)subPathList[1]).Vertices.Count == 2)) {
				// Two polylines where the second has exactly two vertices are treated as a figure
				// plus its closing edge, as a PolylineTo run followed by a close-figure line
				// produces. The second is dropped and the first is marked closed instead.
				IxtadorPolyline connectedPath = (IxtadorPolyline)subPathList[0];
				connectedPath.Closed = true;
				if (compoundPathStarted) {
					connectedPath.Thickness = 0;
					connectedPath.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
					compoundPathShapes.Add(connectedPath);
				} else {
					AddShapeIntoShapeDocument(connectedPath, false);
				}
			} else {
				// Anything else, including runs that mix piece types, becomes a general path.
				CreatePath(subPathList);
			}
		}

        /// <summary>
        /// This method is used to create path.
        /// </summary>
        /// <param name="subPathList">subPathList Indicates the subpath list.</param>
		private void CreatePath(IList<IxtadorShape> subPathList) {
			// Wraps every sub-path in the matching subpath type and splits each bezier path into
			// single-segment pieces of four control points that share their end points. Example: 7
			// control points give segments 0 to 3 and 3 to 6. The start point comes from the first
			// sub-path; for an arc it is the centre plus MajorLength times the cosine and sine of
			// the start angle.
			IxtadorPath path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
			for (int i = 0; i < subPathList.Count; i++) {
				switch (subPathList[i].ShapeType) {
					case IxtadorShapeType.Polyline:
						IxtadorPolyline polyline = (IxtadorPolyline)subPathList[i];
						path.SubpathList.Add(new PolylineSubpath(polyline));
						break;
					case IxtadorShapeType.EllipticalArc:
						IxtadorEllipticalArc arc = (IxtadorEllipticalArc)subPathList[i];
						path.SubpathList.Add(new EllipticalArcSubpath(arc));
						break;
					case IxtadorShapeType.BezierPath:
						IxtadorBezierPath bezierPath = (IxtadorBezierPath)subPathList[i];
						// The loop runs while index is below count - 1 in steps of 3, so a path
						// with 3k+1 control points yields exactly k segments.
						for (int index = 0; index < (bezierPath.ControlPoints.Count - 1); index = index + 3) {
							IxtadorBezierPath possibleBezierPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
							possibleBezierPath.ControlPoints.Add(bezierPath.ControlPoints[index]);
							possibleBezierPath.ControlPoints.Add(bezierPath.ControlPoints[index + 1]);
							possibleBezierPath.ControlPoints.Add(bezierPath.ControlPoints[index + 2]);
							possibleBezierPath.ControlPoints.Add(bezierPath.ControlPoints[index + 3].Clone());
							path.SubpathList.Add(new BezierSubpath(possibleBezierPath));
						}
						break;
					default:
						break;
				}
			}
            switch (subPathList[0].ShapeType) {
				case IxtadorShapeType.Polyline:
					IxtadorPolyline polyline = (IxtadorPolyline)subPathList[0];
					path.StartPointOfPath = polyline.Vertices[0].Clone();
					break;
				case IxtadorShapeType.EllipticalArc:
					IxtadorEllipticalArc arc = (IxtadorEllipticalArc)subPathList[0];
					path.StartPointOfPath = new IxtadorPoint {
						X = (float)(arc.CenterPoint.X + (arc.MajorLength * Math.Cos(arc.StartAngle))),
						Y = (float)(arc.CenterPoint.Y + (arc.MajorLength * Math.Sin(arc.StartAngle))),
					};
					break;
				case IxtadorShapeType.BezierPath:
					IxtadorBezierPath bezierPath = (IxtadorBezierPath)subPathList[0];
					path.StartPointOfPath = bezierPath.ControlPoints[0].Clone();
					break;
				default:
					break;
			}
			// The path is closed only when a close-figure was seen and the last queued piece is a
			// line, which is what ProcessCloseFigure adds; connectedShapes still holds the run at
			// this point.
			if (closedPath) {
				if (connectedShapes[connectedShapes.Count - 1].ShapeType == IxtadorShapeType.Line) {
					path.Closed = true;
				}
			}
			if (compoundPathStarted) {
				path.Thickness = 0;
				path.ShapeFlag = IxtadorShapeFlags.UseBackgroundColor | IxtadorShapeFlags.CrispEdged;
				compoundPathShapes.Add(path);
			} else {
				AddShapeIntoShapeDocument(path, false);
			}
		}

        /// <summary>
        /// This method is used to apply the transform on shape.
        /// </summary>
        /// <param name="shape">shape Indicates the shape coordinates.</param>
        /// <returns>Returns the shape. </returns>
		private IxtadorShape ApplyTransform(IxtadorShape shape) {
			// Mirrors Y, applies the world matrix, then mirrors again, so the matrix acts in the
			// mirrored frame and the result comes back in the original one. Transform returns a
			// shape that replaces the argument, so callers must use the return value.
			ResetShapeYCoordinates(shape);
			shape = shape.Transform(xForm.EM11, xForm.EM21, xForm.EM12, xForm.EM22, xForm.EDx, xForm.EDy);
			ResetShapeYCoordinates(shape);
			return shape;
		}

        /// <summary>
        /// This method is used for transformation of shape coordinates.
        /// </summary>
        /// <param name="shape">shape Indicates the shape coordinates.</param>
		private void ApplyViewPortAdjustmentsAndUnitConversions(IxtadorShape shape) {
			// Moves first and scales second; each step is skipped when it would be neutral,
			// meaning a zero offset on both axes or a scale of 1 on both axes.
			if (xMove != 0 || yMove != 0) {
				shape.Move(xMove, yMove);
			}

			if (xScale != 1 || yScale != 1) {
				shape.Scale(xScale, yScale);
			}
		}

		/// <summary>
		/// This method is used to set the unit conversion factors.
		/// </summary>
		private void SetUnitConversionFactors() {
			// A negative vertical extent on either side turns the Y axis bottom-to-top; this
			// method never sets it back to top-to-bottom.
			if (viewportExt[1] < 0 || windowExt[1] < 0) {
				YAxisOrientation = YAxisOrientation.BottomToTop;
			}
			// Only the extent-driven modes derive scale from extents, as the absolute viewport
			// extent over the absolute window extent, divided by 96. Example: viewport 960 by 480
			// over window 100 by 100 gives xScale 0.1 and yScale 0.05, and the isotropic mode then
			// uses 0.05 for both. A zero window extent leaves that axis's scale unchanged.
			if (MapModeOfFile == MapMode.MMAnisoTropic || MapModeOfFile == MapMode.MMIsoTropic) {
				if (windowExt[0] != 0) {
					xScale = Math.Abs(viewportExt[0]) / Math.Abs(windowExt[0]);
					xScale /= 96;
				}

				if (windowExt[1] != 0) {
					yScale = Math.Abs(viewportExt[1]) / Math.Abs(windowExt[1]);
					yScale /= 96;
				}
			}

			if (MapModeOfFile == MapMode.MMIsoTropic) {
                xScale = Math.Min(yScale, xScale);
                yScale = xScale;
			}
            // Offsets are rebuilt in every mode with the freshly computed scale, using the same
            // formula as the origin records.
            xMove = (-1) * windowOrg.X * xScale + viewportOrg.X / 96;
            yMove = (-1) * windowOrg.Y * yScale + viewportOrg.Y / 96;
		}


		/// <summary>
		/// Splits the style into candidate lists for pen type, end cap, join and dash style, each
		/// ending with PsCosmetic as the choice for an absent category, and looks for the first
		/// combination whose bitwise OR equals the style exactly. A match sets invisiblePen
		/// according to whether its dash style is PsNull. With no match, the flag keeps its old
		/// value and the type stays cosmetic.
		/// </summary>
		private void ProcessPenStyle(PenStyle penStyleValue) {
			PenStyle penStyle= PenStyle.PsCosmetic;
			List<PenStyle> penTypeList = new List<PenStyle>();
			List<PenStyle> penStyleList = new List<PenStyle>();
			List<PenStyle> capList = new List<PenStyle>();
			List<PenStyle> joinList = new List<PenStyle>();
			bool found = false;
			if ((penStyleValue & PenStyle.PsGeometric) == PenStyle.PsGeometric) {
				penTypeList.Add(PenStyle.PsGeometric);
			}
			if ((penStyleValue & PenStyle.PsEndCapFlat) == PenStyle.PsEndCapFlat) {
				capList.Add(PenStyle.PsEndCapFlat);
			}
			if ((penStyleValue & PenStyle.PsEndCapSquare) == PenStyle.PsEndCapSquare) {
				capList.Add(PenStyle.PsEndCapSquare);
			}
			if ((penStyleValue & PenStyle.PsJoinMitter) == PenStyle.PsJoinMitter) {
				joinList.Add(PenStyle.PsJoinMitter);
			}
			if ((penStyleValue & PenStyle.PsJoinBevel) == PenStyle.PsJoinBevel) {
				joinList.Add(PenStyle.PsJoinBevel);
			}
			if ((penStyleValue & PenStyle.PsDash) == PenStyle.PsDash) {
				penStyleList.Add(PenStyle.PsDash);
			} 
			if ((penStyleValue & PenStyle.PsDashDot) == PenStyle.PsDashDot) {
				penStyleList.Add(PenStyle.PsDashDot);
			}
			if ((penStyleValue & PenStyle.PsDashDotDot) == PenStyle.PsDashDotDot) {
				penStyleList.Add(PenStyle.PsDashDotDot);
			}
			if ((penStyleValue & PenStyle.PsDot) == PenStyle.PsDot) {
				penStyleList.Add(PenStyle.PsDot);
			}
			if ((penStyleValue & PenStyle.PsNull) == PenStyle.PsNull) {
				penStyleList.Add(PenStyle.PsNull);
			}
			if ((penStyleValue & PenStyle.PsInsideFrame) == PenStyle.PsInsideFrame) {
				penStyleList.Add(PenStyle.PsInsideFrame);
			}
			if ((penStyleValue & PenStyle.PsUserStyle) == PenStyle.PsUserStyle) {
				penStyleList.Add(PenStyle.PsUserStyle);
			}
			if ((penStyleValue & PenStyle.PsAlternate) == PenStyle.PsAlternate) {
				penStyleList.Add(PenStyle.PsAlternate);
			}
			penTypeList.Add(PenStyle.PsCosmetic);
			penStyleList.Add(PenStyle.PsCosmetic);
			capList.Add(PenStyle.PsCosmetic);
			joinList.Add(PenStyle.PsCosmetic);
			for (int pos = 0; pos < penTypeList.Count; pos++) {
				for (int capIndex = 0; capIndex < capList.Count; capIndex++) {
					for (int joinIndex = 0; joinIndex < joinList.Count; joinIndex++) {
						for (int penStyleIndex = 0; penStyleIndex < penStyleList.Count; penStyleIndex++) {
							if ((penTypeList[pos] | capList[capIndex] | joinList[joinIndex] | penStyleList[penStyleIndex]) == penStyleValue) {
								if (penStyleList[penStyleIndex] == PenStyle.PsNull) {
									invisiblePen = true;
								} else {
									invisiblePen = false;
								}
								penStyle = penTypeList[pos];
								found = true;
								break;
							}
						}
						if (found) {
						break;
						}
					}
					if (found) {
						break;
					}
				}
				if (found) {
					break;
				}
			}
			// Geometric pens have their width divided by 96, and every pen width is then
			// multiplied by the current xScale. Example: a geometric width of 192 under xScale 0.5
			// gives 1. Since the scale is applied when the pen is created, later mapping changes
			// do not rescale pens already stored.
			if (penStyle == PenStyle.PsGeometric) {
				penWidth /= 96;
			}
			penWidth *= xScale;
		}
		
        /// <summary>
        /// This method is used to create the compound shape.
		/// </summary>
		private void CreateCompoundPath() {
			// Flushes any queued connected pieces first so they join compoundPathShapes while the
			// bracket is still open. Two or more collected shapes are grouped into one compound
			// path, one shape is added on its own, and none adds nothing; either way only the
			// viewport and unit conversion are applied. compoundPathShapes is cleared at the next
			// begin-path record rather than here.
			IxtadorGroup compoundPath = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.CompoundPath);
			if (connectedShapes.Count > 0) {
				CreateConnectedPath();
				connectedPathStarted = false;
			}
			if (compoundPathShapes.Count > 1) {
				foreach (IxtadorShape shape in compoundPathShapes) {
					compoundPath.ShapeList.Add(shape);
				}
				AddShapeIntoShapeDocument(compoundPath, false);
			} else if (compoundPathShapes.Count > 0) {
				 AddShapeIntoShapeDocument(compoundPathShapes[0], false);
			}
		}

        /// <summary>
        /// This method is used to set the Thickness of the compound path.
        /// </summary>
        /// <param name="compoundPath">compoundPath Indicates the compound shape.</param>
        /// <param name="thickness">thickness Indicates the thickness of the shape.</param>
		private void SetThicknessOfCompoundPath(IxtadorGroup compoundPath, float thickness) {
			// Walks nested compound paths recursively and sets the thickness on every leaf, while
			// the groups themselves keep their own value.
			foreach (IxtadorShape shape in compoundPath.ShapeList) {
				if (shape.ShapeType == IxtadorShapeType.CompoundPath) {
					SetThicknessOfCompoundPath((IxtadorGroup)shape, thickness);
				} else {
					shape.Thickness = thickness;
				}
			}
		}

        /// <summary>
        /// This method is used to set the color of the compound path.
        /// </summary>
        /// <param name="compoundPath">compoundPath Indicates the compound shape.</param>
        /// <param name="color">color Indicates the color of the shape.</param>
		private void SetStrokeColorOfCompoundPath(IxtadorGroup compoundPath, int color) {
			// Walks nested compound paths recursively and sets the color on every leaf only; the
			// groups keep their own color.
			foreach (IxtadorShape shape in compoundPath.ShapeList) {
				if (shape.ShapeType == IxtadorShapeType.CompoundPath) {
					SetStrokeColorOfCompoundPath((IxtadorGroup)shape, color);
				} else {
					shape.Color = color;
				}
			}
		}

        /// <summary>
        /// This method is used to set the flag value to the compound path.
        /// </summary>
        /// <param name="compoundPath">compoundPath Indicates the compound shape.</param>
		private void SetShapeFlagOfCompoundPath(IxtadorGroup compoundPath) {
			// Walks nested compound paths recursively and clears both fill flags on every leaf
			// while leaving the groups' own flags as they are.
			foreach (IxtadorShape shape in compoundPath.ShapeList) {
				if (shape.ShapeType == IxtadorShapeType.CompoundPath) {
					SetShapeFlagOfCompoundPath((IxtadorGroup)shape);
				} else {
					shape.ShapeFlag &= ~(IxtadorShapeFlags.FilledWithBackgroundColor | IxtadorShapeFlags.FilledWithForegroundColor);
				}
			}
		}

        /// <summary>
        /// This method is used to add the graphic object to the list
        /// </summary>
        /// <param name="graphicObject">graphicObject Indicates the graphic object</param>
        /// <param name="index">index Indicates the object index position</param>
		private void AddGraphicObjectToList(GraphicObject graphicObject, int index) {
			// Negative handles are ignored. An existing slot is overwritten, so a reused handle
			// gets the new object, and a handle past the end is reached by padding with empty
			// placeholders. Example: with 2 entries and handle 5, placeholders fill slots 2 to 4
			// and the object lands in slot 5.
			if (index < 0) {
				return;
			}
			if (index < objectTable.Count) {
				objectTable[index] = graphicObject;
			} else {
				for (int loc = objectTable.Count; loc < index; loc++) {
					objectTable.Add(new GraphicObject());
				}
				objectTable.Add(graphicObject);
			}
		}
        #endregion

        #endregion

        #endregion
		
    }
}
