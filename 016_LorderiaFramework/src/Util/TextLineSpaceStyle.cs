namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Types for text line space style.
    /// </summary>
    public enum TextLineSpaceStyle
    {
        /// <summary>
        /// Factor line space style.
        /// </summary>
        Factor = 0,
        /// <summary>
        /// Exactly line space style.
        /// </summary>
        Exactly = 1
    }
}
