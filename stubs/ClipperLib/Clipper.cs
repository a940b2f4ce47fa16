// Stand-in for Clipper 6 (ClipperLib), which no registry serves: the members that
// 016_LorderiaFramework calls, handing the work on to the served Clipper2 package.
// Compiled into Lorderia.Framework, beside 016's own ClipperLib enums (src/ClipperLib).
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y)
        {
            X = x;
            Y = y;
        }

        /// <summary>Scaled coordinates are truncated to whole units.</summary>
        public IntPoint(double x, double y)
        {
            X = (long)x;
            Y = (long)y;
        }
    }

    public static class Clipper
    {
        /// <summary>Removes self-intersections and overlaps by a union under the fill rule.</summary>
        public static List<List<IntPoint>> SimplifyPolygons(List<List<IntPoint>> polys, PolyFillType fillType)
        {
            // Unlike Clipper 6, where fillType defaults to even-odd, this stub gives fillType no
            // default, so every call must pass one.
            return ToIntPoints(Clipper2Lib.Clipper.Union(ToPaths64(polys), ToFillRule(fillType)));
        }

        internal static Paths64 ToPaths64(List<List<IntPoint>> polys)
        {
            Paths64 paths = new Paths64(polys.Count);
            foreach (List<IntPoint> poly in polys)
            {
                Path64 path = new Path64(poly.Count);
                foreach (IntPoint p in poly)
                {
                    path.Add(new Point64(p.X, p.Y));
                }
                paths.Add(path);
            }
            return paths;
        }

        internal static List<List<IntPoint>> ToIntPoints(Paths64 paths)
        {
            return paths.Select(path => path.Select(p => new IntPoint(p.X, p.Y)).ToList()).ToList();
        }

        static FillRule ToFillRule(PolyFillType fillType)
        {
            switch (fillType)
            {
                case PolyFillType.pftNonZero: return FillRule.NonZero;
                case PolyFillType.pftPositive: return FillRule.Positive;
                case PolyFillType.pftNegative: return FillRule.Negative;
                default: return FillRule.EvenOdd;
            }
        }
    }

    public class ClipperOffset
    {
        readonly List<KeyValuePair<List<List<IntPoint>>, KeyValuePair<JoinType, EndType>>> groups =
            new List<KeyValuePair<List<List<IntPoint>>, KeyValuePair<JoinType, EndType>>>();

        public double MiterLimit { get; set; }
        public double ArcTolerance { get; set; }

        public ClipperOffset(double miterLimit = 2.0, double arcTolerance = 0.25)
        {
            MiterLimit = miterLimit;
            ArcTolerance = arcTolerance;
        }

        public void AddPaths(List<List<IntPoint>> paths, JoinType joinType, EndType endType)
        {
            groups.Add(new KeyValuePair<List<List<IntPoint>>, KeyValuePair<JoinType, EndType>>(paths, new KeyValuePair<JoinType, EndType>(joinType, endType)));
        }

        /// <summary>Offsets every added path by delta; a negative delta shrinks closed outlines.</summary>
        public void Execute(ref List<List<IntPoint>> solution, double delta)
        {
            Clipper2Lib.ClipperOffset offset = new Clipper2Lib.ClipperOffset(MiterLimit, ArcTolerance);
            foreach (var group in groups)
            {
                offset.AddPaths(Clipper.ToPaths64(group.Key), ToJoinType(group.Value.Key), ToEndType(group.Value.Value));
            }
            Paths64 result = new Paths64();
            offset.Execute(delta, result);
            solution = Clipper.ToIntPoints(result);
        }

        static Clipper2Lib.JoinType ToJoinType(JoinType joinType)
        {
            switch (joinType)
            {
                case JoinType.jtRound: return Clipper2Lib.JoinType.Round;
                case JoinType.jtMiter: return Clipper2Lib.JoinType.Miter;
                default: return Clipper2Lib.JoinType.Square;
            }
        }

        static Clipper2Lib.EndType ToEndType(EndType endType)
        {
            switch (endType)
            {
                case EndType.etClosedLine: return Clipper2Lib.EndType.Joined;
                case EndType.etOpenButt: return Clipper2Lib.EndType.Butt;
                case EndType.etOpenSquare: return Clipper2Lib.EndType.Square;
                case EndType.etOpenRound: return Clipper2Lib.EndType.Round;
                default: return Clipper2Lib.EndType.Polygon;
            }
        }
    }
}
