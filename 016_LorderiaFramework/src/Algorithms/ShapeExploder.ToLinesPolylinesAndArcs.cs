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
        /// <param name="lorderiaShape_qiF"></param>
        /// <param name="ShapeExplode_qd"></param>
        /// <param name="fValue_qF"></param>
        /// <param name="bool_qJL"></param>
        /// <returns></returns>
        private static bool ExplodeShapeToLinesPolylinesAndArcs(LorderiaShape lorderiaShape_qiF, ShapeExplodeResult ShapeExplode_qd, float fValue_qF, bool bool_qJL)
        {
            // Dispatches on the shape type when the shape is itself the top-level object being
            // exploded. Returning false means the shape cannot be reduced to the requested simple
            // types, and the caller decides what to do with it.
            switch (lorderiaShape_qiF.ShapeType)
            {
                // Lines, dots and polylines are already primitive at the top level, so they are
                // reported as not exploded rather than being copied.
                case LorderiaShapeType.Dot:
                case LorderiaShapeType.Line:
                    return false;
                case LorderiaShapeType.Polyline:
                    return false;
                case LorderiaShapeType.EllipticalArc:
                    LorderiaEllipticalArc LorderiaArc_qA = (LorderiaEllipticalArc)lorderiaShape_qiF;
                    return SampleArcToPolyline(LorderiaArc_qA, ShapeExplode_qd.ResultShapes, fValue_qF);
                case LorderiaShapeType.Path:            //同时支持路径的分解
                    return ExplodePathToLinesPolylinesAndArcs((LorderiaPath)lorderiaShape_qiF, ShapeExplode_qd, fValue_qF, bool_qJL);
                case LorderiaShapeType.BezierPath:
                    return AddBezierPathAsPolyline((LorderiaBezierPath)lorderiaShape_qiF, ShapeExplode_qd.ResultShapes, fValue_qF);
                case LorderiaShapeType.BCurvePath:
                    return AddBCurvePathAsPolyline((CalvaLio.Shapes.LorderiaBCurvePath)(lorderiaShape_qiF),
                                              ShapeExplode_qd.ResultShapes, fValue_qF);
                case LorderiaShapeType.Group:    //同时支持组图元的分解       
                    return ExplodeGroupToLinesPolylinesAndArcs((LorderiaGroup)lorderiaShape_qiF, ShapeExplode_qd, fValue_qF, bool_qJL);
                case LorderiaShapeType.Text:
                    return ExplodeSimpleTextToLinesPolylinesAndArcs((LorderiaSimpleText)lorderiaShape_qiF, ShapeExplode_qd, bool_qJL);
                case LorderiaShapeType.PathText:            //同时支持组图元的分解          
                    return ExplodePathText((LorderiaPathText)lorderiaShape_qiF, ShapeExplode_qd, bool_qJL);
                // Unlike ExplodeChildToLinesPolylinesAndArcs, a top-level spiral is not exploded here.
                case LorderiaShapeType.Spiral:
                    return false;
                // At the top level, logos are broken up from their boundary points. Nested logos
                // go through ExplodeChildToLinesPolylinesAndArcs, which does the same.
                case LorderiaShapeType.Logo:
                    return ExplodeLogo((LorderiaLogo)lorderiaShape_qiF, ShapeExplode_qd, fValue_qF);
                case LorderiaShapeType.Barcode:
                    return ExplodeDotBarCode((LorderiaBarcode)lorderiaShape_qiF, ShapeExplode_qd);
                case LorderiaShapeType.Hatch:
                    return ExplodeHatchToPolylinesAndArcs((LorderiaHatch)lorderiaShape_qiF, ShapeExplode_qd, fValue_qF);
                case LorderiaShapeType.RectangularArray:
                    return ExplodeRectangularArrayToLinesPolylinesAndArcs((LorderiaRectangularArray)lorderiaShape_qiF, ShapeExplode_qd, fValue_qF, bool_qJL);
                case LorderiaShapeType.PolarArray:
                    return ExplodePolarArrayToLinesPolylinesAndArcs((LorderiaPolarArray)lorderiaShape_qiF, ShapeExplode_qd, fValue_qF, bool_qJL);
                // Text is also routed to the SimpleText path at the top level, so both cases are
                // cast to LorderiaSimpleText here.
                case LorderiaShapeType.SimpleText:
                    return ExplodeSimpleTextToLinesPolylinesAndArcs((LorderiaSimpleText)lorderiaShape_qiF, ShapeExplode_qd, bool_qJL);
                // Grid shapes are only handled at the top level. ExplodeChildToLinesPolylinesAndArcs has no case for
                // them, so a grid nested in a group falls to false.
                case LorderiaShapeType.TalsaRa_GridShape:
                    return ExplodeGrid(lorderiaShape_qiF, ShapeExplode_qd, fValue_qF);
            }
            // Any type not listed is treated as not explodable.
            return false;
        }
        #endregion

        #region ExplodeChildToLinesPolylinesAndArcs(单个元素的刨开，非容器不分解) big match
        /// <summary>
        /// 对每个单一的但由多部分组成的图元进行分解
        /// </summary>
        /// <param name="Etlshape_qHy"></param>
        /// <param name="shapeExplodeqQk"></param>
        /// <param name="fValue_qf"></param>
        /// <param name="bool_qY"></param>
        /// <returns></returns>
        private static bool ExplodeChildToLinesPolylinesAndArcs(LorderiaShape Etlshape_qHy, ShapeExplodeResult shapeExplodeqQk, float fValue_qf, bool bool_qY)
        {
            // Dispatch used for children of containers. Here primitives are cloned straight into
            // the result and count as success, so a group of lines explodes into copies of those
            // lines.
            switch (Etlshape_qHy.ShapeType)
            {
                case LorderiaShapeType.Dot:
                case LorderiaShapeType.Line:
                    // A clone is added so the result never shares instances with the source shape.
                    shapeExplodeqQk.ResultShapes.Add(Etlshape_qHy.Clone());
                    return true;
                case LorderiaShapeType.Polyline:
                    shapeExplodeqQk.ResultShapes.Add(Etlshape_qHy.Clone());
                    return true;
                case LorderiaShapeType.EllipticalArc:
                    LorderiaEllipticalArc LorderiaArc_qA = (LorderiaEllipticalArc)Etlshape_qHy;
                    return SampleArcToPolyline(LorderiaArc_qA, shapeExplodeqQk.ResultShapes, fValue_qf);
                case LorderiaShapeType.Path:  //同时支持路径的分解
                    return ExplodePathToLinesPolylinesAndArcs((LorderiaPath)(Etlshape_qHy), shapeExplodeqQk, fValue_qf, bool_qY);
                case LorderiaShapeType.BezierPath:
                    return AddBezierPathAsPolyline((LorderiaBezierPath)(Etlshape_qHy), shapeExplodeqQk.ResultShapes, fValue_qf);
                case LorderiaShapeType.BCurvePath:
                    return AddBCurvePathAsPolyline((CalvaLio.Shapes.LorderiaBCurvePath)(Etlshape_qHy),
                                              shapeExplodeqQk.ResultShapes,
                                              fValue_qf);
                case LorderiaShapeType.Group:    //同时支持组图元的分解           
                    return ExplodeGroupToLinesPolylinesAndArcs((LorderiaGroup)(Etlshape_qHy), shapeExplodeqQk, fValue_qf, bool_qY);
                // Nested Text goes through ExplodeTextToLinesPolylinesAndArcs, which rebuilds outlines from the loaded
                // glyph data, unlike the top-level path.
                case LorderiaShapeType.Text:
                    return ExplodeTextToLinesPolylinesAndArcs((LorderiaText)(Etlshape_qHy), shapeExplodeqQk, bool_qY);
                case LorderiaShapeType.PathText:    //同时支持组图元的分解          
                    return ExplodePathText((LorderiaPathText)(Etlshape_qHy), shapeExplodeqQk, bool_qY);
                case LorderiaShapeType.Spiral:
                    return ExplodeSpiralToPolyline((LorderiaSpiral)(Etlshape_qHy), shapeExplodeqQk, fValue_qf);
                case LorderiaShapeType.Logo:
                    return ExplodeLogo((LorderiaLogo)(Etlshape_qHy), shapeExplodeqQk, fValue_qf);
                case LorderiaShapeType.Barcode:
                    return ExplodeDotBarCode((LorderiaBarcode)(Etlshape_qHy), shapeExplodeqQk);
                case LorderiaShapeType.Hatch:
                    return ExplodeHatchToPolylinesAndArcs((LorderiaHatch)(Etlshape_qHy), shapeExplodeqQk, fValue_qf);
                case LorderiaShapeType.RectangularArray:
                    return ExplodeRectangularArrayToLinesPolylinesAndArcs((LorderiaRectangularArray)(Etlshape_qHy), shapeExplodeqQk, fValue_qf, bool_qY);
                case LorderiaShapeType.PolarArray:
                    return ExplodePolarArrayToLinesPolylinesAndArcs((LorderiaPolarArray)(Etlshape_qHy), shapeExplodeqQk, fValue_qf, bool_qY);
                case LorderiaShapeType.SimpleText:
                    return ExplodeSimpleTextToLinesPolylinesAndArcs((LorderiaSimpleText)(Etlshape_qHy), shapeExplodeqQk, bool_qY);
            }
            return false;
        }
        #endregion

        #region ExplodeGroupToLinesPolylinesAndArcs——对组的分解
        /// <summary>
        /// 对图元组的分解
        /// </summary>
        /// <param name="LorderiaGroup_qX"></param>
        /// <param name="ShapeExplode_qiN"></param>
        /// <param name="fValue_qSH"></param>
        /// <param name="bool_qj"></param>
        /// <returns></returns>
        private static bool ExplodeGroupToLinesPolylinesAndArcs(LorderiaGroup LorderiaGroup_qX, ShapeExplodeResult ShapeExplode_qiN, float fValue_qSH, bool bool_qj)
        {
            // Every child is exploded in turn. Any child that fails is recorded as non-matching,
            // and is also kept in the result when bool_qj is true. Two separate clones are made so
            // the two lists never share an instance. The group itself always reports success, even
            // if it is empty.
            foreach (LorderiaShape e in LorderiaGroup_qX.ShapeList)
            {
                bool bool_qv = ExplodeChildToLinesPolylinesAndArcs(e, ShapeExplode_qiN, fValue_qSH, bool_qj);
                //若分解返回失败意味着分解的目的图元与选择的分解类型不符
                if (!bool_qv)
                {
                    ShapeExplode_qiN.ResultShapesNotMatchingDestinationTypes.Add(e.Clone());
                    if (bool_qj)
                        ShapeExplode_qiN.ResultShapes.Add(e.Clone());
                }
            }
            return true;
        }
        #endregion

        # region ExplodeRectangularArrayToLinesPolylinesAndArcs——对阵列图元的分解
        /// <summary>
        /// 对矩型阵列图元的分解
        /// </summary>
        /// <param name="RectArray_q5"></param>
        /// <param name="shapeExplode_qXMR"></param>
        /// <param name="fValue_qU"></param>
        /// <param name="bool_qI"></param>
        /// <returns></returns>
        private static bool ExplodeRectangularArrayToLinesPolylinesAndArcs(LorderiaRectangularArray RectArray_q5, ShapeExplodeResult shapeExplode_qXMR, float fValue_qU, bool bool_qI)
        {
            // The array supplies its expanded copies. Each one is treated like a group child, and
            // the array always reports success.
            IEnumerable<LorderiaShape> enu_qO = RectArray_q5.ExplodedArrayShapes;
            foreach (LorderiaShape e in enu_qO)
            {
                bool bool_qB = ExplodeChildToLinesPolylinesAndArcs(e, shapeExplode_qXMR, fValue_qU, bool_qI);
                //若分解返回失败意味着分解的目的图元与选择的分解类型不符
                if (!bool_qB)
                {
                    shapeExplode_qXMR.ResultShapesNotMatchingDestinationTypes.Add(e.Clone());
                    if (bool_qI)
                        shapeExplode_qXMR.ResultShapes.Add(e.Clone());
                }
            }
            return true;
        }
        /// <summary>
        /// 对极型阵列图元的分解
        /// </summary>
        /// <param name="PolarArray_qCb"></param>
        /// <param name="ShapeExplode_qVG"></param>
        /// <param name="fValue_qfA"></param>
        /// <param name="bool_q1W"></param>
        /// <returns></returns>
        private static bool ExplodePolarArrayToLinesPolylinesAndArcs(LorderiaPolarArray PolarArray_qCb, ShapeExplodeResult ShapeExplode_qVG, float fValue_qfA, bool bool_q1W)
        {
            // Same handling as the rectangular array, applied to the polar array's expanded
            // copies.
            IEnumerable<LorderiaShape> enu_qO = PolarArray_qCb.ExplodedArrayShapes;
            foreach (LorderiaShape e in enu_qO)
            {
                bool bool_qB = ExplodeChildToLinesPolylinesAndArcs(e, ShapeExplode_qVG, fValue_qfA, bool_q1W);
                //若分解返回失败意味着分解的目的图元与选择的分解类型不符
                if (!bool_qB)
                {
                    ShapeExplode_qVG.ResultShapesNotMatchingDestinationTypes.Add(e.Clone());
                    if (bool_q1W)
                        ShapeExplode_qVG.ResultShapes.Add(e.Clone());
                }
            }
            return true;
        }
        #endregion

        #region ExplodeHatchToPolylinesAndArcs——点阵图元的分解
        /// <summary>
        /// 分解点阵图型为多个折线和（椭圆）弧的图元
        /// </summary>
        /// <param name="LorderiaHatch_qLo"></param>
        /// <param name="ShapeExplode_qj"></param>
        /// <param name="fValue_qxa"></param>
        /// <returns></returns>
        private static bool ExplodeHatchToPolylinesAndArcs(LorderiaHatch LorderiaHatch_qLo, ShapeExplodeResult ShapeExplode_qj, float fValue_qxa)
        {
            // The hatch's loaded data uses the same opcode stream that DecodeHatchDataToPolylinesAndArcs parses. A
            // hatch always reports success, even if it yields no shapes.
            float[] fValue_qXR = LorderiaHatch_qLo.GetLoadedData();
            DecodeHatchDataToPolylinesAndArcs(fValue_qXR, ShapeExplode_qj.ResultShapes, fValue_qxa);
            return true;
        }
        #endregion

        #region DecodeHatchDataToPolylinesAndArcs——解析已开发的逻辑信息缓冲区
        /// <summary>
        /// 输入已初始化的数据缓冲区，得到运算后的点数据
        /// </summary>
        /// <param name="fValue_qXR"></param>
        /// <param name="ListLorderiaShape_qNt"></param>
        /// <param name="fValue_qmeth"></param>
        private static void DecodeHatchDataToPolylinesAndArcs(float[] fValue_qXR, IList<LorderiaShape> ListLorderiaShape_qNt, float fValue_qmeth)
        {
            float fValue_qD, fValue_qio;
            fValue_qD = 0;
            fValue_qio = 0;
            float fValue_qH = 0;
            float fValue_qy = 0;
            LorderiaPolyline LorderiaPolyline_qW = null;
            // Walks the buffer in records of three floats: an opcode, then a relative dx and dy.
            // The cursor (fValue_qD, fValue_qio) accumulates these offsets, so every coordinate
            // here is relative to the start of the buffer, not to the shape.
            for (int i_qH = 0; i_qH < fValue_qXR.Length; i_qH += 3)
            {
                // Opcode 40 moves the pen. A move with a non-zero offset ends the open run, so the
                // next draw starts a new polyline. A zero-length move leaves the run open, so
                // consecutive segments stay joined.
                if (fValue_qXR[i_qH] == 40)               //移动
                {
                    fValue_qD = fValue_qD + fValue_qXR[i_qH + 1];
                    fValue_qio = fValue_qio + fValue_qXR[i_qH + 2];

                    if (LorderiaPolyline_qW != null && (fValue_qXR[i_qH + 1] != 0 || fValue_qXR[i_qH + 2] != 0))
                    {
                        AddPolylineOrLine(LorderiaPolyline_qW, ListLorderiaShape_qNt);
                        LorderiaPolyline_qW = null;
                    }
                }
                else
                    if (fValue_qXR[i_qH] == 41)  //绘制任意线
                    {
                        fValue_qD = fValue_qD + fValue_qXR[i_qH + 1];
                        fValue_qio = fValue_qio + fValue_qXR[i_qH + 2];
                        if (LorderiaPolyline_qW == null)
                        {
                            LorderiaPolyline_qW = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            LorderiaPolyline_qW.Vertices.Add(new LorderiaPoint(fValue_qH, fValue_qy));
                        }
                        LorderiaPolyline_qW.Vertices.Add(new LorderiaPoint(fValue_qD, fValue_qio));
                    }
                    else
                        if (fValue_qXR[i_qH] == 42)  //绘制圆弧
                        {
                            // Any open polyline is flushed before the arc, so straight runs and
                            // arcs come out as separate shapes in drawing order.
                            if (LorderiaPolyline_qW != null)
                            {
                                AddPolylineOrLine(LorderiaPolyline_qW, ListLorderiaShape_qNt);
                                LorderiaPolyline_qW = null;
                            }
                            // The arc is built from the cursor position before the move. The
                            // cursor is advanced by the arc's dx and dy only afterwards.
                            LorderiaEllipticalArc LorderiaArc_qf = LogoUtil.ArcFromCbn(fValue_qD, fValue_qio, fValue_qXR[i_qH + 1], fValue_qXR[i_qH + 2], fValue_qXR[i_qH + 3], fValue_qXR[i_qH + 4]);
                            fValue_qD = fValue_qD + fValue_qXR[i_qH + 1];
                            fValue_qio = fValue_qio + fValue_qXR[i_qH + 2];
                            // If ArcFromCbn returns null, nothing is emitted for this record, but
                            // the cursor has still advanced, so later records stay in place.
                            if (LorderiaArc_qf != null)
                            {
                                // The arc is sampled at 50 equal steps, plus the exact end point
                                // added after the loop, giving 51 points. For example, a sweep of
                                // π yields a step of about 0.0628 rad. Only MajorLength is used,
                                // so the samples follow a circle even if the arc is elliptical.
                                float fValue_qJt = LorderiaArc_qf.SweepAngle / 50.0f;
                                List<LorderiaPoint> ListEtlpoint_qM = new List<LorderiaPoint>();
                                double x_qz, y_qC;
                                for (int i_qF = 0; i_qF < 50; i_qF++)
                                {
                                    x_qz = LorderiaArc_qf.CenterPoint.X + LorderiaArc_qf.MajorLength * Math.Cos(LorderiaArc_qf.StartAngle + i_qF * fValue_qJt);
                                    y_qC = LorderiaArc_qf.CenterPoint.Y + LorderiaArc_qf.MajorLength * Math.Sin(LorderiaArc_qf.StartAngle + i_qF * fValue_qJt);
                                    ListEtlpoint_qM.Add(new LorderiaPoint((float)x_qz, (float)y_qC));
                                }
                                x_qz = LorderiaArc_qf.CenterPoint.X + LorderiaArc_qf.MajorLength * Math.Cos(LorderiaArc_qf.StartAngle + LorderiaArc_qf.SweepAngle);
                                y_qC = LorderiaArc_qf.CenterPoint.Y + LorderiaArc_qf.MajorLength * Math.Sin(LorderiaArc_qf.StartAngle + LorderiaArc_qf.SweepAngle);
                                ListEtlpoint_qM.Add(new LorderiaPoint((float)x_qz, (float)y_qC));
                                // The samples are first fitted back to a single arc. Only if that
                                // fit returns null is the 51-point polyline emitted instead.
                                LorderiaEllipticalArc LorderiaArc1 = DrawToolPointsToShape(ListEtlpoint_qM);
                                if (LorderiaArc1 != null)
                                {
                                    ListLorderiaShape_qNt.Add(LorderiaArc1);
                                }
                                else
                                {
                                    LorderiaPolyline_qW = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                                    LorderiaPolyline_qW.Vertices = ListEtlpoint_qM;
                                    AddPolylineOrLine(LorderiaPolyline_qW, ListLorderiaShape_qNt);
                                    LorderiaPolyline_qW = null;
                                }
                            }
                            // Together with the loop's own +3, this advances 5 floats past an arc
                            // record.
                            i_qH += 2;
                        }
                // Remembers where the pen stood before the next record, because a new run uses it
                // as its first vertex.
                fValue_qH = fValue_qD;
                fValue_qy = fValue_qio;
            }
            // Flushes the last open run. AddPolylineOrLine ignores null, so ending on a move or an arc
            // is fine.
            AddPolylineOrLine(LorderiaPolyline_qW, ListLorderiaShape_qNt);
        }

        /// <summary>
        /// 将数据缓冲区中的内容读入到折线来中
        /// </summary>
        /// <param name="LorderiaPolyline_qW"></param>
        /// <param name="ListLorderiaShape_qoh"></param>
        private static void AddPolylineOrLine(LorderiaPolyline LorderiaPolyline_qW, IList<LorderiaShape> ListLorderiaShape_qoh)
        {
            // Null input or a polyline with fewer than 2 vertices produces nothing. Exactly 2
            // vertices become a Line rather than a two-point Polyline.
            if (LorderiaPolyline_qW != null)
            {
                if (LorderiaPolyline_qW.Vertices.Count == 2)
                {
                    LorderiaLine LorderiaLine_qBB = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                    LorderiaLine_qBB.StartPoint.Copy(LorderiaPolyline_qW.Vertices[0]);
                    LorderiaLine_qBB.EndPoint.Copy(LorderiaPolyline_qW.Vertices[1]);
                    ListLorderiaShape_qoh.Add(LorderiaLine_qBB);
                }
                else if (LorderiaPolyline_qW.Vertices.Count > 2)
                {
                    ListLorderiaShape_qoh.Add(LorderiaPolyline_qW);
                }
            }
        }
        #endregion

        #region ExplodeLogo
        /// <summary>
        /// Snaps coordinates that CfloatNum treats as equal to one shared value: the first value
        /// seen for each X and for each Y. Nearly equal coordinates therefore become exactly equal.
        /// </summary>
        private static void optimizingPoint(ref List<LorderiaPoint> pointDataArray)
        {
            Dictionary<CfloatNum, int> pointCooX_qvR = new Dictionary<CfloatNum, int>();
            Dictionary<CfloatNum, int> pointCooY_qL = new Dictionary<CfloatNum, int>();
            List<CfloatNum> CfloatNumListX_qH = new List<CfloatNum>();
            List<CfloatNum> CfloatNumListY_q4 = new List<CfloatNum>();
            List<int> pointCooXIndex_qO = new List<int>();
            List<int> pointCooYIndex_qUI = new List<int>();
            for (int i = 0; i < pointDataArray.Count; i++)
            {
                CfloatNum CfloatNumX_qF = new CfloatNum(pointDataArray[i].X);
                AddooCrdinate(pointCooX_qvR, CfloatNumX_qF, pointCooXIndex_qO, CfloatNumListX_qH);
                CfloatNum CfloatNumY_qVz = new CfloatNum(pointDataArray[i].Y);
                AddooCrdinate(pointCooY_qL, CfloatNumY_qVz, pointCooYIndex_qUI, CfloatNumListY_q4);
            }
            for (int i = 0; i < pointDataArray.Count; i++)
            {
                pointDataArray[i].X = CfloatNumListX_qH[pointCooXIndex_qO[i]].numberValue;
                pointDataArray[i].Y = CfloatNumListY_q4[pointCooYIndex_qUI[i]].numberValue;

            }
        }
        private static void AddooCrdinate(Dictionary<CfloatNum, int> map, CfloatNum vector, List<int> valueIndex, List<CfloatNum> valueList)
        {
            int index = 0;
            CfloatNum pointCoo_nt = new CfloatNum(vector.numberValue);
            // The lookup depends on CfloatNum's equality and hash. A new key records its index as
            // the current map size, so indexes run 0, 1, 2, … in order of first appearance and
            // line up with valueList.
            if (!map.TryGetValue(vector, out index))
            {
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
        private static bool ExplodeGrid(LorderiaShape LorderiaLogo_qM, ShapeExplodeResult ShapeExplode_q3r, float fValue_qQV)
        {
            // Grid vertices are taken in pairs, each pair forming one separate line. An odd vertex
            // count throws on the last pair, because i+1 runs past the end.
            List<LorderiaPoint> ListEtlpoint_qM = ((LorderiaPolyline)LorderiaLogo_qM).Vertices;
            for (int i_q3 = 0; i_q3 < ListEtlpoint_qM.Count; i_q3 += 2)
            {
                AddPointsAsPolyline(new List<LorderiaPoint>() { ListEtlpoint_qM[i_q3], ListEtlpoint_qM[i_q3 + 1] }, ShapeExplode_q3r);
            }
            return true;
        }
        #endregion
        #region ExplodeLogoToPolylinesAndArcs[备用的分解算法，不用]
        /// <summary>
        /// 对逻辑图元的分解
        /// </summary>
        /// <param name="LorderiaLogo_qM"></param>
        /// <param name="ShapeExplode_q3r"></param>
        /// <param name="fValue_qQV"></param>
        /// <returns></returns>
        private static bool ExplodeLogoToPolylinesAndArcs(LorderiaLogo LorderiaLogo_qM, ShapeExplodeResult ShapeExplode_q3r, float fValue_qQV)
        {
            // Without both CBN corners there is no source bounding box to scale from, so the logo
            // is not exploded.
            if (LorderiaLogo_qM.CbnLowerLeftCorner != null && LorderiaLogo_qM.CbnUpperRightCorner != null)
            {
                float fValue_qP = LorderiaLogo_qM.Location.Z;
                float[] fValue_qXR = LorderiaLogo_qM.CbnData;
                float fValue_qH = 0;
                float fValue_qy = 0;
                List<LorderiaPoint> ListEtlpoint_qUA = new List<LorderiaPoint>();
                Matrix aMatrix_q7b = new Matrix();
                //设置比例变换的比例因子：(目标包围盒大小／源包围盒大小)
                aMatrix_q7b.Translate(-LorderiaLogo_qM.CbnLowerLeftCorner.X, -LorderiaLogo_qM.CbnLowerLeftCorner.Y, MatrixOrder.Append);
                if (LorderiaLogo_qM.Width == 0)
                    aMatrix_q7b.Scale(1, LorderiaLogo_qM.Height / (LorderiaLogo_qM.CbnUpperRightCorner.Y - LorderiaLogo_qM.CbnLowerLeftCorner.Y), MatrixOrder.Append);
                else
                    if (LorderiaLogo_qM.Height == 0)
                        aMatrix_q7b.Scale(LorderiaLogo_qM.Width / (LorderiaLogo_qM.CbnUpperRightCorner.X - LorderiaLogo_qM.CbnLowerLeftCorner.X), 1, MatrixOrder.Append);
                    else
                        aMatrix_q7b.Scale(LorderiaLogo_qM.Width / (LorderiaLogo_qM.CbnUpperRightCorner.X - LorderiaLogo_qM.CbnLowerLeftCorner.X),
                                          LorderiaLogo_qM.Height / (LorderiaLogo_qM.CbnUpperRightCorner.Y - LorderiaLogo_qM.CbnLowerLeftCorner.Y), MatrixOrder.Append);
                // A horizontal flip mirrors about x = 0, then shifts right by Width so the shape
                // lands back in the box from 0 to Width. This must run after the scale and before
                // the shear, rotation and final placement.
                if (LorderiaLogo_qM.FlippedHorizontally == true)
                {
                    aMatrix_q7b.Scale(-1, 1, MatrixOrder.Append);
                    aMatrix_q7b.Translate(LorderiaLogo_qM.Width, 0, MatrixOrder.Append);
                }
                // ItalicAngle is passed to Math.Tan, so it is in radians. LogoAngle is passed
                // straight to Matrix.Rotate, which takes degrees.
                aMatrix_q7b.Shear((float)Math.Tan(LorderiaLogo_qM.ItalicAngle), 0, MatrixOrder.Append);
                aMatrix_q7b.Rotate(LorderiaLogo_qM.LogoAngle, MatrixOrder.Append);
                aMatrix_q7b.Translate(LorderiaLogo_qM.Location.X, LorderiaLogo_qM.Location.Y, MatrixOrder.Append);
                //以PLT的扫描线步长来匹配圆弧生成多义线的精度。

                float param_qU = 0.0f;
                // The arc-to-polyline tolerance is derived from fValue_qQV and the full matrix, so
                // the precision follows the final scale.
                param_qU = GetHatchWidthMultiplier(fValue_qQV, aMatrix_q7b);
                for (int i_q3 = 0; i_q3 < fValue_qXR.Length; i_q3 += 3)
                {
                    // Unlike DecodeHatchDataToPolylinesAndArcs, the pen is advanced before the point is added, and the
                    // first vertex of a run is the position before the segment. All points carry
                    // the logo's Z.
                    if (fValue_qXR[i_q3] == 41)  //绘制任意线
                    {
                        if (ListEtlpoint_qUA.Count == 0)
                            ListEtlpoint_qUA.Add(new LorderiaPoint(fValue_qH, fValue_qy, fValue_qP));
                        fValue_qH = fValue_qH + fValue_qXR[i_q3 + 1];
                        fValue_qy = fValue_qy + fValue_qXR[i_q3 + 2];
                        ListEtlpoint_qUA.Add(new LorderiaPoint(fValue_qH, fValue_qy, fValue_qP));
                    }
                    else
                    {
                        if (fValue_qXR[i_q3] == 40)               //移动
                        {
                            // A move whose offset equals the current position on both axes
                            // (compared with tolerance 0) only advances the cursor and keeps the
                            // current run open.
                            if (MathUtil.FloatEq(fValue_qH, fValue_qXR[i_q3 + 1], 0) && MathUtil.FloatEq(fValue_qy, fValue_qXR[i_q3 + 2], 0))
                            {
                                fValue_qH = fValue_qH + fValue_qXR[i_q3 + 1];
                                fValue_qy = fValue_qy + fValue_qXR[i_q3 + 2];
                                continue;
                            }
                            fValue_qH = fValue_qH + fValue_qXR[i_q3 + 1];
                            fValue_qy = fValue_qy + fValue_qXR[i_q3 + 2];
                            AddTransformedPointsAsPolyline(ListEtlpoint_qUA, aMatrix_q7b, ShapeExplode_q3r);
                            ListEtlpoint_qUA = new List<LorderiaPoint>();
                        }
                        else
                            if (fValue_qXR[i_q3] == 466)  //绘制点
                            {
                                AddTransformedPointsAsPolyline(ListEtlpoint_qUA, aMatrix_q7b, ShapeExplode_q3r);
                                ListEtlpoint_qUA = new List<LorderiaPoint>();
                                fValue_qH = fValue_qH + fValue_qXR[i_q3 + 1];
                                fValue_qy = fValue_qy + fValue_qXR[i_q3 + 2];
                                LorderiaPoint ps = new LorderiaPoint(fValue_qH, fValue_qy);
                                ps.Transform(aMatrix_q7b);
                                LorderiaDot dot_qJM = ShapeFactory.CreateShape(LorderiaShapeType.Dot) as LorderiaDot;
                                //设置位置
                                dot_qJM.X = ps.X;
                                dot_qJM.Y = ps.Y;
                                dot_qJM.Z = fValue_qP;
                                ShapeExplode_q3r.ResultShapesNotMatchingDestinationTypes.Add(dot_qJM);
                            }
                            else
                                if (fValue_qXR[i_q3] == 42)  //绘制圆弧
                                {
                                    AddTransformedPointsAsPolyline(ListEtlpoint_qUA, aMatrix_q7b, ShapeExplode_q3r);
                                    ListEtlpoint_qUA = new List<LorderiaPoint>();
                                    LorderiaEllipticalArc LorderiaArc_qf = LogoUtil.ArcFromCbn(fValue_qH, fValue_qy, fValue_qXR[i_q3 + 1], fValue_qXR[i_q3 + 2], fValue_qXR[i_q3 + 3], fValue_qXR[i_q3 + 4]);
                                    // ArcFromCbn returns its angles in radians. They are converted
                                    // to degrees here, and a negative sweep is turned into a
                                    // positive sweep with a clockwise direction.
                                    LorderiaArc_qf.StartAngle = (float)(LorderiaArc_qf.StartAngle * 180.0 / Math.PI);
                                    LorderiaArc_qf.SweepAngle = (float)(LorderiaArc_qf.SweepAngle * 180.0 / Math.PI);
                                    if (LorderiaArc_qf.SweepAngle < 0)
                                    {
                                        LorderiaArc_qf.Direction = EN_EllipseDirection.CW;  //圆弧填充方向
                                        LorderiaArc_qf.SweepAngle = -LorderiaArc_qf.SweepAngle;
                                    }
                                    else
                                        LorderiaArc_qf.Direction = EN_EllipseDirection.CCW;  //圆弧填充方向
                                    ProcessArcAboutPLT(LorderiaArc_qf, ShapeExplode_q3r.ResultShapes, fValue_qQV);
                                    fValue_qH = fValue_qH + fValue_qXR[i_q3 + 1];
                                    fValue_qy = fValue_qy + fValue_qXR[i_q3 + 2];
                                    i_q3 += 2;
                                }
                    }
                }
                AddTransformedPointsAsPolyline(ListEtlpoint_qUA, aMatrix_q7b, ShapeExplode_q3r);
                return true;

            }
            return false;
        }
        /// <summary>
        /// 将点序列转换成折线图元在数组中
        /// </summary>
        /// <param name="ListLorderiaPoint_qYjc"></param>
        /// <param name="ShapeExplode_qnr"></param>
        private static void AddPointsAsPolyline(List<LorderiaPoint> ListLorderiaPoint_qYjc, ShapeExplodeResult ShapeExplode_qnr)
        {
            // Exactly two points become a Line. Any other count, including 0 or 1, becomes a
            // polyline that wraps the caller's list without copying it.
            if (ListLorderiaPoint_qYjc.Count == 2)
            {
                LorderiaLine LorderiaLine_qUb = new LorderiaLine(ListLorderiaPoint_qYjc[0], ListLorderiaPoint_qYjc[1]);
                ShapeExplode_qnr.ResultShapes.Add(LorderiaLine_qUb);
            }
            else
            {
                LorderiaPolyline LorderiaPolyline_qOZ = new LorderiaPolyline();
                LorderiaPolyline_qOZ.Vertices = ListLorderiaPoint_qYjc;
                ShapeExplode_qnr.ResultShapes.Add(LorderiaPolyline_qOZ);
            }
        }
        /// <summary>
        /// 将点序列转换成折线图元在数组中
        /// </summary>
        /// <param name="ListLorderiaPoint_qYjc"></param>
        /// <param name="ShapeExplode_qnr"></param>
        private static void AddTransformedPointsAsPolyline(List<LorderiaPoint> ListLorderiaPoint_qYjc, System.Drawing.Drawing2D.Matrix aMatrix, ShapeExplodeResult ShapeExplode_qnr)
        {
            // Points are transformed on an array copy, and 1 point produces nothing. The caller's
            // list is replaced afterwards anyway.
            if (ListLorderiaPoint_qYjc.Count == 0)
            {
                return;
            }
            else
                if (ListLorderiaPoint_qYjc.Count == 2)
                {
                    LorderiaPoint[] ListLorderiaPoint_qQ = ListLorderiaPoint_qYjc.ToArray();
                    PointUtil.TransformPoints(aMatrix, ListLorderiaPoint_qQ);
                    LorderiaLine LorderiaLine_qUb = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                    LorderiaLine_qUb.StartPoint.Copy(ListLorderiaPoint_qQ[0]);
                    LorderiaLine_qUb.EndPoint.Copy(ListLorderiaPoint_qQ[1]);
                    ShapeExplode_qnr.ResultShapes.Add(LorderiaLine_qUb);
                }
                else if (ListLorderiaPoint_qYjc.Count > 2)
                {
                    LorderiaPoint[] ListLorderiaPoint_qQ = ListLorderiaPoint_qYjc.ToArray();
                    PointUtil.TransformPoints(aMatrix, ListLorderiaPoint_qQ);
                    List<LorderiaPoint> ListPoints = new List<LorderiaPoint>();
                    ListPoints.AddRange(ListLorderiaPoint_qQ);
                    LorderiaPolyline LorderiaPolyline_qOZ = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                    LorderiaPolyline_qOZ.Vertices = ListPoints;
                    ShapeExplode_qnr.ResultShapes.Add(LorderiaPolyline_qOZ);
                }
        }

        #endregion

        #region 上层图元的分解方法split中用到
        #region ExplodePathToLinesPolylinesAndArcs
        /// <summary>
        /// 对路径的分解
        /// </summary>
        /// <param name="LorderiaPath_qSy"></param>
        /// <param name="ShapeExplode_q8dVC"></param>
        /// <param name="fValue_qV"></param>
        /// <param name="bool_qw"></param>
        /// <returns></returns>
        private static bool ExplodePathToLinesPolylinesAndArcs(LorderiaPath LorderiaPath_qSy, ShapeExplodeResult ShapeExplode_q8dVC, float fValue_qV, bool bool_qw)
        {
            // The path is first split into its component shapes. Each one is exploded like a group
            // child, and the path always reports success.
            List<LorderiaShape> ListLorderiaShape_qH = ExplodePathToShapes(LorderiaPath_qSy);
            foreach (LorderiaShape ct_qi in ListLorderiaShape_qH)
            {
                bool bool_qn = ExplodeChildToLinesPolylinesAndArcs(ct_qi, ShapeExplode_q8dVC, fValue_qV, bool_qw);
                //若分解返回失败意味着分解的目的图元与选择的分解类型不符
                if (!bool_qn)
                {
                    ShapeExplode_q8dVC.ResultShapesNotMatchingDestinationTypes.Add(ct_qi.Clone());
                    if (bool_qw)
                        ShapeExplode_q8dVC.ResultShapes.Add(ct_qi.Clone());
                }
            }
            return true;
        }

        #endregion

        #region ExplodeSimpleTextToLinesPolylinesAndArcs  SimpleText
        private static bool ExplodeSimpleTextToLinesPolylinesAndArcs(LorderiaSimpleText LorderiaSimpleText_qP, ShapeExplodeResult ShapeExplode_qz, bool bool_qiX)
        {

            // Copies only X and Y, so Z is dropped and later edits do not touch the text's own
            // vertices.
            List<LorderiaPoint> ListVertices_qE = new List<LorderiaPoint>();
            foreach (LorderiaPoint p in LorderiaSimpleText_qP.Vertices)
                ListVertices_qE.Add(new LorderiaPoint(p.X, p.Y));
            bool bool_q7 = ExplodeText(ListVertices_qE, ShapeExplode_qz);
            if (!bool_q7)
                return false;
            return true;
        }
        private static bool ExplodeText(List<LorderiaPoint> Vertices, ShapeExplodeResult ShapeExplode_q3r)
        {
            try
            {
                float x1, y1, x2, y2;
                // Vertices are read as a start point followed by segment end/start pairs. When an
                // end point meets the next start point within 0.0001 on both axes, the stroke
                // continues. Otherwise the current stroke is emitted and a new one starts at the
                // next start point.
                List<LorderiaPoint> ListEtlpoint_qYj = new List<LorderiaPoint>();
                ListEtlpoint_qYj.Add(Vertices[0]);
                for (int i_qx = 1; i_qx < Vertices.Count - 1; i_qx += 2)
                {
                    x1 = Vertices[i_qx].X;
                    y1 = Vertices[i_qx].Y;
                    x2 = Vertices[i_qx + 1].X;
                    y2 = Vertices[i_qx + 1].Y;
                    if (Math.Abs(x1 - x2) < 0.0001 && Math.Abs(y1 - y2) < 0.0001)
                    {
                        ListEtlpoint_qYj.Add(Vertices[i_qx]);
                    }
                    else
                    {
                        ListEtlpoint_qYj.Add(Vertices[i_qx]);
                        AddPointsAsPolyline(ListEtlpoint_qYj, ShapeExplode_q3r);
                        ListEtlpoint_qYj = new List<LorderiaPoint>();
                        ListEtlpoint_qYj.Add(Vertices[i_qx + 1]);
                    }
                }
                // The last vertex closes the final stroke. An empty vertex list throws at
                // Vertices[0], and that exception is reported as failure.
                ListEtlpoint_qYj.Add(Vertices[Vertices.Count - 1]);
                AddPointsAsPolyline(ListEtlpoint_qYj, ShapeExplode_q3r);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region ExplodeTextToLinesPolylinesAndArcs   Text
        /// <summary>
        /// 文本的分解
        /// </summary>
        /// <param name="LorderiaText_qR"></param>
        /// <param name="ShapeExplode_q1"></param>
        /// <param name="bool_qf"></param>
        /// <returns></returns>
        private static bool ExplodeTextToLinesPolylinesAndArcs(LorderiaText LorderiaText_qR, ShapeExplodeResult ShapeExplode_q1, bool bool_qf)
        {
            float fValue_qP = LorderiaText_qR.Location.Z;
            Matrix aMatrix_q7b = new Matrix();
            // Glyph data is stored in integer units, so the scale is divided by IntegerScale.
            // TextAngle is in radians and is converted to degrees for Matrix.Rotate. The order is
            // scale, then italic shear, then rotation, then translation to the location.
            aMatrix_q7b.Scale(LorderiaText_qR.ScaleX / TextNativeMethods.IntegerScale, LorderiaText_qR.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
            aMatrix_q7b.Shear((float)Math.Tan(LorderiaText_qR.ItalicAngle), 0, MatrixOrder.Append);
            aMatrix_q7b.Rotate(LorderiaText_qR.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            aMatrix_q7b.Translate(LorderiaText_qR.Location.X, LorderiaText_qR.Location.Y, MatrixOrder.Append);
            int[] int_qP = LorderiaText_qR.GetLoadedData();
            List<LorderiaShape> ListLorderiaShape_qcV = LogoUtil.ConvertCbnToShapes(int_qP, aMatrix_q7b);
            // The matrix is released once ConvertCbnToShapes has applied it.
            aMatrix_q7b.Dispose();
            for (int i_q3 = 0; i_q3 < ListLorderiaShape_qcV.Count; i_q3++)
            {
                switch (ListLorderiaShape_qcV[i_q3].ShapeType)
                {
                    // Dots in text are not a target type. They always go to the non-matching list,
                    // and are kept in the result only when bool_qf is true. Every emitted shape is
                    // given the text's Z.
                    case LorderiaShapeType.Dot:
                        ((LorderiaDot)ListLorderiaShape_qcV[i_q3]).Z = fValue_qP;
                        ShapeExplode_q1.ResultShapesNotMatchingDestinationTypes.Add(ListLorderiaShape_qcV[i_q3].Clone());
                        if (bool_qf)
                            ShapeExplode_q1.ResultShapes.Add(ListLorderiaShape_qcV[i_q3].Clone());
                        break;
                    case LorderiaShapeType.Polyline:
                        SetPolylineZ((LorderiaPolyline)ListLorderiaShape_qcV[i_q3], fValue_qP);
                        ShapeExplode_q1.ResultShapes.Add(ListLorderiaShape_qcV[i_q3]);
                        break;
                    case LorderiaShapeType.EllipticalArc:
                        ((LorderiaEllipticalArc)ListLorderiaShape_qcV[i_q3]).CenterPoint.Z = fValue_qP;
                        ShapeExplode_q1.ResultShapes.Add(ListLorderiaShape_qcV[i_q3]);
                        break;
                    case LorderiaShapeType.Line:
                        SetLineZ((LorderiaLine)ListLorderiaShape_qcV[i_q3], fValue_qP);
                        ShapeExplode_q1.ResultShapes.Add(ListLorderiaShape_qcV[i_q3]);
                        break;
                }
            }
            return true;
        }

        #endregion

        #endregion
        #endregion
    }
}
