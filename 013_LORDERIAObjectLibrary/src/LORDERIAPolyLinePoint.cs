/*
 * Holds one polyline vertex: a position, integer start and end widths, and a bulge value, with
 * custom ISerializable support. The parameterless constructor gives a fresh LORDERIAPointEx and
 * zero values. GetObjectData writes the four values under "polypoint" keys. The protected
 * constructor reads the same keys back, but only when the current file version is at least the
 * first modified version.
 */
using System;

using System.Xml.Serialization;
using System.Runtime.Serialization;




namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class LORDERIAPolyLinePoint : ISerializable
    {

        // Constructors
        public LORDERIAPolyLinePoint()
        {
            this.vertexPosition = new LORDERIAPointEx();
            this.startWidthVal = 0;
            this.endWidthVal = 0;
            this.buldgeVal = 0.0;
        }

        // deserialization constructor
        protected LORDERIAPolyLinePoint(SerializationInfo info, StreamingContext context)
        {
            // For older file versions nothing is read. The parameterless constructor is not run
            // here, so VertexPos is null rather than a new point, and the numbers are 0.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                buldgeVal = info.GetDouble("polypointBuldge");
                // The widths are stored as Int32 and the bulge as a double. Each key must match
                // the one used in GetObjectData.
                endWidthVal = info.GetInt32("polypointEnd");
                startWidthVal = info.GetInt32("polypointStart");
                // vertexPosition is still null at this point, so the declared type is passed
                // rather than taken from the field.
                vertexPosition = (LORDERIAPointEx)info.GetValue("polypointVertex", typeof(LORDERIAPointEx));
            }
        }

        #region ISerializable methods
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("polypointBuldge", buldgeVal);
            info.AddValue("polypointEnd", endWidthVal);
            info.AddValue("polypointStart", startWidthVal);
            // The position is stored as a nested object, so LORDERIAPointEx must itself be
            // serializable.
            info.AddValue("polypointVertex", vertexPosition);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The value is stored and returned exactly as set, with no range check.
        /// </summary>
        public double Buldge
        {
            get
            {
                return buldgeVal;
            }

            set
            {
                buldgeVal = value;
            }
        }

        /// <summary>
        /// The widths are integers, so fractional widths cannot be kept here.
        /// </summary>
        public int EndWidth
        {
            get
            {
                return endWidthVal;
            }

            set
            {
                endWidthVal = value;
            }
        }

        public int StartWidth
        {
            get
            {
                return startWidthVal;
            }

            set
            {
                startWidthVal = value;
            }
        }

        public LORDERIAPointEx VertexPos
        {
            get
            {
                return vertexPosition;
            }

            // The setter stores the caller's reference, so later changes to that point show
            // through VertexPos.
            set
            {
                vertexPosition = value;
            }
        }

        #region Private Data Members

        private double buldgeVal;
        private int endWidthVal;
        private int startWidthVal;
        private LORDERIAPointEx vertexPosition;

        #endregion

        #endregion
    }
}
