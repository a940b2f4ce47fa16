namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Types of PathText.
    /// </summary>
    public enum PathTextAlign
    {
        /// <summary>
        /// Baseline.
        /// </summary>
        Baseline = 0,
        /// <summary>
        /// Ascender.
        /// </summary> 
        Ascender = 1,
        /// <summary>
        /// Descender.
        /// </summary> 
        Descender = 2,
        /// <summary>
        /// Center.
        /// </summary> 
        Center = 3
    }
}
