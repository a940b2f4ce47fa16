/*
 * Carries a pair of OffsetSegment references and serializes them through ISerializable.
 * GetObjectData stores them under the keys "cpSeg0" and "cpSeg1", and the protected constructor
 * reads the same keys back when a stream is loaded. The parameterless constructor leaves both
 * segments null.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary.DataStructures
{
    [Serializable]
    public class CrossPoint : ISerializable
    {
        private OffsetSegment seg0;
        private OffsetSegment seg1;

        public CrossPoint()
        {

        }
        protected CrossPoint(SerializationInfo info, StreamingContext context)
        {
            // When LORDERIAVersion.CurrentFileVersion is below FirstModifiedVersion no key is
            // read, so both segments stay null.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                seg0 = (OffsetSegment)info.GetValue("cpSeg0", typeof(OffsetSegment));
                seg1 = (OffsetSegment)info.GetValue("cpSeg1", typeof(OffsetSegment));
            }
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {            
            info.AddValue("cpSeg0", seg0);
            info.AddValue("cpSeg1", seg1);
        }
        public OffsetSegment Segment0
        {
            get { return seg0; }
            set { seg0 = value; }
        }
        public OffsetSegment Segment1
        {
            get { return seg1; }
            set { seg1 = value; }
        }
    }
}
