using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using System.Globalization;
using LORDERIA.ObjectLibrary;
using System.Drawing;
using LORDERIA.TTF;
using LORDERIA.TTF.TTFDataStructures;

using LORDERIA.Conversion.Fonts.FNT;
using LORDERIA.Text.Shx2Fnt;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Collections.Generic;

using LORDERIA.ObjectLibrary.Algorithm;

namespace LORDERIA.Writer.LOGO
{
	public class LOGOWriter : FileWriter
	{

		/// <summary>
		/// Largest value one command can hold on either axis. Longer steps are split into several
		/// commands of at most this size, each with the sign of the step.
		/// </summary>
		const double MaxXWritingLimit = 32767;
		const double MaxYWritingLimit = 32767;

		ArrayList patList;

		private StreamWriter fileStreamWriter = null;
		private LORDERIAHeader headerInfo;
		/// <summary>
		/// Square of the smallest step the output format can show, set by AdjeustSmallestStep.
		/// Steps whose squared X and Y parts are both below it are not written, so no "move 0, 0"
		/// or "draw 0, 0" lines appear.
		/// </summary>
		private double smallestStepSquared = 0;
		/// <summary>
		/// Rounding remainders carried from one written step to the next, shared by all move, draw
		/// and point writers. Any writer that rounds without adding these in and updating them
		/// afterwards makes the plotted position drift away from the drawing.
		/// </summary>
		private double errorX=0;
		private double errorY=0;

		[DllImport("gdi32")]
		private static extern int GetCharABCWidths(IntPtr hDC, int uFirstChar, int uLastChar, ref ABC lpabc);
		[DllImport("gdi32")]
		public static extern IntPtr CreateDC(
			string lpDriverName, //  pointer to driver name
			string lpDeviceName, //  pointer to device name
			string lpOutput, //  pointer to port name
			IntPtr devMode  //  pointer to initialization data
			); 
		[DllImport("user32.dll")]
		public static extern IntPtr GetDesktopWindow();
		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr ptr); 
		[DllImport("user32")]
		public static extern int ReleaseDC(
			int hwnd, // handle to window
			int hdc   // handle to DC
			);

