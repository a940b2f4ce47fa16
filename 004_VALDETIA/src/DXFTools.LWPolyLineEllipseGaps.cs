/*
 * Models DXF light-weight polylines, elliptical arcs and polyline edges, plus two geometry
 * helpers. An ETLLWPolyLine is filled by setting VerticesNo and then each vertex through the
 * indexer. Explode then extrudes the vertices and turns each vertex pair into a line or, for a
 * non-zero bulge, an arc from CreateArc, storing them in EntityList; FindExtents, the transforms,
 * Clone and serialization all use that list. LORDERIAEllipse keeps a centre, a major axis vector,
 * an axis ratio and parameters, and recomputes its axes under non-uniform scaling. GapsTree stores
 * points in a 2-d tree and finds the nearest one inside a caller-set box around searchNode, by
 * calling range and then nearest. The HalfEdgeStructure helpers flatten entities into lines, which
 * needs LWPOLYLINEs to be exploded first, and compare and sort half edges.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
namespace VALDETIA
{
	partial class DXFTools
	{
		// To represent POLYLINE entities
		[Serializable()]
		public class ETLLWPolyLine : DXFTools.LORDERIAEntity
		{
			/// <summary>
			/// Bit 1 marks the polyline as closed, and Explode tests only that bit to add the
			/// segment from the last vertex back to the first; Clone and serialization carry the
			/// whole value.
			/// </summary>
			private int plFlag;
			/// <summary>
			/// Number of valid slots in verticesInfo; the indexer, the transforms and Explode all
			/// bound their loops by it rather than by the array length.
			/// </summary>
			private int verticesCount;
			
			/// <summary>
			/// Null until VerticesNo is set to a positive count; each slot then stays null until
			/// assigned through the indexer.
			/// </summary>
			private DXFTools.LORDERIAPointEx[] verticesInfo;
			/// <summary>
			/// Lines and arcs built by Explode from the vertices; transforms, FindExtents, Clone
			/// and serialization work on this list alongside the vertices.
			/// </summary>
			private ArrayList etyList;
			/// <summary>
			/// Set once Explode has filled etyList, so a second call adds no duplicate segments.
			/// </summary>
			private bool exploded;
			public int VerticesNo
			{
				get
				{
					return verticesCount;
				}
				set
				{
					verticesCount = value;
					// Any positive count allocates a fresh array and discards earlier vertices, so
					// the count must be set before the vertices are filled in. A count of zero or
					// less keeps the old array but makes the indexer reject every index.
					if ( verticesCount > 0)
						verticesInfo = new DXFTools.LORDERIAPointEx[verticesCount];
				}
			}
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
			/// Reads outside 0..VerticesNo-1 return null and writes there are ignored without
			/// error, so a vertex set before VerticesNo is lost.
			/// </summary>
			public DXFTools.LORDERIAPointEx this[int index]
			{
				get
				{
					if (index < 0 || index > verticesCount - 1)
						return null;
					return verticesInfo[index];
				}set
				{
					if (index >= 0 && index <= verticesCount - 1)
						verticesInfo[index] = value;
				}
			}
			public ArrayList EntityList
			{
				get
				{
					return etyList;
				}
				set
				{
					etyList = value;
				}
			}
			/// <summary>
			/// The vertex array is not allocated here; VerticesNo must be set before any vertex can
			/// be stored.
			/// </summary>
			public ETLLWPolyLine()
			{
				entityType = DXFTools.EN_EntityType.LWPOLYLINE ;
				verticesCount = 0;
				etyList = new ArrayList();
			}

			/// <summary>
			/// Moves the vertices and any exploded segments together so both forms of the polyline
			/// stay aligned; every vertex slot below verticesCount must be non-null.
			/// </summary>
			public override void SetNewPos(DXFTools.LORDERIAPointEx BasePos, DXFTools.LORDERIAPointEx InsertPos)
			{
				for (int i = 0; i < verticesCount; i++)
				{
					verticesInfo[i].SetNewPos(BasePos, InsertPos);
				}
				foreach (DXFTools.LORDERIAEntity ety in etyList)
				{
					ety.SetNewPos(BasePos, InsertPos);
				}
			
			}//SetNewPos

			public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
			{
				for (int i = 0; i < verticesCount; i++)
				{
					verticesInfo[i].SetNewScaleFac(ScaleFacX, ScaleFacY);
				}
				foreach (DXFTools.LORDERIAEntity ety in etyList)
				{
					ety.SetNewScaleFac(ScaleFacX, ScaleFacY);
				}
			}//SetNewScaleFac

			public override void SetNewAngle(double angle)
			{
				for (int i = 0; i < verticesCount; i++)
				{
					verticesInfo[i].SetNewAngle(angle);
				}
				foreach (DXFTools.LORDERIAEntity ety in etyList)
				{
					ety.SetNewAngle(angle);
				}
			}//SetNewAngle

			/// <summary>
			/// Applies the extrusion direction to the vertex coordinates only when ExtrudeChanged
			/// is set. It uses the arbitrary axis algorithm to build the object's X axis (Ax) and Y
			/// axis (Ay = N x Ax). Only segments built afterwards see the result, which is why
			/// Explode calls this first. Example: N = (0,0,-1) gives Ax = Wy x N = (-1,0,0) and Ay
			/// = (0,1,0), so scaleX = -1 and scaleY = 1: every X is negated and every bulge flips
			/// sign.
			/// </summary>
			public override void Extrude()
			{
				if (ExtrudeChanged)
				{
					// extrusion direction
					double nx = ExtrusionX;
					double ny = ExtrusionY;
					double nz = ExtrusionZ;

					// world Y axis
					double wyX = 0.0;
					double wyY = 1.0;
					double wyZ = 0.0;

					// world Z axis
					double wzX = 0.0;
					double wzY = 0.0;
					double wzZ = 1.0;

					// This is 1/64. A normal whose X and Y parts are both below it lies close to
					// world Z, so Ax is built from world Y instead of world Z to avoid a near-zero
					// cross product.
					double limit = 0.015625;

					double axX, axY, axZ;

					// arbitrary axis algorithm
					if (Math.Abs(nx) < limit && Math.Abs(ny) < limit)
					{
						// Cross product Wy x N written out component by component; the else branch
						// does the same with Wz.
						axX = nz * wyY - ny * wyZ;
						axY = nx * wyZ - nz * wyX;
						axZ = ny * wyX - nx * wyY;
					}
					else
					{
						axX = nz * wzY - ny * wzZ;
						axY = nx * wzZ - nz * wzX;
						axZ = ny * wzX - nx * wzY;
					}

					// Ay = N x Ax completes the right-handed frame.
					double ayX = ny * axZ - nz * axY;
					double ayY = nz * axX - nx * axZ;
					double ayZ = nx * axY - ny * axX;

					// Only the X part of the unit Ax and the Y part of the unit Ay are kept, so
					// the vertices are scaled per axis, with no rotation or mixing of X and Y. For
					// N = (0,0,1) both factors are 1 and nothing changes.
					double scaleX = axX / Math.Sqrt(axX * axX + axY * axY + axZ * axZ);
					double scaleY = ayY / Math.Sqrt(ayX * ayX + ayY * ayY + ayZ * ayZ);

					if (scaleX != 1.0 || scaleY != 1.0)
					{
						for (int i = 0; i < verticesCount; i++)
						{
							this[i].X *= scaleX;
							this[i].Y *= scaleY;
							// A mirrored vertex list reverses the turning direction of its arcs.
							if (scaleX * scaleY < 0.0)
								this[i].Buldge = -this[i].Buldge;
						}
					}
				}//ExtrudeChanged
			}//Extrude

			/// <summary>
			/// Extents come only from the exploded segments, not from the vertices. Before Explode,
			/// or when it produced nothing, the method returns false and leaves the corners at
			/// +infinity and -infinity. Each segment writes its own box into the reused pt1/pt2,
			/// which are merged into the running minimum and maximum; the segments' own return
			/// values are not checked.
			/// </summary>
			public override bool FindExtents(DXFTools.LORDERIAPointEx entityLowerLeftPt, DXFTools.LORDERIAPointEx entityUpperRightPt)
			{
				// check extents of underlying entities (lines, arcs)
				// and return extents of the whole polyline
				DXFTools.LORDERIAPointEx pt1 = new DXFTools.LORDERIAPointEx();
				DXFTools.LORDERIAPointEx pt2 = new DXFTools.LORDERIAPointEx();

				// initialize to very large and very small values
				entityLowerLeftPt.X = Double.PositiveInfinity;
				entityLowerLeftPt.Y = Double.PositiveInfinity;

				entityUpperRightPt.X = Double.NegativeInfinity;
				entityUpperRightPt.Y = Double.NegativeInfinity;
			
				foreach(DXFTools.LORDERIAEntity ety in etyList)
				{
					ety.FindExtents(pt1, pt2);

					if (pt1.X < entityLowerLeftPt.X) entityLowerLeftPt.X = pt1.X;
					if (pt1.Y < entityLowerLeftPt.Y) entityLowerLeftPt.Y = pt1.Y;
					if (pt2.X > entityUpperRightPt.X) entityUpperRightPt.X = pt2.X;
					if (pt2.Y > entityUpperRightPt.Y)	entityUpperRightPt.Y = pt2.Y;
				}

				if (this.etyList.Count < 1)
					return false;
				return true;
			}// FindExtents

			/// <summary>
			/// Segment i runs from vertex i to vertex i+1, and the start vertex's bulge picks a
			/// straight line (zero) or an arc (non-zero). Example: three vertices with flag bit 1
			/// set give segments 0-1, 1-2 and the closing 2-0, whose shape comes from the bulge of
			/// vertex 2.
			/// </summary>
			public void Explode()
			{
				Extrude();  
	
				// prevent multiple explosions!
				if (!exploded)
				{
					for (int i = 0; i < VerticesNo - 1; i++)
					{
						LORDERIAPointEx thisPoint = verticesInfo[i];
						LORDERIAPointEx nextPoint = verticesInfo[i+1];

						if (thisPoint.Buldge == 0.0)
						{
							LORDERIALine ln = CreateLine(thisPoint, nextPoint);
							etyList.Add(ln);
						}
						else
						{
							LORDERIAArc a = CreateArc(thisPoint, nextPoint);
							// CreateArc returns null for coincident vertices, so such arcs are
							// dropped, while a zero-length straight segment is still added.
							if (a != null)
								etyList.Add(a);
						}
					}//for

					if ((this.plFlag & 1) == 1)
					{
						DXFTools.LORDERIAPointEx thisPoint = verticesInfo[verticesCount - 1];
						DXFTools.LORDERIAPointEx nextPoint = verticesInfo[0];

						if (thisPoint.Buldge == 0.0)
						{
							LORDERIALine ln = CreateLine(thisPoint, nextPoint);
							etyList.Add(ln);
						}
						else
						{
							DXFTools.LORDERIAArc a = CreateArc(thisPoint, nextPoint);
							if (a != null)
								etyList.Add(a);
						}
					}
					this.exploded = true;
				}
			}

			/// <summary>
			/// The sagitta and radius come from the chord and the start vertex's bulge. The centre
			/// sits (radius - sagitta) from the chord midpoint along the perpendicular, and
			/// StartParam/EndParam are the vertex angles around it in radians, normalised to [0,
			/// 2*pi). A vertical chord makes the slope infinite, so that case uses a horizontal
			/// offset instead. When |bulge| &gt; 1, radius - sagitta is negative and the centre
			/// crosses to the bulge side, giving more than half a circle: chord 2 with bulge 2
			/// gives s = 2, r = 1.25 and offset -0.75.
			/// </summary>
			public static DXFTools.LORDERIAArc CreateArc(DXFTools.LORDERIAPointEx thisPoint, DXFTools.LORDERIAPointEx nextPoint)
			{
				// create a new arc entity
				DXFTools.LORDERIAArc arc = new DXFTools.LORDERIAArc();

				double startX	= thisPoint.X;
				double startY = thisPoint.Y;
				double endX	= nextPoint.X; 
				double endY = nextPoint.Y;
			
				// A vertical chord gives +/-infinity here and selects the separate branch below.
				// Coincident points would give NaN, but they return earlier through the zero-chord
				// check.
				double k = (endY - startY) / (endX - startX);
			
				// chord is the length of the chord between the two vertices.
				double chord = Math.Sqrt(Math.Pow(startX - endX, 2.0) + 
									  Math.Pow(startY - endY, 2.0));
				// Coincident vertices define no arc, so null is returned and callers must skip it.
				if (chord == 0.0)
				{
					arc = null;
					return arc;
				}
				else 
				{
					// sagitta is the height of the arc above the chord midpoint: |bulge| *
					// chord / 2. The bulge is the tangent of a quarter of the included angle.
					double sagitta = Math.Abs(thisPoint.Buldge * chord / 2.0);
			
					// radius is r = (s^2 + (c/2)^2) / (2s). For example, a chord of 2 with
					// bulge 1 gives s = 1 and r = (1 + 1) / 2 = 1, a semicircle centred on the
					// chord midpoint.
					double radius = (sagitta * sagitta + chord / 2.0 * (chord / 2.0)) / (2.0 * sagitta);
					arc.Radius = radius;

					if (Double.IsInfinity(k))
					{
						// hit the bug.

						// distance of the arc midpoint from the segment
						double arcMid = radius - sagitta;

						// a1 and a2 are the vertex angles seen from the candidate centre midX +
						// arcMid. Only the branches that put the centre there reuse them; the
						// other branches recompute the angles with the offset negated.
						double a1 = Math.Atan2(startY - (startY + endY)/2.0, 
											   startX - (startX + endX)/2.0 - arcMid);
						double a2 = Math.Atan2(endY - (startY + endY)/2.0, 
											   endX  - (startX + endX)/2.0 - arcMid);

						// A vertical chord's perpendicular is horizontal, so the centre keeps the
						// midpoint's Y and only X moves by arcMid.
						arc.CenterPoint.Y = (startY + endY)/2.0;
						// With a positive bulge, a downward chord (startY > endY) puts the centre
						// on the +X side and an upward one on the -X side; the angles are stored
						// from the start vertex to the end vertex.
						if (thisPoint.Buldge > 0)
						{
							// anti-clock
							if (startY > endY)
							{
								arc.CenterPoint.X = (startX + endX)/2.0 + arcMid;

								// Atan2 yields (-pi, pi]; adding 2*pi and taking the remainder
								// maps that to [0, 2*pi), so -pi/2 becomes 3*pi/2.
								arc.StartParam = (a1 + 2*Math.PI) % (2*Math.PI);
								arc.EndParam = (a2 + 2*Math.PI) % (2*Math.PI);
							}
							else
							{
								arc.CenterPoint.X = (startX + endX)/2.0 - arcMid;

								arc.StartParam = 
									(Math.Atan2(startY - (startY + endY)/2.0, 
												startX - (startX + endX)/2.0 + arcMid) + 2*Math.PI)%(2*Math.PI);
								arc.EndParam = 
									(Math.Atan2(endY - (startY + endY)/2.0, 
												endX - (startX + endX)/2.0 + arcMid) + 2*Math.PI)%(2*Math.PI);
							}
						}
						else
						{
							// A negative bulge mirrors the choice: an upward chord puts the centre
							// on +X. Start and end are swapped, so the stored arc goes from the
							// end vertex's angle to the start vertex's angle.
							if (startY < endY)
							{
								arc.CenterPoint.X = (startX + endX)/2.0 + arcMid;
								arc.StartParam = (a2 + 2*Math.PI) % (2*Math.PI);
								arc.EndParam = (a1 + 2*Math.PI) % (2*Math.PI);
							}
							else
							{
								arc.CenterPoint.X = (startX + endX)/2.0 - arcMid;

								arc.EndParam = 
									(Math.Atan2(startY - (startY + endY)/2.0, 
												startX - (startX + endX)/2.0 + arcMid) + 2*Math.PI)%(2*Math.PI);
								arc.StartParam = 
									(Math.Atan2(endY - (startY + endY)/2.0, 
												endX - (startX + endX)/2.0 + arcMid) + 2*Math.PI)%(2*Math.PI);
							}
						}
					}//Infinity
					else
					{
						// centreOffset is the centre's offset from the chord midpoint, (r - s), projected
						// onto the Y axis. The unit perpendicular to slope k is (k, -1) / sqrt(1 +
						// k^2), so the centre is midpoint + (k*centreOffset, -centreOffset) or midpoint - (k*centreOffset,
						// -centreOffset).
						double centreOffset = (radius - sagitta) / Math.Sqrt(1.0 + k * k);
						// startAngle and endAngle are the angles of the start and end vertices as seen from
						// the candidate centre midpoint + (k*centreOffset, -centreOffset).
						double startAngle = Math.Atan2(startY - ((endY + startY)/2.0 - centreOffset), 
							startX - (endX + startX)/2.0 - k * centreOffset);

						// Both angles are measured from the same candidate centre; if the
						// comparison below rejects that centre, they are recomputed rather than
						// reused.
						double endAngle = Math.Atan2(endY - ((endY + startY)/2.0 - centreOffset), 
							endX - (endX + startX)/2.0 - k * centreOffset);

						// Example: a chord from (0,0) to (2,0) with bulge 1 gives k = 0, s = 1, r
						// = 1 and a zero offset, so the centre is (1,0). Then startAngle = pi and
						// endAngle = 0, the test fails, and the else branch stores StartParam = pi
						// and EndParam = 0, an arc through (1,-1).
						if (thisPoint.Buldge > 0)
						{
							// The comparison of |startAngle| and |endAngle| picks which side of the chord
							// holds the centre. The other side is used by recomputing the angles
							// with the offset negated.
							if (Math.Abs(startAngle) <= Math.Abs(endAngle))
							{
								arc.CenterPoint.X = (startX + endX)/2.0 + k * centreOffset;
								arc.CenterPoint.Y = (startY + endY)/2.0 - centreOffset;
							
								arc.StartParam = (startAngle + 2*Math.PI) % (2*Math.PI);
								arc.EndParam = (endAngle + 2*Math.PI) % (2*Math.PI);
							}
							else
							{
					
								// Opposite side: the centre is the midpoint minus the offset
								// vector, and the angles below are taken from this centre.
								arc.CenterPoint.X = (startX + endX)/2.0 - k * centreOffset;
								arc.CenterPoint.Y = (startY + endY)/2.0 + centreOffset;

								arc.StartParam = 
									(Math.Atan2(startY - (startY + endY)/2.0 - centreOffset, 
												startX - (startX + endX)/2.0 + k * centreOffset) + 2*Math.PI) % (2*Math.PI);

								arc.EndParam = 
									(Math.Atan2(endY - (startY + endY)/2.0 - centreOffset, 
												endX - (startX + endX)/2.0 + k * centreOffset) + 2*Math.PI) % (2*Math.PI);
							}
						}//buldge >0
						else
						{ // buldge < 0
							// For a negative bulge the test is reversed and the two vertex angles
							// are stored swapped, so StartParam belongs to the end vertex in both
							// sub-branches.
							if (Math.Abs(startAngle) >= Math.Abs(endAngle))
							{
								arc.CenterPoint.X = (startX + endX)/2.0 + k * centreOffset;
								arc.CenterPoint.Y = (startY + endY)/2.0 - centreOffset;

								arc.StartParam = (endAngle + 2*Math.PI) % (2*Math.PI);
								arc.EndParam   = (startAngle + 2*Math.PI) % (2*Math.PI);
							}
							else
							{
								arc.CenterPoint.X = (startX + endX)/2.0 - k * centreOffset;
								arc.CenterPoint.Y = (startY + endY)/2.0 + centreOffset;
							
								arc.StartParam = 
									(Math.Atan2(endY - (startY + endY)/2.0 - centreOffset, 
												endX  - (startX + endX)/2.0 + k * centreOffset) + 2*Math.PI) % (2*Math.PI);

								arc.EndParam = 
									(Math.Atan2(startY - (startY + endY)/2.0 - centreOffset,
									startX - (startX + endX)/2.0 + k * centreOffset) + 2*Math.PI) % (2*Math.PI);

							}//else
						}//else buldge < 0

					}//else
					// Direction is only set for a negative bulge. Otherwise it keeps whatever the
					// new LORDERIAArc starts with.
					if (thisPoint.Buldge < 0)
						arc.Direction = DXFTools.EN_EllipseDirection.CW;

					return arc;
				}//else		
			}//CreateArc

			/// <summary>
			/// Used for zero-bulge segments. The endpoints are set from Clone of each vertex, not
			/// from the vertex references in verticesInfo, and the bulge plays no part.
			/// </summary>
			public DXFTools.LORDERIALine CreateLine(DXFTools.LORDERIAPointEx thisPoint, DXFTools.LORDERIAPointEx nextPoint)
			{
				DXFTools.LORDERIALine ln = new DXFTools.LORDERIALine();

				ln.StartPoint = (DXFTools.LORDERIAPointEx)thisPoint.Clone();
				ln.EndPoint = (DXFTools.LORDERIAPointEx)nextPoint.Clone();

				return ln;
			}

			/// <summary>
			/// VerticesNo is set before the indexer is used because the indexer ignores writes
			/// beyond the current count. exploded is copied together with the cloned segments, so
			/// calling Explode on the clone adds no second set.
			/// </summary>
			public override object Clone()
			{
				DXFTools.ETLLWPolyLine ply = new DXFTools.ETLLWPolyLine();

				CopyEntityFields(ply);

				ply.Flag = this.plFlag;
				ply.VerticesNo = this.verticesCount;
				ply.exploded = this.exploded;
				for (int i = 0; i < verticesCount; i++)
				{
					ply[i] = (DXFTools.LORDERIAPointEx) this.verticesInfo[i].Clone();
				}
				foreach(DXFTools.LORDERIAEntity ety in this.EntityList)
				{
					DXFTools.LORDERIAEntity newEty = (DXFTools.LORDERIAEntity)ety.Clone();
					ply.EntityList.Add(newEty);
				}

				return ply;
			}

			/// <summary>
			/// The key strings must match those read in the deserialization constructor, including
			/// the spelling of lwpolyVeticesCount, or stored data will not load.
			/// </summary>
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData(info, context);
				// serializing local data
				info.AddValue("lwpolyEtyList", etyList);
				info.AddValue("lwpolyExploded", exploded);
				info.AddValue("lwpolyFlag", plFlag);
				info.AddValue("lwpolyVeticesCount", verticesCount);
				info.AddValue("lwpolyVerticeInfo", verticesInfo);
			}

			protected ETLLWPolyLine(SerializationInfo info, StreamingContext context) :
				base(info, context)
			{
				// Older file versions carry none of these fields. They then stay at their
				// defaults, apart from an empty etyList; verticesInfo stays null.
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					// deserializing local data
					etyList = (ArrayList)info.GetValue("lwpolyEtyList", typeof(ArrayList));
					exploded = info.GetBoolean("lwpolyExploded");
					plFlag = info.GetInt32("lwpolyFlag");
					verticesCount = info.GetInt32("lwpolyVeticesCount");
					verticesInfo = (LORDERIAPointEx[])info.GetValue("lwpolyVerticeInfo", typeof(LORDERIAPointEx[]));
				}
				else
				{
					etyList = new ArrayList();
				}
			}
		} //Class ETLLWPolyLine

		[Serializable()]
		public partial class LORDERIAEllipse : DXFTools.LORDERIAEntity
		{
			/// <summary>
			/// SetNewPos moves only this point, so the major axis end is held as an offset from it.
			/// </summary>
			protected DXFTools.LORDERIAPointEx centerPt;
			/// <summary>
			/// Major axis end as a vector from the centre: SetNewScaleFac takes its length and
			/// angle relative to (0,0) and overwrites it with the scaled vector.
			/// </summary>
			protected DXFTools.LORDERIAPointEx majorAxisEndPt;
			/// <summary>
			/// Minor axis length divided by major axis length; SetNewScaleFac derives the minor
			/// length from it and recomputes it.
			/// </summary>
			protected double minorByMajor;
			/// <summary>
			/// Parameters in radians measured from the major axis; SetNewScaleFac shifts both when
			/// the axes move.
			/// </summary>
			protected double startAngle;
			protected double endAngle;
			protected DXFTools.EN_EllipseDirection direction;

			public DXFTools.LORDERIAPointEx CenterPoint
			{
				get
				{
					return centerPt;
				}
				set
				{
					centerPt = value;
				}
			}
			public DXFTools.LORDERIAPointEx EndMajorPoint
			{
				get
				{
					return majorAxisEndPt;
				}
				set
				{
					majorAxisEndPt = value;
				}
			}
			public double RatioMinorMajor
			{
				get
				{
					return minorByMajor;
				}
				set
				{
					minorByMajor = value;
				}
			}
			public double StartParam
			{
				get
				{
					return startAngle;
				}
				set
				{
					startAngle = value;
				}
			}
			public double EndParam
			{
				get
				{
					return endAngle;
				}
				set
				{
					endAngle = value;
				}
			}
			public DXFTools.EN_EllipseDirection Direction
			{
				get
				{
					return direction;
				}
				set
				{
					direction = value;
				}
			}

			public LORDERIAEllipse()
			{
				entityType = DXFTools.EN_EntityType.ELLIPTICALARC;
				centerPt = new DXFTools.LORDERIAPointEx();
				majorAxisEndPt = new DXFTools.LORDERIAPointEx();
				minorByMajor = 0.0;
				startAngle = 0.0;
				endAngle = 0.0;
			}

			public override object Clone()
			{
				DXFTools.LORDERIAEllipse ell = new DXFTools.LORDERIAEllipse();

				ell.entityType = this.entityType;
				CopyEntityFields(ell);

				ell.centerPt = (DXFTools.LORDERIAPointEx)this.centerPt.Clone();
				ell.majorAxisEndPt = (DXFTools.LORDERIAPointEx)this.majorAxisEndPt.Clone();
				ell.minorByMajor = this.minorByMajor;
				ell.startAngle = this.startAngle;
				ell.endAngle = this.endAngle;

				return ell;
			}

			public override void SetNewPos(DXFTools.LORDERIAPointEx BasePos, DXFTools.LORDERIAPointEx InsertPos)
			{
				centerPt.SetNewPos(BasePos, InsertPos);
			}//SetNewPos

			/// <summary>
			/// Non-uniform scaling turns an ellipse into another ellipse with new axes. With P(t) =
			/// a*cos(t)*u + b*sin(t)*v, where u is the major direction and v is perpendicular to
			/// it, the scaled point's squared length is stationary where tan(2t) =
			/// numerator/denominator. paramShift is that t: the scaled P(paramShift) becomes the
			/// new major vector and P(paramShift + pi/2) the new minor one. Example: a unit circle
			/// scaled (2,1) gives coefA = -1, coefB = 1, coefC = 0, paramShift = 0, a new major
			/// (2,0) and ratio 0.5.
			/// </summary>
			public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
			{
				// current axes of the ellipse
				double majorLen = Math.Abs(Math.Sqrt(Math.Pow(majorAxisEndPt.X, 2.0) + Math.Pow(majorAxisEndPt.Y, 2.0)));
				double minorLen = majorLen * minorByMajor;
				double rotation = Math.Atan2(majorAxisEndPt.Y, majorAxisEndPt.X);

				// coefficients of the rotated ellipse equation
				double coefA = minorLen * minorLen - (minorLen * minorLen + majorLen * majorLen) * Math.Pow(Math.Cos(rotation), 2.0);
				double coefB = minorLen * minorLen - (minorLen * minorLen + majorLen * majorLen) * Math.Pow(Math.Sin(rotation), 2.0);
				double coefC = majorLen * minorLen * Math.Sin(2.0 * rotation);

				double numerator = coefC * (Math.Pow(ScaleFacX, 2.0) - Math.Pow(ScaleFacY, 2.0));
				// When both the numerator and the denominator are zero, as for a circle scaled by
				// equal factors, the shift is 0 rather than Atan of NaN. A zero denominator alone
				// gives Atan(+/-infinity)/2 = +/-pi/4.
				double denominator = coefA * Math.Pow(ScaleFacX, 2.0) + coefB * Math.Pow(ScaleFacY, 2.0);

				// parameter of the new major axis
				double paramShift = (numerator != 0.0 || denominator != 0.0) ? Math.Atan(numerator / denominator) / 2.0 : 0.0;

				double newMajorX = (majorLen * Math.Cos(paramShift) * Math.Cos(rotation) - minorLen * Math.Sin(paramShift) * Math.Sin(rotation)) * ScaleFacX;
				double newMajorY = (majorLen * Math.Cos(paramShift) * Math.Sin(rotation) + minorLen * Math.Sin(paramShift) * Math.Cos(rotation)) * ScaleFacY;
				double newMajorLen = Math.Sqrt(newMajorX * newMajorX + newMajorY * newMajorY);

				double newMinorX = (majorLen * Math.Cos(paramShift + Math.PI / 2.0) * Math.Cos(rotation) - minorLen * Math.Sin(paramShift + Math.PI / 2.0) * Math.Sin(rotation)) * ScaleFacX;
				double newMinorY = (majorLen * Math.Cos(paramShift + Math.PI / 2.0) * Math.Sin(rotation) + minorLen * Math.Sin(paramShift + Math.PI / 2.0) * Math.Cos(rotation)) * ScaleFacY;
				double newMinorLen = Math.Sqrt(newMinorX * newMinorX + newMinorY * newMinorY);

				// The old lengths and rotation were already read from majorAxisEndPt, so it is
				// overwritten only at the end; the centre scales as an ordinary point.
				centerPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
				minorByMajor = newMinorLen / newMajorLen;

				// A negative ratio means exactly one axis is mirrored, which reverses the sweep,
				// so the parameters are reflected as well as swapped.
				if (ScaleFacY / ScaleFacX < 0.0)
				{
					// mirrored: swap and reverse the angles
					double oldStart = startAngle;
					startAngle = 2 * Math.PI - endAngle + paramShift;
					endAngle = 2 * Math.PI - oldStart + paramShift;
				}
				else
				{
					endAngle -= paramShift;
					startAngle -= paramShift;
				}

				majorAxisEndPt.X = newMajorX;
				majorAxisEndPt.Y = newMajorY;
			}//SetNewScaleFac

			/// <summary>
			/// Both the centre and the major axis vector turn; the ratio and the parameters are
			/// measured relative to the major axis and need no change.
			/// </summary>
			public override void SetNewAngle(double angle)
			{
				centerPt.SetNewAngle(angle);
				majorAxisEndPt.SetNewAngle(angle);
			}//SetNewAngle
		}//LORDERIAEllipse

		// LWPOLYLINE vertex structure
		// not real VERTEX entities but a conviniece for LWPOLYLINE vertices
		[Serializable()]
		public class EdgeVertex : ISerializable
		{
			private DXFTools.LORDERIAVertex vert;
			private Int32 ind;
			private DXFTools.PolyLineEdge polyEdge;

			public DXFTools.LORDERIAVertex Vertex
			{
				get
				{
					return vert;
				}set
				{
					vert = value;
				}
			}
		
			public Int32 Index
			{
				get
				{
					return ind;
				}
				set
				{
					ind = value;
				}
			}
		
			public DXFTools.PolyLineEdge Edge
			{
				get
				{
					return polyEdge;
				}
				set
				{
					polyEdge = value;
				}
			}

			/// <summary>
			/// Only the vertex is created; Index stays 0 and Edge stays null until assigned.
			/// </summary>
			public EdgeVertex()
			{
				vert = new DXFTools.LORDERIAVertex();
			}

			/// <summary>
			/// The keys vert, index and edge must match those read by the protected constructor.
			/// </summary>
			public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("vert", vert);
				info.AddValue("index",ind);
				info.AddValue("edge", polyEdge);
			}

			/// <summary>
			/// This constructor runs instead of the parameterless one, so for older file versions
			/// vert stays null and the other fields keep their defaults.
			/// </summary>
			protected EdgeVertex(SerializationInfo info, StreamingContext context)
			{
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					vert = (DXFTools.LORDERIAVertex)info.GetValue("vert", typeof(DXFTools.LORDERIAVertex));
					ind = info.GetInt32("index");
					polyEdge = (DXFTools.PolyLineEdge)info.GetValue("edge", typeof(DXFTools.PolyLineEdge));
				}
			}
		}// EdgeVertex

		// an edge of LWPOLYLINE
		[Serializable()]
		public class PolyLineEdge : DXFTools.LORDERIALine
		{
			private Int32 staIndex;
			private DXFTools.EN_EdgeDirection dir;

			public Int32 StartIndex
			{
				get
				{
					return staIndex;
				}set
				{
					staIndex = value;
				}
			}
			public DXFTools.EN_EdgeDirection Direction
			{
				get
				{
					return dir;
				}
				set
				{
					dir = value;
				}
			}
			public PolyLineEdge()
			{
			}

			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				//serialize base class
				base.GetObjectData(info, context);
				//serialize local data
				info.AddValue("staIndex", staIndex);
				info.AddValue("dir", dir);
			}

			/// <summary>
			/// The base constructor runs first either way; for older file versions StartIndex and
			/// Direction keep their default values.
			/// </summary>
			protected PolyLineEdge (SerializationInfo info, StreamingContext context) : 
				base(info, context)
			{
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					// deserialize local data
					staIndex = (Int32)info.GetValue("staIndex", typeof(Int32));
					dir = (DXFTools.EN_EdgeDirection)info.GetValue("dir", typeof(DXFTools.EN_EdgeDirection));
				}
			}
		}//PolyLineEdge

		// used to store gaps 
		// gaps are the ends of lines, polylines, and arc that do not 
		// attach to any other entities (dissconnected edges)
		// currently gaps are considiered points
		public class GapsTree
		{
			/// <summary>
			/// Root of a 2-d tree whose levels alternate between X and Y comparisons, starting with
			/// X.
			/// </summary>
			public DXFTools.NodePoint root;
			/// <summary>
			/// Every inserted node in insertion order, independent of the tree's shape.
			/// </summary>
			public ArrayList pointList = new ArrayList();
			/// <summary>
			/// Query box bounds used by range and inRange; the caller sets them before a search,
			/// and only points strictly inside count.
			/// </summary>
			public double minX;
			public double minY;
			public double maxX;
			public double maxY;
			public double threasHold;
			/// <summary>
			/// The node whose neighbours are sought: range reads its index to exclude same-index
			/// nodes and nearest measures distances from it, so it must be set before either is
			/// called.
			/// </summary>
			public DXFTools.NodePoint searchNode;
			public ArrayList nearList = new ArrayList();

			public GapsTree()
			{
				root = null;
			}
			/// <summary>
			/// X is compared at even depths and Y at odd ones; smaller goes left, equal goes right,
			/// and the new node hangs off the last visited node on the side of the final
			/// comparison. Nothing rebalances the tree, so insertion order fixes its depth.
			/// Example: with root (5,5), (3,7) goes left since 3 &lt; 5; then (4,2) goes left at
			/// the root and left of (3,7) since 2 &lt; 7.
			/// </summary>
			public void AddEntity(DXFTools.LORDERIAPointEx pt, int index, EN_EntityType Type, DXFTools.Extreme extreme)
			{
			
				bool level = true;
				bool dir = false;
				DXFTools.NodePoint cur = root;
				DXFTools.NodePoint prev = null;

				while (cur != null)
				{
					if (level)
					{
						dir = (pt.X < cur.X);
					}
					else
					{
						dir = (pt.Y < cur.Y);
					}
					level = !level;
					prev = cur;
					if (dir)
					{
						cur = cur.lC;
					}
					else
					{
						cur = cur.rC;
					}
				}
			
				if (prev == null)
				{
					root = new DXFTools.NodePoint(pt, Type, index, extreme);
					pointList.Add(root);
				}
				else
				{
					DXFTools.NodePoint tmp;
					if (dir)
					{
						tmp = new DXFTools.NodePoint(pt, Type, index, extreme);
						pointList.Add(tmp);
						prev.lC =tmp;
					}
					else
					{
						tmp = new DXFTools.NodePoint(pt, Type, index, extreme);
						pointList.Add(tmp);
						prev.rC = tmp;
					}
				}
			} //AddEntity

			// to find the nearest points to a node (within threshold)
			public void range(DXFTools.NodePoint cntP, bool alt)
			{
				// Call this with the root and alt = true to match the X-first levels of AddEntity.
				// getyes means the left subtree, which holds smaller coordinates on this axis, can
				// still reach the box; getno means the same for the right subtree.
				bool getyes = false, getno = false ;
				if (cntP == null)
					return;
				if (alt)
				{
					double p1 = minX;
					double p2 = maxX;
					if (cntP.X > p1) getyes = true;
					if (cntP.X < p2) getno = true;
				}
				else
				{
					double p1 = minY;
					double p2 = maxY;;
					if (cntP.Y > p1) getyes = true;
					if (cntP.Y < p2) getno = true;
				}
				alt = !alt;
				if (getyes)
					range(cntP.lC, alt);
				// A node is collected only when it lies strictly inside the box, has not been
				// flagged added, and either has a different index from searchNode or has type
				// POLYLINE, ARC or ELLIPTICALARC; a same-index node of any other type is left out.
				if ((getyes & getno) && this.inRange(cntP) && !cntP.added &&
					(!(cntP.index == searchNode.index && cntP.Type != EN_EntityType.POLYLINE &&
					cntP.Type != EN_EntityType.ARC) || cntP.Type == EN_EntityType.ELLIPTICALARC) )
					nearList.Add(cntP);
			
				if (getno)
					range(cntP.rC, alt);
			}

			// to see if a node is within threshold
			private bool inRange(DXFTools.NodePoint cntP)
			{
				bool ret = false;

				// The comparisons are strict, so a point exactly on an edge of the box counts as
				// outside.
				if ( cntP.X > minX && cntP.X < maxX &&
					cntP.Y > minY &&  cntP.Y < maxY)
					ret = true;

				return ret;
			}
		
			// find the nearest point within the threshold
			public DXFTools.NodePoint nearest()
			{
				// Squared distances are enough to choose the closest point, so no square root is
				// taken; on a tie the earlier candidate in nearList wins.
				double result = Double.MaxValue;
				DXFTools.NodePoint nearPoint = null;

				foreach(DXFTools.NodePoint pt in nearList)
				{
					double tx = this.searchNode.X - pt.X;
					double ty = this.searchNode.Y - pt.Y;
					double dist = tx*tx + ty*ty;
					if (dist <result)
					{
						result = dist;
						nearPoint = pt;
					}
				}

				// The list is emptied once a point is chosen, so the next range search starts
				// fresh; range itself never clears it.
				if (nearPoint != null)
					this.nearList.Clear();
			
				return nearPoint;
			}
		}//GapsTree

		// half edges structure is meant to be used with 
		// a selfclosed closed polyline. It has been found
		// that sometimes closed lines/lwpolylines are not
		// actually selfclosed. most of the time they have 
		// flag value 1, but the actually are nolonger 
		// closed due to tolerance error, entity creator does
		// not always able to make a closed polyline out
		// of them.

		// This structure seems to be the best solution so
		// far, cause it only deals with closed region and
		// is easy to organize.
		public partial class HalfEdgeStructure
		{
			/// <summary>
			/// A LINE goes in as is. An LWPOLYLINE contributes only the LINE entries of its
			/// EntityList, so its arcs are dropped and an unexploded one adds nothing. A POLYLINE
			/// gives new lines between consecutive vertices, plus a closing line when flag bit 1 is
			/// set. Every other type adds nothing.
			/// </summary>
			private void ExplodeEntity(DXFTools.LORDERIAEntity ety, ArrayList lineList)
			{
				switch (ety.EntityType)
				{
					case DXFTools.EN_EntityType.LINE:
						lineList.Add(ety);
						break;
					case DXFTools.EN_EntityType.LWPOLYLINE:
						ArrayList etyList = ((DXFTools.ETLLWPolyLine)ety).EntityList;
						foreach(DXFTools.LORDERIAEntity ety2 in etyList)
						{
							if (ety2.EntityType == DXFTools.EN_EntityType.LINE)
								lineList.Add(ety2);
						}
						break;
					case DXFTools.EN_EntityType.VERTEX:
						break;
					case DXFTools.EN_EntityType.POLYLINE:
						ArrayList edgeVetList = ((DXFTools.LORDERIAPolyLine)ety).VerticesAray;
						for (int i = 0; i < edgeVetList.Count - 1; i++)
						{
							DXFTools.LORDERIAPointEx p1 = ((DXFTools.LORDERIAVertex)edgeVetList[i]).Vertex ;
							DXFTools.LORDERIAPointEx p2 = ((DXFTools.LORDERIAVertex)edgeVetList[i+1]).Vertex ;
							lineList.Add(new LORDERIALine(p1.X, p1.Y, p2.X, p2.Y));
						}
					
						if ((((DXFTools.LORDERIAPolyLine)ety).Flag & 1) == 1) 
						{
							DXFTools.LORDERIAPointEx p1 = ((DXFTools.LORDERIAVertex)edgeVetList[edgeVetList.Count - 1]).Vertex;
							DXFTools.LORDERIAPointEx p2 = ((DXFTools.LORDERIAVertex)edgeVetList[0]).Vertex;
							lineList.Add(new DXFTools.LORDERIALine(p1.X, p1.Y, p2.X, p2.Y));
						}
						break;
					default:
						break;
				}

			}
			/// <summary>
			/// True when the two lines share both endpoints within tolerance, in the same or
			/// reversed order; lines that only partly overlap or are merely collinear give false.
			/// Example: (0,0)-(1,1) against (1,1)-(0,0) is true.
			/// </summary>
			private bool LinesOverlap(DXFTools.LORDERIALine ln1, DXFTools.LORDERIALine ln2)
			{
				if((!VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(ln1.StartPoint.X, ln2.StartPoint.X, this.tolerance) || 
					!VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(ln1.StartPoint.Y, ln2.StartPoint.Y, this.tolerance) || 
					!VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(ln1.EndPoint.X, ln2.EndPoint.X, this.tolerance) || 
					!VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(ln1.EndPoint.Y, ln2.EndPoint.Y, this.tolerance)) && 
					( !VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(ln1.StartPoint.X, ln2.EndPoint.X, this.tolerance) || 
					  !VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(ln1.StartPoint.Y, ln2.EndPoint.Y, this.tolerance) || 
					  !VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(ln1.EndPoint.X, ln2.StartPoint.X, this.tolerance) || 
					  !VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(ln1.EndPoint.Y, ln2.StartPoint.Y, this.tolerance)))
				{
					return false;
				}
				else
				{
					return true;
				}
			}

			/// <summary>
			/// Each coordinate is checked separately with DoubleEQ against the same tolerance.
			/// </summary>
			private bool VerticesOverlap(double x, double y, HEVertex vt)
			{
				return VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(x, vt.x, this.tolerance) && 
					VALDETIA.DXFTools.LORDERIAUtility.DoubleEQ(y, vt.y, this.tolerance);
			}

			/// <summary>
			/// In-place bubble sort in ascending CompareTwoEdges order: each pass moves the largest
			/// remaining edge to position last. Edges are swapped only when strictly greater, so
			/// equal edges keep their relative order; the run time grows with the square of the
			/// count.
			/// </summary>
			private void SortEdgeList(System.Collections.ArrayList edges)
			{
				for (int last = edges.Count - 1; last >= 0; last--)
				{
					for (int i = 1; i <= last; i++)
					{
						if (this.CompareTwoEdges((DXFTools.HalfEdge)edges[i - 1], (DXFTools.HalfEdge)edges[i]) > 0)
						{
							object earlier = edges[i - 1];
							edges[i - 1] = edges[i];
							edges[i] = earlier;
						}
					}
				}
			}

			/// <summary>
			/// Orders edges by the box around their endpoints vert and pair.vert, comparing min X,
			/// then min Y, then max X, then max Y. Direction is ignored, so a half edge and its
			/// pair compare equal, and pair must be set. Example: an edge from (2,5) to (0,1) sorts
			/// by the key (0, 1, 2, 5).
			/// </summary>
			private int CompareTwoEdges(DXFTools.HalfEdge ed1, DXFTools.HalfEdge ed2)
			{
				double minX1 = System.Math.Min(ed1.vert.x, ed1.pair.vert.x);
				double minX2 = System.Math.Min(ed2.vert.x, ed2.pair.vert.x);
				int result = minX1.CompareTo(minX2);
				if(result == 0)
				{
					double minY1 = System.Math.Min(ed1.vert.y, ed1.pair.vert.y);
					double minY2 = System.Math.Min(ed2.vert.y, ed2.pair.vert.y);
					result = minY1.CompareTo(minY2);
					if(result == 0)
					{
						double maxX1 = System.Math.Max(ed1.vert.x, ed1.pair.vert.x);
						double maxX2 = System.Math.Max(ed2.vert.x, ed2.pair.vert.x);
						result = maxX1.CompareTo(maxX2);
						if(result == 0)
						{
							double maxY1 = System.Math.Max(ed1.vert.y, ed1.pair.vert.y);
							double maxY2 = System.Math.Max(ed2.vert.y, ed2.pair.vert.y);
							result = maxY1.CompareTo(maxY2);
						}
					}
				}
				return result;
			}

		}//HalfEdgeStructure

	}
}
