namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Defines arc's direction for elliptical and circular arcs.
    /// </summary>
    public enum LogoArcDirection
    {
        /// <summary>
        /// The arc is clockwise starting from the start point to the end point.
        /// </summary>
        Clockwise = 0,
        /// <summary>
        /// The arc is counterclockwise starting from the start point to the end point.
        /// </summary>
        Counterclockwise = 1,
        /// <summary>
        /// A closed arc forms a full circle and there is no start point and no end point.
        /// </summary>
        Circle = 2,
        /// <summary>
        /// This is an error
        /// </summary>
        Error = 3
    }
}
