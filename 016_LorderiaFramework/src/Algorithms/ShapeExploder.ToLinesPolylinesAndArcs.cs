/*
 * Breaks composite shapes into lines, polylines and elliptical arcs and collects them in a
 * ShapeExplodeResult. Converted shapes go to ResultShapes. Children that cannot be converted go to
 * ResultShapesNotMatchingDestinationTypes, and also to ResultShapes when bIncludeNotMatching is
 * true. ExplodeShapeToLinesPolylinesAndArcs dispatches a top-level shape by ShapeType, while
 * groups, arrays and paths feed each child through ExplodeChildToLinesPolylinesAndArcs, which can
 * call back into those container handlers, so nesting is followed recursively. Hatch and logo data
 * are float opcode streams read with a running cursor, and text is rebuilt either from paired
 * vertices or from loaded glyph data placed by a Matrix.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using System.Collections;
using System.Drawing.Drawing2D;
using Lorderia.Framework.Native;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;
using LORDERIA.ObjectLibrary;
namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// 内含对图形的炸开操作
    /// 需要进行炸开操作的图形，应加入这个类
    /// </summary>
    public sealed partial class ShapeExploder
    {
        #region 分解操作
        #region ExplodeShapeToLinesPolylinesAndArcs(对父容器的分解) big match

        /// <summary>
        /// 对父容器图形进行分解
        /// </summary>
        /// <param name="lorderiaShape"></param>
        /// <param name="shapeExplode"></param>
        /// <param name="fValue"></param>
        /// <param name="bIncludeNotMatching"></param>
        /// <returns></returns>
        private static bool ExplodeShapeToLinesPolylinesAndArcs(LorderiaShape lorderiaShape, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            // Each case casts to the concrete class that matches ShapeType and returns the
            // handler's success flag. The cast relies on ShapeType agreeing with the runtime type;
            // a mismatch throws InvalidCastException.
            switch (lorderiaShape.ShapeType)
            {
                // At the top level, Dot, Line and Polyline return false and add nothing to
                // shapeExplode. The child dispatcher instead clones them into ResultShapes and
                // returns true.
                case LorderiaShapeType.Dot:
                case LorderiaShapeType.Line:
                    return false;
                case LorderiaShapeType.Polyline:
                    return false;
                case LorderiaShapeType.EllipticalArc:
                    LorderiaEllipticalArc lorderiaArc = (LorderiaEllipticalArc)lorderiaShape;
                    // Arcs are handed with fValue to SampleArcToPolyline, which writes straight
                    // into ResultShapes rather than through shapeExplode.
                    return SampleArcToPolyline(lorderiaArc, shapeExplode.ResultShapes, fValue);
                case LorderiaShapeType.Path:            //同时支持路径的分解
                    // A path is split into child shapes, and each child is sent back through
                    // ExplodeChildToLinesPolylinesAndArcs with the same fValue and flag.
                    return ExplodePathToLinesPolylinesAndArcs((LorderiaPath)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.BezierPath:
                    return AddBezierPathAsPolyline((LorderiaBezierPath)lorderiaShape, shapeExplode.ResultShapes, fValue);
                case LorderiaShapeType.BCurvePath:
                    // The BCurvePath class lives in another namespace, so it is cast with its full
                    // name. Its output goes straight into ResultShapes.
                    return AddBCurvePathAsPolyline((CalvaLio.Shapes.LorderiaBCurvePath)(lorderiaShape),
                                              shapeExplode.ResultShapes, fValue);
                case LorderiaShapeType.Group:    //同时支持组图元的分解       
                    return ExplodeGroupToLinesPolylinesAndArcs((LorderiaGroup)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.Text:
                    // Top-level Text is cast to LorderiaSimpleText and split from its vertex list.
                    // bIncludeNotMatching is passed along, but only the result lists are written.
                    return ExplodeSimpleTextToLinesPolylinesAndArcs((LorderiaSimpleText)lorderiaShape, shapeExplode, bIncludeNotMatching);
                case LorderiaShapeType.PathText:            //同时支持组图元的分解          
                    return ExplodePathText((LorderiaPathText)lorderiaShape, shapeExplode, bIncludeNotMatching);
                // Unlike ExplodeChildToLinesPolylinesAndArcs, a top-level spiral is not exploded here.
                case LorderiaShapeType.Spiral:
                    return false;
                // At the top level, logos are broken up from their boundary points. Nested logos
                // go through ExplodeChildToLinesPolylinesAndArcs, which does the same.
                case LorderiaShapeType.Logo:
                    return ExplodeLogo((LorderiaLogo)lorderiaShape, shapeExplode, fValue);
                case LorderiaShapeType.Barcode:
                    // Barcodes take no fValue, so any curve precision does not apply to them.
                    return ExplodeDotBarCode((LorderiaBarcode)lorderiaShape, shapeExplode);
                case LorderiaShapeType.Hatch:
                    return ExplodeHatchToPolylinesAndArcs((LorderiaHatch)lorderiaShape, shapeExplode, fValue);
                case LorderiaShapeType.RectangularArray:
                    return ExplodeRectangularArrayToLinesPolylinesAndArcs((LorderiaRectangularArray)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                case LorderiaShapeType.PolarArray:
                    return ExplodePolarArrayToLinesPolylinesAndArcs((LorderiaPolarArray)lorderiaShape, shapeExplode, fValue, bIncludeNotMatching);
                // Text is also routed to the SimpleText path at the top level, so both cases are
                // cast to LorderiaSimpleText here.
                case LorderiaShapeType.SimpleText:
                    return ExplodeSimpleTextToLinesPolylinesAndArcs((LorderiaSimpleText)lorderiaShape, shapeExplode, bIncludeNotMatching);
                // Grid shapes are only handled at the top level. ExplodeChildToLinesPolylinesAndArcs has no case for
                // them, so a grid nested in a group falls to false.
                case LorderiaShapeType.TalsaRa_GridShape:
                    return ExplodeGrid(lorderiaShape, shapeExplode, fValue);
            }
            // Any ShapeType with no case here, such as a spiral or an unknown type, returns false
            // and leaves shapeExplode unchanged.
            return false;
        }
        #endregion

        #region ExplodeChildToLinesPolylinesAndArcs(单个元素的刨开，非容器不分解) big match
        /// <summary>
        /// 对每个单一的但由多部分组成的图元进行分解
        /// </summary>
        /// <param name="lorderiaShape"></param>
        /// <param name="shapeExplodeqQk"></param>
        /// <param name="fValue"></param>
        /// <param name="bIncludeNotMatching"></param>
        /// <returns></returns>
        private static bool ExplodeChildToLinesPolylinesAndArcs(LorderiaShape lorderiaShape, ShapeExplodeResult shapeExplodeqQk, float fValue, bool bIncludeNotMatching)
        {
            // This dispatcher runs for shapes found inside groups, arrays and paths. It differs
            // from the top-level one in three ways: plain Dot, Line and Polyline count as success,
            // spirals are exploded, and Text uses glyph data.
            switch (lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Dot:
                case LorderiaShapeType.Line:
                    // The clone keeps the result from sharing an instance with the container that
                    // still owns the original child.
                    shapeExplodeqQk.ResultShapes.Add(lorderiaShape.Clone());
                    return true;
                case LorderiaShapeType.Polyline:
                    shapeExplodeqQk.ResultShapes.Add(lorderiaShape.Clone());
                    return true;
                case LorderiaShapeType.EllipticalArc:
                    LorderiaEllipticalArc lorderiaArc = (LorderiaEllipticalArc)lorderiaShape;
                    return SampleArcToPolyline(lorderiaArc, shapeExplodeqQk.ResultShapes, fValue);
                case LorderiaShapeType.Path:  //同时支持路径的分解
                    return ExplodePathToLinesPolylinesAndArcs((LorderiaPath)(lorderiaShape), shapeExplodeqQk, fValue, bIncludeNotMatching);
                case LorderiaShapeType.BezierPath:
                    return AddBezierPathAsPolyline((LorderiaBezierPath)(lorderiaShape), shapeExplodeqQk.ResultShapes, fValue);
                case LorderiaShapeType.BCurvePath:
                    return AddBCurvePathAsPolyline((CalvaLio.Shapes.LorderiaBCurvePath)(lorderiaShape),
                                              shapeExplodeqQk.ResultShapes,
                                              fValue);
                case LorderiaShapeType.Group:    //同时支持组图元的分解           
                    // A nested group re-enters ExplodeGroupToLinesPolylinesAndArcs, so groups
                    // inside groups are flattened to any depth.
                    return ExplodeGroupToLinesPolylinesAndArcs((LorderiaGroup)(lorderiaShape), shapeExplodeqQk, fValue, bIncludeNotMatching);
                // Nested Text goes through ExplodeTextToLinesPolylinesAndArcs, which rebuilds outlines from the loaded
                // glyph data, unlike the top-level path.
                case LorderiaShapeType.Text:
                    return ExplodeTextToLinesPolylinesAndArcs((LorderiaText)(lorderiaShape), shapeExplodeqQk, bIncludeNotMatching);
                case LorderiaShapeType.PathText:    //同时支持组图元的分解          
                    return ExplodePathText((LorderiaPathText)(lorderiaShape), shapeExplodeqQk, bIncludeNotMatching);
                case LorderiaShapeType.Spiral:
                    // Only nested spirals are exploded; ExplodeShapeToLinesPolylinesAndArcs
                    // returns false for a top-level spiral.
                    return ExplodeSpiralToPolyline((LorderiaSpiral)(lorderiaShape), shapeExplodeqQk, fValue);
                case LorderiaShapeType.Logo:
                    return ExplodeLogo((LorderiaLogo)(lorderiaShape), shapeExplodeqQk, fValue);
                case LorderiaShapeType.Barcode:
                    return ExplodeDotBarCode((LorderiaBarcode)(lorderiaShape), shapeExplodeqQk);
                case LorderiaShapeType.Hatch:
                    return ExplodeHatchToPolylinesAndArcs((LorderiaHatch)(lorderiaShape), shapeExplodeqQk, fValue);
                case LorderiaShapeType.RectangularArray:
                    return ExplodeRectangularArrayToLinesPolylinesAndArcs((LorderiaRectangularArray)(lorderiaShape), shapeExplodeqQk, fValue, bIncludeNotMatching);
                case LorderiaShapeType.PolarArray:
                    return ExplodePolarArrayToLinesPolylinesAndArcs((LorderiaPolarArray)(lorderiaShape), shapeExplodeqQk, fValue, bIncludeNotMatching);
                case LorderiaShapeType.SimpleText:
                    return ExplodeSimpleTextToLinesPolylinesAndArcs((LorderiaSimpleText)(lorderiaShape), shapeExplodeqQk, bIncludeNotMatching);
            }
            // Any type without a case returns false. The calling container loop then records the
            // child as non-matching.
            return false;
        }
        #endregion

        #region ExplodeGroupToLinesPolylinesAndArcs——对组的分解
        /// <summary>
        /// 对图元组的分解
        /// </summary>
        /// <param name="lorderiaGroup"></param>
        /// <param name="shapeExplode"></param>
        /// <param name="fValue"></param>
        /// <param name="bIncludeNotMatching"></param>
        /// <returns></returns>
        private static bool ExplodeGroupToLinesPolylinesAndArcs(LorderiaGroup lorderiaGroup, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            // Every child is exploded in turn. Any child that fails is recorded as non-matching,
            // and is also kept in the result when bIncludeNotMatching is true. Two separate clones are made so
            // the two lists never share an instance. The group itself always reports success, even
            // if it is empty.
            foreach (LorderiaShape e in lorderiaGroup.ShapeList)
            {
                // A false return from a child is the only signal of a non-matching type;
                // successful children have already written into shapeExplode themselves.
                bool exploded = ExplodeChildToLinesPolylinesAndArcs(e, shapeExplode, fValue, bIncludeNotMatching);
                //若分解返回失败意味着分解的目的图元与选择的分解类型不符
                if (!exploded)
                {
                    shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(e.Clone());
                    if (bIncludeNotMatching)
                        shapeExplode.ResultShapes.Add(e.Clone());
                }
            }
            return true;
        }
        #endregion

        # region ExplodeRectangularArrayToLinesPolylinesAndArcs——对阵列图元的分解
        /// <summary>
        /// 对矩型阵列图元的分解
        /// </summary>
        /// <param name="rectArray"></param>
        /// <param name="shapeExplode"></param>
        /// <param name="fValue"></param>
        /// <param name="bIncludeNotMatching"></param>
        /// <returns></returns>
        private static bool ExplodeRectangularArrayToLinesPolylinesAndArcs(LorderiaRectangularArray rectArray, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            // ExplodedArrayShapes supplies the placed copies of the array; each copy is handled
            // exactly like a group child.
            IEnumerable<LorderiaShape> arrayShapes = rectArray.ExplodedArrayShapes;
            foreach (LorderiaShape e in arrayShapes)
            {
                // Each copy can itself be a container, so an array of groups recurses through the
                // group handler.
                bool exploded = ExplodeChildToLinesPolylinesAndArcs(e, shapeExplode, fValue, bIncludeNotMatching);
                //若分解返回失败意味着分解的目的图元与选择的分解类型不符
                if (!exploded)
                {
                    // Two separate clones are made for the two lists. As with groups, the array
                    // reports true even when every copy fails or the array is empty.
                    shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(e.Clone());
                    if (bIncludeNotMatching)
                        shapeExplode.ResultShapes.Add(e.Clone());
                }
            }
            return true;
        }
        /// <summary>
        /// 对极型阵列图元的分解
        /// </summary>
        /// <param name="polarArray"></param>
        /// <param name="shapeExplode"></param>
        /// <param name="fValue"></param>
        /// <param name="bIncludeNotMatching"></param>
        /// <returns></returns>
        private static bool ExplodePolarArrayToLinesPolylinesAndArcs(LorderiaPolarArray polarArray, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            // Polar arrays follow the same pattern as rectangular arrays, reading their placed
            // copies from ExplodedArrayShapes.
            IEnumerable<LorderiaShape> arrayShapes = polarArray.ExplodedArrayShapes;
            foreach (LorderiaShape e in arrayShapes)
            {
                bool exploded = ExplodeChildToLinesPolylinesAndArcs(e, shapeExplode, fValue, bIncludeNotMatching);
                //若分解返回失败意味着分解的目的图元与选择的分解类型不符
                if (!exploded)
                {
                    // A failed copy is cloned into the non-matching list, and cloned again into
                    // ResultShapes when bIncludeNotMatching is true.
                    shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(e.Clone());
                    if (bIncludeNotMatching)
                        shapeExplode.ResultShapes.Add(e.Clone());
                }
            }
            return true;
        }
        #endregion

        #region ExplodeHatchToPolylinesAndArcs——点阵图元的分解
        /// <summary>
        /// 分解点阵图型为多个折线和（椭圆）弧的图元
        /// </summary>
        /// <param name="lorderiaHatch"></param>
        /// <param name="shapeExplode"></param>
        /// <param name="fValue"></param>
        /// <returns></returns>
        private static bool ExplodeHatchToPolylinesAndArcs(LorderiaHatch lorderiaHatch, ShapeExplodeResult shapeExplode, float fValue)
        {
            // The hatch's loaded data uses the same opcode stream that DecodeHatchDataToPolylinesAndArcs parses. A
            // hatch always reports success, even if it yields no shapes.
            float[] cbnData = lorderiaHatch.GetLoadedData();
            // Decoded shapes are appended straight to ResultShapes; nothing is routed to the
            // non-matching list from hatch data.
            DecodeHatchDataToPolylinesAndArcs(cbnData, shapeExplode.ResultShapes, fValue);
            return true;
        }
        #endregion

        #region DecodeHatchDataToPolylinesAndArcs——解析已开发的逻辑信息缓冲区
        /// <summary>
        /// 输入已初始化的数据缓冲区，得到运算后的点数据
        /// </summary>
        /// <param name="cbnData"></param>
        /// <param name="listLorderiaShape"></param>
        /// <param name="fValue"></param>
        private static void DecodeHatchDataToPolylinesAndArcs(float[] cbnData, IList<LorderiaShape> listLorderiaShape, float fValue)
        {
            float cursorX, cursorY;
            cursorX = 0;
            cursorY = 0;
            // lastX/lastY hold the cursor as it was before the current record, because they are
            // updated at the end of every iteration. A new line run starts from them.
            float lastX = 0;
            float lastY = 0;
            // Holds the open run of connected line segments; null means no run is open.
            LorderiaPolyline lorderiaPolyline = null;
            // Walks the buffer in records of three floats: an opcode, then a relative dx and dy.
            // The cursor (cursorX, cursorY) accumulates these offsets, so every coordinate
            // here is relative to the start of the buffer, not to the shape.
            for (int i = 0; i < cbnData.Length; i += 3)
            {
                // Move record: the cursor is shifted by dx and dy.
                if (cbnData[i] == 40)               //移动
                {
                    cursorX = cursorX + cbnData[i + 1];
                    cursorY = cursorY + cbnData[i + 2];

                    // A zero move keeps the open run going. A non-zero move flushes it, so the
                    // next line starts a separate shape.
                    if (lorderiaPolyline != null && (cbnData[i + 1] != 0 || cbnData[i + 2] != 0))
                    {
                        AddPolylineOrLine(lorderiaPolyline, listLorderiaShape);
                        lorderiaPolyline = null;
                    }
                }
                else
                    if (cbnData[i] == 41)  //绘制任意线
                    {
                        // Line record: the cursor advances first, and the new position becomes the
                        // run's next vertex.
                        cursorX = cursorX + cbnData[i + 1];
                        cursorY = cursorY + cbnData[i + 2];
                        // A fresh run begins with the pre-record position, so a run always has at
                        // least two vertices. For example, from (0,0) with a line record (5,0),
                        // the run is (0,0),(5,0).
                        if (lorderiaPolyline == null)
                        {
                            lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            lorderiaPolyline.Vertices.Add(new LorderiaPoint(lastX, lastY));
                        }
                        lorderiaPolyline.Vertices.Add(new LorderiaPoint(cursorX, cursorY));
                    }
                    else
                        if (cbnData[i] == 42)  //绘制圆弧
                        {
                            // An arc ends any open run, so arcs are never merged into the
                            // preceding polyline.
                            if (lorderiaPolyline != null)
                            {
                                AddPolylineOrLine(lorderiaPolyline, listLorderiaShape);
                                lorderiaPolyline = null;
                            }
                            // ArcFromCbn is given the start cursor plus four values from the
                            // record, so an arc record spans five floats: the opcode, dx, dy and
                            // two more.
                            LorderiaEllipticalArc lorderiaArc = LogoUtil.ArcFromCbn(cursorX, cursorY, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                            // The cursor moves by dx and dy even when ArcFromCbn returns null,
                            // which keeps later records positioned correctly.
                            cursorX = cursorX + cbnData[i + 1];
                            cursorY = cursorY + cbnData[i + 2];
                            if (lorderiaArc != null)
                            {
                                // The sweep is split into 50 equal steps. For example, a sweep of
                                // π/2 gives a step of π/100.
                                float sweepStep = lorderiaArc.SweepAngle / 50.0f;
                                List<LorderiaPoint> listLorderiaPoint = new List<LorderiaPoint>();
                                double x, y;
                                for (int j = 0; j < 50; j++)
                                {
                                    // Angles go straight into Math.Cos/Math.Sin, so they are in
                                    // radians here. MajorLength is used for both axes, so the
                                    // samples lie on a circle.
                                    x = lorderiaArc.CenterPoint.X + lorderiaArc.MajorLength * Math.Cos(lorderiaArc.StartAngle + j * sweepStep);
                                    y = lorderiaArc.CenterPoint.Y + lorderiaArc.MajorLength * Math.Sin(lorderiaArc.StartAngle + j * sweepStep);
                                    listLorderiaPoint.Add(new LorderiaPoint((float)x, (float)y));
                                }
                                // The end point is computed from StartAngle + SweepAngle directly
                                // rather than from the last step, which gives 51 points in total.
                                x = lorderiaArc.CenterPoint.X + lorderiaArc.MajorLength * Math.Cos(lorderiaArc.StartAngle + lorderiaArc.SweepAngle);
                                y = lorderiaArc.CenterPoint.Y + lorderiaArc.MajorLength * Math.Sin(lorderiaArc.StartAngle + lorderiaArc.SweepAngle);
                                listLorderiaPoint.Add(new LorderiaPoint((float)x, (float)y));
                                // DrawToolPointsToShape tries to turn the sampled points back into
                                // an arc; when it returns a shape, that shape is kept.
                                LorderiaEllipticalArc LorderiaArc1 = DrawToolPointsToShape(listLorderiaPoint);
                                if (LorderiaArc1 != null)
                                {
                                    listLorderiaShape.Add(LorderiaArc1);
                                }
                                else
                                {
                                    // If no arc is returned, the 51 samples become a polyline. The
                                    // shared local is reused and reset to null so the final flush
                                    // does not emit it twice.
                                    lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                                    lorderiaPolyline.Vertices = listLorderiaPoint;
                                    AddPolylineOrLine(lorderiaPolyline, listLorderiaShape);
                                    lorderiaPolyline = null;
                                }
                            }
                            // Together with the loop's own += 3, this skips five floats. For
                            // example, an arc record at index 6 reads indices 7 to 10, and the
                            // next record starts at 11.
                            i += 2;
                        }
                // This runs after every record, including moves and arcs, so a line that follows
                // an arc starts at the arc's end point.
                lastX = cursorX;
                lastY = cursorY;
            }
            // Flushes the last open run. AddPolylineOrLine ignores null, so ending on a move or an arc
            // is fine.
            AddPolylineOrLine(lorderiaPolyline, listLorderiaShape);
        }

        /// <summary>
        /// 将数据缓冲区中的内容读入到折线来中
        /// </summary>
        /// <param name="lorderiaPolyline"></param>
        /// <param name="listLorderiaShape"></param>
        private static void AddPolylineOrLine(LorderiaPolyline lorderiaPolyline, IList<LorderiaShape> listLorderiaShape)
        {
            // A null run is ignored, which lets callers flush unconditionally.
            if (lorderiaPolyline != null)
            {
                // A two-vertex run becomes a LorderiaLine with both points copied in, for example
                // (0,0),(5,0) becomes one line.
                if (lorderiaPolyline.Vertices.Count == 2)
                {
                    LorderiaLine lorderiaLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                    lorderiaLine.StartPoint.Copy(lorderiaPolyline.Vertices[0]);
                    lorderiaLine.EndPoint.Copy(lorderiaPolyline.Vertices[1]);
                    listLorderiaShape.Add(lorderiaLine);
                }
                else if (lorderiaPolyline.Vertices.Count > 2)
                {
                    listLorderiaShape.Add(lorderiaPolyline);
                }
            }
        }
        #endregion

        #region ExplodeLogo
        /// <summary>
        /// Snaps coordinates so that X values, and separately Y values, that CfloatNum treats as
        /// the same key all take the value first seen for that key. The points in the list are
        /// changed in place.
        /// </summary>
        private static void optimizingPoint(ref List<LorderiaPoint> pointDataArray)
        {
            // X and Y have separate maps, index lists and value lists. An X value is therefore
            // only merged with other X values.
            Dictionary<CfloatNum, int> pointCooX = new Dictionary<CfloatNum, int>();
            Dictionary<CfloatNum, int> pointCooY = new Dictionary<CfloatNum, int>();
            List<CfloatNum> cfloatNumListX = new List<CfloatNum>();
            List<CfloatNum> cfloatNumListY = new List<CfloatNum>();
            List<int> pointCooXIndex = new List<int>();
            List<int> pointCooYIndex = new List<int>();
            // First pass: pointCooXIndex[i] and pointCooYIndex[i] record which distinct value
            // point i maps to, so both index lists stay parallel to pointDataArray.
            for (int i = 0; i < pointDataArray.Count; i++)
            {
                CfloatNum cfloatNumX = new CfloatNum(pointDataArray[i].X);
                AddooCrdinate(pointCooX, cfloatNumX, pointCooXIndex, cfloatNumListX);
                CfloatNum cfloatNumY = new CfloatNum(pointDataArray[i].Y);
                AddooCrdinate(pointCooY, cfloatNumY, pointCooYIndex, cfloatNumListY);
            }
            // Second pass: each coordinate is replaced by its group's stored value. For example, X
            // values 1.0, 2.0, 1.0 give indices 0, 1, 0 and the stored values [1.0, 2.0].
            for (int i = 0; i < pointDataArray.Count; i++)
            {
                pointDataArray[i].X = cfloatNumListX[pointCooXIndex[i]].numberValue;
                pointDataArray[i].Y = cfloatNumListY[pointCooYIndex[i]].numberValue;

            }
        }
        /// <summary>
        /// Looks up a coordinate by CfloatNum key equality. A new value gets the next index, and a
        /// known value reuses its stored index; either way exactly one entry is appended to
        /// valueIndex.
        /// </summary>
        private static void AddooCrdinate(Dictionary<CfloatNum, int> map, CfloatNum vector, List<int> valueIndex, List<CfloatNum> valueList)
        {
            int index = 0;
            // A new CfloatNum is built for storage, so the caller's instance is never placed in
            // the map or list.
            CfloatNum pointCoo_nt = new CfloatNum(vector.numberValue);
            if (!map.TryGetValue(vector, out index))
            {
                // The new index equals map.Count, so it matches the entry's position in valueList
                // (0, 1, 2 …), which optimizingPoint relies on when it reads valueList by index.
                pointCoo_nt.Index = map.Count;
                map[pointCoo_nt] = pointCoo_nt.Index;
                valueIndex.Add(pointCoo_nt.Index);
                valueList.Add(pointCoo_nt);
            }
            else
            {
                valueIndex.Add(index);
            }
        }



        #endregion
        #region ExplodeGrid
        /// <summary>
        /// A grid is stored as a polyline whose vertices come in pairs, each pair being one
        /// separate segment. The vertex count is expected to be even.
        /// </summary>
        private static bool ExplodeGrid(LorderiaShape lorderiaLogo, ShapeExplodeResult shapeExplode, float fValue)
        {
            List<LorderiaPoint> listLorderiaPoint = ((LorderiaPolyline)lorderiaLogo).Vertices;
            for (int i = 0; i < listLorderiaPoint.Count; i += 2)
            {
                // Each two-point list becomes a LorderiaLine through AddPointsAsPolyline. For
                // example, 6 vertices give 3 lines: (0,1), (2,3) and (4,5).
                AddPointsAsPolyline(new List<LorderiaPoint>() { listLorderiaPoint[i], listLorderiaPoint[i + 1] }, shapeExplode);
            }
            return true;
        }
        #endregion
        #region ExplodeLogoToPolylinesAndArcs[备用的分解算法，不用]
        /// <summary>
        /// 对逻辑图元的分解
        /// </summary>
        /// <param name="lorderiaLogo"></param>
        /// <param name="shapeExplode"></param>
        /// <param name="fValue"></param>
        /// <returns></returns>
        private static bool ExplodeLogoToPolylinesAndArcs(LorderiaLogo lorderiaLogo, ShapeExplodeResult shapeExplode, float fValue)
        {
            // Both Cbn corners are needed to size the data; without them the method returns false
            // and adds nothing.
            if (lorderiaLogo.CbnLowerLeftCorner != null && lorderiaLogo.CbnUpperRightCorner != null)
            {
                float z = lorderiaLogo.Location.Z;
                float[] cbnData = lorderiaLogo.CbnData;
                float cursorX = 0;
                float cursorY = 0;
                List<LorderiaPoint> listLorderiaPoint = new List<LorderiaPoint>();
                // The transforms are appended, so they apply in the order written: move the Cbn
                // lower-left corner to the origin, scale, flip, shear, rotate, then translate to
                // Location.
                Matrix aMatrix = new Matrix();
                //设置比例变换的比例因子：(目标包围盒大小／源包围盒大小)
                aMatrix.Translate(-lorderiaLogo.CbnLowerLeftCorner.X, -lorderiaLogo.CbnLowerLeftCorner.Y, MatrixOrder.Append);
                // A zero Width or Height leaves that axis at scale 1 instead of collapsing it.
                // Otherwise, for example, a Cbn box of 100×50 with Width 20 and Height 10 scales
                // both axes by 0.2.
                if (lorderiaLogo.Width == 0)
                    aMatrix.Scale(1, lorderiaLogo.Height / (lorderiaLogo.CbnUpperRightCorner.Y - lorderiaLogo.CbnLowerLeftCorner.Y), MatrixOrder.Append);
                else
                    if (lorderiaLogo.Height == 0)
                        aMatrix.Scale(lorderiaLogo.Width / (lorderiaLogo.CbnUpperRightCorner.X - lorderiaLogo.CbnLowerLeftCorner.X), 1, MatrixOrder.Append);
                    else
                        aMatrix.Scale(lorderiaLogo.Width / (lorderiaLogo.CbnUpperRightCorner.X - lorderiaLogo.CbnLowerLeftCorner.X),
                                          lorderiaLogo.Height / (lorderiaLogo.CbnUpperRightCorner.Y - lorderiaLogo.CbnLowerLeftCorner.Y), MatrixOrder.Append);
                // The mirror negates X, then shifting by Width brings the shape back into [0,
                // Width]. For example, x=20 becomes -20, then 0.
                if (lorderiaLogo.FlippedHorizontally == true)
                {
                    aMatrix.Scale(-1, 1, MatrixOrder.Append);
                    aMatrix.Translate(lorderiaLogo.Width, 0, MatrixOrder.Append);
                }
                // Shear takes tan(ItalicAngle), so ItalicAngle is in radians, while Matrix.Rotate
                // treats LogoAngle as degrees.
                aMatrix.Shear((float)Math.Tan(lorderiaLogo.ItalicAngle), 0, MatrixOrder.Append);
                aMatrix.Rotate(lorderiaLogo.LogoAngle, MatrixOrder.Append);
                aMatrix.Translate(lorderiaLogo.Location.X, lorderiaLogo.Location.Y, MatrixOrder.Append);
                //以PLT的扫描线步长来匹配圆弧生成多义线的精度。

                float widthMultiplier = 0.0f;
                // The arc-to-polyline tolerance is derived from fValue and the full matrix, so
                // the precision follows the final scale.
                widthMultiplier = GetHatchWidthMultiplier(fValue, aMatrix);
                // Records are read like hatch data, three floats each, with arcs taking five.
                // Points are collected untransformed and the matrix is applied at each flush.
                for (int i = 0; i < cbnData.Length; i += 3)
                {
                    // Unlike DecodeHatchDataToPolylinesAndArcs, the pen is advanced before the point is added, and the
                    // first vertex of a run is the position before the segment. All points carry
                    // the logo's Z.
                    if (cbnData[i] == 41)  //绘制任意线
                    {
                        if (listLorderiaPoint.Count == 0)
                            listLorderiaPoint.Add(new LorderiaPoint(cursorX, cursorY, z));
                        cursorX = cursorX + cbnData[i + 1];
                        cursorY = cursorY + cbnData[i + 2];
                        listLorderiaPoint.Add(new LorderiaPoint(cursorX, cursorY, z));
                    }
                    else
                    {
                        if (cbnData[i] == 40)               //移动
                        {
                            if (MathUtil.FloatEq(cursorX, cbnData[i + 1], 0) && MathUtil.FloatEq(cursorY, cbnData[i + 2], 0))
                            {
                                cursorX = cursorX + cbnData[i + 1];
                                cursorY = cursorY + cbnData[i + 2];
                                continue;
                            }
                            // A move that is not skipped flushes the collected run through the
                            // matrix, then starts a new empty list.
                            cursorX = cursorX + cbnData[i + 1];
                            cursorY = cursorY + cbnData[i + 2];
                            AddTransformedPointsAsPolyline(listLorderiaPoint, aMatrix, shapeExplode);
                            listLorderiaPoint = new List<LorderiaPoint>();
                        }
                        else
                            if (cbnData[i] == 466)  //绘制点
                            {
                                // Dot record: the current run is flushed, the cursor advances, and
                                // the new position is transformed on its own.
                                AddTransformedPointsAsPolyline(listLorderiaPoint, aMatrix, shapeExplode);
                                listLorderiaPoint = new List<LorderiaPoint>();
                                cursorX = cursorX + cbnData[i + 1];
                                cursorY = cursorY + cbnData[i + 2];
                                LorderiaPoint ps = new LorderiaPoint(cursorX, cursorY);
                                ps.Transform(aMatrix);
                                LorderiaDot dot = ShapeFactory.CreateShape(LorderiaShapeType.Dot) as LorderiaDot;
                                //设置位置
                                dot.X = ps.X;
                                dot.Y = ps.Y;
                                dot.Z = z;
                                // Dots are not a target type, so they go only to the non-matching
                                // list, never to ResultShapes.
                                shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(dot);
                            }
                            else
                                if (cbnData[i] == 42)  //绘制圆弧
                                {
                                    // The arc record flushes the open run first, so the arc is
                                    // emitted separately.
                                    AddTransformedPointsAsPolyline(listLorderiaPoint, aMatrix, shapeExplode);
                                    listLorderiaPoint = new List<LorderiaPoint>();
                                    LorderiaEllipticalArc lorderiaArc = LogoUtil.ArcFromCbn(cursorX, cursorY, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                                    // ArcFromCbn yields radians, while ProcessArcAboutPLT is given
                                    // degrees. For example, a sweep of -π/2 becomes -90, then 90
                                    // with direction CW.
                                    lorderiaArc.StartAngle = (float)(lorderiaArc.StartAngle * 180.0 / Math.PI);
                                    lorderiaArc.SweepAngle = (float)(lorderiaArc.SweepAngle * 180.0 / Math.PI);
                                    if (lorderiaArc.SweepAngle < 0)
                                    {
                                        lorderiaArc.Direction = EN_EllipseDirection.CW;  //圆弧填充方向
                                        lorderiaArc.SweepAngle = -lorderiaArc.SweepAngle;
                                    }
                                    else
                                        lorderiaArc.Direction = EN_EllipseDirection.CCW;  //圆弧填充方向
                                    // ProcessArcAboutPLT receives fValue and appends its output to
                                    // ResultShapes.
                                    ProcessArcAboutPLT(lorderiaArc, shapeExplode.ResultShapes, fValue);
                                    cursorX = cursorX + cbnData[i + 1];
                                    cursorY = cursorY + cbnData[i + 2];
                                    // Together with the loop's += 3, this skips the five-float arc
                                    // record.
                                    i += 2;
                                }
                    }
                }
                // Flushes whatever run is still open when the buffer ends; an empty list adds
                // nothing.
                AddTransformedPointsAsPolyline(listLorderiaPoint, aMatrix, shapeExplode);
                return true;

            }
            return false;
        }
        /// <summary>
        /// 将点序列转换成折线图元在数组中
        /// </summary>
        /// <param name="listLorderiaPoint"></param>
        /// <param name="shapeExplode"></param>
        private static void AddPointsAsPolyline(List<LorderiaPoint> listLorderiaPoint, ShapeExplodeResult shapeExplode)
        {
            // Two points become a LorderiaLine. Every other count, including 0 or 1, becomes a
            // polyline, unlike AddPolylineOrLine, which drops such runs.
            if (listLorderiaPoint.Count == 2)
            {
                LorderiaLine lorderiaLine = new LorderiaLine(listLorderiaPoint[0], listLorderiaPoint[1]);
                shapeExplode.ResultShapes.Add(lorderiaLine);
            }
            else
            {
                LorderiaPolyline lorderiaPolyline = new LorderiaPolyline();
                // The list is handed to Vertices, and ExplodeText starts a new list after each
                // call instead of reusing this one.
                lorderiaPolyline.Vertices = listLorderiaPoint;
                shapeExplode.ResultShapes.Add(lorderiaPolyline);
            }
        }
        /// <summary>
        /// 将点序列转换成折线图元在数组中
        /// </summary>
        /// <param name="listLorderiaPoint"></param>
        /// <param name="shapeExplode"></param>
        private static void AddTransformedPointsAsPolyline(List<LorderiaPoint> listLorderiaPoint, System.Drawing.Drawing2D.Matrix aMatrix, ShapeExplodeResult shapeExplode)
        {
            // An empty run adds nothing. A single-point run also falls through both branches and
            // adds nothing.
            if (listLorderiaPoint.Count == 0)
            {
                return;
            }
            else
                if (listLorderiaPoint.Count == 2)
                {
                    // For two points, the transformed array is copied into a new LorderiaLine.
                    LorderiaPoint[] points = listLorderiaPoint.ToArray();
                    PointUtil.TransformPoints(aMatrix, points);
                    LorderiaLine lorderiaLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                    lorderiaLine.StartPoint.Copy(points[0]);
                    lorderiaLine.EndPoint.Copy(points[1]);
                    shapeExplode.ResultShapes.Add(lorderiaLine);
                }
                else if (listLorderiaPoint.Count > 2)
                {
                    // For longer runs, the transformed points go into a fresh list that becomes
                    // the polyline's vertices.
                    LorderiaPoint[] points = listLorderiaPoint.ToArray();
                    PointUtil.TransformPoints(aMatrix, points);
                    List<LorderiaPoint> ListPoints = new List<LorderiaPoint>();
                    ListPoints.AddRange(points);
                    LorderiaPolyline lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                    lorderiaPolyline.Vertices = ListPoints;
                    shapeExplode.ResultShapes.Add(lorderiaPolyline);
                }
        }

        #endregion

        #region 上层图元的分解方法split中用到
        #region ExplodePathToLinesPolylinesAndArcs
        /// <summary>
        /// 对路径的分解
        /// </summary>
        /// <param name="lorderiaPath"></param>
        /// <param name="shapeExplode"></param>
        /// <param name="fValue"></param>
        /// <param name="bIncludeNotMatching"></param>
        /// <returns></returns>
        private static bool ExplodePathToLinesPolylinesAndArcs(LorderiaPath lorderiaPath, ShapeExplodeResult shapeExplode, float fValue, bool bIncludeNotMatching)
        {
            // ExplodePathToShapes splits the path into child shapes, and each one goes through the
            // child dispatcher.
            List<LorderiaShape> listLorderiaShape = ExplodePathToShapes(lorderiaPath);
            foreach (LorderiaShape childShape in listLorderiaShape)
            {
                bool exploded = ExplodeChildToLinesPolylinesAndArcs(childShape, shapeExplode, fValue, bIncludeNotMatching);
                //若分解返回失败意味着分解的目的图元与选择的分解类型不符
                if (!exploded)
                {
                    shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(childShape.Clone());
                    if (bIncludeNotMatching)
                        shapeExplode.ResultShapes.Add(childShape.Clone());
                }
            }
            // As with groups, a path reports true even if every child failed or it had none.
            return true;
        }

        #endregion

        #region ExplodeSimpleTextToLinesPolylinesAndArcs  SimpleText
        private static bool ExplodeSimpleTextToLinesPolylinesAndArcs(LorderiaSimpleText lorderiaSimpleText, ShapeExplodeResult shapeExplode, bool bIncludeNotMatching)
        {

            // Only X and Y are carried into fresh points, so the text's own vertex list is not
            // passed on to the output shapes.
            List<LorderiaPoint> listVertices = new List<LorderiaPoint>();
            foreach (LorderiaPoint p in lorderiaSimpleText.Vertices)
                listVertices.Add(new LorderiaPoint(p.X, p.Y));
            // Success depends only on ExplodeText; bIncludeNotMatching is not consulted on this
            // path.
            bool exploded = ExplodeText(listVertices, shapeExplode);
            if (!exploded)
                return false;
            return true;
        }
        private static bool ExplodeText(List<LorderiaPoint> Vertices, ShapeExplodeResult shapeExplode)
        {
            try
            {
                float x1, y1, x2, y2;
                List<LorderiaPoint> listLorderiaPoint = new List<LorderiaPoint>();
                // The vertex list is laid out as a first point, then pairs of (end of segment,
                // start of next segment), then a final point. An empty list throws here and ends
                // in the catch.
                listLorderiaPoint.Add(Vertices[0]);
                // Pairs are read at i and i+1. For example, A,B,B,C,D,E gives the pairs (B,B) and
                // (C,D).
                for (int i = 1; i < Vertices.Count - 1; i += 2)
                {
                    x1 = Vertices[i].X;
                    y1 = Vertices[i].Y;
                    x2 = Vertices[i + 1].X;
                    y2 = Vertices[i + 1].Y;
                    // A pair closer than 0.0001 on both axes is one continuous joint, so only one
                    // copy is added and the stroke continues.
                    if (Math.Abs(x1 - x2) < 0.0001 && Math.Abs(y1 - y2) < 0.0001)
                    {
                        listLorderiaPoint.Add(Vertices[i]);
                    }
                    else
                    {
                        // A gap ends the stroke at Vertices[i] and starts a new one at
                        // Vertices[i+1]. For A,B,B,C,D,E, the stroke A,B,C is emitted and D starts
                        // a new one.
                        listLorderiaPoint.Add(Vertices[i]);
                        AddPointsAsPolyline(listLorderiaPoint, shapeExplode);
                        listLorderiaPoint = new List<LorderiaPoint>();
                        listLorderiaPoint.Add(Vertices[i + 1]);
                    }
                }
                // The last vertex closes the final stroke; in the example, D,E becomes a line. A
                // one-vertex list gives a zero-length line from the point to itself.
                listLorderiaPoint.Add(Vertices[Vertices.Count - 1]);
                AddPointsAsPolyline(listLorderiaPoint, shapeExplode);
            }
            catch (Exception)
            {
                // Any exception returns false, but shapes already added to ResultShapes before it
                // stay there.
                return false;
            }
            return true;
        }
        #endregion

        #region ExplodeTextToLinesPolylinesAndArcs   Text
        /// <summary>
        /// 文本的分解
        /// </summary>
        /// <param name="lorderiaText"></param>
        /// <param name="shapeExplode"></param>
        /// <param name="bIncludeNotMatching"></param>
        /// <returns></returns>
        private static bool ExplodeTextToLinesPolylinesAndArcs(LorderiaText lorderiaText, ShapeExplodeResult shapeExplode, bool bIncludeNotMatching)
        {
            // Here fValue holds the text's Z coordinate, not a precision; it is stamped onto every
            // emitted shape.
            float fValue = lorderiaText.Location.Z;
            Matrix aMatrix = new Matrix();
            // Glyph data is in integer units, so ScaleX/ScaleY are divided by IntegerScale before
            // shear, rotation and translation are appended.
            aMatrix.Scale(lorderiaText.ScaleX / TextNativeMethods.IntegerScale, lorderiaText.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            aMatrix.Shear((float)Math.Tan(lorderiaText.ItalicAngle), 0, MatrixOrder.Append);
            // TextAngle is in radians and is converted to degrees for Matrix.Rotate; ItalicAngle
            // stays in radians for Math.Tan.
            aMatrix.Rotate(lorderiaText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            aMatrix.Translate(lorderiaText.Location.X, lorderiaText.Location.Y, MatrixOrder.Append);
            int[] textData = lorderiaText.GetLoadedData();
            // ConvertCbnToShapes receives the matrix, so the returned shapes are already placed.
            List<LorderiaShape> listLorderiaShape = LogoUtil.ConvertCbnToShapes(textData, aMatrix);
            // The matrix is only needed by the conversion and is disposed right after it.
            aMatrix.Dispose();
            for (int i = 0; i < listLorderiaShape.Count; i++)
            {
                switch (listLorderiaShape[i].ShapeType)
                {
                    // Dots in text are not a target type. They always go to the non-matching list,
                    // and are kept in the result only when bIncludeNotMatching is true. Every emitted shape is
                    // given the text's Z.
                    case LorderiaShapeType.Dot:
                        ((LorderiaDot)listLorderiaShape[i]).Z = fValue;
                        shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(listLorderiaShape[i].Clone());
                        if (bIncludeNotMatching)
                            shapeExplode.ResultShapes.Add(listLorderiaShape[i].Clone());
                        break;
                    // Polylines, arcs and lines are added as returned, without cloning, unlike
                    // dots. Shape types other than the four listed are skipped without any record.
                    case LorderiaShapeType.Polyline:
                        SetPolylineZ((LorderiaPolyline)listLorderiaShape[i], fValue);
                        shapeExplode.ResultShapes.Add(listLorderiaShape[i]);
                        break;
                    case LorderiaShapeType.EllipticalArc:
                        ((LorderiaEllipticalArc)listLorderiaShape[i]).CenterPoint.Z = fValue;
                        shapeExplode.ResultShapes.Add(listLorderiaShape[i]);
                        break;
                    case LorderiaShapeType.Line:
                        SetLineZ((LorderiaLine)listLorderiaShape[i], fValue);
                        shapeExplode.ResultShapes.Add(listLorderiaShape[i]);
                        break;
                }
            }
            // Text always reports success, even when the loaded data produces no shapes.
            return true;
        }

        #endregion

        #endregion
        #endregion
    }
}
