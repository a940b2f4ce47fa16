namespace Ixtador.Conversion.Files.Readers.Plt
{
  /// <summary>
  /// Enumeration Class for the Plot commands regarding the Width Unit mode.
  /// </summary>
  internal enum WidthUnit
  {
    /// <summary>The <see cref="WidthUnit"/> that is used to determine the metric units (SP, WU)</summary>
    Metric = 0,

    /// <summary>The <see cref="WidthUnit"/> that is used to determine the relative units (SI, WS)</summary>
    Relative = 1 // SI, WS
  }

  /// <summary>
  /// Enumeration Class for the Plot commands regarding the Shape Filling mode.
  /// </summary>
  internal enum ShapeFillingType
  {
    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the none D type</summary>
    None = 0,

    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the solid1 D type</summary>
    Solid1 = 1,

    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the solid2 D type</summary>
    Solid2 = 2,

    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the Parallel D type</summary>
    Parallel = 3,

    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the cross D type</summary>
    Cross = 4,

    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the shading D type</summary>
    Shading = 10,

    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the HPGL user defined D type</summary>
    HpglUser = 11,

    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the PCL cross D type</summary>
    PclCross = 21,

    /// <summary>The <see cref="ShapeFillingType"/> that is used to determine the PCL user defined D type</summary>
    PclUser = 22
  }
}
