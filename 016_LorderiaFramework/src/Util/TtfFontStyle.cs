namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Types for ttf font style
    /// </summary>
    public enum TtfFontStyle
    {
        /// <summary>
        /// Regular style.
        /// </summary>
        Regular = 0,
        /// <summary>
        /// Bold style.
        /// </summary>
        Bold = 1,
        /// <summary>
        /// Italic style.
        /// </summary>
        Italic = 2,
        /// <summary>
        /// BoldItalic style.
        /// </summary>
        BoldItalic = 3
    }
}
