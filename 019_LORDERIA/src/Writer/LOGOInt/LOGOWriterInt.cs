using System;
using System.Collections;
using System.Collections.Generic;
using LORDERIA.ObjectLibrary;
using LORDERIA.TTF;
using LORDERIA.Writer.GCODE;
using TEXTMETRIC = LORDERIA.TTF.TTFDataStructures.TEXTMETRIC;
using LORDERIA.Text.Shx2Fnt;
using LORDERIA.Writer;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using LORDERIA.Hatching;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace LORDERIA.Writer.LOGOInt
{
	/// <summary>
	/// Summary description for LOGOWriter.
	/// </summary>
	public class LOGOWriterInt : FileWriter
	{
		/// <summary>
		/// Output stream for the command file. OutputStreamAvailable treats null as "no output",
		/// and OpenFileStream sets it to null again when opening fails.
		/// </summary>
		private StreamWriter fileStreamWriter;
		/// <summary>
		/// Header cached by WriteHeader. Its ExtMin/ExtMax extents bound the segments drawn for
		/// XLine and Ray, so those writers depend on WriteHeader having run first.
		/// </summary>
		private LORDERIAHeader headerInfo;

		/// <summary>
		/// Rounding residue of the last X step in output units. Each move or draw subtracts it
		/// before rounding and then stores the new difference. For example, a 0.6 step rounds to 1
		/// and leaves -0.4, so a following 0.6 step becomes 1.0 and leaves 0.
		/// </summary>
		private double errX;
		/// <summary>
		/// Same residue for Y, kept separately so that each axis is rounded on its own.
		/// </summary>
		private double errY;

		/// <summary>
		/// Native GDI functions. ExplodeTtfString uses CreateDC, SelectObject, GetGlyphOutline,
		/// GetCharABCWidths, DeleteDC and DeleteObject to measure and outline glyphs on a display
		/// device context.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32")]
		private static extern int GetCharABCWidths(IntPtr hDC,int uFirstChar,int uLastChar,ref ABC lpabc);  // address of structure for widths 
        [System.Runtime.InteropServices.DllImportAttribute("gdi32")]
        public static extern IntPtr CreateDC(string lpDriverName,string lpDeviceName, string lpOutput, IntPtr devMode);
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern IntPtr GetDesktopWindow();
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern IntPtr GetDC(IntPtr ptr);
        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int ReleaseDC(int hwnd, int hdc);
        [System.Runtime.InteropServices.DllImport("gdi32")]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
        [System.Runtime.InteropServices.DllImport("gdi32")]
        public static extern IntPtr DeleteObject(IntPtr hObject);
        [System.Runtime.InteropServices.DllImport("gdi32")]
        public static extern IntPtr DeleteDC(IntPtr hDC);
        [System.Runtime.InteropServices.DllImport("Gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetTextMetrics(IntPtr hDC, ref TEXTMETRIC lpMetrics);
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern uint GetGlyphOutline(IntPtr hdc, uint uChar, uint uFormat, out GLYPHMETRICS lpgm, uint cbBuffer, IntPtr lpvBuffer, ref MAT2 lpmat2);
		/// <summary>
		/// Both residues start at zero, so the first rounded step in the file carries no
		/// correction.
		/// </summary>
		public LOGOWriterInt()
		{
			this.ExportFileType = "LOGO";
			this.errX = 0.0;
			this.errY = 0.0;
		}

		/// <summary>
		/// Copies the export file name, the real-time flag and the scale factor from the document
		/// header into the writer's own settings.
		/// </summary>
		protected override void SetDefaults()
		{
			this.FileName		     = this.docAccessInterface.GetHeader().ExportFileName;
			this.RealTime		     = this.docAccessInterface.GetHeader().RealTime;
			this.ScaleFactor	     = this.docAccessInterface.GetHeader().ScaleFactor;
			return;
		}

		/// <summary>
		/// The header goes out before any entity. The call also fills headerInfo, which later
		/// entity writers read.
		/// </summary>
		protected override void BeforeWriteEntityList()
		{
			WriteHeader();
			return;
		}

		/// <summary>
		/// Method returns flag depending on the current state of the stream.
		/// Cannot be parametrized as outputs from one object cannot be used 
		/// as inputs of another object
		/// </summary>
		/// <returns>Flag depending on the current state of the stream</returns>
		protected override bool OutputStreamAvailable()
		{
			return(this.fileStreamWriter != null);			
		}

		/// <summary>
		/// Any writer that is already open is closed first. When FileName is empty, no new writer
		/// is created but the method still returns true.
		/// </summary>
		protected override bool OpenFileStream()
		{
			bool retVal = false;
			try
			{
				if(this.fileStreamWriter != null)
				{
					this.fileStreamWriter.Close();
				}
				if(this.FileName != "")
					this.fileStreamWriter = new StreamWriter(this.FileName);
				retVal = true;//Success
			}
			catch(Exception ex)
			{
				Console.WriteLine("FileWriter.CreateFileStream() : " + ex.Message);
				if(this.fileStreamWriter != null)
				{
					this.fileStreamWriter.Close();
				}
				// Leaving the field null makes OutputStreamAvailable report false after a failed
				// open.
				this.fileStreamWriter = null;	// Required formatting condition indicator.
				retVal = false;
			}
			return retVal;
		}

		
		protected override void CloseFileStream()
		{
			if(this.fileStreamWriter != null)
			{
				this.fileStreamWriter.Close();
			}
			return;
		}	

		/// <summary>
		/// Uses the writer's tracked currentPos as the move origin rather than the CurrentPos
		/// argument, then draws from the start point to the end point.
		/// </summary>
		protected override bool WriteEntityLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIALine ety = (LORDERIALine)entity;
				this.WriteMove(this.currentPos, ety.StartPoint, scale);
				this.WriteDraw(ety.StartPoint, ety.EndPoint, scale);				
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityLine() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Normalises the parameter range so that the arc always runs counter-clockwise from start
		/// to end. The pen first moves to the arc start, WriteARC emits quarter-or-smaller pieces,
		/// and CurrentPos is then set to the arc end by hand.
		/// </summary>
		protected override bool WriteEntityArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAArc ety = (LORDERIAArc)entity;
				double start = ety.StartParam;
				double end = ety.EndParam;
				// Only spans of a full turn or more are reduced here. The start is folded into [0,
				// 2π). For example, StartParam -π/2 and EndParam 3π/2 give start 3π/2 and end
				// 7π/2, which is exactly one full turn.
				if(Math.Abs(ety.EndParam - ety.StartParam) >= 2.0 * Math.PI)
				{
					start = (ety.StartParam % (2.0 * Math.PI)) < 0.0 ? (2.0 * Math.PI + ety.StartParam % (2.0 * Math.PI)) : (ety.StartParam % (2.0 * Math.PI));
					if(ety.EndParam > ety.StartParam)
						end = start + (2.0 * Math.PI);
					else
						end = (ety.EndParam % (2.0 * Math.PI)) < 0.0 ? (2.0 * Math.PI + ety.EndParam % (2.0 * Math.PI)) : (ety.EndParam % (2.0 * Math.PI));
				}
				// An end below the start is lifted by 2π. For example, start 3π/2 and end π/2
				// become 3π/2 to 5π/2, an arc that crosses angle zero.
				end = end < start ? (2.0 * Math.PI + end) : end;

				// Absolute start and end points of the arc on the circle, computed from the
				// centre, the radius and the normalised angles.
				double sx    = ety.CenterPoint.X + ety.Radius * Math.Cos(start);
				double sy    = ety.CenterPoint.Y + ety.Radius * Math.Sin(start);				
				double ex    = ety.CenterPoint.X + ety.Radius * Math.Cos(end);
				double ey    = ety.CenterPoint.Y + ety.Radius * Math.Sin(end);

				LORDERIAPointEx p = new LORDERIAPointEx();
				p.X = sx;
				p.Y = sy;

				// WriteARC changes neither the residues nor any position, so the position is set
				// to the computed end point by hand after the arc.
				this.WriteMove(CurrentPos, p, scale);
				this.WriteARC(start, end, ety.CenterPoint, ety.Radius, scale);
				CurrentPos.X = ex; 
				CurrentPos.Y = ey; 

				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityArc() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// A circle is drawn as a full arc that starts at its rightmost point (angle zero). Its
		/// move is written directly, unrounded and without touching errX/errY, and is skipped when
		/// the pen is already on that point.
		/// </summary>
		protected override bool WriteEntityCircle(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIACircle ety = (LORDERIACircle)entity;
				double sx    = ety.CenterPoint.X + ety.Radius;
				double sy    = ety.CenterPoint.Y;

                double tx1 = (sx - CurrentPos.X) * scale;
                double ty1= (sy - CurrentPos.Y) * scale;
                if (tx1 != 0 || ty1 != 0)
                {
                    this.fileStreamWriter.WriteLine("move {0}, {1}", tx1, ty1);
                }
                // A 0 to 2π span is split by WriteARC into four quarter arcs. Because the circle
                // ends where it began, CurrentPos is left at the start point.
                this.WriteARC(0.0, 2.0 * Math.PI, ety.CenterPoint, ety.Radius, scale);

				CurrentPos.X = sx; 
				CurrentPos.Y = sy; 

				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityCircle() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Moves to the point and then writes a zero-length draw, so the point appears as a
		/// pen-down mark at that spot.
		/// </summary>
		protected override bool WriteEntityPoint(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAPoint ety = (LORDERIAPoint)entity;
				this.WriteMove(CurrentPos, ety.PointLoc, scale);
                this.fileStreamWriter.WriteLine("draw {0}, {1}",0,0);

                retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityCircle() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Flattens the insert into clones of its block entities with the insert's transform
		/// applied, and writes each one through the general WriteEntity dispatch.
		/// </summary>
		protected override bool WriteEntityInsert(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			ArrayList extractedEty = new ArrayList();
			LORDERIAInsert ety = (LORDERIAInsert)entity;
			this.ExtractInsertEntities(ref extractedEty,ref ety);

			foreach(LORDERIAEntity ent in extractedEty)
			{
				LORDERIAEntity tempEty = ent;
				this.WriteEntity(ref tempEty);
			}
			extractedEty.Clear();
			return(retVal);
		}
		/// <summary>
		/// Unknown entities are not drawn. A single "!" comment line records their group code and
		/// the first two indexed values.
		/// </summary>
		protected override	bool WriteEntityUnKnown(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAUnKnown ety = (LORDERIAUnKnown)entity;
                this.fileStreamWriter.WriteLine("!{0} : POS [{1}, {2}]", 
						ety.UnknownGroupCode, 
                        ety[0], ety[1]);
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityUnKnown() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// A light polyline is written as its list of sub-entities, each passed back through
		/// WriteEntity.
		/// </summary>
		protected override bool WriteEntityLWPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				ETLLWPolyLine ety = (ETLLWPolyLine)entity;
				foreach(LORDERIAEntity ent in ety.EntityList)
				{
					LORDERIAEntity tempEty = ent;
					this.WriteEntity(ref tempEty);
				}
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityPolyLine() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Moves to the first vertex and then draws each following vertex in turn. Curve-fit
		/// vertices and ordinary ones are drawn the same way, as straight segments.
		/// </summary>
		protected override bool WriteEntityPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAPolyLine ety = (LORDERIAPolyLine)entity;
                int vertNo = ety.VerticesNo;
                if (vertNo > 0)
                {
                    this.WriteMove(CurrentPos, ety[0].Vertex, scale);
                }
                for (int i = 1; i < vertNo; i++)
                {
                    if (ety[i-1].Vertex.IsCurvePoint)
                    {
                        this.WriteDraw(ety[i - 1].Vertex, ety[i].Vertex, scale);
                    }
                    else
                    {
                        this.WriteDraw(ety[i - 1].Vertex, ety[i].Vertex, scale);
                    }
                }
                int flag = ety.Flag;
                // A closed polyline gets one extra segment from the last vertex back to the first.
                // An open one only sets CurrentPos to its last vertex.
                if (flag == (int)EN_PolyLineFlag.CLOSED)
                {
                    this.WriteDraw(ety[vertNo - 1].Vertex, ety[0].Vertex, scale);
                }
                else
                {
                    CurrentPos.X = ety[vertNo - 1].Vertex.X;
                    CurrentPos.Y = ety[vertNo - 1].Vertex.Y;
                }
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityPolyLine() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Draws each element line of a multiline as its own offset path. Each vertex's Offsets
		/// array is read in pairs: index i is a distance along the vertex's miter direction, and
		/// index i + 1 is a distance along its segment direction. This is why the loop bound is
		/// twice NoOfLines and steps by 2.
		/// </summary>
		protected override bool WriteEntityMLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				ETLMLine ety = (ETLMLine)entity;
				int noOfVertices = ety.NoOfVertices;
				int noOfLines    = 2 * ety.NoOfLines;

				double fstMilX = 0;
				double fstMilY = 0;
				double lstMilX = 0;
				double lstMilY = 0;

				for(int i=0; i<=noOfLines - 1; i+=2)
				{
					for(int j=1; j<noOfVertices; j++)
					{
						double prevMilAngle = Math.Atan2(ety[j - 1].MiterDirectionY, ety[j - 1].MiterDirectionX);
						double curMilAngle  = Math.Atan2(ety[j].MiterDirectionY,     ety[j].MiterDirectionX);
						double prevSegAngle = Math.Atan2(ety[j - 1].SegmentDirectionY, ety[j - 1].SegmentDirectionX);
						double curSegAngle  = Math.Atan2(ety[j].SegmentDirectionY,     ety[j].SegmentDirectionX);
						
						// Start and end of segment j for element line i, taken from the base
						// vertex pushed out along that vertex's miter direction by Offsets[i].
						double PXj  = (ety[j - 1].BaseX + ety[j - 1].Offsets[i] * Math.Cos(prevMilAngle));
						double PYj  = (ety[j - 1].BaseY + ety[j - 1].Offsets[i] * Math.Sin(prevMilAngle));
								
						double PXj1 = (ety[j].BaseX + ety[j].Offsets[i] * Math.Cos(curMilAngle));
						double PYj1 = (ety[j].BaseY + ety[j].Offsets[i] * Math.Sin(curMilAngle));

						// The first point of the element line is remembered for the closing
						// segment drawn when flag bit 0x02 is set.
						if(j == 1)
						{
							fstMilX = PXj;
							fstMilY = PYj;
						}
						// The last point of the element line also gets the final vertex's
						// segment-direction offset Offsets[i + 1] added, and becomes the start of
						// the closing segment.
						if(j == (noOfVertices-1))
						{
							lstMilX	= PXj1 + ety[noOfVertices - 1].Offsets[i + 1] * Math.Cos(curSegAngle);
							lstMilY	= PYj1 + ety[noOfVertices - 1].Offsets[i + 1] * Math.Sin(curSegAngle);

						}
						//Segment condition: Base is very very small.
						if((ety[j - 1].Offsets[i + 1] != 0.0) || (j==1))
						{
							PXj   += ety[j - 1].Offsets[i + 1] * Math.Cos(prevSegAngle);
							PYj   += ety[j - 1].Offsets[i + 1] * Math.Sin(prevSegAngle);

							if(noOfVertices > 0)
							{
								LORDERIAPointEx point = new LORDERIAPointEx();
								point.X	= PXj;
								point.Y	= PYj;
								this.WriteMove(CurrentPos, point, scale);
							}
							
						}


						LORDERIAPointEx p1 = new LORDERIAPointEx();
						LORDERIAPointEx p2 = new LORDERIAPointEx();
						p1.X	= PXj;
						p1.Y	= PYj;
						p2.X	= PXj1;
						p2.Y	= PYj1;
						this.WriteDraw(p1, p2, scale);
					}
					// Flag bit 0x02 closes the element line with a move to its last point and a
					// draw back to its first point.
					if((ety.Flags & 0x02) == 0x02)
					{	
						LORDERIAPointEx p1 = new LORDERIAPointEx();
						p1.X =lstMilX;
						p1.Y =lstMilY;
						if(noOfVertices > 0)
						{
							this.WriteMove(CurrentPos,p1 , scale);
						}
						LORDERIAPointEx p2 = new LORDERIAPointEx();
						p2.X = fstMilX;
						p2.Y = fstMilY;
						this.WriteDraw(p1, p2, scale);
					}
				}				
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityMLine() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Lays out multi-line text from formatted runs. ExplodeMTextString splits the string into
		/// TextInfo runs, each run gets outline entities and bounding boxes from SHX shapes or
		/// TrueType, and the runs are then grouped into lines, positioned, rotated and written.
		/// Afterwards the TrueType outlines can be filled with hatching.
		/// </summary>
		protected override bool WriteEntityMText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				ETLMText ety = (ETLMText)entity;
				ArrayList textStrList = ExplodeMTextString(ref ety);
				ArrayList hatchList = new ArrayList();
				// A string with no runs writes nothing and counts as success.
				if(textStrList.Count == 0)
				{
					retVal = true;
					return retVal;
				}
				double offsetX = 0;
				LORDERIAPointEx offset = new LORDERIAPointEx();
				LORDERIAPointEx pointExOfs = (LORDERIAPointEx)ety.InsertPoint.Clone();
				// The text direction vector is turned into a rotation angle in degrees, which
				// SetNewAngle receives for each glyph outline.
				double ang = Math.Atan2(ety.DirectionY,ety.DirectionX) * 180.0 / Math.PI;

				double fSLnHt = 0;
				ArrayList polyList = new ArrayList();
				int xx = 0;
				foreach(TextInfo textInfo in textStrList)
				{
					// SHX runs become shape entities laid out from the origin. A run whose
					// converter cannot be obtained stops the whole MText with false.
					if(textInfo.IsSHXFont)
					{
						polyList = new ArrayList();
						LORDERIA.Text.Shx2Fnt.Shx2FNTConverter conv = 
							textInfo.GetSHXConverter();
						if(conv == null)
						{
							retVal = false;
							return retVal;
						}
						double shxWidth;
						double shxHeight;
						this.ExplodeSHXString(textInfo.text,conv,
							textInfo.height,textInfo.width,
							ref polyList, out shxWidth,out shxHeight);
						textInfo.entityList = polyList;
                        // Both bounding boxes of an SHX run are the same origin-based box, taken
                        // from the accumulated shape width and the tallest shape height.
                        textInfo.tightBound = new LORDERIA.TTF.TTFDataStructures.Boundary(0.0, 0.0, shxWidth, shxHeight);
						textInfo.looseBound = new LORDERIA.TTF.TTFDataStructures.Boundary(0.0, 0.0, shxWidth, shxHeight);
					}
					else
					{
						TTFText text = new TTFText(textInfo.GetFontFaceName(),
							textInfo.GetFontStyle(),
							textInfo.text,
							textInfo.height);
						// TrueType runs are outlined without kerning. The tight box is used for
						// line height and the loose box for the horizontal advance.
						text.AutoKerning = false;
						textInfo.entityList = text.GetOutlines();
						textInfo.tightBound = text.GetTightBoundingBox();
						textInfo.looseBound = text.GetLooseBoundingBox();
					}
				}

				int start = 0;
				double fMax   = 0;
				double originY = 0;

				bool firstLn = true;
				// The first run is forced to begin a line, so the layout loop always opens with a
				// line start.
				TextInfo txtInfo = (TextInfo)textStrList[0];
				txtInfo.newLine = true;
				double tmpOffsetY = 0;
				textStrList[0] = txtInfo;
				// Runs are gathered into lines. A line ends at the last run or just before a run
				// flagged newLine, and while gathering it tracks the tallest tight box (fSLnHt)
				// and the largest nominal height (fMax).
				for(xx = 0; xx < textStrList.Count; xx++)
				{
					txtInfo = (TextInfo)textStrList[xx];
					offsetX += txtInfo.tightBound.xmax;
					if(xx == textStrList.Count-1 || ((TextInfo)textStrList[xx+1]).newLine == true )
					{
						if((((TextInfo)textStrList[xx])).tightBound.ymax > fSLnHt)
						{
							fSLnHt = (((TextInfo)textStrList[xx])).tightBound.ymax;
						}
						if((((TextInfo)textStrList[xx])).height > fMax)
						{
							fMax = (((TextInfo)textStrList[xx])).height;
						}
						if(firstLn == true)
						{
							// The first line is raised by the gap between its nominal height and
							// its tallest glyph, and 527 removes that shift again. With fMax 10
							// and fSLnHt 7, tmpOffsetY becomes -3, so AT_LEAST places the line at
							// InsertPoint.Y - 7.
							tmpOffsetY -= (fMax - fSLnHt);
						}
						// Horizontal placement of a line starts at the negated startOffset of its
						// first run.
						offsetX = -(((TextInfo)textStrList[start]).startOffset);
						if(ety.SpacingStyle == 1)	//ETM_AT_LEAST
						{
							pointExOfs.X = ety.InsertPoint.X ; 
							pointExOfs.Y = ety.InsertPoint.Y - tmpOffsetY - fMax;
							// AT_LEAST spacing advances by SpacingFac × tallest glyph × 5/3. With
							// SpacingFac 1 and fSLnHt 7 that is about 11.67, so the second line in
							// the example above sits 11.67 lower.
							tmpOffsetY += ety.SpacingFac * fSLnHt * 5 / 3;
						}
						else		//ETM_EXACT
						{
							pointExOfs.X = ety.InsertPoint.X ; 
							pointExOfs.Y = ety.InsertPoint.Y	- ety.TextHeight - 
								tmpOffsetY;
							
							// EXACT spacing ignores the glyph sizes and advances by SpacingFac ×
							// the entity's TextHeight × 5/3.
							tmpOffsetY += ety.SpacingFac * ety.TextHeight * 5 /3;

						}
						// Each run of the line is shifted to the running X offset and the line's
						// Y, and the offset then advances by the run's loose-box width.
						for(int tmp = start; tmp <= xx; tmp++)
						{
							offset.X = ety.InsertPoint.X + offsetX ;
							offset.Y = pointExOfs.Y ; 
                            
                            foreach (LORDERIAEntity entty   in ((TextInfo) textStrList[tmp]).entityList)
                            {
                                LORDERIAEntity ent = entty;
                                
                                // Each entity is moved from the origin by the run offset. Only
                                // polydraw outlines are then rotated about the insert point and
                                // collected for hatching, so SHX shapes are written without this
                                // rotation.
                                ent.SetNewPos(new LORDERIAPointEx(), offset);

                                if (ent is LORDERIAPolyDraw)
                                {
                                    ((LORDERIAPolyDraw)ent).SetNewAngle(ang, ety.InsertPoint);
                                    hatchList.Add(ent);
                                }

                                
                                this.WriteEntity(ref ent);

                            }
                            offsetX += ((TextInfo)textStrList[tmp]).looseBound.xmax;
						}
						start = xx +1;
						offsetX = 0;
						if(firstLn == true)
						{
							firstLn = false;
							tmpOffsetY += (fMax - fSLnHt);
						}
						fSLnHt = 0;
						fMax   = 0;
						
						offsetX = 0;
					}
					else 
					{
						
						if(((TextInfo)textStrList[xx]).tightBound.ymax > fSLnHt)
						{
							fSLnHt = ((TextInfo)textStrList[xx]).tightBound.ymax;
						}
						if(((TextInfo)textStrList[xx]).height > fMax)
						{
							fMax = ((TextInfo)textStrList[xx]).height;
						}

						if(((TextInfo)textStrList[xx]).originY > originY)
						{
							originY = ((TextInfo)textStrList[xx]).originY;
						}
					}
					
				}

				// Fill uses the global hatch pattern list and writes nothing when it is null or
				// empty. The temporary offset shapes are written first and the scanned fill lines
				// after them.
				HatchPatternList hPatList = Hatching.HatchUtil.GetHatchPatternList();
				if (hPatList != null && hPatList.PatternList.Count != 0 )
				{
					Hatch hatch = new Hatch(hatchList, hPatList);
                    ArrayList scannedList = hatch.FillAll();
                    //write temporarily created shapes from basepattern polylines...
                    ArrayList tempOffsetList = hatch.TempOffset();
                    for (int i = 0; i < tempOffsetList.Count; i++)
                    {
                        LORDERIAEntity ety1;
                        ety1 = (LORDERIAEntity)tempOffsetList[i];
                        WriteEntity(ref ety1);
                    }

                    //write hatched boundaries now...
					for(int i=0; i<scannedList.Count; i++) 
					{
						LORDERIAEntity et =(LORDERIAEntity)scannedList[i];
						WriteEntity(ref et);
                    }
				}

				
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityMText() : " + ex.Message);
			}
			return(retVal);
		}

		/// <summary>
		/// Draws the trace outline as a closed four-sided path, visiting the corners in the order
		/// first, second, fourth, third and back to first, the same path used for solids.
		/// </summary>
		protected override bool WriteEntityTrace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIATrace tr = (LORDERIATrace)entity;
				this.WriteMove(CurrentPos, tr.FirstCorner, scale);
				this.WriteDraw(tr.FirstCorner,  tr.SecondCorner,  scale);
				this.WriteDraw(tr.SecondCorner, tr.FourthCorner, scale);
				this.WriteDraw(tr.FourthCorner, tr.ThirdCorner, scale);
				this.WriteDraw(tr.ThirdCorner,  tr.FirstCorner, scale);
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityMLine() : " + ex.Message);
			}
			return(retVal);
		}

		/// <summary>
		/// The pen moves to the first corner and the four draws return to it, so the outline is
		/// closed.
		/// </summary>
		protected override bool WriteEntitySolid(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIASolid sol = (LORDERIASolid)entity;
                
                //Vertix Pattern 1-3-2-4(Completing as rectangle (or) convex shape)
				this.WriteMove(CurrentPos, sol.FirstCorner, scale);
				this.WriteDraw(sol.FirstCorner,  sol.SecondCorner, scale);
				this.WriteDraw(sol.SecondCorner, sol.FourthCorner, scale);
				this.WriteDraw(sol.FourthCorner, sol.ThirdCorner, scale);
				this.WriteDraw(sol.ThirdCorner,  sol.FirstCorner, scale);
   
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntitySolid() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Draws the face's four edges in order. Bit n of InvisibleEdgeFlag turns edge n into a
		/// pen-up move. For example, flag 5 (binary 0101) hides the first-to-second and
		/// third-to-fourth edges and draws the other two.
		/// </summary>
		protected override bool WriteEntity3DFace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIA3DFace face = (LORDERIA3DFace)entity;
				this.WriteMove(CurrentPos, face.FirstCorner, scale);
				if((face.InvisibleEdgeFlag % 2) == 1)
				{
					this.WriteMove(face.FirstCorner, face.SecondCorner, scale);
				}
				else
				{
					this.WriteDraw(face.FirstCorner, face.SecondCorner, scale);
				}
				if(((face.InvisibleEdgeFlag >> 1) % 2) == 1)
				{
					this.WriteMove(face.SecondCorner,  face.ThirdCorner, scale);
				}
				else
				{
					this.WriteDraw(face.SecondCorner,  face.ThirdCorner, scale);
				}
				if(((face.InvisibleEdgeFlag >> 2) % 2) == 1)
				{
					this.WriteMove(face.ThirdCorner, face.FourthCorner, scale);
				}
				else
				{
					this.WriteDraw(face.ThirdCorner, face.FourthCorner, scale);
				}
				if(((face.InvisibleEdgeFlag >> 3) % 2) == 1)
				{
					this.WriteMove(face.FourthCorner, face.FirstCorner, scale);
				}
				else
				{
					this.WriteDraw(face.FourthCorner, face.FirstCorner, scale);
				}
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntity3DFace() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Clips the infinite line to the rectangle given by the header extents and draws the part
		/// that lies inside. Nothing is written unless both a start and an end point on the
		/// boundary are found.
		/// </summary>
		protected override bool WriteEntityXLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{

				LORDERIAPointEx srtPnt = null;
				LORDERIAPointEx endPnt = null;

				ETLXLine xline = (ETLXLine)entity;

				double extMinx = this.headerInfo.ExtMin.X;
				double extMaxx = this.headerInfo.ExtMax.X;
				double extMiny = this.headerInfo.ExtMin.Y;
				double extMaxy = this.headerInfo.ExtMax.Y;

				double calx = xline.StartPoint.X;
				double caly = xline.StartPoint.Y;
				

				// A vertical line strictly inside the X range spans the full height, and a
				// horizontal one strictly inside the Y range spans the full width.
				if(xline.DirectionX == 0.0 && (extMinx-calx)*(extMaxx-calx) < 0.0)
				{
					srtPnt = new LORDERIAPointEx();
					endPnt = new LORDERIAPointEx();
					srtPnt.X = calx ; srtPnt.Y = extMaxy;
					endPnt.X = calx ; endPnt.Y = extMiny;
				}
				else if(xline.DirectionY == 0.0 && (extMiny-caly)*(extMaxy-caly)<0.0)
				{
					srtPnt = new LORDERIAPointEx();
					endPnt = new LORDERIAPointEx();
					srtPnt.X = extMaxx ; srtPnt.Y = caly;
					endPnt.X = extMinx ; endPnt.Y = caly;
				}
				else
				{
					// In the general case the line is intersected with x = max, x = min, y = max
					// and y = min in that order, keeping the hits that lie within the opposite
					// range. The first hit becomes the end point and a later one the start point.
					caly = ((xline.DirectionY)  / (xline.DirectionX)) *
						((extMaxx) - (xline.StartPoint.X))
						+ xline.StartPoint.Y ;
					if((extMaxy-caly) * (extMiny-caly) <=0)
					{
						endPnt = new LORDERIAPointEx() ; 
						endPnt.X = extMaxx; endPnt.Y = caly;
					}
					caly = ((xline.DirectionY)  / (xline.DirectionX)) *
						((extMinx) - (xline.StartPoint.X))
						+ xline.StartPoint.Y ;
					if((extMaxy-caly) * (extMiny-caly) <=0)
					{
						if(endPnt==null)
						{
							endPnt = new LORDERIAPointEx();endPnt.X = extMinx;endPnt.Y = caly;
						}
						else
						{
							srtPnt = new LORDERIAPointEx();srtPnt.X = extMinx;srtPnt.Y = caly;
						}
					}
					// Example with extents (0,0)-(10,10), start (0,5) and direction (1,1): x = 10
					// gives y 15 (outside), x = 0 gives (0,5), which becomes the end, and y = 10
					// gives (5,10), which becomes the start. The line drawn runs from (5,10) to
					// (0,5).
					calx = ((xline.DirectionX  )/  (xline.DirectionY ) ) *
						(extMaxy - xline.StartPoint.Y) + xline.StartPoint.X;
					if((extMinx-calx) * (extMaxx-calx) <=0)
					{
						if(endPnt==null)
						{
							endPnt = new LORDERIAPointEx();endPnt.X = calx;endPnt.Y = extMaxy;
						}
						else
						{
							if(srtPnt==null){srtPnt = new LORDERIAPointEx();srtPnt.X = calx;srtPnt.Y = extMaxy;}
						}
					}
					calx = ((xline.DirectionX )  /  (xline.DirectionY  )  )*
						(extMiny - xline.StartPoint.Y) + xline.StartPoint.X;
					if((extMaxx-calx) * (extMinx-calx) <=0 && srtPnt==null)
					{srtPnt = new LORDERIAPointEx();srtPnt.X = calx ;srtPnt.Y = extMiny;}

				}
				// A pen-up move to the clipped start, then a single draw to the clipped end.
				if(srtPnt!= null && endPnt!= null)
				{
					WriteMove(CurrentPos, srtPnt, scale);
					WriteDraw(srtPnt, endPnt, scale);
				}
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityXLine() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Draws the ray from its own start point to the first boundary of the header extents in
		/// its direction. The start point itself is used unclipped.
		/// </summary>
		protected override bool WriteEntityRay(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIARay ety = (LORDERIARay)entity;

				double extMinx = this.headerInfo.ExtMin.X;
				double extMaxx = this.headerInfo.ExtMax.X;
				double extMiny = this.headerInfo.ExtMin.Y;
				double extMaxy = this.headerInfo.ExtMax.Y;

				double calx = ety.StartPoint.X;
				double caly = ety.StartPoint.Y;

				LORDERIAPointEx endPt;

				// Axis-aligned rays inside the opposite range run straight to the extent edge on
				// the side their direction sign points to.
				if(ety.DirectionX == 0.0 && (extMinx - calx)*(extMaxx - calx) < 0.0)
				{
					endPt = new LORDERIAPointEx();
					endPt.X = ety.StartPoint.X;
					endPt.Y = ety.DirectionY>0.0 ? extMaxy : extMiny;
				}
				else if(ety.DirectionY == 0.0 && (extMiny-caly)*(extMaxy-caly)<0.0)
				{
					endPt = new LORDERIAPointEx();
					endPt.X = ety.DirectionX>0.0 ? extMaxx : extMinx; 
					endPt.Y = ety.StartPoint.Y;
				}
				else
				{
					// The quadrant of the direction picks which vertical edge to try first. If the
					// hit there falls outside the Y range, the horizontal edge is used instead.
					// Example with extents (0,0)-(10,10), start (2,2) and direction (1,2): x = 10
					// gives y 18, outside, so y = 10 gives x 6 and the end point is (6,10).
					if(ety.DirectionX > 0 && ety.DirectionY >0)
					{
						caly   = ((ety.DirectionY  )  /  (ety.DirectionX ) ) *
							((extMaxx) - (ety.StartPoint.X)) + 
							ety. StartPoint.Y;
						if((extMaxy-caly) * (extMiny-caly) <=0)
						{
							endPt = new LORDERIAPointEx() ; 
							endPt.X =extMaxx ; endPt.Y = caly ;

						}
						else
						{
							calx   = ((ety.DirectionX ) /  (ety.DirectionY ) ) *
								(extMaxy - ety.StartPoint.Y) +  ety.StartPoint.X;
							endPt = new LORDERIAPointEx() ; 
							endPt.X = calx; endPt.Y = extMaxy ;
						}
					}
					else if(ety.DirectionX > 0 && ety.DirectionY <0)
					{
						caly   = ((ety.DirectionY )   /   (ety.DirectionX) ) *
							((extMaxx) - (ety.StartPoint.X)) +  ety.StartPoint.Y;
						if((extMaxy-caly) * (extMiny-caly) <=0)
						{
							endPt = new LORDERIAPointEx() ; 
							endPt.X = extMaxx;endPt.Y = caly;

						}
						else
						{
							calx   = ((ety.DirectionX )   /  (ety.DirectionY ) )*
								(extMiny - ety.StartPoint.Y) +  ety.StartPoint.X;
							endPt = new LORDERIAPointEx() ; 
							endPt.X = calx ; endPt.Y = extMiny;

						}      

					}
					else if(ety.DirectionX < 0 && ety.DirectionY >0)
					{
						caly   = ((ety.DirectionY )/(ety.DirectionX)) *
							((extMinx) - (ety.StartPoint.X)) + ety.StartPoint.Y;
						if((extMaxy-caly) * (extMiny-caly) <=0)
						{
							endPt = new LORDERIAPointEx() ; 
							endPt.X = extMinx;
							endPt.Y = caly;

						}
						else
						{
							calx   = ((ety.DirectionX)/(ety.DirectionY) ) *
								(extMaxy - ety.StartPoint.Y) +
								ety.StartPoint.X;
							endPt = new LORDERIAPointEx() ; 
							endPt.X = calx; endPt.Y = extMaxy;

						}      
					}
					else 
					{
						caly   = ((ety.DirectionY)/(ety.DirectionX) ) *
							((extMinx) - (ety.StartPoint.X))+ ety.StartPoint.Y ;
						if((extMaxy-caly) * (extMiny-caly) <=0)
						{
							endPt = new LORDERIAPointEx() ; 
							endPt.X = extMinx ; endPt.Y = caly;

						}
						else
						{
							calx   = ((ety.DirectionX  )  /  (ety.DirectionY  )  ) *
								(extMiny - ety.StartPoint.Y) + ety.StartPoint.X;
							endPt = new LORDERIAPointEx() ; 
							endPt.X = calx ; endPt.Y =  extMiny;

						}      
					}
				}           
				this.WriteMove(CurrentPos, ety.StartPoint, scale);
				this.WriteDraw(ety.StartPoint, endPt, scale);
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityRay() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Approximates the elliptical arc with short chords. The major radius is the length of
		/// EndMajorPoint, the minor radius is that length times RatioMinorMajor, and the rotation
		/// is the major axis angle folded into [0, 2π).
		/// </summary>
		protected override bool WriteEntityEllipse(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAEllipse ety = (LORDERIAEllipse)entity;

				double majRad = Math.Abs(Math.Sqrt(Math.Pow(ety.EndMajorPoint.X,2.0) + Math.Pow(ety.EndMajorPoint.Y,2.0)));
				double minRad = majRad * ety.RatioMinorMajor;
				double rotAng = (2.0*Math.PI + Math.Atan2(ety.EndMajorPoint.Y, ety.EndMajorPoint.X)) % (2.0 * Math.PI);

				double arcSt  = ety.StartParam;
				double arcEnd = ety.EndParam;
				// These points are absolute: the rotated offsets are added to the centre.
				double sx	= ety.CenterPoint.X + majRad * Math.Cos(arcSt) * Math.Cos(rotAng) - minRad * Math.Sin(arcSt) * Math.Sin(rotAng);
				double sy	= ety.CenterPoint.Y + majRad * Math.Cos(arcSt) * Math.Sin(rotAng) + minRad * Math.Sin(arcSt) * Math.Cos(rotAng);
				double ex	= ety.CenterPoint.X + majRad * Math.Cos(arcEnd) * Math.Cos(rotAng) - minRad * Math.Sin(arcEnd) * Math.Sin(rotAng);
				double ey	= ety.CenterPoint.Y + majRad * Math.Cos(arcEnd) * Math.Sin(rotAng) + minRad * Math.Sin(arcEnd) * Math.Cos(rotAng);

				// Parameter normalisation follows the arc writer. For a span of a full turn or
				// more that is increasing, the end point is set equal to the start point so the
				// ellipse closes.
				if(Math.Abs(ety.EndParam - ety.StartParam) >= 2.0 * Math.PI)
				{
					arcSt = (ety.StartParam % (2.0 * Math.PI)) < 0.0 ? (2.0 * Math.PI + ety.StartParam % (2.0 * Math.PI)) : (ety.StartParam % (2.0 * Math.PI));
					if(ety.EndParam > ety.StartParam)
					{
						ex    = sx;
						ey    = sy;
						arcEnd = arcSt + (2.0 * Math.PI);
					}
					else
					{
						arcEnd = (ety.EndParam % (2.0 * Math.PI)) < 0.0 ? (2.0 * Math.PI + ety.EndParam % (2.0 * Math.PI)) : (ety.EndParam % (2.0 * Math.PI));
					}
				}
				arcEnd = arcEnd < arcSt ? (2.0 * Math.PI + arcEnd) : arcEnd;

				// Angular resolution in degrees. It sets how far the parameter is nudged near 0°
				// and ±180° and how large the tangent-based step is.
				double ang = 2.0;//Resolution
				this.WriteMove(CurrentPos, new LORDERIAPointEx(sx, sy), scale);

				LORDERIAPointEx point1 = new LORDERIAPointEx();
				LORDERIAPointEx point2 = new LORDERIAPointEx();

				double dMin_Angle = 0.0;

                while (arcSt < arcEnd)
                {
                    // When the parameter lies within 2° of 0° or ±180°, it is pushed forward by 2°
                    // before the step is computed.
                    if(Math.Abs(arcSt * 180.0 / Math.PI) < ang || 
                        Math.Abs(Math.Abs(arcSt * 180.0 / Math.PI) - 180.0) < ang )
                    {
                        arcSt += ang * Math.PI / 180.0;
                    }

                    // The step comes from how the tangent direction changes over the 2°
                    // resolution, scaled by majRad·sin²/minRad. It never falls below 0.01 radian,
                    // so the loop always advances, and it is clamped so that the last chord ends
                    // exactly at arcEnd.
                    dMin_Angle = Math.Atan2(
                            minRad * Math.Cos(arcSt), -majRad * Math.Sin(arcSt));
                    double angStep = Math.Max((Math.Abs(
                        Math.Tan(dMin_Angle + ang * Math.PI / 180.0) -
                        Math.Tan(dMin_Angle)) * majRad * Math.Pow(Math.Sin(arcSt), 2.0)) / minRad, 0.01);

                    arcSt = (arcSt + angStep) >= arcEnd ? arcEnd : (arcSt + angStep);
                    
                    double xx, yy;
                    xx = ety.CenterPoint.X + majRad * Math.Cos(arcSt) * Math.Cos(rotAng) - minRad * Math.Sin(arcSt) * Math.Sin(rotAng);
                    yy = ety.CenterPoint.Y + majRad * Math.Cos(arcSt) * Math.Sin(rotAng) + minRad * Math.Sin(arcSt) * Math.Cos(rotAng);

                    point1.X = sx;
                    point1.Y = sy;
                    point2.X = xx;
                    point2.Y = yy;

                    this.WriteDraw(point1, point2, scale);

                    // The next chord starts from CurrentPos rather than from the point just
                    // computed.
                    sx = CurrentPos.X;
                    sy = CurrentPos.Y;
                }
				// After the loop, one more draw is written between the end point ex, ey and sx,
				// sy.
				point1.X = ex;
				point1.Y = ey;					
				point2.X = sx;
				point2.Y = sy;
				this.WriteDraw(point1, point2, scale);

				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityEllipse() : " + ex.Message);
			}
			return(retVal);
		}

		/// <summary>
		/// The spline is converted into cubic Bézier pieces, and each piece is written with the
		/// Bézier writer in sequence.
		/// </summary>
		protected override bool WriteEntitySpline(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIASpline spline = (LORDERIASpline)entity;
				ArrayList bzList = LORDERIAUtility.SplineToBeziers(spline);
				for(int i=0; i<bzList.Count; i++)
				{
					LORDERIAEntity bzEty = (LORDERIAEntity)bzList[i];
					this.WriteEntityDeg3Bezier(ref bzEty, ref CurrentPos, scale);
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntitySpline() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// A shape is written as its list of sub-entities, each passed back through WriteEntity.
		/// </summary>
		protected override bool WriteEntityShape(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAShape ety = (LORDERIAShape)entity;
				foreach(LORDERIAEntity ent in ety.ShapeEntityList)
				{
					LORDERIAEntity tempEty = ent;
					this.WriteEntity(ref tempEty);
				}
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityShape() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Renders single-line text through one of three font paths, chosen from the name of the
		/// style's primary font. A name containing ".ttf" uses the system font folder. A ".type1"
		/// or ".font_" suffix gives a face name for TrueType outlining. Any other name is loaded as
		/// an SHX file from the application's Fonts folder.
		/// </summary>
		protected override bool WriteEntityText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAText  ety = (LORDERIAText)entity;


				LORDERIAStyle style = null;
				
				{
					// Style names are matched case-insensitively, and the first match wins.
					string textStyle = ety.TextStyle.ToLower();
					ArrayList styleList = this.docAccessInterface.GetObjectList(EN_ListType.STYLE);
					foreach(LORDERIAStyle tempStyle in styleList)
					{
						if(tempStyle.StyleName.ToLower() == textStyle)
						{
							style = tempStyle;
							break;
						}
					}
				}


				double tHeight	   = ety.TextHeight;
				double widthFac    = ety.XWidthFac;

				LORDERIAPointEx offset = new LORDERIAPointEx();
				// A matching style overrides the entity width factor. Without a match txt.shx is
				// used.
				if(style != null)
				{
					widthFac = style.WidthFactor;
				}
				else
				{
					style = new LORDERIAStyle();
					style.PrimaryFontName = "txt.shx";
				}

				// The face name and style bits are read from the font file under the Windows font
				// folder. Style flags 4 and 8 select the upside-down and backwards outline
				// variants.
				if(style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
				{ 
					string fontFilePath = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + style.PrimaryFontName;
					string fname = LORDERIA.TTF.TTFUtil.CreateFontFaceNameFromTtfFile(fontFilePath);
					FontStyle borderFntStyle = LORDERIA.TTF.TTFUtil.CreateFontStyleFromTtfFile(fontFilePath);

					// creating the entities.
					TTFText text = new TTFText(fname,
						borderFntStyle,
						ety.TextString,
						tHeight);
					ArrayList polyArrayList;
					if(((style.Flag == 4) || (style.Flag == 8)))
					{
						// Upside down		Backwards
						if(style.Flag == 4)
						{
							polyArrayList = text.GetOutLinesAI();
						}
						else
						{
							polyArrayList = text.GetOutLinesBackward();
						}
					}
					else
					{
						polyArrayList = text.GetOutlines();
					}

					if(polyArrayList != null)
					{
						foreach(LORDERIAPolyDraw ent in polyArrayList)
						{
							LORDERIAEntity polyDrawEnity = ent;
							// The entity's own XWidthFac is applied here, not the style's width
							// factor held in widthFac. Each outline is then rotated and moved from
							// the origin to the first alignment point.
							if(ety.XWidthFac != 1.0)
							{
								polyDrawEnity.SetNewScaleFac(ety.XWidthFac,1);
							}
							polyDrawEnity.SetNewAngle(ety.RotAngle);
							offset.X = ety.FirstAllignPt.X;
							offset.Y = ety.FirstAllignPt.Y;
							polyDrawEnity.SetNewPos(new LORDERIAPointEx(), offset);
							this.WriteEntityPolyDraw(ref polyDrawEnity, ref CurrentPos, scale);
						}

						// Hatch support for TTF fonts
						if(polyArrayList.Count > 0)
						{
							HatchPatternList hPatList = Hatching.HatchUtil.GetHatchPatternList();
							if (hPatList != null && hPatList.PatternList.Count != 0)
							{
								Hatch hatch = new Hatch(polyArrayList, hPatList);
								ArrayList scannedList = hatch.FillAll();
                                
                                ArrayList tempOffsetList = hatch.TempOffset();
                                for (int i = 0; i < tempOffsetList.Count; i++)
                                {
                                    LORDERIAEntity ety1;
                                    ety1 = (LORDERIAEntity)tempOffsetList[i];
                                    WriteEntity(ref ety1);
                                }

								for(int i=0; i<scannedList.Count; i++) 
								{
									LORDERIAEntity e =(LORDERIAEntity)scannedList[i];
									WriteEntity(ref e);
								}
							}
						}
					}
				}
				else
				{
					// Both markers are six characters long, so Remove(index, 6) strips them off.
					// For example, "MyFont.type1" gives the face name "MyFont". A marker at
					// position 0 is not accepted, because the test needs an index greater than 0.
					int indextype1 = style.PrimaryFontName.ToLower().IndexOf(".type1");

					if(indextype1 < 0)	
					{
						indextype1 = style.PrimaryFontName.ToLower().IndexOf(".font_");//new fonts
					}
					if(indextype1 > 0)
					{
						string filename = style.PrimaryFontName.Remove(indextype1,6);
						// creating the entities.
						TTFText text = new TTFText(filename,
							FontStyle.Regular,
							ety.TextString,
							tHeight);
						ArrayList polyArrayList;
						if(((style.Flag == 4) || (style.Flag == 8)))
						{
							// Upside down		Backwards
							if(style.Flag == 4)
							{
								polyArrayList = text.GetOutLinesAI();
							}
							else
							{
								polyArrayList = text.GetOutLinesBackward();
							}
						}
						else
						{
							polyArrayList = text.GetOutlines();
						}
						if(polyArrayList != null)
						{
							foreach(LORDERIAPolyDraw ent in polyArrayList)
							{
								LORDERIAEntity polyDrawEnity = ent;
								if(ety.XWidthFac != 1.0)
								{
									polyDrawEnity.SetNewScaleFac(ety.XWidthFac,1);
								}
								polyDrawEnity.SetNewAngle(ety.RotAngle);
								offset.X = ety.FirstAllignPt.X;
								offset.Y = ety.FirstAllignPt.Y;
								polyDrawEnity.SetNewPos(new LORDERIAPointEx(), offset);
								this.WriteEntityPolyDraw(ref polyDrawEnity, ref CurrentPos, scale);
							}
						}

					}
					else
					{
						// The SHX font is looked up first by its name as given and then with
						// ".shx" appended. If neither file exists, the text is skipped and the
						// method returns true.
						string fontPath =Application.StartupPath + "\\Fonts\\" + style.PrimaryFontName;
						if(!File.Exists(fontPath))	
						{
							fontPath += ".shx";
							if(!File.Exists(fontPath))
							return true;
						}
						LORDERIA.Text.Shx2Fnt.Shx2FNTConverter conv = 
							new Shx2FNTConverter();
						conv.ReadSHXFile(fontPath);

						ArrayList arr = new ArrayList();
						double shxWidth;
						double shxHeight;
						// SHX characters use the style width factor when a style matched, and are
						// then rotated and positioned one shape at a time like the outlines.
						this.ExplodeSHXString(ety.TextString,conv,
							tHeight,widthFac,
							ref arr, out shxWidth,out shxHeight);
						if(arr != null)
						{
							foreach(LORDERIAShape ent in arr)
							{
								LORDERIAEntity shapEnity = ent;
								ent.SetNewAngle(ety.RotAngle);
								offset.X = ety.FirstAllignPt.X;
								offset.Y = ety.FirstAllignPt.Y;
								ent.SetNewPos(new LORDERIAPointEx(), offset);
								this.WriteEntityShape(ref shapEnity, ref CurrentPos, scale);
							}
						}
					}
				}
				
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityText() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// Approximates a cubic Bézier with chords after a move to the first control point. When
		/// both inner control points coincide with their end points, the curve is a straight line
		/// and a single draw is written.
		/// </summary>
		protected override bool WriteEntityDeg3Bezier(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			LORDERIADeg3Bezier ety = (LORDERIADeg3Bezier)entity;
			LORDERIAPointEx[] ctrlPoints = ety.ControlPoints;
			double step = 0.20;

			LORDERIAPointEx prevPt = new LORDERIAPointEx();
			LORDERIAPointEx currPt = new LORDERIAPointEx();

            this.WriteMove(CurrentPos, ctrlPoints[0], scale);


            if (ctrlPoints[0].X == ctrlPoints[1].X &&
                ctrlPoints[0].Y == ctrlPoints[1].Y &&
                ctrlPoints[2].X == ctrlPoints[3].X &&
                ctrlPoints[2].Y == ctrlPoints[3].Y)
            {
               
                this.WriteDraw(ctrlPoints[0], ctrlPoints[3], scale);
            }
            else
            {
                prevPt.X = ctrlPoints[0].X;
                prevPt.Y = ctrlPoints[0].Y;
                // Samples the curve at steps of 0.2 in t. A final draw to the last control point
                // closes any gap that floating-point accumulation of t leaves before t = 1.
                for (double t = 0.0; t <= 1.0; t += step)
                {
                    currPt = LORDERIAUtility.BezierCurveFunc(ctrlPoints, t, 3);
                    this.WriteDraw(prevPt, currPt, scale);
                    prevPt.X = currPt.X;
                    prevPt.Y = currPt.Y;
                }
                prevPt.X = currPt.X;
                prevPt.Y = currPt.Y;
                this.WriteDraw(prevPt, ctrlPoints[3], scale);
            }
			return true;
		}
		/// <summary>
		/// Walks the typed point list of a polydraw. A POINT starts a new contour, a LINETO draws
		/// one straight segment, and an OFFCURVE_QSPLINETO starts a quadratic run handled as
		/// Béziers. Each helper advances k itself, and unknown point types are skipped by one.
		/// </summary>
		protected override bool WriteEntityPolyDraw(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAPolyDraw ety = (LORDERIAPolyDraw)entity;
				if(ety.PointList.Count != 0)
				{
					LORDERIAPointEx curPolyPos = new LORDERIAPointEx();
					for(int k=0; k<ety.PointList.Count; )
					{
						switch(ety[k].PointType)
						{
							case EN_PointType.POINT:
							{
								// Before a new contour begins, the previous one is closed with a
								// line from the current position back to that contour's first
								// point.
								if(k!=0)
								{
									LORDERIAEntity drawEty = new LORDERIALine();
									((LORDERIALine)drawEty).StartPoint.X = CurrentPos.X;
									((LORDERIALine)drawEty).StartPoint.Y = CurrentPos.Y;
									((LORDERIALine)drawEty).EndPoint.X =   curPolyPos.X;
									((LORDERIALine)drawEty).EndPoint.Y =   curPolyPos.Y;
									this.WriteEntityLine(ref drawEty, ref CurrentPos, scale);
								}
								this.WriteMove(CurrentPos, ety[k], scale);
								curPolyPos.X = ety[k].X;
								curPolyPos.Y = ety[k].Y;
								k++;
								break;
							}
							case EN_PointType.LINETO:
							{
								this.ExtractPolyDrawLines(ety, ref k, ref CurrentPos, scale);
								break;
							}
							case EN_PointType.OFFCURVE_QSPLINETO:
							{
								this.ExtractPolyDrawBezier(ety, ref k, ref CurrentPos, scale);
								break;
							}
							default:
							{
								k++;
								break;
							}
						}
					}
					// The last contour has no following POINT to close it, so it is closed here
					// explicitly.
					LORDERIAEntity closingLine = new LORDERIALine();
					((LORDERIALine)closingLine).StartPoint.X = CurrentPos.X;
					((LORDERIALine)closingLine).StartPoint.Y = CurrentPos.Y;
					((LORDERIALine)closingLine).EndPoint.X = curPolyPos.X;
					((LORDERIALine)closingLine).EndPoint.Y = curPolyPos.Y;
					this.WriteEntityLine(ref closingLine, ref CurrentPos, scale);
				}
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityPolyDraw() : " + ex.Message);
			}
			return(retVal);
		}
		/// <summary>
		/// When the hatch has pattern lines, they are copied into a pattern list and only the
		/// generated fill lines are written. Without pattern lines, the exploded entities from
		/// Explode are written instead.
		/// </summary>
		protected override bool WriteEntityHatch(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAHatch ety = (LORDERIAHatch)entity;
				System.Collections.ArrayList arr = ety.Explode();
				

				HatchPatternList hPatList =new HatchPatternList();
				if (ety.PatternLines.Length != 0)
				{
					for (int i=0; i<ety.PatternLines.Length; i++)
					{
						HatchPatternLine patLn = new HatchPatternLine();
						patLn.Angle = ety.PatternLines[i].Angle; 
						patLn.BaseX = ety.PatternLines[i].BaseX; 
						patLn.BaseY = ety.PatternLines[i].BaseY; 
						patLn.OffsetX = ety.PatternLines[i].OffsetX; 
						patLn.OffsetY = ety.PatternLines[i].OffsetY; 
						patLn.SafetyMargin = ety.PatternLines[i].SafetyMargin;
						// The sign of the original safety margin chooses the gap direction,
						// positive meaning outward and zero or negative inward, while its
						// magnitude is stored as the margin.
						patLn.SafetyMargin = Math.Abs(ety.PatternLines[i].SafetyMargin);
						if(ety.PatternLines[i].SafetyMargin > 0)
						{
							patLn.BorderGapDirection = LORDERIA.ObjectLibrary.EN_BorderGapDirection.OUTWARD;
						}
						else
						{
							patLn.BorderGapDirection = LORDERIA.ObjectLibrary.EN_BorderGapDirection.INWARD;
						}
						patLn.Dashes = ety.PatternLines[i].Dashes; 
						patLn.NoOfDashes = ety.PatternLines[i].NoOfDashes; 
						hPatList.PatternList.Add(patLn);
					}
                    Hatch hatch = new Hatch(arr, hPatList);
					ArrayList delHatch = hatch.FillAll();
					for(int i=0; i<delHatch.Count; i++)
					{
						LORDERIAEntity delHatchPolyLine = (LORDERIAEntity)delHatch[i];
						this.WriteEntity(ref delHatchPolyLine);
					}
				}
				else
				{
					LORDERIAEntity delHatchPath = null;

					foreach(LORDERIAEntity e1 in arr)
					{
						delHatchPath =  e1;
						this.WriteEntity(ref delHatchPath);
					}

				}
			}
			catch(Exception ex)
			{
                Console.WriteLine("LOGOWriter.WriteEntityHatch() : " + ex.Message + ex.StackTrace);
			}
			return retVal;
		}
		/// <summary>
		/// Writes the comment between two banner lines, one "!" line per piece. Splitting on \n, \f
		/// and \r and dropping empty pieces means that a \r\n pair produces no blank line.
		/// </summary>
		protected override bool WriteEntityComment(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool retVal = false;
			try
			{
				LORDERIAComment ety = (LORDERIAComment)entity;
				this.fileStreamWriter.WriteLine("! **************************************************************");
				char[] delimit = {'\n', '\f', '\r'};
				string[] strArr = ety.Comment.Split(delimit);
				foreach(string str in strArr)
				{
					if(str!="")
					{
                        this.fileStreamWriter.WriteLine("! {0}", str);
					}
				}
				this.fileStreamWriter.WriteLine("! **************************************************************");
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityComment() : " + ex.Message);
			}
			return(retVal);
		}


		/// <summary>
		/// Lays out one SHX shape per character from left to right. Each shape is shifted to the
		/// running width, which then grows by the shape's bound width. For example, widths 3 and 4
		/// place the shapes at x 0 and 3 and give xmax 7. Empty text yields zero sizes and no
		/// shapes.
		/// </summary>
		public bool ExplodeSHXString(string text,
			LORDERIA.Text.Shx2Fnt.Shx2FNTConverter conv,
			double height,double width,
			ref System.Collections.ArrayList shpList, out double xmax, out double ymax)
		{
			xmax=0;
			ymax=0;
			for(int i=0; i<text.Length; i++)
			{

				LORDERIAShape shp = conv.GetShape(text[i],height,width);
				LORDERIAPointEx point = new LORDERIAPointEx();
				point.X = xmax;
                shp.SetNewPos(new LORDERIAPointEx(), point);
				shpList.Add(shp);
				xmax += shp.BoundWidth;
				if(shp.BoundHeight > ymax)
				{
					ymax = shp.BoundHeight;
				}
			}
			return true;
		}

		/// <summary>
		/// Builds one polydraw per character from native TrueType outlines read through GDI. All
		/// coordinates are scaled so that the black box of 'M' matches the requested height, and
		/// each character is offset by the running advance. The GDI font selection, the device
		/// context and the font handle are released in the finally block.
		/// </summary>
		public bool ExplodeTtfString(	string text,		//String which is to be exploded
			Font fnt,			//Borderfont
			double height,//Height of the border
			double width,
			ref System.Collections.ArrayList polyList,//The poyline character list
			out LORDERIAPointEx upperRightConer,//Boundshapesturcture
			out double startOffset,
			out double originY
			)
		{
			bool retVal = false;
			double netXIncr = 0;
			startOffset = 0;
			GLYPHMETRICS gm = new GLYPHMETRICS();

			MAT2 mat = new MAT2();
			// Identity transform matrix, so the outlines come back unrotated and unscaled.
			mat.eM11.value = 1;         
			mat.eM22.value = 1;         
			mat.eM12.value = 0;         
			mat.eM21.value = 0;         

			upperRightConer	= new LORDERIAPointEx();
			originY = 0.0;

            IntPtr hdc = CreateDC("DISPLAY", null, null, IntPtr.Zero);
			IntPtr hFont = fnt.ToHfont();
			IntPtr hFontOld  = SelectObject(hdc, hFont);
			IntPtr pBuf = IntPtr.Zero;
			try
			{
				// The 'M' query passes a zero buffer and only fills the metrics. For example,
				// height 10 with a black-box height of 700 gives a scale byResh of 1/70.
				GetGlyphOutline(hdc, 'M', TTFUtil.GGO_NATIVE, out gm, 0, pBuf, ref mat);
				double byResh = height/gm.gmBlackBoxY;
				ABC charWidth = new ABC();
				for(int count = 0; count < text.Length; count++)
				{
					LORDERIAEntity tempEty = new LORDERIAPolyDraw();//so that can change the properties afterwards...
					ArrayList polyInCurArray = new ArrayList();
					int wchar = text[count];	//Fixed width unsigned integer
					
					pBuf = IntPtr.Zero;
					// The first call with a zero buffer returns the size needed for the outline,
					// and the second call fills a buffer of exactly that size.
					int iRetSize
						= (int)GetGlyphOutline(hdc, (uint)wchar, TTFUtil.GGO_NATIVE, out gm, 0, pBuf, ref mat);
					pBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal(iRetSize);
					iRetSize	
						= (int)GetGlyphOutline(hdc, (uint)wchar, TTFUtil.GGO_NATIVE, out gm, (uint)iRetSize, pBuf, ref mat);

					int tPOLYGONHEADERIncrValue = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
					int tPOLYCURVEHEADERIncrValue = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
					int pointFXIncrValue = Marshal.SizeOf(typeof(POINTFX));


					// Spaces in the string are not ignored
					if((count>0) && (text[count-1] == ' '))
					{
						netXIncr+= charWidth.abcA  * byResh;
					}
					
					GetCharABCWidths(hdc,wchar,wchar,ref charWidth);
					// The first character's A width and glyph origin height, scaled, are returned
					// as the string's start offset and origin Y.
					if(count == 0)
					{
						startOffset = charWidth.abcA * byResh;
						originY = gm.gmptGlyphOrigin.y*byResh;
					}


					// The returned corner accumulates the scaled advance widths in X and keeps the
					// tallest scaled black box in Y.
					upperRightConer.X += gm.gmCellIncX * byResh;
					
					upperRightConer.Y = (upperRightConer.Y < (gm.gmBlackBoxY * byResh))?(gm.gmBlackBoxY * byResh):(upperRightConer.Y);

					int i = 0;
					// The buffer is a sequence of polygon records. Each record is a header whose
					// cb covers the header and its curves, followed by line or quadratic curve
					// records, each holding cpfx points.
					while(i < iRetSize)
					{
                        TTPOLYGONHEADER PPH = (TTPOLYGONHEADER)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + i), typeof(TTPOLYGONHEADER));
						//This is to be repeated for all -----------  Polygon Header Starts

						double ccpfx = (byResh * (PPH.pfxStart.x.value));
						double ccpfy = (byResh * (PPH.pfxStart.y.value));

						System.Collections.ArrayList ptList_Inner = polyInCurArray;
						
						LORDERIAPointEx p2 = new LORDERIAPointEx();
						p2.X = netXIncr + ccpfx;
						p2.Y = ccpfy;
						p2.PointType = EN_PointType.POINT;
						// The polygon's start point is stored as a POINT, which tells
						// WriteEntityPolyDraw to begin a new contour.
						ptList_Inner.Add(p2);//Starting of the polyline....

						int totalSizeOFPolyCurveHeaderAndPOINTFX = i + PPH.cb;
						i += tPOLYGONHEADERIncrValue;
						while(i < totalSizeOFPolyCurveHeaderAndPOINTFX)
						{
							TTPOLYCURVEHEADER PHC = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + i), 
								typeof(TTPOLYCURVEHEADER));
							i += tPOLYCURVEHEADERIncrValue;
							switch(PHC.wType)
							{
								case (short)GLYPH_CURVETYPES.TT_PRIM_LINE:
								{
									for(int j=0; j<PHC.cpfx; j++)
									{
										System.Collections.ArrayList ptList_Outer = polyInCurArray;
										LORDERIAPointEx p = new LORDERIAPointEx();
										p.X = netXIncr + 
											((POINTFX)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + i), 
											typeof(POINTFX))).x.value*byResh;
										p.Y = (((POINTFX)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + i), 
											typeof(POINTFX))).y.value)*byResh;
										p.PointType =  EN_PointType.LINETO;
										ptList_Outer.Add(p);
										i += pointFXIncrValue;


									}

									break;
								}
								case (short)GLYPH_CURVETYPES.TT_PRIM_QSPLINE:
								{
									for(int j=0; j<PHC.cpfx; j++)
									{
										System.Collections.ArrayList ptList_Outer = polyInCurArray;

										LORDERIAPointEx p = new LORDERIAPointEx();
										p.X = netXIncr +
											((POINTFX)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + i), 
											typeof(POINTFX))).x.value*byResh;
										p.Y = ((POINTFX)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + i), 
											typeof(POINTFX))).y.value*byResh;
										p.PointType =  EN_PointType.OFFCURVE_QSPLINETO;
										ptList_Outer.Add(p);
										i += pointFXIncrValue;
									}
									((LORDERIAPointEx)polyInCurArray[polyInCurArray.Count-1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
									break;
								}
								default:
								{
									Console.WriteLine(" LOGOWriter.WriteEntityText(): curveType = " + PHC.wType.ToString());
									break;
								}
							}
						}
						//This is to be repeated for all -----------  Polygon Header Ends
					}

					((LORDERIAPolyDraw)tempEty).PointList = polyInCurArray;
					polyList.Add(tempEty);

					// The next character starts after this glyph's scaled cell advance.
					netXIncr += gm.gmCellIncX * byResh;
				}

				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteTtfString() : " + ex.Message);
			}
            finally
            {
                Marshal.FreeHGlobal(pBuf);
                SelectObject(hdc, hFontOld);
                DeleteDC(hdc);
                DeleteObject(hFont);
            }
			return retVal;
		}

		/// <summary>
		/// Create font style from TTF file...
		/// </summary>
		/// <param name="ttfPath"></param>
		/// <returns></returns>
		public static FontStyle CreateFontStyleFromTtfFile(string ttfPath)
		{
			FontStyle fntStyle = FontStyle.Regular;
			try
			{
				System.IO.FileStream fs = new System.IO.FileStream(ttfPath,System.IO.FileMode.Open);
				fs.Position = 4;
				int byte1 = fs.ReadByte();
				int byte2	= fs.ReadByte();
				int c	 = byte1*256 + byte2;
				fs.Position = 12;
				while(c>0)
				{
					string name = "";
					for (int i=0; i<4; i++)	
					{	
						name += System.Convert.ToChar(fs.ReadByte());
					}

					if(name=="head") break;
					fs.Seek(12,System.IO.SeekOrigin.Current);
					c--;
				}

				// Skips the table checksum to reach the table's offset field.
				fs.Seek(4,System.IO.SeekOrigin.Current);
				byte1 = fs.ReadByte();
				byte2 = fs.ReadByte();
				int byte3 = fs.ReadByte();
				int byte4 = fs.ReadByte();
				// The head table offset is read big-endian, and the style bits (macStyle) are taken
				// at byte 44 into that table.
				fs.Seek(byte1*256*256*256 + byte2*256*256 + byte3*256 + byte4 + 44,System.IO.SeekOrigin.Begin);
				byte1 = fs.ReadByte();
				byte2 = fs.ReadByte();
				// In the read word, bit 1 (bold) and bit 2 (italic) line up with FontStyle.Bold
				// and FontStyle.Italic.
				fntStyle = (FontStyle)(byte1 * 256 + byte2) ;
				fs.Close();
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.CreateFontStyleFromTtfFile() : " + ex.Message);
				fntStyle = FontStyle.Regular;
			}
			return fntStyle;
		}

		/// <summary>
		/// Creates a font from TTF file
		/// </summary>
		/// <param name="ttfPath">Path of the TTF file</param>
		/// <returns></returns>
		public static Font CreateFontFromTtfFile(string ttfPath)
		{
			Font fontIns;
			try
			{
				FontStyle fntStyle = CreateFontStyleFromTtfFile(ttfPath);
				PrivateFontCollection pfCol = new PrivateFontCollection();
				pfCol.AddFontFile(ttfPath);
				FontFamily ffPDF = pfCol.Families[0];
				fontIns = new Font( ffPDF, ffPDF.GetEmHeight(fntStyle), fntStyle );
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ex.Message);
				fontIns = null;
			}
			return fontIns;
		}

		/// <summary>
		/// Same as the overload above, but uses the style given by the caller instead of reading it
		/// from the file.
		/// </summary>
		public static Font CreateFontFromTtfFile(string ttfPath, FontStyle fntStyle)
		{
			Font fontIns;
			try
			{
				PrivateFontCollection pfCol = new PrivateFontCollection();
				pfCol.AddFontFile(ttfPath);
				FontFamily ffPDF = pfCol.Families[0];
				fontIns = new Font( ffPDF, ffPDF.GetEmHeight(fntStyle), fntStyle );
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ex.Message);
				fontIns = null;
			}
			return fontIns;
		}



		#region "Auxillary_Functions"
		/// <summary>
		/// Method writes the header info into the export file.
		/// </summary>
		public virtual bool WriteHeader()
		{
			bool retVal = false;
			headerInfo = this.docAccessInterface.GetHeader();
			if(headerInfo != null)
			{
				this.ScaleFactor = headerInfo.ScaleFactor;
				fileStreamWriter.WriteLine("! -----------------------------------------------------------------");
				fileStreamWriter.WriteLine("! Vector Image to Logo Conversion");
				fileStreamWriter.WriteLine("! boundray Max point\t= (" + this.headerInfo.ExtMax.X * this.ScaleFactor
					+ ", " + this.headerInfo.ExtMax.Y * this.ScaleFactor + ")");
				fileStreamWriter.WriteLine("! boundray Min point\t= (" + this.headerInfo.ExtMin.X * this.ScaleFactor
					+ ", " + this.headerInfo.ExtMin.Y * this.ScaleFactor + ")");
				fileStreamWriter.WriteLine("! LOGO Height\t\t= " + (this.headerInfo.ExtMax.Y - this.headerInfo.ExtMin.Y)* this.ScaleFactor);
				fileStreamWriter.WriteLine("! LOGO Width\t\t= " + (this.headerInfo.ExtMax.X - this.headerInfo.ExtMin.X)* this.ScaleFactor);
				fileStreamWriter.WriteLine("! -----------------------------------------------------------------");
			}
			return(retVal);
		}

		/// <summary>
		/// Writes a pen-up step as integer output units. The scaled difference is corrected by the
		/// stored residue, rounded, and the new residue is kept. Zero steps are not written.
		/// currentPos becomes the end point minus the residue converted back to drawing units.
		/// Example with scale 10 and a move from (0,0) to (1.23,0): X step 12.3 becomes 12, residue
		/// 0.3, and currentPos.X is 1.20.
		/// </summary>
		private void WriteMove(LORDERIAPointEx StartPos, LORDERIAPointEx EndPos, double scale)
		{
			double move_x = (EndPos.X - StartPos.X) * scale;
			double move_y = (EndPos.Y - StartPos.Y) * scale;

			move_x -= this.errX;
			double round_x = Math.Round(move_x);
			this.errX = move_x - round_x;

			move_y -= this.errY;
			double round_y = Math.Round(move_y);
			this.errY = move_y - round_y;

			if(round_x!=0 || round_y!=0)
			{
				this.fileStreamWriter.WriteLine("move {0}, {1}", 
					(int)round_x,
					(int)round_y);
			}
			currentPos.X =  (EndPos.X - (float)this.errX/scale);
			currentPos.Y =  (EndPos.Y - (float)this.errY/scale);
		}

		/// <summary>
		/// Same rounding and residue handling as WriteMove, but writes a pen-down "draw" line.
		/// </summary>
		private void WriteDraw(LORDERIAPointEx StartPos, LORDERIAPointEx EndPos, double scale)
		{
			double move_x = (EndPos.X - StartPos.X) * scale;
			double move_y = (EndPos.Y - StartPos.Y) * scale;

			move_x -= this.errX;
			double round_x = Math.Round(move_x);
			this.errX = move_x - round_x;

			move_y -= this.errY;
			double round_y = Math.Round(move_y);
			this.errY = move_y - round_y;

			if(round_x!=0 || round_y!=0)
			{
				this.fileStreamWriter.WriteLine("draw {0}, {1}", 
					(int)round_x,
					(int)round_y);
			}
			currentPos.X =  (EndPos.X - (float)this.errX/scale);
			currentPos.Y =  (EndPos.Y - (float)this.errY/scale);
		}
		/// <summary>
		/// Emits a counter-clockwise arc as one or more "ARC" lines, each giving the chord from the
		/// piece's start to its end and the offset from its start to the centre, scaled but not
		/// rounded. Radii that scale to 1e-9 or less are skipped. Residues and currentPos are left
		/// untouched.
		/// </summary>
		private void WriteARC(double startAng, double endAng,
			LORDERIAPointEx center, double radius, double scale)
		{
			if((radius*scale) > 0.000000001)
			{
				double angle = endAng - startAng;
				
				// A negative span is taken as wrapping past 2π, so the arc still runs
				// counter-clockwise.
				if(angle < 0)
				{
					angle = angle + 2.0 * Math.PI; //< 0 condition So anticlock wise
				}

				// Spans over 90° are split recursively: the part up to endAng - 90° is written
				// first, then the final 90° from there. For example, 0 to 2π yields (0, π/2),
				// (π/2, π), (π, 3π/2) and (3π/2, 2π).
				if(angle > 90.0*Math.PI/180.0)
				{
					double endPointAngle = endAng - 90.0*Math.PI/180.0;
					if(endPointAngle < 0)
					{
						endPointAngle = endPointAngle + 2.0 * Math.PI;
						if(startAng < 0 )
							startAng = startAng + 2* Math.PI;
					}
					this.WriteARC(startAng, endPointAngle, center, radius,scale);
					// When the split point lies between 3π/2 and 2π and endAng lies between 0 and
					// π/2, the split point is moved down by 2π so the last piece runs up to
					// endAng.
					if( endPointAngle < 2*Math.PI && endPointAngle > ((3*Math.PI)/2) && endAng < Math.PI/2 && endAng > 0 )
					{
						endPointAngle = endPointAngle - 2*Math.PI;
					}
					startAng = endPointAngle;
				}
 
				double x1Pos = center.X + radius * Math.Cos(startAng) ;
				double y1Pos = center.Y + radius * Math.Sin(startAng) ;
				double x2Pos = center.X  + radius * Math.Cos(endAng) ;
				double y2Pos = center.Y  + radius * Math.Sin(endAng) ; 
				// No line is written when the piece's two end points are exactly equal.
				if( (x1Pos - x2Pos != 0) || (y1Pos - y2Pos != 0))
				{
					this.fileStreamWriter.WriteLine("ARC {0}, {1}, {2}, {3}", 
						(x2Pos - x1Pos) * scale, 
						(y2Pos - y1Pos) * scale, 
						(center.X - x1Pos) * scale,
						(center.Y - y1Pos) * scale);
				}
			}
			return;
		}

		/// <summary>
		/// Recursively flattens an insert into clones of its block entities, each transformed by
		/// subtracting the block base point, scaling, rotating, and adding the insertion point, in
		/// that order. Nested inserts are expanded first, and the entities they appended are then
		/// transformed again by this insert, so inner transforms apply before outer ones.
		/// </summary>
		private void ExtractInsertEntities( 
			ref ArrayList insArray, 
			ref LORDERIAInsert entity)
		{
			try
			{
				if(entity!=null)
				{
					LORDERIABlock blockEty = entity.BlockEty;
					if(blockEty!=null)
					{
						foreach(LORDERIAEntity blockEntityDummy in blockEty.EntityList)
						{
							LORDERIAEntity newTempEty = (LORDERIAEntity)blockEntityDummy.Clone();
							if(newTempEty.EntityType == EN_EntityType.INSERT)
							{
								LORDERIAInsert newEty = (LORDERIAInsert)newTempEty;
								int count = insArray.Count;
								this.ExtractInsertEntities(ref insArray, ref newEty);
								int count1 = insArray.Count;
								for(int i=count ; i < count1 ; i++)
								{
									LORDERIAEntity tempEty = (LORDERIAEntity)insArray[i];
									tempEty.SetNewPos(blockEty.BasePoint,new LORDERIAPointEx());
									tempEty.SetNewScaleFac(entity.ScaleFactorX,entity.ScaleFactorY);
									tempEty.SetNewAngle(entity.RotationAngle);
									tempEty.SetNewPos(new LORDERIAPointEx(),entity.InsertionPoint);
								}
							}
							else
							{

								newTempEty.SetNewPos(blockEty.BasePoint,new LORDERIAPointEx());
								newTempEty.SetNewScaleFac(entity.ScaleFactorX,entity.ScaleFactorY);
								newTempEty.SetNewAngle(entity.RotationAngle);
								newTempEty.SetNewPos(new LORDERIAPointEx(),entity.InsertionPoint);

								insArray.Add(newTempEty);
							}
						}
					}

				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.ExtractInsertEntities() : " + ex.Message);

			}
		}

		/// <summary>
		/// Converts a run of TrueType quadratic points into cubic Béziers and draws them. Between
		/// two consecutive off-curve points lies an implied on-curve midpoint. Example for off A,
		/// off B, on C: pieces (current, A, mid of A and B) and then (current, B, C). Each piece
		/// starts from a clone of CurrentPos, and k ends just past the on-curve point.
		/// </summary>
		private void ExtractPolyDrawBezier(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale)
		{
			LORDERIAPointEx[] ctrlPointer = new LORDERIAPointEx[3];
			LORDERIAPointEx[] ctrlPoints = new LORDERIAPointEx[4];
			LORDERIAEntity deg3BezierEty = null;

			while(((LORDERIAPointEx)polyEty.PointList[k+1]).PointType != EN_PointType.ONCURVE_QSPLINETO)
			{
				ctrlPointer[0] = (LORDERIAPointEx)CurrentPos.Clone();
				ctrlPointer[1] = (LORDERIAPointEx)polyEty.PointList[k];
				ctrlPointer[2] = new LORDERIAPointEx();

				ctrlPointer[2].X =(((LORDERIAPointEx)polyEty.PointList[k]).X +
					((LORDERIAPointEx)polyEty.PointList[k+1]).X)/2.0;
				ctrlPointer[2].Y =(((LORDERIAPointEx)polyEty.PointList[k]).Y +
					((LORDERIAPointEx)polyEty.PointList[k+1]).Y)/2.0;
				LORDERIAUtility.MakeBezierFromQBSpline(ctrlPointer, ctrlPoints);
				deg3BezierEty = new LORDERIADeg3Bezier(ctrlPoints);
				this.WriteEntityDeg3Bezier(ref deg3BezierEty, ref CurrentPos, scale);
				k++;
			}
			ctrlPointer[0] = (LORDERIAPointEx)CurrentPos.Clone();
			ctrlPointer[1] = (LORDERIAPointEx)polyEty.PointList[k++];
			ctrlPointer[2] = (LORDERIAPointEx)polyEty.PointList[k++];

			LORDERIAUtility.MakeBezierFromQBSpline(ctrlPointer, ctrlPoints);

			deg3BezierEty = new LORDERIADeg3Bezier(ctrlPoints);
			this.WriteEntityDeg3Bezier(ref deg3BezierEty, ref CurrentPos, scale);
			return;			
		}

		/// <summary>
		/// Draws one straight segment from CurrentPos to point k and advances k by one.
		/// </summary>
		private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale)
		{
			LORDERIAEntity drawEty = new LORDERIALine();
			((LORDERIALine)drawEty).StartPoint.X = CurrentPos.X;
			((LORDERIALine)drawEty).StartPoint.Y = CurrentPos.Y;
			((LORDERIALine)drawEty).EndPoint.X =   polyEty[k].X;
			((LORDERIALine)drawEty).EndPoint.Y =   polyEty[k].Y;
			this.WriteEntityLine(ref drawEty, ref CurrentPos, scale);
			k++;
			return;			
		}

		

		/// <summary>
		/// Splits MText into TextInfo runs, each with its own font, style, height and width.
		/// Pending text is flushed into a run whenever formatting changes. Outside braces, text
		/// uses the style's font, style bits and the border height. Inside braces, it uses the
		/// font, style bits and height set by format codes. For codes not handled below, only the
		/// code letter is skipped, so any argument text after it becomes part of the string.
		/// </summary>
		private ArrayList ExplodeMTextString(ref ETLMText ety)
		{
			LORDERIAStyle  style = null;

			{
				string textStyle = ety.TextStyle.ToLower();
				ArrayList styleList = this.docAccessInterface.GetObjectList(EN_ListType.STYLE);
				foreach(LORDERIAStyle tempStyle in styleList)
				{
					if(tempStyle.StyleName.ToLower() == textStyle)
					{
						style = tempStyle;
						break;
					}
				}
			}
			// An MText whose style name is not in the STYLE list uses txt.shx at full width.
			if(style == null)
			{
				style = new LORDERIAStyle();
				style.PrimaryFontName = "txt.shx";
				style.WidthFactor = 1.0;
			}

			string sourceStr = ety.TextString;
			ArrayList destTxtList = new ArrayList();

			// Initializing with Regular font....
			FontStyle fontStyle = FontStyle.Regular;
			// The TrueType style bits are read only when the style font is a ".ttf" file under the
			// Windows font folder. Other fonts start as Regular.
			string fontPath = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + style.PrimaryFontName;

			if(style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
			{ 
				fontStyle = CreateFontStyleFromTtfFile(fontPath);
			}
			double borderHeight ;
			// The style's text height wins unless it is zero, in which case the entity's height is
			// used.
			if(style.TextHeight == 0)
			{
				borderHeight = ety.TextHeight;
			}
			else
			{
				borderHeight = style.TextHeight;
			}

			string cString = "";
			double Cheight = ety.TextHeight;
			double Cwidth = style.WidthFactor;
			bool fillByDefault = true;
			bool newLine = false;
			string fontName = style.PrimaryFontName;
			FontStyle cFStyle = fontStyle;
			int charset = 0;
			for(int i=0;i<sourceStr.Length;i++)
			{
				if(sourceStr[i]=='\\')
				{

					i++;
					switch((sourceStr[i]))
					{
						case 'L':
						{
							if(cString!="")
							{
								if(charset != 0)
									cString = ConvertToUnicode(cString,charset);
								TextInfo txtInfo = new TextInfo(
									fontName,cFStyle,cString,
									Cheight,
									Cwidth,newLine);
								destTxtList.Add(txtInfo);
								cString = "";
								newLine = false;
							}
							cFStyle |= FontStyle.Underline;
							break;
						}
						case 'l':
						{
							if(cString!="")
							{
								if(charset != 0)
									cString = ConvertToUnicode(cString,charset);
								TextInfo txtInfo = new TextInfo(
									fontName,cFStyle,cString,
									Cheight,
									Cwidth,newLine);
								destTxtList.Add(txtInfo);
								cString = "";
								newLine = false;	
							}
							cFStyle &= ~FontStyle.Underline;
							break;
						}
						case 'U':
						{
							if(charset == 0)
							{
								// After \U+, the next four characters are read as hex. For
								// example, \U+0041 adds 'A'. When a charset is active, the marker
								// is kept literally for ConvertToUnicode. i is left on the last
								// hex digit, and the loop increment moves past it.
								cString += (char)(System.Convert.ToInt16(
									sourceStr.Substring(i+2,4),16));
							}
							else
							{
								cString += "\\U+"+sourceStr.Substring(i+2,4);
							}
							i+=5;
							break;
						}
						case 'P':
						{
							if(charset != 0)
								cString = ConvertToUnicode(cString,charset);
							// \P always ends the current run, even an empty one, and flags the
							// next run as starting a new line. An empty paragraph therefore still
							// produces a line.
							if(fillByDefault == true)
							{
								TextInfo txtInfo = new TextInfo(
									style.PrimaryFontName,fontStyle,
									cString,borderHeight,
									style.WidthFactor,newLine);
								newLine = true;
								destTxtList.Add(txtInfo);
								cString ="";
							}
							else
							{
								TextInfo txtInfo = new TextInfo
									(fontName,cFStyle,cString,Cheight,
									Cwidth,newLine);
								newLine = true;
								destTxtList.Add(txtInfo);
								cString ="";
							}
							break;
						}
						case 'H':
						{
							if(cString!="")
							{
								if(charset != 0)
									cString = ConvertToUnicode(cString,charset);
								TextInfo txtInfo = new TextInfo
									(fontName,cFStyle,cString,Cheight,
									Cwidth,newLine);
								destTxtList.Add(txtInfo);
								cString = "";
								newLine = false;
							}
							i++;
							int curIdNo = sourceStr.IndexOf(';',i);
							// A \H value with an 'x' suffix multiplies the current height; any
							// other value replaces it.
							if(sourceStr[curIdNo-1]=='x')
								Cheight *= System.Convert.ToDouble(
									sourceStr.Substring(i,curIdNo-i-1));
							else
								Cheight = System.Convert.ToDouble(
									sourceStr.Substring(i,curIdNo-i));
							i = curIdNo;
							break;
						}
						case 'F':
						{
							if(cString!="")
							{
								if(charset != 0)
									cString = ConvertToUnicode(cString,charset);
								TextInfo txtInfo = new TextInfo
									(fontName,cFStyle,cString,Cheight,
									Cwidth,newLine);
								destTxtList.Add(txtInfo);
								cString = "";
								newLine = false;
							}
							i++;
							fontName = "";
							while(sourceStr[i]!=';')
							{
								fontName	+=	sourceStr[i];
								i++;
							}
							break;
						}
						case 'f':
						{
							if(cString!="")
							{
								if(charset != 0)
									cString = ConvertToUnicode(cString,charset);
								TextInfo txtInfo = new TextInfo
									(fontName,cFStyle,cString,Cheight,
									Cwidth,newLine);
								destTxtList.Add(txtInfo);
								cString = "";
								newLine = false;
							}
							// \f has the form name|bN|iN|cN|pN;. The bold and italic digits are
							// read at fixed distances after the name, the charset number runs to
							// the next '|', and the rest up to ';' is skipped. For example,
							// \fArial|b1|i0|c0|p34; sets bold, clears italic and sets charset 0.
							i++;
							fontName = "";
							while(sourceStr[i]!='|')
							{
								fontName	+=	sourceStr[i];
								i++;
							}
							i+=2;
							if(sourceStr[i]=='1')
								cFStyle |= FontStyle.Bold;
							else
								cFStyle &= ~FontStyle.Bold;
							i+=3;
							if(sourceStr[i]=='1')
								cFStyle |= FontStyle.Italic;
							else
								cFStyle &= ~FontStyle.Italic;
							i+=3;
							int curIdNo	= sourceStr.IndexOf('|',i);
							charset = Convert.ToInt32(sourceStr.Substring(i,curIdNo-i));
							i=curIdNo;
							i+=2;
							curIdNo = sourceStr.IndexOf(';',i);
							i=curIdNo;
							break;
						}
						case '{':
						{
							cString += '{';
							break;
						}
						case '}':
						{
							cString += '}';
							break;
						}
						default:
							break;
					}
				}
				else
				{
					// An unescaped '{' flushes pending text in the default style and resets the
					// height to the border height. The font name and style bits carry over from
					// earlier codes.
					if(sourceStr[i]=='{')
					{
						fillByDefault = false;
						if(cString!="")
						{
							if(charset != 0)
								cString = ConvertToUnicode(cString,charset);
							TextInfo txtInfo		= new TextInfo(
								style.PrimaryFontName,
								fontStyle,
								cString,borderHeight,
								style.WidthFactor,newLine);
							destTxtList.Add(txtInfo);
							cString = "";
							newLine = false;
						}
						Cheight = borderHeight;
					}
					else if(sourceStr[i]=='}')
					{
						// '}' flushes the group's text and restores the default style bits.
						// fontName is not reset here.
						if(cString!="")
						{
							if(charset != 0)
								cString = ConvertToUnicode(cString,charset);
							TextInfo txtInfo			= new TextInfo
								(fontName,cFStyle,cString,Cheight,
								Cwidth,newLine);
							destTxtList.Add(txtInfo);

							cString = "";
							newLine = false;
						}
						fillByDefault	= true;
						cFStyle		= fontStyle;
					}
					else
					{
						
						cString	+=	sourceStr[i];
					}
				}
			}
			// Text left after the last character is flushed in whichever style is active at the
			// end, default or group.
			if(cString!="")
			{
				if(fillByDefault == true)
				{
					if(charset != 0)
						cString = ConvertToUnicode(cString,charset);
					TextInfo txtInfo			= new TextInfo(
						style.PrimaryFontName,
						fontStyle,
						cString,borderHeight,
						style.WidthFactor,newLine);
					destTxtList.Add(txtInfo);
				}
				else
				{
					if(charset != 0)
						cString = ConvertToUnicode(cString,charset);
					TextInfo txtInfo		= new TextInfo(
						fontName,cFStyle,cString,Cheight,
						Cwidth,newLine);
					destTxtList.Add(txtInfo);
				}
				
			}
			return destTxtList;
		}

		/// <summary>
		/// Reinterprets text whose characters hold single code-page bytes. Each character is
		/// truncated to a byte, decoded from the code page for the charset into UTF-16, and rebuilt
		/// from little-endian byte pairs. Literal \U+XXXX markers become the character they name.
		/// </summary>
		private string ConvertToUnicode(string text,int charset)
		{
			string retstr = "";
			int txtIndex =0;
			int unicodeIndex = text.IndexOf("\\U+",txtIndex);
			if(unicodeIndex < 0)
			{
				int size = text.Length;
				byte[] srcByte = new byte[size];
				for(int i=0; i<size; i++)
				{
					srcByte[i] = (byte)(text[txtIndex+i]);
				}
				byte[] dstByte = System.Text.Encoding.Convert(
					System.Text.Encoding.GetEncoding(LORDERIA.TTF.TTFUtil.CharSet2CodePage(charset)),
					System.Text.Encoding.GetEncoding("UTF-16"),srcByte);
				for(int i =0; i<dstByte.Length; i+=2)
				{
					retstr += (char)(dstByte[i+1]*256+dstByte[i]);
				}
			}
			else
			{
				// Example "ab\U+0041c": "ab" is decoded through the code page, 'A' is appended,
				// txtIndex skips the seven-character marker, and the tail "c" is converted by the
				// recursive call.
				while(unicodeIndex >= 0)
				{
					int msize = unicodeIndex - txtIndex;
					byte[] srcByte = new byte[msize];
					for(int i=0; i<msize; i++)
					{
						srcByte[i] = (byte)(text[txtIndex+i]);
					}
					byte[] dstByte = System.Text.Encoding.Convert(
						System.Text.Encoding.GetEncoding(LORDERIA.TTF.TTFUtil.CharSet2CodePage(charset)),
						System.Text.Encoding.GetEncoding("UTF-16"),srcByte);
					for(int i =0; i<dstByte.Length; i+=2)
					{
						retstr += (char)(dstByte[i+1]*256+dstByte[i]);
					}
					// Literal \U+XXXX markers are decoded inline, and the text after the last
					// marker is converted as well.
					retstr += (char)(System.Convert.ToInt16(text.Substring(unicodeIndex+3,4),16));
					txtIndex = unicodeIndex + 7;
					unicodeIndex = text.IndexOf("\\U+",unicodeIndex+1);
				}
				retstr += ConvertToUnicode(text.Substring(txtIndex),charset);
			}
			return retstr;
		}

		#endregion "Auxillary_Functions"
	}
}
