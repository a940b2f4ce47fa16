using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Collections.Generic;
using TorvaTo;

namespace VALDETIA
{
	internal partial class DXFTools
	{
		/// <summary>
		/// Define structure to store boundary coordinates of rectangular box
		/// </summary>
		public struct Boundary
		{
			/// <summary>
			/// Minimum x-value
			/// </summary>
			public double xmin;
			/// <summary>
			/// Minimum y-value
			/// </summary>
			public double ymin;
			/// <summary>
			/// Maximum x-value
			/// </summary>
			public double xmax;
			/// <summary>
			/// Maximum y-value
			/// </summary>
			public double ymax;

			/// <summary>
			/// Accepts respective arguments and initializes structure fields
			/// </summary>
			/// <param name="xMin">x-value of the lower left corner point of the rectangular box</param>
			/// <param name="yMin">y-value of the lower left corner point of the rectangular box</param>
			/// <param name="xMax">x-value of the top right corner point of the rectangular box</param>
			/// <param name="yMax">y-value of the top right corner point of the rectangular box</param>
			public Boundary(double xMin, double yMin, double xMax, double yMax)
			{
				//code to initialize respective fields with argument values
				xmin = xMin;
				ymin = yMin;
				xmax = xMax;
				ymax = yMax;
			}
		}

		/// <summary>
		/// Represents base entity for all the LORDERIA entities.
		/// </summary>
		public abstract partial class LORDERIAEntity : ICloneable, ISerializable
		{      
			/// <summary>
			/// Protected constructor for deserializing LORDERIAEntity.
			/// </summary>
			/// <param name="info">Represents serialized data for object.</param>
			/// <param name="context">Provides information about serializing and deserializing context.</param>
			protected LORDERIAEntity(SerializationInfo info, StreamingContext context)
			{
				// Fields are read only for files at or above the modified version; older files
				// leave them at their defaults.
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					this.colorNo = info.GetInt32("etlentityColor");
					this.elevationVal = info.GetDouble("etlentityElevation");
					this.enableFlag = info.GetBoolean("etlentityEnable");
					this.extrudeChangedFlag = info.GetBoolean("etlentityExtrude");
					this.extrusionXVal = info.GetDouble("etlentityExtrusionX");
					this.extrusionYVal = info.GetDouble("etlentityExtrusionY");
					this.extrusionZVal = info.GetDouble("etlentityExtrusionZ");
					this.lineTypeName = info.GetString("etlentityLineType");
					this.lyrName = info.GetString("etlentityLayerName");
					this.thicknessVal = info.GetDouble("etlentityThick");
					this.entityType = (EN_EntityType)info.GetValue("etlentityType", typeof(EN_EntityType));

					// lineThicknessFlag is not read from the stream and is always reset to 0 on
					// load.
					this.lineThicknessFlag = 0;
				}
			}
		}


		/// <summary>
		/// Defines abstraction for a VERTEX object in DXF file.
		/// </summary>
		[Serializable()]
		public class LORDERIAVertex : LORDERIAEntity
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="LORDERIAVertex"/>
			/// </summary>
			public LORDERIAVertex()
			{
				this.entityType = EN_EntityType.VERTEX;
				this.vertexFlag = 0;
				this.vtexPt = new LORDERIAPointEx();
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="LORDERIAVertex"/> with vertex coordinates.
			/// </summary>
			/// <param name="x">X coordinate of the vertex.</param>
			/// <param name="y">Y coordinate of the vertex.</param>
			public LORDERIAVertex(double x, double y)
			{
				this.entityType = EN_EntityType.VERTEX;
				this.vertexFlag = 0;
				this.vtexPt = new LORDERIAPointEx(x, y);
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="LORDERIAVertex"/> with vertex coordinates.
			/// </summary>
			/// <param name="x">X coordinate of the vertex.</param>
			/// <param name="y">Y coordinate of the vertex.</param>
			/// <param name="z">Z coordinate of the vertex.</param>
			public LORDERIAVertex(double x, double y, double z)
			{
				this.entityType = EN_EntityType.VERTEX;
				this.vertexFlag = 0;
				this.vtexPt = new LORDERIAPointEx(x, y, z);
			}

			/// <summary>
			/// Gets/Sets vertex flag of LORDERIAVertex.
			/// </summary>
			public int Flag
			{
				get
				{
					return this.vertexFlag;
				}
				set
				{
					this.vertexFlag = value;
				}
			}

			/// <summary>
			/// Gets/Sets vertex point of LORDERIAVertex.
			/// </summary>
			public LORDERIAPointEx Vertex
			{
				get
				{
					return vtexPt;
				}
				set
				{
					this.vtexPt = value;
				}
			}

			/// <summary>
			/// Overriden. Translates this entity according to base and insert points.
			/// </summary>
			/// <param name="BasePos"></param>
			/// <param name="InsertPos"></param>
			public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
			{
				if (this.vtexPt != null)
				{
					this.vtexPt.SetNewPos(BasePos, InsertPos);
				}
			}

			/// <summary>
			/// Overriden. Scales this entity according to scale factor.
			/// </summary>
			/// <param name="ScaleFacX"></param>
			/// <param name="ScaleFacY"></param>
			public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
			{
				if (this.vtexPt != null)
				{
					this.vtexPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
				}
			}

			/// <summary>
			/// Overriden. Rotates entity of point according to the given angle.
			/// </summary>
			/// <param name="angle"></param>
			public override void SetNewAngle(double angle)
			{
				if (this.vtexPt != null)
				{
					this.vtexPt.SetNewAngle(angle);
				}
			}

			/// <summary>
			/// Overriden. Returns a deep copy of the this entity.
			/// </summary>
			/// <returns></returns>
			public override Object Clone()
			{
				LORDERIAVertex newEntity = new LORDERIAVertex();
				this.CopyEntityFields(newEntity);
				newEntity.Flag = this.vertexFlag;
				// Clone assumes vtexPt is not null, unlike the transform methods, which skip a
				// null point.
				newEntity.Vertex = (LORDERIAPointEx)this.vtexPt.Clone();
				return newEntity;
			}

			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData(info, context);
				info.AddValue("vertexFlag", this.vertexFlag);
				info.AddValue("vertexPoint", this.vtexPt);
			}

			/// <summary>
			/// Protected constructor for deserializing LORDERIAVertex.
			/// </summary>
			/// <param name="info">Represents serialized data for object.</param>
			/// <param name="context">Provides information about serializing and deserializing context.</param>
			protected LORDERIAVertex(SerializationInfo info, StreamingContext context)
				: base(info, context)
			{
				// Older file versions leave vertexFlag at 0 and vtexPt null, which the null checks
				// in the transform methods allow for.
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					this.vertexFlag = info.GetInt32("vertexFlag");
					this.vtexPt = (LORDERIAPointEx)info.GetValue("vertexPoint", typeof(LORDERIAPointEx));
				}
			}

