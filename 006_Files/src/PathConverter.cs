/*
 * Turns glyph outlines into drawable shapes. Each ConvertPath call first moves the horizontal
 * origin by the advance. For every contour it then turns relative point offsets into absolute
 * coordinates in place and splits the points into closed loops at the contour's indices. Runs of
 * on-curve points become polylines and runs with off-curve points become quadratic Bézier pieces,
 * all collected in shapes. GetShapes raises the quadratics to cubics, explodes every Bézier into
 * primitive shapes and returns a new list. Without a SetAdvance call the advance stays 0, so every
 * glyph starts at x = 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Algorithms;

internal sealed class PathConverter
{
    #region Fields
    private List<IxtadorShape> shapes;
    private int[] contourEnds;
    /// <summary>
    /// Set for each glyph; when true, each contour's start point is passed through that contour's
    /// own transform.
    /// </summary>
    private bool hasMultipleContours;
    private double unitScale;
    private double currentX;
    private double currentY;
    private double advance;
    /// <summary>
    /// Running x origin, which grows by advance on each ConvertPath call: advance 10 gives 10, 20
    /// and 30 for the first three glyphs.
    /// </summary>
    private double originX;
    #endregion

    #region Constructors and Destructors

    public PathConverter()
    {
        unitScale = 1;
        // advance is still 0 here, so the origin starts at 0.
        originX = advance;
        shapes = new List<IxtadorShape>();
    }

    #endregion

    #region Public Methods

    public void SetAdvance(double scale)
    {
        advance = scale;
    }

    public void ConvertAll(ShapeList shapeList)
    {
        for (int i = 0; i < shapeList.GetCount(); i++)
            ConvertPath(shapeList.GetShape(i));
    }

    public void ConvertPath(GlyphCollection vertices)
    {
        IList<GlyphContour> vertexList = vertices.GetContours();
        originX += advance;
        if (vertexList.Count > 1) { hasMultipleContours = true; }
        else { hasMultipleContours = false; }
        for (int i = 0; i < vertexList.Count; i++) AddContour(vertexList[i]);
    }

    /// <summary>
    /// Changes the stored Béziers in place: a three-point (quadratic) path has its middle point
    /// replaced by two cubic control points, so a later call finds four points and skips the
    /// conversion. Shapes that are not Béziers are passed through unchanged.
    /// </summary>
    public IList<IxtadorShape> GetShapes()
    {
        IxtadorShape se = null;
        List<IxtadorShape> sol = new List<IxtadorShape>();
        foreach (IxtadorShape shape in shapes)
        {
            se = shape;
            if (se.ShapeType == IxtadorShapeType.BezierPath)
            {
                IxtadorBezierPath bp = (IxtadorBezierPath)se;
                if (bp.ControlPoints.Count == 3)
                {
                    IxtadorPoint df1 = new IxtadorPoint(), df2 = new IxtadorPoint();
                    FileConversionUtil.ConvertQuadraticToCubicBezier(bp.ControlPoints[0], bp.ControlPoints[1], bp.ControlPoints[2], df1, df2);

                    bp.ControlPoints.RemoveAt(1);
                    bp.ControlPoints.Insert(1, df1); bp.ControlPoints.Insert(2, df2);
                }
                // Each Bézier is exploded into primitive shapes, and only those pieces reach the
                // result, not the Bézier itself.
                ShapeExplodeResult r = ShapeExploder.ExplodeShapes(se, ExplodeOption.Primitives, true, 0.05f);
                foreach (IxtadorShape d in r.ResultShapes) sol.Add(d);
            }
            else
                sol.Add(shape);
        }
        return sol;
    }

    #endregion

    #region Methods

    /// <summary>
    /// The offsets are cumulative, as each point's X and Y are added to the running position.
    /// Example: origin 10 with points (1,0) and (2,3) gives (11,0) and (13,3). The contour's own
    /// point objects are overwritten, so converting the same contour a second time shifts it again.
    /// </summary>
    private void AddContour(GlyphContour contour)
    {
        currentX = originX; currentY = 0.0; int[] capaIndexes = contour.GetIndices();
        IList<IxtadorPoint> bul = contour.GetPoints();
        // A contour with no points produces no shapes.
        if (bul.Count == 0) return;
        if (hasMultipleContours)
        {
            double[] flo = contour.GetTransform().Transform(currentX, currentY);
            currentX = flo[0]; currentY = flo[1];
        }
        for (int i = 0; i < bul.Count; i++)
        {
            IxtadorPoint gp = bul[i];
            currentX = currentX + (gp.X / unitScale);
            currentY = currentY + (gp.Y / unitScale);
            bul[i].X = (float)currentX; bul[i].Y = (float)currentY;
        }
        IList<bool> bulQtd = contour.GetOnCurveFlags();
        contourEnds = contour.GetEndIndices();
        SplitContours(bul, bulQtd, capaIndexes);
    }

    private void SplitContours(IList<IxtadorPoint> points, IList<bool> pointsQtd, int[] path1Indexes)
    {
        List<IxtadorPoint> printList = new List<IxtadorPoint>();
        List<bool> qdtList = new List<bool>();
        int last = 0;
        for (int i = 0; i < path1Indexes.Length; i++)
        {
            int j, endPoint = path1Indexes[i];
            printList = new List<IxtadorPoint>(); qdtList = new List<bool>();
            // Splits at inclusive end indices, so ends [3, 7] give points 0-3 and 4-7. Each loop
            // is closed by appending a clone of its first point, together with that point's
            // on-curve flag.
            for (j = last; j <= endPoint; j++) { printList.Add(points[j]); qdtList.Add(pointsQtd[j]); }
            printList.Add(printList[0].Clone()); qdtList.Add(qdtList[0]);
            AddSegments(printList, qdtList);
            last = path1Indexes[i] + 1;
        }
    }

    /// <summary>
    /// Walks one closed loop, advancing with Indice_OperatedByStep, which wraps to 0 and reports
    /// the wrap through dir. A run of on-curve points becomes a polyline. An on-curve point
    /// followed by off-curve points, up to the next on-curve point, goes to AddCurves. Each run
    /// ends on the point where the next run starts, which is why i is stepped back after a run.
    /// </summary>
    private void AddSegments(IList<IxtadorPoint> points, IList<bool> pointsQtd)
    {
        bool dir = false;
        bool indiceGreaterThanTwo = false;
        for (int i = 0; i < points.Count; i++)
        {
            // Once the index has passed position 3, coming back into positions 0-3 means a run
            // wrapped to the start, and the walk stops.
            if (i <= 3)
                if (indiceGreaterThanTwo)
                    return;
                else { }
            else { indiceGreaterThanTwo = true; }
            int step = Indice_OperatedByStep(i, points.Count, 0, out dir);
            // A result of 0 means i was the last point, so there is no next point to pair it with.
            if (step == 0) return;
            if ((pointsQtd[i] && pointsQtd[step]))
            {
                if (dir) return;
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape((IxtadorShapeType.Polyline));
                while (pointsQtd[i])
                {
                    polyline.Vertices.Add(points[i]);
                    i = Indice_OperatedByStep(i, points.Count, 0, out dir);
                    if (dir) break;
                }
                if (polyline.Vertices.Count > 1)
                {
                    shapes.Add(polyline);
                    // After the run, i sits on the first point that is not on-curve. Stepping back
                    // two lets the loop's increment land on the polyline's last vertex, which
                    // starts the next piece.
                    i -= 2;
                }
            }
            else if (pointsQtd[i])
            {
                List<IxtadorPoint> nout = new List<IxtadorPoint>();
                nout.Add(points[i]);
                do
                {
                    i = Indice_OperatedByStep(i, points.Count, 0, out dir);
                    nout.Add(points[i]);
                }
                while (!pointsQtd[i]);
                // Here too, the loop's increment brings i back to the on-curve point that closed
                // this curve.
                i--;
                AddCurves(nout);
            }
            else
            {
                // An off-curve point followed by another off-curve point is skipped together with
                // it; one followed by an on-curve point is skipped alone.
                if (pointsQtd[i] || pointsQtd[step]) continue;
                i++;
            }
            if (dir) return;
        }
    }

    /// <summary>
    /// Returns indice + 1, wrapping at count to 0, or to indice % step when step is nonzero; dir is
    /// true exactly when a wrap happened. Example: count 5 and indice 4 give 0 with dir true.
    /// </summary>
    private static int Indice_OperatedByStep(int indice, int count, int step, out bool dir)
    {
        dir = false; indice++; int beforeIndice = indice;
        if (indice >= count)
        {
            if (step != 0) indice = indice % step;
            else indice = 0;
        }
        if (beforeIndice != indice) dir = true;
        return indice;
    }

    /// <summary>
    /// Takes an on-curve start, off-curve middle points and an on-curve end. Of four points with
    /// two coinciding middle points, one is dropped, and three points make a single quadratic.
    /// Longer runs get an on-curve midpoint between each pair of off-curve points: on A, off B, off
    /// C, on D gives the quadratics A, B, mid(B,C) and mid(B,C), C, D.
    /// </summary>
    private void AddCurves(IList<IxtadorPoint> points)
    {
        IxtadorPoint p1, p2, p3;
        if (points.Count == 4)
        {
            p2 = points[1];
            p3 = points[2];
            if (p2.X == p3.X)
                if (p2.Y == p3.Y)
                    points.RemoveAt(1);
        }
        if (points.Count == 3)
        {
            p1 = points[0];
            p2 = points[1];
            p3 = points[2];
            IxtadorBezierPath bp = (IxtadorBezierPath)ShapeFactory.CreateShape((IxtadorShapeType.BezierPath));
            IxtadorPoint[] arr = new IxtadorPoint[] { p1, p2, p3 };
            foreach (IxtadorPoint gp in arr) bp.ControlPoints.Add(gp);
            shapes.Add(bp);
            return;
        }
        for (int i = 0; i < points.Count - 3; i++)
        {
            p1 = points[i]; p2 = points[i + 1]; p3 = points[i + 2];
            if (i == 0)
            {
                p3 = Midpoint(p2, p3);
            }
            else
            {
                p1 = Midpoint(p1, p2);
                p3 = Midpoint(p2, p3);
            }
            IxtadorBezierPath bp = (IxtadorBezierPath)ShapeFactory.CreateShape((IxtadorShapeType.BezierPath));
            IxtadorPoint[] arr = new IxtadorPoint[] { p1, p2, p3 };
            foreach (IxtadorPoint gp in arr) bp.ControlPoints.Add(gp);
            shapes.Add(bp);
        }
        // The last piece runs from the last midpoint through the last off-curve point to the
        // closing on-curve point.
        p1 = points[points.Count - 3]; p2 = points[points.Count - 2]; p3 = points[points.Count - 1];
        p1 = Midpoint(p1, p2);
        IxtadorBezierPath bp_1 = (IxtadorBezierPath)ShapeFactory.CreateShape((IxtadorShapeType.BezierPath));
        IxtadorPoint[] arr_1 = new IxtadorPoint[] { p1, p2, p3 };
        foreach (IxtadorPoint gp in arr_1) bp_1.ControlPoints.Add(gp);
        shapes.Add(bp_1);
    }

    private static IxtadorPoint Midpoint(IxtadorPoint p1, IxtadorPoint p2)
    {
        return new IxtadorPoint(((p1.X + p2.X) / 2), ((p1.Y + p2.Y) / 2));
    }

    #endregion

}
