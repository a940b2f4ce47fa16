/*
 * Converts composite shapes (logos, texts, paths, spirals, barcodes and Bézier paths) into
 * polylines, dots and other simple shapes, which are added to a ShapeExplodeResult.
 * ExplodeShapeToLinesAndArcs switches on ShapeType to choose the routine for each shape. The logo
 * and text routines build a GDI+ Matrix from appended scale, shear, rotation and translation steps
 * that map encoded logo or glyph data into drawing coordinates. Logo data is decoded here into
 * runs of points, and AddCbnPolyline transforms, simplifies and deduplicates each run. Curved
 * pieces are flattened with the tolerance fValue. Shapes that cannot become polylines are cloned
 * into ResultShapesNotMatchingDestinationTypes, and also into ResultShapes when
 * bIncludeNotMatching is set.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;

using System.Drawing.Drawing2D;
using Lorderia.Framework.Barcode;
using Lorderia.Framework.Native;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using System.Drawing.Imaging;




namespace Lorderia.Framework.Algorithms
{
    public sealed partial class ShapeExploder
    {
        /// <summary>
        /// LorderiaLogo를 LorderiaPolyline로 표현
        /// </summary>
        private static bool ExplodeLogoToPolylines(Shapes.LorderiaLogo lorderiaLogo, ShapeExplodeResult shapeExplode, float fValue)
        {
            // Both Cbn corners are needed to map the data's bounding box onto the logo's Width and
            // Height; without them nothing is emitted and false is returned.
            if(lorderiaLogo.CbnLowerLeftCorner != null && lorderiaLogo.CbnUpperRightCorner != null)
            {
                // Every decoded point gets the logo's Z, and fCurrX/fCurrY add up the relative
                // offsets stored in CbnData, starting at the data's own origin.
                float fZValue = lorderiaLogo.Location.Z;
                float[] fCbnData = lorderiaLogo.CbnData;
                float fCurrX = 0.0f;
                float fCurrY = 0.0f;
                Matrix aTransMatrix = new Matrix();
                // With MatrixOrder.Append each call applies after the earlier ones. Points are
                // first shifted so the lower-left Cbn corner sits at the origin, then scaled,
                // flipped, sheared and rotated, and finally moved to Location.
                aTransMatrix.Translate((-lorderiaLogo.CbnLowerLeftCorner.X),(-lorderiaLogo.CbnLowerLeftCorner.Y), MatrixOrder.Append);
                // A zero Width or Height leaves that axis unscaled instead of collapsing it. For
                // example, a Cbn X range of 0..200 with Width 50 gives an X factor of 0.25, while
                // Width 0 keeps the factor at 1.
                if(lorderiaLogo.Width == 0)
                {
                    aTransMatrix.Scale(1,(lorderiaLogo.Height/(lorderiaLogo.CbnUpperRightCorner.Y -lorderiaLogo.CbnLowerLeftCorner.Y)),MatrixOrder.Append);
                }
                else
                {
                    if(lorderiaLogo.Height == 0)
                    {
                        aTransMatrix.Scale((lorderiaLogo.Width/(lorderiaLogo.CbnUpperRightCorner.X - lorderiaLogo.CbnLowerLeftCorner.X)),1,MatrixOrder.Append);
                    }
                    else
                    {
                        aTransMatrix.Scale((lorderiaLogo.Width/(lorderiaLogo.CbnUpperRightCorner.X - lorderiaLogo.CbnLowerLeftCorner.X)),(lorderiaLogo.Height/(lorderiaLogo.CbnUpperRightCorner.Y - lorderiaLogo.CbnLowerLeftCorner.Y)),MatrixOrder.Append);
                    }
                }
                // Mirrors across the Y axis and shifts back by Width, so an X in 0..Width maps to
                // Width minus X. It follows the scale, so Width is already in output units here.
                if(lorderiaLogo.FlippedHorizontally)
                {
                    aTransMatrix.Scale(-1,1, MatrixOrder.Append);
                    aTransMatrix.Translate(lorderiaLogo.Width,0, MatrixOrder.Append);
                }
                // ItalicAngle and LogoAngle are in radians. Shear takes a slope (the tangent of
                // the angle) and Rotate takes degrees, hence the conversion by 180/pi.
                aTransMatrix.Shear((float)System.Math.Tan(lorderiaLogo.ItalicAngle),0.0f, MatrixOrder.Append);
                aTransMatrix.Rotate(lorderiaLogo.LogoAngle * 180.0f/3.1415927f, MatrixOrder.Append);
                aTransMatrix.Translate(lorderiaLogo.Location.X,lorderiaLogo.Location.Y, MatrixOrder.Append);
                // fError is used below as the allowed sag of arc chords. It is compared with radii
                // measured in the untransformed Cbn space, because arc points are only transformed
                // later in AddCbnPolyline.
                float fError = GetHatchWidthMultiplier(fValue, aTransMatrix);


                // Holds the current run of connected points; the run is handed to AddCbnPolyline
                // and replaced with a new list whenever it ends.
                List<Shapes.LorderiaPoint> listLorderiaPoints = new List<Shapes.LorderiaPoint>();
                // Records are read three floats at a time: a code followed by an X and a Y offset.
                // The arc record is longer and skips two extra values further down.
                for(int i = 0; i < fCbnData.Length; i += 3)
                {
                    // Code 41 extends the run by the offset. If the run is empty, its first point
                    // is the current position, so a run always starts where the previous movement
                    // ended.
                    if(fCbnData[i] == 41)
                    {
                        if(listLorderiaPoints.Count == 0)
                        {
                            listLorderiaPoints.Add(new Shapes.LorderiaPoint(fCurrX,fCurrY,fZValue));
                        }
                        fCurrX += fCbnData[i + 1];
                        fCurrY += fCbnData[i + 2];
                        listLorderiaPoints.Add(new Shapes.LorderiaPoint(fCurrX,fCurrY,fZValue));
                    }
                    else
                    {
                        // Code 40 moves the current position without adding points. A nonzero move
                        // ends the current run, while a zero move leaves it open so later points
                        // keep joining it.
                        if(fCbnData[i] == 40)
                        {
                            fCurrX += fCbnData[i + 1];
                            fCurrY += fCbnData[i + 2];
                            if((fCbnData[i + 1] != 0) || (fCbnData[i + 2] != 0))
                            {
                                AddCbnPolyline(listLorderiaPoints, aTransMatrix, fValue, shapeExplode);
                                listLorderiaPoints = new List<Shapes.LorderiaPoint>();
                            }
                        }
                        else
                        {
                            // The open run is flushed first, so the arc becomes a polyline of its
                            // own and drawing afterwards starts a fresh run.
                            if(fCbnData[i] == 42)
                            {
                                AddCbnPolyline(listLorderiaPoints, aTransMatrix, fValue, shapeExplode);
                                listLorderiaPoints = new List<Shapes.LorderiaPoint>();
                                // The arc is built from the current position before that position
                                // is advanced by the record's end offset.
                                Shapes.LorderiaEllipticalArc anLorderiaEllipticalArc = LogoUtil.ArcFromCbn(fCurrX,fCurrY,fCbnData[i + 1],fCbnData[i + 2],fCbnData[i + 3],fCbnData[i + 4]);
                                fCurrX += fCbnData[i + 1];
                                fCurrY += fCbnData[i + 2];
                                // A null arc or a zero sweep adds nothing, but the position has
                                // still been advanced.
                                if((anLorderiaEllipticalArc != null) && (anLorderiaEllipticalArc.SweepAngle != 0))
                                {
                                    float fMajorLength = anLorderiaEllipticalArc.MajorLength;
                                    // Points are placed on a circle of radius MajorLength around
                                    // CenterPoint, so that same length serves as the radius in the
                                    // step calculation.
                                    float fMinorLength = fMajorLength;
                                    float fIncrement;
                                    // A step angle of 2·acos(1 − e/r) keeps each chord within e of
                                    // the arc. For example, r = 10 and fError = 0.1 give
                                    // 2·acos(0.99) ≈ 0.283 rad. Otherwise the sweep is split into
                                    // six equal steps.
                                    if(fError < 0.1339f*fMinorLength)
                                    {
                                        fIncrement = 2*(float)System.Math.Acos(1-fError/fMinorLength);
                                    }
                                    else
                                    {
                                        fIncrement = System.Math.Abs(anLorderiaEllipticalArc.SweepAngle)/6.0f;
                                    }
                                    // A zero step would never advance the sampling loops below.
                                    if(fIncrement == 0)
                                    {
                                        fIncrement = 0.0001f;
                                    }
                                    float fAngle = anLorderiaEllipticalArc.StartAngle;
                                    List<Shapes.LorderiaPoint> LorderiaPoints = new List<Shapes.LorderiaPoint>();
                                    // Samples from StartAngle toward StartAngle + SweepAngle in
                                    // steps of fIncrement, then always appends the exact end
                                    // point. For example, start 0, sweep 1.0 and step 0.3 give
                                    // angles 0, 0.3, 0.6, 0.9 and 1.0.
                                    if(anLorderiaEllipticalArc.SweepAngle > 0)
                                    {
                                        float fFinalAngle = anLorderiaEllipticalArc.StartAngle + anLorderiaEllipticalArc.SweepAngle;
                                        while(fAngle < fFinalAngle)
                                        {
                                            Shapes.LorderiaPoint aLorderiaPoint = new Shapes.LorderiaPoint(fMajorLength*(float)System.Math.Cos(fAngle),fMajorLength*(float)System.Math.Sin(fAngle),anLorderiaEllipticalArc.CenterPoint.Z);
                                            aLorderiaPoint.Move(anLorderiaEllipticalArc.CenterPoint.X,anLorderiaEllipticalArc.CenterPoint.Y);
                                            LorderiaPoints.Add(aLorderiaPoint);
                                            fAngle += fIncrement;
                                        }
                                        Shapes.LorderiaPoint aEndPoint = new Shapes.LorderiaPoint(fMajorLength*(float)System.Math.Cos(fFinalAngle),fMajorLength*(float)System.Math.Sin(fFinalAngle),anLorderiaEllipticalArc.CenterPoint.Z);
                                        aEndPoint.Move(anLorderiaEllipticalArc.CenterPoint.X,anLorderiaEllipticalArc.CenterPoint.Y);
                                        LorderiaPoints.Add(aEndPoint);
                                    }
                                    else
                                    {
                                        // For a negative sweep the same sampling walks the angle
                                        // downward until it passes the final angle.
                                        float fFinalAngle = anLorderiaEllipticalArc.StartAngle + anLorderiaEllipticalArc.SweepAngle;
                                        while(fAngle > fFinalAngle)
                                        {
                                            Shapes.LorderiaPoint aLorderiaPoint = new Shapes.LorderiaPoint(fMajorLength*(float)System.Math.Cos(fAngle),fMajorLength*(float)System.Math.Sin(fAngle),anLorderiaEllipticalArc.CenterPoint.Z);
                                            aLorderiaPoint.Move(anLorderiaEllipticalArc.CenterPoint.X,anLorderiaEllipticalArc.CenterPoint.Y);
                                            LorderiaPoints.Add(aLorderiaPoint);
                                            fAngle -= fIncrement;
                                        }
                                        Shapes.LorderiaPoint aEndPoint = new Shapes.LorderiaPoint(fMajorLength*(float)System.Math.Cos(fFinalAngle),fMajorLength*(float)System.Math.Sin(fFinalAngle),anLorderiaEllipticalArc.CenterPoint.Z);
                                        aEndPoint.Move(anLorderiaEllipticalArc.CenterPoint.X,anLorderiaEllipticalArc.CenterPoint.Y);
                                        LorderiaPoints.Add(aEndPoint);
                                    }
                                    // The arc's points go through the same transform,
                                    // simplification and duplicate removal as straight runs.
                                    AddCbnPolyline(LorderiaPoints, aTransMatrix, fValue, shapeExplode);
                                }
                                // Together with the loop's step of 3, this skips the two extra
                                // values of the five-float arc record.
                                i += 2;
                            }
                        }
                    }
                }
                // This flushes the last open run. Empty runs and single-point runs are dropped by
                // AddCbnPolyline.
                AddCbnPolyline(listLorderiaPoints, aTransMatrix, fValue, shapeExplode);
                // True means the logo data was processed, even if no polyline resulted.
                return true;
            }
            return false;
        }
        /// <summary>
        /// Turns one run of points in Cbn space into a polyline. Fewer than two points add nothing;
        /// otherwise the points are transformed by aMaxtrix, simplified with tolerance fValue, and
        /// consecutive vertices with equal X and Y are collapsed. The polyline is added to
        /// ResultShapes only if at least two distinct vertices remain.
        /// </summary>
        private static void AddCbnPolyline(List<Shapes.LorderiaPoint> listLorderiaPoint, Matrix aMaxtrix, float fValue, ShapeExplodeResult shapeExplode)
        {
            if(listLorderiaPoint.Count >= 2) 
            {
                Shapes.LorderiaPolyline aLorderiaPolyline = (Shapes.LorderiaPolyline)ShapeFactory.CreateShape(Shapes.LorderiaShapeType.Polyline);
                Shapes.LorderiaPoint[] aLorderiaPoints = listLorderiaPoint.ToArray();
                // The transform runs on the array built from the run; the list filled from that
                // array is what SimplifyPolyline receives, and its contents are used afterwards as
                // the simplified points.
                PointUtil.TransformPoints(aMaxtrix, aLorderiaPoints);
                List<Shapes.LorderiaPoint> listTransformed = new List<Shapes.LorderiaPoint>();
                listTransformed.AddRange(aLorderiaPoints);
                PolylineSimplifier.SimplifyPolyline(listTransformed, fValue);
                aLorderiaPolyline.Vertices.Add((listTransformed[0]));
                for(int i = 1; i < listTransformed.Count; ++ i)
                {
                    // Compares with the last kept vertex rather than the previous input point, so
                    // a series of identical points collapses to one.
                    if(!listTransformed[i].EqualXY(aLorderiaPolyline.Vertices[aLorderiaPolyline.Vertices.Count - 1]))
                    {
                        aLorderiaPolyline.Vertices.Add((listTransformed[i]));
                    }
                }
                if(aLorderiaPolyline.Vertices.Count > 1)
                {
                    shapeExplode.ResultShapes.Add(aLorderiaPolyline);
                }
            }
        }

        /// <summary>
        /// Converts a simple text's loaded glyph data into shapes in drawing coordinates and sorts
        /// them by type. Every shape gets the text's Z, shape types not listed in the switch are
        /// skipped, and true is returned regardless.
        /// </summary>
        private static bool ExplodeSimpleTextToPolylines(Shapes.LorderiaSimpleText lorderiaSimpleText, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            float fZ = lorderiaSimpleText.Location.Z;
            Matrix aTransMatrix = new Matrix();
            // Dividing by TextNativeMethods.IntegerScale brings the integer glyph data to the
            // text's scale. Shear, rotation (radians converted to degrees) and translation to
            // Location are then appended.
            aTransMatrix.Scale(lorderiaSimpleText.ScaleX / TextNativeMethods.IntegerScale,lorderiaSimpleText.ScaleY / TextNativeMethods.IntegerScale,MatrixOrder.Append);
            aTransMatrix.Shear((float)System.Math.Tan(lorderiaSimpleText.ItalicAngle),0.0f,MatrixOrder.Append);
            aTransMatrix.Rotate(lorderiaSimpleText.TextAngle * 180.0f/3.1415927f,MatrixOrder.Append);
            aTransMatrix.Translate(lorderiaSimpleText.Location.X,lorderiaSimpleText.Location.Y,MatrixOrder.Append);
            int[] loadedData = lorderiaSimpleText.GetLoadedData();
            List<Shapes.LorderiaShape> shapesConverted = LogoUtil.ConvertCbnToShapes(loadedData, aTransMatrix);
            // The matrix is disposed as soon as ConvertCbnToShapes has used it; the per-shape loop
            // does not need it.
            aTransMatrix.Dispose();
            for(int i = 0; i < shapesConverted.Count; i++)
            {
                switch(shapesConverted[i].ShapeType)
                {
                    // Dots cannot become polylines. A clone always goes to
                    // ResultShapesNotMatchingDestinationTypes, and a second clone goes to
                    // ResultShapes only when bIncludeNotMatching is set, so the two lists never
                    // share an object.
                    case Shapes.LorderiaShapeType.Dot:

                        ((Shapes.LorderiaDot)shapesConverted[i]).Z = fZ;
                        shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(shapesConverted[i].Clone());
                        if(bIncludeNotMatching)
                        {
                            shapeExplode.ResultShapes.Add(shapesConverted[i].Clone());
                        }
                        break;
                    case Shapes.LorderiaShapeType.Polyline:
                        SetPolylineZ((Shapes.LorderiaPolyline)shapesConverted[i],fZ);
                        shapeExplode.ResultShapes.Add(shapesConverted[i]);
                        break;
                    // Arcs are flattened into polylines with tolerance fValue. Lines go through
                    // AddLineAsPolyline.
                    case Shapes.LorderiaShapeType.EllipticalArc:
                        ((Shapes.LorderiaEllipticalArc)shapesConverted[i]).CenterPoint.Z = fZ;
                        SampleArcToPolyline((Shapes.LorderiaEllipticalArc)shapesConverted[i],shapeExplode.ResultShapes,fValue);
                        break;
                    case Shapes.LorderiaShapeType.Line:
                        SetLineZ((Shapes.LorderiaLine)shapesConverted[i],fZ);   
                        AddLineAsPolyline((Shapes.LorderiaLine)shapesConverted[i],shapeExplode.ResultShapes);
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// 베지어 패스를 점으로 바꾼 뒤 닫힌 LorderiaPolyline로 추가한다.
        /// </summary>
        private static bool AddBezierPathAsPolyline(Shapes.LorderiaBezierPath lorderiaBezierPath,IList<Shapes.LorderiaShape> listLorderiaShape, float fValue)
        {
            // FlattenBezierPath fills the point list from the Bézier path using tolerance fValue.
            List<Shapes.LorderiaPoint> listLorderiaPoint = new List<LorderiaPoint>();

            FlattenBezierPath(lorderiaBezierPath, fValue, listLorderiaPoint);
            // An empty flattening adds nothing, yet true is still returned, which
            // ExplodePathToPolyline counts as a handled segment.
            if(listLorderiaPoint.Count > 0)
            {
                Shapes.LorderiaPolyline anLorderiaPolyline = (Shapes.LorderiaPolyline)ShapeFactory.CreateShape(Shapes.LorderiaShapeType.Polyline);
                anLorderiaPolyline.Vertices.AddRange(listLorderiaPoint);
                listLorderiaShape.Add(anLorderiaPolyline);
                // Closed is set after the add; the list holds the same object, so that polyline
                // still ends up closed.
                anLorderiaPolyline.Closed = true;
            }
            return true;
        }
        /// <summary>
        /// Converts a B-curve path to a closed polyline using the points from
        /// bezierConventToPoints; fValue is not consulted. A null or empty point list returns false
        /// and adds nothing.
        /// </summary>
        private static bool AddBCurvePathAsPolyline(CalvaLio.Shapes.LorderiaBCurvePath lorderiaBezierPath,
            IList<Shapes.LorderiaShape> listLorderiaShape, float fValue)
        {
            List<Shapes.LorderiaPoint> listLorderiaPoint = new List<LorderiaPoint>();
            List<PointF> bezierPointList = lorderiaBezierPath.bezierConventToPoints();
            if (bezierPointList==null || bezierPointList.Count<=0) { return false; }
            for (int i = 0; i < bezierPointList.Count; i++)
            {
                // PointF carries no Z, so the points are built with the two-argument LorderiaPoint
                // constructor.
                listLorderiaPoint.Add(new LorderiaPoint(bezierPointList[i].X, bezierPointList[i].Y));
            }
            if (listLorderiaPoint.Count > 0)
            {
                Shapes.LorderiaPolyline anLorderiaPolyline = (Shapes.LorderiaPolyline)ShapeFactory.CreateShape(Shapes.LorderiaShapeType.Polyline);
                anLorderiaPolyline.Vertices.AddRange(listLorderiaPoint);
                listLorderiaShape.Add(anLorderiaPolyline);
                anLorderiaPolyline.Closed = true;
            }
            return true;

        }
        /// <summary>
        /// Same conversion as ExplodeSimpleTextToPolylines, applied to a LorderiaText. One matrix
        /// is built from ScaleX/ScaleY over IntegerScale, the italic shear, TextAngle and Location.
        /// The glyph shapes then get the text's Z and are sorted by type.
        /// </summary>
        private static bool ExplodeTextToPolylines(Shapes.LorderiaText lorderiaText,ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            float fZ = lorderiaText.Location.Z;
            Matrix aTransMatrix = new Matrix();
            aTransMatrix.Scale(lorderiaText.ScaleX / TextNativeMethods.IntegerScale,lorderiaText.ScaleY / TextNativeMethods.IntegerScale,MatrixOrder.Append);
            aTransMatrix.Shear((float)System.Math.Tan(lorderiaText.ItalicAngle),0.0f,MatrixOrder.Append);
            aTransMatrix.Rotate(lorderiaText.TextAngle * 180.0f/3.1415927f,MatrixOrder.Append);
            aTransMatrix.Translate(lorderiaText.Location.X,lorderiaText.Location.Y,MatrixOrder.Append);

            int[] loadedData = lorderiaText.GetLoadedData();
            List<Shapes.LorderiaShape> shapesConverted = LogoUtil.ConvertCbnToShapes(loadedData, aTransMatrix);
            aTransMatrix.Dispose();
            // Shape types other than the four below are dropped without being recorded anywhere.
            for(int i = 0; i < shapesConverted.Count; i++)
            {
                switch(shapesConverted[i].ShapeType)
                {
                    case Shapes.LorderiaShapeType.Dot:

                        ((Shapes.LorderiaDot)shapesConverted[i]).Z = fZ;
                        shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(shapesConverted[i].Clone());
                        if(bIncludeNotMatching)
                        {
                            shapeExplode.ResultShapes.Add(shapesConverted[i].Clone());
                        }
                        break;
                    case Shapes.LorderiaShapeType.Polyline:
                        SetPolylineZ((Shapes.LorderiaPolyline)shapesConverted[i],fZ);
                        shapeExplode.ResultShapes.Add(shapesConverted[i]);
                        break;
                    case Shapes.LorderiaShapeType.EllipticalArc:
                        ((Shapes.LorderiaEllipticalArc)shapesConverted[i]).CenterPoint.Z = fZ;
                        SampleArcToPolyline((Shapes.LorderiaEllipticalArc)shapesConverted[i],shapeExplode.ResultShapes,fValue);
                        break;
                    case Shapes.LorderiaShapeType.Line:
                        SetLineZ((Shapes.LorderiaLine)shapesConverted[i],fZ);   
                        AddLineAsPolyline((Shapes.LorderiaLine)shapesConverted[i],shapeExplode.ResultShapes);
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// Like the text routines, but the matrix has no translation and every shape gets Z = 0.
        /// The glyph shapes therefore stay placed relative to the origin in the text's scaled,
        /// sheared and rotated frame.
        /// </summary>
        private static bool ExplodePathTextToPolylines(Shapes.LorderiaPathText lorderiaPathText,ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            float fZ = 0.0f;
            Matrix aTransMatrix = new Matrix();
            aTransMatrix.Scale(lorderiaPathText.ScaleX / TextNativeMethods.IntegerScale,lorderiaPathText.ScaleY / TextNativeMethods.IntegerScale,MatrixOrder.Append);
            aTransMatrix.Shear((float)System.Math.Tan(lorderiaPathText.ItalicAngle),0.0f,MatrixOrder.Append);
            aTransMatrix.Rotate(lorderiaPathText.TextAngle * 180.0f/3.1415927f,MatrixOrder.Append);
            int[] loadedData = lorderiaPathText.GetLoadedData();
            List<Shapes.LorderiaShape> shapesConverted = LogoUtil.ConvertCbnToShapes(loadedData, aTransMatrix);
            aTransMatrix.Dispose();
            for(int i = 0; i < shapesConverted.Count; i++)
            {
                switch(shapesConverted[i].ShapeType)
                {
                    case Shapes.LorderiaShapeType.Dot:

                        ((Shapes.LorderiaDot)shapesConverted[i]).Z = fZ;
                        shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(shapesConverted[i].Clone());
                        if(bIncludeNotMatching)
                        {
                            shapeExplode.ResultShapes.Add(shapesConverted[i].Clone());
                        }
                        break;
                    case Shapes.LorderiaShapeType.Polyline:
                        SetPolylineZ((Shapes.LorderiaPolyline)shapesConverted[i],fZ);

                        shapeExplode.ResultShapes.Add(shapesConverted[i]);
                        break;
                    case Shapes.LorderiaShapeType.EllipticalArc:
                        ((Shapes.LorderiaEllipticalArc)shapesConverted[i]).CenterPoint.Z = fZ;
                        SampleArcToPolyline((Shapes.LorderiaEllipticalArc)shapesConverted[i],shapeExplode.ResultShapes,fValue);
                        break;
                    case Shapes.LorderiaShapeType.Line:
                        SetLineZ((Shapes.LorderiaLine)shapesConverted[i],fZ);   
                        AddLineAsPolyline((Shapes.LorderiaLine)shapesConverted[i],shapeExplode.ResultShapes);
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// Splits the path with ExplodePathToShapes and joins, in order, the vertices of its
        /// polyline, flattened arc and flattened Bézier segments into a single polyline. Points at
        /// segment joins are not merged, so a shared end point can appear twice.
        /// </summary>
        private static bool ExplodePathToPolyline(Shapes.LorderiaPath lorderiaPath,ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {

            List<Shapes.LorderiaShape> shapes = ExplodePathToShapes(lorderiaPath);
            List<Shapes.LorderiaPoint> aPointList = new List<Shapes.LorderiaPoint>();
            // A scratch list reused for each arc or Bézier segment and cleared before each use.
            List<Shapes.LorderiaShape> aShapeList = new List<Shapes.LorderiaShape>();
            bool bExploded = false;
            // Starts from the path's Closed flag and is cleared once any segment cannot be turned
            // into points, since the merged polyline would then have a gap.
            bool bClosed = lorderiaPath.Closed;
            foreach(Shapes.LorderiaShape aShape in shapes)
            {
                bExploded = false;
                switch(aShape.ShapeType)
                {
                    case Shapes.LorderiaShapeType.Polyline:
                        if(aShape != null)
                        {
                            bExploded = true;
                            aPointList.AddRange(((Shapes.LorderiaPolyline)aShape).Vertices);
                        }
                        break;
                    case Shapes.LorderiaShapeType.EllipticalArc:
                        aShapeList.Clear();
                        bExploded = SampleArcToPolyline((Shapes.LorderiaEllipticalArc)aShape, aShapeList, fValue);
                        for(int i = 0; i < aShapeList.Count; i++)
                        {
                            Shapes.LorderiaPolyline anLorderiaPolyline = aShapeList[i] as Shapes.LorderiaPolyline;
                            if(anLorderiaPolyline != null)
                            {
                                aPointList.AddRange(anLorderiaPolyline.Vertices);
                            }
                        }
                        break;
                    case Shapes.LorderiaShapeType.BezierPath:
                        aShapeList.Clear();
                        bExploded = AddBezierPathAsPolyline((Shapes.LorderiaBezierPath)aShape, aShapeList, fValue);
                        for(int i = 0; i < aShapeList.Count; i++)
                        {
                            Shapes.LorderiaPolyline anLorderiaPolyline = aShapeList[i] as Shapes.LorderiaPolyline;
                            if(anLorderiaPolyline != null)
                            {
                                aPointList.AddRange(anLorderiaPolyline.Vertices);
                            }
                        }
                        break;
                }
                // Segment types not handled by the switch, and arcs for which SampleArcToPolyline
                // returns false, are passed through as clones.
                if(!bExploded)
                {
                    shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(aShape.Clone());
                    if(bIncludeNotMatching)
                    {
                        shapeExplode.ResultShapes.Add(aShape.Clone());
                    }
                    bClosed = false;
                }
            }
            // A path whose segments were all unsupported produces no polyline, yet true is
            // returned.
            if(aPointList.Count > 0)
            {
                Shapes.LorderiaPolyline anLorderiaPolyLine = (Shapes.LorderiaPolyline)ShapeFactory.CreateShape(Shapes.LorderiaShapeType.Polyline);
                // The point list is assigned directly as the vertex list rather than copied.
                anLorderiaPolyLine.Vertices = aPointList;
                if(bClosed)
                {
                    anLorderiaPolyLine.Closed = true;
                }
                shapeExplode.ResultShapes.Add(anLorderiaPolyLine);
            }
            return true;
        }
        /// <summary>
        /// Builds one open polyline at the spiral's center Z from SampleSpiral's flat list of
        /// alternating X and Y values. When Outwards is set the sampled order is kept; otherwise
        /// the pairs are taken in reverse. With ReturnToStart a second pass runs the other way, so
        /// samples A, B, C with Outwards set give A, B, C, C, B, A.
        /// </summary>
        private static bool ExplodeSpiralToPolyline(Shapes.LorderiaSpiral lorderiaSpiral, ShapeExplodeResult shapeExplode, float fValue)
        {
            List<float> listPoints = SampleSpiral(lorderiaSpiral, fValue);
            Shapes.LorderiaPolyline anLorderiaPolyline = ShapeFactory.CreateShape(Shapes.LorderiaShapeType.Polyline) as Shapes.LorderiaPolyline;
            bool bOutwards = lorderiaSpiral.Outwards;
            for( int pass = 0; pass < 2; ++pass)
            {
                if(bOutwards)
                {
                    for(int i = 0; i < listPoints.Count; i += 2)
                    {
                        Shapes.LorderiaPoint aLorderiaPoint = new Shapes.LorderiaPoint(listPoints[i],listPoints[i + 1],lorderiaSpiral.CenterPoint.Z);
                        anLorderiaPolyline.Vertices.Add(aLorderiaPoint);
                    }
                }
                else
                {
                    // Starts at the last X index (Count − 2) and steps back two floats per point.
                    for(int i = listPoints.Count - 2; i >= 0; i -= 2)
                    {
                        Shapes.LorderiaPoint aLorderiaPoint = new Shapes.LorderiaPoint(listPoints[i],listPoints[i + 1],lorderiaSpiral.CenterPoint.Z);
                        anLorderiaPolyline.Vertices.Add(aLorderiaPoint);
                    }
                }
                if(!lorderiaSpiral.ReturnToStart)
                {
                    break;
                }
                // The second pass runs opposite to Outwards; the loop then ends because pass
                // reaches 2.
                bOutwards = !lorderiaSpiral.Outwards;
            }
            anLorderiaPolyline.Closed = false;
            shapeExplode.ResultShapes.Add(anLorderiaPolyline);
            return true;
        }
        /// <summary>
        /// Builds barcode output from BarcodeData.FilledData, a flat list of X,Y values mapped
        /// through GetBarcodeMatrix. Fewer than two points give false and add nothing.
        /// </summary>
        private static bool ExplodeBarcodeToPolylines(Shapes.LorderiaBarcode lorderiaBarcode,ShapeExplodeResult shapeExplode, bool bIncludeNotMatching)
        {
            float fZ = lorderiaBarcode.Location.Z;
            bool bResult = false;
            Matrix aTransMatrix = GetBarcodeMatrix(lorderiaBarcode);
            Lorderia.Framework.Barcode.BarcodeData aBarcodeData = lorderiaBarcode.GetBarcodeData();
            float[] fFilledData = aBarcodeData.FilledData;
            List<PointF> listPointF = new List<PointF>();

            for(int i = 0; i < fFilledData.Length; i += 2)
            {
                listPointF.Add(new PointF(fFilledData[i],fFilledData[i + 1]));
            }
            PointF[] aPointF = new PointF[listPointF.Count];
            listPointF.CopyTo(aPointF);
            // The matrix is applied to all points in one call and disposed immediately after.
            aTransMatrix.TransformPoints(aPointF);
            aTransMatrix.Dispose();
            if(aPointF.Length > 1)
            {
                // In CellAsDot mode each point becomes a dot. A clone is always recorded as not
                // matching, and the dot itself joins ResultShapes only when bIncludeNotMatching is
                // set.
                if(aBarcodeData.FilledDataType == BarcodeFilledDataType.CellAsDot)
                {
                    bResult = true;
                    for(int i = 0; i < aPointF.Length; ++i)
                    {
                        Shapes.LorderiaDot aLorderiaDot = (Shapes.LorderiaDot)ShapeFactory.CreateShape(Shapes.LorderiaShapeType.Dot);
                        aLorderiaDot.X = aPointF[i].X;
                        aLorderiaDot.Y = aPointF[i].Y;
                        aLorderiaDot.Z = fZ;
                        shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(aLorderiaDot.Clone());
                        if(bIncludeNotMatching)
                        {
                            shapeExplode.ResultShapes.Add(aLorderiaDot);
                        }
                    }
                }
                else
                {
                    // Otherwise consecutive points pair up as two-point polylines. For example,
                    // five points give segments 0–1 and 2–3, and the fifth point is unused.
                    bResult = true;
                    List<Shapes.LorderiaPoint> listPoint = new List<Shapes.LorderiaPoint>();


                    for(int i = 1; i < aPointF.Length; i += 2)
                    {
                        listPoint = new List<Shapes.LorderiaPoint>();
                        listPoint.Add(new Shapes.LorderiaPoint(aPointF[i - 1].X,aPointF[i - 1].Y,fZ));
                        listPoint.Add(new Shapes.LorderiaPoint(aPointF[i].X,aPointF[i].Y,fZ));
                        
                        Shapes.LorderiaPolyline anLorderiaPolyline = (Shapes.LorderiaPolyline)ShapeFactory.CreateShape(Shapes.LorderiaShapeType.Polyline);
                        anLorderiaPolyline.Vertices = listPoint;
                        shapeExplode.ResultShapes.Add(anLorderiaPolyline);
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Passes the shape to the routine for its type and returns that routine's result. Dot and
        /// Line, circular arcs and types missing from the switch return false with nothing added
        /// here.
        /// </summary>
        private static bool ExplodeShapeToLinesAndArcs(Shapes.LorderiaShape lorderiaShape,ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            switch(lorderiaShape.ShapeType)
            {
                case Shapes.LorderiaShapeType.Dot:
                case Shapes.LorderiaShapeType.Line:
                    return false;
                case Shapes.LorderiaShapeType.Polyline:
                    return ExplodeShapePolyline((Shapes.LorderiaPolyline)lorderiaShape,shapeExplode.ResultShapes);
                case Shapes.LorderiaShapeType.EllipticalArc:
                    Shapes.LorderiaEllipticalArc anLorderiaEllipticalArc = (Shapes.LorderiaEllipticalArc)lorderiaShape;
                    // Only arcs whose minor/major ratio differs from exactly 1.0 go to
                    // ExplodeShapeEllipticalArc; a circular arc returns false.
                    if(anLorderiaEllipticalArc.RatioMinorMajor != 1.0f)
                    {
                        return ExplodeShapeEllipticalArc((Shapes.LorderiaEllipticalArc)lorderiaShape,shapeExplode.ResultShapes,fValue);
                    }
                    return false;
                case Shapes.LorderiaShapeType.Path:
                    return ExplodePathToPolyline((Shapes.LorderiaPath)lorderiaShape,shapeExplode,fValue, bIncludeNotMatching);
                case Shapes.LorderiaShapeType.BezierPath:
                    return AddBezierPathAsPolyline((Shapes.LorderiaBezierPath)lorderiaShape,shapeExplode.ResultShapes,fValue);
                case Shapes.LorderiaShapeType.Group:
                    return ExplodeGroupToLines((Shapes.LorderiaGroup)lorderiaShape,shapeExplode,fValue, bIncludeNotMatching);
                // Text, PathText, SimpleText and Logo go through ExplodeText, ExplodePathText,
                // ExplodeSimpleText and ExplodeLogo, not through the ToPolylines methods above.
                case Shapes.LorderiaShapeType.Text:
                    return ExplodeText((Shapes.LorderiaText)lorderiaShape,shapeExplode, bIncludeNotMatching);    
                case Shapes.LorderiaShapeType.PathText:
                    return ExplodePathText((Shapes.LorderiaPathText)lorderiaShape,shapeExplode, bIncludeNotMatching);
                case Shapes.LorderiaShapeType.Spiral:
                    return ExplodeSpiralToPolyline((Shapes.LorderiaSpiral)lorderiaShape,shapeExplode,fValue);
                case Shapes.LorderiaShapeType.Logo:
                    return ExplodeLogo((Shapes.LorderiaLogo)lorderiaShape,shapeExplode,fValue);
                case Shapes.LorderiaShapeType.Barcode:
                    return ExplodeBarcodeToPolylines((Shapes.LorderiaBarcode)lorderiaShape,shapeExplode, bIncludeNotMatching);
                case Shapes.LorderiaShapeType.Hatch:
                    return ExplodeHatch((Shapes.LorderiaHatch)lorderiaShape,shapeExplode,fValue);
                case Shapes.LorderiaShapeType.RectangularArray:
                    return ExplodeRectangularArrayToLines((Shapes.LorderiaRectangularArray)lorderiaShape,shapeExplode,fValue, bIncludeNotMatching);
                case Shapes.LorderiaShapeType.PolarArray:
                    return ExplodePolarArrayToLines((Shapes.LorderiaPolarArray)lorderiaShape,shapeExplode,fValue, bIncludeNotMatching);     
                case Shapes.LorderiaShapeType.SimpleText:
                    return ExplodeSimpleText((Shapes.LorderiaSimpleText)lorderiaShape,shapeExplode, bIncludeNotMatching);
            }
            return false;
        }
    }
}
