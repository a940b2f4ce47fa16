/*
 * Numbers the hatch line patterns 0 to 4. HatchLineStyle has a DoubleFill that this list lacks, so
 * the same names carry different numbers there, for example Serpentine is 1 here and 2 there.
 */
namespace Lorderia.Framework.Hatch
{
    public enum HatchLineType
    {
        Unidirectional = 0,
        Serpentine = 1,
        SerpentineConnected = 2,
        Hatch2Times = 3,
        Hatch3Times = 4
    }
}
