/*
 * Bit values that mark where an intersection falls relative to A and B. Each combined name is an
 * OR of single bits, for example OuterEnd 640 = 128 | 512 and InnerAOuterEndB 513 = 1 | 512.
 */
namespace Lorderia.Framework.Util
{
    public enum IntersectionTypes
    {
        None = 0,
        InnerA = 1,
        InnerB = 2,
        OnStartA = 4,
        OnEndA = 8,
        OnStartB = 16,
        OnEndB = 32,
        OuterStartA = 64,
        OuterEndA = 128,
        OuterStartB = 256,
        OuterEndB = 512,
        Inner = 3,
        OuterEnd = 640,
        OuterStart = 320,
        InnerAOuterEndB = 513,
        InnerBOuterEndA = 130
    }
}
