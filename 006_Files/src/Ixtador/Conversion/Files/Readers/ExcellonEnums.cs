namespace Ixtador.Conversion.Files.Readers
{
  #region ENUMS
  /// <summary>
  /// The Excellon file contains many commands related to its machine and process control. Though these commands may start with same letters,
  /// the Excellon reader has to differentiate them for the correct translation. This enumeration aims to define these commands in a clearer way.
  /// </summary>
  internal enum ExcellonCommands
  {
    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m00 command</summary>
    M00, // - Program Stop

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m01 command</summary>
    M01, // - Optional stop

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m02 command</summary>
    M02, // - End of program

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m06 command</summary>
    M06, // - Manual tool change

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m08 command</summary>
    M08, // - Coolant

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m09 command</summary>
    M09, // - Coolant

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m25 command</summary>
    M25, // - Execute step-and-repeat (Amphenol ACP Format only)

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m30 command</summary>
    M30,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m48 command</summary>
    M48, // - Program header start

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m70 command</summary>
    M70, // - Load tape (Amphenol ACP only)

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m71 command</summary>
    M71, // - Unload tape (Amphenol ACP only)

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m72 command</summary>
    M72, // - Eat tape (NCR 7990 only)

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m95 command</summary>
    M95, // - Header block end

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m97 command</summary>
    M97, // - Move to target, final destination

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m98 command</summary>
    M98, // - Reverse drill mode (2 Rev. of Z axis)

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the m99 command</summary>
    M99, // - End of program

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g00 command</summary>
    G00, // - Route mode

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g01 command</summary>
    G01, // - Linear mode

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g02 command</summary>
    G02, // - Clockwise circular mode

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g03 command</summary>
    G03, // - Counterclockwise circular mode

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g05 command</summary>
    G05, // - Drill mode

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g32 command</summary>
    G32, // - Increment input mode only

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g33 command</summary>
    G33, // - Increment or decrement input (default)

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g81 command</summary>
    G81, // - Drill cycle; rapid in, drill, rapid out

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g84 command</summary>
    G84, // - Tap cycle; feed in counter clockwise spindle out clockwise

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g93 command</summary>
    G93, // - Absolute zero offset

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g90 command</summary>
    G90, // - Absolute input (default)

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the g91 command</summary>
    G91, // - Incremental input


    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the z command</summary>
    Z,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the zc command</summary>
    ZC,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the za command</summary>
    ZA,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the zs command</summary>
    ZS,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the fmat command</summary>
    FMAT,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the inch command</summary>
    INCH,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the metric command</summary>
    METRIC,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the a command</summary>
    A,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the c command</summary>
    C,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the f command</summary>
    F,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the i command</summary>
    I,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the j command</summary>
    J,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the p command</summary>
    P,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the r command</summary>
    R,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the x command</summary>
    X,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the y command</summary>
    Y,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the lz command</summary>
    LZ,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the tz command</summary>
    TZ,

    /// <summary>The <see cref="ExcellonCommands"/> that is used to determine the t command</summary>
    T, // Tools
  }

  /// <summary>
  /// File formats
  /// </summary>
  internal enum FileFormat
  {
    /// <summary>The <see cref="FileFormat"/> that is used to determine the first format</summary>
    Format1 = 0,

    /// <summary>The <see cref="FileFormat"/> that is used to determine the second format</summary>
    Format2 = 1
  }

  /// <summary>
  /// Part program reading states
  /// </summary>
  internal enum PartProgramState
  {
    /// <summary>The <see cref="PartProgramState"/> that is used to determine the header reading state</summary>
    HeaderReadingState = 0,

    /// <summary>The <see cref="PartProgramState"/> that is used to determine the body reading state</summary>
    BodyReadingState = 1
  }

  /// <summary>
  /// Unit modes
  /// </summary>
  internal enum UnitMode
  {
    /// <summary>The <see cref="UnitMode"/> that is used to determine the inch unit mode</summary>
    Inch = 0,

    /// <summary>The <see cref="UnitMode"/> that is used to determine the metric unit mode</summary>
    Metric = 1
  }

  /// <summary>
  /// Zero format modes
  /// </summary>
  internal enum ZeroFormatMode
  {
    /// <summary>The <see cref="ZeroFormatMode"/> that is used to determine the leading zero mode</summary>
    LeadingZero = 0,

    /// <summary>The <see cref="ZeroFormatMode"/> that is used to determine the trailing zero mode</summary>
    TrailingZero = 1
  }
  #endregion ENUMS
}
