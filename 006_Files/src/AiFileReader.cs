/*
 * Converts a line-based AI/PS drawing file into a ShapeDocument. ReadFile first scans header
 * comment lines for version, ruler units, bounding box, title and creation time. Unless reading
 * was terminated, it then scans layer blocks, whose path and text operators become lines, Bezier
 * curves, paths, groups and text shapes added to each layer. Path geometry flows through
 * mPreviousPoint, the current point shared by every segment reader, and text state flows through
 * mPositionText, which each converted text hands on to the next one. Text whose font is not
 * installed gets a placeholder shape; its data is queued in UnprocessedTextList and mOutlinesList,
 * and OnAfterPostProcessedData lays it out later. SetReader and SetDocument must be called before
 * ReadFile, and SetErrorInformation before any malformed operand line is met.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Framework.Util;

/// <summary>
/// AiFileReader is a file reader of AI/PS file.
/// </summary>
internal sealed class AiFileReader : IPSReader
{
	#region private field.

	/// <summary>
	/// The only operand separator used when splitting, so tabs inside an operand list are not
	/// treated as separators.
	/// </summary>
	private const char         CharBlank            = ' ';

	/// <summary>
	/// Compared against squared coordinate differences, so a segment counts as degenerate when each
	/// of its x and y steps is at most 1e-5 in size (1e-5 squared is 1e-10).
	/// </summary>
	private const double       MinimumLength        = 1e-10;
	/// <summary>
	/// Quarter turn in radians, used by ReadTextMatrix to fold shear values larger than it.
	/// </summary>
	private const float        HalfPi               = 1.5707964f;

	/// <summary>
	/// Header keywords, compared in ReadHeaderInformation with the text before the first colon of
	/// each header line.
	/// </summary>
	private static readonly string BeginSetup             = EmbeddedStrings.DecodeString(-668384012);
	private static readonly string Version                = EmbeddedStrings.DecodeString(-668384040);
	private static readonly string RulerUnits             = EmbeddedStrings.DecodeString(-668384056);
	private static readonly string HiResBoundingBox       = EmbeddedStrings.DecodeString(-668384066);
	private static readonly string BoundingBox            = EmbeddedStrings.DecodeString(-668384103);
	private static readonly string Title                  = EmbeddedStrings.DecodeString(-668384115);
	private static readonly string CreatedDate            = EmbeddedStrings.DecodeString(-668383877);

	/// <summary>
	/// Compared with whole trimmed lines: EofMark and LayerStart at the top level in
	/// ReadShapeInformation, LayerEnd inside a layer in ReadDataSet.
	/// </summary>
	private static readonly string EofMark                = EmbeddedStrings.DecodeString(-668383890);
	private static readonly string LayerStart             = EmbeddedStrings.DecodeString(-668383910);
	private static readonly string LayerEnd               = EmbeddedStrings.DecodeString(-668383936);

	/// <summary>
	/// Path and layer operators, compared in ReadDataSet with the last space-separated token of a
	/// line; the tokens before it are the operands.
	/// </summary>
	private static readonly string LayerName              = EmbeddedStrings.DecodeString(-668383946);
	private static readonly string LayerOption            = EmbeddedStrings.DecodeString(-668383967);
	private static readonly string LineTo                 = EmbeddedStrings.DecodeString(-668383976);
	private static readonly string LineToCorner           = EmbeddedStrings.DecodeString(-668383095);
	private static readonly string CurveTo                = EmbeddedStrings.DecodeString(-668379472);
	private static readonly string CurveToCorner          = EmbeddedStrings.DecodeString(-668383984);
	private static readonly string CurveToV               = EmbeddedStrings.DecodeString(-668383992);
	private static readonly string CurveToVCorner         = EmbeddedStrings.DecodeString(-668384000);
	private static readonly string CurveToY               = EmbeddedStrings.DecodeString(-668383752);
	private static readonly string CurveToYCorner         = EmbeddedStrings.DecodeString(-668383760);
	private static readonly string MoveTo                 = EmbeddedStrings.DecodeString(-668383768);
	private static readonly string CompoundPathStart      = EmbeddedStrings.DecodeString(-668383776);
	private static readonly string CompoundPathEnd        = EmbeddedStrings.DecodeString(-668383781);
	/// <summary>
	/// Paint operators draw nothing themselves; they only set the closed and solid flags that are
	/// applied when the pending path is emitted.
	/// </summary>
	private static readonly string ClosedFillPaint        = EmbeddedStrings.DecodeString(-668383790);
	private static readonly string FillPaint              = EmbeddedStrings.DecodeString(-668382599);
	private static readonly string ClosedStrokePaint      = EmbeddedStrings.DecodeString(-668383798);
	private static readonly string StrokePaint            = EmbeddedStrings.DecodeString(-668383806);
	private static readonly string ClosedFillStrokePaint  = EmbeddedStrings.DecodeString(-668383814);
	private static readonly string FillStrokePaint        = EmbeddedStrings.DecodeString(-668382875);
	private static readonly string ClosedNoPaint          = EmbeddedStrings.DecodeString(-668379456);
	private static readonly string NoPaint                = EmbeddedStrings.DecodeString(-668383822);
	private static readonly string TextBlockStart         = EmbeddedStrings.DecodeString(-668383830);
	/// <summary>
	/// Operators that are recognised but not converted; meeting any of them records
	/// UnsupportedShapeName for the end-of-read notification.
	/// </summary>
	private static readonly string UnsupportedCommand1    = EmbeddedStrings.DecodeString(-668383835);
	private static readonly string UnsupportedCommand2    = EmbeddedStrings.DecodeString(-668383844);
	private static readonly string UnsupportedCommand3    = EmbeddedStrings.DecodeString(-668383849);
	private static readonly string UnsupportedShapeName   = EmbeddedStrings.DecodeString(-668383858);

	/// <summary>
	/// These codes serve several roles: ruler unit codes in SetFileUnit, text block types in
	/// ReadTextBlock, the vertical-direction value (TypeCode1) for TextDirection, and TypeCode0 as
	/// the prefix that pads two-character escape codes in ReplaceSpcharacter.
	/// </summary>
	private static readonly string TypeCode0              = EmbeddedStrings.DecodeString(-668380683);
	private static readonly string TypeCode1              = EmbeddedStrings.DecodeString(-668380691);
	private static readonly string TypeCode2              = EmbeddedStrings.DecodeString(-668380699);
	private static readonly string TypeCode3              = EmbeddedStrings.DecodeString(-668380526);
	private static readonly string TypeCode4              = EmbeddedStrings.DecodeString(-668380707);
	/// <summary>
	/// Names given to the Custom units that SetFileUnit builds.
	/// </summary>
	private static readonly string PointUnitName          = EmbeddedStrings.DecodeString(-668383550);
	private static readonly string PicaUnitName           = EmbeddedStrings.DecodeString(-668383555);
	private static readonly string DefaultUnitName        = EmbeddedStrings.DecodeString(-668383575);
	/// <summary>
	/// Listed in UnsupportedVersionEventArgs when ReadFileVersion rejects a file.
	/// </summary>
	private static readonly string SupportedVersion1      = EmbeddedStrings.DecodeString(-668383520);
	private static readonly string SupportedVersion2      = EmbeddedStrings.DecodeString(-668383522);
	private static readonly string SupportedVersion3      = EmbeddedStrings.DecodeString(-668383544);

	/// <summary>
	/// Text operators, compared by the text readers with the last token that ReadTextCache splits
	/// off each line inside a text block.
	/// </summary>
	private static readonly string TextMove               = EmbeddedStrings.DecodeString(-668383629);
	private static readonly string TextMatrix             = EmbeddedStrings.DecodeString(-668383638);
	private static readonly string TextFont               = EmbeddedStrings.DecodeString(-668383643);
	private static readonly string TextShow               = EmbeddedStrings.DecodeString(-668383657);
	private static readonly string TextShowAlt1           = EmbeddedStrings.DecodeString(-668383666);
	private static readonly string TextShowAlt2           = EmbeddedStrings.DecodeString(-668383687);
	private static readonly string TextLineBreakCommand   = EmbeddedStrings.DecodeString(-668383696);
	private static readonly string TextDirection          = EmbeddedStrings.DecodeString(-668383715);
	private static readonly string HorizontalScale        = EmbeddedStrings.DecodeString(-668383724);
	private static readonly string TextRender             = EmbeddedStrings.DecodeString(-668383729);
	private static readonly string PathTextMatrix         = EmbeddedStrings.DecodeString(-668383511);
	private static readonly string TextBlockEnd           = EmbeddedStrings.DecodeString(-668383614);
	/// <summary>
	/// A string operand is taken to run from its second character up to the last CloseParenthesis;
	/// EscapeMark precedes an escaped character or a character code.
	/// </summary>
	private static readonly string CloseParenthesis       = EmbeddedStrings.DecodeString(-668383738);
	private static readonly string EscapeMark             = EmbeddedStrings.DecodeString(-668379084);
	private static readonly string LineBreakText          = EmbeddedStrings.DecodeString(-668383490);
	private static readonly string SpaceText              = EmbeddedStrings.DecodeString(-668377155);
	/// <summary>
	/// PreprocessBeforeDispText swaps LineBreakMarker for LineBreakReplacement;
	/// IgnoredCharacterCode is the one three-character code that ReplaceSpcharacter drops instead
	/// of converting.
	/// </summary>
	private static readonly string LineBreakMarker        = EmbeddedStrings.DecodeString(-668383577);
	private static readonly string LineBreakReplacement   = EmbeddedStrings.DecodeString(-668383600);
	private static readonly string IgnoredCharacterCode   = EmbeddedStrings.DecodeString(-668383608);
	/// <summary>
	/// DisplayDeviceName is passed to CreateDC for glyph measurement; FontFileSeparator ends the
	/// face-name part of a font file name in SetFontName.
	/// </summary>
	private static readonly string DisplayDeviceName      = EmbeddedStrings.DecodeString(-668377163);
	private static readonly string FontFileSeparator      = EmbeddedStrings.DecodeString(-668377303);

	/// <summary>
	/// The current point. Each segment reader starts from a clone of it and then moves it to the
	/// segment's end; ReadMoveTo sets it directly.
	/// </summary>
	private IxtadorPoint                                                   mPreviousPoint;
	/// <summary>
	/// Template for the next text run. Each text reader duplicates it, and each converted text
	/// replaces it with a reset copy of itself, so font and position carry over between text
	/// blocks.
	/// </summary>
	private TextParameters                                             mPositionText;
	private ShapeDocument                                              mDocument;
	/// <summary>
	/// Read only through ReadLine, which counts lines and wraps I/O failures.
	/// </summary>
	private StreamReader                                               mStreamReader;
	private AIFileInformation                                          mFileInformation;
	/// <summary>
	/// Receives one formatted message, carrying _lineCount, for each operator line with a wrong
	/// number of operands.
	/// </summary>
	private ErrorInformationEventArgs                                  mErrorInformation;
	/// <summary>
	/// Holds at most one entry because of the count check in ReadDataSet; it is reported once,
	/// after all layers are read.
	/// </summary>
	private System.Collections.Generic.List<string>                    mUnsupportedList;
	/// <summary>
	/// Cache of resolved fonts keyed by PSName, so each PSName is looked up through
	/// FileConversionUtil only once.
	/// </summary>
	private System.Collections.Generic.List<FontPropertyType>          mFontSettingList;
	/// <summary>
	/// Cache of mapped text heights keyed by the pair of rise and face name, filled by
	/// GetTextHeight.
	/// </summary>
	private System.Collections.Generic.List<TextPropertyType>          mTextPropertyList;
	/// <summary>
	/// mOutlinesList and mTornTextList are parallel: CreateIllegalProcessingText appends to both
	/// together, and OnAfterPostProcessedData pairs them by index.
	/// </summary>
	private System.Collections.Generic.List<System.Collections.Generic.List<TextParameters>> mOutlinesList;
	private System.Collections.Generic.List<UnprocessedText>           mTornTextList;
	/// <summary>
	/// Face names already checked for installation, split into two lists so
	/// FileConversionUtil.IsFontExist runs at most once per face.
	/// </summary>
	private System.Collections.Generic.List<string>                    mUnavailableFonts;
	private System.Collections.Generic.List<string>                    mAvailableFonts;
	/// <summary>
	/// Set through SetTerminateReading. It is checked after each header line and before shape
	/// reading starts, but not inside the shape loops.
	/// </summary>
	private bool                                                       mTerminateState;
	/// <summary>
	/// The hatch pattern request is made once per reader, on the first text converted while a
	/// NotificationRequesting handler is attached.
	/// </summary>
	private bool                                                       mIsHatchLoaded;
	private System.Collections.Generic.IList<HatchPattern>             mHatchPatternList;
	/// <summary>
	/// Incremented on every ReadLine call, including the call that returns null at end of stream,
	/// and used as the line number in error messages.
	/// </summary>
	private long                                                       _lineCount;
	/// <summary>
	/// Optional; when set, cancellation is checked once per line in the shape loops and once per
	/// deferred text in OnAfterPostProcessedData.
	/// </summary>
	private FileReaderAsyncContext                                     _asyncContext;

	#endregion
	#region Constructor
	/// <summary>
	/// Constructor
	/// </summary>
	public AiFileReader()
	{
		// Every collection starts empty, and the first text template starts as point text, so the
		// first text block has defaults to duplicate.
		mPreviousPoint     = new IxtadorPoint();
		mFileInformation   = new AIFileInformation();
		mUnsupportedList   = new System.Collections.Generic.List<string>();
		mFontSettingList   = new System.Collections.Generic.List<FontPropertyType>();
		mTextPropertyList  = new System.Collections.Generic.List<TextPropertyType>();
		mOutlinesList      = new System.Collections.Generic.List<System.Collections.Generic.List<TextParameters>>();
		mTornTextList      = new System.Collections.Generic.List<UnprocessedText>();
		mUnavailableFonts  = new System.Collections.Generic.List<string>();
		mAvailableFonts    = new System.Collections.Generic.List<string>();
		mPositionText      = new TextParameters(TextType.PointText);
		mHatchPatternList  = new System.Collections.Generic.List<HatchPattern>();
	}

	#endregion

	#region Reading

	/// <summary>
	/// Reads header information from the .ai file.
	/// </summary>
	private void ReadHeaderInformation()
	{
		string line = string.Empty;
		string version = string.Empty;
		string command = string.Empty;
		string param = string.Empty;

		bool isTerminate    = false;
		bool            isHiResBbox  = false;
		int              nPos         = 0;
		System.Collections.Generic.List<string> tempList     = new System.Collections.Generic.List<string>();

		// Ends at BeginSetup, at end of stream, or when the terminate state is set; lines that
		// match no keyword are skipped.
		while (!isTerminate)
		{
			line = ReadLine();
			if (line == null)
			{
				break;
			}

			line = line.TrimEnd();

			// The command is the text before the first colon. If there is no colon (nPos is -1),
			// or the colon is the first character, the whole line counts as the command.
			nPos = line.IndexOf(':');

			command = nPos > 0 ? line.Substring(0 , nPos) : line;

			// With nPos at -1, param becomes the whole line; otherwise it is everything after the
			// colon, keeping any later colons, which the creation-time parsing relies on.
			param = line.Substring(nPos + 1);

			// One list is reused for the split tokens of every header line.
			tempList.Clear();

			if (command == BeginSetup)
			{
				//文書の途中に入っていると判断して打ち切る
				isTerminate = true;
			}
			else if (command == Version)
			{
				// Keeps the first run of digits and dots: leading non-digits are skipped and the
				// first non-digit after a digit stops the scan, so "(ver 12.3 x)" gives "12.3".
				bool isDigitFound = false;
				version = string.Empty;
				foreach (char ch in param)
				{
					if ((ch >= '0' && ch <= '9') || ch == '.')
					{
						version = version + ch;
						isDigitFound = true;
					}
					else if (isDigitFound)
					{
						break;
					}
				}
				// ReadFileVersion may raise the terminate state and throw, which ends header
				// reading with an exception.
				ReadFileVersion(version);
			}
			else if (command == RulerUnits)
			{
				// The trimmed value must match a unit code exactly; any other value gives the
				// default custom unit.
				param = param.Trim();
				SetFileUnit(param);
			}
			else if (command == HiResBoundingBox)
			{
				// Once a high-resolution box has been seen, later plain BoundingBox lines are
				// ignored; a plain box read first is still overwritten by a later high-resolution
				// one.
				isHiResBbox = true;
				tempList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				// Fewer than four tokens leave the bounds unchanged, and a token that is not a
				// number becomes 0 through ConvertInfoToFloat.
				if (tempList.Count >= 4)
				{
					mFileInformation.BoundaryMinPoint = new IxtadorPoint(ConvertInfoToFloat(tempList[0]), ConvertInfoToFloat(tempList[1]));
					mFileInformation.BoundaryMaxPoint = new IxtadorPoint(ConvertInfoToFloat(tempList[2]), ConvertInfoToFloat(tempList[3]));
				}
			}
			else if (command == BoundingBox)
			{
				// Taken only while no high-resolution box has been read.
				if (!isHiResBbox)
				{
					tempList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
					if (tempList.Count >= 4)
					{
						mFileInformation.BoundaryMinPoint = new IxtadorPoint(ConvertInfoToFloat(tempList[0]), ConvertInfoToFloat(tempList[1]));
						mFileInformation.BoundaryMaxPoint = new IxtadorPoint(ConvertInfoToFloat(tempList[2]), ConvertInfoToFloat(tempList[3]));
					}
				}
			}
			else if (command == Title)
			{
				SetFileDescription(param);
			}
			else if (command == CreatedDate)
			{
				int yyyy = 0;
				int mm   = 0;
				int dd   = 0;
				int hh   = 0;
				int mi   = 0;
				int ss   = 0;
				bool isCorrectTime = true;

				// Splitting on colon, blank, slash and parentheses turns the value into tokens in
				// the order month, day, year, hour, minute; any further tokens are ignored.
				tempList.AddRange(param.Split(new char[] { ':', CharBlank, '/', '(', ')' }, StringSplitOptions.RemoveEmptyEntries));
				// Parsing stops at the first token that is not an integer, and FileCreatedOn is
				// then left unset; values out of range make the DateTime constructor throw
				// ArgumentOutOfRangeException.
				if (tempList.Count >= 5)
				{
					isCorrectTime = ConvertStringToInt(tempList[0], ref mm);
					if (isCorrectTime)
					{
						isCorrectTime = ConvertStringToInt(tempList[1], ref dd);
					}
					if (isCorrectTime)
					{
						isCorrectTime = ConvertStringToInt(tempList[2], ref yyyy);
					}
					if (isCorrectTime)
					{
						isCorrectTime = ConvertStringToInt(tempList[3], ref hh);
					}
					if (isCorrectTime)
					{
						isCorrectTime = ConvertStringToInt(tempList[4], ref mi);
					}
					// Seconds are not read and are always 0.
					ss = 0;
					if (isCorrectTime)
					{
						mFileInformation.FileCreatedOn = new DateTime(yyyy, mm, dd, hh, mi, ss);
					}
				}
			}

			//読み取り停止が正常終了以外の処理が行われた
			if (mTerminateState)
				break;
		}
	}

	/// <summary>
	/// Reads shape information from .ai file.
	/// </summary>
	private void ReadShapeInformation()
	{
		bool terminateFlag = false;
		string line;

		// Only LayerStart and EofMark matter at this level; ReadDataSet consumes a layer's lines
		// up to its LayerEnd, and every other line here is skipped.
		while (!terminateFlag)
		{
			//filereader処理が投げたキャンセル要求で処理を打ち切る．
			if (_asyncContext != null)
			{
				if (_asyncContext.IsCanceled)
				{
					break;
				}
			}

			line = ReadLine();
			if (line == null)
			{
				break;
			}

			line = line.TrimEnd();

			//読み込み終了
			if (line == EofMark)
			{
				// Reading stops at the end marker even if more lines follow it.
				terminateFlag = true;
			}
			else if (line == LayerStart)
			{
				ReadDataSet();
			}
		}

		// The notification is raised only if some unsupported operator was met and a handler is
		// attached.
		UnsupportedShapeEventArgs unsupportedArgs = new UnsupportedShapeEventArgs();

		//読み込み不可な図形情報のリストを渡す．
		if (mUnsupportedList.Count > 0)
		{
			unsupportedArgs.SetUnsupportedShapeTypeList(mUnsupportedList);
			if (NotificationRequesting != null)
			{
				NotificationRequesting(this, unsupportedArgs);
			}
		}
	}

	/// <summary>
	/// Reads and converts one block shape.
	/// </summary>
	private void ReadDataSet()
	{
		bool terminateFlag  = false;
		bool isCompoundPath = false;
		bool isClosePath    = false;
		bool isSolid        = false;

		string line;
		string command;
		string param = string.Empty;

		int    index = 0;

		// Per-layer state: path is the path now being built, shapeList collects its segments since
		// the last move-to, pathList collects finished paths of an open compound path, and group
		// is the latest compound group.
		IxtadorPath          path    = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
		IxtadorGroup        group   = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
		IxtadorLayer        layer   = new IxtadorLayer();

		IxtadorShape        shape   = null;

		System.Collections.Generic.List<IxtadorShape> shapeList = new System.Collections.Generic.List<IxtadorShape>();
		System.Collections.Generic.List<IxtadorPath>     pathList = new System.Collections.Generic.List<IxtadorPath>();

		System.Collections.Generic.IList<IxtadorShape> vShapeList= new System.Collections.Generic.List<IxtadorShape>();

		while (!terminateFlag)
		{
			//filereader処理が投げたキャンセル要求で処理を打ち切る．
			if (_asyncContext != null)
			{
				if (_asyncContext.IsCanceled)
				{
					break;
				}
			}

			line = ReadLine();
			if (line == null)
			{
				break;
			}
			line = line.TrimEnd();

			// The layer is added to the document as soon as its end line arrives; the last pending
			// path is appended to it only after the loop. If the stream ends or reading is
			// cancelled before LayerEnd, the layer is never added.
			if(line == LayerEnd)
			{
				terminateFlag = true;
				mDocument.LayerList.Add(layer);
			}

			// The command is the last space-separated token and the operands are everything before
			// it: for "x y op" the command is "op" and param is "x y".
			index = line.LastIndexOf(' ');

			command = line.Substring(index + 1);

			// When the line has no blank, the whole line is the command and param keeps its value
			// from an earlier line; the operators that take no operands never read it.
			if(index != -1)
				param   = line.Substring(0, index);

			if (command == LayerName)
			{
				// Sets layer name.
				SetLayerName(param, layer);
			}
			else if (command == LayerOption)
			{
				// Sets Layer options.
				SetLayerOption(param, layer);
			}
			else if (command == LineTo || command == LineToCorner)
			{
				// Sample:63.764 213.39 l
				if (param.IndexOf('%') < 0)
				{
					// Operands containing a percent sign are skipped, so no segment is made and
					// the current point stays where it was.
					shape = ReadStraightLine(param);
				}
			}
			else if (command == CurveTo || command == CurveToCorner)
			{
				//Sample:66.27 204.89 85.52 184.96 105.61 105.61 c
				if(param.IndexOf('%') < 0)
				{
					shape = ReadBezierLine(param);
				}
			}
			else if (command == CurveToV || command == CurveToVCorner || command == CurveToY || command == CurveToYCorner)
			{
				if( param.IndexOf('%') < 0 )
				{
					// These forms give only four numbers and take one cubic control point from
					// elsewhere; they are rebuilt into the six-number form that ReadBezierLine
					// expects.
					string[] curveParams = param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries);
					// Any count other than four goes to ReadBezierTo3, whose own four-operand
					// check then logs an error and returns null.
					if (curveParams.Length != 4)
					{
						shape = ReadBezierTo3(param);
					}
					else if (command == CurveToV || command == CurveToVCorner)
					{
						// The V form repeats the current point as the first control point. With
						// current point (0,0) and operands "1 2 3 4", the control points become
						// (0,0), (0,0), (1,2), (3,4). The "R" format writes the floats so they
						// parse back to the same values.
						shape = ReadBezierLine(mPreviousPoint.X.ToString("R", CultureInfo.InvariantCulture) + CharBlank + mPreviousPoint.Y.ToString("R", CultureInfo.InvariantCulture) + CharBlank + param);
					}
					else
					{
						// The Y form repeats the end point as the second control point: operands
						// "1 2 3 4" from (0,0) give (0,0), (1,2), (3,4), (3,4).
						shape = ReadBezierLine(param + CharBlank + curveParams[2] + CharBlank + curveParams[3]);
					}
				}
			}
			else if (command == MoveTo)
			{
				//Sample: 66.27 204.89 m
				ReadMoveTo(param, shapeList, pathList, ref path, layer, isCompoundPath, ref isClosePath, isSolid);
				// A fill flag applies only to the path that this move-to has just emitted;
				// ReadMoveTo clears the closed flag itself.
				isSolid = false;
			}
			else if (command == CompoundPathStart)
			{
				// Until CompoundPathEnd, paths emitted by move-to go into pathList instead of
				// straight into the layer.
				isCompoundPath = true;
			}
			else if (command == CompoundPathEnd)
			{
				// Emits the pending segments as the last member, wraps all collected paths into
				// one group on the layer, and clears the compound and closed flags.
				ConvertClipPathShapeDatas(shapeList, pathList, ref group, path, layer, ref isCompoundPath, ref isClosePath, isSolid);
				isSolid = false;
			}
			else if (command == ClosedFillPaint)
			{
				// Only the two fill-only operators set the solid flag; the fill-and-stroke and
				// stroke operators change only the closed flag.
				isSolid = true;
				isClosePath = true;
			}
			else if (command == FillPaint)
			{
				isClosePath = false;
				isSolid = true;
			}
			else if (command == ClosedStrokePaint)
			{
				isClosePath = true;
			}
			else if (command == StrokePaint)
			{
				isClosePath = false;
			}
			else if (command == ClosedFillStrokePaint)
			{
				isClosePath = true;
			}
			else if (command == FillStrokePaint)
			{
				isClosePath = false;
			}
			else if (command == ClosedNoPaint)
			{
				isClosePath = true;
			}
			else if (command == NoPaint)
			{
				isClosePath = false;
			}
			else if (command == TextBlockStart)
			{
				vShapeList = ReadTextBlock(param);
			}
			else if (command == UnsupportedCommand1
			      || command == UnsupportedCommand2
			      || command == UnsupportedCommand3)
			{
				// Because the name is added only while the count is not 1, it is recorded once
				// however many unsupported operators appear.
				if (mUnsupportedList.Count != 1)
				{
					mUnsupportedList.Add(UnsupportedShapeName);
				}
			}

			if (shape != null)
			{
				// The segment joins the pending path; the shared shape variable is cleared so the
				// next operator starts from null.
				shapeList.Add(shape);

				//処理を共通化したいので，shapeはnullにしておく．
				shape = null;
			} //if

			// Text shapes go straight onto the layer, outside the path being built.
			if (vShapeList.Count > 0)
			{
				foreach(IxtadorShape gShape in vShapeList)
				{
					layer.ShapeList.Add(gShape);
				}
				vShapeList.Clear();
			}
		} //while
	
		// If the data section ends, ends reading a file.
		if (shapeList.Count > 0)
		{
			// Whatever segments are still pending when the loop ends, by LayerEnd, end of stream
			// or cancellation, become the layer's last path.
			ConvertPathShapeDatas(shapeList, path, isClosePath, isSolid);
			layer.ShapeList.Add(path);
		}
	}

	/// <summary>
	/// Yields a line of the file.
	/// </summary>
	/// <returns>
	/// AI file contents.
	/// </returns>
	private string ReadLine()
	{
		string strFileLine = string.Empty;

		try
		{
			// Returns null at end of stream; the callers treat null as the end of their section.
			strFileLine = mStreamReader.ReadLine();
			_lineCount++;
		}
		catch(IOException exception)
		{
			// Only IOException is wrapped, into a FileReadingException that keeps the original
			// message.
			throw new FileReadingException(exception.Message);
		}

		return strFileLine;
	}

	/// <summary>
	/// Reads the straight line information.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <returns>The straight line.</returns>
	private IxtadorLine ReadStraightLine(string param)
	{
		char[] charArray = { CharBlank };
		System.Collections.Generic.List<string>    paramList  = new System.Collections.Generic.List<string>();
		IxtadorLine              shapeData  = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);

		paramList.AddRange(param.Split(charArray, StringSplitOptions.RemoveEmptyEntries));

		//Gets start point.
		shapeData.StartPoint = mPreviousPoint.Clone();
		// Exactly two operands are required. Otherwise an error is logged, and the end point keeps
		// whatever value the factory gave it, which then also becomes the current point.
		if (paramList.Count == 2)
		{
			//Gets the end point.
			shapeData.EndPoint.X = ConvertInfoToFloat(paramList[0]);
			shapeData.EndPoint.Y = ConvertInfoToFloat(paramList[1]);
		}
		else
		{
			string messageText = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString14(), _lineCount);
			mErrorInformation.ErrorInformation.Add(messageText);
		}

		//Sets previous point.
		mPreviousPoint = shapeData.EndPoint;

		// The current point has already moved, so even a dropped line shifts where the next
		// segment starts.
		float deltaX = shapeData.EndPoint.X - shapeData.StartPoint.X;
		float deltaY = shapeData.EndPoint.Y - shapeData.StartPoint.Y;

		//Ignores lines that are too short.
		if (deltaX * deltaX <= MinimumLength
		 && deltaY * deltaY <= MinimumLength)
		{
			// Example: a line from (0,0) to (0.00001,0) has deltaX squared 1e-10, which is not
			// above MinimumLength, so it is discarded.
			shapeData = null;
		}

		return shapeData;
	}

	/// <summary>
	/// Reads the Bezier shape data.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <returns>The Bezier shape.</returns>
	private IxtadorBezierPath ReadBezierLine(string param)
	{
		System.Collections.Generic.List<string>    paramList     = new System.Collections.Generic.List<string>();
		IxtadorBezierPath        cutShape      = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);

		paramList.AddRange(param.Split(new char[] { CharBlank } , StringSplitOptions.RemoveEmptyEntries));

		// The current point is the first of the four cubic control points.
		cutShape.ControlPoints.Add(mPreviousPoint.Clone());

		// Needs exactly three operand pairs; on failure the current point is left unchanged and
		// null is returned.
		if(paramList.Count == 6)
		{
			cutShape.ControlPoints.Add(new IxtadorPoint( ConvertInfoToFloat(paramList[0]), ConvertInfoToFloat(paramList[1])));
			cutShape.ControlPoints.Add(new IxtadorPoint( ConvertInfoToFloat(paramList[2]), ConvertInfoToFloat(paramList[3])));
			cutShape.ControlPoints.Add(new IxtadorPoint( ConvertInfoToFloat(paramList[4]), ConvertInfoToFloat(paramList[5])));

			//Update the last point received.
			mPreviousPoint = cutShape.ControlPoints[cutShape.ControlPoints.Count - 1];

			// The current point has already moved to the curve's end, even if CheckZeroArea drops
			// the curve.
			cutShape = CheckZeroArea(cutShape);
		}
		else
		{
			string messageText = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString06(), _lineCount);
			mErrorInformation.ErrorInformation.Add(messageText);
			cutShape = null;
		}

		return cutShape;
	}

	/// <summary>
	/// Reads the Bezier shape data given by a quadratic curve.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <returns>The Bezier shape.</returns>
	private IxtadorBezierPath ReadBezierTo3(string param)
	{
		IxtadorBezierPath cutShape = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);
		System.Collections.Generic.List<string>    paramList  = new System.Collections.Generic.List<string>();

		paramList.AddRange(param.Split(new char[] { CharBlank } , StringSplitOptions.RemoveEmptyEntries));

		//奇数番目は始点情報として保持しておく
		cutShape.ControlPoints.Add(mPreviousPoint.Clone());

		// The four numbers are the quadratic control point and the end point; the start is the
		// current point.
		if(paramList.Count == 4)
		{
			IxtadorPoint outPutPoint1 = new IxtadorPoint();
			IxtadorPoint outPutPoint2 = new IxtadorPoint();
			IxtadorPoint controlPoint1 = new IxtadorPoint(ConvertInfoToFloat(paramList[0]) , ConvertInfoToFloat(paramList[1]));
			IxtadorPoint controlPoint2 = new IxtadorPoint(ConvertInfoToFloat(paramList[2]) , ConvertInfoToFloat(paramList[3]));

			// The utility writes the two cubic control points into outPutPoint1 and outPutPoint2,
			// which are then stored with the original end point.
			FileConversionUtil.ConvertQuadraticToCubicBezier(cutShape.ControlPoints[0] , 
			                                                 controlPoint1 , 
			                                                 controlPoint2 , 
			                                                 outPutPoint1, 
			                                                 outPutPoint2);
			cutShape.ControlPoints.Add(outPutPoint1);
			cutShape.ControlPoints.Add(outPutPoint2);
			cutShape.ControlPoints.Add(controlPoint2);

			//Update the last point received.
			mPreviousPoint = controlPoint2.Clone();

			// As with cubic curves, the current point has already moved even if the curve is
			// dropped.
			cutShape = CheckZeroArea(cutShape);
		}
		else
		{
			string messageText = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString16(), _lineCount);
			mErrorInformation.ErrorInformation.Add(messageText);
			cutShape = null;
		}

		return cutShape;
	}

	/// <summary>
	/// Reads a text block.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <returns>The text shapes.</returns>
	private System.Collections.Generic.IList<IxtadorShape> ReadTextBlock(string param)
	{
		System.Collections.Generic.List<string>    paramList  = new System.Collections.Generic.List<string>();
		System.Collections.Generic.IList<IxtadorShape> shapeList  = new System.Collections.Generic.List<IxtadorShape>();

		paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));

		// A text block with no operands yields no shapes and consumes none of the block's lines.
		if (paramList.Count == 0)
		{
			return shapeList;
		}

		// The first operand picks the reader, and that reader consumes lines up to TextBlockEnd;
		// for any other code the block's lines are not consumed here, and ReadDataSet reads them
		// as ordinary operator lines.
		if (paramList[0] == TypeCode0)
		{
			shapeList = ReadPointText();
		}
		else if (paramList[0] == TypeCode1)
		{
			shapeList = ReadAreaText();
		}
		else if (paramList[0] == TypeCode2)
		{
			shapeList.Add(ReadPathText());
		}

		// The list may hold vertical groups followed by horizontal text shapes, in the order the
		// readers produced them.
		return shapeList;
	}

	/// <summary>
	/// Reads a point text.
	/// </summary>
	/// <returns>The text shapes.</returns>
	private System.Collections.Generic.IList<IxtadorShape> ReadPointText()
	{
		string command = string.Empty;
		string param = string.Empty;
		bool isExit = false;
		bool isLineEnd = false;
		int index;
		// shiftX and shiftY hold TextMove offsets not yet applied, pendingRise holds a size read
		// in the middle of a run for the next run, and lineStartX is the x that shiftX returns to
		// after each run.
		float shiftX = 0f;
		float shiftY = 0f;
		float pendingRise = 0f;
		float lineStartX = 0f;
		System.Collections.Generic.List<string> paramList = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<TextParameters> textList = new System.Collections.Generic.List<TextParameters>();
		System.Collections.Generic.List<IxtadorShape> shapeList = new System.Collections.Generic.List<IxtadorShape>();
		FontPropertyType font = new FontPropertyType();
		// Starting from the template carries over the font and position left by the previous text.
		TextParameters text = mPositionText.Duplicate();
		text.SetTextType(TextType.PointText);
		System.Collections.Generic.List<float> matrix = new System.Collections.Generic.List<float>();
		IxtadorPoint position;

		while (!isExit)
		{
			isExit = ReadTextCache(ref command, ref param);
			if (isExit)
			{
				break;
			}

			if (command == TextMove)
			{
				// Text moves in point text add up until a line end applies them.
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				if (paramList.Count == 2)
				{
					shiftX += ConvertInfoToFloat(paramList[0]);
					shiftY += ConvertInfoToFloat(paramList[1]);
				}
			}
			else if (command == TextMatrix)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				ReadTextMatrix(text, paramList, matrix);
			}
			else if (command == TextFont)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				// A font change after text has been collected ends the current run; the new font
				// and size then wait in font and pendingRise.
				isLineEnd = ReadFontSetting(text, ref font, ref pendingRise, paramList, ref shiftY);
			}
			else if (command == TextShow)
			{
				// The product of the two IndexOf results is positive when both substrings occur
				// past index 0, or when neither occurs (-1 × -1 = 1). The run is skipped when that
				// holds and TextShowAlt1 is absent, so a parameter containing none of the three
				// substrings is skipped.
				if (!(param.IndexOf(TextShowAlt2, StringComparison.Ordinal) * param.IndexOf(TextLineBreakCommand, StringComparison.Ordinal) > 0
				   && param.IndexOf(TextShowAlt1, StringComparison.Ordinal) < 0))
				{
					isLineEnd = ReadTextString(text, param, paramList, ref shiftY, ref shiftX, ref lineStartX);
				}
			}
			else if (command == TextShowAlt1 || command == TextShowAlt2)
			{
				// The string content runs from the second character to the last CloseParenthesis;
				// a result of 0 or -1 means there is no usable string.
				index = param.LastIndexOf(CloseParenthesis, StringComparison.OrdinalIgnoreCase);
				if (index > 0)
				{
					paramList.Add(param.Substring(1, index - 1));
					// Each escape mark is removed and the character after it kept; the loop stops
					// as soon as the next mark is at position 0 or absent, so a mark at the very
					// start stays.
					index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal);
					while (index > 0)
					{
						paramList[0] = paramList[0].Remove(index, 1);
						index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal);
					}
					text.SetText(text.GetText() + paramList[0]);
				}
			}
			else if (command == TextLineBreakCommand)
			{
				index = param.LastIndexOf(CloseParenthesis, StringComparison.OrdinalIgnoreCase);
				// Only a string equal to LineBreakText breaks the line. Vertical text applies the
				// pending x shift, since its lines advance along x; horizontal text applies the
				// pending y shift.
				if (index > 0 && param.Substring(1, index - 1) == LineBreakText)
				{
					if (text.GetTextType() == TextType.VerticalPointText)
					{
						text.GetOffset().X += shiftX;
						shiftX = 0f;
					}
					else
					{
						text.GetOffset().Y += shiftY;
						shiftY = 0f;
						lineStartX = 0f;
					}
					isLineEnd = true;
				}
			}
			else if (command == TextDirection)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				// A first operand equal to TypeCode1 turns the rest of this block into vertical
				// point text.
				if (paramList.Count > 0 && paramList[0] == TypeCode1)
				{
					text.SetTextType(TextType.VerticalPointText);
				}
			}
			else if (command == HorizontalScale)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				if (paramList.Count > 0)
				{
					// The operand is a percentage turned into a ratio: 50 gives 0.5 and 100 gives
					// 1.
					text.SetHorizontalScale(ConvertInfoToFloat(paramList[0]));
					text.SetHorizontalScale(text.GetHorizontalScale() != 100f ? text.GetHorizontalScale() / 100f : 1f);
				}
			}
			else if (command == TextRender)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				if (paramList.Count >= 2)
				{
					// The render mode is the second-to-last operand; values of 8 and above map to
					// one catch-all state. Convert.ToInt32 throws FormatException for a
					// non-integer token.
					int state = Convert.ToInt32(paramList[paramList.Count - 2], CultureInfo.InvariantCulture.NumberFormat);
					if (state < 8)
					{
						text.SetState((TextState)state);
					}
					else
					{
						text.SetState(TextState.UnhandledByLorderia);
					}
				}
			}

			// On a line end the run is finished: vertical text becomes a group at once and keeps
			// its offset for the next run, while horizontal runs wait in textList so
			// ConvertTextList can merge runs at the same height.
			if (isLineEnd)
			{
				// Marker replacement and escape decoding happen only here, once the run is
				// complete, because a code can span several string operators.
				PreprocessBeforeDispText(text);
				if (text.GetTextType() == TextType.VerticalPointText)
				{
					shapeList.Add(ConvertVerticalText(text));
					position = text.GetOffset().Clone();
					text = mPositionText.Duplicate();
					text.SetOffset(position);
					text.SetTextType(TextType.VerticalPointText);
				}
				else
				{
					// Empty horizontal runs are dropped.
					if (text != null && !string.IsNullOrEmpty(text.GetText()))
					{
						textList.Add(text);
					}
					position = text.GetOffset().Clone();
					text = mPositionText.Duplicate();
				}

				// font only gets a file name once ReadFontSetting has held a font back, and it is
				// never cleared within this block, so from then on every later run takes that font
				// and the previous run's position.
				if (!string.IsNullOrEmpty(font.FileName))
				{
					text.SetFont(font);
					text.SetOffset(position);
				}

				// A size read in the middle of the finished run applies to the run that starts
				// now.
				if (pendingRise != 0f)
				{
					text.SetRise(pendingRise);
					pendingRise = 0f;
				}

				// shiftX returns to the line start for the next run.
				shiftX = lineStartX;
				isLineEnd = false;
			}

			paramList.Clear();
		}

		// Text still open when the block ends is finished the same way as at a line end.
		if (!string.IsNullOrEmpty(text.GetText()))
		{
			PreprocessBeforeDispText(text);
			if (text.GetTextType() == TextType.VerticalPointText)
			{
				shapeList.Add(ConvertVerticalText(text));
			}
			else if (text != null && !string.IsNullOrEmpty(text.GetText()))
			{
				textList.Add(text);
			}
		}

		// Horizontal runs are converted last, so their shapes follow any vertical groups in the
		// result.
		shapeList.AddRange(ConvertTextList(textList));
		return shapeList;
	}

	/// <summary>
	/// Reads an area text.
	/// </summary>
	/// <returns>The text shapes.</returns>
	private System.Collections.Generic.IList<IxtadorShape> ReadAreaText()
	{
		string command = string.Empty;
		string param = string.Empty;
		bool isExit = false;
		bool isLineEnd = false;
		bool isNewLine = false;
		int index;
		// In area text, shiftX is the x shift the next run starts with, shiftY is replaced by each
		// move rather than accumulated, and lineAdvance is the x step applied when a move ends a
		// line.
		float shiftX = 0f;
		float shiftY = 0f;
		float pendingRise = 0f;
		float lineAdvance = 0f;
		System.Collections.Generic.List<string> paramList = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<TextParameters> textList = new System.Collections.Generic.List<TextParameters>();
		System.Collections.Generic.List<IxtadorShape> shapeList = new System.Collections.Generic.List<IxtadorShape>();
		FontPropertyType font = new FontPropertyType();
		TextParameters text = mPositionText.Duplicate();
		text.SetTextType(TextType.AreaText);
		System.Collections.Generic.List<float> matrix = new System.Collections.Generic.List<float>();

		while (!isExit)
		{
			isExit = ReadTextCache(ref command, ref param);
			if (isExit)
			{
				break;
			}

			TextParameters backupText;

			if (command == TextMove)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				// Needs at least two operands; any extra operands are ignored.
				if (paramList.Count > 1)
				{
					// A move after real text ends the run: the first operand becomes the line
					// advance and the pending y shift lands on the finished run.
					if (!string.IsNullOrEmpty(text.GetText()) && text.GetText() != SpaceText)
					{
						isLineEnd = true;
						isNewLine = true;
						lineAdvance = ConvertInfoToFloat(paramList[0]);
						text.GetOffset().Y += shiftY;
					}
					else
					{
						// A run holding only SpaceText is cleared instead of emitted, and the move
						// becomes the start x of the next run.
						if (text.GetText() == SpaceText)
						{
							text.SetText(string.Empty);
						}
						shiftX = ConvertInfoToFloat(paramList[0]);
						lineAdvance = 0f;
					}
					// The second operand always becomes the pending y shift, whichever branch ran.
					shiftY = ConvertInfoToFloat(paramList[1]);
				}
			}
			else if (command == TextMatrix)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				ReadTextMatrix(text, paramList, matrix);
			}
			else if (command == TextFont)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				isLineEnd = ReadFontSetting(text, ref font, ref pendingRise, paramList, ref shiftY);
			}
			else if (command == TextShow)
			{
				// The same product test as in ReadPointText decides whether the string is read at
				// all.
				index = param.LastIndexOf(CloseParenthesis, StringComparison.Ordinal);
				if (index > 0
				 && !(param.IndexOf(TextShowAlt2, StringComparison.Ordinal) * param.IndexOf(TextLineBreakCommand, StringComparison.Ordinal) > 0
				   && param.IndexOf(TextShowAlt1, StringComparison.Ordinal) < 0))
				{
					paramList.Add(param.Substring(1, index - 1));
					// A LineBreakText string ends the line only when the run already holds text,
					// so repeated breaks do not emit empty runs.
					if (paramList[0] == LineBreakText)
					{
						if (!string.IsNullOrEmpty(text.GetText()))
						{
							isLineEnd = true;
							isNewLine = true;
							text.GetOffset().Y += shiftY;
							shiftY = 0f;
						}
					}
					else
					{
						// An escape mark followed by 'r' is a line break: both characters are
						// removed and the line end is flagged. The whole string is still appended
						// before the flush, so several breaks inside one string still produce a
						// single run.
						index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal);
						while (index > 0)
						{
							paramList[0] = paramList[0].Remove(index, 1);
							if (paramList[0].Length > index && paramList[0].ToCharArray(index, 1)[0] == 'r')
							{
								isLineEnd = true;
								isNewLine = true;
								text.GetOffset().Y += shiftY;
								shiftY = 0f;
								lineAdvance = 0f;
								paramList[0] = paramList[0].Remove(index, 1);
							}
							index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal);
						}
						text.SetText(text.GetText() + paramList[0]);
					}
				}
			}
			else if (command == TextShowAlt2)
			{
				// Only TextShowAlt2 is handled here; area text treats TextShowAlt1 lines as
				// unknown and ignores them.
				index = param.LastIndexOf(CloseParenthesis, StringComparison.Ordinal);
				if (index > 0)
				{
					paramList.Add(param.Substring(1, index - 1));
					index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal);
					while (index > 0)
					{
						paramList[0] = paramList[0].Remove(index, 1);
						index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal);
					}
					text.SetText(text.GetText() + paramList[0]);
				}
			}
			else if (command == TextLineBreakCommand)
			{
				// The break is taken only when LineBreakText appears past the first character of
				// the raw parameter.
				if (param.IndexOf(LineBreakText, StringComparison.Ordinal) > 0)
				{
					text.GetOffset().Y += shiftY;
					shiftY = 0f;
					isNewLine = true;
					isLineEnd = true;
					lineAdvance = 0f;
				}
			}
			else if (command == TextDirection)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				if (paramList.Count > 0 && paramList[0] == TypeCode1)
				{
					text.SetTextType(TextType.VerticalAreaText);
				}
			}
			else if (command == HorizontalScale)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				if (paramList.Count > 0)
				{
					text.SetHorizontalScale(ConvertInfoToFloat(paramList[0]));
					text.SetHorizontalScale(text.GetHorizontalScale() != 100f ? text.GetHorizontalScale() / 100f : 1f);
				}
			}

			if (isLineEnd)
			{
				PreprocessBeforeDispText(text);
				// The pending x shift is added before the copy is taken, so the next run starts
				// from the shifted, untransformed position.
				text.GetOffset().X += shiftX;
				backupText = text.Duplicate();
				if (matrix.Count >= 6)
				{
					// The stored matrix has been normalised by ReadTextMatrix, so its first four
					// entries carry only rotation and shear, while its last two still hold the raw
					// translation.
					text.GetOffset().Transform(matrix[0], matrix[2], matrix[1], matrix[3], matrix[4], matrix[5]);
				}
				if (text.GetTextType() == TextType.VerticalAreaText)
				{
					shapeList.Add(ConvertVerticalText(text));
				}
				else if (text != null)
				{
					textList.Add(text);
				}

				// The next run continues from the backup, with empty text and the position from
				// before the transform.
				text = backupText;
				text.SetText(string.Empty);
				shiftX += lineAdvance;
				// A font waiting from ReadFontSetting takes effect; otherwise the previous run's
				// font is cloned.
				if (!string.IsNullOrEmpty(font.FileName))
				{
					text.SetFont(font);
				}
				else
				{
					text.SetFont(backupText.GetFont().Clone());
				}

				if (pendingRise != 0f)
				{
					text.SetRise(pendingRise);
					pendingRise = 0f;
				}

				// At a new line the x moves by the advance taken from the move operator, and the
				// accumulated shift restarts at zero.
				if (isNewLine)
				{
					text.GetOffset().X += lineAdvance;
					isNewLine = false;
					shiftX = 0f;
				}

				lineAdvance = 0f;
				isLineEnd = false;
			}

			paramList.Clear();
		}

		// Vertical groups were added as they were completed; the horizontal runs are converted
		// together at the end.
		shapeList.AddRange(ConvertTextList(textList));
		return shapeList;
	}

	/// <summary>
	/// Reads a path text.
	/// </summary>
	/// <returns>The text group.</returns>
	private IxtadorGroup ReadPathText()
	{
		string command = string.Empty;
		string param = string.Empty;
		bool isExit = false;
		int index;
		IxtadorText text;
		System.Collections.Generic.List<string> paramList = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<IxtadorShape> shapeList = new System.Collections.Generic.List<IxtadorShape>();
		// Path text emits one shape for each shown string instead of merging runs.
		TextParameters textParameters = mPositionText.Duplicate();
		textParameters.SetTextType(TextType.PathText);
		System.Collections.Generic.List<float> matrix = new System.Collections.Generic.List<float>();
		IxtadorGroup group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);

		while (!isExit)
		{
			isExit = ReadTextCache(ref command, ref param);
			if (isExit)
			{
				break;
			}

			// Path text reads its position and transform from PathTextMatrix; TextMatrix lines are
			// ignored here.
			if (command == PathTextMatrix)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				ReadTextMatrix(textParameters, paramList, matrix);
			}
			else if (command == TextShow)
			{
				index = param.LastIndexOf(CloseParenthesis, StringComparison.OrdinalIgnoreCase);
				if (index > 0
				 && !(param.IndexOf(TextShowAlt2, StringComparison.Ordinal) * param.IndexOf(TextLineBreakCommand, StringComparison.Ordinal) > 0
				   && param.IndexOf(TextShowAlt1, StringComparison.Ordinal) < 0))
				{
					paramList.Add(param.Substring(1, index - 1));
					index = paramList[0].IndexOf(EscapeMark, StringComparison.OrdinalIgnoreCase);
					// Unlike the other readers, this loop uses >= 0, so every escape mark is
					// removed, including one at the start of the string.
					while (index >= 0)
					{
						paramList[0] = paramList[0].Remove(index, 1);
						index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal);
					}
					textParameters.SetText(paramList[0]);
					PreprocessBeforeDispText(textParameters);

					// After each shape the parameters restart from mPositionText, which the
					// conversion has just set from this run, so the next string inherits its font
					// and offset.
					if (textParameters.GetTextType() == TextType.VerticalPathText)
					{
						shapeList.Add(ConvertVerticalText(textParameters));
						textParameters = mPositionText.Duplicate();
						textParameters.SetTextType(TextType.VerticalPathText);
					}
					else
					{
						text = ConvertNormalText(textParameters);
						if (text != null)
						{
							shapeList.Add(text);
						}
						textParameters = mPositionText.Duplicate();
						textParameters.SetTextType(TextType.PathText);
					}
				}
			}
			else if (command == TextFont)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				// The first two characters of the font operand are dropped before it is used as a
				// PSName, and the second operand becomes the size stored as rise.
				if (paramList.Count > 1 && paramList[0].Length >= 2)
				{
					paramList[0] = paramList[0].Remove(0, 2);
					SetFontNameFromDpsName(paramList[0], textParameters);
					textParameters.SetRise(ConvertInfoToFloat(paramList[1]));
				}
			}
			else if (command == HorizontalScale)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				if (paramList.Count > 0)
				{
					textParameters.SetHorizontalScale(ConvertInfoToFloat(paramList[0]));
					textParameters.SetHorizontalScale(textParameters.GetHorizontalScale() != 100f ? textParameters.GetHorizontalScale() / 100f : 1f);
				}
			}
			else if (command == TextDirection)
			{
				paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));
				if (paramList.Count > 0 && paramList[0] == TypeCode1)
				{
					textParameters.SetTextType(TextType.VerticalPathText);
				}
			}

			paramList.Clear();
		}

		// The group is returned even when empty.
		group.AddShapes(shapeList);
		return group;
	}
	#endregion

	#region Internal converting functions.

	/// <summary>
	/// Converts a string to an integer.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <param name="result">The converted value.</param>
	/// <returns>True if the conversion succeeded.</returns>
	private static bool ConvertStringToInt(string param, ref int result)
	{
		bool isSuccess = true;
		int value;

		// int.TryParse without a format provider uses the current culture; on failure result is
		// left unchanged.
		if (int.TryParse(param, out value))
		{
			result = value;
		}
		else
		{
			isSuccess = false;
		}

		return isSuccess;
	}

	/// <summary>
	/// Reads the file version and stops reading if it is not supported.
	/// </summary>
	/// <param name="version">The file version.</param>
	private void ReadFileVersion(string version)
	{
		// The version string was built from digits and dots only, and is parsed with the invariant
		// culture.
		float fileVersion = Convert.ToSingle(version, CultureInfo.InvariantCulture);

		// Versions below 5, and exactly 88, are rejected: "3.2" and "88" stop reading, while
		// "10.0" is accepted.
		if (fileVersion < 5d || fileVersion == 88f)
		{
			UnsupportedVersionEventArgs versionArgs = new UnsupportedVersionEventArgs();
			System.Collections.Generic.List<string> supportedVersions = new System.Collections.Generic.List<string>();
			supportedVersions.Add(SupportedVersion1);
			supportedVersions.Add(SupportedVersion2);
			supportedVersions.Add(SupportedVersion3);
			versionArgs.SupportedVersions = supportedVersions;
			versionArgs.FileVersion = version;
			versionArgs.SetCanContinueReading(false);

			if (NotificationRequesting != null)
			{
				NotificationRequesting(this, versionArgs);
			}

			// The terminate state is set before throwing, so a caller that catches the exception
			// can still see that reading stopped.
			SetTerminateReading(true);

			string message = string.Format(CultureInfo.InvariantCulture.NumberFormat, ResourceStrings.GetString21(), version);
			// The exception leaves ReadHeaderInformation and ReadFile, so shape reading never
			// starts.
			throw new FileReadingException(message);
		}

		// Stored only for accepted versions.
		mFileInformation.FileVersion = version;
	}

	/// <summary>
	/// Converts a string to a float.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <returns>The converted value, or 0 if it could not be converted.</returns>
	private static float ConvertInfoToFloat(string param)
	{
		float value = 0f;

		// Uses the invariant culture with NumberStyles.Float, so "1e3" gives 1000, while "1,5" and
		// "abc" fail and give 0.
		if (float.TryParse(param, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			return value;
		}

		return value;
	}

	/// <summary>
	/// Sets the unit of the file.
	/// </summary>
	/// <param name="param">Reading information.</param>
	private void SetFileUnit(string param)
	{
		Unit unit = default(Unit);

		// Three codes map to built-in unit types and two to Custom units with factors 72 and 6;
		// any other value gets a Custom unit with factor 1.
		if (param == TypeCode0)
		{
			unit.UnitType = UnitType.Inch;
		}
		else if (param == TypeCode1)
		{
			unit.UnitType = UnitType.Millimeter;
		}
		else if (param == TypeCode2)
		{
			unit = new Unit(UnitType.Custom, 72f, PointUnitName);
		}
		else if (param == TypeCode3)
		{
			unit = new Unit(UnitType.Custom, 6f, PicaUnitName);
		}
		else if (param == TypeCode4)
		{
			unit.UnitType = UnitType.Centimeter;
		}
		else
		{
			unit = new Unit(UnitType.Custom, 1f, DefaultUnitName);
		}

		// The file information and the document receive the same unit, so SetDocument must have
		// been called before the header is read.
		mFileInformation.UnitOfFile = unit;
		mDocument.Units = unit;
	}

	/// <summary>
	/// Reads the layer name.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <param name="targetLayer">Layer information.</param>
	private static void SetLayerName(string param, IxtadorLayer targetLayer)
	{
		// The name is taken to start after the first character and end before the last ')':
		// "(Base) " gives "Base". With no ')', or one at index 0, the name is left unchanged.
		int lastIndexValue = param.LastIndexOf(')');
		if(lastIndexValue > 0)
		{
			param = param.Substring(1, lastIndexValue - 1);
			targetLayer.LayerName = param.Trim();
		}
	}

	/// <summary>
	/// Sets the file description.
	/// </summary>
	/// <param name="param">Reading information.</param>
	private void SetFileDescription(string param)
	{
		param = param.Trim();

		// The text between the first '(' and the next ')' wins; without a ')' the text from '(' to
		// the end, including '(', is kept; with no '(' the whole trimmed value is used.
		int startIndex = param.IndexOf('(');
		if (startIndex != -1)
		{
			int endIndex = param.IndexOf(')', startIndex);
			if (endIndex != -1)
			{
				mFileInformation.FileDescription = param.Substring(startIndex + 1, endIndex - startIndex - 1);
				return;
			}

			mFileInformation.FileDescription = param.Substring(startIndex);
			return;
		}

		mFileInformation.FileDescription = param;
	}

	/// <summary>
	/// Sets the layer option.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <param name="targetLayer">Layer information.</param>
	private static void SetLayerOption(string param, IxtadorLayer targetLayer)
	{
		// Only the first and third operands are read, and each flag is added when its value is 0,
		// so "0 1 0" makes the layer visible and printable. Flags are only set here, never
		// cleared, and a non-integer operand makes Convert.ToInt32 throw FormatException.
		System.Collections.Generic.List<string> paramList = new System.Collections.Generic.List<string>();
		paramList.AddRange(param.Split(new char[] { CharBlank }, StringSplitOptions.RemoveEmptyEntries));

		int nValue;
		if (paramList.Count > 0)
		{
			nValue = Convert.ToInt32(paramList[0] , CultureInfo.InvariantCulture.NumberFormat);
			if (nValue == 0)
			{
				targetLayer.LayerFlag = targetLayer.LayerFlag | IxtadorLayerFlags.FlagVisible;
			}
		}

		if (paramList.Count > 2)
		{
			nValue = Convert.ToInt32(paramList[2], CultureInfo.InvariantCulture.NumberFormat);
			if (nValue == 0)
			{
				targetLayer.LayerFlag = targetLayer.LayerFlag | IxtadorLayerFlags.FlagPrintable;
			}
		}
	}

	/// <summary>
	/// Outputs the current path and starts a new one at the given point.
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <param name="shapeList">Shape list.</param>
	/// <param name="pathList">Path list of the compound path.</param>
	/// <param name="path">Path data.</param>
	/// <param name="targetLayer">Layer information.</param>
	/// <param name="isCompoundPath">Whether a compound path is being read.</param>
	/// <param name="isClosePath">Check whether or not it is a closed path.</param>
	/// <param name="isSolid">Check whether or not it is a solid path.</param>
	private void ReadMoveTo(
		string param,
		System.Collections.Generic.IList<IxtadorShape> shapeList,
		System.Collections.Generic.IList<IxtadorPath> pathList,
		ref IxtadorPath path,
		IxtadorLayer targetLayer,
		bool isCompoundPath,
		ref bool isClosePath,
		bool isSolid)
	{
		System.Collections.Generic.List<string> paramList = new System.Collections.Generic.List<string>();

		// A move-to first ends the previous subpath: its segments become a path, which goes to the
		// compound list while a compound path is open, and onto the layer otherwise.
		if (shapeList.Count > 0)
		{
			ConvertPathShapeDatas(shapeList, path, isClosePath, isSolid);

			if (isCompoundPath)
			{
				pathList.Add(path);
			}
			else
			{
				targetLayer.ShapeList.Add(path);
			}

			shapeList.Clear();
		}

		// Operands containing a percent sign leave both the current point and the path variable as
		// they are.
		if (param.IndexOf('%') < 0)
		{
			paramList.AddRange(param.Split(new char[] { CharBlank } , StringSplitOptions.RemoveEmptyEntries));
			// Exactly two numbers are required; otherwise an error is logged and the new path
			// starts at the old current point.
			if(paramList.Count == 2)
			{
				mPreviousPoint = new IxtadorPoint( ConvertInfoToFloat(paramList[0]) , ConvertInfoToFloat(paramList[1]));
			}
			else
			{
				string MessageStr = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString15(), _lineCount);
				mErrorInformation.ErrorInformation.Add(MessageStr);
			}
			// The new path records its start point separately, because its first segment is only
			// added later.
			path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
			path.StartPointOfPath = mPreviousPoint.Clone();
		}

		// Closure is set by paint operators that come after the segments, so each new subpath
		// starts open.
		isClosePath = false;
	}

	/// <summary>
	/// Converts the path shape data.
	/// </summary>
	/// <param name="shapeList">Shape list.</param>
	/// <param name="path">Path data.</param>
	/// <param name="isClosePath">Check whether or not it is a closed path.</param>
	/// <param name="isSolid">Check whether or not it is a solid path.</param>
	private static void ConvertPathShapeDatas(System.Collections.Generic.IList<IxtadorShape> shapeList, IxtadorPath path, bool isClosePath, bool isSolid)
	{
		// Consecutive straight lines are merged into one polyline, and each Bezier becomes its own
		// subpath, keeping the segments' order.
		bool isPolyline = false;
		IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

		IxtadorLine straightLine = new IxtadorLine();

		// straightLine always refers to the latest line met, so its end point can close the
		// current polyline run.
		for(int counter = 0; counter < shapeList.Count; counter++)
		{
			switch (shapeList[counter].ShapeType)
			{
				case IxtadorShapeType.Line:
					{
						straightLine = (IxtadorLine)shapeList[counter];

						if (!isPolyline)
						{
							isPolyline = true;
						}

						// Each line adds only its start point; the end point is added when the run
						// ends. Example: lines A→B and B→C followed by a curve C→D give polyline
						// A, B, C and then a Bezier subpath.
						polyline.Vertices.Add(straightLine.StartPoint);
						break;
					}

				case IxtadorShapeType.Bezier:
					{
						IxtadorBezierPath cutShape = (IxtadorBezierPath)shapeList[counter];

						// The curve ends the line run, so the last line's end point is added and
						// the polyline stored before the curve.
						if (isPolyline)
						{
							polyline.Vertices.Add(straightLine.EndPoint);
							path.SubpathList.Add(new PolylineSubpath(polyline));
							polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
							isPolyline = false;
						}

						path.SubpathList.Add(new BezierSubpath(cutShape));
						break;
					}
			}
		}

		// A run still open at the end is finished here.
		if (polyline.Vertices.Count > 0)
		{
			// For open paths the last end point is added. For closed paths it is left out, since
			// Closed joins back to the start: a triangle A→B, B→C, C→A keeps vertices A, B, C.
			if(!isClosePath)
			{
				polyline.Vertices.Add(straightLine.EndPoint);
			}
			else if (shapeList.Count == 1 && shapeList[0].ShapeType == IxtadorShapeType.Line)
			{
				// A closed path made of a single line still needs both points, or the polyline
				// would have one vertex and be dropped.
				polyline.Vertices.Add(straightLine.EndPoint);
			}

			// Polylines with one vertex are not stored.
			if(polyline.Vertices.Count > 1)
			{
				path.SubpathList.Add(new PolylineSubpath(polyline));
			}
		}

		if(isClosePath)
		{
			path.Closed = true;
		}

		// The solid flag replaces the factory's default flags with stroke plus solid; paths
		// without it keep the defaults.
		if (isSolid)
		{
			path.ShapeFlag = IxtadorShapeFlags.FlagStroke | IxtadorShapeFlags.FlagSolid;
		}
	}

	/// <summary>
	/// Closes the path list.
	/// </summary>
	/// <param name="pathList">The closed path list.</param>
	private static IxtadorGroup ConvertPathListToGroupData(System.Collections.Generic.IList<IxtadorPath> pathList)
	{
		// Paths keep the order in which they were collected.
		IxtadorGroup group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);

		for (int counter = 0; counter < pathList.Count; counter++)
		{
			group.ShapeList.Add(pathList[counter]);
		}

		return group;
	}

	/// <summary>
	/// Converts the compound path shape data.
	/// </summary>
	/// <param name="shapeList">Shape list.</param>
	/// <param name="pathList">Path list of the compound path.</param>
	/// <param name="group">Group data.</param>
	/// <param name="path">Path data.</param>
	/// <param name="targetLayer">Layer information.</param>
	/// <param name="isCompoundPath">Whether a compound path is being read.</param>
	/// <param name="isClosePath">Check whether or not it is a closed path.</param>
	/// <param name="isSolid">Check whether or not it is a solid path.</param>
	private static void ConvertClipPathShapeDatas(
		System.Collections.Generic.IList<IxtadorShape> shapeList,
		System.Collections.Generic.IList<IxtadorPath> pathList,
		ref IxtadorGroup group,
		IxtadorPath path,
		IxtadorLayer targetLayer,
		ref bool isCompoundPath,
		ref bool isClosePath,
		bool isSolid)
	{
		// Clears the compound state first, so the flags are reset even when there is nothing to
		// group.
		isCompoundPath = false;

		// Pending segments form the compound path's last member.
		if (shapeList.Count > 0)
		{
			ConvertPathShapeDatas(shapeList, path, isClosePath, isSolid);
			pathList.Add(path);
			shapeList.Clear();
		}

		if (pathList.Count > 0)
		{
			// group is replaced only when at least one path was collected.
			group = ConvertPathListToGroupData(pathList);

			// Compound groups get only the solid flag, while their member paths got stroke plus
			// solid from ConvertPathShapeDatas.
			if (isSolid)
			{
				group.ShapeFlag = IxtadorShapeFlags.FlagSolid;
			}

			targetLayer.ShapeList.Add(group);
			pathList.Clear();
		}

		// The next path starts open.
		isClosePath = false;
	}

	#region Text

	/// <summary>
	/// Font settings.
	/// </summary>
	/// <param name="target">Drawing target.</param>
	/// <param name="task">Drawing task.</param>
	private static void SetPositionFromPoint(TextParameters task, IxtadorText target)
	{
		// The text's location is its offset moved up by one line height: offset (10,20) with
		// height 12 gives (10,32).
		IxtadorPoint point = task.GetOffset().Clone(); 
		float lineHeight = GetTextLineHeight(task);

		point.Y += lineHeight;
		target.SetLocation(point);
	}

	/// <summary>
	/// Obtain the height of the text
	/// </summary>
	/// <param name="param">Reading information.</param>
	/// <returns>Text height.</returns>
	private static float GetTextLineHeight(TextParameters param)
	{
		float fullLineHeight;
		float ascent;
		float descent;
		float emHeight;
		Font drawFont = null;

		try
		{
			FontPropertyType fp = param.GetFont();
			// The font is created only to reach its family's design metrics, which do not depend
			// on the size; the Font constructor rejects a size of zero or less.
			drawFont = new Font(fp.FaceName, param.GetRise());

			//Obtain the basic metric information in units of em.
			ascent = drawFont.FontFamily.GetCellAscent(param.GetFont().Style);
			descent = drawFont.FontFamily.GetCellDescent(param.GetFont().Style);
			emHeight = drawFont.FontFamily.GetEmHeight(param.GetFont().Style);

			//Conversion of actual width
			ascent = ascent / emHeight * param.GetLineWidth();
			// Design units are scaled by line width over em height. Ascent 1854, descent 434, em
			// 2048 and line width 12 give about 10.86 and 2.54, so the height is 10.86 + 5/3 ×
			// 2.54 ≈ 15.1.
			descent = descent / emHeight * param.GetLineWidth();

			// Adjusts the value in consideration of characters containing lower parts and <ascent> overlap.
			fullLineHeight = ascent + 5 / 3f * descent;
		}
		finally
		{
			// The font is disposed whatever happens in the measurement.
			drawFont.Dispose();
		}

		return fullLineHeight;
	}

	/// <summary>
	/// Sets text set to target shape.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	/// <param name="target">Text shape.</param>
	private static void SetText(System.Collections.Generic.IList<CharacterSetting> task, IxtadorText target)
	{
		// The characters are encoded as RTF, which becomes the shape's text.
		RtfGenerator     itemGenerator = new RtfGenerator();
		target.Text = itemGenerator.GenerateRtf(task);
	}

	/// <summary>
	/// Aggregates all of the information that has been processed up to that point, make it the data text, and output.
	/// </summary>
	/// <param name="textPropertyList">Text properties.</param>
	/// <returns>Text shapes.</returns>
	private System.Collections.Generic.IList<IxtadorShape> ConvertTextList(System.Collections.Generic.IList<TextParameters> textPropertyList)
	{
		System.Collections.Generic.List<IxtadorShape>           shapeList      = new System.Collections.Generic.List<IxtadorShape>();
		System.Collections.Generic.List<CharacterSetting>   textList       = new System.Collections.Generic.List<CharacterSetting>();
		System.Collections.Generic.List<TextParameters>     drawFontList      = new System.Collections.Generic.List<TextParameters>();

		IxtadorText              text;

		int                  cutPosition = 0;

		// Because a path text would be composed of multiple font information, character shows the transit in a path text.
		float                shiftWidth       = 0f;
		// isTextExists turns false when a run in the current chunk has no installed font; that
		// chunk is then deferred instead of rendered.
		bool                 isTextExists     = true;

		// Sentences are divided.
		for (int counter = 0; counter < textPropertyList.Count; counter++)
		{
			// cutPosition is the first run of the chunk being built, and its parameters place the
			// whole chunk when it is emitted.
			TextParameters task = textPropertyList[counter];
			// A change of y or of horizontal scale closes the chunk collected so far.
			if (counter > 0)
			{
				// Was divided or the font of Y coordinate has changed, generates a label shape.
				if (task.GetOffset().Y != textPropertyList[counter - 1].GetOffset().Y
				 || task.GetHorizontalScale() != textPropertyList[counter - 1].GetHorizontalScale())
				{
					//A character exists
					if (isTextExists)
					{
						// A chunk closed at the same height, because the scale changed, pushes the
						// following runs right by its rendered width; a new height starts the
						// shift at zero.
						text = CreateIxtadorText(textPropertyList[cutPosition], textList);
						cutPosition = counter;
						textList.Clear();
						drawFontList.Clear();
						shapeList.Add(text);
						if (task.GetOffset().Y == textPropertyList[counter - 1].GetOffset().Y)
						{
							IxtadorRectangle boundary = new IxtadorRectangle();
							if (text.Boundary(boundary))
							{
								shiftWidth += boundary.Width;
							}
						}
						else
						{
							shiftWidth = 0f;
						}
					}
					else
					{
						// A deferred chunk gets a placeholder shape and does not widen the shift;
						// the next chunk starts as renderable again.
						text = CreateIllegalProcessingText(textList, drawFontList);
						cutPosition = counter;
						drawFontList.Clear();
						textList.Clear();
						shapeList.Add(text);
						isTextExists = true;
					}
				} else
				{
					//When an immediately preceding character is a space, it is considered correction.
					TextParameters pretask = textPropertyList[counter - 1];
					// Runs at the same height and scale join the chunk. A previous run that starts
					// or ends with a blank adds the width of a space, but only when its font is
					// installed, since the width is measured through the text engine.
					if (!string.IsNullOrEmpty(pretask.GetText())
					 && (pretask.GetText()[0] == CharBlank || pretask.GetText()[pretask.GetText().Length - 1] == CharBlank))
					{
						FontPropertyType font = pretask.GetFont();
						if (font.FontAvailable)
						{
							shiftWidth = shiftWidth + ConvertSpaceTextWidth(pretask);
						}
					}
				}
			}

			//Get the height of the font, if the first time.
			FontPropertyType fontProperty = task.GetFont();
			// The mapped height is computed once per run, and only for installed fonts.
			if (fontProperty.FontAvailable && task.GetLineWidth() == 0f)
			{
				GetTextHeight(task);
			}
			//Create a character list after that
			CreateCharacterList(textList, task);

			// One run with an uninstalled font marks the whole chunk for deferral.
			if (textList.Count > 0)
			{
				if (!task.GetFont().FontAvailable)
				{
					isTextExists = false;
				}
			}

			// If it is not a space and the portion that is converted invalid font, shiftWidth is recorded in the X-coordinate.
			if (task.GetText() != SpaceText || !isTextExists)
			{
				//Position calculation.
				task.GetOffset().X = task.GetOffset().X + shiftWidth;
				// Each run's x is pushed by the accumulated shift; a lone SpaceText run is left
				// out unless the chunk is deferred.
				drawFontList.Add(task);
			}
		}

		//List the last composed of one write character list.
		if (textPropertyList.Count > 0)
		{
			// The last chunk is emitted the same way as the earlier ones.
			if (isTextExists)
			{
				text = CreateIxtadorText(textPropertyList[cutPosition], textList);
				shapeList.Add(text);
			}
			else
			{
				text = CreateIllegalProcessingText(textList, drawFontList);
				shapeList.Add(text);
			}

			//We have prepared a text property available for the next sentence reference.
			mPositionText = textPropertyList[textPropertyList.Count - 1].Duplicate();
			// The last run, reset, becomes the template for the next text block.
			mPositionText.Reset();
		}

		return shapeList;
	}

	/// <summary>
	/// Registers the text as unprocessed, so that it is laid out after all data has been read.
	/// </summary>
	/// <param name="textList">Text list.</param>
	/// <param name="drawTextList">The list of text contents.</param>
	/// <returns>Text shape.</returns>
	private IxtadorText CreateIllegalProcessingText(System.Collections.Generic.IList<CharacterSetting> textList, System.Collections.Generic.IList<TextParameters> drawTextList)
	{
		System.Collections.Generic.List<CharacterSetting> newTextList = new System.Collections.Generic.List<CharacterSetting>();
		System.Collections.Generic.List<TextParameters> newdrawTextList = new System.Collections.Generic.List<TextParameters>();

		// An empty text shape stands in for this text in the layer; OnAfterPostProcessedData
		// positions it later.
		IxtadorText text = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);

		foreach(CharacterSetting character in textList)
		{
			newTextList.Add(character.Clone());
		}

		// The characters are cloned, so later changes to the caller's list do not reach the queued
		// entry. The final height is marked as not yet known.
		UnprocessedText tornText = new UnprocessedText(text, newTextList)
			{
				FinalTextHeightAvailable = false
			};

		UnprocessedTextList.Add(tornText);

		for (int counter = 0; counter < drawTextList.Count; counter++)
		{
			newdrawTextList.Add(drawTextList[counter].Duplicate());
		}

		// Added at the same index as the UnprocessedText entry, keeping the two lists paired.
		mOutlinesList.Add(newdrawTextList);

		return text;
	}

	/// <summary>
	/// Font width value of the space character.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	/// <returns>Width of the space.</returns>
	private static float ConvertSpaceTextWidth(TextParameters task)
	{
		float width = 0f;
		float[] boundary = new float[12]; // Contour line buffer.
		IntPtr verticesHandle = IntPtr.Zero;
		TtfReturnType bkind = TtfReturnType.Bezier;

		// The engine is finished, reset to defaults and set to the run's face before the space
		// character is added; it is finished again afterwards.
		TextNativeMethods.FinishText();  //Text engine processing Initialization
		TextNativeMethods.SetDefaults(); // Set the basic settings of the text engine.
		TextNativeMethods.SetFontFace(task.GetFont().FaceName); //Set the font face font engine.
		TextNativeMethods.AppendCharacters(SpaceText); //Text engine to add a character code
		// Outlines of character index 0 are requested into the twelve-float boundary buffer, and
		// the native vertex data is released right away.
		TextNativeMethods.GetOutLines(0,             // Gets the contour line of the corresponding character from the text engine 
			                          bkind,
			                          ref verticesHandle,
			                          boundary);
		TextNativeMethods.DeleteTtfData(verticesHandle);
		TextNativeMethods.FinishText();

		// The width is element 8 of the boundary buffer divided by IntegerScale.
		width = boundary[8] / TextNativeMethods.IntegerScale;
		
		return width;
	}

	/// <summary>
	/// Set target text string.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	/// <param name="textList">Text list.</param>
	/// <returns>Text shape.</returns>
	private static IxtadorText CreateIxtadorText(TextParameters task, System.Collections.Generic.IList<CharacterSetting> textList)
	{
		IxtadorText              group = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);

		SetText(textList, group);

		SetTextEtc(task, group);

		return group;
	}

	/// <summary>
	/// Sets position, inclined angle, direction of text shape.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	/// <param name="target">Text shape.</param>
	private static void SetTextEtc(TextParameters task, IxtadorText target)
	{
		//Obtains a canvas.
		SetPositionFromPoint(task, target);

		// ScaleX comes from the horizontal scale ratio, 1 when unscaled.
		target.ScaleX = task.GetHorizontalScale();

		//Rotates to the text angle.
		target.Rotate(task.GetWordSpacing(), task.GetOffset());

		//The case of a mirrored text.
		if(task.GetIsFilled())
		{
			// IsFilled is set by ReadTextMatrix for mirrored matrices. After MirrorText has
			// flipped the shape, a text scale of -1 is turned into 1 so the flip is not applied
			// twice.
			MirrorText(target, task);
			if(task.GetTextScale() == -1f)
			{
				// This changes the shared parameters, so later uses of the same task see a scale
				// of 1.
				task.SetTextScale(1f);
			}
		}

		// Scaling happens around the offset, using the matrix scale: a matrix 2 0 0 2 gives
		// Scale(2, 2, offset).
		if(task.GetFontSize() != 1f || task.GetTextScale() != 1f)
		{
			target.Scale(task.GetFontSize(), task.GetTextScale(), task.GetOffset());
		}
	}

	/// <summary>
	/// Sets position and inclined angle of text shape.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	/// <returns>Text shape.</returns>
	private IxtadorText ConvertNormalText(TextParameters task)
	{
		System.Collections.Generic.List<CharacterSetting>    textList      = new System.Collections.Generic.List<CharacterSetting>();
		System.Collections.Generic.List<TextParameters>      drawTextList  = new System.Collections.Generic.List<TextParameters>();
		IxtadorText text = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);

		FontPropertyType fontProperty = task.GetFont();
		if (fontProperty.FontAvailable)
		{
			if (task.GetLineWidth() == 0f)
			{
				GetTextHeight(task);
			}
		}

		//Create a character list
		CreateCharacterList(textList, task);

		// Empty text returns the empty shape created above, not null.
		if (textList.Count > 0)
		{
			if (task.GetFont().FontAvailable)
			{
				SetText(textList, text);
				SetTextEtc(task, text);
			}
			else
			{
				// Text with an uninstalled font becomes a deferred placeholder.
				drawTextList.Add(task);
				text = CreateIllegalProcessingText(textList, drawTextList);
			}
		}

		//We have prepared a text property available for the next sentence reference.
		mPositionText = task.Duplicate();
		// The next text block starts from this text's settings.
		mPositionText.Reset();

		return text;
	}

	/// <summary>
	/// Obtains text information for each character. 
	/// </summary>
	/// <param name="back">The target text shape list.</param>
	/// <param name="task">Drawing task.</param>
	private void CreateCharacterList(System.Collections.Generic.IList<CharacterSetting> back, TextParameters task)
	{
		CharacterSetting characterInfo = new CharacterSetting();
		CharacterSetting backData;

		//The hatch patterns are requested only once.
		if (!mIsHatchLoaded)
		{
			// Without a handler the request is retried on every call, because the loaded flag is
			// set only after a handler has been asked.
			if (NotificationRequesting != null)
			{
				TextHatchingEventArgs hatchArgs = new TextHatchingEventArgs();
				NotificationRequesting(this, hatchArgs);

				if (hatchArgs.HatchPatternList.Count > 0)
				{
					mHatchPatternList = hatchArgs.HatchPatternList;
				}

				// An empty answer keeps the current list.
				mIsHatchLoaded = true;
			}
		}

		if (!string.IsNullOrEmpty(task.GetText()))
		{
			characterInfo.FontStyle = task.GetFont().Style;
			characterInfo.FontFaceName = task.GetFont().FaceName;
			// The character height is the mapped line width when one was computed, and otherwise
			// the rise, meaning the font size read from the file.
			characterInfo.TextHeight = task.GetLineWidth() != 0f ? task.GetLineWidth() : task.GetRise();

			foreach (char temp in task.GetText())
			{
				// Each character starts from a clone of the shared settings, so per-character
				// changes do not leak between characters.
				backData = characterInfo.Clone();

				//Set character code.
				backData.Character = temp;

				// The oblique angle is the shear value that ReadTextMatrix stored as character
				// spacing.
				backData.CharacterObliqueAngle = task.GetCharSpacing();

				// Every character gets its own deep copy of the hatch patterns.
				backData.HatchPatternList = HatchUtil.CreateDeepClone(mHatchPatternList);

				//Record in the list, returns it.
				back.Add(backData);
			}
		}
	}

	/// <summary>
	/// Change the font.
	/// </summary>
	/// <param name="fontProperty">Font information.</param>
	private void SetFontName(ref FontPropertyType fontProperty)
	{
		// With no face name, the face is taken from the file name up to FontFileSeparator.
		if(string.IsNullOrEmpty(fontProperty.FaceName))
		{
			fontProperty.FaceName = fontProperty.FileName.Substring(0, fontProperty.FileName.IndexOf(FontFileSeparator, StringComparison.Ordinal));
			fontProperty.FontAvailable = false;
		}

		// Each face is checked against the installed fonts at most once; the answer is cached in
		// AvailableFonts or UnavailableFonts.
		if (!AvailableFonts.Contains(fontProperty.FaceName))
		{
			if (UnavailableFonts.Contains(fontProperty.FaceName))
			{
				fontProperty.FontAvailable = false;
				return;
			}
			// A font that is not installed is recorded, and its text is later deferred instead of
			// rendered.
			if (!FileConversionUtil.IsFontExist(fontProperty.FaceName))
			{
				fontProperty.FontAvailable = false;
				UnavailableFonts.Add(fontProperty.FaceName);
				return;
			}

			fontProperty.FontAvailable = true;
			AvailableFonts.Add(fontProperty.FaceName);
			return;
		}

		fontProperty.FontAvailable = true;
	}

	/// <summary>
	/// Obtains the height of the text from the information on the number of its standard font.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	private void GetTextHeight(TextParameters task)
	{
		bool isExists = false;
		TextPropertyType temp;

		//Check the data exist in the storage.
		for (int counter = 0; counter < mTextPropertyList.Count; counter++)
		{
			temp = mTextPropertyList[counter];
			// The cache matches on exact rise and face name; a hit copies the stored mapped height
			// into the line width.
			if (task.GetRise() == temp.TextHeight)
			{
				FontPropertyType taskFont = task.GetFont();
				if (taskFont.FaceName == temp.FontFaceName)
				{
					task.SetLineWidth(temp.MappedTextHeight);

					isExists = true;
					break;
				}
			}
		}

		//If there is no data in the storage, conversion process is run.
		if (!isExists)
		{
			TextPropertyType typeProperty = new TextPropertyType();

			// On a miss the mapped height is computed through FileConversionUtil and cached for
			// later runs with the same rise and face.
			task.SetLineWidth(FileConversionUtil.MapAndGetTextHeight(task.GetFont().FaceName, task.GetRise()));

			typeProperty.TextHeight = task.GetRise();
			typeProperty.FontFaceName = task.GetFont().FaceName;
			typeProperty.MappedTextHeight = task.GetLineWidth();

			//Store in local storage font conversion result
			mTextPropertyList.Add(typeProperty);
		}
	}

	/// <summary>
	/// Pre-processing before the drawing text.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	private static void PreprocessBeforeDispText(TextParameters task)
	{
		if (!string.IsNullOrEmpty(task.GetText()))
		{
			// The marker is replaced before escape decoding, so the replacement text goes through
			// ReplaceSpcharacter too.
			task.SetText(task.GetText().Replace(LineBreakMarker, LineBreakReplacement));

			ReplaceSpcharacter(task);
		}
	}

	/// <summary>
	/// Convert escape characters.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	private static void ReplaceSpcharacter(TextParameters task)
	{
		// Nothing changes unless the text holds an escape mark; when it does, the text is rebuilt
		// from the decoded codes alone.
		int id2 = task.GetText().IndexOf(EscapeMark, StringComparison.OrdinalIgnoreCase);

		if(id2 != -1)
		{
			string strPointParageph = string.Empty;
			int item = 0;

			// Text before the first mark is dropped, and the rest is cut into segments at each
			// following mark.
			string argument = task.GetText().Substring(id2 + 1);

			while (argument.Length != 0)
			{
				id2 = argument.IndexOf(EscapeMark , StringComparison.Ordinal);

				string arg2;

				// Obtains character code for the conversion.
				if (id2 == -1)
				{
					arg2 = argument;
				}
				else
				{
					arg2 = argument.Substring(0, id2);
				}

				try
				{
					// Two-character codes are padded to three characters with TypeCode0 first.
					if (arg2.Length == 2)
					{
						arg2 = TypeCode0 + arg2;
					}

					//Convert character code.
					if (arg2.Length == 3 && arg2 != IgnoredCharacterCode)
					{
						// Only three-character segments, other than IgnoredCharacterCode, become
						// characters; segments of other lengths are dropped. A segment "101"
						// becomes the character with code 65.
						item = ConverOctal(arg2);
						strPointParageph = strPointParageph + (char)item;
					}

					if (id2 == -1)
					{
						argument = string.Empty;
					}
					else
					{
						argument = argument.Substring(id2 + 1);
					}
				}
				catch (Exception)
				{
					throw;
				}
			}

			// The rebuilt text holds only the characters decoded from codes.
			task.SetText(strPointParageph);
		}
	}

	/// <summary>
	/// Changes octal digits to decimal.
	/// </summary>
	/// <param name="param">The target value.</param>
	/// <returns>Decimal value</returns>
	private static int ConverOctal(string param)
	{
		int returnValue = 0;
		int targetValue;
		int blankPoint = 0;

		// Exactly three characters are read, from last to first; a character that is not a digit
		// makes Convert.ToInt32 throw FormatException.
		for(int counter = 2; counter >= 0; counter--)
		{
			targetValue = Convert.ToInt32(param[counter].ToString(CultureInfo.InvariantCulture) , CultureInfo.InvariantCulture);
			// With a length of three, the weights are 64, 8 and 1: "377" gives 3×64 + 7×8 + 7 =
			// 255.
			blankPoint = (int)Math.Pow(8, (param.Length-(counter + 1)));
			returnValue = returnValue + (targetValue * blankPoint);
		}

		return returnValue;
	}

	/// <summary>
	/// Mirrors the text shape along its base line.
	/// </summary>
	/// <param name="target">Text shape.</param>
	/// <param name="task">Drawing task.</param>
	private static void MirrorText(IxtadorText target, TextParameters task)
	{
		IxtadorLine baseLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
		baseLine.StartPoint = task.GetOffset().Clone();
		// The baseline is a unit segment from the offset in the text's direction, using the
		// rotation angle that ReadTextMatrix stored as word spacing.
		baseLine.EndPoint = new IxtadorPoint(baseLine.StartPoint.X + (float)Math.Cos(task.GetWordSpacing()), baseLine.StartPoint.Y + (float)Math.Sin(task.GetWordSpacing()));

		float shift;
		float angle = task.GetWordSpacing();
		IxtadorPoint center = baseLine.StartPoint.Clone();
		IxtadorLine rotatedLine = (IxtadorLine)baseLine.Clone();

		rotatedLine.Rotate(-angle, center);
		// Rotating the baseline by -angle about its start leaves its end at the start's height, so
		// shift is minus the start's y. Example: angle π/2 and start (3,4) give end (3,5), which
		// rotates to (4,4), so shift is -4.
		shift = -rotatedLine.EndPoint.Y;

		// The text is turned level, moved so its baseline is on the x axis, flipped vertically,
		// moved back, and turned to its angle again.
		target.Rotate(-angle, center);
		target.Move(0f, shift);
		target.Scale(1f, -1f);
		target.Move(0f, -shift);
		target.Rotate(angle, center);
	}

	/// <summary>
	/// Sets position and inclined angle of vertical text shape.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	/// <returns>Text group.</returns>
	private IxtadorGroup ConvertVerticalText(TextParameters task)
	{
		System.Collections.Generic.List<IxtadorShape>            shapeList     = new System.Collections.Generic.List<IxtadorShape>();
		System.Collections.Generic.List<CharacterSetting>    textList      = new System.Collections.Generic.List<CharacterSetting>();
		System.Collections.Generic.List<CharacterSetting>    tempCharacterList = new System.Collections.Generic.List<CharacterSetting>();
		IxtadorGroup         group = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
		IxtadorText          item;
		System.Collections.Generic.List<TextParameters>      drawTextList;

		FontPropertyType fontProperty = task.GetFont();
		if (fontProperty.FontAvailable)
		{
			if (task.GetLineWidth() == 0f)
			{
				GetTextHeight(task);
			}
		}

		//Create a character list
		CreateCharacterList(textList, task);

		// Installed fonts are laid out character by character now; with a missing font, each
		// non-blank character becomes its own deferred placeholder carrying a copy of the run's
		// parameters.
		if (task.GetFont().FontAvailable)
		{
			ConvertBackLayoutText(task, textList, shapeList);
		}
		else
		{
			// All characters of one string are queued with the same offset, which is how
			// OnAfterPostProcessedData later finds them as one vertical string.
			foreach (CharacterSetting tempCharacterSetting in textList)
			{
				if (tempCharacterSetting.Character != CharBlank)
				{
					drawTextList = new System.Collections.Generic.List<TextParameters>();
					tempCharacterList.Add(tempCharacterSetting);
					drawTextList.Add(task.Duplicate());
					item = CreateIllegalProcessingText(tempCharacterList, drawTextList);

					shapeList.Add(item);

					tempCharacterList.Clear();
				}
			}
		}

		//We have prepared a text property available for the next sentence reference.
		mPositionText = task.Duplicate();
		// The next text block starts from this text's settings.
		mPositionText.Reset();

		group.AddShapes(shapeList);
		return group;
	}

	/// <summary>
	/// Creates characters by the vertical writing.
	/// </summary>
	/// <param name="task">Drawing task.</param>
	/// <param name="textList">Text info list of up to characters.</param>
	/// <param name="shapeList">The created text shapes.</param>
	private static void ConvertBackLayoutText(TextParameters task, System.Collections.Generic.IList<CharacterSetting> textList, System.Collections.Generic.IList<IxtadorShape> shapeList)
	{
		System.Collections.Generic.List<CharacterSetting> character = new System.Collections.Generic.List<CharacterSetting>();
		IxtadorPoint start = task.GetOffset().Clone();

		float size;

		IxtadorPoint nextposition = task.GetOffset().Clone();
		IxtadorPoint localPosition = task.GetOffset().Clone();

		System.Collections.Generic.List<IxtadorPoint> outlinePoints = new System.Collections.Generic.List<IxtadorPoint>();
		System.Collections.Generic.List<IxtadorPoint> inlinePoints = new System.Collections.Generic.List<IxtadorPoint>();

		int counter = 0;

		// size is the step between characters down the column.
		size = GetTextLineHeight(task);

		localPosition.Y = nextposition.Y;
		// The rotation centre is one line height below the starting offset.
		start.Y = start.Y - size;

		// One outline and one inline point is expected for each glyph that has an outline; counter
		// moves through them only for non-blank characters.
		GetOutLinePoint(task.GetFont().FaceName, FontStyle.Regular, task.GetText(), task.GetLineWidth(), outlinePoints, inlinePoints);

		foreach (CharacterSetting tempCharacterSetting in textList)
		{
			IxtadorText text = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
			character.Add(tempCharacterSetting);

			// A blank character is not re-placed: it keeps the position left after the previous
			// character, one line height lower.
			if (tempCharacterSetting.Character != CharBlank)
			{
				// Each character sits at the column origin plus its placed point minus its raw
				// glyph point.
				nextposition.X = localPosition.X + outlinePoints[counter].X;
				nextposition.X -= inlinePoints[counter].X;

				nextposition.Y = localPosition.Y + outlinePoints[counter].Y;
				nextposition.Y -= inlinePoints[counter++].Y;
			}

			// The task's offset is overwritten for every character, so after the call it holds the
			// last character's position.
			task.SetOffset(nextposition.Clone());

			SetPositionFromPoint(task, text);
			SetText(character, text);

			text.ScaleX = task.GetHorizontalScale();

			// This step affects only a following blank, since non-blank characters recompute their
			// y from the column origin.
			nextposition.Y = nextposition.Y - size;

			shapeList.Add(text);
			character.Clear();

			// Rotation is about the column start, so the whole column turns as one piece.
			if (task.GetWordSpacing() != 0f)
			{
				text.Rotate(task.GetWordSpacing(), start);
			}
		}
	}

	/// <summary>
	/// Using the font information and text information received from the library, lays out vertical text.
	/// </summary>
	/// <param name="target">Drawing target.</param>
	/// <param name="positionText">Text list.</param>
	private static void DrawOutLineForVerticalText(System.Collections.Generic.IList<TextParameters> target, System.Collections.Generic.IList<IxtadorText> positionText)
	{
		// Every queued character is placed from the first entry's offset, and measured with the
		// first entry's font, size and text.
		IxtadorPoint             start = target[0].GetOffset().Clone();
		float                size;
		IxtadorPoint             nextposition  = target[0].GetOffset().Clone();
		IxtadorPoint             localposition = target[0].GetOffset().Clone();

		System.Collections.Generic.List<IxtadorPoint>    outlinePoints = new System.Collections.Generic.List<IxtadorPoint>();
		System.Collections.Generic.List<IxtadorPoint>    inlinePoints  = new System.Collections.Generic.List<IxtadorPoint>();

		int counter = 0;
		int outLineNum = 0;

		// Unlike ConvertBackLayoutText, the rotation centre is the first offset itself, without
		// the one-line drop.
		size = GetTextLineHeight(target[0]);

		// The outline lists must hold at least one point for each shape passed in.
		GetOutLinePoint(target[0].GetFont().FaceName, FontStyle.Regular, target[0].GetText(), target[0].GetLineWidth(), outlinePoints, inlinePoints);

		foreach (IxtadorText text in positionText)
		{
			nextposition.X = localposition.X + outlinePoints[outLineNum].X;
			nextposition.X -= inlinePoints[outLineNum].X;

			nextposition.Y = localposition.Y + outlinePoints[outLineNum].Y;
			nextposition.Y -= inlinePoints[outLineNum].Y;

			// Each entry's offset is replaced by its computed position before the shape is placed.
			target[counter].SetOffset(nextposition.Clone());

			SetPositionFromPoint(target[counter], text);
			text.ScaleX = target[counter].GetHorizontalScale();

			if(target[counter].GetWordSpacing() != 0f)
			{
				text.Rotate(target[counter].GetWordSpacing(), start);
			}

			nextposition.Y = nextposition.Y - size;

			counter++;
			outLineNum++;
		}
	}

	/// <summary>
	/// Obtains text shape control point.
	/// </summary>
	/// <param name="faceName">Font face name.</param>
	/// <param name="style">Text style.</param>
	/// <param name="widthValue">Text.</param>
	/// <param name="pointSize">Text size.</param>
	/// <param name="outlinePoints">Placed coordinates.</param>
	/// <param name="inlinePoints">Glyph coordinates.</param>
	private static void GetOutLinePoint(string faceName, FontStyle style, string widthValue, float pointSize, System.Collections.Generic.IList<IxtadorPoint> outlinePoints, System.Collections.Generic.IList<IxtadorPoint> inlinePoints)
	{
		// Both flags are fixed to true here, so each glyph is centred horizontally and stacked
		// downward; the kerning pairs are read, but are applied only in the branch for a false
		// italic flag.
		bool italic = true;
		bool kerning = true;

		// handle starts at zero, so the first GetGlyphOutline call only measures the 'A' glyph
		// without copying outline data.
		IntPtr handle = IntPtr.Zero;
		float temp;
		float outValue;
		float outValueY;
		float leftPosition = 0f;
		float topPosition = 0f;
		float dPitchVal = 0f;  // Add interval buffer holding (currently not used)
		int length;
		TextMetric metric = new TextMetric();  // Store basic metric information for the font
		GlyphMetrics glyphMetrics = new GlyphMetrics();
		Mat2 matrix;    // Transformation matrix for outline text extraction.
		Fixed identityValue = new Fixed();
		Fixed zeroValue = new Fixed();

		// Initialize.
		identityValue.Fract      = 0;
		// An identity transform for GetGlyphOutline: the diagonal entries are 1 and the others 0.
		identityValue.FixedValue = 1;
		zeroValue.Fract          = 0;
		zeroValue.FixedValue     = 0;
		// Initialize outline text transformation matrix.
		matrix = new Mat2();
		matrix.SetEM11(identityValue);
		matrix.SetEM22(identityValue);
		matrix.SetEM12(zeroValue);
		matrix.SetEM21(zeroValue);

		// Any state left in the native text engine is finished before GDI measurement starts.
		TextNativeMethods.FinishText();

		// Generate screen DC
		IntPtr hdc = Gdi32NativeMethods.CreateDC(DisplayDeviceName , null, null, IntPtr.Zero);

		// Generates the logical font.
		LogFont fontHandle = new LogFont { Height = 2048, FaceName = faceName };

		// The logical font is 2048 units high, with italic and bold taken from the style argument.
		if((style & FontStyle.Italic) == FontStyle.Italic)
			fontHandle.Italic = true;
		if ((style & FontStyle.Bold) == FontStyle.Bold)
			fontHandle.Weight = FontWeight.BOLD;

		IntPtr hFont = Gdi32NativeMethods.CreateFontIndirect(ref fontHandle);
		Gdi32NativeMethods.SelectObject(hdc, hFont);
		Gdi32NativeMethods.GetTextMetrics(hdc, ref metric);
		OutlineTextMetric outMetric = new OutlineTextMetric();
		// The outline metrics provide ascent and leading for the vertical stacking below.
		Gdi32NativeMethods.GetOutlineTextMetrics(hdc, (uint)Marshal.SizeOf(typeof(OutlineTextMetric)), ref outMetric);

		//Obtaining the kerning information.
		KerningPair[] pair = null;
		if (kerning)
		{
			// Called first with no buffer to get the pair count, then again to fill an array of
			// exactly that size.
			int num = Gdi32NativeMethods.GetKerningPairs(hdc, 0, null);
			pair = new KerningPair[num];
			Gdi32NativeMethods.GetKerningPairs(hdc, num, pair);
		}

		try
		{
			Gdi32NativeMethods.GetGlyphOutline(hdc, (uint)'A', GlyphOutlineFormat.GGO_NATIVE, out glyphMetrics, 0, handle, ref matrix);
			// temp converts font units to the requested size, using the 'A' glyph's origin as the
			// reference.
			temp = pointSize / glyphMetrics.GMGlyphOriginPoint.Y.Fract;

			// Calculates the upper left corner coordinates.
			if (italic)
			{
				// The first glyph starts below the top by the ascent, the internal leading and
				// half the external leading, scaled by temp.
				topPosition = (outMetric.OtmAscent + outMetric.OtmTextMetrics.TMInternalLeading + outMetric.OtmTextMetrics.TMExternalLeading / 2) * temp;
			}
			else
			{
				topPosition = 0;
			}

			//Repeat.
			for(int counter = 0; counter < widthValue.Length; counter++)
			{
				// Glyphs are looked up by character code, one per character of the text.
				int value = widthValue[counter];
				IxtadorPoint outpoint = new IxtadorPoint();

				// Gets the required buffer size.
				handle = IntPtr.Zero;
				// The first call with no buffer returns the size needed; the outline is then
				// copied into a buffer of that size.
				length = (int)Gdi32NativeMethods.GetGlyphOutline(hdc, (uint)value, GlyphOutlineFormat.GGO_NATIVE, out glyphMetrics, 0, handle, ref matrix);

				// Allocating required area.
				handle = Marshal.AllocHGlobal(length);

				// Obtaining data.
				length = (int)Gdi32NativeMethods.GetGlyphOutline(hdc, (uint)value, GlyphOutlineFormat.GGO_NATIVE, out glyphMetrics, (uint)length, handle, ref matrix);

				//Calculates left coordinates.
				if (italic)
				{
					// The glyph is centred on the column by moving left by its origin x plus half
					// its black box width.
					leftPosition = -(glyphMetrics.GMGlyphOriginPoint.X.Fract + glyphMetrics.BlackBoxX / 2) * temp;
				}
				else
				{
					topPosition = 0;
				}

				if (counter > 0 && (!italic))
				{
					if (kerning)
					{
						foreach (KerningPair item in pair)
						{
							if (item.First == widthValue[counter - 1] && item.Second == widthValue[counter])
							{
								// Includes digit separation to the left coordinates.
								leftPosition += temp * item.KernAmount;
								break;
							}
						}
					}
				}

				//Plot the first polygon coordinate to the buffer.
				if (length > 0)
				{
					// Only the start point of the glyph's first contour is used.
					TTPolygonHeader po = (TTPolygonHeader)Marshal.PtrToStructure(handle, typeof(TTPolygonHeader));

					outValue = po.Start.X.FixedValue;
					outValueY = po.Start.Y.FixedValue;
					IxtadorPoint inpoint = new IxtadorPoint();
					if(!italic)
					{
						inpoint.X = leftPosition + temp * outValue;
						inpoint.Y = temp * outValueY;
					}
					else
					{
						inpoint.X = temp * outValue + leftPosition;
						inpoint.Y = temp * outValueY - topPosition;
					}

					// inlinePoints gets the raw scaled start point, and outlinePoints gets that
					// point moved by the centring and the stacking offset.
					outpoint.X = temp * outValue;
					outpoint.Y = temp * outValueY;

					inlinePoints.Add(outpoint);
					outlinePoints.Add(inpoint);
				}

				// Next plot.
				if (!italic)
				{
					// Each glyph moves the stacking offset down by the cell height minus the
					// internal leading, scaled.
					leftPosition = leftPosition + glyphMetrics.CellIncX * temp + dPitchVal;
				}
				else
				{
					topPosition = topPosition + (outMetric.OtmTextMetrics.TMHeight - outMetric.OtmTextMetrics.TMInternalLeading) * temp;
				}

				// Releases memory acquired on the previous.
				Marshal.FreeHGlobal(handle);
			}
		}
		catch(Exception)
		{
			throw;
		}
		finally
		{
			// The device context and the font object are released even if measurement throws.
			DeleteDC(hdc);
			DeleteObject(hFont);
		}
	}

	/// <summary>
	/// Win32 releases for the GDI device context and font that GetOutLinePoint creates.
	/// </summary>
	[DllImport("gdi32.dll")]
	[return: MarshalAs(UnmanagedType.Bool)]
	private static extern bool DeleteDC(IntPtr hdc);

	[DllImport("gdi32.dll")]
	[return: MarshalAs(UnmanagedType.Bool)]
	private static extern bool DeleteObject(IntPtr hObject);

	/// <summary>
	/// Sets the font face name from font PSName.
	/// </summary>
	/// <param name="PSName">Font PSName.</param>
	/// <param name="task">Drawing task.</param>
	private void SetFontNameFromDpsName(string PSName, TextParameters task)
	{
		// The resolved font is cloned into the task, so the cached font is not shared with it.
		FontPropertyType font = task.GetFont();

		SetFontFileName(PSName, ref font);

		task.SetFont(font.Clone());
	}

	/// <summary>
	/// Searches the font from the PSName.
	/// </summary>
	/// <param name="PSName">Font PSName.</param>
	/// <param name="font">Target font data.</param>
	private void SetFontFileName(string PSName, ref FontPropertyType font)
	{
		bool isFind = false;
		// A cached font for the PSName replaces the given font entirely.
		foreach (FontPropertyType item in mFontSettingList)
		{
			if (item.PSName == PSName)
			{
				isFind = true;
				font = item.Clone();
				break;
			}
		}

		if (!isFind)
		{
			// On a miss the file name is looked up through FileConversionUtil, which may also fill
			// other fields of font; availability is then checked and a clone is cached.
			font.FileName = FileConversionUtil.GetFontFileNameFromFontPSName(PSName, ref font);
			SetFontName(ref font);
			mFontSettingList.Add(font.Clone());
		}
	}

	/// <summary>
	/// Reads a line of a text block.
	/// </summary>
	/// <param name="command">Reading command.</param>
	/// <param name="param">Reading information.</param>
	/// <returns>True if the text block ended.</returns>
	private bool ReadTextCache(ref string command, ref string param)
	{
		string line;
		bool isExit = false;

		// End of stream counts as the end of the block, so every text reader stops.
		line = ReadLine();
		if (line == null)
		{
			return true;
		}

		line = line.TrimEnd();

		// On the end line the command and param keep their previous values; the caller leaves the
		// loop without using them.
		if (line == TextBlockEnd)
		{
			isExit = true;
		}

		if (!isExit)
		{
			// Split like ReadDataSet: the last token is the command, and param is left unchanged
			// when the line has no blank.
			int index = line.LastIndexOf(CharBlank);

			command = line.Substring(index + 1);

			if (index != -1)
			{
				param = line.Substring(0, index);
			}
		}

		return isExit;
	}

	/// <summary>
	/// Reads the font setting of a text.
	/// </summary>
	/// <param name="text">Drawing task.</param>
	/// <param name="font">Font for the next text.</param>
	/// <param name="pendingRise">Font size for the next text.</param>
	/// <param name="paramList">Reading information.</param>
	/// <param name="shiftY">Pending vertical shift.</param>
	/// <returns>True if the current text ends.</returns>
	private bool ReadFontSetting(TextParameters text, ref FontPropertyType font, ref float pendingRise, System.Collections.Generic.IList<string> paramList, ref float shiftY)
	{
		bool isLineEnd = false;

		// At least two operands, and a font operand of two or more characters, are required;
		// otherwise nothing changes and the run goes on.
		if (paramList.Count < 2 || paramList[0].Length < 2)
		{
			return isLineEnd;
		}

		// The first two characters of the font operand are dropped, and the rest is used as the
		// PSName.
		paramList[0] = paramList[0].Remove(0, 2);

		// If the run already has text, the font and size cannot change in the middle of it: the
		// run ends, its pending y shift is applied, and the new font and size wait for the next
		// run.
		if (!string.IsNullOrEmpty(text.GetText()))
		{
			isLineEnd = true;
			text.GetOffset().Y += shiftY;
			shiftY = 0f;
			SetFontFileName(paramList[0], ref font);
			pendingRise = ConvertInfoToFloat(paramList[1]);
		}
		else
		{
			// With no text yet, the font and size apply to the current run directly.
			SetFontNameFromDpsName(paramList[0], text);
			text.SetRise(ConvertInfoToFloat(paramList[1]));
		}

		return isLineEnd;
	}

	/// <summary>
	/// Reads the string of a text.
	/// </summary>
	/// <param name="text">Drawing task.</param>
	/// <param name="param">Reading information.</param>
	/// <param name="paramList">Working list.</param>
	/// <param name="shiftY">Pending vertical shift.</param>
	/// <param name="shiftX">Pending horizontal shift.</param>
	/// <param name="lineStartX">Horizontal start of the line.</param>
	/// <returns>True if the current text ends.</returns>
	private static bool ReadTextString(TextParameters text, string param, System.Collections.Generic.IList<string> paramList, ref float shiftY, ref float shiftX, ref float lineStartX)
	{
		bool isLineEnd = false;

		int index = param.LastIndexOf(CloseParenthesis, StringComparison.Ordinal);
		// The string must start at index 0 and close at or after index 1; otherwise nothing is
		// read.
		if (index < 1)
		{
			return isLineEnd;
		}
		paramList.Add(param.Substring(1, index - 1));

		// A string equal to LineBreakText ends the line. Vertical text advances along x,
		// horizontal text along y.
		if (paramList[0] == LineBreakText)
		{
			isLineEnd = true;
			if (text.GetTextType() == TextType.VerticalPointText)
			{
				text.GetOffset().X += shiftX;
				shiftX = 0f;
			}
			else
			{
				text.GetOffset().Y += shiftY;
				shiftY = 0f;
				lineStartX = 0f;
			}
		}
		else
		{
			index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal);
			// Each escape mark is removed; if 'r' follows, it is removed too and the line is
			// ended. A mark at position 0 stops the loop and is kept.
			for (; index > 0; index = paramList[0].IndexOf(EscapeMark, StringComparison.Ordinal))
			{
				paramList[0] = paramList[0].Remove(index, 1);
				if (paramList[0].Length > index && paramList[0].ToCharArray(index, 1)[0] == 'r')
				{
					isLineEnd = true;
					if (text.GetTextType() == TextType.VerticalPointText)
					{
						text.GetOffset().X += shiftX;
						shiftX = 0f;
					}
					else
					{
						text.GetOffset().Y += shiftY;
						shiftY = 0f;
						lineStartX = 0f;
					}
					paramList[0] = paramList[0].Remove(index, 1);
				}
			}

			// All remaining content is appended, including text after a break, so a break inside
			// one string still ends the run only after the whole string.
			text.SetText(text.GetText() + paramList[0]);
		}

		return isLineEnd;
	}

	/// <summary>
	/// Reads the text matrix and sets position, scale, shear and rotation.
	/// </summary>
	/// <param name="text">Drawing task.</param>
	/// <param name="paramList">Reading information.</param>
	/// <param name="matrix">Matrix information.</param>
	private static void ReadTextMatrix(TextParameters text, System.Collections.Generic.IList<string> paramList, System.Collections.Generic.IList<float> matrix)
	{
		// Fewer than six numbers leave both the text and the stored matrix unchanged.
		if (paramList.Count < 6)
		{
			return;
		}

		matrix.Clear();
		matrix.Add(ConvertInfoToFloat(paramList[0]));
		matrix.Add(ConvertInfoToFloat(paramList[1]));
		matrix.Add(ConvertInfoToFloat(paramList[2]));
		matrix.Add(ConvertInfoToFloat(paramList[3]));
		matrix.Add(ConvertInfoToFloat(paramList[4]));
		matrix.Add(ConvertInfoToFloat(paramList[5]));

		//Receives the scale ratio from the matrix.
		float expX = (float)Math.Sqrt(matrix[0] * matrix[0] + matrix[1] * matrix[1]);
		// The lengths of the first and second columns give the x and y scale: for 3 4 0 2 the
		// values are 5 and 2.
		float expY = (float)Math.Sqrt(matrix[2] * matrix[2] + matrix[3] * matrix[3]);

		// A singular matrix changes nothing beyond the stored values.
		if (matrix[0] * matrix[3] - matrix[1] * matrix[2] != 0f)
		{
			// Point and path text take their position from the translation scaled by these
			// factors; area text keeps its offset and transforms it later in ReadAreaText.
			if (text.GetTextType() != TextType.AreaText && text.GetTextType() != TextType.VerticalAreaText)
			{
				text.GetOffset().X = matrix[4] * expX;
				text.GetOffset().Y = matrix[5] * expY;
			}

			// a equal to -d, or b equal to c, when not zero, counts as mirrored; for example 1 0 0
			// -1 sets IsFilled.
			if (matrix[0] != 0f && matrix[0] == -matrix[3])
			{
				text.SetIsFilled(true);
			}
			else if (matrix[1] != 0f && matrix[1] == matrix[2])
			{
				text.SetIsFilled(true);
			}

			// The first column is normalised to unit length.
			matrix[0] = matrix[0] / expX;
			matrix[1] = matrix[1] / expX;

			//Obtains the shearing angle.
			float shearAngle = matrix[0] * matrix[2] + matrix[1] * matrix[3];

			// The shear is the projection of the second column on the normalised first one;
			// subtracting it and dividing by the y scale leaves a unit column at right angles to
			// the first.
			matrix[2] = matrix[2] - matrix[0] * shearAngle;
			matrix[3] = matrix[3] - matrix[1] * shearAngle;
			matrix[2] = matrix[2] / expY;
			matrix[3] = matrix[3] / expY;
			// Stored as a ratio of the y scale; it is rounded because float error would otherwise
			// leave tiny nonzero shears.
			shearAngle /= expY;

			// Because calculation accuracy becomes strange, carries out slightly round off
			shearAngle = (float)Math.Round(shearAngle, 6);

			//When the shear angle is an inverse tilt, inverts and reverses
			if (matrix[0] * matrix[3] - matrix[1] * matrix[2] == -1f)
			{
				// A determinant of -1 after normalisation means a reflection, so the shear and the
				// y scale change sign; 1 0 0 -1 gives a text scale of -1, which SetTextEtc undoes
				// after mirroring.
				shearAngle *= -1f;
				expY *= -1f;
			}

			// Example: 2 0 0 2 10 20 gives font size 2, text scale 2, offset (20,40), shear 0 and
			// rotation 0.
			text.SetFontSize((float)Math.Round(expX, 6));
			text.SetTextScale((float)Math.Round(expY, 6));

			// Shear values above a quarter turn are folded back to a negative angle.
			if (shearAngle > HalfPi)
			{
				text.SetCharSpacing(-1f * (HalfPi - Math.Abs(shearAngle)));
			}
			else
			{
				text.SetCharSpacing(shearAngle);
			}

			// The rotation angle in radians is kept in the word spacing field, which SetTextEtc
			// and MirrorText read as the text angle.
			text.SetWordSpacing((float)Math.Atan2(matrix[1], matrix[0]));
		}
	}

	#endregion

	#region Creation of bazier curve
	/// <summary>
	/// Zeroes area data.
	/// </summary>
	/// <param name="cutShape">The cut shape.</param>
	/// <returns>The shape, or null if its area is zero.</returns>
	/// <remarks>
	/// Focused on the coordinates of the four control points,
	/// if the difference in coordinates along the x,y directions is very small,
	/// the shape is treated as having zero area.
	/// Since a very small rendering region may hang GDI+,
	/// such shapes are deleted.
	/// </remarks>
	private static IxtadorBezierPath CheckZeroArea(IxtadorBezierPath cutShape)
	{
		// The curve is dropped only when all three steps between neighbouring control points are
		// tiny in both x and y.
		float         nWidth;
		float         nHeight;
		bool          isTerminateFlag = true;

		for (int includedNum = 0; includedNum < 3; includedNum++)
		{
			nWidth  = cutShape.ControlPoints[includedNum + 1].X - cutShape.ControlPoints[includedNum].X;
			nHeight = cutShape.ControlPoints[includedNum + 1].Y - cutShape.ControlPoints[includedNum].Y;

			// One step of 1e-5 or more along either axis (squared at least 1e-10) keeps the curve.
			if (nWidth * nWidth >= MinimumLength || nHeight * nHeight >= MinimumLength)
			{
				isTerminateFlag = false;
				break;
			}
		}

		if(isTerminateFlag)
		{
			cutShape = null;
		}

		return cutShape;
	}
	#endregion

	#endregion

	#region Method discloses to IPSReader

	/// <summary>
	/// Exposes the header results gathered by ReadHeaderInformation.
	/// </summary>
	public FileInformation FileInfo
	{
		get
		{
			return mFileInformation;
		}
	}

	/// <summary>
	/// Nothing is needed after preprocessing for this format.
	/// </summary>
	public void OnAfterPreprocessedData()
	{
	}

	/// <summary>
	/// Lays out the placeholders created for text whose font was missing, in the order they were
	/// queued, once a caller may have updated their characters' heights and face names.
	/// </summary>
	public void OnAfterPostProcessedData()
	{
		System.Collections.Generic.List<IxtadorText>         shapeList     = new System.Collections.Generic.List<IxtadorText>();
		System.Collections.Generic.List<TextParameters>  fontList       = new System.Collections.Generic.List<TextParameters>();

		// Vertical entries are collected into a batch while they share the batch's first offset,
		// since ConvertVerticalText queues each character of one string with the same offset.
		bool      isBasePointSet = false;

		IxtadorPoint previousPoint = new IxtadorPoint();

		//We will check every text.
		for (int counter = 0; counter < mOutlinesList.Count; counter++)
		{
			// Cancellation stops the pass, leaving the remaining placeholders unplaced.
			if (_asyncContext != null)
			{
				if (_asyncContext.IsCanceled)
				{
					break;
				}
			}

			// Set of text shape, text attributes.
			IxtadorText shape = UnprocessedTextList[counter].Text;
			// Each placeholder's own parameters, paired by index with UnprocessedTextList.
			System.Collections.Generic.List<TextParameters> charInfo = mOutlinesList[counter];

			// Height and face come from the first queued character, which a caller may have
			// replaced with a substitute font.
			charInfo[0].SetLineWidth(UnprocessedTextList[counter].Characters[0].TextHeight);
			charInfo[0].SetFontFace(UnprocessedTextList[counter].Characters[0].FontFaceName);

			if (charInfo[0].GetTextType() == TextType.VerticalPointText
			 || charInfo[0].GetTextType() == TextType.VerticalAreaText
			 || charInfo[0].GetTextType() == TextType.VerticalPathText)
			{
				//Backup leading point of text
				if (!isBasePointSet)
				{
					// The first vertical entry of a batch fixes the offset that the following
					// entries are compared with.
					previousPoint = charInfo[0].GetOffset();
					isBasePointSet = true;
				}

				//Check whether the current text position and Base position is equal
				if (previousPoint.EqualXY(charInfo[0].GetOffset()))
				{
					//Retain the processing target text as the same line.
					shapeList.Add(shape);
					fontList.Add(charInfo[0]);
				}
				else if (shapeList.Count > 0)
				{
					//Proceeds the processing.
					DrawOutLineForVerticalText(fontList, shapeList);
					// A different offset finishes the current column and starts a new one with
					// this entry.
					shapeList.Clear();
					fontList.Clear();

					//Pushes to the Processing target.
					shapeList.Add(shape);
					fontList.Add(charInfo[0]);
					previousPoint = charInfo[0].GetOffset();
				}
			}
			else
			{
				// A horizontal entry first finishes any open vertical column, and the next
				// vertical entry then starts a new batch.
				if (shapeList.Count > 0)
				{
					//Proceeds the processing.
					DrawOutLineForVerticalText(fontList, shapeList);
					shapeList.Clear();
					fontList.Clear();
					isBasePointSet = false;
				}

				// A leading blank in a deferred run is replaced by moving the run right by the
				// width of a space.
				if (!string.IsNullOrEmpty(charInfo[0].GetText()) && charInfo[0].GetText()[0] == CharBlank)
				{
					charInfo[0].GetOffset().X = charInfo[0].GetOffset().X + ConvertSpaceTextWidth(charInfo[0]);
				}

				// Horizontal placeholders are placed, rotated, mirrored and scaled like text that
				// was rendered directly.
				SetTextEtc(charInfo[0], shape);
			}
		}

		//Outputs the last data too.
		if (shapeList.Count > 0)
		{
			// The last vertical batch would otherwise never be laid out.
			DrawOutLineForVerticalText(fontList, shapeList);
		}
	}

	/// <summary>
	/// Reads file.
	/// </summary>
	public void ReadFile()
	{
		// Header reading may throw for an unsupported version; the exception then leaves ReadFile.
		ReadHeaderInformation();

		// A termination requested during the header skips all shape reading.
		if (!mTerminateState)
		{
			ReadShapeInformation();
		}
	}

	/// <summary>
	/// Gets the unprocessed text list.
	/// </summary>
	/// <value>The text list.</value>
	public System.Collections.Generic.IList<UnprocessedText> UnprocessedTextList
	{
		// The same list object the reader appends to, so a caller can adjust entries before
		// OnAfterPostProcessedData.
		get
		{
			return mTornTextList;
		}
	}

	/// <summary>
	/// Gets unavailable fonts.
	/// </summary>
	/// <value>The disable font list.</value>
	public System.Collections.Generic.IList<string> UnavailableFonts
	{
		get
		{
			return mUnavailableFonts;
		}
	}

	/// <summary>
	/// Gets available fonts.
	/// </summary>
	/// <value>The enable font list.</value>
	public System.Collections.Generic.IList<string> AvailableFonts
	{
		get
		{
			return mAvailableFonts;
		}
	}
	#region Query for file information/SettingInterface

	/// <summary>
	/// Sets the error information.
	/// </summary>
	/// <param name="errorInformation">Error information receiver.</param>
	public void SetErrorInformation(ErrorInformationEventArgs errorInformation)
	{
		// Must be set before a malformed operand line is read, since error messages are added to
		// it directly.
		mErrorInformation = errorInformation;
	}

	/// <summary>
	/// Sets the terminate reading.
	/// </summary>
	/// <param name="isComplete">Call terminate information.</param>
	public void SetTerminateReading(bool isComplete)
	{
		// Only the header loop and ReadFile check this flag; the shape loops stop only through the
		// async context or at the end markers.
		mTerminateState = isComplete;
	}

	/// <summary>
	/// Sets the document.
	/// </summary>
	/// <param name="doc">Target shape document.</param>
	public void SetDocument(ShapeDocument doc)
	{
		// Must be set before reading: units and layers are written into it.
		mDocument = doc;
	}

	/// <summary>
	/// Sets the reader.
	/// </summary>
	/// <param name="reader">Stream reader object.</param>
	public void SetReader(StreamReader reader)
	{
		// The reader is not opened or closed here; the caller owns it.
		mStreamReader = reader;
	}

	public void SetReaderAsyncContext(FileReaderAsyncContext asyncContext)
	{
		// May be null, in which case reading cannot be cancelled.
		_asyncContext = asyncContext;
	}

	/// <summary>
	/// Event handler.
	/// </summary>
	/// <value>Notification requesting.</value>
	public event EventHandler<EventArgs> NotificationRequesting;
	#endregion
	#endregion
}
