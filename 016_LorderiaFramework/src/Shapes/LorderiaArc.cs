/*
 * Models a circular arc as an elliptical arc whose minor/major ratio is held at 1, so one radius
 * drives the major axis length and the major-axis end point together. Cloning, copying, extents
 * and snap points are all computed from the center and that radius. A global setting, m_location,
 * picks one of nine reference points on the arc's bounding square. RefreshLocationSystem turns the
 * center into that reference location. The LocationX/LocationY setters run the inverse helpers to
 * move the center back, so both directions have to use the same m_location value.
 */
namespace Lorderia.Framework.Shapes
{
    using Lorderia.Framework;
    using LORDERIA.ObjectLibrary;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [Serializable]
    public class LorderiaArc : LorderiaEllipticalArc
    {
        /// <summary>
        /// Unrounded radius; the Radius getter rounds it to three decimals on each read.
        /// </summary>
        private double m_Radius = 0.0;
        /// <summary>
        /// Cached reference location that RefreshLocationSystem keeps in step with CenterPoint;
        /// read it through LocationX and LocationY.
        /// </summary>
        public double locationX;
        public double locationY;

        /// <summary>
        /// A ratio of 1 makes the inherited ellipse a circle, and fresh points keep a new arc from
        /// sharing center or axis objects.
        /// </summary>
        public LorderiaArc() : base()
        {
            axisAngle = 0.0f; centerPt = new LorderiaPoint();
            sweepAngle = 0.0f; majorAxisLength = 0.0f;
            ratioMinorMajor = 1.0f; startAngle = 0.0f; majorAxisEndPt = new LorderiaPoint();
        }

        protected LorderiaArc(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override LorderiaShape Clone()
        {
            LorderiaArc copyArc = new LorderiaArc();
            copyArc.entityType = entityType;
            // Radius is set last because its setter rewrites majorAxisEndPt, majorAxisLength and
            // ratioMinorMajor. The copy gets the getter's rounded value, so 1.23456 becomes 1.235.
            CopyEntityFields(copyArc);
            copyArc.centerPt = centerPt.Clone();
            copyArc.majorAxisEndPt = majorAxisEndPt.Clone();
            copyArc.majorAxisLength = majorAxisLength;
            copyArc.ratioMinorMajor = ratioMinorMajor;
            copyArc.startAngle = startAngle;
            copyArc.sweepAngle = sweepAngle;
            copyArc.axisAngle = axisAngle;
            copyArc.Radius = Radius;
            return copyArc;
        }

        /// <summary>
        /// The source must be a LorderiaCircle; any other type throws InvalidCastException. Radius
        /// is assigned last because its setter overwrites MajorLength and RatioMinorMajor.
        /// </summary>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            LorderiaCircle copyArc = (LorderiaCircle)sourceShape;
            AxisAngle = copyArc.AxisAngle; StartAngle = copyArc.StartAngle;
            SweepAngle = copyArc.SweepAngle; MajorLength = copyArc.MajorLength;
            RatioMinorMajor = copyArc.RatioMinorMajor; CenterPoint.Copy(copyArc.CenterPoint); Radius = copyArc.Radius;
            this.Manipulator = copyArc.Manipulator;
        }

        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // A plain ARC gets the bounding square of the whole circle whatever its sweep: center
            // (5,5) and radius 2 give (3,3) to (7,7). Other entity types use the elliptical-arc
            // extents.
            if (entityType == LorderiaShapeType.ARC)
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
            // Extents are recomputed whenever the shape changes, so the cached location is
            // refreshed here too. The method returns true on either branch.
            RefreshLocationSystem();

            return true;
        }

