/*
 * Holds a DXF poly-draw entity that turns its typed point list into line and cubic Bezier edges,
 * along with TrueType and PFM font helpers and a small 3D vector. Explode walks the points: it
 * starts a contour at each POINT, adds a line for each LINETO, and sends runs of quadratic
 * off-curve points to AddPolyDrawBeziers. TTFUtil wraps GDI calls and reads the style or face name
 * straight from font files. Its file lookups go through FNameMapper, which scans the Windows Fonts
 * folder once per process into a static list shared by every instance. All multi-byte values read
 * from font files are big-endian and are combined by MakeShort and MakeLong.
 */
namespace VALDETIA
{
	using Microsoft.Win32.SafeHandles;
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Text;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Runtime.Versioning;
	using System.Windows.Forms;

	internal partial class DXFTools
	{
		/// <summary>
		/// Stores an ordered list of LORDERIAPointEx whose PointType decides how each point is
		/// drawn; the list is the only state, and the transform methods change its points in place.
		/// </summary>
		[Serializable()]
		public class LORDERIAPolyDraw : LORDERIAEntity
		{
			/// <summary>
			/// Replaced wholesale by the PointList setter or by deserialization; it starts empty,
			/// so a poly-draw read from an older file has no points.
			/// </summary>
			private ArrayList ptList = new ArrayList();

			public ArrayList PointList
			{
				get
				{
					return this.ptList;
				}
				set
				{
					this.ptList = value;
				}
			}

			/// <summary>
			/// Out-of-range reads return null instead of throwing, and out-of-range writes are
			/// silently dropped, so callers cannot grow the list through this indexer.
			/// </summary>
			public LORDERIAPointEx this[int index]
			{
				get
				{
					object point;
					if (index >= 0 && index <= this.ptList.Count - 1)
					{
						point = this.ptList[index];
					}
					else
					{
						point = null;
					}
					return (LORDERIAPointEx)point;
				}
				set
				{
					if (index >= 0 && index <= this.ptList.Count - 1)
					{
						this.ptList[index] = value;
					}
				}
			}

			public LORDERIAPolyDraw()
			{
				this.entityType = EN_EntityType.POLYDRAW;
			}

			/// <summary>
			/// Returns a new list of LORDERIALine and LORDERIADeg3Bezier edges and leaves the
			/// points untouched; an empty point list yields an empty result. curPoint is the pen
			/// position and startPoint is where the current contour began. Each case must advance k
			/// itself, because the loop never increments it.
			/// </summary>
			public ArrayList Explode()
			{
				LORDERIAPointEx curPoint = new LORDERIAPointEx();
				ArrayList edgeList = new ArrayList();
				if (this.PointList.Count != 0)
				{
					LORDERIAPointEx startPoint = new LORDERIAPointEx();
					int k = 0;
					while (k < this.PointList.Count)
					{
						switch (this[k].PointType)
						{
							case EN_PointType.POINT:
							{
								// A POINT after the first one ends the previous contour, so a line
								// from the pen back to that contour's start closes it before the
								// new start is recorded.
								if (k != 0)
								{
									LORDERIAEntity line = new LORDERIALine();
									((LORDERIALine)line).StartPoint.X = curPoint.X;
									((LORDERIALine)line).StartPoint.Y = curPoint.Y;
									((LORDERIALine)line).EndPoint.X = startPoint.X;
									((LORDERIALine)line).EndPoint.Y = startPoint.Y;
									edgeList.Add(line);
								}
								curPoint.X = this[k].X;
								curPoint.Y = this[k].Y;
								startPoint.X = this[k].X;
								startPoint.Y = this[k].Y;
								k++;
								continue;
							}
							// The helpers take k and curPoint by reference; they consume one or
							// more points and leave k at the next unread entry and the pen at its
							// new position.
							case EN_PointType.LINETO:
							{
								this.AddPolyDrawLines(this, ref k, ref curPoint, edgeList);
								continue;
							}
							// Example: types POINT P0, OFF A, OFF B, ON C send k=1 here, and the
							// helper returns with k=4 after adding two Beziers.
							case EN_PointType.OFFCURVE_QSPLINETO:
							{
								this.AddPolyDrawBeziers(this, ref k, ref curPoint, edgeList);
								continue;
							}
							// Other point types are skipped without moving the pen.
							default:
							{
								k++;
								continue;
							}
						}
					}
					// The last contour is closed the same way; this line is added even when the
					// pen already sits on the start, which gives a zero-length edge.
					LORDERIAEntity closingLine = new LORDERIALine();
					((LORDERIALine)closingLine).StartPoint.X = curPoint.X;
					((LORDERIALine)closingLine).StartPoint.Y = curPoint.Y;
					((LORDERIALine)closingLine).EndPoint.X = startPoint.X;
					((LORDERIALine)closingLine).EndPoint.Y = startPoint.Y;
					edgeList.Add(closingLine);
				}
				return edgeList;
			}

