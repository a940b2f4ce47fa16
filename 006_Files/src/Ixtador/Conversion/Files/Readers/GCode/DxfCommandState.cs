using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.GCode
{
  /// <summary>
  /// G-code ative axis
  /// </summary>
  internal enum GCommand
  {
    /// <summary>The <see cref="GCommand"/> that is used to determine the rapid position command</summary>
    CmdRapidPos = 0,

    /// <summary>The <see cref="GCommand"/> that is used to determine the linear interpolation command</summary>
    CmdLinearIntpol = 1,

    /// <summary>The <see cref="GCommand"/> that is used to determine the circular interpolation command</summary>
    CmdCircularIntPol = 2
  }

  /// <summary>
  /// G-code ative axis
  /// </summary>
  internal enum ActiveAxis
  {
    /// <summary>The <see cref="ActiveAxis"/> that is used to determine the x axis</summary>
    ActiveAxisX = 0,

    /// <summary>The <see cref="ActiveAxis"/> that is used to determine the y axis</summary>
    ActiveAxisY = 1,

    /// <summary>The <see cref="ActiveAxis"/> that is used to determine the z axis</summary>
    ActiveAxisZ = 2
  }

  /// <summary>
  /// G-code arc direction
  /// </summary>
  internal enum ArcDirection
  {
    /// <summary>The <see cref="ArcDirection"/> that is used to determine the clockwise direction</summary>
    Clockwise = 0,

    /// <summary>The <see cref="ArcDirection"/> that is used to determine the counter clockwise direction</summary>
    CounterClockwise = 1,

    /// <summary>The <see cref="ArcDirection"/> that is used to determine the circle direction</summary>
    Circle = 2,

    /// <summary>The <see cref="ArcDirection"/> that is used to determine the error direction</summary>
    Error = 3
  }
}
