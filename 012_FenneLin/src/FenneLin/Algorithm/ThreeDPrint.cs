/*
 * Cuts a triangle mesh into horizontal cross-section polylines, or stacks flat vector outlines at
 * a series of heights, and gathers the result as one Layer3D per height in sliceLayers. For the
 * mesh, a slicing method scales the points by dataScale and finds the Z range. It picks cut
 * heights, either evenly spaced or graded through calHeightList, and groups each triangle under
 * every height it spans. sliceNew then intersects those triangles with the plane, and
 * connectPoints_New chains the segments into polylines and appends the layer. For vector outlines,
 * the heights go to setVectorZValue, which builds one layer at the first height and copies its XY
 * outline to every other height. Each successful slicing run replaces sliceLayers, and
 * ResourceDestory releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Lorderia.Framework.Shapes;
using CalvaLio;
using FenneLin.Action3D;

namespace FenneLin.Algorithm
{
    /// <summary>
    /// Holds the slicing scale and the layer list produced by the last slicing run; each public
    /// slicing method fills sliceLayers from scratch when it has at least one height to use.
    /// </summary>
    [Serializable]
    public class ThreeDPrint
    {
        /// <summary>
        /// Exposes the layers in ascending cut-height order as they were appended; after
        /// ResourceDestory this returns null until another slicing run assigns a new list.
        /// </summary>
        public List<Layer3D> SliceLayers
        {
            get
            {
                return sliceLayers;
            }
            set
            {
                sliceLayers = value;
            }
        }

        /// <summary>
        /// Factor applied to X, Y and Z before mesh slicing and divided out afterwards, so the
        /// intersection math and the 0.0001 tolerances work on values 1000 times larger than the
        /// input.
        /// </summary>
        public float dataScale = 1000;
        /// <summary>
        /// Result store shared by every slicing path; sliceNew appends through connectPoints_New,
        /// and setVectorZValue appends directly.
        /// </summary>
        List<Layer3D> sliceLayers = new List<Layer3D>();

        /// <summary>
        /// 对一个实体模型的表面离散数据切片
        /// </summary>
        /// <param name="IndexList"></param>
        /// <param name="modelPointList"></param>
        public void SliceSolid(int[] IndexList, List<PointF3D> modelPointList, int layerNum)
        {
            // After the increment the span is split into layerNum parts, and only the interior
            // boundaries 1..layerNum-1 are cut, so the caller's count becomes the number of cut
            // planes. Example: an input of 4 gives 5 parts and 4 planes.
            layerNum++;

            // Scales every model point up by dataScale; the loop at the end of the method divides
            // by the same factor, so both loops must stay paired or the caller's points come back
            // changed.
            foreach (var pointItem in modelPointList)
            {
                PointF3D item = pointItem;
                item.X *= dataScale;
                item.Y *= dataScale;
                item.Z *= dataScale;
            }
            //mm->um
            //将每条线段隔层，存到对应的分割线段中
            //寻找模型的最大高度和最小高度
            float modelMaxHeight = float.MinValue;
            float modelMinHeight = float.MaxValue;
            foreach (PointF3D item in modelPointList)
            {
                PointF3D aPoint = item;
                modelMaxHeight = Math.Max(modelMaxHeight, aPoint.Z);
                modelMinHeight = Math.Min(modelMinHeight, aPoint.Z);
            }
            //设置每一层的厚度
            double layerHeight = (modelMaxHeight - modelMinHeight) / layerNum;
            // Has one bucket per boundary index 0..layerNum, so a triangle touching the model top
            // (index exactly layerNum) still has a slot even though that boundary is never cut.
            List<PointF3D>[] tempLayerPointList = new List<PointF3D>[layerNum + 1];
            for (int i = 0; i < tempLayerPointList.Length; i++)
            {
                tempLayerPointList[i] = new List<PointF3D>();
            }
            //将所有点分配到新的存储空间中
            for (int i = 0; i < IndexList.Length; i+=3)
            {
                // IndexList is read as consecutive triples, each naming the three corners of one
                // triangle in modelPointList; its length is expected to be a multiple of 3.
                float firstZ=modelPointList[IndexList[i]].Z;
                float secondZ=modelPointList[IndexList[i+1]].Z;
                float thirdZ=modelPointList[IndexList[i+2]].Z;
                //三角形的最大高度和最小高度
                float aTriMaxHeight = Math.Max(Math.Max(thirdZ, secondZ), firstZ);
                float aTriMinHeight = Math.Min(Math.Min(thirdZ, secondZ), firstZ);
                //获取经过的高度层的范围,从最小的高度层开始
                double minLayerIndex = (aTriMinHeight - modelMinHeight) / layerHeight;
                double maxLayerIndex = (aTriMaxHeight - modelMinHeight) / layerHeight;
                // Rounds the lowest layer index up unless it is within 0.0001 of a whole number.
                // Example: with a span of 0..10000 and 5 parts, the layer height is 2000; a
                // triangle spanning Z 3000..7000 gives indices 1.5 and 3.5, so buckets 2 and 3 are
                // used, which are planes 4000 and 6000.
                int beginSlice = (int)minLayerIndex;
                if (minLayerIndex - beginSlice > 0.0001)
                {
                    beginSlice++;
                }
                // Adds the triangle's three corners to every bucket it crosses, so a tall triangle
                // is stored once per plane and sliceNew can read each bucket as plain triples.
                for (int sliceIndex = beginSlice; sliceIndex <= (int)maxLayerIndex; sliceIndex++)
                {
                    tempLayerPointList[sliceIndex].Add(modelPointList[IndexList[i]]);
                    tempLayerPointList[sliceIndex].Add(modelPointList[IndexList[i + 1]]);
                    tempLayerPointList[sliceIndex].Add(modelPointList[IndexList[i + 2]]);
                }
            }
            //将每层数据串联成有序的线段
            sliceLayers = new List<Layer3D>();
            // Cuts only the interior boundaries, so buckets 0 and layerNum are filled but never
            // sliced; each call to sliceNew appends one layer, even an empty one.
            for (int i = 1; i < layerNum; i++)
            {
                double height = modelMinHeight + i * layerHeight;
                sliceNew(tempLayerPointList[i], height);
            }
            // Undoes the scaling above; the intersection points in the layers are separate objects
            // that connectPoints_New has already scaled back.
            foreach (var pointItem in modelPointList)
            {
                PointF3D item = pointItem;
                item.X /= dataScale;
                item.Y /= dataScale;
                item.Z /= dataScale;
            }
        }
        /// <summary>
        /// 对一个实体模型的表面离散数据切片
        /// </summary>
        /// <param name="IndexList"></param>
        /// <param name="modelPointList"></param>
        public void SliceSolid(int[] IndexList, List<PointF3D> modelPointList, double layerHeight)
        {
            // Finds the Z range on the unscaled points to turn a thickness into a count for the
            // other overload.
            float modelMaxHeight = float.MinValue;
            float modelMinHeight = float.MaxValue;
            foreach (PointF3D item in modelPointList)
            {
                PointF3D aPoint = item;
                modelMaxHeight = Math.Max(modelMaxHeight, aPoint.Z);
                modelMinHeight = Math.Min(modelMinHeight, aPoint.Z);
            }
            // Truncates span divided by thickness. Example: a span of 10 with thickness 3 gives 3,
            // which the integer overload turns into 4 parts of 2.5 and 3 cut planes.
            int layerNum = (int)((modelMaxHeight-modelMinHeight) / layerHeight);
            SliceSolid(IndexList, modelPointList, layerNum);
        }
        /// <summary>
        /// 对矢量图数据切片（手动设置每一层的厚度）
        /// </summary>
        /// <param name="allPoints">矢量图数据模型</param>
        /// <param name="m_shapeList2D">放有矢量图样条线（shape）列表的列表</param>
        /// <param name="sliceProperty">切片参数</param>
        public void SliceVectorShape_Change(List<PointF3D> allPoints, List<List<LorderiaShape>> m_shapeList2D, SliceProperty sliceProperty)
        {

            // Uses the Z range of allPoints only to place the heights; the shapes themselves carry
            // no Z until setVectorZValue assigns one.
            float modelMaxHeight = float.MinValue;
            float modelMinHeight = float.MaxValue;
            foreach (PointF3D item in allPoints)
            {
                modelMaxHeight = Math.Max(modelMaxHeight, item.Z);
                modelMinHeight = Math.Min(modelMinHeight, item.Z);
            }
            List<float> HeightList = new List<float>();
            // This path works in the input units, with no dataScale applied to the heights or to
            // the shapes.
            float finalheight = sliceProperty.lastHeight;
            // sliceModel 1 builds two graded halves meeting at the middle, and 2 builds one graded
            // run. Any other value leaves HeightList empty, so setVectorZValue returns at once and
            // sliceLayers keeps its previous content.
            if (sliceProperty.sliceModel == 1)
            {
                calHeightList_TwoPart(modelMaxHeight, modelMinHeight, finalheight, sliceProperty.sliceHeight, ref HeightList);
            }
            else if(sliceProperty.sliceModel == 2)
            {
                calHeightList(modelMaxHeight, modelMinHeight, finalheight, sliceProperty.sliceHeight, ref HeightList);
            }
            setVectorZValue(m_shapeList2D, HeightList);
        }
        /// <summary>
        /// 对实体模型的轮廓数据切片（手动设置每一层的厚度，可二阶段设置，轮廓数据始终在中间）
        /// </summary>
        /// <param name="IndexList"></param>
        /// <param name="modelPointList"></param>
        /// <param name="sliceProperty"></param>
        public void SliceOutLine_Change(int[] IndexList, List<PointF3D> modelPointList, SliceProperty sliceProperty)
        {
            //mm->um
            //将每条线段隔层，存到对应的分割线段中
            foreach (var pointItem in modelPointList)
            {
                // Scales up like the solid slicer; the restore happens either in the early return
                // for no heights or at the end, so every exit path divides back by dataScale.
                PointF3D item = pointItem;
                item.X *= dataScale;
                item.Y *= dataScale;
                item.Z *= dataScale;
            }
            //寻找模型的最大高度和最小高度
            float modelMaxHeight = float.MinValue;
            float modelMinHeight = float.MaxValue;
            foreach (PointF3D item in modelPointList)
            {
                PointF3D aPoint = item;
                modelMaxHeight = Math.Max(modelMaxHeight, aPoint.Z);
                modelMinHeight = Math.Min(modelMinHeight, aPoint.Z);
            }
            //设置每一层的厚度
            List<float> layerHeights = new List<float>();
            // Both thicknesses are scaled by dataScale so that they match the scaled Z range
            // passed to the height builders.
            float lastHeight = sliceProperty.lastHeight * dataScale;
            if (sliceProperty.sliceModel == 1)
            { //分两部分切片
                // sliceSort only swaps which thickness is treated as the starting one; with
                // sliceSort 1 the sliceHeight thickness is used at the range ends and lastHeight
                // where the runs meet.
                if (sliceProperty.sliceSort == 1)
                {
                    //从上到下：轮廓位于中间
                    calHeightList_TwoPart(modelMaxHeight, modelMinHeight, sliceProperty.sliceHeight * dataScale, lastHeight, ref layerHeights);
                }
                else
                {
                    //从下到上：轮廓位于中间
                    calHeightList_TwoPart(modelMaxHeight, modelMinHeight, lastHeight, sliceProperty.sliceHeight * dataScale, ref layerHeights);
                }
            }
            else if (sliceProperty.sliceModel == 2)
            {
                //切片统一处理（如果第一层厚度为10，切片层厚为1(层厚由小到大变化），最后一层位0.5 那么表示切片最后一层厚度为2,轮廓中心白线在最后一层的中线位置）
                if (sliceProperty.sliceSort == 1)
                {
                    //从上到下：轮廓位于中间
                    calHeightList(modelMaxHeight, modelMinHeight, sliceProperty.sliceHeight * dataScale, lastHeight, ref layerHeights);
                }
                else
                {
                    //从下到上：轮廓位于中间
                    calHeightList(modelMaxHeight, modelMinHeight, lastHeight, sliceProperty.sliceHeight * dataScale, ref layerHeights);
                }
            }

            // With no heights there is nothing to cut. sliceLayers keeps its previous content, and
            // the points are scaled back before returning.
            if (layerHeights == null || layerHeights.Count == 0)
            {
                foreach (var pointItem in modelPointList)
                {
                    PointF3D item = pointItem;
                    item.X /= dataScale;
                    item.Y /= dataScale;
                    item.Z /= dataScale;
                }
                return;
            }
            int layerNum = layerHeights.Count;
            // Unlike the uniform slicer, each bucket here matches one height in layerHeights, with
            // no spare boundaries.
            List<PointF3D>[] tempLayerPointList = new List<PointF3D>[layerNum];
            for (int i = 0; i < tempLayerPointList.Length; i++)
            {
                tempLayerPointList[i] = new List<PointF3D>();//存储每一层数据
            }
            //将所有点分配到新的存储空间中
            for (int i = 0; i < IndexList.Length; i += 3)//IndexList所有点索引
            {
                float firstZ = modelPointList[IndexList[i]].Z;
                float secondZ = modelPointList[IndexList[i + 1]].Z;
                float thirdZ = modelPointList[IndexList[i + 2]].Z;
                //三角形的最大高度和最小高度
                float aTriMaxHeight = Math.Max(Math.Max(thirdZ, secondZ), firstZ);
                float aTriMinHeight = Math.Min(Math.Min(thirdZ, secondZ), firstZ);
                List<int> item3LinesToLayerIndex = new List<int>();//线段通过的层
                //获取经过的高度层的范围,从最小的高度层开始
                for (int layerIndex = 0; layerIndex < layerNum; layerIndex++)
                {
                    // The product is zero or negative exactly when the plane lies within the
                    // triangle's Z range, ends included. Example: for a triangle spanning 2..5,
                    // plane 5 gives 0*-3 and is kept, while plane 6 gives -1*-4=4 and is skipped.
                    float z1 = aTriMaxHeight - layerHeights[layerIndex];
                    float z2 = aTriMinHeight - layerHeights[layerIndex];

                    if (z1 * z2 <= 0)
                    {
                        item3LinesToLayerIndex.Add(layerIndex);
                    }
                }
                //将线段信息添加到对应的层
                for (int j = 0; j < item3LinesToLayerIndex.Count; j++)
                {
                    tempLayerPointList[item3LinesToLayerIndex[j]].Add(modelPointList[IndexList[i]]);
                    tempLayerPointList[item3LinesToLayerIndex[j]].Add(modelPointList[IndexList[i + 1]]);
                    tempLayerPointList[item3LinesToLayerIndex[j]].Add(modelPointList[IndexList[i + 2]]);
                }

            }
            //数据处理
            sliceLayers = new List<Layer3D>();
            // Every height is cut, including both ends of the range, in the ascending order
            // calHeightList leaves in the list.
            for (int i = 0; i < layerNum; i++)
            {
                sliceNew(tempLayerPointList[i], layerHeights[i]);
            }
            //还原数据
            foreach (var pointItem in modelPointList)
            {
                // Restores the caller's model points to their original units.
                PointF3D item = pointItem;
                item.X /= dataScale;
                item.Y /= dataScale;
                item.Z /= dataScale;
            }
        }
        /// <summary>
        /// 按不同段的层厚计算每一层的高度值（此方法用于层厚按设置渐变厚度的情况下，分两部分显示从大到小与从小到大（此种情况下轮廓曲线始终在中间合并部分））
        /// </summary>
        /// <param name="modelMaxZ">计算的最开始高度</param>
        /// <param name="modelMinZ">计算的结束高度</param>
        /// <param name="startHeight">计算的起始层的层厚</param>
        /// <param name="endHeight">计算的结束层的层厚</param>
        /// <param name="sliceHeightList">计算后的每层的Z轴高度值list</param>
        private void calHeightList_TwoPart(float modelMaxZ,float modelMinZ, float startHeight, float endHeight, ref List<float> sliceHeightList)
        {
            //分两部分计算
            float modelCenter = (modelMaxZ+modelMinZ)/2;
            //第一部分从上到中部
            float startHeight1 = startHeight;
            // The first half runs from the top down to the centre, and the second half swaps the
            // thicknesses, so both halves use endHeight next to the centre and startHeight at the
            // outer ends.
            float endHeight1 = endHeight;
            calHeightList(modelMaxZ, modelCenter, startHeight1, endHeight1, ref sliceHeightList);
            //第二部分从中部到下
            float startHeight2 = endHeight;
            float endHeight2 = startHeight;
            // Example: Z 0..20 with thicknesses 3 then 1 gives 10, 11, 12.5, 14.5, 17, 20 from the
            // upper half and 3, 5.5, 7.5, 9, 10 from the lower half; the shared 10 is removed,
            // leaving thin layers around the centre.
            calHeightList(modelCenter, modelMinZ, startHeight2, endHeight2, ref sliceHeightList);
        }
        /// <summary>
        /// 按不同段的层厚计算每一层的高度值（此方法用于层厚按设置渐变厚度的情况下计算）
        /// </summary>
        /// <param name="startModelZ">计算的最开始高度</param>
        /// <param name="endModelZ">计算的结束高度</param>
        /// <param name="startHeight">计算的起始层的层厚</param>
        /// <param name="endHeight">计算的结束层的层厚</param>
        /// <param name="sliceHeightRes">计算后的每层的Z轴高度值list</param>
        private void calHeightList(float startModelZ, float endModelZ, float startHeight, float endHeight, ref List<float> sliceHeightRes)
        {
            List<float> sliceHeightList = new List<float>(); //存储每层的层厚
            // The layers change linearly in thickness, so their mean is (startHeight+endHeight)/2
            // and the count is span divided by that mean, truncated. Example: span 10 with
            // thicknesses 3 and 1 gives 5 layers.
            int layerCount = (int)(2 * Math.Abs(startModelZ - endModelZ) / (startHeight + endHeight)); //层数
            float nodeH = 0;
            // The leading 0 makes the first output height the span's end Z itself. If layerCount is 1 or
            // less, only that single height is produced.
            sliceHeightList.Add(0);
            if (layerCount > 1)
            {
                // Step between neighbouring thicknesses, so the layer list runs from startHeight
                // down or up to endHeight. Example: (3-1)/4 = 0.5, giving 3, 2.5, 2, 1.5, 1. Equal
                // thicknesses give a step of 0 and identical layers.
                nodeH = (startHeight - endHeight) / (layerCount - 1); //计算每层的层厚
                for (int i = 0; i < layerCount; i++)
                {
                    float newHeight = startHeight - i * nodeH;
                    sliceHeightList.Add(newHeight);
                }
            }

            float h2 = 0;
            // Sorting ascending lets the loops below choose which end of the span receives the
            // thin layers, regardless of the order in which the thicknesses were generated.
            sliceHeightList.Sort((x, y) => x.CompareTo(y));
            // When thickness shrinks toward endModelZ, the sums start from the smallest thickness
            // at endModelZ. Example: span 10..0 with thicknesses 0, 1, 1.5, 2, 2.5, 3 gives 0, 1,
            // 2.5, 4.5, 7, 10.
            if (startHeight > endHeight)
            {
                for (int j = 0; j < sliceHeightList.Count; j++)   //从底到内
                {
                    h2 += sliceHeightList[j];
                    sliceHeightRes.Add(h2 + endModelZ);
                }
            }
            else
            {
                // Sums from the largest thickness, so the thick layers sit at endModelZ and the 0
                // is added last. Example: 3, 5.5, 7.5, 9, 10, 10 above endModelZ; the repeated
                // final value is removed below.
                for (int j = sliceHeightList.Count - 1; j >= 0; j--)  //从内到底
                {
                    h2 += sliceHeightList[j];
                    sliceHeightRes.Add(h2 + endModelZ);
                }
            }
            // Removes duplicates across the whole accumulated list, including heights from an
            // earlier call, then sorts ascending; because the parameter is by reference, the
            // caller sees the new list.
            sliceHeightRes = sliceHeightRes.Distinct().ToList();//去重
            sliceHeightRes.Sort((x, y) => x.CompareTo(y));
        }
        private void sliceNew(List<PointF3D> layerPointList, double height)
        {
            //用于存储每层的截线坐标
            List<PointF3D> slicedPointList = new List<PointF3D>();
            // Reads the bucket as triples written by the slicer; each triangle gives at most one
            // segment on this plane.
            for (int i = 0; i < layerPointList.Count; i += 3)
            {
                PointF3D p1 = layerPointList[i];
                PointF3D p2 = layerPointList[i + 1];
                PointF3D p3 = layerPointList[i + 2];
                //获取每条边和当前height的交点，并存储
                List<PointF3D> tempList = new List<PointF3D>();
                PointF3D sPoint = new PointF3D();
                // Each edge gets a fresh point object, so the intersection points never share an
                // instance with the model points.
                if (getSlicedPoint(p1, p2, height, ref sPoint))
                {
                    tempList.Add(sPoint);
                }
                sPoint = new PointF3D();
                if (getSlicedPoint(p2, p3, height, ref sPoint))
                {
                    tempList.Add(sPoint);
                }
                sPoint = new PointF3D();
                if (getSlicedPoint(p3, p1, height, ref sPoint))
                {
                    tempList.Add(sPoint);
                }
                // Three hits happen when a vertex lies exactly on the plane and two edges report
                // the same point; a duplicate is removed first. If no two points are equal, the
                // first point is dropped.
                if (tempList.Count == 3)
                {
                    //这并不是一种理想的解决方式。
                    //需要保留最长的边，并去除最短边的两个点。
                    //舍弃一个点，会导致边信息残缺
                    if (tempList[0].Equals(tempList[1]))
                    {
                        tempList.Remove(tempList[1]);
                    }
                    else if (tempList[0].Equals(tempList[2]))
                    {
                        tempList.Remove(tempList[2]);
                    }
                    else if (tempList[1].Equals(tempList[2]))
                    {
                        tempList.Remove(tempList[1]);
                    }
                    else
                    {
                        tempList.Remove(tempList[0]);
                    }
                }
                //剔除一个边上两个点相同的情况
                if (tempList.Count == 2)
                {
                    // A segment that collapses to one point, such as a triangle touching the plane
                    // at a single vertex, is not passed on.
                    if (!tempList[0].Equals(tempList[1]))
                    {
                        slicedPointList.AddRange(tempList);
                    }
                }
            }
            // The segments are stored as consecutive pairs of endpoints, which is the layout
            // connectPoints_New expects.
            connectPoints_New(slicedPointList);
        }

        /// <summary>
        /// 把线条连接起来组成ViewLayer（组成多段线）
        /// </summary>
        /// <param name="pointList"></param>
        private void connectPoints(List<PointF3D> pointList)
        {
            //构造线段List
            List<Line3D> lines = new List<Line3D>();
            // Pairs consecutive points into segments; an odd trailing point is ignored.
            for (int i = 0; i < pointList.Count - 1; i += 2)
            {
                Line3D aLine = new Line3D(pointList[i], pointList[i + 1]);
                lines.Add(aLine);
            }
            //对线段进行排序
            double epslion = 0.0001;
            // All chains found in this call go into one layer, which is appended to sliceLayers at
            // the end.
            Layer3D layer = new Layer3D();
            // Each pass takes the first remaining segment as a seed and grows a chain from it
            // until no remaining segment touches either end.
            while (lines.Count > 0)
            {
                List<PointF3D> vertices = new List<PointF3D>();
                vertices.Add(lines[0].StartPoint);
                vertices.Add(lines[0].EndPoint);
                PointF3D tempP = lines[0].EndPoint;
                PointF3D tempP2 = lines[0].StartPoint;
                lines.RemoveAt(0);
                // Matches only on X and Y within 0.0001, since all segments in a layer share one
                // Z.
                for (int i = 0; i < lines.Count; i++)
                {
                    PointF3D P = lines[i].StartPoint;
                    float deltaX = Math.Abs(P.X - tempP.X);
                    float deltaY = Math.Abs(P.Y - tempP.Y);
                    if (deltaX < epslion && deltaY < epslion)
                    {
                        //加入点并重置当前点和索引
                        vertices.Add(lines[i].EndPoint);
                        tempP = lines[i].EndPoint;
                        lines.RemoveAt(i);
                        // Setting i to -1 restarts the scan from index 0 after a removal, because
                        // a segment skipped earlier may now touch the new tip.
                        i = -1;
                    }
                    else
                    {
                        P = lines[i].EndPoint;
                        deltaX = Math.Abs(P.X - tempP.X);
                        deltaY = Math.Abs(P.Y - tempP.Y);
                        //加入点并重置当前点和索引，反向加点
                        if (deltaX < epslion && deltaY < epslion)
                        {
                            // The segment is turned round with Reserved before its EndPoint is
                            // appended, so the chain keeps running in one direction.
                            lines[i].Reserved();
                            vertices.Add(lines[i].EndPoint);
                            tempP = lines[i].EndPoint;
                            lines.RemoveAt(i);
                            i = -1;
                        }
                    }
                }
                //从当前线段的起点开始遍历
                tempP = tempP2;
                // Second sweep grows the chain backwards from the seed's start point, inserting at
                // the front so the vertex order stays continuous.
                for (int i = 0; i < lines.Count; i++)
                {
                    PointF3D P = lines[i].StartPoint;
                    float deltaX = Math.Abs(P.X - tempP.X);
                    float deltaY = Math.Abs(P.Y - tempP.Y);
                    if (deltaX < epslion && deltaY < epslion)
                    {
                        //加入点并重置当前点和索引
                        vertices.Insert(0, lines[i].EndPoint);
                        tempP = lines[i].EndPoint;
                        lines.RemoveAt(i);
                        i = -1;
                    }
                    else
                    {
                        P = lines[i].EndPoint;
                        deltaX = Math.Abs(P.X - tempP.X);
                        deltaY = Math.Abs(P.Y - tempP.Y);
                        //加入点并重置当前点和索引，反向加点
                        if (deltaX < epslion && deltaY < epslion)
                        {
                            lines[i].Reserved();
                            vertices.Insert(0, lines[i].EndPoint);
                            tempP = lines[i].EndPoint;
                            lines.RemoveAt(i);
                            i = -1;
                        }
                    }
                }
                // Chains of only two points, which are isolated segments, are dropped; longer
                // chains are scaled back by dataScale before storing.
                if (vertices.Count > 2)
                {
                    //um转换为mm
                    foreach (PointF3D p in vertices)
                    {
                        p.X /= dataScale;
                        p.Y /= dataScale;
                        p.Z /= dataScale;
                    }
                    layer.AddPolyline(new Polyline3D(vertices));
                }
            }
            sliceLayers.Add(layer);
        }

        /// <summary>
        /// 存储不重复的点
        /// </summary>
        /// <param name="map"></param>
        /// <param name="indices"></param>
        /// <param name="globalVectors"></param>
        /// <param name="vector"></param>
        private void AddVectors(Dictionary<PointF3D, int> map, List<int> indices, List<PointF3D> globalVectors, PointF3D vector, int edgeIndex)
        {
            // Gives equal points one shared index so connectPoints_New can walk from segment to
            // segment through common vertices.
            int resIndex;
            PointF3D newVector = vector;
            if (!map.TryGetValue(vector, out resIndex))
            {
                // map.Count is read before insertion, so the new index equals its position in
                // globalVectors. Example: segments (A,B) and (B,C) give indices 0,1,1,2; B records
                // edges 0 and 1.
                indices.Add(map.Count);
                map[newVector] = map.Count;
                if (newVector.EdgeIndexList == null)
                {
                    newVector.EdgeIndexList = new List<int>();
                }
                
                newVector.EdgeIndexList.Add(edgeIndex);
                
                globalVectors.Add(newVector);
            }
            else
            {
                // A repeated point keeps its first object and index, and the current edge is added
                // to that vertex's list, so vertices in the middle of a chain end up with two
                // edges.
                globalVectors[resIndex].EdgeIndexList.Add(edgeIndex);
                indices.Add(resIndex);
            }
        }

        /// <summary>
        /// 获得单个层的图元三（即单个层面的数据）
        /// </summary>
        /// <param name="pointList"></param>
        private void connectPoints_New(List<PointF3D> pointList)
        {
            // lines holds two vertex indices per segment, in segment order, so entry pairs line up
            // with edge numbers i/2.
            List<int> lines = new List<int>();
            Dictionary<PointF3D, int> map = new Dictionary<PointF3D, int>();
            List<PointF3D> globalVectors = new List<PointF3D>();
            //获得所有线段
            for (int i = 0; i < pointList.Count - 1; i += 2)
            {
                // The segment number i/2 is recorded on both endpoints, which is how the walk
                // below finds neighbouring segments.
                AddVectors(map, lines, globalVectors, pointList[i], i / 2);
                AddVectors(map, lines, globalVectors, pointList[i + 1], i / 2);
            }
            List<Edge> edges = new List<Edge>();
            for (int i = 0; i < lines.Count; i += 2)
            {
                Edge newLine = new Edge(lines[i], lines[i + 1]);
                edges.Add(newLine);
            }

            //构造多段线
            List<int> line = new List<int>();
            List<List<int>> allCommonLines = new List<List<int>>();
            // Each unflagged edge seeds a new polyline; Flag marks an edge as used so no edge ends
            // up in two polylines.
            foreach (var line_index in edges)
            {
                Edge temp_line = line_index;
                if (temp_line.Flag)
                {
                    continue;
                }
                line.Add(temp_line.pointIndex[0]);
                line.Add(temp_line.pointIndex[1]);
                temp_line.Flag = true;
                int Vertex2 = temp_line.pointIndex[1];
                bool Found;
                // Walks forward from the seed's second vertex, taking the first unused edge at the
                // current vertex. On a closed loop the walk returns to the start vertex and stops
                // there, because every edge at that vertex is flagged by then.
                while (true)
                {
                    Found = false;
                    foreach (int angle_data in globalVectors[Vertex2].EdgeIndexList)
                    {
                        int angle_index = angle_data;
                        Found = false;
                        if (edges[angle_index].Flag)
                        {
                            continue;
                        }
                        if (edges[angle_index].pointIndex[0] == Vertex2)
                        {
                            line.Add(edges[angle_index].pointIndex[1]);
                            Vertex2 = edges[angle_index].pointIndex[1];
                            edges[angle_index].Flag = true;
                            Found = true;
                            break;
                        }
                        else if (edges[angle_index].pointIndex[1] == Vertex2)
                        {
                            line.Add(edges[angle_index].pointIndex[0]);
                            Vertex2 = edges[angle_index].pointIndex[0];
                            edges[angle_index].Flag = true;
                            Found = true;
                            break;
                        }
                    }
                    if (!Found)
                        break;
                }
                // Walks backward from the seed's first vertex and inserts at the front, which
                // extends open chains whose seed was in the middle.
                Vertex2 = temp_line.pointIndex[0];
                while (true)
                {
                    Found = false;
                    foreach (int angle_data in globalVectors[Vertex2].EdgeIndexList)
                    {
                        int angle_index = angle_data;
                        Found = false;
                        if (edges[angle_index].Flag)
                        {
                            continue;
                        }
                        if (edges[angle_index].pointIndex[0] == Vertex2)
                        {
                            line.Insert(0, edges[angle_index].pointIndex[1]);
                            Vertex2 = edges[angle_index].pointIndex[1];
                            edges[angle_index].Flag = true;
                            Found = true;
                            break;
                        }
                        else if (edges[angle_index].pointIndex[1] == Vertex2)
                        {
                            line.Insert(0, edges[angle_index].pointIndex[0]);
                            Vertex2 = edges[angle_index].pointIndex[0];
                            edges[angle_index].Flag = true;
                            Found = true;
                            break;
                        }
                    }
                    if (!Found)
                        break;
                }
                // A fresh list is started for the next polyline because the finished one is now
                // owned by allCommonLines.
                allCommonLines.Add(line);
                line = new List<int>();
            }
            // Each shared vertex appears once in globalVectors, so it is divided by dataScale
            // exactly once even when several polylines use it.
            foreach (PointF3D p in globalVectors)
            {
                p.X /= dataScale;
                p.Y /= dataScale;
                p.Z /= dataScale;
            }
            Layer3D layer = new Layer3D();
            foreach (var linePoints in allCommonLines)
            {
                List<PointF3D> polylinePoints = new List<PointF3D>();
                foreach (int data in linePoints)
                {
                    polylinePoints.Add(globalVectors[data]);
                }
                layer.AddPolyline(new Polyline3D(polylinePoints));
            }
            // One layer is appended per call, even when it is empty, which keeps sliceLayers
            // aligned with the list of heights.
            sliceLayers.Add(layer);
        }

        /// <summary>
        /// 对切片后的数据获取相应高度层的截线的坐标，并存储
        /// </summary>
        /// <param name="p1">线段起点</param>
        /// <param name="p2">线段终点</param>
        /// <param name="height">切片层高度</param>
        /// <param name="slicedPoint">截点</param>
        private bool getSlicedPoint(PointF3D p1, PointF3D p2, double height, ref PointF3D slicedPoint)
        {
            // The range is half-open, Z greater than height at the top and less than or equal at
            // the bottom, so a vertex on the plane counts only for edges rising above it, and a
            // flat edge lying on the plane is not cut.
            if (Math.Max(p1.Z, p2.Z) > height && Math.Min(p1.Z, p2.Z) <= height)
            {
                // If the edge's Z difference is under 0.0001, p1's coordinates are used instead of
                // dividing by that tiny difference.
                if (Math.Abs(p1.Z - p2.Z) < 0.0001)
                {
                    slicedPoint.X = p1.X;
                    slicedPoint.Y = p1.Y;
                    slicedPoint.Z = p1.Z;
                    return true;
                }
                else
                {
                    // Linear interpolation from p2 toward p1. Example: p1.Z 10 and p2.Z 0 at
                    // height 4 give r 0.4, so X is p2.X plus 0.4 times (p1.X-p2.X).
                    double r = (height - p2.Z) / (p1.Z - p2.Z);
                    slicedPoint.X = (float)(r * (p1.X - p2.X) + p2.X);
                    slicedPoint.Y = (float)(r * (p1.Y - p2.Y) + p2.Y);
                    slicedPoint.Z = (float)height;
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 对矢量图数据切片
        /// </summary>
        /// <param name="allPoints">矢量图数据模型</param>
        /// <param name="m_shapeList2D">放有矢量图样条线（shape）列表的列表</param>
        /// <param name="layerHeight">切片层厚</param>
        public void SliceVectorShape(List<PointF3D> allPoints, List<List<LorderiaShape>> m_shapeList2D, float layerHeight)
        {

            // If allPoints is empty, min stays above max, no heights are produced and sliceLayers
            // is left unchanged.
            float modelMaxHeight = float.MinValue;
            float modelMinHeight = float.MaxValue;
            foreach (PointF3D item in allPoints)
            {
                modelMaxHeight = Math.Max(modelMaxHeight, item.Z);
                modelMinHeight = Math.Min(modelMinHeight, item.Z);
            }
            List<float> HeightList = new List<float>();
            // Steps from the minimum by layerHeight while not above the maximum. Example: 0..1
            // with a step of 0.25 gives 0, 0.25, 0.5, 0.75, 1; float accumulation can drop the
            // last height when the step does not divide the span exactly.
            for (float i = modelMinHeight; i <= modelMaxHeight; i += layerHeight)
            {
                HeightList.Add(i);
            }
            setVectorZValue(m_shapeList2D, HeightList);
        }
        /// <summary>
        /// 对矢量图数据切片
        /// </summary>
        /// <param name="allPoints">矢量图数据模型</param>
        /// <param name="m_shapeList2D">放有矢量图样条线（shape）列表的列表</param>
        /// <param name="layerNum">切片层数</param>
        public void SliceVectorShape(List<PointF3D> allPoints, List<List<LorderiaShape>> m_shapeList2D, int layerNum)
        {

            float modelMaxHeight = float.MinValue;
            float modelMinHeight = float.MaxValue;
            foreach (PointF3D item in allPoints)
            {
                modelMaxHeight = Math.Max(modelMaxHeight, item.Z);
                modelMinHeight = Math.Min(modelMinHeight, item.Z);
            }
            // Produces layerNum+1 heights including both ends. Example: Z 0..10 with 4 layers
            // gives 0, 2.5, 5, 7.5, 10.
            float layerHeight = (modelMaxHeight - modelMinHeight) / layerNum;
            List<float> HeightList = new List<float>();
            for (int i = 0; i <= layerNum; i++)
            {
                float height = modelMinHeight + i * layerHeight;
                HeightList.Add(height);
            }
            setVectorZValue(m_shapeList2D, HeightList);
        }
        /// <summary>
        /// 设置矢量图各点Z轴，并压缩存储
        /// </summary>
        /// <param name="m_shapeList2D"></param>
        /// <param name="hightList"></param>
        private void setVectorZValue(List<List<LorderiaShape>> m_shapeList2D, List<float> hightList)
        {
            // With no heights the method returns before sliceLayers is replaced, so the previous
            // result stays available.
            if (hightList == null || hightList.Count == 0)
            {
                return;
            }
            sliceLayers = new List<Layer3D>();
            Layer3D layer = new Layer3D();
            // Every shape of every group is flattened into a single first layer at hightList[0].
            for (int i = 0; i < m_shapeList2D.Count; i++)
            {
                foreach (LorderiaShape item in m_shapeList2D[i])
                {
                    List<PointF> pointList = new List<PointF>();
                    pointList = item.Get2DdataTo3DModel();
                    layer.AddPolyline(lineToPolyline(pointList, hightList[0]));
                }
            }
            sliceLayers.Add(layer);
            // Each later layer rebuilds the first layer's polylines from new points with the same
            // X and Y and the new Z, so layers share no point objects.
            for (int i = 1; i < hightList.Count; i++)
            {
                float height = hightList[i];
                Layer3D aLayer = new Layer3D();
                foreach (var pItem in layer.PolylineList)
                {
                    Polyline3D pline = new Polyline3D();
                    foreach (PointF3D pl3d in pItem.Vertices)
                    {
                        PointF3D tempP = new PointF3D(pl3d.X, pl3d.Y, height);
                        pline.AddPoint(tempP);
                    }
                    aLayer.AddPolyline(pline);
                }

                sliceLayers.Add(aLayer);
            }
        }
        /// <summary>
        /// 将点转换为多段线
        /// </summary>
        /// <param name="pointList"></param>
        public List<Polyline3D> lineToPolyline(List<PointF> pointList, float z)
        {
            // Input is read as segment endpoint pairs (P0,P1),(P2,P3) and so on; an empty or null
            // list gives an empty result.
            List<Polyline3D> polylineList = new List<Polyline3D>();
            if (pointList == null || pointList.Count == 0)
            {
                return polylineList;
            }
            float ep= 0.001f;//限度，小于此限度的线段就算做一条线段
            Polyline3D tempPoly = new Polyline3D();
            tempPoly.HatchDataEnable = true;
            // The first point always opens the first polyline, and the last point always closes
            // the final one.
            tempPoly.AddPoint(new PointF3D(pointList[0], z));
            //矢量切片存储的列表（X1,Y1,X2,Y2,X3,Y3,...）
            for (int i = 1; i < pointList.Count - 1; i+=2)
            {
                //计算相邻两个点之间的Xy轴插值（xy轴插值=sq（(x1-x2)^2+(y1-y2)^2),如果小于限度（0.001）则视为相近但不相同
                float spaceX = pointList[i].X - pointList[i+1].X;
                // Compares the end of one segment with the start of the next, pointList[i] against
                // pointList[i+1], using planar distance.
                float spaceY = pointList[i].Y - pointList[i + 1].Y;
                // A gap under 0.001 joins the segments, so only the shared end is kept. Example:
                // P1 close to P2 gives one polyline P0, P1, P3.
                if (Math.Sqrt((spaceX * spaceX + spaceY * spaceY)) < ep)
                {
                    tempPoly.AddPoint(new PointF3D(pointList[i], z));
                }
                else
                {
                    // A wider gap ends the current polyline at pointList[i] and starts a new one
                    // at pointList[i+1]. Example: [P0,P1] and [P2,P3].
                    tempPoly.AddPoint(new PointF3D(pointList[i], z));
                    //不连续则加入多段线列表
                    polylineList.Add(tempPoly);
                    tempPoly = new Polyline3D();
                    tempPoly.HatchDataEnable = true;
                    tempPoly.AddPoint(new PointF3D(pointList[i + 1], z));
                }
            }
            // With a single input point the loop is skipped and the polyline holds that point
            // twice.
            tempPoly.AddPoint(new PointF3D(pointList[pointList.Count - 1], z));
            polylineList.Add(tempPoly);

            return polylineList;
        }
        /// <summary>
        /// 判断某点是否在多边形内部
        /// </summary>
        /// <param name="pointList"></param>
        /// <param name="checkPoint"></param>
        /// <returns></returns>
        private bool IsInPointListArea(List<System.Drawing.PointF> pointList, System.Drawing.PointF checkPoint)
        {
            // Casts a ray in the +X direction and counts crossings; odd means inside. The polygon
            // needs at least one vertex because pointList[0] is read first.
            int c = 0;
            int n = pointList.Count;//取得多边形边数，等于顶点数

            System.Drawing.PointF p1, p2;

            p1 = pointList[0];//起始点是第一个坐标点

            // Runs k up to n and wraps with k % n so the closing edge from the last vertex back to
            // the first is tested.
            for (int k = 1; k <= n; k++)
            {
                p2 = pointList[k % (n)];// 过各顶点作水平平行线，这里每次循环过一个顶点 

                // An edge counts only if checkPoint.Y lies in (minY, maxY], so a vertex shared by
                // two edges is counted once, and only edges whose right end is not left of the
                // point qualify.
                if (checkPoint.Y > Math.Min(p1.Y, p2.Y))
                {
                    if (IsSmallerAndEqual(checkPoint.Y, Math.Max(p1.Y, p2.Y)))
                    {
                        if (IsSmallerAndEqual(checkPoint.X, Math.Max(p1.X, p2.X)))//水平线在边左边
                        {
                            // Horizontal edges are skipped. Example: square
                            // (0,0),(10,0),(10,10),(0,10) with point (5,5): only the edge at x=10
                            // gives xinters 10 ≥ 5, so c is 1 and the point is inside.
                            if (p1.Y != p2.Y)
                            {
                                double xinters =
                                    (checkPoint.Y - p1.Y) * (p2.X - p1.X) / (p2.Y - p1.Y) + p1.X; //直线与水平线的交点

                                // A vertical edge is counted as soon as the max-X test above has
                                // passed, without using the intersection.
                                if (p1.X == p2.X || checkPoint.X <= xinters)
                                {
                                    c++;
                                }
                            }
                        }
                    }
                }
                p1 = p2;
            }
            //单边相交次数为奇就在多边形内，为偶则在外	
            if (c % 2 == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        private bool IsSmallerAndEqual(float p1, float p2)
        {
            // Rounds both values to four decimals before comparing, so values that differ only
            // past that digit count as equal. Example: 1.00004 and 1.0 both become 1.0 and the
            // result is true.
            double p1_2 = Math.Round(p1, 4);
            double p2_2 = Math.Round(p2, 4);
            if (p1_2 <= p2_2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Lets every layer release its own resources, clears each slot, and then drops the list; a
        /// later slicing run that produces heights assigns a new list before adding layers.
        /// </summary>
        public void ResourceDestory()
        {
            if(sliceLayers!=null)
            {
                for(int i=0;i<sliceLayers.Count; i++)
                {
                    if(sliceLayers[i]!=null)
                    {
                        sliceLayers[i].ResourceDestory();
                        sliceLayers[i] = null;
                    }
                }
            }
            sliceLayers = null;
        }
    }
}
