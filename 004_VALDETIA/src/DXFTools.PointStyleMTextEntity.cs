/*
 * Turns a text string into glyph outlines through Win32 GDI, and defines the point, text style,
 * version and MText entity types that carry such geometry in the drawing model. GetOutlines2
 * selects a 2048-unit font into a memory DC, reads each character's native TrueType outline,
 * scales it to the requested height and emits one polyline of typed points per character.
 * RecalculateBoundingBox measures the same string from metrics alone. Both fill the shared
 * looseBoundary and tightBoundary, and only while boundCalculated is false. The serializable types
 * store their fields under named keys, and the style and MText readers consult
 * LORDERIAVersion.CurrentFileVersion, so it must be set before deserializing.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace VALDETIA
{
	internal partial class DXFTools
	{
		public partial class TTFText
		{
			/// <summary>
			/// Returns an ArrayList with one LORDERIAPolyDraw per character of txtString, each
			/// holding that character's contours as LORDERIAPointEx values in output units. The
			/// list is empty when the font object cannot be created and null when any step inside
			/// the try block throws. Characters are stacked downward: each glyph is placed at Y
			/// offset translate, which drops by one baseline after every character and by an extra
			/// baseline after a space.
			/// </summary>
			public System.Collections.ArrayList GetOutlines2()
			{
				ArrayList altLines = new ArrayList() ;

				IntPtr pTTPolyCurveHeader = IntPtr.Zero ;

				GLYPHMETRICS glMetrics = new GLYPHMETRICS();
				// Identity transform for GetGlyphOutline: a FIXED with val 1 and fract 0 is 1.0,
				// so eM11 and eM22 are 1 and the off-diagonals 0, leaving outlines unrotated and
				// unscaled.
				MAT2 matrix = new MAT2();
				FIXED one = new FIXED();
				FIXED zero = new FIXED();
				one.fract = 0;      one.val = 1;
				zero.fract = 0;     zero.val = 0;
				matrix.eM11 = one;  matrix.eM12 = zero;
				matrix.eM21 = zero; matrix.eM22 = one;

				double translate = 0 ;

				// Memory DC compatible with the screen; the finally block releases it together
				// with the font created below.
				IntPtr hDC = TTFUtil.CreateCompatibleDC(IntPtr.Zero);

				Font curFont = font.CreateFont();

				if (curFont == null)
				{
					return altLines ;
				}
				LOGFONT pFont = new LOGFONT();
				// Only the integer part of each outline coordinate is used later, so the font is
				// requested 2048 units high and every value is scaled down by mult afterwards.
				pFont.lfHeight = 2048;
				pFont.lfWeight = 400;
				IntPtr hNewFont = TTFUtil.CreateFontIndirect(ref pFont);
				IntPtr hOldFont = TTFUtil.SelectObject(hDC, hNewFont);

				ABC[] abc = new ABC[1];
				int test = TTFUtil.GetCharABCWidths(hDC, 'A', 'A', abc);

				TEXTMETRIC txtM = new TEXTMETRIC();
				// tmHeight from these metrics sets the vertical step between successive
				// characters.
				test = TTFUtil.GetTextMetrics(hDC, ref txtM);

				if (kerning == true)
				{
					// GetKerningPairs is called in the usual two-step Win32 pattern: first with a
					// zero count and null array to learn how many pairs the font has, then with an
					// array of that size to fill it.
					int curNum = TTFUtil.GetKerningPairs(hDC, 0, null);
					KerningPair[] kp = new KerningPair[curNum];
					curNum = TTFUtil.GetKerningPairs(hDC, curNum, kp);
				}

				try
				{
					// Format 2 is GGO_NATIVE; with a zero size and null buffer the call only fills
					// glMetrics, here for 'A', which serves as the reference glyph for scale and
					// horizontal centering.
					TTFUtil.GetGlyphOutline(hDC, 'A', 2, out glMetrics, 0, pTTPolyCurveHeader, ref matrix) ;

					// mult is height divided by the black-box height of 'A' and converts every
					// font-unit value below to output units.
					double mult = height / glMetrics.gmBlackBoxY;

					// baseline, the per-character vertical step, is 90 percent of the font's full
					// cell height, scaled.
					double baseline = (double)txtM.tmHeight * mult * 0.9;

					// baseX is half the scaled advance of 'A'; charX later subtracts half of each
					// character's own advance, so every glyph's advance is centred on baseX. With
					// advances of 1400 for 'A' and 600 for 'i', 'i' starts at (700 - 300) * mult.
					double baseX = (double)glMetrics.gmCellIncX * mult / 2.0 ;


					// Record sizes used to step a byte offset through the unmanaged outline
					// buffer; they must match the native layouts or the walk loses alignment.
					int PolygonHeaderSize = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
					int PolyCurveHeaderSize = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
					int PointFXSize = Marshal.SizeOf(typeof(POINTFX));

					for (int j = 0; j < txtString.Length; j++)
					{ 
						LORDERIAPolyDraw polyLine	= new LORDERIAPolyDraw();
						ArrayList	pointList	= new ArrayList() ;

						int c = txtString[j];

						// Calculate outline buffer size.
						pTTPolyCurveHeader = IntPtr.Zero;
						// The first call, with a null buffer, returns the required byte size; the
						// buffer is then allocated to that size, and the second call fills it and
						// returns the bytes written, which bound the contour walk.
						int bufferSize = (int)TTFUtil.GetGlyphOutline(hDC, (uint)c, 
							2, out glMetrics, 0, pTTPolyCurveHeader, ref matrix);

						// Allocate outline buffer
						pTTPolyCurveHeader = Marshal.AllocHGlobal(bufferSize);

						// Load outline for current character
						bufferSize = (int)TTFUtil.GetGlyphOutline(hDC, (uint)c, 
							2, out glMetrics, (uint)bufferSize, pTTPolyCurveHeader, ref matrix);

						//offset x
						double charX = baseX - (glMetrics.gmCellIncX / 2) * mult ;

						// A space takes its own row and adds one more before the next character.
						// For "a b", 'a' sits at 0, the space at -baseline and 'b' at -3 times
						// baseline.
						if ((j > 0) && (txtString[j-1] == ' '))
						{
							translate -= baseline;
						}


						// The tight left edge comes from the first character's glyph origin and is
						// set only during the first pass, while boundCalculated is false.
						if ((j == 0) && (boundCalculated == false) )
						{
							tightBoundary.xmin = (double)glMetrics.gmptGlyphOrigin.x.fract * mult;
						}
						if (boundCalculated == false)
						{
							// The loose box grows right by each scaled advance and stretches
							// vertically to the highest glyph top and the lowest bottom seen, the
							// bottom being origin y minus black-box height. These extents ignore
							// the downward stacking offset translate.
							looseBoundary.xmax = looseBoundary.xmax + (double)glMetrics.gmCellIncX * mult ;
							double testY = (double)glMetrics.gmptGlyphOrigin.y.fract * mult ;
							if (looseBoundary.ymax < testY)
							{
								looseBoundary.ymax = testY ;
							}
							testY = ((double)glMetrics.gmptGlyphOrigin.y.fract -
								(double)glMetrics.gmBlackBoxY) * mult ;
							if (looseBoundary.ymin > testY)
							{
								looseBoundary.ymin = testY ;
							}

						}
						//walk through one contour of outline at a time
						for (int offset = 0; offset < bufferSize; )
						{ 
							//get start point
							TTPOLYGONHEADER polyHeader ;
							// Each contour starts with a polygon header whose cb is the contour's
							// total byte length including the header, and whose pfxStart is the
							// first point, emitted as a POINT vertex. Only the integer part val of
							// each FIXED coordinate is used.
							polyHeader = (TTPOLYGONHEADER)Marshal.PtrToStructure(
								new IntPtr(pTTPolyCurveHeader.ToInt64() + offset), 
								typeof(TTPOLYGONHEADER));

							LORDERIAPointEx rt = new LORDERIAPointEx();

							rt.X = charX + (double)polyHeader.pfxStart.x.val * mult;
							rt.Y = translate + (double)polyHeader.pfxStart.y.val * mult;
							rt.PointType = EN_PointType.POINT;

							pointList.Add(rt) ;

							//skip past polyHeader
							int endCurve = offset + polyHeader.cb;
							// endCurve is computed from the header's start before offset moves
							// past the header, so the inner loop stops exactly at the next
							// contour's header.
							offset += PolygonHeaderSize;

							//walk through contour pfx beziers
							while (offset < endCurve)
							{
								TTPOLYCURVEHEADER polyCurveHeader ;

								// Each curve record is a header holding wType and a count cpfx,
								// followed by cpfx POINTFX values. offset steps past the header
								// and then past each point, which keeps it on record boundaries.
								polyCurveHeader = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(
									new IntPtr(pTTPolyCurveHeader.ToInt64() + offset), 
									typeof(TTPOLYCURVEHEADER));

								//skip past polyCurveHeader
								offset += PolyCurveHeaderSize;

								switch (polyCurveHeader.wType)
								{
									// wType 1 is a polyline record: every point becomes a LINETO
									// vertex.
									case 1:
									{
										for (int i = 0; i < polyCurveHeader.cpfx; i ++)
										{
											LORDERIAPointEx tmPt = new LORDERIAPointEx();

											POINTFX pt = (POINTFX)Marshal.PtrToStructure(
												new IntPtr(pTTPolyCurveHeader.ToInt64() + offset), 
												typeof(POINTFX));

											tmPt.X = charX + mult * pt.x.val;
											tmPt.Y = translate + mult * pt.y.val;
											tmPt.PointType = EN_PointType.LINETO;

											pointList.Add(tmPt) ;

											offset += PointFXSize ;
										}
									}
										break ;
									// wType 2 is a quadratic spline record: all its points are
									// stored as off-curve controls, and the last one is relabelled
									// on-curve, matching the native form in which a spline record
									// ends on the curve.
									case 2:
									{
										for (int i = 0; i < polyCurveHeader.cpfx; i++)	
										{
											LORDERIAPointEx tmPt = new LORDERIAPointEx();
											POINTFX pt = (POINTFX)Marshal.PtrToStructure(
												new IntPtr(pTTPolyCurveHeader.ToInt64() + offset), 
												typeof(POINTFX));

											tmPt.X = charX + mult * pt.x.val;
											tmPt.Y = translate + mult * pt.y.val;
											tmPt.PointType = EN_PointType.OFFCURVE_QSPLINETO;

											pointList.Add(tmPt) ;

											offset += PointFXSize ;
										}
										//set the last point type to P1
										LORDERIAPointEx temPt = (LORDERIAPointEx)pointList[pointList.Count - 1] ;
										// temPt is a reference to the object already in pointList,
										// so setting its PointType updates the list entry without
										// adding it again.
										temPt.PointType = EN_PointType.ONCURVE_QSPLINETO ;
									}
										break ;
									// Any other record type, such as a cubic spline, adds no
									// points, but its data is still stepped over so offset reaches
									// the next record.
									default:
									{
										for (int i = 0; i < polyCurveHeader.cpfx; i++)
										{
											POINTFX point = (POINTFX)Marshal.PtrToStructure(
												new IntPtr(pTTPolyCurveHeader.ToInt64() + offset), 
												typeof(POINTFX));
											offset += PointFXSize;
										}
										Console.WriteLine("GetOutlines(): curveType = " + polyCurveHeader.wType);
									}
										break ;
								}
							}
						}

						// All contours of one character share a single point list; a contour start
						// is marked only by its POINT type.
						polyLine.PointList = pointList ;
						altLines.Add(polyLine) ;

						//move to the next line
						translate -= baseline ;

						//free memory
						Marshal.FreeHGlobal(pTTPolyCurveHeader);
					}

					//remember the bounding values
					if (boundCalculated == false)
					{
						// The tight box takes the loose vertical extent and trims the right edge
						// by the trailing gap (advance minus black-box width) of the last
						// character processed; with an empty string these are the metrics of 'A'.
						// Setting boundCalculated makes later calls leave both boxes unchanged.
						tightBoundary.ymax = looseBoundary.ymax ;
						tightBoundary.ymin = looseBoundary.ymin ;
						tightBoundary.xmax = looseBoundary.xmax - 
							((double)glMetrics.gmCellIncX -
							(double)glMetrics.gmBlackBoxX) * mult ;
						
						boundCalculated = true ;
					}
				}
				catch(Exception exc)
				{
					// Any exception discards partial results and yields null, so callers must
					// handle null as well as an empty list.
					altLines = null ;
					Console.WriteLine("LOGOWriter.WriteTtfString() : " + exc.Message);
				}
				finally
				{
					// The previous font is restored before the DC is deleted, and the created font
					// is deleted once no DC has it selected.
					TTFUtil.SelectObject(hDC, hOldFont);
					TTFUtil.DeleteDC(hDC);
					TTFUtil.DeleteObject(hNewFont);
				}
				return altLines ;
			}
			/// <summary>
			/// Computes looseBoundary and tightBoundary from glyph metrics alone, without reading
			/// outlines, and only while boundCalculated is false. It selects the font object's own
			/// HFONT into a display DC and scales by the glyph-origin y of 'M' instead of the black
			/// box of 'A'. Exceptions are written to the console and swallowed.
			/// </summary>
			private void RecalculateBoundingBox()
			{
				//get metrics
				GLYPHMETRICS glMetrics = new GLYPHMETRICS();
				MAT2 matrix = new MAT2();
				FIXED one = new FIXED();
				FIXED zero = new FIXED();
				one.fract = 0;      one.val = 1;
				zero.fract = 0;     zero.val = 0;
				matrix.eM11 = one;  matrix.eM12 = zero;
				matrix.eM21 = zero; matrix.eM22 = one;

				double translate = 0 ;

				// Display DC created by name; the finally block restores its font, deletes it and
				// deletes the HFONT.
				IntPtr hDC = TTFUtil.CreateDC("DISPLAY", null, null, IntPtr.Zero);
				Font curFont = font.CreateFont();

				if (curFont == null)
				{
					return ;

				}
				// ToHfont creates a GDI font handle that this method owns and deletes in finally.
				IntPtr curHfont = curFont.ToHfont();
				IntPtr hOldFont = TTFUtil.SelectObject(hDC, curHfont);
				
				IntPtr pTTPolyCurveHeader = IntPtr.Zero ;

				try
				{
					//get the outline
					TTFUtil.GetGlyphOutline(hDC, 'M', 2, out glMetrics, 0, pTTPolyCurveHeader, ref matrix);

					// mult is height divided by the glyph-origin y of 'M'.
					double mult = (double)height / glMetrics.gmptGlyphOrigin.y.fract ;

					for (int i = 0; i < txtString.Length; i++)
					{ 
						int curChar = (int)txtString[i] ;
						
						//get the next piece of outline
						pTTPolyCurveHeader = IntPtr.Zero ;
						// Only metrics are requested: the null buffer and zero size make the call
						// fill glMetrics without copying an outline, so nothing is allocated per
						// character.
						TTFUtil.GetGlyphOutline(hDC, (uint)curChar, 
							2, out glMetrics, 0, pTTPolyCurveHeader, ref matrix);

						//space spacing
						if ((i > 0) && (txtString[i-1] == ' '))
						{
							translate += (double)glMetrics.gmptGlyphOrigin.x.fract * mult;
						}
						
						if ((i == 0) && (boundCalculated == false) )
						{
							tightBoundary.xmin = (double)glMetrics.gmptGlyphOrigin.x.fract * mult;
						}

						if (boundCalculated == false)
						{
							// Here the black-box height is the top candidate and the origin's y
							// the bottom candidate, whereas GetOutlines2 uses origin y as top and
							// origin y minus black-box height as bottom.
							looseBoundary.xmax = looseBoundary.xmax + (double)glMetrics.gmCellIncX * mult ;
							double testY = (double)glMetrics.gmBlackBoxY * mult ;
							if (looseBoundary.ymax < testY)
							{
								looseBoundary.ymax = testY ;
							}
							testY = (double)glMetrics.gmptGlyphOrigin.y.fract * mult ;
							if (looseBoundary.ymin > testY)
							{
								looseBoundary.ymin = testY ;
							}

						}
						//next point
						translate += ((double)glMetrics.gmCellIncX * mult);
					}
					//remember the bounding values
					if (boundCalculated == false)
					{
						tightBoundary.ymax = looseBoundary.ymax ;
						tightBoundary.ymin = looseBoundary.ymin ;
						// The right-edge trim uses the last character's metrics, as in
						// GetOutlines2, after which boundCalculated stops further updates.
						tightBoundary.xmax = looseBoundary.xmax - 
							((double)glMetrics.gmCellIncX -
							(double)glMetrics.gmBlackBoxX) * mult ;
						
						boundCalculated = true ;
					}
				}
				catch(Exception exc)
				{
					Console.WriteLine("LOGOWriter.WriteTtfString() : " + exc.Message);
				}
				finally
				{
					TTFUtil.SelectObject(hDC, hOldFont);
					TTFUtil.DeleteDC(hDC);
					TTFUtil.DeleteObject(curHfont);
				}
			}
		}
		
		/// <summary>
		/// Summary description for LORDERIAPointEx.
		/// </summary>
		[Serializable()]
		public class LORDERIAPointEx:ICloneable,ISerializable
		{
			/// <summary>
			/// Coordinates plus per-vertex attributes; every constructor sets the widths, bulge and
			/// tangent to 0, W to 1, IsCurvePoint to false and PointType to POINT.
			/// </summary>
			private double xCoord;
			private double yCoord;
			private double zCoord;
			private double weight;
			private double startWidthVal;
			private double endWidthVal;
			private double buldgeVal;
			private double curveFitTangent;

			private bool curvePt;
			private EN_PointType ptType;

			public double X
			{
				get
				{
					return xCoord;
				}
				set
				{
					xCoord = value;
				}
			}

			public double Y
			{
				get
				{
					return yCoord;
				}
				set
				{
					yCoord = value;
				}
			}

			public double Z
			{
				get
				{
					return zCoord;
				}
				set
				{
					zCoord = value;
				}
			}

			public double W
			{
				get
				{
					return weight;
				}
				set
				{
					weight = value;
				}
			}

			public double StartWidth
			{
				get
				{
					return startWidthVal;
				}
				set
				{
					startWidthVal = value;
				}
			}

			public double EndWidth
			{
				get
				{
					return endWidthVal;
				}
				set
				{
					endWidthVal = value;
				}
			}

			public double Buldge
			{
				get
				{
					return buldgeVal;
				}
				set
				{
					buldgeVal = value;
				}
			}

			public double CurveFitTangent
			{
				get
				{
					return curveFitTangent;
				}
				set
				{
					curveFitTangent = value;
				}
			}

			public bool IsCurvePoint
			{
				get
				{
					return curvePt;
				}
				set
				{
					curvePt = value;
				}
			}

			/// <summary>
			/// Tells how a vertex joins the path; GetOutlines2 uses POINT for contour starts,
			/// LINETO for line points and the OFFCURVE and ONCURVE spline types for spline points.
			/// </summary>
			public EN_PointType PointType
			{
				get
				{
					return ptType;
				}
				set
				{
					ptType = value;
				}
			}

			//Constructors
			public LORDERIAPointEx()
			{
				xCoord = 0;
				yCoord=0;
				zCoord=0;
				weight=1;
				startWidthVal=0;
				endWidthVal=0;
				buldgeVal=0;
				curveFitTangent=0;
				curvePt=false;
				ptType= EN_PointType.POINT;
				
			}
	
			public LORDERIAPointEx(double x, double y)
			{
				xCoord = x;
				yCoord=y;
				zCoord=0;
				weight=1;
				startWidthVal=0;
				endWidthVal=0;
				buldgeVal=0;
				curveFitTangent=0;
				curvePt=false;
				ptType= EN_PointType.POINT;
			}
	
			public LORDERIAPointEx(double x, double y, double z)
			{
				xCoord = x;
				yCoord=y;
				zCoord=z;
				weight=1;
				startWidthVal=0;
				endWidthVal=0;
				buldgeVal=0;
				curveFitTangent=0;
				curvePt=false;
				ptType= EN_PointType.POINT;
			}
	
			//Methods

			public object Clone()
			{
				//Create a new LORDERIAPointEx and initialize a new object
				//without  reference to the previous point object
				LORDERIAPointEx newPt = new LORDERIAPointEx();
				// Only X, Y, Z, W and Buldge are copied; widths, tangent, IsCurvePoint and
				// PointType come from the default constructor, so a clone always has PointType
				// POINT.
				newPt.X = this.X;
				newPt.Y = this.Y;
				newPt.Z = this.Z;
				newPt.W = this.W;
				newPt.Buldge = this.Buldge;
				return newPt ;
			}

			/// <summary>
			/// Translates by the vector from BasePos to InsertPos, leaving Z alone; with BasePos
			/// (1,1) and InsertPos (4,3), a point at (2,2) moves to (5,4).
			/// </summary>
			public void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
			{
				//Moves the base point of the object
				//to the new insert point
				xCoord += InsertPos.X - BasePos.X ;
				yCoord += InsertPos.Y - BasePos.Y ;
			}

			/// <summary>
			/// Scales about the origin, not about a base point; Z is left as is.
			/// </summary>
			public void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
			{
				//Scale the X, Y coordinates of point by Scale Factor
				xCoord *= ScaleFacX ;
				yCoord *= ScaleFacY ;
			}

			public void SetNewScaleFac(double ScaleFacX, double ScaleFacY, double ScaleFacZ)
			{
				//Scales the X, Y, Z coordinates of point by Scale Factor
				xCoord *= ScaleFacX ;
				yCoord *= ScaleFacY ;
				zCoord *= ScaleFacZ ;
			}

			/// <summary>
			/// Counterclockwise rotation about the origin, with angle in degrees. The old
			/// coordinates are saved first so the new X does not feed the Y formula. For 90
			/// degrees, (1,0) goes to about (0,1).
			/// </summary>
			public virtual void SetNewAngle(double angle)
			{
				//Finds the new base point coordinates by
				//rotating point about the orgin by the given angle in degrees
				double rtAngle = angle * Math.PI / 180 ;
				double tmX = xCoord ;
				double tmY = yCoord ;
				xCoord = (tmX * Math.Cos(rtAngle)) - (tmY * Math.Sin(rtAngle));
				yCoord = (tmY * Math.Cos(rtAngle)) + (tmX * Math.Sin(rtAngle));
			}

			/// <summary>
			/// Rotation about basePt, expanded from translate, rotate and translate back. For 90
			/// degrees, (2,1) about (1,1) gives X = 0 - 1 + 1 + 1 = 1 and Y = 0 + 2 + 1 - 1 = 2, so
			/// (1,2).
			/// </summary>
			public void SetNewAngle(double angle,LORDERIAPointEx basePt)
			{
				//Find the new point coordinates by rotating this point about
				//the point (basePt.X,basePt.Y) by the given angle in degrees
				double rtAngle = angle * Math.PI / 180 ;
				double tmX = xCoord ;
				double tmY = yCoord ;
				xCoord = (tmX * Math.Cos(rtAngle)) - (tmY * Math.Sin(rtAngle)) +
					(basePt.X * (1 - Math.Cos(rtAngle))) +
					(basePt.Y * Math.Sin(rtAngle)) ;
				yCoord = (tmY * Math.Cos(rtAngle)) + (tmX * Math.Sin(rtAngle)) +
					(basePt.Y * (1 - Math.Cos(rtAngle))) -
					(basePt.X * Math.Sin(rtAngle)) ;
			}
					
			#region ISerializable Members

			/// <summary>
			/// Each field is written under a fixed key that the deserialization constructor reads
			/// back, so renaming a key breaks reading of existing streams.
			/// </summary>
			public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("Buldge", buldgeVal);

				info.AddValue("CurveFitTangent", curveFitTangent);

				info.AddValue("IsCurvePoint", curvePt);

				info.AddValue("EndWidth", endWidthVal);

				info.AddValue("PointType", ptType);

				info.AddValue("StartWidth", startWidthVal);

				info.AddValue("W", weight);

				info.AddValue("X", xCoord);

				info.AddValue("Y", yCoord);

				info.AddValue("Z", zCoord);
			}

			protected LORDERIAPointEx(SerializationInfo info, StreamingContext context)
			{
				buldgeVal = info.GetDouble("Buldge");
	
				curveFitTangent = info.GetDouble("CurveFitTangent");
	
				curvePt = info.GetBoolean("IsCurvePoint");
	
				endWidthVal = info.GetDouble("EndWidth");
	
				// ptType.GetType() yields the EN_PointType type even though the field still holds
				// its default here, so the stored value is read back as that enum.
				ptType = (EN_PointType)info.GetValue("PointType", ptType.GetType());
	
				startWidthVal = info.GetDouble("StartWidth");
	
				weight = info.GetDouble("W");
	
				xCoord = info.GetDouble("X");
	
				yCoord = info.GetDouble("Y");
	
				zCoord = info.GetDouble("Z");
			}

			#endregion
		}

		/// <summary>
		/// Summary description for LORDERIAStyle.
		/// </summary>
		/// 
		[Serializable()]
		public class LORDERIAStyle:ISerializable
		{
			/// <summary>
			/// The parameterless constructor starts strings empty and numbers at zero;
			/// objectTypeName is set to LAYER there and exposed read-only through ObjectType.
			/// </summary>
			private string name;
			private string primaryFntName;
			private string bigFntName;
			private double txtHeight;
			private double widthFac;
			private double obliqueAngleVal;
			private double lastHeightVal;
			private int textGenerationFlag;
			private int standardFlag;
			private EN_OtherObjectType objectTypeName;

			public LORDERIAStyle()
			{
				name= "";
				primaryFntName = "";
				bigFntName = "";
				txtHeight = 0;
				widthFac = 0;
				obliqueAngleVal = 0;
				lastHeightVal = 0;
				textGenerationFlag = 0;
				standardFlag = 0;
				objectTypeName = EN_OtherObjectType.LAYER;
			}

			public string StyleName
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			public string PrimaryFontName
			{
				get
				{
					return primaryFntName;
				}
				set
				{
					primaryFntName = value;
				}
			}

			public string BigFontName
			{
				get
				{
					return bigFntName;
				}
				set
				{
					bigFntName = value;
				}
			}

			public double TextHeight
			{
				get
				{
					return txtHeight;
				}
				set
				{
					txtHeight = value;
				}
			}

			public double WidthFactor
			{
				get
				{
					return widthFac;
				}
				set
				{
					widthFac = value;
				}
			}

			public double ObliqueAngle
			{
				get
				{
					return obliqueAngleVal;
				}
				set
				{
					obliqueAngleVal = value;
				}
			}

			public double LastHeight
			{
				get
				{
					return lastHeightVal;
				}
				set
				{
					lastHeightVal = value;
				}
			}

			public int TxtGenerationFlag
			{
				get
				{
					return textGenerationFlag;
				}
				set
				{
					textGenerationFlag = value;
				}
			}

			public int Flag
			{
				get
				{
					return standardFlag;
				}
				set
				{
					standardFlag = value;
				}
			}

			#region ISerializable Members

			public EN_OtherObjectType ObjectType
			{
				get
				{
					return objectTypeName;
				}
			}

			/// <summary>
			/// Keys are the field names and must match those read in the deserialization
			/// constructor.
			/// </summary>
			public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("bigFntName", bigFntName);

				info.AddValue("lastHeightVal", lastHeightVal);

				info.AddValue("name", name);

				info.AddValue("objectTypeName", objectTypeName);

				info.AddValue("obliqueAngleVal", obliqueAngleVal);

				info.AddValue("primaryFntName", primaryFntName);

				info.AddValue("standardFlag", standardFlag);

				info.AddValue("textGenerationFlag", textGenerationFlag);

				info.AddValue("txtHeight", txtHeight);

				info.AddValue("widthFac", widthFac);
			}

			protected LORDERIAStyle(SerializationInfo info, StreamingContext context)
			{
				// Fields are read only when the loaded file is at least FirstModifiedVersion.
				// Otherwise each field keeps its CLR default, because this constructor does not
				// run the parameterless one, so strings are null rather than empty and
				// objectTypeName is the enum's zero value.
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					bigFntName = info.GetString("bigFntName");
		
					lastHeightVal = info.GetDouble("lastHeightVal");
		
					name = info.GetString("name");
		
					objectTypeName = (EN_OtherObjectType)info.GetValue("objectTypeName", typeof(EN_OtherObjectType));
		
					obliqueAngleVal = info.GetDouble("obliqueAngleVal");
		
					primaryFntName = info.GetString("primaryFntName");
		
					standardFlag = info.GetInt32("standardFlag");
		
					textGenerationFlag = info.GetInt32("textGenerationFlag");
		
					txtHeight = info.GetDouble("txtHeight");
		
					widthFac = info.GetDouble("widthFac");
				}
			}

			#endregion
		}
	
		/// <summary>
		/// Static version values used to gate deserialization. CurrentFileVersion starts at 0 and
		/// must be set by the file reader before objects are deserialized; while it is 0, every
		/// gated constructor skips its fields.
		/// </summary>
		public class LORDERIAVersion
		{
			public static double CurrentFileVersion;

			/// <summary>
			/// Assembly version as major.minor.build.revision text.
			/// </summary>
			public static string ApplicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

			public static double ReleaseVersion
			{
				get
				{
					return GetLORDERIAVersion();
				}
			}
			
			private static double GetLORDERIAVersion()
			{
				string appVer = ApplicationVersion;

				char[] ch = new char[]{'.'} ;
				
				string[] appString = appVer.Split(ch, 4);
				
				double[] valDouble = new double[4];

				// Each part is echoed to the console between dashes before parsing.
				foreach(string ss in appString)		
					System.Console.WriteLine("-{0}-", ss);
					
				for (int i = 0;i < appString.Length; i++)
				{	
					valDouble[i] = double.Parse(appString[i]); 
				}
				
				return (valDouble[0] * 1000) + valDouble[1] + (valDouble[2] / 1000) + (valDouble[3] / 1000000);
			}

			/// <summary>
			/// Version gates compare CurrentFileVersion against this value, in the same packed form
			/// that GetLORDERIAVersion produces.
			/// </summary>
			public static double FirstModifiedVersion = 1000.0000004 ;
			
		}
		
		/// <summary>
		/// ETLMText.cs
		/// </summary>
		[Serializable()]
		public class ETLMText: LORDERIAEntity
		{
			/// <summary>
			/// Multi-line text entity. Its direction is the vector (DirectionX, DirectionY), and
			/// SetNewAngle keeps RotAngle in radians in step with it.
			/// </summary>
			private LORDERIAPointEx insertPt;
			private double txtHeight;
			private double rectangleWidth;
			private string txtString;
			private string txtStyle;
			private double horizontalWidthTotal;
			private double directionXVal;
			private double directionYVal;
			private double rotationAngle;
			private double mTxtHeight;
			private double spacingFactor;
			private int attachmentPt;
			private int drawingDirection;
			private int spacingStyleName;

			public LORDERIAPointEx InsertPoint
			{
				get
				{
					return insertPt;
				}
				set
				{
					insertPt = value;
				}
			}
			public double TextHeight
			{
				get
				{
					return txtHeight;
				}
				set
				{
					txtHeight = value;
				}
			}
			public double RectWidth
			{
				get
				{
					return rectangleWidth;
				}
				set
				{
					rectangleWidth = value;
				}
			}
			public int Attachment
			{
				get
				{
					return attachmentPt;
				}
				set
				{
					attachmentPt = value;
				}
			}
			public int DrawDirection
			{
				get
				{
					return drawingDirection;
				}
				set
				{
					drawingDirection = value;
				}
			}
			public string TextString
			{
				get
				{
					return txtString;
				}
				set
				{
					txtString = value;
				}
			}
			public string TextStyle
			{
				get
				{
					return txtStyle;
				}
				set
				{
					txtStyle = value;
				}
			}
			public double DirectionX
			{
				get
				{
					return directionXVal;
				}
				set
				{
					directionXVal = value;
				}
			}
			public double DirectionY
			{
				get
				{
					return directionYVal;
				}
				set
				{
					directionYVal = value;
				}
			}
			public double RotAngle
			{
				get
				{
					return rotationAngle;
				}
				set
				{
					rotationAngle = value;
				}
			}
			public double HorzWidthTotal
			{
				get
				{
					return horizontalWidthTotal;
				}
				set
				{
					horizontalWidthTotal = value;
				}
			}

			public double MtextHeight
			{
				get
				{
					return mTxtHeight;
				}
				set
				{
					mTxtHeight = value;
				}
			}

			public double SpacingFac
			{
				get
				{
					return spacingFactor;
				}
				set
				{
					spacingFactor = value;
				}
			}

			public int SpacingStyle
			{
				get
				{
					return spacingStyleName;
				}
				set
				{
					spacingStyleName = value;
				}
			}

			//constructors
			public ETLMText()
			{
				//variables
				entityType=EN_EntityType.MTEXT;
				// Each MText gets its own insert point object; the style name defaults to
				// "standard", the spacing factor to 1 and the text to null.
				insertPt = new LORDERIAPointEx();
				txtHeight = 0;
				rectangleWidth = 0;
				attachmentPt = 0;
				drawingDirection = 0;
				txtString = null;
				txtStyle = "standard";
				directionXVal = 0;
				directionYVal = 0;
				rotationAngle = 0;
				horizontalWidthTotal = 0;
				mTxtHeight = 0;
				spacingFactor = 1;
				spacingStyleName = 0;
			}
	
			/// <summary>
			/// Moving the entity moves only its insert point, by the BasePos-to-InsertPos vector.
			/// </summary>
			public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
			{
				InsertPoint.SetNewPos(BasePos, InsertPos);
			}

			public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
			{
			}

			/// <summary>
			/// The current angle from Atan2, in radians, plus angle converted from degrees becomes
			/// RotAngle, and the direction is rebuilt as a unit vector. Direction (1,0) turned by
			/// 90 degrees gives RotAngle pi/2 and direction about (0,1). A zero direction gives
			/// Atan2 of 0, so it is treated as pointing along X.
			/// </summary>
			public override void SetNewAngle(double angle)
			{
				RotAngle = Math.Atan2(DirectionY,DirectionX) + (angle * Math.PI / 180);
				DirectionX = Math.Cos(RotAngle);
				DirectionY = Math.Sin(RotAngle);
			}

			/// <summary>
			/// CopyEntityFields copies layer, color, line type and thickness, and all MText fields
			/// follow. The insert point goes through LORDERIAPointEx.Clone, so only its X, Y, Z, W
			/// and Buldge carry over, and other entity fields take constructor defaults.
			/// </summary>
			public override object Clone()
			{
				ETLMText enItem = new ETLMText();
				CopyEntityFields(enItem);
				enItem.InsertPoint = (LORDERIAPointEx)InsertPoint.Clone();
				enItem.TextHeight = TextHeight;
				enItem.RectWidth = RectWidth;
				enItem.Attachment = Attachment;
				enItem.DrawDirection = DrawDirection;
				enItem.TextString = TextString;
				enItem.TextStyle = TextStyle;
				enItem.DirectionX = DirectionX;
				enItem.DirectionY = DirectionY;
				enItem.RotAngle = RotAngle;
				enItem.HorzWidthTotal = HorzWidthTotal;
				enItem.MtextHeight = MtextHeight;
				enItem.SpacingFac = SpacingFac;
				enItem.SpacingStyle = SpacingStyle;
				return enItem ;
			}

			#region ISerializable Members

			/// <summary>
			/// Base entity fields are written first under their etlentity keys, then the MText
			/// fields under their own names; insertPt is stored as a nested serializable object.
			/// </summary>
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData (info, context);
				info.AddValue("attachmentPt", attachmentPt);
				info.AddValue("directionXVal", directionXVal);
				info.AddValue("directionYVal", directionYVal);
				info.AddValue("drawingDirection", drawingDirection);
				info.AddValue("horizontalWidthTotal", horizontalWidthTotal);
				info.AddValue("insertPt", insertPt);
				info.AddValue("mTxtHeight", mTxtHeight);
				info.AddValue("rectangleWidth", rectangleWidth);
				info.AddValue("rotationAngle", rotationAngle);
				info.AddValue("spacingFactor", spacingFactor);
				info.AddValue("spacingStyleName", spacingStyleName);
				info.AddValue("txtHeight", txtHeight);
				info.AddValue("txtString", txtString);
				info.AddValue("txtStyle", txtStyle);
			}

			protected ETLMText(SerializationInfo info, StreamingContext context) : base (info, context)
			{
				// Like LORDERIAStyle, an MText from an older file keeps only its defaults, which here
				// means insertPt is null.
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					attachmentPt = info.GetInt32("attachmentPt");
		
					directionXVal = info.GetDouble("directionXVal");
		
					directionYVal = info.GetDouble("directionYVal");
		
					drawingDirection = info.GetInt32("drawingDirection");
		
					horizontalWidthTotal = info.GetDouble("horizontalWidthTotal");
		
					// The insert point is rebuilt through LORDERIAPointEx's own deserialization
					// constructor.
					insertPt = (LORDERIAPointEx)info.GetValue("insertPt", typeof(DXFTools.LORDERIAPointEx));
		
					mTxtHeight = info.GetDouble("mTxtHeight");
		
					rectangleWidth = info.GetDouble("rectangleWidth");
		
					rotationAngle = info.GetDouble("rotationAngle");
		
					spacingFactor = info.GetDouble("spacingFactor");
		
					spacingStyleName = info.GetInt32("spacingStyleName");
		
					txtHeight = info.GetDouble("txtHeight");
		
					txtString = info.GetString("txtString");
		
					txtStyle = info.GetString("txtStyle");
				}
			}

			#endregion
		}

		/// <summary>
		/// Summary description for LORDERIAEntity.
		/// </summary>
		[Serializable()]
		public abstract partial class LORDERIAEntity:ICloneable,ISerializable
		{
			//Variables
			private string lyrName;
			private int colorNo;
			private string lineTypeName;
			private double thicknessVal;
			private bool extrudeChangedFlag;
			private double extrusionXVal;
			private double extrusionYVal;
			private double extrusionZVal;
			private double elevationVal;
			private bool enableFlag;
			/// <summary>
			/// Packs the line end cap into the low four bits and the join type into the next four.
			/// </summary>
			private int lineThicknessFlag;
			/// <summary>
			/// Set by subclass constructors such as ETLMText's; IsBlcok and IsInsert compare
			/// against it.
			/// </summary>
			protected EN_EntityType entityType;

			public string LayerName
			{
				get
				{
					return lyrName;
				}
				set
				{
					lyrName = value ;
				}
			}

			public int Color
			{
				get
				{
					return colorNo;
				}
				set
				{
					colorNo = value;
				}
			}

			public string LineType
			{
				get
				{
					return lineTypeName;
				}
				set
				{
					lineTypeName = value;
				}
			}

			public double Thickness
			{
				get
				{
					return thicknessVal;
				}
				set
				{
					thicknessVal = value;
				}
			}

			public bool ExtrudeChanged
			{
				get
				{
					return extrudeChangedFlag;
				}
				set
				{
					extrudeChangedFlag = value;
				}
			}

			public double ExtrusionX
			{
				get
				{
					return extrusionXVal;
				}
				set
				{
					// Any extrusion write, even of the same value, marks the extrusion as changed;
					// the constructor assigns the backing fields directly, so a new entity starts
					// unmarked.
					extrudeChangedFlag=true;
					extrusionXVal = value;
				}
			}

			public double ExtrusionY
			{
				get
				{
					return extrusionYVal;
				}
				set
				{
					extrudeChangedFlag=true;
					extrusionYVal = value;
				}
			}

			public double ExtrusionZ
			{
				get
				{
					return extrusionZVal;
				}
				set
				{
					extrudeChangedFlag=true;
					extrusionZVal = value;
				}
			}

			public double Elevation
			{
				get
				{
					return elevationVal;
				}
				set
				{
					elevationVal = value;
				}
			}

			public bool Enable
			{
				get
				{
					return enableFlag;
				}
				set
				{
					enableFlag = value;
				}
			}

			public EN_EntityType EntityType
			{
				//returns which object we're dealing with
				get
				{
					return entityType;
				}
				set
				{
					entityType=value;
				}
			}

			//Constructor
			public LORDERIAEntity()
			{
				//Initialize 3D unit vector
				//Default direction is positive z axis
				extrusionXVal = 0;
				// Default extrusion is the unit +Z vector (0,0,1), and entities start enabled.
				extrusionYVal = 0;
				extrusionZVal = 1;
				enableFlag= true;
			}

			/// <summary>
			/// The base version reports no extents by returning false and leaves the given points
			/// untouched; types that can measure themselves override it.
			/// </summary>
			public virtual bool FindExtents(LORDERIAPointEx entityLowerLeftPt, 
				LORDERIAPointEx entityUpperRightPt) 
			{
				return false;
			}

			public virtual bool FindExtents3D(LORDERIAPointEx entityLowerLeftPt, 
				LORDERIAPointEx entityUpperRightPt)
			{
				return false;
			}

			public virtual void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
			{
			}

			public virtual void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
			{
			}

			public virtual void SetNewAngle(double angle)
			{
			}

			public virtual void Extrude()
			{
				// empty here; overridden in those classes which need extrusion
			}

			/// <summary>
			/// By default no points are added and the same list is returned.
			/// </summary>
			public virtual System.Collections.ArrayList ADDProximityPoint(ArrayList proximityList)
			{
				return proximityList;
			}

			public bool IsBlcok()
			{
				return entityType == EN_EntityType.BLOCK;
			}

			public bool IsInsert()
			{
				return entityType == EN_EntityType.INSERT;
			}

			public void SetLineCapType(EN_LineEndType endCapType)
			{
				// Clears the low four bits and ORs in the cap value, leaving the join bits; a flag
				// of 0x23 with a cap value of 5 becomes 0x25.
				this.lineThicknessFlag &= 0xFFF0;
				this.lineThicknessFlag |= (int) endCapType;
			}

			public void SetLineJoinType(EN_LineBendType joinType)
			{
				// Clears bits 4 to 7 and ORs in the join value, leaving the cap bits in the low
				// nibble untouched.
				this.lineThicknessFlag &= 0xFF0F;
				this.lineThicknessFlag |= (int) joinType;
			}

			public EN_LineBendType GetLineJoinType()
			{
				return (EN_LineBendType) (this.lineThicknessFlag & 0xFFF0);
			}

			public EN_LineEndType GetLineCapType()
			{
				return (EN_LineEndType) (this.lineThicknessFlag & 0xFF0F);
			}

			protected void CopyEntityFields(LORDERIAEntity entity)
			{
				// Copies only layer, color, line type and thickness; elevation, extrusion, enable
				// state and line flags are left to the target's constructor.
				entity.LayerName = LayerName;
				entity.Color = Color;
				entity.LineType = LineType;
				entity.Thickness = Thickness;
			}

			/// <summary>
			/// The base returns null; subclasses such as ETLMText override it to build a copy.
			/// </summary>
			public virtual object Clone()
			{
				return null;
			}

			#region ISerializable Members

			/// <summary>
			/// The etlentity prefix keeps these keys apart from the subclass keys written into the
			/// same SerializationInfo, such as ETLMText's txtHeight.
			/// </summary>
			public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("etlentityColor", colorNo);

				info.AddValue("etlentityElevation", elevationVal);

				info.AddValue("etlentityEnable", enableFlag);

				info.AddValue("etlentityExtrude", extrudeChangedFlag);

				info.AddValue("etlentityExtrusionX", extrusionXVal);

				info.AddValue("etlentityExtrusionY", extrusionYVal);

				info.AddValue("etlentityExtrusionZ", extrusionZVal);
	
				info.AddValue("etlentityLineType", lineTypeName);
		
				info.AddValue("etlentityLayerName", lyrName);

				info.AddValue("etlentityThick", thicknessVal);

				info.AddValue("etlentityType", entityType);
			}

			#endregion
		}

	}
}
