/*
 * Defines a vertex entity that wraps one point and an integer flag. Scale, move and rotate are
 * forwarded to the point, and each of them does nothing when the point is null. Clone copies the
 * flag and the point's Clone() result. EqualXY compares two vertices in X and Y with a fixed
 * tolerance.
 */
using System;

namespace LORDERIA.ObjectLibrary
{
[Serializable()]
	public class LORDERIAVertex:LORDERIAEntity
	{
		private	LORDERIAPointEx      vtexPt;
		private int             vertexFlag;

		public LORDERIAVertex()  : base()
		{
			entityType = EN_EntityType.VERTEX;
			vertexFlag=0;
			vtexPt=new LORDERIAPointEx();
		}

		protected LORDERIAVertex(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// These keys must match the ones written in GetObjectData.
			vertexFlag  = (int) info.GetInt32("vertexFlag"); 
			vtexPt      = (LORDERIAPointEx) info.GetValue("vertexPoint", typeof(LORDERIAPointEx));
		}

		public LORDERIAVertex(double x, double y) : base()
		{
			entityType = EN_EntityType.VERTEX;
			vertexFlag=0;
			vtexPt=new LORDERIAPointEx(x,y);
		}
	
		public LORDERIAVertex(double x, double y, double z):    base()
		{
			entityType = EN_EntityType.VERTEX;
			vertexFlag=0;
			vtexPt=new LORDERIAPointEx(x,y,z);
		}

		public int Flag
		{
			get{ return vertexFlag; }
			set{ vertexFlag=value;}
		}
		public LORDERIAPointEx Vertex
		{
			get{ return vtexPt; }
			set{ vtexPt=value;}
		}

		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			if(vtexPt!=null)
				vtexPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
		}

		public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
			if(vtexPt!=null)
				vtexPt.SetNewPos(BasePos, InsertPos);
		}

		public override void SetNewAngle(double angle)
		{
			if(vtexPt!=null)
				vtexPt.SetNewAngle(angle);
		}
		/// <summary>
		/// Unlike the transform methods, this does not check for null, so a vertex whose point was
		/// set to null throws here.
		/// </summary>
		public override object Clone()
		{
			LORDERIAVertex  vtx = new LORDERIAVertex();
			//Fill the entity fields
			CopyEntityFields(vtx);
			//Fill the extended fields
			vtx.Flag     = this.vertexFlag;
			vtx.Vertex   = (LORDERIAPointEx) this.vtexPt.Clone();
			return (vtx);
		}
		/// <summary>
		/// Both X and Y must differ by strictly less than 1E-5, and Z is ignored. For example, X
		/// values of 1 and 1.000009 match, but 1 and 1.00002 do not. A null argument or a null
		/// point throws.
		/// </summary>
		public bool EqualXY(LORDERIAVertex point)
		{
			if(Math.Abs(vtexPt.X - point.Vertex.X)<1E-5 && 
				Math.Abs(vtexPt.Y - point.Vertex.Y)<1E-5 )
				return true;
			else return false;

		}

		/// <summary>
		/// The vertex keys are written before the base entity's keys.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("vertexFlag", vertexFlag);
			info.AddValue("vertexPoint", vtexPt);
			base.GetObjectData(info, context);
		}
	}
}
