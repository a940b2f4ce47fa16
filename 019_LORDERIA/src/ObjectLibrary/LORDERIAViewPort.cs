/*
 * Holds a viewport entity's geometry and status values as plain fields behind get/set properties,
 * and marks itself with the viewport entity type when built. Clone builds a fresh viewport, copies
 * the shared entity fields through CopyEntityFields, then copies its own. GetObjectData writes the
 * base fields and then every viewport field under a fixed name. The protected serialization
 * constructor reads those same names back, but only when the file version being read is at least
 * the first modified version.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class LORDERIAViewPort : LORDERIAEntity
    {
        #region Constructors
        /// <summary>
        /// Gives both points fresh objects, so a viewport built here never has null points.
        /// statusField starts at 1 while every other number starts at 0. The serialization
        /// constructor does not call this one, so these defaults do not apply to loaded viewports.
        /// </summary>
        public LORDERIAViewPort()
        {
            // Set the entity type.
            entityType = EN_EntityType.VIEWPORT;

            //Initialize members
            centerPt = new LORDERIAPointEx();
            viewTargetPt = new LORDERIAPointEx();
            height = 0.0;
            twistAngle = 0.0;
            circleZoomPercent = 0.0;
            statusField = 1;
            statusFlag = 0;
            boundryPointerVal = 0;
            widthPSUnits = 0.0;
            hieghtPS = 0.0;
        }
        #endregion

        #region ClassMembers
        private LORDERIAPointEx centerPt;
        private LORDERIAPointEx viewTargetPt;
        private int statusFlag;
        private int boundryPointerVal;
        private int statusField;
        private double height;
        private double twistAngle;
        private double circleZoomPercent;
        private double widthPSUnits;
        private double hieghtPS;
        #endregion

        #region Properties

        /// <summary>
        /// The setter stores the caller's reference as is, so a point passed in stays shared with
        /// the caller; Clone avoids this by cloning the points.
        /// </summary>
        public LORDERIAPointEx CenterPoint
        {
            get { return this.centerPt; }
            set { this.centerPt = value; }
        }

        public LORDERIAPointEx VwTargetPt
        {
            get { return viewTargetPt; }
            set { viewTargetPt = value; }
        }

        public int VpStatusFlag
        {
            get { return statusFlag; }
            set { statusFlag = value; }
        }

        public int BoundryPointer
        {
            get { return boundryPointerVal; }
            set { boundryPointerVal = value; }
        }

        public int VpStatusField
        {
            get { return statusField; }
            set { statusField = value; }
        }

        public double VwHeight
        {
            get { return height; }
            set { height = value; }
        }

        public double VwTwistAng
        {
            get { return twistAngle; }
            set { twistAngle = value; }
        }

        public double CircleZmPercent
        {
            get { return circleZoomPercent; }
            set { circleZoomPercent = value; }
        }

        public double WidthPSUnits
        {
            get { return widthPSUnits; }
            set { widthPSUnits = value; }
        }

        public double HieghtPSUnits
        {
            get { return hieghtPS; }
            set { hieghtPS = value; }
        }

        #endregion

        #region Methods

        public override object Clone()
        {
            // Create a viewport.
            LORDERIAViewPort viewPt = new LORDERIAViewPort();

            // Copy fields common to all entities.
            CopyEntityFields(viewPt);
            // The points are cloned rather than assigned so the copy and the original never share
            // a point object. A null point, as left after loading a file older than the modified
            // version, is copied as null.
            viewPt.CenterPoint = this.CenterPoint == null ? null : (LORDERIAPointEx)this.CenterPoint.Clone();
            viewPt.VwTargetPt = this.VwTargetPt == null ? null : (LORDERIAPointEx)this.VwTargetPt.Clone();
            viewPt.VpStatusFlag = this.VpStatusFlag;
            viewPt.BoundryPointer = this.BoundryPointer;
            viewPt.VpStatusField = this.VpStatusField;
            viewPt.VwHeight = this.VwHeight;
            viewPt.VwTwistAng = this.VwTwistAng;
            // Writes the field directly rather than through CircleZmPercent; the result is the
            // same because that property only reads and writes this field.
            viewPt.circleZoomPercent = this.circleZoomPercent;
            viewPt.WidthPSUnits = this.WidthPSUnits;
            viewPt.HieghtPSUnits = this.HieghtPSUnits;

            return (object)viewPt;
        }

        public override void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            // Serialize base class fields.
            base.GetObjectData(info, context);

            // Each name here must match the name read in the serialization constructor. If only
            // one side is renamed, the Get call for that name throws when reading. Every field is
            // written whatever the version, while reading is gated by version.
            info.AddValue("boundryPointerVal", boundryPointerVal);
            info.AddValue("centerPt", centerPt);
            info.AddValue("circleZoomPercent", circleZoomPercent);
            info.AddValue("height", height);
            info.AddValue("hieghtPS", hieghtPS);
            info.AddValue("statusField", statusField);
            info.AddValue("statusFlag", statusFlag);
            info.AddValue("twistAngle", twistAngle);
            info.AddValue("viewTargetPt", viewTargetPt);
            info.AddValue("widthPSUnits", widthPSUnits);
        }

        /// <summary>
        /// The base constructor reads the base fields first. CurrentFileVersion is read when each
        /// viewport is deserialized, so it must already hold the version of the file being read.
        /// When that version is below FirstModifiedVersion, nothing is read here. Because the
        /// default constructor does not run, both points stay null and statusField is 0 rather than
        /// 1, which is the null case Clone handles.
        /// </summary>
        protected LORDERIAViewPort(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // Only files of the modified version or later hold these fields.

            if (LORDERIAVersion.CurrentFileVersion >=
                LORDERIAVersion.FirstModifiedVersion)
            {
                boundryPointerVal = info.GetInt32("boundryPointerVal");
                // Stored as an object, so it comes back through GetValue and a cast, unlike the
                // numbers, which use typed getters.
                centerPt = (LORDERIAPointEx)info.GetValue("centerPt",
                    typeof(LORDERIAPointEx));
                circleZoomPercent = info.GetDouble("circleZoomPercent");
                height = info.GetDouble("height");
                hieghtPS = info.GetDouble("hieghtPS");
                statusField = info.GetInt32("statusField");
                statusFlag = info.GetInt32("statusFlag");
                twistAngle = info.GetDouble("twistAngle");
                viewTargetPt = (LORDERIAPointEx)info.GetValue("viewTargetPt",
                    typeof(LORDERIAPointEx));
                widthPSUnits = info.GetDouble("widthPSUnits");
            }
        }


        #endregion
    }
}
