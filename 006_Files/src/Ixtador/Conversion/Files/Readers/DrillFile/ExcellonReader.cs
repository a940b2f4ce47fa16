/*
 * Parses an Excellon-style drill and route program from a StreamReader into a ShapeDocument,
 * adding one dot shape for each drilled hit. ReadFile runs ReadDocument, which adds a layer and
 * calls ReadLines. That loop fetches normalized lines with ReadNextLine and hands each one to
 * ParseLine, which passes each command letter to its Parse method. All parse methods share one
 * cursor, _charIndex, passed by ref, and together they change the reader mode, header state, file
 * format and the ExcellonStatusInfo that holds units, zero suppression, tools and position.
 * SetDocument and SetReader must be called before ReadFile; an async context, when set, allows
 * cancelling between lines.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.DrillFile
{
    /// <summary>
    /// Implements IComparer only to test two ToolInformation values for an equal ToolId, and
    /// IDisposable to release the StreamReader handed in through SetReader. One instance holds the
    /// parse state for a single file: nothing shown resets the mode, header state, tools or
    /// position between ReadFile calls, so each file needs a new reader.
    /// </summary>
    public sealed class ExcellonReader : DrillFileReaderBase, IComparer, IDisposable
    {
        #region Private

        /// <summary>
        /// Source of lines, supplied by SetReader. ReadDocument closes it after a normal parse and
        /// Dispose disposes it.
        /// </summary>
        private StreamReader _reader;

        /// <summary>
        /// Stop flag for the line loop. ReadLines raises it before looping and ProcessLine lowers
        /// it for every line, so after the loop it is still raised only if no line reached
        /// ProcessLine. ExecuteGCode also raises it just before throwing.
        /// </summary>
        private bool _isTerminateReading;

        /// <summary>
        /// Target of the parse; ReadDocument throws FileReadingException when this is null.
        /// </summary>
        private ShapeDocument _document;

        /// <summary>
        /// Optional. When present, its IsCanceled ends the line loop before the next line is
        /// parsed.
        /// </summary>
        private FileReaderAsyncContext _fileReaderContext;

        /// <summary>
        /// Receives the message that ReadLines records when the loop ends with the stop flag still
        /// raised, so it must be set before ReadFile whenever that can happen.
        /// </summary>
        private ErrorInformationEventArgs _errorInfoEa;

        /// <summary>
        /// Machine state shared by all parse methods: units, zero suppression, drill or route
        /// format, coordinate mode, the tool list with its current tool, and the current X/Y
        /// position.
        /// </summary>
        private ExcellonStatusInfo _statusInfo;

        /// <summary>
        /// Starts as Header. A '%' or M95 moves it to Body and M48 moves it back. While it is
        /// Header, ExecuteGCode accepts only G90 and G91.
        /// </summary>
        private HeaderState _headerState;
        private ReaderMode _readerMode;
        private float _arcValue;
        /// <summary>
        /// Set by the F format token and starts as Format2. Format1 enables the M27 and M70 modes,
        /// the drill format for G81, and the end-of-program X/Y branch.
        /// </summary>
        private global::CoordinateMode _fileFormat;
        /// <summary>
        /// Position of the underlying stream after the latest ReadLine. StreamReader reads ahead in
        /// blocks, so this is the stream's position, not the end offset of the line just read.
        /// </summary>
        private long _streamPosition;
        /// <summary>
        /// Cursor into the current line. ReadNextLine resets it to 0, and each Parse method
        /// advances it through its ref parameter.
        /// </summary>
        private int _charIndex;
        /// <summary>
        /// Scratch buffer reused by ParseG, ParseM and ReadNumber; each clears it before use, and
        /// ConvertNumber edits the collected text in place.
        /// </summary>
        private readonly StringBuilder _buffer;

        /// <summary>
        /// Dispose guard, so the reader is released at most once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Adds a fresh layer to the document, parses every line, then closes the reader when
        /// ReadLines returns normally. A FileReadingException from ReadLines is rethrown unchanged;
        /// on that path the reader is not closed here and is released only through Dispose.
        /// </summary>
        private bool ReadDocument()
        {
            bool flag = false;
            bool flag2 = false;
            if (_document != null)
            {
                // Parsed dots go to LayerList[0], which is this new layer only when the document
                // starts with no layers.
                IxtadorLayer ixtadorLayer = new IxtadorLayer();
                // The layer name comes from the embedded string table.
                ixtadorLayer.LayerName = EmbeddedStrings.DecodeString(-668379723);
                _document.LayerList.Add(ixtadorLayer);
                try
                {
                    ReadLines();
                    // A cancelled context also stops ReadLines before the next line is parsed;
                    // this check runs after the loop has ended.
                    if (_fileReaderContext != null && _fileReaderContext.IsCanceled)
                    {
                        flag = false;
                    }

                    if (!flag2)
                    {
                        flag = true;
                    }
                }
                catch (FileReadingException)
                {
                    throw;
                }
            }
            else
            {
                // A missing document is reported before any line is read, so the reader stays open
                // on this path.
                throw new FileReadingException(EmbeddedStrings.DecodeString(-668379801));
            }

            if (_reader != null)
            {
                _reader.Close();
            }

            return flag;
        }

        /// <summary>
        /// Runs the line loop: fetch a line, stop on end of stream, the end token or cancellation,
        /// parse the line, then test the stop flag.
        /// </summary>
        private void ReadLines()
        {
            string text = string.Empty;
            // Raised before the loop so it is still set afterwards when the loop ends before any
            // line reaches ProcessLine, for example on an empty stream or a first line equal to
            // the end token.
            _isTerminateReading = true;
            while (true)
            {
                text = ReadNextLine();
                // Stops at end of stream (null) or at a line equal to the embedded end token,
                // which is itself not parsed. The comparison uses the text after ReadNextLine has
                // trimmed it and removed its tokens.
                if (text == EmbeddedStrings.DecodeString(-668379742) || text == null)
                {
                    break;
                }

                if (_fileReaderContext != null && _fileReaderContext.IsCanceled)
                {
                    break;
                }

                ProcessLine(text);
                // ProcessLine clears the flag, so this breaks only if something raised it again
                // while the line was parsed.
                if (_isTerminateReading)
                {
                    break;
                }
            }

            if (_isTerminateReading)
            {
                // Records the same resource message that ExecuteGCode throws with when it rejects
                // a G code in the header.
                _errorInfoEa.ErrorInformation.Add(ResourceStrings.GetString10());
            }
        }

        /// <summary>
        /// Reads one line, resets the cursor and normalizes the text; returns null at end of
        /// stream.
        /// </summary>
        private string ReadNextLine()
        {
            string text = string.Empty;
            // Each line is parsed from its first character; without this reset the next line would
            // start where the previous one stopped.
            _charIndex = 0;
            try
            {
                text = _reader.ReadLine();
                _streamPosition = _reader.BaseStream.Position;
                bool flag = text != null;
                if (flag)
                {
                    // Trim removes outer whitespace, then two embedded tokens are removed anywhere
                    // in the line, so the parse methods never see them.
                    text = text.Trim();
                    text = text.Replace(EmbeddedStrings.DecodeString(-668377155), string.Empty).Replace(EmbeddedStrings.DecodeString(-668379748), string.Empty);
                }
            }
            catch (Exception)
            {
                // I/O errors reach ReadFile's caller unchanged.
                throw;
            }

            return text;
        }

        /// <summary>
        /// Clears the stop flag before parsing, so a line that parses without raising it again lets
        /// ReadLines continue.
        /// </summary>
        private void ProcessLine(string str)
        {
            _isTerminateReading = false;
            ParseLine(str);
        }

        /// <summary>
        /// Walks the line with _charIndex and sends each command letter to its Parse method. Every
        /// handler must advance the cursor by at least one character, or this loop never ends. The
        /// return value reflects only the last handler that ran.
        /// </summary>
        private bool ParseLine(string str)
        {
            bool result = true;
            if (str.Length > 0)
            {
                while (_charIndex < str.Length)
                {
                    // Uppercased for the switch only; the handlers still compare the original
                    // characters.
                    char c = char.ToUpper(str[_charIndex]);
                    if (c != '%')
                    {
                        switch (c)
                        {
                            // A semicolon starts a comment: moving the cursor to the end drops the
                            // rest of the line.
                            case ';':
                                _charIndex = str.Length;
                                continue;
                            // These letters are recognized but ignored. They fall through to the
                            // single-character skip below, and so do the digits after them, one at
                            // a time.
                            case 'B':
                            case 'D':
                            case 'E':
                            case 'H':
                            case 'K':
                            case 'N':
                            case 'O':
                            case 'Q':
                            case 'S':
                            case 'U':
                            case 'V':
                            case 'W':
                                break;
                            case 'A':
                                result = ParseA(str, ref _charIndex);
                                continue;
                            case 'C':
                                result = ParseC(str, ref _charIndex);
                                continue;
                            case 'F':
                                result = ParseF(str, ref _charIndex);
                                continue;
                            case 'G':
                                result = ParseG(str, ref _charIndex);
                                continue;
                            case 'I':
                                result = ParseI(str, ref _charIndex);
                                continue;
                            case 'J':
                                result = ParseJ(str, ref _charIndex);
                                continue;
                            case 'L':
                                result = ParseL(str, ref _charIndex);
                                continue;
                            case 'M':
                                result = ParseM(str, ref _charIndex);
                                continue;
                            case 'P':
                                result = ParseP(str, ref _charIndex);
                                continue;
                            case 'R':
                                result = ParseR(str, ref _charIndex);
                                continue;
                            case 'T':
                                result = ParseT(str, ref _charIndex);
                                continue;
                            case 'X':
                                result = ParseX(str, ref _charIndex);
                                continue;
                            case 'Y':
                                result = ParseY(str, ref _charIndex);
                                continue;
                            case 'Z':
                                result = ParseZ(str, ref _charIndex);
                                continue;
                            // Digits, signs and unknown characters are skipped one at a time, so a
                            // value after an ignored letter, such as the 20 in 'S20', is passed
                            // over digit by digit.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        result = ParsePercent(str, ref _charIndex);
                        continue;
                    }

                    _charIndex++;
                }
            }

            return result;
        }

        /// <summary>
        /// C followed by a digit, while a tool is selected, sets the current tool's
        /// ToolCircumference. The changed tool is stored as the current tool and also replaces the
        /// list entry with the same ToolId, so the list and the current tool agree. Example: 'T1'
        /// then 'C0.035' gives 0.035, because a number containing '.' is parsed as written.
        /// </summary>
        private bool ParseC(string text, ref int startIndex)
        {
            bool result = true;
            startIndex++;
            float param = 0f;
            if (_readerMode == ReaderMode.ToolSelected)
            {
                // Requiring at least one tool means there is a current tool to update. Without a
                // digit, only the letter is consumed.
                bool flag = _statusInfo.GetTools().Count > 0 && char.IsDigit(text[startIndex]);
                if (flag)
                {
                    result = ReadNumber(text, ref startIndex, ref param);
                    if (result)
                    {
                        ToolInformation toolInformation = _statusInfo.GetCurrentTool();
                        toolInformation.ToolCircumference = param;
                        _statusInfo.SetCurrentTool(toolInformation);
                        foreach (ToolInformation toolInformation2 in _statusInfo.GetTools())
                        {
                            // Compare returns 1 only for an equal ToolId; the loop breaks at the
                            // first match, so only one entry is replaced.
                            if (Compare(toolInformation, toolInformation2) == 1)
                            {
                                int index = _statusInfo.GetTools().IndexOf(toolInformation2);
                                _statusInfo.GetTools()[index] = toolInformation;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sets PatternRepeat and consumes only the letter; ParseLine then skips any digits after
        /// P, so no repeat count is read here.
        /// </summary>
        private bool ParseP(string text, ref int startIndex)
        {
            bool result = true;
            _readerMode = ReaderMode.PatternRepeat;
            startIndex++;
            return result;
        }

        /// <summary>
        /// Sets StepRepeat and consumes only the letter; the digits after R are skipped by
        /// ParseLine.
        /// </summary>
        private bool ParseR(string text, ref int startIndex)
        {
            bool result = true;
            _readerMode = ReaderMode.StepRepeat;
            startIndex++;
            return result;
        }

        /// <summary>
        /// 'LZ' selects leading-zero suppression. For example, the header 'INCH,LZ' reaches here at
        /// 'L' after ParseI has skipped the comma. An L not followed by Z consumes only the L.
        /// </summary>
        private bool ParseL(string text, ref int startIndex)
        {
            bool result = true;
            startIndex++;
            bool flag = text.Length > startIndex;
            if (flag)
            {
                char c = text[startIndex];
                bool flag2 = c == 'Z';
                if (flag2)
                {
                    _statusInfo.SetZeroSuppression(ZeroSuppression.LeadingZeros);
                    startIndex++;
                }
            }

            return result;
        }

        /// <summary>
        /// In any arc or circle mode, A switches to ArcRadius and reads the radius into _arcValue.
        /// ArcRadius persists, so an A on a later line also reads a value; in other modes only the
        /// letter is consumed.
        /// </summary>
        private bool ParseA(string text, ref int startIndex)
        {
            bool result = true;
            _arcValue = 0f;
            bool flag = _readerMode == ReaderMode.ClockwiseArc || _readerMode == ReaderMode.CounterClockwiseArc || _readerMode == ReaderMode.ClockwiseCircle || _readerMode == ReaderMode.CounterClockwiseCircle;
            if (flag)
            {
                _readerMode = ReaderMode.ArcRadius;
            }

            startIndex++;
            bool flag2 = _readerMode == ReaderMode.ArcRadius;
            if (flag2)
            {
                result = ReadNumber(text, ref startIndex, ref _arcValue);
            }

            return result;
        }

        /// <summary>
        /// Reads a one- or two-digit G number right after the letter and hands it to ExecuteGCode.
        /// 'G05' reads 5, and 'G1X…' reads 1 and leaves the cursor at X. A third digit, as in
        /// 'G123', is left for ParseLine to skip. Returns false when G is the last character or is
        /// not followed by a digit.
        /// </summary>
        private bool ParseG(string text, ref int startIndex)
        {
            bool result = false;
            int startIndex2 = 0;
            startIndex++;
            bool flag = text.Length > startIndex;
            if (flag)
            {
                bool flag2 = char.IsDigit(text[startIndex]);
                if (flag2)
                {
                    bool flag3 = text.Length > startIndex + 1;
                    if (flag3)
                    {
                        bool flag4 = char.IsDigit(text[startIndex + 1]);
                        if (flag4)
                        {
                            _buffer.Clear();
                            _buffer.Append(text[startIndex]);
                            _buffer.Append(text[startIndex + 1]);
                            // char.IsDigit also accepts non-ASCII decimal digits, which
                            // int.TryParse rejects, so the result can be false here and
                            // ExecuteGCode is then not called.
                            result = int.TryParse(_buffer.ToString(), out startIndex2);
                            _buffer.Clear();
                            startIndex += 2;
                        }
                        else
                        {
                            result = int.TryParse(text[startIndex].ToString(), out startIndex2);
                            startIndex++;
                        }
                    }
                    else
                    {
                        result = int.TryParse(text[startIndex].ToString(), out startIndex2);
                        startIndex++;
                    }

                    bool flag5 = result;
                    if (flag5)
                    {
                        result = ExecuteGCode(startIndex2, text, ref startIndex);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the M number the same way as ParseG and hands it to ExecuteMCode. A non-digit
        /// after M is checked for 'ETRIC', so 'METRIC' sets metric units. 'METRIC,TZ' then
        /// continues at T, which ParseT turns into trailing-zero suppression. Unlike ParseG, the
        /// result stays true when M is not followed by a digit.
        /// </summary>
        private bool ParseM(string text, ref int startIndex)
        {
            bool result = true;
            _buffer.Clear();
            int startIndex2 = 0;
            startIndex++;
            bool flag = text.Length > startIndex;
            if (flag)
            {
                bool flag2 = char.IsDigit(text[startIndex]);
                if (flag2)
                {
                    bool flag3 = text.Length > startIndex + 1;
                    if (flag3)
                    {
                        bool flag4 = char.IsDigit(text[startIndex + 1]);
                        if (flag4)
                        {
                            _buffer.Clear();
                            _buffer.Append(text[startIndex]);
                            _buffer.Append(text[startIndex + 1]);
                            result = int.TryParse(_buffer.ToString(), out startIndex2);
                            _buffer.Clear();
                            startIndex += 2;
                        }
                        else
                        {
                            result = int.TryParse(text[startIndex].ToString(), out startIndex2);
                            startIndex++;
                        }
                    }
                    else
                    {
                        result = int.TryParse(text[startIndex].ToString(), out startIndex2);
                        startIndex++;
                    }

                    bool flag5 = result;
                    if (flag5)
                    {
                        result = ExecuteMCode(startIndex2, text, ref startIndex);
                    }
                }
                else
                {
                    // The whole of 'ETRIC' must lie inside the line before its five characters are
                    // compared.
                    bool flag6 = text.Length >= startIndex + 5 && text[startIndex] == 'E' && text[startIndex + 1] == 'T' && text[startIndex + 2] == 'R' && text[startIndex + 3] == 'I' && text[startIndex + 4] == 'C';
                    if (flag6)
                    {
                        startIndex += 5;
                        _statusInfo.SetUnits(MeasurementUnit.Metric);
                        // One comma after the keyword is consumed, so the next option letter is
                        // parsed directly.
                        bool flag7 = text.Length > startIndex && text[startIndex] == ',';
                        if (flag7)
                        {
                            startIndex++;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads X and an optional Y directly after it, then updates the position in a way chosen
        /// by the format and mode. Only drill format with a selected tool creates a shape: a dot at
        /// the new position. When no Y follows, y stays float.MaxValue, which the branches that
        /// test for it treat as 'leave Y unchanged'.
        /// </summary>
        private bool ParseX(string text, ref int startIndex)
        {
            float x = 0f;
            float y = 0f;
            bool result = true;
            // Example with inch units and leading-zero suppression: 'X123456Y7890' gives x =
            // 1234.56 (a point after the fourth digit) and y = 7890 (exactly four digits, kept as
            // an integer), and a dot is added at the moved position.
            if (_statusInfo.GetDrillFormat() == DrillFormat.Drill && _readerMode == ReaderMode.ToolSelected)
            {
                result = ReadXY(text, ref x, ref y, ref startIndex);
                if (result)
                {
                    // A new dot is created for each hit, so repeated coordinates give duplicate
                    // dots.
                    IxtadorDot dot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                    _statusInfo.MovePositionX(x);
                    if (y != float.MaxValue)
                    {
                        _statusInfo.MovePositionY(y);
                    }

                    dot.X = _statusInfo.GetPositionX();
                    dot.Y = _statusInfo.GetPositionY();
                    _document.LayerList[0].ShapeList.Add(dot);
                }
            }
            else if (_statusInfo.GetDrillFormat() == DrillFormat.Route)
            {
                switch (_readerMode)
                {
                    case ReaderMode.RouteMode:
                    case ReaderMode.LinearMove:
                    case ReaderMode.ClockwiseArc:
                    case ReaderMode.CounterClockwiseArc:
                    case ReaderMode.ArcRadius:
                        result = ReadXY(text, ref x, ref y, ref startIndex);
                        if (result)
                        {
                            _statusInfo.MovePositionX(x);
                            if (y != float.MaxValue)
                            {
                                _statusInfo.MovePositionY(y);
                            }
                        }

                        break;
                    default:
                        startIndex++;
                        break;
                }
            }
            else if (_readerMode == ReaderMode.ZeroSet)
            {
                result = ReadXY(text, ref x, ref y, ref startIndex);
                if (result)
                {
                    _statusInfo.MovePositionX(_statusInfo.GetPositionX() + x);
                    if (y != float.MaxValue)
                    {
                        _statusInfo.MovePositionY(_statusInfo.GetPositionY() + y);
                    }
                }
            }
            else if (_readerMode == ReaderMode.EndOfProgram && _fileFormat == global::CoordinateMode.Format1)
            {
                result = ReadXY(text, ref x, ref y, ref startIndex);
                if (result)
                {
                    CoordinateMode coordinateMode = _statusInfo.GetCoordinateMode();
                    _statusInfo.SetCoordinateMode(CoordinateMode.Absolute);
                    _statusInfo.MovePositionX(x);
                    _statusInfo.MovePositionY(y);
                    _statusInfo.SetCoordinateMode(coordinateMode);
                }
            }
            else if (_readerMode == ReaderMode.StopForInspection || _readerMode == ReaderMode.RewindAndStop)
            {
                result = ReadXY(text, ref x, ref y, ref startIndex);
                if (result)
                {
                    CoordinateMode coordinateMode = _statusInfo.GetCoordinateMode();
                    _statusInfo.SetCoordinateMode(CoordinateMode.Absolute);
                    _statusInfo.MovePositionX(x);
                    _statusInfo.MovePositionY(y);
                    _statusInfo.SetCoordinateMode(coordinateMode);
                }
            }
            else if (_readerMode == ReaderMode.ZIncremental || _readerMode == ReaderMode.ZOffsetCorrection)
            {
                result = ReadXY(text, ref x, ref y, ref startIndex);
                if (result)
                {
                    _statusInfo.MovePositionX(_statusInfo.GetPositionX() + x);
                    if (y != float.MaxValue)
                    {
                        _statusInfo.MovePositionY(_statusInfo.GetPositionY() + y);
                    }
                }
            }
            else if (_readerMode == ReaderMode.AbsolutePosition)
            {
                result = ReadXY(text, ref x, ref y, ref startIndex);
                if (result)
                {
                    _statusInfo.MovePositionX(x);
                    if (y != float.MaxValue)
                    {
                        _statusInfo.MovePositionY(y);
                    }
                }
            }
            else
            {
                // In every other mode only the letter is consumed.
                startIndex++;
            }

            return result;
        }

        /// <summary>
        /// Handles a Y at the start of a command, that is, one not already consumed by ReadXY after
        /// an X; 'Y0250' alone keeps X and moves Y. Mirrors ParseX, except that the ZIncremental,
        /// ZOffsetCorrection and AbsolutePosition modes fall to the else branch and consume only
        /// the letter.
        /// </summary>
        private bool ParseY(string text, ref int startIndex)
        {
            float y = 0f;
            bool result = true;
            if (_statusInfo.GetDrillFormat() == DrillFormat.Drill && _readerMode == ReaderMode.ToolSelected)
            {
                result = ReadY(text, ref y, ref startIndex);
                if (result)
                {
                    // In drill format a lone Y also drills: the dot goes at the stored X and the
                    // new Y.
                    IxtadorDot dot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                    _statusInfo.MovePositionY(y);
                    dot.X = _statusInfo.GetPositionX();
                    dot.Y = _statusInfo.GetPositionY();
                    _document.LayerList[0].ShapeList.Add(dot);
                }
            }
            else if (_statusInfo.GetDrillFormat() == DrillFormat.Route)
            {
                switch (_readerMode)
                {
                    case ReaderMode.RouteMode:
                    case ReaderMode.LinearMove:
                    case ReaderMode.ClockwiseArc:
                    case ReaderMode.CounterClockwiseArc:
                    case ReaderMode.ArcRadius:
                        result = ReadY(text, ref y, ref startIndex);
                        if (result)
                        {
                            _statusInfo.MovePositionY(y);
                        }

                        break;
                    default:
                        startIndex++;
                        break;
                }
            }
            else if (_readerMode == ReaderMode.ZeroSet)
            {
                result = ReadY(text, ref y, ref startIndex);
                if (result)
                {
                    _statusInfo.MovePositionY(_statusInfo.GetPositionY() + y);
                }
            }
            else if (_readerMode == ReaderMode.EndOfProgram && _fileFormat == global::CoordinateMode.Format1)
            {
                result = ReadY(text, ref y, ref startIndex);
                if (result)
                {
                    CoordinateMode coordinateMode = _statusInfo.GetCoordinateMode();
                    _statusInfo.SetCoordinateMode(CoordinateMode.Absolute);
                    _statusInfo.MovePositionY(y);
                    _statusInfo.SetCoordinateMode(coordinateMode);
                }
            }
            else if (_readerMode == ReaderMode.StopForInspection || _readerMode == ReaderMode.RewindAndStop)
            {
                result = ReadY(text, ref y, ref startIndex);
                if (result)
                {
                    CoordinateMode coordinateMode = _statusInfo.GetCoordinateMode();
                    _statusInfo.SetCoordinateMode(CoordinateMode.Absolute);
                    _statusInfo.MovePositionY(y);
                    _statusInfo.SetCoordinateMode(coordinateMode);
                }
            }
            else
            {
                startIndex++;
            }

            return result;
        }

        private bool ParseI(string text, ref int startIndex)
        {
            bool result = true;
            _arcValue = 0f;
            bool flag = text.Length > startIndex + 3;
            if (flag)
            {
                bool flag2 = text[startIndex + 1] == 'N' && text[startIndex + 2] == 'C' && text[startIndex + 3] == 'H';
                if (flag2)
                {
                    startIndex += 4;
                    _statusInfo.SetUnits(MeasurementUnit.Inch);
                    _readerMode = ReaderMode.InchHeader;
                    bool flag3 = text.Length > startIndex;
                    if (flag3)
                    {
                        char c = text[startIndex];
                        bool flag4 = c == ',';
                        if (flag4)
                        {
                            startIndex++;
                        }
                    }
                }
                else
                {
                    bool flag5 = _readerMode == ReaderMode.ClockwiseArc || _readerMode == ReaderMode.CounterClockwiseArc || _readerMode == ReaderMode.ClockwiseCircle || _readerMode == ReaderMode.CounterClockwiseCircle || _readerMode == ReaderMode.ArcCenterJ;
                    if (flag5)
                    {
                        _readerMode = ReaderMode.ArcCenterI;
                        startIndex++;
                        result = ReadNumber(text, ref startIndex, ref _arcValue);
                    }
                    else
                    {
                        startIndex++;
                    }
                }
            }
            else
            {
                bool flag6 = _readerMode == ReaderMode.ClockwiseArc || _readerMode == ReaderMode.CounterClockwiseArc || _readerMode == ReaderMode.ClockwiseCircle || _readerMode == ReaderMode.CounterClockwiseCircle || _readerMode == ReaderMode.ArcCenterJ;
                if (flag6)
                {
                    _readerMode = ReaderMode.ArcCenterI;
                    result = ReadNumber(text, ref startIndex, ref _arcValue);
                    startIndex++;
                }
                else
                {
                    startIndex++;
                }
            }

            return result;
        }

        /// <summary>
        /// Counterpart of ParseI for J. In an arc or circle mode or after I, it switches to
        /// ArcCenterJ and reads into the same _arcValue, so after 'I…J…' only the J value remains.
        /// ArcCenterJ persists, so a later J reads again.
        /// </summary>
        private bool ParseJ(string text, ref int startIndex)
        {
            bool result = true;
            bool flag = _readerMode == ReaderMode.ClockwiseArc || _readerMode == ReaderMode.CounterClockwiseArc || _readerMode == ReaderMode.ClockwiseCircle || _readerMode == ReaderMode.CounterClockwiseCircle || _readerMode == ReaderMode.ArcCenterI;
            if (flag)
            {
                _readerMode = ReaderMode.ArcCenterJ;
            }

            startIndex++;
            bool flag2 = _readerMode == ReaderMode.ArcCenterJ;
            if (flag2)
            {
                result = ReadNumber(text, ref startIndex, ref _arcValue);
            }

            return result;
        }

        /// <summary>
        /// T followed by digits selects a tool, creating and registering it if its number is new. T
        /// followed by 'Z' sets trailing-zero suppression instead. The tool number is read as
        /// written, without the current unit and zero rules.
        /// </summary>
        private bool ParseT(string text, ref int startIndex)
        {
            bool result = true;
            float num2 = 0f;
            bool flag = false;
            startIndex++;
            bool flag2 = text.Length > startIndex;
            if (flag2)
            {
                bool flag3 = char.IsDigit(text[startIndex]);
                if (flag3)
                {
                    _readerMode = ReaderMode.ToolSelected;
                    int toolStart = startIndex;
                    // ReadNumber is used to advance the cursor over the digits; its converted
                    // value is replaced by the raw text parsed below. With inch units and
                    // leading-zero rules, 'T1' would otherwise become 1000.
                    result = ReadNumber(text, ref startIndex, ref num2);
                    if (result)
                    {
                        float.TryParse(text.Substring(toolStart, startIndex - toolStart), NumberStyles.Float, CultureInfo.InvariantCulture, out num2);
                        foreach (ToolInformation current in _statusInfo.GetTools())
                        {
                            // The first tool whose ToolId equals the number becomes the current
                            // tool.
                            bool flag4 = current.ToolId == num2;
                            if (flag4)
                            {
                                _statusInfo.SetCurrentTool(current);
                                flag = true;
                                break;
                            }
                        }

                        bool flag5 = !flag;
                        if (flag5)
                        {
                            // A new tool number is appended with only ToolId set; later C, F and Z
                            // values fill the other fields.
                            ToolInformation toolInformation = default(ToolInformation);
                            toolInformation.ToolId = (int)num2;
                            _statusInfo.GetTools().Add(toolInformation);
                            _statusInfo.SetCurrentTool(toolInformation);
                        }
                    }
                }
                else
                {
                    bool flag6 = text[startIndex] == 'Z';
                    if (flag6)
                    {
                        _statusInfo.SetZeroSuppression(ZeroSuppression.TrailingZeros);
                        startIndex++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// '%' ends the header; in the body it is consumed with no other effect.
        /// </summary>
        private bool ParsePercent(string text, ref int startIndex)
        {
            bool result = true;
            startIndex++;
            bool flag = _headerState == HeaderState.Header;
            if (flag)
            {
                _headerState = HeaderState.Body;
            }

            return result;
        }

        /// <summary>
        /// F has two meanings. When the four characters after F equal an embedded token and a digit
        /// follows right after them, the number picks the file format: 1 gives Format1, any other
        /// value Format2. Otherwise F with a digit is a value read under leading-zero rules: in
        /// route format it becomes the scale, and in drill format with a selected tool it becomes
        /// the tool's SpindleFeedRate.
        /// </summary>
        private bool ParseF(string text, ref int startIndex)
        {
            bool result = true;
            float param = 0f;
            // Ensures the four characters after F exist before GetSubstring reads them.
            bool flag = text.Length > startIndex + 4;
            if (flag)
            {
                bool flag2 = GetSubstring(text, startIndex + 1, 4) == EmbeddedStrings.DecodeString(-668379756);
                if (flag2)
                {
                    float num2 = 0f;
                    startIndex += 4;
                    // startIndex now points at the token's last character, so startIndex + 1 is
                    // the first character after it.
                    bool flag3 = text.Length > 5 && char.IsDigit(text[startIndex + 1]);
                    if (flag3)
                    {
                        startIndex++;
                        result = ReadNumber(text, ref startIndex, ref num2);
                        bool flag4 = !result;
                        if (!flag4)
                        {
                            bool flag5 = num2 == 1f;
                            if (flag5)
                            {
                                _fileFormat = global::CoordinateMode.Format1;
                            }
                            else
                            {
                                _fileFormat = global::CoordinateMode.Format2;
                            }
                        }
                    }

                    // Returns even when no digit follows the token; the cursor is left on the
                    // token's last character, which ParseLine then skips.
                    return result;
                }
            }

            bool flag6 = text.Length > startIndex + 1 && char.IsDigit(text[startIndex + 1]);
            if (flag6)
            {
                startIndex++;
                ZeroSuppression zeroSuppression = _statusInfo.GetZeroSuppression();
                // With units set, forcing leading-zero rules makes 'F12345' read as 1234.5 and
                // 'F12' as 1200, whatever suppression the file declared.
                _statusInfo.SetZeroSuppression(ZeroSuppression.LeadingZeros);
                if (_statusInfo.GetDrillFormat() == DrillFormat.Route)
                {
                    result = ReadNumber(text, ref startIndex, ref param);
                    if (result)
                    {
                        _statusInfo.SetScale(param);
                    }
                }
                else
                {
                    bool flag7 = _readerMode == ReaderMode.ToolSelected && _statusInfo.GetTools().Count > 0 && char.IsDigit(text[startIndex]);
                    if (flag7)
                    {
                        float param2 = 0f;
                        result = ReadNumber(text, ref startIndex, ref param2);
                        bool flag8 = result;
                        if (flag8)
                        {
                            // As in ParseC, the changed tool is written back both as the current
                            // tool and into the list entry with the same ToolId.
                            ToolInformation toolInformation = _statusInfo.GetCurrentTool();
                            toolInformation.SpindleFeedRate = param2;
                            _statusInfo.SetCurrentTool(toolInformation);
                            foreach (ToolInformation toolInformation2 in _statusInfo.GetTools())
                            {
                                bool flag9 = Compare(toolInformation, toolInformation2) != 1;
                                if (!flag9)
                                {
                                    int index = _statusInfo.GetTools().IndexOf(toolInformation2);
                                    _statusInfo.GetTools()[index] = toolInformation;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Restores the declared suppression so that coordinates on later commands are
                // converted as before.
                _statusInfo.SetZeroSuppression(zeroSuppression);
            }
            else
            {
                // F without a digit consumes only the letter.
                startIndex++;
            }

            return result;
        }

        /// <summary>
        /// With a selected tool, Z followed by a digit stores its number in the current tool's
        /// SpindleFeedRate and writes it back to the matching list entry; '-' followed by a digit
        /// does the same with a negative value. ZA and ZC switch to ZIncremental and
        /// ZOffsetCorrection for later X/Y, while ZS and ZB change no mode. A Z at the very end of
        /// the line, with a selected tool, sets DrillPenetrationDepthOffset to 0.
        /// </summary>
        private bool ParseZ(string text, ref int startIndex)
        {
            bool result = true;
            startIndex++;
            bool flag = text.Length > startIndex;
            if (flag)
            {
                char c = text[startIndex];
                bool flag2 = char.IsDigit(c);
                if (flag2)
                {
                    bool flag3 = _readerMode == ReaderMode.ToolSelected && _statusInfo.GetTools().Count > 0;
                    if (flag3)
                    {
                        float param = 0f;
                        result = ReadNumber(text, ref startIndex, ref param);
                        bool flag4 = !result;
                        if (!flag4)
                        {
                            ToolInformation toolInformation = _statusInfo.GetCurrentTool();
                            toolInformation.SpindleFeedRate = param;
                            _statusInfo.SetCurrentTool(toolInformation);
                            int num2 = 0;
                            while (num2 < _statusInfo.GetTools().Count)
                            {
                                ToolInformation toolInformation2 = _statusInfo.GetTools()[num2];
                                bool flag5 = Compare(toolInformation, toolInformation2) != 1;
                                if (!flag5)
                                {
                                    int index = _statusInfo.GetTools().IndexOf(toolInformation2);
                                    _statusInfo.GetTools()[index] = toolInformation;
                                    break;
                                }

                                num2++;
                            }
                        }
                    }
                }
                else
                {
                    // For ZA, ZC and ZS the cursor stays on the letter unless a comma follows, in
                    // which case it moves onto the comma. So 'ZA,' consumes the A and ParseLine
                    // skips the comma, while 'ZA' leaves the A for ParseA on the next pass.
                    char c2 = c;
                    if (c2 != '-')
                    {
                        switch (c2)
                        {
                            case 'A':
                            {
                                _readerMode = ReaderMode.ZIncremental;
                                bool flag6 = text.Length > startIndex + 1;
                                if (flag6)
                                {
                                    c = text[startIndex + 1];
                                    bool flag7 = c == ',';
                                    if (flag7)
                                    {
                                        startIndex++;
                                    }
                                }

                                break;
                            }

                            case 'B':
                                break;

                            case 'C':
                            {
                                _readerMode = ReaderMode.ZOffsetCorrection;
                                bool flag8 = text.Length > startIndex + 1;
                                if (flag8)
                                {
                                    c = text[startIndex + 1];
                                    bool flag9 = c == ',';
                                    if (flag9)
                                    {
                                        startIndex++;
                                    }
                                }

                                break;
                            }

                            case 'S':
                            {
                                bool flag10 = text.Length > startIndex + 1;
                                if (flag10)
                                {
                                    c = text[startIndex + 1];
                                    bool flag11 = c == ',';
                                    if (flag11)
                                    {
                                        startIndex++;
                                    }
                                }

                                break;
                            }
                        }
                    }
                    else
                    {
                        bool flag12 = text.Length > startIndex + 1;
                        if (flag12)
                        {
                            c = text[startIndex + 1];
                            bool flag13 = char.IsDigit(c) && _readerMode == ReaderMode.ToolSelected && _statusInfo.GetTools().Count > 0;
                            if (flag13)
                            {
                                float param2 = 0f;
                                // ReadNumber starts at the '-', copies it into the buffer, and
                                // ConvertNumber turns it into the sign.
                                result = ReadNumber(text, ref startIndex, ref param2);
                                bool flag14 = result;
                                if (flag14)
                                {
                                    ToolInformation toolInformation3 = _statusInfo.GetCurrentTool();
                                    toolInformation3.SpindleFeedRate = param2;
                                    _statusInfo.SetCurrentTool(toolInformation3);
                                    foreach (ToolInformation toolInformation4 in _statusInfo.GetTools())
                                    {
                                        bool flag15 = Compare(toolInformation3, toolInformation4) != 1;
                                        if (!flag15)
                                        {
                                            int index2 = _statusInfo.GetTools().IndexOf(toolInformation4);
                                            _statusInfo.GetTools()[index2] = toolInformation3;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when Z is the last character. param3 is not read from the text, so the
                // offset written is always 0.
                bool flag16 = _readerMode == ReaderMode.ToolSelected && _statusInfo.GetTools().Count > 0;
                if (flag16)
                {
                    float param3 = 0f;
                    bool flag17 = result;
                    if (flag17)
                    {
                        ToolInformation toolInformation5 = _statusInfo.GetCurrentTool();
                        toolInformation5.DrillPenetrationDepthOffset = param3;
                        _statusInfo.SetCurrentTool(toolInformation5);
                        for (int i = 0; i < _statusInfo.GetTools().Count; i++)
                        {
                            ToolInformation toolInformation6 = _statusInfo.GetTools()[i];
                            bool flag18 = Compare(toolInformation5, toolInformation6) != 1;
                            if (!flag18)
                            {
                                _statusInfo.GetTools()[i] = toolInformation5;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a G number to a reader mode and, for some numbers, to status changes: G00 selects
        /// route format, G05 drill format, G81 drill format only under Format1, G90 and G91
        /// absolute or incremental coordinates, and G93 zero set. Numbers not listed change
        /// nothing.
        /// </summary>
        private bool ExecuteGCode(int functionId, string text, ref int startIndex)
        {
            bool result = true;
            // In the header only G90 and G91 are accepted. Any other G code there raises the stop
            // flag and throws FileReadingException, which ReadDocument rethrows to the caller.
            bool flag = _headerState == HeaderState.Body || functionId == 90 || functionId == 91;
            if (flag)
            {
                switch (functionId)
                {
                    case 0:
                        _readerMode = ReaderMode.RouteMode;
                        // G00 switches the status to route format, so later X/Y lines move the
                        // position without creating dots.
                        _statusInfo.SetDrillFormat(DrillFormat.Route);
                        break;
                    case 1:
                        _readerMode = ReaderMode.LinearMove;
                        break;
                    case 2:
                        _readerMode = ReaderMode.ClockwiseArc;
                        break;
                    case 3:
                        _readerMode = ReaderMode.CounterClockwiseArc;
                        break;
                    case 5:
                        _readerMode = ReaderMode.DrillMode;
                        _statusInfo.SetDrillFormat(DrillFormat.Drill);
                        break;
                    case 81:
                        _readerMode = ReaderMode.CannedDrill;
                        // Under Format2, G81 changes the mode but keeps whatever drill format was
                        // set before.
                        bool flag2 = _fileFormat == global::CoordinateMode.Format1;
                        if (flag2)
                        {
                            _statusInfo.SetDrillFormat(DrillFormat.Drill);
                        }

                        break;
                    case 90:
                        _readerMode = ReaderMode.AbsoluteMode;
                        _statusInfo.SetCoordinateMode(CoordinateMode.Absolute);
                        break;
                    case 91:
                        _readerMode = ReaderMode.IncrementalMode;
                        _statusInfo.SetCoordinateMode(CoordinateMode.Incremental);
                        break;
                    case 93:
                        _readerMode = ReaderMode.ZeroSet;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                _isTerminateReading = true;
                string message = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString10(), new object[0]);
                throw new FileReadingException(message);
            }

            return result;
        }

        /// <summary>
        /// Maps an M number to a reader mode; numbers not listed leave the mode unchanged and the
        /// result is true in every case. Only M48 and M95 change the header state, and only M70,
        /// M71 and M72 change units; M27 and M70 act only under Format1. The modes set by M00
        /// (under Format1), M09 and M30 send later X/Y into the absolute-move branches of ParseX
        /// and ParseY.
        /// </summary>
        private bool ExecuteMCode(int msgId, string text, ref int startIndex)
        {
            bool result = true;
            switch (msgId)
            {
                case 0:
                    _readerMode = ReaderMode.EndOfProgram;
                    break;
                case 1:
                    _readerMode = ReaderMode.EndOfPattern;
                    break;
                case 2:
                    _readerMode = ReaderMode.RepeatPatternOffset;
                    break;
                case 6:
                    _readerMode = ReaderMode.OptionalStop;
                    break;
                case 8:
                    _readerMode = ReaderMode.EndOfStepAndRepeat;
                    break;
                case 9:
                    _readerMode = ReaderMode.StopForInspection;
                    break;
                case 25:
                    _readerMode = ReaderMode.PatternStart;
                    break;
                case 27:
                    bool flag = _fileFormat == global::CoordinateMode.Format1;
                    if (flag)
                    {
                        _readerMode = ReaderMode.EndOfStepAndRepeat;
                    }

                    break;
                case 30:
                    _readerMode = ReaderMode.RewindAndStop;
                    break;
                case 48:
                    _readerMode = ReaderMode.HeaderStart;
                    // M48 reopens the header, after which G codes other than G90 and G91 throw
                    // until '%' or M95.
                    _headerState = HeaderState.Header;
                    break;
                case 70:
                    bool flag2 = _fileFormat != global::CoordinateMode.Format1;
                    if (!flag2)
                    {
                        _readerMode = ReaderMode.SwapAxes;
                        _statusInfo.SetUnits(MeasurementUnit.Inch);
                    }

                    break;
                case 71:
                    _readerMode = ReaderMode.MetricMode;
                    _statusInfo.SetUnits(MeasurementUnit.Metric);
                    break;
                case 72:
                    _readerMode = ReaderMode.InchMode;
                    _statusInfo.SetUnits(MeasurementUnit.Inch);
                    break;
                case 95:
                    _readerMode = ReaderMode.HeaderEnd;
                    _headerState = HeaderState.Body;
                    break;
                case 97:
                    _readerMode = ReaderMode.CannedText;
                    break;
                case 98:
                    _readerMode = ReaderMode.CannedTextAlternate;
                    break;
                case 99:
                    _readerMode = ReaderMode.SubprogramCall;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Collects the longest run of digits, '.' and '-' starting at startIndex, moves the cursor
        /// past it and converts it with ConvertNumber. Returns true for any non-empty line, even
        /// when no character matched; the value is then 0 and the cursor does not move, which is
        /// why callers step past the command letter first.
        /// </summary>
        private bool ReadNumber(string text, ref int startIndex, ref float res)
        {
            bool result = false;
            _buffer.Clear();
            bool flag = text != string.Empty;
            if (flag)
            {
                int num = 0;
                res = 0f;
                int i;
                for (i = startIndex; i < text.Length; i++)
                {
                    bool flag2 = text[i] == '-';
                    if (flag2)
                    {
                        _buffer.Append('-');
                        num++;
                    }
                    else
                    {
                        bool flag3 = !char.IsDigit(text[i]) && text[i] != '.';
                        if (flag3)
                        {
                            break;
                        }

                        _buffer.Append(text[i]);
                        num++;
                    }
                }

                startIndex += num;
                // num is the count of collected characters, so it equals the buffer length that
                // ConvertNumber works from.
                res = ConvertNumber(_buffer, num);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Turns the collected text into a float using the current units and zero suppression. A
        /// leading '-' is removed first and applied again at the end. A number that contains a '.'
        /// is parsed as written.
        /// </summary>
        private float ConvertNumber(StringBuilder part, int length)
        {
            float result = 0f;
            bool flag = false;
            int num2 = 0;
            bool flag2 = length != 0;
            if (flag2)
            {
                bool flag3 = part[0] == '-';
                if (flag3)
                {
                    flag = true;
                    // Removing the sign keeps length and part.Length equal, so the digit-count
                    // rules below see only digits.
                    part.Remove(0, 1);
                    length--;
                }

                // Implied-decimal handling applies only when the units are inch or metric, as set
                // by INCH, METRIC, M70, M71 or M72; otherwise the digits are parsed as written.
                bool flag4 = _statusInfo.GetUnits() == MeasurementUnit.Inch || _statusInfo.GetUnits() == MeasurementUnit.Metric;
                if (flag4)
                {
                    bool flag5 = _statusInfo.GetZeroSuppression() == ZeroSuppression.LeadingZeros;
                    if (flag5)
                    {
                        // Leading-zero suppression counts from the left: fewer than four digits
                        // are padded with zeros on the right ('12' → '1200' → 1200), more than
                        // four get a point after the fourth ('123456' → 1234.56), and exactly four
                        // stay an integer ('0125' → 125).
                        bool flag6 = false;
                        for (int i = 0; i < length; i++)
                        {
                            bool flag7 = part[i] == '.';
                            if (flag7)
                            {
                                flag6 = true;
                                break;
                            }
                        }

                        bool flag8 = !flag6;
                        if (flag8)
                        {
                            bool flag9 = length < 4;
                            if (flag9)
                            {
                                num2 = part.Length;
                                for (int j = num2; j < 4; j++)
                                {
                                    part.Append('0');
                                }
                            }
                            else
                            {
                                bool flag10 = length > 4;
                                if (flag10)
                                {
                                    part.Insert(4, '.');
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other suppression counts from the right: more than four digits get a
                        // point four places from the end ('123456' → '12.3456'). Four digits get
                        // an embedded prefix inserted at the start, and fewer than four also get 4
                        // − length zeros inserted from index 2 onward.
                        bool flag11 = false;
                        for (int k = 0; k < length; k++)
                        {
                            bool flag12 = part[k] == '.';
                            if (flag12)
                            {
                                flag11 = true;
                                break;
                            }
                        }

                        bool flag13 = !flag11;
                        if (flag13)
                        {
                            bool flag14 = length < 4;
                            if (flag14)
                            {
                                // Computed before the prefix is inserted, so it is the number of
                                // zeros the digits lack to reach four.
                                num2 = 4 - part.Length;
                                part.Insert(0, EmbeddedStrings.DecodeString(-668379775));
                                for (int l = 2; l < num2 + 2; l++)
                                {
                                    part.Insert(l, '0');
                                }
                            }
                            else
                            {
                                bool flag15 = length == 4;
                                if (flag15)
                                {
                                    part.Insert(0, EmbeddedStrings.DecodeString(-668379775));
                                }
                                else
                                {
                                    part.Insert(part.Length - 4, '.');
                                }
                            }
                        }
                    }
                }

                // Invariant culture keeps '.' as the decimal separator regardless of the machine's
                // locale, and AllowThousands also lets ',' through. Text that TryParse rejects,
                // such as '1.2.3' or an empty buffer, gives 0.
                float.TryParse(part.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);
                bool flag16 = flag;
                if (flag16)
                {
                    result *= -1f;
                }
            }

            return result;
        }

        /// <summary>
        /// Skips the X, reads its number, and reads a Y only when 'Y' comes directly after the X
        /// digits. y starts as float.MaxValue, a marker callers compare against to tell 'no Y
        /// given' from a real value. For example, 'X100Y200' fills both, while 'X100' leaves y at
        /// float.MaxValue and i on the character after the digits.
        /// </summary>
        private bool ReadXY(string text, ref float x, ref float y, ref int i)
        {
            bool result = false;
            x = 0f;
            y = float.MaxValue;
            i++;
            result = ReadNumber(text, ref i, ref x);
            bool flag = result;
            if (flag)
            {
                bool flag2 = text.Length > i && text[i] == 'Y';
                if (flag2)
                {
                    i++;
                    result = ReadNumber(text, ref i, ref y);
                }
            }

            return result;
        }

        /// <summary>
        /// Skips the Y and reads its number. Unlike ReadXY there is no marker value: a missing
        /// number gives 0.
        /// </summary>
        private bool ReadY(string text, ref float y, ref int i)
        {
            i++;
            y = 0f;
            bool result = ReadNumber(text, ref i, ref y);
            return result;
        }

        /// <summary>
        /// Returns empty for a negative start or a non-positive length. The caller must make sure
        /// start + length fits in text, as ParseF does with its length check, since Substring
        /// throws ArgumentOutOfRangeException otherwise.
        /// </summary>
        private string GetSubstring(string text, int start, int length)
        {
            string result = string.Empty;
            bool flag = start >= 0;
            if (flag)
            {
                bool flag2 = length > 0;
                if (flag2)
                {
                    result = text.Substring(start, length);
                }
            }

            return result;
        }

        /// <summary>
        /// Releases the reader and suppresses finalization; after the first call, later calls
        /// release nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path touches _reader. _disposed is set either way, so a second call
        /// skips the release.
        /// </summary>
        private void Dispose(bool disposing)
        {
            bool flag = !_disposed;
            if (flag)
            {
                bool flag2 = disposing && _reader != null;
                if (flag2)
                {
                    _reader.Dispose();
                }
            }

            _disposed = true;
        }

        /// <summary>
        /// An equality test, not an ordering: returns 1 when both ToolInformation values have the
        /// same ToolId and 0 otherwise, never -1. ParseC, ParseF and ParseZ look for 1 to find the
        /// list entry to replace. Arguments that are not ToolInformation make the casts throw
        /// InvalidCastException.
        /// </summary>
        public int Compare(object obj1, object obj2)
        {
            ToolInformation toolInformation = (ToolInformation) obj1;
            ToolInformation toolInformation2 = (ToolInformation) obj2;
            bool flag = toolInformation.ToolId == toolInformation2.ToolId;
            int result;
            if (flag)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }

            return result;
        }

        public void OnAfterPreprocessedData()
        {
        }

        public void OnAfterPostProcessedData()
        {
        }

        /// <summary>
        /// Entry point. SetDocument and SetReader must be called first, and SetErrorInformation too
        /// whenever the stop-flag message can be recorded. The flag from ReadDocument is discarded,
        /// so failures appear only as exceptions or as entries in the error information.
        /// </summary>
        public void ReadFile()
        {
            bool flag = ReadDocument();
        }

        public void SetErrorInformation(ErrorInformationEventArgs eventArg)
        {
            _errorInfoEa = eventArg;
        }

        /// <summary>
        /// Writes the flag the line loop checks. ReadLines raises it at its start and ProcessLine
        /// clears it for each line, so a value set here before ReadFile is overwritten once reading
        /// begins.
        /// </summary>
        public void SetTerminateReading(bool terminate)
        {
            _isTerminateReading = terminate;
        }

        public void SetDocument(ShapeDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// From here on this instance owns the reader: ReadDocument closes it after a normal parse
        /// and Dispose disposes it.
        /// </summary>
        public void SetReader(StreamReader reader)
        {
            _reader = reader;
        }

        /// <summary>
        /// Optional; without a context, reading cannot be cancelled between lines.
        /// </summary>
        public void SetReaderAsyncContext(FileReaderAsyncContext context)
        {
            _fileReaderContext = context;
        }

        /// <summary>
        /// Starts in the header, in PatternStart mode and Format2, with a fresh status object.
        /// Units and zero suppression stay at the ExcellonStatusInfo defaults until the file
        /// declares them.
        /// </summary>
        public ExcellonReader()
        {
            _statusInfo = new ExcellonStatusInfo();
            _reader = null;
            _isTerminateReading = false;
            _headerState = HeaderState.Header;
            _readerMode = ReaderMode.PatternStart;
            _arcValue = 0f;
            _fileFormat = global::CoordinateMode.Format2;
            _buffer = new StringBuilder();
        }

        #endregion
    }
}
