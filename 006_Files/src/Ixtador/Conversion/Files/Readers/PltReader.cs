/*
 * Converts an HPGL plot stream into shapes on one new layer of the shape document. ReadFile opens
 * a StreamReader, PerformFileReadOperation checks for a target document and runs ParseHpgl, which
 * hands escape sequences to ReadEscape and sends every two-letter command to a handler. Handlers
 * read their numbers through ParseReadDouble and keep the pen position in user units in
 * currentPosition. Every coordinate they emit goes through ToPlotterUnits, using the IP and SC
 * scaling state. Finished shapes collect in hatchBoundaryShapes, which is copied into the layer
 * after the stream ends. Polygon mode (PM) instead routes drawing into interruptedArea, so FP and
 * EP can later turn it into hatches or outlines.
 */
namespace Ixtador.Conversion.Files.Readers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Text;

    using Ixtador.Framework.AppFramework;
    using Ixtador.Framework.Factory;
    using Ixtador.Framework.Hatch;
    using Ixtador.Framework.Shapes;
    using Ixtador.Framework.Shapes.Manipulator;
    using Ixtador.Conversion.Files.Misc;

    /// <summary>
    /// This file reader reads HPGL plot files (*.plt) into a single
    /// shape document. 
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof(PltReader), "PLT")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "An HPGL reader understands lots of stuff.")]
    public sealed class PltReader : FileReader, IDisposable
    {
        /// <summary>
        /// Single-precision values of 2π and π/2, used by the arc code to shift and normalise
        /// angles in radians.
        /// </summary>
        private const float TwoPi = 6.2831855f;
        private const float HalfPi = 1.5707964f;

        // Fields
        private double boundBoxLeft;
        /// <summary>
        /// These extents, together with boundBoxLeft, track every emitted shape in plotter units.
        /// InitializeBoundingBox starts them inverted, so the first Math.Min or Math.Max replaces
        /// them.
        /// </summary>
        private double boundBoxLower;
        private double boundBoxRight;
        private double boundBoxUpper;
        /// <summary>
        /// Single source of input. Every parsing method peeks and reads from it in sequence, so
        /// each handler must leave it just after the characters it consumed.
        /// </summary>
        private StreamReader plotFileReader;
        /// <summary>
        /// Scaling points in plotter units, set by IP and reset by IN. ToPlotterUnits anchors user
        /// coordinates at plotterPoint1.
        /// </summary>
        private IxtadorPoint plotterPoint1;
        private IxtadorPoint plotterPoint2;
        /// <summary>
        /// Corners of the user-unit window set by SC; userPoint1 maps onto plotterPoint1.
        /// </summary>
        private IxtadorPoint userPoint1;
        private IxtadorPoint userPoint2;
        /// <summary>
        /// Pen number from SP or from the second PW parameter, used as an index into penWidths.
        /// </summary>
        private int currentPen;
        private float[] penWidths;
        /// <summary>
        /// Pen state and absolute/relative mode, shared by PU, PD, PA, PR and the shape handlers.
        /// </summary>
        private bool penDown;
        private bool relativePlotting;
        /// <summary>
        /// True between PM0 and PM2; while it is set, the drawing handlers route shapes into
        /// interruptedArea instead of the output list.
        /// </summary>
        private bool penInterruption;
        /// <summary>
        /// Set by PM1 when a subpolygon was closed and cleared by the next drawing step. The first
        /// pen-up move after a closure therefore restarts polygonStartPoint instead of being
        /// recorded.
        /// </summary>
        private bool penInterruptionCompleted;
        /// <summary>
        /// Pen-down state saved at PM0 and restored at PM2.
        /// </summary>
        private bool PenPreviousState;
        /// <summary>
        /// Polygon buffer. Pen-down shapes go to its background list and pen-up moves to its
        /// foreground list; MarkBoundary separates subpolygons for FillPolygon.
        /// </summary>
        private ShapeGroups interruptedArea;
        /// <summary>
        /// Start of the current subpolygon in user units, used by PM1 and PM2 to add a closing
        /// line.
        /// </summary>
        private IxtadorPoint polygonStartPoint;
        /// <summary>
        /// Plotter units per user unit on each axis; both stay 1 until SC sets them.
        /// </summary>
        private float scaleFactorX;
        private float scaleFactorY;
        /// <summary>
        /// Chooses in PlotPoints whether pen-down moves are merged into wipPolyline or emitted as
        /// separate lines. The constructor sets it to true.
        /// </summary>
        private bool combineSegments;
        /// <summary>
        /// State of the polyline built from consecutive pen-down moves. polylineStarted marks that
        /// wipPolyline holds a start vertex, and vertexCount counts the segments added after it.
        /// ParseHpgl resets both after each FlushPolyline.
        /// </summary>
        private bool polylineStarted;
        private int vertexCount;
        private IxtadorPolyline wipPolyline;
        /// <summary>
        /// Fill type, hatch angle in degrees and hatch line spacing, set by FT and read when a
        /// hatch is built.
        /// </summary>
        private FillType CurrentFill;
        private float hatchAngle;
        private float hatchSpacing;
        /// <summary>
        /// One hundredth of the P1-P2 diagonal, recomputed whenever P1 or P2 changes.
        /// </summary>
        private float defaultHatchSpacing;
        /// <summary>
        /// Every shape produced for the output, hatches included; ParseHpgl copies this list into
        /// the layer once the stream ends.
        /// </summary>
        private List<IxtadorShape> hatchBoundaryShapes;
        /// <summary>
        /// Current pen position in user units. Handlers convert copies of it to plotter units for
        /// shapes but keep this field in user units.
        /// </summary>
        private IxtadorPoint currentPosition;
        private bool isDisposed;
     
        /// <summary>
        /// Allocates the point objects that the conversion methods write into, nine pen-width slots
        /// and the output list. Scaling values are left for InitializeShapeParameters to set.
        /// </summary>
        public PltReader()
        {
            this.currentPosition = new IxtadorPoint();
            this.hatchBoundaryShapes = new List<IxtadorShape>();
            this.combineSegments = true;
            this.polygonStartPoint = new IxtadorPoint();
            this.penWidths = new float[9];
            this.plotterPoint1 = new IxtadorPoint();
            this.plotterPoint2 = new IxtadorPoint();
            this.userPoint1 = new IxtadorPoint();
            this.userPoint2 = new IxtadorPoint();
        }

        // Methods
        private void InitializeBoundingBox()
        {
            // Starts the box inverted (left and lower above right and upper), so any coordinate
            // below 40000 and above -40000 replaces it on the first comparison.
            this.boundBoxLeft = 40000.0;
            this.boundBoxLower = 40000.0;
            this.boundBoxUpper = -40000.0;
            this.boundBoxRight = -40000.0;
        }

        /// <summary>
        /// Example: with the default P1 (0,0) and P2 (9000,12000) the diagonal is 15000, so the
        /// default spacing is 150.
        /// </summary>
        private void ComputeDefaultSpacing()
        {
            this.defaultHatchSpacing = (float)(0.01 * Math.Sqrt(Math.Pow((double)(this.plotterPoint1.X - this.plotterPoint2.X), 2.0) + Math.Pow((double)(this.plotterPoint1.Y - this.plotterPoint2.Y), 2.0)));
        }

        /// <summary>
        /// Resets scaling, pen state, hatch settings and pen widths, both at start-up and on IN. It
        /// starts a fresh polygon buffer but leaves currentPosition, the fill type, the
        /// polygon-mode flags and the output list as they are.
        /// </summary>
        private void InitializeShapeParameters()
        {
            this.plotterPoint1.X = 0f;
            this.plotterPoint1.Y = 0f;
            this.plotterPoint2.X = 9000f;
            this.plotterPoint2.Y = 12000f;
            this.userPoint1.X = 0f;
            this.userPoint1.Y = 0f;
            this.userPoint2.X = 9000f;
            this.userPoint2.Y = 12000f;
            this.penDown = false;
            this.relativePlotting = false;
            // Spacing must be computed after P1 and P2 are reset, because it depends on their
            // distance.
            this.ComputeDefaultSpacing();
            this.hatchAngle = 0f;
            this.hatchSpacing = this.defaultHatchSpacing;
            this.interruptedArea = new ShapeGroups();
            for (int i = 0; i < this.penWidths.Length; i++)
            {
                this.penWidths[i] = 355.6f;
            }
            this.scaleFactorX = 1f;
            this.scaleFactorY = 1f;
        }

        /// <summary>
        /// Read command and move stream pointer accordingly
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Legacy code.")]
        private int ReadCommandAndPosition()
        {
            // Skips non-letter characters, such as separators and terminators left by the previous
            // command. It then returns the next two characters as one code, the first in the high
            // byte and the second in the low byte. Bit 5 of each byte is cleared, so lower-case
            // letters match the upper-case cases in ParseHpgl. Returns -1 when the stream ends
            // before a letter.
            int readChar = default(int);
            int returnChar = -1;

            try
            {
                readChar = plotFileReader.Read();

                // A character is kept only if it lies in 'A'..'Z' or 'a'..'z'; the codes between
                // those ranges are punctuation.
                while (readChar < 'A' || readChar > 'z' || (readChar < 'a' && readChar > 'Z'))
                {
                    readChar = plotFileReader.Read();

                    if (readChar == -1)
                    {
                        return -1;
                    }
                }

                returnChar = readChar << 8;
                // The second character is taken as it is, without a letter check.
                readChar = plotFileReader.Read();
                returnChar |= readChar;
            }
            catch (Exception ex)
            {
                Console.WriteLine(EmbeddedStrings.DecodeString(-668384165) + ex.Message);
                throw;
            }

            // Example: "pd" gives 0x7064, and masking with 0xDFDF yields 0x5044, which equals ('P'
            // << 8) | 'D'.
            return returnChar & 0Xdfdf;
        }

        /// <summary>
        /// Handles ESC followed by '.'. If the next character is one of the listed letters, the
        /// stream is consumed up to and including the next ':' or to its end. For any other
        /// character nothing is consumed.
        /// </summary>
        private void SkipDeviceControl()
        {
            int currentChar = plotFileReader.Peek();

            switch (currentChar)
            {
                case '@':
                case 'H':
                case 'I':
                case 'M':
                case 'N':
                case 'P':
                case 'Q':
                case 'S':
                case 'T':
                    break;

                default:
                    return;
            }

            do
            {
                currentChar = plotFileReader.Read();

                if (currentChar == ':')
                {
                    break;
                }
            }
            while (currentChar != -1);
        }

        /// <summary>
        /// Tokenizes the text after an escape sequence line by line and decides from the tokens
        /// whether parsing returns to HPGL. Tokens end at spaces, tabs or '=' outside double
        /// quotes, and at line ends; all but the first are upper-cased outside quotes. Tokens 0 to
        /// 4 are matched against fixed strings. When a line ends with a decision recorded in
        /// headerResult, that decision is returned; at the end of the stream the result is false.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private bool IsJobLanguageHeader()
        {
            // One slot is reserved for the terminator, so tokens are cut at 256 characters.
            int bufSize = 257;
            char[] buffer = new char[bufSize];
            int curCharAscii;
            // headerResult stays -2 until a line produces a decision. matchCount tracks how many
            // tokens of the multi-token match have succeeded in order.
            int matchCount = 0, tokenIndex = 0, headerResult = -2, lineEnded = 0, charTokens;
            bool bufferFull, OpenQuoteFound;
            string s = String.Empty;

            do
            {
                bufferFull = false;
                OpenQuoteFound = false;

                for (charTokens = 0; ; charTokens++)
                {
                    curCharAscii = plotFileReader.Peek();

                    // An embedded ESC is skipped through its closing 'X', which is also consumed.
                    if (curCharAscii == 27)
                    {
                        while (curCharAscii != 'X' && curCharAscii != -1)
                        {
                            curCharAscii = plotFileReader.Read();
                            curCharAscii = plotFileReader.Peek();
                        }

                        curCharAscii = plotFileReader.Read();
                    }

                    // At the last slot the token is cut off, and the character just peeked is not
                    // consumed.
                    if (charTokens == (bufSize - 1))
                    {
                        bufferFull = true;
                        buffer[charTokens] = '\0';
                    }

                    if (bufferFull == false) curCharAscii = plotFileReader.Read();

                    // The first token and quoted text keep their case; later tokens are
                    // upper-cased with the invariant culture.
                    buffer[charTokens] = ((tokenIndex == 0) || OpenQuoteFound)
                                            ? (char)curCharAscii
                                            : Convert.ToString((char)curCharAscii, CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture)[0];

                    if (curCharAscii == -1)
                    {
                        if (bufferFull == true) break;

                        buffer[charTokens] = '\0';
                        break;
                    }

                    // A '=' that opens a token becomes a one-character token. curCharAscii is set
                    // to a space so the whitespace pass below runs.
                    if (curCharAscii == '=' && charTokens == 0)
                    {
                        buffer[charTokens] = '=';
                        buffer[++charTokens] = '\0';
                        curCharAscii = 32;

                        break;
                    }

                    if (curCharAscii == ' ' || curCharAscii == '\t' || curCharAscii == '=')
                    {
                        if (OpenQuoteFound) continue;
                        
                        if (bufferFull == true) break;

                        buffer[charTokens] = '\0';
                        break;
                    }

                    if (curCharAscii == '\n' || curCharAscii == '\r')
                    {
                        if (bufferFull == false) buffer[charTokens] = '\0';

                        lineEnded = 1;
                        break;
                    }

                    // The quote is toggled after the delimiter checks, so the quote character
                    // itself stays in the token.
                    if (curCharAscii == '"') OpenQuoteFound = !OpenQuoteFound;
                }

                if (charTokens > 0)
                {
                    // Only non-empty tokens advance tokenIndex. charTokens equals the token length
                    // because the delimiter slot is not counted.
                    s = new string(buffer, 0, charTokens);

                    // Returning true here makes ParseEscapeCommands return, so ParseHpgl resumes
                    // reading commands.
                    if (tokenIndex == 0 && s.IndexOf(EmbeddedStrings.DecodeString(-668384205), System.StringComparison.Ordinal) < 0)
                    {
                        return true;
                    }

                    // On the second token, one match decides at once. Another match starts a chain
                    // that tokens 2, 3 and 4 must continue in order, with token 4 giving the final
                    // decision.
                    if (tokenIndex == 1 && s.IndexOf(EmbeddedStrings.DecodeString(-668384212), System.StringComparison.Ordinal) >= 0)
                    {
                        headerResult = 1;
                    }
                    else if (tokenIndex == 1 && s.IndexOf(EmbeddedStrings.DecodeString(-668384218), System.StringComparison.Ordinal) >= 0)
                    {
                        ++matchCount;
                    }
                    else if (tokenIndex == 2 && matchCount == 1 && s.IndexOf(EmbeddedStrings.DecodeString(-668384238), System.StringComparison.Ordinal) >= 0)
                    {
                        ++matchCount;
                    }
                    else if (tokenIndex == 3 && matchCount == 2 && s.IndexOf(EmbeddedStrings.DecodeString(-668384253), System.StringComparison.Ordinal) >= 0)
                    {
                        ++matchCount;
                    }
                    else if (tokenIndex == 4 && matchCount == 3)
                    {
                        // Only a match after the first character counts, because IndexOf must be
                        // greater than zero.
                        headerResult = (s.IndexOf(EmbeddedStrings.DecodeString(-668384005), System.StringComparison.Ordinal) > 0) ? 1 : 0;
                    }

                    tokenIndex++;
                }

                #region WhiteSpaceParse

                // Skips whitespace between tokens. On the first pass curCharAscii is the delimiter
                // already read, so nothing is read; later passes consume the character peeked
                // before. A newline seen on the way marks the line end, and ESC stops the skip.
                bool AtStart = true;

                while (curCharAscii != 27)
                {
                    if (curCharAscii != ' ' && curCharAscii != '\t' && curCharAscii != '\n' && curCharAscii != '\r')
                    {
                        break;
                    }

                    if (!AtStart) curCharAscii = plotFileReader.Read();
                    if (curCharAscii == '\n') lineEnded = 1;
                    curCharAscii = plotFileReader.Peek();
                    AtStart = false;
                }

                // At a line end the token counters restart for the next line. The method returns
                // only if this line settled headerResult.
                if (lineEnded == 1)
                {
                    lineEnded = 0;
                    matchCount = 0;
                    tokenIndex = 0;
                    if (-2 != headerResult) return headerResult == 1;
                }

                #endregion
            }
            while (curCharAscii != -1);

            return false;
        }

        /// <summary>
        /// Walks an escape sequence after ESC, feeding each character read back in as the next
        /// value of escape. For '%', a '-' marks the extended form. A following '0' or '1' then 'A'
        /// keeps parsing and 'B' returns. The characters '1','2','3','4','5','X' after '-' hand the
        /// next text to IsJobLanguageHeader. Outside the extended form, the walk also returns once
        /// escape is neither '%' nor 'E'.
        /// </summary>
        private void ParseEscapeCommands(int escape)
        {
            int tmpChar, curCharAscii;
            int ii = 0;
            bool ExtointFound = false;
            bool currentImageParsingDone = true;
            // curCharAscii is never reassigned, so the check below depends only on escape.
            curCharAscii = 27;
            tmpChar = plotFileReader.Peek();

            while (tmpChar != -1)
            {
                tmpChar = plotFileReader.Read();

                if (curCharAscii == 27 && escape == '%')
                {
                    if (tmpChar == '-')
                    {
                        tmpChar = plotFileReader.Read();
                        ExtointFound = true;
                    }

                    if (tmpChar == -1)
                    {
                        return;
                    }

                    if (tmpChar == '0' || tmpChar == '1')
                    {
                        ii = plotFileReader.Read();

                        switch (ii)
                        {
                            case 'A':
                                currentImageParsingDone = false;
                                // continue skips the update of escape, so the next character is
                                // again treated as following '%'.
                                continue;

                            case 'B':
                                return;

                            case '2':
                                if (ExtointFound && tmpChar == '1')
                                {
                                    // The && chain stops at the first mismatching character, which
                                    // stays consumed.
                                    if ('3' == (tmpChar = plotFileReader.Read()) &&
                                        '4' == (tmpChar = plotFileReader.Read()) &&
                                        '5' == (tmpChar = plotFileReader.Read()) &&
                                        'X' == (tmpChar = plotFileReader.Read()))
                                    {
                                        // A true result ends escape handling so that ParseHpgl
                                        // resumes. Otherwise parsing stays in escape mode until a
                                        // later '%' sequence ends it.
                                        if (IsJobLanguageHeader())
                                        {
                                            return;
                                        }

                                        currentImageParsingDone = false;
                                        continue;
                                    }
                                }

                                break;
                        }
                    }

                    if (currentImageParsingDone)
                    {
                        return;
                    }
                }

                // Outside the extended form, only '%' and 'E' let the walk continue to the next
                // character.
                if (!ExtointFound && escape != '%' && escape != 'E')
                {
                    return;
                }

                escape = tmpChar;
                tmpChar = plotFileReader.Peek();
            }
        }

        /// <summary>
        /// Consumes the ESC that ParseHpgl peeked and the character after it, then branches on that
        /// character.
        /// </summary>
        private void ReadEscape()
        {
            plotFileReader.Read();
            int escapeChar = plotFileReader.Read();

            if (escapeChar == '.')
            {
                SkipDeviceControl();
            }
            else
            {
                ParseEscapeCommands(escapeChar);
            }
        }

        /// <summary>
        /// Used by the arc builders to exchange start and end angles when the sweep is negative.
        /// </summary>
        private static void Swap(ref float first, ref float second)
        {
            float temp = first;
            first = second;
            second = temp;
        }

        /// <summary>
        /// IP: no parameters restore the default P1 and P2, two set only P1, four set both, and any
        /// other count changes nothing. The default hatch spacing is then recomputed; hatchSpacing
        /// itself changes only when FT or IN next assigns it.
        /// </summary>
        private void SetScalingPoints()
        {
            float[] dbls = ParseReadDouble();

            if (dbls.Length == 0)
            {
                plotterPoint1.X = 0f;
                plotterPoint1.Y = 0f;
                plotterPoint2.X = 9000f;
                plotterPoint2.Y = 12000f;
            }
            else if (dbls.Length == 2)
            {
                plotterPoint1.X = dbls[0];
                plotterPoint1.Y = dbls[1];
            }
            else if (dbls.Length == 4)
            {
                plotterPoint1.X = dbls[0];
                plotterPoint1.Y = dbls[1];
                plotterPoint2.X = dbls[2];
                plotterPoint2.Y = dbls[3];
            }

            ComputeDefaultSpacing();
        }

        /// <summary>
        /// Builds a line from the first two vertices of the polyline. FlushPolyline calls it when
        /// one segment was drawn, so exactly a start vertex and an end vertex exist.
        /// </summary>
        private static IxtadorLine PolylineToLine(IxtadorPolyline polyline)
        {
            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_LINE);
            IEnumerator<IxtadorPoint> vertices = polyline.Vertices.GetEnumerator();
            vertices.MoveNext();
            line.StartPoint = vertices.Current;
            vertices.MoveNext();
            line.EndPoint = vertices.Current;
            return line;
        }

        /// <summary>
        /// Emits the polyline built by PlotPoints: one segment becomes a plain line, more segments
        /// stay a polyline. Outside polygon mode it goes to the output list; inside, it joins the
        /// polygon background and clears penInterruptionCompleted. The caller must reset
        /// vertexCount and polylineStarted, because this method leaves them unchanged.
        /// </summary>
        private void FlushPolyline()
        {
            if (vertexCount > 0)
            {
                IxtadorShape shape;

                if (vertexCount == 1)
                {
                    shape = PolylineToLine(wipPolyline);
                }
                else
                {
                    shape = wipPolyline;
                }

                if (!penInterruption)
                {
                    hatchBoundaryShapes.Add(shape);
                }
                else
                {
                    penInterruptionCompleted = false;
                    interruptedArea.AddBackgroundShape(shape);
                }

                wipPolyline = null;
            }
        }

        /// <summary>
        /// Maps user units to plotter units: target = plotterPoint1 + (source - userPoint1) ×
        /// scale. Source and target may be the same object, since each axis reads only its own
        /// source component. Example: after SC 0,100,0,100 with P1 (0,0) and P2 (9000,12000) the
        /// factors are 90 and 120, so user (50,50) maps to (4500,6000).
        /// </summary>
        private void ToPlotterUnits(IxtadorPoint source, IxtadorPoint target)
        {
            target.X = plotterPoint1.X + (source.X - userPoint1.X) * scaleFactorX;
            target.Y = plotterPoint1.Y + (source.Y - userPoint1.Y) * scaleFactorY;
        }

        /// <summary>
        /// Inverse of ToPlotterUnits. SetScaling uses the pair to keep the pen at the same plotter
        /// location while the scaling changes.
        /// </summary>
        private void ToUserUnits(IxtadorPoint source, IxtadorPoint target)
        {
            target.X = userPoint1.X + (source.X - plotterPoint1.X) / scaleFactorX;
            target.Y = userPoint1.Y + (source.Y - plotterPoint1.Y) / scaleFactorY;
        }

        /// <summary>
        /// Reads the numeric parameters of the current command, separated by spaces, commas or
        /// tabs. It stops at the first other character, such as ';' or the next command letter,
        /// without consuming it. Digits are summed as decimal and each value is stored as float;
        /// callers use the array length to choose defaults. Example: "1.25,-3;" builds 1, then .2
        /// and .05, stores 1.25 at the comma, and stores -3 at ';'.
        /// </summary>
        private float[] ParseReadDouble()
        {
            int currentChar = plotFileReader.Peek();
            bool afterDecimalPoint = false;
            decimal fractionExponent = 0m;
            List<float> values = new List<float>();
            decimal integerPart = 0m;
            decimal fractionPart = 0m;
            decimal sign = 1m;
            bool hasDigits = false;
            bool separatorSeen = false;

            while (true)
            {
                // A minus sign anywhere in a number makes that value negative; the sign resets
                // once the value is stored.
                if (currentChar == '-')
                {
                    plotFileReader.Read();
                    sign = -1m;
                }
                else if (currentChar >= '0' && currentChar <= '9')
                {
                    hasDigits = true;
                    plotFileReader.Read();

                    if (afterDecimalPoint)
                    {
                        fractionExponent--;
                        fractionPart += (decimal)Math.Pow(10.0, (double)fractionExponent) * (currentChar - '0');
                    }
                    else
                    {
                        integerPart = integerPart * 10m + currentChar - 48m;
                    }

                    separatorSeen = false;
                }
                else if (currentChar == '.')
                {
                    plotFileReader.Read();
                    afterDecimalPoint = true;
                    separatorSeen = false;
                }
                else
                {
                    // A run of separators stores a value only once. The first separator stores the
                    // pending value and sets separatorSeen; each later one just clears the flag
                    // and sets it again.
                    if (separatorSeen)
                    {
                        separatorSeen = false;
                    }
                    else if (hasDigits)
                    {
                        values.Add((float)(sign * (integerPart + fractionPart)));
                        sign = 1m;
                        integerPart = 0m;
                        fractionPart = 0m;
                        fractionExponent = 0m;
                        afterDecimalPoint = false;
                    }

                    if (currentChar != ' ' && currentChar != ',' && currentChar != '\t')
                    {
                        break;
                    }

                    separatorSeen = true;
                    plotFileReader.Read();
                    currentChar = plotFileReader.Peek();
                    continue;
                }

                currentChar = plotFileReader.Peek();
            }

            float[] result = new float[values.Count];
            values.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Handles the parameters of PU, PD, PA and PR as X,Y pairs in user units, moving
        /// currentPosition to each point absolutely or by offset. With the pen down the points
        /// extend wipPolyline or become separate lines, and each vertex widens the box in plotter
        /// units. With the pen up they are only moves, recorded as foreground lines in polygon
        /// mode.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void PlotPoints(bool relative)
        {
            float[] dbls = ParseReadDouble();

            if (penDown)
            {
                if (combineSegments)
                {
                    if (dbls.Length > 0)
                    {
                        IxtadorPolyline polyline;

                        // Consecutive pen-down commands keep extending the same polyline, because
                        // ParseHpgl does not flush before PD, PR or PA.
                        if (polylineStarted)
                        {
                            polyline = wipPolyline;
                        }
                        else
                        {
                            // A new polyline starts at the pen's current position, so its first
                            // vertex is the point before the first move.
                            polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_POLYLINE);
                            wipPolyline = polyline;
                            IxtadorPoint startPoint = new IxtadorPoint();
                            ToPlotterUnits(currentPosition, startPoint);
                            polyline.Vertices.Add(startPoint);
                            boundBoxLeft = Math.Min((double)startPoint.X, boundBoxLeft);
                            boundBoxLower = Math.Min((double)startPoint.Y, boundBoxLower);
                            boundBoxRight = Math.Max((double)startPoint.X, boundBoxRight);
                            boundBoxUpper = Math.Max((double)startPoint.Y, boundBoxUpper);
                        }

                        for (int i = 0; i < dbls.Length; i += 2)
                        {
                            if (relative)
                            {
                                currentPosition.X += dbls[i];
                                currentPosition.Y += dbls[i + 1];
                            }
                            else
                            {
                                currentPosition.X = dbls[i];
                                currentPosition.Y = dbls[i + 1];
                            }

                            IxtadorPoint vertex = new IxtadorPoint();
                            ToPlotterUnits(currentPosition, vertex);
                            boundBoxLeft = Math.Min((double)vertex.X, boundBoxLeft);
                            boundBoxLower = Math.Min((double)vertex.Y, boundBoxLower);
                            boundBoxRight = Math.Max((double)vertex.X, boundBoxRight);
                            boundBoxUpper = Math.Max((double)vertex.Y, boundBoxUpper);
                            polyline.Vertices.Add(vertex);
                            // Counts segments, not vertices. One pair gives vertexCount 1 and two
                            // vertices, which FlushPolyline turns into a plain line.
                            vertexCount++;
                        }

                        polylineStarted = true;
                    }
                }
                else
                {
                    for (int i = 0; i < dbls.Length; i += 2)
                    {
                        IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_LINE);
                        IxtadorPoint a = line.StartPoint;
                        IxtadorPoint b = line.EndPoint;
                        ToPlotterUnits(currentPosition, a);

                        // Only the first segment's start is added to the box; each later start
                        // equals the previous end, which was already added.
                        if (!polylineStarted)
                        {
                            boundBoxLeft = Math.Min((double)a.X, boundBoxLeft);
                            boundBoxLower = Math.Min((double)a.Y, boundBoxLower);
                            boundBoxRight = Math.Max((double)a.X, boundBoxRight);
                            boundBoxUpper = Math.Max((double)a.Y, boundBoxUpper);
                            polylineStarted = true;
                        }

                        if (relative)
                        {
                            currentPosition.X += dbls[i];
                            currentPosition.Y += dbls[i + 1];
                        }
                        else
                        {
                            currentPosition.X = dbls[i];
                            currentPosition.Y = dbls[i + 1];
                        }

                        ToPlotterUnits(currentPosition, b);
                        boundBoxLeft = Math.Min((double)b.X, boundBoxLeft);
                        boundBoxLower = Math.Min((double)b.Y, boundBoxLower);
                        boundBoxRight = Math.Max((double)b.X, boundBoxRight);
                        boundBoxUpper = Math.Max((double)b.Y, boundBoxUpper);

                        if (!penInterruption)
                        {
                            hatchBoundaryShapes.Add(line);
                        }
                        else if (penInterruptionCompleted)
                        {
                            penInterruptionCompleted = false;
                        }
                        else
                        {
                            interruptedArea.AddBackgroundShape(line);
                        }
                    }
                }
            }
            else
            {
                // A pen-up move ends the current run, so the next pen-down move starts a new
                // polyline at the new position.
                polylineStarted = false;

                for (int i = 0; i < dbls.Length; i += 2)
                {
                    IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_LINE);
                    IxtadorPoint a = line.StartPoint;
                    IxtadorPoint b = line.EndPoint;
                    ToPlotterUnits(currentPosition, a);

                    if (relative)
                    {
                        currentPosition.X += dbls[i];
                        currentPosition.Y += dbls[i + 1];
                    }
                    else
                    {
                        currentPosition.X = dbls[i];
                        currentPosition.Y = dbls[i + 1];
                    }

                    ToPlotterUnits(currentPosition, b);

                    // Outside polygon mode, pen-up lines are discarded and only currentPosition
                    // changes. In polygon mode, the first move after a PM1 closure sets the start
                    // of the next subpolygon, and later moves become foreground shapes.
                    if (penInterruption)
                    {
                        if (penInterruptionCompleted)
                        {
                            penInterruptionCompleted = false;
                            polygonStartPoint.X = currentPosition.X;
                            polygonStartPoint.Y = currentPosition.Y;
                        }
                        else
                        {
                            interruptedArea.AddForegroundShape(line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SP: selects the pen given by the first parameter; with no parameter the pen is
        /// unchanged. penWidths grows to currentPen + 1 entries, copying the existing widths, when
        /// the number exceeds its length. Example: SP12 with nine slots gives a 13-entry array
        /// whose new slots hold 0.
        /// </summary>
        private void SelectPen()
        {
            float[] tmpBuffer = null;

            try
            {
                float[] points = ParseReadDouble();
                if (points.Length <= 0) return;
                currentPen = (int)points[0];

                if (currentPen > penWidths.Length)
                {
                    tmpBuffer = new float[currentPen + 1];
                    penWidths.CopyTo(tmpBuffer, 0);
                    penWidths = tmpBuffer;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// PW: the first parameter is the width for the current pen, or for the pen named by the
        /// second parameter, which also becomes the current pen. Widths below 0.1 are stored as
        /// 101.6, and no parameter restores 355.6. A pen number outside the array is ignored.
        /// </summary>
        private void PenWidth()
        {
            float[] points = null;

            try
            {
                points = ParseReadDouble();

                if (points.Length > 0)
                {
                    if (points.Length != 1)
                    {
                        currentPen = (int)points[1];
                    }

                    if (currentPen < penWidths.Length)
                    {
                        if (points[0] < 0.1) penWidths[currentPen] = 101.6f;
                        else penWidths[currentPen] = points[0];
                    }
                }
                else if (currentPen < penWidths.Length)
                {
                    penWidths[currentPen] = 355.6f;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// AA and AR: the parameters are the centre (absolute or relative to the pen) and the sweep
        /// in degrees; with fewer than three the command is ignored. The radius is the distance
        /// from the pen to the centre, and the pen moves to the arc's end. The arc is rebuilt in
        /// plotter space as an elliptical arc, since unequal scale factors stretch the circle. In
        /// polygon mode it goes to the background with the pen down and the foreground with the pen
        /// up.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void Arc(bool relative)
        {
            float[] dbls = ParseReadDouble();
            float radius, ratio, arcStart, arcEnd;
            double startAngle, endAngle;
            IxtadorPoint majorAxis = new IxtadorPoint();
            IxtadorPoint center = new IxtadorPoint();
            IxtadorPoint xAxisPoint = new IxtadorPoint();
            IxtadorPoint yAxisPoint = new IxtadorPoint();

            if (dbls.Length < 3) return;

            if (relative)
            {
                center.X = currentPosition.X + dbls[0];
                center.Y = currentPosition.Y + dbls[1];
            }
            else
            {
                center.X = dbls[0];
                center.Y = dbls[1];
            }

            radius = (float)Math.Sqrt(Math.Pow((double)(currentPosition.X - center.X), 2.0) + Math.Pow((double)(currentPosition.Y - center.Y), 2.0));
            xAxisPoint.X = center.X + radius;
            xAxisPoint.Y = center.Y;
            yAxisPoint.X = center.X;
            yAxisPoint.Y = center.Y - radius;
            startAngle = Math.Atan2((double)(currentPosition.Y - center.Y), (double)(currentPosition.X - center.X));
            endAngle = startAngle + dbls[2] * Math.PI / 180.0;
            // currentPosition moves to the arc's end in user units; the conversions below work on
            // separate points, so the move does not affect them.
            currentPosition.X = (float)(center.X + radius * Math.Cos(endAngle));
            currentPosition.Y = (float)(center.Y + radius * Math.Sin(endAngle));
            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_ELLIPTICALARC);
            // Start and end angles are recomputed for the scaled plotter axes: a user-space point
            // at angle a lands at atan2(sy·sin a, sx·cos a). With equal factors the angle is
            // unchanged.
            arcStart = (float)Math.Atan2(scaleFactorY * (radius * Math.Sin(startAngle)), scaleFactorX * (radius * Math.Cos(startAngle)));
            arcEnd = (float)Math.Atan2(scaleFactorY * (radius * Math.Sin(endAngle)), scaleFactorX * (radius * Math.Cos(endAngle)));
            ToPlotterUnits(center, center);
            ToPlotterUnits(xAxisPoint, xAxisPoint);
            ToPlotterUnits(yAxisPoint, yAxisPoint);
            // Ratio of the plotter-space radius along Y to the one along X. Example: scale factors
            // 1 and 2 with radius 100 give 100 and 200, so the ratio is 2.
            ratio = Math.Abs((yAxisPoint.Y - center.Y) / (xAxisPoint.X - center.X));
            xAxisPoint.X = xAxisPoint.X - center.X;
            xAxisPoint.Y = xAxisPoint.Y - center.Y;
            yAxisPoint.X = yAxisPoint.X - center.X;
            yAxisPoint.Y = yAxisPoint.Y - center.Y;

            // When the Y radius is longer it becomes the major axis. Its vector points along -Y
            // because yAxisPoint lies below the centre, so angles measured from +X shift by π/2
            // and the stored ratio is inverted. With ratio 2 this gives major length 200,
            // RatioMinorMajor 0.5 and axis angle 3π/2.
            if (ratio > 1f)
            {
                arcStart += HalfPi;
                arcEnd += HalfPi;
                majorAxis = yAxisPoint;
                arc.RatioMinorMajor = 1f / ratio;
            }
            else
            {
                majorAxis = xAxisPoint;
                arc.RatioMinorMajor = ratio;
            }

            // arcStart is brought into [0, 2π) before a possible swap.
            if (arcStart < 0f)
            {
                arcStart += TwoPi;
            }

            arcStart %= TwoPi;

            // A negative sweep is stored as the positive sweep from the end angle back to the
            // start. Example: start 0 and sweep -90 at equal scales give arcStart -π/2 and arcEnd
            // 0 after the swap, which is a sweep of π/2.
            if (dbls[2] < 0f)
            {
                Swap(ref arcStart, ref arcEnd);
            }

            arc.CenterPoint = center;
            arc.StartAngle = arcStart;

            // The two loops move arcEnd into [arcStart, arcStart + 2π), so the sweep is never
            // negative; equal angles give a sweep of 0.
            while (arcEnd > arcStart)
            {
                arcEnd -= TwoPi;
            }

            while (arcEnd < arcStart)
            {
                arcEnd += TwoPi;
            }

            arc.SweepAngle = arcEnd - arcStart;
            arc.MajorLength = (float)Math.Sqrt(Math.Pow((double)majorAxis.X, 2.0) + Math.Pow((double)majorAxis.Y, 2.0));
            // This is atan2 of the major-axis vector plus 2π. The % applies to atan2 alone, so the
            // value lies between π and 3π.
            arc.AxisAngle = (float)(6.2831854820251465 + Math.Atan2((double)majorAxis.Y, (double)majorAxis.X) % 6.2831854820251465);

            // Only a true circle in plotter space gets a circle or circular-arc manipulator;
            // elliptical results keep whatever CreateShape assigned.
            if (arc.RatioMinorMajor == 1f)
            {
                if (arc.SweepAngle == TwoPi)
                {
                    arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.SHAPE_MANIP_CIRCLE);
                }
                else
                {
                    arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.SHAPE_MANIP_ELLCIRCULARARC);
                }
            }

            IxtadorRectangle bounds = new IxtadorRectangle();

            // The box grows by the arc's own boundary only when Boundary reports success.
            if (arc.Boundary(bounds))
            {
                boundBoxLeft = Math.Min(this.boundBoxLeft, (double)bounds.LowerLeftPoint.X);
                boundBoxLower = Math.Min(this.boundBoxLower, (double)bounds.LowerLeftPoint.Y);
                boundBoxRight = Math.Max(this.boundBoxRight, (double)bounds.UpperRightPoint.X);
                boundBoxUpper = Math.Max(this.boundBoxUpper, (double)bounds.UpperRightPoint.Y);
            }

            if (!penInterruption)
            {
                hatchBoundaryShapes.Add(arc);
                return;
            }

            penInterruptionCompleted = false;

            if (penDown)
            {
                interruptedArea.AddBackgroundShape(arc);
                return;
            }

            interruptedArea.AddForegroundShape(arc);
        }

        /// <summary>
        /// CI: draws a full circle of the given radius around the pen, which does not move; with no
        /// radius nothing is drawn. As in Arc, unequal scale factors make it an ellipse whose
        /// longer plotter axis becomes the major axis. It is routed to the output list or the
        /// polygon buffer by the same rules as Arc.
        /// </summary>
        private void Circle()
        {
            float[] dbls = ParseReadDouble();
            float sweepEnd, radius, ratio;
            float fullCircle = TwoPi;
            IxtadorPoint majorAxis = new IxtadorPoint();
            IxtadorPoint center = new IxtadorPoint();
            IxtadorPoint xAxisPoint = new IxtadorPoint();
            IxtadorPoint yAxisPoint = new IxtadorPoint();

            if (dbls.Length < 1)
            {
                return;
            }

            radius = dbls[0];
            xAxisPoint.X = currentPosition.X + radius;
            xAxisPoint.Y = currentPosition.Y;
            yAxisPoint.X = currentPosition.X;
            yAxisPoint.Y = currentPosition.Y - radius;
            ToPlotterUnits(currentPosition, center);
            ToPlotterUnits(xAxisPoint, xAxisPoint);
            ToPlotterUnits(yAxisPoint, yAxisPoint);
            ratio = Math.Abs((yAxisPoint.Y - center.Y) / (xAxisPoint.X - center.X));
            xAxisPoint.X = xAxisPoint.X - center.X;
            xAxisPoint.Y = xAxisPoint.Y - center.Y;
            yAxisPoint.X = yAxisPoint.X - center.X;
            yAxisPoint.Y = yAxisPoint.Y - center.Y;
            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_ELLIPTICALARC);

            if (ratio > 1f)
            {
                majorAxis = yAxisPoint;
                arc.RatioMinorMajor = 1f / ratio;
            }
            else
            {
                majorAxis = xAxisPoint;
                arc.RatioMinorMajor = ratio;
            }

            sweepEnd = fullCircle;
            arc.CenterPoint = center;
            arc.StartAngle = 0f;
            arc.SweepAngle = sweepEnd - arc.StartAngle;
            arc.MajorLength = (float)Math.Sqrt(Math.Pow((double)majorAxis.X, 2.0) + Math.Pow((double)majorAxis.Y, 2.0));
            arc.AxisAngle = (float)(fullCircle + Math.Atan2((double)majorAxis.Y, (double)majorAxis.X) % fullCircle);

            if (arc.RatioMinorMajor == 1f && arc.SweepAngle == fullCircle)
            {
                arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.SHAPE_MANIP_CIRCLE);
            }

            // The box uses the centre plus and minus the axis offsets in plotter units.
            boundBoxLeft = Math.Min((double)(center.X - xAxisPoint.X), boundBoxLeft);
            boundBoxLower = Math.Min((double)(center.Y + yAxisPoint.Y), boundBoxLower);
            boundBoxRight = Math.Max((double)(center.X + xAxisPoint.X), boundBoxRight);
            boundBoxUpper = Math.Max((double)(center.Y - yAxisPoint.Y), boundBoxUpper);

            if (!penInterruption)
            {
                hatchBoundaryShapes.Add(arc);
                return;
            }

            penInterruptionCompleted = false;

            if (penDown)
            {
                interruptedArea.AddBackgroundShape(arc);
                return;
            }

            interruptedArea.AddForegroundShape(arc);
        }

        /// <summary>
        /// SC: the parameters are Xmin, Xmax, Ymin, Ymax, the scale type and, for type 1, a
        /// placement percentage. No parameters restore the unit mapping; fewer than four, or an
        /// empty range on either axis, leave scaling as it was. The pen is converted to plotter
        /// units first and back to user units last, so it stays on the same plotter spot under the
        /// new mapping.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void SetScaling()
        {
            float[] dbls = ParseReadDouble();
            int scaleType;
            // Default placement when no sixth parameter is given: the user window is centred in
            // the spare space.
            double leftBottomPercent = 50.0;
            ToPlotterUnits(currentPosition, currentPosition);

            if (dbls.Length == 0)
            {
                userPoint1.X = 0f;
                userPoint1.Y = 0f;
                userPoint2.X = 9000f;
                userPoint2.Y = 12000f;
                scaleFactorX = 1f;
                scaleFactorY = 1f;
            }
            else if (dbls.Length >= 4 && dbls[0] != dbls[1] && dbls[2] != dbls[3])
            {
                userPoint1.X = dbls[0];
                userPoint1.Y = dbls[2];
                userPoint2.X = dbls[1];
                userPoint2.Y = dbls[3];

                if (dbls.Length > 4)
                {
                    scaleType = (int)dbls[4];
                }
                else
                {
                    scaleType = 0;
                }

                // Any other type stores the window from the parameters but keeps the previous
                // scale factors.
                switch (scaleType)
                {
                    // Type 0: each factor is the plotter span divided by the user span. Example:
                    // P1 (0,0), P2 (9000,12000) and SC 0,100,0,100 give 90 and 120.
                    case 0:
                        scaleFactorX = (plotterPoint2.X - plotterPoint1.X) / (userPoint2.X - userPoint1.X);
                        scaleFactorY = (plotterPoint2.Y - plotterPoint1.Y) / (userPoint2.Y - userPoint1.Y);
                        break;

                    case 1:
                        scaleFactorX = (plotterPoint2.X - plotterPoint1.X) / (userPoint2.X - userPoint1.X);
                        scaleFactorY = (plotterPoint2.Y - plotterPoint1.Y) / (userPoint2.Y - userPoint1.Y);

                        // Type 1 uses the smaller factor for both axes and shifts the other axis's
                        // window by the percentage of the spare range. Example with factors 90 and
                        // 120: the Y range widens to 12000/90 ≈ 133.3, userPoint1.Y = 50 × (100 -
                        // 133.3) / 100 ≈ -16.7, and userPoint2.Y ≈ 116.7. This centres 0..100.
                        // Only this Y branch reads the sixth parameter.
                        if (scaleFactorX < scaleFactorY)
                        {
                            if (dbls.Length > 5)
                            {
                                leftBottomPercent = dbls[5];
                            }

                            userPoint1.Y += (float)(leftBottomPercent * ((plotterPoint2.Y - plotterPoint1.Y) / scaleFactorY - (plotterPoint2.Y - plotterPoint1.Y) / scaleFactorX) / 100.0);
                            scaleFactorY = scaleFactorX;
                            userPoint2.Y = userPoint1.Y + (plotterPoint2.Y - plotterPoint1.Y) / scaleFactorY;
                            break;
                        }

                        userPoint1.X += (float)(leftBottomPercent * ((plotterPoint2.X - plotterPoint1.X) / scaleFactorX - (plotterPoint2.X - plotterPoint1.X) / scaleFactorY) / 100.0);
                        scaleFactorX = scaleFactorY;
                        userPoint2.X = userPoint1.X + (plotterPoint2.X - plotterPoint1.X) / scaleFactorX;
                        break;

                    // Type 2: the second and fourth parameters are the factors themselves, and the
                    // window's far corner is derived from P2. Example: SC 0,2,0,3,2 with the
                    // default P1 and P2 gives factors 2 and 3 and userPoint2 (4500, 4000).
                    case 2:
                        scaleFactorX = userPoint2.X;
                        scaleFactorY = userPoint2.Y;
                        userPoint2.X = userPoint1.X + (plotterPoint2.X - plotterPoint1.X) / scaleFactorX;
                        userPoint2.Y = userPoint1.Y + (plotterPoint2.Y - plotterPoint1.Y) / scaleFactorY;
                        break;
                }
            }

            ToUserUnits(currentPosition, currentPosition);
        }

        /// <summary>
        /// Turns one PE character into its digit value. In five-bit mode the high bit is dropped,
        /// and both 63..94 and 95..126 map to 0..31. Otherwise 63..126 and 191..254 map to 0..63.
        /// In each pair the upper range marks the last digit of a number.
        /// </summary>
        private static int DecodeValue(int value, CodeState state)
        {
            if (state.UseFiveBit != 0)
            {
                value = value & 127;
                return (value <= 94) ? (value - 63) : (value - 95);
            }

            return (value <= 190) ? (value - 63) : (value - 191);
        }
        
        /// <summary>
        /// Consumes one PE flag character, plain or with the high bit set, updates state and
        /// returns 1. Any other character is left unread and 0 is returned, so the caller reads a
        /// coordinate pair instead. state is passed by ref so that the changes persist for later
        /// points.
        /// </summary>
        private int ParseFlag(ref CodeState state)
        {
            int readChar = plotFileReader.Peek();
            int valueChar;

            switch (readChar)
            {
                case '7':
                case '7' + 128:
                    plotFileReader.Read();
                    state.UseFiveBit = 1;
                    break;

                // '9' starts pen-up mode 1, in which ParseEncodedPolyline alternates between
                // moving to a point and skipping one.
                case '9':
                case '9' + 128:
                    plotFileReader.Read();
                    state.Mode = 1;
                    state.PenUp = true;
                    break;

                // ':' is consumed with no further effect.
                case ':':
                case ':' + 128:
                    plotFileReader.Read();
                    break;

                // The next character sets the scale shift: the low bit of its value is the sign
                // and the rest the magnitude, so value 5 gives a shift of -2. If the stream ends
                // here, 0 is returned after '>' was consumed.
                case '>':
                case '>' + 128:
                    plotFileReader.Read();
                    valueChar = plotFileReader.Read();

                    if (valueChar == -1) return 0;

                    state.Scale = DecodeValue(valueChar, state);
                    state.Scale = (state.Scale >> 1) * (((state.Scale & 1) != 0) ? -1 : 1);
                    break;

                // '<' lifts the pen for the next point only and returns to mode 0.
                case '<':
                case '<' + 128:
                    plotFileReader.Read();
                    state.PenUp = true;
                    state.Mode = 0;
                    break;

                // '=' makes only the next point absolute; ParseEncodedPolyline clears it after
                // each point.
                case '=':
                case '=' + 128:
                    plotFileReader.Read();
                    state.IsAbsolute = true;
                    break;

                default:
                    return 0;
            }

            return 1;
        }

        /// <summary>
        /// True for a character that ends a number: one above the digit range of the current mode
        /// or below 63.
        /// </summary>
        private static bool IsTerminator(int value, CodeState state)
        {
            if (state.UseFiveBit != 0)
            {
                return value > 94 || value < 63;
            }

            return value > 190 || value < 63;
        }

        /// <summary>
        /// Decodes one PE number. Characters of 63 or more are read in turn, each adding 5 or 6
        /// bits above the earlier ones, until a terminator. The low bit of the total is the sign,
        /// the rest the magnitude, and the value is then shifted left by state.Scale. Example in
        /// eight-bit mode: 64 then 193 give 1 | (2 &lt;&lt; 6) = 129, odd so negative, magnitude
        /// 64, result -64. A first character below 63 is consumed and gives 0.
        /// </summary>
        private double ParseSingleNum(CodeState state)
        {
            int readChar = plotFileReader.Read();
            long sum = 0L;
            int addTo = 0;
            int bitsPerChar = state.UseFiveBit != 0 ? 5 : 6;

            while (readChar >= 63)
            {
                sum |= (long)DecodeValue(readChar, state) << (addTo * bitsPerChar);
                addTo++;

                if (IsTerminator(readChar, state)) break;

                readChar = plotFileReader.Read();
            }

            // Multiplication binds before the shift, so the signed value is shifted as a long
            // before it becomes a double.
            double ret = (sum >> 1) * (((sum & 1L) != 0L) ? -1 : 1) << state.Scale;
            return ret;
        }

        /// <summary>
        /// Reads X then Y with the same state; flags are handled only between pairs.
        /// </summary>
        private double[] ReadEncodedPoint(CodeState state)
        {
            double[] an = new double[2];

            an[0] = ParseSingleNum(state);
            an[1] = ParseSingleNum(state);
            
            return an;
        }

        /// <summary>
        /// Adds one PE segment from the pen position to the decoded point, absolute or relative,
        /// and moves the pen there; both ends widen the box. Pen-down segments go to the output
        /// list or the polygon background, except the first after a PM1 closure, which only clears
        /// the flag. Pen-up segments are kept only in polygon mode, as foreground; right after a
        /// closure they set the next subpolygon's start instead.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void AddEncodedSegment(bool relative, double[] dbls)
        {
            IxtadorLine delta;
            IxtadorPoint a, b;

            if (penDown)
            {
                delta = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_LINE);
                a = delta.StartPoint;
                b = delta.EndPoint;
                ToPlotterUnits(currentPosition, a);

                if (relative)
                {
                    currentPosition.X += (float)dbls[0];
                    currentPosition.Y += (float)dbls[1];
                }
                else
                {
                    currentPosition.X = (float)dbls[0];
                    currentPosition.Y = (float)dbls[1];
                }

                ToPlotterUnits(currentPosition, b);
                boundBoxLeft = Math.Min(a.X, boundBoxLeft);
                boundBoxLower = Math.Min(a.Y, boundBoxLower);
                boundBoxRight = Math.Max(a.X, boundBoxRight);
                boundBoxUpper = Math.Max(a.Y, boundBoxUpper);
                boundBoxLeft = Math.Min(b.X, boundBoxLeft);
                boundBoxLower = Math.Min(b.Y, boundBoxLower);
                boundBoxRight = Math.Max(b.X, boundBoxRight);
                boundBoxUpper = Math.Max(b.Y, boundBoxUpper);

                if (!penInterruption)
                {
                    hatchBoundaryShapes.Add(delta);
                    return;
                }

                if (penInterruptionCompleted)
                {
                    penInterruptionCompleted = false;

                    return;
                }

                interruptedArea.AddBackgroundShape(delta);
                return;
            }

            delta = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_LINE);
            a = delta.StartPoint;
            b = delta.EndPoint;
            ToPlotterUnits(currentPosition, a);

            if (relative)
            {
                currentPosition.X += (float)dbls[0];
                currentPosition.Y += (float)dbls[1];
            }
            else
            {
                currentPosition.X = (float)dbls[0];
                currentPosition.Y = (float)dbls[1];
            }

            ToPlotterUnits(currentPosition, b);
            boundBoxLeft = Math.Min(a.X, boundBoxLeft);
            boundBoxLower = Math.Min(a.Y, boundBoxLower);
            boundBoxRight = Math.Max(a.X, boundBoxRight);
            boundBoxUpper = Math.Max(a.Y, boundBoxUpper);
            boundBoxLeft = Math.Min(b.X, boundBoxLeft);
            boundBoxLower = Math.Min(b.Y, boundBoxLower);
            boundBoxRight = Math.Max(b.X, boundBoxRight);
            boundBoxUpper = Math.Max(b.Y, boundBoxUpper);

            if (penInterruption)
            {
                if (penInterruptionCompleted)
                {
                    penInterruptionCompleted = false;
                    polygonStartPoint.X = currentPosition.X;
                    polygonStartPoint.Y = currentPosition.Y;
                    return;
                }

                interruptedArea.AddForegroundShape(delta);
            }
        }

        /// <summary>
        /// PE: reads flags and coordinate pairs until ';' or the end of the stream, leaving the ';'
        /// for ReadCommandAndPosition to skip. Points are relative unless '=' preceded them. In
        /// mode 0 each point draws with the pen down unless '&lt;' preceded it. After '9' (mode 1),
        /// a point is a pen-up move and the next point is skipped, alternating. penDown keeps the
        /// last value set here after the command ends.
        /// </summary>
        private void ParseEncodedPolyline()
        {
            int currentChar;
            // Each PE command starts in six-bit, relative, pen-down mode 0 with no scale shift.
            CodeState state = default(CodeState);
            state.Scale = 0;
            state.UseFiveBit = 0;
            state.IsAbsolute = false;
            state.PenUp = false;
            state.Reserved = 0;
            currentChar = plotFileReader.Peek();

            while (currentChar != -1 && currentChar != ';')
            {
                if (ParseFlag(ref state) == 0)
                {
                    double[] point = ReadEncodedPoint(state);

                    switch (state.Mode)
                    {
                        case 1:
                            penDown = false;
                            AddEncodedSegment(!state.IsAbsolute, point);
                            state.Mode = 2;
                            break;

                        case 2:
                            state.Mode = 1;
                            penDown = false;
                            break;

                        default:
                            penDown = !state.PenUp;
                            AddEncodedSegment(!state.IsAbsolute, point);
                            state.PenUp = false;
                            break;
                    }

                    state.IsAbsolute = false;
                }

                currentChar = plotFileReader.Peek();
            }
        }

        /// <summary>
        /// FT: with no parameter, solid fill with the default spacing is selected. Otherwise the
        /// first parameter is cast to FillType and spacing resets to the default; the second and
        /// third parameters set spacing and angle only for hatch or cross-hatch. The angle is never
        /// reset, so it carries over to later hatches.
        /// </summary>
        private void SetFillType()
        {
            float[] dbls = ParseReadDouble();

            if (dbls.Length < 1)
            {
                CurrentFill = FillType.Solid;
                hatchSpacing = defaultHatchSpacing;
                return;
            }

            CurrentFill = (FillType)(int)dbls[0];
            hatchSpacing = defaultHatchSpacing;

            if (dbls.Length > 1)
            {
                if (CurrentFill == FillType.Hatch || CurrentFill == FillType.CrossHatch)
                {
                    hatchSpacing = dbls[1];
                }
            }

            if (dbls.Length > 2)
            {
                if (CurrentFill == FillType.Hatch || CurrentFill == FillType.CrossHatch)
                {
                    this.hatchAngle = dbls[2];
                }
            }
        }

        /// <summary>
        /// EA and ER: draw the outline of the rectangle whose opposite corners are the pen position
        /// and the given corner, absolute or relative; the pen does not move. Exactly two
        /// parameters are required, and the rectangle always goes to the output list, in polygon
        /// mode too. Example: pen (10,20) and ER 30,40 give user corners (10,20), (40,20), (40,60),
        /// (10,60), in that order.
        /// </summary>
        private void EdgeRectangle(bool relative)
        {
            float[] dbls = ParseReadDouble();

            if (dbls.Length != 2)
            {
                return;
            }

            IxtadorPolyline rectangle = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_POLYLINE);
            rectangle.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.SHAPE_MANIP_RECTANGLE);
            IxtadorPoint corner0 = new IxtadorPoint();
            IxtadorPoint corner1 = new IxtadorPoint();
            IxtadorPoint corner2 = new IxtadorPoint();
            IxtadorPoint corner3 = new IxtadorPoint();
            
            if (relative)
            {
                corner1.X = currentPosition.X + dbls[0];
                corner2.X = currentPosition.X + dbls[0];
                corner2.Y = currentPosition.Y + dbls[1];
                corner3.Y = currentPosition.Y + dbls[1];
            }
            else
            {
                corner1.X = dbls[0];
                corner2.X = dbls[0];
                corner2.Y = dbls[1];
                corner3.Y = dbls[1];
            }

            corner1.Y = currentPosition.Y;
            corner3.X = currentPosition.X;
            ToPlotterUnits(currentPosition, corner0);
            ToPlotterUnits(corner1, corner1);
            ToPlotterUnits(corner2, corner2);
            ToPlotterUnits(corner3, corner3);
            rectangle.Vertices.Add(corner0);
            rectangle.Vertices.Add(corner1);
            rectangle.Vertices.Add(corner2);
            rectangle.Vertices.Add(corner3);
            // corner0 and corner2 are opposite corners, so together they span the whole rectangle
            // for the box.
            boundBoxLeft = Math.Min(Math.Min(corner0.X, corner2.X), this.boundBoxLeft);
            boundBoxLower = Math.Min(Math.Min(corner0.Y, corner2.Y), this.boundBoxLower);
            boundBoxRight = Math.Max(Math.Max(corner0.X, corner2.X), this.boundBoxRight);
            boundBoxUpper = Math.Max(Math.Max(corner0.Y, corner2.Y), this.boundBoxUpper);
            hatchBoundaryShapes.Add(rectangle);
        }

        /// <summary>
        /// Builds a hatch's line patterns from the FT settings. Non-hatch fills and single hatch
        /// get one line family at hatchAngle and hatchSpacing. Cross-hatch adds a second family
        /// turned by 90 degrees, subtracting instead at 270 or more so the angle stays below 360.
        /// Example: 45 gives 135, and 300 gives 210.
        /// </summary>
        private List<HatchPattern> GetHatchPatterns()
        {
            List<HatchPattern> patternList = new List<HatchPattern>();

            HatchPatternLine primaryLine = new HatchPatternLine();
            primaryLine.Angle = this.hatchAngle;
            primaryLine.BaseX = 0f;
            primaryLine.BaseY = 0f;
            primaryLine.Spacing = this.hatchSpacing;

            if (CurrentFill != FillType.CrossHatch && CurrentFill != FillType.Hatch)
            {
                patternList.Add(primaryLine);
                return patternList;
            }

            if (CurrentFill == FillType.CrossHatch)
            {
                HatchPatternLine crossLine = new HatchPatternLine();

                if (this.hatchAngle < 270f)
                {
                    crossLine.Angle = this.hatchAngle + 90f;
                }
                else
                {
                    crossLine.Angle = this.hatchAngle - 90f;
                }

                crossLine.BaseX = 0f;
                crossLine.BaseY = 0f;
                crossLine.Spacing = this.hatchSpacing;
                patternList.Add(primaryLine);
                patternList.Add(crossLine);
            }
            else
            {
                patternList.Add(primaryLine);
            }

            return patternList;
        }

        /// <summary>
        /// A Clone of the path, not the path itself, is the hatch's only boundary.
        /// </summary>
        private IxtadorHatch GetSingleHatch(IxtadorPolyline path)
        {
            IxtadorHatch hatch = (IxtadorHatch)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_HATCH);
            List<IxtadorShape> boundaryList = new List<IxtadorShape>();
            boundaryList.Add(path.Clone());
            hatch.AddBoundaryShapes(boundaryList);
            List<HatchPattern> patternList = this.GetHatchPatterns();
            hatch.AddHatchPatterns(patternList);
            
            return hatch;
        }

        /// <summary>
        /// Uses the array entries as boundaries directly; MergeBoundary clones them first.
        /// </summary>
        private IxtadorHatch GetMultipleHatch(IxtadorShape[] shapeArray)
        {
            IxtadorHatch hatch = (IxtadorHatch)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_HATCH);
            hatch.AddBoundaryShapes(shapeArray);
            hatch.AddHatchPatterns(this.GetHatchPatterns());
            
            return hatch;
        }

        /// <summary>
        /// Adds a hatch bounded by the path to the output list; the path itself is not added.
        /// </summary>
        private void MergeBoundary(IxtadorPolyline path)
        {
            IxtadorShape hatch = this.GetSingleHatch(path);
            hatchBoundaryShapes.Add(hatch);
        }

        /// <summary>
        /// Replaces each array entry with its Clone before building one hatch from all of them.
        /// Afterwards the caller's array holds the clones, while the original shapes stay in the
        /// output list or the polygon buffer.
        /// </summary>
        private void MergeBoundary(IxtadorShape[] shapeArray)
        {
            for (int i = 0; i < shapeArray.Length; i++)
            {
                shapeArray[i] = shapeArray[i].Clone();
            }

            IxtadorShape hatch = this.GetMultipleHatch(shapeArray);
            hatchBoundaryShapes.Add(hatch);
        }

        /// <summary>
        /// RA and RR: build the rectangle from the pen to the given corner as EdgeRectangle does,
        /// without moving the pen. Only a hatch goes to the output, and only when the fill is not
        /// NoFill. The polygon buffer is cleared first and the rectangle becomes its only
        /// background shape, so a following EP outlines it.
        /// </summary>
        private void FillRectangle(bool relative)
        {
            this.interruptedArea.Clear();
            float[] dbls = ParseReadDouble();

            if (dbls.Length != 2)
            {
                return;
            }

            IxtadorPolyline rectangle = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_POLYLINE);
            rectangle.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.SHAPE_MANIP_RECTANGLE);
            IxtadorPoint corner0 = new IxtadorPoint();
            IxtadorPoint corner1 = new IxtadorPoint();
            IxtadorPoint corner2 = new IxtadorPoint();
            IxtadorPoint corner3 = new IxtadorPoint();
            
            if (relative)
            {
                corner1.X = currentPosition.X + dbls[0];
                corner2.X = currentPosition.X + dbls[0];
                corner2.Y = currentPosition.Y + dbls[1];
                corner3.Y = currentPosition.Y + dbls[1];
            }
            else
            {
                corner1.X = dbls[0];
                corner2.X = dbls[0];
                corner2.Y = dbls[1];
                corner3.Y = dbls[1];
            }

            corner1.Y = currentPosition.Y;
            corner3.X = currentPosition.X;
            ToPlotterUnits(currentPosition, corner0);
            ToPlotterUnits(corner1, corner1);
            ToPlotterUnits(corner2, corner2);
            ToPlotterUnits(corner3, corner3);
            // Fresh point objects are added, so the rectangle's vertices are separate from the
            // corner variables used for the box below.
            rectangle.Vertices.Add(new IxtadorPoint(corner0.X, corner0.Y));
            rectangle.Vertices.Add(new IxtadorPoint(corner1.X, corner1.Y));
            rectangle.Vertices.Add(new IxtadorPoint(corner2.X, corner2.Y));
            rectangle.Vertices.Add(new IxtadorPoint(corner3.X, corner3.Y));

            boundBoxLeft = Math.Min(Math.Min(corner0.X, corner2.X), this.boundBoxLeft);
            boundBoxLower = Math.Min(Math.Min(corner0.Y, corner2.Y), this.boundBoxLower);
            boundBoxRight = Math.Max(Math.Max(corner0.X, corner2.X), this.boundBoxRight);
            boundBoxUpper = Math.Max(Math.Max(corner0.Y, corner2.Y), this.boundBoxUpper);
            this.interruptedArea.AddBackgroundShape(rectangle);
            
            if (CurrentFill != FillType.NoFill)
            {
                MergeBoundary(rectangle);
            }
        }

        /// <summary>
        /// EW: outlines a wedge of the given radius, start angle and sweep (both in degrees) around
        /// the pen, which does not move. The arc is built as in Arc and its end points are computed
        /// on the plotter-space ellipse. A path of tip-to-start line, arc and end-to-tip line goes
        /// to the output list, in polygon mode too, and only the arc's boundary widens the box.
        /// Fewer than three parameters are ignored.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void EdgeWedge()
        {
            float[] dbls = ParseReadDouble();
            float radius, ratio, arcStart, arcEnd;
            double startAngle, sweepAngle, endAngle;
            IxtadorPoint majorAxis = new IxtadorPoint();
            IxtadorPoint center = new IxtadorPoint();
            IxtadorPoint xAxisPoint = new IxtadorPoint();
            IxtadorPoint yAxisPoint = new IxtadorPoint();

            if (dbls.Length < 3)
            {
                return;
            }

            IxtadorEllipticalArc arc;
            IxtadorPoint wedgeTip = new IxtadorPoint();
            IxtadorPoint arcStartPoint = new IxtadorPoint();
            IxtadorPoint arcEndPoint = new IxtadorPoint();
            startAngle = dbls[1] * Math.PI / 180.0;
            sweepAngle = dbls[2] * Math.PI / 180.0;
            endAngle = startAngle + sweepAngle;
            radius = dbls[0];
            center.X = currentPosition.X;
            center.Y = currentPosition.Y;
            xAxisPoint.X = center.X + radius;
            xAxisPoint.Y = center.Y;
            yAxisPoint.X = center.X;
            yAxisPoint.Y = center.Y - radius;
            // The same angle correction for unequal scale factors as in Arc.
            arcStart = (float)Math.Atan2(scaleFactorY * (radius * Math.Sin(startAngle)), scaleFactorX * (radius * Math.Cos(startAngle)));
            arcEnd = (float)Math.Atan2(scaleFactorY * (radius * Math.Sin(endAngle)), scaleFactorX * (radius * Math.Cos(endAngle)));
            ToPlotterUnits(center, center);
            ToPlotterUnits(xAxisPoint, xAxisPoint);
            ToPlotterUnits(yAxisPoint, yAxisPoint);
            ratio = Math.Abs((yAxisPoint.Y - center.Y) / (xAxisPoint.X - center.X));
            xAxisPoint.X = xAxisPoint.X - center.X;
            xAxisPoint.Y = xAxisPoint.Y - center.Y;
            yAxisPoint.X = yAxisPoint.X - center.X;
            yAxisPoint.Y = yAxisPoint.Y - center.Y;
            arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_ELLIPTICALARC);

            if (ratio > 1f)
            {
                arcStart += HalfPi;
                arcEnd += HalfPi;
                majorAxis = yAxisPoint;
                arc.RatioMinorMajor = 1f / ratio;
            }
            else
            {
                majorAxis = xAxisPoint;
                arc.RatioMinorMajor = ratio;
            }

            if (arcStart < 0f)
            {
                arcStart += TwoPi;
            }

            arcStart %= TwoPi;

            if (dbls[2] < 0f)
            {
                Swap(ref arcStart, ref arcEnd);
            }

            arc.CenterPoint = center;
            arc.StartAngle = arcStart;

            while (arcEnd > arcStart)
            {
                arcEnd -= TwoPi;
            }

            while (arcEnd < arcStart)
            {
                arcEnd += TwoPi;
            }

            arc.SweepAngle = arcEnd - arcStart;
            arc.MajorLength = (float)Math.Sqrt(Math.Pow((double)majorAxis.X, 2.0) + Math.Pow((double)majorAxis.Y, 2.0));
            arc.AxisAngle = (float)(6.2831854820251465 + Math.Atan2((double)majorAxis.Y, (double)majorAxis.X) % 6.2831854820251465);

            if (arc.RatioMinorMajor == 1f)
            {
                if (arc.SweepAngle == TwoPi)
                {
                    arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.SHAPE_MANIP_CIRCLE);
                }
                else
                {
                    arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.SHAPE_MANIP_ELLCIRCULARARC);
                }
            }

            wedgeTip.X = currentPosition.X;
            wedgeTip.Y = currentPosition.Y;
            ToPlotterUnits(wedgeTip, wedgeTip);
            double majorLength = Math.Abs(Math.Sqrt(Math.Pow((double)majorAxis.X, 2.0) + Math.Pow((double)majorAxis.Y, 2.0)));
            double minorLength = majorLength * arc.RatioMinorMajor;
            // Unlike arc.AxisAngle, this value is reduced into [0, 2π) by the outer %.
            double axisAngle = (6.2831854820251465 + Math.Atan2((double)majorAxis.Y, (double)majorAxis.X)) % 6.2831854820251465;
            // A point at parameter t on an ellipse with semi-axes a and b, rotated by φ: centre +
            // (a cos t cos φ − b sin t sin φ, a cos t sin φ + b sin t cos φ).
            arcStartPoint.X = center.X + (float)(majorLength * Math.Cos((double)arcStart) * Math.Cos(axisAngle) - minorLength * Math.Sin((double)arcStart) * Math.Sin(axisAngle));
            arcStartPoint.Y = center.Y + (float)(majorLength * Math.Cos((double)arcStart) * Math.Sin(axisAngle) + minorLength * Math.Sin((double)arcStart) * Math.Cos(axisAngle));
            arcEndPoint.X = center.X + (float)(majorLength * Math.Cos((double)arcEnd) * Math.Cos(axisAngle) - minorLength * Math.Sin((double)arcEnd) * Math.Sin(axisAngle));
            arcEndPoint.Y = center.Y + (float)(majorLength * Math.Cos((double)arcEnd) * Math.Sin(axisAngle) + minorLength * Math.Sin((double)arcEnd) * Math.Cos(axisAngle));
            IxtadorPath wedgePath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_PATH);
            List<IxtadorPoint> l1 = new List<IxtadorPoint>();
            l1.Add(wedgeTip);
            l1.Add(arcStartPoint);
            List<IxtadorPoint> l2 = new List<IxtadorPoint>();
            l2.Add(arcEndPoint);
            l2.Add(wedgeTip);
            // The path starts at a clone of the tip and runs tip to arc start, along the arc, then
            // arc end to tip.
            wedgePath.StartPointOfPath = wedgeTip.Clone();
            wedgePath.SubpathList.Add(new PolylineSubpath(l1));
            wedgePath.SubpathList.Add(new EllipticalArcSubpath(arc));
            wedgePath.SubpathList.Add(new PolylineSubpath(l2));
            hatchBoundaryShapes.Add(wedgePath);

            IxtadorRectangle bounds = new IxtadorRectangle();

            if (arc.Boundary(bounds))
            {
                boundBoxLeft = Math.Min(boundBoxLeft, (double)bounds.LowerLeftPoint.X);
                boundBoxLower = Math.Min(boundBoxLower, (double)bounds.LowerLeftPoint.Y);
                boundBoxRight = Math.Max(boundBoxRight, (double)bounds.UpperRightPoint.X);
                boundBoxUpper = Math.Max(boundBoxUpper, (double)bounds.UpperRightPoint.Y);
            }
        }

        /// <summary>
        /// PM: PM0 or no parameter enters polygon mode, saves the pen state, clears the buffer and
        /// takes the pen position as the first subpolygon's start. PM1 closes the current
        /// subpolygon with a line back to its start when needed, lifts the pen and marks a
        /// boundary. PM2 leaves polygon mode and restores the pen, closing the last subpolygon
        /// unless PM1 already did and nothing was drawn since. ParseHpgl flushes any open polyline
        /// before this runs.
        /// </summary>
        private void PolygonMode()
        {
            float[] dbls = ParseReadDouble();

            if (dbls.Length == 0 || dbls[0] == 0f)
            {
                penInterruption = true;
                penInterruptionCompleted = false;
                PenPreviousState = penDown;
                interruptedArea.Clear();
                polygonStartPoint.X = currentPosition.X;
                polygonStartPoint.Y = currentPosition.Y;
                return;
            }
             
            if (dbls[0] == 1f)
            {
                // The flag is set only when the buffer already holds pen-down shapes.
                if (interruptedArea.GetBackgroundShapes().Count > 0) penInterruptionCompleted = true;
                penDown = false;
                
                // A closing line is added only when the pen is not already back at the
                // subpolygon's start. Both points are compared in user units and converted for the
                // line.
                if (currentPosition.X != polygonStartPoint.X || currentPosition.Y != polygonStartPoint.Y)
                {
                    IxtadorLine closingLine = new IxtadorLine();
                    ToPlotterUnits(currentPosition, closingLine.StartPoint);
                    ToPlotterUnits(polygonStartPoint, closingLine.EndPoint);
                    interruptedArea.AddBackgroundShape(closingLine);
                    polygonStartPoint.X = currentPosition.X;
                    polygonStartPoint.Y = currentPosition.Y;
                }

                interruptedArea.MarkBoundary();
                
                return;
            }
            
            if (dbls[0] == 2f)
            {
                penInterruption = false;
                penDown = PenPreviousState;
                
                if (!this.penInterruptionCompleted)
                {
                    if (currentPosition.X != this.polygonStartPoint.X || currentPosition.Y != this.polygonStartPoint.Y)
                    {
                        IxtadorLine delta = new IxtadorLine();
                        ToPlotterUnits(this.currentPosition, delta.StartPoint);
                        ToPlotterUnits(this.polygonStartPoint, delta.EndPoint);
                        interruptedArea.AddBackgroundShape(delta);
                    }

                    interruptedArea.MarkBoundary();
                }
            }
        }

        /// <summary>
        /// Finds the circle through three points with the circumcentre formula, writing its centre
        /// into center and its radius into distance. Returns false and writes nothing when a
        /// denominator is zero, as for collinear or repeated points. Example: (1,0), (0,1), (-1,0)
        /// give denominators -2 and 2, centre (0,0) and radius 1.
        /// </summary>
        private static bool CircleFromThreePoints(IxtadorPoint p1, IxtadorPoint p2, IxtadorPoint p3, ref float distance, IxtadorPoint center)
        {
            float denominatorY = (p1.Y - p2.Y) * (p1.X - p3.X) - (p1.Y - p3.Y) * (p1.X - p2.X);
            float denominatorX = (p1.X - p2.X) * (p1.Y - p3.Y) - (p1.X - p3.X) * (p1.Y - p2.Y);
            if (denominatorY == 0f || denominatorX == 0f)
            {
                return false;
            }

            float squared1 = p1.X * p1.X + p1.Y * p1.Y;
            float squared2 = p2.X * p2.X + p2.Y * p2.Y;
            float squared3 = p3.X * p3.X + p3.Y * p3.Y;
            center.Y = (p2.X - p3.X) * squared1 - (p1.X - p3.X) * squared2 + (p1.X - p2.X) * squared3;
            center.Y /= (2f * denominatorY);
            center.X = (p2.Y - p3.Y) * squared1 - (p1.Y - p3.Y) * squared2 + (p1.Y - p2.Y) * squared3;
            center.X /= (2f * denominatorX);
            distance = (float)Math.Sqrt(Math.Pow((double)(p1.X - center.X), 2.0) + Math.Pow((double)(p1.Y - center.Y), 2.0));
            return true;
        }

        /// <summary>
        /// AT and RT: draw an arc from the pen through the first point to the second, given
        /// absolutely or relative to the pen; the pen then moves to the end point. The circle is
        /// found in user units and built as a circular arc (ratio 1). Its axis points from the
        /// centre to the start, so the angles are relative to the start point. Output routing
        /// matches Arc, and fewer than four parameters are ignored.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void ThreePointArc(bool relative)
        {
            float[] dbls = ParseReadDouble();
            float radius = 0f;
            float arcStart, arcEnd, startAngle, throughAngle, endAngle, endOffset, throughOffset;
            IxtadorPoint majorAxis = new IxtadorPoint();
            IxtadorPoint startPoint = new IxtadorPoint();
            IxtadorPoint throughPoint = new IxtadorPoint();
            IxtadorPoint endPoint = new IxtadorPoint();
            IxtadorPoint center = new IxtadorPoint();

            if (dbls.Length < 4)
            {
                return;
            }

            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_ELLIPTICALARC);
            startPoint.X = currentPosition.X;
            startPoint.Y = currentPosition.Y;

            if (relative)
            {
                throughPoint.X = currentPosition.X + dbls[0];
                throughPoint.Y = currentPosition.Y + dbls[1];
                endPoint.X = currentPosition.X + dbls[2];
                endPoint.Y = currentPosition.Y + dbls[3];
            }
            else
            {
                throughPoint.X = dbls[0];
                throughPoint.Y = dbls[1];
                endPoint.X = dbls[2];
                endPoint.Y = dbls[3];
            }

            CircleFromThreePoints(startPoint, throughPoint, endPoint, ref radius, center);
            // All three angles are brought into [0, 2π) and then measured counterclockwise from
            // the start angle.
            endAngle = (float)Math.Atan2((double)(endPoint.Y - center.Y), (double)(endPoint.X - center.X));
            if (endAngle < 0f)
            {
                endAngle = TwoPi + endAngle;
            }

            throughAngle = (float)Math.Atan2((double)(throughPoint.Y - center.Y), (double)(throughPoint.X - center.X));
            if (throughAngle < 0f)
            {
                throughAngle = TwoPi + throughAngle;
            }

            startAngle = (float)Math.Atan2((double)(startPoint.Y - center.Y), (double)(startPoint.X - center.X));
            if (startAngle < 0f)
            {
                startAngle = TwoPi + startAngle;
            }

            if (endAngle < startAngle)
            {
                endOffset = endAngle + (TwoPi - startAngle);
            }
            else
            {
                endOffset = endAngle - startAngle;
            }

            if (throughAngle < startAngle)
            {
                throughOffset = throughAngle + (TwoPi - startAngle);
            }
            else
            {
                throughOffset = throughAngle - startAngle;
            }

            // If the end lies farther round counterclockwise than the through point, the arc runs
            // counterclockwise from 0 to the end. Otherwise it runs clockwise, stored as -(2π -
            // endOffset) to 0. Example around (0,0) from (1,0) to (-1,0): through (0,1) gives
            // offsets π/2 and π, so the arc is 0..π; through (0,-1) gives 3π/2 and π, so the arc
            // is -π..0.
            if (endOffset > throughOffset)
            {
                arcStart = 0f;
                arcEnd = Math.Abs(endOffset);
            }
            else
            {
                arcStart = -1f * (TwoPi - endOffset);
                arcEnd = 0f;
            }

            ToPlotterUnits(center, center);
            ToPlotterUnits(startPoint, startPoint);
            startPoint.X -= center.X;
            startPoint.Y -= center.Y;
            majorAxis = startPoint;
            currentPosition.X = endPoint.X;
            currentPosition.Y = endPoint.Y;   
            arc.RatioMinorMajor = 1f;
            arc.CenterPoint = center;
            arc.StartAngle = arcStart;

            while (arcEnd > arcStart)
            {
                arcEnd -= TwoPi;
            }

            while (arcEnd < arcStart)
            {
                arcEnd += TwoPi;
            }

            arc.SweepAngle = arcEnd - arcStart;
            arc.MajorLength = (float)Math.Sqrt(Math.Pow((double)majorAxis.X, 2.0) + Math.Pow((double)majorAxis.Y, 2.0));
            arc.AxisAngle = (float)(6.2831854820251465 + Math.Atan2((double)majorAxis.Y, (double)majorAxis.X) % 6.2831854820251465);
            // The box uses the centre plus and minus the start-point offset on each axis.
            boundBoxLeft = Math.Min((double)(center.X - startPoint.X), this.boundBoxLeft);
            boundBoxLower = Math.Min((double)(center.Y + startPoint.Y), this.boundBoxLower);
            boundBoxRight = Math.Max((double)(center.X + startPoint.X), this.boundBoxRight);
            boundBoxUpper = Math.Max((double)(center.Y - startPoint.Y), this.boundBoxUpper);

            if (!penInterruption)
            {
                hatchBoundaryShapes.Add(arc);
                return;
            }

            penInterruptionCompleted = false;

            if (penDown)
            {
                interruptedArea.AddBackgroundShape(arc);
                return;
            }

            interruptedArea.AddForegroundShape(arc);
        }

        /// <summary>
        /// EP: adds every background shape of the polygon buffer to the output list as an outline.
        /// The buffer is left unchanged, so EP and FP can both use it.
        /// </summary>
        private void EdgePolygon()
        {
            for (int i = 0; i < interruptedArea.GetBackgroundShapes().Count; i++)
            {
                IxtadorShape shape = interruptedArea.GetBackgroundShapes()[i];
                hatchBoundaryShapes.Add(shape);
            }
        }

        /// <summary>
        /// WG: fills a wedge of the given radius, start angle and sweep in degrees around the pen,
        /// which does not move. The arc is built as in EdgeWedge. The arc and two three-point
        /// polylines joining the tip and the arc ends go to the output list. Unless the fill is
        /// NoFill, clones of the same three shapes also bound a hatch. Fewer than three parameters
        /// are ignored.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void FillWedge()
        {
            float[] dbls = ParseReadDouble();
            
            if (dbls.Length < 3)
            {
                return;
            }

            float circleRadius, ratio, arcStart, arcEnd, startAngle, sweepAngle, endAngle;
            IxtadorPoint majorAxis = new IxtadorPoint();
            IxtadorPoint centerPoint = new IxtadorPoint();
            IxtadorPoint xAxisPoint = new IxtadorPoint();
            IxtadorPoint yAxisPoint = new IxtadorPoint();
            IxtadorPoint wedgeTip = new IxtadorPoint();
            IxtadorPoint arcStartPoint = new IxtadorPoint();
            IxtadorPoint arcEndPoint = new IxtadorPoint();

            // 0.017453292 converts degrees to radians.
            startAngle = dbls[1] * 0.017453292f;
            sweepAngle = dbls[2] * 0.017453292f;
            circleRadius = dbls[0];
            endAngle = startAngle + sweepAngle;
            centerPoint.X = currentPosition.X;
            centerPoint.Y = currentPosition.Y;
            xAxisPoint.X = centerPoint.X + circleRadius;
            xAxisPoint.Y = centerPoint.Y;
            yAxisPoint.X = centerPoint.X;
            yAxisPoint.Y = centerPoint.Y - circleRadius;
            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_ELLIPTICALARC);
            arcStart = (float)Math.Atan2(scaleFactorY * (circleRadius * Math.Sin((double)startAngle)), scaleFactorX * (circleRadius * Math.Cos((double)startAngle)));
            arcEnd = (float)Math.Atan2(scaleFactorY * (circleRadius * Math.Sin((double)endAngle)), scaleFactorX * (circleRadius * Math.Cos((double)endAngle)));
            ToPlotterUnits(centerPoint, centerPoint);
            ToPlotterUnits(xAxisPoint, xAxisPoint);
            ToPlotterUnits(yAxisPoint, yAxisPoint);
            ratio = Math.Abs((yAxisPoint.Y - centerPoint.Y) / (xAxisPoint.X - centerPoint.X));
            xAxisPoint.X = xAxisPoint.X - centerPoint.X;
            xAxisPoint.Y = xAxisPoint.Y - centerPoint.Y;
            yAxisPoint.X = yAxisPoint.X - centerPoint.X;
            yAxisPoint.Y = yAxisPoint.Y - centerPoint.Y;

            if (ratio > 1f)
            {
                arcStart += HalfPi;
                arcEnd += HalfPi;
                majorAxis = yAxisPoint;
                arc.RatioMinorMajor = 1f / ratio;
            }
            else
            {
                majorAxis = xAxisPoint;
                arc.RatioMinorMajor = ratio;
            }

            arc.CenterPoint = centerPoint;

            if (arcStart < 0f)
            {
                arcStart += TwoPi;
            }

            arcStart %= TwoPi;
           
            if (dbls[2] < 0f)
            {
                Swap(ref arcStart, ref arcEnd);
            }

            wedgeTip.X = currentPosition.X;
            wedgeTip.Y = currentPosition.Y;
            ToPlotterUnits(wedgeTip, wedgeTip);
            arc.CenterPoint = centerPoint;
            arc.StartAngle = arcStart;

            while (arcEnd > arcStart)
            {
                arcEnd -= TwoPi;
            }

            while (arcEnd < arcStart)
            {
                arcEnd += TwoPi;
            }

            arc.SweepAngle = arcEnd - arcStart;
            arc.MajorLength = (float)Math.Sqrt(Math.Pow((double)majorAxis.X, 2.0) + Math.Pow((double)majorAxis.Y, 2.0));
            arc.AxisAngle = (float)(6.2831854820251465 + Math.Atan2((double)majorAxis.Y, (double)majorAxis.X) % 6.2831854820251465);
            double majorLength = Math.Abs(Math.Sqrt(Math.Pow((double)majorAxis.X, 2.0) + Math.Pow((double)majorAxis.Y, 2.0)));
            double minorLength = majorLength * arc.RatioMinorMajor;
            arcStartPoint.X = (float)(centerPoint.X + majorLength * Math.Cos((double)arcStart) * Math.Cos((double)arc.AxisAngle) - minorLength * Math.Sin((double)arcStart) * Math.Sin((double)arc.AxisAngle));
            arcStartPoint.Y = (float)(centerPoint.Y + majorLength * Math.Cos((double)arcStart) * Math.Sin((double)arc.AxisAngle) + minorLength * Math.Sin((double)arcStart) * Math.Cos((double)arc.AxisAngle));
            arcEndPoint.X = (float)(centerPoint.X + majorLength * Math.Cos((double)arcEnd) * Math.Cos((double)arc.AxisAngle) - minorLength * Math.Sin((double)arcEnd) * Math.Sin((double)arc.AxisAngle));
            arcEndPoint.Y = (float)(centerPoint.Y + majorLength * Math.Cos((double)arcEnd) * Math.Sin((double)arc.AxisAngle) + minorLength * Math.Sin((double)arcEnd) * Math.Cos((double)arc.AxisAngle));
            IxtadorPolyline l1 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_POLYLINE);
            l1.Vertices.Add(wedgeTip);
            l1.Vertices.Add(arcStartPoint);
            l1.Vertices.Add(arcEndPoint);
            IxtadorPolyline l2 = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_POLYLINE);
            l2.Vertices.Add(arcEndPoint);
            l2.Vertices.Add(wedgeTip);
            l2.Vertices.Add(arcStartPoint);

            IxtadorShape[] multipleShapes = new IxtadorShape[3];
            multipleShapes[0] = arc;
            multipleShapes[1] = l1;
            multipleShapes[2] = l2;

            hatchBoundaryShapes.Add(arc);
            hatchBoundaryShapes.Add(l2);
            hatchBoundaryShapes.Add(l1);
            IxtadorRectangle bounds = new IxtadorRectangle();

            if (arc.Boundary(bounds))
            {
                boundBoxLeft = Math.Min(boundBoxLeft, (double)bounds.LowerLeftPoint.X);
                boundBoxLower = Math.Min(boundBoxLower, (double)bounds.LowerLeftPoint.Y);
                boundBoxRight = Math.Max(boundBoxRight, (double)bounds.UpperRightPoint.X);
                boundBoxUpper = Math.Max(boundBoxUpper, (double)bounds.UpperRightPoint.Y);
            }

            if (CurrentFill != FillType.NoFill)
            {
                MergeBoundary(multipleShapes);
            }
        }

        /// <summary>
        /// FP: builds one hatch per subpolygon of the polygon buffer, unless the fill is NoFill.
        /// GetBoundaries yields numbers read in pairs as end indexes into the background and
        /// foreground lists. Each subpolygon takes the shapes from the previous pair's ends up to
        /// these. Example: pairs (3,0) and (5,1) give one hatch from background 0–2 and one from
        /// background 3–4 plus foreground 0.
        /// </summary>
        private void FillPolygon()
        {
            int backgroundStart = 0;
            int foregroundStart = 0;
            int backgroundEnd = 0;
            int foregroundEnd = 0;
            int shapeIndex, sourceIndex;
            IEnumerator<int> boundaries = interruptedArea.GetBoundaries();

            while (boundaries.MoveNext())
            {
                backgroundEnd = boundaries.Current;
                boundaries.MoveNext();
                foregroundEnd = boundaries.Current;

                IxtadorShape[] shape = new IxtadorShape[backgroundEnd - backgroundStart + foregroundEnd - foregroundStart];
                shapeIndex = 0;
                sourceIndex = backgroundStart;

                while (sourceIndex < backgroundEnd)
                {
                    shape[shapeIndex] = interruptedArea.GetBackgroundShapes()[sourceIndex];
                    sourceIndex++;
                    shapeIndex++;
                }

                for (int k = foregroundStart; k < foregroundEnd; k++)
                {
                    shape[shapeIndex] = interruptedArea.GetForegroundShapes()[k];
                    shapeIndex++;
                }

                if (CurrentFill != FillType.NoFill)
                {
                    MergeBoundary(shape);
                }

                backgroundStart = backgroundEnd;
                foregroundStart = foregroundEnd;
            }
        }

        /// <summary>
        /// BZ and BR: each group of six parameters gives two control points and an end point,
        /// absolute or, for BR, relative to that segment's own start. The pen moves to each end in
        /// turn, and every segment becomes a separate Bezier shape. Its four points widen the box
        /// in plotter units, and it is routed like Arc's output. Fewer than six parameters are
        /// ignored.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void Bezier(bool relative)
        {
            float[] dbls = ParseReadDouble();

            if (dbls.Length < 6)
            {
                return;
            }

            for (int i = 0; i < dbls.Length; i += 6)
            {
                IxtadorBezierPath bezier = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.SHAPE_BEZIER_PATH);
                IxtadorPoint[] points = new IxtadorPoint[4];
                points[0] = new IxtadorPoint();
                points[1] = new IxtadorPoint();
                points[2] = new IxtadorPoint();
                points[3] = new IxtadorPoint();
                points[0].X = currentPosition.X;
                points[0].Y = currentPosition.Y;

                if (relative)
                {
                    points[1].X = currentPosition.X + dbls[i];
                    points[1].Y = currentPosition.Y + dbls[i + 1];
                    points[2].X = currentPosition.X + dbls[i + 2];
                    points[2].Y = currentPosition.Y + dbls[i + 3];
                    points[3].X = currentPosition.X + dbls[i + 4];
                    points[3].Y = currentPosition.Y + dbls[i + 5];
                }
                else
                {
                    points[1].X = dbls[i];
                    points[1].Y = dbls[i + 1];
                    points[2].X = dbls[i + 2];
                    points[2].Y = dbls[i + 3];
                    points[3].X = dbls[i + 4];
                    points[3].Y = dbls[i + 5];
                }

                int r;

                // The points are added first; currentPosition then takes the user-unit end point,
                // and only after that are the points converted to plotter units.
                for (r = 0; r < points.Length; r++)
                {
                    bezier.ControlPoints.Add(points[r]);
                }

                currentPosition.X = points[3].X;
                currentPosition.Y = points[3].Y;
                ToPlotterUnits(points[0], points[0]);
                ToPlotterUnits(points[1], points[1]);
                ToPlotterUnits(points[2], points[2]);
                ToPlotterUnits(points[3], points[3]);

                for (int j = 0; j < 4; j++)
                {
                    boundBoxLeft = Math.Min((double)points[j].X, boundBoxLeft);
                    boundBoxRight = Math.Max((double)points[j].X, boundBoxRight);
                    boundBoxLower = Math.Min((double)points[j].Y, boundBoxLower);
                    boundBoxUpper = Math.Max((double)points[j].Y, boundBoxUpper);
                }

                if (!penInterruption)
                {
                    hatchBoundaryShapes.Add(bezier);
                }
                else
                {
                    penInterruptionCompleted = false;

                    if (penDown)
                    {
                        interruptedArea.AddBackgroundShape(bezier);
                    }
                    else
                    {
                        interruptedArea.AddForegroundShape(bezier);
                    }
                }
            }
        }

        /// <summary>
        /// Main loop. It resets the box and shape parameters, adds one new layer to the document
        /// and reads until the stream ends, a command read fails or the context reports
        /// cancellation. ESC starts an escape sequence; anything else is read as a two-letter
        /// command whose handler parses its parameters. Commands without a case are skipped, and
        /// their numeric parameters are then passed over as non-letters. Collected shapes reach the
        /// layer only after the loop, so a cancelled read keeps what it has so far.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "An HPGL reader understands lots of stuff.")]
        private void ParseHpgl()
        {
            int curChar, hpglToken;

            try
            {
                InitializeBoundingBox();
                InitializeShapeParameters();
                IxtadorLayer currentLayer = new IxtadorLayer();
                DocumentOfShapes.LayerList.Add(currentLayer);
                hpglToken = -1;
                curChar = plotFileReader.Peek();

                while (curChar != -1)
                {
                    // Cancellation is checked once per command, before any input is consumed.
                    if (this.FileReaderContext != null && this.FileReaderContext.IsCanceled)
                    {
                        break;
                    }

                    if (curChar == 27)
                    {
                        ReadEscape();
                        curChar = plotFileReader.Peek();
                        continue;
                    }

                    hpglToken = ReadCommandAndPosition();

                    if (hpglToken == -1)
                    {
                        break;
                    }

                    // Every command except PD, PR and PA first flushes the open polyline, which
                    // keeps a run of pen-down moves in one polyline; PU therefore ends the run.
                    switch (hpglToken)
                    {
                        case ('P' << 8) | 'D':
                        case ('P' << 8) | 'R':
                            break;

                        default:
                            if (hpglToken != (('P' << 8) | 'A'))
                            {
                                this.FlushPolyline();
                                this.polylineStarted = false;
                                this.vertexCount = 0;
                            }

                            break;
                    }

                    switch (hpglToken)
                    {
                        case ('P' << 8) | 'U':
                            this.penDown = false;
                            this.PlotPoints(this.relativePlotting);
                            break;

                        case ('P' << 8) | 'D':
                            this.penDown = true;
                            this.PlotPoints(this.relativePlotting);
                            break;

                        case ('P' << 8) | 'A':
                            this.relativePlotting = false;
                            this.PlotPoints(this.relativePlotting);
                            break;

                        case ('P' << 8) | 'R':
                            this.relativePlotting = true;
                            this.PlotPoints(this.relativePlotting);
                            break;

                        case ('P' << 8) | 'E':
                            this.ParseEncodedPolyline();
                            break;

                        case ('F' << 8) | 'P':
                            this.FillPolygon();
                            break;

                        case ('E' << 8) | 'P':
                            this.EdgePolygon();
                            break;

                        case ('P' << 8) | 'M':
                            this.PolygonMode();
                            break;

                        case ('A' << 8) | 'A':
                            this.Arc(false);
                            break;

                        case ('A' << 8) | 'R':
                            this.Arc(true);
                            break;

                        case ('A' << 8) | 'T':
                            this.ThreePointArc(false);
                            break;

                        case ('R' << 8) | 'T':
                            this.ThreePointArc(true);
                            break;

                        case ('B' << 8) | 'Z':
                            this.Bezier(false);
                            break;

                        case ('B' << 8) | 'R':
                            this.Bezier(true);
                            break;

                        case ('C' << 8) | 'I':
                            this.Circle();
                            break;

                        case ('E' << 8) | 'A':
                            this.EdgeRectangle(false);
                            break;

                        case ('E' << 8) | 'R':
                            this.EdgeRectangle(true);
                            break;

                        case ('R' << 8) | 'A':
                            this.FillRectangle(false);
                            break;

                        case ('R' << 8) | 'R':
                            this.FillRectangle(true);
                            break;

                        case ('F' << 8) | 'T':
                            this.SetFillType();
                            break;

                        case ('E' << 8) | 'W':
                            this.EdgeWedge();
                            break;

                        // IN resets shape parameters but not the bounding box or the collected
                        // shapes.
                        case ('I' << 8) | 'N':
                            this.InitializeShapeParameters();
                            break;

                        case ('I' << 8) | 'P':
                            this.SetScalingPoints();
                            break;

                        case ('P' << 8) | 'W':
                            this.PenWidth();
                            break;

                        case ('W' << 8) | 'G':
                            this.FillWedge();
                            break;

                        case ('S' << 8) | 'C':
                            this.SetScaling();
                            break;

                        case ('S' << 8) | 'P':
                            this.SelectPen();
                            break;
                    }

                    curChar = plotFileReader.Peek();
                }

                // A final flush emits a polyline that was still open when the stream ended.
                this.FlushPolyline();
                this.vertexCount = 0;
                this.polylineStarted = false;
                
                foreach (IxtadorShape shape in hatchBoundaryShapes)
                {
                    currentLayer.ShapeList.Add(shape);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Throws FileReadingException when there is no DocumentOfShapes. Otherwise it runs
        /// ParseHpgl, returns false if the context was cancelled, and closes the reader. If parsing
        /// throws, the reader stays open until the next ReadFile or Dispose.
        /// </summary>
        private bool PerformFileReadOperation()
        {
            bool ImportSuccessful = true;

            if (this.DocumentOfShapes != null)
            {
                try
                {
                    this.ParseHpgl();

                    if (this.FileReaderContext != null && this.FileReaderContext.IsCanceled)
                    {
                        ImportSuccessful = false;
                    }
                }
                catch (FileReadingException)
                {
                    throw;
                }
            }
            else
            {
                throw new FileReadingException(EmbeddedStrings.DecodeString(-668379801));
            }
        
            if (plotFileReader != null)
            {
                plotFileReader.Close();
            }
            
            return ImportSuccessful;
        }

        /// <summary>
        /// Closes any reader from a previous read, then returns false without reading when the file
        /// does not exist. The file is decoded with Encoding.Default.
        /// </summary>
        protected override bool ReadFile(string filePath)
        {
            bool ImportSuccessful = false;

            if (plotFileReader != null)
            {
                plotFileReader.Close();
            }

            try
            {
                if (File.Exists(filePath))
                {
                    plotFileReader = new StreamReader(filePath, Encoding.Default);
                    ImportSuccessful = PerformFileReadOperation();
                }
            }
            catch (IOException)
            {
                throw;
            }

            return ImportSuccessful;
        }

        /// <summary>
        /// Wraps the caller's stream using the StreamReader default encoding; closing the reader
        /// after parsing also closes that stream.
        /// </summary>
        protected override bool ReadFile(Stream stream)
        {
            bool ImportSuccessful = false;

            if (plotFileReader != null)
            {
                plotFileReader.Close();
            }

            try
            {
                plotFileReader = new StreamReader(stream);
               
                ImportSuccessful = PerformFileReadOperation();

            }
            catch (IOException)
            {
                throw;
            }

            return ImportSuccessful;
        }


        /// <summary>
        /// Disposes the reader from the last read, if there is one.
        /// </summary>
        public void Dispose()
        {
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the first call disposes the reader; later calls just set the flag again.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Be sure we have not already been disposed!
            if (!isDisposed)
            {
                if (disposing)
                {
                    // Dispose managed resources. 
                    if (plotFileReader != null) plotFileReader.Dispose();
                }
            }

            // Indicate that the instance has been disposed.
            isDisposed = true;
        }

        /// <summary>
        /// PE decoding state. ParseFlag receives it by ref so flags persist across the loop, while
        /// DecodeValue, IsTerminator and ParseSingleNum receive copies. IsAbsolute and PenUp apply
        /// to the next point only. A nonzero UseFiveBit selects five-bit digits, and Scale is the
        /// left shift applied to each number. Mode 0, 1 or 2 drives the pen-up alternation in
        /// ParseEncodedPolyline.
        /// </summary>
        private struct CodeState
        {
            public bool IsAbsolute;
            public bool PenUp;
            public int UseFiveBit;
            public int Scale;
            public int Reserved;
            public int Mode;
        }

    }
}
