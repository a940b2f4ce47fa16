/*
 * Settings for a hatch pattern of offset contours drawn inward and outward, with a count and a gap
 * for each direction. It reports HatchPatternType.OffsetInOut and adds four named values to the
 * base serialization. On load it reads them back only when the current file version is at least
 * FirstModifiedVersion; otherwise the field defaults stay. Clone makes a new instance, lets
 * CopyBaseFields fill the inherited settings, then copies the four values.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{

	[Serializable()]
	public class LORDERIAHatchExPatternOffsetInOut : LORDERIAHatchExPattern {

		/// <summary>
		/// These defaults (2 contours, 0.01 gap each way) apply to new instances and to files
		/// loaded before FirstModifiedVersion.
		/// </summary>
		private double inWardGap = 0.01; // spacing between two patterns in inWard contour
		private int inWardCount =2;   // inWard contour count
		private int outWardCount =2;
		private double outWardGap = 0.01;
		public LORDERIAHatchExPatternOffsetInOut()
		{
        }
        #region SerializationAndProperties
        public double InWardGap
		{
			get { return this.inWardGap;}
			set {this.inWardGap = value;}
		}
		public int InWardCount
		{
			get { return this.inWardCount;}
			set {this.inWardCount = value;}
		}
        public int OutWardCount
        {
            get { return this.outWardCount; }
            set { this.outWardCount = value; }
        }

        public double OutWardGap
        {
            get { return this.outWardGap; }
            set { this.outWardGap = value; }
        }



		public override HatchPatternType HatchType
		{
			get { return HatchPatternType.OffsetInOut; }
		}
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base values go first. The four key names must match the ones read in the
			// deserialization constructor.
			base.GetObjectData (info, context);
			info.AddValue("inWardCount", this.inWardCount);
			info.AddValue("inWardGap", this.inWardGap);
            info.AddValue("outWardCount", this.outWardCount);
            info.AddValue("outWardGap", this.outWardGap);
			
		}

		protected LORDERIAHatchExPatternOffsetInOut(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Older files have none of these keys, and GetInt32/GetDouble throw on a missing name,
			// so the reads are skipped.
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.inWardCount = info.GetInt32("inWardCount");
				this.inWardGap= info.GetDouble("inWardGap");
                this.outWardCount = info.GetInt32("outWardCount");
                this.outWardGap = info.GetDouble("outWardGap");
			}
		}

		#endregion

        public override object Clone()
        {
            LORDERIAHatchExPatternOffsetInOut oio = new LORDERIAHatchExPatternOffsetInOut();
            CopyBaseFields(oio);
            oio.InWardGap = this.InWardGap;
            oio.InWardCount = this.InWardCount;
            oio.OutWardCount = this.OutWardCount;
            oio.OutWardGap = this.OutWardGap;

            return oio;
        }

	}
}