			/// <summary>
			/// Converts a run of off-curve quadratic points starting at index k into cubic Beziers.
			/// Between two consecutive off-curve points, the piece ends at their midpoint. The run
			/// must end with an ONCURVE_QSPLINETO point, or reading PointList[k + 1] throws. For
			/// P0, A, B, C with A and B off-curve, the pieces are (P0, A, mid(A,B)) and (mid(A,B),
			/// B, C).
			/// </summary>
			private void AddPolyDrawBeziers(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx curPoint, ArrayList edgeList)
			{
				LORDERIAPointEx[] splinePoints = new LORDERIAPointEx[3];
				LORDERIAPointEx[] bezierPoints = new LORDERIAPointEx[4];
				while (((LORDERIAPointEx)polyEty.PointList[k + 1]).PointType != EN_PointType.ONCURVE_QSPLINETO)
				{
					// A copy is taken so the spline start does not share the object that is
					// overwritten with the new pen position below.
					splinePoints[0] = (LORDERIAPointEx)curPoint.Clone();
					splinePoints[1] = (LORDERIAPointEx)polyEty.PointList[k];
					splinePoints[2] = new LORDERIAPointEx()
					{
						X = (((LORDERIAPointEx)polyEty.PointList[k]).X + ((LORDERIAPointEx)polyEty.PointList[k + 1]).X) / 2,
						Y = (((LORDERIAPointEx)polyEty.PointList[k]).Y + ((LORDERIAPointEx)polyEty.PointList[k + 1]).Y) / 2
					};
					// bezierPoints is filled by the call and reused on every pass; its fourth
					// point is taken as the new pen position.
					LORDERIAUtility.MakeBezierFromQBSpline(splinePoints, bezierPoints);
					LORDERIAEntity bezier = new LORDERIADeg3Bezier(bezierPoints);
					edgeList.Add(bezier);
					curPoint.X = bezierPoints[3].X;
					curPoint.Y = bezierPoints[3].Y;
					// Only one point is consumed per off-curve piece, so the next pass pairs the
					// following off-curve point with this piece's midpoint end.
					k++;
				}
				splinePoints[0] = (LORDERIAPointEx)curPoint.Clone();
				// The final piece uses the last off-curve point as control and the on-curve point
				// as end, consuming both, so k ends just past the on-curve point.
				splinePoints[1] = (LORDERIAPointEx)polyEty.PointList[k++];
				splinePoints[2] = (LORDERIAPointEx)polyEty.PointList[k++];
				LORDERIAUtility.MakeBezierFromQBSpline(splinePoints, bezierPoints);
				LORDERIAEntity lastBezier = new LORDERIADeg3Bezier(bezierPoints);
				edgeList.Add(lastBezier);
				curPoint.X = bezierPoints[3].X;
				curPoint.Y = bezierPoints[3].Y;
			}

			/// <summary>
			/// Adds one straight edge from the pen to point k, moves the pen there and consumes
			/// that single point.
			/// </summary>
			private void AddPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx curPoint, ArrayList edgeList)
			{
				LORDERIALine line = new LORDERIALine();
				line.StartPoint.X = curPoint.X;
				line.StartPoint.Y = curPoint.Y;
				line.EndPoint.X = polyEty[k].X;
				line.EndPoint.Y = polyEty[k].Y;
				edgeList.Add(line);
				curPoint.X = line.EndPoint.X;
				curPoint.Y = line.EndPoint.Y;
				k++;
			}

			public override object Clone()
			{
				LORDERIAPolyDraw polyDraw = new LORDERIAPolyDraw();
				this.CopyEntityFields(polyDraw);
				// Each point is cloned, so transforming the clone leaves the points of this entity
				// alone; the point's Clone drops its type, which is copied here.
				foreach (LORDERIAPointEx point in this.ptList)
				{
					LORDERIAPointEx newPoint = (LORDERIAPointEx)point.Clone();
					newPoint.PointType = point.PointType;
					polyDraw.ptList.Add(newPoint);
				}
				return polyDraw;
			}

