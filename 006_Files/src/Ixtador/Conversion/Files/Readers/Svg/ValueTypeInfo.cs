namespace Ixtador.Conversion.Files.Readers.Svg
{
  /// <summary>
  /// Value type info
  /// </summary>
  internal enum ValueTypeInfo
  {
    /// <summary>The <see cref="ValueTypeInfo"/> that is used to determine the x-coordinate value</summary>
    XCoordinateOrWidthValue = 0,

    /// <summary>The <see cref="ValueTypeInfo"/> that is used to determine the y-coordinate value</summary>
    YCoordinateOrHeightValue = 1,

    /// <summary>The <see cref="ValueTypeInfo"/> that is used to determine the get length value</summary>
    LengthValue = 2
  }
}
