/*
 * Represents a trace entity as four corner points. Move, scale and rotate calls are applied to
 * each corner in turn. Clone copies every corner through its own Clone and also copies Thickness.
 * Serialization stores the four points under their field names. Extrude rewrites the corners' X
 * and Y from coordinates built on the extrusion direction, but only while ExtrudeChanged is set.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Trace entity.
    /// </summary>
    [Serializable()]
    public class LORDERIATrace : LORDERIAEntity
    {
        // data members
        private LORDERIAPointEx frstCornerPt;
        private LORDERIAPointEx scndCornerPt;
        private LORDERIAPointEx thrdCornerPt;
        private LORDERIAPointEx frthCornerPt;

        // Properties
        public LORDERIAPointEx FirstCorner
        {
            get { return frstCornerPt; }
            set { frstCornerPt = value; }
        }

        public LORDERIAPointEx SecondCorner
        {
            get { return scndCornerPt; }
            set { scndCornerPt = value; }
        }

        public LORDERIAPointEx ThirdCorner
        {
            get { return thrdCornerPt; }
            set { thrdCornerPt = value; }
        }

        public LORDERIAPointEx FourthCorner
        {
            get { return frthCornerPt; }
            set { frthCornerPt = value; }
        }


        public LORDERIATrace()
        {
            entityType = EN_EntityType.TRACE;
            frstCornerPt = new LORDERIAPointEx();
            scndCornerPt = new LORDERIAPointEx();
            thrdCornerPt = new LORDERIAPointEx();
            // The fourth corner is set through its property, which assigns frthCornerPt just like
            // the direct field writes above it.
            FourthCorner = new LORDERIAPointEx();
        }


        /// <summary>
        /// This class method returns a clone of the LORDERIATrace object that calls it.
        /// Clone is the deep copy of the original object, and not the same object references.
        /// </summary>
        public override object Clone()
        {
            LORDERIATrace cloneObj = new LORDERIATrace();

            // Base entity fields are copied first, and Thickness is then assigned explicitly along
            // with the cloned corners.
            this.CopyEntityFields(cloneObj);

            cloneObj.FirstCorner = (LORDERIAPointEx)FirstCorner.Clone();
            cloneObj.SecondCorner = (LORDERIAPointEx)SecondCorner.Clone();
            cloneObj.ThirdCorner = (LORDERIAPointEx)ThirdCorner.Clone();
            cloneObj.FourthCorner = (LORDERIAPointEx)FourthCorner.Clone();
            cloneObj.Thickness = Thickness;

            return cloneObj;

        }


        public override void Extrude()
        {
            // When ExtrudeChanged is false the corners are left exactly as they are.
            if (ExtrudeChanged)
            {
                double kX = ExtrusionX;
                double kY = ExtrusionY;
                double kZ = ExtrusionZ;
                // dSqr is the length of the extrusion vector projected onto XY and kSqr is its
                // full length; iSqr is the square root of kSqr squared times dSqr squared, so it
                // equals their product.
                double dSqr = Math.Sqrt(Math.Pow(kX,2) + Math.Pow(kY,2));
                double iSqr = Math.Sqrt((Math.Pow(kX,2) + Math.Pow(kY,2) + Math.Pow(kZ,2)) * (Math.Pow(kX,2) + Math.Pow(kY,2)));
                double kSqr = Math.Sqrt(Math.Pow(kX,2) + Math.Pow(kY,2) + Math.Pow(kZ,2));
                // An extrusion pointing along Z alone gives a dSqr of zero, so the corners are
                // left unchanged and the divisions below never divide by zero. For example,
                // extrusion (1,0,0) makes all three values 1, and a corner (2,3,5) becomes X=5,
                // Y=2.
                if ((dSqr!=0) && (iSqr!=0) && (kSqr!=0))
                {
                    // The old X, Y and Z are saved in a, b and c before X is overwritten, because
                    // the Y formula still needs the old X. Z is never written back, so it keeps
                    // its input value.
                    double a= frstCornerPt.X; double b= frstCornerPt.Y; double c= frstCornerPt.Z;
                    frstCornerPt.X = (-kY / dSqr) * a + (-(kX * kZ) / iSqr) * b + ((kX / kSqr) * c);
                    frstCornerPt.Y = (kX / dSqr) * a + (-(kY * kZ) / iSqr) * b + ((kY / kSqr) * c);

                    // The same mapping is repeated for the second, third and fourth corners, each
                    // using its own saved coordinates.
                    a = scndCornerPt.X; b = scndCornerPt.Y; c = scndCornerPt.Z;
                    scndCornerPt.X = (-kY / dSqr) * a + (-(kX * kZ) / iSqr) * b + ((kX / kSqr) * c);
                    scndCornerPt.Y = (kX / dSqr) * a + (-(kY * kZ) / iSqr) * b + ((kY / kSqr) * c);
                    
                    a = thrdCornerPt.X; b = thrdCornerPt.Y; c = thrdCornerPt.Z;
                    thrdCornerPt.X = (-kY / dSqr) * a + (-(kX * kZ) / iSqr) * b + ((kX / kSqr) * c);
                    thrdCornerPt.Y = (kX / dSqr) * a + (-(kY * kZ) / iSqr) * b + ((kY / kSqr) * c);

                    a = frthCornerPt.X; b = frthCornerPt.Y; c = frthCornerPt.Z;
                    frthCornerPt.X = (-kY / dSqr) * a + (-(kX * kZ) / iSqr) * b + ((kX / kSqr) * c);
                    frthCornerPt.Y = (kX / dSqr) * a + (-(kY * kZ) / iSqr) * b + ((kY / kSqr) * c);
                }
            }
        }


        /// <summary>
        /// Every corner gets the same base and insert points, so all four are transformed alike.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos,LORDERIAPointEx InsertPos)
        {
            this.FirstCorner.SetNewPos(BasePos,InsertPos);
            this.SecondCorner.SetNewPos(BasePos, InsertPos);
            this.ThirdCorner.SetNewPos(BasePos, InsertPos);
            this.FourthCorner.SetNewPos(BasePos, InsertPos);
        }


        public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
        {
            this.FirstCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.SecondCorner.SetNewScaleFac(ScaleFacX,ScaleFacY);
            this.ThirdCorner.SetNewScaleFac(ScaleFacX,ScaleFacY);
            this.FourthCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
        }


        public override void SetNewAngle(double angle)
        {
            this.FirstCorner.SetNewAngle(angle);
            this.SecondCorner.SetNewAngle(angle);
            this.ThirdCorner.SetNewAngle(angle);
            this.FourthCorner.SetNewAngle(angle);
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
            info.AddValue("frstCornerPt", this.frstCornerPt);
            // SerializationInfo looks values up by key, so the order of these AddValue calls does
            // not matter, but the names must match the ones the deserializing constructor reads.
            info.AddValue("frthCornerPt", this.frthCornerPt);
            info.AddValue("scndCornerPt", this.scndCornerPt);
            info.AddValue("thrdCornerPt", this.thrdCornerPt);
        }


        /// <summary>
        /// LORDERIATrace constructor, which deserializes the object. The new instance is 
        /// initialized from the SerializationInfo object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public LORDERIATrace(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // For files older than FirstModifiedVersion the corners start as new points, because
            // the default constructor is not run on this path.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // GetValue throws SerializationException when a key is absent, so data marked at
                // or above FirstModifiedVersion must contain all four corner keys.
                this.frstCornerPt = (LORDERIAPointEx)info.GetValue("frstCornerPt", typeof(LORDERIAPointEx));
                this.frthCornerPt = (LORDERIAPointEx)info.GetValue("frthCornerPt", typeof(LORDERIAPointEx));
                this.scndCornerPt = (LORDERIAPointEx)info.GetValue("scndCornerPt", typeof(LORDERIAPointEx));
                this.thrdCornerPt = (LORDERIAPointEx)info.GetValue("thrdCornerPt", typeof(LORDERIAPointEx));
            }
            else
            {
                this.frstCornerPt = new LORDERIAPointEx();
                this.frthCornerPt = new LORDERIAPointEx();
                this.scndCornerPt = new LORDERIAPointEx();
                this.thrdCornerPt = new LORDERIAPointEx();
            }
        }
    }
}
