/*
 * Represents a line segment between two float points with a flag, and tests whether another
 * segment has the same endpoints within a small distance, in either direction.
 */
using System;

namespace DrataTix
{
    public class LineCode
    {
        public System.Drawing.PointF StartPoint;
        public System.Drawing.PointF EndPoint;
        public bool Used = false;

        public LineCode(System.Drawing.PointF startPoint, System.Drawing.PointF endPoint, bool enable)
        {
            this.StartPoint = startPoint;
            this.EndPoint = endPoint;
            // The flag takes the constructor's enable argument, overriding the field's false
            // default.
            this.Used = enable;
        }

        /// <summary>
        /// Two endpoints match when their Euclidean distance is under 0.001; the Used flag is not
        /// compared.
        /// </summary>
        public bool SameLine(LineCode line)
        {
            double dx = StartPoint.X - line.StartPoint.X;
            double dy = StartPoint.Y - line.StartPoint.Y;

            double dx1 = EndPoint.X - line.EndPoint.X;
            double dy1 = EndPoint.Y - line.EndPoint.Y;

            if (Math.Sqrt(dx * dx + dy * dy) < 0.001 && Math.Sqrt(dx1 * dx1 + dy1 * dy1) < 0.001)
            {
                return true;
            }
            else
            {
                // Second pass compares crossed endpoints, so (0,0)-(1,1) and (1,1)-(0,0) fail the
                // first test but give zero distances here and count as one line.
                dx = EndPoint.X - line.StartPoint.X;
                dy = EndPoint.Y - line.StartPoint.Y;

                dx1 = StartPoint.X - line.EndPoint.X;
                dy1 = StartPoint.Y - line.EndPoint.Y;
                if (Math.Sqrt(dx * dx + dy * dy) < 0.001 && Math.Sqrt(dx1 * dx1 + dy1 * dy1) < 0.001)
                {
                    return true;
                }
                else return false;
            }
        }
    }
}
