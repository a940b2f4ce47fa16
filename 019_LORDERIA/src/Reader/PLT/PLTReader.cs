/*
 * Parses an HP-GL plot file into drawing entities, sharing one pen position and mode state across
 * all command handlers. ReadFile opens or adopts a StreamReader and calls ReadPLTFile, which
 * resets state, skips escape sequences, reads two-letter commands and dispatches each to a handler
 * that reads its parameters and creates lines, polylines, arcs, Bezier curves or hatches.
 * Positions are kept in user units in pUsr and mapped to plotter units through P1, S1, scaleX and
 * scaleY. Consecutive pen-down moves build one streamed polyline, flushed when another command
 * arrives; polygon mode routes edges to a cache that fill and edge commands use.
 */
using System;
using System.Collections;
using System.IO;
using LORDERIA.ObjectLibrary;
using LORDERIA.ObjectDocument;
using LORDERIA.ObjectLibrary.LORDERIALineThickness;
using LORDERIA.ObjectLibrary.Dialog;

namespace LORDERIA.Reader.PLT {
	/// <summary>
	/// Reader class for PLT files.
	/// </summary>
	public class PLTReader: LORDERIA.Reader.FileReader {

        /// <summary>
        /// HPGL command codes: first letter in the high byte, second letter in the low byte.
        /// </summary>
        private const int cmdAA = ('A' << 8) | 'A';
        /// <summary>
        /// ReadCommandFromPLT builds the same value from the two letters it reads and clears the
        /// lowercase bit of each byte, so 'pd' and 'PD' both equal cmdPD.
        /// </summary>
        private const int cmdAR = ('A' << 8) | 'R';
        private const int cmdAT = ('A' << 8) | 'T';
        private const int cmdBR = ('B' << 8) | 'R';
        private const int cmdBZ = ('B' << 8) | 'Z';
        private const int cmdCI = ('C' << 8) | 'I';
        private const int cmdEA = ('E' << 8) | 'A';
        private const int cmdEP = ('E' << 8) | 'P';
        private const int cmdER = ('E' << 8) | 'R';
        private const int cmdEW = ('E' << 8) | 'W';
        private const int cmdFP = ('F' << 8) | 'P';
        private const int cmdFT = ('F' << 8) | 'T';
        private const int cmdIN = ('I' << 8) | 'N';
        private const int cmdIP = ('I' << 8) | 'P';
        private const int cmdIW = ('I' << 8) | 'W';
        private const int cmdPA = ('P' << 8) | 'A';
        private const int cmdPD = ('P' << 8) | 'D';
        private const int cmdPE = ('P' << 8) | 'E';
        private const int cmdPM = ('P' << 8) | 'M';
        private const int cmdPR = ('P' << 8) | 'R';
        private const int cmdPU = ('P' << 8) | 'U';
        private const int cmdPW = ('P' << 8) | 'W';
        private const int cmdRA = ('R' << 8) | 'A';
        private const int cmdRR = ('R' << 8) | 'R';
        private const int cmdRT = ('R' << 8) | 'T';
        private const int cmdSC = ('S' << 8) | 'C';
        private const int cmdSP = ('S' << 8) | 'P';
        private const int cmdWG = ('W' << 8) | 'G';
        private const int cmdTEST = 26214;

        /// <summary>
        /// SetP1P2 with no values and SetPLTDefaults restore these corners; for them
        /// SetDefaultFillSpace gives 1% of the 9000 by 12000 diagonal of 15000, i.e. 150.
        /// </summary>
        private const double P1X_default = 0;
        private const double P1Y_default = 0;
        private const double P2X_default = 9000;
        private const double P2Y_default = 12000;
        /// <summary>
        /// Written to every existing pen slot by SetPLTDefaults and to the current pen by PW with
        /// no values.
        /// </summary>
        private const double DEFAULT_PEN_WIDTH = 355.59999999999997;

        /// <summary>
        /// Decides in GetHatchExPatternList whether fills other than PARALLEL and CROSS use the
        /// list built once from HatchUtil (true) or a single line pattern from the current fill
        /// angle and spacing (false).
        /// </summary>
        public bool RequestToHatchExDialog {
            get {
                return requestToHatchExDialog;
            }
            set {
                requestToHatchExDialog = value;
            }
        }
		private bool requestToHatchExDialog = true;
		/// <summary>
		/// Element type handed to ArrayList.ToArray in ReadValuesFromPLT so the parsed values come
		/// back as a double[].
		/// </summary>
		private System.Type doubleType = System.Type.GetType("System.Double");

		/* Data members */
		private double[] penWidths = new double[9];

		/// <summary>
		/// Filled by GetEncodedPolyLine with one line per decoded pair; it is cleared at the start
		/// of each such call.
		/// </summary>
		private System.Collections.ArrayList encodeLines = new System.Collections.ArrayList();
		/// <summary>
		/// Start of the current subpolygon in user units; PM 1 and PM 2 add a closing edge from the
		/// pen back to it when the pen has moved away.
		/// </summary>
		private LORDERIAPointEx polyStart = new LORDERIAPointEx();
		/// <summary>
		/// Built on first need by GetHatchExPatternList when RequestToHatchExDialog is true and
		/// reused for every later fill of this reader; the false branch replaces it with a
		/// one-pattern list.
		/// </summary>
		private System.Collections.ArrayList patList;
		/// <summary>
		/// Selects in ReadEntityLines between one LINE entity per pen-down segment (false) and one
		/// growing streamed polyline (true).
		/// </summary>
		private bool flagLinesToPolyLine = true;
		/// <summary>
		/// Running extents in plotter units, seeded by SetInitialValues so the first point widens
		/// them; every handler updates them and ReadPLTFile copies them to the header.
		/// </summary>
		private double xmin;
		private double xmax;
		private double ymin;
		private double ymax;
		/// <summary>
		/// User_to_Plotter_coord maps the user point S1 onto P1, and SetScalePoints divides the P2
		/// minus P1 span by the user span to get the scale.
		/// </summary>
		private LORDERIAPointEx P1 = new LORDERIAPointEx();
		private LORDERIAPointEx P2 = new LORDERIAPointEx();
		private LORDERIAPointEx C1 = new LORDERIAPointEx();
		private LORDERIAPointEx C2 = new LORDERIAPointEx();
		/// <summary>
		/// User-space corners read by SC; S1 is the user origin of the mapping and S2 is kept as
		/// the far corner that matches P2.
		/// </summary>
		private LORDERIAPointEx S1 = new LORDERIAPointEx();
		private LORDERIAPointEx S2 = new LORDERIAPointEx();
		/// <summary>
		/// The source of every read; ReadComplete closes it after a parse that finishes, including
		/// a reader passed to ReadFile(StreamReader).
		/// </summary>
		private System.IO.StreamReader fileStreamReader;
		/// <summary>
		/// Index into penWidths chosen by SP or PW; SelectPen keeps it inside the array by growing
		/// the array.
		/// </summary>
		private int curPenId = 0;
		/// <summary>
		/// Whether moves draw; PD and PU set it, and PE decoding, polygon mode changes and
		/// AddLineToPolygonLineList also change it.
		/// </summary>
		private bool penDown = false;
		/// <summary>
		/// Set by PA (false) and PR (true) and reused by PD and PU, so a bare PD keeps the last
		/// absolute or relative mode.
		/// </summary>
		private bool plotRel = false;
		/// <summary>
		/// True between PM 0 and PM 2; while set, handlers send edges to polygonCache instead of
		/// the document.
		/// </summary>
		private bool polygonMode = false;
		/// <summary>
		/// Marks that the next move starts a new subpolygon; the first pen-up move then resets
		/// polyStart instead of adding an invisible edge.
		/// </summary>
		private bool polygonPenUp = false;
		/// <summary>
		/// Pen state saved by PM 0 and restored by PM 2, since PM 1 forces the pen up.
		/// </summary>
		private bool savedPenState = false;
		/// <summary>
		/// Current pen position in user units. Every drawing handler reads it as its start point
		/// and advances it in place, so handlers must run in file order.
		/// </summary>
		private LORDERIAPointEx pUsr = new LORDERIAPointEx();

		/// <summary>
		/// Created anew by SetPLTDefaults before any command handler runs; it holds visible and
		/// invisible edges plus the subpolygon boundaries recorded by SetPoly.
		/// </summary>
		private PolygonCache polygonCache;
		/// <summary>
		/// Plotter units per user unit on each axis; 1.0 until SC sets them. Unequal values turn
		/// circles into ellipses in the arc handlers.
		/// </summary>
		private double scaleX;
		private double scaleY;

		/// <summary>
		/// True while a pen-down run is being streamed into streamPoly; the next pen-down command
		/// appends to it instead of starting a new polyline.
		/// </summary>
		private bool lastIsLine = false;
		/// <summary>
		/// Set by ReadPLTFile when any exception escapes the parse; both ReadFile overloads return
		/// its negation.
		/// </summary>
		private bool readFailed = false;

		/// <summary>
		/// Number of segments added to streamPoly; AddStreamedPolyLine uses it to skip empty runs
		/// and to turn a one-segment run into a line.
		/// </summary>
		private int streamLineCount = 0;
		private LORDERIAPolyLine streamPoly;

		/// <summary>
		/// Fill settings from FT: the type decides whether hatches are made and which pattern list
		/// is used; spacing and angle feed the line patterns.
		/// </summary>
		private EN_PLTFillType fillType;
		private double fillingAngle = 0;
		private double fillingSpace = 0;
		/// <summary>
		/// One percent of the P1 to P2 diagonal, recomputed whenever P1 or P2 change; FT without a
		/// spacing value falls back to it.
		/// </summary>
		private double fillingSpaceDefault = 0;

		/// <summary>
		/// PLT reader constructor.
		/// </summary>
		public PLTReader() {
		}

		/// <summary>
		/// PLTReader.SetP1P2 reads default points for plotter area. 
		/// </summary>
		private void SetP1P2() {
			// IP: no values restores the default corners, two values move only P1, four move both;
			// any other count leaves them unchanged. The scale factors keep their old values until
			// the next SC, while the P1 offset in User_to_Plotter_coord applies at once.
			double[] vals = ReadValuesFromPLT();
			if (vals.Length == 0) {
				P1.X = P1X_default;
				P1.Y = P1Y_default;
				P2.X = P2X_default;
				P2.Y = P2Y_default;
			} else if (vals.Length == 2) {
				P1.X = vals[0];
				P1.Y = vals[1];
			} else if (vals.Length == 4) {
				P1.X = vals[0];
				P1.Y = vals[1];
				P2.X = vals[2];
				P2.Y = vals[3];
			}
			// Keeps the default fill spacing tied to the new corners; fillingSpace itself only
			// picks it up at the next FT or IN.
			SetDefaultFillSpace();
		}

		/// <summary>
		/// PLTReader.SetScalePoints reads scale command data from file. 
		/// </summary>
		private void SetScalePoints() {
			// saves point on plotter.
			User_to_Plotter_coord(pUsr, pUsr);
			// pUsr was just mapped to plotter units in place; after the new scale is set it is
			// mapped back, so the pen keeps its physical position while its user coordinates
			// change.
			double[] vals = ReadValuesFromPLT();

			// Placement percentage for the isotropic case, used when no sixth value gives one.
			double pct = 50.0;
			// With no values the user corners return to the defaults and the scale to 1, so with
			// the default P1 of (0,0) user and plotter units coincide.
			if (vals.Length == 0) {
				S1.X = P1X_default;
				S1.Y = P1Y_default;
				S2.X = P2X_default;
				S2.Y = P2Y_default;

				scaleX = 1.0;
				scaleY = 1.0;
			} else if (vals.Length >= 4 && (vals[0] != vals[1]) && (vals[2] != vals[3])) {
				S1.X = vals[0];
				S1.Y = vals[2];
				S2.X = vals[1];
				S2.Y = vals[3];

				int type;
				if (vals.Length > 4) {
					type = (int)vals[4];
				} else {
					type = 0;
				}

				// Type 0 stretches each axis independently. Example with default corners: SC
				// 0,100,0,200 gives scaleX 9000/100 = 90 and scaleY 12000/200 = 60.
				switch (type) {
					case 0:
						scaleX = (P2.X - P1.X) / (S2.X - S1.X);
						scaleY = (P2.Y - P1.Y) / (S2.Y - S1.Y);
						break;
					// Type 1 puts both axes on the smaller factor and spreads the spare user range
					// by pct percent. Continuing the example, scaleX 90 > scaleY 60, so S1.X moves
					// by 50*(9000/90 - 9000/60)/100 = -25, scaleX becomes 60 and S2.X = -25 + 150
					// = 125, centring 0..100 in -25..125.
					case 1:
						scaleX = (P2.X - P1.X) / (S2.X - S1.X);
						scaleY = (P2.Y - P1.Y) / (S2.Y - S1.Y);
						if (scaleX < scaleY) {
							if (vals.Length > 5) {
								pct = vals[5];
							}
							S1.Y += pct * (((P2.Y - P1.Y) / scaleY) - ((P2.Y - P1.Y) / scaleX)) / 100.0;
							scaleY = scaleX;
							S2.Y = S1.Y + (P2.Y - P1.Y) / scaleY;
						} else {
							S1.X += pct * (((P2.X - P1.X) / scaleX) - ((P2.X - P1.X) / scaleY)) / 100.0;
							scaleX = scaleY;
							S2.X = S1.X + (P2.X - P1.X) / scaleX;
						}
						break;
					// Type 2 reads values 1 and 3 as plotter units per user unit rather than
					// limits; S2 is then recomputed as the user point that lands on P2.
					case 2:
						scaleX = S2.X;
						scaleY = S2.Y;
						S2.X = S1.X + (P2.X - P1.X) / scaleX;
						S2.Y = S1.Y + (P2.Y - P1.Y) / scaleY;
						break;
				}
			}
			// compute new value for pUsr.
			Plotter_to_User_coord(pUsr, pUsr);
		}

