/*
 * Keeps a lightweight polyline as an array of vertices with bulges and, once exploded, a list of
 * the lines and arcs it stands for. Explode maps the vertices through Extrude, then turns each
 * pair of neighbouring vertices into a line or an arc; the exploded flag lets that segment
 * building run only once per object. The SetNew transforms reach both the vertices and the
 * exploded entities, while FindExtents reads only the entities. Clone and the serialization pair
 * carry all five fields.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class ETLLWPolyLine : LORDERIAEntity
	{
		int plFlag;
		int verticesCount;
		LORDERIAPointEx[] verticesInfo;
		ArrayList etyList;
		/// <summary>
		/// Stops a second Explode from appending a second set of segments; Clone and serialization
		/// keep it so copies behave the same.
		/// </summary>
		bool exploded;
		
		public int VerticesNo
		{
			get{return verticesCount;}
			// A positive count allocates a fresh array of null slots and drops every earlier
			// vertex; zero or less keeps the old array, but the indexer then rejects every index.
			set
			{
				verticesCount = value;
				if (verticesCount > 0)
				{
					verticesInfo = new LORDERIAPointEx[verticesCount];
				}
			}
		}

		public int Flag
		{
			get{return plFlag;}
			set
			{
				plFlag = value;
			}
		}

		/// <summary>
		/// The valid range comes from verticesCount, not the array length: reads outside it return
		/// null and writes outside it are ignored.
		/// </summary>
		public LORDERIAPointEx this[int index]
		{
			get
			{
				if (index >=0 && index <= verticesCount-1)
				{
					return verticesInfo[index];
				}
				else
					return null;
			}

			set
			{
				if (index >=0 && index <= verticesCount-1)
				{
					verticesInfo[index] = value;
				}
			}
		}

		public ArrayList EntityList
		{
			get{return etyList;}
			set{etyList = value;}
		}

		public ETLLWPolyLine()
		{
			entityType = EN_EntityType.LWPOLYLINE;
			verticesCount = 0;
			etyList = new ArrayList();
		}

		public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
			int i;
			for(i=0; i<verticesCount; i++)
			{
				verticesInfo[i].SetNewPos(BasePos, InsertPos);
			}
			foreach(LORDERIAEntity ent in etyList)
			{
				ent.SetNewPos(BasePos, InsertPos);
			}
		}
		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			int i;
			for(i=0; i<verticesCount; i++)
			{
				verticesInfo[i].SetNewScaleFac(ScaleFacX, ScaleFacY);
			}
			foreach(LORDERIAEntity ent in etyList)
			{
				ent.SetNewScaleFac(ScaleFacX, ScaleFacY);
			}
		}
		public override void SetNewAngle(double angle)
		{
			int i;
			for(i=0; i<verticesCount; i++)
			{
				verticesInfo[i].SetNewAngle(angle);
			}
			foreach(LORDERIAEntity ent in etyList)
			{
				ent.SetNewAngle(angle);
			}
		}

		/// <summary>
		/// Maps the vertices out of the plane of the extrusion normal n. The first axis is n
		/// crossed with world Y when n's X and Y are both under 1/64, and n crossed with world Z
		/// otherwise. The second axis is n crossed with the first. Only the X part of the unit
		/// first axis and the Y part of the unit second axis are used, as factors on each vertex's
		/// X and Y.
		/// </summary>
		public override void Extrude()
		{
			if (ExtrudeChanged)
			{
				double nx = ExtrusionX;
				double ny = ExtrusionY;
				double nz = ExtrusionZ;

				double vx = 0.0;
				double vy = 1.0;
				double vz = 0.0;

				double ax = 0;
				double ay = 0;
				double az = 1;
				
				double l = 0.015625;

				double Nax, Nay, Naz;

				if (Math.Abs(nx) < l && Math.Abs(ny) < l)
				{
					Nax = nz * vy - ny * vz;
					Nay = nx * vz - nz * vx;
					Naz = ny * vx - nx * vy;
				}
				else
				{
					Nax = nz * ay - ny * az;
					Nay = nx * az - nz * ax;
					Naz = ny * ax - nx * ay;
				}

				double AXN = ny * Naz - nz * Nay;
				double AYN = nz * Nax - nx * Naz;
				double AZN = nx * Nay - ny * Nax;

				double magaNorth = Nax/Math.Sqrt(Nax*Nax + Nay*Nay + Naz*Naz);

				double magaArbitrary = AYN/Math.Sqrt(AXN * AXN + AYN * AYN
					+ AZN * AZN);

				// For normal (0,0,1) both factors are 1 and nothing changes. For (0,0,-1) the
				// first axis is (-1,0,0) and the second (0,1,0), so magaNorth is -1 and
				// magaArbitrary 1: each X is negated and, the product being negative, each bulge
				// flips sign.
				if (magaNorth != 1 || magaArbitrary != 1)
				{
					for (int vcount = 0; vcount < verticesCount; vcount++)
					{
						this[vcount].X *= magaNorth;
						this[vcount].Y *= magaArbitrary;
						// A mirrored vertex list reverses the turning direction of its arcs.
						if (magaNorth * magaArbitrary < 0)
							this[vcount].Buldge = -this[vcount].Buldge;
					}
				}
            }
		}

		/// <summary>
		/// Starts from an inverted infinite box and widens it by each exploded entity's box,
		/// reusing one scratch pair for every child. With no entities the box stays infinite and
		/// false is returned, so Explode must run first.
		/// </summary>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			LORDERIAPointEx cloneLowerLeftPt = new LORDERIAPointEx();
			LORDERIAPointEx cloneUpperRightPt = new LORDERIAPointEx();

			entityLowerLeftPt.X = double.PositiveInfinity;
			entityLowerLeftPt.Y = double.PositiveInfinity;
			entityUpperRightPt.X = double.NegativeInfinity;
			entityUpperRightPt.Y = double.NegativeInfinity;

			foreach(LORDERIAEntity ety in etyList)
			{
				ety.FindExtents(cloneLowerLeftPt, cloneUpperRightPt);
	
				if(cloneLowerLeftPt.X < entityLowerLeftPt.X)
					entityLowerLeftPt.X = cloneLowerLeftPt.X;
				if(cloneLowerLeftPt.Y < entityLowerLeftPt.Y)
					entityLowerLeftPt.Y = cloneLowerLeftPt.Y;
				if(cloneUpperRightPt.X > entityUpperRightPt.X)
					entityUpperRightPt.X = cloneUpperRightPt.X;
				if(cloneUpperRightPt.Y > entityUpperRightPt.Y)
					entityUpperRightPt.Y = cloneUpperRightPt.Y;
			}
			
			return etyList.Count > 0;
		}

		/// <summary>
		/// Extrude runs first so the segments are built from the mapped vertices. Segment i joins
		/// vertex i to i+1 and takes its shape from vertex i's bulge: zero gives a line, anything
		/// else an arc, and a null arc from a zero-length chord is left out. Four vertices give
		/// three segments, or four when plFlag is exactly 1, the last one running back to vertex 0.
		/// </summary>
		public void Explode()
		{
			Extrude();
			if (!exploded)
			{
				int vertCount = VerticesNo;

				for(int i = 0; i < vertCount-1; i++)
				{
					LORDERIAPointEx thisPoint = verticesInfo[i];
					LORDERIAPointEx nextPoint = verticesInfo[i+1];

					if (thisPoint.Buldge == 0.0)
					{
						LORDERIALine newEntity = CreateLine(thisPoint, nextPoint);
						etyList.Add(newEntity);
					}
					else
					{
						LORDERIAArc newEntity = CreateArc(thisPoint,nextPoint);
						if(newEntity != null)
							etyList.Add(newEntity);
					}
				}

				if(plFlag == 1)
				{
					LORDERIAPointEx thisPoint = verticesInfo[vertCount-1];
					LORDERIAPointEx nextPoint = verticesInfo[0];

					// Close the polyline
					if (thisPoint.Buldge == 0.0)
					{
						LORDERIALine newEntity = CreateLine(thisPoint, nextPoint);
						etyList.Add(newEntity);
					}
					else
					{
						LORDERIAArc newEntity = CreateArc(thisPoint,nextPoint);
						if(newEntity != null)
							etyList.Add(newEntity);
					}
				}
				exploded = true;
			}
		}

		/// <summary>
		/// Returns null when both points coincide. The sagitta s is |bulge| times half the chord c,
		/// and the radius is (s² + (c/2)²)/(2s), so (0,0) to (2,0) with bulge 1 gives c 2, s 1 and
		/// radius 1, a half circle. The centre lies r − s from the chord midpoint along the chord's
		/// perpendicular, and every angle is brought into [0, 2π) by adding 2π and taking the
		/// remainder.
		/// </summary>
		public static LORDERIAArc CreateArc(LORDERIAPointEx thisPoint, LORDERIAPointEx nextPoint)
		{
			LORDERIAArc newEntity = new LORDERIAArc();

			double bX1 = thisPoint.X;
			double bY1 = thisPoint.Y;
			double bX2 = nextPoint.X;
			double bY2 = nextPoint.Y;
			double m = (bY2-bY1)/(bX2-bX1);
			double chordLength = Math.Sqrt( Math.Pow(bX1-bX2,2) + Math.Pow(bY1-bY2,2));
			
			if (chordLength == 0)
				return null;

			double depthBodolMoy = Math.Abs(thisPoint.Buldge * chordLength /2);
			newEntity.Radius = ( depthBodolMoy * depthBodolMoy + chordLength/2 *(chordLength/2))/(2 * depthBodolMoy);

			// A vertical chord has infinite slope, so the centre keeps the midpoint's Y and is
			// shifted along X by r − s. Its side depends on the bulge sign and on whether the
			// chord runs down or up.
			if(Double.IsInfinity(m))
			{
				double vertical = newEntity.Radius - depthBodolMoy;
				double startParam = Math.Atan2((bY1-(bY1+bY2)/2),((bX1-(bX1+bX2)/2)-(vertical)));
				double endParam = Math.Atan2((bY2-(bY1+bY2)/2), ((bX2-(bX1+bX2)/2)-(vertical)));
				newEntity.CenterPoint.Y = (bY1+bY2)/2;

				if (thisPoint.Buldge > 0)
				{
					if(bY1 > bY2 )
					{
						newEntity.CenterPoint.X = (bX1+bX2)/2 + (vertical);
						newEntity.StartParam = (startParam + 2*Math.PI)%(2*Math.PI);
						newEntity.EndParam = (endParam + 2*Math.PI)%(2*Math.PI);
					}
					else
					{
						newEntity.CenterPoint.X = (bX1+bX2)/2 - (vertical);
						newEntity.StartParam = (Math.Atan2((bY1-(bY1+bY2)/2),((bX1-(bX1+bX2)/2)+(vertical))) + 2*Math.PI)%(2*Math.PI);
						newEntity.EndParam = (Math.Atan2((bY2-(bY1+bY2)/2), ((bX2-(bX1+bX2)/2)+(vertical))) + 2*Math.PI)%(2*Math.PI);
					}
				}
				else
				{
					if(bY1 < bY2)
					{
						newEntity.CenterPoint.X = (bX1+bX2)/2 + (vertical);
						newEntity.StartParam = (endParam + 2*Math.PI) % (2*Math.PI);
						newEntity.EndParam = (startParam + 2*Math.PI) % (2*Math.PI);
					}
					else
					{
						newEntity.CenterPoint.X = (bX1+bX2)/2 - (vertical);
						newEntity.EndParam = (Math.Atan2((bY1-(bY1+bY2)/2),((bX1-(bX1+bX2)/2)+(vertical))) + 2*Math.PI)%(2*Math.PI);
						newEntity.StartParam = (Math.Atan2((bY2-(bY1+bY2)/2), ((bX2-(bX1+bX2)/2)+(vertical))) + 2*Math.PI)%(2*Math.PI);
					}
				}

			}
			else
			{
				double vertical = (newEntity.Radius - depthBodolMoy)/Math.Sqrt(1+Math.Pow(m,2));
				double startParam = Math.Atan2((bY1-((bY1+bY2)/2-vertical)),((bX1-(bX1+bX2)/2)-(m*vertical)));
				double endParam = Math.Atan2((bY2-((bY1+bY2)/2-vertical)), ((bX2-(bX1+bX2)/2)-(m*vertical)));

				// For (0,0) to (2,0) with bulge 1, m and vertical are both 0. The first candidate
				// centre gives startParam π and endParam 0, so the test fails and the else branch
				// sets the centre to (1,0), StartParam to π and EndParam to 0.
				if (thisPoint.Buldge > 0)
				{
					if(Math.Abs(startParam) <= Math.Abs(endParam))
					{
						newEntity.CenterPoint.X = (bX1+bX2)/2 + m*vertical;
						newEntity.CenterPoint.Y = (bY1+bY2)/2 - vertical;
						newEntity.StartParam = (startParam + 2*Math.PI) % (2*Math.PI);
						newEntity.EndParam = (endParam + 2*Math.PI) % (2*Math.PI);
					}
					else
					{
						newEntity.CenterPoint.X = (bX1+bX2)/2 - m*vertical;
						newEntity.CenterPoint.Y = (bY1+bY2)/2 + vertical;
						newEntity.StartParam = (Math.Atan2((bY1-((bY1+bY2)/2 + vertical)),
							((bX1-(bX1+bX2)/2)+ m*vertical)) + 2*Math.PI) % (2*Math.PI);
						newEntity.EndParam = (Math.Atan2((bY2-((bY1+bY2)/2 + vertical)),
							((bX2-(bX1+bX2)/2)+ m*vertical)) + 2*Math.PI) % (2*Math.PI);
					}
				}
				else
				{
					// For a negative bulge the test is mirrored, and in both branches the start
					// angle is measured at nextPoint and the end angle at thisPoint.
					if(Math.Abs(startParam) >= Math.Abs(endParam))
					{
						newEntity.CenterPoint.X = (bX1+bX2)/2 +m*vertical;
						newEntity.CenterPoint.Y = (bY1+bY2)/2 - vertical;
						newEntity.StartParam = (endParam + 2*Math.PI) % (2*Math.PI);
						newEntity.EndParam = (startParam + 2*Math.PI) % (2*Math.PI);
					}
					else
					{
						newEntity.CenterPoint.X = (bX1+bX2)/2 - m*vertical;
						newEntity.CenterPoint.Y = (bY1+bY2)/2 + vertical;
	
						newEntity.StartParam = (Math.Atan2((bY2-((bY1+bY2)/2 + vertical)),
							((bX2-(bX1+bX2)/2)+ m*vertical)) + 2*Math.PI) % (2*Math.PI);
						newEntity.EndParam = (Math.Atan2((bY1-((bY1+bY2)/2 + vertical)),
							((bX1-(bX1+bX2)/2)+ m*vertical)) + 2*Math.PI) % (2*Math.PI);
					}
				}
			}

			// Negative bulge marks the arc clockwise; otherwise Direction keeps the LORDERIAArc
			// default.
			if (thisPoint.Buldge < 0)
			{
				newEntity.Direction = EN_EllipseDirection.CW;
			}

			return newEntity;
		}

		/// <summary>
		/// Endpoints are cloned so the line shares no point with the vertex array; the SetNew
		/// transforms visit both, and a shared point would be moved twice.
		/// </summary>
		public LORDERIALine CreateLine(LORDERIAPointEx thisPoint, LORDERIAPointEx nextPoint)
		{
			LORDERIALine newEntity = new LORDERIALine();
			newEntity.StartPoint = (LORDERIAPointEx)thisPoint.Clone();
			newEntity.EndPoint = (LORDERIAPointEx)nextPoint.Clone();
			return newEntity;
		}

		/// <summary>
		/// VerticesNo must be set before the indexer writes, since it allocates the array and the
		/// indexer drops writes beyond verticesCount. Vertices and entities are cloned one by one.
		/// </summary>
		public override object Clone()
		{
			ETLLWPolyLine newEntity = new ETLLWPolyLine();

			CopyEntityFields(newEntity);

			newEntity.Flag = plFlag;
			newEntity.VerticesNo = verticesCount;
			newEntity.exploded = exploded;

			for(int i=0; i<verticesCount; i++)
			{
				newEntity[i] = (LORDERIAPointEx)verticesInfo[i].Clone();
			}
			
			foreach(LORDERIAEntity ety in EntityList)
			{
				LORDERIAEntity clone = (LORDERIAEntity)ety.Clone();
				newEntity.EntityList.Add(clone);
			}
			return newEntity;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// These key names, spelling included, must match the ones the deserialising
			// constructor reads, or saved files stop loading.
			info.AddValue("lwpolyEtyList", etyList);
			info.AddValue("lwpolyExploded", exploded);
			info.AddValue("lwpolyFlag", plFlag);
			info.AddValue("lwpolyVeticesCount", verticesCount);
			info.AddValue("lwpolyVerticeInfo", verticesInfo);
		}

		protected ETLLWPolyLine (SerializationInfo info, StreamingContext context) : base (info, context)
		{
			// Fields are read only for file versions at or after FirstModifiedVersion; older files
			// leave them at default, with verticesInfo null and etyList empty.
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				etyList = (ArrayList)info.GetValue("lwpolyEtyList", typeof(ArrayList));
				exploded = (bool)info.GetBoolean("lwpolyExploded");
				plFlag = (int)info.GetInt32("lwpolyFlag");
				verticesCount = (int)info.GetInt32("lwpolyVeticesCount");
				verticesInfo = (LORDERIAPointEx[])info.GetValue("lwpolyVerticeInfo", typeof(LORDERIAPointEx[]));
			}
			else
			{
				etyList = new ArrayList();
			}
		}
	}
}
