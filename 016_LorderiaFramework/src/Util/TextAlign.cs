namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Types for text align.
    /// </summary>
    public enum TextHorizontalAlign
    {
        /// <summary>
        /// Left align.
        /// </summary>
        Left = 0,
        /// <summary>
        /// Center align.
        /// </summary>
        Center = 1,
        /// <summary>
        /// Right align.
        /// </summary>
        Right = 2
    }
    /// <summary>
    /// Types for text align.
    /// </summary>
    public enum TextVerticalAlign
    {
        /// <summary>
        /// Top align.
        /// </summary>
        Top = 0,
        /// <summary>
        /// Center align.
        /// </summary>
        Center = 1,
        /// <summary>
        /// Bottom align.
        /// </summary>
        Bottom = 2
    }
}
