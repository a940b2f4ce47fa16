using System;
using System.Resources;
using System.Runtime.Serialization;

#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    ///  Represents the OLE Object.
    /// </summary>
    [Serializable()]
    public class ETLOLEFrame : LORDERIAEntity
    {
        private int lengthVal;
        private int oleVersionNo;

        public ETLOLEFrame()
        {
            entityType = EN_EntityType.OLEFRAME;
            oleVersionNo = 0;
            lengthVal = 0;
        }

        /// <summary>
        /// Default ctr.
        /// Gets data from serialization info object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ETLOLEFrame(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Files older than FirstModifiedVersion have no OLE fields, so these stay 0.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                lengthVal = info.GetInt32("lengthVal");
                oleVersionNo = info.GetInt32("oleVersionNo");
            }
        }

        /// <summary>
        /// Overrides the default Clone Method.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            ETLOLEFrame clonedOLE = new ETLOLEFrame();
            CopyEntityFields(clonedOLE);
            // Going through the Length setter stores lengthVal directly.
            clonedOLE.Length = lengthVal;
            clonedOLE.oleVersionNo = oleVersionNo;
            return clonedOLE;
        }

        /// <summary>
        /// Add the ole specific variables to the serialization info object.
        /// 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("lengthVal", lengthVal);
            info.AddValue("oleVersionNo", oleVersionNo);
        }

        /// <summary>
        /// The Length property of the OLE file.
        /// </summary>
        public int Length
        {
            get { return lengthVal; }

            set { lengthVal = value; }
        }

        /// <summary>
        /// OLE Version No
        /// </summary>
        public int OLEVersionNumber
        {
            get { return oleVersionNo; }
            set { oleVersionNo = value; }
        }
    }
}
