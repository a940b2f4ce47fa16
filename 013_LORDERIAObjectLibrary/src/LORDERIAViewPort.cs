/*
 * Stores viewport settings as an entity: a centre point, a view-target point, view height, twist
 * angle, zoom percent, two status values, a boundary value and paper-space width and height. Each
 * value is a plain field behind a property with no validation. Custom serialization writes all of
 * them by key, and loading reads them back only for newer file versions.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAViewPort:LORDERIAEntity
	{
        # region Variable defination
        private int boundryPointerVal;
        private LORDERIAPointEx centerPt;
        private double circleZoomPercent;
        private double height;
        private double hieghtPS;
        private int statusField;
        private int statusFlag;
        private double twistAngle;
        private LORDERIAPointEx viewTargetPt;
        private double widthPSUnits;
        # endregion

        # region Constructor
        /// <summary>
        /// Every numeric setting starts at zero except statusField, which starts at 1; both points
        /// start as fresh objects rather than null.
        /// </summary>
        public LORDERIAViewPort()
		{
            entityType = EN_EntityType.VIEWPORT;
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
     
        /// <summary>
        /// This constructor does not chain to the default one. For files older than
        /// FirstModifiedVersion every field keeps its CLR zero value, so statusField is 0 rather
        /// than 1 and both points are null.
        /// </summary>
        protected LORDERIAViewPort(SerializationInfo info,StreamingContext context):base(info,context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                boundryPointerVal = info.GetInt32("boundryPointerVal");
                // Key names here must match those in GetObjectData letter for letter, including
                // the spelling "hieghtPS".
                centerPt = (LORDERIAPointEx)info.GetValue("centerPt", typeof(LORDERIAPointEx));
                circleZoomPercent = info.GetDouble("circleZoomPercent");
                height = info.GetDouble("height");
                hieghtPS = info.GetDouble("hieghtPS");
                statusField = info.GetInt32("statusField");
                statusFlag = info.GetInt32("statusFlag");
                twistAngle = info.GetDouble("twistAngle");
                viewTargetPt = (LORDERIAPointEx)info.GetValue("viewTargetPt", typeof(LORDERIAPointEx));
                widthPSUnits = info.GetDouble("widthPSUnits"); 
            }
        }
        # endregion

        # region Public method

        /// <summary>
        /// The two points are cloned so the copy can be moved without changing the original; a null
        /// point, as left by loading an older file, stays null. The other fields are value types
        /// and copy directly.
        /// </summary>
        public override object Clone()
        {
            LORDERIAViewPort clone= new LORDERIAViewPort();
            this.CopyEntityFields(clone);
            clone.CenterPoint=this.CenterPoint==null ? null : (LORDERIAPointEx)this.CenterPoint.Clone();
            clone.VwTargetPt=this.VwTargetPt==null ? null : (LORDERIAPointEx)this.VwTargetPt.Clone();
            clone.VpStatusFlag=this.VpStatusFlag;
            clone.BoundryPointer=this.BoundryPointer;
            clone.VpStatusField=this.VpStatusField;
            clone.VwHeight=this.VwHeight;
            clone.VwTwistAng=this.VwTwistAng; 
            clone.circleZoomPercent=this.circleZoomPercent; 
            clone.WidthPSUnits=this.WidthPSUnits;
            clone.HieghtPSUnits=this.HieghtPSUnits;
            return clone;
        }

        /// <summary>
        /// Base entity data is written first, then ten viewport values under the keys the
        /// serialization constructor reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info,context);
            info.AddValue("boundryPointerVal",boundryPointerVal);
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
        # endregion

        # region Property

        public int BoundryPointer
		{
			get{ return boundryPointerVal; }
			set{ boundryPointerVal = value; }
		}

		/// <summary>
		/// Accepts null, and Clone passes a null point on as null.
		/// </summary>
		public LORDERIAPointEx CenterPoint
		{
			get{ return centerPt; }
			set{ centerPt = value; }
		}

		public double CircleZmPercent
		{
			get{ return circleZoomPercent; }
			set{ circleZoomPercent = value; }
		}

		public double HieghtPSUnits
		{
			get{ return hieghtPS; }
			set{ hieghtPS = value; }
		}

		public int VpStatusField
		{
			get{ return statusField; }
			set{ statusField = value; }
		}

		public int VpStatusFlag
		{
			get{ return statusFlag; }
			set{ statusFlag = value; }
		}

		public double VwHeight
		{
			get{ return height; }
			set{ height = value; }
		}

		public LORDERIAPointEx VwTargetPt
		{
			get{ return viewTargetPt; }
			set{ viewTargetPt = value; }
		}

		public double VwTwistAng
		{
			get{ return twistAngle; }
			set{ twistAngle = value; }
		}

		public double WidthPSUnits
		{
			get{ return widthPSUnits; }
			set{ widthPSUnits = value; }
		}

        #endregion
    }
}
