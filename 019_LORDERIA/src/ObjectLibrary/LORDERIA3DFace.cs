namespace LORDERIA.ObjectLibrary
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class LORDERIA3DFace : LORDERIAEntity
    {
        #region "Private Data Members"
        private LORDERIAPointEx      frstCornerPt;
        private LORDERIAPointEx      scndCornerPt;
        private LORDERIAPointEx      thdCornerPt;
        private LORDERIAPointEx      frthCornerPt;
        private int             edgeFlag;
        #endregion

        #region "Public Properties"
        /// <summary>
        /// It is the public property which gives the first corner
        /// </summary>
        public LORDERIAPointEx FirstCorner
        {
            get
            {
                return frstCornerPt;
            }
            set
            {
                frstCornerPt = value;
            }
        }
        /// <summary>
        /// It is the public property which gives the second corner
        /// </summary>
        public LORDERIAPointEx SecondCorner
        {
            get
            {
                return scndCornerPt;
            }
            set
            {
                scndCornerPt = value;
            }
        }
        /// <summary>
        /// This is the public property which gives the third corner
        /// </summary>
        public LORDERIAPointEx ThirdCorner
        {
            get
            {
                return thdCornerPt;
            }
            set
            {
                thdCornerPt = value;
            }
        }
        /// <summary>
        /// It is the public property which gives the fourth corner
        /// </summary>
        public LORDERIAPointEx FourthCorner
        {
            get
            {
                return frthCornerPt;
            }
            set
            {
                frthCornerPt = value;
            }
        }
        /// <summary>
        /// It is the public property which gives the information about the invisible 
        /// edges.
        /// </summary>
        public int InvisibleEdgeFlag
        {
            get
            {
                return edgeFlag;
            }
            set
            {
                edgeFlag = value;
            }
        }        
        #endregion
        /// <summary>
        /// Constructor for the 3DFace.Set the entity to 3Dface and instantiate the member varaiables in the
        /// LORDERIA3DFace class.
        /// </summary>
        public LORDERIA3DFace()
        {
            // The entity type is fixed here; code that dispatches on entityType relies on this
            // value.
            entityType = EN_EntityType._3DFACE;
            // All four corners are created up front so the transform and extents methods can use
            // them without null checks.
            frstCornerPt = new LORDERIAPointEx();//The memory is allocated to the LORDERIAPointEx class.
            scndCornerPt = new LORDERIAPointEx();//To the first, second, third and fourth corner.
            thdCornerPt = new LORDERIAPointEx();
            frthCornerPt = new LORDERIAPointEx();
            edgeFlag = 0;
        }
        /// <summary>
        /// It clones the object. 
        /// </summary>
        /// <returns>
        /// returns the data type object
        /// </returns>
        public override object Clone()
        {
            LORDERIA3DFace er = new LORDERIA3DFace();
            //fields have to be copied from the class LORDERIAEntity.For this the method CopyEntityFields is declared and 
            //the derived class i.e.,LORDERIA3DFace can access the fields. 
            CopyEntityFields(er);
            //The object of the class LORDERIAPointEx is intialized and cloned.
            er.frstCornerPt = (LORDERIAPointEx)(this.frstCornerPt.Clone());
            // Each corner is cloned, so moving or scaling the copy leaves this face's points
            // untouched.
            er.scndCornerPt = (LORDERIAPointEx)(this.scndCornerPt.Clone());
            er.thdCornerPt = (LORDERIAPointEx)(this.thdCornerPt.Clone());
            er.frthCornerPt = (LORDERIAPointEx)(this.frthCornerPt.Clone());
            // The edge flag is a value type, so a plain assignment copies it.
            er.edgeFlag = edgeFlag;
            return er;
        }
        /// <summary>
        /// To set the new corner to the object of the class LORDERIAPointEx
        /// </summary>
        /// <param name="BasePos">
        /// The base position to be set.
        /// </param>
        /// <param name="InsertPos">
        /// The insert position to which the corners has to be moved.
        /// </param>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // Set the new corner position to the object of the class LORDERIAPointEx
            FirstCorner.SetNewPos(BasePos,InsertPos);//Method in the class LORDERIAPointEx
            // The same base and insert positions are applied to all four corners, so the face
            // moves as one rigid shape.
            SecondCorner.SetNewPos(BasePos,InsertPos);
            ThirdCorner.SetNewPos(BasePos,InsertPos);
            FourthCorner.SetNewPos(BasePos,InsertPos);
        }
        /// <summary>
        /// To set the new x and y scale factors to the object of the class LORDERIAPointEx
        /// </summary>
        /// <param name="ScaleFacX">
        /// The x scale factor.
        /// </param>
        /// <param name="ScaleFacY">
        /// The y scale factor 
        /// </param>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            // Set the new X and Y scale factors to the corners
            FirstCorner.SetNewScaleFac(ScaleFacX,ScaleFacY);//Method in the class LORDERIAPointEx
            SecondCorner.SetNewScaleFac(ScaleFacX,ScaleFacY);
            ThirdCorner.SetNewScaleFac(ScaleFacX,ScaleFacY);
            FourthCorner.SetNewScaleFac(ScaleFacX,ScaleFacY);
        }
        /// <summary>
        /// To set the new x and y scale factors to the object.
        /// </summary>
        /// <param name="ScaleFacX">
        /// The new x scale factor to be set. 
        /// </param>
        /// <param name="ScaleFacY">
        /// The new y scale factor to be set. 
        /// </param>
        /// <param name="ScaleFacZ">
        /// The new z scale factor to be set. 
        /// </param>
        public void SetNewScaleFac(double ScaleFacX, double ScaleFacY, double ScaleFacZ)
        {   // Set the new X, Y and Z scale factors to the corners
            FirstCorner.SetNewScaleFac(ScaleFacX,ScaleFacY,ScaleFacZ);
            SecondCorner.SetNewScaleFac(ScaleFacX,ScaleFacY,ScaleFacZ);
            ThirdCorner.SetNewScaleFac(ScaleFacX,ScaleFacY,ScaleFacZ);
            FourthCorner.SetNewScaleFac(ScaleFacX,ScaleFacY,ScaleFacZ);
        }
        /// <summary>
        /// To set the new angle to the object
        /// </summary>
        /// <param name="angle">
        /// The value to be set
        /// </param>
        public override void SetNewAngle(double angle)
        {   // Set the new angle to the corner
            // All corners are rotated by the same angle, so the face keeps its shape.
            FirstCorner.SetNewAngle(angle);//Method in the class LORDERIAPointEx
            SecondCorner.SetNewAngle(angle);
            ThirdCorner.SetNewAngle(angle);
            FourthCorner.SetNewAngle(angle);
        }
        /// <summary>
        /// The method is used to find the coordinates in the entity for the zooming.
        /// </summary>
        /// <param name="entityLowerLeftPt">
        /// The coordinates of the lower left point.
        /// </param>
        /// <param name="entityUpperRightPt">
        /// The coordinates of the upper right point.
        /// </param>
        /// <returns>
        /// The boolean value true or false.
        /// </returns>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {  
            // Finds the extents of the 3DFace and sets the lower X,  
            // Lower Y, Upper X and Upper Y variables.
            //Math.Min and Math.Max are the two methods used to find the minimum and maximum values respectively.
            entityLowerLeftPt.X = frstCornerPt.X;   
            // The box is seeded from the first corner, so any earlier values in the two output
            // points are overwritten rather than merged.
            entityLowerLeftPt.Y = frstCornerPt.Y;
            entityUpperRightPt.X = frstCornerPt.X;
            entityUpperRightPt.Y = frstCornerPt.Y;

            // Each corner widens the box in X and Y only; Z is ignored. For example, corners
            // (0,0), (4,1), (2,5) and (-1,3) give a lower left of (-1,0) and an upper right of
            // (4,5).
            entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, scndCornerPt.X);
            entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, scndCornerPt.Y);
            entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, scndCornerPt.X);
            entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, scndCornerPt.Y);

            entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, thdCornerPt.X);
            entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, thdCornerPt.Y);
            entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, thdCornerPt.X);
            entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, thdCornerPt.Y);

            entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, frthCornerPt.X);      
            entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, frthCornerPt.Y);
            entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, frthCornerPt.X);
            entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, frthCornerPt.Y);

            // A face always has four corners, so this always returns true.
            return true;
        }
        #region "Seririalization"
        /// <summary>
        /// GetObject method used to specify the object that is used for obtaing the 
        /// the Serialization information.This method is added since we are implementing the 
        /// Serializable Interface
        /// </summary>
        /// <param name="info">
        /// Info object contains all the information required to serialize a object
        /// </param>
        /// <param name="context">
        /// obtains and provides serialization streams
        /// </param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base entity fields are written first under their own keys, and the
            // deserialization constructor restores them through the base constructor before the
            // face fields.
            base.GetObjectData(info,context);
            info.AddValue("3DfaceEdgeflag",edgeFlag);
            info.AddValue("3Dface1",frstCornerPt);
            info.AddValue("3Dface4",frthCornerPt);
            info.AddValue("3Dface2",scndCornerPt);
            info.AddValue("3Dface3",thdCornerPt);            
        }
        /// <summary>
        /// This is used for deserilizing the seializeable LORDERIA3DFace
        /// </summary>
        public LORDERIA3DFace(SerializationInfo info,StreamingContext context):base(info,context)
        {
            // This reads the file version set by the enclosing layer's deserialization rather than
            // one stored with the face. For older files the corners start as default points, as
            // in the default constructor.
            if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // The keys must match those in GetObjectData exactly. Their write order (1, 4, 2,
                // 3) does not matter because values are looked up by name.
                edgeFlag = info.GetInt32("3DfaceEdgeflag");
                frstCornerPt = (LORDERIAPointEx)info.GetValue("3Dface1",typeof(LORDERIAPointEx));
                frthCornerPt = (LORDERIAPointEx)info.GetValue("3Dface4",typeof(LORDERIAPointEx));
                scndCornerPt = (LORDERIAPointEx)info.GetValue("3Dface2",typeof(LORDERIAPointEx));
                thdCornerPt = (LORDERIAPointEx)info.GetValue("3Dface3",typeof(LORDERIAPointEx));
            }
            else
            {
                frstCornerPt = new LORDERIAPointEx();
                scndCornerPt = new LORDERIAPointEx();
                thdCornerPt = new LORDERIAPointEx();
                frthCornerPt = new LORDERIAPointEx();
                edgeFlag = 0;
            }
        }
        #endregion
    }
}
