/*
 * Holds the OffsetInOut hatch pattern's settings: an inward count and gap, and an outward count
 * and gap. A new pattern, a cloned one and a loaded one all handle the same four values.
 * Serialization writes and reads them by key name, so the names in GetObjectData and in the
 * serialization constructor must match exactly.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAHatchExPatternOffsetInOut : LORDERIAHatchExPattern
    {
        #region "Attributes"
        private int inWardCount;
        private double inWardGap;
        private int outWardCount;
        private double outWardGap;
        #endregion
        #region "Constructors"
        //Constructors
        public LORDERIAHatchExPatternOffsetInOut()
            : base()
        {
            // Both counts start at 2 and both gaps at 0.01.
            inWardGap = 0.01;
            inWardCount = 2;
            outWardCount = 2;
            outWardGap = 0.01;
        }

        protected LORDERIAHatchExPatternOffsetInOut(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The starting values go in first. When the version check below skips reading, the
            // loaded pattern then holds the same values as a new one.
            inWardGap = 0.01;
            inWardCount = 2;
            outWardCount = 2;
            outWardGap = 0.01;
            // CurrentFileVersion is read from the LORDERIAVersion type, so the loader must set it
            // before deserialization begins.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // If a key is missing here, SerializationInfo throws a SerializationException.
                inWardCount = info.GetInt32("inWardCount");
                inWardGap = info.GetDouble("inWardGap");
                outWardCount = info.GetInt32("outWardCount");
                outWardGap = info.GetDouble("outWardGap");
            }
        }
        #endregion
        #region "Methods"
        public override object Clone()
        {

            LORDERIAHatchExPatternOffsetInOut clonedHatchPatternOffsetInOut = new LORDERIAHatchExPatternOffsetInOut();
            // The base pattern's fields are copied first, then the four values declared here,
            // through their properties.
            CopyBaseFields(clonedHatchPatternOffsetInOut);
            clonedHatchPatternOffsetInOut.InWardGap = InWardGap;
            clonedHatchPatternOffsetInOut.InWardCount = InWardCount;
            clonedHatchPatternOffsetInOut.OutWardCount = OutWardCount;
            clonedHatchPatternOffsetInOut.OutWardGap = OutWardGap;
            return clonedHatchPatternOffsetInOut;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // base.GetObjectData adds the base pattern's values to the same SerializationInfo, so
            // one object carries both levels.
            base.GetObjectData(info, context);
            info.AddValue("inWardCount", inWardCount);
            info.AddValue("inWardGap", inWardGap);
            info.AddValue("outWardCount", outWardCount);
            info.AddValue("outWardGap", outWardGap);
        }
        #endregion
        #region "Properties"
        /// <summary>
        /// The value is fixed for this class, so a caller can tell which kind of pattern it has
        /// without a type test.
        /// </summary>
        public override HatchPatternType HatchType
        {
            get
            {
                return HatchPatternType.OffsetInOut;
            }
        }

        public int InWardCount
        {
            get { return inWardCount; }
            set { inWardCount = value; }
        }

        public double InWardGap
        {
            get { return inWardGap; }
            set { inWardGap = value; }
        }

        public int OutWardCount
        {
            get { return outWardCount; }
            set { outWardCount = value; }
        }

        public double OutWardGap
        {
            get { return outWardGap; }
            set { outWardGap = value; }
        }
        #endregion
    }
}
