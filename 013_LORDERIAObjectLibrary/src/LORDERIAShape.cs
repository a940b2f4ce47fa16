using System;
using System.Collections;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{

	/// <summary>
	/// A shape holds a list of child entities and forwards every move, rotate and scale to them.
	/// Its own angle, size and bound fields are stored and serialized, but those transforms never
	/// change them.
	/// </summary>
	[Serializable()]
	public class LORDERIAShape : LORDERIAEntity
	{
		/// <summary>
		/// This is an untyped list. The transform methods cast each item to LORDERIAEntity, so adding
		/// anything else makes them throw.
		/// </summary>
		ArrayList entityList;
		LORDERIAPointEx locationPt;		/* base point */
		string name;
		double obliqueAngleVal;
		double rotationAngle;
		double shapeHeight;
		double shapeSize;
		double shapeWidth; 
		double xScaleFac;

        #region "Constructors"

        public LORDERIAShape()
        {
            entityType = EN_EntityType.SHAPE;
            locationPt = new LORDERIAPointEx();
            entityList = new ArrayList();
        }
        #endregion


        #region "Getting and Setting Values"


        public ArrayList ShapeEntityList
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
        public double Size
        {
            get { return shapeSize; }
            set { shapeSize = value; }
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
        public LORDERIAPointEx PointLoc
        {
            get { return locationPt; }
            set { locationPt = value; }
        }
        public double BoundWidth
        {
            get { return shapeWidth; }
            set { shapeWidth = value; }
        }
        public double BoundHeight
        {
            get { return shapeHeight; }
            set { shapeHeight = value; }
        }
        #endregion

        /// <summary>
        /// Version 8 Serialization Constructor.
        /// </summary>
        /// <param name="info">
        /// </param>
        /// <param name="context">
        /// </param>
        /// <returns>void.</returns>
        protected LORDERIAShape(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Fields are read only when the current file version is at least FirstModifiedVersion.
            // Otherwise they keep their defaults: null for the list, the point and the name, and
            // zero for the numbers.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // These keys must match the names written in GetObjectData exactly. Renaming
                // either side breaks loading of saved files.
                entityList = (ArrayList)info.GetValue("entityList", typeof(ArrayList));
                locationPt = (LORDERIAPointEx)info.GetValue("locationPt", typeof(LORDERIAPointEx));
                name = (string)info.GetString("name");
                obliqueAngleVal = (double)info.GetDouble("obliqueAngleVal");
                rotationAngle = (double)info.GetDouble("rotationAngle");
                shapeHeight = (double)info.GetDouble("shapeHeight");
                shapeSize = (double)info.GetDouble("shapeSize");
                shapeWidth = (double)info.GetDouble("shapeWidth");
                xScaleFac = (double)info.GetDouble("xScaleFac");
            }
        }


        #region "General Functions"
        /// <summary>
        /// Will clone an LORDERIAShape.
        /// </summary>
        /// <returns>
        /// The cloned LORDERIAShape as an Object.
        /// </returns>
        /// <remarks>
        /// Uses CopyEntityFields for LORDERIAEntity fields.
        /// </remarks>
        public override object Clone()
        {
            LORDERIAShape retObject = new LORDERIAShape();

            // This copies the base LORDERIAEntity fields first, so the shape-specific fields below are
            // layered on top of them.
            CopyEntityFields(retObject);

            // The point is cloned so that moving the copy does not move the original.
            retObject.locationPt = (LORDERIAPointEx)locationPt.Clone();
            // Each child entity is cloned so that transforming the copy does not change the original.
            if (entityList == null)
            {
                retObject.entityList = null;
            }
            else
            {
                retObject.entityList = new ArrayList(entityList.Count);
                foreach (LORDERIAEntity etyObj in entityList)
                {
                    retObject.entityList.Add(etyObj.Clone());
                }
            }
            retObject.shapeHeight = shapeHeight;
            retObject.shapeWidth = shapeWidth;
            retObject.shapeSize = shapeSize;

            // Data members of reference type
            retObject.name = (name == null) ? null : (String)name.Clone();

            retObject.rotationAngle = rotationAngle;
            retObject.xScaleFac = xScaleFac;
            retObject.obliqueAngleVal = obliqueAngleVal;

            // Return the clone.
            return retObject;

        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // For version 8 and later always store entity data
            // in a patterned format similar to old v7 fields.
            // This will prohibit methodical removal of data fields
            // in the future, and reordering version of stored vars.
            base.GetObjectData(info, context);

            // Each value is stored under its field name. The serialization constructor reads these
            // same keys back.
            info.AddValue("entityList", entityList);
            info.AddValue("locationPt", locationPt);
            info.AddValue("name", name);
            info.AddValue("obliqueAngleVal", obliqueAngleVal);
            info.AddValue("rotationAngle", rotationAngle);
            info.AddValue("shapeHeight", shapeHeight);
            info.AddValue("shapeSize", shapeSize);
            info.AddValue("shapeWidth", shapeWidth);
            info.AddValue("xScaleFac", xScaleFac);

        }

        /// <summary>
        /// Sets a new LORDERIAShape angle.
        /// </summary>
        /// <param name="rotationAngle">
        /// The new rotation angle of the shape object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        public override void SetNewAngle(double rotationAngle)
        {
            // Every child is rotated with the same angle. rotationAngle on the shape itself is
            // left unchanged.
            foreach (LORDERIAEntity etyObj in entityList)
            {
                etyObj.SetNewAngle(rotationAngle);
            }
        }
        /// <summary>
        /// Change the location of LORDERIAShape object.
        /// </summary>
        /// <param name="BasePos">
        /// The base point position.
        /// </param>
        /// <param name="InsertPos">
        /// The new insert position.
        /// </param>
        /// <returns>
        /// </returns>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // Each child is moved by the same base-to-insert offset. locationPt is not moved.
            foreach (LORDERIAEntity etyObj in entityList)
            {
                etyObj.SetNewPos(BasePos, InsertPos);
            }
        }
        /// <summary>
        /// Set a new LORDERIAShape scale factor.
        /// </summary>
        /// <param name="ScaleFacX">
        /// The new X scale factor.
        /// </param>
        /// <param name="ScaleFacY">
        /// The new y scale factor.
        /// </param>
        /// <returns>
        /// Void.
        /// </returns>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            // Children are scaled one by one. shapeSize, xScaleFac and the bounds are not updated.
            foreach (LORDERIAEntity etyObj in entityList)
            {
                etyObj.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
        }
        #endregion
    }
}
