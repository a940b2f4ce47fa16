namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Types for text position
    /// </summary>
    public enum PathTextDirection
    {
        /// <summary>
        /// Typing from start point to end point
        /// </summary>
        StartToEnd = 0,
        /// <summary>
        /// Typing from end point to start point
        /// </summary>
        EndToStart = 1
    }
}
