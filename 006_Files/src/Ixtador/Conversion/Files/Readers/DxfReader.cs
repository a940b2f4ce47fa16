/*
 * Turns a DXF drawing into the shape document of the FileReader base. ReadFile opens a
 * StreamReader, ItemReader checks DocumentOfShapes, and ReadSections hands each section to readers
 * that fill layers, text styles, blocks and an intermediate list of LorderiaDxfShape objects. Each
 * reader takes a tag line and then a value line until an entity terminator.
 * OnAfterPreprocessedData converts that list into Ixtador shapes, puts them on layers and queues
 * fills and font substitution as processors. OnAfterPostProcessedData places texts whose fonts
 * were not resolved at once and transforms block inserts. Every tag and keyword is matched against
 * StringDecoder results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Util;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    ///     Class to read CAD .dxf files
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof (DxfReader), "DXF")]
    public sealed class DxfReader : FileReader, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Degrees-to-radians factor used by ReadArc and ReadBlocks. For example, a 90 degree angle
        /// becomes 90 × 0.017453292 ≈ 1.5707963 radians. Other readers either convert inline with
        /// Math.PI / 180 or keep the value unconverted, so check each reader before assuming the
        /// unit of a stored angle.
        /// </summary>
        private const float DegreeToRadian = 0.017453292f;

        /// <summary>
        /// Reader for the current input. Every line-level read goes through ReadLine, so all
        /// parsing methods share its position, and each one must leave it where the next expects to
        /// start. ItemReader closes it on a normal finish; ReadFile and Dispose close any reader
        /// still open.
        /// </summary>
        private StreamReader _dxfReader;
        /// <summary>
        /// Text styles from the tables section, in file order. SetDxfStyleReaderFlagChecker
        /// compares each new style with those already stored, and the text converters pass the
        /// whole list to TryResolveFonts.
        /// </summary>
        private List<DxfTextStyle> _dxfTextStyleList;
        /// <summary>
        /// Block definitions in file order. GetIxtadorInsert looks them up by title, where the
        /// first exact title match wins, and SetHatchLinePatternAssignment scans them for text.
        /// </summary>
        private List<DxfBlock> _dxfBlockList;
        /// <summary>
        /// Top-level entities from the entities section, without null or frozen results.
        /// OnAfterPreprocessedData converts exactly these, so block content is converted only when
        /// an insert refers to it.
        /// </summary>
        private List<LorderiaDxfShape> _dxfShapeList;
        /// <summary>
        /// True while no section has been read. ReadSections sets it, each section reader clears
        /// it, and ItemReader returns false while it is still set. A refused file version sets it
        /// again just before the exception.
        /// </summary>
        private bool _dxfParseEnded;
        /// <summary>
        /// Entity type strings reported through OnUnknownShapeFound after parsing; each string is
        /// stored once.
        /// </summary>
        private List<string> _unsuppordredShapeTypeList;

        /// <summary>
        /// Filled in the constructor. In this file only
        /// AddUnsupportedShapeTypeIfShapeIsNotSupported reads it, and it treats the entries as the
        /// entity type strings worth reporting.
        /// </summary>
        private List<string> _dxfTrueTypeFontNameList;
        /// <summary>
        /// Passed to TryResolveFonts for every text and handed to FontSubstitution together with
        /// _unprocessedTextList. Nothing in this file adds to it directly.
        /// </summary>
        private List<string> _backUpFontNameList;
        /// <summary>
        /// Passed to TryResolveFonts alongside the text style list. Nothing in this file adds to it
        /// directly.
        /// </summary>
        private List<string> _dxfTrueTypeTypefaceNameList;

        /// <summary>
        /// Texts whose fonts did not resolve during conversion, in the same order as
        /// _dxfTextShapeList. Index i of this list must describe the same text as index i of that
        /// list, because SetMTextFormattingFunction walks both with one index.
        /// </summary>
        private List<UnprocessedText> _unprocessedTextList;
        /// <summary>
        /// The DxfText and DxfMText entries that match _unprocessedTextList one to one. Both lists
        /// are appended together in the text converters.
        /// </summary>
        private List<LorderiaDxfShape> _dxfTextShapeList;
        /// <summary>
        /// Every insert converted by GetIxtadorInsert, in conversion order. After post-processing,
        /// SetInserted3DTextHatchAndFontSubstitute calls ApplyTransformToBlock on each one.
        /// </summary>
        private List<DxfInsert> _dxfInsertedTextShapeList;
        /// <summary>
        /// Fill processor that the constructor registers in Processors. The trace, solid and
        /// solid-hatch converters queue shapes into it, and its filled-shape event is forwarded to
        /// OnFilledShapeFound.
        /// </summary>
        private FillProcessor _dtmFill;
        /// <summary>
        /// Hatch patterns attached to every converted text. The list stays empty unless a handler
        /// of OnTextFillingFound supplies patterns; SetHatchLinePatternAssignment then replaces it
        /// with a deep clone before conversion.
        /// </summary>
        private List<HatchPattern> _textHatchingPatternList;
        /// <summary>
        /// The same object is exposed as FileInformationInstance, and GetDXfVersion writes the
        /// detected version into it.
        /// </summary>
        private DxfFileInformation _dxfFileInformation;

        /// <summary>
        /// Set by Dispose(bool) after its first call.
        /// </summary>
        private bool _disposed;

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref = "DxfReader" /> class.
        /// </summary>
        public DxfReader()
        {
            // None of these lists is cleared anywhere in this class. Reading a second file with
            // the same instance therefore keeps the styles, blocks and entities of the first file.
            _dxfTextStyleList = new List<DxfTextStyle>();
            _dxfBlockList = new List<DxfBlock>();
            _dxfShapeList = new List<LorderiaDxfShape>();
            _unsuppordredShapeTypeList = new List<string>();

            // Twenty-seven decoded strings. Once copied into _dxfTrueTypeFontNameList, they decide
            // which unrecognised lines count as unsupported entity types rather than ordinary
            // lines to pass over.
            string[] dxfTrueTypeFontNameList =
                {
                    StringDecoder.DecodeString(-668379327), StringDecoder.DecodeString(-668379329), StringDecoder.DecodeString(-668379353),
                    StringDecoder.DecodeString(-668379374), StringDecoder.DecodeString(-668379391), StringDecoder.DecodeString(-668379142),
                    StringDecoder.DecodeString(-668379158), StringDecoder.DecodeString(-668379162), StringDecoder.DecodeString(-668379182),
                    StringDecoder.DecodeString(-668379199), StringDecoder.DecodeString(-668379203), StringDecoder.DecodeString(-668379217),
                    StringDecoder.DecodeString(-668379248), StringDecoder.DecodeString(-668379263), StringDecoder.DecodeString(-668381071),
                    StringDecoder.DecodeString(-668381075), StringDecoder.DecodeString(-668381081), StringDecoder.DecodeString(-668381102),
                    StringDecoder.DecodeString(-668381120), StringDecoder.DecodeString(-668381121), StringDecoder.DecodeString(-668381151),
                    StringDecoder.DecodeString(-668381157), StringDecoder.DecodeString(-668381175), StringDecoder.DecodeString(-668380936),
                    StringDecoder.DecodeString(-668380952), StringDecoder.DecodeString(-668380967), StringDecoder.DecodeString(-668380969)
                };

            _dxfTrueTypeFontNameList = new List<string>();
            _dxfTrueTypeFontNameList.AddRange(dxfTrueTypeFontNameList);

            _backUpFontNameList = new List<string>();
            _dxfTrueTypeTypefaceNameList = new List<string>();
            _unprocessedTextList = new List<UnprocessedText>();
            _dxfTextShapeList = new List<LorderiaDxfShape>();
            _dxfInsertedTextShapeList = new List<DxfInsert>();

            // The handler is attached before the processor is added to Processors, so every
            // filled-shape event the processor raises reaches OnFilledShapeFound.
            _dtmFill = new FillProcessor();
            _dtmFill.AddFilledShapeHandler(delegate(object s, FilledShapeEventArgs e)
                {
                    OnFilledShapeFound(e);
                });
            Processors.Add(_dtmFill);

            // Assigning the same object here lets callers see the version that GetDXfVersion
            // writes later, with no further assignment.
            _dxfFileInformation = new DxfFileInformation();
            FileInformationInstance = _dxfFileInformation;

            // Starts empty and is replaced only by SetHatchLinePatternAssignment.
            _textHatchingPatternList = new List<HatchPattern>();
        }

        #endregion

        #region Protected Members

        /// <summary>
        ///     Reads the file at the given path.
        /// </summary>
        protected override bool ReadFile(string filePath)
        {
            // Stays false unless ItemReader reports that at least one section was entered.
            bool fileState = false;

            // A reader left open by an earlier call is closed first. This includes one left open
            // when an exception ended parsing before ItemReader could close it.
            if (_dxfReader != null)
            {
                _dxfReader.Close();
            }

            if (File.Exists(filePath))
            {
                try
                {
                    // Opened with Encoding.Default, whose meaning depends on the runtime. The
                    // stream overload instead relies on StreamReader's own default encoding
                    // detection.
                    _dxfReader = new StreamReader(filePath, Encoding.Default);
                    fileState = ItemReader();
                }
                catch (IOException)
                {
                    // IOException is rethrown unchanged. FileReadingException raised by ItemReader
                    // also propagates, because only IOException is caught.
                    throw;
                }

                return fileState;
            }

            // A missing path is reported with an exception, not a false result.
            throw new FileReadingException(StringDecoder.DecodeString(-668380005));
        }

        /// <summary>
        ///     Reads the file from the given stream.
        /// </summary>
        protected override bool ReadFile(Stream stream)
        {
            // Same flow as the path overload, without the existence check.
            bool fileState = false;

            if (_dxfReader != null)
            {
                _dxfReader.Close();
            }

            try
            {
                // The caller's stream is wrapped without an encoding argument. ItemReader closes
                // this StreamReader, which closes the caller's stream as well.
                _dxfReader = new StreamReader(stream);
                fileState = ItemReader();
            }
            catch (IOException)
            {
                throw;
            }

            return fileState;
        }

        /// <summary>
        ///     Called when [after preprocessed data].
        /// </summary>
        protected override void OnAfterPreprocessedData()
        {
            // Converts every parsed top-level entity into Ixtador shapes on layers, and registers
            // the font substitution processor when texts are waiting.
            ReplaceGeometricShapeFromLorderiaShape();
        }

        /// <summary>
        ///     Called when [after post processed data].
        /// </summary>
        protected override void OnAfterPostProcessedData()
        {
            // Skipped after cancellation; with no context the work always runs.
            if (FileReaderContext == null || FileReaderContext.IsCanceled == false)
            {
                // Text placement runs first, so texts held inside block groups are positioned
                // before ApplyTransformToBlock is called on their inserts.
                SetMTextFormattingFunction();
                SetInserted3DTextHatchAndFontSubstitute();
            }
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        ///     Releases all resources used by this <see cref="DxfReader"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only Dispose() calls this, always with true. The reader is disposed on the first call,
        /// and the flag is set on every call.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing && _dxfReader != null)
                {
                    _dxfReader.Dispose();
                }
            }

            _disposed = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Parses the input that ReadFile just opened and returns true when at least one recognised
        /// section was entered. DocumentOfShapes is required because units and layers are written
        /// into it during parsing; without it the method throws before reading anything. The reader
        /// is closed only on the normal path, so after an exception it stays open until the next
        /// ReadFile or Dispose.
        /// </summary>
        private bool ItemReader()
        {
            bool fileState = false;

            if (DocumentOfShapes != null)
            {
                try
                {
                    // All parsing happens inside this call; the methods below only report the
                    // outcome.
                    ReadSections();

                    // _dxfParseEnded is still true only when no section reader ran, for example on
                    // input with no section name at all.
                    if (!_dxfParseEnded)
                    {
                        fileState = true;
                    }
                }
                catch (FileReadingException)
                {
                    throw;
                }
            }
            else
            {
                // Thrown with a decoded message before any line is read.
                throw new FileReadingException(StringDecoder.DecodeString(-668379801));
            }

            if (_dxfReader != null)
            {
                _dxfReader.Close();
            }

            return fileState;
        }

        /// <summary>
        /// Scans the input line by line until the end-of-file marker or the end of the stream.
        /// Whenever a line equals one of four section names, the matching section reader takes
        /// over. Every line is compared, tag or value alike, so each section reader must return
        /// positioned past its own end marker. Afterwards it records whether anything was parsed,
        /// asks for text hatch patterns and reports unsupported entity types.
        /// </summary>
        private void ReadSections()
        {
            string readLine = string.Empty;
            // Set here; any section reader clears it. If it is still set after the loop, no
            // section was found.
            _dxfParseEnded = true;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668379742) && readLine != null)
            {
                // Cancellation is checked only between section-level lines. A section that has
                // already started is read to its end.
                if (FileReaderContext != null && FileReaderContext.IsCanceled)
                {
                    break;
                }

                // The four tests are exact, case-sensitive string comparisons on the trimmed line.
                if (readLine == StringDecoder.DecodeString(-668380989))
                {
                    ReadDxfHeader();
                }
                else if (readLine == StringDecoder.DecodeString(-668380994))
                {
                    ReadDxfTables();
                }
                else if (readLine == StringDecoder.DecodeString(-668381011))
                {
                    ReadDxfBlocks();
                }
                else if (readLine == StringDecoder.DecodeString(-668381032))
                {
                    ReadDxfEntities();
                }
            }

            // Adds a message to ErrorInformation. ItemReader separately returns false in this
            // case.
            if (_dxfParseEnded)
            {
                ErrorInformationInstance.ErrorInformation.Add(ErrorMessages.GetString10());
            }

            // Runs only after every section is parsed, because it inspects both the entity list
            // and the block list.
            SetHatchLinePatternAssignment();

            var unknownShapeEventArgs = new UnsupportedShapeEventArgs();

            // The event is raised only when something was recorded, and its args carry the whole
            // list without duplicates.
            if (_unsuppordredShapeTypeList.Count > 0)
            {
                unknownShapeEventArgs.SetUnsupportedShapeTypeList(_unsuppordredShapeTypeList);
                OnUnknownShapeFound(unknownShapeEventArgs);
            }
        }

        /// <summary>
        /// Returns the next line with surrounding whitespace removed, or null at the end of the
        /// stream. Trimming lets tags written with leading spaces match the decoded tag strings.
        /// The catch rethrows the same exception, so callers see stream errors unchanged.
        /// </summary>
        private string ReadLine()
        {
            string readLine = string.Empty;

            try
            {
                readLine = _dxfReader.ReadLine();

                if (readLine != null)
                {
                    readLine = readLine.Trim();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return readLine;
        }

        /// <summary>
        /// Reads header lines until the section end marker. When a line equals the units or version
        /// variable name, it starts the matching reader. Those readers return after consuming their
        /// own stop line, and the scan then resumes on whatever follows.
        /// </summary>
        private void ReadDxfHeader()
        {
            string readLine = string.Empty;

            // Entering the header is enough for ItemReader to report success, even if nothing else
            // is found.
            _dxfParseEnded = false;

            // Every line is compared, so a value line equal to one of the two names also starts a
            // reader.
            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380810) && readLine != null)
            {
                if (readLine == StringDecoder.DecodeString(-668381047))
                {
                    GetDxfUnit();
                }
                else if (readLine == StringDecoder.DecodeString(-668380807))
                {
                    GetDXfVersion();
                }
            }
        }

        /// <summary>
        /// Reads tag and value pairs after the version variable until a stop tag or the end of the
        /// stream. Each value is mapped to a DxfVersion, and the name is stored in the file
        /// information. If no value matched, OnUnsupportedVersionFound is raised, and
        /// FileReadingException is thrown when the handler refuses to continue. Otherwise reading
        /// goes on with DxfVersion.Unknown as the version.
        /// </summary>
        private void GetDXfVersion()
        {
            string readLine = string.Empty;
            string valuedummy = string.Empty;
            DxfVersion temp = DxfVersion.Unknown;
            bool flag = false;

            _dxfParseEnded = false;

            // Either of two stop tags ends the loop. The stop tag itself is consumed, so
            // ReadDxfHeader never sees it.
            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380675)
                   && readLine != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                // The value line is read unconditionally. At the end of the stream it is null and
                // matches no version.
                valuedummy = ReadLine();

                if (valuedummy == StringDecoder.DecodeString(-668380827))
                {
                    temp = DxfVersion.R10;
                    flag = true;
                }
                else if (valuedummy == StringDecoder.DecodeString(-668380848))
                {
                    temp = DxfVersion.R11AndR12;
                    flag = true;
                }
                else if (valuedummy == StringDecoder.DecodeString(-668380849))
                {
                    temp = DxfVersion.R13;
                    flag = true;
                }
                else if (valuedummy == StringDecoder.DecodeString(-668380870))
                {
                    temp = DxfVersion.R14;
                    flag = true;
                }
                else if (valuedummy == StringDecoder.DecodeString(-668380887))
                {
                    temp = DxfVersion.AutoCad2000;
                    flag = true;
                }
                else if (valuedummy == StringDecoder.DecodeString(-668380892))
                {
                    temp = DxfVersion.AutoCad2004;
                    flag = true;
                }
                else if (valuedummy == StringDecoder.DecodeString(-668380909))
                {
                    temp = DxfVersion.AutoCad2007;
                    flag = true;
                }
                else if (valuedummy == StringDecoder.DecodeString(-668380914))
                {
                    temp = DxfVersion.AutoCad2010;
                    flag = true;
                }

                // Written after every pair. temp is never reset, so once a value matched, later
                // unmatched pairs keep that version. If nothing matched, the stored name is that
                // of DxfVersion.Unknown.
                _dxfFileInformation.FileVersion = temp.ToString();
            }

            // flag is false only when no pair matched any of the eight version strings.
            if (flag == false)
            {
                var versionEventArgs = new UnsupportedVersionEventArgs();
                var supportVersion = new List<string>();
                // Enum names are copied in declaration order up to and including the one equal to
                // DxfResources.ResourceString10(). If no name equals it, every name is copied.
                foreach (string lStr in Enum.GetNames(typeof(DxfVersion)))
                {
                    if (lStr == DxfResources.ResourceString10())
                    {
                        supportVersion.Add(lStr);
                        break;
                    }

                    supportVersion.Add(lStr);
                }

                versionEventArgs.SupportedVersions = supportVersion;
                // Continuing is the default; only a handler that sets ContinueReading to false
                // stops the read.
                versionEventArgs.SetCanContinueReading(true);
                // Always the name of DxfVersion.Unknown here, since this block runs only when no
                // branch assigned temp.
                versionEventArgs.FileVersion = Enum.GetName(typeof(DxfVersion), temp);
                OnUnsupportedVersionFound(versionEventArgs);

                if (versionEventArgs.ContinueReading == false)
                {
                    // Marks the parse as ended, then throws with a message formatted with the
                    // version.
                    _dxfParseEnded = true;
                    string lErrMsg = string.Format(CultureInfo.InvariantCulture, ErrorMessages.GetString21(), temp);
                    throw new FileReadingException(lErrMsg);
                }
            }
        }

        /// <summary>
        /// Reads tag and value pairs after the units variable until a stop tag, setting
        /// DocumentOfShapes.Units from each value. The last pair before the stop tag decides the
        /// result. Known values map either to a built-in UnitType or to Data_Unit with a fixed
        /// factor and a decoded label. Any other value falls back to factor 1 with the same label
        /// as the first branch.
        /// </summary>
        private void GetDxfUnit()
        {
            string readLine = string.Empty;
            string valDummy = string.Empty;
            Unit unit;

            // Only the tag line is tested against the stop tags. Values are compared in the
            // branches below, so a value equal to a stop tag does not end the loop.
            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380675)
                   && readLine != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                valDummy = ReadLine();

                if (valDummy == StringDecoder.DecodeString(-668380683))
                {
                    // Factors such as 0.0254f or 25400f are passed to Unit as written; this method
                    // does no arithmetic of its own.
                    unit = new Unit(UnitType.Data_Unit, 1f, StringDecoder.DecodeString(-668380549));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380691))
                {
                    DocumentOfShapes.Units = new Unit(UnitType.Milli_Meter);
                }
                else if (valDummy == StringDecoder.DecodeString(-668380699))
                {
                    unit = new Unit(UnitType.Data_Unit, 0.083333336f, StringDecoder.DecodeString(-668380568));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380707))
                {
                    DocumentOfShapes.Units = new Unit(UnitType.Foot);
                }
                else if (valDummy == StringDecoder.DecodeString(-668380715))
                {
                    DocumentOfShapes.Units = new Unit(UnitType.Inch);
                }
                else if (valDummy == StringDecoder.DecodeString(-668380723))
                {
                    unit = new Unit(UnitType.Data_Unit, 0.0254f, StringDecoder.DecodeString(-668380571));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380731))
                {
                    unit = new Unit(UnitType.Data_Unit, 2.54e-05f, StringDecoder.DecodeString(-668380592));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380739))
                {
                    unit = new Unit(UnitType.Data_Unit, 1e-06f, StringDecoder.DecodeString(-668380605));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380675))
                {
                    unit = new Unit(UnitType.Data_Unit, 1.5782829e-05f, StringDecoder.DecodeString(-668380619));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380747))
                {
                    unit = new Unit(UnitType.Data_Unit, 0.027777778f, StringDecoder.DecodeString(-668380626));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380756))
                {
                    unit = new Unit(UnitType.Data_Unit, 2.54e+08f, StringDecoder.DecodeString(-668380646));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380761))
                {
                    unit = new Unit(UnitType.Data_Unit, 2.54e+07f, StringDecoder.DecodeString(-668380662));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380770))
                {
                    unit = new Unit(UnitType.Data_Unit, 25400f, StringDecoder.DecodeString(-668380419));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380791))
                {
                    unit = new Unit(UnitType.Data_Unit, 0.254f, StringDecoder.DecodeString(-668380437));
                    DocumentOfShapes.Units = unit;
                }
                else if (valDummy == StringDecoder.DecodeString(-668380800))
                {
                    unit = new Unit(UnitType.Data_Unit, 0.00254f, StringDecoder.DecodeString(-668380454));
                    DocumentOfShapes.Units = unit;
                }
                else
                {
                    // Unknown or empty values, including null at the end of the stream, still
                    // overwrite Units with the fallback.
                    unit = new Unit(UnitType.Data_Unit, 1f, StringDecoder.DecodeString(-668380549));
                    DocumentOfShapes.Units = unit;
                }
            }
        }

        /// <summary>
        /// Scans the tables section until its end marker and hands the layer and style tables to
        /// their readers. Lines are examined two at a time: the first is compared with the two
        /// table names, and the second is discarded when there is no match. This keeps the
        /// comparisons on one line of each pair.
        /// </summary>
        private void ReadDxfTables()
        {
            string readLine = string.Empty;

            _dxfParseEnded = false;
            // One line is discarded before the loop, which sets which line of each pair gets
            // compared.
            ReadLine();

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380810) && readLine != null)
            {
                // Both table readers return positioned past their table's end marker plus one
                // extra line.
                if (readLine == StringDecoder.DecodeString(-668380467))
                {
                    ReadLayerTable();
                }
                else if (readLine == StringDecoder.DecodeString(-668380487))
                {
                    StyleDataReader();
                }
                else
                {
                    // Discards the partner line of an unmatched line.
                    ReadLine();
                }
            }
        }

        /// <summary>
        /// Skips the table header pairs up to the first terminator tag, then reads one layer per
        /// entry. It stops when the line after an entry's terminator equals the table-end marker,
        /// and finally discards one more line. LayerTableReader stops right after consuming a
        /// terminator tag, so the while condition here reads the value line that follows it.
        /// </summary>
        private void ReadLayerTable()
        {
            // Header pairs are consumed two lines at a time until the terminator tag appears as
            // the first line of a pair.
            while (ReadLine() != StringDecoder.DecodeString(-668380683))
            {
                ReadLine();
            }

            // The line read here is the value after a terminator tag: either the next entry's type
            // name or the table-end marker.
            while (ReadLine() != StringDecoder.DecodeString(-668380491))
            {
                LayerTableReader();
            }

            // Discards the line that follows the table-end marker.
            ReadLine();
        }

        /// <summary>
        /// Builds one IxtadorLayer from the pairs of a single entry and appends it to
        /// DocumentOfShapes.LayerList, even when no name was found. A negative color value, or a
        /// flag value of exactly 1 or 2, marks the layer IsFrozen | IsHidden. Other flag values,
        /// such as 4, leave the flag unchanged.
        /// </summary>
        private void LayerTableReader()
        {
            string readLine = string.Empty;
            string valueDummy = string.Empty;

            IxtadorLayer tempLayer = new IxtadorLayer();
            if (tempLayer != null)
            {
                // Stops right after the terminator tag, leaving its value line for ReadLayerTable.
                while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683))
                {
                    valueDummy = ReadLine();

                    if (readLine == StringDecoder.DecodeString(-668380699))
                    {
                        tempLayer.LayerName = valueDummy;
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380512))
                    {
                        int lnTemp;

                        if (int.TryParse(valueDummy, out lnTemp))
                        {
                            tempLayer.Color = lnTemp;

                            // The parsed color is stored as is, negative value included.
                            if (lnTemp < 0)
                            {
                                tempLayer.LayerFlag = IxtadorLayerFlags.IsFrozen | IxtadorLayerFlags.IsHidden;
                            }
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380517))
                    {
                        int flagTemp;

                        if (int.TryParse(valueDummy, out flagTemp))
                        {
                            // Compared as whole numbers, so 3, with both low bits set, does not
                            // mark the layer.
                            if (flagTemp == 1 || flagTemp == 2)
                            {
                                tempLayer.LayerFlag = IxtadorLayerFlags.IsFrozen | IxtadorLayerFlags.IsHidden;
                            }
                        }
                    }
                }

                // Layers read here are what ReadLayerCodeValueAndSet consults when it decides
                // whether an entity is frozen.
                DocumentOfShapes.LayerList.Add(tempLayer);
            }
        }

        /// <summary>
        /// Same layout as ReadLayerTable. Header pairs are skipped up to the first terminator tag,
        /// one DxfTextStyle is read per entry until the table-end marker follows a terminator, and
        /// one trailing line is discarded.
        /// </summary>
        private void StyleDataReader()
        {
            while (ReadLine() != StringDecoder.DecodeString(-668380683))
            {
                ReadLine();
            }

            while (ReadLine() != StringDecoder.DecodeString(-668380491))
            {
                DxfStyleReader();
            }

            ReadLine();
        }

        /// <summary>
        /// Reads one text style entry into a DxfTextStyle and appends it to _dxfTextStyleList. The
        /// font file value is reduced to a file name, turned into a label, and then used to resolve
        /// the font style. The style is appended only at the end, so that resolution compares it
        /// with earlier styles only.
        /// </summary>
        private void DxfStyleReader()
        {
            string readLine = string.Empty;
            string valueDummy = string.Empty;
            int intValue;
            double doubleValue;

            DxfTextStyle textStyle = new DxfTextStyle();
            if (textStyle != null)
            {
                while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683))
                {
                    valueDummy = ReadLine();

                    // A null tag line skips the branches; the value has already been read.
                    if (readLine == null)
                    {
                        continue;
                    }

                    if (readLine == StringDecoder.DecodeString(-668380699))
                    {
                        textStyle.SetName(valueDummy);
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380526))
                    {
                        // Only the file name part is kept, so a value with a directory path is
                        // reduced to its last component.
                        string txtTempStr = Path.GetFileName(valueDummy);

                        // How the label is chosen. An empty or blank name becomes
                        // ResourceString09. A name that is not ResourceString08 and lacks the
                        // decoded marker gets ResourceString06 appended when the font mapping
                        // folder holds a matching file, and ResourceString07 otherwise.
                        // ResourceString08 without the marker becomes ResourceString09. A name
                        // containing the marker, tested in upper case, is kept as is.
                        if (string.IsNullOrEmpty(txtTempStr.Trim()))
                        {
                            txtTempStr = DxfResources.ResourceString09();
                        }
                        else if (txtTempStr.ToUpperInvariant() != DxfResources.ResourceString08()
                                 && txtTempStr.ToUpperInvariant().IndexOf(StringDecoder.DecodeString(-668380327), StringComparison.Ordinal) < 0)
                        {
                            if (FontMappingListContainsFontFilename(txtTempStr))
                            {
                                txtTempStr += DxfResources.ResourceString06();
                            }
                            else
                            {
                                txtTempStr += DxfResources.ResourceString07();
                            }
                        }
                        else if (txtTempStr.ToUpperInvariant() == DxfResources.ResourceString08()
                                 && txtTempStr.ToUpperInvariant().IndexOf(StringDecoder.DecodeString(-668380327), StringComparison.Ordinal) < 0)
                        {
                            txtTempStr = DxfResources.ResourceString09();
                        }

                        textStyle.SetLabel(txtTempStr);
                        // Called right after the label is set, because the font style is looked up
                        // by label.
                        SetDxfStyleReaderFlagChecker(textStyle);
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380707))
                    {
                        textStyle.SetNote(valueDummy);
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380517))
                    {
                        if (int.TryParse(valueDummy, out intValue))
                        {
                            textStyle.SetAlignment(intValue);
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380534))
                    {
                        if (double.TryParse(valueDummy, out doubleValue))
                        {
                            textStyle.SetOffsetX(doubleValue);
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380539))
                    {
                        if (double.TryParse(valueDummy, out doubleValue))
                        {
                            textStyle.SetOffsetY(doubleValue);
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380292))
                    {
                        if (double.TryParse(valueDummy, out doubleValue))
                        {
                            // Degrees to radians with a double factor close to π/180; 15 becomes
                            // about 0.2618.
                            doubleValue *= 0.01745329238474369;
                            textStyle.SetSpacing(doubleValue);
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380297))
                    {
                        if (int.TryParse(valueDummy, out intValue))
                        {
                            textStyle.SetLineCount(intValue);
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380306))
                    {
                        if (double.TryParse(valueDummy, out doubleValue))
                        {
                            textStyle.SetScale(doubleValue);
                        }
                    }
                }

                // Appended even if the entry supplied no name or label.
                _dxfTextStyleList.Add(textStyle);
            }
        }

        /// <summary>
        /// Looks in the font mapping folder next to the executing assembly for a file whose
        /// extension equals ResourceString06 and whose name without extension equals fontFilename.
        /// Both comparisons are done in upper case. The extension comes from Path.GetExtension,
        /// which includes the leading dot. A missing folder gives false. For example, fontFilename
        /// abc matches a file named abc with that extension, in any letter case.
        /// </summary>
        private static bool FontMappingListContainsFontFilename(string fontFilename)
        {
            string fontMappingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string fontMappingFolderPath = Path.Combine(fontMappingPath, DxfResources.ResourceString05());

            if (Directory.Exists(fontMappingFolderPath) == false)
            {
                return false;
            }

            var files = Directory.GetFiles(fontMappingFolderPath);
            foreach (string file in files)
            {
                var fileName = Path.GetFileNameWithoutExtension(file);
                var fileExtension = Path.GetExtension(file);

                if (string.IsNullOrEmpty(fileExtension) == false
                    && fileExtension.ToUpperInvariant() == DxfResources.ResourceString06()
                    && fileName.ToUpperInvariant() == fontFilename.ToUpperInvariant())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads every block definition in the blocks section. When a line equals the block marker,
        /// BlockRead takes the header pairs and ReadBlockEntities takes the entities up to the
        /// block-end marker. The block is appended even when it holds no shapes.
        /// </summary>
        private void ReadDxfBlocks()
        {
            string readLine = string.Empty;
            DxfBlock block = null;

            _dxfParseEnded = false;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380810) && readLine != null)
            {
                // Every line is compared, so this fires wherever the block marker appears as a
                // whole line.
                if (readLine == StringDecoder.DecodeString(-668380335))
                {
                    block = BlockRead();

                    if (block != null)
                    {
                        ReadBlockEntities(block);
                        _dxfBlockList.Add(block);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the header pairs of one block until the terminator tag. Empty values are ignored.
        /// Two different tags both set the title, so whichever comes later in the file wins. The
        /// origin keeps only X and Y.
        /// </summary>
        private DxfBlock BlockRead()
        {
            DxfBlock block = new DxfBlock();
            string readLine = string.Empty;
            string valueDummy = string.Empty;
            int intValue;
            float floatValue;

            if (block != null)
            {
                while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683))
                {
                    valueDummy = ReadLine();

                    // Skips pairs whose value is null or empty, so an empty value never overwrites
                    // an earlier title.
                    if (string.IsNullOrEmpty(valueDummy))
                    {
                        continue;
                    }

                    if (readLine == StringDecoder.DecodeString(-668380739))
                    {
                        block.SetSubtitle(valueDummy);
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380699))
                    {
                        block.SetTitle(valueDummy);
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380517))
                    {
                        if (int.TryParse(valueDummy, out intValue))
                        {
                            block.SetLevel(intValue);
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380747))
                    {
                        if (float.TryParse(valueDummy, out floatValue))
                        {
                            block.GetOrigin().X = floatValue;
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380339))
                    {
                        if (float.TryParse(valueDummy, out floatValue))
                        {
                            block.GetOrigin().Y = floatValue;
                        }
                    }
                    else if (readLine == StringDecoder.DecodeString(-668380526))
                    {
                        block.SetTitle(valueDummy);
                    }
                }
            }

            return block;
        }

        /// <summary>
        /// Passes every line up to the block-end marker to GetShapeFromDxfShapeTemp and adds the
        /// non-null, non-frozen shapes to the block. Entity readers stop right after their
        /// terminator tag, so the next line read here is the following entity's type name. Lines of
        /// unrecognised entities are fed in one at a time and produce null.
        /// </summary>
        private void ReadBlockEntities(DxfBlock block)
        {
            string readLine = string.Empty;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380348))
            {
                LorderiaDxfShape lorderiaDxfShape = GetShapeFromDxfShapeTemp(readLine);

                if (lorderiaDxfShape != null && lorderiaDxfShape.Frozen == false)
                {
                    block.AddShape(lorderiaDxfShape);
                }
            }
        }

        /// <summary>
        /// Creates the intermediate shape for an entity type string, lets the matching reader
        /// consume that entity's pairs, and returns the shape. A string naming no supported type
        /// returns null, after possibly being recorded as unsupported. Arc, circle and ellipse all
        /// become DxfEllipse; the readers differ and set the manipulating type that GetEachShape
        /// uses later. Every shape starts black.
        /// </summary>
        private LorderiaDxfShape GetShapeFromDxfShapeTemp(string shapeTypeString)
        {
            LorderiaDxfShape newDxfShape = null;

            if (shapeTypeString == StringDecoder.DecodeString(-668380365))
            {
                newDxfShape = new DxfEllipse { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadArc(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380371))
            {
                newDxfShape = new DxfEllipse { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadCircle(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380392))
            {
                newDxfShape = new DxfEllipse { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadEllipse(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380394))
            {
                newDxfShape = new DxfInsert { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadBlocks(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380411))
            {
                newDxfShape = new DxfLine { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadLines(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668381071))
            {
                newDxfShape = new DxfPoint { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadDots(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380162))
            {
                newDxfShape = new DxfLwPolyline { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadLwpolyLine(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380191))
            {
                newDxfShape = new DxfPolyline { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadPolyLine(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380194))
            {
                newDxfShape = new DxfVertex { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadVertex(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380211))
            {
                newDxfShape = new DxfMline { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadMline(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380231))
            {
                newDxfShape = new DxfSpline { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadSplines(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380236))
            {
                newDxfShape = new DxfHatch { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadHatches(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380256))
            {
                newDxfShape = new DxfSolid { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadSolids(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380260))
            {
                newDxfShape = new DxfFace3D { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadFaces(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380277))
            {
                newDxfShape = new DxfRay { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadRay(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668380281))
            {
                newDxfShape = new DxfTrace { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadTraces(newDxfShape);
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668382112))
            {
                newDxfShape = new DxfMText { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadMtext(newDxfShape);

                var mText = (DxfMText)newDxfShape;
                // Mtext whose accumulated content is empty or a single space is read but dropped,
                // so it never reaches a list.
                if (mText.GetContent().Length == 0 || (mText.GetContent().Length == 1 && mText.GetContent()[0] == ' '))
                {
                    newDxfShape = null;
                }
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668382116))
            {
                newDxfShape = new DxfText { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadText(newDxfShape);

                var text = (DxfText)newDxfShape;
                // Text is dropped when no content tag was seen (null), or when the content is
                // empty or a single space.
                if (text.GetText() == null)
                {
                    newDxfShape = null;
                }
                else if (text.GetText().Length == 0 || (text.GetText().Length == 1 && text.GetText()[0] == ' '))
                {
                    newDxfShape = null;
                }
            }
            else if (shapeTypeString == StringDecoder.DecodeString(-668379158))
            {
                newDxfShape = new DxfHelix { Color = IxtadorColor.GetIxtadorColor(Color.Black) };
                ReadHelix(newDxfShape);
            }
            else
            {
                // Lines that are not entity names, such as tags and values of skipped entities,
                // also arrive here.
                AddUnsupportedShapeTypeIfShapeIsNotSupported(shapeTypeString);
            }

            return newDxfShape;
        }

        /// <summary>
        /// Records a type string only when it is in _dxfTrueTypeFontNameList and not yet recorded.
        /// Every other unmatched line is ignored, which limits the report to entries of that list.
        /// </summary>
        private void AddUnsupportedShapeTypeIfShapeIsNotSupported(string shapeType)
        {
            if (_dxfTrueTypeFontNameList.Contains(shapeType))
            {
                if (_unsuppordredShapeTypeList.Contains(shapeType) == false)
                {
                    _unsuppordredShapeTypeList.Add(shapeType);
                }
            }
        }

        /// <summary>
        /// Reads the entities section into _dxfShapeList. One line is skipped first; then every
        /// line up to the section end marker goes to GetShapeFromDxfShapeTemp. A recognised type
        /// name anywhere starts a reader, and all other lines are passed over one at a time. Frozen
        /// results, from the frozen flag or a hidden layer, are dropped here and never converted.
        /// </summary>
        private void ReadDxfEntities()
        {
            string readLine = string.Empty;

            _dxfParseEnded = false;
            // Discards the line after the section name before the scan starts.
            readLine = ReadLine();

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380810) && readLine != null)
            {
                LorderiaDxfShape lorderiaDxfShape = GetShapeFromDxfShapeTemp(readLine);

                // Only shapes kept here are converted later by
                // ReplaceGeometricShapeFromLorderiaShape.
                if (lorderiaDxfShape != null && lorderiaDxfShape.Frozen == false)
                {
                    _dxfShapeList.Add(lorderiaDxfShape);
                }
            }
        }

        /// <summary>
        /// Handles the tags shared by all entity readers, which call it for any pair they did not
        /// match: layer name, two color tags, thickness and a flag tag. The layer lookup uses the
        /// layers in DocumentOfShapes at that moment, normally those read from the tables section.
        /// </summary>
        private void ReadLayerCodeValueAndSet(string readLine, string valueTemp, LorderiaDxfShape lorderiaDxfShape)
        {
            int intValue;
            float floatValue;

            if (readLine == StringDecoder.DecodeString(-668380739))
            {
                lorderiaDxfShape.LayerName = valueTemp;

                // The shape is frozen when a layer of the same name has LayerFlag equal to
                // IsHidden, tested with == rather than as a bit test. Nothing here clears Frozen
                // once it is set.
                foreach (IxtadorLayer layer in DocumentOfShapes.LayerList)
                {
                    if (layer.LayerName == lorderiaDxfShape.LayerName && layer.LayerFlag == IxtadorLayerFlags.IsHidden)
                    {
                        lorderiaDxfShape.Frozen = true;
                    }
                }
            }
            else if (readLine == StringDecoder.DecodeString(-668380512))
            {
                // The parsed color number is not used; any parsable value sets the color to black.
                if (int.TryParse(valueTemp, out intValue))
                {
                    lorderiaDxfShape.Color = IxtadorColor.GetIxtadorColor(Color.Black);
                }
            }
            else if (readLine == StringDecoder.DecodeString(-668382135))
            {
                if (int.TryParse(valueTemp, out intValue))
                {
                    lorderiaDxfShape.Color = IxtadorColor.GetIxtadorColor(Color.Black);
                }
            }
            else if (readLine == StringDecoder.DecodeString(-668382144))
            {
                if (float.TryParse(valueTemp, out floatValue))
                {
                    // Unparsable values leave the previous thickness.
                    lorderiaDxfShape.Thickness = floatValue;
                }
            }
            else if (readLine == StringDecoder.DecodeString(-668382149))
            {
                // Only the value 1 freezes the shape; other values leave Frozen unchanged.
                if (int.TryParse(valueTemp, out intValue) && intValue == 1)
                {
                    lorderiaDxfShape.Frozen = true;
                }
            }
        }

        #endregion

        #region Entity Readers

        /// <summary>
        /// Reads one arc entity until the terminator tag or the end of the stream. The center has
        /// X, Y and Z. The radius is stored as the X of the major axis end. Start and end angles
        /// are converted from degrees to radians here; for example, 270 becomes about 4.712. Pairs
        /// matched by no branch clear parsedCode and go to ReadLayerCodeValueAndSet.
        /// </summary>
        private void ReadArc(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;

            var arcTemp = (DxfEllipse)lorderiaDxfShape;
            arcTemp.SetManipulatingType(ShapeManipulatingType.CircularArc);

            // The loop stops right after reading the terminator tag. Its value, the next entity's
            // type name, is left for the caller's loop.
            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                // The value line is read before any comparison, so each iteration consumes exactly
                // one pair.
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        arcTemp.GetCenterPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        arcTemp.GetCenterPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        arcTemp.GetCenterPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        arcTemp.GetMajorAxisEnd().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380292))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // Converted before storing, so GetIxtadorCircularArc receives radians.
                        floValue *= DegreeToRadian;
                        arcTemp.SetStartAngle(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382163))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        floValue *= DegreeToRadian;
                        arcTemp.SetEndAngle(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        arcTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        arcTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        arcTemp.SetZExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382206))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        arcTemp.Elevation = floValue;
                    }
                }
                else
                {
                    parsedCode = false;
                }

                // Unmatched tags fall through to the shared handler. A matched tag whose value
                // fails to parse is dropped without reaching it.
                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, arcTemp);
                }
            }
        }

        /// <summary>
        /// Reads one circle entity like ReadArc, without angles. The radius goes to the X of the
        /// major axis end, which GetIxtadorCircle uses directly as MajorLength.
        /// </summary>
        private void ReadCircle(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;

            var circleTemp = (DxfEllipse)lorderiaDxfShape;
            // The Circle manipulating type is what sends this shape to GetIxtadorCircle in
            // GetEachShape.
            circleTemp.SetManipulatingType(ShapeManipulatingType.Circle);

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        circleTemp.GetCenterPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        circleTemp.GetCenterPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        circleTemp.GetCenterPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        circleTemp.GetMajorAxisEnd().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        circleTemp.SetXExtrusion(floValue);
                    }

                    // This branch also clears parsedCode, so after the extrusion is stored the
                    // pair is handed to ReadLayerCodeValueAndSet as well. The other two extrusion
                    // tags are not.
                    parsedCode = false;
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        circleTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        circleTemp.SetZExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382206))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        circleTemp.Elevation = floValue;
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, circleTemp);
                }
            }
        }

        /// <summary>
        /// Reads one ellipse entity: the center, the major axis end point (whose length becomes
        /// MajorLength), the axis ratio, and start and end values stored without degree conversion.
        /// GetEachShape later treats start 0 with end exactly 2π as a full ellipse and anything
        /// else as an elliptic arc.
        /// </summary>
        private void ReadEllipse(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;

            var ellipseTemp = (DxfEllipse)lorderiaDxfShape;
            ellipseTemp.SetManipulatingType(ShapeManipulatingType.Ellipse);

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.GetCenterPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.GetCenterPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.GetCenterPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.GetMajorAxisEnd().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.GetMajorAxisEnd().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381964))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.GetMajorAxisEnd().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // The ratio is later used as RatioMinorMajor without range checks.
                        ellipseTemp.SetAxisRatio(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // Stored as read, unlike the arc angles, which are converted to radians.
                        ellipseTemp.SetStartAngle(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380306))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.SetEndAngle(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.SetZExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382206))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        ellipseTemp.Elevation = floValue;
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, ellipseTemp);
                }
            }
        }

        /// <summary>
        /// Reads one insert entity: block name, insertion point, X, Y and Z scale, rotation
        /// converted from degrees to radians, and extrusion. The block itself is looked up by name
        /// only when GetIxtadorInsert converts the insert.
        /// </summary>
        private void ReadBlocks(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;

            var blocksTemp = (DxfInsert)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380699))
                {
                    blocksTemp.SetBlockName(String1);
                }
                else if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.GetInsertionPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.GetInsertionPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.GetInsertionPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.SetScaleX(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380306))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.SetScaleY(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381969))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.SetScaleZ(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380292))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // 45 degrees becomes about 0.785 radians.
                        floValue *= DegreeToRadian;
                        blocksTemp.SetRotation(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        blocksTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, blocksTemp);
                }
            }
        }

        /// <summary>
        /// Reads one line entity's start and end points and extrusion. GetIxtadorLine uses the
        /// points as read.
        /// </summary>
        private void ReadLines(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;

            var lineTemp = (DxfLine)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.GetStartPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.GetStartPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.GetStartPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.GetEndPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.GetEndPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381964))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.GetEndPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        lineTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, lineTemp);
                }
            }
        }

        /// <summary>
        /// Reads one point entity's location and extrusion.
        /// </summary>
        private void ReadDots(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;

            var dotTemp = (DxfPoint)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        dotTemp.GetPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        dotTemp.GetPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        dotTemp.GetPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        dotTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        dotTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        dotTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, dotTemp);
                }
            }
        }

        /// <summary>
        /// Reads one lightweight polyline. Each X tag creates and appends a new vertex and advances
        /// cntVertex. The Y, width and bulge tags that follow update that latest vertex, and they
        /// are ignored while no X tag has been seen (cntVertex is -1). The closed flag keeps only
        /// bit 0: 129 gives 1, 128 gives 0.
        /// </summary>
        private void ReadLwpolyLine(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            DxfVertex dxfVertex;
            int cntVertex = -1;
            int lnValue;
            float floValue;
            double ldValue;

            var polyTemp = (DxfLwPolyline)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668381978))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        // The declared count is stored as read; vertices are counted separately as
                        // X tags arrive.
                        polyTemp.SetVertexCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380517))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        // Masks bit 0, so GetIxtadorPath's test for exactly 1 works for any flag
                        // value with that bit set.
                        polyTemp.SetIsClosed((lnValue & 1) > 0 ? 1 : 0);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // A new vertex per X tag is what fixes vertex order: the order of X tags
                        // in the file.
                        dxfVertex = new DxfVertex();
                        dxfVertex.GetLocation().X = floValue;
                        polyTemp.GetVertices().Add(dxfVertex);
                        cntVertex++;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    // Guarded so a Y before any X cannot index the empty list.
                    if (cntVertex >= 0 && float.TryParse(String1, out floValue))
                    {
                        polyTemp.GetVertices()[cntVertex].GetLocation().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (cntVertex >= 0 && double.TryParse(String1, out ldValue))
                    {
                        polyTemp.GetVertices()[cntVertex].SetX(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380292))
                {
                    if (cntVertex >= 0 && double.TryParse(String1, out ldValue))
                    {
                        polyTemp.GetVertices()[cntVertex].SetY(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380306))
                {
                    if (cntVertex >= 0 && double.TryParse(String1, out ldValue))
                    {
                        polyTemp.GetVertices()[cntVertex].SetBulge(ldValue);
                        // A bulge tag marks the vertex as curve fitted whatever its value, 0
                        // included.
                        polyTemp.GetVertices()[cntVertex].SetCurveFit(true);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        polyTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        polyTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        polyTemp.SetZExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382206))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        polyTemp.Elevation = floValue;
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, polyTemp);
                }
            }
        }

        /// <summary>
        /// Reads one polyline header, then its vertices. The header loop ends at the first
        /// terminator tag. The vertex loop then reads lines until the sequence-end marker, and each
        /// line equal to the vertex marker starts ReadVertex on a new DxfVertex, appended in order.
        /// Lines after the sequence-end marker are left to the caller's line-by-line loop.
        /// </summary>
        private void ReadPolyLine(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            double ldValue;
            float floValue;
            int lnValue;

            var polyTemp = (DxfPolyline)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        polyTemp.SetElevation(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        polyTemp.SetThickness(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380517))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        // The flag value is passed on unmasked; GetIxtadorPath closes the path
                        // only when GetClosed() returns 1.
                        polyTemp.SetClosed(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381999))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        polyTemp.SetWeight(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        polyTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        polyTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        polyTemp.SetZExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // This tag sets the Elevation property, which is separate from the value
                        // given to SetElevation above.
                        polyTemp.Elevation = floValue;
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, polyTemp);
                }

                // Recomputed after every pair, so it uses the elevation and thickness read so far;
                // see AdjustPolylineThickness for how the value settles.
                AdjustPolylineThickness(polyTemp);
            }

            // Lines other than the vertex marker are skipped one at a time.
            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668381120))
            {
                if (readLine == StringDecoder.DecodeString(-668380194))
                {
                    var dxfVertex = new DxfVertex();
                    ReadVertex(dxfVertex);
                    polyTemp.GetVertices().Add(dxfVertex);
                }
            }
        }

        /// <summary>
        /// Sets the shape's Thickness from the smaller of the header elevation and thickness
        /// values. A candidate larger than the current Thickness is taken only while Thickness is
        /// still 0; a smaller or equal nonzero candidate always replaces it. Example: elevation 5
        /// and thickness 2 give 2, applied while Thickness is 0. With Thickness already 1, a
        /// candidate of 3 is ignored but 0.5 is taken. A candidate of 0 never changes it.
        /// </summary>
        private static void AdjustPolylineThickness(DxfPolyline polyline)
        {
            double thickness = polyline.GetElevation();

            if (thickness > polyline.GetThickness())
            {
                thickness = polyline.GetThickness();
            }

            if (thickness > polyline.Thickness)
            {
                if (polyline.Thickness == 0f)
                {
                    polyline.Thickness = (float)thickness;
                }
            }
            else if (thickness != 0d)
            {
                polyline.Thickness = (float)thickness;
            }
        }

        /// <summary>
        /// Reads one vertex: location, the values stored through SetX and SetY, bulge (which also
        /// sets curve fit), end width and vertex flags. A Z value marks the vertex as fitted; this
        /// is the only place in the file that sets it.
        /// </summary>
        private void ReadVertex(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            double ldValue;
            float floValue;
            int lnValue;

            var vertexTemp = (DxfVertex)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        vertexTemp.GetLocation().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        vertexTemp.GetLocation().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        vertexTemp.GetLocation().Z = floValue;
                        // Set only when the Z value parses.
                        vertexTemp.SetFitted(true);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        vertexTemp.SetX(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        vertexTemp.SetY(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380306))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        vertexTemp.SetBulge(ldValue);
                        vertexTemp.SetCurveFit(true);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380292))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        vertexTemp.SetEndWidth(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380517))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        vertexTemp.SetVertexFlags(lnValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, vertexTemp);
                }
            }
        }

        /// <summary>
        /// Reads one multiline entity. The tag that supplies a left value starts a new
        /// DxfPolylineVertex item and advances cntItem. The top, right, height, angle, bottom,
        /// width and sample tags then update that latest item, so they need an item to exist
        /// already.
        /// </summary>
        private void ReadMline(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            int cntItem = -1;
            DxfPolylineVertex item;
            double ldValue;
            int lnValue;

            var mlineTemp = (DxfMline)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380699))
                {
                    mlineTemp.SetStyleName(String1);
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        // Scale and flags are stored on the mline; ReadDxfShapeMline later uses
                        // only the two polylines the mline builds.
                        mlineTemp.SetScale(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380517))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        mlineTemp.SetFlags(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380297))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        mlineTemp.SetKind(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382008))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        mlineTemp.SetItemCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382013))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        mlineTemp.SetLineCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        item = new DxfPolylineVertex();
                        item.SetLeft(ldValue);
                        mlineTemp.GetItems().Add(item);
                        cntItem++;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        mlineTemp.GetItems()[cntItem].SetTop(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381964))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        mlineTemp.GetItems()[cntItem].SetRight(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380761))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        mlineTemp.GetItems()[cntItem].SetHeight(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382022))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        mlineTemp.GetItems()[cntItem].SetAngle(Convert.ToDouble(String1, CultureInfo.InvariantCulture.NumberFormat));
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380770))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        mlineTemp.GetItems()[cntItem].SetBottom(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382027))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        mlineTemp.GetItems()[cntItem].SetWidth(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        // Samples are appended to the latest item in file order.
                        mlineTemp.GetItems()[cntItem].GetSamples().Add(ldValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, mlineTemp);
                }
            }
        }

        /// <summary>
        /// Reads one spline entity: degree, flags, counts, start tangent, tolerances, knots,
        /// control points and fit points. Each control-point X tag appends a new
        /// DxfSplineControlPoint and advances cntControl, and the Y, Z and scale tags update that
        /// latest point. Fit points work the same way with their own X tag and cntFit. The declared
        /// counts are stored but do not limit how many points are appended.
        /// </summary>
        private void ReadSplines(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            DxfSplineControlPoint controlPoint;
            IxtadorPoint fitPoint;
            int cntControl = -1;
            int cntFit = -1;
            int lnValue;
            double ldValue;
            float floValue;

            var splineTemp = (DxfSpline)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380517))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        splineTemp.SetDegree(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380297))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        splineTemp.SetFlags(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382008))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        splineTemp.SetFitCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382013))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        splineTemp.SetKnotCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382036))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        splineTemp.SetControlCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380306))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        splineTemp.SetStartTangentX(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381969))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        splineTemp.SetStartTangentY(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382041))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        splineTemp.SetStartTangentZ(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380761))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        splineTemp.SetKnotTolerance(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382022))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        splineTemp.SetControlTolerance(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380770))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        splineTemp.SetFitTolerance(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382027))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        splineTemp.SetTolerance(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // Knots are appended in file order as floats.
                        splineTemp.GetKnots().Add(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // Only this tag creates control points; GetIxtadorSpline returns null when
                        // none were created.
                        controlPoint = new DxfSplineControlPoint();
                        controlPoint.SetX(floValue);
                        splineTemp.GetControlPoints().Add(controlPoint);
                        cntControl++;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // Applied to the control point that the latest X tag created.
                        splineTemp.GetControlPoints()[cntControl].SetY(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        splineTemp.GetControlPoints()[cntControl].SetZ(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        splineTemp.GetControlPoints()[cntControl].SetScale(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        fitPoint = new IxtadorPoint();
                        fitPoint.X = floValue;
                        splineTemp.GetFitPoints().Add(fitPoint);
                        cntFit++;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // Applied to the fit point that the latest fit X tag created.
                        splineTemp.GetFitPoints()[cntFit].Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        splineTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        splineTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        splineTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, splineTemp);
                }
            }
        }

        /// <summary>
        /// Reads the four corner points of a trace entity and its extrusion. GetIxtadorTrace later
        /// joins them in the order first, second, fourth, third.
        /// </summary>
        private void ReadTraces(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;

            var traceTemp = (DxfTrace)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetFirstPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetFirstPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetFirstPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetSecondPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetSecondPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381964))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetSecondPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380761))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetThirdPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382022))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetThirdPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382050))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetThirdPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380770))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetFourthPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382027))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetFourthPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382071))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.GetFourthPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        traceTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, traceTemp);
                }
            }
        }

        /// <summary>
        /// Reads the four corners of a solid entity with the same tags as ReadTraces. Note that the
        /// corner accessors are methods returning points that are then modified.
        /// </summary>
        private void ReadSolids(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;

            var solidTemp = (DxfSolid)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.FirstCorner().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.FirstCorner().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.FirstCorner().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.SecondCorner().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.SecondCorner().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381964))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.SecondCorner().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380761))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.ThirdCorner().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382022))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.ThirdCorner().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382050))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.ThirdCorner().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380770))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.FourthCorner().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382027))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.FourthCorner().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382071))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.FourthCorner().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        solidTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, solidTemp);
                }
            }
        }

        /// <summary>
        /// Reads the four corner points of a 3D face and its invisible-edge flags. GetIxtador3DFace
        /// passes the non-null points on to FileConversionUtil.Create3DFaces.
        /// </summary>
        private void ReadFaces(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;
            int lnValue;

            var facesTemp = (DxfFace3D)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetFirstPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetFirstPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetFirstPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetSecondPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetSecondPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381964))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetSecondPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380761))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetThirdPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382022))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetThirdPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382050))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetThirdPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380770))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetFourthPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382027))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetFourthPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382071))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        facesTemp.GetFourthPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380517))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        facesTemp.SetInvisibleEdges(lnValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, facesTemp);
                }
            }
        }

        /// <summary>
        /// Reads one ray entity: position, the values stored through SetX and SetY, width, height
        /// and extrusion. GetEachShape produces no output shape for rays, so none of these values
        /// reach the document.
        /// </summary>
        private void ReadRay(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;
            double ldValue;

            var rayTemp = (DxfRay)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        rayTemp.GetPosition().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        rayTemp.GetPosition().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        rayTemp.SetX(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380699))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        // The text is set only if the value also parses as a double, and it is the
                        // original string that is stored.
                        rayTemp.SetText(String1);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380292))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        rayTemp.SetY(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        rayTemp.SetWidth(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382163))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        rayTemp.SetHeight(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        rayTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        rayTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        rayTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, rayTemp);
                }
            }
        }

        /// <summary>
        /// Handles an X tag inside a hatch. While the hatch's edge count is nonzero and fewer than
        /// that many seed points exist, the value creates a new seed point. With a count of 2, for
        /// example, the first two X values become seeds 0 and 1, and the third goes to the edge.
        /// Otherwise the current edge type decides: start X of a line, center X of an arc or
        /// ellipse, X of a new spline control point, or a new polyline vertex.
        /// </summary>
        private static void SetterCodeBoundX(
            DxfHatch hatch,
            string inputString,
            int edgeType,
            int boundIndex,
            int edgeIndex,
            ref int vertexIndex,
            ref int controlIndex,
            ref int seedIndex,
            ref DxfLine lineEdge,
            ref DxfEllipse arcEdge,
            ref DxfSpline splineEdge,
            ref DxfPolyline polylineEdge,
            ref DxfVertex vertexEdge,
            ref DxfEllipse ellipseEdge)
        {
            float outputValue;

            if (seedIndex < hatch.GetEdgeCount() - 1 && hatch.GetEdgeCount() != 0)
            {
                hatch.GetSeedPoints().Add(new IxtadorPoint());
                seedIndex = seedIndex + 1;

                if (float.TryParse(inputString, out outputValue))
                {
                    hatch.GetSeedPoints()[seedIndex].X = outputValue;
                }

                // A value used as a seed never reaches an edge.
                return;
            }

            // The ref edge variables receive the edge touched, keeping the caller's locals in
            // step. ReadHatches fetches the edge again before each of its own uses.
            switch (edgeType)
            {
                case 1:
                    // The edge at edgeIndex must already have the type edgeType names, or the cast
                    // throws; CreateEdge in ReadHatches makes it.
                    lineEdge = (DxfLine)hatch.GetBoundaries()[boundIndex].GetShape(edgeIndex);
                    if (float.TryParse(inputString, out outputValue))
                    {
                        lineEdge.GetStartPoint().X = outputValue;
                    }

                    break;
                case 2:
                    arcEdge = (DxfEllipse)hatch.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (float.TryParse(inputString, out outputValue))
                    {
                        arcEdge.GetCenterPoint().X = outputValue;
                    }

                    break;
                case 3:
                    ellipseEdge = (DxfEllipse)hatch.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (float.TryParse(inputString, out outputValue))
                    {
                        ellipseEdge.GetCenterPoint().X = outputValue;
                    }

                    break;
                case 4:
                    splineEdge = (DxfSpline)hatch.GetBoundary(boundIndex).GetShape(edgeIndex);
                    // A spline edge takes control points only after its knot count tag has set a
                    // positive count.
                    if (splineEdge.GetKnotCount() > 0 && float.TryParse(inputString, out outputValue))
                    {
                        splineEdge.GetControlPoints().Add(new DxfSplineControlPoint());
                        controlIndex = controlIndex + 1;
                        splineEdge.GetControlPoints()[controlIndex].SetX(outputValue);
                    }

                    break;
                case 5:
                    // Polyline boundaries always use shape 0. vertexIndex ends on the vertex just
                    // appended, ready for the Y and bulge tags that follow.
                    polylineEdge = (DxfPolyline)hatch.GetBoundary(boundIndex).GetShape(0);
                    vertexEdge = new DxfVertex();
                    if (float.TryParse(inputString, out outputValue))
                    {
                        vertexEdge.GetLocation().X = outputValue;
                    }

                    polylineEdge.GetVertices().Add(vertexEdge);
                    vertexIndex = vertexIndex + 1;
                    break;
            }
        }

        /// <summary>
        /// Handles a Y tag inside a hatch, mirroring SetterCodeBoundX. While seedIndex is below a
        /// nonzero edge count, the value goes to the seed point at seedIndex, which the latest X
        /// created. Otherwise the edge type decides: line start Y, arc or ellipse center Y, the
        /// latest spline control point, or the polyline vertex at vertexIndex.
        /// </summary>
        private static void SetterCodeBoundY(
            DxfHatch hatch,
            string inputString,
            int edgeType,
            int boundIndex,
            int edgeIndex,
            ref int vertexIndex,
            ref int controlIndex,
            ref int seedIndex,
            ref DxfLine lineEdge,
            ref DxfEllipse arcEdge,
            ref DxfSpline splineEdge,
            ref DxfPolyline polylineEdge,
            ref DxfVertex vertexEdge,
            ref DxfEllipse ellipseEdge)
        {
            float outputValue;

            // The bound here is the count, not count minus 1 as in the X handler, so the Y after
            // the last seed's X still lands on that seed.
            if (seedIndex < hatch.GetEdgeCount() && hatch.GetEdgeCount() != 0)
            {
                if (float.TryParse(inputString, out outputValue))
                {
                    hatch.GetSeedPoints()[seedIndex].Y = outputValue;
                }

                return;
            }

            switch (edgeType)
            {
                case 1:
                    lineEdge = (DxfLine)hatch.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (float.TryParse(inputString, out outputValue))
                    {
                        lineEdge.GetStartPoint().Y = outputValue;
                    }

                    break;
                case 2:
                    arcEdge = (DxfEllipse)hatch.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (float.TryParse(inputString, out outputValue))
                    {
                        arcEdge.GetCenterPoint().Y = outputValue;
                    }

                    break;
                case 3:
                    ellipseEdge = (DxfEllipse)hatch.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (float.TryParse(inputString, out outputValue))
                    {
                        ellipseEdge.GetCenterPoint().Y = outputValue;
                    }

                    break;
                case 4:
                    splineEdge = (DxfSpline)hatch.GetBoundary(boundIndex).GetShape(edgeIndex);
                    // Only a spline that already has control points takes the value, at
                    // controlIndex.
                    if (splineEdge.GetControlPoints().Count > 0 && float.TryParse(inputString, out outputValue))
                    {
                        splineEdge.GetControlPoints()[controlIndex].SetY(outputValue);
                    }

                    break;
                case 5:
                    polylineEdge = (DxfPolyline)hatch.GetBoundary(boundIndex).GetShape(0);
                    // The vertex at vertexIndex is the one the preceding X tag appended.
                    vertexEdge = polylineEdge.GetVertices()[vertexIndex];
                    if (float.TryParse(inputString, out outputValue))
                    {
                        vertexEdge.GetLocation().Y = outputValue;
                    }

                    break;
            }
        }

        /// <summary>
        /// Reads one hatch entity in a single pass, keeping cursors into the structure it builds:
        /// boundIndex for the boundary, edgeIndex and edgeType for the current edge, vertexIndex
        /// for polyline vertices, controlIndex for spline control points, patternLineIndex for
        /// pattern lines and seedIndex for seed points. Each cursor is reset by the tag that starts
        /// its enclosing item, so tags must arrive boundary first, then edges, then edge data.
        /// </summary>
        private void ReadHatches(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            // A value of -1 means nothing of that kind exists yet; the first creation moves it to
            // 0.
            int boundIndex = -1;
            int edgeIndex = -1;
            int vertexIndex = -1;
            int edgeType = 0;
            int controlIndex = -1;
            int patternLineIndex = -1;
            int dashIndex = -1;
            int seedIndex = -1;
            DxfLine lineEdge = null;
            DxfEllipse arcEdge = null;
            DxfSpline splineEdge = null;
            DxfPolyline polylineEdge = null;
            DxfVertex vertexEdge = null;
            DxfEllipse ellipseEdge = null;
            double swapAngle;
            int lnValue;
            double ldValue;
            float floValue;

            var hatchTemp = (DxfHatch)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380699))
                {
                    hatchTemp.SetPatternName(String1);
                }
                else if (readLine == StringDecoder.DecodeString(-668380517))
                {
                    // Solid, associative and double are true only for an exact match with one
                    // decoded string. Any other value, an empty one included, gives false.
                    hatchTemp.SetIsSolid(String1 == StringDecoder.DecodeString(-668380691));
                }
                else if (readLine == StringDecoder.DecodeString(-668380297))
                {
                    hatchTemp.SetIsAssociative(String1 == StringDecoder.DecodeString(-668380691));
                }
                else if (readLine == StringDecoder.DecodeString(-668382080))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        hatchTemp.SetHatchStyle(lnValue);
                    }

                    // Each call replaces the boundary list with a new empty one, so the hatch ends
                    // with one empty list and boundIndex restarts at -1.
                    hatchTemp.SetBoundaries(new List<DxfHatchBoundary>());
                    hatchTemp.SetBoundaries(new List<DxfHatchBoundary>());
                    hatchTemp.SetBoundaries(new List<DxfHatchBoundary>());
                    boundIndex = -1;
                }
                else if (readLine == StringDecoder.DecodeString(-668381829))
                {
                    // Each boundary-type tag appends a new boundary and makes it current. edgeType
                    // -1 means no edge has been created in it yet.
                    boundIndex++;
                    hatchTemp.GetBoundaries().Add(new DxfHatchBoundary());

                    if (int.TryParse(String1, out lnValue))
                    {
                        hatchTemp.GetBoundary(boundIndex).SetBoundaryType(lnValue);
                    }

                    edgeType = -1;
                }
                else if (readLine == StringDecoder.DecodeString(-668381838))
                {
                    // For a polyline boundary (edgeType 5) this tag only resets vertexIndex. For
                    // other boundaries its value becomes the edge count, the edge slots are
                    // allocated and edgeIndex restarts at -1.
                    if (edgeType == 5)
                    {
                        vertexIndex = -1;
                    }
                    else
                    {
                        if (int.TryParse(String1, out lnValue))
                        {
                            hatchTemp.GetBoundary(boundIndex).SetEdgesCount(lnValue);
                        }

                        hatchTemp.GetBoundary(boundIndex).AllocateShapes();
                        edgeIndex = -1;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382008))
                {
                    // (type >> 1) % 2 tests bit 1. Type 2 gives 1 and type 7 gives 3 % 2 = 1, so
                    // both take the polyline path. Type 1 gives 0 and type 4 gives 2 % 2 = 0, so
                    // both take the edge-list path.
                    int boundaryType = hatchTemp.GetBoundaries()[boundIndex].GetBoundaryType();

                    if ((boundaryType >> 1) % 2 == 1)
                    {
                        // A polyline boundary gets one edge slot holding a type 5 edge at index 0,
                        // created here. The tag's value is ignored in this case.
                        hatchTemp.GetBoundary(boundIndex).SetEdgesCount(1);
                        hatchTemp.GetBoundary(boundIndex).AllocateShapes();
                        edgeType = 5;
                        hatchTemp.GetBoundary(boundIndex).CreateEdge(0, edgeType);
                        edgeIndex++;
                    }
                    else
                    {
                        // Otherwise the value names the edge type. If it does not parse, the
                        // previous edgeType is reused for the new edge at the next index.
                        if (int.TryParse(String1, out lnValue))
                        {
                            edgeType = lnValue;
                        }

                        hatchTemp.GetBoundary(boundIndex).CreateEdge(++edgeIndex, edgeType);
                        // controlIndex restarts for each new edge, so control points are numbered
                        // per spline edge.
                        controlIndex = -1;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    SetterCodeBoundX(hatchTemp, String1, edgeType, boundIndex, edgeIndex, ref vertexIndex, ref controlIndex, ref seedIndex,
                        ref lineEdge, ref arcEdge, ref splineEdge, ref polylineEdge, ref vertexEdge, ref ellipseEdge);
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    SetterCodeBoundY(hatchTemp, String1, edgeType, boundIndex, edgeIndex, ref vertexIndex, ref controlIndex, ref seedIndex,
                        ref lineEdge, ref arcEdge, ref splineEdge, ref polylineEdge, ref vertexEdge, ref ellipseEdge);
                }
                else if (readLine == StringDecoder.DecodeString(-668380306))
                {
                    // This tag is a control-point scale for spline edges and a vertex bulge for
                    // polyline boundaries; other edge types ignore it.
                    switch (edgeType)
                    {
                        case 4:
                            splineEdge = (DxfSpline)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                splineEdge.GetControlPoints()[controlIndex].SetScale(floValue);
                            }

                            break;
                        case 5:
                            polylineEdge = (DxfPolyline)hatchTemp.GetBoundary(boundIndex).GetShape(0);
                            if (double.TryParse(String1, out ldValue))
                            {
                                polylineEdge.GetVertices()[vertexIndex].SetBulge(ldValue);
                            }

                            break;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    // End X for line edges and major axis end X for ellipse edges; arc and spline
                    // edges ignore it.
                    switch (edgeType)
                    {
                        case 1:
                            lineEdge = (DxfLine)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                lineEdge.GetEndPoint().X = floValue;
                            }

                            break;
                        case 3:
                            ellipseEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                ellipseEdge.GetMajorAxisEnd().X = floValue;
                            }

                            break;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    switch (edgeType)
                    {
                        case 1:
                            lineEdge = (DxfLine)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                lineEdge.GetEndPoint().Y = floValue;
                            }

                            break;
                        case 3:
                            ellipseEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                ellipseEdge.GetMajorAxisEnd().Y = floValue;
                            }

                            break;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381843))
                {
                    // Cast without checking edgeType, so this tag expects the current edge to be a
                    // spline.
                    splineEdge = (DxfSpline)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (int.TryParse(String1, out lnValue))
                    {
                        splineEdge.SetFlags(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382013))
                {
                    switch (edgeType)
                    {
                        case 2:
                            // Arc edges: any value other than the decoded string reverses
                            // direction by mirroring the angles about 2π. For example, start 0.5
                            // and end 1.5 become start 2π − 1.5 ≈ 4.783 and end 2π − 0.5 ≈ 5.783.
                            // The angles are read from the edge at this moment, so the angle tags
                            // must come first.
                            if (String1 != StringDecoder.DecodeString(-668380691))
                            {
                                arcEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                                swapAngle = 2 * Math.PI - arcEdge.GetStartAngle();
                                arcEdge.SetStartAngle((float)(2 * Math.PI) - arcEdge.GetEndAngle());
                                arcEdge.SetEndAngle((float)swapAngle);
                            }

                            break;
                        case 3:
                            // Ellipse edges: value 1 keeps the angles; any other integer negates
                            // and swaps them, so 0.3 to 1.2 becomes −1.2 to −0.3. Convert.ToInt32
                            // throws FormatException on a non-integer value instead of skipping
                            // it.
                            if (Convert.ToInt32(String1, CultureInfo.InvariantCulture.NumberFormat) == 1)
                            {
                                break;
                            }

                            ellipseEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            double startAngle = ellipseEdge.GetStartAngle();
                            double endAngle = ellipseEdge.GetEndAngle();
                            ellipseEdge.SetStartAngle(-(float)endAngle);
                            ellipseEdge.SetEndAngle(-(float)startAngle);
                            break;
                        case 4:
                            splineEdge = (DxfSpline)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (int.TryParse(String1, out lnValue))
                            {
                                // Spline edges fold this value into the degree: degree 3 with
                                // value 1 becomes 3 + 1 × 4 = 7.
                                splineEdge.SetDegree(splineEdge.GetDegree() + lnValue * 4);
                            }

                            break;
                        case 5:
                            polylineEdge = (DxfPolyline)hatchTemp.GetBoundary(boundIndex).GetShape(0);
                            if (int.TryParse(String1, out lnValue))
                            {
                                polylineEdge.SetClosed(lnValue);
                            }

                            break;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382036))
                {
                    splineEdge = (DxfSpline)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (int.TryParse(String1, out lnValue))
                    {
                        // Folded into the degree with weight 2. Degree 3 with this tag and the
                        // weight-4 tag both at 1 ends as 3 + 4 + 2 = 9.
                        splineEdge.SetDegree(splineEdge.GetDegree() + lnValue * 2);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381852))
                {
                    splineEdge = (DxfSpline)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (int.TryParse(String1, out lnValue))
                    {
                        splineEdge.SetFitCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381857))
                {
                    splineEdge = (DxfSpline)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                    if (int.TryParse(String1, out lnValue))
                    {
                        splineEdge.SetKnotCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    switch (edgeType)
                    {
                        case 2:
                            arcEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                // Arc edges store the value as the major axis end X with Y 0, so
                                // the sqrt(x² + y²) in GetIxtadorCircularArc returns this value as
                                // the radius.
                                arcEdge.GetMajorAxisEnd().X = floValue;
                                arcEdge.GetMajorAxisEnd().Y = 0f;
                            }

                            break;
                        case 3:
                            ellipseEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                ellipseEdge.SetAxisRatio(floValue);
                            }

                            break;
                        case 4:
                            splineEdge = (DxfSpline)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                // Spline edge knots are appended in file order.
                                splineEdge.GetKnots().Add(floValue);
                            }

                            break;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380292))
                {
                    switch (edgeType)
                    {
                        case 2:
                            arcEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                // Arc edge start angle, converted from degrees: 90 gives π/2.
                                arcEdge.SetStartAngle(floValue * (float)Math.PI / 180f);
                            }

                            break;
                        case 3:
                            // Ellipse edges: the degree value becomes a parameter p in radians,
                            // and the stored angle is atan2(major × sin p, minor × cos p), where
                            // major is the length of the axis end vector and minor = major ×
                            // ratio. With axis end (2, 0) and ratio 0.5, 45 gives atan2(1.414,
                            // 0.707) ≈ 1.107 and 90 gives π/2. An unparsable value leaves p and
                            // the angle at 0.
                            double startParameter = 0d;
                            ellipseEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (double.TryParse(String1, out ldValue))
                            {
                                startParameter = ldValue * Math.PI / 180d;
                            }

                            // Uses the axis end and ratio already stored, so those tags must come
                            // before the angle tags.
                            double majorLength = Math.Sqrt(Math.Pow(ellipseEdge.GetMajorAxisEnd().X, 2d) + Math.Pow(ellipseEdge.GetMajorAxisEnd().Y, 2d));
                            double minorLength = majorLength * ellipseEdge.GetAxisRatio();
                            ellipseEdge.SetStartAngle((float)Math.Atan2(majorLength * Math.Sin(startParameter), minorLength * Math.Cos(startParameter)));
                            break;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382163))
                {
                    switch (edgeType)
                    {
                        case 2:
                            arcEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            if (float.TryParse(String1, out floValue))
                            {
                                // Arc edge end angle, converted the same way as the start.
                                arcEdge.SetEndAngle(floValue * (float)Math.PI / 180f);
                            }

                            break;
                        case 3:
                            ellipseEdge = (DxfEllipse)hatchTemp.GetBoundary(boundIndex).GetShape(edgeIndex);
                            // Same conversion as the start branch, applied to the end value.
                            double endParameter = 0d;
                            if (double.TryParse(String1, out ldValue))
                            {
                                endParameter = ldValue * Math.PI / 180d;
                            }

                            double majorLength = Math.Sqrt(Math.Pow(ellipseEdge.GetMajorAxisEnd().X, 2d) + Math.Pow(ellipseEdge.GetMajorAxisEnd().Y, 2d));
                            double minorLength = majorLength * ellipseEdge.GetAxisRatio();
                            ellipseEdge.SetEndAngle((float)Math.Atan2(majorLength * Math.Sin(endParameter), minorLength * Math.Cos(endParameter)));
                            break;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381999))
                {
                    // Pattern type, index, angle and scale are stored on the hatch as read.
                    // GetIxtadorHatch does not apply the hatch angle or scale to the pattern lines
                    // it builds.
                    if (int.TryParse(String1, out lnValue))
                    {
                        hatchTemp.SetPatternType(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381866))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        hatchTemp.SetPatternIndex(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381887))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        hatchTemp.SetPatternAngle(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (double.TryParse(String1, out ldValue))
                    {
                        hatchTemp.SetPatternScale(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381896))
                {
                    hatchTemp.SetIsDouble(String1 == StringDecoder.DecodeString(-668380691));
                }
                else if (readLine == StringDecoder.DecodeString(-668381901))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        hatchTemp.SetFillMode(lnValue);
                    }

                    // Starts a new pattern line list and resets the index; any pattern lines read
                    // before this tag are discarded.
                    hatchTemp.SetPatternLines(new List<DxfHatchPatternLine>());
                    patternLineIndex = -1;
                }
                else if (readLine == StringDecoder.DecodeString(-668381910))
                {
                    // Each angle tag starts a new pattern line and makes it current. The other
                    // pattern line tags update that line and are ignored before the first one
                    // exists.
                    hatchTemp.GetPatternLines().Add(new DxfHatchPatternLine());
                    patternLineIndex++;

                    if (double.TryParse(String1, out ldValue))
                    {
                        hatchTemp.GetPatternLines()[patternLineIndex].SetAngle(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381969))
                {
                    if (patternLineIndex >= 0 && float.TryParse(String1, out floValue))
                    {
                        // The position point is created on first use, so its X and Y tags may
                        // arrive in either order.
                        if (hatchTemp.GetPatternLines()[patternLineIndex].GetPosition() == null)
                        {
                            hatchTemp.GetPatternLines()[patternLineIndex].SetPosition(new IxtadorPoint());
                        }

                        hatchTemp.GetPatternLines()[patternLineIndex].GetPosition().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382041))
                {
                    if (patternLineIndex >= 0 && float.TryParse(String1, out floValue))
                    {
                        if (hatchTemp.GetPatternLines()[patternLineIndex].GetPosition() == null)
                        {
                            hatchTemp.GetPatternLines()[patternLineIndex].SetPosition(new IxtadorPoint());
                        }

                        hatchTemp.GetPatternLines()[patternLineIndex].GetPosition().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381915))
                {
                    if (patternLineIndex >= 0 && float.TryParse(String1, out floValue))
                    {
                        hatchTemp.GetPatternLines()[patternLineIndex].SetWidth(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381924))
                {
                    if (patternLineIndex >= 0 && float.TryParse(String1, out floValue))
                    {
                        hatchTemp.GetPatternLines()[patternLineIndex].SetHeight(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381929))
                {
                    if (patternLineIndex >= 0 && int.TryParse(String1, out lnValue))
                    {
                        hatchTemp.GetPatternLines()[patternLineIndex].SetIndex(lnValue);
                    }

                    // Each dash count tag resets dashIndex. The offsets that follow are appended
                    // to the current line's list, which is created on first use.
                    dashIndex = -1;
                }
                else if (readLine == StringDecoder.DecodeString(-668381938))
                {
                    if (patternLineIndex >= 0 && double.TryParse(String1, out ldValue))
                    {
                        if (hatchTemp.GetPatternLines()[patternLineIndex].GetOffsets() == null)
                        {
                            hatchTemp.GetPatternLines()[patternLineIndex].SetOffsets(new List<double>());
                        }

                        dashIndex++;
                        hatchTemp.GetPatternLines()[patternLineIndex].GetOffsets().Add(ldValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381703))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        hatchTemp.SetEdgeCount(lnValue);
                    }

                    // The seed list is replaced with an empty one; SetterCodeBoundX and
                    // SetterCodeBoundY fill it through seedIndex.
                    hatchTemp.SetSeedPoints(new List<IxtadorPoint>());
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        hatchTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        hatchTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        hatchTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, hatchTemp);
                }
            }
        }

        /// <summary>
        /// Reads one mtext entity. Content from two tags is appended in file order. Several tags
        /// write overlapping values: the scale tag, the width tag and the angle tag all set
        /// character spacing, and the last one in the file wins.
        /// SetMTextUserDefinedValuesAssignment later rotates the text by that value and uses the
        /// value stored through SetRotation as a text box width.
        /// </summary>
        private void ReadMtext(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;
            int lnValue;

            var mTextTemp = (DxfMText)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.GetInsertionPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.GetInsertionPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetTextHeight(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // Stored unconverted; used later as a text box width limit, not as an
                        // angle.
                        mTextTemp.SetRotation(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380297))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        mTextTemp.SetAlignment(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382008))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        mTextTemp.SetDrawingDirection(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380691))
                {
                    // Content is appended to what earlier content tags supplied, in file order.
                    mTextTemp.SetContent(mTextTemp.GetContent() + String1);
                }
                else if (readLine == StringDecoder.DecodeString(-668380526))
                {
                    mTextTemp.SetContent(mTextTemp.GetContent() + String1);
                }
                else if (readLine == StringDecoder.DecodeString(-668380731))
                {
                    mTextTemp.SetFontFaceName(String1);
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetScaleFactor(floValue);
                        // Math.Acos gives NaN for values outside −1 to 1; a value of 1 gives 0.
                        mTextTemp.SetCharacterSpacing((float)Math.Acos(floValue));
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetWidthFactor(floValue);
                        // The Asin result is replaced at once by atan(width factor / scale
                        // factor). Both at 0.7071 give atan(1) ≈ 0.785. A scale factor of 0 gives
                        // ±π/2, or NaN when the width factor is also 0.
                        mTextTemp.SetCharacterSpacing((float)Math.Asin(floValue));
                        mTextTemp.SetCharacterSpacing((float)Math.Atan(mTextTemp.GetWidthFactor() / mTextTemp.GetScaleFactor()));
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380306))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetReferenceWidth(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381969))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetReferenceHeight(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380292))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // Math.Cos takes the value as radians (cos 90 ≈ −0.448), while the spacing
                        // treats it as degrees (90 gives about 1.571). The width factor becomes
                        // its sign, 1 for 90.
                        mTextTemp.SetScaleFactor((float)Math.Cos(floValue));
                        mTextTemp.SetWidthFactor(Math.Sign(floValue));
                        mTextTemp.SetCharacterSpacing((float)(floValue * Math.PI / 180d));
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382013))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        // The column count later chooses which line metrics
                        // SetMTextLocationAssignment and SetMTextDirectVectorAssignment use.
                        mTextTemp.SetColumnCount(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382041))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetLineSpacingFactor(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        mTextTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, mTextTemp);
                }
            }
        }

        /// <summary>
        /// Reads one text entity: thickness (handled here, with the same effect as the shared
        /// handler), location, height, content, rotation converted from degrees, width factor,
        /// oblique angle, font name, attachment, direction, alignment point and line spacing style.
        /// A later content tag replaces an earlier one.
        /// </summary>
        private void ReadText(LorderiaDxfShape lorderiaDxfShape)
        {
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            int lnValue;
            float floValue;

            var textTemp = (DxfText)lorderiaDxfShape;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668382144))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.Thickness = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.GetLocation().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.GetLocation().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.GetLocation().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.SetTextHeight(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380691))
                {
                    // GetShapeFromDxfShapeTemp drops the text if this tag never appears.
                    textTemp.SetText(String1);
                }
                else if (readLine == StringDecoder.DecodeString(-668380292))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        // 30 degrees gives about 0.5236 radians; GetIxtadorEtext rotates the text
                        // about its location by this value.
                        textTemp.SetRotation((float)(floValue * Math.PI / 180d));
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.SetWidthFactor(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382163))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.SetObliqueAngle(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380731))
                {
                    textTemp.SetFontName(String1);
                }
                else if (readLine == StringDecoder.DecodeString(-668380297))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        textTemp.SetAttachment(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382008))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        textTemp.SetDirection(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.GetAlignmentPoint().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.GetAlignmentPoint().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381964))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.GetAlignmentPoint().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382013))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        textTemp.SetLineSpacingStyle(lnValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382172))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.SetXExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382178))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.SetYExtrusion(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382200))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        textTemp.SetZExtrusion(floValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, textTemp);
                }
            }
        }

        /// <summary>
        /// Reads one helix entity: axis start and end, radius, pitch, height, start and end values,
        /// turns and segments. The generators use these fields in their own way. GeneratePolyline,
        /// for instance, takes the start value as a base radius, the end value as the number of
        /// turns and the turns value as the rise per turn.
        /// </summary>
        private void ReadHelix(LorderiaDxfShape lorderiaDxfShape)
        {
            var helixTemp = (DxfHelix)lorderiaDxfShape;
            bool parsedCode = false;
            string readLine = string.Empty;
            string String1 = string.Empty;
            float floValue;
            int lnValue;

            while ((readLine = ReadLine()) != StringDecoder.DecodeString(-668380683) && readLine != null)
            {
                String1 = ReadLine();
                parsedCode = true;

                if (readLine == StringDecoder.DecodeString(-668380747))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.GetAxisStart().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380339))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.GetAxisStart().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382158))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.GetAxisStart().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380756))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.GetAxisEnd().X = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381955))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.GetAxisEnd().Y = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381964))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.GetAxisEnd().Z = floValue;
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380761))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.SetRadius(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382022))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.SetPitch(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668382050))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.SetHeight(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380534))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.SetStartAngle(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380539))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.SetEndAngle(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668380306))
                {
                    if (float.TryParse(String1, out floValue))
                    {
                        helixTemp.SetTurns(floValue);
                    }
                }
                else if (readLine == StringDecoder.DecodeString(-668381712))
                {
                    if (int.TryParse(String1, out lnValue))
                    {
                        helixTemp.SetSegments(lnValue);
                    }
                }
                else
                {
                    parsedCode = false;
                }

                if (parsedCode == false)
                {
                    ReadLayerCodeValueAndSet(readLine, String1, helixTemp);
                }
            }
        }

        #endregion

        #region GetShapesFromDxfShape

        /// <summary>
        /// Converts each top-level shape with GetEachShape and files the results on the layer of
        /// the same name. If no such layer exists, one is created and registered, so later shapes
        /// with that name find it. Shapes that convert to nothing go on no layer. Cancellation
        /// stops the loop, and the font substitution processor is added only when not canceled and
        /// texts are waiting.
        /// </summary>
        private void ReplaceGeometricShapeFromLorderiaShape()
        {
            LorderiaDxfShape lorderiaDxfShape = null;
            IList<IxtadorShape> lIxtadorShapes = new List<IxtadorShape>();

            bool layerFound = false;

            foreach (LorderiaDxfShape shape in _dxfShapeList)
            {
                lorderiaDxfShape = shape;

                if (FileReaderContext != null && FileReaderContext.IsCanceled == true)
                {
                    break;
                }

                lIxtadorShapes = GetEachShape(lorderiaDxfShape);
                if (lIxtadorShapes.Count > 0)
                {
                    foreach (IxtadorLayer layer in DocumentOfShapes.LayerList)
                    {
                        // Names compare with ordinal, case-sensitive equality; the first matching
                        // layer wins.
                        if (string.Equals(layer.LayerName, lorderiaDxfShape.LayerName))
                        {
                            SetLayerInformationToShapes(lIxtadorShapes, layer, lorderiaDxfShape.Frozen);
                            layerFound = true;
                            break;
                        }
                    }

                    if (!layerFound)
                    {
                        var lorderiaLayer = new IxtadorLayer();
                        lorderiaLayer.LayerName = lorderiaDxfShape.LayerName;
                        SetLayerInformationToShapes(lIxtadorShapes, lorderiaLayer, lorderiaDxfShape.Frozen);
                        DocumentOfShapes.LayerList.Add(lorderiaLayer);
                    }

                    // Reset for each shape, since it is declared outside the loop.
                    layerFound = false;
                    lIxtadorShapes = null;
                }
            }

            if (FileReaderContext != null)
            {
                if ((FileReaderContext.IsCanceled == false) && _unprocessedTextList != null && _unprocessedTextList.Count > 0)
                {
                    // The processor receives the backup font list and the waiting texts. Its
                    // substitution event is forwarded through FontsSubstituteHandler to
                    // OnUnavailableFontsSubstituting.
                    var fontSubstitution = new FontSubstitution(_backUpFontNameList, _unprocessedTextList);
                    fontSubstitution.FontSubstituting += FontsSubstituteHandler;
                    Processors.Add(fontSubstitution);
                }
            }
            else
            {
                // Without a context no cancellation can be checked, so the same processor is added
                // whenever texts are waiting.
                if (_unprocessedTextList != null && _unprocessedTextList.Count > 0)
                {
                    var fontSubstitution = new FontSubstitution(_backUpFontNameList, _unprocessedTextList);
                    fontSubstitution.FontSubstituting += FontsSubstituteHandler;
                    Processors.Add(fontSubstitution);
                }
            }
        }

        /// <summary>
        /// Converts one intermediate shape into zero or more Ixtador shapes, chosen by ShapeType.
        /// Converters that return one shape fill generatedShape; those that return several fill the
        /// list. Vertex, Ray, Xline, Image, Viewport and any type not listed give an empty list.
        /// Non-empty results take the frozen state and color of the source. GetIxtadorInsert calls
        /// this for block content, so nested inserts convert recursively.
        /// </summary>
        private IList<IxtadorShape> GetEachShape(LorderiaDxfShape lorderiaDxfShape)
        {
            IList<IxtadorShape> lIxtadorShapes = new List<IxtadorShape>();
            IxtadorShape generatedShape = null;

            switch (lorderiaDxfShape.ShapeType)
            {
                case DxfShapeType.Line:
                    generatedShape = GetIxtadorLine((DxfLine)lorderiaDxfShape);
                    break;

                case DxfShapeType.LwPolyline:
                    generatedShape = GetIxtadorPath((DxfLwPolyline)lorderiaDxfShape);
                    break;

                case DxfShapeType.Polyline:
                    generatedShape = GetIxtadorPath((DxfPolyline)lorderiaDxfShape);
                    break;

                case DxfShapeType.Mline:
                    generatedShape = ReadDxfShapeMline((DxfMline)lorderiaDxfShape);
                    break;

                case DxfShapeType.Point:
                    generatedShape = GetIxtadorDot((DxfPoint)lorderiaDxfShape);
                    break;

                case DxfShapeType.Trace:
                    lIxtadorShapes = GetIxtadorTrace((DxfTrace)lorderiaDxfShape);
                    break;

                case DxfShapeType.Solid:
                    lIxtadorShapes = GetIxtadorSolid((DxfSolid)lorderiaDxfShape);
                    break;

                case DxfShapeType.ThreeDFace:
                    {
                        IList<Ixtador3DFace> lIface = GetIxtador3DFace((DxfFace3D)lorderiaDxfShape);

                        if (lIface.Count > 0)
                        {
                            foreach (Ixtador3DFace ixtadorAddFace in lIface)
                            {
                                // Null entries from Create3DFaces are skipped.
                                if (ixtadorAddFace != null)
                                {
                                    lIxtadorShapes.Add(ixtadorAddFace);
                                }
                            }
                        }
                    }

                    break;

                case DxfShapeType.Spline:
                    generatedShape = GetIxtadorSpline((DxfSpline)lorderiaDxfShape);
                    break;

                case DxfShapeType.EllipticArc:
                    {
                        // The readers set the manipulating type: ReadArc sets CircularArc,
                        // ReadCircle sets Circle and ReadEllipse sets Ellipse.
                        var lEdge = (DxfEllipse)lorderiaDxfShape;
                        switch (lEdge.GetManipulatingType())
                        {
                            case ShapeManipulatingType.Circle:
                                generatedShape = GetIxtadorCircle(lEdge);
                                break;

                            case ShapeManipulatingType.CircularArc:
                                generatedShape = GetIxtadorCircularArc(lEdge);
                                break;

                            case ShapeManipulatingType.Ellipse:
                                // Only start exactly 0 with end exactly (float)(2π) counts as a
                                // full ellipse; everything else becomes an elliptic arc.
                                if (lEdge.GetStartAngle() == 0f && lEdge.GetEndAngle() == (float)(2 * Math.PI))
                                {
                                    generatedShape = GetIxtadorEllipse(lEdge);
                                }
                                else
                                {
                                    generatedShape = GetIxtadorEllipticArc(lEdge);
                                }

                                break;
                        }
                    }

                    break;

                case DxfShapeType.Insert:
                    generatedShape = GetIxtadorInsert((DxfInsert)lorderiaDxfShape);
                    break;

                case DxfShapeType.Hatch:
                    lIxtadorShapes = GetIxtadorHatch((DxfHatch)lorderiaDxfShape);
                    break;

                case DxfShapeType.Vertex:
                    break;
                case DxfShapeType.Ray:
                    break;
                case DxfShapeType.Xline:
                    break;
                case DxfShapeType.Image:
                    break;
                case DxfShapeType.Viewport:
                    break;

                case DxfShapeType.Mtext:
                    lIxtadorShapes = GetIxtadorMtext((DxfMText)lorderiaDxfShape);
                    break;

                case DxfShapeType.Text:
                    lIxtadorShapes = GetIxtadorEtext((DxfText)lorderiaDxfShape);
                    break;

                case DxfShapeType.Helix:
                    generatedShape = GetIxtadorHelix((DxfHelix)lorderiaDxfShape);
                    break;
            }

            // Null results, such as a zero-sweep arc or a spline with no control points, add
            // nothing.
            if (generatedShape != null)
            {
                lIxtadorShapes.Add(generatedShape);
            }

            if (lIxtadorShapes.Count > 0)
            {
                FreezeDxfShape(lorderiaDxfShape, lIxtadorShapes);
            }

            return lIxtadorShapes;
        }

        /// <summary>
        /// Copies the source's color onto each output shape and, for a frozen source, sets
        /// ShapeFlag to IsHidden, replacing any earlier flag. Every Color assignment in this reader
        /// uses Color.Black, so the color copied is black. SetLayerInformationToShapes may
        /// overwrite the flag again.
        /// </summary>
        private static void FreezeDxfShape(LorderiaDxfShape lorderiaDxfShape, IList<IxtadorShape> lIxtadorShapes)
        {
            IxtadorShape ixtadorTemp;
            foreach (IxtadorShape lIxtadorShape in lIxtadorShapes)
            {
                ixtadorTemp = lIxtadorShape;
                if (lorderiaDxfShape.Frozen == true)
                {
                    ixtadorTemp.ShapeFlag = IxtadorShapeFlags.IsHidden;
                }

                ixtadorTemp.Color = lorderiaDxfShape.Color;
            }
        }

        /// <summary>
        /// Builds a line from the start and end points as the getters return them. Unlike the
        /// ellipse converters, it does not call Clone on them.
        /// </summary>
        private static IxtadorLine GetIxtadorLine(DxfLine dxfLine)
        {
            var ixtadorLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            ixtadorLine.StartPoint = dxfLine.GetStartPoint();
            ixtadorLine.EndPoint = dxfLine.GetEndPoint();
            return ixtadorLine;
        }

        /// <summary>
        /// Builds a path from a lightweight polyline. BuildSegments produces the segment shapes,
        /// the path starts at the first vertex, and polyline and elliptical-arc segments become
        /// subpaths in order; segments of other types are left out. With no vertices the path is
        /// empty but still returned, and it is closed when the flag from ReadLwpolyLine is 1.
        /// </summary>
        private static IxtadorPath GetIxtadorPath(DxfLwPolyline dxfPath)
        {
            IxtadorShape fShape;
            PolylineSubpath polylineSubpath;
            EllipticalArcSubpath ellipseSubpath;
            var ixtadorPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            if (dxfPath.GetVertices().Count > 0)
            {
                dxfPath.BuildSegments();
                // The start point is the first vertex's location object, set after BuildSegments
                // has run.
                ixtadorPath.StartPointOfPath = dxfPath.GetVertices()[0].GetLocation();
                foreach (IxtadorShape shape in dxfPath.GetSegments())
                {
                    fShape = shape;
                    if (fShape.ShapeType == IxtadorShapeType.Polyline)
                    {
                        polylineSubpath = new PolylineSubpath();
                        polylineSubpath.SetShape(fShape);
                        ixtadorPath.SubpathList.Add(polylineSubpath);
                    }
                    else if (fShape.ShapeType == IxtadorShapeType.EllipticalArc)
                    {
                        ellipseSubpath = new EllipticalArcSubpath();
                        ellipseSubpath.SetShape(fShape);
                        ixtadorPath.SubpathList.Add(ellipseSubpath);
                    }
                }
            }

            if (dxfPath.GetIsClosed() == 1)
            {
                ixtadorPath.Closed = true;
            }

            return ixtadorPath;
        }

        /// <summary>
        /// Works like the lightweight overload, but uses BuildShapes and also splits cubic Bézier
        /// shapes into four-point subpaths.
        /// </summary>
        private static IxtadorPath GetIxtadorPath(DxfPolyline dxfPolyLine)
        {
            IxtadorShape fShape;
            PolylineSubpath polylineSubpath;
            EllipticalArcSubpath ellipseSubpath;
            var ixtadorPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            if (dxfPolyLine.GetVertices().Count > 0)
            {
                dxfPolyLine.BuildShapes();
                ixtadorPath.StartPointOfPath = dxfPolyLine.GetVertices()[0].GetLocation();
                foreach (IxtadorShape shape in dxfPolyLine.GetShapes())
                {
                    fShape = shape;
                    if (fShape.ShapeType == IxtadorShapeType.Polyline)
                    {
                        polylineSubpath = new PolylineSubpath();
                        polylineSubpath.SetShape(fShape);
                        ixtadorPath.SubpathList.Add(polylineSubpath);
                    }
                    else if (fShape.ShapeType == IxtadorShapeType.EllipticalArc)
                    {
                        ellipseSubpath = new EllipticalArcSubpath();
                        ellipseSubpath.SetShape(fShape);
                        ixtadorPath.SubpathList.Add(ellipseSubpath);
                    }
                    else if (fShape.ShapeType == IxtadorShapeType.CubicBezierCurvePath)
                    {
                        var bezierPath = (IxtadorBezierPath)fShape;
                        // Steps by 3 so that neighbouring segments share an end point. Seven
                        // control points give segments 0–3 and 3–6, and i = 6 is skipped because 6
                        // + 3 is not below 7. Four points give one segment; fewer than four give
                        // none.
                        for (int i = 0; i < bezierPath.ControlPoints.Count; i += 3)
                        {
                            var newBezier = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.CubicBezierCurvePath);
                            var bezierSubpath = new BezierSubpath();
                            if (i + 3 < bezierPath.ControlPoints.Count)
                            {
                                newBezier.ControlPoints.Add(bezierPath.ControlPoints[i]);
                                newBezier.ControlPoints.Add(bezierPath.ControlPoints[i + 1]);
                                newBezier.ControlPoints.Add(bezierPath.ControlPoints[i + 2]);
                                newBezier.ControlPoints.Add(bezierPath.ControlPoints[i + 3]);
                                bezierSubpath.SetShape(newBezier);
                                ixtadorPath.SubpathList.Add(bezierSubpath);
                            }
                        }
                    }
                }
            }

            // Only a value of exactly 1 closes the path.
            if (dxfPolyLine.GetClosed() == 1)
            {
                ixtadorPath.Closed = true;
            }

            return ixtadorPath;
        }

        /// <summary>
        /// Wraps the mline's two polylines in a group, primary first, then secondary.
        /// </summary>
        private static IxtadorGroup ReadDxfShapeMline(DxfMline dxfMline)
        {
            var mlineGroup = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            IxtadorPolyline polyline1 = dxfMline.GetSecondaryPolyline();
            IxtadorPolyline polyline2 = dxfMline.GetPrimaryPolyline();
            mlineGroup.ShapeList.Add(polyline2);
            mlineGroup.ShapeList.Add(polyline1);

            return mlineGroup;
        }

        /// <summary>
        /// Copies the point's X, Y and Z into a new dot.
        /// </summary>
        private static IxtadorDot GetIxtadorDot(DxfPoint dxfDot)
        {
            var ixtadorDot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
            ixtadorDot.X = dxfDot.GetPoint().X;
            ixtadorDot.Y = dxfDot.GetPoint().Y;
            ixtadorDot.Z = dxfDot.GetPoint().Z;

            return ixtadorDot;
        }

        /// <summary>
        /// Builds a circular arc from radians stored by ReadArc or by the hatch reader. The angles
        /// are normalised so the sweep is positive and at most 2π, and a zero sweep returns null.
        /// The radius is the length of the major axis end vector. A shape whose points are relative
        /// to the OCS is exploded into a polyline instead.
        /// </summary>
        private static IxtadorShape GetIxtadorCircularArc(DxfEllipse dxfArc)
        {
            float lRad;
            float lAngle;
            float lEnd;
            float lAngleMod;
            const float limitAngle = (float)(2.0 * Math.PI);
            float ldf2 = dxfArc.GetMajorAxisEnd().X;
            float ldfLeft = dxfArc.GetMajorAxisEnd().Y;
            var arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Arc);
            arc.CenterPoint = dxfArc.GetCenterPoint();
            arc.StartAngle = dxfArc.GetStartAngle();

            lAngle = dxfArc.GetStartAngle();
            lEnd = dxfArc.GetEndAngle();
            arc.SweepAngle = lEnd - lAngle;
            // A sweep of one full turn or more is reduced: start is brought into 0 to 2π, and end
            // becomes start + 2π if it was larger (a full circle); otherwise end is reduced the
            // same way as start.
            if (Math.Abs(arc.SweepAngle) >= limitAngle)
            {
                lAngleMod = dxfArc.GetStartAngle() % limitAngle;
                lAngle = lAngleMod < 0 ? limitAngle + lAngleMod : lAngleMod;

                if (dxfArc.GetEndAngle() > dxfArc.GetStartAngle())
                {
                    lEnd = lAngle + limitAngle;
                }
                else
                {
                    lAngleMod = dxfArc.GetEndAngle() % limitAngle;
                    lEnd = lAngleMod < 0 ? limitAngle + lAngleMod : lAngleMod;
                }
            }

            // Clockwise
            lEnd = lEnd < lAngle ? limitAngle + lEnd : lEnd;
            // An end below start has 2π added just above. Start 350° (6.109) and end 10° (0.175)
            // therefore give end 6.458 and a sweep of 0.349, which is 20°.
            arc.StartAngle = lAngle;
            arc.SweepAngle = lEnd - lAngle;

            // Equal start and end, for example both 0, give a zero sweep and a null result, which
            // GetEachShape drops.
            if (arc.SweepAngle == 0)
            {
                arc = null;
            }
            else
            {
                // Radius from the major axis end vector: (3, 0) gives 3, and (3, 4) gives 5.
                lRad = (float)Math.Sqrt((ldf2 * ldf2) + (ldfLeft * ldfLeft));
                arc.MajorLength = lRad;

                if (dxfArc.PointsRelativeToOcs)
                {
                    return dxfArc.ExplodeToPolyline(arc);
                }
            }

            return arc;
        }

        /// <summary>
        /// Builds a full ellipse: the center via Clone, the major length from the axis end vector,
        /// the ratio, and an axis angle of 2π + atan2(y, x) % 2π. Since atan2 lies between −π and
        /// π, the axis angle lies between π and 3π: axis end (2, 0) gives 2π, and (0, 2) gives
        /// 2.5π. OCS-relative shapes are exploded into a polyline.
        /// </summary>
        private static IxtadorShape GetIxtadorEllipse(DxfEllipse dxfEllipse)
        {
            var ellipse = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            ellipse.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
            ellipse.CenterPoint = dxfEllipse.GetCenterPoint().Clone();
            ellipse.MajorLength =
                (float)Math.Sqrt(Math.Pow(dxfEllipse.GetMajorAxisEnd().X, 2) + Math.Pow(dxfEllipse.GetMajorAxisEnd().Y, 2));
            ellipse.RatioMinorMajor = dxfEllipse.GetAxisRatio();
            ellipse.AxisAngle =
                (float)(2 * Math.PI + (Math.Atan2(dxfEllipse.GetMajorAxisEnd().Y, dxfEllipse.GetMajorAxisEnd().X) % (2 * Math.PI)));

            ellipse.SweepAngle = (float)(2 * Math.PI);

            if (dxfEllipse.PointsRelativeToOcs)
            {
                return dxfEllipse.ExplodeToPolyline(ellipse);
            }

            return ellipse;
        }

        /// <summary>
        /// Builds a full circle with the X of the major axis end as its radius and ratio 1. The Y
        /// component is not used here.
        /// </summary>
        private static IxtadorShape GetIxtadorCircle(DxfEllipse dxfCircle)
        {
            var circle = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            circle.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle);

            circle.CenterPoint = dxfCircle.GetCenterPoint().Clone();
            circle.MajorLength = dxfCircle.GetMajorAxisEnd().X;
            circle.RatioMinorMajor = 1;
            circle.SweepAngle = (float)(2 * Math.PI);

            if (dxfCircle.PointsRelativeToOcs)
            {
                return dxfCircle.ExplodeToPolyline(circle);
            }

            return circle;
        }

        /// <summary>
        /// Builds an elliptic arc with the same center, length, ratio and axis angle as
        /// GetIxtadorEllipse and the same angle normalisation as GetIxtadorCircularArc. A zero
        /// sweep returns null, and OCS-relative arcs are exploded. The angles are used as stored,
        /// which for ellipse entities means without degree conversion.
        /// </summary>
        private static IxtadorShape GetIxtadorEllipticArc(DxfEllipse dxfEllipse)
        {
            float lAngle;
            float lEnd;
            float lAngleMod;
            const float limitAngle = (float)(2.0 * Math.PI);
            var ellipseArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            ellipseArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticArc);

            ellipseArc.CenterPoint = dxfEllipse.GetCenterPoint().Clone();
            ellipseArc.MajorLength =
                (float)Math.Sqrt(Math.Pow(dxfEllipse.GetMajorAxisEnd().X, 2) + Math.Pow(dxfEllipse.GetMajorAxisEnd().Y, 2));
            ellipseArc.RatioMinorMajor = dxfEllipse.GetAxisRatio();
            ellipseArc.AxisAngle =
                (float)(2 * Math.PI + (Math.Atan2(dxfEllipse.GetMajorAxisEnd().Y, dxfEllipse.GetMajorAxisEnd().X) % (2 * Math.PI)));

            lAngle = dxfEllipse.GetStartAngle();
            lEnd = dxfEllipse.GetEndAngle();
            ellipseArc.SweepAngle = lEnd - lAngle;

            if (Math.Abs(ellipseArc.SweepAngle) >= limitAngle)
            {
                lAngleMod = dxfEllipse.GetStartAngle() % limitAngle;
                lAngle = lAngleMod < 0 ? limitAngle + lAngleMod : lAngleMod;

                if (dxfEllipse.GetEndAngle() > dxfEllipse.GetStartAngle())
                {
                    lEnd = lAngle + limitAngle;
                }
                else
                {
                    lAngleMod = dxfEllipse.GetEndAngle() % limitAngle;
                    lEnd = lAngleMod < 0 ? limitAngle + lAngleMod : lAngleMod;
                }
            }

            // Clockwise
            lEnd = lEnd < lAngle ? limitAngle + lEnd : lEnd;
            ellipseArc.StartAngle = lAngle;
            ellipseArc.SweepAngle = lEnd - lAngle;

            if (ellipseArc.SweepAngle == 0)
            {
                ellipseArc = null;
            }
            else if (dxfEllipse.PointsRelativeToOcs)
            {
                return dxfEllipse.ExplodeToPolyline(ellipseArc);
            }

            return ellipseArc;
        }

        /// <summary>
        /// Outlines a trace as a closed four-vertex polyline visiting the first, second, fourth and
        /// third points, so corners given in zigzag order form a non-crossing outline. The outline
        /// is queued on _dtmFill as a solid fill for DocumentOfShapes. Each point is copied into a
        /// new IxtadorPoint.
        /// </summary>
        private IList<IxtadorShape> GetIxtadorTrace(DxfTrace dxfTrace)
        {
            var lgsiShape = new List<IxtadorShape>();
            var lgsiPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            var locStart = new IxtadorPoint();
            locStart.X = dxfTrace.GetFirstPoint().X;
            locStart.Y = dxfTrace.GetFirstPoint().Y;
            locStart.Z = dxfTrace.GetFirstPoint().Z;
            lgsiPolyline.Vertices.Add(locStart);

            var lgsiPoint2nd = new IxtadorPoint();
            lgsiPoint2nd.X = dxfTrace.GetSecondPoint().X;
            lgsiPoint2nd.Y = dxfTrace.GetSecondPoint().Y;
            lgsiPoint2nd.Z = dxfTrace.GetSecondPoint().Z;
            lgsiPolyline.Vertices.Add(lgsiPoint2nd);

            var lgsiPoint3rd = new IxtadorPoint();
            lgsiPoint3rd.X = dxfTrace.GetFourthPoint().X;
            lgsiPoint3rd.Y = dxfTrace.GetFourthPoint().Y;
            lgsiPoint3rd.Z = dxfTrace.GetFourthPoint().Z;
            lgsiPolyline.Vertices.Add(lgsiPoint3rd);

            var lgsiPoint4th = new IxtadorPoint();
            lgsiPoint4th.X = dxfTrace.GetThirdPoint().X;
            lgsiPoint4th.Y = dxfTrace.GetThirdPoint().Y;
            lgsiPoint4th.Z = dxfTrace.GetThirdPoint().Z;
            lgsiPolyline.Vertices.Add(lgsiPoint4th);

            lgsiPolyline.Closed = true;

            lgsiShape.Add(lgsiPolyline);

            // The same list is queued for filling and returned for the layer.
            _dtmFill.QueueShapes(FillingShapeType.Solid, lgsiShape, DocumentOfShapes);

            return lgsiShape;
        }

        /// <summary>
        /// Same outline as GetIxtadorTrace, but closed by repeating the first corner as a fifth
        /// vertex instead of setting Closed.
        /// </summary>
        private IList<IxtadorShape> GetIxtadorSolid(DxfSolid dxfSolid)
        {
            var lgsiShape = new List<IxtadorShape>();
            var lgsiPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            var point = new IxtadorPoint();
            point.X = dxfSolid.FirstCorner().X;
            point.Y = dxfSolid.FirstCorner().Y;
            point.Z = dxfSolid.FirstCorner().Z;
            lgsiPolyline.Vertices.Add(point);

            point = new IxtadorPoint();
            point.X = dxfSolid.SecondCorner().X;
            point.Y = dxfSolid.SecondCorner().Y;
            point.Z = dxfSolid.SecondCorner().Z;
            lgsiPolyline.Vertices.Add(point);

            point = new IxtadorPoint();
            point.X = dxfSolid.FourthCorner().X;
            point.Y = dxfSolid.FourthCorner().Y;
            point.Z = dxfSolid.FourthCorner().Z;
            lgsiPolyline.Vertices.Add(point);

            point = new IxtadorPoint();
            point.X = dxfSolid.ThirdCorner().X;
            point.Y = dxfSolid.ThirdCorner().Y;
            point.Z = dxfSolid.ThirdCorner().Z;
            lgsiPolyline.Vertices.Add(point);

            point = new IxtadorPoint();
            point.X = dxfSolid.FirstCorner().X;
            point.Y = dxfSolid.FirstCorner().Y;
            point.Z = dxfSolid.FirstCorner().Z;
            lgsiPolyline.Vertices.Add(point);

            lgsiShape.Add(lgsiPolyline);

            _dtmFill.QueueShapes(FillingShapeType.Solid, lgsiShape, DocumentOfShapes);

            return lgsiShape;
        }

        /// <summary>
        /// Converts an insert into a group of its block's shapes. The block is found by exact
        /// title; if none matches, a new empty DxfBlock is used and the result is an empty group.
        /// The first insert of a block converts its shapes through GetEachShape and caches Clone()
        /// of the group on the block; later inserts get Clone() of the cache. The insert records
        /// the block origin and the group and is queued for ApplyTransformToBlock.
        /// </summary>
        private IxtadorGroup GetIxtadorInsert(DxfInsert dxfBlockTemp)
        {
            var lIxtadorShapes = new List<IxtadorShape>();
            IList<IxtadorShape> childShapes;
            DxfBlock dxfBlock = new DxfBlock();
            IxtadorGroup blockGroup = null;

            if (dxfBlockTemp == null)
            {
                return blockGroup;
            }

            foreach (DxfBlock block in _dxfBlockList)
            {
                if (dxfBlockTemp.GetBlockName() == block.GetTitle())
                {
                    dxfBlock = block;
                    break;
                }
            }

            // If the content converts to nothing, no group is cached and null is returned. Such a
            // block is converted again on every insert, and the insert is still queued below.
            if (dxfBlock.GetGroup() == null && dxfBlock.GetShapes().Count > 0)
            {
                foreach (LorderiaDxfShape shapeTemp in dxfBlock.GetShapes())
                {
                    // Child inserts are converted recursively and queued before this one, so on a
                    // block's first conversion inner inserts come before the outer one.
                    childShapes = GetEachShape(shapeTemp);
                    lIxtadorShapes.AddRange(childShapes);
                }

                if (lIxtadorShapes.Count > 0)
                {
                    blockGroup = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
                    foreach (IxtadorShape ixtadorShape in lIxtadorShapes)
                    {
                        blockGroup.ShapeList.Add(ixtadorShape);
                    }

                    // The caller receives blockGroup itself, while the block keeps the Clone()
                    // result.
                    dxfBlock.SetGroup((IxtadorGroup)blockGroup.Clone());
                }
            }
            else if (dxfBlock.GetGroup() != null)
            {
                blockGroup = (IxtadorGroup)dxfBlock.GetGroup().Clone();
            }
            else
            {
                blockGroup = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            }

            // The origin comes from the matched block, or from the new empty block when no title
            // matched.
            dxfBlockTemp.SetBasePoint(dxfBlock.GetOrigin());
            dxfBlockTemp.SetBlock(blockGroup);

            _dxfInsertedTextShapeList.Add(dxfBlockTemp);

            return blockGroup;
        }

        /// <summary>
        /// Returns the Bézier path from BuildBezierPath, or null for a spline with no control
        /// points.
        /// </summary>
        private static IxtadorBezierPath GetIxtadorSpline(DxfSpline dxfSpline)
        {
            IxtadorBezierPath bezierCurvePath = null;
            if (dxfSpline.GetControlPoints().Count > 0)
            {
                bezierCurvePath = dxfSpline.BuildBezierPath();
            }

            return bezierCurvePath;
        }

        /// <summary>
        /// Collects the face's non-null corner points in order and lets
        /// FileConversionUtil.Create3DFaces build the faces from them.
        /// </summary>
        private static IList<Ixtador3DFace> GetIxtador3DFace(DxfFace3D gdiFace)
        {
            IList<Ixtador3DFace> lIxtadorFaceReturn = new List<Ixtador3DFace>();
            var ixtadorVertices = new List<IxtadorPoint>();

            if (gdiFace.GetFirstPoint() != null)
            {
                ixtadorVertices.Add(gdiFace.GetFirstPoint());
            }

            if (gdiFace.GetSecondPoint() != null)
            {
                ixtadorVertices.Add(gdiFace.GetSecondPoint());
            }

            if (gdiFace.GetThirdPoint() != null)
            {
                ixtadorVertices.Add(gdiFace.GetThirdPoint());
            }

            if (gdiFace.GetFourthPoint() != null)
            {
                ixtadorVertices.Add(gdiFace.GetFourthPoint());
            }

            lIxtadorFaceReturn = FileConversionUtil.Create3DFaces(ixtadorVertices);
            return lIxtadorFaceReturn;
        }

        /// <summary>
        /// Converts an mtext. Text hatch patterns are attached, then fonts are resolved against the
        /// text styles, typefaces and backup fonts. On success the text is built now as RTF,
        /// measured and placed. Otherwise the text shape and its characters are queued, and the
        /// DxfMText goes to _dxfTextShapeList at the same position, for SetMTextFormattingFunction
        /// to place later. The shape is returned either way.
        /// </summary>
        private IList<IxtadorShape> GetIxtadorMtext(DxfMText mtText)
        {
            var lIxtadorText = new List<IxtadorShape>();
            bool fontsFound = true;

            var ixtadorTextMtext = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            mtText.SetHatchPatterns(_textHatchingPatternList);

            fontsFound = mtText.TryResolveFonts(_dxfTextStyleList, _dxfTrueTypeTypefaceNameList, _backUpFontNameList);
            if (fontsFound == true)
            {
                // Overwritten with Exact by SetMTextDirectVectorAssignment below.
                ixtadorTextMtext.LineSpaceStyle = (TextLineSpaceStyle)mtText.GetColumnCount();
                ixtadorTextMtext.Text = DxfMText.ConvertToRtf(mtText.GetCharacters());
                // Called before the four placement steps, in the same order that
                // SetMTextFormattingFunction uses.
                mtText.MeasureLayout(mtText.GetCharacters());
                // Location must be set before the attachment step, which starts from the location
                // set here.
                SetMTextLocationAssignment(ixtadorTextMtext, mtText);
                SetMTextDirectVectorAssignment(ixtadorTextMtext, mtText);
                SetMTextAttachmentAssignment(ixtadorTextMtext, mtText);
                SetMTextUserDefinedValuesAssignment(ixtadorTextMtext, mtText);
            }
            else
            {
                // Both lists grow together here, which keeps their indices aligned.
                var unprocessedText = new UnprocessedText(ixtadorTextMtext, mtText.GetCharacters());
                _unprocessedTextList.Add(unprocessedText);
                _dxfTextShapeList.Add(mtText);
            }

            lIxtadorText.Add(ixtadorTextMtext);
            return lIxtadorText;
        }

        /// <summary>
        /// Converts a single-line text like GetIxtadorMtext, but places it directly. The location
        /// is moved up by the line gap (Y 10 with a gap of 2.5 gives 12.5), and the text is rotated
        /// about the original location by the rotation read in radians. Unresolved fonts queue the
        /// text for SetMTextFormattingFunction, which repeats these steps.
        /// </summary>
        private IList<IxtadorShape> GetIxtadorEtext(DxfText etText)
        {
            var lIxtadorText = new List<IxtadorShape>();
            bool fontsFound = true;
            var ixtadorTextEtext = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);

            float textUpperEdgeY = 0;

            etText.SetHatchPatterns(_textHatchingPatternList);

            fontsFound = etText.TryResolveFonts(_dxfTextStyleList, _dxfTrueTypeTypefaceNameList, _backUpFontNameList);
            if (fontsFound == true)
            {
                ixtadorTextEtext.Text = etText.GenerateRtf();
                etText.ComputeLineGap(etText.GetCharacterSettings());
                textUpperEdgeY = etText.GetLocation().Y + etText.GetLineGap();

                ixtadorTextEtext.SetLocation(new IxtadorPoint(etText.GetLocation().X, textUpperEdgeY));

                if (etText.GetRotation() != 0)
                {
                    // The pivot is the unshifted location, not the raised one set above.
                    ixtadorTextEtext.Rotate(etText.GetRotation(), etText.GetLocation());
                }
            }
            else
            {
                var unprocessedText = new UnprocessedText(ixtadorTextEtext, etText.GetCharacterSettings());
                _unprocessedTextList.Add(unprocessedText);
                _dxfTextShapeList.Add(etText);
            }

            lIxtadorText.Add(ixtadorTextEtext);
            return lIxtadorText;
        }

        /// <summary>
        /// Converts a hatch. All boundary shapes are gathered in boundary order. A pattern named
        /// like the solid type is queued on _dtmFill as a solid hatch; a hatch with pattern lines
        /// gets one HatchPatternLine per line, together with its boundaries. A hatch matching
        /// neither is returned with no patterns or boundaries; the shape is always returned.
        /// </summary>
        private IList<IxtadorShape> GetIxtadorHatch(DxfHatch dxfHatch)
        {
            IList<IxtadorShape> lIxtadorHatch = new List<IxtadorShape>();

            var ghHatch = (IxtadorHatch)ShapeFactory.CreateShape(IxtadorShapeType.Hatch);

            List<HatchPattern> hatchPatternList = null;
            var lIxtadorShapes = new List<IxtadorShape>();
            var boundaryCopyList = new List<IxtadorShape>();

            if (dxfHatch.GetBoundaries() != null)
            {
                for (int i = 0; i < dxfHatch.GetBoundaries().Count; i++)
                {
                    // The cast requires GetIxtadorShapes to return a List<IxtadorShape>; any other
                    // IList type throws InvalidCastException.
                    boundaryCopyList = (List<IxtadorShape>)dxfHatch.GetBoundary(i).GetIxtadorShapes();
                    lIxtadorShapes.AddRange(boundaryCopyList);
                }
            }

            // Compared in upper case with the same decoded string that names the solid entity
            // type.
            if (dxfHatch.GetPatternName() != null
                && dxfHatch.GetPatternName().ToUpper(CultureInfo.InvariantCulture) == StringDecoder.DecodeString(-668380256))
            {
                _dtmFill.QueueHatch(FillingShapeType.SolidHatch, lIxtadorShapes, ghHatch);
            }
            else if (dxfHatch.GetPatternLines() != null && dxfHatch.GetPatternLines().Count != 0)
            {
                hatchPatternList = new List<HatchPattern>();
                for (int i = 0; i < dxfHatch.GetPatternLines().Count; i++)
                {
                    var lhatchPatternLine = new HatchPatternLine();

                    // Pattern line angles are in degrees in the file: 45 becomes about 0.785.
                    lhatchPatternLine.Angle = (float)(dxfHatch.GetPatternLines()[i].GetAngle() * (Math.PI / 180));
                    // Requires a position set by the pattern line position tags.
                    lhatchPatternLine.BaseX = dxfHatch.GetPatternLines()[i].GetPosition().X;
                    lhatchPatternLine.BaseY = dxfHatch.GetPatternLines()[i].GetPosition().Y;
                    // Spacing is the length of the (width, height) vector: (3, 4) gives 5, and (0,
                    // 3.175) gives 3.175.
                    lhatchPatternLine.Spacing = (float)Math.Sqrt(
                        (dxfHatch.GetPatternLines()[i].GetWidth() * dxfHatch.GetPatternLines()[i].GetWidth())
                        + (dxfHatch.GetPatternLines()[i].GetHeight() * dxfHatch.GetPatternLines()[i].GetHeight()));
                    // BorderGap is read from the newly created line: positive gives Outside,
                    // anything else Inside.
                    if (lhatchPatternLine.BorderGap > 0)
                    {
                        lhatchPatternLine.BorderGapDirection = HatchLineBorderGapDirection.Outside;
                    }
                    else
                    {
                        lhatchPatternLine.BorderGapDirection = HatchLineBorderGapDirection.Inside;
                    }

                    hatchPatternList.Add(lhatchPatternLine);
                }
            }

            // Only the pattern-line branch fills hatchPatternList. A solid hatch leaves it null,
            // so its boundaries go to the fill processor rather than into the hatch.
            if (hatchPatternList != null)
            {
                ghHatch.Associativity = false;
                ghHatch.Color = dxfHatch.Color;
                if (dxfHatch.ShapeType == DxfShapeType.Hatch)
                {
                    ghHatch.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Hatch);
                }

                ghHatch.AddHatchPatterns(hatchPatternList);
                ghHatch.AddBoundaryShapes(lIxtadorShapes);
            }

            lIxtadorHatch.Add(ghHatch);

            return lIxtadorHatch;
        }

        /// <summary>
        /// Chooses the generator: a nonzero radius or pitch selects
        /// GeneratePolylineByExtrusionValues, otherwise GeneratePolyline. Both append vertices to
        /// the new polyline.
        /// </summary>
        private static IxtadorPolyline GetIxtadorHelix(DxfHelix dxfHelix)
        {
            var polyLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            if (dxfHelix.GetRadius() != 0 || dxfHelix.GetPitch() != 0)
            {
                GeneratePolylineByExtrusionValues(dxfHelix, polyLine);
            }
            else
            {
                GeneratePolyline(dxfHelix, polyLine);
            }

            return polyLine;
        }

        /// <summary>
        /// Adds each shape to the layer's ShapeList, marking it IsFrozen | IsHidden when the source
        /// was frozen. A hatch's boundary shapes are also added to the layer, right after the
        /// hatch.
        /// </summary>
        private static void SetLayerInformationToShapes(IList<IxtadorShape> lIxtadorShapes, IxtadorLayer layer, bool frozen)
        {
            IxtadorShape resultShape;
            foreach (IxtadorShape lIxtadorShape in lIxtadorShapes)
            {
                resultShape = lIxtadorShape;
                if (frozen == true)
                {
                    resultShape.ShapeFlag = IxtadorShapeFlags.IsFrozen | IxtadorShapeFlags.IsHidden;
                }

                layer.ShapeList.Add(resultShape);

                if (resultShape.ShapeType == IxtadorShapeType.Hatch)
                {
                    foreach (IxtadorShape boundary in ((IxtadorHatch)resultShape).BoundaryShapeList)
                    {
                        layer.ShapeList.Add(boundary);
                    }
                }
            }
        }

        private static void SetMTextLocationAssignment(IxtadorText ixtadorTextMtext, DxfMText mtText)
        {
            float locationY;

            if (mtText.GetColumnCount() == 1)
            {
                locationY = mtText.GetInsertionPoint().Y + mtText.GetMaxAscent() - mtText.GetFirstLineHeight();
            }
            else
            {
                locationY = mtText.GetInsertionPoint().Y + mtText.GetMaxAscent() - mtText.GetTextHeight();
            }

            ixtadorTextMtext.SetLocation(new IxtadorPoint(
                mtText.GetInsertionPoint().X + ixtadorTextMtext.Location.X, locationY + ixtadorTextMtext.Location.Y));
        }

        /// <summary>
        /// Sets exact line spacing to factor × height × 5/3. The height is the mean of the first
        /// and last line heights when the column count is 1, and the text height otherwise. Factor
        /// 1 with lines of 3 and 3 gives 5; factor 1.5 with text height 2 also gives 5.
        /// </summary>
        private static void SetMTextDirectVectorAssignment(IxtadorText ixtadorTextMtext, DxfMText mtText)
        {
            double lineSpace;

            if (mtText.GetColumnCount() == 1)
            {
                lineSpace = mtText.GetLineSpacingFactor() * ((mtText.GetLastLineHeight() + mtText.GetFirstLineHeight()) / 2f) * 5d / 3d;
            }
            else
            {
                lineSpace = mtText.GetLineSpacingFactor() * mtText.GetTextHeight() * 5d / 3d;
            }

            ixtadorTextMtext.LineSpaceStyle = TextLineSpaceStyle.Exact;
            ixtadorTextMtext.LineSpace = (float)lineSpace;
        }

        private static void SetMTextAttachmentAssignment(IxtadorText ixtadorTextMtext, DxfMText mtText)
        {
            var point = new IxtadorPoint(ixtadorTextMtext.Location.X, ixtadorTextMtext.Location.Y);
            float mtTextMiddle;
            float heightWithoutSpace = mtText.GetFirstLineHeight() + mtText.GetMaxDescent();

            mtTextMiddle = heightWithoutSpace / 2f;

            switch (mtText.GetAlignment())
            {
                default:
                    break;

                case 1:
                    ixtadorTextMtext.VerticalAlign = TextVerticalAlign.Top;
                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Left;
                    break;

                case 2:
                    ixtadorTextMtext.VerticalAlign = TextVerticalAlign.Top;
                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Center;
                    break;

                case 3:
                    ixtadorTextMtext.VerticalAlign = TextVerticalAlign.Top;
                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Right;
                    break;

                case 4:
                    if (mtText.GetUniformHeight())
                    {
                        point.Y += mtTextMiddle;
                    }
                    else
                    {
                        point.Y += mtText.GetFirstLineHeight() / 2f;
                    }

                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Left;
                    break;

                case 5:
                    if (mtText.GetUniformHeight())
                    {
                        point.Y += mtTextMiddle;
                    }
                    else
                    {
                        point.Y += mtText.GetFirstLineHeight() / 2f;
                    }

                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Center;
                    break;

                case 6:
                    if (mtText.GetUniformHeight())
                    {
                        point.Y += mtTextMiddle;
                    }
                    else
                    {
                        point.Y += mtText.GetFirstLineHeight() / 2f;
                    }

                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Right;
                    break;

                case 7:
                    if (mtText.GetUniformHeight())
                    {
                        point.Y += heightWithoutSpace;
                    }
                    else
                    {
                        point.Y += mtText.GetFirstLineHeight();
                    }

                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Left;
                    break;

                case 8:
                    if (mtText.GetUniformHeight())
                    {
                        point.Y += heightWithoutSpace;
                    }
                    else
                    {
                        point.Y += mtText.GetFirstLineHeight();
                    }

                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Center;
                    break;

                case 9:
                    if (mtText.GetUniformHeight())
                    {
                        point.Y += heightWithoutSpace;
                    }
                    else
                    {
                        point.Y += mtText.GetFirstLineHeight();
                    }

                    ixtadorTextMtext.HorizontalAlign = TextHorizontalAlign.Right;
                    break;
            }

            // Set for every alignment value; values outside 1 to 9 just keep the location.
            ixtadorTextMtext.SetLocation(point);
        }

        /// <summary>
        /// Limits the text box and applies rotation. When BoundaryWidth reports a width and the
        /// value stored through SetRotation is nonzero and smaller, that value becomes TextBoxWidth
        /// with word wrap; for example, 50 against 80. Then the value stored as character spacing,
        /// if nonzero, rotates the text about the insertion point.
        /// </summary>
        private static void SetMTextUserDefinedValuesAssignment(IxtadorText ixtadorTextMtext, DxfMText mtText)
        {
            float width = 0;
            if (ixtadorTextMtext.BoundaryWidth(ref width))
            {
                if (mtText.GetRotation() != 0 && mtText.GetRotation() < width)
                {
                    ixtadorTextMtext.TextBoxWidth = mtText.GetRotation();
                    ixtadorTextMtext.WordWrap = true;
                }
            }

            if (mtText.GetCharacterSpacing() != 0)
            {
                ixtadorTextMtext.Rotate(mtText.GetCharacterSpacing(), mtText.GetInsertionPoint());
            }
        }

        /// <summary>
        /// Decides whether text hatch patterns are needed. It looks for a text or mtext among the
        /// top-level entities, or directly inside a block named by an insert, and stops at the
        /// first hit; blocks inside blocks are not searched. On a hit it raises OnTextFillingFound
        /// and keeps a deep clone of any patterns the handler returns. Otherwise the list stays as
        /// it was.
        /// </summary>
        private void SetHatchLinePatternAssignment()
        {
            bool tordchk = false;
            for (int i = 0; i < _dxfShapeList.Count; i++)
            {
                if (tordchk == false)
                {
                    if (_dxfShapeList[i].ShapeType == DxfShapeType.Mtext ||
                        _dxfShapeList[i].ShapeType == DxfShapeType.Text)
                    {
                        tordchk = true;
                        break;
                    }

                    if (_dxfShapeList[i].ShapeType == DxfShapeType.Insert)
                    {
                        var dxfInsert = (DxfInsert)_dxfShapeList[i];
                        for (int j = 0; j < _dxfBlockList.Count; j++)
                        {
                            if (_dxfBlockList[j].GetTitle() == dxfInsert.GetBlockName())
                            {
                                for (int k = 0; k < _dxfBlockList[j].GetShapes().Count; k++)
                                {
                                    if (_dxfBlockList[j].GetShapes()[k].ShapeType == DxfShapeType.Mtext ||
                                        _dxfBlockList[j].GetShapes()[k].ShapeType == DxfShapeType.Text)
                                    {
                                        tordchk = true;
                                        // This breaks only the inner loop; the check after the
                                        // block loop completes the exit.
                                        break;
                                    }
                                }
                            }
                        }

                        if (tordchk == true)
                        {
                            break;
                        }
                    }
                }
            }

            if (tordchk == true)
            {
                var e = new TextHatchingEventArgs();
                OnTextFillingFound(e);

                if (e.HatchPatternList.Count > 0)
                {
                    _textHatchingPatternList = HatchUtil.CreateDeepClone(e.HatchPatternList);
                }
            }
        }

        /// <summary>
        /// Gives a new style its font style. When at least two styles are already stored, the first
        /// one whose label matches case-insensitively lends its font style. With no match, or with
        /// fewer than two stored styles, the style is read from the font file through
        /// SetDxfTextStyleFlagChecker.
        /// </summary>
        private void SetDxfStyleReaderFlagChecker(DxfTextStyle dxfStyle)
        {
            bool locationFound = false;
            if (_dxfTextStyleList.Count > 1)
            {
                for (int i = 0; i < _dxfTextStyleList.Count; i++)
                {
                    if (dxfStyle.GetLabel().ToUpperInvariant() == _dxfTextStyleList[i].GetLabel().ToUpperInvariant())
                    {
                        dxfStyle.SetFontStyle(_dxfTextStyleList[i].GetFontStyle());
                        locationFound = true;
                        break;
                    }
                }

                if (locationFound == false)
                {
                    dxfStyle.SetFontStyle(SetDxfTextStyleFlagChecker(dxfStyle.GetLabel()));
                }
            }
            else
            {
                dxfStyle.SetFontStyle(SetDxfTextStyleFlagChecker(dxfStyle.GetLabel()));
            }
        }

        /// <summary>
        /// Builds a path from an environment variable, a separator and the label. It reads the font
        /// style from that file only when the upper-case label contains a decoded marker at some
        /// position other than the start; otherwise it returns Regular. An unset variable yields
        /// null, which concatenation treats as empty, so the path then begins with the separator.
        /// </summary>
        private static FontStyle SetDxfTextStyleFlagChecker(string dxfStyleName)
        {
            string fileLocation;
            var lFontStyle = FontStyle.Regular;
            fileLocation = Environment.GetEnvironmentVariable(StringDecoder.DecodeString(-668377308))
                           + StringDecoder.DecodeString(-668377181) + dxfStyleName;

            if (dxfStyleName.ToUpperInvariant().IndexOf(StringDecoder.DecodeString(-668377277), StringComparison.Ordinal) > 0)
            {
                lFontStyle = FileConversionUtil.CreateFontStyleFromTtfFile(fileLocation);
            }

            return lFontStyle;
        }

        /// <summary>
        /// Places the texts queued during conversion; it is called from OnAfterPostProcessedData.
        /// Index i of _dxfTextShapeList and of _unprocessedTextList belongs to the same text, since
        /// both are appended together. An mtext repeats the measuring and placement steps of
        /// GetIxtadorMtext with the queued characters. A text repeats the line gap, location and
        /// rotation steps of GetIxtadorEtext.
        /// </summary>
        private void SetMTextFormattingFunction()
        {
            for (int i = 0; i < _dxfTextShapeList.Count; i++)
            {
                // The shape placed is the one already returned to a layer during conversion, so
                // placement updates it in place.
                IxtadorText ixtadorText = _unprocessedTextList[i].Text;
                if (_dxfTextShapeList[i].ShapeType == DxfShapeType.Mtext)
                {
                    var mtext = (DxfMText)_dxfTextShapeList[i];
                    mtext.MeasureLayout(_unprocessedTextList[i].Characters);
                    SetMTextLocationAssignment(ixtadorText, mtext);
                    SetMTextDirectVectorAssignment(ixtadorText, mtext);
                    SetMTextAttachmentAssignment(ixtadorText, mtext);
                    SetMTextUserDefinedValuesAssignment(ixtadorText, mtext);
                }
                else
                {
                    float textUpperEdgeY = 0f;
                    var etext = (DxfText)_dxfTextShapeList[i];
                    // Measured from the DxfText's own character settings, not from the queued
                    // entry.
                    etext.ComputeLineGap(etext.GetCharacterSettings());
                    textUpperEdgeY = etext.GetLocation().Y + etext.GetLineGap();
                    ixtadorText.SetLocation(new IxtadorPoint(etext.GetLocation().X, textUpperEdgeY));

                    if (etext.GetRotation() != 0)
                    {
                        ixtadorText.Rotate(etext.GetRotation(), etext.GetLocation());
                    }
                }
            }
        }

        /// <summary>
        /// Calls ApplyTransformToBlock on every converted insert, in queue order. On a block's
        /// first conversion, inner inserts therefore come before the outer insert.
        /// </summary>
        private void SetInserted3DTextHatchAndFontSubstitute()
        {
            for (int i = 0; i < _dxfInsertedTextShapeList.Count; i++)
            {
                DxfInsert dxfInsert = _dxfInsertedTextShapeList[i];
                dxfInsert.ApplyTransformToBlock();
            }
        }

        /// <summary>
        /// Traces a helix as points around the axis start. The angle θ runs from the axis direction
        /// angle through 2π × end value, in steps of about 0.1309 radians, which is 48 points per
        /// turn. The radius grows linearly from the start value toward the axis length. X = r cos
        /// θ, Y = twist × r sin θ, Z = ±turns × θ / 2π, and each point is then moved by the axis
        /// start.
        /// </summary>
        private static void GeneratePolyline(DxfHelix dxfHelix, IxtadorPolyline stretchPolyline)
        {
            // This length is the radius reached after the full sweep; the start value is the
            // radius at θ = 0.
            float startWidth = dxfHelix.GetAxisStart().DistanceTo(dxfHelix.GetAxisEnd());
            float baseRadius = 0;
            float lChangeRadius = 0;
            float lPosX = 0;
            float lPosY = 0;
            float lPosZ = 0;

            double defaultDiretion = dxfHelix.GetAxisStart().DirectionAngleTo(dxfHelix.GetAxisEnd());

            int lnTwist;
            // Twist is −1 for a segments value of 1 and +1 otherwise, and flips again for a
            // negative height. A negative twist also negates the starting angle. The Z sign
            // follows the height sign alone.
            if (dxfHelix.GetSegments() == 1)
            {
                lnTwist = -1;
            }
            else
            {
                lnTwist = 1;
            }

            if (dxfHelix.GetHeight() < 0)
            {
                lnTwist = -lnTwist;
            }

            if (lnTwist < 0)
            {
                defaultDiretion = -defaultDiretion;
            }

            int lnZDegree;
            if (dxfHelix.GetHeight() < 0)
            {
                lnZDegree = -1;
            }
            else
            {
                lnZDegree = 1;
            }

            lChangeRadius = startWidth;
            baseRadius = dxfHelix.GetStartAngle();
            // Example with start value 1, axis length 3, end value 1 and θ = π: r = 1 + π × 2 / 2π
            // = 2, so X = −2 and Y ≈ 0.
            for (double dfTheta = defaultDiretion;
                 dfTheta <= (Math.PI * dxfHelix.GetEndAngle() * 2d) + defaultDiretion;
                 dfTheta += 0.1308996938995747)
            {
                lPosX = (float)((baseRadius + dfTheta * (lChangeRadius - baseRadius) / (2 * Math.PI * dxfHelix.GetEndAngle())) * Math.Cos(dfTheta));
                lPosY = (float)(lnTwist * (baseRadius + dfTheta * (lChangeRadius - baseRadius) / (2 * Math.PI * dxfHelix.GetEndAngle())) * Math.Sin(dfTheta));
                lPosZ = (float)(lnZDegree * (dxfHelix.GetTurns() * dfTheta) / (2 * Math.PI));

                var point = new IxtadorPoint(lPosX, lPosY, lPosZ);
                point.Move(dxfHelix.GetAxisStart().X, dxfHelix.GetAxisStart().Y, dxfHelix.GetAxisStart().Z);
                stretchPolyline.Vertices.Add(point);
            }
        }

        /// <summary>
        /// Builds a helix from two unit vectors: the axis direction from start to end, and the
        /// normalised (radius, pitch, height). The angle advances in equal steps of 2π × end value
        /// / 100. Each point comes from GetPolylinePathValue, with a width moving linearly from the
        /// axis length toward the start value. Each point is then shifted by the axis start plus an
        /// offset that grows along the second vector. Samples that give NaN are skipped by
        /// advancing further.
        /// </summary>
        private static void GeneratePolylineByExtrusionValues(DxfHelix dxfHelix, IxtadorPolyline stretchPolyline)
        {
            double previousHalfTurn = -1d;
            double posX = 0;
            double posY = 0;
            double posZ = 0;

            double[] norm1 = new double[3];
            double[] norm2 = new double[3];

            float originX;
            float originY;
            float originZ;
            double axisLength;
            double normalize;
            double divideWidth;
            double endWidth;
            double totalHeight = 0d;
            double steps = 100d;
            double releatedAngle = 0d;
            double multiRadius;
            double increseRad;
            bool isDivideAngleIncrease;
            bool isTopBottomRadiusRound;
            double heightOffset = 0d;

            // Axis direction, divided by its length below to make a unit vector.
            norm1[0] = dxfHelix.GetAxisEnd().X - dxfHelix.GetAxisStart().X;
            norm1[1] = dxfHelix.GetAxisEnd().Y - dxfHelix.GetAxisStart().Y;
            norm1[2] = dxfHelix.GetAxisEnd().Z - dxfHelix.GetAxisStart().Z;
            axisLength = Math.Sqrt(Math.Pow(norm1[0], 2) + Math.Pow(norm1[1], 2) + Math.Pow(norm1[2], 2));
            norm1[0] /= axisLength;
            norm1[1] /= axisLength;
            norm1[2] /= axisLength;

            // The second direction is the (radius, pitch, height) triple, normalised the same way.
            norm2[0] = dxfHelix.GetRadius();
            norm2[1] = dxfHelix.GetPitch();
            norm2[2] = dxfHelix.GetHeight();
            normalize = Math.Sqrt(Math.Pow(norm2[0], 2) + Math.Pow(norm2[1], 2) + Math.Pow(norm2[2], 2));
            norm2[0] /= normalize;
            norm2[1] /= normalize;
            norm2[2] /= normalize;

            // The width starts at the axis length and ends near the start value after 100
            // increments.
            divideWidth = axisLength;
            endWidth = dxfHelix.GetStartAngle();

            // totalHeight is turns × end value for subdivisions 0, the end value for subdivisions
            // 2, and 0 otherwise, in which case the points get no height offset.
            if (dxfHelix.GetSubdivisions() == 0)
            {
                totalHeight = dxfHelix.GetTurns() * dxfHelix.GetEndAngle();
            }
            else if (dxfHelix.GetSubdivisions() == 2)
            {
                totalHeight = dxfHelix.GetEndAngle();
            }

            // Computed while steps is still 100, so the angular step always divides the sweep into
            // 100 parts. For example, an end value of 3 gives 6π / 100 ≈ 0.1885, and the outer
            // loop yields about 99 points. The steps value computed later affects only heightStep.
            multiRadius = 2f * dxfHelix.GetEndAngle() * Math.PI / steps;
            increseRad = (endWidth - divideWidth) / steps;
            isDivideAngleIncrease = endWidth > divideWidth;

            if (isDivideAngleIncrease)
            {
                // steps becomes the rounded circumference for the larger of the start value and
                // the axis length, at least 100. For example, 20 gives round(125.66) = 126, and a
                // height step of totalHeight / 126.
                steps = Math.Round(2 * Math.PI * endWidth);
            }
            else
            {
                steps = Math.Round(2 * Math.PI * divideWidth);
            }

            steps = steps < 100d ? 100d : steps;

            // Starts as segments == 0 and is inverted for a negative pitch. The inner loop then
            // toggles it at every new half turn, including once at angle 0, so the chosen root
            // alternates every 180°.
            isTopBottomRadiusRound = dxfHelix.GetSegments() == 0;
            if (dxfHelix.GetPitch() < 0)
            {
                isTopBottomRadiusRound = !isTopBottomRadiusRound;
            }

            double heightStep = totalHeight / steps;
            double search = 2f * dxfHelix.GetEndAngle() * Math.PI;
            IxtadorPoint findReference;
            double loopAngle = multiRadius;
            while (loopAngle < search)
            {
                double analysisCheck = releatedAngle * 180d / Math.PI;
                double halfTurn = Math.Round(analysisCheck / 180d);
                do
                {
                    analysisCheck = releatedAngle * 180d / Math.PI;
                    halfTurn = Math.Floor(analysisCheck / 180d);
                    // halfTurn = floor(degrees / 180). For example, 3.2 radians is 183.3°, which
                    // gives 1; moving from 0 to 1 toggles the flag.
                    if (halfTurn != previousHalfTurn)
                    {
                        isTopBottomRadiusRound = !isTopBottomRadiusRound;
                        previousHalfTurn = halfTurn;
                    }

                    // The width passed in is the value before this step's increment.
                    GetPolylinePathValue(releatedAngle, divideWidth, isTopBottomRadiusRound, norm1, norm2, ref posX, ref posY, ref posZ);

                    // The sample at angle 0 is replaced by the axis end offset, norm1 ×
                    // axisLength.
                    if (releatedAngle == 0d)
                    {
                        posX = norm1[0] * axisLength;
                        posY = norm1[1] * axisLength;
                        posZ = norm1[2] * axisLength;
                    }

                    releatedAngle += multiRadius;
                    divideWidth += increseRad;

                    // A sample is kept only when all three coordinates are numbers. Otherwise the
                    // angle and width advance, and the next sample is tried until the sweep ends.
                    if (!double.IsNaN(posX) && !double.IsNaN(posY) && !double.IsNaN(posZ))
                    {
                        break;
                    }
                }
                while (releatedAngle < search);

                originX = dxfHelix.GetAxisStart().X;
                originY = dxfHelix.GetAxisStart().Y;
                originZ = dxfHelix.GetAxisStart().Z;

                // The offset grows by heightStep for every point, so the k-th point is raised by k
                // × heightStep along the normalised (radius, pitch, height) vector.
                heightOffset += heightStep;
                posX = posX + heightOffset * norm2[0] + originX;
                posY = posY + heightOffset * norm2[1] + originY;
                posZ = posZ + heightOffset * norm2[2] + originZ;

                findReference = new IxtadorPoint((float)posX, (float)posY, (float)posZ);
                stretchPolyline.Vertices.Add(findReference);
                loopAngle += multiRadius;
            }
        }

        /// <summary>
        /// Computes one helix point for the given angle and width, in closed form from the two unit
        /// vectors. auxiliaryCompoution3 and auxiliaryCompoution4 are the same expression with the
        /// square root of auxiliaryCompoution2 added or subtracted, giving two candidate solutions.
        /// posZ is that expression divided by 2 × auxiliaryCompoution1. posX and posY share the
        /// denominator axis[0] × normal[1] − axis[1] × normal[0], which is the z component of the
        /// cross product of the two vectors.
        /// </summary>
        private static void GetPolylinePathValue(
            double releatedAngle,
            double divideWidth,
            bool isTopBottomRadiusRound,
            double[] axis,
            double[] normal,
            ref double posX,
            ref double posY,
            ref double posZ)
        {
            double t = divideWidth;
            // r is the width scaled by the cosine of the angle: width 2 at angle π/3 gives 1.
            double r = divideWidth * Math.Cos(releatedAngle);
            double auxiliaryCompoution1 =
                Math.Pow(axis[1], 2) * Math.Pow(normal[0], 2) + Math.Pow(axis[2], 2) * Math.Pow(normal[0], 2) +
                Math.Pow(normal[1], 2) * Math.Pow(axis[2], 2) + Math.Pow(normal[2], 2) * Math.Pow(axis[1], 2) +
                Math.Pow(axis[0], 2) * Math.Pow(normal[2], 2) + Math.Pow(axis[0], 2) * Math.Pow(normal[1], 2) -
                2 * normal[1] * normal[2] * axis[2] * axis[1] - 2 * axis[0] * normal[2] * axis[2] * normal[0] -
                2 * axis[0] * normal[1] * axis[1] * normal[0];
            double auxiliaryCompoution2 =
                -Math.Pow(axis[0], 2) * Math.Pow(normal[1], 4) * Math.Pow(r, 2) +
                Math.Pow(axis[0], 4) * Math.Pow(normal[1], 4) * Math.Pow(t, 2) -
                Math.Pow(axis[1], 2) * Math.Pow(normal[0], 4) * Math.Pow(r, 2) +
                Math.Pow(axis[1], 4) * Math.Pow(normal[0], 4) * Math.Pow(t, 2) +
                Math.Pow(normal[1], 4) * Math.Pow(axis[2], 2) * Math.Pow(t, 2) * Math.Pow(axis[0], 2) -
                2 * Math.Pow(axis[2], 2) * Math.Pow(normal[0], 3) * Math.Pow(t, 2) * axis[0] * normal[1] * axis[1] +
                Math.Pow(axis[0], 2) * Math.Pow(normal[2], 2) * Math.Pow(t, 2) * Math.Pow(normal[0], 2) * Math.Pow(axis[1], 2) -
                Math.Pow(normal[2], 2) * Math.Pow(axis[1], 2) * Math.Pow(r, 2) * Math.Pow(normal[0], 2) +
                Math.Pow(normal[2], 2) * Math.Pow(axis[1], 2) * Math.Pow(t, 2) * Math.Pow(axis[0], 2) * Math.Pow(normal[1], 2) +
                Math.Pow(normal[2], 2) * Math.Pow(axis[1], 4) * Math.Pow(t, 2) * Math.Pow(normal[0], 2) +
                Math.Pow(normal[1], 2) * Math.Pow(axis[2], 2) * Math.Pow(t, 2) * Math.Pow(normal[0], 2) * Math.Pow(axis[1], 2) +
                Math.Pow(axis[2], 2) * Math.Pow(normal[0], 2) * Math.Pow(t, 2) * Math.Pow(axis[0], 2) * Math.Pow(normal[1], 2) -
                4 * Math.Pow(axis[1], 3) * Math.Pow(normal[0], 3) * Math.Pow(t, 2) * axis[0] * normal[1] +
                6 * Math.Pow(axis[1], 2) * Math.Pow(normal[0], 2) * Math.Pow(t, 2) * Math.Pow(axis[0], 2) * Math.Pow(normal[1], 2) +
                2 * normal[1] * Math.Pow(normal[2], 2) * Math.Pow(r, 2) * axis[1] * axis[0] * normal[0] -
                2 * Math.Pow(axis[0], 3) * normal[2] * axis[2] * normal[0] * Math.Pow(t, 2) * Math.Pow(normal[1], 2) -
                2 * axis[0] * normal[2] * axis[2] * Math.Pow(normal[0], 3) * Math.Pow(t, 2) * Math.Pow(axis[1], 2) -
                2 * Math.Pow(normal[1], 3) * normal[2] * axis[2] * axis[1] * Math.Pow(t, 2) * Math.Pow(axis[0], 2) -
                2 * normal[1] * normal[2] * axis[2] * Math.Pow(axis[1], 3) * Math.Pow(t, 2) * Math.Pow(normal[0], 2) -
                Math.Pow(axis[0], 2) * Math.Pow(normal[1], 2) * Math.Pow(r, 2) * Math.Pow(normal[0], 2) -
                4 * Math.Pow(axis[0], 3) * Math.Pow(normal[1], 3) * Math.Pow(t, 2) * normal[0] * axis[1] -
                2 * Math.Pow(axis[0], 3) * Math.Pow(normal[2], 2) * Math.Pow(t, 2) * normal[0] * normal[1] * axis[1] -
                Math.Pow(axis[0], 2) * Math.Pow(normal[2], 2) * Math.Pow(normal[1], 2) * Math.Pow(r, 2) +
                Math.Pow(axis[0], 4) * Math.Pow(normal[2], 2) * Math.Pow(t, 2) * Math.Pow(normal[1], 2) -
                2 * Math.Pow(normal[2], 2) * Math.Pow(axis[1], 3) * Math.Pow(t, 2) * normal[0] * axis[0] * normal[1] -
                2 * Math.Pow(normal[1], 3) * Math.Pow(axis[2], 2) * Math.Pow(t, 2) * normal[0] * axis[0] * axis[1] +
                2 * axis[0] * Math.Pow(normal[1], 3) * axis[1] * normal[0] * Math.Pow(r, 2) +
                2 * axis[0] * normal[1] * axis[1] * Math.Pow(normal[0], 3) * Math.Pow(r, 2) +
                Math.Pow(axis[2], 2) * Math.Pow(normal[0], 4) * Math.Pow(t, 2) * Math.Pow(axis[1], 2) +
                4 * Math.Pow(normal[1], 2) * normal[2] * axis[2] * Math.Pow(axis[1], 2) * Math.Pow(t, 2) * normal[0] * axis[0] +
                4 * Math.Pow(axis[0], 2) * normal[2] * axis[2] * Math.Pow(normal[0], 2) * Math.Pow(t, 2) * normal[1] * axis[1] -
                Math.Pow(axis[1], 2) * Math.Pow(normal[0], 2) * Math.Pow(normal[1], 2) * Math.Pow(r, 2);
            // A negative auxiliaryCompoution2 makes Math.Sqrt return NaN, which is the case the
            // caller's loop skips. A zero denominator below gives infinite or NaN coordinates.
            double auxiliaryCompoution3 =
                2 * r * Math.Pow(normal[0], 2) * axis[2] - 2 * normal[1] * normal[2] * r * axis[1] +
                2 * r * axis[2] * Math.Pow(normal[1], 2) - 2 * axis[0] * normal[2] * r * normal[0] +
                2 * Math.Sqrt(auxiliaryCompoution2);
            double auxiliaryCompoution4 =
                2 * r * Math.Pow(normal[0], 2) * axis[2] - 2 * normal[1] * normal[2] * r * axis[1] +
                2 * r * axis[2] * Math.Pow(normal[1], 2) - 2 * axis[0] * normal[2] * r * normal[0] -
                2 * Math.Sqrt(auxiliaryCompoution2);

            posX = (-0.5 * normal[1] * axis[2] / auxiliaryCompoution1 * auxiliaryCompoution3 +
                    normal[1] * r + 0.5 * normal[2] / auxiliaryCompoution1 * auxiliaryCompoution3 * axis[1]) /
                   (axis[0] * normal[1] - axis[1] * normal[0]);
            posY = -(0.5 * axis[0] * normal[2] / auxiliaryCompoution1 * auxiliaryCompoution3 -
                     0.5 * axis[2] / auxiliaryCompoution1 * auxiliaryCompoution3 * normal[0] + r * normal[0]) /
                   (axis[0] * normal[1] - axis[1] * normal[0]);
            posZ = 0.5 / auxiliaryCompoution1 * auxiliaryCompoution3;

            // Both roots are always computed; the flag only chooses which one is returned, the
            // subtracted root when it is true.
            if (isTopBottomRadiusRound)
            {
                posX = (-0.5 * normal[1] * axis[2] / auxiliaryCompoution1 * auxiliaryCompoution4 +
                        normal[1] * r + 0.5 * normal[2] / auxiliaryCompoution1 * auxiliaryCompoution4 * axis[1]) /
                       (axis[0] * normal[1] - axis[1] * normal[0]);
                posY = -(0.5 * axis[0] * normal[2] / auxiliaryCompoution1 * auxiliaryCompoution4 -
                         0.5 * axis[2] / auxiliaryCompoution1 * auxiliaryCompoution4 * normal[0] + r * normal[0]) /
                       (axis[0] * normal[1] - axis[1] * normal[0]);
                posZ = 0.5 / auxiliaryCompoution1 * auxiliaryCompoution4;
            }
        }

        /// <summary>
        /// Forwards the FontSubstitution processor's event to OnUnavailableFontsSubstituting, so
        /// subscribers of this reader receive it.
        /// </summary>
        private void FontsSubstituteHandler(object sender, FontsSubstituteEventArgs e)
        {
            OnUnavailableFontsSubstituting(e);
        }

        #endregion GetShapesFromDxfShape
    }
}
