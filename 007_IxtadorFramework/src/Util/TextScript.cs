namespace Ixtador.Framework.Util
{
    /// <summary>Scripts enumeration: NoScript, Subscript, Superscript</summary>
    public enum TextScript
    {
        /// <summary>
        /// The explicit values may be stored, so keep them fixed.
        /// </summary>
        NoScript = 0,
        Subscript = 1,
        Superscript = 2
    }
}
