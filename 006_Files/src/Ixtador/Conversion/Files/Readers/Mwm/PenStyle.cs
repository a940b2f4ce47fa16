using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Mwm
{
  /// <summary>
  /// An enumeration for the pen styles
  /// </summary>
  internal enum PenStyle
  {
    /// <summary>The <see cref="PenStyle"/> that is used to determine cosmetic drawing style</summary>
    PsCosmetic = 0x00000000,

    /// <summary>The <see cref="PenStyle"/> that is used to determine round end cap drawing style</summary>
    PsEndCapRound = 0x00000000,

    /// <summary>The <see cref="PenStyle"/> that is used to determine round end cap join style</summary>
    PsJoinRound = 0x00000000,

    /// <summary>The <see cref="PenStyle"/> that is used to determine solid style</summary>
    PsSolid = 0x00000000,

    /// <summary>The <see cref="PenStyle"/> that is used to determine dashed style</summary>
    PsDash = 0x00000001,

    /// <summary>The <see cref="PenStyle"/> that is used to determine dotted drawing style</summary>
    PsDot = 0x00000002,

    /// <summary>The <see cref="PenStyle"/> that is used to determine dash and dot drawing style</summary>
    PsDashDot = 0x00000003,

    /// <summary>The <see cref="PenStyle"/> that is used to determine dash and two dots drawing style</summary>
    PsDashDotDot = 0x00000004,

    /// <summary>The <see cref="PenStyle"/> that is used to determine none drawing style</summary>
    PsNull = 0x00000005,

    /// <summary>The <see cref="PenStyle"/> that is used to determine inside frame drawing style</summary>
    PsInsideFrame = 0x00000006,

    /// <summary>The <see cref="PenStyle"/> that is used to determine user defined drawing style</summary>
    PsUserStyle = 0x00000007,

    /// <summary>The <see cref="PenStyle"/> that is used to determine alternate style</summary>
    PsAlternate = 0x00000008,

    /// <summary>The <see cref="PenStyle"/> that is used to determine square end cap style</summary>
    PsEndCapSquare = 0x00000100,

    /// <summary>The <see cref="PenStyle"/> that is used to determine flat end cap style</summary>
    PsEndCapFlat = 0x00000200,

    /// <summary>The <see cref="PenStyle"/> that is used to determine bevel join style</summary>
    PsJoinBevel = 0x00001000,

    /// <summary>The <see cref="PenStyle"/> that is used to determine mitter join style</summary>
    PsJoinMitter = 0x00002000,

    /// <summary>The <see cref="PenStyle"/> that is used to determine geometric drawing type</summary>
    PsGeometric = 0x00010000
  }
}
