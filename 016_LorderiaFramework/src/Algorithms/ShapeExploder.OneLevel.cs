/*
 * Explodes one shape by one level. The second Explode overload switches on ShapeType and hands the
 * shape to a routine for that type, which appends simpler shapes to a ShapeExplodeResult or to its
 * ResultShapes list, and the bool result tells the caller whether anything was exploded. Path text
 * is turned into shapes through a scale, shear and rotate matrix, with Z flattened to zero.
 * Barcode point lists are split into separate polylines wherever a pair of consecutive points is
 * not coincident. Groups and paths are deep-cloned before being added, while array shapes add
 * their exploded shapes directly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using Lorderia.Framework;
using Lorderia.Framework.Native;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Algorithms
{
    public sealed partial class ShapeExploder
    {
        #region Private Methods
        /// <summary>
        /// Converts path text into dots, polylines, arcs and lines, then flattens each onto Z = 0.
        /// </summary>
        private static bool Explode(Shapes.LorderiaPathText lorderiaPathText, ShapeExplodeResult des, bool isDestinationPathText)
        {
            float z = 0.0f;
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            // With Append order the transform is applied as scale, then shear, then rotate;
            // dividing by IntegerScale turns the stored integer scales into plain factors.
            matrix.Scale((float)(lorderiaPathText.ScaleX / TextNativeMethods.IntegerScale), (float)(lorderiaPathText.ScaleY / TextNativeMethods.IntegerScale), System.Drawing.Drawing2D.MatrixOrder.Append);
            // A horizontal shear of tan(ItalicAngle) slants glyphs; the angle is in radians, so 0
            // gives no slant.
            matrix.Shear((float)Math.Tan(lorderiaPathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
            // Matrix.Rotate expects degrees, so the radian TextAngle is converted, e.g. PI/2
            // becomes 90.
            matrix.Rotate(lorderiaPathText.TextAngle * 180.0f / (float)Math.PI, System.Drawing.Drawing2D.MatrixOrder.Append);
            int[] cbnShape = lorderiaPathText.GetLoadedData();
            List<Shapes.LorderiaShape> shapeCollection = LogoUtil.ConvertCbnToShapes(cbnShape, matrix);
            // In this method the matrix is used only by the conversion call, so its GDI+ resources
            // are released right after it.
            matrix.Dispose();
            for (int i = 0; i < shapeCollection.Count; i++)
            {
                // Converted shapes of any type other than these four are dropped without notice.
                switch (shapeCollection[i].ShapeType)
                {
                    case LorderiaShapeType.Dot:
                        LorderiaDot dot = (LorderiaDot)shapeCollection[i];
                        dot.Z = z;
                        // Every dot goes to the non-matching list, and also to ResultShapes when
                        // the destination is path text; cloning gives each list its own object.
                        des.ResultShapesNotMatchingDestinationTypes.Add(dot.Clone());
                        if (isDestinationPathText) des.ResultShapes.Add(dot.Clone());
                        break;
                    case LorderiaShapeType.Polyline:
                        SetPolylineZ((Shapes.LorderiaPolyline)shapeCollection[i], z);
                        // Polylines, arcs and lines are added as the converted objects themselves,
                        // without cloning.
                        des.ResultShapes.Add((Shapes.LorderiaPolyline)shapeCollection[i]);
                        break;
                    case LorderiaShapeType.EllipticalArc:
                        ((Shapes.LorderiaEllipticalArc)shapeCollection[i]).CenterPoint.Z = z;
                        des.ResultShapes.Add((Shapes.LorderiaEllipticalArc)shapeCollection[i]);
                        break;
                    case LorderiaShapeType.Line:
                        SetLineZ((Shapes.LorderiaLine)shapeCollection[i], z);
                        des.ResultShapes.Add((Shapes.LorderiaLine)shapeCollection[i]);
                        break;
                }
            }
            // Returns true even if the conversion produced no shapes.
            return true;
        }
        private static bool ExplodeDotBarCode(Lorderia.Framework.Shapes.LorderiaBarcode etlbarcode, ShapeExplodeResult des)
        {
            try
            {
                // The list holds a start point, then pairs of points, then an end point. In each
                // pair, coincident points continue the current polyline, and distinct points end
                // it and start a new one. Example: [A, B, B', C, D, E] gives the polylines [A, B,
                // C] and [D, E].
                List<System.Drawing.PointF> listPoint = etlbarcode.m_PointFList;
                // A null list means nothing to explode; an empty list throws on index 0, which the
                // catch turns into false.
                if (listPoint == null) { return false; }
                float x1, y1, x2, y2;
                List<Lorderia.Framework.Shapes.LorderiaPoint> list_pt = new List<LorderiaPoint>();
                list_pt.Add(new LorderiaPoint(listPoint[0].X, listPoint[0].Y, 0.0f));
                // Stepping by two while i < Count - 1 keeps i + 1 in range.
                for (int i = 1; i < listPoint.Count - 1; i += 2)
                {
                    x1 = listPoint[i].X;
                    y1 = listPoint[i].Y;
                    x2 = listPoint[i + 1].X;
                    y2 = listPoint[i + 1].Y;
                    // Coordinates within 1E-3 on both axes count as the same spot.
                    if (Math.Abs(x1 - x2) < 1E-3 && Math.Abs(y1 - y2) < 1E-3)//两点坐标差很小
                    {
                        list_pt.Add(new LorderiaPoint(x1, y1, 0.0f));
                    }
                    else
                    {
                        list_pt.Add(new LorderiaPoint(x1, y1, 0.0f));
                        AddPointsAsPolyline(list_pt, des);
                        list_pt = new List<LorderiaPoint>();
                        list_pt.Add(new LorderiaPoint(x2, y2, 0.0f));
                    }
                }
                list_pt.Add(new LorderiaPoint(listPoint[listPoint.Count - 1].X, listPoint[listPoint.Count - 1].Y, 0.0f)); //最后一个移动坐标
                AddPointsAsPolyline(list_pt, des);
            }
            catch (System.Exception)
            {
                // Any exception gives false, but polylines already passed to AddPointsAsPolyline
                // are not removed from des.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true if the shape was broken into simpler shapes, false for shapes that are
        /// already primitive and for types not listed.
        /// </summary>
        private static bool Explode(Shapes.LorderiaShape lorderiaShape, ShapeExplodeResult des, float fValue, bool isDestinationPathText)
        {
            switch (lorderiaShape.ShapeType)
            {
                // Dots and lines cannot be split further, so they report no explosion.
                case LorderiaShapeType.Dot:
                case LorderiaShapeType.Line:
                    return false;

                case LorderiaShapeType.Polyline:
                    return ExplodeShapePolyline((Shapes.LorderiaPolyline)lorderiaShape, des.ResultShapes);

                case LorderiaShapeType.EllipticalArc:
                    return ExplodeShapeEllipticalArc((Shapes.LorderiaEllipticalArc)lorderiaShape, des.ResultShapes, fValue);

                case LorderiaShapeType.Path:
                    return Explode((Shapes.LorderiaPath)lorderiaShape, des.ResultShapes);

                case LorderiaShapeType.BezierPath:
                    return ExplodeShapeBezierPath((Shapes.LorderiaBezierPath)lorderiaShape, des.ResultShapes, fValue);

                case LorderiaShapeType.BCurvePath:
                    return AddBCurvePathAsPolyline((CalvaLio.Shapes.LorderiaBCurvePath)lorderiaShape, des.ResultShapes, fValue);

                case LorderiaShapeType.Group:
                    return Explode((LorderiaGroup)lorderiaShape, des.ResultShapes, fValue);

                case LorderiaShapeType.Logo:
                    return ExplodeLogo((LorderiaLogo)lorderiaShape, des, fValue);

                // Text and SimpleText both go through the simple text explosion.
                case LorderiaShapeType.Text:
                case LorderiaShapeType.SimpleText:
                    return ExplodeSimpleText((Shapes.LorderiaSimpleText)lorderiaShape, des, isDestinationPathText);

                case LorderiaShapeType.PathText:
                    return Explode((LorderiaPathText)lorderiaShape, des, isDestinationPathText);

                case LorderiaShapeType.Spiral:
                    return ExplodeSpiralToPolyline((LorderiaSpiral)lorderiaShape, des, fValue);

                case LorderiaShapeType.Barcode:
                    return ExplodeDotBarCode((Lorderia.Framework.Shapes.LorderiaBarcode)lorderiaShape, des);

                case LorderiaShapeType.Hatch:
                    return Explode((Shapes.LorderiaHatch)lorderiaShape, des, fValue);

                case LorderiaShapeType.RectangularArray:
                    return Explode((Shapes.LorderiaRectangularArray)lorderiaShape, des.ResultShapes, fValue);

                case LorderiaShapeType.PolarArray:
                    return Explode((Shapes.LorderiaPolarArray)lorderiaShape, des.ResultShapes, fValue);
                // Grid shapes are exploded as polylines.
                case LorderiaShapeType.TalsaRa_GridShape:
                    return ExplodeShapePolyline((Shapes.LorderiaPolyline)lorderiaShape, des.ResultShapes);
            }
            return false;
        }

        //分解组
        private static bool Explode(LorderiaGroup LorderiaGroup, IList<Shapes.LorderiaShape> ShapeCollection, float fValue)
        {
            // Deep cloning keeps the exploded shapes from sharing objects with the group's own
            // list.
            AddShapes(Util.ShapeUtil.CreateDeepClone(LorderiaGroup.ShapeList), ShapeCollection);
            return true;
        }
        //分解阵列
        private static bool Explode(Shapes.LorderiaRectangularArray RectArray, IList<Shapes.LorderiaShape> listLorderiaShape, float fValue)
        {
            // The array's precomputed shapes are added as they are, without cloning.
            AddShapes(RectArray.ExplodedArrayShapes, listLorderiaShape);
            return true;
        }

        private static bool Explode(Shapes.LorderiaPolarArray PolarArray, IList<Shapes.LorderiaShape> ListLorderiaShape, float fValue)
        {
            AddShapes(PolarArray.ExplodedArrayShapes, ListLorderiaShape);
            return true;
        }

        private static bool Explode(Shapes.LorderiaHatch etlhatch, ShapeExplodeResult des, float fValue)
        {
            // The hatch's loaded float data is decoded into polylines and arcs, using fValue.
            float[] data = etlhatch.GetLoadedData();
            DecodeHatchDataToPolylinesAndArcs(data, des.ResultShapes, fValue);
            return true;
        }

        private static bool Explode(Shapes.LorderiaPath lorderiaPath, IList<Shapes.LorderiaShape> ListShape)
        {
            // The path is first expanded into shapes, and copies are added so that ListShape does
            // not share objects with the expansion.
            List<Shapes.LorderiaShape> ShapeCollection = ExplodePathToShapes(lorderiaPath);
            AddShapes(Util.ShapeUtil.CreateDeepClone(ShapeCollection), ListShape);
            return true;
        }

        #endregion
    }
}