		[DllImport("gdi32")]
		private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);  
		[DllImport("gdi32")]
		public static extern IntPtr DeleteObject(IntPtr hObject); 
		[DllImport("gdi32")]
		public static extern IntPtr DeleteDC(IntPtr hDC); 
		[DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
		public static extern int GetTextMetrics(IntPtr hDC, ref TEXTMETRIC lpMetrics); 
		[DllImport("gdi32.dll")]
		private static extern uint GetGlyphOutline(IntPtr hdc, uint uChar, uint uFormat, out GLYPHMETRICS lpgm, uint cbBuffer, IntPtr lpvBuffer, ref MAT2 lpmat2);
	

		public LOGOWriter() : base()
		{
			ExportFileType = "LOGO";
		}

		protected override void SetDefaults()
		{
			FileName = docAccessInterface.GetHeader().ExportFileName;
			RealTime = docAccessInterface.GetHeader().RealTime;
			ScaleFactor = docAccessInterface.GetHeader().ScaleFactor;
		}

		protected override void BeforeWriteEntityList()
		{
			// Order matters. The number format must be set before the header is written, because
			// the header prints with it, and before the smallest step is derived, because that is
			// read from it.
			AdjustWritingNumberFormat();
			WriteHeader();
			AdjeustSmallestStep();
		}

		protected override void BeforeExportFile()
		{
			currentPos.X = currentPos.Y = 0;
		}

		protected override bool OutputStreamAvailable()
		{
			return (fileStreamWriter!=null);
		}

		protected override bool OpenFileStream()
		{
			bool ret=false;
			try
			{
				// A stream left open from an earlier export is closed before a new one is made.
				if(fileStreamWriter!=null) fileStreamWriter.Close();
				// An empty file name leaves no stream but still returns true.
				// OutputStreamAvailable then reports false.
				if(FileName!="") fileStreamWriter=new StreamWriter(FileName);
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("FileWriter.CreateFileStream() : " + ex.Message);
				if (fileStreamWriter != null ) fileStreamWriter.Close();
				fileStreamWriter = null;
				ret=false;
			}
			return ret;
		}

		protected override void CloseFileStream()
		{
			if (fileStreamWriter != null )fileStreamWriter.Close();
		}


		//Entity Writers.
		protected override bool WriteEntityLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;

			LORDERIALine lineEntity=(LORDERIALine)entity;
			float xStartPoint=(float)(lineEntity.StartPoint.X);
			float yStartPoint=(float)(lineEntity.StartPoint.Y);
			lineEntity.StartPoint.X=xStartPoint;
			lineEntity.StartPoint.Y=yStartPoint;
			float xEndPoint=(float)(lineEntity.EndPoint.X);
			float yEndPoint=(float)(lineEntity.EndPoint.Y);
			lineEntity.EndPoint.X=xEndPoint;
			lineEntity.EndPoint.Y=yEndPoint;

			try
			{
				double errorx=(lineEntity.StartPoint.X - CurrentPos.X) * scale;
				double errory=(lineEntity.StartPoint.Y - CurrentPos.Y) * scale;
				double dx=(lineEntity.EndPoint.X - lineEntity.StartPoint.X) *scale;
				double dy=(lineEntity.EndPoint.Y - lineEntity.StartPoint.Y) *scale;

				WriteMove(errorx, errory);
				WriteDraw(dx, dy);

				CurrentPos.X = lineEntity.EndPoint.X;
				CurrentPos.Y = lineEntity.EndPoint.Y;
				ret = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityLine() : " + ex.Message);
			}
			return ret;
		}

		protected override bool WriteEntityArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			LORDERIAArc arcEntity=(LORDERIAArc)entity;

			try
			{

				// CCW arcs use the angles as stored. Any other direction is sent through the
				// clockwise writer with start and end swapped.
				if(arcEntity.Direction == EN_EllipseDirection.CCW)
				{
					double startAng;
					double endAng;

					//For ccw.
					startAng=arcEntity.StartParam;
					endAng=arcEntity.EndParam;

					// A span of one full turn or more is reduced to exactly one turn starting at
					// the start angle wrapped into [0, 2π). C# % keeps the sign of the dividend,
					// hence the explicit + 2π for negative remainders.
					if(Math.Abs(arcEntity.EndParam - arcEntity.StartParam) >= 2* Math.PI)
					{
						startAng = (arcEntity.StartParam % (2*Math.PI) ) >=0 ? arcEntity.StartParam %  (2*Math.PI) :  2* Math.PI + arcEntity.StartParam %  (2*Math.PI);
						if(arcEntity.EndParam > arcEntity.StartParam)
							endAng = startAng + 2* Math.PI;
						else endAng = (arcEntity.EndParam %  (2*Math.PI) ) >=0 ? arcEntity.EndParam %  (2*Math.PI) :  2* Math.PI + arcEntity.EndParam %  (2*Math.PI);
					}
					// The end is lifted one turn above a smaller start, so the CCW sweep always
					// runs upward. For example start 5.5 and end 0.5 give end 0.5 + 2π ≈ 6.78.
					endAng = endAng < startAng ? 2* Math.PI + endAng : endAng;

					double xStart = arcEntity.CenterPoint.X + (arcEntity.Radius * Math.Cos(startAng));
					double yStart = arcEntity.CenterPoint.Y + (arcEntity.Radius * Math.Sin(startAng));
					double xEnd   = arcEntity.CenterPoint.X + (arcEntity.Radius * Math.Cos(endAng));
					double yEnd   = arcEntity.CenterPoint.Y + (arcEntity.Radius * Math.Sin(endAng));

					// The arc writers draw from the pen position, so the pen is moved to the arc's
					// computed start first.
					double errorx = (xStart - CurrentPos.X) * scale;
					double errory = (yStart - CurrentPos.Y) * scale;
					

					WriteMove(errorx, errory);
					WriteARC(startAng, endAng, arcEntity.CenterPoint, arcEntity.Radius,scale);
			
					// The pen ends at the computed end point on the arc. This can differ from
					// where the rounded commands put it; the carried remainders account for that
					// on later steps.
					CurrentPos.X = xEnd;
					CurrentPos.Y = yEnd;
				}
				else
				{
					// The arc is cloned so swapping the angles does not change the caller's
					// entity.
					LORDERIAArc cwArc=(LORDERIAArc)arcEntity.Clone();
					double temp=cwArc.StartParam;
					// The stored end becomes the start of the clockwise sweep. One turn is taken
					// off values above 2π so that WriteARC_CW works within a single turn.
					cwArc.StartParam = cwArc.EndParam > 2*Math.PI ? cwArc.EndParam- 2*Math.PI:cwArc.EndParam;
					cwArc.EndParam=temp;

					double xStart = cwArc.CenterPoint.X + (cwArc.Radius * Math.Cos(cwArc.StartParam));
					double yStart = cwArc.CenterPoint.Y + (cwArc.Radius * Math.Sin(cwArc.StartParam));
					double xEnd   = cwArc.CenterPoint.X + (cwArc.Radius * Math.Cos(cwArc.EndParam));
					double yEnd   = cwArc.CenterPoint.Y + (cwArc.Radius * Math.Sin(cwArc.EndParam));

					double errorx = (xStart - CurrentPos.X) * scale;
					double errory = (yStart - CurrentPos.Y) * scale;

					WriteMove(errorx, errory);
					WriteARC_CW(cwArc.StartParam, cwArc.EndParam, cwArc.CenterPoint, cwArc.Radius,scale);					
					CurrentPos.X = xEnd;
					CurrentPos.Y = yEnd;
				}
				
				ret = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityArc() : " + ex.Message);
			}
			return ret;
		}

		protected override bool WriteEntityCircle(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIACircle cirEntity=(LORDERIACircle)entity;

				double x=cirEntity.CenterPoint.X+ cirEntity.Radius;
				double y=cirEntity.CenterPoint.Y;

				double errorx=(x - CurrentPos.X) * scale;
				double errory=(y - CurrentPos.Y) * scale;			

				WriteMove(errorx,  errory);
				WriteARC(0,Math.PI * 2,cirEntity.CenterPoint, cirEntity.Radius,scale);

				CurrentPos.X = cirEntity.CenterPoint.X + cirEntity.Radius;
				CurrentPos.Y = cirEntity.CenterPoint.Y;
				ret = true;

			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityCircle() : " + ex.Message);
			}
			return ret;
		}

		protected override bool WriteEntityPoint(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;

			try
			{
				const double maxLogoSize = 32767;
				const double minStepSize = 0; 
				LORDERIAPoint pointEntity = (LORDERIAPoint)entity;
				double x = pointEntity.PointLoc.X;
				double y = pointEntity.PointLoc.Y;
				double dx = (x - CurrentPos.X) * scale;  //Error for moving in x direction
				double dy = (y - CurrentPos.Y) * scale;  //Error for moving in y direction

				// The threshold is tested before the rounding remainder is added, unlike
				// WriteMove(point, point). The error terms are updated the same way, though, so
				// later steps still make up the difference.
				if (dx * dx >= smallestStepSquared || dy * dy >= smallestStepSquared) 
				{
					firstMove = false;
					dx += errorX;
					dy += errorY;

					//Round
					double dxTrim = Convert.ToDouble(dx.ToString(numberFormat));
					double dyTrim = Convert.ToDouble(dy.ToString(numberFormat));
					errorX = dx - dxTrim;
					errorY = dy - dyTrim;

					dx = dxTrim;
					dy = dyTrim;

					// A point that rounds onto the current pen position writes nothing and reports
					// failure. CurrentPos is not updated in that case.
					if(dx==0 && dy==0) return false;

					//Write using multiple commands if the distance is too wide for Logo format
					double tempDx = dx;
					double tempDy = dy;
					double xAbsMax = maxLogoSize;
					double yAbsMax = maxLogoSize;
					if (tempDx < 0) xAbsMax = -xAbsMax;
					if (tempDy < 0) yAbsMax = -yAbsMax;
				
					while ((tempDx != 0) || (tempDy != 0)) 
					{
						bool moveOccurred = false;
						double wx = 0;
						double wy = 0;
						if (Math.Abs(tempDx) > minStepSize) 
						{
							moveOccurred = true;
							if (Math.Abs(tempDx) > Math.Abs(xAbsMax)) 
							{
								wx = xAbsMax;
								tempDx -= xAbsMax;
							} 
							else 
							{
								wx = tempDx;
								tempDx = 0;
							}
						}
						if (Math.Abs(tempDy) > minStepSize) 
						{
							moveOccurred = true;
							if (Math.Abs(tempDy) > Math.Abs(yAbsMax)) 
							{
								wy = yAbsMax;
								tempDy -= yAbsMax;
							} 
							else 
							{
								wy = tempDy;
								tempDy = 0;
							}
						}
					
						if (moveOccurred == false) break; //Nothing to write. exit the loop to prevent infinite loop
						
						// A long jump is split into move commands; only the last piece is written
						// as "point", so the mark lands at the target.
						if (tempDx == 0 && tempDy == 0)
						{
							fileStreamWriter.WriteLine("point {0}, {1}", new string[] {wx.ToString(numberFormat), wy.ToString(numberFormat)});
						}
						else
						{
							fileStreamWriter.WriteLine("move {0}, {1}", new string[] {wx.ToString(numberFormat), wy.ToString(numberFormat)});
						}
					}
				}

				CurrentPos.X = x;
				CurrentPos.Y = y;
				ret = true;

			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityCircle() : " + ex.Message);
			}

			return ret;
		}

		protected override bool WriteEntityInsert(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			ArrayList insList=new ArrayList();
			LORDERIAInsert insEtyPt=(LORDERIAInsert)entity;
			ExtractInsertEntities(ref insList,ref insEtyPt);
		
			foreach(LORDERIAEntity ety in insList)
			{
				LORDERIAEntity entyCopy=ety;
				WriteEntity(ref entyCopy);
			}
		
			insList.Clear();

			return ret;
		}
		
		protected override bool WriteEntityUnKnown(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIAUnKnown unKnown=(LORDERIAUnKnown)entity;
				// Unknown entities are kept in the output as a "!" comment with their group code
				// and first two values.
				fileStreamWriter.WriteLine("!{0} : POS [{1}, {2}]",unKnown.UnknownGroupCode, unKnown[0], unKnown[1] );
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityUnKnown() : " + ex.Message);
			}
			return ret;
		}


		protected override bool WriteEntityLWPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				double tolerance = -1;
				bool applySmoothing = docAccessInterface.GetHeader().PolylineSmooth;
				if (applySmoothing) 
				{
					tolerance = CalculateCurveFitTolerance();
				}

				ETLLWPolyLine lwPolyLineEty=(ETLLWPolyLine)entity;
				// Points of touching lines are gathered into one run so they can be written, and
				// smoothed, as a single path.
				bool pointsArrayIsEmpty=true;
				LORDERIAPointEx tempPoint=null;
				ArrayList pointsHolder = new ArrayList();
				foreach(LORDERIAEntity ety in lwPolyLineEty.EntityList)
				{
					if(ety is LORDERIALine)
					{
						if(pointsArrayIsEmpty)
						{
							LORDERIAPointEx p = (LORDERIAPointEx)((LORDERIALine)ety).StartPoint.Clone();
							tempPoint=p;
							pointsHolder.Add(p);
							pointsArrayIsEmpty=false;
						}
						// Lines join a run only when the start equals the previous end exactly,
						// with no tolerance. Any gap, however small, ends the run.
						if(PointsEqual(tempPoint, ((LORDERIALine)ety).StartPoint))
						{
							tempPoint = (LORDERIAPointEx)((LORDERIALine)ety).EndPoint.Clone();
							pointsHolder.Add(tempPoint);
						}
						else
						{
							// The run is flushed when a line does not connect to it. The
							// non-connecting line starts the next run.
							if (applySmoothing) 
							{
								WritePointListAfterSmoothing(pointsHolder, tolerance, CurrentPos, scale);
							} 
							else 
							{
								WritePointList(pointsHolder, CurrentPos, scale);
							}
							tempPoint = (LORDERIAPointEx)((LORDERIALine)ety).EndPoint.Clone();
							pointsHolder.Add((LORDERIAPointEx)((LORDERIALine)ety).StartPoint.Clone());
							pointsHolder.Add(tempPoint);
						}
					}
					else
					{
						// Any non-line entity flushes the current run first, so the output stays
						// in drawing order.
						if (applySmoothing) 
						{
							WritePointListAfterSmoothing(pointsHolder, tolerance, CurrentPos, scale);
						} 
						else 
						{
							WritePointList(pointsHolder, CurrentPos, scale);
						}
						pointsArrayIsEmpty=true;

						LORDERIAEntity tempEty = ety;
						WriteEntity(ref tempEty);
					}
				}
				if (applySmoothing) 
				{
					WritePointListAfterSmoothing(pointsHolder, tolerance, CurrentPos, scale);
				} 
				else 
				{
					WritePointList(pointsHolder, CurrentPos, scale);
				}
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityLWPolyLine() : " + ex.Message);
			}
			return ret;
		}

		protected override bool WriteEntityPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAPolyLine polylineEty = (LORDERIAPolyLine)entity.Clone();
				
				double tolerance = -1;
				bool applySmoothing = docAccessInterface.GetHeader().PolylineSmooth;
				
				if (applySmoothing) 
				{
					tolerance = CalculateCurveFitTolerance();
				}

				ArrayList pointHolder = new ArrayList();
				ArrayList newVertArray = new ArrayList();

				//Loop through each LORDERIAVertex, grab all same level non-bulged vertices,
				//smooth them and then write them before any bulged vertices

				for (int i=0; i < polylineEty.VerticesAray.Count; i++) 
				{
					// Vertices with flag 16 are skipped, so only the vertices given in the drawing
					// are written.
					if (((LORDERIAVertex)(polylineEty.VerticesAray[i])).Flag==16) continue; //Ignore if its a curve fit vertix
					
					if (((LORDERIAVertex)(polylineEty.VerticesAray[i])).Vertex.Buldge==0)
					{
						pointHolder.Add(new LORDERIAPointEx( ((LORDERIAVertex)(polylineEty.VerticesAray[i])).Vertex.X, 
							((LORDERIAVertex)(polylineEty.VerticesAray[i])).Vertex.Y));
					}
					else 
					{
						//This point is a bulged vertix
						if (applySmoothing && (pointHolder.Count > 4) ) 
						{
							pointHolder = SmoothPointList(pointHolder, tolerance, 4); //Smooth the grabbed points
						}

						//Put the smoothed points into the new list
						foreach (LORDERIAPointEx point in pointHolder) 
						{
							LORDERIAVertex vert = new LORDERIAVertex(point.X, point.Y); //as non bulged vertix
							newVertArray.Add(vert);
						}
						// The bulged vertex keeps its bulge, so the segment that starts at it is
						// later written as an arc.
						newVertArray.Add(((LORDERIAVertex)(polylineEty.VerticesAray[i])).Clone()); //Add the bulged vertix
						pointHolder.Clear(); //Clear the holder for next sequence of points
					}
				}

				if (applySmoothing && (pointHolder.Count > 4) )  //So a spline could be constructed
				{
					pointHolder = SmoothPointList(pointHolder, tolerance, 4);
				}

						
				//Do the line together
				foreach (LORDERIAPointEx point in pointHolder) 
				{
					LORDERIAVertex vert = new LORDERIAVertex(point.X, point.Y); //as non bulged vertix
					newVertArray.Add(vert);
				}

				// The clone's vertex list is replaced. The caller's polyline is left unchanged.
				polylineEty.VerticesAray.Clear();
				polylineEty.VerticesAray.AddRange(newVertArray);
				

				//Write them all

				int length = polylineEty.VerticesNo;

				//Move to begin point
				if (length > 0) 
				{
					double errorx = (polylineEty[0].Vertex.X - CurrentPos.X) * scale;
					double errory = (polylineEty[0].Vertex.Y - CurrentPos.Y) * scale;
					WriteMove(errorx, errory);
					CurrentPos.X = polylineEty[0].Vertex.X;
					CurrentPos.Y = polylineEty[0].Vertex.Y;
				}

				for (int i = 1; i < length; i++) 
				{
					// The segment's shape comes from the vertex it starts at: a non-zero bulge
					// means arc, zero means straight draw.
					if (polylineEty[i-1].Vertex.Buldge != 0) 
					{
						LORDERIAEntity arc = CreateArc(polylineEty[i-1].Vertex, polylineEty[i].Vertex);
						WriteEntityArc_NoMoves(ref arc, ref CurrentPos, scale);
					} 
					else 
					{
						if (polylineEty[i-1].Vertex.IsCurvePoint) 
						{
							WriteDraw(polylineEty[i-1].Vertex, polylineEty[i].Vertex, scale);
						} 
						else 
						{
							WriteDraw(polylineEty[i-1].Vertex, polylineEty[i].Vertex, scale);
						}
						CurrentPos.X = polylineEty[i].Vertex.X;
						CurrentPos.Y = polylineEty[i].Vertex.Y;
					}
				}

				// Bit 1 of the flag marks a closed polyline, so the last vertex is joined back to
				// the first.
				if ( (polylineEty.Flag & 1) == 1) // if its closed
				{
					if (polylineEty[length-1].Vertex.Buldge != 0) 
					{
						LORDERIAEntity arc = CreateArc(polylineEty[length-1].Vertex, polylineEty[0].Vertex);
						WriteEntityArc_NoMoves(ref arc, ref CurrentPos, scale);
					
					} 
					else 
					{
						if (polylineEty[length-1].Vertex.IsCurvePoint) 
						{
							WriteDraw(polylineEty[length-1].Vertex, polylineEty[0].Vertex, scale);
						} 
						else 
						{
							WriteDraw(polylineEty[length-1].Vertex, polylineEty[0].Vertex, scale);
						}
						CurrentPos.X = polylineEty[0].Vertex.X;
						CurrentPos.Y = polylineEty[0].Vertex.Y;
					}
				}
				else //(not closed)
				{
					CurrentPos.X = polylineEty[length-1].Vertex.X;
					CurrentPos.Y = polylineEty[length-1].Vertex.Y;
				}
				ret = true;

			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityPolyLine() : " + ex.Message);
			}

			return ret;
		}


        /// <summary>
        /// Turns a bulged polyline segment into an arc. The bulge is taken from thisPoint and the
        /// chord runs to nextPoint. A zero-length chord returns null.
        /// </summary>
        public static LORDERIAArc CreateArc(LORDERIAPointEx thisPoint, LORDERIAPointEx nextPoint)
        {
            LORDERIAArc arc = new LORDERIAArc();

            double xa = thisPoint.X;
            double ya = thisPoint.Y;
            double xb = nextPoint.X;
            double yb = nextPoint.Y;
            
            // A vertical chord gives an infinite gradient, or NaN if the points coincide. Infinity
            // is handled by its own branch below, and the zero-length case returns before it is
            // used.
            double gradLineAB = (yb-ya)/(xb-xa);
            double lengthLineAB = Math.Sqrt(Math.Pow((xa-xb),2)+Math.Pow((ya-yb),2));

            if (lengthLineAB == 0) 
            {
                return null;
            }

            // devRad is the sagitta, the arc's height above the chord: |bulge| · L / 2. The radius
            // follows from r = (s² + (L/2)²) / (2s). For example bulge 1 with L = 2 gives s = 1
            // and r = (1 + 1) / 2 = 1, a semicircle.
            double devRad = Math.Abs(thisPoint.Buldge*lengthLineAB/2.0);
            arc.Radius = ((devRad * devRad) + ((lengthLineAB / 2.0) * (lengthLineAB / 2.0))) / (2 * devRad);
            double d1;
            double angleA;
            double angleB;
            if (double.IsInfinity(gradLineAB)) 
            {
                // d1 = r − s is the distance from the chord midpoint to the centre. On a vertical
                // chord the centre lies on the horizontal line through the midpoint.
                d1 = arc.Radius - devRad; // d1 is distance between point of interest, and midpoint of the line connecting thisPoint and nextPoint.
                angleA = Math.Atan2(ya - (ya + yb)/2.0, xa - (xa + xb)/2.0 - d1);
                angleB = Math.Atan2(yb - (ya + yb)/2.0, xb - (xa + xb)/2.0 - d1);

                arc.CenterPoint.Y = (ya + yb) /2.0;
                if (thisPoint.Buldge > 0) 
                {
                    if (ya > yb) 
                    {
                        arc.CenterPoint.X = (xa + xb)/2.0 + d1;
                        arc.StartParam = (angleA + 2*Math.PI) % (2*Math.PI);
                        arc.EndParam = (angleB + 2*Math.PI) % (2*Math.PI);
                    } 
                    else 
                    {
                        arc.CenterPoint.X = (xa + xb)/2.0 - d1;
                        arc.StartParam = (Math.Atan2(ya - (ya + yb)/2.0,xa - (xa + xb)/2.0 + d1) + 2*Math.PI) % (2*Math.PI);
                        arc.EndParam = (Math.Atan2(yb - (ya + yb)/2.0,xb - (xa + xb)/2.0 + d1) + 2*Math.PI) % (2*Math.PI);
                    }
                } 
                else 
                {
                    if (ya < yb) 
                    {
                        arc.CenterPoint.X = (xa + xb)/2.0 + d1;
                        arc.StartParam = (angleB + 2*Math.PI) % (2*Math.PI);
                        arc.EndParam = (angleA + 2*Math.PI) % (2*Math.PI);
                    } 
                    else 
                    {
                        arc.CenterPoint.X = (xa + xb)/2.0 - d1;
                        arc.EndParam = (Math.Atan2(ya - (ya + yb)/2.0,xa - (xa + xb)/2.0 + d1) + 2*Math.PI) % (2*Math.PI);
                        arc.StartParam = (Math.Atan2(yb - (ya + yb)/2.0,xb - (xa + xb)/2.0 + d1) + 2*Math.PI) % (2*Math.PI);
                    }
                }
            } 
            else 
            {
                // For a sloped chord the centre offset r − s is split along the chord's normal.
                // Dividing by √(1 + m²) gives its Y part, and m times that gives its X part.
                d1 = (arc.Radius - devRad) / Math.Sqrt(1 + gradLineAB*gradLineAB);
                angleA = Math.Atan2(ya - ((ya + yb)/2.0 - d1), xa - (xa + xb)/2.0 - gradLineAB * d1);
                angleB = Math.Atan2(yb - ((ya + yb)/2.0 - d1), xb - (xa + xb)/2.0 - gradLineAB * d1);

                if (thisPoint.Buldge > 0) 
                {
                    // Of the two candidate centres on either side of the chord, this picks the one
                    // whose start and end angles give the arc on the side the bulge sign calls
                    // for.
                    if (Math.Abs(angleA) <= Math.Abs(angleB)) 
                    {
                        arc.CenterPoint.X = (xa + xb)/2.0 + gradLineAB * d1;
                        arc.CenterPoint.Y = (ya+yb)/2.0 - d1;
                        arc.StartParam = (angleA + 2*Math.PI) % (2*Math.PI);
                        arc.EndParam = (angleB + 2*Math.PI) % (2*Math.PI);
                    } 
                    else 
                    {
                        arc.CenterPoint.X = (xa + xb)/2.0 - gradLineAB * d1;
                        arc.CenterPoint.Y = (ya + yb)/2.0 + d1;
                        arc.StartParam = (Math.Atan2(ya - ((ya + yb)/2.0+d1),xa - (xa + xb)/2.0 + gradLineAB * d1) + 2*Math.PI) % (2*Math.PI);
                        arc.EndParam = (Math.Atan2(yb - ((ya + yb)/2.0+d1),xb - (xa + xb)/2.0 + gradLineAB * d1) + 2*Math.PI) % (2*Math.PI);
                    }
                } 
                else 
                {
                    if (Math.Abs(angleA) >= Math.Abs(angleB)) 
                    {
                        arc.CenterPoint.X = (xa + xb)/ 2.0 + gradLineAB * d1;
                        arc.CenterPoint.Y = (ya+yb)/2.0 - d1;
                        arc.StartParam = (angleB + 2*Math.PI) % (2*Math.PI);
                        arc.EndParam = (angleA + 2*Math.PI) % (2*Math.PI);
                    } 
                    else 
                    {
                        arc.CenterPoint.X = (xa + xb) /2.0 - gradLineAB * d1;
                        arc.CenterPoint.Y = (ya+yb)/2.0 + d1;
                        arc.StartParam = (Math.Atan2(yb - ((ya + yb)/2.0+d1),xb - (xa + xb)/2.0 + gradLineAB * d1) + 2*Math.PI) % (2*Math.PI);
                        arc.EndParam = (Math.Atan2(ya - ((ya + yb)/2.0+d1),xa - (xa + xb)/2.0 + gradLineAB * d1) + 2*Math.PI) % (2*Math.PI);
                    }

                }
            }
            
			// A negative bulge means clockwise, so the arc is sent to the clockwise writer.
			// Otherwise the default direction of a new arc is kept.
			if(thisPoint.Buldge<0)
				arc.Direction = EN_EllipseDirection.CW;					

            return arc;
        }


		protected override bool WriteEntityMLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				ETLMLine mlineEty=(ETLMLine)entity;

				int length = mlineEty.NoOfVertices;				
				int noOfLines = 2* mlineEty.NoOfLines;
				double firstX = 0;
				double firstY = 0;
				double lastX = 0;
				double lastY = 0;

				// Elements come in pairs in Offsets: index i is the offset along the miter, and i
				// + 1 is a length along the segment direction. Each element is written as its own
				// path.
				for (int i=0; i<= noOfLines-1; i+=2) 
				{
					for (int j=1; j< length;j++) 
					{
						double ax = Math.Atan2(mlineEty[j-1].MiterDirectionY, mlineEty[j-1].MiterDirectionX);
						double bx = Math.Atan2(mlineEty[j].MiterDirectionY, mlineEty[j].MiterDirectionX);

						double sx = Math.Atan2(mlineEty[j-1].SegmentDirectionY, mlineEty[j-1].SegmentDirectionX);
						double tx = Math.Atan2(mlineEty[j].SegmentDirectionY, mlineEty[j].SegmentDirectionX);

						double aux = mlineEty[j-1].BaseX + (mlineEty[j-1].Offsets[i] * Math.Cos(ax));
						double auy = mlineEty[j-1].BaseY + (mlineEty[j-1].Offsets[i] * Math.Sin(ax));

						double tux = mlineEty[j].BaseX + (mlineEty[j].Offsets[i] * Math.Cos(bx));
						double tuy = mlineEty[j].BaseY + (mlineEty[j].Offsets[i] * Math.Sin(bx));

						if (j==1) 
						{
							firstX = aux; 
							firstY = auy;
						}
						if (j==length-1) 
						{
							lastX = tux + (mlineEty[length-1].Offsets[i+1] * Math.Cos(tx));
							lastY = tuy + (mlineEty[length-1].Offsets[i+1] * Math.Sin(tx));
						}
				

						// A new move is made at the first vertex, or where the along-segment
						// offset is non-zero.
						if (mlineEty[j-1].Offsets[i+1]!=0 || j==1) 
						{
							aux +=  (mlineEty[j-1].Offsets[i+1] * Math.Cos(sx));
							auy +=  (mlineEty[j-1].Offsets[i+1] * Math.Sin(sx));
							if (length>0) 
							{
								double errorx = (aux - CurrentPos.X) * scale;
								double errory = (auy - CurrentPos.Y) * scale;
								WriteMove(errorx, errory);
							}
						}
				
						double dtux = (tux - aux) * scale; 
						double dtuy = (tuy - auy) * scale;
						WriteDraw(dtux, dtuy);
				
						CurrentPos.X = tux;
						CurrentPos.Y = tuy;
					}
					// Flag bit 2 marks a closed multiline, so each element is joined back to its
					// first point.
					if ( (mlineEty.Flags & 2) == 2) 
					{
						if (length>0) 
						{
							double errorx = (lastX - CurrentPos.X) * scale;
							double errory = (lastY - CurrentPos.Y) * scale;
							WriteMove(errorx, errory);
						}
						double dfirstX = (firstX - lastX) * scale;
						double dfirstY = (firstY - lastY) * scale;
						WriteDraw(dfirstX, dfirstY);
						CurrentPos.X = firstX;
						CurrentPos.Y = firstY;
					}
				}
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityMLine() : " + ex.Message);
			}

			return ret;
		}

		protected override bool WriteEntityMText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				ETLMText ety=(ETLMText)entity;

				ArrayList infoArray=ExplodeMTextString(ref ety, docAccessInterface);
				ArrayList hatchBoundaryList=new ArrayList();
				
				if(infoArray.Count==0) return true;
				
				int startLinePos=0;
				double xShift=0;
				// lineHeight adds up the height of every line already placed. Each new line's
				// baseline is moved down by it from the insert point.
				double lineHeight=0;
				LORDERIAPointEx tmpInsPoint=new LORDERIAPointEx();
				LORDERIAPointEx insertPoint=(LORDERIAPointEx)ety.InsertPoint.Clone();
				double rotAngle=Math.Atan2(ety.DirectionY, ety.DirectionX) * 180.0 / Math.PI;
				bool alignment=false;
				
				for(int i=0; i<infoArray.Count; ++i)
				{
					alignment=false;
					TextInfo textInfo=(TextInfo)infoArray[i];
					if(textInfo.IsSHXFont)
					{
						string fntFilePath=Application.StartupPath+"\\Fonts\\"+ textInfo.fontName;
						if(!File.Exists(fntFilePath) && !File.Exists(fntFilePath+".shx"))
						{
							ErrorBuffer.AddError(new ErrorMessageItem(100,"Medium","LOGOWriter", 
								"Unable to find "+fntFilePath,
								"Install the font to application's Font folder. You may find it in the Autocad folder"));
							alignment=true;
						}
						else
						{
							double xmax;
							double ymax;
							ArrayList tmpShpList=new ArrayList();
							Shx2FNTConverter conv=textInfo.GetSHXConverter();
							ExplodeSHXString(textInfo.text, conv, textInfo.height, textInfo.width, 
								ref tmpShpList, out xmax, out ymax);
							textInfo.entityList=tmpShpList;
							textInfo.tightBound=new Boundary(0,0,xmax,ymax);
							textInfo.looseBound=new Boundary(0,0,xmax,ymax);
						}
					}
					else
					{
						string primaryFontName=textInfo.GetFontFaceName();
						if(primaryFontName==null)
						{
							ErrorBuffer.AddError(new ErrorMessageItem(100,"Medium","LOGOWriter", 
								"Font file "+textInfo.fontName+" has some problems",
								"Reinstall the font to system's Font folder."));
							alignment=true;
						}
						else
						{
							TTFText ttfText=new TTFText(primaryFontName, textInfo.GetFontStyle(), textInfo.text, textInfo.height);
							ttfText.AutoKerning=false;
							textInfo.entityList=ttfText.GetOutlines();
							textInfo.tightBound = ttfText.GetTightBoundingBox();
							textInfo.looseBound = ttfText.GetLooseBoundingBox();
						}
					}


					if(alignment)
					{
						double xmax;
						double ymax;
						ArrayList tmpShpList=new ArrayList();

						FNTConverter conv =new FNTConverter();
						string fntFilePath = Application.StartupPath+"\\Fonts\\Stdfont.fnt";
						if(File.Exists(fntFilePath))
						{								
							conv.ReadFNTFile(fntFilePath);

							ExplodeFNTString(textInfo.text, conv, textInfo.height, textInfo.width, 
								tmpShpList, out xmax, out ymax);
							textInfo.entityList=tmpShpList;
							textInfo.tightBound = new Boundary(0,0,xmax,ymax);
							textInfo.looseBound = new Boundary(0,0,xmax,ymax);
						}
						else
						{
							string primaryFontName="arial";
							InstalledFontCollection fonts = new InstalledFontCollection();
							bool isExist=false;
							for(int j=0; j<fonts.Families.Length; j++)
							{
								string fontname = fonts.Families[j].Name.ToLower(CultureInfo.InvariantCulture);
								if(fontname==primaryFontName)
								{
									isExist=true;
									break;
								}
							}
							if(!isExist)
							{
								primaryFontName=fonts.Families[0].Name;
							}
						
							TTFText ttfText=new TTFText(primaryFontName, textInfo.GetFontStyle(), textInfo.text, textInfo.height);
							ttfText.AutoKerning=false;
							textInfo.entityList=ttfText.GetOutlines();
							textInfo.tightBound = ttfText.GetTightBoundingBox();
							textInfo.looseBound = ttfText.GetLooseBoundingBox();
						}
					}
				}

				double xPos=0;
				double maxLineHeight=0;
				double maxRowHeight=0;
				double maxOriginY = 0;
				bool firstLine = true;
				TextInfo tmpInfo=(TextInfo)infoArray[0];
				tmpInfo.newLine = true;
				lineHeight=0;
				infoArray[0]=tmpInfo;
				startLinePos=0;
				for(int i=0; i<infoArray.Count; ++i)
				{
					tmpInfo=(TextInfo)infoArray[i];
					xPos += tmpInfo.tightBound.xmax;
					if((i==infoArray.Count-1) || ((TextInfo)infoArray[i+1]).newLine)
					{
						for(int j=startLinePos; j<=i; ++j)
						{
							tmpInfo=(TextInfo)infoArray[j];
							if(maxRowHeight<tmpInfo.tightBound.ymax)
								maxRowHeight=tmpInfo.tightBound.ymax;
							if(maxLineHeight<tmpInfo.height)
								maxLineHeight=tmpInfo.height;
							if (maxOriginY<tmpInfo.originY)
								maxOriginY=tmpInfo.originY;
						}
						tmpInfo=(TextInfo)infoArray[startLinePos];

						double tempWidth=xPos;
						xShift=-tmpInfo.startOffset;
						if(ety.SpacingStyle == 1)
						{
							insertPoint.X = ety.InsertPoint.X;
							insertPoint.Y=ety.InsertPoint.Y - lineHeight - maxLineHeight;
							// Line pitch is 5/3 of the tallest row times the spacing factor. For
							// example a 3-unit row with factor 1 moves the next line down by 5.
							lineHeight += ety.SpacingFac * maxRowHeight * 5.0 / 3.0;
							ResetStartingPositionAccordingToAlignment(ety.Attachment, tmpInfo, ref xShift, insertPoint, lineHeight, maxLineHeight, maxRowHeight, tempWidth);
						}
						else
						{
							insertPoint.X = ety.InsertPoint.X;
							insertPoint.Y=ety.InsertPoint.Y - ety.TextHeight - lineHeight;
							lineHeight += ety.SpacingFac * ety.TextHeight * 5.0 / 3.0;
						}
						for(int j=startLinePos; j<=i; ++j)
						{
							tmpInfo=(TextInfo)infoArray[j];
							// Every run on a line starts from the insert point plus the running
							// shift, and the shift grows by each run's loose width.
							tmpInsPoint.X = ety.InsertPoint.X + xShift;
							tmpInsPoint.Y = insertPoint.Y;
							foreach (LORDERIAEntity textEty in tmpInfo.entityList)
							{
								LORDERIAEntity tempEty = textEty;
								// Each glyph entity is moved to its run position, then rotated
								// about the MText insert point by moving that point to the origin,
								// rotating, and moving it back.
								tempEty.SetNewPos(new LORDERIAPointEx(), tmpInsPoint);
								tempEty.SetNewPos(new LORDERIAPointEx(), new LORDERIAPointEx(-ety.InsertPoint.X, -ety.InsertPoint.Y));
								tempEty.SetNewAngle(rotAngle);
								tempEty.SetNewPos(new LORDERIAPointEx(), new LORDERIAPointEx(ety.InsertPoint.X, ety.InsertPoint.Y));

								// Outlines are collected so the text can be hatched as one group
								// after all of it has been written.
								if (tempEty is LORDERIAPolyDraw)
									hatchBoundaryList.Add(tempEty);

								WriteEntity(ref tempEty);
							}
							xShift= xShift + tmpInfo.looseBound.xmax;
						}
						if(firstLine)
						{
							firstLine=false;
						}
						maxRowHeight=0;
						maxLineHeight=0;
						startLinePos=i+1;
						xShift = 0;
						xPos=0;
					}
				}

				if(WriterSettings != null)//HatchTextSettings
				{
					object toHatch = WriterSettings.GetSetting(EN_FileExportSettings.LOGO_PopHatchDialogForText);
					if(toHatch != null && ((bool)toHatch == true))
					{
						ArrayList hatchPatList=GetHatchExPatternList();
						if(hatchPatList != null && hatchPatList.Count != 0) 
						{
							LORDERIAHatchEx hatchex=new LORDERIAHatchEx();
							hatchex.BoundaryLorderiaList=hatchBoundaryList;
							hatchex.PatternList=hatchPatList;
							LORDERIAEntity tmpEty=hatchex;

							WriteEntity(ref tmpEty);
						}
					}
				}

				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityMText() : " + ex.Message);
			}
			return ret;
		}

		/// <summary>
		/// The attachment value picks the anchor: 2, 5 and 8 centre the line on the insert point,
		/// 3, 6 and 9 right-align it, 4 to 6 anchor at mid height and 7 to 9 at the top. 1, and any
		/// other value, leaves it unchanged.
		/// </summary>
		private void ResetStartingPositionAccordingToAlignment(int attachmentValue, TextInfo textInfo, ref double xShift, LORDERIAPointEx startPoint, double lineHeight, double rowHeight, double tmpHeight, double textWidth)
		{
			string fontExt=System.IO.Path.GetExtension(textInfo.fontName).ToUpper(CultureInfo.InvariantCulture);
			bool shxFont=false;
			// SHX text is shifted by the plain text height. Outline fonts use a formula built from
			// line and row heights.
			if(fontExt==".SHX" ||
				textInfo.fontName.ToUpper(CultureInfo.InvariantCulture)
				=="TXT")
				shxFont=true;

			switch(attachmentValue)
			{
				case 2:
					xShift -= textWidth/2;
					break;
				case 3:
					xShift -= textWidth;
					break;
				case 4:
					if (shxFont)
						startPoint.Y+=tmpHeight/2;
					else 
						startPoint.Y+= (lineHeight*3.0/5.0 +(lineHeight-rowHeight)/2.25)/2;
						
					break;
				case 5:
					xShift -= textWidth/2;
					if (shxFont)
						startPoint.Y+=tmpHeight/2;
					else 
						startPoint.Y+= (lineHeight*3.0/5.0 +(lineHeight-rowHeight)/2.25)/2;
						
					break;
				case 6:
					xShift -= textWidth;
					if (shxFont)
						startPoint.Y+=tmpHeight/2;
					else 
						startPoint.Y+= (lineHeight*3.0/5.0 +(lineHeight-rowHeight)/2.25)/2;
					break;
				case 7:
					if (shxFont)
						startPoint.Y+=tmpHeight;
					else 
						startPoint.Y+= lineHeight*3.0/5.0 +(lineHeight-rowHeight)/2.25;
						
					break;
				case 8:
					xShift -= textWidth/2;
					if (shxFont)
						startPoint.Y+=tmpHeight;
					else 
						startPoint.Y+= lineHeight*3.0/5.0 +(lineHeight-rowHeight)/2.25;
					break;
				case 9:
					xShift -= textWidth;
					if (shxFont)
						startPoint.Y+=tmpHeight;
					else 
						startPoint.Y+= lineHeight*3.0/5.0 +(lineHeight-rowHeight)/2.25;
					break;
			}
		}

		protected override bool WriteEntityTrace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIATrace traceEntity=(LORDERIATrace)entity;
				LORDERIAPolyLine ety=new LORDERIAPolyLine();
				// The trace's corners are taken in the order 1, 2, 4, 3, 1, which draws them as
				// the outline of one shape.
				LORDERIAVertex tempVertex=new LORDERIAVertex(traceEntity.FirstCorner.X,traceEntity.FirstCorner.Y);
				ety.AddVertex(ref tempVertex);
				tempVertex=new LORDERIAVertex(traceEntity.SecondCorner.X,traceEntity.SecondCorner.Y);
				ety.AddVertex(ref tempVertex);
				tempVertex=new LORDERIAVertex(traceEntity.FourthCorner.X,traceEntity.FourthCorner.Y);
				ety.AddVertex(ref tempVertex);
				tempVertex=new LORDERIAVertex(traceEntity.ThirdCorner.X,traceEntity.ThirdCorner.Y);
				ety.AddVertex(ref tempVertex);
				tempVertex=new LORDERIAVertex(traceEntity.FirstCorner.X,traceEntity.FirstCorner.Y);
				ety.AddVertex(ref tempVertex);

				ety.Flag=0;

				LORDERIAEntity tmpEty=ety;
				WriteEntityPolyLine(ref tmpEty, ref CurrentPos, scale);

                ArrayList hatchPatList=GetHatchExPatternList();
                if(!(hatchPatList==null) & hatchPatList.Count > 0)
                {
                    LORDERIAHatchEx hatcEty=new LORDERIAHatchEx();
                    hatcEty.BoundaryLorderiaList.Add(ety);
                    hatcEty.PatternList = hatchPatList;
                    tmpEty=hatcEty;
                    WriteEntityHatchEx(ref tmpEty, ref CurrentPos, scale);
                }
				
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityMLine() : " + ex.Message);
			}

			return ret;
		}

		protected override bool WriteEntitySolid(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIASolid solidEty=(LORDERIASolid)entity;
				double solidCenterX=solidEty.FirstCorner.X;
				double currentX=CurrentPos.X;
				double solidCenterY=solidEty.FirstCorner.Y;
				double currentY=CurrentPos.Y;
				LORDERIAPolyLine ety=new LORDERIAPolyLine();
				LORDERIAVertex tempVertex=new LORDERIAVertex(solidEty.FirstCorner.X,solidEty.FirstCorner.Y);
				ety.AddVertex(ref tempVertex);
				tempVertex=new LORDERIAVertex(solidEty.SecondCorner.X,solidEty.SecondCorner.Y);
				ety.AddVertex(ref tempVertex);
				tempVertex=new LORDERIAVertex(solidEty.FourthCorner.X,solidEty.FourthCorner.Y);
				ety.AddVertex(ref tempVertex);
				tempVertex=new LORDERIAVertex(solidEty.ThirdCorner.X,solidEty.ThirdCorner.Y);
				ety.AddVertex(ref tempVertex);
				tempVertex=new LORDERIAVertex(solidEty.FirstCorner.X,solidEty.FirstCorner.Y);
				ety.AddVertex(ref tempVertex);

				ety.Flag=0;

				LORDERIAEntity tmpEty=ety;
				WriteEntityPolyLine(ref tmpEty, ref CurrentPos, scale);
				CurrentPos.X = solidEty.FirstCorner.X;
				CurrentPos.Y = solidEty.FirstCorner.Y;

				ArrayList hatchPatList=GetHatchExPatternList();
				if(!(hatchPatList==null) & hatchPatList.Count > 0)
				{
					LORDERIAHatchEx hatcEty=new LORDERIAHatchEx();
					hatcEty.BoundaryLorderiaList.Add(ety);
					hatcEty.PatternList = hatchPatList;
					tmpEty=hatcEty;

					WriteEntityHatchEx(ref tmpEty, ref CurrentPos, scale);
				}

				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntitySolid() : " + ex.Message);
			}
			return ret;
		}

		protected override bool WriteEntity3DFace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIA3DFace _3DFaceEnity=(LORDERIA3DFace)entity;

				double errorx = (_3DFaceEnity.FirstCorner.X - CurrentPos.X) * scale;
				double errory = (_3DFaceEnity.FirstCorner.Y - CurrentPos.Y) * scale;				

				WriteMove(errorx, errory);

				// Bits 0 to 3 of the invisible-edge flag hide edges 1→2, 2→3, 3→4 and 4→1. A
				// hidden edge becomes a move, so the pen still ends where it should.
				if(_3DFaceEnity.InvisibleEdgeFlag % 2==1)
				{
					WriteMove(_3DFaceEnity.FirstCorner, _3DFaceEnity.SecondCorner, scale );
				} 
				else
				{
					WriteDraw(_3DFaceEnity.FirstCorner, _3DFaceEnity.SecondCorner, scale );
				}
				if((_3DFaceEnity.InvisibleEdgeFlag >> 1)%2==1)
				{
					WriteMove(_3DFaceEnity.SecondCorner, _3DFaceEnity.ThirdCorner, scale);
				}
				else
				{
					WriteDraw(_3DFaceEnity.SecondCorner, _3DFaceEnity.ThirdCorner, scale);
				}
				if((_3DFaceEnity.InvisibleEdgeFlag >> 2)%2==1)
				{
					WriteMove(_3DFaceEnity.ThirdCorner, _3DFaceEnity.FourthCorner, scale);
				}
				else
				{
					WriteDraw(_3DFaceEnity.ThirdCorner, _3DFaceEnity.FourthCorner, scale);
				}
				if((_3DFaceEnity.InvisibleEdgeFlag >> 3)%2==1)
				{
					WriteMove(_3DFaceEnity.FourthCorner, _3DFaceEnity.FirstCorner, scale);
				}
				else
				{
					WriteDraw(_3DFaceEnity.FourthCorner, _3DFaceEnity.FirstCorner, scale);
				}		
				
				CurrentPos.X = _3DFaceEnity.FirstCorner.X;
				CurrentPos.Y = _3DFaceEnity.FirstCorner.Y;
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntity3DFace() : " + ex.Message);
			}
			return ret;
		}
		
		protected override bool WriteEntityXLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIAPointEx firstPoint=null;
				LORDERIAPointEx secondPoint=null;

				ETLXLine xLine=(ETLXLine)entity;
				double minX=Math.Min(headerInfo.ExtMin.X, headerInfo.ExtMax.X);
				double maxX=Math.Max(headerInfo.ExtMin.X, headerInfo.ExtMax.X);
				double minY=Math.Min(headerInfo.ExtMin.Y, headerInfo.ExtMax.Y);
				double maxY=Math.Max(headerInfo.ExtMin.Y, headerInfo.ExtMax.Y);

				// Extents are clamped to ±50000 so an infinite line is cut to a finite segment,
				// even when the drawing extents are huge.
				minX=Math.Max(minX, -50000);
				minY=Math.Max(minY, -50000);

				maxX=Math.Min(maxX, 50000);
				maxY=Math.Min(maxY, 50000);

				double tempX=xLine.StartPoint.X;
				double tempY=xLine.StartPoint.Y;
				if(xLine.DirectionX == 0)
				{
					// A vertical line is drawn only when its X lies strictly inside the extents; a
					// line on the border is skipped.
					if((minX-tempX)*(maxX-tempX)<0)
					{
						firstPoint= new LORDERIAPointEx();
						secondPoint= new LORDERIAPointEx();
						firstPoint.X = tempX;
						firstPoint.Y = maxY;
						secondPoint.X = tempX;
						secondPoint.Y = minY;
					}
				}
				else if(xLine.DirectionY==0)
				{
					if((minY-tempY)*(maxY-tempY)<0)
					{
						firstPoint= new LORDERIAPointEx();
						secondPoint= new LORDERIAPointEx();
						firstPoint.X = maxX;
						firstPoint.Y = tempY;
						secondPoint.X = minX;
						secondPoint.Y = tempY;
					}
				}
				else
				{
					// A sloped line is tested against each side of the extents box in turn. The
					// first two hits inside the box become the segment's end points.
					tempY=xLine.DirectionY / xLine.DirectionX * (maxX - xLine.StartPoint.X)
						+ xLine.StartPoint.Y;
					if((maxY - tempY) * (minY - tempY) <= 0)
					{
						secondPoint= new LORDERIAPointEx();
						secondPoint.X = maxX;
						secondPoint.Y = tempY;
					}
					tempY=xLine.DirectionY / xLine.DirectionX * (minX - xLine.StartPoint.X)
						+ xLine.StartPoint.Y;
					if((maxY - tempY) * (minY - tempY) <= 0)
					{
						if(secondPoint==null)
						{
							secondPoint= new LORDERIAPointEx();
							secondPoint.X = minX;
							secondPoint.Y = tempY;
						}
						else
						{
							firstPoint=new LORDERIAPointEx();
							firstPoint.X = minX;
							firstPoint.Y = tempY;
						}
					}


					tempX=xLine.DirectionX / xLine.DirectionY * (maxY-xLine.StartPoint.Y)
						+ xLine.StartPoint.X;
					if((maxX -tempX)*(minX-tempX)<=0)
					{
						if(secondPoint==null)
						{
							secondPoint= new LORDERIAPointEx();
							secondPoint.X = tempX;
							secondPoint.Y = maxY;
						}
						else
						{
							if(firstPoint==null)
							{
								firstPoint=new LORDERIAPointEx();
								firstPoint.X = tempX;
								firstPoint.Y = maxY;
							}
						}
					}
					tempX=xLine.DirectionX / xLine.DirectionY * (minY-xLine.StartPoint.Y)
						+ xLine.StartPoint.X;
					if((maxX - tempX)*(minX-tempX)<=0)
					{
						if(firstPoint == null)
						{
							firstPoint=new LORDERIAPointEx();
							firstPoint.X = tempX;
							firstPoint.Y = minY;
						}
					}

				}
				if(firstPoint!=null && secondPoint!=null)
				{
					double errorx=(firstPoint.X-CurrentPos.X) * scale;
					double errory=(firstPoint.Y-CurrentPos.Y) * scale;
					WriteMove(errorx, errory);
					WriteDraw(firstPoint, secondPoint, scale);
					CurrentPos.X=secondPoint.X;
					CurrentPos.Y=secondPoint.Y;
				}
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityXLine() : " + ex.Message);
			}
			return ret;
		}

		protected override bool WriteEntityRay(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAPointEx point = null;

				LORDERIARay ray=(LORDERIARay)entity;
				double minX=headerInfo.ExtMin.X;
				double maxX=headerInfo.ExtMax.X;
				double minY=headerInfo.ExtMin.Y;
				double maxY=headerInfo.ExtMax.Y;

				double tempX = ray.StartPoint.X;
				double tempY = ray.StartPoint.Y;

				// A ray runs from its start point to the first side of the extents box in its
				// direction. No segment is written if it misses the box.
				if(ray.DirectionX==0)
				{
					point=new LORDERIAPointEx();
					point.X = ray.StartPoint.X;
					point.Y = ray.DirectionY >0? maxY: minY;
				}
				else if(ray.DirectionY==0)
				{
					point = new LORDERIAPointEx();
					point.X = ray.DirectionX>0?maxX:minX;
					point.Y = ray.StartPoint.Y;
				}
				else if(ray.DirectionX>0 &&
					ray.DirectionY>0)
				{
					tempY = ray.DirectionY / ray.DirectionX * (maxX - ray.StartPoint.X)
						+ ray.StartPoint.Y;
					if((maxY - tempY)* (minY - tempY) <=0)
					{
						point = new LORDERIAPointEx();
						point.X = maxX;
						point.Y = tempY;
					}
					else
					{
						tempX = ray.DirectionX / ray.DirectionY * (maxY - ray.StartPoint.Y)
							+ ray.StartPoint.X;
						if(((maxX - tempX)*(minX - tempX))<=0)
						{
							point = new LORDERIAPointEx();
							point.X = tempX;
							point.Y = maxY;
						}
					}
				}
				else if(ray.DirectionX>0 &&
					ray.DirectionY<0)
				{
					tempY = ray.DirectionY / ray.DirectionX * (maxX - ray.StartPoint.X)
						+ ray.StartPoint.Y;
					if((maxY - tempY)* (minY - tempY) <=0)
					{
						point = new LORDERIAPointEx();
						point.X = maxX;
						point.Y = tempY;
					}
					else
					{
						tempX = ray.DirectionX / ray.DirectionY * (minY - ray.StartPoint.Y)
							+ ray.StartPoint.X;
						if((maxX - tempX) * (minX - tempX)<=0)
						{
							point = new LORDERIAPointEx();
							point.X = tempX;
							point.Y = minY;
						}
					}
				}


				else if(ray.DirectionX<0 &&
					ray.DirectionY>0)
				{
					tempY = ray.DirectionY / ray.DirectionX * (minX - ray.StartPoint.X)
						+ ray.StartPoint.Y;
					if((maxY - tempY)* (minY - tempY) <=0)
					{
						point = new LORDERIAPointEx();
						point.X = minX;
						point.Y = tempY;
					}
					else
					{
						tempX = ray.DirectionX / ray.DirectionY * (maxY - ray.StartPoint.Y)
							+ ray.StartPoint.X;
						if((maxX - tempX) * (minX - tempX)<=0)
						{
							point = new LORDERIAPointEx();
							point.X = tempX;
							point.Y = maxY;
						}
					}
				}
				else //(x<0 && y<0)
				{
					tempY = ray.DirectionY / ray.DirectionX * (minX - ray.StartPoint.X)
						+ ray.StartPoint.Y;
					if((maxY - tempY)* (minY - tempY) <=0)
					{
						point = new LORDERIAPointEx();
						point.X = minX;
						point.Y = tempY;
					}
					else
					{
						tempX = ray.DirectionX / ray.DirectionY * (minY - ray.StartPoint.Y)
							+ ray.StartPoint.X;
						if((maxX - tempX) * (minX - tempX)<=0)
						{
							point = new LORDERIAPointEx();
							point.X = tempX;
							point.Y = minY;
						}
					}
				}

				if( point != null)
				{
					double errorx = (ray.StartPoint.X-CurrentPos.X)*scale;
					double errory = (ray.StartPoint.Y-CurrentPos.Y)*scale;
					WriteMove(errorx, errory);
					WriteDraw(ray.StartPoint, point, scale);
					CurrentPos.X=point.X;
					CurrentPos.Y=point.Y;
				}
				ret = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityRay() : " + ex.Message);
			}

			return ret;
		}

		protected override bool WriteEntityEllipticalArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAEllipse ety = (LORDERIAEllipse)entity;

				// The major axis endpoint is stored relative to the centre, so its length is the
				// semi-major axis. Its angle is the ellipse's rotation, wrapped into [0, 2π).
				double majorlength = Math.Abs(Math.Sqrt(Math.Pow(ety.EndMajorPoint.X,2) + Math.Pow(ety.EndMajorPoint.Y,2)));
				double minorlength = majorlength * ety.RatioMinorMajor;

				double ellipseAngle = (2 * Math.PI + Math.Atan2(ety.EndMajorPoint.Y,ety.EndMajorPoint.X))  % (2 * Math.PI);
				double p = ety.StartParam;
				double q = ety.EndParam;

				// Standard rotated ellipse: (a·cos p, b·sin p) rotated by ellipseAngle. The points
				// are relative to the centre until the final move and CurrentPos update.
				double startX = majorlength * Math.Cos(p) * Math.Cos(ellipseAngle) - minorlength * Math.Sin(p) * Math.Sin(ellipseAngle);
				double startY = majorlength * Math.Cos(p) * Math.Sin(ellipseAngle) + minorlength * Math.Sin(p) * Math.Cos(ellipseAngle);

				double endX = majorlength * Math.Cos(q) * Math.Cos(ellipseAngle) - minorlength * Math.Sin(q) * Math.Sin(ellipseAngle);
				double endY = majorlength * Math.Cos(q) * Math.Sin(ellipseAngle) + minorlength * Math.Sin(q) * Math.Cos(ellipseAngle);

				// Same full-turn handling as arcs. A full closed ellipse ends exactly on its start
				// point.
				if(Math.Abs(ety.EndParam - ety.StartParam)>= 2*Math.PI)
				{
					p = (ety.StartParam % (2*Math.PI) ) >=0 ? ety.StartParam %  (2*Math.PI) :  2* Math.PI + ety.StartParam %  (2*Math.PI);
					if(ety.EndParam > ety.StartParam)
					{
						endX = startX;
						endY = startY;
						q = p + 2* Math.PI;
					}
					else q = (ety.EndParam %  (2*Math.PI) ) >=0 ? ety.EndParam %  (2*Math.PI) :  2* Math.PI + ety.EndParam %  (2*Math.PI);
				}
				q = q < p ? 2* Math.PI + q : q;

				double StepSize = 2;  //Arbitrary step - every two degrees

				//First, move to the starting position (start X and Start Y)
				double errorx = (ety.CenterPoint.X + startX - CurrentPos.X) * scale;
				double errory = (ety.CenterPoint.Y + startY - CurrentPos.Y) * scale;
				WriteMove(errorx, errory);

				double x;
				double y;
				double stepFactor = -1;

				bool applySmoothing = docAccessInterface.GetHeader().PolylineSmooth;
				if (applySmoothing) 
				{
					stepFactor = CalculateCurveFitTolerance() * 2;
				}

				ArrayList pointsHolder = new ArrayList(); 

				LORDERIAPointEx point = new LORDERIAPointEx(startX, startY);
				pointsHolder.Add(point);
				while (p < q) 
				{
					// Within two degrees of 0 or 180 the parameter jumps ahead by two degrees
					// before the step size is computed.
					if (Math.Abs(p*180/Math.PI) < StepSize || Math.Abs(Math.Abs(p*180/Math.PI)-180) < StepSize) 
					{
						p += StepSize*Math.PI/180; //shift the arc, its got a end or start at a bad angle
					}

					double xyFrac = Math.Atan2(minorlength * Math.Cos(p),-majorlength * Math.Sin(p));
					double error = Math.Abs(Math.Tan(xyFrac+StepSize*Math.PI/180) - Math.Tan(xyFrac));

					// Steps are bigger where the curve is flatter. Each step is held between 0.01
					// and 0.2 radians, so a full ellipse gives at least about 32 and at most about
					// 630 points.
					double errorResult = Math.Min(Math.Max(error * majorlength * Math.Pow(Math.Sin(p),2) / minorlength, 0.01), 0.2);

					p = p+errorResult >= q ? q : p+errorResult; //never step past the end parameter
					
					x = majorlength * Math.Cos(p) * Math.Cos(ellipseAngle) - minorlength * Math.Sin(p) * Math.Sin(ellipseAngle);
					y = majorlength * Math.Cos(p) * Math.Sin(ellipseAngle) + minorlength * Math.Sin(p) * Math.Cos(ellipseAngle);
					
					pointsHolder.Add(new LORDERIAPointEx(x,y));
				}

				pointsHolder.Add(new LORDERIAPointEx(endX, endY)); //Handle the last portion of the ellipse

				if (applySmoothing) 
				{
					// Smoothing keeps at least 8 points, so a short elliptical arc is not reduced
					// to a single chord.
					pointsHolder=SmoothPointList(pointsHolder, stepFactor, 8);
				}

				//Write all the lines to the logo file
				for (int i = 0; i < pointsHolder.Count-1; i++)
				{
							
					double dx=(((LORDERIAPointEx)pointsHolder[i+1]).X - ((LORDERIAPointEx)pointsHolder[i]).X) *  scale;
					double dy=(((LORDERIAPointEx)pointsHolder[i+1]).Y - ((LORDERIAPointEx)pointsHolder[i]).Y) *  scale;
					WriteDraw(dx, dy);

				}

				CurrentPos.X = ety.CenterPoint.X + endX;
				CurrentPos.Y = ety.CenterPoint.Y + endY;

				ret = true;

			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityEllipse() : " + ex.Message);
			}
			return ret;
		}

		protected override bool WriteEntitySpline(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;

			try
			{
				LORDERIASpline spline=(LORDERIASpline)entity;

				ArrayList bezierList =LORDERIAUtility.SplineToBeziers(spline);

				for(int i=0; i<bezierList.Count; ++i)
				{
					LORDERIAEntity tmpEty=(LORDERIAEntity)bezierList[i];
					WriteEntityDeg3Bezier(ref tmpEty, ref CurrentPos, scale);
				}
			
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntitySpline() : " + ex.Message);
			}
			return ret;
		}

		protected override bool WriteEntityShape(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIAShape shape=(LORDERIAShape)entity;

				foreach(LORDERIAEntity ety in shape.ShapeEntityList)
				{
					LORDERIAEntity tmpEty=ety;
					WriteEntity(ref tmpEty);
				}
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityShape() : " + ex.Message);
			}
			return ret;
		}

		bool FoundPrimaryFontName(ref string fntFilePath, ref string primaryFontName)
		{
			// Fallback chain for text with no usable font. It tries Stdfont.fnt in the
			// application's Fonts folder, then Arial in the Windows fonts folder, then the first
			// installed family. Each file must exist, or an error is logged and false is returned.
			fntFilePath = Application.StartupPath+"\\Fonts\\Stdfont.fnt";
			if(!File.Exists(fntFilePath))
			{
				fntFilePath = Environment.GetEnvironmentVariable("windir")
					+"\\Fonts\\ARIAL.TTF";
				if(!File.Exists(fntFilePath))
				{
					InstalledFontCollection fonts= new InstalledFontCollection();
					if(fonts.Families.Length<=0)
					{
						ErrorBuffer.AddError(new ErrorMessageItem(100,"Medium","LOGOWriter", 
							"Default font Stdfont.fnt is not available in the fonts folder.",
							"Install the font to application's Font folder."));
						return false;
					}
					else
					{
						fntFilePath = Environment.GetEnvironmentVariable("windir")
							+"\\Fonts\\"+ fonts.Families[0].Name;
						if(!File.Exists(fntFilePath))
						{
							ErrorBuffer.AddError(new ErrorMessageItem(100,"Medium","LOGOWriter", 
								"Default font Stdfont.fnt is not available in the fonts folder.",
								"Install the font to application's Font folder."));
							return false;
						}
					}
				}
				primaryFontName = fntFilePath;
			}
			else 
			{
				primaryFontName = "Stdfont.fnt";
			}
			return true;
		}

		protected override bool WriteEntityText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIAText ety=(LORDERIAText)entity;

				if(ety.TextString=="")
				{
					return true;
				}

				
				LORDERIAStyle style=null;
				string styleNmae = ety.TextStyle.ToLower();
				foreach(LORDERIAStyle ts  in docAccessInterface.GetObjectList(EN_ListType.STYLE))
				{
					if(ts.StyleName.ToLower()==styleNmae)
					{
						style = ts;
						break;
					}
				}

				double height=ety.TextHeight;
				double xWidthFac=ety.XWidthFac;
				LORDERIAPointEx startPoint=new LORDERIAPointEx();

				string fntFilePath = "";
				string primaryFontName= "";
				string ShapeFileName=null;
				double newWidthFactor;
				if( style != null)
				{
					newWidthFactor = style.WidthFactor;
				}
				else
				{
					style=new LORDERIAStyle();
					style.PrimaryFontName = "txt.shx";
				}

				bool alignment=false;
				// The font kind is taken from the style's font file name: .ttf gives outline text,
				// .shx or bare "txt" gives shape text, and .font_ or .type1 gives outline text by
				// family name.
				if(style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
				{
					fntFilePath =  Environment.GetEnvironmentVariable("windir")
						+"\\Fonts\\"+ style.PrimaryFontName;
					if(File.Exists(fntFilePath))
					{
						primaryFontName= TTFUtil.CreateFontFaceNameFromTtfFile(fntFilePath);
						if(primaryFontName==null)
						{
							ErrorBuffer.AddError(new ErrorMessageItem(100,"Medium","LOGOWriter",
								fntFilePath+" Has some problems. Default font loaded.",
								"Reinstall the font to System's Font folder"));
							alignment=true;
						}
						else
						{
							ShapeFileName=style.PrimaryFontName;
						}
					}
					else
					{
						ErrorBuffer.AddError(new ErrorMessageItem(100,"Medium","LOGOWriter",
							fntFilePath+" is not available. Default font loaded.",
							"Install the font to System's Font folder"));
						alignment=true;
					}
				}
				else 
				{
					if(style.PrimaryFontName.ToLower().IndexOf(".shx")>0 || 
						style.PrimaryFontName.ToLower()=="txt") //Check, sometimes text has no ext
					{
						if(style.PrimaryFontName.ToLower().IndexOf(".shx")>0)
						{
							fntFilePath = Application.StartupPath+"\\Fonts\\"+ style.PrimaryFontName;
						}
						else if(style.PrimaryFontName.ToLower()=="txt")
						{
							fntFilePath = Application.StartupPath+"\\Fonts\\"+ style.PrimaryFontName + ".shx";
						}

						if(!File.Exists(fntFilePath))
						{
							ErrorBuffer.AddError(new ErrorMessageItem(100,"Medium","LOGOWriter", 
								fntFilePath+" is not available. Default font loaded.",
								"Install the font to application's Fonts folder. You may find it in the Autocad folder"));
							alignment=true;

						}
						else
						{
							ShapeFileName=style.PrimaryFontName;
						}
					}
					else if(style.PrimaryFontName.ToLower().IndexOf(".font_")>0 ||
						style.PrimaryFontName.ToLower().IndexOf(".type1")>0)
					{
						// The last six characters are removed to get the family name.
						primaryFontName = style.PrimaryFontName.Substring(0, style.PrimaryFontName.Length-6);
						ShapeFileName = style.PrimaryFontName;
					}
				}
				
				// Missing or unreadable fonts fall back to the default font, and the text is still
				// written.
				if(alignment || ShapeFileName==null)
				{
					alignment=true;
					if(!FoundPrimaryFontName(ref fntFilePath, ref ShapeFileName))
						return false;
				}

				if(ShapeFileName.ToLower().IndexOf(".ttf")>0)
				{
					FontStyle fntStyle=TTFUtil.CreateFontStyleFromTtfFile(fntFilePath);

					TTFText ttfText=new TTFText(primaryFontName, fntStyle, ety.TextString, height);
					
					ArrayList polyList;
					// Style flag 4 and flag 8 each use their own outline routine. Any other flag
					// uses the plain outlines.
					if(style.Flag == 4 || style.Flag == 8)
					{
						if(style.Flag == 4)
							polyList = ttfText.GetOutLinesAI();
						else polyList = ttfText.GetOutLinesBackward();
					}
					else 
						polyList=ttfText.GetOutlines();
						
					if(polyList!=null)
					{
						foreach(LORDERIAPolyDraw pEty in polyList)
						{
							LORDERIAEntity polyEty=pEty;
							if(ety.XWidthFac != 1)
							{
								polyEty.SetNewScaleFac(ety.XWidthFac, 1);
							}

							//Text Generation Flags: 2 = mirrored in X, 4 = upside down
							if ((ety.TextGenerationFlag & 2) == 2) FlipHorizontal(pEty);
							if ((ety.TextGenerationFlag & 4) == 4) FlipVertical(pEty);

							polyEty.SetNewAngle(ety.RotAngle);
							startPoint.X = ety.FirstAllignPt.X;
							startPoint.Y = ety.FirstAllignPt.Y;
							polyEty.SetNewPos(new LORDERIAPointEx(), startPoint);
							WriteEntityPolyDraw(ref polyEty, ref CurrentPos, scale);
						}

						if(WriterSettings != null)//HatchTextSettings	
						{
							object toHatch = WriterSettings.GetSetting(EN_FileExportSettings.LOGO_PopHatchDialogForText);
							if(toHatch != null && ((bool)toHatch == true))
							{
								ArrayList hatchPatList=GetHatchExPatternList();
								if(hatchPatList != null && hatchPatList.Count != 0) 
								{
									LORDERIAHatchEx hatchex=new LORDERIAHatchEx();
									hatchex.BoundaryLorderiaList=polyList;
									hatchex.PatternList=hatchPatList;
									LORDERIAEntity tmpEty=hatchex;

									WriteEntity(ref tmpEty);
								}
							}
						}
					}
					
				}
				else
				{
					int type1Index=ShapeFileName.ToLower().IndexOf(".type1");
					if(type1Index<0)
						type1Index=ShapeFileName.ToLower().IndexOf(".font_");

					if(type1Index>0)
					{
						TTFText ttfText=new TTFText(primaryFontName, FontStyle.Regular, ety.TextString, height);

						ArrayList polyList;
						if(style.Flag == 4 || style.Flag == 8)
						{
							if(style.Flag == 4)
								polyList = ttfText.GetOutLinesAI();
							else polyList = ttfText.GetOutLinesBackward();
						}
						else 
							polyList=ttfText.GetOutlines();

						if(polyList!=null)
						{
							foreach(LORDERIAPolyDraw pEty in polyList)
							{
								LORDERIAEntity polyEty=pEty;
								if(ety.XWidthFac != 1)
								{
									polyEty.SetNewScaleFac(ety.XWidthFac, 1);
								}
								polyEty.SetNewAngle(ety.RotAngle);
								startPoint.X = ety.FirstAllignPt.X;
								startPoint.Y = ety.FirstAllignPt.Y;
								polyEty.SetNewPos(new LORDERIAPointEx(), startPoint);
								WriteEntityPolyDraw(ref polyEty, ref CurrentPos, scale);
							}
						}
					}
					else if(ShapeFileName.ToLower().IndexOf(".shx")>0  ||
						ShapeFileName.ToLower()=="txt")
					{
						#region ShxToPolyline

						Shx2FNTConverter shxConv = new Shx2FNTConverter();
						shxConv.ReadSHXFile(fntFilePath);
						ArrayList shpList=new ArrayList();
						double xmax;
						double ymax;
						ExplodeSHXString(ety.TextString, shxConv, ety.TextHeight, 1, 
							ref shpList, out xmax, out ymax);
						if(shpList!=null)
						{
							foreach(LORDERIAShape shp in shpList)
							{
								LORDERIAEntity shpEty=shp;
								
								if ((ety.TextGenerationFlag & 2) == 2) FlipHorizontal(shp);
								if ((ety.TextGenerationFlag & 4) == 4) FlipVertical(shp);

								if(ety.XWidthFac != 1)
								{
									shp.SetNewScaleFac(ety.XWidthFac, 1);
								}
								shp.SetNewAngle(ety.RotAngle);
								startPoint.X = ety.FirstAllignPt.X;
								startPoint.Y = ety.FirstAllignPt.Y;
								shp.SetNewPos(new LORDERIAPointEx(), startPoint);
								WriteEntityShape(ref shpEty, ref CurrentPos, scale);
							}
						}
						#endregion
					}
					else if(alignment)
					{
						#region FNTToPolyline
						FNTConverter fntConv = new FNTConverter();
						fntConv.ReadFNTFile(fntFilePath);
						ArrayList shpList=new ArrayList();
						double xmax;
						double ymax;
						ExplodeFNTString(ety.TextString, fntConv, ety.TextHeight, 1, shpList, out xmax, out ymax);
						
						if(shpList!=null)
						{
							foreach(LORDERIAShape shp in shpList)
							{
								LORDERIAEntity shpEty=shp;
								
								if ((ety.TextGenerationFlag & 2) == 2) FlipHorizontal(shp);
								if ((ety.TextGenerationFlag & 4) == 4) FlipVertical(shp);

								if(ety.XWidthFac != 1)
								{
									shp.SetNewScaleFac(ety.XWidthFac, 1);
								}
								shp.SetNewAngle(ety.RotAngle);
								startPoint.X = ety.FirstAllignPt.X;
								startPoint.Y = ety.FirstAllignPt.Y;
								shp.SetNewPos(new LORDERIAPointEx(), startPoint);
								WriteEntityShape(ref shpEty, ref CurrentPos, scale);
							}
						}
						#endregion
					}
				}
				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityText() : " + ex.Message);
			}
			return ret;
		}	
		
		protected override bool WriteEntityDeg3Bezier(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			LORDERIAPointEx[] conPoints = ((LORDERIADeg3Bezier)entity).ControlPoints;

			// Sum of the control polygon's legs, an upper bound on the curve length.
			double Bezierlength = 0;
			for(int i=0;i<3;i++)
			{
				Bezierlength = Bezierlength + Math.Sqrt(( (conPoints[i].X - conPoints[i+1].X) * (conPoints[i].X - conPoints[i+1].X) ) + ( (conPoints[i].Y - conPoints[i+1].Y) * (conPoints[i].Y - conPoints[i+1].Y) )) ;
			}
			double delta = 0.01; //Arbitrary step
			double errorx = (conPoints[0].X - CurrentPos.X) * scale;
			double errory = (conPoints[0].Y - CurrentPos.Y) * scale;
			WriteMove(errorx, errory);
			double distx;
			double disty;
			// When each end's handle sits on its end point the curve is a straight segment, so a
			// single draw is written instead of sampled points.
			if(conPoints[0].X == conPoints[1].X && conPoints[0].Y == conPoints[1].Y &&
				conPoints[2].X == conPoints[3].X && conPoints[2].Y == conPoints[3].Y)
			{
				distx = (conPoints[3].X - conPoints[0].X) * scale;
				disty = (conPoints[3].Y - conPoints[0].Y) * scale;
				WriteDraw(distx,disty);
			}
			else
			{

				double stepFactor = -1;

				bool applySmoothing = docAccessInterface.GetHeader().PolylineSmooth;
				if (applySmoothing) 
				{
					stepFactor = CalculateCurveFitTolerance() * 0.1;
				}
				LORDERIAPointEx TestPoint=new LORDERIAPointEx();

				double p = conPoints[0].X;
				double q = conPoints[0].Y; //Starting points

				ArrayList pointsHolder = new ArrayList(); 
				pointsHolder.Add((LORDERIAPointEx) conPoints[0].Clone());
				// Samples at t steps of 0.01. Floating-point accumulation may stop a hair before t
				// = 1, so the exact end control point is added afterwards.
				for (double t = 0; t <= 1; t += delta) 
				{
					TestPoint = LORDERIAUtility.BezierCurveFunc(conPoints, t, 3);

					pointsHolder.Add(TestPoint); //These points will be smoothed
				}

				pointsHolder.Add((LORDERIAPointEx) conPoints[3].Clone()); //And of course, end it

				if (applySmoothing) 
				{
					// Smoothing tolerance here is a tenth of the curve-fit tolerance, much finer
					// than for ellipses and polylines.
					pointsHolder=SmoothPointList(pointsHolder, stepFactor, 3);
				}

				for (int i = 0; i < (pointsHolder.Count-1); i++)
				{
							
					distx=(((LORDERIAPointEx)pointsHolder[i+1]).X - ((LORDERIAPointEx)pointsHolder[i]).X) *  scale;
					disty=(((LORDERIAPointEx)pointsHolder[i+1]).Y - ((LORDERIAPointEx)pointsHolder[i]).Y) *  scale;
					WriteDraw(distx,disty);

				}

			}
			CurrentPos.X = conPoints[3].X;
			CurrentPos.Y = conPoints[3].Y;
			return true;
		}

		/// <summary>
		/// Smooths a copy of the list. If smoothing leaves fewer than minimumNoOfPoints, it starts
		/// again from the original with half the tolerance. It gives up once the tolerance is 1E-7
		/// or below, or when the list is already too short. In that case the unsmoothed copy is
		/// returned.
		/// </summary>
		private ArrayList SmoothPointList(ArrayList pointList, double tolerance, int minimumNoOfPoints) 
		{
			ArrayList smoothedPointList = new ArrayList();
			smoothedPointList.AddRange(pointList);

			while ( (smoothedPointList.Count >= minimumNoOfPoints) &&
				(tolerance > 1E-7) ) 
			{
				PolylineSmoother.SmoothPolyline(smoothedPointList, tolerance);
				if (smoothedPointList.Count >= minimumNoOfPoints) break;
				smoothedPointList.Clear();
				smoothedPointList.AddRange(pointList);
				tolerance = tolerance/2;
			} 

			return smoothedPointList;
		}

		protected override bool WriteEntityPolyDraw(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret = false;
			try
			{
				LORDERIAPolyDraw polyEty = (LORDERIAPolyDraw)entity;
				if(polyEty.PointList.Count==0) return true;
				LORDERIAPointEx firstPoint= new LORDERIAPointEx();

				int k=0;

				while(k<polyEty.PointList.Count)
				{
					// A POINT starts a new contour. Before moving to it, the previous contour is
					// closed with a line back to its first point.
					switch(polyEty[k].PointType)
					{
						case EN_PointType.POINT :
							if(k!=0)
							{							

								LORDERIAEntity tmpline=new LORDERIALine();
								((LORDERIALine)tmpline).StartPoint.X=CurrentPos.X;
								((LORDERIALine)tmpline).StartPoint.Y=CurrentPos.Y;
								((LORDERIALine)tmpline).EndPoint.X=firstPoint.X;
								((LORDERIALine)tmpline).EndPoint.Y=firstPoint.Y;

								WriteEntityLine(ref tmpline, ref CurrentPos, scale);
							}
							double dx=(polyEty[k].X - CurrentPos.X)*scale;
							double dy=(polyEty[k].Y - CurrentPos.Y)*scale;
							WriteMove(dx,dy);
							CurrentPos.X=polyEty[k].X;
							CurrentPos.Y=polyEty[k].Y;

							firstPoint.X=polyEty[k].X;
							firstPoint.Y=polyEty[k].Y;
							k++;
							break;
						case EN_PointType.LINETO :
							ExtractPolyDrawLines(polyEty, ref k, ref CurrentPos, scale);
							break;
						case EN_PointType.OFFCURVE_QSPLINETO:
							ExtractPolyDrawBezier(polyEty,ref k, ref CurrentPos, scale);
							break;
						default:
							k++;
							break;
					}
				}

				// Closes the last contour back to its first point. For an outline with no POINT
				// entries, that point is the origin.
				LORDERIAEntity polyLine=new LORDERIALine();
				((LORDERIALine)polyLine).StartPoint.X=CurrentPos.X;
				((LORDERIALine)polyLine).StartPoint.Y=CurrentPos.Y;
				((LORDERIALine)polyLine).EndPoint.X=firstPoint.X;
				((LORDERIALine)polyLine).EndPoint.Y=firstPoint.Y;

				WriteEntityLine(ref polyLine, ref CurrentPos, scale);

			ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityPolyDraw() : " + ex.Message);
			}

			return ret;
		}

		protected override bool WriteEntityHatch(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIAHatch hatchEty=(LORDERIAHatch)entity;

				// SOLID fill goes to the hatch engine with the writer's own patterns. Other
				// patterns are filled from the drawing's pattern lines. A hatch with no pattern
				// lines writes only its boundaries.
				if(hatchEty.PatternName.ToUpper()=="SOLID")
				{
					LORDERIAEntity tmpEty;
					LORDERIAHatchEx hatchex=new LORDERIAHatchEx();
					hatchex.PatternList = GetHatchExPatternList();
					hatchex.BoundaryLorderiaList = hatchEty.Explode();
					hatchex.LayerName = hatchEty.LayerName;
					tmpEty=hatchex;
					WriteEntityHatchEx(ref tmpEty, ref CurrentPos, scale);
				}
				else
				{					
					ArrayList boundaryList=hatchEty.Explode();
					LORDERIA.Hatching.HatchPatternList hatchPatList= new LORDERIA.Hatching.HatchPatternList();
					if(hatchEty.PatternLines.Length != 0)
					{
						for(int i=0; i<hatchEty.PatternLines.Length; ++i)
						{
							LORDERIA.Hatching.HatchPatternLine tmpPatternLine=new LORDERIA.Hatching.HatchPatternLine();
							tmpPatternLine.Angle = hatchEty.PatternLines[i].Angle;
							tmpPatternLine.BaseX = hatchEty.PatternLines[i].BaseX;
							tmpPatternLine.BaseY = hatchEty.PatternLines[i].BaseY;
							tmpPatternLine.OffsetX = hatchEty.PatternLines[i].OffsetX;
							tmpPatternLine.OffsetY = hatchEty.PatternLines[i].OffsetY;
							tmpPatternLine.SafetyMargin = hatchEty.PatternLines[i].SafetyMargin;
							// The margin is kept as a positive size. Its sign instead sets whether
							// the gap to the border goes outward (positive) or inward (zero or
							// negative).
							tmpPatternLine.SafetyMargin = Math.Abs( hatchEty.PatternLines[i].SafetyMargin);
							if(hatchEty.PatternLines[i].SafetyMargin>0)
								tmpPatternLine.BorderGapDirection=EN_BorderGapDirection.OUTWARD;
							else tmpPatternLine.BorderGapDirection=EN_BorderGapDirection.INWARD;

							tmpPatternLine.Dashes = hatchEty.PatternLines[i].Dashes;
							tmpPatternLine.NoOfDashes = hatchEty.PatternLines[i].NoOfDashes;

							hatchPatList.PatternList.Add(tmpPatternLine);
						}
						LORDERIA.Hatching.Hatch hatch = new LORDERIA.Hatching.Hatch(boundaryList, hatchPatList);
						ArrayList ety  = hatch.FillAll();
						for(int i=0; i<ety.Count; ++i)
						{
							LORDERIAEntity tmpEty=(LORDERIAEntity)ety[i];
							WriteEntity(ref tmpEty);
						}
					}
					else
					{
						LORDERIAEntity lastSourceEnity=null;
						foreach(LORDERIAEntity srcEnty in boundaryList)
						{
							lastSourceEnity=srcEnty;
							WriteEntity(ref lastSourceEnity);
						}
					}
				}
			}catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityHatch() : " + ex.Message + ex.StackTrace);
			}
			return ret;
		}

		protected override bool WriteEntityHatchEx(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
                LORDERIAHatchEx hatchEty=(LORDERIAHatchEx)entity;

                int i;
                for(i=0; i<hatchEty.BoundaryLorderiaList.Count; ++i)
                {
                    // The boundaries and patterns are handed to the hatch engine one by one.
                    // ClearAll after the run resets it for the next hatch.
                    LORDERIAHatchExUtil.AddLORDERIAElement(((LORDERIAEntity)hatchEty.BoundaryLorderiaList[i]));
                }
                for(i=0; i<hatchEty.PatternList.Count; ++i)
                {
                    LORDERIAHatchExUtil.AddHatchPattern(((LORDERIAHatchExPattern)hatchEty.PatternList[i]));
                }

                int length=0;
                IntPtr dataPtr = LORDERIAHatchExUtil.DoHatch(ref length, 1000);
                int[] hatchArray=new int[length];
                Marshal.Copy(dataPtr, hatchArray, 0, length);

                // The result is copied into managed memory before the native buffer is released.
                LORDERIAHatchExUtil.DeleteHatchData(dataPtr);
                LORDERIAHatchExUtil.ClearAll();

                bool firstMove=false;
                if(hatchArray.Length!=0)
                {
                    ret=true;
                    i=0;
                    while(i+2<hatchArray.Length)
                    {
                        // The hatch engine returns triples of command, x, y in thousandths,
                        // matching the 1000 passed to DoHatch, hence the division by 1000.
                        // Trailing values that do not form a full triple are ignored.
                        if(hatchArray[i]==40) // move to
                        {
                            // Only the first move is absolute. Every later move and line is
                            // relative to the previous end point, so CurrentPos is added to
                            // instead of replaced.
                            if(firstMove)
                            {
                                double mx=hatchArray[i+1]/1000.0;
                                double my=hatchArray[i+2]/1000.0;
                                WriteMove(mx,my,scale);
                                CurrentPos.X += mx;
                                CurrentPos.Y += my;
                            }
                            else
                            {							
                                double mx=hatchArray[i+1]/1000.0;
                                double my=hatchArray[i+2]/1000.0;
                                WriteMove(mx- CurrentPos.X, my-CurrentPos.Y, scale);
                                CurrentPos.X=mx ;
                                CurrentPos.Y=my ;
                                firstMove=true;
                            }
                        }
                        else if(hatchArray[i]==41) // line to
                        {
                            if(!firstMove)
                            {
                                // A line that comes before any move starts from the origin, so the
                                // pen is brought there first.
                                WriteMove(-CurrentPos.X, -CurrentPos.Y, scale);
                                CurrentPos.X = 0;
                                CurrentPos.Y = 0;
                                firstMove=true;
                            }	
                            double mx=hatchArray[i+1]/1000.0;
                            double my=hatchArray[i+2]/1000.0;
                            WriteDraw(mx, my, scale);
                            CurrentPos.X = CurrentPos.X + mx;
                            CurrentPos.Y = CurrentPos.Y + my;

                        }

                        i+=3;
                    }
                }
			}
			catch(Exception)
			{
				ret=false;
			}
			return ret;
		}

		protected override bool WriteEntityComment(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			try
			{
				LORDERIAComment comment=(LORDERIAComment)entity;
				fileStreamWriter.WriteLine("! **************************************************************");

				// Each line of the comment becomes a "!" line between two rule lines. Empty lines,
				// including those from "\r\n" pairs, are dropped.
				char[] sep = new char[]{'\n', '\f', '\r'};
				string[] stringList = comment.Comment.Split(sep);
				foreach(string tmp in stringList)
				{
					if(tmp != "")
					{
						fileStreamWriter.WriteLine("! {0}", tmp);
					}
				}
				fileStreamWriter.WriteLine("! **************************************************************");

				ret=true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityComment() : " + ex.Message);
			}
			return ret;
		}
		
		public override void SetFileWriter(StreamWriter stream)
		{
			fileStreamWriter=stream;
		}


		//Text Explosion to Shape.
		public void ExplodeFNTString(string text, FNTConverter fntConv, double height, double width, ArrayList shpList, out double xmax, out double ymax)
		{
			xmax=0;
			ymax=0;
			LORDERIAPointEx tempPt = new LORDERIAPointEx(0,0);
			LORDERIAPointEx tmpPt=new LORDERIAPointEx(0,0);
			for(int i=0; i<text.Length; ++i)
			{
				LORDERIAShape shape=fntConv.GetShape(text[i], height, width);
				// Each glyph is placed at the running width, so characters follow each other left
				// to right. xmax ends at the total width and ymax at the tallest glyph.
				tempPt.X=xmax;
				shape.SetNewPos(tmpPt, tempPt);
				shpList.Add(shape);
				xmax=xmax + shape.BoundWidth;
				if(shape.BoundHeight>ymax)
					ymax=shape.BoundHeight;
			}
		}

		public bool ExplodeSHXString(string text, Shx2FNTConverter conv, double height, double width, ref ArrayList shpList, out double xmax, out double ymax)
		{
			xmax=0;
			ymax=0;
			for(int i=0; i<text.Length; ++i)
			{
				int charIndex=0;
				// Characters from 127 up are converted with the system's default code page. A
				// two-byte result becomes one index by joining the hex digits. For example bytes
				// 0xB0 and 0xA1 give "b0a1", which is 0xB0A1. Other lengths leave index 0.
				if(text[i]>=127)//Unicode
				{
					byte[] ba=System.Text.Encoding.Default.GetBytes(text[i].ToString());
					if(ba.Length == 2)
					{
						int a=ba[0];
						int b=ba[1];
						string aa=Convert.ToString(a,16);
						string bb=Convert.ToString(b,16);
						string strValue = aa+bb;
						charIndex = Convert.ToInt32(strValue, 16);
					}
				}
				else charIndex = text[i];
				LORDERIAShape shape=conv.GetShape(charIndex, height, width);
				LORDERIAPointEx tempPt=new LORDERIAPointEx();
				tempPt.X=xmax;
				// Characters with no shape in the font are skipped and take up no width.
				if(shape!=null)
				{
					shape.SetNewPos(new LORDERIAPointEx(), tempPt);
					shpList.Add(shape);
					xmax=xmax + shape.BoundWidth;
					if(shape.BoundHeight>ymax)
						ymax=shape.BoundHeight;
				}
			}
			return true;
		}

		public bool ExplodeTtfString(string text, Font fnt, double height, double width, ref ArrayList polyList,
			out LORDERIAPointEx upperRightConer,	out double startOffset, out double originY)
		{
			bool ret = false;
			double dfLeft=0;
			double dfTop=0;
			double dfRight=0;
			double dfBottom=0;
			startOffset=0;

			GLYPHMETRICS gm = new GLYPHMETRICS();
			MAT2 mat2 = new MAT2();

			FIXED one = new FIXED(), zero = new FIXED();

			one.fract = 0;
			one.value = 1;
			zero.fract = 0;
			zero.value = 0;
			mat2.eM11 = one; 
			mat2.eM12 = zero;
			mat2.eM21 = zero;
			mat2.eM22 = one;

			upperRightConer=new LORDERIAPointEx();
			double LeftTrim=0;
			originY=0;
			// A display DC is created and the font selected into it so GDI can return glyph
			// outlines. The finally block restores and deletes both, even on failure.
			System.IntPtr hdc = CreateDC("DISPLAY", null, null, IntPtr.Zero);
			System.IntPtr fontDC = fnt.ToHfont();
			System.IntPtr holdDC = SelectObject(hdc, fontDC);
			System.IntPtr currentPtr= IntPtr.Zero;
			
			try
			{
				//Computing the height of string "M"
				GetGlyphOutline(hdc, Convert.ToUInt32('M'), TTFUtil.GGO_NATIVE, out gm, 
					0, currentPtr, ref mat2);
				
				// Outline units are scaled so that the black-box height of "M" equals the
				// requested text height.
				double ttfHeightScaleFac=height / gm.gmBlackBoxY;
				dfLeft = (dfLeft - 0x00010000) * ttfHeightScaleFac;
				dfRight=dfRight * ttfHeightScaleFac;
				dfTop *= (dfTop - 0x00010000) * ttfHeightScaleFac;
				dfBottom=dfBottom*ttfHeightScaleFac;

				ABC abc;
				abc=new ABC();
	
				
				for(int i=0; i<text.Length ;++i)
				{
					//creates the polylines
					
					LORDERIAEntity polyLine=new LORDERIAPolyDraw();
					ArrayList pointList=new ArrayList();
				
					int UChar = text[i];

					// Any buffer from the previous glyph is freed first. FreeHGlobal on
					// IntPtr.Zero does nothing, so the first pass needs no special case.
					Marshal.FreeHGlobal(currentPtr);
					currentPtr = IntPtr.Zero;

					// Get the size of the outline data
					int outlineSize= (int)GetGlyphOutline(hdc, (uint)UChar, TTFUtil.GGO_NATIVE,
						out gm, 0, currentPtr, ref mat2); 
					// allocate a buffer to store the outline data.
                    currentPtr = Marshal.AllocHGlobal(outlineSize);
					// Grab the outline data now.
					outlineSize= (int)GetGlyphOutline(hdc, (uint)UChar, TTFUtil.GGO_NATIVE,
						out gm, (uint)outlineSize, currentPtr, ref mat2); 

					int headerSize=Marshal.SizeOf(typeof(TTPOLYGONHEADER));
					int curveHeaderSize=Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
					int pointFxSize=Marshal.SizeOf(typeof(POINTFX));

					// After a space, the space's A width is added to the running offset. abc still
					// holds the previous character's widths at this point, because
					// GetCharABCWidths runs after this check.
					if(i>0 && text[i-1]==' ')
					{
						LeftTrim+=(abc.abcA * ttfHeightScaleFac);
					}
					GetCharABCWidths(hdc, UChar, UChar, ref abc);
					
					if(i==0)
					{
						startOffset=abc.abcA * ttfHeightScaleFac;
						originY=gm.gmptGlyphOrigin.y*ttfHeightScaleFac;
					}

					upperRightConer.X+=(gm.gmCellIncX * ttfHeightScaleFac);
					upperRightConer.Y=upperRightConer.Y<gm.gmBlackBoxY*ttfHeightScaleFac?
						gm.gmBlackBoxY*ttfHeightScaleFac:upperRightConer.Y;

					// Step through all polygon headers...
					int curByte=0;
					// The outline is a chain of polygons. Each header's cb counts bytes from that
					// header to the next, and the curve records follow the header inside that
					// span.
					while(curByte < outlineSize)
					{
						TTPOLYGONHEADER header=(TTPOLYGONHEADER)Marshal.PtrToStructure(
							new IntPtr(currentPtr.ToInt64() + curByte), typeof(TTPOLYGONHEADER));
						
						double headerFirstX=header.pfxStart.x.value;
						double headerFirstY=header.pfxStart.y.value;

						ArrayList pointListAt=pointList;
						
						LORDERIAPointEx firstPolyPoint=new LORDERIAPointEx();
						firstPolyPoint.X=LeftTrim+(headerFirstX *ttfHeightScaleFac);
						firstPolyPoint.Y=headerFirstY * ttfHeightScaleFac;	
						firstPolyPoint.PointType=EN_PointType.POINT;
						pointListAt.Add(firstPolyPoint);

						int polygonEnd = curByte + header.cb;

						// Get to the first curve
						curByte += headerSize;

						// Step through curves.
						while(curByte < polygonEnd)
						{
							TTPOLYCURVEHEADER curveHeader=(TTPOLYCURVEHEADER)Marshal.PtrToStructure(
								new IntPtr(currentPtr.ToInt64() + curByte), typeof(TTPOLYCURVEHEADER));

							// Get to the first point
							curByte += curveHeaderSize;
							switch(curveHeader.wType)
							{
								case (ushort)GLYPH_CURVETYPES.TT_PRIM_LINE:

									for(int j=0 ; j < curveHeader.cpfx; ++j)
									{
										LORDERIAPointEx point=new LORDERIAPointEx();
										point.X=LeftTrim+(((POINTFX)Marshal.PtrToStructure(
											new IntPtr(currentPtr.ToInt64() + curByte), typeof(POINTFX))).x.value * ttfHeightScaleFac);
										point.Y=(((POINTFX)Marshal.PtrToStructure(
											new IntPtr(currentPtr.ToInt64() + curByte), typeof(POINTFX))).y.value * ttfHeightScaleFac);
										
										point.PointType=EN_PointType.LINETO;
										pointListAt.Add(point);
										// Move to next point..
										curByte += pointFxSize;

									}
									break;

								case  (ushort)GLYPH_CURVETYPES.TT_PRIM_QSPLINE:
									for(int j=0 ; j < curveHeader.cpfx; ++j)
									{
										LORDERIAPointEx point=new LORDERIAPointEx();
										point.X=LeftTrim+(((POINTFX)Marshal.PtrToStructure(
											new IntPtr(currentPtr.ToInt64() + curByte), typeof(POINTFX))).x.value * ttfHeightScaleFac);
										point.Y=(((POINTFX)Marshal.PtrToStructure(
											new IntPtr(currentPtr.ToInt64() + curByte), typeof(POINTFX))).y.value * ttfHeightScaleFac);
										point.PointType=EN_PointType.OFFCURVE_QSPLINETO;
										pointListAt.Add(point);
										// Move to next point...
										curByte += pointFxSize;
									}
									((LORDERIAPointEx)pointList[pointList.Count-1]).PointType
										=EN_PointType.ONCURVE_QSPLINETO;
									break;

								default :

									Console.WriteLine(" LOGOWriter.WriteEntityText(): curveType = "+curveHeader.wType);
									
									break;
							}
						}
					}
					((LORDERIAPolyDraw)polyLine).PointList=pointList;
					polyList.Add(polyLine);
					// The next glyph starts after this glyph's advance width.
					LeftTrim += gm.gmCellIncX * ttfHeightScaleFac;
				}
				ret =true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteTtfString() : " + ex.Message);
			}
			finally
			{
				Marshal.FreeHGlobal(currentPtr);
				SelectObject(hdc, holdDC);
				DeleteDC(hdc);
				DeleteObject(fontDC);
				
			}
			return ret;
		}

		public static FontStyle CreateFontStyleFromTtfFile(string ttfPath)
		{
			FontStyle returnValue;
			try
			{
				if(!File.Exists(ttfPath))
				{
					Console.WriteLine("Font file missing: " + ttfPath);
					returnValue=FontStyle.Regular;
				}
				else
				{
					FileStream reader;
					reader=new FileStream(ttfPath, FileMode.Open, FileAccess.Read);

					// TrueType files are big-endian. The table count is the 16-bit value at byte
					// 4, and the 16-byte table records start at byte 12.
					reader.Position=4;
					int byte1=reader.ReadByte();
					int byte2=reader.ReadByte();
					int tableCount=(byte1*256)+byte2;

					reader.Position=12;
					while(tableCount>0)
					{
						string tag="";
						for(int i=0; i<4; ++i)tag+=Convert.ToChar(reader.ReadByte());
						if(tag=="OS/2")
						{
							break;
						}
						else
						{
							// After the 4-byte tag, the other 12 bytes of the record are skipped
							// to reach the next tag.
							reader.Seek(12, SeekOrigin.Current);
							tableCount--;
						}
					}

					// In the found record, the checksum is skipped and the big-endian table offset
					// is read. The style is then read from the big-endian 16-bit fsSelection value
					// 62 bytes into that table, whose bits are mapped to FontStyle.
					reader.Seek(4, SeekOrigin.Current);
					byte1=reader.ReadByte();
					byte2=reader.ReadByte();
					int byte3=reader.ReadByte();
					int byte4=reader.ReadByte();

					reader.Seek((byte1*256*256*256)+(byte2*256*256)+(byte3*256)+byte4+62, SeekOrigin.Begin);

					byte1=reader.ReadByte();
					byte2=reader.ReadByte();
					int fsSelection=(byte1*256)+byte2;
					FontStyle returnStyle = FontStyle.Regular;
					if((fsSelection & 0x01)!=0)returnStyle|=FontStyle.Italic;
					if((fsSelection & 0x02)!=0)returnStyle|=FontStyle.Underline;
					if((fsSelection & 0x10)!=0)returnStyle|=FontStyle.Strikeout;
					if((fsSelection & 0x20)!=0)returnStyle|=FontStyle.Bold;
					reader.Close();
					returnValue=returnStyle;
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.CreateFontStyleFromTtfFile() : " + ex.Message);
				returnValue=FontStyle.Regular;
			}
			return returnValue;

		}
		public static Font CreateFontFromTtfFile(string ttfPath)
		{
			Font returnValue;
			try
			{
				if(!File.Exists(ttfPath))
				{
					Console.WriteLine("Font file missing: " + ttfPath);
					returnValue=null;
				}
				else
				{
					FontStyle fntStyle = CreateFontStyleFromTtfFile(ttfPath);

					PrivateFontCollection fontCollection=new PrivateFontCollection();
					fontCollection.AddFontFile(ttfPath);
					FontFamily fntFamily=fontCollection.Families[0];
					// The em height for the style is used as the font size, so outlines come back
					// in font design units.
					returnValue = new Font(fntFamily, fntFamily.GetEmHeight(fntStyle), fntStyle);
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ex.Message);
				returnValue=null;
			}
			return returnValue;
		}

		public static Font CreateFontFromTtfFile(string ttfPath, FontStyle fntStyle)
		{
			Font returnValue;
			try
			{
				if(!File.Exists(ttfPath))
				{
					Console.WriteLine("Font file missing: " + ttfPath);
					returnValue=null;
				}
				else
				{
					PrivateFontCollection fontCollection=new PrivateFontCollection();
					fontCollection.AddFontFile(ttfPath);
					FontFamily fntFamily=fontCollection.Families[0];
					returnValue = new Font(fntFamily, fntFamily.GetEmHeight(fntStyle), fntStyle);
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ex.Message);
				returnValue=null;
			}
			return returnValue;
		}
		#region AggregateFunctions

		/// <summary>
		/// Writes a run as one move to its first point followed by draws between neighbours. A run
		/// of 0 or 1 points writes nothing. The list is always cleared, so a holder can be reused
		/// for the next run.
		/// </summary>
		private void WritePointList(ArrayList pointList, LORDERIAPointEx currentPos, double scale) 
		{
			if (pointList.Count > 1) 
			{
				double errorx = ((((LORDERIAPointEx) pointList[0]).X - currentPos.X) * scale);
				double errory = ((((LORDERIAPointEx) pointList[0]).Y - currentPos.Y) * scale);
				WriteMove(errorx, errory); 
				for(int j = 0; j < pointList.Count - 1 ; j++) 
				{				
						double dx=(((LORDERIAPointEx) pointList[j+1]).X - ((LORDERIAPointEx)pointList[j]).X) * scale;
						double dy=(((LORDERIAPointEx) pointList[j+1]).Y - ((LORDERIAPointEx)pointList[j]).Y) * scale;
					
						WriteDraw(dx, dy);

				}

				currentPos.X = ((LORDERIAPointEx)pointList[pointList.Count - 1]).X;
				currentPos.Y = ((LORDERIAPointEx)pointList[pointList.Count - 1]).Y;
			}

			pointList.Clear();
		}



		/// <summary>
		/// A run of one point is left in the list and not cleared.
		/// </summary>
		private void WritePointListAfterSmoothing(ArrayList pointList, 
			double tolerance, LORDERIAPointEx currentPos, double scale) 
		{
			if (pointList.Count > 1) 
			{
				ArrayList points = SmoothPointList(pointList, tolerance, 4);
				WritePointList(points, currentPos, scale);
				pointList.Clear();
			}
		}
		
		private static bool PointsEqual(LORDERIAPointEx pt1, LORDERIAPointEx pt2) {
			return ((pt1.X == pt2.X)  && (pt1.Y == pt2.Y));
		}
		#endregion

		/// <summary>
		/// Writes the drawing extents as "!" comment lines, both as drawn and after ScaleFactor. It
		/// also sets ScaleFactor from the header.
		/// </summary>
		public virtual bool WriteHeader()
		{
			bool ret=false;

			headerInfo = docAccessInterface.GetHeader();
			if(headerInfo!=null)
			{
				ScaleFactor= (double)headerInfo.ScaleFactor;
				fileStreamWriter.WriteLine("! -----------------------------------------------------------------");
				fileStreamWriter.WriteLine("! Vector Image to Logo Conversion");
				fileStreamWriter.WriteLine("! Original boundray Max point\t= ("+headerInfo.ExtMax.X.ToString(numberFormat)
					+ ", " + headerInfo.ExtMax.Y.ToString(numberFormat)+")");
				fileStreamWriter.WriteLine("! Original boundray Min point\t= ("+headerInfo.ExtMin.X.ToString(numberFormat)
					+ ", " + headerInfo.ExtMin.Y.ToString(numberFormat)+")");
				fileStreamWriter.WriteLine("! boundray Max point\t= ("+(headerInfo.ExtMax.X*ScaleFactor).ToString(numberFormat)
					+ ", " + (headerInfo.ExtMax.Y*ScaleFactor).ToString(numberFormat)+")");
				fileStreamWriter.WriteLine("! boundray Min point\t= ("+(headerInfo.ExtMin.X*ScaleFactor).ToString(numberFormat)
					+ ", " + (headerInfo.ExtMin.Y*ScaleFactor).ToString(numberFormat)+")");
				fileStreamWriter.WriteLine("! LOGO Height\t\t= " + ((headerInfo.ExtMax.Y-headerInfo.ExtMin.Y)*ScaleFactor).ToString(numberFormat));
				fileStreamWriter.WriteLine("! LOGO Width\t\t= " + ((headerInfo.ExtMax.X-headerInfo.ExtMin.X)*ScaleFactor).ToString(numberFormat));
				fileStreamWriter.WriteLine("! Unit\t\t\t= " +  headerInfo.Units.ToString());
				fileStreamWriter.WriteLine("! -----------------------------------------------------------------");
			}
			return ret;
		}

		protected override bool WriteEndingMove(LORDERIAPointEx endPoint, double scale)
		{
			bool ret=false;
			// Final move from the pen position back to endPoint, following the same first-move and
			// rounding rules as every other move.
			WriteMove(currentPos, endPoint, scale);
			return ret;
		}

		#region OldLogoImageCreation
		private void WriteMove(LORDERIAPointEx StartPos, LORDERIAPointEx EndPos, double scale)
		{
			 double ERROR = 0;

			LORDERIAHeader header=docAccessInterface.GetHeader();
			// When the header asks for no starting move, the very first move of the file is
			// dropped completely. No command is written and no rounding remainder is added for it.
			// Later moves then measure from the drawing's position, not from the machine origin.
			if(firstMove && !header.AddStartingMove)
				firstMove=false;
			else
			{
				double x = (EndPos.X - StartPos.X) * scale + errorX;
				double y = (EndPos.Y - StartPos.Y) * scale + errorY;
				// The remainder is added before the threshold test. A run of tiny moves that
				// builds up past one output unit is therefore written in the end, not lost.
				if (x * x >= smallestStepSquared || y * y >= smallestStepSquared) 
				{
					firstMove = false;
					// Rounding goes through the output format itself: the step is printed with
					// numberFormat and parsed back, so the written value and the carried remainder
					// always add up to the requested step. For example, with two decimals a step
					// of 1.234 is written as 1.23 and 0.004 is kept in errorX. The next step of
					// 1.234 becomes 1.238 and is written as 1.24. Drift across many short steps
					// therefore stays under one output unit and does not keep growing.
					double xTrim = Convert.ToDouble(x.ToString(numberFormat));
					double yTrim = Convert.ToDouble(y.ToString(numberFormat));
					errorX = x - xTrim;
					errorY = y - yTrim;

					x = xTrim;
					y = yTrim;

					//Write using multiple commands if the distance is too wide for Logo format
					double tempX = x;
					double tempY = y;
					double xAbsMax = MaxXWritingLimit;
					double yAbsMax = MaxYWritingLimit;
					
					if (tempX < 0) xAbsMax = -xAbsMax;
					if (tempY < 0) yAbsMax = -yAbsMax;
				
					// The pen is up, so each axis can be split on its own. A move of (70000, 10)
					// is written as "move 32767, 10", "move 32767, 0" and "move 4466, 0". The
					// first command takes all of Y and later commands carry 0 on that axis.
					while ((tempX != 0) || (tempY != 0)) 
					{
						bool moveOccurred = false;
						double wx = 0;
						double wy = 0;
						if (Math.Abs(tempX) > ERROR) 
						{
							moveOccurred = true;
							if (Math.Abs(tempX) > Math.Abs(xAbsMax)) 
							{
								wx = xAbsMax;
								tempX -= xAbsMax;
							} 
							else 
							{
								wx = tempX;
								tempX = 0;
							}
						}
						if (Math.Abs(tempY) > ERROR) 
						{
							moveOccurred = true;
							if (Math.Abs(tempY) > Math.Abs(yAbsMax)) 
							{
								wy = yAbsMax;
								tempY -= yAbsMax;
							} 
							else 
							{
								wy = tempY;
								tempY = 0;
							}
						}
					
						// Guards the loop for values that never reach exactly 0 after subtraction.
						// A pass that writes nothing ends the loop instead of spinning.
						if (moveOccurred == false) break; //Nothing to write. exit the loop to prevent infinite loop
						fileStreamWriter.WriteLine("move {0}, {1}", new string[] {wx.ToString(numberFormat), wy.ToString(numberFormat)});
					}
				}
				
			}
		}

		private void WriteDraw(LORDERIAPointEx StartPos, LORDERIAPointEx EndPos, double scale) 
		{
			double ERROR = 0;

			// Point-based draw: the delta between two points is scaled, the carried remainder is
			// added, and the result is rounded before the threshold test.
			double x = (EndPos.X - StartPos.X) * scale + errorX;
			double y = (EndPos.Y - StartPos.Y) * scale + errorY;
			double xTrim = Convert.ToDouble(x.ToString(numberFormat));
			double yTrim = Convert.ToDouble(y.ToString(numberFormat));
			errorX = x - xTrim;
			errorY = y - yTrim;

			x = xTrim;
			y = yTrim;
		
			if (x * x >= smallestStepSquared || y * y >= smallestStepSquared) 
			{
				double tempX = x;
				double tempY = y;
				double xAbsMax = MaxXWritingLimit;
				double yAbsMax = MaxYWritingLimit;
				if (tempX < 0) xAbsMax = -xAbsMax;
				if (tempY < 0) yAbsMax = -yAbsMax;
			
				while ((tempX != 0) || (tempY != 0)) 
				{
					bool moveOccurred = false;
					double wx = tempX;
					double wy = tempY;

					if (Math.Abs(tempX) > ERROR || Math.Abs(tempY) > ERROR ) 
					{
						moveOccurred = true;
						// A draw must stay on the straight line, so when one axis is over the
						// limit the other axis is cut in the same ratio. For example (65534, 10)
						// becomes two draws of (32767, 5). Cutting each axis on its own, as
						// WriteMove does, would bend the line.
						if (Math.Abs(tempX) > Math.Abs(xAbsMax) ) 
						{
							wx = xAbsMax;
							wy = wx / tempX * tempY;
							tempX -= wx;
							tempY -= wy;
						} 
						else 
						{
							// Only reached when X fits, so Y is the limiting axis here and X is
							// cut in proportion to it.
							if (Math.Abs(tempY) > Math.Abs(yAbsMax)) 
							{
								wy = yAbsMax;
								wx = wy / tempY * tempX;
								tempY -= wy;
								tempX -= wx;
							} 
							else 
							{
								// Both axes fit, so the rest is written in one command and the
								// loop ends.
								tempX = 0;
								tempY = 0;
							}
						}
					}
				
					if (moveOccurred == false) break; //Nothing to write. exit the loop to prevent infinite loop
					fileStreamWriter.WriteLine("draw {0}, {1}", new string[] {wx.ToString(numberFormat), wy.ToString(numberFormat)});

				}
			}
		}

		/// <summary>
		/// Takes deltas that are already scaled. The remainder is added and rounded first. Before
		/// splitting, the threshold is then tested on the value including the remainder.
		/// </summary>
		private void WriteDraw(double xDraw, double yDraw) 
		{
			xDraw += errorX;
			yDraw += errorY;
			double ERROR = 0;

			double xTrim = Convert.ToDouble(xDraw.ToString(numberFormat));
			double yTrim = Convert.ToDouble(yDraw.ToString(numberFormat));
			errorX = xDraw - xTrim;
			errorY = yDraw - yTrim;
		
			if (xDraw * xDraw >= smallestStepSquared || yDraw * yDraw >= smallestStepSquared) 
			{
				double tempX = xDraw;
				double tempY = yDraw;
				double xAbsMax = MaxXWritingLimit;
				double yAbsMax = MaxYWritingLimit;
				if (tempX < 0) xAbsMax = -xAbsMax;
				if (tempY < 0) yAbsMax = -yAbsMax;
			
				while ((tempX != 0) || (tempY != 0)) 
				{
					bool moveOccurred = false;
					double wx = tempX;
					double wy = tempY;

					if (Math.Abs(tempX) > ERROR || Math.Abs(tempY) > ERROR) 
					{
						moveOccurred = true;
						if (Math.Abs(tempX) > Math.Abs(xAbsMax) ) 
						{
							wx = xAbsMax;
							wy = wx / tempX * tempY;
							tempX -= wx;
							tempY -= wy;
						} 
						else 
						{
							if (Math.Abs(tempY) > Math.Abs(yAbsMax)) 
							{
								wy = yAbsMax;
								wx = wy / tempY * tempX;
								tempY -= wy;
								tempX -= wx;
							} 
							else 
							{
								tempX = 0;
								tempY = 0;
							}
						}
					}
				
					if (moveOccurred == false) break; //Nothing to write. exit the loop to prevent infinite loop
					fileStreamWriter.WriteLine("draw {0}, {1}", new string[] {wx.ToString(numberFormat), wy.ToString(numberFormat)});
				}
			}
		}

		/// <summary>
		/// Takes unscaled deltas and scales them here. Callers pass raw hatch offsets, and callers
		/// that have already scaled must use the two-argument overload instead.
		/// </summary>
		private void WriteDraw(double xDraw, double yDraw, double scale) 
		{
			xDraw = xDraw * scale + errorX;
			yDraw = yDraw * scale + errorY;

			double ERROR = 0;

			double xTrim = Convert.ToDouble(xDraw.ToString(numberFormat));
			double yTrim = Convert.ToDouble(yDraw.ToString(numberFormat));
			errorX = xDraw - xTrim;
			errorY = yDraw - yTrim;
			if (xDraw * xDraw >= smallestStepSquared || yDraw * yDraw >= smallestStepSquared) 
			{
				double tempX = xDraw;
				double tempY = yDraw;
				double xAbsMax = MaxXWritingLimit;
				double yAbsMax = MaxYWritingLimit;
				if (tempX < 0) xAbsMax = -xAbsMax;
				if (tempY < 0) yAbsMax = -yAbsMax;
			
				while ((tempX != 0) || (tempY != 0)) 
				{
					bool moveOccurred = false;
					double wx = tempX;
					double wy = tempY;

					if (Math.Abs(tempX) > ERROR || Math.Abs(tempY) > ERROR) 
					{
						moveOccurred = true;
						if (Math.Abs(tempX) > Math.Abs(xAbsMax) ) 
						{
							wx = xAbsMax;
							wy = wx / tempX * tempY;
							tempX -= wx;
							tempY -= wy;
						} 
						else 
						{
							if (Math.Abs(tempY) > Math.Abs(yAbsMax)) 
							{
								wy = yAbsMax;
								wx = wy / tempY * tempX;
								tempY -= wy;
								tempX -= wx;
							} 
							else 
							{
								tempX = 0;
								tempY = 0;
							}
						}
					}
				
					if (moveOccurred == false) break; //Nothing to write. exit the loop to prevent infinite loop
					fileStreamWriter.WriteLine("draw {0}, {1}", new string[] {wx.ToString(numberFormat), wy.ToString(numberFormat)});
				}
			}
		}

		private void WriteMove(double xMove, double yMove) 
		{
			double ERROR = 0;

			LORDERIAHeader header=docAccessInterface.GetHeader();
			// Same first-move rule as the point-based overload. Here the threshold is tested
			// before the remainder is added, so a tiny move is dropped together with whatever
			// remainder it would have picked up.
			if(firstMove && !header.AddStartingMove)
				firstMove=false;
			else if (xMove * xMove >= smallestStepSquared || yMove * yMove >= smallestStepSquared) 
			{
				firstMove = false;
				xMove += errorX;
				yMove += errorY;
				double xMoveTrim = Convert.ToDouble(xMove.ToString(numberFormat));
				double yMoveTrim = Convert.ToDouble(yMove.ToString(numberFormat));
				errorX = xMove - xMoveTrim;
				errorY = yMove - yMoveTrim;

				xMove = xMoveTrim;
				yMove = yMoveTrim;
				
				// The step may round to nothing even after passing the threshold. Writing nothing
				// keeps "move 0, 0" out of the file while the remainder stays carried.
				if(xMove==0 && yMove==0) return;

				double tempX = xMove;
				double tempY = yMove;
				double xAbsMax = MaxXWritingLimit;
				double yAbsMax = MaxYWritingLimit;
				if (tempX < 0) xAbsMax = -xAbsMax;
				if (tempY < 0) yAbsMax = -yAbsMax;
			
				while ((tempX != 0) || (tempY != 0)) 
				{
					bool moveOccurred = false;
					double wx = 0;
					double wy = 0;
					if (Math.Abs(tempX) > ERROR) 
					{
						moveOccurred = true;
						if (Math.Abs(tempX) > Math.Abs(xAbsMax)) 
						{
							wx = xAbsMax;
							tempX -= xAbsMax;
						} 
						else 
						{
							wx = tempX;
							tempX = 0;
						}
					}
					if (Math.Abs(tempY) > ERROR) 
					{
						moveOccurred = true;
						if (Math.Abs(tempY) > Math.Abs(yAbsMax)) 
						{
							wy = yAbsMax;
							tempY -= yAbsMax;
						} 
						else 
						{
							wy = tempY;
							tempY = 0;
						}
					}
				
					if (moveOccurred == false) break; //Nothing to write. exit the loop to prevent infinite loop
					fileStreamWriter.WriteLine("move {0}, {1}", new string[] {wx.ToString(numberFormat), wy.ToString(numberFormat)});
				}
			}
		}

		/// <summary>
		/// Takes unscaled deltas and multiplies by scale inside. The values are not rounded here
		/// and the carried remainders are not used or changed, so output goes through the format as
		/// given.
		/// </summary>
		private void WriteMove(double xMove, double yMove, double scale) 
		{
			double ERROR = 0;

			LORDERIAHeader header=docAccessInterface.GetHeader();
			if(firstMove && !header.AddStartingMove)
				firstMove=false;
			else if (xMove * xMove >= smallestStepSquared || yMove * yMove >= smallestStepSquared) 
			{
				firstMove = false;

				double tempX = xMove * scale;
				double tempY = yMove * scale;
				double xAbsMax = MaxXWritingLimit;
				double yAbsMax = MaxYWritingLimit;
				if (tempX < 0) xAbsMax = -xAbsMax;
				if (tempY < 0) yAbsMax = -yAbsMax;
			
				while ((tempX != 0) || (tempY != 0)) 
				{
					bool moveOccurred = false;
					double wx = 0;
					double wy = 0;
					if (Math.Abs(tempX) > ERROR) 
					{
						moveOccurred = true;
						if (Math.Abs(tempX) > Math.Abs(xAbsMax)) 
						{
							wx = xAbsMax;
							tempX -= xAbsMax;
						} 
						else 
						{
							wx = tempX;
							tempX = 0;
						}
					}
					if (Math.Abs(tempY) > ERROR) 
					{
						moveOccurred = true;
						if (Math.Abs(tempY) > Math.Abs(yAbsMax)) 
						{
							wy = yAbsMax;
							tempY -= yAbsMax;
						} 
						else 
						{
							wy = tempY;
							tempY = 0;
						}
					}
				
					if (moveOccurred == false) break; //Nothing to write. exit the loop to prevent infinite loop
					fileStreamWriter.WriteLine("move {0}, {1}", new string[] {wx.ToString(numberFormat), wy.ToString(numberFormat)});
				}
			}
		}

		/// <summary>
		/// Writes a counter-clockwise arc from startAng to endAng as ARC commands. Each piece gives
		/// the chord to its end point and the offset to the centre, both measured from the piece's
		/// start. The pen is expected to already be at the start point; only the point-based branch
		/// updates currentPos.
		/// </summary>
		private void WriteARC(double startAng, double endAng, LORDERIAPointEx center, double radius, double scale) 
		{
			double x1 = center.X + (radius * Math.Cos(startAng));
			double y1 = center.Y + (radius * Math.Sin(startAng));

			// The centre offset of an ARC command must also fit the coordinate limit. If it does
			// not, the arc is written as short straight draws.
			if (Math.Abs((center.X - x1) * scale)>= MaxXWritingLimit || Math.Abs((center.Y - y1) * scale) >= MaxYWritingLimit) 
			{
				//This happens where the format doesnt cover the entire arc
				//so the arc is written as a sequence of short draw lines
				double stepFactor = -1;

				bool applySmoothing = docAccessInterface.GetHeader().PolylineSmooth;
				if (applySmoothing) 
				{
					stepFactor = CalculateCurveFitTolerance();
				}

				// A fixed 0.04 degree step, so a full circle gives about 9000 points before any
				// smoothing.
				double increment = 0.0006981317007977319; //0.04 degree in radians
				ArrayList pointList = new ArrayList();
				// Sampling stops just before endAng and the exact end point is added afterwards.
				// The last draw is then shorter than the rest, and the path ends exactly on the
				// arc's end.
				while (startAng < endAng) 
				{
					//get x, y at angle startAng.
					x1 = center.X + (radius * Math.Cos(startAng));
					y1 = center.Y + (radius * Math.Sin(startAng));
					pointList.Add(new LORDERIAPointEx(x1, y1));
					startAng += increment;
				}

				x1 = center.X + (radius * Math.Cos(endAng));
				y1 = center.Y + (radius * Math.Sin(endAng));//get x, y at angle endAng.
				pointList.Add(new LORDERIAPointEx(x1, y1));
				
				if (applySmoothing) 
				{
					pointList=SmoothPointList(pointList, stepFactor, 3);
				}

				for (int i = 0; i < (pointList.Count - 1); i++)
				{
							
					double dx=(((LORDERIAPointEx)pointList[i+1]).X - ((LORDERIAPointEx)pointList[i]).X) * scale;
					double dy=(((LORDERIAPointEx)pointList[i+1]).Y - ((LORDERIAPointEx)pointList[i]).Y) * scale;
					WriteDraw(dx, dy);

				}

				currentPos.X=((LORDERIAPointEx)pointList[pointList.Count - 1]).X;
				currentPos.Y=((LORDERIAPointEx)pointList[pointList.Count - 1]).Y;
			} else
			{
				if (radius * scale > 1E-09 ) 
				{
					int noOfArcs;
					// An exact full circle from 0 is split into four quarter arcs. The general
					// path would normalise the end onto the start and produce no pieces.
					if ( (endAng == 2*Math.PI && startAng==0) || (endAng == -2*Math.PI && startAng==0) ) 
					{		
						noOfArcs = 4;  
					} else 
					{		
						while (endAng>startAng) endAng-=2*Math.PI;   //normalize
						while (endAng<startAng) endAng+=2*Math.PI;   //normalize
						// An ARC command covers at most a quarter turn, so the span is split into
						// equal pieces of at most π/2. For example a 200° arc gives ceil(200/90) =
						// 3 pieces of about 66.7° each.
						noOfArcs= (int) Math.Ceiling((endAng-startAng)/(Math.PI/2));
					}

					for (int i=0; i<noOfArcs; i++) 
					{
						double ang1 = startAng + ((endAng-startAng) * i      / noOfArcs);
						double ang2 = startAng + ((endAng-startAng) * (i+1) / noOfArcs);

						x1 = center.X + (radius * Math.Cos(ang1));
						y1 = center.Y + (radius * Math.Sin(ang1));
						double x2 = center.X + (radius * Math.Cos(ang2));
						double y2 = center.Y + (radius * Math.Sin(ang2));

						double distX = x1-x2;
						double distY = y1-y2;
						// Pieces whose chord is below the output resolution on both axes are
						// skipped. The centre offset is not checked for them.
						if (distX * distX >= smallestStepSquared || distY * distY >= smallestStepSquared) 
						{
							// Unlike draws, these values are printed without the carried rounding
							// remainder, and errorX/errorY are left as they are.
							fileStreamWriter.WriteLine("ARC {0}, {1}, {2}, {3}",new string[] {((x2-x1)*scale).ToString(numberFormat),((y2-y1)*scale).ToString(numberFormat),
								((center.X-x1)*scale).ToString(numberFormat),((center.Y-y1)*scale).ToString(numberFormat)});
						}
					}
				}
			}
		}

		/// <summary>
		/// Clockwise arc from startAng down to endAng. Wider than a quarter turn, it recurses:
		/// first the piece from startAng down to endAng + π/2, then the remaining quarter turn from
		/// there to endAng.
		/// </summary>
		private void WriteARC_CW(double startAng, double endAng, LORDERIAPointEx center, double radius, double scale) 
		{
			double differenceAngle = startAng - endAng;
			// The clockwise span is measured as start minus end, wrapped into [0, 2π). For example
			// start 0.5 and end 6.0 give 0.5 − 6.0 + 2π ≈ 0.78.
			if(differenceAngle < 0 ) differenceAngle += 2*Math.PI;
			//An arc command covers at most 90 deg, 
			//so a wider wedge is split and written piece by piece. 
			if(differenceAngle > Math.PI / 2)
			{
				double breakPoint = endAng + Math.PI /2.0;
				// The break point is wrapped back below 2π. A negative start is lifted by one turn
				// so both sit in the same turn for the recursive call.
				if(breakPoint > 2*Math.PI)
				{
					breakPoint -= 2*Math.PI;
					if(startAng <0)
					{
						startAng+=2*Math.PI;
					}
				}
				WriteARC_CW(startAng,breakPoint, center, radius, scale);
				startAng = breakPoint;
			}
			double x1 = center.X + (radius * Math.Cos(startAng));
			double y1 = center.Y + (radius * Math.Sin(startAng));
			double x2 = center.X + (radius * Math.Cos(endAng));
			double y2 = center.Y + (radius * Math.Sin(endAng));

			double distX = x1-x2;
			double distY = y1-y2;
			if (distX * distX >= smallestStepSquared || distY * distY >= smallestStepSquared) 
			{
				fileStreamWriter.WriteLine("ARC {0}, {1}, {2}, {3}",new string[] {((x2-x1)*scale).ToString(numberFormat),((y2-y1)*scale).ToString(numberFormat),
					((center.X-x1)*scale).ToString(numberFormat),((center.Y-y1)*scale).ToString(numberFormat)});
			}
		}
		#endregion OldLogoImageCreation

		/// <summary>
		/// Flattens a block reference into copies of its entities in drawing coordinates. Each copy
		/// is moved so the block base is at the origin, scaled, rotated, moved back, and then moved
		/// from the base point to the insertion point. The order matters: scaling and rotating
		/// before the first move would turn the result about the wrong point.
		/// </summary>
		private void ExtractInsertEntities(ref ArrayList insArray, ref LORDERIAInsert entity)
		{
			try
			{
				if(entity !=null && entity.BlockEty != null)
				{
					LORDERIABlock blkEty=entity.BlockEty;
					foreach(LORDERIAEntity ety in blkEty.EntityList)
					{
						// Entities are cloned so transforming them leaves the block definition
						// unchanged for later references.
						LORDERIAEntity tmpEty=(LORDERIAEntity)ety.Clone();
						if(tmpEty.EntityType ==EN_EntityType.INSERT)
						{
							LORDERIAInsert tmpInsEty=(LORDERIAInsert)tmpEty;
							// Nested references are flattened first in their own coordinates. Then
							// only the entities they added, from currentIndex on, get this
							// reference's transform as well.
							int currentIndex=insArray.Count;
							ExtractInsertEntities(ref insArray, ref tmpInsEty);
							int totalLength=insArray.Count;
							for(int i=currentIndex; i < totalLength; ++i)
							{
								LORDERIAEntity insEty=(LORDERIAEntity)insArray[i];
								LORDERIAPointEx tempPt=new LORDERIAPointEx();
								insEty.SetNewPos(blkEty.BasePoint, tempPt);
								insEty.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
								insEty.SetNewAngle(entity.RotationAngle);
								insEty.SetNewPos(tempPt, blkEty.BasePoint);
								insEty.SetNewPos(blkEty.BasePoint, entity.InsertionPoint);
							}
						}
						else
						{
							LORDERIAPointEx tempPt=new LORDERIAPointEx();
							tmpEty.SetNewPos(blkEty.BasePoint, tempPt);
							tmpEty.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
							tmpEty.SetNewAngle(entity.RotationAngle);
							tmpEty.SetNewPos(tempPt, blkEty.BasePoint);
							tmpEty.SetNewPos(blkEty.BasePoint, entity.InsertionPoint);

							insArray.Add(tmpEty);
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
		/// This will convert the QBezier provided in the polyline and split it up into calculated points that describe a QBezier
		/// </summary>
		private void ExtractPolyDrawBezier(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, double scale)
		{
			LORDERIAPointEx[] bezierPoints = new LORDERIAPointEx[3];
			LORDERIAPointEx[] convertedBezierPoints = new LORDERIAPointEx[4];
			LORDERIAEntity entBezier = null;

			// TrueType quadratic outlines may list several off-curve points in a row. Between two
			// of them lies an implied on-curve point at their midpoint. Each pair is therefore
			// drawn as a quadratic piece ending at that midpoint, converted to a cubic.
			while(((LORDERIAPointEx)polyEty.PointList[k+1]).PointType != EN_PointType.ONCURVE_QSPLINETO)
			{
				bezierPoints[0] = (LORDERIAPointEx)CurrentPos.Clone();
				bezierPoints[1] = (LORDERIAPointEx)polyEty.PointList[k];
				bezierPoints[2] = new LORDERIAPointEx((((LORDERIAPointEx)polyEty.PointList[k]).X + ((LORDERIAPointEx)polyEty.PointList[k+1]).X) / 2,(((LORDERIAPointEx)polyEty.PointList[k]).Y + ((LORDERIAPointEx)polyEty.PointList[k+1]).Y) / 2);
				LORDERIAUtility.MakeBezierFromQBSpline(bezierPoints, convertedBezierPoints);
				entBezier = new LORDERIADeg3Bezier(convertedBezierPoints);
				WriteEntityDeg3Bezier(ref entBezier, ref CurrentPos, scale);
				k=k+1;
			}
					

			//so now k is at the offcurve, no the curve.
			bezierPoints[0] = (LORDERIAPointEx)CurrentPos.Clone();
			bezierPoints[1] = (LORDERIAPointEx)polyEty.PointList[k++];
			bezierPoints[2] = (LORDERIAPointEx)polyEty.PointList[k++]; //auto increment. 1 on offcurve. 2 on the end of it

			//this last on can be done this "normal" way.
			LORDERIAUtility.MakeBezierFromQBSpline(bezierPoints, convertedBezierPoints);
			entBezier = new LORDERIADeg3Bezier(convertedBezierPoints);
			WriteEntityDeg3Bezier(ref entBezier, ref CurrentPos, scale);
		}


		/// <summary>
		/// This will write one line to the logo. It will grab the next point given to it, and write a line between the current point and the grabbed point 
		/// </summary>
		private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, double scale)
		{

			// One straight edge from the pen to point k, drawn with WriteEntityLine so the pen
			// moves there first if needed.
			LORDERIAEntity polyLine=new LORDERIALine();
			((LORDERIALine)polyLine).StartPoint.X=CurrentPos.X;
			((LORDERIALine)polyLine).StartPoint.Y=CurrentPos.Y;
			((LORDERIALine)polyLine).EndPoint.X=polyEty[k].X;
			((LORDERIALine)polyLine).EndPoint.Y=polyEty[k].Y;

			WriteEntityLine(ref polyLine, ref CurrentPos, scale);
			k++;
		}

		public ArrayList ExplodeMTextString(ref ETLMText ety, IEntityDocumentAccess iAcessDoc)
		{
			
			LORDERIAStyle style = null;
			string styleNmae = ety.TextStyle.ToLower();
			ArrayList tmpStyleList = iAcessDoc.GetObjectList(EN_ListType.STYLE);
			foreach(LORDERIAStyle ts  in tmpStyleList)
			{
				if(ts.StyleName.ToLower()==styleNmae)
				{
					style = ts;
					if(style.PrimaryFontName.Trim() == "")
					{
						style.PrimaryFontName = "txt.shx";
					}
					break;
				}
			}
			// Without a style of that name, txt.shx is used at full width.
			if(style == null)
			{
				style = new LORDERIAStyle();
				style.PrimaryFontName = "txt.shx";
				style.WidthFactor = 1.0;
			}

			string text=ety.TextString;
			ArrayList infoArray  = new ArrayList();
	        
			FontStyle fntStyle = FontStyle.Regular;
			string primaryFontName = Environment.GetEnvironmentVariable("windir")
				+"\\Fonts\\"+ style.PrimaryFontName;
			if(style.PrimaryFontName.ToLower().IndexOf(".ttf")>0)
			{
				fntStyle = CreateFontStyleFromTtfFile(primaryFontName);
			}
	        
			double height=ety.TextHeight;
			string curTxt="";
			double curHeight=ety.TextHeight;
			double curWidthFac=style.WidthFactor;
			bool initialHeight=true;
			bool newInf=false;
			int textBreak=1;
			string curFont=style.PrimaryFontName;
			FontStyle tmpFntStyle=fntStyle;
			int curCharset=0;
			TextInfo textInfo;
			int pos;

			for(int i=0; i<text.Length; ++i)
			{
				// Backslash codes change the formatting. Text gathered so far is saved as its own
				// TextInfo before the change, so each run keeps its own font and height.
				if(text[i]=='\\')
				{
					++i;
					switch(text[i])
					{
						case 'A':
							++i;
							pos=text.IndexOf(';', i);
							// The alignment value does not change the height and is skipped up to ';'.
							i=pos;
							break;
						case 'C':
							++i;
							pos=text.IndexOf(';', i);
							text.Substring(i, pos-i);
							i=pos;
							break;
						// \P is a paragraph break. It closes the current run, and newInf = true
						// marks the run that follows as starting a new line.
						case 'P':textBreak++;
							if(curCharset!=0) 
							{
								curTxt = ConvertToUnicode(curTxt, curCharset);
							}
							ResetCurrentText(ref curTxt);
							if(initialHeight)
							{
								textInfo=new TextInfo(style.PrimaryFontName, fntStyle, curTxt, ety.TextHeight, style.WidthFactor, newInf);
							}
							else
							{
								textInfo=new TextInfo(curFont, tmpFntStyle, curTxt, curHeight, curWidthFac, newInf);
							}
							newInf=true;
							infoArray.Add(textInfo);
							curTxt="";
							break;
						case 'U':
							if(curCharset==0) 
							{
								// \U+XXXX inserts the character with that hex code. Under a
								// non-zero charset the code is kept as text so ConvertToUnicode
								// can handle it after the byte conversion.
								curTxt += (char)Convert.ToInt16(text.Substring(i+2, 4), 16);
							}
							else
							{
								curTxt += "\\U+" + text.Substring(i+2, 4);
							}
							i+=5;
							break;
						case 'H':
							if(curTxt!="")
							{
								if(curCharset!=0) 
								{
									curTxt = ConvertToUnicode(curTxt, curCharset);
								}
								ResetCurrentText(ref curTxt);
								textInfo=new TextInfo(curFont, tmpFntStyle, curTxt, curHeight, curWidthFac, newInf);
								infoArray.Add(textInfo);
								curTxt="";
								newInf=false;
							}
							++i;
							pos=text.IndexOf(';', i);
							// \H with a trailing "x" multiplies the height; without it the value
							// sets the height outright.
							if(text[pos-1]=='x') 
								curHeight*=Convert.ToDouble(text.Substring(i, pos-i-1));
							else
								curHeight=Convert.ToDouble(text.Substring(i, pos-i));
							i=pos;
							break;
						case 'F':

							if(curTxt!="")
							{
								if(curCharset!=0) 
								{
									curTxt = ConvertToUnicode(curTxt, curCharset);
								}
								ResetCurrentText(ref curTxt);
								textInfo=new TextInfo(curFont, tmpFntStyle, curTxt, curHeight, curWidthFac, newInf);
								infoArray.Add(textInfo);
								curTxt="";
								newInf=false;
							}
							++i;
							curFont="";
							while(text[i]!='|' && text[i]!=';')
							{
								curFont+=text[i];
								++i;
							}
							curFont = curFont.Trim();

							// Options after the font name are "|"-separated letter-value pairs. A
							// "|" is appended so the last pair also ends on a separator.
							if(text[i]!=';')
							{
								++i;
								string tmpString=text.Substring(i, text.IndexOf(";", i)-i);
								tmpString=tmpString.Insert(tmpString.Length, "|");
								i=i+tmpString.Length-1;
								int tmpIndex=0;
								int nxtIndex=tmpString.IndexOf("|", tmpIndex);
								while(nxtIndex>tmpIndex)
								{
									switch(tmpString.Substring(tmpIndex, 1))
									{
										case "c":
											curCharset=Convert.ToInt32(tmpString.Substring(tmpIndex+1, nxtIndex-tmpIndex-1));
											break;
										case "p":
											Convert.ToDouble(tmpString.Substring(tmpIndex+1, nxtIndex-tmpIndex-1));
											break;
									}
									tmpIndex=nxtIndex+1;
									nxtIndex=tmpString.IndexOf("|", tmpIndex);

								}
								// \F font names with neither shx nor ttf in them get ".shx" added.
								if(curFont.ToLower().IndexOf("shx")<0 &&
									curFont.ToLower().IndexOf("ttf")<0)
								{
									curFont=curFont + ".shx";
								}
							}
							break;
						case 'f':
							initialHeight=false;
							if(curTxt!="")
							{
								if(curCharset!=0) 
								{
									curTxt = ConvertToUnicode(curTxt, curCharset);
								}
								ResetCurrentText(ref curTxt);
								textInfo=new TextInfo(curFont, tmpFntStyle, curTxt, curHeight, curWidthFac, newInf);
								infoArray.Add(textInfo);
								curTxt="";
								newInf=false;
							}
							++i;
							curFont="";
							while(text[i]!='|' && text[i]!=';')
							{
								curFont+=text[i];
								++i;
							}
							curFont = curFont.Trim();

							if(text[i]!=';')
							{
								++i;
								string tmpString=text.Substring(i, text.IndexOf(";", i)-i);
								tmpString=tmpString.Insert(tmpString.Length, "|");
								i=i+tmpString.Length-1;
								int tmpIndex=0;
								int nxtIndex=tmpString.IndexOf("|", tmpIndex);
								while(nxtIndex>tmpIndex)
								{
									switch(tmpString.Substring(tmpIndex, 1))
									{
										case "b":
											if(tmpString[tmpIndex+1]=='1')
												tmpFntStyle |= FontStyle.Bold;
											else
												tmpFntStyle &= ~(FontStyle.Bold);
											break;
										case "i":
											if(tmpString[tmpIndex+1]=='1')
												tmpFntStyle |= FontStyle.Italic;
											else
												tmpFntStyle &= ~(FontStyle.Italic);
											break;
										case "c":
											curCharset=Convert.ToInt32(tmpString.Substring(tmpIndex+1, nxtIndex-tmpIndex-1));
											break;
										case "p":
											Convert.ToDouble(tmpString.Substring(tmpIndex+1, nxtIndex-tmpIndex-1));
											break;
									}
									tmpIndex=nxtIndex+1;
									nxtIndex=tmpString.IndexOf("|", tmpIndex);
								}
							}
							break;
						case 'L':
							if(curTxt!="")
							{
								if(curCharset!=0) 
								{
									curTxt = ConvertToUnicode(curTxt, curCharset);
								}
								ResetCurrentText(ref curTxt);
								textInfo=new TextInfo(curFont, tmpFntStyle, curTxt, curHeight, curWidthFac, newInf);
								infoArray.Add(textInfo);
								curTxt="";
								newInf=false;
							}
							tmpFntStyle |= FontStyle.Underline;
							break;
						case 'l':
							if(curTxt!="")
							{
								if(curCharset!=0) 
								{
									curTxt = ConvertToUnicode(curTxt, curCharset);
								}
								ResetCurrentText(ref curTxt);
								textInfo=new TextInfo(curFont, tmpFntStyle, curTxt, curHeight, curWidthFac, newInf);
								infoArray.Add(textInfo);
								curTxt="";
								newInf=false;
							}
							tmpFntStyle &= ~(FontStyle.Underline);
							break;
						case 'Q':
						case 'T':
						case 'W':
						case 'p':
							pos=text.IndexOf(';', i);
							i=pos;
							break;
						case '{':
							curTxt += '{';
							break;
						case '}':
							curTxt += '}';
							break;
						case '~':
							curTxt += ' ';
							break;
						default:
							break;
					}
				}
				else if(text[i]=='{')
				{
					initialHeight=false;
					if(curTxt!="")
					{
						if(curCharset!=0) 
						{
							curTxt = ConvertToUnicode(curTxt, curCharset);
						}
						ResetCurrentText(ref curTxt);
						textInfo=new TextInfo(style.PrimaryFontName, fntStyle, curTxt, height, style.WidthFactor, newInf);
						infoArray.Add(textInfo);
						newInf=false;
						curTxt="";
					}
					curHeight=height;
				}
				else if(text[i]=='}')
				{
					if(curTxt!="")
					{
						if(curCharset!=0) 
						{
							curTxt = ConvertToUnicode(curTxt, curCharset);
						}
						ResetCurrentText(ref curTxt);
						textInfo=new TextInfo(curFont, tmpFntStyle, curTxt, curHeight, curWidthFac, newInf);
						infoArray.Add(textInfo);
						newInf=false;
						curTxt="";
					}
					// Closing a group returns to the style's height and font style for the
					// following text.
					initialHeight=true;
					tmpFntStyle=fntStyle;
				}
				else if(text[i]=='%')
				{
					// %%c, %%d and %%p become the diameter, degree and plus-minus signs. Any other
					// letter keeps the "%" and goes back two places, so the following characters
					// are read again as normal text.
					if(text.Length>i+1 && text[i+1]=='%')
					{
						if(text.Length>i+2)
						{
							switch(text[i+2])
							{
								case 'c':
								case 'C':
									curTxt += 'Ø';
									break;
								case 'd':
								case 'D':
									curTxt += '°';
									break;
								case 'p':
								case 'P':
									curTxt += '±';
									break;
								default:
									curTxt += "%";
									i-=2;
									break;
							}
						}
						i+=2;
					}
					else
					{
						curTxt += text[i];
					}
				}
				else
				{
					curTxt+=text[i];
				}
			}
	    
			// Text after the last code becomes the final run, using the style font if no group or
			// \f is open.
			if(curTxt!="")
			{
				if(initialHeight)
				{
					if(curCharset!=0) 
					{
						curTxt = ConvertToUnicode(curTxt, curCharset);
					}
					ResetCurrentText(ref curTxt);
					textInfo=new TextInfo(style.PrimaryFontName, fntStyle, curTxt, height, style.WidthFactor, newInf);
				}
				else
				{
					if(curCharset!=0) 
					{
						curTxt = ConvertToUnicode(curTxt, curCharset);
					}
					ResetCurrentText(ref curTxt);
					textInfo=new TextInfo(curFont, tmpFntStyle, curTxt, curHeight, curWidthFac, newInf);
				}
				infoArray.Add(textInfo);
			}
			return infoArray;
		}

		/// <summary>
		/// Characters holding raw code-page bytes are converted to UTF-16 through the charset's
		/// code page. Each \U+XXXX escape is kept as its own character between the converted parts.
		/// </summary>
		private string ConvertToUnicode(string text, int charset)
		{
			string wordString = "";
			int pos=0;
			int endPos = text.IndexOf("\\U+", pos);
			if (endPos<0)
			{	
				int length1 = text.Length;                
				byte[] tmpEncode = new byte[length1];

				for(int i=0; i < length1; ++i)
					tmpEncode[i]=(byte)text[pos+i];

				//Convert from the source code page to UTF-16.
				byte[] tmpBack=
					System.Text.Encoding.Convert(
					System.Text.Encoding.GetEncoding(TTFUtil.CharSet2CodePage(charset)), 
					System.Text.Encoding.GetEncoding("UTF-16"), 
					tmpEncode);
				         
				for(int i=0; i < tmpBack.Length ; i+=2)
				{
					// UTF-16 here is little-endian, so each character is the second byte times 256
					// plus the first.
					wordString += (char)(tmpBack[i+1] * 256 + tmpBack[i]);
				}
			}
			else
			{
				while(pos<text.Length)
				{
					int length1 = endPos- pos;                
					byte[] tmpEncode = new byte[length1];
					

					for(int i=0; i < length1; ++i)
						tmpEncode[i]=(byte)text[pos+i];

					byte[] tmpBack=
						System.Text.Encoding.Convert(
						System.Text.Encoding.GetEncoding(TTFUtil.CharSet2CodePage(charset)), 
						System.Text.Encoding.GetEncoding("UTF-16"), 
						tmpEncode);
					         
					for(int i=0; i < tmpBack.Length ; i+=2)
					{
						wordString += (char)(tmpBack[i+1] * 256 + tmpBack[i]);
					}
					if(endPos!=text.Length)
					{
						wordString += (char)(Convert.ToInt16(text.Substring(endPos+3, 4), 16));
						pos=endPos+7;
						endPos=text.IndexOf("\\U+", endPos+1);
						if(endPos<0) endPos=text.Length;
					}
					else
					{
						pos=text.Length;
					}
				}
			}
			return wordString;
		}

		
		/// <summary>
		/// Control sequences written with "^" are replaced by spaces, and "^I" by four spaces.
		/// </summary>
		private void ResetCurrentText(ref string currentText)
		{
			bool loop=true;
			int value = -1;
			currentText = currentText.Replace("Â", "");
			currentText = currentText.Replace("^I", "    ");
			while(loop)
			{
				value=currentText.IndexOf("^", value+1);
				if(value!=-1)
				{
					if(currentText[value+1] != ' ')
					{
						currentText=currentText.Substring(0, value)
							+ " " + currentText.Substring(value+2);
					}
				}
				else loop=false;
			}
			currentText = currentText.Replace("^ ", "^");
		}

		private void FlipHorizontal(LORDERIAPolyDraw polyDraw)
		{
			ArrayList pointList=polyDraw.PointList;
			foreach(LORDERIAPointEx point in pointList)
			{
				point.X=-point.X;
			}
		}

		private void FlipHorizontal(LORDERIAShape shp)
		{
			ArrayList entityList=shp.ShapeEntityList;
			foreach(LORDERIAEntity ety in entityList)
			{
				if(ety.EntityType==EN_EntityType.LINE)
				{
					LORDERIALine line=(LORDERIALine)ety;
					line.StartPoint.X=-line.StartPoint.X;
					line.EndPoint.X=-line.EndPoint.X;
				}
				else if(ety.EntityType==EN_EntityType.ARC)
				{
					LORDERIAArc arc=(LORDERIAArc)ety;
					arc.CenterPoint.X=-arc.CenterPoint.X;
					// Mirroring in X maps an angle a to π − a. Start and end swap, so the arc
					// still runs counter-clockwise.
					double temp=Math.PI-arc.StartParam;
					arc.StartParam=Math.PI-arc.EndParam;
					arc.EndParam=temp;
				}
			}
		}

		private void FlipVertical(LORDERIAPolyDraw polyDraw)
		{
			ArrayList pointList=polyDraw.PointList;
			foreach(LORDERIAPointEx point in pointList)
			{
				point.Y=-point.Y;
			}
		}

		private void FlipVertical(LORDERIAShape shp)
		{
			ArrayList entityList=shp.ShapeEntityList;
			foreach(LORDERIAEntity ety in entityList)
			{
				if(ety.EntityType==EN_EntityType.LINE)
				{
					LORDERIALine line=(LORDERIALine)ety;
					line.StartPoint.Y=-line.StartPoint.Y;
					line.EndPoint.Y=-line.EndPoint.Y;
				}
				else if(ety.EntityType==EN_EntityType.ARC)
				{
					LORDERIAArc arc=(LORDERIAArc)ety;
					arc.CenterPoint.Y=-arc.CenterPoint.Y;
					// Mirroring in Y maps an angle a to −a, with start and end swapped for the
					// same reason.
					double temp=-arc.StartParam;
					arc.StartParam=-arc.EndParam;
					arc.EndParam=temp;
				}
			}
		}

		/// <summary>
		/// Same angle handling as WriteEntityArc but without the leading move. Used for bulged
		/// polyline segments, where the pen already stands on the previous vertex.
		/// </summary>
		private bool WriteEntityArc_NoMoves(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
		{
			bool ret=false;
			LORDERIAArc arcEntity=(LORDERIAArc)entity;

			try
			{
				if(arcEntity.Direction == EN_EllipseDirection.CCW)
				{
					double startAng=arcEntity.StartParam;
					double endAng=arcEntity.EndParam;

					if(Math.Abs(arcEntity.EndParam - arcEntity.StartParam) >= 2* Math.PI)
					{
						startAng = (arcEntity.StartParam % (2*Math.PI) ) >=0 ? arcEntity.StartParam %  (2*Math.PI) :  2* Math.PI + arcEntity.StartParam %  (2*Math.PI);
						if(arcEntity.EndParam > arcEntity.StartParam)
							endAng = startAng + 2* Math.PI;
						else endAng = (arcEntity.EndParam %  (2*Math.PI) ) >=0 ? arcEntity.EndParam %  (2*Math.PI) :  2* Math.PI + arcEntity.EndParam %  (2*Math.PI);
					}
					endAng = endAng < startAng ? 2* Math.PI + endAng : endAng;

					double xEnd   = arcEntity.CenterPoint.X + (arcEntity.Radius * Math.Cos(endAng));
					double yEnd   = arcEntity.CenterPoint.Y + (arcEntity.Radius * Math.Sin(endAng));

					WriteARC(startAng, endAng, arcEntity.CenterPoint, arcEntity.Radius,scale);
			
					CurrentPos.X = xEnd;
					CurrentPos.Y = yEnd;
				}
				else
				{
					LORDERIAArc cwArc=(LORDERIAArc)arcEntity.Clone();
					double temp=cwArc.StartParam;
					cwArc.StartParam = cwArc.EndParam > 2*Math.PI ? cwArc.EndParam- 2*Math.PI:cwArc.EndParam;
					cwArc.EndParam=temp;

					double xEnd   = cwArc.CenterPoint.X + (cwArc.Radius * Math.Cos(cwArc.EndParam));
					double yEnd   = cwArc.CenterPoint.Y + (cwArc.Radius * Math.Sin(cwArc.EndParam));

					WriteARC_CW(cwArc.StartParam, cwArc.EndParam, cwArc.CenterPoint, cwArc.Radius,scale);					
					CurrentPos.X = xEnd;
					CurrentPos.Y = yEnd;
				}
				
				ret = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteEntityArc_NoMoves() : " + ex.Message);
			}
			return ret;
		}

		/// <summary>
		/// The pattern list is built once from the drawing extents and units, then reused. A null
		/// result is kept as an empty list so it is not built again.
		/// </summary>
		private ArrayList GetHatchExPatternList()
		{
			if(patList==null)
			{
				double width=docAccessInterface.GetHeader().ExtMax.X - docAccessInterface.GetHeader().ExtMin.X;
				double height=docAccessInterface.GetHeader().ExtMax.Y - docAccessInterface.GetHeader().ExtMin.Y;
				patList=LORDERIA.Hatching.HatchUtil.GetHatchEXPatternList(width, height, docAccessInterface.GetHeader().Units);
				if(patList==null)
				{
					patList=new ArrayList();
				}
			}
			return patList;
		}

		/// <summary>
		/// Derives the skip threshold from numberFormat by taking everything after its first
		/// character as the number of decimals. For example "F3" gives 3, so 10^3 = 1000, 1/1000 =
		/// 0.001 and the square is 0.000001. If that text is not a number the exception is
		/// swallowed and the threshold stays 0, so every non-zero step is written.
		/// </summary>
		private void AdjeustSmallestStep()
		{
			string decimals=numberFormat;
			if(decimals.Length>0)
			{
				decimals=decimals.Substring(1);
				try
				{
					smallestStepSquared=Convert.ToDouble(decimals);
					smallestStepSquared=Math.Pow(10, smallestStepSquared);
					smallestStepSquared=1/smallestStepSquared;
					smallestStepSquared*=smallestStepSquared;
				}
				catch(Exception)
				{
				}
			}
		}
	}
}
