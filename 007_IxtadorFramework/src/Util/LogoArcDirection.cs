namespace Ixtador.Framework.Util
{
    /// <summary>Logo arc direction</summary>
    public enum LogoArcDirection
    {
        /// <summary>clockwise</summary>
        Clockwise = 0,
        /// <summary>counter clockwise</summary>
        Counterclockwise = 1,
        /// <summary>the arc forms a circle</summary>
        Circle = 2,
        /// <summary>error, home point</summary>
        Error = 3
    }
}
