using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Edit;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Shapes.Undo.Command;

namespace Ixtador.Conversion.Files.Readers
{
  /// <summary>
  /// Command coordinate modes
  /// </summary>
  internal enum CoordinateMode
  {
    /// <summary>The <see cref="CoordinateMode"/> that is used to determine the absolute coordinate mode</summary>
    Absolute = 0,

    /// <summary>The <see cref="CoordinateMode"/> that is used to determine the relative coordinate mode</summary>
    Incremental
  }
}
