using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// A vertex that lies on the edge between two other polyline points, with the index of the
	/// first of those points.
	/// </summary>
	[Serializable()]
	public class EdgeVertex: ISerializable
	{
		private LORDERIAVertex vert;// a vertex lies on a line between two other vertices
		private int ind;// the index of the first point of the line
		private PolyLineEdge polyEdge;// the edge formed by the two other points;
		
		public LORDERIAVertex Vertex
		{
			get { return this.vert;}
			set { this.vert = value;}
		}
		public int Index
		{
			get { return this.ind;}
			set { this.ind = value;}
		}
		public PolyLineEdge Edge
		{
			get { return this.polyEdge;}
			set { this.polyEdge = value;}
		}
		public EdgeVertex()
		{
			this.vert = new LORDERIAVertex();
		}

		#region Serialization

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("vert", this.vert);
			info.AddValue("index", this.ind);
			info.AddValue("edge", this.polyEdge);
		}
		/// <summary>
		/// Fields are read only when the current file version is at least FirstModifiedVersion;
		/// otherwise vert, ind and polyEdge stay null or zero.
		/// </summary>
		protected EdgeVertex(SerializationInfo info, StreamingContext context)
		{
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.vert = (LORDERIAVertex) info.GetValue("vert", typeof(LORDERIAVertex));
				this.ind = info.GetInt32("index");
				this.polyEdge = (PolyLineEdge) info.GetValue("edge", typeof(PolyLineEdge));
			}
		}

		#endregion
	}
}
