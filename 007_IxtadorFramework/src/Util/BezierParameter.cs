using System;
using System.Windows.Forms;


namespace Ixtador.Framework.Util
{
    /// <summary>
    /// Bezier parameter is used for finding a point on bezier curve.
    /// </summary>
    public struct BezierParameter: IComparable<BezierParameter>
    {
        /// <summary>
        /// Zero-based index of the cubic piece within the path. The piece's first control point is
        /// at index 3 * segment in the path's control point list.
        /// </summary>
        Int32 segment;
        double u;


        /// <summary>
        /// Segment 2 with u 0.25 means a quarter of the way along the piece built from control
        /// points 6, 7, 8 and 9.
        /// </summary>
        public BezierParameter(Int32 segment, double u)
        {
            this.segment = segment;
            this.u = u;
        }


        #region Data about parameter

        /// <summary>
        /// Indicating the segment of bezier path where the parameter on.
        /// </summary>
        public Int32 Segment
        {
            get { return this.segment; }
            set { this.segment = value; }
        }


        /// <summary>
        /// Parameter on a bezier segment.
        /// </summary>
        public double U
        {
            get { return this.u; }
            set { this.u = value; }
        }


        #endregion


        public override String ToString()
        {
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, 
                "u: {0}, Segment: " + this.segment.ToString(System.Globalization.CultureInfo.InvariantCulture),
                this.u.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }


        /// <summary>
        /// Orders by segment first and then by U within a segment, so sorting a list of parameters
        /// puts them in order along the path from its start.
        /// </summary>
        public int CompareTo(BezierParameter other)
        {
            if (this.segment == other.segment)
                return this.U.CompareTo(other.U);
            else
                return this.segment.CompareTo(other.segment);
        }
    
    
    }
}
