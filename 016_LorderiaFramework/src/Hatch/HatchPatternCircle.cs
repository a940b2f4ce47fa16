/*
 * Fills a set of outlines with hatch points by slicing them at evenly spaced angles around the
 * centre of their common bounding box. SetOutline adds and numbers the outlines, shifts them onto
 * that centre and builds one Hole of boundary segments per outline. Execute sizes the angle step,
 * sorts the outlines into angle buckets, asks each bucket for slice points and moves the results
 * back to the original coordinates. For the connected serpentine styles the slice segments are
 * first attached to the holes they touch and chained into polylines. Execute releases its working
 * lists, so one instance serves one run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Hatch
{
    [Serializable]
    public class HatchPatternCircle
    {
        /// <summary>
        /// Next PolyIndex to hand out; the matching Hole ends up at the same position in holeList.
        /// </summary>
        private int polyCount = 0;
        private double lineSpacing = 0.1; 
        private double deltaAngle=1; 
        private int splitCount=1;
        /// <summary>
        /// The bounds start at opposite extremes so that the first outline's Min and Max replace
        /// them; with no outline at all the centre comes out as 0, because float.MinValue is
        /// -float.MaxValue.
        /// </summary>
        private double leftBoundry = float.MaxValue;
        private double rightBoundry = float.MinValue;
        private double bottomBoundry = float.MaxValue;
        private double topBoundry = float.MinValue;
        private double centryX = 0;
        private double centryY = 0;
        private double dRetractionGap = 0; 
        private HatchLineType hatchStyle = HatchLineType.Unidirectional;
        private bool globalCal = true;

        private List<Hole> holeList = new List<Hole>();
        private List<CPolyline> polylineList = new List<CPolyline>();
        private List<PolyStorage> storageList;

        public void SetLineSpacing(float gap)
        {
            lineSpacing = gap;
        }

        public void SetRetractionGap(float retractionGap)
        {
            dRetractionGap = retractionGap;
        }

        /// <summary>
        /// Maps 0 to 4 onto the styles in order, and any other number falls back to Unidirectional.
        /// </summary>
        public void SetHatchStyle(int style)
        {
            switch(style)
            {
                case 0:
                    hatchStyle = HatchLineType.Unidirectional;
                    break;
                case 1:
                    hatchStyle = HatchLineType.Serpentine;
                    break;
                case 2:
                    hatchStyle = HatchLineType.SerpentineConnected;
                    break;
                case 3:
                    hatchStyle = HatchLineType.Hatch2Times;
                    break;
                case 4:
                    hatchStyle = HatchLineType.Hatch3Times;
                    break;
                default:
                    hatchStyle = HatchLineType.Unidirectional;
                    break;
            }
        }

        /// <summary>
        /// Only matters for Serpentine, which is chained through the holes only while this is true.
        /// </summary>
        public void SetGlobalCal(bool globalCalculation)
        {
            globalCal = globalCalculation;
        }

        /// <summary>
        /// Null or empty point lists are dropped without using a number, so PolyIndex values stay
        /// consecutive and match positions in polylineList.
        /// </summary>
        public void AddLines(List<LorderiaPoint> polylines)
        {
            CPolyline p = new CPolyline(polylines);
            if (p.PointList != null && p.PointList.Count > 0)
            {
                p.PolyIndex = polyCount;
                polylineList.Add(p);

                leftBoundry = Math.Min(leftBoundry, p.LeftBoundry);
                rightBoundry = Math.Max(rightBoundry, p.RightBoundry);
                bottomBoundry = Math.Min(bottomBoundry, p.BottomBoundry);
                topBoundry = Math.Max(topBoundry, p.TopBoundry);

                polyCount++;
            }
        }

        public void SetOutline(List<List<LorderiaPoint>> outline)
        {
            if (outline != null && outline.Count > 0)
            {
                foreach (List<LorderiaPoint> l in outline)
                {
                    this.AddLines(l);
                }
            }
            // Taken from the bounding box as it stands now, so every AddLines call must come
            // first; Execute adds this centre back to each output point.
            centryX = (leftBoundry + rightBoundry) / 2.0;
            centryY = (bottomBoundry + topBoundry) / 2.0;

            foreach (CPolyline line in polylineList)
            {
                // Each outline is shifted by the negated centre, so the angle and slice work takes
                // place around the origin.
                line.SetOffsetAndCalAngleRange(-centryX, -centryY);

                Hole hole = new Hole();
                // One boundary segment per pair of consecutive points; holes are appended in
                // polylineList order, so holeList[PolyIndex] is that outline's hole, which
                // processLines relies on.
                for (int i = 0; i < line.PointList.Count - 1; i++)
                {
                    Line2D l2d = new Line2D(line.PointList[i], line.PointList[i + 1]);
                    hole.BoundaryLineList.Add(l2d);
                }
                holeList.Add(hole);
            }
        }

        private void calDeltaAngle()
        {
            double width = rightBoundry - leftBoundry;
            double height = topBoundry - bottomBoundry;
            double maxWidth = Math.Max(width, height);
            // The slice count is the larger box side divided by the spacing and rounded, spread
            // over 180 degrees: a 10 by 4 box at spacing 0.1 gives 100 slices of 1.8 degrees. A
            // side under half a spacing gives 0 slices and an infinite step, and then no bucket is
            // filled.
            splitCount = (int)(maxWidth / lineSpacing + 0.5);
            deltaAngle = 180.0 / splitCount;
        }

        private void categorizePoly()
        {
            storageList = new List<PolyStorage>(splitCount);
            for (int i = 0; i < splitCount; i++)
            {
                PolyStorage storage = new PolyStorage();
                storageList.Add(storage);
            }

            foreach (CPolyline line in polylineList)
            {
                double minAngle = line.MinAngle;
                double maxAngle = line.MaxAngle;

                // Bucket range from the outline's angle span, wrapped by the modulo: with 100
                // buckets of 1.8 degrees, a span of 170 to 185 covers buckets 94 to 99 and 0 to 2.
                int j = (int)(minAngle / deltaAngle);
                int k = (int)(maxAngle / deltaAngle);

                for (int i = j; i <= k && splitCount > 0; i++)
                {
                    int _index = i % splitCount;
                    storageList[_index].AddPoly(line);
                }
            }

            // Released here, so AddLines cannot be used after Execute.
            polylineList = null;
        }

        private List<List<Point2D>> slicePolyStorage()
        {
            List<List<Point2D>> sliceResult = new List<List<Point2D>>();
            for (int i = 0; i < storageList.Count; i++)
            {
                PolyStorage poly = storageList[i];
                double angle = i * deltaAngle;
                // Slice i is taken at i steps of angle, with an offset that falls by one spacing
                // per slice.
                List<Point2D> p2list = poly.GetSlicePoints(angle, -i * lineSpacing);
                sliceResult.Add(p2list);
            }
            storageList = null;

            GC.Collect();

            return sliceResult;
        }

        public List<System.Drawing.PointF> Execute()
        {
            // The order matters: the step size sets the bucket count, and slicing uses up and
            // clears the buckets.
            calDeltaAngle();

            categorizePoly();

            List<Line2D> lineList = new List<Line2D>();
            List<List<Point2D>> sliceResult = slicePolyStorage();
            for (int i = 0; i < sliceResult.Count; i++)
            {
                List<Point2D> p2d = sliceResult[i];
                //单向
                if (hatchStyle != HatchLineType.Unidirectional)
                {
                    //偶数反转
                    if (i % 2 == 1)
                    {
                        // Odd slices (1, 3, ...) are reversed for every style except
                        // Unidirectional, so neighbouring rows run in opposite directions.
                        p2d.Reverse();
                    }
                }

                //蛇形连接
                if (hatchStyle == HatchLineType.SerpentineConnected || (hatchStyle == HatchLineType.Serpentine && globalCal))
                {
                    // Each consecutive pair of slice points becomes one segment, and an odd point
                    // at the end is left out; the third argument is true on even slices and false
                    // on odd ones.
                    for (int j = 0; j < p2d.Count - 1; j += 2)
                    {
                        if (i % 2 == 0)
                        {
                            lineList.Add(new Line2D(p2d[j], p2d[j + 1], true));
                        }
                        else
                        {
                            lineList.Add(new Line2D(p2d[j], p2d[j + 1], false));
                        }
                    }
                }
            }

            //处理lineList
            if (hatchStyle == HatchLineType.SerpentineConnected || (hatchStyle == HatchLineType.Serpentine && globalCal))
            {
                // Hatch2Times, Hatch3Times and Serpentine with globalCal off skip this and output
                // the raw slice points; otherwise connect's chains replace the slice lists.
                processLines(lineList, ref holeList);

                sliceResult = connect(holeList);
            }
            //结果坐标
            List<System.Drawing.PointF> arrFillPtTotal = new List<System.Drawing.PointF>();

            if (hatchStyle == HatchLineType.SerpentineConnected)
            {
                foreach (List<Point2D> p2list in sliceResult)
                {
                    // Connected chains are written as segment pairs that repeat each interior
                    // point, so a 4-point chain yields 6 output points.
                    for (int i = 0; i < p2list.Count - 1; i++)
                    {
                        arrFillPtTotal.Add(new System.Drawing.PointF((float)(p2list[i].X + centryX),
                                                (float)(p2list[i].Y + centryY)));
                        arrFillPtTotal.Add(new System.Drawing.PointF((float)(p2list[i + 1].X + centryX), 
                                                (float)(p2list[i + 1].Y + centryY)));
                    }
                }
            }
            else
            {
                foreach (List<Point2D> p2list in sliceResult)
                {
                    // Other styles output the points in order, shifted back by the centre.
                    for (int i = 0; i < p2list.Count; i++)
                    {
                        arrFillPtTotal.Add(new System.Drawing.PointF((float)(p2list[i].X + centryX),
                                                (float)(p2list[i].Y + centryY)));
                    }
                }
            }

            holeList = null;
            GC.Collect();

            return arrFillPtTotal;
        }

        /// <summary>
        /// Adds each segment to the hole of the outline its start lies on, and also to its end's
        /// hole when that differs, so a segment spanning two outlines can be chained from either.
        /// </summary>
        private void processLines(List<Line2D> lineList, ref List<Hole> holeList)
        {
            foreach (Line2D l in lineList)
            {
                holeList[l.Start.PolyIndex].AddLine(l);
                if (l.Start.PolyIndex != l.End.PolyIndex)
                {
                    holeList[l.End.PolyIndex].AddLine(l);
                }
            }
        }

        /// <summary>
        /// Builds chains per hole: each unused segment from GetCanUseLine starts a chain, and one
        /// pass over the hole's segments appends each unused segment that starts on the chain end's
        /// outline with a VirtualY gap between half and one and a half spacings (0.05 to 0.15 at
        /// spacing 0.1).
        /// </summary>
        private List<List<Point2D>> connect(List<Hole> holeList)
        {
            List<Point2D> p2list = new List<Point2D>();
            List<List<Point2D>> result = new List<List<Point2D>>();
            double min = lineSpacing * 0.5;
            double max = lineSpacing * 1.5;
            foreach (Hole hole in holeList)
            {
                Line2D currentLine = null;
                while ((currentLine = hole.GetCanUseLine()) != null)
                {
                    p2list.Add(currentLine.Start);
                    p2list.Add(currentLine.End);
                    foreach (Line2D l in hole.LineList)
                    {
                        if (l.Flag) //判断该直线是否已经使用
                        {
                            continue;
                        }
                        if (currentLine.End.PolyIndex == l.Start.PolyIndex)
                        {
                            double offsetY = Math.Abs(currentLine.End.VirtualY - l.Start.VirtualY);
                            if (offsetY > min && offsetY < max)
                            {
                                if (hatchStyle == HatchLineType.SerpentineConnected)
                                {
                                    // The connected style also needs the same LineIndex at the
                                    // junction.
                                    if (currentLine.End.LineIndex == l.Start.LineIndex)
                                    {
                                        p2list.Add(l.Start);
                                        p2list.Add(l.End);
                                        // The appended segment becomes the chain end and is
                                        // flagged as used; since the scan goes on from here, only
                                        // segments later in LineList can extend the chain in this
                                        // pass.
                                        currentLine = l;
                                        l.Flag = true;
                                    }
                                }
                                else
                                {
                                    p2list.Add(l.Start);
                                    p2list.Add(l.End);
                                    currentLine = l;
                                    l.Flag = true;
                                }                                
                            }
                        }
                    }
                    // Always true here, since each chain starts with two points.
                    if (p2list.Count > 0)
                    {
                        result.Add(p2list);
                    }
                    p2list = new List<Point2D>();
                }
            }
            return result;
        }
    }
}
