/*
 * Turns lists of 3D polylines into commands on an HM_DAL_UdmGenerator, either as continuous 3D
 * polylines or as timed single points. Each vertex's XY goes through one of three lens
 * corrections, and its Z becomes, through a calibration polynomial, a focus value clamped to ±16.
 * Before generation the lines can be reordered by sortMul, which buckets them on a 20-unit grid by
 * start point and chains each bucket greedily by end-to-start distance. sort_DisMin2_block is a
 * second ordering that buckets lines by both endpoints, lets the first visited bucket claim a
 * line, and may reverse lines so their nearer end comes first. Both builders read the working area
 * from a device register and reject the whole list, emitting nothing, if any mapped point leaves
 * it; a separate method walks the document's layers and shapes to emit fly-mode data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using DevComponents.DotNetBar;
using System.Runtime.Serialization;
using GlobalManager;
using GlobalData = GlobalManager.HM_GlobalData;
using DrataTix;
using FenneLin;
using EvdeVio.Object.Dialog;
using TCPLibrary;
namespace JalraNex
{
    public partial class frmCadDoc : Office2007Form,ISerializable
    {
        /// <summary>
        /// 使用3d模型数据生成UDM
        /// </summary>
        /// <param name="theUDM"></param>
        public int buildCommon3DUDM(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM, List<Polyline3D> shapeList, CalibrateParameter3D calibrateParameter3D, LayerBoxStruct layerboxParam)
        {
            // Returns 1 both on success and when there is nothing to generate, and -1 only when a
            // mapped point leaves the working area, so the return value does not separate an empty
            // list from a generated one.
            if (shapeList == null || shapeList.Count == 0)
            {
                return 1;
            }
            if (bSort)
            {
                // sortMul clears and refills the same list object, so the caller's list is
                // reordered too. Null or vertex-less lines, and lines whose first vertex falls
                // outside the grid, are kept at the end of the list unsorted.
                sortMul(ref shapeList);
            }
            // The perspective and distance formulas below divide by d - Z and by d + lensSpace -
            // Z, so vertex Z values must stay away from d.
            double d = calibrateParameter3D.m_BaseFocalDistance;
            // xyList and zList are filled in step, one chunk per entry, so xyList[k][m] and
            // zList[k][m] always describe the same point.
            List<List<PointF>> xyList = new List<List<PointF>>();
            List<List<float>> zList = new List<List<float>>();
            //加工范围
            uint area = 0;
            // The working area comes from a device register. A value below 64 is replaced by twice
            // the global draw box area, and the result is halved into a half-width limit: a draw
            // box area of 110 gives 220, then 110, so any |X| or |Y| above 110 aborts.
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1fe10718, 1, ref area);
            if (area < 64)
            {
                area = (uint)(GlobalData.m_fDrawBoxArea * 2);
            }
            area = area / 2;

            // Each line gets its own chunk lists, so lines are never merged; the joining loop
            // after this one decides whether a jump goes between consecutive chunks.
            foreach (Polyline3D line in shapeList)
            {
                if (line == null || line.Vertices == null || line.Vertices.Count < 1) continue;

                List<PointF> pts = new List<PointF>();
                List<float> zs = new List<float>();
				int vertexCount = line.Vertices.Count;
				// ptf is reused across vertices, but every branch below assigns both X and Y
				// before it is added. Because PointF is a struct, each Add stores a separate copy.
				PointF ptf = new PointF();
                for (int i = 0; i < vertexCount; i++)
                {
                    // lensSpace enters only the non-F-theta formulas, where it lengthens the X
                    // path relative to Y, so X and Y get different magnifications.
                    float lensSpace = calibrateParameter3D.m_XYLensSpace;
                    double dist = 0;
                    // While layer box calibration runs, XY pass through unchanged and only the
                    // focus distance is corrected. In the non-F-theta case that distance is
                    // measured from XY shrunk by the same factors the normal path enlarges them
                    // with.
                    if (GlobalData.bLayerBoxCalibing)
                    {
                        ptf.X = line.Vertices[i].X;
                        ptf.Y = line.Vertices[i].Y;
                        if (GlobalData._SystemParam.bUseFtheta)
                        {
                            dist = d - line.Vertices[i].Z;
                        }
                        else
                        {
                            double scaleX = (d + lensSpace - line.Vertices[i].Z) / (d + lensSpace);
                            double scaleY = (d - line.Vertices[i].Z) / d;
                            double tempX = line.Vertices[i].X * scaleX;
                            double tempY = line.Vertices[i].Y * scaleY;
                            dist = Math.Sqrt(tempX * tempX + tempY * tempY + (d - line.Vertices[i].Z) * (d - line.Vertices[i].Z));
                        }
                    }
                    else
                    {

                        if (!GlobalData._SystemParam.bBoxCalibZ)
                        {
                            //得到放大倍率
                            if (GlobalData._SystemParam.bUseFtheta)
                            {
                                // Perspective enlargement by d/(d - Z): with d = 300 and Z = 30
                                // the factor is 300/270, so X = 90 maps to 100; a negative Z
                                // shrinks the point instead. With F-theta the focus distance is
                                // just the axial d - Z.
                                ptf.X = (float)(line.Vertices[i].X * (d / (d - line.Vertices[i].Z)));
                                ptf.Y = (float)(line.Vertices[i].Y * (d / (d - line.Vertices[i].Z)));
                                dist = d - line.Vertices[i].Z;
                            }
                            else
                            {
                                // Without F-theta the X factor uses d + lensSpace: d = 300,
                                // lensSpace = 20 and Z = 30 give 320/290 ≈ 1.103 for X against
                                // 1.111 for Y. dist is the straight-line length from the unscaled
                                // XY to the focal point.
                                ptf.X = (float)(line.Vertices[i].X * ((d + lensSpace) / (d + lensSpace - line.Vertices[i].Z)));
                                ptf.Y = (float)(line.Vertices[i].Y * (d / (d - line.Vertices[i].Z)));
                                dist = Math.Sqrt(line.Vertices[i].X * line.Vertices[i].X + line.Vertices[i].Y * line.Vertices[i].Y + (d - line.Vertices[i].Z) * (d - line.Vertices[i].Z));
                            }
                        }
                        else
                        {
                            // Each axis scale is a polynomial in Z with nFitNum coefficients, c0 +
                            // c1·Z + c2·Z² and so on. At Z = 0 the scale is forced to 1 rather
                            // than c0. The absolute value is taken, so a negative fit cannot
                            // mirror the point.
                            float fParamX = 0;
                            float fParamY = 0;
                            if (line.Vertices[i].Z != 0)
                            {
                                for (int j = 0; j < layerboxParam.nFitNum; j++)
                                {
                                    fParamX += (float)layerboxParam.m_parameterArrayX[j] * (float)Math.Pow(line.Vertices[i].Z, j);
                                    fParamY += (float)layerboxParam.m_parameterArrayY[j] * (float)Math.Pow(line.Vertices[i].Z, j);
                                }
                            }
                            else
                            {
                                fParamX = 1;
                                fParamY = 1;
                            }
                            ptf.X = line.Vertices[i].X * Math.Abs(fParamX);
                            ptf.Y = line.Vertices[i].Y * Math.Abs(fParamY);

                            if (GlobalData._SystemParam.bUseFtheta)
                            {
                                dist = d - line.Vertices[i].Z;
                            }
                            else
                            {
                                dist = Math.Sqrt(line.Vertices[i].X * line.Vertices[i].X + line.Vertices[i].Y * line.Vertices[i].Y + (d - line.Vertices[i].Z) * (d - line.Vertices[i].Z));
                            }

                        }
                    }
                    // The range check runs on each vertex before any command is generated, so a -1
                    // return adds nothing to theUDM. A message box is still shown each time a call
                    // fails.
                    if (Math.Abs(ptf.X) > area || Math.Abs(ptf.Y) > area)
                    {
                        MessageBox.Show(EvdeVioResource._7);
                        return -1;
                    }
                    // The focus value is a sixth-degree polynomial in dist using
                    // m_parameterArray[0..6], minus the motor offset; the array must hold at least
                    // seven entries.
                    double fz = (calibrateParameter3D.m_parameterArray[6] * Math.Pow(dist, 6) +
                                calibrateParameter3D.m_parameterArray[5] * Math.Pow(dist, 5) +
                                calibrateParameter3D.m_parameterArray[4] * Math.Pow(dist, 4) +
                                calibrateParameter3D.m_parameterArray[3] * Math.Pow(dist, 3) +
                                calibrateParameter3D.m_parameterArray[2] * Math.Pow(dist, 2) +
                                calibrateParameter3D.m_parameterArray[1] * Math.Pow(dist, 1) +
                                calibrateParameter3D.m_parameterArray[0] -
                                calibrateParameter3D.m_MotorOffset);
                    // Clamped to [-4, 4] and then multiplied by 4, so stored values lie in [-16,
                    // 16]: 5.2 becomes 16 and -1.5 becomes -6.
                    if (fz > 4) fz = 4;
                    if (fz < -4) fz = -4;
                    fz *= 4;
                    pts.Add(ptf);
                    zs.Add((float)fz);
                    // Chunks are capped at 50000 points. The new chunk is seeded with the last
                    // point and focus value of the full one, so consecutive chunks of one line
                    // share an endpoint and a z difference of 0. That keeps the joining loop below
                    // from inserting a jump between them.
                    if (pts.Count >= 50000)
                    {
                        xyList.Add(pts);
                        zList.Add(zs);
                        pts = new List<PointF>();
                        zs = new List<float>();
                        pts.Add(xyList[xyList.Count - 1][xyList[xyList.Count - 1].Count - 1]);
                        zs.Add(zList[zList.Count - 1][zList[zList.Count - 1].Count - 1]);
                    }
                }
                // A line whose point count reaches 50000 exactly on its last vertex ends with a
                // chunk holding only the seeded point, and that chunk is still added here.
                if (pts.Count > 0)
                {
                    xyList.Add(pts);
                    zList.Add(zs);
                }
            }
            // zList can still be empty here when every entry was null or had no vertices.
            if (zList.Count == 0)
            {
                return 1;
            }
            // Integer division by 10, so m_WaitTimeZ = 250 gives a wait value of 25.
            int waitTime = GlobalData._SystemParam.m_WaitTimeZ / 10;
            // At this point at least one line with a vertex has been collected.
            // Version 1 issues a 3D jump ending at the XY origin with the first focus value. Other
            // versions jump to the first point with its focus value and then wait.
            if (GlobalData._SystemParam.m_Version == 1)
                theUDM.Gen_JumpLine3D(new PointVal_t(), new PointVal_t(0, 0, zList[0][0]));
            else
            {
                theUDM.Gen_Jump(xyList[0][0].X, xyList[0][0].Y, zList[0][0]);
                theUDM.Gen_Waitt((uint)waitTime);
            }
            // The first chunk is emitted without any connection test; the loop below handles
            // chunks 1 onwards.
            theUDM.Gen_Polyline3D(xyList[0], zList[0]);
            int polylineIndex = 1;
            while (polylineIndex < zList.Count)
            {
                //路径衔接
                float preZ = zList[polylineIndex - 1][zList[polylineIndex - 1].Count - 1];
                float thisZ = zList[polylineIndex][0];
                // When the two focus values are within 0.4, no jump or wait is generated and the
                // next polyline follows directly.
                if (Math.Abs(preZ - thisZ) > 0.4)
                {
                    PointF ptXY1 = xyList[polylineIndex - 1][xyList[polylineIndex - 1].Count - 1];
                    PointF ptXY2 = xyList[polylineIndex][0];
                    // Version 1 moves XY and focus together along a 3D jump from the previous end
                    // to this start. Other versions jump to this start and issue the same wait as
                    // at the first point.
                    if (GlobalData._SystemParam.m_Version == 1)
                    {
                        theUDM.Gen_JumpLine3D(new PointVal_t(ptXY1.X, ptXY1.Y, preZ), new PointVal_t(ptXY2.X, ptXY2.Y, thisZ));
                    }
                    else
                    {
                        theUDM.Gen_Jump(xyList[polylineIndex][0].X, xyList[polylineIndex][0].Y, zList[polylineIndex][0]);
                        theUDM.Gen_Waitt((uint)waitTime);
                    }
                }
                theUDM.Gen_Polyline3D(xyList[polylineIndex], zList[polylineIndex]);
                polylineIndex++;
            }
            return 1;
        }

        /// <summary>
        /// Uses the same vertex mapping, range check, focus polynomial and 50000-point chunking as
        /// buildCommon3DUDM. It emits every vertex as a separate point with a dwell of
        /// MarkPointTime instead of as polylines, so no focus-difference joining is done.
        /// </summary>
        private int buildCommon3DUDMForMarkPoint(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM, List<Polyline3D> shapeList, CalibrateParameter3D calibrateParameter3D, LayerBoxStruct layerboxParam)
        {
            if (shapeList == null || shapeList.Count == 0)
            {
                return 1;
            }
            if (bSort)
            {
                sortMul(ref shapeList);
            }
            double d = calibrateParameter3D.m_BaseFocalDistance;
            List<List<PointF>> xyList = new List<List<PointF>>();
            List<List<float>> zList = new List<List<float>>();
            //加工范围
            uint area = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1fe10718, 1, ref area);
            if (area < 64)
            {
                area = (uint)(GlobalData.m_fDrawBoxArea * 2);
            }
            area = area / 2;

            foreach (Polyline3D line in shapeList)
            {
                if (line == null || line.Vertices == null || line.Vertices.Count < 1) continue;

                List<PointF> pts = new List<PointF>();
                List<float> zs = new List<float>();
                int vertexCount = line.Vertices.Count;
                PointF ptf = new PointF();
                for (int i = 0; i < vertexCount; i++)
                {
                    float lensSpace = calibrateParameter3D.m_XYLensSpace;
                    double dist = 0;
                    if (GlobalData.bLayerBoxCalibing)
                    {
                        ptf.X = line.Vertices[i].X;
                        ptf.Y = line.Vertices[i].Y;
                        if (GlobalData._SystemParam.bUseFtheta)
                        {
                            dist = d - line.Vertices[i].Z;
                        }
                        else
                        {
                            double scaleX = (d + lensSpace - line.Vertices[i].Z) / (d + lensSpace);
                            double scaleY = (d - line.Vertices[i].Z) / d;
                            double tempX = line.Vertices[i].X * scaleX;
                            double tempY = line.Vertices[i].Y * scaleY;
                            dist = Math.Sqrt(tempX * tempX + tempY * tempY + (d - line.Vertices[i].Z) * (d - line.Vertices[i].Z));
                        }
                    }
                    else
                    {

                        if (!GlobalData._SystemParam.bBoxCalibZ)
                        {
                            //得到放大倍率
                            if (GlobalData._SystemParam.bUseFtheta)
                            {
                                ptf.X = (float)(line.Vertices[i].X * (d / (d - line.Vertices[i].Z)));
                                ptf.Y = (float)(line.Vertices[i].Y * (d / (d - line.Vertices[i].Z)));
                                dist = d - line.Vertices[i].Z;
                            }
                            else
                            {
                                ptf.X = (float)(line.Vertices[i].X * ((d + lensSpace) / (d + lensSpace - line.Vertices[i].Z)));
                                ptf.Y = (float)(line.Vertices[i].Y * (d / (d - line.Vertices[i].Z)));
                                dist = Math.Sqrt(line.Vertices[i].X * line.Vertices[i].X + line.Vertices[i].Y * line.Vertices[i].Y + (d - line.Vertices[i].Z) * (d - line.Vertices[i].Z));
                            }
                        }
                        else
                        {
                            float fParamX = 0;
                            float fParamY = 0;
                            if (line.Vertices[i].Z != 0)
                            {
                                for (int j = 0; j < layerboxParam.nFitNum; j++)
                                {
                                    fParamX += (float)layerboxParam.m_parameterArrayX[j] * (float)Math.Pow(line.Vertices[i].Z, j);
                                    fParamY += (float)layerboxParam.m_parameterArrayY[j] * (float)Math.Pow(line.Vertices[i].Z, j);
                                }
                            }
                            else
                            {
                                fParamX = 1;
                                fParamY = 1;
                            }
                            ptf.X = line.Vertices[i].X * Math.Abs(fParamX);
                            ptf.Y = line.Vertices[i].Y * Math.Abs(fParamY);

                            if (GlobalData._SystemParam.bUseFtheta)
                            {
                                dist = d - line.Vertices[i].Z;
                            }
                            else
                            {
                                dist = Math.Sqrt(line.Vertices[i].X * line.Vertices[i].X + line.Vertices[i].Y * line.Vertices[i].Y + (d - line.Vertices[i].Z) * (d - line.Vertices[i].Z));
                            }

                        }
                    }
                    // As in buildCommon3DUDM, nothing has been written to theUDM yet when this
                    // returns -1.
                    if (Math.Abs(ptf.X) > area || Math.Abs(ptf.Y) > area)
                    {
                        MessageBox.Show(EvdeVioResource._7);
                        return -1;
                    }
                    double fz = (calibrateParameter3D.m_parameterArray[6] * Math.Pow(dist, 6) +
                                calibrateParameter3D.m_parameterArray[5] * Math.Pow(dist, 5) +
                                calibrateParameter3D.m_parameterArray[4] * Math.Pow(dist, 4) +
                                calibrateParameter3D.m_parameterArray[3] * Math.Pow(dist, 3) +
                                calibrateParameter3D.m_parameterArray[2] * Math.Pow(dist, 2) +
                                calibrateParameter3D.m_parameterArray[1] * Math.Pow(dist, 1) +
                                calibrateParameter3D.m_parameterArray[0] -
                                calibrateParameter3D.m_MotorOffset);
                    if (fz > 4) fz = 4;
                    if (fz < -4) fz = -4;
                    fz *= 4;
                    pts.Add(ptf);
                    zs.Add((float)fz);
                    if (pts.Count >= 50000)
                    {
                        xyList.Add(pts);
                        zList.Add(zs);
                        pts = new List<PointF>();
                        zs = new List<float>();
                        pts.Add(xyList[xyList.Count - 1][xyList[xyList.Count - 1].Count - 1]);
                        zs.Add(zList[zList.Count - 1][zList[zList.Count - 1].Count - 1]);
                    }
                }
                if (pts.Count > 0)
                {
                    xyList.Add(pts);
                    zList.Add(zs);
                }
            }
            if (zList.Count == 0)
            {
                return 1;
            }
            int waitTime = GlobalData._SystemParam.m_WaitTimeZ / 10;
            if (GlobalData._SystemParam.m_Version == 1)
                theUDM.Gen_JumpLine3D(new PointVal_t(), new PointVal_t(0, 0, zList[0][0]));
            else
            {
                theUDM.Gen_Jump(xyList[0][0].X, xyList[0][0].Y, zList[0][0]);
                theUDM.Gen_Waitt((uint)waitTime);
            }
            // Chunks are flattened in order. Each new chunk starts with a copy of the previous
            // chunk's last point, so a vertex at a chunk boundary is emitted twice.
            for (int i = 0; i < zList.Count; i++)
            {
                for (int j = 0; j < zList[i].Count; j++)
                {
                    theUDM.Gen_Point2D(xyList[i][j].X, xyList[i][j].Y, zList[i][j],(uint)(GlobalData._SystemParam.MarkPointTime));
                }
            }
            return 1;
        }

        #region sort ControlPoint by position

        /// <summary>
        /// Orders lines by the grid cell of their first vertex, then chains lines within each cell.
        /// Unlike the builders, this method does not halve the area.
        /// </summary>
        private void sortMul(ref List<Polyline3D> mulLineList)
        {
            //加工范围
            uint area = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1fe10718, 1, ref area);
            if (area < 64)
            {
                area = (uint)(GlobalData.m_fDrawBoxArea * 2);
            }
            List<List<Polyline3D>> mulArr = new List<List<Polyline3D>>();
            // Cells are 20 units square, and xyNum is the number of cells across the full area
            // width, so an area of 200 gives 10.
            float mulWidth = 20;//分组步长
            int xyNum = (int)(area / mulWidth);//取多余为准，每个分组横轴含有xyNum个点
            //将list初始化为xyNum*xyNum 确定方形分组
            for (int i = 0; i < xyNum * xyNum + xyNum + 1; i++)
            {
                mulArr.Add(new List<Polyline3D>());
            }
            List<Polyline3D> restList = new List<Polyline3D>();
            for (int i = 0; i < mulLineList.Count; i++)
            {
                if (mulLineList[i] == null || mulLineList[i].Vertices == null || mulLineList[i].Vertices.Count < 1)
                {
                    restList.Add(mulLineList[i]);
                    continue;
                }
                //找出第i条线段属于第index分组
                int indexX = (int)(mulLineList[i].Vertices[0].X / mulWidth) + xyNum / 2;
                int indexY = (int)(mulLineList[i].Vertices[0].Y / mulWidth) + xyNum / 2;
                if (indexX < 0 || indexY < 0 || indexY * xyNum + indexX >= mulArr.Count)
                {
                    restList.Add(mulLineList[i]);
                    continue;
                }
                if ((indexY * xyNum + indexX) > xyNum * xyNum)
                {
                    Console.WriteLine((indexX*xyNum+indexY).ToString());
                }
                mulArr[indexY * xyNum + indexX].Add(mulLineList[i]);
            }
            mulLineList.Clear();
            // Rows are walked in serpentine order, even rows left to right and odd rows right to
            // left, so consecutive rows join at the same side. Any block index at or past the
            // bucket count is skipped.
            for (int i = 0; i < xyNum * xyNum; i++)
            {
                if (i % 2 == 0)
                {
                    for (int k = 0; k < xyNum; k++)
                    {
                        int blockIndex = i * xyNum + k;
                        if (blockIndex >= mulArr.Count) continue;
                        Sort(mulArr[blockIndex], ref mulLineList);
                    }
                }
                else
                {
                    for (int k = xyNum - 1; k >= 0; k--)
                    {
                        int blockIndex = i * xyNum + k;
                        if (blockIndex >= mulArr.Count) continue;
                        Sort(mulArr[blockIndex], ref mulLineList);
                    }
                }
            }
            mulLineList.AddRange(restList);
        }

        /// <summary>
        /// Greedy nearest-neighbour chaining within one cell, using the squared distance from the
        /// end of line i to the start of each later line; lines are never reversed. Every line
        /// passed in comes from sortMul's buckets, which hold only non-null lines with at least one
        /// vertex.
        /// </summary>
        private void Sort(List<Polyline3D> partMulLines, ref List<Polyline3D> mulLineList)
        {
            if (partMulLines == null || partMulLines.Count == 0) return;
            for (int i = 0; i < partMulLines.Count; i++)
            {
                float minDist = float.MaxValue;
                for (int j = i + 1; j < partMulLines.Count; j++)
                {
                    if (j > partMulLines.Count - 1) break;
                    //a2=(x1-x2)^2+(y1-y2)^2
                    float tempX = partMulLines[i].Vertices[partMulLines[i].Vertices.Count - 1].X - partMulLines[j].Vertices[0].X;
                    float tempY = partMulLines[i].Vertices[partMulLines[i].Vertices.Count - 1].Y - partMulLines[j].Vertices[0].Y;
                    float tempDist = tempX * tempX + tempY * tempY;
                    // Each new minimum is swapped into slot i+1, and the line displaced to slot j
                    // has already been compared. After the inner loop, slot i+1 therefore holds
                    // the nearest remaining line: distances 9, 4, 1 in slots i+1..i+3 end with the
                    // third line in slot i+1.
                    if (tempDist < minDist)
                    {
                        minDist = tempDist;
                        Polyline3D temLine = new Polyline3D();
                        temLine = partMulLines[i + 1];
                        partMulLines[i + 1] = partMulLines[j];
                        partMulLines[j] = temLine;
                    }
                }
            }
            mulLineList.AddRange(partMulLines);
        }

        #endregion
        #region 最近邻法
        /// <summary>
        /// Records where one polyline was stored in sort_DisMin2_block's buckets. indexList holds
        /// bucket indices and locIndexList the line's position in each, in matching order; bMuti is
        /// true only when the line went into two buckets.
        /// </summary>
        public struct MultiSaveStruct
        {
            /// <summary>
            /// 小块的序列索引
            /// </summary>
            public List<int> indexList;
            /// <summary>
            /// 多段线一个是开头点存了一份后有满足两个判断 
            /// </summary>
            public bool bMuti;
            /// <summary>
            /// 多段线在各小块中的位置索引
            /// </summary>
            public List<int> locIndexList;
        }

        /// <summary>
        /// 重复区域对象获取，从二维空间采用最近邻法
        /// </summary>
        /// <param name="mulLineList"></param>
        private void sort_DisMin2_block(ref List<Polyline3D> mulLineList)
        {
            //加工范围
            uint area = 0;
            // Unlike sortMul, the area is halved here, and the grid has 2·rankNum + 1 cells per
            // side centred on the origin. A half-area of 200 gives rankNum = 10 and a 21 × 21 grid
            // of 441 buckets.
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1fe10718, 1, ref area);
            if (area < 64)
            {
                area = (uint)(GlobalData.m_fDrawBoxArea * 2);
            }
            area = area / 2;
            //初始化矩阵
            List<List<Polyline3D>> mulArr = new List<List<Polyline3D>>();
            // multiSaveList parallels mulArr bucket for bucket, with one record per stored line at
            // the same position.
            List<List<MultiSaveStruct>> multiSaveList = new List<List<MultiSaveStruct>>();
            float mulWidth = 20;//分组步长
            int rankNum = (int)(area / mulWidth);//定义数组大小 行数
            for (int i = 0; i < (2 * rankNum + 1) * (2 * rankNum + 1); i++)
            {
                mulArr.Add(new List<Polyline3D>());
                multiSaveList.Add(new List<MultiSaveStruct>());
            }

            // Every line must be non-null with at least one vertex, and both endpoint cells must
            // fall inside the grid, because the indexing below checks neither.
            for (int i = 0; i < mulLineList.Count; i++)
            {
                MultiSaveStruct mulSaveStruct = new MultiSaveStruct();
                mulSaveStruct.indexList = new List<int>();
                mulSaveStruct.locIndexList = new List<int>();
                int lastNum = mulLineList[i].Vertices.Count;
                mulSaveStruct.bMuti = false;
                //插入开始点
                int indexNum = (int)(mulLineList[i].Vertices[0].X / mulWidth) + rankNum;
                int indexNumY = (int)(mulLineList[i].Vertices[0].Y / mulWidth) + rankNum;
                int tempNum = indexNumY * (2 * rankNum + 1) + indexNum;
                mulArr[tempNum].Add(mulLineList[i]);

                mulSaveStruct.indexList.Add(tempNum);
                mulSaveStruct.locIndexList.Add(mulArr[tempNum].Count - 1);

                if (indexNumY * (2 * rankNum + 1) + indexNum == 223)
                {
                    Console.WriteLine("");
                }
                // A line whose end is more than 0.001 from its start in X or Y, and lies in
                // another cell, is stored in both cells, so it can be picked up while visiting
                // either one.
                if ((Math.Abs(mulLineList[i].Vertices[0].X - mulLineList[i].Vertices[lastNum - 1].X) > 0.001) ||
                    (Math.Abs(mulLineList[i].Vertices[0].Y - mulLineList[i].Vertices[lastNum - 1].Y) > 0.001))
                {
                    int indexLastNum = (int)(mulLineList[i].Vertices[lastNum - 1].X / mulWidth) + rankNum;
                    int indexLastNumY = (int)(mulLineList[i].Vertices[lastNum - 1].Y / mulWidth) + rankNum;
                    if ((indexLastNum != indexNum) || (indexLastNumY != indexNumY))
                    {
                        // The struct copy added to the start bucket shares its indexList and
                        // locIndexList objects with the copy added to the end bucket, so both see
                        // the second index added below. removeValidPoly depends on this to find
                        // the other copy from whichever bucket it visits first.
                        mulSaveStruct.bMuti = true;
                        multiSaveList[tempNum].Add(mulSaveStruct);
                        tempNum = indexLastNumY * (2 * rankNum + 1) + indexLastNum;
                        mulArr[tempNum].Add(mulLineList[i]);

                        mulSaveStruct.indexList.Add(tempNum);
                        mulSaveStruct.locIndexList.Add(mulArr[tempNum].Count - 1);
                        multiSaveList[tempNum].Add(mulSaveStruct);
                    }
                    else
                    {
                        mulSaveStruct.bMuti = false;
                        multiSaveList[tempNum].Add(mulSaveStruct);
                    }
                }
                else
                {
                    mulSaveStruct.bMuti = false;
                    multiSaveList[tempNum].Add(mulSaveStruct);
                }
            }
            for (int i = 0; i < mulArr.Count; i++)
            {
                if (mulArr[i].Count != multiSaveList[i].Count)
                {
                    Console.WriteLine("");
                }
            }
            // The caller's list is cleared and refilled here in the new order.
            mulLineList.Clear();
            // toRight is never set in this method, so blockIndex = i × width + j is used: j picks a
            // column and i walks down or up it according to the parity of numCount.
            bool toRight = false;//true 从左往右循环,false 从右往左循环
            // numCount advances only after a column that produced output, so the walk direction
            // alternates between non-empty columns and an empty column does not flip it.
            int numCount = 0;
            for (int j = 0; j < rankNum * 2 + 1; j++)
            {
                bool toSort = false;
                int blockIndex = 0;
                #region 第一轮形成路径
                if (numCount % 2 == 0)
                {
                    for (int i = 0; i < rankNum * 2 + 1; i++)
                    {
                        if (toRight)
                        {
                            blockIndex = j * (2 * rankNum + 1) + i;
                        }
                        else
                        {
                            blockIndex = i * (2 * rankNum + 1) + j;
                        }
                        if (blockIndex == 220 || blockIndex == 223)
                        {
                            Console.WriteLine("");
                        }
                        // Before a block is sorted, lines it shares with other blocks are removed
                        // from those blocks. The first visited block that holds a two-cell line
                        // therefore claims it, and the line is output once.
                        removeValidPoly(blockIndex, ref mulArr, ref multiSaveList);
                        if (mulArr[blockIndex] != null && mulArr[blockIndex].Count > 0)
                        {
                            Sort2(mulArr[blockIndex], ref mulLineList);
                            toSort = true;
                        }
                    }
                }
                else
                {
                    for (int i = rankNum * 2; i >= 0; i--)
                    {
                        if (toRight)
                        {
                            blockIndex = j * (2 * rankNum + 1) + i;
                        }
                        else
                        {
                            blockIndex = i * (2 * rankNum + 1) + j;
                        }
                        if (blockIndex == 220 || blockIndex == 223)
                        {
                            Console.WriteLine("");
                        }
                        removeValidPoly(blockIndex, ref mulArr, ref multiSaveList);
                        if (mulArr[blockIndex] != null && mulArr[blockIndex].Count > 0)
                        {
                            Sort2(mulArr[blockIndex], ref mulLineList);
                            toSort = true;
                        }
                    }
                }
                if (toSort)
                {
                    numCount++;
                }
                #endregion
            }
            Console.WriteLine(mulLineList.Count.ToString());
        }

        /// <summary>
        /// Orders one block's lines and appends them. It first moves to the front the line whose
        /// endpoint is nearest the last vertex already output, then chains the rest greedily. Each
        /// chosen line may be reversed so that its nearer endpoint comes first.
        /// </summary>
        private void Sort2(List<Polyline3D> partMulLines, ref List<Polyline3D> mulLineList)
        {
            if (partMulLines == null || partMulLines.Count == 0) return;
            float minDist = float.MaxValue;
            int nearestLineIndex = 0;
            int lineIndexNum = 0;
            #region 这里之前有问题 需要加上前一个块的终点到这个块各条线段的起始点 
            // For the first non-empty block there is no previous output, so its first line keeps
            // its position and direction.
            if (mulLineList != null && mulLineList.Count > 0)
            {
                double lastDis = double.MaxValue;
                int lastVertexCount = mulLineList[mulLineList.Count - 1].Vertices.Count;
                for (int i = 0; i < partMulLines.Count; i++)
                {
                    float dis = 0;
                    int nIndex = 0;
                    // Expects the last output line to have at least one vertex. Lines in this
                    // block with fewer than two vertices are skipped, because findMinDisAndIndex
                    // returns false for them.
                    bool isInfo = findMinDisAndIndex(mulLineList[mulLineList.Count - 1].Vertices[lastVertexCount - 1], partMulLines[i], out dis, out nIndex);
                    if (!isInfo) continue;
                    if (lastDis > dis)
                    {
                        lastDis = dis;
                        nearestLineIndex = i;
                        lineIndexNum = nIndex;
                    }
                }
            }
            // Skipped when the nearest line is already first and is entered at its start;
            // otherwise the line is reversed if needed and moved to the front.
            if (nearestLineIndex > 0 || lineIndexNum !=0 )
            {
                Polyline3D changeLine = new Polyline3D();
                changeLine = changeSort(lineIndexNum, partMulLines[nearestLineIndex]);
                partMulLines.RemoveAt(nearestLineIndex);
                partMulLines.Insert(0, changeLine);
            }
            #endregion
            for (int i = 0; i < partMulLines.Count - 1; i++)
            {
                // minDist and tmpIndex are reset for each slot, so tmpIndex belongs to the line
                // last swapped into slot i+1, or stays 0 when no candidate qualified.
                minDist = float.MaxValue;
                int tmpIndex = 0;
                
                for (int j = i + 1; j < partMulLines.Count; j++)
                {
                    if (j > partMulLines.Count - 1) break;
                    float tmpDist = 0;
                    int nIndex = 0;
                    if (partMulLines[i] == null ||
                        partMulLines[i].Vertices.Count == 0 ||
                        partMulLines[j] == null ||
                        partMulLines[j].Vertices.Count == 0) continue;
                    bool bInfo = findMinDisAndIndex(partMulLines[i].Vertices[partMulLines[i].Vertices.Count - 1], partMulLines[j], out tmpDist, out nIndex);
                    if (!bInfo) continue;
                    // Same swap-on-new-minimum scheme as Sort, so slot i+1 ends up holding the
                    // candidate whose closer endpoint is nearest.
                    if (tmpDist < minDist)
                    {
                        minDist = tmpDist;
                        Polyline3D temLine = new Polyline3D();
                        temLine = partMulLines[i + 1];
                        partMulLines[i + 1] = partMulLines[j];
                        partMulLines[j] = temLine;
                        tmpIndex = nIndex;
                    }
                }
                if (partMulLines[i + 1] != null)
                {
                    // Lines with a single vertex are left as they are; otherwise the chosen line
                    // is reversed when its end was the nearer endpoint.
                    if (partMulLines[i + 1].Vertices.Count > 1)
                    {
                        partMulLines[i + 1] = changeSort(tmpIndex, partMulLines[i + 1]);
                    }
                }
            }
            mulLineList.AddRange(partMulLines);
        }

        /// <summary>
        /// nInd -- 0表示与多段线段起点最近 Vertices.Count-1表示与多段线段终点最近
        /// </summary>
        /// <param name="startPt"></param>
        /// <param name="polyLine"></param>
        /// <param name="minDis"></param>
        /// <param name="nInd"></param>
        private bool findMinDisAndIndex(FenneLin.PointF3D startPt, Polyline3D polyLine, out float minDis, out int nInd)
        {
            // Distances are 2D through calDis and ignore Z, and nInd is only ever 0 or Count - 1.
            minDis = float.MaxValue;
            nInd = 0;
            if (polyLine == null || polyLine.Vertices.Count < 2) return false;
            // A closed line, whose first and last vertices lie within 0.0001 in X and Y, is always
            // entered at its start.
            if ((Math.Abs(polyLine.Vertices[0].X - polyLine.Vertices[polyLine.Vertices.Count - 1].X) < 0.0001) &&
                (Math.Abs(polyLine.Vertices[0].Y - polyLine.Vertices[polyLine.Vertices.Count - 1].Y) < 0.0001))
            {
                nInd = 0;
                minDis = (float)calDis(startPt, polyLine.Vertices[0]);
            }
            else
            {
                double distToStart = calDis(startPt, polyLine.Vertices[0]);
                double distToEnd = calDis(startPt, polyLine.Vertices[polyLine.Vertices.Count - 1]);
                // The end wins only when it is closer by more than 0.001, so near ties keep the
                // start: 5.0005 to the start and 5.0 to the end still return the start.
                if (distToStart - distToEnd > 0.001)
                {
                    minDis = (float)distToEnd;
                    nInd = polyLine.Vertices.Count - 1;
                }
                else
                {
                    minDis = (float)distToStart;
                    nInd = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// Planar distance in X and Y only, computed in float before the square root.
        /// </summary>
        private double calDis(FenneLin.PointF3D startPt, FenneLin.PointF3D endPt)
        {
            float tempX = startPt.X - endPt.X;
            float tempY = startPt.Y - endPt.Y;
            return Math.Sqrt(tempX * tempX + tempY * tempY);
        }

        /// <summary>
        /// Returns the line starting at vertex startInd. For 0 the same object is returned. For the
        /// last index the object's own vertex list is reversed in place, which also changes the
        /// line held in any other list. Any other index builds a new line.
        /// </summary>
        private Polyline3D changeSort(int startInd, Polyline3D polyLine)
        {
            Polyline3D changeLine = new Polyline3D();
            if (startInd != 0 && startInd != (polyLine.Vertices.Count - 1))
            {
                // A middle index keeps startInd at both ends, so 5 vertices with startInd = 2 give
                // 2, 3, 4, 0, 1, 2. Because findMinDisAndIndex yields only 0 or the last index,
                // the callers here never reach this branch.
                changeLine.Vertices.AddRange(polyLine.Vertices.GetRange(startInd, polyLine.Vertices.Count - startInd));
                changeLine.Vertices.AddRange(polyLine.Vertices.GetRange(0, startInd + 1));
                return changeLine;
            }
            else if (startInd == polyLine.Vertices.Count - 1)
            {
                polyLine.Vertices.Reverse();
                return polyLine;
            }
            else
            {
                return polyLine;
            }
        }

        /// <summary>
        ///移除无效多段线---重点
        /// </summary>
        /// <param name="nInd"></param>
        /// <param name="mulArr"></param>
        /// <param name="multiSaveList"></param>
        private void removeValidPoly(int nInd, ref List<List<Polyline3D>> mulArr, ref List<List<MultiSaveStruct>> multiSaveList)
        {
            // Called once for each visited block in sort_DisMin2_block, just before that block is
            // sorted.
            if (mulArr[nInd] == null || mulArr[nInd].Count == 0) return;
            System.Console.WriteLine(nInd.ToString());
            // For each two-cell line still present, its entry in every other bucket is set to null
            // rather than removed, so the stored positions of other lines in those buckets stay
            // valid.
            for (int i = 0; i < mulArr[nInd].Count; i++)
            {
                if (multiSaveList[nInd][i].bMuti && mulArr[nInd][i] != null)
                {
                    for (int j = 0; j < multiSaveList[nInd][i].indexList.Count; j++)
                    {
                        int indNum = multiSaveList[nInd][i].indexList[j];
                        if (indNum == nInd) continue;
                        int locNum = multiSaveList[nInd][i].locIndexList[j];
                        if (locNum < 0) continue;
                        mulArr[indNum][locNum] = null;
                    }
                }
            }
            // Compaction happens only in the block being visited, walking backwards so that a
            // removal does not make the loop skip the next entry.
            for (int i = mulArr[nInd].Count - 1; i >= 0; i--)
            {
                if (mulArr[nInd][i] == null || mulArr[nInd][i].Vertices.Count == 0)
                {
                    mulArr[nInd].RemoveAt(i);
                }
            }
        }
        #endregion

        /// <summary>
        /// 生成飞行标刻的二进制数据。
        /// </summary>
        /// <param name="theUDM"></param>
        /// <param name="nMarkCount"></param>
        /// <param name="bSelect"></param>
        /// <returns></returns>
        public int writeShapeFlyMarkData_bin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM, int nMarkCount, bool bSelect)
        {
            // count is never changed, so the method returns 0; nMarkCount is not read.
            int count = 0;
            ShapeDocument shapeDoc = m_core.GetEntityDocument();
            // Layers are processed in document order. Each enabled layer writes its mark
            // parameters into theUDM ahead of its shapes' data.
            foreach (LorderiaLayer layer in shapeDoc.GetObjectList(EN_ListType.LAYER))
            {
                //---图层标刻属性禁用跳过
                if (!layer.EnableMarking || !LayerEnableMark(layer)) continue;

                layer.UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
                //生成图层内图元的数据
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    if (!shape.EnableMarking)
                    {
                        continue;
                    }
                    // With bSelect set, only selected shapes are written; otherwise every enabled
                    // shape in the layer is written.
                    if (bSelect && !shape.bSelect)
                        continue;

                    //文本跳转填充
                    if ((shape.ShapeType == LorderiaShapeType.Text))
                    {
                        // Text and barcode shapes are prepared with jumpNumForText or
                        // jumpNumForBarcode before their fly-mode data is generated.
                        jumpNumForText(shape);
                    }
                    //条码跳转填充
                    if (shape.ShapeType == LorderiaShapeType.Barcode)
                    {
                        jumpNumForBarcode(shape);
                    }
                    shape.UDMGenBinFlyMode(ref theUDM);
                }
            }

            return count;
        }

    }
}
