/*
 * Static helpers that act on a sequence of shapes by asking each shape in turn and combining the
 * answers. The boundary methods start from float.MaxValue or float.MinValue sentinels. They pass a
 * scratch point or ref value to each shape's own boundary query and skip shapes whose query
 * returns false. They write their output only when the sentinels have moved, and otherwise return
 * false. Move, Rotate and Scale return nothing and forward to each shape's method, while
 * CreateDeepClone and Transform return new lists from each shape's Clone or Transform result.
 */
namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Shape的静态工具类.
    /// </summary>
    public sealed class ShapeUtil
    {
        /// <summary>
        /// Private and empty, so the helpers are used only through the type.
        /// </summary>
        private ShapeUtil()
        {
        }

        /// <summary>
        /// 创建深度克隆shape的列表。
        /// </summary>
        public static System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape> CreateDeepClone(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList)
        {
            // Holds one Clone() result per input shape, in enumeration order. Empty input gives an
            // empty new list.
            System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape> result = new System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape>();
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                result.Add(shape.Clone());
            }
            return result;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界的宽度。
        /// </summary>
        public static bool BoundaryWidth(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, ref float width)
        {
            // The two corner points are scratch objects that each shape fills in, and only their X
            // values are kept. The min and max start at opposite extremes, so the first reporting
            // shape replaces them.
            Lorderia.Framework.Shapes.LorderiaPoint lowerLeftCorner = new Lorderia.Framework.Shapes.LorderiaPoint(float.MaxValue, float.MaxValue);
            float minX = float.MaxValue;
            Lorderia.Framework.Shapes.LorderiaPoint upperRightCorner = new Lorderia.Framework.Shapes.LorderiaPoint(float.MinValue, float.MinValue);
            float maxX = float.MinValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                // A shape whose corner query returns false leaves minX untouched, so shapes
                // without a boundary do not change the width.
                if (shape.BoundaryLowerLeftCorner(lowerLeftCorner) && (lowerLeftCorner.X < minX))
                {
                    minX = lowerLeftCorner.X;
                }
                if (shape.BoundaryUpperRightCorner(upperRightCorner) && (upperRightCorner.X > maxX))
                {
                    maxX = upperRightCorner.X;
                }
            }
            // Both extremes must have moved. Otherwise width keeps its incoming value and false is
            // returned. Example: shapes spanning x 1..3 and 5..8 give 8 - 1 = 7, even though the
            // two spans come from different shapes.
            if ((minX != float.MaxValue) && (maxX != float.MinValue))
            {
                width = maxX - minX;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界的高度。
        /// </summary>
        public static bool BoundaryHeight(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, ref float height)
        {
            // Same scheme as BoundaryWidth on the Y axis: the lowest lower-left Y and the highest
            // upper-right Y over all reporting shapes.
            Lorderia.Framework.Shapes.LorderiaPoint lowerLeftCorner = new Lorderia.Framework.Shapes.LorderiaPoint(float.MaxValue, float.MaxValue);
            float minY = float.MaxValue;
            Lorderia.Framework.Shapes.LorderiaPoint upperRightCorner = new Lorderia.Framework.Shapes.LorderiaPoint(float.MinValue, float.MinValue);
            float maxY = float.MinValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                if (shape.BoundaryLowerLeftCorner(lowerLeftCorner) && (lowerLeftCorner.Y < minY))
                {
                    minY = lowerLeftCorner.Y;
                }
                if (shape.BoundaryUpperRightCorner(upperRightCorner) && (upperRightCorner.Y > maxY))
                {
                    maxY = upperRightCorner.Y;
                }
            }
            // Example: shapes spanning y -2..1 and 0..4 give a height of 4 - (-2) = 6. With no
            // reporting shape, height is not written.
            if ((minY != float.MaxValue) && (maxY != float.MinValue))
            {
                height = maxY - minY;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="shapeBoundary">外接矩形边界。</param>
        /// <returns>=true成功，或=false失败。</returns>
        public static bool Boundary(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, Lorderia.Framework.Shapes.LorderiaRectangle shapeBoundary)
        {
            // Minimums and maximums are tracked per axis independently, so the box can take its X
            // from one shape and its Y from another.
            Lorderia.Framework.Shapes.LorderiaPoint lowerLeftCorner = new Lorderia.Framework.Shapes.LorderiaPoint(float.MaxValue, float.MaxValue);
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            Lorderia.Framework.Shapes.LorderiaPoint upperRightCorner = new Lorderia.Framework.Shapes.LorderiaPoint(float.MinValue, float.MinValue);
            float maxX = float.MinValue;
            float maxY = float.MinValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                if (shape.BoundaryLowerLeftCorner(lowerLeftCorner))
                {
                    if (lowerLeftCorner.X < minX)
                    {
                        minX = lowerLeftCorner.X;
                    }
                    if (lowerLeftCorner.Y < minY)
                    {
                        minY = lowerLeftCorner.Y;
                    }
                }
                // The upper-right query is independent of the lower-left one, so a shape may
                // contribute to only one corner.
                if (shape.BoundaryUpperRightCorner(upperRightCorner))
                {
                    if (upperRightCorner.X > maxX)
                    {
                        maxX = upperRightCorner.X;
                    }
                    if (upperRightCorner.Y > maxY)
                    {
                        maxY = upperRightCorner.Y;
                    }
                }
            }
            // All four values must have left their sentinels. Only then are the existing
            // LowerLeftPoint and UpperRightPoint objects of shapeBoundary overwritten field by
            // field, so both must already be set. A false return leaves shapeBoundary unchanged.
            if (((minX != float.MaxValue) && (minY != float.MaxValue)) && ((maxX != float.MinValue) && (maxY != float.MinValue)))
            {
                shapeBoundary.LowerLeftPoint.X = minX;
                shapeBoundary.LowerLeftPoint.Y = minY;
                shapeBoundary.UpperRightPoint.X = maxX;
                shapeBoundary.UpperRightPoint.Y = maxY;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算ShapeDocument中所有图层Shape的外接矩形边界。
        /// </summary>
        /// <param name="document">ShapeDocument。</param>
        /// <param name="shapeBoundary">外接矩形边界。</param>
        /// <returns>=true成功，或=false失败。</returns>
        public static bool Boundary(Lorderia.Framework.Shapes.ShapeDocument document, Lorderia.Framework.Shapes.LorderiaRectangle shapeBoundary)
        {
            // Same accumulation as the list overload, flattened over every layer in
            // document.LayerList and every shape in its ShapeList, visited by index.
            Lorderia.Framework.Shapes.LorderiaPoint lowerLeftCorner = new Lorderia.Framework.Shapes.LorderiaPoint(float.MaxValue, float.MaxValue);
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            Lorderia.Framework.Shapes.LorderiaPoint upperRightCorner = new Lorderia.Framework.Shapes.LorderiaPoint(float.MinValue, float.MinValue);
            float maxX = float.MinValue;
            float maxY = float.MinValue;
            System.Collections.Generic.IList<Lorderia.Framework.Shapes.LorderiaLayer> layers = document.LayerList;
            for (int i = 0; i < layers.Count; i++)
            {
                System.Collections.Generic.IList<Lorderia.Framework.Shapes.LorderiaShape> shapes = layers[i].ShapeList;
                for (int j = 0; j < shapes.Count; j++)
                {
                    Lorderia.Framework.Shapes.LorderiaShape shape = shapes[j];
                    // One scratch point serves every shape in every layer, and only the values
                    // read right after a true return are used.
                    if (shape.BoundaryLowerLeftCorner(lowerLeftCorner))
                    {
                        if (lowerLeftCorner.X < minX)
                        {
                            minX = lowerLeftCorner.X;
                        }
                        if (lowerLeftCorner.Y < minY)
                        {
                            minY = lowerLeftCorner.Y;
                        }
                    }
                    if (shape.BoundaryUpperRightCorner(upperRightCorner))
                    {
                        if (upperRightCorner.X > maxX)
                        {
                            maxX = upperRightCorner.X;
                        }
                        if (upperRightCorner.Y > maxY)
                        {
                            maxY = upperRightCorner.Y;
                        }
                    }
                }
            }
            // Example: a shape spanning (0,0)-(2,2) in one layer and (1,-1)-(5,1) in another give
            // (0,-1)-(5,2).
            if (((minX != float.MaxValue) && (minY != float.MaxValue)) && ((maxX != float.MinValue) && (maxY != float.MinValue)))
            {
                shapeBoundary.LowerLeftPoint.X = minX;
                shapeBoundary.LowerLeftPoint.Y = minY;
                shapeBoundary.UpperRightPoint.X = maxX;
                shapeBoundary.UpperRightPoint.Y = maxY;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界的最小X。
        /// </summary>
        public static bool BoundaryMinimumX(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, ref float minimumX)
        {
            // minX is passed by ref to each shape and keeps whatever the previous call left in it.
            // It only counts when the call returns true and the value is below the best so far.
            float result = float.MaxValue;
            float minX = float.MaxValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                if (shape.BoundaryMinimumX(ref minX) && (minX < result))
                {
                    result = minX;
                }
            }
            // float.MaxValue serves as the marker that nothing was reported, so minimumX is
            // written only when some shape lowered result.
            if (result != float.MaxValue)
            {
                minimumX = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界的最小Y。
        /// </summary>
        public static bool BoundaryMinimumY(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, ref float minimumY)
        {
            // Mirrors BoundaryMinimumX on the Y axis, with the same sentinel and the same
            // true-return rule.
            float result = float.MaxValue;
            float minY = float.MaxValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                if (shape.BoundaryMinimumY(ref minY) && (minY < result))
                {
                    result = minY;
                }
            }
            if (result != float.MaxValue)
            {
                minimumY = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界的最大X。
        /// </summary>
        public static bool BoundaryMaximumX(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, ref float maximumX)
        {
            // The maximum variants start from float.MinValue, the most negative finite float, and
            // keep the larger value. Example: reported maxima 3 and 7 give 7.
            float result = float.MinValue;
            float maxX = float.MinValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                if (shape.BoundaryMaximumX(ref maxX) && (maxX > result))
                {
                    result = maxX;
                }
            }
            // With no shape reporting, maximumX keeps its incoming value and false is returned.
            if (result != float.MinValue)
            {
                maximumX = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界的最大Y。
        /// </summary>
        public static bool BoundaryMaximumY(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, ref float maximumY)
        {
            // Mirrors BoundaryMaximumX on the Y axis.
            float result = float.MinValue;
            float maxY = float.MinValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                if (shape.BoundaryMaximumY(ref maxY) && (maxY > result))
                {
                    result = maxY;
                }
            }
            if (result != float.MinValue)
            {
                maximumY = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界的左下角坐标。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="lowerLeftCorner">左下角坐标。</param>
        /// <returns>=true成功，或=false失败。</returns>
        public static bool BoundaryLowerLeftCorner(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, Lorderia.Framework.Shapes.LorderiaPoint lowerLeftCorner)
        {
            // X and Y are minimized separately, so shapes with corners (0,5) and (3,1) give (0,1),
            // which need not be any shape's own corner.
            Lorderia.Framework.Shapes.LorderiaPoint point = new Lorderia.Framework.Shapes.LorderiaPoint(float.MaxValue, float.MaxValue);
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                if (shape.BoundaryLowerLeftCorner(point))
                {
                    if (point.X < minX)
                    {
                        minX = point.X;
                    }
                    if (point.Y < minY)
                    {
                        minY = point.Y;
                    }
                }
            }
            // The caller's lowerLeftCorner object is written in place, and only when both axes
            // were reported.
            if ((minX != float.MaxValue) && (minY != float.MaxValue))
            {
                lowerLeftCorner.X = minX;
                lowerLeftCorner.Y = minY;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算Shape列表的外接矩形边界的右上角坐标。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="upperRightCorner">右上角坐标。</param>
        /// <returns>=true成功，或=false失败。</returns>
        public static bool BoundaryUpperRightCorner(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, Lorderia.Framework.Shapes.LorderiaPoint upperRightCorner)
        {
            // Upper-right counterpart that keeps the per-axis maxima. Example: corners (0,5) and
            // (3,1) give (3,5).
            Lorderia.Framework.Shapes.LorderiaPoint point = new Lorderia.Framework.Shapes.LorderiaPoint(float.MinValue, float.MinValue);
            float maxX = float.MinValue;
            float maxY = float.MinValue;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                if (shape.BoundaryUpperRightCorner(point))
                {
                    if (point.X > maxX)
                    {
                        maxX = point.X;
                    }
                    if (point.Y > maxY)
                    {
                        maxY = point.Y;
                    }
                }
            }
            // The caller's upperRightCorner is updated only on success and otherwise keeps its
            // coordinates.
            if ((maxX != float.MinValue) && (maxY != float.MinValue))
            {
                upperRightCorner.X = maxX;
                upperRightCorner.Y = maxY;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 平移Shape列表。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="dx">X的位移量。</param>
        /// <param name="dy">Y的位移量。</param>
        public static void Move(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, System.Single dx, System.Single dy)
        {
            // Forwards dx and dy to each shape's own Move, in enumeration order, and collects
            // nothing.
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                shape.Move(dx, dy);
            }
        }

        /// <summary>
        /// 旋转Shape列表。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="angle">角度。</param>
        public static void Rotate(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, float angle)
        {
            // Each shape's Rotate(angle) chooses its own centre, while the overload below hands
            // one refPoint to all shapes.
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                shape.Rotate(angle);
            }
        }

        /// <summary>
        /// 旋转Shape列表。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="angle">角度。</param>
        /// <param name="refPoint">参考点。</param>
        public static void Rotate(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, float angle, Lorderia.Framework.Shapes.LorderiaPoint refPoint)
        {
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                // The same refPoint object goes to every shape, so all of them are rotated about
                // one point.
                shape.Rotate(angle, refPoint);
            }
        }

        /// <summary>
        /// 缩放Shape列表。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="scaleFactor">缩放系数。</param>
        public static void Scale(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, float scaleFactor)
        {
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                // The single factor is passed unchanged to each shape's Scale.
                shape.Scale(scaleFactor);
            }
        }

        /// <summary>
        /// 缩放Shape列表。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="scaleX">X的缩放系数。</param>
        /// <param name="scaleY">Y的缩放系数。</param>
        public static void Scale(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, float scaleX, float scaleY)
        {
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                // Separate X and Y factors are passed unchanged to each shape.
                shape.Scale(scaleX, scaleY);
            }
        }

        /// <summary>
        /// 缩放Shape列表。
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="scaleX">X的缩放系数。</param>
        /// <param name="scaleY">Y的缩放系数。</param>
        /// <param name="refPoint">参考点。</param>
        public static void Scale(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, float scaleX, float scaleY, Lorderia.Framework.Shapes.LorderiaPoint refPoint)
        {
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                // Every shape is given the same refPoint, so all are scaled about one shared
                // point.
                shape.Scale(scaleX, scaleY, refPoint);
            }
        }

        /// <summary>
        /// 转换Shape列表.
        /// </summary>
        /// <param name="shapeList">Shape列表。</param>
        /// <param name="a">变换矩阵形状。</param>
        /// <param name="b">变换矩阵形状。</param>
        /// <param name="c">变换矩阵形状。</param>
        /// <param name="d">变换矩阵形状。</param>
        /// <param name="xShift">X平移值。</param>
        /// <param name="yShift">Y平移值。</param>
        /// <returns>变换后的Shape列表。</returns>
        public static System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape> Transform(System.Collections.Generic.IEnumerable<Lorderia.Framework.Shapes.LorderiaShape> shapeList, System.Single a, System.Single b, System.Single c, System.Single d, System.Single xShift, System.Single yShift)
        {
            // Unlike Move, Rotate and Scale, this collects the shape returned by each Transform
            // call into a new list of the same count and order. The six values are passed
            // unchanged to every shape.
            System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape> transformedShapeList = new System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape>();
            Lorderia.Framework.Shapes.LorderiaShape newShape;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                newShape = shape.Transform(a, b, c, d, xShift, yShift);
                transformedShapeList.Add(newShape);
            }
            return transformedShapeList;
        }
    }
}
