namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// None, ShiftOneEnd, ExtendOrTrim, JoinWithLine
    /// </summary>
    public enum ClosingOption
    {
        /// <summary>
        /// How an open shape is closed. None leaves it open.
        /// </summary>
        None = 0,
        ShiftOneEnd = 1,
        ExtendOrTrim = 2,
        JoinWithLine = 3
    }
}
