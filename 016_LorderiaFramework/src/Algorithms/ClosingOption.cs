/*
 * Names four ways to close a shape: none, shifting one end, extending or trimming, or joining the
 * ends with a line.
 */
namespace Lorderia.Framework.Algorithms
{
    public enum ClosingOption
    {
        None,
        ShiftOneEnd,
        ExtendOrTrim,
        JoinWithLine
    }
}
