/*
 * Reads a line-based stroke-font text file and builds one FNTCharacter per glyph, then hands out
 * scaled copies of a glyph's geometry as a LORDERIAShape. ReadFNTFile parses the file and then
 * derives a scale factor from the height of character 65 ('A'). GetShape needs both steps done
 * first. Parsing keeps a relative pen position and one open entity. DRAW steps grow a line into a
 * polyline, ARC steps that share a centre are merged, and MOVE or the next DEF stores the open
 * entity. Each glyph's bounds come from the pen positions it visits.
 */
using System;
using System.IO;
using System.Collections;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.Conversion.Fonts.FNT
{
	public class FNTConverter
	{
		#region Fields

		/// <summary>
		/// Glyphs in file order. It is never cleared, so a second ReadFNTFile appends, and lookups
		/// return the first glyph whose CharNumber matches.
		/// </summary>
		private ArrayList fntData;
		/// <summary>
		/// Equals 1 / height of 'A', so a requested size becomes the rendered height of 'A'. It
		/// stays 1.0 when the file has no 'A'.
		/// </summary>
		private double fontInternalScale = 1.0;
		/// <summary>
		/// Height of 'A' in file units; CreateNotDefCharacter uses it to size the placeholder box.
		/// </summary>
		private double heightOfA = 1.0;

		#endregion // Fields
		
		#region Constructor
		
		public FNTConverter()
		{
			fntData = new ArrayList();
		}
		
		#endregion // Constructor

		#region Public Methods 
		
		/// <summary>
		/// Convert the logo format file to LORDERIAShape
		/// </summary>
		/// <param name="filePath">LOGO file path</param>
		public void ReadFNTFile(string filePath)
		{
			// Parsing has to finish first, because the scale factor is taken from the parsed 'A'
			// glyph.
			ReadAndFillFNTInformation(filePath);
			CalculateInternalScaleFactor();
		}
		
		/// <summary>
		/// Returns SHAPE Object for a given character
		/// </summary>
		/// <returns>SHAPE Object</returns>
		public LORDERIAShape GetShape(int ch, double size, double widthFactor)
		{
			// Worked example: 'A' height 8 gives scale 0.125. With size 10 and widthFactor 0.8,
			// scaleHeight is 1.25 and scaleWidth is 1.0.
			double	scaleHeight = fontInternalScale * size;
			double	scaleWidth = fontInternalScale * size * widthFactor;
			FNTCharacter fntChar = null;
			LORDERIAShape retTelmeZoSHAPE = null;

			int i;
			// Linear search for the first glyph with this code. If none matches, i ends equal to
			// Count.
			for (i = 0;i<fntData.Count;i++)
			{
				fntChar = (FNTCharacter)fntData[i];
				if(fntChar.CharNumber == ch)
				{
					// Found the character
					break;
				}
			}
			if(i < fntData.Count)
			{
				retTelmeZoSHAPE = new LORDERIAShape();
				foreach(LORDERIAEntity ent in fntChar.EntityList)
				{
					// Each entity is cloned before SetNewScaleFac is called, so the stored glyph
					// templates stay in file units across calls.
					LORDERIAEntity newEnt = (LORDERIAEntity) ent.Clone();
					newEnt.SetNewScaleFac(scaleWidth, scaleHeight);
					retTelmeZoSHAPE.ShapeEntityList.Add(newEnt);
				}

				// Continuing the example: a glyph 6 wide and 8 high gets BoundWidth 6 and
				// BoundHeight 10.
				retTelmeZoSHAPE.BoundHeight = fntChar.Height * scaleHeight;
				retTelmeZoSHAPE.BoundWidth = fntChar.Width * scaleWidth;
			}
			else
			{
				// Unknown codes get a placeholder box whose bounds are multiplied by the same
				// factors. With heightOfA 8 and size 10, the 8x8 bounds become 10x10.
				retTelmeZoSHAPE = CreateNotDefCharacter();
				// The character is not in Bond string structure
				retTelmeZoSHAPE.SetNewScaleFac(scaleWidth,scaleHeight);
				retTelmeZoSHAPE.BoundHeight *= scaleHeight;
				retTelmeZoSHAPE.BoundWidth *= scaleWidth;
			}
			return retTelmeZoSHAPE;
		}
		
		#endregion // Public Methods 

		#region Private Methods

		/// <summary>
		/// Builds a four-vertex rectangle spanning x from 0.2h to 0.8h and y from 0 to h, where h
		/// is heightOfA. Its bounds are h by h, so the box sits centred in a square cell.
		/// </summary>
		private LORDERIAShape CreateNotDefCharacter()
		{
			LORDERIAShape retTelmeZoSHAPE = new LORDERIAShape();
		
			LORDERIAPolyLine telmeZoPortableLineSTRUCTRE = new LORDERIAPolyLine();
			LORDERIAVertex telmeZoVERTEX = new LORDERIAVertex(0.2 * heightOfA, 0.0);
			telmeZoPortableLineSTRUCTRE.AddVertex(ref telmeZoVERTEX);
			telmeZoVERTEX = new LORDERIAVertex(0.8 * heightOfA, 0.0);
			telmeZoPortableLineSTRUCTRE.AddVertex(ref telmeZoVERTEX);
			telmeZoVERTEX = new LORDERIAVertex(0.8 * heightOfA, heightOfA);
			telmeZoPortableLineSTRUCTRE.AddVertex(ref telmeZoVERTEX);
			telmeZoVERTEX = new LORDERIAVertex(0.2 * heightOfA, heightOfA);
			telmeZoPortableLineSTRUCTRE.AddVertex(ref telmeZoVERTEX);
			// Flag 1 marks the polyline as closed, the same convention ClosePolylineIfPossible
			// uses.
			telmeZoPortableLineSTRUCTRE.Flag = 1;

			retTelmeZoSHAPE.ShapeEntityList.Add(telmeZoPortableLineSTRUCTRE);
			retTelmeZoSHAPE.BoundWidth = heightOfA;
			retTelmeZoSHAPE.BoundHeight = heightOfA;
			return retTelmeZoSHAPE;
		}

		// Calculate the fonts height component
		private void CalculateInternalScaleFactor()
		{
			FNTCharacter fntChar = null;
			// Finds the first glyph coded 65, the same first-match rule GetShape uses.
			heightOfA = 0.0;
			int i;
			for (i = 0;i<fntData.Count;i++)
			{
				fntChar = (FNTCharacter)fntData[i];
				if(fntChar.CharNumber == 65) //A
				{
					// Found the character
					break;
				}
			}
			if(i < fntData.Count)
			{
				//Now get the height of 'A'
				heightOfA = fntChar.Height;
				// If 'A' has zero height, heightOfA becomes 0 and fontInternalScale keeps its
				// previous value.
				if (heightOfA > 0)
				{
					// Fonts component scale factor only
					fontInternalScale = 1.0 / heightOfA;
				}
			}
			else
			{
				heightOfA = 1.0;
				fontInternalScale = 1.0;
			}
		}

		/// <summary>
		/// Read and create the fnt data structures
		/// </summary>
		private void ReadAndFillFNTInformation(string filePath)
		{
			// The file is read line by line. Each line holds a keyword and up to four numbers, and
			// each number is relative to the current pen position.
			StreamReader fileInput = new StreamReader(filePath);
			LORDERIAPointEx maxPoint = new LORDERIAPointEx(),
				minPoint = new LORDERIAPointEx();
			LORDERIAEntity lastEnt = null;
			double doubleTolereance = 0.000001;
			// Token slots reused for every line. Only slot 0 is cleared per line, so a shorter
			// line leaves older tokens in the higher slots.
			string[] logoData = {"", "", "", "", ""};
			LORDERIAPointEx ptLast = new LORDERIAPointEx();
			FNTCharacter FNTChar = null;

			// The min/max sentinels make the first pen position recorded set both corners.
			ResetMinMaxPoints(minPoint, maxPoint);

			string lSeg;
			while ((lSeg = ReadLineFromLOGO(fileInput)) != null)
			{
				GetLogoData(lSeg, logoData);
				bool isValid = VerifyLogoData(logoData);
				if(!isValid)
				{
					// A NaN or infinity token ends parsing of the rest of the file. The glyph in
					// progress is still stored after the loop.
					break;
				}
				// Keywords are matched case-insensitively. Blank and '!' lines leave slot 0 empty,
				// so they match no case.
				switch (logoData[0].ToUpper())
				{
					case "DEF":
						// A character is completed when the next DEF arrives, the last one when the file
						// ends. Its open entity is flushed and its bounds are taken from the pen extents.
						if(FNTChar != null)
						{
							if (lastEnt != null)
							{
								if(lastEnt.EntityType == EN_EntityType.POLYLINE)
								{
									ClosePolylineIfPossible((LORDERIAPolyLine)lastEnt);
								}
								FNTChar.EntityList.Add(lastEnt);
							}

							// Store width and height
							FNTChar.Width = maxPoint.X - minPoint.X;
							FNTChar.Height = maxPoint.Y - minPoint.Y;

							// Reset the moving position
							ptLast.X = 0.0;
							ptLast.Y = 0.0;

							fntData.Add(FNTChar);
						}

						lastEnt = null;
						FNTChar = new FNTCharacter();
						// The character code must be an integer, otherwise int.Parse throws.
						FNTChar.CharNumber = int.Parse(logoData[1]);
						// After the switch, SetMaxMin records the pen, which is now at (0,0). That
						// puts the origin inside every glyph's bounds.
						ResetMinMaxPoints(minPoint, maxPoint);


						break;
						
					case "MOVE":
					case "MOV":
						// A pen move ends the current stroke, so the open entity is stored, after
						// a closing check if it is a polyline.
						if(lastEnt!=null)
						{
							if(lastEnt.EntityType == EN_EntityType.POLYLINE)
							{
								ClosePolylineIfPossible((LORDERIAPolyLine)lastEnt);
							}
							FNTChar.EntityList.Add(lastEnt);
							lastEnt = null;
						}
						// Worked example: pen at (2,3) and "MOVE 1 -1" puts the pen at (3,2)
						// without drawing anything.
						ptLast.X += Convert.ToDouble(logoData[1]);
						ptLast.Y += Convert.ToDouble(logoData[2]);
						break;

					case "DRAW":
					case "DW":
						// First stroke after a move or DEF: ReadEntityLine makes a LINE and
						// advances the pen to its end point.
						if(lastEnt == null)
						{
							lastEnt = ReadEntityLine(logoData, ptLast);
						}
						else if (lastEnt.EntityType == EN_EntityType.LINE)
						{
							LORDERIALine etLine = (LORDERIALine)lastEnt;
							bool newPolyLine;
							// The line continues into a polyline only if its end point matches the
							// pen within 1e-6 on both axes.
							if(LORDERIAUtility.DoubleEQ(etLine.EndPoint.X, ptLast.X, doubleTolereance))
							{
								if(LORDERIAUtility.DoubleEQ(etLine.EndPoint.Y, ptLast.Y, doubleTolereance))
								{
									newPolyLine = true;
								}
								else
								{
									newPolyLine = false;
								}
							}
							else
							{
								newPolyLine = false;
							}
							if(newPolyLine)
							{
								// Promotes the single line to a three-vertex polyline: its start,
								// its end, and the new pen position after this step.
								LORDERIAPolyLine polyLine = new LORDERIAPolyLine();
								
								LORDERIAVertex vertex1 = new LORDERIAVertex();
								LORDERIAVertex vertex2 = new LORDERIAVertex();
								LORDERIAVertex vertex3 = new LORDERIAVertex();

								vertex1.Vertex.X = etLine.StartPoint.X;
								vertex1.Vertex.Y = etLine.StartPoint.Y;

								vertex2.Vertex.X = etLine.EndPoint.X;
								vertex2.Vertex.Y = etLine.EndPoint.Y;

								vertex3.Vertex.X = (ptLast.X += Convert.ToDouble(logoData[1]));
								vertex3.Vertex.Y = (ptLast.Y += Convert.ToDouble(logoData[2]));

								polyLine.AddVertex(ref vertex1);
								polyLine.AddVertex(ref vertex2);
								polyLine.AddVertex(ref vertex3);

								lastEnt = polyLine;
							}
							else
							{
								lastEnt = ReadEntityLine(logoData, ptLast);
							}
						}
						else
						{
							// An open polyline simply gains the new pen position as one more
							// vertex.
							if(lastEnt.EntityType == EN_EntityType.POLYLINE)
							{
								LORDERIAPolyLine polyLine = (LORDERIAPolyLine)lastEnt;

								LORDERIAVertex vertex = new LORDERIAVertex();
								vertex.Vertex.X = (ptLast.X += Convert.ToDouble(logoData[1]));
								vertex.Vertex.Y = (ptLast.Y += Convert.ToDouble(logoData[2]));

								polyLine.AddVertex(ref vertex);

							}
							else if(lastEnt.EntityType == EN_EntityType.ARC || lastEnt.EntityType == EN_EntityType.CIRCLE )
							{
								// A line drawn after an arc or circle stores that curve first and
								// starts a fresh LINE.
								FNTChar.EntityList.Add(lastEnt);
								lastEnt = ReadEntityLine(logoData, ptLast);
							}
						}
						break;

					case "ARC":
					case "A":
						// In each ARC line, tokens 1–2 give the end offset and tokens 3–4 give the
						// centre offset, both relative to the pen.
						if (lastEnt == null)
						{
							lastEnt = ReadEntityArc(logoData, ptLast);
						}
						else if (lastEnt.EntityType == EN_EntityType.ARC)
						{
							LORDERIAArc etArc = (LORDERIAArc)lastEnt;

							LORDERIAPointEx ArcCenterPoint = new LORDERIAPointEx();
							ArcCenterPoint.X = ptLast.X + Convert.ToDouble(logoData[3]);
							ArcCenterPoint.Y = ptLast.Y + Convert.ToDouble(logoData[4]);
		
							bool FindNewArc;
							// Centres are compared after rounding to 10 decimal places. A matching
							// centre means this step extends the open arc instead of starting a
							// new one.
							if(Math.Round(ArcCenterPoint.X,10) == Math.Round(etArc.CenterPoint.X,10))
							{
								if(Math.Round(ArcCenterPoint.Y,10) == Math.Round(etArc.CenterPoint.Y,10))
								{
									FindNewArc = false;
								}
								else
								{
									FindNewArc = true;
								}
							}
							else
							{
								FindNewArc = true;
							}
							if (FindNewArc)
							{
								//	New arc found store old arc and create new one.
								FNTChar.EntityList.Add(lastEnt);
								lastEnt = ReadEntityArc(logoData, ptLast);
							}
							else
							{
								//	Same arc so increase its end point.
								lastEnt = CombineTwoArcs(etArc, logoData, ptLast);
							}
						}
						else if (lastEnt.EntityType == EN_EntityType.LINE || lastEnt.EntityType == EN_EntityType.POLYLINE || lastEnt.EntityType == EN_EntityType.CIRCLE)
						{
							//	New arc found store old arc and create new one.
							FNTChar.EntityList.Add(lastEnt);
							// A line, polyline or circle in progress is stored, then the arc
							// starts a new entity.
							lastEnt = ReadEntityArc(logoData, ptLast);
						}
						break;
				}
				//  Set length of bond string by check the max and min x,y values
				SetMaxMin(ptLast, minPoint, maxPoint);
			}

			// The final glyph has no following DEF, so its open entity and bounds are stored here
			// instead.
			if (lastEnt != null)
			{
				FNTChar.EntityList.Add(lastEnt);
				if(lastEnt.EntityType == EN_EntityType.POLYLINE)
				{
					ClosePolylineIfPossible((LORDERIAPolyLine)lastEnt);
				}
			}
			if (FNTChar != null)
			{
				FNTChar.Width = maxPoint.X - minPoint.X;
				FNTChar.Height = maxPoint.Y - minPoint.Y;
				fntData.Add(FNTChar);
			}
			fileInput.Close();
		}

		/// <summary>
		/// Sentinel values: any real coordinate is below MaxValue and above MinValue.
		/// </summary>
		private void ResetMinMaxPoints(LORDERIAPointEx minPt, LORDERIAPointEx maxPt)
		{
			minPt.X = double.MaxValue;
			minPt.Y = double.MaxValue;
			maxPt.X = double.MinValue;
			maxPt.Y = double.MinValue;			
		}

		private void ClosePolylineIfPossible(LORDERIAPolyLine poly)
		{
			// The ends count as meeting when they are within 0.5 on each axis. Worked example:
			// (0,0),(4,0),(4,4),(0.3,0.2) drops the last vertex and keeps three, marked closed.
			double tolerance = 0.5;
			LORDERIAVertex firstVertex, lastVertex;

			firstVertex = (LORDERIAVertex) poly.VerticesAray[0];
			lastVertex = (LORDERIAVertex) poly.VerticesAray[poly.VerticesNo-1];
			if ( LORDERIAUtility.DoubleEQ(firstVertex.Vertex.X, lastVertex.Vertex.X, tolerance)  &&  
				   LORDERIAUtility.DoubleEQ(firstVertex.Vertex.Y, lastVertex.Vertex.Y, tolerance) )
			{
				poly.VerticesAray.Remove(lastVertex);
				poly.Flag = 1; // Closed if flag = 1
			}
		}


		/// <returns>Whether data is valid or not</returns>
		private bool VerifyLogoData(string[] logoData)
		{
			bool isValid = true;
			// Slot 0 is the keyword, so only the numeric slots 1–4 are checked.
			for(int cnt=1; cnt < logoData.Length; ++cnt)
			{
				// Tokens are compared against the three names only when their second character is
				// above 'A'. Ordinary numbers such as "-1.5" skip the comparison.
				if(  (logoData[cnt].Length > 1)  &&  (logoData[cnt][1] > 'A')  )
				{
					string numStr = logoData[cnt].ToUpper();
					if ((numStr == "NAN") ||  (numStr == "+INFINITY")  ||  (numStr == "-INFINITY") )
					{
						isValid = false;
						break;						
					}
				}
			}
			return isValid;
		}

		/// <summary>
		/// Extends the open arc to the new pen point, and turns it into a circle when its start and
		/// end angles meet.
		/// </summary>
		private LORDERIAEntity CombineTwoArcs(LORDERIAArc lorderiaArc, string[] lData, LORDERIAPointEx ptLast)
		{
			LORDERIAPointEx 	PPoint1 = new LORDERIAPointEx();
			LORDERIAPointEx 	PPoint2 = new LORDERIAPointEx();
			LORDERIAPointEx 	Center = new LORDERIAPointEx();

			double	StartAngle, EndAngle, Height, Width;
			Height = ptLast.Y;
			Width = ptLast.X;
			PPoint1.X = Width;
			PPoint1.Y = Height;
			PPoint2.X = Width + Convert.ToDouble(lData[1]);
			PPoint2.Y = Height + Convert.ToDouble(lData[2]);
			Center.X = Width + Convert.ToDouble(lData[3]);
			Center.Y = Height + Convert.ToDouble(lData[4]);
			// ArcDirection receives the start and end vectors taken relative to the centre; its
			// result picks which angle is replaced.
			long arcDirection = LORDERIAUtility.ArcDirection(PPoint1.X - Center.X, PPoint1.Y - Center.Y, PPoint2.X - Center.X, PPoint2.Y - Center.Y);

			switch (arcDirection)
			{
				// For direction 1 the new point's angle replaces StartParam, and for direction 2
				// it replaces EndParam. This matches how ReadEntityArc stored the two angles.
				case 1:	
					StartAngle = Math.Atan2(PPoint2.Y-Center.Y, PPoint2.X-Center.X);
					while(StartAngle < 0) 
						StartAngle += 2 * Math.PI;
					lorderiaArc.StartParam = StartAngle;
					break;

				case 2 :
					EndAngle = Math.Atan2(PPoint2.Y-Center.Y, PPoint2.X-Center.X);
					while(EndAngle < 0) 
						EndAngle += 2 * Math.PI;
					lorderiaArc.EndParam = EndAngle;
					break;
			}

			// The pen moves to the arc's new end, so the next relative step starts from there.
			ptLast.X = PPoint2.X;
			ptLast.Y = PPoint2.Y;
			LORDERIAEntity newEntity;
			//	Convert arc to circle if end point and start point are same
			double doubleTolerance = 0.00;
			// The angles must differ by an exact multiple of 2π. The circle keeps the arc's radius
			// and CenterPoint.
			if((lorderiaArc.StartParam - lorderiaArc.EndParam) % (2 * Math.PI) == doubleTolerance)
			{
				LORDERIACircle lorderiaCircle = new LORDERIACircle();
				lorderiaCircle.Radius = lorderiaArc.Radius;
				lorderiaCircle.CenterPoint = lorderiaArc.CenterPoint;
				newEntity = lorderiaCircle;
				return newEntity;
			}
			newEntity = lorderiaArc;

			return newEntity;
		}

		private void SetMaxMin(LORDERIAPointEx ptLast, LORDERIAPointEx minPt, LORDERIAPointEx maxPt)
		{
			if(ptLast.X > maxPt.X)
			{
				maxPt.X = ptLast.X;
			}
			if(ptLast.X < minPt.X)
			{
				minPt.X = ptLast.X;
			}
			if(ptLast.Y > maxPt.Y)
			{
				maxPt.Y = ptLast.Y;
			}
			if(ptLast.Y < minPt.Y)
			{
				minPt.Y = ptLast.Y;
			}
		}

		/// <summary>
		/// Builds an arc from the pen to pen+(t1,t2) around the centre pen+(t3,t4). The radius is
		/// the distance from the pen to the centre.
		/// </summary>
		private LORDERIAArc ReadEntityArc(string[] logoData, LORDERIAPointEx ptLast)
		{
			LORDERIAEntity etArc = new LORDERIAArc();
			LORDERIAPointEx pPoint1 = new LORDERIAPointEx();
			LORDERIAPointEx pPoint2 = new LORDERIAPointEx();
			LORDERIAPointEx Center = new LORDERIAPointEx();
			pPoint1.X = ptLast.X;
			pPoint1.Y = ptLast.Y;
			pPoint2.X = ptLast.X + Convert.ToDouble(logoData[1]);
			pPoint2.Y = ptLast.Y + Convert.ToDouble(logoData[2]);
			Center.X = ptLast.X + Convert.ToDouble(logoData[3]);
			Center.Y = ptLast.Y + Convert.ToDouble(logoData[4]);
			double StartAngle = 0;
			double EndAngle = 0;

			((LORDERIAArc)etArc).CenterPoint = Center;
			((LORDERIAArc)etArc).Radius = Math.Abs(Math.Sqrt(Math.Pow(pPoint1.X-Center.X,2)+Math.Pow(pPoint1.Y-Center.Y,2)));
			// Angles are normalised to [0, 2π). For direction 1, StartParam ends up as the new
			// point's angle; for direction 2 it is the pen's angle. For any other return value,
			// both angles are 0.
			long arcDirection = LORDERIAUtility.ArcDirection(pPoint1.X - Center.X, pPoint1.Y - Center.Y, pPoint2.X - Center.X, pPoint2.Y - Center.Y);
			switch (arcDirection)
			{
				// Arc is Clockwise
				case 1:	
					StartAngle = Math.Atan2(pPoint1.Y-Center.Y, pPoint1.X-Center.X);
					while(StartAngle < 0) 
						StartAngle += 2 * Math.PI;

					EndAngle = Math.Atan2(pPoint2.Y-Center.Y, pPoint2.X-Center.X);
					while(EndAngle < 0) 
						EndAngle += 2 * Math.PI;
					break;

				//	Arc is Counterclockwise
				case 2 :
					EndAngle = Math.Atan2(pPoint1.Y-Center.Y, pPoint1.X-Center.X);
					while(EndAngle < 0) 
						EndAngle += 2 * Math.PI;

					StartAngle = Math.Atan2(pPoint2.Y-Center.Y, pPoint2.X-Center.X);
					while(StartAngle < 0) 
						StartAngle += 2 * Math.PI;
					break;
			}

			((LORDERIAArc)etArc).StartParam = EndAngle;
			((LORDERIAArc)etArc).EndParam = StartAngle;

			ptLast.X = pPoint2.X;
			ptLast.Y = pPoint2.Y;

			return (LORDERIAArc)etArc;
		}
	
		/// <summary>
		/// Makes a LINE from the pen to the pen plus (t1,t2), and advances the shared pen point in
		/// place.
		/// </summary>
		private LORDERIALine ReadEntityLine(string[] logoData, LORDERIAPointEx ptLast)
		{
			LORDERIALine etLine = new LORDERIALine();

			etLine.StartPoint.X = ptLast.X;
			etLine.StartPoint.Y = ptLast.Y;

			ptLast.X += double.Parse(logoData[1]);
			ptLast.Y += double.Parse(logoData[2]);

			etLine.EndPoint.X = ptLast.X;
			etLine.EndPoint.Y = ptLast.Y;

			return etLine;
		}

		private void GetLogoData(string lSeg, string[] logoData)
		{
			// Commas, spaces and tabs all separate tokens. Empty pieces from repeated separators
			// are skipped, so "DRAW, 3,  -2" yields DRAW, 3, -2.
			char[] seps = {',', ' ', '\t'};
			int itemCount = 0;

			// Empty lines and lines starting with '!' produce no tokens.
			if ((lSeg.Length > 0) && (lSeg[0] != '!'))
			{
				logoData[0] = "";
				string[] words = lSeg.Split(seps);

				for (int i = 0; i < words.Length; i++)
				{
					// Tokens beyond the fifth are ignored.
					if (itemCount >= 5)
						break;

					if (words[i] != "")
					{
						logoData[itemCount] = words[i];
						itemCount ++;
					}
				}
			}
			else
			{
				logoData[0] = "";
			}
		}

		/// <summary>
		/// Returns the next line trimmed, or null at end of file, which ends the parse loop.
		/// </summary>
		private string ReadLineFromLOGO(StreamReader fileStreamReader)
		{
			string lSeg = "";

			try
			{
				lSeg = fileStreamReader.ReadLine();
				if (lSeg != null)
					lSeg = lSeg.Trim();
			}
			catch (Exception e)
			{
				// After a read exception, the empty initial value is returned, which the caller
				// handles as a blank line.
				Console.WriteLine("LOGOReader.ReadLineFromLOGO() : " + e.Message);
			}

			return lSeg;
		}

		#endregion // Private Methods 
	}

}
