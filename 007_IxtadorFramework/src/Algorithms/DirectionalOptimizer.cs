/*
 * Orders shapes for a sweep in one of four directions and chains the shapes inside each band end
 * to end. Sort first sorts by the cross-axis comparer only to pick a starting shape, then sorts by
 * the main-axis comparer. It then walks the list in bands from CreateSegmentList: shapes whose
 * main-axis bound lies within segmentTolerance of the band's first shape. OptimizeInnerSegmentList
 * reorders each band, reversing shapes where allowed, into a nearest-neighbour chain. The last
 * shape of each band starts the next band, and the list is changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Provides an immutable utility to optimize a list of shapes based on 
    /// the direction chosen.
    /// </summary>
    public sealed class DirectionalOptimizer
    {
        #region COMPARERS==============================================================================
        /// <summary>
        /// Ascending by maximum X, the same value GetDirectionalCoordinate reads for LeftToRight,
        /// so bands are contiguous runs of the sorted list.
        /// </summary>
        private static int CompareLR(
           IxtadorShape a, IxtadorShape b)
        {
            float xa = 0f;
            float xb = 0f;
            a.BoundaryMaximumX(ref xa);
            b.BoundaryMaximumX(ref xb);
            return xa.CompareTo(xb);
        }
        /// <summary>
        /// Descending by minimum X because b is compared with a: a shape with minimum X 5 comes
        /// before one with 2.
        /// </summary>
        private static int CompareRL(
            IxtadorShape a, IxtadorShape b)
        {
            float xa = 0f;
            float xb = 0f;
            a.BoundaryMinimumX(ref xa);
            b.BoundaryMinimumX(ref xb);
            return xb.CompareTo(xa);
        }
        /// <summary>
        /// Ascending by maximum Y, matching GetDirectionalCoordinate for BottomToTop.
        /// </summary>
        private static int CompareBT(
            IxtadorShape a, IxtadorShape b)
        {
            float ya = 0f;
            float yb = 0f;
            a.BoundaryMaximumY(ref ya);
            b.BoundaryMaximumY(ref yb);
            return ya.CompareTo(yb);
        }
        /// <summary>
        /// Descending by minimum Y, with the operands swapped as in CompareRL.
        /// </summary>
        private static int CompareTB(
            IxtadorShape a, IxtadorShape b)
        {
            float ya = 0f;
            float yb = 0f;
            a.BoundaryMinimumY(ref ya);
            b.BoundaryMinimumY(ref yb);
            return yb.CompareTo(ya);
        }
        #endregion =====================================================================================
        #region -COMMON / PLUME-PIERCE / BLASTER===========================================================
        /// <summary>
        /// Returns the bound the matching comparer sorts on. For a direction not listed, the
        /// float.MinValue start value comes back unchanged.
        /// </summary>
        private static float GetDirectionalCoordinate(IxtadorShape shape,
            SortDirection sortDirection)
        {
            float directionalCoordinate = float.MinValue;
            switch (sortDirection)
            {
                case SortDirection.LeftToRight:
                    {
                        shape.BoundaryMaximumX(ref directionalCoordinate);
                    }
                    break;
                case SortDirection.RightToLeft:
                    {
                        shape.BoundaryMinimumX(ref directionalCoordinate);
                    }
                    break;
                case SortDirection.BottomToTop:
                    {
                        shape.BoundaryMaximumY(ref directionalCoordinate);
                    }
                    break;
                case SortDirection.TopToBottom:
                    {
                        shape.BoundaryMinimumY(ref directionalCoordinate);
                    }
                    break;
            }
            return directionalCoordinate;
        }
        /// <summary>
        /// Collects the run from startIndex whose coordinates lie within segmentTolerance of the
        /// first shape's, and returns the run's last index. Each shape is measured against the
        /// first, not its neighbour: with tolerance 1 and values 0, 0.8 and 1.5, the run stops
        /// before 1.5. The loop exits one past the run, or at Count, hence the pre-decrement.
        /// </summary>
        private static int CreateSegmentList(List<IxtadorShape> shapeList,
            List<IxtadorShape> segmentList, int startIndex, float segmentTolerance,
            SortDirection sortDirection)
        {
            int newIndex = startIndex;
            segmentList.Clear();
            IxtadorShape segmentShape = shapeList[startIndex];
            float segmentValue = GetDirectionalCoordinate(segmentShape, sortDirection);
            segmentList.Add(segmentShape);
            while (++newIndex < shapeList.Count)
            {
                IxtadorShape currentShape = shapeList[newIndex];
                float value = GetDirectionalCoordinate(currentShape, sortDirection);
                if (Math.Abs(value - segmentValue) > segmentTolerance)
                    break;
                segmentList.Add(currentShape);
            }
            return --newIndex;
        }
        /// <summary>
        /// Greedy ordering: each pass moves the shape whose entry point is nearest the front
        /// shape's exit point to highBound, then makes it the new front. The cost is quadratic in
        /// the band size.
        /// </summary>
        private static void OptimizeInnerSegmentList(List<IxtadorShape> segmentList, IxtadorShape currentShape)
        {
            IxtadorShape frontShape = currentShape;
            int highBound = 0;
            // A start shape already first in the band stays fixed and serves only as the first
            // front.
            if (frontShape.Equals(segmentList[0]))
                highBound++;
            while (highBound < segmentList.Count)
            {
                IxtadorPoint frontPoint1 = new IxtadorPoint();
                IxtadorPoint frontPoint2 = new IxtadorPoint();
                // The points are filled in place, so the returned IxtadorPoint instances must be
                // reused rather than reassigned.
                GetShapeClosestPoints(frontShape, frontPoint1, frontPoint2);
                // Holds the best squared distance found so far in this pass.
                double swapShapeDistance = double.MaxValue;
                double testCaseShapeDistance = double.MaxValue;
                for (int i = highBound; i < segmentList.Count; i++)
                {
                    IxtadorShape testCaseShape = segmentList[i];
                    IxtadorPoint testCasePoint1 = new IxtadorPoint();
                    IxtadorPoint testCasePoint2 = new IxtadorPoint();
                    GetShapeClosestPoints(testCaseShape, testCasePoint1, testCasePoint2);
                    // Squared distances keep the same order as true distances without a square
                    // root.
                    double noSwapShapeDistance = frontPoint2.SquaredDistanceTo(testCasePoint1);
                    testCaseShapeDistance = noSwapShapeDistance;
                    if (ShapeUtil.IsReversibleShape(testCaseShape))
                    {
                        double swapShapeDistance2 = frontPoint2.SquaredDistanceTo(testCasePoint2);
                        // When the far end is nearer, the reversed shape replaces the candidate in
                        // the list even if it is not picked this pass. A null from ReverseShape
                        // keeps the original.
                        if (noSwapShapeDistance > swapShapeDistance2)
                        {
                            IxtadorShape testCaseShapeReversed = ShapeUtil.ReverseShape(testCaseShape);
                            if (testCaseShapeReversed != null)
                            {
                                testCaseShapeDistance = swapShapeDistance2;
                                segmentList[i] = testCaseShapeReversed;
                            }
                        }
                    }
                    // Swapping the best so far into highBound during the scan is enough. The
                    // displaced shape moves to index i, which has already been checked and is
                    // farther than the new best.
                    if (testCaseShapeDistance < swapShapeDistance)
                    {
                        IxtadorShape  swapShape = segmentList[highBound];
                        segmentList[highBound] = segmentList[i];
                        segmentList[i] = swapShape;
                        swapShapeDistance = testCaseShapeDistance;
                    }
                }
                frontShape = segmentList[highBound];
                highBound++;
            }
        }
        /// <summary>
        /// Fills the given points in place. A shape without end points acts as a single point at
        /// its lower-left bounding corner, so reversing it never gains distance.
        /// </summary>
        private static void GetShapeClosestPoints(IxtadorShape shape, IxtadorPoint closestPoint1, IxtadorPoint closestPoint2)
        {
            if (!ShapeUtil.TryGetEndPoints(shape, closestPoint1, closestPoint2))
            {
                shape.BoundaryLowerLeftCorner(closestPoint1);
                shape.BoundaryLowerLeftCorner(closestPoint2);
            }
        }
        #endregion  

        /// <summary>
        /// Sort shapes in the list given a direction and a segment tolerance.
        /// </summary>
        /// <param name="shapeList">Shape list to sort.</param>
        /// <param name="segmentTolerance">Tolerance segment value.</param>
        /// <param name="sortDirection">Direction sorting.</param>
        public static void Sort(List<IxtadorShape> shapeList, float segmentTolerance,
            SortDirection sortDirection)
        {
            if (shapeList.Count > 1)
            {
                Comparison<IxtadorShape> compareShape = null;
                Comparison<IxtadorShape> compareShape1 = null;
                // Any other direction value leaves both comparers null, and List<T>.Sort then
                // throws ArgumentNullException.
                switch (sortDirection)
                {
                    case SortDirection.LeftToRight:
                        {
                            compareShape = CompareLR;
                            compareShape1 = CompareBT;
                        }
                        break;
                    case SortDirection.BottomToTop:
                        {
                            compareShape = CompareBT;
                            compareShape1 = CompareLR;
                        }
                        break;
                    case SortDirection.RightToLeft:
                        {
                            compareShape = CompareRL;
                            compareShape1 = CompareBT;
                        }
                        break;
                    case SortDirection.TopToBottom:
                        {
                            compareShape = CompareTB;
                            compareShape1 = CompareLR;
                        }
                        break;
                }
                // List<T>.Sort is unstable, so this order is not kept among ties in the next sort.
                // It only picks the shape first on the cross axis as the chain's start.
                shapeList.Sort(compareShape1);
                IxtadorShape currentShape = shapeList[0];
                shapeList.Sort(compareShape);
                List<IxtadorShape> tempShapeList = new List<IxtadorShape>();
                for (int i = 0; i < shapeList.Count; i++)
                {
                    tempShapeList.Clear();
                    int currentIndex = CreateSegmentList(
                        shapeList, tempShapeList, i, segmentTolerance, sortDirection);
                    OptimizeInnerSegmentList(tempShapeList, currentShape);
                    // The reordered band is written back over the same positions. i is then reset
                    // to the band's last index, and the loop increment moves to the next band.
                    for (int j = 0; j < tempShapeList.Count; j++)
                        shapeList[i++] = tempShapeList[j];
                    i = currentIndex;
                    // The band's last shape becomes the front for the next band, so its exit point
                    // decides where that band's chain begins.
                    currentShape = shapeList[i];
                }
            }
        }
    }
}
