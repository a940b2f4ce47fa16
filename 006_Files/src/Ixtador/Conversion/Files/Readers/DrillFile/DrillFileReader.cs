using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using System.IO;

namespace Ixtador.Conversion.Files.Readers.DrillFile
{
  /// <summary>
  /// Hans Laser drill terminal commands
  /// </summary>
  internal enum HansCommands
  {
    /// <summary>The <see cref="HansCommands"/> that is used to determine the start of file</summary>
    Start,

    /// <summary>The <see cref="HansCommands"/> that is used to determine the body data</summary>
    MainData,

    /// <summary>The <see cref="HansCommands"/> that is used to determine the tool command</summary>
    Tool,

    /// <summary>The <see cref="HansCommands"/> that is used to determine the T command</summary>
    T,

    /// <summary>The <see cref="HansCommands"/> that is used to determine the S command</summary>
    S,

    /// <summary>The <see cref="HansCommands"/> that is used to determine the SA command</summary>
    SA,

    /// <summary>The <see cref="HansCommands"/> that is used to determine the text command</summary>
    Text,

    /// <summary>The <see cref="HansCommands"/> that is used to determine the center command</summary>
    Center
  }

  /// <summary>
  /// Setup calls (document, reader, async context) come before ReadFile; the two On... callbacks
  /// mark the points after preprocessing and after post-processing of the read data.
  /// </summary>
  interface IDrillFileReader
  {
    /// <summary>
    /// Occurs when [after preprocessed data].
    /// </summary>
    void OnAfterPreprocessedData();

    /// <summary>
    /// Occurs when [after post processed data].
    /// </summary>
    void OnAfterPostProcessedData();

    /// <summary>
    /// Reads the file.
    /// </summary>
    void ReadFile();

    /// <summary>Sets the information. Information is a string which displays information of the errors found in the file</summary>
    void SetErrorInformation(ErrorInformationEventArgs eventArg);

    /// <summary>Determines whether the reading process should be terminated</summary>
    void SetTerminateReading(bool terminate);

    /// <summary>Sets the shape document to be filled within class as a reference</summary>
    void SetDocument(ShapeDocument document);

    /// <summary>Sets the reader of the file to be processed</summary>
    void SetReader(StreamReader reader);

    /// <summary>
    /// Sets the new asynchronous context.
    /// </summary>
    /// <param name="context"></param>
    void SetReaderAsyncContext(FileReaderAsyncContext context);
  }
}
