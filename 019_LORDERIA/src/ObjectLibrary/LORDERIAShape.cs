/*
 * Represents a shape entity made of a location point, a size, a name, angles, an X scale factor, a
 * bounding height and width, and a list of child entities that carry the geometry. Move, scale and
 * rotate calls are forwarded to the child entities. Clone builds an independent copy by cloning
 * the location point and each child. Serialization stores each field under its own name and reads
 * the fields back only for files at or after FirstModifiedVersion.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Shape entity.
    /// </summary>
    [Serializable()]
	public class LORDERIAShape : LORDERIAEntity
	{
        // data members
        private LORDERIAPointEx locationPt;
        private double shapeSize;
        private string name;
        private double rotationAngle;
		private double xScaleFac;
		private double obliqueAngleVal;
        /// <summary>
        /// Each element must be a LORDERIAEntity, because Clone and the transform methods cast
        /// every item in a foreach, and any other type throws InvalidCastException.
        /// </summary>
        private System.Collections.ArrayList entityList;
        private double shapeHeight;
        private double shapeWidth;

        //Properties
        public LORDERIAPointEx PointLoc
        {
            get { return locationPt; }
            set { locationPt = value; }
        }

        public double Size
        {
            get { return shapeSize; }
            set { shapeSize = value; }
        }

        public double BoundHeight
        {
            get { return shapeHeight; }
            set { shapeHeight = value; }
        }

        public double BoundWidth
        {
            get { return shapeWidth; }
            set { shapeWidth = value; }
        }

        public System.Collections.ArrayList ShapeEntityList
        {
            get { return entityList; }
            set { entityList = value; }
        }

        public string ShapeName
        {
            get { return name; }
            set { name = value; }
        }

        public double Angle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }

		public double XScaleFactor
		{
            get { return xScaleFac; }
            set { xScaleFac = value; }
        }

        public double ObliqueAngle
        {
            get { return obliqueAngleVal; }
            set { obliqueAngleVal = value; }
        }

        //Constructor
        public LORDERIAShape()
        {
            // Only the location point and the child list are created here, so name stays null and
            // every numeric field, xScaleFac included, starts at zero.
            entityType = EN_EntityType.SHAPE;
            locationPt = new LORDERIAPointEx();
            entityList = new System.Collections.ArrayList();
        }

        /// <summary>
        /// This class method returns a clone of the LORDERIAShape object that calls it.
        /// Clone is the deep copy of the original object, and not the same object references.
        /// </summary>
        public override object Clone()
        {
            LORDERIAShape cloneObj = new LORDERIAShape();

            // Base entity fields are copied into the new object before the shape's own fields are
            // set.
            this.CopyEntityFields(cloneObj);

            //application fields
            cloneObj.locationPt = (LORDERIAPointEx)locationPt.Clone();
            cloneObj.shapeSize = shapeSize;
            // A null name stays null in the copy.
            cloneObj.name = (name == null) ? null : (String)name.Clone();
            cloneObj.rotationAngle = rotationAngle;
            cloneObj.xScaleFac = xScaleFac;
            cloneObj.obliqueAngleVal = obliqueAngleVal;
            cloneObj.shapeHeight = shapeHeight;
            cloneObj.shapeWidth = shapeWidth;
            // Each child is copied through its own virtual Clone, so the new list holds fresh
            // objects of the same runtime types rather than shared references.
            foreach (LORDERIAEntity g in entityList)
            {
                cloneObj.entityList.Add(g.Clone());
            }

            return cloneObj;
        }

        /// <summary>
        /// Only the children's geometry is scaled, and Size, BoundHeight, BoundWidth and
        /// XScaleFactor keep their stored values.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            foreach (LORDERIAEntity g in entityList)
            {
                g.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
        }
        /// <summary>
        /// The parameter hides the rotationAngle field, so each child is rotated while the stored
        /// Angle is not increased.
        /// </summary>
        public override void SetNewAngle(double rotationAngle)
        {
            foreach (LORDERIAEntity g in entityList)
            {
                g.SetNewAngle(rotationAngle);
            }
        }
        /// <summary>
        /// The location point is not moved, and with an empty child list the call does nothing.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            foreach (LORDERIAEntity g in entityList)
            {
                g.SetNewPos(BasePos, InsertPos);
            }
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
            info.AddValue("entityList", this.entityList);
            info.AddValue("locationPt", this.locationPt);
            info.AddValue("name", this.name);
            info.AddValue("obliqueAngleVal", this.obliqueAngleVal);
            info.AddValue("rotationAngle", this.rotationAngle);
            info.AddValue("shapeHeight", this.shapeHeight);
            info.AddValue("shapeSize", this.shapeSize);
            info.AddValue("shapeWidth", this.shapeWidth);
            info.AddValue("xScaleFac", this.xScaleFac);
        }


        /// <summary>
        /// LORDERIAShape constructor, which deserializes the object. The new instance is 
        /// initialized from the SerializationInfo object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>

        protected LORDERIAShape(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // For older files nothing is read, and because the default constructor does not run on
            // this path, locationPt, name and entityList stay null and the numbers stay zero.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                this.entityList = (System.Collections.ArrayList)info.GetValue("entityList", typeof(System.Collections.ArrayList));
                this.locationPt = (LORDERIAPointEx)info.GetValue("locationPt", typeof(LORDERIAPointEx));
                // GetString returns null when a null name was saved, which matches what Clone
                // accepts.
                this.name = info.GetString("name");
                this.obliqueAngleVal = info.GetDouble("obliqueAngleVal");
                this.rotationAngle = info.GetDouble("rotationAngle");
                this.shapeHeight = info.GetDouble("shapeHeight");
                this.shapeSize = info.GetDouble("shapeSize");
                this.shapeWidth = info.GetDouble("shapeWidth");
                this.xScaleFac = info.GetDouble("xScaleFac");
            }
        }
	}
}
