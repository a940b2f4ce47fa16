/*
 * Applies geometric operations to path shapes by splitting a path into standalone shapes, one per
 * subpath, and working on those. Where the geometry changes, the subpath list is rebuilt from the
 * results. PathToAllShape seeds the first subpath from the path's start point and each later one
 * from the previous subpath's end point, so the pieces join end to end. Move, Rotate and Scale
 * edit the given path and its start point, while Transform assembles and returns a separate path.
 * Hit tests, distances and boundaries query the pieces and combine their answers, the boundaries
 * through ShapeUtil.
 */
using System;
using System.Collections.Generic;

using Lorderia.Framework.Util;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Path shape manipulator
    /// </summary>
    [Serializable]
    public sealed class PathManipulator : IShapeManipulator
    {
        #region IShapeManipulator 成员

        public LorderiaManipulatorType ManipulatorType
        { 
            get 
            {
                return LorderiaManipulatorType.Path;
            }
        }

        /// <summary>
        /// 把路径转换为多段线
        /// </summary>
        /// <param name="t_lorderiaPath"></param>
        /// <returns></returns>
        private static List<LorderiaShape> PathToAllShape(LorderiaPath t_lorderiaPath)
        {
            // Produces one shape per subpath, in list order; a path with no subpaths yields an
            // empty list.
            List <LorderiaShape > goReList = new List<LorderiaShape> ();
            for (int i = 0; i < t_lorderiaPath.SubpathList.Count; i++)
            {
                LorderiaShape Shape;
                // The first subpath is built from the path's start point, and each later one from
                // the end point of the subpath before it.
                if (i == 0)
                {
                    Shape = t_lorderiaPath.SubpathList[i].GetShape(t_lorderiaPath.StartPointOfPath);

                }
                else
                {
                    Shape = t_lorderiaPath.SubpathList[i].GetShape(t_lorderiaPath.SubpathList[i-1].SubpathEndPoint); 

                }
                goReList.Add(Shape );
            }
            return goReList;

        }
        /// <summary>
        /// 通过多段树列表来创建路径
        /// </summary>
        /// <param name="t_lorderiaPath"></param>
        /// <param name="t_ListShape"></param>
        private static void AllShapeToPath(LorderiaPath t_lorderiaPath, List<LorderiaShape> t_ListShape)
        {
            // Only polyline, elliptical arc and Bezier shapes become subpaths again, in their
            // original order; a piece of any other type is dropped.
            List<Subpath > l_Subpath = new List<Subpath> ();

            for (int i = 0; i < t_ListShape.Count; i++)
            {
                if (t_ListShape[i].ShapeType  == LorderiaShapeType.Polyline)
                {
                    PolylineSubpath polylineSubpath = new PolylineSubpath();
                    polylineSubpath.SetShape(t_ListShape [i]);
                    l_Subpath.Add(polylineSubpath);

                }
                else if (t_ListShape[i].ShapeType == LorderiaShapeType.EllipticalArc)
                {
                    EllipticalArcSubpath polylineSubpath = new EllipticalArcSubpath();
                    polylineSubpath.SetShape(t_ListShape[i]);
                    l_Subpath.Add(polylineSubpath);
                }
                else if (t_ListShape[i].ShapeType == LorderiaShapeType.BezierPath)
                {
                    BezierSubpath polylineSubpath = new BezierSubpath();
                    polylineSubpath.SetShape(t_ListShape[i]);
                    l_Subpath.Add(polylineSubpath);
                }

            }
            // The old subpaths are cleared only after the new list is complete, then replaced in
            // one AddSubpaths call.
            t_lorderiaPath.SubpathList.Clear();
            t_lorderiaPath.AddSubpaths(l_Subpath);


        }

        /// <summary>
        /// 克隆图形
        /// </summary>
        /// <param name="shape">克隆图形</param>
        /// <returns>克隆出来的图形</returns>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            // The factory supplies an empty path, and Copy fills it from shape.
            LorderiaShape lorderiaPath = Factory.ShapeFactory.CreateShape(LorderiaShapeType.Path);
            lorderiaPath.Copy(shape);
            return lorderiaPath;
        }

        /// <summary>
        /// 移动图形
        /// </summary>
        /// <param name="shape">要变换的图形</param>
        /// <param name="dx">X方向的移动量</param>
        /// <param name="dy">Y方向的移动量</param>
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            // The cast throws when shape is not a LorderiaPath; every method below makes the same
            // cast.
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            // The pieces are built before the start point moves, because the first piece is seeded
            // from that point.
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            // The start point is kept on the path itself, not in the subpath list rebuilt below,
            // so it gets the same offset separately.
            lorderiaPath.StartPointOfPath.Move(dx, dy);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                shapeLists[i].Move(dx, dy);
            }
            // Writes the moved pieces back as the path's subpaths.
            AllShapeToPath(lorderiaPath, shapeLists);

        }

        /// <summary>
        /// 围绕图形的缺省参考点将图形旋转指定角度
        /// </summary>
        /// <param name="shape">要变换的图形</param>
        /// <param name="angle">角度(单位:度)</param>
        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            // The start point and every piece are rotated by the same angle, in degrees, before
            // the path is rebuilt.
            lorderiaPath.StartPointOfPath.Rotate(angle);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                shapeLists[i].Rotate(angle);
            }
            AllShapeToPath(lorderiaPath, shapeLists);
        }

        /// <summary>
        /// 围绕图形的指定参考点将图形旋转指定角度
        /// </summary>
        /// <param name="shape">要变换的图形</param>
        /// <param name="angle">要旋转的角度</param>
        /// <param name="refPoint">参考点</param>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            // Using one reference point for the start point and every piece keeps the pieces
            // joined after rotation.
            lorderiaPath.StartPointOfPath.Rotate(angle, refPoint);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                shapeLists[i].Rotate(angle, refPoint);
            }
            AllShapeToPath(lorderiaPath, shapeLists);

        }

        /// <summary>
        /// 围绕图形的缺省参考点将图形放大缩小指定倍数
        /// </summary>
        /// <param name="shape">要变换的图形</param>
        /// <param name="scaleFactor">缩放倍数,等于1表示不变</param>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            // Scaling follows the same order as moving: pieces are taken first, then the start
            // point and each piece are scaled, then the path is rebuilt.
            lorderiaPath.StartPointOfPath.Scale(scaleFactor);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                shapeLists[i].Scale(scaleFactor);
            }
            AllShapeToPath(lorderiaPath, shapeLists);
        }

        /// <summary>
        /// 围绕图形的缺省参考点将图形在X、Y方向上放大缩小指定倍数
        /// </summary>
        /// <param name="shape">要变换的图形</param>
        /// <param name="scaleX">X(水平)方向的缩放倍数,等于1表示不变</param>
        /// <param name="scaleY">Y(垂直)方向的缩放倍数,等于1表示不变</param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            lorderiaPath.StartPointOfPath.Scale(scaleX, scaleY);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                shapeLists[i].Scale(scaleX, scaleY);
            }
            AllShapeToPath(lorderiaPath, shapeLists);
        }

        /// <summary>
        /// 围绕图形的指定参考点将图形在X、Y方向上放大缩小指定倍数
        /// </summary>
        /// <param name="shape">要变换的图形</param>
        /// <param name="scaleX">X(水平)方向的缩放倍数,等于1表示不变</param>
        /// <param name="scaleY">Y(垂直)方向的缩放倍数,等于1表示不变</param>
        /// <param name="refPoint">参考点</param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            lorderiaPath.StartPointOfPath.Scale(scaleX, scaleY, refPoint);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                shapeLists[i].Scale(scaleX, scaleY, refPoint);
            }
            AllShapeToPath(lorderiaPath, shapeLists);

        }

        /// <summary> 
        /// 对图形做几何变换(此变换为具体的几何变换算法)
        ///<param name="shape">要变换的图形</param>
        ///<param name="a">变换矩阵中的（0,0）元素</param>
        ///<param name="b">变换矩阵中的（1,0）元素</param>
        ///<param name="c">变换矩阵中的（0,1）元素</param>
        ///<param name="d">变换矩阵中的（1,1）元素</param>
        ///<param name="xShift">X移动量</param>
        ///<param name="yShift">Y移动量</param>
        /// </summary>
        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d,
                                  float xShift, float yShift)
        {
            // Works on a clone of shape and builds a separate result path from the transformed
            // pieces; the result is what gets returned.
            LorderiaPath lorderiaPath = (LorderiaPath)shape.Clone();
            LorderiaPath lorderiaPathReturn = (LorderiaPath)Factory.ShapeFactory.CreateShape(LorderiaShapeType.Path);
            
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            LorderiaPoint lorderiaPointTemp;
            for (int i = 0; i < shapeLists.Count; i++)
            {
                // Each piece returns a transformed shape, which the switch turns back into a
                // subpath according to its type.
                LorderiaShape shapetemp = shapeLists[i].Transform(a, b, c, d,
                                         xShift, yShift);
                switch (shapetemp.ShapeType)
                {
                    case LorderiaShapeType.Polyline:
                        {
                            LorderiaPolyline lorderiaPolyline = (LorderiaPolyline)shapetemp;
                            // A polyline with no vertices adds no subpath.
                            if (lorderiaPolyline.Vertices.Count > 0)
                            {
                                lorderiaPathReturn.SubpathList.Add(new PolylineSubpath(lorderiaPolyline));
                                
                            }
                        }
                        break;
                    case LorderiaShapeType.EllipticalArc:
                        {
                            LorderiaEllipticalArc lorderiaEllipticalArc = (LorderiaEllipticalArc)shapetemp;
                            if (lorderiaEllipticalArc != null)
                            {
                                lorderiaPathReturn.SubpathList.Add(new EllipticalArcSubpath(lorderiaEllipticalArc));
                            }
                        }
                        break;
                    case LorderiaShapeType.BezierPath:
                        {
                            LorderiaBezierPath lorderiaBezierPath = (LorderiaBezierPath)shapetemp;
                            // The transformed Bezier is split again into four-point segments, and
                            // the first takes points 0 to 3 as they are. lorderiaPoint keeps the
                            // current segment's third point and lorderiaPointTemp a clone of its
                            // end point, and the next segment reads both.
                            if (lorderiaBezierPath.ControlPoints.Count > 0)
                            {
                                lorderiaPointTemp = lorderiaBezierPath.ControlPoints[0];
                                LorderiaPoint lorderiaPoint = lorderiaBezierPath.ControlPoints[2];
                                LorderiaBezierPath lorderiaBezeirPath = (LorderiaBezierPath)Factory.ShapeFactory.CreateShape(LorderiaShapeType.BezierPath);
                                lorderiaBezeirPath.ControlPoints.Add(lorderiaPointTemp);
                                lorderiaBezeirPath.ControlPoints.Add(lorderiaBezierPath.ControlPoints[1]);
                                lorderiaBezeirPath.ControlPoints.Add(lorderiaPoint);
                                LorderiaPoint point3 = lorderiaBezierPath.ControlPoints[3];
                                lorderiaPointTemp = (LorderiaPoint)point3.Clone();
                                lorderiaBezeirPath.ControlPoints.Add(point3);
                                
                                lorderiaPathReturn.SubpathList.Add(new BezierSubpath(lorderiaBezeirPath));

                                // Each later segment takes its first control point mirrored from
                                // the previous segment's second control point through the shared
                                // joint, giving a smooth symmetrical join. With j stepping by 4
                                // up to Count - 4, 12 control points give segments from j = 0, 4
                                // and 8.
                                for (int j = 4; j <= lorderiaBezierPath.ControlPoints.Count - 4; j += 4)
                                {
                                    lorderiaBezeirPath = (LorderiaBezierPath)Factory.ShapeFactory.CreateShape(LorderiaShapeType.BezierPath);
                                    lorderiaBezeirPath.ControlPoints.Add(lorderiaPointTemp);
                                    // Both connection-mode entries are Symmetrical, matching the
                                    // mirrored second control point built below.
                                    lorderiaBezeirPath.ConnectionModes.Add(BezierConnectionMode.Symmetrical);
                                    // The new second point mirrors the previous third point
                                    // through the joint: a third point at (1,1) and a joint at
                                    // (2,2) give (3,3). The points at j and j + 1 are not read, so
                                    // 8 control points give segments from 0 to 3 and from the
                                    // joint, the mirror, 6 and 7.
                                    LorderiaPoint point5 = PointReduction(lorderiaPoint, lorderiaPointTemp);
                                    point3 = lorderiaBezierPath.ControlPoints[j + 3];
                                    lorderiaBezeirPath.ControlPoints.Add(point5);
                                    lorderiaPoint = lorderiaBezierPath.ControlPoints[j + 2];
                                    lorderiaBezeirPath.ControlPoints.Add(lorderiaPoint);
                                    lorderiaBezeirPath.ControlPoints.Add(point3);
                                    lorderiaPointTemp = (LorderiaPoint)point3.Clone();
                                    lorderiaBezeirPath.ConnectionModes.Add(BezierConnectionMode.Symmetrical);
                                    lorderiaPathReturn.SubpathList.Add(new BezierSubpath(lorderiaBezeirPath));
                                }
                            }

                        }
                        break;

                }
            }


            // The start point is transformed with the same coefficients and placed on the result,
            // and the closed flag is carried over.
            lorderiaPointTemp = lorderiaPath.StartPointOfPath;
            lorderiaPointTemp.Transform(a, b, c, d, xShift, yShift);
            lorderiaPathReturn.StartPointOfPath = lorderiaPointTemp;
            lorderiaPathReturn.Closed = lorderiaPath.Closed;
            return (LorderiaShape)lorderiaPathReturn;


        }
        /// <summary>
        /// 根据两个指定点计算出另一个点
        /// </summary>
        /// <param name="t_lorderiaPt"></param>
        /// <param name="t_lorderiaPt2"></param>
        /// <returns></returns>
        private static LorderiaPoint PointReduction(LorderiaPoint t_lorderiaPt, LorderiaPoint t_lorderiaPt2)
        {
            // Computes 2 * second - first on each axis, the reflection of the first point through
            // the second; (1,2) through (3,3) gives (5,4).
            return new LorderiaPoint() { X = 2 * t_lorderiaPt2.X - t_lorderiaPt.X, Y = 2 * t_lorderiaPt2.Y - t_lorderiaPt.Y };


        }

        /// <summary>
        /// 点是否在图形上
        /// </summary>
        /// <param name="shape">要分析的图形</param>
        /// <param name="point">要判断的点</param>
        /// <returns>点位于图形上则返回true,否则返回false</returns>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            // True as soon as any piece reports the point on it; a path without pieces gives
            // false.
            bool returnValue = false;
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                if (shapeLists[i].IsPointOnTheShape(point))
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 判断点点在图形的哪一方
        /// </summary>
        /// <param name="shape">要分析的图形</param>
        /// <param name="point">用来判断的点</param>
        /// <returns>点位于图形外部则返回Outside,位于图形上则返回Target,位于图形内部则返回Inside,未确定返回Nondeterministic</returns>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            // Gives Nondeterministic for every input without reading either argument.
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// 判断图形是否与一个矩形相交
        /// </summary>
        /// <param name="shape">用来判断的图形</param>
        /// <param name="rect">用来判断的矩形</param>
        /// <returns>图形与矩形相交则返回true,否则返回false</returns>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            // True when any piece crosses the rectangle; a path without pieces gives false.
            bool returnValue = false;
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                if (shapeLists[i].CrossesRectangle(rect))
                {
                    returnValue = true;
                    break;

                }
            }
            return returnValue;

        } 

        /// <summary>
        /// 判断图形是否位于一个矩形内
        /// </summary>
        /// <param name="shape">用来判断的图形</param>
        /// <param name="rect">用来判断的矩形</param>
        /// <returns>图形位于矩形内则返回true,否则返回false</returns>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            // Starts false, so a path with no pieces is never reported as inside.
            bool returnValue = false;
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                // Returns true only when every shape lies inside the rectangle.
                if (!shapeLists[i].InsideRectangle(rect))
                {
                    returnValue = false;
                    break;

                }
                returnValue = true;
            }
            return returnValue;

        }

        /// <summary>
        /// 判断图形是否与一个矩形相交或位于矩形内
        /// </summary>
        /// <param name="shape">用来判断的图形</param>
        /// <param name="rect">用来判断的矩形</param>
        /// <returns>相交或位于矩形内则返回true,否则返回false</returns>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            // True when any piece crosses the rectangle or lies inside it; a path without pieces
            // gives false.
            bool returnValue = false;
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                if (shapeLists[i].CrossesOrInsideRectangle(rect))
                {
                    returnValue = true;
                    break;

                }
            }
            return returnValue;

        }

        /// <summary>
        /// 求图形边界到一个点的最短距离
        /// </summary>
        /// <param name="shape">用来计算的图形</param>
        /// <param name="point">用来计算的点</param>
        /// <returns>大于0则表示最短距离到图形的最短距离为此值,出错则返回-1</returns>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            // A path without subpaths reports -1, the error value.
            if(lorderiaPath.SubpathList.Count <= 0)return -1.0f;
            float minDist = float.MaxValue;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            for (int i = 0; i < shapeLists.Count; i++)
            {
                float distTemp = shapeLists[i].ShortestDistanceFromPoint(point);
                // A negative result from a piece counts as a failure and is skipped.
                if (distTemp >= 0.0f && distTemp < minDist)
                {
                    minDist = distTemp;
                }
            }
            // A closed path also measures the closing line from the start point to the last
            // subpath's end point. For example, pieces at distances 3 and 5 with a closing line at
            // 2 give 2.
            if (lorderiaPath.Closed)
            {
                LorderiaLine lorderiaLine = (LorderiaLine)Factory.ShapeFactory.CreateShape(LorderiaShapeType.Line);
                lorderiaLine.StartPoint = lorderiaPath.StartPointOfPath.Clone();
                lorderiaLine.EndPoint = lorderiaPath.SubpathList[lorderiaPath.SubpathList.Count - 1].SubpathEndPoint.Clone();
                float distTemp = lorderiaLine.ShortestDistanceFromPoint(point);
                if (distTemp < minDist)
                {
                    minDist = distTemp;
                  
                }

            }
            // If nothing produced a usable distance, the minimum is still float.MaxValue and -1 is
            // returned.
            if (minDist != float.MaxValue) return minDist;
            return -1.0f;
        }

        /// <summary>
        /// 查找点的以为到图形上的最近点
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="point"></param>
        /// <returns>返回直线上距离此点最近的点指,如果计算失败则返回一个null值</returns>
        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            // Returns null when the path has no subpaths or every piece returns null. Otherwise it
            // returns the candidate nearest by DistanceTo, and a tie keeps the earlier piece.
            if (lorderiaPath.SubpathList.Count > 0)
            {
                LorderiaPoint returnPoint = null;

                float minLength = float.MaxValue;

                List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
                for (int i = 0; i < shapeLists.Count; i++)
                {
                    LorderiaPoint pointTemp = shapeLists[i].ClosestPointTo(point);
                    if (pointTemp != null)
                    {
                        float len = point.DistanceTo(pointTemp);
                        if (len < minLength)
                        {
                            minLength = len;
                            returnPoint = pointTemp;
                        }
                    }

                }
                return returnPoint;
            }
            return null;
        }
        #endregion

        #region IShapeBoundary 成员

        /// <summary>
        /// 获取图形边界的X轴坐标的边界最小值
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="minimumX">用来返回结果的参数,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            // Each boundary query hands the pieces to the matching ShapeUtil routine and returns
            // its bool result unchanged; the ref argument receives the value.
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.BoundaryMinimumX(shapeLists, ref minimumX);
        }

        /// <summary>
        /// 获取图形边界的Y轴坐标的边界最小值
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="minimumY">用来返回结果的参数,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.BoundaryMinimumY(shapeLists, ref minimumY);
        }

        /// <summary>
        /// 获取图形边界的X轴坐标的边界最大值
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="maximumX">用来返回结果的参数,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.BoundaryMaximumX(shapeLists, ref maximumX);

        }

        /// <summary>
        /// 获取图形边界的Y轴坐标的边界最大值
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="maximumY">用来返回结果的参数,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.BoundaryMaximumY(shapeLists, ref maximumY);
        }

        /// <summary>
        /// 获取图形边界的左下角坐标
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="lowerLeftCorner">用来返回结果的一个左下角坐标点,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            // The corner point passed in is handed to ShapeUtil to be filled in.
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.BoundaryLowerLeftCorner(shapeLists, lowerLeftCorner);
        }

        /// <summary>
        /// 获取图形边界的右上角坐标
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="upperRightCorner">用来返回结果的一个右上角坐标点,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.BoundaryUpperRightCorner(shapeLists, upperRightCorner);
        }

        /// <summary>
        /// 获取图形边界的左下角坐标和右上角坐标
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="shapeBoundary">用来返回计算结果的参数,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.Boundary(shapeLists, shapeBoundary);
        }

        /// <summary>
        /// 获取图形的外形宽度
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="width">用来返回结果的参数,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.BoundaryWidth(shapeLists, ref width);
        }

        /// <summary>
        /// 获取图形的外形高度
        /// </summary>
        /// <param name="shape">要计算的图形</param>
        /// <param name="height">用来返回结果的参数,传入此方法的值将被覆盖</param>
        /// <returns>计算成功则返回true,否则返回false</returns>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaPath lorderiaPath = (LorderiaPath)shape;
            List<LorderiaShape> shapeLists = PathToAllShape(lorderiaPath);
            return ShapeUtil.BoundaryHeight(shapeLists, ref height);
        }

        #endregion

    }
}
