/*
 * Models an elliptical arc as a center point, a major-axis vector (majorAxisEndPt, used as an
 * offset from the center), a minor-to-major length ratio, and start and end parameters. A point on
 * the arc is center + a·cos t·u + b·sin t·v, where a is the length of the vector, b = a·ratio, u
 * is the axis direction and v is its perpendicular. Proximity points, extents and scaling all
 * evaluate this formula. Rotation and translation move only the stored points, and scaling
 * rebuilds the axis vector, the ratio and the parameters together.
 */
using System;
using System.ComponentModel;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class LORDERIAEllipse : LORDERIAEntity
    {
        protected LORDERIAPointEx centerPt;
        protected EN_EllipseDirection direction;
        protected double endAngle;
        protected LORDERIAPointEx majorAxisEndPt;
        /// <summary>
        /// Serialized and cloned, but the geometry below takes its length from majorAxisEndPt
        /// instead.
        /// </summary>
        protected double majorLength;
        /// <summary>
        /// Multiplied by the major length to get the minor semi-axis length; for example, 0.5 with
        /// a vector of length 2 gives 1.
        /// </summary>
        protected double minorByMajor;
        protected double startAngle;
        protected double sweepAngle;

        public LORDERIAEllipse()
            : base()
        {
            this.entityType = EN_EntityType.ELLIPTICALARC;
            this.centerPt = new LORDERIAPointEx();
            this.majorAxisEndPt = new LORDERIAPointEx();
            this.majorLength = 0.0;
            this.minorByMajor = 0.0;
            this.startAngle = 0.0;
            this.endAngle = 0.0;
        }
        protected LORDERIAEllipse(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            this.centerPt = (LORDERIAPointEx)info.GetValue("ellipseCenter", typeof(LORDERIAPointEx));
            this.endAngle = info.GetDouble("ellipseEndAngle");
            this.majorAxisEndPt = (LORDERIAPointEx)info.GetValue("ellipseMajor", typeof(LORDERIAPointEx));
            this.majorLength = info.GetDouble("ellipseMajorLength");
            this.minorByMajor = info.GetDouble("ellipseMinorbyMajor");
            this.startAngle = info.GetDouble("ellipsestartAngle");
        }

        /// <summary>
        /// Appends three points to the caller's list and returns that same list: the center, the
        /// arc's start point and its end point.
        /// </summary>
        public override System.Collections.ArrayList ADDProximityPoint(System.Collections.ArrayList proximityList)
        {
            proximityList.Add(this.centerPt);

            double distMajorAxis = System.Math.Abs(System.Math.Sqrt(System.Math.Pow(this.EndMajorPoint.X, 2) + System.Math.Pow(this.EndMajorPoint.Y, 2)));
            double distMinorAxis = distMajorAxis * this.RatioMinorMajor;
            // Normalizes the axis angle into [0, 2π); for example, a vector (0,-2) gives atan2 =
            // -π/2, which becomes 3π/2.
            double XAxisAngle = (System.Math.Atan2(this.EndMajorPoint.Y, this.EndMajorPoint.X) + (2 * System.Math.PI)) % (2 * System.Math.PI);

            // The parametric offset is rotated by the axis angle. Example: center (1,1), vector
            // (2,0), ratio 0.5, start 0 and end π/2 give the points (3,1) and (1,2).
            double majx1 = distMajorAxis * System.Math.Cos(this.StartParam) * System.Math.Cos(XAxisAngle) - distMinorAxis * System.Math.Sin(this.StartParam) * System.Math.Sin(XAxisAngle);
            double majy1 = distMajorAxis * System.Math.Cos(this.StartParam) * System.Math.Sin(XAxisAngle) + distMinorAxis * System.Math.Sin(this.StartParam) * System.Math.Cos(XAxisAngle);
            double majx2 = distMajorAxis * System.Math.Cos(this.EndParam) * System.Math.Cos(XAxisAngle) - distMinorAxis * System.Math.Sin(this.EndParam) * System.Math.Sin(XAxisAngle);
            double majy2 = distMajorAxis * System.Math.Cos(this.EndParam) * System.Math.Sin(XAxisAngle) + distMinorAxis * System.Math.Sin(this.EndParam) * System.Math.Cos(XAxisAngle);

            proximityList.Add(new LORDERIAPointEx(majx1 + this.centerPt.X, majy1 + this.centerPt.Y));
            proximityList.Add(new LORDERIAPointEx(majx2 + this.centerPt.X, majy2 + this.centerPt.Y));

            return proximityList;

        }


        public override object Clone()
        {
            // Copies entityType from this instance, so the copy does not keep the ELLIPTICALARC
            // value set by the constructor if this instance holds another type.
            LORDERIAEllipse copy, ent = new LORDERIAEllipse();
            ent.entityType = entityType;
            copy = ent;
            base.CopyEntityFields(copy);
            copy.centerPt = (LORDERIAPointEx)this.centerPt.Clone();
            copy.majorAxisEndPt = (LORDERIAPointEx)this.majorAxisEndPt.Clone();
            copy.majorLength = this.majorLength;
            copy.minorByMajor = this.minorByMajor;
            copy.startAngle = this.startAngle;
            copy.endAngle = this.endAngle;
            return copy;
        }

        /// <summary>
        /// Starts the box from the two arc end points, then widens it with the ellipse's extreme
        /// points in X and in Y, but only those whose parameter lies on the arc. Always returns
        /// true.
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            double dTmpX = 0, dTmpY = 0;

            double temp_x_ends = this.EndMajorPoint.X;
            double temp_y_ends = this.EndMajorPoint.Y;
            double Angle = System.Math.Atan2(temp_y_ends, temp_x_ends);
            double majorAxis = System.Math.Sqrt(temp_x_ends * temp_x_ends + temp_y_ends * temp_y_ends);
            double minorAxis = this.RatioMinorMajor * majorAxis;

            double startAngle = this.StartParam;
            double endAngle = this.EndParam;

            // Normalizing both parameters into [0, 2π) lets IsAngleOnEllipticalArc compare them
            // with the candidate parameters, which are normalized the same way.
            startAngle = (startAngle + (2 * System.Math.PI)) % (2 * System.Math.PI);
            endAngle = (endAngle + (2 * System.Math.PI)) % (2 * System.Math.PI);
            // An end that lands on 0 (or on 2π after float rounding) is set to 2π. For a full
            // ellipse with start 0 and end 2π, this makes the range [0, 2π] and accepts every
            // parameter, where an end of 0 would accept only 0.
            if ((float)(endAngle % (2 * System.Math.PI)) == 0 || (float)(endAngle % (2 * System.Math.PI)) == 6.283185f)
                endAngle = 2 * System.Math.PI;
            else
            {
                startAngle = (startAngle + (2 * System.Math.PI)) % (2 * System.Math.PI);
                endAngle = (endAngle + (2 * System.Math.PI)) % (2 * System.Math.PI);
            }
            double temp_x_ends_st = this.centerPt.X + majorAxis * System.Math.Cos(startAngle) * System.Math.Cos(Angle) - majorAxis * this.RatioMinorMajor * System.Math.Sin(startAngle) * System.Math.Sin(Angle);
            double temp_y_ends_st = this.centerPt.Y + majorAxis * System.Math.Cos(startAngle) * System.Math.Sin(Angle) + majorAxis * this.RatioMinorMajor * System.Math.Sin(startAngle) * System.Math.Cos(Angle);
            double temp_x_ends_end = this.centerPt.X + majorAxis * System.Math.Cos(endAngle) * System.Math.Cos(Angle) - majorAxis * this.RatioMinorMajor * System.Math.Sin(endAngle) * System.Math.Sin(Angle);
            double temp_y_ends_end = this.centerPt.Y + majorAxis * System.Math.Cos(endAngle) * System.Math.Sin(Angle) + majorAxis * this.RatioMinorMajor * System.Math.Sin(endAngle) * System.Math.Cos(Angle);
            entityLowerLeftPt.X = System.Math.Min(temp_x_ends_st, temp_x_ends_end);
            entityLowerLeftPt.Y = System.Math.Min(temp_y_ends_st, temp_y_ends_end);
            entityUpperRightPt.X = System.Math.Max(temp_x_ends_st, temp_x_ends_end);
            entityUpperRightPt.Y = System.Math.Max(temp_y_ends_st, temp_y_ends_end);




            // The Y extremes are where dy/dt = -a·sin t·sin θ + b·cos t·cos θ = 0, that is, t =
            // atan2(b·cos θ, a·sin θ). With θ = 0, a = 2 and b = 1, this gives π/2.
            double temp_par = (System.Math.Atan2(minorAxis * System.Math.Cos(Angle), majorAxis * System.Math.Sin(Angle)) + (2 * System.Math.PI)) % (2 * System.Math.PI);

            if (this.IsAngleOnEllipticalArc(temp_par, startAngle, endAngle))
            {
                dTmpY = this.centerPt.Y + majorAxis * System.Math.Cos(temp_par) * System.Math.Sin(Angle) + minorAxis * System.Math.Sin(temp_par) * System.Math.Cos(Angle);
                entityLowerLeftPt.Y = System.Math.Min(entityLowerLeftPt.Y, dTmpY);
                entityUpperRightPt.Y = System.Math.Max(entityUpperRightPt.Y, dTmpY);
            }
            // Adding 3π and taking the result modulo 2π is the same as adding π, which gives the
            // opposite extreme (3π/2 in the example).
            temp_par = (temp_par + (System.Math.PI * 3)) % (2 * System.Math.PI);

            if (this.IsAngleOnEllipticalArc(temp_par, startAngle, endAngle))
            {
                dTmpY = this.centerPt.Y + majorAxis * System.Math.Cos(temp_par) * System.Math.Sin(Angle) + minorAxis * System.Math.Sin(temp_par) * System.Math.Cos(Angle);
                entityLowerLeftPt.Y = System.Math.Min(entityLowerLeftPt.Y, dTmpY);
                entityUpperRightPt.Y = System.Math.Max(entityUpperRightPt.Y, dTmpY);
            }

            // The X extremes are where dx/dt = 0, that is, t = atan2(-b·sin θ, a·cos θ). With θ =
            // 0 this gives 0, and the next step gives π.
            temp_par = (System.Math.Atan2(-minorAxis * System.Math.Sin(Angle), majorAxis * System.Math.Cos(Angle)) + (2 * System.Math.PI)) % (2 * System.Math.PI);

            if (this.IsAngleOnEllipticalArc(temp_par, startAngle, endAngle))
            {
                dTmpX = this.centerPt.X + majorAxis * System.Math.Cos(temp_par) * System.Math.Cos(Angle) - minorAxis * System.Math.Sin(temp_par) * System.Math.Sin(Angle);
                entityLowerLeftPt.X = System.Math.Min(entityLowerLeftPt.X, dTmpX);
                entityUpperRightPt.X = System.Math.Max(entityUpperRightPt.X, dTmpX);
            }
            temp_par = (temp_par + (System.Math.PI * 3)) % (2 * System.Math.PI);

            if (this.IsAngleOnEllipticalArc(temp_par, startAngle, endAngle))
            {
                dTmpX = this.centerPt.X + majorAxis * System.Math.Cos(temp_par) * System.Math.Cos(Angle) - minorAxis * System.Math.Sin(temp_par) * System.Math.Sin(Angle);
                entityLowerLeftPt.X = System.Math.Min(entityLowerLeftPt.X, dTmpX);
                entityUpperRightPt.X = System.Math.Max(entityUpperRightPt.X, dTmpX);
            }


            return true;
        }
        /// <summary>
        /// The ellipse keys are written before the base keys. The same names are read back by the
        /// serialization constructor.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("ellipseCenter", centerPt);
            info.AddValue("ellipseEndAngle", endAngle);
            info.AddValue("ellipseMajor", majorAxisEndPt);
            info.AddValue("ellipseMajorLength", majorLength);
            info.AddValue("ellipseMinorbyMajor", minorByMajor);
            info.AddValue("ellipsestartAngle", startAngle);
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Tests whether a parameter lies in the closed range from start to end. When start &gt;
        /// end, the arc wraps through 0, and theta is off the arc only when it lies strictly
        /// between end and start. For example, with start 5 and end 1, a theta of 0.5 is on the arc
        /// and 3 is not. Otherwise, a product that is ≤ 0 means theta is within [start, end],
        /// endpoints included.
        /// </summary>
        private bool IsAngleOnEllipticalArc(double theta, double stTheta, double endTheta)
        {
            bool onArc = false;
            if (stTheta > endTheta)
            {
                if (theta < stTheta && theta > endTheta)
                    return onArc;
                else
                    return true;
            }
            else
            {
                if ((theta - stTheta) * (theta - endTheta) <= 0)
                {
                    onArc = true;
                }
                return onArc;
            }
        }

        /// <summary>
        /// The start and end parameters are left unchanged because they are measured from the major
        /// axis, which turns with majorAxisEndPt.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            centerPt.SetNewAngle(angle);
            majorAxisEndPt.SetNewAngle(angle);
        }

        /// <summary>
        /// Only the center moves, because majorAxisEndPt is an offset from the center and
        /// translation does not change it.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            centerPt.SetNewPos(BasePos, InsertPos);
        }

        /// <summary>
        /// Scales the arc by separate X and Y factors. It finds the parameter shift where the
        /// scaled image reaches its new major axis, maps the points at that shift and a quarter
        /// turn later to get the new axis vector and the minor length, then re-bases the start and
        /// end on the new axis. Example: θ = 0, a = 2, b = 1, sx = 1 and sy = 3 give A = -4, B = 1,
        /// C = 0, D = 0 and E = 5, so the shift is 0. The new vector is (2,0), the normal length is
        /// 3, and the ratio becomes 1.5.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {

            double majorAxis = System.Math.Abs(System.Math.Sqrt(System.Math.Pow(majorAxisEndPt.X, 2) + System.Math.Pow(majorAxisEndPt.Y, 2)));
            double minorAxis = majorAxis * minorByMajor;
            double angleXAxis = System.Math.Atan2(majorAxisEndPt.Y, majorAxisEndPt.X);
            double A = minorAxis * minorAxis - (minorAxis * minorAxis + majorAxis * majorAxis) * System.Math.Pow(System.Math.Cos(angleXAxis), 2);
            double B = minorAxis * minorAxis - (minorAxis * minorAxis + majorAxis * majorAxis) * System.Math.Pow(System.Math.Sin(angleXAxis), 2);
            double C = majorAxis * minorAxis * System.Math.Sin(2 * angleXAxis);
            double D = C * (System.Math.Pow(ScaleFacX, 2) - System.Math.Pow(ScaleFacY, 2));
            double E = A * System.Math.Pow(ScaleFacX, 2) + B * System.Math.Pow(ScaleFacY, 2);
            // Math.Atan returns values in (-π/2, π/2), so the shift is within (-π/4, π/4). When E
            // is 0 and D is not, D/E is infinite and the shift is ±π/4.
            double newXAxisAngle = ((D != 0 || E != 0) ? System.Math.Atan(D / E) / 2 : 0);
            double newMajorAxisEndPointx = ((majorAxis * System.Math.Cos(newXAxisAngle) * System.Math.Cos(angleXAxis) - minorAxis * System.Math.Sin(newXAxisAngle) * System.Math.Sin(angleXAxis)) * ScaleFacX);
            double newMajorAxisEndPointy = ((majorAxis * System.Math.Cos(newXAxisAngle) * System.Math.Sin(angleXAxis) + minorAxis * System.Math.Sin(newXAxisAngle) * System.Math.Cos(angleXAxis)) * ScaleFacY);
            double newMajorAxis = System.Math.Sqrt(newMajorAxisEndPointx * newMajorAxisEndPointx + newMajorAxisEndPointy * newMajorAxisEndPointy);
            double majorAxisNormalEndPointx = ((majorAxis * System.Math.Cos(newXAxisAngle + System.Math.PI / 2) * System.Math.Cos(angleXAxis) - minorAxis * System.Math.Sin(newXAxisAngle + System.Math.PI / 2) * System.Math.Sin(angleXAxis)) * ScaleFacX);
            double majorAxisNormalEndPointy = ((majorAxis * System.Math.Cos(newXAxisAngle + System.Math.PI / 2) * System.Math.Sin(angleXAxis) + minorAxis * System.Math.Sin(newXAxisAngle + System.Math.PI / 2) * System.Math.Cos(angleXAxis)) * ScaleFacY);
            double newMinorAxis = System.Math.Sqrt(majorAxisNormalEndPointx * majorAxisNormalEndPointx + majorAxisNormalEndPointy * majorAxisNormalEndPointy);

            centerPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
            // The ratio is measured against the mapped vector, so it can exceed 1 when the normal
            // direction comes out longer, as in the example above.
            this.minorByMajor = newMinorAxis / newMajorAxis;

            // Factors of opposite sign mirror the arc, so the start and end swap and are reflected
            // (2π - t) before being shifted.
            if ((ScaleFacY / ScaleFacX) < 0)
            {
                double temp_param = startAngle;
                startAngle = (2 * System.Math.PI) - endAngle + newXAxisAngle;
                endAngle = (2 * System.Math.PI) - temp_param + newXAxisAngle;
            }
            else
            {
                endAngle -= newXAxisAngle;
                startAngle -= newXAxisAngle;
            }

            // The axis vector is replaced last, because every value above is computed from the old
            // vector.
            majorAxisEndPt.X = newMajorAxisEndPointx;
            majorAxisEndPt.Y = newMajorAxisEndPointy;

        }

        #region New Ellipse Variables
        [Browsable(false)]
        public LORDERIAPointEx CenterPoint
        {
            get { return centerPt; }
            set { centerPt = value; }
        }
        [Browsable(false)]
        public EN_EllipseDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        [Browsable(false)]
        public LORDERIAPointEx EndMajorPoint
        {
            get { return majorAxisEndPt; }
            set { majorAxisEndPt = value; }
        }
        [Browsable(false)]
        public double MajorLength
        {
            get { return majorLength; }
            set { majorLength = value; }
        }
        [Browsable(false)]
        public double EndParam
        {
            get { return endAngle; }
            set { endAngle = value; }
        }
        [Browsable(false)]
        public double RatioMinorMajor
        {
            get { return minorByMajor; }
            set { minorByMajor = value; }
        }
        [Browsable(false)]
        public double StartParam
        {
            get { return startAngle; }
            // The setter also writes the inherited shapeAngle. Assigning startAngle directly, as
            // Clone and SetNewScaleFac do, leaves shapeAngle unchanged.
            set { shapeAngle = value; startAngle = value; }
        }
        #endregion

        /// <summary>
        /// The getter rounds to three decimals by formatting with "F3" and parsing the result in
        /// the current culture; for example, 1.23456 reads back as 1.235. The setter stores the
        /// value without rounding.
        /// </summary>
        [DescriptionAttribute("Center X"),
        CategoryAttribute("Ellipse")]
        public double CenterX
        {
            get
            {
                string CenX = CenterPoint.X.ToString("F3");
                return Convert.ToDouble(CenX);
            }

            set
            { CenterPoint.X = value; }
        }

        [DescriptionAttribute("Center Y"),
        CategoryAttribute("Ellipse")]
        public double CenterY
        {
            get 
            {
                string CenY = CenterPoint.Y.ToString("F3");
                return Convert.ToDouble(CenY);
            }
            set { CenterPoint.Y = value; }
        }

        [DescriptionAttribute("Center Z"),
        CategoryAttribute("Ellipse")]
        public double CenterZ
        {
            // Unlike X and Y, Z is returned without rounding.
            get { return CenterPoint.Z; }
            set { CenterPoint.Z = value; }
        }
    }
}
