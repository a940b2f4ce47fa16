/*
 * Reads a line-based TORRIDOR drawing file and turns its commands into shapes on the first layer
 * of DocumentOfShapes. ReadFile opens a StreamReader, ReadFilePreProcess appends a layer, and
 * ReadFileProcess trims each line, cuts out the command word before the first bracket and passes
 * word and line to ProcessCommand. ProcessCommand's switch either builds a line, arc, circle,
 * rectangle or flash, or updates position, angle, scale and text mode through static calls on
 * DrawingState and RingTextDefaults, or records fonts, logos, hatch patterns and pen weights in
 * this reader's lists. Text lines and logo print commands then use those pending settings to draw
 * straight, mirrored or ring text and scaled logos, optionally hatched through HatchNativeMethods,
 * so includes and pattern definitions must come before the commands that select them by number.
 * Unknown commands and logos that could not be loaded become ErrorInformation entries, raised in
 * one batch after preprocessing.
 */
namespace Ixtador.Conversion.Files.Readers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    using Ixtador.Conversion.Files.EventArguments;
    using Ixtador.Conversion.Files.Misc;
    using Ixtador.Conversion.Files.Readers.Torridor;
    using Ixtador.Framework;
    using Ixtador.Framework.Factory;
    using Ixtador.Framework.Hatch;
    using Ixtador.Framework.Shapes;
    using IxtadorShape = Ixtador.Framework.Shapes.IxtadorShape;
    using Ixtador.Framework.Util;
    using Ixtador.Framework.Native;

    /// <summary>
    /// GCMファイルを読み込むクラス
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof(TorridorReader), "TORRIDOR")]
    public class TorridorReader : FileReader, IDisposable
    {
        /// <summary>One full turn in radians</summary>
        private const float FullCircleRadian = (float)(2 * Math.PI);

        /// <summary>ファイルの読み込みのインスタンス</summary>
        StreamReader fileStreamReader;

        /// <summary>TORRIDOR drawing state</summary>
        DrawingState torridorSettings;

        /// <summary>Included logo and font list</summary>
        List<IncludeEntry> includeList = new List<IncludeEntry> { };

        /// <summary>Text output mode (line font, true type font or both)</summary>
        TtfReturnType textReturnType;

        /// <summary>Hatch patterns applied to the next placed logo</summary>
        List<HatchPattern> hatchPatternsForBorder = new List<HatchPattern>();

        /// <summary>Text style settings</summary>
        TextStyleSettings textBorderConifiger;

        /// <summary>Hatch patterns applied to the text</summary>
        List<HatchPattern> allHatchPatternForBorder = new List<HatchPattern>();

        /// <summary>Defined hatch patterns by their number</summary>
        List<PatternKey> patternKeyList = new List<PatternKey>();

        /// <summary>Names of the fonts that are not installed and have to be substituted.</summary>
        List<String> unavailableFontNameList = new List<string>();

        /// <summary>Missing logo list</summary>
        List<string> missingLogoList = new List<string>();

        /// <summary>Number of the font currently selected.</summary>
        int realFontOrderNumber;

        /// <summary>Position in the TORRIDOR file after the last read line, used in error messages.</summary>
        long bytesOfLineReadBefore;

        /// <summary>mark if the read file is not match the TORRIDOR's format</summary>
        bool isBadFormmatFile;

        //flag if the class has been disposed.
        bool disposed;

        /// <summary>
        /// 初始化<see cref="TorridorReader"/>のインスタンス
        /// </summary>
        public TorridorReader()
        {
            // Each list gets a fresh instance, so a new reader starts with no includes, hatch
            // patterns, pattern definitions or pending font and logo problems. textReturnType
            // starts as Line, so placed logos produce outline shapes only until a fill class
            // command selects another output mode. Position, angle, scale and text mode are not
            // set here: ProcessCommand reaches them through static calls on DrawingState, which
            // this constructor does not reset.
            this.torridorSettings = new DrawingState();
            this.textBorderConifiger = new TextStyleSettings();
            this.includeList = new List<IncludeEntry>();
            this.textReturnType = TtfReturnType.Line;
            this.hatchPatternsForBorder = new List<HatchPattern>();
            this.allHatchPatternForBorder = new List<HatchPattern>();
            this.patternKeyList = new List<PatternKey>();
            this.unavailableFontNameList = new List<string>();
            this.missingLogoList = new List<string>();
        }

        #region IDisposable メンバ

        /// <summary>
        /// Disposes the stream reader through Dispose(bool) and suppresses finalization; a second
        /// call does nothing because Dispose(bool) checks the disposed flag first.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the StreamReader is released, and only when called from Dispose(); disposing a
        /// reader that ReadFile(Stream) has already closed is allowed by the framework. The flag is
        /// set on the first call either way, so the body runs at most once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (fileStreamReader != null)
                    {
                        fileStreamReader.Dispose();
                    }
                }

                // Note disposing has been done.
                disposed = true;
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ファイルを設定する
        /// </summary>
        public StreamReader FileStreamReader
        {
            get
            {
                return this.fileStreamReader;
            }

            // The setter only stores the reference: it neither closes the reader it replaces nor
            // resets any parsing state, and both ReadFile overloads assign their own reader over
            // whatever was set here.
            set
            {
                this.fileStreamReader = value;
            }
        }

        /// <summary>
        /// GetState and SetState read and replace the torridorSettings field only. The commands in
        /// ProcessCommand work through static calls on DrawingState, which cannot see this private
        /// field, so replacing it does not change the position, scale or text mode those commands
        /// use.
        /// </summary>
        internal DrawingState GetState()
        {
            return this.torridorSettings;
        }

        internal void SetState(DrawingState value)
        {
            this.torridorSettings = value;
        }
        #endregion

        /// <summary>
        /// Reads a file from the file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>読み込みが成功したらTrue、失敗したらFalseを返す</returns>
        /// <exception cref="IOException">The file has been opened in another process.
        /// or unknown IOException.</exception>
        protected override bool ReadFile(string filePath)
        {
            // A reader left open by an earlier path read is closed before the new file is opened.
            // The file is decoded with Encoding.Default rather than StreamReader's UTF-8 default,
            // so the characters it yields depend on the runtime's default encoding.
            bool returnValue = false;
            if (this.fileStreamReader != null)
            {
                this.fileStreamReader.Close();
            }

            try
            {
                this.fileStreamReader = new StreamReader(filePath, Encoding.Default);
                returnValue = this.ReadFilePreProcess();
            }
            catch (IOException)
            {
                // The bare throw keeps the stack trace; when the exception came from reading
                // rather than opening, ReadFilePreProcess has already set isBadFormmatFile.
                throw;
            }

            // After a successful read the reader stays open; it is closed by the next ReadFile
            // call or by Dispose.
            return returnValue;
        }

        /// <summary>
        /// Reads a file from the file path.
        /// </summary>
        /// <param name="stream">読み込むファイル</param>
        /// <returns>読み込みが成功したらTrue、失敗したらFalseを返す</returns>
        /// <exception cref="IOException">The file has been opened in another process.
        /// or unknown IOException.</exception>
        protected override bool ReadFile(Stream stream)
        {
            // Unlike the path overload, the stream is decoded with StreamReader's default, UTF-8
            // with byte order mark detection, and the reader is closed right after processing.
            // Closing a StreamReader also closes the stream it wraps, so the caller's stream
            // cannot be read afterwards. If processing throws, Close is skipped and the reader
            // stays open until Dispose.
            bool returnValue = false;
            try
            {
                this.fileStreamReader = new StreamReader(stream);
                returnValue = this.ReadFilePreProcess();
                this.fileStreamReader.Close();
            }
            catch (IOException)
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// After the base step, every message queued while reading (unknown commands, include lines
        /// without the logo keyword, logos that could not be loaded) is raised through
        /// OnErrorInformationHandling in one batch and the list is cleared, so nothing is reported
        /// twice and a later read starts with an empty list.
        /// </summary>
        protected override void OnAfterPreprocessedData()
        {
            base.OnAfterPreprocessedData();

            if (ErrorInformationInstance.ErrorInformation.Count > 0)
            {
                this.OnErrorInformationHandling(this.ErrorInformationInstance);
                ErrorInformationInstance.ErrorInformation.Clear();
            }
        }

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <returns>読み込みが成功したら<code>true</code>。
        /// そうでない場合は<code>false</code></returns>
        /// <exception cref="IOException">I/O エラーが発生した場合</exception>
        private bool ReadFilePreProcess()
        {
            // With no DocumentOfShapes nothing is read and true is returned. Otherwise a layer
            // named Layer1 is appended first, because every shape ProcessCommand and the text and
            // logo methods produce goes to LayerList[0]; if the document already had layers, index
            // 0 is the earliest of them rather than this new one.
            bool isSucceeded = true;
            if (this.DocumentOfShapes != null)
            {
                IxtadorLayer layer = new IxtadorLayer();
                layer.LayerName = "Layer1";
                this.DocumentOfShapes.LayerList.Add(layer);

                try
                {
                    isSucceeded = this.ReadFileProcess();
                    // A cancel request seen after the loop also makes the result false, covering a
                    // request that arrives while the last command is being processed, after the
                    // loop's own per-line check.
                    if (FileReaderContext != null && FileReaderContext.IsCanceled)
                    {
                        isSucceeded = false;
                    }
                }
                catch (IOException)
                {
                    // The flag is set before the exception propagates; while it is set,
                    // ReadFileProcess stops after the first command it processes and returns
                    // false.
                    this.isBadFormmatFile = true;
                    throw;
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        private bool ReadFileProcess()
        {
            // Reads until ReadLine returns null, a cancel is requested, or isBadFormmatFile is
            // set. Each kept line is split into a command word, which picks the case in
            // ProcessCommand, and the full line, from which that case parses its arguments or
            // text.
            String readLine = null;
            string commandString = null;
            bool isSucceeded = true;
            int indexOfEndOfLine = -1;
            int indexOfPosition = -1;

            while ((readLine = this.ReadLine()) != null)
            {
                // Cancellation is checked before each line, so a cancelled read keeps the shapes
                // already added to the document but returns false.
                if (FileReaderContext != null && FileReaderContext.IsCanceled)
                {
                    isSucceeded = false;
                    break;
                }

                if (readLine == null)
                {
                    break;
                }

                // Lines arrive already trimmed by ReadLine. Empty lines and lines that equal or
                // begin with Const_Slash_Four are skipped without any message; the two-character
                // Substring test is evaluated only for lines that are neither empty nor equal to
                // that constant.
                if (String.IsNullOrEmpty(readLine) || readLine.Equals(FileConversionString.Const_Slash_Four) || readLine.Substring(0, 2).Equals(FileConversionString.Const_Slash_Four))
                {

                    //Including forbidden or comment or empty
                    continue;
                }
                else
                {
                    // The ordinal search for Constant_17 decides how much of the line is kept: at
                    // index 0 the whole line is dropped, at -1 the whole line is kept, and at a
                    // later index Substring(0, index - 1) keeps the characters before the one
                    // preceding the marker, so a marker at index 10 leaves characters 0 to 8.
                    indexOfEndOfLine = readLine.IndexOf(FileConversionString.Constant_17, 0, readLine.Length, StringComparison.Ordinal); //'*/'
                    if (indexOfEndOfLine != 0)
                    {
                        if (indexOfEndOfLine > 0)
                        {
                            readLine = readLine.Substring(0, indexOfEndOfLine - 1);
                        }

                        // Trimming again removes white space left in front of the cut point, so
                        // the command word and the arguments start and end on real characters.
                        readLine = readLine.TrimStart();
                        readLine = readLine.TrimEnd();

                        // The command word is the text before the first
                        // Const_Left_Rounded_Brackets, or the whole line when there is none. It is
                        // upper-cased with the invariant culture, so a command written in any
                        // letter case is compared in upper case, while readLine keeps its own case
                        // for the arguments and the text.
                        indexOfPosition = readLine.IndexOf(FileConversionString.Const_Left_Rounded_Brackets, System.StringComparison.Ordinal);

                        if (indexOfPosition != -1)
                        {
                            commandString = readLine.Substring(0, indexOfPosition);
                        }
                        else
                        {
                            commandString = readLine;
                        }

                        commandString = commandString.ToUpper(CultureInfo.InvariantCulture);

                        // Text lines are recognized by their leading characters
                        if (readLine.StartsWith(FileConversionString.Const_Double_Quote, StringComparison.Ordinal))
                        {
                            // Text lines carry no bracketed command, so they are recognized by
                            // prefix and the word is replaced by the prefix constant;
                            // ProcessCommand sends both constants to its text case, and
                            // FormatString uses the word to choose plain or hexadecimal decoding.
                            // The plain-quote test looks at the raw line and runs first; the GS
                            // test looks at the upper-cased word.
                            commandString = FileConversionString.Const_Double_Quote;
                        }
                        else if (commandString.StartsWith(FileConversionString.Const_Double_Quote_GS, StringComparison.Ordinal))
                        {
                            commandString = FileConversionString.Const_Double_Quote_GS;
                        }

                        // The loop does not look at ProcessCommand's result; it ends early only
                        // when isBadFormmatFile is set, which makes the whole read fail.
                        this.ProcessCommand(commandString, readLine);

                        if (this.isBadFormmatFile)
                        {
                            isSucceeded = false;
                            break;
                        }
                    }
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Read a line
        /// </summary>
        /// <returns>The 1 lines of string to be read</returns>
        private string ReadLine()
        {
            // ReadLine returns null at the end of the stream, which ends the loop in
            // ReadFileProcess. BaseStream.Position reflects how far the StreamReader's buffered
            // reads have got, not the end of this line, so the offset used in error messages is a
            // byte position at or after the line, and many lines can share the same value.
            string readValue = string.Empty;
            try
            {
                readValue = this.fileStreamReader.ReadLine();
                this.bytesOfLineReadBefore = this.fileStreamReader.BaseStream.Position;
                if (readValue != null)
                {
                    // Trimming here means every later step, including the comment test and the
                    // text prefix tests, sees lines without leading or trailing white space.
                    readValue = readValue.Trim();
                }
            }
            catch (IOException)
            {
                throw;
            }

            return readValue;
        }

        /// <summary>
        /// コマンドを処理する
        /// </summary>
        /// <param name="commandString">解析済みのコマンド</param>
        /// <param name="lineInf">生のGCMファイルのコマンド文字列</param>
        /// <returns>コマンド処理の失敗、成功は見込まない</returns>
        private bool ProcessCommand(string commandString, string lineInf)
        {
            // Each case changes shared drawing or text state, records includes, patterns or pen
            // weights, draws text or a logo straight into the document, or builds one figure,
            // which is appended to LayerList[0] after the switch. The method returns true in every
            // case, so problems surface only as ErrorInformation entries or as exceptions from
            // parsing.
            IxtadorShape shape = null;
            double[] xyCoordinates;
            double fontHeight = 0;
            double fontWidth = 0;

            switch (commandString)
            {
                case FileConversionString.Const_Open:
                    break;
                case FileConversionString.Const_Unit:
                    // The coordinates are always converted to mm.
                    this.DocumentOfShapes.Units = new Unit(UnitType.UnitMilimeter);
                    break;
                case FileConversionString.Const_InitPosition:
                case FileConversionString.Const_InitPositionXY:
                    // GetArgument with start 1 skips the command word and parses the next two
                    // numbers as X and Y; a number that is not there stays 0, so a line with a
                    // single value moves only along X.
                    xyCoordinates = GetArgument(lineInf, 2, 1);
                    DrawingState.SetPosition(xyCoordinates[0], xyCoordinates[1]);
                    break;
                case FileConversionString.Const_RelativePosition:
                case FileConversionString.Const_RelativePositionXY:
                    xyCoordinates = GetArgument(lineInf, 2, 1);
                    DrawingState.Translate(xyCoordinates[0], xyCoordinates[1]);
                    break;
                case FileConversionString.Const_InitAngle:
                case FileConversionString.Const_Angle:
                    // The parsed number goes to SetSkew here and to Rotate in the relative form
                    // below; the locals named for font sizes only carry that number.
                    fontHeight = GetArgument(lineInf, 1, 1)[0];
                    DrawingState.SetSkew(fontHeight);
                    break;
                case FileConversionString.Const_RelativeAngle:
                    fontWidth = GetArgument(lineInf, 1, 1)[0];
                    DrawingState.Rotate(fontWidth);
                    break;
                case FileConversionString.Const_InitMirrorXY:
                case FileConversionString.Const_InitMirrorYMirror:
                    // Moves the current point without drawing, in the same way CreateLine does:
                    // the offset is negated on X in XMirror mode or on Y in YMirror mode, then
                    // multiplied by ScaleX and ScaleY, so offset (3, 4) in XMirror mode with
                    // ScaleX 2 and ScaleY 1 is passed as (-6, 4). The ring mirror modes do not
                    // negate.
                    xyCoordinates = GetArgument(lineInf, 2, 1);
                    if (DrawingState.GetTextMode() == TorridorTextMode.XMirror)
                    {
                        xyCoordinates[0] = -xyCoordinates[0];
                    }

                    if (DrawingState.GetTextMode() == TorridorTextMode.YMirror)
                    {
                        xyCoordinates[1] = -xyCoordinates[1];
                    }

                    DrawingState.TranslateEndPoint(xyCoordinates[0] * DrawingState.GetScaleX(), xyCoordinates[1] * DrawingState.GetScaleY());
                    break;
                case FileConversionString.Const_Close:
                    break;
                case FileConversionString.Const_MaginificationTextSize:
                case FileConversionString.Const_MaginificationTextSizeX:
                    // The same argument is parsed twice and stored both as the text style's scale
                    // and as the DrawingState zoom. ExecutePrintString rebuilds the text style
                    // with this zoom as its scale, Execute_PrintLogo fits logos to it as their
                    // height, and the counterclockwise ring text shifts its characters by it.
                    this.textBorderConifiger.SetScale((float)GetArgument(lineInf, 1, 1)[0]);
                    DrawingState.SetZoom((float)GetArgument(lineInf, 1, 1)[0]);
                    break;
                case FileConversionString.Const_MaginificationCharacterInterval:
                case FileConversionString.Const_MaginificationCharacterIntervalX:
                    // The argument is a percentage, so 150 becomes a factor of 1.5. ScaleX and
                    // ScaleY multiply later relative offsets in CreateLine, CreateArc and
                    // CreateRectangle and the logo scale, and they are passed to the text
                    // converters.
                    DrawingState.SetScaleX((float)(GetArgument(lineInf, 1, 1)[0] / 100));
                    break;
                case FileConversionString.Const_MaginificationTextSizeY:
                case FileConversionString.Const_MaginificationCharacterIntervalY:
                    DrawingState.SetScaleY((float)(GetArgument(lineInf, 1, 1)[0] / 100));
                    break;
                case FileConversionString.Const_Line:
                case FileConversionString.Const_LINE:
                    shape = CreateLine(lineInf);
                    break;
                case FileConversionString.Const_Arc:
                case FileConversionString.Const_ARC:
                    shape = CreateArc(lineInf, true);
                    break;
                case FileConversionString.Const_Circle:
                case FileConversionString.Const_CIRCLE:
                    shape = CreateArc(lineInf, false);
                    break;
                // These labels set the IsVisible flag, which CreateArc reads as its direction
                // flag, so they choose which of the two arcs joining the same points the following
                // arc and circle commands draw.
                case FileConversionString.Const_Sharp:
                    DrawingState.SetIsVisible(true);
                    break;
                case FileConversionString.Const_CloseSharp:
                    DrawingState.SetIsVisible(false);
                    break;
                case FileConversionString.Const_Rectangle:
                    shape = CreateRectangle(lineInf);
                    break;
                case FileConversionString.Const_Flash:
                    shape = CreateFlash(lineInf);
                    break;
                // Include_Logo_Command registers logos and fonts by number; the print commands
                // then place a registered logo, Const_Print_Logo_Original at the logo's own size
                // and the others fitted to the current zoom.
                case FileConversionString.Const_Inc_Logo:
                    this.Include_Logo_Command(lineInf);
                    break;
                case FileConversionString.Const_Print_Logo:
                case FileConversionString.Const_PRINT_LOGO:
                    this.Execute_PrintLogo(lineInf, false);
                    break;
                case FileConversionString.Const_Print_Logo_Original:
                    this.Execute_PrintLogo(lineInf, true);
                    break;
                case FileConversionString.Const_MTEXT:
                case FileConversionString.Const_SS_TEXT:
                    // Each label looks for an included font of one type only (Ttf, Alternate or
                    // Standard), so a number selects nothing if it was included under another
                    // type.
                    this.Execute_SelectFont(lineInf, FontIncludeType.Ttf);
                    break;
                case FileConversionString.Const_OCRTEXT:
                    this.Execute_SelectFont(lineInf, FontIncludeType.Alternate);
                    break;
                case FileConversionString.Const_MSINTEXT:
                    this.Execute_SelectFont(lineInf, FontIncludeType.Standard);
                    break;
                case FileConversionString.Const_Double_Quote:
                case FileConversionString.Const_Double_Quote_GS:
                    // The text is taken from after the first character up to the last quote, so a
                    // line made of a quote, A, B and a quote gives AB; quotes inside the text
                    // stay, because only the last one ends it.
                    int lastIndexOfQuotationMark = lineInf.LastIndexOf(FileConversionString.Const_Double_Quote, StringComparison.Ordinal);
                    string str = string.Empty;

                    // Let the user substitute the fonts that are not installed
                    if (this.unavailableFontNameList != null && this.unavailableFontNameList.Count > 0)
                    {
                        // Fonts found not installed by Include_Logo_Command are offered for
                        // substitution once, at the first text line after their include. The
                        // dictionary drops repeated names, OnUnavailableFontsSubstituting receives
                        // it so substitutes can be filled in, and CheckSubstitutedFontListValues
                        // runs on the result. Every include whose path equals such a name, which
                        // Include_Logo_Command set to the bare file name, then takes the
                        // substitute as its path, and the list is cleared so the same fonts are
                        // not offered again.
                        var substituteFonts = new Dictionary<string, string>();
                        foreach (string fontName in this.unavailableFontNameList)
                        {
                            if (!substituteFonts.ContainsKey(fontName))
                            {
                                substituteFonts.Add(fontName, string.Empty);
                            }
                        }

                        var eventArgs = new FontsSubstituteEventArgs(substituteFonts);
                        this.OnUnavailableFontsSubstituting(eventArgs);
                        FileConversionUtil.CheckSubstitutedFontListValues(substituteFonts, false);
                        foreach (string fontName in substituteFonts.Keys)
                        {
                            foreach (IncludeEntry include in this.includeList)
                            {
                                if (include.GetPath().Equals(fontName))
                                {
                                    string substitute = string.Empty;
                                    substituteFonts.TryGetValue(fontName, out substitute);
                                    include.SetPath(substitute);
                                }
                            }
                        }

                        this.unavailableFontNameList.Clear();
                    }

                    if (lastIndexOfQuotationMark != -1)
                    {
                        str = lineInf.Substring(1, lastIndexOfQuotationMark - 1);
                    }

                    // FormatString decodes escapes or hexadecimal codes. The decoded text is
                    // stored through SetFontFamily, and the ring methods loop over
                    // GetFontFamily().Length, so this value is the string to draw. The style's
                    // hatch list is then rebuilt from allHatchPatternForBorder so the text gets
                    // every pattern applied since the last reset.
                    str = FormatString(commandString, str);

                    this.textBorderConifiger.SetFontFamily(str);
                    this.textBorderConifiger.GetHatchPatterns().Clear();
                    this.textBorderConifiger.GetHatchPatterns().AddRange(this.allHatchPatternForBorder);

                    // Normal mode draws straight text and keeps the mode. XMirror and YMirror draw
                    // straight text and then return to Normal, so a mirror lasts for one string.
                    // Every other mode draws along a ring around the current point, with
                    // Execute_RingText_ClockWise when the lock flag is clear and
                    // Execute_RingText_CounterClockWise when it is set, and then returns to
                    // Normal.
                    if (DrawingState.GetTextMode() == TorridorTextMode.Normal)
                    {
                        this.ExecutePrintString();                     //Ordinary character
                    }
                    else if (DrawingState.GetTextMode() == TorridorTextMode.XMirror || DrawingState.GetTextMode() == TorridorTextMode.YMirror)
                    {
                        this.ExecutePrintString();
                        DrawingState.SetTextMode(TorridorTextMode.Normal);
                    }
                    else
                    {
                        if (!DrawingState.GetIsLocked())
                        {
                            this.Execute_RingText_ClockWise();
                        }
                        else
                        {
                            this.Execute_RingText_CounterClockWise();
                        }

                        DrawingState.SetTextMode(TorridorTextMode.Normal);
                    }

                    break;
                case FileConversionString.Const_String_Align_LEFT:
                    // The argument is the alignment width. ExecutePrintString squeezes the string
                    // horizontally to this width when it is non-zero and not larger than the
                    // string's width, otherwise draws it at full width; the direction decides how
                    // far the current point moves before drawing.
                    var txtAlignSetting = this.textBorderConifiger.GetAlignment();
                    txtAlignSetting.TxtAlignDirection = TextAlignDirection.ToLeft;
                    txtAlignSetting.AlignmentValue = (float)GetArgument(lineInf, 1, 1)[0];
                    this.textBorderConifiger.SetAlignment(txtAlignSetting);
                    break;
                case FileConversionString.Const_String_Align_Right:
                    txtAlignSetting = this.textBorderConifiger.GetAlignment();
                    txtAlignSetting.TxtAlignDirection = TextAlignDirection.ToRight;
                    txtAlignSetting.AlignmentValue = (float)GetArgument(lineInf, 1, 1)[0];
                    this.textBorderConifiger.SetAlignment(txtAlignSetting);
                    break;
                case FileConversionString.Const_String_Align_Center:
                case FileConversionString.Const_String_Align_CENTER:
                    txtAlignSetting = this.textBorderConifiger.GetAlignment();
                    txtAlignSetting.TxtAlignDirection = TextAlignDirection.ToCenter;
                    txtAlignSetting.AlignmentValue = (float)GetArgument(lineInf, 1, 1)[0];
                    this.textBorderConifiger.SetAlignment(txtAlignSetting);
                    break;
                case FileConversionString.Const_String_Align_LEFT_Ring:
                    // Ring alignment and span angle are kept by RingTextDefaults rather than by
                    // this reader, and ExecutePrintString does not reset them, so they carry over
                    // to every later ring string. The ring methods cap the angle at 360 and use it
                    // as the arc the string may occupy.
                    RingTextDefaults.SetAlignment(RingTextAlignment.Left);
                    RingTextDefaults.SetAngle((float)GetArgument(lineInf, 1, 1)[0]);
                    break;
                case FileConversionString.Const_String_Align_Right_Ring:
                    RingTextDefaults.SetAlignment(RingTextAlignment.Right);
                    RingTextDefaults.SetAngle((float)GetArgument(lineInf, 1, 1)[0]);
                    break;
                case FileConversionString.Const_String_Align_Center_Ring:
                    RingTextDefaults.SetAlignment(RingTextAlignment.Center);
                    RingTextDefaults.SetAngle((float)GetArgument(lineInf, 1, 1)[0]);
                    break;
                case FileConversionString.Const_Turn_Clock_Wise:
                    // The lock flag chooses the ring direction in the text case: set selects
                    // Execute_RingText_CounterClockWise and clear selects
                    // Execute_RingText_ClockWise. Execute_RingText_CounterClockWise clears it
                    // after drawing, so a set flag applies to one ring string.
                    DrawingState.SetIsLocked(true);
                    break;
                case FileConversionString.Const_Turn_Counter_Clock_Wise:
                    DrawingState.SetIsLocked(false);
                    break;
                case FileConversionString.Const_String_Space_Normal:
                    // Direction, size and font style live in textBorderConifiger, which
                    // ExecutePrintString replaces with fresh defaults after every straight string,
                    // so they apply only to the next straight string; the ring methods do not
                    // replace it, so the settings survive a ring string.
                    this.textBorderConifiger.SetDirection(TextDirection.Vertical);
                    this.textBorderConifiger.SetSize((float)GetArgument(lineInf, 1, 1)[0]);
                    break;
                case FileConversionString.Const_String_Space_ToRight:
                    this.textBorderConifiger.SetDirection(TextDirection.Horizontal);
                    this.textBorderConifiger.SetSize((float)GetArgument(lineInf, 1, 1)[0]);
                    break;
                case FileConversionString.Const_String_Space_Bottom_Set:
                    this.textBorderConifiger.SetDirection(TextDirection.Horizontal);
                    this.textBorderConifiger.SetSize((float)GetArgument(lineInf, 1, 1)[0]);
                    break;
                case FileConversionString.Const_String_Space_Bottom_Set_Ring:
                    this.textBorderConifiger.SetDirection(TextDirection.Horizontal);
                    break;
                case FileConversionString.Const_String_Space_Normal_Tilt:
                    this.textBorderConifiger.SetFontStyle(TtfFontStyle.Normal);
                    break;
                case FileConversionString.Const_String_Space_Bold_Tilt:
                    // Bold and oblique combine: bold on an italic style, or oblique on a bold
                    // style, gives BoldItalic. Otherwise the command replaces the style, so
                    // BoldItalic followed by the bold command leaves Bold, and the normal command
                    // clears both.
                    if (this.textBorderConifiger.GetFontStyle() == TtfFontStyle.Italic)
                    {
                        this.textBorderConifiger.SetFontStyle(TtfFontStyle.BoldItalic);
                    }
                    else
                    {
                        this.textBorderConifiger.SetFontStyle(TtfFontStyle.Bold);
                    }

                    break;
                case FileConversionString.Const_String_Space_Oblique:
                    if (this.textBorderConifiger.GetFontStyle() == TtfFontStyle.Bold)
                    {
                        this.textBorderConifiger.SetFontStyle(TtfFontStyle.BoldItalic);
                    }
                    else
                    {
                        this.textBorderConifiger.SetFontStyle(TtfFontStyle.Italic);
                    }

                    break;
                case FileConversionString.Const_Border_Back_Setting:
                    this.Execute_BorderFillSetting(lineInf);
                    break;
                case FileConversionString.Const_Border_Back_Apply:
                    // Applying a pattern number clears only the text-wide list first, so later
                    // text uses the latest number alone. The list for the next logo is not cleared
                    // here, so numbers applied before a logo add up until AddLogoHatch resets it.
                    this.allHatchPatternForBorder.Clear();
                    this.Execute_FillHatchingPatternRef(lineInf);
                    break;
                case FileConversionString.Const_FillClass:
                    // The argument is truncated to int, so 2.7 selects 2, and
                    // ConvertIntToTtfReturnType maps 0 to 5 onto the enum and anything else to
                    // Line. Execute_PrintLogo reads textReturnType to choose between outlines,
                    // hatch lines or both. Selecting Line also replaces allHatchPatternForBorder
                    // and empties the style's hatches, so later text gets no fill until patterns
                    // are applied again.
                    int returnValue = (int)GetArgument(lineInf, 1, 1)[0];
                    TtfReturnType textStyle;
                    ConvertIntToTtfReturnType(out textStyle, returnValue);
                    var txtBorderFillData = this.textBorderConifiger.GetBorderFill();
                    txtBorderFillData.BorderFillType = textStyle;
                    this.textReturnType = textStyle;
                    if (this.textReturnType == TtfReturnType.Line)
                    {
                        this.allHatchPatternForBorder = new List<HatchPattern>();
                        this.textBorderConifiger.GetHatchPatterns().Clear();
                    }
                    break;
                case FileConversionString.Const_Scaleing_Text_Interval:
                    // The value is stored with SetOpacity; both ring text methods read it back
                    // with GetOpacity and use it as the ring radius.
                    DrawingState.SetOpacity((float)GetArgument(lineInf, 1, 1)[0]);
                    break;
                case FileConversionString.Const_Mode_Ring_Strings:
                    DrawingState.SetTextMode(TorridorTextMode.Normal);
                    break;
                case FileConversionString.Const_Mode_Ring:
                    DrawingState.SetTextMode(TorridorTextMode.RingText);
                    break;
                case FileConversionString.Const_Mode_Horizontally:
                    // This command turns Normal into XMirror and any other mode into XRingMirror,
                    // so it mirrors ring text only when it follows the ring mode command; the
                    // vertical command below works the same way with Y. Text and logo commands
                    // return the mode to Normal after use.
                    if (DrawingState.GetTextMode() == TorridorTextMode.Normal)
                    {
                        DrawingState.SetTextMode(TorridorTextMode.XMirror);
                    }
                    else
                    {
                        DrawingState.SetTextMode(TorridorTextMode.XRingMirror);
                    }

                    break;
                case FileConversionString.Const_Mode_Vertical:
                    if (DrawingState.GetTextMode() == TorridorTextMode.Normal)
                    {
                        DrawingState.SetTextMode(TorridorTextMode.YMirror);
                    }
                    else
                    {
                        DrawingState.SetTextMode(TorridorTextMode.YRingMirror);
                    }
                    break;
                case FileConversionString.Const_Pen_Setting:
                    // The first argument is the pen number and the second the weight, read with
                    // start positions 1 and 2. An entry with the same number is written back by
                    // index, which keeps the change even if IndexWeightPair is a value type; with
                    // no such entry a new pair is appended. Set_PenKeySetting then applies the
                    // weight of the entry for the selected font as text spacing.
                    int penNum = (int)GetArgument(lineInf, 1, 1)[0];
                    float penSpace = (float)GetArgument(lineInf, 1, 2)[0];
                    bool isExist = false;
                    for (int i = 0; i < DrawingState.GetItems().Count; i++)
                    {
                        IndexWeightPair penObject = DrawingState.GetItems()[i];
                        if (penObject.GetIndex() == penNum)
                        {
                            penObject.SetWeight(penSpace);
                            DrawingState.GetItems()[i] = penObject;
                            isExist = true;
                        }
                    }

                    if (!isExist)
                    {
                        DrawingState.GetItems().Add(new IndexWeightPair(penNum, penSpace));
                    }

                    this.Set_PenKeySetting();
                    break;
                default:
                    // An unrecognized command does not stop reading; a message with the stream
                    // offset from ReadLine and the upper-cased command word is queued and raised
                    // by OnAfterPreprocessedData.
                    var strErrorMessage = string.Format(CultureInfo.InvariantCulture,
                        ResourceStrings.GetString07(),
                        this.bytesOfLineReadBefore,
                        commandString);
                    ErrorInformationInstance.ErrorInformation.Add(strErrorMessage);
                    break;
            }

            // Freestanding except / Basic figure
            if (shape != null)
            {
                this.DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                shape = null;
            }

            return true;
        }

        /// <summary>
        /// Splits the command into double type array.
        /// </summary>
        /// <param name="commandLine">line to be split.</param>
        /// <param name="sizeOfResult">result size.</param>
        /// <param name="startPosition">由第几个位置开始计算，起始为0.
        /// 值为0表示命令本身，值为1时表示由第1个参数开始计算</param>
        /// <returns>返回以数组形式返回指定大小的记录</returns>
        private static double[] GetArgument(string commandLine, int sizeOfResult, int startPosition)
        {
            string splitStr = string.Empty;
            double[] returnValue = new double[sizeOfResult];
            int counter = 0;

            // Commas, quotes and brackets become spaces, so "LINE(1,2)" splits as "LINE", "1",
            // "2". The brackets are stripped here so the arguments can be parsed.
            commandLine = commandLine.Replace(',', ' ');
            commandLine = commandLine.Replace('"', ' ');
            commandLine = commandLine.Replace('(', ' ');
            commandLine = commandLine.Replace(')', ' ');

            var array = commandLine.Split(' ');
            int j = 0;
            // j walks raw tokens from startPosition and counter counts parsed values. Empty tokens
            // are skipped but still occupy a position: for CMD( 3,4) the split gives CMD, an empty
            // token, 3, 4 and an empty token, so a start of 1 still yields 3 and 4, while a start
            // of 2 yields 3 as its first value.
            while (counter < sizeOfResult)
            {
                if (startPosition + j >= array.Length)
                {
                    break;
                }

                splitStr = array[j + startPosition];
                if (!String.IsNullOrEmpty(splitStr))
                {
                    returnValue[counter++] = Convert.ToDouble(splitStr, CultureInfo.InvariantCulture);
                }

                j++;
            }

            // Returns the result
            return returnValue;
        }

        /// <summary>
        /// 获取参数表，用于读取QUOTE命令
        /// </summary>
        /// <param name="commandLine">命令行</param>
        /// <param name="sizeOfResult">返回的数目</param>
        /// <param name="startPosition">起始位置，由0开始，0表示命令本身，1表示由第1个参数开始计算</param>
        /// <returns>返回参数表，一个数组</returns>
        private static string[] GetParmList(string commandLine, int sizeOfResult, int startPosition)
        {
            // Splits a line whose first argument is a quoted path that may contain spaces. The
            // quoted text, quotes included, is replaced by a copy with spaces turned into
            // underscores so the space split keeps it in one token, and afterwards a token equal
            // to that copy is put back as the quoted text, so a b.dat stays one value. Commas
            // become spaces, brackets stay, and only the first sizeOfResult raw tokens after
            // startPosition are examined, so empty tokens from doubled separators leave trailing
            // entries null.
            int counter = 0;
            string[] returnValue = null;
            int firstPositionOfStr = commandLine.IndexOf(FileConversionString.Const_Double_Quote, 0, StringComparison.Ordinal);
            int secondPositionOfStr = commandLine.IndexOf(FileConversionString.Const_Double_Quote, firstPositionOfStr + 1, StringComparison.Ordinal);
            string strValue = commandLine.Substring(firstPositionOfStr + 1, secondPositionOfStr - firstPositionOfStr - 1);
            string replacedStr = strValue.Replace(' ', '_');
            string rawData = FileConversionString.Const_Double_Quote + strValue + FileConversionString.Const_Double_Quote;
            commandLine = commandLine.Replace(rawData, replacedStr);

            string[] returnStr = new string[sizeOfResult];
            commandLine = commandLine.Replace(',', ' ');
            returnValue = commandLine.Split(' ');
            for (int i = 0; i < sizeOfResult; i++)
            {
                if (startPosition + i >= returnValue.Length)
                {
                    break;
                }

                string str = returnValue[i + startPosition];
                if (!string.IsNullOrEmpty(str))
                {
                    returnStr[counter] = str;
                    counter += 1;
                }
            }

            //replace '_' to ' '
            for (int i = 0; i < returnStr.Length; i++)
            {
                if (returnStr[i] == replacedStr)
                {
                    returnStr[i] = strValue;
                }
            }

            return returnStr;
        }

        /// <summary>
        /// 创建直线
        /// </summary>
        /// <param name="commandLine">处理当前一行</param>
        /// <returns>Returns Line shapes</returns>
        private static IxtadorShape CreateLine(string commandLine)
        {
            // The line runs from the current point read before TranslateEndPoint to the current
            // point read after it, both taken through ClonePoint, so it joins the positions before
            // and after the move. The offset is negated on X in XMirror or on Y in YMirror mode
            // and multiplied by ScaleX and ScaleY, so offset (5, 0) with ScaleX 2 is passed as
            // (10, 0).
            IxtadorPoint startPoint = DrawingState.ClonePoint(DrawingState.GetMidPoint());
            double[] arrayOfLine = GetArgument(commandLine, 2, 1);
            IxtadorPoint lastPoint = null;
            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);

            if (DrawingState.GetTextMode() == TorridorTextMode.XMirror)
            {
                arrayOfLine[0] = -arrayOfLine[0];
            }

            if (DrawingState.GetTextMode() == TorridorTextMode.YMirror)
            {
                arrayOfLine[1] = -arrayOfLine[1];
            }

            DrawingState.TranslateEndPoint(arrayOfLine[0] * DrawingState.GetScaleX(), arrayOfLine[1] * DrawingState.GetScaleY());
            lastPoint = DrawingState.ClonePoint(DrawingState.GetMidPoint());
            line.StartPoint.X = startPoint.X;
            line.StartPoint.Y = startPoint.Y;

            line.EndPoint.X = lastPoint.X;
            line.EndPoint.Y = lastPoint.Y;
            return line;
        }

        /// <summary>
        /// Create an Arc 
        /// </summary>
        /// <param name="commandLine">line to be handled</param>
        /// <param name="isArc">boolean indicating if it's an arc</param>
        /// <returns>Return the IxtadorShape</returns>
        private static IxtadorShape CreateArc(string commandLine, bool isArc)
        {
            // The four arguments are the end point and the center, both relative to the current
            // point, which is where the arc starts. The center is placed at the scaled center
            // offset, the radius is the length of the unscaled center offset, and after the shape
            // is built the scaled end offset is passed to MoveEndPoint.
            IxtadorEllipticalArc ixtadorEllipticalArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            ixtadorEllipticalArc.Manipulator = ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.EllipticalArcCircle);
            IxtadorPoint endPoint = null;
            double[] arcArgs = GetArgument(commandLine, 4, 1);

            bool isAntiClockwiseArc = false;
            double halfStartAngle = 0;  // arc's start angle or circle's start angle
            double endAngle = 0;        // arc's end angle or circle's end angle
            double sweepAngle = 0;      // arc's sweepAngle or circle's sweepAngle
            double backup = 0;

            IxtadorPoint centerPoint = DrawingState.GetMidPoint();
            IxtadorPoint calcPoint = new IxtadorPoint((float)(centerPoint.X + arcArgs[2] * DrawingState.GetScaleX()), (float)(centerPoint.Y + arcArgs[3] * DrawingState.GetScaleY()));
            ixtadorEllipticalArc.CenterPoint = calcPoint;
            ixtadorEllipticalArc.MajorLength = (float)Math.Sqrt(arcArgs[2] * arcArgs[2] + arcArgs[3] * arcArgs[3]);

            // The IsVisible flag, set and cleared by the Const_Sharp and Const_CloseSharp
            // commands, chooses between the two arcs that join the same start and end points.
            isAntiClockwiseArc = DrawingState.GetIsVisible();

            // Calculate start angle
            halfStartAngle = Math.Atan2(-arcArgs[3], -arcArgs[2]);
            // Angles are measured at the center: the start direction points from the center back
            // to the current point, hence the negated center offset, and the end direction points
            // from the center to the end point, whose offset from the center is end minus center.
            // With center offset (2, 0) and end offset (2, 2) the start angle is π and the end
            // angle π/2.
            endAngle = Math.Atan2(arcArgs[1] - arcArgs[3], arcArgs[0] - arcArgs[2]);

            if (isArc)
            {
                // For arcs the start is brought into [0, 2π) and the end into (start - 2π, start],
                // so the sweep is zero or negative. When the flag is set and the sweep is shorter
                // than π, or clear and at least π, start and end swap and the sweep becomes the
                // complementary arc, -(2π + sweep); a set flag therefore yields a sweep of at
                // least π in size and a clear flag one of at most π, both negative.
                while (halfStartAngle < 0)
                {
                    halfStartAngle += FullCircleRadian;
                }

                while (endAngle < halfStartAngle)
                {
                    endAngle += FullCircleRadian;
                }

                while (endAngle > halfStartAngle)
                {
                    endAngle -= FullCircleRadian;
                }

                sweepAngle = endAngle - halfStartAngle;
                // In the example above the end π/2 already lies in (0, π], giving a sweep of -π/2;
                // with the flag clear it is kept, and with the flag set the start becomes π/2 and
                // the sweep -3π/2. A start equal to the end gives 0, which becomes a full turn of
                // -2π with the flag set.
                if (isAntiClockwiseArc && Math.Abs(sweepAngle) < Math.PI)
                {
                    backup = halfStartAngle;
                    halfStartAngle = endAngle;
                    endAngle = backup;
                    sweepAngle = -(FullCircleRadian + sweepAngle);
                }
                else if (!isAntiClockwiseArc && Math.Abs(sweepAngle) >= Math.PI)
                {
                    backup = halfStartAngle;
                    halfStartAngle = endAngle;
                    endAngle = backup;
                    sweepAngle = -(FullCircleRadian + sweepAngle);
                }
            }
            else
            {
                // Circles normalize the other way: the end is placed in [start, start + 2π), so
                // the sweep is zero or positive, and the swap uses the complement 2π - sweep. In
                // the example above the sweep is 3π/2, so a clear flag swaps to start 5π/2 with
                // sweep π/2; a start equal to the end stays at sweep 0 with the flag clear and
                // becomes a full turn of 2π with it set.
                while (halfStartAngle < 0)
                {
                    halfStartAngle += FullCircleRadian;
                }

                while (endAngle < 0)
                {
                    endAngle += FullCircleRadian;
                }

                while (endAngle > halfStartAngle)
                {
                    endAngle -= FullCircleRadian;
                }

                while (endAngle < halfStartAngle)
                {
                    endAngle += FullCircleRadian;
                }

                sweepAngle = endAngle - halfStartAngle;
                if (isAntiClockwiseArc && sweepAngle < Math.PI)
                {
                    backup = halfStartAngle;
                    halfStartAngle = endAngle;
                    endAngle = backup;
                    sweepAngle = FullCircleRadian - sweepAngle;
                }
                else if (!isAntiClockwiseArc && sweepAngle >= Math.PI)
                {
                    backup = halfStartAngle;
                    halfStartAngle = endAngle;
                    endAngle = backup;
                    sweepAngle = FullCircleRadian - sweepAngle;
                }
            }

            // After a swap the start angle is not brought back into [0, 2π), as the 5π/2 in the
            // circle example shows.
            ixtadorEllipticalArc.SweepAngle = (float)sweepAngle;
            ixtadorEllipticalArc.AxisAngle = 0;
            ixtadorEllipticalArc.StartAngle = (float)halfStartAngle;

            endPoint = new IxtadorPoint((float)(arcArgs[0] * DrawingState.GetScaleX()), (float)(arcArgs[1] * DrawingState.GetScaleY()));
            DrawingState.MoveEndPoint(endPoint);
            return ixtadorEllipticalArc;
        }

        /// <summary>
        /// Creates the rectangle.
        /// </summary>
        /// <param name="commandLine">Command line to be handled</param>
        /// <returns>Rectangle instance created by the drawing state</returns>
        private static IxtadorShape CreateRectangle(string commandLine)
        {
            // The first argument is the full side length, and each corner lies half of it from the
            // current point on each axis, scaled separately by ScaleX and ScaleY, so a side of 4
            // with ScaleX 2 and ScaleY 1 gives an 8 by 4 box centered on the current point.
            // Vertices go lower-left, lower-right, upper-right, upper-left, the polyline is
            // closed, and the current point is not moved.
            double[] xyCoordinates = GetArgument(commandLine, 2, 1);
            double halfSideLength = xyCoordinates[0] / 2.0;
            IxtadorPoint centerPoint = DrawingState.GetMidPoint();
            IxtadorPolyline ixtadorPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            ixtadorPolyline.Manipulator = ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.PolylineBox);

            ixtadorPolyline.Vertices.Add(new IxtadorPoint((float)(centerPoint.X - halfSideLength * DrawingState.GetScaleX()), (float)(centerPoint.Y - halfSideLength * DrawingState.GetScaleY())));
            ixtadorPolyline.Vertices.Add(new IxtadorPoint((float)(centerPoint.X + halfSideLength * DrawingState.GetScaleX()), (float)(centerPoint.Y - halfSideLength * DrawingState.GetScaleY())));
            ixtadorPolyline.Vertices.Add(new IxtadorPoint((float)(centerPoint.X + halfSideLength * DrawingState.GetScaleX()), (float)(centerPoint.Y + halfSideLength * DrawingState.GetScaleY())));
            ixtadorPolyline.Vertices.Add(new IxtadorPoint((float)(centerPoint.X - halfSideLength * DrawingState.GetScaleX()), (float)(centerPoint.Y + halfSideLength * DrawingState.GetScaleY())));
            ixtadorPolyline.Closed = true;

            return ixtadorPolyline;
        }

        /// <summary>
        /// Creates the flash.
        /// </summary>
        /// <param name="commandLine">Command line to be handled</param>
        /// <returns>Flash instance created by the drawing state</returns>
        private static IxtadorShape CreateFlash(string commandLine)
        {
            // A flash is a full circle, ratio 1 and sweep 2π, centered on a ClonePoint copy of the
            // current point; its MajorLength is the argument as given, not multiplied by ScaleX or
            // ScaleY, and the current point is not moved.
            IxtadorEllipticalArc ixtadorEllipticalArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            ixtadorEllipticalArc.Manipulator = ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.EllipticalArcFlash);

            ixtadorEllipticalArc.MajorLength = (float)GetArgument(commandLine, 1, 1)[0];
            ixtadorEllipticalArc.CenterPoint = DrawingState.ClonePoint(DrawingState.GetMidPoint());
            ixtadorEllipticalArc.RatioMinorMajor = 1f;
            ixtadorEllipticalArc.SweepAngle = FullCircleRadian;
            ixtadorEllipticalArc.StartAngle = 0;
            ixtadorEllipticalArc.AxisAngle = 0;
            return ixtadorEllipticalArc;
        }

        /// <summary>
        /// Include Logo Command
        /// </summary>
        /// <param name="commandLine">Command line to be handled</param>
        private void Include_Logo_Command(string commandLine)
        {
            // files[0] is the path, files[1] must equal Const_Logo in any letter case or only a
            // message with the stream offset is queued, files[2] picks the kind of include, and
            // files[3] is the number the print and select commands later look for. A kind word
            // matching no case adds nothing and reports nothing, and a number that is not an
            // integer makes Convert.ToInt32 throw.
            IncludeEntry include = new LogoShape();
            string[] files = GetParmList(commandLine, 4, 1);

            if (files[1].ToUpper(CultureInfo.InvariantCulture).Equals(FileConversionString.Const_Logo))
            {
                files[0] = files[0].Trim('"');

                var symobl = files[2].ToUpper(CultureInfo.InvariantCulture);

                switch (symobl)
                {
                    case FileConversionString.Const_KAKUEN:
                        // Each logo kind loads its file right away through IncludeLogo, but the
                        // entry is added to includeList even when loading fails; its path then
                        // goes to missingLogoList, and the next print command reports it and
                        // blanks the path so it can never match.
                        include = new LogoShape(Convert.ToInt32(files[3], CultureInfo.InvariantCulture), files[0], LogoIncludeType.Logo);
                        var logo = (LogoShape)include;

                        if (!IncludeLogo(ref logo))
                        {
                            this.missingLogoList.Add(logo.GetPath());
                        }

                        this.includeList.Add(logo);
                        break;
                    case FileConversionString.Const_KYOGOMARK:
                        include = new LogoShape(Convert.ToInt32(files[3], CultureInfo.InvariantCulture), files[0], LogoIncludeType.RealLogo);
                        logo = (LogoShape)include;

                        if (!IncludeLogo(ref logo))
                        {
                            this.missingLogoList.Add(logo.GetPath());
                        }

                        this.includeList.Add(logo);
                        break;
                    case FileConversionString.Const_HYOZAIMARK:
                        include = new LogoShape(Convert.ToInt32(files[3], CultureInfo.InvariantCulture), files[0], LogoIncludeType.BigLogo);
                        logo = (LogoShape)include;

                        if (!IncludeLogo(ref logo))
                        {
                            this.missingLogoList.Add(logo.GetPath());
                        }

                        this.includeList.Add(logo);
                        break;
                    case FileConversionString.Const_TEXT:
                    case FileConversionString.Const_MTEXT:
                    case FileConversionString.Const_SS_TEXT:
                        // A font that IsFontExist does not find has its path reduced by
                        // ExtractFileName to the text after the last Const_BackSlash, and the same
                        // name is queued in unavailableFontNameList; the text case of
                        // ProcessCommand later matches includes by that exact name to apply a
                        // substitute. Fonts that are found keep their full path, which
                        // Execute_SelectFont passes to the text style.
                        include = new FontIncludeSetting(Convert.ToInt32(files[3], CultureInfo.InvariantCulture), files[0], FontIncludeType.Ttf);

                        var fontName = (FontIncludeSetting)include;
                        if (!FileConversionUtil.IsFontExist(fontName.GetPath()))
                        {
                            var missingFontName = ExtractFileName(fontName.GetPath());
                            this.unavailableFontNameList.Add(missingFontName);

                            fontName.SetPath(missingFontName);
                        }

                        this.includeList.Add(fontName);
                        break;
                    case FileConversionString.Const_SINTEXT: // Standard Font Set
                    case FileConversionString.Const_MSINTEXT:
                        include = new FontIncludeSetting(Convert.ToInt32(files[3], CultureInfo.InvariantCulture), files[0], FontIncludeType.Standard);
                        fontName = (FontIncludeSetting)include;
                        if (!FileConversionUtil.IsFontExist(fontName.GetPath()))
                        {
                            var missingFontName = ExtractFileName(fontName.GetPath());
                            this.unavailableFontNameList.Add(missingFontName);

                            fontName.SetPath(missingFontName);
                        }

                        this.includeList.Add(fontName);
                        break;
                    case FileConversionString.Const_OCRTEXT:
                    case FileConversionString.Const_MOCRTEXT:
                    case FileConversionString.Const_SOCRTEXT:
                        include = new FontIncludeSetting(Convert.ToInt32(files[3], CultureInfo.InvariantCulture), files[0], FontIncludeType.Alternate);
                        fontName = (FontIncludeSetting)include;

                        if (!FileConversionUtil.IsFontExist(fontName.GetPath()))
                        {
                            var missingFontName = ExtractFileName(fontName.GetPath());
                            this.unavailableFontNameList.Add(missingFontName);

                            fontName.SetPath(missingFontName);
                        }

                        this.includeList.Add(fontName);
                        break;
                }
            }
            else
            {
                var stringMessage = string.Format(CultureInfo.InvariantCulture,
                    ResourceStrings.GetString12(),
                    this.bytesOfLineReadBefore);
                ErrorInformationInstance.ErrorInformation.Add(stringMessage);
            }
        }

        /// <summary>
        /// Loads the shapes of an included logo.
        /// </summary>
        /// <param name="logo">included logo</param>
        /// <returns>False : the logo file was not found or is not a logo</returns>
        private static bool IncludeLogo(ref LogoShape logo)
        {
            // Returns false when the file does not exist or the entry is not one of the three logo
            // kinds; otherwise the file is read with LogoReader, the shapes of its first layer are
            // stored on the logo, and true is returned. Execute_PrintLogo calls it again before
            // its number test, so each print reloads every logo with a path up to the one that
            // matches.
            ShapeDocument cbnShape = null;
            if (!File.Exists(logo.GetPath()))
            {
                return false;
            }

            if (logo.GetLogoType() == LogoIncludeType.BigLogo || logo.GetLogoType() == LogoIncludeType.Logo || logo.GetLogoType() == LogoIncludeType.RealLogo)
            {
                using (var logoReader = new LogoReader())
                {
                    cbnShape = logoReader.Read(logo.GetPath());
                    logo.SetShapes(cbnShape.LayerList[0].ShapeList);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Places an included logo at the current position.
        /// </summary>
        /// <param name="commandLine">line to be handled</param>
        /// <param name="keepOriginalSize">true to keep the logo's own size</param>
        private void Execute_PrintLogo(string commandLine, bool keepOriginalSize)
        {
            // Places the logo whose include number equals the argument at the current point. Its
            // shapes are cloned, scaled so the logo's height equals the current zoom (or kept at
            // their own size), mirrored for a mirror mode, turned by the current rotation and
            // moved to the current point; textReturnType then decides whether outlines, hatch
            // lines or both are added to the first layer.
            double[] indexOfargument = GetArgument(commandLine, 1, 1);
            int logoNumber = (int)indexOfargument[0];
            LogoShape logo = new LogoShape();
            bool isFound = false;
            float logoHeight = 0f;
            float baseScale = 1f;
            float scaleValueX = 1f;
            float scaleValueY = 1f;
            string logoFileName = string.Empty;

            // Report the logos that could not be loaded
            if (this.missingLogoList != null)
            {
                // Logos that could not be loaded are reported here, once each, with the current
                // stream offset, and every include whose path equals one of them gets an empty
                // path so the lookup below skips it; the list is then cleared.
                if (this.missingLogoList.Count > 0)
                {
                    foreach (string missingLogo in this.missingLogoList)
                    {
                        var message = string.Format(CultureInfo.InvariantCulture,
                            ResourceStrings.GetString11(),
                            this.bytesOfLineReadBefore,
                            missingLogo);
                        ErrorInformationInstance.ErrorInformation.Add(message);
                        foreach (IncludeEntry include in this.includeList)
                        {
                            if (include.GetPath().Equals(missingLogo))
                            {
                                var missingLogoShape = (LogoShape)include;
                                missingLogoShape.SetPath(string.Empty);
                            }
                        }
                    }

                    this.missingLogoList.Clear();
                }
            }

            // Only logo includes are considered, and because the number test comes last,
            // IncludeLogo runs for each one with a path until the first match, reloading its
            // shapes; the first entry with the number wins when several share it.
            foreach (IncludeEntry include in this.includeList)
            {
                if (include.GetIncludeType() == IncludeType.Logo)
                {
                    logo = (LogoShape)include;
                    if (!string.IsNullOrEmpty(logo.GetPath()) && IncludeLogo(ref logo) && include.GetDepth() == logoNumber)
                    {
                        isFound = true;
                        break;
                    }
                }
            }

            // When no logo matched, nothing is drawn and no message is queued; only the text mode
            // reset at the end of the method still happens.
            if (isFound)
            {
                float[] logoBounds = new float[4];
                logoFileName = logo.GetPath();
                IxtadorRectangle boundary = new IxtadorRectangle();
                IList<IxtadorShape> logoShapes = logo.GetShapes();
                IxtadorShape firstShape = null;
                IxtadorPoint alignmentPoint = new IxtadorPoint(0f, 0f);
                IxtadorPoint startPoint = new IxtadorPoint();
                IxtadorPoint endPoint = new IxtadorPoint();
                List<IxtadorShape> lstIxtadorShape = new List<IxtadorShape>();
                // ShapeUtil.Boundary fills the rectangle with the extent of the logo's own shapes;
                // the four values go to AddLogoHatch as lower-left X and Y and upper-right X and
                // Y.
                ShapeUtil.Boundary(logo.GetShapes(), boundary);
                logoHeight = boundary.Height;
                logoBounds[0] = boundary.LowerLeftPoint.X;
                logoBounds[1] = boundary.LowerLeftPoint.Y;
                logoBounds[2] = boundary.UpperRightPoint.X;
                logoBounds[3] = boundary.UpperRightPoint.Y;
                if (!keepOriginalSize)
                {
                    // baseScale is the zoom divided by the logo's height, so a logo 20 units tall
                    // with zoom 5 is scaled by 0.25 before ScaleX and ScaleY multiply in; with a
                    // height of 0 the float division gives an infinite or NaN factor.
                    baseScale = DrawingState.GetZoom() / logoHeight;
                }

                scaleValueX = baseScale * DrawingState.GetScaleX();
                scaleValueY = baseScale * DrawingState.GetScaleY();
                // logoShapes[0] needs at least one shape, and GetEndPoints throws
                // NotSupportedException when that first shape is not a line, polyline or
                // elliptical arc.
                firstShape = logoShapes[0];
                GetEndPoints(firstShape, ref startPoint, ref endPoint);

                // The order is scale, then mirror, then rotate, then move, so the flip is made
                // about the logo's own origin before it is turned and placed. XMirror modes negate
                // X through VerticalSymmetryTransformation and YMirror modes negate Y through
                // Do_Symmetry; the rotation is GetRotation in degrees turned into radians and
                // negated, so 90 becomes -π/2.
                if (DrawingState.GetTextMode() == TorridorTextMode.Normal)
                {
                    foreach (IxtadorShape shape in logoShapes)
                    {
                        IxtadorShape cloneShape = shape.Clone();
                        cloneShape.Scale(scaleValueX, scaleValueY);
                        cloneShape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        cloneShape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(cloneShape);
                    }
                }
                else if (DrawingState.GetTextMode() == TorridorTextMode.XMirror || DrawingState.GetTextMode() == TorridorTextMode.XRingMirror)
                {
                    foreach (IxtadorShape shape in logoShapes)
                    {
                        IxtadorShape cloneShape = shape.Clone();
                        cloneShape.Scale(scaleValueX, scaleValueY);
                        VerticalSymmetryTransformation(cloneShape);
                        cloneShape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        cloneShape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(cloneShape);
                    }
                }
                else if (DrawingState.GetTextMode() == TorridorTextMode.YMirror || DrawingState.GetTextMode() == TorridorTextMode.YRingMirror)
                {
                    foreach (IxtadorShape shape in logoShapes)
                    {
                        IxtadorShape cloneShape = shape.Clone();
                        cloneShape.Scale(scaleValueX, scaleValueY);
                        Do_Symmetry(cloneShape);
                        cloneShape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        cloneShape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(cloneShape);
                    }
                }

                // Line and TtfLine add the outlines as one batch; Ttf and TtfLine add hatch lines;
                // Font adds hatch lines and the outlines one shape at a time. Modes not named here
                // add nothing, and in Line mode AddLogoHatch is not called, so patterns applied
                // for logos stay pending for the next logo.
                if (this.textReturnType == TtfReturnType.Line || this.textReturnType == TtfReturnType.TtfLine)
                {
                    this.DocumentOfShapes.LayerList[0].AddShapes(lstIxtadorShape);
                }

                if (this.textReturnType == TtfReturnType.Ttf || this.textReturnType == TtfReturnType.TtfLine)
                {
                    this.AddLogoHatch(logoFileName, logoBounds, alignmentPoint, logoHeight, scaleValueX, scaleValueY, keepOriginalSize);
                }
                else if (this.textReturnType == TtfReturnType.Font)
                {
                    this.AddLogoHatch(logoFileName, logoBounds, alignmentPoint, logoHeight, scaleValueX, scaleValueY, keepOriginalSize);
                    foreach (IxtadorShape shape in lstIxtadorShape)
                    {
                        this.DocumentOfShapes.LayerList[0].AddShapes(shape);
                    }
                }
            }

            // The mode returns to Normal whether or not a logo was placed, so a mirror or ring
            // mode set before a print command does not reach the next text line.
            DrawingState.SetTextMode(TorridorTextMode.Normal);
        }

        /// <summary>
        /// Gets the start and end point of a shape.
        /// </summary>
        /// <param name="shape">shape to be handled</param>
        /// <param name="startPoint">receives the start point</param>
        /// <param name="endPoint">receives the end point</param>
        /// <returns>True when the points were set</returns>
        private static bool GetEndPoints(IxtadorShape shape, ref IxtadorPoint startPoint, ref IxtadorPoint endPoint)
        {
            // Writes into the caller's point objects through their X and Y setters and returns
            // true. For an elliptical arc whose manipulator is not EllipticalArcCircle, such as a
            // flash, the points are left as they were but true is still returned; any other shape
            // type throws. With radius 2, center (0, 0), start 0 and sweep π/2 the points are (2,
            // 0) and about (0, 2).
            bool isSet = false;
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Line:
                    var line = (IxtadorLine)shape;
                    startPoint.X = line.StartPoint.X;
                    startPoint.Y = line.StartPoint.Y;
                    endPoint.X = line.EndPoint.X;
                    endPoint.Y = line.EndPoint.Y;
                    isSet = true;
                    break;
                case IxtadorShapeType.Polyline:
                    var polyline = (IxtadorPolyline)shape;
                    startPoint.X = polyline.Vertices[0].X;
                    startPoint.Y = polyline.Vertices[0].Y;
                    endPoint.X = polyline.Vertices[polyline.Vertices.Count - 1].X;
                    endPoint.Y = polyline.Vertices[polyline.Vertices.Count - 1].Y;
                    isSet = true;
                    break;
                case IxtadorShapeType.EllipticalArc:
                    if (shape.Manipulator == ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.EllipticalArcCircle))
                    {
                        var arc = (IxtadorEllipticalArc)shape;
                        float startAngle = arc.StartAngle;
                        float endAngle = startAngle + arc.SweepAngle;
                        float radius = arc.MajorLength;
                        float centerX = arc.CenterPoint.X;
                        float centerY = arc.CenterPoint.Y;
                        startPoint.X = (float)(radius * Math.Cos(startAngle)) + centerX;
                        startPoint.Y = (float)(radius * Math.Sin(startAngle)) + centerY;
                        endPoint.X = (float)(radius * Math.Cos(endAngle)) + centerX;
                        endPoint.Y = (float)(radius * Math.Sin(endAngle)) + centerY;
                    }

                    isSet = true;
                    break;
                default:
                    throw new NotSupportedException("undefined shape used in Font, " + shape.ShapeType);
            }

            return isSet;
        }

        /// <summary>
        /// Mirrors a shape at the X axis.
        /// </summary>
        /// <param name="symmetryShape">shape to be handled.</param>
        private static void Do_Symmetry(IxtadorShape symmetryShape)
        {
            // Flips a shape across the X axis by negating Y. Arcs get a negated center Y, a start
            // angle of 2π minus the old one and a negated sweep, so start 0.5 with sweep 1 becomes
            // start 2π - 0.5 with sweep -1; lines negate the Y of both ends, and other shape types
            // throw NotSupportedException.
            IxtadorPoint tmpPosition = new IxtadorPoint();

            switch (symmetryShape.ShapeType)
            {
                case IxtadorShapeType.Polyline:
                    {

                        var polyLine = (IxtadorPolyline)symmetryShape;
                        // Negating a vertex reached through the loop variable affects the polyline
                        // only if IxtadorPoint is a reference type.
                        foreach (var tmpPosition1 in polyLine.Vertices)
                        {
                            tmpPosition = tmpPosition1;
                            tmpPosition.Y = -tmpPosition.Y;
                        }
                    }

                    break;
                case IxtadorShapeType.EllipticalArc:
                    {
                        var halfStartAngle = 0f;
                        var ellipseArc = (IxtadorEllipticalArc)symmetryShape;
                        ellipseArc.CenterPoint.Y = -ellipseArc.CenterPoint.Y;
                        halfStartAngle = ellipseArc.StartAngle;
                        ellipseArc.StartAngle = FullCircleRadian - halfStartAngle;
                        ellipseArc.SweepAngle = -ellipseArc.SweepAngle;

                    }

                    break;
                case IxtadorShapeType.Line:
                    {
                        var ixtadorLine = (IxtadorLine)symmetryShape;
                        ixtadorLine.StartPoint.Y = -ixtadorLine.StartPoint.Y;
                        ixtadorLine.EndPoint.Y = -ixtadorLine.EndPoint.Y;
                    }

                    break;
                default:
                    throw new NotSupportedException("undefined shape used in Font, " + symmetryShape.ToString());
            }
        }

        /// <summary>
        /// Mirrors a shape at the Y axis.
        /// </summary>
        /// <param name="symmetryShape">shape to be handled.</param>
        private static void VerticalSymmetryTransformation(IxtadorShape symmetryShape)
        {
            // Flips a shape across the Y axis by negating X. Arcs get a negated center X, a start
            // angle of π minus the old one and a negated sweep, so start 0.5 with sweep 1 becomes
            // start π - 0.5 with sweep -1; lines negate the X of both ends, the polyline branch
            // writes through the loop variable as Do_Symmetry does, and other types throw.
            IxtadorPoint tmpPosition = new IxtadorPoint();

            switch (symmetryShape.ShapeType)
            {
                case IxtadorShapeType.Polyline:
                    {
                        var polyLine = (IxtadorPolyline)symmetryShape;
                        foreach (IxtadorPoint tmpPosition1 in polyLine.Vertices)
                        {
                            tmpPosition = tmpPosition1;
                            tmpPosition.X = -tmpPosition.X;
                        }
                    }

                    break;
                case IxtadorShapeType.EllipticalArc:
                    {
                        var halfStartAngle = 0f;
                        var ellipseArc = (IxtadorEllipticalArc)symmetryShape;
                        ellipseArc.CenterPoint.X = -ellipseArc.CenterPoint.X;
                        halfStartAngle = ellipseArc.StartAngle;
                        ellipseArc.StartAngle = (float)Math.PI - halfStartAngle;
                        ellipseArc.SweepAngle = -ellipseArc.SweepAngle;
                        break;

                    }

                case IxtadorShapeType.Line:
                    {
                        var ixtadorLine = (IxtadorLine)symmetryShape;
                        ixtadorLine.StartPoint.X = -ixtadorLine.StartPoint.X;
                        ixtadorLine.EndPoint.X = -ixtadorLine.EndPoint.X;

                        break;
                    }

                default:
                    throw new NotSupportedException("undefined shape used in Font, " + symmetryShape.ShapeType);
            }
        }

        /// <summary>
        /// Adds the hatch lines of a placed logo.
        /// </summary>
        /// <param name="fileName">logo file</param>
        /// <param name="boundary">logo bounds</param>
        /// <param name="alignmentPoint">alignment point</param>
        /// <param name="height">logo height</param>
        /// <param name="scaleValueX">scale in X</param>
        /// <param name="scaleValueY">scale in Y</param>
        /// <param name="keepOriginalSize">true to keep the logo's own size</param>
        private void AddLogoHatch(string fileName, float[] boundary, IxtadorPoint alignmentPoint, float height, float scaleValueX, float scaleValueY, bool keepOriginalSize)
        {
            // Nothing is drawn when no patterns are pending, but the pending list is replaced with
            // an empty one in every case, so patterns applied before a logo affect that one logo
            // only. The height given to ImportLogoHatch is the current zoom when the logo is
            // fitted and the logo's own height when it keeps its size, matching how
            // Execute_PrintLogo sized the outlines.
            if (this.hatchPatternsForBorder.Count > 0)
            {
                IList<IxtadorShape> hatchShapes;
                if (!keepOriginalSize)
                {
                    hatchShapes = ImportLogoHatch(fileName, this.hatchPatternsForBorder, boundary, DrawingState.GetZoom(), scaleValueX, scaleValueY, alignmentPoint);
                }
                else
                {
                    hatchShapes = ImportLogoHatch(fileName, this.hatchPatternsForBorder, boundary, height, scaleValueX, scaleValueY, alignmentPoint);
                }

                foreach (IxtadorShape shape in hatchShapes)
                {
                    this.DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                }
            }

            this.hatchPatternsForBorder = new List<HatchPattern>();
        }

        /// <summary>
        /// Draws the text string at the current position with the current alignment.
        /// </summary>
        private void ExecutePrintString()
        {
            // Converts the whole string with TextShapeConverter, shifts the current point for the
            // mirror mode and the alignment, then rotates each shape by the negated current
            // rotation and moves it to the current point. The shapes are added to the first layer
            // as one group, and the text style is replaced by a fresh one, so each straight string
            // uses the style settings made since the previous one.
            List<IxtadorShape> textFonts = null;               //Draw Strings
            var lstIxtadorShape = new List<IxtadorShape>();    //New String List
            float scaleValueX = 1f;
            float scaleValueY = 1f;
            float stringWidth = 0f;  //Font width
            float stringHeight = 0f; //Font height
            float[] fontBoundsPoint = new float[8];

            // ConvertTextToShapes also fills fontBoundsPoint: the width is entry 2 minus entry 0
            // and the height entry 7 minus entry 1. scaleValueX and scaleValueY stay 1 in this
            // method, so the only extra scaling below is the alignment ratio.
            textFonts = TextShapeConverter.ConvertTextToShapes(this.textBorderConifiger, DrawingState.GetTextMode(), fontBoundsPoint, DrawingState.GetScaleX(), DrawingState.GetScaleY());
            stringWidth = fontBoundsPoint[2] - fontBoundsPoint[0];
            stringHeight = fontBoundsPoint[7] - fontBoundsPoint[1];
            if (DrawingState.GetTextMode() == TorridorTextMode.YMirror)
            {
                DrawingState.TranslateEndPoint(0d, -stringHeight);
            }

            TextAlignmentSettings alignment = this.textBorderConifiger.GetAlignment();
            // In XMirror mode the current point moves left by the full string width once: before
            // drawing for right alignment and after drawing for the other directions. These moves
            // and the alignment shifts below are not undone, so following commands start from the
            // shifted point.
            if (alignment.TxtAlignDirection == TextAlignDirection.ToRight && DrawingState.GetTextMode() == TorridorTextMode.XMirror)
            {
                DrawingState.TranslateEndPoint(-stringWidth, 0d);
            }

            alignment = this.textBorderConifiger.GetAlignment();
            if (alignment.TxtAlignDirection == TextAlignDirection.ToRight)
            {
                // Right alignment draws from the current point without moving it. A non-zero
                // alignment width no larger than the string width squeezes the shapes horizontally
                // by width divided by string width, so a width of 30 for a string 60 wide gives a
                // ratio of 0.5; a width of 0 or more than the string width draws it unsqueezed.
                if (alignment.AlignmentValue > stringWidth || alignment.AlignmentValue == 0f)
                {
                    foreach (IxtadorShape shape in textFonts)
                    {
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(shape);
                    }
                }
                else
                {
                    float ratio = alignment.AlignmentValue / stringWidth;
                    foreach (IxtadorShape shape in textFonts)
                    {
                        shape.Scale(ratio * scaleValueX, scaleValueY);
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(shape);
                    }
                }
            }

            alignment = this.textBorderConifiger.GetAlignment();
            if (alignment.TxtAlignDirection == TextAlignDirection.ToLeft)
            {
                // Left alignment first moves the current point left by the drawn width: the full
                // string width when unsqueezed, or the string width times the ratio, which equals
                // the alignment width, when squeezed, so a string 60 wide with width 30 moves the
                // point by 30.
                if (alignment.AlignmentValue > stringWidth || alignment.AlignmentValue == 0f)
                {
                    DrawingState.TranslateEndPoint(-stringWidth, 0d);
                    foreach (IxtadorShape shape in textFonts)
                    {
                        shape.Scale(scaleValueX, scaleValueY);
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(shape);
                    }
                }
                else
                {
                    float ratio = alignment.AlignmentValue / stringWidth;
                    DrawingState.TranslateEndPoint(-stringWidth * ratio, 0d);
                    foreach (IxtadorShape shape in textFonts)
                    {
                        shape.Scale(ratio * scaleValueX, scaleValueY);
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(shape);
                    }
                }
            }

            alignment = this.textBorderConifiger.GetAlignment();
            if (alignment.TxtAlignDirection == TextAlignDirection.ToCenter)
            {
                // Center alignment moves the point left by half the drawn width; squeezed, ratio
                // times string width over 2 is half the alignment width, 15 for a width of 30.
                float halfWidth = stringWidth / 2f;
                if (alignment.AlignmentValue > stringWidth || alignment.AlignmentValue == 0f)
                {
                    DrawingState.TranslateEndPoint(-halfWidth, 0d);
                    foreach (IxtadorShape shape in textFonts)
                    {
                        shape.Scale(scaleValueX, scaleValueY);
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(shape);
                    }
                }
                else
                {
                    float ratio = alignment.AlignmentValue / stringWidth;
                    float shift = ratio * stringWidth / 2f;
                    DrawingState.TranslateEndPoint(-shift, 0d);
                    foreach (IxtadorShape shape in textFonts)
                    {
                        shape.Scale(ratio * scaleValueX, scaleValueY);
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                        lstIxtadorShape.Add(shape);
                    }
                }
            }

            if (this.textBorderConifiger.GetAlignment().TxtAlignDirection != TextAlignDirection.ToRight && DrawingState.GetTextMode() == TorridorTextMode.XMirror)
            {
                DrawingState.TranslateEndPoint(-stringWidth, 0d);
            }

            // Replacing the style resets the font label, alignment, direction, size, font style,
            // spacing and hatches to the TextStyleSettings defaults, so a font must be selected
            // again before the next straight string; only the scale is carried over from the zoom,
            // or set to 1 when the zoom equals -1.
            this.textBorderConifiger = new TextStyleSettings();
            if (DrawingState.GetZoom() != -1f)
            {
                this.textBorderConifiger.SetScale(DrawingState.GetZoom());
            }
            else
            {
                this.textBorderConifiger.SetScale(1f);
            }

            // An empty string, or an alignment direction other than the three handled, leaves the
            // list empty, and then no group is added.
            if (lstIxtadorShape.Count > 0)
            {
                IxtadorGroup grpAllString = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
                grpAllString.AddShapes(lstIxtadorShape);
                this.DocumentOfShapes.LayerList[0].ShapeList.Add(grpAllString);
            }
        }

        /// <summary>
        /// Selects the font used for the following text.
        /// </summary>
        /// <param name="commandLine">line to be handled</param>
        /// <param name="fontType">type of the font</param>
        private void Execute_SelectFont(string commandLine, FontIncludeType fontType)
        {
            // The argument is truncated to int and remembered for Set_PenKeySetting, which runs
            // only when a pen command is processed, so a pen command must follow the font
            // selection to apply its spacing. The text style gets the path of the first included
            // font with this number and the requested type; with no match the label is left as it
            // was.
            double[] indexOfargument = GetArgument(commandLine, 1, 1);
            int fontNumber = (int)indexOfargument[0];
            this.realFontOrderNumber = fontNumber;
            if (this.includeList.Count > 0)
            {
                foreach (IncludeEntry include in this.includeList)
                {
                    if (include.GetIncludeType() == IncludeType.Font)
                    {
                        var font = (FontIncludeSetting)include;
                        if (font.GetDepth() == fontNumber && font.IncludeType() == fontType)
                        {
                            this.textBorderConifiger.SetLabel(font.GetPath());
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the escaped characters of a text string.
        /// </summary>
        /// <param name="commandString">command of the text line</param>
        /// <param name="text">raw text</param>
        /// <returns>decoded text</returns>
        private static string FormatString(string commandString, string text)
        {
            string result = string.Empty;
            if (commandString.Equals(FileConversionString.Const_Double_Quote_GS))
            {
                // Hexadecimal character codes of 4 digits
                int length = text.Length;
                // For the GS form, decoding starts at index 1, so the first character is skipped,
                // and each following group of four hexadecimal digits becomes one UTF-16
                // character: X00410042 gives AB. A final group shorter than four is dropped, and a
                // group that is not hexadecimal makes int.Parse throw.
                int position = 1;
                while (position < text.Length)
                {
                    int code = 0;
                    if (length < position + 4)
                    {
                        break;
                    }

                    code = int.Parse(text.Substring(position, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    result += ((char)code).ToString(CultureInfo.InvariantCulture);
                    position += 4;
                }
            }
            else
            {
                // Plain text is copied in runs up to each backslash. A backslash followed by
                // another backslash or a quote yields that second character; otherwise the next
                // three characters are read as a decimal code, so a backslash followed by 065
                // gives A, and fewer than three following characters make Substring throw. The
                // changes to i allow for the loop's own i++, which lands i on the next backslash
                // or past the end.
                int length = text.Length;
                int escapeIndex = -1;
                for (int i = 0; i < length; i++)
                {
                    escapeIndex = text.IndexOf('\\', i);
                    if (escapeIndex == -1)
                    {
                        string rest = text.Substring(i, length - i);
                        result += rest;
                        i += rest.Length;
                    }
                    else if (escapeIndex > i)
                    {
                        string part = text.Substring(i, escapeIndex - i);
                        result += part;
                        i += part.Length - 1;
                    }
                    else
                    {
                        int nextEscape = text.IndexOf('\\', i + 1);
                        int nextQuote = text.IndexOf('"', i + 1);
                        if (nextEscape == i + 1 || nextQuote == i + 1)
                        {
                            result += text.Substring(i + 1, 1);
                            i++;
                        }
                        else
                        {
                            // Decimal character code of 3 digits
                            string codeText = text.Substring(i + 1, 3);
                            int code = Convert.ToInt32(codeText, CultureInfo.InvariantCulture);
                            char character = (char)code;
                            result += character.ToString();
                            i += 3;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Draws the text clockwise along a ring around the current position.
        /// </summary>
        private void Execute_RingText_ClockWise()
        {
            // Draws each character on a ring whose radius comes from GetOpacity, centered on the
            // current point, starting from 360 minus the current rotation in degrees. The whole
            // string is converted once to measure it; each character is then converted on its own,
            // placed above the center, turned about the center, and the finished characters are
            // rotated as one for the ring alignment and added as a rotatable group.
            var textFonts = new List<IxtadorShape>();      //Draw Strings
            var lstIxtadorShape = new List<IxtadorShape>();    //New String List
            IxtadorGroup grpAllString = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            grpAllString.Manipulator = ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.GroupRotatable);
            float[] fontBoundsPoint = new float[8];
            float strPosition_X = 0f;
            float strPosition_Y = 0f;
            float scaleValueX = 1f;
            float rotAng = 0f;
            float sumStr = 0f;
            float centerX = DrawingState.GetMidPoint().X;
            float centerY = DrawingState.GetMidPoint().Y;
            float radius = DrawingState.GetOpacity();
            float startAngle = 360f - DrawingState.GetRotation();
            float cosHAng = startAngle;
            float strWidth = 0f;
            float height = 0f;

            TextShapeConverter.ConvertTextToShapes(this.textBorderConifiger, DrawingState.GetTextMode(), fontBoundsPoint, DrawingState.GetScaleX(), DrawingState.GetScaleY());
            strWidth = fontBoundsPoint[2] - fontBoundsPoint[0];
            height = fontBoundsPoint[5] - fontBoundsPoint[1];

            // The cap is written back to RingTextDefaults, so an angle over 360 stays at 360 for
            // every later ring string.
            if (RingTextDefaults.GetAngle() > 360f)
            {
                RingTextDefaults.SetAngle(360f);
            }

            // The span angle times the radius in radians is the arc length the string may use: 90
            // degrees on radius 20 gives about 31.4. A string wider than that is squeezed on X by
            // arc length over width, so a string 62.8 wide gets 0.5; narrower strings keep a
            // factor of 1.
            rotAng = RingTextDefaults.GetAngle() * radius * (float)Math.PI / 180f;
            if (strWidth > rotAng)
            {
                scaleValueX = rotAng / strWidth;
            }

            for (int i = 0; i < this.textBorderConifiger.GetFontFamily().Length; i++)
            {
                float rotHypotenuse = 0;
                float rotAngle = 0;
                IxtadorPoint strPosition = null;
                List<IxtadorShape> lstTmpShape = TextShapeConverter.ConvertCharacterToShapes(i, this.textBorderConifiger, DrawingState.GetTextMode(), fontBoundsPoint, DrawingState.GetScaleX(), DrawingState.GetScaleY());
                // Each character's squeezed width w gives a half angle of atan(w / 2r), computed
                // as acos(r / sqrt(r² + w²/4)) in degrees and negated for this direction: w 2 on
                // radius 20 gives about -2.86 degrees. The angle grows by that half before the
                // character is placed and by the same half after, so neighbours sit side by side
                // along the ring.
                strWidth = (fontBoundsPoint[2] - fontBoundsPoint[0]) * scaleValueX;
                rotHypotenuse = (float)Math.Sqrt(radius * radius + strWidth * strWidth / 4f);
                rotAngle = -(float)(Math.Acos(radius / rotHypotenuse) * 180d / Math.PI);
                strPosition_X = centerX - strWidth / 2f;
                strPosition_Y = centerY + radius;

                if (DrawingState.GetTextMode() == TorridorTextMode.YRingMirror)
                {
                    strPosition_Y = centerY + radius + height;
                }

                // Half of the character angle before and half after the character
                cosHAng += rotAngle;
                // The character's left edge starts at the top of the ring, half its width left of
                // the center line and one radius above the center, or also one string height
                // further out in YRingMirror mode; the point is turned about the center by the
                // running angle, and the shapes are squeezed on X only, turned by the same angle
                // in radians and moved there.
                strPosition = new IxtadorPoint(strPosition_X, strPosition_Y);
                Rotate_Point(ref strPosition, new IxtadorPoint(centerX, centerY), cosHAng);

                foreach (IxtadorShape shape in lstTmpShape)
                {
                    shape.Scale(scaleValueX, 1f);
                    shape.Rotate(cosHAng * (float)Math.PI / 180f);
                    shape.Move(strPosition.X, strPosition.Y);
                    textFonts.Add(shape);
                }

                cosHAng += rotAngle;
            }

            // sumStr is the total angle the string swept. Center alignment turns every shape about
            // the ring center by minus half of it, which is why π/360 is used instead of π/180,
            // Left alignment turns by minus the whole of it, and Right leaves the shapes where the
            // loop placed them.
            sumStr = cosHAng - startAngle;
            foreach (IxtadorShape shape in textFonts)
            {
                if (RingTextDefaults.GetAlignment() == RingTextAlignment.Center)
                {
                    shape.Move(-centerX, -centerY);
                    shape.Rotate(-(sumStr * (float)Math.PI / 360f));
                    shape.Move(centerX, centerY);
                }
                else if (RingTextDefaults.GetAlignment() == RingTextAlignment.Left)
                {
                    shape.Move(-centerX, -centerY);
                    shape.Rotate(-(sumStr * (float)Math.PI / 180f));
                    shape.Move(centerX, centerY);
                }

                lstIxtadorShape.Add(shape);
            }

            grpAllString.AddShapes(lstIxtadorShape);

            // Add ring text to shape list
            this.DocumentOfShapes.LayerList[0].ShapeList.Add(grpAllString);
        }

        /// <summary>
        /// Draws the text counterclockwise along a ring around the current position.
        /// </summary>
        private void Execute_RingText_CounterClockWise()
        {
            // Works like Execute_RingText_ClockWise with the direction reversed: the start is 360
            // minus (180 plus the rotation), the half angles are positive, and each character
            // starts one radius below the center, or also one string height lower in YRingMirror
            // mode. The same span cap, X squeeze and alignment turns apply, and the lock flag is
            // cleared at the end.
            var textFonts = new List<IxtadorShape>();    //Draw Strings
            var lstIxtadorShape = new List<IxtadorShape>();    //New String List
            IxtadorGroup grpAllString = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            grpAllString.Manipulator = ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.GroupRotatable);
            float[] fontBoundsPoint = new float[8];
            float strPosition_X = 0f;
            float strPosition_Y = 0f;
            float strWidth = 0f;
            float height = 0f;
            float underRotAngle = 0f;
            float scaleValueX = 1f;
            float centerX = DrawingState.GetMidPoint().X;
            float centerY = DrawingState.GetMidPoint().Y;
            float radius = DrawingState.GetOpacity();
            float startAngle = 360f - (180f + DrawingState.GetRotation());
            float cosHAng = startAngle;
            float sumStr = 0f;

            TextShapeConverter.ConvertTextToShapes(this.textBorderConifiger, DrawingState.GetTextMode(), fontBoundsPoint, DrawingState.GetScaleX(), DrawingState.GetScaleY());
            strWidth = fontBoundsPoint[2] - fontBoundsPoint[0];
            height = fontBoundsPoint[5] - fontBoundsPoint[1];

            //if angle is bigger than 360, adjust it.
            if (RingTextDefaults.GetAngle() > 360f)
            {
                RingTextDefaults.SetAngle(360f);
            }

            underRotAngle = RingTextDefaults.GetAngle() * radius * (float)Math.PI / 180f;
            if (strWidth > underRotAngle)
            {
                scaleValueX = underRotAngle / strWidth;
            }

            for (int i = 0; i < this.textBorderConifiger.GetFontFamily().Length; i++)
            {
                var lstTmpShape = new List<IxtadorShape>();
                IxtadorPoint strPosition = null;
                float rotHypotenuse = 0f;
                float rotAngle = 0f;
                lstTmpShape = TextShapeConverter.ConvertCharacterToShapes(i, this.textBorderConifiger, DrawingState.GetTextMode(), fontBoundsPoint, DrawingState.GetScaleX(), DrawingState.GetScaleY());
                strWidth = (fontBoundsPoint[2] - fontBoundsPoint[0]) * scaleValueX;
                rotHypotenuse = (float)Math.Sqrt(radius * radius + strWidth * strWidth / 4f);
                rotAngle = (float)(Math.Acos(radius / rotHypotenuse) * 180d / Math.PI);
                strPosition_X = centerX - strWidth / 2f;
                strPosition_Y = centerY - radius;

                if (DrawingState.GetTextMode() == TorridorTextMode.YRingMirror)
                {
                    strPosition_Y = centerY - radius - height;
                }

                // Half of the character angle before and half after the character
                cosHAng += rotAngle;
                // Each character is also lowered by the current zoom before turning, or by 1 when
                // the zoom equals -1.
                if (DrawingState.GetZoom() != -1f)
                {
                    strPosition = new IxtadorPoint(strPosition_X, strPosition_Y - DrawingState.GetZoom());
                }
                else
                {
                    strPosition = new IxtadorPoint(strPosition_X, strPosition_Y - 1f);
                }

                Rotate_Point(ref strPosition, new IxtadorPoint(centerX, centerY), cosHAng);

                foreach (IxtadorShape shape in lstTmpShape)
                {
                    shape.Scale(scaleValueX, 1f);
                    shape.Rotate(cosHAng * (float)Math.PI / 180f);
                    shape.Move(strPosition.X, strPosition.Y);
                    textFonts.Add(shape);
                }

                cosHAng += rotAngle;
            }

            sumStr = cosHAng - startAngle;
            foreach (IxtadorShape shape in textFonts)
            {
                if (RingTextDefaults.GetAlignment() == RingTextAlignment.Center)
                {
                    shape.Move(-centerX, -centerY);
                    shape.Rotate(-(sumStr * (float)Math.PI / 360f));
                    shape.Move(centerX, centerY);
                }
                else if (RingTextDefaults.GetAlignment() == RingTextAlignment.Left)
                {
                    shape.Move(-centerX, -centerY);
                    shape.Rotate(-(sumStr * (float)Math.PI / 180f));
                    shape.Move(centerX, centerY);
                }

                lstIxtadorShape.Add(shape);
            }

            grpAllString.AddShapes(lstIxtadorShape);

            // Add ring text to shape list
            this.DocumentOfShapes.LayerList[0].ShapeList.Add(grpAllString);
            // Clearing the lock means the next ring string uses Execute_RingText_ClockWise unless
            // the lock is set again first.
            DrawingState.SetIsLocked(false);
        }

        /// <summary>
        /// Rotates a point around a center.
        /// </summary>
        /// <param name="txtPosition">The text position.</param>
        /// <param name="center">The center.</param>
        /// <param name="degrees">The angle in degrees.</param>
        private static void Rotate_Point(ref IxtadorPoint txtPosition, IxtadorPoint center, float degrees)
        {
            // A zero angle returns early. Otherwise the point is shifted so the center is the
            // origin, turned, and shifted back; positive degrees turn from +X toward +Y, so (1, 0)
            // turned 90 degrees about the origin gives about (0, 1).
            if (degrees == 0f)
            {
                return;
            }

            var centerBackWard = center;
            Shift_Point(ref txtPosition, new IxtadorPoint(-centerBackWard.X, -center.Y));
            Nugu_Rotate(ref txtPosition, degrees);
            Shift_Point(ref txtPosition, new IxtadorPoint(center.X, center.Y));
        }

        /// <summary>
        /// Rotates a point around the origin.
        /// </summary>
        /// <param name="txtPosition">The text position.</param>
        /// <param name="degrees">The angle in degrees.</param>
        private static void Nugu_Rotate(ref IxtadorPoint txtPosition, float degrees)
        {
            // Applies the usual 2D rotation formulas to a new point and assigns it through ref, so
            // the caller's variable refers to the new point afterwards.
            float angle = degrees * (float)Math.PI / 180f;
            IxtadorPoint targetPoint = new IxtadorPoint();

            targetPoint.X = (float)((txtPosition.X * Math.Cos(angle)) - (txtPosition.Y * Math.Sin(angle)));

            targetPoint.Y = (float)((txtPosition.X * Math.Sin(angle)) + (txtPosition.Y * Math.Cos(angle)));
            txtPosition = targetPoint;
        }

        /// <summary>
        /// Moves a point by an offset.
        /// </summary>
        /// <param name="orientationPoint">point to be moved</param>
        /// <param name="referencePoint">offset</param>
        private static void Shift_Point(ref IxtadorPoint orientationPoint, IxtadorPoint referencePoint)
        {
            // A new point is created and assigned through ref instead of changing the one passed
            // in, so a point object held elsewhere, such as the center in Rotate_Point, is left as
            // it was.
            IxtadorPoint movedPoint = new IxtadorPoint();
            movedPoint.X = orientationPoint.X + referencePoint.X;
            movedPoint.Y = orientationPoint.Y + referencePoint.Y;
            orientationPoint = movedPoint;
        }

        /// <summary>
        /// Defines a numbered hatch pattern.
        /// </summary>
        /// <param name="commandLine">file command in TORRIDOR</param>
        private void Execute_BorderFillSetting(string commandLine)
        {
            if (this.patternKeyList == null)
            {
                this.patternKeyList = new List<PatternKey>();
            }

            // The first argument is the pattern number; the values come from the text between the
            // first two quotes, split on commas and spaces, taking every second part. The split
            // expects a comma and a single space after each value: 3, 45, 2, 0.5, 0 gives type 3,
            // angle 45 degrees, spacing 2 and border gap 0.5, and fewer than nine parts make the
            // indexing throw.
            double[] indexOfargument = GetArgument(commandLine, 1, 1);
            int patternNumber = (int)indexOfargument[0];
            int firstPositionOfStr = commandLine.IndexOf(FileConversionString.Const_Double_Quote, 0, StringComparison.Ordinal);
            int secondPositionOfStr = commandLine.IndexOf(FileConversionString.Const_Double_Quote, firstPositionOfStr + 1, StringComparison.Ordinal);
            string patternText = commandLine.Substring(firstPositionOfStr + 1, secondPositionOfStr - firstPositionOfStr - 1);
            string[] patternParts = patternText.Split(new char[] { ',', ' ' });
            float[] patternValues = new float[5];
            for (int i = 0; i < patternValues.Length; i++)
            {
                patternValues[i] = (float)Convert.ToDouble(patternParts[2 * i], CultureInfo.InvariantCulture);
            }

            int patternType = (int)patternValues[0];
            if (patternType >= 0 && patternType <= 5)
            {
                var hatchLine = new HatchPatternLine();
                hatchLine.Angle = patternValues[1] * (float)Math.PI / 180f;
                hatchLine.Spacing = patternValues[2];
                hatchLine.BorderGap = patternValues[3];
                var borderFill = this.textBorderConifiger.GetBorderFill();
                borderFill.BorderGap = patternValues[3];
                switch (patternType)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        hatchLine.LineStyle = (HatchLineStyle)patternType;
                        break;
                    case 4:
                        // Cross hatch
                        hatchLine.LineStyle = default(HatchLineStyle);
                        // The extra lines are added to patternKeyList before the main line, so
                        // applying the number yields them in that order.
                        var crossLine = new HatchPatternLine();
                        crossLine.Angle = patternValues[1] * (float)Math.PI / 180f + (float)(Math.PI / 2);
                        crossLine.Spacing = patternValues[2];
                        crossLine.BorderGap = patternValues[3];
                        crossLine.LineStyle = default(HatchLineStyle);
                        borderFill = this.textBorderConifiger.GetBorderFill();
                        borderFill.BorderGap = patternValues[3];
                        this.textBorderConifiger.SetBorderFill(borderFill);
                        this.patternKeyList.Add(new PatternKey(crossLine, patternNumber));
                        break;
                    case 5:
                        // Triple hatch
                        hatchLine.LineStyle = default(HatchLineStyle);
                        crossLine = new HatchPatternLine();
                        crossLine.Angle = patternValues[1] * (float)Math.PI / 180f + (float)(Math.PI / 3);
                        crossLine.Spacing = patternValues[2];
                        crossLine.BorderGap = patternValues[3];
                        crossLine.LineStyle = default(HatchLineStyle);
                        borderFill = this.textBorderConifiger.GetBorderFill();
                        borderFill.BorderGap = patternValues[3];
                        this.textBorderConifiger.SetBorderFill(borderFill);
                        this.patternKeyList.Add(new PatternKey(crossLine, patternNumber));
                        var thirdLine = new HatchPatternLine();
                        thirdLine.Angle = patternValues[1] * (float)Math.PI / 180f + (float)(Math.PI * 2 / 3);
                        thirdLine.Spacing = patternValues[2];
                        thirdLine.BorderGap = patternValues[3];
                        thirdLine.LineStyle = default(HatchLineStyle);
                        borderFill = this.textBorderConifiger.GetBorderFill();
                        borderFill.BorderGap = patternValues[3];
                        this.textBorderConifiger.SetBorderFill(borderFill);
                        this.patternKeyList.Add(new PatternKey(thirdLine, patternNumber));
                        break;
                }

                // Defining a number again appends rather than replaces, so applying it afterwards
                // yields the old and the new patterns together.
                this.patternKeyList.Add(new PatternKey(hatchLine, patternNumber));
                return;
            }

            if (patternType == 6 || patternType == 7)
            {
                // Types 6 and 7 add one offset pattern whose gap is the third value; any other
                // type adds nothing and reports nothing.
                var offsetPattern = new HatchPatternOffset();
                offsetPattern.OffsetGap = patternValues[2];
                offsetPattern.OffsetStyle = default(HatchOffsetStyle);
                this.patternKeyList.Add(new PatternKey(offsetPattern, patternNumber));
            }
        }

        /// <summary>
        /// Applies a defined hatch pattern to the following text and logos.
        /// </summary>
        /// <param name="commandLine">被处理的文件的一行命令</param>
        private void Execute_FillHatchingPatternRef(string commandLine)
        {
            // Every pattern stored under the number goes to three lists: the current style, so the
            // next string is filled; allHatchPatternForBorder, copied into the style at every
            // later text line until another apply or a Line fill class resets it; and
            // hatchPatternsForBorder, used and reset by the next logo. An unknown number adds
            // nothing.
            double[] indexOfargument = GetArgument(commandLine, 1, 1);
            int indexOfFillString = (int)indexOfargument[0];

            if (this.patternKeyList != null)
            {
                foreach (PatternKey patternKey in this.patternKeyList)
                {
                    if (patternKey.GetIndex() == indexOfFillString)
                    {
                        this.textBorderConifiger.GetHatchPatterns().Add(patternKey.GetPattern());
                        this.allHatchPatternForBorder.Add(patternKey.GetPattern());
                        this.hatchPatternsForBorder.Add(patternKey.GetPattern());
                    }
                }
            }
        }

        /// <summary>
        /// Applies the pen spacing registered for the current font.
        /// </summary>
        private void Set_PenKeySetting()
        {
            // The first pen entry whose index equals the selected font number sets the style's
            // spacing; with no such entry the spacing is unchanged. ExecutePrintString replaces
            // the style, so the spacing lasts until the next straight string is drawn.
            foreach (IndexWeightPair penSetting in DrawingState.GetItems())
            {
                if (penSetting.GetIndex() != this.realFontOrderNumber)
                {
                    continue;
                }

                this.textBorderConifiger.SetSpacing(penSetting.GetWeight());
                break;
            }
        }

        /// <summary>
        /// Extracts the file name from a path.
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns>file name</returns>
        private static string ExtractFileName(string filePath)
        {
            string fileName = string.Empty;
            // Keeps the text after the last Const_BackSlash, or the whole path when there is none,
            // then trims white space at both ends; this name is the key the font substitution
            // later matches on.
            int index = filePath.LastIndexOf(FileConversionString.Const_BackSlash, StringComparison.Ordinal);
            if (index >= 0)
            {
                fileName = filePath.Substring(index + 1, filePath.Length - index - 1);
            }
            else
            {
                fileName = filePath;
            }

            fileName = fileName.TrimEnd();
            fileName = fileName.TrimStart();
            return fileName;
        }

        /// <summary>
        /// Converts the fill class number to the text output mode.
        /// </summary>
        /// <param name="returnType">text output mode</param>
        /// <param name="value">fill class number</param>
        private static void ConvertIntToTtfReturnType(out TtfReturnType returnType, int value)
        {
            // Values 0 to 5 are cast straight to the enum, so they rely on its numeric values;
            // negative values and values above 5 fall back to Line.
            if (value >= 0 && value <= 5)
            {
                returnType = (TtfReturnType)value;
            }
            else
            {
                returnType = TtfReturnType.Line;
            }
        }

        /// <summary>
        /// Creates the hatch lines of a logo file.
        /// </summary>
        /// <param name="fileName">logo file</param>
        /// <param name="hatchPatterns">hatch patterns</param>
        /// <param name="boundary">logo bounds</param>
        /// <param name="height">logo height</param>
        /// <param name="scaleValueX">scale in X</param>
        /// <param name="scaleValueY">scale in Y</param>
        /// <param name="alignmentPoint">alignment point</param>
        /// <returns>hatch line shapes</returns>
        public static IList<IxtadorShape> ImportLogoHatch(string fileName, IList<HatchPattern> hatchPatterns, float[] boundary, float height, float scaleValueX, float scaleValueY, IxtadorPoint alignmentPoint)
        {
            // Gives the native hatcher the logo file with the target height and each pattern, runs
            // DoHatch, copies dataCount integers out of the returned buffer, frees the buffer,
            // clears the native state, and converts the integers to shapes through a matrix scaled
            // by 0.001 on both axes. The result depends on the static DrawingState, so it must be
            // called while the state of the logo being placed is current.
            IntPtr hatchData = IntPtr.Zero;
            int dataCount = 0;
            int[] cbnData = null;
            IxtadorPoint offset = null;
            List<IxtadorShape> hatchShapes = null;
            Matrix matrix = null;
            try
            {
                matrix = new Matrix();
                HatchNativeMethods.AddLogo(fileName, height);
                foreach (HatchPattern hatchPattern in hatchPatterns)
                {
                    HatchUtil.AddHatchPattern(hatchPattern);
                }

                hatchData = HatchNativeMethods.DoHatch(ref dataCount, 1000);
                cbnData = new int[dataCount];
                // The copy has to come before DeleteHatchData, which receives the same buffer
                // pointer, and ClearAll empties the native state so the next call starts without
                // this logo and these patterns.
                Marshal.Copy(hatchData, cbnData, 0, dataCount);
                HatchNativeMethods.DeleteHatchData(hatchData);
                HatchNativeMethods.ClearAll();
                matrix.Scale(0.001f, 0.001f);
                hatchShapes = LogoUtil.ConvertCbnToShapes(cbnData, matrix);
                offset = alignmentPoint;
                // Each hatch shape is moved by the alignment point, which Execute_PrintLogo passes
                // as (0, 0), then scaled, mirrored, turned and placed in the same order and with
                // the same mode tests as the logo outlines in Execute_PrintLogo, so hatch and
                // outline line up.
                if (DrawingState.GetTextMode() == TorridorTextMode.Normal)
                {
                    foreach (IxtadorShape shape in hatchShapes)
                    {
                        shape.Move(offset.X, offset.Y);
                        shape.Scale(scaleValueX, scaleValueY);
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                    }
                }
                else if (DrawingState.GetTextMode() == TorridorTextMode.XMirror || DrawingState.GetTextMode() == TorridorTextMode.XRingMirror)
                {
                    foreach (IxtadorShape shape in hatchShapes)
                    {
                        shape.Move(offset.X, offset.Y);
                        shape.Scale(scaleValueX, scaleValueY);
                        VerticalSymmetryTransformation(shape);
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                    }
                }
                else if (DrawingState.GetTextMode() == TorridorTextMode.YMirror || DrawingState.GetTextMode() == TorridorTextMode.YRingMirror)
                {
                    foreach (IxtadorShape shape in hatchShapes)
                    {
                        shape.Move(offset.X, offset.Y);
                        shape.Scale(scaleValueX, scaleValueY);
                        Do_Symmetry(shape);
                        shape.Rotate(-(DrawingState.GetRotation() / 180f * (float)Math.PI));
                        shape.Move(DrawingState.GetMidPoint().X, DrawingState.GetMidPoint().Y);
                    }
                }
            }
            finally
            {
                if (matrix != null)
                {
                    matrix.Dispose();
                }
            }

            return hatchShapes;
        }
    }
}