			/// <summary>
			/// Flag contains bit coded values for vertex.
			/// </summary>
			private int vertexFlag;
			/// <summary>
			/// Point contains coordinate information of vertex.
			/// </summary>
			private LORDERIAPointEx vtexPt;
		}

		/// <summary>
		/// Defines abstraction for a LINE object in DXF file.
		/// </summary>
		[Serializable()]
		public class LORDERIALine : LORDERIAEntity
		{
			private LORDERIAPointEx startPt;
			private LORDERIAPointEx endPt;

			/// <summary>
			/// Initializes a new instance of the <see cref="LORDERIALine"/>
			/// </summary>
			public LORDERIALine()
			{
				this.entityType = EN_EntityType.LINE;
				this.startPt = new LORDERIAPointEx();
				this.endPt = new LORDERIAPointEx();
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="LORDERIALine"/> with coordinates.
			/// </summary>
			/// <param name="x1">X coordinate of the start point.</param>
			/// <param name="y1">Y coordinate of the start point.</param>
			/// <param name="x2">X coordinate of the end point.</param>
			/// <param name="y2">Y coordinate of the end point.</param>
			public LORDERIALine(double x1, double y1, double x2, double y2)
			{
				this.entityType = EN_EntityType.LINE;
				this.startPt = new LORDERIAPointEx(x1, y1);
				this.endPt = new LORDERIAPointEx(x2, y2);
			}

			/// <summary>
			/// Gets/Sets start point of line.
			/// </summary>
			public LORDERIAPointEx StartPoint
			{
				get
				{
					return this.startPt;
				}
				set
				{
					this.startPt = value;
				}
			}

			/// <summary>
			/// Gets/Sets end point of line. 
			/// </summary>
			public LORDERIAPointEx EndPoint
			{
				get
				{
					return this.endPt;
				}
				set
				{
					this.endPt = value;
				}
			}

			/// <summary>
			/// Overriden. Returns a deep copy of this line entity.
			/// </summary>
			/// <returns></returns>
			public override Object Clone()
			{
				LORDERIALine newEntity = new LORDERIALine();
				this.CopyEntityFields(newEntity);
				newEntity.StartPoint = (LORDERIAPointEx)this.StartPoint.Clone();
				newEntity.EndPoint = (LORDERIAPointEx)this.EndPoint.Clone();
				return newEntity;
			}

			/// <summary>
			/// Overriden. Translates this entity according to base and insert points.
			/// </summary>
			/// <param name="BasePos"></param>
			/// <param name="InsertPos"></param>
			public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
			{
				this.startPt.SetNewPos(BasePos, InsertPos);
				this.endPt.SetNewPos(BasePos, InsertPos);
			}

			/// <summary>
			/// Overriden. Scales this entity according to scale factor.
			/// </summary>
			/// <param name="ScaleFacX"></param>
			/// <param name="ScaleFacY"></param>
			public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
			{
				this.startPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
				this.endPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
			}

			/// <summary>
			/// Overriden. Rotates entity of LORDERIALine according to the given angle.
			/// </summary>
			/// <param name="angle"></param>
			public override void SetNewAngle(double angle)
			{
				this.startPt.SetNewAngle(angle);
				this.endPt.SetNewAngle(angle);
			}

			/// <summary>
			/// Overriden. Finds 2D extents of LORDERIALine.
			/// </summary>
			/// <param name="entityLowerLeftPt">Lower left point representing minimum of extents.</param>
			/// <param name="entityUpperRightPt">Upper right point representing maximum of extents.</param>
			/// <returns></returns>
			public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
			{
				//extents along X
				if (this.startPt.X < this.endPt.X)
				{
					entityLowerLeftPt.X = this.startPt.X;
					entityUpperRightPt.X = this.endPt.X;
				}
				else
				{
					entityUpperRightPt.X = this.startPt.X;
					entityLowerLeftPt.X = this.endPt.X;
				}
				//extents along Y
				if (this.startPt.Y < this.endPt.Y)
				{
					entityLowerLeftPt.Y = this.startPt.Y;
					entityUpperRightPt.Y = this.endPt.Y;
				}
				else
				{
					entityUpperRightPt.Y = this.startPt.Y;
					entityLowerLeftPt.Y = this.endPt.Y;
				}
				return true;
			}

			/// <summary>
			/// Overriden. Finds 3D extents of LORDERIALine.
			/// </summary>
			/// <param name="entityLowerLeftPt">Lower left point representing minimum of extents.</param>
			/// <param name="entityUpperRightPt">Upper right point representing maximum of extents.</param>
			/// <returns></returns>
			public override bool FindExtents3D(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
			{
				//extents along X
				if (this.startPt.X < this.endPt.X)
				{
					entityLowerLeftPt.X = this.startPt.X;
					entityUpperRightPt.X = this.endPt.X;
				}
				else
				{
					entityUpperRightPt.X = this.startPt.X;
					entityLowerLeftPt.X = this.endPt.X;
				}
				//extents along Y
				if (this.startPt.Y < this.endPt.Y)
				{
					entityLowerLeftPt.Y = this.startPt.Y;
					entityUpperRightPt.Y = this.endPt.Y;
				}
				else
				{
					entityUpperRightPt.Y = this.startPt.Y;
					entityLowerLeftPt.Y = this.endPt.Y;
				}
				//extents along Z
				if (this.startPt.Z < this.endPt.Z)
				{
					entityLowerLeftPt.Z = this.startPt.Z;
					entityUpperRightPt.Z = this.endPt.Z;
				}
				else
				{
					entityUpperRightPt.Z = this.startPt.Z;
					entityLowerLeftPt.Z = this.endPt.Z;
				}
				return true;

			}

			/// <summary>
			/// Overriden. Adds points of this LORDERIALine in proximityList.
			/// </summary>
			/// <param name="proximityList"></param>
			/// <returns></returns>
			public override ArrayList ADDProximityPoint(ArrayList proximityList)
			{
				proximityList.Add(this.startPt);
				proximityList.Add(this.endPt);

				return proximityList;
			}

			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData(info, context);
				info.AddValue("linestartpoint", this.startPt);
				info.AddValue("lineendpoint", this.endPt);
			}

			/// <summary>
			/// Protected constructor for deserializing LORDERIALine.
			/// </summary>
			/// <param name="info">Represents serialized data for object.</param>
			/// <param name="context">Provides information about serializing and deserializing context.</param>
			protected LORDERIALine(SerializationInfo info, StreamingContext context)
				: base(info, context)
			{
				// Older file versions leave both points null, so the transform methods would then
				// throw.
				if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					this.StartPoint = (LORDERIAPointEx)info.GetValue("linestartpoint", typeof(LORDERIAPointEx));
					this.EndPoint = (LORDERIAPointEx)info.GetValue("lineendpoint", typeof(LORDERIAPointEx));
				}
			}
		}

		public class NodePoint
		{
			//pointer to right child
			public NodePoint rC;
			//pointer to left-child
			public NodePoint lC;
			//point location
			public double X, Y;

			/// <summary>
			/// Added starts false only in the default constructor; the other constructor leaves it
			/// at the field default, which is also false.
			/// </summary>
			public bool added;

			//index of point in the polyline
			public int index;
			public EN_EntityType Type;
			public Extreme extreme;
			//default constructor
			public NodePoint()
			{
				this.rC = null;
				this.lC = null;
				this.added = false;
				this.Type = EN_EntityType.POINT;
			}

			public NodePoint(LORDERIAPointEx p, EN_EntityType type, int index, Extreme extreme)
			{
				this.rC = null;
				this.lC = null;
				this.X = p.X;
				this.Y = p.Y;
				this.index = index;
				this.Type = type;
				this.extreme = extreme;
			}
		}


		/// <summary>
		/// Defines abstraction for a Polyline object in DXF file.
		/// </summary>
		[Serializable()]
		public partial class LORDERIAPolyLine : LORDERIAEntity
		{
			/// <summary>
			/// Flag to indicate whether polyline is open or closed.
			/// </summary>
			private int plFlag;
			/// <summary>
			/// Starting width of polyline.
			/// </summary>
			private double startWidthVal;
			/// <summary>
			/// Ending width of polyline.
			/// </summary>
			private double endWidthVal;
			/// <summary>
			/// Curve type of the polyline.
			/// </summary>
			private int curveTypeVal;
			/// <summary>
			/// ArrayList of vertices of this polyline.
			/// </summary>
			private ArrayList verticesInfo;
			private double tolerance;

			/// <summary>
			/// Initializes a new instance of the <see cref="LORDERIAPolyLine"/>
			/// </summary>
			public LORDERIAPolyLine()
			{
				this.entityType = EN_EntityType.POLYLINE;
				this.plFlag = 0;
				this.startWidthVal = 0;
				this.endWidthVal = 0;
				this.curveTypeVal = 0;
				this.verticesInfo = new ArrayList();
				// Tolerance for the collinearity and vertical-edge tests; it is fixed here and not
				// copied by Clone or serialized.
				this.tolerance = 0.00001;
			}

			/// <summary>
			/// Gets/Sets flag value of this polyline.
			/// <remarks>0 indicates open polyline and 1 indicates closed polyline.</remarks>
			/// </summary>
			public int Flag
			{
				set
				{
					plFlag = value;
				}
				get
				{
					return plFlag;
				}
			}

			/// <summary>
			/// Gets/Sets start width to be used for this polyline.
			/// </summary>
			public double StartWidth
			{
				set
				{
					startWidthVal = value;
				}
				get
				{
					return startWidthVal;
				}
			}

			/// <summary>
			/// Gets/Sets end width to be used for this polyline.
			/// </summary>
			public double EndWidth
			{
				set
				{
					endWidthVal = value;
				}
				get
				{
					return endWidthVal;
				}
			}

			/// <summary>
			/// Gets/Sets curve type of polyline.
			/// </summary>
			public int CurveType
			{
				set
				{
					curveTypeVal = value;
				}
				get
				{
					return curveTypeVal;
				}
			}

			/// <summary>
			/// Getter method to Gets number of verices in this polyline.
			/// </summary>
			public int VerticesNo
			{
				get
				{
					int verticesNum = 0;
					if (this.verticesInfo != null)
					{
						verticesNum = this.verticesInfo.Count;
					}
					return verticesNum;
				}
			}

			/// <summary>
			/// Operator to access a vertex at the given index.
			/// </summary>
			public LORDERIAVertex this[int index]
			{
				get
				{
					// Out-of-range indices or a null list return null instead of throwing.
					if ((index >= 0) && (this.verticesInfo != null) && (index <= (this.verticesInfo.Count - 1)))
					{
						return (LORDERIAVertex)(this.verticesInfo[index]);
					}
					else
					{
						return null;
					}
				}
			}

			/// <summary>
			/// Gets ArrayList containing vertices of this polyline.
			/// </summary>
			public ArrayList VerticesAray
			{
				get
				{
					ArrayList vertices;
					if (this.verticesInfo != null)
					{
						// The live list is returned, so changes by the caller alter this polyline.
						vertices = this.verticesInfo;
					}
					else
					{
						vertices = null;
					}
					return vertices;
				}
			}

			/// <summary>
			/// Adds a vertex to this polyline.
			/// </summary>
			/// <param name="vertex">New LORDERIAVertex to be added to this polyline.</param>
			public void AddVertex(ref LORDERIAVertex vertex)
			{
				if (this.verticesInfo != null)
				{
					this.verticesInfo.Add(vertex);
				}
			}

			/// <summary>
			/// Overriden. Rotates each vertex of this polyline entity according to the given angle.
			/// </summary>
			/// <param name="angle"></param>
			public override void SetNewAngle(double angle)
			{
				if (this.verticesInfo != null)
				{
					int length = this.verticesInfo.Count;

					for (int i = 0; i < length; i++)
					{
						this[i].Vertex.SetNewAngle(angle);
					}
				}
			}

			/// <summary>
			/// Overriden. Translates each vertex of this polyline according to base and insert points.
			/// </summary>
			/// <param name="BasePos"></param>
			/// <param name="InsertPos"></param>
			public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
			{
				if (this.verticesInfo != null)
				{
					int length = this.verticesInfo.Count;
					for (int i = 0; i < length; i++)
					{
						this[i].Vertex.SetNewPos(BasePos, InsertPos);
					}
				}
			}

			/// <summary>
			/// Overriden. Scales each vertex of this polyline according to scale factor.
			/// </summary>
			/// <param name="ScaleFacX"></param>
			/// <param name="ScaleFacY"></param>
			public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
			{
				if (verticesInfo != null)
				{
					int length = this.verticesInfo.Count;
					for (int i = 0; i < length; i++)
					{
						this[i].Vertex.SetNewScaleFac(ScaleFacX, ScaleFacY);
					}
				}
			}

			/// <summary>
			/// Overriden. Finds 2D extents of the LORDERIAPolyline.
			/// </summary>
			/// <param name="entityLowerLeftPt">Lower left point representing minimum of extents.</param>
			/// <param name="entityUpperRightPt">Upper right point representing maximum of extents.</param>
			/// <returns></returns>
			public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
			{
				// A null verticesInfo counts as empty, as in the indexer and VerticesNo.
				if (this.verticesInfo != null && this.verticesInfo.Count > 0)
				{
					entityLowerLeftPt.X = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.X;
					entityLowerLeftPt.Y = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.Y;
					entityUpperRightPt.X = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.X;
					entityUpperRightPt.Y = ((LORDERIAVertex)this.verticesInfo[0]).Vertex.Y;

					foreach (LORDERIAVertex p in this.verticesInfo)
					{
						entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, p.Vertex.X);
						entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, p.Vertex.Y);
						entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, p.Vertex.X);
						entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, p.Vertex.Y);
					}
				}
				// False for an empty polyline, in which case the passed points are left unchanged.
				return (this.verticesInfo != null && this.verticesInfo.Count > 0);
			}

			/// <summary>
			/// Overriden. Adds points of this LORDERIAPolyLine in proximityList.
			/// </summary>
			/// <param name="proximityList"></param>
			/// <returns></returns>
			public override ArrayList ADDProximityPoint(ArrayList proximityList)
			{
				foreach (LORDERIAVertex vert in this.VerticesAray)
				{
					proximityList.Add(vert.Vertex);
				}

				// The base implementation runs after this polyline's vertex points have been
				// added.
				return base.ADDProximityPoint(proximityList);

			}

			/// <summary>
			/// Overriden. Returns a deep copy of this LORDERIAPolyline.
			/// </summary>
			/// <returns></returns>
			public override Object Clone()
			{
				LORDERIAPolyLine newEntity = new LORDERIAPolyLine();
				this.CopyEntityFields(newEntity);
				newEntity.Flag = this.plFlag;
				newEntity.StartWidth = this.startWidthVal;
				newEntity.EndWidth = this.endWidthVal;
				newEntity.CurveType = this.curveTypeVal;
				if (this.verticesInfo != null)
				{
					// A fresh LORDERIAVertex clone of each vertex is added, so the copy shares no
					// vertex objects with this polyline.
					double vertexCount = this.verticesInfo.Count;
					for (int i = 0; i < vertexCount; i++)
					{
						LORDERIAVertex newVertex = (LORDERIAVertex)((LORDERIAVertex)this.verticesInfo[i]).Clone();
						newEntity.AddVertex(ref newVertex);
					}
				}
				return newEntity;
			}

			/// <summary>
			/// Checks if the given point lies inside the polygon created by passing verticesInfo.
			/// </summary>
			/// <param name="targetPt">Target point to be checked.</param>
			/// <returns>True if the point lies inside the polygon, false otherwise.</returns>
			public bool IsPointInsidePolygon(LORDERIAPointEx targetPt)
			{
				int intersectionCount = 0;
				// Starting from the last vertex makes the closing edge back to vertex 0 part of
				// the test; an empty vertex list throws here.
				LORDERIAPointEx startPt = ((LORDERIAVertex)this.verticesInfo[this.verticesInfo.Count - 1]).Vertex;
				for (int i = 0; i < this.VerticesNo; i++)
				{
					LORDERIAPointEx endPt;

					endPt = ((LORDERIAVertex)this.verticesInfo[i]).Vertex;
					//If targetY is not in between element's end points don't calculate intersection point
					if ((targetPt.Y - startPt.Y) * (targetPt.Y - endPt.Y) <= 0)
					{
						double diffY = endPt.Y - startPt.Y;
						double diffX = endPt.X - startPt.X;
						// Horizontal edges make diffY zero; the division then gives infinity or
						// NaN and the range test below rejects the edge.
						double intersectionPointX = (targetPt.Y - startPt.Y) * (diffX / diffY) + startPt.X;
						// Only crossings on the edge and at or to the right of the target are
						// counted, a ray cast toward positive X.
						if ((intersectionPointX - startPt.X) * (intersectionPointX - endPt.X) <= 0 && intersectionPointX >= targetPt.X)
						{
							double tanVal = Math.Atan2((endPt.Y - startPt.Y), (endPt.X - startPt.X));
							// Upward edges skip a hit exactly at their start vertex and downward
							// edges skip a hit at their end vertex, so a ray through a shared
							// vertex counts once; horizontal edges, whose angle is 0 or PI, are
							// never counted.
							if (tanVal > 0 && tanVal < Math.PI)
							{
								if (!(intersectionPointX == startPt.X && targetPt.Y == startPt.Y))
								{
									intersectionCount++;
								}
							}
							else if (tanVal < 0 && tanVal > -Math.PI)
							{
								if (!(intersectionPointX == endPt.X && targetPt.Y == endPt.Y))
								{
									intersectionCount++;
								}
							}
						}
					}
					startPt = endPt;
				}
				// An odd number of crossings means inside.
				return ((intersectionCount % 2) == 1);
			}

			/// <summary>
			/// Converts LORDERIAEllipse entity to LORDERIAPolyLine entity.
			/// </summary>
			/// <param name="ety">LORDERIAEllipse entity to be converted.</param>
			/// <returns>LORDERIAPolyLine converted entity.</returns>
			private LORDERIAPolyLine ArcToPolyLine(LORDERIAEllipse ety)
			{
				LORDERIAPolyLine polyLine = new LORDERIAPolyLine();
				LORDERIAPointEx center = ety.CenterPoint;
				// EndMajorPoint is taken as the major-axis endpoint relative to the center, so its
				// length is the semimajor axis.
				double majorDist = Math.Abs(Math.Sqrt(Math.Pow(ety.EndMajorPoint.X, 2) + Math.Pow(ety.EndMajorPoint.Y, 2)));
				//major is semimajor axis and minor is semiminor axis
				double minorDist = majorDist * ety.RatioMinorMajor;
				//angle through which ellipse is rotated, 2PI is added to avoid negative angles
				double rotationAngle = (2 * Math.PI + Math.Atan2(ety.EndMajorPoint.Y, ety.EndMajorPoint.X)) % (2 * Math.PI);
				double startParam = ety.StartParam;
				double endParam = ety.EndParam;
				LORDERIAVertex startVertex = new LORDERIAVertex();
				//formula for a point on ellipse is (x,y) = (centerX + major*cost*cosangle - minor*sint*sinangle, centerY + major*cost*sinangle + minor*sint*cosangle)
				startVertex.Vertex.X = center.X + majorDist * Math.Cos(startParam) * Math.Cos(rotationAngle) - minorDist * Math.Sin(startParam) * Math.Sin(rotationAngle);
				startVertex.Vertex.Y = center.Y + majorDist * Math.Cos(startParam) * Math.Sin(rotationAngle) + minorDist * Math.Sin(startParam) * Math.Cos(rotationAngle);
				polyLine.AddVertex(ref startVertex);
				// A span of a full turn or more is reduced to one turn starting at the normalized
				// start parameter, so the arc is drawn once.
				if (Math.Abs(ety.EndParam - ety.StartParam) >= 2 * Math.PI)
				{
					//normalize params between 0 and 2PI
					startParam = ety.StartParam % (2 * Math.PI) < 0 ? 2 * Math.PI + ety.StartParam % (2 * Math.PI) : ety.StartParam % (2 * Math.PI);
					endParam = ety.EndParam > ety.StartParam ? startParam + 2 * Math.PI : ety.EndParam % (2 * Math.PI) < 0 ? 2 * Math.PI + ety.EndParam % (2 * Math.PI) : ety.EndParam % (2 * Math.PI);
				}
				// An end below the start means the arc wraps past zero; adding 2PI keeps the sweep
				// increasing, e.g. start 5.5, end 0.5 gives end 0.5 + 2PI.
				endParam = endParam < startParam ? 2 * Math.PI + endParam : endParam;
				// Fixed step of 50 degrees in parameter; points are added while a full step fits
				// before the end, and the end point is always added after the loop.
				double increment = 0.8726646259971648;
				while (startParam < endParam && startParam + increment < endParam)
				{
					startParam += increment;
					startVertex = new LORDERIAVertex();
					startVertex.Vertex.X = center.X + majorDist * Math.Cos(startParam) * Math.Cos(rotationAngle) - minorDist * Math.Sin(startParam) * Math.Sin(rotationAngle);
					startVertex.Vertex.Y = center.Y + majorDist * Math.Cos(startParam) * Math.Sin(rotationAngle) + minorDist * Math.Sin(startParam) * Math.Cos(rotationAngle);
					polyLine.AddVertex(ref startVertex);
				}

				startVertex = new LORDERIAVertex();
				startVertex.Vertex.X = center.X + majorDist * Math.Cos(endParam) * Math.Cos(rotationAngle) - minorDist * Math.Sin(endParam) * Math.Sin(rotationAngle);
				startVertex.Vertex.Y = center.Y + majorDist * Math.Cos(endParam) * Math.Sin(rotationAngle) + minorDist * Math.Sin(endParam) * Math.Cos(rotationAngle);
				//add end vertex to polyline
				polyLine.AddVertex(ref startVertex);
				return polyLine;
			}

			/// <summary>
			/// Removes collinear and close points from the verticesInfo.
			/// </summary>
			public void RemoveCollinearAndClose()
			{
				int index = 0;
				// When b is removed the index stays put, so the new triple through the same a is
				// tested again; a long straight run shrinks down to its two ends.
				while (index < this.VerticesNo - 2)
				{
					LORDERIAVertex a = (LORDERIAVertex)this.verticesInfo[index];
					LORDERIAVertex b = (LORDERIAVertex)this.verticesInfo[index + 1];
					LORDERIAVertex c = (LORDERIAVertex)this.verticesInfo[index + 2];

					double area = DXFTools.LORDERIAUtility.CrossProduct(a.Vertex.X, a.Vertex.Y, b.Vertex.X, b.Vertex.Y, c.Vertex.X, c.Vertex.Y);
					// A cross product near zero means a, b and c are collinear or b lies within
					// tolerance of them, so b adds no shape.
					if (DXFTools.LORDERIAUtility.DoubleEQ(area, 0, tolerance))
					{
						this.verticesInfo.Remove(b);
					}
					else
					{
						index++;
					}
				}
				// These two checks treat the polyline as closed and test the wrap-around corners,
				// and the method then forces Flag to 1; it needs at least three vertices left, or
				// the indexing throws.
				LORDERIAVertex d = (LORDERIAVertex)this.verticesInfo[this.VerticesNo - 2];
				LORDERIAVertex e = (LORDERIAVertex)this.verticesInfo[this.VerticesNo - 1];
				LORDERIAVertex f = (LORDERIAVertex)this.verticesInfo[0];
				double area1 = DXFTools.LORDERIAUtility.CrossProduct(d.Vertex.X, d.Vertex.Y, e.Vertex.X, e.Vertex.Y, f.Vertex.X, f.Vertex.Y);
				if (DXFTools.LORDERIAUtility.DoubleEQ(area1, 0.0, tolerance))
				{
					this.verticesInfo.Remove(e);
				}
				d = (LORDERIAVertex)this.verticesInfo[this.VerticesNo - 1];
				e = (LORDERIAVertex)this.verticesInfo[0];
				f = (LORDERIAVertex)this.verticesInfo[1];
				area1 = DXFTools.LORDERIAUtility.CrossProduct(d.Vertex.X, d.Vertex.Y, e.Vertex.X, e.Vertex.Y, f.Vertex.X, f.Vertex.Y);
				if (DXFTools.LORDERIAUtility.DoubleEQ(area1, 0, tolerance))
				{
					this.verticesInfo.Remove(e);
				}
				if (this.Flag != 1)
				{
					this.Flag = 1;
				}
			}

			/// <summary>
			/// Calculates area of the polygon.
			/// </summary>
			/// <returns>Area of the polygon.</returns>
			public double PolygonArea()
			{
				double area = 0;
				for (int i = 0; i < this.VerticesNo; i++)
				{
					// The modulo makes the last vertex pair with vertex 0, closing the polygon in
					// the shoelace sum.
					int next = (i + 1) % this.VerticesNo;
					area += ((LORDERIAVertex)this.verticesInfo[i]).Vertex.X * ((LORDERIAVertex)this.verticesInfo[next]).Vertex.Y;
					area -= ((LORDERIAVertex)this.verticesInfo[i]).Vertex.Y * ((LORDERIAVertex)this.verticesInfo[next]).Vertex.X;
				}
				// The shoelace area is signed: positive for counterclockwise order and negative
				// for clockwise, which the offset code uses to compare winding.
				return area / 2;
			}

			/// <summary>
			/// Removes self intersection points if any in the polyline.
			/// </summary>
			/// <param name="tmpList1">List containing vertexs of polygon after self intersection points removal.</param>
			/// <returns>True if self intersection point removed, false otherwise.</returns>
			public bool RemoveSelfIntersections(out ArrayList tmpList1)
			{
				bool selfIntersect = false;
				LORDERIAPointEx interPt = new LORDERIAPointEx();
				ArrayList sortList = new ArrayList();
				tmpList1 = new ArrayList();
				SortByBoundingBoxOfEdges(sortList);
				for (int i = 0; i < sortList.Count; i++)
				{
					PolyLineEdge poly1 = (PolyLineEdge)sortList[i];
					double min1 = Math.Min(poly1.StartPoint.X, poly1.EndPoint.X);
					double max1 = Math.Max(poly1.StartPoint.X, poly1.EndPoint.X);
					bool detect = true;
					// Only INNER intersections are recorded, so edges meeting at shared vertices,
					// including adjacent polygon edges, add no points.
					for (int j = i + 1; j < sortList.Count && detect; j++)
					{
						PolyLineEdge poly2 = (PolyLineEdge)sortList[j];
						double polymin1 = Math.Min(poly2.StartPoint.X, poly2.EndPoint.X);
						// Edges are sorted by their bounding box, so once an edge starts beyond
						// the x-range of poly1 no later edge can overlap it and the inner scan
						// stops.
						if ((polymin1 - min1) * (polymin1 - max1) <= 0)
						{
							LORDERIAPointEx p_i_target = poly1.StartPoint;
							LORDERIAPointEx p_j_target = poly1.EndPoint;
							LORDERIAPointEx p_j = poly2.StartPoint;
							LORDERIAPointEx p_k = poly2.EndPoint;

							if (DXFTools.LORDERIAUtility.CheckLineIntersection(p_i_target, p_j_target, p_j, p_k, interPt) == EN_IntersectionPoint.INNER)
							{
								LORDERIAVertex inpt = new LORDERIAVertex();
								inpt.Vertex = (LORDERIAPointEx)interPt.Clone();
								EdgeVertex edgeVertex = new EdgeVertex();
								edgeVertex.Vertex = inpt;
								// The intersection vertex belongs after the start vertex of each
								// crossing edge, hence StartIndex + 1; one copy is kept per edge
								// so each edge gets its own insertion.
								edgeVertex.Index = poly1.StartIndex + 1;
								edgeVertex.Edge = poly1;
								tmpList1.Add(edgeVertex);
								inpt = new LORDERIAVertex();
								inpt.Vertex = (LORDERIAPointEx)interPt.Clone();
								edgeVertex = new EdgeVertex();
								edgeVertex.Vertex = inpt;
								edgeVertex.Index = poly2.StartIndex + 1;
								edgeVertex.Edge = poly2;
								tmpList1.Add(edgeVertex);
								if (!selfIntersect)
								{
									selfIntersect = true;
								}
							}
						}
						else
						{
							detect = false;
						}
					}
				}
				EdgeVertexComparer comparer = new EdgeVertexComparer();
				tmpList1.Sort(comparer);
				int count = 0;
				foreach (EdgeVertex edgeVertex in tmpList1)
				{
					// Each insert shifts every later index by one, so the running count is added
					// to keep the edge-relative indices computed before any insertion valid; this
					// only holds because the list was sorted by the comparer above.
					this.verticesInfo.Insert(edgeVertex.Index + count, edgeVertex.Vertex);
					count++;
				}
				sortList.Clear();
				this.ConvertToLineList(sortList);
				HalfEdgeStructure halfEdgeStructure = new HalfEdgeStructure(sortList);

				tmpList1.Clear();
				// After insertion the half-edge structure walks the arrangement of edges meeting
				// at the intersection points and returns the separate loops into tmpList1, which
				// is reused as the output list.
				halfEdgeStructure.GetPolygons(tmpList1, selfIntersect);
				// The area is taken after the intersection points were inserted into this
				// polyline, so the sign reflects the augmented vertex list.
				double originalArea = this.PolygonArea();
				for (int i = 0; i < tmpList1.Count; i++)
				{
					LORDERIAPolyLine polyLine = (LORDERIAPolyLine)tmpList1[i];
					if (originalArea * polyLine.PolygonArea() < 0)
					{
						// Every split polygon is reversed to share the winding sign of the
						// original, so inward and outward offsets keep a consistent direction; a
						// zero original area leaves all pieces unchanged.
						polyLine.verticesInfo.Reverse();
					}
				}
				return selfIntersect;
			}

			/// <summary>
			/// Sorts edges by bounding box of edges.
			/// </summary>
			/// <param name="edgeList">List containing edges to be sorted.</param>
			private void SortByBoundingBoxOfEdges(ArrayList edgeList)
			{
				//directional flag
				for (int i = 0; i < this.VerticesNo - 1; i++)
				{
					PolyLineEdge polyLineEdge = new PolyLineEdge();
					polyLineEdge.StartPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[i]).Vertex.Clone();
					polyLineEdge.EndPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[i + 1]).Vertex.Clone();
					polyLineEdge.StartIndex = i;
					// Edges whose X ends differ by no more than the tolerance are treated as
					// vertical, with up or down set by Y.
					if (DXFTools.LORDERIAUtility.DoubleEQ(polyLineEdge.StartPoint.X, polyLineEdge.EndPoint.X, tolerance))
					{
						if (polyLineEdge.StartPoint.Y > polyLineEdge.EndPoint.Y)
						{
							polyLineEdge.Direction = EN_EdgeDirection.PARALLELDOWN;
						}
						else
						{
							polyLineEdge.Direction = EN_EdgeDirection.PARALLELUP;
						}
					}
					else
					{
						if (polyLineEdge.StartPoint.X < polyLineEdge.EndPoint.X)
						{
							polyLineEdge.Direction = EN_EdgeDirection.INCREASING;
						}
						else
						{
							polyLineEdge.Direction = EN_EdgeDirection.DECREASING;
						}
					}


					edgeList.Add(polyLineEdge);
				}
				// The closing edge is only added for closed polylines, from the last vertex back
				// to vertex 0, with StartIndex set to the last vertex.
				if (this.Flag == 1)
				{
					PolyLineEdge polyLineEdge = new PolyLineEdge();
					polyLineEdge.StartPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[this.VerticesNo - 1]).Vertex.Clone();
					polyLineEdge.EndPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[0]).Vertex.Clone();
					polyLineEdge.StartIndex = this.VerticesNo - 1;
					// The closing edge compares X exactly rather than within the tolerance, so a
					// near-vertical closing edge is labelled increasing or decreasing.
					if (polyLineEdge.StartPoint.X > polyLineEdge.EndPoint.X)
					{
						polyLineEdge.Direction = EN_EdgeDirection.DECREASING;
					}
					else
					{
						if (polyLineEdge.StartPoint.X < polyLineEdge.EndPoint.X)
						{
							polyLineEdge.Direction = EN_EdgeDirection.INCREASING;
						}
						else
						{
							if (polyLineEdge.StartPoint.Y > polyLineEdge.EndPoint.Y)
							{
								polyLineEdge.Direction = EN_EdgeDirection.PARALLELDOWN;
							}
							else
							{
								polyLineEdge.Direction = EN_EdgeDirection.PARALLELUP;
							}
						}
					}

					edgeList.Add(polyLineEdge);
				}
				EdgeComparer comparer = new EdgeComparer();
				// Sorting lets the sweep in RemoveSelfIntersections stop the inner scan at the
				// first edge past the current x-range.
				edgeList.Sort(comparer);
			}

			/// <summary>
			/// Converts polyline to line list.
			/// </summary>
			/// <param name="lineList">List of lines to be converted.</param>
			private void ConvertToLineList(ArrayList lineList)
			{
				for (int i = 0; i < this.VerticesNo - 1; i++)
				{
					LORDERIALine poly = new LORDERIALine()
					{
						StartPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[i]).Vertex.Clone(),
						EndPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[i + 1]).Vertex.Clone()
					};
					lineList.Add(poly);
				}
				// A closed polyline adds the closing segment as a PolyLineEdge while the other
				// segments are LORDERIALine objects, so the list mixes both types.
				if (this.Flag == 1)
				{
					PolyLineEdge line = new PolyLineEdge()
					{
						StartPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[this.VerticesNo - 1]).Vertex.Clone(),
						EndPoint = (LORDERIAPointEx)((LORDERIAVertex)this.verticesInfo[0]).Vertex.Clone()
					};
					lineList.Add(line);
				}
			}

			/// <summary>
			/// Detects valid polygons from offset list.
			/// </summary>
			/// <param name="offsetList">List containing offset polygons.</param>
			/// <param name="count">Starting index of polygon candidate for removal in offsetList.</param>
			private void DetectValidPolygons(ArrayList offsetList, int count)
			{
				// The reference is the polygon with the most vertices, not the largest area; a tie
				// keeps the earliest one.
				LORDERIAPolyLine maxPoly = (LORDERIAPolyLine)offsetList[count];
				for (int i = count; i < offsetList.Count; i++)
				{
					LORDERIAPolyLine poly = (LORDERIAPolyLine)offsetList[i];
					//polygon with the most vertices is taken as reference
					if (poly.verticesInfo.Count > maxPoly.verticesInfo.Count)
					{
						maxPoly = poly;
					}
				}
				double polyMaxArea = Math.Abs(maxPoly.PolygonArea());
				//this value is an optimal threshold value for removing small polygons
				for (int i = count; i < offsetList.Count; i++)
				{
					LORDERIAPolyLine poly = (LORDERIAPolyLine)offsetList[i];
					double tempArea = Math.Abs(poly.PolygonArea());
					// Polygons smaller than 15% of the reference polygon's absolute area are
					// dropped; for example with a reference area of 200, anything under 30 is
					// removed.
					if (tempArea < polyMaxArea * 0.15)
					{
						offsetList.RemoveAt(i);
						// The index steps back after RemoveAt so the element moved into this slot
						// is still checked.
						i--;
					}
				}
			}

			/// <summary>
			/// Calculates offset of the polygon according to the given offset value.
			/// </summary>
			/// <param name="offsetVal">Offset value to be used for offsetting.</param>
			/// <param name="offsetList">List of polygons created as a result of offsetting.</param>
			/// <returns>True if offset calculation is successful, false otherwise.</returns>
			private bool CalculateOffset(double offsetVal, ArrayList offsetList)
			{
				// A negative offset value selects the inward offset and zero or positive values
				// select the outward offset.
				if (offsetVal < 0)
				{
					this.CalculateInwardOffset(offsetVal, offsetList);
				}
				else
				{
					this.CalculateOutwardOffset(offsetVal, offsetList);
				}
				return (offsetList.Count != 0);
			}

			/// <summary>
			/// Calculates inward offset of the polygon according to the given offset value.
			/// </summary>
			/// <param name="offsetVal">Offset value to be used for offsetting.</param>
			/// <param name="offsetList">List of polygons created as a result of offsetting.</param>
			private void CalculateInwardOffset(double offsetVal, ArrayList offsetList)
			{
				// The clone is taken before RemoveCollinearAndClose changes this polyline, so
				// intersections are found on the untrimmed outline while offsetting runs from the
				// trimmed one.
				LORDERIAPolyLine origPoly = (LORDERIAPolyLine)this.Clone();
				// Count marks where this call starts appending, so DetectValidPolygons only
				// filters polygons added here and leaves earlier entries in offsetList alone.
				int count = offsetList.Count;
				this.RemoveCollinearAndClose();
				ArrayList tmpList1;
				int startIndex;
				// When the outline was split, the first loop returned is skipped and only the
				// remaining loops are offset; the same rule is applied to the offset result below.
				if (!origPoly.RemoveSelfIntersections(out tmpList1))
				{
					startIndex = 0;
				}
				else
				{
					startIndex = 1;
				}
				for (int i = startIndex; i < tmpList1.Count; i++)
				{
					LORDERIAPolyLine polyLine = (LORDERIAPolyLine)tmpList1[i];
					LORDERIAPolyLine newPoly = this.CalculateOffsetPolyLine(polyLine, offsetVal);
					//finding self intersection points
					ArrayList tmpList2;
					if (!newPoly.RemoveSelfIntersections(out tmpList2))
					{
						startIndex = 0;
					}
					else
					{
						startIndex = 1;
					}
					for (int j = startIndex; j < tmpList2.Count; j++)
					{
						offsetList.Add(tmpList2[j]);
					}
				}
				if (offsetList.Count > count)
					this.DetectValidPolygons(offsetList, count);
			}

			/// <summary>
			/// Calculates outward offset of the polygon according to the given offset value.
			/// </summary>
			/// <param name="offsetVal">Offset value to be used for offsetting.</param>
			/// <param name="offsetList">List of polygons created as a result of offsetting.</param>
			private void CalculateOutwardOffset(double offsetVal, ArrayList offsetList)
			{
				LORDERIAPolyLine poly1 = (LORDERIAPolyLine)this.Clone();
				this.RemoveCollinearAndClose();
				ArrayList simpleLoops;
				//finding self intersection points
				poly1.RemoveSelfIntersections(out simpleLoops);
				foreach (LORDERIAPolyLine poly in simpleLoops)
				{
					LORDERIAPolyLine newPoly = this.CalculateOffsetPolyLine(poly, offsetVal);
					//finding self intersection points
					ArrayList offsetLoops;
					newPoly.RemoveSelfIntersections(out offsetLoops);
					// Only the first loop of each offset result is kept, so an empty offsetLoops would
					// throw here.
					offsetList.Add(offsetLoops[0]);
				}
			}
		}

	}
}
