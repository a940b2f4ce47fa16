/*
 * Reads a drill text file line by line from a caller-supplied StreamReader and turns its
 * coordinates into dot shapes, grouped into layers of a ShapeDocument. The caller wires it up
 * through the setters (reader, document, error sink, optional async context) and then calls
 * ReadFile. ReadSAFile pulls lines through ReadLine, which strips whitespace, and ReadLineSegment
 * either takes a section header or a SCANBIT line whole, or scans the line letter by letter and
 * hands A, T, X and Y to their handlers. Those handlers share the mode in activeCommand, the
 * position, centre and tool state in statusInformation, the active layer and SA layer name, the
 * line cursor and one scratch StringBuilder. Dot coordinates are divided by the SCANBIT value, so
 * that line has to come before any coordinate data.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.DrillFile
{
    /// <summary>
    /// Besides reading, the class serves as a comparer for ToolInformation objects by tool name,
    /// and as the IDrillFileReader the conversion framework drives through the setter methods
    /// below.
    /// </summary>
    sealed public class HansDrillFileReader : IDisposable, System.Collections.IComparer, IDrillFileReader
    {
        #region Declaration part

        /// <summary>
        /// Supplied through SetReader; ProcessReadFile closes it after a normal read, and
        /// Dispose(true) disposes it.
        /// </summary>
        private StreamReader reader;
        /// <summary>
        /// Armed by ReadSAFile before its loop and cleared by each processed line;
        /// SetTerminateReading can also set it, which stops the loop after the current line and
        /// logs a format error.
        /// </summary>
        private bool terminateFileReading;

        private ShapeDocument document;
        /// <summary>
        /// Optional; when null, reading cannot be cancelled and only EOF, end of stream or [TEXT]
        /// stop the loop.
        /// </summary>
        FileReaderAsyncContext readerAsyncContext;
        /// <summary>
        /// Receives the format-incorrect message; it must be set before ReadFile, because
        /// ReadSAFile writes to it with no null check.
        /// </summary>
        private ErrorInformationEventArgs errorInformation;
        /// <summary>
        /// Carries state across lines: current X/Y of the last dot, centre X/Y, the list of known
        /// tools, the active tool and the zero format mode.
        /// </summary>
        private HansDrillStatusInfo statusInformation;
        /// <summary>
        /// Parsing mode that persists across lines: section headers, CENTER, a T-number or an
        /// SA-number switch it, and the X/Y handlers only emit dots in mode T.
        /// </summary>
        private HansCommands activeCommand;

        /// <summary>
        /// Holds the position of the reader's base stream after each ReadLine, not a count of
        /// lines.
        /// </summary>
        private long lineNo;
        /// <summary>
        /// Cursor into the current stripped line; ReadLine resets it to 0 and the handlers advance
        /// it through their ref parameters, which receive this field.
        /// </summary>
        private int currentIndexOfLineSegment;

        /// <summary>
        /// Scratch buffer shared by the number, tool-name and layer-name parsers; each of them
        /// clears it before use, so its content is only valid until the next parse.
        /// </summary>
        private StringBuilder stringBuilder;

        /// <summary>
        /// Scan bits per millimetre taken from the SCANBIT line; it stays 0 until such a line is
        /// read, and AddShape divides by it.
        /// </summary>
        private float scanBitsPerMM { get; set; }
        /// <summary>
        /// Layer that receives new dots; null at the start of a read, in which case
        /// UpdateActiveLayer picks or creates one.
        /// </summary>
        private IxtadorLayer activeLayer;
        /// <summary>
        /// Name of the layer opened by the most recent SA-number; when set, it prefixes the names
        /// of tool layers, as in "SA1_T1".
        /// </summary>
        private string activeSALayerName;

        private DrillFileDataFormatInfo drillFileDataFormat;

        /// <summary>
        /// Set by Dispose(bool) so the reader is released at most once.
        /// </summary>
        private bool isDisposed;

        #endregion
        #region Constructor

        /// <summary>
        /// Only prepares the parsing state; document, reader, error sink and async context still
        /// have to be supplied through the setters before ReadFile.
        /// </summary>
        public HansDrillFileReader()
        {
            statusInformation = new HansDrillStatusInfo();
            reader = null;
            terminateFileReading = false;

            stringBuilder = new StringBuilder();
            activeLayer = null;
            activeSALayerName = string.Empty;

            activeCommand = HansCommands.Start;
        }

        #endregion

        #region Main method

        /// <summary>
        /// Runs one read over the configured document and returns whether data was read; it throws
        /// FileReadingException when SetDocument has not supplied a document.
        /// </summary>
        bool ProcessReadFile()
        {
            bool isDataRead = false;
            bool isReadingTerminated = false;
            if (document != null)
            {
                // Clears the active layer so the first dot or centre goes through
                // UpdateActiveLayer or a T/SA command, rather than into a layer left over from an
                // earlier read.
                activeLayer = null;
                try
                {
                    ReadSAFile();

                    if (readerAsyncContext != null && readerAsyncContext.IsCanceled)
                    {
                        isDataRead = false;
                    }
                    if (!isReadingTerminated)
                    {
                        isDataRead = true;
                    }
                }
                catch (FileReadingException)
                {
                    throw;
                }
                // Closing here means the same reader cannot be used for a second ReadFile;
                // SetReader has to supply a new one.
                if (reader != null)
                {
                    reader.Close();
                }
                return isDataRead;
            }
            else
            {
                // Nothing is read and the reader is left open when there is no document.
                throw new FileReadingException("Null document found");
            }
        }

        /// <summary>
        /// Main loop: reads stripped lines and processes them until the line "EOF", end of stream,
        /// cancellation, or a line read after [TEXT] has set the Text mode.
        /// </summary>
        void ReadSAFile()
        {
            string lineSegment = string.Empty;
            // Armed before the loop; ProcessLineSegment clears it, so it is still set at the end
            // only when no line was processed (empty file, or "EOF" first) or when
            // SetTerminateReading(true) was called during reading.
            terminateFileReading = true;

            while (true)
            {
                string rData = ReadLine();
                lineSegment = rData;
                // The Text check runs before processing, so the line following a [TEXT] header is
                // read but discarded; the "EOF" match is exact and case-sensitive after whitespace
                // removal.
                if (rData == "EOF" || lineSegment == null || readerAsyncContext != null && readerAsyncContext.IsCanceled || activeCommand == HansCommands.Text)
                {
                    break;
                }
                ProcessLineSegment(lineSegment);
                if (terminateFileReading)
                {
                    break;
                }
            }
            // A file that ends before any line is processed is therefore reported as incorrectly
            // formatted, while the shapes already added stay in the document.
            if (terminateFileReading)
            {
                errorInformation.ErrorInformation.Add(LocalizingResources.ErrLog_FileFomatIncorrect);
            }
        }

        /// <summary>
        /// Returns the next line with every space and tab removed, or null at end of stream, and
        /// resets the line cursor to 0 for the new line.
        /// </summary>
        string ReadLine()
        {
            string lineSegment = string.Empty;
            currentIndexOfLineSegment = 0;
            try
            {
                lineSegment = reader.ReadLine();
                // StreamReader buffers its input, so this position can be ahead of the end of the
                // line just returned.
                lineNo = reader.BaseStream.Position;
                if (lineSegment != null)
                {
                    lineSegment = lineSegment.Trim();
                    // All blanks are removed, not only outer ones: "SCANBIT 10000;UNIT mm" becomes
                    // "SCANBIT10000;UNITmm", and "X 100 Y 200" becomes "X100Y200".
                    lineSegment = lineSegment.Replace(" ", string.Empty).Replace("\t", string.Empty);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lineSegment;
        }

        /// <summary>
        /// Clearing the terminate flag before each line is what tells ReadSAFile that at least one
        /// line was handled.
        /// </summary>
        void ProcessLineSegment(string lineSegment)
        {
            terminateFileReading = false;
            ReadLineSegment(lineSegment);
        }

        // returns true if an element was read 
        bool ReadLineSegment(string lineSegment)
        {
            // Always returns true for lines that skip the letter scan; otherwise it returns the
            // status of the last A, T, X or Y handler run on the line.
            bool isContinueReading = true;
            if (lineSegment.Length > 0)
            {
                bool findCommand = true;
                // Whitespace is already gone, so the number starts at index 7. For
                // "SCANBIT10000;UNITmm" the value 10000 is read and the cursor stops at ';'; the
                // rest of the line is not scanned.
                if (lineSegment.StartsWith("SCANBIT", StringComparison.OrdinalIgnoreCase))
                {
                    //SCANBIT 10000;UNIT mm
                    float resultedValue = 0.0f;
                    currentIndexOfLineSegment = 7;
                    ProcessFloatValue(lineSegment, ref currentIndexOfLineSegment, ref resultedValue);
                    scanBitsPerMM = resultedValue;
                    //currentIndexOfLineSegment is already incremented inside ProcessFloatValue
                    findCommand = false;
                }

                // [TEXT] must be the whole line, while the other headers only need to start it;
                // any text after a header on the same line is ignored because the letter scan is
                // skipped.
                if (lineSegment.Equals("[TEXT]", StringComparison.OrdinalIgnoreCase))
                {
                    activeCommand = HansCommands.Text;
                    findCommand = false;
                }
                else if (lineSegment.StartsWith("[TOOL]", StringComparison.OrdinalIgnoreCase))
                {
                    activeCommand = HansCommands.Tool;
                    findCommand = false;
                }
                else if (lineSegment.StartsWith("[MAINDATA]", StringComparison.OrdinalIgnoreCase))
                {
                    activeCommand = HansCommands.MainData;
                    findCommand = false;
                }
                else if (lineSegment.StartsWith("CENTER", StringComparison.OrdinalIgnoreCase))
                {
                    // Unlike the headers, CENTER leaves the letter scan on. For
                    // "CENTERX5000Y-2000" the C, E, N, E and R are skipped, the T handler finds no
                    // digit after it and only steps over it, and the X handler then reads the
                    // centre point.
                    activeCommand = HansCommands.Center;
                }

                if (findCommand)
                {
                    // Each branch must move the cursor forward, either by skipping one character
                    // or through the parsers, or this loop would not end.
                    while (currentIndexOfLineSegment < lineSegment.Length)
                    {
                        char command = char.ToUpper(lineSegment[currentIndexOfLineSegment]);
                        switch (command)
                        {
                            // The actual content in the sa file line beginning with ';' represents the start of a comment.
                            case ';':
                                currentIndexOfLineSegment = lineSegment.Length;
                                break;
                            case 'A':
                                // An A directly followed by a digit, as in "SA1", opens a new SA
                                // layer; the S before it is skipped by the default branch.
                                isContinueReading = ProcessSACommand(lineSegment, ref currentIndexOfLineSegment);
                                break;
                            case 'T':
                                // Handles tool definitions in the [TOOL] section, tool selection
                                // such as "T1" elsewhere, and the "TZ" zero-mode marker.
                                isContinueReading = ProcessTCharactorCommands(lineSegment, ref currentIndexOfLineSegment);
                                break;
                            case 'X':
                                // Reads an X value with an optional Y right after it, as in
                                // "X100Y200".
                                isContinueReading = ProcessXCharactorCommands(lineSegment, ref currentIndexOfLineSegment);
                                break;
                            case 'Y':
                                // Reads a lone Y value, which keeps the previous X.
                                isContinueReading = ProcessYCharactorCommands(lineSegment, ref currentIndexOfLineSegment);
                                break;
                            default:
                                // Skip the character
                                currentIndexOfLineSegment++;
                                break;
                        }
                    }
                }
            }
            return isContinueReading;
        }

        /// <summary>
        /// In mode T it emits one dot at the parsed position; in Center mode it sets the centre and
        /// layer offset; in any other mode it only steps over the X.
        /// </summary>
        bool ProcessXCharactorCommands(string lineSegment, ref int currentIndexOfLineSegment)
        {
            float xValue = 0.0f, yValue = 0.0f;
            bool isContinueReading = true;
            if (activeCommand == HansCommands.T)
            {
                // FindXY leaves yValue at float.MaxValue when no Y follows, which is why CurrentY
                // is only updated when that marker is gone.
                isContinueReading = FindXY(lineSegment, out xValue, out yValue, ref currentIndexOfLineSegment);
                if (isContinueReading)
                {
                    IxtadorDot dot = ShapeFactory.CreateShape(IxtadorShapeType.Dot) as IxtadorDot;
                    statusInformation.CurrentX = xValue;
                    if (yValue != float.MaxValue)
                    {
                        statusInformation.CurrentY = yValue;
                    }
                    // The dot takes the stored current position, so "X300" after "X100Y200" places
                    // a dot at (300, 200) before AddShape scales it.
                    dot.X = statusInformation.CurrentX;
                    dot.Y = statusInformation.CurrentY;
                    AddShape(dot);
                }
            }
            else if (activeCommand == HansCommands.Center)
            {
                //Center point
                isContinueReading = FindXY(lineSegment, out xValue, out yValue, ref currentIndexOfLineSegment);
                // A centre given only as X keeps the previous centre Y, using the same
                // float.MaxValue marker as the dot branch.
                if (isContinueReading)
                {
                    statusInformation.CenterX = xValue;
                    if (yValue != float.MaxValue)
                    {
                        statusInformation.CenterY = yValue;
                    }
                    UpdateLayerCenterPoint();
                }
            }
            else
            {
                // Outside mode T and Center an X is ignored, and its digits are then skipped one
                // by one by the default branch.
                ++currentIndexOfLineSegment;
            }
            return isContinueReading;
        }

        /// <summary>
        /// Counterpart of the X handler for a Y with no X before it: in mode T it emits a dot at
        /// the stored X and the new Y, and in Center mode it only changes the centre Y.
        /// </summary>
        bool ProcessYCharactorCommands(string lineSegment, ref int currentIndexOfLineSegment)
        {
            float yValue = 0.0f;
            bool isContinueReading = true;
            if (activeCommand == HansCommands.T)
            {
                isContinueReading = FindY(lineSegment, out yValue, ref currentIndexOfLineSegment);
                if (isContinueReading)
                {
                    statusInformation.CurrentY = yValue;
                    IxtadorDot dot = ShapeFactory.CreateShape(IxtadorShapeType.Dot) as IxtadorDot;
                    dot.X = statusInformation.CurrentX;
                    dot.Y = statusInformation.CurrentY;
                    AddShape(dot);
                }
            }
            else if (activeCommand == HansCommands.Center)
            {
                isContinueReading = FindY(lineSegment, out yValue, ref currentIndexOfLineSegment);
                if (isContinueReading)
                {
                    statusInformation.CenterY = yValue;
                    UpdateLayerCenterPoint();
                }
            }
            else
            {
                currentIndexOfLineSegment = currentIndexOfLineSegment + 1;
            }
            return isContinueReading;
        }

        /// <summary>
        /// Steps past the T and reads what follows; a T at the very end of a line only advances the
        /// cursor.
        /// </summary>
        bool ProcessTCharactorCommands(string lineSegment, ref int currentIndexOfLineSegment)
        {
            bool isContinueReading = true;
            bool foundToolFlag = false;
            currentIndexOfLineSegment = currentIndexOfLineSegment + 1;
            if (lineSegment.Length > currentIndexOfLineSegment)
            {
                // In the [TOOL] section the tool is registered or re-selected by name without
                // changing layers; even with no digits after the T the name is just "T".
                if (activeCommand == HansCommands.Tool)
                {
                    string resultedString = string.Empty;
                    isContinueReading = ProcessToolName(lineSegment, ref currentIndexOfLineSegment, out resultedString);
                    if (isContinueReading)
                    {
                        // Tool names are matched without regard to case, so a second definition of
                        // the same name re-selects the existing entry instead of adding a
                        // duplicate.
                        foreach (ToolInformation toolInfo in statusInformation.ToolList)
                        {
                            if (string.Equals(toolInfo.toolName, resultedString, StringComparison.OrdinalIgnoreCase))
                            {
                                statusInformation.ActiveTool = toolInfo;
                                foundToolFlag = true;
                                break;
                            }
                        }
                        if (!foundToolFlag)
                        {
                            ToolInformation newToolInfo = new ToolInformation();
                            newToolInfo.toolName = resultedString;
                            statusInformation.ToolList.Add(newToolInfo);
                            statusInformation.ActiveTool = newToolInfo;
                        }
                    }
                }
                else
                {
                    // Outside the tool section only a digit after the T selects a tool; this
                    // switches to mode T, so that X and Y values after it become dots.
                    if (Char.IsDigit(lineSegment[currentIndexOfLineSegment]))
                    {
                        activeCommand = HansCommands.T;
                        string resultedString = string.Empty;
                        isContinueReading = ProcessToolName(lineSegment, ref currentIndexOfLineSegment, out resultedString);
                        if (isContinueReading)
                        {
                            foreach (ToolInformation toolInfo in statusInformation.ToolList)
                            {
                                if (string.Equals(toolInfo.toolName, resultedString, StringComparison.OrdinalIgnoreCase))
                                {
                                    statusInformation.ActiveTool = toolInfo;
                                    foundToolFlag = true;
                                    // Every tool selection moves the dots that follow onto that
                                    // tool's layer, which is named after the SA layer when one is
                                    // active.
                                    SetActiveLayer(resultedString);
                                    break;
                                }
                            }
                            if (!foundToolFlag)
                            {
                                ToolInformation newToolInfo = new ToolInformation();
                                newToolInfo.toolName = resultedString;
                                statusInformation.ToolList.Add(newToolInfo);
                                statusInformation.ActiveTool = newToolInfo;
                                SetActiveLayer(resultedString);
                            }
                        }
                    }
                    else
                    {

                        // "TZ" records trailing-zero mode in the status info; the comparison is
                        // case-sensitive, and any other letter after the T is left to the main
                        // scan.
                        if (lineSegment[currentIndexOfLineSegment] == 'Z')
                        {
                            statusInformation.ZeroFormatMode = ZeroFormatMode.TrailingZero;
                            currentIndexOfLineSegment = currentIndexOfLineSegment + 1;
                        }
                    }
                }
            }
            return isContinueReading;
        }

        /// <summary>
        /// Handles an A followed by digits, as in "SA1": it switches to mode SA and opens a new
        /// layer named "SA" plus the digits; an A not followed by a digit is only stepped over.
        /// </summary>
        bool ProcessSACommand(string lineSegment, ref int currentIndexOfLineSegment)
        {
            bool isContinueReading = true;
            currentIndexOfLineSegment = currentIndexOfLineSegment + 1;
            if (lineSegment.Length > currentIndexOfLineSegment)
            {
                if (Char.IsDigit(lineSegment[currentIndexOfLineSegment]))
                {
                    activeCommand = HansCommands.SA;
                    string resultedString = string.Empty;
                    isContinueReading = ProcessLayerName(lineSegment, ref currentIndexOfLineSegment, out resultedString);
                    if (isContinueReading)
                    {
                        SetActiveSALayerName(resultedString);
                    }
                }
            }
            return isContinueReading;
        }

        /// <summary>
        /// Collects the run of '-', digits and '.' starting at currentIndex, moves the index past
        /// it and converts it; it returns true for any non-empty line, even when no digit was
        /// found, in which case the value is 0.
        /// </summary>
        bool ProcessFloatValue(string lineSegment, ref int currentIndex, ref float resultedFloatValue)
        {
            bool processStatus = false;
            stringBuilder.Clear();
            // Nothing is parsed for an empty line; the caller's value and index stay as they were
            // and false is returned.
            if (lineSegment != string.Empty)
            {
                int lengthOfFloatValue = 0;
                resultedFloatValue = 0.0F;
                for (int pos = currentIndex; pos < lineSegment.Length; ++pos)
                {
                    if (lineSegment[pos] == '-')
                    {
                        stringBuilder.Append('-');
                        lengthOfFloatValue++;
                    }
                    else if (Char.IsDigit(lineSegment[pos]) || lineSegment[pos] == '.')
                    {
                        stringBuilder.Append(lineSegment[pos]);
                        lengthOfFloatValue++;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                // The index stops on the first character that is not part of the number, such as
                // the 'Y' in "X100Y200", so the caller can check that character next.
                currentIndex = currentIndex + lengthOfFloatValue;
                resultedFloatValue = ConvertToZeroFormatMode(stringBuilder, lengthOfFloatValue);
                processStatus = true;
            }
            return processStatus;
        }

        /// <summary>
        /// Turns the collected characters into a float: a leading '-' is removed and applied
        /// afterwards, so "-12.5" gives -12.5, and an empty run gives 0.
        /// </summary>
        private float ConvertToZeroFormatMode(StringBuilder stringBuilder, int lengthOfFloatValue)
        {
            float resultedFloatValue = 0.0f;
            bool isNegative = false;
            if (lengthOfFloatValue != 0)
            {
                if (stringBuilder[0] == '-')
                {
                    isNegative = true;
                    stringBuilder.Remove(0, 1);
                    lengthOfFloatValue--;
                }
                // The invariant culture makes '.' the decimal separator whatever the machine's
                // locale; if parsing fails, for example on "1.2.3", TryParse leaves 0.
                float.TryParse(stringBuilder.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out resultedFloatValue);
                if (isNegative)
                {
                    resultedFloatValue = resultedFloatValue * -1;
                }
            }
            return resultedFloatValue;
        }

        /// <summary>
        /// Parses "X&lt;number&gt;" and, when a 'Y' follows right away, "Y&lt;number&gt;"; yValue
        /// stays float.MaxValue when there is no Y, which the callers treat as "Y not given".
        /// </summary>
        bool FindXY(string lineSegment, out float xValue, out float yValue, ref int currentIndexOfLineSegment)
        {
            xValue = 0.0f;
            yValue = float.MaxValue;
            currentIndexOfLineSegment = currentIndexOfLineSegment + 1;
            bool processstatus = ProcessFloatValue(lineSegment, ref currentIndexOfLineSegment, ref xValue);
            if (processstatus && lineSegment.Length > currentIndexOfLineSegment)
            {
                // Only an uppercase Y is taken here; any other character after the X value is left
                // for the main scan loop.
                if (lineSegment[currentIndexOfLineSegment] == 'Y')
                {
                    currentIndexOfLineSegment = currentIndexOfLineSegment + 1;
                    processstatus = ProcessFloatValue(lineSegment, ref currentIndexOfLineSegment, ref yValue);
                }
            }
            return processstatus;
        }

        /// <summary>
        /// Steps past the Y and parses the number after it; yValue is 0 if no digits follow.
        /// </summary>
        bool FindY(string lineSegment, out float yValue, ref int currentIndexOfLineSegment)
        {
            currentIndexOfLineSegment = currentIndexOfLineSegment + 1;
            yValue = 0.0f;
            return ProcessFloatValue(lineSegment, ref currentIndexOfLineSegment, ref yValue);
        }

        /// <summary>
        /// Builds a tool name from the digit run after the T, so "T01" gives "T01" and "T1" gives
        /// "T1"; the two count as different tools because the digits are kept as written.
        /// </summary>
        bool ProcessToolName(string lineSegment, ref int currentIndex, out string resultedStringValue)
        {
            bool processStatus = false;
            stringBuilder.Clear();
            resultedStringValue = string.Empty;
            if (lineSegment != string.Empty)
            {
                string signCharacter = "T";
                int lengthOfFloatValue = 0;
                for (int pos = currentIndex; pos < lineSegment.Length; ++pos)
                {
                    if (lineSegment[pos] == '-')
                    {
                        stringBuilder.Append('-');
                        lengthOfFloatValue++;
                    }
                    else if (Char.IsDigit(lineSegment[pos]) || lineSegment[pos] == '.')
                    {
                        stringBuilder.Append(lineSegment[pos]);
                        lengthOfFloatValue++;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                currentIndex = currentIndex + lengthOfFloatValue;
                // The returned name always starts with "T", even when no digits were found.
                resultedStringValue = signCharacter + stringBuilder.ToString();
                processStatus = true;
            }
            return processStatus;
        }

        /// <summary>
        /// Same scan as the tool-name parser, but it prefixes "SA", so the digits after "SA" in
        /// "SA2" give the layer name "SA2".
        /// </summary>
        bool ProcessLayerName(string lineSegment, ref int currentIndex, out string resultedStringValue)
        {
            bool processStatus = false;
            stringBuilder.Clear();
            resultedStringValue = string.Empty;
            if (lineSegment != string.Empty)
            {
                string signCharacter = "SA";
                int lengthOfFloatValue = 0;
                for (int pos = currentIndex; pos < lineSegment.Length; ++pos)
                {
                    if (lineSegment[pos] == '-')
                    {
                        stringBuilder.Append('-');
                        lengthOfFloatValue++;
                    }
                    else if (Char.IsDigit(lineSegment[pos]) || lineSegment[pos] == '.')
                    {
                        stringBuilder.Append(lineSegment[pos]);
                        lengthOfFloatValue++;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                currentIndex = currentIndex + lengthOfFloatValue;
                resultedStringValue = signCharacter + stringBuilder.ToString();
                processStatus = true;
            }
            return processStatus;
        }
        /// <summary>
        /// Selects the layer for a tool: an empty active layer is renamed and reused, otherwise a
        /// layer with that exact name is looked up, or a new one is created and added to the
        /// document.
        /// </summary>
        void SetActiveLayer(string toolId)
        {
            string layerName = GetLayerNameWithSALayerName(toolId);
            if (!string.IsNullOrEmpty(layerName))
            {
                bool layerFoundFlag = false;
                // Reusing an empty layer means that "SA1" followed by "T1" leaves one layer named
                // "SA1_T1" rather than an empty "SA1" and a separate tool layer.
                if (activeLayer != null && activeLayer.ShapeList.Count == 0)
                {
                    activeLayer.LayerName = layerName;
                    layerFoundFlag = true;
                }
                if (!layerFoundFlag)
                {
                    bool isLayerFound = false;
                    // This lookup is case-sensitive, unlike the name check in IsLayerNameExists.
                    foreach (IxtadorLayer layer in document.LayerList)
                    {
                        if (layer.LayerName == layerName)
                        {
                            activeLayer = layer;
                            isLayerFound = true;
                            break;
                        }
                    }
                    if (!isLayerFound)
                    {
                        activeLayer = new IxtadorLayer();
                        activeLayer.LayerName = layerName;
                        AddLayerToDocument(activeLayer);
                    }
                }
            }
        }

        /// <summary>
        /// Each SA command always adds a new layer and makes it active; the name is made unique
        /// first, and it also becomes the prefix for later tool layers.
        /// </summary>
        void SetActiveSALayerName(string saLayerName)
        {
            string layerName = GetDefaultLayerName(saLayerName);
            string updatedLayerName = GetUpdatedLayerName(layerName);

            activeLayer = new IxtadorLayer();
            activeLayer.LayerName = updatedLayerName;
            activeSALayerName = updatedLayerName;
            AddLayerToDocument(activeLayer);
        }

        /// <summary>
        /// Appends a counter until the name is free: if "SA1" exists it tries "SA11", then "SA12",
        /// and so on.
        /// </summary>
        string GetUpdatedLayerName(string layerName)
        {
            string updatedLayerName = layerName;
            int extraValue = 0;
            while (IsLayerNameExists(updatedLayerName))
            {
                extraValue++;
                updatedLayerName = layerName + extraValue.ToString();
            }
            return updatedLayerName;
        }

        /// <summary>
        /// Checks names without regard to case, and as a side effect makes the matching layer
        /// active; SetActiveSALayerName replaces the active layer right after its call.
        /// </summary>
        bool IsLayerNameExists(string layerName)
        {
            bool isLayerFound = false;
            foreach (IxtadorLayer layer in document.LayerList)
            {
                if (string.Equals(layer.LayerName, layerName, StringComparison.OrdinalIgnoreCase))
                {
                    activeLayer = layer;
                    isLayerFound = true;
                    break;
                }
            }
            return isLayerFound;
        }
        /// <summary>
        /// Scales the dot from scan bits to millimetres before adding it: with SCANBIT 10000,
        /// X25000 becomes 2.5. This relies on a SCANBIT line having been read earlier.
        /// </summary>
        void AddShape(IxtadorDot dot)
        {
            UpdateActiveLayer();
            if (activeLayer != null)
            {
                dot.X = dot.X / scanBitsPerMM;
                dot.Y = dot.Y / scanBitsPerMM;
                activeLayer.ShapeList.Add(dot as IxtadorShape);
            }
        }
        /// <summary>
        /// When no layer is active, the last layer of the document is reused, or a layer named "SA"
        /// is created if the document has none.
        /// </summary>
        void UpdateActiveLayer()
        {
            if (activeLayer == null)
            {
                if (document.LayerList.Count == 0)
                {
                    activeLayer = new IxtadorLayer();
                    activeLayer.LayerName = "SA";
                    AddLayerToDocument(activeLayer);
                }
                else
                    activeLayer = document.LayerList[document.LayerList.Count - 1];
            }
        }
        /// <summary>
        /// Centre values are divided by 1000, not by the SCANBIT value, so "CENTERX5000Y-2000"
        /// gives the active layer an offset of (5, -2).
        /// </summary>
        void UpdateLayerCenterPoint()
        {
            UpdateActiveLayer();
            if (activeLayer != null)
            {
                activeLayer.OffsetX = statusInformation.CenterX / 1000;
                activeLayer.OffsetY = statusInformation.CenterY / 1000;
            }
        }

        /// <summary>
        /// Returns its input unchanged; SA layer names are used as parsed.
        /// </summary>
        string GetDefaultLayerName(string toolName)
        {
            string t = toolName;
            return t;
        }

        /// <summary>
        /// Prefixes the tool name with the current SA layer name and an underscore when one is set;
        /// otherwise it returns the tool name itself.
        /// </summary>
        string GetLayerNameWithSALayerName(string toolName)
        {
            string layerName = toolName;
            if (!string.IsNullOrEmpty(activeSALayerName))
            {
                layerName = activeSALayerName + "_" + toolName;
            }
            return layerName;
        }

        /// <summary>
        /// Each new layer takes the centre offset in force when it is added, divided by 1000 as in
        /// UpdateLayerCenterPoint.
        /// </summary>
        void AddLayerToDocument(IxtadorLayer activeLayer)
        {
            if (activeLayer != null)
            {
                activeLayer.OffsetX = statusInformation.CenterX / 1000;
                activeLayer.OffsetY = statusInformation.CenterY / 1000;
                document.LayerList.Add(activeLayer);
            }
        }
        #endregion

        #region IDisposable Members interface implementation
        /// <summary>
        /// Releases the reader and tells the garbage collector that the finalizer need not run.
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The reader is only disposed on the Dispose() path; the finalizer path just marks the
        /// object as disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!isDisposed && disposing)
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
            isDisposed = true;
        }
        #endregion

        #region Destructor

        // use C# destructor syntax for finalization code.
        ~HansDrillFileReader()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal for readability and maintainability.
            Dispose(false);
        }
        #endregion

        #region IComparer Members interface implementation
        /// <summary>
        /// Both arguments are cast to ToolInformation; it returns 1 when the tool names match
        /// without regard to case and 0 otherwise.
        /// </summary>
        public int Compare(object obj1, Object obj2)
        {
            ToolInformation temp1 = (ToolInformation)obj2;
            if (string.Equals(((ToolInformation)obj1).toolName, temp1.toolName, StringComparison.OrdinalIgnoreCase))
            {
                return 1;
            }
            return 0;
        }
        #endregion

        #region IDrillFileReader Members interface implementation
        /// <summary>
        /// Empty hooks: nothing is done here before or after processing.
        /// </summary>
        public void OnAfterPreprocessedData()
        {
        }

        public void OnAfterPostProcessedData()
        {
        }

        /// <summary>
        /// Entry point for the framework; the result of ProcessReadFile is discarded, so callers
        /// see failures only as exceptions or entries in the error information.
        /// </summary>
        public void ReadFile()
        {
            ProcessReadFile();
        }

        public void SetErrorInformation(ErrorInformationEventArgs eventArg)
        {
            errorInformation = eventArg;
        }

        /// <summary>
        /// Setting this to true while a file is read stops the loop after the current line and
        /// reports a format error.
        /// </summary>
        public void SetTerminateReading(bool terminate)
        {
            terminateFileReading = terminate;
        }

        /// <summary>
        /// Besides storing the document, it sets millimetre units and removes all existing layers,
        /// so the document holds only what the next read produces.
        /// </summary>
        public void SetDocument(ShapeDocument document)
        {
            this.document = document;
            if (this.document != null)
            {
                this.document.Units = new Unit(UnitType.Millimeters);
                this.document.LayerList.Clear();
            }
        }

        /// <summary>
        /// The reader must be set before ReadFile; it is closed at the end of a normal read.
        /// </summary>
        public void SetReader(StreamReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Optional; with a context, cancellation is checked once per line in ReadSAFile.
        /// </summary>
        public void SetReaderAsyncContext(FileReaderAsyncContext context)
        {
            readerAsyncContext = context;
        }
        #endregion
    }
}
