/*
 * Represents an entity given by a start point and a direction vector (DirectionX, DirectionY).
 * Moving shifts only the start point, rotating turns the point and the direction together, and
 * scaling multiplies each direction component by its own factor; the vector is never normalized.
 * Fields are serialized under their own names and read back only for file versions at or after
 * FirstModifiedVersion.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class ETLXLine:LORDERIAEntity
    {
        #region Fields
        private double directionXVal;
        private double directionYVal;
        private LORDERIAPointEx startPt;
        #endregion
        #region Constructors
        /// <summary>
        /// The direction starts as (0, 0), so it has to be set before the vector has any heading.
        /// </summary>
        public ETLXLine()
            : base()
        {
            this.entityType = EN_EntityType.XLINE;
            this.startPt = new LORDERIAPointEx();
            directionXVal = 0;
            directionYVal = 0;

        }
        /// <summary>
        /// For older file versions only a fresh start point is made, and the direction stays (0,
        /// 0).
        /// </summary>
        protected ETLXLine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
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
        #region Methods
        public override Object Clone()
        {
            ETLXLine retVal = new ETLXLine();
            this.CopyEntityFields(retVal);
            retVal.StartPoint = (LORDERIAPointEx)this.StartPoint.Clone();
            retVal.DirectionX = this.DirectionX;
            retVal.DirectionY = this.DirectionY;
            return retVal;
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);            
            info.AddValue("directionXVal", directionXVal);
            info.AddValue("directionYVal", directionYVal);
            info.AddValue("startPt", startPt);
        }

        /// <summary>
        /// The angle is taken in degrees: it is converted to radians for the direction, while
        /// startPt gets the raw value. Rotating direction (1, 0) by 90 gives about (0, 1), with X
        /// left as a rounding residue near 6e-17 rather than exactly 0.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            double thisAngle = angle * Math.PI / 180;            
            this.startPt.SetNewAngle(angle);
            // oldRadius and oldArc hold the previous X and Y components; both are read before
            // either is written, so the second formula still sees the unrotated X.
            double oldRadius = this.DirectionX;
            double oldArc = this.DirectionY;
            this.DirectionX = oldRadius * Math.Cos(thisAngle) - oldArc * Math.Sin(thisAngle);
            this.DirectionY = oldArc * Math.Cos(thisAngle) + oldRadius * Math.Sin(thisAngle);

        }

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            this.startPt.SetNewPos(BasePos, InsertPos);
        }

        /// <summary>
        /// Direction (1, 1) scaled by (2, 1) becomes (2, 1), so a non-uniform scale changes its
        /// angle as well as its length.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            this.StartPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.DirectionX *= ScaleFacX;
            this.DirectionY *= ScaleFacY;
        }
        #endregion
        #region Properties
        public double DirectionX
        {
            get { return directionXVal; }
            set { directionXVal = value; }
        }
        public double DirectionY
        {
            get { return directionYVal; }
            set { directionYVal = value; }
        }
        public LORDERIAPointEx StartPoint
        {
            get { return startPt; }
            set { startPt = value; }
        }
        #endregion
        #region Events
        #endregion
        #region Delegates
        #endregion
    }
}
