/*
 * Represents a four-corner entity whose corners are LORDERIAPointEx objects. Moving, rotating and
 * scaling apply the same call to all four corners. Extrude, when ExtrudeChanged is set, remaps
 * each corner's X and Y from its X, Y and Z using the extrusion vector. Clone copies the corners
 * and Thickness into a new instance, and the corners are serialized under their field names and
 * read back only for file versions at or after FirstModifiedVersion.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class LORDERIATrace:LORDERIAEntity
    {
        #region Fields
        private LORDERIAPointEx frstCornerPt;
        private LORDERIAPointEx frthCornerPt;
        private LORDERIAPointEx scndCornerPt;
        private LORDERIAPointEx thrdCornerPt;
        #endregion
        #region Constructors
        /// <summary>
        /// The fourth corner is set through its property, which stores into frthCornerPt just as
        /// the other three are stored directly.
        /// </summary>
        public LORDERIATrace()
            : base()
        {
            this.entityType = EN_EntityType.TRACE;
            this.frstCornerPt = new LORDERIAPointEx();            
            this.scndCornerPt = new LORDERIAPointEx();
            this.thrdCornerPt = new LORDERIAPointEx();
            this.FourthCorner = new LORDERIAPointEx();
        }
        public LORDERIATrace(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Older file versions carry none of these keys, so the corners start as new points.
            // Keys are looked up by name, so their order need not match GetObjectData.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                frstCornerPt = (LORDERIAPointEx)info.GetValue("frstCornerPt", typeof(LORDERIAPointEx));
                frthCornerPt = (LORDERIAPointEx)info.GetValue("frthCornerPt", typeof(LORDERIAPointEx));
                scndCornerPt = (LORDERIAPointEx)info.GetValue("scndCornerPt", typeof(LORDERIAPointEx));
                thrdCornerPt = (LORDERIAPointEx)info.GetValue("thrdCornerPt", typeof(LORDERIAPointEx));
            }
            else
            {
                frstCornerPt = new LORDERIAPointEx();
                frthCornerPt = new LORDERIAPointEx();
                scndCornerPt = new LORDERIAPointEx();
                thrdCornerPt = new LORDERIAPointEx();
            }
        }
        #endregion 
        #region Methods
        /// <summary>
        /// Each corner is cloned rather than shared, and Thickness is assigned in addition to
        /// whatever CopyEntityFields handles.
        /// </summary>
        public override Object Clone()
        {
            LORDERIATrace retVal = new LORDERIATrace();
            this.CopyEntityFields(retVal);
            retVal.FirstCorner = (LORDERIAPointEx)this.FirstCorner.Clone();
            retVal.SecondCorner = (LORDERIAPointEx)this.SecondCorner.Clone();
            retVal.ThirdCorner = (LORDERIAPointEx)this.ThirdCorner.Clone();
            retVal.FourthCorner = (LORDERIAPointEx)this.FourthCorner.Clone();
            retVal.Thickness = this.Thickness;
            return retVal;
        }

        /// <summary>
        /// With s = √(wx² + wy²), u = |w| and t = u·s, each corner's new X is -wy/s·x - wx·wz/t·y +
        /// wx/u·z and its new Y is wx/s·x - wy·wz/t·y + wy/u·z; Z isn't rewritten. For w = (1, 0,
        /// 0), s = t = u = 1, so a corner (2, 3, 5) gets X = 5 and Y = 2 and keeps Z = 5.
        /// </summary>
        public override void Extrude()
        {
            if (this.ExtrudeChanged)
            {
                double wx = this.ExtrusionX;
                double wy = this.ExtrusionY;
                double wz = this.ExtrusionZ;
                double sqrXY = Math.Sqrt(Math.Pow(wx, 2) + Math.Pow(wy, 2));
                double sqrXYZ = Math.Sqrt((Math.Pow(wx, 2) + Math.Pow(wy, 2) + Math.Pow(wz, 2)) * (Math.Pow(wx, 2) + Math.Pow(wy, 2)));
                double sqrX2Y2Z2 = Math.Sqrt(Math.Pow(wx, 2) + Math.Pow(wy, 2) + Math.Pow(wz, 2));
                // s is 0 whenever wx and wy are both 0, as for an extrusion along ±Z or a zero
                // vector, and then every corner is left unchanged.
                if (sqrXY!=0 && sqrXYZ!=0 && sqrX2Y2Z2!=0)
                {
                    // The old X, Y and Z are captured first because the new Y is computed from the
                    // original X, which the previous assignment has already overwritten on the
                    // point.
                    double oldX = this.frstCornerPt.X;
                    double oldY = this.frstCornerPt.Y;
                    double oldZ = this.frstCornerPt.Z;
                    this.frstCornerPt.X= -wy / sqrXY * oldX - wx * wz / sqrXYZ * oldY + wx / sqrX2Y2Z2 * oldZ;
                    this.frstCornerPt.Y = wx / sqrXY * oldX - wy * wz / sqrXYZ * oldY + wy / sqrX2Y2Z2 * oldZ;
                    oldX = this.scndCornerPt.X;
                    oldY = this.scndCornerPt.Y;
                    oldZ = this.scndCornerPt.Z;
                    this.scndCornerPt.X = -wy / sqrXY * oldX - wx * wz / sqrXYZ * oldY + wx / sqrX2Y2Z2 * oldZ;
                    this.scndCornerPt.Y = wx / sqrXY * oldX - wy * wz / sqrXYZ * oldY + wy / sqrX2Y2Z2 * oldZ;
                    oldX = this.thrdCornerPt.X;
                    oldY = this.thrdCornerPt.Y;
                    oldZ = this.thrdCornerPt.Z;
                    this.thrdCornerPt.X = -wy / sqrXY * oldX - wx * wz / sqrXYZ * oldY + wx / sqrX2Y2Z2 * oldZ;
                    this.thrdCornerPt.Y = wx / sqrXY * oldX - wy * wz / sqrXYZ * oldY + wy / sqrX2Y2Z2 * oldZ;
                    oldX = this.frthCornerPt.X;
                    oldY = this.frthCornerPt.Y;
                    oldZ = this.frthCornerPt.Z;
                    this.frthCornerPt.X = -wy / sqrXY * oldX - wx * wz / sqrXYZ * oldY + wx / sqrX2Y2Z2 * oldZ;
                    this.frthCornerPt.Y = wx / sqrXY * oldX - wy * wz / sqrXYZ * oldY + wy / sqrX2Y2Z2 * oldZ;
                }
            }
        }

        /// <summary>
        /// Base data is written first, matching the base(info, context) call in the loading
        /// constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);            
            info.AddValue("frstCornerPt", frstCornerPt);
            info.AddValue("frthCornerPt", frthCornerPt);
            info.AddValue("scndCornerPt", scndCornerPt);
            info.AddValue("thrdCornerPt", thrdCornerPt);
        }

        /// <summary>
        /// Each transform goes through the corner properties, so a corner replaced by null makes
        /// these calls throw; none of the three transforms changes Thickness.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            this.FirstCorner.SetNewAngle(angle);
            this.SecondCorner.SetNewAngle(angle);
            this.ThirdCorner.SetNewAngle(angle);
            this.FourthCorner.SetNewAngle(angle);
        }

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            this.FirstCorner.SetNewPos(BasePos, InsertPos);
            this.SecondCorner.SetNewPos(BasePos, InsertPos);
            this.ThirdCorner.SetNewPos(BasePos, InsertPos);
            this.FourthCorner.SetNewPos(BasePos, InsertPos);
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            this.FirstCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.SecondCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.ThirdCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.FourthCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);

        }
        #endregion        
        #region Properties
        /// <summary>
        /// The setter stores the reference given, so a point shared with another object is moved by
        /// both owners' transforms.
        /// </summary>
        public LORDERIAPointEx FirstCorner
        {
            get 
            { 
                return this.frstCornerPt;
            }
            set
            {
                this.frstCornerPt = value;
            }
        }       
        public LORDERIAPointEx FourthCorner
        {
            get 
            { 
                return this.frthCornerPt; 
            }
            set
            { 
                this.frthCornerPt = value; 
            }
        }
        
        public LORDERIAPointEx SecondCorner
        {
            get
            {
                return this.scndCornerPt;
            }
            set
            {
                this.scndCornerPt = value;
            }
        }
        public LORDERIAPointEx ThirdCorner
        {
            get
            {
                return this.thrdCornerPt;
            }
            set
            {
                this.thrdCornerPt = value;
            }
        }
        #endregion
        #region Events
        #endregion
        #region Delegates
        #endregion
    }
}
