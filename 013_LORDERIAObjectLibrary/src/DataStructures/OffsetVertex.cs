/*
 * Holds a mutable pair of doubles, exposed as X and Y, that takes part in custom binary
 * serialization through ISerializable. GetObjectData writes the pair under the keys "xVal" and
 * "yVal", and the protected constructor reads those same keys back.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary.DataStructures
{
    [Serializable]
    public class OffsetVertex : ISerializable
    {
        // Constructors
        public OffsetVertex()
        {
        }

        public OffsetVertex(double x,double y)
        {
            xVal=x;
            yVal=y;
        }

        protected OffsetVertex(SerializationInfo info, StreamingContext context)
        {
            // The values are read only when the current file version is at least the first
            // modified version. Otherwise X and Y keep their default of 0.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion) {
            xVal = info.GetDouble("xVal");
            yVal = info.GetDouble("yVal");
            }

        }

        // Callback for serialization.
        #region ISerializable methods
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("xVal", xVal);
            info.AddValue("yVal", yVal);
        }
        #endregion

        // Properties
        public double X 
        {
            get
            {
                return xVal;
            }

            set
            {
                xVal = value;
            }
        }

        public double Y
        {
            get
            {
                return yVal;
            }

            set
            {
                yVal = value;
            }
        }

        private double xVal;
        private double yVal;
    }
}
