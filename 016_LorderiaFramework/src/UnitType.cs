/*
 * Chooses a unit of measure. Custom is 0, so it is the value a fresh UnitType holds.
 */
namespace Lorderia.Framework
{
    public enum UnitType
    {
        Custom = 0,
        Inches = 1,
        Millimeters = 2,
        Centimeters = 3,
    }
}
