/*
 * Reads a line-based drawing file of relative pen commands into entities on a single layer named
 * LOGO, tracking the drawing extents as it goes. ReadFile opens the source, switches to en-US
 * number parsing and runs ReadLOGOFile. ReadLOGOFile pulls trimmed lines through ReadLineFromLOGO,
 * splits them with GetLogoData, rejects NaN or infinite fields with VerifyLogoData and dispatches
 * on the command word. The pen position ptLast is passed by reference to the ReadEntity helpers
 * and CombineTwoArcs, which read it and advance it in place. Consecutive draws merge into
 * polylines and concentric arcs merge or become circles, while minPt and maxPt collect extents
 * that SetHeader writes to the header.
 */
using System;
using System.IO;
using LORDERIA.ObjectLibrary;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;

namespace LORDERIA.Reader.LOGO
{
	public class LOGOReader : FileReader
	{
		string logoFileName;
		/// <summary>
		/// Running bounding box: minPt starts at double.MaxValue and maxPt at double.MinValue, so
		/// the first coordinate compared replaces both; SetHeader treats values still at these
		/// sentinels as nothing drawn.
		/// </summary>
		LORDERIAPointEx minPt, maxPt;
		
		string layerName;
		StreamReader fileStreamReader ;
		
		public LOGOReader()
		{
			minPt = new LORDERIAPointEx();
			maxPt = new LORDERIAPointEx();
			minPt.Y = minPt.X = double.MaxValue;
			maxPt.Y = maxPt.X = double.MinValue;
			logoFileName = null;
			layerName = "LOGO";
		}
		
