/*
 * Represents a circle as an elliptical arc whose ratio is fixed at 1, with the radius kept in its
 * own field next to the inherited major-axis fields. Setting Radius rescales the major axis end
 * point and length to match, and Clone and CopyShape assign Radius last so those derived fields
 * follow it. LocationX and LocationY give the position as an anchor point of the circle's bounding
 * square, chosen by the global m_location setting. RefreshLocationSystem derives that anchor from
 * the centre, and the location setters map an anchor back to a centre through GetCenterPoint_X and
 * GetCenterPoint_Y. FindExtents refreshes the anchor every time it runs.
 */
using System;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.ComponentModel;

using LORDERIA.ObjectLibrary;

using Lorderia.Framework.Algorithms;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes.Manipulator;
using Lorderia.Framework.Util;
using System.Collections;

namespace Lorderia.Framework.Shapes
{
    [Serializable]
    public class LorderiaCircle : LorderiaEllipticalArc
    {
        /// <summary>
        /// Anchor coordinates last written through LocationX and LocationY; they only catch up with
        /// the centre when RefreshLocationSystem runs.
        /// </summary>
        public double locationX;
        public double locationY;
        /// <summary>
        /// Backing value of LocationZ; nothing in this class reads it when computing the centre.
        /// </summary>
        private double ay;

        public LorderiaCircle()
        {
            // set default values for an ellipse
            this.AxisAngle                  =  0.0f;
            this.CenterPoint                =  new LorderiaPoint();
            this.CenterPoint_Vision =new LorderiaPoint();
            this.SweepAngle                 =  0.0f;
            this.MajorLength                =  0.0f;
            // A ratio of 1 makes the minor and major axes equal, which is what makes the arc a
            // circle; the setter would reject 0 here.
            this.RatioMinorMajor            =  1.0f;
            this.StartAngle                 =  0.0f;
            this.majorAxisEndPt             =  new LorderiaPoint();
        }

        protected LorderiaCircle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override LorderiaShape Clone()
        {
            LorderiaCircle result           =  new LorderiaCircle();
            result.entityType = this.entityType;
            this.CopyEntityFields(result);
            result.centerPt             =  this.centerPt.Clone();
            result.majorAxisEndPt       =  this.majorAxisEndPt.Clone();
            result.majorAxisLength      =  this.majorAxisLength;
            result.ratioMinorMajor      =  this.ratioMinorMajor;
            result.startAngle           =  this.startAngle;
            result.sweepAngle           =  this.sweepAngle;
            result.axisAngle            =  this.axisAngle;
            // Assigned after majorAxisEndPt is cloned, because the Radius setter keeps that end
            // point's direction and rescales it; it also resets ratio and sweep, overriding the
            // values copied just above.
            result.Radius               =  this.Radius;
            
            return result;
        }
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // Throws InvalidCastException if the source is not this circle type.
            LorderiaCircle source    =  (LorderiaCircle)sourceShape;
            
            // copy the base class members first
            this.AxisAngle              =  source.AxisAngle;
            this.StartAngle             =  source.StartAngle;
            this.SweepAngle             =  source.SweepAngle;
            this.MajorLength            =  source.MajorLength;
            // Goes through the property setter, so a source ratio of 0 or less throws
            // ArgumentOutOfRangeException here.
            this.RatioMinorMajor        =  source.RatioMinorMajor;
            
            // copy LorderiaCircle members
            this.CenterPoint.Copy(source.CenterPoint);

            // copy manipulator tag
            this.Manipulator             = source.Manipulator;

            // Set last so that the radius, major length and end point all agree with the source
            // radius.
            this.Radius           = source.Radius;
            
        }

        public override bool FindExtents(
                                            LORDERIA.ObjectLibrary.LORDERIAPointEx entityLowerLeftPt,
                                            LORDERIA.ObjectLibrary.LORDERIAPointEx entityUpperRightPt)
        {

            // Only circles use the square centre ± Radius; for example, centre (5, 2) and radius 3
            // give the corners (2, -1) and (8, 5). Other entity types fall back to the base class.
            if (entityType == LorderiaShapeType.CIRCLE)
            {
                entityLowerLeftPt.X = centerPt.X - Radius;
                entityLowerLeftPt.Y = centerPt.Y - Radius;
                entityUpperRightPt.X = centerPt.X + Radius;
                entityUpperRightPt.Y = centerPt.Y + Radius;
            }
            else
            {
                base.FindExtents(entityLowerLeftPt, entityUpperRightPt);
            }

            // Runs on both branches, so computing extents also rewrites LocationX and LocationY;
            // true is returned whatever the base call returned.
            RefreshLocationSystem();
            return true;
        }

        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {

            // Adds the centre, then the points at the bottom, right, top and left of the circle in
            // that order, to the caller's list and returns that same list; the four outer points
            // are built without a Z value.
            LORDERIAPointEx proximityPt = new LORDERIAPointEx((double)centerPt.X, (double)centerPt.Y, (double)centerPt.Z);

            proximityList.Add(proximityPt);
            proximityList.Add(new LORDERIAPointEx(proximityPt.X, proximityPt.Y - Radius));
            proximityList.Add(new LORDERIAPointEx(proximityPt.X + Radius, proximityPt.Y));
            proximityList.Add(new LORDERIAPointEx(proximityPt.X, proximityPt.Y + Radius));
            proximityList.Add(new LORDERIAPointEx(proximityPt.X - Radius, proximityPt.Y));

            return proximityList;
        }



