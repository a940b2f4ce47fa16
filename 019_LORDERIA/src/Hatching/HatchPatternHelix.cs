using LORDERIA.ObjectLibrary;

namespace LORDERIA.Hatching
{
    /// <summary>
    /// defines the parameters of a helix hatching pattern
    /// </summary>
    public class HatchPatternHelix : HatchPattern
    {
    }
}
