namespace Ixtador.Conversion.Files.Readers.Mwm
{
  /// <summary>
  /// Text horizontal alignment modes
  /// </summary>
  internal enum TextAlignmentMode
  {
    /// <summary>The <see cref="TextAlignmentMode"/> that is used to determine the top-left vertex alignment mode</summary>
    TaTopLeft = 0x0000,

    /// <summary>The <see cref="TextAlignmentMode"/> that is used to determine the right vertex alignment mode</summary>
    TaRight = 0x0002,

    /// <summary>The <see cref="TextAlignmentMode"/> that is used to determine the center vertex alignment mode</summary>
    TaCenter = 0x0006,

    /// <summary>The <see cref="TextAlignmentMode"/> that is used to determine the lower vertex alignment mode</summary>
    TaBottom = 0x0008,

    /// <summary>The <see cref="TextAlignmentMode"/> that is used to determine the base-line vertex alignment mode</summary>
    TaBaseLine = 0x0018,

    /// <summary>The <see cref="TextAlignmentMode"/> that is used to determine the text position</summary>
    TaUpdateCp = 0x0001
  }

  /// <summary>
  /// Text vertical alignment modes
  /// </summary>
  internal enum VerticalTextAlignmentMode
  {
    /// <summary>The <see cref="VerticalTextAlignmentMode"/> that is used to determine the top-right vertex alignment mode</summary>
    VtaTopRight = 0x0000,

    /// <summary>The <see cref="VerticalTextAlignmentMode"/> that is used to determine the lower vertex alignment mode</summary>
    VtaBottom = 0x0002,

    /// <summary>The <see cref="VerticalTextAlignmentMode"/> that is used to determine the center vertex alignment mode</summary>
    VtaCenter = 0x0006,

    /// <summary>The <see cref="VerticalTextAlignmentMode"/> that is used to determine the upper-left alignment mode</summary>
    VtaLeft = 0x0008,

    /// <summary>The <see cref="VerticalTextAlignmentMode"/> that is used to determine the base-line vertex alignment mode</summary>
    VtaBaseLine = 0x0018
  }

  /// <summary>
  /// Extended text output options
  /// </summary>
  internal enum ExtTextOutOptions
  {

    /// <summary>The <see cref="ExtTextOutOptions"/> that is used to determine the opaque rectangle mode</summary>
    EtoOpaque = 0x2,

    /// <summary>The <see cref="ExtTextOutOptions"/> that is used to determine the clipped rectangle mode</summary>
    EtoClipped = 0x4,

    /// <summary>The <see cref="ExtTextOutOptions"/> that is used to determine the glyph index rectangle mode</summary>
    EtoGlypthIndex = 0x10,

    /// <summary>The <see cref="ExtTextOutOptions"/> that is used to determine the right to left mode</summary>
    EtoRtlReading = 0x80,

    /// <summary>The <see cref="ExtTextOutOptions"/> that is used to determine the local digits mode</summary>
    EtoNeumaricsLocal = 0x400,

    /// <summary>The <see cref="ExtTextOutOptions"/> that is used to determine the latin digits mode</summary>
    EtoNeumaricsLatin = 0x800,

    /// <summary>The <see cref="ExtTextOutOptions"/> that is used to determine the pdy rendering mode</summary>
    EtoPdy = 0x2000
  }
}
