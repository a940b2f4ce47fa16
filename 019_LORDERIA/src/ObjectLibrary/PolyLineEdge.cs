/*
 * A line edge that also records a start index and an edge direction, both serialized after the
 * base line's data.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class PolyLineEdge:LORDERIALine
	{
		private int staIndex;
		private EN_EdgeDirection dir;

		public int StartIndex
		{
			get
			{
				return this.staIndex;
			}
			set
			{
				this.staIndex = value;
			}
		}

		public EN_EdgeDirection Direction
		{
			get
			{
				return this.dir;
			}
			set
			{
				this.dir = value;
			}
		}
		public PolyLineEdge()
		{
		}

		#region ISerializable members

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("staIndex",staIndex);
			info.AddValue("dir",dir);
		}

		/// <summary>
		/// For file versions below FirstModifiedVersion, StartIndex stays 0 and Direction keeps its
		/// default enum value.
		/// </summary>
		protected PolyLineEdge(SerializationInfo info, StreamingContext context)
			:base(info,context)
		{
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.staIndex = (int)info.GetInt32("staIndex");
				this.dir = (EN_EdgeDirection)info.GetValue("dir",typeof(EN_EdgeDirection));
			}
		}
		#endregion
		
	}
}