		/// <summary>
		/// PLTReader.ReadEntities reads the entities from PLT file.
		/// </summary>
		/// <param name="relative">If not true then start point of line is a current line.</param>
		private void ReadEntityLines(bool relative) {
			// Shared by PA, PR, PD and PU; values are taken as x,y pairs, relative pairs added to
			// pUsr and absolute pairs replacing it.
			double[] vals = ReadValuesFromPLT();
			if (penDown) {
				// Segment mode: one LINE per pair, from the old pen position to the new one.
				if (flagLinesToPolyLine == false) {
					for (int i = 0; i < vals.Length; i += 2) {
						LORDERIALine line = (LORDERIALine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.LINE);
						LORDERIAPointEx point1 = line.StartPoint;
						LORDERIAPointEx point2 = line.EndPoint;
						User_to_Plotter_coord(pUsr, point1);

						// The start point only needs adding to the extents once per run, because
						// later segments start where the previous one ended.
						if (!lastIsLine) {
							xmin = Math.Min(point1.X, xmin);
							ymin = Math.Min(point1.Y, ymin);
							xmax = Math.Max(point1.X, xmax);
							ymax = Math.Max(point1.Y, ymax);
							lastIsLine = true;
						}

						if (relative) {
							pUsr.X += vals[i];
							pUsr.Y += vals[i + 1];
						} else {
							pUsr.X = vals[i];
							pUsr.Y = vals[i + 1];
						}
						User_to_Plotter_coord(pUsr, point2);
						xmin = Math.Min(point2.X, xmin);
						ymin = Math.Min(point2.Y, ymin);
						xmax = Math.Max(point2.X, xmax);
						ymax = Math.Max(point2.Y, ymax);
						LORDERIAEntity ety = line;
						// Outside polygon mode the line goes straight to the document; in polygon
						// mode the first segment after PM 1 only clears polygonPenUp, and the rest
						// become visible polygon edges.
						if (polygonMode == false) {
							iEtyCreate.AddToList(ref ety);
						} else if (polygonPenUp) {
							polygonPenUp = false;
						} else {
							polygonCache.AddVisiblePolyLine(ety);
						}
					}
				} else {
					// Streaming mode: vertices are appended to streamPoly, which ReadPLTFile
					// flushes through AddStreamedPolyLine when a command other than PD, PR or PA
					// arrives.
					if (vals.Length > 0) {
						LORDERIAPolyLine poly;
						// A run already in progress continues; otherwise a new polyline starts
						// with the current pen position as its first vertex. Example from pen
						// (0,0): PD 0,0,10,0; PD 10,10; gives one polyline of four vertices and
						// streamLineCount 3.
						if (lastIsLine) {
							poly = streamPoly;
						} else {
							poly = (LORDERIAPolyLine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.POLYLINE);
							streamPoly = poly;
							LORDERIAVertex vertex = new LORDERIAVertex();
							User_to_Plotter_coord(pUsr, vertex.Vertex);
							poly.AddVertex(ref vertex);
							xmin = Math.Min(vertex.Vertex.X, xmin);
							ymin = Math.Min(vertex.Vertex.Y, ymin);
							xmax = Math.Max(vertex.Vertex.X, xmax);
							ymax = Math.Max(vertex.Vertex.Y, ymax);
						}

						for (int i = 0; i < vals.Length; i += 2) {
							if (relative) {
								pUsr.X += vals[i];
								pUsr.Y += vals[i + 1];
							} else {
								pUsr.X = vals[i];
								pUsr.Y = vals[i + 1];
							}
							LORDERIAVertex vertex = new LORDERIAVertex();
							User_to_Plotter_coord(pUsr, vertex.Vertex);
							xmin = Math.Min(vertex.Vertex.X, xmin);
							ymin = Math.Min(vertex.Vertex.Y, ymin);
							xmax = Math.Max(vertex.Vertex.X, xmax);
							ymax = Math.Max(vertex.Vertex.Y, ymax);
							poly.AddVertex(ref vertex);
							streamLineCount++;
						}
						lastIsLine = true;
					} // else Could happen to have PD; with no coords, then no point to draw
				}
			} else {
				// Pen up: segments are built only to move pUsr and, in polygon mode, to record
				// invisible edges; outside polygon mode they are added nowhere. lastIsLine is
				// cleared so the next pen-down command starts a fresh polyline.
				lastIsLine = false;
				for (int i = 0; i < vals.Length; i += 2) {
					LORDERIALine line = (LORDERIALine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.LINE);
					LORDERIAPointEx point1 = line.StartPoint;
					LORDERIAPointEx point2 = line.EndPoint;
					User_to_Plotter_coord(pUsr, point1);
					if (relative) {
						pUsr.X += vals[i];
						pUsr.Y += vals[i + 1];
					} else {
						pUsr.X = vals[i];
						pUsr.Y = vals[i + 1];
					}
					User_to_Plotter_coord(pUsr, point2);
					LORDERIAEntity ety = line;
					// The first pen-up move after PM 1 starts the next subpolygon, so its end
					// point becomes polyStart instead of an edge.
					if (polygonMode) {
						if (polygonPenUp) {
							polygonPenUp = false;
							polyStart.X = pUsr.X;
							polyStart.Y = pUsr.Y;
						} else {
							polygonCache.AddInvisiblePolyline(ety);
						}
					}
				}
			}
		}

		/// <summary>
		/// PLTReader.ReadEntityArc reads circle arc from PLT file.
		/// </summary>
		/// <param name="relative">If not true then compute circle center point like absolute coordinates.</param>
		private void ReadEntityArc(bool relative) {
			// AA/AR: values are centre x, centre y and sweep in degrees; the radius is the
			// distance from the current pen position to the centre, and fewer than three values
			// draw nothing.
			double[] vals = ReadValuesFromPLT();
			LORDERIAPointEx center = new LORDERIAPointEx();
			LORDERIAPointEx pointMaj1 = new LORDERIAPointEx();
			LORDERIAPointEx pointMaj2 = new LORDERIAPointEx();

			if (vals.Length < 3) {
				return;
			}

			LORDERIAEllipse el = (LORDERIAEllipse)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.ELLIPTICALARC);

			if (relative) {
				center.X = pUsr.X + vals[0];
				center.Y = pUsr.Y + vals[1];
			} else {
				center.X = vals[0];
				center.Y = vals[1];
			}

			// Example: pen at (10,0) and AA 0,0,90 give radius 10, start angle 0 and end angle
			// pi/2, and the pen ends at (0,10).
			double radius = Math.Sqrt(Math.Pow(pUsr.X - center.X, 2) + Math.Pow(pUsr.Y - center.Y, 2));
			pointMaj2.X = center.X + radius;
			pointMaj2.Y = center.Y;

			pointMaj1.X = center.X;
			pointMaj1.Y = center.Y - radius;

			double startAngle = Math.Atan2(pUsr.Y - center.Y, pUsr.X - center.X);
			double endAngle = startAngle + vals[2] * Math.PI / 180.0;

			// Each parameter is the angle after scaling both axes, which is the parameter of the
			// same point on the ellipse the circle becomes when scaleX and scaleY differ.
			el.StartParam = Math.Atan2(scaleY * (radius * Math.Sin(startAngle)), scaleX * (radius * Math.Cos(startAngle)));
			el.EndParam = Math.Atan2(scaleY * (radius * Math.Sin(endAngle)), scaleX * (radius * Math.Cos(endAngle)));

			pUsr.X = center.X + radius * Math.Cos(endAngle);
			pUsr.Y = center.Y + radius * Math.Sin(endAngle);

			// The centre and two axis points are mapped to plotter units; the ratio of the mapped
			// vertical radius to the horizontal one tells which axis is major. Example: scaleX 90
			// and scaleY 60 give 60/90, so the x axis stays major.
			User_to_Plotter_coord(center, center);
			User_to_Plotter_coord(pointMaj2, pointMaj2);
			User_to_Plotter_coord(pointMaj1, pointMaj1);

			double ratio = Math.Abs((pointMaj1.Y - center.Y) / (pointMaj2.X - center.X));
			pointMaj2.X -= center.X;
			pointMaj2.Y -= center.Y;

			pointMaj1.X -= center.X;
			pointMaj1.Y -= center.Y;

			// When the mapped vertical radius is longer it becomes the major axis, pointing down
			// from the centre, a quarter turn from the x axis, so both parameters shift by pi/2.
			if (ratio > 1) {
				el.StartParam += Math.PI / 2.0;
				el.EndParam += Math.PI / 2.0;
				el.EndMajorPoint = pointMaj1;
				el.RatioMinorMajor = 1.0 / ratio;
			} else {
				el.EndMajorPoint = pointMaj2;
				el.RatioMinorMajor = ratio;
			}

			double ratio2 = el.RatioMinorMajor;
			el.CenterPoint = center;
			// Only StartParam is brought into 0..2pi; atan2 yields values from -pi to pi, so one
			// added turn and a modulo are enough.
			if (el.StartParam < 0)
				el.StartParam += (2.0 * Math.PI);
			el.StartParam = el.StartParam % (2.0 * Math.PI);

			// A negative sweep runs clockwise, so the parameters are exchanged to store the arc
			// from its end point back to its start point.
			if (vals[2] < 0) {
				double dbl = el.StartParam;
				el.StartParam = el.EndParam;
				el.EndParam = dbl;
			}

			// Extents come from the finished ellipse rather than the circle, so they include the
			// scale stretch.
			LORDERIAPointEx ptMin = new LORDERIAPointEx();
			LORDERIAPointEx ptMax = new LORDERIAPointEx();
			el.FindExtents(ptMin, ptMax);

			xmin = Math.Min(xmin, ptMin.X);
			ymin = Math.Min(ymin, ptMin.Y);
			xmax = Math.Max(xmax, ptMax.X);
			ymax = Math.Max(ymax, ptMax.Y);

			LORDERIAEntity ety = el;
			// In polygon mode the arc becomes an edge, visible or invisible by pen state, and
			// clears polygonPenUp so the next move is not taken as a subpolygon start.
			if (polygonMode == false) {
				iEtyCreate.AddToList(ref ety);
			} else {
				polygonPenUp = false;
				if (penDown) {
					polygonCache.AddVisiblePolyLine(ety);
				} else
					polygonCache.AddInvisiblePolyline(ety);
			}
		}

		/// <summary>
		/// PLTReader.ReadEntityArc3Pt reads circle arc defined by 3 points from PLT file.
		/// </summary>
		/// <param name="relative">If not true compute points2 and point3 like 
		/// absolute coordinate values.</param>
		private void ReadEntityArc3Pt(bool relative) {
			// AT/RT: current pen position, an intermediate point and an end point; with RT both
			// later points are offsets from the current position, not chained.
			double[] vals = ReadValuesFromPLT();
			double radius = 0;
			LORDERIAPointEx point1 = new LORDERIAPointEx();
			LORDERIAPointEx point2 = new LORDERIAPointEx();
			LORDERIAPointEx point3 = new LORDERIAPointEx();
			LORDERIAPointEx center = new LORDERIAPointEx();
			if (vals.Length < 4)
				return;
			LORDERIAEllipse el = (LORDERIAEllipse)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.ELLIPTICALARC);
			point1.X = pUsr.X;
			point1.Y = pUsr.Y;

			if (relative) {
				point2.X = pUsr.X + vals[0];
				point2.Y = pUsr.Y + vals[1];
				point3.X = pUsr.X + vals[2];
				point3.Y = pUsr.Y + vals[3];
			} else {
				point2.X = vals[0];
				point2.Y = vals[1];
				point3.X = vals[2];
				point3.Y = vals[3];
			}

			// Circumcentre and radius of the circle through the three points.
			Point3ToRadiusCenterPt(point1, point2, point3, ref radius, center);

			// Angles are normalised to 0..2pi so the counterclockwise distances from point1 can be
			// compared.
			double angle3 = Math.Atan2(point3.Y - center.Y, point3.X - center.X);
			if (angle3 < 0)
				angle3 = 2.0 * Math.PI + angle3;

