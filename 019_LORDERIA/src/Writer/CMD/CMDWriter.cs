/*
 * Converts drawing entities into a text file of relative plotter commands. Each entity writes
 * "move", "draw" or "ARC" lines whose numbers are offsets from the previous pen position
 * multiplied by the scale, plus "!" comment lines. Every WriteEntity override receives the shared
 * CurrentPos by reference and leaves it where the pen ends, so the next entity's first move is
 * measured from there. Composite entities such as inserts, polylines, shapes, text and hatches are
 * reduced to simpler entities and passed back through WriteEntity, while curves are split into
 * chords or quarter arcs. WriteHeader caches the document header whose extents the XLine and Ray
 * writers later clip against, so it has to run before those writers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LORDERIA.ObjectLibrary;
using LORDERIA.Text.Shx2Fnt;
using LORDERIA.TTF;
using LORDERIA.TTF.TTFDataStructures;
using LORDERIA.Hatching;

namespace LORDERIA.Writer.CMD
{
	/// <summary>
	/// CurrentPos is kept in unscaled drawing units, and only the offsets written to the file are
	/// multiplied by scale, so rounding in the output never builds up in the tracked position.
	/// </summary>
	public class CMDWriter : FileWriter
	{
		/// <summary>
		/// Gives derived writers the same stream that the overrides write to; it stays null until
		/// OpenFileStream has created a writer.
		/// </summary>
		protected StreamWriter GetFileWriter
		{
			get
			{ 
				return fileStreamWriter;
			}
		}

		//----Win32 Graphics DLL----
		//get Char outline height, width
		[DllImport("gdi32")]
		private static extern int GetCharABCWidths(IntPtr hDC,  
			int uFirstChar, int uLastChar, ref ABC lpabc);
		[DllImport("gdi32")]
		public static extern IntPtr CreateDC(string lpDriverName, string lpDeviceName, string lpOutput, IntPtr devMode);
		[DllImport("gdi32")]
		private static extern IntPtr CreateCompatibleDC(IntPtr hDC);
		//render char on mem DC
		[DllImport("user32.dll")]
		public static extern IntPtr GetDesktopWindow();
		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr ptr);
		[DllImport("user32")]
		public static extern int   ReleaseDC(int hwnd,int hdc);

		//font styles
		[DllImport("gdi32")]
		private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
		[DllImport("gdi32")]
		private static extern IntPtr CreateFontIndirect(ref LOGFONT lpLogFont);
		[DllImport("gdi32")]
		public static extern IntPtr DeleteObject(IntPtr hObject);
		[DllImport("gdi32")]
		public static extern IntPtr DeleteDC(IntPtr hDC);
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)]  
		public static extern int GetTextMetrics(IntPtr hDC, ref TEXTMETRIC lpMetrics);

		//Get TTF Outline Point Data
		[ DllImport("gdi32.dll") ]
		static extern uint GetGlyphOutline(
			IntPtr hdc,
			uint uChar,
			uint uFormat,
			out GLYPHMETRICS lpgm,
			uint cbBuffer,
			IntPtr lpvBuffer,
			ref MAT2 lpmat2
			);

		[DllImport("Ttf.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int GetTTFCharLogo(
			int nChar,                  // char to render
			float dHeight,              // height, mm
			string chFontFace,			// font name
			int nStyle,                 // other style            
			int nFillStyle,             // fill style enumerator
								
			int nHatchAngle,            // hatch angle 
			float fGap,					// gap between lines                            
			float fBorderGap,           // gap between side finishes                            
			int[] pKurn,                // address of matrix to store kurn length after call
			int[] pArray,               // array address to store vectors
			int ArraySize				// the arraysize in LOGOBYTE (=each LOGOINT has 2 Byte)
			);

		//-----------------------

		private StreamWriter		fileStreamWriter;
		/// <summary>
		/// Set by WriteHeader; WriteEntityXLine and WriteEntityRay read its ExtMin and ExtMax to
		/// clip unbounded lines, so it must be filled before those entities are written.
		/// </summary>
		private LORDERIAHeader			headerInfo;

		public CMDWriter()
		{
			// Tags this writer with the export type that the base FileWriter reports for it.
			this.ExportFileType = "CMD";
		}
		#region virtual method Implementation
		protected override void SetDefaults()
		{
			// File name, real-time mode and scale factor all come from the document header
			// returned by docAccessInterface.
			FileName		= docAccessInterface.GetHeader().ExportFileName;
			RealTime		= docAccessInterface.GetHeader().RealTime;
			ScaleFactor		= docAccessInterface.GetHeader().ScaleFactor;
		}

		protected override void BeforeWriteEntityList()
		{
			// The header lines must lead the file, and this call also caches headerInfo and resets
			// ScaleFactor before any entity is written.
			WriteHeader();
		}

		protected override bool OutputStreamAvailable()
		{		
			// Only checks that a writer object exists; it does not test whether that writer has
			// been closed.
			return (fileStreamWriter != null);
		}

		protected override bool OpenFileStream()
		{
			// Any earlier writer is closed first so that a reopen never leaves two writers on one
			// file.
			bool rtnState = false;
			try
			{
				if (fileStreamWriter != null)
				{
					fileStreamWriter.Close();
				}
				// With an empty FileName no new writer is created, yet the method still reports
				// success.
				if (FileName != "")
				{
					fileStreamWriter = new StreamWriter(FileName);
				}
				rtnState = true;
			}
			catch (Exception e)
			{
				// On failure the exception is only logged, the writer is dropped and false is
				// returned for the base class to act on.
				Console.WriteLine("CMDWriter.CreateFileStream() : " + e.Message);
				if (fileStreamWriter != null)
				{
					fileStreamWriter.Close();
				}
				fileStreamWriter = null;
				rtnState = false;				
			}
			return rtnState;							
		}

		protected override void CloseFileStream()
		{
			// Closes the stream but keeps the reference, so OutputStreamAvailable still returns
			// true afterwards.
			if (fileStreamWriter != null) 
			{
				fileStreamWriter.Close();
			}			
		}

		protected override bool WriteEntityLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIALine line = (LORDERIALine)entity; 

				// Example: pen at (0,0), line from (1,2) to (4,6) with scale 2 writes "move 2, 4"
				// and then "draw 6, 8"; zero offsets are skipped so that no empty command appears.
				double dx = (line.StartPoint.X - CurrentPos.X)*scale;
				double dy = (line.StartPoint.Y - CurrentPos.Y)*scale;
				double lx = (line.EndPoint.X - line.StartPoint.X)*scale;
				double ly = (line.EndPoint.Y - line.StartPoint.Y)*scale;

				//write move
				if (dx != 0.0 || dy != 0.0)
				{
					fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
				}

				//write line
				if (lx != 0.0 || ly != 0.0)
				{
					fileStreamWriter.WriteLine("draw {0}, {1}", lx, ly);
				}

				// The pen position is left at the unscaled end point, ready for the next entity's
				// relative move.
				CurrentPos.X = line.EndPoint.X;
				CurrentPos.Y = line.EndPoint.Y;

				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityLine() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAArc arc = (LORDERIAArc)entity; 

				// C# % keeps the sign of the dividend, so negative remainders get 2π added to
				// bring them into [0, 2π).
				double startParam = arc.StartParam;
				double endParam = arc.EndParam;
				// A sweep of a full turn or more is folded back. Example: start 7.0, end 0.5 gives
				// a difference of 6.5, start becomes 0.717, end stays 0.5, and the next step adds
				// 2π to make it 6.783.
				if (Math.Abs(arc.EndParam - arc.StartParam) >= (2 * Math.PI))
				{
					startParam  = ((arc.StartParam % (2*Math.PI)) < 0.0)? 
						(2*Math.PI + arc.StartParam % (2*Math.PI)) : 
						(arc.StartParam % (2*Math.PI));

					if (arc.EndParam > arc.StartParam)
					{
						// A positive sweep of at least 2π is drawn as exactly one full turn from
						// the normalised start.
						endParam = startParam + 2*Math.PI;
					}
					else
					{
						endParam = ((arc.EndParam % (2*Math.PI)) < 0.0)? 
							(2*Math.PI + arc.EndParam % (2*Math.PI)) : 
							(arc.EndParam % (2*Math.PI));
					}
				}
				// WriteARC expects an end angle not below the start, so an end below the start is
				// moved forward by one turn.
				endParam = (endParam<startParam)? (2*Math.PI+endParam) : endParam;

				// The arc's start and end points are needed because the pen must first move onto
				// the start point and the pen position afterwards is the end point.
				double sx  = arc.CenterPoint.X + arc.Radius * Math.Cos(startParam);
				double sy  = arc.CenterPoint.Y + arc.Radius * Math.Sin(startParam);
				double ex  = arc.CenterPoint.X + arc.Radius * Math.Cos(endParam);
				double ey  = arc.CenterPoint.Y + arc.Radius * Math.Sin(endParam);
				double dx  = (sx - CurrentPos.X) * scale;
				double dy  = (sy - CurrentPos.Y) * scale;

				//write move
				if (dx != 0.0 || dy != 0.0)
				{
					fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
				}

				// WriteARC emits the curve itself as one or more ARC commands of at most a quarter
				// turn each.
				WriteARC(startParam, endParam, arc.CenterPoint, arc.Radius, scale);

				CurrentPos.X = ex;
				CurrentPos.Y = ey;

				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityArc() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityCircle(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIACircle circle = (LORDERIACircle)entity; 

				// A circle is started and finished at its angle-zero point, center.X plus the
				// radius, so the pen ends where the circle began.
				double sx  = circle.CenterPoint.X + circle.Radius;
				double sy  = circle.CenterPoint.Y;
				double dx  = (sx - CurrentPos.X) * scale;
				double dy  = (sy - CurrentPos.Y) * scale;

				//write move
				if (dx != 0.0 || dy != 0.0)
				{
					fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
				}

				// A full turn from 0 to 2π makes WriteARC split the circle into four quarter arcs.
				WriteARC(0, 2*Math.PI, circle.CenterPoint, circle.Radius, scale);

				CurrentPos.X = sx;
				CurrentPos.Y = sy;

				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityCircle() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityPoint(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAPoint point = (LORDERIAPoint)entity; 

				double ex  = point.PointLoc.X;
				double ey  = point.PointLoc.Y;
				double dx  = (ex   - CurrentPos.X) * scale;
				double dy  = (ey   - CurrentPos.Y) * scale;

				//write move
				if (dx != 0.0 || dy != 0.0)
				{
					fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
				}

				// A zero-length draw marks the point, since a move alone would leave no mark; it
				// is written even when the pen is already at the point.
				fileStreamWriter.WriteLine("draw {0}, {1}", 0, 0);

				CurrentPos.X = ex;
				CurrentPos.Y = ey;

				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityPoint() : " + e.Message);
			}
			return rtnState;
		}
		
		/// <summary>
		/// The insert is flattened into copies of its block entities placed in drawing space, and
		/// each copy is then written through the general WriteEntity dispatcher.
		/// </summary>
		protected override bool WriteEntityInsert(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			ArrayList eList = new ArrayList();
			LORDERIAInsert  insertEty = (LORDERIAInsert)entity; 

			ExtractInsertEntities(ref eList, ref insertEty); 

			foreach (LORDERIAEntity ety in eList)
			{
				// WriteEntity takes a ref argument, and a foreach variable cannot be passed by
				// reference, so a local copy is used.
				LORDERIAEntity etyEx = ety;

				WriteEntity(ref etyEx);
			}
			eList.Clear();
			return rtnState;
		}
		
		protected override bool WriteEntityUnKnown(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAUnKnown ety = (LORDERIAUnKnown)entity;
				
				// Entities of unknown kind are only recorded as a "!" comment with their group
				// code and the two values ety[0] and ety[1], and the pen is not moved.
				fileStreamWriter.WriteLine("!{0} : POS [{1}, {2}]", ety.UnknownGroupCode, ety[0], ety[1]);
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityUnKnown() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityLWPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				// A lightweight polyline carries ready-made sub-entities in EntityList, and each
				// of them is dispatched separately.
				ETLLWPolyLine ety = (ETLLWPolyLine)entity;
				
				foreach (LORDERIAEntity ety2 in ety.EntityList)
				{
					LORDERIAEntity etyEx = ety2;

					WriteEntity(ref etyEx);
				}
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityPolyLine() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAPolyLine ety = (LORDERIAPolyLine)entity;
				int no = ety.VerticesNo;
				double dx  = 0.0;
				double dy  = 0.0;

				// The pen moves only to the first vertex; every later vertex is reached by a
				// relative draw from the one before it.
				if (no > 0)
				{
					dx  = (ety[0].Vertex.X - CurrentPos.X) * scale;
					dy  = (ety[0].Vertex.Y - CurrentPos.Y) * scale;

					//write move
					if (dx != 0.0 || dy != 0.0)
					{
						fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
					}
				}
				// Each pass draws the segment from vertex i-1 to vertex i, so n vertices give n-1
				// draws.
				for (int i=1; i<no; i++)
				{
					//write draw
					if (ety[i-1].Vertex.IsCurvePoint)
					{
						WriteDraw(ety[i-1].Vertex, ety[i].Vertex, scale);		
					}
					else
					{
						WriteDraw(ety[i-1].Vertex, ety[i].Vertex, scale);		
					}
				}

				// Flag 1 adds a closing segment from the last vertex back to the first and leaves
				// the pen there; with Flag 0 the pen ends on the last vertex, and any other flag
				// value leaves CurrentPos unchanged.
				switch (ety.Flag)
				{
					case 0:
						CurrentPos.X = ety[no-1].Vertex.X;
						CurrentPos.Y = ety[no-1].Vertex.Y;
						break;
					case 1:
						WriteDraw(ety[no-1].Vertex, ety[0].Vertex, scale);		

						CurrentPos.X = ety[0].Vertex.X;
						CurrentPos.Y = ety[0].Vertex.Y;
						break;
				}
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityPolyLine() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityMLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				ETLMLine ety = (ETLMLine)entity;
				int no = ety.NoOfVertices;
				// Each line of the multiline uses two offsets per vertex: Offsets[j] is applied
				// along the miter direction and Offsets[j+1] along the segment direction, so j
				// steps by two over 2 × NoOfLines entries.
				int offNo = 2 * ety.NoOfLines;
				double bx = 0.0, by = 0.0, ex = 0.0, ey = 0.0;

				for (int j=0; j<= offNo-1; j +=2)
				{																				   		          					    
					for (int i=1; i<no; i++)
					{
						// Both vertices' miter and segment directions are converted to angles, so
						// the offsets can be applied with cos and sin.
						double preMiterAng   = Math.Atan2(ety[i-1].MiterDirectionY, ety[i-1].MiterDirectionX);
						double curMiterAng   = Math.Atan2(ety[i].MiterDirectionY   , ety[i].MiterDirectionX);
						double preSementAng  = Math.Atan2(ety[i-1].SegmentDirectionY, ety[i-1].SegmentDirectionX);
						double curSementAng  = Math.Atan2(ety[i].SegmentDirectionY   , ety[i].SegmentDirectionX);

						// The element's start and end are pushed sideways from each vertex's base
						// point along that vertex's miter by the offset for line j.
						double preSegStartX  = ety[i-1].BaseX + ety[i-1].Offsets[j] * Math.Cos(preMiterAng);
						double preSegStartY  = ety[i-1].BaseY + ety[i-1].Offsets[j] * Math.Sin(preMiterAng);
						double preSegEndX    = ety[i].BaseX   + ety[i].Offsets[j]   * Math.Cos(curMiterAng);
						double preSegEndY    = ety[i].BaseY   + ety[i].Offsets[j]   * Math.Sin(curMiterAng);
		
						// bx, by keep the first segment's start before its along-segment shift; it
						// is the target of the closing draw.
						if (i == 1)
						{
							bx  = preSegStartX;
							by  = preSegStartY;
						}

						// For the last segment the end point is also pushed along the segment
						// direction by the last vertex's Offsets[j+1], and this shifted point is
						// where a closing draw begins.
						if (i == (no-1))
						{
							ex = preSegEndX + ety[no-1].Offsets[j+1] * Math.Cos(curSementAng);
							ey = preSegEndY + ety[no-1].Offsets[j+1] * Math.Sin(curSementAng);
						}

						double dx  = 0.0, dy = 0.0, lx = 0.0, ly = 0.0;
						// A nonzero along-segment offset marks a gap, so the pen lifts and moves;
						// otherwise the draw continues from where the previous segment ended,
						// except on the first segment where the pen must always be positioned.
						if (ety[i-1].Offsets[j+1] != 0.0 || i == 1)
						{						
							preSegStartX += ety[i-1].Offsets[j+1] * Math.Cos(preSementAng);
							preSegStartY += ety[i-1].Offsets[j+1] * Math.Sin(preSementAng);
							if (no > 0)
							{
								dx  = (preSegStartX - CurrentPos.X) * scale;
								dy  = (preSegStartY - CurrentPos.Y) * scale;

								//write move
								if (dx != 0.0 || dy != 0.0)
								{
									fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
								}
							}
						}
						//write line
						lx  = (preSegEndX - preSegStartX) * scale;
						ly  = (preSegEndY - preSegStartY) * scale;
						if (lx != 0.0 || ly != 0.0)
						{
							fileStreamWriter.WriteLine("draw {0}, {1}", lx, ly);
						}
						CurrentPos.X = preSegEndX;
						CurrentPos.Y = preSegEndY;
					}

					// Bit 0x02 of Flags closes each line: the pen moves to the shifted last end
					// (ex, ey) and draws back to the first start (bx, by).
					if ((ety.Flags & 0x02) == 0x02)
					{
						if (no > 0)
						{
							double dx  = (ex - CurrentPos.X) * scale;
							double dy  = (ey - CurrentPos.Y) * scale;
							//write move
							if (dx != 0.0 || dy != 0.0)
							{
								fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
							}
						}
						//write draw
						double lx  = (bx - ex) * scale;
						double ly  = (by - ey) * scale;
						if (lx != 0.0 || ly != 0.0)
						{
							fileStreamWriter.WriteLine("draw {0}, {1}", lx, ly);
						}
						CurrentPos.X = bx;
						CurrentPos.Y = by;
					}
				}
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityMLine() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityMText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				ETLMText	ety	= (ETLMText)entity;
				// ExplodeMTextString splits the string into runs of text sharing font, height and
				// style; each run becomes one TextInfo entry.
				ArrayList textInfos = ExplodeMTextString(ref ety);
				ArrayList hatchGrp = new ArrayList();

				//Draw Entities
				if (textInfos.Count == 0)
				{
					// An MText with no text runs writes nothing and counts as success.
					return true;
				}

				double curOffsetX = 0;
				double minLooseBoundY = 0;
				double maxAscent = 0;
				double maxHeight = 0;
				LORDERIAPointEx tmpPoint = new LORDERIAPointEx();
				LORDERIAPointEx offsetPoint = (LORDERIAPointEx)ety.InsertPoint.Clone();
				// The text direction is kept in degrees, because SetNewAngle further down receives
				// this value in degrees.
				double angle = Math.Atan2(ety.DirectionY, ety.DirectionX) * 180 / Math.PI;
				ArrayList tempShps = new ArrayList();

				//PreCalculate SHX strings
				int i = 0;
				// First pass: every run is turned into outline entities, with its tight and loose
				// bounding boxes stored on the TextInfo for the layout pass.
				foreach (TextInfo tInfo in textInfos)
				{
					if (tInfo.IsSHXFont)
					{
						tempShps = new ArrayList();
						Shx2FNTConverter shxToFnt = tInfo.GetSHXConverter();
						// If a run's SHX converter is missing, the whole MText is abandoned and
						// false is returned before anything is written.
						if (shxToFnt == null)
						{
							return false;
						}
						double textWidth;
						double textHeight;
						// SHX runs get both boxes set to the same width and height, so their tight
						// and loose bounds are identical.
						ExplodeSHXString(tInfo.text, shxToFnt, tInfo.height, tInfo.width, ref tempShps, out textWidth, out textHeight);
						tInfo.entityList = tempShps;
						tInfo.tightBound = new Boundary(0,0,textWidth, textHeight);
						tInfo.looseBound = new Boundary(0,0,textWidth, textHeight);
					}
					else
					{
						TTFText textFNT = new TTFText(tInfo.GetFontFaceName(), tInfo.GetFontStyle(), tInfo.text, tInfo.height);
						// Kerning is switched off so that each glyph advances by its own width;
						// the layout below only adds the run boxes.
						textFNT.AutoKerning = false;
						tInfo.entityList = textFNT.GetOutlines();
						tInfo.tightBound = textFNT.GetTightBoundingBox();
						tInfo.looseBound = textFNT.GetLooseBoundingBox();
					}
				}

				int firstIdx = 0;
				bool IsFixedWidher = true;

				// The first run is forced to start a row, because the row-ending test only looks
				// at the following run's newLine flag.
				TextInfo tInfo1 = (TextInfo)textInfos[0];
				tInfo1.newLine = true;
				double totalHeight = 0;
				textInfos[0] = tInfo1;

				for (i = 0; i < textInfos.Count; i++)
				{
					TextInfo tInfo = (TextInfo)textInfos[i];
					curOffsetX += tInfo.tightBound.xmax;
					// A row ends at the last run or when the following run begins a new line; runs
					// inside a row only update the row's maximum glyph top and maximum height in
					// the else branch.
					if (i == textInfos.Count - 1 || ((TextInfo)textInfos[i + 1]).newLine)
					{
						if (((TextInfo)textInfos[i]).tightBound.ymax > minLooseBoundY)
						{
							minLooseBoundY = ((TextInfo)textInfos[i]).tightBound.ymax;
						}

						if (((TextInfo)textInfos[i]).height > maxAscent)
						{
							maxAscent = ((TextInfo)textInfos[i]).height;
						}

						if (IsFixedWidher)
						{
							// The first row is lifted by the gap between its nominal height and
							// the glyph top. The same amount is added back after the row, so
							// only the first row is affected.
							totalHeight -= (maxAscent - minLooseBoundY);
						}

						// The row is shifted left by its first run's startOffset, so the first
						// glyph's leading bearing does not indent the row.
						curOffsetX = -((TextInfo)textInfos[firstIdx]).startOffset;
						
						// SpacingStyle 1 places rows by their own measured glyph tops; any other
						// style uses the entity's TextHeight. Example with TextHeight 10,
						// SpacingFac 1, nominal height 10 and glyph top 7: the first row sits at
						// InsertPoint.Y - 7, advancing 16.67, and the second row at InsertPoint.Y
						// - 26.67.
						if (ety.SpacingStyle == 1)
						{
							offsetPoint.X = ety.InsertPoint.X;
							offsetPoint.Y = ety.InsertPoint.Y - totalHeight - maxAscent;
							// The row pitch is five thirds of the reference height multiplied by
							// SpacingFac.
							totalHeight += ety.SpacingFac * minLooseBoundY * 5 / 3;
						}
						else
						{
							offsetPoint.X = ety.InsertPoint.X;
							offsetPoint.Y = ety.InsertPoint.Y - ety.TextHeight - totalHeight;
							totalHeight += ety.SpacingFac * ety.TextHeight * 5 / 3;
						}

						// Every run in the row is moved to its place; the x offset advances by
						// each run's loose width, which includes spacing, rather than its tight
						// width.
						for (int k = firstIdx; k <= i; k ++)
						{
							tmpPoint.X = ety.InsertPoint.X + curOffsetX;
							tmpPoint.Y = offsetPoint.Y;
							foreach (LORDERIAEntity ety2 in ((TextInfo)textInfos[k]).entityList)
							{
								LORDERIAEntity etyEx = ety2;
								// Outlines are built at the origin and moved first, so the
								// rotation afterwards turns them about the MText insert point.
								etyEx.SetNewPos(new LORDERIAPointEx(), tmpPoint);
								// Only LORDERIAPolyDraw outlines are rotated and collected in
								// hatchGrp for filling; other entities are written without
								// rotation.
								if (etyEx is LORDERIAPolyDraw)
								{
									((LORDERIAPolyDraw)etyEx).SetNewAngle(angle, ety.InsertPoint);
									hatchGrp.Add(etyEx);
								}
								WriteEntity(ref etyEx);
							}
							curOffsetX += ((TextInfo)textInfos[k]).looseBound.xmax;
						}
						curOffsetX = 0;
						// The first-row lift subtracted above is restored once, so later rows are
						// spaced only by the row pitch.
						if (IsFixedWidher)
						{
							IsFixedWidher = false;
							totalHeight += maxAscent - minLooseBoundY;
						}
						
						minLooseBoundY = 0;
						maxAscent = 0;
						firstIdx = i + 1;
						curOffsetX = 0;
					}
					else
					{
						if (((TextInfo)textInfos[i]).tightBound.ymax > minLooseBoundY)
						{
							minLooseBoundY = ((TextInfo)textInfos[i]).tightBound.ymax;
						}
						if (((TextInfo)textInfos[i]).height > maxAscent)
						{
							maxAscent = ((TextInfo)textInfos[i]).height;
						}
						if (((TextInfo)textInfos[i]).originY > maxHeight)
						{
							maxHeight = ((TextInfo)textInfos[i]).originY;
						}
					}
				}

				// Text outlines are filled only when the program-wide hatch pattern list exists
				// and is not empty; the offset outlines from TempOffset are written before the
				// hatch lines.
				HatchPatternList hatchCollection = HatchUtil.GetHatchPatternList();
				if (hatchCollection != null && hatchCollection.PatternList.Count != 0)
				{
					Hatch  hatch = new Hatch(hatchGrp, hatchCollection);
					ArrayList NewHatchList = hatch.FillAll();

					ArrayList tempEntityList = hatch.TempOffset();

					for (int j = 0; j < tempEntityList.Count; j++)
					{
						LORDERIAEntity ety2 = (LORDERIAEntity)tempEntityList[j];
						WriteEntity(ref ety2);
					}

					for (int j = 0; j < NewHatchList.Count; j++)
					{
						LORDERIAEntity ety2 = (LORDERIAEntity)NewHatchList[j];
						WriteEntity(ref ety2); 
					}
				}

				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityMText() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityTrace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIATrace  ety = (LORDERIATrace)entity;

				// Unlike Line, the move is written even when both offsets are zero, and its format
				// has no space after the comma.
				double dx  = (ety.FirstCorner.X - CurrentPos.X) * scale;
				double dy  = (ety.FirstCorner.Y - CurrentPos.Y) * scale;

				//write move
				fileStreamWriter.WriteLine("move {0},{1}", dx, dy);

				//write draw
				WriteDraw(ety.FirstCorner, ety.SecondCorner, scale);
				// The outline walks first, second, fourth, then third corner and back to first,
				// which is the corner order trace and solid entities store.
				WriteDraw(ety.SecondCorner, ety.FourthCorner, scale);
				WriteDraw(ety.FourthCorner, ety.ThirdCorner, scale);
				WriteDraw(ety.ThirdCorner, ety.FirstCorner, scale);

				CurrentPos.X = ety.FirstCorner.X;
				CurrentPos.Y = ety.FirstCorner.Y;
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityMLine() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntitySolid(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIASolid ety = (LORDERIASolid)entity;
				// Written the same way as a trace: an unconditional move to the first corner, then
				// four edges in first, second, fourth, third order.
				double dx  = (ety.FirstCorner.X - CurrentPos.X) * scale;
				double dy  = (ety.FirstCorner.Y - CurrentPos.Y) * scale;

				//write move
				fileStreamWriter.WriteLine("move {0},{1}", dx, dy);

				//write draw
				WriteDraw(ety.FirstCorner, ety.SecondCorner, scale);
				WriteDraw(ety.SecondCorner, ety.FourthCorner, scale);
				WriteDraw(ety.FourthCorner, ety.ThirdCorner, scale);
				WriteDraw(ety.ThirdCorner, ety.FirstCorner, scale);

				CurrentPos.X = ety.FirstCorner.X;
				CurrentPos.Y = ety.FirstCorner.Y;
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntitySolid() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntity3DFace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				// Bits 0 to 3 of InvisibleEdgeFlag hide the edges 1-2, 2-3, 3-4 and 4-1 in that
				// order; a hidden edge is crossed with a move so the pen still ends on the next
				// corner. Example: flag 5 hides edges 1-2 and 3-4.
				LORDERIA3DFace ety = (LORDERIA3DFace)entity;
				double dx  = (ety.FirstCorner.X - CurrentPos.X) * scale;
				double dy  = (ety.FirstCorner.Y - CurrentPos.Y) * scale;

				//write move
				fileStreamWriter.WriteLine("move {0},{1}", dx, dy);

				//write draw
				if ((ety.InvisibleEdgeFlag % 2) == 1)
				{
					WriteMove(ety.FirstCorner, ety.SecondCorner, scale);
				}
				else
				{
					WriteDraw(ety.FirstCorner, ety.SecondCorner, scale);
				}

				if (((ety.InvisibleEdgeFlag >> 1) % 2) == 1)
				{
					WriteMove(ety.SecondCorner, ety.ThirdCorner, scale);
				}
				else
				{
					WriteDraw(ety.SecondCorner, ety.ThirdCorner, scale);
				}

				if (((ety.InvisibleEdgeFlag >> 2) % 2) == 1)
				{
					WriteMove(ety.ThirdCorner, ety.FourthCorner, scale);
				}
				else
				{
					WriteDraw(ety.ThirdCorner, ety.FourthCorner, scale);
				}

				if (((ety.InvisibleEdgeFlag >> 3) % 2) == 1)
				{
					WriteMove(ety.FourthCorner, ety.FirstCorner, scale);
				}
				else
				{
					WriteDraw(ety.FourthCorner, ety.FirstCorner, scale);
				}

				CurrentPos.X = ety.FirstCorner.X;
				CurrentPos.Y = ety.FirstCorner.Y;
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntity3DFace() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityXLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAPointEx sp = null, ep = null;
				ETLXLine ety = (ETLXLine)entity;

				// The header extents serve as the clipping box for the unbounded line.
				double xmin = headerInfo.ExtMin.X;
				double xmax = headerInfo.ExtMax.X;
				double ymin = headerInfo.ExtMin.Y;
				double ymax = headerInfo.ExtMax.Y;

				double startX = ety.StartPoint.X;
				double startY = ety.StartPoint.Y;
					
				// A vertical line whose x lies strictly inside the box is drawn from the top edge
				// to the bottom edge, and a horizontal one likewise from right to left.
				if (ety.DirectionX == 0.0 && (xmin - startX)*(xmax-startX) < 0)
				{
					sp = new LORDERIAPointEx(); ep = new LORDERIAPointEx();
					sp.X = startX; sp.Y = ymax;
					ep.X = startX; ep.Y = ymin;

				}
				else if (ety.DirectionY == 0 && (ymin - startY)*(ymax-startY) < 0)
				{
					sp = new LORDERIAPointEx(); ep = new LORDERIAPointEx();
					sp.X = xmax; sp.Y = startY;
					ep.X = xmin; ep.Y = startY;
				}
				else
				{
					// Otherwise the line is intersected with x = xmax, x = xmin, y = ymax and y =
					// ymin in that order; the first hit becomes ep, the next one sp. Example: box
					// 0..10, start (0,0), direction (1,1): x = 10 gives ep (10,10), x = 0 gives sp
					// (0,0), and the later hits are ignored.
					startY = ((ety.DirectionY/ety.DirectionX)*(xmax- ety.StartPoint.X) + ety.StartPoint.Y);
					if ((ymax- startY)*(ymin- startY) <= 0)
					{
						ep = new LORDERIAPointEx();
						ep.X = xmax; ep.Y = startY;
					}

					startY = ((ety.DirectionY/ety.DirectionX)*(xmin- ety.StartPoint.X) + ety.StartPoint.Y);
					if ((ymax- startY)*(ymin- startY) <= 0)
					{
						if (ep == null)
						{
							ep = new LORDERIAPointEx();
							ep.X = xmin; ep.Y = startY;
						}
						else
						{
							sp = new LORDERIAPointEx();
							sp.X = xmin; sp.Y = startY;
						}	
					}

					startX = ((ety.DirectionX/ety.DirectionY)*(ymax- ety.StartPoint.Y) + ety.StartPoint.X);
					if ((xmin-startX)*(xmax-startX) <= 0)
					{
						if (ep == null)
						{
							ep = new LORDERIAPointEx();
							ep.X = startX; ep.Y = ymax;
						}
						else 
						{
							if (sp == null)
							{
								sp = new LORDERIAPointEx();
								sp.X = startX; sp.Y = ymax;	
							}
						}
					}

					startX = ((ety.DirectionX/ety.DirectionY)*(ymin- ety.StartPoint.Y)+ety.StartPoint.X);
					if ((xmax-startX)*(xmin-startX) <= 0 && sp == null)
					{
						sp = new LORDERIAPointEx();
						sp.X = startX; sp.Y = ymin;
					}
				}
				// Nothing is written unless two crossing points were found, so a line that misses
				// the box produces no output and leaves the pen unchanged.
				if (sp != null && ep != null)
				{
					double dx  = (sp.X - CurrentPos.X) * scale;
					double dy  = (sp.Y - CurrentPos.Y) * scale;
					fileStreamWriter.WriteLine("move {0},{1}", dx, dy);
					WriteDraw(sp, ep, scale);
					CurrentPos.X = ep.X;
					CurrentPos.Y = ep.Y;
				}
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityXLine() : " + e.Message);
			}
			return rtnState;
		}
		protected override bool WriteEntityRay(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIARay ety = (LORDERIARay)entity;
				LORDERIAPointEx endPoint;

				double xmin = headerInfo.ExtMin.X;
				double xmax = headerInfo.ExtMax.X;
				double ymin = headerInfo.ExtMin.Y;
				double ymax = headerInfo.ExtMax.Y;

				double startX = ety.StartPoint.X;
				double startY = ety.StartPoint.Y;
					
				// An axis-parallel ray runs from its start to the box edge in the direction of its
				// sign.
				if (ety.DirectionX == 0.0 && (xmin - startX)*(xmax-startX) < 0)
				{
					endPoint = new LORDERIAPointEx();
					endPoint.X = ety.StartPoint.X; endPoint.Y = ety.DirectionY > 0 ? ymax : ymin;

				}
				else if (ety.DirectionY == 0 && (ymin - startY)*(ymax-startY) < 0)
				{
					endPoint = new LORDERIAPointEx();
					endPoint.X = ety.DirectionX > 0 ? xmax : xmin; endPoint.Y = ety.StartPoint.Y;
				}
				else
				{
					// For a slanted ray, the direction's quadrant fixes which vertical edge is
					// tried first; if that edge is crossed outside the box, the horizontal edge in
					// the same quadrant is used instead. Example: start (2,2), direction (1,2),
					// box 0..10: x = 10 gives y = 18, outside, so the end becomes (6,10).
					if (ety.DirectionX > 0 && ety.DirectionY > 0)
					{
						startY = ((ety.DirectionY/ety.DirectionX)*(xmax- ety.StartPoint.X) + ety.StartPoint.Y);
						if ((ymax- startY)*(ymin- startY) <= 0)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xmax; endPoint.Y = startY;
						}
						else
						{
							startX = ((ety.DirectionX/ety.DirectionY)*(ymax- ety.StartPoint.Y) + ety.StartPoint.X);
							endPoint = new LORDERIAPointEx();
							endPoint.X = startX; endPoint.Y = ymax;
						}
					}
					else if (ety.DirectionX > 0 && ety.DirectionY < 0)
					{
						startY = ((ety.DirectionY/ety.DirectionX)*(xmax- ety.StartPoint.X) + ety.StartPoint.Y);
						if ((ymax- startY)*(ymin- startY) <= 0)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xmax; endPoint.Y = startY;
						}
						else
						{
							startX = ((ety.DirectionX/ety.DirectionY)*(ymin- ety.StartPoint.Y)+ety.StartPoint.X);
							endPoint = new LORDERIAPointEx();
							endPoint.X = startX; endPoint.Y = ymin;
						}
					}
					else if (ety.DirectionX < 0 && ety.DirectionY > 0)
					{
						startY = ((ety.DirectionY/ety.DirectionX)*(xmin- ety.StartPoint.X) + ety.StartPoint.Y);
						if ((ymax- startY)*(ymin- startY) <= 0)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xmin; endPoint.Y = startY;
						}
						else
						{
							startX = ((ety.DirectionX/ety.DirectionY)*(ymax- ety.StartPoint.Y) + ety.StartPoint.X);
							endPoint = new LORDERIAPointEx();
							endPoint.X = startX; endPoint.Y = ymax;
						}
					}
					else
					{
						startY = ((ety.DirectionY/ety.DirectionX)*(xmin- ety.StartPoint.X) + ety.StartPoint.Y);
						if ((ymax- startY)*(ymin- startY) <= 0)
						{
							endPoint = new LORDERIAPointEx();
							endPoint.X = xmin; endPoint.Y = startY;
						}
						else
						{
							startX = ((ety.DirectionX/ety.DirectionY)*(ymin- ety.StartPoint.Y)+ety.StartPoint.X);
							endPoint = new LORDERIAPointEx();
							endPoint.X = startX; endPoint.Y = ymin;
						}
					} 
				}

				// The pen moves to the ray's own start point, which is not clipped, and draws to
				// the edge point found above.
				double dx  = (ety.StartPoint.X - CurrentPos.X) * scale;
				double dy  = (ety.StartPoint.Y - CurrentPos.Y) * scale;
				fileStreamWriter.WriteLine("move {0},{1}", dx, dy);
				WriteDraw(ety.StartPoint , endPoint, scale);
				CurrentPos.X = endPoint.X;
				CurrentPos.Y = endPoint.Y;
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityRay() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityEllipse(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAEllipse	ety = (LORDERIAEllipse)entity;
				
				// EndMajorPoint is the major axis vector relative to the centre, so its length is
				// the semi-major axis and its angle, moved into [0, 2π), is the ellipse rotation.
				double majorAxis	= Math.Abs(Math.Sqrt(Math.Pow(ety.EndMajorPoint.X, 2)+Math.Pow(ety.EndMajorPoint.Y, 2)));
				double minorAxis	= majorAxis*ety.RatioMinorMajor;
				double rotAngle		= (2*Math.PI+Math.Atan2(ety.EndMajorPoint.Y, ety.EndMajorPoint.X))%(2*Math.PI);
				double startParam	= ety.StartParam;
				double endParam		= ety.EndParam;
				// sx, sy and ex, ey are the start and end points relative to the centre, obtained
				// by rotating (a cos t, b sin t) by rotAngle.
				double sx  = majorAxis*Math.Cos(startParam)*Math.Cos(rotAngle)-minorAxis*Math.Sin(startParam)*Math.Sin(rotAngle);
				double sy  = majorAxis*Math.Cos(startParam)*Math.Sin(rotAngle)+minorAxis*Math.Sin(startParam)*Math.Cos(rotAngle);
				double ex = majorAxis*Math.Cos(endParam)*Math.Cos(rotAngle)-minorAxis*Math.Sin(endParam)*Math.Sin(rotAngle);
				double ey = majorAxis*Math.Cos(endParam)*Math.Sin(rotAngle)+minorAxis*Math.Sin(endParam)*Math.Cos(rotAngle);

				
				// Parameter ranges of a full turn or more are folded as in WriteEntityArc; a
				// positive full sweep ends on its own start point.
				if (Math.Abs(ety.EndParam - ety.StartParam) >= (2 * Math.PI)) // EndParam - StartParam ==2PI?
				{	
					startParam = ((ety.StartParam % (2*Math.PI)) < 0.0)? 
						(2*Math.PI + ety.StartParam % (2*Math.PI)) : 
						(ety.StartParam % (2*Math.PI));

					if (ety.EndParam > ety.StartParam)
					{
						ex = sx;
						ey = sy;
						endParam = startParam + 2*Math.PI;
					}
					else
					{
						endParam = ((ety.EndParam % (2 * Math.PI)) < 0.0)? 
							(2 * Math.PI + ety.EndParam % (2*Math.PI)) : 
							(ety.EndParam % (2 * Math.PI));
					}
				}
				endParam = ((endParam < startParam) ? (2*Math.PI+endParam): endParam);

				// Chords are sized in degrees: angleWidth is the angular step in degrees used
				// below to size each chord.
				double angleWidth = 2;
				double dx = (ety.CenterPoint.X+sx - CurrentPos.X)*scale;
				double dy = (ety.CenterPoint.Y+sy - CurrentPos.Y)*scale;

				//write move
				if (dx != 0.0 || dy != 0.0)
				{
					fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
				}

				while (startParam < endParam)
				{
					// Near parameter 0° or ±180° the sin² factor in the step size drops to zero,
					// so the parameter first jumps by angleWidth and the next chord spans that
					// gap.
					if ((Math.Abs(startParam*180/Math.PI) < angleWidth) 
						|| (Math.Abs(Math.Abs(startParam*180/Math.PI)-180) < angleWidth))
					{
						startParam += angleWidth*Math.PI/180;
					}
					// arg is the angle of the tangent direction at the current parameter; the
					// change in tan over angleWidth degrees sets how far the parameter may
					// advance.
					double arg		= Math.Atan2(minorAxis*Math.Cos(startParam), -majorAxis*Math.Sin(startParam));

					double ditAngle	= Math.Abs(Math.Tan(arg+angleWidth*Math.PI/180)-Math.Tan(arg));
					// The step is never smaller than 0.01 radians, which limits the chord count,
					// and the last step is clipped to endParam.
					double deltaT	= Math.Max(ditAngle*majorAxis*Math.Pow(Math.Sin(startParam), 2)/minorAxis, 0.01);

					startParam = ((startParam + deltaT) < endParam) ? (startParam + deltaT) : endParam;
					
					double chrX = majorAxis*Math.Cos(startParam)*Math.Cos(rotAngle)-minorAxis*Math.Sin(startParam)*Math.Sin(rotAngle);
					double chrY = majorAxis*Math.Cos(startParam)*Math.Sin(rotAngle)+minorAxis*Math.Sin(startParam)*Math.Cos(rotAngle);

					// Each draw is the relative chord from the previous sample to this one; both
					// points are centre-relative, so the centre drops out.
					double lx  = (chrX - sx) * scale;
					double ly  = (chrY - sy) * scale;

					//write line
					if (lx != 0.0 || ly != 0.0)
					{
						fileStreamWriter.WriteLine("draw {0}, {1}", lx, ly);
					}	

					sx = chrX; 
					sy = chrY;
				}
				
				// A last draw is written only when the loop's final point and the computed end
				// point differ, which can happen through floating-point error.
				double elx  = (sx - ex) * scale;
				double ely  = (sy - ey) * scale;

				//write line
				if (elx != 0.0 || ely != 0.0)
				{
					fileStreamWriter.WriteLine("draw {0}, {1}", elx, ely);
				}	

				// The pen is left on the computed end point in absolute coordinates.
				CurrentPos.X = ety.CenterPoint.X + ex;
				CurrentPos.Y = ety.CenterPoint.Y + ey;
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityEllipse() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntitySpline(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIASpline	ety	= (LORDERIASpline)entity;
				
				// The spline is turned into cubic Bézier pieces, each drawn by chords and updating
				// CurrentPos in turn.
				ArrayList list = LORDERIAUtility.SplineToBeziers(ety);
				
				for (int i=0; i<list.Count; i++)
				{
					LORDERIAEntity bezier = (LORDERIAEntity)list[i];
					WriteEntityDeg3Bezier(ref bezier, ref CurrentPos, scale);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntitySpline() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityShape(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAShape ety = (LORDERIAShape)entity;

				foreach (LORDERIAEntity ety2 in ety.ShapeEntityList)
				{
					LORDERIAEntity etyEx = ety2;
					WriteEntity(ref etyEx);
				}
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityShape() : " + e.Message);
			}

			return rtnState;
		}
		
		protected override bool WriteEntityText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAText ety = (LORDERIAText)entity;

				//Get text style
				LORDERIAStyle textStyle = null;
				ArrayList textstyles = new ArrayList();
				// Style names are compared without case; the first matching STYLE entry is used.
				string textStyleName = ety.TextStyle.ToLower();

				ArrayList styleList = docAccessInterface.GetObjectList(EN_ListType.STYLE);
				foreach (LORDERIAStyle ety2 in styleList)
				{
					if (ety2.StyleName.ToLower() == textStyleName)
					{
						textStyle = ety2;
						break;
					}
				}
				double height		= ety.TextHeight;
				double widthFactor	= ety.XWidthFac;

				LORDERIAPointEx offsetPoint = new LORDERIAPointEx();
				// A found style overrides the entity's width factor; with no matching style the
				// text is drawn with txt.shx.
				if (textStyle != null)
				{
					widthFactor = textStyle.WidthFactor;
				}
				else
				{
					textStyle = new LORDERIAStyle();
					textStyle.PrimaryFontName = "txt.shx";
				}
				// The font file name picks the path: ".ttf" fonts are read from the system Fonts
				// folder, ".type1" names are used as a face name, and anything else is treated as
				// an SHX font.
				if (textStyle.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
				{
					string fontFile = System.Environment.GetEnvironmentVariable("windir") + @"\Fonts\" + textStyle.PrimaryFontName;
					string fontFaceName = TTFUtil.CreateFontFaceNameFromTtfFile(fontFile);
					FontStyle fontStyle = TTFUtil.CreateFontStyleFromTtfFile(fontFile);
					TTFText text = new TTFText(fontFaceName, fontStyle, ety.TextString, height);

					ArrayList entityList;
					// Style Flag 4 or 8 selects GetOutLinesAI instead of GetOutlines.
					if (textStyle.Flag == 4 || textStyle.Flag == 8)
					{
						entityList = text.GetOutLinesAI();
					}
					else
					{
						entityList = text.GetOutlines();
					}

					if (entityList != null)
					{
						foreach (LORDERIAPolyDraw ety2 in entityList)
						{
							LORDERIAEntity etyEx = ety2;

							// Each outline is rotated by RotAngle while still at the origin and
							// then moved to the first alignment point; the width factor is not
							// applied on this path.
							etyEx.SetNewAngle(ety.RotAngle);
							offsetPoint.X = ety.FirstAllignPt.X;
							offsetPoint.Y = ety.FirstAllignPt.Y;
							etyEx.SetNewPos(new LORDERIAPointEx(), offsetPoint);
							WriteEntityPolyDraw(ref etyEx, ref CurrentPos, scale);
						}
					}
				}
					//IsType1Font(with .pfb)
				else if (textStyle.PrimaryFontName.ToLower().IndexOf(".type1") > 0)
				{
					// The six-character ".type1" suffix is cut out to get the face name, and the
					// font is always taken as Regular.
					string fontFaceName = textStyle.PrimaryFontName.Remove(textStyle.PrimaryFontName.ToLower().IndexOf(".type1"), 6);
					TTFText text = new TTFText(fontFaceName, FontStyle.Regular, ety.TextString, height);

					ArrayList entityList;
					if (textStyle.Flag == 4 || textStyle.Flag == 8)
                    {
						entityList = text.GetOutLinesAI();
					}
					else
					{
						entityList = text.GetOutlines();
					}

					if (entityList != null)
					{
						foreach (LORDERIAPolyDraw ety2 in entityList)
						{
							LORDERIAEntity etyEx = ety2;

							etyEx.SetNewAngle(ety.RotAngle);
							offsetPoint.X = ety.FirstAllignPt.X;
							offsetPoint.Y = ety.FirstAllignPt.Y;
							etyEx.SetNewPos(new LORDERIAPointEx(), offsetPoint);
							WriteEntityPolyDraw(ref etyEx, ref CurrentPos, scale);
						}
					}
				}
				else
				{
					// SHX fonts are looked up in the Fonts folder under the application's startup
					// path, first by the exact name and then with ".shx" appended.
					String fontPath		= Application.StartupPath + "\\Fonts\\" + textStyle.PrimaryFontName;
					if (!File.Exists(fontPath))
					{
						fontPath += ".shx";
						if (!File.Exists(fontPath))
						{
							// If neither file exists, the text is skipped and still counted as
							// written.
							return true;
						}
					}

					Shx2FNTConverter shxToFnt = new Shx2FNTConverter();
					shxToFnt.ReadSHXFile(fontPath);

					ArrayList shps = new ArrayList();
					double xmax;
					double ymax;
					// The shapes come back laid out from the origin along x; xmax and ymax give
					// the text size but are not needed here.
					ExplodeSHXString(ety.TextString, shxToFnt, height, widthFactor, ref shps, out xmax, out ymax);	

					if (shps != null)
					{
						foreach (LORDERIAShape sub in shps)
						{
							LORDERIAEntity etyEx = sub;

							sub.SetNewAngle(ety.RotAngle);
							offsetPoint.X = ety.FirstAllignPt.X;
							offsetPoint.Y = ety.FirstAllignPt.Y;
							sub.SetNewPos(new LORDERIAPointEx(), offsetPoint);
							WriteEntityShape(ref etyEx, ref CurrentPos, scale);
						}
					}
				}
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityText() : " + e.Message);
			}
			return rtnState;
		}
		
		protected override bool WriteEntityDeg3Bezier(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			// A cubic Bézier has four control points, cps[0] to cps[3]; cps[0] is the curve start
			// and cps[3] its end.
			LORDERIAPointEx[] cps = ((LORDERIADeg3Bezier)entity).ControlPoints;
			double dLength = 0;

			for (int i=0; i < 3; i++)
			{
				dLength += Math.Sqrt((cps[i].X - cps[i+1].X)*(cps[i].X - cps[i+1].X) 
                                   + (cps[i].Y - cps[i+1].Y)*(cps[i].Y - cps[i+1].Y));
			}
			
			// The curve is sampled at parameter steps of 0.05, about twenty chords for each piece,
			// whatever its size.
			double delta = 0.05;
			double dx  = (cps[0].X - CurrentPos.X) * scale;
			double dy  = (cps[0].Y - CurrentPos.Y) * scale;

			//write move
			if (dx != 0.0 || dy != 0.0)
			{
				fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
			}

			// When both handles lie on their end points the curve is a straight line, so one draw
			// replaces the sampling.
			if ((cps[0].X == cps[1].X && cps[0].Y == cps[1].Y) && (cps[2].X == cps[3].X && cps[2].Y == cps[3].Y))
			{
				double lx  = (cps[3].X - cps[0].X)*scale;
				double ly  = (cps[3].Y - cps[0].Y)*scale;

				//write draw
				if (lx != 0.0 || ly != 0.0)
				{
					fileStreamWriter.WriteLine("draw {0}, {1}", lx, ly);
				}
			}
			else
			{
				LORDERIAPointEx point = new LORDERIAPointEx();
				double prex = cps[0].X;
				double prey = cps[0].Y;
				
				// The sample at t = 0 equals the start and is skipped by the zero test;
				// accumulated floating error can stop the loop just short of 1.0, which the
				// closing draw covers.
				for (double d = 0.0; d <= 1.0; d += delta)
				{
					point = LORDERIAUtility.BezierCurveFunc(cps, d, 3);
					double lx  = (point.X - prex) * scale;
					double ly  = (point.Y - prey) * scale;

					//write draw
					if (lx != 0.0 || ly != 0.0)
					{
						fileStreamWriter.WriteLine("draw {0}, {1}", lx, ly);
					}
					prex = point.X;
					prey = point.Y;
				}
				double elx  = (cps[3].X - prex) * scale;
				double ely  = (cps[3].Y - prey) * scale;

				//write draw
				if (elx != 0.0 || ely != 0.0)
				{
					fileStreamWriter.WriteLine("draw {0}, {1}", elx, ely);
				}
			}
			CurrentPos.X = cps[3].X;
			CurrentPos.Y = cps[3].Y;
			return true;
		}
		
		protected override bool WriteEntityPolyDraw(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAPolyDraw ety = (LORDERIAPolyDraw)entity;

				// An empty point list writes nothing but the outline is still exploded afterwards.
				if (ety.PointList.Count != 0)
				{
					ArrayList newEntities = new ArrayList();
					LORDERIAPointEx startPoint = new LORDERIAPointEx();

					for (int i = 0; i < ety.PointList.Count;)
					{
						switch (((LORDERIAPointEx)ety.PointList[i]).PointType)
						{
							// A POINT begins a new contour; before moving to it, the previous
							// contour is closed with a line back to its own first point.
							case EN_PointType.POINT:
								//if it is POINT, close the previous contour
								if (i != 0)
								{
									LORDERIAEntity entity2 = new LORDERIALine();
									((LORDERIALine)entity2).StartPoint.X = CurrentPos.X;
									((LORDERIALine)entity2).StartPoint.Y = CurrentPos.Y;
									((LORDERIALine)entity2).EndPoint.X = startPoint.X;
									((LORDERIALine)entity2).EndPoint.Y = startPoint.Y;

									WriteEntityLine( ref entity2, ref CurrentPos, scale);
								}

								double dx  = (((LORDERIAPointEx)ety.PointList[i]).X - CurrentPos.X) * scale;
								double dy  = (((LORDERIAPointEx)ety.PointList[i]).Y - CurrentPos.Y) * scale;

								if (dx != 0.0 || dy != 0.0)
								{
									fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
								}

								CurrentPos.X = ((LORDERIAPointEx)ety.PointList[i]).X;
								CurrentPos.Y = ((LORDERIAPointEx)ety.PointList[i]).Y;

								startPoint.X = ((LORDERIAPointEx)ety.PointList[i]).X;
								startPoint.Y = ((LORDERIAPointEx)ety.PointList[i]).Y;

								i++;

								break;
							case EN_PointType.LINETO:
								// The helper draws one line and advances i past the LINETO point.
								ExtractPolyDrawLines(ety, ref i, ref CurrentPos, scale);
								break;
							
							// Off-curve points start a quadratic run; the helper consumes the run
							// up to and including its ending on-curve point and advances i past
							// it.
							case EN_PointType.OFFCURVE_QSPLINETO:
							//in case of B spline to, it is fitted with 3 degree bezier curve.
								ExtractPolyDrawBezier(ety, ref i, ref CurrentPos, scale);
								break;
	
							// Other point types, such as an on-curve point not reached through an
							// off-curve run, are skipped.
							default:
								i++;
								break;
						}
					}

					// After the last point the final contour is closed back to its starting point,
					// so every contour in the outline is drawn closed.
					LORDERIAEntity endEntity = new LORDERIALine();

					((LORDERIALine)endEntity).StartPoint.X = CurrentPos.X;
					((LORDERIALine)endEntity).StartPoint.Y = CurrentPos.Y;
					((LORDERIALine)endEntity).EndPoint.X = startPoint.X;
					((LORDERIALine)endEntity).EndPoint.Y = startPoint.Y;
					WriteEntityLine( ref endEntity, ref CurrentPos, scale);
				}	
				ety.Explode();
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityPolyDraw() : " + e.Message);
			}
			return rtnState;
		}

		protected override bool WriteEntityHatch(ref LORDERIAEntity entity, ref LORDERIAPointEx  CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAHatch hatchEty = (LORDERIAHatch)entity;

				// Explode yields the boundary loops; they are filled when pattern lines exist and
				// drawn as plain outlines otherwise.
				ArrayList loopList	= hatchEty.Explode();

				HatchPatternList hatchCollection = new HatchPatternList();

				if (hatchEty.PatternLines.Length != 0)
				{
					for (int i=0; i<hatchEty.PatternLines.Length; i++)
					{
						HatchPatternLine hatchLine = new HatchPatternLine();
						hatchLine.Angle			= hatchEty.PatternLines[i].Angle;
						hatchLine.BaseX			= hatchEty.PatternLines[i].BaseX;
						hatchLine.BaseY			= hatchEty.PatternLines[i].BaseY;
						hatchLine.OffsetX		= hatchEty.PatternLines[i].OffsetX;
						hatchLine.OffsetY		= hatchEty.PatternLines[i].OffsetY;

						// The sign of each definition's SafetyMargin selects the border gap
						// direction, positive for outward and negative or zero for inward, while
						// its magnitude is the margin.
						hatchLine.SafetyMargin	= Math.Abs(hatchEty.PatternLines[i].SafetyMargin);
							
						if (hatchEty.PatternLines[i].SafetyMargin > 0)
						{
							hatchLine.BorderGapDirection = EN_BorderGapDirection.OUTWARD;
						}
						else
						{
							hatchLine.BorderGapDirection = EN_BorderGapDirection.INWARD;
						}

						hatchLine.Dashes			= hatchEty.PatternLines[i].Dashes;
						hatchLine.NoOfDashes		= hatchEty.PatternLines[i].NoOfDashes;
						hatchCollection.PatternList.Add(hatchLine);
					}

					// FillAll creates the hatch lines over the loops, and each one is written
					// through the dispatcher; the loops themselves are not written in this branch.
					Hatch hatch = new Hatch(loopList, hatchCollection);
					ArrayList NewHatchList = hatch.FillAll();
					for (int j = 0; j < NewHatchList.Count; j++)
					{
						LORDERIAEntity entity2 = (LORDERIAEntity)NewHatchList[j];
						WriteEntity( ref entity2);
					}
				}
				else
				{
					LORDERIAEntity entityEx = null;
					foreach (LORDERIAEntity ety in loopList)
					{
						entityEx = ety;
						WriteEntity(ref entityEx);
					}
				}	
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityHatch() : " + e.Message + e.StackTrace);
			}
			return rtnState;
		}

		protected override bool WriteEntityComment(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool rtnState = false;
			try
			{
				LORDERIAComment ety = (LORDERIAComment)entity;
				fileStreamWriter.WriteLine("! **************************************************************");

				// Line feed, form feed (char 12) and carriage return all split lines, so "\r\n"
				// leaves an empty piece that the next check drops.
				char[] splitters = new char[]{'\n', (char)12, '\r'};
			
				string[] comments = ety.Comment.Split(splitters);
				foreach (string comment in comments)
				{
					// Empty pieces are skipped, so blank comment lines do not appear between the
					// two "!" border lines.
					if (comment != "")
					{
						fileStreamWriter.WriteLine("! {0}", comment);
					}
				}
				fileStreamWriter.WriteLine("! **************************************************************");
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteEntityComment() : " + e.Message);
			}
			return rtnState;
		}

		#endregion virtual method Implementation

		#region public Method
		/// <summary>
		/// Characters are laid out left to right: each shape is moved to the running width, which
		/// then grows by the shape's BoundWidth. Example: widths 3 and 4 place the second shape at
		/// x = 3 and return xmax 7; ymax is the tallest shape.
		/// </summary>
		public bool ExplodeSHXString(string text, Shx2FNTConverter conv, double height, double width, ref ArrayList shpList, out double xmax, out double ymax)
		{
			xmax = 0.0;
			ymax = 0.0;

			for (int i = 0; i < text.Length; i++)
			{
				// A shape is requested from the converter for every character, with no kerning or
				// special handling for spaces or control characters.
				LORDERIAShape shp = conv.GetShape(text[i], height, width);
				LORDERIAPointEx point = new LORDERIAPointEx();
				point.X = xmax;
				shp.SetNewPos(new LORDERIAPointEx(), point);
				shpList.Add(shp);
				xmax += shp.BoundWidth;
				if (shp.BoundHeight > ymax)
				{
					ymax = shp.BoundHeight;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads GDI glyph outlines for each character of text and builds one LORDERIAPolyDraw per
		/// character, scaled so that the letter 'M' is height tall. startOffset and originY come
		/// from the first character, and upperRightConer returns the total advance and the tallest
		/// black box.
		/// </summary>
		public bool ExplodeTtfString(string text, Font fnt, double height, double width, ref ArrayList polyList, out LORDERIAPointEx upperRightConer, out double startOffset, out double originY)
		{
			bool rtnState = false;
            startOffset = 0;

			GLYPHMETRICS	gm = new GLYPHMETRICS();
			MAT2			mat2 = new MAT2();
			FIXED			eM11 = new FIXED();
			FIXED			eM12 = new FIXED();

			// The identity MAT2 (eM11 = eM22 = 1, eM12 = eM21 = 0) makes GetGlyphOutline return
			// outlines without any transformation.
			eM11.fract = 0;
			eM11.value = 1;
			eM12.fract = 0;
			eM12.value = 0; 

			mat2.eM11 = eM11; 
			mat2.eM22 = eM11; 
			mat2.eM12 = eM12; 
			mat2.eM21 = eM12; 

			upperRightConer = new LORDERIAPointEx();
            double preWidth = 0;
            originY = 0;

            IntPtr	hDC;
            IntPtr	hFnt;
            IntPtr	oldFnt;
			TEXTMETRIC	tm;
			tm = new TEXTMETRIC();

			//Create DC and set font
			hDC = CreateDC("DISPLAY", null, null, IntPtr.Zero);
			// ToHfont creates a GDI font handle that the caller must delete, which the finally
			// block does after putting the old font back.
			hFnt = fnt.ToHfont();
            oldFnt = SelectObject(hDC, hFnt);
			GetTextMetrics(hDC, ref tm);

			IntPtr buffer = new IntPtr();
			
			try 
			{
				// The black box height of 'M' sets the scale: an 'M' 1000 units tall requested at
				// height 10 gives a scale of 0.01 per outline unit.
				GetGlyphOutline(hDC, 'M', TTFUtil.GGO_NATIVE, out gm, 0, buffer, ref mat2);

				double scale    = height / gm.gmBlackBoxY;

				ABC abc = new ABC();

				for (int i = 0; i < text.Length; i++)
				{
					LORDERIAEntity ety = new LORDERIAPolyDraw();
					ArrayList pointList = new ArrayList();

					int uniChar = Convert.ToInt32(text[i]);
					// On the first pass buffer is zero, which FreeHGlobal ignores; later passes
					// free the previous character's outline memory.
					Marshal.FreeHGlobal(buffer);
					buffer = new IntPtr();
                    // A call with a zero-sized buffer returns the required size, and a second call
                    // fills the buffer allocated to that size.
                    int nBuffSize = (int)GetGlyphOutline(hDC, (uint)uniChar, TTFUtil.GGO_NATIVE,
                        out gm, 0, buffer, ref mat2);
                    buffer = Marshal.AllocHGlobal(nBuffSize);
                    nBuffSize = (int)GetGlyphOutline(hDC, (uint)uniChar, TTFUtil.GGO_NATIVE,
                        out gm, (uint)nBuffSize, buffer, ref mat2);

                    int headerSize = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
                    int curveHeaderSize = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
                    int pointFxSize = Marshal.SizeOf(typeof(POINTFX));

					// At this point abc still holds the previous character's widths, so a space
					// adds its own A width to the pen position.
					if (i > 0 && text[i - 1] == ' ')
					{
						preWidth += abc.abcA * scale;
					}

					GetCharABCWidths(hDC, uniChar, uniChar, ref abc);

                    // The first character's A width and glyph origin height are returned so
                    // callers can remove its leading bearing and align rows.
                    if (i == 0)
                    {
                        startOffset = abc.abcA * scale;
                        originY = gm.gmptGlyphOrigin.y * scale;
                    }

					// The total width sums each character's cell advance, while the height keeps
					// the largest black box.
					upperRightConer.X += (gm.gmCellIncX )* scale;
					upperRightConer.Y = (upperRightConer.Y < (gm.gmBlackBoxY)* scale)? (gm.gmBlackBoxY)* scale : upperRightConer.Y;

					//Prepare Poly point list
					for (int offset = 0; offset < nBuffSize;) 
					{
						// The buffer holds polygons, each a TTPOLYGONHEADER whose cb gives its
						// full length in bytes and whose pfxStart is the contour's first point;
						// curve records follow until that length is used up.
						TTPOLYGONHEADER tp = (TTPOLYGONHEADER)Marshal.PtrToStructure(new System.IntPtr(buffer.ToInt64() +offset), typeof(TTPOLYGONHEADER));
						// Only the integer part of each fixed-point coordinate is used; the
						// fraction is dropped before scaling.
						double startX = tp.pfxStart.x.value;
						double startY = tp.pfxStart.y.value;
						pointList.Add(new LORDERIAPointEx() { X = preWidth + startX * scale, Y = startY * scale, PointType = EN_PointType.POINT });
						int temp = offset + tp.cb;
						offset += headerSize;

						while (offset < temp) 
						{
							// Each curve record gives its type in wType and its point count in
							// cpfx, followed by that many POINTFX entries.
							TTPOLYCURVEHEADER tpc = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(new System.IntPtr(buffer.ToInt64() +offset), typeof(TTPOLYCURVEHEADER));
							offset += curveHeaderSize;
							switch (tpc.wType) 
							{
								case (short)GLYPH_CURVETYPES.TT_PRIM_LINE:
									for (int j = 0; j < tpc.cpfx; j++)
									{
										pointList.Add(new LORDERIAPointEx() {
											X = preWidth + ((POINTFX)Marshal.PtrToStructure(new System.IntPtr(buffer.ToInt64() +offset), typeof(POINTFX))).x.value*scale,
											Y = ((POINTFX)Marshal.PtrToStructure(new System.IntPtr(buffer.ToInt64() + offset), typeof(POINTFX))).y.value*scale, 
											PointType = EN_PointType.LINETO });
										offset += pointFxSize;
									}
									break;
								case (short)GLYPH_CURVETYPES.TT_PRIM_QSPLINE:
									// Quadratic spline points are stored as off-curve; the last
									// point of each record is then retagged as on-curve, since
									// GDI's last point of a qspline record lies on the curve,
									// which the Bézier conversion relies on.
									for (int j = 0; j < tpc.cpfx; j++)
									{
										pointList.Add(new LORDERIAPointEx() {
											X = preWidth + ((POINTFX)Marshal.PtrToStructure(new System.IntPtr(buffer.ToInt64() +offset), typeof(POINTFX))).x.value*scale,
											Y = ((POINTFX)Marshal.PtrToStructure(new System.IntPtr(buffer.ToInt64() + offset), typeof(POINTFX))).y.value*scale, 
											PointType = EN_PointType.OFFCURVE_QSPLINETO });
										offset += pointFxSize;
									}
									((LORDERIAPointEx)pointList[pointList.Count-1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
									break;
								default:
									Console.WriteLine(" CMDWriter.WriteEntityText(): curveType = " + tpc.wType.ToString());
									break;
							}
						}
					}

					((LORDERIAPolyDraw)ety).PointList    = pointList;
					polyList.Add(ety);
					// The next character starts one cell advance further right.
					preWidth += (gm.gmCellIncX) * scale;
				}
				rtnState = true;
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.WriteTtfString() : " + e.Message);
			}
			finally 
			{
				// Cleanup runs even after an error: the last buffer is freed, the original font is
				// selected back, and the DC and font handle are deleted.
				Marshal.FreeHGlobal(buffer);
				SelectObject(hDC, oldFnt);
				DeleteDC(hDC);
				DeleteObject(hFnt);
			}
			return rtnState;
		}

		/// <summary>
		/// Reads the style bits straight from a TrueType file; any read error yields Regular.
		/// </summary>
		public static FontStyle CreateFontStyleFromTtfFile(string ttfPath)
		{
			FontStyle fntStyle;

			try
			{
				FileStream fs = new FileStream(ttfPath, FileMode.Open, FileAccess.Read);
				//Read number of tables
				fs.Position = 4;

				// TrueType files are big-endian: the table count is the 16-bit value at byte 4,
				// and table directory entries of 16 bytes start at byte 12.
				int byte1 = fs.ReadByte();
				int byte2 = fs.ReadByte();
				int tableNum = byte1*256 + byte2;

				//Seek 12 bytes from the beginning of the file to skip ttf header 
				fs.Position = 12;

				// Each directory entry starts with a four-byte tag; a non-matching entry is
				// skipped by jumping over its remaining 12 bytes.
				string			tag = "";
				for (;tableNum > 0;) 
				{
					tag = "";
					for (int i = 0; i < 4; i++) 
					{
						tag += Convert.ToChar(fs.ReadByte());
					}
					
					if (tag == "head") 
					{
						break;
					}
					fs.Seek(12, SeekOrigin.Current);
					tableNum--;
				}

				//Skip the checksum and read the table offset
				fs.Seek(4, SeekOrigin.Current);
				// After the checksum comes the 32-bit big-endian offset of the head table.
				byte1 = fs.ReadByte();
				byte2 = fs.ReadByte();
				int byte3 = fs.ReadByte();
				int byte4 = fs.ReadByte();
				// Seeking to the table offset plus 36 and then skipping eight more bytes lands on
				// offset 44 of the head table, its macStyle field.
				fs.Seek(byte1 * (256 * 256 * 256) + byte2 * (256 * 256) + byte3 * 256 + byte4 + 36, SeekOrigin.Begin);
				
				fs.ReadByte();
				fs.ReadByte();

				fs.ReadByte();
				fs.ReadByte();
				fs.ReadByte();
				fs.ReadByte();
				fs.ReadByte();
				fs.ReadByte();

				byte1 = fs.ReadByte();
				byte2 = fs.ReadByte();
				// macStyle bit 0 is bold and bit 1 italic, the same values as FontStyle.Bold and
				// FontStyle.Italic; any other set bits are carried over as they are.
				fntStyle = (FontStyle)(byte1*256 + byte2);
				fs.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine("CMDWriter.CreateFontStyleFromTtfFile() : " + e.Message);
				fntStyle = FontStyle.Regular;
			}
			return fntStyle;
		}

		/// <summary>
		/// Loads the file into a private font collection, takes its first family and builds a font
		/// sized to the family's em height, so design units map one to one; null is returned on
		/// failure.
		/// </summary>
		public static Font CreateFontFromTtfFile(string ttfPath)
		{
			Font fnt;

			try 
			{
				FontStyle fntStyle = CreateFontStyleFromTtfFile(ttfPath);
				PrivateFontCollection fontCollection = new PrivateFontCollection();

				fontCollection.AddFontFile(ttfPath);
				FontFamily fontFamily = fontCollection.Families[0];
				fnt = new Font(fontFamily, fontFamily.GetEmHeight(fntStyle), 
					fntStyle);
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.CreateFontFromTtfFile() : " + e.Message);
				fnt = null;
			}
			return fnt;
		}

		/// <summary>
		/// Same as the overload above, but the caller supplies the style instead of reading it from
		/// the file.
		/// </summary>
		public static Font CreateFontFromTtfFile(string ttfPath, FontStyle fntStyle)
		{
			Font fnt;

			try 
			{
				PrivateFontCollection fontCollection = new PrivateFontCollection();

				fontCollection.AddFontFile(ttfPath);
				FontFamily fontFamily = fontCollection.Families[0];
				fnt = new Font(fontFamily, fontFamily.GetEmHeight(fntStyle), 
					fntStyle);
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.CreateFontFromTtfFile() : " + e.Message);
				fnt = null;
			}
			return fnt;
		}
		#endregion public Method

		#region Other Method
		public virtual bool WriteHeader()
		{
			bool rtnState = false;
	
			headerInfo = docAccessInterface.GetHeader();

			if (headerInfo != null)
			{
				// The header's scale factor replaces the current one, so every later offset uses
				// the header's scale.
				ScaleFactor = headerInfo.ScaleFactor;

				fileStreamWriter.WriteLine("! -----------------------------------------------------------------");
				fileStreamWriter.WriteLine("! Vector Image to Logo Conversion");
				// The extents are written already multiplied by ScaleFactor, so these lines give
				// the output size, not the drawing units.
				fileStreamWriter.WriteLine("! boundray Max point\t= (" +headerInfo.ExtMax.X*ScaleFactor+", "+headerInfo.ExtMax.Y*ScaleFactor+")");
				fileStreamWriter.WriteLine("! boundray Min point\t= (" +headerInfo.ExtMin.X*ScaleFactor+", "+headerInfo.ExtMin.Y*ScaleFactor+")");
				fileStreamWriter.WriteLine("! LOGO Height\t\t= " +(headerInfo.ExtMax.Y-headerInfo.ExtMin.Y)*ScaleFactor);
				fileStreamWriter.WriteLine("! LOGO Width\t\t= " +(headerInfo.ExtMax.X-headerInfo.ExtMin.X)*ScaleFactor);
				fileStreamWriter.WriteLine("! -----------------------------------------------------------------");
					
			}
			return rtnState;
		}
		#endregion Other Method

		#region Draw Function
		/// <summary>
		/// Writes a relative pen-up move between two points, skipping it when both offsets are
		/// zero.
		/// </summary>
		private void WriteMove(LORDERIAPointEx StartPos, LORDERIAPointEx EndPos, double scale)
		{
			double dx  = (EndPos.X - StartPos.X) * scale;
			double dy  = (EndPos.Y - StartPos.Y) * scale;
		
			if (dx != 0.0 || dy != 0.0)
			{
				fileStreamWriter.WriteLine("move {0}, {1}", dx, dy);
			}
		}

		/// <summary>
		/// Writes a relative draw between two points, skipping it when both offsets are zero.
		/// </summary>
		private void WriteDraw(LORDERIAPointEx StartPos, LORDERIAPointEx EndPos, double scale)
		{
			double dx  = (EndPos.X - StartPos.X) * scale;
			double dy  = (EndPos.Y - StartPos.Y) * scale;

			if (dx != 0.0 || dy != 0.0)
			{
				fileStreamWriter.WriteLine("draw {0}, {1}", dx, dy);
			}
		}

		/// <summary>
		/// Splits the sweep recursively: the part up to endAng minus a quarter turn is written
		/// first, then the last quarter ends at endAng. Example: 0 to 2π becomes four quarter arcs,
		/// written in order starting at angle 0.
		/// </summary>
		private void WriteARC(double startAng, double endAng, LORDERIAPointEx center, double radius, double scale)
		{
			//if we use "ARC" command, only arc to less then 90degree is possible
			//recursive wrapper function
			double sweep;
			// A negative sweep is read as the arc going the long way through 2π.
			sweep = endAng - startAng;

			if (sweep < 0)
			{
				sweep += 2* Math.PI;
			}
			if (sweep > Math.PI/2)
			{
				// When the split angle falls below zero it is moved up a turn, and a negative
				// start is moved with it. Example: start 4.5, end 0.5 gives split 5.212; after the
				// first part, the condition below moves it back to -1.071, so the last part runs
				// from -1.071 to 0.5.
				double temp = endAng - Math.PI/2;
				if (temp < 0)
				{
					temp += 2* Math.PI;
					if (startAng < 0)
					{
						startAng += 2* Math.PI;
					}
				}
				WriteARC(startAng, temp, center, radius, scale);
				if (temp < 2 * Math.PI && temp > 3 * Math.PI / 2 && endAng < Math.PI / 2 && endAng > 0)
				{
					temp -= 2* Math.PI;
				}
				startAng = temp;
			}

			// Only start and end points are needed; cos and sin are the same for angles one turn
			// apart.
			double chordX	= center.X + radius * Math.Cos(startAng);
			double chordY	= center.Y + radius * Math.Sin(startAng);
			double chordX2	= center.X + radius * Math.Cos(endAng);
			double chordY2	= center.Y + radius * Math.Sin(endAng);

			// The ARC arguments are the chord vector from start to end point, then the vector from
			// the start point to the centre, both scaled.
			double vecX		= center.X - chordX;
			double vecY		= center.Y - chordY;

			// A zero-length chord writes nothing, so a split that produces an empty piece adds no
			// command.
			if (chordX - chordX2 != 0.0 || chordY - chordY2 != 0.0)
			{
				fileStreamWriter.WriteLine("ARC {0}, {1}, {2}, {3}",(chordX2-chordX) * scale, (chordY2-chordY)* scale, vecX* scale, vecY* scale);
			}
		}

		/// <summary>
		/// Evaluates the B-spline basis for knot span k at parameter u by the triangular recurrence
		/// and sums the control points multiplied by basis value and weight W.
		/// </summary>
		private double[] SplineFunc(LORDERIAPointEx[] controlPoints, double[] knots, double u, int degree, int k)
		{
			ArrayList tempSpline = new ArrayList();		// list to temporary
			ArrayList splineCoord = new ArrayList();

			double[] pts = new double[2];					// calculated pointposition
			double tempWeightSum = 0;

			splineCoord.Add(1.0);

			for(int j = 1; j <= degree; j++)
			{
				tempSpline.Clear();
				// Each level's first and last entries take only one term from the level below; for
				// degree 1 the basis is (t[k+1] - u)/(t[k+1] - t[k]) and (u - t[k])/(t[k+1] -
				// t[k]).
				tempSpline.Add(((knots[k + 1] - u) / (knots[k + 1] - knots[k - j + 1])) * (double)splineCoord[0]);

				for (int i = 1; i < j; i++)
				{
					tempSpline.Add((u - knots[k - j + i]) / (knots[k + i] - knots[k - j + i]) * (double)splineCoord[i - 1] +
						(knots[k + i + 1] - u) / (knots[k + i + 1] - knots[k - j + i + 1]) * (double)splineCoord[i]);
				}

				tempSpline.Add(((u - knots[k]) / (knots[k + j] - knots[k])) * (double)splineCoord[j - 1]);

				splineCoord.Clear();
				splineCoord = (ArrayList)tempSpline.Clone();
			}
			// Only the degree + 1 control points from k - degree to k affect the point in this
			// span.
			for(int i = 0; i < degree + 1; i++)
			{
				pts[0] += (double)tempSpline[i] * controlPoints[k - degree + i].X * controlPoints[k - degree + i].W;
				pts[1] += (double)tempSpline[i] * controlPoints[k - degree + i].Y * controlPoints[k - degree + i].W;
				tempWeightSum += (double)tempSpline[i] * controlPoints[k - degree + i].W;
			}

			return pts;
		}

		/// <summary>
		/// Appends copies of the insert's block entities to insArray, each shifted from the block
		/// base point to the origin, scaled, rotated and then moved to the insertion point.
		/// </summary>
		private void ExtractInsertEntities(ref ArrayList insArray, ref LORDERIAInsert entity)
		{
			try
			{
				if (entity != null)
				{
					// get insert entity
					LORDERIABlock block = entity.BlockEty;
					if (block != null)
					{
						foreach (LORDERIAEntity blkEty in block.EntityList)
						{
							// Block entities are cloned before they are transformed, so the
							// block's own entity list is not moved.
							LORDERIAEntity ety = (LORDERIAEntity)blkEty.Clone();

							// A nested insert is expanded first; this insert's transform is then
							// applied to every entity it appended, so inner transforms come before
							// outer ones.
							if (ety.EntityType == EN_EntityType.INSERT)
							{
								LORDERIAInsert insEty = (LORDERIAInsert)ety;
								int pos = insArray.Count;
								ExtractInsertEntities(ref insArray, ref insEty);
								int end = insArray.Count;
								for (int j = pos; j < end; j++)
								{
									LORDERIAEntity tempEty = (LORDERIAEntity)insArray[j];
									tempEty.SetNewPos(block.BasePoint, new LORDERIAPointEx());
									tempEty.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);

									tempEty.SetNewAngle(entity.RotationAngle);
									tempEty.SetNewPos(new LORDERIAPointEx(), entity.InsertionPoint);
								}
							}
							else
							{
								ety.SetNewPos(block.BasePoint, new LORDERIAPointEx());
								ety.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);

								ety.SetNewAngle(entity.RotationAngle);
								ety.SetNewPos(new LORDERIAPointEx(), entity.InsertionPoint);

								insArray.Add(ety);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("CMDWriter.ExtractInsertEntities() : " + e.Message);
			}
		}

		private void ExtractPolyDrawBezier( LORDERIAPolyDraw polyEty, ref int k, 
            ref LORDERIAPointEx CurrentPos, double scale)
		{
			LORDERIAPointEx[] ctrlPoints1 = new LORDERIAPointEx[3];
			LORDERIAPointEx[] ctrlPoints2 = new LORDERIAPointEx[4];
			LORDERIAEntity	ety;

			// Consecutive off-curve points imply an on-curve point halfway between them; each
			// quadratic piece (pen, off-curve point, midpoint) is converted to a cubic and drawn.
			// Example: off A, off B, on C give the pieces (pen, A, mid(A,B)) and (mid(A,B), B, C).
			while (((LORDERIAPointEx)polyEty.PointList[k+1]).PointType != EN_PointType.ONCURVE_QSPLINETO)
			{
				// The pen position is copied because WriteEntityDeg3Bezier moves CurrentPos to
				// each piece's end, which is where the next piece starts.
				ctrlPoints1[0] = (LORDERIAPointEx)CurrentPos.Clone();
				ctrlPoints1[1] = (LORDERIAPointEx)polyEty.PointList[k];

				ctrlPoints1[2] = new LORDERIAPointEx();
				ctrlPoints1[2].X = (((LORDERIAPointEx)polyEty.PointList[k]).X + ((LORDERIAPointEx)polyEty.PointList[k+1]).X)/2;
				ctrlPoints1[2].Y = (((LORDERIAPointEx)polyEty.PointList[k]).Y + ((LORDERIAPointEx)polyEty.PointList[k+1]).Y)/2;

				LORDERIAUtility.MakeBezierFromQBSpline(ctrlPoints1, ctrlPoints2);
				ety = new LORDERIADeg3Bezier(ctrlPoints2); 

				WriteEntityDeg3Bezier(ref ety, ref CurrentPos, scale);
				k++;
			}

			// The last piece ends on the on-curve point, and the two post-increments leave k just
			// past it for the caller's loop.
			ctrlPoints1[0] = (LORDERIAPointEx)CurrentPos.Clone();
			ctrlPoints1[1] = (LORDERIAPointEx)polyEty.PointList[k++];
			ctrlPoints1[2] = (LORDERIAPointEx)polyEty.PointList[k++];

			LORDERIAUtility.MakeBezierFromQBSpline(ctrlPoints1, ctrlPoints2);
			ety = new LORDERIADeg3Bezier(ctrlPoints2); 

			WriteEntityDeg3Bezier(ref ety, ref CurrentPos, scale);
		}

		/// <summary>
		/// Draws a line from the pen to point k of the outline and advances k by one.
		/// </summary>
		private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, double scale)
		{
			LORDERIAEntity ety = new LORDERIALine();

			( (LORDERIALine)ety ).StartPoint.X = CurrentPos.X;
			( (LORDERIALine)ety ).StartPoint.Y = CurrentPos.Y;
			( (LORDERIALine)ety ).EndPoint.X = polyEty[ k ].X;
			( (LORDERIALine)ety ).EndPoint.Y = polyEty[ k ].Y;
			WriteEntityLine(ref ety, ref CurrentPos, scale);
			k = k + 1;
		}

		/// <summary>
		/// Turns the MText string with its formatting codes into runs of plain text. A run is
		/// closed whenever the font, height, underline or paragraph changes; outside braces runs
		/// use the style's defaults, inside braces the current overrides.
		/// </summary>
		private ArrayList ExplodeMTextString(ref ETLMText ety)
		{
			LORDERIAStyle textStyle = null;
			String textStyleName = ety.TextStyle.ToLower();
			ArrayList styleList = docAccessInterface.GetObjectList(EN_ListType.STYLE);

			foreach (LORDERIAStyle ety2 in styleList)
			{
				if (ety2.StyleName.ToLower() == textStyleName)
				{
					textStyle = ety2;
					break;
				}
			}
			// An MText whose style name is not in the STYLE list uses txt.shx at full width.
			if (textStyle == null)
			{
				textStyle = new LORDERIAStyle();
				textStyle.PrimaryFontName = "txt.shx";
				textStyle.WidthFactor = 1.0;
			}

			string istring = ety.TextString;
			ArrayList textInfo = new ArrayList();

			FontStyle fStyle = FontStyle.Regular;
			// The .ttf style file is always looked for in the system Fonts folder, and only for
			// .ttf files are the style bits read from it.
			String fntPath = System.Environment.GetEnvironmentVariable("windir") + @"\Fonts\" + textStyle.PrimaryFontName;

			if (textStyle.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
			{
				fStyle = CreateFontStyleFromTtfFile(fntPath);
			}

			string curText = "";

			// The style's own text height wins when it is nonzero; otherwise the entity's
			// TextHeight is the default.
			double defaultTextHeight;
			if (textStyle.TextHeight == 0)
			{
				defaultTextHeight = ety.TextHeight;
			}
			else
			{
				defaultTextHeight = textStyle.TextHeight;
			}
			double textHeight = ety.TextHeight;
			double widthFactor = textStyle.WidthFactor;

			double angle = ety.RotAngle * Math.PI / 180;

			double obAngle = textStyle.ObliqueAngle * Math.PI / 180;

			// True while outside a brace group; runs closed in this state use the style's font,
			// height and width factor instead of the tracked overrides.
			bool usingDefaultOption = true;

			bool newLine = false;
			int  fnum = 1;
			string curFontStyle = textStyle.PrimaryFontName;
			FontStyle curFormat = fStyle;
			int charset = 0;

			for (int j = 0; j < istring.Length; j++)
			{
				if (istring[j] == '\\')
				{
					// The backslash is skipped and the following character selects the code; a
					// string ending in a single backslash would index past its end.
					++j;
					switch (istring[j])
					{
						//Set font file  (Current Font)
						case 'F':
						// "\F" reads a font name up to ';' and leaves j on the ';', which the loop
						// increment then passes.
						case 'f':
							if (istring[j] == 'F')
							{
								if (curText != "")
								{
									if (charset != 0)
									{
										curText = ConvertToUnicode(curText, charset);
									}

									TextInfo tInfo = new TextInfo(curFontStyle, curFormat, curText, textHeight, widthFactor, newLine);

									textInfo.Add(tInfo);
									curText = "";
									newLine = false;
								}
								++j;
								curFontStyle = "";
								while (istring[j] != ';')
								{
									curFontStyle += istring[j];
									++j;
								}
							}
							else
							{
								if (curText != "")
								{
									if (charset != 0)
									{
										curText = ConvertToUnicode(curText, charset);
									}

									TextInfo tInfo = new TextInfo(curFontStyle, curFormat, curText, textHeight, widthFactor, newLine);
									textInfo.Add(tInfo);

									curText = "";
									newLine = false;
								}

								// "\f" uses fixed positions. Example: "\fArial|b1|i0|c0|p34;"
								// reads the name up to '|', moves two characters to the bold digit
								// '1', three more to the italic digit '0', three more to the
								// charset "0" ending at '|', then reads the pitch "34" up to ';'.
								++j;
								curFontStyle = "";
								while (istring[j] != '|')
								{
									curFontStyle += istring[j];
									++j;
								}

								j+=2;
								if (istring[j] == '1')
								{
									curFormat |= FontStyle.Bold;
								}
								else
								{
									curFormat &= ~FontStyle.Bold;
								}
								j+=3;
								if (istring[j] == '1')
								{
									curFormat |= FontStyle.Italic;
								}
								else
								{
									curFormat &= ~FontStyle.Italic;
								}
								j+=3;
								int k = istring.IndexOf('|', j);
								// A nonzero charset makes later runs pass through ConvertToUnicode
								// before they are stored.
								charset = Convert.ToInt32(istring.Substring(j, k - j));
								j = k;
								j+=2;
								k = istring.IndexOf(';', j);
								int pitch = Convert.ToInt32(istring.Substring(j, k - j));
								j = k;
							}
							break;

						//Begin/end of overline      
						case 'o':
						case 'O':
							break;
      
						//Set text height   
						case 'H':
							if (curText != "")
							{
								if (charset != 0)
								{
									curText = ConvertToUnicode(curText, charset);
								}

								TextInfo tInfo = new TextInfo(curFontStyle, curFormat, curText, textHeight, widthFactor, newLine);
								textInfo.Add(tInfo);
								curText = "";
								newLine = false;
							}
							// j is moved to the first character of the value; the value ends at
							// the next ';', where j is left.
							++j;
							int ii = istring.IndexOf(';', j);

							// A value with a trailing 'x', as in "\H2x;", multiplies the current
							// height; any other value replaces it.
							if (istring[ii - 1] == 'x')
								textHeight *= Convert.ToDouble(istring.Substring(j, ii - j - 1));
							else
								textHeight = Convert.ToDouble(istring.Substring(j, ii - j));
							j = ii;
							break;

						//Begin/end of underline     
						case 'L':
						case 'l':
							// Uppercase L turns underline on and lowercase l turns it off, each
							// closing the current run first so the change starts at the next
							// character.
							if (istring[j] == 'L')
							{
								if (curText != "")
								{
									if (charset != 0)
									{
										curText = ConvertToUnicode(curText, charset);
									}
									TextInfo tInfo = new TextInfo(curFontStyle, curFormat, curText, textHeight, widthFactor, newLine);
									textInfo.Add(tInfo);
									curText = "";
									newLine = false;
								}
								curFormat |= FontStyle.Underline;
							}
							else
							{
								if (curText != "")
								{
									if (charset != 0)
									{
										curText = ConvertToUnicode(curText, charset);
									}
									TextInfo tInfo = new TextInfo(curFontStyle, curFormat, curText, textHeight, widthFactor, newLine);
									textInfo.Add(tInfo);
									curText = "";
									newLine = false;
								}
								curFormat &= ~FontStyle.Underline;
							}
							break;
      
						//New paragraph (new line)   
						case 'P':
							// Unlike the other codes, "\P" stores the run even when it is empty,
							// so a blank paragraph still produces its own row in the layout.
							++fnum;
							if (charset != 0)
							{
								curText = ConvertToUnicode(curText, charset);
							}

							TextInfo paraInfo = null;
							if (usingDefaultOption)
							{
								paraInfo = new TextInfo(textStyle.PrimaryFontName, fStyle, curText, defaultTextHeight,
									textStyle.WidthFactor, newLine);
							}
							else
							{
								paraInfo = new TextInfo(curFontStyle, curFormat, curText, textHeight, widthFactor, newLine);
							}

							// The flag marks the next stored run as the first of a new row.
							newLine = true;
							textInfo.Add(paraInfo);
							curText = "";
							break;
						//Unicode char
						case 'U':
							// Example: "\U+0041" appends the character with code 0x0041 when no
							// charset is active; with a charset the escape is kept as text so
							// ConvertToUnicode can decode it after the byte conversion.
							if (charset == 0)
							{
								curText += (char)Convert.ToInt16(ety.TextString.Substring(j + 2, 4), 16); 
							}
							else
							{
								curText += "\\U+" +ety.TextString.Substring(j + 2, 4);
							}
							// j moves to the last hex digit, and the loop increment steps past it.
							j += 5;
							break;

						default:
							// Escaped braces become literal characters; any other escaped
							// character is dropped together with its backslash.
							switch (ety.TextString[j])
							{
								case '{':
									curText += '{';
									break;
								case '}':
									curText += '}';
									break;
							}
							break;
					}
				}
				else if (istring[j] == '{')
				{
					// An opening brace closes the text so far as a default-style run, enters group
					// mode and resets the height to the default.
					usingDefaultOption = false;
					if (curText != "")
					{
						if (charset != 0)
						{
							curText = ConvertToUnicode(curText, charset);
						}
						TextInfo tInfo = new TextInfo(textStyle.PrimaryFontName, fStyle, curText,
							defaultTextHeight, textStyle.WidthFactor, newLine);
						textInfo.Add(tInfo);	
						curText = "";
						newLine = false;
					}
					textHeight = defaultTextHeight;
				}
				else if (istring[j] == '}')
				{
					// A closing brace stores the group's text with its overrides, then returns to
					// the defaults and resets the font style to the style's own bits.
					if (curText != "")
					{
						if (charset != 0)
						{
							curText = ConvertToUnicode(curText, charset);
						}
						TextInfo tInfo = new TextInfo(curFontStyle, curFormat, curText,
							textHeight, widthFactor, newLine);
						textInfo.Add(tInfo);	
						curText = "";
						newLine = false;
					}
					usingDefaultOption = true;							
					curFormat = fStyle;
				}
				else
				{
					curText += istring[j];
				}
			}

			// Leftover text after the last code is stored as a final run, using the defaults or
			// the overrides depending on whether a group is still open.
			if (curText != "")
			{
				TextInfo tInfo = null;
				if (usingDefaultOption)
				{
					if (charset != 0)
					{
						curText = ConvertToUnicode(curText, charset);
					}
					tInfo = new TextInfo(textStyle.PrimaryFontName, fStyle, curText, defaultTextHeight, textStyle.WidthFactor, newLine);
				}
				else
				{
					if (charset != 0)
					{
						curText = ConvertToUnicode(curText, charset);
					}
					tInfo = new TextInfo(curFontStyle, curFormat, curText, textHeight, widthFactor, newLine);
				}
				textInfo.Add(tInfo);
			}
			return textInfo;
		}

		/// <summary>
		/// Each character's low byte is treated as a raw byte in the code page for charset, decoded
		/// into UTF-16, and any "\U+XXXX" escapes are replaced by the characters they give.
		/// </summary>
		private string ConvertToUnicode(string text, int charset)
		{
			string sRtn = "";
			int offset = 0;
			int index = text.IndexOf(@"\U+", offset);
			if (index < 0)
			{
				int len = text.Length;
				byte[] nonUni = new byte[len];
				for (int j = 0; j < len; ++j)
				{
					nonUni[j] = (byte)text[offset+ j];
				}
			
				// The UTF-16 bytes are little-endian, so each character is the first byte plus 256
				// times the second.
				byte[] uni = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(TTFUtil.CharSet2CodePage(charset)), System.Text.Encoding.GetEncoding("UTF-16"), nonUni);

				for (int j = 0; j < uni.Length; j+=2)
				{
					sRtn += (char)((uni[j+1] * 256) + uni[j]);
				}
			}
			else
			{
				// Text before each escape is decoded, then the escape's four hex digits are
				// appended as one character. Example: "ab\U+0041c" decodes "ab", appends code
				// 0x0041 and then moves on to "c".
				for (; index >= 0; index = text.IndexOf(@"\U+", index + 1))
				{
					int len = index - offset;
					byte[] nonUni = new byte[len];

					for (int j = 0; j < len; ++j)
					{
						nonUni[j] = (byte)text[offset+ j];
					}
			
					byte[] uni = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(TTFUtil.CharSet2CodePage(charset)), System.Text.Encoding.GetEncoding("UTF-16"), nonUni);

					for (int j = 0; j < uni.Length; j+=2)
					{
						sRtn += (char)((uni[j+1] *256) + uni[j]);
					}
					sRtn += (char)(Convert.ToInt16(text.Substring(index + 3, 4), 16));
					// Seven characters, "\U+" and four digits, are skipped after each escape.
					offset = index + 7;
				}
				if (offset < text.Length)
				{
					// The text after the last escape has no escape in it, so the recursive call
					// takes the first branch and decodes it in one piece.
					sRtn += ConvertToUnicode(text.Substring(offset), charset);
				}
			}
			return sRtn;
		}
		#endregion Draw Function
	}
}
