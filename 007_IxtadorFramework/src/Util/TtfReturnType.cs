namespace Ixtador.Framework.Util
{
    /// <summary>Return type</summary>
    public enum TtfReturnType
    {
        /// <summary>Returns outline only</summary>
        OutlineOnly = 0,
        /// <summary>Returns hatch only</summary>
        HatchOnly = 1,
        /// <summary>Returns offset only </summary>
        OffsetOnly = 2,
        /// <summary>Returns outline and hatch</summary>
        OutlineAndHatch = 3,
        /// <summary>Returns hatch and outline</summary>
        HatchAndOutline = 4,
        /// <summary>Retruns outline, offset, and hatch</summary>
        OutlineOffsetHatch = 5
    }
}
