using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// A fill boundary made from edge entities, with a type given as bit flags.
	/// </summary>
	[Serializable]
	public class LORDERIAHatchBoundary:ICloneable,ISerializable
	{
		private LORDERIAEntity[] edgeEntities;
		private int hatchBoundaryType;
		private int edgesCount;

		/// <summary>
		/// Sets or returns the edges in a LORDERIAEntity object
		/// </summary>
		public LORDERIAEntity[] Edges
		{
			set
			{
				edgeEntities = value;
			}
			get
			{
				return edgeEntities;
			}
		}

		/// <summary>
		/// Sets or returns the hatch boundary type
		/// <P>0-Default</P><P>1-External</P>
		/// <P>16-Outermost</P><P>4-Derived</P>
		/// </summary>
		public int BoundaryType
		{
			set
			{
				this.hatchBoundaryType = value;
			}
			get
			{
				return hatchBoundaryType;
			}
		}

		/// <summary>
		/// The number of edges for a particular hatch.
		/// </summary>
		public int NoOfEdges
		{
			set
			{
				this.edgesCount = value;
			}
			get
			{
				return edgesCount;
			}
		}

		public bool External
		{
			get
			{
				return (hatchBoundaryType & 1) == 1;
			}
		}

		public bool Outermost
		{
			get{
				return (hatchBoundaryType & 16) == 16;
			}
		}

		public bool Derived
		{
			get
			{
				return (hatchBoundaryType & 4) == 4;
			}

		}

		public bool Default
		{
			get
			{
				// Default means that no flag is set at all, while the other properties test single
				// bits.
				return (hatchBoundaryType == 0);
			}

		}
		
		public LORDERIAHatchBoundary()
		{
			edgeEntities = new LORDERIAEntity[0];
		}

		/// <summary>
		/// add the edge at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="type"></param>
		public void addEdge(int index,int type)
		{
			switch(type)
			{
				case 1:
					edgeEntities[index] = new LORDERIALine();
					break;
				case 2:
					edgeEntities[index] = new LORDERIAArc();
					break;
				case 3:
					edgeEntities[index] = new LORDERIAEllipse();
					break;
				case 4:
					edgeEntities[index] = new LORDERIASpline();
					break;
				case 5:
					edgeEntities[index] = new LORDERIADeg3Bezier();
					break;
			}
		}

		/// <summary>
		/// get the edge at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public LORDERIAEntity getEdgeAt(int index)
		{
			return edgeEntities[index];
		}

		/// <summary>
		/// initialize the array to number of edges.
		/// </summary>
		public void Initialize()
		{
			// Creates a new array with NoOfEdges slots, all null, and drops any edges added
			// before.
			edgeEntities = new LORDERIAEntity[this.edgesCount];
		}

		/// <summary>
		/// set the new position to all the edges..
		/// </summary>
		/// <param name="BasePos"></param>
		/// <param name="InsertPos"></param>
		public void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
			// Any slot left null by addEdge makes this loop throw.
			foreach(LORDERIAEntity edge in edgeEntities)
			{
				edge.SetNewPos(BasePos,InsertPos);
			}
		}

		/// <summary>
		/// set the new scale factor to all the edges..
		/// </summary>
		/// <param name="ScaleFacX"></param>
		/// <param name="ScaleFacY"></param>
		public void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			foreach(LORDERIAEntity edge in edgeEntities)
			{
				edge.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}
		}

		/// <summary>
		/// set the new angle to all the edges..
		/// </summary>
		/// <param name="angle"></param>
		public void SetNewAngle(double angle)
		{
			foreach(LORDERIAEntity edge in edgeEntities)
			{
				edge.SetNewAngle(angle);
			}
		}

		/// <summary>
		/// Clone Function...
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			LORDERIAHatchBoundary retHatchBoundary = new LORDERIAHatchBoundary();
			// Each edge entity is cloned, so the clone does not share edges with the original.
			retHatchBoundary.edgeEntities = new LORDERIAEntity[this.edgeEntities.Length];
			for(int i = 0; i < this.edgeEntities.Length; i++)
			{
				if(this.edgeEntities[i] != null)
					retHatchBoundary.edgeEntities[i] = (LORDERIAEntity)((ICloneable)this.edgeEntities[i]).Clone();
			}
			retHatchBoundary.hatchBoundaryType = this.hatchBoundaryType;
			retHatchBoundary.edgesCount = this.edgesCount;
			return retHatchBoundary;
		}

		#region ISerializable members

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("edgeEntities",edgeEntities);
			info.AddValue("edgesCount",edgesCount);
			info.AddValue("hatchBoundaryType",hatchBoundaryType);
		}

		protected LORDERIAHatchBoundary(SerializationInfo info, StreamingContext context)
		{
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.edgeEntities = (LORDERIAEntity[])info.GetValue("edgeEntities",typeof(LORDERIAEntity[]));
				this.edgesCount = (int)info.GetInt32("edgesCount");
				this.hatchBoundaryType = (int)info.GetInt32("hatchBoundaryType");
			}
			else
			{
				edgeEntities = new LORDERIAEntity[0];
			}
		}
		#endregion	
	}
}
