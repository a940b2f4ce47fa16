/*
 * Describes one line family of a hatch pattern: angle, base point, offset, dash lengths with their
 * count and a safety margin. It also holds enum settings for pattern, region and border gap
 * direction, plus a name. It is a plain serializable holder: the default constructor zeroes the
 * numbers and starts with an empty dash array. ISerializable writes and reads every field by key,
 * and the read is skipped for files older than FirstModifiedVersion.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORDERIA;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAHatchPatternLine : ISerializable
    {
        private double angleVal;
        private double baseXVal;
        private double baseYVal;
        /// <summary>
        /// The count is kept apart from dashSet; neither the constructor nor the NoOfDashes and
        /// Dashes setters keep the two in step, so code that changes one must also set the other.
        /// </summary>
        private int DashesCount;
        /// <summary>
        /// Dash lengths; after the default constructor this is an empty array, not null.
        /// </summary>
        private double[] dashSet;
        /// <summary>
        /// These protected fields can be set directly by subclasses; after the default constructor
        /// the enums hold their zero value and the name is null.
        /// </summary>
        protected EN_BorderGapDirection gapDir;
        protected EN_HatchPattern hatchPat;
        protected EN_HatchingRegion hatchReg;
        private double offsetXVal;
        private double offsetYVal;
        private double sfMargin;
        protected string uniqueName;
        public LORDERIAHatchPatternLine()
        {
            this.angleVal = 0.0;
            this.baseXVal = 0.0;
            this.baseYVal = 0.0;
            this.offsetXVal = 0.0;
            this.offsetYVal = 0.0;
            DashesCount = 0;
            this.sfMargin = 0.0;
            this.dashSet = new double[0];
        }

        /// <summary>
        /// Values are looked up by key, so the read order here need not match the write order in
        /// GetObjectData.
        /// </summary>
        protected LORDERIAHatchPatternLine(SerializationInfo info, StreamingContext context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                angleVal = info.GetDouble("angleVal");
                baseXVal = info.GetDouble("baseXVal");
                baseYVal = info.GetDouble("baseYVal");
                DashesCount = info.GetInt32("DashesCount");
                dashSet = (double[])info.GetValue("dashSet", typeof(double[]));
                offsetXVal = info.GetDouble("offsetXVal");
                offsetYVal = info.GetDouble("offsetYVal");
                sfMargin = info.GetDouble("sfMargin");
                hatchReg = (EN_HatchingRegion)info.GetValue("hatchReg", typeof(EN_HatchingRegion));
                hatchPat = (EN_HatchPattern)info.GetValue("hatchPat", typeof(EN_HatchPattern));
                gapDir = (EN_BorderGapDirection)info.GetValue("gapDir", typeof(EN_BorderGapDirection));
                uniqueName = info.GetString("uniqueName");
            }
        }

        /// <summary>
        /// Each key must equal the one the serialization constructor reads; enums are stored as
        /// their enum type and read back with the matching typeof.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("angleVal", angleVal);
            info.AddValue("baseXVal", baseXVal);
            info.AddValue("baseYVal", baseYVal);
            info.AddValue("DashesCount", DashesCount);
            info.AddValue("dashSet", dashSet);
            info.AddValue("offsetXVal", offsetXVal);
            info.AddValue("offsetYVal", offsetYVal);
            info.AddValue("sfMargin", sfMargin);
            info.AddValue("hatchPat", hatchPat);
            info.AddValue("hatchReg", hatchReg);
            info.AddValue("uniqueName", uniqueName);
            info.AddValue("gapDir", gapDir);
        }

        /// <summary>
        /// Stored exactly as given; no unit conversion is applied here.
        /// </summary>
        public double Angle
        {
            get
            {
                return angleVal;
            }
            set
            {
                angleVal = value; 
            }
        }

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

        public EN_BorderGapDirection BorderGapDirection
        {
            get
            {
                return gapDir;
            }
            set
            {
                gapDir = value;
            }
        }

        /// <summary>
        /// The getter returns the stored array itself, so changing its elements changes this line's
        /// dashes. The setter keeps the caller's array without copying it.
        /// </summary>
        public double[] Dashes
        {
            get
            {
                return dashSet;
            }
            set
            {
                dashSet = value;
            }
        }

        public EN_HatchPattern HatchingPattern
        {
            get
            {
                return hatchPat;
            }
            set
            {
                hatchPat = value;
            }
        }
        public EN_HatchingRegion HatchingRegion
        {
            get
            {
                return hatchReg;
            }
            set
            {
                hatchReg = value;
            }
        }

        public string Name
        {
            get
            {
                return uniqueName;
            }
            set
            {
                uniqueName = value;
            }
        }

        public int NoOfDashes
        {
            get
            {
                return DashesCount;
            }
            set
            {
                DashesCount = value;
            }
        }

        public double OffsetX
        {
            get
            {
                return offsetXVal;
            }
            set
            {
                offsetXVal = value;
            }
        }

        public double OffsetY
        {
            get
            {
                return offsetYVal;
            }
            set
            {
                offsetYVal = value;
            }
        }

        public double SafetyMargin
        {
            get
            {
                return sfMargin;
            }
            set
            {
                sfMargin = value;
            }
        }
    }
}
