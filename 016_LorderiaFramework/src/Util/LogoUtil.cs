/*
 * Reads, measures and converts vector logo data held as flat arrays of tagged records.
 * ReadLogoFile parses a text file of MOVE, DRAW, ARC and POINT lines into a float array and tracks
 * its bounding box. Boundary recomputes a box from an existing array. The ConvertCbnTo* methods
 * replay the records, optionally through an affine Matrix, to produce point pairs for line drawing
 * or framework shapes. Every path that meets an arc calls ArcFromCbn or GetEllipticalArc, which
 * rely on ArcDirection to pick the turning sense from the start and end vectors around the centre.
 * Each call keeps its own pen position, starting at the origin, and every offset is relative to
 * the pen position before that record.
 */
namespace Lorderia.Framework.Util
{
    using Lorderia.Framework;
    using Lorderia.Framework.Algorithms;
    using Lorderia.Framework.Factory;
    using Lorderia.Framework.Shapes;
    using Lorderia.Framework.Shapes.Manipulator;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Holds only static members, and the private constructor below blocks instances.
    /// </summary>
    public sealed class LogoUtil
    {
        /// <summary>
        /// Record tags in a cbn array. A LogoMove, LogoDraw or LogoPoint tag is followed by two pen
        /// offsets, so the record is three values. A LogoArc tag is followed by the end offset and
        /// the centre offset, both relative to the current pen, so the record is five values.
        /// Readers step by 3 and skip 2 more after an arc.
        /// </summary>
        public const int LogoArc = 42;
        public const int LogoDraw = 0x29;
        public const int LogoMove = 40;
        public const int LogoPoint = 0x1d2;

        private static LORDERIA.ObjectLibrary.IEntityCreate iEtyCreate;

        private LogoUtil()
        {
        }

