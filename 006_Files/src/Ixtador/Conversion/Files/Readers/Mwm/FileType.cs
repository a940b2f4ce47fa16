namespace Ixtador.Conversion.Files.Readers.Mwm
{
  /// <summary>
  /// Metafile types
  /// </summary>
  internal enum FileType
  {
    /// <summary>The <see cref="FileType"/> that is used to determine the file type is stranded</summary>
    Standard = 0,

    /// <summary>The <see cref="FileType"/> that is used to determine the file type is placeable</summary>
    Placeable = 1,

    /// <summary>The <see cref="FileType"/> that is used to determine the file source is clipboard</summary>
    Clipboard = 2,

    /// <summary>The <see cref="FileType"/> that is used to determine the file is enhanced</summary>
    Enhanced = 3,

    /// <summary>The <see cref="FileType"/> that is used to determine the file is not detected</summary>
    Unknown = 4

  }

}
