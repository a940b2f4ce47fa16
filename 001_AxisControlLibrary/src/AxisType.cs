namespace AxisControlLibrary
{
    /// <summary>
    /// The integer values index the axis settings in Config: X is 0, Y 1, Z 2 and R 3.
    /// </summary>
    public enum AxisType
    {
        X,
        Y,
        Z,
        R
    }
}
