/*
 * Parses a line-based drawing text format into shapes. Each line starts with a command (DWGMIL or
 * DWGINCH to move, L or DWGLINE, A or DWGARC, DWGPOINT) followed by offsets that are added to one
 * running draw point; lines starting with '!' carry header data. ReadFile opens a StreamReader,
 * and DocumentReader adds a layer and calls DocumentOfShapesReader. That method reads line by line
 * through Readline, InputReader and VFor2Str and keeps one pending shape, which later commands
 * either extend (connected segments into a polyline, arcs sharing a center) or flush into
 * LayerList[0]. The Get... helpers build each shape and move the shared draw point in place, and
 * the collected '!' lines go to OutputReader, which fills the LogoFileInformation exposed as
 * FileInformationInstance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Logo;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// Reader for this drawing format, registered under both "LOGO" and "LOG". Its state (the open
    /// reader, the header object and the failure flag) is shared by ReadFile, DocumentReader,
    /// DocumentOfShapesReader and OutputReader during one read.
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof(LogoReader), "LOGO")]
    [FileConversionComponent(ConversionType.Read, typeof(LogoReader), "LOG")]
    public sealed class LogoReader : FileReader, IDisposable
    {
        /// <summary>
        /// Opened by each ReadFile overload, closed by DocumentReader once parsing returns, and
        /// disposed again by Dispose.
        /// </summary>
        private StreamReader mReader;

        /// <summary>
        /// The same object is handed to the base class as FileInformationInstance, so the header
        /// values OutputReader writes here are what callers see there.
        /// </summary>
        private LogoFileInformation mLogoInformation;

        /// <summary>
        /// Set when a line's first token is neither a known command nor a '!' header. Nothing in
        /// this class clears it once it is set.
        /// </summary>
        private bool mBeFailure;

        private bool mDisposed;

        /// <summary>
        /// Constructor
        /// </summary>
        public LogoReader()
        {
            // Created once per reader; OutputReader only assigns its properties and never replaces
            // the object, so the base-class reference set next stays valid.
            mLogoInformation = new LogoFileInformation();
            FileInformationInstance = mLogoInformation;
        }

        /// <summary>
        /// Perform Read Method
        /// </summary>
        /// <returns> True if Success otherwise false</returns>
        private bool DocumentReader()
        {
            // Stays true when DocumentOfShapes is null, so the method then reports success without
            // reading any line.
            var isSuccessfulConversion = true;
            if (DocumentOfShapes != null)
            {
                // A layer is appended before parsing, while DocumentOfShapesReader writes every
                // shape into LayerList[0]; the two are the same layer only when the list starts
                // out empty.
                DocumentOfShapes.LayerList.Add(new IxtadorLayer
                {
                    LayerName = Constants.ExtendedGeometryLayerName
                });

                try
                {
                    isSuccessfulConversion = DocumentOfShapesReader();
                    // The parse loop checks cancellation only before each line, so a cancel raised
                    // while the last line was handled is caught here.
                    if (FileReaderContext != null && FileReaderContext.IsCanceled)
                    {
                        isSuccessfulConversion = false;
                    }

                    // An unknown command that set mBeFailure also makes the read report failure.
                    if (mBeFailure)
                    {
                        isSuccessfulConversion = false;
                    }
                }
                catch (IOException)
                {
                    throw;
                }
            }

            // The reader is closed on the normal path. For ReadFile(Stream) this also closes the
            // caller's stream, because StreamReader.Close closes its underlying stream.
            if (mReader != null)
            {
                mReader.Close();
            }

            return isSuccessfulConversion;
        }

        private bool DocumentOfShapesReader()
        {
            // Holds each trimmed input line; null marks the end of the stream and ends the loop.
            string errStr = null;

            bool isSuccessfulConversion = true;
            // The single pending shape. Each command either extends it or adds it to LayerList[0]
            // and replaces it, and whatever is still pending after the last line is flushed below.
            IxtadorShape shape = null;
            IxtadorPoint startPoint, currPoint;
            // Tolerance used through VFor1Value both to join a new segment to the previous line's
            // end and to decide whether a polyline closes on itself.
            const double Precision = 0.0001;
            // One point object that GetIxtadorLine, GetIxtadorArc and GetIxtadorPoint advance in
            // place by each line's offsets. The merge and polyline branches instead reassign it to
            // a clone of the new vertex.
            IxtadorPoint currDrawPoint = new IxtadorPoint();
            // '!' header lines are only collected during the loop and are parsed by OutputReader
            // after all shapes are built.
            var exceptionStrList = new List<string>();
            List<string> currLineList;

            while ((errStr = Readline()) != null)
            {
                // An unknown command sets mBeFailure on one line, and the loop stops here at the
                // start of the next one.
                if (mBeFailure)
                {
                    isSuccessfulConversion = false;
                    break;
                }

                if (FileReaderContext != null && FileReaderContext.IsCanceled)
                {
                    isSuccessfulConversion = false;
                    break;
                }

                // Tokens come back without separators, e.g. "L 3,-2" gives ["L","3","-2"], and a
                // '!' line comes back as one whole token.
                currLineList = InputReader(errStr);
                // VFor2Str rejects a line that carries a second DWGMIL, DWGINCH or DWGLINE token
                // after the first, and such a line ends the read with failure at the bottom of the
                // loop.
                if (VFor2Str(currLineList, 1))
                {
                    // Commands are matched case-insensitively. Any token not listed in this switch
                    // falls through to the header and unknown-command handling below.
                    var isRelevantStr = currLineList[0].ToUpperInvariant();

                    switch (isRelevantStr)
                    {
                        case "DWGMIL":
                        case "DWGINCH":
                            {
                                // A move ends the current figure, so the pending shape is stored
                                // first, and a polyline whose last vertex lies within Precision of
                                // its first is closed.
                                if (shape != null)
                                {
                                    DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                                    if (shape.ShapeType == IxtadorShapeType.Polyline)
                                    {
                                        var polyLine = (IxtadorPolyline)shape;
                                        startPoint = polyLine.Vertices[0];
                                        currPoint = polyLine.Vertices[polyLine.Vertices.Count - 1];
                                        // For example, vertices (0,0),(5,0),(5,5),(0.00004,0)
                                        // differ from the start by 0.00004 ≤ 0.0001, so the
                                        // duplicate last vertex is removed and Closed is set,
                                        // leaving three vertices.
                                        if (VFor1Value(startPoint.X, currPoint.X, Precision) &&
                                            VFor1Value(startPoint.Y, currPoint.Y, Precision))
                                        {
                                            polyLine.Vertices.Remove(currPoint);
                                            polyLine.Closed = true;
                                        }
                                    }

                                    shape = null;
                                }

                                // The move is relative: from (2,3), "DWGMIL 1 -1" puts the draw
                                // point at (3,2). Convert.ToSingle throws on a non-numeric token,
                                // and a line with fewer than three tokens throws when indexing the
                                // list.
                                currDrawPoint.X = currDrawPoint.X +
                                                  Convert.ToSingle(currLineList[1], CultureInfo.InvariantCulture.NumberFormat);
                                currDrawPoint.Y = currDrawPoint.Y +
                                                  Convert.ToSingle(currLineList[2], CultureInfo.InvariantCulture.NumberFormat);

                                continue;
                            }
                        case "L":
                        case "DWGLINE":
                            {
                                if (shape != null)
                                {
                                    // A pending line whose end equals the current draw point is
                                    // joined with the new segment into one polyline instead of
                                    // being stored on its own.
                                    if (shape.ShapeType == IxtadorShapeType.Line)
                                    {
                                        var tmpShape = (IxtadorLine)shape;
                                        if (VFor1Value(tmpShape.EndPoint.X, currDrawPoint.X, Precision) &&
                                            VFor1Value(tmpShape.EndPoint.Y, currDrawPoint.Y, Precision))
                                        {
                                            // The polyline starts with three vertices: the old
                                            // line's start and end, and the new end computed from
                                            // the draw point plus tokens 1 and 2.
                                            var polyLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

                                            var line1Start = new IxtadorPoint();
                                            var line1End = new IxtadorPoint();
                                            var line2End = new IxtadorPoint();

                                            line1Start.X = tmpShape.StartPoint.X;
                                            line1Start.Y = tmpShape.StartPoint.Y;
                                            line1End.X = tmpShape.EndPoint.X;
                                            line1End.Y = tmpShape.EndPoint.Y;
                                            line2End.X = currDrawPoint.X +
                                                         Convert.ToSingle(currLineList[1], CultureInfo.InvariantCulture.NumberFormat);
                                            line2End.Y = currDrawPoint.Y +
                                                         Convert.ToSingle(currLineList[2], CultureInfo.InvariantCulture.NumberFormat);

                                            // Cloned so that the polyline vertex and the draw
                                            // point stay separate objects; GetIxtadorLine and the
                                            // others change currDrawPoint in place.
                                            currDrawPoint = line2End.Clone();

                                            polyLine.Vertices.Add(line1Start);
                                            polyLine.Vertices.Add(line1End);
                                            polyLine.Vertices.Add(line2End);
                                            shape = polyLine;
                                        }
                                        else
                                        {
                                            // Here the new line replaces the pending one directly;
                                            // the pending line is not added to LayerList[0] first.
                                            shape = GetIxtadorLine(currLineList, currDrawPoint);
                                        }
                                    }
                                    else if (shape.ShapeType == IxtadorShapeType.Polyline)
                                    {
                                        // An open polyline grows by one vertex per segment. For
                                        // example, from (8,3), "L 1 1" appends (9,4), and a copy
                                        // of (9,4) becomes the draw point.
                                        var tmpShape = (IxtadorPolyline)shape;
                                        var tmpPoint = new IxtadorPoint();
                                        tmpPoint.X = currDrawPoint.X + Convert.ToSingle(currLineList[1], CultureInfo.InvariantCulture.NumberFormat);
                                        tmpPoint.Y = currDrawPoint.Y + Convert.ToSingle(currLineList[2], CultureInfo.InvariantCulture.NumberFormat);
                                        currDrawPoint = tmpPoint.Clone();
                                        tmpShape.Vertices.Add(tmpPoint);
                                    }
                                    else if (shape.ShapeType == IxtadorShapeType.EllipticalArc || shape.ShapeType == IxtadorShapeType.Dot)
                                    {
                                        // Arcs and dots cannot absorb a segment, so they are
                                        // stored and a fresh line starts at the draw point.
                                        DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                                        shape = GetIxtadorLine(currLineList, currDrawPoint);
                                    }
                                }
                                else
                                {
                                    // With nothing pending, the segment simply becomes the new
                                    // pending line.
                                    shape = GetIxtadorLine(currLineList, currDrawPoint);
                                }

                                continue;
                            }
                        case "A":
                        case "DWGARC":
                            {
                                if (shape != null)
                                {
                                    if (shape.ShapeType == IxtadorShapeType.EllipticalArc)
                                    {
                                        var tmpShape = (IxtadorEllipticalArc) shape;
                                        var tmpPoint = new IxtadorPoint();
                                        // Tokens 3 and 4 are the new arc's center offset from the
                                        // draw point. The result is compared with the pending
                                        // arc's center after rounding both to 8 decimals.
                                        tmpPoint.X = currDrawPoint.X + Convert.ToSingle(currLineList[3], CultureInfo.InvariantCulture.NumberFormat);
                                        tmpPoint.Y = currDrawPoint.Y + Convert.ToSingle(currLineList[4], CultureInfo.InvariantCulture.NumberFormat);
                                        if (Math.Round(tmpPoint.X, 8) == Math.Round(tmpShape.CenterPoint.X, 8) &&
                                            Math.Round(tmpPoint.Y, 8) == Math.Round(tmpShape.CenterPoint.Y, 8))
                                        {
                                            // Same center, so the pending arc is extended to the
                                            // new end instead of adding a second arc.
                                            shape = GetEllipticalArc(tmpShape, currLineList, currDrawPoint);
                                        }
                                        else
                                        {
                                            DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                                            // A different center stores the old arc and starts a
                                            // new one.
                                            shape = GetIxtadorArc(currLineList, currDrawPoint);
                                        }
                                    }
                                    else if ((shape.ShapeType == IxtadorShapeType.Line) || (shape.ShapeType == IxtadorShapeType.Polyline)
                                        || (shape.ShapeType == IxtadorShapeType.Dot))
                                    {
                                        // Lines, polylines and dots are stored as they are, so a
                                        // pending polyline here is not checked for closing, unlike
                                        // on a move or at the end.
                                        DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                                        shape = GetIxtadorArc(currLineList, currDrawPoint);
                                    }
                                }
                                else
                                {
                                    // GetIxtadorArc returns null for collinear or degenerate
                                    // input. The pending shape is then null and the draw point
                                    // does not move.
                                    shape = GetIxtadorArc(currLineList, currDrawPoint);
                                }

                                continue;
                            }
                        case "DWGPOINT":
                            {
                                // Any pending shape, whatever its type, is stored before the dot
                                // is created, and the dot itself stays pending until the next
                                // command.
                                if (shape != null)
                                {
                                    DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                                    shape = GetIxtadorPoint(currLineList, currDrawPoint);
                                }
                                else
                                {
                                    shape = GetIxtadorPoint(currLineList, currDrawPoint);
                                }

                                continue;
                            }
                    }

                    // Reached only for tokens the command switch did not match. InputReader turns
                    // an empty line into a single empty token, and such lines are skipped.
                    if (string.IsNullOrEmpty(currLineList[0]))
                    {
                        continue;
                    }

                    currLineList[0] = currLineList[0].Trim();
                    // Only the first character decides: '!' marks a header line to keep, and
                    // anything else is an unknown command.
                    switch (currLineList[0][0])
                    {
                        case '!':
                            {
                                exceptionStrList.Add(currLineList[0]);
                                break;
                            }
                        default:
                            {
                                // The error text is recorded, and the flag makes the loop stop at
                                // its next iteration and makes DocumentReader return false.
                                mBeFailure = true;
                                ErrorInformationInstance.ErrorInformation.Add(ResourceStrings.GetString10());
                                break;
                            }
                    }

                    continue;
                }

                // Only lines rejected by VFor2Str get here; parsing stops, and the pending shape
                // is still flushed below.
                isSuccessfulConversion = false;
                break;
            }

            // Whatever shape was pending after the last line is stored, and a polyline gets the
            // same closing test as on a move.
            if (shape != null)
            {
                DocumentOfShapes.LayerList[0].ShapeList.Add(shape);

                if (shape.ShapeType == IxtadorShapeType.Polyline)
                {
                    var polyLine = (IxtadorPolyline)shape;
                    startPoint = polyLine.Vertices[0];
                    currPoint = polyLine.Vertices[polyLine.Vertices.Count - 1];
                    if (VFor1Value(startPoint.X, currPoint.X, Precision) && VFor1Value(startPoint.Y, currPoint.Y, Precision))
                    {
                        polyLine.Vertices.Remove(currPoint);
                        polyLine.Closed = true;
                    }
                }

                shape = null;
            }

            // The headers are parsed even when the loop stopped on failure or cancel, for whatever
            // '!' lines were read before that.
            if (exceptionStrList.Count > 0)
            {
                OutputReader(exceptionStrList);
            }

            return isSuccessfulConversion;
        }

        /// <summary>
        /// Fills mLogoInformation from the '!' lines collected during parsing. Each line is split
        /// on , ( ) = and ! with empty pieces dropped, and the first piece, once trimmed, is the
        /// keyword.
        /// </summary>
        private void OutputReader(IList<string> exceptionStrList)
        {
            int valueCount;
            IxtadorPoint tempPoint = new IxtadorPoint();
            string str;
            List<string> list = new List<string>();
            string tempStr = string.Empty;
            for (int i = 0; i < exceptionStrList.Count; i++)
            {
                str = exceptionStrList[i];
                if (str[0] != '!')
                {
                    continue;
                }

                // For example, "!wmax=(12.5,8)" splits into ["wmax","12.5","8"]. A line made only
                // of separator characters, such as "!!", gives no pieces and is skipped.
                list.AddRange(str.Split(new[] { ',', '(', ')', '=', '!' }, StringSplitOptions.RemoveEmptyEntries));
                valueCount = list.Count;
                if (valueCount <= 0)
                {
                    continue;
                }

                // Keyword matching is ordinal and case-sensitive, so "WMAX" would not match and
                // would fall through to the description handling.
                tempStr = list[0].Trim();
                switch (tempStr)
                {
                    case "wmax":
                        {
                            // The X and Y are always read from the last two pieces, so the example
                            // above gives the point (12.5,8) whatever comes between the keyword
                            // and them.
                            tempPoint = new IxtadorPoint(Convert.ToSingle(list[valueCount - 2], CultureInfo.InvariantCulture), Convert.ToSingle(list[valueCount - 1], CultureInfo.InvariantCulture));
                            mLogoInformation.OriginalBoundaryMaxPoint = tempPoint;
                            list.Clear();
                            continue;
                        }
                    case "wmin":
                        {
                            tempPoint = new IxtadorPoint(Convert.ToSingle(list[valueCount - 2], CultureInfo.InvariantCulture), Convert.ToSingle(list[valueCount - 1], CultureInfo.InvariantCulture));
                            mLogoInformation.OriginalBoundaryMinPoint = tempPoint;
                            list.Clear();
                            continue;
                        }
                    case "max":
                        {
                            tempPoint = new IxtadorPoint(Convert.ToSingle(list[valueCount - 2], CultureInfo.InvariantCulture), Convert.ToSingle(list[valueCount - 1], CultureInfo.InvariantCulture));
                            mLogoInformation.BoundaryMaxPoint = tempPoint;
                            list.Clear();
                            continue;
                        }
                    case "min":
                        {
                            tempPoint = new IxtadorPoint(Convert.ToSingle(list[valueCount - 2], CultureInfo.InvariantCulture), Convert.ToSingle(list[valueCount - 1], CultureInfo.InvariantCulture));
                            mLogoInformation.BoundaryMinPoint = tempPoint;
                            list.Clear();
                            continue;
                        }
                    case "height":
                        {
                            // The last piece is read as the single value, e.g. "!height=40" sets
                            // FileHeight to 40.
                            mLogoInformation.FileHeight = Convert.ToSingle(list[valueCount - 1], CultureInfo.InvariantCulture);
                            list.Clear();
                            continue;
                        }
                    case "width":
                        {
                            mLogoInformation.FileWidth = Convert.ToSingle(list[valueCount -1], CultureInfo.InvariantCulture);
                            list.Clear();
                            continue;
                        }
                    case "dwgunits":
                        {
                            var logoUnit = new Unit();
                            if (list[valueCount - 1].Trim() == "English")
                            {
                                logoUnit.UnitType = UnitType.English;
                            }
                            else if (list[valueCount - 1].Trim() == "Metric")
                            {
                                logoUnit.UnitType = UnitType.Metric;
                            }

                            list.Clear();
                            continue;
                        }
                }

                // A piece that is not a keyword becomes part of the description unless it contains
                // "version". Several such lines are joined with Environment.NewLine in file order.
                int index = list[0].IndexOf("version", StringComparison.Ordinal);
                if (index == -1)
                {
                    if (string.IsNullOrEmpty(mLogoInformation.FileDescription))
                    {
                        mLogoInformation.FileDescription = list[0];
                    }
                    else
                    {
                        mLogoInformation.FileDescription += Environment.NewLine;
                        mLogoInformation.FileDescription += list[0];
                    }
                }

                list.Clear();
            }
        }

        /// <summary>
        /// 读取一行数据
        /// </summary>
        /// <returns>一行数据</returns>
        private string Readline()
        {
            // Lines are trimmed so that InputReader's '!' test and the command match see the first
            // non-blank character.
            string readerLine = string.Empty;
            try
            {
                // Returns null at the end of the stream, which is the loop's stop signal in
                // DocumentOfShapesReader.
                var tempReaderLine = mReader.ReadLine();

                if (tempReaderLine != null)
                {
                    readerLine = tempReaderLine.Trim();
                }
                else
                {
                    readerLine = null;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return readerLine;
        }

        private static bool VFor2Str(List<string> currLineValue, int index)
        {
            // Scans the tokens from the given index onward and returns false as soon as one equals
            // DWGMIL, DWGINCH or DWGLINE. This catches two commands run together on one line, e.g.
            // "L 1 2 DWGLINE 3 4".
            var result = true;

            for (var i = index; i < currLineValue.Count; i++)
            {
                // A quick filter: single-character tokens and tokens whose second character sorts
                // at or below 'A', such as the numbers "10" or "-2", are skipped without the
                // uppercase comparison.
                if (currLineValue[i].Length <= 1 || currLineValue[i][1] <= 'A')
                {
                    continue;
                }

                var s = currLineValue[i].ToUpperInvariant();
                if (s != "DWGMIL" && s != "DWGINCH" && s != "DWGLINE")
                {
                    continue;
                }

                result = false;
                break;
            }

            return result;
        }

        /// <summary>
        /// 从当前行的数据获取“直线”类型的Gsi图形
        /// </summary>
        /// <param name="currLineList">数据列表</param>
        /// <param name="currPoint">当前绘制点</param>
        /// <returns>获取到的“直线”类型Gsi图形</returns>
        private static IxtadorLine GetIxtadorLine(List<string> currLineList, IxtadorPoint currPoint)
        {
            // The line starts at the draw point, and that same point object is then moved by
            // tokens 1 and 2, so the caller's draw point ends at the line's end.
            var ixtadorLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            ixtadorLine.StartPoint.X = currPoint.X;
            ixtadorLine.StartPoint.Y = currPoint.Y;
            float changeValue;

            // An unparsable offset is skipped and leaves that coordinate unmoved. For example,
            // from (5,5), "L 3,-2" gives the line (5,5)-(8,3) and leaves the draw point at (8,3).
            if (float.TryParse(currLineList[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out changeValue))
            {
                currPoint.X += changeValue;
            }

            if (float.TryParse(currLineList[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out changeValue))
            {
                currPoint.Y += changeValue;
            }

            ixtadorLine.EndPoint.X = currPoint.X;
            ixtadorLine.EndPoint.Y = currPoint.Y;

            return ixtadorLine;
        }

        /// <summary>
        /// 验证两点是否相同
        /// </summary>
        /// <param name="value1">一个点的值</param>
        /// <param name="value2">另一个点的值</param>
        /// <param name="precision">最小差值</param>
        /// <returns>相同为True，不相同为flase</returns>
        private static bool VFor1Value(double value1, double value2, double precision)
        {
            // With d = value1 - value2, the product (d - p)(d + p) is at most zero exactly when
            // |d| ≤ p. For example, 1.00005 against 1.0 gives (-0.00005)(0.00015) < 0, so the two
            // values count as equal.
            return (value1 - value2 - precision) * (value1 - value2 + precision) <= 0.0;
        }

        /// <summary>
        /// 从当前行的数据获取得字符串，并进行过滤处理，去除不必要字符
        /// </summary>
        /// <param name="readerLine">当前行的数据</param>
        /// <returns>获取的字符串列表</returns>
        private static List<string> InputReader(string readerLine)
        {
            string[] splitStr = null;
            // Commas, spaces and tabs all separate tokens, and runs of them produce empty pieces,
            // which are dropped below.
            char[] charArray = { ',', ' ', '\t' };
            List<string> readerLineList = new List<string>();

            if (!string.IsNullOrEmpty(readerLine))
            {
                if (readerLine.Length > 0 && readerLine[0] != '!')
                {
                    splitStr = readerLine.Split(charArray);
                    for (var i = 0; i < splitStr.Length; i++)
                    {
                        if (string.IsNullOrEmpty(splitStr[i]))
                        {
                            continue;
                        }

                        readerLineList.Add(splitStr[i]);
                    }
                }
                else if (readerLine[0] == '!')
                {
                    readerLineList.Add(readerLine);
                }
            }
            else
            {
                // An empty line yields a single empty token, so the caller can index [0] and then
                // skip the line.
                readerLineList.Add(string.Empty);
            }

            return readerLineList;
        }

        /// <summary>
        /// 从当前行的数据获取“椭圆弧”类型的Gsi图形
        /// </summary>
        /// <param name="ellipticalArc">“椭圆弧”类型的Gsi图形</param>
        /// <param name="currLineList">值列表</param>
        /// <param name="currPoint">当前绘制点</param>
        /// <returns>获取到的“椭圆弧”类型Gsi图形</returns>
        private static IxtadorShape GetEllipticalArc(IxtadorEllipticalArc ellipticalArc, IList<string> currLineList, IxtadorPoint currPoint)
        {
            // Extends an existing arc to a new end point. Tokens 1 and 2 give the end and tokens 3
            // and 4 the center, both as offsets from currPoint.
            var firstPoint = new IxtadorPoint();
            var thirdPoint = new IxtadorPoint();
            var centerPoint = new IxtadorPoint();
            // The sweep is measured from the arc's existing StartAngle, so the extended arc runs
            // from its original start to the new end.
            double beta = 0.0, startAngle = ellipticalArc.StartAngle;
            var averAngle = 2 * Math.PI;
            IxtadorShape ixtadorShape = null; ;

            firstPoint.X = currPoint.X;
            firstPoint.Y = currPoint.Y;
            thirdPoint.X = currPoint.X + Convert.ToSingle(currLineList[1], CultureInfo.InvariantCulture.NumberFormat);
            thirdPoint.Y = currPoint.Y + Convert.ToSingle(currLineList[2], CultureInfo.InvariantCulture.NumberFormat);
            centerPoint.X = currPoint.X + Convert.ToSingle(currLineList[3], CultureInfo.InvariantCulture.NumberFormat);
            centerPoint.Y = currPoint.Y + Convert.ToSingle(currLineList[4], CultureInfo.InvariantCulture.NumberFormat);

            // The turn direction comes from the vectors of the current point and the new end
            // relative to the center. Results other than 1 or 2 leave the arc's previous
            // SweepAngle in place.
            var isOrientation = ComputeOrientation(firstPoint.X - centerPoint.X, firstPoint.Y - centerPoint.Y, thirdPoint.X - centerPoint.X, thirdPoint.Y - centerPoint.Y);

            switch (isOrientation)
            {
                // Clockwise: beta is brought into (startAngle - 2π, startAngle], giving a sweep in
                // (-2π, 0]. For example, start 0 and end angle π/2 gives beta -3π/2 and a sweep of
                // -3π/2.
                case 1:
                    {
                        beta = (float)Math.Atan2(thirdPoint.Y - centerPoint.Y, thirdPoint.X - centerPoint.X);
                        while (beta < startAngle)
                        {
                            beta = beta + averAngle;
                        }

                        while (beta > startAngle)
                        {
                            beta = beta - averAngle;
                        }

                        ellipticalArc.SweepAngle = (float)(beta - startAngle);
                        break;
                    }
                // Counterclockwise: beta ends in [startAngle, startAngle + 2π), giving a sweep in
                // [0, 2π). For example, start 0 and end angle -π/2 goes -π/2 → 3π/2 → -π/2 → 3π/2.
                case 2:
                    {
                        beta = (float)Math.Atan2(thirdPoint.Y - centerPoint.Y, thirdPoint.X - centerPoint.X);
                        while (beta < 0)
                        {
                            beta = beta + averAngle;
                        }

                        while (beta > startAngle)
                        {
                            beta = beta - averAngle;
                        }

                        while (beta < startAngle)
                        {
                            beta = beta + averAngle;
                        }

                        ellipticalArc.SweepAngle = (float)(beta - startAngle);
                        break;
                    }
            }

            // A zero sweep means the new end landed back on the start angle, which is treated as
            // one full positive turn.
            if (ellipticalArc.SweepAngle == 0)
            {
                ellipticalArc.SweepAngle = (float)averAngle;
            }

            // The draw point moves to the new end on every path, before the full-turn check.
            currPoint.X = thirdPoint.X;
            currPoint.Y = thirdPoint.Y;
            // The sweep is compared after rounding to 6 decimals, since it was stored as a float.
            // A full turn returns a clone with the ellipse manipulator instead of the arc that was
            // passed in.
            if (Math.Round(ellipticalArc.SweepAngle, 6) == Math.Round((float)averAngle, 6))
            {
                //将圆弧转换成椭圆
                var tmp = (IxtadorEllipticalArc) ellipticalArc.Clone();
                tmp.Manipulator =
                    ShapeFactory.GetManipulator(IxtadorManipulatorType
                        .ShapeEllipseManipulator);
                ixtadorShape = tmp;
            }
            else
            {
                ixtadorShape = ellipticalArc;
            }
            return ixtadorShape;
        }
        
        /// <summary>
        /// 从当前行的数据获取“点”类型的Gsi图形
        /// </summary>
        /// <param name="currLineList">值列表</param>
        /// <param name="currPoint">当前绘制点</param>
        /// <returns>获取到的“点”类型Gsi图形</returns>
        private static IxtadorDot GetIxtadorPoint(IList<string> currLineList, IxtadorPoint currPoint)
        {
            // Tokens 1 and 2 move the shared draw point in place, and the dot sits at the result.
            // For example, from (1,1), "DWGPOINT 2 0" gives a dot at (3,1).
            var ixtadorPoint = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
            float tempFloat;
            // This TryParse overload uses the current culture, unlike GetIxtadorLine, which fixes
            // the invariant culture. A failed parse leaves that coordinate unmoved.
            if (float.TryParse(currLineList[1], out tempFloat))
            {
                currPoint.X = currPoint.X + tempFloat;
            }

            if (float.TryParse(currLineList[2], out tempFloat))
            {
                currPoint.Y = currPoint.Y + tempFloat;
            }

            ixtadorPoint.X = currPoint.X;
            ixtadorPoint.Y = currPoint.Y;

            return ixtadorPoint;
        }

        /// <summary>
        ///从当前行的数据获取“椭圆弧”类型的Gsi图形
        /// </summary>
        /// <param name="currLineList">值列表</param>
        /// <param name="currPoint">当前绘制点</param>
        /// <returns>获取到的“椭圆弧”类型Gsi图形</returns>
        private static IxtadorEllipticalArc GetIxtadorArc(IList<string> currLineList, IxtadorPoint currPoint)
        {
            // Builds a new arc at the draw point: tokens 1 and 2 are the end offset and tokens 3
            // and 4 the center offset. In the locals, centerPoint holds the start (the current
            // point), firstPoint the end and thirdPoint the center.
            var ixtadorArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            ixtadorArc.Manipulator =
                ShapeFactory.GetManipulator(IxtadorManipulatorType.ShapeEllipticalArcNonConstrainedManipulator);
            var firstPoint = new IxtadorPoint();
            var thirdPoint = new IxtadorPoint();
            var centerPoint = new IxtadorPoint();

            float tempFloat;
            float beta = 0f, startAngle = 0f, sweepAngle = 0f;
            var averAngle = (float)(2 * Math.PI);

            centerPoint.X = currPoint.X;
            centerPoint.Y = currPoint.Y;

            // A failed parse skips the assignment, so that coordinate keeps whatever new
            // IxtadorPoint() holds rather than the draw point's value.
            if (float.TryParse(currLineList[1], out tempFloat))
            {
                firstPoint.X = currPoint.X + tempFloat;
            }

            if (float.TryParse(currLineList[2], out tempFloat))
            {
                firstPoint.Y = currPoint.Y + tempFloat;
            }

            if (float.TryParse(currLineList[3], out tempFloat))
            {
                thirdPoint.X = currPoint.X + tempFloat;
            }

            if (float.TryParse(currLineList[4], out tempFloat))
            {
                thirdPoint.Y = currPoint.Y + tempFloat;
            }

            // The center goes to CenterPoint. The radius is the distance from the start to the
            // center; the end point's distance to the center is not checked.
            ixtadorArc.CenterPoint = thirdPoint;
            ixtadorArc.MajorLength = (float)Math.Abs(Math.Sqrt(Math.Pow(centerPoint.X - thirdPoint.X, 2) + (float)Math.Pow(centerPoint.Y - thirdPoint.Y, 2)));
            // The direction compares the start vector with the end vector, both taken relative to
            // the center.
            var isOrientation = ComputeOrientation(centerPoint.X - thirdPoint.X, centerPoint.Y - thirdPoint.Y, firstPoint.X - thirdPoint.X, firstPoint.Y - thirdPoint.Y);

            switch (isOrientation)
            {
                // Clockwise: the start angle (the local sweepAngle) is normalised into [0, 2π),
                // and beta is pulled into (start - 2π, start], so the difference stored in
                // startAngle is negative or zero.
                case 1:
                    {
                        sweepAngle = (float)Math.Atan2(centerPoint.Y - thirdPoint.Y, centerPoint.X - thirdPoint.X);
                        while (sweepAngle < 0)
                        {
                            sweepAngle = sweepAngle + averAngle;
                        }

                        beta = (float)Math.Atan2(firstPoint.Y - thirdPoint.Y, firstPoint.X - thirdPoint.X);
                        while (beta < sweepAngle)
                        {
                            beta = beta + averAngle;
                        }

                        while (beta > sweepAngle)
                        {
                            beta = beta - averAngle;
                        }

                        startAngle = beta - sweepAngle;
                        break;
                    }
                // Counterclockwise: beta is raised into [start, start + 2π), so the difference is
                // in [0, 2π).
                case 2:
                    {

                        sweepAngle = (float)Math.Atan2(centerPoint.Y - thirdPoint.Y, centerPoint.X - thirdPoint.X);
                        while (sweepAngle < 0)
                        {
                            sweepAngle = sweepAngle + averAngle;
                        }

                        beta = (float)Math.Atan2(firstPoint.Y - thirdPoint.Y, firstPoint.X - thirdPoint.X);
                        while (beta < 0)
                        {
                            beta = beta + averAngle;
                        }

                        while (beta > sweepAngle)
                        {
                            beta = beta - averAngle;
                        }

                        while (beta < sweepAngle)
                        {
                            beta = beta + averAngle;
                        }

                        startAngle = beta - sweepAngle;
                        break;
                    }

                // The start and end give no usable direction. The new arc is discarded, and
                // currPoint is left where it was.
                case 3:
                    {
                        // 直线
                        return null;
                    }

                case -1:
                    {
                        // 重叠
                       return  null;
                    }
                
            }

            // The locals are stored crosswise: sweepAngle holds the start direction and startAngle
            // the sweep. For example, start (10,0) with center offset (-10,0) and end offset
            // (-10,10) gives center (0,0), orientation 2, StartAngle 0, SweepAngle π/2 and radius
            // 10.
            ixtadorArc.StartAngle = (float)sweepAngle;
            ixtadorArc.SweepAngle = (float)startAngle;
            currPoint.X = firstPoint.X;
            currPoint.Y = firstPoint.Y;

            return ixtadorArc;
        }

        /// <summary>
        /// 判断三点方向
        /// </summary>
        /// <param name="xFirst">第一点x坐标</param>
        /// <param name="yFirst">第一点y坐标</param>
        /// <param name="xSecond">第二点x坐标</param>
        /// <param name="ySecond">第二点y坐标</param>
        /// <returns>方向标识(1,2)</returns>
        private static int ComputeOrientation(double xFirst, double yFirst, double xSecond, double ySecond)
        {
            // Classifies the turn from the first vector to the second, both taken from an arc's
            // center. The blocks give 1 for clockwise, e.g. (1,1) to (1,0), and 2 for
            // counterclockwise, e.g. (1,1) to (0,1). 3 marks identical vectors, and -1 covers the
            // remaining ties, such as zero vectors or (1,0) with (-1,0).
            var result = -1;

            // Both vectors lie on the left (x ≤ 0, at least one strictly negative). Rising y is
            // clockwise there, and when y ties, the x order and the side of the x-axis decide.
            if ((xFirst <= 0 && xSecond < 0) || (xFirst < 0 && xSecond <= 0))
            {
                if (yFirst > ySecond)
                {
                    result = 2;
                }
                else if (yFirst < ySecond)
                {
                    result = 1;
                }
                else
                {
                    if (xFirst < xSecond)
                    {
                        if (yFirst > 0)
                        {
                            result = 1;
                        }
                        else if (yFirst < 0)
                        {
                            result = 2;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (xFirst > xSecond)
                    {
                        if (yFirst > 0)
                        {
                            result = 2;
                        }
                        else if (yFirst < 0)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if(xFirst == xSecond)
                    {
                        result = 3;
                    }
                    else
                    {
                        result = -1;
                    }
                }

                return result;
            }

            // The mirror of the left-side block: on the right, falling y is clockwise, e.g. (1,1)
            // to (1,0) gives 1.
            if ((xFirst > 0 && xSecond >= 0) || (xFirst >= 0 && xSecond > 0))
            {
                if (yFirst > ySecond)
                {
                    result = 1;
                }
                else if (yFirst < ySecond)
                {
                    result = 2;
                }
                else
                {
                    if (xFirst < xSecond)
                    {
                        if (yFirst > 0)
                        {
                            result = 1;
                        }
                        else if (yFirst < 0)
                        {
                            result = 2;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (xFirst > xSecond)
                    {
                        if (yFirst > 0)
                        {
                            result = 2;
                        }
                        else if (yFirst < 0)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (xFirst == xSecond)
                    {
                        result = 3;
                    }
                    else
                    {
                        result = -1;
                    }
                }

                return result;
            }

            // Reached when the x signs differ or both x are zero, with both vectors in the upper
            // half: moving to larger x is clockwise.
            if ((yFirst > 0 && ySecond >= 0) || (yFirst >= 0 && ySecond > 0))
            {
                if (xFirst > xSecond)
                {
                    result = 2;
                }
                else if (xFirst < xSecond)
                {
                    result = 1;
                }
                else
                {
                    if (yFirst < ySecond)
                    {
                        if (xFirst > 0)
                        {
                            result = 2;
                        }
                        else if (xFirst < 0)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (yFirst > ySecond)
                    {
                        if (xFirst > 0)
                        {
                            result = 1;
                        }
                        else if (xFirst < 0)
                        {
                            result = 2;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (yFirst == ySecond)
                    {
                        result = 3;
                    }
                    else
                    {
                        result = -1;
                    }
                }

                return result;
            }

            // Lower-half mirror of the previous block: moving to larger x is counterclockwise,
            // e.g. (1,-1) to (2,-1) gives 2.
            if ((yFirst <= 0 && ySecond < 0) || (yFirst < 0 && ySecond <= 0))
            {
                if (xFirst > xSecond)
                {
                    result = 1;
                }
                else if (xFirst < xSecond)
                {
                    result = 2;
                }
                else
                {
                    if (yFirst < ySecond)
                    {
                        if (xFirst > 0)
                        {
                            result = 2;
                        }
                        else if (xFirst < 0)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (yFirst > ySecond)
                    {
                        if (xFirst > 0)
                        {
                            result = 1;
                        }
                        else if (xFirst < 0)
                        {
                            result = 2;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (yFirst == ySecond)
                    {
                        result = 3;
                    }
                    else
                    {
                        result = -1;
                    }
                }

                return result;
            }

            const int Init = 5;
            int flag1, flag2, flag3, flag4;
            flag4 = flag3 = flag2 = flag1 = Init;
            flag1 = xFirst < 0 ? -1 : (xFirst > 0 ? 1 : 0);
            flag2 = xSecond < 0 ? -1 : (xSecond > 0 ? 1 : 0);
            flag3 = yFirst < 0 ? -1 : (yFirst > 0 ? 1 : 0);
            flag4 = ySecond < 0 ? -1 : (ySecond > 0 ? 1 : 0);
            // The vectors lie in opposite quadrants, with signs differing on both axes. The sign
            // of the x sum, or else of the y sum, tells which side the short way passes; for
            // example, (2,-1) to (-1,1) has x sum 1 and rising y, so it gives 2.
            if (flag1 != flag2 && flag3 != flag4)
            {
                if ((xFirst + xSecond) > 0)
                {
                    if (yFirst < ySecond)
                    {
                        result = 2;
                    }
                    else if (yFirst > ySecond)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }

                    return result;
                }

                if ((xFirst + xSecond) < 0)
                {
                    if (yFirst < ySecond)
                    {
                        result = 1;
                    }
                    else if (yFirst > ySecond)
                    {
                        result = 2;
                    }
                    else
                    {
                        result = -1;
                    }

                    return result;
                }

                if ((yFirst + ySecond) > 0)
                {
                    if (xFirst < xSecond)
                    {
                        result = 1;
                    }
                    else if (xFirst > xSecond)
                    {
                        result = 2;
                    }
                    else
                    {
                        result = -1;
                    }

                    return result;
                }

                if ((yFirst + ySecond) < 0)
                {
                    if (xFirst < xSecond)
                    {
                        result = 2;
                    }
                    else if (xFirst > xSecond)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }

                    return result;
                }
            }

            // No block decided, e.g. for exactly opposite vectors whose sums are both zero, so the
            // result stays -1.
            return result;
        }
        #region File Reader Overriden methods =========================================================================

        /// <summary>
        /// Perform Read Method
        /// </summary>
        protected override bool ReadFile(string filePath)
        {
            // Any reader left from an earlier call is closed before the new one replaces it.
            var result = false;
            if (mReader != null)
            {
                mReader.Close();
            }

            // For a missing file the result is false, and neither the document nor the header
            // information is touched.
            if (File.Exists(filePath))
            {
                // Encoding.Default depends on the runtime and the machine, so the same file can
                // decode differently on different systems.
                mReader = new StreamReader(filePath, System.Text.Encoding.Default);
                result = DocumentReader();
            }

            return result;
        }

        protected override bool ReadFile(Stream stream)
        {
            var result = false;
            if (mReader != null)
            {
                mReader.Close();
            }

            // The StreamReader takes over the caller's stream, and DocumentReader's Close at the
            // end of parsing closes that stream as well.
            mReader = new StreamReader(stream);
            result = DocumentReader();

            return result;
        }

        #endregion

        #region Disposing ===========================================================================================
        /// <summary> 
        /// Dispose routine.
        /// </summary> 
        public void Dispose()
        {
            // Finalization is suppressed because the only resource, mReader, is released here.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary> 
        /// Actual Dispose Routine. 
        /// </summary> 
        /// <param name="isDisposing">Flag indicating whether we are disposing</param> 
        private void Dispose(bool isDisposing)
        {
            // The flag makes repeated Dispose calls harmless. mReader may already have been closed
            // by DocumentReader, and disposing it again is allowed by StreamReader.
            if (!mDisposed)
            {
                if (isDisposing)
                {
                    if (mReader != null)
                    {
                        mReader.Dispose();
                    }
                }
            }

            mDisposed = true;
        }
        #endregion
    }
}
