/*
 * Holds the data of one vertex: a base point, a miter direction, a segment direction and a flat
 * array of offset values sized at two per line. Values are set and read through plain properties.
 * The indexer gives bounds-checked access into the offset array. Clone makes a copy with its own
 * offset array, and the ISerializable pair writes and reads every field by name.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// MlineVertex class
    /// </summary>
    [Serializable()]
	public class ETLMLineVertex :ICloneable, ISerializable
	{
		private double baseXVal;
		private double baseYVal;
		private double miterDirectionXVal;
		private double miterDirectionYVal;
		private double segmentDirectionXVal;
		private double segmentDirectionYVal;

		/// <summary>
		/// Starts null, and stays null after deserialization when the version check in the
		/// serialization constructor fails; the indexer getter allows for that by returning 0.0.
		/// </summary>
		private double[] offsetValues = null;

		/// <summary>
		/// Property for Base X
		/// </summary>
		public double BaseX
		{
			get
			{
				return baseXVal;
			}
			set
			{
				baseXVal = value;
			}
		}

		/// <summary>
		/// Property for Base Y
		/// </summary>
		public double BaseY
		{
			get
			{
				return baseYVal;
			}
			set
			{
				baseYVal = value;
			}
		}

		/// <summary>
		/// Property for Miter Direction X
		/// </summary>
		public double MiterDirectionX
		{
			get
			{
				return miterDirectionXVal;
			}
			set
			{
				miterDirectionXVal = value;
			}
		}

		/// <summary>
		/// Property for Miter Direction Y
		/// </summary>
		public double MiterDirectionY
		{
			get
			{
				return miterDirectionYVal;
			}
			set
			{
				miterDirectionYVal = value;
			}
		}

		/// <summary>
		/// property for segment direction x
		/// </summary>
		public double SegmentDirectionX
		{
			get
			{
				return segmentDirectionXVal;
			}
			set
			{
				segmentDirectionXVal = value;
			}
		}

		/// <summary>
		/// property for segment direction y
		/// </summary>
		public double SegmentDirectionY
		{
			get
			{
				return segmentDirectionYVal;
			}
			set
			{
				segmentDirectionYVal = value;
			}
		}

		/// <summary>
		/// property for offsets
		/// </summary>
		public double[] Offsets
		{
			get
			{
				return offsetValues;
			}
			set
			{
				offsetValues = value;
			}
		}

		/// <summary>
		/// property for Indexer of offsets
		/// </summary>
		public double this[int index]
		{
			get
			{
				// Any index outside 0..Length-1, or a null array, yields 0.0 instead of throwing;
				// with four offsets, this[4] and this[-1] both return 0.0.
				if(index >=0 && offsetValues != null && index <= offsetValues.Length-1)
				{
					return offsetValues[index];
				}
				else
					return 0.0;
			}
			set
			{
				// Writes to an index outside 0..Length-1 are silently dropped rather than
				// throwing.
				if(index >=0 && index <= offsetValues.Length-1)
				{
					offsetValues[index] = value;
				}
			}

		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ETLMLineVertex(int paramNoOfLines)
		{
			baseXVal = 0.0;
			baseYVal = 0.0;
			miterDirectionXVal = 0.0;
			miterDirectionYVal = 0.0;
			segmentDirectionXVal = 0.0;
			segmentDirectionYVal = 0.0;
			// Two offsets per line, so 3 lines give an array of 6 doubles, all 0.0; a negative
			// count makes the allocation throw.
			offsetValues = new double[paramNoOfLines*2];
		}

		/// <summary>
		/// Clone Function
		/// </summary>
		public System.Object Clone()
		{
			// Halving the length recovers the line count the array was built from, so 6 offsets
			// give 3; the array is replaced by a copy two lines below anyway, so the clone keeps
			// the exact length even when it is odd.
			ETLMLineVertex newObj = new ETLMLineVertex(offsetValues == null ? 0 : offsetValues.Length/2);
          
			newObj.BaseX = this.BaseX;
			newObj.BaseY = this.BaseY;
			newObj.MiterDirectionX = this.MiterDirectionX;
			newObj.MiterDirectionY = this.MiterDirectionY;
			newObj.SegmentDirectionX = this.SegmentDirectionX;
			newObj.SegmentDirectionY = this.SegmentDirectionY;
			
			// Copying the array gives the clone its own offsets, so writes through either object's
			// indexer do not reach the other.
			newObj.offsetValues = this.offsetValues == null ? null : (double[])this.offsetValues.Clone();

			return newObj;
		}

        /// <summary>
        /// Each key written here must match the key read in the serialization constructor; the
        /// order of the AddValue calls does not matter.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // serialize member variables
            info.AddValue("baseXVal", baseXVal);
            info.AddValue("baseYVal", baseYVal);
            info.AddValue("miterDirectionXVal", miterDirectionXVal);
            info.AddValue("miterDirectionYVal", miterDirectionYVal);
            info.AddValue("offsetValues", offsetValues);
            info.AddValue("segmentDirectionXVal", segmentDirectionXVal);
            info.AddValue("segmentDirectionYVal", segmentDirectionYVal);

        }

        protected ETLMLineVertex(SerializationInfo info, StreamingContext context)
        {
            // Fields are restored only when CurrentFileVersion is at least FirstModifiedVersion;
            // otherwise the doubles stay 0.0 and offsetValues stays null.
            if (LORDERIA.ObjectLibrary.LORDERIAVersion.CurrentFileVersion >= LORDERIA.ObjectLibrary.LORDERIAVersion.FirstModifiedVersion)
            {
                baseXVal = info.GetDouble("baseXVal");
                baseYVal = info.GetDouble("baseYVal");
                miterDirectionXVal = info.GetDouble("miterDirectionXVal");
                miterDirectionYVal = info.GetDouble("miterDirectionYVal");
                offsetValues =(double[]) info.GetValue("offsetValues", typeof(double[]));
                segmentDirectionXVal = info.GetDouble("segmentDirectionXVal");
                segmentDirectionYVal = info.GetDouble("segmentDirectionYVal");
            }
        }
	}
}
