/*
 * Models a ray as a start point plus a direction vector kept as two doubles. Clone, serialization
 * and the three transforms each treat the point and the direction separately. The point delegates
 * to LORDERIAPointEx, while the direction is rotated or scaled here and ignores translation.
 */
using System;

using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()] 
    public class LORDERIARay : LORDERIAEntity
    {
        double directionXVal;
        double directionYVal;
        LORDERIAPointEx startPt;

        public LORDERIARay()
        {
            entityType = EN_EntityType.RAY;
            startPt = new LORDERIAPointEx();
            directionXVal = 0;
            directionYVal = 0;
        }
        /// <summary>
        /// Version 8 Serialization Constructor.
        /// </summary>
        /// <param name="info">
        /// </param>
        /// <param name="context">
        /// </param>
        /// <returns>void.</returns>
        protected LORDERIARay(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The ray fields are read only when the current file version is at least
            // FirstModifiedVersion. Otherwise they keep their type defaults: zero, and a null
            // start point.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                directionXVal = (double)info.GetDouble("directionXVal");
                directionYVal = (double)info.GetDouble("directionYVal");
                startPt = (LORDERIAPointEx)info.GetValue("startPt", typeof(LORDERIAPointEx));
            }
        }

        #region "General Functions"



        public override object Clone()
        {
            LORDERIARay obj = new LORDERIARay();
            CopyEntityFields(obj);

            // The start point is cloned, so moving the copy leaves this ray's point in place.
            obj.StartPoint = (LORDERIAPointEx)StartPoint.Clone();
            obj.DirectionX = DirectionX;
            obj.DirectionY = DirectionY;
            return (Object)obj;
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // For version 8 and later always store entity data
            // in a patterned format similar to old v7 fields.
            // This will prohibit methodical removal of data fields
            // in the future, and reordering version of stored vars.
            base.GetObjectData(info, context);

            info.AddValue("directionXVal", directionXVal);
            info.AddValue("directionYVal", directionYVal);
            info.AddValue("startPt", startPt);
        }

        public override void SetNewAngle(double angle)
        {
            // The angle is in degrees. The direction is rotated with the standard 2D rotation, so
            // (1, 0) turned by 90 gives about (0, 1).
            double rad = angle * Math.PI / 180;
            startPt.SetNewAngle(angle);
            // Both old components are saved first, because DirectionX is overwritten before
            // DirectionY is computed from it.
            double ptX = DirectionX;
            double ptY = DirectionY;
            DirectionX = ptX * Math.Cos(rad) - ptY * Math.Sin(rad);
            DirectionY = ptY * Math.Cos(rad) + ptX * Math.Sin(rad);
        }

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // A direction vector is unchanged by translation, so only the start point moves.
            startPt.SetNewPos(BasePos, InsertPos);
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            StartPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
            // The components scale independently, so unequal factors turn the direction: (1, 1)
            // with factors 2 and 1 becomes (2, 1).
            DirectionX *= ScaleFacX;
            DirectionY *= ScaleFacY;
        }
        #endregion


        #region "Getting and Setting Values"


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

        #endregion
    }
}
