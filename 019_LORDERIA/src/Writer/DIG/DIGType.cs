namespace LORDERIA.Writer.DIG
{
    /// <summary>
    /// Record types of a DIG file (tagDig.type). DIGReader draws the 'G' records; the writer ends
    /// the file with a '#' record.
    /// </summary>
    public enum DIGType : byte
    {
        DORMANT = (byte)'D',
        REFSYSTEM = (byte)'R',
        DIG_LINE = (byte)'G'
    }
}
