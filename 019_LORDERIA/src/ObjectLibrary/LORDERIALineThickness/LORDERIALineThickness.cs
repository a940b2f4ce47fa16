/*
 * Converts a line or polyline entity into the closed polygon contours that cover it when it is
 * stroked at a given thickness, with butt, round or projecting end caps and bevel, round or
 * mitered joins. Each segment becomes a four-corner rectangle in the static newP1–newP4 fields,
 * oriented so that P1/P3 lie right of the travel direction and P2/P4 left of it. Before the next
 * segment is built, those corners are copied to lastP1–lastP4, and each join is made from the two
 * sets together. Every contour is written as a ring of ScanVertex objects into the static
 * polygonSV list and tagged with the running contour number noOfCont, which each contour advances.
 * All working state is static, so each build clears and refills the same list object that it
 * returns.
 */
using System;
using System.Collections;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
	public class LORDERIALineThickness
	{
		private const int ROUND_EDGE_STEPS = 4;
		/// <summary>
		/// π/4 (45°) is the spacing between generated arc points. The round-join step counts divide
		/// by this constant, but the loops add the same value as a literal, so changing the
		/// constant alone changes only the step counts.
		/// </summary>
		private const double STEP_ANGLE = 0.7853981633974483D;
		/// <summary>
		/// 0.8π (144°). The miter branches compare against this value as a literal, and turns
		/// sharper than it fall back to a bevel quad.
		/// </summary>
		private const double MITER_ANGLE_THRESHOULD = 2.5132741228718345D;
		private const double LOW_THRESHOULD = 0.0001D;
		/// <summary>
		/// 2π minus 1e-4. IsOnLeft treats an angle gap larger than this as equal angles that sit on
		/// opposite sides of the ±π seam.
		/// </summary>
		private const double HIGH_THRESHOULD = 6.2830853071795865D;
		private const double skipThreshold = 0.0001D;
		/// <summary>
		/// TurnsToLeft sets this together with turnAngle, which holds the absolute turn at the
		/// current vertex in [0, π]. Callers read turnAngle right after that call to size round
		/// arcs and to choose between miter and bevel.
		/// </summary>
		private static bool leftTurn;
		private static double turnAngle;
		/// <summary>
		/// Scratch angles used while building arc points. Each is written before it is read in
		/// every use.
		/// </summary>
		private static double sttAngle;
		private static double stpdAngle;
		/// <summary>
		/// Upper bound of the random shift added to output coordinates, equal to thickness·1e-5
		/// (0.00002 for thickness 2). Only GetThickLine sets it, so calling the other public entry
		/// points directly reuses the last value, which starts at 0.
		/// </summary>
		private static double randomTresh;
		/// <summary>
		/// Direction angles written by GetAngleDifference. The bevel branches also assign anFst
		/// just before TurnsToLeft recomputes it.
		/// </summary>
		private static double anFst;
		private static double anScd;
		/// <summary>
		/// Corners of the previous segment, copied from newP1–newP4 by NewToLast. P1/P2 sit at its
		/// start and P3/P4 at its end, with the odd-numbered corners on the right of travel.
		/// </summary>
		private static LORDERIAPointEx lastP1 = new LORDERIAPointEx();
		private static LORDERIAPointEx lastP2 = new LORDERIAPointEx();
		private static LORDERIAPointEx lastP3 = new LORDERIAPointEx();
		private static LORDERIAPointEx lastP4 = new LORDERIAPointEx();
		/// <summary>
		/// Corners of the segment being built. SetRectaglePoints or SetTwoEndPoints fill them and
		/// the IsOnLeft checks reorder them. A miter join may overwrite newP1 or newP2 with the
		/// miter point so that the next segment starts there.
		/// </summary>
		private static LORDERIAPointEx newP1 = new LORDERIAPointEx();
		private static LORDERIAPointEx newP2 = new LORDERIAPointEx();
		private static LORDERIAPointEx newP3 = new LORDERIAPointEx();
		private static LORDERIAPointEx newP4 = new LORDERIAPointEx();
		/// <summary>
		/// Start corners of the first polyline segment, saved before the main loop. A closed
		/// polyline uses them to finish the miter at its closing vertex.
		/// </summary>
		private static LORDERIAPointEx leftFirstNode = new LORDERIAPointEx();
		private static LORDERIAPointEx rightFirstNode = new LORDERIAPointEx();
		/// <summary>
		/// Output list, cleared at the start of each build and returned by reference. A caller
		/// holding a result therefore sees it replaced by the next build.
		/// </summary>
		public static ArrayList polygonSV = new ArrayList();
		private static int steps = 0;
		private static Random rndm = new Random();

		/// <summary>
		/// Sets the jitter size from the thickness, then dispatches on the entity type. Any type
		/// other than LINE or POLYLINE yields a new empty list and leaves polygonSV and noOfCont
		/// unchanged.
		/// </summary>
		public static ArrayList GetThickLine(LORDERIAEntity ety, double thickness, EN_LineBendType bend, EN_LineEndType endType, ref int noOfCont)
		{
			LORDERIALineThickness.randomTresh = thickness * 1E-05D;
			EN_EntityType entityType = ety.EntityType;
			if (entityType == EN_EntityType.LINE)
			{
				return GetThickLineForLine((LORDERIALine)ety, thickness, bend, endType, ref noOfCont);
			}
			else if (entityType == EN_EntityType.POLYLINE)
			{
				return GetThickLineForPolyLine((LORDERIAPolyLine)ety, thickness, bend, endType, ref noOfCont);
			}
			else return new ArrayList();
		}

		/// <summary>
		/// Strokes a polyline in three stages. ProcessStartingEnd builds the first segment.
		/// ProessLineAndBend handles each interior vertex by emitting the previous segment and its
		/// join. The final segment is then emitted here with its end cap or, for a closed polyline,
		/// with the join back to the first segment. RemoveRedundantPoints edits the caller's vertex
		/// list in place.
		/// </summary>
		public static ArrayList GetThickLineForPolyLine(LORDERIAPolyLine poly, double thickness, EN_LineBendType bend, EN_LineEndType endType, ref int noOfCont)
		{
			// Flag 1 marks a closed polyline, which has no free ends, so caps are turned off.
			if (poly.Flag == 1)
			{
				endType = EN_LineEndType.BUTT;
			}
			RemoveRedundantPoints(poly);
			// Merging duplicates can leave a single point. The empty result is then a fresh list,
			// not polygonSV.
			if (poly.VerticesAray.Count < 2)
			{
				return new ArrayList();
			}
			ProcessStartingEnd(poly, endType, thickness);
			// After the orientation swap, newP2 is the left corner and newP1 the right corner at
			// the start vertex.
			CopyPoints(newP2, leftFirstNode);
			CopyPoints(newP1, rightFirstNode);
			// Safe to clear only at this point, because ProcessStartingEnd writes corner fields
			// but adds no contours.
			polygonSV.Clear();
			if (endType == EN_LineEndType.ROUND)
			{
				// The start cap puts three points at 45°, 90° and 135° counterclockwise from the
				// left corner around the first vertex, then adds the right corner, a point half a
				// thickness inside the segment, and the left corner. For a segment along +x from
				// (0,0) with thickness 2 the ring is (-0.71,0.71), (-1,0), (-0.71,-0.71), (0,-1),
				// (1,0), (0,1).
				LORDERIAPointEx[] capPoints = new LORDERIAPointEx[6];
				LORDERIAPointEx startCenter = ((LORDERIAVertex)poly.VerticesAray[0]).Vertex;
				double baseAngle = Math.Atan2(newP2.Y - startCenter.Y, newP2.X - startCenter.X);
				int i;
				for (i = 0; i < 3; i++)
				{
					double angle = baseAngle + (i + 1) * 0.7853981633974483D;
					capPoints[i] = new LORDERIAPointEx
					{
						X = thickness * Math.Cos(angle) / 2.0D + startCenter.X,
						Y = thickness * Math.Sin(angle) / 2.0D + startCenter.Y
					};
				}
				capPoints[i++] = newP1;
				capPoints[i++] = GetPointInsideLine(startCenter, ((LORDERIAVertex)poly.VerticesAray[1]).Vertex, thickness);
				capPoints[i] = newP2;
				AddContour(capPoints, ref noOfCont);
			}
			// The first segment becomes the previous one, so the first loop pass emits it together
			// with the first join.
			NewToLast();
			LORDERIAPointEx fstVertex = ((LORDERIAVertex)poly.VerticesAray[0]).Vertex;
			LORDERIAPointEx midVertex = ((LORDERIAVertex)poly.VerticesAray[1]).Vertex;
			// Each pass builds the segment midVertex→nextVertex, emits the segment before it with
			// the join at midVertex, and slides the three-vertex window by one. When the loop
			// ends, the last segment is still in newP1–newP4 and has not been emitted.
			for (int j = 2; j < poly.VerticesAray.Count; j++)
			{
				LORDERIAPointEx nextVertex = ((LORDERIAVertex)poly.VerticesAray[j]).Vertex;
				ProessLineAndBend(fstVertex, midVertex, nextVertex, thickness, bend, ref noOfCont);
				NewToLast();
				fstVertex = midVertex;
				midVertex = nextVertex;
			}
			// For a closed polyline, the segment into the last vertex is still pending, and the
			// join at the start vertex needs the first segment rebuilt.
			if (poly.Flag == 1)
			{
				fstVertex = ((LORDERIAVertex)poly.VerticesAray[poly.VerticesAray.Count - 2]).Vertex;
				midVertex = ((LORDERIAVertex)poly.VerticesAray[poly.VerticesAray.Count - 1]).Vertex;
				LORDERIAPointEx endVertex = ((LORDERIAVertex)poly.VerticesAray[0]).Vertex;
				// When the closing point repeats the first vertex there is no closing segment, so
				// only the rectangle from the first vertex to the second is rebuilt for the join.
				if (Math.Abs(midVertex.X - endVertex.X) <= 0.0001D && Math.Abs(midVertex.Y - endVertex.Y) <= 0.0001D)
				{
					endVertex = ((LORDERIAVertex)poly.VerticesAray[1]).Vertex;
					SetRectaglePoints(midVertex, endVertex, thickness);
					if (IsOnLeft(midVertex, newP1, endVertex))
					{
						SwapPoints(newP1, newP2);
						SwapPoints(newP3, newP4);
					}
				}
				else
				{
					// Building the closing segment (last vertex back to the first) emits the
					// previous segment with its join at the last vertex.
					ProessLineAndBend(fstVertex, midVertex, endVertex, thickness, bend, ref noOfCont);
					NewToLast();
					fstVertex = midVertex;
					midVertex = endVertex;
					endVertex = ((LORDERIAVertex)poly.VerticesAray[1]).Vertex;
					// The first segment is rebuilt as the new segment so that the join at the
					// first vertex can be made against the closing segment, which now sits in
					// lastP1–lastP4.
					SetRectaglePoints(midVertex, endVertex, thickness);
					if (IsOnLeft(midVertex, newP1, endVertex))
					{
						SwapPoints(newP1, newP2);
						SwapPoints(newP3, newP4);
					}
				}
				// The join at the start vertex follows the same bevel, round or miter rules as
				// ProessLineAndBend, and the closing segment's own contour is emitted inside these
				// branches.
				if (bend == EN_LineBendType.BEVEL)
				{
					LORDERIALineThickness.anFst = Math.Atan2(midVertex.Y - fstVertex.Y, midVertex.X - fstVertex.X);
					noOfCont++;
					AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
					// This is an exact comparison. When the corners coincide, as for segments
					// continuing in the same direction, no join contour is added.
					if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
					{
						if (TurnsToLeft(fstVertex, midVertex, endVertex))
						{
							// On a left turn the bevel quad starts from the previous right end
							// corner. A right turn lists the same four corners starting from
							// newP1.
							AddContourBend(lastP3, newP1, lastP4, newP2, ref noOfCont);
						}
						else
						{
							AddContourBend(newP1, lastP3, newP2, lastP4, ref noOfCont);
						}
					}
				}
				else if (bend == EN_LineBendType.ROUND)
				{
					AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
					if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
					{
						if (TurnsToLeft(fstVertex, midVertex, endVertex))
						{
							// One arc point is made per whole 45° of turn. A 100° turn (1.745 rad)
							// gives 2 points, so the array holds 6.
							LORDERIALineThickness.steps = (int)(LORDERIALineThickness.turnAngle / LORDERIALineThickness.STEP_ANGLE);
							LORDERIAPointEx[] leftArc = new LORDERIAPointEx[LORDERIALineThickness.steps + 4];
							// On a left turn the outer side is the right, so the arc starts at the
							// previous segment's right end corner and steps counterclockwise at
							// half-thickness radius toward newP1.
							double arcStart = Math.Atan2(lastP3.Y - midVertex.Y, lastP3.X - midVertex.X);
							int k;
							for (k = 0; k < LORDERIALineThickness.steps; k++)
							{
								double angle = arcStart + (k + 1) * 0.7853981633974483D;
								if (angle > 3.141592653589793D)
								{
									angle -= 6.283185307179586D;
								}
								leftArc[k] = new LORDERIAPointEx
								{
									X = thickness * Math.Cos(angle) / 2.0D + midVertex.X,
									Y = thickness * Math.Sin(angle) / 2.0D + midVertex.Y
								};
							}
							// After the arc, the ring closes through the new right corner, the
							// previous left end corner, the new left corner and back to the arc
							// start.
							leftArc[k++] = newP1;
							leftArc[k++] = lastP4;
							leftArc[k++] = newP2;
							leftArc[k] = lastP3;
							AddContour(leftArc, ref noOfCont);
						}
						else
						{
							LORDERIALineThickness.steps = (int)(LORDERIALineThickness.turnAngle / LORDERIALineThickness.STEP_ANGLE);
							LORDERIAPointEx[] rightArc = new LORDERIAPointEx[LORDERIALineThickness.steps + 4];
							// On a right turn the arc starts at the new left corner newP2 and
							// steps counterclockwise back toward lastP4. Adding 2π below changes
							// only the angle's representation, not the point it gives.
							double arcStart = Math.Atan2(newP2.Y - midVertex.Y, newP2.X - midVertex.X);
							int l;
							for (l = 0; l < LORDERIALineThickness.steps; l++)
							{
								double angle = arcStart + (l + 1) * 0.7853981633974483D;
								if (angle < 3.141592653589793D)
								{
									angle += 6.283185307179586D;
								}
								rightArc[l] = new LORDERIAPointEx
								{
									X = thickness * Math.Cos(angle) / 2.0D + midVertex.X,
									Y = thickness * Math.Sin(angle) / 2.0D + midVertex.Y
								};
							}
							// With no arc points, the four corners are listed in a different order
							// from the arc case.
							if (LORDERIALineThickness.steps == 0)
							{
								rightArc[l++] = newP2;
								rightArc[l++] = lastP4;
								rightArc[l++] = newP1;
								rightArc[l] = lastP3;
							}
							else
							{
								rightArc[l++] = lastP4;
								rightArc[l++] = newP1;
								rightArc[l++] = lastP3;
								rightArc[l] = newP2;
							}
							AddContour(rightArc, ref noOfCont);
						}
					}
				}
				else if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
				{
					if (TurnsToLeft(fstVertex, midVertex, endVertex))
					{
						// Above 144° the join uses the rectangle plus a bevel quad instead of a
						// miter.
						if (LORDERIALineThickness.turnAngle > 2.5132741228718345D)
						{
							AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
							if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
							{
								AddContourBend(lastP3, newP1, lastP4, newP2, ref noOfCont);
							}
						}
						else
						{
							// On a left turn, the right edges of the closing and first segments
							// are intersected. The closing segment's contour is widened to that
							// point and on to the first segment's saved right start corner,
							// because the first segment was emitted with its original corners.
							LORDERIAPointEx intersection = GetIntersection(lastP1, lastP3, newP1, newP3);
							AddContour(new LORDERIAPointEx[]
							{
								intersection,
								LORDERIALineThickness.rightFirstNode,
								lastP4,
								lastP2,
								lastP1
							}, ref noOfCont);
						}
					}
					else if (LORDERIALineThickness.turnAngle > 2.5132741228718345D)
					{
						AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
						if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
						{
							AddContourBend(newP1, lastP3, newP2, lastP4, ref noOfCont);
						}
					}
					else
					{
						// On a right turn the same is done with the left edges and the saved left
						// start corner.
						LORDERIAPointEx intersection2 = GetIntersection(lastP2, lastP4, newP2, newP4);
						AddContour(new LORDERIAPointEx[]
						{
							lastP3,
							LORDERIALineThickness.leftFirstNode,
							intersection2,
							lastP2,
							lastP1
						}, ref noOfCont);
					}
				}
				// A two-vertex polyline is one segment, so its vertices are retagged
				// TWOVERTICESPOLYLINE.
				if (poly.VerticesAray.Count == 2)
				{
					SetLineType(polygonSV);
				}
				return polygonSV;
			}

			int count = poly.VerticesAray.Count;
			LORDERIAPointEx lastVertex = ((LORDERIAVertex)poly.VerticesAray[count - 1]).Vertex;
			LORDERIAPointEx beforeLastVertex = ((LORDERIAVertex)poly.VerticesAray[count - 2]).Vertex;
			if (endType == EN_LineEndType.PROJECTING)
			{
				// For a projecting end, the far corners are placed half a thickness past the last
				// vertex. newP1/newP2 keep the last segment's start corners, which may already be
				// a miter point.
				LORDERIAPointEx projectedPointEnd = GetProjectedPointEnd(lastVertex, beforeLastVertex, thickness);
				SetTwoEndPoints(beforeLastVertex, projectedPointEnd, thickness);
				// The test direction points back toward the previous vertex. If newP4 lies on the
				// left of that reversed direction, it is on the right of travel and is swapped to
				// keep P4 on the left.
				if (IsOnLeft(projectedPointEnd, newP4, beforeLastVertex))
				{
					SwapPoints(newP3, newP4);
				}
				LORDERIAPointEx[] contour = new LORDERIAPointEx[]
				{
					newP1,
					newP3,
					newP4,
					newP2
				};
				AddContour(contour, ref noOfCont);
				if (poly.VerticesAray.Count == 2)
				{
					SetLineType(polygonSV);
				}
				return polygonSV;
			}

			if (endType == EN_LineEndType.ROUND)
			{
				// The end cap mirrors the start cap. Its arc starts from the right end corner
				// newP3 and passes through -45°, 0° and +45° relative to travel, then adds the
				// left corner, a point half a thickness back inside the segment, and newP3.
				LORDERIAPointEx[] endCapPoints = new LORDERIAPointEx[6];
				LORDERIAPointEx center = lastVertex;
				double endAngle = Math.Atan2(newP3.Y - center.Y, newP3.X - center.X);
				int m;
				for (m = 0; m < 3; m++)
				{
					double angle = endAngle + (m + 1) * 0.7853981633974483D;
					endCapPoints[m] = new LORDERIAPointEx
					{
						X = thickness * Math.Cos(angle) / 2.0D + center.X,
						Y = thickness * Math.Sin(angle) / 2.0D + center.Y
					};
				}
				endCapPoints[m++] = newP4;
				endCapPoints[m++] = GetPointInsideLine(lastVertex, beforeLastVertex, thickness);
				endCapPoints[m] = newP3;
				AddContour(endCapPoints, ref noOfCont);
			}
			// The body of the last segment is ordered start-right, end-right, end-left,
			// start-left.
			LORDERIAPointEx[] bodyContour = new LORDERIAPointEx[]
			{
				newP1,
				newP3,
				newP4,
				newP2
			};
			AddContour(bodyContour, ref noOfCont);
			if (poly.VerticesAray.Count == 2)
			{
				SetLineType(polygonSV);
			}
			return polygonSV;
		}

		/// <summary>
		/// Builds and orients the first segment's rectangle in newP1–newP4 without emitting a
		/// contour. A projecting end moves the start corners half a thickness before the first
		/// vertex. At least two vertices are required.
		/// </summary>
		public static void ProcessStartingEnd(LORDERIAPolyLine poly, EN_LineEndType endType, double thickness)
		{
			LORDERIAPointEx startVertex = ((LORDERIAVertex)poly.VerticesAray[0]).Vertex;
			LORDERIAPointEx secondVertex = ((LORDERIAVertex)poly.VerticesAray[1]).Vertex;
			if (endType == EN_LineEndType.PROJECTING)
			{
				LORDERIAPointEx projectedPointEnd = GetProjectedPointEnd(startVertex, secondVertex, thickness);
				SetRectaglePoints(projectedPointEnd, secondVertex, thickness);
				if (IsOnLeft(projectedPointEnd, newP1, secondVertex))
				{
					SwapPoints(newP1, newP2);
					SwapPoints(newP3, newP4);
					return;
				}
				else return;
			}
			else
			{
				SetRectaglePoints(startVertex, secondVertex, thickness);
				if (IsOnLeft(startVertex, newP1, secondVertex))
				{
					SwapPoints(newP1, newP2);
					SwapPoints(newP3, newP4);
					return;
				}
				else return;
			}
		}

		/// <summary>
		/// Removes each vertex that lies within 1e-4 in both X and Y of the vertex before it,
		/// editing the polyline's own list. Stepping i back rechecks the same vertex against its
		/// new follower, so A, A', A'', B collapses to A, B. Only neighbours are compared, so a
		/// closing vertex equal to the first one is kept.
		/// </summary>
		public static void RemoveRedundantPoints(LORDERIAPolyLine poly)
		{
			for (int i = 0; i < poly.VerticesAray.Count - 1; i++)
			{
				LORDERIAPointEx current = ((LORDERIAVertex)poly.VerticesAray[i]).Vertex;
				LORDERIAPointEx following = ((LORDERIAVertex)poly.VerticesAray[i + 1]).Vertex;
				if (Math.Abs(current.X - following.X) <= 0.0001D && Math.Abs(current.Y - following.Y) <= 0.0001D)
				{
					poly.VerticesAray.RemoveAt(i + 1);
					i--;
				}
			}
		}

		/// <summary>
		/// Retags every vertex in the given list, overriding the POLYLINE tag that the array
		/// AddContour sets.
		/// </summary>
		public static void SetLineType(ArrayList polygonSV)
		{
			for (int i = 0; i < polygonSV.Count; i++)
			{
				ScanVertex scanVertex = (ScanVertex)polygonSV[i];
				scanVertex.LineType = LineType.TWOVERTICESPOLYLINE;
			}
		}

		/// <summary>
		/// Strokes a single segment as one rectangle contour tagged LINE. When endType is ROUND,
		/// two cap contours come before it.
		/// </summary>
		public static ArrayList GetThickLineForLine(LORDERIALine line, double thickness, EN_LineBendType bend, EN_LineEndType endType, ref int noOfCont)
		{
			if (endType == EN_LineEndType.PROJECTING)
			{
				// Projecting ends push both endpoints half a thickness outward. For example,
				// (0,0)→(10,0) with thickness 2 becomes (-1,0)→(11,0).
				LORDERIAPointEx projectedPointEnd = GetProjectedPointEnd(line.StartPoint, line.EndPoint, thickness);
				LORDERIAPointEx projectedPointEnd2 = GetProjectedPointEnd(line.EndPoint, line.StartPoint, thickness);
				SetRectaglePoints(projectedPointEnd, projectedPointEnd2, thickness);
				if (IsOnLeft(projectedPointEnd, newP1, projectedPointEnd2))
				{
					SwapPoints(newP1, newP2);
					SwapPoints(newP3, newP4);
				}
			}
			else
			{
				SetRectaglePoints(line.StartPoint, line.EndPoint, thickness);
				// The swap keeps newP1/newP3 on the right of start→end and newP2/newP4 on the
				// left, which the cap and body point orders rely on.
				if (IsOnLeft(line.StartPoint, newP1, line.EndPoint))
				{
					SwapPoints(newP1, newP2);
					SwapPoints(newP3, newP4);
				}
			}
			polygonSV.Clear();
			if (endType == EN_LineEndType.ROUND)
			{
				LORDERIAPointEx[] capPoints = new LORDERIAPointEx[6];
				LORDERIAPointEx startPoint = line.StartPoint;
				LORDERIALineThickness.sttAngle = Math.Atan2(newP2.Y - startPoint.Y, newP2.X - startPoint.X);
				int i;
				for (i = 0; i < 3; i++)
				{
					LORDERIALineThickness.stpdAngle = LORDERIALineThickness.sttAngle + (i + 1) * 0.7853981633974483D;
					capPoints[i] = new LORDERIAPointEx
					{
						X = thickness * Math.Cos(LORDERIALineThickness.stpdAngle) / 2.0D + startPoint.X,
						Y = thickness * Math.Sin(LORDERIALineThickness.stpdAngle) / 2.0D + startPoint.Y
					};
				}
				capPoints[i++] = newP1;
				capPoints[i++] = GetPointInsideLine(line.StartPoint, line.EndPoint, thickness);
				capPoints[i] = newP2;
				AddContour(capPoints, ref noOfCont);
				// The second cap sits at the end point. It starts from the right end corner newP3
				// and sweeps through the forward direction to newP4.
				capPoints = new LORDERIAPointEx[6];
				startPoint = line.EndPoint;
				LORDERIALineThickness.sttAngle = Math.Atan2(newP3.Y - startPoint.Y, newP3.X - startPoint.X);
				for (i = 0; i < 3; i++)
				{
					LORDERIALineThickness.stpdAngle = LORDERIALineThickness.sttAngle + (i + 1) * 0.7853981633974483D;
					capPoints[i] = new LORDERIAPointEx
					{
						X = thickness * Math.Cos(LORDERIALineThickness.stpdAngle) / 2.0D + startPoint.X,
						Y = thickness * Math.Sin(LORDERIALineThickness.stpdAngle) / 2.0D + startPoint.Y
					};
				}
				capPoints[i++] = newP4;
				capPoints[i++] = GetPointInsideLine(line.EndPoint, line.StartPoint, thickness);
				capPoints[i] = newP3;
				AddContour(capPoints, ref noOfCont);
			}
			AddContour(newP1, newP3, newP4, newP2, LineType.LINE, ref noOfCont);
			return polygonSV;
		}

		/// <summary>
		/// Builds the same six-point round cap as the inline caps. It makes three arc points 45°
		/// apart, the first 45° counterclockwise from sttAnglePoint around lineStartPoint, then
		/// adds twoB4EndPolyPoint, the inner point toward lineEndPoint, and sttAnglePoint.
		/// </summary>
		private static void GetRounedLineEndCap(LORDERIAPointEx lineStartPoint, LORDERIAPointEx lineEndPoint, LORDERIAPointEx sttAnglePoint, LORDERIAPointEx twoB4EndPolyPoint, double thickness, ref int noOfCont)
		{
			LORDERIAPointEx[] capPoints = new LORDERIAPointEx[6];
			LORDERIALineThickness.sttAngle = Math.Atan2(sttAnglePoint.Y - lineStartPoint.Y, sttAnglePoint.X - lineStartPoint.X);
			int i;
			for (i = 0; i < 3; i++)
			{
				LORDERIALineThickness.stpdAngle = LORDERIALineThickness.sttAngle + (i + 1) * 0.7853981633974483D;
				capPoints[i] = new LORDERIAPointEx
				{
					X = thickness * Math.Cos(LORDERIALineThickness.stpdAngle) / 2.0D + lineStartPoint.X,
					Y = thickness * Math.Sin(LORDERIALineThickness.stpdAngle) / 2.0D + lineStartPoint.Y
				};
			}
			capPoints[i++] = twoB4EndPolyPoint;
			capPoints[i++] = GetPointInsideLine(lineStartPoint, lineEndPoint, thickness);
			capPoints[i] = sttAnglePoint;
			AddContour(capPoints, ref noOfCont);
		}

		/// <summary>
		/// Returns the point half the thickness forward from stt toward end along the segment. It is
		/// used as the inner point of a cap contour.
		/// </summary>
		private static LORDERIAPointEx GetPointInsideLine(LORDERIAPointEx stt, LORDERIAPointEx end, double thickness)
		{
			return new LORDERIAPointEx
			{
				X = stt.X + thickness * Math.Cos(Math.Atan2(end.Y - stt.Y, end.X - stt.X)) / 2.0D,
				Y = stt.Y + thickness * Math.Sin(Math.Atan2(end.Y - stt.Y, end.X - stt.X)) / 2.0D
			};
		}

		/// <summary>
		/// Emits a four-vertex ring p1→p2→p3→p4→p1 under the current contour number and then
		/// advances that number. Each coordinate gets a random shift of up to randomTresh, added
		/// for p1 and p4 and subtracted for p2 and p3.
		/// </summary>
		private static void AddContour(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4, LineType lineType, ref int noOfCon)
		{
			ScanVertex v1 = new ScanVertex();
			ScanVertex v2 = new ScanVertex();
			ScanVertex v3 = new ScanVertex();
			ScanVertex v4 = new ScanVertex();

			v1.SetVariables(p1.X + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p1.Y + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v2, v4, noOfCon);
			v2.SetVariables(p2.X - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p2.Y - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v3, v1, noOfCon);
			v3.SetVariables(p3.X - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p3.Y - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v4, v2, noOfCon);
			v4.SetVariables(p4.X + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p4.Y + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v1, v3, noOfCon);
			v1.LineType = lineType;
			v2.LineType = lineType;
			v3.LineType = lineType;
			v4.LineType = lineType;
			LORDERIALineThickness.polygonSV.Add(v1);
			LORDERIALineThickness.polygonSV.Add(v2);
			LORDERIALineThickness.polygonSV.Add(v3);
			LORDERIALineThickness.polygonSV.Add(v4);
			noOfCon++;
		}

		/// <summary>
		/// Builds the same ring as the overload above but does not assign LineType.
		/// </summary>
		private static void AddContour(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4, ref int noOfCon)
		{
			ScanVertex v1 = new ScanVertex();
			ScanVertex v2 = new ScanVertex();
			ScanVertex v3 = new ScanVertex();
			ScanVertex v4 = new ScanVertex();

			v1.SetVariables(p1.X + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p1.Y + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v2, v4, noOfCon);
			v2.SetVariables(p2.X - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p2.Y - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v3, v1, noOfCon);
			v3.SetVariables(p3.X - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p3.Y - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v4, v2, noOfCon);
			v4.SetVariables(p4.X + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p4.Y + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v1, v3, noOfCon);
			LORDERIALineThickness.polygonSV.Add(v1);
			LORDERIALineThickness.polygonSV.Add(v2);
			LORDERIALineThickness.polygonSV.Add(v3);
			LORDERIALineThickness.polygonSV.Add(v4);
			noOfCon++;
		}

		/// <summary>
		/// Emits the join quad used by bevels and by the wide-turn miter fallback. The ring is
		/// built exactly as in the four-point AddContour.
		/// </summary>
		private static void AddContourBend(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4, ref int noOfCon)
		{
			ScanVertex v1 = new ScanVertex();
			ScanVertex v2 = new ScanVertex();
			ScanVertex v3 = new ScanVertex();
			ScanVertex v4 = new ScanVertex();

			v1.SetVariables(p1.X + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p1.Y + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v2, v4, noOfCon);
			v2.SetVariables(p2.X - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p2.Y - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v3, v1, noOfCon);
			v3.SetVariables(p3.X - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p3.Y - LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v4, v2, noOfCon);
			v4.SetVariables(p4.X + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), p4.Y + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), v1, v3, noOfCon);
			LORDERIALineThickness.polygonSV.Add(v1);
			LORDERIALineThickness.polygonSV.Add(v2);
			LORDERIALineThickness.polygonSV.Add(v3);
			LORDERIALineThickness.polygonSV.Add(v4);
			noOfCon++;
		}

		/// <summary>
		/// Emits a ring of any length, tags each vertex POLYLINE, and shifts each coordinate by a
		/// random amount in [0, randomTresh). The linking indexes vertices[1] and vertices[Length -
		/// 2], so at least two points are needed, and every caller passes four or more.
		/// </summary>
		private static void AddContour(LORDERIAPointEx[] points, ref int noOfCon)
		{
			ScanVertex[] vertices = new ScanVertex[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				LORDERIAPointEx point = points[i];
				vertices[i] = new ScanVertex(point.X + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), point.Y + LORDERIALineThickness.randomTresh * LORDERIALineThickness.rndm.NextDouble(), noOfCon, LineType.POLYLINE);
				LORDERIALineThickness.polygonSV.Add(vertices[i]);
			}
			// Interior vertices are linked to both neighbours here. The two ends are linked below
			// to close the ring.
			for (int i = 1; i < points.Length - 1; i++)
			{
				vertices[i].previous = vertices[i - 1];
				vertices[i].next = vertices[i + 1];
			}
			vertices[0].next = vertices[1];
			vertices[0].previous = vertices[vertices.Length - 1];
			vertices[vertices.Length - 1].next = vertices[0];
			vertices[vertices.Length - 1].previous = vertices[vertices.Length - 2];
			noOfCon++;
		}

		/// <summary>
		/// Returns the point half a thickness behind stt, on the side away from end. For stt (0,0),
		/// end (10,0) and thickness 2 it gives (-1,0).
		/// </summary>
		private static LORDERIAPointEx GetProjectedPointEnd(LORDERIAPointEx stt, LORDERIAPointEx end, double thickness)
		{
			return new LORDERIAPointEx
			{
				X = stt.X - thickness * Math.Cos(Math.Atan2(end.Y - stt.Y, end.X - stt.X)) / 2.0D,
				Y = stt.Y - thickness * Math.Sin(Math.Atan2(end.Y - stt.Y, end.X - stt.X)) / 2.0D
			};
		}

		/// <summary>
		/// Sets only newP3/newP4, placing them half a thickness to either side of outer,
		/// perpendicular to center→outer. Vertical and horizontal segments are handled separately
		/// to avoid infinite and zero slopes. No orientation is fixed here, and callers swap
		/// afterwards.
		/// </summary>
		private static void SetTwoEndPoints(LORDERIAPointEx center, LORDERIAPointEx outer, double thickness)
		{
			thickness /= 2.0D;
			if (outer.X - center.X == 0.0D)
			{
				newP3.X = outer.X - thickness;
				newP3.Y = outer.Y;
				newP4.X = outer.X + thickness;
				newP4.Y = outer.Y;
				return;
			}
			double slope = (outer.Y - center.Y) / (outer.X - center.X);
			if (slope == 0.0D)
			{
				newP3.X = outer.X;
				newP3.Y = outer.Y - thickness;
				newP4.X = outer.X;
				newP4.Y = outer.Y + thickness;
				return;
			}
			slope = -1.0D / slope;
			newP3.X = outer.X - thickness / Math.Sqrt(1.0D + slope * slope);
			newP3.Y = slope * newP3.X + (outer.Y - slope * outer.X);
			newP4.X = outer.X + thickness / Math.Sqrt(1.0D + slope * slope);
			newP4.Y = slope * newP4.X + (outer.Y - slope * outer.X);
		}

		/// <summary>
		/// Sets all four corners half a thickness either side of the segment, P1/P2 at center and
		/// P3/P4 at outer. In the general case X moves by t/√(1+m'²) along the perpendicular slope
		/// m' = -1/m, Y comes from that line, and P1/P3 get the smaller X. For (0,0)→(1,1) with
		/// thickness 2, P1 is (-0.71,0.71) and P2 is (0.71,-0.71), which IsOnLeft then swaps.
		/// </summary>
		private static void SetRectaglePoints(LORDERIAPointEx center, LORDERIAPointEx outer, double thickness)
		{
			thickness /= 2.0D;
			// The segment is vertical, so its slope is undefined and the offsets go along X.
			if (outer.X - center.X == 0.0D)
			{
				newP1.X = center.X - thickness;
				newP1.Y = center.Y;
				newP2.X = center.X + thickness;
				newP2.Y = center.Y;
				newP3.X = outer.X - thickness;
				newP3.Y = outer.Y;
				newP4.X = outer.X + thickness;
				newP4.Y = outer.Y;
				return;
			}
			double slope = (outer.Y - center.Y) / (outer.X - center.X);
			// The segment is horizontal, so the perpendicular is vertical and the offsets go along
			// Y.
			if (slope == 0.0D)
			{
				newP1.X = center.X;
				newP1.Y = center.Y - thickness;
				newP2.X = center.X;
				newP2.Y = center.Y + thickness;
				newP3.X = outer.X;
				newP3.Y = outer.Y - thickness;
				newP4.X = outer.X;
				newP4.Y = outer.Y + thickness;
				return;
			}
			slope = -1.0D / slope;
			double normSquared = 1.0D + slope * slope;
			double norm = Math.Sqrt(normSquared);
			newP1.X = center.X - thickness / norm;
			newP1.Y = slope * newP1.X + (center.Y - slope * center.X);
			newP2.X = center.X + thickness / norm;
			newP2.Y = slope * newP2.X + (center.Y - slope * center.X);
			newP3.X = outer.X - thickness / norm;
			newP3.Y = slope * newP3.X + (outer.Y - slope * outer.X);
			newP4.X = outer.X + thickness / norm;
			newP4.Y = slope * newP4.X + (outer.Y - slope * outer.X);
		}

		private static void CopyPoints(LORDERIAPointEx srcPt, LORDERIAPointEx destPt)
		{
			destPt.X = srcPt.X;
			destPt.Y = srcPt.Y;
		}

		/// <summary>
		/// Swaps the coordinates in place, so both point objects keep their identity.
		/// </summary>
		private static void SwapPoints(LORDERIAPointEx fstPt, LORDERIAPointEx scdPt)
		{
			double temp = fstPt.X;
			fstPt.X = scdPt.X;
			scdPt.X = temp;
			temp = fstPt.Y;
			fstPt.Y = scdPt.Y;
			scdPt.Y = temp;
		}

		/// <summary>
		/// Returns the intersection of the infinite lines through p1,p2 and p3,p4. Vertical and
		/// horizontal lines are solved directly to avoid infinite slopes. Parallel lines (both
		/// vertical, both horizontal, or equal slopes) return a copy of p2. For example, the line y
		/// = -1 through (0,-1),(10,-1) and the line x = 11 through (11,0),(11,10) meet at (11,-1).
		/// </summary>
		private static LORDERIAPointEx GetIntersection(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4)
		{
			LORDERIAPointEx result = new LORDERIAPointEx();
			if (p4.X == p3.X || p2.X == p1.X)
			{
				if (p4.X == p3.X && p2.X == p1.X)
				{
					CopyPoints(p2, result);
				}
				else if (p2.X == p1.X)
				{
					result.X = p2.X;
					result.Y = (p4.Y - p3.Y) / (p4.X - p3.X) * (result.X - p3.X) + p3.Y;
				}
				else
				{
					result.X = p3.X;
					result.Y = (p2.Y - p1.Y) / (p2.X - p1.X) * (result.X - p1.X) + p1.Y;
				}
			}
			else if (p4.Y == p3.Y || p2.Y == p1.Y)
			{
				if (p4.Y == p3.Y && p2.Y == p1.Y)
				{
					CopyPoints(p2, result);
				}
				else if (p2.Y == p1.Y)
				{
					result.Y = p2.Y;
					result.X = (p4.X - p3.X) / (p4.Y - p3.Y) * (result.Y - p3.Y) + p3.X;
				}
				else
				{
					result.Y = p3.Y;
					result.X = (p2.X - p1.X) / (p2.Y - p1.Y) * (result.Y - p1.Y) + p1.X;
				}
			}
			else
			{
				double slope34 = (p4.Y - p3.Y) / (p4.X - p3.X);
				double slope12 = (p2.Y - p1.Y) / (p2.X - p1.X);
				if (slope34 == slope12)
				{
					CopyPoints(p2, result);
				}
				else
				{
					// Solves p1.Y + m12(x - p1.X) = p3.Y + m34(x - p3.X) for x.
					result.X = (p1.Y - p3.Y + p3.X * slope34 - p1.X * slope12) / (slope34 - slope12);
					result.Y = (p4.Y - p3.Y) / (p4.X - p3.X) * (result.X - p3.X) + p3.Y;
				}
			}
			return result;
		}

		/// <summary>
		/// Copies values, so later changes to newP1–newP4 do not alter the stored previous segment.
		/// </summary>
		private static void NewToLast()
		{
			CopyPoints(newP1, lastP1);
			CopyPoints(newP2, lastP2);
			CopyPoints(newP3, lastP3);
			CopyPoints(newP4, lastP4);
		}

		/// <summary>
		/// Returns true when side lies exactly 90° counterclockwise from center→direct, that is,
		/// left of travel. Only angles are compared, with a 1e-4 tolerance and a check for the ±π
		/// seam, so a point off that perpendicular returns false.
		/// </summary>
		private static bool IsOnLeft(LORDERIAPointEx center, LORDERIAPointEx side, LORDERIAPointEx direct)
		{
			double directAngle = Math.Atan2(direct.Y - center.Y, direct.X - center.X);
			double sideAngle = Math.Atan2(side.Y - center.Y, side.X - center.X);
			directAngle += 1.5707963267948966D;
			// Folds the angle back into the Math.Atan2 range. A direction of 3π/4 gives 5π/4,
			// which folds to -3π/4.
			if (directAngle > 3.141592653589793D)
			{
				directAngle = -3.141592653589793D + (directAngle - 3.141592653589793D);
			}
			double difference = Math.Abs(sideAngle - directAngle);
			return difference < 0.0001D || difference > 6.2830853071795865D;
		}

		/// <summary>
		/// Returns the counterclockwise angle from direction fst→mid to direction mid→scd, in [0,
		/// 2π). Both directions are shifted by π into [0, 2π], so a negative difference only needs
		/// 2π added. For (0,0)→(10,0)→(10,10) the shifted angles are π and 3π/2, giving π/2.
		/// </summary>
		private static double GetAngleDifference(LORDERIAPointEx fst, LORDERIAPointEx mid, LORDERIAPointEx scd)
		{
			LORDERIALineThickness.anFst = Math.Atan2(mid.Y - fst.Y, mid.X - fst.X);
			LORDERIALineThickness.anScd = Math.Atan2(scd.Y - mid.Y, scd.X - mid.X);
			LORDERIALineThickness.anFst += 3.141592653589793D;
			LORDERIALineThickness.anScd += 3.141592653589793D;
			if (LORDERIALineThickness.anScd >= LORDERIALineThickness.anFst)
			{
				return LORDERIALineThickness.anScd - LORDERIALineThickness.anFst;
			}
			else if (Math.Abs(LORDERIALineThickness.anScd - LORDERIALineThickness.anFst) < 3.141592653589793D)
			{
				LORDERIALineThickness.anScd += 6.283185307179586D;
				return LORDERIALineThickness.anScd - LORDERIALineThickness.anFst;
			}
			else if (LORDERIALineThickness.anScd - LORDERIALineThickness.anFst < 0.0D)
			{
				return 6.283185307179586D + (LORDERIALineThickness.anScd - LORDERIALineThickness.anFst);
			}
			else return LORDERIALineThickness.anScd - LORDERIALineThickness.anFst;
		}

		/// <summary>
		/// A counterclockwise difference under π is a left turn. Otherwise the turn is a right turn
		/// of 2π minus that difference. turnAngle therefore always lies in [0, π], and an exact
		/// reversal counts as a right turn.
		/// </summary>
		private static bool TurnsToLeft(LORDERIAPointEx fst, LORDERIAPointEx mid, LORDERIAPointEx scd)
		{
			double angleDifference = GetAngleDifference(fst, mid, scd);
			if (angleDifference < 3.141592653589793D)
			{
				LORDERIALineThickness.turnAngle = angleDifference;
				LORDERIALineThickness.leftTurn = true;
			}
			else
			{
				LORDERIALineThickness.leftTurn = false;
				LORDERIALineThickness.turnAngle = 6.283185307179586D - angleDifference;
			}
			return LORDERIALineThickness.leftTurn;
		}

		/// <summary>
		/// Handles one interior vertex: it builds the outgoing segment midPt→endPt in newP1–newP4,
		/// emits the incoming segment held in lastP1–lastP4, and adds the join. The caller calls
		/// NewToLast afterwards. In a miter join, the outgoing start corner on the outer side is
		/// replaced by the miter point, so the next emitted contour begins there.
		/// </summary>
		private static void ProessLineAndBend(LORDERIAPointEx sttPt, LORDERIAPointEx midPt, LORDERIAPointEx endPt, double thickness, EN_LineBendType bend, ref int noOfCont)
		{
			SetRectaglePoints(midPt, endPt, thickness);
			if (IsOnLeft(midPt, newP1, endPt))
			{
				SwapPoints(newP1, newP2);
				SwapPoints(newP3, newP4);
			}
			if (bend == EN_LineBendType.BEVEL)
			{
				LORDERIALineThickness.anFst = Math.Atan2(midPt.Y - sttPt.Y, midPt.X - sttPt.X);
				AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
				if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
				{
					if (TurnsToLeft(sttPt, midPt, endPt))
					{
						AddContourBend(lastP3, newP1, lastP4, newP2, ref noOfCont);
						return;
					}
					else AddContourBend(newP1, lastP3, newP2, lastP4, ref noOfCont);
					return;
				}
			}
			else if (bend == EN_LineBendType.ROUND)
			{
				AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
				// The corners meet exactly, as for segments continuing in the same direction, so
				// no arc is needed.
				if (newP1.X == lastP3.X && newP1.Y == lastP3.Y)
				{
					return;
				}
				if (TurnsToLeft(sttPt, midPt, endPt))
				{
					// On a left turn the arc starts from the incoming right end corner, steps 45°
					// at a time counterclockwise around midPt, then closes through newP1, lastP4,
					// newP2 and back to lastP3.
					LORDERIALineThickness.steps = (int)(LORDERIALineThickness.turnAngle / LORDERIALineThickness.STEP_ANGLE);
					LORDERIAPointEx[] leftArc = new LORDERIAPointEx[LORDERIALineThickness.steps + 4];
					LORDERIALineThickness.sttAngle = Math.Atan2(lastP3.Y - midPt.Y, lastP3.X - midPt.X);
					int i;
					for (i = 0; i < LORDERIALineThickness.steps; i++)
					{
						LORDERIALineThickness.stpdAngle = LORDERIALineThickness.sttAngle + (i + 1) * 0.7853981633974483D;
						if (LORDERIALineThickness.stpdAngle > 3.141592653589793D)
						{
							LORDERIALineThickness.stpdAngle -= 6.283185307179586D;
						}
						leftArc[i] = new LORDERIAPointEx
						{
							X = thickness * Math.Cos(LORDERIALineThickness.stpdAngle) / 2.0D + midPt.X,
							Y = thickness * Math.Sin(LORDERIALineThickness.stpdAngle) / 2.0D + midPt.Y
						};
					}
					leftArc[i++] = newP1;
					leftArc[i++] = lastP4;
					leftArc[i++] = newP2;
					leftArc[i] = lastP3;
					AddContour(leftArc, ref noOfCont);
					return;
				}
				else
				{
					LORDERIALineThickness.steps = (int)(LORDERIALineThickness.turnAngle / LORDERIALineThickness.STEP_ANGLE);
					LORDERIAPointEx[] rightArc = new LORDERIAPointEx[LORDERIALineThickness.steps + 4];
					// On a right turn the arc starts at the outgoing left corner newP2 and steps
					// counterclockwise toward lastP4.
					LORDERIALineThickness.sttAngle = Math.Atan2(newP2.Y - midPt.Y, newP2.X - midPt.X);
					int j;
					for (j = 0; j < LORDERIALineThickness.steps; j++)
					{
						LORDERIALineThickness.stpdAngle = LORDERIALineThickness.sttAngle + (j + 1) * 0.7853981633974483D;
						if (LORDERIALineThickness.stpdAngle > 3.141592653589793D)
						{
							LORDERIALineThickness.stpdAngle -= 6.283185307179586D;
						}
						rightArc[j] = new LORDERIAPointEx
						{
							X = thickness * Math.Cos(LORDERIALineThickness.stpdAngle) / 2.0D + midPt.X,
							Y = thickness * Math.Sin(LORDERIALineThickness.stpdAngle) / 2.0D + midPt.Y
						};
					}
					rightArc[j++] = lastP4;
					rightArc[j++] = newP1;
					rightArc[j++] = lastP3;
					rightArc[j] = newP2;
					AddContour(rightArc, ref noOfCont);
					return;
				}
			}
			else if (newP1.X == lastP3.X && newP1.Y == lastP3.Y)
			{
				AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
				return;
			}
			if (TurnsToLeft(sttPt, midPt, endPt))
			{
				// For a left turn up to 144°, the right (outer) edges of both segments are
				// extended until they meet. With (0,0)→(10,0)→(10,10) and thickness 2 they meet at
				// (11,-1). The incoming contour becomes (0,-1), (11,-1), (10,1), (0,1), and the
				// outgoing segment then starts at (11,-1).
				if (LORDERIALineThickness.turnAngle <= 2.5132741228718345D)
				{
					LORDERIAPointEx intersection = GetIntersection(lastP1, lastP3, newP1, newP3);
					AddContour(lastP1, intersection, lastP4, lastP2, ref noOfCont);
					CopyPoints(intersection, newP1);
					return;
				}
				// Sharper turns get the incoming rectangle plus a bevel quad.
				AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
				if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
				{
					AddContourBend(lastP3, newP1, lastP4, newP2, ref noOfCont);
					return;
				}
				else
				{
					return;
				}
			}
			else
			{
				if (LORDERIALineThickness.turnAngle > 2.5132741228718345D)
				{
					AddContour(lastP1, lastP3, lastP4, lastP2, ref noOfCont);
					if (newP1.X != lastP3.X || newP1.Y != lastP3.Y)
					{
						AddContourBend(newP1, lastP3, newP2, lastP4, ref noOfCont);
						return;
					}
					else
					{
						return;
					}
				}
				// For a right turn up to 144°, the left edges meet instead, and newP2 becomes the
				// miter point.
				LORDERIAPointEx intersection2 = GetIntersection(lastP2, lastP4, newP2, newP4);
				AddContour(lastP1, lastP3, intersection2, lastP2, ref noOfCont);
				CopyPoints(intersection2, newP2);
				return;
			}
		}
	}
}
