namespace AxisControlLibrary.Configuration
{
    /// <summary>
    /// The screen unit, stored as Units in the General section of AxisConfig.cfg (1 is inch).
    /// </summary>
    public enum Unit
    {
        Millimeter,
        Inch
    }
}
