/*
 * Represents a ray as a start point and an X/Y direction vector, built on LORDERIAEntity. Moves
 * shift only the start point, and scaling multiplies each direction component by its own factor.
 * Rotation turns both the start point and the direction by the same angle in degrees. Clone and
 * the serialization members chain to the base entity's copy and save steps.
 */
using System;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary
{
    // Entity is a ray
    [Serializable]
    public class LORDERIARay : LORDERIAEntity
    {
        private LORDERIAPointEx startPt;
        private double directionXVal, directionYVal;

        public LORDERIAPointEx StartPoint
        {
            get { return startPt; }
            set { startPt = value; }
        }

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

        // constructors
        public LORDERIARay()
        {
            // The direction starts as (0, 0), so a new ray has no direction until one is set.
            entityType = EN_EntityType.RAY;
            startPt = new LORDERIAPointEx();
            directionXVal = 0.0;
            directionYVal = 0.0;
        }

        #region ICloneable Members

        public override object Clone()
        {
            LORDERIARay ray = new LORDERIARay();
            CopyEntityFields(ray);
            ray.StartPoint = (LORDERIAPointEx)StartPoint.Clone();
            ray.DirectionX = DirectionX;
            ray.DirectionY = DirectionY;
            return ray;
        }
        #endregion

        #region SetNewAttrib Members
        /// <summary>
        /// The direction is a vector, so only the start point moves.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            startPt.SetNewPos(BasePos, InsertPos);
        }
        
        /// <summary>
        /// Unequal factors change the direction as well as its length; for example, (1, 1) scaled
        /// by 2 and 1 becomes (2, 1).
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            StartPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.DirectionX *= ScaleFacX; 
            this.DirectionY *= ScaleFacY;
        }

        /// <summary>
        /// angle is in degrees. The start point receives it unchanged, and the direction is rotated
        /// about the origin by the usual 2D formula. Both components are copied first because
        /// DirectionX is overwritten before DirectionY is computed. Example: (1, 0) turned by 90
        /// gives about (0, 1).
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            double ang = angle * Math.PI / 180.0;
            startPt.SetNewAngle(angle);
            double tempX = this.DirectionX;
            double tempY = this.DirectionY;
            this.DirectionX = tempX * Math.Cos(ang) - tempY * Math.Sin(ang);
            this.DirectionY = tempY * Math.Cos(ang) + tempX * Math.Sin(ang);           
        }
        #endregion
        #region ISerializable Members
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("directionXVal", directionXVal);
            info.AddValue("directionYVal", directionYVal);
            info.AddValue("startPt", startPt);
        }

        protected LORDERIARay(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                directionXVal = info.GetDouble("directionXVal");
                directionYVal = info.GetDouble("directionYVal");
                startPt = (LORDERIAPointEx)info.GetValue("startPt", typeof(LORDERIAPointEx));
            }
        }
        #endregion

    }
}
