namespace Ixtador.Conversion.Files.Readers.Mwm
{
  /// <summary>
  /// Meta file object types
  /// </summary>
  internal enum ObjectType
  {
    /// <summary>The <see cref="ObjectType"/> that is used to determine none object type</summary>
    None = 0,

    /// <summary>The <see cref="ObjectType"/> that is used to determine pen object type</summary>
    Pen = 1,

    /// <summary>The <see cref="ObjectType"/> that is used to determine font object type</summary>
    Font = 2,

    /// <summary>The <see cref="ObjectType"/> that is used to determine brush object type</summary>
    Brush = 3,

    /// <summary>The <see cref="ObjectType"/> that is used to determine palette object type</summary>
    Palette = 4,

    /// <summary>The <see cref="ObjectType"/> that is used to determine region object type</summary>
    Region = 5,

    /// <summary>The <see cref="ObjectType"/> that is used to determine color space object type</summary>
    ColorSpace = 6
  }
}
