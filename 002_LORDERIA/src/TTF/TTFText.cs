/*
 * Converts a text string into per-character outline geometry by rendering it through Win32 GDI as
 * a TrueType font and reading each glyph's native outline data. Each GetOut... method creates a
 * device context, selects a font requested at a height of 2048 logical units, loads the font's
 * kerning pairs when AutoKerning is on, then for every character asks GetGlyphOutline first for
 * the buffer size and then for the data, walks the polygon and curve records and emits
 * LORDERIAPointEx points scaled to the requested capital height. The methods differ mainly in
 * where each glyph is placed: left to right, stacked in a column, or mirrored. GetOutlines,
 * GetOutlines2 and RecalculateBoundingBox share the tight and loose bounds through the
 * boundCalculated flag, so whichever of them finishes first fills the bounds and later calls reuse
 * them.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections;
using LORDERIA.ObjectLibrary;
using LORDERIA.TTF.TTFDataStructures;

namespace LORDERIA.TTF
{
	/// <summary>
	/// The real class
	/// </summary>
	public class TTFText
	{
		/// <summary>
		/// Set once by a constructor; each char of it is outlined separately, so every returned
		/// list has one entry per char.
		/// </summary>
		private string txtString;
		/// <summary>
		/// Text to be displayed
		/// </summary>
		public string TextString
		{
			get{ return txtString;}
		} 

		/// <summary>
		/// Target height in millimetres of a capital letter; each outline method divides it by a
		/// metric of a reference glyph to get the factor from font units to millimetres.
		/// </summary>
		private double height;
		/// <summary>
		/// Height of the capital letters (millimeters)
		/// </summary>
		public double CharHeight
		{
			get{ return height;}
		}

		/// <summary>
		/// Supplies the face name and style copied into the GDI LOGFONT, and a System.Drawing font
		/// through CreateFont.
		/// </summary>
		private TTFFont font;
		/// <summary>
		/// An TTFFont object to specify the font of the text
		/// </summary>
		public TTFFont	CharFont
		{
			get{ return font;}
		}

		/// <summary>
		/// Extra gap added after each glyph advance in the horizontal layouts; it is private,
		/// starts at 0 and nothing in the class changes it.
		/// </summary>
		private double interCharSpacing=0;

		/// <summary>
		/// When true, the outline methods fetch the font's kerning pairs before their loop and add
		/// the matching pair's amount between neighbouring characters; GetOutLinesAI applies them
		/// only in its horizontal mode.
		/// </summary>
		private bool kerning;
		/// <summary>
		/// Should the AutoKerning of the text be calculated? Default = true
		/// </summary>
		public bool AutoKerning
		{
			get{ return kerning;}
			set{ kerning = value;}
		}

		//Variables for Bounding Box
		private Boundary tightBoundary;
		/// <summary>
		/// In GetOutlines and GetOutlines2 the loose box has xmax as the sum of scaled cell
		/// advances, ymax as the highest scaled origin y and ymin as the lowest scaled origin y
		/// minus black-box height; the tight box copies its y range and trims xmax.
		/// </summary>
		private Boundary looseBoundary;
		/// <summary>
		/// Becomes true once GetOutlines, GetOutlines2 or RecalculateBoundingBox finishes its loop;
		/// after that none of them update the bounds again. The text, height and font have no
		/// setters, so the stored bounds keep matching them.
		/// </summary>
		private bool boundCalculated ;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fnt">an TTFFont object</param>
		/// <param name="text">text to be displayed</param>
		/// <param name="textHeight">	Height of the capital letters (millimeters)</param>
		public TTFText(TTFFont fnt, string text, double textHeight)
		{
			// Kerning defaults to on; the GDI font and device context are created inside each
			// outline call, not here.
			kerning = true;		
			font = fnt;
			txtString = text;
			height = textHeight;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fontFaceName"> Name of the font e.g. Arial</param>
		/// <param name="fontStyle">Specifies if the font is italic, bold or normal</param>
		/// <param name="text">text to be displayed</param>
		/// <param name="textHeight">	Height of the capital letters (millimeters)</param>
		public TTFText(string fontFaceName, FontStyle fontStyle, string text, 
			double textHeight)
		{
			kerning = true;
			font = new TTFFont(fontFaceName, fontStyle);
			txtString = text;
			height = textHeight;
		}

		/// <summary>
		/// Retrieve a list of glyph's (i.e. character) outlines in their
		/// defined order
		/// </summary>
		/// <returns>
		/// Each memebr of GetOutlines() is a polydraw. represeting a character. To
		/// Convert these polydraws to LorderiaPolyline objects to draw carves using standard
		/// library use </returns>
		public ArrayList GetOutlines()
		{
			 
			FIXED f;
			ArrayList vals = new ArrayList();
			IntPtr ptr = System.IntPtr.Zero;
			GLYPHMETRICS gm=new GLYPHMETRICS();
			MAT2 mat=new MAT2();
			f.fract = 0;
			f.val = 1;
			FIXED f0 ;
			f0.fract = 0;
			f0.val = 0;

			// Identity transform for GetGlyphOutline: FIXED 1.0 (val 1, fract 0) on the diagonal
			// and 0 off it, so outlines come back unrotated and unscaled in the selected font's
			// units.
			mat.eM11 = f;
			mat.eM22 = f;

			mat.eM12 = f0;
			mat.eM21 = f0;
			// Running x offset in millimetres for the current glyph; it grows by each advance, by
			// kerning and by the extra bearing after a space.
			double tempLeft = 0.0;

			//Creating and selecting a font object
			IntPtr hdcFont = TTFUtil.CreateDC("DISPLAY", null, null, IntPtr.Zero);
			// Requests the font at 2048 logical units; outline coordinates come back at that size
			// and are scaled down by scaleFactor later. Italic and bold flags from the TTFFont
			// style are copied in below.
			LOGFONT lf = new LOGFONT();
			lf.lfHeight = 2048;
			lf.lfFaceName = this.font.TTFFaceName;
			if((this.font.TTFStyle & System.Drawing.FontStyle.Italic) == 
				System.Drawing.FontStyle.Italic)
				lf.lfItalic = 1;
			if((this.font.TTFStyle & FontStyle.Bold) == FontStyle.Bold)
				lf.lfWeight = 1000;
			IntPtr newFont = TTFUtil.CreateFontIndirect(ref lf);
			// The previously selected object is kept so the finally block can put it back before
			// the DC and the new font are deleted.
			IntPtr oldFont = TTFUtil.SelectObject(hdcFont, newFont);

			KerningPair[] kpa=null;
			if(kerning)
			{
				// The first call, with 0 and null, returns the number of pairs; the second fills
				// an array of exactly that size. With kerning off kpa stays null and the loop
				// never reads it.
				int totalKP = TTFUtil.GetKerningPairs(hdcFont, 0, null);
				kpa = new KerningPair[totalKP];
				TTFUtil.GetKerningPairs(hdcFont,totalKP, kpa);
			} 
			try
			{

				// A zero-size buffer with a null pointer returns only the metrics of the reference
				// glyph 'A' in gm; the fract field of its origin y is what height is divided by.
				TTFUtil.GetGlyphOutline(hdcFont, 'A', TTFUtil.GGO_NATIVE, out gm, 0, ptr, ref mat);
				// Example: height 10 and a value of 1500 give about 0.00667 millimetres per font
				// unit. height is a double, so a value of 0 yields infinity rather than an
				// exception, and the next lines replace it with height / 2048.
				double scaleFactor = height/gm.gmptGlyphOrigin.y.fract;
				if(gm.gmptGlyphOrigin.y.fract == 0)
				{
					scaleFactor = height / 2048;
				}
				// Byte sizes of the three native outline records, used to step the offset j
				// through each glyph's buffer.
				int ph_size = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
				int pch_size = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
				int point_size = Marshal.SizeOf(typeof(POINTFX));


				//Get each character outline
				for(int i=0; i<txtString.Length; i++)
				{
					LORDERIAPolyDraw currPoly = new LORDERIAPolyDraw();
					ArrayList currList = new ArrayList();
					int counter=txtString[i];
					// With a null buffer and size 0 the call returns the number of bytes the
					// outline needs; the second call fills a buffer of that size and returns the
					// bytes written. A glyph without contours, such as a space, gives 0, so the
					// polygon loop is skipped and an empty LORDERIAPolyDraw is still added.
					ptr = System.IntPtr.Zero;

					//To Check Size of Buffer
					int bufferSize=(int)TTFUtil.GetGlyphOutline(hdcFont, 
						(uint)counter, 
						TTFUtil.GGO_NATIVE ,
						out gm, 0, ptr, ref mat);

					//Create the required buffer
					ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(bufferSize);
					
					bufferSize=(int)TTFUtil.GetGlyphOutline(hdcFont, 
						(uint)counter,
						TTFUtil.GGO_NATIVE,
						out gm, (uint)bufferSize, ptr, ref mat );

					//Calculate the tightleft for the first letter
					if(i>0)
					{
						// After a space the next glyph's left bearing (its origin x) is added once
						// more to the offset, widening the gap that follows a space.
						if(txtString[i-1]==' ')
							tempLeft += gm.gmptGlyphOrigin.x.fract * scaleFactor;

						if(kerning)
						{
							// Linear search of every pair for (previous char, current char); the
							// first match wins and its amount, in font units, is scaled to
							// millimetres. A pair that is not listed adds nothing.
							foreach(KerningPair curr in kpa)
							{
								if(curr.wFirst == txtString[i-1] &&
									curr.wSecond == txtString[i])
								{
									tempLeft += curr.iKernAmount * scaleFactor;
									break;
								}
							}
						}
					
					}

					// The tight left edge is the first glyph's scaled left bearing, measured from
					// the text origin.
					if(i==0 && !boundCalculated)
						tightBoundary.xmin = gm.gmptGlyphOrigin.x.fract * scaleFactor;

					//Calculate the loose bounding box
					if(!boundCalculated)
					{
						// Loose width is the plain sum of scaled cell advances; it does not
						// include kerning or the extra bearing after spaces.
						looseBoundary.xmax += gm.gmCellIncX * scaleFactor;
				
						double ctemp = gm.gmptGlyphOrigin.y.fract * scaleFactor;
						if(looseBoundary.ymax < ctemp)
							looseBoundary.ymax = ctemp;
						
						// Bottom of the glyph's ink: origin y minus black-box height; the lowest
						// value across the text becomes ymin.
						ctemp = (gm.gmptGlyphOrigin.y.fract - gm.gmBlackBoxY)*scaleFactor;
						if(looseBoundary.ymin > ctemp )
							looseBoundary.ymin = ctemp;
					}

					// The native buffer is a sequence of polygons; each TTPOLYGONHEADER holds its
					// total byte count cb, header included, and a start point, and its curve
					// records run up to j + cb.
					for( int j=0; j < bufferSize; )
					{

						TTPOLYGONHEADER polyheader;

						polyheader = (TTPOLYGONHEADER)Marshal.PtrToStructure(
							new IntPtr( ptr.ToInt64() + j ), typeof(TTPOLYGONHEADER));	

						double x, y;
					
						// Only the integer part val of each FIXED coordinate is used; the
						// fractional part is dropped.
						x = polyheader.pfxStart.x.val ;
						y = polyheader.pfxStart.y.val ;

						LORDERIAPointEx pt1 = new LORDERIAPointEx();
						// Each point is the scaled font coordinate plus the running x offset; y is
						// not shifted, so all glyphs share the baseline at y = 0.
						pt1.X = (double)tempLeft+ (float)x * scaleFactor;
						pt1.Y = (float)y * scaleFactor;
						// POINT marks the start of a contour; the LINETO and spline points that
						// follow continue it.
						pt1.PointType = EN_PointType.POINT; 
						
						currList.Add(pt1);
						
						//Check Bufferrange
						int buffer_end_index = j + polyheader.cb;
						j += ph_size;
						//Create Curves 
						while( j < buffer_end_index)
						{
							TTPOLYCURVEHEADER pcurveheader;
							pcurveheader = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(
												   new IntPtr( ptr.ToInt64() + j ), 
												   typeof(TTPOLYCURVEHEADER));
	
							j += pch_size;
				

							// wType 1 is a polyline and 2 a quadratic B-spline, the TT_PRIM_LINE
							// and TT_PRIM_QSPLINE values of the Win32 API; cpfx POINTFX records
							// follow each curve header.
							switch( pcurveheader.wType )
							{
								case 1:
								{
									// Each point becomes a straight-line vertex; j moves on by one
									// POINTFX per point so the next header is read at the right
									// offset.
									for( int u = 0; u < pcurveheader.cpfx; u++)
									{
										LORDERIAPointEx pt2 = new LORDERIAPointEx();
										POINTFX fx2 = (POINTFX) Marshal.PtrToStructure (
											new IntPtr( ptr.ToInt64() + j), typeof(POINTFX));
                                   
										pt2.X = tempLeft+ scaleFactor * fx2.x.val;
										pt2.Y = scaleFactor * fx2.y.val;
										pt2.PointType = EN_PointType.LINETO;
                                      
										currList.Add(pt2);

										j += point_size;
									}
								}
									break;
								case 2:
								{
									// In a quadratic spline record every point but the last is an
									// off-curve control and the last is the on-curve end, so all
									// are tagged OFFCURVE here and the last is retagged ONCURVE
									// after the loop.
									for( int u = 0; u < pcurveheader.cpfx; u++)
									{
										LORDERIAPointEx pt2 = new LORDERIAPointEx();
										POINTFX fx2 = (POINTFX) Marshal.PtrToStructure
											(new IntPtr( ptr.ToInt64() + j), typeof(POINTFX));
                                   
										pt2.X = tempLeft + scaleFactor * fx2.x.val;
                                        pt2.Y = scaleFactor * fx2.y.val;
										pt2.PointType = EN_PointType.OFFCURVE_QSPLINETO;
                                      
										currList.Add(pt2);

										j += point_size;
									}

									((LORDERIAPointEx)currList[currList.Count-1]).PointType = 
										EN_PointType.ONCURVE_QSPLINETO;
								}
									break;
								// Other record types, such as cubic splines, are only reported on
								// the console.
								default :
								{
									//Unidentified curve
									System.Console.WriteLine("GetOutlines(): curveType = " + pcurveheader.wType.ToString() );  
								}
									break;
							}

						}

					}
					// All contours of a character go into one point list, so a glyph with several
					// contours, like 'o', is a single LORDERIAPolyDraw whose POINT entries mark
					// where each contour starts.
					currPoly.PointList = currList;
					vals.Add(currPoly);

					
					//next character
					tempLeft += gm.gmCellIncX * scaleFactor + interCharSpacing;
					// Each character allocates its own buffer; it is released here once its points
					// have been read.
					Marshal.FreeHGlobal(ptr);
				}

				if(!boundCalculated)
				{
					tightBoundary.ymax = looseBoundary.ymax;
					tightBoundary.ymin = looseBoundary.ymin;
					// The tight right edge drops the last glyph's trailing space, its cell advance
					// minus its black-box width; gm still holds that glyph's metrics, or those of
					// 'A' for an empty string. Example: advance 1366, box width 1200 and
					// scaleFactor 0.005 take 0.83 mm off the loose xmax.
					tightBoundary.xmax = looseBoundary.xmax - (gm.gmCellIncX - 
						gm.gmBlackBoxX)* scaleFactor;
					boundCalculated = true;
				}
			}
			
			catch(Exception e)
			{
				// Any failure returns null instead of a partial list, so callers have to test for
				// null; the message goes to the console.
				vals=null;
				System.Console.WriteLine("LOGOWriter.WriteTtfString() : " + e.Message);
			}
			finally
			{
				// The original font is reselected first, since a GDI object still selected into a
				// DC cannot be deleted; then the DC and the created font are released.
				TTFUtil.SelectObject(hdcFont, oldFont);
				TTFUtil.DeleteDC(hdcFont);
				TTFUtil.DeleteObject(newFont);
			}

			return vals;
		}

        /// <summary>
        /// Retrieve a list of glyph's (i.e. character) outlines in their
        /// defined order
        /// </summary>
        /// <returns>
        /// Each memebr of GetOutlines() is a polydraw. represeting a character. To
        /// Convert these polydraws to LorderiaPolyline objects to draw carves using standard
        /// library use </returns>
        public ArrayList GetOutlines2()
        {

            FIXED f;
            ArrayList vals = new ArrayList();
            IntPtr ptr = System.IntPtr.Zero;
            GLYPHMETRICS gm = new GLYPHMETRICS();
            MAT2 mat = new MAT2();
            f.fract = 0;
            f.val = 1;
            FIXED f0;
            f0.fract = 0;
            f0.val = 0;

            mat.eM11 = f;
            mat.eM22 = f;

            mat.eM12 = f0;
            mat.eM21 = f0;
            double tempLeft = 0.0;
            // Running vertical offset; this method stacks characters downward in a column instead
            // of advancing to the right.
            double tempBottom = 0.0;

            //Creating a device context. 
            IntPtr hDCScreen = TTFUtil.CreateCompatibleDC(IntPtr.Zero);

            // The System.Drawing font is only checked here; if it cannot be made, an empty list is
            // returned before any GDI font is created.
            Font fnt = this.font.CreateFont();
            if (fnt == null)
                return vals;

            // Only the height of 2048 and the normal weight 400 are set in this LOGFONT.
            LOGFONT lf = new LOGFONT();
            lf.lfHeight = 2048;
            lf.lfWeight = 400;

            IntPtr newFont = TTFUtil.CreateFontIndirect(ref lf);
            IntPtr oldFont = TTFUtil.SelectObject(hDCScreen, newFont);

            ABC[] abc = new ABC[1];
            if (TTFUtil.GetCharABCWidths(hDCScreen, 'A', 'A', abc) == 0)
                abc[0].abcA = 0;

            TEXTMETRIC tm = new TEXTMETRIC();
            // tmHeight, the font's cell height, sets the vertical step between characters.
            TTFUtil.GetTextMetrics(hDCScreen, ref tm);

            KerningPair[] kpa = null;
            if (kerning)
            {
                int totalKP = TTFUtil.GetKerningPairs(hDCScreen, 0, null);
                kpa = new KerningPair[totalKP];
                TTFUtil.GetKerningPairs(hDCScreen, totalKP, kpa);
            }
            try
            {
                TTFUtil.GetGlyphOutline(hDCScreen, 'A', TTFUtil.GGO_NATIVE, out gm, 0, ptr, ref mat);
                // Here the scale uses the black-box height of 'A', its inked height. Example:
                // height 10 and a box height of 1400 give about 0.00714.
                double scaleFactor = height / gm.gmBlackBoxY;
                // Each character moves the column down by 90% of the scaled cell height. Example:
                // for "a b" the glyphs sit at 0, -h (the empty space) and -3h, where h is
                // heightShift.
                double heightShift = tm.tmHeight * scaleFactor * 0.9;
                // Half the scaled advance of 'A'; each glyph's own half advance is subtracted from
                // it, centring every cell on the same axis. Example: an 'A' advance of 1366 and a
                // glyph advance of 1000 give tempLeft (683 - 500) times scaleFactor; gmCellIncX /
                // 2 is integer division.
                double startPoint = gm.gmCellIncX * scaleFactor / 2;
                int ph_size = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
                int pch_size = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
                int point_size = Marshal.SizeOf(typeof(POINTFX));

                //Get each character outline
                for (int i = 0; i < txtString.Length; i++)
                {
                    LORDERIAPolyDraw currPoly = new LORDERIAPolyDraw();
                    ArrayList currList = new ArrayList();
                    int counter = txtString[i];
                    ptr = System.IntPtr.Zero;

                    //To Check Size of Buffer
                    int bufferSize = (int)TTFUtil.GetGlyphOutline(hDCScreen,
                        (uint)counter,
                        TTFUtil.GGO_NATIVE,
                        out gm, 0, ptr, ref mat);

                    //Create the required buffer
                    ptr = Marshal.AllocHGlobal(bufferSize);

                    bufferSize = (int)TTFUtil.GetGlyphOutline(hDCScreen,
                        (uint)counter,
                        TTFUtil.GGO_NATIVE,
                        out gm, (uint)bufferSize, ptr, ref mat);

                    //Calculate the tightleft for the first letter
                    tempLeft = startPoint - gm.gmCellIncX / 2 * scaleFactor;
                    // A character that follows a space is pushed down one extra heightShift,
                    // leaving a gap in the column.
                    if (i > 0 && txtString[i - 1] == ' ')
                        tempBottom -= heightShift;

                    // The bounds follow the same rules as in GetOutlines, built from summed
                    // horizontal cell advances.
                    if (i == 0 && !boundCalculated)
                        tightBoundary.xmin = gm.gmptGlyphOrigin.x.fract * scaleFactor;

                    //Calculate the loose bounding box
                    if (!boundCalculated)
                    {
                        looseBoundary.xmax += gm.gmCellIncX * scaleFactor;

                        double ctemp = gm.gmptGlyphOrigin.y.fract * scaleFactor;
                        if (looseBoundary.ymax < ctemp)
                            looseBoundary.ymax = ctemp;

                        ctemp = (gm.gmptGlyphOrigin.y.fract - gm.gmBlackBoxY) * scaleFactor;
                        if (looseBoundary.ymin > ctemp)
                            looseBoundary.ymin = ctemp;
                    }

                    // Same polygon and curve walk as GetOutlines, with every y moved by
                    // tempBottom.
                    for (int j = 0; j < bufferSize; )
                    {

                        TTPOLYGONHEADER polyheader;

                        polyheader = (TTPOLYGONHEADER)Marshal.PtrToStructure(
                          new IntPtr(ptr.ToInt64() + j), typeof(TTPOLYGONHEADER));

                        double x, y;

                        x = polyheader.pfxStart.x.val;
                        y = polyheader.pfxStart.y.val;

                        LORDERIAPointEx pt1 = new LORDERIAPointEx();
                        pt1.X = tempLeft + ((float)x * scaleFactor);
                        pt1.Y = tempBottom + ((float)y) * scaleFactor;
                        pt1.PointType = EN_PointType.POINT;

                        currList.Add(pt1);

                        //Check Bufferrange
                        int buffer_end_index = j + polyheader.cb;
                        j += ph_size;
                        //Create Curves 
                        while (j < buffer_end_index)
                        {
                            TTPOLYCURVEHEADER pcurveheader;
                            pcurveheader = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(
                                                   new IntPtr(ptr.ToInt64() + j),
                                                   typeof(TTPOLYCURVEHEADER));

                            j += pch_size;


                            switch (pcurveheader.wType)
                            {
                                case 1:
                                    {
                                        for (int u = 0; u < pcurveheader.cpfx; u++)
                                        {
                                            LORDERIAPointEx pt2 = new LORDERIAPointEx();
                                            POINTFX fx2 = (POINTFX)Marshal.PtrToStructure(
                                                new IntPtr(ptr.ToInt64() + j), typeof(POINTFX));

                                            pt2.X = tempLeft + scaleFactor * fx2.x.val;
                                            pt2.Y = tempBottom + scaleFactor * fx2.y.val;
                                            pt2.PointType = EN_PointType.LINETO;

                                            currList.Add(pt2);

                                            j += point_size;
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        for (int u = 0; u < pcurveheader.cpfx; u++)
                                        {
                                            LORDERIAPointEx pt2 = new LORDERIAPointEx();
                                            POINTFX fx2 = (POINTFX)Marshal.PtrToStructure
                                                (new IntPtr(ptr.ToInt64() + j), typeof(POINTFX));

                                            pt2.X = tempLeft + scaleFactor * fx2.x.val;
                                            pt2.Y = tempBottom + scaleFactor * fx2.y.val;
                                            pt2.PointType = EN_PointType.OFFCURVE_QSPLINETO;

                                            currList.Add(pt2);

                                            j += point_size;
                                        }

                                        ((LORDERIAPointEx)currList[currList.Count - 1]).PointType =
                                            EN_PointType.ONCURVE_QSPLINETO;
                                    }
                                    break;
                                default:
                                    {
                                        // Unknown record types are skipped by stepping j past
                                        // their cpfx points, so the walk stays aligned with the
                                        // next header.
                                        for (int u = 0; u < pcurveheader.cpfx; u++)
                                        {
                                            POINTFX fx2 = (POINTFX)Marshal.PtrToStructure
                                                (new IntPtr(ptr.ToInt64() + j), typeof(POINTFX));
                                            j += point_size;
                                        }
                                        //Unidentified curve
                                        System.Console.WriteLine("GetOutlines(): curveType = " + pcurveheader.wType.ToString());
                                    }
                                    break;
                            }

                        }

                    }
                    currPoly.PointList = currList;
                    vals.Add(currPoly);


                    //next character
                    tempBottom -= heightShift;
                    Marshal.FreeHGlobal(ptr);
                }

                if (!boundCalculated)
                {
                    tightBoundary.ymax = looseBoundary.ymax;
                    tightBoundary.ymin = looseBoundary.ymin;
                    tightBoundary.xmax = looseBoundary.xmax - (gm.gmCellIncX -
                        gm.gmBlackBoxX) * scaleFactor;
                    boundCalculated = true;
                }
            }

            catch (Exception e)
            {
                vals = null;
                System.Console.WriteLine("LOGOWriter.WriteTtfString() : " + e.Message);
            }
            finally
            {
                //Destroying the font.
                TTFUtil.SelectObject(hDCScreen, oldFont);
                TTFUtil.DeleteDC(hDCScreen);
                TTFUtil.DeleteObject(newFont);
            }

            return vals;
        }

        public ArrayList GetOutLinesAI()
        {
            FIXED f;
            // Fixed at true, so characters are stacked in a vertical column; the false branches
            // would place them left to right on one baseline with kerning.
            bool verticalWriting = true;
            ArrayList vals = new ArrayList();
            IntPtr ptr = System.IntPtr.Zero;
            double tempLeft = 0.0;
            double tempBottom = 0.0;

            TEXTMETRIC tm = new TEXTMETRIC();
            GLYPHMETRICS gm = new GLYPHMETRICS();
            MAT2 mat = new MAT2();
            f.fract = 0;
            f.val = 1;
            FIXED f0;
            f0.fract = 0;
            f0.val = 0;

            mat.eM11 = f;
            mat.eM22 = f;

            mat.eM12 = f0;
            mat.eM21 = f0;

            //Creating and selecting a font object
            IntPtr hdcFont = TTFUtil.CreateDC("DISPLAY", null, null, IntPtr.Zero);

            LOGFONT lf = new LOGFONT
                {
                    lfHeight = 2048,
                    lfFaceName = this.font.TTFFaceName
                };

            if ((this.font.TTFStyle & System.Drawing.FontStyle.Italic) ==
                System.Drawing.FontStyle.Italic)
                lf.lfItalic = 1;
            if ((this.font.TTFStyle & FontStyle.Bold) == FontStyle.Bold)
                lf.lfWeight = 1000;

            IntPtr newFont = TTFUtil.CreateFontIndirect(ref lf);
            IntPtr oldFont = TTFUtil.SelectObject(hdcFont, newFont);
            TTFUtil.GetTextMetrics(hdcFont, ref tm);

            OUTLINETEXTMETRIC otm = new OUTLINETEXTMETRIC();
            int size = Marshal.SizeOf(otm);
            // Outline text metrics supply the ascent and leadings used for the column's start and
            // step; the struct's size is passed so GDI knows how much to fill.
            TTFUtil.GetOutlineTextMetrics(hdcFont, (uint)size, ref otm);

            KerningPair[] kpa = null;
            if (kerning)
            {
                int totalKP = TTFUtil.GetKerningPairs(hdcFont, 0, null);
                kpa = new KerningPair[totalKP];
                TTFUtil.GetKerningPairs(hdcFont, totalKP, kpa);
            }

            try
            {
                // Scale as in GetOutlines: height over the fract field of the origin y of 'A'.
                // This method does not fill the bounding boxes.
                TTFUtil.GetGlyphOutline(hdcFont, 'A', TTFUtil.GGO_NATIVE, out gm, 0, ptr, ref mat);
                double scaleFactor = height / gm.gmptGlyphOrigin.y.fract;
                int ph_size = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
                int pch_size = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
                int point_size = Marshal.SizeOf(typeof(POINTFX));

                //Calculate the consistant bottom based on otmAscent & tmExternalLeading
                if (verticalWriting)
                    tempBottom = (double)(otm.otmAscent + otm.otmTextMetrics.tmInternalLeading
                               + otm.otmTextMetrics.tmExternalLeading / 2) * scaleFactor;
                else
                    tempBottom = 0;

                //Get each character outline
                for (int i = 0; i < this.txtString.Length; i++)
                {
                    LORDERIAPolyDraw currPoly = new LORDERIAPolyDraw();
                    ArrayList currList = new ArrayList();
                    int counter = this.txtString[i];
                    ptr = System.IntPtr.Zero;

                    //To Check Size of Buffer
                    int bufferSize = (int)TTFUtil.GetGlyphOutline(hdcFont,
                        (uint)counter,
                        TTFUtil.GGO_NATIVE,
                        out gm, 0, ptr, ref mat);

                    //Create the required buffer
                    ptr = Marshal.AllocHGlobal(bufferSize);

                    // The second call fills the buffer and gm; in vertical mode tempLeft is then
                    // minus the left bearing plus half the black-box width, scaled, centring each
                    // glyph's ink on x = 0. Example: bearing 100 and box width 1200 give -700
                    // times scaleFactor, so the ink spans -600 to 600 units.
                    bufferSize = (int)TTFUtil.GetGlyphOutline(hdcFont,
                        (uint)counter,
                        TTFUtil.GGO_NATIVE,
                        out gm, (uint)bufferSize, ptr, ref mat);

                    //Get the consistant x for leftmost character
                    if (verticalWriting)
                        tempLeft = -(double)(gm.gmptGlyphOrigin.x.fract + gm.gmBlackBoxX/2) * scaleFactor;
                    else
                        tempBottom = 0;

                    // Kerning only applies in the horizontal mode, between the previous and
                    // current character.
                    if (!verticalWriting && (i > 0 && kerning))
                        foreach (KerningPair curr in kpa)
                        {
                            if (curr.wFirst == this.txtString[i - 1] &&
                                curr.wSecond == this.txtString[i])
                            {
                                tempLeft += scaleFactor * curr.iKernAmount;
                                break ;
                            }
                        }

                    for (int j = 0; j < bufferSize; )
                    {

                        TTPOLYGONHEADER polyheader;

                        polyheader = (TTPOLYGONHEADER)Marshal.PtrToStructure(
                            new IntPtr(ptr.ToInt64() + j), typeof(TTPOLYGONHEADER));

                        double x, y;

                        x = polyheader.pfxStart.x.val;
                        y = polyheader.pfxStart.y.val;

                        LORDERIAPointEx pt1 = new LORDERIAPointEx();
                        // Vertical mode subtracts the running depth from y; horizontal mode leaves
                        // y on the baseline.
                        if (verticalWriting)
                        {
                            pt1.X = (float)x * scaleFactor + tempLeft;
                            pt1.Y = (float)y * scaleFactor - tempBottom;
                        }
                        else
                        {
                            pt1.X = (float)x * scaleFactor + tempLeft;
                            pt1.Y = (float)y * scaleFactor;
                        }
                        pt1.PointType = EN_PointType.POINT;

                        currList.Add(pt1);

                        //Check Bufferrange
                        int buffer_end_index = j + polyheader.cb;
                        j += ph_size;
                        //Create Curves 
                        while (j < buffer_end_index)
                        {
                            TTPOLYCURVEHEADER pcurveheader;
                            pcurveheader = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(
                                                   new IntPtr(ptr.ToInt64() + j),
                                                   typeof(TTPOLYCURVEHEADER));

                            j += pch_size;


                            switch (pcurveheader.wType)
                            {
                                case 1:
                                    {
                                        for (int u = 0; u < pcurveheader.cpfx; u++)
                                        {
                                            LORDERIAPointEx pt2 = new LORDERIAPointEx();
                                            POINTFX fx2 = (POINTFX)Marshal.PtrToStructure(
                                                new IntPtr(ptr.ToInt64() + j), typeof(POINTFX));

                                            pt2.X = tempLeft + scaleFactor * fx2.x.val;
                                            pt2.Y = scaleFactor * fx2.y.val - tempBottom;
                                            pt2.PointType = EN_PointType.LINETO;

                                            currList.Add(pt2);

                                            j += point_size;
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        for (int u = 0; u < pcurveheader.cpfx; u++)
                                        {
                                            LORDERIAPointEx pt2 = new LORDERIAPointEx();
                                            POINTFX fx2 = (POINTFX)Marshal.PtrToStructure
                                                (new IntPtr(ptr.ToInt64() + j), typeof(POINTFX));

                                            pt2.X = tempLeft + scaleFactor * fx2.x.val;
                                            pt2.Y = scaleFactor * fx2.y.val - tempBottom;
                                            pt2.PointType = EN_PointType.OFFCURVE_QSPLINETO;

                                            currList.Add(pt2);

                                            j += point_size;
                                        }

                                        ((LORDERIAPointEx)currList[currList.Count - 1]).PointType =
                                            EN_PointType.ONCURVE_QSPLINETO;
                                    }
                                    break;
                                default:
                                    {
                                        //Unidentified curve
                                        System.Console.WriteLine("GetOutlines(): curveType = " + pcurveheader.wType.ToString());
                                    }
                                    break;
                            }

                        }

                    }
                    // In vertical mode the step is the cell height minus internal leading, scaled.
                    // Example: tmHeight 2300 and internal leading 250 at 0.005 move each next
                    // character 10.25 mm down.
                    currPoly.PointList = currList;
                    vals.Add(currPoly);


                    //next character

                    if (!verticalWriting)
                        tempLeft += gm.gmCellIncX * scaleFactor + interCharSpacing;
                    else
                        tempBottom += (otm.otmTextMetrics.tmHeight - otm.otmTextMetrics.tmInternalLeading)
                                   * scaleFactor;

                    Marshal.FreeHGlobal(ptr);
                }
            }

            catch (Exception e)
            {
                vals = null;
                System.Console.WriteLine("LOGOWriter.WriteTtfString() : " + e.Message);
            }
            finally
            {
                TTFUtil.SelectObject(hdcFont, oldFont);
                TTFUtil.DeleteDC(hdcFont);
                TTFUtil.DeleteObject(newFont);
            }

            return vals;
        }

		public ArrayList GetOutLinesBackward()
		{
			// Horizontal layout like GetOutlines, but every x is negated, so the text runs from x
			// = 0 toward negative x with each glyph mirrored; no bounding box is updated here.
			FIXED f;
			ArrayList vals = new ArrayList();
			IntPtr ptr = System.IntPtr.Zero;
			double tempLeft = 0.0;
			double tempBottom = 0.0;

			TEXTMETRIC tm = new TEXTMETRIC();
			GLYPHMETRICS gm=new GLYPHMETRICS();
			MAT2 mat=new MAT2();
			f.fract = 0;
			f.val = 1;
			FIXED f0 ;
			f0.fract = 0;
			f0.val = 0;

			mat.eM11 = f;
			mat.eM22 = f;

			mat.eM12 = f0;
			mat.eM21 = f0;

			//Creating and selecting a font object
			IntPtr hdcFont = TTFUtil.CreateDC("DISPLAY", null, null, IntPtr.Zero);
			LOGFONT lf = new LOGFONT();
			lf.lfHeight = 2048;
			lf.lfFaceName = this.font.TTFFaceName;
			if((this.font.TTFStyle & System.Drawing.FontStyle.Italic) == 
				System.Drawing.FontStyle.Italic)
				lf.lfItalic = 1;
			if((this.font.TTFStyle & FontStyle.Bold) == FontStyle.Bold)
				lf.lfWeight = 1000;
			IntPtr newFont = TTFUtil.CreateFontIndirect(ref lf);
			IntPtr oldFont = TTFUtil.SelectObject(hdcFont, newFont);
			TTFUtil.GetTextMetrics(hdcFont, ref tm);

			KerningPair[] kpa=null;
			if(kerning)
			{
				int totalKP = TTFUtil.GetKerningPairs(hdcFont, 0, null);
				kpa = new KerningPair[totalKP];
				TTFUtil.GetKerningPairs(hdcFont,totalKP, kpa);
			} 

			try
			{
				TTFUtil.GetGlyphOutline(hdcFont, 'A', TTFUtil.GGO_NATIVE, out gm, 0, ptr, ref mat);
				// Same scale and zero fallback as GetOutlines.
				double scaleFactor = height/gm.gmptGlyphOrigin.y.fract;
				if(gm.gmptGlyphOrigin.y.fract == 0)
					scaleFactor = height / 2048;
				int ph_size = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
				int pch_size = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
				int point_size = Marshal.SizeOf(typeof(POINTFX));

				tempBottom = 0.0;
				//Get each character outline
				for(int i=0; i<txtString.Length; i++)
				{
					LORDERIAPolyDraw currPoly = new LORDERIAPolyDraw();
					ArrayList currList = new ArrayList();
					int counter=txtString[i];
					ptr = System.IntPtr.Zero;

					//To Check Size of Buffer
					int bufferSize=(int)TTFUtil.GetGlyphOutline(hdcFont, 
						(uint)counter, 
						TTFUtil.GGO_NATIVE ,
						out gm, 0, ptr, ref mat);

					//Create the required buffer
					ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(bufferSize);
					
					bufferSize=(int)TTFUtil.GetGlyphOutline(hdcFont, 
						(uint)counter,
						TTFUtil.GGO_NATIVE,
						out gm, (uint)bufferSize, ptr, ref mat );

					// tempBottom is reset to 0 for every character, so all glyphs share the
					// baseline.
					tempBottom = 0.0;

					// Kerning is added to the running offset before negation; unlike GetOutlines
					// there is no extra bearing after a space.
					if(i>0 && kerning)
						foreach(KerningPair curr in kpa)
						{
							if(curr.wFirst == txtString[i-1] &&
								curr.wSecond == txtString[i])
							{
								tempLeft += scaleFactor * curr.iKernAmount;
								break ;
							}
						}

					for( int j=0; j < bufferSize; )
					{

						TTPOLYGONHEADER polyheader;

						polyheader = (TTPOLYGONHEADER)Marshal.PtrToStructure(
							new IntPtr( ptr.ToInt64() + j ), typeof(TTPOLYGONHEADER));	

						double x, y;
					
						x = polyheader.pfxStart.x.val ;
						y = polyheader.pfxStart.y.val ;

						LORDERIAPointEx pt1 = new LORDERIAPointEx();
						// Negating the sum mirrors the point about x = 0. Example: tempLeft 6.83,
						// x 200 and scaleFactor 0.005 give -7.83.
						pt1.X = -((float)x * scaleFactor + tempLeft);
						pt1.Y = (float)y * scaleFactor - tempBottom;
						pt1.PointType = EN_PointType.POINT; 
						
						currList.Add(pt1);
						
						//Check Bufferrange
						int buffer_end_index = j + polyheader.cb;
						j += ph_size;
						//Create Curves 
						while( j < buffer_end_index)
						{
							TTPOLYCURVEHEADER pcurveheader;
							pcurveheader = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(
								new IntPtr( ptr.ToInt64() + j ), 
								typeof(TTPOLYCURVEHEADER));
	
							j += pch_size;
				

							switch( pcurveheader.wType )
							{
								case 1:
								{
									for( int u = 0; u < pcurveheader.cpfx; u++)
									{
										LORDERIAPointEx pt2 = new LORDERIAPointEx();
										POINTFX fx2 = (POINTFX) Marshal.PtrToStructure (
											new IntPtr( ptr.ToInt64() + j), typeof(POINTFX));
                                   
										pt2.X = -(tempLeft + scaleFactor * fx2.x.val);
										pt2.Y = scaleFactor * fx2.y.val - tempBottom;						
										pt2.PointType = EN_PointType.LINETO;
                                      
										currList.Add(pt2);

										j += point_size;
									}
								}
									break;
								case 2:
								{
									for( int u = 0; u < pcurveheader.cpfx; u++)
									{
										LORDERIAPointEx pt2 = new LORDERIAPointEx();
										POINTFX fx2 = (POINTFX) Marshal.PtrToStructure
											(new IntPtr( ptr.ToInt64() + j), typeof(POINTFX));
                                   
										pt2.X = -(tempLeft + scaleFactor * fx2.x.val);
										pt2.Y = scaleFactor * fx2.y.val - tempBottom;
										pt2.PointType = EN_PointType.OFFCURVE_QSPLINETO;
                                      
										currList.Add(pt2);

										j += point_size;
									}

									((LORDERIAPointEx)currList[currList.Count-1]).PointType = 
										EN_PointType.ONCURVE_QSPLINETO;
								}
									break;
								default :
								{
									//Unidentified curve
									System.Console.WriteLine("GetOutlines(): curveType = " + pcurveheader.wType.ToString() );  
								}
									break;
							}

						}

					}
					currPoly.PointList = currList;
					vals.Add(currPoly);

					
					//next character
					tempLeft += gm.gmCellIncX * scaleFactor + interCharSpacing;
					Marshal.FreeHGlobal(ptr);
				}
			}
			
			catch(Exception e)
			{
				vals=null;
				System.Console.WriteLine("LOGOWriter.WriteTtfString() : " + e.Message);
			}
			finally
			{
				TTFUtil.SelectObject(hdcFont, oldFont);
				TTFUtil.DeleteDC(hdcFont);
				TTFUtil.DeleteObject(newFont);
			}

			return vals;
		}


		/// <summary>
		/// Retrieves the bounding box of the text (leftmost boundary)
		/// </summary>
		/// <returns></returns>
		public Boundary GetTightBoundingBox()
		{
			// Bounds are computed lazily; if GetOutlines or GetOutlines2 already ran, their values
			// are returned without recalculating.
			if(!boundCalculated)
				RecalculateBoundingBox();
			return tightBoundary;
		}

		/// <summary>
		/// Retrieves the textual bounding box of the text
		/// </summary>
		/// <returns></returns>
		public Boundary GetLooseBoundingBox()
		{
			// Shares the flag with the tight box, so the first request for either fills both.
			if(!boundCalculated)
				RecalculateBoundingBox();
			return looseBoundary;
		}


		/// <summary>
		/// Find the boundnig box of the text
		/// </summary>
		private void RecalculateBoundingBox()
		{
			FIXED f;
			GLYPHMETRICS gm=new GLYPHMETRICS();
			MAT2 mat=new MAT2();
			f.fract = 0;
			f.val = 1;

			mat.eM11 = f;
			mat.eM22 = f;

			// f is reused for the zero off-diagonal entries; FIXED is a value type, so eM11 and
			// eM22 keep 1.0.
			f.fract = 0;
			f.val = 0;
			mat.eM12 = f;
			mat.eM21 = f;

			double left=0;
			//Creating and selecting a font object
			IntPtr hdcFont = TTFUtil.CreateDC("DISPLAY", null, null, IntPtr.Zero);
			// The font comes from TTFFont.CreateFont as a System.Drawing.Font and is turned into a
			// GDI handle; when it is null nothing is computed and boundCalculated stays false.
			System.Drawing.Font fnt = this.font.CreateFont();
			//Get the font in the correct size
			if(fnt!=null)
			{ 
				// ToHfont returns a new GDI handle owned by the caller; it is released with
				// DeleteObject in the finally block.
				IntPtr ipFont =fnt.ToHfont(); 
				IntPtr ipOldFont = TTFUtil.SelectObject(hdcFont, ipFont); 
				IntPtr ptr=System.IntPtr.Zero;
      
				try
				{
					// The reference glyph here is 'M', not 'A'; scaleFactor is height over the
					// fract field of its origin y.
					TTFUtil.GetGlyphOutline(hdcFont, 'M', TTFUtil.GGO_NATIVE, out gm, 0, ptr, ref mat);				
					double scaleFactor = height/gm.gmptGlyphOrigin.y.fract;
					
					for( int i=0; i < txtString.Length; i ++)
					{
						int counter=txtString[i];
						ptr = System.IntPtr.Zero;
						// Only metrics are requested (size 0, null buffer), so no outline data is
						// read.
						TTFUtil.GetGlyphOutline(hdcFont, 
							(uint)counter, 
							TTFUtil.GGO_NATIVE ,
							out gm, 0, ptr, ref mat);
						
						if(i>0)
							if(txtString[i-1]==' ')
								left += gm.gmptGlyphOrigin.x.fract * scaleFactor;

						if(i == 0 && !boundCalculated)
							tightBoundary.xmin = gm.gmptGlyphOrigin.x.fract * scaleFactor;

						if(!boundCalculated)
						{
							looseBoundary.xmax += gm.gmCellIncX * scaleFactor;
				
							// Here ymax is the largest scaled black-box height and ymin the
							// smallest scaled origin y, unlike the rule in the outline methods.
							double temp = gm.gmBlackBoxY * scaleFactor;
							if(looseBoundary.ymax < temp)
								looseBoundary.ymax = temp;
						
							temp = gm.gmptGlyphOrigin.y.fract * scaleFactor;
							if(looseBoundary.ymin > temp )
								looseBoundary.ymin = temp;
						}

						left += gm.gmCellIncX * scaleFactor;
					}
					
					if(!boundCalculated)
					{
						tightBoundary.ymax = looseBoundary.ymax;
						tightBoundary.ymin = looseBoundary.ymin;
						// Same trim as GetOutlines: the last glyph's advance minus its black-box
						// width, scaled, comes off the loose xmax.
						tightBoundary.xmax = looseBoundary.xmax - (gm.gmCellIncX - 
							gm.gmBlackBoxX)* scaleFactor;
						boundCalculated = true;
					}
				}

				catch(Exception e)
				{
					// Errors are only logged; boundCalculated stays false, so the next bound
					// request runs the calculation again.
					System.Console.WriteLine("LOGOWriter.WriteTtfString() : " + e.Message);
				}
				finally
				{
					TTFUtil.SelectObject(hdcFont,ipOldFont);
					TTFUtil.DeleteDC(hdcFont);
					TTFUtil.DeleteObject(ipFont);
				}
			}
		}
	}

}
