/*
 * Breaks drawing shapes into simpler ones (lines, arcs, polylines) according to an ExplodeOption.
 * Each public ExplodeShapes overload rejects a zero minimumSegmentSize and passes the shapes to
 * one mode method. That method runs each shape through a per-shape explode routine and files the
 * original under ExplodedShapes or NonExplodedShapes of a single ShapeExplodeResult, while the
 * pieces are appended to its ResultShapes. In lines mode, groups and arrays recurse through
 * ExplodeChildToLines into that same result object. Curve helpers sample Bezier and B-curve
 * control points into point lists, with a step sized from the control polygon's length, and a
 * barcode helper builds the matrix for flips, rotation and location.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorderia.Framework.Barcode;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using Lorderia.Framework.Algorithms;
using Lorderia.Framework.Shapes.Manipulator;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Static class that can be used to "explode" shapes
    /// into more simple shapes.
    /// For example, explode a logo into vectors and text.
    /// </summary>
    public sealed partial class ShapeExploder
    {
        static ShapeExploder()
        {
        }

        /// <summary>
        /// The private constructor stops other code from creating instances; the members here are
        /// all static and are called through the type.
        /// </summary>
        private ShapeExploder()
        {
        }
        /// <summary>
        /// Explodes a Bezier shape
        /// </summary>
        /// <param name="lorderiaBezierPath1">the Bezier shape to explode</param>
        /// <param name="segmentSize"></param>
        /// <param name="listLorderiaPoint"></param>
        private static void FlattenBezierPath(LorderiaBezierPath lorderiaBezierPath1, float segmentSize, List<LorderiaPoint> listLorderiaPoint)
        {
            // get a copy of the control points array
            List<LorderiaPoint> lstPoints = PointUtil.CreateClone(lorderiaBezierPath1.ControlPoints);

            // Walks the control points as cubic segments that share endpoints: segment k uses
            // indices 3k to 3k+3, so 7 points give segments 0-3 and 3-6, and the loop runs only
            // while a full fourth point exists. With fewer than 4 points nothing is sampled, and
            // points past the last full group of three are not used. Samples are appended after
            // whatever the caller's list already holds.
            for (int i = 0; i < lstPoints.Count - 3; i += 3)
            {
                LorderiaPoint p0 = lstPoints[i];
                LorderiaPoint p1 = lstPoints[i + 1];
                LorderiaPoint p2 = lstPoints[i + 2];
                LorderiaPoint p3 = lstPoints[i + 3];

                // Each segment appends its own start point, so the endpoint shared by neighbouring
                // segments appears more than once before simplification.
                FlattenCubicSegment(p0, p1, p2, p3, listLorderiaPoint, segmentSize);
            }

            // Simplification runs over the whole list, including any points the caller put in it
            // before this call, with segmentSize passed through.
            PolylineSimplifier.SimplifyPolyline(listLorderiaPoint, segmentSize);
        }


        /// <summary>
        /// Samples a LorderiaBCurvePath through its ControlPoints. One point is copied as it is,
        /// and two points become a straight run sampled every 0.02 of the way. Three or more points
        /// become a cubic Hermite curve through each consecutive pair, with central-difference
        /// tangents (half the span from the previous point to the next one), as in a Catmull-Rom
        /// spline.
        /// </summary>
        private static void FlattenBezierPath(CalvaLio.Shapes.LorderiaBCurvePath lorderiaBezierPath1, float segmentSize, List<LorderiaPoint> listLorderiaPoint)
        {
            // get a copy of the control points array
            List<LorderiaPoint> lstPoints = PointUtil.CreateClone(lorderiaBezierPath1.Vertices);
            lstPoints = PointUtil.CreateClone(lorderiaBezierPath1.ControlPoints);

            int tmpCand = lstPoints.Count;
            // Points are copied into System.Drawing.PointF, so the output is built from X and Y
            // only, and no input Z is carried over.
            System.Drawing.PointF[] points = new System.Drawing.PointF[tmpCand];
            // A path with no control points returns here, before anything is added to the caller's
            // list or simplified.
            if (tmpCand > 0)
            {
                for (int i = 0; i < tmpCand; i++)
                {
                    points[i].X = (float)lstPoints[i].X;
                    points[i].Y = (float)lstPoints[i].Y;
                }
            }
            else
            {
                return;
            }


            // Holds boxed PointF values; each Add stores a copy of the struct, so later changes to
            // bcPoint do not alter samples already stored.
            ArrayList BCurve = new ArrayList();
            System.Drawing.PointF bcPoint = new System.Drawing.PointF(0, 0);

            float fCx, fBx, fAx, fCy, fBy, fAy, t2, tmpX, tmpY, fXtan, fYtan;

            // A single point has no curve to sample, so that point alone is emitted.
            if (tmpCand == 1)
            {
                bcPoint.X = points[0].X;
                bcPoint.Y = points[0].Y;
                BCurve.Add(bcPoint);
            }
            else if (tmpCand == 2)
            {
                bcPoint.X = points[0].X;
                bcPoint.Y = points[0].Y;
                BCurve.Add(bcPoint);

                // s runs 0, 0.02, 0.04 and so on while below 1, about fifty samples. The s = 0
                // sample repeats points[0], and the end point is added separately afterwards so
                // the run finishes exactly on points[1].
                for (float s = 0.0f; s < 1.0f; s += 0.02f)
                {
                    bcPoint.X = points[0].X + (points[1].X - points[0].X) * s;
                    bcPoint.Y = points[0].Y + (points[1].Y - points[0].Y) * s;
                    BCurve.Add(bcPoint);
                }
                bcPoint.X = points[1].X;
                bcPoint.Y = points[1].Y;
                BCurve.Add(bcPoint);
            }
            else
            {
                BCurve.Clear();
                // The first tangent is one-sided (second point minus first) because no point comes
                // before points[0].
                fXtan = points[1].X - points[0].X; fYtan = points[1].Y - points[0].Y;
                // Each pass draws the piece from points[i-1] to points[i]. tmpX and tmpY keep the
                // tangent at the start of the piece, and fXtan and fYtan are replaced by the
                // tangent at its end.
                for (int i = 1; i < tmpCand; i++)
                {
                    tmpX = fXtan; tmpY = fYtan;
                    float fstep;
                    // The step comes from the two-leg length through the previous, current and
                    // next points. The last piece has no next point, so the last three points are
                    // used instead. With exactly three points, both pieces use points 0, 1 and 2.
                    if (i < tmpCand - 1)
                    {
                        fstep = GetBCurveStep(0.1f, (System.Drawing.PointF)points[i - 1], (System.Drawing.PointF)points[i], (System.Drawing.PointF)points[i + 1]);
                    }
                    else
                    {
                        fstep = GetBCurveStep(0.1f, (System.Drawing.PointF)points[tmpCand - 3], (System.Drawing.PointF)points[tmpCand - 2], (System.Drawing.PointF)points[tmpCand - 1]);
                    }
                    // At the final point the tangent is one-sided (this point minus the previous
                    // one); elsewhere it is half the span from points[i-1] to points[i+1].
                    // Example: neighbours at x = 0 and x = 10 give an x tangent of 5.
                    if (i == tmpCand - 1)
                    {
                        fXtan = points[i].X - points[i - 1].X;
                        fYtan = points[i].Y - points[i - 1].Y;
                    }
                    else
                    {
                        fXtan = (float)((points[i + 1].X - points[i - 1].X) * 0.5);
                        fYtan = (float)((points[i + 1].Y - points[i - 1].Y) * 0.5);
                    }
                    // Each piece restarts at s = 0, so its first sample equals points[i-1].
                    for (float s = 0.0f; s <= 1.0f; s += fstep)
                    {
                        // These are the cubic Hermite weights: fCy = 2s³-3s²+1 for the start
                        // point, fBy = -2s³+3s² for the end point, fAx = s³-2s²+s for the start
                        // tangent and fBx = s³-s² for the end tangent. At s = 0.5 they come to
                        // 0.5, 0.5, 0.125 and -0.125, so the midpoint is the average of the two
                        // points plus an eighth of the start tangent minus the end tangent.
                        t2 = s * s; fCx = t2 * s; fBx = fCx - t2; fAx = fBx - t2 + s; fBy = -fBx - fAx + s; fCy = 1.0f - fBy;
                        bcPoint.X = fCy * points[i - 1].X + fBy * points[i].X + fAx * tmpX + fBx * fXtan;
                        bcPoint.Y = fCy * points[i - 1].Y + fBy * points[i].Y + fAx * tmpY + fBx * fYtan;
                        BCurve.Add(bcPoint);
                    }
                }
            }

            // Samples are turned back into LorderiaPoint and appended after anything already in
            // the caller's list.
            for (int i = 0; i < BCurve.Count; i++)
            {
                LorderiaPoint Pt = new LorderiaPoint();
                Pt.X = ((System.Drawing.PointF)BCurve[i]).X;
                Pt.Y = ((System.Drawing.PointF)BCurve[i]).Y;
                listLorderiaPoint.Add(Pt.Clone());
            }

            // As in the cubic overload, simplification covers the caller's whole list, not only
            // the points added here.
            PolylineSimplifier.SimplifyPolyline(listLorderiaPoint, segmentSize);
        }

        /// <summary>
        /// Returns stepLength divided by the length of the two-leg polyline p1-p2-p3, the parameter
        /// increment that spaces samples about stepLength apart along it. Example: legs of 5 and 6
        /// give 0.1 / 11 ≈ 0.0091, about 110 samples for the piece. If all three points coincide,
        /// the length is 0 and the result is positive infinity, so the sampling loop emits only its
        /// s = 0 sample.
        /// </summary>
        private static float GetBCurveStep(float stepLength, System.Drawing.PointF lorderiaPoint1, System.Drawing.PointF lorderiaPoint2, System.Drawing.PointF lorderiaPoint3)
        {
            float length = (float)(Math.Sqrt((lorderiaPoint1.X - lorderiaPoint2.X) * (lorderiaPoint1.X - lorderiaPoint2.X) + (lorderiaPoint1.Y - lorderiaPoint2.Y) * (lorderiaPoint1.Y - lorderiaPoint2.Y))
                + Math.Sqrt((lorderiaPoint2.X - lorderiaPoint3.X) * (lorderiaPoint2.X - lorderiaPoint3.X) + (lorderiaPoint2.Y - lorderiaPoint3.Y) * (lorderiaPoint2.Y - lorderiaPoint3.Y)));

            return (1 / (length / stepLength));
        }

        /// <summary>
        /// Samples one cubic Bezier segment in Bernstein form, (1-t)³P1 + 3t(1-t)²P2 + 3t²(1-t)P3 +
        /// t³P4, on X, Y and Z. t steps up from 0 while below 1, then t = 1 is evaluated exactly so
        /// the segment ends on eltPt4. eltPt1 is also added before the loop, so the start point
        /// appears twice.
        /// </summary>
        private static void FlattenCubicSegment(LorderiaPoint eltPt1, LorderiaPoint eltPt2, LorderiaPoint eltPt3, LorderiaPoint eltPt4, List<LorderiaPoint> ListLorderiaPoint, float segmentSize)
        {
            float step = GetCubicStep(0.1f, eltPt1, eltPt2, eltPt3, eltPt4);

            // One scratch point is overwritten on every iteration, so each Add stores Pt.Clone()
            // rather than Pt itself.
            LorderiaPoint Pt = new LorderiaPoint();
            ListLorderiaPoint.Add(eltPt1.Clone());

            float t = 0f;
            float x;
            float y;
            float z;
            // Example with a step of 0.25: samples at t = 0, 0.25, 0.5 and 0.75, then the loop
            // exits at t = 1 and the explicit t = 1 sample below is added.
            while (t < 1f)
            {
                x = (1f - t) * (1f - t) * (1f - t) * eltPt1.X + 3f * t * (1f - t) * (1f - t) * eltPt2.X + 3f * t * t * (1f - t) * eltPt3.X + t * t * t * eltPt4.X;
                y = (1f - t) * (1f - t) * (1f - t) * eltPt1.Y + 3f * t * (1f - t) * (1f - t) * eltPt2.Y + 3f * t * t * (1f - t) * eltPt3.Y + t * t * t * eltPt4.Y;
                z = (1f - t) * (1f - t) * (1f - t) * eltPt1.Z + 3f * t * (1f - t) * (1f - t) * eltPt2.Z + 3f * t * t * (1f - t) * eltPt3.Z + t * t * t * eltPt4.Z;

                Pt.X = x;
                Pt.Y = y;
                Pt.Z = z;
                ListLorderiaPoint.Add(Pt.Clone());
                t += step;
            }
            // At exactly t = 1, every weight but t³ is zero, so this sample is eltPt4 itself, Z
            // included.
            t = 1f;
            x = (1f - t) * (1f - t) * (1f - t) * eltPt1.X + 3f * t * (1f - t) * (1f - t) * eltPt2.X + 3f * t * t * (1f - t) * eltPt3.X + t * t * t * eltPt4.X;
            y = (1f - t) * (1f - t) * (1f - t) * eltPt1.Y + 3f * t * (1f - t) * (1f - t) * eltPt2.Y + 3f * t * t * (1f - t) * eltPt3.Y + t * t * t * eltPt4.Y;
            z = (1f - t) * (1f - t) * (1f - t) * eltPt1.Z + 3f * t * (1f - t) * (1f - t) * eltPt2.Z + 3f * t * t * (1f - t) * eltPt3.Z + t * t * t * eltPt4.Z;
            Pt.X = x;
            Pt.Y = y;
            Pt.Z = z;
            ListLorderiaPoint.Add(Pt.Clone());
        }

        /// <summary>
        /// Works like GetBCurveStep, but over the three legs of the control polygon P1-P2-P3-P4,
        /// using X and Y only. Example: (0,0), (10,0), (10,10), (0,10) give a length of 30 and a
        /// step of 0.1 / 30 ≈ 0.0033, about 300 samples. Because a Bezier curve is never longer
        /// than its control polygon, samples land on average no more than stepLength apart.
        /// Coincident control points give an infinite step, leaving only the start point, the t = 0
        /// sample and the t = 1 sample.
        /// </summary>
        private static float GetCubicStep(float stepLength, LorderiaPoint lorderiaPoint1, LorderiaPoint lorderiaPoint2, LorderiaPoint lorderiaPoint3, LorderiaPoint lorderiaPoint4)
        {
            float length = (float)(Math.Sqrt((lorderiaPoint1.X - lorderiaPoint2.X) * (lorderiaPoint1.X - lorderiaPoint2.X) + (lorderiaPoint1.Y - lorderiaPoint2.Y) * (lorderiaPoint1.Y - lorderiaPoint2.Y))
                              + Math.Sqrt((lorderiaPoint2.X - lorderiaPoint3.X) * (lorderiaPoint2.X - lorderiaPoint3.X) + (lorderiaPoint2.Y - lorderiaPoint3.Y) * (lorderiaPoint2.Y - lorderiaPoint3.Y))
                              + Math.Sqrt((lorderiaPoint3.X - lorderiaPoint4.X) * (lorderiaPoint3.X - lorderiaPoint4.X) + (lorderiaPoint3.Y - lorderiaPoint4.Y) * (lorderiaPoint3.Y - lorderiaPoint4.Y)));

            return (1f / (length / stepLength));
        }

        private static bool function_qThqxiX(LorderiaBezierPath lorderiaBezierPath1)
        {
            IList<LorderiaPoint> pt = lorderiaBezierPath1.ControlPoints;
            bool isSharpCorner = false;
            if (pt[0].EqualXY(pt[pt.Count - 1]))
            {
                isSharpCorner = true;
            }

            return true;
        }

        /// <summary>
        /// Explodes path.
        /// </summary>
        /// <param name="lorderiaPath1">The path to explode</param>
        /// <returns>The shapes that comprise the path</returns>
        private static List<LorderiaShape> ExplodePathToShapes(LorderiaPath lorderiaPath1)
        {
            // Turns each subpath into a standalone shape. The first subpath starts at the path's
            // StartPointOfPath. Each later one starts at a clone of the previous subpath's end
            // point, with Z replaced by the start point's Z, so every piece lies at the path's
            // starting height.
            List<LorderiaShape> lstReturnShapes = new List<LorderiaShape>();

            for (int intCount = 0; intCount < lorderiaPath1.SubpathList.Count; intCount++)
            {
                LorderiaShape lorderiaReturnShape;

                if (intCount == 0)
                {
                    lorderiaReturnShape = lorderiaPath1.SubpathList[intCount].GetShape(lorderiaPath1.StartPointOfPath);
                }
                else
                {
                    LorderiaPoint lorderiaStartPoint = lorderiaPath1.SubpathList[intCount - 1].SubpathEndPoint.Clone();
                    lorderiaStartPoint.Z = lorderiaPath1.StartPointOfPath.Z;
                    lorderiaReturnShape = lorderiaPath1.SubpathList[intCount].GetShape(lorderiaStartPoint);
                }

                // An elliptical arc whose minor/major ratio is exactly 1 is circular. It keeps its
                // EllipticalArc shape type but gets the CircularArc manipulator. A ratio such as
                // 0.9999 is not converted, because the test is exact equality.
                if (lorderiaReturnShape.ShapeType == LorderiaShapeType.EllipticalArc && ((LorderiaEllipticalArc)lorderiaReturnShape).RatioMinorMajor == 1.0f)
                {
                    // convert to an circular arc
                    lorderiaReturnShape.Manipulator = ShapeFactory.GetManipulator(LorderiaManipulatorType.CircularArc);
                }

                lstReturnShapes.Add(lorderiaReturnShape);
            }

            // A closed path gets one extra line, from the last subpath's end point (at the start
            // Z) back to StartPointOfPath. It is appended after all the subpath shapes.
            if (lorderiaPath1.Closed)
            {
                LorderiaLine lorderiaLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);

                LorderiaPoint lorderiaStartPoint =
                  lorderiaPath1.SubpathList[lorderiaPath1.SubpathList.Count - 1].SubpathEndPoint.Clone();
                lorderiaStartPoint.Z = lorderiaPath1.StartPointOfPath.Z;
                lorderiaLine.StartPoint.Copy(lorderiaStartPoint);

                lorderiaLine.EndPoint.Copy(lorderiaPath1.StartPointOfPath);

                lstReturnShapes.Add(lorderiaLine);
            }

            return lstReturnShapes;
        }

        /// <summary>
        /// Adds the shapes to the list
        /// </summary>
        /// <param name="EnumLorderiaShape">Shape tp add</param>
        /// <param name="List_lorderiaShape">The list to use</param>
        private static void AddShapes(IEnumerable<LorderiaShape> EnumLorderiaShape, IList<LorderiaShape> List_lorderiaShape)
        {
            // Appends in enumeration order with no check for duplicates or nulls, and the target
            // keeps any shapes it already had.
            foreach (LorderiaShape lorderiaShape in EnumLorderiaShape)
            {
                List_lorderiaShape.Add(lorderiaShape);
            }
        }

        /// <summary>
        /// Explodes polyline.
        /// </summary>
        /// <param name="lorderiaPolyline1">The polyline to explode</param>
        /// <param name="zValue"></param>
        private static void SetPolylineZ(LorderiaPolyline lorderiaPolyline1, float zValue)
        {
            // Sets Z to zValue on every vertex in place and leaves X and Y as they are; an empty
            // vertex list leaves nothing to change.
            for (int i = 0; i < lorderiaPolyline1.Vertices.Count; i++)
            {
                lorderiaPolyline1.Vertices[i].Z = zValue;
            }
        }

        /// <summary>
        /// Explodes a line.
        /// </summary>
        /// <param name="lorderiaLine">The line to explode.</param>
        /// <param name="zValue"></param>
        private static void SetLineZ(LorderiaLine lorderiaLine, float zValue)
        {
            // Sets both endpoints to the same Z in place, putting the whole line at height zValue.
            lorderiaLine.StartPoint.Z = zValue;
            lorderiaLine.EndPoint.Z = zValue;
        }

        /// <summary>
        /// Gets the matrix for a barcode
        /// </summary>
        /// <param name="lorderiaBarcode">A lorderiaBarcode object</param>
        /// <returns>the matrix</returns>
        private static System.Drawing.Drawing2D.Matrix GetBarcodeMatrix(LorderiaBarcode lorderiaBarcode)
        {
            // Builds the transform as flip, then rotate about the origin, then move to Location;
            // MatrixOrder.Append applies each new operation after those already in the matrix.
            // Width and height come from the settings type that matches BarcodeType, and any type
            // other than DataMatrix or QRCode is read as LinearBarcodeSettings.
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            float fWidth;
            float fHeight;

            if (lorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                fHeight = ((DataMatrixSettings)lorderiaBarcode.BarcodeSettings).Height;
                fWidth = ((DataMatrixSettings)lorderiaBarcode.BarcodeSettings).Width;
            }
            else
                if (lorderiaBarcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
                {
                    fHeight = ((QRCodeSettings)lorderiaBarcode.BarcodeSettings).Height;
                    fWidth = ((QRCodeSettings)lorderiaBarcode.BarcodeSettings).Width;
                }
                else
                {
                    fHeight = ((LinearBarcodeSettings)lorderiaBarcode.BarcodeSettings).Height;
                    fWidth = ((LinearBarcodeSettings)lorderiaBarcode.BarcodeSettings).Width;
                }

            // A zero or negative width or height returns the identity matrix, so no flip, rotation
            // or location is applied.
            if (fWidth > 0 && fHeight > 0)
            {
                if (lorderiaBarcode.FlipHorizontally)
                {
                    // Mirroring about x = 0 and then shifting by the width keeps the barcode in
                    // the same box: with width 20, x = 0 maps to 20 and x = 20 maps to 0.
                    matrix.Scale(-1f, 1f, System.Drawing.Drawing2D.MatrixOrder.Append);
                    matrix.Translate(fWidth, 0, System.Drawing.Drawing2D.MatrixOrder.Append);
                }
                if (lorderiaBarcode.FlipVertically)
                {
                    // The vertical flip does the same on Y, shifting by the height.
                    matrix.Scale(1f, -1f, System.Drawing.Drawing2D.MatrixOrder.Append);
                    matrix.Translate(0, fHeight, System.Drawing.Drawing2D.MatrixOrder.Append);
                }

                // Angle is treated as radians and converted, since Matrix.Rotate takes degrees:
                // π/2 becomes 90.
                matrix.Rotate(lorderiaBarcode.Angle * 180f / (float)Math.PI, System.Drawing.Drawing2D.MatrixOrder.Append);
                matrix.Translate(lorderiaBarcode.Location.X, lorderiaBarcode.Location.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
            }

            return matrix;
        }

        /// <summary>
        /// Calculates a multiplier for approximating the true size of a hatch on a Barcode.
        /// </summary>
        /// <param name="hatchWidth">The normal width of a Hatch - the x value</param>
        /// <param name="matrix">The matrix.</param>
        /// <returns>
        /// The multiplier.
        /// </returns>
        private static float GetHatchWidthMultiplier(float hatchWidth, System.Drawing.Drawing2D.Matrix matrix)
        {
            // When they set a 1 unit in X and transfrom it then what is the distance between him and 0
            LorderiaPoint Pt = new LorderiaPoint(hatchWidth, 0);
            // Measures how far the transform carries a hatchWidth-long step along X and along Y
            // from the origin, and returns hatchWidth divided by the shorter distance. Example:
            // distances of 5 and 10 for a hatchWidth of 10 give a multiplier of 2. A distance of 0
            // gives positive infinity from float division.
            Pt.Transform(matrix);
            float distance = Pt.DistanceTo(0f, 0f);

            // When they set a 1 unit in Y and transfrom it then what is the distance between him and 0
            LorderiaPoint Pt2 = new LorderiaPoint(0f, hatchWidth);
            Pt2.Transform(matrix);
            float distance2 = Pt2.DistanceTo(0f, 0f);

            // Take the smaller distance
            float distanceMin = Math.Min(distance, distance2);
            // Take the normal distance devide by this distance
            return hatchWidth / distanceMin;
        }

        /// <summary>
        /// Explodes a shape,
        /// </summary>
        /// <param name="shape">the shape to explode.</param>
        /// <param name="option">specifies which types of shapes result from explosion</param>
        /// <param name="forceToExplode">if false and the shap cannot be exploded
        /// then the ExplodeShapesResult.ResultShapes will not contain anything, otherwise,
        /// any shapes that can't be exploded will be cloned and placed in ResultShapes</param>
        /// <param name="minimumSegmentSize">objects with circumference or width greater than this
        /// (in drawing units) will be exploded  (larger value = more segments = smoother curves)
        /// Should be greater than zero.  Also used for arcs. The maximum error between the line segments
        /// and the arc will not be allowed to be greater than this sideLength.</param>
        /// <returns>an addd of shapes that result from the explosion.</returns>
        public static ShapeExplodeResult ExplodeShapes(LorderiaShape shape, ExplodeOption option,
          bool forceToExplode, float minimumSegmentSize)
        {
            // The single shape is wrapped in a one-item list so it goes through the same mode
            // methods as the list overload.
            List<LorderiaShape> ListLorderiaShape = new List<LorderiaShape>();

            ListLorderiaShape.Add(shape);

            // Only exactly zero is rejected here; a negative value is passed on to the mode
            // methods.
            if (minimumSegmentSize == 0)
            {
                //"minimumSegmentSize" cannot be zero.
                throw new ArgumentOutOfRangeException(CCulture.GetString(-1706772137));
            }

            // Each option maps to one mode method. An option value outside these five returns null
            // rather than an empty result, so callers must handle null.
            switch (option)
            {
                case ExplodeOption.OneLevel:

                    return ExplodeOneLevel(ListLorderiaShape, forceToExplode, minimumSegmentSize);

                case ExplodeOption.Lines:
                    return ExplodeToLines(ListLorderiaShape, forceToExplode, minimumSegmentSize);

                case ExplodeOption.LinesAndArcs:
                    return ExplodeToLinesAndArcs(ListLorderiaShape, forceToExplode, minimumSegmentSize);

                case ExplodeOption.LinesPolylinesAndArcs:
                    return ExplodeToLinesPolylinesAndArcs(ListLorderiaShape, forceToExplode, minimumSegmentSize);

                case ExplodeOption.Polylines:
                    return ExplodeToPolylines(ListLorderiaShape, forceToExplode, minimumSegmentSize);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Explodes a shapes,
        /// </summary>
        /// <param name="shapeList">the shapes list to explode.</param>
        /// <param name="option">specifies which types of shapes result from explosion</param>
        /// <param name="forceToExplode">if false and the shap cannot be exploded
        /// then the ExplodeShapesResult.ResultShapes will not contain anything, otherwise,
        /// any shapes that can't be exploded will be cloned and placed in ResultShapes</param>
        /// <param name="minimumSegmentSize">objects with circumference or width greater than this
        /// (in drawing units) will be exploded  (larger value = more segments = smoother curves)
        /// Should be greater than zero.  Also used for arcs. The maximum error between the line segments
        /// and the arc will not be allowed to be greater than this sideLength.</param>
        /// <returns>an addd of shapes that result from the explosion.</returns>
        public static ShapeExplodeResult ExplodeShapes(IEnumerable<LorderiaShape> shapeList,
          ExplodeOption option, bool forceToExplode, float minimumSegmentSize)
        {
            // Same zero check and dispatch as the single-shape overload; the chosen mode method
            // enumerates shapeList once.
            if (minimumSegmentSize == 0)
            {
                //"minimumSegmentSize" cannot be zero.
                throw new ArgumentOutOfRangeException(CCulture.GetString(-1706772137));
            }

            switch (option)
            {
                case ExplodeOption.OneLevel:

                    return ExplodeOneLevel(shapeList, forceToExplode, minimumSegmentSize);

                case ExplodeOption.Lines:
                    return ExplodeToLines(shapeList, forceToExplode, minimumSegmentSize);

                case ExplodeOption.LinesAndArcs:
                    return ExplodeToLinesAndArcs(shapeList, forceToExplode, minimumSegmentSize);

                case ExplodeOption.LinesPolylinesAndArcs:
                    return ExplodeToLinesPolylinesAndArcs(shapeList, forceToExplode, minimumSegmentSize);

                case ExplodeOption.Polylines:
                    return ExplodeToPolylines(shapeList, forceToExplode, minimumSegmentSize);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Lines-only mode. Lines are never exploded further (see ExplodeShapeToLines), so a top-level
        /// line always lands in NonExplodedShapes. It is still a valid output, so it is not listed
        /// as a mismatching type.
        /// </summary>
        private static ShapeExplodeResult ExplodeToLines(IEnumerable<LorderiaShape> shapes,
          bool forceToExplode, float minimumSegmentSize)
        {
            // One result object collects everything. The explode routines append pieces to
            // ResultShapes, and each original shape goes to exactly one of ExplodedShapes or
            // NonExplodedShapes.
            ShapeExplodeResult explodeResult = new ShapeExplodeResult();

            foreach (LorderiaShape lorderiaShape in shapes)
            {
                // ExplodeShapeToLines adds the exploded pieces directly to explodeResult, and the
                // original shape is recorded as exploded.
                if (ExplodeShapeToLines(lorderiaShape, explodeResult, minimumSegmentSize, forceToExplode))
                {
                    //the shape was able to break down to its lines.

                    explodeResult.ExplodedShapes.Add(lorderiaShape);
                }
                else
                {
                    // The failed original is recorded by reference, the same way exploded shapes
                    // are.
                    explodeResult.NonExplodedShapes.Add(lorderiaShape);

                    if (lorderiaShape.ShapeType != LorderiaShapeType.Line)
                    {
                        explodeResult.ResultShapesNotMatchingDestinationTypes.Add(lorderiaShape.Clone());
                    }

                    if (forceToExplode)
                    {
                        explodeResult.ResultShapes.Add(lorderiaShape.Clone());
                    }
                }
            }

            return explodeResult;
        }

        /// <summary>
        /// Same bookkeeping as ExplodeToLines, except that an unexploded line, or an elliptical arc
        /// with ratio exactly 1, counts as a matching type. Example: an arc with ratio 0.5 that
        /// stays unexploded is cloned into ResultShapesNotMatchingDestinationTypes.
        /// </summary>
        private static ShapeExplodeResult ExplodeToLinesAndArcs(IEnumerable<LorderiaShape> shapes,
          bool forceToExplode, float minimumSegmentSize)
        {
            ShapeExplodeResult explodeResult = new ShapeExplodeResult();

            foreach (LorderiaShape lorderiaShape in shapes)
            {
                if (ExplodeShapeToLinesAndArcs(lorderiaShape, explodeResult, minimumSegmentSize,
                  forceToExplode))
                {
                    //if the shape got exploded.
                    explodeResult.ExplodedShapes.Add(lorderiaShape);
                }
                else
                {
                    explodeResult.NonExplodedShapes.Add(lorderiaShape);

                    // The cast to LorderiaEllipticalArc runs only after the || check has found an
                    // elliptical arc.
                    if (lorderiaShape.ShapeType != LorderiaShapeType.Line &&
                     (lorderiaShape.ShapeType != LorderiaShapeType.EllipticalArc
                      || ((LorderiaEllipticalArc)lorderiaShape).RatioMinorMajor != 1.0f))
                    {
                        explodeResult.ResultShapesNotMatchingDestinationTypes.Add(lorderiaShape.Clone());
                    }

                    if (forceToExplode)
                    {
                        explodeResult.ResultShapes.Add(lorderiaShape.Clone());
                    }
                }
            }

            return explodeResult;
        }

        /// <summary>
        /// Adds polylines to the accepted output types. An unexploded line, circular arc or
        /// polyline is not reported as mismatching; any other type is.
        /// </summary>
        private static ShapeExplodeResult ExplodeToLinesPolylinesAndArcs(IEnumerable<LorderiaShape> shapes,
          bool forceToExplode, float minimumSegmentSize)
        {
            ShapeExplodeResult explodeResult = new ShapeExplodeResult();

            foreach (LorderiaShape lorderiaShape in shapes)
            {
                if (ExplodeShapeToLinesPolylinesAndArcs(lorderiaShape, explodeResult, minimumSegmentSize,
                  forceToExplode))
                {
                    //if the shape got exploded.
                    explodeResult.ExplodedShapes.Add(lorderiaShape);
                }
                else
                {
                    explodeResult.NonExplodedShapes.Add(lorderiaShape);

                    if (lorderiaShape.ShapeType != LorderiaShapeType.Line &&
                     (lorderiaShape.ShapeType != LorderiaShapeType.EllipticalArc
                       || ((LorderiaEllipticalArc)lorderiaShape).RatioMinorMajor != 1.0f) &&
                        lorderiaShape.ShapeType != LorderiaShapeType.Polyline)
                    {
                        explodeResult.ResultShapesNotMatchingDestinationTypes.Add(lorderiaShape.Clone());
                    }

                    if (forceToExplode)
                    {
                        explodeResult.ResultShapes.Add(lorderiaShape.Clone());
                    }
                }
            }

            return explodeResult;
        }

        /// <summary>
        /// Only polylines are accepted as output here, so any other shape that stays unexploded,
        /// lines included, is listed as mismatching.
        /// </summary>
        private static ShapeExplodeResult ExplodeToPolylines(IEnumerable<LorderiaShape> shapes,
          bool forceToExplode, float minimumSegmentSize)
        {
            ShapeExplodeResult explodeResult = new ShapeExplodeResult();

            foreach (LorderiaShape lorderiaShape in shapes)
            {
                if (ExplodeShapeToPolylines(lorderiaShape, explodeResult, minimumSegmentSize, forceToExplode))
                {
                    //if the shape got exploded.
                    explodeResult.ExplodedShapes.Add(lorderiaShape);
                }
                else
                {
                    explodeResult.NonExplodedShapes.Add(lorderiaShape);

                    if (!(lorderiaShape.ShapeType == LorderiaShapeType.Polyline))
                    {
                        explodeResult.ResultShapesNotMatchingDestinationTypes.Add(lorderiaShape.Clone());
                    }

                    if (forceToExplode)
                    {
                        explodeResult.ResultShapes.Add(lorderiaShape.Clone());
                    }
                }
            }

            return explodeResult;
        }

        /// <summary>
        /// Explodes each shape one level through Explode. This method itself adds nothing to
        /// ResultShapesNotMatchingDestinationTypes.
        /// </summary>
        private static ShapeExplodeResult ExplodeOneLevel(IEnumerable<LorderiaShape> EnumLorderiaShape,
          bool forceToExplode, float minimumSegmentSize)
        {
            ShapeExplodeResult explodeResult = new ShapeExplodeResult();

            foreach (LorderiaShape lorderiaShape in EnumLorderiaShape)
            {
                // Explode receives the shared result object, so the pieces from all shapes build
                // up in one ResultShapes list.
                if (Explode(lorderiaShape, explodeResult, minimumSegmentSize, forceToExplode))
                {
                    //if the shape got exploded.
                    explodeResult.ExplodedShapes.Add(lorderiaShape);

                    //Assign all the result shapes to this layer
                    if (explodeResult.ResultShapes != null)
                    {
                        // After each successful explosion, every result shape still on layer 0
                        // takes the layer of the shape just exploded, and shapes already on
                        // another layer keep it. The scan covers the whole ResultShapes list,
                        // including results from earlier shapes.
                        for (int i = 0; i < explodeResult.ResultShapes.Count; i++)
                        {
                            if (explodeResult.ResultShapes[i].LayerID == (uint)0)
                            {
                                explodeResult.ResultShapes[i].LayerID = lorderiaShape.LayerID;
                            }
                        }
                    }
                }
                else
                {
                    explodeResult.NonExplodedShapes.Add(lorderiaShape);

                    if (forceToExplode)
                    {
                        explodeResult.ResultShapes.Add(lorderiaShape.Clone());
                    }
                }
            }
            return explodeResult;
        }

        /// <summary>
        /// Per-shape routine selection for lines mode: picks the explode routine by ShapeType,
        /// casts to the matching class and returns whether the shape was broken down. The group and
        /// array routines take the whole result object, so they can also record children that fail.
        /// Unknown shape types return false.
        /// </summary>
        private static bool ExplodeShapeToLines(LorderiaShape lorderiaShape, ShapeExplodeResult explodeResult,
          float minimumSegmentSize, bool forceToExplode)
        {
            IList<LorderiaShape> resultShapes = explodeResult.ResultShapes;

            switch (lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    return ExplodeShapePolyline((LorderiaPolyline)lorderiaShape, resultShapes);
                case LorderiaShapeType.EllipticalArc:

                    return ExplodeShapeEllipticalArc((LorderiaEllipticalArc)lorderiaShape,
                      resultShapes, minimumSegmentSize);
                case LorderiaShapeType.Line:
                    // At the top level a line is reported as not exploded, so the caller lists it
                    // as it is. Inside groups and arrays, ExplodeChildToLines clones lines into the
                    // results.
                    return false; //the line should only be added from upwards in the tree
                case LorderiaShapeType.Path:

                    return ExplodePathToPolyline((LorderiaPath)lorderiaShape,
                      explodeResult, minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.BezierPath:
                    return ExplodeShapeBezierPath((LorderiaBezierPath)lorderiaShape,
                      resultShapes, minimumSegmentSize);
                case LorderiaShapeType.Group:
                    return ExplodeGroupToLines((LorderiaGroup)lorderiaShape, explodeResult,
                     minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.Text:
                    return ExplodeTextToPolylines((LorderiaText)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.PathText:
                    return ExplodePathTextToPolylines((LorderiaPathText)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.Spiral:
                    return ExplodeSpiralToPolyline((LorderiaSpiral)lorderiaShape, explodeResult,
                     minimumSegmentSize);

                case LorderiaShapeType.Logo:
                    return ExplodeLogo((LorderiaLogo)lorderiaShape, explodeResult,
                      minimumSegmentSize);

                case LorderiaShapeType.Barcode:
                    return ExplodeBarcodeToPolylines((LorderiaBarcode)lorderiaShape, explodeResult, forceToExplode);

                case LorderiaShapeType.Hatch:
                    return ExplodeHatch((LorderiaHatch)lorderiaShape, explodeResult,
                     minimumSegmentSize);
                case LorderiaShapeType.RectangularArray:
                    return ExplodeRectangularArrayToLines((LorderiaRectangularArray)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.PolarArray:
                    return ExplodePolarArrayToLines((LorderiaPolarArray)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.SimpleText:
                    return ExplodeSimpleTextToPolylines((LorderiaSimpleText)lorderiaShape, explodeResult, minimumSegmentSize, forceToExplode);
                default:
                    return false;
            }
        }

        /// <summary>
        /// This matches ExplodeShapeToLines except for lines, which are cloned into the results here. It
        /// is used for the children of groups and arrays.
        /// </summary>
        private static bool ExplodeChildToLines(LorderiaShape lorderiaShape, ShapeExplodeResult explodeResult,
         float minimumSegmentSize, bool forceToExplode)
        {
            // Children of groups and arrays, nested groups and arrays included, come back through
            // here, so the recursion goes as deep as the shape tree is nested.
            IList<LorderiaShape> resultShapes = explodeResult.ResultShapes;

            switch (lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    return ExplodeShapePolyline((LorderiaPolyline)lorderiaShape, resultShapes);
                case LorderiaShapeType.EllipticalArc:

                    return ExplodeShapeEllipticalArc((LorderiaEllipticalArc)lorderiaShape,
                      resultShapes, minimumSegmentSize);
                case LorderiaShapeType.Line:
                    // A child line is kept as a clone in the results, because the container is the
                    // shape recorded as exploded.
                    resultShapes.Add(lorderiaShape.Clone());
                    return true;
                case LorderiaShapeType.Path:

                    return ExplodePathToPolyline((LorderiaPath)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.BezierPath:
                    return ExplodeShapeBezierPath((LorderiaBezierPath)lorderiaShape,
                     resultShapes, minimumSegmentSize);
                case LorderiaShapeType.Group:
                    return ExplodeGroupToLines((LorderiaGroup)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.Text:
                    return ExplodeTextToPolylines((LorderiaText)lorderiaShape, explodeResult,
                     minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.PathText:
                    return ExplodePathTextToPolylines((LorderiaPathText)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.Spiral:
                    return ExplodeSpiralToPolyline((LorderiaSpiral)lorderiaShape, explodeResult,
                      minimumSegmentSize);

                case LorderiaShapeType.Logo:
                    return ExplodeLogo((LorderiaLogo)lorderiaShape, explodeResult,
                      minimumSegmentSize);

                case LorderiaShapeType.Barcode:
                    return ExplodeBarcodeToPolylines((LorderiaBarcode)lorderiaShape, explodeResult,
                      forceToExplode);

                case LorderiaShapeType.Hatch:
                    return ExplodeHatch((LorderiaHatch)lorderiaShape, explodeResult,
                      minimumSegmentSize);

                case LorderiaShapeType.RectangularArray:
                    return ExplodeRectangularArrayToLines((LorderiaRectangularArray)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.PolarArray:
                    return ExplodePolarArrayToLines((LorderiaPolarArray)lorderiaShape, explodeResult,
                      minimumSegmentSize, forceToExplode);
                case LorderiaShapeType.SimpleText:
                    return ExplodeSimpleTextToPolylines((LorderiaSimpleText)lorderiaShape, explodeResult, minimumSegmentSize, forceToExplode);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A child that fails is cloned into the mismatch list and, with forceToExplode, into
        /// ResultShapes as well. The array itself reports success even with no children or when
        /// every child fails, so the caller lists it under ExplodedShapes.
        /// </summary>
        private static bool ExplodeRectangularArrayToLines(LorderiaRectangularArray rectangularArray, ShapeExplodeResult explodeResult,
          float minimumSegmentSize, bool forceToExplode)
        {
            // The array's child shapes are exploded through ExplodeChildToLines so that nested lines get
            // through.
            IEnumerable<LorderiaShape> arrayShapes = rectangularArray.ExplodedArrayShapes;

            foreach (LorderiaShape lorderiaShape in arrayShapes)
            {
                if (!ExplodeChildToLines(lorderiaShape, explodeResult, minimumSegmentSize, forceToExplode))
                {
                    explodeResult.ResultShapesNotMatchingDestinationTypes.Add(lorderiaShape.Clone());

                    if (forceToExplode)
                    {
                        explodeResult.ResultShapes.Add(lorderiaShape.Clone());
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same handling as the rectangular array, applied to the polar array's
        /// ExplodedArrayShapes.
        /// </summary>
        private static bool ExplodePolarArrayToLines(LorderiaPolarArray polarArray, ShapeExplodeResult explodeResult,
          float minimumSegmentSize, bool forceToExplode)
        {
            IEnumerable<LorderiaShape> arrayShapes = polarArray.ExplodedArrayShapes;

            foreach (LorderiaShape lorderiaShape in arrayShapes)
            {
                if (!ExplodeChildToLines(lorderiaShape, explodeResult, minimumSegmentSize, forceToExplode))
                {
                    explodeResult.ResultShapesNotMatchingDestinationTypes.Add(lorderiaShape.Clone());

                    if (forceToExplode)
                    {
                        explodeResult.ResultShapes.Add(lorderiaShape.Clone());
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Recurses into each member of ShapeList and records failed members the same way as array
        /// children. The group reports success whatever its members do, so it is never listed as
        /// non-exploded.
        /// </summary>
        private static bool ExplodeGroupToLines(LorderiaGroup lorderiaGroup, ShapeExplodeResult explodeResult,
          float minimumSegmentSize, bool forceToExplode)
        {
            foreach (LorderiaShape lorderiaShape in lorderiaGroup.ShapeList)
            {
                if (!ExplodeChildToLines(lorderiaShape, explodeResult, minimumSegmentSize, forceToExplode)
                )
                {
                    explodeResult.ResultShapesNotMatchingDestinationTypes.Add(lorderiaShape.Clone());

                    if (forceToExplode)
                    {
                        explodeResult.ResultShapes.Add(lorderiaShape.Clone());
                    }
                }
            }
            return true;
        }
    }
}
