/*
 * Reads an enhanced metafile from disk and rebuilds its drawing records as entities in the
 * document that iEtyCreate exposes. ReadFile opens the stream. ReadHeader checks the header record
 * and takes the drawing bounds from it. ReadEMFRecords then walks each record, and ReadEMFEntity
 * dispatches it to a reader method that builds lines, polylines, arcs, ellipses, Béziers or text.
 * Shared state carries across records in file order: the current pen position, the last MoveToEx
 * point, the pen width, the current font style, the window/viewport settings and the world
 * transform. While a non-identity world transform is active, entities are collected in a private
 * EntityDocument. ConvertEntitiesToPrimitives transforms them into the main document whenever the
 * transform changes and at the end-of-file record.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using LORDERIA.ObjectLibrary;
using LORDERIA.ObjectDocument;
using LORDERIA.TTF;
using LORDERIA.Conversion.PrimitiveEx;
namespace LORDERIA.Reader.EMF
{
	/// <summary>
	/// Kept in windowOrgPostn; the window and viewport extent readers switch it to LowerLeft at the
	/// same moment they switch yAxis to BottomToTop.
	/// </summary>
	public enum WindowOrg { LowerLeft, UpeerLeft};
	/// <summary>
	/// Chooses whether YCoordinate mirrors Y values around heightOfDrawing. TopToBottom mirrors
	/// them; BottomToTop passes them through unless mapMode is 1.
	/// </summary>
	public enum YAxis {BottomToTop, TopToBottom};

	/// <summary>
	/// EMFReader
	/// </summary>
	public class EMFReader : FileReader
	{
		#region Data Members

		/// <summary>
		/// 2-D affine world transform, applied to a point as row vector times matrix: x' = x*eM11 +
		/// y*eM21 + eDx and y' = x*eM12 + y*eM22 + eDy. The identity is eM11 = eM22 = 1 with all
		/// other fields 0.
		/// </summary>
		public struct XForm
		{
			public float eM11;
			public float eM12;
			public float eM21;
			public float eM22;
			public float eDx;
			public float eDy;
		}

		/// <summary>
		/// Font parameters parsed by ReadEMFEntityStyle and read back by the text readers.
		/// Escapement and Orientation are stored in degrees. Height is made positive and then
		/// scaled by TTFUtil.AItoDXFScaler before any text uses it.
		/// </summary>
		public struct CreateFontIndirect
		{
			public double Height;
			public double Width;
			public double Escapement;
			public double Orientation;
			public double Weight;
			public byte Italic;
			public byte Underline;
			public byte StikeOut;
			public byte IfCharSet;
			public byte OutPrecision;
			public byte ClipPrecision;
			public byte Quality;
			public byte PitchAndFamily;
		}

		/// <summary>
		/// Opened in ReadFile, consumed by ReadHeader and then by the record loop, and closed by
		/// ReadComplete or by the next ReadFile call.
		/// </summary>
		private FileStream	fileStreamReader;
		/// <summary>
		/// Pen position, already in output Y (after YCoordinate). LineTo, PolylineTo, PolyBezierTo
		/// and ArcTo start from it and move it; MoveToEx sets it directly.
		/// </summary>
		private LORDERIAPointEx	currentPosition;
        /// <summary>
        /// Last MoveToEx point, used as the end of the line that a close-figure record draws from
        /// the current position.
        /// </summary>
        private LORDERIAPointEx recentMoveTOExPosition;
		/// <summary>
		/// Height of the header's bounds rectangle (ExtMax.Y - ExtMin.Y). Used as the mirror axis
		/// by YCoordinate and by the world-transform conversion.
		/// </summary>
		private double		heightOfDrawing;
		/// <summary>
		/// Counter behind generated style names. It is incremented before use, so the first font
		/// record yields TXTSTYLE1.
		/// </summary>
		private int			numOfTxtBlocks;
		/// <summary>
		/// Style from the most recent font record; null until one is read. Each text record passes
		/// it to AddToList and names it as the text's style.
		/// </summary>
		private LORDERIAStyle	etyStyle;
		private CreateFontIndirect createFontIndirect;
		private string		layerName;
		/// <summary>
		/// Active world transform. It only takes effect through ConvertEntitiesToPrimitives, and
		/// only for entities collected while applyWorldTransform was true.
		/// </summary>
		private XForm		xForm;
		/// <summary>
		/// accessDocComp and iEtyCreateWTF refer to the same private EntityDocument. Entities added
		/// through iEtyCreateWTF are therefore what the converter later reads through
		/// accessDocComp.
		/// </summary>
		private IEntityDocumentAccess accessDocComp;
		private IEntityCreate iEtyCreateWTF;
		/// <summary>
		/// True while xForm is not the identity. AddEntitiesToList and the text readers then send
		/// entities and styles to the private document instead of iEtyCreate.
		/// </summary>
		private bool		applyWorldTransform;
		private bool		isClosedPolyline;

		/// <summary>
		/// Last value from an EMR_SETMAPMODE record. YCoordinate compares it only with 1.
		/// </summary>
		private int			mapMode;
		private LORDERIAPointEx  windowOrg;
		private LORDERIAPointEx  viewportOrg;
		/// <summary>
		/// Two-element arrays holding X and Y extents. They start at {1, 1}, so XCoordinate is an
		/// identity mapping until extent records arrive.
		/// </summary>
		private double[]	windowExt;
		private double[]	viewportExt;
		private WindowOrg	windowOrgPostn;
		private YAxis		yAxis;
		/// <summary>
		/// Width taken from the last EMR_EXTCREATEPEN record and copied into Thickness of every
		/// entity built afterward. It stays 0 until such a record appears.
		/// </summary>
		private double		penWidth;

		#endregion
		
		#region Constructors/Destructor
		
		///<summary>
		/// Initializes a new instance of the EMFReader.
		/// Add support for for enhanced metafile.
		///</summary>
		public EMFReader()
		{
			currentPosition = new LORDERIAPointEx(0, 0);
			recentMoveTOExPosition = new LORDERIAPointEx(0, 0);
			// One private EntityDocument is shared by both interface fields; see the field
			// comments above for why the two must be the same object.
			EntityDocument entityDoc = new EntityDocument();
			accessDocComp = entityDoc;
			iEtyCreateWTF = entityDoc;
			numOfTxtBlocks = 0;
			layerName = "Layer0";
			applyWorldTransform = false;
			xForm.eM11 = 1; xForm.eM12 = 0; xForm.eM21 = 0; xForm.eM22 = 1; xForm.eDx = 0; xForm.eDy = 0;
			isClosedPolyline = false;
			// Starts at 8 until an EMR_SETMAPMODE record replaces it.
			mapMode = 8;
			windowOrg = new LORDERIAPointEx(0, 0);
			viewportOrg = new LORDERIAPointEx(0, 0);
			windowExt = new double[2]{1, 1};
			viewportExt = new double[2] {1, 1};
			windowOrgPostn = WindowOrg.UpeerLeft;
			// With TopToBottom as the default, Y values are mirrored unless a negative window or
			// viewport Y extent is read.
			yAxis = YAxis.TopToBottom;
			penWidth = 0;
		}

		#endregion
		
		#region Methods

		// For reading a EMF file
		private void ReadEMFFile()
		{
			try 
			{
				// ReadHeader leaves the stream positioned just past the header record.
				// ReadEMFRecords must run right after it and relies on that position.
				FileType fileType = ReadHeader();
				if (fileType == FileType.Unknown)
				{
					// The record loop is skipped when the header check fails. ReadFile still
					// returns true in that case because nothing is thrown.
					MessageBox.Show(" File type is unkonwn ");
					return;
				}
				ReadEMFRecords();
			} 
			catch(Exception e)
			{
				Console.Write("Error reading the file !!! " + e.Message + e.StackTrace);
			}
		}

		/// <summary>
		/// ReadHeader
		/// </summary>
		/// <returns>file type</returns>
		private FileType ReadHeader()
		{
			// Reads the first four bytes and passes them to IsEnhancedMetaFile, which reuses the
			// same buffer for its own reads.
			int num = 4;
			byte[] buff = new byte[num];
			
			//Read first 4 bytes
			fileStreamReader.Read(buff, 0, num);
			
			// check for valid Enhanced metafile
			FileType retVal;
			if (IsEnhancedMetaFile(buff))
			{
				retVal = FileType.Enhanced;
			}
			else
			{
				retVal = FileType.Unknown;
			}

			return retVal;
		}

		/// <summary>
		/// IsEnhancedMetaFile
		/// </summary>
		/// <param name="buff"></param>
		/// <returns></returns>
		private bool IsEnhancedMetaFile(byte[] buff)
		{
			bool flg = false;
			// The header is fetched before the checks so the bounds can be written straight into
			// ExtMin and ExtMax. Any exception is logged and the result stays false.
			LORDERIAHeader header = this.iEtyCreate.GetHeader();
			try
			{
				//read the record type
				//must be a EMR_HEADER record type
				if (ConvertByteValueToInt(buff, 0, 4) == 1)
				{					
					//Read sizeof((DWORD)) + sizeof((DWORD)) bytes
					fileStreamReader.Seek(40, SeekOrigin.Begin);
					// Overwrites the buffer that held the record type. The four bytes at offset 40
					// must match the signature bytes for the file to be accepted.
					fileStreamReader.Read(buff, 0, 4);
					
					// Check for signature " EMF" - 4 bytes
					if (buff[0] == 32 && buff[1] == 69 && buff[2] == 77 && buff[3] == 70)
					{
						flg = true;

						// find the record size
						fileStreamReader.Seek(4, SeekOrigin.Begin);
						// Seeks back to offset 4 to read the header record size. This read leaves
						// the stream at offset 8, where the 16-byte bounds rectangle begins.
						fileStreamReader.Read(buff, 0, 4);
						int recordSize = ConvertByteValueToInt(buff, 0, 4);		

						// Read the boundry rectangle
						byte[] bndryBuff = new byte[16];
						fileStreamReader.Read(bndryBuff, 0, 16);
						header.ExtMin.X = ConvertByteValueToInt(bndryBuff, 0, 4);
						header.ExtMin.Y = ConvertByteValueToInt(bndryBuff, 4, 4);
						header.ExtMax.X = ConvertByteValueToInt(bndryBuff, 8, 4);
						header.ExtMax.Y = ConvertByteValueToInt(bndryBuff, 12, 4);

						// Example: bounds (0, 0) to (800, 600) give heightOfDrawing 600, so
						// YCoordinate later maps a file Y of 100 to 500.
						heightOfDrawing = header.ExtMax.Y - header.ExtMin.Y;
						
						//Seek to End of Header record
						fileStreamReader.Seek(recordSize, SeekOrigin.Begin);
					}
				}
			}
			catch(Exception e)
			{
				Console.Write("EMFReader.IsEnhancedMetaFile() !!! " + e.Message + e.StackTrace);
			}
			return flg;
		}

		/// <summary>
		/// ConvertByteValueToInt
		/// </summary>
		/// <param name="buff"></param>
		/// <param name="start"></param>
		/// <param name="numOfBytes"></param>
		/// <returns></returns>
		private int ConvertByteValueToInt(byte[] buff, int start, int numOfBytes)
		{
			// Assembles a little-endian integer. Starting from the last byte, it shifts left 8 and
			// ORs in each earlier byte. Example: bytes {0x10, 0x02, 0, 0} give 0x0210 = 528. For
			// four bytes, a set top bit lands in the int sign bit, so {0xFF, 0xFF, 0xFF, 0xFF}
			// yields -1.
			int val = buff[start+numOfBytes-1] ;
			for(int i = start+numOfBytes-2; i >= start; i--)
			{
				val <<= 8;
				val |= buff[i];
			}

			if (numOfBytes == 2)
			{
				// Two-byte values are sign-extended through short. Bytes {0xFE, 0xFF} build 65534,
				// which becomes -2.
				val = (short)val;
			}

			return val;
		}

		private double YCoordinate(int realYCoord)
		{
			// Mirrors Y around heightOfDrawing when mapMode is 1 or yAxis is TopToBottom. Example:
			// with height 600, a file Y of 100 becomes 500. Otherwise the file value is returned
			// unchanged.
			if (mapMode == 1 || yAxis == YAxis.TopToBottom)
				return (heightOfDrawing - realYCoord);
			else
				return (realYCoord);
		}

		private double XCoordinate(int realXCoord)
		{
			// Maps a window X to viewport space. Example: windowOrg.X 100, viewportExt[0] 2,
			// windowExt[0] 1, viewportOrg.X 10 map X 150 to (50 * 2) / 1 + 10 = 110.
			return ( ( (realXCoord - windowOrg.X) * viewportExt[0] ) / windowExt[0] + viewportOrg.X );
		}

		/// <summary>
		/// ReadEMFRecords
		/// </summary>
		private void ReadEMFRecords()
		{
			byte[] tempBuff = new byte[8];

			// The layer entity is created from iEtyCreate and given layerName. Every entity this
			// reader builds is stamped with that same layer name.
			LORDERIALayer lorderiaLayer = (LORDERIALayer)iEtyCreate.CreateEntity(EN_OtherObjectType.LAYER);
			lorderiaLayer.Name = this.layerName;

			bool	isEOF = false;

			try
			{
				do
				{
					// Read 8 bytes
					if (fileStreamReader.Read(tempBuff, 0, 8) < 8)
					{
						break;
					}
					// Each record starts with an 8-byte prefix: the record type, then the total
					// record size including the prefix.
					int funcVal = ConvertByteValueToInt(tempBuff, 0, 4);
					int numberOfBytesToRead = ConvertByteValueToInt(tempBuff, 4, 4);

					// The record must hold its own 8 byte prefix and fit in the rest of the file
					if (numberOfBytesToRead < 8 ||
						numberOfBytesToRead - 8 > fileStreamReader.Length - fileStreamReader.Position)
					{
						// Stops the loop when a record claims fewer than 8 bytes or more than the
						// file has left. This keeps the parameter buffer length non-negative and
						// within the stream.
						break;
					}

					//Read associated parameters
					byte[] headerBuff = new byte[numberOfBytesToRead-8];
					// The parameter buffer omits the 8-byte prefix. Every offset used by the
					// reader methods is therefore counted from the first byte after the record
					// size field.
					fileStreamReader.Read(headerBuff, 0, numberOfBytesToRead-8);

					// check for end of FILE
					// EOF is 14
					if (funcVal == 14)
					{
						// Convert Entities to Primitives
						ConvertEntitiesToPrimitives();
					
						// The end-of-file record flushes any entities still held for the world
						// transform. Setting the flag makes the do-while condition end the loop
						// right after the continue.
						isEOF = true;
						continue;
					}
					
					// Read the header
					LORDERIAEntity etyTemp = ReadEMFEntity(funcVal, headerBuff);
					// Records that change only state, or that add their own entities, return null
					// here. AddEntitiesToList ignores null.
					AddEntitiesToList(ref etyTemp);
				}
				while(isEOF == false);
			}
			catch(Exception ex)
			{
				Console.WriteLine("EMFReader.ReadEMFRecords() : " + ex.Message);
			}
		}

		/// <summary>
		/// ReadEMFEntity
		/// </summary>
		/// <param name="functionValue"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		private LORDERIAEntity ReadEMFEntity(int functionValue, byte[] parameters) 
		{
			LORDERIAEntity etyTemp = null;
			// Each case either pre-creates the entity and lets the reader fill it, lets the reader
			// create it through the ref parameter, or only updates reader state. Multi-shape
			// records add their entities themselves and leave the return value null. Record types
			// without a case are skipped silently.
			switch (functionValue)
			{
				case 2 : // EMR_POLYBEZIER
					ReadEMFEntityPolybezier(parameters);
					break;
				case 3 : // EMR_POLYGON
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
					ReadEMFEntityPolygon(ref etyTemp, parameters);
					break;
				case 4 : // EMR_POLYLINE
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
					ReadEMFEntityPolyline(ref etyTemp, parameters);
					break;
				case 5 : // EMR_POLYBEZIERTO
					ReadEMFEntityPolyBezierTo(parameters);
					break;
				case 6 : // EMR_POLYLINETO
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
					ReadEMFEntityPolylineTo(ref etyTemp, parameters);
					break;
				case 7 : // EMR_POLYPOLYLINE
					ReadEMFEntityPolypolyline(parameters);
					break;
				case 8 : // EMR_POLYPOLYGON
					ReadEMFEntityPolypolygon(parameters);
					break;
				case 9 : // EMR_SETWINDOWEXTEX
					ReadEMFEntitySetWindowEXTEX(parameters);
					break;
				case 10 : // EMR_SETWINDOWORGEX
					// Origins are stored as raw file values. Unlike point coordinates, they are
					// not passed through YCoordinate.
					windowOrg.X = ConvertByteValueToInt(parameters, 0, 4);
					windowOrg.Y = ConvertByteValueToInt(parameters, 4, 4);
					break;
				case 11 : // EMR_SETVIEWPORTEXTEX
					ReadEMFEntitySetViewportEXTEX(parameters);
					break;
				case 12 : // EMR_SETVIEWPORTORGEX
					viewportOrg.X = ConvertByteValueToInt(parameters, 0, 4);
					viewportOrg.Y = ConvertByteValueToInt(parameters, 4, 4);
					break;
				case 13 : // EMR_SETBRUSHORGEX
					break;
				case 14 : // EMR_EOF
					break;
				case 15 : // EMR_SETPIXELV
				case 16 : // EMR_SETMAPPERFLAGS
					break;
				case 17 : // EMR_SETMAPMODE
					// Takes effect only for coordinates read after this record, because
					// YCoordinate consults mapMode at each call.
					mapMode = ConvertByteValueToInt(parameters, 0, 4);
					break;
				case 35 : // EMR_SETWORLDTRANSFORM
					ReadEMFEntitySetWorldTransform(parameters);
					break;
				case 36 : // EMR_MODIFYWORLDTRANSFORM
					ReadEMFModifyWorldTransform(parameters);
					break;
				case 27 : // EMR_MOVETOEX
					ReadEMFEntityMovetoEx(parameters);
					break;
				case 42 : // EMR_ELLIPSE
					// The ellipse reader chooses between a circle and an ellipse entity, so it
					// creates the entity itself.
					ReadEMFEntityEllipse(ref etyTemp, parameters);
					break;
				case 43 : // EMR_RECTANGLE
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
					ReadEMFEntityRectangle(ref etyTemp, parameters);
					break;
				case 44 : // EMR_ROUNDRECT
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.LWPOLYLINE);
					ReadEMFEntityRoundRect(ref etyTemp, parameters);
					break;
				case 45 : // EMR_ARC
					ReadEMFEntityArc(ref etyTemp, parameters);
					break;
				case 46 : // EMR_CHORD
					ReadEMFEntityChord(ref etyTemp, parameters);
					break;
				case 47 : // EMR_PIE
					ReadEMFEntityPie(ref etyTemp, parameters);
					break;
				case 54 : // EMR_LINETO
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.LINE);
					ReadEMFEntityLineTo(ref etyTemp, parameters);
					break;
				case 55 : // EMR_ARCTO
					ReadEMFEntityArcTo(ref etyTemp, parameters);
					break;
				case 61 : // EMR_CLOSEFIGURE
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.LINE);
					// The line's end points come only from currentPosition and
					// recentMoveTOExPosition. The record's parameters are not read.
					ProcessEMFEntityCloseFigure(ref etyTemp);
					break;
				case 82 : // EMR_EXTCREATEFONTINDIRECTW
					ReadEMFEntityStyle(parameters);
					break;
				case 83 : // EMR_EXTTEXTOUTA
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.TEXT);
					ReadEMFEntityTextOutA(ref etyTemp, parameters);
					break;
				case 84 : // EMR_EXTTEXTOUTW
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.TEXT);
					ReadEMFEntityTextOutW(ref etyTemp, parameters);
					break;
				case 85 : // EMR_POLYBEZIER16
					ReadEMFEntityPolybezier16(parameters);
					break;
				case 86 : // EMR_POLYGON16
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
					ReadEMFEntityPolygon16(ref etyTemp, parameters);
					break;
				case 87 : // EMR_POLYLINE16
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
					ReadEMFEntityPolyLine16(ref etyTemp, parameters);
					break;
				case 88 : // EMR_POLYBEZIERTO16
					ReadEMFEntityPolyBezierTo16(parameters);
					break;
				case 89 : // EMR_POLYLINETO16
					etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
					ReadEMFEntityPolyLineTo16(ref etyTemp, parameters);
					break;
				case 90 : // EMR_POLYPOLYLINE16
					ReadEMFEntityPolyPolyLine16(parameters);
					break;
				case 91 : // EMR_POLYPOLYGON16
					ReadEMFEntityPolypolygon16(parameters);
					break;
				case 95 : // EMR_EXTCREATEPEN
					// Only the 4-byte value at parameter offset 24 is taken from the pen record.
					penWidth = ConvertByteValueToInt(parameters, 24, 4);
					break;
				default:
					break;
			}

			return etyTemp;
		}

		/// <summary>
		/// ReadComplete
		/// </summary>
		private void ReadComplete()
		{
			// Called once after the records are read. Closes the stream and then tells iEtyCreate
			// that reading is complete.
			if (this.fileStreamReader != null)
			{
				this.fileStreamReader.Close();
			}
			this.iEtyCreate.ReadComplete();
		}

		/// <summary>
		/// ReadEMFEntitySetWindowEXTEX
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntitySetWindowEXTEX(byte[] buff)
		{
			// Stored as doubles so XCoordinate divides in floating point.
			windowExt[0] = ConvertByteValueToInt(buff, 0, 4);
			windowExt[1] = ConvertByteValueToInt(buff, 4, 4);
			// A negative Y extent permanently switches Y handling to BottomToTop. Only this method
			// and its viewport counterpart change yAxis, and neither switches it back, so later
			// coordinates are no longer mirrored unless mapMode is 1.
			if (windowExt[1] < 0) 
			{
				yAxis = YAxis.BottomToTop;
				windowOrgPostn = WindowOrg.LowerLeft;
			}
		}

		/// <summary>
		/// ReadEMFEntitySetViewportEXTEX
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntitySetViewportEXTEX(byte[] buff)
		{
			// Same rule as the window extent: a negative Y extent here also switches yAxis and
			// windowOrgPostn.
			viewportExt[0] = ConvertByteValueToInt(buff, 0, 4);
			viewportExt[1] = ConvertByteValueToInt(buff, 4, 4);
			if (viewportExt[1] < 0) 
			{
				yAxis = YAxis.BottomToTop;
				windowOrgPostn = WindowOrg.LowerLeft;
			}
		}

		/// <summary>
		/// ConvertEntitiesToPrimitives
		/// </summary>
		protected void ConvertEntitiesToPrimitives()
		{
			// Runs the primitive converter over the private document, then re-creates the first
			// layer's LINE, CIRCLE and POLYLINE entities in iEtyCreate with xForm applied. The
			// switch has no other cases, so entities of other types are not re-created. The
			// private document is cleared at the end, so a second call converts only entities
			// added since.
			PrimitiveConverter primitiveConv = new PrimitiveConverterEx();
			primitiveConv.ConvertToPrmitives(this.accessDocComp);

			// at this point there should be only one layer in this list
			if (this.accessDocComp.GetObjectList(EN_ListType.LAYER).Count != 0)
			{
				ArrayList layerList  = this.accessDocComp.GetObjectList(EN_ListType.LAYER);
				if (layerList != null)
				{
					// The method reads only the first layer's entity list.
					ArrayList entityList = ((LORDERIALayer)layerList[0]).EntityList;
				
					// apply world transform, if it is applicable
					foreach(LORDERIAEntity ety in entityList)
					{
						EN_EntityType type = ety.EntityType;
						switch (type)
						{
							case EN_EntityType.LINE:
							{
								LORDERIALine etyLine = (LORDERIALine)ety;
								LORDERIAEntity temp = this.iEtyCreate.CreateEntity(EN_EntityType.LINE);
								LORDERIALine line = (LORDERIALine)temp;
								
								// StartPoint
								double x = etyLine.StartPoint.X;
								// Y is unmirrored before the matrix is applied and mirrored again
								// after it. Example: height 100, stored Y 30, transform eDy = 5
								// with identity matrix give y = 70, then 75, stored as 25.
								double y = heightOfDrawing - etyLine.StartPoint.Y;
								line.StartPoint.X = x * xForm.eM11 + y * xForm.eM21 + xForm.eDx;
								line.StartPoint.Y = x * xForm.eM12 + y * xForm.eM22 + xForm.eDy;
								line.StartPoint.Y = heightOfDrawing - line.StartPoint.Y; 
								
								// EndPoint
								x = etyLine.EndPoint.X;
								y = heightOfDrawing - etyLine.EndPoint.Y;
								line.EndPoint.X = x * xForm.eM11 + y * xForm.eM21 + xForm.eDx;
								line.EndPoint.Y = x * xForm.eM12 + y * xForm.eM22 + xForm.eDy;
								line.EndPoint.Y = heightOfDrawing - line.EndPoint.Y; 
								
								// Layer name
								line.LayerName = this.layerName;

								// Add to list
								this.iEtyCreate.AddToList(ref temp);
							}
							break;
							case EN_EntityType.CIRCLE:
							{
								LORDERIACircle etyCircle = (LORDERIACircle)ety;
								LORDERIAEntity temp = this.iEtyCreate.CreateEntity(EN_EntityType.CIRCLE);
								LORDERIACircle circle = (LORDERIACircle)temp;

								// Only the center goes through the matrix. The source radius is
								// copied into EndMajorPoint.X unchanged, and the ratio and
								// parameters describe a full circle.
								double x = etyCircle.CenterPoint.X;
								double y = heightOfDrawing - etyCircle.CenterPoint.Y;
								circle.CenterPoint.X = x * xForm.eM11 + y * xForm.eM21 + xForm.eDx;
								circle.CenterPoint.Y = heightOfDrawing - (x * xForm.eM12 + y * xForm.eM22 + xForm.eDy);
								circle.Radius = 0;
								circle.EndMajorPoint.X = etyCircle.Radius;
								circle.EndMajorPoint.Y = 0;
								circle.RatioMinorMajor = 1;
								circle.StartParam = 0;
								circle.EndParam = 2 * Math.PI;
								circle.LayerName = this.layerName;
								
								// Add to list
								this.iEtyCreate.AddToList(ref temp);
							}
							break;
							case EN_EntityType.POLYLINE:
							{
								LORDERIAPolyLine etyPolyLine = (LORDERIAPolyLine)ety;
								LORDERIAEntity temp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
								LORDERIAPolyLine polyLine = (LORDERIAPolyLine)temp;
								for(int i = 0; i < etyPolyLine.VerticesAray.Count; i++)
								{	
									LORDERIAVertex vert = (LORDERIAVertex)(etyPolyLine.VerticesAray[i]);
									// The source vertex Y is overwritten with the unmirrored value
									// before the matrix is applied. The source entity is cleared
									// from the private document afterward.
									vert.Vertex.Y = heightOfDrawing - vert.Vertex.Y;
									
									double x = vert.Vertex.X * xForm.eM11 + vert.Vertex.Y * xForm.eM21 + xForm.eDx;
									double y = vert.Vertex.X * xForm.eM12 + vert.Vertex.Y * xForm.eM22 + xForm.eDy;
									y = heightOfDrawing - y;

									polyLine.VerticesAray.Add(new LORDERIAVertex(x, y));
								}
								// Only a source flag equal to EN_PolyLineFlag.CLOSED is carried
								// over; any other flag leaves the new polyline's flag as created.
								if (etyPolyLine.Flag == (int)EN_PolyLineFlag.CLOSED)
								{
									polyLine.Flag = (int)EN_PolyLineFlag.CLOSED;
									this.isClosedPolyline = false;
								}
								polyLine.LayerName = this.layerName;
								
								//Add to list
								this.iEtyCreate.AddToList(ref temp);
							}
							break;
						}
					}
					
					// Clear the Doc, leaving header and tables intact for any
					// use by the primitive converter later
					this.iEtyCreateWTF.ClearDocument();
				}
			}
		}

		/// <summary>
		/// AddEntitiesToList
		/// </summary>
		/// <param name="ety"></param>
		protected void AddEntitiesToList(ref LORDERIAEntity ety)
		{
			// Stamps layerName and routes the entity: to the private document while a world
			// transform is active, otherwise straight to iEtyCreate. Null entities are ignored.
			if (ety != null)
			{
				// Add to List
				if (applyWorldTransform)
				{
					ety.LayerName = layerName;
					iEtyCreateWTF.AddToList(ref ety);
				}
				else
				{
					ety.LayerName = layerName;
					iEtyCreate.AddToList(ref ety);
				}
			}
		}

		/// <summary>
		/// ReadEMFEntitySetWorldTransform
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntitySetWorldTransform(byte[] buff)
		{

			// If there are any preceding entities, convert them 
			// entities to primitives, they should be with the 
			// old XForm transformation.
			ConvertEntitiesToPrimitives();

			// Six 4-byte floats read with BitConverter, in the machine's byte order.
			xForm.eM11 = BitConverter.ToSingle(buff, 0);
			xForm.eM12 = BitConverter.ToSingle(buff, 4);
			xForm.eM21 = BitConverter.ToSingle(buff, 8);
			xForm.eM22 = BitConverter.ToSingle(buff, 12);
			xForm.eDx = BitConverter.ToSingle(buff, 16);
			xForm.eDy = BitConverter.ToSingle(buff, 20);
			
			// Exact float comparison: only a transform that is precisely the identity turns the
			// transform path off.
			if (xForm.eM11 == 1 && xForm.eM22 == 1 && xForm.eM12 == 0 && xForm.eM21 == 0 && xForm.eDx == 0 && xForm.eDy == 0)
			{
				applyWorldTransform = false;
			}
			else
				applyWorldTransform = true;
		}

		/// <summary>
		/// ReadEMFModifyWorldTransform
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFModifyWorldTransform(byte[] buff)
		{
			// Flushes pending entities under the old xForm first, then combines the record's
			// matrix with the current one according to the mode value at parameter offset 24. Mode
			// 1 resets to the identity and mode 4 replaces the transform. Mode 3 and every other
			// mode multiply in opposite orders.
			XForm xFormIn = new XForm();
			XForm xFormTemp = new XForm();
			
			// If there are any preceding entities, convert them 
			// entities to primitives, they should be with the 
			// old XForm transformation.
			ConvertEntitiesToPrimitives();
			
			xFormIn.eM11 = BitConverter.ToSingle(buff, 0);
			xFormIn.eM12 = BitConverter.ToSingle(buff, 4);
			xFormIn.eM21 = BitConverter.ToSingle(buff, 8);
			xFormIn.eM22 = BitConverter.ToSingle(buff, 12);
			xFormIn.eDx = BitConverter.ToSingle(buff, 16);
			xFormIn.eDy = BitConverter.ToSingle(buff, 20);
			
			// Any mode other than 1, 3 or 4 falls to the final branch.
			int iMode = ConvertByteValueToInt(buff, 24, 4);
			if (iMode == 1)
			{
				xForm.eM11 = 1; xForm.eM12 = 0; xForm.eM21 = 0; xForm.eM22 = 1; xForm.eDx = 0; xForm.eDy = 0;
				applyWorldTransform = false;		// Do not transform
			}
			else if (iMode == 4)
			{
				xForm = xFormIn;
				applyWorldTransform = true;
			}
			else if (iMode == 3)
			{
				// Mode 3 computes xForm times xFormIn, so a point is transformed by the old xForm
				// and then by the new matrix. Example: old xForm translate (10, 0), incoming scale
				// 2 gives eM11 2 and eDx 10 * 2 = 20, so x becomes 2x + 20.
				xFormTemp.eM11 = xForm.eM11 * xFormIn.eM11 + xForm.eM12 * xFormIn.eM21;
				xFormTemp.eM12 = xForm.eM11 * xFormIn.eM12 + xForm.eM12 * xFormIn.eM22;
				xFormTemp.eM21 = xForm.eM21 * xFormIn.eM11 + xForm.eM22 * xFormIn.eM21;
				xFormTemp.eM22 = xForm.eM21 * xFormIn.eM12 + xForm.eM22 * xFormIn.eM22;
				xFormTemp.eDx = xForm.eDx * xFormIn.eM11 + xForm.eDy * xFormIn.eM21 + xFormIn.eDx;
				xFormTemp.eDy = xForm.eDx * xFormIn.eM12 + xForm.eDy * xFormIn.eM22 + xFormIn.eDy;
				
				xForm = xFormTemp;
				applyWorldTransform = true;
			}
			else
			{
				// Computes xFormIn times xForm, so the incoming matrix acts first. Same example:
				// translate (10, 0) then scale 2 gives eM11 2 and eDx 0 + 10 = 10, so x becomes 2x
				// + 10.
				xFormTemp.eM11 = xFormIn.eM11 * xForm.eM11 + xFormIn.eM12 * xForm.eM21;
				xFormTemp.eM12 = xFormIn.eM11 * xForm.eM12 + xFormIn.eM12 * xForm.eM22;
				xFormTemp.eM21 = xFormIn.eM21 * xForm.eM11 + xFormIn.eM22 * xForm.eM21;
				xFormTemp.eM22 = xFormIn.eM21 * xForm.eM12 + xFormIn.eM22 * xForm.eM22;
				xFormTemp.eDx = xFormIn.eDx * xForm.eM11 + xFormIn.eDy * xForm.eM21 + xForm.eDx;
				xFormTemp.eDy = xFormIn.eDx * xForm.eM12 + xFormIn.eDy * xForm.eM22 + xForm.eDy;

				xForm = xFormTemp;
				applyWorldTransform = true;
			}
		}

		/// <summary>
		/// ReadEMFEntityChord
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityChord(ref LORDERIAEntity entity, byte[] buff) 
		{
			// draw the arc
			LORDERIAEntity tempArc = null;
			// The arc is added to the list here, before the caller adds the returned chord, so the
			// arc precedes the chord in the output.
			this.ReadEMFEntityArc(ref tempArc, buff);
			this.AddEntitiesToList(ref tempArc);

			// draw the chord
			double startPointXArc = ConvertByteValueToInt(buff, 16, 4);
			// X values are taken raw while Y values go through YCoordinate; every point reader in
			// this class follows the same convention.
			double startPointYArc = YCoordinate(ConvertByteValueToInt(buff, 20, 4));
			double endPointXArc	  = ConvertByteValueToInt(buff, 24, 4);
			double endPointYArc	  = YCoordinate(ConvertByteValueToInt(buff, 28, 4));
			entity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
			LORDERIAPolyLine chord = (LORDERIAPolyLine)entity;
			chord.VerticesAray.Add(new LORDERIAVertex(startPointXArc, startPointYArc));
			chord.VerticesAray.Add(new LORDERIAVertex(endPointXArc, endPointYArc));
		    chord.Thickness = this.penWidth;
		}

		/// <summary>
		/// ReadEMFEntityPie
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPie(ref LORDERIAEntity entity, byte[] buff) 
		{
			    // Arc
				LORDERIAEntity tempArc = null;
				// The arc goes to the list first. The returned polyline then runs from the arc
				// start through the rectangle center to the arc end.
				this.ReadEMFEntityArc(ref tempArc, buff);
				this.AddEntitiesToList(ref tempArc);

				// 2 StraightLines
				double recPointX1 = ConvertByteValueToInt(buff, 0, 4);
				double recPointY1 = YCoordinate(ConvertByteValueToInt(buff, 4, 4));
				double recPointX2 = ConvertByteValueToInt(buff, 8, 4);
				double recPointY2 = YCoordinate(ConvertByteValueToInt(buff, 12, 4));
				double startPointXArc = ConvertByteValueToInt(buff, 16, 4);
				double startPointYArc = YCoordinate(ConvertByteValueToInt(buff, 20, 4));
				double endPointXArc	  = ConvertByteValueToInt(buff, 24, 4);
				double endPointYArc	  = YCoordinate(ConvertByteValueToInt(buff, 28, 4));
	
				entity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
				LORDERIAPolyLine chord = (LORDERIAPolyLine)entity;
				chord.VerticesAray.Add(new LORDERIAVertex(startPointXArc, startPointYArc));
				// Example: rectangle X 0 and 100 with mirrored Y 80 and 40 gives a middle vertex
				// of (50, 60).
				chord.VerticesAray.Add(new LORDERIAVertex((recPointX2 + recPointX1)/2.0, (recPointY1 + recPointY2)/2.0));
				chord.VerticesAray.Add(new LORDERIAVertex(endPointXArc, endPointYArc));
			    chord.Thickness = this.penWidth;
		}

		/// <summary>
		/// ReadEMFEntityPolybezier16
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolybezier16(byte[] buff) 
		{
			// Splits a 16-bit point list into cubic Béziers that share end points. Points are 4
			// bytes each from offset 20, and the count is at offset 16. Example: 7 points p0..p6
			// give curves p0-p3 and p3-p6, and 7 / 3 = 2 curves are expected.
			int j = 0;
			int finishedBezier = 0;
			LORDERIAPointEx[] controlPt = new LORDERIAPointEx[4];

			// Read the count field
			int countOfPolyBeziers = ConvertByteValueToInt(buff, 16, 4);
			int numOfBezierCurves = countOfPolyBeziers/3;
			int numOfRemaining = countOfPolyBeziers%3;
			// The loop bound is count * 4 + 20, so the last point read ends at byte count * 4 +
			// 20.
			for (int i = 20; i < countOfPolyBeziers*4 + 20; i+=4)
			{
				// Get the x-coordinate
				double x = ConvertByteValueToInt(buff, i, 2);

				// Get the y-coordinate
				double y = YCoordinate(ConvertByteValueToInt(buff, i+2, 2));

				// Make a control point
				controlPt[j] = new LORDERIAPointEx(x, y);

				// The fourth point completes a curve. The curve is added at once, so its order in
				// the list follows the point order.
				if (j == 3)
				{
					// Create the beizer entity
					LORDERIAEntity etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.DEG3BEZIER);
					
					// Cast
					LORDERIADeg3Bezier etyBezier = (LORDERIADeg3Bezier)etyTemp;
					
					// Set the control points
					etyBezier.ControlPoints = controlPt;
					etyBezier.Thickness = this.penWidth;
					
					// Finally add to List
					if (etyBezier != null)
					{
						etyBezier.LayerName = this.layerName;
						this.AddEntitiesToList(ref etyTemp);	
					
						finishedBezier++;
					}
					
					// Prep to read the next set of control points
					if (finishedBezier < numOfBezierCurves)
					{
						// A new array is allocated for the next curve rather than reusing the one
						// just assigned, so the array handed to the previous curve is not written
						// again. The shared end point becomes control point 0 of the next curve.
						controlPt = new LORDERIAPointEx[4];
						controlPt[0] = new LORDERIAPointEx(x, y);	
						j = 1;
					}
				}
				else
				{
					j++;
				}
			}
		}
		
		/// <summary>
		/// ReadEMFEntityArcTo
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityArcTo(ref LORDERIAEntity entity, byte[] buff) 
		{
			// Get the rectangle points
			double recPointX1 = ConvertByteValueToInt(buff, 0, 4);
			double recPointY1 = YCoordinate(ConvertByteValueToInt(buff, 4, 4));
			double recPointX2 = ConvertByteValueToInt(buff, 8, 4);
			double recPointY2 = YCoordinate(ConvertByteValueToInt(buff, 12, 4));
			
			// Get the start point of the arcTo
			double startPointXArc = ConvertByteValueToInt(buff, 16, 4);
			double startPointYArc = YCoordinate(ConvertByteValueToInt(buff, 20, 4));
			
			// Get the end point of the arcTo
			double endPointXArc	  = ConvertByteValueToInt(buff, 24, 4);
			double endPointYArc	  = YCoordinate(ConvertByteValueToInt(buff, 28, 4));
			
			// The circle test compares the signed width with the absolute height. A rectangle
			// given with X2 < X1 never takes the circular branch.
			if ((recPointX2 - recPointX1) == Math.Abs((recPointY2 - recPointY1)))
			{
				entity = this.iEtyCreate.CreateEntity(EN_EntityType.ARC);
				LORDERIAArc etyArc = (LORDERIAArc)entity;
				etyArc.CenterPoint.X = (recPointX2 + recPointX1)/2;
				etyArc.CenterPoint.Y = (recPointY2 + recPointY1)/2;
				
				etyArc.EndMajorPoint.X = Math.Abs(recPointX2 - etyArc.CenterPoint.X);
				etyArc.EndMajorPoint.Y = 0;
				etyArc.RatioMinorMajor = 1;
				
				// Angles come from Atan2 around the center and are normalized into [0, 2π).
				// Example: center (50, 50) and start point (50, 0) give Atan2(-50, 0) = -π/2,
				// stored as 3π/2.
				double endParam = Math.Atan2((startPointYArc - etyArc.CenterPoint.Y), (startPointXArc - etyArc.CenterPoint.X));
				endParam = ((endParam < 0) ? (2*Math.PI + endParam) : endParam);
				etyArc.StartParam = endParam;
				
				endParam = Math.Atan2((endPointYArc - etyArc.CenterPoint.Y), (endPointXArc - etyArc.CenterPoint.X));
				endParam = ((endParam < 0) ? (2*Math.PI + endParam) : endParam);
				etyArc.EndParam = endParam;
				etyArc.Thickness = this.penWidth;
			}
			else
			{
				entity = this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
				LORDERIAEllipse etyEllipticalArc = (LORDERIAEllipse)entity;
				etyEllipticalArc.CenterPoint.X = (recPointX2 + recPointX1)/2;
				etyEllipticalArc.CenterPoint.Y = (recPointY2 + recPointY1)/2;
				
				etyEllipticalArc.EndMajorPoint.X = Math.Abs(recPointX2 - etyEllipticalArc.CenterPoint.X);
				etyEllipticalArc.EndMajorPoint.Y = 0;
				
				double minorAxis, majorAxis;
				// The ratio is always the smaller half-axis over the larger one, but EndMajorPoint
				// stays on +X with the half-width even when the height is larger.
				if (Math.Abs(recPointY2 - etyEllipticalArc.CenterPoint.Y) < Math.Abs(recPointX2 - etyEllipticalArc.CenterPoint.X))
				{
					minorAxis = Math.Abs(recPointY2 - etyEllipticalArc.CenterPoint.Y);
					majorAxis = Math.Abs(recPointX2 - etyEllipticalArc.CenterPoint.X);
				}
				else
				{
					minorAxis = Math.Abs(recPointX2 - etyEllipticalArc.CenterPoint.X);
					majorAxis = Math.Abs(recPointY2 - etyEllipticalArc.CenterPoint.Y);
				}
				etyEllipticalArc.RatioMinorMajor = minorAxis/majorAxis;

				double endParam = Math.Atan2((startPointYArc - etyEllipticalArc.CenterPoint.Y), (startPointXArc - etyEllipticalArc.CenterPoint.X));
				endParam = ((endParam < 0) ? (2*Math.PI + endParam) : endParam);
				etyEllipticalArc.StartParam = LORDERIAUtility.GetEllipticArcAngle(endParam, etyEllipticalArc.RatioMinorMajor);

				endParam = Math.Atan2((endPointYArc - etyEllipticalArc.CenterPoint.Y), (endPointXArc - etyEllipticalArc.CenterPoint.X));
				endParam = ((endParam < 0) ? (2*Math.PI + endParam) : endParam);
				etyEllipticalArc.EndParam = LORDERIAUtility.GetEllipticArcAngle(endParam, etyEllipticalArc.RatioMinorMajor);

				etyEllipticalArc.Thickness = this.penWidth;
			}
			
			// Do the line from current to start point
			LORDERIAEntity tempLine = this.iEtyCreate.CreateEntity(EN_EntityType.LINE);
			// This line from the current position to the arc start is added now. The caller adds
			// the returned arc afterward, so the line precedes the arc in the list.
			LORDERIALine line = (LORDERIALine)tempLine;
			line.StartPoint.X = currentPosition.X;
			line.StartPoint.Y = currentPosition.Y;
			line.EndPoint.X	= startPointXArc;
			line.EndPoint.Y   = startPointYArc;
			line.Thickness = this.penWidth;

			// Add the line to List
			this.AddEntitiesToList(ref tempLine);

			// Set the new current position
			currentPosition.X = endPointXArc;
			// After an arc-to record, the pen stands at the arc's end point.
			currentPosition.Y = endPointYArc;
		}
		/// <summary>
		/// ReadEMFEntityPolyBezierTo
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolyBezierTo(byte[] buff) 
		{

			// Like the plain Bézier reader, but the current position is control point 0 of the
			// first curve. Example: 6 points p0..p5 give curves (current, p0, p1, p2) and (p2, p3,
			// p4, p5).
			int j = 0;
			int finishedBezier = 0;
			LORDERIAPointEx[] controlPt = new LORDERIAPointEx[4];

			// Read the count field
			int countOfPolyBeziers = ConvertByteValueToInt(buff, 16, 4);
			int numOfBezierCurves = countOfPolyBeziers/3;
			int numOfRemaining = countOfPolyBeziers%3;

			// Make the first control point as the 
			// current position
			controlPt[j++] =  new LORDERIAPointEx(currentPosition.X, currentPosition.Y);

			// Points are 8 bytes each, with 4-byte X and Y.
			for (int i = 20; i < countOfPolyBeziers*8 + 20; i+=8)
			{
				// Get the x-coordinate
				double x = ConvertByteValueToInt(buff, i, 4);

				// Get the y-coordinate
				double y = YCoordinate(ConvertByteValueToInt(buff, i+4, 4));

				// Make a control point
				controlPt[j] = new LORDERIAPointEx(x, y);

				if (j == 3)
				{
					// Create the beizer entity
					LORDERIAEntity etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.DEG3BEZIER);
					
					// Cast
					LORDERIADeg3Bezier etyBezier = (LORDERIADeg3Bezier)etyTemp;
					
					// Set the control points
					etyBezier.ControlPoints = controlPt;
					etyBezier.Thickness = this.penWidth;
					
					// Finally add to List
					if (etyBezier != null)
					{
						etyBezier.LayerName = this.layerName;
						this.AddEntitiesToList(ref etyTemp);	
					
						finishedBezier++;
					}
					
					// Prep to read the next set of control points
					if (finishedBezier < numOfBezierCurves)
					{
						controlPt = new LORDERIAPointEx[4];
						controlPt[0] = new LORDERIAPointEx(x, y);	
						j = 1;
					}
					else
					{
						// Set the new current position
						currentPosition.X = x;
						currentPosition.Y = y;
						// After the expected number of curves, the last point becomes the current
						// position and any remaining points are ignored. With a count below 3 no
						// curve is built and the current position is unchanged.
						break;
					}
				}
				else
				{
					j++;
				}
			}
		}
		
		/// <summary>
		/// ReadEMFEntityPolybezier
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolybezier(byte[] buff) 
		{

			// 32-bit form of the Bézier splitter: points are 8 bytes from offset 20, grouped into
			// curves that share end points, and no current position is used or moved.
			int j = 0;
			int finishedBezier = 0;
			LORDERIAPointEx[] controlPt = new LORDERIAPointEx[4];

			// Read the count field
			int countOfPolyBeziers = ConvertByteValueToInt(buff, 16, 4);
			int numOfBezierCurves = countOfPolyBeziers/3;
			int numOfRemaining = countOfPolyBeziers%3;
			// Example: a count of 4 reads offsets 20, 28, 36 and 44 and builds one curve.
			for (int i = 20; i < countOfPolyBeziers*8 + 20; i+=8)
			{
				// Get the x-coordinate
				double x = ConvertByteValueToInt(buff, i, 4);

				// Get the y-coordinate
				double y = YCoordinate(ConvertByteValueToInt(buff, i+4, 4));

				// Make a control point
				controlPt[j] = new LORDERIAPointEx(x, y);

				if (j == 3)
				{
					// Create the beizer entity
					LORDERIAEntity etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.DEG3BEZIER);
					
					// Cast
					LORDERIADeg3Bezier etyBezier = (LORDERIADeg3Bezier)etyTemp;
					
					// Set the control points
					etyBezier.ControlPoints = controlPt;
					etyBezier.Thickness = this.penWidth;
					
					// Finally add to List
					if (etyBezier != null)
					{
						etyBezier.LayerName = this.layerName;
						this.AddEntitiesToList(ref etyTemp);	
					
						finishedBezier++;
					}
					
					// Prep to read the next set of control points
					if (finishedBezier < numOfBezierCurves)
					{
						controlPt = new LORDERIAPointEx[4];
						controlPt[0] = new LORDERIAPointEx(x, y);	
						j = 1;
					}
				}
				else
				{
					j++;
				}
			}
		}
		
		/// <summary>
		/// ReadEMFEntityPolypolygon
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolypolygon(byte[] buff) 
		{
			// Read the count field
			int numberOfPolylines = ConvertByteValueToInt(buff, 16, 4);
			
			// First vert starting position
			int vertPos = numberOfPolylines * 4 + 24;
			
			// The polyline count is at offset 16, and per-polyline vertex counts are 4 bytes each
			// from offset 24. The points follow these counts, which is why vertPos starts at count
			// * 4 + 24. Offset 20 is not read.
			for(int i = 24; i < numberOfPolylines * 4 + 24; i+=4)
			{
				LORDERIAEntity etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
				LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)etyTemp;
				int numOfVerticesInCurrentPolyline = ConvertByteValueToInt(buff, i, 4);	
				// Example: two polylines with 3 and 2 vertices give vertPos 32. The first reads
				// 32, 40 and 48; the second reads 56 and 64.
				for(int j = vertPos; j < numOfVerticesInCurrentPolyline * 8 + vertPos; j+=8)
				{
					double x = ConvertByteValueToInt(buff, j, 4);
					double y = YCoordinate(ConvertByteValueToInt(buff, j+4, 4));
					etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
				}
				// Every polygon built here gets Flag 1, the same value the single-polygon readers
				// use.
				etyPolyline.Flag = 1;
				this.isClosedPolyline = true;
			    etyPolyline.Thickness = this.penWidth;
				// Advances past this polyline's 8-byte points so the next polyline starts where
				// this one ended.
				vertPos = numOfVerticesInCurrentPolyline * 8 + vertPos;
				
				// Finally add to List
				if (etyPolyline != null)
				{
					etyTemp.LayerName = this.layerName;
					this.AddEntitiesToList(ref etyTemp);	
				}
			}
		}
		
		/// <summary>
		/// ReadEMFEntityPolypolyline
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolypolyline(byte[] buff) 
		{
			// Read the count field
			int numberOfPolylines = ConvertByteValueToInt(buff, 16, 4);
			
			// First vert starting position
			int vertPos = numberOfPolylines * 4 + 24;
			
			// Same layout and offset arithmetic as the polypolygon reader, but the polylines are
			// left without Flag 1.
			for(int i = 24; i < numberOfPolylines * 4 + 24; i+=4)
			{
				LORDERIAEntity etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
				LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)etyTemp;
				int numOfVerticesInCurrentPolyline = ConvertByteValueToInt(buff, i, 4);	
				for(int j = vertPos; j < numOfVerticesInCurrentPolyline * 8 + vertPos; j+=8)
				{
					double x = ConvertByteValueToInt(buff, j, 4);
					double y = YCoordinate(ConvertByteValueToInt(buff, j+4, 4));
					etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
				}
			    etyPolyline.Thickness = this.penWidth;
				vertPos = numOfVerticesInCurrentPolyline * 8 + vertPos;
				
				// Finally add to List
				if (etyPolyline != null)
				{
					etyTemp.LayerName = this.layerName;
					this.AddEntitiesToList(ref etyTemp);	
				}
			}
		}
		
		/// <summary>
		/// ReadEMFEntityPolylineTo
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolylineTo(ref LORDERIAEntity entity, byte[] buff) 
		{
			// Create the Polyline from here!
			LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)entity;
			double x = 0.0, y = 0.0;
			int countOfVertices = ConvertByteValueToInt(buff, 16, 4);
			
			// The current position is the first vertex, so a record of n points yields n + 1
			// vertices.
			etyPolyline.VerticesAray.Add(new LORDERIAVertex(currentPosition.X, currentPosition.Y));
			for(int i = 20; i < countOfVertices*8 + 20; i+=8)
			{
				x = ConvertByteValueToInt(buff, i, 4);
				y = YCoordinate(ConvertByteValueToInt(buff, i+4, 4));
				etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
			}
			etyPolyline.Thickness = this.penWidth;
			
			// Set the new current position
			currentPosition.X = x;
			// The pen moves to the last point read. With a count of zero the loop does not run and
			// the current position becomes (0, 0).
			currentPosition.Y = y;
		}
		
		/// <summary>
		/// ReadEMFEntityPolygon
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolygon(ref LORDERIAEntity entity, byte[] buff) 
		{

			// Create the Polyline from here!
			LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)entity;
			
			// Read the count field
			int countOfVertices = ConvertByteValueToInt(buff, 16, 4);

			// Points are 8 bytes from offset 20 after the count at offset 16. No closing vertex is
			// appended; the figure is marked closed only through Flag 1.
			for(int i = 20; i < countOfVertices*8 + 20; i+=8)
			{
				double x = ConvertByteValueToInt(buff, i, 4);
				double y = YCoordinate(ConvertByteValueToInt(buff, i+4, 4));
					
				etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
			}
			etyPolyline.Thickness = this.penWidth;
			etyPolyline.Flag = 1;
			this.isClosedPolyline = true;
		}
		
		/// <summary>
		/// ReadEMFEntityTextOutA
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityTextOutA(ref LORDERIAEntity entity, byte[] buff) 
		{
			// The character count at offset 36 is taken as an absolute value. The reference point
			// is read from offsets 28 and 32, and the characters are always read from offset 68.
			int sizeOfString = Math.Abs(ConvertByteValueToInt(buff, 36, 4));
			char[] str = new char[sizeOfString];

			if (etyStyle != null)
			{
				if (applyWorldTransform)
				{
					// The current style is handed to AddToList on every text record, so a font
					// used by several texts is passed once per text.
					this.iEtyCreateWTF.AddToList(ref etyStyle);
				}
				else
				{
					this.iEtyCreate.AddToList(ref etyStyle);
				}
			}

			// Cast to LORDERIAText
			LORDERIAText etyText = (LORDERIAText)entity;
			if (etyStyle != null)
				etyText.TextStyle = etyStyle.StyleName;
			// Rotation comes from the last font record's escapement in degrees. With no font
			// record yet, it and the height are 0.
			etyText.RotAngle = createFontIndirect.Escapement;
			
			int bufsize = buff.Length;
			etyText.FirstAllignPt.X = ConvertByteValueToInt(buff, 28, 4);
			etyText.FirstAllignPt.Y = YCoordinate(ConvertByteValueToInt(buff, 32, 4));
			
			etyText.TextHeight = this.createFontIndirect.Height;
			
			for (int i = 0; i < sizeOfString; i++) 
			{
				// Each byte is widened to a char directly, with no code-page conversion. Example:
				// byte 65 becomes 'A'.
				str[i] = (char)(buff[68+i]);
			}
			etyText.TextString = new string(str);
		}

		/// <summary>
		/// ReadEMFEntityTextOutW
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityTextOutW(ref LORDERIAEntity entity, byte[] buff) 
		{
			// Same field offsets as the single-byte reader, but each character is a 16-bit unit
			// read with BitConverter from offset 68. Example: 3 characters read offsets 68, 70 and
			// 72.
			int charOffset = 68;
			
			int p = 0;
			int sizeOfString = Math.Abs(ConvertByteValueToInt(buff, 36, 4));
			char[] str = new char[sizeOfString];

			if (etyStyle != null)
			{
				if (applyWorldTransform)
				{
					this.iEtyCreateWTF.AddToList(ref etyStyle);
				}
				else
				{
					this.iEtyCreate.AddToList(ref etyStyle);
				}
			}

			// Cast to LORDERIAText
			LORDERIAText etyText = (LORDERIAText)entity;
			if (etyStyle != null)
				etyText.TextStyle = etyStyle.StyleName;
			etyText.RotAngle = createFontIndirect.Escapement;
			
			int bufsize = buff.Length;
			int val = sizeOfString % 2;
			
			etyText.FirstAllignPt.X = ConvertByteValueToInt(buff, 28, 4);
			etyText.FirstAllignPt.Y = YCoordinate(ConvertByteValueToInt(buff, 32, 4));
			
			etyText.TextHeight = this.createFontIndirect.Height;
			
			while (p < sizeOfString)
			{
				str[p++] = (char)BitConverter.ToUInt16(buff, charOffset);
				charOffset += 2;
			}
			etyText.TextString = new string(str);
		}

		/// <summary>
		/// ReadEMFEntityStyle
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityStyle(byte[] buff) 
		{
			// Create the style!!
			char[] fontNameBuf = new char[146];
			// The face name starts at parameter offset 32; k walks it two bytes at a time.
			int k = 32;
			int l = 0;

			// Read the LOGFONT structure parameters
			this.etyStyle = (LORDERIAStyle)this.iEtyCreate.CreateEntity(EN_OtherObjectType.STYLE);
			
			this.createFontIndirect = new CreateFontIndirect();
			// Each font record creates a new style that replaces etyStyle, named from the
			// incremented counter: TXTSTYLE1, TXTSTYLE2, and so on.
			this.etyStyle.StyleName = "TXTSTYLE" + Convert.ToString(this.numOfTxtBlocks = this.numOfTxtBlocks + 1);
			this.createFontIndirect.Height = ConvertByteValueToInt(buff, 4, 4);
			this.createFontIndirect.Width = ConvertByteValueToInt(buff, 8, 4);
			// Tenths are converted to degrees and the sign is dropped. Example: 900 becomes 90.0
			// and -450 becomes 45.0.
			this.createFontIndirect.Escapement = Math.Abs(ConvertByteValueToInt(buff, 12, 4))/10.0;
			this.createFontIndirect.Orientation = Math.Abs(ConvertByteValueToInt(buff, 16, 4))/10.0;
			this.createFontIndirect.Weight = ConvertByteValueToInt(buff, 20, 4);
			this.createFontIndirect.Italic = buff[24];
			this.createFontIndirect.Underline = buff[25];
			this.createFontIndirect.StikeOut = buff[26];
			this.createFontIndirect.IfCharSet = buff[27];
			this.createFontIndirect.OutPrecision = buff[28];
			this.createFontIndirect.ClipPrecision = buff[29];
			this.createFontIndirect.Quality = buff[30];
			this.createFontIndirect.PitchAndFamily = buff[31];

			// A negative height is made positive. Example: -24 becomes 24, before the TTF scaler
			// multiplies it.
			this.createFontIndirect.Height = (this.createFontIndirect.Height < 0) ? -1 * this.createFontIndirect.Height : this.createFontIndirect.Height;

			// Do the Unicode conversion
			do
			{
				// Keeps only the low byte of each 16-bit character and stops at the first zero low
				// byte after the first character. The do-while always copies at least one
				// character.
				fontNameBuf[l++] = (char)(buff[k]);
				k += 2;
			}
			while (buff[k] != 0);
			fontNameBuf[l] = '\0';
			
			string faceName = new string(fontNameBuf, 0, l);

			// Create Drawing FontStyle out of LOGFONT parameters
			FontStyle currentFontStyle = FontStyle.Regular;

			if (this.createFontIndirect.Italic != 0)
			{
				currentFontStyle |= FontStyle.Italic;
			}
			// Only a weight of exactly 700 adds Bold; weights such as 600 or 800 do not.
			if (this.createFontIndirect.Weight == 700)
			{
				currentFontStyle |= FontStyle.Bold;
			}
			if (this.createFontIndirect.Underline != 0)
			{
				currentFontStyle |= FontStyle.Underline;
			}
			if (this.createFontIndirect.StikeOut != 0)
			{
				currentFontStyle |= FontStyle.Strikeout;
			}

			// Get the "Actual" full path to precise true type based upon 
			// font name and font style
			string fileName = TTFUtil.GetTTFFile(faceName, currentFontStyle);
			
			// Adjust height based upon actual and X-height
			this.createFontIndirect.Height = TTFUtil.AItoDXFScaler(faceName) * this.createFontIndirect.Height;

			// Set the Primary Font
			this.etyStyle.PrimaryFontName = fileName;
		}

		/// <summary>
		/// ReadEMFEntityPolygon16
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolygon16(ref LORDERIAEntity entity, byte[] buff) 
		{

			// Create the Polyline from here!
			LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)entity;
			
			// Read the count field
			int countOfVertices = ConvertByteValueToInt(buff, 16, 4);
			
			// 16-bit polygon: points are 4 bytes from offset 20, with signed 2-byte X and Y. It is
			// marked closed with Flag 1 like the 32-bit form.
			for(int i = 20; i < countOfVertices*4 + 20; i+=4)
			{
				double x = ConvertByteValueToInt(buff, i, 2);
				double y = YCoordinate(ConvertByteValueToInt(buff, i+2, 2));
					
				etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
			}
			etyPolyline.Thickness = this.penWidth;
			etyPolyline.Flag = 1;
			this.isClosedPolyline = true;
		}
		
		/// <summary>
		/// ReadEMFEntityPolyLine16
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolyLine16(ref LORDERIAEntity entity, byte[] buff) 
		{
			
			// Create the Polyline from here!
			LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)entity;
			
			// Read the count field
			int countOfVertices = ConvertByteValueToInt(buff, 16, 4);
			
			// Example: a count of 3 reads offsets 20, 24 and 28 and adds three vertices.
			for(int i = 20; i < countOfVertices*4 + 20; i+=4)
			{
				double x = ConvertByteValueToInt(buff, i, 2);
				double y = YCoordinate(ConvertByteValueToInt(buff, i+2, 2));
					
				etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
			}
			etyPolyline.Thickness = this.penWidth;
		}
		
		/// <summary>
		/// ReadEMFEntityEllipse
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityEllipse(ref LORDERIAEntity entity, byte[] buff) 
		{
			// Get the rectangle points
			double recPointX1 = ConvertByteValueToInt(buff, 0, 4);
			double recPointY1 = YCoordinate(ConvertByteValueToInt(buff, 4, 4));
			double recPointX2 = ConvertByteValueToInt(buff, 8, 4);
			double recPointY2 = YCoordinate(ConvertByteValueToInt(buff, 12, 4));

			// Compares the width with y1 - y2 after mirroring. Example: rectangle (10, 20)-(50,
			// 60) with height 100 gives y1 80 and y2 40, so 40 == 40 and the result is a circle
			// with center (30, 60) and radius 20.
			if ((recPointX2 - recPointX1) == (recPointY1 - recPointY2))
			{
				entity = iEtyCreate.CreateEntity(EN_EntityType.CIRCLE);
				LORDERIACircle circle = (LORDERIACircle)entity;

				circle.CenterPoint.X = (recPointX2 + recPointX1)/2.0;
				circle.CenterPoint.Y = (recPointY2 + recPointY1)/2.0;

				circle.Radius = Math.Abs(circle.CenterPoint.X - recPointX1);
				circle.EndMajorPoint.X = circle.Radius;
				circle.EndMajorPoint.Y = 0;
				circle.RatioMinorMajor = 1;
				circle.StartParam = 0;
				circle.EndParam = 2 * Math.PI;
				circle.Thickness = this.penWidth;
			}
			else
			{
				entity = this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPSE);
				LORDERIAEllipse etyEllipticalArc = (LORDERIAEllipse)entity;
				etyEllipticalArc.CenterPoint.X = (recPointX2 + recPointX1)/2.0;
				etyEllipticalArc.CenterPoint.Y = (recPointY2 + recPointY1)/2.0;
				
				etyEllipticalArc.EndMajorPoint.X = recPointX2 - etyEllipticalArc.CenterPoint.X;
				etyEllipticalArc.EndMajorPoint.Y = 0;
				
				double minorAxis, majorAxis;
				// No absolute values are taken here. Example: (0, 0)-(100, 40) with height 100
				// gives center (50, 80), half-height 20 and half-width 50, so the ratio is 0.4.
				if (etyEllipticalArc.CenterPoint.Y - recPointY2 < recPointX2 - etyEllipticalArc.CenterPoint.X)
				{
					minorAxis = etyEllipticalArc.CenterPoint.Y - recPointY2;
					majorAxis = recPointX2 - etyEllipticalArc.CenterPoint.X;
				}
				else
				{
					minorAxis = recPointX2 - etyEllipticalArc.CenterPoint.X;
					majorAxis = etyEllipticalArc.CenterPoint.Y - recPointY2;
				}
				etyEllipticalArc.RatioMinorMajor = minorAxis/majorAxis;
				
				etyEllipticalArc.StartParam = 0;
				etyEllipticalArc.EndParam = 2 * Math.PI;
				etyEllipticalArc.Thickness = this.penWidth;
			}
		}
		
		/// <summary>
		/// ReadEMFEntityRoundRect
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityRoundRect(ref LORDERIAEntity entity, byte[] buff) 
		{

			// Cast the entity to Polyline
			ETLLWPolyLine etyLWPolyline = (ETLLWPolyLine)entity;
			// Builds an LWPOLYLINE whose EntityList holds four quarter elliptical arcs and four
			// straight sides. x and y are half the corner ellipse width and height from offsets 16
			// and 20. The pieces are not passed through AddEntitiesToList; only the outer entity
			// is.
			double x1 = ConvertByteValueToInt(buff, 0, 4);
			double y1 = YCoordinate(ConvertByteValueToInt(buff, 4, 4));
			double x2 = ConvertByteValueToInt(buff, 8, 4);
			double y2 = YCoordinate(ConvertByteValueToInt(buff, 12, 4));
			double x = ConvertByteValueToInt(buff, 16, 4)/2.0;
			double y = ConvertByteValueToInt(buff, 20, 4)/2.0;
			
			LORDERIAEntity ellipticalArcBL = this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
			LORDERIAEllipse etyEllipticalArcBL = (LORDERIAEllipse)ellipticalArcBL;
			// Each arc center is inset by (x, y) from a rectangle corner, and each side ends where
			// an arc begins. Example: (0, 0)-(100, 50) with height 100 and corner 20×10 gives y1
			// 100, y2 50, x 10 and y 5, so this center is (90, 95).
			LORDERIAPointEx centerPoint = new LORDERIAPointEx(x2-x, y1-y);
			this.SetEllipticalArc(ref etyEllipticalArcBL, centerPoint, y, x, 0, Math.PI/2);
			etyLWPolyline.EntityList.Add(etyEllipticalArcBL);

			// Line from BC
			LORDERIALine tempLineBC = new LORDERIALine((x2-x), y1, (x1+x), y1);
			etyLWPolyline.EntityList.Add(tempLineBC);

			// Elliptical Arc to BR
			LORDERIAEntity ellipticalArcBR= this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
			LORDERIAEllipse etyEllipticalArcBR = (LORDERIAEllipse)ellipticalArcBR;
			centerPoint = new LORDERIAPointEx(x1+x, y1-y);
			this.SetEllipticalArc(ref etyEllipticalArcBR, centerPoint, y, x, Math.PI/2, Math.PI);
			etyLWPolyline.EntityList.Add(etyEllipticalArcBR);

			// Line from BR
			LORDERIALine tempLineBR = new LORDERIALine(x1, y1-y, x1, y2+y);
			etyLWPolyline.EntityList.Add(tempLineBR);

			// Elliptical Arc to TR
			LORDERIAEntity ellipticalArcTR= this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
			LORDERIAEllipse etyEllipticalArcTR = (LORDERIAEllipse)ellipticalArcTR;
			centerPoint = new LORDERIAPointEx(x1+x, y2+y);
			this.SetEllipticalArc(ref etyEllipticalArcTR, centerPoint, y, x, Math.PI, 3 * Math.PI/2);
			etyLWPolyline.EntityList.Add(etyEllipticalArcTR);

			// Line from TR
			LORDERIALine tempLineTR = new LORDERIALine(x1+x, y2, x2-x, y2);
			etyLWPolyline.EntityList.Add(tempLineTR);

			// Elliptical Arc to BL
			LORDERIAEntity ellipticalArcTL= this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
			LORDERIAEllipse etyEllipticalArcTL = (LORDERIAEllipse)ellipticalArcTL;
			centerPoint = new LORDERIAPointEx(x2-x, y2+y);
			// This last arc runs from 3π/2 to 0. Together the four arcs cover the quarters 0–π/2,
			// π/2–π, π–3π/2 and 3π/2–0.
			this.SetEllipticalArc(ref etyEllipticalArcTL, centerPoint, y, x, 3 * Math.PI/2, 0);
			etyLWPolyline.EntityList.Add(etyEllipticalArcTL);

			// Line from BL
			LORDERIALine tempLineBL = new LORDERIALine(x2, y2+y, x2, y1-y);
			etyLWPolyline.EntityList.Add(tempLineBL);
			etyLWPolyline.Thickness = this.penWidth;
		}

		/// <summary>
		/// SetEllipticalArc
		/// </summary>
		/// <param name="etyEllipticalArc"></param>
		/// <param name="centerPoint"></param>
		/// <param name="minor"></param>
		/// <param name="major"></param>
		/// <param name="startAngle"></param>
		/// <param name="endAngle"></param>
		protected void SetEllipticalArc(ref LORDERIAEllipse etyEllipticalArc, LORDERIAPointEx centerPoint, double minor, double major, double startAngle, double endAngle)
		{
			// The major axis always lies along +X with length major, and the ratio is minor /
			// major. Example: major 10 and minor 5 give ratio 0.5.
			etyEllipticalArc.CenterPoint.X = centerPoint.X; 
			etyEllipticalArc.CenterPoint.Y = centerPoint.Y; 
			etyEllipticalArc.EndMajorPoint.X = major;
			etyEllipticalArc.EndMajorPoint.Y = 0;
			etyEllipticalArc.RatioMinorMajor = minor/major;
			etyEllipticalArc.StartParam = startAngle;
			etyEllipticalArc.EndParam = endAngle;
			etyEllipticalArc.Thickness = this.penWidth;
		}

		/// <summary>
		/// ProcessEMFEntityCloseFigure
		/// </summary>
		/// <param name="entity"></param>
		protected void ProcessEMFEntityCloseFigure(ref LORDERIAEntity entity) 
		{
			// The current position is not changed, so drawing continues from where the figure was
			// closed.
			LORDERIALine etyLine = (LORDERIALine)entity;
			etyLine.StartPoint.X = currentPosition.X;
			etyLine.StartPoint.Y = currentPosition.Y;
			etyLine.EndPoint.X = recentMoveTOExPosition.X;
			etyLine.EndPoint.Y = recentMoveTOExPosition.Y;
			etyLine.Thickness = this.penWidth;
		}

		/// <summary>
		/// ReadEMFEntityRectangle
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityRectangle(ref LORDERIAEntity entity, byte[] buff) 
		{
			// Cast the entity to Polyline
			LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)entity;

			// Get the rectangle points
			double x1 = ConvertByteValueToInt(buff, 0, 4);
			double y1 = YCoordinate(ConvertByteValueToInt(buff, 4, 4));
			double x2 = ConvertByteValueToInt(buff, 8, 4);
			double y2 = YCoordinate(ConvertByteValueToInt(buff, 12, 4));
			
			// Five vertices trace the rectangle and repeat the first corner, so the outline closes
			// without setting Flag.
			etyPolyline.VerticesAray.Add(new LORDERIAVertex(x1, y1));
			etyPolyline.VerticesAray.Add(new LORDERIAVertex(x2, y1));
			etyPolyline.VerticesAray.Add(new LORDERIAVertex(x2, y2));
			etyPolyline.VerticesAray.Add(new LORDERIAVertex(x1, y2));
			etyPolyline.VerticesAray.Add(new LORDERIAVertex(x1, y1));
			etyPolyline.Thickness = this.penWidth;
		}

		/// <summary>
		/// ReadEMFEntityPolyline
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolyline(ref LORDERIAEntity entity, byte[] buff) 
		{

			// Create the Polyline from here!
			LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)entity;
			
			// Read the count field
			int countOfVertices = ConvertByteValueToInt(buff, 16, 4);
			
			// Open 32-bit polyline: points are 8 bytes from offset 20, with no Flag set and the
			// current position untouched.
			for(int i = 20; i < countOfVertices*8 + 20; i+=8)
			{
				double x = ConvertByteValueToInt(buff, i, 4);
				double y = YCoordinate(ConvertByteValueToInt(buff, i+4, 4));
					
				etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
			}
			etyPolyline.Thickness = this.penWidth;
		}

		/// <summary>
		/// ReadEMFEntityPolyLineTo16
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolyLineTo16(ref LORDERIAEntity entity, byte[] buff) 
		{
			
			// Create the Polyline from here!
			LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)entity;
			double x = 0.0, y = 0.0;
			int countOfVertices = ConvertByteValueToInt(buff, 16, 4);
			
			// 16-bit form of polyline-to: the current position starts the list and is moved to the
			// last point read, or to (0, 0) when the count is zero.
			etyPolyline.VerticesAray.Add(new LORDERIAVertex(currentPosition.X, currentPosition.Y));
			for(int i = 20; i < countOfVertices*4 + 20; i+=4)
			{
				x = ConvertByteValueToInt(buff, i, 2);
				y = YCoordinate(ConvertByteValueToInt(buff, i+2, 2));
				etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
			}
			etyPolyline.Thickness = this.penWidth;
			
			// Set the new current position
			currentPosition.X = x;
			currentPosition.Y = y;
		}

		/// <summary>
		/// ReadEMFEntityPolyPolyLine16
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolyPolyLine16(byte[] buff) 
		{
			// Read the count field
			int numberOfPolylines = ConvertByteValueToInt(buff, 16, 4);
			
			// First vert starting position
			int vertPos = numberOfPolylines * 4 + 24;
			
			// Same layout as the 32-bit polypolyline, except each point takes 4 bytes, so vertPos
			// advances by vertex count * 4.
			for(int i = 24; i < numberOfPolylines * 4 + 24; i+=4)
			{
				LORDERIAEntity etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
				LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)etyTemp;
				int numOfVerticesInCurrentPolyline = ConvertByteValueToInt(buff, i, 4);	
				for(int j = vertPos; j < numOfVerticesInCurrentPolyline * 4 + vertPos; j+=4)
				{
					double x = ConvertByteValueToInt(buff, j, 2);
					double y = YCoordinate(ConvertByteValueToInt(buff, j+2, 2));
					etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
				}
				vertPos = numOfVerticesInCurrentPolyline * 4 + vertPos;
				etyPolyline.Thickness = this.penWidth;
				
				// Finally add to List
				if (etyPolyline != null)
				{
					etyTemp.LayerName = this.layerName;
					this.AddEntitiesToList(ref etyTemp);	
				}
			}
		}

		/// <summary>
		/// ReadEMFEntityPolypolygon16
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolypolygon16(byte[] buff) 
		{
			// Read the count field
			int numberOfPolylines = ConvertByteValueToInt(buff, 16, 4);
			
			// First vert starting position
			int vertPos = numberOfPolylines * 4 + 24;
			
			// 16-bit polypolygon: same offsets as the 16-bit polypolyline, plus Flag 1 on every
			// polyline.
			for(int i = 24; i < numberOfPolylines * 4 + 24; i+=4)
			{
				LORDERIAEntity etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
				LORDERIAPolyLine etyPolyline = (LORDERIAPolyLine)etyTemp;
				int numOfVerticesInCurrentPolyline = ConvertByteValueToInt(buff, i, 4);	
				for(int j = vertPos; j < numOfVerticesInCurrentPolyline * 4 + vertPos; j+=4)
				{
					double x = ConvertByteValueToInt(buff, j, 2);
					double y = YCoordinate(ConvertByteValueToInt(buff, j+2, 2));
					etyPolyline.VerticesAray.Add(new LORDERIAVertex(x, y));
				}
				etyPolyline.Flag = 1;
				this.isClosedPolyline = true;
				etyPolyline.Thickness = this.penWidth;
				vertPos = numOfVerticesInCurrentPolyline * 4 + vertPos;
				
				// Finally add to List
				if (etyPolyline != null)
				{
					etyTemp.LayerName = this.layerName;
					this.AddEntitiesToList(ref etyTemp);	
				}
			}
		}

		/// <summary>
		/// ReadEMFEntityLineTo
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityLineTo(ref LORDERIAEntity entity, byte[] buff) 
		{
			// Create the Line entity
			LORDERIALine etyLine = (LORDERIALine)entity;
		
			// The line starts at the current position; with no earlier move that is (0, 0).
			etyLine.StartPoint.X = currentPosition.X;
			etyLine.StartPoint.Y = currentPosition.Y;

			etyLine.EndPoint.X = ConvertByteValueToInt(buff, 0, 4);
			etyLine.EndPoint.Y = YCoordinate(ConvertByteValueToInt(buff, 4, 4));
			etyLine.Thickness = this.penWidth;

			// Set the new current position
			currentPosition.X = etyLine.EndPoint.X;
			currentPosition.Y = etyLine.EndPoint.Y;
		}

		/// <summary>
		/// ReadEMFEntityMovetoEx
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityMovetoEx(byte[] buff)
		{
			// Set the current position
			currentPosition.X = ConvertByteValueToInt(buff, 0, 4);
			// Only Y goes through YCoordinate, so both saved positions hold a raw X and an output
			// Y.
			currentPosition.Y = YCoordinate(ConvertByteValueToInt(buff, 4, 4));
			recentMoveTOExPosition.X = currentPosition.X;
			recentMoveTOExPosition.Y = currentPosition.Y;
		}

		/// <summary>
		/// ReadEMFEntityPolyBezierTo16
		/// </summary>
		/// <param name="buff"></param>
		protected void ReadEMFEntityPolyBezierTo16(byte[] buff) 
		{
			// 16-bit form of the Bézier-to reader: the current position is control point 0 and
			// points are 4 bytes each. The last point of the final complete curve becomes the new
			// current position.
			int j = 0;
			int finishedBezier = 0;
			LORDERIAPointEx[] controlPt = new LORDERIAPointEx[4];

			// Read the count field
			int countOfPolyBeziers = ConvertByteValueToInt(buff, 16, 4);
			int numOfBezierCurves = countOfPolyBeziers/3;
			int numOfRemaining = countOfPolyBeziers%3;

			// Make the first control point as the 
			// current position
			controlPt[j++] =  new LORDERIAPointEx(currentPosition.X, currentPosition.Y);
			
			for (int i = 20; i < countOfPolyBeziers*4 + 20; i+=4)
			{
				// Get the x-coordinate
				double x = ConvertByteValueToInt(buff, i, 2);

				// Get the y-coordinate
				double y = YCoordinate(ConvertByteValueToInt(buff, i + 2, 2));

				// Make a control point
				controlPt[j] = new LORDERIAPointEx(x, y);

				if (j == 3)
				{
					// Create the beizer entity
					LORDERIAEntity etyTemp = this.iEtyCreate.CreateEntity(EN_EntityType.DEG3BEZIER);
					
					// Cast
					LORDERIADeg3Bezier etyBezier = (LORDERIADeg3Bezier)etyTemp;
					
					// Set the control points
					etyBezier.ControlPoints = controlPt;
					etyBezier.Thickness = this.penWidth;
					
					// Finally add to List
					if (etyBezier != null)
					{
						etyBezier.LayerName = this.layerName;
						this.AddEntitiesToList(ref etyTemp);	
					
						finishedBezier++;
					}
					
					// Prep to read the next set of control points
					if (finishedBezier < numOfBezierCurves)
					{
						controlPt = new LORDERIAPointEx[4];
						controlPt[0] = new LORDERIAPointEx(x, y);	
						j = 1;
					}
					else
					{
						// Set the new current position
						currentPosition.X = x;
						currentPosition.Y = y;
						break;
					}
				}
				else
				{
					j++;
				}
			}
		}

		/// <summary>
		/// ReadEMFEntityArc
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="buff"></param>
		protected void ReadEMFEntityArc(ref LORDERIAEntity entity, byte[] buff) 
		{
			// Get the rectangle points
			double recPointX1 = ConvertByteValueToInt(buff, 0, 4);
			// Arc readers take the bounding rectangle from offsets 0–15, the start point from
			// 16–23 and the end point from 24–31. The chord and pie readers reread the same
			// offsets.
			double recPointY1 = YCoordinate(ConvertByteValueToInt(buff, 4, 4));
			double recPointX2 = ConvertByteValueToInt(buff, 8, 4);
			double recPointY2 = YCoordinate(ConvertByteValueToInt(buff, 12, 4));
			
			// Get the start point of the arcTo
			double startPointXArc = ConvertByteValueToInt(buff, 16, 4);
			double startPointYArc = YCoordinate(ConvertByteValueToInt(buff, 20, 4));
			
			// Get the end point of the arcTo
			double endPointXArc	  = ConvertByteValueToInt(buff, 24, 4);
			double endPointYArc	  = YCoordinate(ConvertByteValueToInt(buff, 28, 4));
			
			// Equal width and absolute height give an ARC with ratio 1 and raw Atan2 angles.
			// Otherwise an ELLIPTICALARC is built whose angles go through
			// LORDERIAUtility.GetEllipticArcAngle with the axis ratio.
			if ((recPointX2 - recPointX1) == Math.Abs((recPointY2 - recPointY1)))
			{
				entity = this.iEtyCreate.CreateEntity(EN_EntityType.ARC);
				LORDERIAArc etyArc = (LORDERIAArc)entity;
				etyArc.CenterPoint.X = (recPointX2 + recPointX1)/2.0;
				etyArc.CenterPoint.Y = (recPointY2 + recPointY1)/2.0;
				
				etyArc.EndMajorPoint.X = Math.Abs(recPointX2 - etyArc.CenterPoint.X);
				etyArc.EndMajorPoint.Y = 0;
				etyArc.RatioMinorMajor = 1;
				
				double endParam = Math.Atan2((startPointYArc - etyArc.CenterPoint.Y), (startPointXArc - etyArc.CenterPoint.X));
				endParam = ((endParam < 0) ? (2*Math.PI + endParam) : endParam);
				etyArc.StartParam = endParam;
				
				endParam = Math.Atan2((endPointYArc - etyArc.CenterPoint.Y), (endPointXArc - etyArc.CenterPoint.X));
				endParam = ((endParam < 0) ? (2*Math.PI + endParam) : endParam);
				etyArc.EndParam = endParam;
				etyArc.Thickness = this.penWidth;
			}
			else
			{
				entity = this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
				LORDERIAEllipse etyEllipticalArc = (LORDERIAEllipse)entity;
				etyEllipticalArc.CenterPoint.X = (recPointX2 + recPointX1)/2.0;
				etyEllipticalArc.CenterPoint.Y = (recPointY2 + recPointY1)/2.0;
				
				etyEllipticalArc.EndMajorPoint.X = Math.Abs(recPointX2 - etyEllipticalArc.CenterPoint.X);
				etyEllipticalArc.EndMajorPoint.Y = 0;
				
				double minorAxis, majorAxis;
				if (Math.Abs(recPointY2 - etyEllipticalArc.CenterPoint.Y) < Math.Abs(recPointX2 - etyEllipticalArc.CenterPoint.X))
				{
					minorAxis = Math.Abs(recPointY2 - etyEllipticalArc.CenterPoint.Y);
					majorAxis = Math.Abs(recPointX2 - etyEllipticalArc.CenterPoint.X);
				}
				else
				{
					minorAxis = Math.Abs(recPointX2 - etyEllipticalArc.CenterPoint.X);
					majorAxis = Math.Abs(recPointY2 - etyEllipticalArc.CenterPoint.Y);
				}
				etyEllipticalArc.RatioMinorMajor = minorAxis/majorAxis;

				double endParam = Math.Atan2((startPointYArc - etyEllipticalArc.CenterPoint.Y), (startPointXArc - etyEllipticalArc.CenterPoint.X));
				endParam = ((endParam < 0) ? (2*Math.PI + endParam) : endParam);
				etyEllipticalArc.StartParam = LORDERIAUtility.GetEllipticArcAngle(endParam, etyEllipticalArc.RatioMinorMajor);

				endParam = Math.Atan2((endPointYArc - etyEllipticalArc.CenterPoint.Y), (endPointXArc - etyEllipticalArc.CenterPoint.X));
				endParam = ((endParam < 0) ? (2*Math.PI + endParam) : endParam);
				etyEllipticalArc.EndParam = LORDERIAUtility.GetEllipticArcAngle(endParam, etyEllipticalArc.RatioMinorMajor);

				etyEllipticalArc.Thickness = this.penWidth;
			}
		}

		#region FileReader Members

		///<summary>
		///ReadFile: Function to read enhanced metafile.
		///</summary>
		///<param name="fileName">file name</param>
		///<returns>true if success</returns>
		protected override bool ReadFile(string fileName)
		{
			// Returns false when there is no iEtyCreate, the name is empty, clearing fails, the
			// file is missing or an exception escapes. Once the file opens, it returns true even
			// if the header check fails, because ReadEMFFile catches its own errors.
			bool isReaded = false;

			// Check
			if (this.iEtyCreate != null)
			{
				// Clear the Document
				bool isCleared = this.iEtyCreate.ClearDocument();

				try
				{
					// A previous stream left open by an earlier call is closed before a new one is
					// opened.
					if (fileName != "" && isCleared == true)
					{
						if (this.fileStreamReader != null)
						{
							this.fileStreamReader.Close();
						}
						
						// does the file exist?
						if (System.IO.File.Exists(fileName))
						{
							fileStreamReader = new FileStream(fileName, FileMode.Open, FileAccess.Read);
							
							LORDERIAHeader header = this.iEtyCreate.GetHeader();
							header.ImportFileName = fileName;

							// Read header
							this.ReadEMFFile();
							
							//Inform the Read Complete
							this.ReadComplete();

							// ReadComplete has already closed the stream by this point.
							isReaded = true;
						}
						else
						{
							isReaded = false;
						}
					}
				}
				catch(Exception ex)
				{
					Console.WriteLine("EMFReader.Read(string fName) : " + ex.Message);
					isReaded = false;
				}
			}
			
			return isReaded;
		}

		///<summary>
		///ReadFile: Reading from a stream is not supported.
		///</summary>
		///<param name="fileStream">stream object of the file</param>
		///<returns>always false</returns>
		protected override bool ReadFile(StreamReader fileStream)
		{
			// Stream input is not handled; callers must use the file-name overload.
			return false;
		}

		#endregion

		#endregion
	}
}
