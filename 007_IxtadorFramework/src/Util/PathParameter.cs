using System;

using Ixtador.Framework.Util;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Util
{
    /// <summary>
    /// A structure containing information about a path as well as an interpolation value at which
    /// a specific path point (vertex in the outline of a graphic path) exists at.
    /// </summary>
    public struct PathParameter : IComparable<PathParameter>
    {
        /// <summary>
        /// Only the subpath index, segment, value and sweep direction take part in ordering; the
        /// subpath type is ignored there.
        /// </summary>
        SubpathType m_subpathType;
        int m_subpathIndex;
        int m_segment;
        double m_value;
        bool m_positiveSweep;

        /// <summary>
        /// Constructor for PathParameter. 
        /// </summary>
        /// <param name="subpathType"></param>
        /// <param name="subpathIndex"></param>
        /// <param name="segment"></param>
        /// <param name="value"></param>
        public PathParameter(SubpathType subpathType, int subpathIndex, int segment, double value)
        {
            m_subpathType = subpathType;
            m_subpathIndex = subpathIndex;
            m_segment = segment;
            m_value = value;
            m_positiveSweep = true;
        }

        /// <summary>
        /// Constructor for PathParameter. 
        /// </summary>
        /// <param name="subpathType"></param>
        /// <param name="subpathIndex"></param>
        /// <param name="segment"></param>
        /// <param name="value"></param>
        /// <param name="positiveSweep"></param>
        public PathParameter(SubpathType subpathType, int subpathIndex, int segment, double value, bool positiveSweep)
        {
            m_subpathType = subpathType;
            m_subpathIndex = subpathIndex;
            m_segment = segment;
            m_value = value;
            m_positiveSweep = positiveSweep;
        }

        /// <summary>
        /// Gets/sets the subpath type.
        /// </summary>
        public SubpathType SubpathType
        {
            get { return m_subpathType; }
            set { m_subpathType = value; }
        }

        /// <summary>
        /// Gets/sets the subpath index.
        /// </summary>
        public int SubpathIndex
        {
            get { return m_subpathIndex; }
            set { m_subpathIndex = value; }
        }

        /// <summary>
        /// Gets/sets the segment index.
        /// </summary>
        public int Segment
        {
            get { return m_segment; }
            set { m_segment = value; }
        }

        /// <summary>
        /// Gets/sets the interpolation value.
        /// </summary>
        public double Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Gets/sets the boolean that represents if the sweep value
        /// is positive or negative (within a subpath).
        /// </summary>
        public bool PositiveSweep
        {
            get { return m_positiveSweep; }
            set { m_positiveSweep = value; }
        }

        /// <summary>
		/// Return the member fields as a string, mostly for debug purposes
		/// </summary>
		public override string ToString()
        {
            // The resource string has no format placeholders, so the index, segment and value args
            // are not shown in the output. A subpath type text containing braces could make Format
            // throw.
            System.Globalization.CultureInfo languageCulture =
                System.Globalization.CultureInfo.CurrentCulture;
            string resourceString = "SubpathType : " + m_subpathType.ToString();
            object[] args = new object[3];

            args[0] = m_subpathIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
            args[1] = m_segment.ToString(System.Globalization.CultureInfo.InvariantCulture);
            args[2] = m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            return string.Format(
                languageCulture, resourceString, args);
        }

        /// <summary>
        /// Compare two points along the path.
        /// </summary>
        public int CompareTo(PathParameter other)
        {
            // The order is subpath index, then segment, then the interpolation value.
            if (this.m_subpathIndex == other.m_subpathIndex)
            {
                if (this.m_segment == other.m_segment)
                {
                    // A negative sweep reverses the value order within a segment, so points follow
                    // the drawn direction. Only this instance's flag is read, so mixed flags in
                    // one segment can give an ordering that is not symmetric.
                    if (!this.m_positiveSweep)
                    {
                        return other.m_value.CompareTo(this.m_value);
                    }
                    else
                    {
                        return this.m_value.CompareTo(other.m_value);
                    }
                }
                else
                {
                    return this.m_segment.CompareTo(other.m_segment);
                }
            }
            else
            {
                return this.m_subpathIndex.CompareTo(other.m_subpathIndex);
            }
        }

        
    }

}
