namespace Ixtador.Conversion.Files.Readers
{
  /// <summary>
  /// Drill modes
  /// </summary>
  internal enum DrillMode
  {
    /// <summary>The <see cref="DrillMode"/> that is used to determine the drilling mode</summary>
    Drilling = 0,

    /// <summary>The <see cref="DrillMode"/> that is used to determine the routing mode</summary>
    Routing
  }
}
