/*
 * Reads SHX shape font files with three header signatures (plain shapes, unifont, bigfont) into an
 * SHXFont whose shapelist holds SHXShapeInfo byte command sets. It then interprets those commands
 * in one of two ways: as relative move, draw and arc lines written to a text .fnt file, or as
 * LORDERIALine and arc entities collected for a LORDERIAShape. ConvertSHX and ReadSHXFile open the
 * reader and choose a parser from the header. ConvertSHX then calls WriteFont, which runs
 * ProcessShape on every shape; GetShape switches createFNT off and sends the same interpreter into
 * shapeEntityList. The pen position, mulfac, the pen and vertical flags, the four-slot position
 * stack and the miny/maxy bounds are instance fields shared by every helper, so an instance serves
 * one font and calls must not overlap.
 */
using System;
using System.Drawing;
using System.IO;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Text.Shx2Fnt
{
	/// <summary>
	/// All interpreter state lives in fields, so ReadSHXFile or ConvertSHX must load font before
	/// GetShape, which dereferences it.
	/// </summary>
	public class Shx2FNTConverter
	{
		// shape command codes
		const int PEN_DOWN = 1;
		const int PEN_UP = 2;
		const int DIVIDE_BY = 3;
		const int MULTIPLY_BY = 4;
		const int PUSH = 5;
		const int POP = 6;
		const int SUB_SHAPE = 7;
		const int DRAW_LINE = 8;
		const int DRAW_LINE_SEP = 9;
		const int DRAW_OCTANT_ARC = 10;
		const int DRAW_FRACTIONAL_ARC = 11;
		const int DRAW_ARC_BULGE = 12;
		const int DRAW_POLY_ARC_BULGE = 13;
		/// <summary>
		/// Codes 0 and 15 fall to the default branch of ProcessShape and do nothing there; any byte
		/// above 15 is a packed length/direction vector.
		/// </summary>
		const int VERTICAL_ONLY = 14;

		FileStream reader;
		StreamWriter writer;
		/// <summary>
		/// Scratch holders for the byte parsers and for ProcessShape's operand reads; their values
		/// are not relied on from one command to the next.
		/// </summary>
		int nextbyte, next2byte, next3byte, next4byte, next5byte;
		// coordinates
		double curx = 0;
		/// <summary>
		/// curx and cury are the pen position in shape units before scaleX/scaleY are applied;
		/// every step advances them, and GetShape reads the final curx as the advance width.
		/// </summary>
		double cury = 0;
		/// <summary>
		/// nextx and nexty hold the last decoded displacement; ProcessVector and the line cases
		/// overwrite them on each step.
		/// </summary>
		double nextx;
		double nexty;
		/// <summary>
		/// default scaling between specification's coordinate to actual geometry.
		/// </summary>
		double mulfac = 1;
		// boundaries
		double miny, maxy;
		// scaling according to font's internal scale
		double fontInternalScale = 1;
		/// <summary>
		/// Set by code 14; the next command is then skipped (its operand bytes still consumed) and
		/// the flag is cleared.
		/// </summary>
		bool vertical = false;
		bool draw = true;
		/// <summary>
		/// True writes text to writer, false builds entities; it starts true for ConvertSHX and
		/// GetShape sets it to false.
		/// </summary>
		bool createFNT = true;
		/// <summary>
		/// arc and ln hold only the most recently built entity; each is also added to
		/// shapeEntityList.
		/// </summary>
		LORDERIAEllipse arc;
		LORDERIALine ln;
		/// <summary>
		/// Output multipliers applied to shape units; ProcessNormalfont sets both to 1/above, and
		/// GetShape sets them to fontInternalScale times size, times widthFactor for x.
		/// </summary>
		double scaleX = 1;
		double scaleY = 1;
		/// <summary>
		/// Four saved pen positions for PUSH and POP; a fifth push is dropped and a pop on an empty
		/// stack is ignored. ProcessShape does not reset stkIndex between shapes.
		/// </summary>
		double[] stackx = new double[4];
		double[] stacky = new double[4];
		int stkIndex = 0;
		/// <summary>
		/// Shape list
		/// </summary>
		System.Collections.ArrayList shapeEntityList = new System.Collections.ArrayList();
		/// <summary>
		/// Shapes whose sub-shape commands are currently being processed
		/// </summary>
		System.Collections.ArrayList activeShapes = new System.Collections.ArrayList();
		/// <summary>
		/// The SHX file's font 
		/// </summary>
		SHXFont font;
		/// <summary>
		/// Shape data to be read
		/// </summary>
		public SHXShapeInfo sh;
		/// <summary>
		/// Only assigned here, so GetShape always starts each shape at (0,0).
		/// </summary>
		double locationX = 0.0;
		double locationY = 0.0;
		float lineSpace = 0;

		/// <summary>
		/// Calculates the minimum Y coordinate on an ellipse elliptical arc.
		/// </summary>
		/// <param name="ellipticalArc">ellipse arc</param>
		/// <returns>minimum Y value</returns>
		public double ArcMinY(LORDERIAEllipse ellipticalArc)
		{
			// Only circular arcs are measured; any other entity type gives 0.
			if (ellipticalArc.EntityType == EN_EntityType.ARC)
			{
				LORDERIAArc arc = (LORDERIAArc)ellipticalArc;
				double startAngle = arc.StartParam;
				double endAngle = arc.EndParam;
				// An end angle that is a nonzero whole multiple of 2π is kept as a full turn;
				// otherwise both angles are folded into [0, 2π) by adding 2π and taking the
				// remainder.
				if (endAngle != 0 && endAngle % (2 * Math.PI) == 0)
				{
					endAngle = 2 * Math.PI;
				}
				else
				{
					startAngle = (startAngle + 2 * Math.PI) % (2 * Math.PI);
					endAngle = (endAngle + 2 * Math.PI) % (2 * Math.PI);
				}
				// sx and ex are the vertical offsets r·sin(angle) of the two endpoints from the
				// center. The lowest point is one of them, or the bottom of the circle at 3π/2 if
				// the arc passes through it.
				double sx = arc.Radius * Math.Sin(startAngle);
				double ex = arc.Radius * Math.Sin(endAngle);
				double minx = Math.Min(sx, ex);
				double criticalAngle = 3 * Math.PI / 2;
				// Equal angles are treated as a full circle, so the bottom point always counts.
				if (startAngle == endAngle)
				{
					double ax = arc.Radius * Math.Sin(criticalAngle);
					minx = minx < ax ? minx : ax;
				}
				else if (startAngle > endAngle)
				{
					// When start exceeds end, the arc wraps past 0 and covers the critical angle
					// if that angle is at or after start, or at or before end. Example: start 5.5
					// and end 1.0 rad; 4.71 is neither ≥ 5.5 nor ≤ 1.0, so only the endpoints
					// count.
					if ((criticalAngle >= startAngle) || (criticalAngle <= endAngle))
					{
						double ax = arc.Radius * Math.Sin(criticalAngle);
						minx = minx < ax ? minx : ax;
					}
				}
				else if ((criticalAngle - startAngle) * (criticalAngle - endAngle) <= 0)
				{
					// Reached when the product is ≤ 0, which happens exactly when the critical
					// angle lies between start and end inclusive. Example: start π, end 2π gives
					// (π/2)(−π/2) < 0, so −r is included.
					double ax = arc.Radius * Math.Sin(criticalAngle);
					minx = minx < ax ? minx : ax;
				}
				// The offset is relative to the center, so adding the center's Y gives an absolute
				// coordinate.
				return arc.CenterPoint.Y + minx;
			}
			return 0;
		}

		/// <summary>
		/// Calculates the maximum Y coordinate on an elliptical arc.
		/// </summary>
		/// <param name="ellipticalArc">ellipse arc</param>
		/// <returns>maximum Y value</returns>
		public double ArcMaxY(LORDERIAEllipse ellipticalArc)
		{
			if (ellipticalArc.EntityType == EN_EntityType.ARC)
			{
				LORDERIAArc arc = (LORDERIAArc)ellipticalArc;
				double startAngle = arc.StartParam;
				double endAngle = arc.EndParam;
				if (endAngle != 0 && endAngle % (2 * Math.PI) == 0)
				{
					endAngle = 2 * Math.PI;
				}
				else
				{
					startAngle = (startAngle + 2 * Math.PI) % (2 * Math.PI);
					endAngle = (endAngle + 2 * Math.PI) % (2 * Math.PI);
				}
				double sy = arc.Radius * Math.Sin(startAngle);
				double ey = arc.Radius * Math.Sin(endAngle);
				double maxy = Math.Max(sy, ey);
				// Mirrors ArcMinY, using the top of the circle at π/2 and taking maxima.
				double criticalAngle = Math.PI / 2;
				if (startAngle == endAngle)
				{
					double ay = arc.Radius * Math.Sin(criticalAngle);
					maxy = maxy > ay ? maxy : ay;
				}
				else if (startAngle > endAngle)
				{
					if ((criticalAngle >= startAngle) || (criticalAngle <= endAngle))
					{
						double ay = arc.Radius * Math.Sin(criticalAngle);
						maxy = maxy > ay ? maxy : ay;
					}
				}
				else if ((criticalAngle - startAngle) * (criticalAngle - endAngle) <= 0)
				{
					double ay = arc.Radius * Math.Sin(criticalAngle);
					maxy = maxy > ay ? maxy : ay;
				}
				return arc.CenterPoint.Y + maxy;
			}
			return 0;
		}

		/// <summary>
		/// Converts the .shx font into .fnt file that understands and can be used by the drawing library.
		/// </summary>
		/// <param name="readpath">The path for .shx file.</param>
		/// <param name="writepath">The path to the converted .fnt file by this function.</param>
		/// <returns>True, if succeeded.</returns>
		public bool ConvertSHX(string readpath, string writepath)
		{
			// If either stream fails to open, a message is written and false is returned before
			// any parsing.
			try
			{
				reader = new FileStream(readpath, FileMode.Open, FileAccess.Read);
				writer = new StreamWriter(writepath);
			}
			catch (Exception)
			{
				Console.Write("Error reading the file !!!");
				return false;
			}
			// Each check rewinds and rereads the header, so the order only decides which parser
			// wins. If none matches, font stays as it was (null on a fresh instance) and false is
			// returned without writing anything.
			if (IsNormalFont())
			{
				ProcessNormalfont();
			}
			else if (IsUnicodeFont())
			{
				ProcessUnifont();
			}
			else if (IsBigFont())
			{
				ProcessBigfont();
			}
			if (font != null)
			{
				// WriteFont writes every shape and closes writer.
				WriteFont(font);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Obtains a shape entity list that is scaled according to size.
		/// </summary>
		/// <param name="ch">ASCII code - shape no.</param>
		/// <param name="size">size.</param>
		/// <param name="widthFactor">width factor.</param>
		/// <returns></returns>
		public LORDERIAShape GetShape(int ch, double size, double widthFactor)
		{
			// Combines the font's 1/above factor with the requested size. Example: above 8, size
			// 2.5 and width factor 0.8 give scaleY 0.3125 and scaleX 0.25.
			scaleX = fontInternalScale * size * widthFactor;
			scaleY = fontInternalScale * size;
			// Switches Process8, ProcessVector and WriteARC from text output to entity building.
			createFNT = false;
			// Requires a loaded font; before ReadSHXFile or ConvertSHX, font is null here.
			System.Collections.ArrayList shapelist = font.shapelist;
			SHXShapeInfo shape = null;
			for (int i = 0; i < shapelist.Count; i++)
			{
				if (((SHXShapeInfo)shapelist[i]).shapeNo == ch)
				{
					shape = (SHXShapeInfo)shapelist[i];
					break;
				}
			}
			// Falls back to shape 63 and returns null only if that shape is missing too.
			if (shape == null) // shape not found
			{
				for (int i = 0; i < shapelist.Count; i++)
				{
					if (((SHXShapeInfo)shapelist[i]).shapeNo == 63) // '?' sign
					{
						shape = (SHXShapeInfo)shapelist[i];
						break;
					}
				}
				if (shape == null)
				{
					return null;
				}
			}
			LORDERIAShape shapeobj = new LORDERIAShape();
			// Points the shared list at the new shape's own entity list, so every line and arc
			// produced below lands in shapeobj.
			shapeEntityList = shapeobj.ShapeEntityList;
			// Commands 3 and 4 leave mulfac changed after a shape, so it is reset before each run.
			mulfac = 1;
			ProcessShape(shape, locationX, locationY, 1, 1);
			// The width is where the commands leave the pen, scaled; the height is the y spread
			// that Process8, ProcessVector and WriteARC gathered into miny and maxy.
			shapeobj.BoundWidth = curx * scaleX;
			shapeobj.BoundHeight = maxy - miny;
			// Returns the pen to the origin so the next call starts clean.
			curx = 0;
			cury = 0;
			return shapeobj;
		}

		/// <summary>
		/// Checks whether the .shx font is a bigfont.
		/// </summary>
		/// <returns></returns>
		bool IsBigFont()
		{
			String temp = "";
			// Rewinds and collects header bytes up to the first zero byte, then searches that text
			// for the bigfont signature anywhere in it.
			reader.Position = 0;
			for (int i = reader.ReadByte(); i != 0; i = reader.ReadByte())
			{
				temp = temp + System.Convert.ToChar(i);
			}
			if (temp.IndexOf("AutoCAD-86 bigfont 1.0") >= 0)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the .shx font is a normal font.
		/// </summary>
		/// <returns></returns>
		bool IsNormalFont()
		{
			String temp = "";
			reader.Position = 0;
			for (int i = reader.ReadByte(); i != 0; i = reader.ReadByte())
			{
				temp = temp + System.Convert.ToChar(i);
			}
			// The signature stops after "1.", so any minor version matches.
			if (temp.IndexOf("AutoCAD-86 shapes 1.") >= 0)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the .shx font is an Unicode font.
		/// </summary>
		/// <returns></returns>
		bool IsUnicodeFont()
		{
			String temp = "";
			reader.Position = 0;
			for (int i = reader.ReadByte(); i != 0; i = reader.ReadByte())
			{
				temp = temp + System.Convert.ToChar(i);
			}
			// Same header scan as IsBigFont, using the unifont signature.
			if (temp.IndexOf("AutoCAD-86 unifont 1.0") >= 0)
				return true;
			return false;
		}

		/// <summary>
		/// The property that sets line spacing specified by the font.
		/// </summary>
		public float LineSpace
		{
			set
			{
                lineSpace = value;
			}
		}

		/// <summary>
		/// Processes drawing with twist (10)
		/// </summary>
		/// <param name="radius"></param>
		/// <param name="startOctant"></param>
		/// <param name="octantCount"></param>
		/// <param name="ccw"></param>
		void Process10(int radius, int startOctant, int octantCount, bool ccw)
		{
			double endAngle, startAngle;
			double centerx = 0;
			double centery = 0;
			double startAngleSum;
			double radiusSum;

			// Code 10 places the start point at octant s·π/4 on the circle, so the center is found
			// by stepping back from the pen along that angle. Example: radius 3, mulfac 1, octant
			// 2 and pen (0,0) give angle π/2 and center (0,−3).
			startAngleSum = Math.PI * startOctant / 4;
			radiusSum = radius * mulfac;
			centerx = curx - radiusSum * Math.Cos(startAngleSum);
			centery = cury - radiusSum * Math.Sin(startAngleSum);
			// Counter-clockwise: end = start + count·π/4, with count 0 adding a full turn to make
			// a whole circle.
			if (ccw)
			{
				startAngle = startAngleSum;
				if (startAngle < 0)
				{
					startAngle = startAngle + 2 * Math.PI;
				}
				startAngle = startAngle % (2 * Math.PI);
				endAngle = octantCount * Math.PI / 4 + startAngle;
				if (octantCount == 0)
				{
					endAngle = endAngle + 2 * Math.PI;
				}
				if (startAngle > endAngle)
				{
					double tmp = endAngle;
					endAngle = startAngle;
					startAngle = tmp;
				}

				WriteARC(true, startAngle, endAngle, centerx, centery, radiusSum);
			}
			else
			{
				// Clockwise: the start angle is recomputed from the pen's position relative to the
				// center and folded into [0, 2π). The end moves backward by count octants and may
				// go negative; only count 0 with octant 0 yields a full circle.
				startAngle = Math.Atan2(cury - centery, curx - centerx);
				if (startAngle < 0)
				{
					startAngle = startAngle + 2 * Math.PI;
				}
				startAngle = startAngle % (2 * Math.PI);
				endAngle = startAngle - octantCount * Math.PI / 4;
				if (octantCount == 0 && startOctant == 0)
				{
					endAngle = startAngle + 2 * Math.PI;
				}
				WriteARC(false, startAngle, endAngle, centerx, centery, radiusSum);
			}
			// The pen is placed at the arc's end on the circle so later commands continue from
			// there.
			curx = centerx + radiusSum * Math.Cos(endAngle);
			cury = centery + radiusSum * Math.Sin(endAngle);
		}

		/// <summary>
		/// Processes drawing with partial octant arc (11)
		/// </summary>
		/// <param name="radiusVal"></param>
		/// <param name="startOctant"></param>
		/// <param name="startOffset"></param>
		/// <param name="endOffset"></param>
		/// <param name="octantCount"></param>
		/// <param name="ccw"></param>
		void Process11(int radiusVal, int startOctant, double startOffset, double endOffset, int octantCount, bool ccw)
		{
			double endAngle, startAngle;
			double centerx = 0;
			double centery = 0;
			double endcx;
			double endox;
			// Code 11: offsets are byte fractions of an octant (value/256 of π/4), and the radius
			// is a 16-bit value times mulfac.
			double radius = radiusVal * mulfac;
			double PI_4 = 0.7853981633974483;
			// Counter-clockwise start = (octant + startOffset/256)·π/4; clockwise mirrors the
			// offset below the octant boundary. Example: octant 2 with offset 128 gives 2.5·π/4
			// counter-clockwise but 1.5·π/4 clockwise.
			if (ccw)
				startAngle = PI_4 * (startOctant + startOffset / 256);
			else
			{
				startAngle = ((double)startOctant + startOffset / 256) * PI_4;
				startAngle = PI_4 * startOctant - (startAngle - PI_4 * startOctant);
			}
			// The center is taken from the unfolded angle; the angle is then folded into [0, 2π).
			centerx = curx - radius * Math.Cos(startAngle);
			centery = cury - radius * Math.Sin(startAngle);
			if (startAngle < 0)
				startAngle = startAngle + 2 * Math.PI;
			startAngle = startAngle % (2 * Math.PI);
			if (ccw)
			{
				// With no end offset the arc stops on octant boundary start+count. Otherwise the
				// last octant is partial: start 0, count 2 and endOffset 64 end at (1 + 0.25)·π/4.
				if (endOffset == 0)
				{
					endAngle = (octantCount + startOctant) * PI_4;
				}
				else
				{
					endAngle = (octantCount - 1 + startOctant + (endOffset / 256)) * PI_4;
				}
			}
			else
			{
				// clockwise
				if (endOffset == 0)
				{
					// Counting down past octant 0 wraps by adding 8. Example: start 1, count 3
					// gives 1 − 3 + 8 = 6, so the end is 6·π/4.
					if ((startOctant - (octantCount - 1)) < 0)
					{
						octantCount = startOctant - octantCount + 8;
						endAngle = PI_4 * octantCount;
					}
					else
					{
						endAngle = (startOctant - octantCount) * PI_4;
					}
				}
				else
				{
					// With an end offset, the offset is mirrored inside its octant, as the
					// clockwise start offset was.
					if ((startOctant - octantCount) < 0)
					{
						octantCount = startOctant - octantCount + 8;
						endAngle = ((double)octantCount + endOffset / 256) * PI_4;
						endAngle = ((double)(octantCount + 1) * PI_4 - (endAngle - octantCount * PI_4));
					}
					else
					{
						if (octantCount == 0)
						{
							endAngle = ((double)startOctant - octantCount + endOffset / 256) * PI_4;
							endAngle = ((double)(startOctant + 1) * PI_4 - (endAngle - startOctant * PI_4));
						}
						else
						{
							endAngle = ((double)startOctant - (octantCount - 1) + endOffset / 256) * PI_4;
							endAngle = PI_4 * (startOctant - (octantCount - 1)) - (endAngle - PI_4 * (startOctant - (octantCount - 1)));
						}
					}
				}
			}
			// Adds a full turn when startOctant equals the (possibly rewrapped) octantCount, then
			// removes one if the end passes 2π.
			if ((startOctant - octantCount) == 0)
				endAngle = endAngle + 2 * Math.PI;
			if (endAngle > 2 * Math.PI)
				endAngle = endAngle - 2 * Math.PI;
			if (ccw)
			{
				WriteARC(true, startAngle, endAngle, centerx, centery, radius);
			}
			else
			{
				WriteARC(false, startAngle, endAngle, centerx, centery, radius);
			}
			// The pen moves to the computed end point on the circle.
			endcx = centerx + radius * Math.Cos(endAngle);
			endox = centery + radius * Math.Sin(endAngle);
			curx = endcx;
			cury = endox;
		}

		/// <summary>
		/// Processes drawing with bulged arc (12)
		/// </summary>
		/// <param name="X"></param>
		/// <param name="Y"></param>
		/// <param name="buldge"></param>
		void Process12(double X, double Y, int buldge)
		{
			// Bulge 0 is a straight segment. Callers have already multiplied X and Y by mulfac, so
			// mulfac is held at 1 during Process8 to stop it being applied twice.
			if (buldge == 0)
			{
				double savedMulfac = mulfac;
				mulfac = 1;
				Process8(X, Y, 1, 1);
				mulfac = savedMulfac;
			}
			else
			{
				LORDERIAPointEx endPoint = new LORDERIAPointEx();
				endPoint.X = curx + X;
				endPoint.Y = cury + Y;
				double centerx = 0.0;
				double centery = 0.0;
				double startAngle = 0.0;
				double endAngle = 0.0;
				double radius = 0.0;
				double cord = 0.0;
				double sagitta = 0.0;
				// An infinite slope means X is 0, a vertical chord, which gets its own branch
				// below.
				double slope = (endPoint.Y - cury) / (endPoint.X - curx);
				double sum = Math.Pow(X, 2) + Math.Pow(Y, 2);
				// absdist is the chord length √(X²+Y²) times |bulge|/254, and radi is the radius
				// through both chord ends for that height, (h² + c²/4)/(2h). Example: X=8, Y=0,
				// bulge 127 give chord 8, h=4 and radi=(16+16)/8=4, a half circle.
				double absdist = Math.Abs(buldge) * Math.Sqrt(sum) / 254;
				double radi = (Math.Pow(absdist, 2) + sum / 4) / (2 * absdist);
				// For a vertical chord the center sits level with the chord midpoint, shifted
				// sideways by radi − absdist; the side depends on the bulge sign and on whether
				// the chord runs up or down.
				if (double.IsInfinity(slope))
				{
					cord = cury + Y / 2;
					centery = cord;
					sagitta = radi - absdist;
					if (buldge > 0)
					{
						if (cury > endPoint.Y)
						{
							centerx = curx + sagitta;
						}
						else
						{
							centerx = curx - sagitta;
						}
					}
					else
					{
						if (cury > endPoint.Y)
						{
							centerx = curx - sagitta;
						}
						else
						{
							centerx = curx + sagitta;
						}
					}
					startAngle = (Math.Atan2(cury - cord, curx - centerx) + 2 * Math.PI) % (2 * Math.PI);
					endAngle = (Math.Atan2(endPoint.Y - cord, endPoint.X - centerx) + 2 * Math.PI) % (2 * Math.PI);
				}
				else
				{
					sagitta = (radi - absdist) / Math.Sqrt(1 + slope * slope);
					// a is the chord direction and b is the half-angle the chord subtends at the
					// center. The center lies radi from the pen, turned from the chord by π/2 − b,
					// left for positive bulge and right for negative. In the example above a=0,
					// b=π/2 and the center is (curx+4, cury).
					double a = Math.Atan2(Y, X);
					double b = Math.Atan2(Math.Sqrt(sum) / 2, radi - absdist);
					if (buldge > 0)
					{
						double x = Math.PI / 2 - b + a;
						centerx = curx + radi * Math.Cos(x);
						centery = cury + radi * Math.Sin(x);
					}
					else
					{
						double x = -Math.PI / 2 + b + a;
						centerx = curx + radi * Math.Cos(x);
						centery = cury + radi * Math.Sin(x);
					}
					startAngle = Math.Atan2(cury - centery, curx - centerx);
					endAngle = Math.Atan2(endPoint.Y - centery, endPoint.X - centerx);

				}
				// Positive bulge draws counter-clockwise; the pen is set to the exact chord end
				// rather than recomputed from angles.
				WriteARC(buldge > 0, startAngle, endAngle, centerx, centery, radi);
				curx = endPoint.X;
				cury = endPoint.Y;
			}
		}

		/// <summary>
		/// Drawing with line 8
		/// </summary>
		/// <param name="X"></param>
		/// <param name="Y"></param>
		/// <param name="scalex"></param>
		/// <param name="scaley"></param>
		void Process8(double X, double Y, double scalex, double scaley)
		{
			// Example: bytes (3,−2) with mulfac 2 and scalex 1 give a (6,−4) shape-unit step. Text
			// output is relative, scaled by scaleX/scaleY; entity output is an absolute scaled
			// line from the pen that also widens miny/maxy.
			X = X * mulfac * scalex;
			Y = Y * mulfac * scaley;
			if (createFNT == true)
			{
				if (draw)
				{
					writer.WriteLine("draw {0},{1}", X * scaleX, Y * scaleY);
				}
				else
				{
					writer.WriteLine("move {0},{1}", X * scaleX, Y * scaleY);
				}
			}
			else
			{
				if (draw)
				{
					ln = new LORDERIALine();
					ln.StartPoint.X = curx * scaleX;
					ln.StartPoint.Y = cury * scaleY;
					ln.EndPoint.X = (curx + X) * scaleX;
					ln.EndPoint.Y = (cury + Y) * scaleY;
					shapeEntityList.Add(ln);
					miny = Math.Min(Math.Min(ln.StartPoint.Y, ln.EndPoint.Y), miny);
					maxy = Math.Max(Math.Max(ln.StartPoint.Y, ln.EndPoint.Y), maxy);
				}
			}
			// The pen always advances, so a pen-up step acts as a move and produces no entity.
			curx += X;
			cury += Y;
		}

		/// <summary>
		/// Processes bigfont.
		/// </summary>
		/// <returns></returns>
		SHXFont ProcessBigfont()
		{
			font = new SHXFont();
			long offset = 0;
			int filesize = 0;
			int shapeCount = 0;
			long crit = 0; // critical position to check when reading the stroke information set.
			long descoffset = 0; // file position where the font's description begins

			// Reads a 16-bit little-endian shape count, skips count·4+2 bytes, then reads a record
			// whose 16-bit length and 24-bit offset locate the description.
			reader.Seek(29, SeekOrigin.Begin);
			// get the number of shapes
			nextbyte = reader.ReadByte();
			next2byte = reader.ReadByte();
			shapeCount = nextbyte + next2byte * 256;
			filesize = 0;
			reader.Seek(shapeCount * 4 + 2, SeekOrigin.Current);
			// get the offset of the font's description
			nextbyte = reader.ReadByte();
			next2byte = reader.ReadByte();
			filesize = nextbyte + next2byte * 256;
			nextbyte = reader.ReadByte();
			next2byte = reader.ReadByte();
			next3byte = reader.ReadByte();
			descoffset = nextbyte + next2byte * 256 + next3byte * 256 * 256;

			// crit skips one byte past the 24-bit offset, so index records are read 8 bytes apart:
			// 2+2+3 bytes read and 1 skipped.
			crit = reader.Position + 1;
			// get the font's description text
			reader.Seek(descoffset, SeekOrigin.Begin);
			nextbyte = reader.ReadByte();
			while (nextbyte > 0)
			{
				font.description = font.description + System.Convert.ToChar(nextbyte);
				nextbyte = reader.ReadByte();
			}

			// If the record length leaves exactly 5 bytes after the text and its terminator, the
			// font is extended: height, a skipped byte, modes, width. Example: length 20 with a
			// 14-character description gives 20 − 15 = 5.
			if (filesize - font.description.Length - 1 == 5) // extended specification
			{
				font.extbigfont = true;
				font.height = reader.ReadByte();
				reader.ReadByte(); // unknown
				font.modes = reader.ReadByte();
				font.width = reader.ReadByte();
			}
			else
			{
				font.above = reader.ReadByte();
				font.below = reader.ReadByte();
				font.modes = reader.ReadByte();
			}
			offset = reader.Position;
			// Each pass reads the index record at crit, moves crit to the next record, and for a
			// nonzero shape number jumps to the shape data to read its zero-terminated name and
			// commands. The loop ends once crit passes descoffset+16.
			do
			{
				SHXShapeInfo sh = new SHXShapeInfo();
				if (descoffset == crit)
				{
					crit = offset;
				}
				else
				{
					reader.Seek(crit, SeekOrigin.Begin);
					nextbyte = reader.ReadByte();
					next2byte = reader.ReadByte();
					sh.shapeNo = nextbyte + next2byte * 256;
					nextbyte = reader.ReadByte();
					next2byte = reader.ReadByte();
					filesize = nextbyte + next2byte * 256;
					nextbyte = reader.ReadByte();
					next2byte = reader.ReadByte();
					next3byte = reader.ReadByte();
					sh.FileOffset = nextbyte + next2byte * 256 + next3byte * 256 * 256;

					crit = reader.Position + 1;
					if (sh.shapeNo != 0)
					{
						reader.Seek(sh.FileOffset, SeekOrigin.Begin);
						nextbyte = reader.ReadByte();
						while (nextbyte > 0)
						{
							sh.shapeName = sh.shapeName + System.Convert.ToChar(nextbyte);
							nextbyte = reader.ReadByte();
						}
						// Example: record length 30 with a 5-character name leaves 30 − 5 − 2 = 23
						// command bytes.
						sh.Length = filesize - sh.shapeName.Length - 2;
						for (int j = 0; j < sh.Length; j++)
						{
							sh.CommandSet[j] = reader.ReadByte();
						}
						font.shapelist.Add(sh);
						// The public sh field is left pointing at the last shape read.
						this.sh = sh;
					}
				}
			}
			while (!((crit > (descoffset + 16))));

			return font;
		}

		/// <summary>
		/// Processes normal font.
		/// </summary>
		/// <returns></returns>
		SHXFont ProcessNormalfont()
		{
			font = new SHXFont();
			font.normalfont = true;
			// number of shapes
			reader.Seek(28, SeekOrigin.Begin);
			// The count byte minus one is taken as the number of shapes; the next two bytes must
			// both be zero or the file is rejected.
			int shapeCount = reader.ReadByte() - 1;
			nextbyte = reader.ReadByte();
			next2byte = reader.ReadByte();
			if (nextbyte == 0 && next2byte == 0)
			{
				nextbyte = reader.ReadByte(); // 0
				next2byte = reader.ReadByte(); // 0
				next2byte = reader.ReadByte(); // 0
				// get shape numbers
				for (int i = 0; i < shapeCount; i++)
				{
					// Header entries are 4 bytes: a 16-bit little-endian number and a 16-bit
					// length. That length still includes the name and extra bytes, which
					// ReadShapesForNormal trims.
					SHXShapeInfo sh = new SHXShapeInfo();
					// shape no.
					nextbyte = reader.ReadByte();
					next2byte = reader.ReadByte();
					sh.shapeNo = next2byte * 256 + nextbyte;
					// shape length
					nextbyte = reader.ReadByte();
					next2byte = reader.ReadByte();
					sh.Length = next2byte * 256 + nextbyte;
					font.shapelist.Add(sh);
				}
				//get the font's description
				nextbyte = reader.ReadByte();
				while (nextbyte != 0)
				{
					font.description = font.description + System.Convert.ToChar(nextbyte);
					nextbyte = reader.ReadByte();
				}
				// specification for font's size
				font.above = reader.ReadByte();
				font.below = reader.ReadByte();
				font.modes = reader.ReadByte();
				// this option scaled the whole font.
				fontInternalScale = 1.0 / (double)font.above;
				scaleY = 1.0 / (double)font.above;
				scaleX = 1.0 / (double)font.above;
				// One byte after modes is discarded before the shape records begin.
				nextbyte = reader.ReadByte();
				ReadShapesForNormal(font);

				return font;
			}
			else
			{
				Console.Write("This is not a Font.");
				// Clearing font makes ConvertSHX and ReadSHXFile report failure.
				font = null;
				return null;
			}
		}

		/// <summary>
		/// Processes the shape.
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="shapex"></param>
		/// <param name="shapey"></param>
		/// <param name="scalex"></param>
		/// <param name="scaley"></param>
        void ProcessShape(SHXShapeInfo shape, double shapex, double shapey, double scalex, double scaley)
		{
			// Each shape starts at the given origin with the pen down and vertical off. mulfac and
			// the stack are not reset, so a sub-shape inherits the parent's factor and its changes
			// persist after it returns.
			curx = shapex;
			cury = shapey;
			vertical = false;
			draw = true;
			// i advances one per command, plus any operand bytes the case consumes; CommandAt
			// turns reads past Length into 0.
			for (int i = 0; i < shape.Length; i++)
			{
				switch (shape.CommandSet[i])
				{
					case PEN_DOWN:
						draw = true;
						break;
					case PEN_UP:
						draw = false;
						break;
					// The operand byte is consumed even when vertical skips the command. Example:
					// mulfac 1, then 4 with 3, then 3 with 2, leaves 1.5.
					case DIVIDE_BY:
						i++;
						if (vertical)
						{
							vertical = false;
						}
						else
						{
							mulfac /= CommandAt(shape, i);
						}
						break;
					case MULTIPLY_BY:
						i++;
						if (vertical)
							vertical = false;
						else
							mulfac *= CommandAt(shape, i);
						break;
					case PUSH: // save current location
						if (vertical)
						{
							vertical = false;
						}
						else
						{
							if (stkIndex < stackx.Length)
							{
								stackx[stkIndex] = curx;
								stacky[stkIndex] = cury;
								stkIndex++;
							}
						}
						break;
					// Text output is relative, so returning to a saved point is written as a move
					// by the difference; entity mode only relocates the pen.
					case POP: // retrieve saved location
						if (vertical)
						{
							vertical = false;
						}
						else
						{
							if (stkIndex > 0)
							{
								stkIndex--;
								if (createFNT)
								{
									writer.WriteLine("move {0},{1}", (stackx[stkIndex] - curx) * scaleX, (stacky[stkIndex] - cury) * scaleY);
								}
								curx = stackx[stkIndex];
								cury = stacky[stkIndex];
							}
						}
						break;
					// Normal fonts use a one-byte sub-shape number. Bigfonts use two bytes, high
					// byte first; extended bigfonts also read an origin x, y and two scale bytes.
					case SUB_SHAPE: // draw sub-shape
						double subx = 0;
						double suby = 0;
						int subScaleX = 1;
						int subScaleY = 1;
						i++;
						nextbyte = CommandAt(shape, i);
						int subshape = -1;
						if (font.normalfont)
						{
							subshape = nextbyte;
						}
						else
						{
							if (font.extbigfont)
							{
								i++;
								nextbyte = CommandAt(shape, i);
								i++;
								next2byte = CommandAt(shape, i);
								subshape = nextbyte * 256 + next2byte;
								i++;
								subx = CommandAt(shape, i);
								i++;
								suby = CommandAt(shape, i);
								i++;
								subScaleX = CommandAt(shape, i);
								i++;
								subScaleY = CommandAt(shape, i);
							}
							else
							{
								i++;
								next2byte = CommandAt(shape, i);
								subshape = nextbyte * 256 + next2byte;
							}
						}
						SHXShapeInfo newshape = null;
						// Scans from the end without breaking, so the match with the lowest list
						// index wins.
						for (int j = font.shapelist.Count - 1; j >= 0; j--)
						{
							if (((SHXShapeInfo)font.shapelist[j]).shapeNo == subshape)
							{
								newshape = (SHXShapeInfo)font.shapelist[j];
							}
						}
						// A zero width or height divides by 1, so non-extended fonts pass a
						// sub-shape scale of 1/1.
						int scaleDivX = font.width != 0 ? font.width : 1;
						int scaleDivY = font.height != 0 ? font.height : 1;
						// A shape never runs itself, and one already in activeShapes (an ancestor
						// in the current chain) is skipped, which stops cycles such as A→B→A. The
						// parent is added before recursing and removed in finally, so the list
						// stays balanced if processing throws.
						if (newshape != null && newshape != shape && !activeShapes.Contains(newshape))
						{
							activeShapes.Add(shape);
							try
							{
								// Extended bigfont sub-shapes start at their stored origin; others
								// continue from the pen. The passed scale replaces the parent's
								// scale rather than multiplying it.
								if (font.extbigfont)
									ProcessShape(newshape, subx, suby, (double)subScaleX / scaleDivX, (double)subScaleY / scaleDivY);
								else
									ProcessShape(newshape, curx, cury, (double)subScaleX / scaleDivX, (double)subScaleY / scaleDivY);
							}
							finally
							{
								activeShapes.Remove(shape);
							}
						}
						if (vertical)
							vertical = false;
						break;
					// Two signed byte displacements: 128–255 become −128..−1, so 254 is −2. Under
					// vertical, both operand bytes are stepped over.
					case DRAW_LINE: // X, Y displacement
						if (vertical)
						{
							vertical = false;
							i++;
							i++;
							break;
						}
						i++;
						nextx = CommandAt(shape, i);
						if (nextx > 127)
							nextx = nextx - 256;
						i++;
						nexty = CommandAt(shape, i);
						if (nexty > 127)
							nexty = nexty - 256;
						Process8(nextx, nexty, scalex, scaley);
						break;
					case DRAW_LINE_SEP: // Draw X, Y pairs until end of vector is reached
						// Reads pairs until a (0,0) pair. That terminator is left unconsumed, and
						// its two zero bytes are later read as commands that the default branch
						// ignores.
						while (CommandAt(shape, i + 1) != 0 || CommandAt(shape, i + 2) != 0)
						{
							i++;
							nextx = CommandAt(shape, i);
							if (nextx > 127)
								nextx = nextx - 256;
							i++;
							nexty = CommandAt(shape, i);
							if (nexty > 127)
								nexty = nexty - 256;
							if (!vertical)
								Process8(nextx, nexty, scalex, scaley);
						}
						if (vertical)
							vertical = false;
						break;
					case DRAW_OCTANT_ARC:
						i++;
						nextbyte = CommandAt(shape, i);
						i++;
						next2byte = CommandAt(shape, i);
						// Bit 7 set means clockwise, bits 4–6 hold the start octant and bits 0–3
						// the octant count. Example: 163 gives clockwise, start octant 35/16 = 2,
						// count 3.
						int octantDirection = next2byte & 128;
						Process10(nextbyte, (next2byte & 127) / 16, Math.Abs(next2byte % 16), octantDirection == 0);
						break;
					case DRAW_FRACTIONAL_ARC:
						i++;
						nextbyte = CommandAt(shape, i);
						i++;
						next2byte = CommandAt(shape, i);
						i++;
						next3byte = CommandAt(shape, i);
						i++;
						next4byte = CommandAt(shape, i);
						i++;
						next5byte = CommandAt(shape, i);
						int fractionalDirection = next5byte & 128;
						// Operands are the start offset, end offset, radius high byte, radius low
						// byte, and a packed byte laid out as in code 10.
						Process11(next3byte * 256 + next4byte, (next5byte & 127) / 16, nextbyte, next2byte, Math.Abs(next5byte) % 16, fractionalDirection == 0);
						break;
					case DRAW_ARC_BULGE: // Draw an arc using bulge, X1, Y1 is relative to start of the arc.
						i++;
						nextbyte = CommandAt(shape, i);
						i++;
						next2byte = CommandAt(shape, i);
						i++;
						next3byte = CommandAt(shape, i);
						if (nextbyte > 127)
							nextbyte = nextbyte - 256;
						if (next2byte > 127)
							next2byte = next2byte - 256;
						if (next3byte > 127)
							next3byte = next3byte - 256;
						// X, Y and bulge are all signed bytes; X and Y are multiplied by mulfac
						// here, not inside Process12.
						Process12(nextbyte * mulfac, next2byte * mulfac, next3byte);
						break;
					case DRAW_POLY_ARC_BULGE: // Draw bulge arcs until the end pair is reached.
						i++;
						nextbyte = CommandAt(shape, i);
						i++;
						next2byte = CommandAt(shape, i);
						// Reads X, Y, bulge triples until an X, Y pair of (0,0); no bulge byte is
						// read for the terminator.
						while (next2byte != 0 || nextbyte != 0)
						{
							i++;
							next3byte = CommandAt(shape, i);
							if (nextbyte > 127)
								nextbyte = nextbyte - 256;
							if (next2byte > 127)
								next2byte = next2byte - 256;
							if (next3byte > 127)
								next3byte = next3byte - 256;
							Process12(nextbyte * mulfac, next2byte * mulfac, next3byte);
							i++;
							nextbyte = CommandAt(shape, i);
							i++;
							next2byte = CommandAt(shape, i);
						}
						break;
					case VERTICAL_ONLY:
						vertical = true;
						break;
					default:
						if (vertical)
							vertical = false;
						else
						{
							// The high nibble is the length and the low nibble the direction.
							// Example: 52 gives length 3, direction 4.
							int y = shape.CommandSet[i] % 16;
							int x = shape.CommandSet[i] / 16;
							if (shape.CommandSet[i] > 15)
							{
								ProcessVector(x, y, scalex, scaley);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Returns the shape command at the given index, or 0 past the end of the shape.
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private static int CommandAt(SHXShapeInfo shape, int index)
		{
			// Because out-of-range reads give 0, a truncated operand reads as zero instead of
			// throwing, and that 0 also ends the code 9 and code 13 loops.
			return index < shape.Length ? shape.CommandSet[index] : 0;
		}

		/// <summary>
		/// Processes Unifont.
		/// </summary>
		/// <returns></returns>
		SHXFont ProcessUnifont()
		{
			font = new SHXFont();

			// Of the 7 bytes read from here, only the last is kept, and it is taken as the first
			// description character, or 0 for an empty description.
			reader.Seek(25, SeekOrigin.Begin);
			int i = 0;
			for (int j = 0; j < 7; j++)
			{
				i = reader.ReadByte();
			}
			while (i != 0)
			{
				font.description = font.description + System.Convert.ToChar(i);
				i = reader.ReadByte();
			}
			// After the description come above, below, modes, encoding, type and a zero. scaleX
			// and scaleY are left unchanged here, unlike ProcessNormalfont.
			font.above = reader.ReadByte();
			font.below = reader.ReadByte();
			font.modes = reader.ReadByte();
			font.encoding = reader.ReadByte();
			font.type = reader.ReadByte();
			fontInternalScale = 1.0 / (double)font.above;
			reader.ReadByte(); // zero end
			ReadShapesForUnifont(font);

			return font;
		}

		/// <summary>
		/// Processes vectors.
		/// </summary>
		/// <param name="length"></param>
		/// <param name="vector"></param>
		/// <param name="scalex"></param>
		/// <param name="scaley"></param>
		private void ProcessVector(int length, int vector, double scalex, double scaley)
		{
			// Direction 0–15 steps by π/8. Multiples of π/2 have length 1 and the diagonals √2.
			// Odd directions turn asin(1/√5) off an axis with length √5/2: direction 1 gives (1,
			// 0.5), and direction 3 gives (0.5, 1).
			double alpha = Math.PI * vector / 8;
			switch (vector % 4)
			{
				case 0:
				case 2:
					alpha = Math.PI * vector / 8;
					break;
				case 1:
					alpha = (vector - (vector % 4)) * Math.PI / 8 + (Math.Asin((1.0 / Math.Sqrt(5.0))));
					break;
				case 3:
					alpha = (vector + 1) * Math.PI / 8 - (Math.Asin((1.0 / Math.Sqrt(5.0))));
					break;
			}

			if ((vector % 2) == 0)
			{
				if ((vector % 4) == 0)
				{
					nextx = Math.Cos(alpha);
					nexty = Math.Sin(alpha);
				}
				else
				{
					nextx = Math.Sqrt(2) * Math.Cos(alpha);
					nexty = Math.Sqrt(2) * Math.Sin(alpha);
				}
			}
			else
			{
				nextx = Math.Sqrt(5) * Math.Cos(alpha) / 2;
				nexty = Math.Sqrt(5) * Math.Sin(alpha) / 2;
			}
			// Scaled by the length nibble, the sub-shape scale and mulfac, then written or drawn
			// exactly as in Process8.
			nextx = nextx * length * scalex * mulfac;
			nexty = nexty * length * scaley * mulfac;
			if (createFNT == true)
			{
				if (draw)
				{
					writer.WriteLine("draw {0},{1}", nextx * scaleX, nexty * scaleY);
				}
				else
				{
					writer.WriteLine("move {0},{1}", nextx * scaleX, nexty * scaleY);
				}
			}
			else
			{
				if (draw)
				{
					ln = new LORDERIALine();
					ln.StartPoint.X = curx * scaleX;
					ln.StartPoint.Y = cury * scaleY;
					ln.EndPoint.X = (curx + nextx) * scaleX;
					ln.EndPoint.Y = (cury + nexty) * scaleY;
					shapeEntityList.Add(ln);
					miny = Math.Min(Math.Min(ln.StartPoint.Y, ln.EndPoint.Y), miny);
					maxy = Math.Max(Math.Max(ln.StartPoint.Y, ln.EndPoint.Y), maxy);
				}
			}
			curx = curx + nextx;
			cury = cury + nexty;
		}

		/// <summary>
		/// Reads the normal font shapes.
		/// </summary>
		/// <param name="font"></param>
		private void ReadShapesForNormal(SHXFont font)
		{
			int i = 0;
			// Reads one record per header entry, in order: a zero-terminated name, then commands.
			// temp already holds the first name character when each pass starts.
			int temp = reader.ReadByte();
			while (i < font.shapelist.Count)
			{
				SHXShapeInfo shape = (SHXShapeInfo)font.shapelist[i];
				int l = 0;
				while (temp != 0)
				{
					l++;
					shape.shapeName = shape.shapeName + System.Convert.ToChar(temp);
					temp = reader.ReadByte();
				}
				// The header length covers the name plus 2 more bytes. Example: length 12 with a
				// 4-character name leaves 6 command bytes; afterward one byte is dropped and the
				// next is kept as the following name's first character.
				if (shape.Length - l - 2 >= 1)
				{
					shape.Length = shape.Length - l - 2;
					l = 0;
					for (; l < shape.Length; l++)
					{
						shape.CommandSet[l] = reader.ReadByte();
					}
					temp = reader.ReadByte();
					temp = reader.ReadByte();
					i++;
				}
				else
				{
					// A record too short for commands is skipped to keep the stream aligned, and
					// Length 0 makes ProcessShape draw nothing.
					for (int k = 0; k < shape.Length - l - 1; k++)
					{
						reader.ReadByte();
					}
					temp = reader.ReadByte();
					shape.Length = 0;
					i++;
				}
			}
		}

		/// <summary>
		/// Reads the shapes of unifont.
		/// </summary>
		/// <param name="font"></param>
		private void ReadShapesForUnifont(SHXFont font)
		{
			int temp = 0;
			// Records run to the end of the stream: a 16-bit little-endian number, a 16-bit
			// length, a zero-terminated name, commands, and one trailing byte. Example: length 20
			// with a 3-character name gives 20 − 2 − 3 = 15 commands.
			while (reader.Position < reader.Length)
			{
				SHXShapeInfo newshape = new SHXShapeInfo();
				temp = reader.ReadByte();
				newshape.shapeNo = temp;
				temp = reader.ReadByte();
				newshape.shapeNo += 256 * temp;
				int tot = reader.ReadByte();
				temp = reader.ReadByte();
				tot = tot + 256 * temp - 2;

				int i = 0;
				temp = reader.ReadByte();
				while (temp != 0)
				{
					i++;
					newshape.shapeName = newshape.shapeName + System.Convert.ToChar(temp);
					temp = reader.ReadByte();
				}
				newshape.Length = tot - i;
				i = 0;

				for (; i < newshape.Length; i++)
				{
					newshape.CommandSet[i] = reader.ReadByte();
				}
				temp = reader.ReadByte();
				font.shapelist.Add(newshape);
			}
		}

		/// <summary>
		/// Check the font type and reads accordingly.
		/// </summary>
		/// <param name="readpath"></param>
		/// <returns></returns>
		public bool ReadSHXFile(string readpath)
		{
			// Parses like ConvertSHX but opens no writer. An unknown header, or any exception
			// during parsing, returns false; otherwise the result is whether a parser left font
			// non-null.
			try
			{
				reader = new FileStream(readpath, FileMode.Open, FileAccess.Read);
				if (IsNormalFont())
				{
					ProcessNormalfont();
				}
				else if (IsUnicodeFont())
				{
					ProcessUnifont();
				}
				else if (IsBigFont())
				{
					ProcessBigfont();
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Console.Write("Error reading the file !!! " + e.Message + e.StackTrace);
				return false;
			}
			return font != null;
		}

        /// <summary>
        /// Writes an arc.
        /// </summary>
        /// <param name="ccw"></param>
        /// <param name="startAng"></param>
        /// <param name="endAng"></param>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        /// <param name="radius"></param>
		private void WriteARC(bool ccw, double startAng, double endAng, double centerX, double centerY, double radius)
		{
			if (createFNT == false)
			{
				// Equal scales give a circular arc. Unequal scales give an ellipse whose major
				// axis lies along x with length radius·scaleX and minor/major ratio scaleY/scaleX.
				if (scaleY == scaleX)
				{
					arc = new LORDERIAArc();
				}
				else
				{
					arc = new LORDERIAEllipse();
				}
				arc.CenterPoint.X = (centerX * scaleX);
				arc.CenterPoint.Y = (centerY * scaleY);
				arc.EndMajorPoint.X = (radius * scaleX);
				arc.RatioMinorMajor = (scaleY / scaleX);
				// Clockwise arcs are stored with start and end swapped and marked CW.
				if (ccw)
				{
					arc.StartParam = startAng;
					arc.EndParam = endAng;
				}
				else
				{
					arc.StartParam = endAng;
					arc.EndParam = startAng;
					arc.Direction = EN_EllipseDirection.CW;
				}
				shapeEntityList.Add(arc);
				// ArcMinY and ArcMaxY measure only the circular case; for the ellipse case they
				// yield 0.
				double mny = ArcMinY(arc);
				double mxy = ArcMaxY(arc);
				if (mny < miny)
					miny = mny;
				if (mxy > maxy)
					maxy = mxy;
			}
			else
			{
				double ag;
				double arcLen;
				double endx, endy, startx, starty;

				// Arcs longer than a quarter turn are split recursively, so every written arc
				// spans at most π/2. Example: counter-clockwise 0 to 3π/2 writes 0→π/2, π/2→π,
				// then π→3π/2.
				if (ccw)
				{
					ag = 0;
					arcLen = endAng - startAng;
					if (arcLen < 0)
					{
						arcLen = arcLen + 2 * Math.PI;
					}
					if (arcLen > Math.PI / 2)
					{
						ag = endAng - Math.PI / 2;
						if (ag < 0)
						{
							ag = ag + 2 * Math.PI;
						}
						WriteARC(ccw, startAng, ag, centerX, centerY, radius);
						startAng = ag;
					}
					startx = centerX + radius * Math.Cos(startAng);
					starty = centerY + radius * Math.Sin(startAng);
					endx = centerX + radius * Math.Cos(endAng);
					endy = centerY + radius * Math.Sin(endAng);
					// Each arc line gives the chord vector to the end and the vector from the
					// start to the center, both scaled and relative to the pen.
					writer.WriteLine("arc {0},{1},{2},{3}", (endx - startx) * scaleX, (endy - starty) * scaleY, (centerX - startx) * scaleX, (centerY - starty) * scaleY);
					curx = endx;
					cury = endy;
				}
				else
				{
					// Clockwise length is measured going backward: start − end when end is lower,
					// otherwise 2π minus the difference. The split point sits a quarter turn
					// before the end along that travel.
					ag = 0;
					arcLen = endAng - startAng;
					if (arcLen < 0)
					{
						arcLen = Math.Abs(arcLen);
					}
					else
					{
						arcLen = 2 * Math.PI - arcLen;
					}
					if (arcLen > Math.PI / 2)
					{
						ag = endAng + Math.PI / 2;
						if (ag >= 2 * Math.PI)
						{
							ag = ag - 2 * Math.PI;
						}
						WriteARC(ccw, startAng, ag, centerX, centerY, radius);
						startAng = ag;
					}
					startx = centerX + radius * Math.Cos(startAng);
					starty = centerY + radius * Math.Sin(startAng);
					endx = centerX + radius * Math.Cos(endAng);
					endy = centerY + radius * Math.Sin(endAng);
					writer.WriteLine("arc {0},{1},{2},{3}", (endx - startx) * scaleX, (endy - starty) * scaleY, (centerX - startx) * scaleX, (centerY - starty) * scaleY);
					curx = endx;
					cury = endy;
				}
			}
		}

		/// <summary>
		/// Writes the shx font into .fnt format.
		/// </summary>
		/// <param name="font"></param>
		public void WriteFont(SHXFont font)
		{
			// Writes the description after "!", then for each shape a blank line, "def" with its
			// number, and its commands. mulfac is reset per shape and the pen starts at (0,0);
			// writer is closed at the end.
			writer.WriteLine("!" + font.description);
			foreach (SHXShapeInfo i in font.shapelist)
			{
				writer.WriteLine();
				writer.WriteLine("def {0}", i.shapeNo);
				mulfac = 1;
				ProcessShape(i, 0, 0, 1, 1);
			}
			writer.Close();
		}
	}
}
