/*
 * Holds a line entity made of a start point and a direction vector, and supports cloning, moving,
 * scaling, rotating and serialization. A move changes only the start point. Scaling and rotation
 * change both the point and the vector. The constructor marks the entity as XLINE.
 */
using System;
using System.Runtime.Serialization;
using LORDERIA.CompleteEntities;
namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Serialization goes through the GetObjectData override and the protected constructor below,
    /// which must use the same keys.
    /// </summary>
    [Serializable]
    public class ETLXLine : LORDERIAEntity
    {

        #region Data Members

        /// <summary>
        /// Set in both constructors, so Clone and the transforms can use it without a null check.
        /// </summary>
        private LORDERIAPointEx startPt;
        private double directionXVal;
        private double directionYVal;

        #endregion

        #region Properties

        public LORDERIAPointEx StartPoint
        {
            get
            {
                return startPt;
            }
            set
            {
                startPt = value;
            }
        }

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

        #endregion

        #region Constructors and Destructor

        public ETLXLine() : base()
        {
            entityType = EN_EntityType.XLINE;
            startPt = new LORDERIAPointEx();
            directionXVal = 0.0;
            directionYVal = 0.0;
        }

        #endregion

        #region Methods

        public override object Clone()
        {
            // The start point is cloned, so the copy and the original never share it. The
            // direction values are plain doubles and are copied across.
            ETLXLine retLine = new ETLXLine();
            CopyEntityFields(retLine);
            retLine.StartPoint = (LORDERIAPointEx)this.StartPoint.Clone();
            retLine.DirectionX = this.DirectionX;
            retLine.DirectionY = this.DirectionY;
            return (retLine);
        }

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // Only the start point moves, because a direction vector does not depend on position.
            startPt.SetNewPos(BasePos, InsertPos);
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            StartPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
            // Each axis is scaled on its own, so unequal factors change the direction's angle. For
            // example, (1,1) scaled by (2,1) becomes (2,1).
            DirectionX = DirectionX * ScaleFacX;
            DirectionY = DirectionY * ScaleFacY;
        }

        public override void SetNewAngle(double angle)
        {
            double RadAngle = angle * Math.PI / 180;
            double AngleCos = Math.Cos(RadAngle);
            double AngleSin = Math.Sin(RadAngle);


            // The angle in degrees goes to the point's own SetNewAngle.
            startPt.SetNewAngle(angle);


            //setting the direction vector for the line
            double dir_X = DirectionX;
            double dir_Y = DirectionY;
            DirectionX = dir_X * AngleCos - dir_Y * AngleSin;
            DirectionY = dir_Y * AngleCos + dir_X * AngleSin;
        }

        #endregion

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Add the information that you would like to be serialized in this method  	
            // do not forget to add this object's parent class's version to the one you 
            // specify. 
            base.GetObjectData(info, context);
            // These key names must match the reads in the protected constructor.
            info.AddValue("directionXVal", directionXVal);
            info.AddValue("directionYVal", directionYVal);
            info.AddValue("startPt", startPt);

        }

        protected ETLXLine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Files older than FirstModifiedVersion skip these reads. The direction is then left
            // at 0 and startPt starts at the origin, as in the default constructor.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                directionXVal = info.GetDouble("directionXVal");
                directionYVal = info.GetDouble("directionYVal");
                startPt = (LORDERIAPointEx)info.GetValue("startPt", typeof(LORDERIAPointEx));
            }
            else
            {
                startPt = new LORDERIAPointEx();
            }
        }
        #endregion
    }
}
