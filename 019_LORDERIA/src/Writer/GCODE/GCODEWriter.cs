/*
 * Turns the document's drawing entities into G-code text written to a StreamWriter. Each
 * WriteEntity* override reduces its entity to rapid moves (G0), straight cuts (G1) and circular
 * arcs (G02/G03); text, polylines, splines, ellipses and hatches are first broken into lines, arcs
 * or sampled point lists. All output goes through WriteMove, WriteLine and WriteArc. These pick
 * absolute or incremental form from absoluteMode, round with numberFormat, and carry the rounding
 * residue in errorX/errorY into the next coordinate. They also share currentPos, the last model
 * point reached. BeforeWriteEntityList must run first, because it loads headerInfo and the unit
 * factor that the writers read.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;

using LORDERIA.ObjectLibrary;
using LORDERIA.TTF;
using LORDERIA.TTF.TTFDataStructures;
using LORDERIA.Hatching;
using LORDERIA.ObjectLibrary.Algorithm;
using LORDERIA.Conversion.Fonts.FNT;
using LORDERIA.Text.Shx2Fnt;


namespace LORDERIA.Writer.GCODE
{
	/// <summary>
	/// Its state (rounding residue, current position, cached hatch patterns, mode) lives across all
	/// entities of one export, so entity writers affect each other's output through these fields.
	/// </summary>
	public class GCODEWriter : FileWriter
	{
	    #region Fields
		/// <summary>
		/// Hatch patterns built on first use by GetHatchExPatternList and reused for every later
		/// solid, SOLID hatch and text fill handled by this instance; once built it is never null.
		/// </summary>
		private ArrayList patList;
	    /// <summary>
	    /// Destination of every G-code line. OpenFileStream or SetFileWriter sets it, and
	    /// OutputStreamAvailable reports whether it is non-null.
	    /// </summary>
	    private StreamWriter fileStreamWriter;
	    /// <summary>
	    /// Document header fetched in UnitConversion. WriteHeader, the G20/G21 choice and the XLine
	    /// and Ray clipping all read it, so UnitConversion has to run before any of them.
	    /// </summary>
	    private LORDERIAHeader headerInfo;
	    /// <summary>
	    /// True writes coordinates as absolute positions (G90). False writes each move as a delta
	    /// from currentPos (G91), in WriteMove, WriteLine and WriteArc alike.
	    /// </summary>
	    private bool absoluteMode;    
	    /// <summary>
	    /// Part of the last X coordinate that numberFormat cut off; it is added to the next
	    /// computed X so rounding errors do not pile up along a path. Example with a three-decimal
	    /// format: 1.0004 is written as 1.000 and 0.0004 is carried into the next X.
	    /// </summary>
	    private double errorX;
	    private double errorY;
	    /// <summary>
	    /// Multiplier from drawing units to inches, chosen in UnitConversion. It stays at 1.0 for
	    /// millimetres and for any unit that switch does not list.
	    /// </summary>
	    private double unitConversionFactor;
	    /// <summary>
	    /// Square of the smallest step numberFormat can show. A move or line is not written when
	    /// the squared change on both X and Y falls below it.
	    /// </summary>
	    private double smallestStepSquared;

		/// <summary>
		/// Win32 values: GGO_NATIVE asks GetGlyphOutline for the native quadratic TrueType outline.
		/// The two TT_PRIM values are the curve record types found inside that buffer.
		/// </summary>
		private const uint GGO_NATIVE = 2;
		private const int TT_PRIM_LINE = 1;
		private const int TT_PRIM_QSPLINE = 2;
	    #endregion

        #region DllImports
	    /// <summary>
	    /// Fills an ABC structure with a character's A (left bearing), B (black box) and C (right
	    /// bearing) widths; ExplodeTtfString uses abcA for the first-character offset and for
	    /// spacing after blanks.
	    /// </summary>
	    [DllImport("gdi32")]
	    static extern int GetCharABCWidths( IntPtr hDC, int uFirstChar, int uLastChar, ref ABC lpabc );
	    [DllImport("gdi32")]
	    public extern static IntPtr CreateDC( string lpDriverName,string lpDeviceName,string lpOutput,IntPtr devMode);
	    [DllImport("user32.dll")]
	    public extern static IntPtr GetDesktopWindow();
	    [DllImport("user32.dll")]
	    public extern static IntPtr GetDC(IntPtr ptr);
	    [DllImport("user32")]
	    public extern static int ReleaseDC(int hwnd,int hdc);
	    [DllImport("gdi32")]
	    private static extern IntPtr SelectObject( IntPtr hDC, IntPtr hObject );
	    [DllImport("gdi32")]
	    public extern static IntPtr DeleteObject(IntPtr hObject);
	    [DllImport("gdi32")]
	    public extern static IntPtr DeleteDC(IntPtr hDC);
	    [DllImport("Gdi32.dll",CharSet=CharSet.Auto)]
	    public extern static int GetTextMetrics(IntPtr hDC,ref TEXTMETRIC lpMetrics);
        /// <summary>
        /// Returns one character's outline in the font selected into the DC. Called with a zero
        /// buffer size it returns only the number of bytes needed, which is how ExplodeTtfString
        /// sizes its buffer before the real call.
        /// </summary>
        [DllImport("gdi32.dll")]
		private static extern uint GetGlyphOutline(
			IntPtr hdc,
			uint uChar, 
			uint uFormat, 
			out GLYPHMETRICS lpgm,
			uint cbBuffer, 
			IntPtr lpvBuffer, 
			ref MAT2 lpmat2);
        #endregion
	    #region Properties

	    /// <summary>
	    /// Can be set from outside, but BeforeWriteEntityList overwrites it with the
	    /// GcodeAbsoluteMode writer setting before any entity is written.
	    /// </summary>
	    public bool AbsoluteMode
	    {
	        get{return absoluteMode;}
	        set{absoluteMode = value;}
	    }

	    #endregion

	    #region Constructor

		/// <summary>
		/// Starts in absolute mode with no rounding residue and a unit factor of 1.0;
		/// UnitConversion and BeforeWriteEntityList replace these at export time.
		/// </summary>
		public GCODEWriter()
		{
			ExportFileType = "GCODE";
			errorX = 0;
			errorY = 0;
			absoluteMode = true;
			unitConversionFactor = 1.0;
		}
	    #endregion		

	    #region Public methods

		/// <summary>
		/// Copies the export file name, RealTime flag and ScaleFactor from the document header so
		/// OpenFileStream and the scaling below see the document's values.
		/// </summary>
		protected override void SetDefaults()
		{
			FileName = docAccessInterface.GetHeader().ExportFileName;
			RealTime = docAccessInterface.GetHeader().RealTime;
			ScaleFactor = docAccessInterface.GetHeader().ScaleFactor;
		}
		/// <summary>
		/// Prepares one export and writes the preamble: header comment block, distance mode
		/// (G90/G91) and units (G20/G21). The order of steps matters because each later step reads
		/// what the earlier one set.
		/// </summary>
		protected override void BeforeWriteEntityList()
		{	
			//Read the absolute mode parameter from writer settings
			absoluteMode =(bool) WriterSettings.GetSetting(EN_FileExportSettings.GcodeAbsoluteMode);
			// Must come before anything is formatted, since WriteHeader below already prints
			// numbers with numberFormat.
			AdjustWritingNumberFormat();
			// Loads headerInfo and picks unitConversionFactor; WriteHeader and the unit test below
			// both read headerInfo, so this call has to precede them.
			UnitConversion();
			// The unit factor is folded into ScaleFactor once per export. Example: METERS gives
			// 39.37, so a ScaleFactor of 2 becomes 78.74 and every coordinate is then written in
			// inches.
			ScaleFactor = ScaleFactor * unitConversionFactor;

			WriteHeader();

			// G90 tells the controller coordinates are absolute and G91 that they are increments,
			// matching how the write helpers format them.
			if(absoluteMode==true)
				fileStreamWriter.WriteLine("G90");
			else
				fileStreamWriter.WriteLine("G91");

			// Millimetre drawings get G21. Every other unit either is inches or has been converted
			// to inches by UnitConversion, so INCHES and all remaining units get G20.
			if(headerInfo.Units == EN_UnitType.INCHES)
				fileStreamWriter.WriteLine("G20");
			else if(headerInfo.Units == EN_UnitType.MILIMETERS)
				fileStreamWriter.WriteLine("G21");
			else fileStreamWriter.WriteLine("G20");
			
		}

        /// <summary>
        /// The base class can ask this before writing; only a null writer counts as unavailable.
        /// </summary>
        protected override bool OutputStreamAvailable()
        {
            return (fileStreamWriter != null);
        }

        /// <summary>
        /// Closes any writer already held, then opens FileName for writing. With an empty FileName
        /// no file is opened yet true is returned. Any exception is logged, the writer is closed
        /// and dropped, and false is returned.
        /// </summary>
        protected override bool OpenFileStream()
		{   
			bool ret=false;
			try
			{				
				if(fileStreamWriter!=null)
				{
					fileStreamWriter.Close();
				}
				if(FileName!="")
					fileStreamWriter = new StreamWriter(FileName);
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("FileWriter.CreateFileStream() : " + ee.Message);
                if(fileStreamWriter!=null)
				    fileStreamWriter.Close();
                fileStreamWriter = null;
				ret = false;
			}
			return ret;                
		}

		/// <summary>
		/// Closes the writer if one is held; the field keeps its reference afterwards.
		/// </summary>
		protected override void CloseFileStream()
		{	
			if(fileStreamWriter!=null)
				fileStreamWriter.Close();
		}		
		/// <summary>
		///Writes the given line as a move to its start point followed by a line to its end point.
		/// </summary>
		/// <param name="entity">The line entity to write</param>
		/// <param name="CurrentPos">Receives the position after writing</param>
		/// <param name="scale">The scale applied to the coordinates</param>
		/// <returns>Whether the operation succeeded</returns>
		protected override bool WriteEntityLine(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				// Works on a clone so the document's entity is never changed by the writer.
				LORDERIALine thisLine =(LORDERIALine)entity.Clone();
				
				WriteMove(thisLine.StartPoint,scale);
				WriteLine(thisLine.EndPoint,scale);
				
				// Hands back the object currentPos points to after WriteLine, which holds the
				// line's end point in model units.
				CurrentPos = currentPos;
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityLine() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// WriteArc itself emits the G0 to the arc start before the G02/G03 in both modes, so no
		/// separate move is issued here.
		/// </summary>
		protected override bool WriteEntityArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos,double scale)
		{
			bool ret = false;
			LORDERIAArc arc=(LORDERIAArc)entity.Clone();
			try
			{
				WriteArc(arc, scale);
                CurrentPos = currentPos;
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityArc() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// A circle goes through the same WriteArc path as an arc, so its StartParam and EndParam
		/// decide the sweep. CurrentPos is left as the caller passed it.
		/// </summary>
		protected override bool WriteEntityCircle(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos ,double scale)
		{
			bool ret = false;
			try
			{
				LORDERIACircle circle = (LORDERIACircle)entity.Clone();
				WriteArc(circle, scale);
				ret = true;				
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityCircle() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// A point is written as a single rapid move to its location, with no cutting move.
		/// </summary>
		protected override bool WriteEntityPoint(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos , double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAPoint Point=(LORDERIAPoint)entity.Clone();
				LORDERIAPointEx PointPos=Point.PointLoc;
				
				WriteMove(PointPos,scale);
				
				CurrentPos = currentPos;
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityCircle() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Flattens the block reference into transformed copies of the block's entities, including
		/// those of nested inserts, and sends each copy through WriteEntity.
		/// </summary>
		protected override bool WriteEntityInsert(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;		
			ArrayList entityList = new ArrayList();
			LORDERIAInsert insertObj = (LORDERIAInsert)entity.Clone();
			ExtractInsertEntities(ref entityList,ref insertObj);
			foreach(LORDERIAEntity etyToWr in entityList)
			{
                LORDERIAEntity etyTemp = etyToWr;
                WriteEntity(ref etyTemp);
			}
			entityList.Clear();		
			return ret;
		}

		/// <summary>
		/// An entity this writer cannot draw is recorded as a parenthesised G-code comment holding
		/// its group code and its first two values.
		/// </summary>
		protected override bool WriteEntityUnKnown(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAUnKnown unKnownEnt = (LORDERIAUnKnown)entity.Clone();
				this.fileStreamWriter.WriteLine("({0} : POS [{1}, {2}])",unKnownEnt.UnknownGroupCode,unKnownEnt[0],unKnownEnt[1]);
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityUnKnown() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Merges the polyline's consecutive line segments into runs of connected points and writes
		/// each run as one move followed by lines. Smoothing is applied when the header's
		/// PolylineSmooth flag is set; other entities in the polyline are written on their own.
		/// </summary>
		protected override bool WriteEntityLWPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				double error = -1;
				bool smoothing = docAccessInterface.GetHeader().PolylineSmooth;
				
				if(smoothing)
				{
					// The curve-fit tolerance is only computed when smoothing is on; otherwise
					// error stays at -1 and is never used.
					error = this.CalculateCurveFitTolerance();
				}
				
				ETLLWPolyLine polyLine = (ETLLWPolyLine)entity.Clone();
				bool first = true;
				LORDERIAPointEx tempPt = null;
				ArrayList tessilateEtyList = new ArrayList();
				// Walks the member entities in order, growing tessilateEtyList while each line
				// starts exactly where the previous one ended.
				foreach(LORDERIAEntity etyTemp in polyLine.EntityList)
				{
					if(etyTemp is LORDERIALine)
					{
						// The first line of a run contributes its start point as well; later
						// connected lines add only their end points.
						if(first)
						{
							LORDERIAPointEx addPt = (LORDERIAPointEx)(((LORDERIALine)etyTemp).StartPoint.Clone());
							tempPt = addPt;
							tessilateEtyList.Add(addPt);
							first = false;
						}
						// Requires exact coordinate equality, so a gap of any size ends the run.
						if(PointsEqual(tempPt, ((LORDERIALine)etyTemp).StartPoint))
						{
							tempPt = (LORDERIAPointEx)(((LORDERIALine)etyTemp).EndPoint.Clone());
							tessilateEtyList.Add(tempPt);
						}
						else
						{
							// A disconnected line flushes the run collected so far; the flush also
							// empties the list before the new run is started.
							if(smoothing)
								WritePointListAfterSmoothing(tessilateEtyList,error, CurrentPos, scale);
							else
								WritePointList(tessilateEtyList, CurrentPos, scale);
							// The segment that caused the break starts a new list.
							tempPt = (LORDERIAPointEx)(((LORDERIALine)etyTemp).EndPoint.Clone());
							tessilateEtyList.Add((LORDERIAPointEx)(((LORDERIALine)etyTemp).StartPoint.Clone()));
							tessilateEtyList.Add(tempPt);
						}
					}
					else
					{
						// Any non-line member (for example an arc) ends the current run, is
						// written through WriteEntity, and sets first so the next line starts a
						// new run.
						if(smoothing)
								WritePointListAfterSmoothing(tessilateEtyList,error, CurrentPos, scale);
							else
								WritePointList(tessilateEtyList, CurrentPos, scale);
						first = true;
						LORDERIAEntity thisETy = etyTemp;
                        WriteEntity(ref thisETy);
					}
				}

				// Flushes whatever run is left after the last member.
				if(smoothing)
						WritePointListAfterSmoothing(tessilateEtyList,error, CurrentPos, scale);
					else
						WritePointList(tessilateEtyList, CurrentPos, scale);
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityLWPolyLine() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Rewrites the vertex list first: straight vertices may be smoothed, bulge vertices are
		/// kept. It then writes a move to the first vertex and each segment as a line or, after a
		/// bulged vertex, an arc. The CLOSED flag adds the closing segment.
		/// </summary>
		protected override bool WriteEntityPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
			    LORDERIAPolyLine polyLine = (LORDERIAPolyLine)entity.Clone();
				
				//The curve fitting tolerance
				double error = -1;
				bool smoothing = docAccessInterface.GetHeader().PolylineSmooth;
				
				if(smoothing)
				{
					error = this.CalculateCurveFitTolerance();
				}
				
                ArrayList tessilateEtyList = new ArrayList(); 
                ArrayList newVList = new ArrayList();
				// Collects runs of bulge-free vertices as plain points. A bulged vertex ends the
				// run: the run is copied back as vertices, followed by a clone of the bulged
				// vertex.
				for(int i = 0; i < polyLine.VerticesAray.Count; i++)
				{
					if (((LORDERIAVertex)polyLine.VerticesAray[i]).Vertex.Buldge == 0)
					{
						tessilateEtyList.Add(new LORDERIAPointEx(((LORDERIAVertex)polyLine.VerticesAray[i]).Vertex.X, 
							((LORDERIAVertex)polyLine.VerticesAray[i]).Vertex.Y));
					}
					else
					{
						// Smoothing is only attempted on runs of more than four points, and
						// SmoothPointList keeps at least four; shorter runs pass through
						// unchanged.
						if(smoothing && tessilateEtyList.Count > 4)
						{
							tessilateEtyList = this.SmoothPointList(
								tessilateEtyList,error, 4);
						}
						foreach(LORDERIAPointEx ptTemp in tessilateEtyList )
						{
							LORDERIAVertex tmpVertex = new LORDERIAVertex(ptTemp.X, ptTemp.Y);
							newVList.Add(tmpVertex);
						}
						// The bulged vertex is kept as a clone with its bulge, so the arc from it
						// to the next vertex can be rebuilt below.
						newVList.Add(((LORDERIAVertex)polyLine.VerticesAray[i]).Clone());
						tessilateEtyList.Clear();
					}
				}
				// Handles the run that follows the last bulged vertex, or the whole polyline if it
				// had no bulges.
				if(smoothing && tessilateEtyList.Count > 4)
				{
					tessilateEtyList = this.SmoothPointList(
						tessilateEtyList,error, 4);
				}
				foreach(LORDERIAPointEx ptTemp in tessilateEtyList )
				{
					LORDERIAVertex tmpVertex = new LORDERIAVertex(ptTemp.X, ptTemp.Y);
					newVList.Add(tmpVertex);
				}
				// The polyline clone now holds the possibly thinned vertex list; the writing below
				// reads only this list.
				polyLine.VerticesAray.Clear();
				polyLine.VerticesAray.AddRange(newVList);

				int noPts = polyLine.VerticesNo;
				// The polyline starts with one rapid move to its first vertex; every segment after
				// that is a cutting move.
				if(noPts > 0)
				{
					LORDERIAPointEx startPt = polyLine[0].Vertex;
					this.WriteMove(startPt, scale);
				}									
				// Each segment takes its shape from the vertex it starts at: a nonzero bulge on
				// vertex i-1 turns the segment to vertex i into an arc built by CreateArc;
				// otherwise it is a straight line.
				for(int i  = 1;i < noPts;i++)
				{
					if(polyLine[i-1].Vertex.Buldge != 0)
					{
						LORDERIAEntity tempArc = GCODEWriter.CreateArc(polyLine[i-1].Vertex, polyLine[i].Vertex);
						WriteEntityArc_NoMoves(ref tempArc, ref CurrentPos, scale);						
					}		
					else
					{
						if(polyLine[i-1].Vertex.IsCurvePoint)
						{
							WriteLine(polyLine[i].Vertex,scale);
						}
						else
						{
							WriteLine(polyLine[i].Vertex,scale);
						}
					}
				}
				CurrentPos = currentPos;
				// For a closed polyline, the segment from the last vertex back to the first is
				// added, again as an arc when the last vertex carries a bulge.
				if( (polyLine.Flag & (int)EN_PolyLineFlag.CLOSED) == (int)EN_PolyLineFlag.CLOSED)
				{
					if(polyLine[noPts-1].Vertex.Buldge != 0)
					{
						LORDERIAEntity tempArc = GCODEWriter.CreateArc(polyLine[noPts-1].Vertex, polyLine[0].Vertex);
						WriteEntityArc_NoMoves(ref tempArc, ref CurrentPos, scale);						
					}		
					else
					{
						if(polyLine[noPts-1].Vertex.IsCurvePoint)
						{
							WriteMove(polyLine[noPts-1].Vertex,scale);
							WriteLine(polyLine[0].Vertex,scale);
						}
						else
						{
							WriteMove(polyLine[noPts-1].Vertex,scale);
							WriteLine(polyLine[0].Vertex,scale);
						}
					}
					CurrentPos = currentPos;
				}
				else
				{
					// For an open polyline, CurrentPos is set to the last vertex in model units.
					CurrentPos.X = polyLine[noPts-1].Vertex.X;
					CurrentPos.Y = polyLine[noPts-1].Vertex.Y;
				}				    
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityPolyLine() : " + ee.Message);
			}
			return ret;

		}

		/// <summary>
		/// Builds the arc between two polyline vertices from the first vertex's bulge. The sagitta
		/// and radius come from the chord. The centre is offset from the chord midpoint along the
		/// perpendicular, and the start and end angles are measured from that centre and normalised
		/// into [0, 2π). Coincident points give null. A negative bulge is stored with swapped
		/// angles and CW direction.
		/// </summary>
		public static LORDERIAArc CreateArc(LORDERIAPointEx thisPoint, LORDERIAPointEx nextPoint)
		{
			LORDERIAArc thisArc = new LORDERIAArc();
			double x1 = thisPoint.X;
			double y1 = thisPoint.Y;
			double x2 = nextPoint.X;
			double y2 = nextPoint.Y;
			// A vertical chord gives an infinite slope and takes the first branch. Identical
			// points give NaN here, but the distance test below returns null for them first.
			double slope = (y2-y1)/(x2-x1);
			double dist = Math.Sqrt(Math.Pow(x1-x2,2) + Math.Pow(y1-y2,2));
			if(dist==0)
				return null;
			// half is the sagitta, the bulge times half the chord. Example: chord (0,0)-(2,0) with
			// bulge 1 has dist 2 and half 1.
			double half = Math.Abs(thisPoint.Buldge*dist/2);           
			// Radius from sagitta s and half-chord c is (s² + c²) / (2s); for the example, (1 + 1)
			// / 2 = 1.
			thisArc.Radius = (half*half+dist/2*(dist/2))/(2*half);
			if(Double.IsInfinity(slope))
			{
				// temp is the distance from the chord midpoint to the centre; for a vertical chord
				// that offset lies along X.
				double temp = thisArc.Radius-half;
				double startAngle = Math.Atan2(y1-(y1+y2)/2,x1-(x1+x2)/2-temp);
				double endAngle = Math.Atan2(y2-(y1+y2)/2,x2-(x1+x2)/2-temp);
				thisArc.CenterPoint.Y = (y1+y2)/2;
				// Positive bulge on a vertical chord: the centre goes to the right of the midpoint
				// when the chord runs downward (y1 > y2), otherwise to the left, with the angles
				// recomputed for that side.
				if(thisPoint.Buldge > 0)
				{
					if(y1>y2)
					{
						thisArc.CenterPoint.X = (x1+x2)/2+temp;	
						thisArc.StartParam = (startAngle + Math.PI*2)%(Math.PI*2);
						thisArc.EndParam = (endAngle + Math.PI*2)%(Math.PI*2);
					}
					else
					{
						thisArc.CenterPoint.X = (x1+x2)/2-temp;
						thisArc.StartParam = (Math.Atan2(y1-(y1+y2)/2,x1-(x1+x2)/2+temp)+Math.PI*2)%(Math.PI*2);
						thisArc.EndParam = (Math.Atan2(y2-(y1+y2)/2,x2-(x1+x2)/2 + temp)+Math.PI*2)%(Math.PI*2);
					}
				}
				else
				{
					// Negative bulge: the centre side is mirrored and the two angles are swapped,
					// so StartParam belongs to the second point and EndParam to the first.
					if(y1<y2)
					{
						thisArc.CenterPoint.X = (x1+x2)/2+temp;						
						thisArc.StartParam = (endAngle + Math.PI*2)%(Math.PI*2);
						thisArc.EndParam = (startAngle + Math.PI*2)%(Math.PI*2);
					}
					else
					{
						thisArc.CenterPoint.X = (x1+x2)/2-temp;						
						thisArc.EndParam = (Math.Atan2(y1-(y1+y2)/2,x1-(x1+x2)/2+temp) + Math.PI*2)%(Math.PI*2);
						thisArc.StartParam = (Math.Atan2(y2-(y1+y2)/2,x2-(x1+x2)/2 + temp) + Math.PI*2)%(Math.PI*2);
					}
				}
			}
			else
			{
				// Dividing by √(1+slope²) makes (slope·temp2, −temp2) a vector of length R − half
				// perpendicular to the chord; the centre is the midpoint plus or minus it.
				double temp2 = (thisArc.Radius - half)/Math.Sqrt(1+slope*slope);			
				double startAngle = Math.Atan2(y1-((y1+y2)/2-temp2),x1-(x1+x2)/2-slope*temp2);
				double endAngle = Math.Atan2(y2-((y1+y2)/2-temp2),x2-(x1+x2)/2-slope*temp2);
				// The centre on the (slope·temp2, −temp2) side is kept when |startAngle| ≤
				// |endAngle|, otherwise the opposite side is used. Example (0,0)-(2,0), bulge 1:
				// slope 0 and temp2 0, startAngle π and endAngle 0, so the else branch gives
				// centre (1,0), StartParam π, EndParam 0.
				if(thisPoint.Buldge>0)
				{ 
					if(Math.Abs(startAngle) <= Math.Abs(endAngle) )
					{					
						thisArc.CenterPoint.X = (x1+x2)/2 + slope*temp2;
						thisArc.CenterPoint.Y = ((y1+y2)/2)-temp2;	
						thisArc.StartParam = (startAngle + Math.PI*2)%(Math.PI*2);
						thisArc.EndParam = (endAngle + Math.PI*2)%(Math.PI*2);
					}
					else
					{
						thisArc.CenterPoint.X = (x1+x2)/2 - slope*temp2;	
						thisArc.CenterPoint.Y = (y1+y2)/2 + temp2;						
						thisArc.StartParam = (Math.Atan2(y1-((y1+y2)/2 + temp2),x1-(x1+x2)/2+slope*temp2) + Math.PI*2)%(Math.PI*2);
						thisArc.EndParam = (Math.Atan2(y2-((y1+y2)/2 + temp2),x2-(x1+x2)/2+slope*temp2) + Math.PI*2)%(Math.PI*2);
					}
				}
				else
				{
					// Negative bulge mirrors the side test and swaps the angles, as in the
					// vertical case.
					if(Math.Abs(startAngle) >= Math.Abs(endAngle) )
					{
						thisArc.CenterPoint.X = (x1+x2)/2 + slope*temp2;	
						thisArc.CenterPoint.Y = (y1+y2)/2-temp2;						
						thisArc.StartParam = (endAngle + Math.PI*2)%(Math.PI*2);
						thisArc.EndParam = (startAngle + Math.PI*2)%(Math.PI*2);
					}
					else
					{
						thisArc.CenterPoint.X = (x1+x2)/2 - slope*temp2;	
						thisArc.CenterPoint.Y = (y1+y2)/2+temp2;
						thisArc.StartParam = (Math.Atan2(y2-((y1+y2)/2 + temp2),x2-(x1+x2)/2 + slope*temp2)+Math.PI*2)%(Math.PI*2);
						thisArc.EndParam = (Math.Atan2(y1-((y1+y2)/2 + temp2),x1-(x1+x2)/2 + slope*temp2)+Math.PI*2)%(Math.PI*2);
						
					}
				}
			}
			// Only a negative bulge sets CW. Otherwise the arc keeps the default direction of a
			// new LORDERIAArc.
			if(thisPoint.Buldge<0)
				thisArc.Direction =EN_EllipseDirection.CW;
			return thisArc;
		}
		
		/// <summary>
		/// Writes each element of a multiline as a separate path along all vertices. Every element
		/// point is the vertex base pushed along the miter and segment directions by that element's
		/// two offsets. The CLOSED flag adds a closing cut for each element.
		/// </summary>
		protected override bool WriteEntityMLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos,double scale)
		{
			bool ret = false;
			try
			{
				ETLMLine mLine = (ETLMLine)entity.Clone();
				int noOfVertices = mLine.NoOfVertices;
				// Each element owns two entries of every vertex's Offsets array, so the counter
				// runs to twice NoOfLines in steps of two. Offsets[j] is the distance along the
				// miter direction and Offsets[j+1] the distance along the segment direction.
				int lineCount = 2* mLine.NoOfLines;
				LORDERIAPointEx startVertex =new LORDERIAPointEx(0,0);
				LORDERIAPointEx nextVertex = new LORDERIAPointEx(0,0);
				LORDERIAPointEx startMLine = new LORDERIAPointEx(0,0);
				LORDERIAPointEx endMLine = new LORDERIAPointEx(0,0);
				for(int j=0; j<=lineCount-1;j+=2)
				{
					for(int i=1;i<noOfVertices;i++)
					{					
						double startAngle = Math.Atan2(mLine[i-1].MiterDirectionY,mLine[i-1].MiterDirectionX);
						double endAngle = Math.Atan2(mLine[i].MiterDirectionY,mLine[i].MiterDirectionX);
					
						double sAngle = Math.Atan2(mLine[i-1].SegmentDirectionY,mLine[i-1].SegmentDirectionX);
						double eAngle = Math.Atan2(mLine[i].SegmentDirectionY,mLine[i].SegmentDirectionX);

						// The element's point at each vertex is the base point shifted Offsets[j]
						// along the miter angle.
						startVertex.X = mLine[i-1].BaseX + mLine[i-1].Offsets[j]*Math.Cos(startAngle);
						startVertex.Y = mLine[i-1].BaseY + mLine[i-1].Offsets[j]*Math.Sin(startAngle);
						
						nextVertex.X = mLine[i].BaseX + mLine[i].Offsets[j]*Math.Cos(endAngle);
						nextVertex.Y = mLine[i].BaseY + mLine[i].Offsets[j]*Math.Sin(endAngle);
						
						if( i == 1)
						{
							startMLine.X = startVertex.X;
							startMLine.Y = startVertex.Y;
						}
						
						// The point the closing cut starts from is the last vertex's element point
						// shifted by its segment-direction offset.
						if(i == noOfVertices-1)
						{
							endMLine.X = nextVertex.X + mLine[noOfVertices-1].Offsets[j+1]*Math.Cos(eAngle);
							endMLine.Y = nextVertex.Y + mLine[noOfVertices-1].Offsets[j+1]*Math.Sin(eAngle); 							
						}
					
						
						// A rapid move is written only on the first segment or where the start
						// vertex has a segment-direction offset; otherwise the cut continues from
						// the previous end.
						if(mLine[i-1].Offsets[j+1]!=0 || i==1)
						{
							startVertex.X += mLine[i-1].Offsets[j+1]*Math.Cos(sAngle);
							startVertex.Y += mLine[i-1].Offsets[j+1]*Math.Sin(sAngle);
							if(noOfVertices>0)
								WriteMove(startVertex,scale);
						}						
						
						WriteLine(nextVertex,scale);
					}					
                        
					//Here we know that we want our multiline closed
					if( (mLine.Flags & EN_MLineFlags.CLOSED)== EN_MLineFlags.CLOSED)
					{
						if(noOfVertices > 0)
							WriteMove(endMLine,scale);
					    WriteLine(startMLine,scale);

						CurrentPos = startMLine;
					}
				} 
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityMLine() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Renders multiline text: the string is split into formatted runs, each run gets glyph
		/// geometry from its SHX or TrueType font (or Stdfont.fnt as a fallback), and the runs are
		/// then laid out line by line. Each glyph is rotated about the insertion point and written.
		/// Outline glyphs can additionally be filled.
		/// </summary>
		protected override bool WriteEntityMText(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				ETLMText mTxt =(ETLMText)entity.Clone();
				
				//based upon the properties of the Text we call the appropriate methods				
				//we get the font properties that is to be used for the ETLMText string
				ArrayList textList = ExplodeMTextString(ref mTxt,docAccessInterface);
				ArrayList hatchList = new ArrayList();
				if(textList.Count == 0)
					return true;
				
				double startOffSet = 0;
				LORDERIAPointEx trans = new LORDERIAPointEx();
				LORDERIAPointEx baseStart = (LORDERIAPointEx)mTxt.InsertPoint.Clone();
				// Direction vector turned into an angle in degrees for SetNewAngle below.
				double rotAngle = Math.Atan2(mTxt.DirectionY,mTxt.DirectionX)*180/Math.PI;
								
				//Resolve the font based upon the FontName, FontStyle and TextHeight
				ArrayList textElementList = new ArrayList();
				// First pass: fill entityList and the tight and loose bounds of every run from its
				// font.
				for(int k = 0 ; k < textList.Count ; k ++ )
				{
					bool fontFileMissing = false;
					TextInfo textInfo = (TextInfo)textList[k];
					double width, height;
					if(textInfo.IsSHXFont)
					{
						// SHX fonts are looked up in the Fonts folder under the application
						// start-up path, accepted with or without an added .shx extension.
						string shxPath = System.Windows.Forms.Application.StartupPath + @"\Fonts\" + textInfo.fontName;
						if(!File.Exists(shxPath) && !File.Exists(shxPath +".shx"))
						{
							this.ErrorBuffer.AddError(new ErrorMessageItem(100,
								"Medium", 
								"LOGOWriter", 
								"Unable to find " + shxPath , 
								"Install the font to application's Font folder. You may find it in the Autocad folder"));
							fontFileMissing = true;
						}
						else
						{
							textElementList = new ArrayList();
							Shx2FNTConverter shxConv = textInfo.GetSHXConverter();
							ExplodeSHXString(textInfo.text,shxConv,textInfo.height,textInfo.width,ref textElementList, out width,out height);
							textInfo.entityList = textElementList;
							textInfo.tightBound = new Boundary(0,0,width,height);
							textInfo.looseBound = new Boundary(0,0,width,height);
						}
					}
					else
					{
						// A null face name means the TrueType font could not be resolved, and the
						// run falls through to the Stdfont.fnt path below.
						string fontFaceName = textInfo.GetFontFaceName();
						if(fontFaceName == null)
						{
							this.ErrorBuffer.AddError(new ErrorMessageItem(100,
								"Medium", 
								"LOGOWriter", 
								"Font file " + textInfo.fontName + " has some problems" , 
								"Reinstall the font to system's Font folder."));
							fontFileMissing = true;
						}
						else
						{
							TTFText ttfTxt = new TTFText(fontFaceName,textInfo.GetFontStyle(), textInfo.text,textInfo.height);
							// Automatic kerning is switched off before the outlines and bounds are
							// taken.
							ttfTxt.AutoKerning = false;
							textInfo.entityList = ttfTxt.GetOutlines();
							textInfo.tightBound = ttfTxt.GetTightBoundingBox();
							textInfo.looseBound = ttfTxt.GetLooseBoundingBox();
						}
					}
					
					// Absent or unusable fonts fall back to Stdfont.fnt in the application's Fonts
					// folder; if that file is absent too, only an error is recorded for the run.
					if(fontFileMissing)
					{
						textElementList = new ArrayList();
						//we decide we use a standard font
						FNTConverter convFnt = new FNTConverter();
						string fntStd = System.Windows.Forms.Application.StartupPath + @"\Fonts\Stdfont.fnt";
						if(File.Exists(fntStd))
						{		
							convFnt.ReadFNTFile(fntStd);	
							ExplodeFNTString(textInfo.text,convFnt,textInfo.height,textInfo.width, textElementList,out width,out height);
							textInfo.entityList = textElementList;
							textInfo.tightBound = new Boundary(0,0,width,height);
							textInfo.looseBound = new Boundary(0,0,width,height);
						}
						else
						{
							this.ErrorBuffer.AddError(new ErrorMessageItem(100,
								"Medium", 
								"GCODEWriter", 
								"Default font file Stdfont.fnt is not available",
								"Copy the Stdfont.fnt font to application's Fonts folder."));
						}
					}
				}
				// Second pass: group consecutive runs into lines, measure each line, then place
				// and write its glyphs.
				int startString = 0;
				double maxPrevHeight=0;
				double maxPrevOriginY=0;
				
				TextInfo textInfo1 = (TextInfo)textList[0];
				textInfo1.newLine = true;
				double diffY = 0;
				textList[0] = textInfo1;
				
				for(int ind = 0 ; ind < textList.Count ; ind++)
				{
					textInfo1 = (TextInfo)textList[ind];
					
					startOffSet += textInfo1.tightBound.xmax;
					// A line ends at the last run or when the next run has newLine set; only then
					// are its runs measured and written together.
					if((ind == (textList.Count - 1)) || ((TextInfo)textList[ind+1]).newLine)
					{
						for(int i=startString; i<=ind; i++)
						{
							if(((TextInfo)textList[i]).tightBound.ymax > maxPrevOriginY)
							{
								maxPrevOriginY = ((TextInfo)textList[i]).tightBound.ymax;
							}

							if(((TextInfo)textList[i]).height > maxPrevHeight)
							{
								maxPrevHeight = ((TextInfo)textList[i]).height;
							}
						}
						startOffSet=-((TextInfo)textList[startString]).startOffset;														
						// SpacingStyle 1 places the baseline by the tallest run and steps by the
						// largest tight-bound top; other styles use the MText TextHeight. Example,
						// other style, TextHeight 10, SpacingFac 1: line one sits at InsertY − 10,
						// diffY becomes 16.667, line two sits at InsertY − 26.667.
						if(mTxt.SpacingStyle == 1)
						{	
							baseStart.X = mTxt.InsertPoint.X;
							baseStart.Y = mTxt.InsertPoint.Y-diffY-maxPrevHeight;						
							diffY += (mTxt.SpacingFac* maxPrevOriginY*5/3);
						}
						else
						{
							baseStart.X = mTxt.InsertPoint.X;
							baseStart.Y = mTxt.InsertPoint.Y-mTxt.TextHeight-diffY;	
							diffY += (mTxt.SpacingFac* mTxt.TextHeight*5/3);
						}
					
						//writing the entities	
						for(int k=startString; k<= ind; k++)
						{								
							// Each run starts at the insertion X plus the running offset, which
							// begins at minus the first run's startOffset and grows by each run's
							// loose-bound width.
							trans.X = mTxt.InsertPoint.X + startOffSet;
							trans.Y = baseStart.Y;
							foreach(LORDERIAEntity thisETy in ((TextInfo)textList[k]).entityList)
							{
								LORDERIAEntity tempEty = thisETy;
								//rotate them & translate them to the insertion point
								tempEty.SetNewPos(new LORDERIAPointEx(),trans);
								
								// The glyph is moved into place, shifted so the insertion point
								// lies at the origin, rotated there and shifted back, so the
								// rotation turns the text about its insertion point.
								tempEty.SetNewPos(new LORDERIAPointEx(),new LORDERIAPointEx(-mTxt.InsertPoint.X,-mTxt.InsertPoint.Y));
																	
								tempEty.SetNewAngle(rotAngle);
																	
								tempEty.SetNewPos(new LORDERIAPointEx(),new LORDERIAPointEx(mTxt.InsertPoint.X,mTxt.InsertPoint.Y));
								// Outline glyphs are collected as the boundary set for the
								// optional fill below.
								if(tempEty is LORDERIAPolyDraw)
								{
									hatchList.Add(tempEty);
								}
								WriteEntity(ref tempEty);
                            }
							startOffSet += ((TextInfo)textList[k]).looseBound.xmax;

                        }

						maxPrevOriginY=0;
						maxPrevHeight=0;												
						startString = ind + 1;
						startOffSet = 0;
					}
				}
								
				// When the LOGO_PopHatchDialogForText setting is true and patterns exist, all
				// collected outlines become the boundary of one HatchEx fill.
				if(this.WriterSettings != null)
				{
					object o = WriterSettings.GetSetting(EN_FileExportSettings.LOGO_PopHatchDialogForText);
					if(o != null && (bool)o)
					{
						//We get the hatch patterns for the outlines
						ArrayList arrayList = GetHatchExPatternList();
						if(arrayList != null && arrayList.Count != 0)
						{
							LORDERIAHatchEx logoHatchEx = new LORDERIAHatchEx();
							logoHatchEx.BoundaryLorderiaList = hatchList;
							logoHatchEx.PatternList = arrayList;
							LORDERIAEntity logoHatchEty = logoHatchEx;
							this.WriteEntity(ref logoHatchEty);
						}
					}
				}
				
				ret = true;			
			
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityMText() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Cuts the outline through corners 1, 2, 4, 3 and back to 1, since trace and solid corners
		/// are stored with the third and fourth in crossed order.
		/// </summary>
		protected override bool WriteEntityTrace(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos,double scale)
		{
			bool ret = false;
			try
			{
				LORDERIATrace trace = (LORDERIATrace)entity.Clone();
				this.WriteMove(trace.FirstCorner,scale);
				WriteLine(trace.SecondCorner,scale);
				WriteLine(trace.FourthCorner,scale);
				WriteLine(trace.ThirdCorner,scale);
				WriteLine(trace.FirstCorner,scale);
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityMLine() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Draws the solid's outline through the same crossed corner order as a polyline that
		/// repeats the first corner. It then fills the outline with a HatchEx when a pattern list
		/// is available.
		/// </summary>
		protected override bool WriteEntitySolid(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos ,double scale)
		{
			bool ret = false;
			try
			{
				LORDERIASolid solid = (LORDERIASolid)entity.Clone();
				this.WriteMove(solid.FirstCorner,scale);
				LORDERIAPolyLine polyLine = new LORDERIAPolyLine();
				LORDERIAVertex vertex = new LORDERIAVertex(solid.FirstCorner.X, solid.FirstCorner.Y);
				polyLine.AddVertex(ref vertex);
				vertex = new LORDERIAVertex(solid.SecondCorner.X, solid.SecondCorner.Y);
				polyLine.AddVertex(ref vertex);
				vertex = new LORDERIAVertex(solid.FourthCorner.X, solid.FourthCorner.Y);
				polyLine.AddVertex(ref vertex);
				vertex = new LORDERIAVertex(solid.ThirdCorner.X, solid.ThirdCorner.Y);
				polyLine.AddVertex(ref vertex);
				vertex = new LORDERIAVertex(solid.FirstCorner.X, solid.FirstCorner.Y);
				polyLine.AddVertex(ref vertex);
				//We do the polyline processing to get the polyline drawn
				//We should not get the polyline closed
				polyLine.Flag = 0;

				
				LORDERIAEntity thisEty = polyLine;
			    WriteEntityPolyLine(ref thisEty, ref CurrentPos, scale);
                
				// CurrentPos ends on the first corner, where the outline closes.
				CurrentPos.X = solid.FirstCorner.X;

                CurrentPos.Y = solid.FirstCorner.Y;

				ArrayList patList = GetHatchExPatternList();
				if(patList != null & patList.Count > 0)
				{
					LORDERIAHatchEx hatchEty = new LORDERIAHatchEx();
					hatchEty.BoundaryLorderiaList.Add(polyLine);
					hatchEty.PatternList = patList;
					thisEty = hatchEty;
					WriteEntityHatchEx(ref thisEty, ref CurrentPos, scale);
				}
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntitySolid() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Writes the four edges of a 3D face in order, each as a cut when visible or as a rapid
		/// move when its InvisibleEdgeFlag bit is set.
		/// </summary>
		protected override bool WriteEntity3DFace(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				//If bit i (i=0,1,2,3) of InvisibleEdgeFlag is 1, then Edge i (i=0,1,2,3) is invisible; if that bit is 0, then Edge i is visible. 
				//Therefore when InvisibleEdgeFlag = 0000(binary), there is no invisible edge; when InvisibleEdgeFlag = 1111 (binary), there is no visible edge;

				LORDERIA3DFace threedface = (LORDERIA3DFace)entity.Clone();
				WriteMove(threedface.FirstCorner,scale);
				
				//1st edge
				if(threedface.InvisibleEdgeFlag%2 == 1)
				{
					WriteMove(threedface.SecondCorner,scale);
				}
				else
				{
					WriteLine(threedface.SecondCorner,scale);
				}

				//2nd edge
				if((threedface.InvisibleEdgeFlag>>1)%2 == 1)
				{
					WriteMove(threedface.ThirdCorner,scale);
				}
				else
				{
					WriteLine(threedface.ThirdCorner,scale);
				}

				//3rd edge
				if((threedface.InvisibleEdgeFlag>>2)%2 == 1)
				{
					WriteMove(threedface.FourthCorner,scale);
				}
				else
				{
					WriteLine(threedface.FourthCorner,scale);
				}

				//4th edge
				if((threedface.InvisibleEdgeFlag>>3)%2 == 1)
				{
					WriteMove(threedface.FirstCorner,scale);
				}
				else
				{
					WriteLine(threedface.FirstCorner,scale);
				}

				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntity3DFace() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Clips an infinite construction line to the drawing extents limited to ±50000 and writes
		/// the clipped part as one move and one cut. A line that misses the box writes nothing.
		/// </summary>
		protected override bool WriteEntityXLine(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos,double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAPointEx startPoint = null;
				LORDERIAPointEx endPoint = null;
				ETLXLine etyXline = (ETLXLine)entity;
				// Min and Max order the extents, so the clip box is valid even when ExtMin and
				// ExtMax are given the other way round.
				double minXBoundary = Math.Min(headerInfo.ExtMin.X, headerInfo.ExtMax.X);
				double maxXBoundary = Math.Max(headerInfo.ExtMin.X, headerInfo.ExtMax.X);
				double minYBoundary = Math.Min(headerInfo.ExtMin.Y, headerInfo.ExtMax.Y);
				double maxYBoundary = Math.Max(headerInfo.ExtMin.Y, headerInfo.ExtMax.Y);

				//XLINE coordinate should not pass 50,000, -50,000
				minXBoundary = Math.Max(minXBoundary, -50000D);
				minYBoundary = Math.Max(minYBoundary, -50000D);
				maxXBoundary = Math.Min(maxXBoundary, 50000D);
				maxYBoundary = Math.Min(maxYBoundary, 50000D);

				double xOrigin = etyXline.StartPoint.X;
				double yOrigin = etyXline.StartPoint.Y;

				//Cases for slope of the Xline		
				if(etyXline.DirectionX == 0)
				{
					// A vertical line is kept only when its X lies strictly inside the box; it
					// then spans the box from top to bottom.
					if( (minXBoundary - xOrigin)*(maxXBoundary - xOrigin) < 0 )
					{
						startPoint = new LORDERIAPointEx();
						endPoint = new LORDERIAPointEx();
						startPoint.X = xOrigin;
						startPoint.Y = maxYBoundary;
						endPoint.X = xOrigin;
						endPoint.Y = minYBoundary;
					}
				}
				else if(etyXline.DirectionY == 0)
				{
					// A horizontal line is kept only when its Y lies strictly inside the box and
					// then spans it from right to left.
					if( (minYBoundary - yOrigin)*(maxYBoundary - yOrigin) < 0)
					{
						startPoint = new LORDERIAPointEx();
						endPoint = new LORDERIAPointEx();
						startPoint.X = maxXBoundary;
						startPoint.Y = yOrigin;
						endPoint.X = minXBoundary;
						endPoint.Y = yOrigin;
					}
				}
				else
				{
					//The generic slope is not zero
					yOrigin = (etyXline.DirectionY/etyXline.DirectionX)*(maxXBoundary-etyXline.StartPoint.X)+etyXline.StartPoint.Y;
		
					// The general case tests the right, left, top and bottom edges in turn; the
					// first crossing inside the box becomes endPoint, the next startPoint.
					// Example, direction (1,1) through (0,0), box −10..10: right gives (10,10),
					// left gives (−10,−10), top and bottom add nothing.
					if((maxYBoundary - yOrigin)*(minYBoundary - yOrigin)<= 0)
					{
						endPoint = new LORDERIAPointEx();
						endPoint.X = maxXBoundary;
						endPoint.Y = yOrigin;
					}

					yOrigin = (etyXline.DirectionY/etyXline.DirectionX)*(minXBoundary-etyXline.StartPoint.X)+etyXline.StartPoint.Y;
					if((maxYBoundary - yOrigin)*(minYBoundary - yOrigin) <= 0)
					{
						if(endPoint == null)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = minXBoundary;	
							endPoint.Y = yOrigin;
						}
						else
						{
							startPoint = new LORDERIAPointEx();
							startPoint.X = minXBoundary;
							startPoint.Y = yOrigin;
						}
					}

					xOrigin = (etyXline.DirectionX/etyXline.DirectionY)*(maxYBoundary-etyXline.StartPoint.Y)+etyXline.StartPoint.X;
					if((minXBoundary - xOrigin)*(maxXBoundary - xOrigin) <= 0)
					{
						if(endPoint == null)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xOrigin;	
							endPoint.Y = maxYBoundary;
						}
						else 
							if(startPoint == null)
						{
							startPoint = new LORDERIAPointEx();
							startPoint.X = xOrigin;
							startPoint.Y = maxYBoundary;
						}
					}

					xOrigin = (etyXline.DirectionX/etyXline.DirectionY)*(minYBoundary-etyXline.StartPoint.Y)+etyXline.StartPoint.X;
					if((maxXBoundary - xOrigin)*(minXBoundary - xOrigin) <= 0 && startPoint == null)
					{
						startPoint = new LORDERIAPointEx();
						startPoint.X = xOrigin;
						startPoint.Y = minYBoundary;
					}
				}

				// A line that misses the box leaves a point null and writes nothing, yet the
				// method still returns true.
				if(startPoint!=null && endPoint!=null)
				{
					WriteMove(startPoint,scale);
					WriteLine(endPoint,scale);
					
					CurrentPos.X = endPoint.X;
					CurrentPos.Y = endPoint.Y;
				}
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityXLine() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Writes a half-infinite line from its start point to where it leaves the extents box.
		/// Axis-parallel rays go straight to the edge they point at. Other rays are tested per
		/// direction quadrant against the vertical edge first and then the horizontal edge.
		/// </summary>
		protected override bool WriteEntityRay(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
			    LORDERIAPointEx endPoint = null;
				LORDERIARay etyRay = (LORDERIARay)entity;
				double minXBoundary = headerInfo.ExtMin.X;
				double maxXBoundary = headerInfo.ExtMax.X;
				double minYBoundary = headerInfo.ExtMin.Y;
				double maxYBoundary = headerInfo.ExtMax.Y;
				double xOrigin = etyRay.StartPoint.X;
				double yOrigin = etyRay.StartPoint.Y;
				
				// Axis-parallel rays end on the box edge in the direction's sign; no crossing test
				// is made.
				if(etyRay.DirectionX==0)
				{
					endPoint = new LORDERIAPointEx();
					endPoint.X = etyRay.StartPoint.X;
					endPoint.Y = etyRay.DirectionY>0?maxYBoundary:minYBoundary;
				}
				else if(etyRay.DirectionY==0)
				{
					endPoint = new LORDERIAPointEx();
					endPoint.X = etyRay.DirectionX>0?maxXBoundary:minXBoundary;
					endPoint.Y = etyRay.StartPoint.Y;
				}
				else if(etyRay.DirectionX>0 && etyRay.DirectionY>0)
				{
					// In each quadrant the vertical edge the ray heads toward is tried first; if
					// its crossing Y falls outside the box, the horizontal edge is used. Example,
					// start (0,0), direction (1,2), box −10..10: at X 10 the Y is 20, outside, so
					// the top edge gives (5,10).
					yOrigin = (etyRay.DirectionY/etyRay.DirectionX)*(maxXBoundary-etyRay.StartPoint.X)+etyRay.StartPoint.Y;
		
					if((maxYBoundary - yOrigin)*(minYBoundary - yOrigin)<= 0)
					{
						endPoint = new LORDERIAPointEx();
						endPoint.X = maxXBoundary;
						endPoint.Y = yOrigin;
					}
					else
					{
						xOrigin = (etyRay.DirectionX/etyRay.DirectionY)*(maxYBoundary-etyRay.StartPoint.Y)+etyRay.StartPoint.X;
						if((maxXBoundary - xOrigin)*(minXBoundary - xOrigin) <= 0)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xOrigin;
							endPoint.Y = maxYBoundary;
						}
					}
				}
				else if(etyRay.DirectionX>0 && etyRay.DirectionY<0)
				{
					yOrigin = (etyRay.DirectionY/etyRay.DirectionX)*(maxXBoundary-etyRay.StartPoint.X)+etyRay.StartPoint.Y;
					if((maxYBoundary - yOrigin)*(minYBoundary - yOrigin) <= 0)
					{	
						endPoint = new LORDERIAPointEx();
						endPoint.X = maxXBoundary;
						endPoint.Y = yOrigin;
					}
					else
					{
						xOrigin = (etyRay.DirectionX/etyRay.DirectionY)*(minYBoundary-etyRay.StartPoint.Y)+etyRay.StartPoint.X;
						if((maxXBoundary - xOrigin)*(minXBoundary - xOrigin) <= 0)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xOrigin;
							endPoint.Y = minYBoundary;
						}
					}
				}
				else if(etyRay.DirectionX<0 && etyRay.DirectionY>0)
				{
					yOrigin = (etyRay.DirectionY/etyRay.DirectionX)*(minXBoundary-etyRay.StartPoint.X)+etyRay.StartPoint.Y;
					if((maxYBoundary - yOrigin)*(minYBoundary - yOrigin) <= 0)
					{
						endPoint = new LORDERIAPointEx();
						endPoint.X = minXBoundary;
						endPoint.Y = yOrigin;
					}
					else
					{
						xOrigin = (etyRay.DirectionX/etyRay.DirectionY)*(maxYBoundary-etyRay.StartPoint.Y)+etyRay.StartPoint.X;
						if((maxXBoundary - xOrigin)*(minXBoundary - xOrigin) <= 0)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xOrigin;
							endPoint.Y = maxYBoundary;
						}
					}
				}
				else	//X and Y are negative
				{
					yOrigin = (etyRay.DirectionY/etyRay.DirectionX)*(minXBoundary-etyRay.StartPoint.X)+etyRay.StartPoint.Y;
					if((maxYBoundary - yOrigin)*(minYBoundary - yOrigin) <= 0)
					{
						endPoint = new LORDERIAPointEx();
						endPoint.X = minXBoundary;
						endPoint.Y = yOrigin;
					}
					else
					{
						xOrigin = (etyRay.DirectionX/etyRay.DirectionY)*(minYBoundary-etyRay.StartPoint.Y)+etyRay.StartPoint.X;
						if((maxXBoundary - xOrigin)*(minXBoundary - xOrigin) <= 0)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xOrigin;
							endPoint.Y = minYBoundary;
						}
					}
				}
				if(endPoint!=null)
				{
					WriteMove(etyRay.StartPoint,scale);
					WriteLine(endPoint,scale);
					CurrentPos.X = endPoint.X;
					CurrentPos.Y = endPoint.Y;
				}
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityRay() : " + ee.Message);
			}
			return ret;
		}
		
		/// <summary>
		/// Approximates an elliptical arc by sampling points with an adaptive parameter step,
		/// optionally thinning them, and writing them as one rapid move plus straight cuts.
		/// </summary>
		protected override bool WriteEntityEllipticalArc(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos ,double scale)
		{
			bool ret = false;
			try
			{
				//since we know that our format can not parameterize ellipses neatly
				//the ellipse is approximated by line segments with an adaptive angle step.
				LORDERIAEllipse etyClone = (LORDERIAEllipse)entity.Clone();
				LORDERIAPointEx startPoint = new LORDERIAPointEx(0,0);
				LORDERIAPointEx endPoint = new LORDERIAPointEx(0,0);
				LORDERIAPointEx centerPoint = new LORDERIAPointEx(0,0);
				LORDERIAPointEx nextPoint = new LORDERIAPointEx(0,0);

				// Major axis length is the length of the EndMajorPoint vector and arcInclination
				// its angle in [0, 2π). A point at parameter t is the centre plus (major·cos t,
				// minor·sin t) rotated by that angle.
				double majorAxisLength = Math.Abs(Math.Sqrt(Math.Pow(etyClone.EndMajorPoint.X,2) + 
					Math.Pow(etyClone.EndMajorPoint.Y,2)));
				double minorAxisLength = majorAxisLength * etyClone.RatioMinorMajor;
				double arcInclination = ((Math.PI*2) + Math.Atan2(etyClone.EndMajorPoint.Y,etyClone.EndMajorPoint.X))%(Math.PI*2);
				
				double startAngle = etyClone.StartParam ;
				double endAngle = etyClone.EndParam ;
				startPoint.X = majorAxisLength*Math.Cos(startAngle)*Math.Cos(arcInclination) - minorAxisLength*Math.Sin(startAngle)*Math.Sin(arcInclination);
				startPoint.Y = majorAxisLength*Math.Cos(startAngle)*Math.Sin(arcInclination) + minorAxisLength*Math.Sin(startAngle)*Math.Cos(arcInclination);

				endPoint.X = majorAxisLength*Math.Cos(endAngle)*Math.Cos(arcInclination) - minorAxisLength*Math.Sin(endAngle)*Math.Sin(arcInclination);
				endPoint.Y = majorAxisLength*Math.Cos(endAngle)*Math.Sin(arcInclination) + minorAxisLength*Math.Sin(endAngle)*Math.Cos(arcInclination);
				// A span of 2π or more counts as a whole ellipse: the start is reduced into [0,
				// 2π), and when EndParam is larger the end becomes start + 2π with the end point
				// equal to the start point.
				if(Math.Abs(etyClone.EndParam-etyClone.StartParam) >= Math.PI*2)
				{
					//It seems to be a full circle/Ellipse
					startAngle = (etyClone.StartParam%(2*Math.PI))<0?(2*Math.PI + (etyClone.StartParam%(2*Math.PI))):(etyClone.StartParam%(2*Math.PI));
					if(etyClone.EndParam > etyClone.StartParam)
					{
						endPoint.X = startPoint.X;
						endPoint.Y = startPoint.Y;
						endAngle = startAngle + 2*Math.PI; 
					}
					else
						endAngle = (etyClone.EndParam%(2*Math.PI))<0?(2*Math.PI + (etyClone.EndParam%(2*Math.PI))):(etyClone.EndParam % (2*Math.PI));
				}				
				// An end below the start is raised by 2π so the sampling loop always walks upward.
				endAngle = endAngle < startAngle ? 2*Math.PI + endAngle:endAngle;	

				double del = 2;
				// centerPoint here holds the absolute start point (centre plus start offset),
				// which is where the rapid move goes.
				centerPoint.X = etyClone.CenterPoint.X + startPoint.X;
				centerPoint.Y = etyClone.CenterPoint.Y + startPoint.Y;
				WriteMove(centerPoint, scale);

				double tolerance = -1;
				bool smoothing = docAccessInterface.GetHeader().PolylineSmooth;
				
				if(smoothing)
				{
					tolerance = this.CalculateCurveFitTolerance();
					tolerance *= 2;
				}
				
				ArrayList tempPointList = new ArrayList();
				
				LORDERIAPointEx tempPoint = new LORDERIAPointEx(centerPoint.X, centerPoint.Y);
				tempPointList.Add(tempPoint);
				while(startAngle < endAngle)
				{	
					//we must account for the edge cases
					//if the startAngle is an edge case then we do a small increment
					//so that we do actually calculate only for the area within the arc
					if(Math.Abs(startAngle*180/Math.PI) < del || Math.Abs(Math.Abs(startAngle*180/Math.PI)-180) < del )
					{
						startAngle += del*Math.PI/180;
					}

					// The step grows with the change in tangent across del and with
					// sin²(t)·major/minor. It is clamped to 0.01–0.2 radians, and the last step is
					// cut to land exactly on endAngle.
					double radius = Math.Atan2(minorAxisLength*Math.Cos(startAngle),-majorAxisLength*Math.Sin(startAngle));
					double arg = Math.Abs(Math.Tan(radius + del*Math.PI/180) - Math.Tan(radius));
					double angInc = Math.Min(Math.Max(arg*majorAxisLength*Math.Pow(Math.Sin(startAngle),2)/minorAxisLength,0.01),0.2);
					startAngle = (startAngle + angInc) >= endAngle?endAngle:startAngle+angInc;
					nextPoint.X = majorAxisLength*Math.Cos(startAngle)*Math.Cos(arcInclination) - minorAxisLength*Math.Sin(startAngle)*Math.Sin(arcInclination);
					nextPoint.Y = majorAxisLength*Math.Cos(startAngle)*Math.Sin(arcInclination) + minorAxisLength*Math.Sin(startAngle)*Math.Cos(arcInclination);
					tempPointList.Add(new LORDERIAPointEx(etyClone.CenterPoint.X + nextPoint.X, etyClone.CenterPoint.Y + nextPoint.Y));
				}
				// The exact end point is appended after the sampled points.
				tempPointList.Add(new LORDERIAPointEx(etyClone.CenterPoint.X + endPoint.X, etyClone.CenterPoint.Y + endPoint.Y));

				// Smoothing keeps at least eight points and uses twice the curve-fit tolerance.
				if(smoothing)
				{
					tempPointList = SmoothPointList(
						tempPointList, tolerance,8);
				}				

				// Entry 0 is the start already reached by the rapid move, so cuts begin with entry
				// 1.
				for(int i = 0 ; i < (tempPointList.Count - 1); i ++)
				{
					WriteLine((LORDERIAPointEx)tempPointList[i+1],scale);
				}
				
				// CurrentPos ends on the arc's end point in model units.
				CurrentPos.X = etyClone.CenterPoint.X + endPoint.X;
				CurrentPos.Y = etyClone.CenterPoint.Y + endPoint.Y;
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityEllipse() : " + ee.Message);
			}
	        return ret;
		}

		/// <summary>
		/// Converts the spline into cubic Bezier pieces with SplineToBeziers and writes each
		/// through WriteEntityDeg3Bezier, which opens every piece with its own rapid move.
		/// </summary>
		protected override bool WriteEntitySpline(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				LORDERIASpline splineArc = (LORDERIASpline)entity.Clone();
				System.Collections.ArrayList beziers = LORDERIAUtility.SplineToBeziers(splineArc);
				for(int i = 0 ; i < beziers.Count; i++)
				{
					LORDERIAEntity bezierEnt = (LORDERIAEntity)beziers[i];
					WriteEntityDeg3Bezier(ref bezierEnt,ref CurrentPos, scale);
				}
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntitySpline() : " + ee.Message);
			}
			return ret;
		}
		
		/// <summary>
		/// A shape is written as its member entities, each through WriteEntity.
		/// </summary>
		protected override bool WriteEntityShape(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos ,double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAShape etyShp = (LORDERIAShape)entity.Clone();
				foreach(LORDERIAEntity etyShape in etyShp.ShapeEntityList)
				{
				    LORDERIAEntity tempEty = etyShape;
				    WriteEntity(ref tempEty);	
				}
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityShape() : " + ee.Message);
			}
			return ret;
		}

		/// <summary>
		/// Writes single-line text. It resolves the text style and font file, turns the string into
		/// glyph outlines or shapes, and applies width factor, mirroring, rotation and placement
		/// per glyph before writing. An empty string writes nothing. Font problems fall back to
		/// Stdfont.fnt and are reported through ErrorBuffer; false is returned only when that file
		/// is absent too.
		/// </summary>
		protected override bool WriteEntityText(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos,double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAText textEty = (LORDERIAText)entity.Clone();
				if(textEty.TextString == "")
				{
					return true;
				}

				//Resolve the styles of the given text
				LORDERIAStyle resTextStyle = null;
				// Style names are matched case-insensitively against the document's STYLE list,
				// first match wins.
				string txtStyle = textEty.TextStyle.ToLower();
				foreach(LORDERIAStyle sty in this.docAccessInterface.GetObjectList(EN_ListType.STYLE))
				{
					if(sty.StyleName.ToLower() == txtStyle)
					{
						resTextStyle = sty;
						break;
					}
				}
				double textHeight = textEty.TextHeight;
				double widthFac = textEty.XWidthFac;
				LORDERIAPointEx trans = new LORDERIAPointEx();
				string filePath = "";
				string staticFont = ""; 
				string fntStyle = null;
				if(resTextStyle!=null)
				{					
					// A matched style's WidthFactor goes into widthFac; an unmatched style becomes
					// a new style whose font is txt.shx.
					widthFac = resTextStyle.WidthFactor;
				}
				else
				{
					//Create a fake style...
					resTextStyle = new LORDERIAStyle();
					resTextStyle.PrimaryFontName = "txt.shx";
				}

				//Generic Font Resolution
				bool fontFileMissing = false;
				// Resolution goes by extension: .ttf is looked up in the Windows Fonts folder,
				// .shx or the bare name txt in the application's Fonts folder. Names containing
				// .font_ or .type1 become a face name with the last six characters removed.
				if(resTextStyle.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
				{
					filePath = Environment.GetEnvironmentVariable("windir") + @"\Fonts\" +	resTextStyle.PrimaryFontName;
					if(File.Exists(filePath))
					{
						staticFont = TTFUtil.CreateFontFaceNameFromTtfFile(filePath);
						if(staticFont == null)
						{
							this.ErrorBuffer.AddError(new ErrorMessageItem(100,
								"Medium", 
								"GCODEWriter", 
								filePath + " Has some problems. Default font loaded." , 
								"Reinstall the font to System's Font folder"));	
							fontFileMissing = true;
						}
						else
							fntStyle = resTextStyle.PrimaryFontName;
					}
					else
					{
						this.ErrorBuffer.AddError(new ErrorMessageItem(100,
							"Medium", 
							"GCODEWriter", 
							filePath + " is not available. Default font loaded.", 
							"Install the font to System's Font folder"));	
						fontFileMissing = true;
					}
				}
				else if(resTextStyle.PrimaryFontName.ToLower().IndexOf(".shx") >0  ||
					resTextStyle.PrimaryFontName.ToLower() == "txt" )
				{
					if(resTextStyle.PrimaryFontName.ToLower().IndexOf(".shx") >0 )
						filePath = System.Windows.Forms.Application.StartupPath + @"\Fonts\" +
							resTextStyle.PrimaryFontName;
					else if(resTextStyle.PrimaryFontName.ToLower() == "txt")
						filePath = System.Windows.Forms.Application.StartupPath + @"\Fonts\" +
							resTextStyle.PrimaryFontName + ".shx";
					if(!File.Exists(filePath) )
					{	
						this.ErrorBuffer.AddError(new ErrorMessageItem(100,
							"Medium", 
							"GCODEWriter", 
							filePath + " is not available. Default font loaded.", 
							"Install the font to application's Fonts folder. You may find it in the Autocad folder"));	
						fontFileMissing = true;
					}
					else
						fntStyle = resTextStyle.PrimaryFontName;
				}
				else if(resTextStyle.PrimaryFontName.ToLower().IndexOf(".font_") > 0 ||
					resTextStyle.PrimaryFontName.ToLower().IndexOf(".type1") > 0)
				{
					// Example: Sample.type1 gives the face name Sample.
					staticFont = resTextStyle.PrimaryFontName.Substring(0,resTextStyle.PrimaryFontName.Length-6);
					fntStyle = resTextStyle.PrimaryFontName;
				}

				// Any font problem, or a name matching none of the forms above, switches to
				// Stdfont.fnt.
				if(fontFileMissing || fntStyle == null)
				{
					fontFileMissing = true;
					filePath = System.Windows.Forms.Application.StartupPath + @"\Fonts\Stdfont.fnt";
					if(!File.Exists(filePath))
					{
						this.ErrorBuffer.AddError(new ErrorMessageItem(100,
							"Medium", 
							"GCODEWriter", 
							"Default font Stdfont.fnt is not available in the fonts folder.",
							"Install the font to application's Font folder."));
						// With not even Stdfont.fnt available the text is dropped and false is
						// returned.
						return false;
					}
					else
						fntStyle = "Stdfont.fnt";
				}

				if(fntStyle.ToLower().IndexOf(".ttf") >0)
				{
					//We use truetype processing.
					//First create a font style (required by the TTFText constructor)
					FontStyle fs = TTFUtil.CreateFontStyleFromTtfFile(filePath);
					
					TTFText textConv =new TTFText(staticFont,fs,textEty.TextString,
						textHeight);
					ArrayList toAdd ;					
					// Style Flag 4 selects GetOutLinesAI, Flag 8 GetOutLinesBackward, and any
					// other value GetOutlines.
					if(resTextStyle.Flag == 4)
					{
						toAdd = textConv.GetOutLinesAI();
					}
					else if(resTextStyle.Flag == 8)
					{
						toAdd = textConv.GetOutLinesBackward();
					}
					else
					{					
						toAdd = textConv.GetOutlines();
					}
					if(toAdd != null)
					{
						foreach(LORDERIAPolyDraw ptrPolyDraw in toAdd)
						{	
							LORDERIAEntity tempEty = ptrPolyDraw;
							// Per glyph: stretch X by XWidthFac, mirror per TextGenerationFlag
							// (bit value 2 mirrors X, 4 mirrors Y) about the text's own origin,
							// rotate by RotAngle, then move to FirstAllignPt.
							if(textEty.XWidthFac != 1)
								tempEty.SetNewScaleFac(textEty.XWidthFac,1);
							if((textEty.TextGenerationFlag&2) == 2)
								this.FlipHorizontal(ptrPolyDraw);
							if((textEty.TextGenerationFlag&4) == 4)
								this.FlipVertical(ptrPolyDraw);
							tempEty.SetNewAngle(textEty.RotAngle);
							trans.X = textEty.FirstAllignPt.X;
							trans.Y = textEty.FirstAllignPt.Y;
							tempEty.SetNewPos(new LORDERIAPointEx(),trans);
							WriteEntityPolyDraw(ref tempEty,ref CurrentPos,scale);
						}
						//Now we look at the specific WriterSettings
						if(WriterSettings != null)
						{
							object o = WriterSettings.GetSetting(EN_FileExportSettings.LOGO_PopHatchDialogForText);
							if(o != null && (bool)o)
							{
								//We get the hatch patterns for the outlines
								ArrayList arrayList = GetHatchExPatternList();
								if(arrayList != null && arrayList.Count != 0)
								{
									LORDERIAHatchEx logoHatchEx = new LORDERIAHatchEx();
									logoHatchEx.BoundaryLorderiaList = toAdd;
									logoHatchEx.PatternList = arrayList;
									LORDERIAEntity logoHatchEty = logoHatchEx;
									this.WriteEntity(ref logoHatchEty);
								}
							}
						}
					}
				}
				else 
				{
					// A .type1 or .font_ name is drawn as a regular-style TrueType face under the
					// name stripped above, without mirroring.
					int fontNameResFlag = fntStyle.ToLower().IndexOf(".type1");
					if(fontNameResFlag<0)
						fontNameResFlag = fntStyle.ToLower().IndexOf(".font_");

					if(fontNameResFlag>0)
					{
						TTFText textConv =new TTFText(staticFont,FontStyle.Regular,textEty.TextString,
							textHeight);
						ArrayList toAdd ;
						if(resTextStyle.Flag == 4)
						{
							toAdd = textConv.GetOutLinesAI();
						}
						else if(resTextStyle.Flag == 8)
						{
							toAdd = textConv.GetOutLinesBackward();
						}
						else
						{					
							toAdd = textConv.GetOutlines();
						}
						if(toAdd != null)
						{
							foreach(LORDERIAPolyDraw ptrPolyDraw in toAdd)
							{
								LORDERIAEntity tempEty = ptrPolyDraw;
								if(textEty.XWidthFac != 1)
									tempEty.SetNewScaleFac(textEty.XWidthFac,1);
								tempEty.SetNewAngle(textEty.RotAngle);
								trans.X = textEty.FirstAllignPt.X;
								trans.Y = textEty.FirstAllignPt.Y;
								tempEty.SetNewPos(new LORDERIAPointEx(),trans);
								WriteEntityPolyDraw(ref tempEty,ref CurrentPos,scale);
							}
						}
					}
					else if(fntStyle.ToLower().IndexOf(".shx") >0  || fntStyle.ToLower() == "txt")
					{
						// SHX text is exploded at width factor 1; here mirroring happens before
						// the X stretch and rotation.
						Shx2FNTConverter convShx = new Shx2FNTConverter();					
						convShx.ReadSHXFile(filePath);
						double width,height;
						ArrayList arrRes = new ArrayList();
						ExplodeSHXString(textEty.TextString,convShx,textHeight,1,ref arrRes,out width,out height);
						if(arrRes != null)
						{
							foreach(LORDERIAShape etyShp in arrRes)
							{
								LORDERIAEntity etyClone = etyShp;
								if((textEty.TextGenerationFlag&2) == 2)
									this.FlipHorizontal(etyShp);
								if((textEty.TextGenerationFlag&4) == 4)
									this.FlipVertical(etyShp);

								if(textEty.XWidthFac != 1)
									etyClone.SetNewScaleFac(textEty.XWidthFac,1);
								etyClone.SetNewAngle(textEty.RotAngle);
								trans.X = textEty.FirstAllignPt.X;
								trans.Y = textEty.FirstAllignPt.Y;
								etyClone.SetNewPos(new LORDERIAPointEx(),trans);
								WriteEntityShape(ref etyClone,ref CurrentPos,scale);
							}					
						}

					}	
					else if(fontFileMissing)
					{
						// Only the Stdfont.fnt fallback reaches this branch, since fontFileMissing
						// is set whenever that file was chosen.
						FNTConverter convFnt = new FNTConverter();
						convFnt.ReadFNTFile(filePath);
						double width,height;
						ArrayList arrRes = new ArrayList();
						ExplodeFNTString(textEty.TextString,convFnt,textHeight,1,arrRes,out width,out height);
						if(arrRes != null)
						{
							foreach(LORDERIAShape etyShp in arrRes)
							{
								LORDERIAEntity etyClone = etyShp;
								if((textEty.TextGenerationFlag&2) == 2)
									this.FlipHorizontal(etyShp);
								if((textEty.TextGenerationFlag&4) == 4)
									this.FlipVertical(etyShp);

								if(textEty.XWidthFac != 1)
									etyClone.SetNewScaleFac(textEty.XWidthFac,1);
								etyClone.SetNewAngle(textEty.RotAngle);
								trans.X = textEty.FirstAllignPt.X;
								trans.Y = textEty.FirstAllignPt.Y;
								etyClone.SetNewPos(new LORDERIAPointEx(),trans);
								WriteEntityShape(ref etyClone,ref CurrentPos,scale);
							}					
						}
					}
				}

				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityText() : " + ee.Message);
			}
			return ret;
		}


		/// <summary>
		/// Writes a cubic Bezier. When both inner control points coincide with their end points it
		/// is one straight cut. Otherwise it is sampled at fixed parameter steps, optionally
		/// thinned, and written as cuts. CurrentPos ends on the last control point.
		/// </summary>
		protected override bool WriteEntityDeg3Bezier(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			//start and end point defined in Bezier “Control Points” collection
			LORDERIAPointEx[] cntlPoints = ((LORDERIADeg3Bezier)entity).ControlPoints;
			//parameter step
			double inc = 0.01;

			WriteMove(cntlPoints[0],scale);
			// Inner control points on top of the end points make the curve a straight segment, so
			// one cut is enough.
			if(cntlPoints[0].X == cntlPoints[1].X && cntlPoints[0].Y == cntlPoints[1].Y
				&& cntlPoints[2].X == cntlPoints[3].X && cntlPoints[2].Y == cntlPoints[3].Y)
			{
				WriteLine(cntlPoints[3],scale);
			}
			else 
			{
				double error = -1;
				bool smoothing = docAccessInterface.GetHeader().PolylineSmooth;
				
				if(smoothing)
				{
					error = this.CalculateCurveFitTolerance();
					error *= 2;
				}
				
				LORDERIAPointEx st_Point;

				ArrayList tempPointList = new ArrayList();
				LORDERIAPointEx tempPointer = (LORDERIAPointEx)cntlPoints[0].Clone();
				tempPointList.Add(tempPointer);
				// The parameter runs from 0 in steps of 0.01, about 101 samples. The last control
				// point is appended after the loop so the path ends exactly there even if the
				// summed steps stop short of 1.
				for(double parm =0; parm <= 1; parm += inc)
				{
					st_Point = LORDERIAUtility.BezierCurveFunc(cntlPoints,parm, 3);
					
					tempPointList.Add(st_Point);
				}

				tempPointList.Add((LORDERIAPointEx)cntlPoints[3].Clone());
				if(smoothing)
				{
					tempPointList = SmoothPointList(
						tempPointList, error,3);
				}				

				// Moves to the first entry of the list, which smoothing may have changed, before
				// the cuts.
				WriteMove((LORDERIAPointEx)tempPointList[0],scale);
				for(int i = 0 ; i < tempPointList.Count-1; i ++)
				{
					WriteLine((LORDERIAPointEx)tempPointList[i+1],scale);
				}
			}
			CurrentPos.X = cntlPoints[3].X;
			CurrentPos.Y = cntlPoints[3].Y;
			return true;
		
		}

		/// <summary>
		/// Thins a point list without touching the caller's list. It smooths a copy with
		/// PolylineSmoother, and when that leaves fewer than minimumNoOfPoints it restores the copy
		/// and halves the tolerance. It stops once the result is long enough, the input is shorter
		/// than the minimum, or the tolerance is at most 1e-7, which returns the unthinned copy.
		/// Example: tolerance 0.4, minimum 4, a result of 3 points leads to a retry at 0.2.
		/// </summary>
		private ArrayList SmoothPointList(
			ArrayList pointList,
			double tolerance,
			int minimumNoOfPoints)
		{
			ArrayList tempPtList = new ArrayList();
			tempPtList.AddRange(pointList);


			while(tempPtList.Count >= minimumNoOfPoints && tolerance > 0.0000001)
			{
				PolylineSmoother.SmoothPolyline(
					tempPtList, 
					tolerance);
				if(tempPtList.Count < minimumNoOfPoints)
				{
					tempPtList.Clear();
					tempPtList.AddRange(pointList);
					tolerance /= 2;
				}
				else
					break;				

			}
			return tempPtList;

		}

		/// <summary>
		/// Writes a point list of typed points (contour starts, line points, quadratic spline
		/// points) by dispatching on each point's type. Each handler advances k itself. Every
		/// contour is closed with a cut back to its first point.
		/// </summary>
		protected override bool WriteEntityPolyDraw(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos ,double scale)
		{
			bool ret = false;
			try
			{
				//This method writes the polydraw.
				LORDERIAPolyDraw poly = (LORDERIAPolyDraw)entity.Clone();
				if(poly.PointList.Count!=0)
				{
					LORDERIAPointEx lastPointer = new LORDERIAPointEx();
					
					for(int k=0;k<poly.PointList.Count;)
					{
						switch (poly[k].PointType)
						{
							
							case(EN_PointType.POINT): //Move to position
							{
								// A POINT starts a new contour; unless it is the very first point,
								// a cut from CurrentPos back to lastPointer (the previous
								// contour's start) closes the previous contour first.
								if(k!=0)		//If this is not the first point (i.e. no previous point exists to draw from)
								{
									LORDERIAEntity tempLine = new LORDERIALine();
									((LORDERIALine)tempLine).StartPoint.X=CurrentPos.X;
									((LORDERIALine)tempLine).StartPoint.Y=CurrentPos.Y;
									((LORDERIALine)tempLine).EndPoint.X=lastPointer.X;
									((LORDERIALine)tempLine).EndPoint.Y=lastPointer.Y;
									this.WriteEntityLine(ref tempLine, ref CurrentPos, scale);
								}
								this.WriteMove(poly[k],scale);
								CurrentPos.X=poly[k].X;
								CurrentPos.Y=poly[k].Y;
								lastPointer.X=poly[k].X;
								lastPointer.Y=poly[k].Y;
								k++;
								break;
							}
							// Consumes one point and cuts to it.
							case(EN_PointType.LINETO):
							{	
								ExtractPolyDrawLines(poly,ref k,ref CurrentPos, scale);
								break;
							}
							// Consumes off-curve points up to and including the next on-curve
							// point, writing them as Bezier pieces.
							case(EN_PointType.OFFCURVE_QSPLINETO):
							{
								ExtractPolyDrawBezier(poly,ref k,ref CurrentPos, scale);
								break;
							}
							default:
							{
								// Any other point type is skipped, which also keeps the loop
								// advancing.
								k++;
								break;
							}
						}
					}
					// Closes the last contour back to its start.
					LORDERIAEntity tempLine2 = new LORDERIALine();
					((LORDERIALine)tempLine2).StartPoint.X=CurrentPos.X;
					((LORDERIALine)tempLine2).StartPoint.Y=CurrentPos.Y;
					((LORDERIALine)tempLine2).EndPoint.X=lastPointer.X;
					((LORDERIALine)tempLine2).EndPoint.Y=lastPointer.Y;
					this.WriteEntityLine(ref tempLine2,ref CurrentPos,scale);			
				}
				poly.Explode();
				ret = true;

			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityPolyDraw() : " + ee.Message);
			}
			return ret;
		}
	

		/// <summary>
		/// SOLID hatches become a HatchEx over the exploded boundary using the cached patterns.
		/// Other hatches are filled by Hatch.FillAll from their pattern lines, or reduced to their
		/// boundary entities when there are none.
		/// </summary>
		protected override bool WriteEntityHatch(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAHatch hatch = (LORDERIAHatch)entity.Clone();				
				if(hatch.PatternName.ToUpper() == "SOLID")
				{
					LORDERIAEntity tempEty;
					LORDERIAHatchEx hatchEx = new LORDERIAHatchEx();
					hatchEx.PatternList = GetHatchExPatternList();
					hatchEx.BoundaryLorderiaList = hatch.Explode();
					hatchEx.LayerName = hatch.LayerName;
					
					tempEty = hatchEx;

					this.WriteEntityHatchEx(ref tempEty, ref CurrentPos, scale);
				}
				else
				{
					//extract the boundary entities and the pattern lines
					ArrayList etyList = hatch.Explode();
					HatchPatternList loopList = new HatchPatternList();
					if(hatch.PatternLines.Length!=0)
					{
						//Hatch Enabled TRUE
						for(int i=0;i<hatch.PatternLines.Length;i++)
						{
							HatchPatternLine line = new HatchPatternLine();
							line.Angle = hatch.PatternLines[i].Angle;
							line.BaseX = hatch.PatternLines[i].BaseX;
							line.BaseY = hatch.PatternLines[i].BaseY;
							line.OffsetX = hatch.PatternLines[i].OffsetX;
							line.OffsetY = hatch.PatternLines[i].OffsetY;
							line.SafetyMargin = hatch.PatternLines[i].SafetyMargin;
							line.SafetyMargin = Math.Abs(hatch.PatternLines[i].SafetyMargin);
							// The margin's sign picks the gap direction: positive gives OUTWARD,
							// zero or negative INWARD; the stored margin is its magnitude.
							if(hatch.PatternLines[i].SafetyMargin > 0)
								line.BorderGapDirection = EN_BorderGapDirection.OUTWARD;
							else
								line.BorderGapDirection = EN_BorderGapDirection.INWARD;
							line.Dashes = hatch.PatternLines[i].Dashes;
							line.NoOfDashes = hatch.PatternLines[i].NoOfDashes;
							loopList.PatternList.Add(line);
						}
						// FillAll returns the fill entities, and each goes through WriteEntity.
						Hatch hatchHPGL=new Hatch(etyList,loopList);
						ArrayList ptrArray = hatchHPGL.FillAll();	
						for(int i=0;i<ptrArray.Count;i++)	
						{
						    LORDERIAEntity tempEty = (LORDERIAEntity)ptrArray[i];
						    this.WriteEntity(ref tempEty);
						}
					}
						//Hatch Enabled FALSE
					else
					{
						LORDERIAEntity tempEty = null;
						foreach(LORDERIAEntity ptrEty in etyList)	
						{
							tempEty = ptrEty;
							this.WriteEntity(ref tempEty);
						}
					}
				}
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityHatch() : " + ee.Message + ee.StackTrace);
			}
			return ret;
		}
	
		/// <summary>
		/// Fills boundaries with patterns through the native LORDERIAHatchExUtil and writes the
		/// returned vector stream as moves and cuts. It returns true only when the stream is
		/// non-empty; any exception gives false.
		/// </summary>
		protected override bool WriteEntityHatchEx(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAHatchEx hatchExEty = (LORDERIAHatchEx)entity.Clone();

				// currentPos is set to the caller's position before any output, so the first move
				// and relative deltas start from there.
				this.currentPos.X = CurrentPos.X;
				this.currentPos.Y = CurrentPos.Y;
				LORDERIAPointEx pointer = new LORDERIAPointEx(0,0);
				// Boundaries and patterns are loaded into LORDERIAHatchExUtil, which holds them
				// until DoHatch; ClearAll afterwards empties it for the next hatch.
				for(int i = 0; i < hatchExEty.BoundaryLorderiaList.Count; i ++)
				{
					LORDERIAHatchExUtil.AddLORDERIAElement((LORDERIAEntity)hatchExEty.BoundaryLorderiaList[i]);
				}
				for(int i = 0; i < hatchExEty.PatternList.Count; i ++)
				{
					LORDERIAHatchExUtil.AddHatchPattern((LORDERIAHatchExPattern)hatchExEty.PatternList[i]);
				}
				int noOfVectors = 0;
				IntPtr hatchEffect = LORDERIAHatchExUtil.DoHatch(ref noOfVectors,1000);
				int[] vectorBuffer = new int[noOfVectors];
				// The native buffer is copied into managed memory and then released with
				// DeleteHatchData.
				System.Runtime.InteropServices.Marshal.Copy(hatchEffect, vectorBuffer, 0, noOfVectors);
				LORDERIAHatchExUtil.DeleteHatchData(hatchEffect);
				LORDERIAHatchExUtil.ClearAll();
				bool firstPointOfHatchData = false;
				if(vectorBuffer.Length != 0)
				{
					retVal = true;
					// The buffer is read as triples (code, x, y) with coordinates in thousandths.
					// The loop bound keeps a whole triple in range. Code 40 leads to a rapid move,
					// 41 to a cut, and other codes are skipped.
					for(int n = 0; n < vectorBuffer.Length-2; n += 3)
					{
						if(vectorBuffer[n] == 40)
						{
							//Pen Up
							if(firstPointOfHatchData)
							{
								pointer.X = (vectorBuffer[n+1]/1000.0 ) + CurrentPos.X;
								pointer.Y = (vectorBuffer[n+2]/1000.0 ) + CurrentPos.Y;

								this.WriteMove(pointer,scale);
							}
							else
							{
								pointer.X = vectorBuffer[n+1]/1000.0;
								pointer.Y = vectorBuffer[n+2]/1000.0;
								this.WriteMove(pointer,scale);
								firstPointOfHatchData = true;
							}
						}
						else if(vectorBuffer[n] == 41)
						{	
							//Pen down
							if(!firstPointOfHatchData)
							{
								// A cut with no earlier pen-up first moves to the origin so the
								// path has a defined start.
								this.WriteMove(new LORDERIAPointEx(0,0),scale);
								firstPointOfHatchData = true;
							}
							//translate the hatch data to the current position
							pointer.X = (vectorBuffer[n+1]/1000.0 ) + CurrentPos.X;
							pointer.Y = (vectorBuffer[n+2]/1000.0 ) + CurrentPos.Y;							
							this.WriteLine(pointer,scale);
						}
					}
				}
			}
			catch(Exception )
			{
				retVal = false;
			}
			return retVal;
		}
		
		/// <summary>
		/// Writes the comment text as parenthesised G-code comment lines between two banner lines,
		/// one line per piece of text.
		/// </summary>
		protected override bool WriteEntityComment(ref LORDERIAEntity entity,ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAComment etyComment = (LORDERIAComment)entity.Clone();
				fileStreamWriter.WriteLine("( **************************************************************)");
				char [] sep = {'\n','\f','\r'};
				// Splitting on newline, form feed and carriage return yields empty pieces between
				// CR and LF; these are dropped. Example: "a\r\nb" writes "( a)" and "( b)".
				string [] comment = etyComment.Comment.Split(sep);
				foreach(string comm in comment)
				{
					if(comm != "")
						fileStreamWriter.WriteLine("( {0})",comm);
				}
				fileStreamWriter.WriteLine("( **************************************************************)");
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityComment() : " + ee.Message);
			}
			return ret;
		}
        #endregion		

	    #region Protected methods

		/// <summary>
		/// Lets a caller hand in a writer that is already open instead of having OpenFileStream
		/// create one.
		/// </summary>
		public override void SetFileWriter(StreamWriter stream)
		{
			fileStreamWriter = stream;
		}
		
		protected override void AfterWriteEntityList()
		{
			// M30 ends the G-code program after the last entity.
			fileStreamWriter.WriteLine("M30");            
		}

		/// <summary>
		/// Lays out one FNT shape per character from left to right. Each shape is moved right by
		/// the width so far, xmax returns the total width and ymax the tallest shape. Example:
		/// widths 3 and 4 place the second glyph at x 3 and give xmax 7.
		/// </summary>
		public void ExplodeFNTString(string text,FNTConverter fntConv, double height , double width, ArrayList shpList,out double xmax,out double ymax)
		{
			xmax = 0;
			ymax = 0;
			LORDERIAPointEx transNull = new LORDERIAPointEx(0,0);
			LORDERIAPointEx trans = new LORDERIAPointEx(0,0);
			for(int i = 0 ; i< text.Length ; i ++)
			{
				LORDERIAShape etyShp = fntConv.GetShape(text[i],height,width);
				trans.X = xmax;
				etyShp.SetNewPos(transNull,trans);
				shpList.Add(etyShp);
				xmax = xmax + etyShp.BoundWidth;
				if(etyShp.BoundHeight > ymax)
					ymax = etyShp.BoundHeight;
			}			
		}	

		/// <summary>
		/// Same layout as ExplodeFNTString using SHX shapes, except characters with no shape are
		/// skipped without advancing.
		/// </summary>
		public bool ExplodeSHXString(string text,Shx2FNTConverter conv,
										double height ,double width,
										ref ArrayList shpList,out double xmax,out double ymax)
		{
			xmax = 0;
			ymax = 0;
			for(int i = 0 ; i< text.Length ; i ++)
			{
				LORDERIAShape shp = conv.GetShape(text[i],height,width); 
				LORDERIAPointEx transPt = new LORDERIAPointEx();
				transPt.X = xmax;
				if(shp != null)
				{
					shp.SetNewPos(new LORDERIAPointEx(),transPt);
					shpList.Add(shp);
					xmax = xmax + shp.BoundWidth;
					if(shp.BoundHeight > ymax)
						ymax = shp.BoundHeight;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads TrueType glyph outlines through GDI and turns each character into a polydraw of
		/// typed points. Coordinates are scaled so the letter M's black box has the requested
		/// height and offset by the advance widths so far. The overall extent comes back in
		/// upperRightConer, the first character's left bearing in startOffset and its origin height
		/// in originY.
		/// </summary>
		public bool ExplodeTtfString(string text,System.Drawing.Font fnt, double height , double width,ref ArrayList polyList, 
			out LORDERIAPointEx upperRightConer, out double startOffset, out double originY)
		{
			bool ret = false;
			double scale;
		
			startOffset = 0;

			GLYPHMETRICS gm = new GLYPHMETRICS();
			//This is the structure that holds the rotation data
			MAT2 mat2 = new MAT2();
			FIXED fxd1 = new FIXED();
			FIXED fxd2 = new FIXED();
			fxd1.fract = 0;
			fxd1.value = 1;
			fxd2.fract = 0;
			fxd2.value = 0;
			// Identity transform (1 on the diagonal, 0 elsewhere), so outlines come back unrotated
			// and unscaled.
			mat2.eM11 = fxd1;
			mat2.eM22 = fxd1;
			mat2.eM12 = fxd2;
			mat2.eM21 = fxd2;

			upperRightConer = new LORDERIAPointEx();

			double prevTotalWidth = 0;
			originY = 0;
			// A display DC with the font selected is needed for GetGlyphOutline and
			// GetCharABCWidths; the finally block undoes all three steps.
			IntPtr destDC = CreateDC("DISPLAY",null,null,IntPtr.Zero); 
			IntPtr fnthand = fnt.ToHfont();
			IntPtr old_fnt = SelectObject(destDC,fnthand);			
			IntPtr pt = IntPtr.Zero;
			try
			{		
				// Get the overall height of the TTF character
				GetGlyphOutline(destDC,'M',GGO_NATIVE,out gm,0,pt,ref mat2);
				// calculate the scaled height of the TTF character
				scale = height/gm.gmBlackBoxY;

				// At this point scale is height divided by the black-box height of M; for example,
				// height 10 with a 1400-unit box gives about 0.00714 per font unit.
				ABC abc = new ABC(); 
				for (int i = 0; i < text.Length; i++)
				{	
					// For every character in the item being rendered. 
					LORDERIAEntity itemEty = new LORDERIAPolyDraw();
					ArrayList pointerList = new ArrayList();
					int c = text[i];
					pt = IntPtr.Zero;
					// First call with a zero size only returns the needed buffer length; the
					// second call fills the buffer allocated from it.
					uint size =GetGlyphOutline(destDC,(uint)c, GGO_NATIVE, out gm, 
						0, pt, ref mat2);
					pt = Marshal.AllocHGlobal((int)size);
					size =GetGlyphOutline(destDC,(uint)c,GGO_NATIVE,out gm, size, pt,
						ref mat2);

					int thisStructSize = Marshal.SizeOf(typeof(TTPOLYGONHEADER)); 
					int curveStructSize   = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER)); 
					int pointerStructSize = Marshal.SizeOf(typeof(POINTFX)); 

					// After a blank, prevTotalWidth also gains the blank's A width, because abc
					// still holds the previous character's widths at this point.
					if(i>0 && text[i-1] == ' ')
						prevTotalWidth = prevTotalWidth + abc.abcA*scale;
					GetCharABCWidths(destDC,c,c,ref abc);
					// The first character alone sets startOffset (its scaled A width) and originY
					// (its scaled glyph origin height).
					if(i==0)
					{
						startOffset = abc.abcA*scale;
						originY = gm.gmptGlyphOrigin.y*scale;
					}
					upperRightConer.X += (gm.gmCellIncX)*scale;
					upperRightConer.Y = upperRightConer.Y < (gm.gmBlackBoxY)*scale ? (gm.gmBlackBoxY)*scale : upperRightConer.Y;
					
					// The buffer holds one polygon per contour: a TTPOLYGONHEADER with the
					// polygon's byte count cb and start point, followed by curve records, each a
					// TTPOLYCURVEHEADER and cpfx POINTFX points.
					for(int AA = 0; AA<size;)
					{						
						TTPOLYGONHEADER fxd1Ty = (TTPOLYGONHEADER)Marshal.PtrToStructure(new IntPtr(pt.ToInt64()+AA),typeof(TTPOLYGONHEADER));
						// Only the integer part (value) of each fixed-point coordinate is used;
						// fract is ignored.
						double fxd_x = fxd1Ty.pfxStart.x.value;
						double fxd_y = fxd1Ty.pfxStart.y.value;

						ArrayList arrTemp = pointerList;
						LORDERIAPointEx tmps = new LORDERIAPointEx();
						tmps.X = prevTotalWidth+fxd_x*scale;
						tmps.Y = fxd_y*scale;
						tmps.PointType = EN_PointType.POINT;
						arrTemp.Add(tmps);

						int end = AA + fxd1Ty.cb;
						AA +=thisStructSize;

						while(AA < end)
						{
							TTPOLYCURVEHEADER fxdCurve = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(new IntPtr(pt.ToInt64()+AA),typeof(TTPOLYCURVEHEADER));
							AA += curveStructSize;
							switch(fxdCurve.wType)
							{
								case(TT_PRIM_LINE):
								{
									for(int j=0;j<fxdCurve.cpfx;j++)
									{
										ArrayList arrTemp1= pointerList;
										POINTFX curvePointFx = (POINTFX)Marshal.PtrToStructure(new IntPtr(pt.ToInt64()+AA),typeof(POINTFX));
										LORDERIAPointEx tmps1 = new LORDERIAPointEx();
										tmps1.X = prevTotalWidth+ curvePointFx.x.value*scale;
										tmps1.Y = curvePointFx.y.value*scale;
										tmps1.PointType = EN_PointType.LINETO;
										arrTemp1.Add(tmps1);
										AA +=pointerStructSize;
									}
									break;
								}
								case(TT_PRIM_QSPLINE):
								{
									// Points of a quadratic record are marked off-curve and the
									// record's last point on-curve, the pattern
									// ExtractPolyDrawBezier walks.
									for(int j=0;j<fxdCurve.cpfx;j++)
									{
										ArrayList arrTemp1 = pointerList;
										POINTFX curvePointFx =(POINTFX)Marshal.PtrToStructure(new IntPtr(pt.ToInt64()+AA),typeof(POINTFX));
										LORDERIAPointEx tmps1 = new LORDERIAPointEx();
										tmps1.X = prevTotalWidth+curvePointFx.x.value*scale;
										tmps1.Y = curvePointFx.y.value*scale;
										tmps1.PointType = EN_PointType.OFFCURVE_QSPLINETO;
										arrTemp1.Add(tmps1);
										AA +=pointerStructSize;
									}
									((LORDERIAPointEx)pointerList[pointerList.Count-1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
									break;
								}
								default:
									Console.WriteLine(" GCODEWriter.WriteEntityText(): curveType = " + fxdCurve.wType.ToString());
									break;
							}
						}
					}
					((LORDERIAPolyDraw)itemEty).PointList = pointerList;
					polyList.Add(itemEty);
					// The next character starts after this one's cell advance.
					prevTotalWidth+=(gm.gmCellIncX)*scale;					
				}
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteTtfString() : " + ee.Message);
			}
			finally
			{
				// The DC gets its previous font back before it is deleted, and the handle made by
				// ToHfont is deleted as well.
				Marshal.FreeHGlobal(pt);
				SelectObject(destDC,old_fnt);           
				DeleteDC(destDC); 
				DeleteObject(fnthand);
			}
			return ret;
		}
       
	    /// <summary>
	    /// Reads the style bits (macStyle) from the font's head table and casts them to FontStyle;
	    /// bits 0 and 1 line up with Bold and Italic. An absent file or any read error gives
	    /// Regular.
	    /// </summary>
	    public static FontStyle CreateFontStyleFromTtfFile(string ttfPath)
	    {
	        FontStyle ret;

	        try
	        {
	            if (!File.Exists(ttfPath))
	            {
	                Console.WriteLine("Font file missing: " + ttfPath);
	                ret = FontStyle.Regular;
	            }
	            else
	            {

	                //now open the TTF file for reading
	                FileStream ttfFont = new FileStream(ttfPath, FileMode.Open, FileAccess.Read);

	                //Bytes 4 and 5 contain the number of tables
	                ttfFont.Position = 4;
	                int byte1 = ttfFont.ReadByte();
	                int byte2 = ttfFont.ReadByte();
	                // Both reads are big-endian; bytes 0x00 0x0F give 15 tables.
	                int tableCount = byte1*256 + byte2;

	                //The table records start at byte 12
	                ttfFont.Position = 12;
	                string tag;

	                // Each table record is 16 bytes; after the 4-byte tag, 12 bytes are skipped to
	                // reach the next tag.
	                while (tableCount > 0)
	                {
	                    //The tag is a 4 character string
	                    tag = "";
	                    for (int i = 0; i < 4; i++)
	                        tag += Convert.ToChar(ttfFont.ReadByte());

	                    if (tag == "head")
	                    {
	                        //we found the entry
	                        break;
	                    }
	                    else
	                    {
	                        ttfFont.Seek(12, SeekOrigin.Current);
	                        tableCount--;
	                        continue;
	                    }
	                }

	                //Skip the checksum and read the offset of the table
	                ttfFont.Seek(4, SeekOrigin.Current);
	                byte1 = ttfFont.ReadByte();
	                byte2 = ttfFont.ReadByte();

	                int byte3 = ttfFont.ReadByte();
	                int byte4 = ttfFont.ReadByte();

	                // Jumps to the table offset plus 44 (macStyle) and reads two bytes there as a
	                // big-endian number, which is cast straight to FontStyle. The four offset bytes
	                // are also big-endian: bytes 0x00 0x00 0x01 0x2C give offset 300, so the read
	                // happens at 344.
	                ttfFont.Seek(byte1*256*256*256 + byte2*256*256 + byte3*256 + byte4 + 44, SeekOrigin.Begin);
	                byte1 = ttfFont.ReadByte();
	                byte2 = ttfFont.ReadByte();

	                FontStyle ret1 = (FontStyle) (byte1*256 + byte2);

	                ttfFont.Close();
	                ret = ret1;
	            }
	        }
	        catch (Exception ee)
	        {
	            Console.WriteLine("GCODEWriter.CreateFontStyleFromTtfFile() : " + ee.Message);
	            ret = FontStyle.Regular;
	        }
	        return ret;
	    }

	    /// <summary>
	    /// Loads the file into a PrivateFontCollection and builds a Font of its first family. The
	    /// em size equals the family's em height for the style read from the file. An absent file
	    /// or any error gives null.
	    /// </summary>
	    public static Font CreateFontFromTtfFile(string ttfPath)
	    {
	        Font ret;

	        try
	        {
	            if (!File.Exists(ttfPath))
	            {
	                Console.WriteLine("Font file missing: " + ttfPath);
	                ret = null;
	            }
	            else
	            {
	                //we find the fontstyle
	                FontStyle fs = GCODEWriter.CreateFontStyleFromTtfFile(ttfPath);
	                System.Drawing.Text.PrivateFontCollection pfc = new System.Drawing.Text.PrivateFontCollection();
	                pfc.AddFontFile(ttfPath);

	                FontFamily family = pfc.Families[0];
	                Font font = new Font(family, family.GetEmHeight(fs), fs);
	                ret = font;
	            }
	        }
	        catch (Exception ee)
	        {
	            Console.WriteLine("GCODEWriter.CreateFontFromTtfFile() : " + ee.Message);
	            ret = null;
	        }
	        return ret;
	    }

	    /// <summary>
	    /// Same as the one-argument overload but with the caller's style instead of one read from
	    /// the file.
	    /// </summary>
	    public static Font CreateFontFromTtfFile(string ttfPath, FontStyle fntStyle)
	    {
	        Font ret;

	        try
	        {
	            if (!File.Exists(ttfPath))
	            {
	                Console.WriteLine("Font file missing: " + ttfPath);
	                ret = null;
	            }
	            else
	            {
	                System.Drawing.Text.PrivateFontCollection pfc = new System.Drawing.Text.PrivateFontCollection();
	                pfc.AddFontFile(ttfPath);

	                FontFamily family = pfc.Families[0];
	                Font font = new Font(family, family.GetEmHeight(fntStyle), fntStyle);
	                ret = font;
	            }
	        }
	        catch (Exception ee)
	        {
	            Console.WriteLine("GCODEWriter.CreateFontFromTtfFile() : " + ee.Message);
	            ret = null;
	        }
	        return ret;
	    }
	    #endregion

	    #region Private methods

		/// <summary>
		/// With at least two points, writes a rapid move to the first point and cuts to the rest,
		/// then moves the given position object to the last point. The list is always emptied,
		/// which the polyline code relies on to start its next run.
		/// </summary>
		private void WritePointList(
			ArrayList pointList,LORDERIAPointEx currentPos,double scale)
		{
			if(pointList.Count > 1)
			{
				this.WriteMove((LORDERIAPointEx)pointList[0],scale);
				for(int i = 0 ; i < pointList.Count-1 ; i ++)
				{
					this.WriteLine((LORDERIAPointEx)pointList[i+1],scale);
				}
						
				currentPos.X = ((LORDERIAPointEx)pointList[pointList.Count-1]).X;
				currentPos.Y = ((LORDERIAPointEx)pointList[pointList.Count-1]).Y;
						
			}
			pointList.Clear();
		}

		/// <summary>
		/// Thins the run keeping at least four points and writes the result. The run is emptied
		/// only when it had more than one point.
		/// </summary>
		private void WritePointListAfterSmoothing(
			ArrayList pointList,double tolerance,
			LORDERIAPointEx currentPos ,double scale)
		{			
			if(pointList.Count > 1)
			{
				ArrayList tempPtList = this.SmoothPointList(
					pointList,tolerance,4);

				WritePointList(tempPtList,currentPos,scale);
				
				pointList.Clear();
			}
		}

		/// <summary>
		/// Exact equality of both coordinates; no tolerance.
		/// </summary>
		private static bool PointsEqual(LORDERIAPointEx pt1, LORDERIAPointEx pt2)
		{
			return (pt1.X == pt2.X && pt1.Y == pt2.Y);
		}
		/// <summary>
		/// Writes a parenthesised comment block with the drawing extents, size and unit, using
		/// headerInfo. It writes nothing when headerInfo is null, that is, before UnitConversion.
		/// </summary>
		public virtual bool WriteHeader()
		{
			bool ret=false;
			if(headerInfo != null)
			{
				fileStreamWriter.WriteLine("( -----------------------------------------------------------------)");
				fileStreamWriter.WriteLine("( Vector Image to Gcode Conversion)");
				// These two lines use the unit factor alone; the next two use ScaleFactor, which
				// BeforeWriteEntityList has already multiplied by that factor.
				fileStreamWriter.WriteLine("( Original boundray Max point\t= (" + (headerInfo.ExtMax.X*unitConversionFactor).ToString(numberFormat) +", "+ (headerInfo.ExtMax.Y*unitConversionFactor).ToString(numberFormat) + "))");
				fileStreamWriter.WriteLine("( Original boundray Min point\t= (" + (headerInfo.ExtMin.X*unitConversionFactor).ToString(numberFormat) +", "+(headerInfo.ExtMin.Y*unitConversionFactor).ToString(numberFormat) + "))");
				fileStreamWriter.WriteLine("( boundray Max point\t= (" + (headerInfo.ExtMax.X*ScaleFactor).ToString(numberFormat) +", "+ (headerInfo.ExtMax.Y*ScaleFactor).ToString(numberFormat) + "))");
				fileStreamWriter.WriteLine("( boundray Min point\t= (" + (headerInfo.ExtMin.X*ScaleFactor).ToString(numberFormat) +", "+ (headerInfo.ExtMin.Y*ScaleFactor).ToString(numberFormat) + "))");

				fileStreamWriter.WriteLine("( GCODE Height\t\t= " + ((headerInfo.ExtMax.Y- headerInfo.ExtMin.Y)*ScaleFactor).ToString(numberFormat) + ")");
				fileStreamWriter.WriteLine("( GCODE Width\t\t= " + ((headerInfo.ExtMax.X- headerInfo.ExtMin.X)*ScaleFactor).ToString(numberFormat) + ")");
				if(headerInfo.Units == EN_UnitType.MILIMETERS)
					fileStreamWriter.WriteLine("( Unit\t\t\t= " + headerInfo.Units.ToString());
				else
					fileStreamWriter.WriteLine("( Unit\t\t\t= INCHES");
				fileStreamWriter.WriteLine("( -----------------------------------------------------------------)");
			}
			return ret;
		}		

		/// <summary>
		/// The final position is reached with a rapid move only.
		/// </summary>
		protected override bool WriteEndingMove(LORDERIAPointEx endPoint , double scale)
		{
			bool ret = false;
			WriteMove(endPoint , scale);
			return ret;
		}
		
		/// <summary>
		/// Appends transformed clones of the insert's block entities to insArray and recurses into
		/// nested inserts, so the block definition itself is never changed. Exceptions are logged
		/// and end the extraction.
		/// </summary>
		private void ExtractInsertEntities(ref ArrayList insArray,ref LORDERIAInsert entity)
		{
			try
			{
				if(entity!=null)
				{
					LORDERIABlock blockRef = entity.BlockEty;
					if(blockRef!=null)
					{		
						foreach(LORDERIAEntity ety in blockRef.EntityList)
						{
							LORDERIAEntity copyEty = (LORDERIAEntity)ety.Clone();
							if(copyEty.EntityType == EN_EntityType. INSERT)
							{
								LORDERIAInsert insertEty = (LORDERIAInsert)copyEty;
								// Entities added by the nested call (indices oldCount to newCount)
								// already carry the inner insert's transform and now receive this
								// insert's transform on top.
								int oldCount = insArray.Count;
								this.ExtractInsertEntities(ref insArray,ref insertEty);
								int newCount = insArray.Count;
								for(int i=oldCount;i<newCount;i++)
								{
									LORDERIAEntity temp = (LORDERIAEntity)insArray[i];
									LORDERIAPointEx trans1 = new LORDERIAPointEx();
									// The mapping order is: move to the block base, scale, rotate,
									// move back, then place at the insertion point.
									temp.SetNewPos(blockRef.BasePoint,trans1);
									temp.SetNewScaleFac(entity.ScaleFactorX,entity.ScaleFactorY);
									temp.SetNewAngle(entity.RotationAngle);
									temp.SetNewPos(trans1,blockRef.BasePoint);
									temp.SetNewPos(blockRef.BasePoint,entity.InsertionPoint);
								}
							}
							else
							{
								LORDERIAPointEx trans1 = new LORDERIAPointEx();
								copyEty.SetNewPos(blockRef.BasePoint,trans1);
								copyEty.SetNewScaleFac(entity.ScaleFactorX,entity.ScaleFactorY);
								copyEty.SetNewAngle(entity.RotationAngle);
								copyEty.SetNewPos(trans1,blockRef.BasePoint);
								copyEty.SetNewPos(blockRef.BasePoint,entity.InsertionPoint);
								insArray.Add(copyEty);
							}
						}
					}
				}				
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.ExtractInsertEntities() : " + ee.Message);
			}
		}

		/// <summary>
		/// Writes quadratic spline points starting at k as cubic Bezier pieces from CurrentPos.
		/// While the next point is also off-curve, the implied on-curve point is the midpoint of
		/// the two. Example: off-curve (0,2),(2,2) then on-curve (3,0) gives pieces ending at (1,2)
		/// and (3,0); k ends past the on-curve point.
		/// </summary>
		private void ExtractPolyDrawBezier(LORDERIAPolyDraw polyEty, ref int k ,ref LORDERIAPointEx CurrentPos ,double scale)
		{
			LORDERIAPointEx[] arrBezier= new LORDERIAPointEx[3];
			LORDERIAPointEx[] tempMain= new LORDERIAPointEx[4];
			LORDERIAEntity temp = null;

			while(((LORDERIAPointEx)polyEty.PointList[k+1]).PointType!=EN_PointType.ONCURVE_QSPLINETO)
			{
				arrBezier[0]= (LORDERIAPointEx)CurrentPos.Clone();			
				arrBezier[1]= (LORDERIAPointEx)polyEty.PointList[k];
				LORDERIAPointEx tempPoint = new LORDERIAPointEx();
				tempPoint.X = (((LORDERIAPointEx)polyEty.PointList[k]).X + ((LORDERIAPointEx)polyEty.PointList[k+1]).X)/2; 
				tempPoint.Y = (((LORDERIAPointEx)polyEty.PointList[k]).Y + ((LORDERIAPointEx)polyEty.PointList[k+1]).Y)/2; 
				arrBezier[2]= tempPoint;
			
				// MakeBezierFromQBSpline turns the three quadratic points into the four cubic
				// control points in tempMain.
				LORDERIAUtility.MakeBezierFromQBSpline(arrBezier,tempMain);
				
				temp = new LORDERIADeg3Bezier(tempMain);
				
				this.WriteEntityDeg3Bezier(ref temp,ref CurrentPos, scale);
				k = k + 1;
				
			}
			
			arrBezier[0]= (LORDERIAPointEx)CurrentPos.Clone();
			arrBezier[1]= (LORDERIAPointEx)polyEty.PointList[k++];
			arrBezier[2]= (LORDERIAPointEx)polyEty.PointList[k++];

			LORDERIAUtility.MakeBezierFromQBSpline(arrBezier,tempMain);

			temp = new LORDERIADeg3Bezier(tempMain);		
			
			this.WriteEntityDeg3Bezier(ref temp,ref CurrentPos, scale);
			
		}
		/// <summary>
		/// Cuts from CurrentPos to point k and steps k past it.
		/// </summary>
		private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty,ref int k ,ref LORDERIAPointEx CurrentPos, double scale)
		{
			LORDERIAEntity tempLine = new LORDERIALine();
			((LORDERIALine)tempLine).StartPoint.X = CurrentPos.X;
			((LORDERIALine)tempLine).StartPoint.Y = CurrentPos.Y;
			((LORDERIALine)tempLine).EndPoint.X = polyEty[k].X;
			((LORDERIALine)tempLine).EndPoint.Y = polyEty[k].Y;
			this.WriteEntityLine(ref tempLine, ref CurrentPos, scale);
			k=k+1;
		}
		/// <summary>
		/// Parses MText formatting codes into a list of text runs (TextInfo), each with one font,
		/// style, height and width factor. Pending text is flushed whenever a code changes the
		/// formatting. Special sequences become characters, and charset-coded text is decoded with
		/// ConvertToUnicode. The style's font is txt.shx when the style is absent or names no font.
		/// </summary>
		public ArrayList ExplodeMTextString(ref ETLMText ety,IEntityDocumentAccess iAcessDoc)
		{
			LORDERIAStyle ptFont = null;
			string property = ety.TextStyle.ToLower();
			ArrayList arrList = iAcessDoc.GetObjectList(EN_ListType.STYLE);
			foreach(LORDERIAStyle sty in arrList)
			{
				if(sty.StyleName.ToLower() == property)
				{
					ptFont = sty;
					// A style with a blank font name is given txt.shx in place.
					if(ptFont.PrimaryFontName.Trim() == "")
					{
						ptFont.PrimaryFontName = "txt.shx";
						break;
					}										
					break;
				}
			}
			// An MText whose style name is not in the STYLE list uses txt.shx at full width.
			if(ptFont == null)
			{
				ptFont = new LORDERIAStyle();
				ptFont.PrimaryFontName = "txt.shx";
				ptFont.WidthFactor = 1.0;
			}
			string text = ety.TextString;
			ArrayList arrReturn  = new ArrayList();
			FontStyle curStyle =FontStyle.Regular;
			// Only .ttf fonts read their style from the file in the Windows Fonts folder; for
			// other fonts curStyle stays Regular.
			string ttfPath =  Environment.GetEnvironmentVariable("windir") + @"\Fonts\"+ptFont.PrimaryFontName;
			if(ptFont.PrimaryFontName.ToLower().IndexOf(".ttf") >0)
			{
				curStyle = CreateFontStyleFromTtfFile(ttfPath);
			}
			double primaryFontHeight = ety.TextHeight;
			string str = "";
			double finalFontHeight = ety.TextHeight;
			double finalWidthFac = ptFont.WidthFactor;
			// dfltTxtStrm is true outside braces and after a closing brace; while true, \P and the
			// final flush use the style's primary font and height.
			bool dfltTxtStrm=true;
			bool explode = false;
			string currentFontName = ptFont.PrimaryFontName;
			FontStyle currentFontStyle = curStyle;
			int colorShift = 0;
			for(int j=0;j<text.Length;j++)
			{
				// A backslash starts a formatting code; the next character chooses it.
				if(text[j]=='\\')
				{
					j=j+1;
					switch(text[j])
					{	
						case 'A':	//Alignment code
						{
							j = j + 1;
							int endIndex = text.IndexOf(';',j);
							// The alignment value does not change the height and is skipped up to ';'.
							j = endIndex;
							break;
						}
						case 'B':
						{	
							break;
						}
						case 'C':	//Color
						{
							// A colour value is skipped up to ';'.
							j++;
							int temp = text.IndexOf(';',j);
							string temp2 = text.Substring(j,temp-j);
							j+=temp-j;
							break;
						}
						// Pending text is flushed in the old font before the new font name is
						// read.
						case 'F':
						{
							//Previous text
							if(str != "")
							{
								if(colorShift != 0)
								{
									str = ConvertToUnicode(str,colorShift);
								}
								TextInfo textInfo = new TextInfo(currentFontName,currentFontStyle,str,finalFontHeight,finalWidthFac,explode);
								arrReturn.Add(textInfo);
								str="";
								explode = false;
							}
							
							j=j+1;	//We seek to the character next to \
                            currentFontName = "";
                            // The font name runs up to '|' or ';'.
                            while (text[j] != '|' && text[j] != ';')	//We get the entire name between the delimiters | and ;
							{
								currentFontName = currentFontName + text[j];
								j++;
							}
                            currentFontName = currentFontName.Trim();
                            if (text[j] != ';')
							{
								j = j + 1;
								string formattedText = text.Substring(j,text.IndexOf(";",j)-j);
                                formattedText = formattedText.Insert(formattedText.Length, "|");
								j = j + formattedText.Length - 1;
								int start = 0;
								int end = formattedText.IndexOf("|",start);
								// Parameters are letter-value pairs separated by '|', ending at
								// ';'; a '|' is appended so the last pair also ends in one. Only c
								// (charset into colorShift) is kept here.
								for(;end > start; end = formattedText.IndexOf("|",start))
								{
									string format = formattedText.Substring(start,1);
									if(format != null)
									{
										switch(format)
										{
												//Charset
											case("c"):
											{
												colorShift = Convert.ToInt32(
													formattedText.Substring(start + 1,end -start - 1));
												break;
											}
												//Pitch and Family
											case("p"):
											{	
												double prop = Convert.ToDouble(formattedText.Substring(start +1,end - start - 1)
													);
												break;
											}				
										}
									}
									start = end + 1;
								}
								// .shx is appended to a name containing neither shx nor ttf, and
								// only when parameters follow the name.
								if(currentFontName.ToLower().IndexOf("shx") < 0 && currentFontName.ToLower().IndexOf("ttf") < 0)
									currentFontName = currentFontName + ".shx";
							}
							break;
						}
						// A value ending in x multiplies the current height, otherwise it replaces
						// it. Example with height 10: \H2.5x; gives 25 and \H5; gives 5.
						case 'H':	//Used for height
						{
							if(str != "")
							{
								if(colorShift != 0)
								{
									str = ConvertToUnicode(str,colorShift);
								}
								TextInfo textInfo = new TextInfo(currentFontName,currentFontStyle,str,finalFontHeight,finalWidthFac,explode);
								arrReturn.Add(textInfo);
								str="";
								explode = false;
							}
							j++;	//We seek to the character next to \
							int end = text.IndexOf(';',j);		//H has only one delim
							if(text[end-1] == 'x')
								finalFontHeight = finalFontHeight * Convert.ToDouble(text.Substring(j,end-j-1));
							else
								finalFontHeight = Convert.ToDouble(text.Substring(j,end-j));
							j = end;
							break;
						}
						case 'L' : //Underline
						{
							if(str != "")
							{
								if(colorShift != 0)
								{
									str = ConvertToUnicode(str,colorShift);
								}
								TextInfo textInfo = new TextInfo(currentFontName,currentFontStyle,str,finalFontHeight,finalWidthFac,explode);
								arrReturn.Add(textInfo);
								str="";
								explode = false;
							}
							currentFontStyle |= FontStyle.Underline;
							break;
						}
						// Emitted even when empty, so a blank paragraph still gives a run; explode
						// is set for the run that follows.
						case 'P':	//Used for a New line
						{
							if(colorShift != 0)
							{
								str = ConvertToUnicode(str,colorShift);
							}
							TextInfo textInfo;
							if(dfltTxtStrm)
							{
								textInfo = new TextInfo(ptFont.PrimaryFontName,curStyle,str,primaryFontHeight,ptFont.WidthFactor,explode);
							}
							else
							{
								textInfo = new TextInfo(currentFontName,currentFontStyle,str,finalFontHeight,finalWidthFac,explode);
							}							
							explode = true;
							arrReturn.Add(textInfo);
							str = "";
							break;
						}
						// Like \F, and also leaves default-stream mode so later flushes use the
						// current font.
						case 'f':	//Used for known named fonts
						{
							dfltTxtStrm = false;
							if(str != "")
							{
								if(colorShift != 0)
								{
									str = ConvertToUnicode(str,colorShift);
								}
								TextInfo textInfo = new TextInfo(currentFontName,currentFontStyle,str,finalFontHeight,finalWidthFac,explode);
								arrReturn.Add(textInfo);
								str="";
								explode = false;
							}
							
							j=j+1;	//We seek to the character next to \
							currentFontName = "";
							while(text[j] != '|' && text[j] != ';')	//We get the entire name between the delimiters | and ;
							{
								currentFontName = currentFontName + text[j];
								j++;
							}
							currentFontName = currentFontName.Trim();
							if(text[j]!=';')
							{
								j = j + 1;
								string tempT = text.Substring(j,text.IndexOf(";",j)-j);
								string formattedText = tempT.Insert(tempT.Length,"|");
								j = j + formattedText.Length - 1;
								int start = 0;
								int end = formattedText.IndexOf("|",start);
								// Example: parameters b1|i0|c0|p34 turn bold on, italic off and
								// set colorShift to 0.
								for(;end > start; end = formattedText.IndexOf("|",start))
								{
									string format = formattedText.Substring(start,1);
									if(format != null)
									{
										switch(format)
										{
												//The case of bold
											case("b"):
											{
												if(formattedText[start+1] == '1')
													currentFontStyle |= FontStyle.Bold;
												else
													currentFontStyle &= ~FontStyle.Bold;
												break;
											}
												//The case of italics
											case("i"):
											{
												if(formattedText[start +1] == '1')
													currentFontStyle |= FontStyle.Italic;
												else
													currentFontStyle &= ~FontStyle.Italic;
												break;
											}
												//Charset
											case("c"):
											{
												colorShift = Convert.ToInt32(
													tempT.Substring(start + 1,end -start - 1));
												break;
											}
												//Pitch and Family
											case("p"):
											{	
												double prop = Convert.ToDouble(tempT.Substring(start +1,end - start - 1)
													);
												break;
											}				
										}
									}
									start = end + 1;
								}
							}
							break;
						}
						case 'l' : //Turn off Underline
						{
							if(str != "")
							{	
								if(colorShift != 0)
								{
									str = ConvertToUnicode(str,colorShift);
								}
								TextInfo textInfo = new TextInfo(currentFontName,currentFontStyle,str,finalFontHeight,finalWidthFac,explode);
								arrReturn.Add(textInfo);
								str="";
								explode = false;
							}
							currentFontStyle &= ~FontStyle.Underline;
							break;
						}
						// \U+00B0 becomes the degree sign when no charset is active; with a
						// charset the escape is kept as text for ConvertToUnicode. j += 5 leaves j
						// on the last hex digit.
						case 'U':	//Unicode
						{
							if(colorShift == 0)
								str += (char)(Convert.ToInt16(text.Substring(j+2,4),16));													
							else
								str = str + "\\U+" + text.Substring(j+2,4);
							j += 5;
							break;
						}
						case 'V':
						{	
							break;
						}
						case 'W':	//Width factor, skipped
						{
							// A width factor is skipped up to ';'.
							int endIndex = text.IndexOf(';',j);
							
							j = endIndex;
							break;
						}
						case '{':
						{
							str+= '{';
							break;
						}
						case '}':
						{
							str+='}';
							break;
						}
						case '~':
						{
							str+=' ';
							break;
						}
					}
				}
					//The case of a { or } delimiter
				else if(text[j] == '{')
				{
					// An opening brace flushes pending text in the style's primary font and height
					// and resets the height to the primary height.
					dfltTxtStrm=false;
					if(str != "")
					{
						if(colorShift != 0)
						{
							str = ConvertToUnicode(str,colorShift);
						}
						TextInfo textInfo = new TextInfo(ptFont.PrimaryFontName,curStyle,str,primaryFontHeight,ptFont.WidthFactor,explode);
						arrReturn.Add(textInfo);
						str="";
						explode = false;
					}
					
					finalFontHeight = primaryFontHeight;
				}
				else if(text[j] == '}')
				{
					// A closing brace flushes pending text in the current font, then returns to
					// default-stream mode and the style's own font style.
					if(str != "")
					{
						if(colorShift != 0)
						{
							str = ConvertToUnicode(str,colorShift);
						}
						TextInfo textInfo = new TextInfo(currentFontName,currentFontStyle,str,finalFontHeight,finalWidthFac,explode);
						arrReturn.Add(textInfo);
						str="";
						explode = false;
					}
					dfltTxtStrm=true;
					currentFontStyle = curStyle;
				}
				else if(text[j] == '%' && text.Length > j+1 && text[j+1] == '%')				
				{
					// %%c, %%d and %%p become Ø, ° and ±. Any other third character keeps one '%'
					// and leaves j unchanged, so "%%x" comes out as "%%x".
					if(text.Length > j+2)
					{
						switch(text[j+2])
						{
							case 'C':
							case 'c':
							{
								str += 'Ø';
								break;
							}
							case 'D':
							case 'd':
							{
								str += '°';
								break;
							}
							case 'P':
							case 'p':
							{
								str += '±';
								break;
							}
							default:
							{
								str += '%';
								j-=2;
								break;
							}
						}
					}					
					j+=2;
				}
				else
				{
					str = str + text[j];	
				}
			}
			// Text left after the last code is flushed in the default or current font, as the
			// stream mode dictates.
			if(str != "")
			{
				TextInfo textInfo;
				if(dfltTxtStrm)
				{
					if(colorShift != 0)
					{
						str = ConvertToUnicode(str,colorShift);
					}
					textInfo = new TextInfo(ptFont.PrimaryFontName,curStyle,str,primaryFontHeight,ptFont.WidthFactor,explode);
				}
				else
				{
					if(colorShift != 0)
					{
						str = ConvertToUnicode(str,colorShift);
					}
					textInfo = new TextInfo(currentFontName,currentFontStyle,str,finalFontHeight,finalWidthFac,explode);
				}
				arrReturn.Add(textInfo);
			}
			return arrReturn;
		}

		/// <summary>
		/// Decodes single-byte code-page text for the given charset into UTF-16 characters and
		/// resolves any \U+XXXX escapes between segments. Example: "ab\U+00B0c" decodes "ab", adds
		/// the degree sign, resumes after the 7-character escape and decodes "c".
		/// </summary>
		private string ConvertToUnicode(string text, int charset)
		{
			string returnString = "";
			int startIndex = 0; 
			int unicodeIndex = text.IndexOf("\\U+",startIndex);
			if(unicodeIndex<0)
			{
				int len3 = text.Length;
				byte[] b4 = new byte[len3];
				for(int i=0;i<len3;i++)
				{
					// Each char keeps only its low byte before decoding.
					b4[i] = (byte)text[startIndex+i];
				}
				byte[] b3 = Encoding.Convert(Encoding.GetEncoding(TTFUtil.CharSet2CodePage(charset)),Encoding.GetEncoding("UTF-16"),b4);
				for(int j=0;j<b3.Length;j+=2)
				{
					// .NET's "UTF-16" encoding is little-endian, so each character is rebuilt as
					// low byte plus 256 times high byte.
					returnString += (char)(b3[j+1]*256 + b3[j]);
				}
			}
			else
			{
				while(startIndex<text.Length)
				{
					int len = unicodeIndex - startIndex;
					byte[] b = new byte[len];
					for(int i=0;i<len;i++)
						b[i] = (byte)text[startIndex+i];
					byte[] b2 = Encoding.Convert(Encoding.GetEncoding(TTFUtil.CharSet2CodePage(charset)),Encoding.GetEncoding("UTF-16"),b);
					for(int i=0;i<b2.Length;i+=2)
					{
						returnString+=(char)(b2[i+1]*256 + b2[i]);
					}
					if(unicodeIndex != text.Length)
					{
						returnString += (char)(Convert.ToInt16(text.Substring(unicodeIndex+3,4),16));
						startIndex = unicodeIndex + 7;
						unicodeIndex = text.IndexOf("\\U+",unicodeIndex+1);
						if(unicodeIndex<0)
						{
							unicodeIndex = text.Length;
						}
					}
					else
					{
						startIndex = text.Length;
					}
				}
			}
			return returnString;
		}

		/// <summary>
		/// Mirrors all points about the Y axis by negating X.
		/// </summary>
		private void FlipHorizontal(LORDERIAPolyDraw polyDraw)
		{
			ArrayList arrList = polyDraw.PointList;
			foreach(LORDERIAPointEx etyPtr in arrList)
			{
				etyPtr.X = -etyPtr.X; 
			}
		}
		/// <summary>
		/// Mirroring in X maps an arc angle a to π − a, and start and end swap so the sweep
		/// direction is kept. Example: 0..π/2 becomes π/2..π.
		/// </summary>
		private void FlipHorizontal(LORDERIAShape shp)
		{
			ArrayList arrList = shp.ShapeEntityList;
			foreach(LORDERIAEntity etyShape in arrList)
			{
				if(etyShape.EntityType == EN_EntityType.LINE)
				{
					LORDERIALine etyLine = (LORDERIALine) etyShape;
					etyLine.StartPoint.X = -etyLine.StartPoint.X;
					etyLine.EndPoint.X = -etyLine.EndPoint.X;
				}
				else if(etyShape.EntityType == EN_EntityType.ARC)
				{
					LORDERIAArc etyArc = (LORDERIAArc) etyShape;
					etyArc.CenterPoint.X = -etyArc.CenterPoint.X;
					double startTemp = Math.PI - etyArc.StartParam;
					etyArc.StartParam = Math.PI - etyArc.EndParam;
					etyArc.EndParam = startTemp;
				}
			}
		}
		private void FlipVertical(LORDERIAPolyDraw polyDraw)
		{
			ArrayList arrList = polyDraw.PointList;
			foreach(LORDERIAPointEx etyPtr in arrList)
			{
				etyPtr.Y = -etyPtr.Y ;
			}
		}
		/// <summary>
		/// Mirroring in Y maps a to −a, again swapping start and end. Example: 0..π/2 becomes
		/// −π/2..0.
		/// </summary>
		private void FlipVertical(LORDERIAShape shp)
		{
			ArrayList arrList = shp.ShapeEntityList;
			foreach(LORDERIAEntity etyShape in arrList)
			{
				if(etyShape.EntityType == EN_EntityType.LINE)
				{
					LORDERIALine etyLine = (LORDERIALine) etyShape;
					etyLine.StartPoint.Y = -etyLine.StartPoint.Y;
					etyLine.EndPoint.Y = -etyLine.EndPoint.Y;
				}
				else if(etyShape.EntityType == EN_EntityType.ARC)
				{
					LORDERIAArc etyArc = (LORDERIAArc) etyShape;
					etyArc.CenterPoint.Y = -etyArc.CenterPoint.Y;					
					double startTemp =  -etyArc.StartParam; 
					etyArc.StartParam = - etyArc.EndParam;
					etyArc.EndParam = startTemp;
				}
			}
		}		

		/// <summary>
		/// Writes a polyline bulge arc and leaves CurrentPos on the point where the polyline
		/// continues. CCW arcs end at their normalised end angle. For CW arcs the clone's start and
		/// end are swapped, and CurrentPos is placed at the point of the unswapped StartParam,
		/// which for a negative bulge from CreateArc is the second vertex.
		/// </summary>
		private bool WriteEntityArc_NoMoves(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos,double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAArc arc=(LORDERIAArc)entity;
				if(arc.Direction == EN_EllipseDirection.CCW)					
				{
					double tempStart = arc.StartParam;
					double tempEnd = arc.EndParam;
					// A span of 2π or more is normalised as a whole circle, as in
					// WriteEntityEllipticalArc.
					if(Math.Abs(arc.EndParam-arc.StartParam) >= Math.PI*2)
					{
						//It seems to be a full circle/Ellipse
						tempStart = (arc.StartParam%(2*Math.PI))<0?(2*Math.PI + (arc.StartParam%(2*Math.PI))):(arc.StartParam%(2*Math.PI));
						//it is possible that end of the argument is also 2*Math.PI boundary 
						//So we omit this case if it is so.
						if(arc.EndParam > arc.StartParam)
							tempEnd = tempStart + 2*Math.PI;
						else
							tempEnd = (arc.EndParam%(2*Math.PI))<0?(2*Math.PI + (arc.EndParam%(2*Math.PI))):(arc.EndParam % (2*Math.PI));
					}
					
					//if EndAngle wrt to 0,StartAngle wrt to 0 then we leave it...
					//if not we add 2*Math.PI to EndAngle.
					tempEnd = tempEnd<tempStart?2*Math.PI+tempEnd:tempEnd;

					double x = arc.CenterPoint.X + arc.Radius*Math.Cos(tempEnd);
					double y = arc.CenterPoint.Y + arc.Radius*Math.Sin(tempEnd);
					
					WriteArc(arc,scale);
					CurrentPos.X = x;
					CurrentPos.Y = y;
				}
				else
				{
					// EndParam above 2π is wrapped back by 2π before it becomes the clone's start.
					LORDERIAArc temp = (LORDERIAArc)arc.Clone();
					double storage = temp.StartParam;
					temp.StartParam = temp.EndParam > 2*Math.PI ? temp.EndParam - 2*Math.PI : temp.EndParam;
					temp.EndParam = storage;
					
					//this is added to take care of bulges in polylines that are CW oriented

					double x = temp.CenterPoint.X + temp.Radius*Math.Cos(temp.EndParam);
					double y = temp.CenterPoint.Y + temp.Radius*Math.Sin(temp.EndParam);

					// Absolute mode writes the swapped clone; relative mode writes the arc as
					// given, since WriteRelEntityArc already starts CW arcs at EndParam.
					WriteArc(absoluteMode ? temp : arc,scale);
					
					//Here we move to the where the last point was, since we are writing an arc, the entire thing will shift
					//to the EndPoint not the EndPoint as it was drafted.
					CurrentPos.X = x;
					CurrentPos.Y = y;
				}
				ret = true;
			}
			catch(Exception ee)
			{
				Console.WriteLine("GCODEWriter.WriteEntityArc_NoMoves() : " + ee.Message);
			}
			return ret;

		}
		
		/// <summary>
		/// Builds the pattern list once from the drawing's width, height and units and caches it in
		/// patList; a null result is replaced by an empty list so the cache is not rebuilt.
		/// </summary>
		private ArrayList GetHatchExPatternList()
		{
			if(patList == null)
			{
				double xSize = this.docAccessInterface.GetHeader().ExtMax.X -
					this.docAccessInterface.GetHeader().ExtMin.X; 
				double ySize = this.docAccessInterface.GetHeader().ExtMax.Y -
					this.docAccessInterface.GetHeader().ExtMin.Y;

				patList =  HatchUtil.GetHatchEXPatternList(
					xSize,
					ySize,
					docAccessInterface.GetHeader().Units);
				if(patList == null)
				{
					patList = new ArrayList();
				}
			}
			return patList;
		}
		#region Auxillary code for writing lines, arcs and movementsa

		/// <summary>
		/// Writes an absolute G1 to the scaled point after adding the carried residue and rounding
		/// through numberFormat. The new residue is kept, and currentPos becomes the unscaled end
		/// point even when the line is skipped as too short.
		/// </summary>
		private void WriteAbsEntityLine(LORDERIAPointEx endPoint, double scale)
		{
			LORDERIAPointEx pointer = (LORDERIAPointEx)endPoint.Clone();
			pointer.X = pointer.X*scale + errorX;
			pointer.Y = pointer.Y*scale + errorY;
			// The value is formatted and parsed back, so the residue is exactly what the printed
			// text loses.
			double XWritten = Convert.ToDouble(pointer.X.ToString(numberFormat));
			double YWritten = Convert.ToDouble(pointer.Y.ToString(numberFormat));
			errorX = pointer.X - XWritten;
			errorY = pointer.Y - YWritten;
			pointer.X = XWritten;
			pointer.Y = YWritten;

			double distX = pointer.X - currentPos.X;
			double distY = pointer.Y - currentPos.Y;
			// The cut is skipped when neither axis changed by at least the smallest printable
			// step.
			if(distX*distX >= this.smallestStepSquared || distY*distY >= smallestStepSquared)     
				fileStreamWriter.WriteLine("G1 X{0} Y{1} ",pointer.X.ToString(numberFormat),pointer.Y.ToString(numberFormat));   
			currentPos = (LORDERIAPointEx)endPoint.Clone();
		}

		/// <summary>
		/// Incremental form of WriteAbsEntityLine: the scaled delta from currentPos plus residue is
		/// rounded and written, and the residue carried on. The skip test uses the unscaled delta.
		/// </summary>
		private void WriteRelEntityLine(LORDERIAPointEx endPoint, double scale)
		{
			LORDERIAPointEx pointer = (LORDERIAPointEx)endPoint.Clone();			
			double tempX = (pointer.X - this.currentPos.X)*scale + errorX;
			double tempY = (pointer.Y - this.currentPos.Y)*scale + errorY;
			double XWritten = Convert.ToDouble(tempX.ToString(numberFormat));
			double YWritten = Convert.ToDouble(tempY.ToString(numberFormat));
			errorX = tempX - XWritten;
			errorY = tempY - YWritten;
			tempX = pointer.X - this.currentPos.X;
			tempY = pointer.Y - this.currentPos.Y;
			if(tempX*tempX >= this.smallestStepSquared || tempY*tempY >= smallestStepSquared)
				fileStreamWriter.WriteLine("G1 X{0} Y{1}",XWritten.ToString(numberFormat),YWritten.ToString(numberFormat)); 
			currentPos = (LORDERIAPointEx)endPoint.Clone();
		}
		
		private void WriteAbsEntityArc(LORDERIAEllipse etyArc, double scale)
		{
			LORDERIAPointEx startPt = new LORDERIAPointEx(0,0);
			LORDERIAPointEx endPt = new LORDERIAPointEx(0,0);
			LORDERIAPointEx centerPt = new LORDERIAPointEx(0,0);
			
			LORDERIAEllipse tempEtyArc = (LORDERIAEllipse)etyArc.Clone();
			tempEtyArc.SetNewScaleFac(scale,scale);
			if(tempEtyArc.Direction.ToString()=="CCW")
			{
				startPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.StartParam) + errorX;
				startPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.StartParam) + errorY;
				double nextX = Convert.ToDouble(startPt.X.ToString(numberFormat));
				double nextY = Convert.ToDouble(startPt.Y.ToString(numberFormat));
				errorX = startPt.X - nextX;
				errorY = startPt.Y - nextY;
				centerPt.X = tempEtyArc.CenterPoint.X + errorX;
				centerPt.Y = tempEtyArc.CenterPoint.Y + errorY;
				double centerWriteX = Convert.ToDouble(centerPt.X.ToString(numberFormat));
				double centerWriteY = Convert.ToDouble(centerPt.Y.ToString(numberFormat));
				errorX = centerPt.X - centerWriteX ;
				errorY = centerPt.Y - centerWriteY ;
				double i = centerWriteX - nextX ;
				double j = centerWriteY - nextY ;
				endPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.EndParam);
				endPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.EndParam);
				currentPos = endPt;
				endPt.X = endPt.X + errorX;
				endPt.Y = endPt.Y + errorY;
				double x = Convert.ToDouble(endPt.X);
				double y = Convert.ToDouble(endPt.Y);
				errorX = endPt.X - x;
				errorY = endPt.Y - y;
				// The arc is skipped when the squared parameter span is below the smallest step.
				double del = etyArc.EndParam - etyArc.StartParam;
				if(del*del >= this.smallestStepSquared)
				{
					fileStreamWriter.WriteLine("G0 X{0} Y{1}",
						nextX.ToString(numberFormat),nextY.ToString(numberFormat));
					fileStreamWriter.WriteLine("G03 X{0} Y{1} I{2} J{3}",x.ToString(numberFormat),
						y.ToString(numberFormat),i.ToString(numberFormat),j.ToString(numberFormat));
				}
			}
			else
			{				
				startPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.StartParam)  + errorX;
				startPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.StartParam) + errorY;
				double nextX = Convert.ToDouble(startPt.X.ToString(numberFormat));
				double nextY = Convert.ToDouble(startPt.Y.ToString(numberFormat));
				errorX = startPt.X - nextX ;
				errorY = startPt.Y - nextY ;
				centerPt.X = tempEtyArc.CenterPoint.X + errorX;
				centerPt.Y = tempEtyArc.CenterPoint.Y + errorY;
				double centerWriteX = Convert.ToDouble(centerPt.X.ToString(numberFormat));
				double centerWriteY = Convert.ToDouble(centerPt.Y.ToString(numberFormat));
				errorX = centerPt.X - centerWriteX ;
				errorY = centerPt.Y - centerWriteY ;
				double i = centerWriteX - nextX ;
				double j = centerWriteY - nextY ; 
				endPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.EndParam);
				endPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.EndParam);
				currentPos = endPt;
				endPt.X = endPt.X + errorX;
				endPt.Y = endPt.Y + errorY;
				double x = Convert.ToDouble(endPt.X);
				double y = Convert.ToDouble(endPt.Y);
				errorX = endPt.X - x;
				errorY = endPt.Y - y;
				endPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.EndParam) + errorX;
				endPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.EndParam) + errorY;
				double del = etyArc.EndParam - etyArc.StartParam;
				if(del*del >= this.smallestStepSquared)
				{
					fileStreamWriter.WriteLine("G0 X{0} Y{1}",nextX.ToString(numberFormat),nextY.ToString(numberFormat));
					fileStreamWriter.WriteLine("G02 X{0} Y{1} I{2} J{3}",x.ToString(numberFormat),y.ToString(numberFormat),i.ToString(numberFormat),j.ToString(numberFormat));
				}
			}
		}
		
		/// <summary>
		/// Writes a circular arc in incremental form. WriteMove reaches the start point, then G03
		/// or G02 follows with X, Y as the end minus the start and I, J as the centre minus the
		/// start, both including the carried residue.
		/// </summary>
		private void WriteRelEntityArc(LORDERIAEllipse etyArc, double scale)
		{
			LORDERIAPointEx startPt = new LORDERIAPointEx(0,0);
			LORDERIAPointEx endPt = new LORDERIAPointEx(0,0);
			LORDERIAPointEx centerPt = new LORDERIAPointEx(0,0);

			LORDERIAEllipse tempEtyArc = (LORDERIAEllipse)etyArc.Clone();
			tempEtyArc.SetNewScaleFac(scale,scale);
			if(tempEtyArc.Direction.ToString()=="CCW")
			{					
				startPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.StartParam);
				startPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.StartParam);
				double prevPointXAddedWithError = startPt.X + errorX;
				double prevPointYAddedWithError = startPt.Y + errorY;
				// The start is divided by scale because WriteMove applies the scale again.
				WriteMove(new LORDERIAPointEx(startPt.X/scale,startPt.Y/scale),scale);
				endPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.EndParam);
				endPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.EndParam);
				currentPos = new LORDERIAPointEx(endPt.X/scale,endPt.Y/scale);
				endPt.X = endPt.X + errorX;
				endPt.Y = endPt.Y + errorY;
				double x = Convert.ToDouble((endPt.X-prevPointXAddedWithError).ToString(numberFormat));
				double y = Convert.ToDouble((endPt.Y-prevPointYAddedWithError).ToString(numberFormat));
				centerPt = tempEtyArc.CenterPoint;
				centerPt.X += errorX;
				centerPt.Y += errorY;
				double i = Convert.ToDouble((centerPt.X-prevPointXAddedWithError).ToString(numberFormat));
				double j = Convert.ToDouble((centerPt.Y-prevPointYAddedWithError).ToString(numberFormat));
				double del = etyArc.EndParam - etyArc.StartParam;
				if(del*del >= this.smallestStepSquared)
				{
					fileStreamWriter.WriteLine("G03 X{0} Y{1} I{2} J{3} ",x.ToString(numberFormat),y.ToString(numberFormat),i.ToString(numberFormat),j.ToString(numberFormat));
				}
				errorX = endPt.X - Convert.ToDouble(endPt.X.ToString(numberFormat));
				errorY = endPt.Y - Convert.ToDouble(endPt.Y.ToString(numberFormat));
			}
			else
			{
				// CW arcs start at EndParam and end at StartParam, so the G02 traverses the arc
				// from its end angle back to its start angle.
				startPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.EndParam);
				startPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.EndParam);
				double prevPointXAddedWithError = startPt.X + errorX;
				double prevPointYAddedWithError = startPt.Y + errorY;
				WriteMove(new LORDERIAPointEx(startPt.X/scale,startPt.Y/scale),scale);
				endPt.X = tempEtyArc.CenterPoint.X + tempEtyArc.EndMajorPoint.X*Math.Cos(tempEtyArc.StartParam);
				endPt.Y = tempEtyArc.CenterPoint.Y + tempEtyArc.EndMajorPoint.X*Math.Sin(tempEtyArc.StartParam);
				currentPos = new LORDERIAPointEx(endPt.X/scale,endPt.Y/scale);
				endPt.X = endPt.X + errorX;
				endPt.Y = endPt.Y + errorY;
				double x = Convert.ToDouble((endPt.X-prevPointXAddedWithError).ToString(numberFormat));
				double y = Convert.ToDouble((endPt.Y-prevPointYAddedWithError).ToString(numberFormat));
				centerPt = tempEtyArc.CenterPoint;
				centerPt.X += errorX;
				centerPt.Y += errorY;
				double i = Convert.ToDouble((centerPt.X-prevPointXAddedWithError).ToString(numberFormat));
				double j = Convert.ToDouble((centerPt.Y-prevPointYAddedWithError).ToString(numberFormat));
				double del = etyArc.EndParam - etyArc.StartParam;
				if(del*del >= this.smallestStepSquared)
				{
					fileStreamWriter.WriteLine("G02 X{0} Y{1} I{2} J{3} ",x.ToString(numberFormat),y.ToString(numberFormat),i.ToString(numberFormat),j.ToString(numberFormat));
				}
				errorX = endPt.X - Convert.ToDouble(endPt.X.ToString(numberFormat));
				errorY = endPt.Y - Convert.ToDouble(endPt.Y.ToString(numberFormat));
				
			}
		}
		
		/// <summary>
		/// Chooses the absolute or incremental cut writer from absoluteMode.
		/// </summary>
		private void WriteLine(LORDERIAPointEx endPoint, double scale)
		{
			if(absoluteMode)			
				this.WriteAbsEntityLine(endPoint,scale);			
			else this.WriteRelEntityLine(endPoint,scale);
		}
		
		/// <summary>
		/// Chooses the absolute or incremental arc writer from absoluteMode.
		/// </summary>
		private void WriteArc(LORDERIAEllipse etyArc,double scale)
		{
			if(absoluteMode)
				this.WriteAbsEntityArc(etyArc,scale);
			else this.WriteRelEntityArc(etyArc,scale);
		}
		
		/// <summary>
		/// Writes a rapid G0 to the point: absolute mode prints the scaled, residue-corrected,
		/// rounded position; incremental mode prints the rounded delta from currentPos. Either way
		/// currentPos becomes the unscaled point, even when the move is skipped as too short.
		/// </summary>
		private void WriteMove(LORDERIAPointEx movePoint, double scale)
		{
			LORDERIAPointEx tempPoint = (LORDERIAPointEx)movePoint.Clone();
			if(absoluteMode)
			{
				tempPoint.X = tempPoint.X*scale + errorX;
				tempPoint.Y = tempPoint.Y*scale + errorY;
				double x = Convert.ToDouble(tempPoint.X.ToString(numberFormat));
				double y = Convert.ToDouble(tempPoint.Y.ToString(numberFormat));
				errorX = tempPoint.X - x;
				errorY = tempPoint.Y - y;
				tempPoint.X = x;
				tempPoint.Y = y;
				double tempX = tempPoint.X - currentPos.X ;
				double tempY = tempPoint.Y - currentPos.Y ;
				if(tempX*tempX >= this.smallestStepSquared || tempY*tempY >= smallestStepSquared)
					fileStreamWriter.WriteLine("G0 X{0} Y{1}",tempPoint.X.ToString(numberFormat),tempPoint.Y.ToString(numberFormat));
			}
			else
			{				
				double difX = (tempPoint.X - this.currentPos.X)*scale + errorX;
				double difY = (tempPoint.Y - this.currentPos.Y)*scale + errorY;
				double xWrite = Convert.ToDouble(difX.ToString(numberFormat));
				double yWrite = Convert.ToDouble(difY.ToString(numberFormat));
				errorX = difX - xWrite;
				errorY = difY - yWrite;
				// Incremental moves test the rounded delta that would be printed.
				if(xWrite*xWrite >= this.smallestStepSquared || yWrite*yWrite >= smallestStepSquared)
					fileStreamWriter.WriteLine("G0 X{0} Y{1}",xWrite.ToString(numberFormat),yWrite.ToString(numberFormat));
			}
			currentPos = (LORDERIAPointEx)movePoint.Clone();

		}
		
		/// <summary>
		/// Loads headerInfo and sets the factor that converts drawing units to inches (for example
		/// 12 for feet, 36 for yards, 63360 for miles). Millimetres and units not listed keep the
		/// current factor.
		/// </summary>
		private void UnitConversion()
		{
			headerInfo = docAccessInterface.GetHeader();
			switch(headerInfo.Units)
			{
				case(EN_UnitType.FEET):
					unitConversionFactor = 12;
					break;
				case(EN_UnitType.MILES):
					unitConversionFactor = 63360;  
					break;
				case(EN_UnitType.MILIMETERS): 					
					break;
				case(EN_UnitType.CENTIMETERS):
					unitConversionFactor = 0.3937;
					break;
				case(EN_UnitType.METERS):
					unitConversionFactor = 39.37;
					break;
				case(EN_UnitType.MICROINCHES):
					unitConversionFactor = 0.000001;
					break;
				case(EN_UnitType.MILS):
					unitConversionFactor = 0.001;
					break;
				case(EN_UnitType.YARDS):
					unitConversionFactor = 36;
					break;                              
				case(EN_UnitType.ANGSTROMS):	
					unitConversionFactor = 0.0000000039370;
					break;
				case(EN_UnitType.NANOMETERS):
					unitConversionFactor = 0.000000039370;   
					break;
				case(EN_UnitType.MICRONS):  
					unitConversionFactor = 0.000039370;
					break;                         
				case(EN_UnitType.DECIMETERS):
					unitConversionFactor = 3.9700000286102295;
					break;
				case(EN_UnitType.DECAMETERS): 
					unitConversionFactor = 393.7;
					break;                                    
			}	
		}

		/// <summary>
		/// Takes numberFormat after its first character as a digit count and stores (10^−digits)².
		/// Example: a format such as "F3" gives 3, then 1/1000, then 0.000001. A format whose rest
		/// is not a number leaves the value unchanged.
		/// </summary>
		private void AdjeustSmallestStep()
		{
			string format = this.numberFormat;
			if(format.Length > 0)
			{
				format = format.Substring(1);
				try
				{
					this.smallestStepSquared = Convert.ToDouble(format);					
					this.smallestStepSquared = Math.Pow(10.0,this.smallestStepSquared);
					this.smallestStepSquared = 1.0/this.smallestStepSquared;
					this.smallestStepSquared *= this.smallestStepSquared;
				}
				catch(Exception)
				{
				}
			}
		}

		#endregion
		#endregion
	}
}