			/// <summary>
			/// The point list is read only from files at or above FirstModifiedVersion; older data
			/// keeps the empty list from the field initializer. GetObjectData always writes the
			/// list under the same key.
			/// </summary>
			protected LORDERIAPolyDraw(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					this.ptList = (ArrayList)info.GetValue("pointList", typeof(ArrayList));
				}
			}

			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData(info, context);
				info.AddValue("pointList", this.ptList);
			}

			/// <summary>
			/// Rotation, move and scale are all handed to the individual points; the entity keeps
			/// no separate geometry that needs updating.
			/// </summary>
			public override void SetNewAngle(double Angle)
			{
				foreach (LORDERIAPointEx point in this.ptList)
				{
					point.SetNewAngle(Angle);
				}
			}

			public void SetNewAngle(double Angle, LORDERIAPointEx basePoint)
			{
				foreach (LORDERIAPointEx point in this.ptList)
				{
					point.SetNewAngle(Angle, basePoint);
				}
			}

			public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InserPos)
			{
				foreach (LORDERIAPointEx point in this.ptList)
				{
					point.SetNewPos(BasePos, InserPos);
				}
			}

			public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
			{
				foreach (LORDERIAPointEx point in this.ptList)
				{
					point.SetNewScaleFac(ScaleFacX, ScaleFacY);
				}
			}
		}

		/// <summary>
		/// Filled by GetFontProp from the first six bytes of a name table; only uNRCount and
		/// uStorageOffset are set there, and uFSelector stays zero.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class TTF_NAME_TABLE_HEADER
		{
			public ushort uFSelector;

			public ushort uNRCount;

			public ushort uStorageOffset;

			public TTF_NAME_TABLE_HEADER()
			{
			}
		}

		/// <summary>
		/// One entry of FNameMapper's font list. csName comes from name ID 1 or the first PFM
		/// string, and psName from name ID 6 or the second PFM string. fileName is the bare file
		/// name, and style stays Regular unless a head table supplies it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class FONT_PROPERTIES
		{
			public string csName;

			public string psName;

			public string fileName;

			public FontStyle style;

			public FONT_PROPERTIES()
			{
			}
		}

		/// <summary>
		/// Holds the 12-byte header at the start of a TrueType file; GetFontProp fills the version
		/// halves and the table count, and it rejects any file whose version is not 1.0.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class TTF_OFFSET_TABLE
		{
			public ushort uMajorVersion;

			public ushort uMinorVersion;

			public ushort uNumOfTables;

			public ushort uSearchRange;

			public ushort uEntrySelector;

			public ushort uRangeShift;

			public TTF_OFFSET_TABLE()
			{
			}
		}

		/// <summary>
		/// The file-reading methods catch every exception, write it to the console and return a
		/// fallback value instead of throwing.
		/// </summary>
		public static class TTFUtil
		{
			public const int GGO_BEZIER = 3;

			public const int GGO_NATIVE = 2;

			/// <summary>
			/// Builds a 2048-high font for the given face, measures one glyph and the text metrics
			/// on a display DC, and releases all GDI handles before returning the ratio.
			/// </summary>
			public static double AItoDXFScaler(string fontFaceName)
			{
				TEXTMETRIC textMetric = default(TEXTMETRIC);
				LOGFONT logFont = default(LOGFONT);
				MAT2 matrix = new MAT2();
				FIXED zeroFixed = new FIXED();
				FIXED oneFixed = new FIXED()
				{
					fract = 0,
					val = 1
				};
				zeroFixed.fract = 0;
				zeroFixed.val = 0;
				logFont.lfHeight = 2048;
				logFont.lfWeight = 400;
				logFont.lfQuality = 1;
				logFont.lfPitchAndFamily = 34;
				logFont.lfOutPrecision = 3;
				logFont.lfClipPrecision = 2;
				logFont.lfFaceName = fontFaceName;
				// A diagonal of one and off-diagonals of zero form an identity transform, so the
				// glyph is measured unscaled and unrotated.
				matrix.eM11 = oneFixed;
				matrix.eM22 = oneFixed;
				matrix.eM12 = zeroFixed;
				matrix.eM21 = zeroFixed;
				GLYPHMETRICS glyphMetrics = new GLYPHMETRICS();
				IntPtr hdc = DXFTools.TTFUtil.CreateDC("DISPLAY", null, null, IntPtr.Zero);
				IntPtr hFont = DXFTools.TTFUtil.CreateFontIndirect(ref logFont);
				IntPtr hOldFont = DXFTools.TTFUtil.SelectObject(hdc, hFont);
				DXFTools.TTFUtil.GetTextMetrics(hdc, ref textMetric);
				DXFTools.TTFUtil.GetTextMetrics(hdc, ref textMetric);
				// With a zero buffer size and a null buffer, only glyphMetrics is filled; format 2
				// equals GGO_NATIVE, and character code 65 is the glyph measured.
				DXFTools.TTFUtil.GetGlyphOutline(hdc, 65, 2, out glyphMetrics, 0, IntPtr.Zero, ref matrix);
				// Divides the glyph origin's y fraction by ascent plus descent minus internal
				// leading. Example: 1024 over 2048 gives 0.5. A zero denominator yields infinity
				// or NaN rather than an exception, because the division is done in doubles.
				double scaler = (double)glyphMetrics.gmptGlyphOrigin.y.fract / (double)(textMetric.tmAscent + textMetric.tmDescent - textMetric.tmInternalLeading);
				// The old font is reselected before the new one is deleted, since a GDI object
				// still selected into a DC should not be deleted; the DC is deleted last.
				DXFTools.TTFUtil.SelectObject(hdc, hOldFont);
				DXFTools.TTFUtil.DeleteObject(hFont);
				DXFTools.TTFUtil.DeleteDC(hdc);
				return scaler;
			}

			/// <summary>
			/// Maps GDI character-set numbers to Windows code pages; unknown sets, including ANSI,
			/// return 0.
			/// </summary>
			public static int CharSet2CodePage(int charSet)
			{
				int codePage = 0;
				switch (charSet)
				{
					case 128:
						codePage = 932;
						break;
					case 129:
						codePage = 949;
						break;
					case 134:
						codePage = 936;
						break;
					case 136:
						codePage = 950;
						break;
					case 161:
						codePage = 1253;
						break;
					case 162:
						codePage = 1254;
						break;
					case 177:
						codePage = 1255;
						break;
					case 178:
						codePage = 1256;
						break;
					case 186:
						codePage = 1257;
						break;
					case 204:
						codePage = 1251;
						break;
					case 222:
						codePage = 874;
						break;
					case 238:
						codePage = 1250;
						break;
					default:
						codePage = 0;
						break;
				}
				return codePage;
			}

			[DllImport("Gdi32.dll", EntryPoint = "GetCharABCWidthsW", SetLastError = true)]
			public static extern int GetCharABCWidths(IntPtr hDC, uint uFirstChar, uint uLastChar, [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] ABC[] abcVals);

			[DllImport("gdi32", EntryPoint = "CreateDC")]
			public static extern IntPtr CreateDC(string lpDriverName, string lpDeviceName, string lpOutput, IntPtr devMode);

			[DllImport("gdi32", EntryPoint = "CreateCompatibleDC")]
			public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

			[DllImport("gdi32.dll", EntryPoint = "CreateFontIndirectW", CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern IntPtr CreateFontIndirect(ref LOGFONT lpLogFont);

			[DllImport("gdi32", EntryPoint = "DeleteObject")]
			public static extern IntPtr DeleteObject(IntPtr hObject);

			[DllImport("gdi32", EntryPoint = "DeleteDC")]
			public static extern IntPtr DeleteDC(IntPtr hDC);

			[DllImport("user32.dll", EntryPoint = "GetDC")]
			public static extern IntPtr GetDC(IntPtr ptr);

			[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
			public static extern IntPtr GetDesktopWindow();

			[DllImport("Gdi32.dll", EntryPoint = "GetGlyphOutlineW", CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint GetGlyphOutline(IntPtr hdc, uint uChar, uint uFormat, out GLYPHMETRICS lpgm, uint cbBuffer, IntPtr lpvBuffer, ref MAT2 lpmat2);

			[DllImport("Gdi32.dll", EntryPoint = "GetKerningPairsW", SetLastError = true)]
			public static extern int GetKerningPairs(IntPtr hdc, int nNumPairs, [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] KerningPair[] kerningPairs);

			[DllImport("gdi32.dll", EntryPoint = "GetOutlineTextMetrics", SetLastError = true)]
			public static extern uint GetOutlineTextMetrics(IntPtr hdc, uint cbData, ref OUTLINETEXTMETRIC lpotm);

			[DllImport("Gdi32.dll", EntryPoint = "GetTextMetrics", CharSet = CharSet.Auto)]
			public static extern int GetTextMetrics(IntPtr hDC, ref TEXTMETRIC lpMetrics);

			[DllImport("Kernel32.dll", EntryPoint = "MulDiv", SetLastError = true)]
			public static extern int MulDiv(int number, int numerator, int denominator);

			[DllImport("user32", EntryPoint = "ReleaseDC")]
			public static extern int ReleaseDC(int hwnd, int hdc);

			[DllImport("gdi32", EntryPoint = "SelectObject")]
			public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

			public static string GetTTFFile(string ttfNameToSearch, FontStyle style)
			{
				DXFTools.FNameMapper mapper = new DXFTools.FNameMapper();
				return mapper.getFileFromName(ttfNameToSearch, style);
			}

			public static string GetFileFromAnyFace(string psNameToSearch, ref DXFTools.FONT_PROPERTIES matchedFont)
			{
				DXFTools.FNameMapper mapper = new DXFTools.FNameMapper();
				return mapper.searchForPs(psNameToSearch, ref matchedFont);
			}

			/// <summary>
			/// Reads the style bits straight from the file. The table count is a big-endian short
			/// at offset 4, and 16-byte directory entries start at offset 12. Any open or read
			/// error falls back to Regular.
			/// </summary>
			public static FontStyle CreateFontStyleFromTtfFile(string ttfPath)
			{
				FontStyle fontStyle;
				try
				{
					FileStream fileStream = new FileStream(ttfPath, FileMode.Open, FileAccess.Read);
					fileStream.Position = (long)4;
					int highByte = fileStream.ReadByte();
					int lowByte = fileStream.ReadByte();
					// Example: bytes 0x00 and 0x0A give 10 tables.
					int tableCount = highByte * 256 + lowByte;
					fileStream.Position = (long)12;
					while (tableCount > 0)
					{
						string tag = "";
						for (int i = 0; i < 4; i++)
						{
							// At end of file ReadByte returns -1, which makes Convert.ToChar throw
							// and sends the method to the Regular fallback.
							tag = string.Concat(tag, Convert.ToChar(fileStream.ReadByte()).ToString());
						}
						if (tag == "head")
						{
							break;
						}
						// Skips the remaining 12 bytes of a non-matching entry to land on the next
						// tag.
						fileStream.Seek((long)12, SeekOrigin.Current);
						tableCount--;
					}
					// Past the head tag, the 4-byte checksum is skipped, leaving the 4-byte table
					// offset to be read next.
					fileStream.Seek((long)4, SeekOrigin.Current);
					int offsetByte1 = fileStream.ReadByte();
					int offsetByte2 = fileStream.ReadByte();
					int offsetByte3 = fileStream.ReadByte();
					int offsetByte4 = fileStream.ReadByte();
					// Lands 36 bytes into the head table and then skips 8 more, so the short read
					// next is at offset 44. Its value is cast directly to FontStyle; for example,
					// bytes 0x00 and 0x03 give Bold and Italic.
					fileStream.Seek((long)(offsetByte1 * 256 * 256 * 256 + offsetByte2 * 256 * 256 + offsetByte3 * 256 + offsetByte4 + 36), SeekOrigin.Begin);
					for (int j = 0; j < 8; j++)
					{
						fileStream.ReadByte();
					}
					highByte = fileStream.ReadByte();
					lowByte = fileStream.ReadByte();
					FontStyle style = (FontStyle)(highByte * 256 + lowByte);
					fileStream.Close();
					fontStyle = style;
				}
				catch (Exception exception)
				{
					Console.WriteLine(string.Concat("LOGOWriter.CreateFontStyleFromTtfFile() : ", exception.Message));
					fontStyle = FontStyle.Regular;
				}
				return fontStyle;
			}

			/// <summary>
			/// The style comes from the file's head table, and the size is the family's em height
			/// in design units for that style.
			/// </summary>
			public static Font CreateFontFromTtfFile(string ttfPath)
			{
				Font font;
				try
				{
					FontStyle style = DXFTools.TTFUtil.CreateFontStyleFromTtfFile(ttfPath);
					PrivateFontCollection fontCollection = new PrivateFontCollection();
					fontCollection.AddFontFile(ttfPath);
					FontFamily family = fontCollection.Families[0];
					font = new Font(family, (float)family.GetEmHeight(style), style);
				}
				catch (Exception exception)
				{
					Console.WriteLine(string.Concat("LOGOWriter.CreateFontFromTtfFile() : ", exception.Message));
					font = null;
				}
				return font;
			}

			/// <summary>
			/// Any failure, including a missing file, is caught and reported, and null is returned.
			/// </summary>
			public static string GetFontFaceNameFromTtfFile(string ttfPath)
			{
				string faceName;
				try
				{
					PrivateFontCollection fontCollection = new PrivateFontCollection();
					fontCollection.AddFontFile(ttfPath);
					FontFamily family = fontCollection.Families[0];
					faceName = family.Name;
				}
				catch (Exception exception)
				{
					Console.WriteLine(string.Concat("LOGOWriter.GetFontFaceNameFromTtfFile() : ", exception.Message));
					faceName = null;
				}
				return faceName;
			}

			/// <summary>
			/// Uses the caller's style, so the head table is not read; the collection is disposed
			/// once the Font exists.
			/// </summary>
			public static Font CreateFontFromTtfFile(string ttfPath, FontStyle fntStyle)
			{
				Font font;
				try
				{
					PrivateFontCollection fontCollection = new PrivateFontCollection();
					fontCollection.AddFontFile(ttfPath);
					FontFamily family = fontCollection.Families[0];
					Font createdFont = new Font(family, (float)family.GetEmHeight(fntStyle), fntStyle);
					fontCollection.Dispose();
					font = createdFont;
				}
				catch (Exception exception)
				{
					Console.WriteLine(string.Concat("LOGOWriter.CreateFontFromTtfFile() : ", exception.Message));
					font = null;
				}
				return font;
			}

			/// <summary>
			/// Checks the path first so that a missing file gets its own console message; both that
			/// case and any exception return null.
			/// </summary>
			public static string CreateFontFaceNameFromTtfFile(string ttfPath)
			{
				string faceName;
				try
				{
					if (!File.Exists(ttfPath))
					{
						Console.WriteLine(string.Concat("Font file missing: ", ttfPath));
						faceName = null;
					}
					else
					{
						PrivateFontCollection fontCollection = new PrivateFontCollection();
						fontCollection.AddFontFile(ttfPath);
						FontFamily family = fontCollection.Families[0];
						string name = family.Name;
						family.Dispose();
						fontCollection.Dispose();
						faceName = name;
					}
				}
				catch (Exception exception)
				{
					Console.WriteLine(string.Concat("LOGOWriter.CreateFontFaceNameFromTtfFile() : ", exception.Message));
					faceName = null;
				}
				return faceName;
			}

			/// <summary>
			/// Compares against every installed family name with exact, case-sensitive equality, so
			/// partial names never match.
			/// </summary>
			public static bool FontExists(string fontFaceName)
			{
				InstalledFontCollection installedFonts = new InstalledFontCollection();
				FontFamily[] families = installedFonts.Families;
				for (int i = 0; i < families.Length; i++)
				{
					FontFamily family = families[i];
					if (family.Name == fontFaceName)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Instances hold no state. nameList and fontDirScanned are static, so the folder scan made
		/// by the first getFileFromName or searchForPs call serves all later calls in the process,
		/// and fonts added afterwards are not seen.
		/// </summary>
		public class FNameMapper
		{
			public static ArrayList nameList;

			public static bool fontDirScanned;

			static FNameMapper()
			{
				DXFTools.FNameMapper.nameList = new ArrayList();
				DXFTools.FNameMapper.fontDirScanned = false;
			}

			public FNameMapper()
			{
			}

			/// <summary>
			/// Returns the file name of the first entry whose face name and style both match
			/// exactly, or faceName followed by .font_ when none does. PFM entries carry Regular
			/// style, so they match only a Regular request.
			/// </summary>
			public string getFileFromName(string faceName, FontStyle style)
			{
				string result = "null";
				result = string.Concat(faceName, ".font_");
				if (!DXFTools.FNameMapper.fontDirScanned)
				{
					// The flag is set before scanning, so if reading a file throws, the scan is
					// never retried and nameList keeps only the entries added so far.
					DXFTools.FNameMapper.fontDirScanned = true;
					// The folder comes from the windir environment variable; both TrueType files
					// and PFM metric files are listed.
					string fontDir = string.Concat(Environment.GetEnvironmentVariable("windir"), "\\Fonts");
					string[] files = Directory.GetFiles(fontDir, "*.ttf");
					string[] ttfFiles = files;
					for (int i = 0; i < ttfFiles.Length; i++)
					{
						string ttfFile = ttfFiles[i];
						DXFTools.FONT_PROPERTIES ttfProps = new DXFTools.FONT_PROPERTIES();
						this.GetFontProp(ttfFile, ref ttfProps);
						DXFTools.FNameMapper.nameList.Add(ttfProps);
					}
					files = Directory.GetFiles(fontDir, "*.pfm");
					string[] pfmFiles = files;
					for (int j = 0; j < pfmFiles.Length; j++)
					{
						string pfmFile = pfmFiles[j];
						DXFTools.FONT_PROPERTIES pfmProps = new DXFTools.FONT_PROPERTIES();
						this.Get_PFM_FontProp(pfmFile, ref pfmProps);
						DXFTools.FNameMapper.nameList.Add(pfmProps);
					}
				}
				foreach (DXFTools.FONT_PROPERTIES fontProps in DXFTools.FNameMapper.nameList)
				{
					if (fontProps.csName != faceName || fontProps.style != style)
					{
						continue;
					}
					result = fontProps.fileName;
					return result;
				}
				return result;
			}

			/// <summary>
			/// Parses one TrueType file's table directory to fill lpFontProps. The short file name
			/// is set first, then the head table supplies the style, and the name table supplies
			/// the face and PostScript names.
			/// </summary>
			private bool GetFontProp(string fileName, ref DXFTools.FONT_PROPERTIES lpFontProps)
			{
				FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				bool result = false;
				DXFTools.TTF_OFFSET_TABLE offsetTable = new DXFTools.TTF_OFFSET_TABLE();
				byte[] buffer = new byte[100];
				char[] chars = new char[100];
				// Everything after the last backslash is kept; with no backslash, LastIndexOf
				// gives -1 and the whole path is kept.
				int lastSlash = fileName.LastIndexOf("\\");
				int length = fileName.Length;
				string shortName = fileName.Substring(lastSlash + 1, length - lastSlash - 1);
				lpFontProps.fileName = shortName;
				fileStream.Read(buffer, 0, 12);
				offsetTable.uMajorVersion = DXFTools.FNameMapper.MakeShort(buffer[0], buffer[1]);
				offsetTable.uMinorVersion = DXFTools.FNameMapper.MakeShort(buffer[2], buffer[3]);
				offsetTable.uNumOfTables = DXFTools.FNameMapper.MakeShort(buffer[4], buffer[5]);
				// Only version 1.0 files are parsed; other files keep just the file name, and the
				// caller still adds them to nameList with null names.
				if (offsetTable.uMajorVersion != 1 || offsetTable.uMinorVersion != 0)
				{
					fileStream.Close();
					return result;
				}
				DXFTools.TTF_TABLE_DIRECTORY tableDirectory = new DXFTools.TTF_TABLE_DIRECTORY();
				for (int i = 0; i < offsetTable.uNumOfTables; i++)
				{
					fileStream.Read(buffer, 0, 16);
					for (int j = 0; j < 4; j++)
					{
						tableDirectory.szTag[j] = (char)buffer[j];
					}
					// Tags are compared in lowercase, so the head and name checks ignore case.
					string text = new string(tableDirectory.szTag);
					if (text.ToLower().CompareTo("name") != 0)
					{
						if (text.ToLower().CompareTo("head") != 0)
						{
							continue;
						}
						// The directory position is saved and restored after the jump, so the loop
						// goes on to read the next 16-byte entry.
						long position = fileStream.Position;
						// Adding 44 to the head table's offset points directly at its style field,
						// which is read as a big-endian short.
						tableDirectory.uOffset = DXFTools.FNameMapper.MakeLong(buffer, 8, 11) + (ulong)44;
						tableDirectory.uLength = DXFTools.FNameMapper.MakeLong(buffer, 12, 15);
						fileStream.Seek((long)tableDirectory.uOffset, SeekOrigin.Begin);
						int highByte = fileStream.ReadByte();
						int lowByte = fileStream.ReadByte();
						lpFontProps.style = (FontStyle)(highByte * 256 + lowByte);
						fileStream.Seek(position, SeekOrigin.Begin);
					}
					else
					{
						tableDirectory.uOffset = DXFTools.FNameMapper.MakeLong(buffer, 8, 11);
						tableDirectory.uLength = DXFTools.FNameMapper.MakeLong(buffer, 12, 15);
						fileStream.Seek((long)tableDirectory.uOffset, SeekOrigin.Begin);
						DXFTools.TTF_NAME_TABLE_HEADER nameTableHeader = new DXFTools.TTF_NAME_TABLE_HEADER();
						fileStream.Read(buffer, 0, 6);
						// The first two header bytes are skipped; the record count and storage
						// offset follow, and the 12-byte name records come right after the header.
						nameTableHeader.uNRCount = DXFTools.FNameMapper.MakeShort(buffer[2], buffer[3]);
						nameTableHeader.uStorageOffset = DXFTools.FNameMapper.MakeShort(buffer[4], buffer[5]);
						DXFTools.TTF_NAME_RECORD nameRecord = new DXFTools.TTF_NAME_RECORD();
						for (int k = 0; k < nameTableHeader.uNRCount; k++)
						{
							fileStream.Read(buffer, 0, 12);
							// Only the ID, length and offset are read from each record; the
							// platform, encoding and language bytes are ignored, so records from
							// any platform qualify.
							nameRecord.uNameID = DXFTools.FNameMapper.MakeShort(buffer[6], buffer[7]);
							nameRecord.uStringLength = DXFTools.FNameMapper.MakeShort(buffer[8], buffer[9]);
							nameRecord.uStringOffset = DXFTools.FNameMapper.MakeShort(buffer[10], buffer[11]);
							if (nameRecord.uNameID != 6 && nameRecord.uNameID != 1)
							{
								continue;
							}
							// Jumping to the string moves the stream, so the record position is
							// kept here and restored at the end to reach the next record.
							long recordPosition = (long)0;
							recordPosition = fileStream.Position;
							// A string sits at the table offset plus the storage offset plus its
							// own offset. Example: 0x100 + 0x40 + 0x10 = 0x150 from the start of
							// the file.
							fileStream.Seek((long)tableDirectory.uOffset + (long)nameRecord.uStringOffset + (long)nameTableHeader.uStorageOffset, SeekOrigin.Begin);
							fileStream.Read(buffer, 0, (int)nameRecord.uStringLength);
							// Strings whose first byte is zero, as two-byte Latin text is, are
							// skipped; other strings are copied one byte per char. When several
							// records pass, the last one read wins.
							if (buffer[0] != 0)
							{
								for (int l = 0; l < nameRecord.uStringLength; l++)
								{
									chars[l] = (char)buffer[l];
								}
								text = new string(chars, 0, (int)nameRecord.uStringLength);
								// FONT_PROPERTIES is a class, so this alias writes straight into
								// the caller's object.
								DXFTools.FONT_PROPERTIES fontProps = lpFontProps;
								ushort uNameID = nameRecord.uNameID;
								if (uNameID == 1)
								{
									fontProps.csName = text;
								}
								else if (uNameID == 6)
								{
									fontProps.psName = text;
								}
							}
							fileStream.Seek(recordPosition, SeekOrigin.Begin);
						}
					}
				}
				fileStream.Close();
				return result;
			}

			/// <summary>
			/// Joins two bytes big-endian: MakeShort(0x01, 0x02) is 0x0102, or 258.
			/// </summary>
			private static ushort MakeShort(byte hByte, byte lByte)
			{
				return (ushort)(hByte << 8 | lByte);
			}

			/// <summary>
			/// Folds the bytes from start through end, inclusive, into one big-endian value: bytes
			/// 00 00 01 00 give 256.
			/// </summary>
			private static ulong MakeLong(byte[] b, int start, int end)
			{
				ulong length = (ulong)0;
				for (int i = start; i <= end; i++)
				{
					length <<= 8;
					length = (ulong)b[i] | length;
				}
				return length;
			}

			/// <summary>
			/// Reads two zero-terminated byte strings starting at offset 210. The first becomes
			/// csName and, with .type1 appended, fileName; the second becomes psName. Each loop
			/// stops at a zero byte or at end of file, where ReadByte returns -1.
			/// </summary>
			private bool Get_PFM_FontProp(string fileName, ref DXFTools.FONT_PROPERTIES lpFontProps)
			{
				bool result = false;
				FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				fileStream.Seek((long)210, SeekOrigin.Begin);
				int value = fileStream.ReadByte();
				string name = "";
				while (value > 0)
				{
					name = string.Concat(name, ((char)value).ToString());
					value = fileStream.ReadByte();
				}
				lpFontProps.csName = name;
				lpFontProps.fileName = string.Concat(name, ".type1");
				value = fileStream.ReadByte();
				name = "";
				while (value > 0)
				{
					name = string.Concat(name, ((char)value).ToString());
					value = fileStream.ReadByte();
				}
				lpFontProps.psName = name;
				fileStream.Close();
				return result;
			}

			/// <summary>
			/// Matches on PostScript name only and copies psName, csName and fileName (but not
			/// style) of the first hit into matchedFont, then returns that fileName. With no hit,
			/// matchedFont is left untouched and psNameToSearch followed by .font_ is returned.
			/// matchedFont must be non-null whenever a match exists.
			/// </summary>
			public string searchForPs(string psNameToSearch, ref DXFTools.FONT_PROPERTIES matchedFont)
			{
				string item = string.Concat(psNameToSearch, ".font_");
				// This scan matches the one in getFileFromName and shares the same static flag, so
				// whichever method runs first fills the list.
				if (!DXFTools.FNameMapper.fontDirScanned)
				{
					DXFTools.FNameMapper.fontDirScanned = true;
					string fontDir = string.Concat(Environment.GetEnvironmentVariable("windir"), "\\Fonts");
					string[] files = Directory.GetFiles(fontDir, "*.ttf");
					string[] ttfFiles = files;
					for (int i = 0; i < ttfFiles.Length; i++)
					{
						string ttfFile = ttfFiles[i];
						DXFTools.FONT_PROPERTIES ttfProps = new DXFTools.FONT_PROPERTIES();
						this.GetFontProp(ttfFile, ref ttfProps);
						DXFTools.FNameMapper.nameList.Add(ttfProps);
					}
					files = Directory.GetFiles(fontDir, "*.pfm");
					string[] pfmFiles = files;
					for (int j = 0; j < pfmFiles.Length; j++)
					{
						string pfmFile = pfmFiles[j];
						DXFTools.FONT_PROPERTIES pfmProps = new DXFTools.FONT_PROPERTIES();
						this.Get_PFM_FontProp(pfmFile, ref pfmProps);
						DXFTools.FNameMapper.nameList.Add(pfmProps);
					}
				}
				foreach (DXFTools.FONT_PROPERTIES fontProps in DXFTools.FNameMapper.nameList)
				{
					if (fontProps.psName != psNameToSearch)
					{
						continue;
					}
					matchedFont.psName = fontProps.psName;
					matchedFont.csName = fontProps.csName;
					matchedFont.fileName = fontProps.fileName;
					item = fontProps.fileName;
					break;
				}
				return item;
			}
		}

		/// <summary>
		/// Mirrors one 12-byte name record; GetFontProp reuses a single instance and fills only the
		/// ID, length and offset.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class TTF_NAME_RECORD
		{
			public ushort uPlatformID;

			public ushort uEncodingID;

			public ushort uLanguageID;

			public ushort uNameID;

			public ushort uStringLength;

			public ushort uStringOffset;

			public TTF_NAME_RECORD()
			{
			}
		}

		/// <summary>
		/// One 16-byte table directory entry; the 32-bit offset and length are widened into ulong
		/// by MakeLong, and GetFontProp reuses one instance, overwriting szTag for each entry.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class TTF_TABLE_DIRECTORY
		{
			public char[] szTag = new char[4];

			public ulong uCheckSum;

			public ulong uOffset;

			public ulong uLength;

			public TTF_TABLE_DIRECTORY()
			{
			}
		}

		private partial class netDxfGet
		{
			public partial struct Vector3
			{
				private double x;

				private double y;

				private double z;

				/// <summary>
				/// Set only by the Unit properties; every setter clears it, and the constructors
				/// leave it false even for unit-length input.
				/// </summary>
				private bool isNormalized;

				public static DXFTools.netDxfGet.Vector3 NaN
				{
					get
					{
						return new DXFTools.netDxfGet.Vector3(double.NaN, double.NaN, double.NaN);
					}
				}

				public static DXFTools.netDxfGet.Vector3 UnitX
				{
					get
					{
						return new DXFTools.netDxfGet.Vector3(1, 0, 0)
						{
							isNormalized = true
						};
					}
				}

				public static DXFTools.netDxfGet.Vector3 UnitY
				{
					get
					{
						return new DXFTools.netDxfGet.Vector3(0, 1, 0)
						{
							isNormalized = true
						};
					}
				}

				public static DXFTools.netDxfGet.Vector3 UnitZ
				{
					get
					{
						return new DXFTools.netDxfGet.Vector3(0, 0, 1)
						{
							isNormalized = true
						};
					}
				}

				public static DXFTools.netDxfGet.Vector3 Zero
				{
					get
					{
						return new DXFTools.netDxfGet.Vector3(0, 0, 0);
					}
				}

				public bool IsNormalized
				{
					get
					{
						return this.isNormalized;
					}
				}

				/// <summary>
				/// Indexes 0, 1 and 2 map to x, y and z; any other index throws
				/// ArgumentOutOfRangeException.
				/// </summary>
				public double this[int index]
				{
					get
					{
						double value;
						switch (index)
						{
							case 0:
							{
								value = this.x;
								break;
							}
							case 1:
							{
								value = this.y;
								break;
							}
							case 2:
							{
								value = this.z;
								break;
							}
							default:
							{
								throw new ArgumentOutOfRangeException("nameof(index)");
							}
						}
						return value;
					}
					set
					{
						switch (index)
						{
							case 0:
							{
								this.x = value;
								break;
							}
							case 1:
							{
								this.y = value;
								break;
							}
							case 2:
							{
								this.z = value;
								break;
							}
							default:
							{
								throw new ArgumentOutOfRangeException("nameof(index)");
							}
						}
						this.isNormalized = false;
					}
				}

				public double X
				{
					get
					{
						return this.x;
					}
					set
					{
						this.x = value;
						this.isNormalized = false;
					}
				}

				public double Y
				{
					get
					{
						return this.y;
					}
					set
					{
						this.y = value;
						this.isNormalized = false;
					}
				}

				public double Z
				{
					get
					{
						return this.z;
					}
					set
					{
						this.z = value;
						this.isNormalized = false;
					}
				}

				/// <summary>
				/// Sets all three components to the same value.
				/// </summary>
				public Vector3(double value)
				{
					this.x = value;
					this.y = value;
					this.z = value;
					this.isNormalized = false;
				}

				public Vector3(double x, double y, double z)
				{
					this.x = x;
					this.y = y;
					this.z = z;
					this.isNormalized = false;
				}

				/// <summary>
				/// Right-handed cross product: UnitX crossed with UnitY gives (0, 0, 1). The
				/// result's isNormalized is false even when it has unit length.
				/// </summary>
				public static DXFTools.netDxfGet.Vector3 CrossProduct(DXFTools.netDxfGet.Vector3 u, DXFTools.netDxfGet.Vector3 v)
				{
					double crossX = u.Y * v.Z - u.Z * v.Y;
					double crossY = u.Z * v.X - u.X * v.Z;
					double crossZ = u.X * v.Y - u.Y * v.X;
					return new DXFTools.netDxfGet.Vector3(crossX, crossY, crossZ);
				}

				public static double DotProduct(DXFTools.netDxfGet.Vector3 u, DXFTools.netDxfGet.Vector3 v)
				{
					return u.X * v.X + u.Y * v.Y + u.Z * v.Z;
				}

				/// <summary>
				/// True when any one of the three components is NaN.
				/// </summary>
				public static bool IsNaN(DXFTools.netDxfGet.Vector3 u)
				{
					if (!double.IsNaN(u.X) && !double.IsNaN(u.Y))
					{
						return double.IsNaN(u.Z);
					}
					return true;
				}
			}
		}
	}
}