        /// <summary>
        /// Appends the center followed by the bottom, right, top and left points of the full
        /// circle, then returns the same list it was given. Only the center keeps the Z coordinate.
        /// </summary>
        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            LORDERIAPointEx centerPoint = new LORDERIAPointEx(CenterPoint.X, CenterPoint.Y, CenterPoint.Z);
            proximityList.Add(centerPoint);
            proximityList.Add(new LORDERIAPointEx(centerPoint.X, centerPoint.Y - Radius));
            proximityList.Add(new LORDERIAPointEx(centerPoint.X + Radius, centerPoint.Y));
            proximityList.Add(new LORDERIAPointEx(centerPoint.X, centerPoint.Y + Radius));
            proximityList.Add(new LORDERIAPointEx(centerPoint.X - Radius, centerPoint.Y));
            return proximityList;
        }

        #region » Properties «

        public float AxisAngle
        {
            get { return axisAngle; }
            set { axisAngle = value; }
        }

        public override LorderiaPointReadOnly BasePoint
        {
            // Each read wraps the current center in a new read-only point.
            get { return new LorderiaPointReadOnly(CenterPoint); }
        }

        public LorderiaPoint CenterPoint
        {
            get { return centerPt; }
            set { centerPt = value; }
        }

        public LorderiaPoint CenterPoint_Vision
        {
            get { return centerPt_Vision; }
            set { centerPt_Vision = value; }
        }

        /// <summary>
        /// The CenterX, CenterY and CenterZ setters write into the existing CenterPoint object
        /// instead of replacing it.
        /// </summary>
        [Category("Arc"), Description("Center X")]
        public float CenterX
        {
            get { return CenterPoint.X; }
            set { CenterPoint.X = value; }
        }

        [Category("Arc"), Description("Center Y")]
        public float CenterY
        {
            get { return CenterPoint.Y; }
            set { CenterPoint.Y = value; }
        }

        [Category("Arc"), Description("Center Z")]
        public float CenterZ
        {
            get { return CenterPoint.Z; }
            set { CenterPoint.Z = value; }
        }

        public float MajorLength
        {
            get { return majorAxisLength; }
            set { majorAxisLength = value; }
        }

        public float RatioMinorMajor
        {
            get { return ratioMinorMajor; }
            set
            {
                // Zero and negative ratios are rejected; the Radius setter bypasses this check by
                // writing the field directly.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("test", "test");
                }
                ratioMinorMajor = value;
            }
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.EllipticalArc; }
        }

        public float StartAngle
        {
            get { return startAngle; }
            set { startAngle = value; }
        }

        public float StartAngle_Vision
        {
            get { return startAngle_Vision; }
            set { startAngle_Vision = value; }
        }

        public float SweepAngle
        {
            get { return sweepAngle; }
            set { sweepAngle = value; }
        }

        public float SweepAngle_Vision
        {
            get { return sweepAngle_Vision; }
            set { sweepAngle_Vision = value; }
        }

        [Browsable(false)]
        public override EN_EllipseDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        [Category("Arc"), Description("radius")]
        public double Radius
        {
            // Rounds by formatting to three decimals and parsing back, for example 2.34567 becomes
            // 2.346. Every extent, location and clone calculation therefore uses the rounded
            // value.
            get
            {
                string result = m_Radius.ToString("F3");
                return Convert.ToDouble(result);
            }
            set
            {
                // Keeps the current axis direction and only rescales it: end point (0,5) with
                // value 2 gives about (0,2). An end point at the origin gives Atan2 = 0, so the
                // axis is placed along +X.
                double majoraAxisAngle = Math.Atan2(majorAxisEndPt.Y, majorAxisEndPt.X);
                majorAxisEndPt.X = (float)(value * Math.Cos(majoraAxisAngle));
                majorAxisEndPt.Y = (float)(value * Math.Sin(majoraAxisAngle));
                majorAxisLength = (float)value;
                ratioMinorMajor = 1.0f;
                MajorLength = (float)value;
                m_Radius = value;
            }
        }

        public double LocationX
        {
            get { return locationX; }
            set
            {
                // Treats the value as the reference location and moves the center to match. With
                // m_location 0 and radius 2, a location of 8 puts the center at X = 10.
                this.CenterPoint.X = (float)this.GetCenterPoint_X(value);
                locationX = value;
            }
        }

        public double LocationY
        {
            get { return locationY; }
            set
            {
                this.CenterPoint.Y = (float)this.GetCenterPoint_Y(value);
                locationY = value;
            }
        }

        /// <summary>
        /// RefreshLocationSystem and the center helpers never touch this value.
        /// </summary>
        public double LocationZ { get; set; }

        public void RefreshLocationSystem()
        {
            // Values 0–8 form a 3×3 grid running top row to bottom row, left to right, with Y
            // increasing upward: 0 is top-left (X−R, Y+R), 4 is the center and 8 is bottom-right.
            // Any other value leaves the location unchanged. Assigning through LocationX/LocationY
            // writes the center back through the helpers below. Example: center (10,10), radius 2,
            // case 0 gives location (8,12).
            switch(GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case 0: this.LocationX = CenterPoint.X - Radius; this.LocationY = CenterPoint.Y + Radius; break;
                case 1: this.LocationX = CenterPoint.X; this.LocationY = CenterPoint.Y + Radius; break;
                case 2: this.LocationX = CenterPoint.X + Radius; this.LocationY = CenterPoint.Y + Radius; break;
                case 3: this.LocationX = CenterPoint.X - Radius; this.LocationY = CenterPoint.Y; break;
                case 4: this.LocationX = CenterPoint.X; this.LocationY = CenterPoint.Y; break;
                case 5: this.LocationX = CenterPoint.X + Radius; this.LocationY = CenterPoint.Y; break;
                case 6: this.LocationX = CenterPoint.X - Radius; this.LocationY = CenterPoint.Y - Radius; break;
                case 7: this.LocationX = CenterPoint.X; this.LocationY = CenterPoint.Y - Radius; break;
                case 8: this.LocationX = CenterPoint.X + Radius; this.LocationY = CenterPoint.Y - Radius; break;
            }
        }

        public double GetCenterPoint_X(double location)
        {
            // Inverse of the X offset in RefreshLocationSystem: the left column adds the radius,
            // the middle column returns the location, and the right column subtracts it. Any value
            // outside 0–8 returns 0, and the LocationX setter then writes 0 as the center.
            double CenterPoint_X = 0;
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case 0: CenterPoint_X = location + Radius; break;
                case 1: CenterPoint_X = location; break;
                case 2: CenterPoint_X= location - Radius; break;
                case 3: CenterPoint_X = location + Radius; break;
                case 4: CenterPoint_X = location; break;
                case 5: CenterPoint_X = location - Radius; break;
                case 6: CenterPoint_X = location + Radius; break;
                case 7: CenterPoint_X = location; break;
                case 8: CenterPoint_X = location - Radius; break;
            }
            return CenterPoint_X;
        }

        public double GetCenterPoint_Y(double location)
        {
            // Inverse of the Y offset: the top row subtracts the radius, the middle row returns
            // the location, and the bottom row adds it. Case 0 with location 12 and radius 2 gives
            // 10. Unknown values return 0.
            double CenterPoint_Y = 0;
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case 0: CenterPoint_Y = location - Radius; break;
                case 1: CenterPoint_Y = location - Radius; break;
                case 2: CenterPoint_Y = location - Radius; break;
                case 3: CenterPoint_Y = location; break;
                case 4: CenterPoint_Y = location; break;
                case 5: CenterPoint_Y = location; break;
                case 6: CenterPoint_Y = location + Radius; break;
                case 7: CenterPoint_Y = location + Radius; break;
                case 8: CenterPoint_Y = location + Radius; break;
            }
            return CenterPoint_Y;
        }

        #endregion
    }
}