		/// <summary>
		/// Returns false only when a line carries a NaN or infinite field, which stops reading at
		/// once; entities read up to then stay in the document, and SetHeader and ReadComplete
		/// still run.
		/// </summary>
		public bool ReadLOGOFile()
		{
			bool result = true;
			LORDERIAEntity entity = null;
			LORDERIAPolyLine linePloy = null;
			
			LORDERIALayer cLayer;
			// The layer is created and registered before any entity is read; it is deleted again
			// at the end if nothing landed on it.
			cLayer = (LORDERIALayer) iEtyCreate.CreateEntity(EN_OtherObjectType.LAYER);
			cLayer.Name = layerName;
			cLayer.Enabled = true;
			
			// Tolerance for the comparisons that decide whether a line's end meets the pen and
			// whether a polyline's ends meet.
			double fTOLR = 0.000001;
			
			iEtyCreate.AddToList(ref cLayer);
			// Five slots: command word, end offset X and Y, and for arcs the centre offset X and
			// Y. GetLogoData overwrites only as many slots as the line has tokens, so later slots
			// keep the previous line's values.
			string[] logoData = {"", "", "", "", ""};
			// Pen position; every offset in the file is added to it.
			LORDERIAPointEx ptLast = new LORDERIAPointEx();
			
			string lSeg;
			
			// Reset so that extents from an earlier read on the same reader do not carry into this
			// one.
			minPt.X = minPt.Y = double.MaxValue;
			maxPt.X = maxPt.Y = double.MinValue;
			
			while ((lSeg = this.ReadLineFromLOGO()) != null)
			{
				// ProcessIfComment returns false for every line, so comment lines still reach
				// GetLogoData. It blanks the command word of a line starting with '!', so no case
				// below matches; empty lines end up the same way.
				if (ProcessIfComment(lSeg))
				{
					continue;
				}
				
				GetLogoData(lSeg, logoData);
				bool isLogoDataOK = VerifyLogoData(logoData);
				if (!isLogoDataOK)
				{
					result = false;
					break;
				}
				string beginWord = logoData[0].ToUpper();
				switch (beginWord)
				{
					// MOVE finishes the entity in progress and shifts the pen without drawing; for
					// example, pen (1,1) and 'MOV 2 -1' give (3,0).
					case "MOVE":
					case "MOV":
						//end last entity creation
						if (entity != null)
						{
							iEtyCreate.AddToList(ref entity);
							// A polyline whose last vertex lands back on its first within fTOLR is
							// closed: the duplicate last vertex is dropped and the CLOSED flag
							// set. For example, (0,0),(1,0),(1,1),(0,0) becomes three vertices
							// flagged closed.
							if (entity.EntityType == EN_EntityType.POLYLINE)
							{
								linePloy = (LORDERIAPolyLine)entity;
								
								LORDERIAVertex v1 = (LORDERIAVertex)linePloy.VerticesAray[0];
								LORDERIAVertex v2 = (LORDERIAVertex)linePloy.VerticesAray[linePloy.VerticesNo - 1];
								
								if (LORDERIAUtility.DoubleEQ(v1.Vertex.X, v2.Vertex.X, fTOLR))
									if (LORDERIAUtility.DoubleEQ(v1.Vertex.Y, v2.Vertex.Y, fTOLR))
								{
									linePloy.VerticesAray.Remove(v2);
									linePloy.Flag = (int)EN_PolyLineFlag.CLOSED;
								}
							}
							entity = null;
						}
						ptLast.X += Convert.ToDouble(logoData[1]);
						ptLast.Y += Convert.ToDouble(logoData[2]);
						break;
					case "DRAW":
					case "DW":
						// Extents grow by the segment's two endpoints here, while ptLast still
						// holds the segment start.
						setExtentsForLines(ptLast.X, ptLast.Y, ptLast.X+Convert.ToDouble(logoData[1]),ptLast.Y+Convert.ToDouble(logoData[2]));
						if (entity == null)
						{
							entity = ReadEntityLine(logoData, ptLast);
							break;
						}
						
						// A line whose end is the pen position becomes a three-vertex polyline and
						// replaces the line, which is not added to the list. For example, line
						// (0,0)->(2,0) followed by 'DW 0 3' gives vertices (0,0),(2,0),(2,3) and
						// pen (2,3).
						if (entity.EntityType == EN_EntityType.LINE)
						{
							LORDERIALine ln = (LORDERIALine)entity;
							if (LORDERIAUtility.DoubleEQ(ln.EndPoint.X, ptLast.X, fTOLR)
								&& LORDERIAUtility.DoubleEQ(ln.EndPoint.Y, ptLast.Y, fTOLR))
								{
									linePloy = new LORDERIAPolyLine();
									linePloy.LayerName = layerName;
									
									LORDERIAVertex v0 = new LORDERIAVertex();
									LORDERIAVertex v1 = new LORDERIAVertex();
									LORDERIAVertex v2 = new LORDERIAVertex();
									
									v0.Vertex.X = ln.StartPoint.X;
									v0.Vertex.Y = ln.StartPoint.Y;
									
									v1.Vertex.X = ln.EndPoint.X;
									v1.Vertex.Y = ln.EndPoint.Y;
									
									v2.Vertex.X = ptLast.X = ptLast.X + Convert.ToDouble(logoData[1]);
									v2.Vertex.Y = ptLast.Y = ptLast.Y + Convert.ToDouble(logoData[2]);
									
									linePloy.AddVertex(ref v0);
									linePloy.AddVertex(ref v1);
									linePloy.AddVertex(ref v2);
									
									entity = linePloy;
									
								}
								else
								{
									entity = ReadEntityLine(logoData, ptLast);
								}
						}
						else
						if (entity.EntityType == EN_EntityType.POLYLINE)
						{
							// Each further draw appends one vertex at pen plus offset and moves
							// the pen there.
							linePloy = (LORDERIAPolyLine)entity;
							LORDERIAVertex v = new LORDERIAVertex();
							v.Vertex.X = ptLast.X = ptLast.X + Convert.ToDouble(logoData[1]);
							v.Vertex.Y = ptLast.Y = ptLast.Y + Convert.ToDouble(logoData[2]);
							linePloy.AddVertex(ref v);
						}
						else
						{
							// An arc or circle in progress is handed to the document, and a new
							// line starts at the pen.
							if (entity.EntityType == EN_EntityType.ARC || entity.EntityType == EN_EntityType.CIRCLE)
							{
								iEtyCreate.AddToList(ref entity);
								entity = ReadEntityLine(logoData, ptLast);
							}
						}
						
						break;
					case "ARC":
					case "A":
						if (entity == null)
						{
							entity = ReadEntityArc(logoData, ptLast);
							
							break;
						}
						if (entity.EntityType == EN_EntityType.ARC)
						{
							LORDERIAArc lorderiaArc = (LORDERIAArc)entity;
							LORDERIAPointEx ptCurrArcCenter = new LORDERIAPointEx();
							ptCurrArcCenter.X = ptLast.X + Convert.ToDouble(logoData[3]);
							ptCurrArcCenter.Y = ptLast.Y + Convert.ToDouble(logoData[4]);
							
							// Arcs whose centres agree to 10 decimal places are merged into the
							// existing arc; otherwise the old arc is handed over and a new one is
							// started.
							if (Math.Round(ptCurrArcCenter.X, 10) == Math.Round(lorderiaArc.CenterPoint.X, 10)
								&& Math.Round(ptCurrArcCenter.Y, 10) == Math.Round(lorderiaArc.CenterPoint.Y, 10))
							{
								entity = CombineTwoArcs(lorderiaArc, logoData, ptLast);
							}
							else
							{
								iEtyCreate.AddToList(ref entity);
								entity = ReadEntityArc(logoData, ptLast);
							}
						}
						else
						if (entity.EntityType == EN_EntityType.LINE || entity.EntityType == EN_EntityType.POLYLINE || entity.EntityType == EN_EntityType.CIRCLE)
						{
							// Lines, polylines and circles are handed over here without the
							// closure check, which runs only on MOVE, POINT and at end of input.
							iEtyCreate.AddToList(ref entity);
							entity = ReadEntityArc(logoData, ptLast);
						}
						break;
					case "POINT":
						// POINT finishes the current entity, then adds a standalone point at pen
						// plus offset and grows the extents by it. entity is left null, so the
						// next draw or arc starts fresh.
						if (entity != null)
						{
							iEtyCreate.AddToList(ref entity);
							// Same closure rule as for MOVE.
							if (entity.EntityType == EN_EntityType.POLYLINE)
							{
								linePloy = (LORDERIAPolyLine)entity;
								
								LORDERIAVertex v1 = (LORDERIAVertex)linePloy.VerticesAray[0];
								LORDERIAVertex v2 = (LORDERIAVertex)linePloy.VerticesAray[linePloy.VerticesNo - 1];
								
								if (LORDERIAUtility.DoubleEQ(v1.Vertex.X, v2.Vertex.X, fTOLR))
									if (LORDERIAUtility.DoubleEQ(v1.Vertex.Y, v2.Vertex.Y, fTOLR))
								{
									linePloy.VerticesAray.Remove(v2);
									linePloy.Flag = (int)EN_PolyLineFlag.CLOSED;
								}
							}
							
							entity = null;
						}
						entity = ReadEntityPoint(logoData, ptLast);
						SetMaxMin(ptLast);
						iEtyCreate.AddToList(ref entity);
						entity = null;
						break;

				}
			}
			// Flushes the entity still in progress after the last line with the same closure rule,
			// then grows the extents by the final pen position.
			if (entity != null)
			{
				iEtyCreate.AddToList(ref entity);
				
				if (entity.EntityType == EN_EntityType.POLYLINE)
				{
					linePloy = (LORDERIAPolyLine)entity;
					
					LORDERIAVertex v1 = (LORDERIAVertex)linePloy.VerticesAray[0];
					LORDERIAVertex v2 = (LORDERIAVertex)linePloy.VerticesAray[linePloy.VerticesNo - 1];
					
					if (LORDERIAUtility.DoubleEQ(v1.Vertex.X, v2.Vertex.X, fTOLR))
						if (LORDERIAUtility.DoubleEQ(v1.Vertex.Y, v2.Vertex.Y, fTOLR))
					{
						linePloy.VerticesAray.Remove(v2);
						linePloy.Flag = (int)EN_PolyLineFlag.CLOSED;
					}
				}

				
				entity = null;
				SetMaxMin(ptLast);
			}
			if (cLayer.EntityList.Count == 0)
			{
				iEtyCreate.DeleteFromList(cLayer);
			}
			
			// SetHeader must follow every extent update; ReadComplete then closes the stream and
			// notifies the entity creator.
			SetHeader();
			ReadComplete();
			return result;
		}
		
