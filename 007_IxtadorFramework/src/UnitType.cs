namespace Ixtador.Framework
{
    /// <summary>
    /// Custom, Inches, Millimeters, Centimeters
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Custom has no fixed conversion factor.
        /// </summary>
        Custom = 0,
        Inches = 1,
        Millimeters = 2,
        Centimeters = 3
    }
}
