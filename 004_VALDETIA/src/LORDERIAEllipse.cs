/*
 * Computes the bounding box and snap points of an elliptical arc and stores its geometry for
 * binary serialization. A curve point comes from the vector (a·cos t, b·sin t). Here a is the
 * major-axis vector's length and b is a times the minor/major ratio; the vector is rotated by the
 * major axis's direction and added to the center. FindExtents starts from the two end points and
 * widens the box at the parameters where dx or dy vanish, keeping only those
 * IsAngleOnEllipticalArc finds inside the sweep. GetObjectData and the serialization constructor
 * share five named entries, and HasEntry lets the constructor detect whether a stream holds them.
 */
using System.Collections;
using System;
using System.Runtime.Serialization;
namespace VALDETIA
{
    internal partial class DXFTools
    {
        public partial class LORDERIAEllipse : LORDERIAEntity
        {
            public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
            {
                double epX = EndMajorPoint.X;
                double epY = EndMajorPoint.Y;
                double rot = System.Math.Atan2(epY, epX);
                double majorDist = System.Math.Sqrt(epX * epX + epY * epY);
                double minorDist = RatioMinorMajor * majorDist;
                double stAngle = StartParam;
                double endAngle = EndParam;
                // Both parameters move into [0, 2π). An end that lands on 0, or rounds to 2π as a
                // float, is set to 2π, so a sweep ending on the major direction still spans up to
                // it; start 0 and end 2π stay a full ellipse.
                stAngle = (stAngle + 2 * System.Math.PI) % (2 * System.Math.PI);
                endAngle = (endAngle + 2 * System.Math.PI) % (2 * System.Math.PI);
                if ((float)(endAngle % (2 * System.Math.PI)) == 0f || (float)(endAngle % (2 * System.Math.PI)) == (float)(2 * System.Math.PI))
                {
                    endAngle = 2 * System.Math.PI;
                }
                else
                {
                    stAngle = (stAngle + 2 * System.Math.PI) % (2 * System.Math.PI);
                    endAngle = (endAngle + 2 * System.Math.PI) % (2 * System.Math.PI);
                }
                // Point at parameter t: center plus (a·cos t·cos r − b·sin t·sin r, a·cos t·sin r
                // + b·sin t·cos r), with r the major axis's direction.
                double ptStX = centerPt.X + majorDist * System.Math.Cos(stAngle) * System.Math.Cos(rot) - majorDist *
                   RatioMinorMajor * System.Math.Sin(stAngle) * System.Math.Sin(rot);

                double ptStY = centerPt.Y + majorDist * System.Math.Cos(stAngle) * System.Math.Sin(rot) + majorDist *
                    RatioMinorMajor * System.Math.Sin(stAngle) * System.Math.Cos(rot);

                double ptEndX = centerPt.X + majorDist * System.Math.Cos(endAngle) * System.Math.Cos(rot) - majorDist *
                   RatioMinorMajor * System.Math.Sin(endAngle) * System.Math.Sin(rot);

                double ptEndY = centerPt.Y + majorDist * System.Math.Cos(endAngle) * System.Math.Sin(rot) + majorDist *
                    RatioMinorMajor * System.Math.Sin(endAngle) * System.Math.Cos(rot);

                // The box starts as the span of the two end points.
                entityLowerLeftPt.X = System.Math.Min(ptStX, ptEndX);
                entityLowerLeftPt.Y = System.Math.Min(ptStY, ptEndY);
                entityUpperRightPt.X = System.Math.Max(ptStX, ptEndX);
                entityUpperRightPt.Y = System.Math.Max(ptStY, ptEndY);

                // dy/dt = −a·sin t·sin r + b·cos t·cos r is zero at t = atan2(b·cos r, a·sin r)
                // and π later; each of these inside the sweep can widen the Y range. Example: r =
                // 0, a = 2, b = 1 gives t = π/2 and 3π/2, the top and bottom.
                double tan1 = System.Math.Atan2(minorDist * System.Math.Cos(rot), majorDist * System.Math.Sin(rot));
                tan1 = (tan1 + 2 * System.Math.PI) % (2 * System.Math.PI);
                if (IsAngleOnEllipticalArc(tan1, stAngle, endAngle))
                {
                    double tanYy = centerPt.Y + majorDist * System.Math.Cos(tan1) * System.Math.Sin(rot) + majorDist *
                                        RatioMinorMajor * System.Math.Sin(tan1) * System.Math.Cos(rot);
                    entityLowerLeftPt.Y = System.Math.Min(entityLowerLeftPt.Y, tanYy);
                    entityUpperRightPt.Y = System.Math.Max(entityUpperRightPt.Y, tanYy);
                }
                // Adding 3π and taking the remainder by 2π equals adding π, giving the opposite
                // tangent point already in [0, 2π).
                tan1 = (tan1 + 3 * System.Math.PI) % (2 * System.Math.PI);
                if (IsAngleOnEllipticalArc(tan1, stAngle, endAngle))
                {
                    double tanYy = centerPt.Y + majorDist * System.Math.Cos(tan1) * System.Math.Sin(rot) + majorDist *
                                        RatioMinorMajor * System.Math.Sin(tan1) * System.Math.Cos(rot);
                    entityLowerLeftPt.Y = System.Math.Min(entityLowerLeftPt.Y, tanYy);
                    entityUpperRightPt.Y = System.Math.Max(entityUpperRightPt.Y, tanYy);
                }

                // dx/dt = −a·sin t·cos r − b·cos t·sin r is zero at t = atan2(−b·sin r, a·cos r)
                // and π later; these bound X, and tanYy holds an X coordinate here. With r = 0
                // they are t = 0 and π.
                tan1 = System.Math.Atan2(-minorDist * System.Math.Sin(rot), majorDist * System.Math.Cos(rot));
                tan1 = (tan1 + 2 * System.Math.PI) % (2 * System.Math.PI);
                if (IsAngleOnEllipticalArc(tan1, stAngle, endAngle))
                {
                    double tanYy = centerPt.X + majorDist * System.Math.Cos(tan1) * System.Math.Cos(rot) - majorDist *
                                        RatioMinorMajor * System.Math.Sin(tan1) * System.Math.Sin(rot);

                    entityLowerLeftPt.X = System.Math.Min(entityLowerLeftPt.X, tanYy);
                    entityUpperRightPt.X = System.Math.Max(entityUpperRightPt.X, tanYy);
                }
                tan1 = (tan1 + 3 * System.Math.PI) % (2 * System.Math.PI);
                if (IsAngleOnEllipticalArc(tan1, stAngle, endAngle))
                {
                    double tanYy = centerPt.X + majorDist * System.Math.Cos(tan1) * System.Math.Cos(rot) - majorDist *
                                        RatioMinorMajor * System.Math.Sin(tan1) * System.Math.Sin(rot);

                    entityLowerLeftPt.X = System.Math.Min(entityLowerLeftPt.X, tanYy);
                    entityUpperRightPt.X = System.Math.Max(entityUpperRightPt.X, tanYy);
                }
                return true;
            }
            /// <summary>
            /// A start above the end wraps through 0, so theta counts when at or past the start or
            /// at or before the end. Otherwise theta must lie between them, inclusive. Equal start
            /// and end match only theta equal to both.
            /// </summary>
            private bool IsAngleOnEllipticalArc(double theta, double stTheta, double endTheta)
            {
                bool retVal = false;
                if (stTheta > endTheta)
                {
                    if (theta >= stTheta || theta <= endTheta)
                    {
                        retVal = true;
                    }
                }
                else
                {

                    if ((theta - stTheta) * (theta - endTheta) <= 0)
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
            public override ArrayList ADDProximityPoint(ArrayList proximityList)
            {
                proximityList.Add(centerPt);
                // Adds the center, then the end points from the parametric form. StartParam and
                // EndParam go in unnormalized, since cos and sin repeat every 2π. Example: a = 2,
                // b = 1, no rotation, start 0 gives center plus (2, 0).
                double majorDist = System.Math.Abs(System.Math.Sqrt(System.Math.Pow(EndMajorPoint.X, 2) + System.Math.Pow(EndMajorPoint.Y, 2)));
                double minorDist = majorDist * RatioMinorMajor;
                double theta = (2 * System.Math.PI + System.Math.Atan2(EndMajorPoint.Y, EndMajorPoint.X)) % (2 * System.Math.PI);
                double st1_x = majorDist * System.Math.Cos(StartParam) * System.Math.Cos(theta) - minorDist *
                    System.Math.Sin(StartParam) * System.Math.Sin(theta);

                double st1_y = majorDist * System.Math.Cos(StartParam) * System.Math.Sin(theta) + minorDist *
                    System.Math.Sin(StartParam) * System.Math.Cos(theta);
                double st2_x = majorDist * System.Math.Cos(EndParam) * System.Math.Cos(theta) - minorDist *
                           System.Math.Sin(EndParam) * System.Math.Sin(theta);

                double st2_y = majorDist * System.Math.Cos(EndParam) * System.Math.Sin(theta) + minorDist *
                    System.Math.Sin(EndParam) * System.Math.Cos(theta);
                proximityList.Add(new LORDERIAPointEx(centerPt.X + st1_x, centerPt.Y + st1_y));
                proximityList.Add(new LORDERIAPointEx(centerPt.X + st2_x, centerPt.Y + st2_y));
                return proximityList;

            }
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
                // These five keys must match the names the serialization constructor reads.
                info.AddValue("ellipseCenter", centerPt);
                info.AddValue("ellipseEndAngle", endAngle);
                info.AddValue("ellipseMajor", majorAxisEndPt);
                info.AddValue("ellipseMinorbyMajor", minorByMajor);
                info.AddValue("ellipseStartAngle", startAngle);
            }
            protected LORDERIAEllipse(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Fields are read only when the stream holds them. Older
                // streams leave them at their defaults.
                if (HasEntry(info, "ellipseCenter"))
                {
                    // Only ellipseCenter is probed; when it is present the other four must be as
                    // well, since GetDouble and GetValue throw SerializationException for a
                    // missing name.
                    centerPt = (LORDERIAPointEx)info.GetValue("ellipseCenter", typeof(LORDERIAPointEx));
                    endAngle = info.GetDouble("ellipseEndAngle");
                    majorAxisEndPt = (LORDERIAPointEx)info.GetValue("ellipseMajor", typeof(LORDERIAPointEx));
                    minorByMajor = info.GetDouble("ellipseMinorbyMajor");
                    startAngle = info.GetDouble("ellipseStartAngle");
                }
            }
            /// <summary>
            /// Walks every entry, comparing names with ordinal, case-sensitive string equality, so
            /// the cost grows with the entry count.
            /// </summary>
            private static bool HasEntry(SerializationInfo info, string name)
            {
                foreach (SerializationEntry entry in info)
                {
                    if (entry.Name == name)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