		/// <summary>
		/// Orders each coordinate pair so that (x0,y0) is the lower corner, then widens the running
		/// box; for example, (5,1)-(2,4) is treated as (2,1)-(5,4).
		/// </summary>
		private void setExtentsForLines(double x0, double y0, double x1, double y1)
		{
			Double tmp;
			if (x0 > x1) {
				tmp = x0;
				x0 = x1;
				x1 = tmp;
			}
			if (y0 > y1) {
				tmp = y0;
				y0 = y1;
				y1 = tmp;
			}
			
			if (minPt.X > x0)
				minPt.X = x0;
			if (minPt.Y > y0)
				minPt.Y = y0;
			if (maxPt.X < x1)
				maxPt.X = x1;
			if (maxPt.Y < y1)
				maxPt.Y = y1;
		}
		
		
		/// <summary>
		/// Rejects a line whose argument slots hold NaN, +Infinity or -Infinity in any letter case;
		/// the command word in slot 0 is skipped. A token is compared only when its second
		/// character sorts after 'A', so numbers like "1.5" or "-2" are passed over.
		/// </summary>
		private bool VerifyLogoData(string[] logoData)
		{
			bool result = true;
			for (int i = 1; i < logoData.Length; i++)
			{
				if (logoData[i].Length > 1)
				{
					if (logoData[i][1] > 'A')
					{
						string words = logoData[i].ToUpper();
						if (words == "NAN" || words == "+INFINITY" || words == "-INFINITY")
						{
							result = false;
							break;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Reads header settings from lines of the form '! name = value': the name is lower-cased
		/// and matched, and everything after the last '=' is the value. A point value such as '(10,
		/// 20)' has its parentheses trimmed and is split by GetLogoData into x 10 and y 20. Any
		/// parse failure, including an empty line indexing character 0, is caught and logged.
		/// </summary>
		private bool ProcessIfComment(string sLine)
		{
			bool result = false;
			try
			{
				string trimmedLine = sLine.Trim();
				char start = trimmedLine[0];
				if (start != '!')
				{
					return result;
				}
				trimmedLine = (trimmedLine.Substring(1));
				int idx = trimmedLine.LastIndexOf('=');
				char[] trimChar = {'(', ')'};
				if (idx != -1)
				{
					string[] logoData = {"", "", "", "", ""};
					
					string varName = trimmedLine.Substring(0, idx).Trim();
					string varString = trimmedLine.Substring(idx + 1, trimmedLine.Length - idx - 1).Trim();
					switch (varName.ToLower())
					{
						case "original boundray max point":
							varString = varString.Trim(trimChar);
							GetLogoData(varString, logoData);
							double x1 = Convert.ToDouble(logoData[0]);
							double y1 = Convert.ToDouble(logoData[1]);
							iEtyCreate.GetHeader().OriginalExtMax = new LORDERIAPointEx(x1, y1);
							
							break;
						case "original boundray min point":
							varString = varString.Trim(trimChar);
							GetLogoData(varString, logoData);
							double x0 = Convert.ToDouble(logoData[0]);
							double y0 = Convert.ToDouble(logoData[1]);
							iEtyCreate.GetHeader().OriginalExtMin = new LORDERIAPointEx(x0, y0);
							
							break;
						case "unit":
							{
								iEtyCreate.GetHeader().Units = LORDERIAUtility.ConvertStringUnitToEnum(varString);
							}
							break;
					}
				}
			}
			catch (Exception)
			{
				Console.WriteLine("Error parsing comment line");
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Extends an arc that shares this command's centre. For direction 1 its StartParam moves
		/// to the angle of the new end point, and for direction 2 its EndParam does, matching how
		/// ReadEntityArc stores each direction. Other directions leave the arc unchanged, and the
		/// pen moves to the end point either way.
		/// </summary>
		LORDERIAEntity CombineTwoArcs(LORDERIAArc lorderiaArc, string[] lData, LORDERIAPointEx ptLast)
		{
			LORDERIAPointEx sPt = new LORDERIAPointEx();
			LORDERIAPointEx ePt = new LORDERIAPointEx();
			LORDERIAPointEx cPt = new LORDERIAPointEx();
			
			sPt.X = ptLast.X;
			sPt.Y = ptLast.Y;
			ePt.X = ptLast.X + Convert.ToDouble(lData[1]);
			ePt.Y = ptLast.Y + Convert.ToDouble(lData[2]);
			cPt.X = ptLast.X + Convert.ToDouble(lData[3]);
			cPt.Y = ptLast.Y + Convert.ToDouble(lData[4]);
			int iDir = LORDERIAUtility.ArcDirection(sPt.X - cPt.X, sPt.Y - cPt.Y, ePt.X - cPt.X, ePt.Y - cPt.Y);
			double dAngleTemp;
			switch (iDir)
			{
				case 1:
					// Atan2 returns values in (-π, π]; adding 2π maps them into [0, 2π), so -π/2
					// becomes 3π/2.
					dAngleTemp = Math.Atan2(ePt.Y - cPt.Y, ePt.X - cPt.X);
					while (dAngleTemp < 0) dAngleTemp += 2.0 * Math.PI;
					lorderiaArc.StartParam = dAngleTemp;
					break;
				case 2:
					dAngleTemp = Math.Atan2(ePt.Y - cPt.Y, ePt.X - cPt.X);
					while (dAngleTemp < 0) dAngleTemp += 2.0 * Math.PI;
					lorderiaArc.EndParam = dAngleTemp;
					break;
				default:
					break;
			}
			
			ptLast.X = ePt.X;
			ptLast.Y = ePt.Y;
			
			LORDERIAEntity entity;
			// The arc becomes a circle only when its parameters differ by an exact multiple of 2π,
			// for example when both end up equal; no tolerance is applied.
			if ((lorderiaArc.StartParam - lorderiaArc.EndParam) % (2.0 * Math.PI) == 0)
			// full circle
			{
				LORDERIACircle cir = new LORDERIACircle();
				cir.Radius = lorderiaArc.Radius;
				cir.CenterPoint = lorderiaArc.CenterPoint;
				cir.LayerName = layerName;
				entity = cir;
			}
			else
			{
				entity = lorderiaArc;
			}
			return entity;
		}
		
		/// <summary>
		/// Writes the extents to the header only when all four bounds have left their sentinels. If
		/// the X bounds never moved, the document is cleared instead; if only the Y bounds are
		/// unset, the header is left untouched.
		/// </summary>
		private void SetHeader()
		{
			if (maxPt.X < double.MaxValue && maxPt.X > double.MinValue
				&& minPt.X < double.MaxValue && minPt.X > double.MinValue)
			{
				if (maxPt.Y < double.MaxValue && maxPt.Y > double.MinValue
					&& minPt.Y < double.MaxValue && minPt.Y > double.MinValue)
				{
					iEtyCreate.GetHeader().ExtMin = minPt;
					iEtyCreate.GetHeader().ExtMax = maxPt;
				}
			}
			else
			{
				iEtyCreate.ClearDocument();
			}
		}
		
		/// <summary>
		/// Widens the box to include one point; it is used for POINT entities and the final pen
		/// position.
		/// </summary>
		private void SetMaxMin(LORDERIAPointEx ptLast)
		{
			if (ptLast.X > maxPt.X)
			{
				maxPt.X = ptLast.X;
			}
			if (ptLast.X < minPt.X)
			{
				minPt.X = ptLast.X;
			}
			if (ptLast.Y > maxPt.Y)
			{
				maxPt.Y = ptLast.Y;
			}
			if (ptLast.Y < minPt.Y)
			{
				minPt.Y = ptLast.Y;
			}
		}
		
		/// <summary>
		/// Builds an arc from the pen (start), the end offset and the centre offset, both relative
		/// to the pen; the radius is the start-to-centre distance. For example, pen (0,0) and 'A 2
		/// 0 1 0' give end (2,0), centre (1,0) and radius 1.
		/// </summary>
		private LORDERIAArc ReadEntityArc(string[] logoData, LORDERIAPointEx ptLast)
		{
			LORDERIAEntity entity = iEtyCreate.CreateEntity(EN_EntityType.ARC);
			entity.LayerName = layerName;
			LORDERIAPointEx Start = new LORDERIAPointEx();
			LORDERIAPointEx End = new LORDERIAPointEx();
			LORDERIAPointEx Center = new LORDERIAPointEx();
			
			Start.X = ptLast.X;
			Start.Y = ptLast.Y;
			End.X = ptLast.X + Convert.ToDouble(logoData[1]);
			End.Y = ptLast.Y + Convert.ToDouble(logoData[2]);
			Center.X = ptLast.X + Convert.ToDouble(logoData[3]);
			Center.Y = ptLast.Y + Convert.ToDouble(logoData[4]);

			double startAngle=0.0;
			double endAngle=0.0;
			
			((LORDERIAArc)entity).CenterPoint = Center;
			((LORDERIAArc)entity).Radius = Math.Abs(Math.Sqrt(Math.Pow(Start.X - Center.X, 2) + Math.Pow(Start.Y - Center.Y, 2)));
			
			// Directions -1 and 3 return null without moving the pen, so the caller's entity
			// becomes null and the next command starts from the same point.
			int iDir = LORDERIAUtility.ArcDirection(Start.X - Center.X, Start.Y - Center.Y, End.X - Center.X, End.Y - Center.Y);
			switch (iDir)
			{
				case -1:
					return null;
				// The locals are assigned crosswise below, so for direction 1 StartParam gets the
				// end point's angle and EndParam the start point's, and direction 2 gives the
				// reverse.
				case 1:
					startAngle = Math.Atan2(Start.Y - Center.Y, Start.X - Center.X);
					while (startAngle < 0) startAngle += 2.0 * Math.PI;
					
					endAngle = Math.Atan2(End.Y - Center.Y, End.X - Center.X);
					while (endAngle < 0) endAngle += 2.0 * Math.PI;
					
					break;
				case 2:
					endAngle = Math.Atan2(Start.Y - Center.Y, Start.X - Center.X);
					while (endAngle < 0) endAngle += 2.0 * Math.PI;
					
					startAngle = Math.Atan2(End.Y - Center.Y, End.X - Center.X);
					while (startAngle < 0) startAngle += 2.0 * Math.PI;
					break;
				case 3:
					return null;
			}
			((LORDERIAArc)entity).StartParam = endAngle;
			((LORDERIAArc)entity).EndParam = startAngle;

			ptLast.X = End.X;
			ptLast.Y = End.Y;
			
			// The extents FindExtents reports for the arc, rather than its two endpoints alone,
			// widen the running box.
			LORDERIAPointEx ptMinArc = new LORDERIAPointEx(0.0, 0.0); 
			LORDERIAPointEx ptMaxArc = new LORDERIAPointEx(0.0, 0.0); 
			entity.FindExtents(ptMinArc, ptMaxArc) ; 
			if( minPt.X > ptMinArc.X ) minPt.X = ptMinArc.X ; 
			if( minPt.Y > ptMinArc.Y ) minPt.Y = ptMinArc.Y ; 
			if( maxPt.X < ptMaxArc.X ) maxPt.X = ptMaxArc.X ; 
			if( maxPt.Y < ptMaxArc.Y ) maxPt.Y = ptMaxArc.Y ; 

			return (LORDERIAArc)entity;
		}
		
		/// <summary>
		/// Moves the pen by the offset and places the point at the new pen position.
		/// </summary>
		private LORDERIAPoint ReadEntityPoint(string[] logoData, LORDERIAPointEx ptLast)
		{
			LORDERIAPoint etyPoint = (LORDERIAPoint)iEtyCreate.CreateEntity(EN_EntityType.POINT);
			etyPoint.LayerName = layerName;
			
			ptLast.X += double.Parse(logoData[1]);
			ptLast.Y += double.Parse(logoData[2]);
			etyPoint.PointLoc.X = ptLast.X;
			etyPoint.PointLoc.Y = ptLast.Y;
			
			return etyPoint;
		}
		
		/// <summary>
		/// Draws from the pen to pen plus offset and leaves the pen at the line's end, which lets
		/// the next DRAW recognise a continuation.
		/// </summary>
		private LORDERIALine ReadEntityLine(string[] logoData, LORDERIAPointEx ptLast)
		{
			LORDERIALine line = (LORDERIALine)iEtyCreate.CreateEntity(EN_EntityType.LINE);
			line.LayerName = layerName;
			line.StartPoint.X = ptLast.X;
			line.StartPoint.Y = ptLast.Y;
			
			ptLast.X += double.Parse(logoData[1]);
			ptLast.Y += double.Parse(logoData[2]);
			line.EndPoint.X = ptLast.X;
			line.EndPoint.Y = ptLast.Y;
			
			return line;
		}
		
		/// <summary>
		/// Splits on commas, spaces and tabs and drops the empty tokens that runs of delimiters
		/// create, so 'DW 1.5,  -2' fills slots 0 to 2. More than five tokens index past the array
		/// and throw. Lines that are empty or start with '!' only blank the command word.
		/// </summary>
		private void GetLogoData(string lSeg, string[] logoData)
		{
			char[] delimChars = { ',', ' ', '\t' };
			int j = 0;
			
			if (lSeg.Length > 0 && lSeg[0] != '!')
			{
				logoData[0] = "";
				string[] stokn = lSeg.Split(delimChars);
				for (int i = 0; i < stokn.Length; i++)
				{
					if (stokn[i] != "")
					{
						logoData[j] = stokn[i];
						j++;
					}
				}
			}
			else
				logoData[0] = "";
		}
		
		private string ReadLineFromLOGO()
		{
			string lSeg = "";
			
			try
			{
				lSeg = fileStreamReader.ReadLine();
				if (lSeg != null)
				{
					lSeg = lSeg.Trim();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("LOGOReader.ReadLineFromLOGO() : " + ex.Message);
				lSeg = null;
			}
			
			// When reading throws, null is returned, which ends the read loop.
			return lSeg;
		}
		
		/// <summary>
		/// Closes whichever stream is held, including one passed in by a caller, then notifies the
		/// entity creator.
		/// </summary>
		private void ReadComplete()
		{
			if (fileStreamReader != null)
				fileStreamReader.Close();
			
			iEtyCreate.ReadComplete();
		}
		
		/// <summary>
		/// Returns false without reading when there is no entity creator, the name is empty,
		/// clearing the document fails or the file does not exist; exceptions while reading are
		/// logged and also give false.
		/// </summary>
		protected override bool ReadFile(string fileName)
		{
			bool status = false;
			
			if (iEtyCreate != null)
			{
				logoFileName = fileName;
				bool bOK = iEtyCreate.ClearDocument();
				try
				{
					if (fileName != "" && bOK)
					{
						// A stream left from an earlier read is closed before it is replaced.
						if (fileStreamReader != null)
							fileStreamReader.Close();
						
						//check if file exists
						if (System.IO.File.Exists(fileName))
						{
							fileStreamReader = new StreamReader(fileName);
							LORDERIAHeader head = iEtyCreate.GetHeader();
							head.ImportFileName = logoFileName;
							
							// Numbers are parsed under en-US so '.' is the decimal separator
							// whatever the user's locale; the culture is restored when
							// ReadLOGOFile ends.
							CultureInfo cultInfo = CultureInfo.CurrentCulture;
							CultureInfo enUs = new CultureInfo("en-US");
							Thread.CurrentThread.CurrentCulture = enUs;
							try
							{
								status = ReadLOGOFile();
							}
							finally
							{
								Thread.CurrentThread.CurrentCulture = cultInfo;
							}
						}
						else
						{
							status = false;
						}
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine("LOGOReader.Read(string fName) : " + ex.Message);
					status = false;
				}
			}
			return status;
		}

		/// <summary>
		/// Takes over the given stream, which ReadComplete closes once reading ends. Unlike the
		/// path overload, it does not clear the document or set ImportFileName, and exceptions from
		/// ReadLOGOFile are not caught here.
		/// </summary>
		protected override bool ReadFile(StreamReader fileStream)
		{
			bool status = false;
			if (fileStreamReader != null)
				fileStreamReader.Close();

			if (fileStream != null)
			{
				fileStreamReader = fileStream;

				LORDERIAHeader head = iEtyCreate.GetHeader();

				// Save information about active culture
				CultureInfo cultInfo = CultureInfo.CurrentCulture;
				CultureInfo enUs = new CultureInfo("en-US");
				// Set current culture to en-US
				Thread.CurrentThread.CurrentCulture = enUs;
				try
				{
					status = ReadLOGOFile();
				}
				finally
				{
					// Restore CurrentCulture to previously selected culture
					Thread.CurrentThread.CurrentCulture = cultInfo;
				}
			}
			return status;
		}
	}
}
