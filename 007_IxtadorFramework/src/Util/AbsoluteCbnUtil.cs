/*
 * Converts flat number arrays of drawing records between relative form, where coordinates are
 * offsets from the previous record's end, and absolute form. It also turns absolute records into
 * transformed segment endpoints, dots and bounding boxes. Each record starts with a code: 40 only
 * sets the current position, 41 draws a line to its point, 466 adds a dot, and 42 builds an arc
 * from an end point plus an arc point, which takes five numbers instead of three. Every method
 * steps through the array by three and skips two more slots for an arc, so a record with any other
 * code is passed over as three numbers. The float and int overloads repeat the same logic.
 */
namespace Ixtador.Framework.Util
{
    using Ixtador.Framework.Algorithms;
    using Ixtador.Framework.Shapes;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public sealed class AbsoluteCbnUtil
    {
        /// <summary>
        /// Each record's offsets are added to a running position that starts at startX, startY. For
        /// example, start (10, 5) and input [41, 3, 4] give [40, 10, 5, 41, 13, 9]: a move to the
        /// start is inserted, then the line ends at 10+3, 5+4. The output grows by that one
        /// inserted move, and any record with an unknown code is dropped.
        /// </summary>
        public static float[] ConvertToAbsoluteCbn(float[] cbnData, float startX, float startY)
        {
            List<float> list = new List<float>();
            float currentX = startX;
            float currentY = startY;
            // started turns true at the first recognized record, so at most one leading move is
            // inserted, and only when the start is not the origin.
            bool started = false;
            for (int i = 0; i < cbnData.Length; i += 3)
            {
                switch ((int) cbnData[i])
                {
                    // A move already carries its own position, so no leading move is needed before
                    // it.
                    case 40:
                        currentX += cbnData[i + 1];
                        currentY += cbnData[i + 2];
                        list.Add(40f);
                        list.Add(currentX);
                        list.Add(currentY);
                        started = true;
                        break;

                    case 41:
                        if (!started && ((startX != 0f) || (startY != 0f)))
                        {
                            list.Add(40f);
                            list.Add(currentX);
                            list.Add(currentY);
                        }
                        currentX += cbnData[i + 1];
                        currentY += cbnData[i + 2];
                        list.Add(41f);
                        list.Add(currentX);
                        list.Add(currentY);
                        started = true;
                        break;

                    case 466:
                        currentX += cbnData[i + 1];
                        currentY += cbnData[i + 2];
                        list.Add(466f);
                        list.Add(currentX);
                        list.Add(currentY);
                        started = true;
                        break;

                    case 42:
                    {
                        if (!started && ((startX != 0f) || (startY != 0f)))
                        {
                            list.Add(40f);
                            list.Add(currentX);
                            list.Add(currentY);
                        }
                        // The arc point is an offset from the arc's start, so it must be added
                        // before currentX and currentY advance to the end point.
                        float arcPointX = currentX + cbnData[i + 3];
                        float arcPointY = currentY + cbnData[i + 4];
                        currentX += cbnData[i + 1];
                        currentY += cbnData[i + 2];
                        list.Add(42f);
                        list.Add(currentX);
                        list.Add(currentY);
                        list.Add(arcPointX);
                        list.Add(arcPointY);
                        // Together with the loop's step of 3, this skips the five numbers of an
                        // arc record.
                        i += 2;
                        started = true;
                        break;
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Absolute records are turned back into offsets from the previous end point, starting from
        /// the origin, so the result has the input's length. For example, [40, 10, 5, 41, 13, 9]
        /// gives [40, 10, 5, 41, 3, 4], and converting that back with start (0, 0) restores the
        /// absolute data.
        /// </summary>
        public static float[] ConvertToCbn(float[] absoluteCbnData)
        {
            // The slots of a record with an unknown code stay 0 in the result.
            float[] result = new float[absoluteCbnData.Length];
            float previousX = 0f;
            float previousY = 0f;
            for (int i = 0; i < result.Length; i += 3)
            {
                switch ((int) absoluteCbnData[i])
                {
                    case 40:
                        result[i] = 40f;
                        result[i + 1] = absoluteCbnData[i + 1] - previousX;
                        result[i + 2] = absoluteCbnData[i + 2] - previousY;
                        previousX = absoluteCbnData[i + 1];
                        previousY = absoluteCbnData[i + 2];
                        break;

                    case 41:
                        result[i] = 41f;
                        result[i + 1] = absoluteCbnData[i + 1] - previousX;
                        result[i + 2] = absoluteCbnData[i + 2] - previousY;
                        previousX = absoluteCbnData[i + 1];
                        previousY = absoluteCbnData[i + 2];
                        break;

                    case 466:
                        result[i] = 466f;
                        result[i + 1] = absoluteCbnData[i + 1] - previousX;
                        result[i + 2] = absoluteCbnData[i + 2] - previousY;
                        previousX = absoluteCbnData[i + 1];
                        previousY = absoluteCbnData[i + 2];
                        break;

                    // Both arc points are measured from the arc's start, but only the end point
                    // becomes the next previous position.
                    case 42:
                        result[i] = 42f;
                        result[i + 1] = absoluteCbnData[i + 1] - previousX;
                        result[i + 2] = absoluteCbnData[i + 2] - previousY;
                        result[i + 3] = absoluteCbnData[i + 3] - previousX;
                        result[i + 4] = absoluteCbnData[i + 4] - previousY;
                        previousX = absoluteCbnData[i + 1];
                        previousY = absoluteCbnData[i + 2];
                        i += 2;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Because the start is the origin, no leading move is ever inserted.
        /// </summary>
        public static int[] ConvertToAbsoluteCbn(int[] cbnData)
        {
            return ConvertToAbsoluteCbn(cbnData, 0, 0);
        }

        /// <summary>
        /// The integer version also inserts a leading move before a first dot, unlike the
        /// float version, which only does this before a line or an arc.
        /// </summary>
        public static int[] ConvertToAbsoluteCbn(int[] cbnData, int startX, int startY)
        {
            List<int> list = new List<int>();
            int currentX = startX;
            int currentY = startY;
            bool started = false;
            for (int i = 0; i < cbnData.Length; i += 3)
            {
                switch (cbnData[i])
                {
                    case 40:
                        currentX += cbnData[i + 1];
                        currentY += cbnData[i + 2];
                        list.Add(40);
                        list.Add(currentX);
                        list.Add(currentY);
                        started = true;
                        break;

                    case 41:
                        if (!started && ((startX != 0) || (startY != 0)))
                        {
                            list.Add(40);
                            list.Add(currentX);
                            list.Add(currentY);
                        }
                        currentX += cbnData[i + 1];
                        currentY += cbnData[i + 2];
                        list.Add(41);
                        list.Add(currentX);
                        list.Add(currentY);
                        started = true;
                        break;

                    case 466:
                        if (!started && ((startX != 0) || (startY != 0)))
                        {
                            list.Add(40);
                            list.Add(currentX);
                            list.Add(currentY);
                        }
                        currentX += cbnData[i + 1];
                        currentY += cbnData[i + 2];
                        list.Add(466);
                        list.Add(currentX);
                        list.Add(currentY);
                        started = true;
                        break;

                    case 42:
                    {
                        if (!started && ((startX != 0) || (startY != 0)))
                        {
                            list.Add(40);
                            list.Add(currentX);
                            list.Add(currentY);
                        }
                        int arcPointX = currentX + cbnData[i + 3];
                        int arcPointY = currentY + cbnData[i + 4];
                        currentX += cbnData[i + 1];
                        currentY += cbnData[i + 2];
                        list.Add(42);
                        list.Add(currentX);
                        list.Add(currentY);
                        list.Add(arcPointX);
                        list.Add(arcPointY);
                        i += 2;
                        started = true;
                        break;
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// This is the same as the float ConvertToCbn, using integer subtraction.
        /// </summary>
        public static int[] ConvertToCbn(int[] absoluteCbnData)
        {
            int[] result = new int[absoluteCbnData.Length];
            int previousX = 0;
            int previousY = 0;
            for (int i = 0; i < result.Length; i += 3)
            {
                switch (absoluteCbnData[i])
                {
                    case 40:
                        result[i] = 40;
                        result[i + 1] = absoluteCbnData[i + 1] - previousX;
                        result[i + 2] = absoluteCbnData[i + 2] - previousY;
                        previousX = absoluteCbnData[i + 1];
                        previousY = absoluteCbnData[i + 2];
                        break;

                    case 41:
                        result[i] = 41;
                        result[i + 1] = absoluteCbnData[i + 1] - previousX;
                        result[i + 2] = absoluteCbnData[i + 2] - previousY;
                        previousX = absoluteCbnData[i + 1];
                        previousY = absoluteCbnData[i + 2];
                        break;

                    case 466:
                        result[i] = 466;
                        result[i + 1] = absoluteCbnData[i + 1] - previousX;
                        result[i + 2] = absoluteCbnData[i + 2] - previousY;
                        previousX = absoluteCbnData[i + 1];
                        previousY = absoluteCbnData[i + 2];
                        break;

                    case 42:
                        result[i] = 42;
                        result[i + 1] = absoluteCbnData[i + 1] - previousX;
                        result[i + 2] = absoluteCbnData[i + 2] - previousY;
                        result[i + 3] = absoluteCbnData[i + 3] - previousX;
                        result[i + 4] = absoluteCbnData[i + 4] - previousY;
                        previousX = absoluteCbnData[i + 1];
                        previousY = absoluteCbnData[i + 2];
                        i += 2;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Line segments are emitted as point pairs, and dots are returned separately through the
        /// out array. Each absolute point is mapped through the matrix as x' = x·m11 + y·m21 +
        /// offsetX and y' = x·m12 + y·m22 + offsetY. The returned array always has an even length,
        /// with each pair forming one segment.
        /// </summary>
        public static PointF[] ConvertAbsoluteCbnToPoints(float[] absoluteCbnData, Matrix matrix, out PointF[] dots)
        {
            // The position starts at the origin, so a line before any move begins at (0, 0).
            float x = 0f;
            float y = 0f;
            // Elements holds m11, m12, m21, m22, dx and dy in that order.
            float m11 = matrix.Elements[0];
            float m12 = matrix.Elements[1];
            float m21 = matrix.Elements[2];
            float m22 = matrix.Elements[3];
            float offsetX = matrix.Elements[4];
            float offsetY = matrix.Elements[5];
            List<PointF> linePoints = new List<PointF>();
            List<PointF> dotPoints = new List<PointF>();
            for (int i = 0; i < absoluteCbnData.Length; i += 3)
            {
                float transformedX;
                float transformedY;
                if (absoluteCbnData[i] == 41f)
                {
                    // The segment's start is the current position, transformed before the position
                    // moves to the line's end.
                    transformedX = (x * m11) + (y * m21);
                    transformedY = (x * m12) + (y * m22);
                    linePoints.Add(new PointF(transformedX + offsetX, transformedY + offsetY));
                    x = absoluteCbnData[i + 1];
                    y = absoluteCbnData[i + 2];
                    transformedX = (x * m11) + (y * m21);
                    transformedY = (x * m12) + (y * m22);
                    linePoints.Add(new PointF(transformedX + offsetX, transformedY + offsetY));
                    continue;
                }
                // A move only sets where the next line, dot or arc starts, and produces no point.
                if (absoluteCbnData[i] == 40f)
                {
                    x = absoluteCbnData[i + 1];
                    y = absoluteCbnData[i + 2];
                    continue;
                }
                // A dot also sets the current position, so a following line starts from it.
                if (absoluteCbnData[i] == 466f)
                {
                    x = absoluteCbnData[i + 1];
                    y = absoluteCbnData[i + 2];
                    float dotX = (x * m11) + (y * m21);
                    float dotY = (x * m12) + (y * m22);
                    dotPoints.Add(new PointF(dotX + offsetX, dotY + offsetY));
                }
                else if (absoluteCbnData[i] == 42f)
                {
                    // ArcFromCbn gets the arc's start together with its end point and arc point as
                    // offsets from that start. The position moves to the arc's end even when no
                    // arc is built, and in that case the arc adds no points.
                    IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(x, y, absoluteCbnData[i + 1] - x, absoluteCbnData[i + 2] - y, absoluteCbnData[i + 3] - x, absoluteCbnData[i + 4] - y);
                    x = absoluteCbnData[i + 1];
                    y = absoluteCbnData[i + 2];
                    if (arc != null)
                    {
                        // The flattening tolerance is 1% of the major length, so an arc with major
                        // length 50 uses a chord height of 0.5. A zero length falls back to 0.001.
                        float chordHeight = arc.MajorLength * 0.01f;
                        chordHeight = (chordHeight == 0f) ? 0.001f : chordHeight;
                        ShapeExplodeResult result = ShapeExploder.ExplodeShapes(arc, ExplodeOption.DotsAndPolylines, false, chordHeight);
                        // Only polylines from the explode result are kept, and their vertices are
                        // joined into one chain. Each adjacent pair of vertices then becomes a
                        // segment, including the pair that spans two polylines.
                        List<IxtadorPoint> arcVertices = new List<IxtadorPoint>();
                        for (int j = 0; j < result.ResultShapes.Count; j++)
                        {
                            if (result.ResultShapes[j].ShapeType == IxtadorShapeType.Polyline)
                            {
                                IxtadorPolyline polyline = (IxtadorPolyline) result.ResultShapes[j];
                                arcVertices.AddRange(polyline.Vertices);
                            }
                        }
                        // Starting at 1 pairs each vertex with the one before it, so n vertices
                        // yield n − 1 segments, or 2(n − 1) points, and fewer than two vertices
                        // yield none.
                        for (int k = 1; k < arcVertices.Count; k++)
                        {
                            float lineX = (arcVertices[k - 1].X * m11) + (arcVertices[k - 1].Y * m21);
                            float lineY = (arcVertices[k - 1].X * m12) + (arcVertices[k - 1].Y * m22);
                            linePoints.Add(new PointF(lineX + offsetX, lineY + offsetY));
                            lineX = (arcVertices[k].X * m11) + (arcVertices[k].Y * m21);
                            lineY = (arcVertices[k].X * m12) + (arcVertices[k].Y * m22);
                            linePoints.Add(new PointF(lineX + offsetX, lineY + offsetY));
                        }
                    }
                    i += 2;
                }
            }
            PointF[] points = linePoints.ToArray();
            dots = dotPoints.ToArray();
            return points;
        }

        /// <summary>
        /// This follows the same walk as the float overload, with integer coordinates widened to
        /// float before the matrix is applied.
        /// </summary>
        public static PointF[] ConvertAbsoluteCbnToPoints(int[] absoluteCbnData, Matrix matrix, out PointF[] dots)
        {
            float x = 0f;
            float y = 0f;
            float m11 = matrix.Elements[0];
            float m12 = matrix.Elements[1];
            float m21 = matrix.Elements[2];
            float m22 = matrix.Elements[3];
            float offsetX = matrix.Elements[4];
            float offsetY = matrix.Elements[5];
            List<PointF> linePoints = new List<PointF>();
            List<PointF> dotPoints = new List<PointF>();
            for (int i = 0; i < absoluteCbnData.Length; i += 3)
            {
                float transformedX;
                float transformedY;
                if (absoluteCbnData[i] == 41)
                {
                    transformedX = (x * m11) + (y * m21);
                    transformedY = (x * m12) + (y * m22);
                    linePoints.Add(new PointF(transformedX + offsetX, transformedY + offsetY));
                    x = absoluteCbnData[i + 1];
                    y = absoluteCbnData[i + 2];
                    transformedX = (x * m11) + (y * m21);
                    transformedY = (x * m12) + (y * m22);
                    linePoints.Add(new PointF(transformedX + offsetX, transformedY + offsetY));
                    continue;
                }
                if (absoluteCbnData[i] == 40)
                {
                    x = absoluteCbnData[i + 1];
                    y = absoluteCbnData[i + 2];
                    continue;
                }
                if (absoluteCbnData[i] == 466)
                {
                    x = absoluteCbnData[i + 1];
                    y = absoluteCbnData[i + 2];
                    float dotX = (x * m11) + (y * m21);
                    float dotY = (x * m12) + (y * m22);
                    dotPoints.Add(new PointF(dotX + offsetX, dotY + offsetY));
                }
                else if (absoluteCbnData[i] == 42)
                {
                    IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(x, y, absoluteCbnData[i + 1] - x, absoluteCbnData[i + 2] - y, absoluteCbnData[i + 3] - x, absoluteCbnData[i + 4] - y);
                    x = absoluteCbnData[i + 1];
                    y = absoluteCbnData[i + 2];
                    if (arc != null)
                    {
                        float chordHeight = arc.MajorLength * 0.01f;
                        chordHeight = (chordHeight == 0f) ? 0.001f : chordHeight;
                        ShapeExplodeResult result = ShapeExploder.ExplodeShapes(arc, ExplodeOption.DotsAndPolylines, false, chordHeight);
                        List<IxtadorPoint> arcVertices = new List<IxtadorPoint>();
                        for (int j = 0; j < result.ResultShapes.Count; j++)
                        {
                            if (result.ResultShapes[j].ShapeType == IxtadorShapeType.Polyline)
                            {
                                IxtadorPolyline polyline = (IxtadorPolyline) result.ResultShapes[j];
                                arcVertices.AddRange(polyline.Vertices);
                            }
                        }
                        for (int k = 1; k < arcVertices.Count; k++)
                        {
                            float lineX = (arcVertices[k - 1].X * m11) + (arcVertices[k - 1].Y * m21);
                            float lineY = (arcVertices[k - 1].X * m12) + (arcVertices[k - 1].Y * m22);
                            linePoints.Add(new PointF(lineX + offsetX, lineY + offsetY));
                            lineX = (arcVertices[k].X * m11) + (arcVertices[k].Y * m21);
                            lineY = (arcVertices[k].X * m12) + (arcVertices[k].Y * m22);
                            linePoints.Add(new PointF(lineX + offsetX, lineY + offsetY));
                        }
                    }
                    i += 2;
                }
            }
            PointF[] points = linePoints.ToArray();
            dots = dotPoints.ToArray();
            return points;
        }

        /// <summary>
        /// The rectangle's corner points are handed to the three-argument overload to be set.
        /// </summary>
        public static void Boundary(int[] absoluteCbnData, IxtadorRectangle cbnBoundary)
        {
            Boundary(absoluteCbnData, cbnBoundary.LowerLeftPoint, cbnBoundary.UpperRightPoint);
        }

        /// <summary>
        /// The bounds of all lines, dots and arcs in integer absolute data are found by setting the
        /// coordinates of lowerLeft and upperRight. Moves alone do not extend the box, and if the
        /// data holds no line, dot or arc, both corners stay at the infinities.
        /// </summary>
        public static void Boundary(int[] absoluteCbnData, IxtadorPoint lowerLeft, IxtadorPoint upperRight)
        {
            // Starting at the infinities means the first measured point sets both corners.
            lowerLeft.X = float.PositiveInfinity;
            lowerLeft.Y = float.PositiveInfinity;
            upperRight.X = float.NegativeInfinity;
            upperRight.Y = float.NegativeInfinity;
            // One rectangle is reused for every arc: arc.Boundary is called with it, and its
            // corners are then merged into the result.
            IxtadorRectangle cbnBoundary = new IxtadorRectangle();
            float x = 0f;
            float y = 0f;
            for (int i = 0; i < absoluteCbnData.Length; i += 3)
            {
                switch (absoluteCbnData[i])
                {
                    case 40:
                        x = absoluteCbnData[i + 1];
                        y = absoluteCbnData[i + 2];
                        break;

                    // Both ends of a line are measured, and its start is the current position.
                    case 41:
                        CalculateMinMaxPoints(x, y, lowerLeft, upperRight);
                        x = absoluteCbnData[i + 1];
                        y = absoluteCbnData[i + 2];
                        CalculateMinMaxPoints(x, y, lowerLeft, upperRight);
                        break;

                    case 42:
                    {
                        // The arc's end is not measured on its own; it counts only through the
                        // arc's boundary, so an arc that ArcFromCbn cannot build adds nothing.
                        IxtadorEllipticalArc arc = LogoUtil.ArcFromCbn(x, y, absoluteCbnData[i + 1] - x, absoluteCbnData[i + 2] - y, absoluteCbnData[i + 3] - x, absoluteCbnData[i + 4] - y);
                        if (arc != null)
                        {
                            arc.Boundary(cbnBoundary);
                            PointToMax(cbnBoundary.LowerLeftPoint, lowerLeft, upperRight);
                            PointToMax(cbnBoundary.UpperRightPoint, lowerLeft, upperRight);
                        }
                        x = absoluteCbnData[i + 1];
                        y = absoluteCbnData[i + 2];
                        i += 2;
                        break;
                    }
                    case 466:
                        x = absoluteCbnData[i + 1];
                        y = absoluteCbnData[i + 2];
                        CalculateMinMaxPoints(x, y, lowerLeft, upperRight);
                        break;
                }
            }
        }

        /// <summary>
        /// The box is widened to hold the point, testing each axis and each side separately.
        /// </summary>
        private static void PointToMax(IxtadorPoint point, IxtadorPoint lowerLeft, IxtadorPoint upperRight)
        {
            if (point.X > upperRight.X)
            {
                upperRight.X = point.X;
            }
            if (point.X < lowerLeft.X)
            {
                lowerLeft.X = point.X;
            }
            if (point.Y > upperRight.Y)
            {
                upperRight.Y = point.Y;
            }
            if (point.Y < lowerLeft.Y)
            {
                lowerLeft.Y = point.Y;
            }
        }

        /// <summary>
        /// This follows the same rule as PointToMax for a bare coordinate pair. For example, with
        /// lowerLeft (0, 0) and upperRight (4, 4), the point (6, -1) moves upperRight.X to 6 and
        /// lowerLeft.Y to -1.
        /// </summary>
        private static void CalculateMinMaxPoints(float x, float y, IxtadorPoint lowerLeft, IxtadorPoint upperRight)
        {
            if (x > upperRight.X)
            {
                upperRight.X = x;
            }
            if (x < lowerLeft.X)
            {
                lowerLeft.X = x;
            }
            if (y > upperRight.Y)
            {
                upperRight.Y = y;
            }
            if (y < lowerLeft.Y)
            {
                lowerLeft.Y = y;
            }
        }
    }
}
