/*
 * Converts drawing shapes into polylines at a chord tolerance fValue, appending output to the
 * ResultShapes list of one shared ShapeExplodeResult. ExplodeShapeToPolylines and
 * ExplodeChildToPolylines switch on ShapeType and pass each kind to its own converter. The group
 * and array converters call back into ExplodeChildToPolylines for every member, so nesting
 * recurses and every level writes into the same result object. Members a converter rejects by
 * returning false are cloned into ResultShapesNotMatchingDestinationTypes. Lines, elliptical arcs
 * and hatch data are converted here directly, while SampleSpiral returns a flat x,y coordinate
 * list for a spiral wound between an inner and an outer circle.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Collections;

using LORDERIA.ObjectLibrary;

using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Algorithms;
namespace Lorderia.Framework.Algorithms
{
    public sealed partial class ShapeExploder
    {
        /// <summary>
        /// Returns alternating x,y floats in drawing order. First comes the inner circle, repeated
        /// InnerRotations times. Then comes an Archimedean spiral whose radius is Pitch times the
        /// turn count, running from InnerRadius out to OuterRadius. Last comes the outer circle,
        /// repeated OuterRotations times. Clockwise spirals are made by mirroring y through
        /// direction = -1. Chords are sized so they stray from the curve by about min(fValue,
        /// Pitch/4).
        /// </summary>
        private static List<float> SampleSpiral(LorderiaSpiral lorderiaSpiral, float fValue)
        {
            // Radius grows by Pitch per full turn, so a radius divided by Pitch is the turn count
            // at which the spiral reaches it; radius 5 with pitch 2 gives 2.5 turns.
            float innerTurns = lorderiaSpiral.InnerRadius / lorderiaSpiral.Pitch;
            float outerTurns = lorderiaSpiral.OuterRadius / lorderiaSpiral.Pitch;
            List<float> coordinates = new List<float>();
            int direction = lorderiaSpiral.Clockwise ? -1 : 1;
            float outerStartX = lorderiaSpiral.OuterRadius * (float)Math.Cos(lorderiaSpiral.Angle);
            float outerStartY = direction * lorderiaSpiral.OuterRadius * (float)Math.Sin(lorderiaSpiral.Angle);
            // At turns = outerTurns the phase cancels the 2π·outerTurns rotation and leaves
            // atan2(outerStartY, outerStartX); dividing both arguments by the same positive value
            // leaves atan2 unchanged. For a clockwise spiral the mirrored y here and the mirror
            // applied again in the main loop cancel. The spiral therefore ends at centre +
            // OuterRadius·(cos Angle, sin Angle), which is where the outer circle starts.
            float phase = (float)(Math.Atan2((outerStartY / lorderiaSpiral.Pitch / outerTurns), (outerStartX / lorderiaSpiral.Pitch / outerTurns)) - 2 * Math.PI * outerTurns);
            float turns = innerTurns;
            // The spiral tolerance never exceeds a quarter of the pitch, so coarse fValue settings
            // still separate neighbouring windings.
            float tolerance = System.Math.Min(fValue, lorderiaSpiral.Pitch / 4);
            // The inner circle is emitted only when it has both a positive radius and at least one
            // rotation.
            if ((lorderiaSpiral.InnerRotations > 0) && (lorderiaSpiral.InnerRadius > 0))
            {
                float innerRadius = lorderiaSpiral.InnerRadius;
                float innerStep;
                // A tolerance above Pitch/4 is replaced by Pitch/4 for the circle. The step is the
                // angle whose chord stays within h of the circle, from h = r(1 - cos(step/2)); r =
                // 10 and h = 0.5 give 2·acos(0.95) ≈ 0.635 rad, about ten chords per turn.
                // Multiplying by direction makes clockwise circles walk toward decreasing angles.
                if (fValue > lorderiaSpiral.Pitch / 4)
                {
                    innerStep = 2 * (float)Math.Acos(1 - lorderiaSpiral.Pitch / 4 / innerRadius) * direction;
                }
                else
                {
                    // Below 0.1339 × radius the chord-height step is used; at or above it a fixed
                    // 0.5235988 rad step replaces it.
                    if (fValue < 0.1339 * innerRadius)
                    {
                        innerStep = 2 * (float)Math.Acos(1 - fValue / innerRadius) * direction;
                    }
                    else
                    {
                        innerStep = 0.5235988F * direction;
                    }
                }

                // This is the spiral's own angle at innerTurns with direction applied, so the
                // circle begins exactly at the spiral's first sample. Because cos is even and sin
                // is odd, (r cos dθ, r sin dθ) equals (r cos θ, d·r sin θ).
                float innerStartAngle = direction * (2 * (float)Math.PI * innerTurns + phase);
                float innerAngle = innerStartAngle + innerStep;
                // The start point is emitted once. The list built below omits it and ends on the
                // closing point, so repeating the list InnerRotations times traces whole turns
                // that join end to start.
                coordinates.Add((float)(lorderiaSpiral.CenterPoint.X + innerRadius * Math.Cos(innerStartAngle)));
                coordinates.Add((float)(lorderiaSpiral.CenterPoint.Y + innerRadius * Math.Sin(innerStartAngle)));
                List<LorderiaPoint> innerCirclePoints = new List<LorderiaPoint>();
                float innerEndAngle = innerStartAngle + 2 * (float)Math.PI * direction;
                // The comparison follows direction: clockwise angles fall toward innerEndAngle and
                // counter-clockwise ones rise. Sampling stops before the end, and the block after
                // the loop adds the exact end point, so the circle closes precisely even when 2π
                // is not a multiple of the step.
                while ((lorderiaSpiral.Clockwise && (innerAngle > innerEndAngle)) || (!lorderiaSpiral.Clockwise && (innerAngle < innerEndAngle)))
                {
                    float innerX = (float)(lorderiaSpiral.CenterPoint.X + innerRadius * Math.Cos(innerAngle));
                    float innerY = (float)(lorderiaSpiral.CenterPoint.Y + innerRadius * Math.Sin(innerAngle));
                    innerCirclePoints.Add(new LorderiaPoint(innerX, innerY));
                    innerAngle += innerStep;
                }
                {
                    float innerX = (float)(lorderiaSpiral.CenterPoint.X + innerRadius * Math.Cos(innerEndAngle));
                    float innerY = (float)(lorderiaSpiral.CenterPoint.Y + innerRadius * Math.Sin(innerEndAngle));
                    innerCirclePoints.Add(new LorderiaPoint(innerX, innerY));
                }
                for (int i = 1; i <= lorderiaSpiral.InnerRotations; i++)
                {
                    foreach (LorderiaPoint point in innerCirclePoints)
                    {
                        coordinates.Add(point.X);
                        coordinates.Add(point.Y);
                    }
                }
            }

            // Initial step, in turns, for the near-centre search. It scales with
            // (tolerance/Pitch)^0.388; tolerance/Pitch = 0.01 gives 0.228 × 0.1675 ≈ 0.038 turns.
            // The value is kept across points, so each search starts from the last step that
            // worked.
            float searchStep = 0.228F * (float)Math.Pow(tolerance / lorderiaSpiral.Pitch, 0.388F);
            // Each pass emits the point at the current turn count and then advances turns. The
            // loop ends only after turns has been clamped to exactly outerTurns and that point
            // emitted, so the last sample lies on the outer radius.
            while (true)
            {
                float _r_point_coordinate_x = lorderiaSpiral.Pitch * turns * (float)Math.Cos(2 * Math.PI * turns + phase) + lorderiaSpiral.CenterPoint.X;
                float _r_point_coordinate_y = direction * lorderiaSpiral.Pitch * turns * (float)Math.Sin(2 * Math.PI * turns + phase) + lorderiaSpiral.CenterPoint.Y;
                coordinates.Add(_r_point_coordinate_x);
                coordinates.Add(_r_point_coordinate_y);
                // Exact float equality works because the clamp below assigns outerTurns itself. If
                // InnerRadius equals OuterRadius, one point is emitted and the loop stops.
                if (turns == outerTurns)
                {
                    break;
                }
                // The closed-form step in the else branch needs tolerance/(Pitch·turns) ≤ 2, or
                // its Acos argument drops below -1 and gives NaN. Turn counts below
                // tolerance/2/Pitch, including zero, therefore use this numeric search, as does
                // everything within the first turn.
                if (turns < (tolerance / 2) / lorderiaSpiral.Pitch || turns < 1)
                {
                    float delta_r = turns;
                    // Negative infinity makes the search body run at least once.
                    double sita_delta = double.NegativeInfinity;
                    // Grows the candidate step by 10% per pass. A pass ends when the chord from P,
                    // at the current turn, to Q, at the candidate turn, deviates by at least
                    // tolerance/4 at M, taken three quarters of the way from P to Q in turns. The
                    // points are computed about the origin without phase, direction or centre.
                    // Those amount to a rotation, a reflection and a translation, which leave the
                    // measured distance unchanged.
                    while (sita_delta < (tolerance / 4))
                    {
                        delta_r = turns + searchStep;
                        float midTurns = turns + 3 * (delta_r - turns) / 4;
                        float px = lorderiaSpiral.Pitch * turns * (float)Math.Cos(2 * Math.PI * turns );
                        float py = lorderiaSpiral.Pitch * turns * (float)Math.Sin(2 * Math.PI * turns );
                        float pQx = lorderiaSpiral.Pitch * delta_r * (float)Math.Cos(2 * Math.PI * delta_r );
                        float pQy = lorderiaSpiral.Pitch * delta_r * (float)Math.Sin(2 * Math.PI * delta_r );
                        float pMx = lorderiaSpiral.Pitch * midTurns * (float)Math.Cos(2 * Math.PI * midTurns );
                        float pMy = lorderiaSpiral.Pitch * midTurns * (float)Math.Sin(2 * Math.PI * midTurns );
                        sita_delta = PointUtil.DistanceToProjection(px, py, (Single)Math.Atan2(pQy - py, pQx - px), pMx, pMy);

                        searchStep *= 1.1F;
                    }
                    // Undoes the final 10% growth, so searchStep again equals the step that
                    // produced delta_r, since delta_r was computed before that growth.
                    searchStep = searchStep / 1.1F;
                    // However large the accepted step, one pass never advances more than 0.1 turn.
                    if (delta_r - turns > 0.1)
                    {
                        turns += 0.1F;
                    }
                    else
                    {
                        turns = delta_r;
                    }
                }
                else
                {
                    // Away from the centre the spiral is treated locally as a circle of radius r =
                    // Pitch·turns. acos(1 - tolerance/r) is the half angle of a chord with that
                    // height, and dividing by π turns the full angle into turns. Pitch 1, turns 5
                    // and tolerance 0.25 give acos(0.95) ≈ 0.3176, a step of about 0.101 turn.
                    float cosHalfAngle = 1 - tolerance / lorderiaSpiral.Pitch / turns;
                    float turnStep = (float)Math.Acos(cosHalfAngle) / (float)Math.PI;

                    // Max with the negation takes the absolute value, so turns only moves outward.
                    turns = Math.Max(turnStep, -turnStep) + turns;

                }
                // Clamping makes the last sample land on outerTurns and triggers the
                // exact-equality exit at the top of the loop.
                if (turns > outerTurns)
                {
                    turns = outerTurns;
                }
            }
            // The outer circle is stepped the same way as the inner one but using OuterRadius. It
            // is anchored at Angle, where the spiral ended, so its start point repeats the
            // spiral's final sample.
            if (lorderiaSpiral.OuterRotations > 0)
            {
                float outerRadius = lorderiaSpiral.OuterRadius;
                List<LorderiaPoint> outerCirclePoints = new List<LorderiaPoint>();
                float outerStep;
                if (fValue > lorderiaSpiral.Pitch / 4)
                {
                    outerStep = 2 * (float)Math.Acos(1 - lorderiaSpiral.Pitch / 4 / outerRadius) * direction;
                }
                else
                {
                    if (fValue < 0.1339 * outerRadius)
                    {
                        outerStep = 2 * (float)Math.Acos(1 - fValue / outerRadius) * direction;
                    }
                    else
                    {
                       outerStep = 0.5235988F * direction; 
                    }
                }
                // The step carries the sign of direction, so clockwise circles run from Angle down
                // to Angle - 2π.
                float outerAngle = lorderiaSpiral.Angle + outerStep;
                float outerEndAngle = lorderiaSpiral.Angle + 2 * (float)Math.PI * direction;
                coordinates.Add((float)(lorderiaSpiral.CenterPoint.X + outerRadius * Math.Cos(lorderiaSpiral.Angle)));
                coordinates.Add((float)(lorderiaSpiral.CenterPoint.Y + outerRadius * Math.Sin(lorderiaSpiral.Angle)));
                while ((lorderiaSpiral.Clockwise && (outerAngle > outerEndAngle)) || (!lorderiaSpiral.Clockwise && (outerAngle < outerEndAngle)))
                {
                    float outerX = (float)(lorderiaSpiral.CenterPoint.X + outerRadius * Math.Cos(outerAngle));
                    float outerY = (float)(lorderiaSpiral.CenterPoint.Y + outerRadius * Math.Sin(outerAngle));
                    outerCirclePoints.Add(new LorderiaPoint(outerX, outerY));
                    outerAngle += outerStep;
                }
                {
                    float outerX = (float)(lorderiaSpiral.CenterPoint.X + outerRadius * Math.Cos(outerEndAngle));
                    float outerY = (float)(lorderiaSpiral.CenterPoint.Y + outerRadius * Math.Sin(outerEndAngle));
                    outerCirclePoints.Add(new LorderiaPoint(outerX, outerY));
                }
                // Every repetition appends the same closed list, so each extra rotation retraces
                // the outer circle from just past Angle back to Angle.
                for (int i = 1; i <= lorderiaSpiral.OuterRotations; i++)
                {
                    foreach (LorderiaPoint point in outerCirclePoints)
                    {
                        coordinates.Add(point.X);
                        coordinates.Add(point.Y);
                    }
                }
            }
            return coordinates;
        }

        /// <summary>
        /// Dispatches one top-level shape. A top-level Polyline returns false, which leaves it to
        /// the caller, whereas ExplodeChildToPolylines below copies it.
        /// </summary>
        private static bool ExplodeShapeToPolylines(LorderiaShape lorderiaShape, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            // Each case casts to the class that matches ShapeType, so a shape whose ShapeType
            // disagrees with its runtime class throws InvalidCastException. Line always reports
            // success, and types not listed return false.
            switch (lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    return false;
                case LorderiaShapeType.EllipticalArc:
                    return ShapeExploder.SampleArcToPolyline((LorderiaEllipticalArc)lorderiaShape,
                                                        shapeExplode.ResultShapes,
                                                        fValue);
                case LorderiaShapeType.Line:
                    ShapeExploder.AddLineAsPolyline((LorderiaLine)lorderiaShape, shapeExplode.ResultShapes);
                    return true;
                case LorderiaShapeType.Path:
                    return ShapeExploder.ExplodePathToPolyline((LorderiaPath)lorderiaShape, shapeExplode,
                                                     fValue, bIncludeNotMatching);
                case LorderiaShapeType.BezierPath:
                    return ShapeExploder.AddBezierPathAsPolyline((LorderiaBezierPath)lorderiaShape,
                                                      shapeExplode.ResultShapes, fValue);
                case LorderiaShapeType.Group:
                    return ShapeExploder.ExplodeGroupToPolylines((LorderiaGroup)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.Text:
                    return ShapeExploder.ExplodeTextToPolylines((LorderiaText)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.PathText:
                    return ShapeExploder.ExplodePathTextToPolylines((LorderiaPathText)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.Spiral:
                    return ShapeExploder.ExplodeSpiralToPolyline((LorderiaSpiral)lorderiaShape, shapeExplode, fValue);
                case LorderiaShapeType.Logo:
                    return ShapeExploder.ExplodeLogoToPolylines((LorderiaLogo)lorderiaShape, shapeExplode, fValue);
                case LorderiaShapeType.Barcode:
                    return ShapeExploder.ExplodeBarcodeToPolylines((LorderiaBarcode)lorderiaShape, shapeExplode, bIncludeNotMatching);
                case LorderiaShapeType.Hatch:
                    return ShapeExploder.ExplodeHatchToPolylines((LorderiaHatch)lorderiaShape, shapeExplode, fValue);
                case LorderiaShapeType.RectangularArray:
                    return ShapeExploder.ExplodeRectangularArrayToPolylines((LorderiaRectangularArray)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.PolarArray:
                    return ShapeExploder.ExplodePolarArrayToPolylines((LorderiaPolarArray)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.SimpleText:
                    return ShapeExploder.ExplodeSimpleTextToPolylines((LorderiaSimpleText)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Used by the group and array converters for their members, so nested containers recurse
        /// through here. Apart from the Polyline case it dispatches exactly like
        /// ExplodeShapeToPolylines, and an unlisted type returns false so the caller records it as
        /// not matching.
        /// </summary>
        private static bool ExplodeChildToPolylines(LorderiaShape lorderiaShape, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            switch (lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    {
                        // Adds a Clone() of the polyline rather than the instance its container
                        // holds.
                        LorderiaShape clone = lorderiaShape.Clone();
                        shapeExplode.ResultShapes.Add(clone);
                        return true;
                    }
                case LorderiaShapeType.EllipticalArc:
                    return ShapeExploder.SampleArcToPolyline((LorderiaEllipticalArc)lorderiaShape,
                                                        shapeExplode.ResultShapes,
                                                        fValue);
                case LorderiaShapeType.Line:
                    ShapeExploder.AddLineAsPolyline((LorderiaLine)lorderiaShape, shapeExplode.ResultShapes);
                    return true;
                case LorderiaShapeType.Path:
                    return ShapeExploder.ExplodePathToPolyline((LorderiaPath)lorderiaShape, shapeExplode,
                                                     fValue, bIncludeNotMatching);
                case LorderiaShapeType.BezierPath:
                    return ShapeExploder.AddBezierPathAsPolyline((LorderiaBezierPath)lorderiaShape,
                                                      shapeExplode.ResultShapes, fValue);
                case LorderiaShapeType.Group:
                    return ShapeExploder.ExplodeGroupToPolylines((LorderiaGroup)lorderiaShape, shapeExplode, fValue,
                                                      bIncludeNotMatching);
                case LorderiaShapeType.Text:
                    return ShapeExploder.ExplodeTextToPolylines((LorderiaText)lorderiaShape, shapeExplode, fValue,
                                                      bIncludeNotMatching);
                case LorderiaShapeType.PathText:
                    return ShapeExploder.ExplodePathTextToPolylines((LorderiaPathText)lorderiaShape, shapeExplode,
                                                      fValue, bIncludeNotMatching);
                case LorderiaShapeType.Spiral:
                    return ShapeExploder.ExplodeSpiralToPolyline((LorderiaSpiral)lorderiaShape, shapeExplode, fValue);
                case LorderiaShapeType.Logo:
                    return ShapeExploder.ExplodeLogoToPolylines((LorderiaLogo)lorderiaShape, shapeExplode, fValue);
                case LorderiaShapeType.Barcode:
                    return ShapeExploder.ExplodeBarcodeToPolylines((LorderiaBarcode)lorderiaShape, shapeExplode,
                                                       bIncludeNotMatching);
                case LorderiaShapeType.Hatch:
                    return ShapeExploder.ExplodeHatchToPolylines((LorderiaHatch)lorderiaShape, shapeExplode, fValue);
                case LorderiaShapeType.RectangularArray:
                    return ShapeExploder.ExplodeRectangularArrayToPolylines((LorderiaRectangularArray)lorderiaShape,
                                                      shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.PolarArray:
                    return ShapeExploder.ExplodePolarArrayToPolylines((LorderiaPolarArray)lorderiaShape, shapeExplode,
                                                     fValue, bIncludeNotMatching);
                case LorderiaShapeType.SimpleText:
                    return ShapeExploder.ExplodeSimpleTextToPolylines((LorderiaSimpleText)lorderiaShape,
                                                      shapeExplode, fValue, bIncludeNotMatching);

            }

            return false;
        }

        /// <summary>
        /// Builds an open two-vertex polyline whose vertices come from Clone() on each endpoint,
        /// not the line's own point instances.
        /// </summary>
        private static void AddLineAsPolyline(LorderiaLine lorderiaLine, IList<LorderiaShape> listLorderiaShape)
        {
            LorderiaPolyline polyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
            polyline.Vertices.Add(lorderiaLine.StartPoint.Clone());
            polyline.Vertices.Add(lorderiaLine.EndPoint.Clone());
            polyline.Closed = false;
            listLorderiaShape.Add(polyline);
        }

        /// <summary>
        /// Samples the ellipse as (a cos t, b sin t) around the arc's centre and appends one
        /// polyline. It returns true whether or not any point was produced.
        /// </summary>
        private static bool SampleArcToPolyline(LorderiaEllipticalArc lorderiaEllipticalArc, IList<LorderiaShape> listLorderiaShape, float fValue)
        {
            float majorRadius = lorderiaEllipticalArc.MajorLength;
            // The minor radius is derived as MajorLength × RatioMinorMajor; a ratio of 0.5 on a
            // major length of 10 gives 5.
            float minorRadius = lorderiaEllipticalArc.MajorLength * lorderiaEllipticalArc.RatioMinorMajor;


            float largerRadius = Math.Max(majorRadius, minorRadius);
            float smallerRadius = Math.Min(majorRadius, minorRadius);
            float angleStep;
            if (fValue < 0.1339F * smallerRadius)
            {
                angleStep = 2f * (float)Math.Acos((double)(1 - fValue / largerRadius));
            }
            else
            {
                fValue = 0.1339F * smallerRadius;
                angleStep = Math.Abs(lorderiaEllipticalArc.SweepAngle * (float)Math.PI / 180) / 6f;
            }
            if (angleStep == 0)
            {
                angleStep = 0.0001F;
            }
            // The step the loops use is fixed at 0.8° ≈ 0.013963 rad. A 90° sweep samples k·0.8°
            // for k = 0..112, 113 points, and the end angle itself is never sampled because the
            // loop test is strict.
            angleStep = (float)Math.PI / 180 * 0.8f;
            // StartAngle and SweepAngle are in degrees here. CCW ends at start + sweep and the
            // other direction at start - sweep, so SweepAngle acts as a positive magnitude either
            // way; a negative sweep runs zero iterations and no polyline is added.
            float angle = lorderiaEllipticalArc.StartAngle * (float)Math.PI / 180;
            List<LorderiaPoint> points = new List<LorderiaPoint>();

            if (lorderiaEllipticalArc.Direction == EN_EllipseDirection.CCW)
            {
                float endAngle = (lorderiaEllipticalArc.StartAngle + lorderiaEllipticalArc.SweepAngle) *
                                   (float)Math.PI / 180;
                while (angle < endAngle)
                {
                    LorderiaPoint _r_pt = new LorderiaPoint(majorRadius * (float)Math.Cos(angle),
                        minorRadius * (float)Math.Sin(angle), lorderiaEllipticalArc.CenterPoint.Z);
                    // AxisAngle rotation is applied only when the sweep is exactly 360, and it is
                    // applied before the point is moved to the centre.
                    if (lorderiaEllipticalArc.SweepAngle == 360f)
                    {
                        _r_pt.Rotate(lorderiaEllipticalArc.AxisAngle * (float)Math.PI / 180);
                    }
                    _r_pt.Move(lorderiaEllipticalArc.CenterPoint.X, lorderiaEllipticalArc.CenterPoint.Y);
                    points.Add(_r_pt);
                    angle += angleStep;
                }
            }
            else
            {
                float endAngle = (lorderiaEllipticalArc.StartAngle - lorderiaEllipticalArc.SweepAngle) *
                                   (float)Math.PI / 180;
                while (angle > endAngle)
                {
                    LorderiaPoint _r_pt = new LorderiaPoint(majorRadius * (float)Math.Cos(angle),
                        minorRadius * (float)Math.Sin(angle), lorderiaEllipticalArc.CenterPoint.Z);
                    if (lorderiaEllipticalArc.SweepAngle == 360f)
                    {
                        _r_pt.Rotate(lorderiaEllipticalArc.AxisAngle * (float)Math.PI / 180);
                    }
                    _r_pt.Move(lorderiaEllipticalArc.CenterPoint.X, lorderiaEllipticalArc.CenterPoint.Y);
                    points.Add(_r_pt);
                    angle -= angleStep;
                }
            }

            // Delete last point if it's identical to the first (CAD auto generated).
            bool closed = false;
            // While more than two points remain, trailing points equal in X and Y to the first are
            // removed and the polyline is marked closed, so a full ellipse does not end on a
            // duplicate vertex.
            while (points.Count > 2 && points[0].EqualXY(points[points.Count - 1]))
            {
                points.RemoveAt(points.Count - 1);
                closed = true;
            }
            /// 是否是完整的一个圆
            float sweepAngle = lorderiaEllipticalArc.SweepAngle * (float)Math.PI / 180;
            // A sweep within 1e-5 rad of ±2π also marks the polyline closed, even if no duplicate
            // point was removed.
            if (Math.Abs(sweepAngle - (float)Math.PI * 2) < .00001f || Math.Abs(sweepAngle + (float)Math.PI * 2) < .00001f)
                closed = true;

            // With an empty point list nothing is added, yet the method still returns true.
            if (points.Count >= 1)
            {
                LorderiaPolyline comLibPoly2D = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                comLibPoly2D.Vertices.AddRange(points);
                listLorderiaShape.Add(comLibPoly2D);
                comLibPoly2D.Closed = closed;
            }

            return true;
        }
        /// <summary>
        /// Same sampling as SampleArcToPolyline, but it keeps the tolerance-based step and smooths the
        /// points with the clamped tolerance before building the polyline.
        /// </summary>
        private static bool ProcessArcAboutPLT(LorderiaEllipticalArc lorderiaEllipticalArc,
                                      IList<LorderiaShape> listLorderiaShape,
                                      float fValue)
        {
            float fKoefA = lorderiaEllipticalArc.MajorLength;
            float fKoefB = lorderiaEllipticalArc.MajorLength * lorderiaEllipticalArc.RatioMinorMajor;

            float fBigVal = Math.Max(fKoefA, fKoefB);
            float fSmallVal = Math.Min(fKoefA, fKoefB);

            float dDeltaU;
            // Calculate angle delta.
            /// 计算delta
            if (fValue < 0.1339F * fSmallVal)
            {
                dDeltaU = 2f * (float)Math.Acos((double)(1 - fValue / fBigVal));
            }
            else
            {
                // Otherwise fValue is clamped to 0.1339 × the smaller radius and the sweep is
                // split into sixths. A 90° sweep gives about 0.262 rad per step and roughly six
                // samples.
                fValue = 0.1339F * fSmallVal;
                dDeltaU = Math.Abs(lorderiaEllipticalArc.SweepAngle * (float)Math.PI / 180) / 6;
            }

            // A zero step, for example fValue 0 giving acos(1) = 0, would never advance the angle,
            // and the loops below would not end; 0.0001 rad keeps them moving.
            if (dDeltaU == 0)
            {
                dDeltaU = 0.0001F;
            }

            float dStartAngleRad = lorderiaEllipticalArc.StartAngle * (float)Math.PI / 180;
            List<LorderiaPoint> listPoints2D = new List<LorderiaPoint>();

            if (lorderiaEllipticalArc.Direction == EN_EllipseDirection.CCW)
            {
                float dFinishAngleRad = (lorderiaEllipticalArc.StartAngle + lorderiaEllipticalArc.SweepAngle) *
                                        (float)Math.PI / 180;
                while (dStartAngleRad < dFinishAngleRad)
                {
                    LorderiaPoint pt = new LorderiaPoint(fKoefA * (float)Math.Cos(dStartAngleRad),
                                                fKoefB * (float)Math.Sin(dStartAngleRad),
                                               lorderiaEllipticalArc.CenterPoint.Z);
                    if (lorderiaEllipticalArc.SweepAngle == 360f)
                    {
                        pt.Rotate(lorderiaEllipticalArc.AxisAngle * (float)Math.PI / 180);
                    }
                    pt.Move(lorderiaEllipticalArc.CenterPoint.X, lorderiaEllipticalArc.CenterPoint.Y);
                    listPoints2D.Add(pt);
                    dStartAngleRad += dDeltaU;
                }
            }
            else
            {
                float dFinishAngleRad = (lorderiaEllipticalArc.StartAngle - lorderiaEllipticalArc.SweepAngle) *
                                        (float)Math.PI / 180;
                while (dStartAngleRad > dFinishAngleRad)
                {
                    LorderiaPoint pt = new LorderiaPoint(fKoefA * (float)Math.Cos(dStartAngleRad),
                                                fKoefB * (float)Math.Sin(dStartAngleRad),
                                                 lorderiaEllipticalArc.CenterPoint.Z);
                    if (lorderiaEllipticalArc.SweepAngle == 360f)
                    {
                        pt.Rotate(lorderiaEllipticalArc.AxisAngle * (float)Math.PI / 180);
                    }
                    pt.Move(lorderiaEllipticalArc.CenterPoint.X, lorderiaEllipticalArc.CenterPoint.Y);
                    listPoints2D.Add(pt);
                    dStartAngleRad -= dDeltaU;
                }
            }

            // Delete last point if it's identical to the first (CAD auto generated).
            /// 删除重叠的最后节点
            bool bIsClose = false;
            while (listPoints2D.Count > 2 && listPoints2D[0].EqualXY(listPoints2D[listPoints2D.Count - 1]))
            {
                listPoints2D.RemoveAt(listPoints2D.Count - 1);
                bIsClose = true;
            }

            // 是否是完整的一个圆
            float sweepAngle = lorderiaEllipticalArc.SweepAngle * (float)Math.PI / 180;
            if (Math.Abs(sweepAngle - (float)Math.PI * 2) < .00001f || Math.Abs(sweepAngle + (float)Math.PI * 2) < .00001f)
                bIsClose = true;

            // Simplification receives the possibly clamped fValue and runs before the count check,
            // so it can reduce the points the polyline is built from.
            PolylineSimplifier.SimplifyPolyline(listPoints2D, fValue);
            if (listPoints2D.Count >= 1)
            {
                LorderiaPolyline comLibPoly2D = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                comLibPoly2D.Vertices.AddRange(listPoints2D);
                listLorderiaShape.Add(comLibPoly2D);
                comLibPoly2D.Closed = bIsClose;
            }

            return true; // Everything ok.
        }

        /// <summary>
        /// Explodes each child. Children that fail are recorded as not matching, and when bIncludeNotMatching
        /// is set they are also copied into the result unchanged. The method always returns true.
        /// </summary>
        private static bool ExplodeGroupToPolylines(LorderiaGroup lorderiaGroup, ShapeExplodeResult shapeExplode,
                                         float fValue, bool bIncludeNotMatching)
        {
            foreach (LorderiaShape current in lorderiaGroup.ShapeList)
            {
                if (!ShapeExploder.ExplodeChildToPolylines(current, shapeExplode, fValue, bIncludeNotMatching))
                {
                    // Clone() is called separately for each list, so the two result lists do not
                    // receive the same returned object.
                    shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(current.Clone());
                    if (bIncludeNotMatching)
                    {
                        shapeExplode.ResultShapes.Add(current.Clone());
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the group handling to the shapes from ExplodedArrayShapes: failed members go to
        /// the not-matching list and, with bIncludeNotMatching, into ResultShapes; the result is
        /// always true.
        /// </summary>
        private static bool ExplodeRectangularArrayToPolylines(LorderiaRectangularArray rectArray, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            IEnumerable<LorderiaShape> LorderiaShapes = rectArray.ExplodedArrayShapes;
            foreach (LorderiaShape current in LorderiaShapes)
            {
                if (!ShapeExploder.ExplodeChildToPolylines(current, shapeExplode, fValue, bIncludeNotMatching))
                {
                    shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(current.Clone());
                    if (bIncludeNotMatching)
                    {
                        shapeExplode.ResultShapes.Add(current.Clone());
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Polar array counterpart of ExplodeRectangularArrayToPolylines.
        /// </summary>
        private static bool ExplodePolarArrayToPolylines(LorderiaPolarArray polarArray,ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            IEnumerable<LorderiaShape> LorderiaShapes = polarArray.ExplodedArrayShapes;
            foreach (LorderiaShape current in LorderiaShapes)
            {
                if (!ShapeExploder.ExplodeChildToPolylines(current, shapeExplode, fValue, bIncludeNotMatching))
                {
                    shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(current.Clone());
                    if (bIncludeNotMatching)
                    {
                        shapeExplode.ResultShapes.Add(current.Clone());
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The hatch is converted through its GetLoadedData float array, and true is returned
        /// whatever that data contains.
        /// </summary>
        private static bool ExplodeHatchToPolylines(LorderiaHatch lorderiaHatch, ShapeExplodeResult shapeExplode, float fValue)
        {
            float[] loadedData = lorderiaHatch.GetLoadedData();
            ShapeExploder.DecodeHatchData(loadedData, shapeExplode.ResultShapes, fValue);
            return true;
        }

        /// <summary>
        /// Decodes a stream of relative-move records, each three floats (code, dx, dy) except code
        /// 42, which uses five. The cursor is the running sum of the offsets, and lastX/lastY hold
        /// the position before the current record. For example, 40,1,2 then 41,3,0 then 41,0,4
        /// yields one polyline (1,2), (4,2), (4,6).
        /// </summary>
        private static void DecodeHatchData(float[] cbnData, IList<LorderiaShape> listLorderiaShape, float fValue)
        {
            float cursorX = 0f;
            float cursorY = 0f;
            float lastX = 0f;
            float lastY = 0f;
            LorderiaPolyline comLibPoly2D = null;
            // Records with any other code are skipped three floats at a time without moving the
            // cursor.
            for (int i = 0; i < cbnData.Length; i += 3)
            {
                // Code 40 moves without drawing. A non-zero move closes off any open polyline into
                // the list, while a zero move leaves it open for further segments.
                if ((double)cbnData[i] == 40.0)
                {
                    cursorX += cbnData[i + 1];
                    cursorY += cbnData[i + 2];
                    if (comLibPoly2D != null 
                        && ((cbnData[i + 1] != 0.0) || (cbnData[i + 2] != 0.0)))
                    {
                        listLorderiaShape.Add(comLibPoly2D);
                        comLibPoly2D = null;
                    }
                }
                else
                {
                    if ((double)cbnData[i] == 41.0)
                    {
                        cursorX += cbnData[i + 1];
                        cursorY += cbnData[i + 2];
                        // A new polyline starts at the position before this record, so its first
                        // segment runs from there to the updated cursor.
                        if (comLibPoly2D == null)
                        {
                            comLibPoly2D = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            comLibPoly2D.Vertices.Add(new LorderiaPoint(lastX, lastY));
                        }
                        comLibPoly2D.Vertices.Add(new LorderiaPoint(cursorX, cursorY));
                    }
                    else
                    {
                        if ((double)cbnData[i] == 42.0)
                        {
                            // An arc always becomes its own polyline, so any open line polyline is
                            // flushed first.
                            if (comLibPoly2D != null)
                            {
                                listLorderiaShape.Add(comLibPoly2D);
                                comLibPoly2D = null;
                            }
                            // LogoUtil.ArcFromCbn receives the cursor before the move, the end
                            // offset and the record's two extra floats. The cursor then advances
                            // by the end offset whether or not an arc is returned, and a null
                            // result draws nothing.
                            LorderiaEllipticalArc comLibArc2D = LogoUtil.ArcFromCbn(cursorX, cursorY,
                                                                       cbnData[i + 1], cbnData[i + 2],
                                                                       cbnData[i + 3], cbnData[i + 4]);
                            cursorX += cbnData[i + 1];
                            cursorY += cbnData[i + 2];
                            if (comLibArc2D != null)
                            {
                                // The sweep is split into 50 equal steps and the exact end point
                                // is appended, giving 51 vertices. MajorLength serves as the
                                // radius for both axes, and the angles go straight into Math.Cos
                                // and Math.Sin, which take radians.
                                float angleStep = comLibArc2D.SweepAngle / 50f;
                                List<LorderiaPoint> points = new List<LorderiaPoint>();
                                for (int j = 0; j < 50; j++)
                                {
                                    double x = comLibArc2D.CenterPoint.X + comLibArc2D.MajorLength * 
                                        Math.Cos(comLibArc2D.StartAngle + j * angleStep);
                                    double y = comLibArc2D.CenterPoint.Y + comLibArc2D.MajorLength * Math.Sin(comLibArc2D.StartAngle + j * angleStep);
                                    points.Add(new LorderiaPoint((float)x, (float)y));
                                }
                                double endX = comLibArc2D.CenterPoint.X + comLibArc2D.MajorLength * Math.Cos(comLibArc2D.StartAngle + comLibArc2D.SweepAngle);
                                double endY = comLibArc2D.CenterPoint.Y + comLibArc2D.MajorLength * Math.Sin(comLibArc2D.StartAngle + comLibArc2D.SweepAngle);
                                points.Add(new LorderiaPoint((float)endX, (float)endY));
                                comLibPoly2D = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                                comLibPoly2D.Vertices = points;
                                listLorderiaShape.Add(comLibPoly2D);
                                // Resetting to null makes a following code 41 start a fresh
                                // polyline at the arc's end point, which lastX and lastY hold by
                                // then.
                                comLibPoly2D = null;
                            }
                            // Together with the loop's own += 3, this skips all five floats of the
                            // arc record.
                            i += 2;
                        }
                    }
                }
                // The previous-position pair is updated after every record, including skipped
                // codes.
                lastX = cursorX;
                cursorY = cursorY;
                lastY = cursorY;
            }
            // Flushes a polyline still open when the data ends.
            if (comLibPoly2D != null)
            {
                listLorderiaShape.Add(comLibPoly2D);
            }
        }
    }
}
