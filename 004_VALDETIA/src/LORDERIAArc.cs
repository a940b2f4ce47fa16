/*
 * Models a circular arc as an ellipse entity whose minor/major ratio is fixed at 1, with the
 * radius read from the X of the major-axis vector. Rotation and extents first check the entity
 * type: while it is ARC they use circle math. Once SetNewScaleFac gets unequal factors, the type
 * becomes ELLIPTICALARC and those calls defer to the ellipse code. The arc stores no serialized
 * fields of its own.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
namespace VALDETIA
{
    internal partial class DXFTools
    {
        [Serializable]
        public class LORDERIAArc : LORDERIAEllipse
        {
            /// <summary>
            /// Uses only the X of the major-axis vector, so it is the true radius only while that
            /// vector lies on +X with Y at 0; SetNewAngle puts the vector back there after each
            /// rotation.
            /// </summary>
            public double Radius
            {
                get
                {
                    return (double)this.majorAxisEndPt.X;
                }
                set
                {
                    this.majorAxisEndPt.X = value;
                }
            }
            public LORDERIAArc()
                : base()
            {
                // Type ARC with ratio 1 makes the inherited ellipse math trace a circle; later
                // overrides test the type to choose circle or ellipse handling.
                this.entityType = EN_EntityType.ARC;
                this.minorByMajor = 1;
            }

            public override object Clone()
            {
                LORDERIAArc arc = new LORDERIAArc();
                // The type is copied after the shared entity fields, so an arc already turned into
                // ELLIPTICALARC clones as one; the two points go through their own Clone calls
                // rather than being assigned.
                base.CopyEntityFields(arc);
                arc.entityType = this.entityType;
                arc.centerPt = (LORDERIAPointEx)this.centerPt.Clone();
                arc.majorAxisEndPt = (LORDERIAPointEx)this.majorAxisEndPt.Clone();
                arc.minorByMajor = this.minorByMajor;
                arc.startAngle = this.startAngle;
                arc.endAngle = this.endAngle;
                arc.Direction = Direction;
                return arc;
            }
            public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
            {
                // Equal factors keep a circle, so only the center and radius vector scale. Unequal
                // factors change the type before the ellipse scaling runs, and from then on
                // SetNewAngle and FindExtents take their base branches.
                if (ScaleFacX == ScaleFacY)
                {
                    this.centerPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
                    this.majorAxisEndPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
                }
                else
                {
                    this.entityType = EN_EntityType.ELLIPTICALARC;
                    base.SetNewScaleFac(ScaleFacX, ScaleFacY);
                }
            }

            public override void SetNewAngle(double angle)
            {
                // The vector length is taken before rotating, and the angle the rotated vector
                // makes with +X is added to both sweep angles before the vector is reset to that
                // length on +X. Example: radius 2, sweep 0 to π/2, vector turned to (0, 2) gives
                // π/2, so the sweep becomes π/2 to π and the vector returns to (2, 0).
                if (this.entityType == EN_EntityType.ARC)
                {
                    this.centerPt.SetNewAngle(angle);
                    double majorRadius = Math.Sqrt(majorAxisEndPt.X * majorAxisEndPt.X + majorAxisEndPt.Y * majorAxisEndPt.Y);
                    this.majorAxisEndPt.SetNewAngle(angle);
                    this.startAngle = this.startAngle + Math.Atan2(this.majorAxisEndPt.Y, this.majorAxisEndPt.X);
                    this.endAngle = this.endAngle + Math.Atan2(this.majorAxisEndPt.Y, this.majorAxisEndPt.X);
                    this.majorAxisEndPt.X = majorRadius;
                    this.majorAxisEndPt.Y = 0;
                }
                else
                    base.SetNewAngle(angle);

            }
            public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
            {
                // The box starts as the span of the two end points and widens only where the
                // extreme direction for that side (3π/2 lowest, π/2 highest, π leftmost, 0
                // rightmost) lies in the sweep.
                if (this.entityType == EN_EntityType.ARC)
                {
                    double startAngle = this.StartParam;
                    double endAngle = this.EndParam;
                    // A nonzero whole multiple of 2π as end marks a closed sweep and becomes
                    // exactly 2π, with the start left alone; otherwise both angles move into [0,
                    // 2π), so -π/2 becomes 3π/2.
                    if (endAngle != 0 && endAngle % (2 * Math.PI) == 0)
                    {
                        endAngle = 2 * Math.PI;
                    }
                    else
                    {
                        startAngle = (startAngle + 2 * Math.PI) % (2 * Math.PI);
                        endAngle = (endAngle + 2 * Math.PI) % (2 * Math.PI);
                    }

                    // Example: center (0,0), radius 1, sweep 0 to π/2: end Y values 0 and 1, 3π/2
                    // off the sweep, π/2 on, π off, 0 on, giving the box (0,0)-(1,1).
                    double theta = 3 * Math.PI / 2;
                    double pt1Y = this.CenterPoint.Y + Radius * Math.Sin(startAngle);
                    double pt2Y = this.CenterPoint.Y + Radius * Math.Sin(endAngle);

                    entityLowerLeftPt.Y = Math.Min(pt1Y, pt2Y);
                    if (IsAngleOnTheArc(theta, startAngle, endAngle))
                    {
                        double pt3Y = this.CenterPoint.Y + Radius * Math.Sin(theta);
                        entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, pt3Y);
                    }
                    theta = Math.PI / 2;
                    entityUpperRightPt.Y = Math.Max(pt1Y, pt2Y);
                    if (IsAngleOnTheArc(theta, startAngle, endAngle))
                    {
                        double pt3Y = this.CenterPoint.Y + Radius * Math.Sin(theta);
                        entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, pt3Y);
                    }

                    theta = Math.PI;
                    double ptX1 = this.CenterPoint.X + Radius * Math.Cos(startAngle);
                    double ptX2 = this.CenterPoint.X + Radius * Math.Cos(endAngle);
                    entityLowerLeftPt.X = Math.Min(ptX1, ptX2);
                    if (IsAngleOnTheArc(theta, startAngle, endAngle))
                    {
                        double pt3X = this.CenterPoint.X + Radius * Math.Cos(theta);
                        entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, pt3X);
                    }
                    theta = 0;
                    entityUpperRightPt.X = Math.Max(ptX1, ptX2);
                    if (IsAngleOnTheArc(theta, startAngle, endAngle))
                    {
                        double pt3X = this.CenterPoint.X + Radius * Math.Cos(theta);
                        entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, pt3X);

                    }
                }
                else
                {
                    base.FindExtents(entityLowerLeftPt, entityUpperRightPt);
                }
                return true;
            }

            /// <summary>
            /// A start and end within 0.0001 count as a full circle. A start above the end wraps
            /// through 0, so 5.5 to 0.5 contains 0. Otherwise the product is at most 0 exactly when
            /// theta lies between them, inclusive.
            /// </summary>
            private bool IsAngleOnTheArc(double theta, double startTheta, double endTheta)
            {
                bool retVal = false;
                if (LORDERIAUtility.DoubleEQ(startTheta, endTheta, .0001))
                {
                    retVal = true;
                }
                else
                {
                    if (startTheta > endTheta)
                    {
                        if (theta >= startTheta || theta <= endTheta)
                        {
                            retVal = true;
                        }
                    }
                    else
                    {

                        if ((theta - startTheta) * (theta - endTheta) <= 0)
                        {
                            retVal = true;
                        }
                    }
                }
                return retVal;
            }
            /// <summary>
            /// Appends the center, then the points at the startAngle and endAngle fields, to the
            /// caller's list and returns that list; center (1,1), radius 2, start 0 gives (3,1).
            /// </summary>
            public override System.Collections.ArrayList ADDProximityPoint(System.Collections.ArrayList proximityList)
            {
                proximityList.Add(centerPt);
                double ptStX = centerPt.X + Radius * Math.Cos(startAngle);
                double ptStY = centerPt.Y + Radius * Math.Sin(startAngle);
                LORDERIAPointEx ptSt = new LORDERIAPointEx(ptStX, ptStY);
                double ptEndX = centerPt.X + Radius * Math.Cos(endAngle);
                double ptEndY = centerPt.Y + Radius * Math.Sin(endAngle);
                LORDERIAPointEx ptEnd = new LORDERIAPointEx(ptEndX, ptEndY);
                proximityList.Add(ptSt);
                proximityList.Add(ptEnd);
                return proximityList;
            }
            /// <summary>
            /// Center, radius vector, ratio and angles are written by the ellipse level.
            /// </summary>
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }
            protected LORDERIAArc(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }
    }
}
