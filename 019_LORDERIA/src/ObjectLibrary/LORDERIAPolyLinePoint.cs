/*
 * Stores one polyline vertex with its start width, end width and bulge, and saves and restores
 * them through .NET custom serialization. GetObjectData writes the four values under fixed string
 * keys, and the protected constructor reads them back under the same keys. A new instance gets an
 * empty point and zero widths and bulge.
 */
using System;
using System.Runtime.Serialization;

//**********************************************************************
// Class Name : LORDERIAPolyLinePoint

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// This class is used to store individual vertex, with other details with the vertex
	/// </summary>
	[Serializable]

	public class LORDERIAPolyLinePoint: ISerializable
	{
		private LORDERIAPointEx vertexPosition;
		private int startWidthVal;
		private int endWidthVal;
		/// <summary>
		/// Stored as a double, unlike the two integer widths.
		/// </summary>
		private double buldgeVal;
	
		public LORDERIAPointEx VertexPos
		{
			get
			{
				return this.vertexPosition;
			}
			set
			{
				this.vertexPosition = value;
			}
		}

		public int StartWidth
		{
			get
			{
				return this.startWidthVal;
			}
			set
			{
				this.startWidthVal = value;
			}
		}

		public int EndWidth
		{
			get
			{
				return this.endWidthVal;
			}
			set
			{
				this.endWidthVal = value;
			}
		}

		public double Buldge
		{
			get
			{
				return this.buldgeVal;
			}
			set
			{
				this.buldgeVal = value;
			}
		}

		public LORDERIAPolyLinePoint()
		{
			this.vertexPosition = new LORDERIAPointEx();
			this.startWidthVal = 0;
			this.endWidthVal = 0;
			this.buldgeVal = 0;
		}

        #region ISerializable Members

        /// <summary>
        /// The key strings here must match those read in the protected constructor, or
        /// deserialization throws for the missing entry.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("polypointBuldge", buldgeVal);
            info.AddValue("polypointEnd", endWidthVal);
            info.AddValue("polypointStart", startWidthVal);
            info.AddValue("polypointVertex", vertexPosition);
        }

        #endregion

        /// <summary>
        /// Called by the formatter instead of the public constructor, so fields that are not read
        /// here stay at their defaults: null vertex and zero widths and bulge.
        /// </summary>
        protected LORDERIAPolyLinePoint(SerializationInfo info, StreamingContext context)
		{
            // The four values are read only when LORDERIAVersion.CurrentFileVersion is at least
            // FirstModifiedVersion; otherwise the object is left with those defaults.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                buldgeVal = info.GetDouble("polypointBuldge");
                endWidthVal = info.GetInt32("polypointEnd");
                startWidthVal = info.GetInt32("polypointStart");
                vertexPosition = (LORDERIAPointEx)info.GetValue("polypointVertex", typeof(LORDERIAPointEx));
            }
		}

	}

}
