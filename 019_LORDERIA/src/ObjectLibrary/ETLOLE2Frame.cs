using System;
using System.Text;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// An embedded frame, stored as the two opposite corners of its box along with the object's
    /// metadata.
    /// </summary>
    [Serializable]
    public class ETLOLE2Frame : LORDERIAEntity
    {
        // data members
        private LORDERIAPointEx upperLeftPt;
        private LORDERIAPointEx lowerRightPt;
		private int oleVersionNo;
		private int lengthVal;
		private string objectTypeName;
		
		// Properties
        public LORDERIAPointEx PointUpLeft
        {
            get { return upperLeftPt; }
            set { upperLeftPt = value; }
        }

        public LORDERIAPointEx PointLowerRight
        {
            get { return lowerRightPt; }
            set { lowerRightPt = value; }
        }

		public int OLEVersionNumber
		{
			get { return oleVersionNo; }
			set { oleVersionNo = value; }
		}

		public int Length
		{
			get { return lengthVal; }
			set { lengthVal = value; }
		}

		public string ObjectType
		{
			get { return objectTypeName; }
			set { objectTypeName = value; }
		}

        // Constructor
        public ETLOLE2Frame()
        {
            entityType = EN_EntityType.OLE2FRAME;
            upperLeftPt = new LORDERIAPointEx();
            lowerRightPt = new LORDERIAPointEx();
            oleVersionNo = 0;
            lengthVal = 0;
            // Starts as an empty string, so Clone and serialization have no null to handle.
            objectTypeName = "";
        }

        /// <summary>
        /// This class method returns a clone of the ETLOLE2Frame object that calls it.
        /// Clone is the deep copy of the original object, and not the same object references.
        /// </summary>
        public override object Clone()
        {
            // New ETLOLE2Frame that receives the copied entity fields.
            ETLOLE2Frame cloneObj = new ETLOLE2Frame();

            base.CopyEntityFields(cloneObj);

            cloneObj.PointUpLeft = (LORDERIAPointEx)this.upperLeftPt.Clone();
            cloneObj.PointLowerRight = (LORDERIAPointEx)this.lowerRightPt.Clone();
            cloneObj.Length = this.lengthVal;
            cloneObj.OLEVersionNumber = this.oleVersionNo;
            // Strings are immutable, so sharing the reference here has the same effect as a copy.
            cloneObj.ObjectType = this.objectTypeName;

            return cloneObj;
        }


        /// <summary>
        /// Population of the SerializationInfo with the data needed to serialize the target object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Serializes base class fields
            base.GetObjectData(info, context);

            // Serializes current class fields
            info.AddValue("lengthVal", this.lengthVal);
            info.AddValue("lowerRightPt", this.lowerRightPt);
            info.AddValue("objectTypeName", this.objectTypeName);
            info.AddValue("oleVersionNo", this.oleVersionNo);
            info.AddValue("upperLeftPt", this.upperLeftPt);
        }


        /// <summary>
        /// ETLOLE2Frame constructor, which deserializes the object. The new instance is 
        /// initialized from the SerializationInfo object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>

        protected ETLOLE2Frame(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // For files older than FirstModifiedVersion the points and the type name start empty,
            // as in the normal constructor.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                this.lengthVal = info.GetInt32("lengthVal");
                this.lowerRightPt = (LORDERIAPointEx)info.GetValue("lowerRightPt", typeof(LORDERIAPointEx));
                this.objectTypeName = info.GetString("objectTypeName");
                this.oleVersionNo = info.GetInt32("oleVersionNo");
                this.upperLeftPt = (LORDERIAPointEx)info.GetValue("upperLeftPt", typeof(LORDERIAPointEx));
            }
            else
            {
                upperLeftPt = new LORDERIAPointEx();
                lowerRightPt = new LORDERIAPointEx();
                objectTypeName = "";
            }
        }
    }
}
