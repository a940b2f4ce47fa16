/*
 * Parses a line-based drawing command script and turns it into entities in the entity document.
 * Each line is trimmed of comments, and its first word is dispatched in ReadTORRIDORFile. Each
 * command either changes shared state (position, angle, scale, units and text mode in
 * CurrentSettings, or the pending torridorText) or emits lines, arcs, boxes, circles, text shapes,
 * logos and hatches through iEtyCreate. INCLUDE registers numbered font and logo files, which the
 * font and LOGO commands look up later. HATCHSTYLE defines numbered hatch patterns that STYLE
 * selects for text and logos. ReadFile opens the stream, ReadTORRIDORFile loops to the end of it,
 * and ReadComplete stores extents and units in the header and closes the stream.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using LORDERIA.ObjectDocument;
using LORDERIA.Reader.LOGO;
using LORDERIA.ObjectLibrary;
using System.Text;

namespace LORDERIA.Reader.TORRIDOR
{
	/// <summary>
	/// Reads TORRIDOR command files into the entity document.
	/// </summary>
	public class TORRIDORReader : FileReader
	{
		/// <summary>
		/// Stream that ReadLineFromTORRIDOR consumes; set by either ReadFile overload, which first
		/// closes any previous stream, and closed again by ReadComplete.
		/// </summary>
		private StreamReader fileStreamReader;
		/// <summary>
		/// IncludeNode entries registered by INCLUDE; null until the first INCLUDE and not reset by
		/// ReadTORRIDORFile, so entries stay for later reads on the same instance.
		/// </summary>
		private ArrayList includesFileList;
		/// <summary>
		/// HatchNode entries created by HATCHSTYLE, keyed by style number; a cross-hatch or star
		/// style adds several nodes under one number, and the list is set back to null at the start
		/// of every read.
		/// </summary>
		private ArrayList hatchNodeList;
		/// <summary>
		/// Patterns chosen by STYLE for the next hatched logo; it keeps growing across STYLE
		/// commands until HatchEntity replaces it with an empty list.
		/// </summary>
		private ArrayList hatchListForLOGO = new ArrayList();
		/// <summary>
		/// Patterns chosen by STYLE for text, copied into the text object before each string is
		/// written; cleared by STYLE itself and by BF with an outline-only value.
		/// </summary>
		private ArrayList hatchListForTEXT = new ArrayList();
		/// <summary>
		/// Border/fill mode from the last BF command; DoLogo uses it to decide whether outlines,
		/// hatch or both are emitted and in which order.
		/// </summary>
		private EN_ReturnType currentBFtype;
		/// <summary>
		/// Text settings that accumulate until a string command; WriteString replaces it with a
		/// fresh object after each straight string, but the ring writers keep it.
		/// </summary>
		private ETLGCMText torridorText = new ETLGCMText();
		private LORDERIAPoint tmpPoint = new LORDERIAPoint();
		/// <summary>
		/// Font number from the last TC, TTC, ALTCHARS or STDCHARS command, used by
		/// UpdateCurrentSlantAngle to pick the slant entry.
		/// </summary>
		private int CurrentFontId;

		#region Constructor
		/// <summary>
		/// Leaves the include list null; ProcessInclude creates it on the first INCLUDE.
		/// </summary>
		public TORRIDORReader()
		{
			includesFileList = null;
		}
		#endregion

		#region Reader Function

		/// <summary>
		/// Reads lines until ReadLineFromTORRIDOR returns null, strips comments and switches on the
		/// uppercased first word. Any exception while handling one line is written to the console
		/// and the loop continues with the next line, so a malformed command only loses itself.
		/// ReadComplete runs once the stream is exhausted.
		/// </summary>
		private void ReadTORRIDORFile()
		{
			CurrentSettings.Reset(); // Reset SCALING Value
			// Clearing the text hatch selection and dropping the hatch definitions means STYLE
			// numbers from an earlier read cannot be reused in this one.
			hatchListForTEXT.Clear();
			hatchNodeList = null;
			bool multiCom = false;
			while (true)
			{
				string sLine = this.ReadLineFromTORRIDOR();
				if (sLine == null) break; 
				if (sLine == "")continue;

				if (sLine == "/*" || sLine.StartsWith("/*"))multiCom = true;
				if (sLine == "*/" || sLine.StartsWith("*/"))multiCom = false;
				if (multiCom == true) continue;

				// Any '!' starts a line comment, including one inside quotes. At position 0 the
				// whole line is skipped; elsewhere only the text before it is kept.
				int nFind	= sLine.IndexOf("!" , 0 , sLine.Length);
				if (nFind == 0) continue;
				if (nFind > 0 )sLine = sLine.Substring(0, nFind);

				sLine = sLine.TrimStart();
				sLine = sLine.TrimEnd();

				try 
				{
					// The keyword is the text before the first space, uppercased, so 'pa 10,20'
					// gives 'PA'. Lines that begin with a quote or '@' are text strings whatever
					// follows.
					int iSpace		= sLine.IndexOf(" ");
					string sCommand;
					if(iSpace != -1) sCommand	= sLine.Substring(0 , iSpace);
					else sCommand	= sLine;
					sCommand		= sCommand.ToUpper();

					if (sLine.StartsWith("\"")) sCommand = "\"";
					else if (sLine.StartsWith("@")) sCommand = "@";

					// Only drawing commands set this flag; their entity is handed to the document
					// after the switch.
					bool bCreateEntity = false;
					LORDERIAEntity etyCurrent = null;
					switch (sCommand)
					{ 
						// The unit is only recorded here; ReadComplete copies it into the header.
						case "INCH":
							CurrentSettings.CmdUnit = EN_UnitType.INCHES;
							break;
						case "METRIC":
							CurrentSettings.CmdUnit = EN_UnitType.MILIMETERS;
							break;

						// Alignment type and target width for the next straight-line string. In
						// WriteString a value of 0, or one wider than the text, leaves the text at
						// natural size; a smaller value squeezes the text to that width.
						case "LEFT":
							torridorText.Alignment.AlignmentType = AlignDirection.ToLeft;
							torridorText.Alignment.AlignmentValue = ReadDoubles(sLine , 1, 1)[0];
							break;
						case "RIGHT":
							torridorText.Alignment.AlignmentType = AlignDirection.ToRight;
							torridorText.Alignment.AlignmentValue = ReadDoubles(sLine , 1, 1)[0];
							break;
						case "CENTERED":
						case "CENTER":
							torridorText.Alignment.AlignmentType = AlignDirection.ToCenter;
							torridorText.Alignment.AlignmentValue = ReadDoubles(sLine , 1, 1)[0];
							break;

						// Ring alignment and its angle in degrees; the ring writers cap the angle
						// at 360 and shrink the text to fit the arc length it gives.
						case "MARKLEFT":
							CurrentSettings.RingText.Alignment = RingTextAlignment.MARK_LEFT;
							CurrentSettings.RingText.AlignmentAngle = ReadDoubles(sLine , 1, 1)[0];
							break;
						case "MARKRIGHT":
							CurrentSettings.RingText.Alignment = RingTextAlignment.MARK_RIGHT;
							CurrentSettings.RingText.AlignmentAngle = ReadDoubles(sLine , 1, 1)[0];
							break;
						case "MARKCENTER":
							CurrentSettings.RingText.Alignment = RingTextAlignment.MARK_CENTER;
							CurrentSettings.RingText.AlignmentAngle = ReadDoubles(sLine , 1, 1)[0];
							break;
						// Chooses WriteRingTextCCW for the next ring string; that writer sets the
						// flag back to false when it finishes.
						case "MARKCCW":
							CurrentSettings.CcwRingMarking = true;
							break;
						case "MARKCW":
							CurrentSettings.CcwRingMarking = false;
							break;

						// VSPACING alone sets vertical writing. SPACING and VHORIZONTAL both set
						// horizontal writing and spacing, and HORIZONTAL switches to horizontal
						// while leaving spacing as it was.
						case "VSPACING":
							torridorText.WrittingDirection = EN_TTFTextDirection.TTF_VERTICAL;
							torridorText.Spacing = ReadDoubles(sLine , 1, 1)[0];
							break;
						case "SPACING":
							torridorText.WrittingDirection = EN_TTFTextDirection.TTF_HORIZONTAL;
							torridorText.Spacing = ReadDoubles(sLine , 1, 1)[0];
							break;
						case "VHORIZONTAL":
							torridorText.WrittingDirection = EN_TTFTextDirection.TTF_HORIZONTAL;
							torridorText.Spacing = ReadDoubles(sLine , 1, 1)[0];
							break;
						case "HORIZONTAL":
							torridorText.WrittingDirection = EN_TTFTextDirection.TTF_HORIZONTAL;
							break;

						// BOLDF and ITALICF combine: bold after italic, or italic after bold,
						// gives bold italic. BOLDF on bold italic gives plain bold, and REGULARF
						// clears both.
						case "REGULARF":
							torridorText.FontStyle = EN_TTFFontStyle.TTF_REGULAR;
							break;
						case "BOLDF":
							if(torridorText.FontStyle == EN_TTFFontStyle.TTF_ITALIC)
								torridorText.FontStyle = EN_TTFFontStyle.TTF_BOLD_ITALIC;
							else
								torridorText.FontStyle = EN_TTFFontStyle.TTF_BOLD;
							break;
						case "ITALICF":
							if(torridorText.FontStyle == EN_TTFFontStyle.TTF_BOLD)
								torridorText.FontStyle = EN_TTFFontStyle.TTF_BOLD_ITALIC;
							else
								torridorText.FontStyle = EN_TTFFontStyle.TTF_ITALIC;
							break;
						// HATCHSTYLE only defines patterns. STYLE clears the text selection first,
						// so text uses just the newly chosen style, while the logo list keeps what
						// earlier STYLE commands added.
						case "HATCHSTYLE":
							Hatch(sLine);
							break;
						case "STYLE":
							hatchListForTEXT.Clear(); // to clead prevoius hatch list
							UpdateCurrentHatchParametersForText(sLine);
							break;
						// The number is cast straight to EN_ReturnType and stored both on the text
						// and for logos; outline-only also discards the text hatch selection.
						case "BF":
							torridorText.BorderFillSettings.BorderFillType = (EN_ReturnType)(int)ReadDoubles(sLine , 1, 1)[0];
							currentBFtype = (EN_ReturnType)(int)ReadDoubles(sLine , 1, 1)[0];
							if (currentBFtype == EN_ReturnType.OUTLINE_ONLY)
							{
								hatchListForTEXT = new ArrayList();
								torridorText.HatchExPatternList.Clear();
							}
							break;
						// Picks which of the two possible arcs ReadArc builds for clockwise arcs.
						case "ARCLONG":
							CurrentSettings.IsLongArc = true;
							break;
						case "ARCSHORT":
							CurrentSettings.IsLongArc = false;
							break;

						// Each drawing command builds an entity from the current position and
						// advances it; the entity is added after the switch.
						case "DRAW":
						case "DW":
							etyCurrent = ReadLine(sLine);
							bCreateEntity = true;
							break;

						case "ARC":
						case "A":
							etyCurrent = ReadArc(sLine, true);
							bCreateEntity = true;
							break;

						case "ARCCCW":
						case "ACCW":
							etyCurrent = ReadArc(sLine, false);
							bCreateEntity = true;
							break;

                        // PA and PR pass the raw values on, without the mirroring or ScaleX/ScaleY
                        // that MOVE and DRAW apply.
                        case "POSABS":
                        case "PA":
							double[] points = ReadDoubles(sLine, 2, 1);
							CurrentSettings.UpdateAbsolutePos(points[0], points[1]);
							break;

						case "POSREL":
                        case "PR":
							points = ReadDoubles(sLine, 2, 1);
							CurrentSettings.UpdateRelativePosition(points[0], points[1]);
							break;

                        // Mirroring negates an offset before scaling: with MirrorX and ScaleX 0.5,
                        // 'MOVE 10,4' moves by (-5, 4 * ScaleY).
                        case "MOVE":
                        case "MV":
							points = ReadDoubles(sLine, 2, 1);
							if(CurrentSettings.TorridorTextMode == TextMode.MirrorX) points[0] = -points[0];
							if(CurrentSettings.TorridorTextMode == TextMode.MirrorY) points[1] = -points[1];
							CurrentSettings.UpdateCurrentPosition(points[0] * CurrentSettings.ScaleX, points[1] * CurrentSettings.ScaleY);
							break;
						
						case "ANGLEREL":
							double angRel = ReadDoubles(sLine , 1, 1)[0];
							CurrentSettings.UpdateCurrentAngle(angRel);
							break;

						case "AO":
						case "ANGLE":
							double angOrigin = ReadDoubles(sLine , 1, 1)[0];
							CurrentSettings.UpdateAbstractAngle(angOrigin);
							break;

						// Height goes both to the pending text and to CurrentSettings.Height,
						// which survives WriteString's reset and sizes non-real logos.
						case "HEIGHT":
						case "H":
							torridorText.TextHeight = ReadDoubles(sLine , 1, 1)[0];
							CurrentSettings.Height = ReadDoubles(sLine , 1, 1)[0];
							break;

						// Scale values are percentages, so 'CX 50' gives ScaleX 0.5.
						case "SCALEX":
						case "CX":
							CurrentSettings.ScaleX = ReadDoubles(sLine , 1, 1)[0] /100;
							break;

						case "SCALEY":
						case "CY":
							CurrentSettings.ScaleY = ReadDoubles(sLine , 1, 1)[0] /100;
							break;

						// Box and circle are centred on the current position and leave it
						// unchanged.
						case "#BOX":
							etyCurrent = ReadBox(sLine);
							bCreateEntity = true;
							break;

						case "#CIRCLE":
							etyCurrent = ReadCircle(sLine);
							bCreateEntity = true;
							break;

						// INCLUDE only registers a numbered file; the file is read later by LOGO
						// or used as a font face.
						case "INCLUDE":
							ProcessInclude(sLine);
							break;

						// LOGO and BIGLOGO are scaled to the current height; REALLOGO keeps the
						// logo's own size, apart from ScaleX and ScaleY.
						case "LOGO":
						case "BIGLOGO":
							DoLogo(sLine, false);
							break;

						case "REALLOGO":
							DoLogo(sLine, true);
							break;

						// From Normal this selects a plain mirror; from any other mode it selects
						// the ring mirror, so RING then MIRRORX gives mirrored ring text.
						case "MIRRORX":
							if(CurrentSettings.TorridorTextMode == TextMode.Normal)
								CurrentSettings.TorridorTextMode = TextMode.MirrorX;
							else
								CurrentSettings.TorridorTextMode = TextMode.Ring_MirrorX;
							break;
						case "MIRRORY":
							if(CurrentSettings.TorridorTextMode == TextMode.Normal)
								CurrentSettings.TorridorTextMode = TextMode.MirrorY;
							else 
								CurrentSettings.TorridorTextMode = TextMode.Ring_MirrorY;
							break;

						case "LINE":
							CurrentSettings.TorridorTextMode = TextMode.Normal;
							break;

						case "RING":
							CurrentSettings.TorridorTextMode = TextMode.RingText;
							break;

						// The string is everything after the first character up to the last quote:
						// '"AB"' gives AB, and for '@' lines the opening quote is kept for
						// PreProcessTextString to skip.
						case "\"":
						case "@":
							int startIndex	= sLine.LastIndexOf("\"");
							string sToWrite	= "";
							if (startIndex != -1)
							{
								sToWrite	= sLine.Substring(1,startIndex-1);
							}

							sToWrite = this.PreProcessTextString(sCommand, sToWrite);
							torridorText.TextString = sToWrite;
							torridorText.HatchExPatternList.Clear(); 
							torridorText.HatchExPatternList.AddRange(hatchListForTEXT); // used to keep hatch list
							// Mirror and ring modes last for one string, after which the mode
							// returns to Normal; ring strings go to the CW or CCW writer depending
							// on CcwRingMarking.
							if (CurrentSettings.TorridorTextMode == TextMode.Normal)
							{
								WriteString(sToWrite);
							}
							else if (CurrentSettings.TorridorTextMode == TextMode.MirrorX || CurrentSettings.TorridorTextMode == TextMode.MirrorY)
							{
								WriteString(sToWrite);
								CurrentSettings.TorridorTextMode = TextMode.Normal;
							}
							else
							{
								if(CurrentSettings.CcwRingMarking == false)
									WriteRingTextCW(sToWrite);
								else
									WriteRingTextCCW(sToWrite);

								CurrentSettings.TorridorTextMode = TextMode.Normal;
							}							
							break;

						// These select a registered font of the matching include type by number.
						case "TC":
						case "TTC":
							UpdateCurrentFont(sLine, IncludeType.FontTypeTTF);
							break;

						case "ALTCHARS":
							UpdateCurrentFont(sLine, IncludeType.FontTypeAlternate);
							break;

						case "STDCHARS":
							UpdateCurrentFont(sLine, IncludeType.FontTypeStadard);
							break;

						case "RADIUS":
							CurrentSettings.Radius = ReadDoubles(sLine , 1, 1)[0];
							break;

						// Syntax 'SLANTF font, angle': the angle is read starting at token index
						// 2. Every existing entry for that font is updated, or a new one is added,
						// and the slant is applied at once if that font is current.
						case "SLANTF":
							int fontNum = (int)ReadDoubles(sLine , 1, 1)[0];
							double slantAngle = ReadDoubles(sLine , 1, 2)[0];

							bool isPresent = false;
							for (int i = 0; i < CurrentSettings.SlantAngleList.Count; i++)
							{
								SlantAngleNode sNode = (SlantAngleNode)CurrentSettings.SlantAngleList[i];
								if (sNode.FontNo == fontNum)
								{
									sNode.sAngle = slantAngle;
									isPresent = true;
								}
							}

							if (!isPresent)
								CurrentSettings.SlantAngleList.Add(new SlantAngleNode(fontNum, slantAngle));

							UpdateCurrentSlantAngle();
							break;
					}

					//---
					if(bCreateEntity) iEtyCreate.AddToList(ref etyCurrent);
				}
				catch (Exception e) 
				{ 
					// Errors are only printed, so a failing line produces no entity and reading
					// continues.
					System.Console.WriteLine("TORRIDORReader.ReadTORRIDORFile() : " + e.Message);
				}
			}
			ReadComplete();
		}

		/// <summary>
		/// With '@', the text is a run of four-digit hex codes after the opening quote; parsing
		/// stops when fewer than four characters remain. Example: '"00410042' gives 'AB', since i
		/// += 3 plus the loop's i++ steps four characters. Otherwise backslash escapes apply: '\\'
		/// and '\"' give the next character, and a backslash with three decimal digits gives that
		/// character code. Example: 'A\065B' gives 'AAB'. Fewer than three digits after a backslash
		/// throws, and the line is skipped.
		/// </summary>
		private string PreProcessTextString(string cmd , string rawString)
		{
			string text = "";
			if (cmd == "@")
			{
				int count = rawString.Length;
				int i = 1;
				for(; i < rawString.Length; i++)
				{
					if(count < i + 4) break;
					int num = int.Parse(rawString.Substring(i,4) , System.Globalization.NumberStyles.HexNumber);
					text += ((char)num).ToString();
					i += 3;
				}
			}
			else
			{
				int i = 0, len = rawString.Length;
				while(i < len)
				{
					int i1 = rawString.IndexOf('\\' , i );
					if(i1 == -1)
					{
						string subString1 = rawString.Substring(i , (len - i));

						text += subString1;
						i += subString1.Length;
					}
					else
					{
						if(i1 > i)
						{
							string subString2 = rawString.Substring(i , (i1 - i));
							text += subString2;
							// Stepping one short of the backslash lets the loop's i++ land exactly
							// on it.
							i += (subString2.Length - 1);
						}
						else
						{
							int slashLoc = rawString.IndexOf('\\' , i1+1);
							int quoteLoc = rawString.IndexOf('"' , i1+1);
							if(slashLoc == i1+1 || quoteLoc == i1+1)
							{
								text += rawString.Substring(i1+1 , 1);
								i += 1;
							}
							else
							{
								string ch = rawString.Substring(i1 + 1 , 3);
								int charNo = Convert.ToInt32(ch);
								text += ((char)charNo).ToString();
								// i1 + 3 plus the loop's i++ moves past the backslash and its
								// three digits.
								i = i1 + 3;
							}
						}
					}
					i++;
				}
			}
			return text;
		}
		/// <summary>
		/// Updates LORDERIAHatch for Text which shall be used
		/// </summary>
		/// <param name="s"></param>
		private void Hatch(string s)
		{
			// Syntax 'HATCHSTYLE n "p0, p1, p2, p3, p4"'. The quoted part is split on commas and
			// spaces, and only even-indexed pieces are read, so values must be separated by two
			// characters such as ', '. Example: '"1, 45, 0.2, 0.05, 0"' gives type 1, angle 45,
			// spacing 0.2 and margin 0.05. Fewer than five values throws, and the line is skipped.
			if(hatchNodeList == null)
			{
				hatchNodeList = new ArrayList();
			}
			
			// Get feature number for hatching Style
			double[] val = ReadDoubles(s, 1, 1);
			int hatchStyle = (int)val[0];

			// Get rest of the parameters
			int quotePos = s.IndexOf("\"" , 0);
			int closeQuotePos = s.IndexOf("\"" , quotePos + 1);
			string restParams = s.Substring(quotePos + 1 , closeQuotePos - quotePos - 1); // To exclude preceding & proceeding '"'

			char[] delimeters = new char[] {',' , ' '};
			string[] strVal = restParams.Split(delimeters);
			double[] paramVal = new double[5]; // Each Parameter val have a preceding Zero
			for(int i = 0 ; i < paramVal.Length ; i++)
			{
				paramVal[i] = Convert.ToDouble(strVal[2*i]);
			}

			int patternType = (int)paramVal[0];
			switch (patternType)
			{
				case 0: //Uni Directional Line
				case 1: // Double Fill
				case 2: // Serpentine 
				case 3: // Serpentine connected
				case 4: // Crosshatch
				case 5: // Star Hatch
					// Construct a LORDERIAHatchExPatternLine
					LORDERIAHatchExPatternLine hatchStrokeLine = new LORDERIAHatchExPatternLine();
					// The angle is given in degrees and stored in radians, and the margin also
					// becomes the text border gap. Types 0 to 3 add one line under style n. Type 4
					// adds a second line at +90 degrees, and type 5 adds lines at +60 and +120
					// degrees, all uni-directional, so one STYLE n picks up all of them together.
					hatchStrokeLine.Angle = (paramVal[1]*Math.PI)/ 180;
					hatchStrokeLine.SpaceValue = paramVal[2];
					hatchStrokeLine.SafetyMargin = paramVal[3];
					torridorText.BorderFillSettings.BorderGap = paramVal[3];
					if (patternType == 0)
					{
						hatchStrokeLine.StyleType = HatchLineStyleType.Uni_Directional;
					}
					else if  (patternType == 1) // double fill
					{
						hatchStrokeLine.StyleType = HatchLineStyleType.Double_Fill;
					}
					else if (patternType == 2) // serpentine line
					{
						hatchStrokeLine.StyleType = HatchLineStyleType.Serpentine;
					}
					else if (patternType == 3) // Serpentine Connected
					{
						hatchStrokeLine.StyleType = HatchLineStyleType.Serpentine_Connected;
					}
					else if (patternType == 4) // Cross hatch
					{
						hatchStrokeLine.StyleType = HatchLineStyleType.Uni_Directional;
						
						LORDERIAHatchExPatternLine hatchStrokeLine1 = new LORDERIAHatchExPatternLine();
						hatchStrokeLine1.Angle	= ((paramVal[1]*Math.PI)/ 180) + (Math.PI / 2);
						hatchStrokeLine1.SpaceValue = paramVal[2];
						hatchStrokeLine1.SafetyMargin = paramVal[3];
						hatchStrokeLine1.StyleType = HatchLineStyleType.Uni_Directional;
						torridorText.BorderFillSettings.BorderGap = paramVal[3];
						hatchNodeList.Add(new HatchNode(hatchStyle , hatchStrokeLine1));
					}
					else // Star Hatch
					{
						hatchStrokeLine.StyleType = HatchLineStyleType.Uni_Directional;
						
						LORDERIAHatchExPatternLine hatchStrokeLine1 = new LORDERIAHatchExPatternLine();
						hatchStrokeLine1.Angle	= ((paramVal[1]*Math.PI)/ 180) + ( Math.PI / 3 );
						hatchStrokeLine1.SpaceValue = paramVal[2];
						hatchStrokeLine1.SafetyMargin = paramVal[3];
						hatchStrokeLine1.StyleType = HatchLineStyleType.Uni_Directional;
						torridorText.BorderFillSettings.BorderGap = paramVal[3];
						hatchNodeList.Add(new HatchNode(hatchStyle , hatchStrokeLine1));

						LORDERIAHatchExPatternLine hatchStrokeLine2 = new LORDERIAHatchExPatternLine();
						hatchStrokeLine2.Angle	= ((paramVal[1]*Math.PI)/ 180) + ( (2*Math.PI) / 3 );
						hatchStrokeLine2.SpaceValue = paramVal[2];
						hatchStrokeLine2.SafetyMargin = paramVal[3];
						hatchStrokeLine2.StyleType = HatchLineStyleType.Uni_Directional;
						torridorText.BorderFillSettings.BorderGap = paramVal[3];
						hatchNodeList.Add(new HatchNode(hatchStyle , hatchStrokeLine2));
					}
					hatchNodeList.Add(new HatchNode(hatchStyle , hatchStrokeLine));
					break;
					
				// Types 6 and 7 store only the gap and direction: outside inward for 6, inside
				// outward for 7. Other type numbers define nothing.
				case 6: // Outline Filling
				case 7: // Helix
					// Construct a LORDERIAHatchExPatternOffSetFill
					LORDERIAHatchExPatternOffSetFill hatchOffsetFill = new LORDERIAHatchExPatternOffSetFill();
					hatchOffsetFill.OffSetGap = paramVal[2];
					if (patternType == 6) // outline filling
					{
						hatchOffsetFill.Direction = HatchOffsetStyle.OutToInward;
					}
					else  // helix
					{
						hatchOffsetFill.Direction = HatchOffsetStyle.InwardToOut;
					}
					hatchNodeList.Add(new HatchNode(hatchStyle , hatchOffsetFill));
					break;
			}
		}

		/// <summary>
		/// TTFImporter turns the pending text into shapes and fills boundaryCoord, from which width
		/// and height are taken. The shapes are then rotated by -AngleRel and placed at the current
		/// position according to the alignment, and added to the document. If the alignment type is
		/// none of the three handled, no shapes are added. scaleValX and scaleValY stay 1.
		/// </summary>
		private void WriteString (string textString)
		{
			TTFImporter ttfImport	= new TTFImporter();
			float[] boundaryCoord	= new float[8];
			double scaleValX		= 1;
			double scaleValY		= 1;

			//Get the shapes to be written as Text. 
			ArrayList lstOfShapes	= ttfImport.ImportTTF(torridorText, CurrentSettings.TorridorTextMode, boundaryCoord, CurrentSettings.ScaleX, CurrentSettings.ScaleY);

			double width	= boundaryCoord[2] - boundaryCoord[0];
			double height	= boundaryCoord[7] - boundaryCoord[1];

			CurrentSettings.Clone(CurrentSettings.PtCurrent);

			// For mirrored text, the insertion point is first shifted by the text height (MirrorY)
			// or, for right alignment, by the width (MirrorX), so the mirrored shapes cover the
			// same area.
			if(CurrentSettings.TorridorTextMode == TextMode.MirrorY)
				CurrentSettings.UpdateCurrentPosition(0, -height);

			if(torridorText.Alignment.AlignmentType == AlignDirection.ToRight && CurrentSettings.TorridorTextMode == TextMode.MirrorX)
				CurrentSettings.UpdateCurrentPosition(-width , 0);

			LORDERIAPointEx basePoint = new LORDERIAPointEx(0,0);

			// Justify Text
			if(torridorText.Alignment.AlignmentType == AlignDirection.ToRight)
			{
				if(torridorText.Alignment.AlignmentValue > width || torridorText.Alignment.AlignmentValue == 0)
				{				
					for(int i = 0 ; i < lstOfShapes.Count ; i++)
					{
						LORDERIAEntity etyTemp		= (LORDERIAEntity)lstOfShapes[i];
						etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
						etyTemp.SetNewPos(basePoint,CurrentSettings.PtCurrent);
						iEtyCreate.AddToList(ref etyTemp);			
					}
				}
				else
				{
					double scaleFac	= torridorText.Alignment.AlignmentValue/width;

					for(int i = 0 ; i < lstOfShapes.Count ; i++)
					{
						LORDERIAEntity etyTemp		= (LORDERIAEntity)lstOfShapes[i];
						etyTemp.SetNewScaleFac(scaleFac*scaleValX,scaleValY);
						etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
						etyTemp.SetNewPos(basePoint,CurrentSettings.PtCurrent);
						iEtyCreate.AddToList(ref etyTemp);			
					}
				}
			}
			// Left alignment first moves the current position left by the drawn width, so the text
			// ends at the original point; the move persists after the call. Example: width 40 and
			// value 20 give scale 0.5 and a shift of -20.
			if(torridorText.Alignment.AlignmentType == AlignDirection.ToLeft)
			{
				if(torridorText.Alignment.AlignmentValue > width || torridorText.Alignment.AlignmentValue == 0)
				{				
					CurrentSettings.UpdateCurrentPosition(-width , 0);
					for(int i = 0 ; i < lstOfShapes.Count ; i++)
					{
						LORDERIAEntity etyTemp		= (LORDERIAEntity)lstOfShapes[i];
						etyTemp.SetNewScaleFac(scaleValX,scaleValY);
						etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
						etyTemp.SetNewPos(basePoint,CurrentSettings.PtCurrent);
						iEtyCreate.AddToList(ref etyTemp);			
					}
				}
				else
				{
					double scaleFac	= torridorText.Alignment.AlignmentValue/width;
					CurrentSettings.UpdateCurrentPosition(-width*scaleFac , 0);
					for(int i = 0 ; i < lstOfShapes.Count ; i++)
					{
						LORDERIAEntity etyTemp		= (LORDERIAEntity)lstOfShapes[i];
						etyTemp.SetNewScaleFac(scaleFac*scaleValX,scaleValY);
						etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
						etyTemp.SetNewPos(basePoint,CurrentSettings.PtCurrent);
						iEtyCreate.AddToList(ref etyTemp);			
					}
				}
			}
			// Centre alignment shifts left by half the drawn width, so the text is centred on the
			// current point; width 40 and value 20 shift by -10.
			if(torridorText.Alignment.AlignmentType == AlignDirection.ToCenter)
			{
				double halfWidth	= width/2;
				if(torridorText.Alignment.AlignmentValue > width || torridorText.Alignment.AlignmentValue == 0)
				{				
					CurrentSettings.UpdateCurrentPosition(-halfWidth , 0);
					for(int i = 0 ; i < lstOfShapes.Count ; i++)
					{
						LORDERIAEntity etyTemp		= (LORDERIAEntity)lstOfShapes[i];
						etyTemp.SetNewScaleFac(scaleValX,scaleValY);
						etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
						etyTemp.SetNewPos(basePoint,CurrentSettings.PtCurrent);
						iEtyCreate.AddToList(ref etyTemp);			
					}
				}
				else
				{
					double scaleFac			= torridorText.Alignment.AlignmentValue/width;
					double newHalfWidth		= scaleFac*width/2;

					CurrentSettings.UpdateCurrentPosition(-newHalfWidth , 0);

					for(int i = 0 ; i < lstOfShapes.Count ; i++)
					{
						LORDERIAEntity etyTemp		= (LORDERIAEntity)lstOfShapes[i];
						etyTemp.SetNewScaleFac(scaleFac*scaleValX,scaleValY);
						etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
						etyTemp.SetNewPos(basePoint,CurrentSettings.PtCurrent);
						iEtyCreate.AddToList(ref etyTemp);			
					}
				}
			}

			// Mirrored text with left or centre alignment moves the current position by a further
			// width.
			if(torridorText.Alignment.AlignmentType != AlignDirection.ToRight && CurrentSettings.TorridorTextMode == TextMode.MirrorX)
				CurrentSettings.UpdateCurrentPosition(-width , 0);

			// A fresh text object drops alignment, font, style, spacing, slant and hatch, so those
			// commands apply to one straight string. Only the height is restored, from
			// CurrentSettings.Height, or 1 when it is -1.
			torridorText = new ETLGCMText();
			if(CurrentSettings.Height != -1) torridorText.TextHeight = CurrentSettings.Height;
			else torridorText.TextHeight = 1;
		}

		/// <summary>
		/// Builds the reversed string one character at a time from the end.
		/// </summary>
		private string Reverse(string s)
		{
			string r = "";
            for (int i = s.Length - 1; i >= 0; i--)
			{
				r += s[i];
			}
			return r;
		}

		//	Writting Ring Text Clock Wise
		private void WriteRingTextCW (string textString)
		{
			TTFImporter ttfImport	= new TTFImporter();
			float[] boundaryCoord	= new float[8];
			LORDERIAPointEx basePoint	= new LORDERIAPointEx(0,0);
			double xPos				= CurrentSettings.PtCurrent.X;
			double yPos				= CurrentSettings.PtCurrent.Y;
			double radius			= CurrentSettings.Radius;
			ArrayList lstOfShapes	= new ArrayList();
			
			double startAngle		= 360 - CurrentSettings.AngleRel;

			double pos				= startAngle;

			// Measure the whole text.
			ttfImport.ImportTTF(torridorText, CurrentSettings.TorridorTextMode, boundaryCoord, CurrentSettings.ScaleX, CurrentSettings.ScaleY);

			double textWidth		= (boundaryCoord[2] - boundaryCoord[0]);
			double textHeight		= boundaryCoord[5] - boundaryCoord[1];

			// Check if Angle of alignment is provided.. If not take total circle...			
			if(CurrentSettings.RingText.AlignmentAngle > 360)CurrentSettings.RingText.AlignmentAngle = 360;
			
			double alignmentAngle	= CurrentSettings.RingText.AlignmentAngle*radius*Math.PI/180;
			double scaleFac			= 1;

			if(textWidth > alignmentAngle)
			{
				scaleFac			= alignmentAngle/textWidth;
			}
			
			// Each character is given an angle before and after it of acos(r / sqrt(r^2 + w^2/4)),
			// half the angle its width subtends at the centre, negative here so the text runs
			// clockwise. Example: r = 10 and w = 2 give about 5.71 degrees. Its corner (x - w/2, y
			// + r) is rotated about the centre by the running angle; Ring_MirrorY moves it one
			// text height further out.
			for(int i = 0; i<torridorText.TextString.Length; i++)
			{
				ArrayList chrAsEntity	= new ArrayList();
				chrAsEntity				= ttfImport.ImportCharacter(i , torridorText, CurrentSettings.TorridorTextMode , boundaryCoord  , CurrentSettings.ScaleX, CurrentSettings.ScaleY);
				textWidth				= (boundaryCoord[2] - boundaryCoord[0])*scaleFac;
				
				double lineLen			= Math.Sqrt(radius*radius + (textWidth*textWidth)/4);
				double alpha			= -Math.Acos(radius/lineLen)*180/Math.PI;
				
				double xTemp			= xPos -textWidth/2;
				double height			= boundaryCoord[5];
				double heightY			= boundaryCoord[1];
				double yTemp			= yPos+(radius);
				if(CurrentSettings.TorridorTextMode == TextMode.Ring_MirrorY) 
					yTemp			= yPos + radius + textHeight;

				pos						= pos + alpha;

				LORDERIAPointEx curPoints	= new LORDERIAPointEx();
				curPoints				= new LORDERIAPointEx(xTemp, yTemp);

				Rotate(ref curPoints , new LORDERIAPointEx(xPos , yPos) , pos);

				for(int j = 0; j<chrAsEntity.Count; j++)
				{
					LORDERIAEntity etyTemp		= (LORDERIAEntity)chrAsEntity[j];

					etyTemp.SetNewScaleFac(scaleFac , 1);
					etyTemp.SetNewAngle(pos);
					etyTemp.SetNewPos(basePoint,curPoints);
					lstOfShapes.Add(etyTemp);			
				}
				pos						= pos + alpha;
			}
			// angleVariation is the total sweep, pos minus the start angle. MARK_CENTER rotates
			// every shape about the centre by minus half the sweep, and MARK_LEFT by minus the
			// whole sweep, each done as move to origin, rotate, move back. Other alignments leave
			// the shapes as laid out.
			double angleVariation		= pos - 360 + CurrentSettings.AngleRel;
			for(int i = 0 ; i < lstOfShapes.Count ; i++)
			{
				LORDERIAEntity etyTemp	= (LORDERIAEntity)lstOfShapes[i];
				
				if(CurrentSettings.RingText.Alignment == RingTextAlignment.MARK_CENTER)
				{
					etyTemp.SetNewPos(new LORDERIAPointEx(xPos , yPos) , basePoint);
					etyTemp.SetNewAngle(-angleVariation/2);
					etyTemp.SetNewPos(basePoint , new LORDERIAPointEx(xPos , yPos));
				}

				else if(CurrentSettings.RingText.Alignment == RingTextAlignment.MARK_LEFT)
				{
					etyTemp.SetNewPos(new LORDERIAPointEx(xPos , yPos) , basePoint);
					double endAngle = -angleVariation;
					etyTemp.SetNewAngle(endAngle);
					etyTemp.SetNewPos(basePoint , new LORDERIAPointEx(xPos , yPos));
				}
					
				iEtyCreate.AddToList(ref etyTemp);
			}
		}

		//	Writting Ring Text Counter Clock Wise
		private void WriteRingTextCCW(string textString)
		{
			TTFImporter ttfImport				= new TTFImporter();
			float[] boundaryCoord				= new float[8];
			LORDERIAPointEx ptInsertion				= new LORDERIAPointEx(0,0);
			double xPos							= CurrentSettings.PtCurrent.X;
			double yPos							= CurrentSettings.PtCurrent.Y;
			double radius						= CurrentSettings.Radius;
			ArrayList lstOfShapes				= new ArrayList();
			double startAngle					= 360 - (180 + CurrentSettings.AngleRel);
			double pos							= startAngle;
			// Measure the whole text.
			ttfImport.ImportTTF(torridorText, CurrentSettings.TorridorTextMode, boundaryCoord, CurrentSettings.ScaleX, CurrentSettings.ScaleY);
			double textWidth					= (boundaryCoord[2] - boundaryCoord[0]);
			
			double textHeight					= boundaryCoord[5] - boundaryCoord[1];
			// Check if Angle of alignment is provided.. If not take total circle...			
			if(CurrentSettings.RingText.AlignmentAngle > 360)			CurrentSettings.RingText.AlignmentAngle = 360;
			
			double alignmentAngle				= CurrentSettings.RingText.AlignmentAngle*radius*Math.PI/180;
			double scaleFac						= 1;
			if(textWidth > alignmentAngle)		scaleFac = alignmentAngle/textWidth;		
			
			for(int i = 0; i < torridorText.TextString.Length; i++)
			{
				ArrayList chrAsEntity			= new ArrayList();
				chrAsEntity						= ttfImport.ImportCharacter(i, torridorText, CurrentSettings.TorridorTextMode, boundaryCoord, CurrentSettings.ScaleX, CurrentSettings.ScaleY);
				textWidth						= (boundaryCoord[2] - boundaryCoord[0])*scaleFac;				
				double lineLen					= Math.Sqrt(radius*radius + (textWidth*textWidth)/4);
				double alpha					= Math.Acos(radius/lineLen)*180/Math.PI;					
				double xTemp					= xPos -textWidth/2;
				double height					= boundaryCoord[5];
				double heightY					= boundaryCoord[1];
				double yTemp					= yPos - radius;
				if(CurrentSettings.TorridorTextMode == TextMode.Ring_MirrorY) 
					yTemp						= yPos - radius - textHeight;
				pos								= pos + alpha;				
				LORDERIAPointEx curPoints			= new LORDERIAPointEx();
				// The corner is moved a further text height from the centre, using
				// CurrentSettings.Height, or 1 when that is -1.
				if(CurrentSettings.Height != -1) 
					curPoints					= new LORDERIAPointEx(xTemp, yTemp - CurrentSettings.Height);
				else
					curPoints					= new LORDERIAPointEx(xTemp, yTemp - 1);

				Rotate(ref curPoints , new LORDERIAPointEx(xPos , yPos) , pos);

				for(int j = 0; j<chrAsEntity.Count; j++)
				{
					LORDERIAEntity etyTemp			= (LORDERIAEntity)chrAsEntity[j];
					etyTemp.SetNewScaleFac(scaleFac , 1);
					etyTemp.SetNewAngle(pos);
					etyTemp.SetNewPos(ptInsertion,curPoints);
					lstOfShapes.Add(etyTemp);
				}
				pos						= pos + alpha;
			}
			double angleVariation		= pos - startAngle;
			for(int i = 0 ; i < lstOfShapes.Count ; i++)
			{
				LORDERIAEntity etyTemp		= (LORDERIAEntity)lstOfShapes[i];
				
				if(CurrentSettings.RingText.Alignment == RingTextAlignment.MARK_CENTER)
				{
					etyTemp.SetNewPos(new LORDERIAPointEx(xPos , yPos) , ptInsertion);
					etyTemp.SetNewAngle(-angleVariation/2);
					etyTemp.SetNewPos(ptInsertion , new LORDERIAPointEx(xPos , yPos));
				}

				else if(CurrentSettings.RingText.Alignment == RingTextAlignment.MARK_LEFT)
				{
					etyTemp.SetNewPos(new LORDERIAPointEx(xPos , yPos) , ptInsertion);
					double endAngle		= -angleVariation;
					etyTemp.SetNewAngle(endAngle);
					etyTemp.SetNewPos(ptInsertion , new LORDERIAPointEx(xPos , yPos));
				}					
				iEtyCreate.AddToList(ref etyTemp);
			}
			CurrentSettings.CcwRingMarking = false;//resetting this
		}

		/// <summary>
		/// Rotates a point about another by moving it to the origin, rotating and moving it back;
		/// an angle of exactly 0 returns at once.
		/// </summary>
		private void Rotate(ref LORDERIAPointEx point , LORDERIAPointEx aboutPoint , double angle)
		{
			if (angle == 0) return;
			Translate(ref point , new LORDERIAPointEx(-aboutPoint.X , -aboutPoint.Y));
			Rotate(ref point, angle);
			Translate(ref point , new LORDERIAPointEx(aboutPoint.X , aboutPoint.Y));
		}

		/// <summary>
		/// Rotates counter-clockwise about the origin by an angle in degrees and replaces the point
		/// with a new object, hence the ref; (1,0) by 90 degrees gives about (0,1).
		/// </summary>
		private void Rotate (ref LORDERIAPointEx point, double angle)
		{
			// assumption: initial angle = 0;
			LORDERIAPointEx temp = new LORDERIAPointEx();
			double rads	= (angle*Math.PI/180);
			
			temp.X = (point.X*Math.Cos( rads )) -
				(point.Y*Math.Sin( rads ));

			temp.Y = (point.X*Math.Sin( rads )) +
				(point.Y*Math.Cos( rads ));

			point = temp;				
		}

		/// <summary>
		/// Replaces the point with a new one offset by distance.
		/// </summary>
		private void Translate (ref LORDERIAPointEx point, LORDERIAPointEx distance)
		{
			point = new LORDERIAPointEx(point.X + distance.X ,  point.Y + distance.Y);
		}

		/// <summary>
		/// Same rotation about a point, for separate X and Y values written back through ref.
		/// </summary>
		private void Rotate(ref double valx , ref double valy , double abtx, double abty ,double ang)
		{
			LORDERIAPointEx pt		= new LORDERIAPointEx(valx,valy);
			LORDERIAPointEx aboutPt	= new LORDERIAPointEx(abtx,abty);
			Rotate(ref pt, aboutPt, ang);
			valx				= pt.X;
			valy				= pt.Y;
		}

		/// <summary>
		/// Every item must be an LORDERIALine, or the cast throws.
		/// </summary>
		private void Move(ref ArrayList listOfLines , double mx , double my)
		{
			for(int i=0 ; i<listOfLines.Count ; i++)
			{
				LORDERIALine tempLine = (LORDERIALine)listOfLines[i];
				Move(ref tempLine , mx , my);
			}
		}

		/// <summary>
		/// Adds mx and my to the point objects returned by StartPoint and EndPoint.
		/// </summary>
		private void Move(ref LORDERIALine line, double mx, double my)
		{
			LORDERIAPointEx ptTemp = line.StartPoint;
			ptTemp.X = ptTemp.X + mx;
			ptTemp.Y = ptTemp.Y + my;

			ptTemp = line.EndPoint;
			ptTemp.X = ptTemp.X + mx;
			ptTemp.Y = ptTemp.Y + my;
		}
		
		/// <summary>
		/// Appends every pattern defined under the given style number to the text object, the text
		/// list and the logo list. An unknown number, or no HATCHSTYLE yet, adds nothing.
		/// </summary>
		private void UpdateCurrentHatchParametersForText(string sLine)
		{
			double[] val			= ReadDoubles(sLine , 1, 1);
			int hatchStyle			= (int)val[0];

			if(hatchNodeList != null)
			{
				for(int i = 0 ; i < hatchNodeList.Count ; i++)
				{
					HatchNode hNode = (HatchNode)hatchNodeList[i];
					if(hNode.NodeID == hatchStyle)
					{
						torridorText.HatchExPatternList.Add(hNode.HatchPattern);
						hatchListForTEXT.Add(hNode.HatchPattern);
						hatchListForLOGO.Add(hNode.HatchPattern);
					}
				}
			}
		}

		/// <summary>
		/// Applies the first slant entry whose font is the current font; with no match the text
		/// keeps its previous slant.
		/// </summary>
		private void UpdateCurrentSlantAngle()
		{
			if (CurrentSettings.SlantAngleList.Count == 0)
				return ;

			int count = CurrentSettings.SlantAngleList.Count;

			for(int i = 0; i < count; i++)
			{
				SlantAngleNode sNode = (SlantAngleNode)CurrentSettings.SlantAngleList[i];
				if (sNode.FontNo == CurrentFontId) 
				{
					torridorText.SlantAngle = sNode.sAngle;
					return;				
				}
			}
		}

		/// <summary>
		/// Records the font number even when it is not found, then takes the first include with
		/// that number and type. A "null" file name shows an error box. Otherwise the face and text
		/// type are set, and with no match the face stays unchanged. Slant is not re-applied here;
		/// only SLANTF calls UpdateCurrentSlantAngle.
		/// </summary>
		private void UpdateCurrentFont(string sLine , IncludeType currentFontType)
		{
			double[] val	= ReadDoubles(sLine , 1, 1);
			int fontNumber	= (int)val[0];
			CurrentFontId   = fontNumber;
			if( includesFileList != null)
			{
				EN_TTFFontStyle tmpFontStyle;
				foreach (IncludeNode inNode in includesFileList)
				{
					if(inNode.NodeNumber == fontNumber && inNode.Type == currentFontType)
					{
						if(inNode.FileName == "null") // for a dummy entry
						{
							System.Windows.Forms.MessageBox.Show("Specified Font No "+fontNumber.ToString() +" not found.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
							break;
						}
						if(torridorText.FontStyle != EN_TTFFontStyle.TTF_BOLD && torridorText.FontStyle != EN_TTFFontStyle.TTF_ITALIC)
						{
							tmpFontStyle = torridorText.FontStyle;
						}
						torridorText.FontFace = inNode.FileName;
						if(currentFontType == IncludeType.FontTypeTTF)
						{
							torridorText.TextType = EN_TTFTextTypes.TTF;
							break;
						}
						else if(currentFontType == IncludeType.FontTypeStadard)
						{
							torridorText.TextType = EN_TTFTextTypes.STANDARD;
							break;
						}
						else if(currentFontType == IncludeType.FontTypeAlternate)
						{
							torridorText.TextType = EN_TTFTextTypes.ALT;
							break;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Takes the first logo include with the given number, whatever its logo type, and reads it
		/// with LOGOReader into a scratch document. All its entities are then scaled, mirrored if
		/// the mode says so, rotated by -AngleRel and moved to the current position. The BF mode
		/// then decides what is emitted. A missing logo or a failed read shows an error box. The
		/// text mode returns to Normal in every case.
		/// </summary>
		private void DoLogo(string sLine, bool realLogo)
		{
			double[] val			= ReadDoubles(sLine , 1, 1);
			int logoNumber			= (int)val[0];
			string logFileName		= "null"; 

			if(includesFileList != null)
			{
				foreach (IncludeNode inNode in includesFileList)
				{
					if(inNode.NodeNumber == logoNumber && (inNode.Type == IncludeType.LogoTypeBigLogo || inNode.Type == IncludeType.LogoTypeLogo || inNode.Type == IncludeType.LogoTypeRealLogo))
					{
						logFileName	= inNode.FileName;
						break;
					}
				}
			}
			if(logFileName == "null") // Logo does not exist
			{
				System.Windows.Forms.MessageBox.Show("Specified Logo No "+logoNumber.ToString() +" not found.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			else
			{
				LOGOReader logoReader	= new LOGOReader();
				EntityDocument dummyDoc	= new EntityDocument();
				IEntityCreate dummyDocInterface	= dummyDoc;
				IEntityDocumentAccess dummyDocAccess = dummyDoc;
				logoReader.SetDocumentInterface(dummyDocInterface);

				bool readVal	= logoReader.Read(logFileName);
				ArrayList totalEntities	= new ArrayList();
				if(readVal)
				{
					ArrayList listOfEntities	= new ArrayList();
					ArrayList lstOfLayer		= dummyDocAccess.GetObjectList(EN_ListType.LAYER);

					foreach(LORDERIALayer lyr in lstOfLayer)
					{
						listOfEntities.AddRange(lyr.EntityList);
					}

					LORDERIAPointEx minPt	= new LORDERIAPointEx(0 ,0);
					LORDERIAPointEx maxPt	= new LORDERIAPointEx(0 , 0);
					// Extents over all layers give the logo height that sizes non-real logos.
					LORDERIAUtility.FindExtents(listOfEntities, minPt, maxPt);

					double logoy		= maxPt.Y - minPt.Y;
					double logox		= maxPt.X;
					double logox0		= minPt.X;
					double scaleFac		= 1;
					// Example: Height 5 and a logo spanning 20 in Y give scaleFac 0.25; with
					// ScaleX 1.2 the X scale becomes 0.3.
					if(!realLogo)	scaleFac = CurrentSettings.Height/logoy;
					double newScaleX	= scaleFac * CurrentSettings.ScaleX;
					double newScaleY	= scaleFac * CurrentSettings.ScaleY;

					// The first layer must hold at least one entity, or the cast or index throws
					// before anything is added, and the line is skipped.
					ArrayList lstEty	= ((LORDERIALayer)lstOfLayer[0]).EntityList;
					LORDERIAEntity ent1		= (LORDERIAEntity)lstEty[0];
					LORDERIAPointEx baseAlign= new LORDERIAPointEx(0 ,0);

					LORDERIAUtility.GetEndPoints(ent1, minPt, maxPt);
					if(CurrentSettings.TorridorTextMode == TextMode.Normal)
					{
						foreach(LORDERIALayer lyr in  lstOfLayer)
						{
							foreach(LORDERIAEntity ety in lyr.EntityList)
							{
								ety.SetNewScaleFac(newScaleX, newScaleY);
								ety.SetNewAngle(-CurrentSettings.AngleRel);
								ety.SetNewPos(baseAlign,CurrentSettings.PtCurrent);
								totalEntities.Add(ety);
							}
						}
					}
					else if(CurrentSettings.TorridorTextMode == TextMode.MirrorX || CurrentSettings.TorridorTextMode == TextMode.Ring_MirrorX)
					{
						foreach(LORDERIALayer lyr in  lstOfLayer)
						{
							foreach(LORDERIAEntity ety in lyr.EntityList)
							{
								ety.SetNewScaleFac(newScaleX, newScaleY);
								this.GetMirroredXEntity(ety);
								ety.SetNewAngle(-CurrentSettings.AngleRel);
								ety.SetNewPos(baseAlign,CurrentSettings.PtCurrent);
								totalEntities.Add(ety);
							}
						}
					}
					else if(CurrentSettings.TorridorTextMode == TextMode.MirrorY || CurrentSettings.TorridorTextMode == TextMode.Ring_MirrorY)
					{
						foreach(LORDERIALayer lyr in  lstOfLayer)
						{
							foreach(LORDERIAEntity ety in lyr.EntityList)
							{
								ety.SetNewScaleFac(newScaleX, newScaleY);
								this.GetMirroredYEntity(ety);
								ety.SetNewAngle(-CurrentSettings.AngleRel);
								ety.SetNewPos(baseAlign,CurrentSettings.PtCurrent);
								totalEntities.Add(ety);
							}
						}
					}
					double[] boundary = { minPt.X , minPt.Y , maxPt.X , maxPt.Y };

					// Outline modes add the transformed entities first; HATCH_OUTLINE adds the
					// hatch first and the outlines after. Any other BF value adds nothing.
					if (currentBFtype == EN_ReturnType.OUTLINE_ONLY || currentBFtype == EN_ReturnType.OUTLINE_HATCH)
					{
						for(int i = 0 ; i < totalEntities.Count ; i++)
						{
							LORDERIAEntity etyTemp = (LORDERIAEntity)totalEntities[i];
							iEtyCreate.AddToList(ref etyTemp);
						}
					}
						
					if(currentBFtype == EN_ReturnType.HATCH_ONLY || currentBFtype == EN_ReturnType.OUTLINE_HATCH)
					{
						this.HatchEntity(logFileName, boundary, baseAlign, logoy, newScaleX, newScaleY, realLogo);
					}
					else if(currentBFtype == EN_ReturnType.HATCH_OUTLINE)
					{
						this.HatchEntity(logFileName, boundary, baseAlign, logoy, newScaleX, newScaleY, realLogo);
						for(int i = 0 ; i < totalEntities.Count ; i++)
						{
							LORDERIAEntity etyTemp = (LORDERIAEntity)totalEntities[i];
							iEtyCreate.AddToList(ref etyTemp);
						}
					}
				}
				else
					System.Windows.Forms.MessageBox.Show("Error reading the logo","Error" , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Error);
			}
			CurrentSettings.TorridorTextMode = TextMode.Normal;
		}

		/// <summary>
		/// Negates Y in place. For arcs, each parameter t becomes 2*pi - t with start and end
		/// swapped: start 0 and end pi/2 become 3*pi/2 and 2*pi. Types other than polyline, arc,
		/// line and circle throw.
		/// </summary>
		private void GetMirroredYEntity(LORDERIAEntity ety)
		{
			if(ety.EntityType == EN_EntityType.POLYLINE)
			{
				LORDERIAPolyLine etyL  = (LORDERIAPolyLine)ety;
				for(int i = 0  ; i < etyL.VerticesAray.Count  ; i++)
				{
					LORDERIAVertex vtx	= (LORDERIAVertex)etyL.VerticesAray[i];
					vtx.Vertex.Y = -vtx.Vertex.Y;
				}
			}
			else if(ety.EntityType == EN_EntityType.ARC)
			{
				LORDERIAArc arc		= (LORDERIAArc)ety;
				arc.CenterPoint.Y = -arc.CenterPoint.Y;
				double sParam	= arc.StartParam;
				double eParam	= arc.EndParam;
				arc.StartParam	= 2*Math.PI - eParam;
				arc.EndParam	= 2*Math.PI - sParam;
			}
			else if(ety.EntityType == EN_EntityType.LINE)
			{
				LORDERIALine line	= (LORDERIALine)ety;
				line.StartPoint.Y = -line.StartPoint.Y;
				line.EndPoint.Y  = -line.EndPoint.Y;
			}
			else if(ety.EntityType == EN_EntityType.CIRCLE)
			{
				LORDERIACircle circle = (LORDERIACircle)ety;
				circle.CenterPoint.Y = -circle.CenterPoint.Y;
			}
			else 
				throw new Exception("Not implemented");
		}

		/// <summary>
		/// Returns a Clone of the first vertex, arc or circle centre, or line start, so the caller
		/// can change it without moving the entity; other types throw.
		/// </summary>
		private LORDERIAPointEx GetFirstPoint(LORDERIAEntity ety)
		{
			LORDERIAPointEx firstPoint	= new LORDERIAPointEx(0, 0, 0);

			if (ety.EntityType == EN_EntityType.POLYLINE)
			{
				LORDERIAPolyLine polyline	= (LORDERIAPolyLine)ety;
				LORDERIAVertex vetex			= (LORDERIAVertex)polyline.VerticesAray[0];
				firstPoint				= vetex.Vertex;
			}
			else if (ety.EntityType == EN_EntityType.ARC)
			{
				LORDERIAArc arc				= (LORDERIAArc)ety;
				firstPoint				= arc.CenterPoint;
			}
			else if (ety.EntityType == EN_EntityType.LINE)
			{
				LORDERIALine line			= (LORDERIALine)ety;
				firstPoint				= line.StartPoint;
			}
			else if (ety.EntityType == EN_EntityType.CIRCLE)
			{
				LORDERIACircle circle		= (LORDERIACircle) ety;
				firstPoint				= circle.CenterPoint;
			}
			else 
				throw new Exception("Not implemented");

			return (LORDERIAPointEx)firstPoint.Clone();
		}

		// Here alignment means moving the X's to -X's
		private void GetMirroredXEntity(LORDERIAEntity ety)
		{
			if(ety.EntityType == EN_EntityType.POLYLINE)
			{
				LORDERIAPolyLine etyL  = (LORDERIAPolyLine)ety;
				for(int i = 0  ; i < etyL.VerticesAray.Count  ; i++)
				{
					LORDERIAVertex vtx	= (LORDERIAVertex)etyL.VerticesAray[i];
					vtx.Vertex.X = -vtx.Vertex.X;
				}
			}
			else if(ety.EntityType == EN_EntityType.ARC)
			{
				LORDERIAArc arc		= (LORDERIAArc)ety;
				arc.CenterPoint.X = -arc.CenterPoint.X;
				double sParam	= arc.StartParam;
				double eParam	= arc.EndParam;
				arc.StartParam	= Math.PI - eParam;
				arc.EndParam	= Math.PI - sParam;
			}
			else if(ety.EntityType == EN_EntityType.LINE)
			{
				LORDERIALine line	= (LORDERIALine)ety;
				line.StartPoint.X = -line.StartPoint.X;
				line.EndPoint.X  = -line.EndPoint.X;
			}
			else if(ety.EntityType == EN_EntityType.CIRCLE)
			{
				LORDERIACircle circle = (LORDERIACircle)ety;
				circle.CenterPoint.X = -circle.CenterPoint.X;
			}
			else 
				throw new Exception("Not implemented");
		}

		/// <summary>
		/// Hatches the logo file with the patterns gathered by STYLE: non-real logos are sized by
		/// CurrentSettings.Height, and real ones by the extent height. The logo list is emptied
		/// afterwards, so each hatched logo needs its own STYLE.
		/// </summary>
		private void HatchEntity(string fileName, double[] boundary, LORDERIAPointEx baseP,double logoHeight, double scaleValX, double scaleValY, bool realLogo)
		{	
			if(hatchListForLOGO != null)
			{
				ArrayList hatchedEty1 = null;
				if (!realLogo)
				{
					hatchedEty1 = ImportLOGOHatch(fileName, hatchListForLOGO , boundary, (float)CurrentSettings.Height , scaleValX , scaleValY, baseP);
				}
				else
				{
					hatchedEty1 = ImportLOGOHatch(fileName, hatchListForLOGO , boundary, logoHeight , scaleValX , scaleValY, baseP);
				}
				for(int i = 0 ; i < hatchedEty1.Count ; i++)
				{
					LORDERIAEntity etyTemp = (LORDERIAEntity)hatchedEty1[i];
					iEtyCreate.AddToList(ref etyTemp);
				}
			}
			hatchListForLOGO = new ArrayList(); // Needed for different patterns for LOGO and Text
		}

		/// <summary>
		/// Runs the native hatching sequence: add the logo outline, register the patterns, hatch,
		/// copy the result, then free and clear the native data. The result is converted to shapes,
		/// and each is moved from alignmentPt to the origin, scaled, mirrored per text mode,
		/// rotated by -AngleRel and placed at the current position, as the outlines are. The list
		/// is returned for the caller to add.
		/// </summary>
		public ArrayList ImportLOGOHatch(string fileName , ArrayList hatchPatterns, double[] boundary, double height , double scaleValX , double scaleValY, LORDERIAPointEx alignmentPt)
		{		
			IntPtr bufferPtr		= IntPtr.Zero;
			int sizeOfPolyLine		= 0;
			HatchingImports.AddLogo(fileName , (float)height );
			// Add Hatch Patterns
			this.AddHatchPatterns(hatchPatterns);
			bufferPtr				= HatchingImports.DoHatch (ref sizeOfPolyLine  , 1000  );
			int[] bufferPtrArray	= new int[sizeOfPolyLine];
			// Copying sizeOfPolyLine ints into a managed array lets DeleteHatchData free the
			// native buffer before conversion.
			System.Runtime.InteropServices.Marshal.Copy(bufferPtr , bufferPtrArray , 0 , sizeOfPolyLine);
			HatchingImports.DeleteHatchData(bufferPtr) ; // to free the memory
			HatchingImports.ClearAll();//To clear hatch patterns
			TTFImporter ttfImport	= new TTFImporter();
			ArrayList convertedHatch		= ttfImport.ConvertCBNtoShapes(bufferPtrArray , sizeOfPolyLine , 0.001 , 0.001);
			double height1				= boundary[3];
			double heightY				= boundary[1];
            // Scaling & Translatign
			LORDERIAPointEx startPoint		= new LORDERIAPointEx( boundary[0] , boundary[1]);
			LORDERIAPointEx ptInsertion		= new LORDERIAPointEx(0 , 0);

			if(CurrentSettings.TorridorTextMode == TextMode.Normal)
			{
				for(int i = 0 ; i < convertedHatch.Count ; i++)
				{
					LORDERIAEntity etyTemp			= (LORDERIAEntity)convertedHatch[i];
					etyTemp.SetNewPos(alignmentPt,ptInsertion);
					etyTemp.SetNewScaleFac(scaleValX , scaleValY);
					etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
					etyTemp.SetNewPos(ptInsertion,CurrentSettings.PtCurrent);
				}
			}
			else
			{
                if (CurrentSettings.TorridorTextMode == TextMode.MirrorX || CurrentSettings.TorridorTextMode == TextMode.Ring_MirrorX)
                {
                    for (int i = 0; i < convertedHatch.Count; i++)
                    {
                        LORDERIAEntity etyTemp = (LORDERIAEntity)convertedHatch[i];
                        etyTemp.SetNewPos(alignmentPt, ptInsertion);
                        etyTemp.SetNewScaleFac(scaleValX, scaleValY);
                        this.GetMirroredXEntity(etyTemp);
                        etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
                        etyTemp.SetNewPos(ptInsertion, CurrentSettings.PtCurrent);
                    }
                }
                else if (CurrentSettings.TorridorTextMode == TextMode.MirrorY || CurrentSettings.TorridorTextMode == TextMode.Ring_MirrorY)
                {
                    for (int i = 0; i < convertedHatch.Count; i++)
                    {
                        LORDERIAEntity etyTemp = (LORDERIAEntity)convertedHatch[i];
                        etyTemp.SetNewPos(alignmentPt, ptInsertion);
                        etyTemp.SetNewScaleFac(scaleValX, scaleValY);
                        this.GetMirroredYEntity(etyTemp);
                        etyTemp.SetNewAngle(-CurrentSettings.AngleRel);
                        etyTemp.SetNewPos(ptInsertion, CurrentSettings.PtCurrent);
                    }
                }
			}

			return convertedHatch;
		}

		/// <summary>
		/// Registers each pattern with the native hatcher according to its HatchType. Line patterns
		/// pass margin, spacing and angle as UNI_DIRECTIONAL; offset and helix patterns pass their
		/// gaps. Patterns of any other type are ignored.
		/// </summary>
		public void AddHatchPatterns(ArrayList hatchPatternList)
		{
			for(int i=0  ;i < hatchPatternList.Count ;i++)
			{
				if( ((LORDERIAHatchExPattern)hatchPatternList[i]).HatchType == HatchPatternType.Line)
				{
					LORDERIAHatchExPatternLine lineHatch = (LORDERIAHatchExPatternLine)hatchPatternList[i];
					float safetyMargin	= (float)lineHatch.SafetyMargin;
					float spaceValue	= (float)lineHatch.SpaceValue;	
					HatchingImports.AddHatchPatternLineEx(safetyMargin , EN_BorderGapDirection.INWARD , spaceValue , (float)lineHatch.Angle , 0 , 0 , EN_HatchStyle.UNI_DIRECTIONAL ,EN_Bool.LORDERIA_FALSE , EN_OffsetAlgorithm.DIRECT_OFFSET , EN_OffsetCornerStyle.SHARP , 0 ,0 );

				}
				else if(((LORDERIAHatchExPattern)hatchPatternList[i]).HatchType == HatchPatternType.OffsetFill)
				{
					LORDERIAHatchExPatternOffSetFill lineHatch = (LORDERIAHatchExPatternOffSetFill)hatchPatternList[i];					
					float offSetGap		= (float)lineHatch.OffSetGap;					
					HatchingImports.AddHatchPatternOffsetFillingEx(offSetGap , EN_OffsetStyle.FROM_OUT_TO_IN , EN_OffsetAlgorithm.DIRECT_OFFSET , EN_OffsetCornerStyle.SHARP , 0 ,0 );

				}
				else if(((LORDERIAHatchExPattern)hatchPatternList[i]).HatchType == HatchPatternType.OffsetInOut)
				{
					LORDERIAHatchExPatternOffsetInOut lineHatch = (LORDERIAHatchExPatternOffsetInOut)hatchPatternList[i];
					HatchingImports.AddHatchPatternOffsetInOutEx((float)lineHatch.InWardGap, lineHatch.InWardCount, (float)lineHatch.OutWardGap, lineHatch.OutWardCount, EN_OffsetAlgorithm.DIRECT_OFFSET, EN_OffsetCornerStyle.SHARP, 0, 0);

				}
				else if(((LORDERIAHatchExPattern)hatchPatternList[i]).HatchType == HatchPatternType.Helix)
				{
					LORDERIAHatchExPatternHelix lineHatch = (LORDERIAHatchExPatternHelix)hatchPatternList[i];					
					float offSetGap		= (float)lineHatch.OffSetGap;					
					HatchingImports.AddHatchPatternHelixFillingEx(offSetGap , EN_HelixStyle.HELIX_FROM_OUT_TO_IN , EN_OffsetAlgorithm.DIRECT_OFFSET , EN_OffsetCornerStyle.SHARP , false, 0 ,0 );
				}


			}
		}


		/// <summary>
		/// Syntax 'INCLUDE "file" AS type n'. Example: 'INCLUDE "my logo.lgo" AS L 3' registers
		/// logo 3. Unknown type keywords are ignored, and a missing AS shows an error box. A
		/// non-numeric n throws. Duplicate numbers are all kept, but lookups stop at the first
		/// match.
		/// </summary>
		private void ProcessInclude(string sLine)
		{
			if(includesFileList == null) includesFileList = new ArrayList();
			string[] parameters = ReadString(sLine , 4 , 1);
			char[] charSet = new char[1];
			charSet[0] = '"';
			if(parameters[1].ToUpper() == "AS")
			{
				parameters[0] = parameters[0].Trim(charSet);
				switch(parameters[2].ToUpper())
				{
					case "L":
						IncludeNode nodeL = new IncludeNode(parameters[0] , IncludeType.LogoTypeLogo, Convert.ToInt32(parameters[3]));
						includesFileList.Add(nodeL);
						break;	
					case "RL":
						IncludeNode nodeRL = new IncludeNode(parameters[0] , IncludeType.LogoTypeRealLogo, Convert.ToInt32(parameters[3]));
						includesFileList.Add(nodeRL);
						break;
					case "BL":
						IncludeNode nodeBL = new IncludeNode(parameters[0] , IncludeType.LogoTypeBigLogo, Convert.ToInt32(parameters[3]));
						includesFileList.Add(nodeBL);
						break;						

					case "TTF":
					case "TC":
					case "TTC":
						IncludeNode nodeTTF = new IncludeNode(parameters[0] , IncludeType.FontTypeTTF, Convert.ToInt32(parameters[3]));
						includesFileList.Add(nodeTTF);
						break;
					case "SC":
					case "STDCHARS":
						IncludeNode nodeStd = new IncludeNode(parameters[0] , IncludeType.FontTypeStadard, Convert.ToInt32(parameters[3]));
						includesFileList.Add(nodeStd);
						break;
					case "S":
					case "AC":
					case "ALTCHARS":
						IncludeNode nodeAlt = new IncludeNode(parameters[0] , IncludeType.FontTypeAlternate, Convert.ToInt32(parameters[3]));
						includesFileList.Add(nodeAlt);
						break;
					default:
						break;
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Error in command "+sLine , "Error" , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Error);
			}

		}

		private double[] ReadDoubles(string s, int nValues, int valueStartingIndex)
		{
			double[] retValues = new double[nValues];
			s = s.Replace(',', ' ');
			s = s.Replace('"', ' ');
			string[] args = s.Split(new char[] { ' ' });
			for (int valueCount = 0, argCount = 0; (valueCount < nValues) && (valueStartingIndex + argCount < args.Length);)
			{
				string sVar = args[argCount + valueStartingIndex];
				if (sVar != "")
				{
					retValues[valueCount] = Convert.ToDouble(sVar);
					valueCount++;
				}
				argCount++;
			}

			return retValues;
		}

		/// <summary>
		/// The quoted part's spaces become underscores and the quotes are dropped, so the path
		/// stays one token; the token is then restored. Example: 'INCLUDE "a b.lgo" AS L 3' yields
		/// a b.lgo, AS, L, 3. A line without a quoted part makes Substring throw.
		/// </summary>
		private string[] ReadString(string str, int nValues, int valueStartingIndex)
		{
			int nQuoteStart		= str.IndexOf("\"" , 0);
			int nQuoteEnd		= str.IndexOf("\"" , nQuoteStart + 1);
			string actualStr	= str.Substring(nQuoteStart + 1 , nQuoteEnd - nQuoteStart - 1);
			string replStr		= actualStr.Replace(" " , "_");
			string fullStr		= "\"" + actualStr + "\"";

			string joinedStr	= str.Replace( fullStr , replStr );


			string[] retValues = new string[nValues];
			joinedStr = joinedStr.Replace(',', ' ');
			int nEnum = 0;
			string[] args = joinedStr.Split(new char[] { ' ' });
			for (int argCount = 0; (nEnum < nValues) && (valueStartingIndex + argCount < args.Length);)
			{
				string sVar = args[argCount + valueStartingIndex];
				if (sVar != "")
				{
					retValues[nEnum] = sVar;
					nEnum++;
				}
				argCount++;
			}

			for(int i = 0 ; i < retValues.Length; i ++)
			{
				if(retValues[i] == replStr)
				{
					retValues[i] = actualStr;
				}
			}
			return retValues;
		}


		// This itself will create Etys
		private LORDERIAEntity ReadLine(string s) 
		{
			LORDERIAPointEx startPt	= CurrentSettings.Clone(CurrentSettings.PtCurrent);
			double[] val		= ReadDoubles(s, 2, 1);
			
			if(CurrentSettings.TorridorTextMode == TextMode.MirrorX) val[0] = -val[0];
			if(CurrentSettings.TorridorTextMode == TextMode.MirrorY) val[1] = -val[1];
			
			CurrentSettings.UpdateCurrentPosition(val[0] * CurrentSettings.ScaleX, val[1]*CurrentSettings.ScaleY);

			LORDERIAPointEx endPt = CurrentSettings.Clone(CurrentSettings.PtCurrent);

			//------------------------
			// Add new Entity
			LORDERIAEntity ety = new LORDERIALine(startPt.X, startPt.Y, endPt.X, endPt.Y);

			return ety;
		}

		/// <summary>
		/// The first value is the height and the second the width. Example: '#BOX 4,10' at (0,0)
		/// with scale 1 gives a closed rectangle from (-5,-2) to (5,2).
		/// </summary>
		private LORDERIAEntity ReadBox(string s) 
		{			
			double[] val	= ReadDoubles(s , 2, 1);
			double height	= val[0]/2 ;
			double width	= val[1]/2 ;
			LORDERIAPolyLine ety = new LORDERIAPolyLine();
			LORDERIAPointEx tmpPt= CurrentSettings.PtCurrent;
			ety.VerticesAray.Add(new LORDERIAVertex(tmpPt.X - width * CurrentSettings.ScaleX, tmpPt.Y - height * CurrentSettings.ScaleY));
			ety.VerticesAray.Add(new LORDERIAVertex(tmpPt.X + width * CurrentSettings.ScaleX, tmpPt.Y - height * CurrentSettings.ScaleY));
			ety.VerticesAray.Add(new LORDERIAVertex(tmpPt.X + width * CurrentSettings.ScaleX, tmpPt.Y + height * CurrentSettings.ScaleY));
			ety.VerticesAray.Add(new LORDERIAVertex(tmpPt.X - width * CurrentSettings.ScaleX, tmpPt.Y + height * CurrentSettings.ScaleY));
			ety.Flag		= (int)EN_PolyLineFlag.CLOSED;
			return ety;
		}

		/// <summary>
		/// The radius is not scaled, and the centre is a copy of the current position.
		/// </summary>
		private LORDERIAEntity ReadCircle(string s) 
		{			
			LORDERIACircle ety	= new LORDERIACircle();
			double dRadius	= ReadDoubles(s , 1, 1)[0];
			ety.Radius		= dRadius;
			ety.CenterPoint = CurrentSettings.Clone(CurrentSettings.PtCurrent);

			return ety;
		}

		/// <summary>
		/// Values are the end offset (x, y) and the centre offset (i, j), both from the current
		/// position; the radius comes from the unscaled centre offset. The start angle points from
		/// the centre to the current point, and the end angle to the end point; both are mapped
		/// into 0-360 and sorted. Example: 'ARC 20,0,10,0' at (0,0) gives centre (10,0), radius 10,
		/// angles 0 and 180, and moves the position to (20,0).
		/// </summary>
		private LORDERIAEntity ReadArc(string s, bool isCW) 
		{
			LORDERIAArc ety		= new LORDERIAArc();
			double[] val	= ReadDoubles(s , 4 , 1);

			LORDERIAPointEx p1	= CurrentSettings.PtCurrent;
			
			LORDERIAPointEx p2	= new LORDERIAPointEx(
				p1.X + val[2] * CurrentSettings.ScaleX, p1.Y + val[3] * CurrentSettings.ScaleY );
			
			ety.CenterPoint	= p2;			
			 
			ety.Radius		= Math.Sqrt(val[2] * val[2] + val[3] * val[3]);
			bool isLong		= CurrentSettings.IsLongArc;

			double angleStart	=	((Math.Atan2(- val[3],  -val[2]) * 180) / Math.PI);
			double angleEnd		=	((Math.Atan2((val[1] - val[3]), (val[0] - val[2]) ) * 180) / Math.PI);

			if(angleStart<0)
				angleStart = 360+angleStart;
			if(angleEnd<0)
				angleEnd  = 360+angleEnd;			  

			if(angleStart > angleEnd)
			{
				double temp	= angleStart;
				angleStart	= angleEnd;
				angleEnd	= temp;
			}

			double large	= angleEnd - angleStart;
			
			// For clockwise arcs, the long/short setting and whether the sorted sweep reaches 180
			// decide which angle is the start, choosing one of the two arcs through both points.
			// ARCCCW always starts at the larger angle; both keep Direction CW.
			if(isCW)
			{
				if(CurrentSettings.IsLongArc && large >=180)
				{
					ety.StartParam	= (angleStart * Math.PI)/180;
					ety.EndParam	= (angleEnd * Math.PI)/180;
				}
				else if(CurrentSettings.IsLongArc && large <180)
				{
					ety.StartParam	= (angleEnd * Math.PI)/180;
					ety.EndParam	= (angleStart * Math.PI)/180;
				}
				else if(!CurrentSettings.IsLongArc && large >=180)
				{
					ety.StartParam	= (angleEnd * Math.PI)/180;
					ety.EndParam	= (angleStart * Math.PI)/180;
				}
				else if(!CurrentSettings.IsLongArc && large<180)
				{
					ety.StartParam	= (angleStart * Math.PI)/180;
					ety.EndParam	= (angleEnd * Math.PI)/180;
				}
				ety.Direction	= EN_EllipseDirection.CW;
					
			}
			else
			{
				ety.EndParam	= (angleStart * Math.PI)/180;
				ety.StartParam	= (angleEnd * Math.PI)/180;
				ety.Direction	= EN_EllipseDirection.CW;
			}
			LORDERIAPointEx tmp	= new LORDERIAPointEx(val[0] * CurrentSettings.ScaleX, val[1] * CurrentSettings.ScaleY);
			CurrentSettings.UpdateCurrentPosition(tmp);

			return ety;
		}

		/// <summary>
		/// StreamReader.ReadLine returns null at end of stream, which ends the main loop. If it
		/// throws, the message is printed and an empty string is returned, which the main loop
		/// skips.
		/// </summary>
		private string ReadLineFromTORRIDOR()
		{
			string sLine = "";
			try { sLine = fileStreamReader.ReadLine(); }
			catch (Exception e1) 
			{
				System.Console.WriteLine("TORRIDORReader.ReadLineFromTORRIDOR() : " + e1.Message);
			}
			return sLine;
		}

		/// <summary>
		/// Collects every entity on every layer to store the drawing extents and command unit in
		/// the header. It then closes the stream and tells the document that reading has finished.
		/// iEtyCreate must also implement IEntityDocumentAccess for the cast.
		/// </summary>
		private void ReadComplete()
		{			
			IEntityDocumentAccess docAccess		= (IEntityDocumentAccess)iEtyCreate;
			ArrayList lstOfLayer				= docAccess.GetObjectList(EN_ListType.LAYER);
			ArrayList listOfEntities			= new ArrayList();

			foreach(LORDERIALayer lyr in lstOfLayer)
			{
				listOfEntities.AddRange(lyr.EntityList);
			}

			LORDERIAPointEx min						= new LORDERIAPointEx();
			LORDERIAPointEx max						= new LORDERIAPointEx();
			LORDERIAUtility.FindExtents(listOfEntities, min, max);
			LORDERIAHeader header					= iEtyCreate.GetHeader();
			header.ExtMax = max;
			header.ExtMin = min;
			header.Units = CurrentSettings.CmdUnit;

			
			if (fileStreamReader != null)
			{
				fileStreamReader.Close();
			}
			iEtyCreate.ReadComplete();
		}

		#endregion

		#region Override Function
		/// <summary>
		/// Clears the document first and reads only when the clear succeeded, the name is non-empty
		/// and the file exists. The file is opened with Encoding.Default. The result is true once
		/// the file has been processed, even when single lines failed, since those errors are
		/// caught per line.
		/// </summary>
		protected override bool ReadFile(string fileName)
		{
			bool retVal = false;
			if (iEtyCreate != null)
			{
				bool retAfterClear = iEtyCreate.ClearDocument();
				try
				{
					if (fileName != "" && retAfterClear == true)
					{
						if (fileStreamReader != null)
						{
							fileStreamReader.Close();
						}
						if (File.Exists(fileName))
						{
							fileStreamReader = new StreamReader(fileName , Encoding.Default);
							LORDERIAHeader header = iEtyCreate.GetHeader();
							header.ImportFileName = fileName;
							this.ReadTORRIDORFile();
							retVal = true;
						}

						else 
							retVal = false;
					}
				}
				catch (Exception e) 
				{
					System.Console.WriteLine("AIReader.Read(string fName) : " + e.Message);
					retVal = false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Does not clear the document, so entities are added to what is already there. The given
		/// stream becomes the reader's own and is closed by ReadComplete; a null stream returns
		/// false.
		/// </summary>
		protected override bool ReadFile(System.IO.StreamReader fileStream)
		{
			bool retVal = false;

			if(fileStreamReader!=null)fileStreamReader.Close();

			if(fileStream!=null)
			{
				fileStreamReader = fileStream;

				LORDERIAHeader header = iEtyCreate.GetHeader();

				this.ReadTORRIDORFile();
				retVal = true;
			}
			return retVal;
		}
		#endregion
	}
}
