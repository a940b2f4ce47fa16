/*
 * Defines a four-corner face entity that stores four corner points and an integer edge flag. Each
 * geometric operation is forwarded to every corner in the same order, first through fourth.
 * Extents use only the corners' X and Y. Clone gives the copy each corner's Clone() result rather
 * than the same point references. Serialization writes the base fields first, then the flag and
 * corners under keys that the public serialization constructor reads back.
 */
using System;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class LORDERIA3DFace:LORDERIAEntity
    {
        private  LORDERIAPointEx frstCornerPt;
        private  LORDERIAPointEx frthCornerPt;
        private  LORDERIAPointEx scndCornerPt;
        private  LORDERIAPointEx thdCornerPt;
        /// <summary>
        /// Stored, copied and serialized as given; nothing here reads its bits.
        /// </summary>
        private  int edgeFlag;

        public LORDERIA3DFace()
            : base()
        {
            this.entityType = EN_EntityType._3DFACE;
            this.frstCornerPt = new LORDERIAPointEx();
            this.scndCornerPt = new LORDERIAPointEx();
            this.thdCornerPt = new LORDERIAPointEx();
            this.frthCornerPt = new LORDERIAPointEx();
            this.edgeFlag = 0;
        }

        /// <summary>
        /// The base constructor runs first and restores the shared entity fields before the version
        /// check below.
        /// </summary>
        public LORDERIA3DFace(System.Runtime.Serialization.SerializationInfo info,
         System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
            double LORDERIA3DFaceFile = LORDERIAVersion.FirstModifiedVersion;
            double currentFile = LORDERIAVersion.CurrentFileVersion;
            // Older files skip this block, and the corners then start as default points, as in the
            // default constructor.
            if (currentFile >= LORDERIA3DFaceFile)
            {
                // SerializationInfo looks values up by name, so the read order does not need to
                // match the write order, but each key must match GetObjectData exactly.
                this.edgeFlag = info.GetInt32("3DfaceEdgeflag");
                this.frstCornerPt = (LORDERIAPointEx)info.GetValue("3Dface1", typeof(LORDERIAPointEx));
                this.frthCornerPt = (LORDERIAPointEx)info.GetValue("3Dface4", typeof(LORDERIAPointEx));
                this.scndCornerPt = (LORDERIAPointEx)info.GetValue("3Dface2", typeof(LORDERIAPointEx));
                this.thdCornerPt = (LORDERIAPointEx)info.GetValue("3Dface3", typeof(LORDERIAPointEx));
            }
            else
            {
                this.frstCornerPt = new LORDERIAPointEx();
                this.scndCornerPt = new LORDERIAPointEx();
                this.thdCornerPt = new LORDERIAPointEx();
                this.frthCornerPt = new LORDERIAPointEx();
            }
        }


        public override object Clone()
        {
            // CopyEntityFields fills in the inherited fields, and the lines after it give the copy
            // its own corner objects, so moving the copy does not move the original's corners
            // through shared references.
            LORDERIA3DFace copy = new LORDERIA3DFace();
            base.CopyEntityFields(copy);
            copy.frstCornerPt = (LORDERIAPointEx)this.frstCornerPt.Clone();
            copy.scndCornerPt = (LORDERIAPointEx)this.scndCornerPt.Clone();
            copy.thdCornerPt = (LORDERIAPointEx)this.thdCornerPt.Clone();
            copy.frthCornerPt = (LORDERIAPointEx)this.frthCornerPt.Clone();
            copy.edgeFlag = this.edgeFlag;
            return (copy);
        }

        /// <summary>
        /// Folds a running min and max over the four corners. The caller must pass non-null points,
        /// which are overwritten. Z is ignored and the method always returns true. Example: corners
        /// (0,0), (2,1), (1,3) and (-1,2) give a lower-left of (-1,0) and an upper-right of (2,3).
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            entityLowerLeftPt.X = this.frstCornerPt.X;
            entityLowerLeftPt.Y = this.frstCornerPt.Y;

            entityUpperRightPt.X = this.frstCornerPt.X;
            entityUpperRightPt.Y = this.frstCornerPt.Y;

            entityLowerLeftPt.X = System.Math.Min(entityLowerLeftPt.X, scndCornerPt.X);
            entityLowerLeftPt.Y = System.Math.Min(entityLowerLeftPt.Y, scndCornerPt.Y);

            entityUpperRightPt.X = System.Math.Max(entityUpperRightPt.X, scndCornerPt.X);
            entityUpperRightPt.Y = System.Math.Max(entityUpperRightPt.Y, scndCornerPt.Y);

            entityLowerLeftPt.X = System.Math.Min(entityLowerLeftPt.X, thdCornerPt.X);
            entityLowerLeftPt.Y = System.Math.Min(entityLowerLeftPt.Y, thdCornerPt.Y);

            entityUpperRightPt.X = System.Math.Max(entityUpperRightPt.X, thdCornerPt.X);
            entityUpperRightPt.Y = System.Math.Max(entityUpperRightPt.Y, thdCornerPt.Y);

            entityLowerLeftPt.X = System.Math.Min(entityLowerLeftPt.X, frthCornerPt.X);
            entityLowerLeftPt.Y = System.Math.Min(entityLowerLeftPt.Y, frthCornerPt.Y);

            entityUpperRightPt.X = System.Math.Max(entityUpperRightPt.X, frthCornerPt.X);
            entityUpperRightPt.Y = System.Math.Max(entityUpperRightPt.Y, frthCornerPt.Y);
            return true;
        }

        #region New 3DFACE Obstacle Codes

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            // The base writes its keys first, then the face adds its own keys.
            base.GetObjectData(info, context);
            info.AddValue("3DfaceEdgeflag", this.edgeFlag);
            info.AddValue("3Dface1", this.frstCornerPt);
            info.AddValue("3Dface4", this.frthCornerPt);
            info.AddValue("3Dface2", this.scndCornerPt);
            info.AddValue("3Dface3", this.thdCornerPt);
        }

        #endregion

        /// <summary>
        /// Works through the properties, so a corner set to null through a setter makes this throw.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            FirstCorner.SetNewAngle(angle);
            SecondCorner.SetNewAngle(angle);
            ThirdCorner.SetNewAngle(angle);
            FourthCorner.SetNewAngle(angle);
        }

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            FirstCorner.SetNewPos(BasePos, InsertPos);
            SecondCorner.SetNewPos(BasePos, InsertPos);
            ThirdCorner.SetNewPos(BasePos, InsertPos);
            FourthCorner.SetNewPos(BasePos, InsertPos);
        }

        /// <summary>
        /// Calculates the new locations of the particular 3D 
        /// face entity applying the ScaleFactors mentioned.
        /// </summary>
        /// <param name="ScaleFacX"></param>
        /// <param name="ScaleFacY"></param>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            // The face holds only points, so scaling the corners rescales the whole face with no
            // extra bookkeeping.
            FirstCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            SecondCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            ThirdCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            FourthCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
        }

        /// <summary>
        /// This is an overload, not an override, so only callers that know the concrete type reach
        /// the Z factor.
        /// </summary>
        public void SetNewScaleFac(double ScaleFacX, double ScaleFacY,double ScaleFacZ)
        {
            FirstCorner.SetNewScaleFac(ScaleFacX, ScaleFacY, ScaleFacZ);
            SecondCorner.SetNewScaleFac(ScaleFacX, ScaleFacY, ScaleFacZ);
            ThirdCorner.SetNewScaleFac(ScaleFacX, ScaleFacY, ScaleFacZ);
            FourthCorner.SetNewScaleFac(ScaleFacX, ScaleFacY, ScaleFacZ);
        }

        #region New 3DFACE Variables
        public LORDERIAPointEx FirstCorner
        {
            get { return frstCornerPt; }
            set { frstCornerPt = value; }
        }
        public LORDERIAPointEx FourthCorner
        {
            get { return frthCornerPt; }
            set { frthCornerPt = value; }
        }
        /// <summary>
        /// The flag is exposed under this name but is not used by any geometry in this class.
        /// </summary>
        public int InvisibleEdgeFlag
        {
            get { return edgeFlag; }
            set { edgeFlag = value; }
        }
        public LORDERIAPointEx SecondCorner
        {
            get { return scndCornerPt; }
            set { scndCornerPt = value; }
        }
        public LORDERIAPointEx ThirdCorner
        {
            get { return thdCornerPt; }
            set { thdCornerPt = value; }
        }
        #endregion
    }
}
