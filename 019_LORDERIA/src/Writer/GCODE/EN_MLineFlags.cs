namespace LORDERIA.Writer.GCODE
{
    /// <summary>
    /// Bits of a multiline's flags (ETLMLine.Flags, DXF group 71): CLOSED joins the last vertex
    /// back to the first.
    /// </summary>
    public static class EN_MLineFlags
    {
        public const int CLOSED = 2;
    }
}