        /// <summary>
        /// Measured in radians
        /// </summary>
        public float AxisAngle
        {
            get
            {
                return this.axisAngle;
            }

            set
            {
                this.axisAngle = value;
            }
        }
        
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                return new LorderiaPointReadOnly(this.CenterPoint);
            }
        }
        
        /// <summary>
        /// Center point for the ellipse
        /// </summary>
        public LorderiaPoint CenterPoint
        {
            get
            {
                return this.centerPt;
            }

            set
            {
                this.centerPt = value;
            }
        }

        [Category("Ellipse"), Description("Center X")]
        public float CenterX
        {
            get
            {
                return this.CenterPoint.X;
            }
            set
            {
                this.CenterPoint.X = value;
            }
        }
        [Category("Ellipse"), Description("Center Y")]
        public float CenterY
        {
            get
            {
                return this.CenterPoint.Y;
            }
            set
            {
                this.CenterPoint.Y = value;
            }
        }
        [Category("Ellipse"), Description("Center Z")]
        public float CenterZ
        {
            get
            {
                return this.CenterPoint.Z;
            }
            set
            {
                this.CenterPoint.Z = value;
            }
        }
        
        public float MajorLength
        {
            get
            {
                return this.majorAxisLength;
            }

            set
            {
                this.majorAxisLength = value;
            }
        }

        public float RatioMinorMajor
        {
            get
            {
                return this.ratioMinorMajor;
            }

            set
            {
                // Zero and negative ratios are rejected with ArgumentOutOfRangeException.
                if (value <= 0.0f)
                {
                    throw new System.ArgumentOutOfRangeException("test", "test");
                }
                this.ratioMinorMajor = value;
            }
        }

        public override LorderiaShapeType ShapeType
        {
            // Reports EllipticalArc rather than a circle type, so code that switches on ShapeType
            // treats this object as an elliptical arc.
            get { return LorderiaShapeType.EllipticalArc; }
        }

        /// <summary>
        /// Shape start angle in radians.
        /// 
        /// sweep for start to end is measured counterclockwise from x axis
        /// to position vector for point
        /// </summary>
        public float StartAngle
        {
            get
            {
                return this.startAngle;
            }

            set
            {
                this.startAngle = value;
            }
        }

        /// <summary>
        /// Shape sweep angle in radians.
        /// 
        /// sweep for start to end is measured counterclockwise from x axis
        /// to position vector for point
        /// </summary>
        public float SweepAngle
        {
            get
            {
                return this.sweepAngle;
            }

            set
            {
                this.sweepAngle = value;
            }
        }

        [Browsable(false)]
        public EN_EllipseDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }


        [Description("radius"), Category("Circle")]
        public double Radius
        {
            get
            {
                return m_Radius;
            }
            set
            {
                // Keeps the current direction of the major axis end point and scales it to the new
                // length: an end point at (3, 4) with a new radius of 10 becomes (6, 8). An end
                // point at (0, 0) gives an Atan2 of 0, so it is placed on the positive X axis.
                double angle = Math.Atan2(majorAxisEndPt.Y, majorAxisEndPt.X);
                majorAxisEndPt.X = (float)(value * Math.Cos(angle));
                majorAxisEndPt.Y = (float)(value * Math.Sin(angle));
                majorAxisLength = (float)value;
                ratioMinorMajor = 1.0f;
                sweepAngle = 360.0f;
                m_Radius = value;
            }
        }

        public double Radius_Vision
        {
            get
            {
                // Rounds to three decimals by formatting and parsing in the current culture, so
                // 2.34567 reads back as 2.346.
                string str = m_Radius_Vision.ToString("F3");
                return System.Convert.ToDouble(str);
            }
            set
            {
                double angle = Math.Atan2(majorAxisEndPt_Vision.Y, majorAxisEndPt_Vision.X);
                majorAxisEndPt_Vision.X = (float)(value * Math.Cos(angle));
                majorAxisEndPt_Vision.Y = (float)(value * Math.Sin(angle));
                majorAxisLength_Vision = (float)value;
                ratioMinorMajor_Vision = 1.0f;
                // Unlike Radius, this setter also resets the start angle of the vision arc to 0.
                startAngle_Vision = 0.0f;
                sweepAngle_Vision = 360.0f;
                m_Radius_Vision = value;
            }
        }

        /// <summary>
        /// location X use center point
        /// </summary>
        public double LocationX
        {
            get
            {
                return locationX;
            }
            set
            {
                // The location is an anchor of the bounding square, not the centre, so it is
                // converted to a centre X under the current m_location setting before being
                // stored.
                CenterPoint.X = (float)(GetCenterPoint_X(value));
                locationX = value;
            }
        }
        /// <summary>
        /// location Y use center point
        /// </summary>
        public double LocationY
        {
            get
            {
                 return locationY;
            }
            set
            {
                // Uses the same conversion as LocationX but with the Y mapping, in which top
                // anchors lie above the centre.
                CenterPoint.Y = (float)(GetCenterPoint_Y(value));
                locationY = value;
            }
        }
        /// <summary>
        /// location Angle
        /// </summary>
        public double LocationZ
        {
            // The value is only stored; it does not move the centre.
            get => ay;
            set => ay = value;
        }


        public void RefreshLocationSystem()
        {
            // Each case picks a corner, an edge midpoint or the centre of the square of side 2 ×
            // Radius around the centre; with TOP_LEFT, centre (10, 10) and radius 2 give the
            // location (8, 12). Writing through the setters maps that back to the centre (10, 10),
            // so the centre is unchanged apart from float rounding. A setting that matches no case
            // leaves everything as it was.
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case (int)LOCATION_ARERA.TOP_LEFT:
                    LocationX = CenterPoint.X - Radius;
                    LocationY = CenterPoint.Y + Radius;
                    break;
                case (int)LOCATION_ARERA.TOP_CENTER:
                    LocationX = CenterPoint.X;
                    LocationY = CenterPoint.Y + Radius;
                    break;
                case (int)LOCATION_ARERA.TOP_RIGHT:
                    LocationX = CenterPoint.X + Radius;
                    LocationY = CenterPoint.Y + Radius;
                    break;
                case (int)LOCATION_ARERA.CENTER_LEFT:
                    LocationX = CenterPoint.X - Radius;
                    LocationY = CenterPoint.Y;
                    break;
                case (int)LOCATION_ARERA.CENTER:
                    LocationX = CenterPoint.X;
                    LocationY = CenterPoint.Y;
                    break;
                case (int)LOCATION_ARERA.CENTER_RIGHT:
                    LocationX = CenterPoint.X + Radius;
                    LocationY = CenterPoint.Y;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_LEFT:
                    LocationX = CenterPoint.X - Radius;
                    LocationY = CenterPoint.Y - Radius;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_CENTER:
                    LocationX = CenterPoint.X;
                    LocationY = CenterPoint.Y - Radius;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_RIGHT:
                    LocationX = CenterPoint.X + Radius;
                    LocationY = CenterPoint.Y - Radius;
                    break;
            }
        }

        /// <summary>
        /// GetCenter X
        /// </summary>
        /// <param name="location">location PointX</param>
        public double GetCenterPoint_X(double location)
        {
            // Inverse of the X part of RefreshLocationSystem: left anchors lie one radius left of
            // the centre, so the radius is added back, and right anchors subtract it. A setting
            // that matches no case returns 0, which the LocationX setter then writes into the
            // centre.
            double result = 0;
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case (int)LOCATION_ARERA.TOP_LEFT:
                    result = location + Radius;
                    break;
                case (int)LOCATION_ARERA.TOP_CENTER:
                    result = location;
                    break;
                case (int)LOCATION_ARERA.TOP_RIGHT:
                    result = location - Radius;
                    break;
                case (int)LOCATION_ARERA.CENTER_LEFT:
                    result = location + Radius;
                    break;
                case (int)LOCATION_ARERA.CENTER:
                    result = location;
                    break;
                case (int)LOCATION_ARERA.CENTER_RIGHT:
                    result = location - Radius;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_LEFT:
                    result = location + Radius;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_CENTER:
                    result = location;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_RIGHT:
                    result = location - Radius;
                    break;
            }
            return result;
        }
        /// <summary>
        /// GetCenter Y
        /// </summary>
        /// <param name="location">location PointY</param>
        public double GetCenterPoint_Y(double location)
        {
            // Top anchors lie one radius above the centre, so the radius is subtracted, and bottom
            // anchors add it; as with X, a setting that matches no case returns 0.
            double result = 0;
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case (int)LOCATION_ARERA.TOP_LEFT:
                    result = location - Radius;
                    break;
                case (int)LOCATION_ARERA.TOP_CENTER:
                    result = location - Radius;
                    break;
                case (int)LOCATION_ARERA.TOP_RIGHT:
                    result = location - Radius;
                    break;
                case (int)LOCATION_ARERA.CENTER_LEFT:
                    result = location;
                    break;
                case (int)LOCATION_ARERA.CENTER:
                    result = location;
                    break;
                case (int)LOCATION_ARERA.CENTER_RIGHT:
                    result = location;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_LEFT:
                    result = location + Radius;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_CENTER:
                    result = location + Radius;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_RIGHT:
                    result = location + Radius;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Both backing fields start at 0, so the extents FindExtents reports for a new circle
        /// collapse to its centre until Radius is set.
        /// </summary>
        double m_Radius = 0;
        double m_Radius_Vision = 0;

    }
}