			double angle2 = Math.Atan2(point2.Y - center.Y, point2.X - center.X);
			if (angle2 < 0)
				angle2 = 2.0 * Math.PI + angle2;

			double angle1 = Math.Atan2(point1.Y - center.Y, point1.X - center.X);
			if (angle1 < 0)
				angle1 = 2.0 * Math.PI + angle1;
			// if radius end point after start point in counterclockwise direction then it is positive.

			double spost;
			// spost is the counterclockwise angle from point1 to point3 and spost2 the one from
			// point1 to point2. Example: points (1,0), (0,1), (-1,0) give angles 0, pi/2, pi, so
			// spost is pi and spost2 pi/2.
			if (angle3 < angle1)
				spost = angle3 + (2.0 * Math.PI - angle1);
			else
				spost = angle3 - angle1;

			double spost2;
			if (angle2 < angle1)
				spost2 = angle2 + (2.0 * Math.PI - angle1);
			else
				spost2 = angle2 - angle1;

			// If the intermediate point lies on the counterclockwise path, the arc runs from
			// parameter 0 at point1 to spost; otherwise it is stored counterclockwise from point3
			// at -(2pi - spost) back to point1 at 0. The example gives 0..pi.
			if (spost > spost2) {
				el.StartParam = 0;
				el.EndParam = Math.Abs(spost);
			} else {
				el.StartParam = (-1.0) * (2.0 * Math.PI - spost);
				el.EndParam = 0;
			}

			// Parameters are measured from point1, so the major axis is point1 relative to the
			// centre in plotter units; the ratio is fixed at 1, so unequal scale factors do not
			// stretch the shape.
			User_to_Plotter_coord(center, center);
			User_to_Plotter_coord(point1, point1);
			point1.X -= center.X;
			point1.Y -= center.Y;

			el.CenterPoint = center;
			el.RatioMinorMajor = 1.0;

			el.EndMajorPoint = point1;

			// The pen ends on the third point in user units.
			pUsr.X = point3.X;
			pUsr.Y = point3.Y;

			xmin = Math.Min(center.X - point1.X, xmin);
			ymin = Math.Min(center.Y + point1.Y, ymin);
			xmax = Math.Max(center.X + point1.X, xmax);
			ymax = Math.Max(center.Y - point1.Y, ymax);

