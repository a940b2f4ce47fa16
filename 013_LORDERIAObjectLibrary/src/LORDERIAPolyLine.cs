/*
 * Stores a polyline as an ordered vertex list plus a flag, start and end widths and a curve type,
 * and provides geometry on it: extents, signed area, point-inside and point-on-edge tests, snap
 * points, transforms, cloning and custom serialization. The largest path is Offset.
 * CalculateOffset picks the inward or outward route by the sign of the distance; each route clones
 * the outline, splits it into simple loops with RemoveSelfIntersections, shifts every loop with
 * CalculateOffsetPolyLine, and splits the shifted result again. RemoveSelfIntersections inserts
 * crossing points into the vertex list, rebuilds the edges and hands them to HalfEdgeStructure for
 * loop extraction. ArcToPolyLine supplies the sampled arcs used to round offset corners.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary.DataStructures;
using System.Collections.Generic;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for LORDERIAPolyLine
	/// </summary>
	[Serializable()]
	public class LORDERIAPolyLine : LORDERIAEntity
	{
		#region Fields

		protected int curveTypeVal;
		protected double endWidthVal;
		/// <summary>
		/// Compared with EN_PolyLineFlag.CLOSED to decide whether the edge from the last vertex
		/// back to the first is included when building edge lists; RemoveCollinearAndClose forces
		/// it to CLOSED.
		/// </summary>
		protected int plFlag;
		protected double startWidthVal;
		/// <summary>
		/// Absolute tolerance passed to DoubleEQ for the collinearity tests and for detecting
		/// vertical edges; the default constructor sets it to 0.00001.
		/// </summary>
		protected double tolerance;
		/// <summary>
		/// Ordered LORDERIAVertex list whose index order defines the edges; most methods cast its
		/// entries to LORDERIAVertex directly.
		/// </summary>
		protected ArrayList h;

		#endregion
		//**************************************************************************
		#region Constructors

		/// <summary>
		/// Default Class Constructor
		/// </summary>
		public LORDERIAPolyLine()
		{
			entityType = EN_EntityType.POLYLINE;
			plFlag = 0;
			startWidthVal = 0.0;
			endWidthVal = 0.0;
			curveTypeVal = 0;
			// Starts as an empty list rather than null, so AddVertex and VerticesNo work at once;
			// the deserialization constructor replaces it with the stored list.
			h = new ArrayList();
			tolerance = 0.00001;
		}

		#endregion
		//**************************************************************************
		#region Overriden Methods

		/// <summary>
		/// Adds this entity to the proximity list
		/// </summary>
		/// <param name="proximityList">Proximity list</param>
		/// <returns></returns>
		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			// Retreives the polyline vertices and add them to the snap point list
			foreach (LORDERIAVertex item in VerticesAray)
			{
				// Each vertex point is added first, then the base class gets the same list and its
				// result is returned.
				proximityList.Add(item.Vertex);
			}

			return base.ADDProximityPoint(proximityList);
		}

		/// <summary>
		/// Adds a vertex to the vertices list
		/// </summary>
		/// <param name="vertex">Reference of the vertex</param>
		public void AddVertex(ref LORDERIAVertex vertex)
		{
			// The vertex is stored by reference, so later changes made through the caller's
			// variable also move this polyline; a null list drops the vertex without error.
			if (null != h)
			{
				h.Add(vertex);
			}
		}

		/// <summary>
		/// Samples an elliptical arc into an open polyline: one vertex at the start parameter,
		/// intermediate vertices at fixed parameter steps, and one at the end, so the result always
		/// holds at least two vertices. The point at parameter t is center plus (rMajor cos t,
		/// rMinor sin t) rotated by rotAngle.
		/// </summary>
		private LORDERIAPolyLine ArcToPolyLine(LORDERIAEllipse ety)
		{
			//The array replaces the true arc entity
			LORDERIAPolyLine arcApprox = new LORDERIAPolyLine(); 

			LORDERIAPointEx center = ety.CenterPoint;
			// EndMajorPoint is used as a vector from the center, and its length is the major
			// radius; e.g. (3,4) gives rMajor 5.
			double rMajor = Math.Abs(Math.Sqrt(Math.Pow(ety.EndMajorPoint.X, 2) + Math.Pow(ety.EndMajorPoint.Y, 2)));
			double rMinor = rMajor * ety.RatioMinorMajor;
			// Atan2 returns a value in [-π, π]; adding 2π and taking the remainder maps it into
			// [0, 2π), e.g. -π/2 becomes 3π/2.
			double rotAngle = (2 * Math.PI + Math.Atan2(ety.EndMajorPoint.Y, ety.EndMajorPoint.X)) % (2 * Math.PI);
			double securedStart = ety.StartParam;
			double securedEnd = ety.EndParam;

			LORDERIAVertex Pt;
			LORDERIAVertex Ptt = new LORDERIAVertex();
			Ptt.Vertex.X = center.X + rMajor * Math.Cos(securedStart) * Math.Cos(rotAngle) -
				rMinor * Math.Sin(securedStart) * Math.Sin(rotAngle);
			Ptt.Vertex.Y = center.Y + rMajor * Math.Cos(securedStart) * Math.Sin(rotAngle) +
				rMinor * Math.Sin(securedStart) * Math.Cos(rotAngle);
			Pt = Ptt;
			arcApprox.AddVertex(ref Pt);
			// A span of 2π or more is treated as a full turn: the start is wrapped into [0, 2π),
			// and the end is set one full turn later when EndParam exceeds StartParam, or wrapped
			// the same way otherwise.
			if (Math.Abs(ety.EndParam - ety.StartParam) >= 2 * Math.PI)
			{
				// Full 360 degrees arc
				securedStart = ety.StartParam % (2 * Math.PI) < 0 ? 2 * Math.PI + ety.StartParam % (2 * Math.PI) : ety.StartParam % (2 * Math.PI);
				if (ety.EndParam > ety.StartParam) securedEnd = securedStart + 2 * Math.PI;
				else securedEnd = ety.EndParam % (2 * Math.PI) < 0 ? 2 * Math.PI + ety.EndParam % (2 * Math.PI) : ety.EndParam % (2 * Math.PI);
			}
			// An end below the start means the arc crosses zero, so the end is lifted by 2π; e.g.
			// start 5.5 and end 0.5 become start 5.5 and end about 6.78, and sampling runs upward
			// through 2π.
			securedEnd = securedEnd < securedStart ? 2 * Math.PI + securedEnd : securedEnd;
			// Fixed step in parameter space between samples; the intermediate vertices are the
			// whole steps that stay strictly below the end.
			double paramTick = 0.8726646259971648;
			while (securedStart < securedEnd)
			{
				// Stops before a sample would reach or pass the end, so the end point is added
				// exactly once, after the loop.
				if (securedStart + paramTick >= securedEnd) break;
				securedStart += paramTick;
				LORDERIAVertex Ptx = new LORDERIAVertex();
				Ptx.Vertex.X = center.X + rMajor * Math.Cos(securedStart) * Math.Cos(rotAngle) -
					rMinor * Math.Sin(securedStart) * Math.Sin(rotAngle);
				Ptx.Vertex.Y = center.Y + rMajor * Math.Cos(securedStart) * Math.Sin(rotAngle) +
					rMinor * Math.Sin(securedStart) * Math.Cos(rotAngle);
				Pt = Ptx;
				arcApprox.AddVertex(ref Pt);
			}

			LORDERIAVertex Pty = new LORDERIAVertex();
			Pty.Vertex.X = center.X + rMajor * Math.Cos(securedEnd) * Math.Cos(rotAngle) -
				rMinor * Math.Sin(securedEnd) * Math.Sin(rotAngle);
			Pty.Vertex.Y = center.Y + rMajor * Math.Cos(securedEnd) * Math.Sin(rotAngle) +
				rMinor * Math.Sin(securedEnd) * Math.Cos(rotAngle);
			Pt = Pty;
			arcApprox.AddVertex(ref Pt);

			return arcApprox;
		}

		/// <summary>
		/// Calculates the inward offset of the polygon
		/// </summary>
		/// <param name="offsetVal">Offset distance</param>
		/// <param name="offsetList">List returned with the calculated offset</param>
		private void CalculateInwardOffset(double offsetVal, ArrayList offsetList)
		{
			ArrayList polyList1;
			LORDERIAPolyLine polyEty = (LORDERIAPolyLine)Clone();
			int counter = 1;
			// Remembers how many entries the caller's list already had, so the filtering at the
			// end only looks at loops added by this call.
			int count = offsetList.Count;

			this.RemoveCollinearAndClose();
			// True means crossings were found; then entry 0 of polyList1 is skipped and only
			// entries from index 1 onward are offset. With no crossings, every entry is used.
			if (!polyEty.RemoveSelfIntersections(out polyList1))
			{
				counter = 0;
			}
			else
			{
				counter = 1;
			}

			// Each simple loop is offset on its own and then split again, because the shifted loop
			// can cross itself where the shape is narrow; the same skip-first rule applies to
			// polyList3.
			for (int j = counter; j < polyList1.Count; j++)
			{
				ArrayList polyList3;
				LORDERIAPolyLine polEty = (LORDERIAPolyLine)polyList1[j];
				LORDERIAPolyLine retPoly = CalculateOffsetPolyLine(polEty, offsetVal); 

				if (!retPoly.RemoveSelfIntersections(out polyList3))
				{
					counter = 0;
				}
				else
				{
					counter = 1;
				}

				for (int k = counter; k < polyList3.Count; k++)
				{
						offsetList.Add(polyList3[k]);
				}
			}
			 // Filtering runs only when this call added at least one loop, since
			 // DetectValidPolygons reads offsetList[count] as its first reference.
			 if (offsetList.Count > count)
				 DetectValidPolygons(offsetList, count);
		}

		/// <summary>
		/// Negative distances take the inward route and zero or positive ones the outward route;
		/// the result is true when the list holds any entry afterwards.
		/// </summary>
		private bool CalculateOffset(double offsetVal, ArrayList offsetList)
		{
			if (offsetVal < 0)
			{// Inward Offset
			 // Calculate Offset
				CalculateInwardOffset(offsetVal,offsetList);
			   
			}
			else
			{// Outward Offset
				 CalculateOutwardOffset(offsetVal, offsetList);
			}
			return (offsetList.Count == 0) ? false : true;
		}

		/// <summary>
		/// Builds a closed offset of one loop. Each edge i, from vertex i to vertex i+1 with
		/// wrap-around, is shifted by offsetVal along its left normal. Consecutive shifted edges
		/// are then joined either at their crossing point or by a sampled arc around the original
		/// vertex.
		/// </summary>
		private LORDERIAPolyLine CalculateOffsetPolyLine(LORDERIAPolyLine polEty, double offsetVal)
		{
			LORDERIAPolyLine retPoly = new LORDERIAPolyLine();
			retPoly.Flag = (int)EN_PolyLineFlag.CLOSED;
			LORDERIALine currentLine = null;
			LORDERIALine previousLine = null;
			ArrayList offsetLineList = new ArrayList();
			LORDERIAVertex Pt = new LORDERIAVertex();
			LORDERIAArc cornerArc = new LORDERIAArc();
			LORDERIAPointEx center = new LORDERIAPointEx();
			// Calculate Offset Line List
			 for (int i = 0; i < polEty.VerticesNo; i++)
			{
				LORDERIAPointEx pt1 = (LORDERIAPointEx)(((LORDERIAVertex)polEty.VerticesAray[i]).Vertex.Clone());
				LORDERIAPointEx pt2 = (LORDERIAPointEx)(((LORDERIAVertex)polEty.VerticesAray[(i + 1) % polEty.VerticesNo]).Vertex.Clone());
				double deltaX = pt2.X - pt1.X;
				double deltaY = pt2.Y - pt1.Y;
				// Consecutive vertices must differ, because the direction is divided by this
				// length.
				double length = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
				deltaX /= length;
				deltaY /= length;
				// Rotates the unit direction a quarter turn to the left, (dx, dy) to (-dy, dx);
				// e.g. an edge running along +X gets normal (0, 1), so a positive offsetVal moves
				// it up, to the left of travel.
				double temp = deltaY;
				deltaY = deltaX;
				deltaX = -temp;
				pt1.X += offsetVal * deltaX;
				pt1.Y += offsetVal * deltaY;
				pt2.X += offsetVal * deltaX;
				pt2.Y += offsetVal * deltaY;

				currentLine = new LORDERIALine();
				currentLine.StartPoint = pt1;
				currentLine.EndPoint = pt2;
				offsetLineList.Add(currentLine);
			}

			// Starting from the last shifted edge lets iteration j join edge j-1 to edge j, with j
			// = 0 pairing the wrap-around edge with the first one.
			previousLine = (LORDERIALine)offsetLineList[offsetLineList.Count - 1];
		
			// Handle Concavities and Convexities
			for (int j = 0; j < offsetLineList.Count; j++)
			{
                currentLine = (LORDERIALine)offsetLineList[j];

				LORDERIAPointEx testPt = new LORDERIAPointEx();
				// When the two shifted edges cross within both segments (INNER), the corner is
				// trimmed to that crossing. The else branch also reads testPt, as left by
				// CheckLineIntersection.
				if (LORDERIAUtility.CheckLineIntersection(previousLine.StartPoint, previousLine.EndPoint,
					currentLine.StartPoint, currentLine.EndPoint, testPt) == EN_IntersectionPoint.INNER)
				{
					LORDERIAVertex vt = new LORDERIAVertex();
					vt.Vertex = testPt;
					Pt = vt;
					retPoly.AddVertex(ref Pt);
				}
				else
				{
					// Original vertex j is the shared corner of source edges j-1 and j, so it
					// serves as the arc center.
					center = ((LORDERIAVertex)polEty.VerticesAray[(j) % polEty.VerticesNo]).Vertex;
					// A join point farther than 1.1 × |offsetVal| from the original vertex would
					// form a spike, so the corner is rounded with an arc of radius |offsetVal|;
					// nearer points are used directly. E.g. offset -2 gives a threshold of 2.2.
					if (Math.Sqrt((center.X - testPt.X) * (center.X - testPt.X) +
						(center.Y - testPt.Y) * (center.Y - testPt.Y)) > Math.Abs(offsetVal) + Math.Abs(offsetVal * 0.1))
					{
						cornerArc.CenterPoint = (LORDERIAPointEx)center.Clone();
						cornerArc.Radius = Math.Abs(offsetVal);
						// The arc runs from the end of the previous shifted edge to the start of
						// the current one, both measured as angles around the vertex.
						double param1 = Math.Atan2(previousLine.EndPoint.Y - center.Y, previousLine.EndPoint.X - center.X);
						double param2 = Math.Atan2(currentLine.StartPoint.Y - center.Y, currentLine.StartPoint.X - center.X);
						LORDERIAPolyLine temp;
						// For negative offsets the arc goes from param1 to param2. For positive
						// offsets the parameters are swapped and the samples reversed. In both
						// cases vertices are appended in order from the previous edge toward the
						// current one.
						if (offsetVal < 0)
						{
							cornerArc.StartParam = param1;
							cornerArc.EndParam = param2;
							temp = ArcToPolyLine(cornerArc);
							// The sampled vertex objects are shared with the temporary polyline
							// rather than cloned.
							retPoly.h.AddRange(temp.h);
						}
						else
						{
							cornerArc.StartParam = param2;
							cornerArc.EndParam = param1;
							temp = ArcToPolyLine(cornerArc);
							temp.h.Reverse();
							retPoly.h.AddRange(temp.h);
						}
					}
					else
					{
						LORDERIAVertex vt1 = new LORDERIAVertex();
						vt1.Vertex = testPt;
						Pt = vt1;
						retPoly.AddVertex(ref Pt);
					}
				}
				previousLine = currentLine;
			}
			return retPoly;
		}
       
		private void CalculateOutwardOffset(double offsetVal, ArrayList offsetList)
		{

			ArrayList polyList1;

			LORDERIAPolyLine polyEty = (LORDERIAPolyLine)this.Clone();
			this.RemoveCollinearAndClose();//Flag set as CLOSED

			// Here the return value is not checked, and every loop is offset, entry 0 included.
			polyEty.RemoveSelfIntersections(out polyList1);
			//Calculate offset in every polygon
			foreach (LORDERIAPolyLine polEty in polyList1)
			{
			    ArrayList polyList2;
				LORDERIAPolyLine retPoly = CalculateOffsetPolyLine(polEty, offsetVal);
				retPoly.RemoveSelfIntersections(out polyList2);
				// Only the first loop from splitting each shifted result is kept; polyList2 must
				// hold at least one entry.
				offsetList.Add(polyList2[0]);
			}  
		}

		/// <summary>
		/// Removes small loops from the part of offsetList added by the current call. The entry
		/// with the most vertices becomes the reference, and any entry whose absolute area is below
		/// 15% of the reference area is dropped; e.g. a reference area of 100 removes loops under
		/// 15.
		/// </summary>
		private void DetectValidPolygons(ArrayList offsetList, int count)
		{
			LORDERIAPolyLine polyEty = null;
			LORDERIAPolyLine polybiggest = (LORDERIAPolyLine)offsetList[count];
			for (int i = count; i < offsetList.Count; i++)
			{
				polyEty = (LORDERIAPolyLine)offsetList[i];
				if (polyEty.VerticesAray.Count > polybiggest.VerticesAray.Count)
				{
					polybiggest = polyEty;
				}
			}
			double threshold = Math.Abs(polybiggest.PolygonArea());
			for (int i = count; i < offsetList.Count; i++)
			{
				polyEty = (LORDERIAPolyLine)offsetList[i];
				if (Math.Abs(polyEty.PolygonArea()) < threshold * 0.15)
				{
					// Stepping i back after RemoveAt makes sure the entry that shifts into index i
					// is still checked.
					offsetList.RemoveAt(i);
					i--;
				}
			}
		}


		/// <summary>
		/// Find the extents of this polyLine
		/// </summary>
		/// <param name="entityLowerLeftPt">Returning lower left point</param>
		/// <param name="entityUpperRightPt">Returning upper right point</param>
		/// <returns>True/False</returns>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			// Both corners start at the first vertex and are then widened to the minimum and
			// maximum coordinates of all vertices. An empty list leaves the arguments untouched
			// and returns false.
			if (h.Count > 0)
			{
				entityLowerLeftPt.X = ((LORDERIAVertex)h[0]).Vertex.X;
				entityLowerLeftPt.Y = ((LORDERIAVertex)h[0]).Vertex.Y;
				entityUpperRightPt.X = ((LORDERIAVertex)h[0]).Vertex.X;
				entityUpperRightPt.Y = ((LORDERIAVertex)h[0]).Vertex.Y;
				foreach (LORDERIAVertex item in h)
				{
					entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, item.Vertex.X);
					entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, item.Vertex.Y);
					entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, item.Vertex.X);
					entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, item.Vertex.Y);
				}
			}
		return h.Count > 0;
		}
		
        /// <summary>
        /// Check if the target point is inside this polyLine
        /// </summary>
        /// <param name="targetPt">Point that we check if it is inside</param>
        /// <returns>True/False</returns>
		public bool IsPointInsidePolygon(LORDERIAPointEx targetPt)
		{
			// Casts a ray toward +X and counts the edges it crosses; an odd count means inside.
			// Edges run from the last vertex to the first and then pairwise, so the closing edge
			// is always tested whatever Flag says, and the list must not be empty.
			int counter = 0;
			LORDERIAPointEx pt1 = ((LORDERIAVertex)h[h.Count - 1]).Vertex; 
			for (int i = 0; i < this.VerticesNo; i++)
			{
				LORDERIAPointEx pt2 = ((LORDERIAVertex)h[i]).Vertex;
				// The edge spans the target's Y: its endpoints lie on opposite sides of the
				// horizontal line through the target, or one of them touches it.
				if ((targetPt.Y - pt1.Y) * (targetPt.Y - pt2.Y) <= 0.0)
				{
					double deltaY = pt2.Y - pt1.Y;
					double deltaX = pt2.X - pt1.X;
					// X where the edge meets the horizontal line through the target; e.g. edge
					// (0,0)-(2,4) with target Y 1 gives 1 × 2 / 4 + 0 = 0.5.
					double temp = (targetPt.Y - pt1.Y) * deltaX / deltaY + pt1.X;
					// Only hits on the edge at or to the right of the target count.
					if ((temp - pt1.X) * (temp - pt2.X) <= 0.0 && temp >= targetPt.X)
					{
						double angle = Math.Atan2(pt2.Y - pt1.Y, pt2.X - pt1.X);
						// A rising edge ignores a hit at its start, and a falling edge ignores a
						// hit at its end, which is the lower endpoint in both cases. A ray through
						// a vertex where the outline passes straight up or down then counts once,
						// a peak counts twice and a valley not at all. Horizontal edges (angle 0
						// or π) never count.
						if (angle > 0 && angle < Math.PI)
						{//Rising edge
							if (temp != pt1.X || targetPt.Y != pt1.Y)
							{
								counter++;
							}
						}
						else if (angle < 0 && angle > -Math.PI)
						{
							if (temp != pt2.X || targetPt.Y != pt2.Y)
							{
								counter++;
							}
						}
					}
				}
				pt1 = pt2;
			}

			return ((counter % 2) == 1) ? true : false;
		}

		private double xmult(double x1, double y1, double x2, double y2, double x0, double y0)
		{
			// Cross product of (p1 - p0) and (p2 - p0), which is twice the signed area of the
			// triangle. It is positive when p0, p1, p2 turn counter-clockwise; e.g. p0 (0,0), p1
			// (1,0), p2 (0,1) gives 1.
			return ((x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0));
		}

		private double area_triangle(double x1, double y1,double x2,double y2,double x3,double y3)
		{
			return Math.Abs(xmult(x1, y1, x2, y2, x3, y3)) / 2;
		}

		/// <summary>
		/// Distance from (ex, ey) to the segment (x1, y1)-(x2, y2). a is the distance to the
		/// infinite line (twice the triangle area over the base AB), and b and c are the distances
		/// along the line from each endpoint to the foot of the perpendicular. If either exceeds
		/// AB, the foot lies outside the segment and the nearer endpoint distance is returned.
		/// </summary>
		private double dis_ptoline(double x1,double y1,double x2,double y2,double ex,double ey)
		{
			double a,b,c, e, g;
			
			double AB;
			AB = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

			g = Math.Sqrt((x2 - ex)* (x2 - ex) + (y2 - ey) * (y2 - ey));
			
			e = Math.Sqrt((x1 - ex) * (x1 - ex) + (y1 - ey) * (y1 - ey));
			
			a  =area_triangle(x1, y1, x2, y2, ex, ey) * 2 / AB;

			b = Math.Sqrt(e * e - a * a);

			c = Math.Sqrt(g * g - a * a);
			// E.g. segment (0,0)-(4,0) and point (6,3): AB 4, a 3, e √45, g √13, b 6 > 4, so g ≈
			// 3.61 is returned. The segment endpoints must differ, because a divides by AB.
			if(b >AB || c > AB)
			{
				if( e > g)
				{
					return g ;
				}
				else
				{
					return e ;
				}
				
			}

			else
				return a;

		}


		/// <summary>
		/// Check if the target point lies on the edges of this polyLine
		/// </summary>
		/// <param name="targetPt">Point that we check if it is on the edges</param>
		/// <returns>True/False</returns>
		public bool IsPointAtPolygon(LORDERIAPointEx targetPt)
		{
			// Fixed hit distance in drawing units: a point within 0.2 of any edge counts as lying
			// on the outline.
			double dis = 0.2;
			
			for(int i=0;i < this.VerticesNo;i++)
			{
				double X1 = ((LORDERIAVertex)h[i]).Vertex.X;
                double Y1 = ((LORDERIAVertex)h[i]).Vertex.Y;

                // The index wraps, so the closing edge from the last vertex to the first is tested
                // whatever Flag says.
                double X2 = ((LORDERIAVertex)h[(i + 1) % this.VerticesNo]).Vertex.X;
                double Y2 = ((LORDERIAVertex)h[(i + 1) % this.VerticesNo]).Vertex.Y;

				double widm1 = dis_ptoline(X1, Y1, X2, Y2, targetPt.X, targetPt.Y);

				if (widm1 < dis)
				{ return true; }
						
				}

			return false;
		}

		/// <summary>
		/// Coppy the content of this instance to a new instance
		/// </summary>
		/// <returns>Reference on the new instance</returns>
		public override object Clone()
		{
			// Copies the base entity fields and the polyline scalars, then adds each vertex's own
			// Clone result rather than the shared object.
			LORDERIAPolyLine temp = new LORDERIAPolyLine();
			CopyEntityFields(temp);
			temp.Flag = plFlag;
			temp.StartWidth = startWidthVal;
			temp.EndWidth = endWidthVal;
			temp.CurveType = curveTypeVal;
			if (h != null)
			{
				double count = h.Count;
				for (int i = 0; i < count; i++)
				{
					LORDERIAVertex item = (LORDERIAVertex)((LORDERIAVertex)h[i]).Clone();
					temp.AddVertex(ref item);
				}
			}
		return temp;
		}

		#endregion
		//**************************************************************************
		#region Protected Constructor

		/// <summary>
		/// Custom deserialization constructor for this entity
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected LORDERIAPolyLine(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the same keys that GetObjectData writes; SerializationInfo throws when a key
			// is missing, so both sides must use identical names.
			curveTypeVal = (int)info.GetInt32("polyCurveType");
			endWidthVal = (double)info.GetDouble("polyEndWidth");
			plFlag = (int)info.GetInt32("polyFlag");
			startWidthVal = (double)info.GetDouble("polyStartWidth");
			h = (ArrayList)info.GetValue("verticesInfo", typeof(ArrayList));
		}

		#endregion
		//**************************************************************************
		#region Serialization Methods

		/// <summary>
		/// Custom serialization for this entity
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names are the contract with the deserialization constructor; renaming one
			// stops previously saved data from loading.
			info.AddValue("polyCurveType", (int)curveTypeVal);
			info.AddValue("polyEndWidth", (double)endWidthVal);
			info.AddValue("polyFlag", (int)plFlag);
			info.AddValue("polyStartWidth", (double)startWidthVal);
			// The vertex list is stored as one object graph, so every LORDERIAVertex in it must
			// itself be serializable.
			info.AddValue("verticesInfo", (ArrayList)h);
			base.GetObjectData(info, context);
		}

		#endregion
		//**************************************************************************
		#region Private and Protected Methods

		private void ConvertToLineList(ArrayList lineList)
		{
			// Produces one line per consecutive vertex pair from cloned points, plus the closing
			// edge from last to first when Flag is CLOSED; that closing edge is created as a
			// PolyLineEdge, the others as plain LORDERIALine.
			LORDERIALine line;
			for (int i = 0; i < VerticesNo - 1; i++)
			{
				line = new LORDERIALine();
				line.StartPoint = (LORDERIAPointEx)(((LORDERIAVertex)h[i]).Vertex.Clone());
				line.EndPoint = (LORDERIAPointEx)(((LORDERIAVertex)h[i + 1]).Vertex.Clone());
				lineList.Add(line);
			}
			if ((int)EN_PolyLineFlag.CLOSED == Flag)
			{
				line = new PolyLineEdge();
				line.StartPoint = (LORDERIAPointEx)(((LORDERIAVertex)h[VerticesNo - 1]).Vertex.Clone());
				line.EndPoint = (LORDERIAPointEx)(((LORDERIAVertex)h[0]).Vertex.Clone());
				lineList.Add(line);
			}
		}



		/// <summary>
		/// Calculates the offset of the polyline
		/// </summary>
		/// <returns>True/False</returns>
		public bool Offset(double offsetVal, out object obj)
		{
			// The list is handed out through obj before it is filled, so the caller gets the same
			// list the calculation appends to.
			ArrayList offsetList = new ArrayList();
		    obj = offsetList;
			return CalculateOffset(offsetVal,offsetList);
			 
		}

		/// <summary>
		/// Calculate the area of the polygon
		/// </summary>
		/// <returns>Polygon area</returns>
		public double PolygonArea()
		{
			// Shoelace formula with wrap-around: positive for counter-clockwise order, negative
			// for clockwise. E.g. (0,0), (1,0), (1,1), (0,1) sums 0 + 1 + 1 + 0 = 2, giving 1.
			// Callers use the sign for orientation and the absolute value for size.
			double area = 0.0;
			int j;
			for (int i = 0; i < this.VerticesNo; i++)
			{
				j = (i + 1) % VerticesNo;
				area += ((LORDERIAVertex)h[i]).Vertex.X * ((LORDERIAVertex)h[j]).Vertex.Y;
				area -= ((LORDERIAVertex)h[i]).Vertex.Y * ((LORDERIAVertex)h[j]).Vertex.X;
			}
			area /= 2.0;
			return area;
		}

		/// <summary>
		/// Detects any three vertices that are collinear
		/// then remove the middle one
		/// </summary>
		public void RemoveCollinearAndClose()
		{
			LORDERIAVertex vertex1;
			LORDERIAVertex vertex2;
			LORDERIAVertex vertex3;
			// Slides a window over three consecutive vertices. When the middle one is collinear
			// within tolerance it is removed and i stays put, so the new triple at the same
			// position is checked next.
			int i = 0;
			while (i < VerticesNo - 2)
			{
				vertex1 = (LORDERIAVertex)h[i];
				vertex2 = (LORDERIAVertex)h[i + 1];
				vertex3 = (LORDERIAVertex)h[i + 2];
				if (LORDERIAUtility.DoubleEQ(LORDERIAUtility.CrossProduct(vertex1.Vertex.X, vertex1.Vertex.Y, vertex2.Vertex.X,
					vertex2.Vertex.Y, vertex3.Vertex.X, vertex3.Vertex.Y), 0.0, tolerance))
				{
					h.Remove(vertex2);
				}
				else
				{
					i++;
				}
			}
			// The two triples that wrap past the end are then checked once each, treating the
			// outline as closed; this needs at least three vertices, and VerticesNo is re-read
			// after each removal.
			vertex1 = (LORDERIAVertex)h[VerticesNo - 2];
			vertex2 = (LORDERIAVertex)h[VerticesNo - 1];
			vertex3 = (LORDERIAVertex)h[0];
			if (LORDERIAUtility.DoubleEQ(LORDERIAUtility.CrossProduct(vertex1.Vertex.X, vertex1.Vertex.Y, vertex2.Vertex.X,
				vertex2.Vertex.Y, vertex3.Vertex.X, vertex3.Vertex.Y), 0.0, tolerance))
			{
				h.Remove(vertex2);
			}
			vertex1 = (LORDERIAVertex)h[VerticesNo - 1];
			vertex2 = (LORDERIAVertex)h[0];
			vertex3 = (LORDERIAVertex)h[1];
			if (LORDERIAUtility.DoubleEQ(LORDERIAUtility.CrossProduct(vertex1.Vertex.X, vertex1.Vertex.Y, vertex2.Vertex.X,
				vertex2.Vertex.Y, vertex3.Vertex.X, vertex3.Vertex.Y), 0.0, tolerance))
			{
				h.Remove(vertex2);
			}

			// The outline is marked CLOSED to match the wrap-around checks above.
			if (plFlag != (int)EN_PolyLineFlag.CLOSED)
			{
				plFlag = (int)EN_PolyLineFlag.CLOSED;
			}
		}

		/// <summary>
		/// Remove self intersections in poly line
		/// </summary>
		/// <param name="tmpList1">List of the inner polygons</param>
		/// <returns></returns>
		public bool RemoveSelfIntersections(out ArrayList tmpList1)
		{    
			bool intersect = true;
			bool selfIntersect = false;
			double Xr, Xq;
			LORDERIAPointEx polyPoint = new LORDERIAPointEx();
			ArrayList tmpList = new ArrayList();
			tmpList1 = new ArrayList();
			// Builds the edges with their start indices and sorts them with EdgeComparer; the scan
			// below depends on that order.
			SortByBoundingBoxOfEdges(tmpList);
			for (int i = 0; i < tmpList.Count; i++)
			{
				PolyLineEdge pEty1 = (PolyLineEdge)tmpList[i];
				Xr = Math.Min(pEty1.StartPoint.X, pEty1.EndPoint.X);
				Xq = Math.Max(pEty1.StartPoint.X, pEty1.EndPoint.X);
				intersect = true;
				// The inner scan stops at the first later edge whose smallest X lies outside [Xr,
				// Xq], so edges after it are not tested against edge i.
				for (int j = i + 1; (j < tmpList.Count && intersect == true); j++)
				{
					PolyLineEdge pEty2 = (PolyLineEdge)tmpList[j];
					double XJr = Math.Min(pEty2.StartPoint.X, pEty2.EndPoint.X);
					if ((XJr - Xr) * (XJr - Xq) <= 0)
					{
						LORDERIAPointEx pt1 = pEty1.StartPoint;
						LORDERIAPointEx pt2 = pEty1.EndPoint;
						LORDERIAPointEx pt3 = pEty2.StartPoint;
						LORDERIAPointEx pt4 = pEty2.EndPoint;
						// Each INNER crossing yields two EdgeVertex records at the same point, one
						// per edge, each to be inserted right after that edge's start vertex
						// (StartIndex + 1).
						if (LORDERIAUtility.CheckLineIntersection(pt1, pt2, pt3, pt4, polyPoint) == EN_IntersectionPoint.INNER)
						{
							LORDERIAVertex Ptm1 = new LORDERIAVertex();
							Ptm1.Vertex = (LORDERIAPointEx)polyPoint.Clone();
							LORDERIAVertex Pt1 = Ptm1;
							EdgeVertex evt1 = new EdgeVertex();
							evt1.Vertex = Pt1;
							evt1.Index = pEty1.StartIndex + 1;
							evt1.Edge = pEty1;
							EdgeVertex ev1 = evt1;
							tmpList1.Add(ev1);

							LORDERIAVertex Ptm2 = new LORDERIAVertex();
							Ptm2.Vertex = (LORDERIAPointEx)polyPoint.Clone();
							LORDERIAVertex Pt2 = Ptm2;
							EdgeVertex evt2 = new EdgeVertex();
							evt2.Vertex = Pt2;
							evt2.Index = pEty2.StartIndex + 1;
							evt2.Edge = pEty2;
							EdgeVertex ev2 = evt2;
							tmpList1.Add(ev2);

							if (selfIntersect == false)
							{
								selfIntersect = true;
							}
						}
					}
					else
					{
						intersect = false;
					}
				}
			}
			EdgeVertexComparer eComparer = new EdgeVertexComparer();
			// After sorting, counter shifts each insertion index by the number of vertices already
			// inserted, because every Insert moves later vertices one place; e.g. indices 2 and 5
			// in that order land at 2 and 6.
			tmpList1.Sort(eComparer);
			int counter = 0;
			foreach (EdgeVertex item in tmpList1)
			{
				// This changes this polyline's own vertex list, which is why the offset routes
				// call it on a clone or on a freshly built polyline.
				this.h.Insert(item.Index + counter, item.Vertex);
				counter++;
			}
			tmpList.Clear();
			// Edges are rebuilt from the updated list so that crossings become shared vertices;
			// HalfEdgeStructure then writes the extracted loops into the reused tmpList1.
			ConvertToLineList(tmpList);
			HalfEdgeStructure heSet = new HalfEdgeStructure(tmpList);
			tmpList1.Clear();
			heSet.GetPolygons(tmpList1, selfIntersect);
			// A loop whose signed area has the opposite sign to this outline is reversed, so every
			// returned loop shares its winding; a zero product leaves the loop as it is.
			double orientation = PolygonArea();
			for (int i = 0; i < tmpList1.Count; i++)
			{
				LORDERIAPolyLine polyL = (LORDERIAPolyLine)tmpList1[i];
				if (orientation * polyL.PolygonArea() < 0)
				{
					polyL.h.Reverse();
				}
			}

			// True when at least one crossing was found, which the inward route uses to skip entry
			// 0.
			return selfIntersect;
		}
		/// <summary>
		/// Set the points of the entity to the new angle
		/// </summary>
		/// <param name="angle">New angle for rotation</param>
		public override void SetNewAngle(double angle)
		{
			// Transforms each vertex point in place through the indexer; the count is read once,
			// before the loop.
			LORDERIAPolyLine polyEty = this;
			if (h != null)
			{
				int i = h.Count;
				for (int kitem = 0; kitem < i; kitem++)
				{
					polyEty[kitem].Vertex.SetNewAngle(angle);
				}
			}
		}

		/// <summary>
		/// Set the points of the entity after inserting a block
		/// </summary>
		/// <param name="BasePos">Base position of the pointer</param>
		/// <param name="InsertPos">Insertion point</param>
		public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
			// Same per-vertex pattern as SetNewAngle, moving each point from the base position to
			// the insertion position.
			LORDERIAPolyLine polyEty = this;
			if (h != null)
			{
				int i = h.Count;
				for (int kitem = 0; kitem < i; kitem++)
				{
					polyEty[kitem].Vertex.SetNewPos(BasePos, InsertPos);
				}
			}
		}

		/// <summary>
		/// Set the points of the entity after scaling the block
		/// </summary>
		/// <param name="ScaleFacX">Scaling factor for X axis</param>
		/// <param name="ScaleFacY">Scaling factor for Y axis</param>
		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			// Same per-vertex pattern, scaling each point by the X and Y factors.
			LORDERIAPolyLine polyEty = this;
			if (h != null)
			{
				int i = h.Count;
				for (int kitem = 0; kitem < i; kitem++)
				{
					polyEty[kitem].Vertex.SetNewScaleFac(ScaleFacX, ScaleFacY);
				}
			}
		}

		/// <summary>
		/// Creates one PolyLineEdge per consecutive pair, plus the closing edge when CLOSED. Each
		/// edge keeps its start index so crossing points can be inserted back into the vertex list.
		/// An edge vertical within tolerance is tagged PARALLELUP or PARALLELDOWN by Y, any other
		/// edge INCREASING or DECREASING by X.
		/// </summary>
		private void SortByBoundingBoxOfEdges(ArrayList edgeList)
		{
			PolyLineEdge tmpEdge;
			for (int i = 0; i < VerticesNo - 1; i++)
			{
				tmpEdge = new PolyLineEdge();
				tmpEdge.StartPoint = (LORDERIAPointEx)(((LORDERIAVertex)h[i]).Vertex.Clone());
				tmpEdge.EndPoint = (LORDERIAPointEx)(((LORDERIAVertex)h[i + 1]).Vertex.Clone());
				tmpEdge.StartIndex = i;
				PolyLineEdge edge = tmpEdge;
				if (LORDERIAUtility.DoubleEQ(edge.StartPoint.X, edge.EndPoint.X, tolerance))
				{
					if (edge.StartPoint.Y > edge.EndPoint.Y)
					{
						edge.Direction = EN_EdgeDirection.PARALLELDOWN;
					}
					else
					{
						edge.Direction = EN_EdgeDirection.PARALLELUP;
					}
				}
				else if (edge.StartPoint.X < edge.EndPoint.X)
				{
					edge.Direction = EN_EdgeDirection.INCREASING;
				}
				else
				{
					edge.Direction = EN_EdgeDirection.DECREASING;
				}
				edgeList.Add(edge);
			}
			if ((int)EN_PolyLineFlag.CLOSED == Flag)
			{
				tmpEdge = new PolyLineEdge();
				tmpEdge.StartPoint = (LORDERIAPointEx)(((LORDERIAVertex)h[VerticesNo - 1]).Vertex.Clone());
				tmpEdge.EndPoint = (LORDERIAPointEx)(((LORDERIAVertex)h[0]).Vertex.Clone());
				tmpEdge.StartIndex = VerticesNo - 1;
				PolyLineEdge edge = tmpEdge;
				// The closing edge compares X exactly, without the tolerance, so a nearly vertical
				// closing edge is tagged INCREASING or DECREASING rather than parallel.
				if (edge.StartPoint.X > edge.EndPoint.X)
				{
					edge.Direction = EN_EdgeDirection.DECREASING;
				}
				else if (edge.StartPoint.X < edge.EndPoint.X)
				{
					edge.Direction = EN_EdgeDirection.INCREASING;
				}
				else if (edge.StartPoint.Y > edge.EndPoint.Y)
				{
					edge.Direction = EN_EdgeDirection.PARALLELDOWN;
				}
				else
				{
					edge.Direction = EN_EdgeDirection.PARALLELUP;
				}
				edgeList.Add(edge);
			}
			EdgeComparer edgeCompareBBox = new EdgeComparer();
			edgeList.Sort(edgeCompareBBox);
		}

		#endregion
		//**************************************************************************
		#region Properties

		/// <summary>
		/// Gets/sets the polyline curve type
		/// </summary>
		[Browsable(false)]
		public int CurveType
		{
			get
			{
				return curveTypeVal;
			}
			set
			{
				curveTypeVal = value;
			}
		}

		/// <summary>
		/// Gets/sets the polyline end width
		/// </summary>
		[Browsable(false)]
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

		/// <summary>
		/// Gets/sets the polyline flag
		/// </summary>
		[Browsable(false)]
		public int Flag
		{
			get
			{
				return plFlag;
			}
			set
			{
				plFlag = value;
			}
		}

		/// <summary>
		/// Indexed property to the vertix arraylist
		/// </summary>
		[Browsable(false)]
		public LORDERIAVertex this[int index]
		{
			get
			{
				// An out-of-range index or a null list returns null instead of throwing.
				if (index >= 0 && h != null && index <= h.Count - 1)
				{
					return (LORDERIAVertex)h[index];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets/sets the polyline start width
		/// </summary>
		[Browsable(false)]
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


		/// <summary>
		/// Gets/sets the pointer to the vertices arraylist
		/// </summary>
		[Browsable(false)]
		public ArrayList VerticesAray
		{
			// Returns the live list rather than a copy, so adding or removing through it changes
			// this polyline.
			get
			{
				if (null != h)
				{
					return h;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets/sets the number of polyline vertices
		/// </summary>
		[Browsable(false)]
		public int VerticesNo
		{
			get
			{
				// Zero for a null list, so loops bounded by this count do nothing in that case.
				int count = 0;
				if (null != h)
				{
					count = h.Count;
				}
				return count;
			}
		}
        private List<LORDERIAPoint> vertices ;

        [Browsable(false)]
        public List<LORDERIAPoint> Vertices
        {
            get { return vertices; }
            set { vertices = value; }
        }

		#endregion
	}
}
