/*
 * Stores one vertex of a multi-line: a base point, miter and segment direction vectors, and a flat
 * offset array holding two entries per line. Clone makes a deep copy of the offsets. GetObjectData
 * writes every field under fixed keys, which the deserializing constructor reads back by the same
 * names.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable()]
	public class ETLMLineVertex : ICloneable, ISerializable
	{
		private double baseXVal;
		private double baseYVal;
		private double miterDirectionXVal;
		private double miterDirectionYVal; 
		/// <summary>
		/// Two entries per line, so a vertex built for 3 lines holds 6 offsets. The array is read
		/// and written through this[int] or replaced whole through Offsets.
		/// </summary>
		private double[]   offsetValues;
		private double segmentDirectionXVal;
		private double segmentDirectionYVal;
	
		public ETLMLineVertex(int paramNoOfLines) 
		{
            this.baseXVal = 0;
            this.baseYVal = 0;
            this.miterDirectionXVal = 0;
            this.miterDirectionYVal = 0;
            this.segmentDirectionXVal = 0;
            this.segmentDirectionYVal = 0;
            offsetValues = new double[2*paramNoOfLines];
		}
		/// <summary>
		/// Fields are read only when CurrentFileVersion is at least FirstModifiedVersion. Otherwise
		/// all doubles stay 0 and offsetValues stays null, which the indexer getter tolerates.
		/// </summary>
		protected ETLMLineVertex(SerializationInfo info, StreamingContext context)
		{
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.baseXVal			= info.GetDouble("baseXVal");
				this.baseYVal			= info.GetDouble("baseYVal");
				this.miterDirectionXVal = info.GetDouble("miterDirectionXVal");
				this.miterDirectionYVal = info.GetDouble("miterDirectionYVal");
				this.offsetValues		= (double[])info.GetValue("offsetValues",typeof(double[]));
				this.segmentDirectionXVal = info.GetDouble("segmentDirectionXVal");
				this.segmentDirectionYVal = info.GetDouble("segmentDirectionYVal");
			}
		}
		public object Clone()
		{
			// The line count is recovered as half the array length. The array created by the
			// constructor is then replaced by a copy of this one, so the clone shares no offsets
			// with the source, and a null array stays null.
			ETLMLineVertex newLorderiaMLineVertex = new ETLMLineVertex(this.offsetValues == null ? 0 : this.offsetValues.Length/2);
            newLorderiaMLineVertex.BaseX = this.BaseX;
            newLorderiaMLineVertex.BaseY = this.BaseY;
            newLorderiaMLineVertex.MiterDirectionX = this.MiterDirectionX;
            newLorderiaMLineVertex.MiterDirectionY = this.MiterDirectionY;
            newLorderiaMLineVertex.SegmentDirectionX = this.SegmentDirectionX;
            newLorderiaMLineVertex.SegmentDirectionY = this.SegmentDirectionY;
            newLorderiaMLineVertex.offsetValues = this.offsetValues == null ? null : (double[])this.offsetValues.Clone();
			return newLorderiaMLineVertex;
		}
	
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("baseXVal",		this.baseXVal);
			info.AddValue("baseYVal",		this.baseYVal);
			info.AddValue("miterDirectionXVal",this.miterDirectionXVal);
			info.AddValue("miterDirectionYVal",this.miterDirectionYVal);
			// The cast selects the object overload; the constructor reads the value back with
			// GetValue as double[].
			info.AddValue("offsetValues",	(object)this.offsetValues);
			info.AddValue("segmentDirectionXVal",this.segmentDirectionXVal);
			info.AddValue("segmentDirectionYVal",this.segmentDirectionYVal);
		}
		
		public double BaseX 
		{
            set 
			{
				this.baseXVal = value;
			}
            get 
			{
				return this.baseXVal;
			}
		}
		public double BaseY 
		{
            set 
			{
				this.baseYVal = value;
			}
            get 
			{
				return this.baseYVal;
			}
		}
		
		/// <summary>
		/// Reads outside 0..Length-1, or on a null array, return 0 instead of throwing. Writes
		/// outside that range on an existing array are dropped.
		/// </summary>
		public double this[int index]
		{
			get
			{
				if ((index >= 0) && (this.offsetValues != null ) && (index <= this.offsetValues.Length-1))
				{
					return this.offsetValues[index];
				}
				return 0;
			}
			set
			{
				if ((index >= 0) && (index <= this.offsetValues.Length-1))
				{
						this.offsetValues[index] = value;
				}
			}
		}
		public double MiterDirectionX
		{
            set 
			{
				this.miterDirectionXVal = value;
			}
            get
			{
				return this.miterDirectionXVal;
			}
		}
		public double MiterDirectionY
		{
            set 
			{
				this.miterDirectionYVal = value;
			}
            get
			{
				return this.miterDirectionYVal;
			}
		}
		/// <summary>
		/// The setter keeps the caller's array itself, not a copy, so later changes to that array
		/// show through the indexer. Its length need not equal two per line.
		/// </summary>
		public double[] Offsets
		{
            set
			{
				this.offsetValues = value;
			}
            get
			{
				return this.offsetValues;
			}
		}
		public double SegmentDirectionX
		{
            set 
			{
				this.segmentDirectionXVal = value;
			}
            get
			{
				return this.segmentDirectionXVal;
			}
		}
		public double SegmentDirectionY
		{
            set 
			{
				this.segmentDirectionYVal = value;
			}
            get
			{
				return this.segmentDirectionYVal;
			}
		}
	}
}
