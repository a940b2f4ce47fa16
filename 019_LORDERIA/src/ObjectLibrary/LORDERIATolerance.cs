using System;
using System.Runtime.Serialization;
using LORDERIA.CompleteEntities;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Representation of TOLERANCE object in DXF 
    /// </summary>
    [Serializable]
    public class LORDERIATolerance :  LORDERIAEntity
    {
     
        #region Data Members

        LORDERIAPointEx insertionPt;
        private double directionXVal;
        private double directionYVal;
        private string dimStyleName;
        private string textString;
    
        #endregion				

        #region Properties

        public LORDERIAPointEx InsertPt
        {
            get
            {
                return insertionPt;
            }
            set
            {
                insertionPt = value;
            }
        }

        /// <summary>
        /// Holds the DirectionX for the tolerance object 
        /// </summary>
        public double DirectionX
        {
            get
            {
                return directionXVal;
            }
            set
            {
                directionXVal = value;
            }
        }

        /// <summary>
        /// Holds the DirectionY for the tolerance object 
        /// </summary>
        public double DirectionY
        {
            get
            {
                return directionYVal;
            }
            set
            {
                directionYVal = value;
            }
        }
        /// <summary>
        /// Holds the Style Name for the tolerance object 
        /// </summary>
        public string DimStyle
        {
            get
            {
                return dimStyleName;
            }
            set
            {
                dimStyleName = value;
            }
        }
        /// <summary>
        /// Holds the Text string for the tolerance object 
        /// </summary>
        public string TextStr
        {
            get
            {
                return textString;
            }
            set
            {
                textString = value;
            }
        }
    
        #endregion
  
        #region Constructors and Destructor

        /// <summary>
        /// The style and text start as null. Clone and serialisation copy the nulls as they are.
        /// </summary>
        public LORDERIATolerance() : base()
        {
            entityType = EN_EntityType.TOLERANCE;
			insertionPt = new LORDERIAPointEx();
			dimStyleName = null;
			textString = null;
            directionXVal = 0.0;
			directionYVal = 0.0;
			
         }

        #endregion

        #region Methods

        public override object Clone()
        {
            LORDERIATolerance retTolerance = new LORDERIATolerance();

            CopyEntityFields(retTolerance);

            // Only the insertion point is cloned. The strings are immutable, so sharing them is
            // harmless.
            retTolerance.InsertPt = (LORDERIAPointEx)this.InsertPt.Clone();
            retTolerance.DirectionX = this.DirectionX;
			retTolerance.DirectionY = this.DirectionY;
            retTolerance.DimStyle = this.DimStyle;
            retTolerance.TextStr = this.TextStr;
            return (retTolerance);
        }

        public override void SetNewPos(LORDERIAPointEx BasePos,LORDERIAPointEx InsertPos)
        {
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
        }

        public override void SetNewAngle(double angle)
        {
        }
  
        #endregion
        
        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Add the information that you would like to be serialized in this method  	
            // do not forget to add this object's parent class's version to the one you 
            // specify. 
            base.GetObjectData(info, context);
            // These keys must match the ones read in the deserialisation constructor. Renaming one
            // breaks files written earlier.
            info.AddValue("dimStyleName", dimStyleName);
            info.AddValue("directionXVal",directionXVal);
			info.AddValue("directionYVal",directionYVal);
            info.AddValue("insertionPt", insertionPt);
			info.AddValue("textString",textString);
        
        }

        protected LORDERIATolerance(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Older files leave every field at its language default, apart from a new insertionPt.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                dimStyleName = (string)info.GetString("dimStyleName");
                directionXVal = (double)info.GetDouble("directionXVal");
                directionYVal = (double)info.GetDouble("directionYVal");
                insertionPt = (LORDERIAPointEx)info.GetValue("insertionPt", typeof(LORDERIAPointEx));
                textString = (string)info.GetString("textString");
            }
            else
            {
                insertionPt = new LORDERIAPointEx();
            }
        }
        #endregion
    }

   
}
