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
        /// Samples a spiral into a flat x,y,x,y... list: inner circle repeats first, then the
        /// Archimedean spiral from the inner to the outer radius, then outer circle repeats. Pitch
        /// must be non-zero. The step never exceeds a quarter of the pitch.
        /// </summary>
        private static List<float> SampleSpiral(LorderiaSpiral lorderiaSpiral_qAL, float fValue_q8HU)
        {
            // Radii divided by pitch give the spiral parameter in turns, where radius = pitch *
            // parameter.
            float float_qY0xL = lorderiaSpiral_qAL.InnerRadius / lorderiaSpiral_qAL.Pitch;
            float float_qi8a = lorderiaSpiral_qAL.OuterRadius / lorderiaSpiral_qAL.Pitch;
            List<float> listfloat_qy2 = new List<float>();
            // Clockwise flips the sign of y and of angle steps.
            int int_qcoSE = lorderiaSpiral_qAL.Clockwise ? -1 : 1;
            float float_qQKjh = lorderiaSpiral_qAL.OuterRadius * (float)Math.Cos(lorderiaSpiral_qAL.Angle);
            float float_qmCO = int_qcoSE * lorderiaSpiral_qAL.OuterRadius * (float)Math.Sin(lorderiaSpiral_qAL.Angle);
            // Phase offset chosen so that the spiral at the outer normalized radius lands at the
            // spiral's Angle on the outer circle.
            float float_qFjt = (float)(Math.Atan2((float_qmCO / lorderiaSpiral_qAL.Pitch / float_qi8a), (float_qQKjh / lorderiaSpiral_qAL.Pitch / float_qi8a)) - 2 * Math.PI * float_qi8a);
            float float_qLZk = float_qY0xL;
            // Working tolerance is capped at a quarter pitch so that neighbouring turns stay
            // apart.
            float double_qgdB = System.Math.Min(fValue_q8HU, lorderiaSpiral_qAL.Pitch / 4);
            if ((lorderiaSpiral_qAL.InnerRotations > 0) && (lorderiaSpiral_qAL.InnerRadius > 0))
            {
                float float_qGnE = lorderiaSpiral_qAL.InnerRadius;
                float float_qwJN;
                // Circle step from the chord-height rule 2*acos(1 - tol/r); e.g. r = 10 and tol =
                // 0.1 give about 0.28 rad.
                if (fValue_q8HU > lorderiaSpiral_qAL.Pitch / 4)
                {
                    float_qwJN = 2 * (float)Math.Acos(1 - lorderiaSpiral_qAL.Pitch / 4 / float_qGnE) * int_qcoSE;
                }
                else
                {
                    // 0.1339 is 1 - cos(30°). Above it the chord rule would give more than 60°, so
                    // a fixed PI/6 step is used.
                    if (fValue_q8HU < 0.1339 * float_qGnE)
                    {
                        float_qwJN = 2 * (float)Math.Acos(1 - fValue_q8HU / float_qGnE) * int_qcoSE;
                    }
                    else
                    {
                        float_qwJN = 0.5235988F * int_qcoSE;
                    }
                }

                // Starts the inner circle at the angle where the spiral begins, so the repeated
                // circle and the spiral join.
                float float_qrX = int_qcoSE * (2 * (float)Math.PI * float_qY0xL + float_qFjt);
                float float_q2yc = float_qrX + float_qwJN;
                listfloat_qy2.Add((float)(lorderiaSpiral_qAL.CenterPoint.X + float_qGnE * Math.Cos(float_qrX)));
                listfloat_qy2.Add((float)(lorderiaSpiral_qAL.CenterPoint.Y + float_qGnE * Math.Sin(float_qrX)));
                List<LorderiaPoint> list_A7_bUN = new List<LorderiaPoint>();
                float float_qXJ86 = float_qrX + 2 * (float)Math.PI * int_qcoSE;
                while ((lorderiaSpiral_qAL.Clockwise && (float_q2yc > float_qXJ86)) || (!lorderiaSpiral_qAL.Clockwise && (float_q2yc < float_qXJ86)))
                {
                    float float_q1DLf = (float)(lorderiaSpiral_qAL.CenterPoint.X + float_qGnE * Math.Cos(float_q2yc));
                    float float_qP5z = (float)(lorderiaSpiral_qAL.CenterPoint.Y + float_qGnE * Math.Sin(float_q2yc));
                    list_A7_bUN.Add(new LorderiaPoint(float_q1DLf, float_qP5z));
                    float_q2yc += float_qwJN;
                }
                {
                    float float_q1DLf = (float)(lorderiaSpiral_qAL.CenterPoint.X + float_qGnE * Math.Cos(float_qXJ86));
                    float float_qP5z = (float)(lorderiaSpiral_qAL.CenterPoint.Y + float_qGnE * Math.Sin(float_qXJ86));
                    list_A7_bUN.Add(new LorderiaPoint(float_q1DLf, float_qP5z));
                }
                // The same circle points are emitted once per inner rotation; the start point is
                // added only once, before this loop.
                for (int i = 1; i <= lorderiaSpiral_qAL.InnerRotations; i++)
                {
                    foreach (LorderiaPoint point in list_A7_bUN)
                    {
                        listfloat_qy2.Add(point.X);
                        listfloat_qy2.Add(point.Y);
                    }
                }
            }

            // Initial step in normalized radius for the near-centre search, derived from the
            // tolerance-to-pitch ratio; e.g. tolerance 0.01 and pitch 1 give 0.228 * 0.01^0.388,
            // about 0.038.
            float float_qbDMi = 0.228F * (float)Math.Pow(double_qgdB / lorderiaSpiral_qAL.Pitch, 0.388F);
            while (true)
            {
                float _r_point_coordinate_x = lorderiaSpiral_qAL.Pitch * float_qLZk * (float)Math.Cos(2 * Math.PI * float_qLZk + float_qFjt) + lorderiaSpiral_qAL.CenterPoint.X;
                float _r_point_coordinate_y = int_qcoSE * lorderiaSpiral_qAL.Pitch * float_qLZk * (float)Math.Sin(2 * Math.PI * float_qLZk + float_qFjt) + lorderiaSpiral_qAL.CenterPoint.Y;
                listfloat_qy2.Add(_r_point_coordinate_x);
                listfloat_qy2.Add(_r_point_coordinate_y);
                // The only exit; it depends on the clamp below setting the value to exactly the
                // outer normalized radius.
                if (float_qLZk == float_qi8a)
                {
                    break;
                }
                // Near the centre, or inside the first turn, the chord formula below breaks down
                // because tolerance / (pitch * r) is too large, so the step is found by a growing
                // search.
                if (float_qLZk < (double_qgdB / 2) / lorderiaSpiral_qAL.Pitch || float_qLZk < 1)
                {
                    float delta_r = float_qLZk;
                    double sita_delta = double.NegativeInfinity;
                    // Grows the step by 10% per pass until the sampled deviation reaches a quarter
                    // of the tolerance; the step left after the loop is reused as the start for
                    // the next point.
                    while (sita_delta < (double_qgdB / 4))
                    {
                        delta_r = float_qLZk + float_qbDMi;
                        float float_qJ2b = float_qLZk + 3 * (delta_r - float_qLZk) / 4;
                        float px = lorderiaSpiral_qAL.Pitch * float_qLZk * (float)Math.Cos(2 * Math.PI * float_qLZk );
                        float py = lorderiaSpiral_qAL.Pitch * float_qLZk * (float)Math.Sin(2 * Math.PI * float_qLZk );
                        float pQx = lorderiaSpiral_qAL.Pitch * delta_r * (float)Math.Cos(2 * Math.PI * delta_r );
                        float pQy = lorderiaSpiral_qAL.Pitch * delta_r * (float)Math.Sin(2 * Math.PI * delta_r );
                        float pMx = lorderiaSpiral_qAL.Pitch * float_qJ2b * (float)Math.Cos(2 * Math.PI * float_qJ2b );
                        float pMy = lorderiaSpiral_qAL.Pitch * float_qJ2b * (float)Math.Sin(2 * Math.PI * float_qJ2b );
                        sita_delta = PointUtil.DistanceToProjection(px, py, (Single)Math.Atan2(pQy - py, pQx - px), pMx, pMy);

                        float_qbDMi *= 1.1F;
                    }
                    // Undoes the last 10% growth so that the next search starts from the step that
                    // was actually taken.
                    float_qbDMi = float_qbDMi / 1.1F;
                    // A single step is capped at 0.1 in normalized radius, which is a tenth of a
                    // turn.
                    if (delta_r - float_qLZk > 0.1)
                    {
                        float_qLZk += 0.1F;
                    }
                    else
                    {
                        float_qLZk = delta_r;
                    }
                }
                else
                {
                    // Chord step for the outer part: a chord at radius pitch * r deviates by the
                    // tolerance when its half-angle is acos(1 - tol / (pitch * r)). Dividing by PI
                    // turns the full angle into turns, which equal the change in normalized
                    // radius.
                    float float_qY4Ew = 1 - double_qgdB / lorderiaSpiral_qAL.Pitch / float_qLZk;
                    float float_qGHkP = (float)Math.Acos(float_qY4Ew) / (float)Math.PI;

                    // Math.Abs written out; acos returns a value in [0, PI], so the step is never
                    // negative.
                    float_qLZk = Math.Max(float_qGHkP, -float_qGHkP) + float_qLZk;

                }
                // Clamps to the outer radius so the equality test at the top of the loop fires and
                // ends sampling exactly on the outer circle.
                if (float_qLZk > float_qi8a)
                {
                    float_qLZk = float_qi8a;
                }
            }
            // Outer circle repeats start at Angle, which matches where the spiral ended.
            if (lorderiaSpiral_qAL.OuterRotations > 0)
            {
                float float_qDtKBt = lorderiaSpiral_qAL.OuterRadius;
                List<LorderiaPoint> list_dXzSC = new List<LorderiaPoint>();
                float float_qlgLMq;
                if (fValue_q8HU > lorderiaSpiral_qAL.Pitch / 4)
                {
                    float_qlgLMq = 2 * (float)Math.Acos(1 - lorderiaSpiral_qAL.Pitch / 4 / float_qDtKBt) * int_qcoSE;
                }
                else
                {
                    if (fValue_q8HU < 0.1339 * float_qDtKBt)
                    {
                        float_qlgLMq = 2 * (float)Math.Acos(1 - fValue_q8HU / float_qDtKBt) * int_qcoSE;
                    }
                    else
                    {
                       float_qlgLMq = 0.5235988F * int_qcoSE; 
                    }
                }
                float float_qCo0e = lorderiaSpiral_qAL.Angle + float_qlgLMq;
                float float_qxE9s = lorderiaSpiral_qAL.Angle + 2 * (float)Math.PI * int_qcoSE;
                listfloat_qy2.Add((float)(lorderiaSpiral_qAL.CenterPoint.X + float_qDtKBt * Math.Cos(lorderiaSpiral_qAL.Angle)));
                listfloat_qy2.Add((float)(lorderiaSpiral_qAL.CenterPoint.Y + float_qDtKBt * Math.Sin(lorderiaSpiral_qAL.Angle)));
                while ((lorderiaSpiral_qAL.Clockwise && (float_qCo0e > float_qxE9s)) || (!lorderiaSpiral_qAL.Clockwise && (float_qCo0e < float_qxE9s)))
                {
                    float float_qIySeU = (float)(lorderiaSpiral_qAL.CenterPoint.X + float_qDtKBt * Math.Cos(float_qCo0e));
                    float float_qIiT = (float)(lorderiaSpiral_qAL.CenterPoint.Y + float_qDtKBt * Math.Sin(float_qCo0e));
                    list_dXzSC.Add(new LorderiaPoint(float_qIySeU, float_qIiT));
                    float_qCo0e += float_qlgLMq;
                }
                {
                    float float_qIySeU = (float)(lorderiaSpiral_qAL.CenterPoint.X + float_qDtKBt * Math.Cos(float_qxE9s));
                    float float_qIiT = (float)(lorderiaSpiral_qAL.CenterPoint.Y + float_qDtKBt * Math.Sin(float_qxE9s));
                    list_dXzSC.Add(new LorderiaPoint(float_qIySeU, float_qIiT));
                }
                for (int i = 1; i <= lorderiaSpiral_qAL.OuterRotations; i++)
                {
                    foreach (LorderiaPoint point in list_dXzSC)
                    {
                        listfloat_qy2.Add(point.X);
                        listfloat_qy2.Add(point.Y);
                    }
                }
            }
            return listfloat_qy2;
        }

        /// <summary>
        /// Dispatches one top-level shape. A top-level Polyline returns false, which leaves it to
        /// the caller, whereas ExplodeChildToPolylines below copies it.
        /// </summary>
        private static bool ExplodeShapeToPolylines(LorderiaShape LorderiaShape_qw, ShapeExplodeResult ShapeExplode_qEa, float fValue_qQW, bool bool_qw)
        {
            switch (LorderiaShape_qw.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    return false;
                case LorderiaShapeType.EllipticalArc:
                    return ShapeExploder.SampleArcToPolyline((LorderiaEllipticalArc)LorderiaShape_qw,
                                                        ShapeExplode_qEa.ResultShapes,
                                                        fValue_qQW);
                case LorderiaShapeType.Line:
                    ShapeExploder.AddLineAsPolyline((LorderiaLine)LorderiaShape_qw, ShapeExplode_qEa.ResultShapes);
                    return true;
                case LorderiaShapeType.Path:
                    return ShapeExploder.ExplodePathToPolyline((LorderiaPath)LorderiaShape_qw, ShapeExplode_qEa,
                                                     fValue_qQW, bool_qw);
                case LorderiaShapeType.BezierPath:
                    return ShapeExploder.AddBezierPathAsPolyline((LorderiaBezierPath)LorderiaShape_qw,
                                                      ShapeExplode_qEa.ResultShapes, fValue_qQW);
                case LorderiaShapeType.Group:
                    return ShapeExploder.ExplodeGroupToPolylines((LorderiaGroup)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW, bool_qw);
                case LorderiaShapeType.Text:
                    return ShapeExploder.ExplodeTextToPolylines((LorderiaText)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW, bool_qw);
                case LorderiaShapeType.PathText:
                    return ShapeExploder.ExplodePathTextToPolylines((LorderiaPathText)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW, bool_qw);
                case LorderiaShapeType.Spiral:
                    return ShapeExploder.ExplodeSpiralToPolyline((LorderiaSpiral)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW);
                case LorderiaShapeType.Logo:
                    return ShapeExploder.ExplodeLogoToPolylines((LorderiaLogo)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW);
                case LorderiaShapeType.Barcode:
                    return ShapeExploder.ExplodeBarcodeToPolylines((LorderiaBarcode)LorderiaShape_qw, ShapeExplode_qEa, bool_qw);
                case LorderiaShapeType.Hatch:
                    return ShapeExploder.ExplodeHatchToPolylines((LorderiaHatch)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW);
                case LorderiaShapeType.RectangularArray:
                    return ShapeExploder.ExplodeRectangularArrayToPolylines((LorderiaRectangularArray)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW, bool_qw);
                case LorderiaShapeType.PolarArray:
                    return ShapeExploder.ExplodePolarArrayToPolylines((LorderiaPolarArray)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW, bool_qw);
                case LorderiaShapeType.SimpleText:
                    return ShapeExploder.ExplodeSimpleTextToPolylines((LorderiaSimpleText)LorderiaShape_qw, ShapeExplode_qEa, fValue_qQW, bool_qw);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Used for children of groups and arrays, where polylines are cloned through unchanged so
        /// that they reach the result.
        /// </summary>
        private static bool ExplodeChildToPolylines(LorderiaShape LorderiaShape_qPB, ShapeExplodeResult ShapeExplode_q7, float fValue_q9W, bool bool_qb7)
        {
            switch (LorderiaShape_qPB.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    {
                        LorderiaShape clone = LorderiaShape_qPB.Clone();
                        ShapeExplode_q7.ResultShapes.Add(clone);
                        return true;
                    }
                case LorderiaShapeType.EllipticalArc:
                    return ShapeExploder.SampleArcToPolyline((LorderiaEllipticalArc)LorderiaShape_qPB,
                                                        ShapeExplode_q7.ResultShapes,
                                                        fValue_q9W);
                case LorderiaShapeType.Line:
                    ShapeExploder.AddLineAsPolyline((LorderiaLine)LorderiaShape_qPB, ShapeExplode_q7.ResultShapes);
                    return true;
                case LorderiaShapeType.Path:
                    return ShapeExploder.ExplodePathToPolyline((LorderiaPath)LorderiaShape_qPB, ShapeExplode_q7,
                                                     fValue_q9W, bool_qb7);
                case LorderiaShapeType.BezierPath:
                    return ShapeExploder.AddBezierPathAsPolyline((LorderiaBezierPath)LorderiaShape_qPB,
                                                      ShapeExplode_q7.ResultShapes, fValue_q9W);
                case LorderiaShapeType.Group:
                    return ShapeExploder.ExplodeGroupToPolylines((LorderiaGroup)LorderiaShape_qPB, ShapeExplode_q7, fValue_q9W,
                                                      bool_qb7);
                case LorderiaShapeType.Text:
                    return ShapeExploder.ExplodeTextToPolylines((LorderiaText)LorderiaShape_qPB, ShapeExplode_q7, fValue_q9W,
                                                      bool_qb7);
                case LorderiaShapeType.PathText:
                    return ShapeExploder.ExplodePathTextToPolylines((LorderiaPathText)LorderiaShape_qPB, ShapeExplode_q7,
                                                      fValue_q9W, bool_qb7);
                case LorderiaShapeType.Spiral:
                    return ShapeExploder.ExplodeSpiralToPolyline((LorderiaSpiral)LorderiaShape_qPB, ShapeExplode_q7, fValue_q9W);
                case LorderiaShapeType.Logo:
                    return ShapeExploder.ExplodeLogoToPolylines((LorderiaLogo)LorderiaShape_qPB, ShapeExplode_q7, fValue_q9W);
                case LorderiaShapeType.Barcode:
                    return ShapeExploder.ExplodeBarcodeToPolylines((LorderiaBarcode)LorderiaShape_qPB, ShapeExplode_q7,
                                                       bool_qb7);
                case LorderiaShapeType.Hatch:
                    return ShapeExploder.ExplodeHatchToPolylines((LorderiaHatch)LorderiaShape_qPB, ShapeExplode_q7, fValue_q9W);
                case LorderiaShapeType.RectangularArray:
                    return ShapeExploder.ExplodeRectangularArrayToPolylines((LorderiaRectangularArray)LorderiaShape_qPB,
                                                      ShapeExplode_q7, fValue_q9W, bool_qb7);
                case LorderiaShapeType.PolarArray:
                    return ShapeExploder.ExplodePolarArrayToPolylines((LorderiaPolarArray)LorderiaShape_qPB, ShapeExplode_q7,
                                                     fValue_q9W, bool_qb7);
                case LorderiaShapeType.SimpleText:
                    return ShapeExploder.ExplodeSimpleTextToPolylines((LorderiaSimpleText)LorderiaShape_qPB,
                                                      ShapeExplode_q7, fValue_q9W, bool_qb7);

            }

            return false;
        }

        private static void AddLineAsPolyline(LorderiaLine LorderiaLine_qe, IList<LorderiaShape> ListLorderiaShape_qQ)
        {
            LorderiaPolyline polyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
            polyline.Vertices.Add(LorderiaLine_qe.StartPoint.Clone());
            polyline.Vertices.Add(LorderiaLine_qe.EndPoint.Clone());
            polyline.Closed = false;
            ListLorderiaShape_qQ.Add(polyline);
        }

        /// <summary>
        /// Samples an elliptical arc into one polyline. Angles are in degrees. The tolerance-based
        /// step is computed, but it is then overwritten by a fixed 0.8° step.
        /// </summary>
        private static bool SampleArcToPolyline(LorderiaEllipticalArc LorderiaElliArc_q, IList<LorderiaShape> ListEtlshape_qfB, float fValue_qe)
        {
            float float_qkh = LorderiaElliArc_q.MajorLength;
            float float_qKC1Y = LorderiaElliArc_q.MajorLength * LorderiaElliArc_q.RatioMinorMajor;


            float float_qYQ3 = Math.Max(float_qkh, float_qKC1Y);
            float float_qpdYr = Math.Min(float_qkh, float_qKC1Y);
            float float_q0k3;
            // Same 1 - cos(30°) threshold as the spiral: a tolerance that is large compared with
            // the minor axis falls back to a sixth of the sweep.
            if (fValue_qe < 0.1339F * float_qpdYr)
            {
                float_q0k3 = 2f * (float)Math.Acos((double)(1 - fValue_qe / float_qYQ3));
            }
            else
            {
                fValue_qe = 0.1339F * float_qpdYr;
                float_q0k3 = Math.Abs(LorderiaElliArc_q.SweepAngle * (float)Math.PI / 180) / 6f;
            }
            if (float_q0k3 == 0)
            {
                float_q0k3 = 0.0001F;
            }
            // Fixed step: a full ellipse gives 450 points.
            float_q0k3 = (float)Math.PI / 180 * 0.8f;
            float float_q3C = LorderiaElliArc_q.StartAngle * (float)Math.PI / 180;
            List<LorderiaPoint> list_FlxMW = new List<LorderiaPoint>();

            if (LorderiaElliArc_q.Direction == EN_EllipseDirection.CCW)
            {
                float float_qcs9 = (LorderiaElliArc_q.StartAngle + LorderiaElliArc_q.SweepAngle) *
                                   (float)Math.PI / 180;
                while (float_q3C < float_qcs9)
                {
                    LorderiaPoint _r_pt = new LorderiaPoint(float_qkh * (float)Math.Cos(float_q3C),
                        float_qKC1Y * (float)Math.Sin(float_q3C), LorderiaElliArc_q.CenterPoint.Z);
                    // The axis rotation is applied only to full ellipses; partial arcs are not
                    // rotated here.
                    if (LorderiaElliArc_q.SweepAngle == 360f)
                    {
                        _r_pt.Rotate(LorderiaElliArc_q.AxisAngle * (float)Math.PI / 180);
                    }
                    _r_pt.Move(LorderiaElliArc_q.CenterPoint.X, LorderiaElliArc_q.CenterPoint.Y);
                    list_FlxMW.Add(_r_pt);
                    float_q3C += float_q0k3;
                }
            }
            else
            {
                float float_qcs9 = (LorderiaElliArc_q.StartAngle - LorderiaElliArc_q.SweepAngle) *
                                   (float)Math.PI / 180;
                while (float_q3C > float_qcs9)
                {
                    LorderiaPoint _r_pt = new LorderiaPoint(float_qkh * (float)Math.Cos(float_q3C),
                        float_qKC1Y * (float)Math.Sin(float_q3C), LorderiaElliArc_q.CenterPoint.Z);
                    if (LorderiaElliArc_q.SweepAngle == 360f)
                    {
                        _r_pt.Rotate(LorderiaElliArc_q.AxisAngle * (float)Math.PI / 180);
                    }
                    _r_pt.Move(LorderiaElliArc_q.CenterPoint.X, LorderiaElliArc_q.CenterPoint.Y);
                    list_FlxMW.Add(_r_pt);
                    float_q3C -= float_q0k3;
                }
            }

            // Delete last point if it's identical to the first (CAD auto generated).
            bool bool_qrRs = false;
            // Trailing points that repeat the start are dropped, and the shape is then marked
            // closed instead.
            while (list_FlxMW.Count > 2 && list_FlxMW[0].EqualXY(list_FlxMW[list_FlxMW.Count - 1]))
            {
                list_FlxMW.RemoveAt(list_FlxMW.Count - 1);
                bool_qrRs = true;
            }
            /// 是否是完整的一个圆
            float sweepAngle = LorderiaElliArc_q.SweepAngle * (float)Math.PI / 180;
            // A sweep of ±360° always counts as closed, even if no duplicate point was removed.
            if (Math.Abs(sweepAngle - (float)Math.PI * 2) < .00001f || Math.Abs(sweepAngle + (float)Math.PI * 2) < .00001f)
                bool_qrRs = true;

            // The polyline is added to the list before Closed is set; both refer to the same
            // object, so the order does not matter.
            if (list_FlxMW.Count >= 1)
            {
                LorderiaPolyline comLibPoly2D = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                comLibPoly2D.Vertices.AddRange(list_FlxMW);
                ListEtlshape_qfB.Add(comLibPoly2D);
                comLibPoly2D.Closed = bool_qrRs;
            }

            return true;
        }
        /// <summary>
        /// Same sampling as SampleArcToPolyline, but it keeps the tolerance-based step and smooths the
        /// points with the clamped tolerance before building the polyline.
        /// </summary>
        private static bool ProcessArcAboutPLT(LorderiaEllipticalArc LorderiaElliArc_q,
                                      IList<LorderiaShape> ListEtlshape_qfB,
                                      float fValue_qe)
        {
            float fKoefA = LorderiaElliArc_q.MajorLength;
            float fKoefB = LorderiaElliArc_q.MajorLength * LorderiaElliArc_q.RatioMinorMajor;

            float fBigVal = Math.Max(fKoefA, fKoefB);
            float fSmallVal = Math.Min(fKoefA, fKoefB);

            float dDeltaU;
            // Calculate angle delta.
            /// 计算delta
            if (fValue_qe < 0.1339F * fSmallVal)
            {
                dDeltaU = 2f * (float)Math.Acos((double)(1 - fValue_qe / fBigVal));
            }
            else
            {
                // The clamped tolerance is also the value that later goes to the smoother.
                fValue_qe = 0.1339F * fSmallVal;
                dDeltaU = Math.Abs(LorderiaElliArc_q.SweepAngle * (float)Math.PI / 180) / 6;
            }

            if (dDeltaU == 0)
            {
                dDeltaU = 0.0001F;
            }

            float dStartAngleRad = LorderiaElliArc_q.StartAngle * (float)Math.PI / 180;
            List<LorderiaPoint> listPoints2D = new List<LorderiaPoint>();

            if (LorderiaElliArc_q.Direction == EN_EllipseDirection.CCW)
            {
                float dFinishAngleRad = (LorderiaElliArc_q.StartAngle + LorderiaElliArc_q.SweepAngle) *
                                        (float)Math.PI / 180;
                while (dStartAngleRad < dFinishAngleRad)
                {
                    LorderiaPoint pt = new LorderiaPoint(fKoefA * (float)Math.Cos(dStartAngleRad),
                                                fKoefB * (float)Math.Sin(dStartAngleRad),
                                               LorderiaElliArc_q.CenterPoint.Z);
                    if (LorderiaElliArc_q.SweepAngle == 360f)
                    {
                        pt.Rotate(LorderiaElliArc_q.AxisAngle * (float)Math.PI / 180);
                    }
                    pt.Move(LorderiaElliArc_q.CenterPoint.X, LorderiaElliArc_q.CenterPoint.Y);
                    listPoints2D.Add(pt);
                    dStartAngleRad += dDeltaU;
                }
            }
            else
            {
                float dFinishAngleRad = (LorderiaElliArc_q.StartAngle - LorderiaElliArc_q.SweepAngle) *
                                        (float)Math.PI / 180;
                while (dStartAngleRad > dFinishAngleRad)
                {
                    LorderiaPoint pt = new LorderiaPoint(fKoefA * (float)Math.Cos(dStartAngleRad),
                                                fKoefB * (float)Math.Sin(dStartAngleRad),
                                                 LorderiaElliArc_q.CenterPoint.Z);
                    if (LorderiaElliArc_q.SweepAngle == 360f)
                    {
                        pt.Rotate(LorderiaElliArc_q.AxisAngle * (float)Math.PI / 180);
                    }
                    pt.Move(LorderiaElliArc_q.CenterPoint.X, LorderiaElliArc_q.CenterPoint.Y);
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
            float sweepAngle = LorderiaElliArc_q.SweepAngle * (float)Math.PI / 180;
            if (Math.Abs(sweepAngle - (float)Math.PI * 2) < .00001f || Math.Abs(sweepAngle + (float)Math.PI * 2) < .00001f)
                bIsClose = true;

            PolylineSimplifier.SimplifyPolyline(listPoints2D, fValue_qe);
            if (listPoints2D.Count >= 1)
            {
                LorderiaPolyline comLibPoly2D = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                comLibPoly2D.Vertices.AddRange(listPoints2D);
                ListEtlshape_qfB.Add(comLibPoly2D);
                comLibPoly2D.Closed = bIsClose;
            }

            return true; // Everything ok.
        }

        /// <summary>
        /// Explodes each child. Children that fail are recorded as not matching, and when bool_q6
        /// is set they are also copied into the result unchanged. The method always returns true.
        /// </summary>
        private static bool ExplodeGroupToPolylines(LorderiaGroup etlgroup_q, ShapeExplodeResult ShapeExplode_qM,
                                         float fValue_qHE, bool bool_q6)
        {
            foreach (LorderiaShape current in etlgroup_q.ShapeList)
            {
                if (!ShapeExploder.ExplodeChildToPolylines(current, ShapeExplode_qM, fValue_qHE, bool_q6))
                {
                    ShapeExplode_qM.ResultShapesNotMatchingDestinationTypes.Add(current.Clone());
                    if (bool_q6)
                    {
                        ShapeExplode_qM.ResultShapes.Add(current.Clone());
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Explodes each instance of the expanded rectangular array, with the same failure handling
        /// as groups.
        /// </summary>
        private static bool ExplodeRectangularArrayToPolylines(LorderiaRectangularArray RectArray_q7, ShapeExplodeResult ShapeExplode_qu, float fValue_q, bool bool_qo)
        {
            IEnumerable<LorderiaShape> LorderiaShapes = RectArray_q7.ExplodedArrayShapes;
            foreach (LorderiaShape current in LorderiaShapes)
            {
                if (!ShapeExploder.ExplodeChildToPolylines(current, ShapeExplode_qu, fValue_q, bool_qo))
                {
                    ShapeExplode_qu.ResultShapesNotMatchingDestinationTypes.Add(current.Clone());
                    if (bool_qo)
                    {
                        ShapeExplode_qu.ResultShapes.Add(current.Clone());
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Polar array counterpart of ExplodeRectangularArrayToPolylines.
        /// </summary>
        private static bool ExplodePolarArrayToPolylines(LorderiaPolarArray LorderiaPolarArray_qm,ShapeExplodeResult ShapeExplode_qCw, float fValue_qC, bool bool_qju)
        {
            IEnumerable<LorderiaShape> LorderiaShapes = LorderiaPolarArray_qm.ExplodedArrayShapes;
            foreach (LorderiaShape current in LorderiaShapes)
            {
                if (!ShapeExploder.ExplodeChildToPolylines(current, ShapeExplode_qCw, fValue_qC, bool_qju))
                {
                    ShapeExplode_qCw.ResultShapesNotMatchingDestinationTypes.Add(current.Clone());
                    if (bool_qju)
                    {
                        ShapeExplode_qCw.ResultShapes.Add(current.Clone());
                    }
                }
            }
            return true;
        }

        private static bool ExplodeHatchToPolylines(LorderiaHatch LorderiaHatch_q23, ShapeExplodeResult ShapeExplode_q, float fValue_q2)
        {
            float[] loadedData = LorderiaHatch_q23.GetLoadedData();
            ShapeExploder.DecodeHatchData(loadedData, ShapeExplode_q.ResultShapes, fValue_q2);
            return true;
        }

        /// <summary>
        /// Decodes hatch data as records of three floats: an opcode and relative dx, dy. Position
        /// accumulates from the origin. An arc record uses five floats and therefore skips two
        /// more.
        /// </summary>
        private static void DecodeHatchData(float[] fValue_qN, IList<LorderiaShape> ListLorderiaShape_qL, float fValue_qdhl)
        {
            float float_q3uRs = 0f;
            float float_qf2xI = 0f;
            float float_qz1 = 0f;
            float float_qKF56 = 0f;
            LorderiaPolyline comLibPoly2D = null;
            for (int i = 0; i < fValue_qN.Length; i += 3)
            {
                // Opcode 40 moves without drawing; a non-zero move ends the current polyline. A
                // zero move keeps the polyline open.
                if ((double)fValue_qN[i] == 40.0)
                {
                    float_q3uRs += fValue_qN[i + 1];
                    float_qf2xI += fValue_qN[i + 2];
                    if (comLibPoly2D != null 
                        && ((fValue_qN[i + 1] != 0.0) || (fValue_qN[i + 2] != 0.0)))
                    {
                        ListLorderiaShape_qL.Add(comLibPoly2D);
                        comLibPoly2D = null;
                    }
                }
                else
                {
                    // Opcode 41 draws a line; a new polyline starts at the position held before
                    // this record.
                    if ((double)fValue_qN[i] == 41.0)
                    {
                        float_q3uRs += fValue_qN[i + 1];
                        float_qf2xI += fValue_qN[i + 2];
                        if (comLibPoly2D == null)
                        {
                            comLibPoly2D = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            comLibPoly2D.Vertices.Add(new LorderiaPoint(float_qz1, float_qKF56));
                        }
                        comLibPoly2D.Vertices.Add(new LorderiaPoint(float_q3uRs, float_qf2xI));
                    }
                    else
                    {
                        // Opcode 42 is an arc. The open polyline is flushed first so that the
                        // order of the output follows the data.
                        if ((double)fValue_qN[i] == 42.0)
                        {
                            if (comLibPoly2D != null)
                            {
                                ListLorderiaShape_qL.Add(comLibPoly2D);
                                comLibPoly2D = null;
                            }
                            LorderiaEllipticalArc comLibArc2D = LogoUtil.ArcFromCbn(float_q3uRs, float_qf2xI,
                                                                       fValue_qN[i + 1], fValue_qN[i + 2],
                                                                       fValue_qN[i + 3], fValue_qN[i + 4]);
                            // The position advances by the arc's chord, the same dx, dy that were
                            // passed to ArcFromCbn.
                            float_q3uRs += fValue_qN[i + 1];
                            float_qf2xI += fValue_qN[i + 2];
                            if (comLibArc2D != null)
                            {
                                // The arc is split into 50 equal parts; the end point is added
                                // separately, which gives 51 vertices.
                                float num = comLibArc2D.SweepAngle / 50f;
                                List<LorderiaPoint> points = new List<LorderiaPoint>();
                                for (int j = 0; j < 50; j++)
                                {
                                    double num3 =   (double)comLibArc2D.CenterPoint.X + (double)comLibArc2D.MajorLength * 
                                        Math.Cos((double)(comLibArc2D.StartAngle + (float)j * num));
                                    double num4 = (double)comLibArc2D.CenterPoint.Y + (double)comLibArc2D.MajorLength * Math.Sin((double)(comLibArc2D.StartAngle + (float)j * num));
                                    points.Add(new LorderiaPoint((float)num3, (float)num4));
                                }
                                double num5 = (double)comLibArc2D.CenterPoint.X + (double)comLibArc2D.MajorLength * Math.Cos((double)(comLibArc2D.StartAngle + comLibArc2D.SweepAngle));
                                double num6 = (double)comLibArc2D.CenterPoint.Y + (double)comLibArc2D.MajorLength * Math.Sin((double)(comLibArc2D.StartAngle + comLibArc2D.SweepAngle));
                                points.Add(new LorderiaPoint((float)num5, (float)num6));
                                comLibPoly2D = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                                comLibPoly2D.Vertices = points;
                                ListLorderiaShape_qL.Add(comLibPoly2D);
                                comLibPoly2D = null;
                            }
                            i += 2;
                        }
                    }
                }
                // Remembers the current position as the start for a polyline that may begin on the
                // next record.
                float_qz1 = float_q3uRs;
                float_qf2xI = float_qf2xI;
                float_qKF56 = float_qf2xI;
            }
            // Flushes a polyline still open when the data ends.
            if (comLibPoly2D != null)
            {
                ListLorderiaShape_qL.Add(comLibPoly2D);
            }
        }
    }
}