        /// <summary>
        /// Builds a circular arc from the pen position (currentX, currentY), the end offset and the
        /// centre offset. It returns null when ArcDirection reports Circle or Error, so callers
        /// must check the result and still advance the pen themselves. Example: pen (0,0), end
        /// offset (1,1) and centre offset (1,0) give centre (1,0), radius 1, start angle π and,
        /// after normalising, a clockwise sweep of −π/2.
        /// </summary>
        public static Lorderia.Framework.Shapes.LorderiaEllipticalArc ArcFromCbn(float currentX, float currentY, float relativeEndX, float relativeEndY, float relativeCenterX, float relativeCenterY)
        {
            Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = null;
            // The first vector runs from the centre to the pen, which is the negated centre
            // offset. The second runs from the centre to the arc end. ArcDirection classifies the
            // turn between them.
            LogoArcDirection direction = ArcDirection(-relativeCenterX, -relativeCenterY, (float) (relativeEndX - relativeCenterX), (float) (relativeEndY - relativeCenterY));
            if ((direction == LogoArcDirection.Clockwise) || (direction == LogoArcDirection.Counterclockwise))
            {
                arc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc) ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.EllipticalArc);
                arc.CenterPoint.Copy((float) (currentX + relativeCenterX), (float) (currentY + relativeCenterY));
                // The radius is the pen-to-centre distance; the end offset only sets the end
                // angle.
                arc.MajorLength = (float) Math.Sqrt((relativeCenterX * relativeCenterX) + (relativeCenterY * relativeCenterY));
                // Axis angle 0 and a minor/major ratio of 1 make the elliptical arc a circle.
                arc.AxisAngle = 0f;
                arc.RatioMinorMajor = 1f;
                float endAngle;
                switch (direction)
                {
                    case LogoArcDirection.Clockwise:
                        arc.StartAngle = (float) Math.Atan2(-relativeCenterY, -relativeCenterX);
                        endAngle = (float) Math.Atan2((float) (relativeEndY - relativeCenterY), (float) (relativeEndX - relativeCenterX));
                        // The two loops leave endAngle in (StartAngle − 2π, StartAngle], so the
                        // clockwise sweep is zero or negative. With start π and raw end π/2, one
                        // +2π and one −2π step give π/2, which is a sweep of −π/2.
                        while (endAngle < arc.StartAngle)
                        {
                            endAngle += 6.2831855f;
                        }
                        while (endAngle > arc.StartAngle)
                        {
                            endAngle -= 6.2831855f;
                        }
                        arc.SweepAngle = endAngle - arc.StartAngle;
                        break;

                    case LogoArcDirection.Counterclockwise:
                        arc.StartAngle = (float) Math.Atan2(-relativeCenterY, -relativeCenterX);
                        endAngle = (float) Math.Atan2((float) (relativeEndY - relativeCenterY), (float) (relativeEndX - relativeCenterX));
                        // This mirrors the clockwise case: endAngle ends in [StartAngle,
                        // StartAngle + 2π), so the sweep is zero or positive. Example: start π and
                        // raw end −π/2 become 3π/2, which is a sweep of π/2.
                        while (endAngle > arc.StartAngle)
                        {
                            endAngle -= 6.2831855f;
                        }
                        while (endAngle < arc.StartAngle)
                        {
                            endAngle += 6.2831855f;
                        }
                        arc.SweepAngle = endAngle - arc.StartAngle;
                        break;
                }
            }
            return arc;
        }

        /// <summary>
        /// Classifies the turn from the start vector to the end vector, both measured from the arc
        /// centre, as Clockwise, Counterclockwise, Circle (same point) or Error. It tests in order
        /// whether both vectors lie in the left half-plane (X ≤ 0, not both zero), the right, the
        /// upper or the lower half-plane. Inside the first match it decides from the order of the
        /// coordinates. Vectors in opposite quadrants fall through to the sign test at the end.
        /// Angles grow counterclockwise with Y up, as with Math.Atan2.
        /// </summary>
        public static LogoArcDirection ArcDirection(double startX, double startY, double endX, double endY)
        {
            LogoArcDirection direction = LogoArcDirection.Error;
            // In the left half-plane, moving from higher to lower Y turns counterclockwise.
            // Example: start (−1,0) and end (0,1) enter here (startX < 0, endX ≤ 0), and because
            // startY < endY the result is Clockwise.
            if (((startX <= 0.0) && (endX < 0.0)) || ((startX < 0.0) && (endX <= 0.0)))
            {
                if (startY > endY)
                {
                    direction = LogoArcDirection.Counterclockwise;
                }
                else if (startY < endY)
                {
                    direction = LogoArcDirection.Clockwise;
                }
                else if (startX < endX)
                {
                    if (startY > 0.0)
                    {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else if (startY < 0.0)
                    {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else
                    {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startX > endX)
                {
                    if (startY > 0.0)
                    {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else if (startY < 0.0)
                    {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else
                    {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startX == endX)
                {
                    direction = LogoArcDirection.Circle;
                }
                else
                {
                    direction = LogoArcDirection.Error;
                }
                return direction;
            }
            // Right half-plane: the Y rule is reversed, since descending on the right side turns
            // clockwise.
            if (((startX > 0.0) && (endX >= 0.0)) || ((startX >= 0.0) && (endX > 0.0)))
            {
                if (startY > endY)
                {
                    direction = LogoArcDirection.Clockwise;
                }
                else if (startY < endY)
                {
                    direction = LogoArcDirection.Counterclockwise;
                }
                else if (startX < endX)
                {
                    if (startY > 0.0)
                    {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else if (startY < 0.0)
                    {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else
                    {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startX > endX)
                {
                    if (startY > 0.0)
                    {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else if (startY < 0.0)
                    {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else
                    {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startX == endX)
                {
                    direction = LogoArcDirection.Circle;
                }
                else
                {
                    direction = LogoArcDirection.Error;
                }
                return direction;
            }
            // Upper half-plane, reached only when neither vector pair is wholly left or wholly
            // right: decreasing X turns counterclockwise.
            if (((startY > 0.0) && (endY >= 0.0)) || ((startY >= 0.0) && (endY > 0.0)))
            {
                if (startX > endX)
                {
                    direction = LogoArcDirection.Counterclockwise;
                }
                else if (startX < endX)
                {
                    direction = LogoArcDirection.Clockwise;
                }
                else if (startY < endY)
                {
                    if (startX > 0.0)
                    {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else if (startX < 0.0)
                    {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else
                    {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startY > endY)
                {
                    if (startX > 0.0)
                    {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else if (startX < 0.0)
                    {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else
                    {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startY == endY)
                {
                    direction = LogoArcDirection.Circle;
                }
                else
                {
                    direction = LogoArcDirection.Error;
                }
                return direction;
            }
            // Lower half-plane: decreasing X turns clockwise.
            if (((startY <= 0.0) && (endY < 0.0)) || ((startY < 0.0) && (endY <= 0.0)))
            {
                if (startX > endX)
                {
                    direction = LogoArcDirection.Clockwise;
                }
                else if (startX < endX)
                {
                    direction = LogoArcDirection.Counterclockwise;
                }
                else if (startY < endY)
                {
                    if (startX > 0.0)
                    {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else if (startX < 0.0)
                    {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else
                    {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startY > endY)
                {
                    if (startX > 0.0)
                    {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else if (startX < 0.0)
                    {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else
                    {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startY == endY)
                {
                    direction = LogoArcDirection.Circle;
                }
                else
                {
                    direction = LogoArcDirection.Error;
                }
                return direction;
            }
            // Reached only when the vectors share none of the four half-planes, for example one in
            // the upper-right and one in the lower-left quadrant. Each coordinate is reduced to
            // its sign (−1, 0 or +1). Unless both the X signs and the Y signs differ, direction
            // stays Error.
            int startXSign = 0;
            if (startX < 0.0)
            {
                startXSign = -1;
            }
            else if (startX > 0.0)
            {
                startXSign = 1;
            }
            int endXSign = 0;
            if (endX < 0.0)
            {
                endXSign = -1;
            }
            else if (endX > 0.0)
            {
                endXSign = 1;
            }
            int startYSign = 0;
            if (startY < 0.0)
            {
                startYSign = -1;
            }
            else if (startY > 0.0)
            {
                startYSign = 1;
            }
            int endYSign = 0;
            if (endY < 0.0)
            {
                endYSign = -1;
            }
            else if (endY > 0.0)
            {
                endYSign = 1;
            }
            if ((startXSign != endXSign) && (startYSign != endYSign))
            {
                // For opposite quadrants, the sign of startX + endX selects which rule applies,
                // and the order of the Y values then gives the sense. Example: start (1,1) and end
                // (−0.5,−2) sum X to 0.5 > 0, and startY > endY, so the result is Clockwise.
                if ((startX + endX) > 0.0)
                {
                    if (startY < endY)
                    {
                        return LogoArcDirection.Counterclockwise;
                    }
                    if (startY > endY)
                    {
                        return LogoArcDirection.Clockwise;
                    }
                    return LogoArcDirection.Error;
                }
                if ((startX + endX) < 0.0)
                {
                    if (startY < endY)
                    {
                        return LogoArcDirection.Clockwise;
                    }
                    if (startY > endY)
                    {
                        return LogoArcDirection.Counterclockwise;
                    }
                    return LogoArcDirection.Error;
                }
                // When the X sums cancel, the Y sum decides instead. Example: start (1,1) and end
                // (−1,−2) sum Y to −1, and startX > endX, so the result is Clockwise. If both sums
                // are zero the vectors are exact opposites, as with (−1,0) and (1,0), and the
                // result is Error.
                if ((startY + endY) > 0.0)
                {
                    if (startX < endX)
                    {
                        return LogoArcDirection.Clockwise;
                    }
                    if (startX > endX)
                    {
                        return LogoArcDirection.Counterclockwise;
                    }
                    return LogoArcDirection.Error;
                }
                if ((startY + endY) < 0.0)
                {
                    if (startX < endX)
                    {
                        return LogoArcDirection.Counterclockwise;
                    }
                    if (startX > endX)
                    {
                        return LogoArcDirection.Clockwise;
                    }
                    return LogoArcDirection.Error;
                }
            }
            return direction;
        }

        /// <summary>
        /// Computes the bounding box of a float cbn array by replaying its records from the origin.
        /// A Draw adds both segment ends, a Point adds the new pen position, and an Arc adds the
        /// box of the arc built by ArcFromCbn. It returns false and leaves lowerLeft and upperRight
        /// unchanged when nothing was added, as with an empty array, only moves, or only
        /// Circle/Error arcs. Unknown tags are skipped three values at a time.
        /// </summary>
        public static bool Boundary(float[] cbnData, Lorderia.Framework.Shapes.LorderiaPoint lowerLeft, Lorderia.Framework.Shapes.LorderiaPoint upperRight)
        {
            Lorderia.Framework.Shapes.LorderiaPoint llPoint = new Lorderia.Framework.Shapes.LorderiaPoint();
            Lorderia.Framework.Shapes.LorderiaPoint urPoint = new Lorderia.Framework.Shapes.LorderiaPoint();
            // Starting at +∞ and −∞ lets the first added point set both corners through
            // SortLLURPoint.
            llPoint.X = float.PositiveInfinity;
            llPoint.Y = float.PositiveInfinity;
            urPoint.X = float.NegativeInfinity;
            urPoint.Y = float.NegativeInfinity;
            float x = 0f;
            float y = 0f;
            Lorderia.Framework.Shapes.LorderiaRectangle rect = new Lorderia.Framework.Shapes.LorderiaRectangle();
            bool bPos = false;
            for (int n = 0; n < cbnData.Length; n += 3)
            {
                // The tag is stored as a float and is truncated to int for the switch.
                switch (((int) cbnData[n]))
                {
                    case LogoMove:
                        // A Move shifts the pen only and never widens the box.
                        x += cbnData[n + 1];
                        y += cbnData[n + 2];
                        break;

                    case LogoDraw:
                        // Both segment ends are added: the start before the pen moves and the end
                        // after it.
                        SortLLURPoint(x, y, llPoint, urPoint);
                        x += cbnData[n + 1];
                        y += cbnData[n + 2];
                        SortLLURPoint(x, y, llPoint, urPoint);
                        bPos = true;
                        break;

                    case LogoArc:
                    {
                        Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = ArcFromCbn(x, y, cbnData[n + 1], cbnData[n + 2], cbnData[n + 3], cbnData[n + 4]);
                        // A null arc adds nothing to the box, but the pen still moves to the arc
                        // end below.
                        if (arc != null)
                        {
                            arc.Boundary(rect);
                            SortLLURPoint(rect.LowerLeftPoint, llPoint, urPoint);
                            SortLLURPoint(rect.UpperRightPoint, llPoint, urPoint);
                            bPos = true;
                        }
                        x += cbnData[n + 1];
                        y += cbnData[n + 2];
                        // Together with the loop's += 3, this steps over the whole five-value arc
                        // record.
                        n += 2;
                        break;
                    }
                    default:
                        // Point records are matched in the default branch; any other tag has no
                        // effect.
                        if (((int) cbnData[n]) == LogoPoint)
                        {
                            x += cbnData[n + 1];
                            y += cbnData[n + 2];
                            SortLLURPoint(x, y, llPoint, urPoint);
                            bPos = true;
                        }
                        break;
                }
            }
            if (bPos)
            {
                lowerLeft.Copy(llPoint);
                upperRight.Copy(urPoint);
            }
            return bPos;
        }

        /// <summary>
        /// This is the same algorithm as the float overload, applied to integer records. The
        /// integer offsets are widened to float when they are added to the pen and when they are
        /// passed to ArcFromCbn.
        /// </summary>
        public static bool Boundary(int[] cbnData, Lorderia.Framework.Shapes.LorderiaPoint lowerLeft, Lorderia.Framework.Shapes.LorderiaPoint upperRight)
        {
            Lorderia.Framework.Shapes.LorderiaPoint llPoint = new Lorderia.Framework.Shapes.LorderiaPoint();
            Lorderia.Framework.Shapes.LorderiaPoint urPoint = new Lorderia.Framework.Shapes.LorderiaPoint();
            llPoint.X = float.PositiveInfinity;
            llPoint.Y = float.PositiveInfinity;
            urPoint.X = float.NegativeInfinity;
            urPoint.Y = float.NegativeInfinity;
            float x = 0f;
            float y = 0f;
            bool bPos = false;
            Lorderia.Framework.Shapes.LorderiaRectangle rect = new Lorderia.Framework.Shapes.LorderiaRectangle();
            for (int n = 0; n < cbnData.Length; n += 3)
            {
                switch (cbnData[n])
                {
                    case LogoMove:
                        x += cbnData[n + 1];
                        y += cbnData[n + 2];
                        break;

                    case LogoDraw:
                        SortLLURPoint(x, y, llPoint, urPoint);
                        x += cbnData[n + 1];
                        y += cbnData[n + 2];
                        SortLLURPoint(x, y, llPoint, urPoint);
                        bPos = true;
                        break;

                    case LogoArc:
                    {
                        Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = ArcFromCbn(x, y, cbnData[n + 1], cbnData[n + 2], cbnData[n + 3], cbnData[n + 4]);
                        if (arc != null)
                        {
                            arc.Boundary(rect);
                            SortLLURPoint(rect.LowerLeftPoint, llPoint, urPoint);
                            SortLLURPoint(rect.UpperRightPoint, llPoint, urPoint);
                            bPos = true;
                        }
                        x += cbnData[n + 1];
                        y += cbnData[n + 2];
                        n += 2;
                        break;
                    }
                    default:
                        if (cbnData[n] == LogoPoint)
                        {
                            x += cbnData[n + 1];
                            y += cbnData[n + 2];
                            SortLLURPoint(x, y, llPoint, urPoint);
                            bPos = true;
                        }
                        break;
                }
            }
            if (bPos)
            {
                lowerLeft.Copy(llPoint);
                upperRight.Copy(urPoint);
            }
            return bPos;
        }

        /// <summary>
        /// Replays a float cbn array from the origin and fills listPointF with untransformed point
        /// pairs, each pair one straight segment. Moves and Points only shift the pen. A negative
        /// tag stops the conversion at once and keeps the points gathered so far. An unrecognised
        /// tag leaves recordLength at its previous value, so it is skipped by that many values (3
        /// at the start).
        /// </summary>
        public static void ConvertCbnToPoints(float[] cbnData, List<PointF> listPointF)
        {
            double penX = 0.0;
            double penY = 0.0;
            // The caller's list is cleared first, so earlier contents never survive the call.
            listPointF.Clear();
            PointF point = new PointF(0f, 0f);
            int dataLength = cbnData.Length;
            int recordLength = 3;
            float[] record = new float[5];
            int index = 0;
            // The loop stops once fewer than two values remain from index.
            while (index < (dataLength - 1))
            {
                record[0] = cbnData[index];
                if (record[0] < 0f)
                {
                    return;
                }
                record[1] = cbnData[index + 1];
                record[2] = cbnData[index + 2];
                switch (((int) record[0]))
                {
                    case LogoMove:
                    case LogoPoint:
                        penX += record[1];
                        penY += record[2];
                        recordLength = 3;
                        break;

                    case LogoDraw:
                        // A Draw adds its start and end as one pair, then moves the pen to the
                        // end.
                        point.X = (float) penX;
                        point.Y = (float) penY;
                        listPointF.Add(point);
                        point.X = ((float) penX) + record[1];
                        point.Y = ((float) penY) + record[2];
                        listPointF.Add(point);
                        penX += record[1];
                        penY += record[2];
                        recordLength = 3;
                        break;

                    case LogoArc:
                    {
                        record[3] = cbnData[index + 3];
                        record[4] = cbnData[index + 4];
                        Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = ArcFromCbn((float) penX, (float) penY, cbnData[index + 1], cbnData[index + 2], cbnData[index + 3], cbnData[index + 4]);
                        // The pen moves to the arc end even when ArcFromCbn returns null.
                        penX += cbnData[index + 1];
                        penY += cbnData[index + 2];
                        if (arc != null)
                        {
                            // The segment count grows with the sweep as ((⌈|sweep/π|·12⌉) + 1)·6.
                            // A sweep of −π/2 gives (6 + 1)·6 = 42 segments, which is 84 points. A
                            // sweep near 2π gives (24 + 1)·6 = 150 segments.
                            int segmentCount = (((int) Math.Ceiling(Math.Abs(arc.SweepAngle / Math.PI) * 12.0)) + 1) * 6;
                            for (int i = 0; i < segmentCount; i++)
                            {
                                // Each step adds the start and end of segment i, both computed on
                                // the circle at evenly spaced angles. Adjacent segments share an
                                // endpoint, so each inner endpoint appears twice in the list.
                                float arcX = arc.CenterPoint.X + (arc.MajorLength * ((float) Math.Cos(arc.StartAngle + ((arc.SweepAngle * i) / segmentCount))));
                                float arcY = arc.CenterPoint.Y + ((arc.MajorLength * arc.RatioMinorMajor) * ((float) Math.Sin(arc.StartAngle + ((arc.SweepAngle * i) / segmentCount))));
                                point.X = arcX;
                                point.Y = arcY;
                                listPointF.Add(point);
                                arcX = arc.CenterPoint.X + (arc.MajorLength * ((float) Math.Cos(arc.StartAngle + ((arc.SweepAngle * (i + 1)) / segmentCount))));
                                arcY = arc.CenterPoint.Y + ((arc.MajorLength * arc.RatioMinorMajor) * ((float) Math.Sin(arc.StartAngle + ((arc.SweepAngle * (i + 1)) / segmentCount))));
                                point.X = arcX;
                                point.Y = arcY;
                                listPointF.Add(point);
                            }
                        }
                        // An arc record is five values long, so the index also steps past the
                        // centre offset.
                        recordLength = 5;
                        break;
                    }
                }
                index += recordLength;
            }
        }

        /// <summary>
        /// Transforms a float cbn array through matrix into one point array. Each Draw and each
        /// sampled arc segment adds a start/end pair, sampled as in the list overload and then
        /// transformed. Each Move adds a single (−∞, −∞) entry between the pairs, so readers of
        /// dotsArray must expect an unpaired entry there. nPointNum equals the length of dotsArray.
        /// </summary>
        public static void ConvertCbnToPoints(float[] cbnData, Matrix matrix, out PointF[] dotsArray, out int nPointNum)
        {
            nPointNum = 0;
            float penX = 0f;
            float penY = 0f;
            // Matrix.Elements yields m11, m12, m21, m22, dx and dy. Every point below is mapped as
            // x' = x·m11 + y·m21 + dx and y' = x·m12 + y·m22 + dy, the row-vector convention of
            // GDI+.
            float m11 = matrix.Elements[0];
            float m12 = matrix.Elements[1];
            float m21 = matrix.Elements[2];
            float m22 = matrix.Elements[3];
            float dx = matrix.Elements[4];
            float dy = matrix.Elements[5];
            List<PointF> pointList = new List<PointF>();
            List<PointF> dotList = new List<PointF>();
            for (int i = 0; i < cbnData.Length; i += 3)
            {
                // The float tag is compared with the integer constants directly. Unknown tags are
                // skipped three values at a time.
                if (cbnData[i] == LogoDraw)
                {
                    float x = ((penX * m11) + (penY * m21)) + dx;
                    float y = ((penX * m12) + (penY * m22)) + dy;
                    pointList.Add(new PointF(x, y));
                    nPointNum++;
                    penX += cbnData[i + 1];
                    penY += cbnData[i + 2];
                    x = ((penX * m11) + (penY * m21)) + dx;
                    y = ((penX * m12) + (penY * m22)) + dy;
                    pointList.Add(new PointF(x, y));
                    nPointNum++;
                }
                else if (cbnData[i] == LogoMove)
                {
                    penX += cbnData[i + 1];
                    penY += cbnData[i + 2];
                    // A Move adds one (−∞, −∞) entry, and that entry is counted in nPointNum.
                    pointList.Add(new PointF(float.NegativeInfinity, float.NegativeInfinity));
                    nPointNum++;
                }
                else if (cbnData[i] == LogoPoint)
                {
                    penX += cbnData[i + 1];
                    penY += cbnData[i + 2];
                    float dotX = ((penX * m11) + (penY * m21)) + dx;
                    float dotY = ((penX * m12) + (penY * m22)) + dy;
                    dotList.Add(new PointF(dotX, dotY));
                }
                else if (cbnData[i] == LogoArc)
                {
                    Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = ArcFromCbn(penX, penY, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                    penX += cbnData[i + 1];
                    penY += cbnData[i + 2];
                    if (arc != null)
                    {
                        // This uses the same sampling density as the list overload.
                        int segmentCount = (((int) Math.Ceiling(Math.Abs(arc.SweepAngle / Math.PI) * 12.0)) + 1) * 6;
                        for (int j = 0; j < segmentCount; j++)
                        {
                            float arcX = arc.CenterPoint.X + (arc.MajorLength * ((float) Math.Cos(arc.StartAngle + ((arc.SweepAngle * j) / segmentCount))));
                            float arcY = arc.CenterPoint.Y + ((arc.MajorLength * arc.RatioMinorMajor) * ((float) Math.Sin(arc.StartAngle + ((arc.SweepAngle * j) / segmentCount))));
                            float x = ((arcX * m11) + (arcY * m21)) + dx;
                            float y = ((arcX * m12) + (arcY * m22)) + dy;
                            pointList.Add(new PointF(x, y));
                            nPointNum++;
                            arcX = arc.CenterPoint.X + (arc.MajorLength * ((float) Math.Cos(arc.StartAngle + ((arc.SweepAngle * (j + 1)) / segmentCount))));
                            arcY = arc.CenterPoint.Y + ((arc.MajorLength * arc.RatioMinorMajor) * ((float) Math.Sin(arc.StartAngle + ((arc.SweepAngle * (j + 1)) / segmentCount))));
                            x = ((arcX * m11) + (arcY * m21)) + dx;
                            y = ((arcX * m12) + (arcY * m22)) + dy;
                            pointList.Add(new PointF(x, y));
                            nPointNum++;
                        }
                    }
                    // Together with the loop's += 3, this steps over the five-value arc record.
                    i += 2;
                }
            }
            dotsArray = pointList.ToArray();
        }

        /// <summary>
        /// Works like the single-array overload, but straight Draw segments go to Linedots and
        /// sampled arc segments go to Arcdots. Both hold start/end pairs, with nLinePointNum and
        /// nArcPointNum equal to their lengths. Moves only shift the pen and add no marker here.
        /// </summary>
        public static void ConvertCbnToPoints(float[] cbnData, Matrix matrix, out PointF[] Linedots, out PointF[] Arcdots, out int nArcPointNum, out int nLinePointNum)
        {
            nArcPointNum = 0;
            nLinePointNum = 0;
            float penX = 0f;
            float penY = 0f;
            float m11 = matrix.Elements[0];
            float m12 = matrix.Elements[1];
            float m21 = matrix.Elements[2];
            float m22 = matrix.Elements[3];
            float dx = matrix.Elements[4];
            float dy = matrix.Elements[5];
            List<PointF> lineList = new List<PointF>();
            List<PointF> arcList = new List<PointF>();
            List<PointF> dotList = new List<PointF>();
            for (int i = 0; i < cbnData.Length; i += 3)
            {
                if (cbnData[i] == LogoDraw)
                {
                    float x = ((penX * m11) + (penY * m21)) + dx;
                    float y = ((penX * m12) + (penY * m22)) + dy;
                    lineList.Add(new PointF(x, y));
                    nLinePointNum++;
                    penX += cbnData[i + 1];
                    penY += cbnData[i + 2];
                    x = ((penX * m11) + (penY * m21)) + dx;
                    y = ((penX * m12) + (penY * m22)) + dy;
                    lineList.Add(new PointF(x, y));
                    nLinePointNum++;
                }
                else if (cbnData[i] == LogoMove)
                {
                    penX += cbnData[i + 1];
                    penY += cbnData[i + 2];
                }
                else if (cbnData[i] == LogoPoint)
                {
                    penX += cbnData[i + 1];
                    penY += cbnData[i + 2];
                    float dotX = ((penX * m11) + (penY * m21)) + dx;
                    float dotY = ((penX * m12) + (penY * m22)) + dy;
                    dotList.Add(new PointF(dotX, dotY));
                }
                else if (cbnData[i] == LogoArc)
                {
                    Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = ArcFromCbn(penX, penY, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                    penX += cbnData[i + 1];
                    penY += cbnData[i + 2];
                    if (arc != null)
                    {
                        int segmentCount = (((int) Math.Ceiling(Math.Abs(arc.SweepAngle / Math.PI) * 12.0)) + 1) * 6;
                        for (int j = 0; j < segmentCount; j++)
                        {
                            float arcX = arc.CenterPoint.X + (arc.MajorLength * ((float) Math.Cos(arc.StartAngle + ((arc.SweepAngle * j) / segmentCount))));
                            float arcY = arc.CenterPoint.Y + ((arc.MajorLength * arc.RatioMinorMajor) * ((float) Math.Sin(arc.StartAngle + ((arc.SweepAngle * j) / segmentCount))));
                            float x = ((arcX * m11) + (arcY * m21)) + dx;
                            float y = ((arcX * m12) + (arcY * m22)) + dy;
                            arcList.Add(new PointF(x, y));
                            nArcPointNum++;
                            arcX = arc.CenterPoint.X + (arc.MajorLength * ((float) Math.Cos(arc.StartAngle + ((arc.SweepAngle * (j + 1)) / segmentCount))));
                            arcY = arc.CenterPoint.Y + ((arc.MajorLength * arc.RatioMinorMajor) * ((float) Math.Sin(arc.StartAngle + ((arc.SweepAngle * (j + 1)) / segmentCount))));
                            x = ((arcX * m11) + (arcY * m21)) + dx;
                            y = ((arcX * m12) + (arcY * m22)) + dy;
                            arcList.Add(new PointF(x, y));
                            nArcPointNum++;
                        }
                    }
                    i += 2;
                }
            }
            Linedots = lineList.ToArray();
            Arcdots = arcList.ToArray();
        }

        /// <summary>
        /// Integer-record variant that returns the transformed segment pairs and, through dots, the
        /// transformed positions of Point records. Arcs are flattened with ShapeExploder instead of
        /// fixed angle sampling. Moves only shift the pen. Unknown tags are skipped three values at
        /// a time.
        /// </summary>
        public static PointF[] ConvertCbnToPoints(int[] cbnData, Matrix matrix, out PointF[] dots)
        {
            float penX = 0f;
            float penY = 0f;
            float m11 = matrix.Elements[0];
            float m12 = matrix.Elements[1];
            float m21 = matrix.Elements[2];
            float m22 = matrix.Elements[3];
            float dx = matrix.Elements[4];
            float dy = matrix.Elements[5];
            List<PointF> pointList = new List<PointF>();
            List<PointF> dotList = new List<PointF>();
            int index = 0;
            while (index < cbnData.Length)
            {
                if (cbnData[index] == LogoDraw)
                {
                    float x = ((penX * m11) + (penY * m21)) + dx;
                    float y = ((penX * m12) + (penY * m22)) + dy;
                    pointList.Add(new PointF(x, y));
                    penX += cbnData[index + 1];
                    penY += cbnData[index + 2];
                    x = ((penX * m11) + (penY * m21)) + dx;
                    y = ((penX * m12) + (penY * m22)) + dy;
                    pointList.Add(new PointF(x, y));
                }
                else if (cbnData[index] == LogoMove)
                {
                    penX += cbnData[index + 1];
                    penY += cbnData[index + 2];
                }
                else if (cbnData[index] == LogoPoint)
                {
                    // Point records add only their transformed pen position to dots, never to the
                    // segment list.
                    penX += cbnData[index + 1];
                    penY += cbnData[index + 2];
                    float dotX = ((penX * m11) + (penY * m21)) + dx;
                    float dotY = ((penX * m12) + (penY * m22)) + dy;
                    dotList.Add(new PointF(dotX, dotY));
                }
                else if (cbnData[index] == LogoArc)
                {
                    Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = ArcFromCbn(penX, penY, cbnData[index + 1], cbnData[index + 2], cbnData[index + 3], cbnData[index + 4]);
                    penX += cbnData[index + 1];
                    penY += cbnData[index + 2];
                    if (arc != null)
                    {
                        // The flattening tolerance is 1% of the radius, so radius 50 gives 0.5. A
                        // zero radius would give 0, so 0.001 is used instead.
                        float maxLen = arc.MajorLength * 0.01f;
                        maxLen = (maxLen == 0f) ? 0.001f : maxLen;
                        // Only Polyline results are used, and their vertices are concatenated. If
                        // more than one polyline comes back, a segment also links the last vertex
                        // of one to the first vertex of the next.
                        ShapeExplodeResult result = ShapeExploder.ExplodeShapes(arc, Lorderia.Framework.Algorithms.ExplodeOption.Polylines, false, maxLen);
                        List<LorderiaPoint> arcVertices = new List<LorderiaPoint>();
                        for (int i = 0; i < result.ResultShapes.Count; i++)
                        {
                            if (result.ResultShapes[i].ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Polyline)
                            {
                                Lorderia.Framework.Shapes.LorderiaPolyline polyline = (Lorderia.Framework.Shapes.LorderiaPolyline) result.ResultShapes[i];
                                arcVertices.AddRange(polyline.Vertices);
                            }
                        }
                        // Consecutive vertices become transformed segment pairs, so n vertices
                        // give n − 1 segments and 2(n − 1) points.
                        for (int j = 1; j < arcVertices.Count; j++)
                        {
                            float x = ((arcVertices[j - 1].X * m11) + (arcVertices[j - 1].Y * m21)) + dx;
                            float y = ((arcVertices[j - 1].X * m12) + (arcVertices[j - 1].Y * m22)) + dy;
                            pointList.Add(new PointF(x, y));
                            x = ((arcVertices[j].X * m11) + (arcVertices[j].Y * m21)) + dx;
                            y = ((arcVertices[j].X * m12) + (arcVertices[j].Y * m22)) + dy;
                            pointList.Add(new PointF(x, y));
                        }
                    }
                    // The index is advanced by hand here: 2 extra plus the common 3 below skip the
                    // five-value arc record.
                    index += 2;
                }
                index += 3;
            }
            PointF[] segmentPoints = pointList.ToArray();
            dots = dotList.ToArray();
            return segmentPoints;
        }

        /// <summary>
        /// Turns an integer cbn array into framework shapes in transformed coordinates. A run of
        /// consecutive Draws becomes one Polyline, each arc that ArcFromCbn accepts becomes a
        /// transformed arc shape, and each Point becomes a Dot. A Move, Arc or Point ends the
        /// current polyline run. Unknown tags are skipped without ending it. At the end, polylines
        /// whose ends meet are marked closed.
        /// </summary>
        public static List<Lorderia.Framework.Shapes.LorderiaShape> ConvertCbnToShapes(int[] cbnData, Matrix matrix)
        {
            float x = 0f;
            float y = 0f;
            float m11 = matrix.Elements[0];
            float m12 = matrix.Elements[1];
            float m21 = matrix.Elements[2];
            float m22 = matrix.Elements[3];
            float dx = matrix.Elements[4];
            float dy = matrix.Elements[5];
            List<Lorderia.Framework.Shapes.LorderiaShape> resultShapes = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            Lorderia.Framework.Shapes.LorderiaPolyline shape = null;
            for (int i = 0; i < cbnData.Length; i += 3)
            {
                float transformedX;
                float transformedY;
                if (cbnData[i] == LogoDraw)
                {
                    // The first Draw of a run also adds the pen position as the polyline's first
                    // vertex; later Draws add only their end points.
                    if (shape == null)
                    {
                        shape = (Lorderia.Framework.Shapes.LorderiaPolyline) ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Polyline);
                        resultShapes.Add(shape);
                        transformedX = ((x * m11) + (y * m21)) + dx;
                        transformedY = ((x * m12) + (y * m22)) + dy;
                        shape.Vertices.Add(new LorderiaPoint(transformedX, transformedY));
                    }
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    transformedX = ((x * m11) + (y * m21)) + dx;
                    transformedY = ((x * m12) + (y * m22)) + dy;
                    shape.Vertices.Add(new LorderiaPoint(transformedX, transformedY));
                }
                else if (cbnData[i] == LogoMove)
                {
                    // Ending the run here makes a Draw after a Move start a fresh polyline instead
                    // of joining across the gap.
                    shape = null;
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                }
                else if (cbnData[i] == LogoArc)
                {
                    shape = null;
                    Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = ArcFromCbn(x, y, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    if (arc != null)
                    {
                        // A null arc adds no shape, but the pen has already moved to its end.
                        // Whatever Transform returns is what is stored.
                        resultShapes.Add(arc.Transform(m11, m21, m12, m22, dx, dy));
                    }
                    i += 2;
                }
                else if (cbnData[i] == LogoPoint)
                {
                    // A Point also ends the polyline run and is stored as a Dot at the transformed
                    // pen position.
                    shape = null;
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    Lorderia.Framework.Shapes.LorderiaDot dot = (Lorderia.Framework.Shapes.LorderiaDot) ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.Dot);
                    transformedX = ((x * m11) + (y * m21)) + dx;
                    transformedY = ((x * m12) + (y * m22)) + dy;
                    dot.X = transformedX;
                    dot.Y = transformedY;
                    resultShapes.Add(dot);
                }
            }
            // This runs after all shapes exist, so each finished polyline can be checked for a
            // repeated end vertex.
            RemovePolylineClosedVertex(resultShapes);
            return resultShapes;
        }

        /// <summary>
        /// Grows the box held by llPoint and urPoint in place to include point. The four tests are
        /// independent, so a single point can set both corners, which the ±∞ start values rely on.
        /// </summary>
        private static void SortLLURPoint(LorderiaPoint point, LorderiaPoint llPoint, LorderiaPoint urPoint)
        {
            if (point.X > urPoint.X)
            {
                urPoint.X = point.X;
            }
            if (point.X < llPoint.X)
            {
                llPoint.X = point.X;
            }
            if (point.Y > urPoint.Y)
            {
                urPoint.Y = point.Y;
            }
            if (point.Y < llPoint.Y)
            {
                llPoint.Y = point.Y;
            }
        }

        /// <summary>
        /// Same as the point overload, but takes the coordinates separately.
        /// </summary>
        private static void SortLLURPoint(float x, float y, LorderiaPoint llPoint, LorderiaPoint urPoint)
        {
            if (x > urPoint.X)
            {
                urPoint.X = x;
            }
            if (x < llPoint.X)
            {
                llPoint.X = x;
            }
            if (y > urPoint.Y)
            {
                urPoint.Y = y;
            }
            if (y < llPoint.Y)
            {
                llPoint.Y = y;
            }
        }

        /// <summary>
        /// For each polyline with more than three vertices whose first and last vertices are equal
        /// by EqualXY, drops the last vertex and sets Closed. A square drawn with four Draws has
        /// five vertices and becomes a closed four-vertex polyline. A Draw out and back has three
        /// vertices and stays open.
        /// </summary>
        private static void RemovePolylineClosedVertex(List<Lorderia.Framework.Shapes.LorderiaShape> shapes)
        {
            for (int i = 0; i < shapes.Count; i++)
            {
                if (shapes[i].ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Polyline)
                {
                    Lorderia.Framework.Shapes.LorderiaPolyline polyline = (Lorderia.Framework.Shapes.LorderiaPolyline) shapes[i];
                    List<LorderiaPoint> vertices = polyline.Vertices;
                    if ((vertices.Count > 3) && vertices[0].EqualXY(vertices[vertices.Count - 1]))
                    {
                        polyline.Vertices.RemoveAt(vertices.Count - 1);
                        polyline.Closed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the arc used for the boundary while reading a file. Start angles are normalised
        /// to [0, 2π) in double precision before computing the sweep. The pen startPos is advanced
        /// by the end offset, also for a Circle or Error result, which returns null.
        /// </summary>
        private static Lorderia.Framework.Shapes.LorderiaEllipticalArc GetEllipticalArc(string[] aCmds, LorderiaPoint startPos)
        {
            Lorderia.Framework.Shapes.LorderiaEllipticalArc arc = (Lorderia.Framework.Shapes.LorderiaEllipticalArc) ShapeFactory.CreateShape(Lorderia.Framework.Shapes.LorderiaShapeType.EllipticalArc);
            // Attaches the circular-arc manipulator to the new arc.
            arc.Manipulator = ShapeFactory.GetManipulator(Lorderia.Framework.Shapes.Manipulator.LorderiaManipulatorType.CircularArc);
            // Operands are parsed with the thread's current culture, which ReadLogoFile sets
            // around this parsing.
            float relativeEndX = Convert.ToSingle(aCmds[1], CultureInfo.CurrentCulture);
            float relativeEndY = Convert.ToSingle(aCmds[2], CultureInfo.CurrentCulture);
            float relativeCenterX = Convert.ToSingle(aCmds[3], CultureInfo.CurrentCulture);
            float relativeCenterY = Convert.ToSingle(aCmds[4], CultureInfo.CurrentCulture);
            arc.CenterPoint = new LorderiaPoint(startPos.X + relativeCenterX, startPos.Y + relativeCenterY);
            arc.MajorLength = (float) Math.Sqrt(Math.Pow(relativeCenterX, 2.0) + Math.Pow(relativeCenterY, 2.0));
            double startAngle;
            double endAngle;
            // This uses the same centre-relative vectors as ArcFromCbn, so both paths agree on the
            // direction of a record.
            switch (ArcDirection(-relativeCenterX, -relativeCenterY, relativeEndX - relativeCenterX, relativeEndY - relativeCenterY))
            {
                case LogoArcDirection.Clockwise:
                    startAngle = Math.Atan2(-relativeCenterY, -relativeCenterX);
                    while (startAngle < 0.0)
                    {
                        startAngle += 2.0 * Math.PI;
                    }
                    endAngle = Math.Atan2(relativeEndY - relativeCenterY, relativeEndX - relativeCenterX);
                    // The two loops put endAngle in (startAngle − 2π, startAngle], giving a zero
                    // or negative clockwise sweep.
                    while (startAngle > endAngle)
                    {
                        endAngle += 2.0 * Math.PI;
                    }
                    while (startAngle < endAngle)
                    {
                        endAngle -= 2.0 * Math.PI;
                    }
                    arc.StartAngle = (float) startAngle;
                    arc.SweepAngle = (float) (endAngle - startAngle);
                    break;

                case LogoArcDirection.Counterclockwise:
                    startAngle = Math.Atan2(-relativeCenterY, -relativeCenterX);
                    while (startAngle < 0.0)
                    {
                        startAngle += 2.0 * Math.PI;
                    }
                    endAngle = Math.Atan2(relativeEndY - relativeCenterY, relativeEndX - relativeCenterX);
                    // One loop suffices here. Atan2 returns at most π, which is below startAngle +
                    // 2π, so endAngle only ever needs raising and ends in [startAngle, startAngle
                    // + 2π).
                    while (endAngle < startAngle)
                    {
                        endAngle += 2.0 * Math.PI;
                    }
                    arc.StartAngle = (float) startAngle;
                    arc.SweepAngle = (float) (endAngle - startAngle);
                    break;

                case LogoArcDirection.Circle:
                    // Circle and Error still move the pen, so later records stay relative to the
                    // right position.
                    startPos.X += relativeEndX;
                    startPos.Y += relativeEndY;
                    return null;

                case LogoArcDirection.Error:
                    startPos.X += relativeEndX;
                    startPos.Y += relativeEndY;
                    return null;
            }
            // Clockwise and Counterclockwise results reach this point and move the pen after the
            // arc has been set up.
            startPos.X += relativeEndX;
            startPos.Y += relativeEndY;
            return arc;
        }

        /// <summary>
        /// Splits one trimmed line into aCmds on commas, spaces and tabs. Empty tokens are dropped,
        /// so repeated separators act as one: "DRAW 10,  -5" gives DRAW, 10 and -5. An empty line
        /// or one starting with '!' yields an empty command name. Slots beyond the tokens found
        /// keep whatever they held before. More tokens than aCmds has slots throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static void GetVectorImageCmds(string cmdStr, string[] aCmds)
        {
            char[] separators = new char[] { ',', ' ', '\t' };
            int cmdCount = 0;
            if ((cmdStr.Length > 0) && (cmdStr[0] != '!'))
            {
                aCmds[0] = string.Empty;
                string[] tokens = cmdStr.Split(separators);
                for (int i = 0; i < tokens.Length; i++)
                {
                    if (!string.IsNullOrEmpty(tokens[i]))
                    {
                        aCmds[cmdCount] = tokens[i];
                        cmdCount++;
                    }
                }
            }
            else
            {
                aCmds[0] = string.Empty;
            }
        }

        /// <summary>
        /// Returns null at the end of the stream, which ends the caller's read loop; otherwise it
        /// returns the line without leading or trailing white space.
        /// </summary>
        private static string ReadTrimmedLine(StreamReader reader)
        {
            string line = reader.ReadLine();
            if (line != null)
            {
                line = line.Trim();
            }
            return line;
        }

        /// <summary>
        /// Parses every line of reader into a flat float record list with the layout that Boundary
        /// and ConvertCbnToPoints read. It also grows boundary's corners to enclose the drawn
        /// content. nLength counts recognised commands, not floats: MOVE 0 0, DRAW 10 0 and ARC 0
        /// 10 0 5 give 3 commands and 11 values. It returns false when CheckCmds rejects a line;
        /// reading stops there, but the records read so far are still returned.
        /// </summary>
        private static bool GetVectorImageData(StreamReader reader, out float[] cbnLineData, out int nLength, Lorderia.Framework.Shapes.LorderiaRectangle boundary)
        {
            nLength = 0;
            bool bimage = true;
            LorderiaPoint lowerLeft = boundary.LowerLeftPoint;
            LorderiaPoint upperRight = boundary.UpperRightPoint;
            // The corners are reset to +∞ and −∞ so the first drawn point sets them. If nothing is
            // drawn they keep these values.
            lowerLeft.X = float.PositiveInfinity;
            lowerLeft.Y = float.PositiveInfinity;
            upperRight.X = float.NegativeInfinity;
            upperRight.Y = float.NegativeInfinity;
            Lorderia.Framework.Shapes.LorderiaRectangle arcBoundary = new Lorderia.Framework.Shapes.LorderiaRectangle();
            string line = string.Empty;
            // Five slots hold the keyword plus up to four operands, which is enough for an ARC
            // line.
            string[] aCmds = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            LorderiaPoint startPos = new LorderiaPoint();
            List<float> records = new List<float>();
            // Each line is split, validated and then dispatched. The loop ends at the end of the
            // stream or on the first invalid line.
            while ((line = ReadTrimmedLine(reader)) != null)
            {
                GetVectorImageCmds(line, aCmds);
                if (!CheckCmds(aCmds))
                {
                    bimage = false;
                    break;
                }
                float relativeX;
                float relativeY;
                // Keywords match case-insensitively. An unrecognised keyword, including the empty
                // name from a blank or '!' line, adds nothing.
                switch (aCmds[0].ToUpper(CultureInfo.CurrentCulture))
                {
                    case "MOVE":
                        // MOVE records the offset and moves the pen without touching the box.
                        records.Add(LogoMove);
                        relativeX = Convert.ToSingle(aCmds[1], CultureInfo.CurrentCulture);
                        relativeY = Convert.ToSingle(aCmds[2], CultureInfo.CurrentCulture);
                        records.Add(relativeX);
                        records.Add(relativeY);
                        startPos.X += relativeX;
                        startPos.Y += relativeY;
                        nLength++;
                        break;

                    case "DRAW":
                        // Both ends of the segment are added to the box, the start before the pen
                        // moves.
                        SortLLURPoint(startPos, lowerLeft, upperRight);
                        records.Add(LogoDraw);
                        relativeX = Convert.ToSingle(aCmds[1], CultureInfo.CurrentCulture);
                        relativeY = Convert.ToSingle(aCmds[2], CultureInfo.CurrentCulture);
                        records.Add(relativeX);
                        records.Add(relativeY);
                        startPos.X += relativeX;
                        startPos.Y += relativeY;
                        SortLLURPoint(startPos, lowerLeft, upperRight);
                        nLength++;
                        break;

                    case "ARC":
                    {
                        records.Add(LogoArc);
                        relativeX = Convert.ToSingle(aCmds[1], CultureInfo.CurrentCulture);
                        relativeY = Convert.ToSingle(aCmds[2], CultureInfo.CurrentCulture);
                        float relativeCenterX = Convert.ToSingle(aCmds[3], CultureInfo.CurrentCulture);
                        float relativeCenterY = Convert.ToSingle(aCmds[4], CultureInfo.CurrentCulture);
                        records.Add(relativeX);
                        records.Add(relativeY);
                        records.Add(relativeCenterX);
                        records.Add(relativeCenterY);
                        // GetEllipticalArc also advances startPos by the end offset, so this case
                        // does not move the pen itself. A Circle or Error arc adds nothing to the
                        // box.
                        Lorderia.Framework.Shapes.LorderiaShape shape = GetEllipticalArc(aCmds, startPos);
                        if (shape != null)
                        {
                            shape.Boundary(arcBoundary);
                            SortLLURPoint(arcBoundary.LowerLeftPoint, lowerLeft, upperRight);
                            SortLLURPoint(arcBoundary.UpperRightPoint, lowerLeft, upperRight);
                        }
                        nLength++;
                        break;
                    }

                    case "POINT":
                        records.Add(LogoPoint);
                        relativeX = Convert.ToSingle(aCmds[1], CultureInfo.CurrentCulture);
                        relativeY = Convert.ToSingle(aCmds[2], CultureInfo.CurrentCulture);
                        records.Add(relativeX);
                        records.Add(relativeY);
                        startPos.X += relativeX;
                        startPos.Y += relativeY;
                        // A POINT adds only its new pen position to the box.
                        SortLLURPoint(startPos, lowerLeft, upperRight);
                        nLength++;
                        break;
                }
            }
            cbnLineData = records.ToArray();
            records.Clear();
            Array.Clear(aCmds, 0, aCmds.Length);
            aCmds = null;
            records = null;
            arcBoundary = null;
            // GetTotalMemory(true) forces a collection before measuring, so this diagnostic line
            // waits for it to finish. The printed figure is the byte count divided by 1024.
            Console.WriteLine("After Clear List is {0} KBs.", GC.GetTotalMemory(true) / 0x400L);
            return bimage;
        }

        /// <summary>
        /// Returns false when an operand token equals str, str2 or str3 under culture-sensitive
        /// comparison, which makes GetVectorImageData stop reading. Otherwise it returns true. The
        /// keyword in aCmds[0] is never checked.
        /// </summary>
        private static bool CheckCmds(string[] aCmds)
        {
            bool valid = true;
            string str = null;
            string str2 = null;
            string str3 = null;
            int index = 1;
            while (index < aCmds.Length)
            {
                // Only tokens longer than one character whose second character sorts after 'A' are
                // compared. Digits, '.' and '-' all sort below 'A', so numbers such as "12" or
                // "-5" are skipped.
                if ((aCmds[index].Length > 1) && (aCmds[index][1] > 'A'))
                {
                    string token = aCmds[index].ToUpper(CultureInfo.CurrentCulture);
                    if (((string.Compare(token, str, StringComparison.CurrentCulture) == 0) || (string.Compare(token, str2, StringComparison.CurrentCulture) == 0)) || (string.Compare(token, str3, StringComparison.CurrentCulture) == 0))
                    {
                        valid = false;
                        break;
                    }
                }
                index++;
            }
            return valid;
        }

        /// <summary>
        /// Opens fileName and parses it with GetVectorImageData, returning the flat records, the
        /// command count and the drawn boundary. A null or empty name or a missing file gives
        /// false, an empty array and nLength 0 without touching boundary. An IOException also gives
        /// false and an empty array. Parse errors such as a FormatException from a bad number are
        /// not caught and reach the caller. The reader is closed in the finally block whenever it
        /// was opened.
        /// </summary>
        public static bool ReadLogoFile(string fileName, out float[] cbnData, out int nLength, Lorderia.Framework.Shapes.LorderiaRectangle boundary)
        {
            StreamReader reader = null;
            nLength = 0;
            bool success = false;
            try
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    reader = new StreamReader(fileName);
                    // The current culture is captured, numbers are read with en-US rules, so '.' is
                    // the decimal separator whatever the user's settings, and the culture is put
                    // back on the thread afterwards.
                    CultureInfo currentCulture = CultureInfo.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    GetVectorImageData(reader, out cbnData, out nLength, boundary);
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    success = true;
                }
                else
                {
                    cbnData = new float[0];
                    success = false;
                }
            }
            catch (IOException)
            {
                cbnData = new float[0];
                success = false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return success;
        }

        /// <summary>
        /// Nested holder for output settings: a writer, the record data, a scale, a decimal-digit
        /// count and a bulge flag. The constructor only stores them and builds a NumberFormatInfo
        /// whose NumberDecimalDigits is the given count. The same count is also kept in
        /// nExcludArea.
        /// </summary>
        private sealed class CLogo
        {
            private float fMaxX;
            private float fMaxY;
            private TextWriter hTextWriter;
            private int nExcludArea;
            private float[] pafLineData;
            private float scale;
            private System.Globalization.NumberFormatInfo numberFormat;
            private bool useBulge;
            private static LORDERIA.ObjectLibrary.IEntityCreate iEtyCreate;

            public CLogo(TextWriter textWriter, float[] lineData, float logoScale, int decimalDigits, bool bulge)
            {
                hTextWriter = textWriter;
                pafLineData = lineData;
                scale = logoScale;
                useBulge = bulge;
                nExcludArea = decimalDigits;
                numberFormat = new System.Globalization.CultureInfo("test").NumberFormat;
                numberFormat.NumberDecimalDigits = decimalDigits;
            }
        }
    }
}
