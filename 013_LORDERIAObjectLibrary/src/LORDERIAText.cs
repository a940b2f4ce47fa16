/*
 * Holds a text entity on top of the polyline type: two alignment points, justification codes,
 * rotation and oblique angles, height, width factor, thickness, the string, a style name and its
 * own vertex list. Rotation, move and scale act only on the two alignment points, plus the
 * rotation angle or height. FindExtents is computed from the vertex list instead. Serialization
 * writes the text fields and vertices before the base polyline fields. Clone makes a separate copy
 * of each vertex.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;
namespace LORDERIA.ObjectLibrary
{
	[Serializable()]
	public class LORDERIAText : LORDERIAPolyLine
	{
		private LORDERIAPointEx	frstAllignPt;
		private int		horzTxtJustification;
		private double		obliqAngleVal;
		private double		rotationAngle;
		private LORDERIAPointEx	scndAllignPt;
		private int		txtGenerationFlag;
		private double		txtHeight;
		private string		txtString;
		private string		txtStyleName;
		private double		txtThickness;
		private int		vertTxtJustification;
		private double		xWidthFactor;
		private LORDERIAPointEx	vtexPt;
		/// <summary>
		/// Set to an empty list by the public constructor and to the stored list on
		/// deserialization; AddVertex ignores vertices while it is null.
		/// </summary>
		protected ArrayList	verticesInfo = null;

		
		public LORDERIAText()
		{
			entityType=EN_EntityType.TEXT;
			frstAllignPt=new LORDERIAPointEx();
			scndAllignPt=new LORDERIAPointEx();
			txtThickness=0;
			txtHeight=0;
			xWidthFactor=1.0;
			rotationAngle=0.0;
			obliqAngleVal=0.0;
			txtGenerationFlag=0;
			horzTxtJustification=0;
			vertTxtJustification=0;
			txtString=null;
			txtStyleName="standard";
			vtexPt=new LORDERIAPointEx();
			verticesInfo= new System.Collections.ArrayList();
		}

		/// <summary>
		/// vtexPt is never serialized, so after a load it is always a fresh point and any earlier
		/// value is gone.
		/// </summary>
		protected LORDERIAText(SerializationInfo info, StreamingContext context):base(info,context)
		{
			frstAllignPt=(LORDERIAPointEx)info.GetValue("textFAP",typeof(LORDERIAPointEx));
			horzTxtJustification=info.GetInt32("textHTJ");
			obliqAngleVal=info.GetDouble("textOAV");
			rotationAngle=info.GetDouble("textRA");
			scndAllignPt=(LORDERIAPointEx)info.GetValue("textSAP",typeof(LORDERIAPointEx));
			txtGenerationFlag=info.GetInt32("textGF");
			txtHeight=info.GetDouble("textH");
			txtString=info.GetString("textS");
			txtStyleName=info.GetString("textSN");
			txtThickness=info.GetDouble("textT");		
			vertTxtJustification=info.GetInt32("textVTJ");
			xWidthFactor=info.GetDouble("textWF");
			vtexPt=new LORDERIAPointEx();
			verticesInfo=(ArrayList)info.GetValue("polyVertices",typeof(ArrayList));
		}
		
		/// <summary>
		/// The text keys and the vertex list are added before the base polyline writes its own
		/// values into the same SerializationInfo.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("textFAP",frstAllignPt);
			info.AddValue("textHTJ",horzTxtJustification);

			info.AddValue("textOAV",obliqAngleVal);
			info.AddValue("textRA",rotationAngle);
			info.AddValue("textSAP",scndAllignPt);
			info.AddValue("textGF",txtGenerationFlag);
		
			info.AddValue("textH",txtHeight);
			info.AddValue("textS",txtString);
			info.AddValue("textSN",txtStyleName);
			info.AddValue("textT",txtThickness);
		
			info.AddValue("textVTJ",vertTxtJustification);
			info.AddValue("textWF",xWidthFactor);
			info.AddValue("polyVertices",verticesInfo);
			base.GetObjectData(info,context);	
		}

		/// <summary>
		/// The new entity's constructor gives it an empty vertex list, which AddVertex below relies
		/// on.
		/// </summary>
		public override object Clone()
		{
			LORDERIAText txtEntity=new LORDERIAText();
			this.CopyEntityFields(txtEntity);

			txtEntity.FirstAllignPt=(LORDERIAPointEx)(this.FirstAllignPt.Clone());
			txtEntity.SecndAllignPt=(LORDERIAPointEx)(this.SecndAllignPt.Clone());
			txtEntity.TextHeight=this.TextHeight;
			txtEntity.XWidthFac=this.XWidthFac;
			txtEntity.RotAngle=this.RotAngle;
			txtEntity.ObliqAngle=this.ObliqAngle;	
			txtEntity.txtThickness=this.txtThickness;
			txtEntity.TextGenerationFlag=this.txtGenerationFlag;
			txtEntity.HorzTextJust=this.HorzTextJust;
			txtEntity.VertTextJust=this.VertTextJust;
			txtEntity.TextString=this.TextString;
			txtEntity.TextStyle=this.TextStyle;
			txtEntity.Vertex=(LORDERIAPointEx)(this.vtexPt.Clone());

			// Each vertex is cloned on its own, so moving a vertex in the copy leaves this entity
			// untouched.
			if(this.verticesInfo != null)
			{
				double verTexCount=verticesInfo.Count;
				for(int vertexindex=0;vertexindex<(verTexCount );vertexindex++)
				{
					LORDERIAVertex cloneVertex=(LORDERIAVertex)((LORDERIAVertex)(verticesInfo[vertexindex])).Clone();
					txtEntity.AddVertex(ref cloneVertex);
				}
			}						
			return txtEntity;
		}

		/// <summary>
		/// Each vertex's point is added to the caller's list before the base adds its own points.
		/// </summary>
		public override System.Collections.ArrayList ADDProximityPoint(System.Collections.ArrayList proximityList)
		{
			foreach(LORDERIAVertex tempVertex in VerticesAray)
			{
				proximityList.Add(tempVertex.Vertex);
			}

			return base.ADDProximityPoint(proximityList);
		}


		public void AddVertex(ref LORDERIAVertex vertex)
		{
			if(verticesInfo != null)
			{
				verticesInfo.Add(vertex);
			}
		}

		/// <summary>
		/// Seeds both corners from the first vertex, then widens them; vertices (1,5) and (3,2)
		/// give lower-left (1,2) and upper-right (3,5).
		/// </summary>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			if(verticesInfo.Count>0)
			{
				entityLowerLeftPt.X=((LORDERIAVertex)verticesInfo[0]).Vertex.X;
				entityLowerLeftPt.Y=((LORDERIAVertex)verticesInfo[0]).Vertex.Y;
				entityUpperRightPt.X=((LORDERIAVertex)verticesInfo[0]).Vertex.X;
				entityUpperRightPt.Y=((LORDERIAVertex)verticesInfo[0]).Vertex.Y;

				foreach(LORDERIAVertex tempVertex in verticesInfo)
				{
					entityLowerLeftPt.X=Math.Min(entityLowerLeftPt.X,tempVertex.Vertex.X);
					entityLowerLeftPt.Y=Math.Min(entityLowerLeftPt.Y,tempVertex.Vertex.Y);

					entityUpperRightPt.X=Math.Max(entityUpperRightPt.X,tempVertex.Vertex.X);
					entityUpperRightPt.Y=Math.Max(entityUpperRightPt.Y,tempVertex.Vertex.Y);

				}
			}

			// False means there were no vertices and the caller's points were left untouched.
			return (verticesInfo.Count>0);

		}

		/// <summary>
		/// Turns both alignment points and adds the angle to the rotation. The vertices stay where
		/// they were.
		/// </summary>
		public override void SetNewAngle(double angle)
		{
			frstAllignPt.SetNewAngle(angle);
			scndAllignPt.SetNewAngle(angle);
			// The rotation adds up without wrapping, so 350 plus 20 is stored as 370.
			RotAngle=RotAngle+angle;
		}
		/// <summary>
		/// Moves both alignment points; the vertices are not moved.
		/// </summary>
		public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
			frstAllignPt.SetNewPos(BasePos,InsertPos);
			scndAllignPt.SetNewPos(BasePos,InsertPos);
		}

		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			frstAllignPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			scndAllignPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			// Only the height follows the Y factor: a height of 2.5 scaled by 2 becomes 5, while
			// the width factor is unchanged.
			TextHeight=TextHeight*ScaleFacY;
		}


		[Browsable(false)]
		public LORDERIAPointEx FirstAllignPt
		{
			get{return frstAllignPt;}
			set{frstAllignPt=value;}
		}

		[Browsable(false)]
		public int HorzTextJust
		{
			get{return horzTxtJustification;}
			set{horzTxtJustification=value;}
		}

		/// <summary>
		/// Set by the AI reader for text whose last rotation angle was negative.
		/// </summary>
		[Browsable(false)]
		public bool UsePascalTextConvention { get; set; }

		[Browsable(false)]
		public double ObliqAngle
		{
			get{return obliqAngleVal;}
			set{obliqAngleVal=value;}
		}

		[Browsable(false)]
		public double RotAngle
		{
			get{return rotationAngle;}
			set{rotationAngle=value;}
		}


		[Browsable(false)]
		public LORDERIAPointEx SecndAllignPt
		{
			get{return scndAllignPt;}
			set{scndAllignPt=value;}
		}

		[Browsable(false)]
		public int TextGenerationFlag
		{
			get{return txtGenerationFlag;}
			set{txtGenerationFlag=value;}
		}

		[Browsable(false)]
		public double TextHeight
		{
			get{return txtHeight;}
			set{txtHeight=value;}
		}

		[Browsable(false)]
		public string TextString
		{
			get{return txtString;}
			set{txtString=value;}
		}

		[Browsable(false)]
		public string TextStyle
		{
			get{return txtStyleName;}
			set{txtStyleName=value;}
		}

		[Browsable(false)]
		public double TextThickness
		{
			get{return txtThickness;}
			set{txtThickness=value;}
		}

		[Browsable(false)]
		public int VertTextJust
		{
			get{return vertTxtJustification;}
			set{vertTxtJustification=value;}
		}

		[Browsable(false)]
		public double XWidthFac
		{
			get{return xWidthFactor;}
			set{xWidthFactor=value;}
		}

		/// <summary>
		/// Returns the live list, so callers that change it change this entity.
		/// </summary>
		[Browsable(false)]
		public ArrayList VerticesAray
		{
			get
			{
				if(verticesInfo != null)
				{
					return verticesInfo;
				}
				return null;
			}
		}

		[Browsable(false)]
		public LORDERIAPointEx Vertex
		{
			get{return vtexPt;}
			set{vtexPt=value;}
		}

		[Browsable(false)]
		public int VerticesNo
		{
			get
			{
				int noOfVertex=0;
				if(verticesInfo != null)
				{
					noOfVertex=verticesInfo.Count;
				}	
				return noOfVertex;
			}
		}

	}
}
