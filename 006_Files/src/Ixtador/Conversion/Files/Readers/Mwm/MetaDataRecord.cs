namespace Ixtador.Conversion.Files.Readers.Mwm
{
  /// <summary>
  /// Window origin modes
  /// </summary>
  internal enum WindowOrg
  {
    /// <summary>The <see cref="WindowOrg"/> that is used to determine the upper left origin of the window</summary>
    UpperLeft = 0,

    /// <summary>The <see cref="WindowOrg"/> that is used to determine the lower left origin of the window</summary>
    LowerLeft = 1
  }

  /// <summary>
  /// MetaFile format version
  /// </summary>
  internal enum WmfVersion
  {
    /// <summary>The <see cref="WmfVersion"/> that is used to determine the meta file format version 0x0100</summary>
    MetaVersion100 = 0,

    /// <summary>The <see cref="WmfVersion"/> that is used to determine the meta file format version 0x0300</summary>
    MetaVersion300 = 1,

    /// <summary>The <see cref="WmfVersion"/> that is used to determine the meta file format is unknown</summary>
    Unknown = 2
  }
}
