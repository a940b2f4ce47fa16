namespace LORDERIA.Reader.DXF
{
    /// <summary>
    /// Horizontal text justification of a DXF TEXT entity (group 72, LORDERIAText.HorzTextJust):
    /// FIT stretches the text between its two alignment points.
    /// </summary>
    public static class EN_TextAlignment
    {
        public const int FIT = 5;
    }
}