			LORDERIAEntity ety = el;
			if (polygonMode == false) {
				iEtyCreate.AddToList(ref ety);
			} else {
				polygonPenUp = false;
				if (penDown) {
					polygonCache.AddVisiblePolyLine(ety);
				} else
					polygonCache.AddInvisiblePolyline(ety);
			}
		}

		/// <summary>
		/// PLTReader.ReadEntityFilledRectangle reads filled rectangle from PLT file.
		/// </summary>
		/// <param name="relative">If not true then compute 2nd and 3rd points like 
		/// absolute coordinates.</param>
		private void ReadEntityFilledRectangle(bool relative) {
			// RA/RR: the polygon cache is cleared first, since the rectangle becomes its only
			// polygon.
			polygonCache.Clear();
			double[] vals = ReadValuesFromPLT();
			// Exactly one corner pair is accepted; any other count creates nothing.
			if (vals.Length != 2) {
				return;
			}

			LORDERIAPolyLine polyLine = (LORDERIAPolyLine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.POLYLINE);

			LORDERIAPointEx point1 = new LORDERIAPointEx();
			LORDERIAPointEx point2 = new LORDERIAPointEx();
			LORDERIAPointEx point3 = new LORDERIAPointEx();
			LORDERIAPointEx point4 = new LORDERIAPointEx();

			// Corners run from the pen along x first. Example: pen (0,0), RA 10,5 gives (0,0),
			// (10,0), (10,5), (0,5); the pen itself does not move.
			if (relative) {
				point2.X = pUsr.X + vals[0];
				point3.X = pUsr.X + vals[0];
				point3.Y = pUsr.Y + vals[1];
				point4.Y = pUsr.Y + vals[1];
			} else {
				point2.X = vals[0];
				point3.X = vals[0];
				point3.Y = vals[1];
				point4.Y = vals[1];
			}

			point2.Y = pUsr.Y;
			point4.X = pUsr.X;

			// point1 is the mapped pen position; pUsr stays unchanged.
			User_to_Plotter_coord(pUsr, point1);
			User_to_Plotter_coord(point2, point2);
			User_to_Plotter_coord(point3, point3);
			User_to_Plotter_coord(point4, point4);

			polyLine.VerticesAray.Add(new LORDERIAVertex(point1.X, point1.Y));
			polyLine.VerticesAray.Add(new LORDERIAVertex(point2.X, point2.Y));
			polyLine.VerticesAray.Add(new LORDERIAVertex(point3.X, point3.Y));
			polyLine.VerticesAray.Add(new LORDERIAVertex(point4.X, point4.Y));
			polyLine.Flag = 1;
			xmin = Math.Min(Math.Min(point1.X, point3.X), xmin);
			ymin = Math.Min(Math.Min(point1.Y, point3.Y), ymin);
			xmax = Math.Max(Math.Max(point1.X, point3.X), xmax);
			ymax = Math.Max(Math.Max(point1.Y, point3.Y), ymax);

			// The outline goes only to the polygon cache, where a later EP can draw it; the
			// document itself receives just the hatch, and only when a fill type is set.
			LORDERIAEntity ety = polyLine;
			polygonCache.AddVisiblePolyLine(ety);
			polygonCache.SetPoly();
			if (fillType != EN_PLTFillType.None)
				AddHatch(polyLine);
		}

		/// <summary>
		/// PLTReader.ReadEntityDeg3Bezier reads 3rd degree Bezier curve from PLT file.
		/// </summary>
		/// <param name="relative">If not true then compute control points 2 through 4 to 
		/// match relative coordinates.</param>
		private void ReadEntityDeg3Bezier(bool relative) {
			// BZ/BR: fewer than six values draw nothing; otherwise values are taken six at a time,
			// each group giving control points 2 to 4 of one curve.
			double[] vals = ReadValuesFromPLT();
			if (vals.Length < 6) {
				return;
			}

			for (int i = 0; i < vals.Length; i += 6) {
				LORDERIADeg3Bezier degBezier = (LORDERIADeg3Bezier)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.DEG3BEZIER);

				LORDERIAPointEx[] points = new LORDERIAPointEx[4];
				points[0] = new LORDERIAPointEx();
				points[1] = new LORDERIAPointEx();
				points[2] = new LORDERIAPointEx();
				points[3] = new LORDERIAPointEx();

				// The pen position is the first control point; with BR the three others are
				// offsets from it. Since pUsr moves to each curve's end, the next group is
				// relative to that end.
				points[0].X = pUsr.X;
				points[0].Y = pUsr.Y;

				if (relative) {
					points[1].X = pUsr.X + vals[i];
					points[1].Y = pUsr.Y + vals[i + 1];
					points[2].X = pUsr.X + vals[i + 2];
					points[2].Y = pUsr.Y + vals[i + 3];
					points[3].X = pUsr.X + vals[i + 4];
					points[3].Y = pUsr.Y + vals[i + 5];
				} else {
					points[1].X = vals[i];
					points[1].Y = vals[i + 1];
					points[2].X = vals[i + 2];
					points[2].Y = vals[i + 3];
					points[3].X = vals[i + 4];
					points[3].Y = vals[i + 5];
				}
				// The array is assigned before its points are mapped in place to plotter units
				// below; the pen position is taken from point 3 while it is still in user units.
				degBezier.ControlPoints = points;
				pUsr.X = points[3].X;
				pUsr.Y = points[3].Y;

				User_to_Plotter_coord(points[0], points[0]);
				User_to_Plotter_coord(points[1], points[1]);
				User_to_Plotter_coord(points[2], points[2]);
				User_to_Plotter_coord(points[3], points[3]);
				for (int k = 0; k < 4; k++) {
					xmin = Math.Min(points[k].X, xmin);
					xmax = Math.Max(points[k].X, xmax);
					ymin = Math.Min(points[k].Y, ymin);
					ymax = Math.Max(points[k].Y, ymax);
				}

				LORDERIAEntity ety = degBezier;
				if (polygonMode == false) {
					iEtyCreate.AddToList(ref ety);
				} else {
					polygonPenUp = false;
					if (penDown) {
						polygonCache.AddVisiblePolyLine(ety);
					} else {
						polygonCache.AddInvisiblePolyline(ety);
					}
				}
			}
		}

		/// <summary>
		/// One percent of the diagonal between P1 and P2; with the default corners that is 0.01 *
		/// 15000 = 150.
		/// </summary>
		private void SetDefaultFillSpace() {
			// Note, must reset fillingSpace input parameter default value
			// when some other input values change.
			// P1 and P2 affect the fillingSpace input parameter default value.
			fillingSpaceDefault = 0.01 * Math.Sqrt(Math.Pow(P1.X - P2.X, 2) + Math.Pow(P1.Y - P2.Y, 2));
		}

		/// <summary>
		/// PLTReader.ReadEntityCircle reads the circle from PLT file.
		/// </summary>
		private void ReadEntityCircle() {
			// CI: the first value is the radius around the current pen position; the pen does not
			// move and further values are ignored.
			double[] vals = ReadValuesFromPLT();
			LORDERIAPointEx point1 = new LORDERIAPointEx();
			LORDERIAPointEx point2 = new LORDERIAPointEx();
			LORDERIAPointEx point3 = new LORDERIAPointEx();
			if (vals.Length < 1) {
				return;
			}

			LORDERIAEllipse el = (LORDERIAEllipse)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.ELLIPTICALARC);
			double radius = vals[0];
			point2.X = pUsr.X + radius;
			point2.Y = pUsr.Y;
			point3.X = pUsr.X;
			point3.Y = pUsr.Y - radius;
			el.StartParam = 0.0;
			el.EndParam = 2.0 * Math.PI;
			User_to_Plotter_coord(pUsr, point1);
			User_to_Plotter_coord(point2, point2);
			User_to_Plotter_coord(point3, point3);
			// Mapped vertical radius over horizontal radius; as in ReadEntityArc, the longer one
			// becomes the major axis, and no parameter shift is needed because the full 0..2pi
			// range is drawn.
			double ratio = Math.Abs((point3.Y - point1.Y) / (point2.X - point1.X));
			point2.X -= point1.X;
			point2.Y -= point1.Y;
			point3.X -= point1.X;
			point3.Y -= point1.Y;
			if (ratio > 1) {
				el.EndMajorPoint = point3;
				el.RatioMinorMajor = 1.0 / ratio;
			} else {
				el.EndMajorPoint = point2;
				el.RatioMinorMajor = ratio;
			}
			el.CenterPoint = point1;
			double ratio2 = el.RatioMinorMajor;

			// point2 and point3 are now offsets from the centre; point3.Y is negative for a
			// positive radius and scale, which is why it is added for ymin and subtracted for
			// ymax.
			xmin = Math.Min(point1.X - point2.X, xmin);
			ymin = Math.Min(point1.Y + point3.Y, ymin);
			xmax = Math.Max(point1.X + point2.X, xmax);
			ymax = Math.Max(point1.Y - point3.Y, ymax);

			LORDERIAEntity ety = el;
			if (polygonMode == false) {
				iEtyCreate.AddToList(ref ety);
			} else {
				polygonPenUp = false;

				if (penDown) {
					polygonCache.AddVisiblePolyLine(ety);
				} else
					polygonCache.AddInvisiblePolyline(ety);
			}
		}

		/// <summary>
		/// PLTReader.ReadEntityWedge reads the wedge from PLT file.
		/// </summary>
		private void ReadEntityWedge() {
			// EW: radius, start angle and sweep in degrees around the current pen position; fewer
			// than three values draw nothing and the pen does not move.
			double[] vals = ReadValuesFromPLT();
			if (vals.Length < 3) {
				return;
			}

			LORDERIAPointEx point0 = new LORDERIAPointEx();
			LORDERIAPointEx point1 = new LORDERIAPointEx();
			LORDERIAPointEx point2 = new LORDERIAPointEx();
			LORDERIAPointEx point3 = new LORDERIAPointEx();
			LORDERIAPointEx point4 = new LORDERIAPointEx();
			LORDERIAPointEx point5 = new LORDERIAPointEx();

			double radius;
			double startAngle;
			double sweepAngle;

			startAngle = vals[1] * Math.PI / 180.0;
			sweepAngle = vals[2] * Math.PI / 180.0;
			radius = vals[0];

			LORDERIAEllipse el = (LORDERIAEllipse)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.ELLIPTICALARC);

			point0.X = pUsr.X;
			point0.Y = pUsr.Y;
			point1.X = point0.X + radius;
			point1.Y = point0.Y;
			point2.X = point0.X;
			point2.Y = point0.Y - radius;
			double endAngle = startAngle + sweepAngle;
			// Start and end parameters are found the same way as in ReadEntityArc, including the
			// pi/2 shift and swap below.
			el.StartParam = Math.Atan2(scaleY * (radius * Math.Sin(startAngle)),
				scaleX * (radius * Math.Cos(startAngle)));
			el.EndParam = Math.Atan2(scaleY * (radius * Math.Sin(endAngle)),
				scaleX * (radius * Math.Cos(endAngle)));
			User_to_Plotter_coord(point0, point0);
			User_to_Plotter_coord(point1, point1);
			User_to_Plotter_coord(point2, point2);

			double ratio = Math.Abs((point2.Y - point0.Y) / (point1.X - point0.X));
			point1.X -= point0.X;
			point1.Y -= point0.Y;
			point2.X -= point0.X;
			point2.Y -= point0.Y;

			if (ratio > 1) {
				el.StartParam += Math.PI / 2.0;
				el.EndParam += Math.PI / 2.0;
				el.EndMajorPoint = point2;
				el.RatioMinorMajor = 1.0 / ratio;
			} else {
				el.EndMajorPoint = point1;
				el.RatioMinorMajor = ratio;
			}
			double ratio2 = el.RatioMinorMajor;

			el.CenterPoint = point0;
			if (el.StartParam < 0)
				el.StartParam += (2.0 * Math.PI);
			el.StartParam = el.StartParam % (2.0 * Math.PI);

			if (vals[2] < 0) {
				double dbl = el.StartParam;
				el.StartParam = el.EndParam;
				el.EndParam = dbl;
			}

			// point3 is the wedge's apex: the pen position mapped again, because point0 was
			// already turned into plotter units in place.
			point3.X = pUsr.X;
			point3.Y = pUsr.Y;
			User_to_Plotter_coord(point3, point3);

			// w and h are the semi-axes and major_angle the axis direction in 0..2pi; point4 and
			// point5 evaluate the rotated ellipse at the start and end parameters, giving the arc
			// ends in plotter units.
			double w = Math.Abs(Math.Sqrt(Math.Pow(el.EndMajorPoint.X, 2) + Math.Pow(el.EndMajorPoint.Y, 2)));
			double h = w * el.RatioMinorMajor;
			double major_angle = (2.0 * Math.PI + Math.Atan2(el.EndMajorPoint.Y, el.EndMajorPoint.X)) % (2.0 * Math.PI);

			double start = el.StartParam;
			double end = el.EndParam;

			point4.X = point0.X + w * Math.Cos(start) * Math.Cos(major_angle) -
				h * Math.Sin(start) * Math.Sin(major_angle);
			point4.Y = point0.Y + w * Math.Cos(start) * Math.Sin(major_angle) +
				h * Math.Sin(start) * Math.Cos(major_angle);

			point5.X = point0.X + w * Math.Cos(end) * Math.Cos(major_angle) -
				h * Math.Sin(end) * Math.Sin(major_angle);
			point5.Y = point0.Y + w * Math.Cos(end) * Math.Sin(major_angle) +
				h * Math.Sin(end) * Math.Cos(major_angle);

			ETLLWPolyLine poly = (ETLLWPolyLine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.LWPOLYLINE);
			poly.VerticesNo = 3;
			// The bulge is the tangent of a quarter of the sweep, the usual polyline arc encoding;
			// a 90 degree sweep gives about 0.414.
			point4.Buldge = Math.Tan(sweepAngle / 4.0);
			poly[0] = point3;
			poly[1] = point4;
			poly[2] = point5;
			// Besides its three vertices, the polyline carries its edges as entities: apex to arc
			// start, the arc, and arc end back to apex. The wedge is added to the document even in
			// polygon mode.
			poly.EntityList.Add(poly.CreateLine(point3, point4));
			poly.EntityList.Add(el);
			poly.EntityList.Add(poly.CreateLine(point5, point3));
			LORDERIAEntity ety = poly;
			iEtyCreate.AddToList(ref ety);

			LORDERIAPointEx ptMin = new LORDERIAPointEx();
			LORDERIAPointEx ptMax = new LORDERIAPointEx();
			poly.FindExtents(ptMin, ptMax);

			xmin = Math.Min(xmin, ptMin.X);
			ymin = Math.Min(ymin, ptMin.Y);
			xmax = Math.Max(xmax, ptMax.X);
			ymax = Math.Max(ymax, ptMax.Y);
		}

		/// <summary>
		/// PLTReader.ReadEntityFilledWedge reads the filled wedge from PLT file.
		/// </summary>
		private void ReadEntityFilledWedge() {
			// WG: same parameters and arc as EW, but the outline is stored as separate entities
			// and can be hatched.
			double[] vals = ReadValuesFromPLT();
			if (vals.Length < 3) {
				return;
			}

			LORDERIAPointEx point0 = new LORDERIAPointEx();
			LORDERIAPointEx point1 = new LORDERIAPointEx();
			LORDERIAPointEx point2 = new LORDERIAPointEx();
			LORDERIAPointEx point3 = new LORDERIAPointEx();
			LORDERIAPointEx point4 = new LORDERIAPointEx();
			LORDERIAPointEx point5 = new LORDERIAPointEx();

			double radius;
			double startAngle;
			double sweepAngle;

			startAngle = vals[1] * Math.PI / 180.0;
			sweepAngle = vals[2] * Math.PI / 180.0;
			radius = vals[0];

			LORDERIAEllipse el = (LORDERIAEllipse)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.ELLIPTICALARC);

			point0.X = pUsr.X;
			point0.Y = pUsr.Y;
			point1.X = point0.X + radius;
			point1.Y = point0.Y;
			point2.X = point0.X;
			point2.Y = point0.Y - radius;
			double endAngle = startAngle + sweepAngle;
			el.StartParam = Math.Atan2(scaleY * (radius * Math.Sin(startAngle)),
				scaleX * (radius * Math.Cos(startAngle)));
			el.EndParam = Math.Atan2(scaleY * (radius * Math.Sin(endAngle)),
				scaleX * (radius * Math.Cos(endAngle)));
			User_to_Plotter_coord(point0, point0);
			User_to_Plotter_coord(point1, point1);
			User_to_Plotter_coord(point2, point2);

			double ratio = Math.Abs((point2.Y - point0.Y) / (point1.X - point0.X));
			point1.X -= point0.X;
			point1.Y -= point0.Y;
			point2.X -= point0.X;
			point2.Y -= point0.Y;

			if (ratio > 1) {
				el.StartParam += Math.PI / 2.0;
				el.EndParam += Math.PI / 2.0;
				el.EndMajorPoint = point2;
				el.RatioMinorMajor = 1.0 / ratio;
			} else {
				el.EndMajorPoint = point1;
				el.RatioMinorMajor = ratio;
			}
			double ratio2 = el.RatioMinorMajor;

			el.CenterPoint = point0;
			if (el.StartParam < 0)
				el.StartParam += (2.0 * Math.PI);
			el.StartParam = el.StartParam % (2.0 * Math.PI);

			if (vals[2] < 0) {
				double dbl = el.StartParam;
				el.StartParam = el.EndParam;
				el.EndParam = dbl;
			}

			point3.X = pUsr.X;
			point3.Y = pUsr.Y;
			User_to_Plotter_coord(point3, point3);

			double w = Math.Abs(Math.Sqrt(Math.Pow(el.EndMajorPoint.X, 2) + Math.Pow(el.EndMajorPoint.Y, 2)));
			double h = w * el.RatioMinorMajor;
			double major_angle = (2.0 * Math.PI + Math.Atan2(el.EndMajorPoint.Y, el.EndMajorPoint.X)) % (2.0 * Math.PI);

			double start = el.StartParam;
			double end = el.EndParam;

			point4.X = point0.X + w * Math.Cos(start) * Math.Cos(major_angle) -
				h * Math.Sin(start) * Math.Sin(major_angle);
			point4.Y = point0.Y + w * Math.Cos(start) * Math.Sin(major_angle) +
				h * Math.Sin(start) * Math.Cos(major_angle);

			point5.X = point0.X + w * Math.Cos(end) * Math.Cos(major_angle) -
				h * Math.Sin(end) * Math.Sin(major_angle);
			point5.Y = point0.Y + w * Math.Cos(end) * Math.Sin(major_angle) +
				h * Math.Sin(end) * Math.Cos(major_angle);

			// poly runs apex, arc start, arc end; polyline2 runs arc end, apex, arc start; both
			// and the arc are added to the document, and the three together form the hatch
			// boundary.
			LORDERIAPolyLine poly = (LORDERIAPolyLine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.POLYLINE);
			point4.Buldge = Math.Tan(sweepAngle / 4.0);
			poly.VerticesAray.Add(new LORDERIAVertex(point3.X, point3.Y));
			poly.VerticesAray.Add(new LORDERIAVertex(point4.X, point4.Y));
			poly.VerticesAray.Add(new LORDERIAVertex(point5.X, point5.Y));

			LORDERIAPolyLine polyline2 = (LORDERIAPolyLine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.POLYLINE);
			polyline2.VerticesAray.Add(new LORDERIAVertex(point5.X, point5.Y));
			polyline2.VerticesAray.Add(new LORDERIAVertex(point3.X, point3.Y));
			polyline2.VerticesAray.Add(new LORDERIAVertex(point4.X, point4.Y));

			LORDERIAEntity[] fillingArray = new LORDERIAEntity[]{el,poly,polyline2};

			LORDERIAEntity ety1 = el;
			iEtyCreate.AddToList(ref ety1);

			LORDERIAEntity ety2 = polyline2;
			iEtyCreate.AddToList(ref ety2);

			LORDERIAEntity ety = poly;
			iEtyCreate.AddToList(ref ety);

			LORDERIAPointEx ptMin = new LORDERIAPointEx();
			LORDERIAPointEx ptMax = new LORDERIAPointEx();
			// Extents come from poly only.
			poly.FindExtents(ptMin, ptMax);

			xmin = Math.Min(xmin, ptMin.X);
			ymin = Math.Min(ymin, ptMin.Y);
			xmax = Math.Max(xmax, ptMax.X);
			ymax = Math.Max(ymax, ptMax.Y);

			if (fillType != EN_PLTFillType.None)
				AddHatch(fillingArray);
		}

		/// <summary>
		/// PLTReader.ReadEntityRectangle reads the rectangle from PLT file.
		/// </summary>
		/// <param name="relative">If not true then the opposite corner is in absolute coordinates.</param>
		private void ReadEntityRectangle(bool relative) {
			// EA/ER: one opposite corner with the same corner layout as RA/RR, but the outline
			// goes straight to the document whatever the polygon mode, and no hatch is made.
			double[] vals = ReadValuesFromPLT();
			if (vals.Length != 2) {
				return;
			}

			ETLLWPolyLine poly = (ETLLWPolyLine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.LWPOLYLINE);
			poly.VerticesNo = 4;

			LORDERIAPointEx point1 = new LORDERIAPointEx();
			LORDERIAPointEx point2 = new LORDERIAPointEx();
			LORDERIAPointEx point3 = new LORDERIAPointEx();
			LORDERIAPointEx point4 = new LORDERIAPointEx();

			if (relative) {
				point2.X = pUsr.X + vals[0];
				point3.X = pUsr.X + vals[0];
				point3.Y = pUsr.Y + vals[1];
				point4.Y = pUsr.Y + vals[1];

			} else {
				point2.X = vals[0];
				point3.X = vals[0];
				point3.Y = vals[1];
				point4.Y = vals[1];

			}

			point2.Y = pUsr.Y;
			point4.X = pUsr.X;

			User_to_Plotter_coord(pUsr, point1);
			User_to_Plotter_coord(point2, point2);
			User_to_Plotter_coord(point3, point3);
			User_to_Plotter_coord(point4, point4);

			poly[0] = point1;
			poly[1] = point2;
			poly[2] = point3;
			poly[3] = point4;
			poly.Flag = 1;
			poly.Explode();
			xmin = Math.Min(Math.Min(point1.X, point3.X), xmin);
			ymin = Math.Min(Math.Min(point1.Y, point3.Y), ymin);
			xmax = Math.Max(Math.Max(point1.X, point3.X), xmax);
			ymax = Math.Max(Math.Max(point1.Y, point3.Y), ymax);

			LORDERIAEntity ety = poly;
			iEtyCreate.AddToList(ref ety);
		}

		/// <summary>
		/// PLTReader.ReadEntityEncodedPolyLine reads encoded poly line from PLT file.
		/// </summary>
		private void ReadEntityEncodedPolyLine() {
			// PE: flags start cleared for every command; rect is not set, so it begins at the
			// struct default 0 and pairs take the default branch.
			PEFlags fl = new PEFlags();

			fl.fract = 0;
			fl.sbmode = 0;
			fl.abs = false;
			fl.up = false;
			fl.pen = 0;

			// Check for command termiation
			int c = fileStreamReader.Peek();
			// The loop stops at ';' or end of stream without consuming the ';', which
			// ReadCommandFromPLT later skips. Flag characters return 1 and are only consumed;
			// anything else is read as a coordinate pair.
			while ((c != -1) && (c != ';')) {
				int r = ReadPEFlags(ref fl);
				if (r == 0) {
					double[] vals = ReadPEPair(fl);

					// After a '9' flag, rect alternates: a pair with rect 1 becomes a pen-up move
					// and sets rect 2; the next pair is read with rect 2 but does not move the
					// pen, and rect returns to 1.
					switch (fl.rect) {
						case 1:
							penDown = false;
							AddPELine(!fl.abs, vals);
							fl.rect = 2; // finish rectangle
							break;
						case 2:
							penDown = true;
							fl.rect = 1;
							penDown = false;
							break;

						default:
							// '<' lifts the pen for one pair only and '=' makes one pair absolute;
							// both are reset after each pair.
							penDown = !fl.up;
							AddPELine(!fl.abs, vals);
							fl.up = false;
							break;
					}
					fl.abs = false; // re-initialize
				}

				// Check for command termiation
				c = fileStreamReader.Peek();
			}
		}

		/// <summary>
		/// PLTReader.ChangePen changes current pen identification number.
		/// </summary>
		private void ChangePen() {
			// SP: only the first value is used; with no value the current pen stays.
			try {
				double[] vals = ReadValuesFromPLT();

				if (vals.Length > 0) {
					SelectPen(vals[0]);
				}
			} catch(Exception ee) {
				throw ee;
			}
		}

		/// <summary>
		/// Makes the given pen current when its number is a valid index, growing the pen width table as needed.
		/// </summary>
		private void SelectPen(double penId) {
			// Rejects negatives, values at or above int.MaxValue, and NaN, which fails both
			// comparisons. A fraction is truncated: 2.7 selects pen 2.
			if (!(penId >= 0 && penId < int.MaxValue)) {
				return;
			}
			curPenId = (int)penId;
			// A pen beyond the table grows it to curPenId + 1 entries; old widths are copied and
			// the new slots hold 0, not the default width.
			if (curPenId >= penWidths.Length) {
				double[] tempWidths = new double[curPenId + 1];
				penWidths.CopyTo(tempWidths, 0);
				penWidths = tempWidths;
			}
		}

		/// <summary>
		/// PLTReader.ChangePenWidth changes current pen width. PW command.
		/// </summary>
		private void ChangePenWidth() {
			// PW: value 0 is the width and optional value 1 a pen number, which becomes the
			// current pen before the width is stored.
			try {
				double[] vals = ReadValuesFromPLT();
                if (vals.Length > 0) {
                    if (vals.Length != 1) {
                        SelectPen(vals[1]);
                    }
                    // Widths below 0.1 are replaced by a fixed width; with no values the default
                    // width is used.
                    if (vals[0] < 0.1)
                        penWidths[curPenId] = 101.60000000000001;
                    else
                        penWidths[curPenId] = vals[0];
                } else {
                    penWidths[curPenId] = DEFAULT_PEN_WIDTH;
                }
			} catch(Exception ee) {
				throw ee;
			}
		}

		/// <summary>
		/// PLTReader.FillPolygon adds fill pattern to filled polygon. Also reads the list of handles 
		/// of object in polygon. 
		/// </summary>
		private void FillPolygon() {
			// FP: the cache enumerator yields pairs of end indexes, one into the visible list and
			// one into the invisible list, each pair closing one subpolygon. Example: 3,1,5,1
			// gives visible edges 0..2 plus invisible edge 0, then visible edges 3..4 alone.
			int start = 0;
			int startDotted = 0;
			IEnumerator enumer = polygonCache.GetEnumerator();
			while (enumer.MoveNext()) {
				int end = (int)enumer.Current;
				enumer.MoveNext();
				int endDotted = (int)enumer.Current;
				LORDERIAEntity[] polyArray = new LORDERIAEntity[end - start + endDotted - startDotted];
				int n = 0;
				for (int i = start; i < end; i++) {
					polyArray[n] = (LORDERIAEntity)polygonCache.VisiblePolyLines[i];
					n++;
				}
				for (int i = startDotted; i < endDotted; i++) {
					polyArray[n] = (LORDERIAEntity)polygonCache.InvisiblePolylines[i];
					n++;
				}
				// A hatch is made only when a fill type is set and the
				// PopHatchDialogForFilledObjects setting is true; a missing setting means no
				// hatch.
				if (fillType != EN_PLTFillType.None) {
					object objMode = conversionSettings.GetSetting(LORDERIA.ObjectLibrary.EN_FileExportSettings.PopHatchDialogForFilledObjects);
					if ( objMode != null && ((bool)objMode) == true) {
						AddHatch(polyArray);
					}
				} 
				// The next subpolygon starts where this one ended in both lists.
				start = end;
				startDotted = endDotted;
			}
		}

		/// <summary>
		/// PLTReader.EdgePolygon reads visible polylines. 
		/// </summary>
		private void EdgePolygon() {
			// EP: every visible edge in the cache goes to the document; invisible pen-up edges are
			// not drawn, and the cache is left as is for a following FP.
			for (int i = 0; i < polygonCache.VisiblePolyLines.Count; i++) {
				LORDERIAEntity ety = (LORDERIAEntity)polygonCache.VisiblePolyLines[i];
				iEtyCreate.AddToList(ref ety);
			}
		}

		/// <summary>
		/// PLTReader.SetPolygonMode sets polygon mode. PM command. 
		/// </summary>
		private void SetPolygonMode() {
			// PM with no value counts as PM 0; values other than 0, 1 and 2 change nothing.
			double[] vals = ReadValuesFromPLT();
			double mode = (vals.Length > 0) ? vals[0] : 0.0;
			// Region formation mode.
			if (mode == 0.0) {
				// PM 0: saves the pen state, empties the cache and marks the pen position as the
				// start of the first subpolygon.
				polygonMode = true;
				polygonPenUp = false;
				savedPenState = penDown;
				polygonCache.Clear();
				polyStart.X = pUsr.X;
				polyStart.Y = pUsr.Y;
			}
				// Polygon mode.
			else if (mode == 1.0) {
				// PM 1: closes the current subpolygon with an edge back to polyStart if the pen
				// has moved, records its end with SetPoly and lifts the pen; polygonPenUp is set
				// only when edges exist, so the next move starts the next subpolygon.
				if (polygonCache.VisiblePolyLines.Count > 0) {
					polygonPenUp = true;
				}
				penDown = false;
				if (pUsr.X != polyStart.X || pUsr.Y != polyStart.Y) {
					LORDERIALine lineEty = new LORDERIALine();
					User_to_Plotter_coord(pUsr, lineEty.StartPoint);
					User_to_Plotter_coord(polyStart, lineEty.EndPoint);
					polygonCache.AddVisiblePolyLine(lineEty);
					polyStart.X = pUsr.X;
					polyStart.Y = pUsr.Y;
				}
				polygonCache.SetPoly();
			}
				// Polygon edging mode
			else if (mode == 2.0) {
				// PM 2: leaves polygon mode and restores the saved pen; the last subpolygon is
				// closed unless polygonPenUp is still set from a PM 1 with nothing drawn since.
				polygonMode = false;
				penDown = savedPenState;
				if (!polygonPenUp) {
					if (pUsr.X != polyStart.X || pUsr.Y != polyStart.Y) {
						LORDERIALine lineEty = new LORDERIALine();
						User_to_Plotter_coord(pUsr, lineEty.StartPoint);
						User_to_Plotter_coord(polyStart, lineEty.EndPoint);
						polygonCache.AddVisiblePolyLine(lineEty);
					}
					polygonCache.SetPoly();
				}
			}
		}

		/// <summary>
		/// Runs at the start of every read and on IN. Resets corners, scale, pen state, fill
		/// settings and all existing pen width slots, and creates a new polygon cache; polygonMode
		/// and curPenId keep their values.
		/// </summary>
		private void SetPLTDefaults() {
			P1.X = P1X_default;
			P1.Y = P1Y_default;
			P2.X = P2X_default;
			P2.Y = P2Y_default;
			C1.X = 0.0;
			C1.Y = 0.0;
			C2.X = P2X_default;
			C2.Y = P2Y_default;
			S1.X = P1X_default;
			S1.Y = P1Y_default;
			S2.X = P2X_default;
			S2.Y = P2Y_default;
			penDown = false;
			plotRel = false;
			SetDefaultFillSpace();
			fillType = EN_PLTFillType.SOLID1;
			fillingAngle = 0;
			// fillingSpace is copied after SetDefaultFillSpace so it matches the restored corners.
			fillingSpace = fillingSpaceDefault;
			polygonCache = new PolygonCache();
			for (int i = 0; i < penWidths.Length; i++) {
				penWidths[i] = DEFAULT_PEN_WIDTH;
			}
			scaleX = 1.0;
			scaleY = 1.0;
			pUsr.X = 0;
			pUsr.Y = 0;
		}

		/// <summary>
		/// Inverted starting values: any real point lowers the minimum and raises the maximum. If
		/// nothing is drawn, the final min/max in ReadPLTFile turns them into extents of
		/// -40000..40000.
		/// </summary>
		private void SetInitialValues() {
			xmin = 40000;
			ymin = 40000;
			xmax = -40000;
			ymax = -40000;
		}

		/// <summary>
		/// Adds a visible edge and widens the extents by its end point only. In polygon mode a
		/// pending new subpolygon starts at a clone of the line's end, and the pen is put down.
		/// </summary>
		private void AddLineToPolygonLineList(LORDERIALine ln) {
			polygonCache.AddVisiblePolyLine(ln);
			xmin = Math.Min(ln.EndPoint.X, xmin);
			ymin = Math.Min(ln.EndPoint.Y, ymin);
			xmax = Math.Max(ln.EndPoint.X, xmax);
			ymax = Math.Max(ln.EndPoint.Y, ymax);

			if (polygonMode) {
				if (polygonPenUp) {
					polygonPenUp = false;
					polyStart = (LORDERIAPointEx)ln.EndPoint.Clone();
					penDown = true;
				}
			}
		}

		/// <summary>
		/// Flushes the pen-down run. One segment means a two-vertex polyline, which is replaced by
		/// a LINE; in polygon mode the result becomes a visible edge. The caller resets
		/// streamLineCount and lastIsLine.
		/// </summary>
		private void AddStreamedPolyLine() {
			if (streamLineCount > 0) {
				LORDERIAEntity ety = streamPoly;
				if (streamLineCount == 1) {
					ety = ConvertPolyLineWith2PointsToLine(streamPoly);
					// polyline has only 2 points, therefore use line instead
				}
				if (polygonMode == false) {
					iEtyCreate.AddToList(ref ety);
				} else {
					polygonPenUp = false;
					polygonCache.AddVisiblePolyLine(ety);
				}
				streamPoly = null;
			}
		}
		/// <summary>
		/// PLTReader.ReadPLTFile reads the HPGL/PLT file. 
		/// </summary>
		private void ReadPLTFile() {
			// SetInitialValues and SetPLTDefaults must run before any handler, since they seed the
			// extents and create polygonCache; the layer is created and added before the first
			// entity.
			readFailed = false;
			try {
				SetInitialValues();
				SetPLTDefaults();
				LORDERIALayer layer = (LORDERIALayer)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_OtherObjectType.LAYER);
				layer.Enabled = true;
				iEtyCreate.AddToList(ref layer);

				int numCommands = 0;
				int cc = fileStreamReader.Peek();
				int numOfTestPolyLines = 0;

				// ESC (27) starts a device or printer control sequence, which ReadEscCommand skips
				// before command parsing resumes.
				while (cc != -1) {
					if (cc == 27) {
						ReadEscCommand();
						cc = fileStreamReader.Peek();
						continue;
					}

					int cmd = ReadCommandFromPLT();
					if (cmd == -1) {
						// End of file
						break;
					}

					// Any command except PD, PR and PA ends the streamed polyline, so PU or any
					// other command finishes the current run.
					if (cmd != cmdPD && cmd != cmdPR && cmd != cmdPA) {
						AddStreamedPolyLine();
						lastIsLine = false;
						streamLineCount = 0;
					}
					numCommands++;

					// Commands without a case, and IW, only flush the streamed polyline; their
					// numeric parameters are skipped by the next ReadCommandFromPLT, which
					// discards every character that is not a letter.
					switch (cmd) {
						case cmdAA:
							ReadEntityArc(false);
							break;
						case cmdAR:
							ReadEntityArc(true);
							break;
						case cmdAT:
							ReadEntityArc3Pt(false);
							break;
                        case cmdBR:
							ReadEntityDeg3Bezier(true);
							break;
						case cmdBZ:
							ReadEntityDeg3Bezier(false);
							break;
						case cmdCI:
							ReadEntityCircle();
							break;
						case cmdEA:
							ReadEntityRectangle(false);
							break;
						case cmdEP:
							EdgePolygon();
							break;
						case cmdER:
							ReadEntityRectangle(true);
							break;
						case cmdEW:
							ReadEntityWedge();
							break;
						case cmdFP:
							FillPolygon();
							break;
						case cmdFT:
							SetFillType();
							break;
						case cmdIN:
							SetPLTDefaults();
							break;
						case cmdIP:
							SetP1P2();
							break;
						case cmdIW:
							break;
						// PA and PR set the plotting mode for later PD and PU too; PD and PU set
						// the pen before reading their moves.
						case cmdPA:
							plotRel = false;
							ReadEntityLines(plotRel);
							break;
						case cmdPD:
							penDown = true;
							ReadEntityLines(plotRel);
							break;
						case cmdPE:
							{
								numOfTestPolyLines++;
								ReadEntityEncodedPolyLine();
								break;
							}
						case cmdPM:
							SetPolygonMode();
							break;
						case cmdPR:
							plotRel = true;
							ReadEntityLines(plotRel);
							break;
						case cmdPU:
							penDown = false;
							ReadEntityLines(plotRel);
							break;
						case cmdPW:
							ChangePenWidth();
							break;
						case cmdRA:
							ReadEntityFilledRectangle(false);
							break;
						case cmdRR:
							ReadEntityFilledRectangle(true);
							break;
						case cmdRT:
							ReadEntityArc3Pt(true);
							break;
						case cmdSC:
							SetScalePoints();
							break;
						case cmdSP:
							ChangePen();
							break;
						case cmdWG:
							ReadEntityFilledWedge();
							break;
					}
					cc = fileStreamReader.Peek();
				}
				// Flushes a run still open at end of stream.
				AddStreamedPolyLine();
				streamLineCount = 0;
				lastIsLine = false;
				LORDERIAHeader header = iEtyCreate.GetHeader();
				// Taking min and max of both values keeps ExtMin at or below ExtMax even when no
				// point was added.
				header.ExtMin.X = Math.Min(xmin, xmax);
				header.ExtMin.Y = Math.Min(ymin, ymax);
				header.ExtMax.X = Math.Max(xmax, xmin);
				header.ExtMax.Y = Math.Max(ymax, ymin);
				ReadComplete();
			} catch(Exception ee) {
				// Any exception ends the parse and is reported through readFailed; entities added
				// so far stay in the document.
				System.Console.WriteLine("PLTReader.ReadPLTFile() : " + ee.Message + ee.StackTrace);
				readFailed = true;
			}
		}

		/// <summary>
		/// Converts one PolyLine with two points to line.
		/// </summary>
		private LORDERIALine ConvertPolyLineWith2PointsToLine(LORDERIAPolyLine poly) {
			// Takes the first two vertices as the line's ends; it is called only for one-segment
			// runs, which have exactly two.
			LORDERIALine l = (LORDERIALine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.LINE);
			System.Collections.IEnumerator vArayEnumer = poly.VerticesAray.GetEnumerator();
			vArayEnumer.MoveNext();
			l.StartPoint = ((LORDERIAVertex)vArayEnumer.Current).Vertex;
			vArayEnumer.MoveNext();
			l.EndPoint = ((LORDERIAVertex)vArayEnumer.Current).Vertex;
			return l;
		}

		/// <summary>
		/// Finds radius and center point from 3 points.
		/// </summary>
		private bool Point3ToRadiusCenterPt(LORDERIAPointEx pt1, LORDERIAPointEx pt2,
			LORDERIAPointEx pt3, ref double radius, LORDERIAPointEx center) {
			// A and B are the same cross product with opposite sign, zero exactly when the points
			// are collinear; then there is no circle and false is returned with centre and radius
			// untouched.
			double A = (pt1.Y - pt2.Y) * (pt1.X - pt3.X) - (pt1.Y - pt3.Y) * (pt1.X - pt2.X);
			double B = (pt1.X - pt2.X) * (pt1.Y - pt3.Y) - (pt1.X - pt3.X) * (pt1.Y - pt2.Y);

			if (A == 0 || B == 0) {
				return false;
			}

			// The locals C1 and C2 hide the fields of the same names. Example: (1,0), (0,1),
			// (-1,0) give A = -2, B = 2, C1 = C2 = C3 = 1, centre (0,0) and radius 1.
			double C1 = pt1.X * pt1.X + pt1.Y * pt1.Y;
			double C2 = pt2.X * pt2.X + pt2.Y * pt2.Y;
			double C3 = pt3.X * pt3.X + pt3.Y * pt3.Y;
			center.Y = (pt2.X - pt3.X) * C1 - (pt1.X - pt3.X) * C2 + (pt1.X - pt2.X) * C3;
			center.Y /= 2.0 * A;

			center.X = (pt2.Y - pt3.Y) * C1 - (pt1.Y - pt3.Y) * C2 + (pt1.Y - pt2.Y) * C3;
			center.X /= 2.0 * B;

			radius = Math.Sqrt(Math.Pow(pt1.X - center.X, 2) + Math.Pow(pt1.Y - center.Y, 2));

			return true;
		}

		/// PLTReader.SetFillType reads and sets current filling type.
		private void SetFillType() {
			// FT: with no values the fill becomes SOLID1. The first value is truncated to an int
			// and cast to the fill type; spacing and angle are read only for PARALLEL and CROSS.
			double[] vals = ReadValuesFromPLT();
			if (vals.Length < 1) {
				fillType = EN_PLTFillType.SOLID1;
				fillingSpace = fillingSpaceDefault;
			} else {
				fillType = (EN_PLTFillType)((int)vals[0]);
				// Spacing falls back to the default on every FT, but an angle not given keeps its
				// previous value.
				fillingSpace = fillingSpaceDefault;
				if ((vals.Length > 1) && ((fillType == EN_PLTFillType.PARALLEL) || (fillType == EN_PLTFillType.CROSS))) {
					fillingSpace = vals[1];
				}

				if ((vals.Length > 2) && ((fillType == EN_PLTFillType.PARALLEL) || (fillType == EN_PLTFillType.CROSS))) {
					fillingAngle = vals[2];
				}
			}
		}

		/// <summary>
		/// PLTReader.ReadComplete closes streams and some others.
		/// </summary>
		private void ReadComplete() {
			// Closes the current reader, including one passed in from outside, then calls
			// ReadComplete on iEtyCreate.
			if (fileStreamReader != null)
				fileStreamReader.Close();
			iEtyCreate.ReadComplete();
		}

		/// <summary>
		/// Converts user coordinates to HPGL/PLT plotter coordinates units.
		/// </summary>
		/// <param name="pUsr">Input user coordinates.</param>
		/// <param name="pPlot">Output HPGL/PLT units.</param>
		private void User_to_Plotter_coord(LORDERIAPointEx pUsr, LORDERIAPointEx pPlot) {
			// X uses only X values and Y only Y values, so pUsr and pPlot may be the same object.
			// Example: scaleX 90, S1.X 0 and P1.X 0 map user x 10 to 900.
			pPlot.X = P1.X + (pUsr.X - S1.X) * scaleX;
			pPlot.Y = P1.Y + (pUsr.Y - S1.Y) * scaleY;
		}

		/// <summary>
		/// Converts HPGL/PLT plotter coordinates units to user units.
		/// </summary>
		/// <param name="pPlot">Input HPGL/PLT units.</param>
		/// <param name="pUsr">Output user coordinates.</param>
		private void Plotter_to_User_coord(LORDERIAPointEx pPlot, LORDERIAPointEx pUsr) {
			// Inverse of User_to_Plotter_coord; 900 maps back to 10 in the same example.
			pUsr.X = S1.X + (pPlot.X - P1.X) / scaleX;
			pUsr.Y = S1.Y + (pPlot.Y - P1.Y) / scaleY;
		}

		/// <summary>
		/// Reads Escape commands of PLT file.
		/// </summary>
		private void ReadEscCommand() {
			// Consumes the ESC, then reads the next character to pick the dialect: '.' for device
			// control, anything else for RTL, PCL and job language handling.
			fileStreamReader.Read();

			int c1 = fileStreamReader.Read();

			switch (c1) {
				case '.':
					ReadEscHP7550A();
					break;
				default:
					ReadEscRTL(c1);
					break;
			}
		}

		/// <summary>
		/// Reads Escape HP 7550 A commands of PLT file.
		/// </summary>
		private void ReadEscHP7550A() {
			// Only peeks at the command letter; for the listed letters everything through the ':'
			// terminator or end of stream is consumed, other sequences are left for the command
			// reader.
			int c1 = fileStreamReader.Peek();
			switch (c1) {
				case '@':
				case 'H':
				case 'I':
				case 'M':
				case 'N':
				case 'P':
				case 'Q':
				case 'S':
				case 'T':
					// parameters of these commands are terminated by ':'
					do {
						c1 = fileStreamReader.Read();
					} while (c1 != ':' && c1 != -1);
					break;
			}
		}

		/// <summary>
		/// Reads Escape RTL commands of PLT file.
		/// </summary>
		/// <param name="c1">Input character.</param>
		private void ReadEscRTL(int c1) {
			// c1 and c2 form a sliding two-character window. UELdetected marks ESC%- and leadIn
			// stays true until a PCL or job-language section is entered; while leadIn is true an
			// unrecognised sequence returns at once.
			bool UELdetected = false;
			bool leadIn = true;
			int c2;
			int c3;

			while (fileStreamReader.Peek() != -1) {
				c2 = fileStreamReader.Read();
				if (c1 == '%') {
					// Check language
					if ('-' == c2) {
						c2 = fileStreamReader.Read();
						UELdetected = true;
					}
					if (c2 == -1) {
						return;
					}

					switch (c2) {
						case '0':
						case '1':
							c3 = fileStreamReader.Read();
							// Example: ESC%-12345X reads '-' as UEL, c2 '1', c3 '2', then '3',
							// '4', '5', 'X' one by one before ReadPJL runs. If the job language
							// selects HPGL, parsing returns; otherwise scanning continues past the
							// job section.
							if (c3 == '2') {
								// Universal exit language: ESC%-12345X
								if (UELdetected && c2 == '1'
									&& (c2 = fileStreamReader.Read()) == '3'
									&& (c2 = fileStreamReader.Read()) == '4'
									&& (c2 = fileStreamReader.Read()) == '5'
									&& (c2 = fileStreamReader.Read()) == 'X') {
									// enter pjl level
									if (ReadPJL()) {
										return;
									}
									leadIn = false;
									continue;
								}
								if (leadIn) {
									return;
								}
							} else if (c3 == 'A') {
								// PCL mode
								leadIn = false;
								continue;
							} else if (c3 == 'B') {
								// HPGL mode
								return;
							} else if (leadIn) {
								return;
							}
							break;
						default:
							if (leadIn) {
								return;
							}
							break;
					}
				}

				// Outside a UEL job, a sequence whose character is not '%' or 'E' ends the escape
				// handling.
				if (!UELdetected && c1 != '%' && c1 != 'E') {
					return;
				}
				c1 = c2;
			}
		}

		/// <summary>
		/// Draws one decoded PE pair from the current pen position. Pen up: the move widens the
		/// extents and, in polygon mode, becomes an invisible edge or, right after PM 1, the new
		/// polyStart. Pen down: the line goes to the document or, in polygon mode, to the visible
		/// edges unless it is the first after PM 1.
		/// </summary>
		private void AddPELine(bool relative, double[] xyPair) {
			if (!penDown) {
				LORDERIALine line = (LORDERIALine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.LINE);
				LORDERIAPointEx point1 = line.StartPoint;
				LORDERIAPointEx point2 = line.EndPoint;
				User_to_Plotter_coord(pUsr, point1);
				if (relative) {
					pUsr.X += xyPair[0];
					pUsr.Y += xyPair[1];
				} else {
					pUsr.X = xyPair[0];
					pUsr.Y = xyPair[1];
				}

				User_to_Plotter_coord(pUsr, point2);
				xmin = Math.Min(point1.X, xmin);
				ymin = Math.Min(point1.Y, ymin);
				xmax = Math.Max(point1.X, xmax);
				ymax = Math.Max(point1.Y, ymax);

				xmin = Math.Min(point2.X, xmin);
				ymin = Math.Min(point2.Y, ymin);
				xmax = Math.Max(point2.X, xmax);
				ymax = Math.Max(point2.Y, ymax);
				LORDERIAEntity ety = line;

				if (polygonMode) {
					if (polygonPenUp) {
						polygonPenUp = false;
						polyStart.X = pUsr.X;
						polyStart.Y = pUsr.Y;
					} else
						polygonCache.AddInvisiblePolyline(ety);
				}
			} else {
				LORDERIALine line = (LORDERIALine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.LINE);
				LORDERIAPointEx point1 = line.StartPoint;
				LORDERIAPointEx point2 = line.EndPoint;
				User_to_Plotter_coord(pUsr, point1);
				if (relative) {
					pUsr.X += xyPair[0];
					pUsr.Y += xyPair[1];
				} else {
					pUsr.X = xyPair[0];
					pUsr.Y = xyPair[1];
				}

				User_to_Plotter_coord(pUsr, point2);

				xmin = Math.Min(point1.X, xmin);
				ymin = Math.Min(point1.Y, ymin);
				xmax = Math.Max(point1.X, xmax);
				ymax = Math.Max(point1.Y, ymax);

				xmin = Math.Min(point2.X, xmin);
				ymin = Math.Min(point2.Y, ymin);
				xmax = Math.Max(point2.X, xmax);
				ymax = Math.Max(point2.Y, ymax);
				LORDERIAEntity ety = line;
				if (polygonMode == false) {
					iEtyCreate.AddToList(ref ety);
				} else {
					if (polygonPenUp) {
						polygonPenUp = false;
					} else
						polygonCache.AddVisiblePolyLine(ety);
				}
			}
		}

		/// <summary>
		/// Same decoding as ReadEntityEncodedPolyLine, but every pair becomes a line collected in
		/// encodeLines instead of the document; pen and extents are still updated.
		/// </summary>
		private bool GetEncodedPolyLine() {
			PEFlags fl = new PEFlags();

			encodeLines.Clear();

			fl.fract = 0;
			fl.sbmode = 0;
			fl.abs = false;
			fl.up = false;
			fl.pen = 0;

			// Check for command termiation
			int c = fileStreamReader.Peek();
			while ((c != -1) && (c != ';')) {
				int r = ReadPEFlags(ref fl);
				if (r == 0) {
					double[] vals = ReadPEPair(fl);

					switch (fl.rect) {
						case 1:
							penDown = false;
							encodeLines.Add(GetALineOfEncodedPolyLine(!fl.abs, vals));
							fl.rect = 2; // finish rectangle
							break;
						case 2:
							penDown = true;
							fl.rect = 1;
							penDown = false;
							break;

						default:
							penDown = !fl.up;
							encodeLines.Add(GetALineOfEncodedPolyLine(!fl.abs, vals));
							fl.up = false;
							break;
					}
					fl.abs = false; // re-initialize
				}

				// Check for command termiation
				c = fileStreamReader.Peek();
			}
			return true;
		}

		/// <summary>
		/// Builds a line from the pen position to the new one and advances pUsr; unlike AddPELine
		/// it adds the line nowhere.
		/// </summary>
		private LORDERIALine GetALineOfEncodedPolyLine(bool relative, double[] xyPair) {
			LORDERIALine line = (LORDERIALine)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.LINE);
			LORDERIAPointEx point1 = line.StartPoint;
			LORDERIAPointEx point2 = line.EndPoint;
			User_to_Plotter_coord(pUsr, point1);
			if (relative) {
				pUsr.X += xyPair[0];
				pUsr.Y += xyPair[1];
			} else {
				pUsr.X = xyPair[0];
				pUsr.Y = xyPair[1];
			}

			User_to_Plotter_coord(pUsr, point2);
			xmin = Math.Min(point1.X, xmin);
			ymin = Math.Min(point1.Y, ymin);
			xmax = Math.Max(point1.X, xmax);
			ymax = Math.Max(point1.Y, ymax);

			xmin = Math.Min(point2.X, xmin);
			ymin = Math.Min(point2.Y, ymin);
			xmax = Math.Max(point2.X, xmax);
			ymax = Math.Max(point2.Y, ymax);
			return line;
		}

		/// <summary>
		/// Reads Job Control Language commands and sets attributes.
		/// </summary>
		/// <returns>True when found HPGL.</returns>
		private bool ReadPJL() {
			// Reads the job language one word at a time. Per line, NoMatch counts words and jstate
			// tracks ENTER, LANGUAGE and '=' at word positions 1 to 3; word 4 then decides.
			// Example: '@PJL ENTER LANGUAGE = HPGL2' sets result 1, and the newline returns true.
			const int MAX_SIZE = 256 + 1;
			char[] sbuf = new char[MAX_SIZE];
			int jstate = 0;      // progress of the "ENTER LANGUAGE = ..." sequence
			int NoMatch = 0;     // number of words read in the current line
			int result = -2;     // -2 undecided, 1 HPGL, 0 other language
			int newLine = 0;     // set when an end of line was read

			while (true) {
				int jcode;
				bool done = false;
				bool quoting = false;
				int n = 0;

				// read one word
				for (; ; ) {
					jcode = fileStreamReader.Peek();
					// An embedded ESC sequence is skipped through its closing 'X'.
					if (jcode == 0x1b) {
						while (jcode != 'X' && jcode != -1) {
							fileStreamReader.Read();
							jcode = fileStreamReader.Peek();
						}
						jcode = fileStreamReader.Read();
					}
					if (MAX_SIZE - 1 == n) {
						done = true; /* exceeded command parser constraint */
					}

					if (!done) {
						jcode = fileStreamReader.Read();
					}
					// The first word of a line is stored as read; later words are uppercased
					// unless inside quotes.
					sbuf[n] = (char)((NoMatch == 0 || quoting) ? jcode
						: System.Convert.ToString((char)jcode).ToUpper()[0]);
					if (jcode == -1) {
						break;
					}
					// '=' at the start of a word is returned as a word of its own; elsewhere it
					// ends the word like whitespace.
					if ((jcode == '=') && (n == 0)) {
						n++;
						jcode = ' ';
						break;
					}
					if (jcode == ' ' || jcode == '\t' || jcode == '=') {
						if (!quoting) {
							break;
						}
					} else {
						if (jcode == '\n' || jcode == '\r') {
							// Newline
							newLine = 1;
							break;
						}
						/* account for quotes, don't take significant terminator into account */
						if (jcode == '\x22') { // it's "
							quoting = !quoting;
						}
					}
					n++;
				}
				if (n > 0) {
					string ln = new String(sbuf, 0, n);

					// A line whose first word lacks '@PJL' ends the job section: the loop breaks
					// and the method returns true, so the caller stops skipping.
					if (NoMatch == 0 && ln.IndexOf("@PJL") < 0) {
						break;
					} else if (NoMatch == 1 && ln.IndexOf("EOJ") >= 0) {
						// EOJ as the second word also counts as a return to HPGL.
						result = 1;
					} else if (NoMatch == 1 && ln.IndexOf("ENTER") >= 0) {
						jstate++;
					} else if (NoMatch == 2 && jstate == 1 && ln.IndexOf("LANGUAGE") >= 0) {
						jstate++;
					} else if (NoMatch == 3 && jstate == 2 && ln.IndexOf("=") >= 0) {
						jstate++;
					} else if (NoMatch == 4 && jstate == 3) {
						// the selected language
						result = ((ln.IndexOf("HPGL")) >= 0) ? 1 : 0;
					}
					NoMatch++;
				}

				// skip whitespace
				bool leadingWS = true;
				// Whitespace is skipped; the first pass only re-peeks the character that ended the
				// word, and a newline marks the line end.
				while (jcode == ' ' || jcode == '\t' || jcode == '\n' || jcode == '\r') {
					if (!leadingWS) {
						jcode = fileStreamReader.Read();
					}
					if (jcode == '\n') {
						newLine = 1;
					}
					jcode = fileStreamReader.Peek();
					leadingWS = false;
				}

				// At a line end the word counters reset; once a line has decided the language the
				// result is returned.
				if (newLine == 1) {
					newLine = 0;
					NoMatch = 0;
					jstate = 0;
					if (result != -2) {
						return result == 1;
					}
				}
				// End of stream inside the job section reports no HPGL.
				if (jcode == -1) { // End of file
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Tests if next escape control sequence char is a termination char.
		/// </summary>
		/// <param name="c">Input char.</param>
		/// <param name="fl">PLT format attributes.</param>
		/// <returns>True when is termination char.</returns>
		private bool IsPEterm(int c, PEFlags fl) {
			// A coordinate ends on its last digit: in 7-bit mode any character outside 63..94, in
			// 8-bit mode any above 190 or below 63.
			return (fl.sbmode != 0 && !(c >= 63 && c <= 94))
				|| (fl.sbmode == 0 && (c > 190 || c < 63));
		}

		/// <summary>
		/// Reads a flag character of an encoded polyline and updates the flags.
		/// </summary>
		/// <param name="fl">PLT flags.</param>
		/// <returns>1 when a flag character was consumed, else 0.</returns>
		private int ReadPEFlags(ref PEFlags fl) {
			// Each flag is accepted both as its ASCII character and 128 higher: '7' is 55 and also
			// 183. Non-flag characters are left unread and 0 is returned.
			int c = fileStreamReader.Peek();
			switch (c) {
				case '7':
				case 183:
					fileStreamReader.Read();
					// '7' switches to 7-bit digits for the rest of this PE command.
					fl.sbmode = 1; // (re)set 7 bits 
					return 1;
				case '9':
				case 185:
					fileStreamReader.Read();
					// '9' lifts the pen and starts the rect alternation in
					// ReadEntityEncodedPolyLine.
					fl.rect = 1;
					fl.up = true;
					return 1;
				// ':' is consumed and otherwise ignored.
				case ':':
				case 186:
					fileStreamReader.Read();
					return 1;
				case '>':
				case 190:
					fileStreamReader.Read();
					// '>' takes one encoded character as a signed shift: the low bit is the sign,
					// the rest the amount. Example: decoded 6 gives 3, decoded 7 gives -3.
					c = fileStreamReader.Read();
					if (c == -1)
						return 0;
					fl.fract = DecodePEChar(c, fl);
					fl.fract = (fl.fract >> 1) * ((fl.fract & 0x01) != 0 ? -1 : 1);
					return 1;
				case '<': // pen up?
				case 188:
					fileStreamReader.Read();
					fl.up = true;
					fl.rect = 0;
					return 1;
				case '=': // abs?
				case 189:
					fileStreamReader.Read();
					fl.abs = true;
					return 1;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Decodes plt char to pen plus width coordinates. 
		/// </summary>
		/// <param name="c">Input character.</param>
		/// <param name="fl">PLT attributes.</param>
		/// <returns>Decoded character.</returns>
		private int DecodePEChar(int c, PEFlags fl) {
			// Maps a character to a digit value. In 7-bit mode the high bit is dropped, then
			// 95..126 and 63..94 both map to 0..31; in 8-bit mode 191 and above count from 0,
			// others from 63. Example in 8-bit mode: 64 and 192 both give 1.
			if (fl.sbmode != 0) {
				c &= 0x7f; // consider current sb mode
				if (c > 94) {
					return c - 95;
				} else
					return c - 63;
			} else {
				if (c > 190)
					return c - 191;
				else return c - 63;
			}
		}

		/// <summary>
		/// Convert a character to a 16 bit command like "AA" (aa: arc absolute).
		/// The assumption is that the stream is clean, i.e. commmands
		/// are immediately at the stream position. It will skip empty ones.
		/// </summary>
		private int ReadCommandFromPLT() {
			// Skips anything that is not an ASCII letter, then takes the next character unchecked
			// as the second letter. Example: ';pd' yields (('p' << 8) | 'd') & 0xDFDF, which
			// equals cmdPD.
			int cmd = -1;
			try {
				int c = fileStreamReader.Read();
				while ((c < 'A') || (c > 'z') || ((c > 'Z') && (c < 'a'))) {
					c = fileStreamReader.Read();
					// End of stream while skipping returns -1, which ReadPLTFile treats as the
					// end.
					if (c == -1) {
						return -1;
					}
				}
				cmd = c << 8;
				c = fileStreamReader.Read();
				cmd |= c;
			} catch(Exception ee) {
				System.Console.WriteLine("PLTReader.ReadCommandFromPLT() : " + ee.Message);
			}
			return cmd & 0xDFDF;
		}

		/// <summary>
		/// Extracts PLT coordinate value and shift-base from reader.
		/// </summary>
		private double ReadPECoord(PEFlags fl) {
			// Digits are little-endian, each worth 5 bits in 7-bit mode or 6 bits in 8-bit mode,
			// until a terminating digit. Example in 8-bit mode: 64 then 192 give 1 + (1 << 6) =
			// 65.
			int c = fileStreamReader.Read();
			long val = 0;
			int count = 0;
			int mod = (fl.sbmode != 0) ? 5 : 6;
			while (c >= 63) {
				val |= (long)DecodePEChar(c, fl) << (count * mod);
				count++;
				if (IsPEterm(c, fl)) {
					break;
				}
				c = fileStreamReader.Read();
			}

			// The low bit is the sign and the rest the magnitude, shifted left by fract: 65
			// becomes -32, and a single 195 (digit 4) becomes 2.
			return (val >> 1) * (((val & 1) != 0) ? -1 : 1) << fl.fract;
		}

		/// <summary>
		/// Reads a pair of encoded coordinates.
		/// </summary>
		private double[] ReadPEPair(PEFlags fl) {
			// x is read before y.
			double[] buf = new double[2];
			buf[0] = ReadPECoord(fl);
			buf[1] = ReadPECoord(fl);
			return buf;
		}

		/// <summary>
		/// Reads double values from PLT file, such as "PD 0.0,1.0;" -> 0.0 and 1.0 
		/// with PD being stripped.
		/// </summary>
		/// <returns>Array of percieved values.</returns>
		private double[] ReadValuesFromPLT() {
			// Reads numbers separated by spaces, commas or tabs and stops, without consuming it,
			// at the first other character such as ';' or a command letter. Only '-', digits and
			// '.' form numbers; there is no exponent. Example: ' 0.0,1.5;' gives 0.0 and 1.5 and
			// leaves ';' in the stream.
			int c = fileStreamReader.Peek();

			bool dotdetected = false;
			decimal decplace = 0;
			System.Collections.ArrayList values = new System.Collections.ArrayList();
			// Parts are summed as decimal and converted to double only when a value is stored.
			decimal intpart = 0;
			decimal fractpart = 0;
			decimal sign = 1;
			bool isnumeric = false;
			bool space = false;

			while (true) {
				if (c == '-') {
					fileStreamReader.Read();
					sign = -1;
				} else if (c >= '0' && c <= '9') {
					isnumeric = true;
					fileStreamReader.Read();
					if (dotdetected) {
						decplace = --decplace;
						// Each fractional digit is weighted by a falling power of ten: '2.25' adds
						// 0.2 then 0.05.
						fractpart += (decimal)System.Math.Pow(10, (double)decplace) * (c - '0');
					} else {
						intpart = intpart * 10 + c - '0';
					}
					space = false;
				} else if (c == '.') {
					fileStreamReader.Read();
					dotdetected = true;
					space = false;
				} else {
					// A value is stored when a non-number character follows it. isnumeric stays
					// true after the first value, so the space flag is what keeps a run of
					// separators like ', ' from storing extra zeros.
					if (!space) {
						if (isnumeric) {
							values.Add((double)(sign * (intpart + fractpart)));
							sign = 1;
							intpart = 0;
							fractpart = 0;
							decplace = 0;
							dotdetected = false;
						}
					}
					switch (c) {
						case ' ':
						case ',':
						case '\t':
							space = true;
							fileStreamReader.Read();
							c = fileStreamReader.Peek();
							continue;
					}
					break;
				}
				c = fileStreamReader.Peek();
			}
			return (double[])values.ToArray(doubleType);
		}

		/// <summary>
		/// Reads the HPGL/PLT file.
		/// </summary>
		/// <param name="fileName">Input file name.</param>
		/// <returns>True if successfully read file.</returns>
		protected override bool ReadFile(string fileName) {
			// The document is cleared first; the file is read only when a name is given, the
			// clearing succeeded and the file exists. Any earlier reader is closed before a new
			// one is opened.
			bool status = iEtyCreate.ClearDocument();
			bool success = false;
			try {
				if ((iEtyCreate != null) && (fileName != "") && status) {
					// Close already existing file
					if (fileStreamReader != null)
						fileStreamReader.Close();
					// Open import file stream
					if (System.IO.File.Exists(fileName)) {
						fileStreamReader = new System.IO.StreamReader(fileName);
						LORDERIAHeader header = iEtyCreate.GetHeader();
						// The header records the source file name before parsing.
						header.ImportFileName = fileName;
						ReadPLTFile();
						// Success reflects readFailed, since ReadPLTFile catches its own
						// exceptions.
						success = !readFailed;
					} else {
						success = false;
					}
				}
			} catch(Exception ee) {
				System.Console.WriteLine("PLTReader.Read(string fName) : " + ee.Message);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// PLTReader.Read reads PLT file using file stream as input.
		/// </summary>
		/// <param name="fileStream">Input stream reader.</param>
		/// <returns>True when success.</returns>
		protected override bool ReadFile(System.IO.StreamReader fileStream) {
			// Adopts the given reader as fileStreamReader after closing any previous one; the
			// document is not cleared here, and a null reader returns false.
			bool success = false;
			// Close already existing file
			if (fileStreamReader != null)
				fileStreamReader.Close();
			if (fileStream != null) {
				fileStreamReader = fileStream;
				iEtyCreate.GetHeader();
				ReadPLTFile();
				success = !readFailed;
			}
			return success;
		}

		private System.Collections.ArrayList GetHatchExPatternList() {
            // The base line pattern uses the current angle and spacing with its origin at (0,0).
            LORDERIAHatchExPatternLine pat = new LORDERIAHatchExPatternLine();
			pat.Angle = fillingAngle;
			pat.BaseX = 0;
			pat.BaseY = 0;
			pat.SpaceValue = fillingSpace;

			System.Collections.ArrayList pats;
			// Types other than CROSS and PARALLEL use either the list built once from HatchUtil or
			// a single line pattern, depending on RequestToHatchExDialog.
			if (fillType != EN_PLTFillType.CROSS && fillType != EN_PLTFillType.PARALLEL) {
				if (RequestToHatchExDialog) {
					if (patList == null) {
						((EntityDocument)iDocAccess).UpdateExtents();
						// Pattern sizes are based on the header extents after UpdateExtents, in
						// the header's units; a null result becomes an empty list.
						double xSize = iDocAccess.GetHeader().ExtMax.X - iDocAccess.GetHeader().ExtMin.X;
						double ySize = iDocAccess.GetHeader().ExtMax.Y - iDocAccess.GetHeader().ExtMin.Y;
						patList = LORDERIA.Hatching.HatchUtil.GetHatchEXPatternList(xSize, ySize, iDocAccess.GetHeader().Units);
						if (patList == null) {
							patList = new System.Collections.ArrayList();
						}
					}
				} else {
					patList = new System.Collections.ArrayList();
					patList.Add(pat);
				}
				pats = patList;
			} else {
				// CROSS adds a second pattern a quarter turn away while staying below 360: 30
				// gives 120, 300 gives 210.
				if (fillType == EN_PLTFillType.CROSS) {
					LORDERIAHatchExPatternLine pat2 = new LORDERIAHatchExPatternLine();
					if (fillingAngle < 270) {
						pat2.Angle = fillingAngle + 90;
					}
					else {
						pat2.Angle = fillingAngle - 90;
					}
					pat2.BaseX = 0;
					pat2.BaseY = 0;
					pat2.SpaceValue = fillingSpace;
					pats = new System.Collections.ArrayList();
					pats.Add(pat);
					pats.Add(pat2);
				} else {
					pats = new System.Collections.ArrayList();
					pats.Add(pat);
				}
			}
			return pats;
		}

		/// <summary>
		/// PLTReader.GetCrossOrParallelLineHatchEx returns parallel line hatch pattern.
		/// </summary>
		private LORDERIAHatchEx GetCrossOrParallelLineHatchEx(LORDERIAPolyLine ety) {
			// Builds a HATCHEX whose boundary is a clone of the polyline and whose patterns come
			// from the current fill settings.
			LORDERIAHatchEx hatchEx = (LORDERIAHatchEx)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.HATCHEX);
			hatchEx.BoundaryLorderiaList.Add(ety.Clone());

			System.Collections.ArrayList pats = new System.Collections.ArrayList();
			pats = GetHatchExPatternList();

			hatchEx.PatternList = pats;
			return hatchEx;
		}
		
		/// <summary>
		/// PLTReader.GetCrossOrParallelLineHatchEx returns parallel line hatch pattern.
		/// </summary>
		private LORDERIAHatchEx GetCrossOrParallelLineHatchEx(ArrayList al) {
			// Same as the polyline form for every entity in the list, each cloned into the
			// boundary.
			LORDERIAHatchEx hatchEx = (LORDERIAHatchEx)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.HATCHEX);
			foreach( LORDERIAEntity aEty in al ){
				hatchEx.BoundaryLorderiaList.Add(aEty.Clone());
			}

			System.Collections.ArrayList pats = new System.Collections.ArrayList();
			pats = GetHatchExPatternList();

			hatchEx.PatternList = pats;
			return hatchEx;
		}

		/// <summary>
		/// PLTReader.GetCrossOrParallelLineHatchEx returns parallel line hatch pattern.
		/// </summary>
		private LORDERIAHatchEx GetCrossOrParallelLineHatchEx(LORDERIAEntity[] edgeArray) {
			// Array form, used by AddHatch for polygon and wedge fills; boundary order follows the
			// array.
			LORDERIAHatchEx hatchEx = (LORDERIAHatchEx)iEtyCreate.CreateEntity(LORDERIA.ObjectLibrary.EN_EntityType.HATCHEX);
			for (int i = 0; i < edgeArray.Length; i++) {
				hatchEx.BoundaryLorderiaList.Add(edgeArray[i].Clone());
			}

			System.Collections.ArrayList pats = new System.Collections.ArrayList();
			pats = GetHatchExPatternList();

			hatchEx.PatternList = pats;
			return hatchEx;
		}

		/// <summary>
		/// PLTReader.AddHatch adds hatch to document.
		/// </summary>
		private void AddHatch(LORDERIAPolyLine ety) {
			// The hatch takes the polyline's layer name, set after the hatch has been added.
			LORDERIAEntity e = GetCrossOrParallelLineHatchEx(ety);
			iEtyCreate.AddToList(ref e);
			e.LayerName = ety.LayerName;
		}


		/// <summary>
		/// PLTReader.AddHatch adds hatch-ex to document.
		/// </summary>
		private void AddHatch(LORDERIAEntity[] etyArray) {
			// The layer name comes from the first boundary entity, so the array must not be empty.
			LORDERIAEntity e = GetCrossOrParallelLineHatchEx(etyArray);
			iEtyCreate.AddToList(ref e);
			e.LayerName = etyArray[0].LayerName;
		}
		

		/// <summary>
		/// This method generates the outline stroke of all the polylines and lines on the drawing area
		/// </summary>
		private void GenerateOutLine(){
			// Asks a thickness dialog for its settings and returns if none is available or its
			// result is not valid.
			IDialogValueGetter dlg = ValueGetterFactory.CreateDialogValueGetter(EDialogValueGetterType.Thickness);
			if (dlg == null)
				return;
			dlg.Initialize();
			if (!dlg.ResultValid)
				return;
			// 100 is used unless the dialog turns off useDefaultThickness.
			double thickness = 100.0;

			bool keepExit = (bool)dlg.GetProperty("keepExistingShapes");
			if (!(bool)dlg.GetProperty("useDefaultThickness"))
				thickness = (double)dlg.GetProperty("lineThickness");

			// The stroke width is scaled by the length of the (scaleX, scaleY) vector: with both
			// at 1 the factor is about 1.414, so 100 becomes about 141.4.
			double scale = Math.Sqrt(scaleX * scaleX + scaleY * scaleY);

			EntityDocument doc = (EntityDocument)iEtyCreate;
			System.Collections.ArrayList layers = doc.GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);
			// Works on the first layer only. Lines and polylines are collected for later deletion,
			// but the whole entity list is passed to the stroke generator.
			LORDERIALayer onlyLayer = (LORDERIALayer)layers[0];
			System.Collections.ArrayList list = onlyLayer.EntityList;
			System.Collections.ArrayList edgeFigures = new System.Collections.ArrayList();
			foreach (LORDERIAEntity ent in list) {
				if (ent.EntityType == LORDERIA.ObjectLibrary.EN_EntityType.LINE || ent.EntityType == LORDERIA.ObjectLibrary.EN_EntityType.POLYLINE)
					edgeFigures.Add(ent);
			}
			onlyLayer.EntityList = list;

            // Strokes use mitred joins and projecting ends; resulting polylines are added by
            // ADDPoly.
            StrokeGenerator gen = new StrokeGenerator();
            ArrayList result_pl = gen.GenerateStroke(onlyLayer.EntityList, thickness * scale,
                LORDERIA.ObjectLibrary.EN_LineBendType.MITER, LORDERIA.ObjectLibrary.EN_LineEndType.PROJECTING);

			if (result_pl != null)
				ADDPoly(result_pl);

			// Unless the dialog keeps existing shapes, the original lines and polylines are
			// removed after the strokes are added.
			if (keepExit == false) {
				foreach (LORDERIAEntity ent in edgeFigures) {
					iEtyCreate.DeleteFromList(ent);
				}
			}
		}

		/// <summary>
		/// This method adds the ArrayList of polylines to the EntityDocument
		/// </summary>
		private void ADDPoly(ArrayList resultPoints) {
			// Every item must be a LORDERIAPolyLine; each gets Flag 1 and is added to the
			// document.
			for (int i = 0; i < resultPoints.Count; i++) {
				LORDERIAPolyLine p = (LORDERIAPolyLine)resultPoints[i];
				p.Flag = 1;
				LORDERIAEntity e = p;
				iEtyCreate.AddToList(ref e);
			}
		}


		/// <summary>
		/// PLTReader.PEFLags is structure for storing PLT format flags.
		/// </summary>
		private struct PEFlags {
			/// <summary>
			/// Absolute flag.
			/// </summary>
			public bool abs;
			/// <summary>
			/// Up flag.
			/// </summary>
			public bool up;
			/// <summary>
			/// Semi byte mode.
			/// </summary>
			public int sbmode;
			/// <summary>
			/// Fraction.
			/// </summary>
			public int fract;
			/// <summary>
			/// Pen.
			/// </summary>
			public int pen;
			/// <summary>
			/// Rect.
			/// </summary>
			public int rect;
		};
	}
}
