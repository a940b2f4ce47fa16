/*
 * Turns the drawing's layers and shapes into laser-marking command streams built through
 * HM_DAL_UdmGenerator, and sends a few direct control commands to the device. The fly-mark writers
 * flatten shapes into point lists and rely on LineToPointList or pointToPolyLine to emit segments.
 * The 2.5D writer rescales points using the 3D lens calibration. Calibration writers either route
 * polylines through common3D or generate circles and shapes directly. Border and frame writers
 * draw extents rectangles, and processCommonMarkMode wraps the 2D or 3D writer with the file
 * header, footer and save.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using System.Collections.Generic;
using HM_CSComm;
using DrataTix;
using EvdeVio.Object.Dialog;
using System.Drawing;
using FenneLin;
using Lorderia.Framework;
using LORDERIA.ObjectLibrary;
using OblaTia.form;

namespace JalraNex
{
    public partial class frmCadDoc : DevComponents.DotNetBar.Office2007Form, ISerializable
    {
        /// <summary>
        /// Builds one repeating fly-mark pass from every marking-enabled shape in marking-enabled
        /// layers, optionally only selected ones. Points are shifted so the leftmost X becomes 0
        /// and Y moves by yOffset. Even-indexed point pairs are drawn with the laser on and
        /// odd-indexed pairs are moved over with it off. The result is always 0.
        /// </summary>
        public int writeShapeFlyMarkData_bin_JiEr(ref HM_DAL_UdmGenerator theUDM, int nMarkCount, bool bSelect, bool sameSpaceMark, float yOffset)
        {
            int rValue = 0;

            List<PointF> theList = new List<PointF>();
            // The mark spacing only counts when sameSpaceMark is set; otherwise it is zeroed
            // below, so the per-pass advance is just the content width.
            float fSpace = GlobalManager.FlyMarkData.m_fMarkSpace;

            // Mark parameters come from the current layer once, before any shape is read, so every
            // shape in this pass uses them.
            m_core.GetCurrentLayer().UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
            UInt32 uiCount = (UInt32)m_core.GetCurrentLayer().MarkParameters.m_LaserPropritesStruct.m_repeatCount;
            // With equal-spacing marking the loop count is set to Int32.MaxValue in place of the
            // layer's repeat count.
            if (sameSpaceMark)
            {
                uiCount = Int32.MaxValue;
            }
            else
            {
                fSpace = 0;
            }

            List<PointF> buildList = new List<PointF>();
            foreach (LorderiaLayer layer in m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
            {
                if (layer.EnableMarking && this.LayerEnableMark(layer))
                {
                    foreach (LorderiaShape shape in layer.ShapeList)
                    {
                        if (!shape.EnableMarking)
                        {
                            continue;
                        }
                        if (bSelect && !shape.bSelect)
                        {
                            continue;
                        }
                        // The text or barcode number handling runs before Get2DdataTo3DModel is
                        // read for the same shape, so the points taken are those of the shape
                        // after that call.
                        if (shape.ShapeType == LorderiaShapeType.Text)
                        {
                            jumpNumForText(shape);
                        }
                        if (shape.ShapeType == LorderiaShapeType.Barcode)
                        {
                            jumpNumForBarcode(shape);
                        }
                        buildList.AddRange(shape.Get2DdataTo3DModel());
                    }
                }
            }

            if (buildList != null && buildList.Count > 0)
            {
                // The X range is scanned over all collected points; its width (maxX - minX) drives
                // both the shift to zero and the loop advance below.
                float minX = float.MaxValue;
                float maxX = float.MinValue;
                for (int i = 0; i < buildList.Count; i++)
                {
                    minX = Math.Min(minX, buildList[i].X);
                    maxX = Math.Max(maxX, buildList[i].X);
                }
                for (int i = 0; i < buildList.Count; i++)
                {
                    PointF point = buildList[i];
                    point.X -= minX;
                    point.Y += yOffset;
                    buildList[i] = point;
                }

                // This laser-off move from the origin to the first point's height is emitted
                // before the loop head, so it runs once and is not repeated each pass.
                this.LineToPointList(new PointF(0, 0), new PointF(0, buildList[0].Y), ref theUDM, false, false);

                byte PacketIndex = 0;
                // Gen_RecycleHead returns the loop start address, which Gen_RecycleTail needs at
                // the end together with the packet index read right after it.
                UInt32 loopHeadAddr = (UInt32)theUDM.Gen_RecycleHead(uiCount, 0x0A);
                PacketIndex = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                // The advance per pass is the content width plus spacing, scaled by 10000.
                // Example: minX 2, maxX 22, spacing 5 gives (20 + 5) * 10000 = 250000.
                UInt32 uiImmove = (UInt32)((maxX - minX + fSpace) * 10000);
                theUDM.Gen_Irmove(0x1FE10000, 0x80);
                theUDM.Gen_Immove(uiImmove, 0x920);
                theUDM.Gen_Immove(0, 0x924);

                // Only the mark mode decides which of the two string values goes into the
                // register.
                if (GlobalManager.FlyMarkData.m_MarkModeSelect == GlobalManager.MarkMode.GeneralMarkMode)
                {
                    m_clsDeviceManager.HM_RegWrite_AsString(0x1FE1093C, 6, "0.1");
                }
                else
                {
                    m_clsDeviceManager.HM_RegWrite_AsString(0x1FE1093C, 6, "2.0");
                }
                // A laser-off move from the left edge at the first point's height to the first
                // point itself.
                this.LineToPointList(new PointF(0, buildList[0].Y), buildList[0], ref theUDM, false, false);
                for (int i = 0; i < buildList.Count - 1; i++)
                {
                    // Point pairs (0,1), (2,3), … are strokes with the laser on; pairs (1,2),
                    // (3,4), … are laser-off moves joining one stroke's end to the next stroke's
                    // start.
                    if (i % 2 == 0)
                    {
                        bool bEnd = false;
                        // The last stroke carries the end flag only when there is no trailing
                        // spacing move; otherwise that move below carries it.
                        if (i + 1 == buildList.Count - 1)
                        {
                            if (!sameSpaceMark)
                            {
                                bEnd = true;
                            }
                        }
                        this.LineToPointList(buildList[i], buildList[i + 1], ref theUDM, true, bEnd);
                    }
                    else
                    {
                        this.LineToPointList(buildList[i], buildList[i + 1], ref theUDM, false, false);
                    }
                }
                // With equal spacing, a final laser-off move goes from the last point to (width +
                // spacing, first Y) and ends the pass. Example: width 20 and spacing 5 end at X
                // 25.
                if (sameSpaceMark)
                {
                    PointF newPoint = new PointF();
                    newPoint.X = maxX - minX + fSpace;
                    newPoint.Y = buildList[0].Y;
                    this.LineToPointList(buildList[buildList.Count - 1], newPoint, ref theUDM, false, true);
                }

                theUDM.Gen_RecycleTail(0x0A, loopHeadAddr, PacketIndex);
            }
            return rValue;
        }

        /// <summary>
        ///一笔，起点和终点
        /// </summary>
        /// <returns></returns>
        private void LineToPointList(PointF startPoint, PointF endPoint, ref HM_DAL_UdmGenerator theUDM, bool blaserOn, bool bEnd)
        {
            // Draws one segment from startPoint to endPoint. Off-laser moves, and all moves
            // outside the general mark mode, are split into roughly 0.5-unit pieces. Segments
            // shorter than 0.0001 emit nothing.
            float fStep = 0.5f;
            PointF Pt;
            List<PointF> points = new List<PointF>();

            double dLenght = Math.Sqrt(Math.Pow(startPoint.X - endPoint.X, 2) + Math.Pow(startPoint.Y - endPoint.Y, 2));
            if (dLenght < 0.0001f)
            {
                return;
            }

            // In the general mark mode a laser-on segment is emitted as a single line. Every other
            // combination is subdivided.
            if (!(GlobalManager.FlyMarkData.m_MarkModeSelect == GlobalManager.MarkMode.GeneralMarkMode && blaserOn))
            {
                // The piece count is the length divided by 0.5, rounded to nearest, with a minimum
                // of 1. Example: length 2 gives (int)(0.5 + 4) = 4.
                int nCount = (int)(0.5 + dLenght / fStep);
                if (nCount < 1)
                {
                    nCount = 1;
                }

                //x=startX时，dstep为正(startY-endY)
                if (Math.Abs(startPoint.X - endPoint.X) < 0.00001)
                {
                    fStep = (endPoint.Y - startPoint.Y) / nCount;
                    for (int i = 0; i < nCount; i++)
                    {
                        Pt = new PointF();
                        Pt.X = startPoint.X;
                        Pt.Y = startPoint.Y + i * fStep;
                        points.Add(Pt);
                    }
                }
                else
                {
                    // Points are generated along X on the line y = slope * x + B. The loop stops
                    // one piece short of the end, and the end point is added afterwards.
                    fStep = (endPoint.X - startPoint.X) / nCount;
                    double dStepYdivStepX = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                    double B = startPoint.Y - dStepYdivStepX * startPoint.X;
                    for (int i = 0; i < nCount; i++)
                    {
                        Pt = new PointF();
                        Pt.X = startPoint.X + i * fStep;
                        Pt.Y = (float)(Pt.X * dStepYdivStepX + B);

                        points.Add(Pt);
                    }
                }

                // The loop never reaches endPoint itself, so it is appended unless the last point
                // already lies within 0.001 of it. Example: (0,0) to (2,0) gives X 0, 0.5, 1, 1.5
                // and then (2,0), which makes four lines.
                PointF lastPt = points[points.Count - 1];
                if (Math.Abs(lastPt.X - endPoint.X) > 0.001f || Math.Abs(lastPt.Y - endPoint.Y) > 0.001f)
                {
                    points.Add(new PointF(endPoint.X, endPoint.Y));
                }
            }
            else
            {
                points.Add(startPoint);
                points.Add(endPoint);
            }

            float fOut = 0;
            float fStop = 0;
            // fOut is 1 for laser-off moves and 0 for laser-on strokes; it is passed on every
            // emitted line.
            if (!blaserOn)
            {
                fOut = 1;
            }
            for (int i = 0; i < points.Count - 1; i++)
            {
                // The stop flag is raised only on the final line of a segment marked bEnd.
                if (bEnd && i + 1 == points.Count - 1)
                {
                    fStop = 1;
                }
                PointVal_t startP = new PointVal_t(points[i].X, points[i].Y, fOut, fStop);
                PointVal_t endP = new PointVal_t(points[i + 1].X, points[i + 1].Y, fOut, fStop);
                theUDM.Gen_Line2D(startP, endP);
            }
        }

        /// <summary>
        /// 正常打标2.5D
        /// </summary> 
        /// <returns></returns>
        public int writeTwoHalfFlyMarkData_bin(ref HM_DAL_UdmGenerator theUDM, int nMarkCount, bool bSelect, float zValue)
        {
            // Marks each enabled shape at height zValue, scaling its XY to the calibrated lens
            // geometry and giving it a fixed motor position. The return value is the
            // number-handling result of the last text or barcode shape, and 0 if there are none.
            int rValue = 0;

            // The dialog is created only to read the stored 3D calibration and is disposed
            // straight after.
            Adjust_3D lensDlg = new Adjust_3D();
            EvdeVio.Object.Dialog.CalibrateParameter3D calibrateParameter3d = lensDlg.Get3DCalibrateParameter();
            lensDlg.Dispose();
            double BaseFocalDistance = calibrateParameter3d.m_BaseFocalDistance;

            foreach (LorderiaLayer layer in m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
            {
                if (layer.EnableMarking && this.LayerEnableMark(layer))
                {
                    // Unlike the fly-mark writer, each layer emits its own mark parameters before
                    // its shapes.
                    layer.UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);

                    foreach (LorderiaShape shape in layer.ShapeList)
                    {
                        if (!shape.EnableMarking)
                        {
                            continue;
                        }
                        if (bSelect && !shape.bSelect)
                        {
                            continue;
                        }
                        if (shape.ShapeType == LorderiaShapeType.Text)
                        {
                            rValue = jumpNumForText(shape);
                        }
                        if (shape.ShapeType == LorderiaShapeType.Barcode)
                        {
                            rValue = jumpNumForBarcode(shape);
                        }
                        List<PointF> pointDataArray = shape.Get2DdataTo3DModel();
                        // Right-to-left shapes have their point order reversed, so pointToPolyLine
                        // joins and emits them from the other end.
                        if (shape.bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                        {
                            pointDataArray.Reverse();
                        }

                        // The motor distance comes from the focal distance left after subtracting
                        // zValue: A * (base - z) + B - offset.
                        double cenFocalDistan = BaseFocalDistance - zValue;
                        double autualMotorDis = calibrateParameter3d.m_FactorA * cenFocalDistan + calibrateParameter3d.m_FactorB
                            - calibrateParameter3d.m_MotorOffset;

                        for (int i = 0; i < pointDataArray.Count; i++)
                        {
                            PointF point = new PointF();
                            float lensSpace = calibrateParameter3d.m_XYLensSpace;
                            // X and Y use different magnification. X includes the lens spacing and
                            // Y does not. Example: base 100, spacing 10, z 10 scales X by 110/100
                            // = 1.1 and Y by 100/90 ≈ 1.111.
                            point.X = (float)(pointDataArray[i].X * ((BaseFocalDistance + lensSpace) / (BaseFocalDistance + lensSpace - zValue)));
                            point.Y = (float)(pointDataArray[i].Y * (BaseFocalDistance / (BaseFocalDistance - zValue)));
                            pointDataArray[i] = point;
                        }

                        pointToPolyLine(ref theUDM, pointDataArray, autualMotorDis);
                    }
                }
            }
            return rValue;
        }
        /// <param name="pointDataArray"></param>
        /// <param name="machinePosition">第三方轴的位置(第一个电机)</param>
        private int pointToPolyLine(ref HM_DAL_UdmGenerator theUDM, List<PointF> pointDataArray, double machinePosition)
        {
            // Groups consecutive points into 3D polylines at a fixed Z and returns 0 for a null or
            // empty list and 1 otherwise. Points are read as stroke pairs starting at index 1; a
            // stroke that starts where the last one ended continues the same polyline.
            if (pointDataArray == null || pointDataArray.Count == 0)
            {
                return 0;
            }
            // The motor position is clamped to [-4, 4] and then scaled by 4 * 154 = 616. Example:
            // 5 clamps to 4 and becomes 2464, and -1.5 becomes -924.
            if (machinePosition >= 4)
            {
                machinePosition = 4;
            }
            if (machinePosition <= -4)
            {
                machinePosition = -4;
            }
            machinePosition *= 4;
            machinePosition *= 154;
            List<LORDERIAVertex> theList = new List<LORDERIAVertex>();
            LORDERIAVertex v = new LORDERIAVertex(pointDataArray[0].X, pointDataArray[0].Y, machinePosition);
            theList.Add(v);
            // Indices i and i+1 are the end of one stroke and the start of the next. If they
            // coincide within 1e-3 the polyline simply continues.
            for (int i = 1; i < pointDataArray.Count - 1; i += 2)
            {
                float x1 = pointDataArray[i].X;
                float y1 = pointDataArray[i].Y;
                float x2 = pointDataArray[i + 1].X;
                float y2 = pointDataArray[i + 1].Y;
                if (Math.Abs(x1 - x2) < 1e-3 && Math.Abs(y1 - y2) < 1e-3)
                {
                    v = new LORDERIAVertex(x1, y1, machinePosition);
                    theList.Add(v);
                    continue;
                }
                else
                {
                    // On a gap, the current polyline is closed at point i and emitted, and a new
                    // one starts at point i+1.
                    v = new LORDERIAVertex(x1, y1, machinePosition);
                    theList.Add(v);
                    theUDM.Gen_Polyline3D(theList.ConvertAll(p => new PointF((float)p.Vertex.X, (float)p.Vertex.Y)), theList.ConvertAll(p => (float)p.Vertex.Z));
                    theList.Clear();
                    v = new LORDERIAVertex(x2, y2, machinePosition);
                    theList.Add(v);
                }
            }

            // The last point is always appended before the final emit. A single-point list
            // therefore becomes a two-vertex polyline at the same spot.
            v = new LORDERIAVertex(pointDataArray[pointDataArray.Count - 1].X, pointDataArray[pointDataArray.Count - 1].Y, machinePosition);
            theList.Add(v);
            theUDM.Gen_Polyline3D(theList.ConvertAll(p => new PointF((float)p.Vertex.X, (float)p.Vertex.Y)), theList.ConvertAll(p => (float)p.Vertex.Z));
            return 1;
        }

        #region whole or local angle
        /// <summary>
        /// Applies the same angle to every entity in the document, not only to selected or enabled
        /// ones, and always returns 0.
        /// </summary>
        public int AlterFlyMarkAngle(double dAngle)
        {
            List<LorderiaShape> AllEntity = new List<LorderiaShape>();
            m_core.GetAllEntities(ref AllEntity);

            foreach (LorderiaShape shape in AllEntity)
            {
                shape.AlterFlyMarkAngle(dAngle);
            }
            return 0;
        }
        #endregion

        #region carlibrate

        /// <summary>
        /// 标定
        /// </summary>
        /// <returns></returns>
        public int writeShapeCarlibateMarkData_bin(ref HM_DAL_UdmGenerator theUDM, List<double> dAreaBoxlist, int nStyle)
        {
            // Generates calibration shapes for the given area boxes and style. On tab 1 they go
            // through the 3D pipeline; otherwise each is marked directly with the current layer's
            // parameters.
            List<LorderiaShape> shapeList = new List<LorderiaShape>();
            if (this.nTabIndex == 1)
            {
                List<Layer3D> layer3DList = new List<Layer3D>();
                Layer3D layer3D = new Layer3D();
                m_HansZoomCtrl.GetCarlibateShapeList_3D(ref shapeList, dAreaBoxlist, nStyle);
                foreach (LorderiaShape shape in shapeList)
                {
                    LorderiaShape tmpShape = shape;
                    // The cast requires every returned calibration shape to be an HM_PolyLine2D,
                    // or it throws InvalidCastException.
                    HM_PolyLine2D pline2D = (HM_PolyLine2D)tmpShape;

                    Polyline3D pline3D = new Polyline3D();
                    for (int i = 0; i < pline2D.Vertices.Count; i++)
                    {
                        // Only X and Y are copied, so the 3D points keep whatever Z PointF3D
                        // starts with.
                        PointF3D point3D = new PointF3D();
                        point3D.X = pline2D.Vertices[i].X;
                        point3D.Y = pline2D.Vertices[i].Y;
                        pline3D.AddPoint(point3D);
                    }
                    layer3D.AddPolyline(pline3D);
                }
                // All calibration polylines share one Layer3D, and common3D's result is returned.
                layer3DList.Add(layer3D);
                return this.common3D(ref theUDM, layer3DList);
            }
            else
            {
                m_HansZoomCtrl.GetCarlibateShapeList(ref shapeList, dAreaBoxlist, nStyle);

                m_core.GetCurrentLayer().UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
                foreach (LorderiaShape shape in shapeList)
                {
                    LorderiaShape tmpShape = shape;
                    // Each shape takes the current layer's parameters and is forced enabled for
                    // marking, whatever its earlier state.
                    tmpShape.setParameters(m_core.GetCurrentLayer().MarkParameters);
                    tmpShape.Enable = true;
                    tmpShape.EnableMarking = true;
                    tmpShape.UDMGenBin(ref theUDM);
                }
                return 0;
            }
        }

        /// <summary>
        /// Marks a circle of the given centre and radius at height zCoord, repeated the current
        /// layer's repeat count, then jumps back to Z 0. It always returns 0.
        /// </summary>
        public int write3D_ShapeCalibrateMarkData_bin(ref HM_DAL_UdmGenerator theUDM, float zCoord, PointF point, float radius)
        {
            // zCoord is multiplied by 4 before use, and the same scaled value is used for the
            // vertices and the Z jumps.
            zCoord *= 0x04;
            HM_PolyLine2D polyLine = new HM_PolyLine2D(m_HansZoomCtrl);
            float R = radius;
            // Vertices are placed about one degree apart. The angle is accumulated in float, so
            // the exact vertex count depends on rounding near 2π.
            for (float i = 0; i <= Math.PI * 2; i += (float)Math.PI / 180f)
            {
                float x = (float)(point.X + R * Math.Cos(i));
                float y = (float)(point.Y + R * Math.Sin(i));
                polyLine.Vertices.Add(new LorderiaPoint(x, y, zCoord));
            }
            // The first vertex is appended again to close the circle.
            polyLine.Vertices.Add(polyLine.Vertices[0]);

            m_core.GetCurrentLayer().setParameters(m_core.GetCurrentLayer().MarkParameters);
            // Only system version 0 writes the default parameter block before the layer's mark
            // parameters.
            if (GlobalManager.HM_GlobalData._SystemParam.m_Version == 0)
            {
                this.UDMGenBin_DefaultParameter(1, 1, ref theUDM);
            }

            m_core.GetCurrentLayer().UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);

            List<PointF> points = new List<PointF>();
            List<float> list_z = new List<float>();
            int vertexCount = polyLine.Vertices.Count;
            PointF pointf;
            for (int i = 0; i < vertexCount; i++)
            {
                pointf = new PointF();
                pointf.X = polyLine.Vertices[i].X;
                pointf.Y = polyLine.Vertices[i].Y;
                points.Add(pointf);
                list_z.Add(polyLine.Vertices[i].Z);
            }
            theUDM.Gen_JumpLine3D(new PointVal_t(), new PointVal_t(0, 0, zCoord));
            // Version 1 issues the 3D jump a second time. Other versions jump with Gen_Jump and
            // then wait m_WaitTimeZ / 10. Example: 500 waits 50.
            if (GlobalManager.HM_GlobalData._SystemParam.m_Version == 1)
            {
                theUDM.Gen_JumpLine3D(new PointVal_t(), new PointVal_t(0, 0, zCoord));
            }
            else
            {
                theUDM.Gen_Jump(0, 0, zCoord);
                var time = GlobalManager.HM_GlobalData._SystemParam.m_WaitTimeZ / 10;
                theUDM.Gen_Waitt((uint)time);
            }

            UInt32 uiCount = (UInt32)m_core.GetCurrentLayer().MarkParameters.m_LaserPropritesStruct.m_repeatCount;
            UInt32 loopHeadAddr = (UInt32)theUDM.Gen_RecycleHead(uiCount, 0x0A);
            byte PacketIndex = GlobalManager.UDM_BinSet.UDM_PacketIndex;

            theUDM.Gen_Polyline3D(points, list_z);

            theUDM.Gen_RecycleTail(0x0A, loopHeadAddr, PacketIndex);
            // After the loop the head jumps back to Z 0, so later output starts from zero height.
            theUDM.Gen_JumpLine3D(new PointVal_t(), new PointVal_t(0, 0, 0));

            return 0;
        }

        /// <summary>
        /// Builds the style-2 calibration shape for a single box size, lifts every vertex to
        /// zHeight without the factor of 4 used for circles, and marks it through common3D.
        /// </summary>
        public int writeLayerBoxCalibrateMarkData_bin(ref HM_DAL_UdmGenerator theUDM, float zHeight, float boxSize)
        {
            List<LorderiaShape> shapeList = new List<LorderiaShape>();

            List<double> dAreaBoxlist = new List<double>();
            dAreaBoxlist.Add(boxSize);
            m_HansZoomCtrl.GetCarlibateShapeList_3D(ref shapeList, dAreaBoxlist, 2);

            List<Layer3D> layer3DList = new List<Layer3D>();
            Layer3D layer3D = new Layer3D();
            foreach (LorderiaShape shape in shapeList)
            {
                LorderiaShape tmpShape = shape;
                HM_PolyLine2D pline2D = (HM_PolyLine2D)tmpShape;

                Polyline3D pline3D = new Polyline3D();
                for (int i = 0; i < pline2D.Vertices.Count; i++)
                {
                    PointF3D point3D = new PointF3D();
                    point3D.X = pline2D.Vertices[i].X;
                    point3D.Y = pline2D.Vertices[i].Y;
                    point3D.Z = zHeight;
                    pline3D.AddPoint(point3D);
                }
                layer3D.AddPolyline(pline3D);
            }
            layer3DList.Add(layer3D);
            return this.common3D(ref theUDM, layer3DList);
        }
        #endregion

        /// <summary>
        /// 标印范围
        /// </summary>
        public int writeShapeBorderData_bin(ref HM_DAL_UdmGenerator theUDM, int nMarkCount)
        {
            // Draws one rectangle around the union of extents of all enabled shapes in enabled
            // layers. Only the layer's EnableMarking flag is checked here, not LayerEnableMark.
            LORDERIAPointEx Prmin = new LORDERIAPointEx(), Prmax = new LORDERIAPointEx();

            // The bounds start at zero, so the rectangle always includes the origin. Example: a
            // single shape spanning (5,5)–(10,10) yields the rectangle (0,0)–(10,10).
            double dLeft = 0, dRight = 0, dTop = 0, dButtom = 0;

            LorderiaShape shape;

            foreach (LorderiaLayer layer in m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
            {
                if (layer.EnableMarking)
                {
                    for (int i = 0; i < layer.ShapeList.Count; i++)
                    {
                        shape = layer.ShapeList[i];
                        if (!shape.EnableMarking)
                        {
                            continue;
                        }

                        shape.FindExtents(Prmin, Prmax);

                        dLeft = (Prmin.X < dLeft ? Prmin.X : dLeft);
                        dRight = (Prmax.X > dRight ? Prmax.X : dRight);
                        dTop = (Prmax.Y > dTop ? Prmax.Y : dTop);
                        dButtom = (Prmin.Y < dButtom ? Prmin.Y : dButtom);
                    }
                }
            }

            PointVal_t p1 = new PointVal_t(), p2 = new PointVal_t();

            // The four edges go top, right, bottom and left, so each edge ends where the next one
            // starts.
            p1.x = dLeft; p1.y = dTop; p2.x = dRight; p2.y = dTop;
            theUDM.Gen_Line2D(p1, p2);

            p1.x = dRight; p1.y = dTop; p2.x = dRight; p2.y = dButtom;
            theUDM.Gen_Line2D(p1, p2);

            p1.x = dRight; p1.y = dButtom; p2.x = dLeft; p2.y = dButtom;
            theUDM.Gen_Line2D(p1, p2);

            p1.x = dLeft; p1.y = dButtom; p2.x = dLeft; p2.y = dTop;
            theUDM.Gen_Line2D(p1, p2);

            return 0;
        }
        /// <summary>
        /// Same zero-based union rectangle as writeShapeBorderData_bin, but taken over the current
        /// selection instead of the layers.
        /// </summary>
        public int writeSelectShapeBorderData_bin(ref HM_DAL_UdmGenerator theUDM, int nMarkCount)
        {
            LORDERIAPointEx Prmin = new LORDERIAPointEx(), Prmax = new LORDERIAPointEx();

            double dLeft = 0, dRight = 0, dTop = 0, dButtom = 0;

            List<LorderiaShape> SelectList = m_HansZoomCtrl.m_SelectionManager.GetSelectedEntityList();
            foreach (var shape in SelectList)
            {
                if (!shape.EnableMarking)
                {
                    continue;
                }
                shape.FindExtents(Prmin, Prmax);

                dLeft = (Prmin.X < dLeft ? Prmin.X : dLeft);
                dRight = (Prmax.X > dRight ? Prmax.X : dRight);
                dTop = (Prmax.Y > dTop ? Prmax.Y : dTop);
                dButtom = (Prmin.Y < dButtom ? Prmin.Y : dButtom);
            }

            PointVal_t p1 = new PointVal_t(), p2 = new PointVal_t();

            p1.x = dLeft; p1.y = dTop; p2.x = dRight; p2.y = dTop;
            theUDM.Gen_Line2D(p1, p2);

            p1.x = dRight; p1.y = dTop; p2.x = dRight; p2.y = dButtom;
            theUDM.Gen_Line2D(p1, p2);

            p1.x = dRight; p1.y = dButtom; p2.x = dLeft; p2.y = dButtom;
            theUDM.Gen_Line2D(p1, p2);

            p1.x = dLeft; p1.y = dButtom; p2.x = dLeft; p2.y = dTop;
            theUDM.Gen_Line2D(p1, p2);

            return 0;
        }

        /// <summary>
        /// 单帧展示
        /// </summary>
        /// <returns></returns>
        public int WriteSingleFrameDataBin(ref HM_DAL_UdmGenerator theUDM, int nMarkCount)
        {
            // Draws a separate extents rectangle for each enabled shape in every enabled layer,
            // rather than one rectangle around them all.
            LORDERIAPointEx Prmin, Prmax;
            double left, right, top, button;
            PointVal_t p1, p2;
            foreach (LorderiaLayer layer in m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
            {
                if (!layer.EnableMarking)
                {
                    continue;
                }
                {
                    var shape_list = layer.ShapeList;
                    for (int i = 0; i < shape_list.Count; i++)
                    {
                        var shape = shape_list[i];
                        if (!shape.EnableMarking)
                        {
                            continue;
                        }
                        // Fresh extents objects are made for each shape, so one shape's bounds
                        // never carry into the next.
                        Prmin = new LORDERIAPointEx();
                        Prmax = new LORDERIAPointEx();
                        left = 0;
                        right = 0;
                        top = 0;
                        button = 0;
                        shape.FindExtents(Prmin, Prmax);
                        left = Prmin.X;
                        right = Prmax.X;
                        top = Prmax.Y;
                        button = Prmin.Y;
                        p1 = new PointVal_t();
                        p2 = new PointVal_t();
                        p1.x = left;
                        p1.y = top;
                        p2.x = right;
                        p2.y = top;
                        theUDM.Gen_Line2D(p1, p2);
                        p1.x = right;
                        p1.y = top;
                        p2.x = right;
                        p2.y = button;
                        theUDM.Gen_Line2D(p1, p2);
                        p1.x = right;
                        p1.y = button;
                        p2.x = left;
                        p2.y = button;
                        theUDM.Gen_Line2D(p1, p2);
                        p1.x = left;
                        p1.y = button;
                        p2.x = left;
                        p2.y = top;
                        theUDM.Gen_Line2D(p1, p2);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Per-shape rectangles like WriteSingleFrameDataBin, taken over the selected shapes
        /// instead of the layers.
        /// </summary>
        public int WriteSelectSingleFrameDataBin(ref HM_DAL_UdmGenerator theUDM, int nMarkCount)
        {
            LORDERIAPointEx Prmin, Prmax;
            double left, right, top, button;
            PointVal_t p1, p2;
            foreach (LorderiaShape item in m_HansZoomCtrl.m_SelectionManager.GetSelectedEntityList())
            {
                if (!item.EnableMarking)
                {
                    continue;
                }
                Prmin = (new LORDERIA.ObjectLibrary.LORDERIAPointEx());
                Prmax = (new LORDERIA.ObjectLibrary.LORDERIAPointEx());
                left = 0;
                right = 0;
                top = 0;
                button = 0;
                item.FindExtents(Prmin, Prmax);
                left = Prmin.X;
                right = Prmax.X;
                top = Prmax.Y;
                button = Prmin.Y;
                p1 = new LORDERIA.ObjectLibrary.PointVal_t();
                p2 = new LORDERIA.ObjectLibrary.PointVal_t();
                p1.x = left;
                p1.y = top;
                p2.x = right;
                p2.y = top;
                theUDM.Gen_Line2D(p1, p2);
                p1.x = right;
                p1.y = top;
                p2.x = right;
                p2.y = button;
                theUDM.Gen_Line2D(p1, p2);
                p1.x = right;
                p1.y = button;
                p2.x = left;
                p2.y = button;
                theUDM.Gen_Line2D(p1, p2);
                p1.x = left;
                p1.y = button;
                p2.x = left;
                p2.y = top;
                theUDM.Gen_Line2D(p1, p2);
            }
            return 0;
        }

        /// <summary>
        /// 判断当前打标方式TAB
        /// </summary>
        /// <returns></returns>
        public int MarkType()
        {
            // processCommonMarkMode treats 0 as the 2D writer and any other value as the 3D
            // writer.
            return this.nTabIndex;
        }

        /// <summary>
        /// For each barcode with string splitting enabled, copies slices of its encoded string into
        /// the linked text shapes, found by uID across all layers, and redraws them.
        /// </summary>
        public void UpdateBarcodeSplitStr()
        {
            foreach (LorderiaLayer layer in m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    if (shape.ShapeType == LorderiaShapeType.Barcode)
                    {
                        if (((HM_Barcode)shape).m_barAdvPar.splitStrEnable)
                        {
                            // Each advanced entry names a target text uID and a 1-based position
                            // and length. Example: position 3 and length 4 on "ABCDEFGH" give
                            // "CDEF".
                            foreach (AdvancePar advpar in ((HM_Barcode)shape).m_barAdvPar.advParList)
                            {
                                foreach (LorderiaLayer layer2 in m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
                                {
                                    foreach (LorderiaShape shape2 in layer2.ShapeList)
                                    {
                                        if (advpar.strUid == shape2.m_uID &&
                                            shape2.ShapeType == LorderiaShapeType.Text)
                                        {
                                            ((HM_Text2D)shape2).ttfInfo.strEdit =
                                                ((HM_Barcode)shape).GetEncodeData().szString
                                                .Substring(advpar.strPos - 1, advpar.strLen);

                                            ((HM_Text2D)shape2).UpdateText();
                                            ((HM_Text2D)shape2).GetView().ReFresh_ZoomViewBound();
                                            // The break only leaves the current layer's shape
                                            // loop, so matching text in later layers is updated as
                                            // well.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless the connection check reports HM_OK. Otherwise it writes the
        /// register, resets the device and then cancels any stream download, in that order.
        /// </summary>
        public void stopMark()
        {
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }

            m_clsDeviceManager.HM_RegWrite_AsUInt(0x1FE1066C, 1, 1);
            m_clsDeviceManager.HM_DebugReset();
            m_clsDeviceManager.HM_StreamDownloadCancel();
        }
        /// <summary>
        /// Sends a pause only when the device connection check succeeds.
        /// </summary>
        public void PauseMark()
        {
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }
            m_clsDeviceManager.HM_DebugPause();
        }
        /// <summary>
        /// Resumes a paused run only when the device connection check succeeds.
        /// </summary>
        public void ContinueMark()
        {
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }
            m_clsDeviceManager.HM_DebugContinueRun();
        }

        /// <summary>
        /// 打标
        /// </summary>
        public int processCommonMarkMode(int nMode, string binfileStr, int nMarkCount)
        {
            // Any existing output file is deleted first, so the saved file holds only this run's
            // data.
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }

            HM_DAL_UdmGenerator theUDM = new HM_DAL_UdmGenerator(binfileStr);

            // The main header, default parameters and fly-mark disabling are written only when the
            // packet index is 0. Later packets skip them.
            if (GlobalManager.UDM_BinSet.UDM_PacketIndex == 0)
            {
                theUDM.Gen_Main();

                if (nTabIndex == 0)
                {
                    this.UDMGenBin_DefaultParameter(nMode, 0, ref theUDM);
                }
                else
                {
                    this.UDMGenBin_DefaultParameter(nMode, 1, ref theUDM);
                }
                this.UnEnableFlyMark(ref theUDM);

            }
            int rValue = 0;

            if (nTabIndex == 0)
            {
                rValue = this.writeShapeMarkData_bin(ref theUDM, nMarkCount, false);
            }
            else
            {
                rValue = this.write3DShapeMarkData_bin(ref theUDM, false);
            }

            // When the stop-location setting is 0, the head returns to the origin before the main
            // block ends.
            if (GlobalManager.HM_GlobalData._SystemParam.m_stopLocation == 0)
            {
                theUDM.Gen_Jump(0f, 0f, 0f);
            }
            theUDM.End_Main();

            theUDM.SaveToFile(binfileStr);

            return rValue;
        }

        /// <summary>
        /// Checks whether every entity's bounds lie within the device's marking range. It returns
        /// false at the first shape that fails and true for an empty drawing.
        /// </summary>
        public bool MarkInValidArea()
        {
            // dRange starts at 0, so a read that leaves it unchanged also falls back to twice the
            // draw-box area, truncated to an integer.
            UInt32 dRange = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10718, 0x01, ref dRange);
            if (dRange < 64)
            {
                dRange = (UInt32)(GlobalManager.HM_GlobalData.m_fDrawBoxArea * 2);
            }
            // The full range is halved to a half-width. Example: a register value of 200 checks
            // against ±100.
            dRange = dRange / 2;

            List<LorderiaShape> shapeList = new List<LorderiaShape>();
            m_core.GetAllEntities(ref shapeList);								//得到所有实体

            double left = 0, right = 0, top = 0, buttom = 0;

            LorderiaShape shape;
            // If the halved value is still above 63 it is used. Otherwise the draw-box area itself
            // is the limit. Example: an area of 40 gives 80, halves to 40 and so uses 40 directly.
            if (dRange > 63)
            {
                foreach (LorderiaShape Item in shapeList)
                {
                    shape = Item;
                    shape.FindBounds(ref left, ref right, ref buttom, ref top);
                    // -1 * dRange mixes int and uint, so C# computes it as long and the comparison
                    // gets a true negative value.
                    if ((-1 * dRange > left) || (top < -1 * dRange) || (right > dRange) || (buttom > dRange))
                    {
                        return false;
                    }
                }
            }
            else
            {
                foreach (LorderiaShape Item in shapeList)
                {
                    shape = Item;
                    shape.FindBounds(ref left, ref right, ref buttom, ref top);
                    if ((-1 * GlobalManager.HM_GlobalData.m_fDrawBoxArea > left) || (top < -1 * GlobalManager.HM_GlobalData.m_fDrawBoxArea)
                        || (right > GlobalManager.HM_GlobalData.m_fDrawBoxArea) || (buttom > GlobalManager.HM_GlobalData.m_fDrawBoxArea))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
