/*
 * Holds two OffsetSegment references and round-trips them through ISerializable under the keys
 * cpSeg0 and cpSeg1.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary.DataStructures
{
    [Serializable()]
    public class CrossPoint : ISerializable
    {
        /// <summary>
        /// Offset segment0
        /// </summary>
        private OffsetSegment seg0;

        /// <summary>
        /// Offset segment1
        /// </summary>
        private OffsetSegment seg1;

        /// <summary>
        /// Segment of the existing Hatch border
        /// </summary>
        public OffsetSegment Segment0
        {
            get { return seg0; }
            set { seg0 = value; }
        }

        /// <summary>
        /// Segment of the offset polyline that is created.
        /// </summary>
        public OffsetSegment Segment1
        {
            get { return seg1; }
            set { seg1 = value; }
        }

        public CrossPoint()
        { }
        
        /// <summary>
        /// The keys written here must match the ones the protected constructor reads, or saved
        /// files no longer load their segments.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("cpSeg0", seg0);
            info.AddValue("cpSeg1", seg1);
        }
        
        protected CrossPoint(SerializationInfo info, StreamingContext context)
        {
            // When the file version is older than FirstModifiedVersion, nothing is read and both
            // segments stay null, so callers must cope with a null Segment0 or Segment1.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                this.seg0 = (OffsetSegment)info.GetValue("cpSeg0", typeof(OffsetSegment));
                this.seg1 = (OffsetSegment)info.GetValue("cpSeg1", typeof(OffsetSegment));
            }

        }
    }
}
